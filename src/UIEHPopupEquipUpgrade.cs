/*
 * Runs an equipment popup with three modes chosen by SetType: levelling up a base item by using
 * other items as material, selling items, and picking one matching item for composition. Open
 * resets the per-open state, refreshes the currency labels and starts LoadUI, which builds the
 * item list once and then calls InitInfo to lay out the list, the base item panel and the bottom
 * buttons for the current mode. List cells call SelectWeapon and UnSelectWeapon, which keep
 * m_SelectEquipList and, in level mode, the running price and experience totals that
 * SetUpgradeInfo turns into a preview. On_Upgrade, Sell and On_Select pass the choice on; the
 * upgrade reply comes back through Process_Packet, updates the local equipment and currency data
 * and plays ShowEffect before closing. SetType and SetBaseWeaponIndex should be set before Open,
 * because InitInfo reads both.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIEHPopupEquipUpgrade : UIEventHandler
{
    /// <summary>
    /// Scroll list that holds the WeaponUpgrade_ItemList component; InitInfo shows it in every mode
    /// and moves and clips it differently for selling.
    /// </summary>
    public GameObject	UI_ListUpgrade;
    /// <summary>
    /// Only ever hidden, in Open; nothing else in this class shows it.
    /// </summary>
    public GameObject   UI_DogListUpgrade;
    public GameObject	UI_Sort;
    /// <summary>
    /// Panel for the base item (stars, level, abilities, experience gauges); hidden in sell mode so
    /// the list can take its space.
    /// </summary>
    public GameObject	UI_SelectEquip;
    /// <summary>
    /// Bottom bar with the price and experience labels and the mode-specific action buttons
    /// (Upgrade, Sale, Choose).
    /// </summary>
    public GameObject	UI_BottomInfo;
    /// <summary>
    /// Dimming background that ShowEffect fades in during the upgrade animation; Open hides it
    /// again.
    /// </summary>
    public GameObject	UI_BG;
    public GameObject   UI_Effect;
    

    GameObject          m_CurrentSelectItem = null;
    /// <summary>
    /// Mode chosen by SetType. It picks the list layout, the selection limit (5 for level, 10 for
    /// sell, 1 for compose), the candidate filter in SetMaterialEquipInfo and which bottom button
    /// appears.
    /// </summary>
    public CommonDefine.EUpgradeMode m_Type;

    int                 m_Category = 0;
    /// <summary>
    /// Index of the base item in the player's equipment list; -1 means none. During the tutorial,
    /// -1 makes SetBaseEquipInfo build a temporary record with fixed values.
    /// </summary>
    int                 m_BaseEquipIndex = -1;
    /// <summary>
    /// Grade of the base item, captured by SetBaseEquipInfo. It sets the per-material price in
    /// SelectWeapon and selects the products in On_UpgradeDouble.
    /// </summary>
    int                 m_BaseEquipGrade = 0;
    /// <summary>
    /// Level of the base item; On_UpgradeDouble uses it to pick the product whose Param01 equals
    /// it.
    /// </summary>
    int                 m_BaseEquipLv = 0;

    /// <summary>
    /// Product code of the chosen upgrade product, set by On_Upgrade or On_UpgradeDouble and sent
    /// with each upgrade request.
    /// </summary>
    int                 m_ProductCode = 0;
    /// <summary>
    /// Fraction of the current level already filled before any material is added; 0 when the item
    /// is at the top level.
    /// </summary>
    float               m_DefaultGuage = 0;
    /// <summary>
    /// Experience span of the current level (max minus min); it is the denominator of the
    /// "progress/span" label.
    /// </summary>
    int                 m_DefaultLevelExp = 0;
    /// <summary>
    /// Experience at which the current level starts; it is subtracted from the item's experience to
    /// get the progress shown in the label.
    /// </summary>
    int                 m_DefaultMinExp = 0;
    /// <summary>
    /// Extra gauge fill that the selected materials would add, computed in SetUpgradeInfo;
    /// ShowEffect splits it by the number of materials.
    /// </summary>
    float               m_AddGuage = 0;
    /// <summary>
    /// Running totals over the selected materials, changed only in level mode by SelectWeapon and
    /// UnSelectWeapon and reset by InitInfo.
    /// </summary>
    int                 m_TotalPrice = 0;
	int					m_TotalExp = 0;
    /// <summary>
    /// Level of the base item: set from the record in SetBaseEquipInfo and from the server reply
    /// after an upgrade. The reply value is compared with 15 to start the compose tutorial, and
    /// SetUpgradeInfo checks it against MAX_EQUIP_Lv.
    /// </summary>
    int                 m_UpgradeLevel = 0;

    /// <summary>
    /// Level and ability values of the base item before upgrading. ClosePopup passes them to the
    /// equipment info popup so it can show what changed after a successful upgrade.
    /// </summary>
    int                 m_CurrentLevel = 0;
    float               m_CurrentAbility01 = 0;
    float               m_CurrentAbility02 = 0;
    float               m_CurrentAbility03 = 0;
    /// <summary>
    /// Set once an upgrade succeeds. ClosePopup reads it to choose which info popup to open, then
    /// clears it.
    /// </summary>
    bool                m_ShowEffect = false;

    /// <summary>
    /// Guard that stops a second upgrade request while one is pending; cleared by the reply handler
    /// or by RequestTimeOver.
    /// </summary>
    bool                m_RequestUpgrade = false;
    /// <summary>
    /// Marks the pending request as the double upgrade, so the reply plays its effect, or reports
    /// failure, through the double popup instead of ShowEffect.
    /// </summary>
    bool                m_IsDoubleUpgrade = false;
    int                 m_DoubleUpPrice = 0;

    int                 m_SortType = 0; // 0 = Default , 1 = quality, 2 = level
    
    /// <summary>
    /// Label scales captured in Awake. SetWater and SetPoint shrink from these and restore them, so
    /// repeated calls never compound the shrink.
    /// </summary>
    Vector3             m_CashScale;
    Vector3             m_PointScale;

    /// <summary>
    /// Equipment indexes offered as materials, rebuilt by every SetMaterialEquipInfo call.
    /// </summary>
    List<int>			m_GetEquipList = new List<int>();
	/// <summary>
	/// Equipment indexes the player has picked, in the order they were picked; every mode's action
	/// sends or reads this list.
	/// </summary>
	List<int>			m_SelectEquipList = new List<int>();
    /// <summary>
    /// Item ids (EquipnSN) of the selected materials, filled by IsSelectWeaponLevelHigher;
    /// ShowEffect reads them to draw each material's sprite.
    /// </summary>
    List<int>           m_SelectEquipSNList = new List<int>();

    /// <summary>
    /// Guard against sending a second sell request; only Sell sets it and only SetRequest clears
    /// it.
    /// </summary>
    bool m_Request = false;

    protected override void Awake()
    {
        base.Awake();
        // ClearInfo runs before the scales are read; it touches only bottom labels, stars and the
        // sort label, not the currency labels.
        ClearInfo();

        // Reads the label scale before any shrink is applied, so the stored value is the unshrunk
        // size.
        m_CashScale = this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
        m_PointScale = this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
    }

    void Start()
    {

    }


    void Update()
    {
    }

    void ClearInfo()
    {
        UI_BottomInfo.transform.FindChild("Label 01").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label 02").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label 03").transform.gameObject.SetActive(false);

        UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(false);
        UI_SelectEquip.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(false);
        UI_SelectEquip.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(false);
        UI_SelectEquip.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(false);
        UI_SelectEquip.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(false);

        UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 02").gameObject.SetActive(false);
        UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 02").gameObject.GetComponent<UILabel>().text = "";

        UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 03").gameObject.SetActive(false);
        UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 03").gameObject.GetComponent<UILabel>().text = "";

        UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "";
        UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = "";

        UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);

        UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);

        UI_BottomInfo.transform.FindChild("Button_Quick").transform.gameObject.SetActive(false);


        UI_Sort.transform.FindChild("Label_Text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25088);
        UI_Effect.transform.Find("BaseDog").gameObject.SetActive(false);
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Resets the per-open flags and visuals, then shows the current balances without the gain/loss
    /// popups. The list and layout are filled later by the LoadUI coroutine.
    /// </summary>
    public override void Open()
    {
        m_Request = false;
        m_CurrentSelectItem = null;
        m_ShowEffect = false;
        m_RequestUpgrade = false;
        m_IsDoubleUpgrade = false;
        UI_BG.SetActive(false);
        UI_ListUpgrade.gameObject.SetActive(false);
        UI_DogListUpgrade.gameObject.SetActive(false);
        UI_SelectEquip.transform.Find("Upgrade/BGWhite").gameObject.SetActive(false);

        // Rewinds the Select animation to time 0, plays and samples it so the panel shows the
        // first frame, then disables the state so it does not keep advancing until ShowEffect
        // plays it.
        AnimationState animState = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"];
        animState.time = 0;
        animState.enabled = true;
        gameObject.transform.Find("Base/empty/Select").animation.Play(animState.name);
		gameObject.transform.Find("Base/empty/Select").animation.Sample();
        gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"].enabled = false;

        ClearInfo();
        // AddShow is false so the "+n" delta labels are blanked rather than showing the difference
        // from whatever the labels held before.
        SetWater(m_DataManager.m_MyUserInfo.GetGameCash(), false);
        SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint(), false);

        SetHeart(m_DataManager.m_MyUserInfo.GetHeartBoxCount(), false);
        // Runs as a coroutine because the first open waits before building the list.
        StartCoroutine(LoadUI());
    }

    IEnumerator LoadUI()
    {
        // The item list is initialized only on the first open; once m_LoadUI is set, later opens
        // go straight to InitInfo.
        if (m_LoadUI == false)
        {
            UI_SelectEquip.SetActive(false);
            m_PopupManger.Open_WaitLoading(3, false);
            // Waits 0.2 seconds with the loading popup up before initializing the list, then
            // closes the popup and marks the load as done.
            yield return new WaitForSeconds(0.2f);            
            UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Initialize();
            m_PopupManger.Close_WaitLoading(false);
            m_LoadUI = true;                 
        }

        InitInfo();        
    }

    /// <summary>
    /// Lays out the popup for m_Type: it empties the selection and totals, sorts the equipment by
    /// date, positions the list, fills the base and material panels, and sets the counter text and
    /// bottom buttons.
    /// </summary>
    public void InitInfo()
	{
        // Clearing here makes each open start with no materials picked and zero price and
        // experience.
        m_SelectEquipList.Clear();
        m_TotalPrice = 0;
		m_TotalExp = 0;
        UI_SelectEquip.SetActive(true);

        //정렬
        DataManager.Instance().m_MyEquipmentList.SortByDate(true);
        m_SortType = 0;
        UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(true);
        UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(false);
        UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(false);

        {
            UI_ListUpgrade.gameObject.SetActive(true);
            UI_SelectEquip.transform.Find("Upgrade/Weapon").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/Equipment").gameObject.SetActive(true);
            UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_WeaponLabel").gameObject.SetActive(false);

            UI_BottomInfo.transform.Find("Label 01_Upper").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.Find("Button_Upgrade_Upper").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.Find("bg").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.Find("Label_text").transform.gameObject.SetActive(false);

            //Position
            if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL)
            {
                UI_SelectEquip.SetActive(false);
                Vector3 Position = new Vector3(-104.89f, 17.10f ,0f);
                Vector4 ClipRect = new Vector4(-0.4f, -0.5f , 724.53f , 257.85f);
                Vector3 MoveWindow = new Vector3(-231.4f , 0f, 0f);
                UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetPosition(Position , ClipRect, MoveWindow);
            }
            else
            {
                UI_SelectEquip.SetActive(true);
                Vector3 Position = new Vector3(-99f, 17.10f, 0f);
                Vector4 ClipRect = new Vector4(125.00f, -0.5f, 480.00f, 257.85f);
                Vector3 MoveWindow = new Vector3(8.8f, 0f, 0f);
                UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetPosition(Position, ClipRect, MoveWindow);

                // SetBaseEquipInfo runs only when a base panel is shown; it fills
                // m_BaseEquipGrade, m_BaseEquipLv and the experience defaults that the level
                // preview uses.
                SetBaseEquipInfo();
            }   // * Position

            // Builds the candidate list in every mode; it leaves out the base item itself.
            SetMaterialEquipInfo();
        }

        //선택무기 정보
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL)
        {
            // Shows the selection counter as picked/limit, matching the limits that SelectWeapon
            // enforces.
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/5";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/10";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/1";
        }

        UI_Sort.transform.Find("Label_Info").GetComponent<UILabel>().text = string.Empty;

        //레벨업
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL)
        {
            //비용 시간 경험치
            UI_BottomInfo.transform.FindChild("Label 01").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Label 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").transform.gameObject.SetActive(true);

            UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "0";
            UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = m_TotalExp.ToString();

            UI_BottomInfo.transform.FindChild("Label 01/Icon/Cash").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Gold").transform.gameObject.SetActive(true);

            UI_BottomInfo.transform.FindChild("Button_Choose").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Double").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Quick").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Upgrade/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25089);					
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
        {
            UI_BottomInfo.transform.FindChild("Label 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "";
            UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = "";

            UI_BottomInfo.transform.FindChild("Label 01/Icon/Cash").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Gold").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Choose").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Double").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Quick").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").transform.gameObject.SetActive(false);
        }
        else
        {
            UI_BottomInfo.transform.FindChild("Label 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "";
            UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = "";

            UI_BottomInfo.transform.FindChild("Label 01/Icon/Cash").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Gold").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Choose").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Double").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Sale/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25086);					
            UI_BottomInfo.transform.FindChild("Button_Upgrade").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Quick").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Upgrade").transform.gameObject.SetActive(false);
        }   // * if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
    }

    public override void Close()
    {
        
    }

    /// <summary>
    /// Stacks the panels upward from CurrentDepth: the popup, then the list (+1), the background
    /// (+2) and the Select animation panel (+3), so the effect draws over the dimmed background and
    /// the list.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth)
    {
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        UI_ListUpgrade.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        UI_BG.GetComponent<UIPanel>().depth = CurrentDepth + 2;
        gameObject.transform.Find("Base/empty/Select").GetComponent<UIPanel>().depth = CurrentDepth + 3;
    }

    public void SetType(CommonDefine.EUpgradeMode Type)
    {        
        m_Type = Type;
    }

    public void SetBaseWeaponIndex(int BaseWeaponIndex)
    {
        m_BaseEquipIndex = BaseWeaponIndex;
    }

    /// <summary>
    /// Reads the base item's record and fills the base panel: name label, sprite, level, defence,
    /// abilities, experience gauge and grade stars. It also stores the level, grade and experience
    /// values that SetUpgradeInfo, On_UpgradeDouble and ClosePopup read later.
    /// </summary>
    public void SetBaseEquipInfo()
    {
        MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_BaseEquipIndex);

        // During the tutorial with no base item, a temporary record is built from fixed values and
        // the table entry for its id, so the panel has something to show.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseEquipIndex == -1)
        {
            EquipInfo = new MyEquipmentList.MYEquipmentInfo();
            EquipInfo.EquipnSN = 111;
            EquipmentTable.EquipmentInfo EquipmentInfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipInfo.EquipnSN);
            EquipInfo.EquipLv2 = 15 + EquipInfo.EquipLvCheckSum;
            EquipInfo.Exp = 0;
            EquipInfo.Category = EquipmentInfo.Category;
            EquipInfo.Grade = EquipmentInfo.Grade;
            EquipInfo.IsLock = false;
        }

        // If the index matches no record and the tutorial case does not apply, the panel is left
        // as it was.
        if (EquipInfo != null)
        {
            m_UpgradeLevel = EquipInfo.GetEquipLv();
            m_CurrentLevel = EquipInfo.GetEquipLv();
            // For the tutorial record, the stored ability values keep whatever they held before.
            if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseEquipIndex == -1)
            {
                
            }
            else
            {
                m_CurrentAbility01 = EquipInfo.GetAbilityValue01();
                m_CurrentAbility02 = EquipInfo.GetAbilityValue02();
                m_CurrentAbility03 = EquipInfo.GetAbilityValue03();
            }
            
            m_BaseEquipGrade = EquipInfo.Grade;
            m_BaseEquipLv = EquipInfo.GetEquipLv();

            UI_SelectEquip.transform.Find("Upgrade").gameObject.SetActive(true);

            UI_SelectEquip.transform.Find("Upgrade/LabelQuality01").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/LabelQuality02").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/LabelQuality03").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/LabelQuality04").gameObject.SetActive(false);

            // An ability id of 0 or less means the slot is empty, so its label is blanked.
            if ((int)EquipInfo.GetAbility02() > 0)
            {
                UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability02").gameObject.GetComponent<UILabel>().text =
                    ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EquipInfo.GetAbility02()) + " " +
                    ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipInfo.GetAbility02(), EquipInfo.GetAbilityValue02());
            }
            else
            {
                UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability02").gameObject.GetComponent<UILabel>().text = "";
            }

            if ((int)EquipInfo.GetAbility03() > 0)
            {
                UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability03").gameObject.GetComponent<UILabel>().text =
                    ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EquipInfo.GetAbility03()) + " " +
                    ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipInfo.GetAbility03(), EquipInfo.GetAbilityValue03());
            }
            else
            {
                UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability03").gameObject.GetComponent<UILabel>().text = "";
            }

            // The last digit of the item id picks the quality label: id 111 gives 1 and shows
            // LabelQuality01. Only LabelQuality01 to 04 are hidden above, so the labels cover
            // remainders 1 to 4.
            int Temp = EquipInfo.EquipnSN % 10;
            UI_SelectEquip.transform.Find("Upgrade/LabelQuality0" + Temp).gameObject.SetActive(true);
            UI_SelectEquip.transform.Find("Upgrade/LabelQuality0" + Temp+ "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(16001, EquipInfo.EquipnSN);

            UI_SelectEquip.transform.Find("Upgrade/Equipment/Equipment").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipInfo.EquipnSN).spriteName;
            UI_SelectEquip.transform.Find("Upgrade/Equipment/Equipment").GetComponent<UISprite>().MakePixelPerfect();

            UI_SelectEquip.transform.Find("Upgrade/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + EquipInfo.GetEquipLv();
            UI_SelectEquip.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = "";
            // The tutorial record shows a fixed damage text instead of a computed defence value.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseEquipIndex == -1)
            {
                UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_Damage").gameObject.GetComponent<UILabel>().text = "34";
            }
            else
            {
                UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", EquipInfo.GetDefenceAbility());
            }
            UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = "";
            UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Icon_Arrow").gameObject.SetActive(false);

            // At the top level there is no next level to fill toward, so the gauge is emptied and
            // m_DefaultGuage is 0.
            int TotalLevel = ObjectManagerScript.EquipmentTableScript.GetTotalLevelCount();
            if (TotalLevel == EquipInfo.GetEquipLv())
            {
                UI_SelectEquip.transform.Find("Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0;
                m_DefaultGuage = 0;
            }
            else
            {
                // Gauge is progress through the current level: with min 100, max 300 and Exp 150,
                // the span is 200, the fill is 50/200 = 0.25 and the label reads "50/200".
                float Max_Exp = ObjectManagerScript.EquipmentTableScript.GetMaxExp(EquipInfo.Grade, EquipInfo.GetEquipLv());
                float Min_Exp = ObjectManagerScript.EquipmentTableScript.GetExp(EquipInfo.Grade, EquipInfo.GetEquipLv());
                m_DefaultLevelExp = (int)(Max_Exp - Min_Exp);
                m_DefaultMinExp = (int)Min_Exp;
                m_DefaultGuage = (EquipInfo.Exp - Min_Exp) / (Max_Exp - Min_Exp);

                UI_SelectEquip.transform.Find("Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = m_DefaultGuage;
                UI_SelectEquip.transform.Find("Upgrade/Exp/Label_Support").gameObject.GetComponent<UILabel>().text = (EquipInfo.Exp - m_DefaultMinExp).ToString() + "/" + m_DefaultLevelExp.ToString();
            }
            // Clears the material preview gauge; SetUpgradeInfo refills it as materials are
            // picked.
            m_AddGuage = 0f;
            UI_SelectEquip.transform.Find("Upgrade/Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = 0f;

            // Hides all six stars, then shows as many as the grade (1 to 6); any other grade
            // leaves every star hidden.
            UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(false);
            UI_SelectEquip.transform.Find("Upgrade/Stars/star06").gameObject.SetActive(false);

            if (EquipInfo.Grade == 1)
            {
                UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
            }
            else if (EquipInfo.Grade == 2)
            {
                UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
            }
            else if (EquipInfo.Grade == 3)
            {
                UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
            }
            else if (EquipInfo.Grade == 4)
            {
                UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(true);
            }
            else if (EquipInfo.Grade == 5)
            {
                UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(true);
            }
            else if (EquipInfo.Grade == 6)
            {
                UI_SelectEquip.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(true);
                UI_SelectEquip.transform.Find("Upgrade/Stars/star06").gameObject.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Builds the list of candidate materials in m_GetEquipList and feeds them to
    /// WeaponUpgrade_ItemList two per row, through Init, SetItem for each row, then End. If there
    /// are no candidates, it shows Label_Nothing.
    /// </summary>
    public void SetMaterialEquipInfo()
	{
        UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(false);
        int InventoryCount = m_DataManager.m_MyEquipmentList.GetMaxEquipInvenCount();
        int GunCount = m_DataManager.m_MyEquipmentList.GetMyEquipmentCount();
        int UsedSlotSize = m_DataManager.m_MyEquipmentList.GeTotalUsedSlotSize();

        int ListCount = GunCount;

        int Index = ListCount - 1;

        // -100 marks an empty slot in a row passed to SetItem.
        int NormalIndex = -100;
        int HardIndex = -100;

        int Count = 0;

        // In the tutorial, the list holds a single fixed entry: 1 when there is no base item,
        // otherwise 0.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
            m_GetEquipList.Clear();

            if (m_BaseEquipIndex == -1)
            {
                NormalIndex = 1;
            }
            else
            {
                NormalIndex = 0;
            }
            m_GetEquipList.Add(NormalIndex);
            Index = m_GetEquipList.Count;

            // Row count is the item count divided by two, rounded up: 5 items give 5/2 + 5%2 = 3
            // rows.
            UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init(Index / 2 + Index % 2, 4);
            UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(NormalIndex, HardIndex);
        }
        else
        {
            // Compose candidates have the same item id as the base item, are not the base item
            // itself and are not equipped on a character.
            if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
            {
                m_GetEquipList.Clear();

                for (int i = 0; i < GunCount; i++)
                {
                    // If the base index matches no record, INFO is null and no candidate is added.
                    MyEquipmentList.MYEquipmentInfo INFO = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_BaseEquipIndex);
                    MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfo(i);
                    if (EquipInfo != null && INFO != null && EquipInfo.EquipIndex != m_BaseEquipIndex && GameScript.GetDataManager().m_MyCharacterList.IsUseEquipInMyCharacter(EquipInfo.EquipIndex) == false && EquipInfo.EquipnSN == INFO.EquipnSN)
                    {
                        m_GetEquipList.Add(EquipInfo.EquipIndex);
                    }
                }

                Index = m_GetEquipList.Count;

                UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init(Index / 2 + Index % 2, 4);

                // Pairs candidates into rows: Count tracks how many slots are filled, and a row is
                // sent when both are filled or at the last item. Three items a, b, c give rows (a,
                // b) and (c, -100).
                for (int i = 0; i < Index; i++)
                {
                    MyEquipmentList.MYEquipmentInfo GunInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_GetEquipList[i]);
                    if (GunInfo != null)
                    {
                        if (Count == 0)
                        {
                            NormalIndex = GunInfo.EquipIndex;
                            Count++;
                        }
                        else if (Count == 1)
                        {
                            HardIndex = GunInfo.EquipIndex;
                            Count++;
                        }
                    }

                    // Because the last item always sends a row, a null record at the end can send
                    // a row with one or both slots still -100.
                    if (Count == 2 || i == Index - 1)
                    {
                        UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(NormalIndex, HardIndex);
                        NormalIndex = -100;
                        HardIndex = -100;
                        Count = 0;
                    }
                }
            }
            else
            {
                // Level and sell candidates are every item except the base item and those equipped
                // on a character.
                m_GetEquipList.Clear();

                for (int i = 0; i < GunCount; i++)
                {
                    MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfo(i);
                    if (EquipInfo != null && EquipInfo.EquipIndex != m_BaseEquipIndex && GameScript.GetDataManager().m_MyCharacterList.IsUseEquipInMyCharacter(EquipInfo.EquipIndex) == false)
                    {
                        m_GetEquipList.Add(EquipInfo.EquipIndex);
                    }
                }

                Index = m_GetEquipList.Count;

                UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().Init(Index / 2 + Index % 2, 4);

                for (int i = 0; i < Index; i++)
                {
                    MyEquipmentList.MYEquipmentInfo GunInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_GetEquipList[i]);
                    if (GunInfo != null)
                    {
                        if (Count == 0)
                        {
                            NormalIndex = GunInfo.EquipIndex;
                            Count++;
                        }
                        else if (Count == 1)
                        {
                            HardIndex = GunInfo.EquipIndex;
                            Count++;
                        }
                    }

                    if (Count == 2 || i == Index - 1)
                    {
                        UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().SetItem(NormalIndex, HardIndex);
                        NormalIndex = -100;
                        HardIndex = -100;
                        Count = 0;
                    }
                }
            }
        }
        // End is called after all rows, including the tutorial path.
        UI_ListUpgrade.GetComponent<WeaponUpgrade_ItemList>().End();
        if (Index == 0)
        {
            UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(true);
            // The "nothing here" label is shown but its text is set empty.
            UI_BottomInfo.transform.Find("Label_Nothing").GetComponent<UILabel>().text = "";
        }
    }

    public override void Process_Packet(RecvPacket packet)
    {
        // Hands off to a coroutine so the reply can wait out the loading popup first.
        StartCoroutine(Process_Packet2(packet));
    }

    IEnumerator Process_Packet2(RecvPacket packet)
    {
        switch (packet.GetPacketCommand())
        {
            case EPacketNum.S2C_UPGRADE_EQUIPMENT_RES:
                {
                    // Closes the loading popup and waits the time that call returns before
                    // handling the upgrade reply.
                    float remainTime = m_PopupManger.Close_WaitLoading(true);
                    yield return new WaitForSeconds(remainTime);
                    Process_UpgradeEquipment(packet);
                }
                break;
        }
    }

    /// <summary>
    /// Reads the upgrade reply in a fixed field order: result; then, only when the result is 1,
    /// price type, price, base index, new level, experience, defence, abilities 2 and 3, a material
    /// count and that many material indexes. Any other result is passed to the error popup.
    /// </summary>
    void Process_UpgradeEquipment(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int Product_PriceType = int.Parse(packet.Read());
            int Product_Price = int.Parse(packet.Read());
            int BaseEquipIndex = int.Parse(packet.Read());
            int BaseEquipLv = int.Parse(packet.Read());
            int CurrExp = int.Parse(packet.Read());
            int CurrDefAbil = int.Parse(packet.Read());
            int CurrAbil02 = int.Parse(packet.Read());
            int CurrAbil03 = int.Parse(packet.Read());
            int MaterialListCount = int.Parse(packet.Read());

            // Removes each consumed material from the local equipment list so the inventory
            // matches the server.
            for (int i = 0; i < MaterialListCount; i++)
            {
                int MaterialIndex = int.Parse(packet.Read());
                DataManager.Instance().m_MyEquipmentList.DeleteMyEquipment(MaterialIndex);
            }

            DataManager.Instance().m_MyEquipmentList.SetMyEquipmentLv(BaseEquipIndex, BaseEquipLv, CurrExp, CurrDefAbil, CurrAbil02, CurrAbil03);

            // The price field is written straight in as the new gold or water balance, both in the
            // user data and on the main screen label.
            if (Product_PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(Product_Price);
                if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Product_Price);
                }
            }
            else if (Product_PriceType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(Product_Price);
                if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Product_Price);
                }
            }

            // Keeps the new level for the level-15 check below.
            m_UpgradeLevel = BaseEquipLv;

            m_EventHandlerMain.EquipRefresh();
            
            // A double upgrade plays its effect in the double popup, but m_ShowEffect is still set
            // so ClosePopup shows the before/after info. A normal upgrade runs ShowEffect, which
            // closes this popup when it finishes.
            if (m_IsDoubleUpgrade)
            {
                m_ShowEffect = true;
                m_PopupManger.Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().ShowEffect();
            }
            else
            {
                StartCoroutine(ShowEffect());
            }

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
            // Marks the tutorial reward when the running tutorial is the equipment level-up one.
            if ((GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true) && (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EEquipLevelUp))
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;
            }

            // Reaching level 15 starts the compose tutorial, unless CheckTutorial reports it for
            // that tutorial type.
            if(m_UpgradeLevel == 15 && !GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EEquipCompose))
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.EEquipCompose);
            }
        }
        else
        {
            // The result code is shown as an error; for a double upgrade, the double popup is also
            // told to end its purchase.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
            if (m_IsDoubleUpgrade)
            {
                m_PopupManger.Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().BuyEnd();
            }
        }
        // Cleared on success and on failure, so another request can be sent.
        m_RequestUpgrade = false;
    }

    /// <summary>
    /// Called when a list cell is picked. It returns false and shows a popup when the mode's limit
    /// is reached (5, 10 or 1), so the cell can stay unselected. In level mode it also adds to the
    /// price and experience totals and refreshes the preview.
    /// </summary>
    public bool SelectWeapon(GameObject Obj , int WeaponIndex , int Exp)
    {
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL)
        {
            if (m_SelectEquipList.Count >= 5)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25248));                    
                return false;
            }

            m_SelectEquipList.Add(WeaponIndex);

            // Each material adds the flat level-up price for the base item's grade: if that price
            // is 200, three materials cost 600. The material's grade does not change it.
            int BasicPrice = DataManager.Instance().m_ServiceInfo.GetEquipLevelUpPrice(m_BaseEquipGrade);
            m_TotalPrice += BasicPrice;
            m_TotalExp += Exp;

            // Runs after the totals change, because the preview reads m_TotalExp.
            SetUpgradeInfo();

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = m_TotalPrice.ToString();
            UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = m_TotalExp.ToString();

            UI_BottomInfo.transform.FindChild("Labelx2 01/Label_Price").GetComponent<UILabel>().text = m_DoubleUpPrice.ToString();
            // The x2 labels show double the total experience next to m_DoubleUpPrice.
            UI_BottomInfo.transform.FindChild("Labelx2 03/Label_Exp").GetComponent<UILabel>().text = (m_TotalExp * 2).ToString();            

            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectEquipList.Count.ToString() + "/5";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL)
        {
            if (m_SelectEquipList.Count >= 10)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25248));                    
                return false;
            }

            m_SelectEquipList.Add(WeaponIndex);
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectEquipList.Count.ToString() + "/10";            
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
        {
            if (m_SelectEquipList.Count >= 1)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25248));
                return false;
            }

            m_SelectEquipList.Add(WeaponIndex);
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectEquipList.Count.ToString() + "/1";            
        }
        return true;
    }

    /// <summary>
    /// Reverses SelectWeapon. List.Remove drops the first matching index, and in level mode the
    /// same per-grade price and the given experience are taken off the totals before the preview
    /// and labels are refreshed.
    /// </summary>
    public void UnSelectWeapon(GameObject Obj , int WeaponIndex , int Exp)
    {
        m_SelectEquipList.Remove(WeaponIndex);

        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL)
        {
            int BasicPrice = DataManager.Instance().m_ServiceInfo.GetEquipLevelUpPrice(m_BaseEquipGrade);
            m_TotalPrice -= BasicPrice;
            m_TotalExp -= Exp;
            SetUpgradeInfo();

            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = m_TotalPrice.ToString();
            UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = m_TotalExp.ToString();

            UI_BottomInfo.transform.FindChild("Labelx2 01/Label_Price").GetComponent<UILabel>().text = m_DoubleUpPrice.ToString();
            UI_BottomInfo.transform.FindChild("Labelx2 03/Label_Exp").GetComponent<UILabel>().text = (m_TotalExp * 2).ToString();            

            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectEquipList.Count.ToString() + "/5";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectEquipList.Count.ToString() + "/10";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectEquipList.Count.ToString() + "/1";
        }
    }

    /// <summary>
    /// Previews the result of the selected materials on the base item: the gauge with the added
    /// experience, the level they would reach, the defence value and the two ability values at that
    /// level. It works from m_CurrentLevel, so it assumes SetBaseEquipInfo has run for this base
    /// item.
    /// </summary>
    void SetUpgradeInfo()
    {
        MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_BaseEquipIndex);

        if (EquipInfo != null)
        {
            int TotalLevel = ObjectManagerScript.EquipmentTableScript.GetTotalLevelCount();
            // Nothing is previewed when the item is already at the top level.
            if (TotalLevel > EquipInfo.GetEquipLv())
            {
                float CurrentMin_Exp = ObjectManagerScript.EquipmentTableScript.GetExp(EquipInfo.Grade, m_CurrentLevel);
                if (m_UpgradeLevel < CommonDefine.MAX_EQUIP_Lv)
                {
                    float Max_Exp = ObjectManagerScript.EquipmentTableScript.GetMaxExp(EquipInfo.Grade, m_CurrentLevel);
                    // Combined fill: with Exp 150, materials 100, min 100 and max 300, this gives
                    // (150 + 100 - 100) / 200 = 0.75, and m_AddGuage becomes 0.75 - 0.25 = 0.5. A
                    // level crossing gives values above 1.
                    float GuageResult = (EquipInfo.Exp + m_TotalExp - CurrentMin_Exp) / (Max_Exp - CurrentMin_Exp);
                    if (GuageResult > 100f)
                    {
                        GuageResult = 100f;
                    }

                    if (m_TotalExp > 0)
                    {
                        UI_SelectEquip.transform.Find("Upgrade/Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = GuageResult;
                        m_AddGuage = GuageResult - m_DefaultGuage;
                    }
                    else
                    {
                        UI_SelectEquip.transform.Find("Upgrade/Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = 0f;
                        m_AddGuage = 0f;
                    }

                    // Level the item would reach with its experience plus all material experience;
                    // a higher level turns on the arrows and next-level values.
                    int UpgradeLevel = ObjectManagerScript.EquipmentTableScript.GetExpLevel(EquipInfo.Grade, EquipInfo.Exp + m_TotalExp);
                    if (UpgradeLevel > m_CurrentLevel)
                    {
                        UI_SelectEquip.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(true);
                        UI_SelectEquip.transform.Find("Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + UpgradeLevel;
                        
                        // Defence preview is the original defence plus one per level gained,
                        // scaled by the account's limit percent: original 30 and 2 levels give 32,
                        // and at a limit of 80 that is 32 × 80 × 0.01 = 25.6.
                        float DefAbilityCalc = EquipInfo.GetDefenceAbility_Original() + (UpgradeLevel - m_CurrentLevel);
                        DefAbilityCalc *= ObjectManagerScript.AccountTableScript.GetAccountEquipmentLimitValue(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() , EquipInfo.Grade) * 0.01f;
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", DefAbilityCalc);
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", EquipInfo.GetDefenceAbility());

                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Icon_Arrow").gameObject.SetActive(true);

                        if ((int)EquipInfo.GetAbility02() > 0)
                        {
                            // Ability value plus its per-level increase times the levels gained.
                            float Ability02LvupValue = EquipInfo.GetAbilityValue02() + (ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityLvupValue(EquipInfo.GetAbility02()) * (UpgradeLevel - m_CurrentLevel));

                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 02").gameObject.SetActive(true);
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 02").gameObject.GetComponent<UILabel>().text =
                                ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipInfo.GetAbility02(), Ability02LvupValue);                          
                          
                            // Places the arrow right of the ability label, at x + lineWidth / 3 +
                            // 10, and the next value 10 units further right.
                            Vector3 Temp = UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability02").localPosition;
                            Temp.x += (UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability02").gameObject.GetComponent<UILabel>().lineWidth / 3) + 10;
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 02").localPosition = Temp;
                            Temp.x += 10;
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 02").localPosition = Temp;
                        }
                        else
                        {
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 02").gameObject.SetActive(false);
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 02").gameObject.GetComponent<UILabel>().text = ""; 
                        }

                        if ((int)EquipInfo.GetAbility03() > 0)
                        {
                            float Ability03LvupValue = EquipInfo.GetAbilityValue03() + (ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityLvupValue(EquipInfo.GetAbility03()) * (UpgradeLevel - m_CurrentLevel));
                            
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 03").gameObject.SetActive(true);
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 03").gameObject.GetComponent<UILabel>().text =
                                ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipInfo.GetAbility03(), Ability03LvupValue);
                                
                            
                            Vector3 Temp = UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability03").localPosition;
                            Temp.x += (UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_Ability03").gameObject.GetComponent<UILabel>().lineWidth / 3) + 10;
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 03").localPosition = Temp;
                            Temp.x += 10;
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 03").localPosition = Temp;
                        }
                        else
                        {
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 03").gameObject.SetActive(false);
                            UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 03").gameObject.GetComponent<UILabel>().text = ""; 
                        }
                    }
                    else
                    {
                        // No level gain: arrows and next-level labels are cleared and defence
                        // shows its current value.
                        UI_SelectEquip.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(false);
                        UI_SelectEquip.transform.Find("Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = "";

                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", EquipInfo.GetDefenceAbility());
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = "";
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Power Equipment/Icon_Arrow").gameObject.SetActive(false);
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 02").gameObject.SetActive(false);
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 02").gameObject.GetComponent<UILabel>().text = "";
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Icon_Arrow 03").gameObject.SetActive(false);
                        UI_SelectEquip.transform.Find("Upgrade/Equipment/Label_LevelNext 03").gameObject.GetComponent<UILabel>().text = "";
                    }

                    // Progress label against the current level's span; with materials that cross a
                    // level, the first number can exceed the second.
                    UI_SelectEquip.transform.Find("Upgrade/Exp/Label_Support").gameObject.GetComponent<UILabel>().text = (EquipInfo.Exp + m_TotalExp - m_DefaultMinExp).ToString() + "/" + m_DefaultLevelExp.ToString();
                }
                else
                {
                    // When m_UpgradeLevel is at or above MAX_EQUIP_Lv, the preview gauge is simply
                    // shown full.
                    float GuageResult = 1.0f;
                    UI_SelectEquip.transform.Find("Upgrade/Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = GuageResult;
                }
            }
        }
    }

    /// <summary>
    /// Opens the double upgrade popup for the base item. The product is the EQUIPMENT_LEVEL_UPGRADE
    /// product for the base grade whose Param01 equals the base level. If none matches, nothing
    /// opens.
    /// </summary>
    public void On_UpgradeDouble()
    {
        // Clicks are ignored while this component is disabled; every button handler here starts
        // with this check.
        if (this.enabled == false)
        {
            return;
        }

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_BaseEquipIndex);

        if (EquipInfo != null)
        {
            EquipmentTable.EquipmentInfo EquipmentInfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipInfo.EquipnSN);

            if (EquipmentInfo != null)
            {
                List<ProductList.ProductInfo> Products = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.EQUIPMENT_LEVEL_UPGRADE , m_BaseEquipGrade);

                for (int i = 0; i < Products.Count; i++)
                {
                    if (Products[i].Param01 == m_BaseEquipLv)
                    {
                        m_ProductCode = Products[i].ProductCode;
                        m_PopupManger.Open_GunLevelUpDouble(m_Type , m_BaseEquipIndex , m_ProductCode, 0, Products[i].PriceType, Products[i].Price);
                        break;
                    }
                }
            }
        }
    }

	/// <summary>
	/// Level-mode Upgrade button. It needs at least one material and exactly one
	/// EQUIPMENT_LEVEL_UPGRADE product. In the tutorial it sends the request at once; otherwise it
	/// checks the balance of the product's currency, then sends the request directly or after a
	/// confirm popup.
	/// </summary>
	public void On_Upgrade()
	{
        if (this.enabled == false)
        {
            return;
        }

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		if (m_SelectEquipList.Count == 0)
		{
			m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25249));
			return;
		}
        else
        {
            MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_BaseEquipIndex);

            if (EquipInfo != null)
            {
                EquipmentTable.EquipmentInfo EquipmentInfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipInfo.EquipnSN);

                if (EquipmentInfo != null)
                {
                    List<ProductList.ProductInfo> Products = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.EQUIPMENT_LEVEL_UPGRADE, 0);
                    if (Products.Count == 1) //무기강화
                    {
                        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
                        {
                            // The tutorial overwrites the first selected index with 0 and sends
                            // through a separate request call, without the balance check or the
                            // m_RequestUpgrade guard.
                            m_SelectEquipList[0] = 0;
                            m_SelectEquipSNList.Clear();
                            m_ProductCode = Products[0].ProductCode;
                            CSDataProcessor.Instance().RequestUpgradeEquipment_t(0, m_ProductCode, m_BaseEquipIndex, m_SelectEquipList);
                            return;
                        }

                        //비용체크
                        if (Products[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
                        {
                            if (GameScript.GetDataManager().m_MyUserInfo.GetGamePoint() < m_TotalPrice)
                            {
                                m_PopupManger.Open_PopupError(-1);
                                return;
                            }
                        }
                        else if (Products[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
                        {
                            if (GameScript.GetDataManager().m_MyUserInfo.GetGameCash() < m_TotalPrice)
                            {
                                m_PopupManger.Open_PopupError(-2);
                                return;
                            }
                        }

                        m_SelectEquipSNList.Clear();
                        // Besides the grade test, this call fills m_SelectEquipSNList, which
                        // ShowEffect needs, so it must run before the request is sent.
                        bool DoubleCheck = IsSelectWeaponLevelHigher();
                        m_ProductCode = Products[0].ProductCode;
                        if (DoubleCheck == true)
                        {
                            // Materials of a higher grade than the base item trigger a confirm
                            // popup; RequestLevelUpgrade runs only if the player accepts.
                            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(5263), RequestLevelUpgrade);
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
    /// Sends a double upgrade: first argument 1, the product chosen in On_UpgradeDouble, and an
    /// empty material list. m_RequestUpgrade blocks repeats until the reply or the timeout.
    /// </summary>
    public void RequestLevelUpgradeDouble()
    {
        if (m_RequestUpgrade == false)
        {
            m_RequestUpgrade = true;
            m_IsDoubleUpgrade = true;
            m_SelectEquipList.Clear();
            CSDataProcessor.Instance().RequestUpgradeEquipment(1 , m_ProductCode, m_BaseEquipIndex, m_SelectEquipList);
            m_PopupManger.Open_WaitLoading(2, true, RequestTimeOver);
        }
    }

    /// <summary>
    /// Sends the normal upgrade with the selected materials once no request is pending. The loading
    /// popup gets RequestTimeOver so the guard is cleared if no reply arrives.
    /// </summary>
    void RequestLevelUpgrade()
    {
        if (m_RequestUpgrade == false)
        {
            m_RequestUpgrade = true;
            m_IsDoubleUpgrade = false;

            // Updates the base panel with the total material experience before the request goes
            // out.
            RefreshBaseWeaponInfo(m_TotalExp);

            CSDataProcessor.Instance().RequestUpgradeEquipment(0, m_ProductCode, m_BaseEquipIndex, m_SelectEquipList);
            m_PopupManger.Open_WaitLoading(2, true, RequestTimeOver);

            // Ends the weapon guide mode if it is running, after the request is sent.
            if (ObjectManagerScript.UIManagerScript.IsWeaponGuideMode() == true)
            {
                ObjectManagerScript.UIManagerScript.EndWeaponGuideMode();
            }
        }
    }

	/// <summary>
	/// Close button: closes this popup, which may open the info popup, and also closes the double
	/// popup if it is still showing.
	/// </summary>
	public void On_Close()
	{
        if (this.enabled == false)
        {
            return;
        }
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
        
        if (m_PopupManger.Pop_GunLevelupDouble != null && m_PopupManger.Pop_GunLevelupDouble.activeSelf == true)
        {
            m_PopupManger.Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().ClosePopup();
        }
    }

    /// <summary>
    /// Closes and hides this popup. In level mode it then opens the equipment info popup: mode 1
    /// with the before values after a successful upgrade, mode 2 otherwise. Clearing m_ShowEffect
    /// keeps the next close from reusing the result.
    /// </summary>
    public void ClosePopup()
    {
        m_PopupManger.ClosePopup(gameObject , true);
        gameObject.SetActive(false);

        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL)
        {
            if (m_ShowEffect)
            {
                m_PopupManger.Open_PopEquipmenInfo(1,-1 ,m_BaseEquipIndex, m_CurrentLevel, m_CurrentAbility01, m_CurrentAbility02, m_CurrentAbility03);
            }
            else
            {
                m_PopupManger.Open_PopEquipmenInfo(2);
            }
        }

        m_ShowEffect = false;
    }

    /// <summary>
    /// Closes and hides without opening any info popup.
    /// </summary>
    public void ClosePopup2()
    {
        m_PopupManger.ClosePopup(gameObject, true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Cycles the sort among date (0), quality (1) and level (2), wrapping after 2. It re-sorts the
    /// shared equipment list, lights the matching indicator and rebuilds the candidate list. The
    /// current selection is left as is.
    /// </summary>
    public void On_Sort()
    {
        if (this.enabled == false)
        {
            return;
        }
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_SortType++;

        if (m_SortType >= 3)
        {
            m_SortType = 0;
        }

        if (m_SortType == 0)
        {
            m_DataManager.m_MyEquipmentList.SortByDate(true);
            UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(true);
            UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(false);
        }
        else if (m_SortType == 1)
        {
            m_DataManager.m_MyEquipmentList.SortByQuality(true);
            UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(true);
            UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(false);
        }
        else if (m_SortType == 2)
        {
            m_DataManager.m_MyEquipmentList.SortByLevel(true);
            UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(true);
        }

        SetMaterialEquipInfo();
    }

    void OpenBuyPoint()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(1);
    }

    /// <summary>
    /// Plays the material-merge animation after a normal upgrade: it dims the background, draws
    /// each material's sprite into slots gun01, gun02 and on, plays the clip that matches the
    /// material count, waits its length, then calls ClosePopup.
    /// </summary>
    IEnumerator ShowEffect()
    {
        m_ShowEffect = true;
        UI_Effect.SetActive(true);
        UI_BG.SetActive(true);
        UI_BG.GetComponent<TweenAlpha>().ResetToBeginning();
        UI_BG.GetComponent<TweenAlpha>().PlayForward();
        UI_Effect.transform.Find("BaseDog").gameObject.SetActive(false);

        int TotalCount = m_SelectEquipList.Count;
        float Guage = 0f;
        // Each material's share of the added gauge fill; for 0.5 over 2 materials, that is 0.25.
        Guage = m_AddGuage / TotalCount;


        // Slots are filled from m_SelectEquipSNList, so this relies on IsSelectWeaponLevelHigher
        // having run in On_Upgrade; unknown ids leave their slot as it was.
        for (int i = 0; i < m_SelectEquipSNList.Count; i++)
        {
            EquipmentTable.EquipmentInfo EquipInfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(m_SelectEquipSNList[i]);
            if (EquipInfo != null)
            {
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/equip").GetComponent<UISprite>().spriteName = EquipInfo.spriteName;
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/equip").GetComponent<UISprite>().MakePixelPerfect();
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/equip").gameObject.SetActive(true);
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/gun").gameObject.SetActive(false);
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/dog").gameObject.SetActive(false);
            }
        }


        gameObject.transform.Find("Base/empty/Select").animation.Play();

        float WaitTime = 0f;
        // Counts 1 to 5 each have their own clip; any other count keeps WaitTime at 0, so the
        // popup closes on the next frame.
        if (TotalCount == 1)
        {
            gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_01");
            WaitTime = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"].length;
            
        }
        else if (TotalCount == 2)
        {
            gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_02");
            WaitTime = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_02"].length;
            
        }
        else if (TotalCount == 3)
        {
            gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_03");
            WaitTime = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_03"].length;
            
        }
        else if (TotalCount == 4)
        {
            gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_04");
            WaitTime = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_04"].length;
            
        }
        else if (TotalCount == 5)
        {
            gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_Move_05");
            WaitTime = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_05"].length;
            
        }

        yield return new WaitForSeconds(WaitTime);

        // m_ShowEffect is true here, so ClosePopup opens the info popup with the before values.
        ClosePopup();
    }

    /// <summary>
    /// Rebuilds m_SelectEquipSNList from the selected indexes, skipping any with no record. Returns
    /// true if any selected material's grade is above the base item's grade; level is not compared.
    /// </summary>
    public bool IsSelectWeaponLevelHigher()
    {
        m_SelectEquipSNList.Clear();
        bool Result = false;

        for (int i = 0; i < m_SelectEquipList.Count; i++)
        {
            MyEquipmentList.MYEquipmentInfo EquipInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_SelectEquipList[i]);
            if (EquipInfo != null)
            {
                if (EquipInfo.Grade > m_BaseEquipGrade)
                {
                    Result = true;
                }
                m_SelectEquipSNList.Add(EquipInfo.EquipnSN);
            }
        }
        return Result;
    }

    /// <summary>
    /// Loading-popup timeout callback; it only clears the guard so the player can retry.
    /// </summary>
    void RequestTimeOver(bool Success)
    {
        m_RequestUpgrade = false;
    }

    /// <summary>
    /// Linear search of the current selection for the given equipment index.
    /// </summary>
    public bool IsSelectecItem(int WeaponIndex)
    {
        for (int i = 0; i < m_SelectEquipList.Count; i++)
        {
            if (m_SelectEquipList[i] == WeaponIndex)
            {
                return true;
            }
        }
        return false;
    }

    public int GetBaseWeaponCategory()
    {
        return m_Category;
    }

    public int GetBaseWeaponGrade()
    {
        return m_BaseEquipGrade;
    }

    /// <summary>
    /// Shows the level and gauges the base item would have after gaining LastExp. It looks the base
    /// index up in the weapon list and the gun experience table; if no weapon record has that
    /// index, the panel is left unchanged.
    /// </summary>
    void RefreshBaseWeaponInfo(int LastExp)
    {
        MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseEquipIndex);
        if (MyWeaponInfo != null)
        {
            WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);

            int NewExp = MyWeaponInfo.Exp + LastExp;
            int NewLevel = ObjectManagerScript.GunExpTableScript.GetExpLevel(MyWeaponInfo.Grade, NewExp);
            int m_UIAtk = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, NewLevel, MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
            int m_LaneAmmo = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, NewLevel), System.MidpointRounding.AwayFromZero);
            int m_UIAtkLimit = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, NewLevel , MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
            int m_LaneAmmoLimit = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, NewLevel), System.MidpointRounding.AwayFromZero);


            // Same level after the gain: only the current level is shown, with no arrow.
            if (NewLevel == MyWeaponInfo.GetWeaponLv())
            {
                UI_SelectEquip.transform.Find("Upgrade/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + MyWeaponInfo.GetWeaponLv();
                UI_SelectEquip.transform.Find("Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = "";
                UI_SelectEquip.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(false);
            }
            else
            {
                UI_SelectEquip.transform.Find("Upgrade/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + MyWeaponInfo.GetWeaponLv();
                UI_SelectEquip.transform.Find("Upgrade/Label_LevelNext").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + NewLevel;
                UI_SelectEquip.transform.Find("Upgrade/Icon_Arrow").gameObject.SetActive(true);
            }

            int TotalLevel = ObjectManagerScript.GunExpTableScript.GetTotalLevelCount();
            // Guage02 is the current fill and Guage03 the fill after the gain. With min 0, max
            // 100, Exp 40 and LastExp 30, they are 0.4 and 0.7; if the level changes, Guage02 is
            // emptied.
            if (TotalLevel == MyWeaponInfo.GetWeaponLv())
            {
                UI_SelectEquip.transform.Find("Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0f;
            }
            else
            {
                float Max_Exp = ObjectManagerScript.GunExpTableScript.GetMaxExp(MyWeaponInfo.Grade, MyWeaponInfo.GetWeaponLv());
                float Min_Exp = ObjectManagerScript.GunExpTableScript.GetExp(MyWeaponInfo.Grade, MyWeaponInfo.GetWeaponLv());
                int TotalExpValue = (int)(Max_Exp - Min_Exp);
                int MinExp = (int)Min_Exp;

                UI_SelectEquip.transform.Find("Upgrade/Exp/Label_Support").gameObject.GetComponent<UILabel>().text = (NewExp - MinExp).ToString() + "/" + TotalExpValue.ToString();
                float GuageResult = (NewExp - Min_Exp) / (Max_Exp - Min_Exp);
                UI_SelectEquip.transform.Find("Upgrade/Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = GuageResult;
                if (NewLevel != MyWeaponInfo.GetWeaponLv())
                {
                    UI_SelectEquip.transform.Find("Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0f;
                }
                else
                {
                    float GuageResult2 = (MyWeaponInfo.Exp - Min_Exp) / (Max_Exp - Min_Exp);
                    UI_SelectEquip.transform.Find("Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = GuageResult2;
                }
            }
        }
    }
    
    /// <summary>
    /// Shows a new water balance. The old value is parsed back from the label text, so the label
    /// must hold a plain integer. With AddShow, the signed change (for example "+50" or "-30") is
    /// shown and faded by the alpha tween; otherwise the change label is blanked.
    /// </summary>
    public void SetWater(int Water , bool AddShow = true)
    {
        int OldWater = int.Parse(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
        transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();

        // Values above 9999 are drawn at 70% of the stored scale to fit; others are restored to
        // it.
        if (Water > 9999)
        {
            Vector3 Change = m_CashScale * 0.7f;
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = Change;
        }
        else
        {
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
        }

        if (AddShow == true)
        {
            int Temp = Water - OldWater;
            if (Temp < 0)
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Temp.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Temp.ToString();
            }
            
            // Restarts the alpha tween on the change label with its configured duration.
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "";
        }
    }

    /// <summary>
    /// Same as SetWater for gold, but the label shrinks to 90% only above 999999.
    /// </summary>
    public void SetPoint(int Point , bool AddShow = true)
    {
        int OldPoint = int.Parse(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
        transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();

        if (Point > 999999)
        {
            Vector3 Change = m_PointScale * 0.9f;
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = Change;
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
        }

        if (AddShow == true)
        {
            int Temp = Point - OldPoint;
            if (Temp < 0)
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Temp.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Temp.ToString();
            }
           
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "";
        }
    }

    /// <summary>
    /// Same pattern for hearts. Above 999 the label gets a leading "+"; int.Parse accepts a leading
    /// plus sign, so the next call can still read the old value. There is no scaling.
    /// </summary>
    public void SetHeart(int Heart, bool AddShow = true)
    {
        int OldHeart = int.Parse(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
        if (Heart > 999)
        {
            transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "+" + Heart.ToString();
        }
        else
        {
            transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString();
        }

        if (AddShow == true)
        {
            int Temp = Heart - OldHeart;
            if (Temp < 0)
            {
                transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Temp.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Temp.ToString();
            }
           
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "";
        }
    }

    /// <summary>
    /// Sell button: with materials picked, it adds up the sale value and asks for confirmation,
    /// running Sell if accepted; with none picked it shows a popup.
    /// </summary>
    void On_Sell()
    {
        if (this.enabled == false)
        {
            return;
        }

        if (m_SelectEquipList.Count == 0)
        {
            m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25249));
            return;   
        }
        else
        {
            //판매 수익 구하기
            int TotalSellPrice = 0;
            for (int i = 0, Count = m_SelectEquipList.Count; i < Count; i++)
            {
                MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_SelectEquipList[i]);
                if (EquipInfo != null)
                {
                    // Per item: the sell price for its grade × its level × a factor from the last
                    // digit of its id (1 → ×1, 2 → ×5, 3 → ×8); other digits add nothing. Price
                    // 10, level 4 and digit 2 give 10 × 4 × 5 = 200.
                    int SellPrice = DataManager.Instance().m_ServiceInfo.GetEquipSellPrice(EquipInfo.Grade);
                    int StarCount = EquipInfo.EquipnSN % 10;
                    if (StarCount == 1)
                    {
                        TotalSellPrice += SellPrice * EquipInfo.GetEquipLv();
                    }
                    else if (StarCount == 2)
                    {
                        TotalSellPrice += SellPrice * EquipInfo.GetEquipLv() * 5;
                    }
                    else if (StarCount == 3)
                    {
                        TotalSellPrice += SellPrice * EquipInfo.GetEquipLv() * 8;
                    }
                }
            }
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25303, 0, new string[] { TotalSellPrice.ToString() }), Sell);
        }        
    }

    /// <summary>
    /// Sends the sell request for the current selection and shows the loading popup. m_Request
    /// blocks repeats until SetRequest clears it.
    /// </summary>
    void Sell()
    {
        if (m_Request)
        {
            return;
        }

        m_Request = true;

        CSDataProcessor.Instance().RequestEquipmentSell(m_SelectEquipList);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true);
    }

    /// <summary>
    /// Lets outside code reset the sell guard, for example after the sell reply.
    /// </summary>
    public void SetRequest(bool Success)
    {
        m_Request = Success;
    }

    /// <summary>
    /// Compose-mode Choose button: it needs exactly one selected item, closes this popup (no info
    /// popup opens, since the mode is not level) and passes that item's index to the compose popup.
    /// </summary>
    public void On_Select()
    {
        if (this.enabled == false)
        {
            return;
        }

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
        {
            if (m_SelectEquipList.Count == 0)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25249));
                return;
            }
            else
            {
                if (m_SelectEquipList.Count == 1)
                {
                    ClosePopup();
                    m_PopupManger.Pop_EquipmentCompose.GetComponent<UIEHPopupEquipCompose>().SelectEquipment(m_SelectEquipList[0]);
                }
            }
        }
    }

}
