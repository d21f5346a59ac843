/*
 * Keeps the in-game score broken down by source in MyVar_int holders. Each Add_ method adds to one
 * category and to the running total, then refreshes the on-screen score. ResetScore rebuilds every
 * holder at zero, first releasing the old ones through OnDestroy. It also loads the survival start
 * score and clears the PVP figures. GameResult and SaveRoundScore fold play time into the score
 * for mission, defence and dungeon modes. Per-round deltas are reported to the result manager. A
 * separate dictionary counts quest events, and jump combos keep their best streak.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreManager : BaseBehaviour
{
	/// <summary>
	/// Values 0 to 5 key the quest counters; MAX_SIZE is only the count that InitInGameQuest loops
	/// up to.
	/// </summary>
	public enum EInGameQuest : int
	{
		KILL_FOOTBALLER			= 0,
		KILL_INSANE				= 1,
		KILL_YELLOW_RESEARCHER	= 2,
		KILL_WHITE_RESEARCHER	= 3,
		KILL_SHIELD_ZOMBIE		= 4,
		JUMP_COMBO				= 5,
		MAX_SIZE				= 6,
	}

	Dictionary<EInGameQuest, int> m_InGameQuestList = new Dictionary<EInGameQuest, int>();

	MyVar_int	m_TotalScore;

	float		m_killtime;
	float		m_killlimittime;
	bool		m_combo;

	MyVar_int	m_comboCount;
	
	bool		m_comboAlarm;
	
	MyVar_int	m_RoundStartScore;			//라운드 시작시 베팅한 점수 이리로 옮김
	MyVar_int	m_KillScore;				//제거된 좀비 점수 합계
	MyVar_int	m_TimeScore;				//시간 내 점수 합계
	MyVar_int	m_AllKillScore;				//올킬 점수 합계
	MyVar_int	m_AvoidScore;				//도망 점수 합계
	MyVar_int	m_ComboScore;				//콤보 킬 점수 합계
	MyVar_int	m_SkyComboScore;			//스카이 콤보킬 점수 합계
	MyVar_int	m_HeadshotScore;			//헤드샷 점수 합계
	MyVar_int	m_SaveSurvivorScore;		//생존자 구출 점수 합계
	MyVar_int	m_EtcScore;					//Boss , 아레나 보상 등 점수 합계
	/// <summary>
	/// Highest JUMP_COMBO streak seen before a reset, so a broken combo does not lose the best
	/// value.
	/// </summary>
	int			m_MaxJumpCombo;				//최고 점프 콤보
	
	MyVar_int	m_Point;
	/// <summary>
	/// Holds the value shifted by a constant. Example: SetInitBonusScore(100) stores 154661, and
	/// GetInitBonusScore returns 100.
	/// </summary>
	int			m_InitBonusScore;
	MyVar_int	m_RoundScore;
	MyVar_int	m_CurrentRoundScore;
	
	MyVar_int	ZombieKillCount;

	/// <summary>
	/// m_PVPRecord, m_PVPRank and the ten interval slots are set only by their setters and zeroed
	/// by ResetScore.
	/// </summary>
	float m_PVPRecord;
	int m_PVPRank;
	
	float[] m_PVPIntervalRecordList = new float[10];

	public ScoreManager()
	{
	}

	public override void Initialize()
	{
	}

	// Use this for initialization
	void Start()
	{
		// Start needs the "_GD_ConfigManager" object with a ConfigScore component, or this lookup
		// throws before the score is reset.
		m_killlimittime	= GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_Combo_Time;
		ResetScore();
		
		InitInGameQuest();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// Each holder is checked for null first, so calling this again, or before ResetScore has ever
	/// run, is harmless. Nulling the field keeps a released holder from being released twice.
	/// </summary>
	void OnDestroy()
	{
		if(m_TotalScore != null)
		{
			m_TotalScore.RemoveValue();
			m_TotalScore = null;
		}
		
		if(m_RoundStartScore != null)
		{
			m_RoundStartScore.RemoveValue();
			m_RoundStartScore = null;
		}
		
		if(m_comboCount != null)
		{
			m_comboCount.RemoveValue();
			m_comboCount = null;
		}
		
		if(m_KillScore != null)
		{
			m_KillScore.RemoveValue();
			m_KillScore = null;
		}
		
		if(m_TimeScore != null)
		{
			m_TimeScore.RemoveValue();
			m_TimeScore = null;
		}
		
		if(m_AllKillScore != null)
		{
			m_AllKillScore.RemoveValue();
			m_AllKillScore = null;
		}
		
		if(m_AvoidScore != null)
		{
			m_AvoidScore.RemoveValue();
			m_AvoidScore = null;
		}
		
		if(m_ComboScore != null)
		{
			m_ComboScore.RemoveValue();
			m_ComboScore = null;
		}
		
		if(m_SkyComboScore != null)
		{
			m_SkyComboScore.RemoveValue();
			m_SkyComboScore = null;
		}
		
		if(m_HeadshotScore != null)
		{
			m_HeadshotScore.RemoveValue();
			m_HeadshotScore = null;
		}
		
		if(m_SaveSurvivorScore != null)
		{
			m_SaveSurvivorScore.RemoveValue();
			m_SaveSurvivorScore = null;
		}
		
		if(m_EtcScore != null)
		{
			m_EtcScore.RemoveValue();
			m_EtcScore = null;
		}
		
		if(m_Point != null)
		{
			m_Point.RemoveValue();
			m_Point = null;
		}
		
		if(m_RoundScore != null)
		{
			m_RoundScore.RemoveValue();
			m_RoundScore = null;
		}
		
		if(m_CurrentRoundScore != null)
		{
			m_CurrentRoundScore.RemoveValue();
			m_CurrentRoundScore = null;
		}
		
		if(ZombieKillCount != null)
		{
			ZombieKillCount.RemoveValue();
			ZombieKillCount = null;
		}
	}
	
	/// <summary>
	/// Every holder is created new here, so references from before a reset point at the released
	/// objects, not the new ones.
	/// </summary>
	public void ResetScore()
	{
		OnDestroy();
		
		m_TotalScore			= new MyVar_int();
		m_RoundStartScore		= new MyVar_int();
		
		m_comboCount			= new MyVar_int();
		
		m_KillScore				= new MyVar_int();
		m_TimeScore				= new MyVar_int();
		m_AllKillScore			= new MyVar_int();
		m_AvoidScore			= new MyVar_int();
		m_ComboScore			= new MyVar_int();
		m_SkyComboScore			= new MyVar_int();
		m_HeadshotScore			= new MyVar_int();
		m_SaveSurvivorScore		= new MyVar_int();
		m_EtcScore				= new MyVar_int();
		
		m_Point					= new MyVar_int();
		m_RoundScore			= new MyVar_int();
		
		m_CurrentRoundScore		= new MyVar_int();
		
		ZombieKillCount			= new MyVar_int();
		
		m_KillScore.MyVar		= 0;
		m_TimeScore.MyVar		= 0;
		m_AllKillScore.MyVar	= 0;
		m_AvoidScore.MyVar		= 0;
		m_ComboScore.MyVar		= 0;
		m_SkyComboScore.MyVar	= 0;
		m_HeadshotScore.MyVar	= 0;
		m_SaveSurvivorScore.MyVar	= 0;
		m_EtcScore.MyVar		= 0;		
		m_comboCount.MyVar		= 0;	
		m_RoundScore.MyVar		= 0;
		
		m_CurrentRoundScore.MyVar	= 0;

		m_Point.MyVar			= 0;
		m_TotalScore.MyVar		= 0;
		m_RoundStartScore.MyVar	= 0;
		
		// Only the survival mode starts from a non-zero base. That base is shown in the UI but is
		// not part of m_TotalScore.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			m_RoundStartScore.MyVar = DataManager.Instance().m_MyGameInfo.GetStartScore();
		}
		
		ZombieKillCount.MyVar	= 0;
		SetUIScore();
		
		
		m_PVPRecord	= 0.0f;
		m_PVPRank	= 0;
		
		for(int i = 0;i < 10;i++)
		{
			m_PVPIntervalRecordList[i] = 0.0f;
		}
	}

	/// <summary>
	/// The score is always added. The kill counter rises only for Type 1 to 6, 8, 9, 10 and 12, so
	/// types 7, 11 and any others score without counting.
	/// </summary>
	public void Kill(int Type, int Score)
	{
		m_KillScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;		
	
		SetUIScore();
		
		if(Type == 1)
		{	// Scientist
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 2)
		{	
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 3) 
		{
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 4) 
		{
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 5) 
		{
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 6) 
		{
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 8) 
		{
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 9) 
		{
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 10) 
		{
			ZombieKillCount.MyVar += 1;
		}
		else if(Type == 12) 
		{
			ZombieKillCount.MyVar += 1;
		}
	}
	
	public int GetRoundStartScore()
	{
		return m_RoundStartScore.MyVar;
	}
	
	public int GetTotalScore()
	{
		return m_TotalScore.MyVar;
	}
	
	public int GetKillScore()
	{
		return m_KillScore.MyVar;
	}
	
	public int GetTimeScore()
	{
		return m_TimeScore.MyVar;
	}
	
	public int GetComboScore()
	{
		return m_ComboScore.MyVar;
	}
	
	public int GetAllKillScore()
	{
		return m_AllKillScore.MyVar;
	}
	
	public int GetSkyComboScore()
	{
		return m_SkyComboScore.MyVar;
	}
	
	public int GetHeadShotScore()
	{
		return m_HeadshotScore.MyVar;
	}
	
	public int GetSaveSurvivorScore()
	{
		return m_SaveSurvivorScore.MyVar;
	}
	
	public int GetAvoidScore()
	{
		return m_AvoidScore.MyVar;
	}
	
	public int GetEtcScore()
	{
		return m_EtcScore.MyVar;
	}
	
	public int GetCurrentRoundScore()
	{
		return m_CurrentRoundScore.MyVar;
	}
	
	/// <summary>
	/// Leaves out time, avoid, survivor, etc and start scores. Example: kill 500, all-kill 100,
	/// combo 50, sky 20 and headshot 30 gives 700.
	/// </summary>
	public int GetTotalZombieScore()
	{
		return (m_AllKillScore.MyVar + m_KillScore.MyVar + m_ComboScore.MyVar + m_SkyComboScore.MyVar + m_HeadshotScore.MyVar);
	}
	
	/// <summary>
	/// Example: in mission mode, 90 s at an m_Time_Score of 10 sets the time score to 900 and adds
	/// 900 to the total. In survival, nothing changes.
	/// </summary>
	public void GameResult(int GameTime)
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			m_TimeScore.MyVar = GameTime * GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_Time_Score;
		
			m_TotalScore.MyVar += m_TimeScore.MyVar;

		}
	}
	
	public void AddPoint(int Point)
	{
		m_Point.MyVar += Point;
	}
	
	public int GetPoint()
	{
		return m_Point.MyVar;
	}
	
	public void Add_AllKillScore(int Score)
	{
		m_AllKillScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;		

		SetUIScore();
	}
	
	public void Add_AvoidScore(int Score)
	{
		m_AvoidScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;

		SetUIScore();
	}
	
	public void Add_ComboScore(int Score)
	{
		m_ComboScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;		

		SetUIScore();
	}
	
	public void Add_SkyComboScore(int Score)
	{
		m_SkyComboScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;		
		
		SetUIScore();
	}
		
	public void Add_HeadShortScore(int Score)
	{
		m_HeadshotScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;		

		SetUIScore();
	}
	
	public void Add_SaveSurvivorScore(int Score)
	{
		m_SaveSurvivorScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;		

		SetUIScore();
	}
		
	public void Add_EtcScore(int Score)
	{
		m_EtcScore.MyVar += Score;		
		m_TotalScore.MyVar += Score;		

		SetUIScore();
	}
	
	public void SetInitBonusScore(int Score)
	{
		m_InitBonusScore = Score + 154561;
	}
	
	public int GetInitBonusScore()
	{
		return m_InitBonusScore - 154561;
	}

	/// <summary>
	/// Keeps a running cumulative figure in m_RoundScore, so each call reports only what was gained
	/// since the previous call.
	/// </summary>
	public void SaveRoundScore(int GameTime)
	{
		int		TimeScore	= 0;
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			TimeScore = GameTime * GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_Time_Score;
		}
		
		// Example: total 1000 plus 30 s at 10 gives 1300. With 800 saved before, 500 is reported
		// and 1300 becomes the new base. The time part is not added to m_TotalScore here.
		int		TempRoundScore	= m_TotalScore.MyVar + TimeScore;
		m_CurrentRoundScore.MyVar	= TempRoundScore - m_RoundScore.MyVar;
	
		DataManager.Instance().m_MyGameResultManager.AddRoundScore(m_CurrentRoundScore.MyVar);

		m_RoundScore.MyVar			= TempRoundScore;
		
		
	}
	
	public int GetTotalZombieKillCount()
	{
		return ZombieKillCount.MyVar;
	}

	/// <summary>
	/// The displayed score is the total plus the round start score, so survival shows its starting
	/// base as well.
	/// </summary>
	void SetUIScore()
	{
		int		InGameScore	= m_TotalScore.MyVar + m_RoundStartScore.MyVar;
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetGameScore(InGameScore);
	}

	/// <summary>
	/// Pre-filling every key means the indexers in ResetInGameQuest_JumpCombo and
	/// GetInGameQuestData never meet a missing JUMP_COMBO entry after Start.
	/// </summary>
	public void InitInGameQuest()
	{
		m_InGameQuestList.Clear();
		
		for(int i = 0;i < (int)EInGameQuest.MAX_SIZE;i++)
		{
			m_InGameQuestList[(EInGameQuest)i] = 0;
		}

		m_MaxJumpCombo = 0;
	}
	
	/// <summary>
	/// Saves the streak as the best before zeroing it. Example: a streak of 4 ends, so
	/// m_MaxJumpCombo becomes 4 and the counter goes back to 0.
	/// </summary>
	public void ResetInGameQuest_JumpCombo()
	{
		if(m_InGameQuestList[EInGameQuest.JUMP_COMBO] > m_MaxJumpCombo)
		{
			m_MaxJumpCombo = m_InGameQuestList[EInGameQuest.JUMP_COMBO];
		}
		
		m_InGameQuestList[EInGameQuest.JUMP_COMBO] = 0;
	}

	/// <summary>
	/// Adds a missing key with 0 before adding, so unknown types start counting from
	/// AdditionalValue.
	/// </summary>
	public void AddInGameQuestData(EInGameQuest InGameType, int AdditionalValue = 1)
	{
		if(m_InGameQuestList.ContainsKey(InGameType) == false)
		{
			m_InGameQuestList[InGameType] = 0;
		}
		
		m_InGameQuestList[InGameType] += AdditionalValue;
	}
	
	public void ResetInGameQuest(EInGameQuest IngameType)
	{
		if(m_InGameQuestList.ContainsKey(IngameType) == true)
		{
			m_InGameQuestList[IngameType] = 0;
		}
	}
	
	public int GetInGameQuestData(EInGameQuest InGameType)
	{
		if(m_InGameQuestList.ContainsKey(InGameType) == false)
		{
			return 0;
		}
		
		//플레이 중 변화는 jump_combo 값을 쓰지 않는다
		if(InGameType == EInGameQuest.JUMP_COMBO)
		{
			// Returns the larger of the live streak and the best one. Example: with a best of 4, a
			// live 2 returns 4 and a live 6 returns 6.
			if(m_InGameQuestList[EInGameQuest.JUMP_COMBO] > m_MaxJumpCombo)
			{
				return m_InGameQuestList[EInGameQuest.JUMP_COMBO];
			}
			else
			{
				return m_MaxJumpCombo;
			}
		}
		else
		{
			return m_InGameQuestList[InGameType];
		}
	}

	public void SetPVPRecord(float Time)
	{
		m_PVPRecord = Time;
	}
	
	public float GetPVPRecord()
	{
		return m_PVPRecord;
	}
	
	public void SetPVPRank(int Rank)
	{
		m_PVPRank = Rank;
	}
	
	public int GetPVPRank()
	{
		return m_PVPRank;
	}

	/// <summary>
	/// The list has 10 slots, so an index outside 0 to 9 throws IndexOutOfRangeException; the
	/// getter below does the same.
	/// </summary>
	public void SetPVPIntervalRecord(int index, float Time)
	{
		m_PVPIntervalRecordList[index] = Time;
	}
	
	public float GetPVPIntervalRecord(int index)
	{
		return m_PVPIntervalRecordList[index];
	}
}
