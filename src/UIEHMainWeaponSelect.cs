/*
 * Fills and manages the weapon inventory grid: owned weapons, empty slots and a purchase cell,
 * with category tabs, sort cycling, slot clicks and unequip requests. Open runs LoadUI, which
 * initializes the item list behind a loading popup on the first open only. On every open it then
 * shows the 3D weapon box and calls InitInfo. InitInfo resets to all categories and date order,
 * then rebuilds through SetWeaponInfo, which the tab, sort and refresh handlers also call with the
 * stored category. SetWeaponInfo drives WeaponSelect_ItemList in a fixed order: Init, weapon
 * indices, -2 empty cells, one -3 cell, then End.
 */
using UnityEngine;
using System.Collections;

public class UIEHMainWeaponSelect : UIEventHandler 
{
	public GameObject UI_WeaponList;
	public GameObject UI_WeaponMenu;
	public GameObject m_WeaponCountObject;
	
	/// <summary>
	/// Passed to the list's Init; set by SetCurrentSlotNo and ChangeWeaponType.
	/// </summary>
	private int m_CurrentSlotNo;
	/// <summary>
	/// -1 means every category; the tabs set -1, 0, 1, 2 or 3.
	/// </summary>
	private int m_CurrentCategory=-1;
	/// <summary>
	/// 0 is date, 1 is quality, 2 is level; On_SortWeapon cycles it.
	/// </summary>
	private int m_SortType=0;

	private GameObject[] UI_WeaponMenuList=new GameObject[5];
	/// <summary>
	/// Its Grade, Level and Early children are toggled so one shows per sort type; it is found in
	/// Awake, so it must exist before InitInfo.
	/// </summary>
	private GameObject UI_WeaponSort;
	
	protected override void Awake()
	{
		base.Awake();
			
		UI_WeaponSort=transform.FindChild("Rightside_Inventory/Array_Buttons/arrayWeapon").gameObject;
	}

	private void Start()
	{
		
	}
	
	private void Update()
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

	private IEnumerator LoadUI()
	{
		// m_LoadUI is set after the first load, so the loading popup and list Initialize run once.
		if(!m_LoadUI)
		{
			m_PopupManger.Open_WaitLoading(PopupManager.EWaitLoadingType.WAITLOADING_ETC, false, null);
			// Waiting a frame lets the loading popup draw before the list is initialized.
			yield return new WaitForEndOfFrame();
			
			UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Initialize();
			Vector3 pos=new Vector3(-106, -91,0);
			Vector4 pos2=new Vector4(-36, -69, 228, 338);
			Vector4 pos3=new Vector3(-25, 54, 0);
			
			m_PopupManger.Close_WaitLoading();
			m_LoadUI=true;
		}
		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(true);
		ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();


		InitInfo();
		yield return new WaitForSeconds(0.1f);
	}



	public void InitInfo()
	{
		m_CurrentCategory=-1;
		// The list order is reset to date so it agrees with m_SortType 0 and the Grade child shown
		// below.
		m_DataManager.m_MyWeaponList.SortByDate(true);
		m_SortType = 0;
		UI_WeaponSort.transform.FindChild("Grade").gameObject.SetActive(true);
		UI_WeaponSort.transform.Find("Level").gameObject.SetActive(false);
		UI_WeaponSort.transform.Find("Early").gameObject.SetActive(false);
		SetMenu(0);			
	    	
		SetWeaponInfo(m_CurrentCategory);
		transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().InitList();
	}
	
	public override void Close()
	{
		if(m_DataManager != null)
		{
			// New marks are cleared only when the weapon tab's Weapon_On child is active.
			if(transform.Find("Rightside_Inventory/Swap_Buttons/WeaponButton/Weapon_On").gameObject.activeSelf)
			{
				m_DataManager.m_MyWeaponList.ClearNew();
			}
		}
		
		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(false);
	}





	public void SetCurrentSlotNo(int SlotN)
	{
		m_CurrentSlotNo=SlotN;
	}

	public void SetMenu(int Index)
	{
	}	
	
	public void SetWeaponInfo(int Category=-1)
	{	
		int MaxInvenCount=m_DataManager.m_MyWeaponList.GetMaxWeaponInvenCount();
		int AllCount=m_DataManager.m_MyWeaponList.GetWeaponCount();
		int Length=AllCount;
		if(Category >-1)
		{
			Length=m_DataManager.m_MyWeaponList.GetWeaponCountByCategory(Category);
		}
		
		int itemEmptyCnt =0;
		// Example: MaxInvenCount 10, AllCount 7 and a category holding 4 give itemEmptyCnt 3 and
		// NewLength 8; if AllCount exceeds the max, itemEmptyCnt stays 0.
		if(MaxInvenCount > AllCount)
			itemEmptyCnt = MaxInvenCount - AllCount;

		int NewLength=Length + itemEmptyCnt + 1; // 한칸은 구매목록
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Init(NewLength, m_CurrentSlotNo);
		
		
		MyWeaponList.MYWeaponInfo TempInfo  = null;
		int emptyInvenCnt = 0;
		// Only weapons of the category (any with -1) not used by any character are added, so the
		// cells filled can be fewer than Length.
		for(int i=0;i<AllCount;i++)
		{
			MyWeaponList.MYWeaponInfo Info=m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);
			if(Info !=null && (Category < 0 || Info.Category == Category))
			{
				bool IsUse=m_DataManager.m_MyCharacterList.IsUseWeaponInMyCharacter(Info.WeaponIndex);
				if(!IsUse)
				{	
					UI_WeaponList.GetComponent<WeaponSelect_ItemList>().SetItem(Info.WeaponIndex);							
				      emptyInvenCnt++;
				}
			}	
		}

      // The number of -2 cells is the max minus the weapons actually added, e.g. 10 minus 4 gives
      // 6.
      for(int i=0;i<MaxInvenCount - emptyInvenCnt;i++)
	{
		   	 UI_WeaponList.GetComponent<WeaponSelect_ItemList>().SetItem(-2);
	}
		
		// The one -3 cell goes last, after all weapon and empty cells, and End is called only
		// after it.
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().SetItem(-3);
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().End();

		// Shows only the unequipped weapons counted under the current filter, e.g. "4/10".
		m_WeaponCountObject.GetComponent<UILabel>().text = emptyInvenCnt.ToString() + "/" + MaxInvenCount.ToString();
	}


	/// <summary>
	/// Recounts unequipped weapons in every category and sends SetItem for each, without calling
	/// Init or End on the list, then rewrites the label.
	/// </summary>
	public void RefreshSlotLabel()
	{
		int MaxInvenCount=m_DataManager.m_MyWeaponList.GetMaxWeaponInvenCount();
		int AllCount=m_DataManager.m_MyWeaponList.GetWeaponCount();
		
		int emptyInvenCnt = 0;
		for(int i=0;i<AllCount;i++)
		{
			MyWeaponList.MYWeaponInfo Info=m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);
			if(Info !=null)
			{
				bool IsUse=m_DataManager.m_MyCharacterList.IsUseWeaponInMyCharacter(Info.WeaponIndex);
				if(!IsUse)
				{	
					UI_WeaponList.GetComponent<WeaponSelect_ItemList>().SetItem(Info.WeaponIndex);							
				      emptyInvenCnt++;
				}
			}	
		}

		m_WeaponCountObject.GetComponent<UILabel>().text = emptyInvenCnt.ToString() + "/" + MaxInvenCount.ToString();
	}	
	
	
	public void On_ClickMainWeapon(int Index)
	{		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);	
		// A null result means the slot for the current character is empty, so the weapon swap
		// button's click is run instead of the info popup.
		MyWeaponList.MYWeaponInfo Info=DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), Index);
		if(Info !=null)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GunInfo(Info.WeaponIndex,0,0);
		}
		else
		{		    
		    transform.Find("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().On_ClickWeapon();		
		}
	}
	
	/// <summary>
	/// Argument-free wrappers for buttons that cannot pass a slot index.
	/// </summary>
	public void On_ClickMainWeapon1()
	{
		On_ClickMainWeapon(0);
	}
	public void On_ClickMainWeapon2()
	{
		On_ClickMainWeapon(1);
	}
	
	
	public void On_ClickSubWeapon()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);		
		// Uses slot 1, the same as On_ClickMainWeapon2.
		MyWeaponList.MYWeaponInfo Info=DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), 1);
		if(Info !=null)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GunInfo(Info.WeaponIndex,0,0);
		}
		else
		{			
				transform.Find("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().On_ClickWeapon();		
		}
	}
	
	
	
	/// <summary>
	/// Each tab maps menu n to category n-1, with menu 0 meaning all categories.
	/// </summary>
	public void On_SelectMenu01()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);	
		m_CurrentCategory=-1;
		SetMenu(0);	
		SetWeaponInfo(m_CurrentCategory);
	}
	public void On_SelectMenu02()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);	
		m_CurrentCategory=0;
		SetMenu(1);	
		SetWeaponInfo(m_CurrentCategory);
	}
	public void On_SelectMenu03()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);	
		m_CurrentCategory=1;
		SetMenu(2);	
		SetWeaponInfo(m_CurrentCategory);
	}
	public void On_SelectMenu04()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);	
		m_CurrentCategory=2;	
		SetMenu(3);	
		SetWeaponInfo(m_CurrentCategory);
	}
	public void On_SelectMenu05()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);	
		m_CurrentCategory=3;
		SetMenu(4);	
		SetWeaponInfo(m_CurrentCategory);
	}


public void On_SortWeapon()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);	
		
		// Cycles 0, 1, 2, then back to 0.
		m_SortType += 1;
		if(m_SortType >=3)
			m_SortType = 0;
			
		if( m_SortType == 0 )
		{
			m_DataManager.m_MyWeaponList.SortByDate(true);
			UI_WeaponSort.transform.Find("Grade").gameObject.SetActive(true);
			UI_WeaponSort.transform.Find("Level").gameObject.SetActive(false);
			UI_WeaponSort.transform.Find("Early").gameObject.SetActive(false);
		}
		else if( m_SortType == 1 )
		{
			m_DataManager.m_MyWeaponList.SortByQuality(true);
			UI_WeaponSort.transform.Find("Grade").gameObject.SetActive(false);
			UI_WeaponSort.transform.Find("Level").gameObject.SetActive(true);
			UI_WeaponSort.transform.Find("Early").gameObject.SetActive(false);
		}
		else if( m_SortType == 2 )
		{
			m_DataManager.m_MyWeaponList.SortByLevel(true);
			UI_WeaponSort.transform.Find("Grade").gameObject.SetActive(false);
			UI_WeaponSort.transform.Find("Level").gameObject.SetActive(false);
			UI_WeaponSort.transform.Find("Early").gameObject.SetActive(true);
		}
		
		// Rebuilding with the stored category keeps the current tab's filter after a re-sort.
		SetWeaponInfo(m_CurrentCategory);
	}





	public void RefreshList()
	{
		SetWeaponInfo(m_CurrentCategory);
	}


	public void RefreshLockInfo(int WeaponIndex)
	{
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().RefreshItemInfo(WeaponIndex);
	}
	

	/// <summary>
	/// Clears the slot locally, then sends both of the character's weapon indices with the chosen
	/// slot zeroed. For example, slot 1 with weapons 12 and 34 sends 12 and 0.
	/// </summary>
	public void SelectUnEquipWeapon(GameObject obj, int WeaponIndex)
	{
	    int SlotNo = obj.GetComponent<WeaponSelect_Item>().GetWeaponSlotNo();

		obj.GetComponent<WeaponSelect_Item>().SelectUnEquipWeapon();
		
		GameScript.GetDataManager().m_MyWeaponList.SetGunIndex(SlotNo,0);
			
		// The current character is read through the Game object's Game2 data manager rather than
		// m_DataManager.
		MyCharacterList.CharacterInfo Info=GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
		
		int Weapon_1=Info.WeaponIndex1;
		int Weapon_2=Info.WeaponIndex2;
		if(SlotNo == 0)
			Weapon_1 =0;
		if(SlotNo == 1)
			Weapon_2 =0;

		CSDataProcessor.Instance().RequestWeaponSelect(Info.CharacterType, Weapon_1, Weapon_2);
		// The waiting popup opens after the request is sent.
		m_PopupManger.Open_WaitLoading(PopupManager.EWaitLoadingType.WAITLOADING_WEAPON);
	}

	

	public void RefreshEquipWeaponInfo()
	{
		// Uses the default category -1, so it lists every category whatever tab is selected, while
		// m_CurrentCategory is left unchanged.
		SetWeaponInfo();
	}
	
	public void ChangeWeaponType(int SlotNo)
	{
		// The slot is set before InitInfo so the list's Init receives the new slot.
		m_CurrentSlotNo=SlotNo;
		InitInfo();
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().ChangeWeaponType(SlotNo);
	}
	

	public override void Process_Packet(RecvPacket packet)
	{
	}


	public void RefreshWeaponInfo(int WeaponIndex)
	{
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().RefreshItemInfo(WeaponIndex);
	}

	public void AddEmptyInven(int WeaponInvenCount, int TotalSlotCount)
	{
		// Adds one -2 cell per extra slot, e.g. 15 and 10 give 5; if the first count is not
		// larger, none are added.
		int Length = WeaponInvenCount - TotalSlotCount;
		for(int i=0; i<Length; i++)
			UI_WeaponList.GetComponent<WeaponSelect_ItemList>().SetItem(-2);
		
		// The -3 cell is removed and re-added so it stays after the new empty cells.
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().RemoveItem(-3);
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().SetItem(-3);
		UI_WeaponList.GetComponent<WeaponSelect_ItemList>().End2();
		
		int iweaponCnt = m_DataManager.m_MyWeaponList.GetWeaponCount();
	}
	
	private void On_Sell()
	{	
		// Opens the upgrade popup in sell mode with -1 as the index.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WeaponUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL, -1);
	}
}
