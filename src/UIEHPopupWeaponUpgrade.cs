/*
 * Runs a popup that lists the player's owned weapons for one CommonDefine.EUpgradeMode and lets
 * the player pick from that list. Depending on the mode, it hands the pick back to another popup
 * or sends a level-upgrade or sell request to the server. The caller sets the mode with SetType
 * and the base weapon with SetBaseWeaponIndex before Open, because Open runs LoadUI, which calls
 * InitInfo to lay out the panels and SetMaterialWeaponInfo to fill the list two weapons per row.
 * SelectWeapon and UnSelectWeapon keep m_SelectWeaponList and, in level mode, the running gold and
 * material totals. A level request is blocked from repeating by m_RequestUpgrade until
 * Process_UpgradeWeaponLevel or RequestTimeOver clears it; a successful reply updates the shared
 * DataManager data, then ShowEffect plays the animation and closes through ClosePopup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIEHPopupWeaponUpgrade : UIEventHandler
{
    /// <summary>
    /// Roots of the popup's sub-panels; every Find and FindChild path in this class is resolved
    /// under one of these or under this object, and Unity returns null when a path does not exist,
    /// so renaming a child in the scene breaks the matching line.
    /// </summary>
    public GameObject UI_WeaponListUpgrade;
    public GameObject UI_DogListUpgrade;
    public GameObject UI_WeaponSort;
    public GameObject UI_SelectWeapon;
    public GameObject UI_BottomInfo;
    public GameObject UI_BG;
    public GameObject UI_Effect;

    /// <summary>
    /// The list item GameObject that holds the single pick in compose and transcend modes, kept so
    /// SelectWeapon can call OnUnSelect on it when the player picks a different weapon;
    /// UnSelectWeapon sets it back to null in those modes.
    /// </summary>
    GameObject m_CurrentSelectItem;

    /// <summary>
    /// Mode chosen by SetType before Open; InitInfo, SetMaterialWeaponInfo, SelectWeapon,
    /// UnSelectWeapon, On_Select and ClosePopup all branch on it.
    /// </summary>
    public CommonDefine.EUpgradeMode m_Type;
    /// <summary>
    /// Category of the base weapon, copied from the owned weapon in SetBaseWeaponInfo; InitInfo
    /// forces it to 0 for compose, sell and transcend. Adding 1 to it gives the EWeaponAwakenType
    /// used to read the held material count.
    /// </summary>
    int m_Category;

    /// <summary>
    /// Owned-weapon record cached by SetBaseWeaponInfo and passed to the awaken price lookups in
    /// SelectWeapon and UnSelectWeapon; it is only replaced when the base lookup succeeds, so a
    /// failed lookup leaves the previous record in place.
    /// </summary>
    MyWeaponList.MYWeaponInfo m_BaseMyWeaponInfo;
    int m_BaseWeaponIndex;
    /// <summary>
    /// WeaponIndex values that passed the current mode's filter, rebuilt from scratch on every
    /// SetMaterialWeaponInfo call; the list panel is filled from this, not straight from
    /// m_MyWeaponList, in every mode except sell.
    /// </summary>
    List<int> m_GetWeaponList = new List<int>();
    /// <summary>
    /// WeaponIndex values the player has picked; this exact list is sent to the server by
    /// RequestUpgradeWeaponLevel and RequestWeaponSell, and its count selects the animation clip in
    /// ShowEffect.
    /// </summary>
    List<int> m_SelectWeaponList = new List<int>();
    /// <summary>
    /// Catalog serial numbers of the picked weapons, filled only by IsSelectWeaponLevelHigher, and
    /// read by ShowEffect to put the right gun sprite into each "gun0N" effect slot.
    /// </summary>
    List<EWeaponName> m_SelectWeaponSNList = new List<EWeaponName>();
    /// <summary>
    /// Grade from the catalog WeaponInfo of the base weapon; used as the product lookup key for the
    /// double-up price and as the threshold in IsSelectWeaponLevelHigher.
    /// </summary>
    int m_BaseWeaponGrade;
    /// <summary>
    /// Grade from the owned-weapon record of the base weapon, returned by GetBaseWeaponGrade; it is
    /// read from a different source than m_BaseWeaponGrade.
    /// </summary>
    int m_BaseGrade;
    /// <summary>
    /// Product code of the matching WEAPON_LEVEL_UPGRADE product, stored when exactly one product
    /// matches in On_Upgrade or On_UpgradeDouble.
    /// </summary>
    int m_ProductCode;


    float m_DefaultGuage;
    float m_AddGuage;

    /// <summary>
    /// Running sums of the gold price and the awaken material for the current picks in level mode;
    /// SelectWeapon adds one step per pick, UnSelectWeapon subtracts one, and InitInfo zeroes price
    /// and material on every open.
    /// </summary>
    int m_TotalPrice;
    int m_TotalExp;
    int m_TotalMaterial;

    /// <summary>
    /// Both start at the base weapon's level in SetBaseWeaponInfo; Process_UpgradeWeaponLevel moves
    /// m_CurrentLevel to the server's new level, so ClosePopup detects a level change by seeing the
    /// two values differ.
    /// </summary>
    int m_UpgradeLevel;
    int m_CurrentLevel;

    /// <summary>
    /// Set by ShowEffect and cleared at the end of ClosePopup; ClosePopup only opens the
    /// level-change gun info after an upgrade effect has played.
    /// </summary>
    bool m_ShowEffect;
    /// <summary>
    /// Blocks a second level-upgrade request while one is outstanding; cleared by
    /// Process_UpgradeWeaponLevel on any result and by RequestTimeOver when the wait times out.
    /// </summary>
    bool m_RequestUpgrade;

    /// <summary>
    /// Price of the WEAPON_LEVEL_UPGRADE product for the base weapon's grade, set only when exactly
    /// one product matches; otherwise it keeps its previous value.
    /// </summary>
    int m_DoubleUpPrice;

    /// <summary>
    /// Mail slot from a weekly level-up reward in the last upgrade reply; a value above 0 makes
    /// ClosePopup open the level-complete popup after a level change.
    /// </summary>
    int m_LvUpReward;

    /// <summary>
    /// Puts the bottom bar, stars and stat labels into a blank, hidden state once when the
    /// component wakes, before any mode-specific layout runs.
    /// </summary>
    protected override void Awake()
    {
        // The base class runs its own setup first; the fields it provides, such as m_DataManager
        // and m_PopupManger, are read by the methods below.
        base.Awake();

        // The price and material rows are hidden here; InitInfo turns back on only the rows the
        // current mode needs.
        UI_BottomInfo.transform.FindChild("Label 01").gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label 02").gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label 03").gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label 01_Upper").gameObject.SetActive(false);

        UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(false);
        UI_SelectWeapon.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(false);
        UI_SelectWeapon.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(false);
        UI_SelectWeapon.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(false);
        UI_SelectWeapon.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(false);
        UI_SelectWeapon.transform.Find("Upgrade/Stars/star06").gameObject.SetActive(false);

        UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
        UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
        UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
        UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;

        UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = string.Empty;
        UI_BottomInfo.transform.FindChild("Label 01_Upper/Label_Price").GetComponent<UILabel>().text = string.Empty;

        UI_BottomInfo.transform.FindChild("Labelx2 01").gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 02").gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 03").gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Button_Quick").gameObject.SetActive(false);

        UI_BottomInfo.transform.FindChild("Button_Upgrade_Upper").gameObject.SetActive(false);
        
        UI_BottomInfo.transform.FindChild("bg").gameObject.SetActive(true);
        UI_BottomInfo.transform.FindChild("Label_text").gameObject.SetActive(true);

        UI_WeaponSort.transform.FindChild("Label_Text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25170, 0);

        // The currency labels' scales are captured here, before any SetWater or SetPoint call
        // shrinks them, so every later scale is computed from the unshrunk size rather than from
        // an already shrunk one.
        m_CashScale = this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
        m_PointScale = this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;

        // The BaseDog node in the effect panel starts hidden; ShowEffect hides it again before
        // each play.
        UI_Effect.transform.Find("BaseDog").gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Resets per-open state, rewinds the select-model animation, refreshes the currency bar, then
    /// starts LoadUI; SetType and SetBaseWeaponIndex must already have been called because InitInfo
    /// reads both.
    /// </summary>
    public override void Open()
    {
        // Clears the sell flag so a sell left pending from a previous open does not block Sell
        // now.
        m_Request = false;
        m_CurrentSelectItem = null;
        m_ShowEffect = false;
        m_RequestUpgrade = false;

        // The fade background stays hidden until ShowEffect turns it on and plays its TweenAlpha.
        UI_BG.SetActive(false);

        UI_WeaponListUpgrade.gameObject.SetActive(false);
        UI_DogListUpgrade.gameObject.SetActive(false);

        UI_SelectWeapon.transform.Find("Upgrade/BGWhite").gameObject.SetActive(false);

        //select model animation reset
        AnimationState m_MuzzleLandingState = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"];
        // Rewinding to time 0, playing, sampling once and then disabling the state leaves the
        // model frozen at the clip's first frame, so an upgrade animation starts from the same
        // pose on every open.
        m_MuzzleLandingState.time = 0;
        m_MuzzleLandingState.enabled = true;
        this.gameObject.transform.Find("Base/empty/Select").animation.Play(m_MuzzleLandingState.name);
        this.gameObject.transform.Find("Base/empty/Select").animation.Sample();
        this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"].enabled = false;

        UI_WeaponSort.transform.FindChild("Label_Text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25170, 0);

        // AddShow is false here so the "+n"/"-n" change labels are cleared instead of showing the
        // difference from the last open.
        SetWater(m_DataManager.m_MyUserInfo.GetGameCash(),false);
        SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint(), false);
        SetHeart(m_DataManager.m_MyUserInfo.GetHeartBoxCount(), false);

        // Run as a coroutine so the first open can show the wait indicator and yield before the
        // heavy list setup.
        StartCoroutine(LoadUI());
    }

    /// <summary>
    /// The item list is initialized only on the first open, behind a short wait indicator and a 0.2
    /// second yield; later opens skip straight to InitInfo, which runs every time.
    /// </summary>
    IEnumerator LoadUI()
    {
        if (m_LoadUI == false)
        {
            UI_SelectWeapon.SetActive(false);
            // The wait indicator is opened and closed around Initialize so the player sees it
            // during the first build of the list.
            m_PopupManger.Open_WaitLoading(3);
            yield return new WaitForSeconds(0.2f);

            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Initialize();

            m_PopupManger.Close_WaitLoading();

            m_LoadUI = true;
        }
        // Runs on every open, outside the first-time block, so the layout and list always match
        // the current mode and base weapon.
        InitInfo();
    }

    /// <summary>
    /// Lays out the popup for m_Type: it resets the picks and totals, resets the sort to date,
    /// positions the list, fills it, and sets which bottom-bar labels and buttons show; it can also
    /// be called again on its own to rebuild.
    /// </summary>
    public void InitInfo()
    {
        // Clearing the picks here also means the "n/1" or "n/5" counters set further down always
        // start at 0.
        m_SelectWeaponList.Clear();

        m_TotalPrice = 0;
        m_TotalMaterial = 0;

        UI_SelectWeapon.SetActive(true);

        // The sort resets to date order on every init, and m_SortType and the Group Align markers
        // are set to match, so On_Sort's next press moves to quality.
        m_DataManager.m_MyWeaponList.SortByDate(true);
        m_SortType = 0;
        UI_WeaponSort.transform.Find("Group Align/01").gameObject.SetActive(true);
        UI_WeaponSort.transform.Find("Group Align/02").gameObject.SetActive(false);
        UI_WeaponSort.transform.Find("Group Align/03").gameObject.SetActive(false);

        UI_WeaponListUpgrade.gameObject.SetActive(true);

        UI_SelectWeapon.transform.Find("Upgrade/Weapon").gameObject.SetActive(true);
        UI_SelectWeapon.transform.Find("Upgrade/Equipment").gameObject.SetActive(false);

        // Modes with no base weapon to show hide the selected-weapon panel and give the list the
        // full width; the other modes keep the panel and the narrower list.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE ||
            m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
            m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND||
            m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT)
        {
            UI_SelectWeapon.SetActive(false);
            Vector3 vBasePos = new Vector3(-104.89f, 17.1f, 0);
            Vector4 vDrag_baseinfo = new Vector4(-0.4f, -0.5f, 724.53f, 257.85f);
            Vector3 FirstLinePos = new Vector3(-231.4f, 0.0f, 0.0f);
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetPosition(vBasePos, vDrag_baseinfo, FirstLinePos);

        }
        else
        {
            UI_SelectWeapon.SetActive(true);
            Vector3 vBasePos = new Vector3(-99, 17.1f, 0);
            Vector4 vDrag_baseinfo = new Vector4(125.0f, -0.5f, 480f, 257.85f);
            Vector3 FirstLinePos = new Vector3(8.8f, 0.0f, 0.0f);
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetPosition(vBasePos, vDrag_baseinfo, FirstLinePos);
            // Only the modes that show the base weapon load it here, which also sets m_Category
            // from the owned weapon before the level-mode labels below read it.
            SetBaseWeaponInfo();
        }

        // Compose, sell and transcend force the category to 0; arcane grant and the base-weapon
        // modes keep what SetBaseWeaponInfo last stored.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
            m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
            m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            m_Category = 0;
        }
        else
        {

        }

        // The list is filled after the layout and category are set, because SetMaterialWeaponInfo
        // reads m_Type and m_BaseWeaponIndex to choose and filter the weapons.
        SetMaterialWeaponInfo();

        // The counter shows picks over the mode's limit: "0/1" for single-pick modes and "0/5" for
        // sell; arcane grant gets no counter text here.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
            m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE ||
                m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/5";
        }

        UI_BottomInfo.transform.FindChild("Button_Quick").gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label_text").gameObject.SetActive(true);

        // Level mode shows the gold price row and the material row and uses the
        // Button_Upgrade_Upper button; the other modes hide the price rows and use Button_Choose
        // or Button_Sale.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            UI_BottomInfo.transform.FindChild("Label 01").gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Label 02").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01_Upper").gameObject.SetActive(true);

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "0";
            // The material row reads "held/needed": the held count comes from the awaken-type
            // entry m_Category + 1, and the needed count starts at 0 because m_TotalMaterial was
            // just reset. For example, with category 2 it reads awaken type 3.
            UI_BottomInfo.transform.FindChild("Label 01_Upper/Label_Price").GetComponent<UILabel>().text = m_DataManager.m_ServiceInfo.GetWeaponAwakenPosion((CommonDefine.EWeaponAwakenType)(m_Category + 1)) + "/" + m_TotalMaterial.ToString();

            UI_BottomInfo.transform.FindChild("Label 01/Icon/Cash").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Gold").gameObject.SetActive(true);
            
            UI_BottomInfo.transform.FindChild("Button_Choose").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Double").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade_Upper").gameObject.SetActive(true);

            UI_BottomInfo.transform.FindChild("Button_Upgrade/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25171, 0); //업그레이드
            UI_WeaponSort.transform.Find("Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25172, 0); //업그레이드할 무기를 선택해 주십시오
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
        {
            UI_BottomInfo.transform.FindChild("Label 01").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01_Upper").gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Choose").gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Double").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade_Upper").gameObject.SetActive(false);
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            UI_BottomInfo.transform.FindChild("Label 01").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Choose").gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Double").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").gameObject.SetActive(false);

            UI_WeaponSort.transform.Find("Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25173, 0); //합성할 무기를 선택해 주십시오
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL)
        {
            UI_BottomInfo.transform.FindChild("Label 01").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Choose").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Double").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Sale/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25174, 0);
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            UI_BottomInfo.transform.FindChild("Label 01").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01_Upper").gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Choose").gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Double").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").gameObject.SetActive(false);
            // Transcend is the only mode that also hides the bottom Label_text.
            UI_BottomInfo.transform.FindChild("Label_text").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade_Upper").gameObject.SetActive(false);

            UI_WeaponSort.transform.Find("Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25170, 0);
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT)
        {
            UI_BottomInfo.transform.FindChild("Label 01").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Choose").gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Double").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").gameObject.SetActive(false);

            UI_WeaponSort.transform.Find("Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25173, 0); //합성할 무기를 선택해 주십시오
        }
    }

    public override void Close()
    {
    }

    /// <summary>
    /// Stacks the panels from CurrentDepth upward: this popup, then the list at +1, the fade
    /// background at +2 and the select model at +3, so the effect background covers the list and
    /// the animated model draws above it.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth)
    {
        this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        UI_WeaponListUpgrade.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        UI_BG.GetComponent<UIPanel>().depth = CurrentDepth + 2;
        this.gameObject.transform.Find("Base/empty/Select").GetComponent<UIPanel>().depth = CurrentDepth + 3;
    }

    /// <summary>
    /// Must be called before Open; the mode is read throughout the init and the selection handlers.
    /// </summary>
    public void SetType(CommonDefine.EUpgradeMode Type)
    {
        m_Type = Type;
    }

    /// <summary>
    /// Must be called before Open in every mode that reads the base weapon, including the tutorial
    /// list and transcend's same-serial filter.
    /// </summary>
    public void SetBaseWeaponIndex(int BaseWeaponIndex)
    {
        m_BaseWeaponIndex = BaseWeaponIndex;
    }

    /// <summary>
    /// Loads the base weapon and fills the selected-weapon panel with its name, level, damage,
    /// ammo, ability icons, sprite, stars and bullet icon; if the weapon index is not found,
    /// nothing is changed and the cached fields keep their old values.
    /// </summary>
    public void SetBaseWeaponInfo()
    {
        MyWeaponList.MYWeaponInfo BaseWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
        if (BaseWeaponInfo != null)
        {
            m_BaseMyWeaponInfo = BaseWeaponInfo;
            m_Category = BaseWeaponInfo.Category;
            // Both levels start equal; only a successful upgrade reply moves m_CurrentLevel away
            // from m_UpgradeLevel.
            m_UpgradeLevel = BaseWeaponInfo.GetWeaponLv();
            m_CurrentLevel = BaseWeaponInfo.GetWeaponLv();
            m_BaseGrade = BaseWeaponInfo.Grade;

            // The material icon is taken from the awaken material entry for category + 1, the same
            // type the price row counts.
            UI_BottomInfo.transform.Find("Label 01_Upper/Icon/Upper").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((CommonDefine.EWeaponAwakenType)(m_Category + 1)).spriteName2;


            WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(BaseWeaponInfo.WeaponSN);
            // Damage and ammo are rounded away from zero, so a value of 12.5 shows as 13 rather
            // than the 12 that default banker's rounding gives.
            int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(BaseWeaponInfo.WeaponSN, BaseWeaponInfo.GetWeaponLv(), BaseWeaponInfo.Category, BaseWeaponInfo.transcendLv, BaseWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
            int Amo = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(BaseWeaponInfo.WeaponSN, BaseWeaponInfo.GetWeaponLv()), System.MidpointRounding.AwayFromZero);

            int quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(BaseWeaponInfo.Ability[0], BaseWeaponInfo.Ability[1]);

            UI_SelectWeapon.transform.FindChild("Upgrade/Weapon/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)WeaponInfo.WeaponID);

            UI_SelectWeapon.transform.Find("Upgrade/LabelQuality01").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/LabelQuality02").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/LabelQuality03").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/LabelQuality04").gameObject.SetActive(false);

            UI_SelectWeapon.transform.Find("Upgrade/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            UI_SelectWeapon.transform.Find("Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = string.Empty;
            UI_SelectWeapon.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(false);

            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + BaseWeaponInfo.GetWeaponLv().ToString();
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Label_LevelNext").gameObject.GetComponent<UILabel>().text = string.Empty;
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Icon_Arrow").gameObject.SetActive(false);

            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Icon_Arrow").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage").gameObject.GetComponent<UILabel>().text = Damage.ToString();
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage").gameObject.GetComponent<UILabel>().text = Amo.ToString();
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;

            // Three ability slots are drawn: a value above 0 shows that ability's icon, E_Lock
            // shows the lock icon, and any other value hides both.
            for(int i = 0; i < 3; ++i)
            {
                if (BaseWeaponInfo.Ability[i] > 0)
                {
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Weapon_skill/Skill_0" + (i + 1).ToString() + "/skill").gameObject.SetActive(true);
                    GunAbilityTable.AbilityDesc abilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)BaseWeaponInfo.Ability[i]);
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Weapon_skill/Skill_0" + (i + 1).ToString() + "/skill").GetComponent<UISprite>().spriteName = abilityDesc.spriteName;

                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Weapon_skill/Skill_0" + (i + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                   
                }
                else if (BaseWeaponInfo.Ability[i] == EWeaponAbility.E_Lock)
                {
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Weapon_skill/Skill_0" + (i + 1).ToString() + "/skill").gameObject.SetActive(false);

                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Weapon_skill/Skill_0" + (i + 1).ToString() + "/skilllock").gameObject.SetActive(true);

                }
                else
                {
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Weapon_skill/Skill_0" + (i + 1).ToString() + "/skill").gameObject.SetActive(false);
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Weapon_skill/Skill_0" + (i + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                }
               
            }

            // MakePixelPerfect resizes the sprite to its native size after the sprite name
            // changes, so each gun shows at its own size.
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Guns/Sprite (HK 416)").GetComponent<UISprite>().spriteName = WeaponInfo.spriteName;
            UI_SelectWeapon.transform.Find("Upgrade/Weapon/Guns/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();

            m_AddGuage = 0.0f;
            UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(false);
            UI_SelectWeapon.transform.Find("Upgrade/Stars/star06").gameObject.SetActive(false);
            // Grade 1 to 6 lights that many stars in order; all six were hidden just above, so any
            // grade outside that range shows none.
            if (WeaponInfo.Grade == 1)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
            }
            else if (WeaponInfo.Grade == 2)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
            }
            else if (WeaponInfo.Grade == 3)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
            }
            else if (WeaponInfo.Grade == 4)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(true);
            }
            else if (WeaponInfo.Grade == 5)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(true);
            }
            else if (WeaponInfo.Grade == 6)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Stars/star06").gameObject.SetActive(true);
            }

            // Category 0 to 3 shows one bullet icon and hides the rest; any other category leaves
            // the four icons as they were.
            if (BaseWeaponInfo.Category == 0)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
            }
            else if (BaseWeaponInfo.Category == 1)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
            }
            else if (BaseWeaponInfo.Category == 2)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
            }
            else if (BaseWeaponInfo.Category == 3)
            {
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(true);

            }

            m_BaseWeaponGrade = WeaponInfo.Grade;
            // The price is only taken when the lookup returns exactly one product; zero or several
            // matches leave m_DoubleUpPrice unchanged.
            List<ProductList.ProductInfo> ProductList = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.WEAPON_LEVEL_UPGRADE, m_BaseWeaponGrade);
            if (ProductList.Count == 1)
                m_DoubleUpPrice = (int)ProductList[0].Price;
        }
    }
    /// <summary>
    /// Rebuilds the list for the current mode: it gathers the allowed WeaponIndex values, calls
    /// Init with the row count, pushes the weapons two per row through SetItem, then calls End.
    /// Init(0) resets the list when no row was pushed.
    /// </summary>
    public void SetMaterialWeaponInfo()
    {
        // The "nothing" label is hidden first and only shown again by compose and sell when their
        // list is empty.
        UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(false);
        int MyWeaponCount = m_DataManager.m_MyWeaponList.GetWeaponCount();

        //튜터리얼
        if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
        {
            // During the tutorial, the list holds only the base weapon itself in one row with an
            // empty second slot, whatever the mode.
            int Weapon1 = -1;
            int Weapon2 = -1;

            m_GetWeaponList.Clear();
            MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);

            Weapon1 = info.WeaponIndex;
            m_GetWeaponList.Add(Weapon1);

            

            MyWeaponCount = m_GetWeaponList.Count;
            // The row count is the weapon count halved and rounded up: 5 weapons give 5/2 + 5%2 =
            // 2 + 1 = 3 rows.
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init((MyWeaponCount / 2) + (MyWeaponCount % 2), (int)m_Type);
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(Weapon1, Weapon2);
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().End();
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
                m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
        {
            MyWeaponCount = m_DataManager.m_MyWeaponList.GetWeaponCount();
            // The count is decremented and the loop below runs to count + 1, so it still visits
            // every position in the owned list.
            MyWeaponCount--; //베이스 무기 갯수때문에
            int arraycount = 0;
            int Weapon1 = -1;
            int Weapon2 = -1;

            m_GetWeaponList.Clear();

            bool bSet = false;

            for (int i = 0; i < MyWeaponCount + 1; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);
                if (info != null)
                {
                    if(info.WeaponIndex != m_BaseWeaponIndex)
                    {
                        // The base weapon and any weapon used by one of the player's characters
                        // are left out of the level and select lists.
                        if(GameScript.GetDataManager().m_MyCharacterList.IsUseWeaponInMyCharacter(info.WeaponIndex)==false)
                            m_GetWeaponList.Add(info.WeaponIndex);
                    }
                }
            }
            MyWeaponCount = m_GetWeaponList.Count;
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init((MyWeaponCount / 2) + (MyWeaponCount % 2), (int)m_Type);
            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_GetWeaponList[i]);
                if (info != null)
                {
                    // Pairs the weapons into rows: the first valid one fills Weapon1, the second
                    // fills Weapon2, and the pair is flushed when both are set.
                    if (arraycount == 0)
                    {
                        Weapon1 = info.WeaponIndex;
                        ++arraycount;
                    }
                    else if (arraycount == 1)
                    {
                        Weapon2 = info.WeaponIndex;
                        ++arraycount;
                    }
                }


                // A lone weapon at the last index is flushed with Weapon2 still -1; for example,
                // weapons A, B, C give SetItem(A, B) then SetItem(C, -1).
                if (arraycount == 2 || (arraycount == 1 &&  i== MyWeaponCount-1))
                {
                    UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(Weapon1, Weapon2);
                    Weapon1 = -1;
                    Weapon2 = -1;
                    arraycount = 0;

                    bSet = true;
                }
            }

            // bSet stays false when the filter left nothing, and Init(0) then replaces the row
            // count set above so no empty rows remain.
            if (bSet == false)
            {
                UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init(0, (int)m_Type);
            }
            
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().End();
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT)
        {
            // Arcane grant lists every owned weapon except the base one, including weapons in use
            // by a character.
            MyWeaponCount = m_DataManager.m_MyWeaponList.GetWeaponCount();
            int arraycount = 0;
            int Weapon1 = -1;
            int Weapon2 = -1;

            m_GetWeaponList.Clear();
            bool bSet = false;

            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);
                if (info != null)
                {
                    if (info.WeaponIndex != m_BaseWeaponIndex)
                    {
                        m_GetWeaponList.Add(info.WeaponIndex);
                    }
                }
            }
            MyWeaponCount = m_GetWeaponList.Count;
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init((MyWeaponCount / 2) + (MyWeaponCount % 2), (int)m_Type);
            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_GetWeaponList[i]);
                if (info != null)
                {
                    if (arraycount == 0)
                    {
                        Weapon1 = info.WeaponIndex;
                        ++arraycount;
                    }
                    else if (arraycount == 1)
                    {
                        Weapon2 = info.WeaponIndex;
                        ++arraycount;
                    }
                }


                if (arraycount == 2 || (arraycount == 1 && i == MyWeaponCount - 1))
                {
                    UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(Weapon1, Weapon2);
                    Weapon1 = -1;
                    Weapon2 = -1;
                    arraycount = 0;
                    bSet = true;
                }
            }
            if (bSet == false)
            {
                UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init(0, (int)m_Type);
            }
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().End();
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            int Grade = -1;

            m_GetWeaponList.Clear();
            // If the compose popup already has a weapon, its grade narrows the list to max-level
            // weapons of that same grade, excluding the weapon itself; with none selected (-1),
            // every max-level weapon is listed.
            int SelWeapon = m_PopupManger.Pop_GunCompose.GetComponent<UIEHPopupGunCompose>().GetSelectWeapon();
            if (SelWeapon > -1)
            {
                MyWeaponList.MYWeaponInfo SelInfo = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(SelWeapon);
                if(SelInfo != null)
                {
                    Grade = SelInfo.Grade;
                }
            }

            MyWeaponCount = m_DataManager.m_MyWeaponList.GetWeaponCount();

            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);
                // Only weapons at CommonDefine.MAX_WEAPON_Lv qualify for compose.
                if (info != null && info.GetWeaponLv() == CommonDefine.MAX_WEAPON_Lv)
                {
                    if (Grade > -1)
                    {
                        if (Grade == info.Grade && info.WeaponIndex != SelWeapon)
                            m_GetWeaponList.Add(info.WeaponIndex);
                    }
                    else
                    {
                        m_GetWeaponList.Add(info.WeaponIndex);
                    }
                }
            }

            MyWeaponCount = m_GetWeaponList.Count;

            
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init((MyWeaponCount / 2) + (MyWeaponCount % 2), (int)m_Type);

            int arraycount = 0;
            int Weapon1 = -1;
            int Weapon2 = -1;
            bool bSet = false;
            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_GetWeaponList[i]);
                if (info != null)
                {
                    if (arraycount == 0)
                    {
                        Weapon1 = info.WeaponIndex;
                        ++arraycount;
                    }
                    else if (arraycount == 1)
                    {
                        Weapon2 = info.WeaponIndex;
                        ++arraycount;
                    }
                }


                if (arraycount == 2 || (arraycount == 1 && i == MyWeaponCount - 1))
                {
                    UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(Weapon1, Weapon2);
                    Weapon1 = -1;
                    Weapon2 = -1;
                    arraycount = 0;
                    bSet = true;
                }
            }

            if (bSet == false)
            {
                UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init(0, (int)m_Type);
            }
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().End();

            // An empty compose list shows the Label_Nothing object with its text cleared.
            if (MyWeaponCount == 0)
            {
                UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(true);
                UI_BottomInfo.transform.Find("Label_Nothing").GetComponent<UILabel>().text = string.Empty;
            }
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL)
        {
            // Sell lists every owned weapon in stored order with no filter, so m_GetWeaponList is
            // not used here and the rows come straight from GetMyWeaponInfo.
            MyWeaponCount = m_DataManager.m_MyWeaponList.GetWeaponCount();
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init((MyWeaponCount / 2) + (MyWeaponCount % 2), (int)m_Type);

            int arraycount = 0;
            int Weapon1 = -1;
            int Weapon2 = -1;
            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);
                if (info != null)
                {
                    if (arraycount == 0)
                    {
                        Weapon1 = info.WeaponIndex;
                        ++arraycount;
                    }
                    else if (arraycount == 1)
                    {
                        Weapon2 = info.WeaponIndex;
                        ++arraycount;
                    }
                }


                if (arraycount == 2 || (arraycount == 1 && i == MyWeaponCount - 1))
                {
                    UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(Weapon1, Weapon2);
                    Weapon1 = -1;
                    Weapon2 = -1;
                    arraycount = 0;
                }
            }
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().End();

            if (MyWeaponCount == 0)
            {
                UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(true);
                UI_BottomInfo.transform.Find("Label_Nothing").GetComponent<UILabel>().text = string.Empty;
            }
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            m_GetWeaponList.Clear();
            // Transcend uses the count read at the top of this method and lists weapons with the
            // same catalog serial as the base weapon, except the base itself and weapons in use by
            // a character.
            MyWeaponList.MYWeaponInfo SelectedInfo = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);

            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);
                if (info != null && info.WeaponIndex != m_BaseWeaponIndex)
                {
                    if (info.WeaponSN == SelectedInfo.WeaponSN)
                    {
                        if (GameScript.GetDataManager().m_MyCharacterList.IsUseWeaponInMyCharacter(info.WeaponIndex) == false)
                            m_GetWeaponList.Add(info.WeaponIndex);
                        
                    }
                }
            }
            MyWeaponCount = m_GetWeaponList.Count;
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init((MyWeaponCount / 2) + (MyWeaponCount % 2), (int)m_Type);

            int arraycount = 0;
            int Weapon1 = -1;
            int Weapon2 = -1;
            for (int i = 0; i < MyWeaponCount; i++)
            {
                MyWeaponList.MYWeaponInfo info = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_GetWeaponList[i]);
                // Every index here came from the filter loop, so the pairing here does not check
                // the looked-up record for null the way the other modes do.
                if (arraycount == 0)
                {
                    Weapon1 = info.WeaponIndex;
                    ++arraycount;
                }
                else if (arraycount == 1)
                {
                    Weapon2 = info.WeaponIndex;
                    ++arraycount;
                }


                if (arraycount == 2 || (arraycount == 1 && i == MyWeaponCount - 1))
                {
                    UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(Weapon1, Weapon2);
                    Weapon1 = -1;
                    Weapon2 = -1;
                    arraycount = 0;
                }
            }
            UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().End();
        }


    }

    /// <summary>
    /// Packets are handed to a coroutine so the reply can wait for the loading indicator to finish
    /// closing before it is applied.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }

    IEnumerator Process_Packet2(RecvPacket packet)
    {
        // Only the level-upgrade reply is handled; any other packet command is ignored here.
        if (packet.GetPacketCommand() == EPacketNum.S2C_UPGRADE_WEAPON_LEVEL_RES)
        {
            // Close_WaitLoading returns a remaining time, and the reply is applied only after
            // waiting that long.
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_UpgradeWeaponLevel(packet);
        }
    }

    /// <summary>
    /// Reads the level-upgrade reply in a fixed field order, applies it to the shared data and
    /// starts the effect; on a failure code it shows the error popup. Either way it clears
    /// m_RequestUpgrade.
    /// </summary>
    void Process_UpgradeWeaponLevel(RecvPacket packet)
    {
        // A result of 1 means success; any other value is passed to Open_PopupError as the error
        // code.
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {

            
            // The field order is: price type, price, weapon index, new level, new exp, count of
            // consumed weapons followed by their indexes, then the reward week flag, mail slot,
            // reward number and reward value. Reading out of order would shift every later field.
            int PriceType = int.Parse(packet.Read());
            int Price = int.Parse(packet.Read());
            int WeaponIndex = int.Parse(packet.Read());
            int WeaponLevel = int.Parse(packet.Read());
            int WeaponExp = int.Parse(packet.Read());

            // Each consumed material weapon is deleted from the owned list before the base
            // weapon's level is updated.
            int arraycount = int.Parse(packet.Read());
            for (int i = 0; i < arraycount; ++i)
            {
                int DeleteWeaponIndex = int.Parse(packet.Read());
                GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.DeleteWeapon(DeleteWeaponIndex);
            }

            int RewardWeek = int.Parse(packet.Read());
            int MailSlot = int.Parse(packet.Read());
            int RewardNum = int.Parse(packet.Read());
            int RewardValue = int.Parse(packet.Read());
            bool bReq = false;
            // The old level is compared before UpgradeWeaponLv overwrites it, so bReq is true only
            // when the new level is higher; ShowEffect uses it to pick the success or the
            // no-level-up message.
            if (m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex).GetWeaponLv() < WeaponLevel)
            {
                bReq = true;
            }
            // The stored level and exp are updated, then m_CurrentLevel follows, which is what
            // ClosePopup compares against m_UpgradeLevel.
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.UpgradeWeaponLv(WeaponIndex, WeaponLevel, WeaponExp);
            m_CurrentLevel = WeaponLevel;
            // update point
            if (PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                // The price from the reply is passed straight to the setter as the new balance,
                // not subtracted from the current balance here; the main screen's counter is
                // refreshed too when it exists.
                DataManager.Instance().m_MyUserInfo.SetGamePoint(Price);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Price);
            }
            else if (PriceType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(Price);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Price);
            }

            // The reward number is used as the awaken type and its value is stored as the new
            // material count.
            DataManager.Instance().m_ServiceInfo.SetWeaponAwakenPosionInfo((CommonDefine.EWeaponAwakenType)RewardNum, RewardValue);


            m_EventHandlerMain.WeaponRefresh();
            // The effect coroutine runs only after the data has been updated, since it closes the
            // popup and then reports the result.
            StartCoroutine(ShowEffect(bReq));

            m_LvUpReward = 0;
            // A reward week of 1 keeps the mail slot for ClosePopup's reward popup and asks for a
            // fresh mail list; any other value clears the reward to 0.
            if ( RewardWeek == 1)
            {
                m_LvUpReward = MailSlot;
                CSDataProcessor.Instance().RequestMailList();
            }

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }

        // Cleared on both success and failure, so the upgrade button works again after any reply.
        m_RequestUpgrade = false;
    }

    /// <summary>
    /// Called with the list item object and its WeaponIndex; returns false to refuse the pick after
    /// showing a popup, or true after adding it, updating the level-mode totals and refreshing the
    /// counter label.
    /// </summary>
    public bool SelectWeapon(GameObject Obj,int WeaponIndex)
    {
        // Compose swaps the previous pick for the new one: the old item is visually unselected
        // with its stored index, and the list is cleared.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            if (m_CurrentSelectItem != null)
            {
                m_CurrentSelectItem.GetComponent<WeaponUpgrade_Item>().OnUnSelect(m_SelectWeaponList[0]);
            }
            m_CurrentSelectItem = Obj;
            m_SelectWeaponList.Clear();
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL)
        {
            // Sell refuses a new pick once 10 weapons are already held.
            if(m_SelectWeaponList.Count >= 10)
            {

                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25244, 0));  //일부 무기는 선택하실 수 없습니다.
                
                return false;
            }
        }
        // Sell is left out of the one-pick limit below, so only the count check of 10 applies
        // to it.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            // Transcend swaps picks like compose; because the list was just cleared, the compose
            // and transcend paths both pass the one-pick check that follows.
            if (m_CurrentSelectItem != null)
            {
                m_CurrentSelectItem.GetComponent<WeaponUpgrade_Item>().OnUnSelect(m_SelectWeaponList[0]);
            }
            m_CurrentSelectItem = Obj;
            m_SelectWeaponList.Clear();
        }
        else  if (m_Type != CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL && m_SelectWeaponList.Count >= 1)
        {
            m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25244, 0)); //일부 무기는 선택하실 수 없습니다.
            return false;
        }
        // The index is appended without a duplicate check; IsSelectecItem lets callers see whether
        // it is already present.
        m_SelectWeaponList.Add(WeaponIndex);
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            // Each pick adds one upgrade's gold and material cost, both computed from the base
            // weapon alone, so the material weapon chosen does not change the price.
            int Price = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceGold(m_BaseMyWeaponInfo);
            int Material = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceMaterial(m_BaseMyWeaponInfo);

            m_TotalPrice += Price;
            m_TotalMaterial += Material;

            // The preview is refreshed after the totals change so the next-level stats appear as
            // soon as a material is picked.
            SetUpgradeInfo();

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = m_TotalPrice.ToString();
            UI_BottomInfo.transform.FindChild("Label 01_Upper/Label_Price").GetComponent<UILabel>().text = m_DataManager.m_ServiceInfo.GetWeaponAwakenPosion((CommonDefine.EWeaponAwakenType)(m_Category + 1)) + "/" + m_TotalMaterial.ToString() ;
        }
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
            m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectWeaponList.Count.ToString() + "/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE ||
                m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectWeaponList.Count.ToString() + "/1";

        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectWeaponList.Count.ToString() + "/5";
        }
        return true;
    }

    /// <summary>
    /// Reverses SelectWeapon: it removes the first matching index, subtracts one step of the level
    /// totals, releases the compose or transcend item and refreshes the counter. The totals are
    /// subtracted even when Remove finds nothing, so callers should only pass a picked weapon.
    /// </summary>
    public void UnSelectWeapon(GameObject Obj, int WeaponIndex)
    {
        m_SelectWeaponList.Remove(WeaponIndex);
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            int Price = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceGold(m_BaseMyWeaponInfo);
            int Material = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceMaterial(m_BaseMyWeaponInfo);

            m_TotalPrice -= Price;
            m_TotalMaterial -= Material;

            SetUpgradeInfo();

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = m_TotalPrice.ToString();
            UI_BottomInfo.transform.FindChild("Label 01_Upper/Label_Price").GetComponent<UILabel>().text =  m_DataManager.m_ServiceInfo.GetWeaponAwakenPosion((CommonDefine.EWeaponAwakenType)(m_Category + 1)) + "/" + m_TotalMaterial.ToString();
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            m_CurrentSelectItem = null;
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL)
        {
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            m_CurrentSelectItem = null;
        }
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
            m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectWeaponList.Count.ToString() + "/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE ||
                m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectWeaponList.Count.ToString() + "/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL)
        {
            UI_WeaponSort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectWeaponList.Count.ToString() + "/5";
        }
    }

    /// <summary>
    /// Shows or clears the next-level preview for the base weapon: with at least one pick, it shows
    /// the arrow icons, the next-level label and the red damage and ammo for m_CurrentLevel + 1.
    /// With no picks, these are cleared. At the level cap, nothing is changed.
    /// </summary>
    void SetUpgradeInfo()
    {
        MyWeaponList.MYWeaponInfo BaseWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
        if (BaseWeaponInfo != null)
        {
            int level = m_CurrentLevel + 1;

            // When m_CurrentLevel already equals MAX_WEAPON_Lv, level is one above the cap and the
            // preview is left as it was.
            if (level <= CommonDefine.MAX_WEAPON_Lv)
            {
                if (m_SelectWeaponList.Count > 0)
                {
                    UI_SelectWeapon.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(true);
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Icon_Arrow").gameObject.SetActive(true);

                    UI_SelectWeapon.transform.Find("Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(2014, 0) + " " + level.ToString();

                    // The red preview values use the same rounding away from zero as the plain
                    // stat labels, so both sides of the arrow round the same way.
                    int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(BaseWeaponInfo.WeaponSN, level, BaseWeaponInfo.Category, BaseWeaponInfo.transcendLv, BaseWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
                    int Amo = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(BaseWeaponInfo.WeaponSN, level), System.MidpointRounding.AwayFromZero);

                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = Damage.ToString();
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = Amo.ToString();
                }
                else
                {
                    UI_SelectWeapon.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(false);
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Icon_Arrow").gameObject.SetActive(false);

                    UI_SelectWeapon.transform.Find("Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = string.Empty;

                    int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(BaseWeaponInfo.WeaponSN, m_CurrentLevel, BaseWeaponInfo.Category, BaseWeaponInfo.transcendLv, BaseWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
                    int Amo = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(BaseWeaponInfo.WeaponSN, m_CurrentLevel), System.MidpointRounding.AwayFromZero);

                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
                    UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Opens the double-up purchase popup for the base weapon when something is picked and exactly
    /// one WEAPON_LEVEL_UPGRADE product matches the base weapon's grade; the popup receives the
    /// mode, base index, product code, m_TotalExp, price type and price.
    /// </summary>
    public void On_UpgradeDouble()
    {
        if (this.enabled == false)
            return;

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // With no picks, a message popup opens and nothing else happens.
        if (m_SelectWeaponList.Count == 0)
        {
            m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3054, 0));
            return;
        }


        MyWeaponList.MYWeaponInfo BaseWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
        if (BaseWeaponInfo != null)
        {
            WeaponList.WeaponInfo WeaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(BaseWeaponInfo.WeaponSN);
            if (WeaponInfo != null)
            {
                List<ProductList.ProductInfo> ProductList = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.WEAPON_LEVEL_UPGRADE, m_BaseWeaponGrade);
                if (ProductList.Count == 1)
                {
                    m_ProductCode = ProductList[0].ProductCode;

                    m_PopupManger.Open_GunLevelUpDouble(m_Type, m_BaseWeaponIndex, m_ProductCode, m_TotalExp, ProductList[0].PriceType, ProductList[0].Price);
                }
            }
        }
    }

    /// <summary>
    /// Checks the picks, gold or cash, and material for a level upgrade, then sends the request,
    /// asking first for confirmation when a picked weapon outgrades the base; only level mode does
    /// anything here.
    /// </summary>
    public void On_Upgrade()
    {
        if (this.enabled == false)
            return;
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            if (m_SelectWeaponList.Count == 0)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3054, 0));
                return;
            }

            MyWeaponList.MYWeaponInfo BaseWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
            if (BaseWeaponInfo != null)
            {

                WeaponList.WeaponInfo WeaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(BaseWeaponInfo.WeaponSN);
                if (WeaponInfo != null)
                {
                    // The product here is looked up with grade 0, unlike On_UpgradeDouble, which
                    // uses the base weapon's grade; it only decides the price type and product
                    // code.
                    List<ProductList.ProductInfo> ProductList = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.WEAPON_LEVEL_UPGRADE, 0);
                    if (ProductList.Count == 1)
                    {
                        // The balance checked depends on the product's price type: gold opens
                        // error -1 and water opens error -2 when the balance is below
                        // m_TotalPrice.
                        if (ProductList[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
                        {
                            if (GameScript.GetDataManager().m_MyUserInfo.GetGamePoint() < m_TotalPrice)
                            {
                                m_PopupManger.Open_PopupError(-1);
                                return;
                            }
                        }
                        else if (ProductList[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
                        {
                            if (GameScript.GetDataManager().m_MyUserInfo.GetGameCash() < m_TotalPrice)
                            {
                                m_PopupManger.Open_PopupError(-2);
                                return;
                            }
                        }

                        // The held awaken material for the weapon's category + 1 must cover
                        // m_TotalMaterial, or error -7 opens.
                        if (m_DataManager.m_ServiceInfo.GetWeaponAwakenPosion((CommonDefine.EWeaponAwakenType)(WeaponInfo.Category + 1)) < m_TotalMaterial)
                        {
                            m_PopupManger.Open_PopupError(-7);
                            return;
                        }
                        
                        m_SelectWeaponSNList.Clear();
                        // This both fills m_SelectWeaponSNList for the effect sprites and reports
                        // whether any pick has a higher grade than the base.
                        bool bReq = IsSelectWeaponLevelHigher();
                        m_ProductCode = ProductList[0].ProductCode;

                        // A higher-grade material needs confirmation: RequestLevelUpgrade is
                        // passed as the popup's callback instead of being called now.
                        if (bReq == true)
                        {
                            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3055, 0), RequestLevelUpgrade);
                        }
                        else
                        {
                            RequestLevelUpgrade();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends the same level-upgrade request as RequestLevelUpgrade, under the same m_RequestUpgrade
    /// guard and timeout wait, but does not end the weapon guide mode.
    /// </summary>
    public void RequestLevelUpgradeDouble()
    {
        if (m_RequestUpgrade)
            return;

        m_RequestUpgrade = true;
        CSDataProcessor.Instance().RequestUpgradeWeaponLevel(m_BaseWeaponIndex, m_SelectWeaponList);

        if (m_DataManager.m_MyWeaponList.IsWeaponChange())
        {           
            int s1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int s2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int s3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int s4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int s5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int s6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);

            int s7 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int s8 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);            
            int s9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int s10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);            
        }

        m_PopupManger.Open_WaitLoading(2, true, RequestTimeOver);
    }

    /// <summary>
    /// Sends the level-upgrade request with the base index and the picked materials, opens the wait
    /// indicator with RequestTimeOver as its timeout callback, and ends the weapon guide mode if it
    /// is on.
    /// </summary>
    void RequestLevelUpgrade()
    {
        // A second call while a request is outstanding returns at once, so a double tap or a
        // repeated confirm sends only one request.
        if (m_RequestUpgrade)
            return;

        m_RequestUpgrade = true;
        CSDataProcessor.Instance().RequestUpgradeWeaponLevel(m_BaseWeaponIndex, m_SelectWeaponList);

        if (m_DataManager.m_MyWeaponList.IsWeaponChange())
        {            
            int s1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int s2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int s3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int s4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int s5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int s6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);

            int s7 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int s8 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
            int s9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int s10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
        }

        m_PopupManger.Open_WaitLoading(2, true, RequestTimeOver);

        if (ObjectManagerScript.UIManagerScript.IsWeaponGuideMode())
        {
            ObjectManagerScript.UIManagerScript.EndWeaponGuideMode();
        }
    }

    /// <summary>
    /// For compose, transcend, arcane grant and select modes, it hands the single pick to the popup
    /// or panel that asked for it; with no pick it shows a message.
    /// </summary>
    public void On_Select()
    {
        if (this.enabled == false)
            return;
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            if (m_SelectWeaponList.Count == 0)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3054, 0));
                return;
            }
            else if (m_SelectWeaponList.Count == 1)
            {
                // This popup is closed before the target receives the weapon; in compose mode,
                // ClosePopup reopens the compose popup, so that popup is open when SelectWeapon
                // reaches it.
                ClosePopup();
                m_PopupManger.Pop_GunCompose.GetComponent<UIEHPopupGunCompose>().SelectWeapon(m_SelectWeaponList[0]);
            }
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            if (m_SelectWeaponList.Count == 0)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3054, 0));
                return;
            }
            else if (m_SelectWeaponList.Count == 1)
            {
                ClosePopup();
                m_PopupManger.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SelectWeapon(m_SelectWeaponList[0]);
            }
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT)
        {
            if (m_SelectWeaponList.Count == 0)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3054, 0));
                return;
            }
            else if (m_SelectWeaponList.Count == 1)
            {
                ClosePopup();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Arcane.GetComponent<UIEHMainArcane>().SelectWeapon(m_SelectWeaponList[0]);
            }

        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
        {
            if (m_SelectWeaponList.Count == 0)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3054, 0));
                return;
            }
            else if (m_SelectWeaponList.Count == 1)
            {
                ClosePopup();
                m_PopupManger.Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().SelectWeapon(m_SelectWeaponList[0]);
            }
        }
    }

    /// <summary>
    /// Closes this popup, ends the weapon guide mode if it is on, and also closes the double-up
    /// popup when it is active.
    /// </summary>
    public void On_Close()
    {
        if (this.enabled == false)
            return;
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        ClosePopup();
        if (ObjectManagerScript.UIManagerScript.IsWeaponGuideMode())
        {
            ObjectManagerScript.UIManagerScript.EndWeaponGuideMode();
        }

        if (m_PopupManger.Pop_GunLevelupDouble != null)
        {
            if (m_PopupManger.Pop_GunLevelupDouble.activeSelf)
            {
                m_PopupManger.Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().ClosePopup();
                return;
            }
                
        }
            
    }

    /// <summary>
    /// Closes and deactivates this popup, then opens the popup that belongs after it for the mode:
    /// gun info in level mode, or the compose popup in compose mode. Transcend and the other modes
    /// open nothing here.
    /// </summary>
    public void ClosePopup()
    {
        // The popup manager is told first, then the object is deactivated; the follow-up popups
        // open after both steps.
        m_PopupManger.ClosePopup(this.gameObject, true, false);
        this.gameObject.SetActive(false);
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            if (m_ShowEffect)
            {
                // After an upgrade effect, equal levels mean no level was gained and plain gun
                // info opens; otherwise gun info opens in its level-up form with the new level,
                // followed by the reward popup when a mail slot was kept.
                if (m_CurrentLevel == m_UpgradeLevel)
                {
                    m_PopupManger.Open_GunInfo(m_BaseWeaponIndex, 0, 0);
                }
                else
                {
                    m_PopupManger.Open_GunInfo(m_BaseWeaponIndex, 1, m_CurrentLevel);
                    //level up reward
                    if (m_LvUpReward > 0)
                        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopLevelComplete(m_LvUpReward);
                }
            }
            else
            {
                m_PopupManger.Open_GunInfo(m_BaseWeaponIndex, 0, 0);
            }
            
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            m_PopupManger.Open_GunCompose(true, -1);
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {

        }

        // Cleared last so the next close does not repeat the level-up flow.
        m_ShowEffect = false;
    }

    /// <summary>
    /// Cycles the shared weapon list's order through date, quality and level, and rebuilds the list
    /// panel in that order.
    /// </summary>
    public void On_Sort()
    {
        if (this.enabled == false)
            return;
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // The sort index wraps after 2: pressing at 2 gives 3, which resets to 0 (date).
        m_SortType++;
        if (m_SortType >= 3)
            m_SortType = 0;

        if (m_SortType == 0)
        {
            m_DataManager.m_MyWeaponList.SortByDate(true);
            UI_WeaponSort.transform.Find("Group Align/01").gameObject.SetActive(true);
            UI_WeaponSort.transform.Find("Group Align/02").gameObject.SetActive(false);
            UI_WeaponSort.transform.Find("Group Align/03").gameObject.SetActive(false);
        }
        else if (m_SortType == 1)
        {
            m_DataManager.m_MyWeaponList.SortByQuality(true);
            UI_WeaponSort.transform.Find("Group Align/01").gameObject.SetActive(false);
            UI_WeaponSort.transform.Find("Group Align/02").gameObject.SetActive(true);
            UI_WeaponSort.transform.Find("Group Align/03").gameObject.SetActive(false);
        }
        else if (m_SortType == 2)
        {
            m_DataManager.m_MyWeaponList.SortByLevel(true);
            UI_WeaponSort.transform.Find("Group Align/01").gameObject.SetActive(false);
            UI_WeaponSort.transform.Find("Group Align/02").gameObject.SetActive(false);
            UI_WeaponSort.transform.Find("Group Align/03").gameObject.SetActive(true);
        }
        // The rebuild is needed because the list panel is filled from m_MyWeaponList's current
        // order.
        SetMaterialWeaponInfo();
    }



    /// <summary>
    /// Opens the buy popup with argument 1.
    /// </summary>
    void OpenBuyPoint()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(1);
    }

    /// <summary>
    /// Plays the upgrade effect, waits for the clip to finish, closes the popup and shows a message
    /// chosen by bSuccess, which is true when the level rose.
    /// </summary>
    IEnumerator ShowEffect(bool bSuccess)
    {
        // Set first so the ClosePopup at the end takes the after-upgrade branch.
        m_ShowEffect = true;
        UI_Effect.SetActive(true);
        UI_BG.SetActive(true);
        UI_BG.GetComponent<TweenAlpha>().ResetToBeginning();
        UI_BG.GetComponent<TweenAlpha>().PlayForward();
        UI_Effect.transform.Find("BaseDog").gameObject.SetActive(false);

        // The clip is chosen by the number of picked weapons, from 1 to 5; any other count plays
        // no named clip and leaves the wait at 0.
        int TotalCount = m_SelectWeaponList.Count;

        // Each picked weapon's sprite goes into its own slot in pick order: the first into gun01,
        // the second into gun02, and so on.
        for (int i = 0; i < m_SelectWeaponSNList.Count; ++i)
        {
            WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(m_SelectWeaponSNList[i]);
            if (WeaponInfo != null)
            {
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/gun").GetComponent<UISprite>().spriteName = WeaponInfo.spriteName;
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/gun").GetComponent<UISprite>().MakePixelPerfect();
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/equip").gameObject.SetActive(false);
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/gun").gameObject.SetActive(true);

                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/dog").gameObject.SetActive(false);
            }
        }

        this.gameObject.transform.Find("Base/empty/Select").animation.Play();

        float WaitTime = 0;
        // m_Type is compared to the enum's zero value: that mode uses the Upgrade_Skill_Move clips
        // and every other mode uses the Upgrade_Move clips.
        if (m_Type == 0)
        {
            if (TotalCount == 1)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Skill_Move_01");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Skill_Move_01"].length;
                
            }
            else if (TotalCount == 2)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Skill_Move_02");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Skill_Move_02"].length;
            }
            else if (TotalCount == 3)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Skill_Move_03");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Skill_Move_03"].length;
            }
            else if (TotalCount == 4)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Skill_Move_04");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Skill_Move_04"].length;
            }
            else if (TotalCount == 5)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Skill_Move_05");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Skill_Move_05"].length;
            }

        }
        else
        {
            if (TotalCount == 1)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_01");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"].length;
            }
            else if (TotalCount == 2)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_02");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_02"].length;
            }
            else if (TotalCount == 3)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_03");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_03"].length;
            }
            else if (TotalCount == 4)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_04");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_04"].length;
            }
            else if (TotalCount == 5)
            {
                this.gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_05");
                WaitTime = this.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_05"].length;
            }

        }
        // The wait equals the chosen clip's length, so the popup closes when the animation ends.
        yield return new WaitForSeconds(WaitTime);
        ClosePopup();
        // The message text depends on bSuccess: 25273 when the level rose, 25274 otherwise.
        if(bSuccess == true)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25273, 0));
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25274, 0));
        }
    }

    /// <summary>
    /// Rebuilds m_SelectWeaponSNList from the current picks and returns true if any picked weapon's
    /// Grade is above m_BaseWeaponGrade; picks whose record is not found are skipped in both.
    /// </summary>
    public bool IsSelectWeaponLevelHigher()
    {
        m_SelectWeaponSNList.Clear();
        bool bReq = false;
        for (int i = 0; i < m_SelectWeaponList.Count; ++i)
        {
            MyWeaponList.MYWeaponInfo WeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponList[i]);

            if (WeaponInfo != null)
            {
                if (WeaponInfo.Grade > m_BaseWeaponGrade)
                    bReq = true;

                m_SelectWeaponSNList.Add(WeaponInfo.WeaponSN);
            }
        }
        return bReq;
    }

    /// <summary>
    /// The wait indicator's timeout callback; clearing the guard lets the player send the upgrade
    /// again after no reply came.
    /// </summary>
    void RequestTimeOver(bool Success)
    {
        m_RequestUpgrade = false;
    }

    /// <summary>
    /// Linear scan of the picks; returns true on the first match.
    /// </summary>
    public bool IsSelectecItem(int WeaponIndex)
    {
        for (int i = 0; i < m_SelectWeaponList.Count; i++)
        {
            if (m_SelectWeaponList[i] == WeaponIndex)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the category as last stored, which InitInfo forces to 0 for compose, sell and
    /// transcend.
    /// </summary>
    public int GetBaseWeaponCategory()
    {
        return m_Category;
    }
    /// <summary>
    /// Returns the owned weapon's Grade, not the catalog grade held in m_BaseWeaponGrade.
    /// </summary>
    public int GetBaseWeaponGrade()
    {
        return m_BaseGrade;
    }

    /// <summary>
    /// Forwards to the list panel so the guide mode can select its first item.
    /// </summary>
    public void OnSelectFirstWeapon_ForGuide()
    {
        UI_WeaponListUpgrade.GetComponent<WeaponUpgrade_ItemList>().OnSelectFirstWeapon_ForGuide();
    }

    /// <summary>
    /// Previews the base weapon as if LastExp more exp were added: it looks up the level for the
    /// summed exp and shows either plain stats, when the level would not change, or an arrow with
    /// the red next-level stats.
    /// </summary>
    void RefreshBaseWeaponInfo(int LastExp)
    {
        MyWeaponList.MYWeaponInfo BaseWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
        if (BaseWeaponInfo != null)
        {
            WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(BaseWeaponInfo.WeaponSN);
            // The level comes from the gun exp table for the weapon's grade and the summed exp;
            // for example, an exp of 40 plus LastExp of 25 looks up 65.
            int weaponExp = BaseWeaponInfo.Exp + LastExp;
            int level = ObjectManagerScript.GunExpTableScript.GetExpLevel(BaseWeaponInfo.Grade, weaponExp);
            int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(BaseWeaponInfo.WeaponSN, level, BaseWeaponInfo.Category, BaseWeaponInfo.transcendLv, BaseWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
            int Amo = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(BaseWeaponInfo.WeaponSN, level), System.MidpointRounding.AwayFromZero);

            int after_Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(BaseWeaponInfo.WeaponSN, level, BaseWeaponInfo.Category, BaseWeaponInfo.transcendLv, BaseWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
            int after_Amo = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(BaseWeaponInfo.WeaponSN, level), System.MidpointRounding.AwayFromZero);

            // When the predicted level equals the current one, the plain labels show and the red
            // ones are cleared; otherwise the plain labels are cleared and the red ones show.
            if (level == BaseWeaponInfo.GetWeaponLv())
            {
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + BaseWeaponInfo.GetWeaponLv().ToString();
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Label_LevelNext").gameObject.GetComponent<UILabel>().text = string.Empty;
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Icon_Arrow").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Icon_Arrow").gameObject.SetActive(false);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage").gameObject.GetComponent<UILabel>().text = Damage.ToString();
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage").gameObject.GetComponent<UILabel>().text = Amo.ToString();
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + BaseWeaponInfo.GetWeaponLv().ToString();
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Label_LevelNext").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + level.ToString();
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Icon_Arrow").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Icon_Arrow").gameObject.SetActive(true);
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = after_Damage.ToString();
                UI_SelectWeapon.transform.Find("Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = after_Amo.ToString();
            }
        }
    }

    /// <summary>
    /// Current sort index: 0 date, 1 quality, 2 level, as set by InitInfo and On_Sort.
    /// </summary>
    int m_SortType;

    /// <summary>
    /// Unshrunk scales of the water and gold labels, captured in Awake.
    /// </summary>
    Vector3 m_CashScale;
    Vector3 m_PointScale;

    /// <summary>
    /// Shows a new water amount and, when AddShow is true, the signed change from the amount shown
    /// before, faded in through TweenAlpha.
    /// </summary>
    public void SetWater(int Water,bool AddShow = true)
    {
        // The previous amount is parsed from the label itself, so the label must hold a plain
        // integer before this runs; Awake does not write it.
        int nowWater = (int.Parse(this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text));
        this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();

        // Amounts above 9999 are drawn at 0.7 of the captured scale; for example, 12000 shrinks
        // and 9000 returns to full size.
        if (Water > 9999)
        {
            Vector3 scale = m_CashScale * 0.7f;
            this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = scale;
        }
        else
        {
            this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
        }

        if (AddShow)
        {
            // The change is the new amount minus the shown one: shown 500 and new 300 give "-200",
            // and new 800 gives "+300".
            int addWater = Water - nowWater;

            if (addWater < 0)
            {
                this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = addWater.ToString();
            }
            else
            {
                this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + addWater.ToString();
            }

            // The tween restarts for its configured duration on each call, so every change fades
            // in again.
            UITweener.Begin<TweenAlpha>(this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject, this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }
    /// <summary>
    /// Same flow as SetWater for gold, with its own label path and shrink rule.
    /// </summary>
    public void SetPoint(int Point,bool AddShow = true)
    {
        int nowPoint = (int.Parse(this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text));
        this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();

        // Gold shrinks to 0.9 of its captured scale only above 999999.
        if (Point > 999999)
        {
            Vector3 scale = m_PointScale * 0.9f;

            this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = scale;
        }
        else
        {
            this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
        }

        if (AddShow)
        {
            int addPoint = Point - nowPoint;

            if (addPoint < 0)
            {
                this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = addPoint.ToString();
            }
            else
            {
                this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + addPoint.ToString();
            }

            UITweener.Begin<TweenAlpha>(this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject, this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }
    /// <summary>
    /// Same change display as SetWater for the heart count, but the label's size never changes.
    /// </summary>
    public void SetHeart(int Heart, bool AddShow = true)
    {
        int nowHeart = (int.Parse(this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text));

        // Counts above 999 are written with a leading "+", for example "+1200"; the next call can
        // still parse that text because int.Parse accepts a leading sign.
        if (Heart > 999)
        {
            this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "+" + Heart.ToString();
        }
        else
        {
            this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString();
        }

        if (AddShow)
        {
            int addHeart = Heart - nowHeart;

            if (addHeart < 0)
            {
                this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = addHeart.ToString();
            }
            else
            {
                this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + addHeart.ToString();
            }

            UITweener.Begin<TweenAlpha>(this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject, this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }

    /// <summary>
    /// Totals the sell price of the picks and asks for confirmation with Sell as the callback; with
    /// no picks it shows a message.
    /// </summary>
    void On_Sell()
    {
        if (this.enabled == false)
            return;


        if (m_SelectWeaponList.Count == 0)
        {
            m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(3054, 0));
            return;
        }

        int TotalPrice = 0;

        for (int i = 0, max = m_SelectWeaponList.Count; i < max; ++i)
        {
            MyWeaponList.MYWeaponInfo BaseWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponList[i]);
            if (BaseWeaponInfo != null)
            {
                int price = DataManager.Instance().m_ServiceInfo.GetGunSellPrice(BaseWeaponInfo.Grade);
                // Each weapon is worth its grade's sell price times its level: two weapons with a
                // grade price of 100 at levels 3 and 5 give 300 + 500 = 800.
                TotalPrice += price * BaseWeaponInfo.GetWeaponLv();
            }
        }
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25317, 0, TotalPrice.ToString()), Sell);
    }

    /// <summary>
    /// Blocks a second sell request; Open and SetRequest are the only ways it is cleared.
    /// </summary>
    bool m_Request = false;

    /// <summary>
    /// Sends the picked indexes for sale and opens the wait indicator with no timeout callback, so
    /// the flag stays set until SetRequest or the next Open clears it.
    /// </summary>
    void Sell()
    {
        if (m_Request) return;
        m_Request = true;


        CSDataProcessor.Instance().RequestWeaponSell(m_SelectWeaponList);

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2,true, null);

    }

    /// <summary>
    /// Sets the sell flag to the value passed in; passing false allows Sell to send again.
    /// </summary>
    public void SetRequest(bool Success)
    {
        m_Request = Success;
    }


    /// <summary>
    /// Looks up the list component by its path under this popup, not through UI_WeaponListUpgrade,
    /// and returns the item object at Index.
    /// </summary>
    public GameObject GetItemListObj(int Index)
    {
        return transform.Find("Base/Guns/WeaponDragPanel").GetComponent<WeaponUpgrade_ItemList>().GetItemListObj(Index);
    }
}
