/*
 * Holds one player's end-of-game result. During play it gathers counts, then sends a result
 * request for the current game mode to the server once, and stores the values the server returns
 * for the result popup to read. RequestGameResult picks the dungeon, mission/defence, survival or
 * PVP request by game mode. Each request reads scores from ObjectManagerScript, calls
 * CSDataProcessor and updates daily quest records. Server replies arrive through the Set…Result
 * methods or SetResultError; each marks the result as received and refreshes the popup if it is
 * showing. Three request flags block repeat sends until Clear runs or RequestGameResultRetry
 * resets the current mode's inner flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGameResult : BaseObject {

	/// <summary>
	/// Record returned by the server for survival or mission games. GetGameScore returns it, and
	/// IsNewRecord compares it against m_PrevScore.
	/// </summary>
	private int m_Record;
	private int m_Point;
	private int m_BonusPoint;
	private int m_EventPoint;
	private int m_VIPGamePoint;
	private int m_Distance;
	private int m_Exp;
	private int m_Star;
	private int m_FriendPoint;
    /// <summary>
    /// Character type and level are set only by SetCharacterInfo, and Clear leaves them as they
    /// are.
    /// </summary>
    private int m_CharacterType;
    private int m_CharacterLv;
	/// <summary>
	/// Becomes true only when a server result passes 1, and no setter turns it back to false, so
	/// Clear must run between games.
	/// </summary>
	private bool m_IsDoubleBonus;

	/// <summary>
	/// Success flag passed to the last dungeon or mission request, kept so RequestGameResultRetry
	/// can resend with the same value.
	/// </summary>
	private bool m_Success;

	private int m_PrevFriendRank;
	/// <summary>
	/// Player's rank captured in the survival branch of RequestGameResult before sending;
	/// GetChampRankDiff measures change against it.
	/// </summary>
	private int m_PrevChampRank;
	/// <summary>
	/// Best score before this game, set in RequestGameResult for dungeon, mission, defence and
	/// survival. Clear does not reset it, and PVP never sets it.
	/// </summary>
	private int m_PrevScore;
	/// <summary>
	/// Server-returned counts. Clear sets these two to -1, so -1 means no dungeon or mission result
	/// has been stored since the last Clear. Before any Clear they are 0.
	/// </summary>
	private int m_RequseSurvivorCount;
	private int m_KillZombieCount;
	private int m_FullZombieCont;
	private bool m_MissionSuccess;
	private bool m_SaveHunterSuccess;

	// 현재 진행미션의 hod/fcd count
	private int m_CurrentMissionZombieKillCount;
	/// <summary>
	/// These running counters, together with the zombie kill counter above, hold in-game values fed
	/// by the SetKillZombieCount-style setters. They are separate from the server-returned counts
	/// and are not touched by Clear.
	/// </summary>
	private int m_CurrentMissionSurvivorRequseCount;
	private int m_CurrentMissionZombieFullCount;
    

	/// <summary>
	/// User IDs added during play. The list's Count is what gets sent as the rescue count and quest
	/// record. IDs are not de-duplicated, so adding one twice counts twice.
	/// </summary>
	private List <string> m_SaveSurvivorList = new List<string>();
	private List <int> m_GetWeaponBoxRewardList = new List<int>();

	private bool m_ResultRecv;
	private int m_BatUseCount;
	private int m_ContinueGameUseCount;
	
	/// <summary>
	/// Reward parser owned by this object. Replacing it or running Clear calls Clear on the old
	/// parser before dropping it.
	/// </summary>
	private ItemDataParsor m_ItemList = null;
	private bool m_ResultError;
	private bool m_SuccessSupportFire;

    private ItemDataParsor m_ItemListMissionClear = null;

	/// <summary>
	/// One entry per AddRoundScore call, sent whole with the survival request.
	/// </summary>
	private List <int> m_SurvivalRoundScoreList = new List<int>();

	// 서버에 전송해주는 정보들
	private List <int> m_PlayerHitInfo = new List<int>();

    // 서바이벌 라운드 잠김 해제 정보
    private int m_SurvivalRoundUnlockNo = 0;
    /// <summary>
    /// Round number stored by SetSurvivalRoundUnlock; Clear resets it to 0.
    /// </summary>
    public int GetSurvivalRoundUnlock()
    { return m_SurvivalRoundUnlockNo; }

    private bool m_CharacterLvup = false;
    private int m_CharacterExp = 0;
    

	/// <summary>
	/// m_ResultReq guards RequestGameResult. m_ResultReq2 is shared by the dungeon, mission and PVP
	/// sends, and m_ResultReq3 guards the survival send. Clear resets all three.
	/// </summary>
	private bool m_ResultReq = false;
	private bool m_ResultReq2 = false;
	private bool m_ResultReq3 = false;

	// PVP 정보
	private int m_PVPRecord;
	private int m_PVPWinPoint;
	private int m_PVPWinPointBonus;
	private bool m_PVPIsNewRecord;
	/// <summary>
	/// Each PVP request appends ten entries here; only Clear empties the list.
	/// </summary>
	private List <int> m_PVPIntervalRecordList = new List<int>();

	/// <summary>
	/// The constructor does not call Clear, so the two server counts start at 0 rather than -1
	/// until Clear first runs.
	/// </summary>
	public MyGameResult(){
		Awake ();
	}

	/// <summary>
	/// Resets per-game state and must run before the next game, or the request flags will block new
	/// sends. It does not reset m_EventPoint, m_VIPGamePoint, m_Star, m_PrevScore, m_PrevChampRank,
	/// the character type and level, or the current-mission counters.
	/// </summary>
	public void Clear()
	{
		m_Record = 0;
		m_Point = 0;
		m_BonusPoint = 0;
		m_Distance = 0;
		m_Exp = 0;
		m_FriendPoint = 0;
		m_IsDoubleBonus = false;

		m_Success = false;

		m_RequseSurvivorCount = -1;
		m_KillZombieCount = -1;
		m_MissionSuccess = false;
		m_SaveSurvivorList.Clear();
		m_GetWeaponBoxRewardList.Clear();
		m_BatUseCount = 0;
		m_ContinueGameUseCount = 0;
		m_ResultRecv = false;
		m_SaveHunterSuccess = false;
		m_SuccessSupportFire = false;
		m_SurvivalRoundScoreList.Clear();

		m_ResultError = false;

		m_PlayerHitInfo.Clear();

		// The parser's own Clear runs before the reference is dropped, emptying whatever it holds.
		if(m_ItemList != null){
			m_ItemList.Clear();
			m_ItemList =null;
		}
		
		if(m_ItemListMissionClear != null){
			m_ItemListMissionClear.Clear();
			m_ItemListMissionClear =null;
		}

		m_SurvivalRoundUnlockNo = 0;

        m_CharacterLvup = false;
        m_CharacterExp = 0;

		m_ResultReq = false;
		m_ResultReq2 = false;
		m_ResultReq3 = false;

		m_PVPRecord = 0;
		m_PVPWinPoint = 0;
		m_PVPWinPointBonus = 0;
		m_PVPIsNewRecord = false;
		m_PVPIntervalRecordList.Clear();
	}

	public bool IsResultRecv()
	{
		return m_ResultRecv;
	}

	/// <summary>
	/// Replaces the game reward, clearing the previous parser first so only the new list remains.
	/// </summary>
	public void SetGameReward( ItemDataParsor ItemList )
	{
		if(m_ItemList != null){
			m_ItemList.Clear();
			m_ItemList =null;
		}
		m_ItemList = ItemList;
	}
	public ItemDataParsor GetGameReward()
	{
		return m_ItemList;
	}
	public void SetMissionClearReward( ItemDataParsor ItemList )
	{
		if(m_ItemListMissionClear != null){
			m_ItemListMissionClear.Clear();
			m_ItemListMissionClear =null;
		}
		m_ItemListMissionClear = ItemList;
	}
	public ItemDataParsor GetMissionClearReward()
	{
		return m_ItemListMissionClear;
	}
	/// <summary>
	/// Call only after SetMissionClearReward has stored a list, because the field is dereferenced
	/// directly here.
	/// </summary>
	public void ClearMissionClearReward()
	{
		m_ItemListMissionClear.Clear();
		m_ItemListMissionClear =null;
	}
	public int GetGameScore()
	{
		return m_Record;
	}
	public int GetGamePoint()
	{
		return m_Point;
	}
	public int GetBonusGamePoint()
	{
		return m_BonusPoint;
	}
	public int GetEventGamePoint()
	{
		return m_EventPoint;
	}
    public int GetVIPGamePoint()
    {
        return m_VIPGamePoint;
    }

    /// <summary>
    /// Set only by the survival request, from the player's z position.
    /// </summary>
    public int GetDistacne()
	{
		return m_Distance;
	}
	public int GetGameExp()
	{
		return m_Exp;
	}
	public int GetFriendPoint()
	{
		return m_FriendPoint;
	}
	public bool IsDoubleBonus()
	{
		return m_IsDoubleBonus;
	}
	public bool GetMissionSuccess()
	{
		return m_MissionSuccess;
	}
	/// <summary>
	/// Returns the server-sent count: -1 after Clear until a dungeon or mission result arrives.
	/// GetKillZombieCount returns the running in-game count instead.
	/// </summary>
	public int GetZombieKillCount()
	{
		return m_KillZombieCount;
	}
	public int GetRequseSurvivor()
	{
		return m_RequseSurvivorCount;
	}
	public void AddSaveSurvivor( string UserID )
	{
		m_SaveSurvivorList.Add(UserID);
	}
	public void SuccessSaveHunter()
	{
		m_SaveHunterSuccess =true;
	}
	public bool IsSuccessSaveHunter()
	{
		return m_SaveHunterSuccess;
	}
	public void SuccessSupportFire()
	{
		m_SuccessSupportFire = true;
	}
	public bool IsSuccessSupportFire()
	{
		return m_SuccessSupportFire;
	}
	public void AddWeaponBoxReward( int Grade )
	{
	}
	/// <summary>
	/// Counted during play and sent by the dungeon, mission and survival requests; Clear resets it
	/// to 0.
	/// </summary>
	public void AddBatUseCount()
	{
		m_BatUseCount++;
	}
	public void AddContinueGameUseCount()
	{
		m_ContinueGameUseCount++;
	}
	public List <string> GetSaveSurvivorList()
	{
		return m_SaveSurvivorList;
	}
	public void AddRoundScore( int Score )
	{
		m_SurvivalRoundScoreList.Add(Score);
	}

	/// <summary>
	/// Entry point after a game ends. It records the pre-game score or rank for the current mode
	/// before sending, so IsNewRecord and GetChampRankDiff can compare against the old values once
	/// the server replies.
	/// </summary>
	public void RequestGameResult( bool Success )
	{
		if(m_ResultReq == true)
			return;

		// In dungeon mode, m_PrevScore is updated only when stage info exists for the mission
		// detail index. Otherwise it keeps its earlier value.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			MyMissionInfo.StageScoreInfo stageInfo = DataManager.Instance ().m_MyMissionInfo.GetStageInfo(DataManager.Instance().m_MyGameInfo.m_MissionDetailIndex);
			if(stageInfo!=null)
				m_PrevScore = stageInfo.Score;
			
			RequestDungeonGameResultToGS(Success);
			// Stored so RequestGameResultRetry can resend with the same outcome.
			m_Success = Success;
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION
			 || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			MyMissionInfo.StageScoreInfo stageInfo = DataManager.Instance ().m_MyMissionInfo.GetStageInfo(DataManager.Instance().m_MyGameInfo.m_MissionDetailIndex);
			int myScore = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(DataManager.Instance().m_MyGameInfo.m_MissionDetailIndex);

			// In mission and defence modes, the baseline comes from the mission detail score for
			// the current index.
			m_PrevScore = myScore;
			
			RequestMissionGameResultToGS(Success);
			m_Success = Success;
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL
				|| DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
		{
			// Max score and rank are read before the survival request, so later comparisons still
			// see the pre-game values.
			m_PrevScore = DataManager.Instance().m_MySurvivalRecord.GetMaxScore();
			m_PrevChampRank = DataManager.Instance().m_GameFriendList.GetMyRank();
			
			RequestSurvivalGameResultToGS();
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			// PVP sets no baseline; its new-record flag comes from the server in SetPVPGameResult.
			RequestPVPGameResult();
		}

		// Set after the branch for every mode, including modes with no branch, so further calls do
		// nothing until Clear.
		m_ResultReq = true;
	}

	public void RequestGameResultToKaKao()
	{
		int Score = 0;
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL
		   || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
		{
			// Survival score adds the round start score to the total. For example, 1200 + 300
			// gives 1500, the same formula the survival request sends.
			Score = ObjectManagerScript.ScoreManagerScript.GetTotalScore()+ObjectManagerScript.ScoreManagerScript.GetRoundStartScore();
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION
		        || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE
		        || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			Score = ObjectManagerScript.ScoreManagerScript.GetTotalScore();
		}
		int Point = ObjectManagerScript.ScoreManagerScript.GetPoint();
		// The stage manager's level is reduced by one here, so level 5 becomes 4.
		int Level = ObjectManagerScript.StageManagerScript.GetCurrentLevel()-1;
		int Distance = (int)ObjectManagerScript.PlayerScript.GetPosition().z;

		// Clears the rescue hunter list in the survivor manager after the values are read.
		ObjectManagerScript.SurvivorManagerScript.ClearRescueHunter();
	}

	public void RequestUpdateMyInfoToKaKao(){}

	/// <summary>
	/// Sends a dungeon result once per Clear; only RequestGameResultRetry resets m_ResultReq2 to
	/// allow a resend.
	/// </summary>
	public void RequestDungeonGameResultToGS( bool Success )
	{
		if(m_ResultReq2 == true)
			return;
		m_ResultReq2 = true;

		int Score = ObjectManagerScript.ScoreManagerScript.GetTotalScore();
		int Point = ObjectManagerScript.ScoreManagerScript.GetPoint();
		int IsClear = 0;
		if(Success == true)
			IsClear =1;
		// Rescued survivors are counted only on success. A failed run sends 0 even if the list has
		// entries.
		int HostageRescueCount =0;
		if(Success == true){
			HostageRescueCount = m_SaveSurvivorList.Count;
		}
		
		int IsMaxGunCount = 0;
		// Sends 1 when the weapon inventory is full, meaning the count is at or above the maximum,
		// otherwise 0.
		if(DataManager.Instance().m_MyWeaponList.GetWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
		{
			IsMaxGunCount = 1;
		}
		
		int GameCount = DataManager.Instance().m_MyGameInfo.m_MyGamePlayCount;
		
		// The server expects at least five hit-info entries, so missing ones are filled with
		// zeros. For example, after SetMissionDifficultLog(3) the list is [3] and becomes
		// [3,0,0,0,0]; five or more entries are left unchanged.
		int hitinfoCount = m_PlayerHitInfo.Count;
		if(hitinfoCount < 5)
		{
			for(int i=0;i<5-hitinfoCount;i++)
			{
				m_PlayerHitInfo.Add(0);
			}
		}
		
		// The distance percent is truncated to an int, so 87.9 becomes 87.
		int PlayerHPFillTimePercent = (int)ObjectManagerScript.PlayerScript.GetDistancePercent();
		
		int OverCharacterLv = 0;
        // Sends 1 only when the current character's level equals the maximum.
        if (DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar == CommonDefine.MAX_CHARACTER_Lv)
		{
			OverCharacterLv = 1;
		}
		
		// 장비 효과
		// 장착한 모든 장비에 ExtraGoldInEquipment 어빌리티 효과가 있는지 확인
		int ExtraGoldPercent = (int)DataManager.Instance().m_MyEquipmentList.GetAbilityValue(EEquipmentAbility.E_eExtraGold);


        //플레이타임체크
        CSDataProcessor.Instance().RequestCharacterHeartInfo();
		
		// The server reply is expected through SetDungeonGameResult or SetResultError.
		CSDataProcessor.Instance().RequestUpdateDungeonResult(DataManager.Instance().m_MyGameInfo.m_DungeonDetailIndex
		                                                     ,DataManager.Instance().m_MyGameInfo.m_RecordIndex
		                                                     ,Score
		                                                     ,IsClear
		                                                     ,HostageRescueCount
		                                                     ,m_BatUseCount
		                                                     ,IsMaxGunCount
		                                                     ,GameCount
		                                                     ,m_PlayerHitInfo
		                                                     ,PlayerHPFillTimePercent
		                                                     ,OverCharacterLv
		                                                     );
		
		
		
		

		// 미션 퀘스트 업데이트
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ERescueSurvior, m_SaveSurvivorList.Count);
		// Daily quest records are added here, before the quest check and upload that close this
		// method. A retry re-enters the method, so these records run again.
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.EZombieKill, ObjectManagerScript.ScoreManagerScript.GetTotalZombieKillCount());



		// 생존자 본부로 이동시키는 리스트 처리
		ObjectManagerScript.SurvivorManagerScript.ClearRescueHunter();
		
		// The host-kill quest record is added only for a cleared dungeon.
		if(Success == true)
		{
			DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.EKill_Host,1);
		}
		
		// Checking and uploading the quest records come last, after every RunQuestDayRecord call
		// in this path.
		DataManager.Instance().m_MyQuestList.CheckInGameRecoreQuest();
		DataManager.Instance().m_MyQuestList.RequestUpdateQuestRecord();
	}
	/// <summary>
	/// Sends the survival result once per Clear, guarded by its own flag, m_ResultReq3, so it does
	/// not share a guard with the dungeon, mission or PVP sends.
	/// </summary>
	public void RequestSurvivalGameResultToGS()
	{
		if(m_ResultReq3 == true)
			return;
		m_ResultReq3 = true;
		
		
		int Score = ObjectManagerScript.ScoreManagerScript.GetTotalScore()+ObjectManagerScript.ScoreManagerScript.GetRoundStartScore();
		int Point = ObjectManagerScript.ScoreManagerScript.GetPoint();
		
		// The player's z position is truncated and also kept in m_Distance for GetDistacne. For
		// example, z 1234.9 stores 1234.
		int Distance = (int)ObjectManagerScript.PlayerScript.GetPosition().z;
		m_Distance = Distance;
		
		int StartRound = DataManager.Instance().m_MyGameInfo.m_StartLevel;
		// Sends -1 unless SuccessSaveHunter was called during the game, in which case the game
		// info's hunter serial is sent.
		int HunterSN = -1;
		
		if(m_SaveHunterSuccess == true)
		{
			HunterSN = DataManager.Instance().m_MyGameInfo.m_HunterSN;
		}
		
		
		// 3. 무기박스 관련
		int IsMaxGunCount = 0;
		if(DataManager.Instance().m_MyWeaponList.GetWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
		{
			IsMaxGunCount = 1;
		}
		
		int GameCount = DataManager.Instance().m_MyGameInfo.m_MyGamePlayCount;
		
		int hitinfoCount = m_PlayerHitInfo.Count;
		if(hitinfoCount < 5)
		{
			for(int i=0;i<5-hitinfoCount;i++)
			{
				m_PlayerHitInfo.Add(0);
			}
		}
		
		// 장비 효과
		// 장착한 모든 장비에 ExtraGoldInEquipment 어빌리티 효과가 있는지 확인
		int ExtraGoldPercent = (int)DataManager.Instance().m_MyEquipmentList.GetAbilityValue(EEquipmentAbility.E_eExtraGold);
		
		

		// Sends 1 when the game info reports the bless item as active.
		int EVENT2GoldFlag = 0;
		if(GameScript.GetDataManager ().m_MyGameInfo.IsItem_Bless())
		{
			EVENT2GoldFlag = 1;
		}
		
		// Survival sends no clear flag, so the survivor count is sent whether or not the run
		// succeeded.
		CSDataProcessor.Instance().RequestUpdateGameResult(Score
		                                                  ,StartRound
		                                                  ,Distance
		                                                  ,m_SurvivalRoundScoreList
		                                                  ,m_SaveSurvivorList.Count
		                                                  ,HunterSN
		                                                  ,m_ContinueGameUseCount
		                                                  ,m_BatUseCount
		                                                  ,IsMaxGunCount
		                                                  ,GameCount
		                                                  ,m_PlayerHitInfo
		                                                  ,ExtraGoldPercent
		                                                  ,EVENT2GoldFlag
		                                                  );
		
		ObjectManagerScript.SurvivorManagerScript.ClearRescueHunter();
		
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.EZombieKill, ObjectManagerScript.ScoreManagerScript.GetTotalZombieKillCount());
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ERescueSurvior, m_SaveSurvivorList.Count);
		// Each send adds one survival play to the quest record. A retry re-enters this method and
		// adds it again.
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ESurvivalGamePlay, 1);
		DataManager.Instance().m_MyQuestList.CheckInGameRecoreQuest();
		DataManager.Instance().m_MyQuestList.RequestUpdateQuestRecord();
		
		// 플레이타임 체크
		CSDataProcessor.Instance().RequestCharacterHeartInfo();
	}
	
	/// <summary>
	/// Sends a mission or defence result, sharing m_ResultReq2 with the dungeon and PVP sends.
	/// </summary>
	public void RequestMissionGameResultToGS( bool Success )
	{
		if(m_ResultReq2 == true)
			return;
		m_ResultReq2 = true;
		
		int Score = ObjectManagerScript.ScoreManagerScript.GetTotalScore();
		int Point = ObjectManagerScript.ScoreManagerScript.GetPoint();
		int IsClear = 0;
		if(Success == true)
			IsClear =1;
		int HostageRescueCount =0;
		if(Success == true){
			HostageRescueCount = m_SaveSurvivorList.Count;
		}
		
		int IsMaxGunCount = 0;
		if(DataManager.Instance().m_MyWeaponList.GetWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
		{
			IsMaxGunCount = 1;
		}
		
		int GameCount = DataManager.Instance().m_MyGameInfo.m_MyGamePlayCount;
		
		int hitinfoCount = m_PlayerHitInfo.Count;
		if(hitinfoCount < 5)
		{
			for(int i=0;i<5-hitinfoCount;i++)
			{
				m_PlayerHitInfo.Add(0);
			}
		}
		
		int PlayerHPFillTimePercent = (int)ObjectManagerScript.PlayerScript.GetDistancePercent();
		
		int OverCharacterLv = 0;
        if (DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar == CommonDefine.MAX_CHARACTER_Lv)
		{
			OverCharacterLv = 1;
		}
		
		// 장비 효과
		// 장착한 모든 장비에 ExtraGoldInEquipment 어빌리티 효과가 있는지 확인
		int ExtraGoldPercent = (int)DataManager.Instance().m_MyEquipmentList.GetAbilityValue(EEquipmentAbility.E_eExtraGold);
		
		
		// 플레이타임 체크
		CSDataProcessor.Instance().RequestCharacterHeartInfo();
		
		
		int EVENT2GoldFlag = 0;
		if(GameScript.GetDataManager ().m_MyGameInfo.IsItem_Bless())
		{
			EVENT2GoldFlag = 1;
		}

		// In fast-clear mode, a successful mission with no positive score sends 100000 instead.
		// This lookup needs a scene object named Game with a Game2 component.
		if (GameObject.Find("Game").GetComponent<Game2>().m_FastClear_Mode &&
		    Success == true &&
			Score <= 0)
		{
			Score = 100000;
		}

		// The server reply is expected through SetMissionGameResult or SetResultError.
		CSDataProcessor.Instance().RequestUpdateMissionResult(DataManager.Instance().m_MyGameInfo.m_MissionDetailIndex
		                                                      ,Score
		                                                      ,IsClear
		                                                      ,HostageRescueCount
		                                                      ,m_BatUseCount
		                                                      ,IsMaxGunCount
		                                                      ,GameCount
		                                                      ,m_PlayerHitInfo
		                                                      ,PlayerHPFillTimePercent
		                                                      ,OverCharacterLv
		                                                      ,ExtraGoldPercent
		                                                      ,EVENT2GoldFlag
		                                                      );
		
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ERescueSurvior, m_SaveSurvivorList.Count);
		
		// The mission-clear quest record is added only on success.
		if(Success == true)
		{
			DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.EMissionClear,1);
		}
		
		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.EZombieKill, ObjectManagerScript.ScoreManagerScript.GetTotalZombieKillCount());
		
		// 생존자 본부로 이동시키는 리스트 처리
		ObjectManagerScript.SurvivorManagerScript.ClearRescueHunter();

		DataManager.Instance().m_MyQuestList.CheckInGameRecoreQuest();
		DataManager.Instance().m_MyQuestList.RequestUpdateQuestRecord();
		
	}

	/// <summary>
	/// Stores the dungeon reply. It sets no record or points, so the getters for those keep their
	/// earlier values.
	/// </summary>
	public void SetDungeonGameResult( bool MissionSuccess, int RequseCount, int ZombieKillCount )
	{
		m_RequseSurvivorCount = RequseCount;
		m_KillZombieCount = ZombieKillCount;
		m_MissionSuccess = MissionSuccess;
		m_ResultRecv =true;

		// Refreshes the popup only if it is already active. Otherwise the stored values wait for a
		// later read.
		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeSelf)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().Show();
		}
	}

	/// <summary>
	/// Stores the survival reply and pushes the record to the friend list before refreshing the
	/// popup.
	/// </summary>
	public void SetSurvivalGameResult( int Record, int Point, int BonusPoint, int EventPoint, int VIPGamePoint, int FriendPoint, int IsDoubleBonus )
	{
		m_Record = Record;
		m_Point = Point;
		m_BonusPoint = BonusPoint;
		m_EventPoint = EventPoint;
		m_VIPGamePoint = VIPGamePoint;
		m_FriendPoint = FriendPoint;

		// Any value other than 1 leaves the flag unchanged rather than clearing it.
		if(IsDoubleBonus == 1)
			m_IsDoubleBonus =true;

		m_ResultRecv =true;

		DataManager.Instance().m_GameFriendList.UpdateMyRecord(Record);
		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeSelf)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().Show();
		}
	}

	/// <summary>
	/// Stores the full mission reply, including counts, points and stars.
	/// </summary>
	public void SetMissionGameResult( bool MissionSuccess, int Record,  int Star, int Point, int BonusPoint, int EventPoint, int VIPGamePoint, int FriendPoint, int IsDoubleBonus, int RequseCount, int ZombieKillCount )
	{
		m_RequseSurvivorCount = RequseCount;
		m_KillZombieCount = ZombieKillCount;
		m_MissionSuccess = MissionSuccess;

		m_Record = Record;
		m_Point = Point;
		m_BonusPoint = BonusPoint;
		m_EventPoint = EventPoint;
		m_VIPGamePoint = VIPGamePoint;
		m_FriendPoint = FriendPoint;

		if(IsDoubleBonus == 1)
			m_IsDoubleBonus =true;

		m_Star = Star;
		m_ResultRecv =true;

		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeSelf)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().Show();
		}
	}

	public int GetMissionResultCharacterType()
	{
		return m_CharacterType;
	}
	public int GetMissionResultCharacterLv()
	{
		return m_CharacterLv;
	}
	public int GetMissionResultCharacterAddExp()
	{
		return m_CharacterExp;
	}
	
	public int GetMissionResultStar()
	{
		return m_Star;
		
	}
	
	public int GetFriendRankDiff()
	{
		return 0; 
	}
	
	/// <summary>
	/// A positive result means the rank number fell. For example, rank 7 before and 4 now returns
	/// 3. It is meaningful only after the survival branch has captured m_PrevChampRank.
	/// </summary>
	public int GetChampRankDiff()
	{
		return m_PrevChampRank - DataManager.Instance().m_GameFriendList.GetMyRank(); 
	}
	

	/// <summary>
	/// Mission, defence and dungeon games need a successful result first. Then it is true only when
	/// the server record beats the pre-game score and is above 0. For example, previous 500 and
	/// record 800 gives true, while a record of 0 gives false.
	/// </summary>
	public bool IsNewRecord()
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION
		   || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE
		   || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			if(m_MissionSuccess == false)
				return false;
		}

		if(m_PrevScore < m_Record && m_Record > 0)
			return true;
		return false;
	}

	/// <summary>
	/// Resets only the inner send flag of the current mode, then resends. The dungeon and mission
	/// resends reuse the stored m_Success. PVP and other modes do nothing here.
	/// </summary>
	public void RequestGameResultRetry()
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			m_ResultReq2 = false;
			RequestDungeonGameResultToGS(m_Success);
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION
		   || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			m_ResultReq2 = false;
			RequestMissionGameResultToGS(m_Success);
			
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL
		        || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
		{
			m_ResultReq3 = false;
			RequestSurvivalGameResultToGS();
		}
	}

	/// <summary>
	/// Also marks the result as received, so callers must check IsResultError to tell a failure
	/// from a real result.
	/// </summary>
	public void SetResultError()
	{
		m_ResultRecv =true;
		m_ResultError =true;

		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeSelf)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().Show();
		}
	}

	public bool IsResultError()
	{
		return m_ResultError;
	}

	/// <summary>
	/// Replaces the hit-info list with a single difficulty entry; the send methods later pad it
	/// with zeros to five entries.
	/// </summary>
	public void SetMissionDifficultLog( int Difficult )
	{
		m_PlayerHitInfo.Clear();
		m_PlayerHitInfo.Add(Difficult);
	}

	public void SetSurvivalRoundUnlock( int RoundNo )
	{
		m_SurvivalRoundUnlockNo = RoundNo;
	}

	public bool IsCharacterLvUp()
	{
		return m_CharacterLvup;
	}
	
	public int GetCharacterExp()
	{
		return m_CharacterExp;
	}

    /// <summary>
    /// Stores the character outcome read by IsCharacterLvUp, GetCharacterExp and the
    /// GetMissionResultCharacter getters.
    /// </summary>
    public void SetCharacterInfo(bool IsLvUp, int Exp, int CharacterType, int CharacterLv)
    {
        m_CharacterLvup = IsLvUp;
        m_CharacterExp = Exp;
        m_CharacterLv = CharacterLv;
        m_CharacterType = CharacterType;
    }

	/// <summary>
	/// Sends the PVP result once per Clear through m_ResultReq2; RequestGameResultRetry does not
	/// resend it.
	/// </summary>
	public void RequestPVPGameResult()
	{
		if(m_ResultReq2 == true)
			return;
		m_ResultReq2 = true;

		int MapNo = DataManager.Instance().m_MyGameInfo.m_PVPSelectStageNo;
		// The PVP record is scaled by 100 and truncated, so 12.345 is sent as 1234.
		int Record = (int)(ObjectManagerScript.ScoreManagerScript.GetPVPRecord()*100);
		int Rank = ObjectManagerScript.ScoreManagerScript.GetPVPRank();
		// Intervals 0 to 9 are scaled the same way and appended to the list, which is not cleared
		// here.
		for(int i = 0; i < 10; ++i)
		{
			m_PVPIntervalRecordList.Add((int)(ObjectManagerScript.ScoreManagerScript.GetPVPIntervalRecord(i)*100));
		}

		MyCharacterList.CharacterInfo Info = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
		
		int UseCharacter = Info.CharacterType;
		
		// 무기선택
		int MainWeaponSN = 0;
		int SubWeaponSN = 0;

		// The first non-empty gun slot of the current character becomes the main weapon and the
		// second becomes the sub weapon. The loop stops once both are found, and either stays 0 if
		// no slot fills it.
		for(int i = 0,GunSlotCnt = DataManager.Instance().m_MyWeaponList.GetGunTotalSlotSize(); i < GunSlotCnt; i++)
		{
			MyWeaponList.MYWeaponInfo GunInfo = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), i);
			if (GunInfo != null)
			{
				if (MainWeaponSN == 0)
				    MainWeaponSN = (int)GunInfo.WeaponSN;
				else if (SubWeaponSN == 0)
					SubWeaponSN = (int)GunInfo.WeaponSN;

				if (MainWeaponSN != 0 && SubWeaponSN != 0)
				    break;
			}
		}	
		
		CSDataProcessor.Instance().RequestPVPGameEnd(MapNo, Record, Rank, m_PVPIntervalRecordList, UseCharacter, MainWeaponSN, SubWeaponSN);

		DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.EPVPPlay,1);
		DataManager.Instance().m_MyQuestList.RequestUpdateQuestRecord();
	}
	
	/// <summary>
	/// Stores the PVP reply. The new-record flag turns on only for 1 and stays until Clear. The
	/// popup is refreshed through ShowPVP rather than Show.
	/// </summary>
	public void SetPVPGameResult( int Record, int WinPoint, int WinPointBonus, int IsNewRecord )
	{
		m_PVPRecord = Record;
		m_PVPWinPoint = WinPoint;
		m_PVPWinPointBonus = WinPointBonus;
		m_ResultRecv = true;

		if(IsNewRecord ==1)
			m_PVPIsNewRecord =true;

		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeSelf)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().ShowPVP();
		}
	}

	public int GetPVPRecord()
	{
		return m_PVPRecord;
	}

	public int GetPVPWinPoint()
	{
		return m_PVPWinPoint;
	}

	public int GetPVPWinPointBonus()
	{
		return m_PVPWinPointBonus;
	}
	public bool IsPVPIsNewRecord()
	{
		return m_PVPIsNewRecord;
	}

	/// <summary>
	/// Running in-game counts, written during play and not reset by Clear; the server-returned
	/// counts live in separate fields.
	/// </summary>
	public void SetKillZombieCount( int Count )
	{
		m_CurrentMissionZombieKillCount = Count;
	}

	public void SetSurvivorRequseCount( int Count )
	{
		m_CurrentMissionSurvivorRequseCount = Count;
	}

	// 현재까지 기록중인 미션정보
	public int GetKillZombieCount()
	{
		return m_CurrentMissionZombieKillCount;
	}

	public int GetSurvivorRequseCount()
	{
		return m_CurrentMissionSurvivorRequseCount;
	}

	public void SetFullZombieCount( int Count )
	{
		m_CurrentMissionZombieFullCount = Count;
	}
	public int GetFullZombieCount()
	{
		return m_CurrentMissionZombieFullCount;
	}
}
