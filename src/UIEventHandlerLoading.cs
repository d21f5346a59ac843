using UnityEngine;

/// <summary>
/// Loading screen handler on UI_Root/Loading/Camera/Loading: the login state, the terms agreement,
/// the game loading gauge, and the local pushes for gold, hearts and the host hunt.
/// </summary>
public class UIEventHandlerLoading : UIEventHandler
{
	public enum ELoadingStatus
	{
		eLoading_Login = 0,			// 로그인 중
		eLoading_Login2,		// 탈퇴 후 새로 시작
		eLoading_AccessTerms,	// 약관 동의
	}

	// 로컬 푸시 키
	const int LOCAL_PUSH_GOLD	= 1;
	const int LOCAL_PUSH_HEART	= 2;
	const int LOCAL_PUSH_HOST	= 3;

	public int				m_Depth;

	public UISlider			m_LoadingGage;		// 게임 로딩 게이지
	public GameObject		m_AccessTerms;		// 약관 (UIDragAccessTerm)
	public GameObject		m_Agree1Check;
	public GameObject		m_Agree2Check;

	public bool				m_ShowStartPopup = false;
	public bool				m_AfterIngameTutorial = false;

	bool					m_Agree1 = false;
	bool					m_Agree2 = false;
	double					m_HostPushTime = 0;

	protected override void Awake()
	{
		base.Awake();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	public override void Initialize()
	{
		base.Initialize();

		m_Depth = gameObject.GetComponent<UIPanel>().depth;

		Clean();
	}

	public void LoadingGage(int Percent)
	{
		m_LoadingGage.sliderValue = Percent / 100.0f;
	}

	/// <summary>
	/// The game loading page opens: the gauge starts from zero.
	/// </summary>
	public void StartGameLoading()
	{
		m_LoadingGage.gameObject.SetActive(true);
		LoadingGage(0);
	}

	public void Clean()
	{
		m_LoadingGage.gameObject.SetActive(false);
		m_AccessTerms.SetActive(false);
	}

	public void ChangeLoadingState(ELoadingStatus Status, int Value1, int Value2, int Value3, int Value4)
	{
		m_LoadingGage.gameObject.SetActive(false);
		m_AccessTerms.SetActive(false);

		if(Status == ELoadingStatus.eLoading_AccessTerms)
		{
			m_Agree1 = false;
			m_Agree2 = false;
			m_Agree1Check.SetActive(false);
			m_Agree2Check.SetActive(false);

			m_AccessTerms.SetActive(true);
			m_AccessTerms.GetComponent<UIDragAccessTerm>().Init();
		}
		else if(Status == ELoadingStatus.eLoading_Login2)
		{
			// The account was withdrawn: start again as a new user.
			DataManager.Instance().m_MyUserInfo.SetUserSN(0);
			DataManager.Instance().m_MyGameOption.SetUserSN(0);
			DataManager.Instance().m_MyGameOption.m_GameOption.m_AgreeTerms = false;
			DataManager.Instance().m_MyGameOption.SaveGameOption();

			GameScript.StartGameLoading();
		}
	}

	#region AccessTerms
	public void On_Agree1()
	{
		m_Agree1 = true;
		m_Agree1Check.SetActive(true);
		CheckAgree();
	}

	public void On_Agree2()
	{
		m_Agree2 = true;
		m_Agree2Check.SetActive(true);
		CheckAgree();
	}

	void CheckAgree()
	{
		if(m_Agree1 && m_Agree2)
		{
			DataManager.Instance().m_MyGameOption.m_GameOption.m_AgreeTerms = true;
			DataManager.Instance().m_MyGameOption.SaveGameOption();

			m_AccessTerms.SetActive(false);
		}
	}
	#endregion

	/// <summary>
	/// Shown once per session from the lobby: the notices, whose close goes on to the rest; else the
	/// week reward or the login bonus.
	/// </summary>
	public void ShowStartPopup()
	{
		m_ShowStartPopup = true;

		if(DataManager.Instance().m_ServiceInfo.GetNoticeCount() > 0)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Notice(0);
		}
		else if(DataManager.Instance().m_MySurvivalRecord.IsWeekReward())
		{
			CSDataProcessor.Instance().RequestGetWeekRankReward();
		}
		else if(DataManager.Instance().m_MyRewardInfo.IsDayLoginBonus())
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_LoginBonus();
		}
	}

	/// <summary>
	/// After the first in-game tutorial the mission tutorial follows; true when it starts.
	/// </summary>
	public bool AfterIngameTutorial()
	{
		m_AfterIngameTutorial = true;

		NewTutorialManager TutorialManager = GameObject.Find("Game").GetComponent<NewTutorialManager>();
		if(TutorialManager.CheckTutorial(NewTutorialManager.TutorialType.EMission) == false)
		{
			TutorialManager.StartTutorial(NewTutorialManager.TutorialType.EMission, 0);
			return true;
		}
		return false;
	}

	#region LocalPush
	public void SetAllLocalPush()
	{
		SetGoldPush();
		SetHeartPush();
		SetHostPush();
	}

	public void CancelAllLocalPush()
	{
		GameScript.Cancel_LocalPush(LOCAL_PUSH_GOLD);
		GameScript.Cancel_LocalPush(LOCAL_PUSH_HEART);
		GameScript.Cancel_LocalPush(LOCAL_PUSH_HOST);
	}

	/// <summary>
	/// Pushes when the earliest gold box can be collected.
	/// </summary>
	public void SetGoldPush()
	{
		GameScript.Cancel_LocalPush(LOCAL_PUSH_GOLD);
		if(DataManager.Instance().m_MyUserInfo.IsPushEnable() == false)
			return;

		double CurrentTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		double NextTime = 0;
		foreach(MyMissionInfo.TakeCollectGoldInfo Info in DataManager.Instance().m_MyMissionInfo.m_TakeCollectGoldInfoList.Values)
		{
			if(Info.TakeCollectGoldTime > CurrentTime && (NextTime == 0 || Info.TakeCollectGoldTime < NextTime))
			{
				NextTime = Info.TakeCollectGoldTime;
			}
		}

		if(NextTime > 0)
		{
			GameScript.Send_LocalPush(LOCAL_PUSH_GOLD, LocalizationTable.GetLocalizationText(1002), "Gold is ready to collect.", (int)(NextTime - CurrentTime));
		}
	}

	/// <summary>
	/// Pushes when the heart box is full again.
	/// </summary>
	public void SetHeartPush()
	{
		GameScript.Cancel_LocalPush(LOCAL_PUSH_HEART);
		if(DataManager.Instance().m_MyUserInfo.IsPushEnable() == false)
			return;

		double RemainTime = GameScript.GetHeartTimer().GetMaxHeartRemainTime();
		if(RemainTime > 0)
		{
			GameScript.Send_LocalPush(LOCAL_PUSH_HEART, LocalizationTable.GetLocalizationText(1002), "Your hearts are full.", (int)RemainTime);
		}
	}

	public void SetHostPush(double PushTime)
	{
		m_HostPushTime = PushTime;
		SetHostPush();
	}

	/// <summary>
	/// Pushes when the next host hunt opens.
	/// </summary>
	public void SetHostPush()
	{
		GameScript.Cancel_LocalPush(LOCAL_PUSH_HOST);
		if(DataManager.Instance().m_MyUserInfo.IsPushEnable() == false || DataManager.Instance().m_MyUserInfo.IsHostPushEnable() == false)
			return;

		double CurrentTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		if(m_HostPushTime > CurrentTime)
		{
			GameScript.Send_LocalPush(LOCAL_PUSH_HOST, LocalizationTable.GetLocalizationText(1002), "The host hunt is open.", (int)(m_HostPushTime - CurrentTime));
		}
	}
	#endregion
}
