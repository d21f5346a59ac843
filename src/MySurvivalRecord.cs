/*
 * Tracks survival-mode bests: top score, packed round and distance, and a per-round score table
 * whose entries are checked against each round's ConditionScore in ProductTable. UpdateRoundRecord
 * checks a round's own condition, while IsRoundUnlock and GetMaxDropRound use the previous
 * round's. Rounds up to m_MaxUnlockRound, which is set from outside, count as unlocked without a
 * check.
 */
using UnityEngine;
using System.Collections.Generic;


public class MySurvivalRecord : BaseObject {

	public class SurvivalRecordInfo
	{
		public int Score;
		public bool Unlocked;
	}
	
	int m_MaxScore = 0;
	int m_MaxRound = 0;
	int m_MaxDistance = 0;
	int m_IsWeekReward = 0;
	int m_MaxUnlockRound = 0; // 현재 진행한 서바이벌모드중 가장 높은 라운드 수
	int m_RoundUnlockNotice = 0;
	bool m_SetDivision = false;
	
	private Dictionary<int, SurvivalRecordInfo> 	m_SurvivalScoreList  = new Dictionary<int, SurvivalRecordInfo>();
	
	public MySurvivalRecord()
	{
		
		Awake();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// m_MaxUnlockRound and m_RoundUnlockNotice keep their values through Init.
	/// </summary>
	public void Init()
	{
		m_SurvivalScoreList.Clear();
		
		m_MaxScore = 0;
		m_MaxRound = 0;
		m_MaxDistance = 0;
		m_IsWeekReward = 0;
		m_SetDivision = false;
	}
	
	public void SetRecord(int IsWeekReward, int Score, int RoundInfo)
	{
		m_IsWeekReward = IsWeekReward;
		m_MaxScore = Score;
		// RoundInfo packs round * 100000 + distance: 1234567 gives round 12 and distance 34567.
		m_MaxRound = RoundInfo / 100000;
		m_MaxDistance = RoundInfo % 100000;
	}
	public bool IsWeekReward()
	{
		if( m_IsWeekReward == 1)		return true;
		else							return false;
	}
	public void CompleteWeekReward()
	{
		m_IsWeekReward = 0;
	}
	public void UpdateRecord(int Score, int RoundInfo)
	{
		if(m_MaxScore < Score)		m_MaxScore = Score;
		// Compares packed values, so a higher round wins over any distance: 300010 (round 3) beats
		// 299999 (round 2).
		if(m_MaxRound * 100000 + m_MaxDistance < RoundInfo)
		{
			m_MaxRound = RoundInfo / 100000;
			m_MaxDistance = RoundInfo % 100000;
		}
	}
	
	public void AddRoundRecord(int Round, SurvivalRecordInfo info)
	{
		// Duplicates are ignored, and the caller's instance itself is stored, so changes made
		// through either reference are shared.
		if(m_SurvivalScoreList.ContainsKey(Round) == false)
		{
			m_SurvivalScoreList.Add(Round, info);	
		}
	}
	
	public void UpdateRoundRecord(int Round, int Score)
	{
		int prevScore = 0;
		
		if(m_SurvivalScoreList.ContainsKey(Round))
		{
			prevScore = m_SurvivalScoreList[Round].Score;	
			// The score is replaced even when it is lower, and Unlocked is reset so it reflects
			// only this update.
			m_SurvivalScoreList[Round].Score = Score;
			m_SurvivalScoreList[Round].Unlocked = false;
		}
		else
		{
			SurvivalRecordInfo info = new SurvivalRecordInfo();
			info.Score = Score;
			info.Unlocked = false;
			
			AddRoundRecord(Round, info);	
		}
		
		// 스테이지해금조건 확인
	    ProductTable.SurvivalRoundInfo data = ObjectManagerScript.ProductTableScript.GetSurvivalRoundInfo(Round);
		if(data != null)
		{			
			// Unlocked marks crossing the condition on this update: with a condition of 500, going
			// from 400 to 600 sets it, but going from 600 to 700 does not. A new round counts from
			// 0.
			if( prevScore < data.ConditionScore &&															// 이전 점수는  갠신조건 이하면서
				Score >= data.ConditionScore		)					// 현재 점수는	갠신조건 이상이면
			{
				m_SurvivalScoreList[Round].Unlocked = true;
			}
		}
	}
	
	public SurvivalRecordInfo GetRoundRecord( int Round )
	{
		if(m_SurvivalScoreList.ContainsKey(Round))
		{
			return m_SurvivalScoreList[Round];	
		}
		
		return null;
	}
		
	public int GetMaxScore()
	{		
		return m_MaxScore; 
	}
	
	public int GetMaxRound()
	{
		int max_round = 0;
		
		// Returns the key of the last entry enumerated, or 0 when the table is empty; m_MaxRound
		// is not used.
		if( m_SurvivalScoreList.Count > 0)
		{
			// 딥셔너리에 포함되 있는 맥스 라운드수 구한다
			int count=0;
			foreach(KeyValuePair<int, SurvivalRecordInfo> item in m_SurvivalScoreList)
			{
				count ++;	
				if(count == m_SurvivalScoreList.Count)
					max_round = item.Key;
			}
		}
		
		return max_round;
	}

	public int GetMaxDistance()
	{
		return m_MaxDistance;
	}
	
	//랭킹 보상까지 체크 여부
	public void SetDivisionComplete( bool Enable)
	{
		m_SetDivision = Enable;
	}
	
	public bool IsDivisionComplete()
	{
		return m_SetDivision;
	}
	
	public void SetMaxUnlockRound( int MaxUnlockRound)
	{
		m_MaxUnlockRound = MaxUnlockRound;
	}
	
	// 최대 해금 라운드 리턴
	public int GetMaxUnLockRound()
	{
		return m_MaxUnlockRound;
	}	
	
	public int GetMaxDropRound()
	{
		int dropRound = 0;
		int currRound = GetMaxRound();
		
		// Example: unlock round 3, last round 6, and rounds 4 and 6 qualify but 5 does not. The
		// loop passes 5, ends with dropRound at 6 and returns 5.
		if( currRound <= m_MaxUnlockRound)			return m_MaxUnlockRound - 1;
		
		int start_round = 1;
		if(m_MaxUnlockRound > start_round)			start_round = m_MaxUnlockRound + 1;
		
		dropRound = m_MaxUnlockRound;
		for(int round=start_round;round<=currRound;round++)
		{
			SurvivalRecordInfo recordInfo = DataManager.Instance().m_MySurvivalRecord.GetRoundRecord(round);
			
			if(recordInfo != null)
			{
				// 스테이지해금조건 확인
				int condition_score = 0;
			    // A missing table entry, as for round 0, leaves the condition at 0, so any record
			    // qualifies.
			    ProductTable.SurvivalRoundInfo data = ObjectManagerScript.ProductTableScript.GetSurvivalRoundInfo(round-1);
				if(data != null)			condition_score = data.ConditionScore;
					
				if(condition_score <= recordInfo.Score)			dropRound = round;
			}
		}
		
		return dropRound - 1; 
	}
	
	public bool IsRoundUnlock(int Round)
	{
		if(Round == 1)				return true;
		if(Round <= m_MaxUnlockRound)			return true;
		
		SurvivalRecordInfo recordInfo = GetRoundRecord(Round);
		
		if(recordInfo != null)
		{
			// 스테이지해금조건 확인
		    ProductTable.SurvivalRoundInfo data = ObjectManagerScript.ProductTableScript.GetSurvivalRoundInfo(Round-1);
			if(data != null)
			{
				// Requires strictly more than the condition; an equal score stays locked.
				if(recordInfo.Score > data.ConditionScore)			return true;
			}
		}
		
		return false;
	}
	public void SetRoundUnlockNotice( int RoundUnlockNotice )
	{
		m_RoundUnlockNotice = RoundUnlockNotice;
	}
	public int GetRoundUnlockNotice()
	{
		return m_RoundUnlockNotice;
	}
}
