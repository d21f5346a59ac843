/*
 * Forwards client requests to the game server through the CSComs singleton, as one lazily created
 * object that UI and game code call instead of CSComs. Initialize must run first: it sets up
 * CSComs and then sets m_Init. Every request method checks m_Init, so calls made before Initialize
 * are dropped without error or queuing. Most requests read the current user SN, and sometimes the
 * user ID, from DataManager at the moment of the call and pass it ahead of the caller's own
 * arguments. Requests that buy, upgrade, sell or claim rewards also set the shared m_RequestLock
 * flag, which only SetRequestLock can clear here.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

// 서버 통신 데이터 처리 클래스
public partial class CSDataProcessor : BaseObject
{
    private MyLoginInfo m_MyLoginInfo;

	/// <summary>
	/// Starts as an empty list rather than null, so code that adds to it or loops over it needs no
	/// null check.
	/// </summary>
	private List<MyLoginInfo> m_LoginInfo = new List<MyLoginInfo>();

	/// <summary>
	/// Gate checked by every request method. It is false until Initialize has finished calling
	/// CSComs.Initialize, and nothing here sets it back to false.
	/// </summary>
	bool m_Init = false;

    /// <summary>
    /// Set by Initialize from GameObject.Find. It is null if no active object named "Game" exists
    /// at that moment.
    /// </summary>
    GameObject m_Game;

    /// <summary>
    /// Set to true by the buy, upgrade, sell, reward and tutorial requests before they check
    /// m_Init. It is cleared only through SetRequestLock. The methods here write it but never test
    /// it, so on its own it does not stop a second request from being sent.
    /// </summary>
    bool m_RequestLock = false;

    bool m_IsAutoMode = false;
    int m_AutoModeType = 0;

    /// <summary>
    /// Public and starts false, so other code can read or set it directly without going through a
    /// method.
    /// </summary>
    public bool m_SucessSetFacebookTK = false;

    /// <summary>
    /// Has no access modifier, so it is private and Instance is the only way to get an object. It
    /// calls Awake itself, so whatever Awake prepares is ready as soon as the object exists.
    /// </summary>
    CSDataProcessor()
    {
        Awake();
    }

    /// <summary>
    /// Holds the single shared object once Instance has run. It stays null until the first call.
    /// </summary>
    static CSDataProcessor _instance = null;
    
    /// <summary>
    /// Creates the object on the first call and returns that same object on every later call, so
    /// Awake runs only once, inside the first call.
    /// </summary>
    public static CSDataProcessor Instance()
	{
		if (_instance == null)
		{
			_instance = new CSDataProcessor();
		}

		return _instance;
	}

	/// <summary>
	/// Finds the scene's Game object, initializes CSComs, and only then sets m_Init. If
	/// CSComs.Initialize throws, m_Init stays false and all later requests keep being skipped.
	/// Calling this again repeats both steps.
	/// </summary>
	public void Initialize()
	{
        m_Game = GameObject.Find("Game");

		CSComs.Instance().Initialize();

        m_Init = true;
	}

	/// <summary>
	/// Passes the frame update straight to CSComs. It has no per-frame work of its own and does not
	/// check m_Init.
	/// </summary>
	public void Update()
	{
		CSComs.Instance().Update();
	}

    /// <summary>
    /// The only way in this code to set m_RequestLock back to false. The request methods only ever
    /// set it to true.
    /// </summary>
    public void SetRequestLock(bool Lock)
    {
        m_RequestLock = Lock;
    }

    /// <summary>
    /// Shows the waiting popup through the UI popup manager. It sends nothing and ignores both
    /// m_Init and m_RequestLock.
    /// </summary>
    public void Open_WaitRecvPacket()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitRecvPacket();
    }

    /// <summary>
    /// Counterpart of Open_WaitRecvPacket. No request method here calls either one, so pairing them
    /// is left to callers.
    /// </summary>
    public void Close_WaitRecvPacket()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitRecvPacket();
    }

    /// <summary>
    /// Sends the version string without a user SN, so it can go out before DataManager holds one.
    /// Like every request, it does nothing until Initialize has run.
    /// </summary>
    public void RequestInitGameServiceCheck(string Ver)
	{
		if (m_Init)
		{
			CSComs.Instance().RequestInitGameServiceCheck(Ver);
		}
	}

    /// <summary>
    /// Also sent without any user SN or ID.
    /// </summary>
    public void RequestServiceCommonInfo()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestServiceCommonInfo();
        }
    }

    /// <summary>
    /// Unlike most requests, the user SN comes from the caller rather than from DataManager, along
    /// with the OS type and time zone number.
    /// </summary>
    public void RequestGetUserSN(int UserSN, int OSType, int TimeZoneNum)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestGetUserSN(UserSN, OSType, TimeZoneNum);
        }
    }

    /// <summary>
    /// Runs Init on DataManager's game friend list before asking for the user's own info. Both
    /// steps are inside the m_Init check, so a call made before Initialize leaves the friend list
    /// untouched.
    /// </summary>
    public void RequestMyInfo()
    {
        if (m_Init)
        {
            DataManager.Instance().m_GameFriendList.Init();
            // The SN is read from DataManager at call time and never cached here, so every request
            // below uses whatever SN DataManager holds at that moment.
            CSComs.Instance().RequestMyInfo(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// The OS type and achievement ID pass through unchanged after the SN.
    /// </summary>
    public void RequestCheckAchieveID(int OsType, string AchieveID)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestCheckAchieveID(DataManager.Instance().m_MyUserInfo.GetUserSN(), OsType, AchieveID);
        }
    }

    /// <summary>
    /// Sends the SN with the caller's Google ID, with no lock and no checks on the string.
    /// </summary>
    public void RequestSetGooglePlayID(string GoogleID)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSetGooglePlayID(DataManager.Instance().m_MyUserInfo.GetUserSN(), GoogleID);
        }
    }

    /// <summary>
    /// Same layout as RequestSetGooglePlayID, with the Game Center ID instead.
    /// </summary>
    public void RequestSetGameCenterID(string GameCenterID)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSetGameCenterID(DataManager.Instance().m_MyUserInfo.GetUserSN(), GameCenterID);
        }
    }

    public void RequestGameInfo()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestGameInfo(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    public void RequestGameRecord()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestGameRecord(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// The enum is cast to int for CSComs, so the server receives the member's underlying number.
    /// For example, a member with value 2 is sent as 2.
    /// </summary>
    public void RequestAddFriendPoint(CommonDefine.EFriendPointType Type, int Count)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestAddFriendPoint(DataManager.Instance().m_MyUserInfo.GetUserSN(), (int)Type, Count);
        }
    }

    /// <summary>
    /// The start check is a separate request from RequestSurvivalGameStart, and this class does not
    /// enforce that the check comes first.
    /// </summary>
    public void RequestSurvivalGameStartCheck(int StartLevel)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalGameStartCheck(DataManager.Instance().m_MyUserInfo.GetUserSN(), StartLevel);
        }
    }

    /// <summary>
    /// Passes the caller's name, level, character, hunter values and both item lists after the SN.
    /// Neither list is checked for null or empty here.
    /// </summary>
    public void RequestSurvivalGameStart(string UserName, int StartLevel, int CharacterInfo, int CharacterType, int HunterSN, List<int> InGameItemList, List<int> BuyGameItemList)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalGameStart(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserName, StartLevel, CharacterInfo, CharacterType, HunterSN, InGameItemList, BuyGameItemList);
        }
    }

    /// <summary>
    /// Sends the SN followed by all thirteen result values in parameter order. RoundScore and
    /// HitInfo are passed on without checks.
    /// </summary>
    public void RequestUpdateGameResult(int Record, int StartLevel, int Distance, List<int> RoundScore, int RescueFriendCount, int SaveHunterSN, int ContinueItemUseCount, int BatItemUseCount, int InventoryFull, int GamePlayCount, List<int> HitInfo, int ExtraValue, int Bless)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestUpdateGameResult(
                DataManager.Instance().m_MyUserInfo.GetUserSN(),
                Record,
                StartLevel,
                Distance,
                RoundScore,
                RescueFriendCount,
                SaveHunterSN,
                ContinueItemUseCount,
                BatItemUseCount,
                InventoryFull,
                GamePlayCount,
                HitInfo,
                ExtraValue,
                Bless
                );
        }
    }

    /// <summary>
    /// Sets m_RequestLock before the m_Init check, so the flag becomes true even when the request
    /// is skipped because Initialize has not run. The same order is used by every locking request
    /// below.
    /// </summary>
    public void RequestBuyCharacter(int ProductCode)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyCharacter(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// Locks, then sends the SN and the character index.
    /// </summary>
    public void RequestCharacterLvUp(int CharacterIndex)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestCharacterLvUp(DataManager.Instance().m_MyUserInfo.GetUserSN(), CharacterIndex);
        }
    }

    /// <summary>
    /// Locks, then sends the SN with the friend's SN and the friend index, in that order.
    /// </summary>
    public void RequestSendSpreadPoint(int FriendUserSN, int FriendIndex)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestSendSpreadPoint(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendUserSN, FriendIndex);
        }
    }

    /// <summary>
    /// The product code and count pass unchanged. A count of zero or less is not rejected here.
    /// </summary>
    public void RequestBuyInGameItem(int ProductCode, int Count)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyInGameItem(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode, Count);
        }
    }

    /// <summary>
    /// Locks, then sends the SN and product code.
    /// </summary>
    public void RequestBuyWeaponSlot(int ProductCode)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWeaponSlot(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// Status is a plain int passed through. No range is checked.
    /// </summary>
    public void RequestWeaponLock(int WeaponIndex, int Status)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestWeaponLock(DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex, Status);
        }       
    }

    /// <summary>
    /// Locks, then sends the SN and product code for the weapon inventory purchase.
    /// </summary>
    public void RequestBuyWeaponInven(int ProductCode)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWeaponInven(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// Locks, then sends the SN and product code.
    /// </summary>
    public void RequestBuyPackageItem(int ProductCode)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyPackageItem(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// Dungeon info request with only the SN and no lock.
    /// </summary>
    public void RequestDungeonInfo()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestDungeonInfo(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Like the survival flow, the start check is separate from the start request below, and no
    /// order is enforced here.
    /// </summary>
    public void RequestDungeonGameStartCheck(int DungeonDetailIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestDungeonGameStartCheck(DataManager.Instance().m_MyUserInfo.GetUserSN(), DungeonDetailIndex);
        }
    }

    /// <summary>
    /// UseCharacterHeart is passed as a bool, while most flags in this class travel as ints.
    /// </summary>
    public void RequestDungeonGameStart(string UserName, int DungeonDetailIndex, int CharacterInfo, int CharacterType, List<int> InGameItemList, bool UseCharacterHeart, List<int> BuyGameItemList)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestDungeonGameStart(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserName, DungeonDetailIndex, CharacterInfo, CharacterType, InGameItemList, UseCharacterHeart, BuyGameItemList);
        }
    }

    /// <summary>
    /// Sends the SN followed by eleven values in parameter order. Flags such as Complete and
    /// IsCharacterLvMax are ints, not bools.
    /// </summary>
    public void RequestUpdateDungeonResult(int DungeonDetailIndex, int RecordIndex, int Record, int Complete, int RescueFriendCount, int BatItemUseCount, int InventoryFull, int GamePlayCount, List<int> HitInfo, int DistanceRate, int IsCharacterLvMax)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestUpdateDungeonResult(DataManager.Instance().m_MyUserInfo.GetUserSN(), DungeonDetailIndex, RecordIndex, Record, Complete, RescueFriendCount, BatItemUseCount, InventoryFull, GamePlayCount, HitInfo, DistanceRate, IsCharacterLvMax);
        }
    }

    /// <summary>
    /// Sends only the SN and does not lock.
    /// </summary>
    public void RequestMissionRecord()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestMissionRecord(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    public void RequsetDefenceGameStart()
    {
    }

    /// <summary>
    /// Sends the SN and mission detail index.
    /// </summary>
    public void RequestMissionGameStartCheck(int MissionDetailIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestMissionGameStartCheck(DataManager.Instance().m_MyUserInfo.GetUserSN(), MissionDetailIndex);
        }
    }

    /// <summary>
    /// Same layout as RequestDungeonGameStart, with the mission index in place of the dungeon
    /// index.
    /// </summary>
    public void RequestMissionGameStart(string UserName, int MissionDetailIndex, int CharacterInfo, int CharacterType, List<int> InGameItemList, bool UseCharacterHeart, List<int> BuyGameItemList)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestMissionGameStart(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserName, MissionDetailIndex, CharacterInfo, CharacterType, InGameItemList, UseCharacterHeart, BuyGameItemList);
        }
    }

    /// <summary>
    /// Ends with ExtraValue and Bless, in the same positions as in RequestUpdateGameResult.
    /// </summary>
    public void RequestUpdateMissionResult(int MissionDetailIndex, int Record, int Complete, int RescueFriendCount, int BatItemUseCount, int InventoryFull, int GamePlayCount, List<int> HitInfo, int DistanceRate, int IsCharacterLvMax, int ExtraValue, int Bless)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestUpdateMissionResult(DataManager.Instance().m_MyUserInfo.GetUserSN(), MissionDetailIndex, Record, Complete, RescueFriendCount, BatItemUseCount, InventoryFull, GamePlayCount, HitInfo, DistanceRate, IsCharacterLvMax,ExtraValue,Bless);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestSurvivalRecordList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalRecordList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Locks, then sends the SN and the count.
    /// </summary>
    public void RequestOpenRandomBox(int Count)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestOpenRandomBox(DataManager.Instance().m_MyUserInfo.GetUserSN(), Count);
        }
    }

    /// <summary>
    /// Sends the invite count with the SN and does not lock.
    /// </summary>
    public void RequestFaceBookInviteFriendCount(int Count)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestFaceBookInviteFriendCount(DataManager.Instance().m_MyUserInfo.GetUserSN(), Count);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestMailList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestMailList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// The user ID comes first and the SN second here, the reverse of RequestBuyHeart and the store
    /// purchase methods. Keep this order when editing.
    /// </summary>
    public void RequestRecvMailItem(int Type, int MailIndex)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestRecvMailItem(DataManager.Instance().m_MyUserInfo.GetUserID(), DataManager.Instance().m_MyUserInfo.GetUserSN(), Type, MailIndex);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestFriendGunUseInfo()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestFriendGunUseInfo(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestHunterUserList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestHunterUserList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

	/// <summary>
	/// Locks, then sends the SN, product code and one weapon index.
	/// </summary>
	public void RequestWeaponCompose(int ProductCode, int Weapon01)
	{
        m_RequestLock = true;

		if (m_Init)
		{
			CSComs.Instance().RequestWeaponCompose(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode, Weapon01);
		}
	}

    /// <summary>
    /// Locks, then sends the SN with the item type, detail type and event index.
    /// </summary>
    public void RequestTutorialReward(int ItemType, int ItemDetailType, int EventIdx)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestTutorialReward(DataManager.Instance().m_MyUserInfo.GetUserSN(), ItemType, ItemDetailType, EventIdx);
        }
    }

    /// <summary>
    /// Both strings default to null and are passed on as null when omitted.
    /// </summary>
    public void RequestCheckTutorial(string Type = null, string Done = null)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestCheckTutorial(DataManager.Instance().m_MyUserInfo.GetUserSN(), Type, Done);
        }

    }
    /// <summary>
    /// Locks and sends only the SN.
    /// </summary>
    public void RequestTutorialCharacter()
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestTutorialCharacter(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Locks and sends only the SN.
    /// </summary>
    public void RequestAbilityTutorialCompose()
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestAbilityTutorialCompose(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Locks and sends only the SN.
    /// </summary>
    public void RequestHeartTutorial()
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestHeartTutorial(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

	/// <summary>
	/// Passes the caller's list after the SN. An empty or null list is not filtered here.
	/// </summary>
	public void RequestWeaponSell(List<int> WeaponIndex)
	{
        m_RequestLock = true;

		if (m_Init)
		{
			CSComs.Instance().RequestWeaponSell(DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex);
		}
	}

    /// <summary>
    /// Locks, then sends the SN and product code.
    /// </summary>
    public void RequestBuyGold(int ProductCode)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyGold(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

	/// <summary>
	/// Sends the SN before the user ID, unlike RequestRecvMailItem.
	/// </summary>
	public void RequestBuyHeart(int ProductCode)
	{
        m_RequestLock = true;

		if (m_Init)
		{
			CSComs.Instance().RequestBuyHeart(DataManager.Instance().m_MyUserInfo.GetUserSN(), DataManager.Instance().m_MyUserInfo.GetUserID(), ProductCode);
		}
	}

    /// <summary>
    /// Sends only the SN and product code, with none of the receipt fields that the store-specific
    /// methods below carry.
    /// </summary>
    public void RequestBuyWaterForTest(int ProductCode)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWaterForTest(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// Same two arguments as RequestBuyWaterForTest, sent through a different CSComs request.
    /// </summary>
    public void RequestBuyWaterPayLoad(int ProductCode)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWaterPayLoad(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// The payload and receipt strings pass unchanged after the SN and user ID. No string is
    /// checked for null or empty.
    /// </summary>
    public void RequestBuyWaterForIOS(int ProductCode, string Payload, string Receipt)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWaterForIOS(DataManager.Instance().m_MyUserInfo.GetUserSN(), DataManager.Instance().m_MyUserInfo.GetUserID(), ProductCode, Payload ,Receipt);
        }
    }

    /// <summary>
    /// Sends the order ID, payload, purchase data and signature in that order after the SN and user
    /// ID.
    /// </summary>
    public void RequestBuyWaterForAndroid(int ProductCode, string OrderID, string Payload, string PurchaseData, string Signature)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWaterForAndroid(DataManager.Instance().m_MyUserInfo.GetUserSN(), DataManager.Instance().m_MyUserInfo.GetUserID(), ProductCode, OrderID, Payload, PurchaseData, Signature);
        }
    }

    /// <summary>
    /// Same layout as RequestBuyWaterForAndroid without PurchaseData.
    /// </summary>
    public void RequestBuyWaterForNStore(int ProductCode, string OrderID, string Payload, string Signature)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWaterForNStore(DataManager.Instance().m_MyUserInfo.GetUserSN(), DataManager.Instance().m_MyUserInfo.GetUserID(), ProductCode, OrderID, Payload, Signature);
        }
    }

    /// <summary>
    /// Locks, then sends the SN and the type.
    /// </summary>
    public void RequestBuyEventUpdate(int Type)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyEventUpdate(DataManager.Instance().m_MyUserInfo.GetUserSN(), Type);
        }
    }

    /// <summary>
    /// Sets m_RequestLock even though it sends only the SN.
    /// </summary>
    public void RequestGetWaterInfo()
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestGetWaterInfo(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// The user name comes from the caller, while the SN still comes from DataManager.
    /// </summary>
    public void RequestHelpFireThanks(string UserName, int FriendSN)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestHelpFireThanks(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserName, FriendSN);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestSurvivalChampRecordList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalChampRecordList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// The user ID and nick come from the caller rather than DataManager. Only the SN is read from
    /// DataManager.
    /// </summary>
    public void RequestSurvivalAddMyInfo(string UserID, string KakaoNick, string URL, int CharacterInfo, int WeaponSN, int WeaponLv, int WeaponInfo, int WeaponInfo2, int WeaponInfo3, int WeaponTranscendInfo)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalAddMyInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserID, KakaoNick, URL, CharacterInfo, WeaponSN, WeaponLv, WeaponInfo, WeaponInfo2, WeaponInfo3, WeaponTranscendInfo);
        }
    }

    /// <summary>
    /// Sends the nick and URL after the SN.
    /// </summary>
    public void RequestSurvivalUpdateKaKaoInfo(string KakaoNick, string URL)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalUpdateKaKaoInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), KakaoNick, URL);
        }
    }

    /// <summary>
    /// Sends the character info after the SN.
    /// </summary>
    public void RequestSurvivalUpdateCharacterInfo(int CharacterInfo)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalUpdateCharacterInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), CharacterInfo);
        }
    }

    /// <summary>
    /// Type comes first, then the same six weapon values as in RequestSurvivalAddMyInfo.
    /// </summary>
    public void RequestSurvivalUpdateWeaponInfo(int Type, int WeaponSN, int WeaponLv, int WeaponInfo, int WeaponInfo2, int WeaponInfo3, int WeaponTranscendInfo)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSurvivalUpdateWeaponInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), Type, WeaponSN, WeaponLv, WeaponInfo, WeaponInfo2, WeaponInfo3, WeaponTranscendInfo);
        }
    }

	/// <summary>
	/// Agree is an int passed through unchanged.
	/// </summary>
	public void RequestSurvivalUpdateAgreeInfo(int Agree)
	{
		if (m_Init)
		{
			CSComs.Instance().RequestSurvivalUpdateAgreeInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), Agree);
		}
	}

	/// <summary>
	/// Does not lock, unlike the weapon purchase and upgrade requests.
	/// </summary>
	public void RequestWeaponSelect(int CharacterType, int Weapon01, int Weapon02)
	{
        if (m_Init)
		{
			CSComs.Instance().RequestWeaponSelect(DataManager.Instance().m_MyUserInfo.GetUserSN(), CharacterType, Weapon01, Weapon02);
		}
	}

    /// <summary>
    /// Sends the arcane type and weapon index after the SN.
    /// </summary>
    public void RequestWeaponArcaneInfo(int ArcaneType, int WeaponIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestWeaponArcaneInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), ArcaneType, WeaponIndex);
        }
    }

	/// <summary>
	/// This method and RequestUpgradeWeaponLevel_t send the same request and differ only in the
	/// final bool: false here, true there. The overloads that take MaterialWeaponIndex follow the
	/// same split.
	/// </summary>
	public void RequestUpgradeWeaponLevel(int BaseWeaponIndex)
	{
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestUpgradeWeaponLevel(DataManager.Instance().m_MyUserInfo.GetUserSN(), BaseWeaponIndex, false);
        }
	}

    public void RequestUpgradeWeaponLevel_t(int BaseWeaponIndex)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestUpgradeWeaponLevel(DataManager.Instance().m_MyUserInfo.GetUserSN(), BaseWeaponIndex, true);
        }
    }

    /// <summary>
    /// The material list is passed as given. An empty list is not rejected here.
    /// </summary>
    public void RequestUpgradeWeaponLevel(int BaseWeaponIndex, List<int> MaterialWeaponIndex)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestUpgradeWeaponLevel(DataManager.Instance().m_MyUserInfo.GetUserSN(), BaseWeaponIndex, MaterialWeaponIndex, false);
        }
    }

    public void RequestUpgradeWeaponLevel_t(int BaseWeaponIndex, List<int> MaterialWeaponIndex)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestUpgradeWeaponLevel(DataManager.Instance().m_MyUserInfo.GetUserSN(), BaseWeaponIndex, MaterialWeaponIndex, true);
        }
    }

    /// <summary>
    /// IsReopen is passed as an int after the product code.
    /// </summary>
    public void RequestBuyWeaponBox(int ProductCode,int IsReopen)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestBuyWeaponBox(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode, IsReopen);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestFriendCandidateList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestFriendCandidateList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestFriendList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestFriendList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestSendFriendList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestSendFriendList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Sends only the nickname, with no SN, so it does not depend on DataManager's user info.
    /// </summary>
    public void RequestFindFriend(string NickName)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestFindFriend(NickName);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestRecvFriendList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestRecvFriendList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Sends the SN and the friend's SN.
    /// </summary>
    public void RequestRecvedFriendConfirm(int FriendSN)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestRecvedFriendConfirm(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendSN);
        }
    }

    /// <summary>
    /// Sends the SN and the friend's SN.
    /// </summary>
    public void RequestRemoveFriend(int FriendSN)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestRemoveFriend(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendSN);
        }
    }

    /// <summary>
    /// Sends the SN and the friend request SN.
    /// </summary>
    public void RequestFriendRegistration(int FriendRequestSN)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestFriendRegistration(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendRequestSN);
        }
    }

    /// <summary>
    /// Has no Request prefix but follows the same pattern: it sends only after Initialize and does
    /// not touch m_RequestLock.
    /// </summary>
    public void CancelSendFriend(int FriendSN)
    {
        if (m_Init)
        {
            CSComs.Instance().CancelSendFriend(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendSN);
        }
    }

    /// <summary>
    /// Locks, then sends the SN and the friend ID string.
    /// </summary>
    public void RequestFreeWeaponBox(string FriendID)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestFreeWeaponBox(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendID);
        }
    }

    /// <summary>
    /// Sets m_RequestLock even though it only asks for a list.
    /// </summary>
    public void RequestGunBookHaveList()
	{
        m_RequestLock = true;

		if (m_Init)
		{
			CSComs.Instance().RequestGunBookHaveList(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}

    /// <summary>
    /// Takes the same arguments as RequestGunBookCompleteBonus but goes through a separate CSComs
    /// request.
    /// </summary>
    public void RequestGunBookNewCompleteBonus(int WeaponCategory)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestGunBookNewCompleteBonus(DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponCategory);
        }
    }

	public void RequestGunBookCompleteBonus(int WeaponCategory)
	{
        m_RequestLock = true;

		if (m_Init)
		{
			CSComs.Instance().RequestGunBookCompleteBonus(DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponCategory);
		}
	}

    /// <summary>
    /// Sends the SN and the friend's SN, without locking.
    /// </summary>
    public void RequestRejectRecvedFriend(int FriendSN)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestRejectRecvedFriend(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendSN);
        }
    }

    /// <summary>
    /// Locks and sends only the SN.
    /// </summary>
    public void RequestGetWeekRankReward()
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestGetWeekRankReward(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Locks and sends only the SN.
    /// </summary>
    public void RequestWriteReview()
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestWriteReview(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// The coupon string is passed unchanged. No lock is set.
    /// </summary>
    public void RequestEnterEventCoupon(string CouponNo)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestEnterEventCoupon(DataManager.Instance().m_MyUserInfo.GetUserSN(), CouponNo);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestEventList()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestEventList(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Passes the day, total and event record lists unchanged after the SN.
    /// </summary>
    public void RequestUpdateQuestRecord(List<MyQuestList.QuestRecord> DayRecord, List<MyQuestList.QuestRecord> TotalRecord, List<MyQuestList.EvenetRecord> EventRecord)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestUpdateQuestRecord(DataManager.Instance().m_MyUserInfo.GetUserSN(), DayRecord, TotalRecord, EventRecord);
        }
    }

    /// <summary>
    /// Locks, then sends the SN, quest category and quest number.
    /// </summary>
    public void RequestQuestReward(int QuestCategory, int QuestNo)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestQuestReward(DataManager.Instance().m_MyUserInfo.GetUserSN(), QuestCategory, QuestNo);
        }
    }

    /// <summary>
    /// Same arguments as RequestQuestReward, sent through a separate CSComs request.
    /// </summary>
    public void RequestQuestRewardDouble(int QuestCategory, int QuestNo)
    {
        m_RequestLock = true;

        if (m_Init)
        {
            CSComs.Instance().RequestQuestRewardDouble(DataManager.Instance().m_MyUserInfo.GetUserSN(), QuestCategory, QuestNo);
        }
    }

    /// <summary>
    /// The registration ID follows the SN and user ID. RequestAPNSRegIDSend uses the same layout.
    /// </summary>
    public void RequestGCMRegIDSend(string RegID)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestGCMRegIDSend(DataManager.Instance().m_MyUserInfo.GetUserSN(), DataManager.Instance().m_MyUserInfo.GetUserID(), RegID);
        }
    }

    public void RequestAPNSRegIDSend(string RegID)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestAPNSRegIDSend(DataManager.Instance().m_MyUserInfo.GetUserSN(), DataManager.Instance().m_MyUserInfo.GetUserID(), RegID);
        }
    }

    /// <summary>
    /// Enable is an int, not a bool.
    /// </summary>
    public void RequestPushEnable(int Enable)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestPushEnable(DataManager.Instance().m_MyUserInfo.GetUserSN(), Enable);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestPushEnableStatus()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestPushEnableStatus(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

	/// <summary>
	/// Enable is an int passed through.
	/// </summary>
	public void RequestSurvivalOpenInfo(int Enable)
	{
		if (m_Init)
		{
			CSComs.Instance().RequestSurvivalOpenInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), Enable);
		}
	}

    /// <summary>
    /// Sends only the SN and sets no lock.
    /// </summary>
    public void RequestWithdrawal()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestWithdrawal(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// Sends the SN and mission index, without locking.
    /// </summary>
    public void RequestGetRepeatClearMissionRewardItem(int MissionIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestGetRepeatClearMissionRewardItem(DataManager.Instance().m_MyUserInfo.GetUserSN(), MissionIndex);
        }
    }

	/// <summary>
	/// Sends DataManager's current SN with the new ID and password, both passed unchanged.
	/// </summary>
	public void RequestOnlyCreateUserID(string UserID, string Password)
    {
		if (m_Init)
		{
			CSComs.Instance().RequestOnlyCreateUserID(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserID, Password);
		}
	}

    /// <summary>
    /// Same as RequestOnlyCreateUserID with a nickname added at the end.
    /// </summary>
    public void RequestCreateUserID(string UserID, string Password, string NickName)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestCreateUserID(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserID, Password, NickName);
        }
    }

	/// <summary>
	/// Sends the SN and the nickname.
	/// </summary>
	public void RequestApplyUserNickName(string NickName)
	{
		if (m_Init)
		{
			CSComs.Instance().RequestApplyUserNickName(DataManager.Instance().m_MyUserInfo.GetUserSN(), NickName);
		}
	}

    /// <summary>
    /// The log text is passed unchanged after the SN.
    /// </summary>
    public void RequestUserLog(string LogText)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestUserLog(DataManager.Instance().m_MyUserInfo.GetUserSN(), LogText);
        }
    }

    /// <summary>
    /// Sends only the SN.
    /// </summary>
    public void RequestUserCreateTime()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestUserCreateTime(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

	/// <summary>
	/// Sent with only the e-mail address and no SN.
	/// </summary>
	public void RequestFindPassword(string EMail)
	{
		if (m_Init)
		{
			CSComs.Instance().RequestFindPassword(EMail);
		}
	}

	// 단말 계정으로 만든 사람의 인증 방식
	public void RequestLogInByUserID(string UserID, string Password)
	{
		// Sends DataManager's current SN along with the ID and password.
		if (m_Init)
		{
			CSComs.Instance().RequestLogInByUserID(DataManager.Instance().m_MyUserInfo.GetUserSN(), UserID, Password);
		}
	}

	/// <summary>
	/// Sends only the SN.
	/// </summary>
	public void RequestInviteFriendList()
	{
		if (m_Init)
		{
			CSComs.Instance().RequestInviteFriendList(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}

	/// <summary>
	/// Sends the SN and the friend ID.
	/// </summary>
	public void RequestInviteFriendComplete(string FriendID)
	{
		if (m_Init)
		{
			CSComs.Instance().RequestInviteFriendComplete(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendID);
		}
	}

    /// <summary>
    /// Sends the SN and the type.
    /// </summary>
    public void RequestUpdateWeaponGuide(int Type)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestUpdateWeaponGuide(DataManager.Instance().m_MyUserInfo.GetUserSN(), Type);
        }
    }

	/// <summary>
	/// Locks, then sends the SN and the friend ID.
	/// </summary>
	public void RequestInviteFriend(string FriendID)
	{
        m_RequestLock = true;

		if (m_Init)
		{
			CSComs.Instance().RequestInviteFriend(DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendID);
		}
	}

    /// <summary>
    /// None of the four equipment requests set m_RequestLock, unlike the weapon box and weapon
    /// inventory purchases.
    /// </summary>
    public void RequestBuyEquipmentBox(int ProductCode)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestBuyEquipmentBox(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// The index list is passed unchanged after the SN.
    /// </summary>
    public void RequestEquipmentSell(List<int> EquipIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestEquipmentSell(DataManager.Instance().m_MyUserInfo.GetUserSN(), EquipIndex);
        }
    }

    /// <summary>
    /// Sends three equipment indexes in order after the SN and character type.
    /// </summary>
    public void RequestEquipmentSelect(int CharacterType, int Equip01, int Equip02, int Equip03)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestEquipmentSelect(DataManager.Instance().m_MyUserInfo.GetUserSN(), CharacterType, Equip01, Equip02, Equip03);
        }
    }

    /// <summary>
    /// Sends the SN and product code, with no lock.
    /// </summary>
    public void RequestBuyEquipmentInven(int ProductCode)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestBuyEquipmentInven(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }
}
