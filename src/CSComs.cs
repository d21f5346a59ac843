/*
 * Builds the client's game server requests, sends them, and passes their replies to the packet
 * processor. Every public Request method hands its arguments to Send. Send puts the game host and
 * the current version path in front of the request name and passes it on to Enqueue. Enqueue
 * formats each argument at once through ToField and queues the URL with its form. Update must be
 * called repeatedly: it finishes the request in flight, gives the reply lines to CSDataProcessor,
 * and only then starts the next queued request. The URL is fixed when a request is queued, so
 * SetVersionPath and Initialize affect only requests queued after them.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Client side of the game server protocol. Each request is sent as "POST {host}/{RequestName}"
// with the form fields a0..aN, one per argument in call order (ints as invariant text, bools as
// 1/0, lists comma-joined). The reply body holds one packet per line: the EPacketNum member name,
// then tab-separated tokens, each percent-encoded.
// Requests wait in a queue and go out one at a time. Update polls the one in flight and hands each
// reply line to CSDataProcessor.Process_Packet, so replies never arrive inside a Request call.
public class CSComs
{
	/// <summary>
	/// The single shared instance. It is created on the first Instance call and is only assigned
	/// while it is still null, so it is never replaced.
	/// </summary>
	static CSComs _instance = null;

	/// <summary>
	/// Pending requests in first-in, first-out order. Each pair holds the full URL and a form whose
	/// fields are already formatted, so changing a list argument after the call does not change
	/// what is sent.
	/// </summary>
	Queue<KeyValuePair<string, WWWForm>> m_SendQueue = new Queue<KeyValuePair<string, WWWForm>>();

	/// <summary>
	/// The one request in flight, or null when idle. Update starts a new request only once this has
	/// finished or was never set.
	/// </summary>
	WWW m_WWW = null;
	/// <summary>
	/// URL of the request in flight, kept only so that a failure can be logged with it.
	/// </summary>
	string m_SendURL;

	// Path under the game host named by the service check reply; empty until then.
	string m_VersionPath = string.Empty;

	/// <summary>
	/// Creates the shared instance on first use. Every later caller gets the same object, with its
	/// queue and version path.
	/// </summary>
	public static CSComs Instance()
	{
		if (_instance == null)
		{
			_instance = new CSComs();
		}

		return _instance;
	}

	/// <summary>
	/// Clears the version path, so later Send calls go to the bare game host. The queue and any
	/// request in flight are left as they are.
	/// </summary>
	public void Initialize()
	{
		m_VersionPath = string.Empty;
	}

	/// <summary>
	/// Sets the path segment that Send inserts after the game host. Only requests queued after this
	/// call use it, because Send builds the whole URL at queue time.
	/// </summary>
	public void SetVersionPath(string VersionPath)
	{
		m_VersionPath = VersionPath;
	}

	/// <summary>
	/// Drives all traffic, so it must be called repeatedly, for example once per frame. Nothing is
	/// sent or processed otherwise. A single call can both finish the current request and start the
	/// next one.
	/// </summary>
	public void Update()
	{
		if (m_WWW != null)
		{
			// While the request is still loading, this returns before the queue is touched, so a
			// second request never starts while one is in flight.
			if (!m_WWW.isDone)
			{
				return;
			}

			// The request is detached before its reply is processed. If a packet handler throws,
			// the next call finds nothing in flight and does not process the same reply again.
			WWW www = m_WWW;
			m_WWW = null;

			// A failed request is logged and dropped, not retried. Control falls through to the
			// queue, so the next request still starts in this same call.
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError("CSComs: " + m_SendURL + " failed: " + www.error);
			}
			else
			{
				// Splitting on newline and then trimming a trailing carriage return handles both
				// LF and CRLF bodies. For example, A CR LF B CR LF splits into A CR, B CR and an
				// empty piece, which yields packets A and B.
				foreach (string line in www.text.Split('\n'))
				{
					string packetLine = line.TrimEnd('\r');
					// Blank lines, including the empty piece after a final newline, carry no
					// packet and are skipped.
					if (packetLine != string.Empty)
					{
						// Packets are handled one at a time, in reply order. A handler that queues
						// a new request puts it behind any requests already waiting, and the
						// dequeue below may start it in this same call.
						CSDataProcessor.Instance().Process_Packet(new RecvPacket(packetLine));
					}
				}
			}
		}

		// This is reached only when nothing was in flight or the previous request has just
		// finished, so at most one request starts per call.
		if (m_SendQueue.Count > 0)
		{
			KeyValuePair<string, WWWForm> request = m_SendQueue.Dequeue();
			m_SendURL = request.Key;
			// Creating the WWW object with a form starts the POST. Later calls poll it through
			// isDone.
			m_WWW = new WWW(request.Key, request.Value);
		}
	}

	/// <summary>
	/// Fields are named a0, a1, and so on by argument position, so an argument's index is its field
	/// name. Reordering the parameters of a request method changes which field each value lands in.
	/// An empty argument array yields a form with no fields.
	/// </summary>
	void Enqueue(string URL, object[] Args)
	{
		WWWForm form = new WWWForm();
		for (int i = 0; i < Args.Length; i++)
		{
			form.AddField("a" + i, ToField(Args[i]));
		}
		m_SendQueue.Enqueue(new KeyValuePair<string, WWWForm>(URL, form));
	}

	// Requests to the game server, under the version path once the service check has named one.
	void Send(string RequestName, params object[] Args)
	{
		// The host is read from CSComsConfig on every call, so a changed host address applies from
		// the next queued request onward.
		string host = CSComsConfig.m_HostAddress;
		if (m_VersionPath != string.Empty)
		{
			host += "/" + m_VersionPath;
		}
		// With host h and version path v2, RequestMyInfo goes to h/v2/RequestMyInfo. With no
		// version path set, it goes to h/RequestMyInfo.
		Enqueue(host + "/" + RequestName, Args);
	}

	/// <summary>
	/// Converts one argument to its field text. The checks run in a fixed order and the first type
	/// that matches wins. Any type not handled above must be a string, because the final cast
	/// throws InvalidCastException for anything else.
	/// </summary>
	static string ToField(object Arg)
	{
		// RequestCheckTutorial passes null strings by default.
		if (Arg == null)
		{
			return string.Empty;
		}
		// Booleans become 1 or 0, never True or False. This covers the Tutorial and
		// UseCharacterHeart flags.
		if (Arg is bool)
		{
			return (bool)Arg ? "1" : "0";
		}
		if (Arg is int)
		{
			// Invariant formatting makes the text independent of the device locale, so -1 is
			// always sent as -1.
			return ((int)Arg).ToString(CultureInfo.InvariantCulture);
		}
		if (Arg is List<int>)
		{
			// A list of 3, 15 and 0 becomes 3,15,0. An empty list becomes an empty field, the same
			// as a null argument.
			return string.Join(",", ((List<int>)Arg).ConvertAll(v => v.ToString(CultureInfo.InvariantCulture)).ToArray());
		}
		// Quest records go as "Type:Record" pairs, comma-joined.
		if (Arg is List<MyQuestList.QuestRecord>)
		{
			// The Type and Record of each record are passed through ToField themselves. Two
			// records whose fields format as 2 and 5, and as 7 and 1, give 2:5,7:1.
			return string.Join(",", ((List<MyQuestList.QuestRecord>)Arg).ConvertAll(r => ToField(r.Type) + ":" + ToField(r.Record)).ToArray());
		}
		if (Arg is List<MyQuestList.EvenetRecord>)
		{
			// Event record lists get the same comma-joined Type:Record text as quest records.
			return string.Join(",", ((List<MyQuestList.EvenetRecord>)Arg).ConvertAll(r => ToField(r.Type) + ":" + ToField(r.Record)).ToArray());
		}
		return (string)Arg;
	}

	// The service check goes to its own host.
	public void RequestInitGameServiceCheck(string Ver)
	{
		// Enqueue is called directly, skipping Send, so this URL never carries the version path,
		// whatever it is set to. The version string is the only field, a0.
		Enqueue(CSComsConfig.m_ServiceCheckHostAddress + "/RequestInitGameServiceCheck", new object[] { Ver });
	}

	public void RequestUpdateQuestRecord(int UserSN, List<MyQuestList.QuestRecord> DayRecord, List<MyQuestList.QuestRecord> TotalRecord, List<MyQuestList.EvenetRecord> EventRecord)
	{
		// The three record lists go as fields a1 to a3, each formatted by ToField into Type:Record
		// pairs.
		Send("RequestUpdateQuestRecord", UserSN, DayRecord, TotalRecord, EventRecord);
	}

	public void RequestServiceCommonInfo()
	{
		// Sent with no fields; only the request name in the URL identifies it.
		Send("RequestServiceCommonInfo");
	}

	public void RequestGetUserSN(int UserSN, int OSType, int TimeZoneNum)
	{
		Send("RequestGetUserSN", UserSN, OSType, TimeZoneNum);
	}

	public void RequestMyInfo(int UserSN)
	{
		Send("RequestMyInfo", UserSN);
	}

	public void RequestCheckAchieveID(int UserSN, int OsType, string AchieveID)
	{
		Send("RequestCheckAchieveID", UserSN, OsType, AchieveID);
	}

	public void RequestSetGooglePlayID(int UserSN, string GoogleID)
	{
		Send("RequestSetGooglePlayID", UserSN, GoogleID);
	}

	public void RequestSetGameCenterID(int UserSN, string GameCenterID)
	{
		Send("RequestSetGameCenterID", UserSN, GameCenterID);
	}

	public void RequestGameInfo(int UserSN)
	{
		Send("RequestGameInfo", UserSN);
	}

	public void RequestGameRecord(int UserSN)
	{
		Send("RequestGameRecord", UserSN);
	}

	public void RequestAddFriendPoint(int UserSN, int Type, int Count)
	{
		Send("RequestAddFriendPoint", UserSN, Type, Count);
	}

	public void RequestSurvivalGameStartCheck(int UserSN, int StartLevel)
	{
		Send("RequestSurvivalGameStartCheck", UserSN, StartLevel);
	}

	public void RequestSurvivalGameStart(int UserSN, string UserName, int StartLevel, int CharacterInfo, int CharacterType, int HunterSN, List<int> InGameItemList, List<int> BuyGameItemList)
	{
		// Eight fields, a0 to a7. The two item lists become comma-joined index strings in a6 and
		// a7.
		Send("RequestSurvivalGameStart", UserSN, UserName, StartLevel, CharacterInfo, CharacterType, HunterSN, InGameItemList, BuyGameItemList);
	}

	public void RequestUpdateGameResult(int UserSN, int Record, int StartLevel, int Distance, List<int> RoundScore, int RescueFriendCount, int SaveHunterSN, int ContinueItemUseCount, int BatItemUseCount, int InventoryFull, int GamePlayCount, List<int> HitInfo, int ExtraValue, int Bless)
	{
		// Fourteen fields, a0 to a13, with RoundScore in a4 and HitInfo in a11 as comma-joined
		// lists. The argument order here is the field order the server receives.
		Send("RequestUpdateGameResult", UserSN, Record, StartLevel, Distance, RoundScore, RescueFriendCount, SaveHunterSN, ContinueItemUseCount, BatItemUseCount, InventoryFull, GamePlayCount, HitInfo, ExtraValue, Bless);
	}

	public void RequestBuyCharacter(int UserSN, int ProductCode)
	{
		Send("RequestBuyCharacter", UserSN, ProductCode);
	}

	public void RequestCharacterLvUp(int UserSN, int CharacterIndex)
	{
		Send("RequestCharacterLvUp", UserSN, CharacterIndex);
	}

	public void RequestSendSpreadPoint(int UserSN, int FriendUserSN, int FriendIndex)
	{
		Send("RequestSendSpreadPoint", UserSN, FriendUserSN, FriendIndex);
	}

	public void RequestBuyInGameItem(int UserSN, int ProductCode, int Count)
	{
		Send("RequestBuyInGameItem", UserSN, ProductCode, Count);
	}

	public void RequestBuyWeaponSlot(int UserSN, int ProductCode)
	{
		Send("RequestBuyWeaponSlot", UserSN, ProductCode);
	}

	public void RequestWeaponLock(int UserSN, int WeaponIndex, int Status)
	{
		Send("RequestWeaponLock", UserSN, WeaponIndex, Status);
	}

	public void RequestBuyWeaponInven(int UserSN, int ProductCode)
	{
		Send("RequestBuyWeaponInven", UserSN, ProductCode);
	}

	public void RequestBuyPackageItem(int UserSN, int ProductCode)
	{
		Send("RequestBuyPackageItem", UserSN, ProductCode);
	}

	public void RequestDungeonInfo(int UserSN)
	{
		Send("RequestDungeonInfo", UserSN);
	}

	public void RequestDungeonGameStartCheck(int UserSN, int DungeonDetailIndex)
	{
		Send("RequestDungeonGameStartCheck", UserSN, DungeonDetailIndex);
	}

	public void RequestDungeonGameStart(int UserSN, string UserName, int DungeonDetailIndex, int CharacterInfo, int CharacterType, List<int> InGameItemList, bool UseCharacterHeart, List<int> BuyGameItemList)
	{
		// UseCharacterHeart is sent as 1 or 0 in a6, between the two item lists in a5 and a7.
		Send("RequestDungeonGameStart", UserSN, UserName, DungeonDetailIndex, CharacterInfo, CharacterType, InGameItemList, UseCharacterHeart, BuyGameItemList);
	}

	public void RequestUpdateDungeonResult(int UserSN, int DungeonDetailIndex, int RecordIndex, int Record, int Complete, int RescueFriendCount, int BatItemUseCount, int InventoryFull, int GamePlayCount, List<int> HitInfo, int DistanceRate, int IsCharacterLvMax)
	{
		Send("RequestUpdateDungeonResult", UserSN, DungeonDetailIndex, RecordIndex, Record, Complete, RescueFriendCount, BatItemUseCount, InventoryFull, GamePlayCount, HitInfo, DistanceRate, IsCharacterLvMax);
	}

	public void RequestMissionRecord(int UserSN)
	{
		Send("RequestMissionRecord", UserSN);
	}

	public void RequestMissionGameStartCheck(int UserSN, int MissionDetailIndex)
	{
		Send("RequestMissionGameStartCheck", UserSN, MissionDetailIndex);
	}

	public void RequestMissionGameStart(int UserSN, string UserName, int MissionDetailIndex, int CharacterInfo, int CharacterType, List<int> InGameItemList, bool UseCharacterHeart, List<int> BuyGameItemList)
	{
		// Same field layout as RequestDungeonGameStart, with MissionDetailIndex in a2.
		Send("RequestMissionGameStart", UserSN, UserName, MissionDetailIndex, CharacterInfo, CharacterType, InGameItemList, UseCharacterHeart, BuyGameItemList);
	}

	public void RequestUpdateMissionResult(int UserSN, int MissionDetailIndex, int Record, int Complete, int RescueFriendCount, int BatItemUseCount, int InventoryFull, int GamePlayCount, List<int> HitInfo, int DistanceRate, int IsCharacterLvMax, int ExtraValue, int Bless)
	{
		Send("RequestUpdateMissionResult", UserSN, MissionDetailIndex, Record, Complete, RescueFriendCount, BatItemUseCount, InventoryFull, GamePlayCount, HitInfo, DistanceRate, IsCharacterLvMax, ExtraValue, Bless);
	}

	public void RequestSurvivalRecordList(int UserSN)
	{
		Send("RequestSurvivalRecordList", UserSN);
	}

	public void RequestOpenRandomBox(int UserSN, int Count)
	{
		Send("RequestOpenRandomBox", UserSN, Count);
	}

	public void RequestFaceBookInviteFriendCount(int UserSN, int Count)
	{
		Send("RequestFaceBookInviteFriendCount", UserSN, Count);
	}

	public void RequestMailList()
	{
		// This overload sends no fields, while the one below sends the user SN as a0. Both go to
		// the same request name.
		Send("RequestMailList");
	}

	public void RequestMailList(int UserSN)
	{
		Send("RequestMailList", UserSN);
	}

	public void RequestRecvMailItem(string UserID, int UserSN, int Type, int MailIndex)
	{
		// UserID comes first here, as a0, ahead of the user SN in a1.
		Send("RequestRecvMailItem", UserID, UserSN, Type, MailIndex);
	}

	public void RequestFriendGunUseInfo(int UserSN)
	{
		Send("RequestFriendGunUseInfo", UserSN);
	}

	public void RequestHunterUserList(int UserSN)
	{
		Send("RequestHunterUserList", UserSN);
	}

	public void RequestWeaponCompose(int UserSN, int ProductCode, int Weapon01)
	{
		Send("RequestWeaponCompose", UserSN, ProductCode, Weapon01);
	}

	public void RequestTutorialReward(int UserSN, int ItemType, int ItemDetailType, int EventIdx)
	{
		Send("RequestTutorialReward", UserSN, ItemType, ItemDetailType, EventIdx);
	}

	public void RequestCheckTutorial(int UserSN, string Type, string Done)
	{
		Send("RequestCheckTutorial", UserSN, Type, Done);
	}

	public void RequestTutorialCharacter(int UserSN)
	{
		Send("RequestTutorialCharacter", UserSN);
	}

	public void RequestAbilityTutorialCompose(int UserSN)
	{
		Send("RequestAbilityTutorialCompose", UserSN);
	}

	public void RequestHeartTutorial(int UserSN)
	{
		Send("RequestHeartTutorial", UserSN);
	}

	public void RequestWeaponSell(int UserSN, List<int> WeaponIndex)
	{
		// The weapon indices go in a single field, comma-joined, so selling several weapons takes
		// one request.
		Send("RequestWeaponSell", UserSN, WeaponIndex);
	}

	public void RequestBuyGold(int UserSN, int ProductCode)
	{
		Send("RequestBuyGold", UserSN, ProductCode);
	}

	public void RequestBuyHeart(int UserSN, string UserID, int ProductCode)
	{
		Send("RequestBuyHeart", UserSN, UserID, ProductCode);
	}

	public void RequestBuyWaterForTest(int UserSN, int ProductCode)
	{
		Send("RequestBuyWaterForTest", UserSN, ProductCode);
	}

	public void RequestBuyWaterPayLoad(int UserSN, int ProductCode)
	{
		Send("RequestBuyWaterPayLoad", UserSN, ProductCode);
	}

	public void RequestBuyWaterForIOS(int UserSN, string UserID, int ProductCode, string Payload, string Receipt)
	{
		Send("RequestBuyWaterForIOS", UserSN, UserID, ProductCode, Payload, Receipt);
	}

	public void RequestBuyWaterForAndroid(int UserSN, string UserID, int ProductCode, string OrderID, string Payload, string PurchaseData, string Signature)
	{
		// Seven fields, with the purchase data and signature passed through unchanged as strings
		// in a5 and a6.
		Send("RequestBuyWaterForAndroid", UserSN, UserID, ProductCode, OrderID, Payload, PurchaseData, Signature);
	}

	public void RequestBuyWaterForNStore(int UserSN, string UserID, int ProductCode, string OrderID, string Payload, string Signature)
	{
		Send("RequestBuyWaterForNStore", UserSN, UserID, ProductCode, OrderID, Payload, Signature);
	}

	public void RequestBuyEventUpdate(int UserSN, int Type)
	{
		Send("RequestBuyEventUpdate", UserSN, Type);
	}

	public void RequestGetWaterInfo(int UserSN)
	{
		Send("RequestGetWaterInfo", UserSN);
	}

	public void RequestHelpFireThanks(int UserSN, string UserName, int FriendSN)
	{
		Send("RequestHelpFireThanks", UserSN, UserName, FriendSN);
	}

	public void RequestSurvivalChampRecordList(int UserSN)
	{
		Send("RequestSurvivalChampRecordList", UserSN);
	}

	public void RequestSurvivalAddMyInfo(int UserSN, string UserID, string KakaoNick, string URL, int CharacterInfo, int WeaponSN, int WeaponLv, int WeaponInfo, int WeaponInfo2, int WeaponInfo3, int WeaponTranscendInfo)
	{
		// Eleven fields, a0 to a10. The three string values sit in a1 to a3, and the rest are
		// integers.
		Send("RequestSurvivalAddMyInfo", UserSN, UserID, KakaoNick, URL, CharacterInfo, WeaponSN, WeaponLv, WeaponInfo, WeaponInfo2, WeaponInfo3, WeaponTranscendInfo);
	}

	public void RequestSurvivalUpdateKaKaoInfo(int UserSN, string KakaoNick, string URL)
	{
		Send("RequestSurvivalUpdateKaKaoInfo", UserSN, KakaoNick, URL);
	}

	public void RequestSurvivalUpdateCharacterInfo(int UserSN, int CharacterInfo)
	{
		Send("RequestSurvivalUpdateCharacterInfo", UserSN, CharacterInfo);
	}

	public void RequestSurvivalUpdateWeaponInfo(int UserSN, int Type, int WeaponSN, int WeaponLv, int WeaponInfo, int WeaponInfo2, int WeaponInfo3, int WeaponTranscendInfo)
	{
		// Eight integer fields, with Type in a1 ahead of the weapon values.
		Send("RequestSurvivalUpdateWeaponInfo", UserSN, Type, WeaponSN, WeaponLv, WeaponInfo, WeaponInfo2, WeaponInfo3, WeaponTranscendInfo);
	}

	public void RequestSurvivalUpdateAgreeInfo(int UserSN, int Agree)
	{
		Send("RequestSurvivalUpdateAgreeInfo", UserSN, Agree);
	}

	public void RequestWeaponSelect(int UserSN, int CharacterType, int Weapon01, int Weapon02)
	{
		Send("RequestWeaponSelect", UserSN, CharacterType, Weapon01, Weapon02);
	}

	public void RequestWeaponArcaneInfo(int UserSN, int ArcaneType, int WeaponIndex)
	{
		Send("RequestWeaponArcaneInfo", UserSN, ArcaneType, WeaponIndex);
	}

	public void RequestUpgradeWeaponLevel(int UserSN, int BaseWeaponIndex, bool Tutorial)
	{
		// Without a material list, the Tutorial flag is in a2. The overload below inserts the list
		// at a2 and moves the flag to a3, under the same request name.
		Send("RequestUpgradeWeaponLevel", UserSN, BaseWeaponIndex, Tutorial);
	}

	public void RequestUpgradeWeaponLevel(int UserSN, int BaseWeaponIndex, List<int> MaterialWeaponIndex, bool Tutorial)
	{
		Send("RequestUpgradeWeaponLevel", UserSN, BaseWeaponIndex, MaterialWeaponIndex, Tutorial);
	}

	public void RequestBuyWeaponBox(int UserSN, int ProductCode, int IsReopen)
	{
		Send("RequestBuyWeaponBox", UserSN, ProductCode, IsReopen);
	}

	public void RequestFriendCandidateList(int UserSN)
	{
		Send("RequestFriendCandidateList", UserSN);
	}

	public void RequestFriendList(int UserSN)
	{
		Send("RequestFriendList", UserSN);
	}

	public void RequestSendFriendList(int UserSN)
	{
		Send("RequestSendFriendList", UserSN);
	}

	public void RequestFindFriend(string NickName)
	{
		// Only the nickname is sent, as a0, with no user SN.
		Send("RequestFindFriend", NickName);
	}

	public void RequestRecvFriendList(int UserSN)
	{
		Send("RequestRecvFriendList", UserSN);
	}

	public void RequestRecvedFriendConfirm(int UserSN, int FriendSN)
	{
		Send("RequestRecvedFriendConfirm", UserSN, FriendSN);
	}

	public void RequestRemoveFriend(int UserSN, int FriendSN)
	{
		Send("RequestRemoveFriend", UserSN, FriendSN);
	}

	public void RequestFriendRegistration(int UserSN, int FriendRequestSN)
	{
		Send("RequestFriendRegistration", UserSN, FriendRequestSN);
	}

	public void CancelSendFriend(int UserSN, int FriendSN)
	{
		// The request name lacks the Request prefix, so the URL ends in /CancelSendFriend.
		Send("CancelSendFriend", UserSN, FriendSN);
	}

	public void RequestFreeWeaponBox(int UserSN, string FriendID)
	{
		Send("RequestFreeWeaponBox", UserSN, FriendID);
	}

	public void RequestGunBookHaveList(int UserSN)
	{
		Send("RequestGunBookHaveList", UserSN);
	}

	public void RequestGunBookNewCompleteBonus(int UserSN, int WeaponCategory)
	{
		Send("RequestGunBookNewCompleteBonus", UserSN, WeaponCategory);
	}

	public void RequestGunBookCompleteBonus(int UserSN, int WeaponCategory)
	{
		Send("RequestGunBookCompleteBonus", UserSN, WeaponCategory);
	}

	public void RequestRejectRecvedFriend(int UserSN, int FriendSN)
	{
		Send("RequestRejectRecvedFriend", UserSN, FriendSN);
	}

	public void RequestGetWeekRankReward(int UserSN)
	{
		Send("RequestGetWeekRankReward", UserSN);
	}

	public void RequestWriteReview(int UserSN)
	{
		Send("RequestWriteReview", UserSN);
	}

	public void RequestEnterEventCoupon(int UserSN, string CouponNo)
	{
		Send("RequestEnterEventCoupon", UserSN, CouponNo);
	}

	public void RequestEventList(int UserSN)
	{
		Send("RequestEventList", UserSN);
	}

	public void RequestQuestReward(int UserSN, int QuestCategory, int QuestNo)
	{
		Send("RequestQuestReward", UserSN, QuestCategory, QuestNo);
	}

	public void RequestQuestRewardDouble(int UserSN, int QuestCategory, int QuestNo)
	{
		Send("RequestQuestRewardDouble", UserSN, QuestCategory, QuestNo);
	}

	public void RequestGCMRegIDSend(int UserSN, string UserID, string RegID)
	{
		Send("RequestGCMRegIDSend", UserSN, UserID, RegID);
	}

	public void RequestAPNSRegIDSend(int UserSN, string UserID, string RegID)
	{
		Send("RequestAPNSRegIDSend", UserSN, UserID, RegID);
	}

	public void RequestPushEnable(int UserSN, int Enable)
	{
		Send("RequestPushEnable", UserSN, Enable);
	}

	public void RequestPushEnableStatus(int UserSN)
	{
		Send("RequestPushEnableStatus", UserSN);
	}

	public void RequestSurvivalOpenInfo(int UserSN, int Enable)
	{
		Send("RequestSurvivalOpenInfo", UserSN, Enable);
	}

	public void RequestWithdrawal(int UserSN)
	{
		Send("RequestWithdrawal", UserSN);
	}

	public void RequestGetRepeatClearMissionRewardItem(int UserSN, int MissionIndex)
	{
		Send("RequestGetRepeatClearMissionRewardItem", UserSN, MissionIndex);
	}

	public void RequestOnlyCreateUserID(int UserSN, string UserID, string Password)
	{
		Send("RequestOnlyCreateUserID", UserSN, UserID, Password);
	}

	public void RequestCreateUserID(int UserSN, string UserID, string Password, string NickName)
	{
		// Sends the same first three fields as RequestOnlyCreateUserID and adds NickName as a3.
		Send("RequestCreateUserID", UserSN, UserID, Password, NickName);
	}

	public void RequestApplyUserNickName(int UserSN, string NickName)
	{
		Send("RequestApplyUserNickName", UserSN, NickName);
	}

	public void RequestUserLog(int UserSN, string LogText)
	{
		Send("RequestUserLog", UserSN, LogText);
	}

	public void RequestUserCreateTime(int UserSN)
	{
		Send("RequestUserCreateTime", UserSN);
	}

	public void RequestFindPassword(string EMail)
	{
		// Sends only the e-mail text, as a0.
		Send("RequestFindPassword", EMail);
	}

	public void RequestLogInByUserID(int UserSN, string UserID, string Password)
	{
		Send("RequestLogInByUserID", UserSN, UserID, Password);
	}

	public void RequestInviteFriendList(int UserSN)
	{
		Send("RequestInviteFriendList", UserSN);
	}

	public void RequestInviteFriendComplete(int UserSN, string FriendID)
	{
		Send("RequestInviteFriendComplete", UserSN, FriendID);
	}

	public void RequestUpdateWeaponGuide(int UserSN, int Type)
	{
		Send("RequestUpdateWeaponGuide", UserSN, Type);
	}

	public void RequestInviteFriend(int UserSN, string FriendID)
	{
		Send("RequestInviteFriend", UserSN, FriendID);
	}

	public void RequestBuyEquipmentBox(int UserSN, int ProductCode)
	{
		Send("RequestBuyEquipmentBox", UserSN, ProductCode);
	}

	public void RequestEquipmentSell(int UserSN, List<int> EquipIndex)
	{
		Send("RequestEquipmentSell", UserSN, EquipIndex);
	}

	public void RequestEquipmentSelect(int UserSN, int CharacterType, int Equip01, int Equip02, int Equip03)
	{
		Send("RequestEquipmentSelect", UserSN, CharacterType, Equip01, Equip02, Equip03);
	}

	public void RequestBuyEquipmentInven(int UserSN, int ProductCode)
	{
		Send("RequestBuyEquipmentInven", UserSN, ProductCode);
	}

	public void RequestUpgradeEquipment(int UserSN, int UpgradeType, int ProductCode, int BaseEquipIndex, List<int> MaterialWeapon, bool Tutorial)
	{
		// Tutorial goes last, in a5, as 1 or 0, after the material list in a4.
		Send("RequestUpgradeEquipment", UserSN, UpgradeType, ProductCode, BaseEquipIndex, MaterialWeapon, Tutorial);
	}

	public void RequestEquipLock(int UserSN, int EquipIndex, int Status)
	{
		Send("RequestEquipLock", UserSN, EquipIndex, Status);
	}

	public void RequestTakeCollectGold(int UserSN, int MissionIndex)
	{
		Send("RequestTakeCollectGold", UserSN, MissionIndex);
	}

	public void RequestTakeGoldTutorial(int UserSN, int MissionIndex)
	{
		Send("RequestTakeGoldTutorial", UserSN, MissionIndex);
	}

	public void RequestCollectGoldInfoGold(int UserSN)
	{
		Send("RequestCollectGoldInfoGold", UserSN);
	}

	public void RequestCharacterHeartInfo(int UserSN)
	{
		Send("RequestCharacterHeartInfo", UserSN);
	}

	public void RequestCrossReward(int UserSN, int CheckType, int Type)
	{
		Send("RequestCrossReward", UserSN, CheckType, Type);
	}

	public void RequestBuyWeaponSpecialAilityMaterial(int UserSN, int ProductCode)
	{
		Send("RequestBuyWeaponSpecialAilityMaterial", UserSN, ProductCode);
	}

	public void RequestEquipmentCompose(int UserSN, int EquipIndex1, int EquipIndex2)
	{
		Send("RequestEquipmentCompose", UserSN, EquipIndex1, EquipIndex2);
	}

	public void RequestADEnd(int UserSN, int WatchCount)
	{
		Send("RequestADEnd", UserSN, WatchCount);
	}

	public void RequestAbilityMaterialCompose(int UserSN, int PriceType, int AbilityQuality, int Ability1, int Ability2, int Ability3)
	{
		Send("RequestAbilityMaterialCompose", UserSN, PriceType, AbilityQuality, Ability1, Ability2, Ability3);
	}

	public void RequestBuyNewPackage(int UserSN, int ProductCode)
	{
		Send("RequestBuyNewPackage", UserSN, ProductCode);
	}

	public void RequestBuyLamp(int UserSN, int ProductCode)
	{
		Send("RequestBuyLamp", UserSN, ProductCode);
	}

	public void RequestDogSearchBuyDog(int UserSN, int ProductCode)
	{
		Send("RequestDogSearchBuyDog", UserSN, ProductCode);
	}

	public void RequestDogSearchUnlockRegion(int UserSN, int Region)
	{
		Send("RequestDogSearchUnlockRegion", UserSN, Region);
	}

	public void RequestDogSearchStart(int UserSN, int Region, int DogIndex)
	{
		Send("RequestDogSearchStart", UserSN, Region, DogIndex);
	}

	public void RequestDogSearchUpdateComplete(int UserSN, int Region, int Type)
	{
		Send("RequestDogSearchUpdateComplete", UserSN, Region, Type);
	}

	public void RequestDogSearchLevelupSpecial(int UserSN, int BaseDogIndex, List<int> DogIndex)
	{
		// BaseDogIndex is sent in a1, and the material dog indices go comma-joined in a2.
		Send("RequestDogSearchLevelupSpecial", UserSN, BaseDogIndex, DogIndex);
	}

	public void RequestDogSearchCancel(int UserSN, int Region)
	{
		Send("RequestDogSearchCancel", UserSN, Region);
	}

	public void RequestDogSearchDogInvenExt(int UserSN, int ProductCode)
	{
		Send("RequestDogSearchDogInvenExt", UserSN, ProductCode);
	}

	public void RequestDogSearchDogSell(int UserSN, List<int> DogIndex)
	{
		Send("RequestDogSearchDogSell", UserSN, DogIndex);
	}

	public void RequestCheckNewPackageItem(int UserSN, int ProductCode)
	{
		Send("RequestCheckNewPackageItem", UserSN, ProductCode);
	}

	public void RequestCheckBuyVIPBooster(int UserSN, int ProductCode)
	{
		Send("RequestCheckBuyVIPBooster", UserSN, ProductCode);
	}

	public void RequestExpireConfirmVIPBooster(int UserSN)
	{
		Send("RequestExpireConfirmVIPBooster", UserSN);
	}

	public void RequestTranscendWeapon(int UserSN, int WeaponIndex, int SelectedWeaponIndex, bool Tutorial)
	{
		// Tutorial is sent as 1 or 0 in a3.
		Send("RequestTranscendWeapon", UserSN, WeaponIndex, SelectedWeaponIndex, Tutorial);
	}

	public void RequestTranscendMaterialSell(int UserSN, int MaterialType, int Count)
	{
		Send("RequestTranscendMaterialSell", UserSN, MaterialType, Count);
	}

	public void RequestTranscendMaterialBuy(int UserSN, int MaterialType, int Count)
	{
		Send("RequestTranscendMaterialBuy", UserSN, MaterialType, Count);
	}

	public void RequestAccountSkillInfo(int UserSN, int SkillInfo_01, int SkillInfo_02)
	{
		Send("RequestAccountSkillInfo", UserSN, SkillInfo_01, SkillInfo_02);
	}

	public void RequestRevivalUseWaterInfo(int UserSN, int ProductCode)
	{
		Send("RequestRevivalUseWaterInfo", UserSN, ProductCode);
	}

	public void RequestAccountChangeSkill(int UserSN, int SkillInfo_01, int SkillInfo_02)
	{
		Send("RequestAccountChangeSkill", UserSN, SkillInfo_01, SkillInfo_02);
	}

	public void RequestGunAbilityEquip(int UserSN, int WeaponIndex, int Slot, int AbilityType, int StarCount)
	{
		Send("RequestGunAbilityEquip", UserSN, WeaponIndex, Slot, AbilityType, StarCount);
	}

	public void RequestGunAbilityUp(int UserSN, int WeaponIndex, int Slot)
	{
		Send("RequestGunAbilityUp", UserSN, WeaponIndex, Slot);
	}

	public void RequestGunAbilityDelete(int UserSN, int WeaponIndex, int Slot)
	{
		Send("RequestGunAbilityDelete", UserSN, WeaponIndex, Slot);
	}

	public void RequestGunAbilitySlotBuy(int UserSN, int WeaponIndex)
	{
		Send("RequestGunAbilitySlotBuy", UserSN, WeaponIndex);
	}

	public void RequestGunAbilityKitBuy(int UserSN, int AbilityType, int StarCount, int Count)
	{
		Send("RequestGunAbilityKitBuy", UserSN, AbilityType, StarCount, Count);
	}

	public void RequestGunAbilityKitSell(int UserSN, int AbilityType, int StarCount, int Count)
	{
		Send("RequestGunAbilityKitSell", UserSN, AbilityType, StarCount, Count);
	}

	public void RequestSetMyFacebookAccessToken(int UserSN, string FacebookAccessToken, string FacebookID)
	{
		Send("RequestSetMyFacebookAccessToken", UserSN, FacebookAccessToken, FacebookID);
	}

	public void RequestFacebookFriendToMyFriend(int UserSN, string FacebookID)
	{
		Send("RequestFacebookFriendToMyFriend", UserSN, FacebookID);
	}

	public void RequestPVPCommonInfo(int UserSN)
	{
		Send("RequestPVPCommonInfo", UserSN);
	}

	public void RequestPVPGetRankerRecord(int UserSN)
	{
		Send("RequestPVPGetRankerRecord", UserSN);
	}

	public void RequestPVPGameStart(int UserSN, int StartStage, int CharacterInfo, int CharacterType)
	{
		Send("RequestPVPGameStart", UserSN, StartStage, CharacterInfo, CharacterType);
	}

	public void RequestPVPGameEnd(int UserSN, int StageNo, int TimeRecord, int Rank, List<int> IntervalRecord, int CharacterInfo, int Weapon01, int Weapon02)
	{
		// IntervalRecord goes comma-joined in a4, among the integer fields a0 to a7.
		Send("RequestPVPGameEnd", UserSN, StageNo, TimeRecord, Rank, IntervalRecord, CharacterInfo, Weapon01, Weapon02);
	}

	public void RequestPVPTicketRecharge(int UserSN)
	{
		Send("RequestPVPTicketRecharge", UserSN);
	}

	public void RequestBuyPVPTicket(int UserSN, int ProductCode)
	{
		Send("RequestBuyPVPTicket", UserSN, ProductCode);
	}

	public void RequestGetRewardPVPTreasureBox(int UserSN)
	{
		Send("RequestGetRewardPVPTreasureBox", UserSN);
	}

	public void RequestUpgradePVPTreasureBox(int UserSN)
	{
		Send("RequestUpgradePVPTreasureBox", UserSN);
	}

	public void RequestPVPDayRankCheckComplete(int UserSN, int StageNo)
	{
		Send("RequestPVPDayRankCheckComplete", UserSN, StageNo);
	}

	public void RequestInviteIdleFriendReward(int UserSN, string FriendID, int RewardType)
	{
		Send("RequestInviteIdleFriendReward", UserSN, FriendID, RewardType);
	}

	public void RequestGetServerEventInfo(int UserSN)
	{
		// Like every request here, this only queues the call; its reply is handled on a later
		// Update.
		Send("RequestGetServerEventInfo", UserSN);
	}
}
