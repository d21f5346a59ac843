/*
 * Runs the pre-game popup: it shows the current character's weapons, armour, attack and defence
 * against a stage's recommended values, and lets up to four in-game items be ticked before
 * starting. SetType must be called first, since m_Type picks the mode branch and m_Index the
 * stage, round or dungeon. Open then clears the view, reloads prices and owned items, rebuilds the
 * character tabs, picks a character and calls SetGameStart. Ticking an unowned item takes its
 * price from the user's point or cash at once and records it in a buffer that RevertInGameItem
 * gives back when the popup is left. SetGameStart stores a start-impossible reason that SetButton
 * and On_MissionStart_Check read to pick the button and the action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Overrides Awake, Initialize, Open, Close, SetOpenDepth and Process_Packet of UIEventHandler, and
/// uses fields not declared here, such as m_DataManager, m_PopupManger, m_EventHandlerMain and
/// m_LoadUI.
/// </summary>
public class UIEHPopupGameStart : UIEventHandler
{

	/// <summary>
	/// Reason the last SetGameStart found a start impossible. It is reset to NON at the start of
	/// each SetGameStart call and read afterwards by SetButton and On_MissionStart_Check.
	/// </summary>
	public E_GAMESTARTIMPOSSIBLETYPE m_CurrentStartImpossibleType;

	/// <summary>
	/// Mode selector set by SetType. The shown branches handle 1, 2, 5 and 8, and the ResetMap
	/// calls pair 1 with mission, 2 with survival and 8 with dungeon mode. Any other value leaves
	/// every start button hidden in SetButton.
	/// </summary>
	private int m_Type = 0;
	/// <summary>
	/// Index set by SetType. Types 1 and 5 use it as the mission detail index, type 2 as the round
	/// number and type 8 as the dungeon lookup key. It is also handed to the character select
	/// screen.
	/// </summary>
	private int m_Index = 0;
	[SerializeField]
	public GameObject m_CharacterInfoPart, m_MissionInfoPart, m_SurvivalInfoPart;
	[SerializeField]
	public GameObject m_MissionStartButton, m_MissionStartButton_Off, m_DefenceStartButton, m_DefenceStartButton_Off, m_SurvivalStartButton, m_SurvivalStartButton_Off, m_HostStartButton, m_HostStartButton_Off;
	[SerializeField]
	public GameObject m_CharacterTabItemList = null;
	/// <summary>
	/// Label scales captured once in Awake. SetWater and SetPoint can then shrink a long number and
	/// later restore the exact original size, instead of shrinking an already shrunk scale again.
	/// </summary>
	Vector3 m_CashScale;
	Vector3 m_PointScale;
	/// <summary>
	/// Character types the user owns. The list is cleared and rebuilt on each Open, then passed one
	/// by one to the tab list.
	/// </summary>
	List<int> m_CharacterTabIndexList = new List<int>();
	// 인게임 아이템 //
	public int m_ItemPrice_Energy = 1;
	/// <summary>
	/// Fallback prices used until SetIngameItem finds a service price for the item. These values
	/// are written into the price labels and taken from currency when an unowned item is ticked.
	/// </summary>
	public int m_ItemPrice_Power = 10;
	public int m_ItemPrice_Bat = 100;
	public int m_ItemPrice_Bless = 1;
	/// <summary>
	/// Running total of point taken for unowned Energy, Power and Bat ticks since the last
	/// SetDefaultItemInventory, which RevertInGameItem adds back. Ticking Power at 10 and Bat at
	/// 100 leaves 110 here, and unticking Bat drops it to 10.
	/// </summary>
	int m_BufferPrice = 0;
	/// <summary>
	/// Same running total for the Bless price, which is taken from cash rather than point.
	/// </summary>
	int m_BufferWater = 0;
	/// <summary>
	/// True when the inventory held at least one of the matching item at the last
	/// SetDefaultItemInventory. An owned item only toggles its tick and never touches currency.
	/// </summary>
	bool m_HasItem_Bat = false;
	bool m_HasItem_Energy = false;
	bool m_HasItem_Power = false;
	bool m_HasItem_Bless = false;
	/// <summary>
	/// Current tick state of each item slot. The On_CheckItem handlers flip these flags and
	/// GetIsCheckBuyInGameItem reads them.
	/// </summary>
	bool m_IsCheck_Energy = false;
	bool m_IsCheck_Power = false;
	bool m_IsCheck_Bat = false;
	bool m_IsCheck_Bless = false;
	public GameObject m_ItemObjectList;
	public GameObject m_ToolTip;
	/// <summary>
	/// Slot whose tooltip ShowToolTip fills: -1 for none, and 0 to 3 for items_01 to items_04.
	/// </summary>
	private int m_CurrentSelectIngameItem = -1;
	/// <summary>
	/// Set on each item tap. While it is true, Update adds frame time to m_PressTime and hides the
	/// tooltip once 3 seconds have passed.
	/// </summary>
	private bool m_IsPress = false;
	private float m_PressTime = 0;


	/// <summary>
	/// On_MissionStart_Check casts these values to int and passes them to
	/// OpenMissionJoinWarningPopup, so reordering the members changes what that popup receives.
	/// </summary>
	public enum E_GAMESTARTIMPOSSIBLETYPE
	{
		NON	=0,									//< 실패한게 없음.

		/// <summary>
		/// Set by SetGameStart when no current character record is found. On_MissionStart_Check
		/// then opens the join warning instead of starting.
		/// </summary>
		NON_CHARACTER		,
		NON_WEAPON			,							//< 무기가 없어서 실패 (무기가 없음)
		NON_ARMOR			,					//< 방어구가 없어서 실패 (방어구가 없음)
		NON_WEAPON_ARMOR	,			//< 무기,방어구가 없음
		DAMAGE_LOW			,					//< 공격력 낮아서 실패 (공격력이 없음)
		DEFENCEPOWER_LOW	,			//< 방어력이 낮음.
		DAMAGE_DEFNECEPOWER_LOW	,	//< 공격력,방어력 낮음.
	};

	/// <summary>
	/// Base Awake runs first, and the two goods labels' scales are cached afterwards. Both child
	/// paths must exist: a missing child makes FindChild return null, and the GetComponent call
	/// then throws.
	/// </summary>
	protected override void	Awake()
	{
		// base 오브젝트 설정
		base.Awake( );

		m_CashScale = transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
		m_PointScale = transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;

	}

	void Start()
	{

	}

	/// <summary>
	/// Runs two independent checks each frame. The first is a press timer that hides the tooltip 3
	/// seconds after the last item tap. The second is a left-click ray test that can hide it at
	/// once.
	/// </summary>
	void Update ()
	{
		if(m_IsPress)
		{
			// At 60 fps the tooltip closes after about 180 frames. ShowToolTip resets m_PressTime,
			// so each tap outside the tutorial restarts the 3 second window.
			m_PressTime += Time.deltaTime;
			if(m_PressTime >= 3)
			{
				if(m_ToolTip.gameObject.active)
				{
					m_ToolTip.gameObject.SetActive(false);
				}
				m_IsPress = false;
				m_PressTime = 0;
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			// Casts a ray from the UI camera through the mouse position and compares the hit
			// collider's object with each item slot child found by name. When no match is
			// recorded, the tooltip is hidden and the press state is cleared.
			Ray ray = ObjectManagerScript.CameraUIMain.ScreenPointToRay(Input.mousePosition);
			// isCheck is tested before hit is read in the loop, because hit holds no collider when
			// the ray misses.
			bool isCheck = Physics.Raycast(ray,out hit);
			bool isTarget = false;
			for(int i=0; i<4; ++i)
			{
				if(isCheck&&hit.collider.gameObject==m_ItemObjectList.transform.FindChild("items_0"+(i+1)))
				{
					isTarget = true;
				}
			}
			if(!isTarget)
			{
				if(m_ToolTip.gameObject.active)
				{
					m_ToolTip.gameObject.SetActive(false);
				}
				m_IsPress = false;
				m_PressTime = 0;
			}
		}
		
	}
	
	/// <summary>
	/// Sets up the character tab list along with the base handler. The list is filled later, on
	/// each Open, through Init, SetItem and End.
	/// </summary>
	public override void	Initialize( ) 
	{
		base.Initialize( );

		m_CharacterTabItemList.GetComponent<UICharacterTabItemList>().Initialize();
	}

	/// <summary>
	/// Order matters here. InitInfo loads item prices before SetDefaultItemInventory writes them
	/// into the price labels. The chosen character is made current before SetGameStart reads the
	/// current character. SetGameStart runs after SetDefaultItemInventory, so its visibility
	/// settings for items_03 and items_04 are the ones that stay.
	/// </summary>
	public override void	Open( ) 
	{
		InitInfo();

		SetDefaultItemInventory();

		// 전체 재화
		SetWater(m_DataManager.m_MyUserInfo.GetGameCash(), false);
		// Passing AddShow false for all three totals blanks their delta labels, so the popup opens
		// showing plain totals with no gain or loss fade.
		SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint(), false);
		SetHeart(m_DataManager.m_MyUserInfo.GetHeartBoxCount(), false);

		// Walks every character table row and keeps the types the user owns. Rows the table
		// returns as null are skipped.
		int TotalCount = ObjectManagerScript.CharacterTableScript.GetTotalCount();
		int CharacterCount = DataManager.Instance().m_MyCharacterList.GetCharacterCount();

		m_CharacterTabIndexList.Clear();

		for(int i=0; i< TotalCount; ++i)
		{
			CharacterTable.CharacterInfo characterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfo(i);
			if(characterInfo != null)
			{
				MyCharacterList.CharacterInfo myCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(i);
				if(myCharacterInfo != null)
				{
					m_CharacterTabIndexList.Add(i);
				}
			}
		}

		// The tab list is sized with the owned-character count, then given one item per owned
		// type. End is called after the last SetItem.
		m_CharacterTabItemList.GetComponent<UICharacterTabItemList>().Init(CharacterCount);

		for(int i=0; i<m_CharacterTabIndexList.Count; ++i)
		{
			m_CharacterTabItemList.GetComponent<UICharacterTabItemList>().SetItem(m_CharacterTabIndexList[i]);
		}

		m_CharacterTabItemList.GetComponent<UICharacterTabItemList>().End();

		// The default is the current character. Types 1, 2 and 8 prefer the last mission character
		// and type 5 prefers the last defence character, where -1 means none was recorded.
		int	CharacterType = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType();

		if(m_Type == 1)
		{
			if(DataManager.Instance().m_MyCharacterList.GetLatestMissionCharacterType() != -1)
			{
				CharacterType = DataManager.Instance().m_MyCharacterList.GetLatestMissionCharacterType();
			}
		}
		else if(m_Type == 5)
		{
			if(DataManager.Instance().m_MyCharacterList.GetLatestDefenceCharacterType() != -1)
			{
				CharacterType = DataManager.Instance().m_MyCharacterList.GetLatestDefenceCharacterType();
			}
		}
		else if(m_Type == 2)
		{
			if(DataManager.Instance().m_MyCharacterList.GetLatestMissionCharacterType() != -1)
			{
				CharacterType = DataManager.Instance().m_MyCharacterList.GetLatestMissionCharacterType();
			}
		}
		else if(m_Type == 8)
		{
			if(DataManager.Instance().m_MyCharacterList.GetLatestMissionCharacterType() != -1)
			{
				CharacterType = DataManager.Instance().m_MyCharacterList.GetLatestMissionCharacterType();
			}
		}

		//해당 캐릭터를 소유하고 있지 않을 때 기본 캐릭터로 세팅.
		Dictionary<int,MyCharacterList.CharacterInfo> characterInfoList = DataManager.Instance().m_MyCharacterList.GetCharacterInfoList();
		// Falls back to the current character when the remembered type is not a key of the
		// owned-character dictionary. For example, a remembered type of 4 with owned keys 0 and 2
		// reverts to the current type.
		bool IsMyInfo =false;

		foreach(KeyValuePair<int,MyCharacterList.CharacterInfo> i in characterInfoList)
		{
			if( i.Key == CharacterType ) {IsMyInfo = true; break; }
		}

		if(! IsMyInfo )
		{
			
			CharacterType = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType();
		}

		// Makes the chosen type current, so that SetGameStart, which reads
		// GetCurrentCharacterInfo, renders this character.
		DataManager.Instance ().m_MyCharacterList.SetCurrentCharacterType (CharacterType);

		FristOpenCharacterTab(CharacterType);

		SetGameStart(CharacterType);
	}

	public void UnSelectCharacterTab()
	{
		m_CharacterTabItemList.GetComponent<UICharacterTabItemList>().UnSelectCharacterTab();
	}
	public void FristOpenCharacterTab(int CharacterType)
	{
		m_CharacterTabItemList.GetComponent<UICharacterTabItemList>().FristOpenCharacterTab(CharacterType);
	}

	/// <summary>
	/// The first time it runs, it shows the wait-loading popup for one fixed timestep and then sets
	/// m_LoadUI. Every later run does nothing.
	/// </summary>
	IEnumerator	LoadUI()
	{
		if( !m_LoadUI )
		{
			m_PopupManger.Open_WaitLoading(3);
			yield return new WaitForSeconds( Time.fixedDeltaTime );
			m_PopupManger.Close_WaitLoading();

			m_LoadUI = true;
		}
		yield break;
	}

	public override void	Close( )
	{
		
	}

	/// <summary>
	/// Must be called before Open, since Open, SetGameStart, SetButton and the click handlers all
	/// branch on these values.
	/// </summary>
	public void SetType(int Type,int Index)
	{
		m_Type = Type;
		m_Index = Index;
	}

	/// <summary>
	/// Puts the character info part and the tab list one depth above the popup's own panel, so they
	/// draw over it.
	/// </summary>
	public override void	SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		m_CharacterInfoPart.GetComponent<UIPanel>().depth = CurrentDepth + 1;
		m_CharacterTabItemList.GetComponent<UIPanel>().depth =CurrentDepth + 1;
	}

	/// <summary>
	/// Refunds buffered item spending before closing, so currency taken for ticked items returns to
	/// the user when the popup is dismissed.
	/// </summary>
	public void	On_Close( )
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
		RevertInGameItem();
		ClosePopup();
	}

	/// <summary>
	/// Unregisters the popup with the popup manager and deactivates it. It does no refund itself;
	/// callers that refund call RevertInGameItem before it.
	/// </summary>
	public void ClosePopup()
	{
		m_PopupManger.ClosePopup( gameObject );

		gameObject.SetActive(false);
	}

	public void	On_Start( )
	{
	}

	// 패킷처리
	public override void Process_Packet(RecvPacket packet)
	{
	}

	/// <summary>
	/// Replaces each price with the service value when GetInGameItemPriceInfo returns one. A null
	/// result leaves the previous price in place, which is the field default until a service price
	/// has been loaded.
	/// </summary>
	public void SetIngameItem()
	{

		// 인게임아이템 가격 데이터로드
		GameServiceInfo.InGameItemPriceInfo InGameEnergyInfo = DataManager.Instance().m_ServiceInfo.GetInGameItemPriceInfo(10031);
		if(InGameEnergyInfo != null)
		{
			m_ItemPrice_Energy = InGameEnergyInfo.ProductPrice;
		}

		GameServiceInfo.InGameItemPriceInfo InGamePowerInfo = DataManager.Instance().m_ServiceInfo.GetInGameItemPriceInfo(10032);
		if(InGamePowerInfo != null)
		{
			m_ItemPrice_Power = InGamePowerInfo.ProductPrice;
		}

		GameServiceInfo.InGameItemPriceInfo InGameBatInfo = DataManager.Instance().m_ServiceInfo.GetInGameItemPriceInfo(10033);
		if(InGameBatInfo != null)
		{
			m_ItemPrice_Bat = InGameBatInfo.ProductPrice;
		}

		GameServiceInfo.InGameItemPriceInfo InGameBlessInfo = DataManager.Instance().m_ServiceInfo.GetInGameItemPriceInfo(10035);
		if(InGameBlessInfo != null)
		{
			m_ItemPrice_Bless = InGameBlessInfo.ProductPrice;
		}

	}

	/// <summary>
	/// Resets every label, icon and button the popup fills to empty or hidden. Nothing from a
	/// previous opening then stays visible when SetGameStart takes a path that doesn't overwrite
	/// it.
	/// </summary>
	private void InitInfo()
	{
		SetIngameItem();

		transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = string.Empty;

		m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number").GetComponent<UILabel>().text = string.Empty;
		m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number_lock").GetComponent<UILabel>().text= string.Empty;
		m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Sprite").gameObject.SetActive(false);
		m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_lock").gameObject.SetActive(false);

		m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number").GetComponent<UILabel>().text = string.Empty;
		m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number_lock").GetComponent<UILabel>().text = string.Empty;
		m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Sprite").gameObject.SetActive(false);
		m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_lock").gameObject.SetActive(false);

		m_CharacterInfoPart.transform.FindChild("AttackNDefence/sidetab_Attack/Label_number").GetComponent<UILabel>().text = string.Empty;
		m_CharacterInfoPart.transform.FindChild("AttackNDefence/sidetab_Armor/Label_number").GetComponent<UILabel>().text = string.Empty;

		// Two weapon slots, MainWeapon01 and MainWeapon02, each with four quality labels. The
		// child names are built from i+1 and j+1.
		for(int i = 0; i < 2; i++)
		{
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Limit").GetComponent<UILabel>().text = string.Empty;
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Level").GetComponent<UILabel>().text = string.Empty;
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;

			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Star").gameObject.SetActive(false);

			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill").gameObject.SetActive(false);
			for(int j=0; j < 4; j++)
			{
				m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality0"+(j+1)).gameObject.SetActive(false);
			}

			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LvLock").gameObject.SetActive(false);
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Icon").gameObject.SetActive(false);

			m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/None_Label").gameObject.SetActive(false);

		}

		// Three armour slots, MainArmor01 to MainArmor03, addressed the same way.
		for(int i = 0; i < 3; i++)
		{
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Level").GetComponent<UILabel>().text = string.Empty;
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;

			m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Star").gameObject.SetActive(false);

			m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/LvLock").gameObject.SetActive(false);
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Icon").gameObject.SetActive(false);
			m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Name").gameObject.SetActive(false);
		}

		// All eight start buttons start hidden. SetButton, called at the end of SetGameStart,
		// shows the one that matches the mode.
		m_MissionStartButton.gameObject.SetActive(false);
		m_MissionStartButton_Off.gameObject.SetActive(false);
		m_DefenceStartButton.gameObject.SetActive(false);
		m_DefenceStartButton_Off.gameObject.SetActive(false);
		m_SurvivalStartButton.gameObject.SetActive(false);
		m_SurvivalStartButton_Off.gameObject.SetActive(false);
		m_HostStartButton.gameObject.SetActive(false);
		m_HostStartButton_Off.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides all eight buttons, then, for the mode in m_Type, shows either the active button or its
	/// _Off twin. Any other m_Type leaves all of them hidden.
	/// </summary>
	public void SetButton(bool IsGameStartPossible)
	{
		m_MissionStartButton.SetActive(false);
		m_MissionStartButton_Off.SetActive(false);
		m_SurvivalStartButton.SetActive(false);
		m_SurvivalStartButton_Off.SetActive(false);
		m_HostStartButton.SetActive(false);
		m_HostStartButton_Off.SetActive(false);
		m_DefenceStartButton.SetActive(false);
		m_DefenceStartButton_Off.SetActive(false);

		if(m_Type == 1)
		{
			if(IsGameStartPossible)
			{
				m_MissionStartButton.gameObject.SetActive(true);
				m_MissionStartButton_Off.gameObject.SetActive(false);
			}
			else
			{
				// NON_WEAPON still shows the active button rather than the _Off one, and
				// On_MissionStart_Check opens the join warning for that reason. Every other
				// failure shows the _Off button.
				if (m_CurrentStartImpossibleType == E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
				{
					m_MissionStartButton.gameObject.SetActive(true);
					m_MissionStartButton_Off.gameObject.SetActive(false);
				}
				else
				{
					m_MissionStartButton.gameObject.SetActive(false);
					m_MissionStartButton_Off.gameObject.SetActive(true);
				}
			}
		}
		else if(m_Type == 5)
		{
			if(IsGameStartPossible)
			{
				m_DefenceStartButton.gameObject.SetActive(true);
				m_DefenceStartButton_Off.gameObject.SetActive(false);
			}
			else
			{
				if (m_CurrentStartImpossibleType == E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
				{
					m_DefenceStartButton.gameObject.SetActive(true);
					m_DefenceStartButton_Off.gameObject.SetActive(false);
				}
				else
				{
					m_DefenceStartButton.gameObject.SetActive(false);
					m_DefenceStartButton_Off.gameObject.SetActive(true);
				}
			}
		}
		else if(m_Type == 8)
		{
			if(IsGameStartPossible)
			{
				m_HostStartButton.gameObject.SetActive(true);
				m_HostStartButton_Off.gameObject.SetActive(false);

				// The host count label reads 0/1 when m_DungeonPay is false and 1/1 when it is
				// true. It is written on whichever of the two host buttons is visible.
				if(!DataManager.Instance().m_MyGameInfo.m_DungeonPay)
				{
					m_HostStartButton.transform.FindChild("Label_count").GetComponent<UILabel>().text="0/1";
				}
				else
				{
					m_HostStartButton.transform.FindChild("Label_count").GetComponent<UILabel>().text="1/1";
				}
			}
			else
			{	
				if (m_CurrentStartImpossibleType == E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
				{
					m_HostStartButton.gameObject.SetActive(true);
					m_HostStartButton_Off.gameObject.SetActive(false);
				}
				else
				{
					m_HostStartButton.gameObject.SetActive(false);
					m_HostStartButton_Off.gameObject.SetActive(true);
				}

				if(!DataManager.Instance().m_MyGameInfo.m_DungeonPay)
				{
					m_HostStartButton_Off.transform.FindChild("Label_count").GetComponent<UILabel>().text="0/1";
				}
				else
				{
					m_HostStartButton_Off.transform.FindChild("Label_count").GetComponent<UILabel>().text="1/1";
				}
			}

		}else if(m_Type == 2)
		{
			if(IsGameStartPossible)
			{
				m_SurvivalStartButton.gameObject.SetActive(true);
				m_SurvivalStartButton_Off.gameObject.SetActive(false);
			}
			else
			{
				if (m_CurrentStartImpossibleType == E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
				{
					m_SurvivalStartButton.gameObject.SetActive(true);
					m_SurvivalStartButton_Off.gameObject.SetActive(false);
				}
				else
				{
					m_SurvivalStartButton.gameObject.SetActive(false);
					m_SurvivalStartButton_Off.gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Renders the current character and decides whether a start is possible. When a character
	/// record exists, it refreshes weapon and equipment links and takes attack as the higher of the
	/// two weapons' rounded UI damage. It then fills the mode's recommendation panel and draws
	/// every weapon and armour slot. Otherwise it blanks the panel and records NON_CHARACTER. The
	/// CharacterType argument is read only on that fallback path.
	/// </summary>
	public void SetGameStart(int CharacterType = 0)
	{
		// Type 5 hides slot items_03 and moves items_04 left into its place, and other types
		// restore both. Type 8 then hides items_04. On_CheckItem_Bat and On_CheckItem_Bless return
		// early for these same types.
		if(m_Type == 5)
		{
			m_ItemObjectList.transform.FindChild("items_03").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_04").localPosition = new Vector3(176,0,0);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_03").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_04").localPosition = new Vector3(264,0,0);
		}

		if(m_Type == 8)
		{
			m_ItemObjectList.transform.FindChild("items_04").gameObject.SetActive(false);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_04").gameObject.SetActive(true);
		}


		bool			GameStartPossible = true;
		m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON;

		// previousCharacterInfo is a second lookup of the current type through GetCharacterInfo.
		// The detailed branch runs only when both lookups succeed.
		MyCharacterList.CharacterInfo		characterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		MyCharacterList.CharacterInfo		previousCharacterInfo = null;
		if(characterInfo != null)
		{
			previousCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfo(characterInfo.CharacterType);
		}

		if( previousCharacterInfo != null )
		{

			// Weapon and equip indexes are read back and written into the weapon, character and
			// equipment lists. The defence and equipment-slot queries below therefore run after
			// those lists have been set for this character.
			int newWeaponIndex1 = DataManager.Instance().m_MyCharacterList.GetCharacterWeaponIndex(characterInfo.CharacterType, 0);
			int newWeaponIndex2 = DataManager.Instance().m_MyCharacterList.GetCharacterWeaponIndex(characterInfo.CharacterType, 1);
			DataManager.Instance().m_MyWeaponList.SetWeaponInfo(characterInfo.CharacterType, newWeaponIndex1, newWeaponIndex2);

			int newEquipIndex1 = DataManager.Instance().m_MyCharacterList.GetCharacterEquipIndex(characterInfo.CharacterType, 0);
			int newEquipIndex2 = DataManager.Instance().m_MyCharacterList.GetCharacterEquipIndex(characterInfo.CharacterType, 1);
			int newEquipIndex3 = DataManager.Instance().m_MyCharacterList.GetCharacterEquipIndex(characterInfo.CharacterType, 2);
			DataManager.Instance().m_MyCharacterList.SetCharacterEquip(characterInfo.CharacterType, newEquipIndex1, newEquipIndex2, newEquipIndex3);
			
			DataManager.Instance().m_MyEquipmentList.SetCharacterEquipInfo(characterInfo.CharacterType, newEquipIndex1, newEquipIndex2, newEquipIndex3);

			MyWeaponList.MYWeaponInfo mainWeaponInfo1 = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndexOriginal(characterInfo.WeaponIndex1);
			MyWeaponList.MYWeaponInfo mainWeaponInfo2 = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndexOriginal(characterInfo.WeaponIndex2);

			int Damage=0;
			int Damage2=0;

			if(mainWeaponInfo1!=null)
			{
				// Rounded with MidpointRounding.AwayFromZero, so 12.5 becomes 13, where the
				// default banker's rounding would give 12. A missing weapon counts as 0.
				Damage= (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(mainWeaponInfo1.WeaponSN,mainWeaponInfo1.GetWeaponLv(),mainWeaponInfo1.Category,mainWeaponInfo1.transcendLv,mainWeaponInfo1.transcendValue),MidpointRounding.AwayFromZero);
			}
			else
			{
				Damage=0;
			}

			if(mainWeaponInfo2!=null)
			{
				Damage2= (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(mainWeaponInfo2.WeaponSN,mainWeaponInfo2.GetWeaponLv(),mainWeaponInfo2.Category,mainWeaponInfo2.transcendLv,mainWeaponInfo2.transcendValue),MidpointRounding.AwayFromZero);
			}
			else
			{
				Damage2=0;
			}

			// Attack is the better of the two weapons, not their sum: 80 and 120 give 120. A
			// result of 0, as with no weapon equipped, records NON_WEAPON, but rendering carries
			// on.
			int TotalDamage = Mathf.Max (Damage,Damage2);

			if(TotalDamage <= 0)
			{
				GameStartPossible = false;
				m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON;
			}

			// Total defence comes from the equipment list after the SetCharacterEquipInfo call
			// above. It is a float and is compared as a float with the stage and dungeon
			// requirements.
			float DefencePower = DataManager.Instance ().m_MyEquipmentList.GetAllDefenceAbilityValue ();
			MissionTable.MissionStageInfo missionDetailInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo (m_Index);

			if (m_Type == 1 || m_Type == 5)
			{
				m_MissionInfoPart.gameObject.SetActive(true);
				m_SurvivalInfoPart.SetActive(false);


				// The mission detail index is split into act, mission and difficulty numbers.
				// Difficulty 1 to 3 picks the title text, and any other difficulty leaves
				// Label_Act as InitInfo cleared it for type 1.
				int ActNumber = ObjectManagerScript.GetMissionDetailIndexToActNum(m_Index);
				int MissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(m_Index);
				int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(m_Index);

				if(m_Type == 1)
				{
					if (DifficultyNum == 1) 
					{
						transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5416,0,new string[] { ActNumber.ToString() ,MissionNum.ToString()});
					} 
					else if (DifficultyNum == 2) 
					{
						transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5417,0,new string[] { ActNumber.ToString() ,MissionNum.ToString()});
					} 
					else if (DifficultyNum == 3) 
					{
						transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5418,0,new string[] { ActNumber.ToString() ,MissionNum.ToString()});
					}
					transform.FindChild("Base/title_Line/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2178);
				}
				else if(m_Type == 5)
				{
					// Type 5 builds a detail index with a leading 1 and the same act, mission and
					// difficulty to look up the stage name key. It then appends a difficulty
					// suffix after a hyphen.
					int missionDetailIndex= ObjectManagerScript.MakeMissionDetailIndex(1,ActNumber,MissionNum,DifficultyNum);
					int missionDetailIndexMainKey = ObjectManagerScript.MissionTableScript.GetMissionNameMainKey(missionDetailIndex);
					transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(missionDetailIndexMainKey);
					
					if (DifficultyNum == 1) 
					{
						transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text += "-" + LocalizationTable.GetLocalizationText(5387);
					} 
					else if (DifficultyNum == 2) 
					{
						transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text += "-" + LocalizationTable.GetLocalizationText(5388);
					} 
					else if (DifficultyNum == 3) 
					{
						transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text += "-" + LocalizationTable.GetLocalizationText(5389);
					}

					transform.FindChild("Base/title_Line/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2179);
				}

				// A met requirement shows the number in the normal label. A shortfall moves it to
				// the lock label and shows the lock sprite and text. Equal counts as met: attack
				// 150 against a requirement of 150 is not locked.
				if(TotalDamage >= missionDetailInfo.Condition_Damage)
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number").GetComponent<UILabel>().text= missionDetailInfo.Condition_Damage.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number_lock").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Sprite").gameObject.SetActive(false);
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_lock").gameObject.SetActive(false);
				}
				else
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number_lock").GetComponent<UILabel>().text= missionDetailInfo.Condition_Damage.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Sprite").gameObject.SetActive(true);
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_lock").gameObject.SetActive(true);
				}

				if(DefencePower >= missionDetailInfo.Condition_DefencePower)
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number").GetComponent<UILabel>().text = missionDetailInfo.Condition_DefencePower.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number_lock").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Sprite").gameObject.SetActive(false);
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_lock").gameObject.SetActive(false);
				}
				else
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number_lock").GetComponent<UILabel>().text= missionDetailInfo.Condition_DefencePower.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Sprite").gameObject.SetActive(true);
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_lock").gameObject.SetActive(true);
				}
			}
			else if(m_Type == 2)
			{
				m_MissionInfoPart.SetActive(false);
				m_SurvivalInfoPart.SetActive(true);

				transform.FindChild("Base/title_Line/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(7088);
				// The round number is shown both in the title and in the survival info label.
				transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25025) + " " + m_Index.ToString();
				m_SurvivalInfoPart.transform.FindChild("info/Info_text/Parachute_01/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25025) + " " + m_Index.ToString();

				// Sums the recorded scores of the rounds before this one. For round 3 it adds
				// rounds 1 and 2; for round 1 the loop doesn't run and 0 is shown.
				int CurrentRecord = 0;

				//존 스코어
				for(int i=1; i < m_Index; ++i)
				{
					MySurvivalRecord.SurvivalRecordInfo info = DataManager.Instance().m_MySurvivalRecord.GetRoundRecord(i);
					CurrentRecord += info.Score;
				}

				m_SurvivalInfoPart.transform.FindChild("info/Info_text/Parachute_02/Label_Number").GetComponent<UILabel>().text = CurrentRecord.ToString();

			}
			else if(m_Type == 8)
			{
				m_MissionInfoPart.SetActive(true);
				m_SurvivalInfoPart.SetActive(false);
				
				transform.FindChild("Base/title_Line/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(7086);
				
				int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(m_Index);
				
				if (DifficultyNum == 1) 
				{
					transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5446);
				} 
				else if (DifficultyNum == 2) 
				{
					transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5447);
				} 
				else if (DifficultyNum == 3) 
				{
					transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5448);
				}

				// Uses the same met-or-locked display as types 1 and 5, compared against the
				// dungeon recommendation instead of the stage condition.
				MissionTable.DungeonRecommendInfo dungeonRecommendInfo = ObjectManagerScript.MissionTableScript.GetDungeonRecommendInfo(m_Index);
				if(TotalDamage >= dungeonRecommendInfo.Damage)
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number").GetComponent<UILabel>().text= dungeonRecommendInfo.Damage.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number_lock").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Sprite").gameObject.SetActive(false);
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_lock").gameObject.SetActive(false);
				}
				else
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_number_lock").GetComponent<UILabel>().text= dungeonRecommendInfo.Damage.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Sprite").gameObject.SetActive(true);
					m_MissionInfoPart.transform.FindChild("sidetab_Attack/recm/Label_lock").gameObject.SetActive(true);
				}
				
				if(DefencePower >= dungeonRecommendInfo.Defense)
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number").GetComponent<UILabel>().text = dungeonRecommendInfo.Defense.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number_lock").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Sprite").gameObject.SetActive(false);
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_lock").gameObject.SetActive(false);
				}
				else
				{
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number").GetComponent<UILabel>().text= string.Empty;
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_number_lock").GetComponent<UILabel>().text= dungeonRecommendInfo.Defense.ToString();
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Sprite").gameObject.SetActive(true);
					m_MissionInfoPart.transform.FindChild("sidetab_Armor/recm/Label_lock").gameObject.SetActive(true);
				}
			}

			// Every mode shows the same attack and defence totals on the character side.
			m_CharacterInfoPart.transform.FindChild("AttackNDefence/sidetab_Attack/Label_number").GetComponent<UILabel>().text = TotalDamage.ToString();
			// The ##0.# format keeps at most one decimal and drops a trailing zero: 12.34 shows
			// 12.3, 12.0 shows 12, and 0 shows 0.
			m_CharacterInfoPart.transform.FindChild("AttackNDefence/sidetab_Armor/Label_number").GetComponent<UILabel>().text = string.Format("{0:##0.#}",DefencePower);

			// Loops over the two weapons computed above. A missing weapon shows the None label
			// instead of the button.
			MyWeaponList.MYWeaponInfo mainWeaponInfo = null;
			for(int i = 0; i < 2; i++)
			{
				if(i == 0)
				{
					mainWeaponInfo = mainWeaponInfo1;
				}
				else if(i == 1)
				{
					mainWeaponInfo = mainWeaponInfo2;
				}

				if(mainWeaponInfo != null)
				{
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button").gameObject.SetActive(true);
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/None_Label").gameObject.SetActive(false);

					if (mainWeaponInfo.GetWeaponTranscendLv() > 0)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Limit").GetComponent<UILabel>().text = "+" + mainWeaponInfo.GetWeaponTranscendLv();
					}
					else
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Limit").GetComponent<UILabel>().text = string. Empty;
					}

					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Level").GetComponent<UILabel>().text = "Lv " + mainWeaponInfo.GetWeaponLv().ToString();
					
					Damage= (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(mainWeaponInfo.WeaponSN,mainWeaponInfo.GetWeaponLv(),mainWeaponInfo.Category,mainWeaponInfo.transcendLv,mainWeaponInfo.transcendValue),MidpointRounding.AwayFromZero);

					// When the account grade is below the weapon's grade, the damage goes to the
					// down label and LvLock shows. Otherwise the normal label is used and LvLock
					// is hidden.
					if(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < mainWeaponInfo.Grade)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Damage").GetComponent<UILabel>().text=string.Empty;
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Damage_down").GetComponent<UILabel>().text= Damage.ToString();
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LvLock").gameObject.SetActive(true);
					}
					else
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Damage").GetComponent<UILabel>().text= Damage.ToString();
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Label_Damage_down").GetComponent<UILabel>().text=string.Empty;
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LvLock").gameObject.SetActive(false);
					}

					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Star").gameObject.SetActive(true);

					// Lights one star per grade point, up to six. Grade 3 lights star01 to star03
					// and hides star04 to star06.
					for (int j=0; j<6; ++j)
					{
						if (mainWeaponInfo.Grade >= j+1)
						{
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Star/star0"+(j+1)).gameObject.SetActive(true);
						}
						else
						{
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Star/star0"+(j+1)).gameObject.SetActive(false);
						}
					}

					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill").gameObject.SetActive(true);

					for(int j = 0; j < 3; j++)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)).gameObject.SetActive(true);
						// Handles each of the three ability slots. A positive value shows its
						// sprite from the ability table, E_Lock shows the lock, and 0 hides both.
						if(mainWeaponInfo.Ability[j]> 0)
						{
							GunAbilityTable.AbilityDesc desc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)mainWeaponInfo.Ability[j]);

							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)+ "/skill").gameObject.SetActive(true);
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)+ "/skill").GetComponent<UISprite>().spriteName = desc.spriteName;
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)+ "/SkillLock").gameObject.SetActive(false);
						}
						else if(mainWeaponInfo.Ability[j] == EWeaponAbility.E_Lock)
						{
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)+ "/skill").gameObject.SetActive(false);
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)+ "/SkillLock").gameObject.SetActive(true);
						}
						else if(mainWeaponInfo.Ability[j] == 0)
						{
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)+ "/skill").gameObject.SetActive(false);
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Weapon01_skill/Skill_0"+(j+1)+ "/SkillLock").gameObject.SetActive(false);
						}
					}

					// The weapon serial must exist in the weapon list; otherwise weaponInfo is
					// null and the sprite assignment two lines down throws.
					WeaponList.WeaponInfo weaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(mainWeaponInfo.WeaponSN);
					
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Icon").gameObject.SetActive(true);
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponInfo.spriteName;
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();

					// All four quality labels are hidden first, so only the one for Category 0 to
					// 3 shows. Category 0 uses LabelQuality02 and 1 uses LabelQuality01, while 2
					// and 3 use 03 and 04.
					for(int j = 0; j < 4; j++)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality0"+(j+1)).gameObject.SetActive(false);
					}

					if(weaponInfo.Category == 0)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality02").gameObject.SetActive(true);
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality02/Label_Name").GetComponent<UILabel>().text= LocalizationTable.GetLocalizationText(10001,(int)(weaponInfo.WeaponID));
					}
					else if(weaponInfo.Category == 1)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality01").gameObject.SetActive(true);
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality01/Label_Name").GetComponent<UILabel>().text= LocalizationTable.GetLocalizationText(10001,(int)(weaponInfo.WeaponID));
					}
					else if(weaponInfo.Category == 2)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality03").gameObject.SetActive(true);
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality03/Label_Name").GetComponent<UILabel>().text= LocalizationTable.GetLocalizationText(10001,(int)(weaponInfo.WeaponID));
					}
					else if(weaponInfo.Category == 3)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality04").gameObject.SetActive(true);
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button/LabelQuality04/Label_Name").GetComponent<UILabel>().text= LocalizationTable.GetLocalizationText(10001,(int)(weaponInfo.WeaponID));
					}
				}
				else
				{
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button").gameObject.SetActive(false);
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/None_Label").gameObject.SetActive(true);
				}
			}

			// The face sprite comes from the type held in the current character's record.
			m_CharacterInfoPart.transform.FindChild("C_Face/C_icon/bg").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite2(characterInfo.CharacterType);
			m_CharacterInfoPart.transform.FindChild("C_Face/C_icon/bg").GetComponent<UISprite>().MakePixelPerfect();

			
			// Equipment slots 0 to 2 are read from the equipment list updated above, not from the
			// character record.
			for(int i = 0; i < 3; i++)
			{
				MyEquipmentList.MYEquipmentInfo myEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(i);

				if(myEquipmentInfo != null)
				{
					
					int Value = myEquipmentInfo.GetDefenceAbility();

					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button").gameObject.SetActive(true);
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/None_Label").gameObject.SetActive(false);
					
					
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Name").gameObject.SetActive(true);
					
					// Uses the same grade lock rule as the weapons. The int defence value
					// formatted with ##0.# prints as a whole number, so 45 shows 45.
					if(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < myEquipmentInfo.Grade)
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Damage").GetComponent<UILabel>().text=string.Empty;
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Damage_down").GetComponent<UILabel>().text=string.Format("{0:##0.#}",Value);
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/LvLock").gameObject.SetActive(true);
					}
					else
					{
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Damage").GetComponent<UILabel>().text= string.Format("{0:##0.#}",Value);
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Damage_down").GetComponent<UILabel>().text=string.Empty;
						m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/LvLock").gameObject.SetActive(false);
					}

					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Label_Level").GetComponent<UILabel>().text = "Lv "+myEquipmentInfo.GetEquipLv().ToString();

	

					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Star").gameObject.SetActive(true);
					
					
					for (int j=0; j<6; ++j)
					{
						if (myEquipmentInfo.Grade >= j+1)
						{
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Star/star0"+(j+1)).gameObject.SetActive(true);
						}
						else
						{
							m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Star/star0"+(j+1)).gameObject.SetActive(false);
						}
					}
					
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Icon").gameObject.SetActive(true);
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Icon/01").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(myEquipmentInfo.EquipnSN).spriteName;
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button/Icon/01").GetComponent<UISprite>().MakePixelPerfect();
				}
				else
				{
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button").gameObject.SetActive(false);
					m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/None_Label").gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// With no character record, the face uses the passed type, every slot shows its None
			// label, and the reason becomes NON_CHARACTER.
			m_CharacterInfoPart.transform.FindChild("C_Face/C_icon/bg").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite2(CharacterType);
			m_CharacterInfoPart.transform.FindChild("C_Face/C_icon/bg").GetComponent<UISprite>().MakePixelPerfect();

			m_CharacterInfoPart.transform.FindChild("AttackNDefence/sidetab_Attack/Label_number").GetComponent<UILabel>().text = string.Empty;
			m_CharacterInfoPart.transform.FindChild("AttackNDefence/sidetab_Armor/Label_number").GetComponent<UILabel>().text = string.Empty;

			for(int i = 0; i < 2; i++)
			{
				m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/Button").gameObject.SetActive(false);
				m_CharacterInfoPart.transform.FindChild("Ca_Info/Weapon/MainWeapon0"+(i+1)+"/None_Label").gameObject.SetActive(true);
			}
			for(int i = 0; i < 3; i++)
			{
				m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/Button").gameObject.SetActive(false);
				m_CharacterInfoPart.transform.FindChild("Ca_Info/Armor/MainArmor0"+(i+1)+"/None_Label").gameObject.SetActive(true);
			}
			GameStartPossible = false;
			m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER;
		}
		
		// Runs last, so the buttons reflect the reason set above.
		SetButton(GameStartPossible);
	}

	public int GetMissionDetailIndex()
	{
		return m_Index;
	}

	/// <summary>
	/// Refunds buffered item spending, closes the popup and opens character select for this index.
	/// The map is reset for the mode matching m_Type (type 5 resets none), and the main handler
	/// records that the user came from this popup.
	/// </summary>
	public void On_ClickCharacterPage()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
		RevertInGameItem();
		ClosePopup();
		m_EventHandlerMain.Open_CharacterSelectOpenFromGameStartPopUp( m_Index );
		
		if(m_Type == 2)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
		}
		else if(m_Type == 1)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);
		}
		else if(m_Type == 8)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
		}

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetFromPage(UIEventHandlerMain.FromPage.FROM_GAMESTART_POPUP);
		

	}

	/// <summary>
	/// With no first weapon (index 0 or less), it closes the popup, opens character select and
	/// resets the map by m_Type. Otherwise it opens the gun info popup for that weapon index.
	/// </summary>
	void On_ClickMainWeapon()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
		MyCharacterList.CharacterInfo		characterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		if(characterInfo.WeaponIndex1 <= 0)
		{
			ClosePopup();
			m_EventHandlerMain.Open_CharacterSelectOpenFromGameStartPopUp( m_Index );

			if(m_Type == 2)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
			}
			else if(m_Type == 1)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);
			}
			else if(m_Type == 8)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
			}

		}
		else
		{
			m_PopupManger.Open_GunMiniInfo(characterInfo.WeaponIndex1);
		}
	}

	/// <summary>
	/// Same choice as On_ClickMainWeapon, made on the second weapon index.
	/// </summary>
	void On_ClickSubWeapon()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
		MyCharacterList.CharacterInfo		characterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		if(characterInfo.WeaponIndex2 <= 0)
		{
			ClosePopup();
			m_EventHandlerMain.Open_CharacterSelectOpenFromGameStartPopUp( m_Index );

			if(m_Type == 2)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
			}
			else if(m_Type == 1)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);
			}
			else if(m_Type == 8)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
			}
		}
		else
		{
			m_PopupManger.Open_GunMiniInfo(characterInfo.WeaponIndex2);
		}
	}

	/// <summary>
	/// Same choice made on EquipIndex1, opening the equipment info popup when it is set.
	/// </summary>
	void On_ClickBody()
	{
		MyCharacterList.CharacterInfo		characterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		if(characterInfo.EquipIndex1 <= 0)
		{
			ClosePopup();
			m_EventHandlerMain.Open_CharacterSelectOpenFromGameStartPopUp( m_Index );

			if(m_Type == 2)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
			}
			else if(m_Type == 1)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);
			}
			else if(m_Type == 8)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
			}
		}
		else
		{
			m_PopupManger.Open_EquipMiniInfo(characterInfo.EquipIndex1);
		}
	}

	/// <summary>
	/// Same choice made on EquipIndex3.
	/// </summary>
	void On_ClickBelt()
	{
		MyCharacterList.CharacterInfo		characterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		if(characterInfo.EquipIndex3 <= 0)
		{
			ClosePopup();
			m_EventHandlerMain.Open_CharacterSelectOpenFromGameStartPopUp( m_Index );

			if(m_Type == 2)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
			}
			else if(m_Type == 1)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);
			}
			else if(m_Type == 8)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
			}
		}
		else
		{
			m_PopupManger.Open_EquipMiniInfo(characterInfo.EquipIndex3);
		}
	}

	/// <summary>
	/// Same choice made on EquipIndex2.
	/// </summary>
	void On_ClickHand()
	{
		MyCharacterList.CharacterInfo		characterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		if(characterInfo.EquipIndex2 <= 0)
		{
			ClosePopup();
			m_EventHandlerMain.Open_CharacterSelectOpenFromGameStartPopUp( m_Index );

			if(m_Type == 2)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
			}
			else if(m_Type == 1)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);
			}
			else if(m_Type == 8)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
			}
		}
		else
		{
			m_PopupManger.Open_EquipMiniInfo(characterInfo.EquipIndex2);
		}
	}

	/// <summary>
	/// The label text must parse as an integer, because the old total is read back from it to
	/// compute the delta. Totals above 9999 shrink the label to 70% of its cached scale; others
	/// restore it. With AddShow, a drop from 500 to 450 shows -50, a rise shows +50, and no change
	/// shows +0.
	/// </summary>
	public void SetWater(int Water,bool AddShow = true)
	{
		int OldWater = int.Parse(transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
		transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString ();
		if(Water > 9999)
		{
			Vector3 Temp = m_CashScale * 0.7f;
			transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = Temp;
		}
		else
		{
			transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
		}

		if(AddShow)
		{
			int TempWater = Water - OldWater;
			if(TempWater < 0)
			{
				transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = TempWater.ToString ();
			}
			else
			{
				transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + TempWater.ToString ();
			}
			// Restarts the delta label's alpha tween using the duration already set on its
			// TweenAlpha component, which must be present.
			UITweener.Begin<TweenAlpha>(transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject,transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
		}
		else
		 {
			transform.FindChild("Base/title_Line/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
	}

	/// <summary>
	/// Same as SetWater, with a 999999 threshold and a 90% scale: 1000000 shrinks, while 999999
	/// keeps the cached size.
	/// </summary>
	public void SetPoint(int Point,bool AddShow = true)
	{
		int OldPoint = int.Parse(transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
		transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString ();
		if(Point > 999999)
		{
			Vector3 Temp = m_PointScale * 0.9f;
			transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = Temp;
		}
		else
		{
			transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
		}

		if(AddShow)
		{
			int TempPoint = Point - OldPoint;
			if(TempPoint < 0)
			{
				transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = TempPoint.ToString ();
			}
			else
			{
				transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + TempPoint.ToString ();
			}
			UITweener.Begin<TweenAlpha>(transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject,transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
		}
		else
		{
			transform.FindChild("Base/title_Line/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
	}

	/// <summary>
	/// Reads the old count back from its label like SetWater, but never changes the scale. Above
	/// 999 the total is prefixed with +, so 1000 shows +1000.
	/// </summary>
	public void SetHeart(int Heart,bool AddShow = true)
	{
		int OldHeart = int.Parse(transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
		if(Heart > 999)
		{
			transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "+" + Heart.ToString ();
		}
		else
		{
			transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString ();
		}

		if(AddShow)
		{
			int TempHeart = Heart - OldHeart;
			if(TempHeart < 0)
			{
				transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = TempHeart.ToString ();
			}
			else
			{
				transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + TempHeart.ToString ();
			}
			UITweener.Begin<TweenAlpha>(transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject,transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);

		}
		else
		{
			transform.FindChild("Base/title_Line/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}

	}

	/// <summary>
	/// Adds the buffered point and cash back to the user's totals, and to the main screen's
	/// displays when that handler exists. The buffers themselves are zeroed only by
	/// SetDefaultItemInventory, which Open calls.
	/// </summary>
	public void RevertInGameItem()
	{
		int TotalPoint =  DataManager.Instance().m_MyUserInfo.GetGamePoint();
		TotalPoint += m_BufferPrice;
		
		int TotalWater =  DataManager.Instance().m_MyUserInfo.GetGameCash();
		TotalWater += m_BufferWater;

		DataManager.Instance().m_MyUserInfo.SetGamePoint(TotalPoint);
		if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(TotalPoint);
		}

		DataManager.Instance().m_MyUserInfo.SetGameCash(TotalWater);
		if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(TotalWater);
		}
	}

	/// <summary>
	/// Appends to the caller's lists. Outside the tutorial, items ticked but not owned go to the
	/// buy list under codes 10031, 10032, 10033 and 10035. Ticked Energy, Power and Bless always go
	/// to the use list under 1031, 1032 and 1035. Bat never enters the use list; outside the
	/// tutorial, an owned and ticked Bat calls SetHasBatAndUse(true) instead.
	/// </summary>
	public void GetIsCheckBuyInGameItem(ref List<int>  BuyGameItemList,ref List<int>  UseItemList)
	{
		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
		{
			//튜토리얼에서는 구입한 목록에 넣지 않음. 
		}
		else
		{
			if(m_HasItem_Energy == false && m_IsCheck_Energy)
			{
				BuyGameItemList.Add(10031);
			}
			
			if(m_HasItem_Power == false && m_IsCheck_Power)
			{
				BuyGameItemList.Add(10032);
			}
			
			if(m_HasItem_Bat == false && m_IsCheck_Bat)
			{
				BuyGameItemList.Add(10033);
			}
			else if(m_HasItem_Bat && m_IsCheck_Bat)
			{
				DataManager.Instance().m_MyGameInfo.SetHasBatAndUse(true);
			}
			
			if(m_HasItem_Bless == false && m_IsCheck_Bless)
			{
				BuyGameItemList.Add(10035);
			}
		}

		if(m_IsCheck_Energy)
		{
			UseItemList.Add(1031);
		}
		
		if(m_IsCheck_Power)
		{
			UseItemList.Add(1032);
		}

		if(m_IsCheck_Bless)
		{
			UseItemList.Add(1035);
		}


	}

	/// <summary>
	/// Plays the gold sound with the second argument true, then stops it after 0.4 seconds.
	/// </summary>
	IEnumerator	TakeGoldSound()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_gold, true);
		yield return new WaitForSeconds(0.4f);
		ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_gold);
	}

	/// <summary>
	/// In the tutorial the slot is always ticked, with no currency change and no tooltip. Otherwise
	/// the tooltip opens for slot 0. An owned item only flips its check mark, while an unowned one
	/// charges or refunds m_ItemPrice_Energy in point and mirrors it in m_BufferPrice. With 500
	/// point and a price of 10, ticking leaves 490 and a buffer of 10, and unticking restores 500
	/// and 0.
	/// </summary>
	public void On_CheckItem_Energy() 
	{
		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
		{
			StartCoroutine("TakeGoldSound");
			m_IsPress = true;
			m_CurrentSelectIngameItem = 0;
			m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_01/price").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_01/have").gameObject.SetActive(true);
			m_IsCheck_Energy = true;
		}
		else
		{

			m_IsPress = true;
			m_CurrentSelectIngameItem = 0;
			ShowToolTip();
			int TotalPoint =  DataManager.Instance().m_MyUserInfo.GetGamePoint();

			if(m_HasItem_Energy)
			{
				ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
				if(m_IsCheck_Energy == false)
				{
					m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(true);
				}
				else
				{
					m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(false);
				}
			}
			else
			{
				if(m_IsCheck_Energy == false)
				{
					StartCoroutine("TakeGoldSound");
					
					//< 돈이 없을 경우..
					if( !ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(1,m_ItemPrice_Energy) )
					{
						// A failed CheckPrice returns before the final toggle, so the tick flag,
						// buffer and point stay as they were. The gold sound has already started
						// by then.
						return;
					}


					m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(true);
					m_BufferPrice += m_ItemPrice_Energy;
					m_ItemObjectList.transform.FindChild("items_01/price").gameObject.SetActive(false);
					m_ItemObjectList.transform.FindChild("items_01/have").gameObject.SetActive(true);
					TotalPoint -= m_ItemPrice_Energy;
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
					m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(false);
					m_BufferPrice -= m_ItemPrice_Energy;
					m_ItemObjectList.transform.FindChild("items_01/price").gameObject.SetActive(true);
					m_ItemObjectList.transform.FindChild("items_01/have").gameObject.SetActive(false);
					TotalPoint += m_ItemPrice_Energy;
					
				}
				
				// Written back on both tick and untick, so the stored point and the main screen's
				// display match.
				DataManager.Instance().m_MyUserInfo.SetGamePoint(TotalPoint);
				
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(TotalPoint);
				}
			}
			
			// The flip runs for owned and unowned items alike. Only the early return skips it.
			m_IsCheck_Energy = !m_IsCheck_Energy;
		}
	}
	
	/// <summary>
	/// Same flow as On_CheckItem_Energy, for slot 1 (items_02) and m_ItemPrice_Power.
	/// </summary>
	public void On_CheckItem_Power() 
	{
		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
		{
			StartCoroutine("TakeGoldSound");
			m_IsPress = true;
			m_CurrentSelectIngameItem = 1;
			m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_02/price").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_02/have").gameObject.SetActive(true);
			m_IsCheck_Power = true;
		}
		else
		{
			
			m_IsPress = true;
			m_CurrentSelectIngameItem = 1;
			ShowToolTip();
			int TotalPoint =  DataManager.Instance().m_MyUserInfo.GetGamePoint();

			if(m_HasItem_Power)
			{
				ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
				if(m_IsCheck_Power == false)
				{
					m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(true);
				}
				else
				{
					m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(false);
				}
			}
			else
			{
				if(m_IsCheck_Power == false)
				{
					StartCoroutine("TakeGoldSound");

					//< 돈이 없을 경우..
					if( !ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(1,m_ItemPrice_Power) )
					{
						return;
					}

					
					m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(true);
					m_BufferPrice += m_ItemPrice_Power;
					m_ItemObjectList.transform.FindChild("items_02/price").gameObject.SetActive(false);
					m_ItemObjectList.transform.FindChild("items_02/have").gameObject.SetActive(true);
					TotalPoint -= m_ItemPrice_Power;
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
					m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(false);
					m_BufferPrice -= m_ItemPrice_Power;
					m_ItemObjectList.transform.FindChild("items_02/price").gameObject.SetActive(true);
					m_ItemObjectList.transform.FindChild("items_02/have").gameObject.SetActive(false);
					TotalPoint += m_ItemPrice_Power;
				}
				
				DataManager.Instance().m_MyUserInfo.SetGamePoint(TotalPoint);
				
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(TotalPoint);
				}
			}
			
			m_IsCheck_Power = !m_IsCheck_Power;
		}
	}
	
	/// <summary>
	/// Does nothing for type 5, where SetGameStart hides items_03. Otherwise it follows the Energy
	/// flow for slot 2, with m_ItemPrice_Bat.
	/// </summary>
	public void On_CheckItem_Bat() 
	{
		if(m_Type == 5)
		{
			return;
		}

		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
		{
			StartCoroutine("TakeGoldSound");
			m_IsPress = true;
			m_CurrentSelectIngameItem = 2;
			m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_03/price").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_03/have").gameObject.SetActive(true);
			m_IsCheck_Bat = true;
		}
		else
		{
			
			m_IsPress = true;
			m_CurrentSelectIngameItem = 2;
			ShowToolTip();
			int TotalPoint =  DataManager.Instance().m_MyUserInfo.GetGamePoint();

			if(m_HasItem_Bat)
			{
				ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
				if(m_IsCheck_Bat == false)
				{
					m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(true);
				}
				else
				{
					m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(false);
				}
			}
			else
			{
				if(m_IsCheck_Bat == false)
				{
					StartCoroutine("TakeGoldSound");

					//< 돈이 없을 경우..
					if( !ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(1,m_ItemPrice_Bat) )
					{
						return;
					}

					
					m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(true);
					m_BufferPrice += m_ItemPrice_Bat;
					m_ItemObjectList.transform.FindChild("items_03/price").gameObject.SetActive(false);
					m_ItemObjectList.transform.FindChild("items_03/have").gameObject.SetActive(true);
					TotalPoint -= m_ItemPrice_Bat;
					
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
					m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(false);
					m_BufferPrice -= m_ItemPrice_Bat;
					m_ItemObjectList.transform.FindChild("items_03/price").gameObject.SetActive(true);
					m_ItemObjectList.transform.FindChild("items_03/have").gameObject.SetActive(false);
					TotalPoint += m_ItemPrice_Bat;
					
				}
				
				DataManager.Instance().m_MyUserInfo.SetGamePoint(TotalPoint);
				
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(TotalPoint);
				}
			}
			
			m_IsCheck_Bat = !m_IsCheck_Bat;
		}
	}
	
	/// <summary>
	/// Otherwise it follows the Energy flow for slot 3, but pays from cash. CheckPrice gets 0
	/// instead of 1, and the amount moves between GetGameCash and m_BufferWater. SetGameStart hides
	/// items_04 for the same type.
	/// </summary>
	public void On_CheckItem_Bless() 
	{
		//m_Type 8 던정에서는 축복 X 
		if(m_Type == 8)
		{
			return;
		}

		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
		{
			StartCoroutine("TakeGoldSound");
			m_IsPress = true;
			m_CurrentSelectIngameItem = 3;
			m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(true);
			// In the tutorial no cash is deducted here, so nothing is added to the cash buffer.
			m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(true);
			m_IsCheck_Bless = true;
		}
		else
		{
			
			m_IsPress = true;
			m_CurrentSelectIngameItem = 3;
			ShowToolTip();
			int TotalWater =  DataManager.Instance().m_MyUserInfo.GetGameCash();

			if(m_HasItem_Bless)
			{
				ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
				if(m_IsCheck_Bless == false)
				{
					m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(true);
				}
				else
				{
					m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(false);
				}
			}
			else
			{
				if(m_IsCheck_Bless == false)
				{
					StartCoroutine("TakeGoldSound");

					//< 돈이 없을 경우..
					if( !ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(0,m_ItemPrice_Bless) )
					{
						return;
					}

					
					m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(true);
					m_BufferWater += m_ItemPrice_Bless;
					m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(false);
					m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(true);
					TotalWater -= m_ItemPrice_Bless;
					
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
					m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(false);
					m_BufferWater -= m_ItemPrice_Bless;
					m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(true);
					m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(false);
					TotalWater += m_ItemPrice_Bless;
					
				}
				
				// Cash, not point, is written back and shown through SetWater on the main screen.
				DataManager.Instance().m_MyUserInfo.SetGameCash(TotalWater);
				
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(TotalWater);
				}
			}
			
			m_IsCheck_Bless = !m_IsCheck_Bless;
		}
	}

	/// <summary>
	/// Clears the buffers and tick flags, then takes each slot's owned state from the inventory. An
	/// item with Amount above 0 shows its count under have; any other item shows its current price.
	/// Slots items_01 to items_04 hold Energy, Power, Bat and Bless, matching inventory codes 1031,
	/// 1032, 1033 and 1035.
	/// </summary>
	public void SetDefaultItemInventory()
	{
		// Because the buffers are zeroed here, a later refund covers only ticks made during this
		// opening.
		m_BufferPrice = 0;
		m_BufferWater = 0;

		m_HasItem_Bat = false; 
		m_HasItem_Energy = false;
		m_HasItem_Power = false;
		m_HasItem_Bless = false;

		m_IsCheck_Energy = false;
		m_IsCheck_Power = false;
		m_IsCheck_Bat = false;
		m_IsCheck_Bless = false;

		// The check mark, price and have objects are all hidden first, so only the branch chosen
		// below shows. Every count label defaults to 1 and is overwritten only for owned items.
		for(int i = 1; i <= 4; ++i)
		{
			m_ItemObjectList.transform.FindChild("items_0"+i.ToString()+"/Check/Check_v").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_0"+i.ToString()+"/price").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_0"+i.ToString()+"/have").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_0"+i.ToString()+"/have/have_number").GetComponent<UILabel>().text= "1";
		}

		
		// Inventory lookup by item code. A null result or an Amount of 0 leaves the item unowned,
		// so its price is shown.
		MyItemInentory.InventoryItemInfo itemInfoBat = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1033);
		if(itemInfoBat != null)
		{
			if(itemInfoBat.Amount > 0)
			{
				m_HasItem_Bat = true;
				m_ItemObjectList.transform.FindChild("items_03/have/have_number").GetComponent<UILabel>().text= itemInfoBat.Amount.ToString();
			}
		}

		MyItemInentory.InventoryItemInfo itemInfoEnergy = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1031);
		if(itemInfoEnergy != null)
		{
			if(itemInfoEnergy.Amount > 0)
			{
				m_HasItem_Energy = true;
				m_ItemObjectList.transform.FindChild("items_01/have/have_number").GetComponent<UILabel>().text= itemInfoEnergy.Amount.ToString();
			}
		}

		MyItemInentory.InventoryItemInfo itemInfoPower = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1032);
		if(itemInfoPower != null)
		{
			if(itemInfoPower.Amount > 0)
			{
				m_HasItem_Power = true;
				m_ItemObjectList.transform.FindChild("items_02/have/have_number").GetComponent<UILabel>().text= itemInfoPower.Amount.ToString();
			}
		}

		MyItemInentory.InventoryItemInfo itemInfoBless = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1035);
		if(itemInfoBless != null)
		{
			if(itemInfoBless.Amount > 0)
			{
				m_HasItem_Bless = true;
				m_ItemObjectList.transform.FindChild("items_04/have/have_number").GetComponent<UILabel>().text= itemInfoBless.Amount.ToString();
			}
		}

		if(m_HasItem_Energy)
		{
			m_ItemObjectList.transform.FindChild("items_01/have").gameObject.SetActive(true);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_01/price").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_01/price/price_number").GetComponent<UILabel>().text= m_ItemPrice_Energy.ToString();
		}

		if(m_HasItem_Power)
		{
			m_ItemObjectList.transform.FindChild("items_02/have").gameObject.SetActive(true);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_02/price").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_02/price/price_number").GetComponent<UILabel>().text= m_ItemPrice_Power.ToString();
		}

		if(m_HasItem_Bat)
		{
			m_ItemObjectList.transform.FindChild("items_03/have").gameObject.SetActive(true);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_03/price").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_03/price/price_number").GetComponent<UILabel>().text= m_ItemPrice_Bat.ToString();
		}

		if(m_HasItem_Bless)
		{
			m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(true);
		}
		else
		{
			// An unowned Bless slot is hidden outright in dungeon game mode; otherwise its image,
			// check box and price are shown again. SetGameStart, which Open runs afterwards, sets
			// the slot's final visibility by m_Type.
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
			{
				m_ItemObjectList.transform.FindChild("items_04").gameObject.SetActive(false);
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_04/item_image").gameObject.SetActive(true);
				m_ItemObjectList.transform.FindChild("items_04/Check").gameObject.SetActive(true);
				m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(true);
				m_ItemObjectList.transform.FindChild("items_04/price/price_number").GetComponent<UILabel>().text= m_ItemPrice_Bless.ToString();
			}
		}
	}

	/// <summary>
	/// Does nothing while no slot is selected. Otherwise it restarts the 3 second timer that Update
	/// reads, shows the tooltip and lights only the arrow for the selected slot. Both titles are
	/// filled with localized text keyed by that slot's service item code.
	/// </summary>
	void ShowToolTip()
	{
		if(m_CurrentSelectIngameItem == -1)
		{
			return;
		}

		m_PressTime = 0;
		if(!m_ToolTip.gameObject.active)
		{
			m_ToolTip.gameObject.SetActive(true);
		}

		if(m_CurrentSelectIngameItem == 0)
		{
			for(int i=0; i<4; ++i)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0"+(i+1)).gameObject.SetActive(false);
			}

			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_01").gameObject.SetActive(true);
			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 10031);
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036, 10031);
		}
		
		else if(m_CurrentSelectIngameItem == 1)
		{
			for(int i=0; i<4; ++i)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0"+(i+1)).gameObject.SetActive(false);
			}
			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_02").gameObject.SetActive(true);

			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 10032);
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036, 10032);
		}
		
		else if(m_CurrentSelectIngameItem == 2)
		{
			for(int i=0; i<4; ++i)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0"+(i+1)).gameObject.SetActive(false);
			}
			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_03").gameObject.SetActive(true);
			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 10033);
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036, 10033);
		}
		
		else if(m_CurrentSelectIngameItem == 3)
		{
			for(int i=0; i<4; ++i)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0"+(i+1)).gameObject.SetActive(false);
			}
			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_04").gameObject.SetActive(true);
			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 10035);
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036, 10035);
		}
		
	}

	/// <summary>
	/// The stored reason is checked before the mode. NON_CHARACTER and NON_WEAPON open the join
	/// warning with the enum's int value, and only otherwise does m_Type choose how to start.
	/// </summary>
	void On_MissionStart_Check()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound (SoundManager.EUISoundType.se_ui_buttonClick);
		if( m_CurrentStartImpossibleType == E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)m_CurrentStartImpossibleType);
		}
		else if (m_CurrentStartImpossibleType == E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)m_CurrentStartImpossibleType);
		}
		else if( m_Type == 1 )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.On_MissionStart();
		}
		else if( m_Type == 5 )
		{
			// Type 5 starts only when each weapon slot is empty or holds Category 2 or 3. A
			// Category 2 weapon with an empty second slot starts; a Category 0 weapon in either
			// slot opens the basic popup instead.
			int WeaponIndex1 = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().WeaponIndex1;
			int WeaponIndex2 = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().WeaponIndex2;

			MyWeaponList.MYWeaponInfo mainWeaponInfo1 = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndexOriginal(WeaponIndex1);
			MyWeaponList.MYWeaponInfo mainWeaponInfo2 = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndexOriginal(WeaponIndex2);

			bool IsStart1 = false;
			bool IsStart2 = false;

			if(mainWeaponInfo1 != null)
			{	
				if(mainWeaponInfo1.Category == 2 || mainWeaponInfo1.Category == 3)
				{
					IsStart1 = true;
				}
			}
			else
			{
				IsStart1 = true;
			}

			if(mainWeaponInfo2 != null)
			{	
				if(mainWeaponInfo2.Category == 2 || mainWeaponInfo2.Category == 3)
				{
					IsStart2 = true;
				}
			}
			else
			{
				IsStart2 = true;
			}

			if(IsStart1 && IsStart2)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.On_MissionStart();
			}
			else
			{
				m_PopupManger.Open_PopupBasic01( LocalizationTable.GetLocalizationText( 1002 ), LocalizationTable.GetLocalizationText( 5477 ),null,false);
			}
		}
		else if( m_Type == 2 )
		{
			// Survival starts only when the round price doesn't exceed the user's point. A price
			// of 300 with 300 point starts; with 299 point the popup opens.
			int ZonePrice = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetRoundPrice();
			if(ZonePrice > DataManager.Instance().m_MyUserInfo.GetGamePoint())
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01( LocalizationTable.GetLocalizationText( 1002 ), LocalizationTable.GetLocalizationText( 3015 ),null,false);
			}
			else
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().GameStart();
			}
		}
		else if(m_Type == 8)
		{
			//던전인경우 몬스터필드처럼 게임시작하기
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.On_MissionStart();
		}
	}

	/// <summary>
	/// Returns the tab list's object for the given character type.
	/// </summary>
	public GameObject GetCharacterTab(int CharacterType)
	{
		return m_CharacterTabItemList.GetComponent<UICharacterTabItemList>().GetGameObject(CharacterType);
	}


}
