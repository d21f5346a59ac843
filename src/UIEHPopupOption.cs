/*
 * Runs an options popup with four tabbed panels: option toggles, game info, account logins and
 * language choice. Open fills the UILabel, UISlider and icon objects from the saved game option,
 * the user info and the login manager's flags. Most toggle handlers only swap paired On/Off icon
 * and font objects, and those active states are the pending settings. ApplyOption, reached from
 * On_Yes and SelectLanguage, reads the icons, m_IsBGM, m_IsEffectSound and m_Language back into
 * the option data, saves it and reapplies volume. The sound, push and host alarm toggles and every
 * login handler act at once instead.
 */
using UnityEngine;

/// <summary>
/// Overrides the UIEventHandler lifecycle (Awake, Initialize, Open, Close, SetOpenDepth,
/// Process_Packet). m_DataManager and m_PopupManger are not declared here, so they are inherited
/// and must be set before Open or ApplyOption runs.
/// </summary>
public class UIEHPopupOption : UIEventHandler
{
	/// <summary>
	/// Mirrors whether background music is on. SetOptionInfo sets it from the saved value and
	/// OnSoundBGSliderChange sets it on each toggle; ApplyOption turns it into a stored 1 or 0.
	/// </summary>
	private bool m_IsBGM;

	/// <summary>
	/// Same role as m_IsBGM for effect sounds: set in SetOptionInfo and OnSoundEffectSliderChange,
	/// read by ApplyOption to store 1 or 0.
	/// </summary>
	private bool m_IsEffectSound;

	private bool m_OnRelease;

	private Vector3 m_MousePos;

	/// <summary>
	/// Pending language index: 0 English, 1 Korean, 2 Spanish, 3 Japanese, 4 Simplified, 5
	/// Traditional, matching the names Start compares against Localization.language. While a
	/// confirmation popup is open it can differ from the active language, and ApplyOption writes it
	/// into the saved option.
	/// </summary>
	private int m_Language;

	/// <summary>
	/// The four tab panels. Each On_Select_* method activates exactly one of them and switches the
	/// matching tab's On_tab and Off_tab objects.
	/// </summary>
	public GameObject m_Panel_Option;

	public GameObject m_Panel_GameOption;

	public GameObject m_Panel_Account;

	public GameObject m_Panel_Language;

	/// <summary>
	/// Plain language buttons, each paired with a _Check object below. SetButton hides the button
	/// for m_Language and shows its check twin instead. Chinese1 goes with index 5 and Chinese2
	/// with index 4.
	/// </summary>
	public GameObject Button_Korean;

	public GameObject Button_English;

	public GameObject Button_Spanish;

	public GameObject Button_Japanese;

	public GameObject Button_Chinese1;

	public GameObject Button_Chinese2;

	public GameObject Button_Korean_Check;

	public GameObject Button_English_Check;

	public GameObject Button_Spanish_Check;

	public GameObject Button_Japanese_Check;

	public GameObject Button_Chinese1_Check;

	public GameObject Button_Chinese2_Check;

	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Derives the starting index from the active localization name before showing the check marks.
	/// If the name matches none of the six, m_Language keeps whatever value it already holds, so
	/// SetButton checks that index instead.
	/// </summary>
	private void Start()
	{
		if (Localization.language == "English")
		{
			m_Language = 0;
		}
		else if (Localization.language == "Korean")
		{
			m_Language = 1;
		}
		else if (Localization.language == "Spanish")
		{
			m_Language = 2;
		}
		else if (Localization.language == "Japanese")
		{
			m_Language = 3;
		}
		else if (Localization.language == "Simplified")
		{
			m_Language = 4;
		}
		else if (Localization.language == "Traditional")
		{
			m_Language = 5;
		}
		this.SetButton();
	}

	private void Update()
	{
	}

	/// <summary>
	/// After base initialization, always lands on the first tab.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		this.On_Select_Option();
	}

	/// <summary>
	/// Refreshes every panel before showing the first tab: the encrypted user serial, the version
	/// label, the option widgets and the login buttons. Each GameObject.Find("Game") lookup returns
	/// null if no object has that name, so the scene must contain it.
	/// </summary>
	public override void Open()
	{
		// The user serial number is turned into a string and passed through Game2.Encrypt; only
		// the resulting text is shown in the user number label.
		string text = GameObject.Find("Game").GetComponent<Game2>().Encrypt("REPLACE_WITH_KEY", DataManager.Instance().m_MyUserInfo.GetUserSN().ToString());
		this.m_Panel_GameOption.transform.FindChild("Font").GetComponent<UILabel>().text = "G " + GameObject.Find("Game").GetComponent<GameConfig>().m_GameVer;
		this.m_Panel_GameOption.transform.FindChild("UserNumber/Label_Number").GetComponent<UILabel>().text = text;
		// SetOptionInfo replaces m_Language with the saved option value, so the index Start
		// derived from Localization.language is overwritten here.
		this.SetOptionInfo();
		this.SetLoginState();
		this.On_Select_Option();
	}

	public override void Close()
	{
	}

	/// <summary>
	/// Puts this popup's own UIPanel at the given depth, which decides its draw order against other
	/// panels.
	/// </summary>
	public override void SetOpenDepth(int CurrentDepth)
	{
		base.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}

	/// <summary>
	/// Copies saved settings into the widgets and the m_IsBGM, m_IsEffectSound and m_Language
	/// fields. Nothing is saved here; ApplyOption does that later.
	/// </summary>
	public void SetOptionInfo()
	{
		base.transform.Find("Base/Option_Panal/SensitivitySlider/Slider").GetComponent<UISlider>().sliderValue = this.m_DataManager.m_MyGameOption.m_GameOption.m_SlideValue;
		// Only exactly 1 counts as on. A stored 0.5, for example, takes the else branch, shows the
		// off icons and leaves m_IsBGM false.
		if (this.m_DataManager.m_MyGameOption.m_GameOption.m_BGSoundValue == 1f)
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Icon").gameObject.SetActive(true);
			this.m_IsBGM = true;
		}
		else
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Icon").gameObject.SetActive(false);
			this.m_IsBGM = false;
		}
		if (this.m_DataManager.m_MyGameOption.m_GameOption.m_EffectSoundValue == 1f)
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Icon").gameObject.SetActive(true);
			this.m_IsEffectSound = true;
		}
		else
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Icon").gameObject.SetActive(false);
			this.m_IsEffectSound = false;
		}
		// Off_Icon is set to the same value as the wanted state, not the opposite, because
		// On_SetVabrationOn just below toggles by reading Off_Icon. Worked case: with
		// m_VabrationOnOff true, Off_Icon becomes active here, and the toggle then hides it and
		// shows the On icons.
		if (this.m_DataManager.m_MyGameOption.m_GameOption.m_VabrationOnOff)
		{
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/Off_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/Off_Icon").gameObject.SetActive(false);
		}
		this.On_SetVabrationOn();
		// Uses the same inverted setup as vibration: On_FriendSurvivor flips whatever Off_Icon
		// state is set here, so a true flag ends with the On icons visible.
		if (this.m_DataManager.m_MyGameOption.m_GameOption.m_FriendSurvivor)
		{
			base.transform.Find("Base/Option_Panal/FriendSurvivor/Off_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/FriendSurvivor/Off_Icon").gameObject.SetActive(false);
		}
		this.On_FriendSurvivor();
		// Graphic quality uses a single On_Icon with no Off objects, and its active state is the
		// setting itself.
		if (this.m_DataManager.m_MyGameOption.m_GameOption.m_IsLowQuality)
		{
			base.transform.Find("Base/Option_Panal/Graphic/On_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Graphic/On_Icon").gameObject.SetActive(false);
		}
		// The stored flag means disabled, so it is inverted. A false value shows the On icons, and
		// ApplyOption inverts the On icon state back when saving.
		if (!this.m_DataManager.m_MyGameOption.m_GameOption.m_Alarm_Notification_Disable)
		{
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Icon").gameObject.SetActive(false);
		}
		// Push state comes from the user info, not the game option, and ApplyOption does not write
		// it back. On_SetPushReject sends each change to the server directly.
		if (DataManager.Instance().m_MyUserInfo.IsPushEnable())
		{
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Icon").gameObject.SetActive(false);
		}
		// The heart toggle is reset to On on every open. The heart handlers in this class only
		// flip icons and store no value.
		base.transform.Find("Base/Heart_Onoff/Off_Font").gameObject.SetActive(false);
		base.transform.Find("Base/Heart_Onoff/Off_Icon").gameObject.SetActive(false);
		base.transform.Find("Base/Heart_Onoff/On_Font").gameObject.SetActive(true);
		base.transform.Find("Base/Heart_Onoff/On_Icon").gameObject.SetActive(true);
		// Loads the saved language index. This is the value ApplyOption saves back unless a
		// language button changes it first.
		this.m_Language = this.m_DataManager.m_MyGameOption.m_GameOption.m_Language;
	}

	public void SetGameInfo()
	{
		if (GameScript.GuestMode)
		{
			string gameInfo = "게스트 아이디: " + DataManager.Instance().m_MyUserInfo.GetUserID() + "\n";
			string guestIdLine = gameInfo;
			gameInfo = string.Concat(new string[]
			{
				guestIdLine,
				"현재버전: ",
				GameScript.GetComponent<GameConfig>().m_GameVer,
				"\n"
			});
		}
	}

	/// <summary>
	/// Shows either the log-in or the log-out button for each service, based on the login manager's
	/// flags. Every login handler below calls it after changing a flag, and so does
	/// FacebookCreateSuccess.
	/// </summary>
	public void SetLoginState()
	{
		// The account panel's Label and Label_warning are shown only while there is no achievement
		// ID login.
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID)
		{
			this.m_Panel_Account.transform.FindChild("Label").gameObject.SetActive(false);
			this.m_Panel_Account.transform.FindChild("Label_warning").gameObject.SetActive(false);
		}
		else
		{
			this.m_Panel_Account.transform.FindChild("Label").gameObject.SetActive(true);
			this.m_Panel_Account.transform.FindChild("Label_warning").gameObject.SetActive(true);
		}
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook)
		{
			// Logged in shows Facebook_Log_Out and hides Facebook_Log; logged out does the
			// reverse.
			base.transform.Find("Base/login_Panal/Facebook_Log").gameObject.SetActive(false);
			base.transform.Find("Base/login_Panal/Facebook_Log_Out").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/login_Panal/Facebook_Log").gameObject.SetActive(true);
			base.transform.Find("Base/login_Panal/Facebook_Log_Out").gameObject.SetActive(false);
		}
		// Both branches hide the Zenmefen buttons, so they never appear whatever the flag says.
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen)
		{
			base.transform.Find("Base/login_Panal/Zenmefen_Log").gameObject.SetActive(false);
			base.transform.Find("Base/login_Panal/Zenmefen_Log_Out").gameObject.SetActive(false);
		}
		else
		{
			base.transform.Find("Base/login_Panal/Zenmefen_Log").gameObject.SetActive(false);
			base.transform.Find("Base/login_Panal/Zenmefen_Log_Out").gameObject.SetActive(false);
		}
		// The Game Center buttons are always hidden here. Both Google Play buttons are hidden
		// first, so the branch below leaves exactly one of them visible.
		base.transform.Find("Base/login_Panal/Gamecenter_Log").gameObject.SetActive(false);
		base.transform.Find("Base/login_Panal/Gamecenter_Log_Out").gameObject.SetActive(false);
		base.transform.Find("Base/login_Panal/GooglePlay_Log").gameObject.SetActive(false);
		base.transform.Find("Base/login_Panal/GooglePlay_Log_Out").gameObject.SetActive(false);
		// The achievement ID flag, not a separate Google Play flag, decides which Google Play
		// button appears: logged in shows Log_Out, otherwise Log.
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID)
		{
			base.transform.Find("Base/login_Panal/GooglePlay_Log").gameObject.SetActive(false);
			base.transform.Find("Base/login_Panal/GooglePlay_Log_Out").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/login_Panal/GooglePlay_Log").gameObject.SetActive(true);
			base.transform.Find("Base/login_Panal/GooglePlay_Log_Out").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clears the Zenmefen and achievement flags and asks the server for the user serial again with
	/// m_IsWaitLogOut set, so the reply is handled as a logout. The Facebook friend list is reset
	/// as well.
	/// </summary>
	public void On_AllLogout()
	{
		ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = false;
		ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID = false;
		int osType = 0;
		osType = 1;
		ObjectManagerScript.LoginManagerScript.m_IsWaitLogOut = true;
		CSDataProcessor.Instance().RequestGetUserSN(0, osType, GameObject.Find("Game").GetComponent<Game2>().m_TimeZoneNum);
		// Clears the cached Facebook friend list, while m_LoginSuccess_Facebook itself is left as
		// it was.
		DataManager.Instance().m_GameFriendList.InitFacebookFriendList();
	}

	/// <summary>
	/// Works as a toggle keyed on the achievement ID flag. When that login exists it logs out
	/// through the server; otherwise it starts a Google Play login through GameAchievementManager.
	/// </summary>
	public void On_GooglePlayLogin()
	{
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID)
		{
			ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID = false;
			int osType = 0;
			osType = 1;
			// Clears WithGoogle and writes the local data before the server request is sent.
			DataManager.Instance().m_MyLocalData.m_Data.WithGoogle = 0;
			DataManager.Instance().m_MyLocalData.Write();
			// m_IsWaitLogOut is set before RequestGetUserSN, the same order On_AllLogout uses.
			ObjectManagerScript.LoginManagerScript.m_IsWaitLogOut = true;
			CSDataProcessor.Instance().RequestGetUserSN(0, osType, GameObject.Find("Game").GetComponent<Game2>().m_TimeZoneNum);
		}
		else
		{
			GameObject.Find("Game").GetComponent<GameAchievementManager>().GooglePlayLogin();
		}
		// Refreshes the buttons at once from the current flags. On the login branch this method
		// leaves the flag unchanged, so the buttons still show the logged-out state at this point.
		this.SetLoginState();
	}

	/// <summary>
	/// Toggle keyed on the Zenmefen flag. It either clears that login or opens the login popup.
	/// </summary>
	public void On_ZenmefenLogin()
	{
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen)
		{
			ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = false;
			// The server request is sent only when neither a Facebook nor an achievement ID login
			// remains. Otherwise only the Zenmefen flag is cleared.
			if (!ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook && !ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID)
			{
				ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = false;
				int osType = 0;
				osType = 1;
				ObjectManagerScript.LoginManagerScript.m_IsWaitLogOut = true;
				CSDataProcessor.Instance().RequestGetUserSN(0, osType, GameObject.Find("Game").GetComponent<Game2>().m_TimeZoneNum);
			}
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Login(false);
		}
		this.SetLoginState();
	}

	/// <summary>
	/// Toggle keyed on the Facebook flag. When logged in, it clears the flag before calling
	/// FacebookLogout; otherwise it opens a new Facebook login.
	/// </summary>
	public void On_FacebookLogin()
	{
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook)
		{
			ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook = false;
			ObjectManagerScript.LoginManagerScript.FacebookLogout();
		}
		else
		{
			// Raises the shared popup background's depth by 5 before opening the login. For
			// example, a depth of 20 becomes 25.
			int depth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = depth + 5;
			ObjectManagerScript.LoginManagerScript.OpenFacebookNewLogin();
		}
		this.SetLoginState();
	}

	/// <summary>
	/// Starts a Game Center login only when there is no achievement ID login. In either case it
	/// then refreshes the buttons.
	/// </summary>
	public void On_GameCenterLogin()
	{
		if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID)
		{
		}
		else
		{
			GameObject.Find("Game").GetComponent<GameAchievementManager>().GameCenterLogin();
		}
		this.SetLoginState();
	}

	/// <summary>
	/// Closes without ApplyOption, so icon changes are not written to the saved option. Changes the
	/// toggles applied on the spot (volume, push request, host push setting) stay in effect.
	/// </summary>
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Deactivates the object before asking the popup manager to close it, the same order
		// On_Yes uses.
		base.gameObject.SetActive(false);
		this.ClosePopup();
	}

	public void ClosePopup()
	{
		this.m_PopupManger.ClosePopup(base.gameObject, true, true);
	}

	/// <summary>
	/// Commits every pending widget state through ApplyOption before hiding and closing the popup.
	/// </summary>
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.ApplyOption();
		base.gameObject.SetActive(false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, true);
	}

	public void On_Logout()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Opens a two-button confirmation that passes Logout as its first callback and no second
		// callback.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25309, 0) + " \n ", new UIEHPopupBasic02.delegateResult(this.Logout), null, "취소", "확인", false);
	}

	/// <summary>
	/// Runs from the logout confirmation. It closes this popup and deactivates it before
	/// GameScript.OnLogout. The third ClosePopup argument is false here but true on the other close
	/// paths.
	/// </summary>
	public void Logout()
	{
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
		GameScript.OnLogout();
	}

	/// <summary>
	/// Guests get a popup with no callbacks, so nothing follows it. Other users go through two
	/// chained confirmations, Withdrawal and then Withdrawal2, before GameScript.Withdrawal runs.
	/// </summary>
	public void On_Withdrawal()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (GameScript.GuestMode)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25310, 0), null, null, "취소", "확인", false);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25311, 0), new UIEHPopupBasic02.delegateResult(this.Withdrawal), null, "취소", "확인", false);
		}
	}

	/// <summary>
	/// Second confirmation step; Withdrawal2 runs only if this popup fires its first callback.
	/// </summary>
	private void Withdrawal()
	{
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25312, 0), new UIEHPopupBasic02.delegateResult(this.Withdrawal2), null, "취소", "확인", false);
	}

	/// <summary>
	/// Final step: closes this popup first, then calls GameScript.Withdrawal.
	/// </summary>
	private void Withdrawal2()
	{
		this.ClosePopup();
		GameScript.Withdrawal();
	}

	/// <summary>
	/// Toggles by reading Off_Icon and swapping all four Vibration_Onoff objects. Only icons
	/// change; ApplyOption later reads On_Icon to save the setting.
	/// </summary>
	public void On_SetVabrationOn()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (base.transform.Find("Base/Option_Panal/Vibration_Onoff/Off_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/On_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Vibration_Onoff/On_Icon").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Flips the single graphic On_Icon, which ApplyOption saves as m_IsLowQuality.
	/// </summary>
	public void On_IsLowQuality()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (base.transform.Find("Base/Option_Panal/Graphic/On_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Option_Panal/Graphic/On_Icon").gameObject.SetActive(false);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Graphic/On_Icon").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Same four-object swap as vibration. ApplyOption saves the FriendSurvivor On_Icon state.
	/// </summary>
	public void On_FriendSurvivor()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (base.transform.Find("Base/Option_Panal/FriendSurvivor/Off_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Option_Panal/FriendSurvivor/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/FriendSurvivor/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/FriendSurvivor/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/FriendSurvivor/On_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/FriendSurvivor/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/FriendSurvivor/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/FriendSurvivor/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/FriendSurvivor/On_Icon").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Swaps the four Control_Select objects, using Off_Icon to decide the direction.
	/// </summary>
	public void On_LeftHandMode()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (base.transform.Find("Base/Control_Select/Off_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Control_Select/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Control_Select/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Control_Select/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Control_Select/On_Icon").gameObject.SetActive(true);
		}
		else
		{
			base.transform.Find("Base/Control_Select/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Control_Select/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Control_Select/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Control_Select/On_Icon").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Guests get a popup with no callbacks. Turning hearts off requires confirmation through
	/// Reject, but turning them back on happens at once with no popup.
	/// </summary>
	public void On_SetHeartReject()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (GameScript.GuestMode)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25310, 0), null, null, "취소", "확인", false);
		}
		else if (base.transform.Find("Base/Heart_Onoff/On_Icon").gameObject.activeSelf)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25313, 0), new UIEHPopupBasic02.delegateResult(this.Reject), null, "취소", "확인", false);
		}
		else
		{
			base.transform.Find("Base/Heart_Onoff/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Heart_Onoff/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Heart_Onoff/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Heart_Onoff/On_Icon").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Confirmation callback from On_SetHeartReject. It shows the heart Off objects and hides the
	/// On objects.
	/// </summary>
	private void Reject()
	{
		base.transform.Find("Base/Heart_Onoff/Off_Font").gameObject.SetActive(true);
		base.transform.Find("Base/Heart_Onoff/Off_Icon").gameObject.SetActive(true);
		base.transform.Find("Base/Heart_Onoff/On_Font").gameObject.SetActive(false);
		base.transform.Find("Base/Heart_Onoff/On_Icon").gameObject.SetActive(false);
	}

	/// <summary>
	/// Unlike the icon-only toggles, this sends the new state to the server right away: 0 when
	/// switching off, 1 when switching on, whether or not On_Yes follows.
	/// </summary>
	public void On_SetPushReject()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (base.transform.Find("Base/Option_Panal/Push_Onoff/On_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Icon").gameObject.SetActive(false);
			CSDataProcessor.Instance().RequestPushEnable(0);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Push_Onoff/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Push_Onoff/On_Icon").gameObject.SetActive(true);
			CSDataProcessor.Instance().RequestPushEnable(1);
		}
	}

	/// <summary>
	/// Stores the new host alarm state in the user info at once (0 off, 1 on), then calls
	/// SetAllLocalPush. ApplyOption later also saves the inverted icon state as
	/// m_Alarm_Notification_Disable.
	/// </summary>
	public void On_SetAlarm_Host()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (base.transform.Find("Base/Option_Panal/Host_Onoff/On_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Icon").gameObject.SetActive(false);
			DataManager.Instance().m_MyUserInfo.SetHostPushEnable(0);
		}
		else
		{
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Host_Onoff/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/Host_Onoff/On_Icon").gameObject.SetActive(true);
			DataManager.Instance().m_MyUserInfo.SetHostPushEnable(1);
		}
		ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetAllLocalPush();
	}

	/// <summary>
	/// Swaps the four Searching_Onoff objects under Base, using On_Icon to decide the direction.
	/// </summary>
	public void On_SetAlarm_Search()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (base.transform.Find("Base/Searching_Onoff/On_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Searching_Onoff/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Searching_Onoff/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Searching_Onoff/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Searching_Onoff/On_Icon").gameObject.SetActive(false);
		}
		else
		{
			base.transform.Find("Base/Searching_Onoff/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Searching_Onoff/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Searching_Onoff/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Searching_Onoff/On_Icon").gameObject.SetActive(true);
		}
	}

	public void OnSliderChange()
	{
		float sliderValue = base.transform.Find("Base/Option_Panal/SensitivitySlider/Slider").GetComponent<UISlider>().sliderValue;
	}

	/// <summary>
	/// Toggles background music and applies the volume at once: 100 when switching on, 0 when
	/// switching off. m_IsBGM follows the toggle so that ApplyOption can store it.
	/// </summary>
	public void OnSoundBGSliderChange()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		float volume = 0f;
		if (base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Icon").gameObject.SetActive(true);
			volume = 100f;
			this.m_IsBGM = true;
		}
		else
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Icon").gameObject.SetActive(false);
			volume = 0f;
			this.m_IsBGM = false;
		}
		GameScript.MainBGM_Volume(volume);
	}

	/// <summary>
	/// Same as the background toggle but for effect sounds: volume 100 or 0 is sent at once, and
	/// m_IsEffectSound tracks the state for ApplyOption.
	/// </summary>
	public void OnSoundEffectSliderChange()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		float volume = 0f;
		if (base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Icon").gameObject.activeSelf)
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Icon").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Icon").gameObject.SetActive(true);
			volume = 100f;
			this.m_IsEffectSound = true;
		}
		else
		{
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Font").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/Off_Icon").gameObject.SetActive(true);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Font").gameObject.SetActive(false);
			base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Icon").gameObject.SetActive(false);
			volume = 0f;
			this.m_IsEffectSound = false;
		}
		ObjectManagerScript.SoundManagerScript.EffectBGM_Volume(volume);
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	/// <summary>
	/// Reads every pending widget state and field into m_GameOption, saves it, then reapplies both
	/// volumes.
	/// </summary>
	private void ApplyOption()
	{
		float sliderValue = base.transform.Find("Base/Option_Panal/SensitivitySlider/Slider").GetComponent<UISlider>().sliderValue;
		this.m_DataManager.m_MyGameOption.m_GameOption.m_SlideValue = sliderValue;
		this.m_DataManager.m_MyGameOption.m_GameOption.m_VabrationOnOff = base.transform.Find("Base/Option_Panal/Vibration_Onoff/On_Icon").gameObject.activeSelf;
		// The stored sound value comes from the tracked field, while m_BGMOnOff is read from the
		// On_Icon object.
		if (this.m_IsBGM)
		{
			this.m_DataManager.m_MyGameOption.m_GameOption.m_BGSoundValue = 1f;
		}
		else
		{
			this.m_DataManager.m_MyGameOption.m_GameOption.m_BGSoundValue = 0f;
		}
		this.m_DataManager.m_MyGameOption.m_GameOption.m_BGMOnOff = base.transform.Find("Base/Option_Panal/SoundSlider_BG/On_Icon").gameObject.activeSelf;
		if (this.m_IsEffectSound)
		{
			this.m_DataManager.m_MyGameOption.m_GameOption.m_EffectSoundValue = 1f;
		}
		else
		{
			this.m_DataManager.m_MyGameOption.m_GameOption.m_EffectSoundValue = 0f;
		}
		this.m_DataManager.m_MyGameOption.m_GameOption.m_EffectSoundOnOff = base.transform.Find("Base/Option_Panal/SoundSlider_Effect/On_Icon").gameObject.activeSelf;
		this.m_DataManager.m_MyGameOption.m_GameOption.m_IsLowQuality = base.transform.Find("Base/Option_Panal/Graphic/On_Icon").gameObject.activeSelf;
		// The On icon means enabled but the field means disabled, so its state is negated before
		// storing.
		this.m_DataManager.m_MyGameOption.m_GameOption.m_Alarm_Notification_Disable = !base.transform.Find("Base/Option_Panal/Host_Onoff/On_Icon").gameObject.activeSelf;
		this.m_DataManager.m_MyGameOption.m_GameOption.m_FriendSurvivor = base.transform.FindChild("Base/Option_Panal/FriendSurvivor/On_Icon").gameObject.activeSelf;
		// Saves the pending index. When called from SelectLanguage, this is the newly chosen
		// language.
		this.m_DataManager.m_MyGameOption.m_GameOption.m_Language = this.m_Language;
		this.m_DataManager.m_MyGameOption.SaveGameOption();
		// Volumes are reapplied from the values just saved, so each one is 1 or 0 here.
		GameScript.MainBGM_Volume(this.m_DataManager.m_MyGameOption.m_GameOption.m_BGSoundValue);
		ObjectManagerScript.SoundManagerScript.EffectBGM_Volume(this.m_DataManager.m_MyGameOption.m_GameOption.m_EffectSoundValue);
	}

	/// <summary>
	/// Opens an external help page through Application.OpenURL after the click sound.
	/// </summary>
	private void On_GoCS()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		Application.OpenURL("https://game.nanoo.so/SpiritHunter/help");
	}

	/// <summary>
	/// Opens an external community page through Application.OpenURL after the click sound.
	/// </summary>
	private void On_GoCafe()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		Application.OpenURL("https://game.nanoo.so/SpiritHunter");
	}

	private void On_ShowTerms()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Asks the inherited popup manager to open the terms popup.
		this.m_PopupManger.Open_AccessTerms();
	}

	private void On_GoTutorial()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Opens the game help popup with index 0.
		this.m_PopupManger.Open_GameHelp(0);
	}

	/// <summary>
	/// Copies to the clipboard only when Unity reports a handheld device type; on other devices the
	/// button just plays the click sound.
	/// </summary>
	private void On_Copy()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			GameObject.Find("Game").GetComponent<Game2>().CopyTextToClipboard();
		}
	}

	/// <summary>
	/// Closes this popup before starting the intro sequence.
	/// </summary>
	private void On_Credit()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.ClosePopup();
		ObjectManagerScript.UIManagerScript.BeginIntro();
	}

	/// <summary>
	/// Shows the plugin popup only on Android; on other platforms the button just plays the click
	/// sound.
	/// </summary>
	private void On_Notice()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (Application.platform == RuntimePlatform.Android)
		{
			IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.showPopUp("abc");
		}
	}

	/// <summary>
	/// Refreshes the login buttons so that the Facebook log-out button appears once a Facebook
	/// account has been created.
	/// </summary>
	public void FacebookCreateSuccess()
	{
		this.SetLoginState();
	}

	/// <summary>
	/// Confirmation callback for a language button. It switches localization to m_Language and
	/// saves the option (which now holds the new index) before logging out and reloading the game.
	/// </summary>
	public void SelectLanguage()
	{
		GameScript.ChangeLocalization(this.m_Language);
		this.ApplyOption();
		GameObject.Find("Game").GetComponent<Game2>().OnLogout();
		GameObject.Find("Game").GetComponent<Game2>().StartGameLoading();
	}

	/// <summary>
	/// Cancel callback for a language button. It resets m_Language from the active localization
	/// name and redraws the check marks, so the pending choice is dropped. As in Start, a name that
	/// matches none of the six leaves the index unchanged.
	/// </summary>
	private void SelectLanguageCancel()
	{
		if (Localization.language == "English")
		{
			this.m_Language = 0;
		}
		else if (Localization.language == "Korean")
		{
			this.m_Language = 1;
		}
		else if (Localization.language == "Spanish")
		{
			this.m_Language = 2;
		}
		else if (Localization.language == "Japanese")
		{
			this.m_Language = 3;
		}
		else if (Localization.language == "Simplified")
		{
			this.m_Language = 4;
		}
		else if (Localization.language == "Traditional")
		{
			this.m_Language = 5;
		}
		this.SetButton();
	}

	/// <summary>
	/// Returns early, with no sound or popup, when the language is already the pending choice.
	/// Otherwise it marks index 1, moves the check mark, and asks for confirmation with
	/// SelectLanguage and SelectLanguageCancel as the callbacks.
	/// </summary>
	public void On_Korean()
	{
		if (this.m_Language == 1)
		{
			return;
		}
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_Language = 1;
		this.SetButton();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5485, 0), new UIEHPopupBasic02.delegateResult(this.SelectLanguage), new UIEHPopupBasic02.delegateResult(this.SelectLanguageCancel), "취소", "확인", false);
	}

	/// <summary>
	/// Same flow as On_Korean with index 0.
	/// </summary>
	public void On_English()
	{
		if (this.m_Language == 0)
		{
			return;
		}
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_Language = 0;
		this.SetButton();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5485, 0), new UIEHPopupBasic02.delegateResult(this.SelectLanguage), new UIEHPopupBasic02.delegateResult(this.SelectLanguageCancel), "취소", "확인", false);
	}

	/// <summary>
	/// Same flow as On_Korean with index 2.
	/// </summary>
	public void On_Spanish()
	{
		if (this.m_Language == 2)
		{
			return;
		}
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_Language = 2;
		this.SetButton();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5485, 0), new UIEHPopupBasic02.delegateResult(this.SelectLanguage), new UIEHPopupBasic02.delegateResult(this.SelectLanguageCancel), "취소", "확인", false);
	}

	/// <summary>
	/// Same flow as On_Korean with index 3.
	/// </summary>
	public void On_Japanese()
	{
		if (this.m_Language == 3)
		{
			return;
		}
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_Language = 3;
		this.SetButton();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5485, 0), new UIEHPopupBasic02.delegateResult(this.SelectLanguage), new UIEHPopupBasic02.delegateResult(this.SelectLanguageCancel), "취소", "확인", false);
	}

	/// <summary>
	/// Same flow as On_Korean with index 5 (Traditional), which SetButton pairs with
	/// Button_Chinese1.
	/// </summary>
	public void On_Chinese1()
	{
		if (this.m_Language == 5)
		{
			return;
		}
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_Language = 5;
		this.SetButton();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5485, 0), new UIEHPopupBasic02.delegateResult(this.SelectLanguage), new UIEHPopupBasic02.delegateResult(this.SelectLanguageCancel), "취소", "확인", false);
	}

	/// <summary>
	/// Same flow as On_Korean with index 4 (Simplified), which SetButton pairs with
	/// Button_Chinese2.
	/// </summary>
	public void On_Chinese2()
	{
		if (this.m_Language == 4)
		{
			return;
		}
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_Language = 4;
		this.SetButton();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5485, 0), new UIEHPopupBasic02.delegateResult(this.SelectLanguage), new UIEHPopupBasic02.delegateResult(this.SelectLanguageCancel), "취소", "확인", false);
	}

	/// <summary>
	/// Shows the option panel and highlights tap01. Open and Initialize both call it, so the popup
	/// always opens on this tab.
	/// </summary>
	public void On_Select_Option()
	{
		this.m_Panel_Option.SetActive(true);
		this.m_Panel_GameOption.SetActive(false);
		this.m_Panel_Account.SetActive(false);
		this.m_Panel_Language.SetActive(false);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("On_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("Off_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("Off_tab").gameObject.SetActive(true);
	}

	/// <summary>
	/// The game option panel pairs with tap03, not tap02.
	/// </summary>
	public void On_Select_GameOption()
	{
		this.m_Panel_Option.SetActive(false);
		this.m_Panel_GameOption.SetActive(true);
		this.m_Panel_Account.SetActive(false);
		this.m_Panel_Language.SetActive(false);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("On_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("Off_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("Off_tab").gameObject.SetActive(true);
	}

	/// <summary>
	/// The account panel pairs with tap02.
	/// </summary>
	public void On_Select_Account()
	{
		this.m_Panel_Option.SetActive(false);
		this.m_Panel_GameOption.SetActive(false);
		this.m_Panel_Account.SetActive(true);
		this.m_Panel_Language.SetActive(false);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("On_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("Off_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("Off_tab").gameObject.SetActive(true);
	}

	/// <summary>
	/// The language panel pairs with tap04.
	/// </summary>
	public void On_Select_Language()
	{
		this.m_Panel_Option.SetActive(false);
		this.m_Panel_GameOption.SetActive(false);
		this.m_Panel_Account.SetActive(false);
		this.m_Panel_Language.SetActive(true);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap01").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap02").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("On_tab").gameObject.SetActive(false);
		base.transform.Find("Base/tap/grid/tap03").transform.FindChild("Off_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("On_tab").gameObject.SetActive(true);
		base.transform.Find("Base/tap/grid/tap04").transform.FindChild("Off_tab").gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows all six plain buttons and hides all checks, then swaps exactly one pair for
	/// m_Language. For example, index 4 hides Button_Chinese2 and shows Button_Chinese2_Check. An
	/// index outside 0 to 5 leaves no check shown.
	/// </summary>
	private void SetButton()
	{
		this.Button_Korean.SetActive(true);
		this.Button_English.SetActive(true);
		this.Button_Spanish.SetActive(true);
		this.Button_Japanese.SetActive(true);
		this.Button_Chinese1.SetActive(true);
		this.Button_Chinese2.SetActive(true);
		this.Button_Korean_Check.SetActive(false);
		this.Button_English_Check.SetActive(false);
		this.Button_Spanish_Check.SetActive(false);
		this.Button_Japanese_Check.SetActive(false);
		this.Button_Chinese1_Check.SetActive(false);
		this.Button_Chinese2_Check.SetActive(false);
		if (this.m_Language == 0)
		{
			this.Button_English.SetActive(false);
			this.Button_English_Check.SetActive(true);
		}
		else if (this.m_Language == 1)
		{
			this.Button_Korean.SetActive(false);
			this.Button_Korean_Check.SetActive(true);
		}
		else if (this.m_Language == 2)
		{
			this.Button_Spanish.SetActive(false);
			this.Button_Spanish_Check.SetActive(true);
		}
		else if (this.m_Language == 3)
		{
			this.Button_Japanese.SetActive(false);
			this.Button_Japanese_Check.SetActive(true);
		}
		else if (this.m_Language == 4)
		{
			this.Button_Chinese2.SetActive(false);
			this.Button_Chinese2_Check.SetActive(true);
		}
		else if (this.m_Language == 5)
		{
			this.Button_Chinese1.SetActive(false);
			this.Button_Chinese1_Check.SetActive(true);
		}
	}
}
