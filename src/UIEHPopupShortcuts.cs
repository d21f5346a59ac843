/*
 * Shows a popup that lists where a chosen material can be obtained. The caller sets the material
 * with SetType before calling Open. Open starts LoadUI, which loads the shortcut data and the list
 * control only on the first open; every open then runs SetItemInfo. SetItemInfo fills the header
 * for the material type and resets the table's shortcut info. It then has SortItemLinkList move
 * locked rewards to the end and feeds every matching reward to the list with a lock flag.
 * m_LockList carries the locked rewards from the sort step to the list step and is cleared
 * afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class UIEHPopupShortcuts : UIEventHandler 
{
	/// <summary>
	/// m_Type holds an EMaterialsType cast to int and m_DetailType holds its subtype. SetType
	/// writes both, and SetItemInfo and SortItemLinkList read them.
	/// </summary>
	int m_Type;
	int m_DetailType;

	public GameObject UI_ShortcutsList;

	/// <summary>
	/// Holds the reward values that SortItemLinkList finds locked; it is read by CheckLockList
	/// during the same SetItemInfo call.
	/// </summary>
	List<int> m_LockList = new List<int>();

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
	
	// 초기화 한다.
	public override void Initialize()
	{
		base.Initialize();

		transform.FindChild("Base/itemInfo/Icon_item/Label").gameObject.SetActive(false);
	}
	
	public override void SetOpenDepth(int CurrentDepth)
	{
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// The list panel is one depth above the popup so that it draws over it.
		UI_ShortcutsList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}
	
	// 최초 Open() 만 콜하며, 팝업이라면 너는 이것을 호출하고 실제 오픈은 UI를 확인해서 오픈한다.
	public override void Open()
	{
		StartCoroutine(LoadUI());
	}
	
	IEnumerator LoadUI()
	{
		if(m_LoadUI == false)
		{
			// 로딩 팝업을 띄운다
			m_PopupManger.Open_WaitLoading((int)PopupManager.WaitLoadingType.Type_EventWaitLoading, false);
			
			// Waiting one fixed step lets the loading popup appear before the loads below, which
			// run without yielding.
			yield return new WaitForSeconds(Time.fixedDeltaTime);
			
			// 데이터 불러오는 곳
			DataManager.Instance().m_MyGameInfo.SetInitShortcutsInfo(ObjectManagerScript.MissionTableScript.GetShortcutsInfo());
			
			// m_LoadUI is set only after this point, so these loads run once for each popup
			// instance that stays alive.
			UI_ShortcutsList.GetComponent<ShortcutsSelect_ItemList>().Initialize(10, 0);
			
			m_PopupManger.Close_WaitLoading();
			m_LoadUI = true;
		}
		
		// This runs on every open, so the header and the list follow the current m_Type and
		// m_DetailType.
		SetItemInfo();
		
		yield return new WaitForSeconds(0.1f);
	}
	
	void SetItemInfo()
	{
		// The three blocks are checked separately; a type that matches none of them leaves the
		// header unchanged. Gold ignores m_DetailType and reads string 0. Catalyst casts the
		// detail to EWeaponAwakenType, and Weaponkey casts it to EWeaponMaterialType and shows
		// detail+1 in its name. int.Parse throws if the table string is not an integer.
		if(m_Type == (int)CommonDefine.EMaterialsType.Gold)
		{
			transform.FindChild("Base/itemInfo/Icon_item/StrongS01").GetComponent<UISprite>().spriteName= "gold08";
			transform.FindChild("Base/itemInfo/Label_name").GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(25018);
			transform.FindChild("Base/itemInfo/Label_Content").GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(int.Parse(ObjectManagerScript.WeaponTranscendTableScript.GetShortcutsLocalLizeString(0)));
		}
		if(m_Type == (int)CommonDefine.EMaterialsType.Catalyst)
		{
			transform.FindChild("Base/itemInfo/Icon_item/StrongS01").GetComponent<UISprite>().spriteName= ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((CommonDefine.EWeaponAwakenType)m_DetailType).spriteName2;
			transform.FindChild("Base/itemInfo/Label_name").GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(20001,m_DetailType);
			transform.FindChild("Base/itemInfo/Label_Content").GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(int.Parse(ObjectManagerScript.WeaponTranscendTableScript.GetShortcutsLocalLizeString((CommonDefine.EWeaponAwakenType)m_DetailType)));
		}
		if(m_Type == (int)CommonDefine.EMaterialsType.Weaponkey)
		{
			transform.FindChild("Base/itemInfo/Icon_item/StrongS01").GetComponent<UISprite>().spriteName= ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)m_DetailType).spriteName;
			transform.FindChild("Base/itemInfo/Label_name").GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(19001,m_DetailType+1);
			transform.FindChild("Base/itemInfo/Label_Content").GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(int.Parse(ObjectManagerScript.WeaponTranscendTableScript.GetShortcutsLocalLizeString((CommonDefine.EWeaponMaterialType)m_DetailType)));
		}

		// The count is read before sorting; the sort only reorders the reward list and does not
		// change its length.
		int ItemCount = ObjectManagerScript.MissionTableScript.GetShortcutsRewardListCount(m_Type,m_DetailType);
		// The table's shortcut info is reset to the stored copy before sorting, and the sort
		// writes its result back into that table.
		InitItemLinkList();
		SortItemLinkList();
		MissionTable.ShortcutsInfo[] List = ObjectManagerScript.MissionTableScript.GetShortcutsInfo();
		
		UI_ShortcutsList.GetComponent<ShortcutsSelect_ItemList>().Init(ItemCount,m_Type);
		// Walks every shortcut info with this item type and every reward group with this detail
		// type. It calls SetItem once per reward, and the lock flag comes from CheckLockList.
		for(int i =0; i< List.Length;i++ )
		{
			if(List[i] != null && List[i].ItemType == m_Type)
			{
				for(int j =0;j< List[i].ShortcutsRewardInfoList.Length; j++)
				{
					if(List[i].ShortcutsRewardInfoList[j].ItemDetailType == m_DetailType)
					{
						for(int k =0; k<List[i].ShortcutsRewardInfoList[j].RewardList.Count;k++)
						{
							if(CheckLockList(List[i].ShortcutsRewardInfoList[j].RewardList[k]))
							{
								UI_ShortcutsList.GetComponent<ShortcutsSelect_ItemList>().SetItem(m_Type,m_DetailType,true);
							}
							else{
								UI_ShortcutsList.GetComponent<ShortcutsSelect_ItemList>().SetItem(m_Type,m_DetailType,false);
							}
								
						}


					}
				}
			}
		}
		UI_ShortcutsList.GetComponent<ShortcutsSelect_ItemList>().End();
		// The list is cleared so the next SetItemInfo starts with no locks.
		m_LockList.Clear();
		
	}


	/// <summary>
	/// Linear search; returns true only when Index was added to m_LockList during the last sort.
	/// </summary>
	bool CheckLockList(int Index)
	{
		for(int i = 0; i<m_LockList.Count; i++)
		{
			if(m_LockList[i] == Index)
				return true;
		}
		return false;
	}

	void InitItemLinkList()
	{ 
		MissionTable.ShortcutsInfo[] list = DataManager.Instance().m_MyGameInfo.GetInitShortcutsInfo();
		ObjectManagerScript.MissionTableScript.SetShortcutsInfo(list);
	}
		
	void SortItemLinkList()
	{
		// The copy is filled before the null check and stays empty when the table has no list.
		List<int> List = ObjectManagerScript.MissionTableScript.GetShortcutsRewardList(m_Type,m_DetailType);

		// The removals below change only this copy, so the loop over List is not disturbed.
		List<int> list = new List<int>();
		for(int i = 0; List != null && i < List.Count; i++ )
		{
			list.Add(List[i]);
		}
		if(List != null)
		{
			for(int i = 0 ; i <List.Count; i++)
			{
				// Rewards 2, 1 and 7 are unlocked only when a fixed mission's state is Play_Enable
				// or Complete. Reward 2 also needs m_LoginSuccess_AcheieveID.
				if(List[i] == 2)
				{
					MyMissionInfo.MissionProcessState missionState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1,1,9,1);
					bool CheckLockList_2 = false;
					if(missionState == MyMissionInfo.MissionProcessState.Play_Enable || missionState == MyMissionInfo.MissionProcessState.Complete )
					{
						CheckLockList_2 = true;
					}
					else
					{
						CheckLockList_2 = false;
					}

					if(!ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID || !CheckLockList_2)
					{
						m_LockList.Add(List[i]);
						// Remove deletes only the first equal value from the copy.
						list.Remove(List[i]);
					}
				}
				else if(List[i] == 1)
				{
					MyMissionInfo.MissionProcessState missionState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1,1,7,1);
					bool CheckLockList_1 = false;
					if(missionState == MyMissionInfo.MissionProcessState.Play_Enable || missionState == MyMissionInfo.MissionProcessState.Complete )
					{
						CheckLockList_1 = true;
					}
					else
					{
						CheckLockList_1 = false;
					}

					if(!CheckLockList_1)
					{
						m_LockList.Add(List[i]);
						list.Remove(List[i]);
					}
				}
				else if(List[i] == 7)
				{
					MyMissionInfo.MissionProcessState missionState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1,1,4,1);
					bool CheckLockList_5 = false;
					if(missionState == MyMissionInfo.MissionProcessState.Play_Enable || missionState == MyMissionInfo.MissionProcessState.Complete )
					{
						CheckLockList_5 = true;
					}
					else
					{
						CheckLockList_5 = false;
					}
					if(!CheckLockList_5)
					{
						m_LockList.Add(List[i]);
						list.Remove(List[i]);
					}
				}
				else if(List[i] == 6)
				{
					// Rewards 6 and 5 are never locked and keep their place.
					continue;
				}
				else if(List[i] == 5)
				{
					continue;
				}

				else
				{
					// Any other value is read as a mission detail index and split into world, act,
					// mission and difficulty. It is locked while that mission is Play_Wait or has
					// state 0.
					int index = List[i];
					int WorldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(index);
					int Act = ObjectManagerScript.GetMissionDetailIndexToActNum(index);
					int MissionIndex = ObjectManagerScript.GetMissionDetailIndexToMissionNum(index);
					int Mode = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(index);

					//이제까지 플레이를 했다면 여전히 락되어 있는 상태로, 목록중에서 삭제해준다
					MyMissionInfo.MissionProcessState state = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(WorldNum,Act,MissionIndex,Mode);
					if(state == MyMissionInfo.MissionProcessState.Play_Wait || state == 0)
					{
						m_LockList.Add(List[i]);
						list.Remove(List[i]);
					}	
				}
			}
		}
		// The result is the unlocked rewards in their original order followed by the locked ones
		// in the order they were found. For example, [2,8,5] with 2 locked becomes [8,5,2].
		List = list;

		for(int i = 0 ; i < m_LockList.Count; i++)
		{
			List.Add(m_LockList[i]);
		}


		// Writes the reordered list back, so the list loop in SetItemInfo reads the sorted order.
		ObjectManagerScript.MissionTableScript.SetShortcutsrewardList(m_Type,m_DetailType,List);
	}
	
	
	//UI팝업의 기본적으로 사용하는 종료 함수
	public override void Close()
	{
	}
	
	// 팝업 종료시 자식 Open에 대한 판단처리를 위해서 항상 구현해줘야 한다.
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick,false);
		m_PopupManger.ClosePopup(this.gameObject);
		// The popup is deactivated rather than destroyed, so m_LoadUI stays true and the next Open
		// skips the loading step.
		this.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Must be called before Open, because LoadUI reads these fields right away.
	/// </summary>
	public void SetType(CommonDefine.EMaterialsType Type, int DetailType)
	{
		m_Type = (int)Type;
		m_DetailType = DetailType;		
	}

	


	public void RelaseDragItem()
	{
		UI_ShortcutsList.GetComponent<ShortcutsSelect_ItemList>().ReleaseDragItem();
	}
}
