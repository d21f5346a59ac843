// Friends, mail, dogs, invites, rewards and the store, each from its button or reply as a player
// reaches it, with the parts of the prefabs that the code looks up built by hand. Where the server
// stand-in refuses a request, a test server answers with replies written here.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FriendsMailDogsTests : TestScene
{
	/// <summary>
	/// Inbound requests 41 (ann) and 42 (bob) are seeded by the list reply: result 1, count 2, then
	/// SN and nickname pairs. Only the confirm for 42 has a scripted answer.
	/// </summary>
	[Fact]
	public void FriendRequest_AcceptedByItsRowLeavesTheOtherRequest()
	{
		StartLobby();
		StartScriptedServer("RequestRecvedFriendConfirm:0,42", "S2C_RECVED_FRIEND_CONFIRM_RES\t1\t42\tbob");
		Process("S2C_RECV_FRIEND_LIST_RES\t1\t2\t41\tann\t42\tbob");
		UIEHPopupFriends friends = FriendsPopup();
		friends.On_Inbound();

		// Accepting bob's row sends the confirm for SN 42. The test waits for the list refresh,
		// and the confirm must be the first request logged, ahead of it. The confirm reply drops
		// the receive count from 2 to 1, so only ann's row stays drawn.
		RowOf(friends.m_Inbound_ItemList, "bob").GetComponent<Friends_Inbound_Item>().On_Accept();
		Assert.True(RunUntil(() => Requests().Contains("RequestFriendList:0")));
		Assert.Equal("RequestRecvedFriendConfirm:0,42", Requests()[0]);
		Assert.Equal(1, DataManager.Instance().m_GameFriendList.GetGameRecvFriendListCount());
		Assert.Equal(new string[] { "ann" }, Nicknames(friends.m_Inbound_ItemList));

		// Rejecting the row that is left sends its own SN, 41, not the accepted one.
		RowOf(friends.m_Inbound_ItemList, "ann").GetComponent<Friends_Inbound_Item>().On_Reject();
		Assert.True(RunUntil(() => Requests().Contains("RequestRejectRecvedFriend:0,41")));
	}

	[Fact]
	public void MyFriends_ShowTheWeeklyScoreAndCountDownWithFewerFriendsThanRows()
	{
		StartLobby();
		StartScriptedServer();
		// Per friend: SN, nickname, account level, heart wait (s), character, weapon SN and level,
		// three abilities, login time, clear rate, weekly score.
		Process("S2C_FRIEND_LIST_RES\t1\t2\t41\tann\t7\t120\t2007\t1\t1\t0\t0\t0\t0\t0\t5300\t42\tbob\t9\t0\t2007\t1\t1\t0\t0\t0\t0\t0\t800");
		UIEHPopupFriends friends = FriendsPopup();
		friends.On_MyFriends();
		GameObject ann = RowOf(friends.m_MyFriends_ItemList, "ann");
		Assert.Equal("5300", Label(ann, "Record"));

		// The countdown ticks every second over the ten pooled rows.
		FrameLoop.RunFrames(70);
		// The first reading after 70 frames is kept so the later one can be compared with it.
		string firstTick = Label(ann, "Label_Time");
		FrameLoop.RunFrames(120);
		Assert.NotEqual(firstTick, Label(ann, "Label_Time"));
		// Ann's 120 s starts at 02:00. After the frames run, the label must have changed and must
		// read between 01:50 and 01:59.
		Assert.StartsWith("01:5", Label(ann, "Label_Time"));

		// The point request carries ann's SN, 41, followed by 0. Removing bob carries his SN, 42.
		ann.GetComponent<Friends_MyFriends_Item>().On_SendPoint();
		Assert.True(RunUntil(() => Requests().Contains("RequestSendSpreadPoint:0,41,0")));
		RowOf(friends.m_MyFriends_ItemList, "bob").GetComponent<Friends_MyFriends_Item>().On_Remove();
		Assert.True(RunUntil(() => Requests().Contains("RequestRemoveFriend:0,42")));
	}

	[Fact]
	public void FriendPointReply_InTheLobbyStoresThePointsWithNoResultPopup()
	{
		StartLobby();
		WaitPopup();
		// The reply's fields are result 1, then 10, then 110. The test checks only that the last
		// field, 110, becomes the stored friend point.
		Process("S2C_UPDATE_FRIEND_POINT_RES\t1\t10\t110");
		Assert.Equal(110, DataManager.Instance().m_MyUserInfo.GetFriendPoint());
	}

	[Fact]
	public void InviteList_RowOfTheBoxInviteCompletesTheInvite()
	{
		StartLobby();
		StartScriptedServer();
		// The mini popup gets only the labels its code looks up by path. Its invite list is
		// swapped for InviteList, so its rows come from ListItem.
		UIEHPopupFriendListMini mini = Popup<UIEHPopupFriendListMini>("Pop_FriendListMini", "Base/Label", "Base/Label_NotConntect", "Base/Label_NoFriend").GetComponent<UIEHPopupFriendListMini>();
		mini.InviteList = ScrollList<InviteList>(mini.gameObject, "InviteList");
		Game.GetObjectManager().UIManagerScript.UIPopupManagerScript.Open_InviteSmall();
		FrameLoop.RunFrames(10);

		// The friend ID is read from the first drawn row, not written into the test, so the test
		// follows whoever the popup lists first.
		GameObject row = ActiveRows(mini.InviteList)[0];
		string friendID = Label(row, "Label_ID");
		row.GetComponent<UIInviteFriend>().On_Invite();
		// The ID counts as invited as soon as the button is pressed. The completion request is
		// only awaited after this check.
		Assert.True(mini.IsInviteUserID(friendID));
		Assert.True(RunUntil(() => Requests().Contains("RequestInviteFriendComplete:0," + friendID)));
	}

	[Fact]
	public void MailBox_ReceiveAllTakesThePresentsThenTheHearts()
	{
		StartLobby();
		WaitPopup();
		MainTop();
		// The mail popup plays sounds, so it needs a SoundManager, here on an inactive object.
		Game.GetObjectManager().SoundManagerScript = Inactive("SoundManager").AddComponent<SoundManager>();
		// Each reply removes the mail it took: present 7, then heart 8; no items to show.
		StartScriptedServer("RequestRecvMailItem:,0,1,0", "S2C_RECV_MAIL_ITEM_RES\t1\t1\t7\t0\t0",
			"RequestRecvMailItem:,0,2,0", "S2C_RECV_MAIL_ITEM_RES\t1\t1\t8\t0\t0");
		UIEHPopupMailBox mailBox = Popup<UIEHPopupMailBox>("Pop_MailBox", "Base/Tab Button/Button01/Label", "Base/Tab Button/Button02/Label",
			"Base/Label_Nothing01", "Base/Label_Nothing02", "Base/Tab Button/Button01/New", "Base/Tab Button/Button02/New",
			"Base/Tab Button/Button01/Selected", "Base/Tab Button/Button02/Selected").GetComponent<UIEHPopupMailBox>();
		mailBox.MessageList = ScrollList<MessageList>(mailBox.gameObject, "MessageList");
		Game.GetObjectManager().UIManagerScript.UIPopupManagerScript.Open_MailBox();
		// Mail 7 holds 500 gold and mail 8 holds 5 hearts. Mail encodes the item type in
		// AppendData1.
		Mail(7, CommonDefine.ItemTypeDef.GOLD, 500);
		Mail(8, CommonDefine.ItemTypeDef.HEART, 5);
		// Two hearts are already in the box, so taking mail 8's five should leave 7.
		DataManager.Instance().m_MyUserInfo.SetHeartBoxCount(2);

		// Receive-all sends the present kind (1) before the heart kind (2), each with a last field
		// of 0. The single claim below sends the mail's index there instead.
		mailBox.On_RecvAll();
		Assert.True(RunUntil(() => DataManager.Instance().m_MyMailList.GetTotalHeartCount() == 0));
		Assert.Equal(0, DataManager.Instance().m_MyMailList.GetTotalPresentCount());
		// 2 + 5 = 7: the heart mail's count is added to the box count that was set earlier.
		Assert.Equal(7, DataManager.Instance().m_MyUserInfo.GetHeartBoxCount());
		Assert.Equal(new string[] { "RequestRecvMailItem:,0,1,0", "RequestRecvMailItem:,0,2,0" }, Requests().ToArray());

		// A heart row, drawn with no product or icon rows, claims its own mail, 9, as a heart.
		ProductTable products = Game.GetObjectManager().ProductTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<ProductTable>();
		products.m_ProductInfoList = new ProductTable.ProductInfo[0];
		products.m_ItemIconInfoList = new ProductTable.ItemIconInfo[0];
		Mail(9, CommonDefine.ItemTypeDef.HEART, 1);
		// Mails 7 and 8 are gone, so the first row on the heart tab is mail 9.
		mailBox.On_SelectHeart();
		ActiveRows(mailBox.MessageList)[0].GetComponent<UIMessage>().On_RecvItem();
		Assert.True(RunUntil(() => Requests().Contains("RequestRecvMailItem:,0,2,9")));
	}

	[Fact]
	public void DogSearch_FinishedSearchStoresItsDogsLevelAndExp()
	{
		StartLobby();
		WaitPopup();
		ObjectManager objects = Game.GetObjectManager();
		// The search popup needs a popup camera, and its dog table must hold a row for SN 3, the
		// SN of the owned dog.
		objects.CameraUIPopup = new GameObject("CameraUIPopup").AddComponent<Camera>();
		SearchDogTable dogs = objects.SearchDogTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<SearchDogTable>();
		dogs.m_DogRegionInfoList = new SearchDogTable.DogRegionInfo[0];
		dogs.m_DogInfoList = new SearchDogTable.DogInfo[] { new SearchDogTable.DogInfo() };
		dogs.m_DogInfoList[0].DogSN = 3;
		MyDogList.MYDogInfo dog = new MyDogList.MYDogInfo();
		dog.DogSN = 3;
		dog.DogIndex = 5;
		// Owned dog 5 starts at level 2, which is the "2" the row first shows.
		dog.Lv2 = 2;
		DataManager.Instance().m_MyDogList.AddMyDogInfo(dog);

		UIEHPopupSearching searching = Popup<UIEHPopupSearching>("Pop_Searching").GetComponent<UIEHPopupSearching>();
		searching.RegionList = ScrollList<RegionList>(searching.gameObject, "RegionList");
		searching.DogList = ScrollList<DogList>(searching.gameObject, "DogList");
		objects.UIManagerScript.UIPopupManagerScript.Open_PopSearching();
		FrameLoop.RunFrames(10);
		Assert.Equal("2", Label(ActiveRows(searching.DogList)[0], "Slot01/Dogs 01/Lv"));

		// Region 101's search with dog 5 ends: the dog at level 4 with 30 exp (attack 77),
		// abilities 11, 12, 13; no currency, special ability or reward item.
		Process("S2C_DOGSEARCH_UPDATE_COMPLETE_RES\t1\t0\t0\t0\t101\t5\t0\t0\t0\t4\t30\t77\t11\t12\t13\t0\t0\t0\t0\t\t0\t0\t0\t");
		// The level label is refreshed over later frames, so the test runs frames until it reads 4
		// instead of checking at once.
		Assert.True(RunUntil(() => Label(ActiveRows(searching.DogList)[0], "Slot01/Dogs 01/Lv") == "4"));
		MyDogList.MYDogInfo stored = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(5);
		Assert.Equal(30, stored.Exp);
		// The first of the three abilities in the reply, 11, becomes the stored dog's first
		// default ability value.
		Assert.Equal(11f, stored.GetDefaultAbilityValue01());
	}

	[Fact]
	public void TreasureGet_ListsGoldWaterAndHeartsByNameAndAmount()
	{
		StartLobby();
		MainTop();
		MissionTable missions = Game.GetObjectManager().MissionTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<MissionTable>();
		int[] types = { CommonDefine.ItemTypeDef.GOLD, CommonDefine.ItemTypeDef.WATER, CommonDefine.ItemTypeDef.HEART };
		string[] names = { "Gold", "Water", "Heart" };
		// There is one display row per reward type, each named through a localization key added to
		// the shared static dictionary.
		missions.m_MissionDisplayItemInfoList = new MissionTable.MissionDisplayItemInfo[3];
		for (int i = 0; i < 3; i++)
		{
			missions.m_MissionDisplayItemInfoList[i] = new MissionTable.MissionDisplayItemInfo();
			missions.m_MissionDisplayItemInfoList[i].ItemType = types[i];
			// With ItemDetailType -1, the test does not depend on a detail type for any of these
			// rows.
			missions.m_MissionDisplayItemInfoList[i].ItemDetailType = -1;
			missions.m_MissionDisplayItemInfoList[i].LocalNumName = "9900_" + i;
			LocalizationTable.LocalizationInfo text = new LocalizationTable.LocalizationInfo();
			text.Key = "9900_" + i;
			text.English = names[i];
			LocalizationTable.m_LocalizationDictionaryList[text.Key] = text;
		}
		GameObject popup = Popup<UIEHPopupPVPTreasureGet>("Pop_PVPTreasureGet", "Base/Label_Item");

		// As a reward reply lists them: type, amount gained, new total, how it was got.
		ItemDataParsor items = new ItemDataParsor();
		// All three items come from one packet. Each Process_ItemInfo call reads the next item, so
		// three calls take the three items in reply order.
		RecvPacket packet = new RecvPacket("S2C_PVP_REWARDBOX_GETITEM_RES\t1\t500\t1500\t0\t0\t3\t13\t0\t8\t2\t7\t0");
		for (int i = 0; i < 3; i++)
		{
			items.Process_ItemInfo(packet, false);
		}
		Game.GetObjectManager().UIManagerScript.UIPopupManagerScript.Open_PVPTreasureGet(items);
		// The keys are removed from the static dictionary once the popup has drawn its text, so
		// they cannot leak into other tests.
		for (int i = 0; i < 3; i++)
		{
			LocalizationTable.m_LocalizationDictionaryList.Remove("9900_" + i);
		}
		// Each item becomes one line of the form "Name xAmount", joined by newlines in reply
		// order.
		Assert.Equal("Gold x500\nWater x3\nHeart x2", Label(popup, "Base/Label_Item"));
	}

	[Fact]
	public void StorePurchase_EndsUnpaidAndTheNextPurchaseStarts()
	{
		StartLobby();
		WaitPopup();
		PopupManager popups = Game.GetObjectManager().UIManagerScript.UIPopupManagerScript;
		// Pop_BackGround_Top gets a UIPanel so the purchase popups can draw over it.
		popups.Pop_BackGround_Top.AddComponent<UIPanel>();
		GameObject failed = MessagePopup();
		// Only the payload request has a scripted answer. Nothing answers the payment itself.
		StartScriptedServer("RequestBuyWaterPayLoad:0,14003", "S2C_BUY_WATER_PAYLOAD_RES\t1\tpayload-14003");
		PurchaseManager purchase = Game.GetComponent<PurchaseManager>();

		// The store's start-up answer, then the purchase as PurchaseItem starts it on Android.
		purchase.GoogleInAppInitResult("true");
		// The coroutine is started by name for product 14003, and the wait popup is opened the way
		// PurchaseItem opens it.
		purchase.StartCoroutine("PurchaseItem_Android", 14003);
		popups.Open_WaitLoading_ForPurchase();
		Assert.True(RunUntil(() => failed.activeSelf));
		Assert.False(popups.Pop_WaitLoading.activeSelf);
		// Running 30 more frames shows that the unpaid purchase sends nothing beyond the single
		// payload request.
		FrameLoop.RunFrames(30);
		Assert.Equal(new string[] { "RequestBuyWaterPayLoad:0,14003" }, Requests().ToArray());

		// The next purchase opens the wait popup again, so the ended purchase left nothing that
		// blocks a new one.
		purchase.PurchaseItem(14003);
		Assert.True(popups.Pop_WaitLoading.activeSelf);
	}

	static void Mail(int Index, int ItemType, int Count)
	{
		MyMailList.MailItemInfo mail = new MyMailList.MailItemInfo();
		mail.Index = Index;
		mail.Contents = string.Empty;
		// Type times 100000 is the form the mail list reads the item type from. Type GOLD makes
		// this a present and type HEART makes it a heart.
		mail.AppendData1 = ItemType * 100000;
		mail.AppendData2 = Count;
		DataManager.Instance().m_MyMailList.AddItem(mail);
	}

	// The friends popup, up, with its tab bodies and buttons, and the two lists these jobs use set up
	// as its Initialize sets them up.
	UIEHPopupFriends FriendsPopup()
	{
		GameObject popup = Child(Game.GetObjectManager().UIManagerScript.m_PopupUI, "Pop_Friends");
		UIEHPopupFriends friends = popup.AddComponent<UIEHPopupFriends>();
		friends.m_FriendsObj = Child(popup, "MyFriends");
		friends.m_FacebookObj = Child(popup, "Facebook");
		friends.m_FindNewFriendObj = Child(popup, "FindNewFriend");
		friends.m_InboundRequestObj = Child(popup, "Inbound");
		friends.m_InviteObj = Child(popup, "Invite");
		// These tab parts are created only so the popup's lookups find them; nothing reads their
		// state.
		foreach (string tab in new string[] { "MyFriends", "Facebook", "Request", "Inbound Request", "Invite" })
		{
			Child(popup, "inner/Tab_buttons/Tab_" + tab + "/Tab_on");
			Child(popup, "inner/Tab_buttons/Tab_" + tab + "/Tab_off");
		}
		friends.m_MyFriends_ItemList = ScrollList<MyFriendsList>(friends.m_FriendsObj, "List");
		// Initialize runs here so each list is ready before any list reply fills it.
		friends.m_MyFriends_ItemList.GetComponent<MyFriendsList>().Initialize();
		friends.m_Inbound_ItemList = ScrollList<InboundList>(friends.m_InboundRequestObj, "List");
		friends.m_Inbound_ItemList.GetComponent<InboundList>().Initialize();
		// The popup manager is given this popup, so the test's calls and replies reach it there.
		Game.GetObjectManager().UIManagerScript.UIPopupManagerScript.Pop_Friends = popup;
		return friends;
	}

	// The main page's top, asleep, with the menu and goods that the mail and heart replies update.
	void MainTop()
	{
		UIEHMainTop top = Game.GetObjectManager().UIManagerScript.EventHandlerMainScript.Panel_Main_Top.AddComponent<UIEHMainTop>();
		top.UI_Menu = Inactive("Menu");
		top.UI_Menu.AddComponent<UIEHMainMenu>();
		top.UI_Goods = Inactive("Goods");
		top.UI_Goods.AddComponent<UIEHMainGoods>();
	}

	static List<string> Nicknames(GameObject List)
	{
		// Each drawn row's Nickname label is read, in the order of the list's active rows.
		return ActiveRows(List).ConvertAll(row => Label(row, "Nickname"));
	}

	static GameObject RowOf(GameObject List, string NickName)
	{
		// This returns null when no row has that nickname, and the caller's GetComponent then
		// throws.
		return ActiveRows(List).Find(row => Label(row, "Nickname") == NickName);
	}

	static string Label(GameObject Root, string Path)
	{
		// A wrong path makes Find return null, so the lookup throws instead of returning empty
		// text.
		return Root.transform.Find(Path).GetComponent<UILabel>().text;
	}

	// The lists, loading their row prefabs (engine assets) as the prefabs hold them.
	class InboundList : Friends_Inbound_ItemList
	{
		protected override GameObject LoadItemPrefab()
		{
			return ListItem<Friends_Inbound_Item>("Friends_Inbound_Item", "Nickname");
		}
	}

	class MyFriendsList : Friends_MyFriends_ItemList
	{
		protected override GameObject LoadItemPrefab()
		{
			return ListItem<Friends_MyFriends_Item>("Friends_MyFriends_Item", "Nickname", "Record", "Label_Time");
		}
	}

	class InviteList : UIInviteFriendList
	{
		protected override GameObject LoadItemPrefab()
		{
			return ListItem<UIInviteFriend>("UIInviteFriend", "Label_ID");
		}
	}

	class MessageList : UIMessageList
	{
		protected override GameObject LoadItemPrefab()
		{
			GameObject item = ListItem<UIMessage>("UIMessage", "Msg", "Item/Label_Count", "Button Time/Label");
			// The row also draws the item's icon, so that child needs a UISprite.
			Child(item, "Item/Item").AddComponent<UISprite>();
			return item;
		}
	}

	class RegionList : UISearchRegionList
	{
		protected override GameObject LoadItemPrefab()
		{
			return ListItem<UISearchRegion>("UISearchRegion");
		}
	}

	// Its row: three slots with their parts (all labelled, the level is the one read) and dog icons.
	class DogList : UISearchDogList
	{
		protected override GameObject LoadItemPrefab()
		{
			// Each dog row has two lines and three slots. Every slot part is labelled, though only
			// Slot01's level is ever read.
			List<string> paths = new List<string> { "Line1", "Line2" };
			foreach (string slot in new string[] { "Slot01", "Slot02", "Slot03" })
			{
				paths.AddRange(new string[] { slot + "/Add Slot", slot + "/Empty", slot + "/Dogs 01/Lv", slot + "/Dogs 01/State 01/Loading Ring",
					slot + "/Dogs 01/Skill Icon01", slot + "/Dogs 01/Skill Icon02" });
			}
			GameObject row = ListItem<UISearchDog>("UISearchDog", paths.ToArray());
			foreach (string slot in new string[] { "Slot01", "Slot02", "Slot03" })
			{
				// Each slot's dog icon is a sprite, not a label, so it is added separately.
				Child(row, slot + "/Dogs 01/Dog Icon/Dog Icon").AddComponent<UISprite>();
			}
			return row;
		}
	}
}
