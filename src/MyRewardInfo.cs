/*
 * Keeps the player's daily-login and weekly-rank reward data as copies of two structs, set from
 * outside and read back by callers. The daily bonus also has a pending flag that a positive count
 * raises and only CheckDayLoginBonusComplete lowers.
 */
using UnityEngine;

public class MyRewardInfo
{
	private bool 						m_IsDayLoginBonus = false;
	private DayLoginBonus				m_DayLoginBonus;
	
	private WeekRankBonus				m_WeekRankBonus;
	public struct DayLoginBonus
	{
		public int						m_DayLoginCount;
	}
	/// <summary>
	/// Reward slot 1 has type, amount and total; slots 2 to 5 each add a detail type. Being a
	/// struct, it is copied on every get and set.
	/// </summary>
	public struct WeekRankBonus
	{
		public int						Rank;
		public int						Score;
		public int						Grade;
		public int						ChampRewardType;
		public int						ChampRewardAmount;
		public int						TotalAmount;
		public int						ChampRewardType2;
		public int						ChampRewardDetailType2;
		public int						ChampRewardAmount2;
		public int						TotalAmount2;
		public int						ChampRewardType3;
		public int						ChampRewardDetailType3;
		public int						ChampRewardAmount3;
		public int						TotalAmount3;
		public int						ChampRewardType4;
		public int						ChampRewardDetailType4;
		public int						ChampRewardAmount4;
		public int						TotalAmount4;
		public int						ChampRewardType5;
		public int						ChampRewardDetailType5;
		public int						ChampRewardAmount5;
		public int						TotalAmount5;
	}
	
	public MyRewardInfo()
	{
		
	}

	
	public void SetDayLoginBonusInfo(DayLoginBonus info)
	{
		// A zero count never lowers a flag raised earlier.
		if(info.m_DayLoginCount > 0)				m_IsDayLoginBonus = true;
		m_DayLoginBonus = info;
	}	
	
	public bool IsDayLoginBonus()
	{
		return m_IsDayLoginBonus;	
	}
	
	public DayLoginBonus GetDayLoginBonusInfo()
	{
		return m_DayLoginBonus;	
	}
	
	public void CheckDayLoginBonusComplete()
	{
		m_IsDayLoginBonus = false;
	}
	
	
	public void SetWeekRankBonusInfo(WeekRankBonus info)
	{
		m_WeekRankBonus = info;
	}	
	
	public WeekRankBonus GetWeekRankBonusInfo()
	{
		return m_WeekRankBonus;	
	}
} 
