/*
 * Holds the player's quest state for three families, daily, cumulative total and event, each as
 * per-quest entries keyed by quest number plus per-QuestType progress records. SetQuestStatus
 * stores bitmasks that say which table quests are in use and which are completed, then rebuilds
 * the entry dictionaries from the quest table, reading progress from the record dictionaries, so
 * records must be loaded before it runs. During play, RunQuestDayRecord adds to backup copies of
 * the records, and RequestUpdateQuestRecord sends the backup-minus-base differences through
 * CSDataProcessor. RefreshRecord, RefreshEventQuestInfo and the Update*Quest helpers re-sync
 * entries and queue quest numbers whose target was just crossed into m_CompleteQuestNo.
 * GetIsPrevQuestComplete reads that queue until ClearCompleteQuestCount empties it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyQuestList : BaseObject
{	
	/// <summary>
	/// Bitmasks of quests in use. A daily quest uses bit QuestNo of m_UseQuestDay. A total quest
	/// uses offset QuestNo-100, split over three longs: 0-31, 32-63, and 64 and up, each rebased to
	/// start at bit 0. An event quest uses bit QuestNo-200.
	/// </summary>
	private int m_UseQuestDay;
	private long m_UseQuestTotal1;
	private long m_UseQuestTotal2;
	private long m_UseQuestTotal3;
	private int m_UseQuestEvent;
	
	/// <summary>
	/// Completion bitmasks with the same layout as the in-use masks above. For example, total quest
	/// 135 has offset 35 and lives at bit 3 of m_QuestTotal2. The Complete*Quest methods add bits
	/// here, so a later refresh reads the quest as complete.
	/// </summary>
	private int m_QuestDay;
	private long m_QuestTotal1;
	private long m_QuestTotal2;
	private long m_QuestTotal3;
	private int m_QuestEvent;
	
	/// <summary>
	/// Entries keyed by quest number for the daily, total and event families. Each entry holds a
	/// copy of its record value in Record2, taken when the entry is built or updated, not a live
	/// link to the record dictionaries.
	/// </summary>
	private Dictionary<int,DailyQuest> m_DayQuestList = 		new Dictionary<int, DailyQuest>();
	private Dictionary<int,DailyQuest> m_TotalQuestList = 		new Dictionary<int, DailyQuest>();
	private Dictionary<int,DailyQuest> m_EventQuestList = 		new Dictionary<int, DailyQuest>();
	
	//퀘스트 일별 카운트 리스트
	private Dictionary<QuestType,QuestRecord> 	m_QuestDayRecordList = 		new Dictionary<QuestType, QuestRecord>();
	//퀘스트 총합 리스트
	private Dictionary<QuestType,QuestRecord> 	m_QuestTotalRecordList = 	new Dictionary<QuestType, QuestRecord>();
	//퀘스트 이벤트 리스트
	private Dictionary<QuestType,QuestRecord> 	m_QuestEventRecordList = 	new Dictionary<QuestType, QuestRecord>();
	
	//인터넷 연결이 끊어져도 리스트를 저장하기 위해 백업 리스트 Refresh Record 때문
	private Dictionary<QuestType,QuestRecord> 	m_TempQuestDayRecordList = 		new Dictionary<QuestType, QuestRecord>();
	/// <summary>
	/// Each backup starts equal to its base record, and only the backup grows through
	/// RunQuestDayRecord. RequestUpdateQuestRecord sends backup minus base, so the gap between the
	/// two is the unsent progress.
	/// </summary>
	private Dictionary<QuestType,QuestRecord> 	m_TempQuestTotalRecordList = 	new Dictionary<QuestType, QuestRecord>();
	
	//이벤트
	private Dictionary<EventType,EvenetRecord> 	m_QuestNewEventRecordList = 	new Dictionary<EventType, EvenetRecord>();
	
	//update quest record sent 
	private List<QuestRecord> 	m_SendDayRecord = 	new List<QuestRecord>();
	/// <summary>
	/// These lists are reused across requests. They are filled and handed to CSDataProcessor, then
	/// cleared only at the start of the next RequestUpdateQuestRecord.
	/// </summary>
	private List<QuestRecord> 	m_SendTotalRecord = new List<QuestRecord>();
	private List<EvenetRecord> 	m_SendEventRecord = new List<EvenetRecord>();
	
	//complete quest list
	private List<int> m_CompleteQuestNo = new List<int>();
	
	public MyQuestList()
	{
		Awake();
	}
	
	
	/// <summary>
	/// The finalizer repeats the first half of InitQuestList: every entry in the three entry
	/// dictionaries has its Record2 passed to RemoveValue and then set to null.
	/// </summary>
	~MyQuestList()
	{
		foreach(KeyValuePair<int,DailyQuest> pair in m_DayQuestList)
		{
			pair.Value.Record2.RemoveValue();
			pair.Value.Record2 = null;
		}
		foreach(KeyValuePair<int,DailyQuest> pair in m_TotalQuestList)
		{
			pair.Value.Record2.RemoveValue();
			pair.Value.Record2 = null;
		}
		foreach(KeyValuePair<int,DailyQuest> pair in m_EventQuestList)
		{
			pair.Value.Record2.RemoveValue();
			pair.Value.Record2 = null;
		}
	}
	
	/// <summary>
	/// This method releases each entry's Record2 before clearing the dictionaries. It also clears
	/// all record, backup and send lists. The in-use and completion bitmasks and m_CompleteQuestNo
	/// are left as they are.
	/// </summary>
	public void InitQuestList()
	{
		foreach(KeyValuePair<int,DailyQuest> pair in m_DayQuestList)
		{
			pair.Value.Record2.RemoveValue();
			pair.Value.Record2 = null;
		}
		foreach(KeyValuePair<int,DailyQuest> pair in m_TotalQuestList)
		{
			pair.Value.Record2.RemoveValue();
			pair.Value.Record2 = null;
		}
		foreach(KeyValuePair<int,DailyQuest> pair in m_EventQuestList)
		{
			pair.Value.Record2.RemoveValue();
			pair.Value.Record2 = null;
		}
		
		m_DayQuestList.Clear();
		m_TotalQuestList.Clear();
		m_EventQuestList.Clear();
		m_QuestDayRecordList.Clear();
		m_QuestTotalRecordList.Clear();
		m_QuestEventRecordList.Clear();
		m_QuestNewEventRecordList.Clear();
		m_TempQuestDayRecordList.Clear();
		m_TempQuestTotalRecordList.Clear();
		
		m_SendDayRecord.Clear();
		m_SendTotalRecord.Clear();
		m_SendEventRecord.Clear();
	}
	
	/// <summary>
	/// Base and backup are cleared together because AddQuestDayRecord uses Dictionary.Add on both.
	/// Adding any type that is still present would throw an ArgumentException.
	/// </summary>
	public void InitQuestDayRecord()
	{
		m_QuestDayRecordList.Clear();
		m_TempQuestDayRecordList.Clear();
	}
	
	/// <summary>
	/// Clears total base and backup together so AddQuestTotalRecord can re-add every type.
	/// </summary>
	public void InitQuestTotalRecord()
	{
		m_QuestTotalRecordList.Clear();
		m_TempQuestTotalRecordList.Clear();
	}
	/// <summary>
	/// RequestUpdateQuestRecord calls this right after copying the new-event counts for sending. As
	/// a result, each counted event goes out in exactly one request.
	/// </summary>
	public void InitQuestNewEvnetRecord()
	{
		m_QuestNewEventRecordList.Clear();
	}
	
		
	//---------------퀘스트 데이리리스트 관련-----------------//
	public void AddDailyQuestItem(int QuestNo,int QuestType, int Record,bool Complete)
	{
		// Dictionary.Add throws if QuestNo already has an entry. SetQuestStatus clears the
		// dictionary first, and the Update*Quest helpers check ContainsKey before choosing Add or
		// Update.
		DailyQuest pQuestInfo = new DailyQuest();
		
		pQuestInfo.QuestNo = QuestNo;
		pQuestInfo.QuestType = QuestType;
		pQuestInfo.Record2 = new MyVar_int();
		pQuestInfo.Record2.MyVar = Record;
		pQuestInfo.Complete = Complete;
		
		m_DayQuestList.Add(QuestNo,pQuestInfo);
	}
	
	/// <summary>
	/// Unknown quest numbers are ignored. The stored value and flag are overwritten, and an
	/// incomplete quest is queued only when this update crosses its table target. With a target of
	/// 30, old 25 and new 31 queue it, while old 31 and new 40 do not, so a steady rise is reported
	/// once.
	/// </summary>
	public void UpdateDailyQuestItem(int QuestNo, int Record,bool Complete)
	{
		if(m_DayQuestList.ContainsKey(QuestNo))
		{
			int nOldRecord = m_DayQuestList[QuestNo].Record2.MyVar;
			m_DayQuestList[QuestNo].Record2.MyVar = Record;
			m_DayQuestList[QuestNo].Complete = Complete;
			if(!Complete)
			{
				QuestTable.QuestInfo QuestInfo = ObjectManagerScript.QuestTableScript.GetDayQuestInfoByQuestNo(QuestNo);
				if(QuestInfo != null)
				{
					//퀘스트 조건도 만족했고 잠금 보상미션중 순서에 안맞는 보상미션은 클리어하지 않았다고 가정.
					//완료 가능한 퀘스트
					if(nOldRecord < QuestInfo.Record && QuestInfo.Record <= Record)
					{
						m_CompleteQuestNo.Add(QuestNo);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the live entry, so callers that change it change this list. Returns null when the
	/// quest is not in use.
	/// </summary>
	public DailyQuest GetDailyQuestInfo(int QuestNo)
	{
		if(m_DayQuestList.ContainsKey(QuestNo))
			return m_DayQuestList[QuestNo];
		return null;
	}
	
	//---------------퀘스트 토탈리스트 관련-----------------//
	public void AddTotalQuestItem(int QuestNo,int QuestType, int Record,bool Complete)
	{
		// Same construction as AddDailyQuestItem, but into the total dictionary; Add throws on a
		// duplicate quest number.
		DailyQuest pQuestInfo = new DailyQuest();
		
		pQuestInfo.QuestNo = QuestNo;
		pQuestInfo.QuestType = QuestType;
		pQuestInfo.Record2 = new MyVar_int();
		pQuestInfo.Record2.MyVar = Record;
		pQuestInfo.Complete = Complete;
		
		m_TotalQuestList.Add(QuestNo,pQuestInfo);
	}
	
	/// <summary>
	/// Uses the same crossing test as the daily version, plus an ordering rule. The quest is queued
	/// only if quest number QuestNo-1 is in the same QuestBundle, has reached its own target and is
	/// marked complete. If either the previous table row or its entry is missing, the quest is
	/// queued without that check.
	/// </summary>
	public void UpdateTotalQuestItem(int QuestNo, int Record,bool Complete)
	{
		if(m_TotalQuestList.ContainsKey(QuestNo))
		{
			int nOldRecord = m_TotalQuestList[QuestNo].Record2.MyVar;
			m_TotalQuestList[QuestNo].Record2.MyVar = Record;
			m_TotalQuestList[QuestNo].Complete = Complete;
			if(!Complete)
			{
				QuestTable.QuestInfo QuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(QuestNo);
				if(QuestInfo != null)
				{
					//퀘스트 조건도 만족했고 잠금 보상미션중 순서에 안맞는 보상미션은 클리어하지 않았다고 가정.
					//완료 가능한 퀘스트
					if(nOldRecord < QuestInfo.Record && QuestInfo.Record <= Record)
					{
						QuestTable.QuestInfo PrevQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(QuestInfo.QuestNo-1);
						// The previous entry is read through the DataManager singleton's list
						// rather than this instance, so both must be the same object for the check
						// to see this list's state.
						MyQuestList.DailyQuest PrevDailyQuestInfo = DataManager.Instance().m_MyQuestList.GetTotalQuestInfo(QuestInfo.QuestNo-1);
						if(PrevQuestInfo!= null && PrevDailyQuestInfo != null)
						{
							if(PrevQuestInfo.QuestBundle == QuestInfo.QuestBundle && PrevQuestInfo.Record <= PrevDailyQuestInfo.Record2.MyVar && PrevDailyQuestInfo.Complete == true)
							{
								m_CompleteQuestNo.Add(QuestNo);
							}
						}
						else
						{
							m_CompleteQuestNo.Add(QuestNo);
						}
					}
				}
			}
			else
			{
				// For a completed quest with a table row, specific quest numbers unlock a matching
				// achievement on the GameAchievementManager of the object named "Game". Other
				// numbers do nothing. This runs on every update that passes Complete as true, not
				// only the first, so the same unlock can be requested repeatedly.
				QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(QuestNo);
				if(pQuestInfo != null)
				{
					switch(QuestNo)
					{
					case 100:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Liberate_1000_Zombies);
						break;
					case 101:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Liberate_5000_Zombies);
						break;
					case 102:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Liberate_10000_Zombies);
						break;
					case 103:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Liberate_20000_Zombies);
						break;
					case 104:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Liberate_50000_Zombies);
						break;
					case 105:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Receive_A_Perfect_Score_For_Chapter1);
						break;
					case 106:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Receive_A_Perfect_Score_For_Chapter2);
						break;
					case 107:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Receive_A_Perfect_Score_For_Chapter3);
						break;
					case 132:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Reach_LV_30_On_Raymond);
						break;
					case 133:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Reach_LV_30_On_Kali);
						break;
					case 141:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Accumulate_LV_15_On_A_1Star_Weapon);
						break;
					case 142:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Accumulate_LV_15_On_A_2Star_Weapon);
						break;
					case 143:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Accumulate_LV_15_On_A_3Star_Weapon);
						break;
					case 144:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Accumulate_LV_15_On_A_4Star_Weapon);
						break;
					case 148:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Succeed_In_10_Host_Hunts);
						break;
					case 149:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Succeed_In_30_Host_Hunts);
						break;
					case 150:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Succeed_In_50_Host_Hunts);
						break;
					case 151:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Succeed_In_100_Host_Hunts);
						break;
					case 152:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Succeed_In_200_Host_Hunts);
						break;
					case 174:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Achieve_A_46_Hit_Combo_On_A_Jumping_Ramp);
						break;
					case 175:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Achieve_A_56_Hit_Combo_On_A_Jumping_Ramp);
						break;
					case 176:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Achieve_A_60_Hit_Combo_On_A_Jumping_Ramp);
						break;
					case 177:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Limit_Break_1_Of_Your_Weapons);
						break;
					case 183:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Achieve_3_Limit_Break);
						break;
					case 184:
						GameObject.Find("Game").GetComponent<GameAchievementManager>().UnlockAchievement(GameAchievementManager.AchievementType.Achieve_5_Limit_Break);
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns null when the quest number has no total entry, such as an unused quest.
	/// </summary>
	public DailyQuest GetTotalQuestInfo(int QuestNo)
	{
		if(m_TotalQuestList.ContainsKey(QuestNo))
			return m_TotalQuestList[QuestNo];
		return null;
	}
	
	/// <summary>
	/// Marks the entry complete if it exists and adds bit QuestNo % 32 to m_QuestDay. For example,
	/// quest 3 adds 8, so later refreshes read it as complete even if the entry is rebuilt.
	/// </summary>
	public void CompleteDailyQuest(int QuestNo)
	{
		if(m_DayQuestList.ContainsKey(QuestNo))
	        m_DayQuestList[QuestNo].Complete = true;
		
		m_QuestDay += 1 << (QuestNo % 32);
	}
	
	/// <summary>
	/// Scans every entry without stopping early. An empty dictionary yields true.
	/// </summary>
	public bool IsAllCompleteDailyQuest()
	{
		bool bAllComplete = true;
		foreach(KeyValuePair<int,DailyQuest> pair in m_DayQuestList)
		{
			if(!pair.Value.Complete)
			{
				bAllComplete = false;
			}
		}
		return bAllComplete;
	}
	
	/// <summary>
	/// Counts entries flagged complete; daily quests that are not in use have no entry and are not
	/// counted.
	/// </summary>
	public int GetCompleteDailyQuestCount()
	{
		int nCompleteCount = 0;
		foreach(KeyValuePair<int,DailyQuest> pair in m_DayQuestList)
		{
			if(pair.Value.Complete)
			{
				nCompleteCount++;
			}
		}
		return nCompleteCount;
	}
	
	/// <summary>
	/// The quest number is turned into an offset from 100, and that offset chooses which of the
	/// three completion longs receives the bit. For example, quest 135 has offset 35, so 1 &lt;&lt;
	/// 3 = 8 is added to m_QuestTotal2, and quest 170 adds 1 &lt;&lt; 6 to m_QuestTotal3.
	/// </summary>
	public void CompleteTotalQuest(int QuestNo)
	{
		if(m_TotalQuestList.ContainsKey(QuestNo))
	        m_TotalQuestList[QuestNo].Complete = true;
		
		QuestNo -= 100;
		if(QuestNo < 32)
		{
			m_QuestTotal1 += 1 << (QuestNo % 32);
		}
		else if(QuestNo < 64)
		{
			m_QuestTotal2 += 1 << ((QuestNo - 32) % 32);
		}
		else
		{
			m_QuestTotal3 += 1 << ((QuestNo - 64) % 32);
		}
	}
	
	/// <summary>
	/// Stores all ten masks and rebuilds the three entry dictionaries from the quest table.
	/// Progress comes from the record dictionaries at call time, and a missing record gives 0.
	/// Entries are created through Add*QuestItem, so no crossing checks run and m_CompleteQuestNo
	/// is not touched.
	/// </summary>
	public void SetQuestStatus	(int UseQuestDay, long UseQuestTotal1, long UseQuestTotal2,long UseQuestTotal3, int UseQuestEvent
								,int QuestDay,long QuestTotal1,long QuestTotal2,long QuestTotal3,int QuestEvent
								)
	{
		m_UseQuestDay = UseQuestDay;
		m_UseQuestTotal1 = UseQuestTotal1;
		m_UseQuestTotal2 = UseQuestTotal2;
		m_UseQuestTotal3 = UseQuestTotal3;
		m_UseQuestEvent = UseQuestEvent;
		
		m_QuestDay = QuestDay;
		m_QuestTotal1 = QuestTotal1;
		m_QuestTotal2 = QuestTotal2;
		m_QuestTotal3 = QuestTotal3;
		m_QuestEvent = QuestEvent;
		
		// The day, total and event lists are rebuilt here.
		m_DayQuestList.Clear();
		m_TotalQuestList.Clear();
		m_EventQuestList.Clear();

		// One entry is made per daily table row whose bit is set in m_UseQuestDay; rows that are
		// not in use get no entry.
		int nCount = ObjectManagerScript.QuestTableScript.GetDayQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetDayQuestInfo(i);
			// The daily bit index is the raw quest number. For example, quest 3 tests mask value
			// 8.
			if(pQuestInfo != null && (m_UseQuestDay & 1<<(pQuestInfo.QuestNo)) > 0)//쿼스트를 사용한다
			{
				QuestRecord Record = GetQuestDayRecord((QuestType)pQuestInfo.RecordType);
				int RecordValue = 0;
				if(Record != null)
				{
					RecordValue = Record.Record;
				}
				bool Complete = false;
				if((m_QuestDay & 1<<(pQuestInfo.QuestNo)) > 0)//쿼스트를 완료
				{
					Complete = true;
				}
				
				AddDailyQuestItem(pQuestInfo.QuestNo,pQuestInfo.RecordType,RecordValue,Complete);
			}
		}
		
		nCount = ObjectManagerScript.QuestTableScript.GetTotalQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfo(i);
			if(pQuestInfo != null)
			{
				bool UseQuest = false;
				int QuestNo = pQuestInfo.QuestNo - 100;
				// nBit is a long, so the shifted bit stays within the 64-bit mask. For example,
				// quest 170 has offset 70 and tests bit 6 of m_UseQuestTotal3.
				long nBit = 1L;
				if(QuestNo < 32)
				{
					if((m_UseQuestTotal1 & nBit<<(QuestNo)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if(QuestNo < 64)
				{
					if((m_UseQuestTotal2 & nBit<<(QuestNo-32)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if((m_UseQuestTotal3 & nBit<<(QuestNo-64)) > 0)//쿼스트를 사용한다
				{
					UseQuest = true;
				}
				
				if(UseQuest)
				{
					// The record is looked up by the table's RecordType, so several quests that
					// share a record type all start from the same progress value.
					QuestRecord Record = GetQuestTotalRecord((QuestType)pQuestInfo.RecordType);
					int RecordValue = 0;
					if(Record != null)
					{
						RecordValue = Record.Record;
					}
					bool Complete = false;
					if(QuestNo < 32)
					{
						if((m_QuestTotal1 & nBit<<(QuestNo)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if(QuestNo < 64)
					{
						if((m_QuestTotal2 & nBit<<(QuestNo-32)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if((m_QuestTotal3 & nBit<<(QuestNo-64)) > 0)//쿼스트를 완료
					{
						Complete = true;
					}
					
					AddTotalQuestItem(pQuestInfo.QuestNo,pQuestInfo.RecordType,RecordValue,Complete);
				}
			}
		}
		
		nCount = ObjectManagerScript.QuestTableScript.GetEventQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetEventQuestInfo(i);
			if(pQuestInfo != null)
			{
				// Event quests follow the same offset scheme, with the offset taken from 200. This
				// loop populates m_EventQuestList, which was cleared above.
				int nQuestNo = pQuestInfo.QuestNo - 200;
				if((m_UseQuestEvent & 1<<(nQuestNo)) > 0)//쿼스트를 사용한다
				{
					QuestRecord Record = GetQuestEventRecord((QuestType)pQuestInfo.RecordType);
					int RecordValue = 0;
					if(Record != null)
					{
						RecordValue = Record.Record;
					}
					bool Complete = false;
					if((m_QuestEvent & 1<<(nQuestNo)) > 0)//쿼스트를 완료
					{
						Complete = true;
					}
					
					AddEventQuestItem(pQuestInfo.QuestNo,pQuestInfo.RecordType,RecordValue,Complete);
				}
			}
		}
	}
	//--------------퀘스트 리스트 리프레시-------------//
	public void RefreshRecord()
	{
		//퀘스트 리프레시
		int nCount = ObjectManagerScript.QuestTableScript.GetDayQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			// This uses the same inputs as SetQuestStatus but goes through Update*QuestItem, so
			// existing entries keep their identity and newly crossed targets are queued. Quests
			// without an entry are skipped, and event quests are handled by RefreshEventQuestInfo
			// instead.
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetDayQuestInfo(i);
			if(pQuestInfo != null && (m_UseQuestDay & 1<<(pQuestInfo.QuestNo)) > 0)//쿼스트를 사용한다
			{
				QuestRecord Record = GetQuestDayRecord((QuestType)pQuestInfo.RecordType);
				int RecordValue = 0;
				if(Record != null)
				{
					RecordValue = Record.Record;
				}
				bool Complete = false;
				if((m_QuestDay & 1<<(pQuestInfo.QuestNo)) > 0)//쿼스트를 완료
				{
					Complete = true;
				}
				
				UpdateDailyQuestItem(pQuestInfo.QuestNo,RecordValue,Complete);
			}
		}
		
		nCount = ObjectManagerScript.QuestTableScript.GetTotalQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfo(i);
			if(pQuestInfo != null)
			{
				bool UseQuest = false;
				int QuestNo = pQuestInfo.QuestNo - 100;
				if(QuestNo < 32)
				{
					if((m_UseQuestTotal1 & 1<<(QuestNo)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if(QuestNo < 64)
				{
					if((m_UseQuestTotal2 & 1<<(QuestNo-32)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if((m_UseQuestTotal3 & 1<<(QuestNo-64)) > 0)//쿼스트를 사용한다
				{
					UseQuest = true;
				}
				
				if(UseQuest)
				{
					QuestRecord Record = GetQuestTotalRecord((QuestType)pQuestInfo.RecordType);
					int RecordValue = 0;
					if(Record != null)
					{
						RecordValue = Record.Record;
					}
					bool Complete = false;
					if(QuestNo < 32)
					{
						if((m_QuestTotal1 & 1<<(QuestNo)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if(QuestNo < 64)
					{
						if((m_QuestTotal2 & 1<<(QuestNo-32)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if((m_QuestTotal3 & 1<<(QuestNo-64)) > 0)//쿼스트를 완료
					{
						Complete = true;
					}
					
					// Each in-use total quest passes through the bundle-ordering check in
					// UpdateTotalQuestItem before it can be queued.
					UpdateTotalQuestItem(pQuestInfo.QuestNo,RecordValue,Complete);
				}
			}
		}
	}
			
	//---------------퀘스트 데이레코드 관련-----------------//
	public void AddQuestDayRecord(QuestType Type,int Record)
	{
		// Two separate QuestRecord objects are created so the backup can diverge from the base.
		// Both Adds throw if the type is already present, which is why InitQuestDayRecord must run
		// before reloading.
		QuestRecord pQuestRecord = new QuestRecord();
		pQuestRecord.Record = Record;
		pQuestRecord.Type = (int)Type;
		
		m_QuestDayRecordList.Add(Type,pQuestRecord);
		//백업 리스트
		QuestRecord pTempQuestRecord = new QuestRecord();
		pTempQuestRecord.Record = Record;
		pTempQuestRecord.Type = (int)Type;
		
		m_TempQuestDayRecordList.Add(Type,pTempQuestRecord);
	}
	
	/// <summary>
	/// Adds only to the base record and leaves the backup alone, which narrows the pending gap.
	/// With base 10 and backup 15, adding 5 makes base 15, and the next request sends nothing for
	/// that type. Unknown types are ignored.
	/// </summary>
	public void UpdateQuestDayRecord(QuestType Type,int Record)
	{
		if(m_QuestDayRecordList.ContainsKey(Type))
	        m_QuestDayRecordList[Type].Record += Record;
	}
	
	/// <summary>
	/// Returns the live base record object, or null if the type was never added.
	/// </summary>
	public QuestRecord GetQuestDayRecord(QuestType Type)
	{
		if(m_QuestDayRecordList.ContainsKey(Type))
			return 	(m_QuestDayRecordList[Type]);
		return null;
	}

	/// <summary>
	/// Clears the daily completion mask and zeroes every base and backup value while keeping the
	/// keys. The in-use mask and the entries are unchanged until the next RefreshRecord or
	/// SetQuestStatus.
	/// </summary>
	public void UpdateQuestDayReset()
	{
		m_QuestDay = 0;
		foreach(KeyValuePair<QuestType,QuestRecord> pair in m_QuestDayRecordList)
	    {
			pair.Value.Record = 0;
		}
		
		foreach(KeyValuePair<QuestType,QuestRecord> pair in m_TempQuestDayRecordList)
	    {
			pair.Value.Record = 0;
		}
	}
	
	/// <summary>
	/// Guarantees that these three types have a base and a backup, set to 0 when missing. Without
	/// them, RunQuestDayRecord would drop progress for them, because it only adds to types already
	/// present.
	/// </summary>
	public void EndQuestDayRecord()
	{
		if(!m_QuestDayRecordList.ContainsKey(QuestType.EKill_Host))
		{
			AddQuestDayRecord(QuestType.EKill_Host,0);
		}
		if(!m_QuestDayRecordList.ContainsKey(QuestType.ESearchDog_All))
		{
			AddQuestDayRecord(QuestType.ESearchDog_All,0);
		}
		if(!m_QuestDayRecordList.ContainsKey(QuestType.EPVPPlay))
		{
			AddQuestDayRecord(QuestType.EPVPPlay,0);
		}
	}
	//---------------퀘스트 토탈레코드 관련-----------------//
	public void AddQuestTotalRecord(QuestType Type,int Record)
	{
		// Total counterpart of AddQuestDayRecord: separate base and backup objects, and
		// Dictionary.Add throws on a duplicate type.
		QuestRecord pQuestRecord = new QuestRecord();
		pQuestRecord.Record = Record;
		pQuestRecord.Type = (int)Type;
		
		m_QuestTotalRecordList.Add(Type,pQuestRecord);
		//백업 리스트
		QuestRecord pTempQuestRecord = new QuestRecord();
		pTempQuestRecord.Record = Record;
		pTempQuestRecord.Type = (int)Type;
		
		m_TempQuestTotalRecordList.Add(Type,pTempQuestRecord);
	}
	
	/// <summary>
	/// Stores a new-event count with no backup; Add throws if the type is already present.
	/// </summary>
	public void AddQuestNewEvnetRecord(EventType Type,int Record)
	{
		EvenetRecord pQuestRecord = new EvenetRecord();
		pQuestRecord.Record = Record;
		pQuestRecord.Type = (int)Type;
		
		m_QuestNewEventRecordList.Add(Type,pQuestRecord);
	}
	
	/// <summary>
	/// An existing type grows by Record. A type seen for the first time is stored as 1 whatever
	/// Record is. For example, Record 3 on a missing type stores 1, and a second call with 3 makes
	/// it 4.
	/// </summary>
	public void UpdateQuestNewEventRecord(EventType Type,int Record)
	{
		if(m_QuestNewEventRecordList.ContainsKey(Type))
		{
	        m_QuestNewEventRecordList[Type].Record += Record;
		}
		else
		{
			EvenetRecord pQuestRecord = new EvenetRecord();
			pQuestRecord.Record = 1;
			pQuestRecord.Type = (int)Type;
			
			m_QuestNewEventRecordList.Add(Type,pQuestRecord);
		}
	}
	
	/// <summary>
	/// Adds to the base total record only, narrowing the pending gap the same way
	/// UpdateQuestDayRecord does; unknown types are ignored.
	/// </summary>
	public void UpdateQuestTotalRecord(QuestType Type,int Record)
	{
		if(m_QuestTotalRecordList.ContainsKey(Type))
	        m_QuestTotalRecordList[Type].Record += Record;
	}
	
	/// <summary>
	/// Returns the live base total record object, or null if the type was never added.
	/// </summary>
	public QuestRecord GetQuestTotalRecord(QuestType Type)
	{
		if(m_QuestTotalRecordList.ContainsKey(Type))
			return 	(m_QuestTotalRecordList[Type]);
		return null;
	}
	
	/// <summary>
	/// Fills in zeroed base and backup total records for any missing type in these ranges. That
	/// covers EKill_Host, search regions 53-57, 64-71 (zombie kills and jump combos) and 77-86
	/// (transcend tries), up to 24 types. ESearchDog_All (52) is not part of these loops.
	/// </summary>
	public void EndQuestTotalRecord()
	{
		if(!m_QuestTotalRecordList.ContainsKey(QuestType.EKill_Host))
		{
			AddQuestTotalRecord(QuestType.EKill_Host,0);
		}
		for(int i = (int)QuestType.ESearchDog_Region01; i<(int)QuestType.ESearchDog_Region05+1;++i)
		{
			if(!m_QuestTotalRecordList.ContainsKey((QuestType)i))
			{
				AddQuestTotalRecord((QuestType)i,0);
			}
		}
		for(int i = (int)QuestType.EZombieKill_Footballer; i<(int)QuestType.EJump_Combo3+1;++i)
		{
			if(!m_QuestTotalRecordList.ContainsKey((QuestType)i))
			{
				AddQuestTotalRecord((QuestType)i,0);
			}
		}
		for(int i = (int)QuestType.ETranscendTry; i<(int)QuestType.ETranscendLv9+1;++i)
		{
			if(!m_QuestTotalRecordList.ContainsKey((QuestType)i))
			{
				AddQuestTotalRecord((QuestType)i,0);
			}
		}
	}
	
	/// <summary>
	/// Adds in-game progress to the backups only. A type with a daily backup, a total backup or
	/// both grows in each one present; a type in neither is dropped. For example,
	/// EZombieKill_Footballer is seeded only by EndQuestTotalRecord, so unless a daily record was
	/// added for it, only its total backup grows.
	/// </summary>
	public void RunQuestDayRecord(QuestType Type,int Record)
	{
		if(m_TempQuestDayRecordList.ContainsKey(Type))
	        m_TempQuestDayRecordList[Type].Record += Record;
		if(m_TempQuestTotalRecordList.ContainsKey(Type))
	        m_TempQuestTotalRecordList[Type].Record += Record;
	}
	
	//--------------------퀘스트 기록 업데이트 요청----------------//
	public void RequestUpdateQuestRecord()
	{
		//기록 갱신 리스트 클리어
		m_SendDayRecord.Clear();
		m_SendTotalRecord.Clear();
		m_SendEventRecord.Clear();
		
		//일간
		foreach(KeyValuePair<QuestType,QuestRecord> pair in m_QuestDayRecordList)
	    {
			// For a type with a backup, the delta backup minus base is sent only if it is nonzero
			// and IsCompleteRecord finds an unfinished quest; with base 10 and backup 17, 7 is
			// sent. A type without a backup sends its whole base value. Neither list is changed
			// here, so the same delta is produced again until base or backup moves.
			if(m_TempQuestDayRecordList.ContainsKey(pair.Key))
			{
				if(m_TempQuestDayRecordList[pair.Key].Record != pair.Value.Record && !IsCompleteRecord((int)pair.Key))
				{
					QuestRecord pRecord = new QuestRecord();
					pRecord.Type = pair.Value.Type;
					pRecord.Record = m_TempQuestDayRecordList[pair.Key].Record - pair.Value.Record;
					
					m_SendDayRecord.Add(pRecord);
				}
			}
			else
			{
				QuestRecord pRecord = new QuestRecord();
				pRecord.Type = pair.Value.Type;
				pRecord.Record = pair.Value.Record;
				
				m_SendDayRecord.Add(pRecord);
			}
		}
		//토탈
		foreach(KeyValuePair<QuestType,QuestRecord> pair in m_QuestTotalRecordList)
	    {
			//미션 클리어 퀘스트 건너뜀
			if((int)pair.Key >= (int)QuestType.EMissionNormalAct1_Clear && (int)pair.Key <= (int)QuestType.EMissionHellAct6_Clear)
			{
				continue;
			}
			
			// Character-level and weapon full-level records are written directly by
			// GetCharacterLvQuest and GetGunLvFullQuest as absolute values rather than
			// accumulated, and these ranges are left out of the delta upload.
			if((int)pair.Key >= (int)QuestType.ECharacter01_LvComplete && (int)pair.Key <= (int)QuestType.ECharacter09_LvComplete)
			{
				continue;
			}
			
			if((int)pair.Key >= (int)QuestType.EGunLv01_FullLv && (int)pair.Key <= (int)QuestType.EGunLv07_FullLv)
			{
				continue;
			}
			
			if((int)pair.Key >= (int)QuestType.ECharacter01_LvComplete && (int)pair.Key <= (int)QuestType.ECharacter09_LvComplete)
			{
				continue;
			}
			
			// Same delta rule as the daily loop, gated on IsCompleteRecordTotal, which checks the
			// total quest entries.
			if(m_TempQuestTotalRecordList.ContainsKey(pair.Key))
			{
				if(m_TempQuestTotalRecordList[pair.Key].Record != pair.Value.Record && !IsCompleteRecordTotal((int)pair.Key))
				{
					QuestRecord pRecord = new QuestRecord();
					pRecord.Type = pair.Value.Type;
					pRecord.Record = m_TempQuestTotalRecordList[pair.Key].Record - pair.Value.Record;
					
					m_SendTotalRecord.Add(pRecord);
				}
			}
			else
			{
				QuestRecord pRecord = new QuestRecord();
				pRecord.Type = pair.Value.Type;
				pRecord.Record = pair.Value.Record;
				
				m_SendTotalRecord.Add(pRecord);
			}
		}
		//이벤트
		foreach(KeyValuePair<EventType,EvenetRecord> pair in m_QuestNewEventRecordList)
	    {
			// Event counts are sent as whole values instead of differences. The dictionary is then
			// emptied below, so the next request starts counting from zero.
			EvenetRecord pRecord = new EvenetRecord();
			pRecord.Type = pair.Value.Type;
			pRecord.Record = pair.Value.Record;
			
			m_SendEventRecord.Add(pRecord);
		}
		
		InitQuestNewEvnetRecord();
		
		// No request is made when all three lists are empty. The lists still hold the last
		// contents until the next call clears them.
		if(m_SendDayRecord.Count > 0 || m_SendTotalRecord.Count > 0 || m_SendEventRecord.Count > 0)
		{
		    CSDataProcessor.Instance().RequestUpdateQuestRecord(m_SendDayRecord,m_SendTotalRecord,m_SendEventRecord);	
		}
	}
	
	/// <summary>
	/// Returns false as soon as any daily entry with this record type is incomplete and below its
	/// table target, which allows the delta to be sent. It returns true when every such quest is
	/// done or reached, or when no entry uses the type. For example, with targets 30 and 50 and a
	/// stored value of 40, the 50 quest is pending, so the result is false.
	/// </summary>
	bool IsCompleteRecord(int QuestType)
	{
		foreach(KeyValuePair<int,DailyQuest> pair in m_DayQuestList)
	    {
			if(pair.Value.QuestType == QuestType)
			{
				QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetDayQuestInfoByQuestNo(pair.Key);
				if(pQuestInfo != null && pQuestInfo.Record > pair.Value.Record2.MyVar && !pair.Value.Complete)
				{
					return false;
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// Same test as IsCompleteRecord, run over the total entries and the total table.
	/// </summary>
	bool IsCompleteRecordTotal(int QuestType)
	{
		foreach(KeyValuePair<int,DailyQuest> pair in m_TotalQuestList)
	    {
			if(pair.Value.QuestType == QuestType)
			{
				QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(pair.Key);
				if(pQuestInfo != null && pQuestInfo.Record > pair.Value.Record2.MyVar && !pair.Value.Complete)
				{
					return false;
				}
			}
		}
		return true;
	}
	
	//------------MainBoradScene에서 HUD 표시-----------------//
	public int GetRewardEnableCount(int Type = 0)
	{
		// Type 0 counts both families, 1 counts daily only and 2 counts total only; any other
		// value gives 0. A quest counts when its stored value has reached the table target and it
		// is not yet complete. Total quests must also pass the same previous-quest bundle rule
		// used in UpdateTotalQuestItem.
		int nRewardCount = 0;
		//일간
		if(Type == 0 || Type == 1)
		{
			int nCount = ObjectManagerScript.QuestTableScript.GetDayQuestCount();
			for(int i=0; i<nCount; ++i)
			{
				QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetDayQuestInfo(i);
				MyQuestList.DailyQuest pDailyQuestInfo = DataManager.Instance().m_MyQuestList.GetDailyQuestInfo(pQuestInfo.QuestNo);
				if(pQuestInfo != null && pDailyQuestInfo != null && pQuestInfo.Record <= pDailyQuestInfo.Record2.MyVar && pDailyQuestInfo.Complete == false)
				{
					nRewardCount++;
				}
			}
		}
		//전체
		if(Type == 0 || Type == 2)
		{
			int nCount = ObjectManagerScript.QuestTableScript.GetTotalQuestCount();
			for(int i=0; i<nCount; ++i)
			{
				QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfo(i);
				MyQuestList.DailyQuest pDailyQuestInfo = DataManager.Instance().m_MyQuestList.GetTotalQuestInfo(pQuestInfo.QuestNo);
				if(pQuestInfo != null && pDailyQuestInfo != null && pQuestInfo.Record <= pDailyQuestInfo.Record2.MyVar && pDailyQuestInfo.Complete == false)
				{
					
					QuestTable.QuestInfo PrevQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(pQuestInfo.QuestNo-1);
					MyQuestList.DailyQuest PrevDailyQuestInfo = DataManager.Instance().m_MyQuestList.GetTotalQuestInfo(pQuestInfo.QuestNo-1);
					if(PrevQuestInfo!= null && PrevDailyQuestInfo != null)
					{
						if(PrevQuestInfo.QuestBundle == pQuestInfo.QuestBundle && PrevQuestInfo.Record <= PrevDailyQuestInfo.Record2.MyVar && PrevDailyQuestInfo.Complete == true)
						{
							nRewardCount++;
						}
					}
					else
					{
						nRewardCount++;
					}
				}
			}
		}
		
		return nRewardCount;
	}
	//-----------------클리어 기록 갱신---------------------//
	public void GetMissionClearInfo()
	{
	}
	
	/// <summary>
	/// Re-syncs only total quests whose record type is in the mission-clear range, adding an entry
	/// when missing or updating it otherwise. Updates can queue crossings into m_CompleteQuestNo.
	/// When GetIsPrevQuestComplete is true for the quest's offset number, the entry receives 0
	/// instead of the record value.
	/// </summary>
	public void UpdateMissionClearInfo()
	{
		GetMissionClearInfo();
		
		int nCount = ObjectManagerScript.QuestTableScript.GetTotalQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfo(i);
			if(pQuestInfo != null && pQuestInfo.RecordType >= (int)QuestType.EMissionNormalAct1_Clear && pQuestInfo.RecordType <= (int)QuestType.EMissionHellAct6_Clear)
			{
				bool UseQuest = false;
				int QuestNo = pQuestInfo.QuestNo - 100;
				if(QuestNo < 32)
				{
					if((m_UseQuestTotal1 & 1<<(QuestNo)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if(QuestNo < 64)
				{
					if((m_UseQuestTotal2 & 1<<(QuestNo-32)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if((m_UseQuestTotal3 & 1<<(QuestNo-64)) > 0)//쿼스트를 사용한다
				{
					UseQuest = true;
				}
				
				if(UseQuest)
				{
					QuestRecord Record = GetQuestTotalRecord((QuestType)pQuestInfo.RecordType);
					int RecordValue = 0;
					if(Record != null)
					{
						RecordValue = Record.Record;
					}
					bool Complete = false;
					if(QuestNo < 32)
					{
						if((m_QuestTotal1 & 1<<(QuestNo)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if(QuestNo < 64)
					{
						if((m_QuestTotal2 & 1<<(QuestNo-32)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if((m_QuestTotal3 & 1<<(QuestNo-64)) > 0)//쿼스트를 완료
					{
						Complete = true;
					}
					
					//이전 퀘스트 순서 가지는 퀘스트라면
					if(GetIsPrevQuestComplete(QuestNo))
					{
						RecordValue = 0;
					}
					
					if(m_TotalQuestList.ContainsKey(pQuestInfo.QuestNo))
						UpdateTotalQuestItem(pQuestInfo.QuestNo,RecordValue,Complete);
					else
						AddTotalQuestItem(pQuestInfo.QuestNo,pQuestInfo.RecordType,RecordValue,Complete);
				}
			}
		}
	}
	
	//------------캐릭터 레벨 퀘스트 갱신---------------------//
	public void GetCharacterLvQuest()
	{
		//캐릭터 레벨은 QuestType 32~40 값으로 들어가있음
		int nCount = ObjectManagerScript.CharacterTableScript.GetTotalCount();
		// For table row i, the player's level (1 if the character is not owned) overwrites total
		// record type 32+i. For example, row 2 writes ECharacter03_LvComplete (34). No backup is
		// created, so RunQuestDayRecord does not touch these values.
		for(int i=0; i<nCount; ++i)
		{
			CharacterTable.CharacterInfo pCharacterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfo(i);
			if(pCharacterInfo != null)
			{
				int CharacterLevel = 1;
				MyCharacterList.CharacterInfo MyCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(pCharacterInfo.CharaterSN);
				if(MyCharacterInfo != null)
				{
					CharacterLevel = MyCharacterInfo.Lv2.MyVar;
				}
				if(m_QuestTotalRecordList.ContainsKey((QuestType)(32+i)))
				{
					m_QuestTotalRecordList[(QuestType)(32+i)].Record = CharacterLevel;
				}
				else
				{
					QuestRecord pQuestRecord = new QuestRecord();				
					pQuestRecord.Record = CharacterLevel;
					pQuestRecord.Type = 32+i;
					m_QuestTotalRecordList.Add((QuestType)(32+i),pQuestRecord);
				}
			}
		}
	}
	
	/// <summary>
	/// Recomputes character levels and then re-syncs the in-use total quests whose record type is a
	/// character-level type. It uses the same add-or-update and previous-quest rules as
	/// UpdateMissionClearInfo.
	/// </summary>
	public void UpdateCharacterLvQuest()
	{
		GetCharacterLvQuest();
		
		int nCount = ObjectManagerScript.QuestTableScript.GetTotalQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfo(i);
			if(pQuestInfo != null && pQuestInfo.RecordType >= (int)QuestType.ECharacter01_LvComplete && pQuestInfo.RecordType <= (int)QuestType.ECharacter09_LvComplete)
			{
				bool UseQuest = false;
				int QuestNo = pQuestInfo.QuestNo - 100;
				if(QuestNo < 32)
				{
					if((m_UseQuestTotal1 & 1<<(QuestNo)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if(QuestNo < 64)
				{
					if((m_UseQuestTotal2 & 1<<(QuestNo-32)) > 0)//쿼스트를 사용한다
					{
						UseQuest = true;
					}
				}
				else if((m_UseQuestTotal3 & 1<<(QuestNo-64)) > 0)//쿼스트를 사용한다
				{
					UseQuest = true;
				}
				
				if(UseQuest)
				{
					QuestRecord Record = GetQuestTotalRecord((QuestType)pQuestInfo.RecordType);
					int RecordValue = 0;
					if(Record != null)
					{
						RecordValue = Record.Record;
					}
					bool Complete = false;
					if(QuestNo < 32)
					{
						if((m_QuestTotal1 & 1<<(QuestNo)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if(QuestNo < 64)
					{
						if((m_QuestTotal2 & 1<<(QuestNo-32)) > 0)//쿼스트를 완료
						{
							Complete = true;
						}
					}
					else if((m_QuestTotal3 & 1<<(QuestNo-64)) > 0)//쿼스트를 완료
					{
						Complete = true;
					}
					
					//이전 퀘스트 순서 가지는 퀘스트라면
					if(GetIsPrevQuestComplete(QuestNo))
					{
						RecordValue = 0;
					}
					
					if(m_TotalQuestList.ContainsKey(pQuestInfo.QuestNo))
						UpdateTotalQuestItem(pQuestInfo.QuestNo,RecordValue,Complete);
					else
						AddTotalQuestItem(pQuestInfo.QuestNo,pQuestInfo.RecordType,RecordValue,Complete);
				}
			}
		}
	}
	
	//---------------퀘스트 데이레코드 관련-----------------//
	public void InitQuestEventRecord()
	{
		// Clears the event progress records only. Event quest entries keep their stored values
		// until RefreshEventQuestInfo updates them.
		m_QuestEventRecordList.Clear();
	}
	
	/// <summary>
	/// Unlike the daily and total Add methods, this overwrites an existing record instead of
	/// throwing, so repeated calls simply replace the value. For example, adding 5 and then 2
	/// leaves 2.
	/// </summary>
	public void AddQuestEventRecord(QuestType Type,int Record)
	{
		if(m_QuestEventRecordList.ContainsKey(Type))
		{
			m_QuestEventRecordList[Type].Record = Record;
		}
		else
		{
			QuestRecord pQuestRecord = new QuestRecord();
			pQuestRecord.Record = Record;
			pQuestRecord.Type = (int)Type;
		
			m_QuestEventRecordList.Add(Type,pQuestRecord);
		}
	}
	
	/// <summary>
	/// Returns the live event record, or null if none was added for that type.
	/// </summary>
	public QuestRecord GetQuestEventRecord(QuestType Type)
	{
		if(m_QuestEventRecordList.ContainsKey(Type))
			return 	(m_QuestEventRecordList[Type]);
		return null;
	}
	
	//---------------퀘스트 이벤트리스트 관련-----------------//
	public void AddEventQuestItem(int QuestNo,int QuestType, int Record,bool Complete)
	{
		// Same construction as the other Add*QuestItem methods, into the event dictionary; Add
		// throws on a duplicate quest number.
		DailyQuest pQuestInfo = new DailyQuest();
		
		pQuestInfo.QuestNo = QuestNo;
		pQuestInfo.QuestType = QuestType;
		pQuestInfo.Record2 = new MyVar_int();
		pQuestInfo.Record2.MyVar = Record;
		pQuestInfo.Complete = Complete;
		
		m_EventQuestList.Add(QuestNo,pQuestInfo);
	}
	
	/// <summary>
	/// Uses the same target-crossing test as the daily version, with no bundle ordering, and queues
	/// into the same m_CompleteQuestNo list.
	/// </summary>
	public void UpdateEventQuestItem(int QuestNo, int Record,bool Complete)
	{
		if(m_EventQuestList.ContainsKey(QuestNo))
		{
			int nOldRecord = m_EventQuestList[QuestNo].Record2.MyVar;
			m_EventQuestList[QuestNo].Record2.MyVar = Record;
			m_EventQuestList[QuestNo].Complete = Complete;
			if(!Complete)
			{
				QuestTable.QuestInfo QuestInfo = ObjectManagerScript.QuestTableScript.GetEventQuestInfoByQuestNo(QuestNo);
				if(QuestInfo != null)
				{
					//퀘스트 조건도 만족했고 잠금 보상미션중 순서에 안맞는 보상미션은 클리어하지 않았다고 가정.
					//완료 가능한 퀘스트
					if(nOldRecord < QuestInfo.Record && QuestInfo.Record <= Record)
					{
						m_CompleteQuestNo.Add(QuestNo);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns null when the event quest has no entry.
	/// </summary>
	public DailyQuest GetEventQuestInfo(int QuestNo)
	{
		if(m_EventQuestList.ContainsKey(QuestNo))
			return m_EventQuestList[QuestNo];
		return null;
	}
	
	/// <summary>
	/// The offset from 200 picks the bit; for example, quest 202 adds 1 &lt;&lt; 2 = 4 to
	/// m_QuestEvent.
	/// </summary>
	public void CompleteEventQuest(int QuestNo)
	{
		if(m_EventQuestList.ContainsKey(QuestNo))
	        m_EventQuestList[QuestNo].Complete = true;
		
		QuestNo -= 200;
		m_QuestEvent += 1 << (QuestNo % 32);
	}
	
	/// <summary>
	/// Returns without work when the service info says event quests do not apply. Otherwise it is
	/// the event counterpart of RefreshRecord, updating existing entries from the event records and
	/// masks.
	/// </summary>
	public void RefreshEventQuestInfo()
	{
		if(!DataManager.Instance().m_ServiceInfo.IsEventQuestApply())
			return;
		
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		int nCount = ObjectManagerScript.QuestTableScript.GetEventQuestCount();
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetEventQuestInfo(i);
			if(pQuestInfo != null)
			{
				int nQuestNo = pQuestInfo.QuestNo - 200;
				if((m_UseQuestEvent & 1<<(nQuestNo)) > 0)//쿼스트를 사용한다
				{
					QuestRecord Record = GetQuestEventRecord((QuestType)pQuestInfo.RecordType);
					int RecordValue = 0;
					if(Record != null)
					{
						RecordValue = Record.Record;
					}
					bool Complete = false;
					if((m_QuestEvent & 1<<(nQuestNo)) > 0)//쿼스트를 완료
					{
						Complete = true;
					}
					
					UpdateEventQuestItem(pQuestInfo.QuestNo,RecordValue,Complete);
				}
			}
		}
	}
	
	/// <summary>
	/// Takes an offset number (quest number minus 100). Inside a ranged group it reports whether
	/// the previous quest number, offset+100-1, is present in m_CompleteQuestNo. For example,
	/// offset 80 looks for 179. Offset 77 returns true outright, while the first members of the
	/// other groups, 41, 32 and 5, return false; numbers outside every group fall through to false.
	/// </summary>
	public bool GetIsPrevQuestComplete(int QuestNo)
	{
		if(QuestNo >= 77 && QuestNo <= 86)//즉시 트렌센드 미션은 순서대로 풀려야 한다
		{
			if(QuestNo == 77)//첫메션은 무조건 풀리게 되어있다
			{
				return true;
			}
			
			QuestNo += 100;//QuestSerial 변경
			// The queue is read through the DataManager singleton's list, so it reflects that
			// instance and not necessarily this one.
			int nCompleteQuestCount = DataManager.Instance().m_MyQuestList.GetCompleteQuestCount();
			for(int i=0; i<nCompleteQuestCount; ++i)
			{
				int nCompleteQuestNo = DataManager.Instance().m_MyQuestList.GetCompleteQuest(i);
				if(nCompleteQuestNo == QuestNo-1)
				{
					return true;
				}
			}
		}
		if(QuestNo >= 41 && QuestNo <= 47)
		{
			if(QuestNo == 41)
			{
				return false;
			}
			
			QuestNo += 100;//QuestSerial 변경
			int nCompleteQuestCount = DataManager.Instance().m_MyQuestList.GetCompleteQuestCount();
			for(int i=0; i<nCompleteQuestCount; ++i)
			{
				int nCompleteQuestNo = DataManager.Instance().m_MyQuestList.GetCompleteQuest(i);
				if(nCompleteQuestNo == QuestNo-1)
				{
					return true;
				}
			}
		}
		if(QuestNo >= 32 && QuestNo <= 40)
		{
			if(QuestNo == 32)
			{
				return false;
			}
			
			QuestNo += 100;//QuestSerial 변경
			int nCompleteQuestCount = DataManager.Instance().m_MyQuestList.GetCompleteQuestCount();
			for(int i=0; i<nCompleteQuestCount; ++i)
			{
				int nCompleteQuestNo = DataManager.Instance().m_MyQuestList.GetCompleteQuest(i);
				if(nCompleteQuestNo == QuestNo-1)
				{
					return true;
				}
			}
		}
		if(QuestNo >= 5 && QuestNo <= 22)
		{
			if(QuestNo == 5)
			{
				return false;
			}
			
			QuestNo += 100;//QuestSerial 변경
			int nCompleteQuestCount = DataManager.Instance().m_MyQuestList.GetCompleteQuestCount();
			for(int i=0; i<nCompleteQuestCount; ++i)
			{
				int nCompleteQuestNo = DataManager.Instance().m_MyQuestList.GetCompleteQuest(i);
				if(nCompleteQuestNo == QuestNo-1)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	//--------------------퀘스트 리워드 완료 관련----------------//
	public int GetCompleteQuestCount()
	{
		// m_CompleteQuestNo gathers quest numbers from the Update*QuestItem crossing checks. It
		// can hold repeats if a value falls and rises again, and only ClearCompleteQuestCount
		// empties it; InitQuestList leaves it alone.
		return m_CompleteQuestNo.Count;
	}
	
	public int GetCompleteQuest(int index)
	{
		// index must lie in 0..Count-1, or the List indexer throws ArgumentOutOfRangeException.
		return m_CompleteQuestNo[index];
	}
	
	public void ClearCompleteQuestCount()
	{
		m_CompleteQuestNo.Clear();
	}

	//--------------------무기 Lv Max 완료 퀘스트 갱신-----------//
	public void GetGunLvFullQuest()
	{
		// For grades 1 to 6, record EGunLv01_FullLv+i is first reset to 0 if present. It is then
		// set to 1 when any owned weapon of grade i+1 is at MAX_WEAPON_Lv, and the scan stops at
		// the first such weapon. The record is created only on such a hit. For example, a grade-3
		// weapon at max sets type 43 to 1.
		for(int i=0; i<6;++i)
		{
			int nQuestType = (int)QuestType.EGunLv01_FullLv + i;
			
			if(m_QuestTotalRecordList.ContainsKey((QuestType)nQuestType))
			{
				m_QuestTotalRecordList[(QuestType)nQuestType].Record = 0;
			}
		    int nGunCount = DataManager.Instance().m_MyWeaponList.GetWeaponCount();
			for(int j=0; j<nGunCount; ++j)
			{
				MyWeaponList.MYWeaponInfo pWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfo(j);
				if(pWeaponInfo != null && pWeaponInfo.Grade == (i+1) && pWeaponInfo.GetWeaponLv() == CommonDefine.MAX_WEAPON_Lv)
				{
					if(m_QuestTotalRecordList.ContainsKey((QuestType)nQuestType))
					{
						m_QuestTotalRecordList[(QuestType)nQuestType].Record = 1;
					}
					else
					{
						QuestRecord pQuestRecord = new QuestRecord();				
						pQuestRecord.Record = 1;
						pQuestRecord.Type = nQuestType;
						m_QuestTotalRecordList.Add((QuestType)nQuestType,pQuestRecord);
					}
					break;
				}
			}
		}
	}
	
	public void UpdateGunLvFullQuest()
	{
		// Recomputes the gun records first, so the entries updated below read current values.
		GetGunLvFullQuest();
		
		int nCount = ObjectManagerScript.QuestTableScript.GetTotalQuestCount();
		//table에 있는 퀘스트를 상태와 같이 넣어준다.
		for(int i=0; i<nCount; ++i)
		{
			QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfo(i);
			if(pQuestInfo != null && pQuestInfo.RecordType >= (int)QuestType.EGunLv01_FullLv && pQuestInfo.RecordType <= (int)QuestType.EGunLv07_FullLv)
			{
				bool UseQuest = false;
				int QuestNo = pQuestInfo.QuestNo - 100;
				if((m_UseQuestTotal2 & 1<<(QuestNo)) > 0)
				{
					UseQuest = true;
				}
				
				if(UseQuest)
				{
					QuestRecord Record = GetQuestTotalRecord((QuestType)pQuestInfo.RecordType);
					int RecordValue = 0;
					if(Record != null)
					{
						RecordValue = Record.Record;
					}
					bool Complete = false;
					if((m_QuestTotal2 & 1<<(QuestNo)) > 0)
					{
						Complete = true;
					}
					
					//이전 퀘스트 순서 가지는 퀘스트라면
					if(GetIsPrevQuestComplete(QuestNo))
					{
						RecordValue = 0;
					}
					
					if(m_TotalQuestList.ContainsKey(pQuestInfo.QuestNo))
						UpdateTotalQuestItem(pQuestInfo.QuestNo,RecordValue,Complete);
					else
						AddTotalQuestItem(pQuestInfo.QuestNo,pQuestInfo.RecordType,RecordValue,Complete);
				}
			}
		}
	}

	//------------이벤트 퀘스트 갱신---------------------//
	public void UpdateEtcEventQuestInfo()
	{
		// Returns early when event quests do not apply. For event quests 200, 201 and 202, each
		// one in use gets an absolute progress value through AddQuestEventRecord's overwrite.
		// Those values are the dog count, 1 or 0 for owning a level-11 weapon, and the login
		// count.
		if(!DataManager.Instance().m_ServiceInfo.IsEventQuestApply())
			return;

		QuestTable.QuestInfo pQuestInfo = ObjectManagerScript.QuestTableScript.GetEventQuestInfoByQuestNo(200);
		if(pQuestInfo != null)
		{
			bool UseQuest = false;
			int QuestNo = pQuestInfo.QuestNo - 200;
			if((m_UseQuestEvent & 1<<(QuestNo)) > 0)//쿼스트를 사용한다
			{
				int CheckCount = DataManager.Instance().m_MyDogList.GetMyDogCount();
			
				AddQuestEventRecord(QuestType.EEventDogGet11,CheckCount);
			}
		}
		
		pQuestInfo = ObjectManagerScript.QuestTableScript.GetEventQuestInfoByQuestNo(201);
		if(pQuestInfo != null)
		{
			bool UseQuest = false;
			int QuestNo = pQuestInfo.QuestNo - 200;
			if((m_UseQuestEvent & 1<<(QuestNo)) > 0)//쿼스트를 사용한다
			{
				// Writing 0 before the search means a weapon that is no longer at level 11 clears
				// a previous 1.
				AddQuestEventRecord(QuestType.EEventGunLv11,0);
				//레벨업 무기 11 제한
				for(int i = 0; i<DataManager.Instance().m_MyWeaponList.GetWeaponCount();++i)
				{
					MyWeaponList.MYWeaponInfo pMyWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfo(i);
					if(pMyWeaponInfo != null && pMyWeaponInfo.GetWeaponLv() == 11)
					{
						AddQuestEventRecord(QuestType.EEventGunLv11,1);
						break;
					}
				}
			}
		}
		
		pQuestInfo = ObjectManagerScript.QuestTableScript.GetEventQuestInfoByQuestNo(202);
		if(pQuestInfo != null)
		{
			bool UseQuest = false;
			int QuestNo = pQuestInfo.QuestNo - 200;
			if((m_UseQuestEvent & 1<<(QuestNo)) > 0)//쿼스트를 사용한다
			{
				int CheckCount = DataManager.Instance().m_MyUserInfo.GetLoginCount();
				
				AddQuestEventRecord(QuestType.EEventLogin11,CheckCount);
			}
		}
	}
	
	/// <summary>
	/// Copies this run's in-game counters from ScoreManager into the backup records through
	/// RunQuestDayRecord, so they go out as deltas on the next request. Each combo threshold
	/// reached adds 1 to its own type. For example, a combo of 58 credits EJump_Combo1 and
	/// EJump_Combo2 but not EJump_Combo3.
	/// </summary>
	public void CheckInGameRecoreQuest()
	{
		int value = ObjectManagerScript.ScoreManagerScript.GetInGameQuestData(ScoreManager.EInGameQuest.KILL_FOOTBALLER);
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EZombieKill_Footballer,value);

		value = ObjectManagerScript.ScoreManagerScript.GetInGameQuestData(ScoreManager.EInGameQuest.KILL_INSANE);
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EZombieKill_Charger,value);

		value = ObjectManagerScript.ScoreManagerScript.GetInGameQuestData(ScoreManager.EInGameQuest.KILL_YELLOW_RESEARCHER);
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EZombieKill_YellowRunner,value);

		value = ObjectManagerScript.ScoreManagerScript.GetInGameQuestData(ScoreManager.EInGameQuest.KILL_WHITE_RESEARCHER);
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EZombieKill_WhiteRunner,value);

		value = ObjectManagerScript.ScoreManagerScript.GetInGameQuestData(ScoreManager.EInGameQuest.KILL_SHIELD_ZOMBIE);
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EZombieKill_Shield,value);

		value = ObjectManagerScript.ScoreManagerScript.GetInGameQuestData(ScoreManager.EInGameQuest.JUMP_COMBO);
		if(value >= 46)
		{
			DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EJump_Combo1,1);
		}
		if(value >= 56)
		{
			DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EJump_Combo2,1);
		}
		if(value >= 60)
		{
			DataManager.Instance().m_MyQuestList.RunQuestDayRecord(QuestType.EJump_Combo3,1);
		}
	}
	
	//-----------------퀘스트 리스트---------------------//
	public class DailyQuest
	{
		public int 		QuestNo;
		/// <summary>
		/// Holds the table RecordType as a plain int. IsCompleteRecord and IsCompleteRecordTotal
		/// compare it against a QuestType value to find the quests fed by one record.
		/// </summary>
		public int 		QuestType;
		public MyVar_int 		Record2;	//성공 수
		public bool 	Complete;
		
		public bool     Show;
	}
	
	public class QuestRecord
	{
		/// <summary>
		/// Type is the QuestType value as an int; it is what the update request carries to identify
		/// the record.
		/// </summary>
		public int 	Type;
		public int 	Record;
	}
	
	public class EvenetRecord
	{
		/// <summary>
		/// Type is the EventType value as an int.
		/// </summary>
		public int 	Type;
		public int 	Record;
	}
	
	//-----------------퀘스트 리스트---------------------//
	public enum QuestType
	{
		/// <summary>
		/// These values key the record dictionaries and go out in update requests. Several loops
		/// iterate contiguous ranges by integer, so inserting a member inside a range shifts those
		/// loop bounds and the records they touch.
		/// </summary>
		EZombieKill = 0,		//좀비 30마리 잡자
		ERescueSurvior,			//구출 생존자
		EMissionClear,			//미션 성공
		EWeaponLevelUp,			//버젼업
		ESurvivalGamePlay,		//Survival 5번 플레이
		//
		EMissionNormalAct1_Clear,
		/// <summary>
		/// The mission-clear range used by UpdateMissionClearInfo and the upload skip runs from
		/// EMissionNormalAct1_Clear (5) to EMissionHellAct6_Clear (22) by declaration order, not
		/// act number.
		/// </summary>
		EMissionNormalAct2_Clear,
		EMissionNormalAct3_Clear,
		EMissionNormalAct4_Clear,
		EMissionNightAct1_Clear,
		EMissionNightAct2_Clear,
		EMissionNightAct3_Clear,
		EMissionNightAct4_Clear,
		EMissionNightAct5_Clear,
		EMissionNightAct6_Clear,
		EMissionNormalAct5_Clear,
		EMissionNormalAct6_Clear,
		EMissionHellAct1_Clear,
		EMissionHellAct2_Clear,
		EMissionHellAct3_Clear,
		EMissionHellAct4_Clear,
		EMissionHellAct5_Clear,
		EMissionHellAct6_Clear,
		//-----------------
		ECharacter01_LvComplete = 32,	//지아
		ECharacter02_LvComplete,	//벤조
		ECharacter03_LvComplete,	//레이먼드
		ECharacter04_LvComplete,	//호크
		ECharacter05_LvComplete,	//칼리
		ECharacter06_LvComplete,	//에이머
		ECharacter07_LvComplete,	//왹스뮬러
		ECharacter08_LvComplete,	//히지키
		ECharacter09_LvComplete,	//마오
		
		/// <summary>
		/// Follows ECharacter09_LvComplete implicitly as 41. GetGunLvFullQuest adds grade minus 1
		/// to this value, so the seven gun types must stay consecutive.
		/// </summary>
		EGunLv01_FullLv,			//Mp38
		EGunLv02_FullLv,			//m2000
		EGunLv03_FullLv,			//mp5 k
		EGunLv04_FullLv,			//m79lv
		EGunLv05_FullLv,			//vss
		EGunLv06_FullLv,			//ak74u
		EGunLv07_FullLv,			//mp40
		
		/// <summary>
		/// Implicitly 48, one past EGunLv07_FullLv.
		/// </summary>
		EKill_Host,				//host 처치
		
		ESearchDog_All = 52,			
		ESearchDog_Region01,
		ESearchDog_Region02,
		ESearchDog_Region03,
		ESearchDog_Region04,
		ESearchDog_Region05,
		/// <summary>
		/// An alias of ESearchDog_Region01 (53), not a separate key; both names address the same
		/// record.
		/// </summary>
		ESearchDog_One = ESearchDog_Region01,
		
		EZombieKill_Footballer = 64,	//풋볼러 좀비 죽이기!
		EZombieKill_Charger,//차저 좀비 죽이기!
		EZombieKill_YellowRunner,//노란 러너 좀비 죽이기!
		EZombieKill_WhiteRunner,//하얀 러너 좀비 죽이기!
		EZombieKill_Shield,	//방패 좀비 죽이기!
		EJump_Combo1,//점프 대시 46 콤보 횟수
		EJump_Combo2,//점프 대시 56 콤보 횟수
		EJump_Combo3,//점프 대시 60 콤보 횟수
		/// <summary>
		/// The 77 here matches the 77-86 group in GetIsPrevQuestComplete and the last loop in
		/// EndQuestTotalRecord.
		/// </summary>
		ETranscendTry=77,//즉시 완료 시도(트로피)
		ETranscendTry3,//즉시 완료 시도(트로피3)
		ETranscendSMGTry,//즉시 완료 시도(SMG무기3)
		ETranscendARTry,//즉시 완료 시도(AR무기3)
		ETranscendSGTry,//즉시 완료 시도(SG무기3)
		ETranscendSRTry,//즉시 완료 시도(SR무기3)
		ETranscendLv3,//즉시 완료 시도(캐릭3)
		ETranscendLv5,//즉시 완료 시도(캐릭5)
		ETranscendLv8,//즉시 완료 시도(캐릭8)
		ETranscendLv9,//즉시 완료 시도(캐릭9)
		
		/// <summary>
		/// EPVPPlay is seeded as a daily record by EndQuestDayRecord.
		/// </summary>
		EPVPPlay=101,
		//이벤트
		EEventItem01	=	1001,
		EEventItem02	=	1002,
		EEventItem03	=	1003,
		EEventItem04	=	1004,
		EEventItem05	=	1005,
		EEventDogGet11	=	1006,
		EEventGunLv11	=	1007,
		EEventLogin11	=	1008,
		
		EGunLv01_Get	=	1011,
		EGunLv02_Get	=	1012,
		EGunLv03_Get	=	1013,
		EGunLv04_Get	=	1014,
		EGunLv05_Get	=	1015,
		EGunLv06_Get	=	1016,
	};
	//----------------퀘스트 이벤트---------------//
	public enum EventType
	{
		/// <summary>
		/// EventType values have gaps, 2 to 4 being unused, so code must not loop over them as a
		/// contiguous range.
		/// </summary>
		EZombieHeadShotKill= 1,		//헤드샷 Kill
		EZombieSMGKill	   = 5,		//SMG Kill
		EZombieSRKill	   = 6,		//SR Kill
		EZombieARKill	   = 7,		//AR Kill
		EZombieSGKill	   = 8,		//SG Kill
		EJumpCombo	   = 9,		//점프 Combo
	};
}
