// The start and the login jobs, through the host example's "Game", the game's own request and
// reply code, and the game-server stand-in over HTTP.
using UnityEngine;
using Xunit;

public class StartAndLoginTests : TestScene
{
	[Fact]
	public void Start_AwakeRunsInitAndLogsTheMissingPrefab()
	{
		StartGame();
		FrameLoop.RunFrames(10);

		// The log names the UIManager prefab's path, which the init run during these frames cannot
		// load.
		Assert.Contains("Resources/Prefabs/UI/UIManager", Log.ToString());
	}

	[Fact]
	public void ServiceCheck_ReplyFillsServiceInfoAndReachesGame()
	{
		StartGame();
		CSDataProcessor.Instance().RequestInitGameServiceCheck("1.0.7");
		// GameManagerState reads this private flag, which is set only once the reply reaches the
		// game manager.
		Assert.True(RunUntil(() => GameManagerState<bool>("m_CheckGameServiceStatus")));

		GameServiceInfo.ServiceInfo info = DataManager.Instance().m_ServiceInfo.GetServiceInfo();
		Assert.Equal(0, info.Status);
		Assert.Equal(0, info.VersionCheck);
	}

	[Fact]
	public void GuestLogin_MyInfoFillsUserAndLoadsGameInfoAndRecord()
	{
		StartLobby();
		int sn = GuestLogin();
		Assert.True(sn > 0);
		// The SN from guest login is kept in the game options as well.
		Assert.Equal(sn, DataManager.Instance().m_MyGameOption.m_GameOption.m_UserSN);

		CSDataProcessor.Instance().RequestMyInfo();
		// Waiting on the game-record check is enough: the MyInfo and game-info checks asserted
		// next are already set when it is.
		Assert.True(RunUntil(() => LoadingChecked(GameManagerUI.GameLoadingCheckInfo.eGameRecord)));

		Assert.True(LoadingChecked(GameManagerUI.GameLoadingCheckInfo.eMyInfo));
		Assert.True(LoadingChecked(GameManagerUI.GameLoadingCheckInfo.eGameInfo));
		Assert.True(Game.GetObjectManager().UIManagerScript.EventHandlerMainScript.m_Start);
		Assert.Equal(sn, DataManager.Instance().m_MyUserInfo.GetUserSN());
		Assert.Equal(1, DataManager.Instance().m_MyUserInfo.GetAccountLV());

		// With no mission cleared the world map opens act 1 and locks the rest.
		Transform map = Game.GetObjectManager().UIManagerScript.EventHandlerMainScript.Panel_Main_Map.transform;
		Assert.True(map.Find("Act1/Active").gameObject.activeSelf);
		// Acts 2 to 4 each show their OFF marker and hide Active.
		for (int act = 2; act <= 4; act++)
		{
			Assert.True(map.Find("Act" + act + "/OFF").gameObject.activeSelf);
			Assert.False(map.Find("Act" + act + "/Active").gameObject.activeSelf);
		}
	}

	[Fact]
	public void SignUpThenLogin_ReturnsThatUsersSN()
	{
		StartLobby();
		int sn = GuestLogin();
		// The account is made on the guest's SN, so the login below returns that same SN.
		LoginManager login = SignUp("ann@example.com", "secret", "Ann");

		CSDataProcessor.Instance().RequestLogInByUserID("ann@example.com", "secret");
		Assert.True(RunUntil(() => login.m_LoginSuccess_Zenmefen));

		Assert.Equal(sn, DataManager.Instance().m_MyUserInfo.GetUserSN());
		// A full login leaves no temporary SN behind.
		Assert.Equal(0, DataManager.Instance().m_MyUserInfo.GetTempUserSN());
		Assert.Equal("ann@example.com", DataManager.Instance().m_MyUserInfo.GetUserID());
		Assert.Equal("Ann", DataManager.Instance().m_MyUserInfo.GetUserNickName());
	}

	[Fact]
	public void Login_UnknownEmailOrWrongPasswordMarksTheFormAndStaysLoggedOut()
	{
		StartLobby();
		GuestLogin();
		LoginManager login = SignUp("ann@example.com", "secret", "Ann");

		// The parts of the login popup that the failure path touches.
		GameObject popup = Game.GetObjectManager().UIManagerScript.UIPopupManagerScript.Pop_Login;
		// The failure handler looks for this component on the popup.
		popup.AddComponent<UIEHPopupLogin>();
		UIInput email = Child(popup, "forms/Login_form/01_login_form/Email/form").AddComponent<UIInput>();
		UIInput password = Child(popup, "forms/Login_form/01_login_form/password/form").AddComponent<UIInput>();
		GameObject button = Child(popup, "forms/Login_form/01_login_form/Buttonlogin");
		GameObject wrongEmail = Child(popup, "forms/Login_form/01_login_form/Email/wrong_email");
		GameObject wrongPassword = Child(popup, "forms/Login_form/01_login_form/password/wrong_password");
		wrongEmail.SetActive(false);
		wrongPassword.SetActive(false);
		// Hidden now so that the assert near the end shows the failure path brought it back.
		button.SetActive(false);
		popup.SetActive(true);

		email.text = "bob@example.com";
		password.text = "secret";
		CSDataProcessor.Instance().RequestLogInByUserID(email.text, password.text);
		// An unknown e-mail marks only the e-mail field.
		Assert.True(RunUntil(() => wrongEmail.activeSelf));
		Assert.False(wrongPassword.activeSelf);

		// Cleared so the second try shows it does not set the e-mail mark.
		wrongEmail.SetActive(false);
		email.text = "ann@example.com";
		password.text = "guess";
		CSDataProcessor.Instance().RequestLogInByUserID(email.text, password.text);
		Assert.True(RunUntil(() => wrongPassword.activeSelf));

		Assert.False(wrongEmail.activeSelf);
		Assert.True(button.activeSelf);
		// A failed login also empties both input fields.
		Assert.Equal(string.Empty, email.text);
		Assert.Equal(string.Empty, password.text);
		Assert.False(login.m_LoginSuccess_Zenmefen);
		// The user ID stays empty, as SignUp left it.
		Assert.Equal(string.Empty, DataManager.Instance().m_MyUserInfo.GetUserID());
	}

	[Fact]
	public void BuyWaterForTest_IsRefusedAndCashStays()
	{
		StartLobby();
		GuestLogin();
		UIEventHandlerMain main = Game.GetObjectManager().UIManagerScript.EventHandlerMainScript;
		CSDataProcessor.Instance().RequestMyInfo();
		// Waiting for m_Start means the cash read next comes from the MyInfo reply.
		Assert.True(RunUntil(() => main.m_Start));
		int cash = DataManager.Instance().m_MyUserInfo.GetGameCash();

		// As the shop's buy button does on a desktop, with the purchase wait popup up.
		GameObject wait = Game.GetObjectManager().UIManagerScript.UIPopupManagerScript.Pop_WaitLoading;
		// The refusal closes the wait popup; that close is what the wait below watches for.
		wait.SetActive(true);
		CSDataProcessor.Instance().RequestBuyWaterForTest(14003);
		Assert.True(RunUntil(() => !wait.activeSelf));

		// The refused purchase leaves the cash at the MyInfo value.
		Assert.Equal(cash, DataManager.Instance().m_MyUserInfo.GetGameCash());
		// The purchase manager asks for its "payment failed" popup, whose prefab is not here.
		Assert.Contains("Resources/Prefabs/UI/Popup/Pop_Basic01", Log.ToString());
	}

	// Signs the current user up with an e-mail account, then signs out locally as a logout does.
	LoginManager SignUp(string ID, string Password, string NickName)
	{
		LoginManager login = Game.GetObjectManager().LoginManagerScript;
		CSDataProcessor.Instance().RequestCreateUserID(ID, Password, NickName);
		Assert.True(RunUntil(() => login.m_LoginSuccess_Zenmefen));
		Assert.Equal(ID, DataManager.Instance().m_MyUserInfo.GetUserID());

		// Clearing the login ID, user ID and nickname returns the client to logged out, so a later
		// login can only fill them from its reply.
		login.SetZenmefenID(string.Empty);
		DataManager.Instance().m_MyUserInfo.SetUserID(string.Empty);
		DataManager.Instance().m_MyUserInfo.SetUserNickName(string.Empty);
		return login;
	}
}
