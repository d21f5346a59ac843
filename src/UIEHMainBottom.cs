/*
 * Drives the main screen's bottom bar. It switches the start, ready and PVP buttons by game mode,
 * keeps the friend-point, ad and package badges current, and turns button clicks into game-start
 * requests to the server. A start passes local checks for login, inventory space, hearts,
 * character and weapon, and popups whose callbacks continue the chain. It then sends a
 * CSDataProcessor request whose answer reaches Process_Packet. A check result of 1 sends the real
 * start request, and a start result of 1 parses the packet into the shared DataManager game info
 * and calls StartGamePlay, with GameStartReq marking the round trip as busy.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every handler reads and writes the same DataManager singleton game info, so the game mode stored
/// there, not a parameter, picks the branch each method takes.
/// </summary>
public class UIEHMainBottom : UIEventHandler
{
    /*************************************************************************************************************
    GameObject 변수 정리
    **************************************************************************************************************/
    public GameObject UI_Help;

    /// <summary>
    /// Start and ready buttons whose visibility SetCloseButtonLabel switches by game mode.
    /// </summary>
    public GameObject UI_Start;
    public GameObject UI_StartSurvivalReady;
    public GameObject UI_StartMission;
    public GameObject UI_StartMissionReady;
    public GameObject UI_StartMissionDoubleReady;

    public GameObject UI_Cancel;

    /// <summary>
    /// SetCloseButtonLabel types 3 and 4 show and hide UI_StartPVP; the other types hide it or
    /// leave it alone.
    /// </summary>
    public GameObject UI_StartPVPReady;
    public GameObject UI_StartPVP;

    public GameObject UI_BottomMenu;

    public GameObject UI_ModeSelect;

    /// <summary>
    /// Ad reward button; its visibility follows UnityAdsHelper readiness, and its Bar/icon child
    /// shows the next reward set by SetNextADRewardItem.
    /// </summary>
    public GameObject UI_AD;



    /*************************************************************************************************************
    변수 정리
    **************************************************************************************************************/
    private int RankMissionToggle = 0;

    private int OpenType = 0;  // 0 저승사자, 1 Facebook

    /// <summary>
    /// Busy flag for a start round trip. GameStart's survival branch and StartPVPGame set it after
    /// sending, and each start or check response handler clears it. A failed wait-popup close and
    /// opening the survival ready screen also clear it. GameStart and On_PVPStart return at once
    /// while it is true.
    /// </summary>
    private bool GameStartReq = false;

    /// <summary>
    /// When true, On_MissionStart skips both inventory-full checks;
    /// InventoryWarningIgnoreMissionStart sets it and the non-dungeon start path clears it after
    /// the world map check starts.
    /// </summary>
    private bool GameMissionStartInventroyCondition = false;

    /// <summary>
    /// Sent with the dungeon and mission start requests; On_MissionStart sets it to false before
    /// each start it lets through.
    /// </summary>
    private bool m_UseCharacterHeart = false;

    /// <summary>
    /// True after On_PVPReady has requested PVP common info, telling CheckPVPEnter to open the
    /// ready screen when it is next called.
    /// </summary>
    private bool m_CommonInfoWait = false;

    /// <summary>
    /// One-shot flag: when Open sees it true it refreshes the package button and the survival
    /// alarm, then clears it, so later opens skip both until it is set again.
    /// </summary>
    public bool m_Start = false;




    /*************************************************************************************************************
    Init
    **************************************************************************************************************/
    /// <summary>
    /// 1. MonoBehaviour's Method
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
    }




    /*************************************************************************************************************
    MonoBehaviour's Method
    **************************************************************************************************************/
    /// <summary>
    /// 1. MonoBehaviour's Method
    /// </summary>
    private void Start()
    {
    }

    private void Update()
    {
    }



    /*************************************************************************************************************
    Public's Method
    **************************************************************************************************************/
    #region Public's Method
    /// <summary>
    /// Initialize data function.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Open window or page.
    /// </summary>
    public override void Open()
    {
        // On every open the app button shows the Google icon and label and hides the Game Center
        // icon.
        UI_BottomMenu.transform.Find("App/Button/icon_google").gameObject.SetActive(true);
        UI_BottomMenu.transform.Find("App/Button/icon_gamecenter").gameObject.SetActive(false);
        UI_BottomMenu.transform.Find("App/nameTag").gameObject.GetComponent<UILabel>().text = "Google";
        // The friend-point badge refreshes before the mode checks, so it updates even when Open
        // returns early below.
        SetFriendPointInfo();
        // Mission and defence return here unless the last mission succeeded, and dungeon always
        // returns, so the button reset, ad timer and package refresh below run only for other
        // modes or after a successful mission.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            if (DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() == false)
            {
                return;
            }
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            return;
        }
        // Type 0 leaves only the plain start button visible and resets the middle panel's
        // position.
        SetCloseButtonLabel(0);

        UI_StartMission.SetActive(false);
        UI_StartMissionReady.SetActive(false);

        // AdventureAlram lives in local data; 1 shows the badge on the mode-select button and any
        // other value hides it. Auto_ModeSelect and On_ModeSelect write it back to 0.
        if(DataManager.Instance().m_MyLocalData.m_Data.AdventureAlram == 1)
        {
            SetModeSelectButtonAlram(true);
        }
        else
        {
            SetModeSelectButtonAlram(false);
        }

        // The ad manager is looked up by name each time; an active object named ADSPrefab with an
        // ADManager must be in the scene, since GameObject.Find returns null otherwise.
        ADManager NewAM = GameObject.Find("ADSPrefab").GetComponent<ADManager>();
        NewAM.NextADRemainTime(false);

        if (m_Start == true)
        {
            SetPackageButton(true);
            SetNewAlarmSurvival();
            m_Start = false;
        }
        
        // The ad button is re-evaluated only while the main lobby map is shown; elsewhere it keeps
        // its earlier visibility.
        if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMainRobby())
        {
            SetADEnableByIsReadyAD();
        }
    }

    /// <summary>
    /// Close window or page.
    /// </summary>
    public override void Close()
    {

    }

    public void SetSurvivorOpenType(int Type)
    {
        OpenType = Type;
    }

    public int GetSurvivorOpenType()
    {
        return OpenType;
    }

    /// <summary>
    /// Every 100 friend points make one gift box; the badge shows the whole number of boxes and
    /// hides at zero. For example 250 points show 2, and 99 points hide the badge.
    /// </summary>
    public void SetFriendPointInfo()
    {
        int FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();
        int BoxCount = FriendPoint / 100;
        int RemainPoint = FriendPoint % 100;

        if (BoxCount > 0)
        {
            UI_Help.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(true);
            UI_Help.transform.FindChild("HelpPointPanel/GiftCount/Label").GetComponent<UILabel>().text = BoxCount.ToString();
        }
        else
        {
            UI_Help.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows or hides the bottom menu together with the package button and the bottom tutorial
    /// mark. SetPackageButton can still hide the packages while a mission map is open, even when
    /// Visible is true.
    /// </summary>
    public void SetEnableBottomMenuList(bool Visible)
    {
        UI_BottomMenu.SetActive(Visible);
        SetPackageButton(Visible);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetTutorialMarkVisible_Bottom(Visible);
        // The leaderboard icon follows whether the survival container is active, independent of
        // the Visible argument.
        if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.activeSelf)
        {
            UI_BottomMenu.transform.Find("leaderboards_icon").gameObject.SetActive(true);
        }
        else
        {
            UI_BottomMenu.transform.Find("leaderboards_icon").gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Switches the bottom buttons by a numeric type: 0 shows only the start button, 1 adds the
    /// mission ready pair for mission, defence and dungeon, 2 hides the start button, and 3 and 4
    /// show and hide the PVP start button. Any other value changes nothing, and types 2 to 4 leave
    /// the other buttons as they were.
    /// </summary>
    public void SetCloseButtonLabel(int Type)
    {
        if (Type == 0)
        {
            UI_Cancel.SetActive(false);
            UI_Start.SetActive(true);
            UI_StartMission.SetActive(false);
            UI_StartPVPReady.SetActive(false);
            UI_StartMissionReady.SetActive(false);
            UI_StartMissionDoubleReady.SetActive(false);
            UI_StartPVP.SetActive(false);

            m_EventHandlerMain.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().ResetPosition();
        }
        else if (Type == 1)
        {
            if (UI_Cancel)
            {
            }
            UI_Start.SetActive(true);
            UI_StartMission.SetActive(false);
            UI_StartPVPReady.SetActive(false);

            // In type 1 the ready pair depends on the stored game mode. Survival and PVP both hide
            // it, and a mode outside these four leaves the ready pair and the PVP button
            // unchanged.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
                DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE ||
                DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
            {
                UI_StartMissionReady.SetActive(true);
                UI_StartMissionDoubleReady.SetActive(true);
                UI_StartPVP.SetActive(false);
            }
            else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
            {
                UI_StartMissionReady.SetActive(false);
                UI_StartMissionDoubleReady.SetActive(false);
                UI_StartPVP.SetActive(false);
            }
            else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
            {
                UI_StartMissionReady.SetActive(false);
                UI_StartMissionDoubleReady.SetActive(false);
                UI_StartPVP.SetActive(false);
            }
        }
        else if (Type == 2)
        {
            if (UI_Cancel)
            {
            }
            // Unity converts a GameObject reference to false when it is unassigned or destroyed,
            // so the start button is hidden only while it still exists.
            if (UI_Start)
            {
                UI_Start.SetActive(false);
            }
        }
        else if (Type == 3)
        {
            UI_StartPVP.SetActive(true);
        }
        else if (Type == 4)
        {
            UI_StartPVP.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the click sound first, then asks the main handler to close with its argument set to
    /// true.
    /// </summary>
    public void OnClose()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_EventHandlerMain.OnCloseButton(true);
    }

    /// <summary>
    /// Ties the ad button to UnityAdsHelper.IsReady at the moment of the call; nothing here updates
    /// it when readiness changes later.
    /// </summary>
    public void SetADEnableByIsReadyAD()
    {
        if (UnityAdsHelper.IsReady())
        {
            UI_AD.SetActive(true);
        }
        else
        {
            UI_AD.SetActive(false);
        }
    }

    public void On_ClickAD()
    {
        // Acts only while the arrow's On child is active. The confirm popup runs ADSTart on OK,
        // and the null second callback means cancel only closes it. Title 1002 and body 5236 come
        // from the localization table.
        if (UI_AD.transform.FindChild("Bar/Arrow/On").gameObject.active == true)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0),
                                                                              LocalizationTable.GetLocalizationText(5236, 0),
                                                                              ADSTart,
                                                                              null, "취소", "확인", false);
        }
    }

    /// <summary>
    /// Sets the ad button's reward icon by item type and detail type, then MakePixelPerfect resizes
    /// the sprite to its native size. A type or detail value with no branch leaves the previous
    /// icon in place.
    /// </summary>
    public void SetNextADRewardItem(int Type, int DetailType)
    {
        if (Type == CommonDefine.ItemTypeDef.GOLD)
        {
            UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "gold08";
            UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
        }
        else if (Type == CommonDefine.ItemTypeDef.AWAKEN_POSION)
        {
            // Awaken potions use DetailType 1 to 4 directly, each mapped to its own mini sprite.
            if (DetailType == 1)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "portion_04_mini";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if (DetailType == 2)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "portion_02_mini";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if (DetailType == 3)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "portion_03_mini";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if (DetailType == 4)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "portion_01_mini";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
        }
        else if (Type == CommonDefine.ItemTypeDef.HEART)
        {
            UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_heart01";
            UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
        }
        else if (Type == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
        {
            // Transcend materials are matched on DetailType minus one, from 0 to 8. For example
            // DetailType 3 gives 2 and the AR middle bullet icon. Several indexes share a sprite
            // name.
            if ((DetailType - 1) == 0)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_str_down";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 1)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_smg_middle";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 2)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_ar_middle";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 3)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_sg_middle";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 4)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_sr_middle";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 5)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_smg_middle";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 6)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_ar_top";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 7)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_sg_middle";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if ((DetailType - 1) == 8)
            {
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().spriteName = "icon_bullet_sr_top";
                UI_AD.transform.FindChild("Bar/icon/IconSprite").GetComponent<UISprite>().MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// The ad manager's ADStart flag and checker are set before ShowAd, so the manager is already
    /// tracking when the ad begins.
    /// </summary>
    private void ADSTart()
    {
        GameObject.Find("ADSPrefab").GetComponent<ADManager>().ADStart = true;
        GameObject.Find("ADSPrefab").GetComponent<ADManager>().StartADChecker();
        UnityAdsHelper.ShowAd();
    }

    public void On_FriendPoint()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_FriendBox();
    }

    /// <summary>
    /// Runs when the player goes on despite the inventory warning; the flag makes the following
    /// On_MissionStart call skip both inventory-full checks.
    /// </summary>
    public void InventoryWarningIgnoreMissionStart()
    {
        GameMissionStartInventroyCondition = true;
        On_MissionStart();
    }

    /// <summary>
    /// Uses the mission detail panel's start verdict. A missing character or weapon opens the join
    /// warning, NONE goes on to On_MissionStart, and any other value opens the condition compare
    /// popup with that value.
    /// </summary>
    private void On_MissionStart_Check()
    {
        UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE GameStartImpossibleType = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().GetStartImpossibleType();

        if (GameStartImpossibleType == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)GameStartImpossibleType);
        }
        else if (GameStartImpossibleType == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)GameStartImpossibleType);
        }
        else if (GameStartImpossibleType == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NONE)
        {
            On_MissionStart();
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopMissionConditionCompare(GameStartImpossibleType);
        }
    }

    void On_HostStart_Non()
    {

    }

    void On_SurvivalStart_Non()
    {

    }

    /// <summary>
    /// Unless the inventory warning was dismissed, a full weapon inventory (guide 2) or a full
    /// unequipped-equipment list (guide 6) stops the start. Reaching the maximum already counts as
    /// full, so 50 of 50 weapons blocks.
    /// </summary>
    public void On_MissionStart()
    {
        if (GameMissionStartInventroyCondition == false)
        {
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
            if (DataManager.Instance().m_MyWeaponList.GetInventoryWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(2, null);
                return;
            }

            if (DataManager.Instance().m_MyEquipmentList.GetMyNonEquipedEquipmentCount() >= DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount())
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(6, null);
                return;
            }
        }

        // Dungeon starts branch on whether this try must be paid. The price is looked up from the
        // current try count before the branch. A paid try needs a character and a weapon and then
        // a confirm popup with that price in WATER, whose confirm runs DungeonStart.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            int DungeonTryCount = DataManager.Instance().m_MyGameInfo.m_DungeonTryCount;
            bool Pay = DataManager.Instance().m_MyGameInfo.m_DungeonPay;

            int DungeonPrice = ObjectManagerScript.MissionTableScript.GetDungeonTryPriceInfo(DataManager.Instance().m_MyGameInfo.m_DungeonTryCount).Price;

            // A try counts as paid only when at least one try was made and the pay flag is set; a
            // first try, or a later one without the flag, takes the heart-box path.
            if ((DungeonTryCount != 0) && (Pay == true))
            {
                UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE GameStartImpossibleType = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().GetStartImpossibleType();
                if (GameStartImpossibleType == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)GameStartImpossibleType);
                    return;
                }
                if (GameStartImpossibleType == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)GameStartImpossibleType);
                    return;
                }
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic03(LocalizationTable.GetLocalizationText(1002, 0),
                                                                                      LocalizationTable.GetLocalizationText(3035, 0),
                                                                                      CommonDefine.ItemPriceTypeDef.WATER, DungeonPrice,
                                                                                      LocalizationTable.GetLocalizationText(5134, 0),
                                                                                      new UIEHPopupBasic03.delegateResult(DungeonStart), null);
            }
            else
            {
                // Free tries need at least one heart box; with none, the wait popup is closed and
                // error -3 is shown instead of starting.
                int HeartBoxCount = DataManager.Instance().m_MyUserInfo.GetHeartBoxCount();
                if (HeartBoxCount > 0)
                {
                    m_UseCharacterHeart = false;
                    DungeonStart();
                }
                else
                {
                    m_PopupManger.Close_WaitLoading(true);
                    m_PopupManger.Open_PopupError(-3);
                }
            }
        }
        else
        {
            // Non-dungeon modes also need a heart box and then hand over to the world map's start
            // check. The ignore-inventory flag is cleared only on this path, after that check is
            // started.
            int HeartBoxCount = DataManager.Instance().m_MyUserInfo.GetHeartBoxCount();
            if (HeartBoxCount > 0)
            {
                m_UseCharacterHeart = false; // 아이템 쓰는 것으로 바뀜.
                m_EventHandlerMain.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GameStartCheck();
            }
            else
            {
                m_PopupManger.Close_WaitLoading(true);
                m_PopupManger.Open_PopupError(-3);
                return;
            }
            GameMissionStartInventroyCondition = false;
        }
    }

    /// <summary>
    /// Opens the wait popup (type 2) before the world map's dungeon start check, so the screen is
    /// blocked while it runs.
    /// </summary>
    private void DungeonStart()
    {
        m_PopupManger.Open_WaitLoading(2, true, null);
        m_EventHandlerMain.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().DungeonGameStartCheck();
    }

    public void On_SurvivalStart()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        // Survival and dungeon need either a Facebook or a Zenmefen login. Without one, the login
        // popup opens instead.
        if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == false && ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen == false)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Login(true);
        }
        else
        {
            // GameStartReq is cleared so the coming GameStart is not refused. Then the survival
            // ready screen opens, stage map 0 is selected and the bottom menu is hidden.
            GameStartReq = false;
            m_EventHandlerMain.Open_GameStartReady(CommonDefine.EGameMode.GAME_MODE_SURVIVAL, 0);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().ChangeStageMap(0, true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
        }
    }

    /// <summary>
    /// CheckGameStart returns true, so this plays the click sound and goes straight on to
    /// GameReady.
    /// </summary>
    public void On_MissionReady()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        if (CheckGameStart())
        {
            GameReady();
        }
    }

    public void On_MissionReadyDouble()
    {
    }

    /// <summary>
    /// Same path as On_MissionReady, without the click sound.
    /// </summary>
    public void StartDoubleMission()
    {
        if (CheckGameStart() == true)
        {
            GameReady();
        }
    }

    /// <summary>
    /// Clears the busy flag and opens the survival ready screen. These are the first steps of
    /// On_SurvivalStart, without its login check, map change or menu hiding.
    /// </summary>
    void GoToSurvival()
    {
        GameStartReq = false;
        m_EventHandlerMain.Open_GameStartReady(CommonDefine.EGameMode.GAME_MODE_SURVIVAL, 0);
    }

    /// <summary>
    /// Survival ready refuses only a missing character or weapon, taking the same verdict from the
    /// mission detail panel as the mission start; other verdicts go on to GameReady.
    /// </summary>
    public void On_SurvivalReady()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE GameStartImpossibleType = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().GetStartImpossibleType();

        if (GameStartImpossibleType == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON_CHARACTER)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)GameStartImpossibleType);
        }
        else if (GameStartImpossibleType == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)GameStartImpossibleType);
        }
        else if (CheckGameStart())
        {
            GameReady();
        }
    }

    public bool CheckGameStart()
    {
        return true;
    }

    /// <summary>
    /// Chains inventory warnings. A full weapon inventory shows guide 2 with CheckEquipInven as its
    /// result callback, and a full equipment inventory shows guide 5 with GameReady. With room in
    /// both, GameReady runs at once.
    /// </summary>
    public void CheckWeaponInven()
    {
        if (DataManager.Instance().m_MyWeaponList.GetWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(2, new UIEHPopupBasic02.delegateResult(CheckEquipInven));
        }
        else if (DataManager.Instance().m_MyEquipmentList.GetMyEquipmentCount() >= DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount())
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(5, new UIEHPopupBasic02.delegateResult(GameReady));
        }
        else
        {
            GameReady();
        }
    }

    public void CheckEquipInven()
    {
        if (DataManager.Instance().m_MyEquipmentList.GetMyEquipmentCount() >= DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount())
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(5, new UIEHPopupBasic02.delegateResult(GameReady));
        }
        else
        {
            GameReady();
        }
    }
    
   
    /// <summary>
    /// Picks the next step by stored game mode: PVP sends the start request at once, survival opens
    /// the parachute popup, and every other mode opens the friend gun popup.
    /// </summary>
    public void GameReady()
    {
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            StartPVPGame();
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            m_PopupManger.Open_SurvivarParachute();
        }
        else
        {
            m_PopupManger.Open_FriendGun();
        }
    }

   

    /// <summary>
    /// Returns at once while a start is pending, then resets the shared game info. Survival sends
    /// the start check for the selected round, closes all popups and opens a type 4 wait popup
    /// whose ResultGameStart callback frees the flag on failure. Mission, defence and dungeon do
    /// nothing here, and PVP sends its start request.
    /// </summary>
    public void GameStart()
    {
        if (GameStartReq == true)
        {
            return;
        }

        m_DataManager.m_MyGameInfo.Reset();
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            int StartLevel = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetSelectSurvivalRound();
            CSDataProcessor.Instance().RequestSurvivalGameStartCheck(StartLevel);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CloseAllPopup();
            m_PopupManger.Open_WaitLoading(4, true, new UIEHPopupWaitLoading.delegatePopupClose(ResultGameStart));
            GameStartReq = true;
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            StartPVPGame();
        }
    }

    /// <summary>
    /// Sends the real start request for the stored mode; PVP and other modes send nothing here.
    /// </summary>
    public void Request_GameStart()
    {
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            Request_DungeonGameStart();
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
                 DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            Request_MissionGameStart();
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            Request_SurvivalGameStart();
        }
    }

    /// <summary>
    /// Builds the dungeon start request. CharInfo packs the character type times 1000 plus
    /// Lv2.MyVar, so type 3 with 15 gives 3015, and RecvPVPRivalInfo splits rival values back the
    /// same way.
    /// </summary>
    public void Request_DungeonGameStart()
    {        
        MyCharacterList.CharacterInfo CharacterInfo = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
        int CharInfo = CharacterInfo.CharacterType * 1000 + CharacterInfo.Lv2.MyVar;
        int CharacterType = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterType();
        string UserID = "";
        // The user ID is the stored user ID when GuestMode is true and a fixed literal otherwise.
        if (GameScript.GuestMode == true)
        {
            UserID = DataManager.Instance().m_MyUserInfo.GetUserID();
        }
        else
        {
            UserID = "저승사자";
        }

        List<int> HasBat = new List<int>();
        List<int> HasGrip = new List<int>();

        // GetIsCheckBuyInGameItem fills the grip list first and the bat list second, while the
        // request below takes bat before grip; the two orders must stay paired this way.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().GetIsCheckBuyInGameItem(ref HasGrip, ref HasBat);

        bool Pay = DataManager.Instance().m_MyGameInfo.m_DungeonPay;
        int DungeonPrice = ObjectManagerScript.MissionTableScript.GetDungeonTryPriceInfo(DataManager.Instance().m_MyGameInfo.m_DungeonTryCount).Price;
        // A paid try first checks the WATER balance and stops with no request when it is short.
        // Otherwise the price comes off the local game cash and the water display updates before
        // the request: 500 cash and a price of 100 leave 400.
        if (Pay == true)
        {
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(CommonDefine.ItemPriceTypeDef.WATER, DungeonPrice) == false) { return; }

            int calResult = DataManager.Instance().m_MyUserInfo.GetGameCash() - DungeonPrice;
            DataManager.Instance().m_MyUserInfo.SetGameCash(calResult);
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(calResult);
            }
        }

        CSDataProcessor.Instance().RequestDungeonGameStart(UserID, DataManager.Instance().m_MyGameInfo.m_DungeonDetailIndex, CharInfo, CharacterType, HasBat, m_UseCharacterHeart, HasGrip);
    }

    /// <summary>
    /// Survival start request. The selected round serves as both the start level and the key for
    /// FindHunter, and the character type comes from GetCharacterTypeChange instead of the current
    /// type used by mission and dungeon.
    /// </summary>
    public void Request_SurvivalGameStart()
    {      
        int StartLevel = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetSelectSurvivalRound();
        MyCharacterList.CharacterInfo CharacterInfo = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
        int CharInfo = CharacterInfo.CharacterType * 1000 + CharacterInfo.Lv2.MyVar;
        int HunterSN = DataManager.Instance().m_HunterList.FindHunter(StartLevel);
        int CharacterType = GameScript.GetDataManager().m_MyCharacterList.GetCharacterTypeChange();
        string UserID = "";
        if (GameScript.GuestMode == true)
        {
            UserID = DataManager.Instance().m_MyUserInfo.GetUserID();
        }
        else
        {
            UserID = "저승사자";
        }

        List<int> HasBat = new List<int>();
        List<int> HasGrip = new List<int>();

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().GetIsCheckBuyInGameItem(ref HasGrip, ref HasBat);

        int CashCount = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetRoundPrice();
        CSDataProcessor.Instance().RequestSurvivalGameStart(UserID, StartLevel, CharInfo, CharacterType, HunterSN, HasBat, HasGrip);

        if (m_DataManager.m_MyWeaponList.IsWeaponChange())
        {
            int WeaponType1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int WeaponType2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int WeaponType3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int WeaponType4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int WeaponType5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int WeaponType6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
            int WeaponType9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int WeaponType10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
            int WeaponType11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int WeaponType12 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
        }
    }

    /// <summary>
    /// Mission start request; the stage index comes from the world map, except in defence mode,
    /// where the inner mission panel's selected detail index replaces it.
    /// </summary>
    public void Request_MissionGameStart()
    {
        MyCharacterList.CharacterInfo CharacterInfo = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
        int CharInfo = CharacterInfo.CharacterType * 1000 + CharacterInfo.Lv2.MyVar;
        int CharacterType = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterType();
        string UserID = "";
        if (GameScript.GuestMode == true)
        {
            UserID = DataManager.Instance().m_MyUserInfo.GetUserID();
        }
        else
        {
            UserID = "저승사자";
        }

        int StageIndex = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetMissionDetailIndex();
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            StageIndex = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetSelectMissionDetailIndex();
        }

        List<int> HasBat = new List<int>();
        List<int> HasGrip = new List<int>();

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().GetIsCheckBuyInGameItem(ref HasGrip, ref HasBat);

        CSDataProcessor.Instance().RequestMissionGameStart(UserID, StageIndex, CharInfo, CharacterType, HasBat, m_UseCharacterHeart, HasGrip);
    }

    /// <summary>
    /// Packet handling runs as a coroutine so a handler can wait for the wait popup to finish
    /// closing before reacting.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }
    /// <summary>
    /// For final start responses and the dungeon check, the wait popup is closed and its returned
    /// remaining time is waited out first. Survival and mission check responses are handled at
    /// once, because a passed check sends the next request with the popup still up. Other commands
    /// are ignored.
    /// </summary>
    private IEnumerator Process_Packet2(RecvPacket packet)
    {
        if (packet.GetPacketCommand() == EPacketNum.S2C_DUNGEON_GAMESTART_CHECK_RES)
        {
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_StartCheckDungeonGame(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_DUNGEON_GAMESTART_RES)
        {
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_StartDungeonGame(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_SURVIVAL_GAMESTART_CHECK_RES)
        {
            Process_StartCheckSurvivalGame(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_SURVIVAL_GAMESTART_RES)
        {
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_StartSurvivalGame(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_MISSION_GAMESTART_CHECK_RES)
        {
            Process_StartCheckMissionGame(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_MISSION_GAMESTART_RES)
        {
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_StartMissionGame(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_PVP_GAME_START_RES)
        {
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_StartPVPGame(packet);
        }
    }

    /// <summary>
    /// Result 1 means the check passed and the dungeon start request follows; any other value is
    /// shown as an error code. The busy flag is cleared in both cases.
    /// </summary>
    private void Process_StartCheckDungeonGame(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            Request_DungeonGameStart();
        }
        else
        {
            m_PopupManger.Close_WaitLoading(true);
            m_PopupManger.Open_PopupError(Result);
        }
        GameStartReq = false;
    }

    /// <summary>
    /// Reads the dungeon start response in a fixed field order. Each Read takes the next field, so
    /// any change must keep server and client order matched or every later field is misread.
    /// int.Parse throws on a non-numeric field.
    /// </summary>
    private void Process_StartDungeonGame(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int MissionDetailIndex = int.Parse(packet.Read());
            int RecordIndex = int.Parse(packet.Read());
            m_DataManager.m_MyGameInfo.m_RecordIndex = RecordIndex;
            m_DataManager.m_MyGameInfo.InitInGameItem();

            // Each consumed item arrives as an ID and remaining-count pair that overwrites the
            // inventory amount. Only ID 1033 is also added to the in-game item list, while every
            // material below is added.
            int ConsumeItemCount = int.Parse(packet.Read());
            for (int i = 0; i < ConsumeItemCount; i++)
            {
                int ConsumeItemID = int.Parse(packet.Read());  //하드에서 진행함.
                int ConsumeItemRemainCount = int.Parse(packet.Read());  //하드에서 진행함.
                DataManager.Instance().m_MyItemInentory.SetItemAmount(ConsumeItemID, ConsumeItemRemainCount);
                if (ConsumeItemID == 1033)
                {
                    m_DataManager.m_MyGameInfo.AddInGameItem(ConsumeItemID);
                }
            }

            int MaterialCount = int.Parse(packet.Read());
            for (int i = 0; i < MaterialCount; i++)
            {
                int ConsumeMaterialID = int.Parse(packet.Read());  //하드에서 진행함.
                int ConsumeMaterialRemainCount = int.Parse(packet.Read());  //하드에서 진행함.
                DataManager.Instance().m_MyItemInentory.SetItemAmount(ConsumeMaterialID, ConsumeMaterialRemainCount);
                m_DataManager.m_MyGameInfo.AddInGameItem(ConsumeMaterialID);
            }

            // Remaining hearts are stored as m_MyGamePlayCount.
            int RemainHeartCount = int.Parse(packet.Read());
            m_DataManager.m_MyGameInfo.m_MyGamePlayCount = RemainHeartCount;
            int NewAccountLevel = int.Parse(packet.Read());
            int UserCash = int.Parse(packet.Read()); //하트 수정

            m_DataManager.m_MyGameInfo.m_MissionDetailIndex = MissionDetailIndex;
            MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionDetailIndex);
            // Outside dungeon mode the mode is re-derived from the stage's MissionType: above 1
            // means defence, so MissionType 2 gives defence and 1 gives mission. In dungeon mode
            // it stays dungeon.
            if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DUNGEON)
            {
                if( MissionInfo.MissionType > 1 )                
                {
                    DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;                    
                }
                else
                {
                    DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_MISSION;
                }
            }         

            // Gameplay starts first. The drag items in the shortcut and parachute popups are
            // released afterwards, and an open game start popup is closed.
            UnityEngine.GameObject.Find("Game").GetComponent<Game2>().StartGamePlay();
            if (m_DataManager.m_MyWeaponList.IsWeaponChange())
            {
                int WeaponType1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
                int WeaponType2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
                int WeaponType3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
                int WeaponType4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
                int WeaponType5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
                int WeaponType6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
                int WeaponType9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
                int WeaponType10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
                int WeaponType11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
                int WeaponType12 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
            }

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Shortcuts != null)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Shortcuts.GetComponent<UIEHPopupShortcuts>().RelaseDragItem();
            }

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SurvivarParachute != null)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SurvivarParachute.GetComponent<UIEHPopupSurvivarParachute>().RelaseDragItem();
            }

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart != null)
            {
                if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.activeSelf == true)
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().ClosePopup();
                }
            }

            DataManager.Instance().m_MyGameInfo.SetMissionHostGame();
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }
        GameStartReq = false;
    }

    /// <summary>
    /// A passed survival check sends the survival start request while the wait popup stays up; a
    /// failure closes the popup and shows the error code.
    /// </summary>
    private void Process_StartCheckSurvivalGame(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            Request_SurvivalGameStart();
        }
        else
        {
            m_PopupManger.Close_WaitLoading(true);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }
        GameStartReq = false;
    }

    /// <summary>
    /// Reads the survival start response in a fixed order. The optional hunter CP field is present
    /// only when the hunter serial is above -1.
    /// </summary>
    private void Process_StartSurvivalGame(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int HighestScore = int.Parse(packet.Read());
            int StartLevel = int.Parse(packet.Read());
            int StartScore = int.Parse(packet.Read());
            int HelpFirerSN = int.Parse(packet.Read());
            int HunterSN = int.Parse(packet.Read());
            // The CP field is read even when no share data exists for the hunter, which keeps the
            // cursor on the next field. In that case the serial becomes -1, and that -1 is what
            // UseHunter and m_HunterSN receive. The invariant culture makes a '.' decimal parse on
            // any device locale.
            if (HunterSN > -1)
            {
                double HunterCP = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
                UserShareData.UserShareDataInfo Info = UserShareData.Instance().GetUserShareData(HunterSN);
                if (Info != null)
                {
                    m_DataManager.m_MyGameInfo.m_MaxLevel = Info.MaxRoundNo;
                    m_DataManager.m_MyGameInfo.m_MaxDistance = Info.MaxRoundDistance;
                }
                else
                {
                    HunterSN = -1;
                }
                DataManager.Instance().m_HunterList.UseHunter(HunterSN, HunterCP);
            }

            m_DataManager.m_MyGameInfo.m_HunterSN = HunterSN;
            m_DataManager.m_MyGameInfo.m_HunterID = DataManager.Instance().m_HunterList.GetHunterID();

            double BaseDamage = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
            m_DataManager.m_MyGameInfo.InitInGameItem();

            int ConsumeItemCount = int.Parse(packet.Read());
            for (int i = 0; i < ConsumeItemCount; i++)
            {
                int ConsumeItemID = int.Parse(packet.Read());  //하드에서 진행함.
                int ConsumeItemRemainCount = int.Parse(packet.Read());  //하드에서 진행함.
                DataManager.Instance().m_MyItemInentory.SetItemAmount(ConsumeItemID, ConsumeItemRemainCount);
                if (ConsumeItemID == 1033)
                {
                    m_DataManager.m_MyGameInfo.AddInGameItem(ConsumeItemID);
                }
            }

            int MaterialCount = int.Parse(packet.Read());
            for (int i = 0; i < MaterialCount; i++)
            {
                int ConsumeMaterialID = int.Parse(packet.Read());  //하드에서 진행함.
                int ConsumeMaterialRemainCount = int.Parse(packet.Read());  //하드에서 진행함.
                DataManager.Instance().m_MyItemInentory.SetItemAmount(ConsumeMaterialID, ConsumeMaterialRemainCount);
                m_DataManager.m_MyGameInfo.AddInGameItem(ConsumeMaterialID);
            }

            int RemainHeartCount = int.Parse(packet.Read());
            m_DataManager.m_MyGameInfo.m_MyGamePlayCount = RemainHeartCount;
            int NewAccountLevel = int.Parse(packet.Read());
            int UserCash = int.Parse(packet.Read()); //하트 수정

            // The highest score goes to the user info, and the start level and score come from the
            // response, not from the round chosen locally.
            UnityEngine.GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetGamePoint(HighestScore);
            m_DataManager.m_MyGameInfo.m_StartLevel = StartLevel;
            m_DataManager.m_MyGameInfo.SetStartScore(StartScore);
            m_DataManager.m_MyGameInfo.m_HelpFirerSN = HelpFirerSN;
            // The help firer serial is stored first, then reset to -1 when its share data is
            // missing; otherwise its user ID and character type are copied.
            if (HelpFirerSN > -1)
            {
                UserShareData.UserShareDataInfo Info = UserShareData.Instance().GetUserShareData(HelpFirerSN);
                if (Info != null)
                {
                    m_DataManager.m_MyGameInfo.m_HelpFirerID = Info.UserID;
                    m_DataManager.m_MyGameInfo.m_HelpFirerCharacterType = Info.CharacterType;
                }
                else
                {
                    m_DataManager.m_MyGameInfo.m_HelpFirerSN = -1;
                }
            }

            UnityEngine.GameObject.Find("Game").GetComponent<Game2>().StartGamePlay();
            
            if (m_DataManager.m_MyWeaponList.IsWeaponChange())
            {
                int WeaponType1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
                int WeaponType2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
                int WeaponType3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
                int WeaponType4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
                int WeaponType5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
                int WeaponType6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
                int WeaponType9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
                int WeaponType10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
                int WeaponType11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
                int WeaponType12 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
            }

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Shortcuts != null)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Shortcuts.GetComponent<UIEHPopupShortcuts>().RelaseDragItem();
            }

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SurvivarParachute != null)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SurvivarParachute.GetComponent<UIEHPopupSurvivarParachute>().RelaseDragItem();
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }
        GameStartReq = false;
    }

    /// <summary>
    /// A failed mission check also clears the wait-for-mission-start state. A passed check leaves
    /// that state for Process_StartMissionGame, which clears it when the response arrives.
    /// </summary>
    private void Process_StartCheckMissionGame(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            Request_MissionGameStart();
        }
        else
        {
            m_PopupManger.Close_WaitLoading(true);
            m_PopupManger.Open_PopupError(Result);
            DataManager.Instance().m_MyGameInfo.SetWaitMissionStart(false);
        }
        GameStartReq = false;
    }

    /// <summary>
    /// Clears the wait-for-mission-start state before parsing, so it ends whatever the result. The
    /// field order matches the dungeon response without the record index, plus a game log index
    /// after cash.
    /// </summary>
    private void Process_StartMissionGame(RecvPacket packet)
    {
        DataManager.Instance().m_MyGameInfo.SetWaitMissionStart(false);
        int Result = int.Parse(packet.Read());
		if(Result == 1)
		{           
			int MissionDetailIndex = int.Parse(packet.Read());
            m_DataManager.m_MyGameInfo.InitInGameItem();

            int ConsumeItemCount = int.Parse(packet.Read());
            for (int i = 0; i < ConsumeItemCount; i++)
            {
                int ConsumeItemID = int.Parse(packet.Read());  //하드에서 진행함.
                int ConsumeItemRemainCount = int.Parse(packet.Read());  //하드에서 진행함.
                DataManager.Instance().m_MyItemInentory.SetItemAmount(ConsumeItemID, ConsumeItemRemainCount);
                if (ConsumeItemID == 1033)
                {
                    m_DataManager.m_MyGameInfo.AddInGameItem(ConsumeItemID);
                }
            }            

            int MaterialCount = int.Parse(packet.Read());
            for (int i = 0; i < MaterialCount; i++)
            {
                int ConsumeMaterialID = int.Parse(packet.Read());  //하드에서 진행함.
                int ConsumeMaterialRemainCount = int.Parse(packet.Read());  //하드에서 진행함.
                DataManager.Instance().m_MyItemInentory.SetItemAmount(ConsumeMaterialID, ConsumeMaterialRemainCount);
                m_DataManager.m_MyGameInfo.AddInGameItem(ConsumeMaterialID);
            }

            // When the bat was held and used, ID 1033 is added to the in-game list and the flag is
            // cleared so the next start does not add it again.
            if (DataManager.Instance().m_MyGameInfo.GetHasBatAndUse() == true)
            {
                m_DataManager.m_MyGameInfo.AddInGameItem(1033);
                m_DataManager.m_MyGameInfo.SetHasBatAndUse(false);
            }

            int RemainHeartCount = int.Parse(packet.Read());
            m_DataManager.m_MyGameInfo.m_MyGamePlayCount = RemainHeartCount;

            int NewAccountLevel = int.Parse(packet.Read());
            int UserCash = int.Parse(packet.Read()); //하트 수정

            int GameLogIndex = int.Parse(packet.Read()); // 게임로그 번호.
            DataManager.Instance().m_MyGameInfo.m_GameLogIndex = GameLogIndex;

			m_DataManager.m_MyGameInfo.m_MissionDetailIndex = MissionDetailIndex;
            MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionDetailIndex);
            // Here the mode is always re-derived from MissionType: above 1 is defence, otherwise
            // mission.
            if( MissionInfo.MissionType > 1 )            
            {
                DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;
            }
            else
            {
                DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_MISSION;
            }

            UnityEngine.GameObject.Find("Game").GetComponent<Game2>().StartGamePlay();

            if (m_DataManager.m_MyWeaponList.IsWeaponChange())
            {
                int WeaponType1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
                int WeaponType2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
                int WeaponType3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
                int WeaponType4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
                int WeaponType5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
                int WeaponType6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
                int WeaponType9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
                int WeaponType10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
                int WeaponType11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
                int WeaponType12 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
            }
            DataManager.Instance().m_MyGameInfo.SetMissionHostEventNoExist();

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Shortcuts != null)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Shortcuts.GetComponent<UIEHPopupShortcuts>().RelaseDragItem();
            }

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SurvivarParachute != null)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SurvivarParachute.GetComponent<UIEHPopupSurvivarParachute>().RelaseDragItem();
            }

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart != null)
            {
                if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.activeSelf == true)
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().ClosePopup();
                }
            }
        }
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
        GameStartReq = false;
	}
    
    /// <summary>
    /// PVP start response. Stage, ticket count and recharge time update the PVP info and its timer,
    /// and two rivals follow back to back in the same layout. Then the PVP panel closes and play
    /// starts.
    /// </summary>
    private void Process_StartPVPGame(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if (Result == 1)
        {
            int StageNo = int.Parse(packet.Read());
            int TicketCount = int.Parse(packet.Read());
            double TicketChargeTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
            m_DataManager.m_MyGameInfo.InitInGameItem();
            m_DataManager.m_MyGameInfo.m_PVPSelectStageNo = StageNo;
            DataManager.Instance().m_MyPVPGameInfo.SetTicketCount(TicketCount);
            DataManager.Instance().m_MyPVPGameInfo.SetTicketChargeTime(TicketChargeTime);

            // The ticket timer refreshes only after the new count and charge time are stored.
            GameScript.GetPVPTicketTimer().SetPVPTicketInfoRefresh();

            // RecvPVPRivalInfo appends to the rival record lists without clearing them.
            RecvPVPRivalInfo(packet, out m_DataManager.m_MyGameInfo.m_PVPRivalInfo01, m_DataManager.m_MyGameInfo.m_PVPRivalRecord01);
            RecvPVPRivalInfo(packet, out m_DataManager.m_MyGameInfo.m_PVPRivalInfo02, m_DataManager.m_MyGameInfo.m_PVPRivalRecord02);

            m_EventHandlerMain.Panel_Main_PVP.GetComponent<UIEHMainPVP>().Close();
            UnityEngine.GameObject.Find("Game").GetComponent<Game2>().StartGamePlay();
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }
        GameStartReq = false;
    }

    /// <summary>
    /// Reads one rival: ten lap records, three strings, then packed integers. Records are in
    /// hundredths of a second, so 1234 gives 1234 / 100 = 12 plus 34 * 0.01, which is 12.34.
    /// </summary>
    private void RecvPVPRivalInfo(RecvPacket packet, out MyGameInfo.PVPRivalInfo PVPRivalInfo, List<float> PVPRivalRecordInfo)
    {
        for (int i = 0; i < 10; ++i)
        {
            int Record = int.Parse(packet.Read());
            float RecordinSec = Record / 100 + (Record % 100) * 0.01f;
            PVPRivalRecordInfo.Add(RecordinSec);
        }

        PVPRivalInfo.UserID = packet.Read();
        PVPRivalInfo.NickName = packet.Read();
        PVPRivalInfo.URL = packet.Read();
        // CharInfo unpacks type times 1000 plus level, so 3015 gives type 3 and level 15.
        int CharInfo = int.Parse(packet.Read());
        PVPRivalInfo.CharacterType = CharInfo / 1000;
        PVPRivalInfo.CharacterLv = CharInfo % 1000;
        PVPRivalInfo.Weapon01 = int.Parse(packet.Read());
        PVPRivalInfo.Weapon01Lv = int.Parse(packet.Read());
        // Ability values keep their last five digits and split at the thousands: 1204007 becomes
        // 4007, which gives ability 4 and level 7. The second ability uses the same rule.
        int Weapon01Info = int.Parse(packet.Read());
        Weapon01Info %= 100000;
        PVPRivalInfo.Weapon01Ability = Weapon01Info / 1000;
        PVPRivalInfo.Weapon01AbilityLv = Weapon01Info % 1000;
        int Weapon01Info2 = int.Parse(packet.Read());
        Weapon01Info2 %= 100000;
        PVPRivalInfo.Weapon01Ability2 = Weapon01Info2 / 1000;
        PVPRivalInfo.Weapon01AbilityLv2 = Weapon01Info2 % 1000;
        // Transcend info splits at 100000, so 312345 gives level 3 and value 12345.
        int Weapon01TranscendInfo = int.Parse(packet.Read());
        PVPRivalInfo.Weapon01TrascendLv = Weapon01TranscendInfo / 100000;
        PVPRivalInfo.Weapon01TrascendValue = Weapon01TranscendInfo % 100000;
        PVPRivalInfo.Weapon02 = int.Parse(packet.Read());
        PVPRivalInfo.Weapon02Lv = int.Parse(packet.Read());
        int Weapon02Info = int.Parse(packet.Read());
        Weapon02Info %= 100000;
        PVPRivalInfo.Weapon02Ability = Weapon02Info / 1000;
        PVPRivalInfo.Weapon02AbilityLv = Weapon02Info % 1000;
        int Weapon02Info2 = int.Parse(packet.Read());
        Weapon02Info2 %= 100000;
        PVPRivalInfo.Weapon02Ability2 = Weapon02Info2 / 1000;
        PVPRivalInfo.Weapon02AbilityLv2 = Weapon02Info2 % 1000;
        int Weapon02TranscendInfo = int.Parse(packet.Read());
        PVPRivalInfo.Weapon02TrascendLv = Weapon02TranscendInfo / 100000;
        PVPRivalInfo.Weapon02TrascendValue = Weapon02TranscendInfo % 100000;
        // Agree is each rival's last field, so the second rival's first record follows it directly
        // in the packet.
        PVPRivalInfo.Agree = int.Parse(packet.Read());
    }
    #endregion

    /// <summary>
    /// Close callback of the start wait popups. A failed close frees the busy flag so the player
    /// can try again, and a successful one leaves it for the response handler.
    /// </summary>
    void ResultGameStart(bool Success)
    {
        if (Success == false)
        {
            GameStartReq = false;
        }
    }

    public void AddFriendPoint(int AddFriendPoint)
    {
        StartCoroutine(ShowFriendPoint(AddFriendPoint));
    }

    /// <summary>
    /// Refreshes the gift box badge from the current total, which already includes the added
    /// points, using the same 100-points-per-box rule as SetFriendPointInfo; 130 points after
    /// adding 40 show 1 box.
    /// </summary>
    IEnumerator ShowFriendPoint(int AddFriendPoint)
    {
        int FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();
        int PrevFriendPoint = FriendPoint - AddFriendPoint;

        float showTime = 0.5f;
        int StartNum = PrevFriendPoint;
        int AddNum = (int)(AddFriendPoint / (60 * showTime));
        if (AddNum == 0) AddNum = 1;

        int BoxCount = FriendPoint / 100;
        int RemainPoint = FriendPoint % 100;

        if (BoxCount > 0)
        {
            UI_Help.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(true);
            UI_Help.transform.FindChild("HelpPointPanel/GiftCount/Label").GetComponent<UILabel>().text = BoxCount.ToString();
        }
        else
        {
            UI_Help.transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(false);
        }

        yield break;
    }

    /// <summary>
    /// The double ready button shows twice the heart cost, so a count of 5 shows 10.
    /// </summary>
    public void SetMissionHeartNeedCount(int Count)
    {
        UI_StartMissionReady.transform.FindChild("Label_Heart").GetComponent<UILabel>().text = Count.ToString();
        UI_StartMissionDoubleReady.transform.FindChild("Label_Heart").GetComponent<UILabel>().text = (Count * 2).ToString();
    }

    /*************************************************************************************************************
    PVP
    **************************************************************************************************************/
    void On_PVPReady()
    {        
        // Entry is refused with text 25235 when IsEnterEnablePVP is false. With common info
        // loaded, the ready screen opens now, plus the week rank reset popup when a weekly reward
        // is pending. Otherwise common info and ranker records are requested, and m_CommonInfoWait
        // lets CheckPVPEnter finish the same steps later.
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        if (DataManager.Instance().m_MyPVPGameInfo.IsEnterEnablePVP() == false)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25235, 0), null, false);
            return;
        }
        if (DataManager.Instance().m_MyPVPGameInfo.IsSetCommonInfo() == true)
        {
            m_EventHandlerMain.Open_GameStartReady(CommonDefine.EGameMode.GAME_MODE_PVP, 0);
            m_CommonInfoWait = false;
            if (DataManager.Instance().m_MyPVPGameInfo.IsWeekReward() == true)
            {
                m_PopupManger.Open_PVPWeekRankReset();
            }
        }
        else
        {
            CSDataProcessor.Instance().RequestPVPCommonInfo();
            CSDataProcessor.Instance().RequestPVPGetRankerRecord();
            m_CommonInfoWait = true;
        }
    }

    void On_PVPStart()
    {
        // Refused while a start is pending. The checks then run in order: weapon grade (25236),
        // stage limit (25237), tickets (25238), the rank reset window (25239), and inventory
        // space.
        if (GameStartReq == true)
        {
            return;
        }

        // GetSelectStageNo is one-based, and the comparison with GetMaxStageNo uses the zero-based
        // value, so a selected stage 3 becomes 2.
        int SelectStageNo = m_EventHandlerMain.Panel_Main_PVP.GetComponent<UIEHMainPVP>().GetSelectStageNo() - 1;
        if (m_EventHandlerMain.Panel_Main_PVP.GetComponent<UIEHMainPVP>().CheckEnterWeaponGrade() == false)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25236, 0), null, false);
            return;
        }
        if (SelectStageNo > DataManager.Instance().m_MyPVPGameInfo.GetMaxStageNo())
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25237, 0), null, false);
            return;
        }
        if (DataManager.Instance().m_MyPVPGameInfo.GetTicketCount() <= 0)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25238, 0), null, false);
            return;
        }

        // Game time counts seconds from 2000-01-01 00:00:00; adding it to that base gives the
        // current game clock.
        System.DateTime newTime = System.DateTime.Parse("2000-01-01 00:00:00");
        newTime = newTime.AddSeconds(GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game));

        // The reset window starts at RankTime % 100 hours and lasts RankTerm minutes. RankTime 5
        // and RankTerm 90 give 5.0 up to 6.5, so 06:15 (6.25) is refused and 06:30 is allowed.
        // Hours are compared on a single day's scale, so an end past 24 is not matched against
        // times after midnight.
        int RankTime = DataManager.Instance().m_ServiceInfo.GetPVPRankResetTime();
        int StartHour = (RankTime % 100);
        int RankTerm = DataManager.Instance().m_ServiceInfo.GetPVPRankResetTerm();
        int EndHour = StartHour + (RankTerm / 60);
        int EndMin = RankTerm % 60;

        float startHour = StartHour;
        float endHour = EndHour + (EndMin / 60.0f);
        float currTime = newTime.Hour + (newTime.Minute / 60.0f);

        if (currTime >= startHour && currTime < endHour)
        {            
            // The refusal text takes the window's end hour and minute as arguments.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), 
                LocalizationTable.GetLocalizationText(25239, 0, new string[] { EndHour.ToString(), EndMin.ToString() }), null, false);
            return;
        }
        // Inventory warnings hand off to CheckEquipInven or GameReady, which in PVP mode end in
        // StartPVPGame; with room in both, StartPVPGame runs directly.
        if (DataManager.Instance().m_MyWeaponList.GetWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(2, new UIEHPopupBasic02.delegateResult(CheckEquipInven));
        }
        else if (DataManager.Instance().m_MyEquipmentList.GetMyEquipmentCount() >= DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount())
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(5, new UIEHPopupBasic02.delegateResult(GameReady));
        }
        else
        {
            StartPVPGame();
        }
    }

    /// <summary>
    /// Resets the shared game info and opens the wait popup with ResultGameStart as its close
    /// callback. It then sends the start request for the zero-based stage, and only after that sets
    /// the busy flag.
    /// </summary>
    void StartPVPGame()
    {
        int SelectStageNo = m_EventHandlerMain.Panel_Main_PVP.GetComponent<UIEHMainPVP>().GetSelectStageNo() - 1;
        m_DataManager.m_MyGameInfo.Reset();

        MyCharacterList.CharacterInfo CharacterInfo = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
        int CharInfo = CharacterInfo.CharacterType * 1000 + CharacterInfo.Lv2.MyVar;
        int CharacterType = GameScript.GetDataManager().m_MyCharacterList.GetCharacterTypeChange();
        m_PopupManger.Open_WaitLoading(4, true, new UIEHPopupWaitLoading.delegatePopupClose(ResultGameStart));
        CSDataProcessor.Instance().RequestPVPGameStart(SelectStageNo, CharInfo, CharacterType);
        if (m_DataManager.m_MyWeaponList.IsWeaponChange())
        {
            int WeaponType1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int WeaponType2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int WeaponType3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int WeaponType4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int WeaponType5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int WeaponType6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
            int WeaponType9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int WeaponType10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
            int WeaponType11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int WeaponType12 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
        }
        GameStartReq = true;
    }

    public void CheckPVPEnter()
    {
        // Second half of On_PVPReady: acts only when that method left m_CommonInfoWait set, and
        // clears it.
        if (m_CommonInfoWait == true)
        {
            m_EventHandlerMain.Open_GameStartReady(CommonDefine.EGameMode.GAME_MODE_PVP, 0);
            m_CommonInfoWait = false;
            if (DataManager.Instance().m_MyPVPGameInfo.IsWeekReward() == true)
            {
                m_PopupManger.Open_PVPWeekRankReset();
            }
        }
    }
    /// <summary>
    /// 던전
    /// </summary>
    public void On_Host()
    {
        // Dungeon info is requested only with a Facebook or Zenmefen login; otherwise the login
        // popup opens.
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == false && ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen == false)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Login(true);
        }
        else
        {
            CSDataProcessor.Instance().RequestDungeonInfo();
        }
    }

    /// <summary>
    /// Switches the stored mode to dungeon and swaps the act map for the dungeon map. The map index
    /// is the dungeon index's last decimal digit, so 23 gives 3.
    /// </summary>
    public void Open_Dungeon(double RemainTime)
    {
        DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DUNGEON;
        SetDungeonTryCountButton();

        int MapIndex = DataManager.Instance().m_MyGameInfo.m_DungeonIndex % 10;
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetDungeonNum(MapIndex);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().ChangeDungeonMap(RemainTime);
    }

    public void SetDungeonTryCountButton()
    {
        // The state becomes 1 only when at least one try was made and the pay flag is set,
        // otherwise 0; SetNewAlarmHost derives it the same way.
        int DungeonCountState = 0;

        int DungeonTryCount = DataManager.Instance().m_MyGameInfo.m_DungeonTryCount;
        if (DungeonTryCount == 0)
        {
            DungeonCountState = 0;
        }
        else
        {
            bool Pay = DataManager.Instance().m_MyGameInfo.m_DungeonPay;
            if (Pay == true)
            {
                DungeonCountState = 1;
            }
            else
            {
                DungeonCountState = 0;
            }
        }

    }

    /// <summary>
    /// Plays the click sound, then opens the community page in the system browser.
    /// </summary>
    public void On_Community()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        UnityEngine.Application.OpenURL("https://game.nanoo.so/SpiritHunter");
    }

    public void OnClick_GooglePlay()
    {
        // With the achievement login done, the achievement UI opens. Otherwise a Google Play login
        // starts on Android only, and other platforms get no response.
        if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID == true)
        {
            GameObject.Find("Game").GetComponent<GameAchievementManager>().OpenAchievementUI();
        }
        else
        {
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                GameObject.Find("Game").GetComponent<GameAchievementManager>().GooglePlayLogin();
            }
        }
    }

    public void On_ShowLeaderBoard()
    {
        // Leaderboards open on Android only.
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            GameObject.Find("Game").GetComponent<GameAchievementManager>().ShowLeaderboard();
        }
    }

    private void SetNewAlarmSurvival()
    {
        double RemainTime = DataManager.Instance().m_MyGameInfo.GetSurvivalRemainTime();
    }

    public void SetNewAlarmHost()
    {
        int DungeonCountState = 0;

        int DungeonTryCount = DataManager.Instance().m_MyGameInfo.m_DungeonTryCount;

        if (DungeonTryCount == 0)
        {
            DungeonCountState = 0;
        }
        else
        {
            bool Pay = DataManager.Instance().m_MyGameInfo.m_DungeonPay;
            if (Pay == true)
            {
                DungeonCountState = 1;
            }
            else
            {
                DungeonCountState = 0;
            }
        }
    }

    /// <summary>
    /// 패키지 버튼 세팅
    /// </summary>
    /// 
    public void SetPackageButton( bool Visible = true )
    {
        // Packages are forced hidden while any of the three mission maps is open, whatever Visible
        // says.
        if (ObjectManagerScript.UIManagerScript.m_MainPageUI.transform.Find("Main_WorldMap/MissionMap1").gameObject.activeSelf == true
            || ObjectManagerScript.UIManagerScript.m_MainPageUI.transform.Find("Main_WorldMap/MissionMap2").gameObject.activeSelf == true
            || ObjectManagerScript.UIManagerScript.m_MainPageUI.transform.Find("Main_WorldMap/MissionMap3").gameObject.activeSelf == true)
        {
            Visible = false;
        }

        if (Visible)
        {
			this.transform.Find("Main_pack").gameObject.SetActive(true);

			// Pack01 hides once package 14008 is bought or the account level is above 20, so level
			// 21 hides it and level 20 still shows it. Pack02 hides once package 14012 is bought.
			if (DataManager.Instance().m_MyUserInfo.GetIsPackageBuy (14008) || DataManager.Instance().m_MyUserInfo.GetAccountLV() > 20) {
				this.transform.Find ("Main_pack/pack01").gameObject.SetActive(false);
			} else {
				this.transform.Find ("Main_pack/pack01").gameObject.SetActive(true);
			}
            if (DataManager.Instance().m_MyUserInfo.GetIsPackageBuy(14012))
            {
                this.transform.Find("Main_pack/pack02").gameObject.SetActive(false);
            }
            else
            {
                this.transform.Find("Main_pack/pack02").gameObject.SetActive(true);
            }
        } else if(!Visible)
        {
            this.transform.Find("Main_pack").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 패키지
    /// </summary>
    public void On_Package1()
    {        
        // Package button 1 opens package 1, and button 2 opens package 3.
        m_PopupManger.Open_Package(1);
    }

    public void On_Package2()
    {        
        m_PopupManger.Open_Package(3);
    }

	public void SetModeSelectButton( bool b ) {
		UI_ModeSelect.SetActive(b);
	}

	public void SetModeSelectButtonAlram(bool b)
	{
        UI_ModeSelect.transform.FindChild("Alam").gameObject.SetActive(b);
	}

    /// <summary>
    /// Does what On_ModeSelect does for the dungeon request, but first sets auto mode with the
    /// given Type. The adventure badge is cleared in local data, saved with Write, and hidden.
    /// </summary>
    public void Auto_ModeSelect(bool Auto = false, int Type = -1)
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_WaitLoading(2, true, null);
        CSDataProcessor.Instance().SetAutoMode(true, Type);
        CSDataProcessor.Instance().RequestDungeonInfo();
        DataManager.Instance().m_MyLocalData.m_Data.AdventureAlram = 0;
        DataManager.Instance().m_MyLocalData.Write();
        SetModeSelectButtonAlram(false);
    }

    void On_ModeSelect()
    {
        // Requests dungeon info behind a wait popup, then clears and saves the adventure badge,
        // marks the map as not the main lobby, and hides events.
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_WaitLoading(2, true, null);
        CSDataProcessor.Instance().RequestDungeonInfo();
        DataManager.Instance().m_MyLocalData.m_Data.AdventureAlram = 0;
        DataManager.Instance().m_MyLocalData.Write();
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);
        ObjectManagerScript.EventManagerScript.SetInvisibleEvent();
        SetModeSelectButtonAlram(false);
    }
}
