/*
 * Lists the player's daily or cumulative quests and claims their rewards through a request and
 * response with the server. Open starts a coroutine. On first use that coroutine initializes the
 * list widget behind a wait indicator. It then opens the tab chosen by m_Tab, fills the list, and
 * updates the claimable counts and "New" markers on the tab buttons. SetQuestList filters the
 * quest table against the player's quest records, puts unfinished quests ahead of finished ones,
 * and feeds the result to UIQuestItemList. A reward request sets m_Request so only one claim is in
 * flight at a time. The response arrives through Process_Packet, which waits out the loading
 * indicator, applies the reward, refreshes counts and clears m_Request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupQuest : UIEventHandler {

	/// <summary>
	/// Carries both the UIQuestItemList that renders rows and a UIPanel that SetOpenDepth stacks
	/// one level above this popup.
	/// </summary>
	public GameObject UI_QuestList;

	/// <summary>
	/// Working list rebuilt by SetQuestList: table quests that pass the current tab's filters, in
	/// table order.
	/// </summary>
	List<QuestTable.QuestInfo> m_QuestList = new List<QuestTable.QuestInfo>();
	/// <summary>
	/// Display order sent to the list widget: unfinished quests first, then finished ones.
	/// </summary>
	List<QuestTable.QuestInfo> m_QuestList2 = new List<QuestTable.QuestInfo>();
	
	/// <summary>
	/// Row whose reward is being claimed; a successful response calls CompleteReward on it. Open
	/// resets it to null.
	/// </summary>
	GameObject m_SelectObj;

	/// <summary>
	/// Selected tab: 0 shows daily quests and 1 shows total quests. Calling SetTab before Open
	/// decides which tab LoadUI opens; any other value opens with no tab selected and no list
	/// filled.
	/// </summary>
	int m_Tab;
	/// <summary>
	/// True while a reward request awaits its answer, which blocks further requests; cleared by the
	/// response, by SetRequest and by Open.
	/// </summary>
	bool m_Request = false;

	/// <summary>
	/// Public flag; when it is true, a successful reward response shows an extra notice popup and
	/// resets the flag to false.
	/// </summary>
	public bool m_IsDoubleReward = false;

	//----------------------------------------------
	protected override void Awake()
	{
		base.Awake();

		// Badges and selection marks start hidden until LoadUI computes them; the third tab button
		// is hidden outright.
		transform.FindChild("Base/Tab Button/Button01/New").gameObject.SetActive(false);
		transform.FindChild("Base/Tab Button/Button02/New").gameObject.SetActive(false);
		transform.FindChild("Base/Tab Button/Button03").gameObject.SetActive(false);
		transform.FindChild("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);
		transform.FindChild("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);
	}	

	//----------------------------------------------
	void Start()
	{
	}


	//----------------------------------------------
	public override void Initialize()
	{
		base.Initialize();
	}

	//----------------------------------------------
	public void SetTab( int Tab )
	{
		m_Tab = Tab;
	}

	public override void Open(){
		// Resets per-open state, so a request left pending from an earlier opening does not block
		// new claims.
		m_Request = false;
		m_SelectObj = null;

		StartCoroutine(LoadUI());
	}

	IEnumerator LoadUI()
	{
		// m_LoadUI comes from the base class; the list widget is initialized only once for this
		// instance.
		if(m_LoadUI == false)
		{
			m_PopupManger.Open_WaitLoading(3);
			// Waits one fixed timestep so the wait indicator can appear before the Initialize work
			// runs.
			yield return new WaitForSeconds(Time.fixedDeltaTime);

			UI_QuestList.GetComponent<UIQuestItemList>().Initialize();

			m_PopupManger.Close_WaitLoading();
			m_LoadUI = true;
		}

		// Refreshes gun-level quest progress before the lists and counts are built, so both read
		// current state.
		DataManager.Instance().m_MyQuestList.UpdateGunLvFullQuest();

		if(m_Tab == 0)
		{
			On_SelectDay();
		}
		else if(m_Tab == 1)
		{
			On_SelectTotal();
		}

		// Counts use keys 1 and 2 for the first and second buttons; for example, 3 claimable
		// rewards shows "(3)".
		transform.FindChild("Base/Tab Button/Button01/Label_Number").gameObject.GetComponent<UILabel>().text = "("+DataManager.Instance().m_MyQuestList.GetRewardEnableCount(1).ToString() + ")";
		transform.FindChild("Base/Tab Button/Button02/Label_Number").gameObject.GetComponent<UILabel>().text = "("+DataManager.Instance().m_MyQuestList.GetRewardEnableCount(2).ToString() + ")";

		SetNewAlarm();        
	}

	//----------------------------------------------
	public override void Close(){

	}

	//----------------------------------------------
	public override void SetOpenDepth( int CurrentDepth )
	{	
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// Keeps the list drawn above the popup body; for example, depth 10 gives the list depth
		// 11.
		UI_QuestList.GetComponent<UIPanel>().depth = CurrentDepth+1;
	}

	//----------------------------------------------
	void SetNewAlarm()
	{
		// Toggles each badge both ways so it disappears once a claim drops its count to 0.
		if(DataManager.Instance().m_MyQuestList.GetRewardEnableCount(1) > 0){
			transform.Find("Base/Tab Button/Button01/New").gameObject.SetActive(true);
		}else{
			transform.Find("Base/Tab Button/Button01/New").gameObject.SetActive(false);
		}
		if(DataManager.Instance().m_MyQuestList.GetRewardEnableCount(2) > 0){
			transform.Find("Base/Tab Button/Button02/New").gameObject.SetActive(true);
		}else{
			transform.Find("Base/Tab Button/Button02/New").gameObject.SetActive(false);
		}
	}

	//----------------------------------------------
	public void SetQuestList()
	{
		// Both lists are cleared on every call, so switching tabs never leaves rows from the other
		// tab.
		m_QuestList.Clear();
		m_QuestList2.Clear();

		if(m_Tab == 0)
		{
			int nQuestCount = ObjectManagerScript.QuestTableScript.GetDayQuestCount();
			for(int i = 0; i < nQuestCount; i++)
			{
				QuestTable.QuestInfo Info = ObjectManagerScript.QuestTableScript.GetDayQuestInfo(i);
				// A quest is listed only if its table entry exists and the player has a daily
				// record for it.
				if(Info != null && DataManager.Instance().m_MyQuestList.GetDailyQuestInfo(Info.QuestNo) != null){
					// Quests with RecordType 101 are hidden while IsEnterEnablePVP returns false.
					if(Info.RecordType == 101){
						if(!DataManager.Instance().m_MyPVPGameInfo.IsEnterEnablePVP()){
							continue;
						}
					}

					m_QuestList.Add(Info);
				}
			}

			// Two passes keep table order inside each group. The first pass adds quests whose
			// record is not Complete and the second adds completed ones; for example, A(done), B,
			// C(done) becomes B, A, C.
			for(int i = 0; i < m_QuestList.Count; i++)
			{
				MyQuestList.DailyQuest DailyQuest = DataManager.Instance().m_MyQuestList.GetDailyQuestInfo(m_QuestList[i].QuestNo);
				if(DailyQuest != null){
					if(DailyQuest.Complete == false){
						m_QuestList2.Add(m_QuestList[i]);
					}
				}	
			}

			for(int i = 0; i < m_QuestList.Count; i++)
			{
				MyQuestList.DailyQuest DailyQuest = DataManager.Instance().m_MyQuestList.GetDailyQuestInfo(m_QuestList[i].QuestNo);
				if(DailyQuest != null){
					if(DailyQuest.Complete == true){
						m_QuestList2.Add(m_QuestList[i]);
					}
				}					
			}
		}
		else if(m_Tab == 1)
		{
			int nQuestCount = ObjectManagerScript.QuestTableScript.GetTotalQuestCount();
			for(int i = 0; i < nQuestCount; i++)
			{
				QuestTable.QuestInfo Info = ObjectManagerScript.QuestTableScript.GetTotalQuestInfo(i);
				if(Info != null && DataManager.Instance().m_MyQuestList.GetTotalQuestInfo(Info.QuestNo) != null){
					// Quest numbers 105 through 122 inclusive are never listed on this tab, though
					// Process_QuestReward still reacts to rewards for 105 to 107.
					if(Info.QuestNo >= 105 && Info.QuestNo <= 122){
						continue;
					}

					m_QuestList.Add(Info);
				}
			}

			for(int i = 0; i < m_QuestList.Count; i++)
			{
				MyQuestList.DailyQuest DailyQuest = DataManager.Instance().m_MyQuestList.GetTotalQuestInfo(m_QuestList[i].QuestNo);
				if(DailyQuest != null){
					if(DailyQuest.Complete == false){
						// Among unfinished quests, an entry is skipped when its QuestBundle
						// matches the last entry added. Only consecutive runs collapse: unfinished
						// bundles 5, 5, 6, 5 produce rows for 5, 6, 5.
						if(m_QuestList2.Count == 0){
							m_QuestList2.Add(m_QuestList[i]);
						}else if(m_QuestList2.Count > 0){
							if(m_QuestList2[m_QuestList2.Count-1].QuestBundle == m_QuestList[i].QuestBundle){
								continue;
							}else{
								m_QuestList2.Add(m_QuestList[i]);
							}
						}
					}
				}	
			}
			
			// Completed quests are appended without bundle collapsing, so every completed step of
			// a bundle is shown.
			for(int i = 0; i < m_QuestList.Count; i++)
			{
				MyQuestList.DailyQuest DailyQuest = DataManager.Instance().m_MyQuestList.GetTotalQuestInfo(m_QuestList[i].QuestNo);
				if(DailyQuest != null){
					if(DailyQuest.Complete == true){
						m_QuestList2.Add(m_QuestList[i]);
					}
				}					
			}
		}

		int Count = m_QuestList2.Count;

		// The widget is fed in a fixed order: Init with the row count, SetType, one SetItem per
		// quest in display order, then End.
		UI_QuestList.GetComponent<UIQuestItemList>().Init( Count );
		UI_QuestList.GetComponent<UIQuestItemList>().SetType( m_Tab );

		for(int i = 0; i < Count; i++)
		{
		    UI_QuestList.GetComponent<UIQuestItemList>().SetItem( m_QuestList2[i].QuestNo );
		}

		UI_QuestList.GetComponent<UIQuestItemList>().End();
	}

	//----------------------------------------------
	public void On_Close()
	{
		//-- UI ECHO Sound --
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		//--

		if(m_LoadUI == false){
			// The close button does nothing until LoadUI has finished its first load.
			return;
		}

		m_PopupManger.ClosePopup( this.gameObject, true );

		gameObject.SetActive(false);
	}
	
	//----------------------------------------------
	public void On_Yes()
	{
		//-- UI ECHO Sound --
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		//--
		
		if(m_LoadUI == false){
			return;
		}
		
		// Behaves the same as On_Close.
		m_PopupManger.ClosePopup( this.gameObject, true );

		gameObject.SetActive(false);
	}
	
	//----------------------------------------------
	public void On_SelectDay()
	{
		//-- UI ECHO Sound --
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		//--

		transform.FindChild("Base/Tab Button/Button01/Selected").gameObject.SetActive(true);
		transform.FindChild("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);
		// m_Tab must be set before SetQuestList, which reads it to choose the source table.
		m_Tab = 0;

		SetQuestList();

		// Both tabs hide Event_Label and show Reset_Label.
		transform.FindChild("Base/Event_Label").gameObject.SetActive(false);
		transform.FindChild("Base/Reset_Label").gameObject.SetActive(true);
	}
	
	//----------------------------------------------
	public void On_SelectTotal()
	{
		//-- UI ECHO Sound --
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		//--

		transform.FindChild("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);
		transform.FindChild("Base/Tab Button/Button02/Selected").gameObject.SetActive(true);
		m_Tab = 1;
		
		SetQuestList();

		transform.FindChild("Base/Event_Label").gameObject.SetActive(false);
		transform.FindChild("Base/Reset_Label").gameObject.SetActive(true);
	}
	
	//----------------------------------------------
	public void On_SelectEvent()
	{
	}

	//----------------------------------------------
	public void SelectQuestItem( GameObject obj )
	{
		// Only records the row; GetQuestItem returns it.
		m_SelectObj = obj;
	}

	//----------------------------------------------
	public GameObject GetQuestItem()
	{
		return m_SelectObj;
	}
	
	//----------------------------------------------
	public void RequestQuestReward(GameObject obj, int Type, int QuestNo)
	{
		// Allows one claim at a time; calls made while m_Request is true are ignored.
		if(m_Request == true)
			return;		

		m_SelectObj = obj;

		m_Request = true;
		// SetRequest is handed to the wait indicator as its callback; it clears m_Request.
		CSDataProcessor.Instance().RequestQuestReward( Type, QuestNo );

		m_PopupManger.Open_WaitLoading(2, true, SetRequest);
	}

	//----------------------------------------------
	public void RequestQuestRewardDouble(GameObject obj, int Type, int QuestNo)
	{
		if(m_Request == true)
			return;		
		
		m_SelectObj = obj;
		
		m_Request = true;
		// Opens no wait indicator, unlike the single-reward path. m_Request is cleared by the
		// response, by SetRequest or by the next Open.
		CSDataProcessor.Instance().RequestQuestRewardDouble( Type, QuestNo);
	}

	//----------------------------------------------
	public override void Process_Packet( RecvPacket packet )
	{		
		// Runs as a coroutine so applying the reward can wait for the loading indicator.
		StartCoroutine(Process_Packet2(packet));
	}

	IEnumerator Process_Packet2( RecvPacket packet )
	{
		// Only quest reward responses are handled; other packets are ignored.
		if( packet.GetPacketCommand() == EPacketNum.S2C_QUEST_REWARD_RES )
		{
			// Close_WaitLoading returns a remaining time, which is waited out before the reward is
			// applied.
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);
			Process_QuestReward( packet );
		}
	}

	//----------------------------------------------
	void Process_QuestReward( RecvPacket packet )
	{
		// Fields are read in sequence: result, then on success the type, the quest number and the
		// item data consumed by Process_ItemInfo. The read order must match the packet.
		int Result = int.Parse( packet.Read() );
		if( Result == 1)
		{
			int Type = int.Parse ( packet.Read() );
			int QuestNo = int.Parse( packet.Read() );

			ItemDataParsor ItemData = new ItemDataParsor();
			ItemData.Process_ItemInfo( packet, true );

			// Type 0 completes a daily quest and type 1 a total quest. Other types skip the record
			// update but still refresh items and UI.
			if(Type == 0)
			{
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.CompleteDailyQuest( QuestNo );

				// Accumulation events fire when the daily completion count is exactly 3 or 5. A
				// separate event fires when all daily quests are complete, which can happen on the
				// same claim.
				if(GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.GetCompleteDailyQuestCount() == 3)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Day_3");
				}
				else if(GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.GetCompleteDailyQuestCount() == 5)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Day_5");
				}

				if(GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.IsAllCompleteDailyQuest())
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Day_Complete");
				}
			}
			else if(Type == 1)
			{
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.CompleteTotalQuest( QuestNo );

				// Listed total quest numbers map to fixed event names; other numbers send no
				// event.
				if(QuestNo == 101)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Total_Z_5000");
				}
				else if(QuestNo == 102)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Total_Z_10000");
				}
				else if(QuestNo == 103)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Total_Z_20000");
				}
				else if(QuestNo == 104)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Total_Z_50000");
				}
                else if (QuestNo == 105)
                {
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Perf_Act1");
                }
                else if (QuestNo == 106)
                {
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Perf_Act2");
                }
                else if (QuestNo == 107)
                {
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Perf_Act3");
                }
				else if(QuestNo == 177)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Limit_D_1");
				}
				else if(QuestNo == 179)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Limit_SMG_1");
				}
				else if(QuestNo == 180)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Limit_AR_1");
				}
				else if(QuestNo == 181)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Limit_SG_1");
				}
				else if(QuestNo == 182)
				{
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Quest_Limit_SR_1");
				}
			}

			// The row is updated only if one was recorded by a request or by SelectQuestItem.
			if(m_SelectObj != null)
				m_SelectObj.GetComponent<UIQuestItem>().CompleteReward();
		
			// The first parsed reward item decides the follow-up popup. WEAPON opens the box popup
			// with the item data, WEAPON_BOX opens a basic popup with localized texts, and other
			// types open none.
			if(ItemData.GetItemInfo(0).Type == CommonDefine.ItemTypeDef.WEAPON)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen( ItemData, 0);
			}
			else if(ItemData.GetItemInfo(0).Type == CommonDefine.ItemTypeDef.WEAPON_BOX)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01( LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25263), null);	
			}
		
			// The main top bar's quest status is refreshed only while that panel is active.
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.activeSelf == true)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetQuestStatus();

			// Counts are recomputed after the quest record changed, so the claimed reward no
			// longer counts.
			transform.FindChild("Base/Tab Button/Button01/Label_Number").gameObject.GetComponent<UILabel>().text = "("+DataManager.Instance().m_MyQuestList.GetRewardEnableCount(1).ToString() + ")";
			transform.FindChild("Base/Tab Button/Button02/Label_Number").gameObject.GetComponent<UILabel>().text = "("+DataManager.Instance().m_MyQuestList.GetRewardEnableCount(2).ToString() + ")";

			SetNewAlarm();

			if( m_IsDoubleReward )
			{
				m_IsDoubleReward = false;
				// The popup texts are passed as literal strings here rather than looked up through
				// LocalizationTable.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01("알림", "2배의 보상을 획득 하셨습니다.", null);
			}
		}
		else
		{
			// Any result other than 1 is passed to the error popup as its code.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError( Result );
		}

		// Cleared on both success and failure so the next claim can proceed.
		m_Request = false;
	}
	/// <summary>
	/// Callback for the wait indicator; it ignores Success and always clears m_Request.
	/// </summary>
	public void SetRequest(bool Success)
	{
		m_Request = false;
	}
}
