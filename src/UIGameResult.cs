/*
 * Shows the end-of-game result popup for survival, mission, defence, dungeon and PVP play. Open
 * resets the flags and overlays and calls Init to zero the panel for the current mode. If the
 * server result is already in, Open calls Show or ShowPVP, which fill the panel through coroutines
 * that count numbers up, reveal reward boxes and step through popups. While those coroutines wait
 * on a popup, m_ResultState holds the popup's step until CheckNext sets eNext. After Open, Update
 * calls CheckGameResultRcv every frame, which offers a retry if no result has come in after ten
 * seconds. The bottom buttons lead to On_GotoLobby, On_Restart, On_Retry or On_Close, and On_Retry
 * starts a new mission through the packet handlers near the end of the class.
 */
using UnityEngine;
using System.Collections;

public class UIGameResult : UIEventHandler
{
	/// <summary>
	/// Steps of the popup chain in the result coroutines. A coroutine stores the step it is waiting
	/// on, opens the matching popup and polls once a second until the value becomes eNext. The
	/// values run from 1 for eStart to 9 for eEnd. Code in this class compares only against eNext,
	/// so the other values just record which popup is open.
	/// </summary>
	public enum ResultState {
        eStart = 1,
        eRecord,
        eFriendRank,
        eChampRank,
        eHelpFire,
		eCharacterLvup,
		eAccountLvup,
        eNext,
        eEnd
    };

    /// <summary>
    /// Per-mode root panels. Open turns off m_ResultSurvival, m_ResultMission and m_ResultPVP, and
    /// Init then re-enables the one that matches m_GameMode. A panel from the previous game
    /// therefore does not stay on screen; dungeon play reuses the Base/Result Host subtree instead
    /// of m_ResultMission.
    /// </summary>
    public GameObject m_ResultSurvival;
    public GameObject m_ResultMission;
    public GameObject m_ResultPVP;
    /// <summary>
    /// m_RescueFriendList carries the UIScrollView and ResultFriendList components that
    /// SetRescueFriendInfo drives. m_FriendPoint holds the HelpPointPanel whose bar and gift count
    /// ShowFriendPoint animates.
    /// </summary>
    public GameObject m_RescueFriendList;
    public GameObject m_FriendPoint;

    /// <summary>
    /// m_ItemList holds the slots Item01 to Item04, each with Item_Box and Item_Box_OP sprites, and
    /// plays the GameResult_Item_N and GameResult_Item_Open_N clips. SetResultCommonInfo fills
    /// m_CharacterInfo, m_WeaponsInfo and m_EqupsInfo.
    /// </summary>
    public GameObject m_ItemList;
    public GameObject m_CharacterInfo;
    public GameObject m_WeaponsInfo;
    public GameObject m_EqupsInfo;
    public GameObject m_WeaponBoxOpen;

    /// <summary>
    /// SetRewardItemInfo sets this to true when the reward holds at least one box, and only Open
    /// sets it back to false. It decides whether the coroutines end on Button 02 or Button 04, and
    /// whether On_GotoLobby opens the boxes instead of leaving.
    /// </summary>
    bool m_IsRewardItem = false;

    /// <summary>
    /// CheckRecord sets these three flags before SetGameResult starts the coroutines that read
    /// them. Open clears them, so a record or rank change from the previous game cannot trigger
    /// popups again.
    /// </summary>
    bool m_NewFriendRank = false;
    bool m_NewChampRank = false;
    bool m_NewRecord = false;
    /// <summary>
    /// Latch set by On_GotoLobby, On_Restart and On_Close. While it is true those handlers return
    /// early, so EndGamePlay is sent once and On_GotoLobby2 is started once.
    /// </summary>
    bool m_GotoLobby = false;
    /// <summary>
    /// True from the moment On_Retry sends the start check until the check fails or the start
    /// response has been handled.
    /// </summary>
    bool GameReStartReq = false;
    /// <summary>
    /// Open sets this only after setup is done, so Update does not run the result timeout check
    /// before the popup has been opened.
    /// </summary>
    bool m_ResultShowStart = false;

    /// <summary>
    /// Number of reward boxes, read from the reward parser by SetRewardItemInfo. The box-reveal and
    /// box-opening methods pick their animation clip by this count, with cases for 1 to 5.
    /// </summary>
    int m_BoxTotalCount = 0;
    /// <summary>
    /// Counter state for the friend point bar. AddFriendPoint sets the start value and the step,
    /// and ShowFriendPoint advances m_FriendPointStartNum by m_FriendPointAddNum until it reaches
    /// the user's current friend points.
    /// </summary>
    bool m_ShowFriendPoint = false;
    int m_FriendPointStartNum = 0;
    int m_FriendPointAddNum = 0;

    /// <summary>
    /// Starts at eStart, and Open resets it there. The result coroutines set it to a popup step and
    /// then busy-wait until CheckNext writes eNext.
    /// </summary>
    private ResultState m_ResultState = ResultState.eStart;

    /// <summary>
    /// Realtime start of the ten-second wait for the server result. Open sets it and Retry resets
    /// it. CheckGameResultRcv moves it 100000 seconds into the future to disarm the check once it
    /// has fired.
    /// </summary>
    float m_OpenTime = 0f;
    /// <summary>
    /// Guards Retry so a double tap sends one retry request. CheckGameResultRcv clears it each time
    /// the timeout fires, so the next popup's retry is accepted.
    /// </summary>
    bool m_ResultReTry = false;
	// Use this for initialization
	void Start () {	
	}

    /// <summary>
    /// Runs every frame. Once Open has set m_ResultShowStart, it hands control to
    /// CheckGameResultRcv, which does real work at most once per ten-second window.
    /// </summary>
    void Update()
    {
        if (m_ResultShowStart == true)
        {
            CheckGameResultRcv();
        }
    }

    /// <summary>
    /// Has no body. All setup happens in Open and Init.
    /// </summary>
    public void Initialize() { }

    /// <summary>
    /// Entry point for each display of the popup. It resets the flags, hides the overlays and mode
    /// panels, stamps the open time, runs Init, and draws results at once if they have arrived.
    /// m_ResultShowStart is set last, so the timeout check in Update starts only after setup.
    /// </summary>
    public void Open()
    {
		// Bug:4646 에프터펄스 게임결과창에 갑자기 NGUI UI Root 생성 멈춤 현상
		if (DataManager.Instance().m_MyGameInfo.GetLight() != null && !DataManager.Instance().m_MyGameInfo.GetLight().active) {
			// Turns the stored light back on when it exists and is inactive. A null light is
			// skipped.
			DataManager.Instance().m_MyGameInfo.GetLight().SetActive(true);
		}
        // Clears the restart marker left by a previous On_Restart. This popup sets it to true
        // again only through On_Restart.
        DataManager.Instance().m_MyGameInfo.m_IsRestart = false;
        m_IsRewardItem = false;
        m_NewFriendRank = false;
        m_NewChampRank = false;
        m_NewRecord = false;
        m_GotoLobby = false;
        m_ShowFriendPoint = false;
        GameReStartReq = false;
        m_ResultShowStart = false;
        m_ResultState = ResultState.eStart;

        // Base is shown and the overlay panels are hidden. The coroutines and the box-opening path
        // turn those overlays on, and a previous display may have left them active.
        transform.FindChild("Base").gameObject.SetActive(true);
        transform.FindChild("GotWeapon").gameObject.SetActive(false);
        transform.FindChild("UnLock").gameObject.SetActive(false);
        transform.FindChild("Quest Complete").gameObject.SetActive(false);
        transform.FindChild("Quest LockClear").gameObject.SetActive(false);
        transform.FindChild("Quest MEvsME").gameObject.SetActive(false);

        // 생존모드 단계 리셋
        transform.FindChild("Quest Complete/Label_title").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25000); 
        
        // All three mode panels go off here. Init re-enables the one for the current mode, so a
        // mode switch between games does not leave two panels visible.
        m_ResultMission.gameObject.SetActive(false);
        m_ResultSurvival.gameObject.SetActive(false);
        m_ResultPVP.gameObject.SetActive(false);

        m_WeaponBoxOpen.gameObject.SetActive(false);
        
        // Bonus02 is hidden here and again near the end of the non-dungeon mission scoring, so it
        // never shows during a result display.
        m_ResultMission.transform.FindChild("Score/Bonus02").gameObject.SetActive(false);

        // Starts the ten-second window that CheckGameResultRcv measures with realtimeSinceStartup,
        // so the wait is not affected by Time.timeScale.
        m_OpenTime = Time.realtimeSinceStartup;
        // Init has to run before Show or ShowPVP, because it resets the labels and stars that
        // those methods then fill.
        Init();

        transform.Find("GotWeapon/Got_Weapon02/Button2_1").gameObject.SetActive(false);
        transform.Find("GotWeapon/Got_Weapon02/Button2_2").gameObject.SetActive(false);

        // Survival-type and mission-type modes both go through Show, and PVP goes through ShowPVP.
        // If IsResultRecv is false, nothing is drawn here, and within this class only the timeout
        // path in CheckGameResultRcv reacts. Modes matching none of these branches also just arm
        // the timeout.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL )
        {
            if (DataManager.Instance().m_MyGameResultManager.IsResultRecv() == true)
            {
                Show();
            }
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
                    DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE ||
                    DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
        {
            if (DataManager.Instance().m_MyGameResultManager.IsResultRecv() == true)
            {
                Show();
            }
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            if (DataManager.Instance().m_MyGameResultManager.IsResultRecv() == true)
            {
                ShowPVP();
            }
        }
        // Set after the mode branch so the first Update that checks the timeout already sees a
        // complete setup.
        m_ResultShowStart = true;
    }

    public void Close()
    {
        // Only turns off the shared effect camera. Hiding and releasing the popup happens in
        // On_GotoLobby2 and Process_StartMissionGame.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.m_EffectCamera.SetActive(false);
    }

    /// <summary>
    /// Puts the popup panel at the given depth and the weapon list's drag panel two steps higher,
    /// so the list draws above the popup. For example, depth 10 gives the drag panel depth 12.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth)
    {
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        transform.FindChild("GotWeapon/WeaponList/DragPanel").GetComponent<UIPanel>().depth = CurrentDepth + 2;
    }

    /// <summary>
    /// Resets the panel for the current mode to neutral placeholders: zeros or dashes, stars and
    /// badges off, and titles blank. It then hides the five bottom buttons and the four item slots
    /// so that only the later coroutines or the timeout can reveal them. Dungeon reuses Base/Result
    /// Host, mission and defence use m_ResultMission, survival uses m_ResultSurvival, and PVP uses
    /// m_ResultPVP with the common bottom bar hidden.
    /// </summary>
    public void Init()
    {
        m_ResultMission.transform.FindChild("Score").gameObject.SetActive(true);
        m_ResultSurvival.transform.FindChild("Score/Bonus").gameObject.SetActive(false);
        // Result Host is hidden for every mode here. The dungeon branch below turns it back on.
        transform.Find("Base/Result Host").gameObject.SetActive(false);

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            transform.FindChild("left_box").gameObject.SetActive(false);
            m_ResultMission.gameObject.SetActive(false);
            transform.FindChild("Base/Result Host").gameObject.SetActive(true);
            transform.FindChild("Base/Bottoms").gameObject.SetActive(true);
            transform.FindChild("Base/Result Host/Score/Label_Score01").GetComponent<UILabel>().text = "0";
            transform.FindChild("Base/Result Host/Score/Label_Score02").GetComponent<UILabel>().text = "0";
            transform.FindChild("Base/Result Host/Score/Bonus").gameObject.SetActive(false);
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
                 DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            m_ResultMission.gameObject.SetActive(true);
            transform.FindChild("left_box").gameObject.SetActive(false);
            transform.FindChild("Base/Bottoms").gameObject.SetActive(true);
            
            // Both titles start empty. SetGameResult later writes the success or failure text into
            // Label_Title Clear.
            m_ResultMission.transform.FindChild("Label_Title Clear").GetComponent<UILabel>().text = string.Empty;
            m_ResultMission.transform.FindChild("Label_Title Failed").GetComponent<UILabel>().text = string.Empty;

            // In each of the three star slots, star01 starts off and star02 starts on.
            // ShowMissionResult turns star01 on for each star earned, so unearned slots keep the
            // star02 look.
            m_ResultMission.transform.FindChild("Big Stars 01/star01").gameObject.SetActive(false);
            m_ResultMission.transform.FindChild("Big Stars 01/star02").gameObject.SetActive(true);
            m_ResultMission.transform.FindChild("Big Stars 02/star01").gameObject.SetActive(false);
            m_ResultMission.transform.FindChild("Big Stars 02/star02").gameObject.SetActive(true);
            m_ResultMission.transform.FindChild("Big Stars 03/star01").gameObject.SetActive(false);
            m_ResultMission.transform.FindChild("Big Stars 03/star02").gameObject.SetActive(true);
            m_ResultMission.transform.FindChild("Result Lable").gameObject.SetActive(true);
            m_ResultMission.transform.FindChild("Result Lable/Fail").gameObject.SetActive(false);
            
            // Counters start at "0" and are counted up by the Show coroutine once results are
            // drawn.
            m_ResultMission.transform.FindChild("Score/Label_Score01").GetComponent<UILabel>().text = "0";
            m_ResultMission.transform.FindChild("Score/Label_Score02").GetComponent<UILabel>().text = "0";
            m_ResultMission.transform.FindChild("Score/Label_Score03").GetComponent<UILabel>().text = "0";

            m_ResultMission.transform.FindChild("Score/Bonus/Label_Score_Bonus").GetComponent<UILabel>().text = string.Empty;
            m_ResultMission.transform.FindChild("Score/Bonus").gameObject.SetActive(false);

            m_ResultMission.transform.FindChild("Best_Score").gameObject.SetActive(false);
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL ||
                 DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
        {
            // Survival keeps its score breakdown labels at "0" and hides the stars and result
            // label. The Best_Score badge is turned on later by ShowSurvivalResult when the game
            // set a new record.
            m_ResultSurvival.gameObject.SetActive(true);
            transform.FindChild("Base/Bottoms").gameObject.SetActive(true);
            transform.FindChild("left_box").gameObject.SetActive(false);
            m_ResultSurvival.transform.FindChild("Score/scores/AirDrop_Score").GetComponent<UILabel>().text = "0";
            m_ResultSurvival.transform.FindChild("Score/scores/ZombieKill_Score").GetComponent<UILabel>().text = "0";
            m_ResultSurvival.transform.FindChild("Score/scores/Survivor_Score").GetComponent<UILabel>().text = "0";
            m_ResultSurvival.transform.FindChild("Score/scores/Dodge Score").GetComponent<UILabel>().text = "0";
            m_ResultSurvival.transform.FindChild("Score/scores/Bonus Score").GetComponent<UILabel>().text = "0";
            m_ResultSurvival.transform.FindChild("Score/Label_Score01").GetComponent<UILabel>().text = "0";
            m_ResultSurvival.transform.FindChild("Score/Label_Score02").GetComponent<UILabel>().text = "0";
            m_ResultSurvival.transform.FindChild("Result Lable").gameObject.SetActive(false);
            m_ResultSurvival.transform.FindChild("Big Stars 01").gameObject.SetActive(false);
            m_ResultSurvival.transform.FindChild("Big Stars 02").gameObject.SetActive(false);
            m_ResultSurvival.transform.FindChild("Big Stars 03").gameObject.SetActive(false);
            m_ResultSurvival.transform.FindChild("Best_Score").gameObject.SetActive(false);
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            // PVP uses dashes for times that may not exist and zeros for counts. The common
            // Base/Bottoms bar is hidden because PVP has its own Bottoms/Item area.
            m_ResultPVP.gameObject.SetActive(true);
            transform.FindChild("Base/Bottoms").gameObject.SetActive(false);

            m_ResultPVP.transform.FindChild("Result/Score 01/Label_ScoreBest1").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Result/Score 01/Label_ScoreBest2").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Result/Score 01/Label_ScoreBest3").GetComponent<UILabel>().text = "-";

            m_ResultPVP.transform.FindChild("Result/Score 01/Label_Score1").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Result/Score 01/Label_Score2").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Result/Score 01/Label_Score3").GetComponent<UILabel>().text = "-";

            m_ResultPVP.transform.FindChild("Result/Score 01/Label_Rank").GetComponent<UILabel>().text = "0";
            m_ResultPVP.transform.FindChild("Result/Score 01/Best_Score").gameObject.SetActive(false);
            m_ResultPVP.transform.FindChild("Result/Score 01/Icon_Grade").gameObject.SetActive(false);

            m_ResultPVP.transform.FindChild("Result/Score 02/Label_Score").GetComponent<UILabel>().text = "0";
            m_ResultPVP.transform.FindChild("Result/Score 02/Bonus").gameObject.SetActive(false);
            m_ResultPVP.transform.FindChild("Result/Score 02/Bonus/Label_Score_Bonus").GetComponent<UILabel>().text = "0";
            m_ResultPVP.transform.FindChild("Result/Score 02/Label_RankPrev").GetComponent<UILabel>().text = "0";
            
            m_ResultPVP.transform.FindChild("Result/Score 02/NextRank/Label_Rank").GetComponent<UILabel>().text = "- ";
            m_ResultPVP.transform.FindChild("Result/Score 02/NextRank/Icon_Down").gameObject.SetActive(false);
            m_ResultPVP.transform.FindChild("Result/Score 02/NextRank/Icon_Keep").gameObject.SetActive(false);
            m_ResultPVP.transform.FindChild("Result/Score 02/NextRank/Icon_Up").gameObject.SetActive(false);
            m_ResultPVP.transform.FindChild("Result/Score 01/Label_Grade").gameObject.GetComponent<UILabel>().text = string.Empty;
            
            // PVP's single exit button stays hidden until ShowPVPResult finishes or the result
            // timeout reveals it as a retry button.
            m_ResultPVP.transform.FindChild("Button").gameObject.SetActive(false);

            // Only the last two decimal digits of the reset time are shown as the hour count, so a
            // value of 1207 gives 7.
            int ResetTime = DataManager.Instance().m_ServiceInfo.GetPVPRankResetTime();
            int Hour = ResetTime % 100;
            m_ResultPVP.transform.FindChild("Result/Score 01/Label_Alarm").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25001, 0, new string[] { Hour.ToString() });   // 랭킹 정산까지 " + Hour + " 시간 남았습니다.";
        }

        // All five bottom buttons start hidden. The result coroutines end by showing Button 02 or
        // Button 04, and an error or timeout shows Button 04.
        transform.FindChild("Base/Bottoms/Buttons/Button 01").gameObject.SetActive(false);
        transform.FindChild("Base/Bottoms/Buttons/Button 02").gameObject.SetActive(false);
        transform.FindChild("Base/Bottoms/Buttons/Button 03").gameObject.SetActive(false);
        transform.FindChild("Base/Bottoms/Buttons/Button 04").gameObject.SetActive(false);
        transform.FindChild("Base/Bottoms/Buttons/Button 05").gameObject.SetActive(false);

        // Builds the slot names Item01 to Item04 from i + 1 and hides both box sprites in each
        // slot. The next four lines then hide the slots themselves.
        for (int i = 0; i < 4; i++)
        {
            m_ItemList.transform.FindChild("Item0" + (i+1).ToString() + "/Item_Box").gameObject.SetActive(false);
            m_ItemList.transform.FindChild("Item0" + (i+1).ToString() + "/Item_Box_OP").gameObject.SetActive(false);
        }

        m_ItemList.transform.FindChild("Item01").gameObject.SetActive(false);
        m_ItemList.transform.FindChild("Item02").gameObject.SetActive(false);
        m_ItemList.transform.FindChild("Item03").gameObject.SetActive(false);
        m_ItemList.transform.FindChild("Item04").gameObject.SetActive(false);
    }

    /// <summary>
    /// Entry for non-PVP results. On a result error, only Button 04 is shown so the player can
    /// leave, and none of the result data is drawn.
    /// </summary>
    public void Show()
    {
        if (DataManager.Instance().m_MyGameResultManager.IsResultError() == true)
        {
            transform.FindChild("Base/Bottoms/Buttons/Button 04").gameObject.SetActive(true);
        }
        else
        {
            // CheckRecord must come first. SetGameResult starts coroutines that read m_NewRecord,
            // m_NewFriendRank and m_NewChampRank.
            CheckRecord();
            SetGameResult();
        }
    }

    /// <summary>
    /// Hides the in-game player and unloads character and zombie animations, then builds the 3D
    /// result character and sets the title for the mode. It then starts the coroutine that draws
    /// the rest. PVP is not handled here; ShowPVP covers it.
    /// </summary>
    public void SetGameResult()
    {
        ObjectManagerScript.Player.SetActive(false);
        ObjectManagerScript.UnLoadPCCharacterAnim();
        ObjectManagerScript.UnLoadZombieAnim();

        // The success flag chooses the character's result animation in Show3dCharacter.
        Show3dCharacter(DataManager.Instance().m_MyGameResultManager.GetMissionSuccess());

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            transform.Find("Base/Result Host/Label_Title Failed").gameObject.SetActive(false);
            if (DataManager.Instance().m_MyGameResultManager.GetMissionSuccess())
            {
                transform.Find("Base/Result Host/Label_Title Clear").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25002);   // "임무 성공";
                transform.Find("Base/Result Host/Bg/Label_Title").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25003);       // "수송선입구 사수 성공";
            }
            else
            {
                transform.Find("Base/Result Host/Label_Title Clear").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25004);   // "임무 실패";
                transform.Find("Base/Result Host/Bg/Label_Title").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25005);       // "수송선입구 사수 실패";
            }
            // SetRewardItemInfo runs before the coroutine starts so that m_BoxTotalCount and
            // m_IsRewardItem are ready when the coroutine reads them.
            SetRewardItemInfo();
            StartCoroutine(ShowMissionResult());
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
                  DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            if (DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() == true)
            {
                m_ResultMission.transform.FindChild("Label_Title Clear").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2048);   // "성공";
            }
            else
            {
                m_ResultMission.transform.FindChild("Label_Title Clear").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2049);   // "실패";
            }
            SetRewardItemInfo();
            StartCoroutine(ShowMissionResult());
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL ||
                 DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
        {
            // Survival shows fixed title texts instead of a success or failure choice.
            m_ResultSurvival.transform.FindChild("Label_Title Clear").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2050);   
            m_ResultSurvival.transform.FindChild("Score/Label_01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2153);      //"탈출성공";
            SetRewardItemInfo();

            // The bonus sub-panel starts hidden. ShowSurvivalResult shows it when any bonus, event
            // or VIP gold is positive.
            m_ResultSurvival.transform.FindChild("Score/Bonus").gameObject.SetActive(false);
            StartCoroutine(ShowSurvivalResult());
        }
    }

    /// <summary>
    /// Fills the right-hand character, weapon and equipment panels shared by mission, dungeon and
    /// survival results. Character level 30 or above and item level 15 or above show a full bar
    /// with the max label. Item levels 10 to 14 show the bar with no gain text. Item levels below
    /// 10 show the gained experience, the level-up marker and a spinning effect placed on the bar
    /// label.
    /// </summary>
    void SetResultCommonInfo()
    {
        // Turning the effect camera off and then on restarts it for this display.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.m_EffectCamera.SetActive(false);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.m_EffectCamera.SetActive(true);

        int AddCharacterExp = DataManager.Instance().m_MyGameResultManager.GetMissionResultCharacterAddExp();
        // Index 0 of this array is the main weapon's gained experience and index 1 is the sub
        // weapon's. These are read only in the below-level-10 branches.
        int[] AddWeaponExp = DataManager.Instance().m_MyWeaponList.GetWeaponAddExp();
        MyCharacterList.CharacterInfo CharacterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
        int CharacterLV = CharacterInfo.Lv2.MyVar;
        int CharacterType = CharacterInfo.CharacterType;

        // 계급 정보 표시
        m_CharacterInfo.transform.FindChild("exp_bar/Cha_Grade/Begining").gameObject.SetActive(true);
        m_CharacterInfo.transform.FindChild("exp_bar/Cha_Grade/Begining").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyUserInfo.GetAccountGradeSprite();
        m_CharacterInfo.transform.FindChild("exp_bar/Label_tag").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetAccountGradeName();
        
        m_CharacterInfo.transform.FindChild("exp_bar/Label_level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + CharacterLV;       // "레벨" + " " + CharacterLV;

        // Gives the experience range of the current level. The bar and label show progress within
        // that range rather than total experience.
        CharacterTable.CharExpInfo CharacterExpInfo = ObjectManagerScript.CharacterTableScript.GetCharacterExp(CharacterInfo.CharacterType, CharacterInfo.Lv2.MyVar);

        // 캐릭터 경험치 정보
        if (CharacterLV >= 30)
        {
            // At character level 30 or above, the bar is pinned full, the max label is shown and
            // the number text is cleared.
            transform.FindChild("Base/Right/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = 1f;
            transform.FindChild("Base/Right/exp_bar/Label_max").gameObject.SetActive(true);   // "만렙"
            transform.FindChild("Base/Right/exp_bar/Label").GetComponent<UILabel>().text = string.Empty;
        }
        else
        {
            // Progress is (Exp - MinExp) / (MaxExp - MinExp). With MinExp 1000, MaxExp 2000 and
            // Exp 1500, the bar is 0.5 and the label reads "500/1000".
            transform.FindChild("Base/Right/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = (CharacterInfo.Exp.MyVar - CharacterExpInfo.MinExp) / (float)(CharacterExpInfo.MaxExp - CharacterExpInfo.MinExp) ;
            transform.FindChild("Base/Right/exp_bar/Label_max").gameObject.SetActive(false);
            transform.FindChild("Base/Right/exp_bar/Label").GetComponent<UILabel>().text = (CharacterInfo.Exp.MyVar - CharacterExpInfo.MinExp).ToString() + "/" + (CharacterExpInfo.MaxExp - CharacterExpInfo.MinExp).ToString();
            // The character level-up marker is set only in the below-30 branch, so at 30 or above
            // it keeps whatever state it had.
            if (DataManager.Instance().m_MyGameResultManager.IsCharacterLvUp() == true)
            {
                m_CharacterInfo.transform.FindChild("Levelup").gameObject.SetActive(true);
            }
            else
            {
                m_CharacterInfo.transform.FindChild("Levelup").gameObject.SetActive(false);
            }

            // Moves the experience effect onto the bar label and turns it to a random z angle. The
            // integer Random.Range gives 0 to 359 degrees.
            Vector3 EffPos = transform.transform.FindChild("Base/Right/exp_bar/Label").transform.position;
            transform.transform.FindChild("Base/Right/ExpEffect/Exp_Character_Con").transform.position = EffPos; 
            transform.transform.FindChild("Base/Right/ExpEffect/Exp_Character_Con").gameObject.SetActive(true);
            Vector3 Angle = transform.transform.FindChild("Base/Right/ExpEffect/Exp_Character_Con").transform.localEulerAngles;
            Angle.z = Random.Range(0, 360);
            transform.transform.FindChild("Base/Right/ExpEffect/Exp_Character_Con").transform.localRotation = Quaternion.Euler(Angle);
        }

        // The portrait sprite comes from the character table by type, and the name comes from the
        // player's character list.
        CharacterTable.CharacterInfo CharInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);
        m_CharacterInfo.transform.FindChild("Character").gameObject.GetComponent<UISprite>().spriteName = CharInfo.spriteName;
        m_CharacterInfo.transform.FindChild("exp_bar/Label_name").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterName(CharacterType);

        // 무기 정보
        MyWeaponList.MYWeaponInfo MainWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(CharacterInfo.WeaponIndex1);

        m_WeaponsInfo.transform.gameObject.SetActive(true);

        // A null entry for WeaponIndex1 means no main weapon. Its level and gain texts are then
        // cleared and its bar is hidden.
        if (MainWeaponInfo != null)
        {
            WeaponList.WeaponInfo PreInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(MainWeaponInfo.WeaponSN);
            m_WeaponsInfo.transform.FindChild("Weapon_Main").gameObject.SetActive(true);
            m_WeaponsInfo.transform.FindChild("Weapon_Main/exp_bar").gameObject.SetActive(true);
            m_WeaponsInfo.transform.FindChild("Weapon_Main/Label_level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + MainWeaponInfo.GetWeaponLv();       // "레벨" + " " + MainWeaponInfo.GetWeaponLv();
            // Level 15 or above is treated as maxed: full bar, no gain text, max label.
            if (MainWeaponInfo.GetWeaponLv() >= 15)
            {
                m_WeaponsInfo.transform.FindChild("Weapon_Main/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = 1f;
                m_WeaponsInfo.transform.FindChild("Weapon_Main/exp_bar/Exp_bar_fill").gameObject.SetActive(true);
                m_WeaponsInfo.transform.FindChild("Weapon_Main/exp").GetComponent<UILabel>().text = string.Empty;
                m_WeaponsInfo.transform.FindChild("Weapon_Main/Label_max").gameObject.SetActive(true);   // "만렙"
            }
            else
            {
                // 최대치
                float MaxExp = ObjectManagerScript.GunExpTableScript.GetMaxExp(MainWeaponInfo.Grade, MainWeaponInfo.GetWeaponLv());
                float MinExp = ObjectManagerScript.GunExpTableScript.GetExp(MainWeaponInfo.Grade, MainWeaponInfo.GetWeaponLv());

                // Same in-level fraction as the character bar, using the gun experience table for
                // this grade and level.
                m_WeaponsInfo.transform.FindChild("Weapon_Main/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = (MainWeaponInfo.Exp - MinExp) / (MaxExp - MinExp);
                m_WeaponsInfo.transform.FindChild("Weapon_Main/exp").gameObject.SetActive(true);
                // Below level 10 the gain text and effect appear. Levels 10 to 14 keep the bar but
                // show the max label in place of the gain.
                if (MainWeaponInfo.GetWeaponLv() < 10)
                {
                    m_WeaponsInfo.transform.FindChild("Weapon_Main/exp").GetComponent<UILabel>().text = "+" + LocalizationTable.GetLocalizationText(2176) + " " + AddWeaponExp[0].ToString();   // "경험치 얻음";

                    m_WeaponsInfo.transform.FindChild("Weapon_Main/Label_max").gameObject.SetActive(false);
                    // The weapon's IsLevelUp flag is cleared once the marker has been shown, so
                    // the marker does not come back on a later display.
                    if (MainWeaponInfo.IsLevelUp == true)
                    {
                        m_WeaponsInfo.transform.FindChild("Weapon_Main/Levelup").gameObject.SetActive(true);

                        MainWeaponInfo.IsLevelUp = false;
                    }
                    else
                    {
                        m_WeaponsInfo.transform.FindChild("Weapon_Main/Levelup").gameObject.SetActive(false);
                    }

                    Vector3 EffPos2 = m_WeaponsInfo.transform.FindChild("Weapon_Main/exp_bar/Label").transform.position;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon01_Con").transform.position = EffPos2;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon01_Con").gameObject.SetActive(true);
                    Vector3 Angle2 = transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon01_Con").transform.localEulerAngles;
                    Angle2.z = Random.Range(0, 360);
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon01_Con").transform.localRotation = Quaternion.Euler(Angle2);
                }
                else
                {
                    m_WeaponsInfo.transform.FindChild("Weapon_Main/exp").GetComponent<UILabel>().text = string.Empty;
                    m_WeaponsInfo.transform.FindChild("Weapon_Main/Label_max").gameObject.SetActive(true);   // "만렙"
                }
            }

            // Sets the weapon icon from the weapon table and resizes it to its pixel size.
            PreInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MainWeaponInfo.WeaponSN);

            m_WeaponsInfo.transform.FindChild("Weapon_Main/Sprite (HK 416)").GetComponent<UISprite>().spriteName = PreInfo.spriteName;
            m_WeaponsInfo.transform.FindChild("Weapon_Main/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
        }
        else
        {
            m_WeaponsInfo.transform.FindChild("Weapon_Main/Label_level").gameObject.GetComponent<UILabel>().text = string.Empty;           
            m_WeaponsInfo.transform.FindChild("Weapon_Main/exp").GetComponent<UILabel>().text = string.Empty;
            m_WeaponsInfo.transform.FindChild("Weapon_Main/exp_bar").gameObject.SetActive(false);
        }

        // The sub panel is hidden first and turned back on only when WeaponIndex2 resolves to a
        // weapon.
        m_WeaponsInfo.transform.FindChild("Weapon_Sub").gameObject.SetActive(false);

        // The sub weapon follows the same rules as the main weapon, using AddWeaponExp[1] and the
        // Exp_Weapon02_Con effect.
        MyWeaponList.MYWeaponInfo SubWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(CharacterInfo.WeaponIndex2);
        if (SubWeaponInfo != null)
        {
            WeaponList.WeaponInfo PreInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(SubWeaponInfo.WeaponSN);
            m_WeaponsInfo.transform.FindChild("Weapon_Sub").gameObject.SetActive(true);
            m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp_bar").gameObject.SetActive(true);
            m_WeaponsInfo.transform.FindChild("Weapon_Sub/Label_level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + SubWeaponInfo.GetWeaponLv();       // "레벨" + " " + SubWeaponInfo.GetWeaponLv();
            if (SubWeaponInfo.GetWeaponLv() >= 15)
            {
                m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = 1f;
                m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp_bar/Exp_bar_fill").gameObject.SetActive(true);
                m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp").GetComponent<UILabel>().text = string.Empty;
                m_WeaponsInfo.transform.FindChild("Weapon_Sub/Label_max").gameObject.SetActive(true);   // "만렙"
            }
            else
            {
                // 최대치
                float MaxExp = ObjectManagerScript.GunExpTableScript.GetMaxExp(SubWeaponInfo.Grade, SubWeaponInfo.GetWeaponLv());
                float MinExp = ObjectManagerScript.GunExpTableScript.GetExp(SubWeaponInfo.Grade, SubWeaponInfo.GetWeaponLv());

                m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = (SubWeaponInfo.Exp - MinExp) / (MaxExp - MinExp);
                m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp").gameObject.SetActive(true);
                if (SubWeaponInfo.GetWeaponLv() < 10)
                {
                    m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp").GetComponent<UILabel>().text = "+" + LocalizationTable.GetLocalizationText(2176) + " " + AddWeaponExp[1].ToString();   // "경험치 얻음";

                    m_WeaponsInfo.transform.FindChild("Weapon_Sub/Label_max").gameObject.SetActive(false);

                    if (SubWeaponInfo.IsLevelUp == true)
                    {
                        m_WeaponsInfo.transform.FindChild("Weapon_Sub/Levelup").gameObject.SetActive(true);

                        SubWeaponInfo.IsLevelUp = false;
                    }
                    else
                    {
                        m_WeaponsInfo.transform.FindChild("Weapon_Sub/Levelup").gameObject.SetActive(false);
                    }

                    Vector3 EffPos2 = m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp_bar/Label").transform.position;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon02_Con").transform.position = EffPos2;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon02_Con").gameObject.SetActive(true);
                    Vector3 Angle2 = transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon02_Con").transform.localEulerAngles;
                    Angle2.z = Random.Range(0, 360);
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Weapon02_Con").transform.localRotation = Quaternion.Euler(Angle2);
                }
                else
                {
                    m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp").GetComponent<UILabel>().text = string.Empty;
                    m_WeaponsInfo.transform.FindChild("Weapon_Sub/Label_max").gameObject.SetActive(true);   // "만렙"
                }
            }

            PreInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(SubWeaponInfo.WeaponSN);

            m_WeaponsInfo.transform.FindChild("Weapon_Sub/Sprite (HK 416)").GetComponent<UISprite>().spriteName = PreInfo.spriteName;
            m_WeaponsInfo.transform.FindChild("Weapon_Sub/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
        }
        else
        {
            m_WeaponsInfo.transform.FindChild("Weapon_Sub/Label_level").gameObject.GetComponent<UILabel>().text = string.Empty;
            m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp").GetComponent<UILabel>().text = string.Empty;
            m_WeaponsInfo.transform.FindChild("Weapon_Sub/exp_bar").gameObject.SetActive(false);
        }

        // 방어구 정보
        int[] AddEquipExp = DataManager.Instance().m_MyEquipmentList.GetEquipAddExp();

        // Slot 0 fills the Body panel with the same 15 and 10 level thresholds as weapons. The
        // whole panel is hidden when the slot is empty.
        MyEquipmentList.MYEquipmentInfo BodyEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(0);
        if (BodyEquipmentInfo != null)
        {
            m_EqupsInfo.transform.FindChild("Body").gameObject.SetActive(true);
            m_EqupsInfo.transform.FindChild("Body/on/Label_level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + BodyEquipmentInfo.GetEquipLv();       // "레벨" + " " + BodyEquipmentInfo.GetEquipLv();

            // The icon comes from the equipment table looked up by the item's EquipnSN.
            m_EqupsInfo.transform.FindChild("Body/on/Equipment/Sprite").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(BodyEquipmentInfo.EquipnSN).spriteName;
            m_EqupsInfo.transform.FindChild("Body/on/Equipment/Sprite").GetComponent<UISprite>().MakePixelPerfect();

            if (BodyEquipmentInfo.GetEquipLv() >= 15)
            {
                m_EqupsInfo.transform.FindChild("Body/on/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = 1f;
                m_EqupsInfo.transform.FindChild("Body/on/exp_bar/Exp_bar_fill").gameObject.SetActive(true);
                m_EqupsInfo.transform.FindChild("Body/on/exp").GetComponent<UILabel>().text = string.Empty;
                m_EqupsInfo.transform.FindChild("Body/on/Label_max").gameObject.SetActive(true);   // "만렙"
            }
            else
            {
                // 최대치
                float MaxExp = ObjectManagerScript.EquipmentTableScript.GetMaxExp(BodyEquipmentInfo.Grade, BodyEquipmentInfo.GetEquipLv());
                float MinExp = ObjectManagerScript.EquipmentTableScript.GetExp(BodyEquipmentInfo.Grade, BodyEquipmentInfo.GetEquipLv());

                // Equipment progress uses the equipment table's own range for this grade and
                // level.
                m_EqupsInfo.transform.FindChild("Body/on/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = (BodyEquipmentInfo.Exp - MinExp) / (MaxExp - MinExp);
                m_EqupsInfo.transform.FindChild("Body/on/exp").gameObject.SetActive(true);
                if (BodyEquipmentInfo.GetEquipLv() < 10)
                {
                    m_EqupsInfo.transform.FindChild("Body/on/exp").GetComponent<UILabel>().text = "+" + LocalizationTable.GetLocalizationText(2176) + " " + AddEquipExp[0].ToString();   // "경험치 얻음";

                    m_EqupsInfo.transform.FindChild("Body/on/Label_max").gameObject.SetActive(false);
                    // Like weapons, the equipment IsLevelUp flag is consumed here after the marker
                    // is shown.
                    if (BodyEquipmentInfo.IsLevelUp == true)
                    {
                        m_EqupsInfo.transform.FindChild("Body/on/Levelup").gameObject.SetActive(true);

                        BodyEquipmentInfo.IsLevelUp = false;
                    }
                    else
                    {
                        m_EqupsInfo.transform.FindChild("Body/on/Levelup").gameObject.SetActive(false);
                    }

                    Vector3 EffPos2 = m_EqupsInfo.transform.FindChild("Body/on/exp_bar/Label").transform.position;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip01_Con").transform.position = EffPos2;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip01_Con").gameObject.SetActive(true);
                    Vector3 Angle2 = transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip01_Con").transform.localEulerAngles;
                    Angle2.z = Random.Range(0, 360);
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip01_Con").transform.localRotation = Quaternion.Euler(Angle2);
                }
                else
                {
                    m_EqupsInfo.transform.FindChild("Body/on/exp").GetComponent<UILabel>().text = string.Empty;
                    m_EqupsInfo.transform.FindChild("Body/on/Label_max").gameObject.SetActive(true);   // "만렙"
                }
            }
        }
        else
        {
            m_EqupsInfo.transform.FindChild("Body").gameObject.SetActive(false);
        }

        // Slot 1 fills the Hand panel with the same rules, using AddEquipExp[1] and the
        // Exp_Equip02_Con effect.
        MyEquipmentList.MYEquipmentInfo HandEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(1);
        if (HandEquipmentInfo != null)
        {
            m_EqupsInfo.transform.FindChild("Hand").gameObject.SetActive(true);
            m_EqupsInfo.transform.FindChild("Hand/on/Label_level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + HandEquipmentInfo.GetEquipLv();       // "레벨" + " " + HandEquipmentInfo.GetEquipLv();
            m_EqupsInfo.transform.FindChild("Hand/on/Equipment/Sprite").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(HandEquipmentInfo.EquipnSN).spriteName;
            m_EqupsInfo.transform.FindChild("Hand/on/Equipment/Sprite").GetComponent<UISprite>().MakePixelPerfect();

            if (HandEquipmentInfo.GetEquipLv() >= 15)
            {
                m_EqupsInfo.transform.FindChild("Hand/on/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = 1f;
                m_EqupsInfo.transform.FindChild("Hand/on/exp_bar/Exp_bar_fill").gameObject.SetActive(true);
                m_EqupsInfo.transform.FindChild("Hand/on/exp").GetComponent<UILabel>().text = string.Empty;
                m_EqupsInfo.transform.FindChild("Hand/on/Label_max").gameObject.SetActive(true);   // "만렙"
            }
            else
            {
                // 최대치
                float MaxExp = ObjectManagerScript.EquipmentTableScript.GetMaxExp(HandEquipmentInfo.Grade, HandEquipmentInfo.GetEquipLv());
                float MinExp = ObjectManagerScript.EquipmentTableScript.GetExp(HandEquipmentInfo.Grade, HandEquipmentInfo.GetEquipLv());

                m_EqupsInfo.transform.FindChild("Hand/on/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = (HandEquipmentInfo.Exp - MinExp) / (MaxExp - MinExp);
                m_EqupsInfo.transform.FindChild("Hand/on/exp").gameObject.SetActive(true);
                if (HandEquipmentInfo.GetEquipLv() < 10)
                {
                    m_EqupsInfo.transform.FindChild("Hand/on/exp").GetComponent<UILabel>().text = "+" + LocalizationTable.GetLocalizationText(2176) + " " + AddEquipExp[1].ToString();   // "경험치 얻음";

                    m_EqupsInfo.transform.FindChild("Hand/on/Label_max").gameObject.SetActive(false);
                    if (HandEquipmentInfo.IsLevelUp == true)
                    {
                        m_EqupsInfo.transform.FindChild("Hand/on/Levelup").gameObject.SetActive(true);

                        HandEquipmentInfo.IsLevelUp = false;
                    }
                    else
                    {
                        m_EqupsInfo.transform.FindChild("Hand/on/Levelup").gameObject.SetActive(false);
                    }

                    Vector3 EffPos2 = m_EqupsInfo.transform.FindChild("Hand/on/exp_bar/Label").transform.position;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip02_Con").transform.position = EffPos2;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip02_Con").gameObject.SetActive(true);
                    Vector3 Angle2 = transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip02_Con").transform.localEulerAngles;
                    Angle2.z = Random.Range(0, 360);
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip02_Con").transform.localRotation = Quaternion.Euler(Angle2);
                }
                else
                {
                    m_EqupsInfo.transform.FindChild("Hand/on/exp").GetComponent<UILabel>().text = string.Empty;
                    m_EqupsInfo.transform.FindChild("Hand/on/Label_max").gameObject.SetActive(true);   // "만렙"
                }
            }
        }
        else
        {
            m_EqupsInfo.transform.FindChild("Hand").gameObject.SetActive(false);
        }

        // Slot 2 fills the Belt panel, using AddEquipExp[2] and the Exp_Equip03_Con effect.
        MyEquipmentList.MYEquipmentInfo BeaterEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(2);
        if (BeaterEquipmentInfo != null)
        {
            m_EqupsInfo.transform.FindChild("Belt").gameObject.SetActive(true);
            m_EqupsInfo.transform.FindChild("Belt/on/Label_level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + BeaterEquipmentInfo.GetEquipLv();       // "레벨" + " " + BeaterEquipmentInfo.GetEquipLv();

            m_EqupsInfo.transform.FindChild("Belt/on/Equipment/Sprite").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(BeaterEquipmentInfo.EquipnSN).spriteName;
            m_EqupsInfo.transform.FindChild("Belt/on/Equipment/Sprite").GetComponent<UISprite>().MakePixelPerfect();

            if (BeaterEquipmentInfo.GetEquipLv() >= 15)
            {
                m_EqupsInfo.transform.FindChild("Belt/on/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = 1f;
                m_EqupsInfo.transform.FindChild("Belt/on/exp_bar/Exp_bar_fill").gameObject.SetActive(true);
                m_EqupsInfo.transform.FindChild("Belt/on/exp").GetComponent<UILabel>().text = string.Empty;
                m_EqupsInfo.transform.FindChild("Belt/on/Label_max").gameObject.SetActive(true);   // "만렙"
            }
            else
            {
                // 최대치
                float MaxExp = ObjectManagerScript.EquipmentTableScript.GetMaxExp(BeaterEquipmentInfo.Grade, BeaterEquipmentInfo.GetEquipLv());
                float MinExp = ObjectManagerScript.EquipmentTableScript.GetExp(BeaterEquipmentInfo.Grade, BeaterEquipmentInfo.GetEquipLv());

                m_EqupsInfo.transform.FindChild("Belt/on/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>().value = (BeaterEquipmentInfo.Exp - MinExp) / (MaxExp - MinExp);
                m_EqupsInfo.transform.FindChild("Belt/on/exp").gameObject.SetActive(true);
                if (BeaterEquipmentInfo.GetEquipLv() < 10)
                {
                    m_EqupsInfo.transform.FindChild("Belt/on/exp").GetComponent<UILabel>().text = "+" + LocalizationTable.GetLocalizationText(2176) + " " + AddEquipExp[2].ToString();   // "경험치 얻음";

                    m_EqupsInfo.transform.FindChild("Belt/on/Label_max").gameObject.SetActive(false);
                    if (BeaterEquipmentInfo.IsLevelUp == true)
                    {
                        m_EqupsInfo.transform.FindChild("Belt/on/Levelup").gameObject.SetActive(true);

                        BeaterEquipmentInfo.IsLevelUp = false;
                    }
                    else
                    {
                        m_EqupsInfo.transform.FindChild("Belt/on/Levelup").gameObject.SetActive(false);
                    }

                    Vector3 EffPos2 = m_EqupsInfo.transform.FindChild("Belt/on/exp_bar/Label").transform.position;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip03_Con").transform.position = EffPos2;
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip03_Con").gameObject.SetActive(true);
                    Vector3 Angle2 = transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip03_Con").transform.localEulerAngles;
                    Angle2.z = Random.Range(0, 360);
                    transform.transform.FindChild("Base/Right/ExpEffect/Exp_Equip03_Con").transform.localRotation = Quaternion.Euler(Angle2);
                }
                else
                {
                    m_EqupsInfo.transform.FindChild("Belt/on/exp").GetComponent<UILabel>().text = string.Empty;
                    m_EqupsInfo.transform.FindChild("Belt/on/Label_max").gameObject.SetActive(true);   // "만렙"
                }
            }
        }
        else
        {
            m_EqupsInfo.transform.FindChild("Belt").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Survival result timeline. The five score counters start together, then the total counts up,
    /// the gold counts up beside the bonus sum, any round unlock plays, and boxes are revealed.
    /// When the score is above zero, the record, rank and support popups follow, each waiting for
    /// CheckNext. Pending unlock banners for later rounds then play, followed by quest banners, and
    /// the coroutine ends by showing the exit or reward button.
    /// </summary>
    IEnumerator ShowSurvivalResult()
    {
        // The shared character, weapon and equipment panels are filled first, so they are visible
        // while the counters run.
        SetResultCommonInfo();

        int TotalScore = DataManager.Instance().m_MyGameResultManager.GetGameScore();
        // These five counters are started and not awaited, so they run at the same time. Each
        // finishes in about half a second.
        int Score = ObjectManagerScript.ScoreManagerScript.GetInitBonusScore();
        UILabel Label = m_ResultSurvival.transform.FindChild("Score/scores/AirDrop_Score").GetComponent<UILabel>();
        StartCoroutine(Show(Label, Score, 0, 0));

        Score = ObjectManagerScript.ScoreManagerScript.GetTotalZombieScore();
        Label = m_ResultSurvival.transform.FindChild("Score/scores/ZombieKill_Score").GetComponent<UILabel>();
        StartCoroutine(Show(Label, Score, 0, 0));

        Score = ObjectManagerScript.ScoreManagerScript.GetSaveSurvivorScore();
        Label = m_ResultSurvival.transform.FindChild("Score/scores/Survivor_Score").GetComponent<UILabel>();
        StartCoroutine(Show(Label, Score, 0, 0));

        Score = ObjectManagerScript.ScoreManagerScript.GetAvoidScore();
        Label = m_ResultSurvival.transform.FindChild("Score/scores/Dodge Score").GetComponent<UILabel>();
        StartCoroutine(Show(Label, Score, 0, 0));

        Score = ObjectManagerScript.ScoreManagerScript.GetEtcScore();
        Label = m_ResultSurvival.transform.FindChild("Score/scores/Bonus Score").GetComponent<UILabel>();
        StartCoroutine(Show(Label, Score, 0, 0));

        // The one-second pause before the total is skipped for a zero score, so an empty game
        // moves on at once.
        if (TotalScore > 0)
        {
            yield return new WaitForSeconds(1f);
        }
        Score = TotalScore;
        Label = m_ResultSurvival.transform.FindChild("Score/Label_Score01").GetComponent<UILabel>();        
        // The total counter is awaited, so the Best_Score badge appears only after the total has
        // finished counting.
        yield return StartCoroutine(Show(Label, Score, 1, 0));

        if (m_NewRecord == true)
        {
            // The badge's scale tween is reset before playing, so it animates from the start even
            // if it played in an earlier display.
            m_ResultSurvival.transform.Find("Best_Score").gameObject.SetActive(true);
            m_ResultSurvival.transform.Find("Best_Score").gameObject.GetComponent<TweenScale>().ResetToBeginning();
            m_ResultSurvival.transform.Find("Best_Score").gameObject.GetComponent<TweenScale>().PlayForward();
        }

        // The counter shows base gold: the game point minus the bonus, event and VIP parts. For
        // example, 500 total with 50, 20 and 30 extras shows 400, and the bonus label reads
        // "+100".
        int GamePoint = DataManager.Instance().m_MyGameResultManager.GetGamePoint();
        int BonusGamePoint = DataManager.Instance().m_MyGameResultManager.GetBonusGamePoint();
        int EventGamePoint = DataManager.Instance().m_MyGameResultManager.GetEventGamePoint();
        int VipGamePoint = DataManager.Instance().m_MyGameResultManager.GetVIPGamePoint();
        // Bonus Event VIP 세개를 점수에서 빼줘야합니다.
        GamePoint = GamePoint - (BonusGamePoint + EventGamePoint + VipGamePoint);
        Label = m_ResultSurvival.transform.FindChild("Score/Label_Score02").GetComponent<UILabel>();

        // Not awaited, so the gold counter runs while the bonus label and the bullet effect are
        // set up.
        StartCoroutine(Show(Label, GamePoint, 2, 0));

        // The bonus panel is shown if any of the three extras is positive. The label text is
        // written in every case, which gives "+0" when the panel stays hidden.
        m_ResultSurvival.transform.FindChild("Score/Bonus").gameObject.SetActive(false);
        int TotalBonusPoint = 0;
        if (BonusGamePoint > 0)
        {
            m_ResultSurvival.transform.FindChild("Score/Bonus").gameObject.SetActive(true);
            TotalBonusPoint += BonusGamePoint;
        }
        if (EventGamePoint > 0)
        {
            m_ResultSurvival.transform.FindChild("Score/Bonus").gameObject.SetActive(true);
            TotalBonusPoint += EventGamePoint;
        }
        if (VipGamePoint > 0)
        {
            m_ResultSurvival.transform.FindChild("Score/Bonus").gameObject.SetActive(true);
            TotalBonusPoint += VipGamePoint;
        }

        m_ResultSurvival.transform.FindChild("Score/Bonus/Label_Score_Bonus").GetComponent<UILabel>().text = "+" + TotalBonusPoint.ToString();

        ObjectManagerScript.UIManagerScript.GetUIEffectManager().PlayBullet();
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_bullet, false);

        // A positive unlock round that the survival record does not yet mark as unlocked plays the
        // unlock animation from time 0 and records the new maximum round. The coroutine then waits
        // the clip's length so the next step does not cover it.
        int RoundNum = DataManager.Instance().m_MyGameResultManager.GetSurvivalRoundUnlock();
        if (RoundNum > 0 && DataManager.Instance().m_MySurvivalRecord.IsRoundUnlock(RoundNum) == false)
        {
            transform.FindChild("UnLock").gameObject.SetActive(true);
            AnimationState AnimState = transform.FindChild("UnLock").gameObject.animation["Survival_Unlock"];
            AnimState.time = 0f;
            AnimState.enabled = true;
            transform.FindChild("UnLock").gameObject.animation.Play("Survival_Unlock");
            float WaitTime = transform.FindChild("UnLock").gameObject.animation["Survival_Unlock"].length;
            transform.FindChild("UnLock/Label_Round").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25006, 0, new string[] { RoundNum.ToString() });      // "Round " + RoundNum + "!\n생존자가 사Round 해제되었습니다.";
            DataManager.Instance().m_MySurvivalRecord.SetMaxUnlockRound(RoundNum);
			// Bug:4650 생존 에프터펄스 라운드 언락 연출 미해제 현상
			// Fixed 대기 추가
			yield return new WaitForSeconds(WaitTime);
		}

		// Bug:4650 생존 에프터펄스 라운드 언락 연출 미해제 현상
		// Fixed 플래그 추가
		transform.FindChild("UnLock").gameObject.SetActive(false);

        // Sets up the friend point counter if friend points were earned this game.
        SetFriendPointInfo();

        // Boxes appear two seconds after the scores, followed by a one-second pause before the
        // popup chain.
        if (m_BoxTotalCount > 0)
        {
            yield return new WaitForSeconds(2f);
            ShowRewardItemBox();
            yield return new WaitForSeconds(1f);
        }

        // The popup chain runs only for a score above zero. For each step (new record, friend
        // rank, champion rank, support fire), the coroutine sets the state, opens the popup or
        // sets eNext directly, then polls once a second until CheckNext is called.
        if (TotalScore > 0)
        {
            if (m_NewRecord == true)
            {
                m_ResultState = ResultState.eRecord;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_NewRecord();
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }

            if (TotalScore > 0)
            {
                yield return new WaitForSeconds(0.5f);
            }

            if (m_NewFriendRank == true)
            {
                m_ResultState = ResultState.eFriendRank;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_NewRank(CommonDefine.ERankType.RANK_TYPE_FRIEND);
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }

            yield return new WaitForSeconds(0.5f);

            if (m_NewChampRank == true)
            {
                m_ResultState = ResultState.eChampRank;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_NewRank(CommonDefine.ERankType.RANK_TYPE_CHAMP);
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }

            yield return new WaitForSeconds(0.5f);

            if (DataManager.Instance().m_MyGameResultManager.IsSuccessSupportFire() == true)
            {
                m_ResultState = ResultState.eHelpFire;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_SupportThanks();
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            // For the support step, the half-second pause comes after the popup opens and before
            // the polling, unlike the other steps.
            yield return new WaitForSeconds(0.5f);

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }
            yield return new WaitForSeconds(1);
        }

        // Walks rounds 2 to GetMaxRound, because the record is fetched with Value + 1. With a max
        // round of 4, rounds 2, 3 and 4 are checked, and each record still flagged Unlocked plays
        // its banner.
        int Count = DataManager.Instance().m_MySurvivalRecord.GetMaxRound();
        for (int Value = 1; Value < Count; Value++)
        {
            MySurvivalRecord.SurvivalRecordInfo Record = DataManager.Instance().m_MySurvivalRecord.GetRoundRecord(Value + 1);

            if (Record != null && Record.Unlocked == true)
            {
                transform.FindChild("UnLock").gameObject.SetActive(true);
                AnimationState AnimState = transform.FindChild("UnLock").gameObject.animation["Survival_Unlock"];
                AnimState.time = 0f;
                AnimState.enabled = true;
                transform.FindChild("UnLock").gameObject.animation.Play("Survival_Unlock");
                float WaitTime = transform.FindChild("UnLock").gameObject.animation["Survival_Unlock"].length;
                transform.FindChild("UnLock/Label_Round").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25006, 0, new string[] { (Value + 1).ToString() });   // "Round " + (Value + 1) + "!\n생존자가 사Round 해제되었습니다.";
                // Clearing Unlocked once the banner has started keeps that round's banner from
                // playing again on a later result.
                Record.Unlocked = false;
                yield return new WaitForSeconds(WaitTime);
            }
        }

        // The unlock overlay is hidden whether or not any banner played.
        transform.FindChild("UnLock").gameObject.SetActive(false);

        // 퀘스트 알림창
        yield return StartCoroutine(ShowQuestComplete());

        // A reward leads to Button 02, and no reward leads to Button 04. Both appear only after
        // the quest banners.
        if (m_IsRewardItem == true)
        {
            transform.FindChild("Base/Bottoms/Buttons/Button 02").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("Base/Bottoms/Buttons/Button 04").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Counts a label from 0 up to Number in steps of about Number/30, one step every 0.016667
    /// seconds, so a count takes about half a second. Type 1 loops the score sound, type 2 loops
    /// the gold sound, and any other type is silent. The sound stops when the count ends.
    /// </summary>
    IEnumerator Show(UILabel label, int Number, int Type, float delay = 0f)
    {
        // 생존모드, 미션모드 게임 결과가 표시되는 시간.
        float showTime = 0.5f;

        int StartNum = 0;
        // The step is Number / (60 × 0.5) truncated. For 1000 the step is 33, so the label shows
        // 0, 33, … 990, and the next value, 1023, is clamped to 1000.
        int AddNum = (int)((Number - StartNum) / (60f * showTime));

        // Numbers below 30 truncate to a zero step, so the step becomes Number itself and the
        // label jumps from 0 straight to the final value. A Number of 0 keeps a zero step, shows
        // "0" once and stops.
        if (AddNum == 0)
        {
            AddNum = Number;
        }

        if (delay > 0)
            yield return new WaitForSeconds(delay);

        if (Type == 1)
        {
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_score, true);
        }
        else if (Type == 2)
        {
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_gold, true);
        }

        // The clamp runs before the label is written, so an overshoot is never displayed. The loop
        // stops only after the exact final value has been written.
        while (true)
        {
            if (StartNum > Number)
            {
                StartNum = Number;
            }

            label.text = StartNum.ToString();

            if (StartNum == Number)
            {
                break;
            }
            StartNum += AddNum;
            yield return new WaitForSeconds(0.016667f);
        }

        // Stops the looping sound that was started for this type. Two counters of the same type
        // running at once share the same sound.
        if (Type == 1)
        {
            ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_score);
        }
        else if (Type == 2)
        {
            ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_gold);
        }
    }

    /// <summary>
    /// The render-texture instance made by the last Show3dCharacter call. It is kept so the next
    /// call can destroy it before making a new one.
    /// </summary>
    GameObject m_RTCharacter = null;

    /// <summary>
    /// Sets up the 3D character on the result screen. It destroys the previous render-texture
    /// instance, turns on the 3D character root and resets its light, detaches and re-attaches a
    /// gun, and places a fresh render-texture prefab under Base/Right/backLight. It then starts the
    /// success or failure animation.
    /// </summary>
    private void Show3dCharacter(bool IsSuccess)
    {
        if (m_RTCharacter != null)
        {
            Destroy(m_RTCharacter);
        }

        // The 3D character root is switched on if it was left inactive, and the light is reset
        // each time.
        if (ObjectManagerScript.UIManagerScript.UI_3DCharacter != null)
        {
            if (ObjectManagerScript.UIManagerScript.UI_3DCharacter.activeSelf == false)
            {
                ObjectManagerScript.UIManagerScript.UI_3DCharacter.SetActive(true);
            }
            ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.InitLight();
        }
        

        MyCharacterList.CharacterInfo CharacterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
        int CharacterSN = CharacterInfo.CharacterType;

        // The gun is detached before the result character is set, so the previous weapon does not
        // stay attached.
        ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.DetachGun(CharacterSN);

        // Slot 0 is preferred. Slot 1 is used only when slot 0 has no weapon. With neither,
        // SetGameResultCharacter is not called.
        MyWeaponList.MYWeaponInfo MyWeaponInfo = DataManager.Instance().m_MyWeaponList.GetGunInfo(CharacterSN, 0);
        MyWeaponList.MYWeaponInfo SubWeaponInfo = DataManager.Instance().m_MyWeaponList.GetGunInfo(CharacterSN, 1);

        if (MyWeaponInfo != null)
        {
            ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.SetGameResultCharacter(CharacterSN, MyWeaponInfo.WeaponSN);
        }

        if (MyWeaponInfo == null && SubWeaponInfo != null)
        {
            ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.SetGameResultCharacter(CharacterSN, SubWeaponInfo.WeaponSN);
        }

        // The render-texture prefab is loaded from Resources and a new instance is made on every
        // call.
        GameObject Go = Resources.Load("Prefabs/UI/RenderTexture/RTCharacter_GameResult", typeof(GameObject)) as GameObject;
        GameObject Go2 = Instantiate(Go) as GameObject;


        // Centred under backLight at z -1. Its scale keeps the prefab's z but sets x and y to 2,
        // and its widget depth is 0.
        Go2.transform.parent = transform.FindChild("Base/Right/backLight").transform;
        Vector3 Position = Go2.transform.localPosition;
        Position.x = 0;
        Position.y = 0;
        Position.z = -1;
        Go2.transform.localPosition = Position;
        Go2.transform.localScale = Go.transform.localScale;
        Vector3 Temp = Go2.transform.localScale;
        Temp.x = Temp.y = 2;
        Go2.transform.localScale = Temp;
        Go2.GetComponent<UITexture>().depth = 0;
        Go2.SetActive(true);
        m_RTCharacter = Go2;

        // Plays the result animation for the character type, chosen by whether the mission
        // succeeded.
        ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.SetResultAnim(CharacterSN, IsSuccess);
    }

    /// <summary>
    /// Fills the mission gauge in up to three segments, one per star earned, after a half-second
    /// delay. The segments stop at 0.237, 0.498 and 1.0. The first two fill at about 0.237 and
    /// 0.261 per second, so each takes about one second. The third fills at 0.502/1.3 per second
    /// and takes about 1.3 seconds.
    /// </summary>
    IEnumerator ShowMissionScoreGauge(int StarCount)
    {
        yield return new WaitForSeconds(0.5f);

        m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount = 0f;

        if (StarCount >= 1)
        {
            while (true)
            {
                // Segment one: each frame adds deltaTime × 0.237 until the fill reaches 0.237,
                // then snaps to exactly 0.237.
                float TotalTime = 0.237f;
                float AddTime = Time.deltaTime * (TotalTime / 1.0f);
                if (TotalTime <= m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount)
                {
                    m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount = TotalTime;
                    break;
                }

                m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount += AddTime;
                yield return null;
            }
        }

        if (StarCount >= 2)
        {
            while (true)
            {
                // Segment two adds deltaTime × 0.261 per frame and snaps at 0.498, covering the
                // 0.261 between the two stops in about one second.
                float TotalTime = 0.26099998f;
                float AddTime = Time.deltaTime * (TotalTime / 1.0f);
                if (0.498f <= m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount)
                {
                    m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount = 0.498f;
                    break;
                }

                m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount += AddTime;
                yield return null;
            }
        }

        if (StarCount >= 3)
        {
            while (true)
            {
                // Segment three adds deltaTime × 0.502/1.3 per frame and snaps at 1.0.
                float TotalTime = 0.502f;
                float AddTime = Time.deltaTime * (TotalTime / 1.3f);
                if (1.0f <= m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount)
                {
                    m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount = 1.0f;
                    break;
                }

                m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount += AddTime;
                yield return null;
            }
        }
    }

    /// <summary>
    /// Mission, defence and dungeon result timeline. Outside dungeon it shows stars, lights and the
    /// gauge, and evaluates up to two challenge conditions that add bonus gold to the user's gold.
    /// It then counts up score, gold and experience, sets up friend points, reveals boxes, and runs
    /// the level-up popups (with a new-record popup first on success), quest banners and the final
    /// button.
    /// </summary>
    IEnumerator ShowMissionResult()
    {
        // Dungeon results have no stars or gauge, so this branch is empty.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {

        }
        else
        {
            m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").GetComponent<UISprite>().fillAmount = 0f;

            // Success for the stars, lights and gauge comes from the star count here, not from
            // GetMissionSuccess, which SetGameResult used for the title.
            bool IsGameSuccess = true;

            int Star = DataManager.Instance().m_MyGameResultManager.GetMissionResultStar();

            if (Star == 1)
            {
                m_ResultMission.transform.FindChild("Big Stars 01/star01").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Result Lable/Good").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Result Lable/Great").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Perfect").gameObject.SetActive(false);
                m_ResultMission.animation.Play("GameResult_Mission_Star_1");
            }
            else if (Star == 2)
            {
                m_ResultMission.transform.FindChild("Big Stars 01/star01").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Big Stars 02/star01").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Result Lable/Good").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Great").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Result Lable/Perfect").gameObject.SetActive(false);
                m_ResultMission.animation.Play("GameResult_Mission_Star_2");
            }
            else if (Star == 3)
            {
                m_ResultMission.transform.FindChild("Big Stars 01/star01").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Big Stars 02/star01").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Big Stars 03/star01").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Result Lable/Good").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Great").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Perfect").gameObject.SetActive(true);
                m_ResultMission.animation.Play("GameResult_Mission_Star_3");
            }
            else
            {
                // Any star value other than 1, 2 or 3 shows the Fail label with no stars lit, and
                // no gauge runs.
                m_ResultMission.transform.FindChild("Big Stars 01/star01").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Big Stars 02/star01").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Big Stars 03/star01").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Good").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Great").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Perfect").gameObject.SetActive(false);
                m_ResultMission.transform.FindChild("Result Lable/Fail").gameObject.SetActive(true);
                IsGameSuccess = false;
            }

            // On success, the clear light replaces the fail light and the gauge starts. The string
            // form of StartCoroutine passes Star as its single argument.
            if (IsGameSuccess == true)
            {
                transform.FindChild("Base/Right/backLight/ClearLight").gameObject.SetActive(true);
                transform.FindChild("Base/Right/backLight/FailLight").gameObject.SetActive(false);
                StartCoroutine("ShowMissionScoreGauge", Star);
            }
            else
            {
                transform.FindChild("Base/Right/backLight/ClearLight").gameObject.SetActive(false);
                transform.FindChild("Base/Right/backLight/FailLight").gameObject.SetActive(true);
            }
        }

        // 에프터 펄스 Result 창 코드 수정
        SetResultCommonInfo();

        // The challenge icons, results, counts and bonus widgets are hidden first. Each condition
        // that is set turns its own widgets back on.
        m_ResultMission.transform.FindChild("Challenge Icon/chal_icon1").gameObject.SetActive(false);
        m_ResultMission.transform.FindChild("Challenge Icon/chal_icon2").gameObject.SetActive(false);

        m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel01").gameObject.SetActive(false);
        m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel02").gameObject.SetActive(false);

        m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel01").gameObject.SetActive(false);
        m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel02").gameObject.SetActive(false);

        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel1").gameObject.SetActive(false);
        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel2").gameObject.SetActive(false);

        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldSprite1").gameObject.SetActive(false);
        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldSprite2").gameObject.SetActive(false);

        // The stage entry for the mission just played gives up to two clear conditions and their
        // target values.
        MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(m_DataManager.m_MyGameInfo.m_MissionDetailIndex);

        // Bonus gold from the two conditions. Each stays 0 unless its condition is met.
        int BonusGold1 = 0;
        int BonusGold2 = 0;

        // Base gold is the game point minus bonus, event and VIP gold, the same split as in
        // ShowSurvivalResult. The challenge bonuses below are percentages of this base.
        int GamePoint = DataManager.Instance().m_MyGameResultManager.GetGamePoint();
        int BonusGamePoint = DataManager.Instance().m_MyGameResultManager.GetBonusGamePoint();
        int EventGamePoint = DataManager.Instance().m_MyGameResultManager.GetEventGamePoint();
        int VipGamePoint = DataManager.Instance().m_MyGameResultManager.GetVIPGamePoint();
        // Bonus Event VIP 세개를 점수에서 빼줘야합니다.
        GamePoint = GamePoint - (BonusGamePoint + EventGamePoint + VipGamePoint);
        // A condition type of 0 means no condition. Type 1 compares rescued survivors with the
        // target count, and type 2 compares zombies killed with a percentage of all zombies.
        if (MissionInfo.MissionClearCondition1 > 0)
        {
            m_ResultMission.transform.FindChild("Challenge Icon/chal_icon1").gameObject.SetActive(true);
            m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel01").gameObject.SetActive(true);
            m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel01").gameObject.SetActive(true);

            if (MissionInfo.MissionClearCondition1 == 1)
            {
                m_ResultMission.transform.FindChild("Challenge Icon/chal_icon1").GetComponent<UISprite>().spriteName = "icon_quest04";
                if (MissionInfo.MissionClearCondition1_Value <= m_DataManager.m_MyGameResultManager.GetSurvivorRequseCount())
                {
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25007, 0);   // "성공";
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel01").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetSurvivorRequseCount().ToString() + "/" + MissionInfo.MissionClearCondition1_Value.ToString();
                    
                    m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel1").gameObject.SetActive(true);
                    m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldSprite1").gameObject.SetActive(true);
                    // Meeting a survivor condition pays half the base gold, truncated. A base of
                    // 401 gives 200.
                    BonusGold1 = (int)((float)GamePoint * 0.5f);
                    m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel1").GetComponent<UILabel>().text = "+" + BonusGold1.ToString();
                }
                else
                {
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25008, 0);   // "실패";
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel01").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetSurvivorRequseCount().ToString() + "/" + MissionInfo.MissionClearCondition1_Value.ToString();
                }
            }
            else if (MissionInfo.MissionClearCondition1 == 2)
            {
                m_ResultMission.transform.FindChild("Challenge Icon/chal_icon1").GetComponent<UISprite>().spriteName = "icon_quest01";
                // The kill target is FullZombieCount × value / 100 in integer arithmetic. With 120
                // zombies and a value of 75, 90 kills are needed, and the label shows kills over
                // total, such as "95/120".
                if (m_DataManager.m_MyGameResultManager.GetFullZombieCount() * MissionInfo.MissionClearCondition1_Value / 100 <= m_DataManager.m_MyGameResultManager.GetKillZombieCount())
                {
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25007, 0);   // "성공";
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel01").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetKillZombieCount().ToString() + "/" + m_DataManager.m_MyGameResultManager.GetFullZombieCount().ToString();

                    m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel1").gameObject.SetActive(true);
                    m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldSprite1").gameObject.SetActive(true);
                    // Meeting a kill condition pays 70% of the base gold, truncated. A base of 400
                    // gives 280.
                    BonusGold1 = (int)((float)GamePoint * 0.7f);
                    m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel1").GetComponent<UILabel>().text = "+" + BonusGold1.ToString();
                }
                else
                {
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel01").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25008, 0);   // "실패";
                    m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel01").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetKillZombieCount().ToString() + "/" + m_DataManager.m_MyGameResultManager.GetFullZombieCount().ToString();
                }
            }

            // Condition 2 is checked inside the condition 1 block, so it is evaluated only when
            // condition 1 is set. It uses the same two types and the same payouts.
            if (MissionInfo.MissionClearCondition2 > 0)
            {
                m_ResultMission.transform.FindChild("Challenge Icon/chal_icon2").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel02").gameObject.SetActive(true);
                m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel02").gameObject.SetActive(true);

                if (MissionInfo.MissionClearCondition2 == 1)
                {
                    m_ResultMission.transform.FindChild("Challenge Icon/chal_icon2").GetComponent<UISprite>().spriteName = "icon_quest04";
                    if (MissionInfo.MissionClearCondition2_Value <= m_DataManager.m_MyGameResultManager.GetSurvivorRequseCount())
                    {
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel02").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25007, 0);   // "성공";
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel02").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetSurvivorRequseCount().ToString() + "/" + MissionInfo.MissionClearCondition2_Value.ToString();
                        
                        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel2").gameObject.SetActive(true);
                        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldSprite2").gameObject.SetActive(true);
                        BonusGold2 = (int)((float)GamePoint * 0.5f);
                        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel2").GetComponent<UILabel>().text = "+" + BonusGold2.ToString();
                    }
                    else
                    {
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel02").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25008, 0);   // "실패";
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel02").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetSurvivorRequseCount().ToString() + "/" + MissionInfo.MissionClearCondition2_Value.ToString();
                    }
                }

                if (MissionInfo.MissionClearCondition2 == 2)
                {
                    m_ResultMission.transform.FindChild("Challenge Icon/chal_icon2").GetComponent<UISprite>().spriteName = "icon_quest01";
                    if (m_DataManager.m_MyGameResultManager.GetFullZombieCount() * MissionInfo.MissionClearCondition2_Value / 100 <= m_DataManager.m_MyGameResultManager.GetKillZombieCount())
                    {
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel02").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25007, 0);   // "성공";
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel02").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetKillZombieCount().ToString() + "/" + m_DataManager.m_MyGameResultManager.GetFullZombieCount().ToString();

                        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel2").gameObject.SetActive(true);
                        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldSprite2").gameObject.SetActive(true);
                        BonusGold2 = (int)((float)GamePoint * 0.7f);
                        m_ResultMission.transform.FindChild("Challenge Icon/BonusGoldLabel2").GetComponent<UILabel>().text = "+" + BonusGold2.ToString();
                    }
                    else
                    {
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionResultLabel02").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25008, 0);   // "실패";
                        m_ResultMission.transform.FindChild("Challenge Icon/ConditionCountLabel02").GetComponent<UILabel>().text = m_DataManager.m_MyGameResultManager.GetKillZombieCount().ToString() + "/" + m_DataManager.m_MyGameResultManager.GetFullZombieCount().ToString();
                    }
                }
            }
        }

        // The user's stored gold is raised by both challenge bonuses and pushed to the main UI.
        // With 5000 gold and bonuses of 200 and 280, the new value is 5480.
        int ConditionBonusGold = DataManager.Instance().m_MyUserInfo.GetGamePoint() + BonusGold1 + BonusGold2;

        DataManager.Instance().m_MyUserInfo.SetGamePoint(ConditionBonusGold);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(ConditionBonusGold);

        // Both counters are set back to zero here.
        DataManager.Instance().m_MyEquipmentList.m_CurrentEquipCount = 0;
        DataManager.Instance().m_MyWeaponList.WeaponIndexCount = 0;

        yield return new WaitForSeconds(0.5f);

        // Dungeon counts the total score and waits for it, then counts character experience
        // without waiting. Score, gold and experience counters are not shown in dungeon results.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            int Score = ObjectManagerScript.ScoreManagerScript.GetTotalScore();
            UILabel Label = transform.Find("Base/Result Host/Score/Label_Score01").GetComponent<UILabel>();
            yield return StartCoroutine(Show(Label, Score, 1, 0));

            int Exp = DataManager.Instance().m_MyGameResultManager.GetCharacterExp();
            Label = transform.FindChild("Base/Result Host/Score/Label_Score02").GetComponent<UILabel>();
            StartCoroutine(Show(Label, Exp, 2, 0));
        }
        else
        {
            // Outside dungeon, the score and gold counters run one after another, the Best_Score
            // badge appears between them on a new record, and the experience counter runs
            // alongside the bonus label setup.
            m_ResultMission.transform.Find("Score").gameObject.SetActive(true);
            int Score = DataManager.Instance().m_MyGameResultManager.GetGameScore();
            UILabel Label = m_ResultMission.transform.FindChild("Score/Label_Score01").GetComponent<UILabel>();
            yield return StartCoroutine(Show(Label, Score, 1, 0));


            
            if (m_NewRecord == true)
            {
                m_ResultMission.transform.Find("Best_Score").gameObject.SetActive(true);
                m_ResultMission.transform.Find("Best_Score").gameObject.GetComponent<TweenScale>().ResetToBeginning();
                m_ResultMission.transform.Find("Best_Score").gameObject.GetComponent<TweenScale>().PlayForward();
            }

            // The base gold is recomputed here with the extras fetched earlier, giving the same
            // value as before the challenge checks.
            GamePoint = DataManager.Instance().m_MyGameResultManager.GetGamePoint();

            // Bonus Event VIP 세개를 점수에서 빼줘야합니다.
            GamePoint = GamePoint - (BonusGamePoint + EventGamePoint + VipGamePoint);
            Label = m_ResultMission.transform.FindChild("Score/Label_Score02").GetComponent<UILabel>();
            yield return StartCoroutine(Show(Label, GamePoint, 2, 0));

            int Exp = DataManager.Instance().m_MyGameResultManager.GetCharacterExp();
            Label = m_ResultMission.transform.FindChild("Score/Label_Score03").GetComponent<UILabel>();
            StartCoroutine(Show(Label, Exp, 1, 0));


            // As in survival, the bonus panel shows when any extra is positive. Here the label is
            // written only when the panel is active, in the form "+ 100" with a space.
            m_ResultMission.transform.FindChild("Score/Bonus").gameObject.SetActive(false);

            int GoldTotal = 0;
            if (BonusGamePoint > 0)
            {
                m_ResultMission.transform.FindChild("Score/Bonus").gameObject.SetActive(true);
                GoldTotal = BonusGamePoint;
            }
            if (EventGamePoint > 0)
            {
                m_ResultMission.transform.FindChild("Score/Bonus").gameObject.SetActive(true);
                GoldTotal += EventGamePoint;
            }
            if (VipGamePoint > 0)
            {
                m_ResultMission.transform.FindChild("Score/Bonus").gameObject.SetActive(true);
                GoldTotal += VipGamePoint;
            }
            if(m_ResultMission.transform.FindChild("Score/Bonus").gameObject.active == true)
            {
                m_ResultMission.transform.FindChild("Score/Bonus/Label_Score_Bonus").gameObject.SetActive(true);
                
                m_ResultMission.transform.FindChild("Score/Bonus/Label_Score_Bonus").GetComponent<UILabel>().text = "+ " + GoldTotal.ToString();   
            }
            m_ResultMission.transform.FindChild("Score/Bonus02").gameObject.SetActive(false);
        }

        // Friend point setup runs before the success or failure branch, so both paths get it.
        SetFriendPointInfo();

        // 미션 Success

        // 코드 수정 상점 결과창 에프터 펄스.
        if (DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() == true)
        {
            // Success path: a two-second pause, then the boxes, then the new-record popup, then
            // character and account level-up popups, each released by CheckNext.
            yield return new WaitForSeconds(2f);

            if (m_BoxTotalCount > 0)
            {
                ShowRewardItemBox();
                yield return new WaitForSeconds(1f);
            }

            if (m_NewRecord == true)
            {
                m_ResultState = ResultState.eRecord;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_NewRecord();
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }

            yield return new WaitForSeconds(1f);

            // Open_LevelUp(1) is the character level-up popup shown here. Open_LevelUp(2) below is
            // the account level-up.
            if (DataManager.Instance().m_MyGameResultManager.IsCharacterLvUp() == true)
            {
                m_ResultState = ResultState.eCharacterLvup;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_LevelUp(1);
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }
            
            // 계급 UI
            if (DataManager.Instance().m_MyUserInfo.GetAccountLV() < 30 && DataManager.Instance().m_MyUserInfo.GetIsLevelUp() == true)     // IsLevelUp이라면
            {
                // The account popup is shown only below account level 30 and when the level-up
                // flag is set. The flag is cleared as soon as the popup opens, so it does not show
                // again on the next result.
                m_ResultState = ResultState.eAccountLvup;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_LevelUp(2);
                DataManager.Instance().m_MyUserInfo.SetIsLevelUp(false);
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }

            // Quest banners come last. The exit or reward button is shown only once they finish.
            yield return StartCoroutine(ShowQuestComplete());

            // 보상템 버튼
            if (m_IsRewardItem == true)
            {
                transform.FindChild("Base/Bottoms/Buttons/Button 02").gameObject.SetActive(true);
            }
            else
            {
                transform.FindChild("Base/Bottoms/Buttons/Button 04").gameObject.SetActive(true);
            }
        }
        else    // 미션 실패라면
        {
            // Failure path: a one-second pause and no new-record popup. Otherwise it runs the same
            // box, level-up, quest and button steps as success.
            yield return new WaitForSeconds(1f);

            if (m_BoxTotalCount > 0)
            {
                ShowRewardItemBox();
                yield return new WaitForSeconds(1f);
            }

            // 레벨업에 대한 부분을 성공, 실패 모두 같이 출력
            // 캐릭터 레벨업
            if (DataManager.Instance().m_MyGameResultManager.IsCharacterLvUp() == true)
            {
                m_ResultState = ResultState.eCharacterLvup;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_LevelUp(1);
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true) {
                if (m_ResultState == ResultState.eNext) {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }

            // 계급 UI
            if (DataManager.Instance().m_MyUserInfo.GetAccountLV() < 30 && DataManager.Instance().m_MyUserInfo.GetIsLevelUp() == true)     // IsLevelUp이라면
            {
                m_ResultState = ResultState.eAccountLvup;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_LevelUp(2);
                DataManager.Instance().m_MyUserInfo.SetIsLevelUp(false);
            }
            else
            {
                m_ResultState = ResultState.eNext;
            }

            while (true)
            {
                if (m_ResultState == ResultState.eNext)
                {
                    break;
                }
                yield return new WaitForSeconds(1f);
            }

			yield return StartCoroutine(ShowQuestComplete());

            // 보상템 버튼
            if (m_IsRewardItem == true)
            {
                transform.FindChild("Base/Bottoms/Buttons/Button 02").gameObject.SetActive(true);
            }
            else
            {
                transform.FindChild("Base/Bottoms/Buttons/Button 04").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills the rescued-friend list for successful mission or dungeon games and for
    /// GAME_MODE_SURVIVAL games, with at most five names. The scroll view's motion is stopped
    /// before the list is rebuilt.
    /// </summary>
    private void SetRescueFriendInfo()
    {
        bool IsShow = false;
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            if (DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() == true)
            {
                IsShow = true;
            }
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            IsShow = true;
        }

        if (IsShow == true)
        {
            System.Collections.Generic.List<string> m_SaveSurvivorList = GameScript.GetDataManager().m_MyGameResultManager.GetSaveSurvivorList();

            m_RescueFriendList.GetComponent<UIScrollView>().Stop();

            int SaveCount = m_SaveSurvivorList.Count;
            // The list is capped at five entries. Seven rescued survivors show the first five.
            if (SaveCount > 5)
            {
                SaveCount = 5;
            }

            m_RescueFriendList.GetComponent<ResultFriendList>().Init(SaveCount);

            for (int i = 0; i < SaveCount; i++)
            {
                m_RescueFriendList.GetComponent<ResultFriendList>().SetItem(m_SaveSurvivorList[i], i);
            }

            m_RescueFriendList.GetComponent<ResultFriendList>().End();
        }
    }

    /// <summary>
    /// Reads the reward parser into m_BoxTotalCount and marks m_IsRewardItem when there is at least
    /// one box. A null reward leaves the count at 0. The "no item" label is shown exactly when
    /// m_IsRewardItem is false.
    /// </summary>
    private void SetRewardItemInfo()
    {
        m_BoxTotalCount = 0;

        ItemDataParsor Item = GameScript.GetDataManager().m_MyGameResultManager.GetGameReward();
        if (Item != null)
        {
            m_BoxTotalCount = Item.GetTotalCount();
            if (m_BoxTotalCount > 0)
            {
                m_IsRewardItem = true;
            }
        }
        transform.FindChild("Base/Bottoms/Label_ItemNone").gameObject.SetActive(!m_IsRewardItem);
    }

    /// <summary>
    /// Reveals the earned boxes by count. Counts 1 to 4 switch on that many slots under
    /// Base/Bottoms/Item and play the matching clip, while a count of 5 plays GameResult_Item_5
    /// without switching slots on. Every box then gets the plain box sprites, or the equipment box
    /// sprites when its AccuireType is 11.
    /// </summary>
    private void ShowRewardItemBox()
    {

        if (m_BoxTotalCount > 0)
        {
            transform.FindChild("Base/Bottoms/Item").gameObject.SetActive(true);
            if (m_BoxTotalCount == 1)
            {
                transform.FindChild("Base/Bottoms/Item/Item01").gameObject.SetActive(true);
                m_ItemList.animation.Play("GameResult_Item_1");
            }
            else if (m_BoxTotalCount == 2)
            {
                transform.FindChild("Base/Bottoms/Item/Item01").gameObject.SetActive(true);
                transform.FindChild("Base/Bottoms/Item/Item02").gameObject.SetActive(true);
                m_ItemList.animation.Play("GameResult_Item_2");
            }
            else if (m_BoxTotalCount == 3)
            {
                transform.FindChild("Base/Bottoms/Item/Item01").gameObject.SetActive(true);
                transform.FindChild("Base/Bottoms/Item/Item02").gameObject.SetActive(true);
                transform.FindChild("Base/Bottoms/Item/Item03").gameObject.SetActive(true);
                m_ItemList.animation.Play("GameResult_Item_3");
            }
            else if (m_BoxTotalCount == 4)
            {
                transform.FindChild("Base/Bottoms/Item/Item01").gameObject.SetActive(true);
                transform.FindChild("Base/Bottoms/Item/Item02").gameObject.SetActive(true);
                transform.FindChild("Base/Bottoms/Item/Item03").gameObject.SetActive(true);
                transform.FindChild("Base/Bottoms/Item/Item04").gameObject.SetActive(true);
                m_ItemList.animation.Play("GameResult_Item_4");
            }
            else if (m_BoxTotalCount == 5)
            {
                m_ItemList.animation.Play("GameResult_Item_5");
            }

            // The loop runs to m_BoxTotalCount and looks up each item by index, building the slot
            // name from i + 1 (Item01, Item02 and so on).
            ItemDataParsor Item = GameScript.GetDataManager().m_MyGameResultManager.GetGameReward();

            for (int i = 0; i < m_BoxTotalCount; i++)
            {
                ItemDataParsor.ItemData Data = Item.GetItemInfo(i);

                // 보상아이템이 무기거나 완드라면 보상박스 이미지가 바뀌어야 함.
                m_ItemList.transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box").GetComponent<UISprite>().spriteName = "box01";
                m_ItemList.transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box_OP").GetComponent<UISprite>().spriteName = "item_box";
                // AccuireType 11 replaces both box sprites with the equipment box pair. Other
                // types keep box01 and item_box.
                if (Data.AccuireType == 11)
                {
                    m_ItemList.transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box").GetComponent<UISprite>().spriteName = "icon_equipbox01";
                    m_ItemList.transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box_OP").GetComponent<UISprite>().spriteName = "icon_equipbox02";
                }
            }
        }
    }

    /// <summary>
    /// Plays the opening clip that matches the box count, then swaps Base and left_box for the
    /// GotWeapon panel and opens it. The swap happens half a second before the clip ends: a
    /// 2.0-second clip switches after 1.5 seconds.
    /// </summary>
    IEnumerator ShowRewardItemInfo()
    {
        string Anim = string.Empty;
        if (m_BoxTotalCount == 1)
        {
            Anim = "GameResult_Item_Open_1";
        }
        else if (m_BoxTotalCount == 2)
        {
            Anim = "GameResult_Item_Open_2";
        }
        else if (m_BoxTotalCount == 3)
        {
            Anim = "GameResult_Item_Open_3";
        }
        else if (m_BoxTotalCount == 4)
        {
            Anim = "GameResult_Item_Open_4";
        }
        else if (m_BoxTotalCount == 5)
        {
            Anim = "GameResult_Item_Open_5";
        }

        m_ItemList.animation.Play(Anim);
        float WaitTime = m_ItemList.animation[Anim].length;
        yield return new WaitForSeconds(WaitTime-0.5f);

        // Hiding Base and left_box removes the result layout before UIResultGotWeapon.Open shows
        // the reward items.
        transform.FindChild("Base").gameObject.SetActive(false);
        transform.FindChild("left_box").gameObject.SetActive(false);
        transform.FindChild("GotWeapon").gameObject.SetActive(true);
        transform.FindChild("GotWeapon").gameObject.GetComponent<UIResultGotWeapon>().Open();
    }

    /// <summary>
    /// Handler for leaving the result screen. While m_IsRewardItem is true, each call starts the
    /// box-opening coroutine for the mode instead of leaving. Without a reward, it leaves once,
    /// latched by m_GotoLobby: it ends game play, clears mission effects, sets the bottom menu,
    /// stops result sounds, unloads in-game sound and hides the 3D character.
    /// </summary>
    public void On_GotoLobby()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.m_EffectCamera.SetActive(false);

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        // The reward check comes before the m_GotoLobby latch, so the box-opening coroutine can
        // start again on later calls.
        if (m_IsRewardItem == true)
        {
            // 상자 열리는 모션.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
            {
                StartCoroutine(ShowPVPRewardItemInfo());
            }
            else
            {
                StartCoroutine(ShowRewardItemInfo());
            }
        }
        else
        {
            if (m_GotoLobby == true)
            {
                return;
            }
            // On_GotoLobby2 hides and closes the popup after two seconds. It is started by name,
            // as in On_Restart and On_Close.
            StartCoroutine("On_GotoLobby2");
            // EndGamePlay is delivered by Unity SendMessage to the GameScript object.
            GameScript.SendMessage("EndGamePlay");
            m_GotoLobby = true;

            ObjectManagerScript.UIManagerScript.GetUIEffectManager().ClearMissionEffect();

            // The bottom menu list is enabled for every mode except GAME_MODE_SURVIVAL, where it
            // is disabled.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
            }
            else
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
            }

            // SoundStop
            ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_bullet);
            // All three result sounds are stopped in case a counter is still looping when the
            // player leaves.
            ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_score);
            ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_gold);

            // Load Unload ver 2.0
            ObjectManagerScript.SoundManagerScript.UnLoad_IngameBGMSound();
            // In-game BGM and effect sounds are unloaded before the lobby takes over.
            ObjectManagerScript.SoundManagerScript.UnLoad_IngameSound();

            ObjectManagerScript.UIManagerScript.UI_3DCharacter.SetActive(false);
        }
    }

    /// <summary>
    /// Two seconds after a leave or restart, hides this popup and closes it through the popup
    /// manager, then unloads unused assets and forces a garbage collection to free what the game
    /// left behind.
    /// </summary>
    IEnumerator On_GotoLobby2()
    {
        yield return new WaitForSeconds(2f);

        gameObject.SetActive(false);
        m_PopupManger.ClosePopup(gameObject, false, false);

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Same leave sequence as the no-reward path of On_GotoLobby, with the same latch, plus setting
    /// m_IsRestart so other code can tell a restart from a plain exit.
    /// </summary>
    public void On_Restart()
    {
        if (m_GotoLobby == true)
        {
            return;
        }
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.m_EffectCamera.SetActive(false);
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        StartCoroutine("On_GotoLobby2");
        GameScript.SendMessage("EndGamePlay");
        m_GotoLobby = true;

        ObjectManagerScript.UIManagerScript.GetUIEffectManager().ClearMissionEffect();

        if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
        }

        // SoundStop
        ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_bullet);
        ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_score);
        ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_gold);

        // Load Unload ver 2.0
        ObjectManagerScript.SoundManagerScript.UnLoad_IngameBGMSound();
        ObjectManagerScript.SoundManagerScript.UnLoad_IngameSound();

        ObjectManagerScript.UIManagerScript.UI_3DCharacter.SetActive(false);

        // Open resets this flag to false, so it stays true only from this call until the next
        // Open.
        DataManager.Instance().m_MyGameInfo.m_IsRestart = true;
    }



    /// <summary>
    /// Another entry point for the restart button, with the same behaviour as On_Restart.
    /// </summary>
    public void On_Restart2()
    {
        On_Restart();
    }

    /// <summary>
    /// Replays the current mission for mission, defence and dungeon modes. It sends a start check
    /// to the server and sets GameReStartReq. Other modes ignore the call.
    /// </summary>
    public void On_Retry()
    {
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

            int MissionNo = m_DataManager.m_MyGameInfo.m_MissionDetailIndex;

            // The reply arrives as S2C_MISSION_GAMESTART_CHECK_RES and is handled by
            // Process_StartCheckMissionGame.
            CSDataProcessor.Instance().RequestMissionGameStartCheck(MissionNo);
            GameReStartReq = true;
        }
    }

    /// <summary>
    /// Closes the result screen with the same latch and cleanup as On_GotoLobby. It also restores
    /// the main top panel: account info on, tutorial mark visible, close button state off.
    /// </summary>
    public void On_Close()
    {
        if (m_GotoLobby == true)
        {
            return;
        }
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.m_EffectCamera.SetActive(false);
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        StartCoroutine("On_GotoLobby2");
        GameScript.SendMessage("EndGamePlay");
        m_GotoLobby = true;

        ObjectManagerScript.UIManagerScript.GetUIEffectManager().ClearMissionEffect();

        if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
        }

        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);

        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetTutorialMarkVisible_Top(true);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);

        // SoundStop
        ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_bullet);
        ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_score);
        ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_gold);

        // Load Unload ver 2.0
        ObjectManagerScript.SoundManagerScript.UnLoad_IngameBGMSound();
        ObjectManagerScript.SoundManagerScript.UnLoad_IngameSound();
    }

    /// <summary>
    /// Turns the result manager's data into the three flags the coroutines read. A positive friend
    /// or champion rank difference marks a new rank, and IsNewRecord marks a new record.
    /// </summary>
    private void CheckRecord()
    {
        int RankDiff = DataManager.Instance().m_MyGameResultManager.GetFriendRankDiff();
        if (RankDiff > 0)
        {
            m_NewFriendRank = true;
        }
        // container 최적화로 UserListByFriend를 불러오지 않게됨.
        // 꼼수로 손님 모드면 랭킹 예외처리 시킴.
        if(GameScript.GuestMode)
        {
            // Guest mode forces the friend rank flag off, even when the rank difference was
            // positive.
            m_NewFriendRank = false;
        }
        RankDiff = DataManager.Instance().m_MyGameResultManager.GetChampRankDiff();
        if (RankDiff > 0)
        {
            m_NewChampRank = true;
        }

        if (DataManager.Instance().m_MyGameResultManager.IsNewRecord() == true)
        {
            m_NewRecord = true;
        }
    }

    /// <summary>
    /// Draws the friend point panel in its state before this game's points. With 250 current points
    /// and 70 added, the previous total is 180, giving one gift box and a bar at 0.8. The Label_Add
    /// text is cleared.
    /// </summary>
    public void InitFriendPointInfo(GameObject obj)
    {
        int AddFriendPoint = DataManager.Instance().m_MyGameResultManager.GetFriendPoint();
        int FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();

        int PrevFriendPoint = FriendPoint - AddFriendPoint;

        int BoxCount = PrevFriendPoint / 100;
        int RemainPoint = PrevFriendPoint % 100;

        if (BoxCount > 0)
        {
            obj.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(true);
            obj.transform.FindChild("HelpPointPanel/GiftCount/Label").GetComponent<UILabel>().text = BoxCount.ToString();
        }
        else
        {
            obj.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(false);
        }

        PrevFriendPoint = PrevFriendPoint % 100;
        obj.transform.FindChild("HelpPointPanel/Progress Bar/Foreground").gameObject.GetComponent<UISprite>().fillAmount = PrevFriendPoint / 100F;
        obj.transform.FindChild("HelpPointPanel/Label_Add").GetComponent<UILabel>().text = string.Empty;
    }

    /// <summary>
    /// Hands earned friend points to AddFriendPoint. Zero or negative points leave the counter
    /// untouched.
    /// </summary>
    public void SetFriendPointInfo()
    {
        int AddPoint = DataManager.Instance().m_MyGameResultManager.GetFriendPoint();

        if (AddPoint > 0)
        {
            AddFriendPoint(AddPoint);
        }
    }

    /// <summary>
    /// Prepares the friend point counter to start from the previous total, with a step of
    /// AddPoint/30 and a minimum of 1. For 70 added points the step is 2; for 20 points it would be
    /// 0 and is raised to 1.
    /// </summary>
    public void AddFriendPoint(int AddPoint)
    {
        int FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();
        int PrevFriendPoint = FriendPoint - AddPoint;

        if (AddPoint > 0)
        {
            float showTime = 0.5f;
            m_FriendPointStartNum = PrevFriendPoint;
            m_FriendPointAddNum = (int)((float)AddPoint / (60f * showTime));

            if (m_FriendPointAddNum == 0)
            {
                m_FriendPointAddNum = 1;
            }

            if (m_ShowFriendPoint == false)
            {
                m_ShowFriendPoint = true;
            }
        }
    }

    /// <summary>
    /// Animates the friend point bar from m_FriendPointStartNum up to the current total, one step
    /// about every 1/60 second. The bar shows the remainder modulo 100, so it wraps at each
    /// hundred. The gift count is then updated from the final total and m_ShowFriendPoint is
    /// cleared.
    /// </summary>
    IEnumerator ShowFriendPoint(int AddPoint)
    {
        int FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();

        m_FriendPoint.transform.FindChild("HelpPointPanel/Label_Add").GetComponent<UILabel>().text = "+" + AddPoint.ToString();
        // Shows "+AddPoint" and fades it in with the label's own TweenAlpha duration.
        UITweener.Begin<TweenAlpha>(m_FriendPoint.transform.FindChild("HelpPointPanel/Label_Add").gameObject, m_FriendPoint.transform.FindChild("HelpPointPanel/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);

        float ShowNum = 0f;
        while (true)
        {
            // An overshoot is clamped to the target before the equality check, so the loop ends on
            // the exact total. A start already above the target ends at once.
            if (m_FriendPointStartNum > FriendPoint)
            {
                m_FriendPointStartNum = FriendPoint;
            }

            if (m_FriendPointStartNum == FriendPoint)
            {
                break;
            }

            m_FriendPointStartNum += m_FriendPointAddNum;

            // Only the part within the current hundred fills the bar: 195 shows 0.95, and 205
            // shows 0.05 after the wrap.
            ShowNum = m_FriendPointStartNum % 100;
            m_FriendPoint.transform.FindChild("HelpPointPanel/Progress Bar/Foreground").gameObject.GetComponent<UISprite>().fillAmount = (float)ShowNum / 100F;
            yield return new WaitForSeconds(0.016667f);
        }

        // One gift box per full hundred points. 320 points gives a count of 3.
        int BoxCount = FriendPoint / 100;
        int RemainPoint = FriendPoint % 100;

        if (BoxCount > 0)
        {
            m_FriendPoint.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(true);
            m_FriendPoint.transform.FindChild("HelpPointPanel/GiftCount/Label").GetComponent<UILabel>().text = BoxCount.ToString();
        }
        else
        {
            m_FriendPoint.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(false);
        }

        m_ShowFriendPoint = false;
    }

    /// <summary>
    /// Releases whichever result coroutine is polling m_ResultState by setting it to eNext. Popups
    /// opened by the result chain need this call for the chain to continue.
    /// </summary>
    public void CheckNext()
    {
        m_ResultState = ResultState.eNext;
    }

    // Packet Process
    public override void Process_Packet(RecvPacket packet)
    {
        // Packets are handled inside a coroutine started on this object, so a disabled popup does
        // not process them.
        StartCoroutine(Process_Packet2(packet));
    }

    IEnumerator Process_Packet2(RecvPacket packet)
    {
        // Only the two mission start replies are handled here. Other packet commands are ignored.
        if (packet.GetPacketCommand() == EPacketNum.S2C_MISSION_GAMESTART_CHECK_RES)
        {
            Process_StartCheckMissionGame(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_MISSION_GAMESTART_RES)
        {
            Process_StartMissionGame(packet);
        }
        yield break;
    }

    /// <summary>
    /// A result of 1 from the start check sends the actual start request. Any other code opens the
    /// error popup for that code and clears GameReStartReq, so another retry is possible.
    /// </summary>
    private void Process_StartCheckMissionGame(RecvPacket packet)
    {
        // int.Parse throws a FormatException if the first field is not a number.
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            Request_MissionGameStart();
        }
        else
        {
            m_PopupManger.Open_PopupError(Result);
            GameReStartReq = false;
        }
    }

    // Sends the start request for the mission just played, as UIEHMainBottom.Request_MissionGameStart
    // does from the lobby, with no items bought.
    public void Request_MissionGameStart()
    {
        // The character is packed as type × 1000 + level, so type 3 at level 25 is sent as 3025.
        MyCharacterList.CharacterInfo CharacterInfo = m_DataManager.m_MyCharacterList.GetCurrentCharacterInfo();
        int CharInfo = CharacterInfo.CharacterType * 1000 + CharacterInfo.Lv2.MyVar;
        string UserID = GameScript.GuestMode ? m_DataManager.m_MyUserInfo.GetUserID() : "저승사자";
        // The two lists passed are empty and the flag is false.
        CSDataProcessor.Instance().RequestMissionGameStart(UserID, m_DataManager.m_MyGameInfo.m_MissionDetailIndex, CharInfo, m_DataManager.m_MyCharacterList.GetCurrentCharacterType(), new System.Collections.Generic.List<int>(), false, new System.Collections.Generic.List<int>());
    }

    /// <summary>
    /// Handles the start reply. On success it reads the stage ID and the item list, resets the
    /// in-game state, closes this popup and starts the round again. The GameReStartReq flag is
    /// cleared whether or not the start succeeded.
    /// </summary>
    private void Process_StartMissionGame(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if (Result == 1)
        {
            // Fields are read in a fixed order: result, stage ID, item count, then one number and
            // amount pair per item.
            int StageID = int.Parse(packet.Read());

            // The in-game item list is cleared before the loop adds the items from this reply.
            m_DataManager.m_MyGameInfo.InitInGameItem();

            int ItemCount = int.Parse(packet.Read());

            for (int i = 0; i < ItemCount; i++)
            {
                int ItemNo = int.Parse(packet.Read());
                int ItemAmount = int.Parse(packet.Read());
                // Each item's inventory amount is set to the value from the server and the item is
                // added to the in-game list.
                DataManager.Instance().m_MyItemInentory.SetItemAmount(ItemNo, ItemAmount);

                m_DataManager.m_MyGameInfo.AddInGameItem(ItemNo);
            }

            // The stage manager receives the stage ID from the reply, and the initial bonus score
            // is reset to 0 for the new run.
            m_DataManager.m_MyGameInfo.m_MissionDetailIndex = StageID;
            ObjectManagerScript.StageManagerScript.m_MissionDetailIndex = DataManager.Instance().m_MyGameInfo.m_MissionDetailIndex;
            ObjectManagerScript.ScoreManagerScript.SetInitBonusScore(0);

            // Time scale is set back to normal before the in-game UI and player are reset.
            Time.timeScale = 1f;

            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.Reset();

            ObjectManagerScript.PlayerScript.SetDefaultCharacter(false);

            ObjectManagerScript.PlayerScript.ResetCharacter();

            // This popup is hidden and closed before GameStart, so the in-game UI starts without
            // the result screen on top.
            gameObject.SetActive(false);
            m_PopupManger.ClosePopup(gameObject, true, false);

            ObjectManagerScript.UIManagerScript.InGameUIManagerScript.GameStart();

            ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetStart();

            // The round manager receives RestartRound through SendMessage once the camera has been
            // reset.
            ObjectManagerScript.RoundManagerScript.SendMessage("RestartRound");
        }
        else
        {
            //이벤트 기간 또는 VIP 클래스에 의한 게임 시작 거절입니다.
        }

        GameReStartReq = false;
    }

    /// <summary>
    /// Ten seconds after Open or the last retry, moves m_OpenTime far ahead so the check does not
    /// fire again and clears the retry guard. If the result is still missing, it opens a basic
    /// popup whose confirm callback is Retry and shows an exit button: the PVP Button with its text
    /// set, or Button 04 for other modes.
    /// </summary>
    void CheckGameResultRcv()
    {
        if (Time.realtimeSinceStartup - m_OpenTime > 10)
        {
            // Adding 100000 seconds disarms the check. Only Retry brings it back by resetting
            // m_OpenTime to now.
            m_OpenTime = Time.realtimeSinceStartup + 100000f;
            m_ResultReTry = false;
            // If the result arrived during the wait, the check does nothing more.
            if (DataManager.Instance().m_MyGameResultManager.IsResultRecv() == false)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25276, 0), new UIEHPopupBasic02.delegateResult(Retry), null, "취소", "확인", false);
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                {
                    m_ResultPVP.transform.FindChild("Button").gameObject.SetActive(true);
                    m_ResultPVP.transform.FindChild("Button/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4014, 0);   // "결과보기";
                }
                else
                {
                    transform.FindChild("Base/Bottoms/Buttons/Button 04").gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Sends a new result request and restarts the ten-second window. The guard makes a second call
    /// before the next timeout do nothing.
    /// </summary>
    void Retry()
    {
        if (m_ResultReTry == true)
            return;
        m_ResultReTry = true;
        DataManager.Instance().m_MyGameResultManager.RequestGameResultRetry();
        m_OpenTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Shows one two-second banner per completed quest, then hides the banner. The number of quests
    /// decides how long the result coroutines wait here: three quests add six seconds.
    /// </summary>
    private IEnumerator ShowQuestComplete()
    {
        int Count = DataManager.Instance().m_MyQuestList.GetCompleteQuestCount();
        for (int i = 0; i < Count; i++)
        {
            QuestTable.QuestInfo Info = null;
            int QuestNo = DataManager.Instance().m_MyQuestList.GetCompleteQuest(i);
            // Quest numbers below 100 come from the day quest table, 100 to 199 from the total
            // quest table, and 200 and up from the event quest table. For example, 57 is a day
            // quest and 230 is an event quest.
            if (QuestNo < 100)
            {
                Info = ObjectManagerScript.QuestTableScript.GetDayQuestInfoByQuestNo(QuestNo);
            }
            else if (QuestNo < 200)
            {
                Info = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(QuestNo);
            }
            else
            {
                Info = ObjectManagerScript.QuestTableScript.GetEventQuestInfoByQuestNo(QuestNo);
            }

            // When no table entry is found, the banner still plays but keeps the text and icon
            // from the previous banner.
            if(Info != null)
            {
                transform.FindChild("Quest Complete/Label_Main").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(21001, Info.QuestNo);
                transform.FindChild("Quest Complete/Quest Icon").GetComponent<UISprite>().spriteName = Info.IconName;
                transform.FindChild("Quest Complete/Quest Icon").GetComponent<UISprite>().MakePixelPerfect();
            }
            transform.FindChild("Quest Complete").gameObject.SetActive(true);
            // The position tween is reset for each quest so every banner slides in from its start
            // point.
            transform.FindChild("Quest Complete").GetComponent<TweenPosition>().ResetToBeginning();
            transform.FindChild("Quest Complete").GetComponent<TweenPosition>().PlayForward();
            yield return new WaitForSeconds(2f);
        }

        transform.FindChild("Quest Complete").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the track unlock banner with its slide-in tween, waits two seconds and hides it again.
    /// </summary>
    private IEnumerator ShowTrackUnlockComplete()
    {
        transform.FindChild("Quest LockClear").gameObject.SetActive(true);
        transform.FindChild("Quest LockClear").GetComponent<TweenPosition>().ResetToBeginning();
        transform.FindChild("Quest LockClear").GetComponent<TweenPosition>().PlayForward();
        yield return new WaitForSeconds(2f);
        transform.FindChild("Quest LockClear").gameObject.SetActive(false);
    }

    // PVP
    public void ShowPVP()
    {
        // Entry for PVP results. A result error shows Button 04 only. Otherwise the reward count
        // is read before the result coroutine starts, so the box reveal can use it.
        if (DataManager.Instance().m_MyGameResultManager.IsResultError() == true)
        {
            transform.FindChild("Base/Bottoms/Buttons/Button 04").gameObject.SetActive(true);
        }
        else
        {
            SetRewardItemInfo();
            SetPVPGameResult();
        }
    }

    /// <summary>
    /// Starts the PVP result timeline.
    /// </summary>
    public void SetPVPGameResult()
    {
        StartCoroutine(ShowPVPResult());
    }

    /// <summary>
    /// PVP timeline: rank and grade, best time, the current time counted up in three staggered
    /// parts, win points without the bonus, and the predicted rank. It then reveals boxes, plays
    /// the track unlock banner if one is pending, and finally shows the PVP exit button.
    /// </summary>
    IEnumerator ShowPVPResult()
    {
        MyPVPGameInfo.PVPMyRankInfo PVPRank = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRank(m_DataManager.m_MyGameInfo.m_PVPSelectStageNo);

        // 순위.
        if (PVPRank != null)
        {
            // Grade 0 hides the icon and shows the "none" text. Grades 1 to 6 each set an icon
            // sprite and a localized name. Any other value leaves the icon and text as they were.
            int Grade = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPGrade(m_DataManager.m_MyGameInfo.m_PVPSelectStageNo);

            m_ResultPVP.transform.FindChild("Records/Grade").gameObject.SetActive(true);

            // A rank of 0 is shown as a dash.
            if (PVPRank.Rank == 0)
            {
                m_ResultPVP.transform.FindChild("Records/Ranking").GetComponent<UILabel>().text = "-";
            }
            else
            {
                m_ResultPVP.transform.FindChild("Records/Ranking").GetComponent<UILabel>().text = PVPRank.Rank.ToString();
            }

            if (Grade == 0)
            {
                m_ResultPVP.transform.FindChild("Records/Grade/gold").gameObject.SetActive(false);
                m_ResultPVP.transform.FindChild("Records/Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25009, 0);    // "없음";
            }
            else if (Grade == 1)
            {
                m_ResultPVP.transform.FindChild("Records/Grade/gold").gameObject.SetActive(true);
                m_ResultPVP.transform.FindChild("Records/Grade/gold").GetComponent<UISprite>().spriteName = "icon_master01";
                m_ResultPVP.transform.FindChild("Records/Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25010, 0);
            }
            else if (Grade == 2)
            {
                m_ResultPVP.transform.FindChild("Records/Grade/gold").gameObject.SetActive(true);
                m_ResultPVP.transform.FindChild("Records/Grade/gold").GetComponent<UISprite>().spriteName = "icon_diamond";
                m_ResultPVP.transform.FindChild("Records/Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 0);    // "다이아몬드";
            }
            else if (Grade == 3)
            {
                m_ResultPVP.transform.FindChild("Records/Grade/gold").gameObject.SetActive(true);
                m_ResultPVP.transform.FindChild("Records/Grade/gold").GetComponent<UISprite>().spriteName = "icon_ruby";
                m_ResultPVP.transform.FindChild("Records/Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 1);    // "루비";
            }
            else if (Grade == 4)
            {
                m_ResultPVP.transform.FindChild("Records/Grade/gold").gameObject.SetActive(true);
                m_ResultPVP.transform.FindChild("Records/Grade/gold").GetComponent<UISprite>().spriteName = "icon_sapphire";
                m_ResultPVP.transform.FindChild("Records/Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 2);    // "사파이어";
            }
            else if (Grade == 5)
            {
                m_ResultPVP.transform.FindChild("Records/Grade/gold").gameObject.SetActive(true);
                m_ResultPVP.transform.FindChild("Records/Grade/gold").GetComponent<UISprite>().spriteName = "icon_goldstone";
                m_ResultPVP.transform.FindChild("Records/Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 3);    // "골드스톤";
            }
            else if (Grade == 6)
            {
                m_ResultPVP.transform.FindChild("Records/Grade/gold").gameObject.SetActive(true);
                m_ResultPVP.transform.FindChild("Records/Grade/gold").GetComponent<UISprite>().spriteName = "icon_silverstone";
                m_ResultPVP.transform.FindChild("Records/Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 4);    // "실버스톤";
            }
        }

        int BestScore = 0;
        MyPVPGameInfo.PVPStageInfo PVPRecord = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRecord(m_DataManager.m_MyGameInfo.m_PVPSelectStageNo);

        if (PVPRecord != null)
        {
            // A missing PVP record gives a best score of 0, which shows dashes.
            BestScore = PVPRecord.BestRecord;
        }

        // 최고기록 시간.
        if (BestScore > 0)
        {
            // Records are stored in hundredths of a second. 12345 splits into 123 seconds and 45
            // hundredths, and then into 2 minutes and 3 seconds.
            int TotalSec = BestScore / 100;  // 1:60 -> sec
            int MSec = BestScore % 100;

            int Min = TotalSec / 60;    // portion
            int Sec = TotalSec % 60;    //remainder
            m_ResultPVP.transform.FindChild("Records/Record/Label_ScoreBest1").GetComponent<UILabel>().text = Min.ToString() ;
            m_ResultPVP.transform.FindChild("Records/Record/Label_ScoreBest2").GetComponent<UILabel>().text = Sec.ToString();
            m_ResultPVP.transform.FindChild("Records/Record/Label_ScoreBest3").GetComponent<UILabel>().text = MSec.ToString();
        }
        else
        {
            m_ResultPVP.transform.FindChild("Records/Record/Label_ScoreBest1").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Records/Record/Label_ScoreBest2").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Records/Record/Label_ScoreBest3").GetComponent<UILabel>().text = "-";
        }

        yield return new WaitForSeconds(0.3f);

        // The current time is split the same way, and its minute, second and hundredth counters
        // start 0.3 seconds apart. A zero time shows dashes.
        int CurrentScore = DataManager.Instance().m_MyGameResultManager.GetPVPRecord();

        // 현재기록 시간.
        if (CurrentScore > 0)
        {
            int TotalSec = CurrentScore / 100;
            int MSec = CurrentScore % 100;

            int Min = TotalSec / 60;    // portion
            int Sec = TotalSec % 60;    //remainder

            UILabel Label2 = m_ResultPVP.transform.FindChild("Records/C_score/Label_Score1").GetComponent<UILabel>();
            StartCoroutine(Show(Label2, Min, 1, 0));
            yield return new WaitForSeconds(0.3f);
            Label2 = m_ResultPVP.transform.FindChild("Records/C_score/Label_Score2").GetComponent<UILabel>();
            StartCoroutine(Show(Label2, Sec, 1, 0));
            yield return new WaitForSeconds(0.3f);
            Label2 = m_ResultPVP.transform.FindChild("Records/C_score/Label_Score3").GetComponent<UILabel>();
            StartCoroutine(Show(Label2, MSec, 1, 0));
            yield return new WaitForSeconds(0.3f);
        }
        else
        {
            m_ResultPVP.transform.FindChild("Records/C_score/Label_Score1").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Records/C_score/Label_Score2").GetComponent<UILabel>().text = "-";
            m_ResultPVP.transform.FindChild("Records/C_score/Label_Score3").GetComponent<UILabel>().text = "-";
            yield return new WaitForSeconds(0.3f);
        }

        // 최고기록 시간 갱신 된 캡슐사진.
        if (DataManager.Instance().m_MyGameResultManager.IsPVPIsNewRecord())
        {
            // The capsule sprite is switched on for a new PVP best time. Nothing in this class
            // switches it off again.
            m_ResultPVP.transform.FindChild("Records/C_score/Sprite").gameObject.SetActive(true);
        }

        int WinPoint = DataManager.Instance().m_MyGameResultManager.GetPVPWinPoint();
        int BonusPoint = DataManager.Instance().m_MyGameResultManager.GetPVPWinPointBonus();

        // The counter shows win points minus the bonus: 150 points with a 30 bonus count up to
        // 120.
        int WinPoint2 = WinPoint - BonusPoint;

        UILabel Label = m_ResultPVP.transform.FindChild("Score/Label_Score01").GetComponent<UILabel>();
        yield return StartCoroutine(Show(Label, WinPoint2, 1, 0));

        // 예상 랭킹
        int PredictRank = DataManager.Instance().m_MyPVPGameInfo.GetPVPPredictRankInfo(m_DataManager.m_MyGameInfo.m_PVPSelectStageNo);

        // A predicted rank of 0 or less is shown as "- ".
        if (PredictRank > 0)
        {
            m_ResultPVP.transform.FindChild("Score/Label_Score02").GetComponent<UILabel>().text = PredictRank.ToString();
        }
        else
        {
            m_ResultPVP.transform.FindChild("Score/Label_Score02").GetComponent<UILabel>().text = "- ";
        }

        yield return new WaitForSeconds(1.5f);

        // 포인트 및 보상템.
        if (m_BoxTotalCount > 0)
        {
            // Boxes are revealed, then the timeline waits 0.8 seconds per box, so three boxes add
            // 2.4 seconds.
            ShowPVPRewardItemBox();
            yield return new WaitForSeconds((m_BoxTotalCount * 0.8f));
        }


        if (DataManager.Instance().m_MyPVPGameInfo.GetNoticeUnlock() == true)
        {
            // The unlock notice is cleared before the banner plays, so it shows once.
            DataManager.Instance().m_MyPVPGameInfo.SetNoticeUnlock(false);
            yield return StartCoroutine(ShowTrackUnlockComplete());
        }

        // The state is set to eNext before the exit button appears, so the poll below passes
        // straight through.
        m_ResultState = ResultState.eNext;
        
        m_ResultPVP.transform.FindChild("Button").gameObject.SetActive(true);

        while (true)
        {
            if (m_ResultState == ResultState.eNext)
            {
                break;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// PVP version of the box reveal, on m_ResultPVP's Bottoms/Item. The clip is chosen by count
    /// from 1 to 5, and slots are not switched on here. Each box gets bonus icons by AccuireType
    /// and the same plain or equipment box sprites as in ShowRewardItemBox.
    /// </summary>
    private void ShowPVPRewardItemBox()
    {

        if (m_BoxTotalCount > 0)
        {
            m_ResultPVP.transform.FindChild("Bottoms/Item").gameObject.SetActive(true);
            if (m_BoxTotalCount == 1)
            {
                m_ResultPVP.transform.FindChild("Bottoms/Item").animation.Play("GameResult_Item_1");
            }
            else if (m_BoxTotalCount == 2)
            {
                m_ResultPVP.transform.FindChild("Bottoms/Item").animation.Play("GameResult_Item_2");
            }
            else if (m_BoxTotalCount == 3)
            {
                m_ResultPVP.transform.FindChild("Bottoms/Item").animation.Play("GameResult_Item_3");
            }
            else if (m_BoxTotalCount == 4)
            {
                m_ResultPVP.transform.FindChild("Bottoms/Item").animation.Play("GameResult_Item_4");
            }
            else if (m_BoxTotalCount == 5)
            {
                m_ResultPVP.transform.FindChild("Bottoms/Item").animation.Play("GameResult_Item_5");
            }

            ItemDataParsor Item = GameScript.GetDataManager().m_MyGameResultManager.GetGameReward();

            for (int i = 0; i < m_BoxTotalCount; i++)
            {
                ItemDataParsor.ItemData Data = Item.GetItemInfo(i);

                // AccuireType 1 shows Icon_Bonus02 and type 2 shows Icon_Bonus03. These icons are
                // only switched on here, never off.
                if (Data.AccuireType == 1)
                {
                    m_ResultPVP.transform.FindChild("Bottoms/Item").transform.FindChild("Item0" + (i + 1).ToString() + "/Icon_Bonus02").gameObject.SetActive(true);
                }
                else if (Data.AccuireType == 2)
                {
                    m_ResultPVP.transform.FindChild("Bottoms/Item").transform.FindChild("Item0" + (i + 1).ToString() + "/Icon_Bonus03").gameObject.SetActive(true);
                }

                m_ResultPVP.transform.FindChild("Bottoms/Item").transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box").GetComponent<UISprite>().spriteName = "box01";
                m_ResultPVP.transform.FindChild("Bottoms/Item").transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box_OP").GetComponent<UISprite>().spriteName = "item_box";
                // Type 11 replaces the plain box pair with the equipment box pair, after the plain
                // sprites have been set.
                if (Data.AccuireType == 11)
                {
                    m_ResultPVP.transform.FindChild("Bottoms/Item").transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box").GetComponent<UISprite>().spriteName = "icon_equipbox01";
                    m_ResultPVP.transform.FindChild("Bottoms/Item").transform.FindChild("Item0" + (i + 1).ToString() + "/Item_Box_OP").GetComponent<UISprite>().spriteName = "icon_equipbox02";
                }
            }
        }
    }

    /// <summary>
    /// PVP version of the box opening. It plays the open clip for the count on the PVP item object,
    /// waits the clip length minus half a second, then hides Base and opens the GotWeapon panel.
    /// Unlike ShowRewardItemInfo, it does not change left_box.
    /// </summary>
    IEnumerator ShowPVPRewardItemInfo()
    {
        string Anim = string.Empty;
        if (m_BoxTotalCount == 1)
        {
            Anim = "GameResult_Item_Open_1";
        }
        else if (m_BoxTotalCount == 2)
        {
            Anim = "GameResult_Item_Open_2";
        }
        else if (m_BoxTotalCount == 3)
        {
            Anim = "GameResult_Item_Open_3";
        }
        else if (m_BoxTotalCount == 4)
        {
            Anim = "GameResult_Item_Open_4";
        }
        else if (m_BoxTotalCount == 5)
        {
            Anim = "GameResult_Item_Open_5";
        }

        m_ResultPVP.transform.FindChild("Bottoms/Item").animation.Play(Anim);
        float WaitTime = m_ResultPVP.transform.FindChild("Bottoms/Item").animation[Anim].length;
        // With a 2.4-second clip, the GotWeapon panel opens after 1.9 seconds, while the clip is
        // still finishing.
        yield return new WaitForSeconds(WaitTime - 0.5f);

        transform.FindChild("Base").gameObject.SetActive(false);
        transform.FindChild("GotWeapon").gameObject.SetActive(true);
        transform.FindChild("GotWeapon").gameObject.GetComponent<UIResultGotWeapon>().Open();
    }
}
