/*
 * Drives the adventure menu's three mode buttons (defence, host, survival) and the host-mode
 * countdown label. Open and the On_ button handlers check the same mission states: a Complete
 * state unlocks a mode, and survival also needs m_LoginSuccess_AcheieveID. An unlocked press sets
 * m_GameMode and switches the world map; a locked press opens a popup with the unlock requirement.
 * SetHostRemainTime stamps the game time and starts the CurrentHostRemainTime coroutine. The
 * coroutine then counts down the shared m_HostRemainTime field once a second, and
 * UpdateHostReaminTime corrects the field by the elapsed time before restarting it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 모험모드
/// </summary>
public class UIEHMainAdventure : UIEventHandler {

	public GameObject m_DefenceMode;
	public GameObject m_HostMode;
	public GameObject m_SurvivalMode;

	/// <summary>
	/// Scratch fields for SetDungeonRemainTime; they hold only the most recently formatted parts.
	/// </summary>
	private int m_Hour;
	private int m_Min;
	private int m_Second;
	private string m_Hour_String;
	private string m_Min_String;
	private string m_Second_String;

	/// <summary>
	/// Written by SetDungeonRemainTime, but assigned only in SetHostRemainTime and
	/// UpdateHostReaminTime, so one of those must run before any formatting.
	/// </summary>
	private UILabel m_HostRemainTimeLabel;
	/// <summary>
	/// Game-time stamp of the last countdown change; UpdateHostReaminTime subtracts it from the
	/// current time.
	/// </summary>
	private double m_HostRemainTimeCheckTime;
	private double m_HostRemainTime;

	void Start()
	{

	}

	void Update()
	{

	}
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public override void Open()
	{
		//디펜스모드 Lock 여부
		MyMissionInfo.MissionProcessState m = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1, 1, 4, 1);
		if(m == MyMissionInfo.MissionProcessState.Complete)
		{
			m_DefenceMode.transform.FindChild("Lock").gameObject.SetActive(false);
		}
		else
		{
			m_DefenceMode.transform.FindChild("Lock").gameObject.SetActive(true);
		}

		//방장모드 Lock 여부
		m = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1, 1, 7, 1);
		if(m == MyMissionInfo.MissionProcessState.Complete)
		{
			m_HostMode.transform.FindChild("Lock").gameObject.SetActive(false);
		}
		else
		{
			m_HostMode.transform.FindChild("Lock").gameObject.SetActive(true);
		}
		
		//서바이벌 모드 Lock 여부
		m = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1, 1, 9, 1);
		if((m == MyMissionInfo.MissionProcessState.Complete)&&(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID))
		{
			m_SurvivalMode.transform.FindChild("Lock").gameObject.SetActive(false);
		}
		else
		{
			m_SurvivalMode.transform.FindChild("Lock").gameObject.SetActive(true);
		}
	}

	IEnumerator LoadUI()
	{
		// 한번만 로드할것
		if(!m_LoadUI)
		{
			m_PopupManger.Open_WaitLoading(3, false);
			yield return new WaitForSeconds(0.1f);
			m_PopupManger.Close_WaitLoading(false);

			m_LoadUI = true;
		}
		yield return new WaitForSeconds(0.1f);
	}

	public override void Close()
	{
		ObjectManagerScript.UIManagerScript.Show_UI_3DCharacter(false);
		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(false);
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	public string SetDungeonRemainTime(double remainTime)
	{
		// Negative input is clamped so the label reads 00:00:00 instead of negative parts.
		if(remainTime < 0f)
			remainTime = 0f;

		// Example: 3725.4 gives hour 1, then 125.4 / 60 gives min 2, and 125.4 % 60 gives second
		// 5, producing "01:02:05". Hours of 100 or more print all their digits.
		m_Hour = (int)(remainTime/3600f);
		m_Min = (int)((remainTime%3600f)/60f);
		m_Second = (int)((remainTime%3600f)%60f);
		
		if(m_Hour < 10)
		{
			m_Hour_String = "0" + m_Hour.ToString();
		}
		else
		{
			m_Hour_String = m_Hour.ToString();
		}
		
		if(m_Min < 10)
		{
			m_Min_String = "0" + m_Min.ToString();
		}
		else
		{
			m_Min_String = m_Min.ToString();
		}
		
		if(m_Second < 10)
		{
			m_Second_String = "0" + m_Second.ToString();
		}
		else
		{
			m_Second_String = m_Second.ToString();
		}
		// Writes the label as a side effect as well as returning the text, so callers that assign
		// the result to the same label set it twice.
		m_HostRemainTimeLabel.text = m_Hour_String + ":" + m_Min_String + ":" + m_Second_String;
		
		return m_Hour_String + ":" + m_Min_String + ":" + m_Second_String;
	}

	public void SetHostRemainTime(double RemainTime)
	{
		m_HostRemainTime = RemainTime;
		// Stamps the current game time so a later UpdateHostReaminTime can subtract only the time
		// since this moment.
		m_HostRemainTimeCheckTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		m_HostRemainTimeLabel = m_HostMode.transform.FindChild("Box/Label_Number").GetComponent<UILabel>();
		m_HostRemainTimeLabel.text = SetDungeonRemainTime(RemainTime);
		if (DataManager.Instance().m_MyGameInfo.m_DungeonPay)
		{
			m_HostMode.transform.FindChild("Box/Text").GetComponent<UILabel>().text = string.Empty;
		}
		else
		{
			m_HostMode.transform.FindChild("Box/Text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25353);
		}
		// Stopping by name before starting keeps a single countdown running; the string used in
		// StopCoroutine and StartCoroutine has to match.
		StopCoroutine("CurrentHostRemainTime");
		StartCoroutine("CurrentHostRemainTime", m_HostRemainTime);
	}

	public void UpdateHostReaminTime()
	{
		// Subtracts the elapsed game time: remain 600, stamp 100, now 130 gives 570, and the stamp
		// moves to 130. The coroutine also restamps on every tick, so this corrects only the time
		// since its last tick.
		double RemainTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game) - m_HostRemainTimeCheckTime;
		m_HostRemainTime = m_HostRemainTime - RemainTime;
		m_HostRemainTimeCheckTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		m_HostRemainTimeLabel = m_HostMode.transform.FindChild("Box/Label_Number").GetComponent<UILabel>();
		m_HostRemainTimeLabel.text = SetDungeonRemainTime(m_HostRemainTime);
		if (DataManager.Instance().m_MyGameInfo.m_DungeonPay)
		{
			m_HostMode.transform.FindChild("Box/Text").GetComponent<UILabel>().text = string.Empty;
		}
		else
		{
			m_HostMode.transform.FindChild("Box/Text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25353);
		}
		StopCoroutine("CurrentHostRemainTime");
		StartCoroutine("CurrentHostRemainTime", m_HostRemainTime);
	}

	public double GetHostRemainTime()
	{
		return m_HostRemainTime; 
	}
	
	IEnumerator CurrentHostRemainTime(double RemainTime)
	{
		// Reads and decrements the shared field, not its argument, so a value set by
		// UpdateHostReaminTime carries on. Once the field drops below 0 the loop exits and stores
		// 0.
		while(m_HostRemainTime >= 0f)
		{
			yield return new WaitForSeconds(1.0f);
			m_HostRemainTime--;
			m_HostRemainTimeCheckTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
			m_HostRemainTimeLabel.text = SetDungeonRemainTime(m_HostRemainTime);
		}
		m_HostRemainTime = 0f;
	}

	// 방장모드
	public void On_HostMode()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		// An unlocked press sets dungeon mode, switches the map and passes the current countdown
		// to the map script. A locked press shows the unlock popup with the arguments "1" and "7".
		MyMissionInfo.MissionProcessState m = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1, 1, 7, 1);
		if(m == MyMissionInfo.MissionProcessState.Complete)
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DUNGEON;	
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ChangeHostWorldMap();
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetHostRemainTime(GetHostRemainTime());
		}
		else
		{
			//해금조건 팝업
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(2018), LocalizationTable.GetLocalizationText(5454, 0, new string[] { "1", "7" }));
		}
	}

	// 디펜스모드
	public void On_DefenceMode()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		// Same gate as host mode, on mission (1, 1, 4, 1) and with "1" and "4" in the popup.
		MyMissionInfo.MissionProcessState m = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1, 1, 4, 1);
		if(m == MyMissionInfo.MissionProcessState.Complete)
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;	
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ChangeDefenceWorldMap();
		}
		else
		{
			//해금조건 팝업
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(2018), LocalizationTable.GetLocalizationText(5454, 0, new string[] { "1", "4" }));
		}
	}
	
	// 서바이벌모드
	public void On_SurvivalMode()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		MyMissionInfo.MissionProcessState m = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(1, 1, 9, 1);
		if(m == MyMissionInfo.MissionProcessState.Complete)
		{
			// Survival also needs m_LoginSuccess_AcheieveID; without it the popup offers
			// AcheiveLogin, which calls GooglePlayLogin.
			if(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID)
			{
				DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_SURVIVAL;	
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ChangeSurvivalWorldMap();	

				int ScoreNum = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(1,1,9,1);
				
				// The survival tutorial starts only when the mission's detail score is above 0 and
				// CheckTutorial returns false.
				if(ScoreNum > 0)
				{
					if(GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.ESurvival)
					   == false)
					{
						GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.ESurvival, 0, false);
					}
				}
			}
			else
			{
				m_PopupManger.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(5058), AcheiveLogin, null, "취소", "확인");
			}
		}
		else
		{
			//해금조건 팝업
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(2018), LocalizationTable.GetLocalizationText(5454, 0, new string[] { "1", "9" }));
		}
	}
	private void AcheiveLogin()
	{
		GameObject.Find("Game").GetComponent<GameAchievementManager>().GooglePlayLogin();
	}
}
