// The scene every test starts from: a fresh data folder, a fresh frame loop and game singletons,
// the game-server stand-in on a free port, and "Game" built by the host example (UnityPlayer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web;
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
	// The scripted server, the requests it has had and the replies it gives (StartScriptedServer).
	HttpListener m_ScriptedServer;
	List<KeyValuePair<string, NameValueCollection>> m_Requests = new List<KeyValuePair<string, NameValueCollection>>();
	Dictionary<string, string> m_Replies = new Dictionary<string, string>();

	static TestScene()
	{
		// Application reads it once, so every test shares the folder and removes it when done.
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", s_DataPath);
	}

	protected TestScene()
	{
		FrameLoop.Reset();
		DropSingletons();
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
		if (m_ScriptedServer != null)
		{
			m_ScriptedServer.Close();
		}
		// The game's finalizers run now, in the test that made their objects, not by chance later.
		DropSingletons();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		if (Directory.Exists(s_DataPath))
		{
			Directory.Delete(s_DataPath, true);
		}
	}

	// The game offers no reset for its singletons: drop them so each test builds its own.
	static void DropSingletons()
	{
		foreach (Type type in new Type[] { typeof(CSDataProcessor), typeof(CSComs), typeof(DataManager) })
		{
			type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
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

	// A new object, inactive: what is added to it sleeps until it is shown.
	protected static GameObject Inactive(string Name)
	{
		GameObject obj = new GameObject(Name);
		obj.SetActive(false);
		return obj;
	}

	// A popup as its prefab holds it, under the popup layer where the popup manager finds it: the
	// handler T and a panel on it, a label at each of LabelPaths, the close icon; awake and hidden.
	protected GameObject Popup<T>(string Name, params string[] LabelPaths) where T : Component
	{
		GameObject popup = Child(Game.GetObjectManager().UIManagerScript.m_PopupUI, Name);
		popup.AddComponent<UIPanel>();
		foreach (string path in LabelPaths)
		{
			Child(popup, path).AddComponent<UILabel>();
		}
		Child(popup, "Base/Icon_Close");
		popup.AddComponent<T>();
		popup.SetActive(false);
		return popup;
	}

	// The wait popup as its prefab holds it, built on the one StartLobby makes; initialized and hidden.
	protected GameObject WaitPopup()
	{
		GameObject wait = Popup<UIEHPopupWaitLoading>("WaitLoading", "Base/Buy_Complete", "Base/Buy_Failed", "Base/Buy_Loading", "Base/Label_Complete",
			"Base/Label_Failed", "Base/Label_Coms", "Base/Loading2/Loading");
		wait.GetComponent<UIEHPopupWaitLoading>().Initialize();
		return wait;
	}

	// The one-button message popup, as errors use it.
	protected GameObject MessagePopup()
	{
		return Popup<UIEHPopupBasic01>("Pop_Basic01", "Base/Label", "Base/Label_Content");
	}

	// The two-button confirm popup.
	protected GameObject ConfirmPopup()
	{
		return Popup<UIEHPopupBasic02>("Pop_Basic02", "Base/Label", "Base/Label_Content", "Button01/Font", "Button02/Font");
	}

	// A scroll list as the popups hold it: a grid under it, a panel and a scroll view on it.
	protected static GameObject ScrollList<T>(GameObject Parent, string Name) where T : Component
	{
		GameObject list = Child(Parent, Name);
		Child(list, "Grid").AddComponent<UIGrid>();
		list.AddComponent<UIPanel>();
		list.AddComponent<UIScrollView>();
		list.AddComponent<T>();
		return list;
	}

	// A list item as its prefab holds it: the children at Paths (each with a label), then T, awake.
	protected static GameObject ListItem<T>(string Name, params string[] Paths) where T : Component
	{
		GameObject item = Inactive(Name);
		foreach (string path in Paths)
		{
			Child(item, path).AddComponent<UILabel>();
		}
		item.AddComponent<UIDragScrollView>();
		item.AddComponent<T>();
		item.SetActive(true);
		return item;
	}

	// The active items of a scroll list, in grid order.
	protected static List<GameObject> ActiveRows(GameObject List)
	{
		List<GameObject> rows = new List<GameObject>();
		foreach (Transform row in List.transform.GetChild(0))
		{
			if (row.gameObject.activeSelf)
			{
				rows.Add(row.gameObject);
			}
		}
		return rows;
	}

	// One reply line as the wire carries it.
	protected static string Line(string Command, params object[] Tokens)
	{
		List<string> parts = new List<string> { Command };
		foreach (object token in Tokens)
		{
			parts.Add(Uri.EscapeDataString(Convert.ToString(token, System.Globalization.CultureInfo.InvariantCulture)));
		}
		return string.Join("\t", parts);
	}

	// A reply as the server writes it, handed to the game as CSComs hands it on.
	protected static void Process(string Command, params object[] Tokens)
	{
		CSDataProcessor.Instance().Process_Packet(new RecvPacket(Line(Command, Tokens)));
	}

	// Runs frames until every request sent so far has had its reply handled.
	protected static void RunUntilAnswered()
	{
		CSComs coms = CSComs.Instance();
		FieldInfo current = typeof(CSComs).GetField("m_WWW", BindingFlags.NonPublic | BindingFlags.Instance);
		FieldInfo queue = typeof(CSComs).GetField("m_SendQueue", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True(RunUntil(() => current.GetValue(coms) == null && ((ICollection)queue.GetValue(coms)).Count == 0));
	}

	// The URL of a free port on this machine.
	protected static string FreeLocalUrl()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return "http://127.0.0.1:" + port;
	}

	// A game server in place of the stand-in, on a free local port until Dispose: it keeps each
	// request as "Name:a0,a1,..." with its fields, and answers it with the reply the test gave for
	// "Name:a0,a1,..." or for "Name", or with nothing. RequestsAndReplies: request, reply line, ...
	protected void StartScriptedServer(params string[] RequestsAndReplies)
	{
		for (int i = 0; i < RequestsAndReplies.Length; i += 2)
		{
			m_Replies[RequestsAndReplies[i]] = RequestsAndReplies[i + 1];
		}
		string url = FreeLocalUrl();
		HttpListener listener = m_ScriptedServer = new HttpListener();
		listener.Prefixes.Add(url + "/");
		listener.Start();
		CSComsConfig.m_HostAddress = url;
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
					List<string> args = new List<string>();
					for (int i = 0; form["a" + i] != null; i++)
					{
						args.Add(form["a" + i]);
					}
					string name = context.Request.Url.AbsolutePath.Substring(1);
					string request = name + ":" + string.Join(",", args);
					string reply;
					lock (m_Replies)
					{
						if (!m_Replies.TryGetValue(request, out reply))
						{
							m_Replies.TryGetValue(name, out reply);
						}
					}
					lock (m_Requests)
					{
						m_Requests.Add(new KeyValuePair<string, NameValueCollection>(request, form));
					}
					byte[] body = System.Text.Encoding.UTF8.GetBytes(reply ?? string.Empty);
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			}
			catch (Exception)
			{
				// closed, also in the middle of a request
			}
		}) { IsBackground = true }.Start();
	}

	// The reply line the scripted server gives to each Request.
	protected void Reply(string Request, string Command, params object[] Tokens)
	{
		lock (m_Replies)
		{
			m_Replies[Request] = Line(Command, Tokens);
		}
	}

	// The requests the scripted server has had, each as "Name:a0,a1,...".
	protected List<string> Requests()
	{
		lock (m_Requests)
		{
			return m_Requests.ConvertAll(r => r.Key);
		}
	}

	// The fields of the last request of that name.
	protected NameValueCollection Request(string Name)
	{
		lock (m_Requests)
		{
			return m_Requests.FindLast(r => r.Key.StartsWith(Name + ":")).Value;
		}
	}
}
