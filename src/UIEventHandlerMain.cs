/*
 * Runs the main lobby screen by switching its panels on and off as the player moves between pages:
 * top, bottom, middle, world map, item, weapon, equipment, character, survival, PVP, arcane, inner
 * mission and adventure. Open turns every panel on once, then Init sets the default layout of top
 * bar, bottom bar and map. Each navigation method records where the player came from in
 * m_CharacterSelectOpenType, m_ArcaneSelectOpenType and m_FromPage. OnCloseButton reads those
 * fields to step back one layer per call, and PageShortcuts calls it several times to reach a
 * known page before jumping elsewhere. Process_Packet passes server packets to whichever panels
 * are active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from UIEventHandler and uses the inherited m_DataManager, m_EventHandlerMain and
/// m_PopupManger. Many methods reach the panels through
/// ObjectManagerScript.UIManagerScript.EventHandlerMainScript instead of this, so those calls only
/// touch these same panels if that reference points at this instance.
/// </summary>
public class UIEventHandlerMain : UIEventHandler
{
    /// <summary>
    /// Each panel GameObject must be assigned in the Inspector, because Awake calls GetComponent on
    /// it. Every matching _Script field below is overwritten in Awake with the component found on
    /// its GameObject, so any value set in the Inspector for a script field is replaced.
    /// </summary>
    public GameObject   Panel_Main_Top;
    public UIEHMainTop  Panel_Main_Top_Script;

    public GameObject   Panel_Main_Bottom;
    public UIEHMainBottom   Panel_Main_Bottom_Script;

    public GameObject   Panel_Main_Middle;
    public UIEHMainMiddle   Panel_Main_Middle_Script;

    public GameObject   Panel_Main_Map;
    public UIEHMainWorldMap   Panel_Main_Map_Script;

    public GameObject   Panel_Main_Item;
    public UIEHMainItem  Panel_Main_Item_Script;

    public GameObject Panel_Main_Weapon_Select;
    public UIEHMainWeaponSelect Panel_Main_Weapon_Select_Script;

    public GameObject Panel_Main_Survival;
    public UIEHMainSurvival Panel_Main_Suvival_Script;

    public GameObject Panel_Main_Character_Select;
    public UIEHMainCharacter  Panel_Main_Character_Select_Script;

    public GameObject Panel_Main_Equipment_Select;
    public UIEHMainEquipment Panel_Main_Equipment_Select_Script;

    public GameObject Panel_Main_PVP;
    public  UIEHMainPVP Panel_Main_PVP_Script;

    public GameObject Panel_Main_Arcane;
    public UIEHMainArcane Panel_Main_Arcane_Script;

    public GameObject Panel_Inner_Mission;
    public UIEHMainInnerMission Panel_Inner_Mission_Script;

    public GameObject Panel_Main_Adventure;
    public UIEHMainAdventure Panel_Main_Adventure_Script;

    //-튜토리얼 마크
    GameObject TutorialMark_Contract;
    /// <summary>
    /// These are filled only by the first-load branch of Open, which finds them by child path.
    /// Until then they are null, so SetTutorialMark, and both SetTutorialMarkVisible methods that
    /// call it, throw NullReferenceException if they run before the first Open.
    /// </summary>
    GameObject TutorialMark_Character;
    GameObject TutorialMark_Stash;
    GameObject TutorialMark_Survival;
    GameObject TutorialMark_Host;
    GameObject TutorialMark_Equipment;

    /// <summary>
    /// Written by SetTutorialMarkVisible_Bottom and SetTutorialMarkVisible_Top just before each
    /// SetTutorialMark refresh. Both start true.
    /// </summary>
    bool TutorialVisible_Bottom = true;
    bool TutorialVisible_Top = true;

    /// <summary>
    /// Stays true until the first Open. That call turns every panel on and caches the tutorial
    /// marks; every later Open goes straight to Init.
    /// </summary>
    bool    m_FirstLoading = true;

    /// <summary>
    /// A one-shot request. If it is true when Init runs, the world map is reset to world 1's act
    /// list, the bottom menu is enabled and the account info is shown, and then the flag goes back
    /// to false.
    /// </summary>
    public bool m_Start = false;
    /// <summary>
    /// Cached by SetHostRemainTime. It is handed to the adventure panel only when
    /// Open_AdventureOpen is called with First set to true.
    /// </summary>
    double  m_HostRemainTime = 0.0f;

    /// <summary>
    /// Records where the character page was opened from, so OnCloseButton can return there. The
    /// codes set in this class are: 1 act select, 2 mission list, 3 inner mission, 4 game-start
    /// popup, 5 adventure, 6 defence list, 7 survival list, 8 host list. OnCloseButton treats 0 the
    /// same as 1, because its first test is &lt;= 1.
    /// </summary>
    int     m_CharacterSelectOpenType = 0;
     /// <summary>
     /// Set by JoinGunArcanePage: 1 map, 2 character page, 3 survival, 4 PVP. While it is still 0,
     /// OnCloseButton matches none of its arcane return branches, so a non-grant arcane page stays
     /// open.
     /// </summary>
     int     m_ArcaneSelectOpenType = 0;
    /// <summary>
    /// Stored by Open_CharacterSelectOpenFromGameStartPopUp. OnCloseButton's type-4 branch uses it
    /// to reopen the game-start popup for the same mission, then sets it back to 0.
    /// </summary>
    int     m_CharacterPageOpenFromGameStart_MissionDetailIndex = 0;
    /// <summary>
    /// Becomes true only at the end of Init. On the first Open that is at least 0.1 s later,
    /// because Init runs from a coroutine.
    /// </summary>
    public bool m_IsInitSuccess = false;

    /// <summary>
    /// Identifies the page that was showing when the character page or a shortcut was entered.
    /// PageShortcuts uses it to decide how many OnCloseButton calls are needed to unwind. The
    /// INNER_* values mean the mission detail panel is open on top of the matching list.
    /// </summary>
    public enum FromPage
    {
        NONE,                   
        FROM_CHARACTER_PAGE,    
        FROM_ACTSELECT_PAGE, 
        FROM_MISSIONSELECT_PAGE, 
        FROM_DEFENCESELECT_PAGE, 
        FROM_HOSTSELECT_PAGE, 
        FROM_SURVIVALSELECT_PAGE, 
        FROM_INNER_MISSION, 
        FROM_INNER_HOST,
        FROM_INNER_DEFFENCE,
        FROM_INNER_SURVIVAL,
        FROM_ADVENTURE_PAGE,
        FROM_GAMESTART_POPUP,
    }

    /// <summary>
    /// No code in this class assigns FROM_CHARACTER_PAGE or FROM_GAMESTART_POPUP. Those values can
    /// only reach this field through SetFromPage or the public field itself.
    /// </summary>
    public FromPage m_FromPage = FromPage.NONE;

    /// <summary>
    /// Holds exactly the panels that StartIntro hid, so EndIntro re-shows those and no others.
    /// </summary>
    List<GameObject>        m_TempUIList = new List<GameObject>();


    /// <summary>
    /// base.Awake runs first so the base handler is set up before the panel scripts are cached.
    /// Every later method that uses a _Script field depends on this caching.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        Panel_Main_Map_Script           = Panel_Main_Map.GetComponent<UIEHMainWorldMap>();
        Panel_Main_Bottom_Script        = Panel_Main_Bottom.GetComponent<UIEHMainBottom>();
        Panel_Main_Arcane_Script        = Panel_Main_Arcane.GetComponent<UIEHMainArcane>();
        Panel_Main_Character_Select_Script      = Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>();
        Panel_Main_Equipment_Select_Script      = Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>();
        Panel_Main_Item_Script          = Panel_Main_Item.GetComponent<UIEHMainItem>();
        Panel_Main_Middle_Script        = Panel_Main_Middle.GetComponent<UIEHMainMiddle>();
        Panel_Main_PVP_Script           = Panel_Main_PVP.GetComponent<UIEHMainPVP>();
        Panel_Main_Suvival_Script       = Panel_Main_Survival.GetComponent<UIEHMainSurvival>();
        Panel_Main_Top_Script           = Panel_Main_Top.GetComponent<UIEHMainTop>();
        Panel_Main_Weapon_Select_Script = Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>();
        Panel_Inner_Mission_Script      = Panel_Inner_Mission.GetComponent<UIEHMainInnerMission>();
        Panel_Main_Adventure_Script     = Panel_Main_Adventure.GetComponent<UIEHMainAdventure>();
    }

    void Start()
    {
    }

    void Update()
    {

        if(Time.deltaTime > 0.5f)
        {
            
        }
    }

    /// <summary>
    /// Initialize is called through the UIEventHandler base type, so each panel runs its own
    /// override. The Survival, Arcane, PVP and Inner Mission panels are not initialized here.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();

        // Initialize
        Panel_Main_Top.GetComponent<UIEventHandler>().Initialize();

        Panel_Main_Bottom.GetComponent<UIEventHandler>().Initialize();

        Panel_Main_Middle.GetComponent<UIEventHandler>().Initialize();
        
        Panel_Main_Map.GetComponent<UIEventHandler>().Initialize();
        
        Panel_Main_Item.GetComponent<UIEventHandler>().Initialize();
        
        Panel_Main_Weapon_Select.GetComponent<UIEventHandler>().Initialize();
        
        // The character-select GameObject carries three handler components. GetComponent returns
        // only one component, so each of the three is fetched by its own type and initialized
        // separately.
        Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().Initialize();
        Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().Initialize();
        Panel_Main_Character_Select.GetComponent<UIEHMainEquipment>().Initialize();
        
        Panel_Main_Adventure.GetComponent<UIEventHandler>().Initialize();
    }

    /// <summary>
    /// The first call turns every panel on (PVP off), caches the tutorial marks and runs Init after
    /// a short delay. Later calls run Init right away. Turning panels on once lets Unity call Awake
    /// and Start on their components before Init hides most of them again.
    /// </summary>
    public void Open()
    {
        if (m_FirstLoading)
        {
            Panel_Main_Top.SetActive(true);
            Panel_Main_Bottom.SetActive(true);
            Panel_Main_Middle.SetActive(true);
            Panel_Main_Map.SetActive(true);
            Panel_Main_Arcane.SetActive(true);
            Panel_Main_Item.SetActive(true);
            Panel_Main_Weapon_Select.SetActive(true);
            Panel_Main_Survival.SetActive(true);
            Panel_Main_Character_Select.SetActive(true);
            Panel_Main_Adventure.SetActive(true);
            Panel_Main_Equipment_Select.SetActive(true);
            Panel_Main_PVP.SetActive(false);
            // Turns the character page's tutorial_mark container on. TT01 under it is cached
            // below, and its own visibility is set by SetTutorialMark.
            Panel_Main_Character_Select.transform.Find("tutorial_mark").gameObject.SetActive(true);

            // Each path is relative to its panel. If a child is renamed or missing, Find returns
            // null and the .gameObject access throws.
            TutorialMark_Contract = Panel_Main_Top.transform.Find("Main_Player_info/tutorial_mark").gameObject;
            TutorialMark_Character = Panel_Main_Bottom.transform.Find("Main_BottomMenu/character/TT01").gameObject;
            TutorialMark_Stash = Panel_Main_Bottom.transform.Find("Main_BottomMenu/GunMaterial/TT04").gameObject;
            TutorialMark_Survival = Panel_Main_Bottom.transform.Find("Main_StartButton/StartButton/Button_Suvival01/TT02").gameObject;
            TutorialMark_Host = Panel_Main_Bottom.transform.Find("Main_StartButton/StartButton/Button_Host01/TT03").gameObject;
            TutorialMark_Equipment = Panel_Main_Character_Select.transform.Find("tutorial_mark/TT01").gameObject;

            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the delayed Init never
            // runs.
            StartCoroutine(StartInit());

            // The flag is cleared as soon as the coroutine starts, not when Init finishes. A
            // second Open inside the 0.1 s window therefore calls Init directly, and Init runs
            // twice.
            m_FirstLoading = false;
        }
        else
		{
            Init();
		}
    }

    /// <summary>
    /// Waits 0.1 s of scaled time before running Init. During that time the panels that the first
    /// Open turned on stay visible.
    /// </summary>
    IEnumerator StartInit()
    {
        yield return new WaitForSeconds(0.1f);
        Init();
    }

    /// <summary>
    /// Sets the resting lobby layout: top bar, bottom bar and map visible, every other panel
    /// hidden. After that it opens those three handlers, applies the m_Start reset, starts the
    /// intro if it has not been viewed, and refreshes the tutorial marks and the lamp icon.
    /// </summary>
    void Init()
	{
		Panel_Main_Top.SetActive(true);
		Panel_Main_Bottom.SetActive(true);
		Panel_Main_Middle.SetActive(false);
		Panel_Main_Map.SetActive(true);
        Panel_Main_Item.SetActive(false);
		Panel_Main_Arcane.SetActive(false);
		Panel_Main_Weapon_Select.SetActive(false);
		Panel_Main_Survival.SetActive(false);
		Panel_Main_Character_Select.SetActive(false);
		Panel_Main_Adventure.SetActive(false);
		Panel_Main_Equipment_Select.SetActive(false);
		Panel_Main_PVP.SetActive(false);

		// Only the three visible panels get Open. Hidden panels are opened later by the navigation
		// methods that show them.
		Panel_Main_Top.GetComponent<UIEventHandler>().Open();
		Panel_Main_Bottom.GetComponent<UIEventHandler>().Open();
		Panel_Main_Map.GetComponent<UIEventHandler>().Open();

		// UI Start
		if(m_Start == true)
		{
			Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.SetActive(false);
			Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_WorldMapInfoList[0].m_WholeActContainObj.SetActive(true);
			Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_WorldMapInfoList[0].m_ActInfoList[0].m_WholeMissionContainObj.SetActive(false);
			Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
			Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);
			Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);

			m_Start = false;
		}

		// 튜토리얼 연출 시작
		if(DataManager.Instance().m_MyLocalData.m_Data.IntroView == 0)
		{
			ObjectManagerScript.UIManagerScript.BeginIntro();
		}

		// Must come after the first-load caching in Open. On the first Open it does, because Init
		// runs from the coroutine that Open starts after the caching.
		SetTutorialMark();

		SetLampIcon();

		m_IsInitSuccess = true;
	}

    public override void Close()
    {

    }

    /// <summary>
    /// Type 1 and Type 2 show an informational popup, with different localized body text and no
    /// callback, so the mission does not start. Any other Type, for example 0, starts the mission
    /// at once through the bottom panel.
    /// </summary>
    public void OpenMissionJoinWarningPopup(int Type)
    {
        UIEHPopupBasic02.delegateResult OkButtonProcDelegate = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().On_MissionStart;

        if (Type == 1)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(5286), null, false);
        }
        else if (Type == 2)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(5284), null, false);
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().On_MissionStart();
        }
    }

    public void SetEnabletartButton(bool flag, bool Survival = false, bool Host = false)
    {
    }

    /// <summary>
    /// Passes the same packet to each active panel in a fixed order: top, bottom, middle, map,
    /// item, arcane, character, adventure, PVP. Inactive panels are skipped. The weapon-select,
    /// equipment, survival and inner-mission panels are never called here.
    /// </summary>
    public override void   Process_Packet(RecvPacket packet)
    {
        if(Panel_Main_Top.activeSelf == true)
        {
            Panel_Main_Top.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if (Panel_Main_Bottom.activeSelf == true)
        {
            Panel_Main_Bottom.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if (Panel_Main_Middle.activeSelf == true)
        {
            Panel_Main_Middle.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if (Panel_Main_Map.activeSelf == true)
        {
            Panel_Main_Map.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if (Panel_Main_Item.activeSelf == true)
        {
            Panel_Main_Item.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if (Panel_Main_Arcane.activeSelf == true)
        {
            Panel_Main_Arcane.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if (Panel_Main_Character_Select.activeSelf == true)
        {
            Panel_Main_Character_Select.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if(Panel_Main_Adventure.activeSelf == true)
        {
            Panel_Main_Adventure.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

        if (Panel_Main_PVP.activeSelf == true)
        {
            Panel_Main_PVP.GetComponent<UIEventHandler>().Process_Packet(packet);
        }

    }

    IEnumerator Process_Packet2(RecvPacket packet)
    {
        yield break;
    }

    /// <summary>
    /// Reads the result code first. Only when it equals 1 does it read four more fields, in this
    /// order: slot, character index, equipment slot, equipment index. int.Parse throws
    /// FormatException if a field is not an integer.
    /// </summary>
    void Process_SelectEquipment(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if (Result == 1)
        {
            int Slot = int.Parse(packet.Read());
            int CharacterIndex = int.Parse(packet.Read());
            int EquipmentSlot = int.Parse(packet.Read());
            int EquipmentIndex = int.Parse(packet.Read());

            // Both the character list and the equipment list are updated with the same four
            // values, so each view shows the same equipped item. After that the equipment list and
            // the character profile for that slot are redrawn.
            DataManager.Instance().m_MyCharacterList.SetCharacterEquip(Slot, CharacterIndex, EquipmentSlot, EquipmentIndex);
            DataManager.Instance().m_MyEquipmentList.SetCharacterEquipInfo(Slot, CharacterIndex, EquipmentSlot, EquipmentIndex);

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().RefreshList();
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(Slot);            
        }
        else
        {

        }
    }

    /// <summary>
    /// Stores the mode before anything else so that OnCloseButton and later logic read the new
    /// mode. Mission and dungeon modes also show the item panel. In every mode the middle and
    /// weapon panels are hidden and the close label is set to 1.
    /// </summary>
    public void Open_GameStartReady(CommonDefine.EGameMode GameMode, int Type)
    {
        DataManager.Instance().m_MyGameInfo.m_GameMode = GameMode;
        if (GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION || GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            Panel_Main_Item.SetActive(true);
            Panel_Main_Item.GetComponent<UIEventHandler>().Open();

            Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
        }
        else if (GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
        }

        Panel_Main_Middle.SetActive(false);
        Panel_Main_Weapon_Select.SetActive(false);
        Panel_Main_Top.SetActive(true);

        Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(false);

        Panel_Main_Weapon_Select.GetComponent<UIEventHandler>().Close();
        Panel_Main_Middle.GetComponent<UIEHMainMiddle>().Close();

        // Label code 1 is used here. The character, weapon and equipment openers set 2, and
        // OnCloseButton restores 0.
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(1);
    }

    /// <summary>
    /// The default of 0 is handled by OnCloseButton the same way as 1, which returns to the act
    /// map.
    /// </summary>
    public void SetCharaceterSelectOpenType(int Type = 0)
    {
        m_CharacterSelectOpenType = Type;
    }

    /// <summary>
    /// Hides the adventure page and shows the map with the current world's act list hidden and the
    /// host container visible. GetWorldNum is 1-based here: world 1 uses index 0, and a value of 0
    /// would throw IndexOutOfRangeException. At the end it fills the host info and closes the
    /// wait-loading popup.
    /// </summary>
    public void ChangeHostWorldMap()
    {
        Panel_Main_Map_Script.SetActArrow(false);
        Panel_Main_Adventure.GetComponent<UIEventHandler>().Close();
        Panel_Main_Adventure.SetActive(false);
        Panel_Main_Map.GetComponent<UIEventHandler>().Open();
        Panel_Main_Map.SetActive(true);
        Panel_Main_Map_Script.m_WorldMapInfoList[Panel_Main_Map_Script.GetWorldNum() - 1].m_WholeActContainObj.SetActive(false);
        Panel_Main_Map_Script.m_Host.m_WholeHostContaiObj.gameObject.SetActive(true);
        Panel_Main_Bottom_Script.SetEnableBottomMenuList(true);
        Panel_Main_Bottom_Script.SetPackageButton(false);

        Panel_Main_Map_Script.HostWorldMapSetInfo();
        m_PopupManger.Close_WaitLoading(true);
    }

    /// <summary>
    /// Follows the same steps as ChangeHostWorldMap but shows the survival container and fills
    /// survival info. It does not close the wait-loading popup.
    /// </summary>
    public void ChangeSurvivalWorldMap()
    {
        Panel_Main_Map_Script.SetActArrow(false);
        Panel_Main_Adventure.GetComponent<UIEventHandler>().Close();
        Panel_Main_Adventure.SetActive(false);
        Panel_Main_Map.GetComponent<UIEventHandler>().Open();
        Panel_Main_Map.SetActive(true);
        Panel_Main_Map_Script.m_WorldMapInfoList[Panel_Main_Map_Script.GetWorldNum() - 1].m_WholeActContainObj.SetActive(false);
        Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.gameObject.SetActive(true);
        Panel_Main_Bottom_Script.SetEnableBottomMenuList(true);
        Panel_Main_Bottom_Script.SetPackageButton(false);

        Panel_Main_Map_Script.SurvivalWorldMapSetInfo();
    }

    /// <summary>
    /// Follows the same steps as the host and survival versions but activates m_DefenceMap last and
    /// calls no info-filling method.
    /// </summary>
    public void ChangeDefenceWorldMap()
    {
        Panel_Main_Map_Script.SetActArrow(false);
        Panel_Main_Adventure.GetComponent<UIEventHandler>().Close();
        Panel_Main_Adventure.SetActive(false);
        Panel_Main_Map.GetComponent<UIEventHandler>().Open();
        Panel_Main_Map.SetActive(true);
        Panel_Main_Map_Script.m_WorldMapInfoList[Panel_Main_Map_Script.GetWorldNum() - 1].m_WholeActContainObj.SetActive(false);
        Panel_Main_Bottom_Script.SetEnableBottomMenuList(true);
        Panel_Main_Bottom_Script.SetPackageButton(false);

        Panel_Main_Map_Script.m_DefenceMap.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets open type 4 and remembers the mission detail index. Closing the character page later
    /// sends the player back to the game-start popup for that mission. Both the inner mission panel
    /// and the map are closed first, so the character, weapon and equipment pages are the only
    /// content left on screen.
    /// </summary>
    public void Open_CharacterSelectOpenFromGameStartPopUp( int MissionDetailIndex)
    {
		m_CharacterSelectOpenType = 4;
        m_CharacterPageOpenFromGameStart_MissionDetailIndex = MissionDetailIndex;

        Panel_Inner_Mission_Script.Close();
        Panel_Inner_Mission.SetActive(false);

        Panel_Main_Map_Script.Close();
        Panel_Main_Map.SetActive(false);
        Panel_Main_Top_Script.EnableWaterEvent(false);

        Panel_Main_Character_Select.SetActive(true);
        Panel_Main_Character_Select.GetComponent<UIEventHandler>().Open();
        Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().SetCurrentSlotNo(0);
        Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().Open();
        Panel_Main_Equipment_Select.SetActive(true);
        Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().Open();
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(1);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(2);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
    }

    /// <summary>
    /// Only caches the value. Open_AdventureOpen passes it on when called with First set to true.
    /// </summary>
    public void SetHostRemainTime(double RemainTime)
    {
        m_HostRemainTime = RemainTime;
    }

    /// <summary>
    /// Shows the adventure page from either the map or the character page. Because of the else-if,
    /// only one of the two is closed. Game mode is reset to NONE. When Auto is true, Type picks a
    /// mode to enter directly: COMMUNITY_DEFENSE, COMMUNITY_HOST or COMMUNITY_SURIVIES. Any other
    /// Type leaves the adventure page showing.
    /// </summary>
    public void Open_AdventureOpen(bool Auto = false, int Type = -1, bool First = false)
    {
        if (Panel_Main_Map.activeSelf == true)
        {
            Panel_Main_Map.GetComponent<UIEventHandler>().Close();
            Panel_Main_Map.SetActive(false);
        }
        else if(Panel_Main_Character_Select.activeSelf == true)
        {
            Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Character_Select.SetActive(false);
        }

        Panel_Main_Adventure.GetComponent<UIEventHandler>().Open();
        Panel_Main_Adventure.SetActive(true);

        // Without First, the adventure panel keeps whatever remaining time it already had.
        if (First == true)
            Panel_Main_Adventure_Script.SetHostRemainTime(m_HostRemainTime);

        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.SetModeSelectButton(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.SetPackageButton(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.UI_AD.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_AccountInfo.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.SetCloseButtonState(true);

        // Reset here so that later close and start logic does not read a mode left over from the
        // previous page.
        DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_NONE;

        if (Auto == true)
        {
            if (Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
            {
                Panel_Main_Adventure_Script.On_DefenceMode();
            }
            else if(Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
            {
                Panel_Main_Adventure_Script.On_HostMode();
            }
            else if(Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
            {
                Panel_Main_Adventure_Script.On_SurvivalMode();
            }
        }        
    }

    /// <summary>
    /// Works out where the character page is being opened from, records that in the open type and
    /// m_FromPage, closes every other content panel, and then opens character, weapon (slot 0) and
    /// equipment together. When more than one test below matches, the later test overwrites the
    /// earlier value.
    /// </summary>
    public void Open_CharacterSelectOpen()
    {
        if (Panel_Main_Weapon_Select.activeSelf == true)
        {
            Panel_Main_Weapon_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Weapon_Select.SetActive(false);
        }

        // The map's sub-page decides the origin. The act list gives type 1. The defence, survival
        // and host lists give types 6, 7 and 8, each with an INNER variant when the inner mission
        // panel is open. Any other state counts as a mission list (type 2).
        if (Panel_Main_Map.activeSelf == true)
        {
            // 현재 페이지가 무엇인지.
            if (Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.active)
            {
                SetCharaceterSelectOpenType(1);
                SetFromPage(FromPage.FROM_ACTSELECT_PAGE);
            }
            else if (Panel_Main_Map_Script.m_DefenceMap.activeSelf)
            {
                SetCharaceterSelectOpenType(6);
                if (Panel_Inner_Mission.activeSelf)
                {
                    SetFromPage(FromPage.FROM_INNER_DEFFENCE);
                }
                else
                {
                    SetFromPage(FromPage.FROM_DEFENCESELECT_PAGE);
                }
            }
            else if (Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.activeSelf)
            {
                SetCharaceterSelectOpenType(7);
                if (Panel_Inner_Mission.activeSelf)
                {
                    SetFromPage(FromPage.FROM_INNER_SURVIVAL);
                }
                else
                {
                    SetFromPage(FromPage.FROM_SURVIVALSELECT_PAGE);
                }
            }
            else if (Panel_Main_Map_Script.m_Host.m_WholeHostContaiObj.activeSelf)
            {
                SetCharaceterSelectOpenType(8);
                if (Panel_Inner_Mission.activeSelf)
                {
                    SetFromPage(FromPage.FROM_INNER_HOST);
                }
                else
                {
                    SetFromPage(FromPage.FROM_HOSTSELECT_PAGE);
                }
            }
            else
            {
                if (Panel_Inner_Mission.activeSelf)
                {
                    SetFromPage(FromPage.FROM_INNER_MISSION);
                }
                else
                {
                    SetFromPage(FromPage.FROM_MISSIONSELECT_PAGE);
                }
                SetCharaceterSelectOpenType(2);
            }
            

            Panel_Main_Map.GetComponent<UIEventHandler>().Close();
            Panel_Main_Map.SetActive(false);

            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(false);
        }

        // An active Main_Inner_Mission child overwrites the type chosen above with 3.
        // OnCloseButton then re-shows the detail panel instead of the map list.
        if (transform.FindChild("Main_Inner_Mission").gameObject.active)
        {
            SetCharaceterSelectOpenType(3);

            transform.FindChild("Main_Inner_Mission").gameObject.SetActive(false);
        }

        if (Panel_Main_Item.activeSelf == true)
        {
            Panel_Main_Item.GetComponent<UIEventHandler>().Close();
            Panel_Main_Item.SetActive(false);
        }

        // Coming from adventure overwrites the origin with type 5 and FROM_ADVENTURE_PAGE. At this
        // point the adventure panel is closed, so the second adventure check further down finds it
        // inactive.
        if (Panel_Main_Adventure.activeSelf == true)
        {
            SetFromPage(FromPage.FROM_ADVENTURE_PAGE);
            Panel_Main_Adventure.GetComponent<UIEventHandler>().Close();
            Panel_Main_Adventure.SetActive(false);
            SetCharaceterSelectOpenType(5);
        }

        if (Panel_Main_Equipment_Select.activeSelf == true)
        {
            Panel_Main_Equipment_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Equipment_Select.SetActive(false);
        }

        if (Panel_Main_Arcane.activeSelf == true)
        {
            Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
            Panel_Main_Arcane.SetActive(false);
        }

        // The middle panel is opened only if it is hidden, which avoids calling its Open twice.
        if (Panel_Main_Middle.activeSelf == false)
        {
            Panel_Main_Middle.SetActive(true);
            Panel_Main_Middle.GetComponent<UIEventHandler>().Open();
        }

        if (Panel_Main_PVP.activeSelf == true)
        {
            Panel_Main_PVP.GetComponent<UIEventHandler>().Close();
            Panel_Main_PVP.SetActive(false);
        }

        if (Panel_Main_Adventure.activeSelf == true)
        {
            Panel_Main_Adventure.GetComponent<UIEventHandler>().Close();
            Panel_Main_Adventure.SetActive(false);
        }

        // The weapon-select component on the character page is reset to slot 0 on every entry. The
        // top bar enters state 1 and the bottom menu list is disabled until a close restores them.
        Panel_Main_Character_Select.SetActive(true);
        Panel_Main_Character_Select.GetComponent<UIEventHandler>().Open();
        Panel_Main_Character_Select.SetActive(true);
        Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().SetCurrentSlotNo(0);
        Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().Open();
        Panel_Main_Equipment_Select.SetActive(true);
        Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().Open();
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(1);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(2);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
    }

    /// <summary>
    /// Opens only the equipment page after closing the weapon, map, item, character, survival, PVP
    /// and arcane panels. It sets no open type and no FromPage, so OnCloseButton returns from it
    /// through the generic equipment block.
    /// </summary>
    public void On_SelectEquipment()
    {
        if (Panel_Main_Weapon_Select.activeSelf == true)
        {
            Panel_Main_Weapon_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Weapon_Select.SetActive(false);
        }

        if (Panel_Main_Map.activeSelf == true)
        {
            Panel_Main_Map.GetComponent<UIEventHandler>().Close();
            Panel_Main_Map.SetActive(false);

            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(false);
        }

        if (Panel_Main_Item.activeSelf == true)
        {
            Panel_Main_Item.GetComponent<UIEventHandler>().Close();
            Panel_Main_Item.SetActive(false);
        }

        if (Panel_Main_Character_Select.activeSelf == true)
        {
            Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Character_Select.SetActive(false);
        }

        if (Panel_Main_Survival.activeSelf == true)
        {
            Panel_Main_Survival.GetComponent<UIEventHandler>().Close();
            Panel_Main_Survival.SetActive(false);
        }

        if (Panel_Main_Middle.activeSelf == false)
        {
            Panel_Main_Middle.SetActive(true);
            Panel_Main_Middle.GetComponent<UIEventHandler>().Open();
        }

        if (Panel_Main_PVP.activeSelf == true)
        {
            Panel_Main_PVP.GetComponent<UIEventHandler>().Close();
            Panel_Main_PVP.SetActive(false);
        }

        if(Panel_Main_Arcane.activeSelf == true)
        {
            Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
            Panel_Main_Arcane.SetActive(false);
        }

        Panel_Main_Equipment_Select.SetActive(true);
        Panel_Main_Equipment_Select.GetComponent<UIEventHandler>().Open();
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(1);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(2);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
    }

    /// <summary>
    /// Opens weapon select for the given slot after closing the other content panels. If weapon
    /// select is already showing, it only switches the weapon type and returns, so none of the
    /// panel state changes.
    /// </summary>
    public void Open_WeaponPopupOpen(int WeaponSlotNo)
    {

        // activeInHierarchy also requires every parent to be active, unlike the activeSelf tests
        // used everywhere else in this class.
        if(Panel_Main_Weapon_Select.activeInHierarchy == true)
        {
            Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().ChangeWeaponType(WeaponSlotNo);
            return;
        }

        if (Panel_Main_Character_Select.activeSelf == true)
        {
            Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Character_Select.SetActive(false);
        }

        if (Panel_Main_Arcane.activeSelf == true)
        {
            Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
            Panel_Main_Arcane.SetActive(false);
        }

        if (Panel_Main_Map.activeSelf == true)
        {
            Panel_Main_Map.GetComponent<UIEventHandler>().Close();
            Panel_Main_Map.SetActive(false);

            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(false);
        }

        if (Panel_Main_Item.activeSelf == true)
        {
            Panel_Main_Item.GetComponent<UIEventHandler>().Close();
            Panel_Main_Item.SetActive(false);
        }

        if (Panel_Main_Equipment_Select.activeSelf == true)
        {
            Panel_Main_Equipment_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Equipment_Select.SetActive(false);
        }

        if (Panel_Main_Survival.activeSelf == true)
        {
            Panel_Main_Survival.GetComponent<UIEventHandler>().Close();
            Panel_Main_Survival.SetActive(false);
        }

        if (Panel_Main_Middle.activeSelf == false)
        {
            Panel_Main_Middle.SetActive(true);
            Panel_Main_Middle.GetComponent<UIEventHandler>().Open();
        }

        if (Panel_Main_PVP.activeSelf == true)
        {
            Panel_Main_PVP.GetComponent<UIEventHandler>().Close();
            Panel_Main_PVP.SetActive(false);
        }

        Panel_Main_Weapon_Select.SetActive(true);
        Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().SetCurrentSlotNo(WeaponSlotNo);
        Panel_Main_Weapon_Select.GetComponent<UIEventHandler>().Open();
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(1);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(2);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
    }

    /// <summary>
    /// A guided variant of Open_WeaponPopupOpen. It always closes the character page, and the slot
    /// comes from the guide's base weapon instead of a parameter.
    /// </summary>
    public void Open_WeaponPopupOpenForGuide()
    {
        Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
        Panel_Main_Character_Select.SetActive(false);

        if (Panel_Main_Map.activeSelf == true)
        {
            Panel_Main_Map.GetComponent<UIEventHandler>().Close();
            Panel_Main_Map.SetActive(false);

            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(false);
        }

        if (Panel_Main_Arcane.activeSelf == true)
        {
            Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
            Panel_Main_Arcane.SetActive(false);
        }

        if (Panel_Main_Item.activeSelf == true)
        {
            Panel_Main_Item.GetComponent<UIEventHandler>().Close();
            Panel_Main_Item.SetActive(false);
        }

        if (Panel_Main_Middle.activeSelf == false)
        {
            Panel_Main_Middle.SetActive(true);
            Panel_Main_Middle.GetComponent<UIEventHandler>().Open();
        }

        Panel_Main_Weapon_Select.SetActive(true);
        // Finds the guide base weapon's index, maps it to the weapon slot that holds it, and opens
        // the list on that slot.
        Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().SetCurrentSlotNo(DataManager.Instance().m_MyWeaponList.GetWeaponSlotByWeaponIndex(DataManager.Instance().m_MyWeaponList.GetGuideBaseWeaponInfo().WeaponIndex));
        Panel_Main_Weapon_Select.GetComponent<UIEventHandler>().Open();
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(1);
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(2);
    }

    public void StopGetCollectGoldAnim(int ActNum)
    {
        Panel_Main_Map.GetComponent<UIEHMainWorldMap>().StopGetCollectGoldAnim(ActNum);
    }

    /// <summary>
    /// An act number of 0 means no act is selected, so nothing happens. Otherwise, if that act's
    /// mission map is showing, the view returns to the act map and the lobby extras come back:
    /// account info, main-lobby flag, events, AD and package button.
    /// </summary>
    public void OnCLoseMissionMap()
    {
        int ActNum = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetActNum();

        if (ActNum == 0)
            return;

        // The child name is built from the act number. For example, act 2 looks up "MissionMap2".
        // A missing child makes FindChild return null and .gameObject throw.
        if (Panel_Main_Map.transform.FindChild("MissionMap" + ActNum).gameObject.activeSelf)
        {
            Panel_Main_Map.transform.FindChild("MissionMap" + ActNum).gameObject.SetActive(false);
            Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(true);

            Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.gameObject.SetActive(true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
            ObjectManagerScript.EventManagerScript.SetVisibleEvent();
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetADEnableByIsReadyAD();
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(true);
        }

        

    }

    /// <summary>
    /// The back action steps out one layer. The blocks below run in order and most do not return,
    /// so one call can act on several panels, for example closing the mission detail and then the
    /// item panel. The map's defence, survival and host branches return early, and so does the
    /// arcane-to-PVP case. IsButton only controls whether the start popup may appear when leaving a
    /// mission list.
    /// </summary>
    public void OnCloseButton(bool IsButton = false)
    {
        
        // 리더보드 닫아주기
        if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.activeSelf == true && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.activeSelf == false)
        {
            // This runs only while the survival list is showing without the inner mission panel on
            // top of it.
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.UI_BottomMenu.transform.Find("leaderboards_icon").gameObject.SetActive(false);
        }

        // For a mode list (defence, survival or host), the first back step closes the inner
        // mission panel if it is open; otherwise it leaves the list for the adventure page. Either
        // way the method returns here. For any other map state, it looks for an open mission list
        // to close.
        if(Panel_Main_Map.activeSelf == true)
        {          
            if(Panel_Main_Map_Script.m_DefenceMap.activeSelf == true)
            {
                if(Panel_Inner_Mission.activeSelf == true)
                {
                    Panel_Inner_Mission.gameObject.SetActive(false);
                    Panel_Inner_Mission.GetComponent<UIEventHandler>().Close();
                    // After the inner panel is closed, the defence list's title_Line is shown
                    // again.
                    Panel_Main_Map_Script.m_DefenceMap.transform.FindChild("title_Line").gameObject.SetActive(true);
                }
                else
                {
                    Panel_Main_Map_Script.m_WorldMapInfoList[Panel_Main_Map_Script.GetWorldNum() - 1].m_WholeActContainObj.SetActive(true);
                    Panel_Main_Map_Script.m_DefenceMap.SetActive(false);
                    Panel_Main_Map.gameObject.SetActive(false);
                    Panel_Main_Map.GetComponent<UIEventHandler>().Close();

                    // Leaving a mode list goes to the adventure page, not the act map, and
                    // refreshes the host remaining time shown there.
                    Open_AdventureOpen();
                    Panel_Main_Adventure_Script.UpdateHostReaminTime();
                }
                return;
            }
            else if(Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.activeSelf == true)
            {
                if (Panel_Inner_Mission.activeSelf == true)
                {
                    Panel_Inner_Mission.gameObject.SetActive(false);
                    Panel_Inner_Mission.GetComponent<UIEventHandler>().Close();
                    Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line").gameObject.SetActive(true);

                    // The survival list is reset after its detail panel closes. The host branch
                    // below does the same with the dungeon mode.
                    Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
                }
                else
                {
                    Panel_Main_Map_Script.m_WorldMapInfoList[Panel_Main_Map_Script.GetWorldNum() - 1].m_WholeActContainObj.SetActive(true);
                    Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.SetActive(false);
                    Panel_Main_Map.gameObject.SetActive(false);
                    Panel_Main_Map.GetComponent<UIEventHandler>().Close();

                    Open_AdventureOpen();
					Panel_Main_Adventure_Script.UpdateHostReaminTime();
                }
                return;
            }
            else if (Panel_Main_Map_Script.m_Host.m_WholeHostContaiObj.activeSelf == true)
            {
                if (Panel_Inner_Mission.activeSelf == true)
                {
                    Panel_Inner_Mission.gameObject.SetActive(false);
                    Panel_Inner_Mission.GetComponent<UIEventHandler>().Close();
                    Panel_Main_Map_Script.m_Host.m_WholeHostContaiObj.transform.FindChild("title_Line").gameObject.SetActive(true);

                    Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);
                }
                else
                {
                    Panel_Main_Map_Script.m_WorldMapInfoList[Panel_Main_Map_Script.GetWorldNum() - 1].m_WholeActContainObj.SetActive(true);
                    Panel_Main_Map_Script.m_Host.m_WholeHostContaiObj.SetActive(false);
                    Panel_Main_Map.gameObject.SetActive(false);
                    Panel_Main_Map.GetComponent<UIEventHandler>().Close();


                    Open_AdventureOpen();
					Panel_Main_Adventure_Script.UpdateHostReaminTime();

				}
                return;                
            }

            // Searches every world and act for an open mission container. Null world or act
            // entries are skipped.
            for (int i = 0; i < Panel_Main_Map_Script.m_WorldMapInfoList.Length; ++i )
            {
                if(Panel_Main_Map_Script.m_WorldMapInfoList[i] != null)
                {
                    for (int j = 0; j < Panel_Main_Map_Script.m_WorldMapInfoList[i].m_ActInfoList.Length; ++j )
                    {
                        if(Panel_Main_Map_Script.m_WorldMapInfoList[i].m_ActInfoList[j] != null)
                        {
                            // While the Main_Inner_Mission child is active this test fails for
                            // every act, so the mission list stays open and the inner-mission
                            // block below handles this call instead.
                            if(transform.FindChild("Main_Inner_Mission").gameObject.activeSelf == false)
                            {
                                if (Panel_Main_Map_Script.m_WorldMapInfoList[i].m_ActInfoList[j].m_WholeMissionContainObj.activeSelf == true)
                                {
                                    Panel_Main_Map_Script.m_WorldMapInfoList[i].m_ActInfoList[j].m_WholeMissionContainObj.SetActive(false);
                                    Panel_Main_Map_Script.m_WorldMapInfoList[i].m_WholeActContainObj.gameObject.SetActive(true);

                                    Panel_Main_Top_Script.UI_AccountInfo.gameObject.SetActive(true);
                                    Panel_Main_Map_Script.SetIsMainRobby(true);
                                    ObjectManagerScript.EventManagerScript.SetVisibleEvent();
                                    Panel_Main_Top_Script.SetCloseButtonState(false);
                                    Panel_Main_Bottom_Script.SetADEnableByIsReadyAD();
                                    Panel_Main_Bottom_Script.SetPackageButton(true);
                                    Panel_Main_Bottom_Script.SetModeSelectButton(true);
                                    Panel_Main_Map_Script.SetActArrow(true);

                                    // The start button container is turned back on if an earlier
                                    // page hid it.
                                    if (Panel_Main_Bottom.transform.FindChild("Main_StartButton/StartButton").gameObject.activeSelf == false)
                                    {
                                        Panel_Main_Bottom.transform.FindChild("Main_StartButton/StartButton").gameObject.SetActive(true);
                                    }


                                    // The start popup is shown only for a real button press and
                                    // only if the loading handler has not shown it yet.
                                    if (IsButton == true && ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.m_ShowStartPopup == false)
                                        ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.ShowStartPopup();

                                    // break leaves only the act loop. The world loop keeps running
                                    // over the remaining worlds.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Closes the mission detail panel. Which page it returns to depends on the current game
        // mode, and in every case the detail's in-game item selection is reverted first.
        if(transform.FindChild("Main_Inner_Mission").gameObject.activeSelf == true)
        {
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
            {
                // Dungeon mode returns straight to the act map and hides the mission and PVP start
                // buttons.
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().RevertInGameItem();
                transform.FindChild("Main_Inner_Mission").gameObject.SetActive(false);
                Panel_Main_Map.transform.FindChild("MissionMap1").gameObject.SetActive(false);
                Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(true);

                Panel_Main_Bottom.transform.Find("Main_StartButton/StartButton/Button_Mission01").gameObject.SetActive(false);
                Panel_Main_Bottom.transform.Find("Main_StartButton/StartButton/Button_PVP").gameObject.SetActive(false);

                Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetADEnableByIsReadyAD();
                Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);
                Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
                ObjectManagerScript.EventManagerScript.SetVisibleEvent();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);
            }
            else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
            {
                Panel_Main_Map.gameObject.SetActive(true);
                Panel_Main_Map.transform.FindChild("MissionMap1").gameObject.SetActive(false);
                Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(false);

                // Survival open type 0 returns to the act map and 1 returns to MissionMap1. With
                // any other value both stay hidden.
                if (Panel_Main_Bottom.GetComponent<UIEHMainBottom>().GetSurvivorOpenType() == 0)
                {
                    Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(true);
                }
                else if(Panel_Main_Bottom.GetComponent<UIEHMainBottom>().GetSurvivorOpenType() == 1)
                {
                    Panel_Main_Map.transform.FindChild("MissionMap1").gameObject.SetActive(true);
                }

                Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().RevertInGameItem();
                transform.FindChild("Main_Inner_Mission").gameObject.SetActive(false);
                Panel_Main_Bottom.transform.Find("Main_StartButton/StartButton/Button_Mission01").gameObject.SetActive(false);
                Panel_Main_Bottom.transform.Find("Main_StartButton/StartButton/Button_PVP").gameObject.SetActive(false);

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetADEnableByIsReadyAD();
                Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);
                Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
                ObjectManagerScript.EventManagerScript.SetVisibleEvent();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);
                Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
            }
            else
            {
                // Mission and the remaining modes: the detail closes back to the mission list, the
                // collect-gold animation for the act stops and the game mode is reset to NONE.
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().RevertInGameItem();
                transform.FindChild("Main_Inner_Mission").gameObject.SetActive(false);
                int tempActNum = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetActNum();
                StopGetCollectGoldAnim(tempActNum);
                DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_NONE;

                // World and act numbers are 1-based. For example, world 1, act 3 indexes [0] and
                // [2]. The list's title_Line is shown again and the mission map is reset.
                int worldNum = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetWorldNum();
                int actNum = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetActNum();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line").gameObject.SetActive(true);

                Panel_Main_Map_Script.ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);
            }
        }

        // Leaving the item panel also closes the survival panel. The view returns to map plus
        // middle, water events are turned back on and the close label goes back to 0.
        if (Panel_Main_Item.activeSelf == true)
        {
            Panel_Main_Item.GetComponent<UIEventHandler>().Close();
            Panel_Main_Survival.GetComponent<UIEventHandler>().Close();
            Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
            Panel_Main_Item.SetActive(false);
            Panel_Main_Survival.SetActive(false);
            Panel_Main_Map.SetActive(true);
            Panel_Main_Middle.SetActive(true);
            Panel_Main_Middle.GetComponent<UIEventHandler>().Open();
            Panel_Main_Map.GetComponent<UIEventHandler>().Open();
            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(true);
            Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(0);
        }

        if(Panel_Main_Arcane.activeSelf == true)
        {
            // The grant sub-page closes first and the arcane page re-inits, so a second back press
            // is needed to leave arcane.
            if(Panel_Main_Arcane.GetComponent<UIEHMainArcane>().GetArcaneGrantPage() == true)
            {
                Panel_Main_Arcane.GetComponent<UIEHMainArcane>().CloseArcaneGrantPage();
                Panel_Main_Arcane.GetComponent<UIEHMainArcane>().SetIsArcaneGrantPage(false);
                Panel_Main_Arcane.GetComponent<UIEHMainArcane>().InitInfo();
            }
            else
            {
                // Returns to the page JoinGunArcanePage recorded: 1 for the map, 2 for the
                // character page, 3 for survival, 4 for PVP.
                if(m_ArcaneSelectOpenType == 1)
                {
                    Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
                    Panel_Main_Arcane.SetActive(false);

                    Panel_Main_Map.SetActive(true);
                    Panel_Main_Map.GetComponent<UIEventHandler>().Open();

                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetADEnableByIsReadyAD();
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
                    ObjectManagerScript.EventManagerScript.SetVisibleEvent();
                    SetTutorialMarkVisible_Top(true);
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);
                }
                else if(m_ArcaneSelectOpenType == 2)
                {
                    Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
                    Panel_Main_Arcane.SetActive(false);

                    Panel_Main_Character_Select.SetActive(true);
                    Panel_Main_Character_Select.GetComponent<UIEventHandler>().Open();
                }
                else if(m_ArcaneSelectOpenType == 3)
                {
                    Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
                    Panel_Main_Arcane.SetActive(false);

                    Panel_Main_Survival.SetActive(true);
                    Panel_Main_Survival.GetComponent<UIEventHandler>().Open();
                }
                else if(m_ArcaneSelectOpenType == 4)
                {
                    Panel_Main_Arcane.GetComponent<UIEventHandler>().Close();
                    Panel_Main_Arcane.SetActive(false);

                    Panel_Main_PVP.SetActive(true);
                    Panel_Main_PVP.GetComponent<UIEventHandler>().Open();
                    // Returns so that the PVP panel reopened just above is not handled again by
                    // the PVP block further down.
                    return;
                }
            }
        }

        // Back from adventure always goes to the map. Game mode is reset to NONE, and the
        // mode-select button, the act arrows and the start button container are restored.
        if(Panel_Main_Adventure.activeSelf == true)
        {
            Panel_Main_Adventure.GetComponent<UIEventHandler>().Close();
            Panel_Main_Adventure.SetActive(false);

            Panel_Main_Map.GetComponent<UIEventHandler>().Open();
            Panel_Main_Map.SetActive(true);

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetADEnableByIsReadyAD();
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.SetModeSelectButton(true);
            Panel_Main_Map_Script.SetActArrow(true);
            DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_NONE;

            if (Panel_Main_Bottom.transform.FindChild("Main_StartButton/StartButton").gameObject.activeSelf == false)
            {
                Panel_Main_Bottom.transform.FindChild("Main_StartButton/StartButton").gameObject.SetActive(true);
            }

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
            ObjectManagerScript.EventManagerScript.SetVisibleEvent();

        }

        // Leaving the character page clears the "new" markers of whichever inventory tab is
        // showing, weapon or equipment, and refreshes the menu's new-alarm. It then returns to the
        // page recorded in m_CharacterSelectOpenType.
        if (Panel_Main_Character_Select.activeSelf == true)
        {
            // m_DataManager is checked for null before the tab's state is read. If it is null, the
            // new markers are left in place.
            if (m_DataManager != null
                && Panel_Main_Character_Select.transform.Find("Rightside_Inventory/Swap_Buttons/WeaponButton/Weapon_On").gameObject.activeSelf)
            {
                m_DataManager.m_MyWeaponList.ClearNew();
            }

            if (m_DataManager != null
                && Panel_Main_Character_Select.transform.Find("Rightside_Inventory/Swap_Buttons/EquipButton/Equips_On").gameObject.activeSelf)
            {
                m_DataManager.m_MyEquipmentList.ClearNew();
            }

            Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetCharacterPageNewAlarm();

            Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SelectReset();
            Panel_Main_Character_Select.SetActive(false);
            Panel_Main_Map.SetActive(true);
            Panel_Main_Top.SetActive(true);

            // Open types 0 and 1 return to the act map with the lobby extras restored and the
            // mission map and detail panel hidden.
            if (m_CharacterSelectOpenType <= 1)
            {
                Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(true);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
                ObjectManagerScript.EventManagerScript.SetVisibleEvent();
                SetTutorialMarkVisible_Top(true);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetADEnableByIsReadyAD();
                Panel_Main_Map.transform.FindChild("MissionMap1").gameObject.SetActive(false);
                transform.FindChild("Main_Inner_Mission").gameObject.SetActive(false);
            }
            else if (m_CharacterSelectOpenType == 2)
            {
                // Type 2 returns to the mission list of the current act, with lobby extras hidden
                // and the act's collect-gold animation stopped.
                Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(false);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);
                ObjectManagerScript.EventManagerScript.SetInvisibleEvent();
                SetTutorialMarkVisible_Top(false);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);
                // The child name uses the map's current act number. For example, act 1 gives
                // "MissionMap1".
                Panel_Main_Map.transform.FindChild("MissionMap" + Panel_Main_Map_Script.GetActNum()).gameObject.SetActive(true);
                int tempActNum = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetActNum();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.StopGetCollectGoldAnim(tempActNum);
                transform.FindChild("Main_Inner_Mission").gameObject.SetActive(false);
            }
            else if (m_CharacterSelectOpenType == 3)
            {
                Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.SetActive(false);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);
                ObjectManagerScript.EventManagerScript.SetInvisibleEvent();
                SetTutorialMarkVisible_Top(false);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);

                // Type 3 re-shows the mission detail panel. The detail check further down then
                // sees it active and refreshes it.
                transform.FindChild("Main_Inner_Mission").gameObject.SetActive(true);
                Panel_Main_Bottom_Script.SetEnableBottomMenuList(true);
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
                {
                    Panel_Main_Map_Script.UpdateHostReaminTime();
                }
            }
            else if (m_CharacterSelectOpenType == 4)
            {
                // Reset before anything else, so a later close from this page does not reopen the
                // game-start popup again.
                m_CharacterSelectOpenType = 0;
                Panel_Main_Character_Select.SetActive(false);
                Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
                Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().Close();
                Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().Close();
                Panel_Main_Equipment_Select.SetActive(false);
                Panel_Main_Top_Script.SetState(0);

                Panel_Main_Bottom_Script.SetEnableBottomMenuList(true);
                Panel_Main_Top_Script.EnableWaterEvent(false);
                Panel_Main_Map_Script.Open();
                Panel_Main_Map.SetActive(true);

                // Reopens the game-start popup that matches the current mode. Mission and defence
                // modes pass the saved detail index; survival and dungeon modes take none.
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
                {
                    Panel_Main_Map_Script.AutoOpenGameStartPopup(m_CharacterPageOpenFromGameStart_MissionDetailIndex);
                }
                else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                {
                    Panel_Main_Map_Script.AutoOpenGameStartPopup_Defence(m_CharacterPageOpenFromGameStart_MissionDetailIndex);
                }
                else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
                {
                    Panel_Main_Map_Script.AutoOpenGameStartPopup_Survival();
                }
                else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
                {
                    Panel_Main_Map_Script.AutoOpenGameStartPopup_Host();
                }

                m_CharacterPageOpenFromGameStart_MissionDetailIndex = 0;

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);

            }
            else if (m_CharacterSelectOpenType == 5)
            {
                // Type 5 goes back to the adventure page and refreshes its host remaining time.
                Open_AdventureOpen();
                Panel_Main_Adventure_Script.UpdateHostReaminTime();
            }
            else if(m_CharacterSelectOpenType == 6)
            {
                // Types 6, 7 and 8 close the character, weapon and equipment pages, then rebuild
                // the defence, survival or host list through the matching Change*WorldMap method.
                Panel_Main_Character_Select.SetActive(false);
                Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
                Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().Close();
                Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().Close();
                Panel_Main_Equipment_Select.SetActive(false);

                ChangeDefenceWorldMap();
            }
            else if( m_CharacterSelectOpenType == 7)
            {
                Panel_Main_Character_Select.SetActive(false);
                Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
                Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().Close();
                Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().Close();
                Panel_Main_Equipment_Select.SetActive(false);

                ChangeSurvivalWorldMap();
            }
            else if(m_CharacterSelectOpenType == 8)
            {
                Panel_Main_Character_Select.SetActive(false);
                Panel_Main_Character_Select.GetComponent<UIEventHandler>().Close();
                Panel_Main_Character_Select.GetComponent<UIEHMainWeaponSelect>().Close();
                Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().Close();
                Panel_Main_Equipment_Select.SetActive(false);
                ChangeHostWorldMap();
                Panel_Main_Map_Script.UpdateHostReaminTime();
            }

            // Runs for every open type, after the branch above has chosen the view.
            Panel_Main_Map.GetComponent<UIEventHandler>().Open();

            // Mission Detail 체크
            if(transform.FindChild("Main_Inner_Mission").gameObject.activeSelf == true)
            {
                // With the detail panel open, survival and PVP modes skip the refresh. Other modes
                // hide the package button (defence and dungeon) or enable the bottom menu, then
                // call NewSetting. CheckPossibleGameStart runs for every mode.
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
                {
                }
                else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                { 
                    
                }
                else
                {
                    if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE
                                || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
                    {
                        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
                    }
                    else
                    {
                        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
                    }

                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().NewSetting();
                }

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().CheckPossibleGameStart();
            }
            else
            {
                // Without the detail panel, the close label is reset to 0 and the bottom menu is
                // enabled. Returns to adventure or a mode list (types 5 to 8) keep the package
                // button hidden.
                Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(0);
                Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);

                if (m_CharacterSelectOpenType == 5
                    || m_CharacterSelectOpenType == 6 
                    || m_CharacterSelectOpenType == 7 
                    || m_CharacterSelectOpenType == 8)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
                }
            }

            Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(0);
            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(true);
        }

        // Equipment and weapon pages opened on their own return straight to the map with the top
        // bar in state 0, water events enabled and close label 0. Each also resets the selection
        // in the middle info panel.
        if (Panel_Main_Equipment_Select.activeSelf == true)
        {
            Panel_Main_Equipment_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SelectReset();
            Panel_Main_Equipment_Select.SetActive(false);
            Panel_Main_Map.SetActive(true);
            Panel_Main_Top.SetActive(true);
            Panel_Main_Map.GetComponent<UIEventHandler>().Open();
            Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(0);
            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(true);
            Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(0);
        }

        if (Panel_Main_Weapon_Select.activeSelf == true)
        {
            Panel_Main_Weapon_Select.GetComponent<UIEventHandler>().Close();
            Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SelectReset();
            Panel_Main_Weapon_Select.SetActive(false);
            Panel_Main_Map.SetActive(true);
            Panel_Main_Top.SetActive(true);
            Panel_Main_Map.GetComponent<UIEventHandler>().Open();
            Panel_Main_Top.GetComponent<UIEHMainTop>().SetState(0);
            Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(true);
            Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(0);
        }

        // Page 0 of PVP is its main page, and back from there returns to the map. From any other
        // PVP page, back goes to PVP's main page and keeps the bottom menu disabled.
        if(Panel_Main_PVP.activeSelf == true)
        {
            if (Panel_Main_PVP.GetComponent<UIEHMainPVP>().GetPage() == 0)
            {
                Panel_Main_PVP.GetComponent<UIEventHandler>().Close();
                Panel_Main_PVP.SetActive(false);
                Panel_Main_Map.SetActive(true);
                Panel_Main_Middle.SetActive(true);
                Panel_Main_Middle.GetComponent<UIEventHandler>().Open();
                Panel_Main_Map.GetComponent<UIEventHandler>().Open();
                Panel_Main_Top.GetComponent<UIEHMainTop>().EnableWaterEvent(true);
                Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(0);
                Panel_Main_Top.GetComponent<UIEHMainTop>().SetShowPVPTicket(false);
                Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
            }
            else
            {
                Panel_Main_PVP.GetComponent<UIEHMainPVP>().GoMainPage();
                Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
            }

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_StartMission.gameObject.SetActive(false);
        }

        
         
        // Clears a mission, survival, defence or dungeon game mode once neither the character page
        // nor the mission detail object is showing, so the next entry starts from GAME_MODE_NONE.
        // PVP mode is not cleared here.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION
            || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL
            || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE
            || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            if (m_EventHandlerMain.Panel_Main_Character_Select.activeSelf == false
                && m_EventHandlerMain.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.gameObject.activeSelf == false)
            {
                DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_NONE;
            }
        }
        
    }

    /// <summary>
    /// Forwards the value to the top bar. SetWater and SetHeart below work the same way.
    /// </summary>
    public void SetPoint(int Point)
    {
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetPoint(Point);
    }

    public void SetWater(int Water)
    {
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetWater(Water);
    }

    public void SetHeart(int Heart)
    {
        Panel_Main_Top.GetComponent<UIEHMainTop>().SetHeart(Heart);
    }

    /// <summary>
    /// After weapon data changes, it redraws the middle info, the weapon list if that page is open,
    /// and the menu's new-alarm.
    /// </summary>
    public void WeaponRefresh()
    {
        WeaponMiddleRefresh();

        if (Panel_Main_Weapon_Select.activeSelf == true)
        {
            Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshList();
        }

        Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetCharacterPageNewAlarm();
    }

    public void WeaponMiddleRefresh()
    {
        if (Panel_Main_Middle.activeSelf == true)
        {
            // The middle info is redrawn for the current character's type, and only while the
            // middle panel is visible.
            Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SetWeaponMiddleInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
        }
    }

    /// <summary>
    /// The equipment counterpart of WeaponRefresh: it redraws the middle info, the equipment list
    /// if that page is open, and the menu's new-alarm.
    /// </summary>
    public void EquipRefresh()
    {
        EquipnMiddleRefresh();

        if (Panel_Main_Equipment_Select.activeSelf == true)
        {
            Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().RefreshList();
        }

        Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetCharacterPageNewAlarm();
    }

    public void EquipnMiddleRefresh()
    {
        if (Panel_Main_Middle.activeSelf == true)
        {
            Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SetEquipMiddleInfo();
        }
    }

    /// <summary>
    /// Game start requests are handled by the bottom panel.
    /// </summary>
    public void Request_GameStart()
    {
        Panel_Main_Bottom.GetComponent<UIEHMainBottom>().Request_GameStart();
    }

    public void GameStart()
    {
    }

    public void OnLogout()
    {
    }

    /// <summary>
    /// Hides the active panels and records which ones they were, so EndIntro can bring back the
    /// same set. PVP and the inner mission panel are not included. A second call before EndIntro
    /// clears the list, and panels hidden by the first call are then inactive and not recorded
    /// again, so EndIntro would not restore them.
    /// </summary>
    public void StartIntro()
    {
        m_TempUIList.Clear();

        if (Panel_Main_Top.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Top);
            Panel_Main_Top.SetActive(false);
        }

        if (Panel_Main_Bottom.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Bottom);
            Panel_Main_Bottom.SetActive(false);
        }

        if (Panel_Main_Middle.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Middle);
            Panel_Main_Middle.SetActive(false);
        }

        if (Panel_Main_Map.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Map);
            Panel_Main_Map.SetActive(false);
        }

        if (Panel_Main_Item.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Item);
            Panel_Main_Item.SetActive(false);
        }

        if (Panel_Main_Weapon_Select.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Weapon_Select);
            Panel_Main_Weapon_Select.SetActive(false);
        }

        if (Panel_Main_Survival.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Survival);
            Panel_Main_Survival.SetActive(false);
        }

        if (Panel_Main_Character_Select.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Character_Select);
            Panel_Main_Character_Select.SetActive(false);
        }

        if (Panel_Main_Adventure.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Adventure);
            Panel_Main_Adventure.SetActive(false);
        }

        if (Panel_Main_Equipment_Select.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Equipment_Select);
            Panel_Main_Equipment_Select.SetActive(false);
        }

        if (Panel_Main_Arcane.activeSelf == true)
        {
            m_TempUIList.Add(Panel_Main_Arcane);
            Panel_Main_Arcane.SetActive(false);
        }
    }

    /// <summary>
    /// Re-activates only the recorded panels, without calling their Open, then empties the list so
    /// that a repeated EndIntro does nothing.
    /// </summary>
    public void EndIntro()
    {
        for (int i = 0; i < m_TempUIList.Count; i++)
        {
            m_TempUIList[i].SetActive(true);
        }
        
        m_TempUIList.Clear();
    }

    /// <summary>
    /// Hides the page the player came from and records it in m_ArcaneSelectOpenType. If several of
    /// these panels are active, each is hidden and the last match wins, with PVP ranked highest. If
    /// arcane is already open, nothing else happens.
    /// </summary>
    public void JoinGunArcanePage()
    {
        if (Panel_Main_Map.active == true)
        {
            Panel_Main_Map.SetActive(false);
            m_ArcaneSelectOpenType = 1;
        }

        if (Panel_Main_Character_Select.active == true)
        {
            Panel_Main_Character_Select.SetActive(false);
            m_ArcaneSelectOpenType = 2;
        }
        
        if (Panel_Main_Survival.active == true)
        {
            Panel_Main_Survival.SetActive(false);
            m_ArcaneSelectOpenType = 3;
        }
        
        if (Panel_Main_PVP.active == true)
        {
            Panel_Main_PVP.SetActive(false);
            m_ArcaneSelectOpenType = 4;
        }
        
        // The bottom and top bars and the lobby extras are switched to the arcane layout only when
        // arcane is first opened, so repeated calls do not re-run its Open.
        if (Panel_Main_Arcane.active == false)
        {
            Panel_Main_Arcane.SetActive(true);
            Panel_Main_Arcane.GetComponent<UIEventHandler>().Open();

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_StartPVP.SetActive(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_StartPVPReady.SetActive(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);
            ObjectManagerScript.EventManagerScript.SetInvisibleEvent();
            SetTutorialMarkVisible_Top(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);
        }
    
    }


    /// <summary>
    /// Stores the flag and then refreshes every mark. The top version below works the same way.
    /// </summary>
    public void SetTutorialMarkVisible_Bottom(bool bActive)
    {
        TutorialVisible_Bottom = bActive;
        SetTutorialMark();
    }

    public void SetTutorialMarkVisible_Top(bool bActive)
    {
        TutorialVisible_Top = bActive;
        SetTutorialMark();
    }


    /// <summary>
    /// Turns off the six cached marks and the mode-select button's TT02 mark.
    /// </summary>
    public void SetTutorialMark()
    {
        TutorialMark_Contract.SetActive(false);
        TutorialMark_Character.SetActive(false);
        TutorialMark_Stash.SetActive(false);
        TutorialMark_Survival.SetActive(false);
        TutorialMark_Host.SetActive(false);
        TutorialMark_Equipment.SetActive(false);
        Panel_Main_Bottom.transform.Find("Main_StartButton/StartButton/Button_ModeSelect/TT02").gameObject.SetActive(false);       
    }

    /// <summary>
    /// Shows the lamp buff with its time while a lamp is in use, and hides the buff otherwise. The
    /// tooltip is kept hidden each time the buff is shown.
    /// </summary>
    public void SetLampIcon()
    {
        if(m_DataManager.m_MyGameInfo.GetIsUsingLamp() == true)
        {
            double LightTime = m_DataManager.m_MyGameInfo.GetUsingLampStartTime();
            // The value is treated as seconds and shown as HH:MM. For example, 5430 gives 5430 /
            // 3600 = 1 → "01" and (5430 % 3600) / 60 = 30 → "30", so the label reads "01:30".
            // Values of 100 hours or more give three hour digits.
            Panel_Main_Top.transform.Find("Main_Player_info/Buf/Label").GetComponent<UILabel>().text = ((int)(LightTime / 3600)).ToString("D2") + ":" + ((int)((LightTime % 3600) / 60)).ToString("D2");
            Panel_Main_Top.transform.Find("Main_Player_info/Buf").gameObject.SetActive(true);
            Panel_Main_Top.transform.Find("Main_Player_info/Buf/tootltip").gameObject.SetActive(false);
        }
        else
        {
            Panel_Main_Top.transform.Find("Main_Player_info/Buf").gameObject.SetActive(false);
        }        
    }

    public void SetFromPage(FromPage Page)
    {
        m_FromPage = Page;
    }

    /// <summary>
    /// Type is either a menu entry (FRIEND, SHOP or one of the community modes) or a mission detail
    /// index. For the other cases, it first works out the current page, then unwinds to a known
    /// page with OnCloseButton calls, one layer each, and finally opens the requested mode, act or
    /// stage.
    /// </summary>
    public void PageShortcuts(int Type, int DetailType)
    {
        if (Type == (int)EMyCommunityMenu.FRIEND)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_FriendBox();
        }
        else if (Type == (int)EMyCommunityMenu.SHOP)
        {
            // Detail type 1 opens shop page 1. Every other detail type opens page 0.
            if (DetailType == 1)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(1);
            }
            else if (DetailType == 2)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(0);
            }
            else if(DetailType == 3)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(0);
            }
            else
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(0);
            }
        }
        
        else
        {
            // All popups are closed before the page is detected, so the popups are not counted as
            // the current page.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CloseAllPopup();
            
            // When the character page is hidden, m_FromPage is rebuilt from the visible page. When
            // the character page is showing, the value recorded at the time it was opened is kept.
            if (Panel_Main_Character_Select.activeSelf == false)
            {
                if (Panel_Main_Map.activeSelf == true && Panel_Main_Map_Script.m_WorldMapInfoList[0].m_WholeActContainObj.activeSelf)
                {
                    m_FromPage = FromPage.FROM_ACTSELECT_PAGE;
                }
                else if (Panel_Main_Adventure.activeSelf == true)
                {
                    m_FromPage = FromPage.FROM_ADVENTURE_PAGE;
                }
                else
                {
                    // Only world 1's acts are scanned for an open mission list. Any match sets the
                    // mission-list origin, which the checks below can then overwrite.
                    for (int i = 0; i < Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList.Length; ++i)
                    {
                        if (Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj.activeSelf)
                        {
                            m_FromPage = FromPage.FROM_MISSIONSELECT_PAGE;
                            break;
                        }
                    }

                    // Mode lists overwrite the mission-list result, and an open inner panel
                    // overwrites both, so the most specific page wins. If nothing matches, the
                    // previous m_FromPage is kept.
                    if (Panel_Main_Map_Script.m_DefenceMap.activeSelf)
                        m_FromPage = FromPage.FROM_DEFENCESELECT_PAGE;
                    else if (Panel_Main_Map_Script.m_Survival.m_WholeSurvivalContaiObj.activeSelf)
                        m_FromPage = FromPage.FROM_SURVIVALSELECT_PAGE;
                    else if (Panel_Main_Map_Script.m_Host.m_WholeHostContaiObj.activeSelf)
                        m_FromPage = FromPage.FROM_HOSTSELECT_PAGE;

                    if (Panel_Inner_Mission.activeSelf && Panel_Inner_Mission_Script.m_MissionPage.activeSelf)
                    {
                        m_FromPage = FromPage.FROM_INNER_MISSION;
                    }
                    else if (Panel_Inner_Mission.activeSelf && Panel_Inner_Mission_Script.m_HostPage.activeSelf)
                    {
                        m_FromPage = FromPage.FROM_INNER_HOST;
                    }
                    else if (Panel_Inner_Mission.activeSelf && Panel_Inner_Mission_Script.m_DefencePage.activeSelf)
                    {
                        m_FromPage = FromPage.FROM_INNER_DEFFENCE;
                    }
                    else if (Panel_Inner_Mission.activeSelf && Panel_Inner_Mission_Script.m_SurvivalPage.activeSelf)
                    {
                        m_FromPage = FromPage.FROM_INNER_SURVIVAL;
                    }
                }
            }
            else if (Panel_Main_Character_Select.activeSelf == true)
            {
                // The middle panel is closed first. OnCloseButton then leaves the character page
                // through its recorded open type.
                Panel_Main_Middle.GetComponent<UIEventHandler>().Close();
                Panel_Main_Middle.gameObject.SetActive(false);
                OnCloseButton();
            }

            // For the three community modes, how much to unwind depends on the origin. If the
            // player is already on the list for the requested mode, nothing else happens.
            if (Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES || Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE || Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
            {
                // World 1's act list is forced visible and all its mission lists are hidden, then
                // mode select runs from the bottom panel.
                if (m_FromPage == FromPage.FROM_CHARACTER_PAGE)
                {
                    Panel_Main_Map.SetActive(true);
                    Panel_Main_Map.GetComponent<UIEventHandler>().Open();
                    Panel_Main_Map_Script.m_WorldMapInfoList[0].m_WholeActContainObj.SetActive(true);
                    for (int i = 0; i < Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList.Length; ++i)
                    {
                        Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj.SetActive(false);
                    }
                    Panel_Main_Bottom_Script.Auto_ModeSelect(true, Type);
                }
                else if (m_FromPage == FromPage.FROM_GAMESTART_POPUP)
                {
                    if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.activeSelf)
                    {
                        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().ClosePopup();
                    }

                    // Two back steps from the popup's page: the mission detail first, then the
                    // list under it.
                    OnCloseButton();
                    OnCloseButton();

                    if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_MissionPage.activeSelf)
                    {
                        Panel_Main_Bottom_Script.Auto_ModeSelect(true, Type);
                    }
                    else if(Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                    {
                        Panel_Main_Adventure_Script.On_SurvivalMode();
                    }
                    else if(Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                    {
                        Panel_Main_Adventure_Script.On_DefenceMode();
                    }
                    else if(Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
                    {
                        Panel_Main_Adventure_Script.On_HostMode();
                    }

                }
                else if (m_FromPage == FromPage.FROM_ADVENTURE_PAGE)
                {
                    if (Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                    {
                        Panel_Main_Adventure_Script.On_SurvivalMode();
                    }
                    else if (Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                    {
                        Panel_Main_Adventure_Script.On_DefenceMode();
                    }
                    else if (Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
                    {
                        Panel_Main_Adventure_Script.On_HostMode();
                    }

                }
                else if (m_FromPage == FromPage.FROM_ACTSELECT_PAGE)
                {
                    Panel_Main_Bottom_Script.Auto_ModeSelect(true, Type);
                }
                else if (m_FromPage == FromPage.FROM_MISSIONSELECT_PAGE)
                {
                    // One back step closes the mission list to the act map, then mode select runs.
                    OnCloseButton();
                    Panel_Main_Bottom_Script.Auto_ModeSelect(true, Type);
                }
                else if (m_FromPage == FromPage.FROM_SURVIVALSELECT_PAGE)
                {
                    // One back step from the survival list hits OnCloseButton's survival-list
                    // branch, which opens the adventure page. The adventure script can then start
                    // defence or host. The host and defence cases below work the same way.
                    if (Type != (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                    {
                        OnCloseButton();
                        if (Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                        {
                            Panel_Main_Adventure_Script.On_DefenceMode();
                        }
                        else if (Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
                        {
                            Panel_Main_Adventure_Script.On_HostMode();
                        }
                    }
                }
                else if (m_FromPage == FromPage.FROM_HOSTSELECT_PAGE)
                {
                    if (Type != (int)EMyCommunityMenu.COMMUNITY_HOST)
                    {
                        OnCloseButton();
                        if (Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                        {
                            Panel_Main_Adventure_Script.On_DefenceMode();
                        }
                        else if (Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                        {
                            Panel_Main_Adventure_Script.On_SurvivalMode();
                        }
                    }
                }
                else if (m_FromPage == FromPage.FROM_DEFENCESELECT_PAGE)
                {
                    if (Type != (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                    {
                        OnCloseButton();
                        if (Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
                        {
                            Panel_Main_Adventure_Script.On_HostMode();
                        }
                        else if (Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                        {
                            Panel_Main_Adventure_Script.On_SurvivalMode();
                        }
                    }
                }
                else if (m_FromPage == FromPage.FROM_INNER_MISSION)
                {
                    // The first back step closes the detail panel and the second closes the
                    // mission list. Mode select then runs from the act map.
                    OnCloseButton();
                    OnCloseButton();
                    Panel_Main_Bottom_Script.Auto_ModeSelect(true, Type);
                }
                else if (m_FromPage == FromPage.FROM_INNER_SURVIVAL)
                {
                    // With an inner panel open, two back steps are needed to reach the adventure
                    // page: detail to list, then list to adventure. The host and defence cases
                    // below follow the same pattern.
                    if (Type != (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                    {
                        OnCloseButton();
                        OnCloseButton();
                        if (Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
                        {
                            Panel_Main_Adventure_Script.On_HostMode();
                        }
                        else if(Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                        {
                            Panel_Main_Adventure_Script.On_DefenceMode();
                        }
                    }
                }
                else if (m_FromPage == FromPage.FROM_INNER_HOST)
                {
                    if (Type != (int)EMyCommunityMenu.COMMUNITY_HOST)
                    {
                        OnCloseButton();
                        OnCloseButton();
                        if (Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                        {
                            Panel_Main_Adventure_Script.On_SurvivalMode();
                        }
                        else if(Type == (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                        {
                            Panel_Main_Adventure_Script.On_DefenceMode();
                        }
                    }
                }
                else if (m_FromPage == FromPage.FROM_INNER_DEFFENCE)
                {
                    if (Type != (int)EMyCommunityMenu.COMMUNITY_DEFENSE)
                    {
                        OnCloseButton();
                        OnCloseButton();
                        if (Type == (int)EMyCommunityMenu.COMMUNITY_HOST)
                        {
                            Panel_Main_Adventure_Script.On_HostMode();
                        }
                        else if (Type == (int)EMyCommunityMenu.COMMUNITY_SURIVIES)
                        {
                            Panel_Main_Adventure_Script.On_SurvivalMode();
                        }
                    }
                }
            }
            else if (m_FromPage == FromPage.FROM_CHARACTER_PAGE)
            {
                // From here on, Type is a mission detail index. ObjectManagerScript turns it into
                // 1-based world, act, mission and difficulty numbers, and each is reduced by 1 for
                // indexing. For example, world 1, act 2, mission 3 becomes [0], [1], [2].
                Panel_Main_Map.SetActive(true);
                Panel_Main_Map.GetComponent<UIEventHandler>().Open();
                Panel_Main_Map_Script.m_WorldMapInfoList[0].m_WholeActContainObj.SetActive(true);
                for (int i = 0; i < Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList.Length; ++i)
                {
                    Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj.SetActive(false);
                }
                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);
                // Selecting the act through its ActInfo opens the target mission from the act map.
                Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
            }
            else if (m_FromPage == FromPage.FROM_GAMESTART_POPUP)
            {
                if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.activeSelf)
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().ClosePopup();
                }

                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);

                // With the mission page of the inner panel showing, one back step closes the
                // detail. If the target act's list is still open, the stage is picked there
                // directly; otherwise a second step reaches the act map and the act is selected.
                // Without the mission page, three steps unwind to the act map.
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_MissionPage.activeSelf)
                {
                    OnCloseButton();
                    if (Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_WholeMissionContainObj.activeSelf)
                    {
                        Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_MissionInfoList[mapNum - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(DifficultyNum);
                    }
                    else
                    {
                        OnCloseButton();
                        Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
                    }
                }
                else
                {
                    OnCloseButton();
                    OnCloseButton();
                    OnCloseButton();
                    Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
                }
            }
            else if (m_FromPage == FromPage.FROM_ACTSELECT_PAGE)
            {
                // Already on the act map, so the act is selected with no back steps.
                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);
                Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
            }
            else if (m_FromPage == FromPage.FROM_ADVENTURE_PAGE)
            {
                // One back step takes the adventure page to the map, then the act is selected.
                OnCloseButton();
                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);
                Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
            }
            else if (m_FromPage == FromPage.FROM_DEFENCESELECT_PAGE
                || m_FromPage == FromPage.FROM_HOSTSELECT_PAGE
                || m_FromPage == FromPage.FROM_SURVIVALSELECT_PAGE)
            {
                // Two steps: the mode list to adventure, then adventure to the map.
                OnCloseButton();
                OnCloseButton();
                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);
                Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
            }
            else if (m_FromPage == FromPage.FROM_INNER_HOST
                || m_FromPage == FromPage.FROM_INNER_DEFFENCE
                || m_FromPage == FromPage.FROM_INNER_SURVIVAL)
            {
                // Three steps: the detail to the mode list, the list to adventure, and adventure
                // to the map.
                OnCloseButton();
                OnCloseButton();
                OnCloseButton();
                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);
                Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
            }
            else if (m_FromPage == FromPage.FROM_MISSIONSELECT_PAGE)
            {
                // If the target act's mission list is the one open, the stage is picked in place.
                // Otherwise one back step returns to the act map and the act is selected.
                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);
                if (Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_WholeMissionContainObj.activeSelf)
                {
                    Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_MissionInfoList[mapNum - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(DifficultyNum);
                }
                else
                {
                    OnCloseButton();
                    Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
                }
            }
            else if (m_FromPage == FromPage.FROM_INNER_MISSION)
            {
                int worldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(Type);
                int actNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Type);
                int mapNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(Type);
                int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(Type);
                // NowActNum is the act of the mission currently open in the detail panel. If the
                // detail index matches Type exactly, the stage is picked without closing. If only
                // the act matches, one back step is enough; otherwise two steps reach the act map.
                int NowActNum = ObjectManagerScript.GetMissionDetailIndexToActNum(Panel_Inner_Mission_Script.GetSelectMissionDetailIndex());
                if (Panel_Inner_Mission_Script.GetSelectMissionDetailIndex() == Type)
                {
                    Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_MissionInfoList[mapNum - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(DifficultyNum);
                }
                else
                {
                    OnCloseButton();
                    if (actNum == NowActNum)
                    {
                        Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_MissionInfoList[mapNum - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(DifficultyNum);
                    }
                    else
                    {
                        OnCloseButton();
                        Panel_Main_Map_Script.m_WorldMapInfoList[worldNum - 1].m_ActInfoList[actNum - 1].m_ActObj.GetComponent<UIWorldMap_ActInfo>().Auto_SelectAct(Type);
                    }
                }
            }
        }
    }
}
