// The scene every test starts from: a fresh data folder, a fresh frame loop and game singletons,
// the game-server stand-in on a free port, and "Game" built by the host example (UnityPlayer).
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestScene : IDisposable
{
	static readonly string s_DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameServer.Server Server = new GameServer.Server();
	protected Game2 Game;
	protected StringWriter Log = new StringWriter();
	TextWriter m_Out = Console.Out;
	TextWriter m_Error = Console.Error;

	static TestScene()
	{
		// Application reads it once, so every test shares the folder and removes it when done.
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", s_DataPath);
	}

	protected TestScene()
	{
		FrameLoop.Reset();
		// The game offers no reset for its singletons: drop them so each test builds its own.
		foreach (Type type in new Type[] { typeof(CSDataProcessor), typeof(CSComs), typeof(DataManager) })
		{
			type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		Console.SetOut(Log);
		Console.SetError(Log);
	}

	public void Dispose()
	{
		Console.SetOut(m_Out);
		Console.SetError(m_Error);
		FrameLoop.Reset();
		if (Server.Url != null)
		{
			Server.Stop();
		}
		if (Directory.Exists(s_DataPath))
		{
			Directory.Delete(s_DataPath, true);
		}
	}

	// "Game" as the host example builds it, pointed at the server stand-in; no frames run yet.
	protected void StartGame()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Start());
		Program.Main(new string[] { "0" });
		Game = GameObject.Find("Game").GetComponent<Game2>();
	}

	// StartGame, plus the parts of the missing prefabs that the reply handlers touch: the login
	// manager; the UI manager (asleep) with the popup layer up and the main page's bottom, top and
	// world map (four act buttons); the image manager, the ad object and the data tables with no
	// rows but the character that the server gives a new user. Last, the game clock that Game2.Awake adds after the first missing prefab stopped it.
	protected void StartLobby()
	{
		StartGame();
		ObjectManager objects = Game.GetObjectManager();
		objects.LoginManager = new GameObject("LoginManager");
		objects.LoginManagerScript = objects.LoginManager.AddComponent<LoginManager>();

		objects.UIManager = new GameObject("UIManager");
		objects.UIManager.SetActive(false);
		UIManager ui = objects.UIManagerScript = objects.UIManager.AddComponent<UIManager>();

		// The popup layer is up: replies go on to the popup manager.
		ui.m_PopupUI = new GameObject("Popup");
		PopupManager popups = ui.UIPopupManagerScript = ui.m_PopupUI.AddComponent<PopupManager>();
		popups.Pop_BackGround = Child(ui.m_PopupUI, "BackGround");
		popups.Pop_BackGround.AddComponent<UIPanel>();
		popups.Pop_BackGround_Top = Child(ui.m_PopupUI, "BackGround_Top");
		popups.Pop_WaitLoading = Child(ui.m_PopupUI, "WaitLoading");
		popups.Pop_Login = Child(ui.m_PopupUI, "Login");
		popups.Pop_Login.SetActive(false);
		UIEventHandlerMain main = ui.EventHandlerMainScript = objects.UIManager.AddComponent<UIEventHandlerMain>();
		main.Panel_Main_Bottom = Child(objects.UIManager, "Main/Bottom");
		main.Panel_Main_Bottom.AddComponent<UIEHMainBottom>();
		main.Panel_Main_Top = Child(objects.UIManager, "Main/Top");
		main.Panel_Main_Top.SetActive(false);
		main.Panel_Main_Map = Child(objects.UIManager, "Main/Map");
		UIEHMainWorldMap.WorldInfo world = new UIEHMainWorldMap.WorldInfo();
		world.m_ActInfoList = new UIEHMainWorldMap.ActInfo[4];
		for (int i = 0; i < 4; i++)
		{
			world.m_ActInfoList[i] = new UIEHMainWorldMap.ActInfo();
			world.m_ActInfoList[i].m_ActObj = Child(main.Panel_Main_Map, "Act" + (i + 1));
			Child(world.m_ActInfoList[i].m_ActObj, "OFF");
			Child(world.m_ActInfoList[i].m_ActObj, "On");
			Child(world.m_ActInfoList[i].m_ActObj, "Active");
		}
		main.Panel_Main_Map.AddComponent<UIEHMainWorldMap>().m_WorldMapInfoList = new UIEHMainWorldMap.WorldInfo[] { world };

		new GameObject("ImageManager").AddComponent<ImageManager>();
		new GameObject("ADSPrefab").AddComponent<ADManager>();

		// The tables the replies read, as the data-table prefab holds them, with no rows.
		GameObject tables = new GameObject("BRARIVELDataTable");
		objects.CharacterTableScript = tables.AddComponent<CharacterTable>();
		CharacterRows(0);
		objects.QuestTableScript = tables.AddComponent<QuestTable>();
		objects.QuestTableScript.m_QuestDayInfoList = new QuestTable.QuestInfo[0];
		objects.QuestTableScript.m_QuestTotalInfoList = new QuestTable.QuestInfo[0];
		objects.QuestTableScript.m_QuestEventInfoList = new QuestTable.QuestInfo[0];

		Game.gameObject.AddComponent<GameTimeManager>();
	}

	// The character table with a row for each of Types: HP 100 at level 1, 10 more a level. A
	// character is only whole (level, HP and exp) where its row is there.
	protected void CharacterRows(params int[] Types)
	{
		CharacterTable.CharacterInfo[] rows = new CharacterTable.CharacterInfo[Types.Length];
		for (int i = 0; i < Types.Length; i++)
		{
			rows[i] = new CharacterTable.CharacterInfo();
			rows[i].CharaterSN = Types[i];
			rows[i].HP2 = new int[CommonDefine.MAX_CHARACTER_Lv];
			for (int lv = 0; lv < rows[i].HP2.Length; lv++)
			{
				rows[i].HP2[lv] = 100 + 10 * lv;
			}
		}
		Game.GetObjectManager().CharacterTableScript.m_CharacterInfoList = rows;
	}

	// The object at Path under Root, made (active) where it is missing.
	protected static GameObject Child(GameObject Root, string Path)
	{
		Transform parent = Root.transform;
		foreach (string name in Path.Split('/'))
		{
			Transform child = parent.FindChild(name);
			if (child == null)
			{
				child = new GameObject(name).transform;
				child.parent = parent;
			}
			parent = child;
		}
		return parent.gameObject;
	}

	// Runs frames until the condition holds or 10 s have passed; replies come over real HTTP.
	protected static bool RunUntil(Func<bool> Done)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!Done())
		{
			if (clock.ElapsedMilliseconds > 10000)
			{
				return false;
			}
			FrameLoop.RunFrame();
			Thread.Sleep(1);
		}
		return true;
	}

	// GameManagerUI's own record of the messages the reply handlers send to "Game".
	protected T GameManagerState<T>(string Field)
	{
		GameManagerUI manager = Game.GetGameManagerUI();
		return (T)typeof(GameManagerUI).GetField(Field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
	}

	protected bool LoadingChecked(GameManagerUI.GameLoadingCheckInfo Info)
	{
		return GameManagerState<bool[]>("m_GameLoadingCheckInfo")[(int)Info];
	}

	// A new guest, as the start-up sequence asks for one (stored SN 0).
	protected int GuestLogin()
	{
		CSDataProcessor.Instance().RequestGetUserSN(0, 1, 0);
		Assert.True(RunUntil(() => GameManagerState<bool>("m_UserSNCheck")));
		return DataManager.Instance().m_MyUserInfo.GetUserSN();
	}
}
