/*
 * Holds the player's client-side PVP state for three stages: per-stage records and rank, tickets,
 * reward data, top-ranker lists and predicted-rank tables. The stage number is the list index in
 * m_PVPStageInfo and m_PVPMyRankInfo, so the Add calls must run in stage order. The ranker and
 * prediction data instead use one field per stage. Grade lookups combine rank info with the
 * stage's win points, and the predicted rank is interpolated between table rows by those win
 * points. The common-info flag expires on the game clock.
 */
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;

public class MyPVPGameInfo : BaseObject
{
	public struct PVPWeekRewardInfo
	{
		public int Rank;
		public int Grade;
		public int Amount;
	}
	
	public struct PVPPredictRankInfo
	{
		public int Rank;
		public int Grade;
		public int WinPoint;
	}

	public class PVPStageInfo
	{
		public int BestRecord;
		public int PrevRecord;
		public int Recent3Record;
		public int WinPoint;
	}
	
	public class PVPMyRankInfo
	{
		public int Rank;
		public int Grade;
		public int PrevGrade;
		public int RankReset;
	}
	
	public class PVPRankerInfo
	{
		public int UserSN;
		public int Rank;
		public int Record;
		public int Win;
		public int WinPoint;
		
		public string UserNick;
		public string UserID;
		public string ProfileURL;
		
		public int CharacterType;
		public int CharacterLv;
		
		public int WeaponSN;
		public int WeaponLv;
		public int WeaponAbility;
		public int WeaponAbilityLv;
		public int WeaponAbility2;
		public int WeaponAbilityLv2;
		public int WeaponTranscendInfo;
		
		public int Weapon2SN;
		public int Weapon2Lv;
		public int Weapon2Ability;
		public int Weapon2AbilityLv;
		public int Weapon2Ability2;
		public int Weapon2AbilityLv2;
		public int Weapon2TranscendInfo;
		
		public int Agree;
	}

	/// <summary>
	/// Indexed by stage number through position, so AddMyPVPRecord must be called for stage 0
	/// first, then 1, and so on; reading a stage not yet added throws.
	/// </summary>
	private List<PVPStageInfo>  m_PVPStageInfo = new List<PVPStageInfo>();
	/// <summary>
	/// Filled and indexed the same way as m_PVPStageInfo, by call order of AddMyPVPRank.
	/// </summary>
	private List<PVPMyRankInfo> m_PVPMyRankInfo = new List<PVPMyRankInfo>();
	
	/// <summary>
	/// One list per stage 0, 1 and 2; AddPVPRankerInfo silently drops entries for any other stage
	/// number.
	/// </summary>
	private List<PVPRankerInfo> m_PVPRankerInfo1 = new List<PVPRankerInfo>();
	private List<PVPRankerInfo> m_PVPRankerInfo2 = new List<PVPRankerInfo>();
	private List<PVPRankerInfo> m_PVPRankerInfo3 = new List<PVPRankerInfo>();

	private List<PVPWeekRewardInfo> m_PVPWeekRankReward = new List<PVPWeekRewardInfo>();
	
	/// <summary>
	/// Predicted-rank tables per stage; the lookup returns the first row whose WinPoint is at or
	/// below the player's, so rows are read top-down, highest WinPoint first.
	/// </summary>
	private List<PVPPredictRankInfo> m_PVPPredictRankInfo1 = new List<PVPPredictRankInfo>();
	private List<PVPPredictRankInfo> m_PVPPredictRankInfo2 = new List<PVPPredictRankInfo>();
	private List<PVPPredictRankInfo> m_PVPPredictRankInfo3 = new List<PVPPredictRankInfo>();

	bool  m_SetCommonInfo;
	double m_SetCommonInfoTime;

	int m_TicketCount;
	double m_LastTicketChargeTime;

	int m_MaxStageNo;
	
	int m_RewardTicketCount;
	int m_RewardBoxGrade;

	bool m_NoticeUnlock;
	
	/// <summary>
	/// Three stages by six grade slots, written by SetNextGradePoint and read by GetNextGradePoint.
	/// </summary>
	int[][] m_PVPNextGradeInfo;

	bool m_WeekRewardInfo;
	
	int m_IsNewPVPMember;
		
	public MyPVPGameInfo()
	{
		Awake();
		
		m_SetCommonInfo = false;
		m_WeekRewardInfo = false;

		// A stage above 2 or a slot above 5 falls outside this table.
		m_PVPNextGradeInfo = new int[3][];
		for( int i = 0; i < 3; i++)
			m_PVPNextGradeInfo[i] = new int[6];
		
		m_IsNewPVPMember = 0;
	}
	
	public void SetTicketCount(int TicketCount)
    {
        m_TicketCount = TicketCount;
    }
	
	public int GetTicketCount()
	{
		return m_TicketCount;
	}
	
	public void SetTicketChargeTime(double LastTicketChargeTime)
    {
        m_LastTicketChargeTime = LastTicketChargeTime;
    }
	
	public double GetTicketChargeTime()
	{
		return m_LastTicketChargeTime;
	} 
	
	public void SetMaxStageNo(int MaxStageNo)
    {
        m_MaxStageNo = MaxStageNo;
    }
	
	public int GetMaxStageNo()
	{
		return m_MaxStageNo;
	}
	
	public void SetRewardTicketCount(int RewardTicketCount)
    {
        m_RewardTicketCount = RewardTicketCount;
    }
	
	public int GetRewardTicketCount()
	{
		return m_RewardTicketCount;
	}
	
	public void SetRewardBoxGrade(int RewardBoxGrade)
    {
        m_RewardBoxGrade = RewardBoxGrade;
    }
	
	public int GetRewardBoxGrade()
	{
		return m_RewardBoxGrade;
	}
	
	public void AddMyPVPRecord(PVPStageInfo StageRecord)
	{
		m_PVPStageInfo.Add(StageRecord);
	}
	
	public PVPStageInfo GetMyPVPRecord(int StageNo)
	{
		return m_PVPStageInfo[StageNo];
	}

	/// <summary>
	/// Record always becomes the previous record, while the best keeps the lower value, with 0
	/// meaning no best yet; e.g. best 0, record 120 gives best 120, then 90 gives 90, then 150
	/// leaves 90.
	/// </summary>
	public void SetMyPVPRecord(int StageNo, int Record)
	{
		m_PVPStageInfo[StageNo].PrevRecord = Record;
		if(m_PVPStageInfo[StageNo].BestRecord == 0 || m_PVPStageInfo[StageNo].BestRecord > Record)
			m_PVPStageInfo[StageNo].BestRecord = Record;
	}
	
	public void AddMyPVPWinPoint(int StageNo,int WinPoint)
	{
		m_PVPStageInfo[StageNo].WinPoint += WinPoint;
	}

	public void AddMyPVPRank(PVPMyRankInfo RankInfo)
	{
		m_PVPMyRankInfo.Add(RankInfo);
	}
	
	public PVPMyRankInfo GetMyPVPRank(int StageNo)
	{
		return m_PVPMyRankInfo[StageNo];
	}

	/// <summary>
	/// Grade 0 means no grade assigned: it reports 6 if the stage already has win points, otherwise
	/// 0.
	/// </summary>
	public int GetMyPVPGrade(int StageNo)
	{
		if(m_PVPMyRankInfo[StageNo].Grade == 0)
		{
			if(GetMyPVPRecord(StageNo).WinPoint > 0)
				return 6;
			else
				return 0;
		}
			
		return m_PVPMyRankInfo[StageNo].Grade;
	}	

	public bool IsDayRankReset(int StageNo)
	{
		if(m_PVPMyRankInfo[StageNo].RankReset == 1)
			return true;
		else	
			return false;
	}
	
	public void ResetDayRankReset(int StageNo)
	{
		m_PVPMyRankInfo[StageNo].RankReset = 0;
	}
	
	/// <summary>
	/// Grade is shifted down by one to form the slot, e.g. Grade 3 reads slot 2. Grade 1 returns 0
	/// without a lookup, so slot 0 is not read here; grades outside 1 to 6 fall back to slot 4.
	/// </summary>
	public int GetNextGradePoint(int StageNo, int Grade)
	{
		Grade--;
		
		if(Grade == 0)
			return 0;
		else if(Grade < 0 || Grade > 5)
			Grade = 4;

		return m_PVPNextGradeInfo[StageNo][Grade];
	}
	
	/// <summary>
	/// Grade is used directly as the slot here, without the minus one applied on reading.
	/// </summary>
	public void SetNextGradePoint(int StageNo, int Grade, int Point)
	{
		m_PVPNextGradeInfo[StageNo][Grade] = Point;
	}

	public void AddPVPRankerInfo(int StageNo, PVPRankerInfo RankerInfo)
	{
		if(StageNo == 0)
			m_PVPRankerInfo1.Add(RankerInfo);
		else if(StageNo == 1)
			m_PVPRankerInfo2.Add(RankerInfo);
		else if(StageNo == 2)
			m_PVPRankerInfo3.Add(RankerInfo);
	}
	
	public int GetPVPRankerCount(int StageNo)
	{
		if(StageNo == 0)
			return m_PVPRankerInfo1.Count;
		else if(StageNo == 1)
			return m_PVPRankerInfo2.Count;
		else if(StageNo == 2)
			return m_PVPRankerInfo3.Count;
		
		return 0;
	}
	
	public PVPRankerInfo GetPVPRankerInfo(int StageNo, int Index)
	{
		List<PVPRankerInfo> RankerList = null;

		if(StageNo == 0)
			RankerList = m_PVPRankerInfo1;
		else if(StageNo == 1)
			RankerList = m_PVPRankerInfo2;
		else if(StageNo == 2)
			RankerList = m_PVPRankerInfo3;

		// An index outside the list returns null instead of throwing.
		if(Index >= 0 && Index < RankerList.Count)
			return RankerList[Index];
		else
			return null;
	}

	public bool IsSetCommonInfo()
    {
        // Reading clears the flag once more than 3600.0 has passed on the game clock since
        // SetCommonInfo, so callers see it as unset again.
        if (m_SetCommonInfo == true && GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game) - m_SetCommonInfoTime > 3600.0)
            m_SetCommonInfo = false;

        return m_SetCommonInfo;
    }

    public void SetCommonInfo()
    {
        m_SetCommonInfo = true;
        m_SetCommonInfoTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
    }
	
	public bool IsWeekReward()
	{
		return m_WeekRewardInfo;
	}
	
	public void SetWeekReward(bool Enable)
	{
		m_WeekRewardInfo = Enable;
	}
	
	/// <summary>
	/// Index is not stored; entries are appended in call order and GetWeekReward reads them back by
	/// position until ClearWeekReward empties the list.
	/// </summary>
	public void AddWeekReward(int Index, int Rank, int Grade, int Amount)
	{
		PVPWeekRewardInfo WeekRewardInfo;
		WeekRewardInfo.Rank = Rank;
		WeekRewardInfo.Grade = Grade;
		WeekRewardInfo.Amount = Amount;
		
		m_PVPWeekRankReward.Add(WeekRewardInfo);
	}
	
	public PVPWeekRewardInfo GetWeekReward(int Index)
	{
		return m_PVPWeekRankReward[Index];	
	}
	
	public void ClearWeekReward()
	{
		m_PVPWeekRankReward.Clear();
	}
	
	public void AddPVPPredictRankInfo(int StageNo, int Rank, int Grade, int WinPoint)
	{
		PVPPredictRankInfo PredictRankInfo;
		PredictRankInfo.Rank = Rank;
		PredictRankInfo.Grade = Grade;
		PredictRankInfo.WinPoint = WinPoint;
		
		if(StageNo == 0)
			m_PVPPredictRankInfo1.Add(PredictRankInfo);
		else if(StageNo == 1)
			m_PVPPredictRankInfo2.Add(PredictRankInfo);
		else if(StageNo == 2)
			m_PVPPredictRankInfo3.Add(PredictRankInfo);	
	}
	
	/// <summary>
	/// Example with rows (Rank 1, WinPoint 1000) and (Rank 11, WinPoint 500) and player WinPoint
	/// 700: row 0 fails, row 1 matches, offset = 200/500 = 0.4, result = 11 - (int)(10 * 0.4) = 7.
	/// </summary>
	public int GetPVPPredictRankInfo(int StageNo)
	{
		int WinPoint = GetMyPVPRecord(StageNo).WinPoint;
		List<PVPPredictRankInfo> PredictRankInfo = null;
		
		if(StageNo == 0)
			PredictRankInfo = m_PVPPredictRankInfo1;
		else if(StageNo == 1)
			PredictRankInfo = m_PVPPredictRankInfo2;
		else if(StageNo == 2)
			PredictRankInfo = m_PVPPredictRankInfo3;	
		
		for(int i =0 ; i < PredictRankInfo.Count ; ++i)
		{
			if(PredictRankInfo[i].WinPoint <= WinPoint)
			{
				// Meeting the top row's WinPoint means first place; there is no earlier row to
				// interpolate toward.
				if(i == 0)
					return 1;
				
					float RankOffset = (WinPoint - PredictRankInfo[i].WinPoint) / (float)(PredictRankInfo[i-1].WinPoint - PredictRankInfo[i].WinPoint);
	
        		return PredictRankInfo[i].Rank - (int)((PredictRankInfo[i].Rank - PredictRankInfo[i-1].Rank) * RankOffset);
			}
		}
		
		// Below every row gives the last row's rank; an empty table gives 0.
		if(PredictRankInfo.Count == 0)
			return 0;
		
		return PredictRankInfo[PredictRankInfo.Count-1].Rank;
	}
	
		
	/// <summary>
	/// Always returns true, whatever the ticket count or state.
	/// </summary>
	public bool IsEnterEnablePVP()
	{
		return true;
	}
	
	/// <summary>
	/// Stored as the given int, with no check of its range.
	/// </summary>
	public void SetPVPNew( int IsNew )
	{
		m_IsNewPVPMember = IsNew;	
	}
	
	public int GetPVPNew()
	{
		return m_IsNewPVPMember;
	}
	
	public void SetNoticeUnlock(bool Do)
	{
		m_NoticeUnlock = Do;
	}
	
	public bool GetNoticeUnlock( )
	{
		return m_NoticeUnlock;
	}
	
}
