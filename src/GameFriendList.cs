/*
 * Keeps the client-side lists of ranked game friends, registered friends, friend candidates, sent
 * and received requests and Facebook friends, each a public list with its own clear, add,
 * lookup-by-index and count methods. The add methods for registered, received, sent and candidate
 * entries shorten the nickname to a display width of 16 units before storing it. AddSendFriend and
 * AddFriendCandidate read each other's lists: sending a request removes that user's candidate
 * entry, and a user who already has a sent request or is already a game friend is not added as a
 * candidate. End works on whatever the game friend list holds. It fills in missing details, makes
 * sure the local user has an entry with current character and gun data, issues update requests
 * through CSDataProcessor when those differ, sorts by weekly record and saves the local user's
 * rank.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameFriendList : BaseObject
{
   	/// <summary>
   	/// Character and gun details shown for a ranked friend. The Weapon fields describe the first
   	/// gun slot and the Weapon2 fields the second, as written by SetMyWeaponInfo with Type 0 and
   	/// with any other Type.
   	/// </summary>
   	public class GameFriendSubInfo
	{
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
		public int WeaponAbility3;
		public int WeaponAbilityLv3;
		/// <summary>
		/// End packs this as transcendLv * 100000 + transcendValue, so level 2 with value 350 is
		/// stored as 200350.
		/// </summary>
		public int WeaponTranscendInfo;
		public int Weapon2SN;
		public int Weapon2Lv;
		public int Weapon2Ability;
		public int Weapon2AbilityLv;
		public int Weapon2Ability2;
		public int Weapon2AbilityLv2;
		public int Weapon2Ability3;
		public int Weapon2AbilityLv3;
		public int Weapon2TranscendInfo;
		/// <summary>
		/// IsMyInfoOpen treats only the value 1 as open, while UpdateMyInfoOpen stores whatever
		/// value it is given.
		/// </summary>
		public int Agree;
	}
	/// <summary>
	/// Entry of the ranked game friend list; its position after sorting by WeekRecord gives the
	/// rank used by GetMyRank and GetUserIDByRank.
	/// </summary>
	public class GameFriendInfo
	{
		public int UserSN;
		public string NickName;
		public int WeekRecord;
		public int Grade;
		/// <summary>
		/// May be null when added; End replaces every null SubInfo with defaults before the other
		/// methods dereference it.
		/// </summary>
		public GameFriendSubInfo SubInfo;
	}
	/// <summary>
	/// Candidate, received and sent entries hold only a serial number and a nickname that their add
	/// methods have already shortened for display.
	/// </summary>
	public class GameFriendCandidateInfo
	{
		public int UserSN;
		public string NickName;
	}
	public class GameRecvFriendInfo
	{
		public int UserSN;
		public string NickName;
	}
	public class GameSendFriendInfo
	{
		public int UserSN;
		public string NickName;
	}
	public class GameRegisteredFriendInfo
	{
		public int UserSN;
		public string NickName;
		public int WeekRecord;
		public int Grade;
		public int SpreadStartTime;
		public GameFriendSubInfo SubInfo;
	}
	
	/// <summary>
	/// AddFacebookFriendList keys these entries by ID and keeps only the first entry for each ID.
	/// </summary>
	public class FacebookFriendInfo
	{
		public string ID; 
		public string Name; 
		public bool IsSilhouette;
		public string URL;
		public Texture2D ProfilePicture;
	}
	
	/// <summary>
	/// Ranked list used by End, the record update methods and the rank lookups. Each sort reorders
	/// it, so an index does not stay tied to the same friend across updates.
	/// </summary>
	public List<GameFriendInfo> m_GameFriendList = new List<GameFriendInfo>();
	/// <summary>
	/// AddSendFriend removes a user from this list when a request is sent to that user.
	/// </summary>
	public List<GameFriendCandidateInfo> m_GameFriendCandidateList = new List<GameFriendCandidateInfo>();
	public List<GameRecvFriendInfo> m_GameRecvFriendList = new List<GameRecvFriendInfo>();
	/// <summary>
	/// AddFriendCandidate checks this list to skip users who already have a sent request.
	/// </summary>
	public List<GameSendFriendInfo> m_GameSendFriendList = new List<GameSendFriendInfo>();
	public List<GameRegisteredFriendInfo> m_GameRegisteredFriendList = new List<GameRegisteredFriendInfo>();
	public List<FacebookFriendInfo> m_FacebookFriendList = new List<FacebookFriendInfo>();
	
	public GameFriendList()
	{
		Awake();
	}
	
	/// <summary>
	/// Clears only the ranked game friend list; each of the other lists has its own Init method.
	/// </summary>
	public void Init()
	{
		m_GameFriendList.Clear();
	}

	public void AddGameFriend( GameFriendInfo info )
	{
		m_GameFriendList.Add(info);
	}
	
	public void InitRegisteredFriendList()
	{
		m_GameRegisteredFriendList.Clear();
	}
	
	/// <summary>
	/// Stores a registered friend with a shortened nickname. Letters and digits count 1 unit and
	/// any other character counts 2. Once the running total passes 16, the character that crossed
	/// the limit is dropped and "..." is appended. FriendNickName must not be null because its
	/// Length is read; an empty name is stored as empty.
	/// </summary>
	public void AddRegisteredFriendList( int FriendSN, string FriendNickName, int WeekRecord, int Grade, int SpreadStartTime, GameFriendSubInfo SubInfo )
	{
		GameRegisteredFriendInfo registeredFriend = new GameRegisteredFriendInfo();
		registeredFriend.UserSN = FriendSN;
		registeredFriend.NickName = FriendNickName;
		registeredFriend.WeekRecord = WeekRecord;
		registeredFriend.Grade = Grade;
		registeredFriend.SpreadStartTime = SpreadStartTime;
		registeredFriend.SubInfo = SubInfo;
		
		string cName = string.Empty;
		int MAX_SIZE = 16; // 한글 기준으로 8자.
		int nSize = 0;
		
		// Example: 17 Latin letters keep the first 16 and end in "...". Nine Hangul characters
		// reach 16 after the eighth, the ninth makes 18, so 8 characters plus "..." are kept. A
		// name that stays within 16 units is copied unchanged.
		for( int i = 0; i < FriendNickName.Length; i++ )
		{
			string pattern = @"[a-zA-Z]";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
			if(regex.IsMatch(FriendNickName[i].ToString()))
			{
				nSize += 1;
				
			}
			else
			{
				string pattern1 = @"[0-9]";
				System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(pattern1);
          			if(regex1.IsMatch(FriendNickName[i].ToString()))
				{
					nSize += 1;
				}
				else
				{
					nSize += 2;
				}
			}
			// The check runs after the unit count but before the append, so a wide character that
			// takes the total from 15 to 17 is left out as well.
			if( nSize > MAX_SIZE )
			{
				cName += "...";
				break;
			}
			cName += FriendNickName[i].ToString();
		}
		registeredFriend.NickName = cName;
		
		m_GameRegisteredFriendList.Add(registeredFriend);
		
	}
	
	/// <summary>
	/// Removes only the first entry with that serial number and does nothing if none matches.
	/// </summary>
	public void RemoveRegisteredFriendList( int FriendSN )
	{
		for( int i = 0 ; i < m_GameRegisteredFriendList.Count ; i ++ )
		{
			if( m_GameRegisteredFriendList[i].UserSN == FriendSN )
			{
				m_GameRegisteredFriendList.RemoveAt(i);
				break;
			}
		}
	}
	
	/// <summary>
	/// Returns the live list, so a caller that changes it changes this object's state.
	/// </summary>
	public List<GameRegisteredFriendInfo> GetGameRegisteredFriend()
	{
		return m_GameRegisteredFriendList;
	}
	
	/// <summary>
	/// Orders registered friends by WeekRecord, highest first.
	/// </summary>
	public void SortFriendRank()
	{
		m_GameRegisteredFriendList.Sort(SortRank);
	}
	
	public int GetGameRegisteredFriendListCount()
	{
		return m_GameRegisteredFriendList.Count;
	}
	
	/// <summary>
	/// Returns null when Index is at or past the end. A negative Index reaches the list indexer and
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public GameRegisteredFriendInfo GetGameRegisteredFriendByIndex(int Index)
	{
		if( m_GameRegisteredFriendList.Count > Index )
		{
			return m_GameRegisteredFriendList[Index];
		}
		return null;
	}
	
	public void InitFacebookFriendList()
	{
		m_FacebookFriendList.Clear();
	}
	
	/// <summary>
	/// Ignores an entry whose ID is already present.
	/// </summary>
	public void AddFacebookFriendList( FacebookFriendInfo FBFriendInfo )
	{
		for(int i=0;i<m_FacebookFriendList.Count;++i)
		{
			if(m_FacebookFriendList[i].ID == FBFriendInfo.ID)
			{
				return;
			}
		}
		m_FacebookFriendList.Add(FBFriendInfo);
	}
	
	public int GetFacebookFriendListCount()
	{
		return m_FacebookFriendList.Count;
	}
	
	/// <summary>
	/// Same bounds rule as GetGameRegisteredFriendByIndex.
	/// </summary>
	public FacebookFriendInfo GetFacebookFriend(int Index)
	{
		if( m_FacebookFriendList.Count > Index )
		{
			return m_FacebookFriendList[Index];
		}
		return null;
	}
	
	public void InitRecvFriend()
	{
		m_GameRecvFriendList.Clear();
	}
	
	/// <summary>
	/// Shortens the nickname with the same 16-unit rule as AddRegisteredFriendList and does not
	/// check for an existing entry with that serial number.
	/// </summary>
	public void AddRecvFriend( int FriendSN, string FriendNickName )
	{
		GameRecvFriendInfo recvFriend = new GameRecvFriendInfo();
		recvFriend.UserSN = FriendSN;
		recvFriend.NickName = FriendNickName;
		
		string cName = string.Empty;
		int MAX_SIZE = 16; // 한글 기준으로 8자.
		int nSize = 0;
		for( int i = 0; i < FriendNickName.Length; i++ )
		{
			string pattern = @"[a-zA-Z]";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
			if(regex.IsMatch(FriendNickName[i].ToString()))
			{
				nSize += 1;
				
			}
			else
			{
				string pattern1 = @"[0-9]";
				System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(pattern1);
          			if(regex1.IsMatch(FriendNickName[i].ToString()))
				{
					nSize += 1;
				}
				else
				{
					nSize += 2;
				}
			}
			if( nSize > MAX_SIZE )
			{
				cName += "...";
				break;
			}
			cName += FriendNickName[i].ToString();
		}
		recvFriend.NickName = cName;
		
		m_GameRecvFriendList.Add(recvFriend);
	}
	
	public void RemoveRecvFriend( int FriendSN )
	{
		for( int i = 0 ; i < m_GameRecvFriendList.Count ; i ++ )
		{
			if( m_GameRecvFriendList[i].UserSN == FriendSN )
			{
				m_GameRecvFriendList.RemoveAt(i);
				break;
			}
		}
	}
	
	/// <summary>
	/// Same bounds rule as GetGameRegisteredFriendByIndex.
	/// </summary>
	public GameRecvFriendInfo GetRecvFriendByIndex( int Index )
	{
		if( m_GameRecvFriendList.Count > Index )
		{
			return m_GameRecvFriendList[Index];
		}
		return null;
	}
	
	public int GetGameRecvFriendListCount()
	{
		return m_GameRecvFriendList.Count;
	}
	
	public void InitSendFriend()
	{
		m_GameSendFriendList.Clear();
	}
	
	/// <summary>
	/// First removes the user from the candidate list, so a user who has been sent a request stops
	/// appearing as a candidate. The nickname is then shortened with the 16-unit rule and the entry
	/// is appended without a duplicate check.
	/// </summary>
	public void AddSendFriend( int FriendSN, string FriendNickName )
	{
		for( int i = 0 ; i < m_GameFriendCandidateList.Count ; i ++ )
		{
			if( m_GameFriendCandidateList[i].UserSN == FriendSN )
			{
				m_GameFriendCandidateList.RemoveRange(i,1);
				break;
			}
		}
		
		GameSendFriendInfo SendFriend = new GameSendFriendInfo();
		SendFriend.UserSN = FriendSN;
		SendFriend.NickName = FriendNickName;
		
		string cName = string.Empty;
		int MAX_SIZE = 16; // 한글 기준으로 8자.
		int nSize = 0;
		for( int i = 0; i < FriendNickName.Length; i++ )
		{
			string pattern = @"[a-zA-Z]";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
			if(regex.IsMatch(FriendNickName[i].ToString()))
			{
				nSize += 1;
				
			}
			else
			{
				string pattern1 = @"[0-9]";
				System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(pattern1);
          			if(regex1.IsMatch(FriendNickName[i].ToString()))
				{
					nSize += 1;
				}
				else
				{
					nSize += 2;
				}
			}
			if( nSize > MAX_SIZE )
			{
				cName += "...";
				break;
			}
			cName += FriendNickName[i].ToString();
		}
		SendFriend.NickName = cName;
		
		m_GameSendFriendList.Add(SendFriend);
	}
	
	public GameSendFriendInfo GetSendFriendByIndex( int Index )
	{
		if( m_GameSendFriendList.Count > Index )
		{
			return m_GameSendFriendList[Index];
		}
		return null;
	}
	
	/// <summary>
	/// Removes only the first sent entry for that serial number; the user is not put back into the
	/// candidate list.
	/// </summary>
	public void CancelSendFriend( int FriendSN )
	{
		for( int i = 0 ; i < m_GameSendFriendList.Count ; i ++ )
		{
			if( m_GameSendFriendList[i].UserSN == FriendSN )
			{
				m_GameSendFriendList.RemoveAt(i);
				break;
			}
		}
	}
	
	public int GetSendFriendListCount()
	{
		return m_GameSendFriendList.Count;
	}
	
	// 프랜드 캔디데이트
	public void InitFriendCandidate()
	{
		m_GameFriendCandidateList.Clear();
	}
	
	/// <summary>
	/// Candidates added before the send and game friend lists are filled escape both filters below.
	/// The nickname is shortened with the same 16-unit rule.
	/// </summary>
	public void AddFriendCandidate( int FriendSN, string FriendNickName )
	{
		// 이미 보낸 친구 신청을 걸러냄.
		for( int i = 0 ; i < m_GameSendFriendList.Count ; i ++ )
		{
			if( m_GameSendFriendList[i].UserSN == FriendSN )
			{
				return;
			}
		}
		
		// 이미 친구인 사람을 알려주면 안된다.
		for( int i = 0 ; i < m_GameFriendList.Count ; i ++ )
		{
			if( m_GameFriendList[i].UserSN == FriendSN )
			{
				return;
			}
		}
		
		GameFriendCandidateInfo info = new GameFriendCandidateInfo();
		info.UserSN = FriendSN;
		info.NickName = FriendNickName;
		
		string cName = string.Empty;
		int MAX_SIZE = 16; // 한글 기준으로 8자.
		int nSize = 0;
		for( int i = 0; i < FriendNickName.Length; i++ )
		{
			string pattern = @"[a-zA-Z]";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
			if(regex.IsMatch(FriendNickName[i].ToString()))
			{
				nSize += 1;
				
			}
			else
			{
				string pattern1 = @"[0-9]";
				System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(pattern1);
          			if(regex1.IsMatch(FriendNickName[i].ToString()))
				{
					nSize += 1;
				}
				else
				{
					nSize += 2;
				}
			}
			
			if( nSize > MAX_SIZE )
			{
				cName += "...";
				break;
			}
			cName += FriendNickName[i].ToString();
		}
		
		info.NickName = cName;
		m_GameFriendCandidateList.Add(info);
	}
	
	public GameFriendCandidateInfo GetFriendCandidateByIndex( int Index )
	{
		if( m_GameFriendCandidateList.Count > Index )
		{
			return m_GameFriendCandidateList[Index];
		}
		return null;
	}
	
	public int GetFriendCandidateListCount()
	{
		return m_GameFriendCandidateList.Count;
	}
	
	public int	GetGameFriendCount()
	{
		return m_GameFriendList.Count;
	}
	
	/// <summary>
	/// Index must lie within 0 to Count-1. An index outside that range throws
	/// ArgumentOutOfRangeException instead of returning null.
	/// </summary>
	public GameFriendInfo GetGameFriendInfo( int Index )
	{
		return m_GameFriendList[Index];
	}
	
	/// <summary>
	/// Gives every friend a SubInfo and adds an entry for the local user if one is missing. It
	/// brings that entry up to date with the survival max score, the current character and both
	/// guns, then sorts the list and writes the resulting rank to local data.
	/// </summary>
	public void End()
	{
		GameFriendInfo myInfo = null;
		
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			// A friend without details gets placeholders: character level, weapon serial and
			// weapon level 1, other fields 0 or empty. Later code can then read SubInfo without
			// null checks; the Weapon2 fields keep their default 0.
			if (m_GameFriendList[i].SubInfo != null) { }
			else
			{
				m_GameFriendList[i].SubInfo = new GameFriendSubInfo();
				m_GameFriendList[i].SubInfo.UserNick = string.Empty;
				m_GameFriendList[i].SubInfo.UserID = string.Empty;
				m_GameFriendList[i].SubInfo.ProfileURL = string.Empty;
				m_GameFriendList[i].SubInfo.CharacterType = 0;
				m_GameFriendList[i].SubInfo.CharacterLv = 1;
				m_GameFriendList[i].SubInfo.WeaponSN = 1;
				m_GameFriendList[i].SubInfo.WeaponLv = 1;
				m_GameFriendList[i].SubInfo.WeaponAbility = 0;
				m_GameFriendList[i].SubInfo.WeaponAbilityLv = 0;
				m_GameFriendList[i].SubInfo.WeaponAbility2 = 0;
				m_GameFriendList[i].SubInfo.WeaponAbilityLv2 = 0;
				m_GameFriendList[i].SubInfo.WeaponAbility3 = 0;
				m_GameFriendList[i].SubInfo.WeaponAbilityLv3 = 0;
				m_GameFriendList[i].SubInfo.WeaponTranscendInfo = 0;
				m_GameFriendList[i].SubInfo.Agree = 0;
			}
			
			// The local user is looked up in the same pass; if several entries match, the last one
			// wins.
			if (m_GameFriendList[i].UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
			{
				myInfo = m_GameFriendList[i];
			}
		}
		
		// The new local entry has record 0 and grade 4, the same grade GetMyGrade falls back to.
		// Its SubInfo is null, so the branch below builds it.
		if (myInfo == null)
		{
			GameFriendInfo newInfo = new GameFriendInfo();
			newInfo.UserSN = DataManager.Instance().m_MyUserInfo.GetUserSN();
			newInfo.WeekRecord = 0;
			newInfo.Grade = 4;
			AddGameFriend(newInfo);
			
			myInfo = newInfo;
		}

		if (myInfo != null)
		{
			// The weekly record only rises: it becomes the survival max score when that is higher.
			if (myInfo.WeekRecord < DataManager.Instance().m_MySurvivalRecord.GetMaxScore())
			{
				myInfo.WeekRecord = DataManager.Instance().m_MySurvivalRecord.GetMaxScore();
			}
			
			// Only a newly added entry reaches this branch, since the first loop gave every
			// existing entry a SubInfo. Its details are built from the current character and first
			// gun without any update request, and its Weapon2 fields stay 0.
			if (myInfo.SubInfo == null)
			{
				myInfo.SubInfo = new GameFriendSubInfo();
				myInfo.SubInfo.CharacterType = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().CharacterType;
				myInfo.SubInfo.CharacterLv = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar;
				myInfo.SubInfo.WeaponSN = 1;
				myInfo.SubInfo.WeaponLv = 1;
				myInfo.SubInfo.WeaponAbility = 0;
				myInfo.SubInfo.WeaponAbilityLv = 0;
				myInfo.SubInfo.WeaponAbility2 = 0;
				myInfo.SubInfo.WeaponAbilityLv2 = 0;
				myInfo.SubInfo.WeaponAbility3 = 0;
				myInfo.SubInfo.WeaponAbilityLv3 = 0;
				myInfo.SubInfo.WeaponTranscendInfo = 0;
				
				MyWeaponList.MYWeaponInfo weaponInfo = DataManager.Instance().m_MyWeaponList.GetFirstGunInfo();
				if (weaponInfo != null)
				{
					myInfo.SubInfo.WeaponSN = (int)weaponInfo.WeaponSN;
					myInfo.SubInfo.WeaponLv = weaponInfo.GetWeaponLv();
					myInfo.SubInfo.WeaponAbility = (int)weaponInfo.Ability[0];
					myInfo.SubInfo.WeaponAbilityLv = weaponInfo.GetAbilityLv(0);
					myInfo.SubInfo.WeaponAbility2 = (int)weaponInfo.Ability[1];
					myInfo.SubInfo.WeaponAbilityLv2 = weaponInfo.GetAbilityLv(1);
					myInfo.SubInfo.WeaponAbility3 = (int)weaponInfo.Ability[2];
					myInfo.SubInfo.WeaponAbilityLv3 = weaponInfo.GetAbilityLv(2);
					myInfo.SubInfo.WeaponTranscendInfo = weaponInfo.transcendLv * 100000 + weaponInfo.transcendValue;
				}
			}
			else
			{
				if (myInfo.SubInfo != null)
				{
					int nCurCharType = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().CharacterType;
					int nCurCharLv = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar;
					
					if (myInfo.SubInfo.CharacterType != nCurCharType || myInfo.SubInfo.CharacterLv != nCurCharLv)
					{
						// Packs type and level as type * 1000 + level, so type 3 at level 25 is
						// sent as 3025.
						int nCurInfo = nCurCharType * 1000 + nCurCharLv;
						CSDataProcessor.Instance().RequestSurvivalUpdateCharacterInfo(nCurInfo);
					}
					
					// The stored details are overwritten whether or not a request was sent, so the
					// comparison above must come first.
					SetMyCharacterInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), nCurCharType, nCurCharLv);
					
					// When GetFirstGunInfo returns null, these defaults apply: serial 1, level 1
					// and no abilities.
					int nWeaponSN = 1, nWeaponLv = 1, nAllpu = 0, nAllplv = 0, nSayap = 0, nSayaplv = 0, nSbzt = 0, nSbztlv = 0, nTranscendInfo = 0;
					MyWeaponList.MYWeaponInfo weaponInfo = DataManager.Instance().m_MyWeaponList.GetFirstGunInfo();
					if (weaponInfo != null)
					{
						nWeaponSN = (int)weaponInfo.WeaponSN;
						nWeaponLv = weaponInfo.GetWeaponLv();
						nAllpu = (int)weaponInfo.Ability[0];
						nAllplv = weaponInfo.GetAbilityLv(0);
						nSayap = (int)weaponInfo.Ability[1];
						nSayaplv = weaponInfo.GetAbilityLv(1);
						nSbzt = (int)weaponInfo.Ability[2];
						nSbztlv = weaponInfo.GetAbilityLv(2);
						nTranscendInfo = weaponInfo.transcendLv * 100000 + weaponInfo.transcendValue;
					}
					
					// Only the serial, level, first ability and its level, and the transcend info
					// are compared. A change in only the second or third ability does not by
					// itself send an update.
					if (myInfo.SubInfo.WeaponSN != nWeaponSN || myInfo.SubInfo.WeaponLv != nWeaponLv || myInfo.SubInfo.WeaponAbility != nAllpu || 
						myInfo.SubInfo.WeaponAbilityLv != nAllplv || myInfo.SubInfo.WeaponTranscendInfo != nTranscendInfo)
					{
						// Each ability is packed as 100000 + ability * 1000 + level, so ability 7
						// at level 3 becomes 107003. The second and third slots send 100000 alone
						// when their ability is 0, while the first slot is packed even when its
						// ability is 0.
						int nWeaponInfo = 100000 + nAllpu * 1000 + nAllplv;
						
						int nWeaponInfo2 = 100000;
						if (nSayap > 0)
							nWeaponInfo2 = 100000 + nSayap * 1000 + nSayaplv;
						
						int nWeaponInfo3 = 100000;
						if (nSbzt > 0)
							nWeaponInfo3 = 100000 + nSbzt * 1000 + nSbztlv;
						
						CSDataProcessor.Instance().RequestSurvivalUpdateWeaponInfo(2, nWeaponSN, nWeaponLv, nWeaponInfo, nWeaponInfo2, nWeaponInfo3, nTranscendInfo);
					}
					
					// Writes serial, level and the three ability pairs into the first slot, but
					// not the transcend info.
					SetMyWeaponInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), 0, nWeaponSN, nWeaponLv, nAllpu, nAllplv, nSayap, nSayaplv, nSbzt, nSbztlv);
					
					int nWeapon2SN = 1, nWeapon2Lv = 1, nAllpu2 = 0, nAllplv2 = 0, nSayap2 = 0, nSayaplv2 = 0, nSbzt2 = 0, nSbztlv2 = 0, nTranscendInfo2 = 0;
					
					weaponInfo = DataManager.Instance().m_MyWeaponList.GetSecondGunInfo();
					if (weaponInfo != null)
					{
						nWeapon2SN = (int)weaponInfo.WeaponSN;
						nWeapon2Lv = weaponInfo.GetWeaponLv();
						nAllpu2 = (int)weaponInfo.Ability[0];
						nAllplv2 = weaponInfo.GetAbilityLv(0);
						nSayap2 = (int)weaponInfo.Ability[1];
						nSayaplv2 = weaponInfo.GetAbilityLv(1);
						nSbzt2 = (int)weaponInfo.Ability[2];
						nSbztlv2 = weaponInfo.GetAbilityLv(2);
						nTranscendInfo2 = weaponInfo.transcendLv * 100000 + weaponInfo.transcendValue;
					}
					else
					{
						// Without a second gun every value is 0, serial and level included, unlike
						// the first gun's defaults of 1.
						nWeapon2SN = 0;
						nWeapon2Lv = 0;
						nAllpu2 = 0;
						nAllplv2 = 0;
						nSayap2 = 0;
						nSayaplv2 = 0;
						nSbzt2 = 0;
						nSbztlv2 = 0;
						nTranscendInfo2 = 0;
					}
					
					
					// Same comparison and packing as for the first gun, applied to the Weapon2
					// fields.
					if (myInfo.SubInfo.Weapon2SN != nWeapon2SN || myInfo.SubInfo.Weapon2Lv != nWeapon2Lv || myInfo.SubInfo.Weapon2Ability != nAllpu2 || 
						myInfo.SubInfo.Weapon2AbilityLv != nAllplv2 || myInfo.SubInfo.Weapon2TranscendInfo != nTranscendInfo2)
					{
						int nWeapon2Info2 = 100000 + nAllpu2 * 1000 + nAllplv2;
						
						int nWeapon2Info22 = 100000;
						if (nSayap2 > 0)
							nWeapon2Info22 = 100000 + nSayap2 * 1000 + nSayaplv2;
						
						int nWeapon2Info23 = 100000;
						if (nSbzt2 > 0)
							nWeapon2Info23 = 100000 + nSbzt2 * 1000 + nSbztlv2;
						
						CSDataProcessor.Instance().RequestSurvivalUpdateWeaponInfo(4, nWeapon2SN, nWeapon2Lv, nWeapon2Info2, nWeapon2Info22, nWeapon2Info23, nTranscendInfo2);
					}
					
					SetMyWeaponInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), 1, nWeapon2SN, nWeapon2Lv, nAllpu2, nAllplv2, nSayap2, nSayaplv2, nSbzt2, nSbztlv2);
				}
			}
		}	
	
		// Sorting comes before GetMyRank, so the stored ChampRank is the local user's 1-based
		// position by weekly record.
		m_GameFriendList.Sort(SortRank);
		DataManager.Instance().m_MyLocalData.m_Data.ChampRank = GetMyRank();
		DataManager.Instance().m_MyLocalData.Write();
	}
	
	/// <summary>
	/// Assigns the given object to every entry with that serial number, not only the first, so
	/// those entries share one SubInfo.
	/// </summary>
	public void UpdateGameFriend(int UserSN, GameFriendSubInfo FriendSubInfo)
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == UserSN)
			{
				m_GameFriendList[i].SubInfo = FriendSubInfo;
			}
		}
	}
	
	/// <summary>
	/// Comparer for descending WeekRecord: a higher record sorts first and equal records compare as
	/// 0. List.Sort is not stable, so ties may change order from one sort to the next.
	/// </summary>
	public int SortRank(GameRegisteredFriendInfo a,GameRegisteredFriendInfo b)
	{
		if( a.WeekRecord < b.WeekRecord )
		{
			return 1;
		}
		else if( a.WeekRecord == b.WeekRecord )
		{
			return 0;
		}
    		
    		return -1;
	}
	
	/// <summary>
	/// Same ordering for the ranked game friend list; Sort picks this overload from the list's
	/// element type.
	/// </summary>
	public int SortRank(GameFriendInfo a,GameFriendInfo b)
	{
		if( a.WeekRecord < b.WeekRecord )
		{
			return 1;
		}
		else if( a.WeekRecord == b.WeekRecord )
		{
			return 0;
		}
    		
    		return -1;
	}
	
	/// <summary>
	/// Raises the first matching friend's record only when Record is higher. It then re-sorts the
	/// whole list, even when nothing changed or no entry matched.
	/// </summary>
	public void UpdateRecord(int UserSN, int Record)
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == UserSN)
			{
				if (m_GameFriendList[i].WeekRecord < Record)
				{
					m_GameFriendList[i].WeekRecord = Record;
				}
				break;
			}
		}
		m_GameFriendList.Sort(SortRank);
	}
	
	public void UpdateMyRecord( int Record )
	{
		UpdateRecord(DataManager.Instance().m_MyUserInfo.GetUserSN(), Record);
	}
	
	/// <summary>
	/// Returns the local user's 1-based position as of the last sort, or 1 when the user has no
	/// entry.
	/// </summary>
	public int GetMyRank()
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
			{
				return i+1;
			}
		}
		return 1;
	}
	
	/// <summary>
	/// Falls back to grade 4 when the local user has no entry, the same grade End gives a new
	/// entry.
	/// </summary>
	public int GetMyGrade()
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
			{
				return m_GameFriendList[i].Grade;
			}
		}
		return 4;
	}
	
	/// <summary>
	/// Rank is 1-based, matching GetMyRank; a rank outside 1 to Count gives an empty string.
	/// </summary>
	public string GetUserIDByRank( int Rank )
	{
		if ( Rank <= 0 || Rank > m_GameFriendList.Count )
			return string.Empty;
			
		return m_GameFriendList[Rank-1].SubInfo.UserID;
	}
	
	/// <summary>
	/// Returns false when the local user has no entry. The matching entry's SubInfo is read without
	/// a null check, which End's defaults cover.
	/// </summary>
	public bool IsMyInfoOpen()
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
			{
				if (m_GameFriendList[i].SubInfo.Agree == 1) return true;
				else return false;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Sets Agree on every entry with the local serial number and does nothing when there is none.
	/// </summary>
	public void UpdateMyInfoOpen(int Enable)
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
			{
				m_GameFriendList[i].SubInfo.Agree = Enable;
			}
		}
	}
	
	/// <summary>
	/// Updates only the first matching entry, whose SubInfo must already be set.
	/// </summary>
	public void SetMyCharacterInfo(int UserSN, int CharacterType, int CharacterLv)
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == UserSN)
			{
				m_GameFriendList[i].SubInfo.CharacterType = CharacterType;
				m_GameFriendList[i].SubInfo.CharacterLv = CharacterLv;
				break;
			}
		}
	}
	
	/// <summary>
	/// Type 0 writes the first gun fields and any other value writes the Weapon2 fields; the
	/// transcend info is left unchanged.
	/// </summary>
	public void SetMyWeaponInfo(int UserSN, int Type, int WeaponSN, int WeaponLv, int WeaponAbility, int WeaponAbilityLv, int WeaponAbility2, int WeaponAbilityLv2, int WeaponAbility3, int WeaponAbilityLv3)
	{
		for (int i = 0; i < m_GameFriendList.Count; i++)
		{
			if (m_GameFriendList[i].UserSN == UserSN)
			{
				if (Type == 0)
				{
					m_GameFriendList[i].SubInfo.WeaponSN = WeaponSN;
					m_GameFriendList[i].SubInfo.WeaponLv = WeaponLv;
					m_GameFriendList[i].SubInfo.WeaponAbility = WeaponAbility;
					m_GameFriendList[i].SubInfo.WeaponAbilityLv = WeaponAbilityLv;
					m_GameFriendList[i].SubInfo.WeaponAbility2 = WeaponAbility2;
					m_GameFriendList[i].SubInfo.WeaponAbilityLv2 = WeaponAbilityLv2;
					m_GameFriendList[i].SubInfo.WeaponAbility3 = WeaponAbility3;
					m_GameFriendList[i].SubInfo.WeaponAbilityLv3 = WeaponAbilityLv3;
				}
				else
				{
					m_GameFriendList[i].SubInfo.Weapon2SN = WeaponSN;
					m_GameFriendList[i].SubInfo.Weapon2Lv = WeaponLv;
					m_GameFriendList[i].SubInfo.Weapon2Ability = WeaponAbility;
					m_GameFriendList[i].SubInfo.Weapon2AbilityLv = WeaponAbilityLv;
					m_GameFriendList[i].SubInfo.Weapon2Ability2 = WeaponAbility2;
					m_GameFriendList[i].SubInfo.Weapon2AbilityLv2 = WeaponAbilityLv2;
					m_GameFriendList[i].SubInfo.Weapon2Ability3 = WeaponAbility3;
					m_GameFriendList[i].SubInfo.Weapon2AbilityLv3 = WeaponAbilityLv3;
				}
				break;
			}
		}
	}
}
