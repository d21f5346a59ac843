/*
 * Builds the local player's fixed-width digit string for sharing with friends, and parses friends'
 * strings back into UserShareDataInfo records cached by user serial number. MakeMyGameShareData
 * reads the current character, first weapon, survival and mission records and game time. It joins
 * them into 65 zero-padded characters, returns them as UTF-8 bytes and refreshes m_MyInfo.
 * ParseUserShareData reads the same offsets, substitutes defaults for characters and weapons the
 * tables don't know, and stores the result for the getters to search by serial, ID or mission
 * number. The builder's field order and the parser's offsets must be kept in step.
 */
using UnityEngine;
using System;
using System.Data;
using System.Collections.Generic;

public class UserShareData : BaseObject
{
	/// <summary>
	/// One decoded share record; fields after FirstweaponAbilityValue are set only when the string
	/// is long enough, and those read only for version "003" stay at zero otherwise.
	/// </summary>
	public class UserShareDataInfo
	{
		public string UserID;
		public string GameVer;
		public int UserSN;
		public int CharacterType;
		public int CharacterLevel;
		public int FirstweaponSN;
		public int FirstweaponLevel;
		public int FirstweaponAbility;
		public int FirstweaponAbilityValue;
		public int MaxRoundNo;
		public int MaxRoundDistance;
		public int MaxMissionNo;
		/// <summary>
		/// Seconds since the fixed base instant shared by builder and parser; the parser sets -1
		/// when the stored digits form no valid date.
		/// </summary>
		public double LastLoginTime;
		public int TranscendLv;
		public int TranscendValue;
		public int FirstweaponAbility2;
		public int FirstweaponAbilityValue2;
		public int PVPRecord;
	}
	
	private UserShareDataInfo m_ReturnInfo = null;
	private UserShareDataInfo m_MyInfo = null;
	/// <summary>
	/// Cache of parsed records keyed by UserSN; a later parse for the same serial replaces the
	/// earlier one.
	/// </summary>
	private Dictionary<int, UserShareDataInfo> m_UserShareInfo = new Dictionary<int, UserShareDataInfo>();
	/// <summary>
	/// Reused result buffer of GetUserIDByMissionNo; each call clears it, so callers must copy the
	/// list if they keep it past the next call.
	/// </summary>
	private List<string> m_UserIDReturn = new List<string>();
	
	private static UserShareData _instance = null;
	private UserShareData() { Awake(); }
	/// <summary>
	/// Creates the single instance on first call; the private constructor runs Awake itself.
	/// </summary>
	public static UserShareData Instance()
	{
		if(null == _instance)
		{
			_instance = new UserShareData();
		}
		
		return _instance;
	}
	
	private void Start()
	{
		
	}
	
	private void Update()
	{
		
	}
	
	/// <summary>
	/// Empties only the cache of parsed records; m_MyInfo survives and is put back by UpdateMyData
	/// only once the local serial is in the cache again.
	/// </summary>
	public void Clear()
	{
		m_UserShareInfo.Clear();
	}
	
	public byte[] MakeMyGameShareData()
	{
		string strPublicData = string.Empty;
		//Version
		string strVersion = "003";
		//UserID
		string strUserSN = "43";
		//Character
		string strCharacterType = "0";
		string strCharacterLevel = "0";
		//Firstweapon
		string strFirstweaponSN = string.Empty;
		string strFirstweaponLevel = string.Empty;
		string strFirstweaponQuality = string.Empty;
		string strFirstweaponAbility = string.Empty;
		string strFirstweaponAbilityValue = string.Empty;
		string strFirstweaponAbility2 = string.Empty;
		string strFirstweaponAbilityValue2 = string.Empty;
		//Transcend Info
		string strTranscendLv = string.Empty;
		string strTranscendValue = string.Empty;
		//PVP Record
		string strPVPRecord = string.Empty;
		
		// m_MyInfo is created once and then overwritten field by field on every build.
		if(null == m_MyInfo)
		    m_MyInfo = new UserShareDataInfo();
		
		//Version
		strVersion = string.Format("{0:000}", "003");
		
		//UserID
		strUserSN = string.Format("{0:0000000000}", DataManager.Instance().m_MyUserInfo.GetUserSN());
		
		//Character
		strCharacterType = string.Format("{0:00}", DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().CharacterType);
		strCharacterLevel = string.Format("{0:000}", DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar);
		
		//Firstweapon
		MyWeaponList.MYWeaponInfo FirstweaponInfo = DataManager.Instance().m_MyWeaponList.GetFirstGunInfo();
		if(null != FirstweaponInfo)
		{
			// The weapon block occupies offsets 18-29: serial 4, level 3, quality 1, ability 2,
			// ability level 2; transcend and the second ability go at the end of the string
			// instead.
			strFirstweaponSN = string.Format("{0:0000}", (int)FirstweaponInfo.WeaponSN);
			strFirstweaponLevel = string.Format("{0:000}", FirstweaponInfo.GetWeaponLv());
			strFirstweaponQuality = string.Format("{0:0}", DataManager.Instance().m_ServiceInfo.GetQualityByAbility(FirstweaponInfo.Ability[0], FirstweaponInfo.Ability[1]));
			
			strFirstweaponAbility = string.Format("{0:00}", (int)FirstweaponInfo.Ability[0]);
			strFirstweaponAbilityValue = string.Format("{0:00}", FirstweaponInfo.GetAbilityLv(0));
			
			strFirstweaponAbility2 = string.Format("{0:00}", (int)FirstweaponInfo.Ability[1]);
			strFirstweaponAbilityValue2 = string.Format("{0:00}", FirstweaponInfo.GetAbilityLv(1));
			
			strTranscendLv = string.Format("{0:00}", FirstweaponInfo.GetWeaponTranscendLv());
			strTranscendValue = string.Format("{0:00000}", FirstweaponInfo.GetWeaponTranscendDamage());
			
			m_MyInfo.FirstweaponSN = (int)FirstweaponInfo.WeaponSN;
			m_MyInfo.FirstweaponLevel = FirstweaponInfo.GetWeaponLv();
			m_MyInfo.FirstweaponAbility = (int)FirstweaponInfo.Ability[0];
			m_MyInfo.FirstweaponAbilityValue = FirstweaponInfo.GetAbilityLv(0);
			m_MyInfo.FirstweaponAbility2 = (int)FirstweaponInfo.Ability[1];
			m_MyInfo.FirstweaponAbilityValue2 = FirstweaponInfo.GetAbilityLv(1);
			m_MyInfo.TranscendLv = FirstweaponInfo.GetWeaponTranscendLv();
			m_MyInfo.TranscendValue = FirstweaponInfo.GetWeaponTranscendDamage();
		}
		else
		{
			// Without a first gun, the defaults written here match the ones the parser substitutes
			// for an unknown weapon: serial 1, level 1, quality 1, zero abilities and transcend.
			strFirstweaponSN = string.Format("{0:0000}", 1);
			strFirstweaponLevel = string.Format("{0:000}", 1);
			strFirstweaponQuality = string.Format("{0:0}", 1);
			
			strFirstweaponAbility = string.Format("{0:00}", 0);
			strFirstweaponAbilityValue = string.Format("{0:00}", 0);
			
			strFirstweaponAbility2 = string.Format("{0:00}", 0);
			strFirstweaponAbilityValue2 = string.Format("{0:00}", 0);
			
			strTranscendLv = string.Format("{0:00}", 0);
			strTranscendValue = string.Format("{0:00000}", 0);
			
			m_MyInfo.FirstweaponSN = 1;
			m_MyInfo.FirstweaponLevel = 1;
			m_MyInfo.FirstweaponAbility = 0;
			m_MyInfo.FirstweaponAbilityValue = 0;
			m_MyInfo.FirstweaponAbility2 = 0;
			m_MyInfo.FirstweaponAbilityValue2 = 0;
			m_MyInfo.TranscendLv = 0;
			m_MyInfo.TranscendValue = 0;
		}
		
		
		string strMaxRoundNo2 = "0"; 
		// Max round takes 3 digits at offsets 30-32 and max distance 4 digits at 33-36.
		strMaxRoundNo2 = string.Format("{0:000}", DataManager.Instance().m_MySurvivalRecord.GetMaxRound());
		
		string strMaxRoundDistance2 = "0";
		strMaxRoundDistance2 = string.Format("{0:0000}", DataManager.Instance().m_MySurvivalRecord.GetMaxDistance());
		
		//PVP Record
		strPVPRecord = "000";
		
		//MissionInfo
		string strMaxMissionInfo = "000";
		
		int iMissionChapter = 0;
		int iMissionStage = 0;
		int iMissionLevel = 0;
		DataManager.Instance().m_MyMissionInfo.FindNextMissionStage(out iMissionChapter, out iMissionStage, out iMissionLevel);
		
		// Packs the zero-based chapter, stage and level into one number, e.g. chapter 0, stage 2,
		// level 0 gives 100000 + 300 + 1 = 100301, written as six digits at offsets 37-42; the
		// mission lookups below compare this encoded value.
		int iStage = (iMissionChapter+1)*100000 +  (iMissionStage+1)*100 + (iMissionLevel+1);
		strMaxMissionInfo = string.Format("{0:000000}", iStage);
		//LastLoginTime
		string strLastLoginTime2 = string.Empty;
		// Game time counts seconds from this base instant; the parser subtracts the same base, so
		// the round trip keeps whole hours only.
		DateTime baseData2 = DateTime.Parse("2000-01-01 00:00:00");
		baseData2 = baseData2.AddSeconds(GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game));
		
		// Two-digit year, month, day and hour give eight digits at offsets 43-50; minutes and
		// seconds are dropped.
		strLastLoginTime2 = ((baseData2.Year %100).ToString("D2")) + 
							(baseData2.Month.ToString("D2")) + 
		            		(baseData2.Day.ToString("D2")) +
		            		(baseData2.Hour.ToString("D2"));
		
		// After the mission number come the login time, transcend level 51-52 and value 53-57,
		// second ability 58-59 and its level 60-61, and the PVP field 62-64, set to "000" here; 65
		// characters in all.
		strPublicData = strVersion + strUserSN + strCharacterType + strCharacterLevel + 
						//Firstweapon
						strFirstweaponSN + strFirstweaponLevel + strFirstweaponQuality + strFirstweaponAbility + strFirstweaponAbilityValue +
						//Last Record
						strMaxRoundNo2 + strMaxRoundDistance2 + strMaxMissionInfo + 
						//Last Login Time
						strLastLoginTime2 +
						//Transcend Info
						strTranscendLv + strTranscendValue + 
						//Firstweapon Ability
						strFirstweaponAbility2 + strFirstweaponAbilityValue2
						//PVP
						+ strPVPRecord;
		// Every character is an ASCII digit, so UTF-8 gives one byte per character and the
		// parser's character offsets match byte positions.
		byte[] StringAscii = System.Text.Encoding.UTF8.GetBytes(strPublicData);
		
		//Save
		m_MyInfo.UserID = DataManager.Instance().m_MyUserInfo.GetUserID();
		m_MyInfo.GameVer = strVersion;
		m_MyInfo.UserSN = DataManager.Instance().m_MyUserInfo.GetUserSN();
		m_MyInfo.CharacterType = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().CharacterType;
		m_MyInfo.CharacterLevel = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar;
		m_MyInfo.MaxRoundNo = DataManager.Instance().m_MySurvivalRecord.GetMaxRound();
		m_MyInfo.MaxRoundDistance = DataManager.Instance().m_MySurvivalRecord.GetMaxDistance();
		m_MyInfo.MaxMissionNo = iStage;
		// Stores the raw game seconds, not the hour-truncated value a friend decodes from the
		// string.
		m_MyInfo.LastLoginTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		
		// Puts m_MyInfo into the cache only if the local serial is already there.
		UpdateMyData();
		
		return StringAscii;
	}
	
	/// <summary>
	/// Returns null on null input, on strings under 3 characters, and on any exception, which
	/// int.Parse or Substring throw when the required first 30 characters are short or not digits.
	/// </summary>
	public UserShareDataInfo ParseUserShareData(string FriendID, byte[] bPublicData)
	{
		if(null == bPublicData) return null;
		
		try
	    {
			UserShareDataInfo UserShareInfo = new UserShareDataInfo();
			string strParseData2 = string.Empty;
			strParseData2 = System.Text.Encoding.UTF8.GetString(bPublicData);	
			
			if(null != strParseData2 && strParseData2.Length >= 3)
			{
				string strVersion = strParseData2.Substring(0, 3);
				
				if(null != strParseData2)
				{
					UserShareInfo.UserID = FriendID;
					UserShareInfo.GameVer = strVersion;
					UserShareInfo.UserSN = int.Parse(strParseData2.Substring(3,10));
					UserShareInfo.CharacterType = int.Parse(strParseData2.Substring(13, 2));
					UserShareInfo.CharacterLevel = int.Parse(strParseData2.Substring(15,3));
					UserShareInfo.FirstweaponSN = int.Parse(strParseData2.Substring(18,4));
					UserShareInfo.FirstweaponLevel = int.Parse(strParseData2.Substring(22,3));
					// The quality digit must be numeric for the parse to succeed, but its value is
					// not stored.
					int Temp = int.Parse(strParseData2.Substring(25,1));
					UserShareInfo.FirstweaponAbility = int.Parse(strParseData2.Substring(26,2));
					UserShareInfo.FirstweaponAbilityValue = int.Parse(strParseData2.Substring(28,2));
					
					//Get Record Information
					UserShareInfo.MaxRoundNo = 0;
					UserShareInfo.MaxMissionNo = 0;
					UserShareInfo.TranscendLv = 0;
					UserShareInfo.TranscendValue = 0;
					UserShareInfo.LastLoginTime = 0;
					
					int Record = 0;
					
					// Optional trailing fields are read only when the string reaches their end, so
					// shorter strings keep zero; a failed TryParse leaves the field untouched.
					if(strParseData2.Length >= 33 && int.TryParse(strParseData2.Substring(30,3), out Record))
						UserShareInfo.MaxRoundNo = Record;
					
					if(strParseData2.Length >= 37 && int.TryParse(strParseData2.Substring(33,4), out Record))
						UserShareInfo.MaxRoundDistance = Record;
					
					if(strParseData2.Length >= 43 && int.TryParse(strParseData2.Substring(37,6), out Record))
						UserShareInfo.MaxMissionNo = Record;

					// Fields from offset 43 on are read only for version "003".
					if(strVersion == "003")
					{
						//Last Login Time Info
						if(strParseData2.Length >= 51)
						{
							string strLastLoginTime = strParseData2.Substring(43,8);
							int year = 0;
							if(int.TryParse(strLastLoginTime.Substring(0,2), out year))
							{}	
							int month = 0;
							if(int.TryParse(strLastLoginTime.Substring(2,2), out month))
							{}
							int day = 0;
							if(int.TryParse(strLastLoginTime.Substring(4,2), out day))
							{}
							int hour = -1;
							if(int.TryParse(strLastLoginTime.Substring(6,2), out hour))
							{}
							
							// A year of 00, or a year, month or day that failed to parse, leaves
							// LastLoginTime at 0; digits that form no calendar date, such as month
							// 13, give -1.
							if(year > 0 && month > 0 && day > 0 && hour >= 0)
							{
								DateTime date = new DateTime();
								if(DateTime.TryParse( "20" + year + "-" + month + "-" + day + " " + hour + ":00:00", out date) == true)
								{
									DateTime DateBase2 = DateTime.Parse("2000-01-01 00:00:00");
									UserShareInfo.LastLoginTime = (date - DateBase2).TotalSeconds;		
								}
								else
								{
									UserShareInfo.LastLoginTime = -1;
								}
							}
						}
						
						//Transcend Info
						if(strParseData2.Length >= 53 && int.TryParse(strParseData2.Substring(51,2), out Record))
							UserShareInfo.TranscendLv = Record;
						
						if(strParseData2.Length >= 58 && int.TryParse(strParseData2.Substring(53,5), out Record))
							UserShareInfo.TranscendValue = Record;
						
						//Firstweapon Ability
						if(strParseData2.Length >= 60 && int.TryParse(strParseData2.Substring(58,2), out Record))
							UserShareInfo.FirstweaponAbility2 = Record;
						
						if(strParseData2.Length >= 62 && int.TryParse(strParseData2.Substring(60,2), out Record))
							UserShareInfo.FirstweaponAbilityValue2 = Record;
						
						//PVP Record
						if(strParseData2.Length >= 65 && int.TryParse(strParseData2.Substring(62,3), out Record))
							UserShareInfo.PVPRecord = Record;
					}
					
					// An unknown character type is reset to type 0 at level 1.
					CharacterTable.CharacterInfo characterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(UserShareInfo.CharacterType);
                    if(null == characterInfo) 
					{
						UserShareInfo.CharacterType = 0;
						UserShareInfo.CharacterLevel = 1;
					}
					
					// An unknown weapon serial resets the weapon and both ability fields to the
					// builder's no-gun defaults; transcend values are kept.
					WeaponList.WeaponInfo weaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID((EWeaponName)UserShareInfo.FirstweaponSN);
					if(null == weaponInfo)
					{
						UserShareInfo.FirstweaponSN = 1;
						UserShareInfo.FirstweaponLevel = 1;
						UserShareInfo.FirstweaponAbility = 0;
						UserShareInfo.FirstweaponAbilityValue = 0;
						UserShareInfo.FirstweaponAbility2 = 0;
						UserShareInfo.FirstweaponAbilityValue2 = 0;
					}
					
					// Adds or replaces by UserSN, so the newest parse for a serial wins.
					if(!m_UserShareInfo.ContainsKey(UserShareInfo.UserSN))
					{
						m_UserShareInfo.Add(UserShareInfo.UserSN, UserShareInfo);
					}
					else
					{
						m_UserShareInfo[UserShareInfo.UserSN] = UserShareInfo;
					}
					
					return UserShareInfo;
				}
			}
		}
        catch(Exception)
        {
		}
		
		return null;
	}
	
	public UserShareDataInfo GetUserShareData(int UserSN)
	{
		if(m_UserShareInfo.ContainsKey(UserSN))
		{
			return m_UserShareInfo[UserSN];
		}
		
		return null;
	}
	
	/// <summary>
	/// Linear scan returning the first cached record whose UserID matches; null if none.
	/// </summary>
	public UserShareDataInfo GetUserShareData(string UserID)
	{
		foreach(KeyValuePair<int, UserShareDataInfo> Info in m_UserShareInfo)
		{
			if(Info.Value.UserID == UserID)
			{
				return Info.Value;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Collects the IDs of cached users whose encoded mission number equals MissionNo, then moves
	/// the local user's ID to the front if it is present and not already first.
	/// </summary>
	public List<string> GetUserIDByMissionNo(int MissionNo)
	{
		m_UserIDReturn.Clear();
		
		foreach(KeyValuePair<int, UserShareDataInfo> Info in m_UserShareInfo)
		{
			if(Info.Value.MaxMissionNo == MissionNo)
			{
				m_UserIDReturn.Add(Info.Value.UserID);
			}			
		}
		
		string strtemp = string.Empty;
		bool b_change = false;
		for(int i = 0; i < m_UserIDReturn.Count; i++)
		{
			if(m_UserIDReturn[i].CompareTo(DataManager.Instance().m_MyUserInfo.GetUserID()) == 0 && i > 0)
			{
				strtemp = m_UserIDReturn[i];
				m_UserIDReturn.RemoveAt(i);
				b_change = true;
				break;
			}
		}
		
		if(b_change)
			m_UserIDReturn.Insert(0, strtemp);
		
		return m_UserIDReturn;
	}
	
	/// <summary>
	/// Finds the cached user with the smallest mission number strictly above MissionNo, e.g. with
	/// 100301 and records 100302 and 200101 it returns 100302; on a tie the local user is
	/// preferred; null if none is above.
	/// </summary>
	public UserShareDataInfo GetNearestMissionUser(int MissionNo)
	{
		// Starting bound above any six-digit encoding; records at or above it are never chosen.
		int LastMissionNo = 10000000;
		UserShareDataInfo ReturnValue = null;
		
		foreach(KeyValuePair<int, UserShareDataInfo> Info in m_UserShareInfo)
		{
			if(Info.Value.MaxMissionNo > MissionNo)
			{
				if(LastMissionNo > Info.Value.MaxMissionNo)
				{
					ReturnValue = Info.Value;
					LastMissionNo = Info.Value.MaxMissionNo;
				}
				else if(LastMissionNo == Info.Value.MaxMissionNo && Info.Value.UserID.CompareTo(DataManager.Instance().m_MyUserInfo.GetUserID()) == 0)
				{
					ReturnValue = Info.Value;
					LastMissionNo = Info.Value.MaxMissionNo;
				}
			}
		}
		
		return ReturnValue;
	}
	
	/// <summary>
	/// Never adds the local record when it is absent; it only replaces an entry a parse has already
	/// stored under the local serial.
	/// </summary>
	public void UpdateMyData()
	{
		if(null != m_MyInfo)
		{
			if(m_UserShareInfo.ContainsKey(DataManager.Instance().m_MyUserInfo.GetUserSN()))
			{
				m_UserShareInfo[DataManager.Instance().m_MyUserInfo.GetUserSN()] = m_MyInfo;
			}
		}
	}
}
