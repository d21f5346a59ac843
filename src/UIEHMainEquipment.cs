/*
 * Runs an equipment inventory screen. Opening the screen starts a coroutine that loads the item
 * list once, then resets the sort and category and rebuilds the list. SetEquipInfo fills
 * EquipSelect_ItemList in a fixed order: each owned piece no character is using, then empty-slot
 * entries (-2) up to the inventory maximum, then one -3 entry, then End. The category buttons and
 * the sort button change m_CurrentCategory or the sort order, and then rebuild the list through
 * SetEquipInfo. m_Slot01 to m_Slot03 cache the equipment index shown in each of three slots, with
 * -1 when a slot is empty.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIEHMainEquipment : UIEventHandler
{
	/// <summary>
	/// Category filter passed to SetEquipInfo. -1 lists all categories, and On_SelectMenu02 to 04
	/// set it to 0, 1 and 2.
	/// </summary>
	private int m_CurrentCategory = -1;
	
	public GameObject UI_EquipList;
	public GameObject UI_EquipMenu;
	private GameObject[] UI_MenuList = new GameObject[4];
	
	private int m_CurrentSlotNo;
	
	public GameObject m_WeaponCountObject;
	
	
	/// <summary>
	/// Cycled by On_SortEquip through 0, 1 and 2. In the code, 0 sorts by date, 1 by quality and 2
	/// by level.
	/// </summary>
	private int m_SortType;		// 0 등급순 , 1 품질순, 2 레벨순 
	private GameObject UI_Sort;
	
	/// <summary>
	/// Equipment index cached for slot 0, or -1 when empty. Written by SetEquipSlotInfo and
	/// SetEquipSlotDetailInfo, read by GetSlotEquipIndex.
	/// </summary>
	private int m_Slot01;
	private int m_Slot02;
	private int m_Slot03;

	// Use this for initialization
   protected override void Awake() 
	{
		base.Awake();
		// Marks all three slots empty before any slot is filled.
		SetEquipSlotInfo(-1, -1, -1);
		// Cached here because InitInfo and On_SortEquip toggle its Grade, Level and Early
		// children.
		UI_Sort = transform.FindChild("Rightside_Inventory/Array_Buttons/arrayEquip").gameObject;
	}

	/// <summary>
	/// Puts a slot into its empty look: the "empty" child is shown and the "In" child is hidden.
	/// </summary>
	private void Clear(GameObject Slot) 
	{
		Slot.transform.FindChild("empty").gameObject.SetActive(true);
		Slot.transform.FindChild("In").gameObject.SetActive(false);
	}

	void Start() 
	{
	}

	void Update() 
	{

	}	

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
		StartCoroutine(LoadUI());
	}

	IEnumerator LoadUI()
	{
		// m_LoadUI comes from the base class. After the first open, the list's Initialize and the
		// wait popup are skipped, while InitInfo still runs on every open.
		if( m_LoadUI == false)
		{
			m_PopupManger.Open_WaitLoading(3);
			yield return new WaitForEndOfFrame();			//로딩바가 나가라고 한프레임기다려준다.
			UI_EquipList.GetComponent<EquipSelect_ItemList>().Initialize();
			m_PopupManger.Close_WaitLoading();
			m_LoadUI = true;
		}
		InitInfo();

		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Resets the screen to its defaults: all categories, sort type 0 with only the Grade marker
	/// visible, and a rebuilt list. The swap buttons then reinitialize their own list.
	/// </summary>
	public void InitInfo()
	{
		m_CurrentCategory = -1;

		m_DataManager.m_MyWeaponList.SortByDate(true);
		
		m_SortType = 0;
		UI_Sort.transform.Find("Grade").gameObject.SetActive( true );
		UI_Sort.transform.Find("Level").gameObject.SetActive( false );
		UI_Sort.transform.Find("Early").gameObject.SetActive( false ); 

		SetMenu(0);
		SetEquipInfo(m_CurrentCategory);
		transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().InitList();
	}

	public override void Close()
	{
		if( m_DataManager != null )
		{
			// New flags are cleared only when the Equips_On child is active, and only if
			// m_DataManager exists.
			if( transform.Find( "Rightside_Inventory/Swap_Buttons/EquipButton/Equips_On" ).gameObject.activeSelf )
				m_DataManager.m_MyEquipmentList.ClearNew();
		}
	}

	public void SetMenu(int Index)
	{
	}
	
	/// <summary>
	/// Stores the three slot indices directly. Passing -1 marks a slot as empty.
	/// </summary>
	public void SetEquipSlotInfo(int EquipIndex1,int EquipIndex2, int EquipIndex3)
	{
		m_Slot01 = EquipIndex1;
		m_Slot02 = EquipIndex2;
		m_Slot03 = EquipIndex3;
	}
	
	public void SetUsedState(int EquipIndex)
	{
		UI_EquipList.GetComponent<EquipSelect_ItemList>().SetUsedState(EquipIndex);
	}
	
	/// <summary>
	/// Fills one slot from the equipment recorded for SlotNumber. If nothing is recorded, the slot
	/// shows its empty look and its cached index becomes -1. Slot numbers outside 0 to 2 change
	/// only the visuals, not the cache.
	/// </summary>
	private void SetEquipSlotDetailInfo( GameObject Slot, int SlotNumber )
	{

		MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoBySlot(SlotNumber);
		if( MyEquipmentInfo != null )
		{
			Slot.transform.FindChild("empty").gameObject.SetActive( false );
			Slot.transform.FindChild("In").gameObject.SetActive( true );


			Slot.transform.FindChild("empty").gameObject.SetActive( false );
			Slot.transform.FindChild("In").gameObject.SetActive( true );

			// "##0.#" keeps at most one decimal place and drops a trailing zero, so 12.34 shows as
			// "12.3" and 12.0 as "12".
			Slot.transform.FindChild("In/Label_Damage").gameObject.GetComponent<UILabel>().text 
					= string.Format("{0:##0.#}", MyEquipmentInfo.GetDefenceAbility());

			Slot.transform.FindChild("In/Label_Name 01").gameObject.GetComponent<UILabel>().text 
					= LocalizationTable.GetLocalizationText(2014, 0) + " " + MyEquipmentInfo.GetEquipLv().ToString();
			Slot.transform.FindChild("In/Label_Name 02").gameObject.GetComponent<UILabel>().text = string.Empty;
			Slot.transform.FindChild("In/Label_Name 03").gameObject.GetComponent<UILabel>().text = string.Empty;


			// All four quality labels are hidden first, so only the one picked below stays
			// visible.
			Slot.transform.Find("In/LabelQuality01").gameObject.SetActive(false);
			Slot.transform.Find("In/LabelQuality02").gameObject.SetActive(false);
			Slot.transform.Find("In/LabelQuality03").gameObject.SetActive(false);
			Slot.transform.Find("In/LabelQuality04").gameObject.SetActive(false);
			// The last decimal digit of EquipnSN picks which label is shown. For example, EquipnSN
			// 1003 gives 3, so LabelQuality03 is shown.
			int QuialityOffset = MyEquipmentInfo.EquipnSN%10;
			Slot.transform.Find("In/LabelQuality0" + QuialityOffset.ToString()).gameObject.SetActive(true);
			Slot.transform.Find("In/LabelQuality0" + QuialityOffset.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text 
				= LocalizationTable.GetLocalizationText(16001, MyEquipmentInfo.EquipnSN);

			Slot.transform.Find("In/Sprite").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(MyEquipmentInfo.EquipnSN).spriteName;
			Slot.transform.Find("In/Sprite").GetComponent<UISprite>().MakePixelPerfect();

			// All six stars are cleared first. Grade 1 to 6 then lights that many stars from
			// star01 upward, and any other grade leaves every star hidden.
			Slot.transform.FindChild("In/Stars/star01").gameObject.SetActive(false);
			Slot.transform.FindChild("In/Stars/star02").gameObject.SetActive(false);
			Slot.transform.FindChild("In/Stars/star03").gameObject.SetActive(false);
			Slot.transform.FindChild("In/Stars/star04").gameObject.SetActive(false);
			Slot.transform.FindChild("In/Stars/star05").gameObject.SetActive(false);
			Slot.transform.FindChild("In/Stars/star06").gameObject.SetActive(false);
			if( MyEquipmentInfo.Grade == 1 )
			{
				Slot.transform.FindChild("In/Stars/star01").gameObject.SetActive(true);
			}
			else if( MyEquipmentInfo.Grade == 2 )
			{
				Slot.transform.FindChild("In/Stars/star01").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star02").gameObject.SetActive(true);
			}
			else if( MyEquipmentInfo.Grade == 3 )
			{
				Slot.transform.FindChild("In/Stars/star01").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star02").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star03").gameObject.SetActive(true);
			}
			else if( MyEquipmentInfo.Grade == 4 )
			{
				Slot.transform.FindChild("In/Stars/star01").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star02").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star03").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star04").gameObject.SetActive(true);
			}
			else if( MyEquipmentInfo.Grade == 5 )
			{
				Slot.transform.FindChild("In/Stars/star01").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star02").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star03").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star04").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star05").gameObject.SetActive(true);
			}
			else if( MyEquipmentInfo.Grade == 6 )
			{
				Slot.transform.FindChild("In/Stars/star01").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star02").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star03").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star04").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star05").gameObject.SetActive(true);
				Slot.transform.FindChild("In/Stars/star06").gameObject.SetActive(true);
			}


			// Records which equipment this slot now shows, so that GetSlotEquipIndex matches what
			// is on screen.
			if( SlotNumber == 0)
				m_Slot01 = MyEquipmentInfo.EquipIndex;
			else if( SlotNumber == 1)
				m_Slot02 = MyEquipmentInfo.EquipIndex;
			else if( SlotNumber == 2)
				m_Slot03 = MyEquipmentInfo.EquipIndex;

		}
		else
		{
			Slot.transform.FindChild("empty").gameObject.SetActive( true );
			Slot.transform.FindChild("In").gameObject.SetActive( false );

			if( SlotNumber == 0)	m_Slot01 = -1;
			else if( SlotNumber == 1)	m_Slot02 = -1;
			else if( SlotNumber == 2)	m_Slot03 = -1;
		}
	}

	/// <summary>
	/// Returns the cached index for slots 0 to 2, which is -1 if that slot is empty. Any other slot
	/// number returns 0.
	/// </summary>
	public int GetSlotEquipIndex(int Slot)
	{
		int EquipIndex = 0;
		if( Slot == 0)	EquipIndex = m_Slot01;
		else if( Slot == 1)	EquipIndex = m_Slot02;
		else if( Slot == 2)	EquipIndex = m_Slot03;
		return EquipIndex;
	}

	/// <summary>
	/// Counts the owned pieces that no character is using and passes each one to SetItem. The label
	/// then shows that count over the inventory maximum, for example "7/20". Unlike SetEquipInfo,
	/// it calls neither Init nor End.
	/// </summary>
	public void RefreshSlotLabel()
	{
		// 수량 셋팅
		int TotalEquipCount = m_DataManager.m_MyEquipmentList.GetMaxEquipInvenCount();

		int MyEquipmentCount = m_DataManager.m_MyEquipmentList.GetMyEquipmentCount();
		int SlotCount = 0;
		for( int i = 0; i < MyEquipmentCount; ++i )
		{
			MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfo(i);
			if( MyEquipmentInfo != null )
			{
				bool IsUseEquipment = m_DataManager.m_MyCharacterList.IsUseEquipInMyCharacter(MyEquipmentInfo.EquipIndex);
				if( false == IsUseEquipment)
				{
					UI_EquipList.GetComponent<EquipSelect_ItemList>().SetItem(MyEquipmentInfo.EquipIndex);
					SlotCount++;
				}
			}
		}

		m_WeaponCountObject.GetComponent<UILabel>().text = SlotCount.ToString() + "/" + TotalEquipCount.ToString();
	}

	public void SetEquipInfo(int Category = -1)
	{
		int TotalEquipCount = m_DataManager.m_MyEquipmentList.GetMaxEquipInvenCount();
		
		int MyEquipmentCount = m_DataManager.m_MyEquipmentList.GetMyEquipmentCount();
		// Covers a call made before LoadUI has set m_LoadUI: the list must be initialized before
		// Init is called on it.
		if( m_LoadUI==false)
		{
			UI_EquipList.GetComponent<EquipSelect_ItemList>().Initialize();
		}
		UI_EquipList.GetComponent<EquipSelect_ItemList>().Init(10, m_CurrentSlotNo);

		// SlotCount counts only the pieces that were listed, meaning they match the category and
		// are not in use by a character.
		int SlotCount = 0;
		for( int i = 0; i < MyEquipmentCount; ++i )
		{
			MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfo(i);
			// Category -1 lists every category.
			if( MyEquipmentInfo != null && (Category < 0 || MyEquipmentInfo.Category == Category) )
			{
				bool IsUseEquipment = m_DataManager.m_MyCharacterList.IsUseEquipInMyCharacter(MyEquipmentInfo.EquipIndex);
				if( false == IsUseEquipment)
				{
					UI_EquipList.GetComponent<EquipSelect_ItemList>().SetItem(MyEquipmentInfo.EquipIndex);
					SlotCount++;
				}
			}
		}

		// 빈 인벤토리 슬롯 추가
		for( int i = 0; i < TotalEquipCount - SlotCount; ++i)
		{
			UI_EquipList.GetComponent<EquipSelect_ItemList>().SetItem(-2);
		}
		// The -3 entry follows the empty slots, and End is then called once, after every entry has
		// been added.
		UI_EquipList.GetComponent<EquipSelect_ItemList>().SetItem(-3);

		UI_EquipList.GetComponent<EquipSelect_ItemList>().End();

		m_WeaponCountObject.GetComponent<UILabel>().text = SlotCount.ToString() + "/" + TotalEquipCount.ToString();
	}

	private void On_SelectMenu01()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		m_CurrentCategory = -1;
		SetMenu(0);
		SetEquipInfo(m_CurrentCategory);
	}

	private void On_SelectMenu02()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		m_CurrentCategory = 0;
		SetMenu(1);
		SetEquipInfo(m_CurrentCategory);
	}

	private void On_SelectMenu03()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		m_CurrentCategory = 1;
		SetMenu(2);
		SetEquipInfo(m_CurrentCategory);
	}

	private void On_SelectMenu04()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		m_CurrentCategory = 2;
		SetMenu(3);
		SetEquipInfo(m_CurrentCategory);
	}

	private void On_SortEquip()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		// Steps through 0, 1, 2 and back to 0. Each step sorts the equipment list again, shows
		// only one of the three markers, and rebuilds the list under the current category.
		m_SortType++;
		if( m_SortType >= 3)
			m_SortType = 0;

		if( m_SortType == 0 )
		{
			m_DataManager.m_MyEquipmentList.SortByDate(true);
			UI_Sort.transform.Find("Grade").gameObject.SetActive( true );
			UI_Sort.transform.Find("Level").gameObject.SetActive( false );
			UI_Sort.transform.Find("Early").gameObject.SetActive( false ); 
		}
		else if( m_SortType == 1 )
		{
			m_DataManager.m_MyEquipmentList.SortByQuality(true);
			UI_Sort.transform.Find("Grade").gameObject.SetActive( false );
			UI_Sort.transform.Find("Level").gameObject.SetActive( true );
			UI_Sort.transform.Find("Early").gameObject.SetActive( false ); 
		}
		else if( m_SortType == 2 )
		{
			m_DataManager.m_MyEquipmentList.SortByLevel(true);
			UI_Sort.transform.Find("Grade").gameObject.SetActive( false );
			UI_Sort.transform.Find("Level").gameObject.SetActive( false );
			UI_Sort.transform.Find("Early").gameObject.SetActive( true ); 
		}

		SetEquipInfo(m_CurrentCategory);
	}

	/// <summary>
	/// Opens the info popup only when slot 0 holds equipment. Tapping an empty slot does nothing.
	/// </summary>
	private void On_SelectSlot01()
	{
		MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoBySlot(0);
		if( MyEquipmentInfo != null )
		{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, MyEquipmentInfo.EquipIndex);
		}

	}

	private void On_SelectSlot02()
	{
		MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoBySlot(1);
		if( MyEquipmentInfo != null )
		{
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, MyEquipmentInfo.EquipIndex);
			}
		}

	}

	private void On_SelectSlot03()
	{
		MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoBySlot(2);
		if( MyEquipmentInfo != null )
		{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, MyEquipmentInfo.EquipIndex);
		}

	}

	public override void Process_Packet(RecvPacket packet)
	{
		// Packet handling is handed to a coroutine, which ends at once.
		StartCoroutine(Process_Packet2(packet));
	}

	IEnumerator Process_Packet2(RecvPacket packet)
	{
		yield break;
	}

	
	/// <summary>
	/// Rebuilds the list without changing the category or sort, then refreshes the new-item alarm
	/// on the swap buttons.
	/// </summary>
	public void RefreshList()
	{
		SetEquipInfo(m_CurrentCategory);
		transform.Find("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().SetNewAlarm();
	}



	/// <summary>
	/// Grows the list in place instead of rebuilding it. The existing -3 entry becomes -2, and half
	/// of the difference between the two counts is then appended.
	/// </summary>
	public void AddEmptyInven(int InvenCount, int TotalSlotCount )
	{
		int RealInvenCount = InvenCount - TotalSlotCount;

		// Integer division is used. With InvenCount 30 and TotalSlotCount 20 the difference is 10,
		// so 5 entries are added: four -2 entries and a final -3. A difference of 11 also gives 5.
		int SlotCount = RealInvenCount/2;
		UI_EquipList.GetComponent<EquipSelect_ItemList>().ReplaceItem(-3,-2);
		int Offset =-2;
		int EndMark =-2;
		for( int i = 0; i < SlotCount; ++i )
		{

			// Only the last appended entry becomes -3, so the list again ends with a single -3
			// entry. If SlotCount is 0 or less, nothing is appended.
			if( i == SlotCount-1 )
				EndMark = -3;
			UI_EquipList.GetComponent<EquipSelect_ItemList>().SetItem( EndMark );
		}

		// End2 is called instead of End, after the appended entries.
		UI_EquipList.GetComponent<EquipSelect_ItemList>().End2();

		int TotalEquipCount = m_DataManager.m_MyEquipmentList.GetMaxEquipInvenCount();
		int MyEquipmentCount = m_DataManager.m_MyEquipmentList.GetMyEquipmentCount();
		int MyEquipmentCount2 = MyEquipmentCount;
		if( m_CurrentCategory > -1 )
		{
			MyEquipmentCount2 = m_DataManager.m_MyEquipmentList.GetWeaponCountByCategory( m_CurrentCategory );
		}

	}

	


	/// <summary>
	/// Refreshes the displayed state of one item, looked up by its equipment index.
	/// </summary>
	public void RefreshLockInfo(int EquipIndex)
	{
		UI_EquipList.GetComponent<EquipSelect_ItemList>().RefreshItemInfo(EquipIndex);
	}

	private void On_Sell()
	{
		// Opens the upgrade popup in sell mode.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenUpgrade( CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL , 0);
	}

	private void On_EquipmentCompose()
	{
		int LeftEquipIndex = 0;
		int RightEquipIndex = 0;
		// Both indices start at 0 and are filled by reference. A value of 0 means that side was
		// not chosen, so the compose request is sent only when both sides are set.
		m_DataManager.m_MyEquipmentList.GetComposeEquipment( ref LeftEquipIndex, ref RightEquipIndex );
		if( LeftEquipIndex != 0 && RightEquipIndex != 0 )
		{
			MyEquipmentList.MYEquipmentInfo LeftEquip = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(LeftEquipIndex);
			MyEquipmentList.MYEquipmentInfo RightEquip = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(RightEquipIndex);

			CSDataProcessor.Instance().RequestEquipmentCompose( LeftEquipIndex, RightEquipIndex );
		}
	}
	/// <summary>
	/// Uses slot 2. If that slot holds equipment, its info popup opens. Otherwise the screen
	/// switches through the swap buttons' On_ClickEquip.
	/// </summary>
	public void	On_MainBodyPopupOpen()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(2);
		if( MyEquipmentInfo != null )
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, MyEquipmentInfo.EquipIndex);
		}
		else
		{
			transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().On_ClickEquip();
		}
	}

	/// <summary>
	/// Does the same as On_MainBodyPopupOpen, but for slot 1.
	/// </summary>
	public void	On_MainHandPopupOpen()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(1);
		if( MyEquipmentInfo != null )
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, MyEquipmentInfo.EquipIndex);
		}
		else
		{
			transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().On_ClickEquip();
		}
	}

	/// <summary>
	/// Does the same as On_MainBodyPopupOpen, but for slot 0.
	/// </summary>
	public void	On_MainBeltPopupOpen()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		MyEquipmentList.MYEquipmentInfo MyEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(0);
		if( MyEquipmentInfo != null )
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, MyEquipmentInfo.EquipIndex);
		}
		else
		{
			transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().On_ClickEquip();
		}
	}

}
