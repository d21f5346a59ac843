/*
 * Acts as the root component on the main game object. Awake builds the ObjectManager, initializes
 * DataManager, attaches either GameManagerUI or GameManagerQuick depending on m_UIMode, and adds
 * the time manager. Start then runs that manager's loading coroutine. Each frame it ticks
 * CSDataProcessor, sends an analytics heartbeat every 300 seconds, accumulates play time and turns
 * Escape into back navigation over popups, in-game pause and the quit dialog. The other public
 * methods are entry points for UI and plugin calls: logout, pause and resume, push registration,
 * market return, language switching, AdBrix events and hex-encoded AES string encryption.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using IgaworksUnityAOS;

public class Game2 : MonoBehaviour
{
	/// <summary>
	/// Chosen in the Inspector before Awake runs. When false, m_GameManager is a GameManagerQuick,
	/// and every method here that casts it to GameManagerUI would throw InvalidCastException.
	/// </summary>
	public bool m_UIMode;
	private bool m_IsBackKeyUse = false;
	private bool m_GuestMode = false;
	private GameManager m_GameManager;
	private ObjectManager m_ObjectManager;
	private bool m_InGameStart = false;
	private bool m_Logout = false;
	private GameObject m_VariablePool = null;
	public bool m_ParachuteStart = true;
	public bool SupportingFireTest = false;
	
	private bool m_RegIDSend = false;
	private string m_RegID;
	private bool tokenSent = false;

	public bool m_IsZombieShotCount;
	public bool m_UseDLC;

	/// <summary>
	/// Seconds since the last analytics heartbeat. Update resets it to zero after each send.
	/// </summary>
	private float m_GoogleAnalyticsSessionTimeCheck;
	protected Texture2D lastResponseTexture;
	/// <summary>
	/// Whole hours of the local UTC offset, set in Start. Any minutes part is dropped, so +5:30 is
	/// stored as 5.
	/// </summary>
	public int m_TimeZoneNum;
	public Texture2D m_DefaultTexture;
	/// <summary>
	/// Seconds of play since launch. Update stops adding once it reaches 7200, and FinishApp and
	/// GoToHome bucket this value.
	/// </summary>
	public float m_PlayTime;

	public bool m____________________________________________________;
	public bool m_PlayerTestHP_Mode;
	public bool m_NoTutorial_Mode;
	public bool m_FastClear_Mode;

	void Awake()
	{
		Application.targetFrameRate = 60;
		// Adds PluginTest only if it is missing, because later calls such as the exit dialog, the
		// market link and analytics fetch it with GetComponent.
		if (gameObject.GetComponent<PluginTest>() == null)
		{
			gameObject.AddComponent<PluginTest>();
		}

		if (Application.platform == RuntimePlatform.Android)
		{
			IgaworksUnityPluginAOS.InitPlugin();
			IgaworksUnityPluginAOS.Common.startApplication();
		}

		// GetObjectManager may already have created the manager lazily before Awake runs, so it is
		// only created here when still null.
		if(m_ObjectManager == null)
		{
			m_ObjectManager = new ObjectManager();
			m_ObjectManager.Initialize();
		}
		DataManager.Instance().Initialize();

		if(m_UIMode)
		{
			m_GameManager = gameObject.AddComponent<GameManagerUI>();
		}
		else
		{
			m_GameManager = gameObject.AddComponent<GameManagerQuick>();
		}
		// Init runs in the same frame the component is added. In GameManagerQuick it builds the UI
		// and the play objects that Start's loading coroutine later relies on.
		m_GameManager.Init();

		gameObject.AddComponent<GameTimeManager>();
		CreateVariablePool();

		if(SystemInfo.deviceType == DeviceType.Handheld)
		{
			Time.timeScale = 1f;
		}
	}

	public void CreateVariablePool()
	{
		// Guards against instantiating a second pool when this is called again.
		if(m_VariablePool == null)
		{
			m_VariablePool = Instantiate(Resources.Load("Prefabs/Manager/VariablePool", typeof(GameObject))) as GameObject;
		}
	}

	public void MainBGM_Volume(float Vol)
	{
		m_ObjectManager.SoundManagerScript.UIBGM_Volume(Vol);
	}

	public void MainBGM_On()
	{
		// Loads the lobby BGM clip before turning playback on. MainBGM_Off reverses the order,
		// stopping playback before unloading.
		m_ObjectManager.SoundManagerScript.Load_UIBGMSound();
		m_ObjectManager.SoundManagerScript.UIBGM_On();
	}

	public void MainBGM_Off()
	{
		m_ObjectManager.SoundManagerScript.UIBGM_Off();
		m_ObjectManager.SoundManagerScript.UnLoad_UIBGMSound();
	}

	// Use this for initialization
	void Start ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			IgaworksUnityPluginAOS.Common.startSession();
			IgaworksUnityPluginAOS.LiveOps.requestPopupResource();
		}
		
		System.TimeZone tZone = System.TimeZone.CurrentTimeZone;
        System.DateTime currentTime = System.DateTime.Now;
        System.DateTime LocalTime = tZone.ToLocalTime(currentTime);
        System.DateTime UTC = tZone.ToUniversalTime(currentTime);
	    // Uses only the Hours part of the offset; see m_TimeZoneNum.
	    m_TimeZoneNum = tZone.GetUtcOffset(System.DateTime.Now).Hours;

		// Runs after Awake has attached and initialized m_GameManager, so the coroutine belongs to
		// the chosen manager.
		StartGameLoading();
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_GoogleAnalyticsSessionTimeCheck += Time.deltaTime;
		// Every 300 seconds of frame time sends one heartbeat. The counter is reset to zero rather
		// than reduced, so any overshoot beyond 300 is discarded.
		if (m_GoogleAnalyticsSessionTimeCheck > 300)
		{
			SendAnalyticsTracker("Tracker", "HeartBeat", "");
			m_GoogleAnalyticsSessionTimeCheck = 0;
		}

   		CSDataProcessor.Instance().Update();
		ProcessKey();
		
		// Caps accumulation at about two hours. The last frame can push the value slightly past
		// 7200.
		if(m_PlayTime < 7200)
		{
			m_PlayTime += Time.deltaTime;
		}
	}
	
	void ProcessKey()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PressBackKey();
		}
	}
	
	public bool GuestMode
	{
		set
		{
			m_GuestMode = value;
		}
		get
		{
			return m_GuestMode;
		}
	}
	public bool InGameStart
	{
		set
		{
			m_InGameStart = value;
		}
		get
		{
			return m_InGameStart;
		}
	}
	public bool Logout
	{
		set
		{
			m_Logout = value;
		}
		get
		{
			return m_Logout;
		}
	}
	
	public void StartGameLoading()
	{
		// Runs the manager's loading sequence as a coroutine hosted on this component.
		StartCoroutine(m_GameManager.StartLoading());
	}
	public void StartGamePlay()
	{
		m_GameManager.StartPlay();
	}
	public void EndGamePlay()
	{
		m_GameManager.EndPlay();
	}

	public void SetUserSNCheckComplete(int RecvUserSN)
	{
		((GameManagerUI)m_GameManager).SetUserSNCheckComplete(RecvUserSN);
	}
	
	public void OnLogout()
	{
		m_ObjectManager.UIManagerScript.UIPopupManagerScript.CloseAllPopup();

		// Only walks back through screens when the main lobby is not already showing.
		if (m_ObjectManager.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMainRobby() == false)
		{
			// 로비가 아니면 로비 올을 때까지 닫기
			for (int i = 0; i < 30; i++)
			{
				m_ObjectManager.UIManagerScript.EventHandlerMainScript.OnCloseButton(false);

				if (m_ObjectManager.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMainRobby() == true)
					break; // 로비까지 왔으므로 탈출.
			}
		}

		// Logout 시 미션이 없도록 만든다.
		DataManager.Instance().m_MyMissionInfo.ClearRepatClearMissionInfo();
	
		// Resets survivor state and image data after the UI is back at the lobby, then finishes
		// with the manager-level logout.
		m_ObjectManager.SurvivorManagerScript.Reset();
		m_ObjectManager.ImageManagerScript.Loadout();
		
		LogoutComplete();
	}
	
	public void LogoutComplete()
	{
		// m_Logout makes the GameManagerUI logout run once. It stays true until something sets the
		// Logout property back to false.
		if(m_Logout == false)
		{
			((GameManagerUI)m_GameManager).Logout();
			m_Logout = true;
		}
	}
	
	public void Withdrawal()
	{
		CSDataProcessor.Instance().RequestWithdrawal();
	}
	
	public void WithdrawalSuccess()
	{
		((GameManagerUI)m_GameManager).Logout();
		m_ObjectManager.UIManagerScript.SetInitLogin2();
	}
	
	public void QuitApplication()
	{
		// Always asks PluginTest for the exit dialog. During a running round with time not frozen,
		// it also opens the in-game pause popup behind it.
		gameObject.GetComponent<PluginTest>().OpenExitDialog();
		
		if(m_UIMode)
		{
			if(m_InGameStart)
			{
				if(Time.timeScale != 0 && m_ObjectManager.RoundManagerScript.GetRoundStart() == true)
				{
					m_ObjectManager.UIManagerScript.UIPopupManagerScript.Open_InGamePause();
				}
			}
		}
	}
	
	#region TEST_FUNCTION
	public void Print(string msg)
	{
		m_ObjectManager.UIManagerScript.Print(msg);
	}
	public void FinishApp()
	{
		// Sends one AdBrix event for the first play-time bucket that matches. For example, 450
		// seconds is not below 300 but is below 600, so "Off_10_Min" is sent. At 3600 seconds or
		// more, no time event is sent.
		if(m_PlayTime < 300)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Off_5_Min");
		}
		else if(m_PlayTime < 600)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Off_10_Min");
		}
		else if(m_PlayTime < 1200)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Off_20_Min");
		}
		else if(m_PlayTime < 1800)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Off_30_Min");
		}
		else if(m_PlayTime < 3600)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Off_60_Min");
		}

		int MissionIndex = DataManager.Instance().m_MyMissionInfo.GetLastPlayMissionDetailIndex();
		// A last-played mission index of zero sends no mission event.
		if(MissionIndex != 0)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Off_Mission_" + MissionIndex.ToString());
		}
		// Ends the process at once after the events are handed to the plugin.
		Process.GetCurrentProcess().Kill();
	}
	public void CloseAdPopcornEventWindow()
	{
		CSDataProcessor.Instance().RequestGetWaterInfo();
	}
	public void SendAnalyticsTracker(string ActionName, string EventName, string ID)
	{
		if(Application.platform ==  RuntimePlatform.Android)
		{
			gameObject.GetComponent<PluginTest>().SendAnalyticsTracker(ActionName, EventName, ID);
		}
	}
	
	public IEnumerator DisplayFPS()
	{
		// Runs until the coroutine is stopped, refreshing the test FPS label once per second. It
		// needs a Fps_Gui component on this object.
		while(true)
		{
			if(m_ObjectManager.UIManagerScript && m_ObjectManager.UIManagerScript.EventHandlerTestScript)
			{
				m_ObjectManager.UIManagerScript.EventHandlerTestScript.PrintFPS(GetComponent<Fps_Gui>().lastFPS + " " + Screen.width + "/" + Screen.height + "/" + Screen.dpi + "/" + QualitySettings.GetQualityLevel() + "/" + Time.timeScale);
			}
			yield return new WaitForSeconds(1);
		}
	}
	#endregion
	public ObjectManager GetObjectManager()
	{
		// Creates the manager lazily, in the same way as Awake, so callers that run before Awake
		// still get an initialized instance.
		if(m_ObjectManager == null)
		{
			m_ObjectManager = new ObjectManager();
			m_ObjectManager.Initialize();
		}
		return m_ObjectManager;
	}
	public DataManager GetDataManager()
	{
		return DataManager.Instance();
	}

	void OpenIngameOptionPopup()
	{
		// Acts only on handheld devices in UI mode. In game, it opens the pause popup when a round
		// is running and time is not already frozen. Outside a game, it freezes time by setting
		// timeScale to 0.
		if(SystemInfo.deviceType == DeviceType.Handheld && m_UIMode)
		{
			if(m_InGameStart)
			{
				if(Time.timeScale != 0 && m_ObjectManager.RoundManagerScript.GetRoundStart() == true)
				{
					m_ObjectManager.UIManagerScript.UIPopupManagerScript.Open_InGamePause();
				}
			}
			else
			{
				Time.timeScale = 0f;
			}
		}
	}
	
	void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			IgaworksUnityPluginAOS.Common.endSession();

			NewTutorialManager SetNewTutorialManager = GameObject.Find("Game").GetComponent<NewTutorialManager>();
			// On pause, the tutorial is switched off only when one is active and its reward has
			// not been taken. On resume, any active tutorial is switched back on.
			if(SetNewTutorialManager.m_Tutorial && SetNewTutorialManager.m_Reward == false) {
				SetNewTutorialManager.SetTutorial(SetNewTutorialManager.m_Type, false);
			} 
		}
		else
		{
			IgaworksUnityPluginAOS.Common.startSession();
			IgaworksUnityPluginAOS.LiveOps.resume();

			NewTutorialManager SetNewTutorialManager = GameObject.Find("Game").GetComponent<NewTutorialManager>();
			if(SetNewTutorialManager.m_Tutorial) {
				SetNewTutorialManager.SetTutorial(SetNewTutorialManager.m_Type, true);
			} 
		}
		if(pause)
		{
			OpenIngameOptionPopup();
		}
		else
		{
			// On resume, restores timeScale to 1 outside a game. In a game, it restores it only
			// when no wave is running or the result popup is visible, so a running wave stays
			// frozen under the pause popup.
			if(SystemInfo.deviceType == DeviceType.Handheld && m_UIMode)
			{
				if(m_InGameStart)
				{
					if(m_ObjectManager.StageManagerScript.IsWaveRun() == false || m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeSelf == true)
					{
						Time.timeScale = 1;
					}
				}
				else
				{
					Time.timeScale = 1;
				}
			}
		}
	}
	
	void OnApplicationQuit()
	{
		NewTutorialManager SetNewTutorialManager = GameObject.Find("Game").GetComponent<NewTutorialManager>();
		if(SetNewTutorialManager.m_Tutorial && SetNewTutorialManager.m_Reward == false) {
			SetNewTutorialManager.SetTutorial(SetNewTutorialManager.m_Type, false);
		} 
	}

	public void SetGCMRegisterID(string RegisterID)
	{
		// Stores the registration ID and marks it as ready. CheckGCMRegID sends it to the server
		// only after this has been called, and only on handheld devices.
		m_RegIDSend = true;
		m_RegID = RegisterID;
	}

	public void CheckGCMRegID()
	{
		if(SystemInfo.deviceType == DeviceType.Handheld && m_RegIDSend == true)
		{
			CSDataProcessor.Instance().RequestGCMRegIDSend(m_RegID);
		}
	}
	
	public HeartCountTimer GetHeartTimer() { return((GameManagerUI)m_GameManager).GetHeartTimer(); }

	public void StartPVPTicketTimer() { ((GameManagerUI)m_GameManager).StartPVPTicketTimer(); }

	public PVPTicketTimer GetPVPTicketTimer() { return((GameManagerUI)m_GameManager).GetPVPTicketTimer(); }

	public GameTimeManager GetGameTimeManager()
	{
		return gameObject.GetComponent<GameTimeManager>();
	}
	
	/// <summary>
	/// Set by OpenMarketURL and consumed once by ReturnToGame, which then shows a popup and records
	/// the review via SetWriteReview(1).
	/// </summary>
	bool m_OpenMarketFlag = false;
	int AndroidAPILevel = 0;
	
	public bool m_TestGameMode_Dungeon = false;
	public bool m_TestGameMode_Defence = false;
	public bool m_TestGameMode_NewSurvival = false;
	public bool m_TestGameMode_PVP = false;
	public bool m_TestGameMode_Infinity = false;

	public void OpenMarketURL()
	{
		m_OpenMarketFlag = true;

		if(Application.platform == RuntimePlatform.Android)
		{
			GameObject.Find("Game").GetComponent<PluginTest>().OpenMarketURL();
		}

	}
	public void GoToHome()
	{
		if(m_PlayTime < 300)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Home_5_Min");
		}
		else if(m_PlayTime < 600)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Home_10_Min");
		}
		else if(m_PlayTime < 1200)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Home_20_Min");
		}
		else if(m_PlayTime < 1800)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Home_30_Min");
		}
		else if(m_PlayTime < 3600)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Home_60_Min");
		}
		int MissionIndex = DataManager.Instance().m_MyMissionInfo.GetLastPlayMissionDetailIndex();
		if(MissionIndex != 0)
		{
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Home_Mission_" + MissionIndex.ToString());
		}
		GameObject.Find("Game").GetComponent<Game2>().GetHeartTimer().GoToHome();
	}
	
	public void ReturnToGame()
	{
		// Requests common service info only after the product table exists.
		if(m_ObjectManager != null && m_ObjectManager.ProductTableScript != null)
		{
			CSDataProcessor.Instance().RequestServiceCommonInfo();
		}
		
		if(m_OpenMarketFlag)
		{
			m_OpenMarketFlag = false;
			m_ObjectManager.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25223, 0), null, false);
			DataManager.Instance().m_MyUserInfo.SetWriteReview(1);
		}
	}
	
	public void ReturnToGameAfterMarket()
	{
		
	}
	public void ReturnToAppByWebViewCancel()
	{
		((GameManagerUI)m_GameManager).SetKakaoLoginState(true);
	}
	public void CopyTextToClipboard()
	{
		if(SystemInfo.deviceType == DeviceType.Handheld && Application.platform ==  RuntimePlatform.Android)
		{
			GameObject.Find("Game").GetComponent<PluginTest>().CopyTextToClipboard(DataManager.Instance().m_MyUserInfo.GetUserID());
		}
	}
	public string m_ConnectLocale = "";
	public void GameConnectLocale(string Locale)
	{
		m_ConnectLocale = Locale;
	}
	
	public void OS_Version_String(string text)
	{
		// int.Parse throws FormatException if the text is not a plain integer. The parsed level is
		// also copied to UIDrawCall.
		AndroidAPILevel = int.Parse(text);
		UIDrawCall.m_APILevel = AndroidAPILevel;
	}
	
	public void OS_Version_Number(string text)
	{
		AndroidAPILevel = int.Parse(text);
		
		UIDrawCall.m_APILevel = AndroidAPILevel;
	}
	
	public void VersionUpdateCheck(string Result)
	{
	}
	public string m_iOSDocumentsPath = "";
	public void iOSGetDocumentsPath(string iOSDocumentsPath)
	{
		m_iOSDocumentsPath = iOSDocumentsPath;
	}
	
	public string FriendSelectorTitle = "";
	public string FriendSelectorMessage = "Derp"; 
	public string FriendSelectorFilters = "[\"app_users\"]";
	public string FriendSelectorData = "{}"; 
	public string FriendSelectorExcludeIds = ""; 
	public string FriendSelectorMax = "";
	
	public void ChangeLocalization(int Type)
	{
		// Types 0 to 5 select a language. Any other value keeps the current language but still
		// refreshes the labels below. Only English and Korean send an AdBrix event.
		if(Type == 0) 
		{ 
			Localization.language = "English"; 
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Language_ENG");
		}
		else if(Type == 1) 
		{
			Localization.language = "Korean"; 
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(AdBrixType.FirstTime, "Language_KOR");
		}
		else if(Type == 2) { Localization.language = "Spanish"; }
		else if(Type == 3) { Localization.language = "Japanese"; }
		else if(Type == 4) { Localization.language = "Simplified"; }
		else if(Type == 5) { Localization.language = "Traditional"; }

		// On Android, passes the exit dialog's question and button texts for the current language
		// to PluginTest.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Localization.language == "Korean") { GameObject.Find("Game").GetComponent<PluginTest>().SetGameEndStr("게임을 종료할까요?", "확인", "취소"); }
			if(Localization.language == "English") 
			{ 
				GameObject.Find("Game").GetComponent<PluginTest>().SetGameEndStr("Do you want to quit the game?", "Okay", "Cancel"); 
			}
			if(Localization.language == "Spanish") { GameObject.Find("Game").GetComponent<PluginTest>().SetGameEndStr("¿Quieres salir del juego?", "Vale", "Cancelar"); }
			if(Localization.language == "Japanese") { GameObject.Find("Game").GetComponent<PluginTest>().SetGameEndStr("ゲームを終了しますか ?", "OK", "キャンセル"); }
			if(Localization.language == "Traditional") { GameObject.Find("Game").GetComponent<PluginTest>().SetGameEndStr("您要離開這個遊戲嗎\u00A0?", "確認", "取消"); }
			if(Localization.language == "Simplified") { GameObject.Find("Game").GetComponent<PluginTest>().SetGameEndStr("您要离开这个游戏吗\u00A0?", "确认", "取消"); }
		}

		// GetComponentsInChildren skips inactive objects by default, so only labels active under
		// UI_Root are refreshed here. Labels without UILocalize, or whose key is not in the table,
		// keep their text.
		UILabel[] Labels = GameObject.Find("UI_Root").GetComponentsInChildren<UILabel>();
		for(int i = 0 ; i < Labels.Length ; i++)
		{
			if(Labels[i].gameObject.GetComponent<UILocalize>())
			{
				string temp = Labels[i].gameObject.GetComponent<UILocalize>().key;
				LocalizationTable.LocalizationInfo Temp = LocalizationTable.GetLocalizationString(temp);

				if(Temp != null)
				{
					if(Localization.language == "English") { Labels[i].text = Temp.English; }
					else if(Localization.language == "Korean") { Labels[i].text = Temp.Korean; }
					else if(Localization.language == "Spanish") { Labels[i].text = Temp.Spanish; }
					else if(Localization.language == "Japanese") { Labels[i].text = Temp.Japanese; }
					else if(Localization.language == "Simplified") { Labels[i].text = Temp.Simplified; }
					else if(Localization.language == "Traditional") { Labels[i].text = Temp.Traditional; }
				}
			}
		}
	}

	public bool SetEventWebLink = false;
	
	/// <summary>
	/// Handles Back or Escape by priority. It does nothing during the new tutorial. It opens the
	/// quit dialog on Android at the lobby when no popup is open and no Player exists. It ignores
	/// the key while the result popup shows. During play, it toggles the in-game pause. Otherwise
	/// it closes the top popup, or steps back a screen when no popup is open.
	/// </summary>
	public void PressBackKey()
	{
		//뉴튜토리얼 중에는 disable
		if(GameObject.Find("NewTutorial(Clone)") != null && GameObject.Find("NewTutorial(Clone)").activeSelf == true)
		{
			return;
		}

		if(m_ObjectManager.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetIsMainRobby() && 
			m_ObjectManager.UIManagerScript.UIPopupManagerScript.GetOpenPopupCount() == 0 &&
			GameObject.Find("Player") == null)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				QuitApplication();
			}
		}
		else
		{
			if(m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_GameResult != null && m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeSelf)
			{
			}
			else
			{
				if(GameObject.Find("Player"))
				{
					// Back is ignored while the GameLoading object exists or the player object is
					// inactive.
					if(GameObject.Find("GameLoading") == null)
					{
						if(GameObject.Find("Player").activeSelf)
						{
							// When the player flags its own pause window as open, the key is
							// ignored. Otherwise the key opens the pause popup, or closes it if it
							// is already showing.
							if( m_ObjectManager.PlayerScript.m_OnIngamePauseWindow)
							{
								
							}
							else if(m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_InGamePause.activeSelf == false)
							{
								//게임중 뒤로 1이면 인게임 설정팝업
								m_ObjectManager.UIManagerScript.UIPopupManagerScript.Open_InGamePause();
							}
							else
							{
								m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_InGamePause.GetComponent<UIEHPopupInGamePause>().OnClose();
							}
							
						}
					}
				}
				else
				{
					if(m_ObjectManager.UIManagerScript.UIPopupManagerScript.GetOpenPopupCount() > 0)
					{
						List<UnityEngine.GameObject> ActivePopup = m_ObjectManager.UIManagerScript.UIPopupManagerScript.GetOpenPopupList();

						// Any active wait-loading popup in the open list blocks the back key
						// entirely.
						for(int i = 0; i < ActivePopup.Count; i++)
						{
							if(ActivePopup[i] == m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_WaitLoading && ActivePopup[i].activeSelf)
							{
								return;
							}
						}

						if(ActivePopup != null)
						{
							if(ActivePopup.Count > 0)
							{
								// The last entry in the open list is treated as the top popup. The
								// web exit popup closes through its own handler, and the login
								// popup is left open once it reaches its end state.
								if(ActivePopup[ActivePopup.Count - 1] == m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_WebExitButton)
								{
									if(ActivePopup[ActivePopup.Count - 1].GetComponent<UIEHPopupWebExitButton>() != null)
									{
										ActivePopup[ActivePopup.Count - 1].GetComponent<UIEHPopupWebExitButton>().On_CloseEventWeb();
									}
								}
								else if (ActivePopup[ActivePopup.Count - 1] == m_ObjectManager.UIManagerScript.UIPopupManagerScript.Pop_Login &&
									ActivePopup[ActivePopup.Count - 1].GetComponent<UIEHPopupLogin>() != null)
								{
									if(ActivePopup[ActivePopup.Count - 1].GetComponent<UIEHPopupLogin>().GetCurrentState() == (int)UIEHPopupLogin.UIPopupLoginState.E_LOGIN_STATE_END)
									{
									}
									else
									{
										m_ObjectManager.UIManagerScript.UIPopupManagerScript.ClosePopup(ActivePopup[ActivePopup.Count - 1], true, false);
									}
								}
								else
								{
									m_ObjectManager.UIManagerScript.UIPopupManagerScript.ClosePopup(ActivePopup[ActivePopup.Count - 1], true, false);
								}
							}
						}
					}
					else
					{
						// With no popup open, steps back one screen through the main event
						// handler.
						m_ObjectManager.UIManagerScript.EventHandlerMainScript.OnCloseButton(true);
					}
				}
			}
		}
	}

	public void SendAdBrix2(AdBrixType Type, string Str)
	{
		// Maps each AdBrixType to its plugin call: first-time experience, retention, or purchase.
		// The string is passed through unchanged.
		if(Type == AdBrixType.FirstTime)
		{
			IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(Str);
		}
		else if(Type == AdBrixType.Accumulation)
		{
			IgaworksUnityPluginAOS.Adbrix.retention(Str);
		}
		else if(Type == AdBrixType.Buy)
		{
			IgaworksUnityPluginAOS.Adbrix.buy(Str);
		}
	}

	public enum AdBrixType
	{
		FirstTime	= 0,
		Accumulation= 1,
		Buy			= 2,
	}
	
	public GameManagerUI GetGameManagerUI() { return ((GameManagerUI)m_GameManager); }
	
	public void Send_LocalPush(int Key, string Title, string Msg, int DelayTime)
	{
		// Schedules a local push with DelayTime, Msg and Key. The same Key is what
		// Cancel_LocalPush passes to cancel it.
		IgaworksUnityPluginAOS.LiveOps.setNormalClientPushEvent(DelayTime, Msg, Key, true);
	}
	
	public void Cancel_LocalPush(int Key)
	{
		IgaworksUnityPluginAOS.LiveOps.cancelClientPushEvent(Key);
	}
	
	public string Encrypt(string key, string toEncrypt)
	{
		// The UTF-8 bytes of key become the AES key, so RijndaelManaged accepts the key only if it
		// encodes to 16, 24 or 32 bytes.
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

		var rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		// ECB mode uses no IV, so the same key and text always give the same output. PKCS7 pads up
		// to a whole 16-byte block.
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
    
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		
		// A 5-byte text pads to 16 bytes and yields 32 hex characters. A 16-byte text gains a full
		// padding block, giving 32 bytes and 64 characters.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		StringBuilder strBuilder = new StringBuilder (resultArray.Length + 2);

		foreach (byte i in resultArray) {
			// Writes each byte as two lowercase hex digits, the format HexToByte reads back.
			strBuilder.AppendFormat ("{0:x2}", i);
		}

		return strBuilder.ToString ();
	}

	private byte[] HexToByte (string hexString)
	{
		// Reads two characters per byte, so "0aff" gives {0x0a, 0xff}. With an odd length the
		// final character is ignored.
		byte[] returnBytes = new byte[hexString.Length / 2];
		for (int i = 0; i < returnBytes.Length; i++)
			returnBytes [i] = System.Convert.ToByte (hexString.Substring (i * 2, 2), 16);
		return returnBytes;
	}

	public string Decrypt(string key, string toDecrypt)
	{
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
		// Expects the hex form produced by Encrypt. Decryption with a different key normally fails
		// the PKCS7 padding check and throws CryptographicException.
		byte[] toDecryptArray = HexToByte(toDecrypt);

		var rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
    
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
		
		return UTF8Encoding.UTF8.GetString(resultArray);
	}
}
