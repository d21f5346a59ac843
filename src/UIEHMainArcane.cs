/*
 * Drives an arcane panel with a grid of cards, a select page and a grant page. Each card's
 * collected pieces are read from DataManager. Open runs LoadUI, which resets the cards through
 * InitInfo and redraws the pieces through SetCardPiece. Picking a card stores m_SelectArcaneType.
 * OpenArcaneGrantPage then fills the grant page through SelectWeapon, which shows the weapon's
 * arcane before and after granting and computes Cost. The grant button sends a request, and the
 * reply comes back through Process_Packet. That reply updates the weapon and point data and
 * redraws the grant page by calling SelectWeapon again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIEHMainArcane : UIEventHandler
{
	/// <summary>
	/// Weapon index shown on the grant page; -1 until a call to SelectWeapon finds a weapon, and
	/// only updated when one is found.
	/// </summary>
	int m_CurrentSelectWeaponIndex = -1;
	
	/// <summary>
	/// Selected card, which is also the card's child index in CardList/grid: 0 is the card shown
	/// with the Icon_Arcane_Random sprite, and 1 to 3 are the typed cards.
	/// </summary>
	int m_SelectArcaneType = 0;
	bool m_IsArcaneGrantPage = false;
	/// <summary>
	/// Price computed by the last successful SelectWeapon; On_ClickGrantButton compares it with the
	/// player's game points.
	/// </summary>
	int Cost = 0;
	
	public UIEHMainArcane()
	{
	}
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	
	public override void Open()
	{
		// Runs as a coroutine so the first open can show the wait popup for a frame-independent
		// delay before the cards are drawn.
		StartCoroutine(LoadUI());
	}
	
	IEnumerator LoadUI()
	{
		// m_LoadUI is inherited, so the wait popup appears only on the first Open; later opens go
		// straight to InitInfo.
		if(!m_LoadUI)
		{
			m_PopupManger.Open_WaitLoading(PopupManager.ePopupUIWaitType.NoticeGetData, false);
			
			yield return new WaitForSeconds(0.1f);
			
			m_PopupManger.Close_WaitLoading();
			m_LoadUI = true;
		}
		
		// Runs on every open, so the cards always reflect the current piece data from DataManager.
		InitInfo();
		
		yield return new WaitForSeconds(0.1f);
	}
	
	public void InitInfo()
	{
		// Starts at child 1, so card 0 keeps its glow and pieces; only the typed cards are reset
		// here.
		for(int i =1;i<transform.FindChild("CardList/grid").GetChildCount();i++)
		{
			if(transform.FindChild("CardList/grid").GetChild(i).active == true)
			{
				transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("glow").gameObject.SetActive(false);
				// Hides all five pieces and puts them back at depth 1, so SetCardPiece starts from
				// a blank card and any depth raised by CurrentSelectArcaneType is undone.
				for(int j =0;j<5;j++)
				{
					transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("Card_anim/Card_Piece/0"+(j+1)).GetComponent<UISprite>().depth = 1;
					transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("Card_anim/Card_Piece/0"+(j+1)).gameObject.SetActive(false);
				}
			}
		}
		// Clears the before and after preview on the grant page, so no stale values from an
		// earlier weapon show before SelectWeapon runs.
		transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Grade").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Type").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").gameObject.SetActive(false);
		transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane_None").gameObject.SetActive(false);
		
		transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Grade").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Type").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").gameObject.SetActive(false);
		
		
		transform.FindChild("Grant/Right/Grade/Icon_Arrow").gameObject.SetActive(false);
		transform.FindChild("Grant/Right/Price/Label_Price").GetComponent<UILabel>().text = "0";		
		// Must come after the reset loop above, because SetCardPiece only switches pieces on and
		// never off.
		SetCardPiece();
	}
	
	public void SetCardPiece()
	{
		// Card i+1 in the grid shows arcane type i+1, so i = 0..2 covers types 1 to 3.
		for(int i =0 ; i<3;i++)
		{
			// Bit mask of collected pieces: bit j set means piece 0(j+1) is owned.
			int PieceInfo =DataManager.Instance().m_MyArcaneInfo.GetArcanePiecInfo((MyArcaneInfo.ArcaneType)(i+1));
			int TempPieceInfo = PieceInfo;
			
			if(transform.FindChild("CardList/grid").GetChild(i+1).active == true)
			{
				for(int j =0 ;j<5;j++)
				{
					// Tests the lowest bit and then shifts right once per piece. For example,
					// PieceInfo 5 (binary 101) shows pieces 01 and 03 and leaves 02, 04 and 05
					// hidden.
					if((TempPieceInfo & 0x0001)>0)
					{
						transform.FindChild("CardList/grid").GetChild(i+1).transform.FindChild("Card_anim/Card_Piece/0"+(j+1)).gameObject.SetActive(true);
					}
					
					TempPieceInfo = TempPieceInfo >> 1;
				}
			}
			// 0x001f has all five low bits set, so the card glows and is marked complete only when
			// every piece is owned. This check runs even when the card object is inactive.
			if(PieceInfo == 0x001f)
			{
				transform.FindChild("CardList/grid").GetChild(i+1).transform.FindChild("glow").gameObject.SetActive(true);
				transform.FindChild("CardList/grid").GetChild(i+1).GetComponent<ArcaneCardInfo>().SetComplteCard(true);
			}else{
				transform.FindChild("CardList/grid").GetChild(i+1).transform.FindChild("glow").gameObject.SetActive(false);	
				transform.FindChild("CardList/grid").GetChild(i+1).GetComponent<ArcaneCardInfo>().SetComplteCard(false);
			}
		}
		
	}
	
	public override void Close()
	{
	}
	
	public void SetIsArcaneGrantPage(bool b)
	{
		m_IsArcaneGrantPage = b;
	}
	
	public bool GetArcaneGrantPage()
	{
		return m_IsArcaneGrantPage;
	}
	
	/// <summary>
	/// Called when a card is picked: marks the grant page as in use and lifts the chosen card's
	/// pieces above the rest before replaying the card animation.
	/// </summary>
	public void CurrentSelectArcaneType(int Type)
	{
		m_IsArcaneGrantPage = true;
		m_SelectArcaneType = Type;

		// The card at child 0 has no pieces to lift, so its background sprite is raised to depth 2
		// instead.
		if(m_SelectArcaneType == 0)
		{
			transform.FindChild("CardList/grid/Card01/Card_anim/bg").GetComponent<UISprite>().depth = 2;
		}
		for(int i =0 ;i<transform.FindChild("CardList/grid").GetChildCount();i++)
		{
			
			// Hides the labels and glow on every card, including child 0; CloseArcaneGrantPage
			// turns them back on.
			transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("Labels").gameObject.SetActive(false);
			transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("glow").gameObject.SetActive(false);
			// With card 0 selected, the piece depths set by InitInfo are left as they are.
			if(m_SelectArcaneType == 0)continue;
			// Compares with the child index, which works because card i in the grid stands for
			// type i.
			if(m_SelectArcaneType == i)
			{
				 
				for(int j =0;j<5;j++)
				{
					transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("Card_anim/Card_Piece/0"+(j+1)).GetComponent<UISprite>().depth = 2;
				}
			}
			else{
				for(int j =0;j<5;j++)
				{
					transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("Card_anim/Card_Piece/0"+(j+1)).GetComponent<UISprite>().depth = 1;
				}
			}
			
		}
		// Stop before Play makes Card_zip restart from its first frame even if it is still playing
		// from an earlier pick.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Arcane.transform.FindChild("CardList/grid").GetComponent<Animation>().Stop("Card_zip");
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Arcane.transform.FindChild("CardList/grid").GetComponent<Animation>().Play("Card_zip");
	}
	
	public void OpenArcaneGrantPage()
	{
		transform.FindChild("SelectPage").gameObject.SetActive(false);
		// Fills the grant page before making it visible, so it never shows empty labels for a
		// frame.
		SetArcaneGrantPage();
		
		transform.FindChild("Grant").gameObject.SetActive(true);
	}
	public void CloseArcaneGrantPage()
	{
		transform.FindChild("SelectPage").gameObject.SetActive(true);
		
		
		// Samples Card_zip at time 0, which snaps the grid back to the pose at the start of the
		// clip without playing it.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Arcane.transform.FindChild("CardList/grid").gameObject.SampleAnimation(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Arcane.transform.FindChild("CardList/grid").gameObject.animation["Card_zip"].clip,0);
		
		
		for(int i =0 ;i<transform.FindChild("CardList/grid").GetChildCount();i++)
		{
			// Turns glow back on for every card, whether or not its pieces are complete, until
			// InitInfo or SetCardPiece runs again.
			transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("Labels").gameObject.SetActive(true);
			transform.FindChild("CardList/grid").GetChild(i).transform.FindChild("glow").gameObject.SetActive(true);
		}
		transform.FindChild("Grant").gameObject.SetActive(false);
	}

	
    public void SetMenu(int Index)
    {
		  
    }
	public void SetArcaneGrantPage()
	{
		// Stays null if m_SelectArcaneType is outside 0 to 3, and the label then gets a null text.
		string strType = null;
		if(m_SelectArcaneType == 0)
		{
			strType ="랜덤";
		}
		if(m_SelectArcaneType == 1)
		{
			strType ="기계";
		}
		if(m_SelectArcaneType == 2)
		{
			strType ="영혼";
		}
		if(m_SelectArcaneType == 3)
		{
			strType ="힘";
		}
		transform.FindChild("Grant/Label_ArcaneName").GetComponent<UILabel>().text = strType;
		// Hides the weapon button first; SelectWeapon shows it again only when
		// m_CurrentSelectWeaponIndex finds a weapon, so with -1 or an unknown index the slot stays
		// empty.
		transform.FindChild("Grant/Right/Weapon_slot/Button").gameObject.SetActive(false);
		SelectWeapon(m_CurrentSelectWeaponIndex);
	}
	
	public void SelectWeapon(int WeaponIndex)
	{
		// When no weapon is found, nothing below runs: the slot, preview, price and
		// m_CurrentSelectWeaponIndex keep their earlier values.
		MyWeaponList.MYWeaponInfo info  =DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);
		if(info != null)
		{
			transform.FindChild("Grant/Right/Weapon_slot/Label_None").gameObject.SetActive(false);
			WeaponList.WeaponInfo wInfo  = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
			
			transform.FindChild("Grant/Right/Weapon_slot/Button").gameObject.SetActive(true);
			transform.FindChild("Grant/Right/Weapon_slot/Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().spriteName = wInfo.spriteName;
			transform.FindChild("Grant/Right/Weapon_slot/Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
			
			for(int i =0;i<6;i++)
			{
				// Shows one star per grade, so grade 3 lights star01 to star03 and hides star04 to
				// star06.
				if( wInfo.Grade > i )
				{
					transform.FindChild("Grant/Right/Weapon_slot/Button/Star/star0"+(i+1)).gameObject.SetActive(true);
				}
				else{
					transform.FindChild("Grant/Right/Weapon_slot/Button/Star/star0"+(i+1)).gameObject.SetActive(false);
				}
			}
			// Rounds the damage half away from zero, so 12.5 is shown as 13 and 12.4 as 12.
			int IntBrarivel = (int)Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(info.WeaponSN, info.GetWeaponLv(), info.Category, info.transcendLv, info.transcendValue), MidpointRounding.AwayFromZero);
			transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Damage").GetComponent<UILabel>().text = IntBrarivel.ToString();
			
			
				
				// Clears all four type labels and names first, so only the branch that matches the
				// weapon's ArcaneType is visible afterwards.
				transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/None").gameObject.SetActive(false);
				transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/Mech").gameObject.SetActive(false);
				transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/Spirit").gameObject.SetActive(false);
				transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/Power").gameObject.SetActive(false);
		   	transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/None").GetComponent<UILabel>().text = string.Empty;
				transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Power").GetComponent<UILabel>().text = string.Empty;
				transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Mech").GetComponent<UILabel>().text = string.Empty;
				transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Spirit").GetComponent<UILabel>().text = string.Empty;
				// The weapon's stored ArcaneType uses 4 for the Power type, whereas the selected
				// card uses 3 for it. A weapon type of 3 matches no branch and leaves every label
				// hidden.
				if(info.ArcaneType == 0)
				{
					transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/None").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/None").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/None").GetComponent<UILabel>().text = wInfo.Name;
				}else if(info.ArcaneType == 4)
				{
					transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/Power").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Power").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Power").GetComponent<UILabel>().text = wInfo.Name;
				}else if(info.ArcaneType == 1)
				{
					transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/Mech").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Mech").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Mech").GetComponent<UILabel>().text = wInfo.Name;
				}else if(info.ArcaneType == 2)
				{
					transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Arcane/Spirit").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Spirit").gameObject.SetActive(true);
					transform.FindChild("Grant/Right/Weapon_slot/Button/name_Arcane/Spirit").GetComponent<UILabel>().text = wInfo.Name;
				
				}
			
			transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Level").GetComponent<UILabel>().text = info.GetWeaponLv().ToString();
			
			// A transcend level of 0 shows nothing, and 2 shows "+2".
			if(info.GetWeaponTranscendLv() == 0)
			{
				transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Limit").GetComponent<UILabel>().text = string.Empty;
			}else
			{
				transform.FindChild("Grant/Right/Weapon_slot/Button/Label_Limit").GetComponent<UILabel>().text = "+"+info.GetWeaponTranscendLv().ToString();
			}
			// Stored only now, so a failed lookup never replaces a valid selection.
			m_CurrentSelectWeaponIndex = WeaponIndex;
			
			transform.FindChild("Grant/Right/Grade/Icon_Arrow").gameObject.SetActive(true);
			// The before side shows the weapon's current arcane type and level.
			if(info.ArcaneType == 0)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").gameObject.SetActive(false);
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane_None").gameObject.SetActive(true);
				
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_Random";
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Grade").GetComponent<UILabel>().text = info.ArcaneLv.ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Type").GetComponent<UILabel>().text = "없음";
			}else if(info.ArcaneType == 1)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane_None").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_mech";
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Grade").GetComponent<UILabel>().text = info.ArcaneLv.ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Type").GetComponent<UILabel>().text = "기계";
			}else if(info.ArcaneType == 2)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane_None").gameObject.SetActive(true);
               	transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_Spirit";
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Grade").GetComponent<UILabel>().text = info.ArcaneLv.ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Type").GetComponent<UILabel>().text = "영혼";
			}
			else if(info.ArcaneType == 4)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane_None").gameObject.SetActive(true);
                	transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_before/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_Power";
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Grade").GetComponent<UILabel>().text = info.ArcaneLv.ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_before/Label_Type").GetComponent<UILabel>().text = "힘";
			}
			
			// The after side shows the selected card's type at ArcaneLv + 1. For example, a weapon
			// at level 2 previews level 3.
			if(m_SelectArcaneType == 0)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_Random";
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Grade").GetComponent<UILabel>().text = ( info.ArcaneLv+1) .ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Type").GetComponent<UILabel>().text ="랜덤";
			}
			else if(m_SelectArcaneType == 1)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_mech";
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Grade").GetComponent<UILabel>().text =(info.ArcaneLv+1) .ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Type").GetComponent<UILabel>().text = "기계";
			}
			else if(m_SelectArcaneType == 2)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_Spirit";
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Grade").GetComponent<UILabel>().text =( info.ArcaneLv+1).ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Type").GetComponent<UILabel>().text = "영혼";
			}
			else if(m_SelectArcaneType == 3)
			{
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").gameObject.SetActive(true);
				transform.FindChild("Grant/Right/Grade/Arcane_After/Icon_Arcane").GetComponent<UISprite>().spriteName = "Icon_Arcane_Power";
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Grade").GetComponent<UILabel>().text = (info.ArcaneLv+1).ToString();
				transform.FindChild("Grant/Right/Grade/Arcane_After/Label_Type").GetComponent<UILabel>().text = "힘";
			}
			// The base price is the grade times 10000. For any grade outside 1 to 6, Cost keeps
			// its value from the previous call.
			if(info.Grade == 1)
			{
				Cost = 10000;
			}
			else if(info.Grade == 2)
			{
				Cost = 20000;
			}else if(info.Grade == 3)
			{
				Cost = 30000;
			}else if(info.Grade == 4)
			{
				Cost = 40000;
			}else if(info.Grade == 5)
			{
				Cost = 50000;
			}else if(info.Grade == 6)
			{
				Cost = 60000;
			}
			// A surcharge grows with earlier grant attempts and stays the same from 10 attempts
			// on. For example, grade 3 with 2 attempts gives 30000 + 100000 = 130000.
			if(info.ArcaneGrantTryCount ==0){Cost = Cost;}
			else if(info.ArcaneGrantTryCount ==1){Cost =Cost+ 50000;}else if(info.ArcaneGrantTryCount ==2){Cost =Cost+ 100000;}else if(info.ArcaneGrantTryCount ==3){Cost =Cost+ 200000;}else if(info.ArcaneGrantTryCount ==4){Cost =Cost+ 300000;}
			else if(info.ArcaneGrantTryCount ==5){Cost = Cost+400000;}else if(info.ArcaneGrantTryCount ==6){Cost = Cost+500000;}else if(info.ArcaneGrantTryCount ==7){Cost =Cost+ 600000;}else if(info.ArcaneGrantTryCount ==8){Cost = Cost+700000;}
			else if(info.ArcaneGrantTryCount ==9){Cost =Cost+ 1000000;}else if(info.ArcaneGrantTryCount >=10){Cost = Cost+2000000;}
			transform.FindChild("Grant/Right/Price/Label_Price").GetComponent<UILabel>().text = Cost.ToString(); 
		}
	}
	
	void On_ClickGrantButton()
	{ 
		 
		
		// Returns without feedback if the price is more than the player's game points, and sends
		// no request.
		if(Cost > DataManager.Instance().m_MyUserInfo.GetGamePoint())return;
		
		MyWeaponList.MYWeaponInfo info  =DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_CurrentSelectWeaponIndex);
		// Sends the selected card type and weapon index; the result arrives as
		// S2C_WEAPON_ARCANE_INFO_RES through Process_Packet.
		CSDataProcessor.Instance().RequestWeaponArcaneInfo(m_SelectArcaneType,m_CurrentSelectWeaponIndex);
	}
	void On_ClickWeaponBox()
	{
		// Opens the weapon picker in arcane-grant mode, starting from the currently shown weapon.
		m_PopupManger.Open_WeaponUpgrade(CommonDefine.EUpgradeMode.UI_ARCANE_GRANT, m_CurrentSelectWeaponIndex);
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
		// Handled in a coroutine so the loading popup can finish closing before the reply is
		// applied.
		StartCoroutine(Process_Packet2(packet));
	}
	IEnumerator Process_Packet2(RecvPacket packet)
	{
		EPacketNum command = packet.GetPacketCommand();
		switch(command)
		{
			case EPacketNum.S2C_WEAPON_ARCANE_INFO_RES:
				// Close_WaitLoading returns the time left before the popup is gone, and the wait
				// below lets that time pass before the screen changes.
				float remainTime = m_PopupManger.Close_WaitLoading(true);
				yield return new WaitForSeconds(remainTime);
				 
				Process_GrantArcane(packet);
				break;
		} 
		
		yield return null;
	}
	
	
	void Process_GrantArcane(RecvPacket packet)
	{
		// The fields are read in a fixed order, so the reads below must keep the order in which
		// the packet was written. Any result other than 1 changes nothing.
		int nResult = int.Parse(packet.Read());
		if(nResult == 1)
		{
			int serialNumber = int.Parse(packet.Read());
			int arcaneType = int.Parse(packet.Read());
			int arcaneLv = int.Parse(packet.Read());
			int arcaneGrantTryCount = int.Parse(packet.Read());
			int windexNumber = int.Parse(packet.Read());
			int gamePoint = int.Parse(packet.Read());
			
			
			// Stores the new type, level and attempt count on the weapon before SelectWeapon reads
			// them back.
			DataManager.Instance().m_MyWeaponList.SetWeaponArcane(serialNumber,arcaneType,arcaneLv,arcaneGrantTryCount,windexNumber);
			
			// Called with serialNumber and 0 before the grant page is redrawn.
			DataManager.Instance().m_MyArcaneInfo.SetArcanePiecInfo(serialNumber,0);
			
			//마법 부여 
			// 부여는 특정총 대상으로 타입을 랜덤,기계,영혼,파워로 할수 있다.
			
			SelectWeapon(windexNumber);
			
			// Applies the new point balance; the main panel's point display is refreshed only if
			// the main event handler exists.
			DataManager.Instance().m_MyUserInfo.SetGamePoint(gamePoint);

			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(DataManager.Instance().m_MyUserInfo.GetGamePoint());
			}
		}
	}
}
