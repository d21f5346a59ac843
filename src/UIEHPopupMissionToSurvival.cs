/*
 * Popup with two modes, chosen by SetType before Open. Type 0 shows a mission condition with the
 * score from SetSurvivalScore; type 1 shows a round unlock notice with the number taken from the
 * survival record. Yes closes the popup, runs the delegate given to SetDelegate, and in type 1
 * also opens game start readiness for survival mode. Any other type leaves both sections as they
 * were.
 */
using UnityEngine;

public class UIEHPopupMissionToSurvival : UIEventHandler
{
	public delegate void delegateResult();
	private delegateResult okResult;
	private delegateResult cancelResult;

	private int m_Score;

	private int m_Type;

	public UIEHPopupMissionToSurvival()
	{
	}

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
	}


	public void SetType(int Type)
	{
		m_Type = Type;
	}

	public override void Open()
	{
		if(m_Type == 0)
		{
			this.transform.Find("Base/MissionCondition").gameObject.SetActive(true);
			this.transform.Find("Base/RoundUnlock").gameObject.SetActive(false);

			this.transform.Find("Base/MissionCondition/Label_Score").gameObject.GetComponent<UILabel>().text = m_Score.ToString();
		}
		else if(m_Type == 1)
		{
			this.transform.Find("Base/MissionCondition").gameObject.SetActive(false);
			this.transform.Find("Base/RoundUnlock").gameObject.SetActive(true);

			int RoundUnlockNotice = DataManager.Instance().m_MySurvivalRecord.GetRoundUnlockNotice();
			// The round unlock number is passed as the single format argument of the localized
			// text.
			this.transform.Find("Base/RoundUnlock/Label_Content2").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25117, 0, new string[]{RoundUnlockNotice.ToString()});
		}
	}

	public override void Close()
	{
	}

	public void SetSurvivalScore(int Score)
	{
		m_Score = Score;
	}

	public void SetDelegate(delegateResult result)
	{
		okResult = result;	//	팝업 Yes , No 버튼의 대리자 함수
	}

	public void SetIcon(int Type)
	{
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_PopupManger.ClosePopup(this.gameObject, true, false);

		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs cancelResult only if it is set; SetDelegate sets only okResult.
	/// </summary>
	public void On_No()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_PopupManger.ClosePopup(this.gameObject, true, false);

		this.gameObject.SetActive(false);

		if(cancelResult != null)
		{
			cancelResult();
		}
	}

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_PopupManger.ClosePopup(this.gameObject, true, false);

		this.gameObject.SetActive(false);

		// The delegate runs after the popup is closed and deactivated, and before the type 1 jump
		// to survival.
		if(okResult != null)
		{
			okResult();	//	Yes 버튼 누를 시 OK
		}

		if(m_Type == 1)
		{
			GotoSurvival();
		}
	}


	public override void Process_Packet(RecvPacket packet)
	{
	}


	/// <summary>
	/// Passing true hides the close icon, and false shows it again.
	/// </summary>
	public void SetInvisibleClose(bool InvisibleClose)
	{
		if(InvisibleClose)
		{
			this.transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
		}
		else
		{
			this.transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
		}
	}

	public void GotoSurvival()
	{
		m_EventHandlerMain.Open_GameStartReady(CommonDefine.EGameMode.GAME_MODE_SURVIVAL, 0);
	}
}
