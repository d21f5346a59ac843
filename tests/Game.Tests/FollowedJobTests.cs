// The jobs mended by following them: retry from the game result, the weapon-slot buy entry, the
// dog-search region list, the in-game banners and the defence start point.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FollowedJobTests : TestScene
{
	[Fact]
	public void Retry_ChecksTheMissionThenStartsItOrShowsTheError()
	{
		StartLobby();
		int sn = GuestLogin();
		ObjectManager objects = Game.GetObjectManager();
		objects.SoundManagerScript = Inactive("SoundManager").AddComponent<SoundManager>();
		GameObject error = MessagePopup();
		GameObject resultPopup = Popup<UIGameResult>("Pop_GameResult");
		UIGameResult result = resultPopup.GetComponent<UIGameResult>();
		((UIEventHandler)result).Initialize();
		objects.UIManagerScript.UIPopupManagerScript.Pop_GameResult = resultPopup;
		resultPopup.SetActive(true);

		CharacterRows(2);
		MyCharacterList.CharacterInfo hunter = new MyCharacterList.CharacterInfo();
		hunter.CharacterType = 2;
		DataManager.Instance().m_MyCharacterList.AddCharacterInfo(2, 7, 0, 0, hunter, 5, 0, 0, 0, 0, 0, 0);
		DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(2);
		// Mission mode with detail index 1203, which comes back as a2 in the start request checked
		// at the end.
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_MISSION;
		DataManager.Instance().m_MyGameInfo.m_MissionDetailIndex = 1203;
		DataManager.Instance().m_MyUserInfo.SetUserID("ann@example.com");
		Game.GuestMode = true;

		// The stand-in refuses the start check: the error shows and the retry is no longer pending.
		result.On_Retry();
		// The pending flag is already set when On_Retry returns, before any frame has run, and the
		// refused check clears it again, so a later press can retry.
		Assert.True(RetryPending(result));
		// RunUntil returns whether the condition came true, so each wait is asserted and cannot
		// pass silently.
		Assert.True(RunUntil(() => error.activeSelf));
		Assert.False(RetryPending(result));

		// A server that allows it: the check's success sends the start request for the same mission.
		StartScriptedServer("RequestMissionGameStartCheck", "S2C_MISSION_GAMESTART_CHECK_RES\t1", "RequestMissionGameStart", "S2C_MISSION_GAMESTART_RES\t-1");
		result.On_Retry();
		// Both conditions together mean the start request was sent and the pending flag was
		// cleared again before the request's fields are read.
		Assert.True(RunUntil(() => Request("RequestMissionGameStart") != null && !RetryPending(result)));
		// Request gives the named request's fields: a0 carries the serial number from GuestLogin,
		// a1 the user ID set above and a2 the mission index; a5 is not checked.
		NameValueCollection start = Request("RequestMissionGameStart");
		Assert.Equal(sn.ToString(), start["a0"]);
		Assert.Equal("ann@example.com", start["a1"]);
		Assert.Equal("1203", start["a2"]);
		Assert.Equal("2007", start["a3"]);
		Assert.Equal("2", start["a4"]);
		Assert.Equal("0", start["a6"]);
	}

	[Fact]
	public void WeaponSlots_OnlyTheBuyEntryOffersTheSlotForItsPrice()
	{
		StartLobby();
		UIEventHandlerMain main = Game.GetObjectManager().UIManagerScript.EventHandlerMainScript;
		GameObject confirm = ConfirmPopup();
		// The product table is added to the BRARIVELDataTable object that the lobby scene already
		// holds.
		ProductTable products = GameObject.Find("BRARIVELDataTable").AddComponent<ProductTable>();
		Game.GetObjectManager().ProductTableScript = products;
		ProductTable.ProductInfo row = new ProductTable.ProductInfo();
		// Code 3203 is tied to a weapon-slot item by this table row and to its price, 500 gold, by
		// the product list entry below.
		row.ProductCode = 3203;
		row.ItemType = CommonDefine.ItemTypeDef.WEAPON_SLOT;
		row.ItemDetailType = 3;
		products.m_ProductInfoList = new ProductTable.ProductInfo[] { row };
		ProductList.ProductInfo product = new ProductList.ProductInfo();
		product.ProductCode = 3203;
		product.PriceType = CommonDefine.ItemPriceTypeDef.GOLD;
		product.Price = 500;
		DataManager.Instance().m_ProductList.AddProduct(product);
		LocalizationTable.LocalizationInfo text = new LocalizationTable.LocalizationInfo();
		text.Key = "25281_0";
		text.English = "Buy a slot for &1 gold?";
		// The localization list is static and shared across tests, so this key is removed again
		// once the confirm text has been checked.
		LocalizationTable.m_LocalizationDictionaryList[text.Key] = text;
		// One owned slot against a service maximum of four decides which of the four entries buys;
		// raising the owned count to two further down moves the buy entry on by one.
		DataManager.Instance().m_MyWeaponList.SetMaxWeaponSlotCount(1);
		DataManager.Instance().m_ServiceInfo.SetMaxWeaponSlotCount(4);

		// The main page's middle panel with its info part and four weapon entries.
		main.Panel_Main_PVP = Inactive("PVP");
		// Built inactive and turned on only after every field is wired, the same order Program
		// uses for the scene root.
		main.Panel_Main_Middle = Inactive("Middle");
		UIEHMainMiddle middle = main.Panel_Main_Middle.AddComponent<UIEHMainMiddle>();
		middle.UI_Info = Child(main.Panel_Main_Middle, "Info");
		UIEHMainMiddleInfo info = middle.UI_Info.AddComponent<UIEHMainMiddleInfo>();
		info.UI_ItemList = Child(middle.UI_Info, "ItemList");
		info.UI_ItemList.AddComponent<UIPanel>();
		info.UI_MyCharacterInfo = Child(middle.UI_Info, "Character");
		Child(info.UI_MyCharacterInfo, "Button/Select");
		info.UI_EquipmentInfo = Child(middle.UI_Info, "Equipment");
		Child(info.UI_EquipmentInfo, "Button/Select");
		info.UI_Weapon = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			info.UI_Weapon[i] = Child(middle.UI_Info, "Weapon" + i);
			Child(info.UI_Weapon[i], "Button/Select");
			info.UI_Weapon[i].AddComponent<UIMiddleWeaponInfo>();
		}
		main.Panel_Main_Middle.SetActive(true);
		middle.Initialize();
		middle.Open();

		// One owned slot: entry 1 is the empty placeholder, entry 2 buys the next slot.
		info.UI_Weapon[1].GetComponent<UIMiddleWeaponInfo>().On_WeaponPopupOpen();
		Assert.False(confirm.activeSelf);
		info.UI_Weapon[2].GetComponent<UIMiddleWeaponInfo>().On_WeaponPopupOpen();
		Assert.True(confirm.activeSelf);
		// The &1 in the localized text is replaced by the price: "Buy a slot for &1 gold?" with
		// 500 gives the asserted sentence.
		Assert.Equal("Buy a slot for 500 gold?", Child(confirm, "Base/Label_Content").GetComponent<UILabel>().text);
		LocalizationTable.m_LocalizationDictionaryList.Remove(text.Key);

		// Once bought, that entry is an empty owned slot and the next entry buys.
		confirm.SetActive(false);
		DataManager.Instance().m_MyWeaponList.SetMaxWeaponSlotCount(2);
		// With the owned count now two and the slot info rebuilt, entry 2 stops opening the
		// confirm and entry 3 must be active.
		info.AddWeaponSlotInfo();
		info.UI_Weapon[2].GetComponent<UIMiddleWeaponInfo>().On_WeaponPopupOpen();
		Assert.False(confirm.activeSelf);
		Assert.True(info.UI_Weapon[3].activeSelf);
	}

	[Fact]
	public void SearchPopup_ListsEveryRegionOfTheTableLockedUntilSearched()
	{
		StartLobby();
		ObjectManager objects = Game.GetObjectManager();
		objects.CameraUIPopup = new GameObject("CameraUIPopup").AddComponent<Camera>();
		objects.SearchDogTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<SearchDogTable>();
		// Three regions, numbers 101 to 103 with icons Region101 to Region103; all three are
		// expected on screen in table order.
		objects.SearchDogTableScript.m_DogRegionInfoList = new SearchDogTable.DogRegionInfo[3];
		for (int i = 0; i < 3; i++)
		{
			objects.SearchDogTableScript.m_DogRegionInfoList[i] = new SearchDogTable.DogRegionInfo();
			objects.SearchDogTableScript.m_DogRegionInfoList[i].RegionNo = 101 + i;
			objects.SearchDogTableScript.m_DogRegionInfoList[i].IconName = "Region" + (101 + i);
		}

		GameObject popup = Popup<UIEHPopupSearching>("Pop_Searching");
		UIEHPopupSearching searching = popup.GetComponent<UIEHPopupSearching>();
		// Both lists are the subclasses at the end of this class, so their items come from
		// LoadItemPrefab overrides built in code.
		searching.RegionList = ScrollList<RegionListWithPrefab>(popup, "RegionList");
		searching.DogList = ScrollList<DogListWithPrefab>(popup, "DogList");
		objects.UIManagerScript.UIPopupManagerScript.Open_PopSearching();
		FrameLoop.RunFrames(10);

		// The list's first child is taken as the grid that holds one entry per item.
		Transform grid = searching.RegionList.transform.GetChild(0);
		List<string> shown = new List<string>();
		for (int i = 0; i < grid.childCount; i++)
		{
			Transform entry = grid.GetChild(i);
			// Inactive grid entries are skipped, so only shown entries are listed, in grid order,
			// and each shown one must also have Button 04 active.
			if (entry.gameObject.activeSelf)
			{
				// The icon name is read from the Stage Icon sprite that RegionListWithPrefab adds
				// to each item.
				shown.Add(entry.Find("Stage Icon").GetComponent<UISprite>().spriteName);
				Assert.True(entry.Find("Button 04").gameObject.activeSelf);
			}
		}
		Assert.Equal(new string[] { "Region101", "Region102", "Region103" }, shown.ToArray());
	}

	[Fact]
	public void InGameBanners_ShowAndFadeTheirOwnObject()
	{
		StartLobby();
		GameObject hud = Inactive("InGame");
		UIEventHandlerInGame inGame = hud.AddComponent<UIEventHandlerInGame>();
		inGame.StageFail = Child(hud, "StageFail");
		inGame.StageClear = Child(hud, "StageClear");
		inGame.StageStart = Child(hud, "StageStart");
		inGame.AllLevelClear = Child(hud, "AllLevelClear");
		inGame.UI_PVP_ItemBtn = Child(hud, "PVP_ItemBtn");
		inGame.UI_Btn_Reload = Child(hud, "Btn_Reload");
		inGame.UI_Btn_WeaponChange = Child(hud, "Btn_WeaponChange");
		foreach (GameObject button in new GameObject[] { inGame.UI_PVP_ItemBtn, inGame.UI_Btn_Reload, inGame.UI_Btn_WeaponChange })
		{
			button.AddComponent<UIAnchor>();
		}
		inGame.UI_Avoid = Child(hud, "Avoid");
		inGame.UI_ExitZombieHit = Child(hud, "ExitZombieHit");
		inGame.UI_ExitZombieHit.AddComponent<CP_UI_Alpha>();
		inGame.UI_ItemAddScore = Child(hud, "ItemAddScore");
		inGame.UI_ItemAddScore.AddComponent<CP_UI_Alpha>();
		Child(inGame.UI_ItemAddScore, "Label_Score").AddComponent<UILabel>();
		inGame.UI_PVP_Ready = Child(hud, "PVP_Ready");
		// The three banners start hidden, so each activeSelf check sees only what the handler
		// changed.
		foreach (GameObject banner in new GameObject[] { inGame.UI_ExitZombieHit, inGame.UI_ItemAddScore, inGame.UI_PVP_Ready })
		{
			banner.SetActive(false);
		}
		hud.SetActive(true);

		// The escaped-zombie hit shows for five seconds; a second hit starts it over.
		inGame.SetExitZombieHit(1);
		Assert.True(inGame.UI_ExitZombieHit.activeSelf);
		// Counted at 1/60 s a frame, 240 frames are 4 s; after the second hit 4 s is still under
		// five seconds, so the banner shows, and 70 more frames make about 5.17 s and hide it.
		// Without the restart that check would come 8 s after the first hit.
		FrameLoop.RunFrames(240);
		inGame.SetExitZombieHit(1);
		FrameLoop.RunFrames(240);
		Assert.True(inGame.UI_ExitZombieHit.activeSelf);
		FrameLoop.RunFrames(70);
		Assert.False(inGame.UI_ExitZombieHit.activeSelf);

		// The item score shows for 0.4 s and leaves the dodge banner alone.
		inGame.UI_Avoid.SetActive(true);
		inGame.SetItemAddScore(300);
		Assert.True(inGame.UI_ItemAddScore.activeSelf);
		// The score label under the banner shows the added score as plain digits.
		Assert.Equal("300", Child(inGame.UI_ItemAddScore, "Label_Score").GetComponent<UILabel>().text);
		// At 1/60 s a frame, 0.4 s is 24 frames, so 30 frames are past it.
		FrameLoop.RunFrames(30);
		Assert.False(inGame.UI_ItemAddScore.activeSelf);
		Assert.True(inGame.UI_Avoid.activeSelf);
	}

	[Fact]
	public void DefenceMoveRatio_IsMeasuredFromTheDefenceStartPoint()
	{
		StartGame();
		Player player = Inactive("Player").AddComponent<Player>();
		// Limits of 1.5 and 2.0; the ratios below imply a unit of 1.5 on each side of the defence
		// start point, and a full ratio at x 3.5 in other modes.
		player.SetMoveLeftRightMax(1.5f, 2.0f);

		// The mode is read each time the ratio is asked for, so switching it further down changes
		// the measure for the same player.
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;
		player.transform.position = new Vector3(2.0f, 0, 0);
		// Compared to four decimal places: x 2.0 is the start and gives 0, 2.75 lies 0.75 past it
		// (half of 1.5) and gives 0.5, and 0.5 lies 1.5 short of it and gives -1.
		Assert.Equal(0.0f, player.GetCurrentMoveRatio(), 4);
		player.transform.position = new Vector3(2.75f, 0, 0);
		Assert.Equal(0.5f, player.GetCurrentMoveRatio(), 4);
		player.transform.position = new Vector3(0.5f, 0, 0);
		Assert.Equal(-1.0f, player.GetCurrentMoveRatio(), 4);

		// Other modes measure from 0 against the right limit.
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_MISSION;
		player.transform.position = new Vector3(1.75f, 0, 0);
		// 1.75 giving 0.5 means x 3.5 would give 1 when measured from 0.
		Assert.Equal(0.5f, player.GetCurrentMoveRatio(), 4);
	}

	static bool RetryPending(UIGameResult Result)
	{
		// The private GameReStartReq field is read by reflection; if it is renamed or removed,
		// GetField returns null and this call throws, failing every test that uses it.
		return (bool)typeof(UIGameResult).GetField("GameReStartReq", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Result);
	}

	// The search popup's lists, loading their item prefabs (engine assets) as the prefabs hold them.
	class RegionListWithPrefab : UISearchRegionList
	{
		protected override GameObject LoadItemPrefab()
		{
			// ListItem builds the named item with its component and the listed child paths; the
			// title label and the Stage Icon sprite are added afterwards, and that sprite's name
			// is what the region test reads.
			GameObject item = ListItem<UISearchRegion>("UISearchRegion", "Button 01", "Button 02", "Button 03", "Button 04", "State 01/Label_Content3", "State 02",
				"Stars/01", "Stars/02", "Stars/03", "Stars/04", "Stars/05");
			Child(item, "Label_Title").AddComponent<UILabel>();
			Child(item, "Stage Icon").AddComponent<UISprite>();
			return item;
		}
	}

	class DogListWithPrefab : UISearchDogList
	{
		protected override GameObject LoadItemPrefab()
		{
			// Two line objects plus three paths for each of the three slots give eleven child
			// paths in all.
			List<string> paths = new List<string> { "Line1", "Line2" };
			foreach (string slot in new string[] { "Slot01", "Slot02", "Slot03" })
			{
				paths.AddRange(new string[] { slot + "/Add Slot", slot + "/Empty", slot + "/Dogs 01/State 01/Loading Ring" });
			}
			return ListItem<UISearchDog>("UISearchDogsSlot", paths.ToArray());
		}
	}
}
