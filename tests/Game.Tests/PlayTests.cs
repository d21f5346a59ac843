// Play, from the lobby to the result: the mission start from the world map, each mode's end, the
// helper's thanks and the mission-end reply applied. Where the server stand-in answers with a
// failure, a scripted server keeps the requests and gives the replies a real server would.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayTests : TestScene
{
	[Fact]
	public void MissionStart_ChecksTheSelectedMissionThenPlaysItFromTheStartReply()
	{
		UIEHMainBottom bottom = MainPage();
		MissionRow(1002032, 1);
		// World 1, act 2, mission 3 on normal, as selecting it on the map leaves the world map.
		Map().SetInfo(1, 2, 3, 2);
		Reply("RequestMissionGameStartCheck", "S2C_MISSION_GAMESTART_CHECK_RES", 1);
		// The mission, one consumed bat left at 4, no materials, 7 hearts left, level, cash, game log.
		Reply("RequestMissionGameStart", "S2C_MISSION_GAMESTART_RES", 1, 1002032, 1, 1033, 4, 0, 7, 3, 0, 88);

		bottom.On_MissionStart();
		Assert.True(RunUntil(() => Game.InGameStart));

		Assert.Equal("1002032", Request("RequestMissionGameStartCheck")["a1"]);
		NameValueCollection start = Request("RequestMissionGameStart");
		Assert.Equal(new string[] { "1002032", "2007", "2" }, new string[] { start["a2"], start["a3"], start["a4"] });
		MyGameInfo game = DataManager.Instance().m_MyGameInfo;
		Assert.Equal(CommonDefine.EGameMode.GAME_MODE_MISSION, game.m_GameMode);
		Assert.Equal(1002032, game.m_MissionDetailIndex);
		Assert.Equal(7, game.m_MyGamePlayCount);
		Assert.Equal(88, game.m_GameLogIndex);
		Assert.Equal(new List<int> { 1033 }, game.m_UseInGameItemList);
		Assert.Equal(4, DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1033).Amount);
	}

	[Fact]
	public void DungeonEnd_SendsTheRunAndTakesTheClearAndLevelFromTheReply()
	{
		RoundManager rounds = InGame(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
		MyGameInfo game = DataManager.Instance().m_MyGameInfo;
		game.m_DungeonDetailIndex = 1101013;
		game.m_RecordIndex = 55;		// from the dungeon start reply
		game.m_MyGamePlayCount = 6;
		Game.GetObjectManager().ScoreManagerScript.Kill(1, 1500);
		// Cleared on the fourth try; 9 hearts, no drops, bats unchanged; the hunter from level 7 to
		// 8 with 250 exp; no weapons or equipment.
		Reply("RequestUpdateDungeonResult", "S2C_DUNGEON_GAMEEND_RES", 1, 1, 1, 4, 9, 0, -1, 7, 8, 100, 250, 0, 0);

		rounds.ProcessRoundEnd(true);
		MyGameResult result = DataManager.Instance().m_MyGameResultManager;
		Assert.True(RunUntil(() => result.IsResultRecv()));

		NameValueCollection end = Request("RequestUpdateDungeonResult");
		Assert.Equal(new string[] { "1101013", "55", "1500", "1" }, new string[] { end["a1"], end["a2"], end["a3"], end["a4"] });
		Assert.Equal("6", end["a8"]);
		Assert.True(result.GetMissionSuccess());
		Assert.True(result.IsCharacterLvUp());
		Assert.Equal(8, DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar);
		Assert.Equal(9, DataManager.Instance().m_MyUserInfo.GetHeartBoxCount());
		Assert.Equal(4, game.m_DungeonTryCount);
	}

	[Fact]
	public void SurvivalEnd_SendsTheRoundScoresAndDistanceAndKeepsTheRecordsOfTheReply()
	{
		RoundManager rounds = InGame(CommonDefine.EGameMode.GAME_MODE_SURVIVAL, 5000);
		ObjectManager objects = Game.GetObjectManager();
		DataManager.Instance().m_MyGameInfo.m_StartLevel = 3;
		objects.ProductTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<ProductTable>();
		objects.ProductTableScript.m_SurvivalRoundInfoList = new ProductTable.SurvivalRoundInfo[0];
		// Two rounds played, as the stage saves each one; the player 420 m on.
		objects.ScoreManagerScript.Kill(2, 1000);
		rounds.SaveRoundScore();
		objects.ScoreManagerScript.Add_AvoidScore(400);
		rounds.SaveRoundScore();
		objects.PlayerScript.SetPosition(new Vector3(0f, 0f, 420f));
		// Record 6400 from round 3 with two round records; clear code, survivors, deaths, distance,
		// gold 8800, extra; no items, continues and bats unchanged, hearts; round 5 unlocked.
		Reply("RequestUpdateGameResult", "S2C_SURVIVAL_GAMEEND_RES", 1, 6400, 3, 2, 900, 700, 1, 2, 0, 420, 8800, 0, 0, -1, -1, 5, 5);

		rounds.ProcessRoundEnd(true);
		MyGameResult result = DataManager.Instance().m_MyGameResultManager;
		Assert.True(RunUntil(() => result.IsResultRecv()));

		NameValueCollection end = Request("RequestUpdateGameResult");
		Assert.Equal(new string[] { "6400", "3", "420", "1000,400" }, new string[] { end["a1"], end["a2"], end["a3"], end["a4"] });
		MySurvivalRecord records = DataManager.Instance().m_MySurvivalRecord;
		Assert.Equal(900, records.GetRoundRecord(3).Score);
		Assert.Equal(700, records.GetRoundRecord(4).Score);
		Assert.Equal(6400, records.GetMaxScore());
		Assert.Equal(420, records.GetMaxDistance());
		Assert.Equal(5, records.GetMaxUnLockRound());
		Assert.Equal(8800, DataManager.Instance().m_MyUserInfo.GetGamePoint());
	}

	[Fact]
	public void PVPEnd_SendsTheRaceRecordAndKeepsTheStageRecordOfTheReply()
	{
		RoundManager rounds = InGame(CommonDefine.EGameMode.GAME_MODE_PVP);
		DataManager.Instance().m_MyGameInfo.m_PVPSelectStageNo = 1;
		// The stages as the PVP common info reply lists them.
		for (int i = 0; i < 3; i++)
		{
			DataManager.Instance().m_MyPVPGameInfo.AddMyPVPRecord(new MyPVPGameInfo.PVPStageInfo());
		}
		// The race as the PVP stage records it: 62.5 s, second place, the first split at 6.5 s.
		ScoreManager score = Game.GetObjectManager().ScoreManagerScript;
		score.SetPVPRecord(62.5f);
		score.SetPVPRank(2);
		score.SetPVPIntervalRecord(0, 6.5f);
		// Stage 1, act 1, record, 30 win points, 200 gold, no items, stage 2 now open.
		Reply("RequestPVPGameEnd", "S2C_PVP_GAME_END_RES", 1, 1, 1, 6250, 30, 200, 0, 2);

		rounds.ProcessRoundEnd(true);		// the race over, as the PVP stage reports it
		MyGameResult result = DataManager.Instance().m_MyGameResultManager;
		Assert.True(RunUntil(() => result.IsResultRecv()));

		NameValueCollection end = Request("RequestPVPGameEnd");
		Assert.Equal(new string[] { "1", "6250", "2", "650,0,0,0,0,0,0,0,0,0", "2" }, new string[] { end["a1"], end["a2"], end["a3"], end["a4"], end["a5"] });
		MyPVPGameInfo pvp = DataManager.Instance().m_MyPVPGameInfo;
		Assert.Equal(6250, pvp.GetMyPVPRecord(1).BestRecord);
		Assert.Equal(30, pvp.GetMyPVPRecord(1).WinPoint);
		Assert.Equal(2, pvp.GetMaxStageNo());
		Assert.True(pvp.GetNoticeUnlock());
		Assert.Equal(6250, result.GetPVPRecord());
		Assert.Equal(30, result.GetPVPWinPoint());
	}

	[Fact]
	public void Tutorial_PlaysFromTheIntroAndEndsBackInTheLobbyWithNoResult()
	{
		RoundManager rounds = InGame(CommonDefine.EGameMode.GAME_MODE_MISSION);
		Game.SendMessage("BeginInGameTutorial");		// as the intro sends it on the first run
		Assert.Equal(CommonDefine.EGameMode.GAME_MODE_TUTORIAL, DataManager.Instance().m_MyGameInfo.m_GameMode);
		Assert.True(Game.InGameStart);

		rounds.ProcessRoundEnd(true);		// as the tutorial manager does after its last lesson
		Assert.True(RunUntil(() => !Game.InGameStart));
		Assert.True(Game.GetObjectManager().UIManagerScript.m_BGUI.activeSelf);
		Assert.DoesNotContain(RequestNames(), name => name.EndsWith("Result") || name == "RequestPVPGameEnd");
	}

	[Fact]
	public void SupportThanks_ShowsTheRoundsHelperAndThanksThem()
	{
		StartLobby();
		StartScriptedServer();
		ObjectManager objects = Game.GetObjectManager();
		objects.SoundManagerScript = new GameObject("SoundManager").AddComponent<SoundManager>();
		PopupManager popups = objects.UIManagerScript.UIPopupManagerScript;
		popups.Pop_Basic01 = MessagePopup();
		popups.Pop_GameResult = Popup<UIGameResult>("Pop_GameResult");
		GameObject thanks = popups.Pop_ResultSupportThanks = Popup<UIEHPopupResultSupportThanks>("Pop_ResultSupportThanks", "Base/Friend/Label_Name");
		Child(thanks, "Base/Friend/Picture").AddComponent<UITexture>();
		thanks.GetComponent<UIEHPopupResultSupportThanks>().Initialize();
		// The round's helper: user 42, signed in as "helper7", whose name the image manager keeps.
		DataManager.Instance().m_MyGameInfo.m_HelpFirerSN = 42;
		DataManager.Instance().m_MyGameInfo.m_HelpFirerID = "helper7";
		objects.ImageManagerScript = GameObject.Find("ImageManager").GetComponent<ImageManager>();
		objects.ImageManagerScript.SaveNickName("helper7", "Ana");

		popups.Open_SupportThanks();
		Assert.Equal("Ana", thanks.transform.Find("Base/Friend/Label_Name").GetComponent<UILabel>().text);
		thanks.GetComponent<UIEHPopupResultSupportThanks>().On_SendThanks();
		Assert.True(RunUntil(() => Requests().Exists(request => request.StartsWith("RequestHelpFireThanks:"))));
		Assert.EndsWith(",42", Requests().Find(request => request.StartsWith("RequestHelpFireThanks:")));
		Assert.False(thanks.activeSelf);
	}

	[Fact]
	public void MissionEnd_ReplyGivesTheResultItsScoreAndRewardsAndUpdatesThePlayer()
	{
		RoundManager rounds = InGame(CommonDefine.EGameMode.GAME_MODE_MISSION);
		ObjectManager objects = Game.GetObjectManager();
		DataManager.Instance().m_MyGameInfo.m_MissionDetailIndex = 1002032;
		objects.ScoreManagerScript.Kill(1, 2400);
		objects.AccountTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<AccountTable>();
		AccountTable.AccountExpInfo level = new AccountTable.AccountExpInfo();
		level.Lv = 1;
		level.MaxExp = 1000;
		objects.AccountTableScript.AccountExpList = new AccountTable.AccountExpInfo[] { level };
		// Mission 1 of the same act was cleared before with 2 stars.
		MyMissionInfo missions = DataManager.Instance().m_MyMissionInfo;
		missions.AddMissionDetailScore(1002, 1, 1, 1000, 200001);
		int item = CommonDefine.ItemTypeDef.INGAME_ITEM;
		Reply("RequestUpdateMissionResult", "S2C_MISSION_GAMEEND_RES", 1, 1002032, 1,
			2400, 3, 1, 1, 300, 50, 0, 0, 12300, 20, 4,	// score, stars, tries, repeat clears, points (bonus,
														// event, VIP parts), gold, friend points, hearts
			1, item, 1033, 6, 0, -1, 0,					// one reward, 6 bats; bat count unchanged; clear code
			1, item, 1034, 2, 0,						// one clear reward, 2 continues
			120, 8, 0, 40,								// the hunter at level 8 with 40 exp
			0, 0, 0, 1, 10);							// no gold, weapons or equipment; account exp

		rounds.ProcessRoundEnd(true);
		MyGameResult result = DataManager.Instance().m_MyGameResultManager;
		Assert.True(RunUntil(() => result.IsResultRecv()));

		NameValueCollection end = Request("RequestUpdateMissionResult");
		Assert.Equal(new string[] { "1002032", "2400", "1" }, new string[] { end["a1"], end["a2"], end["a3"] });
		Assert.True(result.GetMissionSuccess());
		Assert.Equal(2400, result.GetGameScore());
		Assert.Equal(3, result.GetMissionResultStar());
		Assert.Equal(1033, result.GetGameReward().GetItemInfo(0).Parameter01);
		Assert.Equal(1034, result.GetMissionClearReward().GetItemInfo(0).Parameter01);
		Assert.Equal(6, DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1033).Amount);
		Assert.Equal(2, DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1034).Amount);
		Assert.Equal(12300, DataManager.Instance().m_MyUserInfo.GetGamePoint());
		Assert.Equal(4, DataManager.Instance().m_MyUserInfo.GetHeartBoxCount());
		Assert.Equal(8, DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar);
		Assert.Equal(1002032, DataManager.Instance().m_MyLocalData.m_Data.LastPlayMissionIndex);
		// The newly cleared stage of that act is complete and its 3 stars count in the total.
		Assert.True(missions.GetStageScoreInfo(1002032).Complete);
		Assert.Equal(5, missions.GetTotalStarCount());
	}

	// StartLobby with the main page up, out of the sleeping UI manager: the bottom and the world map
	// (its camera, world, act and mission containers) awake, the other panels hidden; the wait and
	// start popups, the sound manager, the mission table, a hunter (type 2) at level 7, room in the
	// inventories and hearts. Requests go to the scripted server.
	UIEHMainBottom MainPage()
	{
		StartLobby();
		ObjectManager objects = Game.GetObjectManager();
		UIManager ui = objects.UIManagerScript;
		UIEventHandlerMain main = ui.EventHandlerMainScript;
		objects.SoundManagerScript = new GameObject("SoundManager").AddComponent<SoundManager>();
		ui.m_MainPageUI = main.Panel_Main_Map.transform.parent.gameObject;
		ui.m_MainPageUI.transform.parent = null;
		main.Panel_Main_Middle = Hidden(ui.m_MainPageUI, "Middle");
		main.Panel_Main_Item = Hidden(ui.m_MainPageUI, "Item");
		main.Panel_Main_Arcane = Hidden(ui.m_MainPageUI, "Arcane");
		main.Panel_Main_Character_Select = Hidden(ui.m_MainPageUI, "Character");
		main.Panel_Main_Adventure = Hidden(ui.m_MainPageUI, "Adventure");
		main.Panel_Main_PVP = Hidden(ui.m_MainPageUI, "PVP");
		UIEHMainBottom bottom = main.Panel_Main_Bottom.GetComponent<UIEHMainBottom>();
		bottom.Initialize();
		UIEHMainWorldMap map = Map();
		typeof(UIEventHandler).GetField("m_PopupManger", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(map, ui.UIPopupManagerScript);
		Child(main.Panel_Main_Map, "Map").AddComponent<Camera>();
		map.m_MissionDetailObject = Child(main.Panel_Main_Map, "Detail");
		UIEHMainWorldMap.WorldInfo world = map.m_WorldMapInfoList[0];
		world.m_WorldObj = Child(main.Panel_Main_Map, "World1");
		world.m_WholeActContainObj = Child(world.m_WorldObj, "Acts");
		foreach (UIEHMainWorldMap.ActInfo act in world.m_ActInfoList)
		{
			act.m_MissionInfoList = new GameObject[0];
			act.m_WholeMissionContainObj = Child(act.m_ActObj, "Missions");
			Child(act.m_WholeMissionContainObj, "title_Line/title/StarCount/Label_number").AddComponent<UILabel>();
		}

		PopupManager popups = ui.UIPopupManagerScript;
		WaitPopup();
		popups.Pop_GameStart = Hidden(ui.m_PopupUI, "GameStart");
		popups.Pop_GameStart.AddComponent<UIEHPopupGameStart>();

		objects.MissionTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<MissionTable>();
		objects.MissionTableScript.m_MissionList = new MissionTable.MissionStageInfo[0];
		MyCharacterList.CharacterInfo hunter = new MyCharacterList.CharacterInfo();
		hunter.CharacterType = 2;
		CharacterRows(2);
		DataManager.Instance().m_MyCharacterList.AddCharacterInfo(2, 7, 0, 0, hunter, 5, 0, 0, 0, 0, 0, 0);
		DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(2);
		DataManager.Instance().m_MyWeaponList.SetMaxWeaponInvenCount(40);
		DataManager.Instance().m_MyEquipmentList.SetMaxEquipInvenCount(40);
		DataManager.Instance().m_MyUserInfo.SetHeartBoxCount(3);
		StartScriptedServer();
		return bottom;
	}

	// MainPage, then the in-game parts that a round's end reaches, as the game-play prefabs hold
	// them: the score config and the HUD's score label, the round and score managers awake, the
	// input, stage and survivor managers and the player asleep (the player given the object manager
	// its Awake would take), the UI background (hidden), the loading page's push handler and the
	// result popup (hidden). The round is played in Mode, with StartScore carried in.
	RoundManager InGame(CommonDefine.EGameMode Mode, int StartScore = 0)
	{
		MainPage();
		DataManager.Instance().m_MyGameInfo.m_GameMode = Mode;
		DataManager.Instance().m_MyGameInfo.SetStartScore(StartScore);
		ObjectManager objects = Game.GetObjectManager();
		UIManager ui = objects.UIManagerScript;
		new GameObject("_GD_ConfigManager").AddComponent<ConfigScore>();
		GameObject hud = Hidden(ui.gameObject, "InGame");
		ui.EventHandlerInGameScript = hud.AddComponent<UIEventHandlerInGame>();
		ui.EventHandlerInGameScript.UI_Game_Score = Child(hud, "Score");
		ui.EventHandlerInGameScript.UI_Game_Score.AddComponent<UILabel>();

		GameObject asleep = Hidden(ui.gameObject, "Managers");
		objects.InputManagerScript = asleep.AddComponent<ManagerInput>();
		objects.StageManagerScript = objects.StageManagerScript_Normal = asleep.AddComponent<StageManager>();
		objects.SurvivorManagerScript = asleep.AddComponent<SurvivorManager>();
		objects.Player = Child(asleep, "Player");
		objects.PlayerScript = objects.Player.AddComponent<Player>();
		typeof(BaseBehaviour).GetField("ObjectManagerScript", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(objects.PlayerScript, objects);
		objects.ScoreManagerScript = new GameObject("ScoreManager").AddComponent<ScoreManager>();
		objects.RoundManagerScript = new GameObject("RoundManager").AddComponent<RoundManager>();
		ui.m_BGUI = Hidden(ui.gameObject, "BG");
		ui.EventHandlerLoadingScript = new GameObject("Loading").AddComponent<UIEventHandlerLoading>();
		ui.UIPopupManagerScript.Pop_GameResult = Hidden(ui.m_PopupUI, "GameResult");
		FrameLoop.RunFrame();
		return objects.RoundManagerScript;
	}

	UIEHMainWorldMap Map()
	{
		return Game.GetObjectManager().UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>();
	}

	void MissionRow(int MissionDetailIndex, int MissionType)
	{
		MissionTable.MissionStageInfo row = new MissionTable.MissionStageInfo();
		row.MissionDetailIndex = MissionDetailIndex;
		row.MissionType = MissionType;
		MissionTable table = Game.GetObjectManager().MissionTableScript;
		table.m_MissionList = new List<MissionTable.MissionStageInfo>(table.m_MissionList) { row }.ToArray();
	}

	static GameObject Hidden(GameObject Root, string Path)
	{
		GameObject obj = Child(Root, Path);
		obj.SetActive(false);
		return obj;
	}

	string[] RequestNames()
	{
		return Requests().ConvertAll(r => r.Remove(r.IndexOf(':'))).ToArray();
	}
}
