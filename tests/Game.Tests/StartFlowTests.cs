// The start's own run through GameManagerUI.StartLoading: what it loads, the notices before the
// login bonus, a logout that logs a new guest in, and a lesson started from its replies.
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartFlowTests : TestScene
{
	[Fact]
	public void Start_LoadsTheStoriesKeptAndTheLessonsDone()
	{
		StartLoadingPage();
		// An earlier session: this guest finished the mission lesson and saw the first story.
		int sn = GuestLogin();
		NewTutorialManager lessons = Game.GetComponent<NewTutorialManager>();
		CSDataProcessor.Instance().RequestCheckTutorial("EMission", "Y");
		Assert.True(RunUntil(() => lessons.m_TutorialData.m_Mission));
		new GameObject("EarlierSession").AddComponent<StoryManager>().SetStory(StoryManager.StoryType.Story1_2, true);
		lessons.m_TutorialData = new NewTutorialManager.TutorialData();

		SetManagerState("m_InitDataComplete", true);
		Assert.True(RunUntil(() => lessons.m_TutorialData.m_Mission));

		StoryManager stories = Game.GetComponent<StoryManager>();
		Assert.True(stories.CheckStory(StoryManager.StoryType.Story1_2));
		Assert.False(stories.CheckStory(StoryManager.StoryType.Story1_3));
		Assert.Equal(sn, DataManager.Instance().m_MyUserInfo.GetUserSN());
	}

	[Fact]
	public void StartPopup_ShowsTheNoticesAndTheirCloseOpensTheLoginBonus()
	{
		StartLobby();
		Game.GetObjectManager().SoundManagerScript = new GameObject("SoundManager").AddComponent<SoundManager>();
		GameObject notice = Popup<UIEHPopupNotice>("Pop_Notice", "Base/Button/Label_Number", "Base/Label_Content", "Base/Check_Box/Check_Box/Check", "Base/Picture");
		GameObject bonus = Popup<UIEventHandler>("Pop_LoginBonus");
		GameServiceInfo.NoticeInfo text = new GameServiceInfo.NoticeInfo();
		text.Contents = "Servers are back.";
		DataManager.Instance().m_ServiceInfo.AddNotice(text);
		MyRewardInfo.DayLoginBonus day = new MyRewardInfo.DayLoginBonus();
		day.m_DayLoginCount = 1;
		DataManager.Instance().m_MyRewardInfo.SetDayLoginBonusInfo(day);

		new GameObject("Loading").AddComponent<UIEventHandlerLoading>().ShowStartPopup();
		Assert.True(notice.activeSelf);
		Assert.False(bonus.activeSelf);
		Assert.Equal("Servers are back.", Child(notice, "Base/Label_Content").GetComponent<UILabel>().text);

		notice.GetComponent<UIEHPopupNotice>().On_Yes();
		Assert.False(notice.activeSelf);
		Assert.True(bonus.activeSelf);
	}

	[Fact]
	public void Logout_RunsTheLoadingOnceAsANewGuest()
	{
		StartLoadingPage();
		SetManagerState("m_InitDataComplete", true);
		Assert.True(RunUntil(() => LoadingChecked(GameManagerUI.GameLoadingCheckInfo.eGameRecord)));
		int first = DataManager.Instance().m_MyUserInfo.GetUserSN();

		// The deleted-user error logs out when it is confirmed.
		GameObject error = MessagePopup();
		Game.GetObjectManager().UIManagerScript.UIPopupManagerScript.Open_PopupError((int)CommonDefine.EErrorCode.ErrorCode_GAME_DELETE_USER);
		error.GetComponent<UIEHPopupBasic01>().On_Yes();
		Assert.False(LoadingChecked(GameManagerUI.GameLoadingCheckInfo.eGameRecord));

		// One new guest: a second run would have asked for another and taken its SN by now.
		GameFriendList champions = DataManager.Instance().m_GameFriendList;
		Assert.True(RunUntil(() => LoadingChecked(GameManagerUI.GameLoadingCheckInfo.eGameRecord)
			&& champions.GetGameFriendCount() > 0 && champions.GetGameFriendInfo(0).UserSN != first));
		Assert.Equal(first + 1, DataManager.Instance().m_MyUserInfo.GetUserSN());
		Assert.True(Game.GuestMode);
		// The guest's one character, the current one, stands in the champion list.
		Assert.Equal(first + 1, champions.GetGameFriendInfo(0).UserSN);
		Assert.Equal(1, champions.GetGameFriendInfo(0).SubInfo.CharacterLv);
	}

	[Fact]
	public void Lesson_StartsFromItsRepliesMarkedDone()
	{
		StartLobby();
		GuestLogin();
		WaitPopup();
		// The lesson overlay as its prefab holds it, already built.
		NewTutorialManager lessons = Game.GetComponent<NewTutorialManager>();
		lessons.m_NewTutorialObject = new GameObject("NewTutorial");
		Child(lessons.m_NewTutorialObject, "Camera/Button/tuto");
		lessons.m_NewTutorialScript = lessons.m_NewTutorialObject.AddComponent<UIEHNewTutorial>();

		lessons.StartTutorial(NewTutorialManager.TutorialType.EGunCompose);
		Assert.False(lessons.m_NewTutorialObject.activeSelf);
		Assert.True(RunUntil(() => lessons.m_Tutorial));

		Assert.True(lessons.m_NewTutorialObject.activeSelf);
		Assert.True(lessons.CheckTutorial(NewTutorialManager.TutorialType.EGunCompose));
	}

	// StartLobby, plus the loading page that StartLoading shows (its handler, the background camera,
	// the UI root) and what the missing prefabs and the first run would have settled: the lobby UI
	// built, terms agreed, a language chosen. The tables and managers are not ready yet.
	void StartLoadingPage()
	{
		StartLobby();
		UIManager ui = Game.GetObjectManager().UIManagerScript;
		ui.m_UIRoot = new GameObject("UI_Root");
		ui.m_UIRoot.AddComponent<UIRoot>();
		ui.m_BGUI = Child(ui.m_UIRoot, "BG");
		Child(ui.m_BGUI, "Camera").AddComponent<Camera>();
		ui.m_LoadingUI = Child(ui.m_UIRoot, "Loading");
		UIEventHandlerLoading loading = ui.EventHandlerLoadingScript = Child(ui.m_LoadingUI, "Camera/Loading").AddComponent<UIEventHandlerLoading>();
		loading.m_LoadingGage = Child(ui.m_LoadingUI, "Camera/Loading/Gage").AddComponent<UISlider>();
		loading.m_AccessTerms = Child(ui.m_LoadingUI, "Camera/Loading/AccessTerms");
		SetManagerState("m_LoadInitUI", true);
		DataManager.Instance().m_MyGameOption.m_GameOption.m_AgreeTerms = true;
		DataManager.Instance().m_MyLocalData.m_Data.SelectLanguage = 1;
	}

	void SetManagerState(string Field, object Value)
	{
		typeof(GameManagerUI).GetField(Field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Game.GetGameManagerUI(), Value);
	}
}
