/*
 * Drives a single login popup that swaps between a notice screen, an e-mail login form, a
 * multi-step sign-up, a nickname change and a password-reset request, all held under one
 * transform. SetDisplayType is the one place that switches screens: it records the state number in
 * m_CurrentState, hides every form, then shows the parts for that number. On_Next reads
 * m_CurrentState to decide which form's inputs to validate and which CSDataProcessor request to
 * send. Server replies return through ZenmefenLoginCheckFail, ZenmefenCreateSuccess and
 * ZenmefenCreateFail, which update the same form or move to another state. The sign-up e-mail and
 * password are kept in fields between steps 10 and 11 so the nickname step can send all three
 * together.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class UIEHPopupLogin : UIEventHandler
{
    // Display states (SetDisplayType); 12 is the finished sign-up.
    public enum UIPopupLoginState { E_LOGIN_STATE_END = 12 }
    //0 :초기화 상태주의
    //1 :FirstComment
    //2 :Login form1
    //10:회원가입
    //11:회원가입
    //12:회원가입 완료
    //13:닉네임 바꾸기

    //20:비밀번호 찾기
    //21:완료

    private int     m_CurrentState  = 0;

    /// <summary>
    /// Sign-up credentials captured by On_Next in state 10 and reused in state 11 for
    /// RequestCreateUserID; SetDisplayType(10) empties them again.
    /// </summary>
    private string  m_ID            = string.Empty;
    private string  m_Password      = string.Empty;
    private string  m_Nickname      = string.Empty;
    /// <summary>
    /// E-mail entered in state 20, kept until On_FindPasswordComfirm sends it and clears it.
    /// </summary>
    private string  m_FindEMail     = string.Empty;

	// Use this for initialization
	protected override void Awake () 
    {
        base.Awake();
	}
	
	void Start () 
    {
	    
	}

	// Update is called once per frame
	void Update () 
    {
	    
	}

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Lets the caller show or hide the Facebook button; the notice screen (state 1) leaves that
    /// button as it is, so this setting holds there until another state hides it.
    /// </summary>
    public void SetEtc(bool DisplayFacebookLoginBtn)
    {
        transform.FindChild("ButtonFacebook").gameObject.SetActive(DisplayFacebookLoginBtn);
    }

    /// <summary>
    /// The state is reset to 0 before SetDisplayType(1), so the popup always reopens on the notice
    /// screen whatever screen it was closed on.
    /// </summary>
    public override void Open()
    {
        StartCoroutine(LoadUI());

        m_CurrentState = 0;
        SetDisplayType(1);
    }


    /// <summary>
    /// Runs once per flag lifetime: the first call waits 0.1 seconds and then sets m_LoadUI, and
    /// any later call exits at once because the flag is already true.
    /// </summary>
    IEnumerator LoadUI()
    {
        if (m_LoadUI == false)
        {
            yield return new WaitForSeconds(0.1f);
            m_LoadUI = true;
        }
        else
        {
            yield break;
        }
    }

    public override void Close()
    {

    }
    ////////////////////////////////////////////////////////////////////////////////////////////////
    #region 로그인
    public void SetDisplayType(int Type)
    {
        // Stored first so On_Next and GetCurrentState see the new state; a number matched by no
        // branch below (such as 0) leaves every form hidden.
        m_CurrentState = Type;

        //로그인 폼 끄기
        transform.FindChild("forms/first_Notice").gameObject.SetActive(false);
        transform.FindChild("forms/Login_form").gameObject.SetActive(false);
        transform.FindChild("forms/Sign_up_form").gameObject.SetActive(false);
        transform.FindChild("forms/pass_find_form").gameObject.SetActive(false);
        transform.FindChild("forms/pass_change_form").gameObject.SetActive(false);

        // The store buttons are hidden for every state; only state 1 may turn the Google Play one
        // back on.
        transform.FindChild("Button_GooglePlay").gameObject.SetActive(false);
        transform.FindChild("Button_Gamecenter").gameObject.SetActive(false);



        if (Type == 1)
        {
            //첫 공지
            transform.FindChild("forms/first_Notice").gameObject.SetActive(true);

            transform.FindChild("ButtonBack").gameObject.SetActive(false);
            transform.FindChild("ButtonNext").gameObject.SetActive(false);

            // The Google Play button is offered only while that login has not yet succeeded; the
            // Game Center button stays hidden in both cases.
            if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID == false)
            {
                transform.FindChild("Button_GooglePlay").gameObject.SetActive(true);
                transform.FindChild("Button_Gamecenter").gameObject.SetActive(false);
            }
        }
        else if (Type == 2) //Login form1
        {
            // 로그인 폼
            transform.FindChild("forms/Login_form").gameObject.SetActive(true);
            transform.FindChild("forms/Login_form/01_login_form").gameObject.SetActive(true);
            transform.FindChild("forms/Login_form/02_Login_complete").gameObject.SetActive(false);
            transform.FindChild("forms/Login_form/01_login_form/Email/wrong_email").gameObject.SetActive(false);
            transform.FindChild("forms/Login_form/01_login_form/password/wrong_password").gameObject.SetActive(false);
            transform.FindChild("forms/Login_form/01_login_form/Buttonlogin").gameObject.SetActive(true);

            // Inputs and error labels are cleared each time so a returning user never sees stale
            // text from an earlier attempt.
            transform.FindChild("forms/Login_form/01_login_form/Email/form").GetComponent<UIInput>().text = string.Empty;
            transform.FindChild("forms/Login_form/01_login_form/password/form").GetComponent<UIInput>().text = string.Empty;


            transform.FindChild("ButtonFacebook").gameObject.SetActive(false);
            transform.FindChild("ButtonBack").gameObject.SetActive(false);
            transform.FindChild("ButtonNext").gameObject.SetActive(false);
            transform.FindChild("Button_GooglePlay").gameObject.SetActive(false);
            transform.FindChild("Button_Gamecenter").gameObject.SetActive(false);
        }
        else if (Type == 10) //회원가입
        {
            // Entering sign-up discards any credentials kept from an earlier attempt, which is
            // also how ZenmefenCreateFail(-1) starts the user over.
            m_ID = string.Empty;
            m_Password = string.Empty;
            m_Nickname = string.Empty;

            transform.FindChild("forms/Sign_up_form").gameObject.SetActive(true);
            transform.FindChild("forms/Sign_up_form/X").gameObject.SetActive(true);
            transform.FindChild("forms/Sign_up_form/01_Sign_up_form").gameObject.SetActive(true);
            transform.FindChild("forms/Sign_up_form/02_nickname_form").gameObject.SetActive(false);
            transform.FindChild("forms/Sign_up_form/03_Sign_up_complete").gameObject.SetActive(false);

            transform.FindChild("forms/Sign_up_form/01_Sign_up_form/Email/form").GetComponent<UIInput>().text = string.Empty;
            transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/pass/form").GetComponent<UIInput>().text = string.Empty;
            transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/pass_c/form").GetComponent<UIInput>().text = string.Empty;

            transform.FindChild("forms/Sign_up_form/01_Sign_up_form/Email/wrong_email").gameObject.SetActive(false);
            transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/wrong_password").gameObject.SetActive(false);

            transform.FindChild("ButtonFacebook").gameObject.SetActive(false);
            transform.FindChild("ButtonBack").gameObject.SetActive(false);
            transform.FindChild("ButtonNext").gameObject.SetActive(true);
        }
        else if (Type == 11 || Type == 13)
        {
            // States 11 (nickname during sign-up) and 13 (nickname change) share the same nickname
            // form; On_Next tells them apart by m_CurrentState.
            transform.FindChild("forms/Sign_up_form").gameObject.SetActive(true);
            transform.FindChild("forms/Sign_up_form/X").gameObject.SetActive(false);
            transform.FindChild("forms/Sign_up_form/01_Sign_up_form").gameObject.SetActive(false);
            transform.FindChild("forms/Sign_up_form/02_nickname_form").gameObject.SetActive(true);
            transform.FindChild("forms/Sign_up_form/03_Sign_up_complete").gameObject.SetActive(false);

            transform.FindChild("forms/Sign_up_form/02_nickname_form/form").GetComponent<UIInput>().text = string.Empty;
            transform.FindChild("forms/Sign_up_form/02_nickname_form/wrong_Nickname").gameObject.SetActive(false);
            transform.FindChild("forms/Sign_up_form/02_nickname_form/same_Nickname").gameObject.SetActive(false);


            transform.FindChild("ButtonFacebook").gameObject.SetActive(false);
            transform.FindChild("ButtonBack").gameObject.SetActive(false);
            transform.FindChild("ButtonNext").gameObject.SetActive(true);
        }
        else if (Type == 12) 
        {
            // Final sign-up screen: only the close control stays, with Back and Next hidden so no
            // further step can be triggered.
            transform.FindChild("forms/Sign_up_form").gameObject.SetActive(true);
            transform.FindChild("forms/Sign_up_form/X").gameObject.SetActive(true);
            transform.FindChild("forms/Sign_up_form/01_Sign_up_form").gameObject.SetActive(false);
            transform.FindChild("forms/Sign_up_form/02_nickname_form").gameObject.SetActive(false);
            transform.FindChild("forms/Sign_up_form/03_Sign_up_complete").gameObject.SetActive(true);


            transform.FindChild("ButtonFacebook").gameObject.SetActive(false);
            transform.Find("ButtonBack").gameObject.SetActive(false);
            transform.Find("ButtonNext").gameObject.SetActive(false);

        }
        else if (Type == 20) //비밀번호 찾기
        {
            transform.FindChild("ButtonFacebook").gameObject.SetActive(false);
            transform.FindChild("ButtonBack").gameObject.SetActive(false);
            transform.FindChild("ButtonNext").gameObject.SetActive(true);

            // Reset-request step: the e-mail input is emptied and the sent notice hidden until
            // On_Next moves on to state 21.
            transform.FindChild("forms/pass_find_form").gameObject.SetActive(true);

            transform.FindChild("forms/pass_find_form/01_E-mail_form/form").GetComponent<UIInput>().text = string.Empty;
                
            transform.FindChild("forms/pass_find_form/01_E-mail_form").gameObject.SetActive(true);
            transform.FindChild("forms/pass_find_form/02_Pass_send").gameObject.SetActive(false);

            transform.FindChild("forms/pass_find_form/01_E-mail_form/wrong_Email").gameObject.SetActive(false);
        }
        else if (Type == 21) //비밀번호 찾기
        {
            transform.FindChild("ButtonFacebook").gameObject.SetActive(false);
            transform.Find("ButtonBack").gameObject.SetActive(false);
            transform.Find("ButtonNext").gameObject.SetActive(false);

            // Shows the sent notice in place of the e-mail form; the request itself is sent later,
            // by On_FindPasswordComfirm.
            transform.FindChild("forms/pass_find_form").gameObject.SetActive(true);

            transform.FindChild("forms/pass_find_form/01_E-mail_form/wrong_Email").gameObject.SetActive(false);
            transform.FindChild("forms/pass_find_form/01_E-mail_form").gameObject.SetActive(false);
            transform.FindChild("forms/pass_find_form/02_Pass_send").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Both branches open the same two-button popup and pass LogIn2 as its result callback,
    /// differing only in the localized message chosen by the Facebook login flag.
    /// </summary>
    public void On_ZenmefenLogin()
    {
        if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true )
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0),
                                                                                        LocalizationTable.GetLocalizationText(25308, 0), 
                                                                                        new UIEHPopupBasic02.delegateResult(LogIn2), null, 
                                                                                        "취소","확인", false);


        }
        else if( ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == false )
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0),
                                                                                        LocalizationTable.GetLocalizationText(5259, 0),
                                                                                        new UIEHPopupBasic02.delegateResult(LogIn2), null,
                                                                                        "취소", "확인", false);
		}
		else
		{
			SetDisplayType(2);
		}
	}

	/// <summary>
	/// Result callback for the popup opened in On_ZenmefenLogin; it switches to the e-mail login
	/// form.
	/// </summary>
	private void LogIn2()
	{
		SetDisplayType(2);
	}

	public void On_SignUp()
	{
		SetDisplayType(10);
	}

	//Login에서 만듬.
	public void On_Close()
	{
		// Plays the click sound, tells the popup manager to release this popup, then deactivates
		// it; several handlers below end by calling this.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}

	public override void Process_Packet(RecvPacket packet)
	{

	}
	public void On_ZenmefenLostPassword()
	{
		SetDisplayType(20);
	}

	//아이디 비번이 서버에 있는지 확인
	public void On_ZenmefenLoginCheckID()
	{
		// Reads the typed values straight from the UI inputs; nothing is cached in fields for
		// login.
		string ID = transform.FindChild("forms/Login_form/01_login_form/Email/form").GetComponent<UIInput>().text;
		string Password = transform.FindChild("forms/Login_form/01_login_form/password/form").GetComponent<UIInput>().text;

		// Goes ahead when either field has text; with both empty, nothing happens and no error is
		// shown.
		if (ID != string.Empty || Password != string.Empty)
		{
			int IDLength = ID.Length;
			// IndexOf searches from index 1, so an '@' must follow at least one character: "a@b"
			// finds 1 and passes, while "@b" returns -1 and is flagged. Only the ID format is
			// checked; the password is sent as typed.
			if (IDLength == 0 || (0 > ID.IndexOf("@", 1, IDLength - 1)))
			{
				transform.FindChild("forms/Login_form/01_login_form/Email/wrong_email").gameObject.SetActive(true);
				return;
			}
			else
			{
				transform.FindChild("forms/Login_form/01_login_form/Email/wrong_email").gameObject.SetActive(false);
				transform.FindChild("forms/Login_form/01_login_form/password/wrong_password").gameObject.SetActive(false);
				// The login button stays hidden until ZenmefenLoginCheckFail shows it again.
				transform.FindChild("forms/Login_form/01_login_form/Buttonlogin").gameObject.SetActive(false);

				// The result comes back asynchronously; on failure ZenmefenLoginCheckFail is the
				// path that restores this form.
				CSDataProcessor.Instance().RequestLogInByUserID(ID, Password);
			}
		}
	}

	//로그인 실패 할 경우. form, 정보 초기화 시켜주고, 에러 메세지
	public void ZenmefenLoginCheckFail(int FailType)
	{
		// Both inputs are cleared and the login button restored for every failure code; -1 and -2
		// additionally show the e-mail or password error, and any other code shows none.
		transform.FindChild("forms/Login_form/01_login_form/Email/form").GetComponent<UIInput>().text = string.Empty;
		transform.FindChild("forms/Login_form/01_login_form/password/form").GetComponent<UIInput>().text = string.Empty;
		transform.FindChild("forms/Login_form/01_login_form/Buttonlogin").gameObject.SetActive(true);

		if (FailType == -1)
		{
			transform.FindChild("forms/Login_form/01_login_form/Email/wrong_email").gameObject.SetActive(true);
		}
		else if (FailType == -2)
		{
			transform.FindChild("forms/Login_form/01_login_form/password/wrong_password").gameObject.SetActive(true);
		}
	}

	public void ZenmefenCreateSuccess()
	{
		// Refreshes the option popup's login display only when it exists and is currently shown,
		// then moves to the finished sign-up screen.
		if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.activeSelf == true)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.GetComponent<UIEHPopupOption>().SetLoginState();
		}
		SetDisplayType(12);
	}

	//회원가입 실패.
	public void ZenmefenCreateFail(int ErrorType)
	{
		// Returning to state 10 clears the form and the stored m_ID and m_Password, so the user
		// must enter an e-mail again.
		if (ErrorType == -1) //아이디가 이미 가입 되어 있음.
		{
			SetDisplayType(10);
		}
		else if (ErrorType == -2) //NickName이 중복됨.
		{
			// Keeps the user on the nickname step with the duplicate label visible and Next
			// re-enabled so another name can be submitted.
			transform.FindChild("forms/Sign_up_form/02_nickname_form/form").GetComponent<UIInput>().text = string.Empty;
			transform.FindChild("forms/Sign_up_form/02_nickname_form/same_Nickname").gameObject.SetActive(true);
			transform.FindChild("ButtonNext").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Exposes the value last passed to SetDisplayType (or 0 set by Open).
	/// </summary>
	public int GetCurrentState()
	{
		return m_CurrentState;
	}

	public void On_Next()
	{
		// State 10 checks, in order, a non-empty e-mail, an '@' after the first character, a
		// non-empty password, and that the confirmation matches; the first failure shows its label
		// and stops.
		if (m_CurrentState == 10)
		{
			string ID = transform.FindChild("forms/Sign_up_form/01_Sign_up_form/Email/form").GetComponent<UIInput>().text;
			string Password = transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/pass/form").GetComponent<UIInput>().text;
			string Password_confirm = transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/pass_c/form").GetComponent<UIInput>().text;

			transform.FindChild("forms/Sign_up_form/01_Sign_up_form/Email/wrong_email").gameObject.SetActive(false);
			transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/wrong_password").gameObject.SetActive(false);
			int IDLength = ID.Length;
			if (ID == string.Empty)
			{
				transform.FindChild("forms/Sign_up_form/01_Sign_up_form/Email/wrong_email").gameObject.SetActive(true);
				return;
			}
			if((0 > ID.IndexOf("@", 1, IDLength - 1)))
			{
				transform.FindChild("forms/Sign_up_form/01_Sign_up_form/Email/wrong_email").gameObject.SetActive(true);
				return;
			}
			if (Password == string.Empty)
			{
				transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/wrong_password").gameObject.SetActive(true);
				return;
			}
			if (Password != Password_confirm)
			{
				transform.FindChild("forms/Sign_up_form/01_Sign_up_form/password/wrong_password").gameObject.SetActive(true);
				return;
			}

			//모든 정보가 정상적으로 채워짐. 웹서버랑 통신.

			m_ID = ID;
			// These stored values outlive this call so that state 11 can send them with the
			// nickname.
			m_Password = Password;

			// A user with no nickname yet goes to the nickname step, which later sends ID,
			// password and nickname together; one who already has a nickname gets only the ID and
			// password created now.
			if (DataManager.Instance().m_MyUserInfo.GetUserNickName() == string.Empty)
            {
				SetDisplayType(11);
            }
			else
            {
				CSDataProcessor.Instance().RequestOnlyCreateUserID(m_ID, m_Password);
            }

		}
		else if (m_CurrentState == 11)
		{
			string Nickname = transform.FindChild("forms/Sign_up_form/02_nickname_form/form").GetComponent<UIInput>().text;
			if (Nickname != string.Empty)
			{
				// Character class of punctuation that is rejected anywhere in the nickname: "kim!"
				// fails because of '!', while "kim_01" passes since '_' and digits are not in the
				// class.
				string expression = @"[~!@\#$%^&*\()\=+|\\/:;?""<>']";

				Regex regex = new Regex(expression, RegexOptions.None);
				if (regex.IsMatch(Nickname))
				{
					transform.FindChild("forms/Sign_up_form/02_nickname_form/wrong_Nickname").gameObject.SetActive(true);
					return;
				}

				// Next is hidden while the request is in flight so it cannot be sent twice.
				// ZenmefenCreateFail shows it again on a duplicate nickname.
				transform.FindChild("ButtonNext").gameObject.SetActive(false);

				transform.FindChild("forms/Sign_up_form/02_nickname_form/wrong_Nickname").gameObject.SetActive(false);
				transform.FindChild("forms/Sign_up_form/02_nickname_form/same_Nickname").gameObject.SetActive(false);

				// Uses the credentials kept from state 10; the server's answer arrives through
				// ZenmefenCreateSuccess or ZenmefenCreateFail.
				CSDataProcessor.Instance().RequestCreateUserID(m_ID, m_Password, Nickname);
				
			}
			else
			{
				// An empty nickname is reported with the wrong-nickname label, and the duplicate
				// label is hidden so only one message shows.
				transform.FindChild("forms/Sign_up_form/02_nickname_form/same_Nickname").gameObject.SetActive(false);
				transform.FindChild("forms/Sign_up_form/02_nickname_form/wrong_Nickname").gameObject.SetActive(true);
			}
		}
        else if (m_CurrentState == 13)
        {
			// Nickname change uses the same checks as state 11 but sends only the nickname, with
			// no credentials.
			string Nickname = transform.FindChild("forms/Sign_up_form/02_nickname_form/form").GetComponent<UIInput>().text;
			if (Nickname != string.Empty)
			{
				string expression = @"[~!@\#$%^&*\()\=+|\\/:;?""<>']";

				Regex regex = new Regex(expression, RegexOptions.None);
				if (regex.IsMatch(Nickname))
				{
					transform.FindChild("forms/Sign_up_form/02_nickname_form/wrong_Nickname").gameObject.SetActive(true);
					return;
				}

				// Next is hidden while the change request is pending.
				transform.FindChild("ButtonNext").gameObject.SetActive(false);

				transform.FindChild("forms/Sign_up_form/02_nickname_form/wrong_Nickname").gameObject.SetActive(false);
				transform.FindChild("forms/Sign_up_form/02_nickname_form/same_Nickname").gameObject.SetActive(false);
				CSDataProcessor.Instance().RequestApplyUserNickName(Nickname);
				
			}
			else
			{
				transform.FindChild("forms/Sign_up_form/02_nickname_form/same_Nickname").gameObject.SetActive(false);
				transform.FindChild("forms/Sign_up_form/02_nickname_form/wrong_Nickname").gameObject.SetActive(true);
			}
		}
		else if (m_CurrentState == 20)
		{
			// Any text is accepted as the e-mail here; no '@' check is made, unlike the login and
			// sign-up forms.
			m_FindEMail = string.Empty;

			string Email = transform.FindChild("forms/pass_find_form/01_E-mail_form/form").GetComponent<UIInput>().text;
			if (Email != string.Empty)
			{
				m_FindEMail = Email;
				SetDisplayType(21);
			}
			else
			{
				transform.FindChild("forms/pass_find_form/01_E-mail_form/wrong_Email").gameObject.SetActive(true);
			}
		}
	}

	public void On_FacebookLogin()
	{
		// Raises the shared background panel by 5 depth units before opening Facebook login, e.g.
		// a depth of 10 becomes 15; each call adds another 5.
		int nDepth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = nDepth + 5;		// 위로

		ObjectManagerScript.LoginManagerScript.OpenFacebookNewLogin();		// 오픈해주세여
	}

	public void On_FindPasswordComfirm()
	{
		// Sends the e-mail kept in state 20, clears it, then closes the popup; if state 20 was
		// never completed the field still holds string.Empty.
		CSDataProcessor.Instance().RequestFindPassword(m_FindEMail);
		m_FindEMail = string.Empty;

		On_Close();
	}

    #endregion 로그인
    ////////////////////////////////////////////////////////////////////////////////////////////////
    #region gamecenter
    public void On_GameCenterLogin()
    {
		// Finds the object named "Game" by name and starts its Game Center login, then closes this
		// popup without waiting for the result.
		GameObject.Find("Game").GetComponent<GameAchievementManager>().GameCenterLogin();
		On_Close();
    }
    #endregion
    ////////////////////////////////////////////////////////////////////////////////////////////////
    #region googleplay
	public void On_GooglePlayLogin()
	{
		// Same pattern as the Game Center handler, starting the Google Play login on the "Game"
		// object and closing immediately.
		GameObject.Find("Game").GetComponent<GameAchievementManager>().GooglePlayLogin();
		On_Close();
	}
    #endregion
}
