/*
 * Holds the signed-in player's account state on the client: identifiers, nickname, currencies,
 * level and experience, reward and guide bit flags, push settings, heart-box timing, package
 * purchases and a Facebook picture. Most members are plain setters and getters fed by outside
 * code. UpdateAccountEXP adds experience and hands a level to CheckAccountLVUp, which compares it
 * with AccountTable, raises the level-up flag and reports the new level through the Game2
 * component on the object named Game. The level feeds GetAccountGradeValue, whose grade picks the
 * localized name and the sprite. Some ints are bit sets addressed by index and read or set with
 * shifts.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.IO;

public class MyUserInfo : BaseObject {
	
	int m_UserSN;
	int m_TempUserSN;
	int m_Cash;
	int m_GamePoint;
	int m_FriendPoint;
	int m_AccountLV;
	int m_AccountEXP;
	int m_AccountSkillInfo01;
	int m_AccountSkillInfo02;
	bool m_AccountLevelUp = false;
	bool m_IsDayLoginBonus = false;
	int m_DayLoginCount;
	int m_DayLoginItemType;
	int m_DayLoginItemDetailType;
	int m_DayLoginItemAmount;
	int m_GunBookBonusInfo;
	bool m_IsWriteReview;
	bool m_NewMember;
	int m_InviteCount;
	int m_WeaponGuideInfo;
	int m_CashChargeEvent;
	int m_CashChargeEvent3;
	int m_CashChargeEventMonth;
	int m_CrossReward;
	
	int m_HeartBoxCount;
	int m_MaxHeartBoxAutoRefilCount;
	double m_LastUpdateTime;
	bool m_IsFirstDayBonus;
	
	private string m_UserID = string.Empty;
	private string m_UserNickName = string.Empty;
	
	int m_LoginCount;
		
	bool m_IsPushEnable    = true;
	bool m_IsHostPushEnable = true;
	
	// my ad
	int m_MyADCount;
	int m_MyNextADItemType;
	int m_MyNextADItemDetailType;
	double m_MyADStartTime;
		
	// my package
	bool m_IsNewbiePakageBuy;
	bool m_IsSpiritPakageBuy;
	bool m_IsThirstRelievePakageBuy;
	bool m_IsOpenPackagePopup;
	
	bool m_ShownSpiritPackageItem = false;
	
	Texture2D m_MyFaceBookPicture = null;
	
	public MyUserInfo()
	{
		
		Awake();
	}
	
	public void SetMyInfo( int UserSN, int Cash, int GamePoint, int FriendPoint )
	{
		m_UserSN = UserSN;
		m_Cash = Cash;
		m_GamePoint = GamePoint;
		m_FriendPoint = FriendPoint;
	}
	
	public void SetUserSN( int UserSN)
	{
		m_UserSN = UserSN;
	}
	public void SetTempUserSN( int UserSN)
	{
		m_TempUserSN = UserSN;
	}
	public int GetUserSN()
	{
		return m_UserSN;
	}	
	public int GetTempUserSN()
	{
		return m_TempUserSN;
	}	
		
	public void SetUserID( string UserID )
	{
		m_UserID = UserID;
	}
	
	public void SetAccountLV( int Level )
	{
		m_AccountLV = Level;
	}
	
	public int GetAccountLV()
	{
		// Clamps on read and writes the clamp back, so later direct reads of m_AccountLV also see
		// at most 30.
		if(m_AccountLV > 30)			m_AccountLV = 30;
		return m_AccountLV;
	}
	
	public void SetAccountEXP( int EXP )
	{
		m_AccountEXP = EXP;
	}
	
	public int GetAccountEXP()
	{
		return m_AccountEXP;
	}
	
	public void SetAccountSkillInfo01( int SkillInfo )
	{
		m_AccountSkillInfo01 = SkillInfo;
	}
	
	public int GetAccountSkillInfo01()
	{
		return m_AccountSkillInfo01;
	}	
	
	public void SetAccountSkillInfo02( int SkillInfo )
	{
		m_AccountSkillInfo02 = SkillInfo;
	}
	
	public int GetAccountSkillInfo02()
	{
		return m_AccountSkillInfo02;
	}		
	
	public void UpdateAccountEXP(int Lv, int AddEXP)
	{
		m_AccountEXP += AddEXP;
		CheckAccountLVUp(Lv);
	}
	
	public bool IsNewSkill()
	{
		int skillInfo01 = m_AccountSkillInfo01;
		int skillInfo02 = m_AccountSkillInfo02;
		bool bNewSkill = false;
		
		// Checks tiers at levels 5, 15 and 25 and stops at the first tier above the account level;
		// each tier uses up the lowest remaining bit of both skill ints.
		for(int lvNum = 5;lvNum < 31;lvNum += 10)
		{
			bool b1 = false;
			bool b2 = false;
			if(lvNum > m_AccountLV)
			{
				break;
			}	
			
			// x >> 1 equals x * 0.5 only when x is even, so this tests that the current low bit is
			// 0.
			if(skillInfo01 >> 1 == skillInfo01 * 0.5)
			{
				b1 = true;	
			}
			skillInfo01 >>= 1;
			
			if(skillInfo02 >> 1 == skillInfo02 * 0.5)
			{
				b2 = true;	
			}
			skillInfo02 >>= 1;
			
			// A tier whose bit is 0 in both ints means a new skill. Example: level 16 with both
			// ints at 1: tier 5 has bits 1 and 1, tier 15 has bits 0 and 0, so the result is true,
			// and tier 25 is never reached.
			if(b1 && b2)
			{
				bNewSkill = true;
				break;
			}
		}
		
		return bNewSkill;
	}
	
	public void SetUserNickName( string UserNickName )
	{
		// Trims the name for display: ASCII letters and digits cost 1, any other character costs
		// 2, and once the running total passes 16 the rest is replaced by "...". Seventeen Latin
		// letters keep 16; Hangul keeps 8. A null name throws at Length.
		m_UserNickName = UserNickName;
		
		// 한글은 2byte 스트링
		string tempString = string.Empty;
		
		// to match korean 16byte
		int maxDisplayLength = 16;
		int maxString = 0;
		
		for(int i=0;i<m_UserNickName.Length;i++)
		{
			string pt = @"[a-zA-Z]";
			Regex regex = new Regex(pt);
			
			if(regex.IsMatch(m_UserNickName[i].ToString()))
			{
				maxString += 1;
			}
			else
			{
				string pt2 = @"[0-9]";
				Regex regex2 = new Regex(pt2);
				
				if(regex2.IsMatch(m_UserNickName[i].ToString()))
				{
					maxString += 1;
				}
				else
				{
					maxString += 2;
				}
			}
			
			// The character that pushes the total past 16 is dropped, not kept.
			if(maxString > maxDisplayLength)
			{
				tempString += "...";
				break;
			}
			
			tempString += m_UserNickName[i].ToString();
		}
		m_UserNickName = tempString;
	}
	
	public string GetUserNickName()
	{
		return m_UserNickName;	
	}
	
	public string GetUserID()
	{
		return m_UserID; 
	}
	
	
	public int GetAccountGradeValue()
	{
		// Reads the field directly, so levels above 30 count unless GetAccountLV has already
		// clamped them. Levels below 1 or above 60 give grade 0.
		if( 1<=m_AccountLV && m_AccountLV<10 )				return 1;
		if( 10<=m_AccountLV && m_AccountLV<20 )				return 2;		
		if( 20<=m_AccountLV && m_AccountLV<30 )				return 3;
		if( 30<=m_AccountLV && m_AccountLV<40 )				return 4;
		if( 40<=m_AccountLV && m_AccountLV<50 )				return 5;
		if( 50<=m_AccountLV && m_AccountLV<=60 )			return 6;
		
		return 0;
	}
	public string GetAccountGradeName()
	{
		string retString = null;
		int currGrade = GetAccountGradeValue();
		
		retString = LocalizationTable.GetLocalizationText(18001,currGrade);
		
		return retString;
	}
	public string GetAccountGradeSprite()
	{
		string retString = null;
		int currGrade = GetAccountGradeValue();
		
		// Grade 0 matches no branch and returns null.
		if(currGrade == 1)					retString = "HunterGrade_1";
		else if(currGrade == 2)				retString = "HunterGrade_2";
		else if(currGrade == 3)				retString = "HunterGrade_3";
		else if(currGrade == 4)				retString = "HunterGrade_4";
		else if(currGrade == 5)				retString = "HunterGrade_5";
		else if(currGrade == 6)				retString = "HunterGrade_6";
		
		return retString;
	}
	public string GetPrevAccountGradeSprite()
	{
		string retString = null;
		// One grade below the current grade; grades 0 and 1 give null.
		int prevGrade = GetAccountGradeValue() - 1;
		
		if(prevGrade == 1)					retString = "HunterGrade_1";
		else if(prevGrade == 2)				retString = "HunterGrade_2";
		else if(prevGrade == 3)				retString = "HunterGrade_3";
		else if(prevGrade == 4)				retString = "HunterGrade_4";
		else if(prevGrade == 5)				retString = "HunterGrade_5";
		else if(prevGrade == 6)				retString = "HunterGrade_6";

		return retString;
	}
	
	public int GetAccountGradeToLV(int Grade)
	{
		// Inverse of GetAccountGradeValue: the lowest level of each grade, and 0 for unknown
		// grades.
		if( Grade == 1 )					return 1;
		else if( Grade == 2 )				return 10;		
		else if( Grade == 3 )				return 20;
		else if( Grade == 4 )				return 30;
		else if( Grade == 5 )				return 40;
		else if( Grade == 6 )				return 50;
		
		return 0;
	}	
	
	public bool GetIsLevelUp()
	{
		return m_AccountLevelUp;	
	}
	public void SetIsLevelUp(bool b)
	{
		m_AccountLevelUp = b;	
	}
	/// <summary>
	/// Expects an AccountTable entry for Lv, which is the argument passed in and may differ from
	/// m_AccountLV.
	/// </summary>
	public void CheckAccountLVUp(int Lv)
	{
		AccountTable.AccountExpInfo expList = ObjectManagerScript.AccountTableScript.GetAccountExpInfo(Lv);
		
		int m_ExpNow = GetAccountEXP();
		
		// Reaching MaxExp raises the level by one only, even when experience covers several
		// levels, and experience is not reduced.
		if(m_ExpNow < expList.MaxExp)
		{
			m_AccountLevelUp = false;
		}
		else if(m_ExpNow >= expList.MaxExp)
		{
			m_AccountLevelUp = true;
			// Sends the new level as a string such as A_Level_7 through Game2.SendAdBrix2; this
			// needs a live object named Game.
			m_AccountLV++;
			
			//애드브릭스 레벨 데이터 전송
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation,  "A_Level_"+m_AccountLV.ToString() );	
		}
	}
	
	public void SetGameCash( int Cash )
	{
		m_Cash = Cash;
	}
	
	public int GetGameCash()
	{
		return m_Cash;
	}
	
	public void SetGamePoint( int Point )
	{
		m_GamePoint = Point;
	}
	
	public int GetGamePoint()
	{
		return m_GamePoint;
	}	
	
	public void	SetFriendPoint( int	Point )
	{
		m_FriendPoint = Point;
	}

	public void	AddFriendPoint( int	Point )
	{
		m_FriendPoint += Point;
	}
		
	public int	GetFriendPoint()
	{
		return m_FriendPoint;
	}		
	
	public void SetGunBookBonusInfo( int GunBookBonusInfo )
	{
		m_GunBookBonusInfo = GunBookBonusInfo;
	}
	
	public bool GetGunBookBonusInfo( int Category )
	{
		// Category selects one bit: with value 0b1010, Category 3 reads true and Category 2 reads
		// false.
		if((m_GunBookBonusInfo & (1 << Category)) > 0)			return true;
		return false;
	}	
	public void UpdateGunBookBonusInfo( int Category )
	{
		// Subtracts the bit only when it is set, so this works as a bit clear: 10 with Category 3
		// becomes 2.
		if((m_GunBookBonusInfo & (1 << Category)) > 0)			m_GunBookBonusInfo -= (1 << (Category & 31));
	}
	
	
	public void SetWriteReview( int WriteReview )
	{
		// Only 1 means true; any other value, including 2, gives false. SetNewMember and both push
		// setters follow the same rule.
		if( WriteReview == 1)			m_IsWriteReview = true;
		else							m_IsWriteReview = false;
	}
	
	public bool IsWriteReview()
	{
		return m_IsWriteReview;
	}
	
	public void SetNewMember( int Flag )
	{
		m_NewMember = false;
		if(Flag == 1)					m_NewMember = true;
	}
	
	public bool IsNewMember()
	{
		return m_NewMember;
	}
	
	public void SetPushEnable(int Flag)
	{
		m_IsPushEnable = false;
		if(Flag == 1)					m_IsPushEnable = true;
	}
	
	public bool IsPushEnable()
	{
		return m_IsPushEnable;
	}
	
	
	public void SetHostPushEnable(int Flag)
	{
		m_IsHostPushEnable = false;
		if(Flag == 1)					m_IsHostPushEnable = true;
	}
	
	public bool IsHostPushEnable()
	{
		return m_IsHostPushEnable;
	}
	
	
	public void SetInviteCount( int Count )
	{
		m_InviteCount = Count;
	}
	
	public void UpdateInviteCount()
	{
		m_InviteCount ++;
	}
	
	public int GetInviteCount()
	{
		return m_InviteCount;
	}
	
	public void SetWeaponGuideInfo( int WeaponGuideInfo )
	{
		m_WeaponGuideInfo = WeaponGuideInfo;
	}
	
	public void UpdateWeaponGuideInfo(int WeaponGuideInfo)
	{
		// Adds the bit only when it is clear, so this works as a bit set and repeat calls change
		// nothing.
		if((m_WeaponGuideInfo & (1 << WeaponGuideInfo)) == 0)				m_WeaponGuideInfo += (1 << (WeaponGuideInfo & 31));
	}
		
	public int GetWeaponGuideInfo()
	{
		return m_WeaponGuideInfo;
	}	
	
	public void SetCashChargeEvent( int CashChargeEvent )
	{
		m_CashChargeEvent = CashChargeEvent;
	}
	
	public int GetCashChargeEvent()
	{
		return m_CashChargeEvent;
	}	
	public void SetCashChargeEvent3( int CashChargeEvent )				//3일이벤트용
	{
		m_CashChargeEvent3 = CashChargeEvent;
	}
	
	public int GetCashChargeEvent3()									//3일이벤트용
	{
		return m_CashChargeEvent3;
	}	
	
	public void UpdateCashChargeEvent3(int Value)					//3일이벤트용
	{
		// Same set-once bit rule as UpdateWeaponGuideInfo.
		if((m_CashChargeEvent3 & (1 << Value)) == 0)				m_CashChargeEvent3 += (1 << (Value & 31));
	}
	
	public void SetCashChargeEventMonth( int CashChargeEventMonth )
	{
		m_CashChargeEventMonth = CashChargeEventMonth;
	}
	
	public int GetCashChargeEventMonth()
	{
		return m_CashChargeEventMonth;
	}
	
	public void SetCrossReward( int CrossReward )
	{
		m_CrossReward = CrossReward;
	}
	
	public void SetHeartBoxCount( int HeartBoxCount )
	{
		m_HeartBoxCount = HeartBoxCount;
	}
	public void SetDayBonusState (string FirstDayBonus)
	{
		// Strings other than Y and N leave the flag unchanged.
		if(FirstDayBonus == "Y") 		m_IsFirstDayBonus = true;
		else if(FirstDayBonus == "N")	m_IsFirstDayBonus = false;
	}
	
	public bool GetDayBonusState()
	{
		return m_IsFirstDayBonus;
	}
	public void SetHeartBoxAutoRefilCount( int MaxRefilCount )
	{
		m_MaxHeartBoxAutoRefilCount = MaxRefilCount;
	}
	
	public void SetHeartBoxTime( int HeartBoxCount, double LastUpdateTime)
	{
		m_HeartBoxCount = HeartBoxCount;
		m_LastUpdateTime = LastUpdateTime;
	}
	
	public void SetHeartLastUpdateTime( double t)
	{
		m_LastUpdateTime = t;
	}
	
	public double GetHeartLastUpdateTime()
	{
		return m_LastUpdateTime;
	}
	
	public int GetMaxHeartBoxAutoRefilCount()
	{
		return m_MaxHeartBoxAutoRefilCount;
	}
		
	public int GetHeartBoxCount()
	{
		return m_HeartBoxCount;
	}

	public int GetCrossReward()
	{
		return m_CrossReward;
	}	

	public void SetLoginCount( int LoginCount  )
	{
		m_LoginCount = LoginCount;
	}
	
	public int GetLoginCount(  )
	{
		return m_LoginCount;
	}
	
	public string pathForDocumentsFile(string filename)
	{
		// iOS joins Game2.m_iOSDocumentsPath and the name, adding a leading slash if it is
		// missing; an empty name throws at Substring.
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
	    {
			string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
			if(filename.Substring(0, 1) != @"/".ToString())  
				filename = @"/".ToString() + filename;
	        path += filename;  
			return path;
		}  
		else if (UnityEngine.Application.platform == RuntimePlatform.Android)
	    {
			string path = UnityEngine.Application.persistentDataPath;
			// Drops the last path segment, so /a/b/files becomes /a/b before the name is combined.
			path = path.Substring(0, path.LastIndexOf('/'));
	        return Path.Combine(path , filename);  
		}
	    else
	    {
			string path = UnityEngine.Application.dataPath;
	        // Same parent-folder step, applied to dataPath on other platforms.
	        path = path.Substring(0, path.LastIndexOf('/'));
	        return Path.Combine(path , filename);  
	    }	
	}
	
	public bool IsShownPackageItem()
	{
		return m_ShownSpiritPackageItem;
	}
	
	/// <summary>
	/// Set-once: nothing here turns it back to false.
	/// </summary>
	public void SetShownPackageItem()
	{
		m_ShownSpiritPackageItem = true;
	}
	
	public bool GetIsOpenPackagePopup()	
	{
		return m_IsOpenPackagePopup;
	}
	public void SetIsOpenPackagePopup(bool b)
	{
		m_IsOpenPackagePopup = b;
	}
	
	public bool GetIsPackageBuy(int ProductCode)
	{
		// Codes map to three flags: 14003 and 14008 to newbie, 14004 to 14006 and 14009 to 14011
		// to spirit, and 14007 and 14012 to thirst relief; any other code reads false.
		// SetBuyPakage uses the same map, so both must change together.
		if(ProductCode == 14008 || ProductCode == 14003)
			return m_IsNewbiePakageBuy;
		else if ( (14009 <= ProductCode && ProductCode <= 14011) || ( 14004 <= ProductCode && ProductCode <= 14006))
			return m_IsSpiritPakageBuy;
		else if ( ProductCode == 14012 || ProductCode == 14007)
			return m_IsThirstRelievePakageBuy;
		
		return false;
	}
	
	public void SetBuyPakage(int ProductCode, bool b)
	{	        
		switch(ProductCode)
		{
		case 14008:
		case 14003:
			m_IsNewbiePakageBuy = b;
			break;
		case 14009:
		case 14010:
		case 14011:
		case 14004:
		case 14005:
		case 14006:
			m_IsSpiritPakageBuy = b;
			break;
		case 14012:
		case 14007:
			m_IsThirstRelievePakageBuy = b;
			break;
		// Unknown codes are ignored.
		default:
			
			break;
		}
	}			
    
	public void SetFaceBookPicture(Texture2D tx)
	{
		m_MyFaceBookPicture = tx;
	}
	public Texture2D GetFaceBookPicture()
	{
		return m_MyFaceBookPicture;
	}
}
