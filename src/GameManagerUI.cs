using UnityEngine;
using System.Collections;

/// <summary>
/// UI mode game manager: logs in to the game server, loads the lobby and runs each play session.
/// StartLoading runs again after logout, withdrawal, re-login and a language change.
/// </summary>
public class GameManagerUI : GameManager
{
	/// <summary>
	/// The four things the lobby waits for before the main page opens.
	/// </summary>
	public enum GameLoadingCheckInfo
	{
		eMyInfo = 0,
		eGameInfo,
		eGameRecord,
		eDragItem,
		eMax,
	}

	bool[] m_GameLoadingCheckInfo = new bool[(int)GameLoadingCheckInfo.eMax];

	bool m_InitDataComplete = false;		// 테이블, 매니저 생성 완료
	bool m_LoadInitUI = false;				// 로비 UI 생성 완료
	bool m_CheckGameServiceStatus = false;	// 서버 상태 응답
	bool m_UserSNCheck = false;				// 유저 SN 응답
	bool m_GameLoginFail = false;			// 로그인 실패

	public bool m_SelectLanguage = false;	// 첫 실행 언어 선택 완료

	HeartCountTimer m_HeartTimer;
	PVPTicketTimer m_PVPTicketTimer;

	void Awake()
	{
		base.Awake();
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		DataManager.Instance().Update();
		DataManager.Instance().CheckDataRefresh();

		// A logout whose caller does not start the loading again: it runs here, as a new guest.
		if(GameScript.Logout)
		{
			DataManager.Instance().m_MyUserInfo.SetUserSN(0);
			GameScript.StartGameLoading();
		}
	}

	public override void Init()
	{
		Debug.Log("GameManagerUI.Init");

		// Requests are dropped until the processor is initialized.
		CSDataProcessor.Instance().Initialize();

		m_HeartTimer = gameObject.AddComponent<HeartCountTimer>();
		m_PVPTicketTimer = gameObject.AddComponent<PVPTicketTimer>();

		ObjectManagerScript.CreateUIManager();
		StartCoroutine(CreateInitData());

		base.Init();
	}

	IEnumerator CreateInitData()
	{
		yield return StartCoroutine(ObjectManagerScript.CreateInitData(true));

		LocalizationTable localization = ObjectManagerScript.BRARIVELStringTable.GetComponent<LocalizationTable>();
		localization.Load();
		localization.InsertLocalizationList();

		m_InitDataComplete = true;
		Debug.Log("GameManagerUI: tables and managers ready");
	}

	public override IEnumerator StartLoading()
	{
		// This run answers the logout before it; a later logout may run again.
		GameScript.Logout = false;

		Debug.Log("GameManagerUI.StartLoading: waiting for tables and managers");
		while(m_InitDataComplete == false)
		{
			yield return null;
		}
		GetComponent<StoryManager>().LoadStoryData();

		for(int i = 0; i < m_GameLoadingCheckInfo.Length; i++)
		{
			m_GameLoadingCheckInfo[i] = false;
		}
		m_CheckGameServiceStatus = false;
		m_UserSNCheck = false;
		m_GameLoginFail = false;

		Debug.Log("GameManagerUI.StartLoading: login page");
		UIManager uiManager = ObjectManagerScript.UIManagerScript;
		uiManager.SetInitLogin();

		// The lobby UI is built once; later logins reuse it.
		if(m_LoadInitUI == false)
		{
			yield return StartCoroutine(uiManager.LoadInitPopupUI());
			yield return StartCoroutine(uiManager.LoadInitMainUI());
			m_LoadInitUI = true;
		}
		uiManager.LoadDragItem();

		// 서버 상태 체크
		Debug.Log("GameManagerUI.StartLoading: service check");
		CSDataProcessor.Instance().RequestInitGameServiceCheck(GetComponent<GameConfig>().m_GameVer);
		while(m_CheckGameServiceStatus == false)
		{
			yield return null;
		}

		GameServiceInfo.ServiceInfo info = DataManager.Instance().m_ServiceInfo.GetServiceInfo();
		if(info.Status != 0)
		{
			// 서버 점검, 장애
			uiManager.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25197) + LocalizationTable.GetLocalizationText(25198, 0, info.StartTime, info.EndTime), new UIEHPopupBasic01.delegateResult(OnGameEnd), true);
			yield break;
		}
		if(info.VersionCheck != 0)
		{
			// 업데이트 필요
			uiManager.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), info.Comment, new UIEHPopupBasic01.delegateResult(OnGameUpdate), true);
			yield break;
		}

		// 약관 동의
		if(DataManager.Instance().m_MyGameOption.m_GameOption.m_AgreeTerms == false)
		{
			uiManager.EventHandlerLoadingScript.ChangeLoadingState(UIEventHandlerLoading.ELoadingStatus.eLoading_AccessTerms, 0, 0, 0, 0);
			while(DataManager.Instance().m_MyGameOption.m_GameOption.m_AgreeTerms == false)
			{
				yield return null;
			}
			uiManager.EventHandlerLoadingScript.ChangeLoadingState(UIEventHandlerLoading.ELoadingStatus.eLoading_Login, 0, 0, 0, 0);
		}

		// 첫 실행 언어 선택
		if(DataManager.Instance().m_MyLocalData.m_Data.SelectLanguage == 0)
		{
			m_SelectLanguage = false;

			GameObject popup = Instantiate(Resources.Load("Prefabs/UI/Popup/Pop_SelectLanguage", typeof(GameObject))) as GameObject;
			popup.transform.parent = uiManager.m_PopupUI.transform.FindChild("Camera/Popup");
			popup.transform.localPosition = Vector3.zero;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<UIEHPopupSelectLanguage>().Initialize();

			while(m_SelectLanguage == false)
			{
				yield return null;
			}
		}

		Debug.Log("GameManagerUI.StartLoading: login");
		CSDataProcessor.Instance().RequestServiceCommonInfo();

		// 유저 SN 요청 (저장된 SN이 없으면 0)
		CSDataProcessor.Instance().RequestGetUserSN(DataManager.Instance().m_MyUserInfo.GetUserSN(), 1, GameScript.m_TimeZoneNum);
		while(m_UserSNCheck == false)
		{
			if(m_GameLoginFail)
			{
				yield break;
			}
			yield return null;
		}

		if(ObjectManagerScript.LoginManagerScript.GetFacebookAccessToken() != string.Empty)
		{
			yield return StartCoroutine(ObjectManagerScript.LoginManagerScript.LoginFacebookByAccessToken());
		}

		// Guest: the server allows it and no account is logged in.
		GameScript.GuestMode = DataManager.Instance().m_ServiceInfo.IsGuestModeEnable() && ObjectManagerScript.LoginManagerScript.IsLoginAnyOne() == false;

		Debug.Log("GameManagerUI.StartLoading: user " + DataManager.Instance().m_MyUserInfo.GetUserSN() + ", my info");
		GetComponent<NewTutorialManager>().LoadTutorialData();
		CSDataProcessor.Instance().RequestMyInfo();

		while(IsGameLoadingComplete() == false)
		{
			if(m_GameLoginFail)
			{
				yield break;
			}
			yield return null;
		}

		Debug.Log("GameManagerUI.StartLoading: main page");
		// On Android the first change only loads the plug-ins and returns.
		uiManager.ChangePage(UIManager.UIPageType.eUI_Page_Main);
		if(uiManager.GetIsInitPluginLoad() == false)
		{
			uiManager.SetIsInitPluginLoad(true);
			if(uiManager.GetCurrentPageType() != UIManager.UIPageType.eUI_Page_Main)
			{
				uiManager.ChangePage(UIManager.UIPageType.eUI_Page_Main);
			}
		}
		uiManager.ChangeInitLoadingDirect();

		GameScript.MainBGM_On();

		// 서버 이벤트 (상단 이벤트 버튼)
		CSDataProcessor.Instance().RequestGetServerEventInfo();
	}

	bool IsGameLoadingComplete()
	{
		for(int i = 0; i < m_GameLoadingCheckInfo.Length; i++)
		{
			if(m_GameLoadingCheckInfo[i] == false)
			{
				return false;
			}
		}
		return true;
	}

	#region Message
	public void SetGameLoadingCheckInfo(GameLoadingCheckInfo Info)
	{
		m_GameLoadingCheckInfo[(int)Info] = true;
	}

	public void SetCheckGameServiceStatus()
	{
		m_CheckGameServiceStatus = true;
	}

	public void SetGameLoginFail()
	{
		m_GameLoginFail = true;
	}

	/// <summary>
	/// Forced update: opens the store page.
	/// </summary>
	public void OnGameUpdate()
	{
		GameScript.OpenMarketURL();
	}

	void OnGameEnd()
	{
		GameScript.FinishApp();
	}

	/// <summary>
	/// Sent by the intro on first run: plays the in-game tutorial.
	/// </summary>
	public void BeginInGameTutorial()
	{
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_TUTORIAL;

		StartPlay();
	}
	#endregion

	#region Login
	public void SetUserSNCheckComplete(int RecvUserSN)
	{
		DataManager.Instance().m_MyUserInfo.SetUserSN(RecvUserSN);
		DataManager.Instance().m_MyGameOption.SetUserSN(RecvUserSN);
		DataManager.Instance().m_MyGameOption.SaveGameOption();

		m_UserSNCheck = true;
	}

	/// <summary>
	/// Back to the login state; the caller starts the loading again, or else Update does, as a new guest.
	/// </summary>
	public void Logout()
	{
		for(int i = 0; i < m_GameLoadingCheckInfo.Length; i++)
		{
			m_GameLoadingCheckInfo[i] = false;
		}
		m_CheckGameServiceStatus = false;
		m_UserSNCheck = false;

		ObjectManagerScript.UIManagerScript.SetInitLogin();
	}

	public void SetKakaoLoginState(bool State)
	{
	}
	#endregion

	#region Timer
	public HeartCountTimer GetHeartTimer()
	{
		return m_HeartTimer;
	}

	public void StartPVPTicketTimer()
	{
		m_PVPTicketTimer.Begin();
	}

	public PVPTicketTimer GetPVPTicketTimer()
	{
		return m_PVPTicketTimer;
	}
	#endregion

	#region GamePlay
	/// <summary>
	/// StartPlay 발동.
	/// </summary>
	public override void StartPlay()
	{
		StartCoroutine(StartGamePlay());
	}

	IEnumerator StartGamePlay()
	{
		GameScript.InGameStart = true;

		ObjectManagerScript.UIManagerScript.ChangePage(UIManager.UIPageType.eUI_Page_GameLoading);

		yield return StartCoroutine(ObjectManagerScript.CreateGamePlayData(true));

		ObjectManagerScript.InitGamePlayObject();

		ObjectManagerScript.PlayerScript.m_Enable = true;
		ObjectManagerScript.PlayerScript.StartParachuteLanding(GameScript.m_ParachuteStart);

		ObjectManagerScript.StageManagerScript.InitStage();
		if (ObjectManagerScript.StageManagerScript_Berserker != null)
			ObjectManagerScript.StageManagerScript_Berserker.InitStage_Berserker();

		ObjectManagerScript.UIManagerScript.ChangePage(UIManager.UIPageType.eUI_Page_InGame);
		ObjectManagerScript.UIManagerScript.DisableLoadingUIBG();

		ObjectManagerScript.RoundManagerScript.StartRound();
	}

	/// <summary>
	/// EndPlay 발동.
	/// </summary>
	public override void EndPlay()
	{
		GameScript.InGameStart = false;

		ObjectManagerScript.DestroyGamePlayData();

		UIManager uiManager = ObjectManagerScript.UIManagerScript;
		uiManager.UnLoadInGameUI();

		uiManager.ChangePage(UIManager.UIPageType.eUI_Page_Main);
		StartCoroutine(uiManager.ReLoadMainUIReady());

		GameScript.MainBGM_On();
	}
	#endregion
}
