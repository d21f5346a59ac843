/*
 * Tracks, per friend serial number, the last time that friend's gun was used, plus a single NPC
 * gun setup held as a struct. AddFriendGunUseInfo keeps the first entry for a friend, and
 * UpdateFriendGunUseInfo overwrites it or creates it. Lookups return -1 for friends never
 * recorded.
 */
using System.Collections.Generic;

public class FriendGunUseInfoList : BaseObject
{
	NPCFriendGunUseInfo m_NPCFriendGunUseInfo;
	
	public class FriendGunUseInfo
	{
		public int FriendSN;
		public double LastUseTime;
	}
	
	private Dictionary<int, FriendGunUseInfo> m_FriendGunUseInfoList = new Dictionary<int, FriendGunUseInfo>();
	public FriendGunUseInfoList()
	{
		Awake();
	}
	
	public void Init()
	{
		m_FriendGunUseInfoList.Clear();
	}
	
	public void AddFriendGunUseInfo(int FriendSN, double LastUseTime)
	{
		// A second add for the same FriendSN is ignored, leaving the earlier time in place.
		if(false == m_FriendGunUseInfoList.ContainsKey(FriendSN))
		{
			FriendGunUseInfo Info = new FriendGunUseInfo();
			Info.FriendSN = FriendSN;
			Info.LastUseTime = LastUseTime;
			m_FriendGunUseInfoList.Add(FriendSN, Info);
		}
	}
	
	public void UpdateFriendGunUseInfo(int FriendSN, double LastUseTime)
	{
		if(m_FriendGunUseInfoList.ContainsKey(FriendSN))
		{
			m_FriendGunUseInfoList[FriendSN].LastUseTime = LastUseTime;
		}
		else
		{
			AddFriendGunUseInfo(FriendSN, LastUseTime);
		}
	}
	
	public double GetFriendGunRemainTime(int FriendSN)
	{
		// Returns the stored LastUseTime itself, not a computed remainder; -1 marks a friend with
		// no record.
		if(true == m_FriendGunUseInfoList.ContainsKey(FriendSN))
		{
			return m_FriendGunUseInfoList[FriendSN].LastUseTime;
		}
		else
		{
			return -1.0f;
		}
	}
	
	public struct NPCFriendGunUseInfo
	{
		public EWeaponName WeaponSN;
		public int WeaponLevel;
		public EWeaponAbility WeaponAbility;
		public int WeaponAbilityValue;
		public EWeaponAbility WeaponAbility2;
		public int WeaponAbilityValue2;
		public int TranscendLv;
		public int TranscendValue;
	}
	
	public void SetNPCGunInfo(NPCFriendGunUseInfo Info)
	{
		// NPCFriendGunUseInfo is a struct, so this stores a copy and later changes to the caller's
		// value do not reach it; GetNPCGunInfo likewise returns a copy.
		m_NPCFriendGunUseInfo = Info;
	}
	
	public NPCFriendGunUseInfo GetNPCGunInfo()
	{
		return m_NPCFriendGunUseInfo;
	}
}
