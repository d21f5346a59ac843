/*
 * Runs a popup that either levels up one owned weapon or combines it into a new one. Callers
 * choose the mode with SetType and the weapon with SetBaseWeaponIndex. Open then refreshes the
 * currency labels and, after a loading pause on the first open only, fills the weapon card, the
 * level gauge and the cost slots. The action button sends a below-level-10 request, a
 * level-10-and-up request that carries the slot weapon, or opens a compose product picker, each
 * guarded by a busy flag and a wait overlay. Server replies come through Process_Packet, which
 * updates gold, materials and weapons and then plays an animation coroutine that either rebuilds
 * or closes the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEHPopupWeaponUpgradeGlobal : UIEventHandler
{
    /// <summary>
    /// Set while ShowEffectCompose or ShowEffectUpgrade is waiting out its animation clip.
    /// On_UpgradeLevel returns at once while it is true, so no second request can start in the
    /// middle of an effect. Open clears it again in case the popup was closed while an effect was
    /// still running.
    /// </summary>
    private bool m_EffectPlaying;
    
    #region - Variables -
    /// <summary>
    /// Weapon id of the weapon placed in the slot, captured by SelectWeapon. ShowEffectUpgrade
    /// reads it once to draw the first effect icon on a level-10-and-up upgrade and then resets it
    /// to 0.
    /// </summary>
    private EWeaponName EffectWeaponSN;
    /// <summary>
    /// Base weapon id captured by SetBaseWeaponInfo. ShowEffectCompose uses it to look up the grade
    /// that decides which material effect slots appear, and then resets it to 0, so each compose
    /// effect needs a fresh SetBaseWeaponInfo call.
    /// </summary>
    private EWeaponName EffecBasetWeaponSN;
    /// <summary>
    /// Mid and high compose material types, stored by SetMaterialInfo in compose mode.
    /// ShowEffectCompose reuses them after the reply so that the effect slots show the same
    /// material sprites as the cost icons did.
    /// </summary>
    private CommonDefine.EWeaponMaterialType m_MidType;
    private CommonDefine.EWeaponMaterialType m_HighType;
    
    /// <summary>
    /// Index of the weapon made by a successful compose, taken from the first item in the reply.
    /// ShowEffectCompose opens the gun info popup on it once the compose clip has finished.
    /// </summary>
    public int              m_NewWeaponIndex;
    /// <summary>
    /// Panels assigned in the Inspector: the slot weapon card, the material cost boxes, the level
    /// gauge and the base weapon card. Awake hides all four, and SetOpenDepth lifts the slot card
    /// and the cost boxes one depth above the popup.
    /// </summary>
    public GameObject       UI_SlotGun;       
    public GameObject       UI_SlotItem;      
    public GameObject       UI_Gauge;              
    public GameObject       UI_BaseWeapon;    
    /// <summary>
    /// Current mode. It chooses the branch taken in SetMaterialInfo, SetGaugeInfo and
    /// On_UpgradeLevel. ShowEffectUpgrade switches it to compose mode after a successful upgrade to
    /// level 15 on a weapon below grade 4.
    /// </summary>
    public CommonDefine.EUpgradeMode m_Type;
               
    /// <summary>
    /// Temporary list used to pass the slot weapon to the server. Each request method adds one
    /// entry before the call and clears the list right after it, so the list is empty between
    /// requests.
    /// </summary>
    private List<int>       m_SelectWeaponList = new List<int>();
    /// <summary>
    /// Category of the base weapon, set by SetBaseWeaponInfo. Category + 1 is cast to the awaken
    /// material type everywhere it is used, so for example category 2 reads, checks and shows
    /// awaken type 3.
    /// </summary>
    private int             m_Category;
    /// <summary>
    /// Index of the weapon being upgraded in the owned weapon list. When it is -1 while the
    /// tutorial runs, every panel method builds a record in memory instead of looking one up.
    /// </summary>
    private int             m_BaseWeaponIndex;
    private int             m_EffectBaseWeaponIndex;
    /// <summary>
    /// Base weapon record cached by SetBaseWeaponInfo. CheckWeaponUpgrade prices types 0 and 1 from
    /// this record, which is why InitInfo calls SetBaseWeaponInfo before SetMaterialInfo.
    /// </summary>
    private MyWeaponList.MYWeaponInfo    m_BaseMyWeaponInfo;
    /// <summary>
    /// Grade of the base weapon, which On_UpgradeLevel passes to the compose product picker and
    /// GetBaseWeaponGrade returns.
    /// </summary>
    private int             m_BaseGrade;
    /// <summary>
    /// Slot weapon index. SetSlotWeaponInfo resets it to 0 for an empty slot, SelectWeapon sets it,
    /// and both request methods add it to m_SelectWeaponList.
    /// </summary>
    private int             m_SelectWeaponIndex;
    /// <summary>
    /// Set when an upgrade effect starts; cleared by Open and by ClosePopup.
    /// </summary>
    private bool            m_ShowEffect;
    /// <summary>
    /// Busy flag for level requests. Both request methods set it and return early while it is set.
    /// Either level reply handler clears it, and so does RequestTimeOver when the wait overlay
    /// calls back.
    /// </summary>
    private bool            m_RequestUpgrade;
    /// <summary>
    /// Designed scale of the water and gold labels, read once in Awake. SetWater and SetPoint scale
    /// from these saved values and restore them, so repeated large values never shrink the labels
    /// further.
    /// </summary>
    private Vector3         m_CashScale;
    private Vector3         m_PointScale;
    /// <summary>
    /// Material count from a level reply whose material type is 1; any other reply sets it to 0.
    /// </summary>
    private int             m_LvUpReward;
    /// <summary>
    /// Busy flag for compose. It is set after the compose request is sent and cleared by the
    /// compose reply, by RequestComplete from the wait overlay, or through SetRequest. Open also
    /// resets it.
    /// </summary>
    private bool            m_Request;
    #endregion
    #region - Mono Function -
    //! @BRIEF AWAKE
    //! @RETURN N/A
    //! @DESC  컴포넌트를 초기화 한다.
    protected override void Awake()
    {
        base.Awake();
        
        // Sets the caption of the result row and blanks both damage labels, so no old number shows
        // before SetGaugeInfo fills them.
        this.transform.FindChild("Base/Guninfo/Compose_Result/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2177, 0) + ":";
        transform.Find("Base/Effect/UpgradeEffect/BaseDog").gameObject.SetActive(false);
        this.transform.FindChild("Base/Guninfo/Compose_Result/Before_Damage").GetComponent<UILabel>().text = string.Empty;
        this.transform.FindChild("Base/Guninfo/Compose_Result/Result_Damage").GetComponent<UILabel>().text = string.Empty;
            
        // Gun
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Limit").gameObject.SetActive(false);
        // Clears the slot weapon card to an empty look: the level and damage labels are blanked,
        // and the four category labels, all six grade stars and the skill row are hidden.
        // SelectWeapon later turns on only the parts that apply to the chosen weapon.
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Level").GetComponent<UILabel>().text = string.Empty;
             
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality01").gameObject.SetActive(false);
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality02").gameObject.SetActive(false);
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality03").gameObject.SetActive(false);   
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality04").gameObject.SetActive(false);
       
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star01").gameObject.SetActive(false);
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star02").gameObject.SetActive(false);
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star03").gameObject.SetActive(false);
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star04").gameObject.SetActive(false);            
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star05").gameObject.SetActive(false);
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star06").gameObject.SetActive(false);
        
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill").gameObject.SetActive(false);
        
        // Hides both cross markers on the slot card; no other shown code turns them back on.
        UI_SlotGun.transform.FindChild("Base_cross_01").gameObject.SetActive(false);
        UI_SlotGun.transform.FindChild("Base_cross_03").gameObject.SetActive(false);
                
        // All four panels start hidden. SetBaseWeaponInfo, SetGaugeInfo and SetMaterialInfo later
        // show only the ones the current mode and level need.
        UI_BaseWeapon.gameObject.SetActive(false);
        UI_SlotGun.gameObject.SetActive(false);
        UI_SlotItem.gameObject.SetActive(false);
        UI_Gauge.gameObject.SetActive(false);
        
        this.transform.FindChild("Base/Guninfo/trance_Gun/Tooltip").gameObject.SetActive(false);

        // The scales are read here, before SetWater or SetPoint can change them, so their 0.7 and
        // 0.9 reductions always start from the designed size and never build on each other.
        m_CashScale = this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
        m_PointScale = this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
    }
    
    //! @BRIEF START
    //! @RETURN N/A
    //! @DESC  Awake함수 수행 이후에 레퍼런스 조작 할 때 이용
    private void Start()
    {

    }

    //! @BIRIEF UPDATE
    //! @RETURN N/A
    //! @DESC  매 프레임마다 업데이트 수행
    private void Update()
    {
    }
    #endregion
    #region - Initialize -
    //! @BRIEF INITIALIZE
    //! @RETURN VOID
    //! @DESC  외부에서 초기화에 대한 처리 요구시 호출
    public override void Initialize()
    {
        base.Initialize();
    }
    #endregion
    #region - Open Close -
    //! @BRIEF  OPEN UI처리
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   UI처리
    public override void Open()
    {
        // Clears every busy and effect flag, so a popup that was closed during a request or an
        // animation opens ready for use.
        m_Request = false;
        m_ShowEffect = false;
        m_RequestUpgrade = false;
        m_EffectPlaying = false;
        
        // Shows the balances without a change value, because passing false blanks the add label
        // instead of showing the difference from the old text.
        SetWater(m_DataManager.m_MyUserInfo.GetGameCash(), false);
        SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint(), false);
        
        // The panels are filled in a coroutine so that the first open can pause for the loading
        // overlay before InitInfo runs.
        StartCoroutine(LoadUI());
    }
    private IEnumerator LoadUI()
    {
        // Only the first open shows the loading overlay for 0.2 seconds with the base card hidden.
        // After that m_LoadUI stays true, and later opens go straight to InitInfo in the same
        // frame.
        if (m_LoadUI == false)
        {
            UI_BaseWeapon.SetActive(false);
            m_PopupManger.Open_WaitLoading(3, false, null);
            yield return new WaitForSeconds(0.2f);
            m_PopupManger.Close_WaitLoading(false);
            m_LoadUI = true;
        }
        
        InitInfo();
    }
    public void InitInfo()
    {
        // Resets the action buttons to the enabled state with the alternate button hidden.
        // SetMaterialInfo then turns the disabled twin on where the player cannot afford the step.
        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(true);
        transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(false);
        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp2").gameObject.SetActive(false);
                
        // The order matters: SetBaseWeaponInfo caches the base record, its category and grade,
        // which SetMaterialInfo and CheckWeaponUpgrade read. The final step samples the compose
        // clip at time 0, so the effect objects go back to their start pose.
        SetBaseWeaponInfo();
        SetGaugeInfo();        
        SetMaterialInfo();
        
        InitComposeAnimations();
    }

    //! @BRIEF  CLOSE UI처리
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   UI처리
    public override void Close()
    {
                
    }

    //! @BRIEF   SetOpenDepth 세팅
    //! @RETURN  VOID
    //! @PARAM   current depth
    //! @DESC    Open에서 넘어온 CurrentDepth 값에 맞추어 UIPanel 에서 사용하는 depth 값을 세팅
    public override void SetOpenDepth(int CurrentDepth)
    {
        // The popup takes the given depth, and the slot card and cost boxes take one more, so
        // their widgets draw on top of the popup.
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;  
        
        UI_SlotItem.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        UI_SlotGun.GetComponent<UIPanel>().depth = CurrentDepth + 1;
    }
    #endregion
    #region - Functions -
    public void SetType(CommonDefine.EUpgradeMode Type)
    {
        // This mode is read the next time InitInfo or any of the panel fill methods run, so it
        // should be set before Open.
        m_Type = Type;
    }
    
    public void SetBaseWeaponIndex(int BaseWeaponIndex)
    {
        // Like SetType, this index is read the next time the panels are filled, so it should be
        // set before Open.
        m_BaseWeaponIndex = BaseWeaponIndex;
    }    
    
    //! @BRIEF   강화 가능 여부 확인
    //! @RETURN  BOOL
    //! @PARAM   Type
    public bool CheckWeaponUpgrade(int Type)
    {
        // Returns whether the player can afford the step picked by Type. Type 0 checks gold only,
        // 1 checks gold and the category's awaken material, 2 checks all three compose materials,
        // and any other Type returns true. While the tutorial runs every check passes.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
            return true;
        
        if (Type == 0)
        {
            // The test is less than or equal, so a price of 500 with exactly 500 gold passes and
            // 501 fails.
            int CurPointm_DataManager = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceGold(m_BaseMyWeaponInfo);
            
            if (CurPointm_DataManager <= DataManager.Instance().m_MyUserInfo.GetGamePoint())
                return true;
            else
                return false;
        }    
        else if (Type == 1)
        {
            int CurPointManagerDataManager = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceGold(m_BaseMyWeaponInfo);
            int NeedMaterial = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceMaterial(m_BaseMyWeaponInfo);
            
            // An empty branch means the check passed; the method goes on to the material test and
            // returns false only on a shortfall.
            if (CurPointManagerDataManager <= DataManager.Instance().m_MyUserInfo.GetGamePoint())
            {
            }
            else
                return false;
            
            // The awaken material is chosen as category + 1, so for example a category 0 weapon
            // checks awaken type 1.
            if (NeedMaterial <= m_DataManager.m_ServiceInfo.GetWeaponAwakenPosion((CommonDefine.EWeaponAwakenType)(m_Category + 1)))
            {
            }
            else
                return false;
            
            return true;
        }    
        else if (Type == 2)
        {
            // Type 2 looks the base weapon up again by index instead of using the cached record,
            // so it reads the category stored in the list.
            MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
            WeaponList.WeaponInfo winfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
            
            CommonDefine.EWeaponMaterialType Mid = DataManager.Instance().m_ServiceInfo.GetMidGunComposeMaterial(info.Category);
            CommonDefine.EWeaponMaterialType High = DataManager.Instance().m_ServiceInfo.GetHighGunComposeMaterial(info.Category);      
            
            int CurrentLow = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Low_All);
            int CurrentMid = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(Mid);
            int CurrentHigh = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(High);
            
            // Counts come back in low, mid, high order for the weapon's grade, and every one must
            // be covered. A zero count is met by any stock that is not negative, so materials the
            // grade does not need never block the check.
            int[] MaterialCounts = ObjectManagerScript.WeaponTranscendTableScript.GetGunComposeMaterialCounts(winfo.Grade);
            
            if (MaterialCounts[0] <= CurrentLow && MaterialCounts[1] <= CurrentMid && MaterialCounts[2] <= CurrentHigh)
                return true;
            else
                return false;
        }
        
        return true;
    }
    
    //! @BRIEF  재료 정보 셋팅
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   강화/조합에 필요한 재료 표시하기
    public void SetMaterialInfo()
    {
        // Moves the cost icons back to their default spots before this pass moves any of them, so
        // a layout left from another mode or grade does not carry over.
        InitIcon_GunsmithPos();
        
        // Level mode below 10 shows one centered gold cost. Level mode at 10 and above shows gold
        // and the awaken material in the left box, next to the slot weapon card. Compose mode
        // shows up to three centered material costs.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            MyWeaponList.MYWeaponInfo info = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
            
            if (info != null)
            {
                // 소 강화
                if (info.GetWeaponLv() < 10)
                {
                    // Levels 1 to 9 cost only gold, so the center box shows its single middle icon
                    // and the slot weapon card stays hidden.
                    UI_SlotItem.SetActive(true);
                    UI_SlotGun.SetActive(false);
                    
                    UI_SlotItem.transform.FindChild("ItemBox_left").gameObject.SetActive(false);
                    UI_SlotItem.transform.FindChild("ItemBox_Center").gameObject.SetActive(true);
                    
                    int CurPoint = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceGold(info);
                    int ManagerPoint = m_DataManager.m_MyUserInfo.GetGamePoint();
                    
                    UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_01").gameObject.SetActive(false);
                    UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_03").gameObject.SetActive(false);
                    UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02").gameObject.SetActive(true);
                    
                    // The price goes into the normal label when it is affordable or while the
                    // tutorial runs, and into the not-enough label otherwise. The other label is
                    // blanked so that only one of them shows.
                    UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02/Icon").GetComponent<UISprite>().spriteName = "gold08";
                    
                    if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02/Label").GetComponent<UILabel>().text = CurPoint.ToString();
                        UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                    }
                    else if (CurPoint > ManagerPoint)
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02/Label").GetComponent<UILabel>().text = string.Empty;
                        UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02/Label_Notenough").GetComponent<UILabel>().text = CurPoint.ToString();
                    }
                    else
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02/Label").GetComponent<UILabel>().text = CurPoint.ToString();
                        UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                    }
                    
                    // Gold icons here get SetType(1, 0), the awaken icon gets SetType(2, category
                    // + 1) and compose icons get SetType(3, material type).
                    UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02").GetComponent<MaterialsInfo>().SetType(1, 0);
                    
					// The button follows CheckWeaponUpgrade(0): the enabled button shows when gold
					// covers the price, and otherwise the disabled twin shows with the same
					// caption.
					if (CheckWeaponUpgrade(0))
                    {
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(true);
                        
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4050, 0);
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(false);
                        
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(true);
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4050, 0);
                    }
                }
                else
                {
                    // Levels 10 and up also use a slot weapon, so both boxes show. The left box
                    // holds gold in icon 02 and the category's awaken material in icon 03, while
                    // icon 01 stays hidden.
                    UI_SlotItem.SetActive(true);
                    UI_SlotGun.SetActive(true);
                    
                    UI_SlotItem.transform.FindChild("ItemBox_left").gameObject.SetActive(true);
                    UI_SlotItem.transform.FindChild("ItemBox_Center").gameObject.SetActive(false);

                    UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_01").gameObject.SetActive(false);
                    UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02").gameObject.SetActive(true);
                    UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03").gameObject.SetActive(true);
                    
                    int CurPoint = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceGold(info);
                    int NeedMaterial = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceMaterial(info);
                    int ManagerPoint = m_DataManager.m_MyUserInfo.GetGamePoint();
                    
                    if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02/Label").GetComponent<UILabel>().text = CurPoint.ToString();
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                    }
                    else if (CurPoint > ManagerPoint)
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02/Label").GetComponent<UILabel>().text = string.Empty;
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02/Label_Notenough").GetComponent<UILabel>().text = CurPoint.ToString();
                    }
                    else
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02/Label").GetComponent<UILabel>().text = CurPoint.ToString();
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                    }
                    
                    UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02/Icon").GetComponent<UISprite>().spriteName = "gold08";
                    UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02").GetComponent<MaterialsInfo>().SetType(1, 0);
                    
                    // Stock shows as owned/needed. For example, 3 owned against 5 needed shows 3/5
                    // in the not-enough label, and 6 owned shows 6/5 in the normal label. While
                    // the tutorial runs it shows needed/needed, so it always reads as complete.
                    int CurrentMaterial = m_DataManager.m_ServiceInfo.GetWeaponAwakenPosion((CommonDefine.EWeaponAwakenType)(m_Category + 1));
                    
                    if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03/Label").GetComponent<UILabel>().text = NeedMaterial.ToString() + "/" + NeedMaterial.ToString();
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                    }
                    else if (NeedMaterial > CurrentMaterial)
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03/Label").GetComponent<UILabel>().text = string.Empty;
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03/Label_Notenough").GetComponent<UILabel>().text = CurrentMaterial.ToString() + "/" + NeedMaterial.ToString();
                    }
                    else
                    {
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03/Label").GetComponent<UILabel>().text = CurrentMaterial.ToString() + "/" + NeedMaterial.ToString();
                        UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                    }
                    
                    UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((CommonDefine.EWeaponAwakenType)(m_Category + 1)).spriteName2;
                    UI_SlotItem.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03").GetComponent<MaterialsInfo>().SetType(2, m_Category + 1);
                    
                    //! 슬롯에 들어갈 무기정보셋팅
                    SetSlotWeaponInfo();
                    
                    // The button starts disabled because the slot is empty at this point.
                    // SelectWeapon checks again with CheckWeaponUpgrade(1) once a weapon is
                    // placed.
                    transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(false);
                    transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(true);
                }
            }
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            MyWeaponList.MYWeaponInfo info = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
            
            //! 튜토리얼 강제 조합 무기 셋팅
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseWeaponIndex == -1)
            {
                // While the tutorial runs with no real weapon, a record is built in memory so that
                // the compose cost can be priced. WeaponLv2 is written as 15 plus
                // WeaponLvCheckSum, the same form SelectWeapon uses when it writes level 1.
                info = new MyWeaponList.MYWeaponInfo();
                info.WeaponSN = EWeaponName.E_Gun_Czech61;
                WeaponList.WeaponInfo weapons = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
                info.WeaponLv2 = 15 + info.WeaponLvCheckSum;
                info.Exp = 0;
                info.Ability[0] = EWeaponAbility.E_None;
                info.SetAbilityLv(0, 0);
                info.Ability[1] = EWeaponAbility.E_Lock;
                info.SetAbilityLv(1, 0);
                info.Ability[2] = EWeaponAbility.E_Lock;
                info.SetAbilityLv(2, 0);
                info.Category = weapons.Category;
                info.Grade = weapons.Grade;
                info.IsLock = false;
                info.transcendLv = 0;
                info.transcendValue = 0;    
                info.transcendCount = 0;
            }
            
            if (info != null)
            {
                // A null weapon or a missing table entry leaves every panel and button as it was
                // before this call.
                WeaponList.WeaponInfo winfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
                
                if (winfo != null)
                {
                    UI_SlotItem.gameObject.SetActive(true);
                    UI_SlotGun.gameObject.SetActive(false);
                  
                    UI_SlotItem.transform.FindChild("ItemBox_left").gameObject.SetActive(false);
                    UI_SlotItem.transform.FindChild("ItemBox_Center").gameObject.SetActive(true);
                    
                    CommonDefine.EWeaponMaterialType Mid = DataManager.Instance().m_ServiceInfo.GetMidGunComposeMaterial(info.Category);
                    CommonDefine.EWeaponMaterialType High = DataManager.Instance().m_ServiceInfo.GetHighGunComposeMaterial(info.Category);
                    // Kept for ShowEffectCompose, which shows the same mid and high sprites once
                    // the compose reply arrives.
                    m_MidType = Mid;
                    m_HighType = High;
                    
                    // Index i of the counts maps to icon Icon_Gunsmith_0(i+1): index 0 is the low
                    // material for all categories, 1 is the mid type and 2 is the high type for
                    // this category.
                    int[] MaterialCounts = ObjectManagerScript.WeaponTranscendTableScript.GetGunComposeMaterialCounts(winfo.Grade);
                    
                    // Counts the materials with a count above zero seen so far. The layout below
                    // is applied again after each index, so the final placement matches the total.
                    int Cnt = 0;
                    
                    for (int i = 0; i < MaterialCounts.Length; i++)
                    {
                        // A zero-count material hides its icon and blanks its label, so it takes
                        // no space in the layout.
                        if (MaterialCounts[i] == 0)
                        {
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1)).gameObject.SetActive(false);
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Label").GetComponent<UILabel>().text = string.Empty;
                        }
                        else
                        {
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1)).gameObject.SetActive(true);
                            
                            // 전체 일반 강화석
                            int CurrentMaterials = 0;
                            
                            if (i == 0)
                            {
                                CurrentMaterials = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Low_All);
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Icon").GetComponent<UISprite>().spriteName = "icon_str_down";
                                UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1)).GetComponent<MaterialsInfo>().SetType(3, 0);
                                Cnt += 1;
                            }
                            else if (i == 1)
                            {
                                CurrentMaterials = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(Mid);
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(Mid).spriteName;
                                UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1)).GetComponent<MaterialsInfo>().SetType(3, (int)Mid);
                                Cnt += 1;
                            }
                            else if (i == 2)
                            {
                                CurrentMaterials = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(High);
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(High).spriteName;
                                UI_SlotItem.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1)).GetComponent<MaterialsInfo>().SetType(3, (int)High);
                                Cnt += 1;
                            }
                            
                            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseWeaponIndex == -1)
                            {
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Label").GetComponent<UILabel>().text = MaterialCounts[i].ToString() + "/" + MaterialCounts[i].ToString();
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                            }
                            else if (MaterialCounts[i] > CurrentMaterials)
                            {
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Label").GetComponent<UILabel>().text = string.Empty;
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Label_Notenough").GetComponent<UILabel>().text = CurrentMaterials.ToString() + "/" + MaterialCounts[i].ToString();
                            }
                            else
                            {
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Label").GetComponent<UILabel>().text = CurrentMaterials.ToString() + "/" + MaterialCounts[i].ToString();
                                UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_0" + (i + 1) + "/Label_Notenough").GetComponent<UILabel>().text = string.Empty;
                            }
                        }
                        
                        // The icons are centered by how many are shown: 1 puts icon 01 at 0, 2
                        // puts icons 01 and 02 at -43 and 43, and 3 puts them at -86, 0 and 86.
                        // Only icons 01 and 02 move for counts 1 and 2, so the layout is centered
                        // when the needed materials come first.
                        if (Cnt == 1)
                        {
                            // 슬롯아이콘이 비어있다면 센타에 재료보이기
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_01").localPosition = new Vector3(0, 0, 0);
                        }
                        else if (Cnt == 2)
                        {
                            // 재료가 2개일떄 셋팅
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_01").localPosition = new Vector3(-43, 0, 0);
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02").localPosition = new Vector3(43, 0, 0);                            
                        }
                        else if (Cnt == 3)
                        {
                            // 재료가 3개가 모두 필요할때 셋팅
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_01").localPosition = new Vector3(-86, 0, 0);
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02").localPosition = new Vector3(0, 0, 0);
                            UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_03").localPosition = new Vector3(86, 0, 0);
                        }
                    }
                    
                    // The compose button follows CheckWeaponUpgrade(2), with the enabled and
                    // disabled twins switched the same way as in level mode.
                    if (CheckWeaponUpgrade(2))
                    {
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(true);
                        
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4061, 0);
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(false);
                        
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(true);
                        transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4061, 0);
                    }
                }
            }
        }
    }
    
    //! @BRIEF  게이지 정보 셋팅
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   레벨 게이지와 데미지 변화 표시하기
    public void SetGaugeInfo()
    {
        // Level mode shows the 15-step gauge, the damage at levels 1 and 15, and the damage at the
        // current and next level. Compose mode hides the gauge, shows the weapon card with grade
        // stars, and shows the current damage on both sides.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            MyWeaponList.MYWeaponInfo info = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
            
            if (info != null)
            {
                UI_Gauge.gameObject.SetActive(true);
                transform.FindChild("Base/Guninfo/trance_Gun").gameObject.SetActive(false);
                
                // Damage is rounded half away from zero, so 12.5 shows as 13 and 12.4 as 12; the
                // same rounding is used for every damage label here.
                int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamageOriginal(info.WeaponSN, 1, info.Category, info.transcendLv, info.transcendValue), MidpointRounding.AwayFromZero);
                UI_Gauge.transform.FindChild("Before/Damage").GetComponent<UILabel>().text = Damage.ToString();
                
                Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamageOriginal(info.WeaponSN, 15, info.Category, info.transcendLv, info.transcendValue), MidpointRounding.AwayFromZero);
                UI_Gauge.transform.FindChild("After/Damage").GetComponent<UILabel>().text = Damage.ToString();
                
                string LevelIndex = "0";
                
                // Cells G01 to G15 are lit up to the current level, so level 7 lights G01 through
                // G07. The index is padded to two digits below 10 to match the cell names.
                for (int i = 0; i < 15; i++)
                {
                    if (i + 1 < 10)
                        LevelIndex = "0" + (i + 1).ToString();
                    else
                        LevelIndex = (i + 1).ToString();
                    
                    if (i + 1 <= info.GetWeaponLv())
                        UI_Gauge.transform.FindChild("On/Grid/G" + LevelIndex).gameObject.SetActive(true);
                    else
                        UI_Gauge.transform.FindChild("On/Grid/G" + LevelIndex).gameObject.SetActive(false);
                }
                
                // The green arrow marks levels up to 10 and the red arrow marks levels above 10.
                // Its x is 20 per level counted from level 1, so level 1 sits at 0 and level 12 at
                // 220; the 201.2 starting x is always overwritten.
                if (info.GetWeaponLv() <= 10)
                {
                    UI_Gauge.transform.FindChild("LevleArrow_green").gameObject.SetActive(true);
                    UI_Gauge.transform.FindChild("LevleArrow_Red").gameObject.SetActive(false);
                    
                    Vector3 _vec3 = new Vector3(0, -22.4f, 0);
                    _vec3.x = 20 * (info.GetWeaponLv() - 1);
                    UI_Gauge.transform.FindChild("LevleArrow_green").localPosition = _vec3;
                    UI_Gauge.transform.FindChild("LevleArrow_green").FindChild("Label").GetComponent<UILabel>().text = "LV" + info.GetWeaponLv();
                }
                else if (info.GetWeaponLv() > 10)
                {
                    UI_Gauge.transform.FindChild("LevleArrow_green").gameObject.SetActive(false);
                    UI_Gauge.transform.FindChild("LevleArrow_Red").gameObject.SetActive(true);
                    
                    Vector3 _vec3 = new Vector3(201.2f, -22.4f, 0);
                    _vec3.x = 20 * (info.GetWeaponLv() - 1);
                    UI_Gauge.transform.FindChild("LevleArrow_Red").localPosition = _vec3;   
                    UI_Gauge.transform.FindChild("LevleArrow_Red").FindChild("Label").GetComponent<UILabel>().text = "LV" + info.GetWeaponLv();
                }
                
                transform.FindChild("Base/Guninfo/Compose_Result").gameObject.SetActive(true);
                
                Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamageOriginal(info.WeaponSN, info.GetWeaponLv(), info.Category, info.transcendLv, info.transcendValue), MidpointRounding.AwayFromZero);
                this.transform.FindChild("Base/Guninfo/Compose_Result/Before_Damage").GetComponent<UILabel>().text = Damage.ToString();
                
                // The result label shows the damage one level above the current one.
                Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamageOriginal(info.WeaponSN, info.GetWeaponLv() + 1, info.Category, info.transcendLv, info.transcendValue), MidpointRounding.AwayFromZero);
                this.transform.FindChild("Base/Guninfo/Compose_Result/Result_Damage").GetComponent<UILabel>().text = Damage.ToString();
            }
        }    
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            UI_Gauge.gameObject.SetActive(false);
            transform.FindChild("Base/Guninfo/trance_Gun").gameObject.SetActive(true);
            // Compose keeps the result row visible but with equal numbers on both sides.
            transform.FindChild("Base/Guninfo/Compose_Result").gameObject.SetActive(true);
            
            MyWeaponList.MYWeaponInfo info = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);

            //! 튜토리얼 강화 조합 무기 셋팅
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseWeaponIndex == -1)
            {
                info = new MyWeaponList.MYWeaponInfo();
                info.WeaponSN = EWeaponName.E_Gun_Czech61;
                WeaponList.WeaponInfo weapons = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
                info.WeaponLv2 = 15 + info.WeaponLvCheckSum;
                info.Exp = 0;
                info.Ability[0] = EWeaponAbility.E_None;
                info.SetAbilityLv(0, 0);
                info.Ability[1] = EWeaponAbility.E_Lock;
                info.SetAbilityLv(1, 0);
                info.Ability[2] = EWeaponAbility.E_Lock;
                info.SetAbilityLv(2, 0);
                info.Category = weapons.Category;
                info.Grade = weapons.Grade;
                info.IsLock = false;
                info.transcendLv = 0;
                info.transcendValue = 0;
                info.transcendCount = 0;
            }
            
            if (info != null)
            {
                // Compose does not change damage here, so the before and after labels show the
                // same value.
                int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamageOriginal(info.WeaponSN, info.GetWeaponLv(), info.Category, info.transcendLv, info.transcendValue), MidpointRounding.AwayFromZero);
                
                this.transform.FindChild("Base/Guninfo/Compose_Result/Before_Damage").GetComponent<UILabel>().text = Damage.ToString();
                this.transform.FindChild("Base/Guninfo/Compose_Result/Result_Damage").GetComponent<UILabel>().text = Damage.ToString();
                
                // Stars are lit up to grade + 1 out of six, so grade 2 lights three stars. The
                // base card, by contrast, lights stars up to the grade itself.
                for (int i = 0; i < 6; i++)
                {
                    if (info.Grade + 1 >= i + 1)
                        transform.FindChild("Base/Guninfo/trance_Gun/MainWeaponInfo 01/Button/Star/star0" + (i + 1)).gameObject.SetActive(true);
                    else
                        transform.FindChild("Base/Guninfo/trance_Gun/MainWeaponInfo 01/Button/Star/star0" + (i + 1)).gameObject.SetActive(false);
                }
            }
        }
        
        // Shared by both modes. TranscendArrow is placed to the right of the result label, at its
        // x plus half its line width plus half the arrow width plus 5. The middle arrow is then
        // centered between the right edge of the before label and the result label's x. For
        // example, a before label at 0 with line width 40 and a result at 100 puts the arrow at (0
        // + 20 + 100) / 2 = 60.
        Vector3 pos = this.transform.FindChild("Base/Guninfo/Compose_Result/Result_Damage").localPosition;
        pos.x += this.transform.FindChild("Base/Guninfo/Compose_Result/Result_Damage").GetComponent<UILabel>().lineWidth / 2;
        
        Vector3 pos2 = this.transform.FindChild("Base/Guninfo/Compose_Result/TranscendArrow").localPosition;
        pos2.x = pos.x + this.transform.FindChild("Base/Guninfo/Compose_Result/TranscendArrow").GetComponent<UISprite>().width / 2 + 5;
        this.transform.FindChild("Base/Guninfo/Compose_Result/TranscendArrow").localPosition = pos2;
        
        // 화살표 위치 조정
        pos2 = this.transform.FindChild("Base/Guninfo/Compose_Result/arrow").localPosition;
        pos2.x = (this.transform.FindChild("Base/Guninfo/Compose_Result/Before_Damage").localPosition.x + this.transform.FindChild("Base/Guninfo/Compose_Result/Before_Damage").GetComponent<UILabel>().lineWidth / 2
            + this.transform.FindChild("Base/Guninfo/Compose_Result/Result_Damage").localPosition.x) / 2;
        this.transform.FindChild("Base/Guninfo/Compose_Result/arrow").localPosition = pos2;
    }
    
    
    //! @BRIEF  ComposeToolTip_Press 송신
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   ComposeToolTip_Press 송신
    private void On_ComposeToolTip_Press()
    {
        // The tooltip shows only while it is held down; the release handler below hides it again.
        this.transform.FindChild("Base/Guninfo/trance_Gun/Tooltip").gameObject.SetActive(true);
    }

    //! @BRIEF  ComposeToolTip_Release 송신
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   ComposeToolTip_Release 송신
    private void On_ComposeToolTip_Release()
    {
        this.transform.FindChild("Base/Guninfo/trance_Gun/Tooltip").gameObject.SetActive(false);
    }
    
    //! @BRIEF  슬롯 무기 초기화
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   슬롯을 빈 상태로 셋팅하기
    public void SetSlotWeaponInfo()
    {
        // Shows the empty placeholder in the slot and resets the slot index to 0, which is the
        // value a request would carry if no weapon were chosen.
        UI_SlotGun.SetActive(true);
        
        UI_SlotGun.transform.FindChild("Empty01").gameObject.SetActive(true);
        UI_SlotGun.transform.FindChild("MainWeaponInfo 01").gameObject.SetActive(false);        
        
        m_SelectWeaponIndex = 0;
    }
    
    //! @BRIEF  무기선택 클릭
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   무기선택클릭
    private void On_SelectWeapon()
    {
        m_PopupManger.Open_WeaponUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT, m_BaseWeaponIndex);
    }
    
    //! @BRIEF  메인 무기 셋팅
    //! @RETURN VOID
    //! @PARAM  N/A
    //! @DESC   무기 목록 가져와서 셋팅하기
    public void SetBaseWeaponInfo()
    {
        // The four category labels and the limit label are hidden first, so only the label that
        // matches this weapon shows below. The limit label stays hidden unless the weapon has a
        // transcend level.
        UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality01").gameObject.SetActive(false);
        UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality02").gameObject.SetActive(false);
        UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality03").gameObject.SetActive(false); 
        UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality04").gameObject.SetActive(false);

        UI_BaseWeapon.gameObject.SetActive(true);
        
        UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Label_Limit").gameObject.SetActive(false); 
        
        MyWeaponList.MYWeaponInfo info = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
        
        //! 튜토리얼 베이스 무기 조합 무기 셋팅
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseWeaponIndex == -1)
        {
            // This is the same tutorial record built in SetMaterialInfo and SetGaugeInfo, so all
            // three panels describe one weapon.
            info = new MyWeaponList.MYWeaponInfo();
            info.WeaponSN = EWeaponName.E_Gun_Czech61;
            WeaponList.WeaponInfo weapons = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
            info.WeaponLv2 = 15 + info.WeaponLvCheckSum;
            info.Exp = 0;
            info.Ability[0] = EWeaponAbility.E_None;
            info.SetAbilityLv(0, 0);
            info.Ability[1] = EWeaponAbility.E_Lock;
            info.SetAbilityLv(1, 0);
            info.Ability[2] = EWeaponAbility.E_Lock;
            info.SetAbilityLv(2, 0);
            info.Category = weapons.Category;
            info.Grade = weapons.Grade;
            info.IsLock = false;
            info.transcendLv = 0;
            info.transcendValue = 0;
            info.transcendCount = 0;
        }
        
        if (info != null)
        {
            // A transcend level of 1 or more shows as "+N" on the card, for example +2; level 0
            // keeps the label hidden.
            if (info.transcendLv >= 1)
            {
                UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Label_Limit").gameObject.SetActive(true);
                UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Label_Limit").GetComponent<UILabel>().text = "+" + info.transcendLv.ToString();
            }
            
            // Cached here for CheckWeaponUpgrade, GetBaseWeaponCategory, GetBaseWeaponGrade, the
            // awaken material lookups and ShowEffectCompose. If no record is found these keep
            // their values from the previous call.
            m_BaseMyWeaponInfo = info;
            m_BaseGrade = info.Grade;
            m_Category = info.Category;
            WeaponList.WeaponInfo winfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
            EffecBasetWeaponSN = info.WeaponSN;
            
            if (winfo != null)
            {
                transform.Find("Base/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)winfo.WeaponID);
                
                UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Sprite (HK 416)").GetComponent<UISprite>().spriteName = winfo.spriteName;
                UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();  
                UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + info.GetWeaponLv().ToString();    
                
                // The category picks one label: 0 shows LabelQuality02, 1 shows 01, 2 shows 03 and
                // 3 shows 04. Any other value leaves all four hidden.
                if (winfo.Category == 0)
                {
                    UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality02").gameObject.SetActive(true);
                }
                else if (winfo.Category == 1)
                {
                    UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality01").gameObject.SetActive(true);
                }
                
                else if (winfo.Category == 2)
                {
                    UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality03").gameObject.SetActive(true);
                }   
                else if (winfo.Category == 3)
                {
                    UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality04").gameObject.SetActive(true);
                }
            }                        
        
            // Stars are lit up to the table grade, so grade 4 lights star01 through star04 and
            // grade 0 lights none.
            for (int i = 0; i < 6; i++)
            {
                if (i + 1 <= winfo.Grade)
                    UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Star/star0" + (i + 1)).gameObject.SetActive(true);
                else   
                    UI_BaseWeapon.transform.FindChild("MainWeaponInfo 01/Button/Star/star0" + (i + 1)).gameObject.SetActive(false);
            }
        }
    }
    #endregion
    #region - Process Packet -
    //! @BRIEF  PROCESS PACKET
    //! @RETURN VOID
    //! @PARAM  Packet
    //! @DESC   받은 패킷을 처리한다.
    public override void Process_Packet(RecvPacket packet)
    {
        // Replies are handled in a coroutine so that each one can wait out the loading overlay's
        // remaining time before the UI changes.
        StartCoroutine(Process_Packet2(packet));
    }
    
    private IEnumerator Process_Packet2(RecvPacket packet)
    {
        // Each known reply closes the wait overlay, waits for the time it returns, then parses the
        // packet. Any other command is ignored here.
        if (packet.GetPacketCommand() == EPacketNum.S2C_UPGRADE_WEAPON_LEVEL_RES)
        {
            float RemainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(RemainTime);
            Process_UpgradeWeaponLevel(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_UPGRADE_WEAPON_LOWLEVEL_RES)
        {
            float RemainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(RemainTime);
            Process_UpgradeLowWeaponLevel(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_COMPOSE_RES)
        {
            float RemainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(RemainTime);
            Process_WeaponCompose(packet);
        }
    }
    
    //! @BRIEF  Process_WeaponCompose
    //! @RETURN VOID
    //! @PARAM  Packet
    //! @DESC   받은 패킷을 처리한다.
    private void Process_WeaponCompose(RecvPacket packet)
    {
        // Fields are read in a fixed order, and 1 means success; any other value is shown as an
        // error code. On success the order is: price type, new balance, consumed base weapon, item
        // block, then three material type/count pairs.
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            int nGoldType = int.Parse(packet.Read());
            int nGold = int.Parse(packet.Read());
            int BaseWeaponIndex = int.Parse(packet.Read());
            // The consumed base weapon is removed first. Then the item block is parsed, and the
            // new weapon index is taken from its first entry.
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.DeleteWeapon(BaseWeaponIndex);
            
            ItemDataParsor _itemParser = new ItemDataParsor();
            _itemParser.Process_ItemInfo(packet, true);
            
            m_NewWeaponIndex = _itemParser.GetItemInfo(0).Parameter01;
            
            // The new balance replaces the stored value instead of being subtracted from it. The
            // main screen label is updated too when that screen exists. Any other price type
            // changes no balance.
            if (nGoldType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(nGold);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(nGold);
            }
            else if (nGoldType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(nGold);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(nGold);
            }
            
            int MaterialType1 = int.Parse(packet.Read());
            int MaterialCount1 = int.Parse(packet.Read());
            int MaterialType2 = int.Parse(packet.Read());
            int MaterialCount2 = int.Parse(packet.Read());
            int MaterialType3 = int.Parse(packet.Read());
            int MaterialCount3 = int.Parse(packet.Read());
            
            // Each pair sets the absolute remaining stock of one material type.
            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)MaterialType1, MaterialCount1);
            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)MaterialType2, MaterialCount2);
            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)MaterialType3, MaterialCount3);
            
            m_EventHandlerMain.WeaponRefresh();
            
            // Starts the compose effect, which closes this popup and opens the new weapon's info
            // after the clip. The character profile is refreshed only when its component is found.
            StartComposeEffect();
            
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>() != null)
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(nResult);
        }
        
        // The compose busy flag is cleared on both success and error, so the button works again
        // either way.
        m_Request = false;
    }

    //! @BRIEF   Process_UpgradeLowWeaponLevel
    //! @RETURN  VOID
    //! @PARAM   Packet
    //! @DESC    받은 패킷을 처리한다.
    private void Process_UpgradeLowWeaponLevel(RecvPacket packet)
    {
        // Reply fields in order: result, price type, balance, weapon index, new level and
        // experience. Success is judged against the level stored before the reply is applied, so
        // that check must come before UpgradeWeaponLv.
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            int nGoldType = int.Parse(packet.Read());
            int nGold = int.Parse(packet.Read());
            int BaseWeaponIndex = int.Parse(packet.Read());
            int NewWeaponLv = int.Parse(packet.Read());
            int Exp = int.Parse(packet.Read());
            
            bool bSuccess = false;
            
            // For example, a stored level of 4 with a reply level of 5 counts as success, while
            // equal levels count as a failed attempt and pick the fail effect.
            if (m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(BaseWeaponIndex).GetWeaponLv() < NewWeaponLv)
                bSuccess = true;
            
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.UpgradeWeaponLv(BaseWeaponIndex, NewWeaponLv, Exp);
            
            if (nGoldType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(nGold);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(nGold);
            }
            else if (nGoldType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(nGold);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(nGold);
            }
            
            m_EventHandlerMain.WeaponRefresh();
            // The effect coroutine starts after the weapon list has taken the new level, so it
            // reads the updated level when choosing clips.
            StartCoroutine(ShowEffectUpgrade(bSuccess));
            
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>() != null)
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
            
            // Tutorial hooks: a level-up during the basic level-up tutorial marks its reward.
            // Reaching level 10 starts the second level-up tutorial for this weapon, but only if
            // CheckTutorial reports that it has not run yet.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EGunLevelUp)
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;

            if (NewWeaponLv == 10 && !GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EGunLevelUp2))
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.EGunLevelUp2, BaseWeaponIndex);
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(nResult);
        }
        
        // The level busy flag is cleared on both success and error.
        m_RequestUpgrade = false;
    }
   
    //! @BRIEF  Process_UpgradeWeaponLevel
    //! @RETURN void
    //! @PARAM  Packet
    //! @DESC   받은 패킷을 처리한다.
    private void Process_UpgradeWeaponLevel(RecvPacket packet)
    {
        // Reply layout: result, price type, balance, material type and count, weapon index, new
        // level and experience. These are followed by a count of consumed weapons with their
        // indices, then two awaken type/count pairs.
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            int nGoldType = int.Parse(packet.Read());
            int nGold = int.Parse(packet.Read());
            int nMaterialType = int.Parse(packet.Read());
            int nMaterialCount = int.Parse(packet.Read());
            int BaseWeaponIndex = int.Parse(packet.Read());
            int NewWeaponLv = int.Parse(packet.Read());
            int Exp = int.Parse(packet.Read());
            
            int Count = int.Parse(packet.Read());
            // Each listed weapon is removed from the owned list; a count of 0 removes none.
            for (int i = 0; i < Count; i++)
            {
                int nWeaponIndex = int.Parse(packet.Read());
                GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.DeleteWeapon(nWeaponIndex);
            }
            
            // Both awaken pairs are read in turn because the packet is read in sequence. Only the
            // second pair updates the stored potion stock.
            int nAwakenType = int.Parse(packet.Read());
            int nAwakenCount = int.Parse(packet.Read());
            int nAwakenType2 = int.Parse(packet.Read());
            int nAwakenCount2 = int.Parse(packet.Read());
            
            //! 레벨업이 일어나는 경우에만 번개모양. 그 외의 경우는 실패 이미지
            bool bSuccess = false;
            
            // Success means a higher level than the stored one; it decides between the success and
            // fail clips and messages.
            if (m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(BaseWeaponIndex).GetWeaponLv() < NewWeaponLv)
                bSuccess = true;
            
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.UpgradeWeaponLv(BaseWeaponIndex, NewWeaponLv, Exp);
            
            if (nGoldType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(nGold);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(nGold);
            }
            else if (nGoldType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(nGold);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(nGold);
            }
            
            DataManager.Instance().m_ServiceInfo.SetWeaponAwakenPosionInfo((CommonDefine.EWeaponAwakenType)nAwakenType2, nAwakenCount2);
            
            m_EventHandlerMain.WeaponRefresh();
            StartCoroutine(ShowEffectUpgrade(bSuccess));
            
            m_LvUpReward = 0;
            
            // Material type 1 keeps its count in m_LvUpReward and asks for the mail list again.
            if (nMaterialType == 1)
            {
                m_LvUpReward = nMaterialCount;
                CSDataProcessor.Instance().RequestMailList();
            }
            
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
        
            
            // During the second level-up tutorial a successful reply marks its reward.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EGunLevelUp2)
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;
            
            // Reaching level 15 starts the compose tutorial with index 0, but only if it has not
            // run yet.
            if (NewWeaponLv == 15 && !GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EGunCompose))
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.EGunCompose, 0);
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(nResult);
        }
        
        m_RequestUpgrade = false;
    }
    #endregion

    //! @BRIEF   슬롯으로 들어온 무기 메인 무기와 맞춤
    //! @RETURN  void
    //! @PARAM   WeaponIndex
    //! @DESC    슬롯에 들어온 무기 정보표시
    public void SelectWeapon(int WeaponIndex)
    {
        // Fills the slot card for the chosen weapon and checks again whether the upgrade button
        // can be enabled.
        m_SelectWeaponIndex = WeaponIndex;
        MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponIndex);
        
        //! 튜토리얼 강화 소모 무기
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
            // While the tutorial runs, the record is reshaped by grade: grades 1 to 4 each map to
            // a fixed weapon id, the level is set to 1 and the abilities are cleared or locked.
            // Other grades keep their weapon id, and the grade itself is not changed.
            if (info.Grade == 1)
            {
                info.WeaponSN = EWeaponName.E_Gun_Czech61;
            }
            else if (info.Grade == 2)
            {
                info.WeaponSN = EWeaponName.E_Gun_MiniPistol; 
            }
            else if (info.Grade == 3)
            {
                info.WeaponSN = EWeaponName.E_Gun_LC_MK1;
            }
            
            if (info.Grade == 4)
            {
                info.WeaponSN = EWeaponName.E_Gun_S_L_35;
            }
            
            WeaponList.WeaponInfo weapons = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
            
            info.WeaponLv2 = 1 + info.WeaponLvCheckSum;
            info.Exp = 0;
            info.Ability[0] = EWeaponAbility.E_None;
            info.SetAbilityLv(0, 0);
            info.Ability[1] = EWeaponAbility.E_Lock;
            info.SetAbilityLv(1, 0);
            info.Ability[2] = EWeaponAbility.E_Lock;
            info.SetAbilityLv(2, 0);
            info.Category = weapons.Category;
            info.IsLock = false;
            info.transcendLv = 0;
            info.transcendValue = 0;
            info.transcendCount = 0;
        }
        // Saved for the first effect icon that ShowEffectUpgrade draws at level 10 and above.
        EffectWeaponSN = info.WeaponSN;
        if (info != null)
        {
            WeaponList.WeaponInfo winfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
            
            if (winfo != null)
            {
                UI_SlotGun.transform.FindChild("Empty01").gameObject.SetActive(false);
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01").gameObject.SetActive(true);
                
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality01").gameObject.SetActive(false);
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality02").gameObject.SetActive(false);
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality03").gameObject.SetActive(false); 
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality04").gameObject.SetActive(false);
                
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Limit").gameObject.SetActive(false);
                
                // As on the base card, a transcend level of 1 or more shows as "+N".
                if (info.transcendLv >= 1)
                {
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Limit").gameObject.SetActive(true);
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Limit").GetComponent<UILabel>().text = "+" + info.transcendLv.ToString();
                }
                
                // This uses the same category-to-label mapping as the base card, and also writes
                // the localized weapon name into the label it shows.
                if (winfo.Category == 0)
                {
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality02").gameObject.SetActive(true);
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality02/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)winfo.WeaponID);
                }
                else if (winfo.Category == 1)
                {
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality01").gameObject.SetActive(true);
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality01/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)winfo.WeaponID);
                }
                else if (winfo.Category == 2)
                {
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality03").gameObject.SetActive(true);
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality03/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)winfo.WeaponID);
                }
                else if (winfo.Category == 3)
                {
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality04").gameObject.SetActive(true);
                    UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/LabelQuality04/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)winfo.WeaponID);
                }
                
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + info.GetWeaponLv().ToString(); 
                
                // The slot card uses GetUIDamage, while the gauge and result rows use
                // GetUIDamageOriginal; both are rounded half away from zero.
                int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(info.WeaponSN, info.GetWeaponLv(), info.Category, info.transcendLv, info.transcendValue), MidpointRounding.AwayFromZero);
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Label_Damage").GetComponent<UILabel>().text = Damage.ToString();  
                
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Sprite (HK 416)").GetComponent<UISprite>().spriteName = winfo.spriteName;
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect(); 
                
                // Stars are lit up to the grade out of six, for example three stars for grade 3.
                for (int i = 0; i < 6; i++)
                {
                    if (info.Grade >= i + 1)
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star0" + (i + 1)).gameObject.SetActive(true);
                    else
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Star/star0" + (i + 1)).gameObject.SetActive(false);
                }
                
                UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill").gameObject.SetActive(true);
                
                // Only the first two ability slots are drawn. A positive ability value shows its
                // icon and hides the lock. Otherwise E_Lock shows the lock, and 0 hides both.
                for (int i = 0; i < 2; i++)
                {
                    if ((int)info.Ability[i] > 0)
                    {
                        GunAbilityTable.AbilityDesc abilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)info.Ability[i]);
                        
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill/Skill_0" + (i + 1) + "/skill").gameObject.SetActive(true);
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill/Skill_0" + (i + 1) + "/skill").GetComponent<UISprite>().spriteName = abilityDesc.spriteName;
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill/Skill_0" + (i + 1) + "/SkillLock").gameObject.SetActive(false);
                    }
                    else if (info.Ability[i] == EWeaponAbility.E_Lock)
                    {
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill/Skill_0" + (i + 1) + "/skill").gameObject.SetActive(false);
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill/Skill_0" + (i + 1) + "/SkillLock").gameObject.SetActive(true);
                    }
                    else if (info.Ability[i] == 0)
                    {
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill/Skill_0" + (i + 1) + "/skill").gameObject.SetActive(false);
                        UI_SlotGun.transform.FindChild("MainWeaponInfo 01/Button/Weapon01_skill/Skill_0" + (i + 1) + "/SkillLock").gameObject.SetActive(false);
                    }
                }
            }

            // The button is enabled only when both gold and the category's awaken material are
            // covered, the same test that RequestLevelUpgrade's button press relies on.
            if (CheckWeaponUpgrade(1))
            {
                transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(true);
                   
                transform.FindChild("Base/Button/Button_Lv1n14/LevelUp/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4050, 0);
                transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(false);
            }
            else
            {
                transform.FindChild("Base/Button/Button_Lv1n14/LevelUp").gameObject.SetActive(false);
                
                transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis").gameObject.SetActive(true);
                transform.FindChild("Base/Button/Button_Lv1n14/LevelUpDis/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4050, 0);
            }
        }
    }
    
    //! @BRIEF 무기 하위 레벨업 버튼 처리
    private void RequestLowLevelUpgrade()
    {
        // Presses are ignored while a level request is pending. This path sends only the base
        // index, and uses the tutorial variant while the tutorial runs.
        if (m_RequestUpgrade)
            return;
        
        m_RequestUpgrade = true;
        m_SelectWeaponList.Add(m_SelectWeaponIndex);
        
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
            CSDataProcessor.Instance().RequestUpgradeWeaponLevel_t(m_BaseWeaponIndex);
        }
        else
        {
            CSDataProcessor.Instance().RequestUpgradeWeaponLevel(m_BaseWeaponIndex);
        }
        
        m_SelectWeaponList.Clear();
        
        if (m_DataManager.m_MyWeaponList.IsWeaponChange())
        {
            int Weapon1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int Weapon2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int Weapon3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int Weapon4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int Weapon5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int Weapon6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
            int Weapon8 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int Weapon9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
            int Weapon10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int Weapon11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
        }
        // RequestTimeOver is passed as the overlay callback and clears the busy flag, so the
        // button can work again even without a reply.
        m_PopupManger.Open_WaitLoading(2, true, RequestTimeOver);
        
        // Any active weapon guide mode ends once the request has been sent.
        if (ObjectManagerScript.UIManagerScript.IsWeaponGuideMode())
            ObjectManagerScript.UIManagerScript.EndWeaponGuideMode();
    }

    //! @BRIEF   무기 레벨업 버튼 처리
    private void RequestLevelUpgrade()
    {
        // Same flow as the level-1-to-9 request, except that the list holding the slot weapon
        // index is sent along with the base index.
        if (m_RequestUpgrade)
            return;
        
        m_RequestUpgrade = true;
        m_SelectWeaponList.Add(m_SelectWeaponIndex);
        
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
            CSDataProcessor.Instance().RequestUpgradeWeaponLevel_t(m_BaseWeaponIndex, m_SelectWeaponList);
        }
        else
        {
            CSDataProcessor.Instance().RequestUpgradeWeaponLevel(m_BaseWeaponIndex, m_SelectWeaponList);
        }
        
        // The list is emptied right after the call, so the next request starts with only its own
        // slot weapon.
        m_SelectWeaponList.Clear();
        
        if (m_DataManager.m_MyWeaponList.IsWeaponChange())
        {
            int Weapon1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int Weapon2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int Weapon3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int Weapon4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int Weapon5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int Weapon6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
            int Weapon8 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int Weapon9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
            int Weapon10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int Weapon11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
        }
        // The same overlay and timeout callback are used as in the level-1-to-9 path.
        m_PopupManger.Open_WaitLoading(2, true, RequestTimeOver);
        
        if (ObjectManagerScript.UIManagerScript.IsWeaponGuideMode())
            ObjectManagerScript.UIManagerScript.EndWeaponGuideMode();
    }
    
    //! @BRIEF  무기 레벨업 버튼 처리
    public void On_UpgradeLevel()
    {
        // Presses during an effect are dropped before the click sound plays, so nothing is heard
        // or sent.
        if(m_EffectPlaying)
            return;
        
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);      
        
        // 무기 업그레이드
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
        {
            MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
            
            if (info != null)
            {
                // Levels below 10 use the gold-only request; level 10 and above use the request
                // that carries the slot weapon.
                if (info.GetWeaponLv() < 10)
                    RequestLowLevelUpgrade();
                else
                    RequestLevelUpgrade();
            }
        }
        // 무기 조합
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
        {
            // Compose ignores presses while a compose request is pending. Otherwise it opens the
            // product picker with the base grade and category, with StartCompose as its callback.
            if (m_Request)
                return;              
            
            MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
            
            // The tutorial record here only needs its category, because the picker takes nothing
            // else from it.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && m_BaseWeaponIndex == -1)
            {
                info = new MyWeaponList.MYWeaponInfo();
                info.WeaponSN = EWeaponName.E_Gun_Czech61;
                WeaponList.WeaponInfo weapons = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
                info.Category = weapons.Category;
            }
            
            if (info != null)
            {
                // A null record opens no picker.
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeSelect(m_BaseGrade, info.Category, StartCompose);
            }
        }                       
    }
       
    
    //! @BRIEF 무기 합성
    public void StartCompose(int ProductCode)
    {
        // Looks up the chosen product. A missing product or a failed price check returns without
        // sending anything or setting the busy flag.
        ProductList.ProductInfo PriceAndType = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(ProductCode);
        
        if (PriceAndType != null)
        {
            if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(PriceAndType.PriceType, PriceAndType.Price))
                return;
        }
        else
        {
            return;
        }
        
        CSDataProcessor.Instance().RequestWeaponCompose(ProductCode, m_BaseWeaponIndex);
        // The busy flag is set after sending. RequestComplete clears it when the overlay calls
        // back, and the compose reply clears it too.
        m_Request = true;        
        
        if (m_DataManager.m_MyWeaponList.IsWeaponChange())
        {
            int Weapon1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int Weapon2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int Weapon3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int Weapon4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int Weapon5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int Weapon6 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
            int Weapon8 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int Weapon9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
            int Weapon10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int Weapon11 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
        }
        m_PopupManger.Open_WaitLoading(2, true, RequestComplete);  
    }    
    
    private void RequestComplete(bool Success)
    {
        // The overlay callback for compose; the Success argument is not read.
        m_Request = false;
    }
    
   

    //! @BRIEF 닫기 버튼 이벤트 처리
    public void On_Close()
    {
        // Ignored while this component is disabled, so no sound plays and nothing closes.
        if (!enabled)
            return;
        
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        ClosePopup();
    }
    
    //! @BRIEF 팝업 닫기 함수
    public void ClosePopup()
    {
        // The popup manager is told first, then the object is hidden and the effect flag is
        // cleared.
        m_PopupManger.ClosePopup(gameObject, true);   
        gameObject.SetActive(false);
        m_ShowEffect = false;
    }
    
    //! @BRIEF 업그레이드 애니메이션 초기화
    private void InitUpgradeAnimations()
    {
        // Puts every clip except the compose clip back to its first frame by sampling each one at
        // time 0.
        foreach (AnimationState anim in animation)
        {
            if (anim.clip.name != "Gun_Compose_1")
            {
                gameObject.SampleAnimation(anim.clip, 0);
            }
        }
    }
    
    private void InitComposeAnimations()
    {
        // Samples the compose clip at time 0 so its animated objects return to their start pose.
        // InitInfo calls it when the panels are filled, and ShowEffectUpgrade calls it before each
        // upgrade effect.
        gameObject.SampleAnimation(animation.GetClip("Gun_Compose_1"), 0);
    }

    
    //! @BRIEF 조합 성공했을 경우 처리
    public void StartComposeEffect()
    {
        StartCoroutine(ShowEffectCompose());
    }
    
    //! @BRIEF 무기 조합 처리
    private IEnumerator ShowEffectCompose()
    {
        // Blocks the action button until the compose clip has played to its end.
        m_EffectPlaying = true;
        
        // The grade of the base weapon decides which of the three effect slots show a material.
        // The id is read once here and reset, so it has to be set again by SetBaseWeaponInfo
        // before the next compose.
        WeaponList.WeaponInfo weaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(EffecBasetWeaponSN);
        
        EffecBasetWeaponSN = 0;
        
        int[] Materials = ObjectManagerScript.WeaponTranscendTableScript.GetGunComposeMaterialCounts(weaponInfo.Grade);
        
        // Slot i shows the low material sprite, then the stored mid and high sprites, in the same
        // order as SetMaterialInfo. Slots whose count is zero are hidden, and the gun, equip and
        // dog parts are always hidden here.
        for (int i = 0; i < 3; i++)
        {
            if (Materials[i] > 0)
            {
                transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1)).gameObject.SetActive(true);
                transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/Material").gameObject.SetActive(true);
                
                transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/gun").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/equip").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/dog").gameObject.SetActive(false);
                
                if (i == 0)
                {
                    transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/Material").GetComponent<UISprite>().spriteName = "icon_str_down";
                }
                else if (i == 1)
                {
                    transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/Material").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(m_MidType).spriteName;
                }
                else if (i == 2)
                {
                    transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/Material").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(m_HighType).spriteName;
                }
                
                transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1) + "/Material").GetComponent<UISprite>().MakePixelPerfect();
            }
            else
            {
                transform.Find("Base/Effect/UpgradeEffect/gun0" + (i + 1)).gameObject.SetActive(false);
            }
        }
        
        // Waits for the full length of the clip, then closes this popup and opens the info for the
        // newly made weapon.
        animation.Play("Gun_Compose_1");
        float Length = animation.GetClip("Gun_Compose_1").length;
        
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_ready_success_02);
        
        yield return new WaitForSeconds(Length);
        
        m_EffectPlaying = false;
        
        m_PopupManger.ClosePopup(gameObject, true);   
        gameObject.SetActive(false);
        
        m_PopupManger.Open_GunInfo(m_NewWeaponIndex, 0, 0);
    }
    
    
    //! @BRIEF 강화 효과
    private IEnumerator ShowEffectUpgrade(bool bSuccess)
    {
        // Resets the compose pose, marks the effect as running and hides both slot panels so only
        // the effect shows. The base weapon read here already carries the level from the reply.
        InitComposeAnimations();
        m_EffectPlaying = true;
        
        m_ShowEffect = true;    
        UI_SlotGun.gameObject.SetActive(false);
        UI_SlotItem.gameObject.SetActive(false);

        MyWeaponList.MYWeaponInfo BaseWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);               
        
        if (BaseWeaponInfo != null)
        {
            // Level 10 and above shows three icons: the slot weapon's sprite, gold, and the
            // category's awaken material. Below 10 shows a single gold icon. Icons 04 and 05 are
            // always hidden.
            if (BaseWeaponInfo.GetWeaponLv() >= 10)
            {
                transform.Find("Base/Effect/UpgradeEffect/gun01").gameObject.SetActive(true);
                transform.Find("Base/Effect/UpgradeEffect/gun02").gameObject.SetActive(true);
                transform.Find("Base/Effect/UpgradeEffect/gun03").gameObject.SetActive(true);
                transform.Find("Base/Effect/UpgradeEffect/gun04").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun05").gameObject.SetActive(false);
                
                WeaponList.WeaponInfo winfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(EffectWeaponSN);
                EffectWeaponSN = 0;
                if (winfo != null)
                {
                    transform.Find("Base/Effect/UpgradeEffect/gun01/gun").GetComponent<UISprite>().spriteName = winfo.spriteName;                     
                    transform.Find("Base/Effect/UpgradeEffect/gun01/gun").GetComponent<UISprite>().MakePixelPerfect(); 
                    transform.Find("Base/Effect/UpgradeEffect/gun01/gun").gameObject.SetActive(true);
                    transform.Find("Base/Effect/UpgradeEffect/gun01/equip").gameObject.SetActive(false);
                    transform.Find("Base/Effect/UpgradeEffect/gun01/dog").gameObject.SetActive(false);
                    transform.Find("Base/Effect/UpgradeEffect/gun01/Material").gameObject.SetActive(false);
                }
                 
                transform.Find("Base/Effect/UpgradeEffect/gun02/Material").GetComponent<UISprite>().spriteName = "gold08";                    
                transform.Find("Base/Effect/UpgradeEffect/gun02/Material").GetComponent<UISprite>().MakePixelPerfect();   
                
                transform.Find("Base/Effect/UpgradeEffect/gun02/gun").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun02/equip").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun02/dog").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun02/Material").gameObject.SetActive(true);
                    
                transform.Find("Base/Effect/UpgradeEffect/gun03/Material").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((CommonDefine.EWeaponAwakenType)(m_Category + 1)).spriteName2;                    
                transform.Find("Base/Effect/UpgradeEffect/gun03/Material").GetComponent<UISprite>().MakePixelPerfect();  
                
                transform.Find("Base/Effect/UpgradeEffect/gun03/gun").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun03/equip").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun03/dog").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun03/Material").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Base/Effect/UpgradeEffect/gun01").gameObject.SetActive(true);
                transform.Find("Base/Effect/UpgradeEffect/gun02").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun03").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun04").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun05").gameObject.SetActive(false);
                
                transform.Find("Base/Effect/UpgradeEffect/gun01/Material").GetComponent<UISprite>().spriteName = "gold08";                    
                transform.Find("Base/Effect/UpgradeEffect/gun01/Material").GetComponent<UISprite>().MakePixelPerfect();    
                
                transform.Find("Base/Effect/UpgradeEffect/gun01/gun").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun01/equip").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun01/dog").gameObject.SetActive(false);
                transform.Find("Base/Effect/UpgradeEffect/gun01/Material").gameObject.SetActive(true);
            }
        }
        
        // The clip is picked by the level just read: 2 to 9 play their matching upgrade clip, 10
        // to 14 play the matching clip on success or the fail clip numbered one higher on failure,
        // and 15 plays only on success. Level 1 plays nothing and leaves Length at 0. For example,
        // a failed attempt at level 12 plays Gun_Upgrade_Fail_13.
        float Length = 0.0f;        
        if (BaseWeaponInfo.GetWeaponLv() <= 10)
        {
            if (BaseWeaponInfo.GetWeaponLv() == 1)
            {
            }
            else if (BaseWeaponInfo.GetWeaponLv() == 2)
            {
                animation.Play("Gun_Upgrade_2");
                Length = animation.GetClip("Gun_Upgrade_2").length;
            } 
            else if (BaseWeaponInfo.GetWeaponLv() == 3)
            {
                animation.Play("Gun_Upgrade_3");
                Length = animation.GetClip("Gun_Upgrade_3").length;
            }
            else if (BaseWeaponInfo.GetWeaponLv() == 4)
            {
                animation.Play("Gun_Upgrade_4");           
                Length = animation.GetClip("Gun_Upgrade_4").length;
            }
            else if (BaseWeaponInfo.GetWeaponLv() == 5)
            {
                animation.Play("Gun_Upgrade_5");
                Length = animation.GetClip("Gun_Upgrade_5").length;
            }
            else if (BaseWeaponInfo.GetWeaponLv() == 6)
            {
                animation.Play("Gun_Upgrade_6");  
                Length = animation.GetClip("Gun_Upgrade_6").length;
            }
            else if (BaseWeaponInfo.GetWeaponLv() == 7)
            {
                animation.Play("Gun_Upgrade_7");    
                Length = animation.GetClip("Gun_Upgrade_7").length;
            }
            else if (BaseWeaponInfo.GetWeaponLv() == 8)
            {
                animation.Play("Gun_Upgrade_8");  
                Length = animation.GetClip("Gun_Upgrade_8").length;
            }
            else if (BaseWeaponInfo.GetWeaponLv() == 9)
            {
                animation.Play("Gun_Upgrade_9"); 
                Length = animation.GetClip("Gun_Upgrade_9").length;
            }         
            else if (BaseWeaponInfo.GetWeaponLv() == 10)
            {
                if (bSuccess)
                {
                    animation.Play("Gun_Upgrade_10"); 
                    Length = animation.GetClip("Gun_Upgrade_10").length;
                }
                else
                {
                    animation.Play("Gun_Upgrade_Fail_11"); 
                    Length = animation.GetClip("Gun_Upgrade_Fail_11").length;
                }
            }
        }
        else if (BaseWeaponInfo.GetWeaponLv() == 11)
        {
            if (bSuccess)
            {
                animation.Play("Gun_Upgrade_11"); 
                Length = animation.GetClip("Gun_Upgrade_11").length;
            }
            else
            {
                animation.Play("Gun_Upgrade_Fail_12"); 
                Length = animation.GetClip("Gun_Upgrade_Fail_12").length;
            }
        }
        else if (BaseWeaponInfo.GetWeaponLv() == 12)
        {
            if (bSuccess)
            {
                animation.Play("Gun_Upgrade_12");
                Length = animation.GetClip("Gun_Upgrade_12").length;
            }
            else
            {
                animation.Play("Gun_Upgrade_Fail_13");
                Length = animation.GetClip("Gun_Upgrade_Fail_13").length;
            }
        }
        else if (BaseWeaponInfo.GetWeaponLv() == 13)
        {
            if (bSuccess)
            {
                animation.Play("Gun_Upgrade_13");
                Length = animation.GetClip("Gun_Upgrade_13").length;
            }
            else
            {
                animation.Play("Gun_Upgrade_Fail_14");
                Length = animation.GetClip("Gun_Upgrade_Fail_14").length;
            }
        }
        else if (BaseWeaponInfo.GetWeaponLv() == 14)
        {
            if (bSuccess)
            {
                animation.Play("Gun_Upgrade_14");
                Length = animation.GetClip("Gun_Upgrade_14").length;
            }
            else
            {
                animation.Play("Gun_Upgrade_Fail_15");
                Length = animation.GetClip("Gun_Upgrade_Fail_15").length;
            }
        }
        else if (BaseWeaponInfo.GetWeaponLv() == 15)
        {
            if (bSuccess)
            {
                animation.Play("Gun_Upgrade_15");
                Length = animation.GetClip("Gun_Upgrade_15").length;
            }
        }
        
        // The success or fail sound starts together with the clip.
        if (bSuccess)
        {
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_ready_success);
        }
        else
        {
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_ready_fail);
        }
        
        // The button stays blocked until the clip ends. After that, an open gun info popup is
        // refreshed with the new data.
        yield return new WaitForSeconds(Length);
        m_EffectPlaying = false;
        
        if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunInfo != null
            && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunInfo.activeSelf)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetGunInfo();
        }
        
        if (bSuccess)
        {
            // On success at level 15 with a grade below 4, the popup switches to compose mode and
            // refills itself; other successes close it. A failure keeps the popup open and refills
            // it with the new data. Each case shows a message popup.
            if (BaseWeaponInfo.GetWeaponLv() == 15 && BaseWeaponInfo.Grade < 4)
            {
                m_Type = CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25273, 0));
                
                SetBaseWeaponInfo();
                SetGaugeInfo();          
                SetMaterialInfo();
            }
            else
            {
                ClosePopup();
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25273, 0));
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25274, 0));
            SetBaseWeaponInfo();
            SetGaugeInfo();          
            SetMaterialInfo();
        }
    }
    /// <summary>
    /// Overlay callback that clears the level busy flag; the Success argument is not read.
    /// </summary>
    private void RequestTimeOver(bool Success)
    {
        m_RequestUpgrade = false;
    }
    
    /// <summary>
    /// Returns the category cached by the last SetBaseWeaponInfo that found a record.
    /// </summary>
    public int GetBaseWeaponCategory()
    {
        return m_Category;
    }
    
    /// <summary>
    /// Returns the grade cached by the last SetBaseWeaponInfo that found a record.
    /// </summary>
    public int GetBaseWeaponGrade()
    {
        return m_BaseGrade;
    }
    
    public void OnSelectFirstWeapon_ForGuide()
    {
    }
    
    /// <summary>
    /// Lets other code set or clear the compose busy flag directly.
    /// </summary>
    public void SetRequest(bool Success)
    {
        m_Request = Success;
    }
    
    
    //  연출 초기화작업
    private void InitIcon_GunsmithPos()
    {
        // Default spots: in the center box, icons 01 to 03 sit at -86, 0 and 86. In the left box,
        // icon 01 sits at -86 and the two icons that box uses sit at -43 and 43.
        UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_01").localPosition = new Vector3(-86f, 0f, 0f);
        UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_02").localPosition = new Vector3(0, 0, 0);
        UI_SlotItem.gameObject.transform.FindChild("ItemBox_Center/grid/Icon_Gunsmith_03").localPosition = new Vector3(86f, 0f, 0f);
        
        UI_SlotItem.gameObject.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_01").localPosition = new Vector3(-86f, 0f, 0f);
        UI_SlotItem.gameObject.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_02").localPosition = new Vector3(-43, 0, 0);
        UI_SlotItem.gameObject.transform.FindChild("ItemBox_left/grid/Icon_Gunsmith_03").localPosition = new Vector3(43, 0, 0);
    }
    
    public void SetWater(int Water, bool AddShow = true)
    {
        // The old value is parsed from the label text, so the label must hold an integer, or
        // int.Parse throws. The new value is written before the scale and the change label are
        // updated.
        int OldWater = int.Parse(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
        transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();
        
        // Values above 9999 shrink the label to 70 percent of its designed scale, so 12000 draws
        // at 0.7, while 9999 and below restore the designed scale.
        if (Water > 9999)
        {
            Vector3 newScale = m_CashScale * 0.7f;
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = newScale;
        }
        else
        {
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
        }
        
        if (AddShow)
        {
            // The change is new minus old. For example, 150 after 200 shows -50, 250 after 200
            // shows +50, and an unchanged value shows +0. The fade tween then restarts with its
            // configured duration.
            int AddCnt = Water - OldWater;
            
            if (AddCnt < 0)
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = AddCnt.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + AddCnt.ToString();
            }
            
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);  
        }
        else
        {
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }
    
    public void SetPoint(int Point, bool AddShow = true)
    {
        // Works like SetWater for gold, but the label shrinks only above 999999, and then to 90
        // percent of its designed scale.
        int OldPoint = int.Parse(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
        transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();
        
        if (Point > 999999)
        {
            Vector3 newScale = m_PointScale * 0.9f;
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = newScale;
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
        }
        
        if (AddShow)
        {
            // The change is computed the same way as for water; for example, 1000 after 1500 shows
            // -500.
            int AddCnt = Point - OldPoint;
            
            if (AddCnt < 0)
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = AddCnt.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + AddCnt.ToString();
            }
            
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }
}
