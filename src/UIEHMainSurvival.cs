/*
 * Drives the survival mode screen. Open resets the rank list's scale tween, hides parts of the top
 * and bottom bars, and starts the LoadUI coroutine. LoadUI initializes the rank list once, reloads
 * it, picks the default round, and fills the list from either the overall game ranking or the
 * registered friend ranking, depending on m_Type. SetType must be called before Open, because
 * m_Type is only read inside LoadUI. The selected round item, round number and start flag live in
 * fields that SelectRound writes and GetSelectRoundNo and StartEnable return. SetSurvivalState
 * fills the rank panel's grade icons and rank numbers from the game friend list data.
 */
using UnityEngine;
using System.Collections;

public class UIEHMainSurvival : UIEventHandler
{
	public GameObject UI_SurvivalInfo;  // Survival 분석 -> 모드선택 변경
	public GameObject UI_RankList;  // Survival 분석 -> 모드선택 변경

	/// <summary>
	/// Round number returned by GetSelectRoundNo. LoadUI zeroes it and SetMaxSelectableRound then
	/// overwrites it with the maximum drop round; SelectRound replaces it with the player's pick.
	/// </summary>
	private int			m_SelectRoundNo = 0;
	/// <summary>
	/// Round item that is currently selected. SelectRound calls SelectCancelRound on it when a
	/// different item is chosen, which keeps one round item selected at a time.
	/// </summary>
	private GameObject	m_CurrentSelectRound = null;
	/// <summary>
	/// Start flag returned by StartEnable. Open clears it so that a selection from a previous visit
	/// cannot enable starting until SelectRound sets it again.
	/// </summary>
	private bool		m_StartEnable = false;
	
	// Survival 분석 -> 모드선택 변경
	private int m_Type = 0;
	
	protected override void Awake()
	{
		base.Awake();
		// Rank. Tab List Fade In
		UI_RankList.GetComponent<UIPanel>().alpha = UI_RankList.GetComponent<TweenAlpha>().from;
		// The panel alpha is set to the tween's start value and the tween is disabled. The rank
		// list therefore stays at its faded start until LoadUI resets the tween and plays it
		// forward.
		UI_RankList.GetComponent<TweenAlpha>().enabled = false;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Initialize()
	{
		base.Initialize();
	}
	
	/// <summary>
	/// Chooses the tab that LoadUI fills. A value of 0 shows the overall game ranking and any other
	/// value shows the registered friend ranking. The value is only read in LoadUI, so it takes
	/// effect on the next Open.
	/// </summary>
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	public override void Open()
	{
		m_StartEnable = false;
		
		// Rank. Tab List Fade In
		UI_RankList.transform.FindChild("ItemList/Grid").localScale = UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().to;
		UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().enabled = false;
		
		// While this screen is open, the top bar's account info and tutorial mark are hidden, the
		// close button shows its active state, and the bottom advert is hidden.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetTutorialMarkVisible_Top(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);		
		// The rest of the setup runs as a coroutine so it can wait one frame after the list
		// reload.
		StartCoroutine(LoadUI());
	}
	
	IEnumerator LoadUI()
	{
		// m_LoadUI limits the rank list's Initialize to the first open; every later open only
		// calls Reload.
		if (m_LoadUI == false)
		{
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().Initialize();

			m_LoadUI = true;
		}

		UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().Reload();
		
		// Waits one frame after Reload before the round and ranking data are filled in.
		yield return null;
		
		// The zero is overwritten at once by SetMaxSelectableRound, which takes the survival
		// record's maximum drop round as the default selection.
		m_SelectRoundNo = 0;
		SetMaxSelectableRound();
		
		// Survival 분석 -> 모드선택 변경
        SetRankResetRemainTime(100000);
		SetRankRescueNum(100);

		SetRoundDropList();

		// Restarting the alpha tween from its start fades the list in on every open. Close puts
		// the alpha back at the start value so the fade can repeat.
		UI_RankList.GetComponent<TweenAlpha>().ResetToBeginning();
		UI_RankList.GetComponent<TweenAlpha>().PlayForward();
		 
		// 3D 캐릭터가 켜져있다면 그대로 사용
		if(ObjectManagerScript.UIManagerScript.UI_3DCharacter != null)
		{
			// An existing 3D character is reused, reactivated if it is hidden, and has its
			// lighting reinitialized. When it is null, nothing is created here.
			if(ObjectManagerScript.UIManagerScript.UI_3DCharacter.activeSelf == false)
			{
				ObjectManagerScript.UIManagerScript.UI_3DCharacter.SetActive ( true );
			}
			ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.InitLight();			
		}

		// Survival 분석 -> 모드선택 변경
		if(m_Type == 0)
		{		
			// Type 0 highlights the overall rank tab and fills the overall ranking; other types
			// highlight the friend tab and fill the friend ranking. This matches what On_All and
			// On_Friend do when clicked.
			UI_RankList.transform.FindChild("tab/ChampButton/Rank/selected").gameObject.SetActive(true);
			UI_RankList.transform.FindChild("tab/ChampButton/Rank/Unselected").gameObject.SetActive(false);
			UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/Unselected").gameObject.SetActive(true);
			UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/selected").gameObject.SetActive(false);
			SetGameRankInfo();
		}
		else
		{
			UI_RankList.transform.FindChild("tab/ChampButton/Rank/selected").gameObject.SetActive(false);
			UI_RankList.transform.FindChild("tab/ChampButton/Rank/Unselected").gameObject.SetActive(true);
			UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/Unselected").gameObject.SetActive(false);
			UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/selected").gameObject.SetActive(true);
			SetMyFriendRankInfo();
		}

		SetSurvivalState();

		SetEventBuffInfo();
		
		// The info popup opens automatically only while the local SurvivalInfo flag is 0. The flag
		// is set to 1 and written out immediately, so later opens skip the popup.
		if(DataManager.Instance().m_MyLocalData.m_Data.SurvivalInfo == 0)
		{
			m_PopupManger.Open_PopSurvivalInfo();
			DataManager.Instance().m_MyLocalData.m_Data.SurvivalInfo = 1;
			DataManager.Instance().m_MyLocalData.Write();
		}
	}
	
	public override void Close()
	{
		// Returning the alpha to the tween's start lets the next open fade in from there. Any item
		// still being dragged in the list is released.
		UI_RankList.GetComponent<UIPanel>().alpha = UI_RankList.GetComponent<TweenAlpha>().from;
		UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().ReleaseDragItem();
	}
	
	// Rank 리셋 시간 설정.
	public void SetRankResetRemainTime(int RemainTime)
	{
		// Survival 분석 -> 모드선택 변경
		if(UI_SurvivalInfo)
		{
		}
	}
	
	// 구조 카운트 설정.
	public void SetRankRescueNum(int Count)
	{
		// Survival 분석 -> 모드선택 변경
		if(UI_SurvivalInfo)
		{
		}
	}
	
	// Packet
	public override void Process_Packet(RecvPacket packet)
	{
	}
	
	// 선택한 라운드의 정보 표시.
	void SetRoundInfo(int Round)
	{
		// Survival 분석 -> 모드선택 변경
		// 현재 선택한 라운드는 중앙 정보 부분에 그지 않는다.
	}
	
    // 라운드 리스트 설정.
    void SetRoundDropList()
	{
	}
	
	public void SelectRound(GameObject obj, int Round, bool StartEnable)
	{
		// The previous item's selection is cancelled only when a different object is chosen.
		// Reselecting the same item keeps it selected and just refreshes the round info and start
		// flag.
		if(m_CurrentSelectRound != null && m_CurrentSelectRound != obj)
		{
			m_CurrentSelectRound.GetComponent<RoundInfo_Item>().SelectCancelRound();
		}
		
		m_CurrentSelectRound = obj;
		m_StartEnable = StartEnable;
		// SetRoundInfo runs before m_SelectRoundNo is updated, so during that call the field still
		// holds the previous round.
		SetRoundInfo(Round);
		m_SelectRoundNo = Round;
	}
	
	// 랭킹 리셋 시간 표시
	public IEnumerator ShowRankResetTime()
	{
		// Ticks once per second for as long as the coroutine runs. The loop has no exit, so
		// whoever starts it must stop it.
		while(true)
		{
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	// 선택된 라운드 No.를 준다.
	public int GetSelectRoundNo()
	{
		return m_SelectRoundNo;
	}
	
	// 선택된 라운드 시작이 되는지.
	public bool StartEnable()
	{
		return m_StartEnable;
	}
	
	// My Friend Rank Info
	public void SetMyFriendRankInfo()
	{
		// Builds the friend ranking from the registered friend list in list order. Index i becomes
		// rank i+1, so the third entry shows rank 3 whatever its score.
		int Size = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendListCount();
		// With no registered friends, the list is initialized empty and the no-league label is
		// shown instead.
		if ( Size == 0 )
		{
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().Init(Size);
			UI_RankList.transform.FindChild("Label_NoLeague").gameObject.SetActive(true);
		}
		else
		{
			UI_RankList.transform.FindChild("Label_NoLeague").gameObject.SetActive(false);
		
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().Init(Size);
			// Type 0 marks the list as the friend ranking; SetGameRankInfo passes 1.
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().SetType(0);
		
			// Stays 0 if the player is not found, so End then focuses the first entry.
			int selectIndex = 0;
			for ( int i = 0; i < Size; i++ )
			{
				RankFriendInfo TempInfo = new RankFriendInfo();
				GameFriendList.GameRegisteredFriendInfo info = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendByIndex(i);
				
				TempInfo.m_UserSN				= info.UserSN;
				TempInfo.m_Name					= info.NickName;
				TempInfo.m_Score				= info.WeekRecord;
				TempInfo.m_Rank					= i+1;
				TempInfo.m_UserID				= info.SubInfo.UserID;
				TempInfo.m_CharacterType		= info.SubInfo.CharacterType;
				TempInfo.m_CharacterLevel		= info.SubInfo.CharacterLv;
				TempInfo.m_WeaponSN				= info.SubInfo.WeaponSN;
				TempInfo.m_WeaponLevel			= info.SubInfo.WeaponLv;
				TempInfo.m_WeaponAbility		= (EWeaponAbility)info.SubInfo.WeaponAbility;
				TempInfo.m_WeaponAbilityLv		= info.SubInfo.WeaponAbilityLv;
				TempInfo.m_WeaponAbility2		= (EWeaponAbility)info.SubInfo.WeaponAbility2;
				TempInfo.m_WeaponAbilityLv2		= info.SubInfo.WeaponAbilityLv2;
				// Weapon Transcendence
				TempInfo.m_WeaponTranscendInfo	= info.SubInfo.WeaponTranscendInfo;
				TempInfo.m_OpenInfo				= info.SubInfo.Agree;
				
				// The entry whose serial number matches the player's own is flagged as the player,
				// and its index is kept for End.
				if ( info.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN() )
				{
					TempInfo.m_IsMe = true;
					selectIndex = i;
				}
					
				
				UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().SetItem(TempInfo);
			}
			
			
			// 정렬 후 하이라이트된 내 위치로 이동
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().End(selectIndex);
		}
	}
	
	public void SetGameRankInfo()
	{
		// Works like SetMyFriendRankInfo but reads the full game friend list. It takes the name
		// from SubInfo.UserNick and marks the list type as 1, and ranks again equal list position
		// plus one.
		int Size = DataManager.Instance().m_GameFriendList.GetGameFriendCount();
		if ( Size == 0 )
		{
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().Init(Size);
			UI_RankList.transform.FindChild("Label_NoLeague").gameObject.SetActive(true);
		}
		else
		{
			UI_RankList.transform.FindChild("Label_NoLeague").gameObject.SetActive(false);
		
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().Init(Size);
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().SetType(1);
		
			int selectIndex = 0;
			for ( int i = 0; i < Size; i++ )
			{
				RankFriendInfo TempInfo = new RankFriendInfo();
				GameFriendList.GameFriendInfo info = DataManager.Instance().m_GameFriendList.GetGameFriendInfo(i);
				
				TempInfo.m_UserSN				= info.UserSN;
				TempInfo.m_Name					= info.SubInfo.UserNick;
				TempInfo.m_Score				= info.WeekRecord;
				TempInfo.m_Rank					= i+1;
				TempInfo.m_UserID				= info.SubInfo.UserID;
				TempInfo.m_CharacterType		= info.SubInfo.CharacterType;
				TempInfo.m_CharacterLevel		= info.SubInfo.CharacterLv;
				TempInfo.m_WeaponSN				= info.SubInfo.WeaponSN;
				TempInfo.m_WeaponLevel			= info.SubInfo.WeaponLv;
				TempInfo.m_WeaponAbility		= (EWeaponAbility)info.SubInfo.WeaponAbility;
				TempInfo.m_WeaponAbilityLv		= info.SubInfo.WeaponAbilityLv;
				TempInfo.m_WeaponAbility2		= (EWeaponAbility)info.SubInfo.WeaponAbility2;
				TempInfo.m_WeaponAbilityLv2		= info.SubInfo.WeaponAbilityLv2;
				// Weapon Transcendence
				TempInfo.m_WeaponTranscendInfo	= info.SubInfo.WeaponTranscendInfo;
				TempInfo.m_OpenInfo				= info.SubInfo.Agree;
				
				if ( info.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN() )
				{
					TempInfo.m_IsMe = true;
					selectIndex = i;
				}
				
				UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().SetItem(TempInfo);
			}
			
			// End receives the player's index, or 0 when the player is not in the list.
			UI_RankList.transform.FindChild("ItemList").GetComponent<UIRankFriendList>().End(selectIndex);
		}
	}
	
	void On_Friend()
	{
		// Switches to the friend tab and swaps the tab highlights. It hides the no-league and
		// guest labels first, so SetMyFriendRankInfo can turn the no-league label back on when the
		// list is empty. It then replays the grid scale-in over 0.3 seconds.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		UI_RankList.transform.FindChild("tab/ChampButton/Rank/selected").gameObject.SetActive(false);
		UI_RankList.transform.FindChild("tab/ChampButton/Rank/Unselected").gameObject.SetActive(true);
		UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/Unselected").gameObject.SetActive(false);
		UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/selected").gameObject.SetActive(true);
		
		UI_RankList.transform.FindChild("Label_NoLeague").gameObject.SetActive(false);
		UI_RankList.transform.FindChild("Label_Guest").gameObject.SetActive(false);
		
		SetMyFriendRankInfo();
		
		// Rank. Tab List Fade In
		UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().duration = 0.3f;
		// Calling ResetToBeginning before PlayForward restarts the scale-in even when an earlier
		// play has already finished.
		UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().ResetToBeginning();
		UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().PlayForward();
	}
	
	void On_All()
	{
		// Switches to the overall tab. Unlike On_Friend, it leaves Label_NoLeague alone, because
		// SetGameRankInfo sets that label in both of its branches.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		UI_RankList.transform.FindChild("tab/ChampButton/Rank/selected").gameObject.SetActive(true);
		UI_RankList.transform.FindChild("tab/ChampButton/Rank/Unselected").gameObject.SetActive(false);
		UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/Unselected").gameObject.SetActive(true);
		UI_RankList.transform.FindChild("tab/FriendsButton/Friend_Rank/selected").gameObject.SetActive(false);
		
		UI_RankList.transform.FindChild("Label_Guest").gameObject.SetActive(false);
		
		SetGameRankInfo();
		
		// Rank. Tab List Fade In
		UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().duration = 0.3f;
		UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().ResetToBeginning();
		UI_RankList.transform.FindChild("ItemList/Grid").GetComponent<TweenScale>().PlayForward();
	}
	
	void On_Info()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Opens the same info popup that LoadUI shows automatically on the first visit.
		m_PopupManger.Open_PopSurvivalInfo();
	}
	
	void SetEventBuffInfo()
	{
	}
	
	// Survival 정제단계 Image
	void SetSurvivalState()
	{
		// Every grade icon in both icon groups is hidden first, so at most one grade child per
		// group is visible after the branches below. The tab group has no Default child.
		transform.FindChild("Rank_info/icon_Rank").gameObject.SetActive(true);
		transform.FindChild("Rank_info/icon_Rank/Diamond").gameObject.SetActive(false);
		transform.FindChild("Rank_info/icon_Rank/ruby").gameObject.SetActive(false);
		transform.FindChild("Rank_info/icon_Rank/Saphire").gameObject.SetActive(false);
		transform.FindChild("Rank_info/icon_Rank/Gold").gameObject.SetActive(false);
		transform.FindChild("Rank_info/icon_Rank/Silver").gameObject.SetActive(false);
		transform.FindChild("Rank_info/icon_Rank/Default").gameObject.SetActive(false);
		
		transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank").gameObject.SetActive(true);
		transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Diamond").gameObject.SetActive(false);
		transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/ruby").gameObject.SetActive(false);
		transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Saphire").gameObject.SetActive(false);
		transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Gold").gameObject.SetActive(false);
		transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Silver").gameObject.SetActive(false);

		// With an empty game friend list, both rank numbers show a dash and the Default icon is
		// used.
		if(DataManager.Instance().m_GameFriendList.GetGameFriendCount() == 0)
		{
			transform.FindChild("Rank_info/Cham_rank/title").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25065,0);
			transform.FindChild("Rank_info/Cham_rank/number").GetComponent<UILabel>().text = "-";
			transform.FindChild("Rank_info/icon_Rank/Default").gameObject.SetActive(true);
			transform.FindChild("Rank_info/friend_rank/number").GetComponent<UILabel>().text = "-";
		}
		else
		{
			int Rank = DataManager.Instance().m_GameFriendList.GetMyRank();
			// Grades 0 to 4 map to Diamond, ruby, Saphire, Gold and Silver. Any other grade leaves
			// no grade child visible in either group, because Default is only turned on in the
			// empty-list branch.
			int Grade = DataManager.Instance().m_GameFriendList.GetMyGrade();
			transform.FindChild("Rank_info/Cham_rank/title").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25066,Grade);
		
			if(Grade == 0)
			{
				transform.FindChild("Rank_info/icon_Rank/Diamond").gameObject.SetActive(true);
				transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Diamond").gameObject.SetActive(true);
			}
			else if(Grade == 1)
			{
				transform.FindChild("Rank_info/icon_Rank/ruby").gameObject.SetActive(true);
				transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/ruby").gameObject.SetActive(true);
			}
			else if(Grade == 2)
			{
				transform.FindChild("Rank_info/icon_Rank/Saphire").gameObject.SetActive(true);
				transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Saphire").gameObject.SetActive(true);
			}
			else if(Grade == 3)
			{
				transform.FindChild("Rank_info/icon_Rank/Gold").gameObject.SetActive(true);
				transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Gold").gameObject.SetActive(true);
			}
			else if(Grade == 4)
			{
				transform.FindChild("Rank_info/icon_Rank/Silver").gameObject.SetActive(true);
				transform.FindChild("survi/tab/ChampButton/Rank/icon_Rank/Silver").gameObject.SetActive(true);
			}
			
			transform.FindChild("Rank_info/Cham_rank/number").GetComponent<UILabel>().text = Rank.ToString();
			// The friend rank label shows the player's position in the registered friend list, or 1
			// when the player is not in it.
			int Count = 1;
			int FriendSize = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendListCount();
			for ( int i = 0; i < FriendSize; i++ )
			{
				// Serial numbers are compared and the search stops at the first match. For
				// example, if the player is the fourth entry, Count becomes 4.
				if ( DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendByIndex(i).UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN() )
				{
					Count = i+1;
					break;
				}
			}
			transform.FindChild("Rank_info/friend_rank/number").GetComponent<UILabel>().text = Count.ToString();
		}
	}
	
	// 기본값. 선택 라운드 초기화.
	void SetMaxSelectableRound()
	{
		// The survival record's maximum drop round is the default selection until SelectRound
		// replaces it.
		m_SelectRoundNo = DataManager.Instance().m_MySurvivalRecord.GetMaxDropRound();
	}
}
