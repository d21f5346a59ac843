/*
 * Builds and drives the dog search popup: a list of search regions and a grid of the player's dogs
 * in rows of three. Opening it fills both lists and starts a coroutine that refreshes region state
 * every 30 seconds. Server replies for starting a search and for collecting a finished one arrive
 * through Process_Packet. They are handled only after the loading overlay's remaining time has
 * passed. They update the shared DataManager records, then redraw the regions and dogs from that
 * data.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class UIEHPopupSearching : UIEventHandler
{
	public UIEHPopupSearching() : base()
	{
	}

	protected override void Awake()
	{
		base.Awake();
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
		base.StartCoroutine(this.LoadUI());
	}

	/// <summary>
	/// The two list components are initialized once, on the first open after a 0.1 second wait, and
	/// m_LoadUI records that. Every open, first or not, refills both lists from current data and
	/// starts the state polling coroutine.
	/// </summary>
	private IEnumerator LoadUI()
	{
		if (!base.m_LoadUI)
		{
			yield return new WaitForSeconds(0.1f);
			this.RegionList.GetComponent<UISearchRegionList>().Initialize();
			this.DogList.GetComponent<UISearchDogList>().Initialize();
			base.m_LoadUI = true;
		}
		this.SetSearchRegionList();
		this.SetDogList();
		base.StartCoroutine(this.CheckDogSearchState());
		yield break;
	}

	public override void Close()
	{
		// Leaves weapon guide mode if the popup closes while it is still on.
		if (ObjectManagerScript.UIManagerScript.IsWeaponGuideMode())
		{
			ObjectManagerScript.UIManagerScript.EndWeaponGuideMode();
		}
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		// Stacks the panels so the region list draws above the popup background and the dog list
		// draws above the region list.
		base.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		this.RegionList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
		this.DogList.GetComponent<UIPanel>().depth = CurrentDepth + 2;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.ClosePopup();
	}

	/// <summary>
	/// Deactivating the GameObject also stops its coroutines, including the 30-second
	/// CheckDogSearchState loop.
	/// </summary>
	private void ClosePopup()
	{
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
		if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainMissionMap>().gameObject.activeSelf)
		{
		}
	}

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.ClosePopup();
	}

	// Lists every region of the table; UISearchRegion shows a region with no search record as locked.
	private void SetSearchRegionList()
	{
		int totalRegionCount = ObjectManagerScript.SearchDogTableScript.GetTotalRegionCount();
		this.RegionList.GetComponent<UISearchRegionList>().Init(totalRegionCount, 0);
		for (int i = 0; i < totalRegionCount; i++)
		{
			this.RegionList.GetComponent<UISearchRegionList>().SetItem(ObjectManagerScript.SearchDogTableScript.GetRegionInfo(i).RegionNo);
		}
		this.RegionList.GetComponent<UISearchRegionList>().End();
	}

	/// <summary>
	/// Lays dogs out three per row and always adds one slot beyond whichever is larger: inventory
	/// size or dog count. A dog cell holds its DogIndex. An empty cell holds -1, and the final cell
	/// holds -2 when it is empty. Unused columns of a short last row keep -100. For example, with
	/// an inventory of 5 and 3 dogs there are 6 slots in 2 rows: (a, b, c) and (-1, -1, -2).
	/// </summary>
	private void SetDogList()
	{
		// Dogs are read by position with GetMyDogInfo(i) below, so this sort sets the order in
		// which they appear in the grid.
		DataManager.Instance().m_MyDogList.SortByDate(false);
		int slotCount = 0;
		int maxInvenCount = DataManager.Instance().m_MyDogList.GetMaxInvenCount();
		int myDogCount = DataManager.Instance().m_MyDogList.GetMyDogCount();
		if (maxInvenCount < myDogCount)
		{
			slotCount = myDogCount + 1;
		}
		else
		{
			slotCount = maxInvenCount + 1;
		}
		// Rounds the row count up, so 7 slots give 7 / 3 + 1 = 3 rows, the last being (-2, -100,
		// -100).
		int partialRow = 0;
		if (slotCount % 3 > 0)
		{
			partialRow = 1;
		}
		this.DogList.GetComponent<UISearchDogList>().Init(slotCount / 3 + partialRow, 0);
		int columnIndex = 0;
		int myDogIdx = -100;
		int myDogIdx2 = -100;
		int myDogIdx3 = -100;
		for (int i = 0; i < slotCount; i++)
		{
			MyDogList.MYDogInfo myDogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfo(i);
			if (myDogInfo != null)
			{
				if (columnIndex == 0)
				{
					myDogIdx = myDogInfo.DogIndex;
					columnIndex++;
				}
				else if (columnIndex == 1)
				{
					myDogIdx2 = myDogInfo.DogIndex;
					columnIndex++;
				}
				else if (columnIndex == 2)
				{
					myDogIdx3 = myDogInfo.DogIndex;
					columnIndex++;
				}
			}
			else if (i == slotCount - 1)
			{
				if (columnIndex == 0)
				{
					myDogIdx = -2;
					columnIndex++;
				}
				else if (columnIndex == 1)
				{
					myDogIdx2 = -2;
					columnIndex++;
				}
				else if (columnIndex == 2)
				{
					myDogIdx3 = -2;
					columnIndex++;
				}
			}
			else if (columnIndex == 0)
			{
				myDogIdx = -1;
				columnIndex++;
			}
			else if (columnIndex == 1)
			{
				myDogIdx2 = -1;
				columnIndex++;
			}
			else if (columnIndex == 2)
			{
				myDogIdx3 = -1;
				columnIndex++;
			}
			// A row is flushed when three columns are filled or on the last slot, so a partial
			// final row is still emitted. The reset to -100 keeps values from the previous row out
			// of its empty columns.
			if (columnIndex == 3 || i == slotCount - 1)
			{
				this.DogList.GetComponent<UISearchDogList>().SetItem(myDogIdx, myDogIdx2, myDogIdx3);
				myDogIdx = -100;
				myDogIdx2 = -100;
				myDogIdx3 = -100;
				columnIndex = 0;
			}
		}
		this.DogList.GetComponent<UISearchDogList>().End();
	}

	public override void Process_Packet(RecvPacket packet)
	{
		base.StartCoroutine(this.Process_Packet2(packet));
	}

	/// <summary>
	/// Waits for whatever time Close_WaitLoading reports before handling the reply. Commands other
	/// than the two search replies are ignored.
	/// </summary>
	private IEnumerator Process_Packet2(RecvPacket packet)
	{
		if (packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_START_RES)
		{
			float remainTime = this.m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);
			this.Process_DogSearchStart(packet);
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_UPDATE_COMPLETE_RES)
		{
			float remainTime = this.m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);
			this.Process_DogSearchUpdateComplete(packet);
		}
		yield break;
	}

	/// <summary>
	/// Fields are read in sequence from the packet, so the read order must match the reply layout.
	/// Only result code 1 is acted on. It records the new search, redraws the region and dogs on
	/// the Pop_Searching instance, and closes the region and completion popups if they are active.
	/// </summary>
	private void Process_DogSearchStart(RecvPacket packet)
	{
		int resultCode = int.Parse(packet.Read());
		if (resultCode == 1)
		{
			int regionIdx = int.Parse(packet.Read());
			int newDog = int.Parse(packet.Read());
			int consumedGold = int.Parse(packet.Read());
			double endTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			double curTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			DataManager.Instance().m_MyDogSearchInfo.UpdateSearchInfo(regionIdx, newDog, consumedGold, endTime, curTime);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshRegion(regionIdx);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshDog();
			if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchingRegion && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchingRegion.active)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchingRegion.GetComponent<UIEHPopupSearchingRegion>().SetRequestComplete(false);
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchingRegion.GetComponent<UIEHPopupSearchingRegion>().ClosePopup();
			}
			if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchComplete && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchComplete.active)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchComplete.GetComponent<UIEHPopupSearchingComplete>().ClosePopup();
			}
		}
	}

	/// <summary>
	/// Every field is read in a fixed order, and some are present only when a flag is set, so the
	/// reads must follow the reply layout exactly. A result code other than 1 leaves all state
	/// untouched.
	/// </summary>
	private void Process_DogSearchUpdateComplete(RecvPacket packet)
	{
		int resultCode = int.Parse(packet.Read());
		if (resultCode == 1)
		{
			int priceFlag = int.Parse(packet.Read());
			int priceType = int.Parse(packet.Read());
			int priceValue = int.Parse(packet.Read());
			// With priceFlag 1, priceValue replaces the stored gold or water total outright, and
			// the main screen counter is updated if it exists.
			if (priceFlag == 1)
			{
				if (priceType == (int)CommonDefine.ItemPriceTypeDef.GOLD)
				{
					DataManager.Instance().m_MyUserInfo.SetGamePoint(priceValue);
					if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(priceValue);
					}
				}
				else if (priceType == (int)CommonDefine.ItemPriceTypeDef.WATER)
				{
					DataManager.Instance().m_MyUserInfo.SetGameCash(priceValue);
					if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(priceValue);
					}
				}
			}
			int regionIdx = int.Parse(packet.Read());
			int rogueIdx = int.Parse(packet.Read());
			int newBest = int.Parse(packet.Read());
			double endTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			double curTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			// Clears the region's search slot by recording zero dog, gold and times, and drops the
			// previous reward before the new one is stored.
			DataManager.Instance().m_MyDogSearchInfo.UpdateSearchInfo(regionIdx, 0, 0, 0.0, 0.0);
			DataManager.Instance().m_MyDogSearchInfo.ClearRewardInfo();
			int curLv = int.Parse(packet.Read());
			int addExp = int.Parse(packet.Read());
			int defaultAttackValue = int.Parse(packet.Read());
			// Stats arrive as decimal text and are truncated toward zero, so 12.9 becomes 12.
			int speed = (int)float.Parse(packet.Read(), CultureInfo.InvariantCulture);
			int damage = (int)float.Parse(packet.Read(), CultureInfo.InvariantCulture);
			int hp = (int)float.Parse(packet.Read(), CultureInfo.InvariantCulture);
			// Saves the dog's level and experience as they were before the update. It must run
			// before SetMyDogLvAndDefaultAbility, which overwrites them with the new values.
			MyDogList.MYDogInfo myDogInfoByIndex = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(rogueIdx);
			if (myDogInfoByIndex != null)
			{
				DataManager.Instance().m_MyDogSearchInfo.SetCurrentDogInfo(rogueIdx, myDogInfoByIndex.GetDogLv(), myDogInfoByIndex.Exp);
			}
			DataManager.Instance().m_MyDogList.SetMyDogLvAndDefaultAbility(rogueIdx, curLv, addExp, speed, damage, hp);
			int specialAbilityFlag = int.Parse(packet.Read());
			// The three special ability fields are in the packet only when this flag is 1.
			if (specialAbilityFlag == 1)
			{
				int dogSpecialAblilityIdx = int.Parse(packet.Read());
				int dogSpecialAblilityType = int.Parse(packet.Read());
				int dogSpecialAblilityValue = int.Parse(packet.Read());
				DataManager.Instance().m_MyDogList.SetMyDogSpecialAbility(rogueIdx, dogSpecialAblilityIdx, dogSpecialAblilityType, dogSpecialAblilityValue);
			}
			int rewardCurLv = int.Parse(packet.Read());
			int rewardAddExp = int.Parse(packet.Read());
			int rewardResultMoney = int.Parse(packet.Read());
			string rewardItems = packet.Read();
			int rewardItemType1 = int.Parse(packet.Read());
			int rewardItemType2 = int.Parse(packet.Read());
			int rewardItemType3 = int.Parse(packet.Read());
			string rewardItems2 = packet.Read();
			DataManager.Instance().m_MyDogSearchInfo.SetRewardDogExp(addExp);
			DataManager.Instance().m_MyDogSearchInfo.SetRewardItemInfo(rewardCurLv, rewardAddExp, rewardResultMoney, rewardItems);
			DataManager.Instance().m_MyDogSearchInfo.SetRewardItemInfo2(rewardItemType1, rewardItemType2, rewardItemType3, rewardItems2);
			if (rewardItemType1 == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL && rewardItemType3 > 0)
			{
				// Item subtype values from the packet are shifted down by one to match the enum,
				// so subtype 1 maps to enum value 0.
				DataManager.Instance().m_ServiceInfo.AddWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)(rewardItemType2 - 1), rewardItemType3);
			}
			else if (rewardItemType1 == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KIT && rewardItemType3 > 0)
			{
				EWeaponAbility result = EWeaponAbility.E_None;
				int weaponIdx = 0;
				DataManager.Instance().m_MyWeaponList.AddAbilityMaterialInfo(result, weaponIdx, rewardItemType3);
			}
			this.CompleteSearch(regionIdx);
			this.RefreshDog();
			CSDataProcessor.Instance().RequestMailList();
			DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ESearchDog_All, 1);
			// The per-region quest type is found by offsetting from ESearchDog_One, so region 2
			// counts toward ESearchDog_One + 2. Both day records are incremented before one update
			// request sends them.
			DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ESearchDog_One + regionIdx, 1);
			DataManager.Instance().m_MyQuestList.RequestUpdateQuestRecord();
		}
	}

	private void On_BuyDog()
	{
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(5);
	}

	public void RefreshRegion(int RegionNo)
	{
		this.RegionList.GetComponent<UISearchRegionList>().RefreshRegion(RegionNo);
	}

	public void RefreshDog()
	{
		this.SetDogList();
	}

	public void CompleteSearch(int RegionNo)
	{
		this.RegionList.GetComponent<UISearchRegionList>().CompleteSearch(RegionNo);
	}

	/// <summary>
	/// Both counts are ignored; the whole dog grid is rebuilt, which already includes any added
	/// empty slots.
	/// </summary>
	public void AddEmptyInven(int CurrentInvenCount, int NewInvenCount)
	{
		this.SetDogList();
	}

	/// <summary>
	/// The first refresh comes 30 seconds after opening and then repeats every 30 seconds. It ends
	/// only when the coroutine is stopped, for example when the popup's GameObject is deactivated.
	/// </summary>
	public IEnumerator CheckDogSearchState()
	{
		yield return new WaitForSeconds(30f);
		for (;;)
		{
			this.RegionList.GetComponent<UISearchRegionList>().UpdateState();
			yield return new WaitForSeconds(30f);
		}
	}

	/// <summary>
	/// Must carry UISearchRegionList and UIPanel components; both are fetched from it on each use.
	/// </summary>
	public GameObject RegionList;

	/// <summary>
	/// Must carry UISearchDogList and UIPanel components.
	/// </summary>
	public GameObject DogList;

	private List<int> m_EnableRegionList = new List<int>();
}
