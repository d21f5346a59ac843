/*
 * Runs the popup that learns or changes an account skill for one skill group. A caller first
 * passes SetData the group's object, whether the skill is already learned, its level and its type.
 * SetData fills the labels and caches the price from the account table. On_Unlock then sends
 * either a free learn request or, after a currency check, a paid change request. It opens a
 * wait-loading popup and sets m_Request, so repeated taps send nothing. The server reply comes in
 * through Process_Packet, which waits out the loading popup and passes the packet to Process_Learn
 * or Process_ChangeLearn; these update stored user data and other UI, close this popup on success
 * and clear m_Request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupAccountSkillLearn : UIEventHandler
{
	int	m_WeaponIndex;
	int m_Slot;

	/// <summary>
	/// True while a request is outstanding; On_Unlock does nothing while it is set, and the
	/// response handlers or RequestComplete clear it.
	/// </summary>
	bool m_Request;
	
	/// <summary>
	/// Price cached by SetData from the account table; only the paid path's CheckPrice call uses
	/// it.
	/// </summary>
	int m_SkillPrice;
	int m_SkillPriceType; // 0 : water, 1 : gold
	/// <summary>
	/// Level passed to SetData; On_Unlock turns it into a one-bit value for each band of ten
	/// levels.
	/// </summary>
	int m_SkillLv;
	/// <summary>
	/// 0 sends the level bit as the first request argument and 1 as the second; any other value
	/// sends no request.
	/// </summary>
	int	m_SkillType;

	/// <summary>
	/// Skill group object from SetData; a successful reply marks its UIAccountSkillInfo as learned,
	/// so SetData must run before any reply is handled.
	/// </summary>
	GameObject CurrentSkillGroupGameObject;

	/// <summary>
	/// Set by SetData: true for a skill not yet learned (free learn request), false for a learned
	/// one (paid change request).
	/// </summary>
	bool BuyFree;

	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Resets request and price state; m_SkillLv, m_SkillType, BuyFree and the skill group object
	/// are left for SetData to set.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();

		m_WeaponIndex = 0;
		m_Slot = 0;

		m_Request = false;

		m_SkillPrice = 0;
		m_SkillPriceType = 0;
	}

	public override void Open()
	{
	}

	public override void Close()
	{
	}

	public override void SetOpenDepth( int CurrentDepth )
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}

	// 닫기버튼
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	
		ClosePopup();
	}

	void ClosePopup()
	{
		// Tells the popup manager to close this popup, then deactivates the object itself.
		m_PopupManger.ClosePopup( gameObject, true, false );
		gameObject.SetActive(false);
	}

	public void On_Unlock()
	{
		// A second tap while a reply is pending falls through with no sound and no request.
		if( m_Request == false )
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	
			if( BuyFree == true )
			{
				// Integer division picks the band and the shift makes a single bit, e.g. level 25
				// gives 25/10 = 2 and 1 << 2 = 4, while levels 0 to 9 give 1; C# uses only the low
				// five bits of the shift count, so level 320 gives 1 again.
				int SkillLv = 1 << (m_SkillLv / 10);

				if( m_SkillType == 0 ) //액션스킬.
				{
					CSDataProcessor.Instance().RequestAccountSkillInfo( SkillLv, 0 );
				}
				else if( m_SkillType == 1 ) //패시브스킬.
				{
					CSDataProcessor.Instance().RequestAccountSkillInfo( 0, SkillLv );
				}
			}
			else
			{
				int SkillLv = 1 << (m_SkillLv / 10);
				
				// Water and gold differ only in which currency CheckPrice tests against
				// m_SkillPrice; a failed check returns before the wait popup opens, so m_Request
				// stays false and the user can tap again.
				if( m_SkillPriceType == 0 )
				{
					if( ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(CommonDefine.ItemPriceTypeDef.WATER, m_SkillPrice ) == false )
					{
						return;
					}
					
					if( m_SkillType == 0 ) //액션스킬.
					{
						CSDataProcessor.Instance().RequestAccountChangeSkill( SkillLv, 0 );
					}
					else if( m_SkillType == 1 ) //패시브스킬.
					{
						CSDataProcessor.Instance().RequestAccountChangeSkill( 0, SkillLv );
					}
				}
				else if( m_SkillPriceType == 1 )
				{
					if( ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(CommonDefine.ItemPriceTypeDef.GOLD, m_SkillPrice ) == false )
					{
						return;
					}
					
					if( m_SkillType == 0 ) //액션스킬.
					{
						CSDataProcessor.Instance().RequestAccountChangeSkill( SkillLv, 0 );
					}
					else if( m_SkillType == 1 ) //패시브스킬.
					{
						CSDataProcessor.Instance().RequestAccountChangeSkill( 0, SkillLv );
					}
				}
			}
	
			// RequestComplete is handed to the wait popup so it can set m_Request when that popup
			// closes; m_Request is set right after, so taps before a reply are ignored.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading( 2, true, new UIEHPopupWaitLoading.delegatePopupClose( RequestComplete ) );
	
			m_Request = true;				
		}
	}

	/// <summary>
	/// The gameObject parameter hides the component's own gameObject property here, so the first
	/// assignment stores the caller's skill group, not this popup.
	/// </summary>
	public void SetData( GameObject gameObject, bool AlreadyLearn, int SkillLv, int SkillType )
	{
		CurrentSkillGroupGameObject = gameObject;

		// Not learned: show the free text, blank the price and hide both currency icons; the table
		// price is still cached, but the free path never checks it.
		if( AlreadyLearn == false )
		{
			transform.FindChild( "Label_Content" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25079);
			transform.FindChild( "Label_Name/Label_Content" ).GetComponent<UILabel>().text = "";
			transform.FindChild( "Label_Name/Label_Free" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2017);
			transform.FindChild( "Label_Name/Label_Price" ).GetComponent<UILabel>().text = "";
			transform.FindChild( "Label_Name/Icon_Water" ).gameObject.SetActive( false );
			transform.FindChild( "Label_Name/Icon_Gold" ).gameObject.SetActive( false );
			
			AccountTable.AccountPassiveSkillChangePrice accountPassiveSkillChangePrice = ObjectManagerScript.AccountTableScript.GetAccountPassiveSkillChangePrice( SkillLv );
			m_SkillPrice = accountPassiveSkillChangePrice.PriceValue;
			m_SkillPriceType = accountPassiveSkillChangePrice.PriceType;
			m_SkillLv = SkillLv;
			m_SkillType = SkillType;

			BuyFree = true;
		}
		else
		{
			transform.FindChild( "Label_Content" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25080);
			transform.FindChild( "Label_Name/Label_Content" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2117);
			transform.FindChild( "Label_Name/Label_Free" ).GetComponent<UILabel>().text = "";
			
			// Learned: show the water or gold icon for the table's PriceType (0 or 1), where any
			// other type leaves both icons hidden, and show PriceValue as the price.
			AccountTable.AccountPassiveSkillChangePrice accountPassiveSkillChangePrice = ObjectManagerScript.AccountTableScript.GetAccountPassiveSkillChangePrice( SkillLv );
			transform.FindChild( "Label_Name/Icon_Water" ).gameObject.SetActive( false );
			transform.FindChild( "Label_Name/Icon_Gold" ).gameObject.SetActive( false );
			if( accountPassiveSkillChangePrice.PriceType == 0 )
			{
				transform.FindChild( "Label_Name/Icon_Water" ).gameObject.SetActive( true );
			}
			else if( accountPassiveSkillChangePrice.PriceType == 1 )
			{
				transform.FindChild( "Label_Name/Icon_Gold" ).gameObject.SetActive( true );
			}
			transform.FindChild( "Label_Name/Label_Price" ).GetComponent<UILabel>().text = accountPassiveSkillChangePrice.PriceValue.ToString();
			m_SkillPrice = accountPassiveSkillChangePrice.PriceValue;
			m_SkillPriceType = accountPassiveSkillChangePrice.PriceType;
			m_SkillLv = SkillLv;
			m_SkillType = SkillType;
			
			BuyFree = false;
		}
	}

	/// <summary>
	/// Runs the handling as a coroutine so it can wait before reading the reply.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
		StartCoroutine( Process_Packet2(packet) );
	}

	System.Collections.IEnumerator Process_Packet2(RecvPacket packet)
	{
		if( packet.GetPacketCommand() == EPacketNum.S2C_ACCOUNT_SKILL_LEARN_INFO_RES )
		{
			// Close_WaitLoading returns a remaining time in seconds, and handling waits that long
			// before reading the packet.
			float remainTime = m_PopupManger.Close_WaitLoading( true );
			yield return new WaitForSeconds(remainTime);

			Process_Learn(packet);
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_ACCOUNT_CHANGE_SKILL_INFO_RES )
		{
			float remainTime = m_PopupManger.Close_WaitLoading( true );
			yield return new WaitForSeconds(remainTime);
			
			Process_ChangeLearn(packet);		
		}
	}

	/// <summary>
	/// Reads fields in order: success flag, two skill info values, then the game cash. On success
	/// the values go to the stored user info and the main screen's water display, the account info
	/// popup and main menu alarm refresh, and this popup closes. On any other flag only the first
	/// field is read and the popup stays open.
	/// </summary>
	void Process_ChangeLearn(RecvPacket packet)
	{
		int isSuccess = int.Parse(packet.Read());

		if( isSuccess == 1 )
		{
			CurrentSkillGroupGameObject.GetComponent<UIAccountSkillInfo>().SetLearnSkill(true);

			int SkillInfo01 = int.Parse(packet.Read());
			int SkillInfo02 = int.Parse(packet.Read());
			
			int gameCash = int.Parse(packet.Read());

			DataManager.Instance().m_MyUserInfo.SetAccountSkillInfo01( SkillInfo01 );
			DataManager.Instance().m_MyUserInfo.SetAccountSkillInfo02( SkillInfo02 );
			DataManager.Instance().m_MyUserInfo.SetGameCash( gameCash );
			
			if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null )
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater( gameCash );
			}

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().RefreshAccountSkillInfo( SkillInfo01, SkillInfo02 );
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetAccountNewAlarm();	

			ClosePopup();
		}

		// Cleared on success and failure alike, so the user can try again after a failed reply.
		m_Request = false;
	}

	/// <summary>
	/// Works like Process_ChangeLearn, but the reply carries no cash field, so only the two skill
	/// info values are read and stored.
	/// </summary>
	void Process_Learn(RecvPacket packet)
	{
		int isSuccess = int.Parse(packet.Read());

		if( isSuccess == 1 )
		{
			CurrentSkillGroupGameObject.GetComponent<UIAccountSkillInfo>().SetLearnSkill(true);
		
			int SkillInfo01 = int.Parse(packet.Read());
			int SkillInfo02 = int.Parse(packet.Read());
			
			DataManager.Instance().m_MyUserInfo.SetAccountSkillInfo01( SkillInfo01 );
			DataManager.Instance().m_MyUserInfo.SetAccountSkillInfo02( SkillInfo02 );

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().RefreshAccountSkillInfo( SkillInfo01, SkillInfo02 );
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetAccountNewAlarm();	

			ClosePopup();
		}

		m_Request = false;
	}

	// Response가 도착하면 호출.
	void RequestComplete( bool Flag)
	{
		// The wait popup supplies the value; passing false lets On_Unlock send again.
		m_Request = Flag;
	}

}
