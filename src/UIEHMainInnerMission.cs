/*
 * Drives the pre-game detail panel for four play modes: story missions, defence, survival rounds
 * and host dungeons. Each SetInner*Info method activates one page and points the shared
 * m_CommonPage, m_CommonLeftSide and m_CommonRightSide fields at it. It then fills labels,
 * difficulty badges, repeat-clear gauges and reward lists from the mission tables and the player's
 * progress in DataManager. The character block is rebuilt through SetCharacterList,
 * RefreshCenterProfile, ChangeCharacter and ReSelectProfile, which write the chosen character into
 * DataManager and place its render-texture preview. CheckPossibleGameStart compares equipped
 * damage and defence with stage requirements, switches the start button and records why start is
 * blocked. Four item toggles deduct their price from points or cash at once and keep the total in
 * buffers so RevertInGameItem can refund it, while Update polls the host countdown and times out
 * the item tooltip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIEHMainInnerMission : UIEventHandler
{
	#region UI Define
	//GAMESTART
	public enum E_GAMESTARTIMPOSSIBLETYPE
	{
		/// <summary>
		/// NON and NONE share the value 0 and mean start is allowed. In mission mode
		/// CheckPossibleGameStart resets to NON before testing, and the other members record the
		/// first blocking reason it finds. Callers read the value through GetStartImpossibleType or
		/// override it with SetStartConditionType.
		/// </summary>
		NON = 0,
		NONE = NON,
		NON_CHARACTER,
		NON_WEAPON,
		NON_ARMOR,
		NON_WEAPON_ARMOR,
		DAMAGE_LOW,
		DEFENCEPOWER_LOW,
		DAMAGE_DEFNECEPOWER_LOW,
	}
	#region MISSION

	/// <summary>
	/// Each mode has its own page with a left and a right side. The SetInner*Info methods activate
	/// one page and copy its three references into the m_Common* fields, which all later child
	/// lookups go through.
	/// </summary>
	public GameObject m_MissionPage;
	public GameObject m_MissionLeftSide;
	public GameObject m_MissionRightSide;

	#endregion

	#region DEFENCE
	public bool m______________________________________________________________________________________________________;

	public GameObject m_DefencePage;
	public GameObject m_DefenceLeftSide;
	public GameObject m_DefenceRightSide;

	#endregion

	#region SURVIVAL

	public bool m_________________________________________________________________________________________________________;

	public GameObject m_SurvivalPage;
	public GameObject m_SurvivalLeftSide;
	public GameObject m_SurvivalRightSide;

	#endregion

	#region HOST

	public bool m____________________________________________________________________________________________________;

	public GameObject m_HostPage;
	public GameObject m_HostLeftSide;
	public GameObject m_HostRightSide;
	/// <summary>
	/// Receives the host countdown as hh:mm:ss. SetDungeonRemainTime writes it, and Update calls
	/// that method every frame while the host page is active.
	/// </summary>
	public UILabel m_HostRemainTimeLabel;

	/// <summary>
	/// RemainTime holds the value polled last in Update. The hour, minute and second fields and
	/// their string forms are scratch storage for SetDungeonRemainTime and only keep the most
	/// recent formatting.
	/// </summary>
	private double RemainTime;
	private int m_Hour;
	private int m_Min;
	private int m_Second;
	private string m_Hour_String;
	private string m_Min_String;
	private string m_Second_String;
	private string m_Time;

	#endregion

	public bool m___________________________________________________________________________________________________;

	/// <summary>
	/// These point at whichever page SetInner*Info opened last. On_Tab1, On_Tab2,
	/// ShowRewardItemInfoToolTip and On_RepeatClearReward search children through them, so those
	/// methods need a page to have been opened first; until then these references are null.
	/// </summary>
	private GameObject m_CommonPage;	//선택된 페이지
	private GameObject m_CommonLeftSide;	//선택된 페이지에 왼쪽
	private GameObject m_CommonRightSide;	//선택된 페이지에 오른쪽
	#endregion

	public E_GAMESTARTIMPOSSIBLETYPE m_CurrentStartImpossibleType;

	/// <summary>
	/// Character list entry last passed to SetCurrentSelectItem. When a different entry is chosen,
	/// the old one gets SelectCancel, so only one entry stays highlighted.
	/// </summary>
	private GameObject m_CurrentSelectObj;
	/// <summary>
	/// Character type last shown by ReSelectProfile. CheckPossibleGameStart looks up the owned
	/// character through it, so a type the player does not own gives the NON_CHARACTER result.
	/// </summary>
	private int CurrentSelectCharacterType;

	//Select Character
	public GameObject UI_CharacterList;

	// Select Weapon

	public GameObject m_CharacterImageSet;
	public GameObject m_CharacterInfoObject;
	public GameObject m_WeaponObject;
	public GameObject m_DefenceEquipmentObject;

	public GameObject m_Grade_Normal;
	public GameObject m_Grade_Nightmare;
	public GameObject m_Grade_Hell;

	public GameObject m_CollectGold;
	public GameObject m_RepeatClearMissionObject;
	public GameObject m_MissionEnterCondition;
	public GameObject m_MissionClearCondition;
	/// <summary>
	/// Item slot the tooltip describes: -1 none, then 0 to 3 for items_01 to items_04 (the energy,
	/// power, bat and bless handlers set 0, 1, 2 and 3). ShowToolTip returns at once while the
	/// value is -1.
	/// </summary>
	private int m_CurrentSelectIngameItem = -1;
	public GameObject m_ItemObjectList;
	public GameObject m_ToolTip;

	// 3DCharacter
	private GameObject[] UI_RTCharacterList;
	/// <summary>
	/// Local scale of the last prefab loaded in CreateRTCharacter. ReSelectProfile applies it again
	/// whenever a preview is moved under the 3D container.
	/// </summary>
	Vector3 m_RTCharacterScale;
	// Status

	int m_MissionIndex;
	/// <summary>
	/// Detail index (mission plus difficulty) of the open page. It feeds the reward lists, the
	/// drop-item popup, mission-mode start checks and the On_Start popup.
	/// </summary>
	int m_MissionDetailIndex;
	/// <summary>
	/// Points (m_BufferPrice) and cash (m_BufferWater) already deducted for checked items the
	/// player did not own. RevertInGameItem adds both back and sets them to zero.
	/// </summary>
	int m_BufferPrice = 0;
	int m_BufferWater = 0;
	/// <summary>
	/// SetDefaultItemInventory sets these when the inventory holds at least one of the item. Owned
	/// items only toggle a check mark and cost nothing.
	/// </summary>
	bool m_HasItem_Bat = false;
	bool m_HasItem_Energy = false;
	bool m_HasItem_Power = false;
	bool m_HasItem_Bless = false;

	List<CharacterTable.CharacterInfo> m_CharacterList = new List<CharacterTable.CharacterInfo>();

	/// <summary>
	/// Checked state of each slot. It flips at the end of every On_CheckItem_* call that gets past
	/// the price check; an early return for lack of funds leaves it unchanged.
	/// </summary>
	bool m_IsCheck_Energy = false;
	bool m_IsCheck_Power = false;
	bool m_IsCheck_Bat = false;
	bool m_IsCheck_Bless = false;

	/// <summary>
	/// Seconds left until the collect-gold time of the shown mission. SetCollectGoldInfo_Cont
	/// refreshes it every second and keeps it at 0 or above.
	/// </summary>
	double RemainCollectGoldTime;



	int m_CurrentCategory = -1;

	/// <summary>
	/// Highest difficulty, 1 to 3, the player may pick for the shown mission. It is derived from
	/// which difficulties have a positive score and is read through GetMaxSelectEnableDifficulty.
	/// </summary>
	int m_MaxSelectEnableDifficulty = 1;

	int m_SelectDifficulty = 1;

	#region INGAME ITEM
	/// <summary>
	/// Default prices. As public serialized fields, values set on the component replace them.
	/// Energy, power and bat are charged in game points, bless in game cash.
	/// </summary>
	public int m_ItemPrice_Energy = 1;
	public int m_ItemPrice_Power = 10;
	public int m_ItemPrice_Bat = 100;
	public int m_ItemPrice_Bless = 1;
	#endregion

	#region MISSION

	public GameObject DungeonRewardList;

	/// <summary>
	/// Each reward list holds slot numbers 0..n-1. They are passed as the first argument to the
	/// list component's SetItem.
	/// </summary>
	List<int> m_DungeonRewardList = new List<int>();

	public GameObject MissionRewardList;

	List<int> m_MissionRewardList = new List<int>();

	public GameObject DefenceRewardList;

	List<int> m_DefenceRewardList = new List<int>();

	public GameObject SurvivalRewardList;

	List<int> m_SurvivalRewardList = new List<int>();

	public GameObject m_SurvivalRankList;

	/// <summary>
	/// True once a full repeat-clear gauge with a pending reward has been shown.
	/// On_RepeatClearReward does nothing while it is false.
	/// </summary>
	private bool m_IsRepeatClearReward;
	#endregion
	#region 경쟁미션

	/// <summary>
	/// Difficulty chosen in SetInnerMissionInfo, forced to 1 during the tutorial.
	/// GetCurrentSelectDifficuNum returns it.
	/// </summary>
	private int m_DifficultNum = 1;

	#endregion

	#region SURVIVAL
	int m_RoundNum; //라운드
	private bool Free;
	/// <summary>
	/// Gold cost of the selected survival round. It stays 0 when the round is free or has no table
	/// entry, and GetRoundPrice exposes it.
	/// </summary>
	private int RoundPrice;
	#endregion
	#region DEFENCE
	//디펜스 맵
	public GameObject DefenceMapList;
	/// <summary>
	/// Slot numbers 0..n-1 for the defence map list, one per distinct defence mission.
	/// </summary>
	List<int> m_DefenceMapList = new List<int>();
	#endregion
	#region HOST
	/// <summary>
	/// Which survival ranking tab is shown: 1 is the grade ranking, 2 the friend ranking. The value
	/// persists, so reopening the survival page restores the last tab.
	/// </summary>
	private int m_CurrentSelectTab = 1;
	/// <summary>
	/// True when the shown host dungeon is not today's dungeon. SetDungeonRemainTime then prints
	/// dashes instead of a countdown.
	/// </summary>
	private bool m_LockHostMission;
	/// <summary>
	/// m_DungeonIndex is 100100 + m_HostIndex, and m_DungeonDetailIndex is m_DungeonIndex * 10 +
	/// difficulty; SetInnerHostInfo sets both.
	/// </summary>
	private int m_HostIndex;
	private int m_DungeonIndex;
	private int m_DungeonDetailIndex;
	#endregion

	#region CheckValue
	/// <summary>
	/// Stats measured by the last mission-mode CheckPossibleGameStart, exposed by
	/// GetCurrentMaxDamage and GetCurrentMainDefencePower.
	/// </summary>
	private int m_CurrentMaxDamage;
	private int m_CurrentDefencePower;

	/// <summary>
	/// While true, On_CheckItem_Bat ignores clicks in mission and defence modes.
	/// </summary>
	private bool m_IsDefenceMode;
	#endregion

	/// <summary>
	/// Tooltip timer. Item handlers set m_IsPress, Update adds frame time, and both are cleared
	/// once three seconds pass.
	/// </summary>
	private bool m_IsPress;
	private float m_PressTime;
	

	/// <summary>
	/// Guard so CreateRTCharacter instantiates previews only once.
	/// </summary>
	private bool m_IsCreateRTChracter;

	private float m_LockOnAnimationLenght;

	/// <summary>
	/// Local positions captured in Initialize. Refresh code puts widgets back to these before
	/// adding offsets, so repeated refreshes do not move them further each time.
	/// </summary>
	private Vector3 m_ReplayInitVector;
	private Vector3 m_DefReplayInitVector;
	private Vector3 m_PlayOnfoLabelInitVector;
	/// <summary>
	/// Play_onoff position used when the replay button is visible. Unlike the others it is a fixed
	/// vector set in Initialize, not read from the scene.
	/// </summary>
	private Vector3 m_PlayOnfoLabelInitVector2;
	private Vector3 m_DifficultStateIconInitVector;

	protected override void Awake()
	{
		base.Awake();
	}


	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// The tooltip stays three seconds after the last item press. Frame time accumulates while
		// m_IsPress is set, and at 3.0 the tooltip is hidden and the timer cleared. ShowToolTip
		// zeroes the timer too, so each new press restarts the count.
		if (m_IsPress == true)
		{
			m_PressTime += Time.deltaTime;
			if (m_PressTime >= 3.0f)
			{
				if (m_ToolTip.gameObject.active)
				{
					m_ToolTip.gameObject.SetActive(false);
				}

				m_IsPress = false;
				m_PressTime = 0.0f;
			}
		}


		// On any left click the tooltip closes unless a physics ray from the UI camera hits one of
		// the item slots items_01 to items_04. A hit on a slot keeps it open so that slot's own
		// handler can refill it.
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = ObjectManagerScript.CameraUIMain.ScreenPointToRay(Input.mousePosition);
			bool _isCollider = Physics.Raycast(ray, out hit);
			bool _activeToolTip = false;

			// Compares the hit collider's transform with each slot child by reference. With no
			// collider hit the flag stays false and the tooltip closes.
			for (int i = 0; i < 4; i++)
			{
				if (_isCollider)
				{
					if (hit.collider.transform == m_ItemObjectList.transform.FindChild("items_0" + (i + 1)))
					{
						_activeToolTip = true;
					}
				}
			}

			if (_activeToolTip == false)
			{
				if (m_ToolTip.gameObject.active)
				{
					m_ToolTip.gameObject.SetActive(false);
				}

				m_IsPress = false;
				m_PressTime = 0.0f;
			}
		}


		// While the host page is visible, the countdown is re-read from the map panel every frame
		// rather than counted down here.
		if (m_HostPage.activeSelf)
		{
			RemainTime = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetHostRemainTime();
			SetDungeonRemainTime(RemainTime);
		}
	}

	public override void Initialize()
	{
		// One-time setup: hides the host name, clears and hides the tooltip, initializes the six
		// child list components and records baseline positions.
		base.Initialize();

		this.transform.Find("Page_Host/Host_name").gameObject.SetActive(false);

		m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = string.Empty;
		m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = string.Empty;
		m_ToolTip.gameObject.SetActive(false);

		DungeonRewardList.GetComponent<UIDungeonRewardList>().Initialize();
		MissionRewardList.GetComponent<UIMissionRewardList>().Initialize();
		DefenceRewardList.GetComponent<UIMissionRewardList>().Initialize();
		SurvivalRewardList.GetComponent<UISurvivalRewardList>().Initialize();
		m_SurvivalRankList.GetComponent<UIRankFriendList>().Initialize();
		DefenceMapList.GetComponent<UIDefenceMapItemList>().Initialize();
		
		// These baselines are used by SetInnerDefenceInfo and SetInnerMissionInfo, which move
		// widgets relative to them. They have to be read before any refresh moves the widgets.
		m_ReplayInitVector = m_MissionLeftSide.transform.FindChild("Side/Story/Replay_button").localPosition;
		m_DefReplayInitVector = m_DefenceLeftSide.transform.FindChild("Side/Story/Replay_button").localPosition;
		m_PlayOnfoLabelInitVector = m_MissionLeftSide.transform.FindChild("Side/Story/Play_onoff").localPosition;
		m_PlayOnfoLabelInitVector2 = new Vector3(24.2f, 80.42f, 0.0f);
		// Baseline for the three difficulty status icons. Each refresh puts the icons back here,
		// then shifts x by the width of the localized label.
		m_DifficultStateIconInitVector = this.m_MissionRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status").localPosition;
	}

	public override void Open()
	{

	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		// The reward list panels get a depth one above this panel so they draw over it; for
		// example, CurrentDepth 20 puts this panel at 20 and the lists at 21.
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		DungeonRewardList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
		MissionRewardList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
		SurvivalRewardList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	private IEnumerator LoadUI()
	{
		// Shows the loading popup and waits 0.1 s so it can appear, then builds the character
		// selection list. Only after that does it close the popup, mark the UI loaded and reset
		// the page state.
		m_PopupManger.Open_WaitLoading(3, false, null);
		yield return new WaitForSeconds(0.1f);

		//캐릭터 선택 리스트 활성
		UI_CharacterList.GetComponent<CharacterSelect_ItemList>().Initialize();

		m_PopupManger.Close_WaitLoading(false);
		m_LoadUI = true;
		InitInfo();

		yield return new WaitForSeconds(0.1f);
	}

	//처음 한번만 실행
	//UI가 열림 + UI 생성
	public void InitInfo()
	{
		// Clears category and selection, hides the 3D character and deactivates the mission,
		// defence and survival pages, so none of them shows until a SetInner*Info call picks one.
		m_CurrentCategory = -1;

		m_CurrentSelectObj = null;

		ObjectManagerScript.UIManagerScript.Show_UI_3DCharacter(false);

		m_MissionPage.SetActive(false);
		m_DefencePage.SetActive(false);
		m_SurvivalPage.SetActive(false);
	}



	public override void Close()
	{

	}

	public void SetGameDifficultScore(int Score1, int Score2, int Score3)
	{
	}

	public void SetSelectMissionDetailIndex(int MissionDetailIndex)
	{
		m_MissionDetailIndex = MissionDetailIndex;
	}

	public int GetSelectMissionDetailIndex()
	{
		return m_MissionDetailIndex;
	}

	public void RefreshRepeatRewardIcon()
	{

	}

	public int GetCurrentSelectDifficuNum()
	{
		return m_DifficultNum;
	}



	#region DEFENCE
	public void SetDefenceMapList()
	{
		// Builds the defence map list. The table's defence detail indices are reduced to distinct
		// mission indices in first-seen order; for example, details that map to missions A, A, B
		// give [A, B] and a count of 2.
		m_DefenceMapList.Clear();

		List<int> _MissionDetailIndex = ObjectManagerScript.MissionTableScript.GetDefenceMissionDetailIndexList();
		List<int> _MissionIndex = new List<int>();

		// The map panel's title line is hidden whenever this list is rebuilt.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_DefenceMap.transform.FindChild("title_Line").gameObject.SetActive(false);

		bool _IsExistMission = false;
		// Linear duplicate check for each entry. _IsExistMission is reset after every outer step
		// so a match for one entry does not carry over to the next.
		for (int i = 0; i < _MissionDetailIndex.Count; i++)
		{
			int _MissionIndex1 = ObjectManagerScript.GetMissionDetailIndexToMissionIndex(_MissionDetailIndex[i]);

			for (int j = 0; j < _MissionIndex.Count; j++)
			{
				if (_MissionIndex1 == _MissionIndex[j])
				{
					_IsExistMission = true;
				}
			}
			if (_IsExistMission == false)
			{
				_MissionIndex.Add(_MissionIndex1);
			}
			_IsExistMission = false;
		}

		int _MissionCount = _MissionIndex.Count;

		for (int i = 0; i < _MissionCount; i++)
		{
			m_DefenceMapList.Add(i);
		}

		// List components follow a fixed sequence: Init(count), SetItem for each slot, then End().
		// Slot i receives the i-th distinct mission index.
		DefenceMapList.GetComponent<UIDefenceMapItemList>().Init(_MissionCount);

		for (int i = 0; i < _MissionCount; i++)
		{
			DefenceMapList.GetComponent<UIDefenceMapItemList>().SetItem(m_DefenceMapList[i], _MissionIndex[i]);
		}

		DefenceMapList.GetComponent<UIDefenceMapItemList>().End();

	}
	#endregion

	#region SURVIVAL
	public void SetInnerSurvivalInfo(int RoundNum, bool Refresh = true, bool Auto = false)
	{
		// Opens the survival page for one round. It fills the friend and grade rankings, best
		// score, chosen ranking tab, round cost, previous-round score total, start button and
		// reward list. With Auto set, the start popup opens right after.
		m_MissionPage.SetActive(false);
		m_DefencePage.SetActive(false);
		m_SurvivalPage.SetActive(true);
		m_HostPage.SetActive(false);

		// From here on the m_Common* fields refer to the survival page; the label lookups below
		// and On_Tab1 and On_Tab2 depend on this.
		m_CommonPage = m_SurvivalPage;
		m_CommonLeftSide = m_SurvivalLeftSide;
		m_CommonRightSide = m_SurvivalRightSide;
		
		// Stored before SetSurvivalReward and On_Start, which read m_RoundNum rather than the
		// parameter.
		m_RoundNum = RoundNum;

		//점수랭크셋팅

		int _GameFriendCount = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendListCount();

		// With no registered friends, the friend rank shows a fixed text and an empty number.
		if (_GameFriendCount == 0)
		{
			m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/FriendRank/Label01").GetComponent<UILabel>().text = "NoLeague";
			m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/FriendRank/Label_Number").GetComponent<UILabel>().text = "";
		}
		else
		{
			// Builds an entry for the player from the game-friend list and appends it to the
			// shared registered-friend list. After sorting, the player's 1-based position is read
			// and the entry is removed again. The add and the remove must stay paired or the
			// player would remain in the shared list.
			int _MyIndex = 0;

			int _TotalFriendCount = DataManager.Instance().m_GameFriendList.GetGameFriendCount();
			RankFriendInfo _MyRankFriendInfo = new RankFriendInfo();

			for (int i = 0; i < _TotalFriendCount; i++)
			{
				GameFriendList.GameFriendInfo _GameFriendInfo = DataManager.Instance().m_GameFriendList.GetGameFriendInfo(i);

				if (_GameFriendInfo.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
				{
					_MyRankFriendInfo.m_UserSN = _GameFriendInfo.UserSN;
					_MyRankFriendInfo.m_Name = _GameFriendInfo.SubInfo.UserNick;
					_MyRankFriendInfo.m_Score = _GameFriendInfo.WeekRecord;
				}
			}

			GameFriendList.GameRegisteredFriendInfo _GameRegisteredFriendInfo = new GameFriendList.GameRegisteredFriendInfo();

			if (_MyRankFriendInfo != null)
			{
				_GameRegisteredFriendInfo.UserSN = _MyRankFriendInfo.m_UserSN;
				_GameRegisteredFriendInfo.WeekRecord = _MyRankFriendInfo.m_Score;
				_GameRegisteredFriendInfo.NickName = _MyRankFriendInfo.m_Name;
			}

			List<GameFriendList.GameRegisteredFriendInfo> _GameRegisteredFriend = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriend();
			_GameRegisteredFriend.Add(_GameRegisteredFriendInfo);
		

			// Sorting happens after the player's entry is added so the position read below counts
			// the player among friends.
			DataManager.Instance().m_GameFriendList.SortFriendRank();

			for (int i = 0; i < _GameFriendCount; i++)
			{
				GameFriendList.GameRegisteredFriendInfo _GameFriendInfo = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendByIndex(i);
				if (_GameFriendInfo.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
				{
					// The position is 1-based and the label is that number followed by a fixed
					// "th" suffix.
					_MyIndex = i + 1;
				}
			}

			// Removes the exact record appended above, leaving the shared list as it was.
			_GameRegisteredFriend.Remove(_GameRegisteredFriendInfo);

			m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/FriendRank/Label_Number").GetComponent<UILabel>().text = _MyIndex.ToString() + "th";
		}

		// All five grade icons are hidden first so only the branch for the current grade turns one
		// on. A grade outside 0 to 4 leaves every icon hidden and the grade name label unchanged.
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/diamond").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/Ruby").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/sapphire").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/gold").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/silver").gameObject.SetActive(false);

		// The grade rank counts the full game-friend list, not the registered friends used for the
		// friend rank.
		_GameFriendCount = DataManager.Instance().m_GameFriendList.GetGameFriendCount();

		if (_GameFriendCount == 0)
		{
			m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label01").GetComponent<UILabel>().text = "NoLeague";
			m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label_Number").GetComponent<UILabel>().text = "";
		}
		else
		{
			int _Index = 0;
			// _Index ends as the player's 1-based position in the game-friend list and becomes the
			// grade-rank number.
			for (int i = 0; i < _GameFriendCount; i++)
			{
				RankFriendInfo _RankFriendInfo = new RankFriendInfo();

				GameFriendList.GameFriendInfo _GameFriendInfo = DataManager.Instance().m_GameFriendList.GetGameFriendInfo(i);

				if (_GameFriendInfo.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
				{
					_Index = i + 1;
				}
			}

			// Grades 0 to 4 each pick the localized grade name (same key, grade as sub-index) and
			// the matching icon.
			int _Grade = DataManager.Instance().m_GameFriendList.GetMyGrade();

			if (_Grade == 0)
			{
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 0);
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/diamond").gameObject.SetActive(true);
			}
			else if (_Grade == 1)
			{
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 1);
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/Ruby").gameObject.SetActive(true);
			}
			else if (_Grade == 2)
			{
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 2);
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/sapphire").gameObject.SetActive(true);
			}
			else if (_Grade == 3)
			{
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 3);
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/gold").gameObject.SetActive(true);
			}
			else if (_Grade == 4)
			{
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 4);
				m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon/silver").gameObject.SetActive(true);
			}

			m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank/Label_Number").GetComponent<UILabel>().text = _Index.ToString() + "th";
		}

		//최고기록 셋팅
		int _MaxScore = DataManager.Instance().m_MySurvivalRecord.GetMaxScore();
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/HighScore/Label_Number").GetComponent<UILabel>().text = _MaxScore.ToString();

		//탭 셋팅
		if (m_CurrentSelectTab == 1)
		{
			On_Tab1();
		}
		else
		{
			On_Tab2();
		}

		//Round
		m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2150, 0, RoundNum.ToString());

		//Round Price
		int _Price = 0;
		// Reset first, so only the priced branch below leaves a non-zero cost for GetRoundPrice.
		RoundPrice = 0;

		// Round info is looked up with RoundNum - 1, so round 1 reads table entry 0. A missing
		// entry leaves the price at 0 and the round is treated as free.
		ProductTable.SurvivalRoundInfo _SurvivalRoundInfo = ObjectManagerScript.ProductTableScript.GetSurvivalRoundInfo(RoundNum - 1);
		if (_SurvivalRoundInfo != null)
		{
			_Price = _SurvivalRoundInfo.CostGold;
		}

		m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number").GetComponent<UILabel>().text = "";
		m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number_text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2017, 0);

		// A priced round is free once a higher round is unlocked. For example, with rounds
		// unlocked up to 5, round 3 shows the free text and round 5 shows its gold cost, which
		// RoundPrice keeps.
		if (_Price > 0)
		{
			if (RoundNum < DataManager.Instance().m_MySurvivalRecord.GetMaxUnLockRound())
			{
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/gold_icon").gameObject.SetActive(false);
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number_text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2017, 0);
				Free = true;
			}
			else
			{
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/gold_icon").gameObject.SetActive(true);
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number_text").GetComponent<UILabel>().text = "";
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number").GetComponent<UILabel>().text = _Price.ToString();
				RoundPrice = _Price;
			}
		}
		else
		{
			m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/gold_icon").gameObject.SetActive(false);
			m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number_text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2017, 0);
			Free = true;
		}

		// Right-hand score: rounds above the unlocked maximum show dashes, round 0 shows 0, and
		// otherwise the scores of rounds 1 to RoundNum - 1 are summed; for example, RoundNum 4
		// adds rounds 1, 2 and 3.
		if (RoundNum != 0)
		{
			if (RoundNum > DataManager.Instance().m_MySurvivalRecord.GetMaxUnLockRound())
			{
				// This runs after the price block and overwrites its labels with dashes for rounds
				// not yet unlocked.
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/gold_icon").gameObject.SetActive(false);
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number").GetComponent<UILabel>().text = "--";
				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_01/Label_Number_text").GetComponent<UILabel>().text = "--";

				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_02/Label_Number").gameObject.GetComponent<UILabel>().text = "--";
			}
			else
			{
				int _TotalScore = 0;
				//이전 라운드 스코어

				for (int i = 1; i < RoundNum; i++)
				{
					MySurvivalRecord.SurvivalRecordInfo _PreviousRoundRecord = DataManager.Instance().m_MySurvivalRecord.GetRoundRecord(i);
					_TotalScore += _PreviousRoundRecord.Score;
				}

				m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_02/Label_Number").gameObject.GetComponent<UILabel>().text = _TotalScore.ToString();
			}
		}
		else
		{
			m_CommonRightSide.transform.FindChild("Surv_info/info/Info_text/Parachute_02/Label_Number").gameObject.GetComponent<UILabel>().text = "0";
		}


		// Start is available up to and including the highest unlocked round.
		if (RoundNum <= DataManager.Instance().m_MySurvivalRecord.GetMaxUnLockRound())
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(false);

		}
		else
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(false);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(true);
		}

		SetSurvivalReward();

		if (Auto)
		{
			On_Start();
		}
	}
	#endregion
	#region DEFENCE
	public void SetInnerDefenceInfo(int DefWorldNum = 1, int DefActNum = 101, int DefStageNum = 1, int DefDifficultNum = 1, bool Refresh = true, bool Auto = false)
	{
		// Opens the defence page for one world, act, stage and difficulty. It stores the mission
		// and detail indices, informs the map panel, and fills title, story, unlock text,
		// repeat-clear gauge (only with Refresh), difficulty badges and rewards. The start button
		// follows the mission state.
		m_MissionPage.SetActive(false);
		m_DefencePage.SetActive(true);
		m_SurvivalPage.SetActive(false);
		m_HostPage.SetActive(false);

		m_CommonPage = m_DefencePage;
		m_CommonLeftSide = m_DefenceLeftSide;
		m_CommonRightSide = m_DefenceRightSide;
		
		if (!m_CommonPage.activeSelf)
		{
			m_CommonPage.SetActive(true);
		}

		int DifWorldNum = DefWorldNum;
		int DifActNum = DefActNum;
		int DifMissionNum = DefStageNum;
		int DifDiffNum = DefDifficultNum;

		// Both indices are written to fields first because SetDefenceReward, On_Start and
		// SelectDefenceDifficult read them later.
		int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex(DifWorldNum, DifActNum, DifMissionNum, DifDiffNum);
		int MissionIndex = ObjectManagerScript.GetMissionDetailIndexToMissionIndex(MissionDetailIndex);

		m_MissionIndex = MissionIndex;
		m_MissionDetailIndex = MissionDetailIndex;

		// Keeps the map panel's selection in step with this page.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetInfo(DifWorldNum, DifActNum, DifMissionNum, DifDiffNum);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetMissionDetailNum(DifDiffNum);

		MyMissionInfo.MissionProcessState PlayType = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(DifWorldNum, DifActNum, DifMissionNum, DifDiffNum);

		MissionTable.MissionStageInfo MissionStageInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(ObjectManagerScript.MakeMissionDetailIndex(DifWorldNum, DifActNum, DifMissionNum, DifDiffNum));

		m_CommonLeftSide.transform.FindChild("Side/Story/DefTitleField/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(ObjectManagerScript.MissionTableScript.GetMissionNameMainKey(m_MissionDetailIndex),0);
		//스토리
		int[] StoryIndex = ObjectManagerScript.MissionTableScript.GetMissionStoryLocalLizeIndexKey(m_MissionDetailIndex);

		// A missing story key falls back to a fixed text. The story label is hidden right after on
		// this page, but its height still feeds the button layout.
		if (StoryIndex == null)
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/TextField/Label01").GetComponent<UILabel>().text = "스토리가 없음";
		}
		else
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/TextField/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(StoryIndex[0], StoryIndex[1], StoryIndex[2]);
		}

		m_CommonLeftSide.transform.FindChild("Side/Story/TextField/Label01").gameObject.SetActive(false);

		m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(false);
		// The replay button returns to its captured position and is then raised by half the story
		// label's height plus 1. For example, height 81 gives 81 / 2 = 40 in integer division, so
		// y grows by 41. Resetting first stops the shift from adding up on every refresh.
		m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").localPosition = m_DefReplayInitVector;

		float _SizeY = m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").localPosition.y + ((m_CommonLeftSide.transform.FindChild("Side/Story/TextField/Label01").GetComponent<UILabel>().height / 2) + 1);

		Vector3 _Position = m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").localPosition;
		_Position.y = _SizeY;
		m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").localPosition = _Position;

		m_CommonLeftSide.transform.FindChild("PlayReward").gameObject.SetActive(false);

		// Playable, completed, or the fixed world 1 act 1 stage 3 case shows the "on" state and
		// the repeat reward block. Otherwise the reward block still shows if difficulty 1 is
		// playable, and the "off" label lists unlock conditions.
		if (PlayType == MyMissionInfo.MissionProcessState.Play_Enable || PlayType == MyMissionInfo.MissionProcessState.Complete ||
			(DifWorldNum == 1 && DifActNum == 1 && DifMissionNum == 3))
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/On").gameObject.SetActive(true);
			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/On/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5390, 0);

			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/Off").gameObject.SetActive(false);
			m_CommonLeftSide.transform.FindChild("PlayReward").gameObject.SetActive(true);
		}
		else
		{
			MyMissionInfo.MissionProcessState FirstPlayType = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(DifWorldNum, DifActNum, DifMissionNum, 1);

			if (FirstPlayType == MyMissionInfo.MissionProcessState.Play_Enable || FirstPlayType == MyMissionInfo.MissionProcessState.Complete)
			{
				m_CommonLeftSide.transform.FindChild("PlayReward").gameObject.SetActive(true);
			}

			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/On").gameObject.SetActive(false);
			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/Off").gameObject.SetActive(true);
			string _String = null;
			string _Subject = null;
			//요구 미션 들을 보여준다

			for (int i = 0; i < 3; i++)
			{
				int _RequestMissionDetailIndex = 0;

				if (i == 0)
				{
					_RequestMissionDetailIndex = MissionStageInfo.Condition_Mission_1;
				}
				else if (i == 1)
				{
					_RequestMissionDetailIndex = MissionStageInfo.Condition_Mission_2;
				}
				else if (i == 2)
				{
					_RequestMissionDetailIndex = MissionStageInfo.Condition_Mission_3;
				}

				if (_RequestMissionDetailIndex != 0)
				{
					int _Act = ObjectManagerScript.GetMissionDetailIndexToActNum(_RequestMissionDetailIndex);
					int _Stage = ObjectManagerScript.GetMissionDetailIndexToMissionNum(_RequestMissionDetailIndex);
					int _Difficulty = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(_RequestMissionDetailIndex);
					int _MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex(1, _Act, _Stage, _Difficulty);
					string _MissionName = LocalizationTable.GetLocalizationText(ObjectManagerScript.MissionTableScript.GetMissionNameMainKey(_MissionDetailIndex), 0);
					if (_Difficulty == 1)
					{
						_String = LocalizationTable.GetLocalizationText(5460, 0, _MissionName);
					}
					else if (_Difficulty == 2)
					{
						_String = LocalizationTable.GetLocalizationText(5461, 0, _MissionName);
					}
					else if (_Difficulty == 3)
					{
						_String = LocalizationTable.GetLocalizationText(5462, 0, _MissionName);
					}
				}
			}

			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/Off/Label01").GetComponent<UILabel>().text = _String;

		}

		//그룹 미션 판정
		if (Refresh)
		{
			// Repeat-clear gauge: reward type 1, 2 or 3 sets a target of 5, 7 or 10 clears and
			// shows only the matching gauge object.
			MissionTable.RepeatClearMissionStageInfo _RepeatClearMissionStageInfo = ObjectManagerScript.MissionTableScript.GetRepeatClearMissionInfo(MissionIndex);
			if (_RepeatClearMissionStageInfo != null)
			{
				int _RepeatClearMissionCount = 0;
				if (_RepeatClearMissionStageInfo.RepeatClearMissionRewardType == 1)
				{
					_RepeatClearMissionCount = 5;
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga5").gameObject.SetActive(true);
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga7").gameObject.SetActive(false);
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga10").gameObject.SetActive(false);
				}
				if (_RepeatClearMissionStageInfo.RepeatClearMissionRewardType == 2)
				{
					_RepeatClearMissionCount = 7;
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga5").gameObject.SetActive(false);
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga7").gameObject.SetActive(true);
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga10").gameObject.SetActive(false);
				}
				if (_RepeatClearMissionStageInfo.RepeatClearMissionRewardType == 3)
				{
					_RepeatClearMissionCount = 10;
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga5").gameObject.SetActive(false);
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga7").gameObject.SetActive(false);
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga10").gameObject.SetActive(true);
				}

				// The target count is passed into the localized title as its parameter.
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25056, 1, _RepeatClearMissionCount.ToString());


				MyMissionInfo.RepeatClearMissionInfo RepeatClearMissionInfo = DataManager.Instance().m_MyMissionInfo.GetRepeatClearMissionInfoList(MissionIndex);
				MissionTable.RepeatClearMissionStageInfo RepeatClearMission = ObjectManagerScript.MissionTableScript.GetRepeatClearMissionInfo(m_MissionIndex);

				// Progress in the current cycle and number of finished cycles; for example, target
				// 5 and 12 clears give 2 and 2.
				int _Count = RepeatClearMissionInfo.ClearCount % _RepeatClearMissionCount;

				int _DescRewardValue = 0;
				int _Quotient = RepeatClearMissionInfo.ClearCount / _RepeatClearMissionCount; //나머지 하고 몫
				string RewardIconPath = "PlayReward/Clear_charge_Guage/Base_Primary_left/Item_01/Items";
				// Every reward icon and the claim mark are hidden first, so at most one icon and
				// mark end up visible.
				for (int i = 0; i < m_CommonLeftSide.transform.FindChild(RewardIconPath).childCount; i++)
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath).GetChild(i).gameObject.SetActive(false);
				}
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/Item_01/clear_right").gameObject.SetActive(false);

				// When a reward is pending and the count is an exact multiple, the gauge shows
				// full (10 clears with target 5 gives 5/5), the claim mark appears and claiming is
				// allowed. The reward icon is then the number of finished cycles.
				if (RepeatClearMissionInfo.RewardFlag && _Count == 0)
				{
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/Item_01/clear_right").gameObject.SetActive(true);
					_Count = _RepeatClearMissionCount;

					m_IsRepeatClearReward = true;

					if (_Quotient > 3)
					{
						_DescRewardValue = _Quotient;
					}
					else
					{
						_DescRewardValue = RepeatClearMissionInfo.ClearCount / _RepeatClearMissionCount;
					}
				}
				else
				{
					// Without a pending reward the icon shows the next one: the quotient (both
					// sub-branches compute it) is advanced by one with 3 wrapping to 1. Quotients
					// 0, 1, 2, 3 give icons 1, 2, 3, 1; larger quotients match no icon.
					if (_Quotient > 3)
					{
						_DescRewardValue = _Quotient;
					}
					else
					{
						_DescRewardValue = RepeatClearMissionInfo.ClearCount / _RepeatClearMissionCount;
					}

					if (_DescRewardValue == 3)
					{
						_DescRewardValue = 1;
					}
					else
					{
						_DescRewardValue++;
					}
				}

				// Value 1 shows a gold icon, 2 the rare ability icon and 3 a water icon. Table
				// sprite names pick one of three variants, and a name not listed shows nothing.
				if (_DescRewardValue == 1)
				{
					if (RepeatClearMission.RepeatClearMissionRewardItemSprite_1 == "gold03")
					{
						m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_G01").gameObject.SetActive(true);
					}
					else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_1 == "gold04")
					{
						m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_G02").gameObject.SetActive(true);
					}
					else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_1 == "gold05")
					{
						m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_G03").gameObject.SetActive(true);
					}
				}
				else if (_DescRewardValue == 2)
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_Abil_Rare").gameObject.SetActive(true);
				}
				else if (_DescRewardValue == 3)
				{
					if (RepeatClearMission.RepeatClearMissionRewardItemSprite_3 == "icon_water01")
					{
						m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_W01").gameObject.SetActive(true);
					}
					else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_3 == "icon_water02")
					{
						m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_W02").gameObject.SetActive(true);
					}
					else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_3 == "icon_water03")
					{
						m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_W03").gameObject.SetActive(true);
					}
				}

				// The numerator label and the lit segments both use _Count. Every segment of the
				// active gauge is turned off, then the first _Count are turned on; for example,
				// 2/5 lights segments 0 and 1.
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/numerator").GetComponent<UILabel>().text = _Count.ToString() + "/" + _RepeatClearMissionCount.ToString();

				int _ActiveGaugeCount = m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga" + _RepeatClearMissionCount.ToString() + "/On_gauge").GetChildCount();
				for (int i = 0; i < _ActiveGaugeCount; i++)
				{
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga" + _RepeatClearMissionCount.ToString() + "/On_gauge").GetChild(i).gameObject.SetActive(false);
				}

				for (int i = 0; i < _Count; i++)
				{
					m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga" + _RepeatClearMissionCount.ToString() + "/On_gauge").GetChild(i).gameObject.SetActive(true);
				}
			}
		}

		//난이도 판정
		int _1Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(DifWorldNum, DifActNum, DifMissionNum, 1);
		int _2Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(DifWorldNum, DifActNum, DifMissionNum, 2);
		int _3Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(DifWorldNum, DifActNum, DifMissionNum, 3);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Lock").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Non_cleard").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Lock").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Non_cleard").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Cleard").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Lock").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Non_cleard").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Cleard").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(true);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(true);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(true);

		// Restoring the baseline before shifting keeps the icon beside its label even when the
		// localized text length changes between refreshes.
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status").localPosition = m_DifficultStateIconInitVector;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5387, 0);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").GetComponent<UILabel>().AssumeNaturalSize();
				
		// _SizeY here is a horizontal offset: label width times its x scale, added to the baseline
		// x. For example, baseline 10, width 40 and scale 1 give x = 50.
		_SizeY = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").GetComponent<UILabel>().width * m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").localScale.x;
		_Position = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status").localPosition;
		_SizeY = _Position.x + _SizeY;
		_Position.x = _SizeY;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status").localPosition = _Position;

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status").localPosition = m_DifficultStateIconInitVector;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5388, 0);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").GetComponent<UILabel>().AssumeNaturalSize();

		_SizeY = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").GetComponent<UILabel>().width * m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").localScale.x;
		_Position = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status").localPosition;
		_SizeY = _Position.x + _SizeY;
		_Position.x = _SizeY;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status").localPosition = _Position;

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status").localPosition = m_DifficultStateIconInitVector;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5389, 0);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").GetComponent<UILabel>().AssumeNaturalSize();

		_SizeY = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").GetComponent<UILabel>().width * m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").localScale.x;
		_Position = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status").localPosition;
		_SizeY = _Position.x + _SizeY;
		_Position.x = _SizeY;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status").localPosition = _Position;

		
		// Four cases. No score locks difficulties 2 and 3 and marks 1 as locked or not cleared
		// from its state (max 1). Normal only cleared opens 2 (max 2). Normal and nightmare
		// cleared opens 3 (max 3), and all cleared also gives max 3. Other combinations match no
		// case, leaving badges hidden and the maximum unchanged.
		if (_1Score <= 0 && _2Score <= 0 && _3Score <= 0)
		{
			MyMissionInfo.MissionProcessState MissionStat = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(DifWorldNum, DifActNum, DifMissionNum, 1);
			m_MaxSelectEnableDifficulty = 1;

			if (MissionStat == MyMissionInfo.MissionProcessState.Lock ||
				MissionStat == MyMissionInfo.MissionProcessState.Play_Wait)
			{
				m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Lock").gameObject.SetActive(true);
			}
			else
			{
				m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Non_cleard").gameObject.SetActive(true);
			}

			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Lock").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Lock").gameObject.SetActive(true);
		}
		else if (_1Score > 0 && _2Score <= 0 && _3Score <= 0)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Non_cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Lock").gameObject.SetActive(true);

			m_MaxSelectEnableDifficulty = 2;
		}
		else if (_1Score > 0 && _2Score > 0 && _3Score <= 0)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Non_cleard").gameObject.SetActive(true);

			m_MaxSelectEnableDifficulty = 3;
		}
		else if (_1Score > 0 && _2Score > 0 && _3Score > 0)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Cleard").gameObject.SetActive(true);

			m_MaxSelectEnableDifficulty = 3;
		}

		// Highlights the requested difficulty. Values outside 1 to 3 leave all three unselected.
		if (DifDiffNum == 1)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(false);
		}
		else if (DifDiffNum == 2)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(false);
		}
		else if (DifDiffNum == 3)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(false);
		}

		SetDefenceReward();

		// Start is enabled only for Play_Enable or Complete; the world 1 act 1 stage 3 exception
		// above affects labels only.
		if (PlayType == MyMissionInfo.MissionProcessState.Complete || PlayType == MyMissionInfo.MissionProcessState.Play_Enable)
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(false);
		}
		else
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(false);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(true);
		}

		if (Auto)
		{
			On_Start();
		}
	}

	public void SelectDefenceMapList(int Index, int MissionIndex)
	{
		// Highlights the chosen map entry and opens the defence page at the next uncleared
		// difficulty: none cleared gives 1, normal cleared gives 2, nightmare or hell cleared
		// gives 3.
		int _MissionWorldNum = ObjectManagerScript.GetMissionIndexToWorldNum(MissionIndex);
		int _MissionActNum = ObjectManagerScript.GetMissionIndexToActNum(MissionIndex);
		int _MissionMissionNum = ObjectManagerScript.GetMissionIndexToMissionNum(MissionIndex);

		// The previous highlight is removed before the new one is set, so only one entry is
		// marked.
		DefenceMapList.GetComponent<UIDefenceMapItemList>().UnSelectDefenceMapList();
		DefenceMapList.GetComponent<UIDefenceMapItemList>().SelectDefenceMapList(Index);

		//최고 난이도 파악
		int _1Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 1);
		int _2Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 2);
		int _3Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 3);

		int _Difficult = 1;

		if (_1Score > 0)
		{
			_Difficult = 2;
		}

		if (_2Score > 0)
		{
			_Difficult = 3;
		}

		if (_3Score > 0)
		{
			_Difficult = 3;
		}

		//현재 인덱스 해당 미션 디펜스 유아이 오픈
		SetInnerDefenceInfo(_MissionWorldNum, _MissionActNum, _MissionMissionNum, _Difficult, true, false);
	}
	#endregion
	#region HOST
	public void SetInnerHostInfo(int HostIndex, int Difficult = 1, bool Auto = false)
	{
		// Opens the host dungeon page. It computes the dungeon indices, stores them in the shared
		// game info, sets the entry label to 0/1 or 1/1 from the pay flag, highlights the
		// difficulty, enables start only for today's dungeon and fills the reward list.
		m_MissionPage.SetActive(false);
		m_DefencePage.SetActive(false);
		m_SurvivalPage.SetActive(false);
		m_HostPage.SetActive(true);

		m_CommonPage = m_HostPage;
		m_CommonLeftSide = m_HostLeftSide;
		m_CommonRightSide = m_HostRightSide;

		if (!m_CommonPage.activeSelf)
		{
			m_CommonPage.SetActive(true);
		}

		m_HostIndex = HostIndex;
		// For example, HostIndex 3 and Difficult 2 give dungeon 100103 and detail 1001032.
		m_DungeonIndex = 100100 + HostIndex;
		m_DungeonDetailIndex = m_DungeonIndex * 10 + Difficult;

		// Written to the shared game info, where other screens read the current dungeon.
		DataManager.Instance().m_MyGameInfo.m_DungeonIndex = m_DungeonIndex;
		DataManager.Instance().m_MyGameInfo.m_DungeonDetailIndex = m_DungeonDetailIndex;

		if (DataManager.Instance().m_MyGameInfo.m_DungeonIndex == m_DungeonIndex)
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(false);

			//돈 안낸 상황이면 0/1
			if (DataManager.Instance().m_MyGameInfo.m_DungeonPay == false)
			{
				m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on/Label_num").GetComponent<UILabel>().text = "0/1";
			}
			else
			{
				m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on/Label_num").GetComponent<UILabel>().text = "1/1";
			}
		}
		else
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(false);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(true);

			//돈 안낸 상황이면 0/1
			if (DataManager.Instance().m_MyGameInfo.m_DungeonPay == false)
			{
				m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off/Label_num").GetComponent<UILabel>().text = "0/1";
			}
			else
			{
				m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off/Label_num").GetComponent<UILabel>().text = "1/1";
			}
		}

		// All selection marks are cleared first; the chosen difficulty then gets the line and the
		// other two the unselected mark. A value outside 1 to 3 leaves all cleared.
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(false);

		if (Difficult == 1)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(false);

			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(true);
		}
		else if (Difficult == 2)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(false);

			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(true);
		}
		else if (Difficult == 3)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(false);

			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(true);
		}

		// Sets the final start-button state: only the dungeon matching today's index is playable.
		// The lock flag set here also blanks the countdown in SetDungeonRemainTime.
		if (m_DungeonIndex == DataManager.Instance().m_MyGameInfo.m_DungeonTodayIndex)
		{
			m_LockHostMission = false;
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(false);
		}
		else
		{
			m_LockHostMission = true;
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(false);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(true);
		}

		// SetDungeonReward reads m_DungeonDetailIndex set above.
		SetDungeonReward();

		if (Auto)
		{
			On_Start();
		}
	}

	public void SetDungeonTryCountButton()
	{
		// Shows the stored try count over a fixed maximum of 1 on the host start button.
		int _Amount = 0;
		int _GameDungeanCount = DataManager.Instance().m_MyGameInfo.m_DungeonTryCount;

		if (_GameDungeanCount == 0)
		{
			_Amount = 0;
		}
		else
		{
			bool _PayDungeon = DataManager.Instance().m_MyGameInfo.m_DungeonPay;

			if (_PayDungeon == true)
			{
				//던전 입장권을 구매했다면
				_Amount = 1;
			}
			else
			{
				_Amount = 0;
			}
		}

		m_HostRightSide.transform.FindChild("Under/Inner_button/button_on/Label_num").GetComponent<UILabel>().text = _GameDungeanCount.ToString() + "/1";
	}
	#endregion
	#region MISSION
	public void SetInnerMissionInfo(int MissionIndex, int DifficultNum = 1, bool Refresh = true, bool Auto = false)
	{
		// Opens the story mission page; during the tutorial the difficulty is forced to 1. Refresh
		// only decides whether the other pages are hidden, and the mission page is activated
		// either way.
		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
		{
			DifficultNum = 1;
		}

		if (Refresh)
		{
			m_MissionPage.SetActive(true);
			m_DefencePage.SetActive(false);
			m_SurvivalPage.SetActive(false);
			m_HostPage.SetActive(false);
		}

		m_CommonPage = m_MissionPage;
		m_CommonLeftSide = m_MissionLeftSide;
		m_CommonRightSide = m_MissionRightSide;

		if (!m_CommonPage.activeSelf)
		{
			m_CommonPage.SetActive(true);
		}

		// m_MissionIndex has to be set before SetReplayButton, which reads it.
		m_MissionIndex = MissionIndex;

		int _MissionWorldNum = ObjectManagerScript.GetMissionIndexToWorldNum(MissionIndex);
		int _MissionActNum = ObjectManagerScript.GetMissionIndexToActNum(MissionIndex);
		int _MissionMissionNum = ObjectManagerScript.GetMissionIndexToMissionNum(MissionIndex);
		m_DifficultNum = DifficultNum;
		// The map panel is told the difficulty so both panels agree on the selection.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetMissionDetailNum(m_DifficultNum);

		m_MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex(_MissionWorldNum, _MissionActNum, _MissionMissionNum, m_DifficultNum);

		int _1Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 1);
		int _2Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 2);
		int _3Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 3);

		// The play state is read for the chosen difficulty; difficulty 1's state is read
		// separately for the reward block below.
		MyMissionInfo.MissionProcessState PlayType = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(_MissionWorldNum, _MissionActNum, _MissionMissionNum, DifficultNum);

		MissionTable.MissionStageInfo MissionStageInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(ObjectManagerScript.MakeMissionDetailIndex(_MissionWorldNum, _MissionActNum, _MissionMissionNum, m_DifficultNum));

		m_CommonLeftSide.transform.FindChild("Side/title/Mission_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5441, 0, _MissionActNum.ToString(), _MissionMissionNum.ToString());

		//스토리
		int[] StoryIndex = ObjectManagerScript.MissionTableScript.GetMissionStoryLocalLizeIndexKey(m_MissionDetailIndex);

		if(StoryIndex == null)
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/TextField/Label01").GetComponent<UILabel>().text = "스토리가 없음";
		}
		else
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/TextField/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(StoryIndex[0], StoryIndex[1], StoryIndex[2]);
		}

		// SetReplayButton decides the replay button's visibility, and the layout below reads that
		// visibility, so the call must come first.
		SetReplayButton();

		// The replay button returns to its baseline. If it is hidden, Play_onoff moves to the
		// baseline y plus half the story label height (height 80 adds 40); otherwise it takes the
		// fixed second position.
		m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").localPosition = m_ReplayInitVector;

		float _SizeY = 0;

		m_CommonLeftSide.transform.FindChild("PlayReward").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff").localPosition = m_PlayOnfoLabelInitVector;

		if (!m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.activeSelf)
		{
			_SizeY = m_ReplayInitVector.y + (m_CommonLeftSide.transform.FindChild("Side/Story/TextField/Label01").GetComponent<UILabel>().height / 2);

			Vector3 _PlayOnoffPosition = m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff").localPosition; 
			_PlayOnoffPosition.y = _SizeY;

			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff").localPosition = _PlayOnoffPosition;
		}
		else
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff").localPosition = m_PlayOnfoLabelInitVector2;
		}


		// Same unlock logic as the defence page, but the always-on exception is world 1 act 1
		// stage 1 and the prerequisite text uses act and stage numbers rather than mission names.
		if (PlayType == MyMissionInfo.MissionProcessState.Play_Enable || PlayType == MyMissionInfo.MissionProcessState.Complete ||
			(_MissionWorldNum == 1 && _MissionActNum == 1 && _MissionMissionNum == 1))
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/On").gameObject.SetActive(true);
			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/On/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5390, 0);

			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/Off").gameObject.SetActive(false);
			m_CommonLeftSide.transform.FindChild("PlayReward").gameObject.SetActive(true);
		}
		else
		{
			MyMissionInfo.MissionProcessState FirstPlayType = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 1);

			if (FirstPlayType == MyMissionInfo.MissionProcessState.Play_Enable || FirstPlayType == MyMissionInfo.MissionProcessState.Complete)
			{
				m_CommonLeftSide.transform.FindChild("PlayReward").gameObject.SetActive(true);
			}

			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/On").gameObject.SetActive(false);
			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/Off").gameObject.SetActive(true);
			string _String = null;
			string _Subject = null;
			//요구 미션 들을 보여준다

			for (int i = 0; i < 3; i++)
			{
				int _RequestMissionDetailIndex = 0;

				if (i == 0)
				{
					_RequestMissionDetailIndex = MissionStageInfo.Condition_Mission_1;
				}
				else if (i == 1)
				{
					_RequestMissionDetailIndex = MissionStageInfo.Condition_Mission_2;
				}
				else if (i == 2)
				{
					_RequestMissionDetailIndex = MissionStageInfo.Condition_Mission_3;
				}

				if (_RequestMissionDetailIndex != 0)
				{
					// Each assignment below replaces _String, so the label holds the text for the
					// last non-zero condition.
					if (i > 0)
					{
						_String += '\n';
					}
					int _Act = ObjectManagerScript.GetMissionDetailIndexToActNum(_RequestMissionDetailIndex);
					int _Stage = ObjectManagerScript.GetMissionDetailIndexToMissionNum(_RequestMissionDetailIndex);
					int _Difficulty = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(_RequestMissionDetailIndex);

					if (_Difficulty == 1)
					{
						_String = LocalizationTable.GetLocalizationText(5454, 0, _Act.ToString(), _Stage.ToString());
					}
					else if (_Difficulty == 2)
					{
						_String = LocalizationTable.GetLocalizationText(5455, 0, _Act.ToString(), _Stage.ToString());
					}
					else if (_Difficulty == 3)
					{
						_String = LocalizationTable.GetLocalizationText(5456, 0, _Act.ToString(), _Stage.ToString());
					}
				}
			}

			m_CommonLeftSide.transform.FindChild("Side/Story/Play_onoff/Off/Label01").GetComponent<UILabel>().text = _String;

		}

		//그룹 미션 판정
		MissionTable.RepeatClearMissionStageInfo RepeatClearMissionStageInfo = ObjectManagerScript.MissionTableScript.GetRepeatClearMissionInfo(MissionIndex);
		if (RepeatClearMissionStageInfo != null)
		{
			int _RepeatClearMissionCount = 0;
			if (RepeatClearMissionStageInfo.RepeatClearMissionRewardType == 1)
			{
				_RepeatClearMissionCount = 5;
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga5").gameObject.SetActive(true);
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga7").gameObject.SetActive(false);
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga10").gameObject.SetActive(false);
			}
			if (RepeatClearMissionStageInfo.RepeatClearMissionRewardType == 2)
			{
				_RepeatClearMissionCount = 7;
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga5").gameObject.SetActive(false);
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga7").gameObject.SetActive(true);
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga10").gameObject.SetActive(false);
			}
			if (RepeatClearMissionStageInfo.RepeatClearMissionRewardType == 3)
			{
				_RepeatClearMissionCount = 10;
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga5").gameObject.SetActive(false);
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga7").gameObject.SetActive(false);
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga10").gameObject.SetActive(true);
			}
			m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/Label01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25056, 0, _RepeatClearMissionCount.ToString());

			MyMissionInfo.RepeatClearMissionInfo RepeatClearMissionInfo = DataManager.Instance().m_MyMissionInfo.GetRepeatClearMissionInfoList(MissionIndex);
			MissionTable.RepeatClearMissionStageInfo RepeatClearMission = ObjectManagerScript.MissionTableScript.GetRepeatClearMissionInfo(m_MissionIndex);

			// For example, target 7 and 15 clears give count 1 and quotient 2; with no pending
			// reward the next icon becomes 3, the water icon.
			int _Count = RepeatClearMissionInfo.ClearCount % _RepeatClearMissionCount;

			int _DescRewardValue = 0;
			int _Quotient = RepeatClearMissionInfo.ClearCount / _RepeatClearMissionCount; //나머지 하고 몫
			string RewardIconPath = "PlayReward/Clear_charge_Guage/Base_Primary_left/Item_01/Items";
			for (int i = 0; i < m_CommonLeftSide.transform.FindChild(RewardIconPath).childCount; i++)
			{
				m_CommonLeftSide.transform.FindChild(RewardIconPath).GetChild(i).gameObject.SetActive(false);
			}
			m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/Item_01/clear_right").gameObject.SetActive(false);

			if (RepeatClearMissionInfo.RewardFlag && _Count == 0)
			{
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/Item_01/clear_right").gameObject.SetActive(true);
				_Count = _RepeatClearMissionCount;

				m_IsRepeatClearReward = true;

				if (_Quotient > 3)
				{
					_DescRewardValue = _Quotient;
				}
				else
				{
					_DescRewardValue = RepeatClearMissionInfo.ClearCount / _RepeatClearMissionCount;
				}
			}
			else
			{
				if (_Quotient > 3)
				{
					_DescRewardValue = _Quotient;
				}
				else
				{
					_DescRewardValue = RepeatClearMissionInfo.ClearCount / _RepeatClearMissionCount;
				}

				if (_DescRewardValue == 3)
				{
					_DescRewardValue = 1;
				}
				else
				{
					_DescRewardValue++;
				}
			}

			if (_DescRewardValue == 1)
			{
				if (RepeatClearMission.RepeatClearMissionRewardItemSprite_1 == "gold03")
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_G01").gameObject.SetActive(true);
				}
				else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_1 == "gold04")
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_G02").gameObject.SetActive(true);
				}
				else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_1 == "gold05")
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_G03").gameObject.SetActive(true);
				}
			}
			else if (_DescRewardValue == 2)
			{
				m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_Abil_Rare").gameObject.SetActive(true);
			}
			else if (_DescRewardValue == 3)
			{
				if (RepeatClearMission.RepeatClearMissionRewardItemSprite_3 == "icon_water01")
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_W01").gameObject.SetActive(true);
				}
				else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_3 == "icon_water02")
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_W02").gameObject.SetActive(true);
				}
				else if (RepeatClearMission.RepeatClearMissionRewardItemSprite_3 == "icon_water03")
				{
					m_CommonLeftSide.transform.FindChild(RewardIconPath + "/item_W03").gameObject.SetActive(true);
				}
			}

			m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/numerator").GetComponent<UILabel>().text = _Count.ToString() + "/" + _RepeatClearMissionCount.ToString();

			int _ActiveGaugeCount = m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga"+_RepeatClearMissionCount.ToString()+"/On_gauge").GetChildCount();
			for (int i = 0; i < _ActiveGaugeCount; i++)
			{
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga" + _RepeatClearMissionCount.ToString() + "/On_gauge").GetChild(i).gameObject.SetActive(false);
			}

			for (int i = 0; i < _Count; i++)
			{
				m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/guage/Gauga" + _RepeatClearMissionCount.ToString() + "/On_gauge").GetChild(i).gameObject.SetActive(true);
			}
		}

		//난이도 판정


		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Lock").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Non_cleard").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Lock").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Non_cleard").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Cleard").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Lock").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Non_cleard").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Cleard").gameObject.SetActive(false);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(true);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(true);

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/Select_Line").gameObject.SetActive(false);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(true);		

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status").localPosition = m_DifficultStateIconInitVector;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5387, 0);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").GetComponent<UILabel>().AssumeNaturalSize();

		_SizeY = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").GetComponent<UILabel>().width * m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Label").localScale.x;
		Vector3 _Position = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status").localPosition;
		_SizeY = _Position.x + _SizeY;
		_Position.x = _SizeY;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status").localPosition = _Position;

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status").localPosition = m_DifficultStateIconInitVector;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5388, 0);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").GetComponent<UILabel>().AssumeNaturalSize();

		_SizeY = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").GetComponent<UILabel>().width * m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Label").localScale.x;
		_Position = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status").localPosition;
		_SizeY = _Position.x + _SizeY;
		_Position.x = _SizeY;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status").localPosition = _Position;

		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status").localPosition = m_DifficultStateIconInitVector;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5389, 0);
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").GetComponent<UILabel>().AssumeNaturalSize();

		_SizeY = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").GetComponent<UILabel>().width * m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Label").localScale.x;
		_Position = m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status").localPosition;
		_SizeY = _Position.x + _SizeY;
		_Position.x = _SizeY;
		m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status").localPosition = _Position;

		
		// Same score cases as the defence page; m_MaxSelectEnableDifficulty ends as 1, 2 or 3 when
		// a case matches.
		if (_1Score <= 0 && _2Score <= 0 && _3Score <= 0)
		{
			MyMissionInfo.MissionProcessState MissionStat = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(_MissionWorldNum, _MissionActNum, _MissionMissionNum, 1);
			m_MaxSelectEnableDifficulty = 1;

			if (MissionStat == MyMissionInfo.MissionProcessState.Lock ||
				MissionStat == MyMissionInfo.MissionProcessState.Play_Wait)
			{
				m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Lock").gameObject.SetActive(true);
			}
			else
			{
				m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Non_cleard").gameObject.SetActive(true);
			}

			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Lock").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Lock").gameObject.SetActive(true);
		}
		else if (_1Score > 0 && _2Score <= 0 && _3Score <= 0)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Non_cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Lock").gameObject.SetActive(true);

			m_MaxSelectEnableDifficulty = 2;
		}
		else if (_1Score > 0 && _2Score > 0 && _3Score <= 0)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Non_cleard").gameObject.SetActive(true);

			m_MaxSelectEnableDifficulty = 3;
		}
		else if (_1Score > 0 && _2Score > 0 && _3Score > 0)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/Status/Cleard").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/Status/Cleard").gameObject.SetActive(true);

			m_MaxSelectEnableDifficulty = 3;
		}

		if (DifficultNum == 1)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nomal/SelectOnOff/NoneSelect").gameObject.SetActive(false);
		}
		else if (DifficultNum == 2)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Nightmare/SelectOnOff/NoneSelect").gameObject.SetActive(false);
		}
		else if (DifficultNum == 3)
		{
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/Select_Line").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Grade/grade_grid/Hell/SelectOnOff/NoneSelect").gameObject.SetActive(false);
		}

		// SetMissionReward reads m_MissionDetailIndex computed above.
		SetMissionReward();

		if (PlayType == MyMissionInfo.MissionProcessState.Complete || PlayType == MyMissionInfo.MissionProcessState.Play_Enable)
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(true);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(false);
		}
		else
		{
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_on").gameObject.SetActive(false);
			m_CommonRightSide.transform.FindChild("Under/Inner_button/button_off").gameObject.SetActive(true);
		}

		if (Auto)
		{
			On_Start();
		}
	}
	#endregion
	//처음 캐릭터 정보 표시
	public void SetPlayCharacter(int CharacterType)
	{

		// Fills m_CharacterInfoObject for one character type. Owned characters get the larger
		// weapon damage, total defence, grade sprite, name and level; unowned ones show zeros, the
		// name and level 1. Types missing from the table change nothing.
		CharacterTable.CharacterInfo CharacterTable = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);
		if (CharacterTable != null)
		{
			//캐릭터 완성되면 
			MyCharacterList.CharacterInfo CharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CharacterType);

			if (CharacterInfo != null)
			{

				MyWeaponList.MYWeaponInfo MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(CharacterInfo.WeaponIndex1);

				int DamageWeapon1 = 0;
				int DamageWeapon2 = 0;
				if (MYWeaponInfo != null)
				{
					// UI damage is rounded half away from zero, so 12.5 becomes 13. The shown
					// damage is the larger of the two weapon slots, and a missing first weapon
					// disables start.
					DamageWeapon1 = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MYWeaponInfo.WeaponSN, MYWeaponInfo.GetWeaponLv(), MYWeaponInfo.Category, MYWeaponInfo.transcendLv, MYWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, false);
				}

				MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(CharacterInfo.WeaponIndex2);

				if (MYWeaponInfo != null)
				{
					DamageWeapon2 = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MYWeaponInfo.WeaponSN, MYWeaponInfo.GetWeaponLv(), MYWeaponInfo.Category, MYWeaponInfo.transcendLv, MYWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);

				}

				int _Damage = Mathf.Max(DamageWeapon1, DamageWeapon2);

				//데미지 셋팅
				m_CharacterInfoObject.transform.FindChild("Status/Stat/Damage/Label_damage").GetComponent<UILabel>().text = _Damage.ToString();

				//방어력 셋팅
				float _Defence = DataManager.Instance().m_MyEquipmentList.GetAllDefenceAbilityValue();
				m_CharacterInfoObject.transform.FindChild("Status/Stat/Defence/Label_defence").GetComponent<UILabel>().text = _Defence.ToString();

				string _CharacterGrade = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterGrade(DataManager.Instance().m_MyUserInfo.GetAccountLV());

				// The grade comes from the account level, not from the character shown.
				m_CharacterInfoObject.transform.FindChild("Status/Cha_Grade/Begining").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentGradeSprite(_CharacterGrade);
				m_CharacterInfoObject.transform.FindChild("Status/LevelandName/Label_CharacterName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, CharacterTable.CharaterSN);
				m_CharacterInfoObject.transform.FindChild("Status/LevelandName/Label_Level").GetComponent<UILabel>().text = "Lv " + CharacterInfo.Lv2.MyVar;
			}
			else
			{
				m_CharacterInfoObject.transform.FindChild("Status/Stat/Damage/Label_damage").GetComponent<UILabel>().text = "0";
				m_CharacterInfoObject.transform.FindChild("Status/Stat/Defence/Label_defence").GetComponent<UILabel>().text = "0";
				m_CharacterInfoObject.transform.FindChild("Status/LevelandName/Label_CharacterName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, CharacterTable.CharaterSN);
				m_CharacterInfoObject.transform.FindChild("Status/LevelandName/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019, 0) + " 1";
			}
		}
	}

	//캐릭터 총기 셋팅
	void SetCharacterGun()
	{
		// Shows the empty weapon slot when the current character has no first weapon; otherwise
		// the slot is left as it is.
		MyCharacterList.CharacterInfo CharacterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();

		MyWeaponList.MYWeaponInfo MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(CharacterInfo.WeaponIndex1);

		if (MYWeaponInfo == null)
		{
			SetEmptyWeaponInfo();
		}
	}

	#region RTCharacter

	private void CreateRTCharacter()
	{
		// Runs once; the flag blocks later calls. For each character-table row it loads a
		// render-texture prefab named by the character's serial number and instantiates it under
		// this panel at (0, 0, -1) with depth 0.
		if (m_IsCreateRTChracter)
		{
			return;
		}

		if (!m_IsCreateRTChracter)
		{
			m_IsCreateRTChracter = true;
		}

		int _TotalCharacterCount = ObjectManagerScript.CharacterTableScript.GetTotalCount();

		UI_RTCharacterList = new GameObject[_TotalCharacterCount];

		for (int i = 0; i < _TotalCharacterCount; i++)
		{
			// A blank GameObject fills the slot first, so rows with no info keep an object rather
			// than null and ResetRTCharacter can still reach them.
			UI_RTCharacterList[i] = new GameObject();

			CharacterTable.CharacterInfo CharacterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfo(i);

			if (CharacterInfo != null)
			{

				GameObject _RogdResource = Resources.Load("Prefabs/UI/RenderTexture/RTCharacter" + CharacterInfo.CharaterSN.ToString(), typeof(GameObject)) as GameObject;
				GameObject _RTCharacter = Instantiate(_RogdResource) as GameObject;
				_RTCharacter.transform.parent = this.gameObject.transform;
				Vector3 _Vector3 = _RTCharacter.transform.localPosition;
				_Vector3.x = 0;
				_Vector3.y = 0;
				_Vector3.z = -1f;
				_RTCharacter.transform.localPosition = _Vector3;
				_RTCharacter.transform.localScale = _RogdResource.transform.localScale;
				_RTCharacter.GetComponent<UITexture>().depth = 0;
				_RTCharacter.gameObject.SetActive(true);

				//사이즈 기억
				m_RTCharacterScale = _RogdResource.transform.localScale;
				UI_RTCharacterList[i] = _RTCharacter;
			}
		}
	}
	#endregion
	//무기 정보 표시 (Select_Character)
	public void SetWeaponInfo(MyWeaponList.MYWeaponInfo MyWeaponInfo)
	{
		// Fills the weapon slot for an owned weapon: quality label from the first two abilities,
		// localized name, level, rounded damage, up to three ability sprites, weapon sprite, grade
		// stars and transcend level. Nothing changes when the weapon or its table entry is
		// missing.
		if (MyWeaponInfo != null)
		{
			WeaponList.WeaponInfo WeaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);

			if (WeaponInfo != null)
			{
				m_WeaponObject.transform.Find("Button/Slot Number").transform.gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Label_Level").gameObject.SetActive(true);
				m_WeaponObject.transform.Find("Button/Label_Damage").gameObject.SetActive(true);
				m_WeaponObject.transform.Find("Button/Label_WeaponLabel").gameObject.SetActive(true);
				m_WeaponObject.transform.Find("Button/Buy_Slot").gameObject.SetActive(false);
				
				m_WeaponObject.transform.Find("Button/LabelQuality01").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/LabelQuality02").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/LabelQuality03").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/LabelQuality04").gameObject.SetActive(false);

				int _Quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(MyWeaponInfo.Ability[0], MyWeaponInfo.Ability[1]);

				// The quality number becomes part of the child name, so it has to be 1 to 4 to
				// match LabelQuality01 to LabelQuality04.
				m_WeaponObject.transform.Find("Button/LabelQuality0"+_Quality).gameObject.SetActive(true);

				m_WeaponObject.transform.Find("Button/LabelQuality0" + _Quality + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001/*Weapon_Param*/, (int)WeaponInfo.WeaponID);
				m_WeaponObject.transform.Find("Button/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0/*Level*/) + " " + MyWeaponInfo.GetWeaponLv().ToString();

				int _Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				m_WeaponObject.transform.Find("Button/Label_Damage").GetComponent<UILabel>().text = _Damage.ToString();

				// All three skill slots start locked. Each positive ability value in slots 0 to 2
				// unlocks Skill_01 to Skill_03 and takes its sprite from the ability table.
				for (int i = 1; i <= 3; i++)
				{
					m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0"+i.ToString()+"/skill").gameObject.SetActive(false);
					m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0"+i.ToString()+"/skillbox").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0"+i.ToString()+"/skilllock").gameObject.SetActive(true);
				}

				for (int i = 0; i < 3; i++)
				{
					if ((int)MyWeaponInfo.Ability[i] > 0)
					{
						m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0" + (i+1).ToString() + "/skill").gameObject.SetActive(true);
						m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0" + (i+1).ToString() + "/skilllock").gameObject.SetActive(false);
						GunAbilityTable.AbilityDesc WeaponAbilityInfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)MyWeaponInfo.Ability[i]);
						m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0" + (i+1).ToString() + "/skill").GetComponent<UISprite>().spriteName = WeaponAbilityInfo.spriteName;
					}
				}
				

				//스롯숫자 넣기
				m_WeaponObject.transform.Find("Button/Slot Number").GetComponent<UILabel>().text = "";

				m_WeaponObject.transform.Find("Button/Label_Buy Slot").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Label_NoWeapon").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Base_New").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Label_New").gameObject.SetActive(false);

				m_WeaponObject.transform.Find("Button/Sprite (HK 416)").gameObject.SetActive(true);
				m_WeaponObject.transform.Find("Button/Sprite (HK 416)").GetComponent<UISprite>().spriteName = WeaponInfo.spriteName;
				m_WeaponObject.transform.Find("Button/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();

				m_WeaponObject.transform.Find("Ugrade").gameObject.SetActive(false);

				m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Star/star02").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Star/star03").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Star/star04").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Star/star05").gameObject.SetActive(false);
				m_WeaponObject.transform.Find("Button/Star/star06").gameObject.SetActive(false);
				// Grade n turns on stars 1 to n, up to 6; other grades leave every star off.
				if (WeaponInfo.Grade == 1)
				{
					m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(true);
				}
				else if (WeaponInfo.Grade == 2)
				{
					m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star02").gameObject.SetActive(true);
				}
				else if (WeaponInfo.Grade == 3)
				{
					m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star02").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star03").gameObject.SetActive(true);
				}
				else if (WeaponInfo.Grade == 4)
				{
					m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star02").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star03").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star04").gameObject.SetActive(true);
				}
				else if (WeaponInfo.Grade == 5)
				{
					m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star02").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star03").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star04").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star05").gameObject.SetActive(true);
				}
				else if (WeaponInfo.Grade == 6)
				{
					m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star02").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star03").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star04").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star05").gameObject.SetActive(true);
					m_WeaponObject.transform.Find("Button/Star/star06").gameObject.SetActive(true);
				}


				// A transcend level above 0 shows as "+ n", so 2 gives "+ 2"; 0 clears the label.
				int _LimitUp = MyWeaponInfo.GetWeaponTranscendLv();

				//기본제한 0 단계 넘어서면 숫자 +로표현
				if (_LimitUp > 0)
				{
					m_WeaponObject.transform.Find("Button/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + _LimitUp.ToString();
				}
				else
				{
					m_WeaponObject.transform.Find("Button/Label_Limit").gameObject.GetComponent<UILabel>().text = "";
				}
			}
		}
	}

	//무기 없을 때 정보 표시  (Select_Character)
	public void SetEmptyWeaponInfo()
	{
		// Puts the weapon slot in its empty state: labels blanked, stars and quality labels off,
		// the no-weapon text shown and all skill slots locked.
		m_WeaponObject.transform.Find("Button/LabelQuality01").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/LabelQuality02").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/LabelQuality03").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/LabelQuality04").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Label_Level").GetComponent<UILabel>().text = string.Empty;
		m_WeaponObject.transform.Find("Button/Label_Limit").GetComponent<UILabel>().text = string.Empty;
		m_WeaponObject.transform.Find("Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
		m_WeaponObject.transform.Find("Button/Label_WeaponLabel").GetComponent<UILabel>().text = string.Empty;
		m_WeaponObject.transform.Find("Button/Star/star01").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Star/star02").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Star/star03").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Star/star04").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Star/star05").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Star/star06").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Buy_Slot").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Label_Buy Slot").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Label_NoWeapon").gameObject.SetActive(true);
		m_WeaponObject.transform.Find("Button/Base_New").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Label_New").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Button/Sprite (HK 416)").gameObject.SetActive(false);
		m_WeaponObject.transform.Find("Ugrade").gameObject.SetActive(false);

		for (int i = 1; i <= 3; i++)
		{
			m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0" + i.ToString() + "/skill").gameObject.SetActive(false);
			m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0" + i.ToString() + "/skillbox").gameObject.SetActive(true);
			m_WeaponObject.transform.Find("Button/Weapon_skill/Skill_0" + i.ToString() + "/skilllock").gameObject.SetActive(true);
		}
	}

	//방어력 장비 정보 표시 (Select_Character)
	public void SetEquipmentInfo()
	{
		// The defence total is formatted with at most one decimal: 12.34 gives "12.3" and 12.0
		// gives "12". The sprite comes from the first filled equipment slot among 0, 1 and 2, with
		// stars 1 to its grade lit; with no equipment the sprite and every star are hidden.
		float _Defence = DataManager.Instance().m_MyEquipmentList.GetAllDefenceAbilityValue();
		//방어력 셋팅
		m_DefenceEquipmentObject.transform.Find("Button/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", _Defence);

		MyEquipmentList.MYEquipmentInfo _MYEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(0);

		if (_MYEquipmentInfo == null)
		{
			_MYEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(1);

			if (_MYEquipmentInfo == null)
			{
				_MYEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(2);
			}
		}

		if (_MYEquipmentInfo != null)
		{
			//장비 스프라이트 셋팅
			m_DefenceEquipmentObject.transform.Find("Button/Equipment/Sprite").gameObject.SetActive(true);
			m_DefenceEquipmentObject.transform.Find("Button/Equipment/Sprite").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(_MYEquipmentInfo.EquipnSN).spriteName;
			m_DefenceEquipmentObject.transform.Find("Button/Equipment/Sprite").GetComponent<UISprite>().MakePixelPerfect();
		}
		else
		{
			m_DefenceEquipmentObject.transform.Find("Button/Equipment/Sprite").gameObject.SetActive(false);
		}

		//방어구 그레이드 셋팅
		//장비가 없을 때는 무조건 0이 됨
		m_DefenceEquipmentObject.transform.Find("Button/Star").gameObject.SetActive(true);
		if (_MYEquipmentInfo != null)
		{
			for (int i = 1; i <= 6; i++)
			{
				if (i <= _MYEquipmentInfo.Grade)
				{
					m_DefenceEquipmentObject.transform.Find("Button/Star/star0" + i.ToString()).gameObject.SetActive(true);
				}
				else
				{
					m_DefenceEquipmentObject.transform.Find("Button/Star/star0" + i.ToString()).gameObject.SetActive(false);
				}
			}
		}
		else
		{
			for (int i = 1; i <= 6; i++)
			{
				m_DefenceEquipmentObject.transform.Find("Button/Star/star0" + i.ToString()).gameObject.SetActive(false);
			}
		}
	}

	


	// 왼쪽버튼을 누르면 (Select_Character)
	public void On_LeftCharacter()
	{
		//돌릴때 다음 캐릭터가 있는지 확인해라
		int _Index = DataManager.Instance().m_MyCharacterList.GetNextCharacterType(0);

		// GetNextCharacterType(0) and (1) give the neighbouring character in each direction; -1
		// means there is none and the click is ignored. Both buttons switch through
		// ChangeCharacter.
		if (_Index == -1)
		{
			return;
		}

		ChangeCharacter(_Index);

		NewSetting();
	}

	//오른쪽 버튼을 누르면 (Select_Character)
	public void On_RightCharacter()
	{
		int _Index = DataManager.Instance().m_MyCharacterList.GetNextCharacterType(1);

		if (_Index == -1)
		{
			return;
		}

		ChangeCharacter(_Index);

		NewSetting();
	}

	public void NewSetting()
	{

	}

	// 캐릭터 표시
	private void ResetRTCharacter()
	{
		// Returns every preview to this panel and hides it, so only the one ReSelectProfile
		// reparents afterwards is visible.
		for (int i = 0; i < UI_RTCharacterList.Length; i++)
		{
			UI_RTCharacterList[i].transform.parent = this.gameObject.transform;
			UI_RTCharacterList[i].SetActive(false);
		}
	}

	public void SetCharacterList(int Category = -1)
	{
		// Category -1 lists every table character, sorted by Sort; any other value lists only
		// owned characters in inventory order. Either way the current character is refreshed at
		// the end.
		ResetRTCharacter();

		if (Category == -1)
		{
			int _Count = ObjectManagerScript.CharacterTableScript.GetTotalCount();
			int _MyCount = DataManager.Instance().m_MyCharacterList.GetCharacterCount();

			UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().Init(_Count, 0);

			m_CharacterList.Clear();

			for (int i = 0; i < _Count; i++)
			{
				CharacterTable.CharacterInfo _CharacterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfo(i);
				if (_CharacterInfo != null)
				{
					m_CharacterList.Add(_CharacterInfo);
				}
			}

			m_CharacterList.Sort(Sort);
			for (int i = 0; i < m_CharacterList.Count; i++)
			{				
				UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().SetItem(m_CharacterList[i].CharaterSN);
			}

			UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().End();


		}
		else
		{
			int _Count = ObjectManagerScript.CharacterTableScript.GetTotalCount();
			int _MyCount = DataManager.Instance().m_MyCharacterList.GetCharacterCount();

			UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().Init(_MyCount, 0);

			for (int i = 0; i < _MyCount; i++)
			{
				MyCharacterList.CharacterInfo _CharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfo(i);
				if (_CharacterInfo != null)
				{
					UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().SetItem(_CharacterInfo.CharacterType);
				}
			}

			UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().End();

		}

		RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
	}

	public void RefreshCenterProfile(int CharacterType)
	{
		// Order matters. The current type is stored first so ChangeCharacter and ReSelectProfile
		// read the same selection; then the list's selection effects and the 3D container are
		// reset before the profile and item info are redrawn.
		DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(CharacterType);

		UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().ResetCharacterSelectUI();
		//이펙트 초기화
		UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().SetCurrentSelectItem(CharacterType);

		//3D캐릭터 메인페이지용 초기화
		UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().ResetCharacter3DCharacter(this.transform.FindChild("Page_base/CharacterInfo/3DCharacter").gameObject);

		ChangeCharacter(CharacterType);

		ReSelectProfile(CharacterType);

		UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().RefreshItemInfo(CharacterType);
	}

	public GameObject GetRTCharacter(int index)
	{
		// The index is the array position from CreateRTCharacter; ReSelectProfile passes the
		// character type here.
		return UI_RTCharacterList[index];
	}

	public Vector3 GetRTCharacterScale()
	{
		return m_RTCharacterScale;
	}

	public void ReSelectProfile(int CharacterType)
	{
		// Moves the character's preview under the 3DCharacter container at (-12, -3, 0) with the
		// stored scale, then fills name, level, experience bar, hearts, larger weapon damage,
		// defence and grade. Unowned characters get level 1, zero stats, hidden hearts and bar,
		// and the heart loop stops.
		CurrentSelectCharacterType = CharacterType;
		CharacterTable.CharacterInfo CharacterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);

		if (CharacterInfo != null)
		{
			GameObject w = GetRTCharacter(CharacterType);


			//트렌스폼 초기화
			w.transform.parent = this.transform.FindChild("Page_base/CharacterInfo/3DCharacter").transform;
			Vector3 _Vector3 = w.transform.localPosition;
			_Vector3.x = -12f;
			_Vector3.y = -3f;
			_Vector3.z = 0;
			w.transform.localPosition = _Vector3;
			w.transform.localScale = GetRTCharacterScale();
			w.GetComponent<UITexture>().depth = 0;
			w.SetActive(true);

			MyCharacterList.CharacterInfo CurrentCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CharacterType);

			this.transform.FindChild("Page_base/CharacterInfo/Status/LevelandName/Label_CharacterName").gameObject.SetActive(true);


			if (CurrentCharacterInfo != null)
			{
				this.transform.FindChild("Page_base/CharacterInfo/Status/LevelandName/Label_CharacterName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, CharacterInfo.CharaterSN);
				this.transform.FindChild("Page_base/CharacterInfo/Status/LevelandName/Label_Level").gameObject.SetActive(true);
				this.transform.FindChild("Page_base/CharacterInfo/Status/LevelandName/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019, 0) + " " + CurrentCharacterInfo.Lv2.MyVar.ToString();

				CharacterTable.CharExpInfo CharacterExpInfo = ObjectManagerScript.CharacterTableScript.GetCharacterExp(CurrentCharacterInfo.CharacterType, CurrentCharacterInfo.Lv2.MyVar);


				this.transform.FindChild("Page_base/CharacterInfo/Status/exp_bar/Exp_bar_fill").gameObject.SetActive(true);
				// Experience fraction: 450 / 1000 gives 0.45, shown as "45%". The percent is
				// rounded to one decimal, so 33.333 becomes 33.3.
				float _Percent = CurrentCharacterInfo.Exp.MyVar / (float)CharacterExpInfo.MaxExp;
				this.transform.FindChild("Page_base/CharacterInfo/Status/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = _Percent;
				this.transform.FindChild("Page_base/CharacterInfo/Status/exp_bar/Label_percent").GetComponent<UILabel>().text = System.Math.Round((_Percent * 100), 1).ToString() + "%";
				this.transform.FindChild("Page_base/CharacterInfo/Status/CharacterHeart").gameObject.SetActive(true);

				// The heart display is reset before SetCharacterHeartInfo restarts the per-second
				// update.
				UI_CharacterList.GetComponent<CharacterSelect_ItemList_Inner>().ResetHeartInfo();

				SetCharacterHeartInfo(CharacterType);

				MyWeaponList.MYWeaponInfo MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(CurrentCharacterInfo.WeaponIndex1);

				int DamageWeapon1 = 0;
				int DamageWeapon2 = 0;
				if (MYWeaponInfo != null)
				{
					DamageWeapon1 = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MYWeaponInfo.WeaponSN, MYWeaponInfo.GetWeaponLv(), MYWeaponInfo.Category, MYWeaponInfo.transcendLv, MYWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, false);
				}

				MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(CurrentCharacterInfo.WeaponIndex2);

				if (MYWeaponInfo != null)
				{
					DamageWeapon2 = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MYWeaponInfo.WeaponSN, MYWeaponInfo.GetWeaponLv(), MYWeaponInfo.Category, MYWeaponInfo.transcendLv, MYWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				}

				int _Damage = Mathf.Max(DamageWeapon1, DamageWeapon2);

				//데미지 셋팅
				this.transform.FindChild("Page_base/CharacterInfo/Status/Stat/Damage/Label_damage").GetComponent<UILabel>().text = _Damage.ToString();


				//방어력 셋팅
				float _Defence = DataManager.Instance().m_MyEquipmentList.GetAllDefenceAbilityValue();
				this.transform.FindChild("Page_base/CharacterInfo/Status/Stat/Defence/Label_defence").GetComponent<UILabel>().text = _Defence.ToString();

				string _CharacterGrade = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterGrade(DataManager.Instance().m_MyUserInfo.GetAccountLV());

				this.transform.FindChild("Page_base/CharacterInfo/Status/Cha_Grade/Begining").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentGradeSprite(_CharacterGrade);
			}
			else
			{
				// Stopping the loop keeps it from writing the previous character's hearts into the
				// labels.
				StopCharacterHeartInfo();

				this.transform.FindChild("Page_base/CharacterInfo/Status/LevelandName/Label_CharacterName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, CharacterInfo.CharaterSN);
				this.transform.FindChild("Page_base/CharacterInfo/Status/LevelandName/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019, 0) + " 1";

				this.transform.FindChild("Page_base/CharacterInfo/Status/Stat/Damage/Label_damage").GetComponent<UILabel>().text = "0";
				this.transform.FindChild("Page_base/CharacterInfo/Status/Stat/Defence/Label_defence").GetComponent<UILabel>().text = "0";
				this.transform.FindChild("Page_base/CharacterInfo/Status/CharacterHeart").gameObject.SetActive(false);
				this.transform.FindChild("Page_base/CharacterInfo/Status/exp_bar/Exp_bar_fill").gameObject.SetActive(false);
			}
		}
	}

	private int Sort(CharacterTable.CharacterInfo a, CharacterTable.CharacterInfo b)
	{

		// Returning 1 when a's order is less than or equal places a after b, so larger SortOrder
		// values come first; 5 is listed before 3.
		if (a.SortOrder <= b.SortOrder)
		{
			return 1;
		}
		else
		{ 
			return -1;
		}
	}

	//캐릭터 정보 표시
	public void ChangeCharacter(int NextCharacterType)
	{
		//데이터 셋팅
		DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(NextCharacterType);

		//캐릭터가 가지고 있어야될 웨폰 인덱스를 알아옴
		int _WeaponSlotIndex_1 = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterWeaponIndex(NextCharacterType, 0);
		// Switches the current character. It stores the type, reads two weapon and three equipment
		// slot indices through the Game object's data manager, writes them into the weapon,
		// character and equipment lists, refreshes the middle panel when active and the equip
		// display, and records the character in the player's friend-list entry.
		int _WeaponSlotIndex_2 = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterWeaponIndex(NextCharacterType, 1);
		DataManager.Instance().m_MyWeaponList.SetWeaponInfo(NextCharacterType, _WeaponSlotIndex_1, _WeaponSlotIndex_2);

		if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle != null)
		{
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.activeSelf)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SetWeaponMiddleInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
			}
		}

		//캐릭터가 가지고 있어야될 장비 인덱스를 알아옴
		int _EquipmentSlotIndex_1 = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterEquipIndex(NextCharacterType, 0);
		int _EquipmentSlotIndex_2 = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterEquipIndex(NextCharacterType, 1);
		int _EquipmentSlotIndex_3 = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterEquipIndex(NextCharacterType, 2);
		DataManager.Instance().m_MyCharacterList.SetCharacterEquip(NextCharacterType, _EquipmentSlotIndex_1, _EquipmentSlotIndex_2, _EquipmentSlotIndex_3);
		DataManager.Instance().m_MyEquipmentList.SetCharacterEquipInfo(NextCharacterType, _EquipmentSlotIndex_1, _EquipmentSlotIndex_2, _EquipmentSlotIndex_3);

		// EquipRefresh runs after weapon and equipment data are both written, so it sees the new
		// character's gear.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.EquipRefresh();

		MyCharacterList.CharacterInfo _CurrentCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();

		if (_CurrentCharacterInfo != null)
		{
			DataManager.Instance().m_GameFriendList.SetMyCharacterInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), _CurrentCharacterInfo.CharacterType, _CurrentCharacterInfo.Lv2.MyVar);
		}
	}

	public void SetCharacterHeartInfo(int CharacterType)
	{
		CharacterTable.CharacterInfo CharacterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);

		if (CharacterInfo != null)
		{
			//캐릭터 완성되면 
			MyCharacterList.CharacterInfo MyCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CharacterType);

			// The coroutine is stopped by name before it starts, so only one loop runs. The loop
			// reads the current character, not the type passed here.
			if (MyCharacterInfo != null)
			{
				StopCoroutine("SetCharacterHeartInfo_Cont");
				StartCoroutine("SetCharacterHeartInfo_Cont");
			}
		}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	private void StopCharacterHeartInfo()
	{
		StopCoroutine("SetCharacterHeartInfo_Cont");
	}

	private IEnumerator SetCharacterHeartInfo_Cont()
	{
		//계속 반복한다.
		while (true)
		{
			// Each second it writes the heart count. At 5 or more hearts the refill label shows
			// 00:00, otherwise the remaining refill time. The loop ends only through StopCoroutine
			// or when the object is disabled.
			MyCharacterList.CharacterInfo CurrentCharacter = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();

			m_CharacterInfoObject.transform.FindChild("Status/CharacterHeart/Charcter_heart/Label").GetComponent<UILabel>().text = CurrentCharacter.HeartCount.ToString();

			if (CurrentCharacter.HeartCount >= 5)
			{
				m_CharacterInfoObject.transform.FindChild("Status/CharacterHeart/Charcter_heart/Refill Label").GetComponent<UILabel>().text = "00:00";
			}
			else
			{
				m_CharacterInfoObject.transform.FindChild("Status/CharacterHeart/Charcter_heart/Refill Label").GetComponent<UILabel>().text = GetHeartRemainTime(CurrentCharacter.RemainHeartTime);
			}
			//한번 실행한 다음 일정시간 대기한다.
			yield return new WaitForSeconds(1);
		}
	}

	private string GetHeartRemainTime(double RemainHeartTime)
	{
		// Formats seconds as mm:ss with negatives clamped to 0; 125.7 gives 2 min 5 s, "02:05".
		// Minutes are not capped, so 6000 s gives "100:00".
		double _RemainHeartTime = RemainHeartTime;

		if (_RemainHeartTime < 0.0f)
		{
			_RemainHeartTime = 0.0f;
		}

		int _Minute = (int)(_RemainHeartTime / 60);
		int _Second = (int)(_RemainHeartTime % 60);
		string _MinuteString = _Minute.ToString();
		string _SecondString = _Second.ToString();
		if (_Minute < 10)
		{
			_MinuteString = "0" + _MinuteString;
		}

		if (_Second < 10)
		{
			_SecondString = "0" + _SecondString;
		}

		return _MinuteString.ToString() + ":" + _SecondString.ToString();
	}

	public void SetCharacterExp(int CharacterType)
	{
		CharacterTable.CharacterInfo CharacterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);

		if (CharacterInfo != null)
		{
			//캐릭터 완성되면 
			MyCharacterList.CharacterInfo MyCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CharacterType);

			if (MyCharacterInfo != null)
			{
				// The bar is updated only below CommonDefine.MAX_CHARACTER_Lv; at maximum level it
				// keeps what it showed before.
				if (MyCharacterInfo.Lv2.MyVar < CommonDefine.MAX_CHARACTER_Lv)
				{
					//경험치 표시
					CharacterTable.CharExpInfo CharacterExpInfo = ObjectManagerScript.CharacterTableScript.GetCharacterExp(MyCharacterInfo.CharacterType, MyCharacterInfo.Lv2.MyVar);


					m_CharacterInfoObject.transform.FindChild("Status/exp_bar/Exp_bar_fill").gameObject.SetActive(true);

					m_CharacterInfoObject.transform.FindChild("Status/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = MyCharacterInfo.Exp.MyVar / (float)CharacterExpInfo.MaxExp;
					float _Percent = MyCharacterInfo.Exp.MyVar / (float)CharacterExpInfo.MaxExp;
					m_CharacterInfoObject.transform.FindChild("Status/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = _Percent;
					m_CharacterInfoObject.transform.FindChild("Status/exp_bar/Label_percent").GetComponent<UILabel>().text = System.Math.Round((_Percent * 100), 1).ToString() + "%";
				}
			}
		}
	}

	void ShowToolTip()
	{
		// Hides all four arrows, enables the one for the slot and fills title and description from
		// two localization keys with a per-item sub-index. The press timer restarts, so the
		// tooltip lasts three more seconds.
		if (m_CurrentSelectIngameItem == -1)
		{
			return;
		}

		m_PressTime = 0.0f;

		if (!m_ToolTip.gameObject.active)
		{
			m_ToolTip.gameObject.SetActive(true);
		}

		if (m_CurrentSelectIngameItem == 0)
		{
			for (int i = 0; i < 4; i++)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0" + (i + 1)).gameObject.SetActive(false);
			}

			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_01").gameObject.SetActive(true);
			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016/*Tool*/, 10031);  //회복약
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036/*Tool_Des*/, 10031);  //체력회복
		}
		else if (m_CurrentSelectIngameItem == 1)
		{
			for (int i = 0; i < 4; i++)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0" + (i + 1)).gameObject.SetActive(false);
			}

			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_02").gameObject.SetActive(true);
			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016/*Tool*/, 10032);  //인식률	
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036/*Tool_Des*/, 10032);  //공격력향상
		}
		else if (m_CurrentSelectIngameItem == 2)
		{
			for (int i = 0; i < 4; i++)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0" + (i + 1)).gameObject.SetActive(false);
			}

			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_03").gameObject.SetActive(true);
			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016/*Tool*/, 10033);  //배트
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036/*Tool_Des*/, 10033);  //적을 한번 때림
		}
		else if (m_CurrentSelectIngameItem == 3)
		{
			for (int i = 0; i < 4; i++)
			{
				m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_0" + (i + 1)).gameObject.SetActive(false);
			}

			m_ToolTip.transform.FindChild("GameObject/Tooltip_Arrow_04").gameObject.SetActive(true);
			m_ToolTip.transform.FindChild("TitleText1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016/*Tool*/, 10035);  //홀리워터
			m_ToolTip.transform.FindChild("TitleText2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036/*Tool_Des*/, 10035);  //모든 적을 때림
		}
	}

	void On_HealthUpItem()
	{
		// Press handlers only select the slot and show its tooltip; buying is done by the
		// On_CheckItem_* methods.
		m_IsPress = true;
		m_CurrentSelectIngameItem = 0;

		ShowToolTip();

	}

	void On_PowerUpItem()
	{
		m_IsPress = true;
		m_CurrentSelectIngameItem = 1;

		ShowToolTip();
	}

	void On_BatItem()
	{
		m_IsPress = true;
		m_CurrentSelectIngameItem = 2;

		ShowToolTip();
	}

	void On_DeathAngelBlessItem()
	{
		m_IsPress = true;
		m_CurrentSelectIngameItem = 3;

		ShowToolTip();
	}

	public int GetMaxSelectEnableDifficulty()
	{
		return m_MaxSelectEnableDifficulty; 
	}

	public int GetMissionDetailWorldNum(int MissionDetailIndex)
	{
		// Splits a detail index with fixed divisors: world is index / 1000000, so 1001034 gives 1.
		MissionDetailIndex /= 1000000;
		return MissionDetailIndex;
	}

	public int GetMissionDetailActNum(int MissionDetailIndex)
	{
		// Subtracts a fixed 1000000 and divides by 1000, so 1001034 gives 1034 / 1000 = 1.
		MissionDetailIndex -= (1000000 * 1);
		MissionDetailIndex /= 1000;

		return MissionDetailIndex;
	}

	public int GetMissionDetailMissionNum(int MissionDetailIndex)
	{
		// Subtracts fixed 1000000 and 1000, then divides by 10, so 1001034 gives 34 / 10 = 3.
		MissionDetailIndex -= (1000000);
		MissionDetailIndex -= (1000 * 1);
		MissionDetailIndex /= 10;

		return MissionDetailIndex;
	}

	public void SetMissionDifficulty(int Difficulty, int MissionDetailIndex)
	{
		// Prepares the start details for a difficulty and detail index. It hides the account, ad
		// and event widgets, then fills either the host page (dungeon mode) or the mission info
		// page, runs CheckPossibleGameStart and rebuilds the reward list.
		m_SelectDifficulty = Difficulty;
		SetSelectMissionDetailIndex(MissionDetailIndex);

		//각각의 설정에 따라서 난이도를 다르게 적용한다.

		this.transform.FindChild("Page_Host").gameObject.SetActive(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);
		ObjectManagerScript.EventManagerScript.SetInvisibleEvent();

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetTutorialMarkVisible_Top(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);

		//호스트 미션일 경우
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			// In dungeon mode the detail index becomes the shared dungeon detail index and selects
			// the recommended damage and defence.
			DataManager.Instance().m_MyGameInfo.m_DungeonDetailIndex = MissionDetailIndex;
			MissionTable.DungeonInfo DungeonInfo = ObjectManagerScript.MissionTableScript.GetDungeonInfo(MissionDetailIndex);
			MissionTable.DungeonRecommendInfo DungeonRecommendInfo = ObjectManagerScript.MissionTableScript.GetDungeonRecommendInfo(MissionDetailIndex);
			this.transform.FindChild("Page_Host/Mission_Info/Host_information/Condition/Label_damage").GetComponent<UILabel>().text = DungeonRecommendInfo.Damage.ToString();
			this.transform.FindChild("Page_Host/Mission_Info/Host_information/Condition/Label_defence").GetComponent<UILabel>().text = DungeonRecommendInfo.Defense.ToString();

			this.transform.FindChild("Page_Host").gameObject.SetActive(true);
			// Difficulty picks the stage icon sprite and the one highlighted grade; other values
			// leave both unchanged.
			if (Difficulty == 1)
			{
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Stage_icon/sprite").GetComponent<UISprite>().spriteName = "icon_stage01";
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Nomal/select_sprite").gameObject.SetActive(true);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Nightmare/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Hell/select_sprite").gameObject.SetActive(false);
			}
			else if (Difficulty == 2)
			{
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Stage_icon/sprite").GetComponent<UISprite>().spriteName = "icon_stage05";
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Nomal/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Nightmare/select_sprite").gameObject.SetActive(true);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Hell/select_sprite").gameObject.SetActive(false);
			}
			else if (Difficulty == 3)
			{
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Stage_icon/sprite").GetComponent<UISprite>().spriteName = "icon_stage06";
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Nomal/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Nightmare/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/Grade_select_box/grade_grid/Hell/select_sprite").gameObject.SetActive(true);
			}

			// Dungeon type 1 gets one challenge text and icon; every other type gets the second
			// pair.
			if(DungeonInfo.DungeonType == 1)
			{
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/challange/LabelｰItem").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25057, 0);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/challange/icon").GetComponent<UISprite>().spriteName = "icon_skull01";
			}
			else
			{
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/challange/LabelｰItem").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25058, 0);
				this.transform.FindChild("Page_Host/Mission_Info/Host_information/challange/icon").GetComponent<UISprite>().spriteName = "icon_defense";
			}

			CheckPossibleGameStart();

			//몬스터호스트 아이콘
			SetDungeonReward();

			// Host icon index from the last two digits of the detail index: 1001032 gives 32, so
			// act 3 and difficulty 2, and 1001000 + 30 + 2 = 1001032. The colour follows that
			// entry's HostType 1 to 6.
			int _WorldActMissionDetail = m_MissionDetailIndex % 100;
			int _Act = _WorldActMissionDetail / 10;
			int _Difficulty = _WorldActMissionDetail % 10;
			int _HostIndex = 1001000 + (_Act * 10) + _Difficulty;

			GameObject Host_Icon = this.transform.Find("Page_Host/Mission_Info/Host_information/Stage_icon/Host_icon").gameObject;

			Host_Icon.transform.Find("hosticon_red").gameObject.SetActive(false);
			Host_Icon.transform.Find("hosticon_orange").gameObject.SetActive(false);
			Host_Icon.transform.Find("hosticon_Yellow").gameObject.SetActive(false);
			Host_Icon.transform.Find("hosticon_Green").gameObject.SetActive(false);
			Host_Icon.transform.Find("hosticon_blue").gameObject.SetActive(false);
			Host_Icon.transform.Find("hosticon_purple").gameObject.SetActive(false);

			int _HostType = ObjectManagerScript.MissionTableScript.GetDungeonInfo(_HostIndex).HostType;

			if (_HostType == 1)
			{
				Host_Icon.transform.Find("hosticon_red").gameObject.SetActive(true);
			}
			else if (_HostType == 2)
			{
				Host_Icon.transform.Find("hosticon_orange").gameObject.SetActive(true);
			}
			else if (_HostType == 3)
			{
				Host_Icon.transform.Find("hosticon_Yellow").gameObject.SetActive(true);
			}
			else if (_HostType == 4)
			{
				Host_Icon.transform.Find("hosticon_Green").gameObject.SetActive(true);
			}
			else if (_HostType == 5)
			{
				Host_Icon.transform.Find("hosticon_blue").gameObject.SetActive(true);
			}
			else if (_HostType == 6)
			{
				Host_Icon.transform.Find("hosticon_purple").gameObject.SetActive(true);
			}

		}
		else
		{
			// In mission mode the requirement labels come from the stage table, and the
			// recommendation row is filled only when one exists.
			MissionTable.MissionStageInfo MissionStageInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionDetailIndex);
			this.transform.FindChild("Page_Mission/Mission_Info/information/Condition/Label_damage").GetComponent<UILabel>().text = MissionStageInfo.Condition_Damage.ToString();
			this.transform.FindChild("Page_Mission/Mission_Info/information/Condition/Label_defence").GetComponent<UILabel>().text = MissionStageInfo.Condition_DefencePower.ToString();

			MissionTable.MissionRec MissionRec = ObjectManagerScript.MissionTableScript.GetMissionRecInfo(MissionDetailIndex);

			if (MissionRec != null)
			{
				this.transform.FindChild("Page_Mission/Mission_Info/information/Rank/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5288, 0);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Rank/Label_Rank").GetComponent<UILabel>().text = MissionRec.Rank;
				this.transform.FindChild("Page_Mission/Mission_Info/information/Rank/Label_gunType").GetComponent<UILabel>().text = MissionRec.Grade + " " + LocalizationTable.GetLocalizationText(MissionRec.Name, 0) + " " + MissionRec.LV;
				this.transform.FindChild("Page_Mission/Mission_Info/information/Rank/Label_lv").gameObject.SetActive(false);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Rank/arrow").gameObject.SetActive(false);
			}

			int _Score = 0;
			if (Difficulty == 1)
			{
				this.transform.FindChild("Page_Mission/Mission_Info/information/Stage_icon/sprite").GetComponent<UISprite>().spriteName = "icon_stage01";

				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Nomal/select_sprite").gameObject.SetActive(true);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Nightmare/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Hell/select_sprite").gameObject.SetActive(false);
			}
			else if (Difficulty == 2)
			{
				this.transform.FindChild("Page_Mission/Mission_Info/information/Stage_icon/sprite").GetComponent<UISprite>().spriteName = "icon_stage05";

				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Nomal/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Nightmare/select_sprite").gameObject.SetActive(true);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Hell/select_sprite").gameObject.SetActive(false);
			}
			else if (Difficulty == 3)
			{
				this.transform.FindChild("Page_Mission/Mission_Info/information/Stage_icon/sprite").GetComponent<UISprite>().spriteName = "icon_stage06";

				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Nomal/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Nightmare/select_sprite").gameObject.SetActive(false);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Grade_select_box/grade_grid/Hell/select_sprite").gameObject.SetActive(true);
			}


			// Star display: Star_Crear02 to 04 are hidden, then a positive score n shows
			// Star_Crear0(n+1), so 2 stars shows Star_Crear03; score 0 shows Star_Crear01.
			_Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailStar(MissionDetailIndex);

			for (int i = 2; i < 5; i++)
			{
				this.transform.FindChild("Page_Mission/Mission_Info/information/Stage_icon/Crear Star/Star_Crear0" + i).gameObject.SetActive(false);
			}

			if (_Score > 0)
			{
				this.transform.FindChild("Page_Mission/Mission_Info/information/Stage_icon/Crear Star/Star_Crear01").gameObject.SetActive(false);
				this.transform.FindChild("Page_Mission/Mission_Info/information/Stage_icon/Crear Star/Star_Crear0" + (_Score+1)).gameObject.SetActive(true);
			}
			else
			{
				this.transform.FindChild("Page_Mission/Mission_Info/information/Stage_icon/Crear Star/Star_Crear01").gameObject.SetActive(true);
			}

			CheckPossibleGameStart();

			SetMissionReward();


			// The collect-gold coroutine is restarted by name so only one tracks the new mission.
			StopCoroutine("SetCollectGoldInfo_Cont");
			StartCoroutine("SetCollectGoldInfo_Cont", MissionDetailIndex);

		}
	}

	public void CheckPossibleGameStart()
	{
		// Survival and dungeon modes only need an owned character with at least one weapon. The
		// last two arguments to SetEnabletartButton differ between the modes. A failure records
		// NON_CHARACTER or NON_WEAPON.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			MyCharacterList.CharacterInfo _MyCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CurrentSelectCharacterType);

			//현재 캐릭터 정보 셋팅 체크
			if (_MyCharacterInfo != null)
			{
				MyWeaponList.MYWeaponInfo _MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(_MyCharacterInfo.WeaponIndex1);

				//총기 셋팅 체크
				if (_MYWeaponInfo != null)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(true, true, false);
				}
				else
				{
					// Start is first disabled, then enabled again if the second weapon slot is
					// filled.
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, true, false);
					//좌우로 돌릴 것을 고려해서 한쪽이 셋팅되어있으면 다음꺼도 있을수 있음
					_MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(_MyCharacterInfo.WeaponIndex2);

					if (_MYWeaponInfo != null)
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(true, true, false);
					}
					else
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, true, false);
						m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON;
					}
				}
			}
			else
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, true, false);
				m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER;
			}
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			MyCharacterList.CharacterInfo _MyCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CurrentSelectCharacterType);

			//현재 캐릭터 정보 셋팅 체크
			if (_MyCharacterInfo != null)
			{
				MyWeaponList.MYWeaponInfo _MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(_MyCharacterInfo.WeaponIndex1);

				//총기 셋팅 체크
				if (_MYWeaponInfo != null)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(true, false, true);
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, true);
					//좌우로 돌릴 것을 고려해서 한쪽이 셋팅되어있으면 다음꺼도 있을수 있음
					_MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(_MyCharacterInfo.WeaponIndex2);

					if (_MYWeaponInfo != null)
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(true, false, true);
					}
					else
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, true);
						m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON;
					}
				}
			}
			else
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, true);
				m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER;
			}
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
		{
			// Mission mode also compares the larger weapon damage and the total defence with the
			// stage requirements. The reason starts as NON and only the first failure found is
			// kept.
			m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON;

			int _MissionDetailIndex = GetSelectMissionDetailIndex();
			MissionTable.MissionStageInfo MissionStageInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(_MissionDetailIndex);
			MyCharacterList.CharacterInfo _MyCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CurrentSelectCharacterType);

			//현재 캐릭터 정보 셋팅 체크
			if (_MyCharacterInfo != null)
			{
				MyWeaponList.MYWeaponInfo _MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(_MyCharacterInfo.WeaponIndex1);

				//총기 셋팅 체크
				int DamageWeapon1 = 0;
				int DamageWeapon2 = 0;
				if (_MYWeaponInfo != null)
				{
					DamageWeapon1 = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(_MYWeaponInfo.WeaponSN, _MYWeaponInfo.GetWeaponLv(), _MYWeaponInfo.Category, _MYWeaponInfo.transcendLv, _MYWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, false);
				}


				_MYWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(_MyCharacterInfo.WeaponIndex2);

				if (_MYWeaponInfo != null)
				{
					DamageWeapon2 = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(_MYWeaponInfo.WeaponSN, _MYWeaponInfo.GetWeaponLv(), _MYWeaponInfo.Category, _MYWeaponInfo.transcendLv, _MYWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				}

				int _Damage = Mathf.Max(DamageWeapon1, DamageWeapon2);
				m_CurrentMaxDamage = _Damage;

				// Zero damage means no usable weapon. NON_WEAPON is then kept over the damage and
				// defence reasons below.
				if (_Damage <= 0)
				{
					m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON;
				}

				//방어구 셋팅 체크
				int _Defence = (int)DataManager.Instance().m_MyEquipmentList.GetAllDefenceAbilityValue();
				m_CurrentDefencePower = _Defence;

				this.transform.FindChild("Page_Mission/Mission_Info/information/Condition/Label_damage").GetComponent<UILabel>().text = MissionStageInfo.Condition_Damage.ToString();
				this.transform.FindChild("Page_Mission/Mission_Info/information/Condition/Label_defence").GetComponent<UILabel>().text = MissionStageInfo.Condition_DefencePower.ToString();
				bool _IsDamageOk = false;
				bool _IsDefenceOk = false;

				// A requirement counts as met when the stat is equal or higher. Needing 500 damage
				// and 100 defence with 450 and 120 gives DAMAGE_LOW and a disabled start.
				if (MissionStageInfo.Condition_Damage > _Damage)
				{
				}
				else
				{
					Color _C = new Color(46.0f, 57.0f, 78.0f);
					_IsDamageOk = true;
				}

				if (MissionStageInfo.Condition_DefencePower > _Defence)
				{
				}
				else
				{
					Color _C = new Color(46.0f, 57.0f, 78.0f);
					_IsDefenceOk = true;
				}

				if (_IsDamageOk == true && _IsDefenceOk == true)
				{
					//데미지와 디펜스 둘다 셋팅이 되었는지만 파악함
					//그전에 최소사이즈가 0보다 작으면 무조건 disable임, 두쪽다 0 인 경우를 방비하기 위해
					if (_Damage > 0)
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(true, false, false);
					}
					else
					{
						ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, false);
						m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON;
					}
				}
				else
				{
					if (m_CurrentStartImpossibleType == E_GAMESTARTIMPOSSIBLETYPE.NON)
					{
						if (_IsDamageOk == false && _IsDefenceOk == false)
						{
							m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.DAMAGE_DEFNECEPOWER_LOW;
						}
						else if (_IsDamageOk == false && _IsDefenceOk == true)
						{
							m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.DAMAGE_LOW;
						}
						else if (_IsDamageOk == true && _IsDefenceOk == false)
						{
							m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.DEFENCEPOWER_LOW;
						}
					}

					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, false);
				}
			}
			else
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetEnabletartButton(false, false, false);
				m_CurrentStartImpossibleType = E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER;
			}
		}
	}

	public int GetCurrentMaxDamage()
	{
		return m_CurrentMaxDamage;
	}

	public int GetCurrentMainDefencePower()
	{
		return m_CurrentDefencePower;
	}

	public void SetStartConditionType(E_GAMESTARTIMPOSSIBLETYPE Type)
	{
		m_CurrentStartImpossibleType = Type;
	}

	public UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE GetStartImpossibleType()
	{
		return m_CurrentStartImpossibleType;
	}

	private IEnumerator SetCollectGoldInfo_Cont(int MissionDetailIndex)
	{

		while (true)
		{
			// Runs every second. -1 or a zero collect time hides the collect-gold object and ends
			// the loop; otherwise the remaining time is the stored time minus the game clock, kept
			// at 0 or above. The mission index is detail / 10, so 1001032 gives 100103.
			if (MissionDetailIndex == -1)
			{
				m_CollectGold.SetActive(false);
				yield break;
			}

			if (!m_CollectGold.active)
			{
				m_CollectGold.SetActive(true);
			}

			int MissionIndex = MissionDetailIndex / 10;

			double TakeCollectGoldTime = DataManager.Instance().m_MyMissionInfo.GetMissionCollectGoldTime(MissionIndex);
			if (TakeCollectGoldTime != 0)
			{
				double CurrentTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);

				if (TakeCollectGoldTime < CurrentTime)
				{
					RemainCollectGoldTime = 0.0f;
				}
				else
				{
					RemainCollectGoldTime = TakeCollectGoldTime - CurrentTime;
				}
			}
			else
			{
				m_CollectGold.SetActive(false);
				yield break;
			}

			//한번 실행한 다음 일정시간 대기한다.
			yield return new WaitForSeconds(1);
		}
	}

	public void SetRepeatClearReward(bool b)
	{
		m_IsRepeatClearReward = b;
	}

	public void On_RepeatClearReward()
	{
		// Claims only after a full gauge was shown. It sends the request for m_MissionIndex and
		// hides the claim mark at once; CompleteRepeatClearMission redraws the page later.
		if (m_IsRepeatClearReward == false)
		{
			return;
		}

		CSDataProcessor.Instance().RequestGetRepeatClearMissionRewardItem(m_MissionIndex);
		m_CommonLeftSide.transform.FindChild("PlayReward/Clear_charge_Guage/Base_Primary_left/Item_01/clear_right").gameObject.SetActive(false);
	}

	public void CompleteRepeatClearMission(int MissionIndex)
	{
		// Ignores completions for missions other than the one shown, then redraws it through
		// SetInnerMissionInfo with its default difficulty 1.
		if (MissionIndex != m_MissionIndex)
		{
			return;
		}

		MyMissionInfo.RepeatClearMissionInfo _MissionArrive = DataManager.Instance().m_MyMissionInfo.GetRepeatClearMissionInfoList(MissionIndex);

		m_RepeatClearMissionObject.transform.FindChild("Item_01/clear_right").gameObject.SetActive(false);
		SetInnerMissionInfo(MissionIndex);
	}

	public void On_OpenDropItem()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		// Opens the drop popup with the weapon drop list of the current stage.
		MissionTable.MissionStageInfo _MissionStageInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(m_MissionDetailIndex);

		m_PopupManger.Open_MissionRewardDropItem(ObjectManagerScript.MissionTableScript.GetWeaponDropInfo(_MissionStageInfo.DropWeaponNum));
	}

	public void SetCurrentSelectItem(GameObject obj)
	{
		// The previous selection is cancelled only when a different object is chosen, so choosing
		// the same item again keeps it.
		if (m_CurrentSelectObj != null && m_CurrentSelectObj != obj)
		{
			m_CurrentSelectObj.GetComponent<CharacterSelect_Item_Inner>().SelectCancel();
		}


		m_CurrentSelectObj = obj;
	}

	public void On_CheckItem_Energy()
	{
		// Toggles the energy slot. Owned items only flip the check mark. Otherwise checking first
		// calls CheckPrice with type 1, and nothing changes if that fails. A check deducts the
		// price from game points at once and adds it to m_BufferPrice; an uncheck refunds it. The
		// new total is saved and sent to the main panel.
		m_IsPress = true;
		m_CurrentSelectIngameItem = 0;

		ShowToolTip();


		int _Money = DataManager.Instance().m_MyUserInfo.GetGamePoint();

		if (m_HasItem_Energy)
		{
			if (!m_IsCheck_Energy)
			{
				m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(true);
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(false);
			}
		}
		else
		{
			if (!m_IsCheck_Energy)
			{
				bool _CheckGold = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(1,  m_ItemPrice_Energy);
			
				if (!_CheckGold)
				{
					return;
				}

				m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(true);
				m_BufferPrice += m_ItemPrice_Energy;
				m_ItemObjectList.transform.FindChild("items_01/price").gameObject.SetActive(false);
				m_ItemObjectList.transform.FindChild("items_01/have").gameObject.SetActive(true);
				// For example, 300 points and price 10 leave 290, and m_BufferPrice grows by 10.
				_Money -= m_ItemPrice_Energy;
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_01/Check/Check_v").gameObject.SetActive(false);
				m_BufferPrice -= m_ItemPrice_Energy;
				m_ItemObjectList.transform.FindChild("items_01/price").gameObject.SetActive(true);
				m_ItemObjectList.transform.FindChild("items_01/have").gameObject.SetActive(false);
				_Money += m_ItemPrice_Energy;
			}

			DataManager.Instance().m_MyUserInfo.SetGamePoint(_Money);

			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(_Money);
			}
		}

		// The flag flips only after the purchase step succeeded or the item was owned.
		m_IsCheck_Energy = !m_IsCheck_Energy;

	}

	public void On_CheckItem_Power()
	{
		// Same flow as energy, for slot items_02 and m_ItemPrice_Power.
		m_IsPress = true;
		m_CurrentSelectIngameItem = 1;

		ShowToolTip();

		int _Money = DataManager.Instance().m_MyUserInfo.GetGamePoint();

		if (m_HasItem_Power)
		{
			if (!m_IsCheck_Power)
			{
				m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(true);
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(false);
			}
		}
		else
		{
			if (!m_IsCheck_Power)
			{
				bool _CheckGold = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(1,  m_ItemPrice_Power);
			
				if (!_CheckGold)
				{
					return;
				}

				m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(true);
				m_BufferPrice += m_ItemPrice_Power;
				m_ItemObjectList.transform.FindChild("items_02/price").gameObject.SetActive(false);
				m_ItemObjectList.transform.FindChild("items_02/have").gameObject.SetActive(true);

				_Money -= m_ItemPrice_Power;
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_02/Check/Check_v").gameObject.SetActive(false);
				m_BufferPrice -= m_ItemPrice_Power;
				m_ItemObjectList.transform.FindChild("items_02/price").gameObject.SetActive(true);
				m_ItemObjectList.transform.FindChild("items_02/have").gameObject.SetActive(false);

				_Money += m_ItemPrice_Power;
			}

			DataManager.Instance().m_MyUserInfo.SetGamePoint(_Money);

			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(_Money);
			}
		}

		m_IsCheck_Power = !m_IsCheck_Power;

	}

	public void On_CheckItem_Bat()
	{
		// In mission and defence modes the bat slot is locked while m_IsDefenceMode is set;
		// otherwise it follows the energy flow with items_03.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			if (m_IsDefenceMode)
			{
				return;
			}
		}

		m_IsPress = true;
		m_CurrentSelectIngameItem = 2;

		ShowToolTip();

		int _Money = DataManager.Instance().m_MyUserInfo.GetGamePoint();

		if (m_HasItem_Bat)
		{
			if (!m_IsCheck_Bat)
			{
				m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(true);
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(false);
			}
		}
		else
		{
			if (!m_IsCheck_Bat)
			{
				bool _CheckGold = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(1, m_ItemPrice_Bat);
			
				if (!_CheckGold)
				{
					return;
				}

				m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(true);
				m_BufferPrice += m_ItemPrice_Bat;
				m_ItemObjectList.transform.FindChild("items_03/price").gameObject.SetActive(false);
				m_ItemObjectList.transform.FindChild("items_03/have").gameObject.SetActive(true);

				_Money -= m_ItemPrice_Bat;
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_03/Check/Check_v").gameObject.SetActive(false);
				m_BufferPrice -= m_ItemPrice_Bat;
				m_ItemObjectList.transform.FindChild("items_03/price").gameObject.SetActive(true);
				m_ItemObjectList.transform.FindChild("items_03/have").gameObject.SetActive(false);

				_Money += m_ItemPrice_Bat;
			}

			DataManager.Instance().m_MyUserInfo.SetGamePoint(_Money);

			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(_Money);
			}
		}

		m_IsCheck_Bat = !m_IsCheck_Bat;
	}

	public void On_CheckItem_Bless()
	{
		// Bless is unavailable in dungeon mode. It is paid in game cash (CheckPrice type 0) and
		// buffered in m_BufferWater instead of points.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			return;
		}

		m_IsPress = true;
		m_CurrentSelectIngameItem = 3;

		ShowToolTip();

		int _Money = DataManager.Instance().m_MyUserInfo.GetGameCash();

		if (m_HasItem_Bless)
		{
			if (!m_IsCheck_Bless)
			{
				m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(true);
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(false);
			}
		}
		else
		{
			if (!m_IsCheck_Bless)
			{
				bool _CheckGold = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(0, m_ItemPrice_Bless);
			
				if (!_CheckGold)
				{
					return;
				}

				m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(true);
				m_BufferWater += m_ItemPrice_Bless;
				m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(false);
				m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(true);

				_Money -= m_ItemPrice_Bless;
			}
			else
			{
				m_ItemObjectList.transform.FindChild("items_04/Check/Check_v").gameObject.SetActive(false);
				m_BufferWater -= m_ItemPrice_Bless;
				m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(true);
				m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(false);

				_Money += m_ItemPrice_Bless;
			}

			DataManager.Instance().m_MyUserInfo.SetGameCash(_Money);

			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(_Money);
			}
		}

		m_IsCheck_Bless = !m_IsCheck_Bless;

	}

	public void SetDefaultItemInventory()
	{
		// Resets buffers and flags, then reads inventory codes 1031, 1032, 1033 and 1035 for slots
		// items_01, 02, 03 and 04. An amount above 0 marks the slot owned and shows its count;
		// otherwise the price shows. In dungeon mode an unowned bless slot is hidden entirely.
		m_BufferPrice = 0;
		m_BufferWater = 0;
		m_HasItem_Bat = false;
		m_HasItem_Energy = false;
		m_HasItem_Power = false;
		m_HasItem_Bless = false;
		m_IsCheck_Energy = false;
		m_IsCheck_Power = false;
		m_IsCheck_Bat = false;
		m_IsCheck_Bless = false;

		// All four slots start with check, price and count hidden and count text "1", so only the
		// branches below turn the right parts on.
		for (int i = 1; i <= 4; i++)
		{
			m_ItemObjectList.transform.FindChild("items_0" + i.ToString() + "/Check/Check_v").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_0" + i.ToString() + "/price").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_0" + i.ToString() + "/have").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_0" + i.ToString() + "/have/have_number").GetComponent<UILabel>().text = "1";
		}

		MyItemInentory.InventoryItemInfo _Batitem = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1033);

		if (_Batitem != null)
		{
			if (_Batitem.Amount > 0)
			{
				m_HasItem_Bat = true;
				m_ItemObjectList.transform.FindChild("items_03/have/have_number").GetComponent<UILabel>().text = _Batitem.Amount.ToString();
			}
		}

		MyItemInentory.InventoryItemInfo _Energyitem = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1031);

		if (_Energyitem != null)
		{
			if (_Energyitem.Amount > 0)
			{
				m_HasItem_Energy = true;
				m_ItemObjectList.transform.FindChild("items_01/have/have_number").GetComponent<UILabel>().text = _Energyitem.Amount.ToString();
			}
		}

		MyItemInentory.InventoryItemInfo _Poweritem = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1032);

		if (_Poweritem != null)
		{
			if (_Poweritem.Amount > 0)
			{
				m_HasItem_Power = true;
				m_ItemObjectList.transform.FindChild("items_02/have/have_number").GetComponent<UILabel>().text = _Poweritem.Amount.ToString();
			}
		}

		MyItemInentory.InventoryItemInfo _Bless = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1035);

		if (_Bless != null)
		{
			if (_Bless.Amount > 0)
			{
				m_HasItem_Bless = true;
				m_ItemObjectList.transform.FindChild("items_04/have/have_number").GetComponent<UILabel>().text = _Bless.Amount.ToString();
			}
		}

		if (m_HasItem_Energy)
		{
			m_ItemObjectList.transform.FindChild("items_01/have").gameObject.SetActive(true);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_01/price").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_01/price/price_number").GetComponent<UILabel>().text = m_ItemPrice_Energy.ToString();
		}

		if (m_HasItem_Power)
		{
			m_ItemObjectList.transform.FindChild("items_02/have").gameObject.SetActive(true);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_02/price").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_02/price/price_number").GetComponent<UILabel>().text = m_ItemPrice_Power.ToString();
		}

		if (m_HasItem_Bat)
		{
			m_ItemObjectList.transform.FindChild("items_03/have").gameObject.SetActive(true);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_03/price").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_03/price/price_number").GetComponent<UILabel>().text = m_ItemPrice_Bat.ToString();
		}

		if (m_HasItem_Bless)
		{
			m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(true);
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			m_ItemObjectList.transform.FindChild("items_04/item_image").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_04/Check").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(false);
			m_ItemObjectList.transform.FindChild("items_04/have").gameObject.SetActive(false);
		}
		else
		{
			m_ItemObjectList.transform.FindChild("items_04/item_image").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_04/Check").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_04/price").gameObject.SetActive(true);
			m_ItemObjectList.transform.FindChild("items_04/price/price_number").GetComponent<UILabel>().text = m_ItemPrice_Bless.ToString();
		}
	}

	public void RevertInGameItem()
	{
		//복귀

		int _Money = DataManager.Instance().m_MyUserInfo.GetGamePoint();

		// Refunds buffered points and cash; with bat (100) and energy (1) checked, 101 points
		// return. Buffers and check flags are then cleared; the check-mark objects themselves are
		// left as they are.
		_Money += m_BufferPrice;

		int _Water = DataManager.Instance().m_MyUserInfo.GetGameCash();

		_Water += m_BufferWater;

		DataManager.Instance().m_MyUserInfo.SetGamePoint(_Money);

		if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(_Money);
		}

		DataManager.Instance().m_MyUserInfo.SetGameCash(_Water);

		if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(_Water);
		}

		m_BufferPrice = 0;
		m_BufferWater = 0;




		m_IsCheck_Energy = false;
		m_IsCheck_Power = false;
		m_IsCheck_Bat = false;
		m_IsCheck_Bless = false;
	}

	public void SetDungeonRemainTime(double remainTime)
	{
		// Locked dungeons show dashes. Otherwise seconds split into hh:mm:ss, each part padded to
		// two digits: 3725 gives 1 h, 2 min, 5 s, "01:02:05". Negatives show 00:00:00, and hours
		// above 99 take more than two digits.
		if (m_LockHostMission)
		{
			m_HostRemainTimeLabel.text = "- -:- -:- -";
			return;
		}

		if (remainTime < 0.0f)
		{
			remainTime = 0.0f;
		}
	

		m_Hour = (int)(remainTime / 3600);
		m_Min = (int)((remainTime % 3600) / 60);
		m_Second = (int)((remainTime % 3600) % 60);


		if (m_Hour < 10)
		{
			m_Hour_String = "0" + m_Hour.ToString();
		}
		else
		{
			m_Hour_String = m_Hour.ToString();
		}

		if (m_Min < 10)
		{
			m_Min_String = "0" + m_Min.ToString();
		}
		else
		{
			m_Min_String = m_Min.ToString();
		}

		if (m_Second < 10)
		{
			m_Second_String = "0" + m_Second.ToString();
		}
		else
		{
			m_Second_String = m_Second.ToString();
		}

		m_HostRemainTimeLabel.text = m_Hour_String + ":" + m_Min_String + ":" + m_Second_String;
	}

	/// <summary>
	/// 던전,미션,생존,디펜스 리스트 
	/// </summary>


	void SetDungeonReward()
	{
		// Every reward list follows one pattern: clear the slot list, ask the table for the item
		// count, Init the component, SetItem for each slot with the lookup key, then End. The host
		// list uses m_DungeonDetailIndex as its key.
		m_DungeonRewardList.Clear();
		int _TotalRewardItemCount = ObjectManagerScript.MissionTableScript.GetHostRewardItemCount(m_DungeonDetailIndex);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			m_DungeonRewardList.Add(i);
		}

		DungeonRewardList.GetComponent<UIDungeonRewardList>().Init(_TotalRewardItemCount);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			int _MissionIndex = m_DungeonDetailIndex;
			DungeonRewardList.GetComponent<UIDungeonRewardList>().SetItem(m_DungeonRewardList[i],_MissionIndex);
		}

		DungeonRewardList.GetComponent<UIDungeonRewardList>().End();
	}

	void SetSurvivalReward()
	{
		// Survival rewards are keyed by m_RoundNum.
		m_SurvivalRewardList.Clear();
		int _TotalRewardItemCount = ObjectManagerScript.MissionTableScript.GetSurvivalRewardItemCount(m_RoundNum);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			m_SurvivalRewardList.Add(i);
		}

		SurvivalRewardList.GetComponent<UISurvivalRewardList>().Init(_TotalRewardItemCount);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			SurvivalRewardList.GetComponent<UISurvivalRewardList>().SetItem(m_SurvivalRewardList[i], m_RoundNum);
		}

		SurvivalRewardList.GetComponent<UISurvivalRewardList>().End();
	}

	void SetDefenceReward()
	{
		// Defence rewards use the mission reward table with m_MissionDetailIndex and are drawn
		// into DefenceRewardList.
		m_DefenceRewardList.Clear();
		int _TotalRewardItemCount = ObjectManagerScript.MissionTableScript.GetMissionRewardItemCount(m_MissionDetailIndex);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			m_DefenceRewardList.Add(i);
		}

		DefenceRewardList.GetComponent<UIMissionRewardList>().Init(_TotalRewardItemCount);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			DefenceRewardList.GetComponent<UIMissionRewardList>().SetItem(m_DefenceRewardList[i], m_MissionDetailIndex);
		}

		DefenceRewardList.GetComponent<UIMissionRewardList>().End();
	}

	void SetMissionReward()
	{
		// Mission rewards use the same table and key as defence but draw into MissionRewardList.
		m_MissionRewardList.Clear();
		int _TotalRewardItemCount = ObjectManagerScript.MissionTableScript.GetMissionRewardItemCount(m_MissionDetailIndex);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			m_MissionRewardList.Add(i);
		}

		MissionRewardList.GetComponent<UIMissionRewardList>().Init(_TotalRewardItemCount);

		for (int i = 0; i < _TotalRewardItemCount; i++)
		{
			MissionRewardList.GetComponent<UIMissionRewardList>().SetItem(m_MissionRewardList[i], m_MissionDetailIndex);
		}

		MissionRewardList.GetComponent<UIMissionRewardList>().End();
	}

	public void SelectHostDifficult(int DifficultNum)
	{
		// Difficulty buttons re-enter the page setup with the stored selection and Auto false, so
		// no popup opens. For defence and mission Refresh is false, which on the defence page
		// skips the repeat-clear gauge.
		SetInnerHostInfo(m_HostIndex,DifficultNum,false);
	}

	public void SelectDefenceDifficult(int DifficultNum)
	{
		int _MissionWorldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(m_MissionDetailIndex);
		int _MissionActNum = ObjectManagerScript.GetMissionDetailIndexToActNum(m_MissionDetailIndex);
		int _MissionMissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(m_MissionDetailIndex);

		SetInnerDefenceInfo(_MissionWorldNum, _MissionActNum, _MissionMissionNum, DifficultNum,false);
	}

	public void SelectDifficult(int DifficultNum)
	{
		SetInnerMissionInfo(m_MissionIndex,DifficultNum,false);
	}

	public void On_Start()
	{
		// Opens the start popup for the current game mode, passing the detail index (mission,
		// defence), round number (survival) or dungeon detail index (dungeon). Other modes only
		// play the click sound.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
		{
			m_PopupManger.Open_GameStart(E_GAMESTARTPOPUPTYPE.E_GAMESTARTPOPUPTYPE_MISSION, m_MissionDetailIndex);
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			m_PopupManger.Open_GameStart(E_GAMESTARTPOPUPTYPE.E_GAMESTARTPOPUPTYPE_DEFENCE , m_MissionDetailIndex);
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			m_PopupManger.Open_GameStart(E_GAMESTARTPOPUPTYPE.E_GAMESTARTPOPUPTYPE_SURVIVAL, m_RoundNum);
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			m_PopupManger.Open_GameStart(E_GAMESTARTPOPUPTYPE.E_GAMESTARTPOPUPTYPE_DUNGEON, m_DungeonDetailIndex);
		}
	}

	public void ShowRewardItemInfoToolTip(bool b, string Title, string Content)
	{
		// The tooltip is found under the current page's right side, so a page must have been
		// opened first.
		m_CommonRightSide.transform.FindChild("Under/DropItem_List/tootltip").gameObject.SetActive(b);
		m_CommonRightSide.transform.FindChild("Under/DropItem_List/tootltip/Label_title").GetComponent<UILabel>().text = Title;
		m_CommonRightSide.transform.FindChild("Under/DropItem_List/tootltip/Label").GetComponent<UILabel>().text = Content;
	}

	public float GetLockOnAnimationLength()
	{
		return m_LockOnAnimationLenght;
	}

	void On_Tab1()
	{
		// Tab 1 shows the grade ranking labels and icons and fills the list from all game friends;
		// Tab 2 does the same for the friend ranking.
		m_CurrentSelectTab = 1;
		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab01/on").gameObject.SetActive(true);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab01/off").gameObject.SetActive(false);

		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab02/on").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab02/off").gameObject.SetActive(true);

		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank").gameObject.SetActive(true);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/FriendRank").gameObject.SetActive(false);

		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Friend_Icon").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon").gameObject.SetActive(true);

		SetGameRankInfo();
	}

	void On_Tab2()
	{
		m_CurrentSelectTab = 2;
		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab01/on").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab01/off").gameObject.SetActive(true);

		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab02/on").gameObject.SetActive(true);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Tab02/off").gameObject.SetActive(false);

		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/GradeRank").gameObject.SetActive(false);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/FriendRank").gameObject.SetActive(true);

		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Friend_Icon").gameObject.SetActive(true);
		m_CommonLeftSide.transform.FindChild("Side_Surv/Rank_labels/Rank_Icon/Grade_Icon").gameObject.SetActive(false);

		SetMyFriendRankInfo();
	}

	public void SetGameRankInfo()
	{
		// Fills the rank list from the game-friend list in its stored order, with rank i + 1. The
		// player's row uses the local nickname, is flagged m_IsMe, and its 0-based index goes to
		// End. During the tutorial the player's row is also copied to the tutorial's rank widget.
		int _GameFriendCount = DataManager.Instance().m_GameFriendList.GetGameFriendCount();

		if (_GameFriendCount == 0)
		{
			m_SurvivalRankList.GetComponent<UIRankFriendList>().Init(_GameFriendCount);
		}
		else
		{
			m_SurvivalRankList.GetComponent<UIRankFriendList>().Init(_GameFriendCount);
			m_SurvivalRankList.GetComponent<UIRankFriendList>().SetType(1);

			int _MyIndex = 0;

			for (int i = 0; i < _GameFriendCount; i++)
			{
				RankFriendInfo _RankFriendInfo = new RankFriendInfo();

				GameFriendList.GameFriendInfo _GameFriendInfo = DataManager.Instance().m_GameFriendList.GetGameFriendInfo(i);

				_RankFriendInfo.m_UserSN = _GameFriendInfo.UserSN;
				_RankFriendInfo.m_Name = _GameFriendInfo.SubInfo.UserNick;
				_RankFriendInfo.m_Score = _GameFriendInfo.WeekRecord;
				_RankFriendInfo.m_Rank = i + 1;
				_RankFriendInfo.m_UserID = _GameFriendInfo.SubInfo.UserID;
				_RankFriendInfo.m_CharacterType = _GameFriendInfo.SubInfo.CharacterType;
				_RankFriendInfo.m_CharacterLevel = _GameFriendInfo.SubInfo.CharacterLv;
				_RankFriendInfo.m_WeaponSN = _GameFriendInfo.SubInfo.WeaponSN;
				_RankFriendInfo.m_WeaponLevel = _GameFriendInfo.SubInfo.WeaponLv;
				_RankFriendInfo.m_WeaponAbility = (EWeaponAbility)_GameFriendInfo.SubInfo.WeaponAbility;
				_RankFriendInfo.m_WeaponAbilityLv = _GameFriendInfo.SubInfo.WeaponAbilityLv;
				_RankFriendInfo.m_WeaponAbility2 = (EWeaponAbility)_GameFriendInfo.SubInfo.WeaponAbility2;
				_RankFriendInfo.m_WeaponAbilityLv2 = _GameFriendInfo.SubInfo.WeaponAbilityLv2;
				_RankFriendInfo.m_WeaponAbility3 = (EWeaponAbility)_GameFriendInfo.SubInfo.WeaponAbility3;
				_RankFriendInfo.m_WeaponAbilityLv3 = _GameFriendInfo.SubInfo.WeaponAbilityLv3;
				_RankFriendInfo.m_WeaponTranscendInfo = _GameFriendInfo.SubInfo.WeaponTranscendInfo;
				_RankFriendInfo.m_OpenInfo = _GameFriendInfo.SubInfo.Agree;

				if (_GameFriendInfo.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
				{
					_RankFriendInfo.m_IsMe = true;
					_MyIndex = i;

					_RankFriendInfo.m_Name = DataManager.Instance().m_MyUserInfo.GetUserNickName();

					if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
					{
						GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialScript.m_SurvivalRank.GetComponent<UIRankFriend>().SetRankFriendInfo(_RankFriendInfo);
					}
				}

				m_SurvivalRankList.GetComponent<UIRankFriendList>().SetItem(_RankFriendInfo);
			}

			m_SurvivalRankList.GetComponent<UIRankFriendList>().End(_MyIndex);
		}
	}

	public void SetMyFriendRankInfo()
	{
		int _GameFriendCount = DataManager.Instance().m_GameFriendList.GetGameFriendCount();

		// Copies the player's game-friend entry into a registered-friend record, appends it to the
		// shared list, sorts and fills the rank list as type 0, then removes it again. If the
		// player is not in the game-friend list, the appended record keeps default fields.
		GameFriendList.GameRegisteredFriendInfo _GameRegisteredFriendInfo = new GameFriendList.GameRegisteredFriendInfo();

		for (int i = 0; i < _GameFriendCount; i++)
		{
			GameFriendList.GameFriendInfo _GameFriendInfo = DataManager.Instance().m_GameFriendList.GetGameFriendInfo(i);

			if (_GameFriendInfo.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
			{
				_GameRegisteredFriendInfo.UserSN = _GameFriendInfo.UserSN;
				_GameRegisteredFriendInfo.NickName = _GameFriendInfo.NickName;
				_GameRegisteredFriendInfo.WeekRecord = _GameFriendInfo.WeekRecord;
				_GameRegisteredFriendInfo.SubInfo = new GameFriendList.GameFriendSubInfo();
				_GameRegisteredFriendInfo.SubInfo.UserID = _GameFriendInfo.SubInfo.UserID;
				_GameRegisteredFriendInfo.SubInfo.CharacterType = _GameFriendInfo.SubInfo.CharacterType;
				_GameRegisteredFriendInfo.SubInfo.CharacterLv = _GameFriendInfo.SubInfo.CharacterLv;
				_GameRegisteredFriendInfo.SubInfo.WeaponSN = _GameFriendInfo.SubInfo.WeaponSN;
				_GameRegisteredFriendInfo.SubInfo.WeaponLv = _GameFriendInfo.SubInfo.WeaponLv;
				_GameRegisteredFriendInfo.SubInfo.WeaponAbility = _GameFriendInfo.SubInfo.WeaponAbility;
				_GameRegisteredFriendInfo.SubInfo.WeaponAbilityLv = _GameFriendInfo.SubInfo.WeaponAbilityLv;
				_GameRegisteredFriendInfo.SubInfo.WeaponAbility2 = _GameFriendInfo.SubInfo.WeaponAbility2;
				_GameRegisteredFriendInfo.SubInfo.WeaponAbilityLv2 = _GameFriendInfo.SubInfo.WeaponAbilityLv2;
				_GameRegisteredFriendInfo.SubInfo.WeaponAbility3 = _GameFriendInfo.SubInfo.WeaponAbility3;
				_GameRegisteredFriendInfo.SubInfo.WeaponAbilityLv3 = _GameFriendInfo.SubInfo.WeaponAbilityLv3;
				_GameRegisteredFriendInfo.SubInfo.WeaponTranscendInfo = _GameFriendInfo.SubInfo.WeaponTranscendInfo;
				_GameRegisteredFriendInfo.SubInfo.Agree = _GameFriendInfo.SubInfo.Agree;
			}
		}

		List<GameFriendList.GameRegisteredFriendInfo> _GameRegisteredFriend = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriend();
		_GameRegisteredFriend.Add(_GameRegisteredFriendInfo);

		DataManager.Instance().m_GameFriendList.SortFriendRank();

		int _GameRegistedFriendCount = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendListCount();

		if (_GameRegistedFriendCount == 0)
		{
			m_SurvivalRankList.GetComponent<UIRankFriendList>().Init(_GameRegistedFriendCount);
		}
		else
		{
			m_SurvivalRankList.GetComponent<UIRankFriendList>().Init(_GameRegistedFriendCount);
			m_SurvivalRankList.GetComponent<UIRankFriendList>().SetType(0);

			int _MyIndex = 0;

			for (int i = 0; i < _GameRegistedFriendCount; i++)
			{
				RankFriendInfo _RankFriendInfo = new RankFriendInfo();

				GameFriendList.GameRegisteredFriendInfo _GameFriendInfo = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendByIndex(i);

				_RankFriendInfo.m_UserSN = _GameFriendInfo.UserSN;
				_RankFriendInfo.m_Name = _GameFriendInfo.NickName;
				_RankFriendInfo.m_Score = _GameFriendInfo.WeekRecord;
				_RankFriendInfo.m_Rank = i + 1;
				_RankFriendInfo.m_UserID = _GameFriendInfo.SubInfo.UserID;
				_RankFriendInfo.m_CharacterType = _GameFriendInfo.SubInfo.CharacterType;
				_RankFriendInfo.m_CharacterLevel = _GameFriendInfo.SubInfo.CharacterLv;
				_RankFriendInfo.m_WeaponSN = _GameFriendInfo.SubInfo.WeaponSN;
				_RankFriendInfo.m_WeaponLevel = _GameFriendInfo.SubInfo.WeaponLv;
				_RankFriendInfo.m_WeaponAbility = (EWeaponAbility)_GameFriendInfo.SubInfo.WeaponAbility;
				_RankFriendInfo.m_WeaponAbilityLv = _GameFriendInfo.SubInfo.WeaponAbilityLv;
				_RankFriendInfo.m_WeaponAbility2 = (EWeaponAbility)_GameFriendInfo.SubInfo.WeaponAbility2;
				_RankFriendInfo.m_WeaponAbilityLv2 = _GameFriendInfo.SubInfo.WeaponAbilityLv2;
				_RankFriendInfo.m_WeaponAbility3 = (EWeaponAbility)_GameFriendInfo.SubInfo.WeaponAbility3;
				_RankFriendInfo.m_WeaponAbilityLv3 = _GameFriendInfo.SubInfo.WeaponAbilityLv3;
				_RankFriendInfo.m_WeaponTranscendInfo = _GameFriendInfo.SubInfo.WeaponTranscendInfo;
				_RankFriendInfo.m_OpenInfo = _GameFriendInfo.SubInfo.Agree;


				if (_GameFriendInfo.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN())
				{
					_RankFriendInfo.m_IsMe = true;
					_MyIndex = i;
				}

				m_SurvivalRankList.GetComponent<UIRankFriendList>().SetItem(_RankFriendInfo);
			}

			m_SurvivalRankList.GetComponent<UIRankFriendList>().End(_MyIndex);

			// Removal restores the shared registered-friend list after the rows are built.
			_GameRegisteredFriend.Remove(_GameRegisteredFriendInfo);
		}
	}

	public int GetSelectSurvivalRound()
	{
		return m_RoundNum;
	}

	public int GetRoundPrice()
	{
		return RoundPrice;
	}

	public void SetReplayButton()
	{
		// Shows the replay button only when difficulty 1 of the mission is playable or complete,
		// the mission is one of the fifteen world 1 missions listed, and CheckStory returns true
		// for its story.
		int _WorldNum = ObjectManagerScript.GetMissionIndexToWorldNum(m_MissionIndex);
		int _ActNum = ObjectManagerScript.GetMissionIndexToActNum(m_MissionIndex);
		int _MissionNum = ObjectManagerScript.GetMissionIndexToMissionNum(m_MissionIndex);
		MyMissionInfo.MissionProcessState MissionState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(_WorldNum, _ActNum, _MissionNum, 1);

		if (MissionState == MyMissionInfo.MissionProcessState.Play_Enable || MissionState == MyMissionInfo.MissionProcessState.Complete)
		{
			if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 2)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story1_2) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 3)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story1_3) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 8)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story1_8) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 10)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story1_10) == true)
				{
				 	m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 2 && _MissionNum == 1)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story2_1) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 2 && _MissionNum == 2)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story2_2) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 2 && _MissionNum == 7)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story2_7) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 1)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story3_1) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 3)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story3_3) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 5)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story3_5) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 9)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story3_9) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 1)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story4_1) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 4)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story4_4) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 7)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story4_7) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 10)
			{
				if(GameObject.Find("Game").GetComponent<StoryManager>().CheckStory(StoryManager.StoryType.Story4_10) == true)
				{
					m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(true);
				}
			}
			else
			{
				m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(false);
			}
		}
		else
		{
			m_CommonLeftSide.transform.FindChild("Side/Story/Replay_button").gameObject.SetActive(false);
		}
	}

	public void ReplayStory()
	{
		// Plays the story for the same fifteen missions unless the tutorial is running; other
		// missions only play the click sound.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		int _WorldNum = ObjectManagerScript.GetMissionIndexToWorldNum(m_MissionIndex);
		int _ActNum = ObjectManagerScript.GetMissionIndexToActNum(m_MissionIndex);
		int _MissionNum = ObjectManagerScript.GetMissionIndexToMissionNum(m_MissionIndex);

		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == false)
		{
			if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 2)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story1_2);
			}
			else if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 3)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story1_3);
			}
			else if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 8)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story1_8);
			}
			else if (_WorldNum == 1 && _ActNum == 1 && _MissionNum == 10)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story1_10);
			}
			else if (_WorldNum == 1 && _ActNum == 2 && _MissionNum == 1)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story2_1);
			}
			else if (_WorldNum == 1 && _ActNum == 2 && _MissionNum == 2)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story2_2);
			}
			else if (_WorldNum == 1 && _ActNum == 2 && _MissionNum == 7)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story2_7);
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 1)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story3_1);
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 3)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story3_3);
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 5)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story3_5);
			}
			else if (_WorldNum == 1 && _ActNum == 3 && _MissionNum == 9)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story3_9);
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 1)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story4_1);
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 4)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story4_4);
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 7)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story4_7);
			}
			else if (_WorldNum == 1 && _ActNum == 4 && _MissionNum == 10)
			{
				GameObject.Find("Game").GetComponent<StoryManager>().StartStory(StoryManager.StoryType.Story4_10);
			}
		}
	}
}
