// The account jobs through the login and option popups: sign-in with the platform services, the
// options, a language change and the withdrawal.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AccountTests : PopupScene
{
	[Fact]
	public void SignIn_FacebookGooglePlayAndGameCenterEndNotLoggedIn()
	{
		StartPopups();
		LoginManager login = Game.GetObjectManager().LoginManagerScript;
		Popups.Pop_Login = null;
		UIEHPopupLogin popup = Popup<UIEHPopupLogin>("Pop_Login", "ButtonFacebook", "ButtonBack", "ButtonNext", "Button_GooglePlay", "Button_Gamecenter",
			"forms/first_Notice", "forms/Login_form", "forms/Sign_up_form", "forms/pass_find_form", "forms/pass_change_form").GetComponent<UIEHPopupLogin>();

		// The notice offers Facebook and, with no achievement login yet, Google Play.
		Popups.Open_Login(true);
		Assert.True(Child(popup.gameObject, "ButtonFacebook").activeSelf);
		Assert.True(Child(popup.gameObject, "Button_GooglePlay").activeSelf);

		// Facebook lifts the background over its dialog and lowers it when the dialog ends cancelled.
		UIPanel background = Popups.Pop_BackGround.GetComponent<UIPanel>();
		int depth = background.depth;
		popup.On_FacebookLogin();
		Assert.Equal(depth + 5, background.depth);
		Assert.True(RunUntil(() => background.depth == depth));
		Assert.False(login.m_LoginSuccess_Facebook);

		popup.On_GooglePlayLogin();
		Assert.False(popup.gameObject.activeSelf);
		Popups.Open_Login(false);
		popup.On_GameCenterLogin();
		Assert.False(popup.gameObject.activeSelf);
		FrameLoop.RunFrames(5);
		Assert.False(login.IsLoginAnyOne());
	}

	[Fact]
	public void Options_OpenShowsTheSavedOptionsAndYesKeepsTheToggles()
	{
		StartPopups();
		MyGameOption.GameOption option = DataManager.Instance().m_MyGameOption.m_GameOption;
		option.m_IsLowQuality = true;
		UIEHPopupOption popup = OptionPopup();
		Popups.Open_Option();
		Transform panel = popup.transform.Find("Base/Option_Panal");
		Assert.True(panel.Find("Graphic/On_Icon").gameObject.activeSelf);
		Assert.True(panel.Find("Vibration_Onoff/On_Icon").gameObject.activeSelf);
		Assert.True(panel.Find("SoundSlider_Effect/On_Icon").gameObject.activeSelf);

		// Normal quality and no effect sound; the music stays on.
		popup.On_IsLowQuality();
		popup.OnSoundEffectSliderChange();
		popup.On_Yes();

		Assert.False(popup.gameObject.activeSelf);
		Assert.False(option.m_IsLowQuality);
		Assert.True(option.m_VabrationOnOff);
		Assert.Equal(0f, option.m_EffectSoundValue);
		Assert.False(option.m_EffectSoundOnOff);
		Assert.Equal(1f, option.m_BGSoundValue);
		Assert.True(option.m_BGMOnOff);
	}

	[Fact]
	public void Language_AConfirmedChangeRelabelsTheUIKeepsTheChoiceAndLogsInAgain()
	{
		StartPopups();
		LoadingPage();
		ObjectManager objects = Game.GetObjectManager();
		UIEHMainWorldMap map = objects.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script = objects.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>();
		map.SetIsMainRobby(true);
		objects.SurvivorManagerScript = Inactive("SurvivorManager").AddComponent<SurvivorManager>();
		objects.ImageManagerScript = GameObject.Find("ImageManager").GetComponent<ImageManager>();
		GameObject title = Child(new GameObject("UI_Root"), "Title");
		UILabel label = title.AddComponent<UILabel>();
		title.AddComponent<UILocalize>().key = "25401_0";
		LocalizationTable.LocalizationInfo text = new LocalizationTable.LocalizationInfo();
		text.Key = "25401_0";
		text.English = "Start";
		text.Korean = "Sijak";
		LocalizationTable.m_LocalizationDictionaryList[text.Key] = text;
		UIEHPopupOption popup = OptionPopup();
		Popups.Open_Option();
		popup.On_Select_Language();

		// Korean is checked at once and asked for; yes applies it.
		popup.On_Korean();
		Assert.True(popup.Button_Korean_Check.activeSelf);
		Assert.False(popup.Button_English_Check.activeSelf);
		Confirm().On_Yes();
		LocalizationTable.m_LocalizationDictionaryList.Remove(text.Key);

		Assert.Equal("Korean", Localization.language);
		Assert.Equal("Sijak", label.text);
		Assert.Equal(1, DataManager.Instance().m_MyGameOption.m_GameOption.m_Language);
		Assert.False(popup.gameObject.activeSelf);
		Assert.Equal(UIManager.UIPageType.eUI_Page_InitLoading, objects.UIManagerScript.GetCurrentPageType());
	}

	[Fact]
	public void Withdrawal_AGuestIsOnlyToldAndAUserConfirmsTwiceThenStartsAgainAsNew()
	{
		StartPopups();
		int sn = GuestLogin();
		LoadingPage();
		MyGameOption.GameOption option = DataManager.Instance().m_MyGameOption.m_GameOption;
		option.m_AgreeTerms = true;
		UIEHPopupOption popup = OptionPopup();
		Popups.Open_Option();

		// A guest gets a message and nothing more.
		Game.GuestMode = true;
		popup.On_Withdrawal();
		Confirm().On_Yes();
		Assert.False(Popups.Pop_Basic02.activeSelf);
		Assert.True(popup.gameObject.activeSelf);

		Game.GuestMode = false;
		popup.On_Withdrawal();
		Confirm().On_Yes();
		Assert.True(Popups.Pop_Basic02.activeSelf);
		Confirm().On_Yes();

		// The option popup is gone; the stand-in refuses, the server's yes makes a new user here.
		RunUntilAnswered();
		Assert.True(popup == null);
		Assert.Equal(sn, DataManager.Instance().m_MyUserInfo.GetUserSN());
		Process("S2C_USER_WITHDRAWAL_RES", 1);
		Assert.Equal(0, DataManager.Instance().m_MyUserInfo.GetUserSN());
		Assert.Equal(0, option.m_UserSN);
		Assert.False(option.m_AgreeTerms);
		Assert.Equal(UIManager.UIPageType.eUI_Page_InitLoading, Game.GetObjectManager().UIManagerScript.GetCurrentPageType());
	}

	// The option popup as its prefab holds it: the toggles, the login buttons, the tabs, the four
	// panels and the language buttons.
	UIEHPopupOption OptionPopup()
	{
		List<string> paths = new List<string> { "Base/Option_Panal/Graphic/On_Icon", "Base/Option_Panal/SensitivitySlider/Slider",
			"GameOption/Font", "GameOption/UserNumber/Label_Number", "Account/Label", "Account/Label_warning", "Option", "Language" };
		foreach (string toggle in new string[] { "Option_Panal/SoundSlider_BG", "Option_Panal/SoundSlider_Effect", "Option_Panal/Vibration_Onoff",
			"Option_Panal/FriendSurvivor", "Option_Panal/Host_Onoff", "Option_Panal/Push_Onoff", "Heart_Onoff" })
		{
			foreach (string part in new string[] { "Off_Font", "Off_Icon", "On_Font", "On_Icon" })
			{
				paths.Add("Base/" + toggle + "/" + part);
			}
		}
		foreach (string service in new string[] { "Facebook", "Zenmefen", "Gamecenter", "GooglePlay" })
		{
			paths.Add("Base/login_Panal/" + service + "_Log");
			paths.Add("Base/login_Panal/" + service + "_Log_Out");
		}
		for (int i = 1; i <= 4; i++)
		{
			paths.Add("Base/tap/grid/tap0" + i + "/On_tab");
			paths.Add("Base/tap/grid/tap0" + i + "/Off_tab");
		}
		GameObject obj = Popup<UIEHPopupOption>("Pop_Option", paths.ToArray());
		Child(obj, "Base/Option_Panal/SensitivitySlider/Slider").AddComponent<UISlider>();
		UIEHPopupOption popup = obj.GetComponent<UIEHPopupOption>();
		popup.m_Panel_Option = Child(obj, "Option");
		popup.m_Panel_GameOption = Child(obj, "GameOption");
		popup.m_Panel_Account = Child(obj, "Account");
		popup.m_Panel_Language = Child(obj, "Language");
		foreach (string language in new string[] { "Korean", "English", "Spanish", "Japanese", "Chinese1", "Chinese2" })
		{
			foreach (string suffix in new string[] { "", "_Check" })
			{
				typeof(UIEHPopupOption).GetField("Button_" + language + suffix).SetValue(popup, Child(obj, "Language/" + language + suffix));
			}
		}
		return popup;
	}
}

// The parts of the missing prefabs that the popup jobs share, built as TestScene builds the lobby.
public abstract class PopupScene : TestScene
{
	protected PopupManager Popups
	{
		get { return Game.GetObjectManager().UIManagerScript.UIPopupManagerScript; }
	}

	// StartLobby, plus a sound manager and the wait and basic popups as their prefabs hold them.
	protected void StartPopups()
	{
		StartLobby();
		Game.GetObjectManager().SoundManagerScript = new GameObject("SoundManager").AddComponent<SoundManager>();
		WaitPopup();
		MessagePopup();
		ConfirmPopup();
	}

	// The loading page of UI_Root with its gauge and terms, and the background camera.
	protected UIEventHandlerLoading LoadingPage()
	{
		UIManager ui = Game.GetObjectManager().UIManagerScript;
		ui.m_BGUI = new GameObject("BG");
		Child(ui.m_BGUI, "Camera").AddComponent<Camera>();
		ui.m_LoadingUI = new GameObject("Loading");
		UIEventHandlerLoading loading = ui.EventHandlerLoadingScript = ui.m_LoadingUI.AddComponent<UIEventHandlerLoading>();
		loading.m_LoadingGage = Child(ui.m_LoadingUI, "Gage").AddComponent<UISlider>();
		loading.m_AccessTerms = Child(ui.m_LoadingUI, "AccessTerms");
		return loading;
	}

	protected UIEHPopupBasic02 Confirm()
	{
		return Popups.Pop_Basic02.GetComponent<UIEHPopupBasic02>();
	}
}
