/*
 * Drives a popup where one owned weapon (the base, chosen through SetWeaponIndex) is upgraded by
 * consuming another copy with the same WeaponSN, chosen through SelectWeapon. Open resets the
 * guard flags and widgets, then LoadUI draws the base weapon and fills the candidate list. LoadUI
 * reads m_WeaponIndex, so SetWeaponIndex has to run before Open. SetWeaponInfo sorts the base
 * weapon into a material state from 0 to 5, and that state decides the labels, the gold price and
 * which material slots SetMaterialInfo builds. The buy and transcend buttons send requests through
 * CSDataProcessor, and Process_Packet applies the server replies once the wait-loading popup has
 * closed. m_ShowEffect and m_BuyStart block the input handlers while a request or the result
 * animation is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupGunTranscend : UIEventHandler
{
    #region
    /// <summary>
    /// Not read or written by any method in this class.
    /// </summary>
    private GameObject m_CurrentSelectItem;
    private int m_WeaponIndex;                                      // 실제 강화하고자 하는 무기 인덱스
    /// <summary>
    /// A value of -1 means no material weapon is picked. SetWeaponIndex and UnSelectWeapon reset it
    /// to -1, and outside the tutorial On_RunTranscend does nothing while it is -1.
    /// </summary>
    private int m_SelectWeaponIndex;                                // 재료로 사용될 무기의 인덱스
    /// <summary>
    /// Open clears this list, and no other method in this class touches it.
    /// </summary>
    private List<int> m_SelectWeaponList = new List<int>();
    /// <summary>
    /// SetMaterialInfo sets this to true once the table returns material requirements, and
    /// SetMaterialDetailInfo sets it back to false for any slot that is short. It ends up true only
    /// when every required material is covered, and it picks which of Button03_On or Button03_Off
    /// is shown.
    /// </summary>
    private bool m_ConditionOK;
    /// <summary>
    /// Written by SetWeaponInfo and read by SetMaterialInfo. 0 means no base weapon. 1 is a normal
    /// step that raises the level by one. 2 means the level has reached the cap for a grade below
    /// 6. 3 means a grade 6 weapon at level 9. 4 means level 10. 5 means level 10 with
    /// transcendCount equal to -10000.
    /// </summary>
    private int m_MaterialState;
    /// <summary>
    /// SetWeaponIndex first sets this from the base weapon, and SelectWeapon then overwrites it
    /// with the material weapon's category. SetMaterialDetailInfo uses it to choose the mid or high
    /// material variant: 0 is SMG, 1 is AR, 2 is SG and 3 is SR. Any other value leaves that slot
    /// with type 0, count 0 and an empty name.
    /// </summary>
    private int m_SelectWeaponCategory;
    /// <summary>
    /// The gold amount On_RunTranscend checks with CheckPrice. Open sets it to 0, and SetWeaponInfo
    /// assigns it only in states 1, 3 and 4. In every other state it keeps its previous value.
    /// </summary>
    private int m_UpgradePrice;
    /// <summary>
    /// Set by On_BuyNow01/02/03 to the unit price of the material's tier times its shortfall.
    /// BuyMaterials later passes it to CheckPrice.
    /// </summary>
    private int m_NeedMaterialPrice;
    /// <summary>
    /// Parallel to m_NeedMaterialCount. Entry i describes the material shown in slot
    /// Material0(i+1), because SetMaterialDetailInfo appends in the same order that SetMaterialInfo
    /// fills the slots.
    /// </summary>
    private List<int> m_NeedMaterialType = new List<int>();
    /// <summary>
    /// Holds the shortfall (needed minus owned) for each slot, not the total needed. It is 0 when
    /// the player already owns enough, and that 0 becomes the quantity BuyMaterials asks the server
    /// to sell.
    /// </summary>
    private List<int> m_NeedMaterialCount = new List<int>();
    /// <summary>
    /// Records which buy button (0, 1 or 2) opened the confirm popup. BuyMaterials runs later as a
    /// callback and reads the slot back from here.
    /// </summary>
    private int m_SelectMaterialIndex;
    /// <summary>
    /// Process_WeaponTranscend sets this to -1 when the reply reports refreshResult 1 with slot -1,
    /// and to 0 otherwise. ShowEffect reads it to choose between the two ways of filling the gun
    /// info popup.
    /// </summary>
    private int m_RefreshResult;
    /// <summary>
    /// Process_WeaponTranscend saves this and m_PrevTranscendValue before it writes the new level
    /// into the data manager. ShowEffect then hands the old pair to the gun info popup so it can
    /// show before and after.
    /// </summary>
    private int m_PrevTranscendLv;
    private int m_PrevTranscendValue;
    /// <summary>
    /// True for the whole ShowEffect coroutine, from the start of the animation until the gun info
    /// popup opens. Close, select, buy and transcend input is ignored while it is set.
    /// </summary>
    private bool m_ShowEffect;
    /// <summary>
    /// True from the moment On_RunTranscend sends a non-tutorial request until
    /// Process_WeaponTranscend finishes handling the reply, on success or failure. It keeps a
    /// second request from being sent while one is pending.
    /// </summary>
    private bool m_BuyStart;

    /// <summary>
    /// Open hides both of these objects.
    /// </summary>
    public GameObject UI_BG;
    public GameObject UI_Effect;

    /// <summary>
    /// Holds the label scales captured in Awake. SetWater and SetPoint always scale from these base
    /// values, so shrinking a large number does not compound over repeated calls.
    /// </summary>
    private Vector3 m_CashScale;
    private Vector3 m_PointScale;

    //////////////////////////////////
    
    public GameObject UI_TargetWeaponList;

    #endregion

    //////////////////////////////////
    protected override void Awake()
    {
        base.Awake();

        // Lim_Font1 is switched on once here. Later code only changes its text, and an empty text
        // is used to hide it visually.
        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font1").gameObject.SetActive(true);

        // The water and gold label scales have to be captured before any SetWater or SetPoint call
        // changes them. Open makes those calls each time the popup opens.
        m_CashScale = transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
        m_PointScale = transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
    }
    
    void Start()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
    }

    //////////////////////////////////
    
    public override void Open()
    {   
        // Samples the result clip at time 0 so the popup starts in the clip's first pose. This
        // undoes the final pose that ShowEffect leaves after playing the same clip.
        gameObject.SampleAnimation(gameObject.animation.GetClip("Gun_Transcend_Global_01"), 0f);

        // The tutorial manager is looked up through the scene object named "Game". The transcend
        // tutorial starts only when CheckTutorial reports false for it.
        if(GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EGunTranscend) == false )
        {GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.EGunTranscend, 0, false);}
        
        // Both guards are cleared on every open, so a popup closed in the middle of an effect does
        // not reopen with its inputs locked.
        m_ShowEffect = false;
        m_BuyStart = false;

        //// 정리 함수
        var AniState = transform.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"];
        // Rewinds Upgrade_Move_01 to time 0, plays it, samples that single frame and then disables
        // the state. This snaps Select to the clip's first frame without letting the clip run.
        AniState.time = 0.0f;
        AniState.enabled = true;
        
        transform.gameObject.transform.Find("Base/empty/Select").animation.Play(AniState.name);
        transform.gameObject.transform.Find("Base/empty/Select").animation.Sample();
        transform.gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"].enabled = false;
        
        var ButtonOn = transform.FindChild("Base/Strong/Button03_On").gameObject;
        var ButtonOff = transform.FindChild("Base/Strong/Button03_Off").gameObject;
        // The transcend button starts in the off state. SelectWeapon or SetMaterialInfo switches
        // it on later.
        ButtonOn.SetActive(false);
        ButtonOff.SetActive(true);

        UI_BG.SetActive(false);
        UI_Effect.SetActive(false);    // 이팩트 숨기기
        transform.FindChild("Base/empty").gameObject.SetActive(false);

        //////////////////////////
        MyUserInfo userInfo = m_DataManager.m_MyUserInfo;
        // AddShow is false, so the labels take the stored totals without a "+N" delta fade. Each
        // setter still parses the label's current text first, so that text has to be a valid
        // integer.
        SetWater( userInfo.GetGameCash(), false );
        SetPoint( userInfo.GetGamePoint(), false );
        SetHeart( userInfo.GetHeartBoxCount(), false );
        //////////////////////////
        
        m_UpgradePrice = 0;
        // These resets happen before the LoadUI coroutine starts. LoadUI has no yield until its
        // final yield break, so its whole body, including SetWeaponInfo, runs inside the
        // StartCoroutine call and overwrites them right away.
        m_ConditionOK = false;
        m_MaterialState = 0;
        
        // Clearing the material lists here makes stale entries from an earlier weapon unreachable
        // until SetMaterialInfo rebuilds them.
        m_NeedMaterialType.Clear();
        m_NeedMaterialCount.Clear();

        m_SelectWeaponList.Clear();

        ///////////////////////////////

        StartCoroutine(LoadUI());
    }

    /// <summary>
    /// Written as a coroutine but finishes in one pass, because the only yield is the last
    /// statement.
    /// </summary>
    IEnumerator LoadUI()
    {
        // m_LoadUI is inherited from the base class. This method only ever sets it to true.
        if (m_LoadUI == false)
        {
            m_LoadUI = true;
        }

        // The candidate list is reset before the rebuild. SetTargetGun later calls Init, SetItem
        // and End on it in that order.
        UI_TargetWeaponList.GetComponent<WeaponTranscend_ItemList>().Initialize();

        Vector3 pos = new Vector3(0.0f, 0.0f, 0.0f);
        Vector4 pos2 = new Vector4(-0.4f, 8f, 312.8f, 244f);
        // A Vector3 is assigned to a Vector4, so the implicit conversion sets the w component to
        // 0.
        Vector4 pos3 = new Vector3(-30f, 68f, 0f);

        UI_TargetWeaponList.GetComponent<WeaponTranscend_ItemList>().SetPosition(pos, pos2, pos3);
        


        // SetWeaponInfo runs before SetTargetGun. Outside the tutorial, SetTargetGun reads the
        // base weapon's WeaponSN to filter the candidates.
        SetWeaponInfo();
        SetTargetGun();


        ///////////////////
        transform.FindChild("Base/Gun_Info/Plus_Gun_empty").gameObject.SetActive(true);
        transform.FindChild("Base/Gun_Info/Plus_Gun").gameObject.SetActive(false);
        ///////////////////
        
        yield break;
    }

    //////////////////////////////////

    public override void Close()
    {

    }

    public override void SetOpenDepth(int CurrentDepth)
    {
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        // The base gun, material gun and list panels sit one depth above the popup so they draw
        // over it. ShowEffect later raises the two gun panels to 501 and moves the list down to
        // the popup's own depth.
        transform.FindChild("Base/Gun_Info/Base_gun").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        transform.FindChild("Base/Gun_Info/Plus_Gun").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        UI_TargetWeaponList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
    }

    public void On_Close()
    {
        // Closing is refused while the result animation plays or a transcend request is pending,
        // so a reply never arrives for a popup that has already been dismissed.
        if (m_ShowEffect == true)
        {
            return;
        }

        if (m_BuyStart == true)
        {
            return;
        }

        // The click sound is skipped if no sound manager exists, but the popup still closes.
        if (ObjectManagerScript.SoundManagerScript != null)
        {
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        }

        // The popup manager removes the popup first, and then the object is deactivated.
        m_PopupManger.ClosePopup(gameObject, true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Must be called before Open, because LoadUI reads m_WeaponIndex.
    /// </summary>
    public void SetWeaponIndex(int WeaponIndex)
    {
        m_WeaponIndex = WeaponIndex;
        // Changing the base weapon always drops any material pick from the previous base.
        m_SelectWeaponIndex = -1;

        //////////////////////////////

        MyWeaponList.MYWeaponInfo WeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);

        // If the index is not in the owned list, m_SelectWeaponCategory keeps whatever value it
        // had before.
        if (WeaponInfo != null)
        {
            m_SelectWeaponCategory = WeaponInfo.Category;
        }
    }

    /// <summary>
    /// 강화 재료로 사용되는 무기 정보 셋팅
    /// </summary>
    void SetWeaponInfo_Selected()
    {
        //강화재료에 대한 정보가 익스 유나이트 팝업과 차이가 있으므로 나눔.

        MyWeaponList.MYWeaponInfo MetarialWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponIndex);

        // During the tutorial the material preview is not read from the inventory. It is built as
        // a fresh copy of the base weapon's WeaponSN with no transcend progress, ability slot 0
        // empty and slots 1 and 2 locked.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
        { // 무기 강화 튜토리얼
            
            MyWeaponList.MYWeaponInfo myWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);

            MetarialWeaponInfo = new MyWeaponList.MYWeaponInfo();

            MetarialWeaponInfo.WeaponSN     =  myWeaponInfo.WeaponSN;

            WeaponList.WeaponInfo weaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MetarialWeaponInfo.WeaponSN);

            // The level field is set from 1 plus the new object's own WeaponLvCheckSum. The other
            // fields below follow the same fixed template.
            MetarialWeaponInfo.WeaponLv2 = 1 + MetarialWeaponInfo.WeaponLvCheckSum;

            MetarialWeaponInfo.Exp = 0;
            MetarialWeaponInfo.Ability[0] = EWeaponAbility.E_None;
            MetarialWeaponInfo.SetAbilityLv(0, 0);
            MetarialWeaponInfo.Ability[1] = EWeaponAbility.E_Lock;
            MetarialWeaponInfo.SetAbilityLv(1, 0);
            MetarialWeaponInfo.Ability[2] = EWeaponAbility.E_Lock;
            MetarialWeaponInfo.SetAbilityLv(2, 0);
            // Category and Grade come from the weapon table entry for the SN, not from the base
            // weapon's instance data.
            MetarialWeaponInfo.Category = weaponInfo.Category;
            MetarialWeaponInfo.Grade = weaponInfo.Grade;
            MetarialWeaponInfo.IsLock = false;
            MetarialWeaponInfo.transcendLv = 0;
            MetarialWeaponInfo.transcendValue = 0;
            MetarialWeaponInfo.transcendCount = 0;
        }



        // In the tutorial this is always non-null, because it was just created. Outside the
        // tutorial, an unknown m_SelectWeaponIndex skips the whole redraw.
        if (MetarialWeaponInfo != null)
        {
            WeaponList.WeaponInfo weaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(MetarialWeaponInfo.WeaponSN);

            if (weaponInfo != null)
            {
                int arrowNum = 0;
                int starNum = 0;
                if (weaponInfo.Grade == 3)
                {
                    arrowNum = 3;
                    starNum = 3;
                }
                else if (weaponInfo.Grade == 4)
                {
                    arrowNum = 5;
                    starNum = 5;
                }
                else if (weaponInfo.Grade == 5)
                {
                    arrowNum = 8;
                    starNum = 8;
                }
                else if (weaponInfo.Grade == 6)
                {
                    arrowNum = 9;
                    starNum = 10;
                }

                // Everything below writes into the Plus_Gun subtree. SetWeaponInfo has a matching
                // block that targets Base_gun.
                string findTransform = "Base/Gun_Info/Plus_Gun";

                /////////////////
                transform.FindChild(findTransform + "/LabelQuality01").gameObject.SetActive(false);
                // Hides all four name labels first, then shows one by category: 0 uses
                // LabelQuality02, 1 uses LabelQuality01, 2 uses LabelQuality03 and 3 uses
                // LabelQuality04. A category outside 0 to 3 leaves all four hidden.
                transform.FindChild(findTransform + "/LabelQuality02").gameObject.SetActive(false);
                transform.FindChild(findTransform + "/LabelQuality03").gameObject.SetActive(false);
                transform.FindChild(findTransform + "/LabelQuality04").gameObject.SetActive(false);
                
                if (weaponInfo.Category == 0)
                {
                    transform.FindChild(findTransform + "/LabelQuality02").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/LabelQuality02/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                }
                else if (weaponInfo.Category == 1)
                {
                    transform.FindChild(findTransform + "/LabelQuality01").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/LabelQuality01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                }
                else if (weaponInfo.Category == 2)
                {
                    transform.FindChild(findTransform + "/LabelQuality03").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/LabelQuality03/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                }
                else if (weaponInfo.Category == 3)
                {
                    transform.FindChild(findTransform + "/LabelQuality04").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/LabelQuality04/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                }
                
                transform.FindChild(findTransform + "/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019, 0) + " " + MetarialWeaponInfo.GetWeaponLv();
                // GetUIDamage is given the material's own level, category, transcend level and
                // value, and the result is rounded to the nearest integer for the label.
                int WeaponDamage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MetarialWeaponInfo.WeaponSN, MetarialWeaponInfo.GetWeaponLv(), MetarialWeaponInfo.Category, MetarialWeaponInfo.transcendLv, MetarialWeaponInfo.transcendValue));
                transform.FindChild(findTransform + "/Label_Damage").GetComponent<UILabel>().text = WeaponDamage.ToString();

                int WeaponTranscendLv = MetarialWeaponInfo.GetWeaponTranscendLv();

                // For example, transcend level 4 shows "+ 4". Level 0 clears the label instead of
                // showing "+ 0".
                if (WeaponTranscendLv > 0)
                {
                    transform.Find(findTransform + "/Arrow/Num_UP").gameObject.GetComponent<UILabel>().text = "+ " + WeaponTranscendLv.ToString();
                }
                else
                {
                    transform.Find(findTransform + "/Arrow/Num_UP").gameObject.GetComponent<UILabel>().text = string.Empty;
                }

                // Three ability slots. A positive ability value shows its sprite and hides the
                // lock. E_Lock hides the sprite and shows the lock. 0 hides both. A value that is
                // neither positive, E_Lock nor 0 hides the sprite and leaves the lock as it was.
                for (int AbilityIndex = 0; AbilityIndex < 3; AbilityIndex++)
                {
                    if ((int)MetarialWeaponInfo.Ability[AbilityIndex] > 0)
                    {
                        transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skill").gameObject.SetActive(true);
                        GunAbilityTable.AbilityDesc NeedAbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)MetarialWeaponInfo.Ability[AbilityIndex]);
                        transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skill").GetComponent<UISprite>().spriteName = NeedAbilityDesc.spriteName;
                        transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skill").gameObject.SetActive(false);

                        if (MetarialWeaponInfo.Ability[AbilityIndex] == EWeaponAbility.E_Lock)
                        {
                            transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skilllock").gameObject.SetActive(true);
                        }
                        else if (MetarialWeaponInfo.Ability[AbilityIndex] == 0)
                        {
                            transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                        }
                    }
                }
                
                transform.FindChild(findTransform + "/Sprite (HK 416)").gameObject.SetActive(true);
                transform.FindChild(findTransform + "/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponInfo.spriteName;
                transform.FindChild(findTransform + "/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
                // All six stars are cleared, and then the first N are lit for grade N from 1 to 6.
                // For example, grade 4 lights star01 through star04. Any other grade leaves no
                // star lit.
                transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(false);
                transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(false);
                transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(false);
                transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(false);
                transform.FindChild(findTransform + "/Star/star05").gameObject.SetActive(false);
                transform.FindChild(findTransform + "/Star/star06").gameObject.SetActive(false);
                
                if (weaponInfo.Grade == 1)
                {
                    transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                }
                else if (weaponInfo.Grade == 2)
                {
                    transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                }
                else if (weaponInfo.Grade == 3)
                {
                    transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                }
                else if (weaponInfo.Grade == 4)
                {
                    transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(true);
                }
                else if (weaponInfo.Grade == 5)
                {
                    transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star05").gameObject.SetActive(true);
                }
                else if (weaponInfo.Grade == 6)
                {
                    transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star05").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Star/star06").gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 주 타겟 무기 정보 셋팅
    /// </summary>
    void SetWeaponInfo()
    {
        // Stays false if the index is -1 or either lookup fails. The block at the end then resets
        // the detail labels to dashes.
        bool _SetWeaponInfo = false;

        if (m_WeaponIndex == -1)
        {
            _SetWeaponInfo = false;
            // State 0 is only set on this path. If a lookup fails further down, m_MaterialState
            // keeps its earlier value while the labels still fall back to the empty view.
            m_MaterialState = 0;
        }
        else
        {

            MyWeaponList.MYWeaponInfo WeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);

            if (WeaponInfo != null)
            {
                WeaponList.WeaponInfo weaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(WeaponInfo.WeaponSN);


                if (weaponInfo != null)
                {
                    // arrowNum is the transcend level at which each grade stops ordinary steps:
                    // grade 3 stops at 3, grade 4 at 5, grade 5 at 8 and grade 6 at 9. starNum is
                    // the denominator shown in "level/max", which equals arrowNum except for grade
                    // 6, where it is 10. Grades 1 and 2 leave both at 0.
                    int arrowNum = 0;
                    int starNum = 0;
                    if (weaponInfo.Grade == 3)
                    {
                        arrowNum = 3;
                        starNum = 3;
                    }
                    else if (weaponInfo.Grade == 4)
                    {
                        arrowNum = 5;
                        starNum = 5;
                    }
                    else if (weaponInfo.Grade == 5)
                    {
                        arrowNum = 8;
                        starNum = 8;
                    }
                    else if (weaponInfo.Grade == 6)
                    {
                        arrowNum = 9;
                        starNum = 10;
                    }

                    _SetWeaponInfo = true;
                    
                    string findTransform = "Base/Gun_Info/Base_gun";

                    /////////////////
                    transform.FindChild(findTransform + "/LabelQuality01").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/LabelQuality02").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/LabelQuality03").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/LabelQuality04").gameObject.SetActive(false);

                    if (weaponInfo.Category == 0)
                    {
                        transform.FindChild(findTransform + "/LabelQuality02").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/LabelQuality02/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                    }
                    else if (weaponInfo.Category == 1)
                    {
                        transform.FindChild(findTransform + "/LabelQuality01").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/LabelQuality01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                    }
                    else if (weaponInfo.Category == 2)
                    {
                        transform.FindChild(findTransform + "/LabelQuality03").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/LabelQuality03/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                    }
                    else if (weaponInfo.Category == 3)
                    {
                        transform.FindChild(findTransform + "/LabelQuality04").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/LabelQuality04/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
                    }


                    // The current damage is computed once here and reused as the left-hand value
                    // in every state branch below.
                    int WeaponDamage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(WeaponInfo.WeaponSN, WeaponInfo.GetWeaponLv(), WeaponInfo.Category, WeaponInfo.transcendLv, WeaponInfo.transcendValue));
                    transform.FindChild(findTransform + "/Label_Damage").GetComponent<UILabel>().text = WeaponDamage.ToString();

                    int WeaponTranscendLv = WeaponInfo.GetWeaponTranscendLv();

                    if (WeaponTranscendLv > 0)
                    {
                        transform.Find(findTransform + "/Arrow/Num_UP").gameObject.GetComponent<UILabel>().text = "+ " + WeaponTranscendLv.ToString();
                    }
                    else
                    {
                        transform.Find(findTransform + "/Arrow/Num_UP").gameObject.GetComponent<UILabel>().text = string.Empty;
                    }

                    for (int AbilityIndex = 0; AbilityIndex < 3; AbilityIndex++)
                    {
                        if ((int)WeaponInfo.Ability[AbilityIndex] > 0)
                        {
                            transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skill").gameObject.SetActive(true);
                            GunAbilityTable.AbilityDesc NeedAbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)WeaponInfo.Ability[AbilityIndex]);
                            transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skill").GetComponent<UISprite>().spriteName = NeedAbilityDesc.spriteName;
                            transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                        }
                        else
                        {
                            transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skill").gameObject.SetActive(false);

                            if (WeaponInfo.Ability[AbilityIndex] == EWeaponAbility.E_Lock)
                            {
                                transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skilllock").gameObject.SetActive(true);
                            }
                            else if (WeaponInfo.Ability[AbilityIndex] == 0)
                            {
                                transform.Find(findTransform + "/Weapon_skill/Skill_0" + (AbilityIndex + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                            }
                        }
                    }
                 
                    transform.FindChild(findTransform + "/Sprite (HK 416)").gameObject.SetActive(true);
                    transform.FindChild(findTransform + "/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponInfo.spriteName;
                    transform.FindChild(findTransform + "/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
                    transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/Star/star05").gameObject.SetActive(false);
                    transform.FindChild(findTransform + "/Star/star06").gameObject.SetActive(false);

                    if (weaponInfo.Grade == 1)
                    {
                        transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                    }
                    else if (weaponInfo.Grade == 2)
                    {
                        transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                    }
                    else if (weaponInfo.Grade == 3)
                    {
                        transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                    }
                    else if (weaponInfo.Grade == 4)
                    {
                        transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(true);
                    }
                    else if (weaponInfo.Grade == 5)
                    {
                        transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star05").gameObject.SetActive(true);
                    }
                    else if (weaponInfo.Grade == 6)
                    {
                        transform.FindChild(findTransform + "/Star/star01").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star02").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star03").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star04").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star05").gameObject.SetActive(true);
                        transform.FindChild(findTransform + "/Star/star06").gameObject.SetActive(true);
                    }

                    // Level 10 is checked first, so it wins for any grade. Only then is the level
                    // compared with arrowNum. Example: a grade 6 weapon at 9 gives state 3, a
                    // grade 4 weapon at 5 gives state 2, and a grade 5 weapon at 2 gives state 1.
                    // A grade 1 or 2 weapon at level 0 equals its arrowNum of 0 and so gives state
                    // 2.
                    if (WeaponInfo.GetWeaponTranscendLv() == 10)
                    {
                        if (WeaponInfo.transcendCount == -10000)
                        {
                            m_MaterialState = 5;	//최대한계 + 강화 수치 최대값에 도달.
                        }
                        else
                        {
                            m_MaterialState = 4;	//총기 강화 인자 최대한계 달성.
                        }
                    }
                    else if (WeaponInfo.GetWeaponTranscendLv() == arrowNum && weaponInfo.Grade == 6)
                    {
                        m_MaterialState = 3;	// 최대한계도달(6성 화살표9개)
                    }
                    else if (WeaponInfo.GetWeaponTranscendLv() == arrowNum && weaponInfo.Grade != 6)
                    {
                        m_MaterialState = 2;	//승급(6성 전단계)
                    }
                    else
                    {
                        m_MaterialState = 1;	//강화(화살표 올라감.)
                    }


                    // Ordinary step. The preview damage uses transcendLv + 1 with the same
                    // transcendValue, and the price comes from GetUpgradePriceDefault for the next
                    // level. Example: a grade 5 weapon at level 2 shows "2/8" changing to "3/8".
                    if (m_MaterialState == 1)
                    {
                        int NextDamage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(WeaponInfo.WeaponSN, WeaponInfo.GetWeaponLv(), WeaponInfo.Category, WeaponInfo.transcendLv + 1, WeaponInfo.transcendValue));
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage").GetComponent<UILabel>().text = WeaponDamage.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage2").GetComponent<UILabel>().text = NextDamage.ToString();

                        m_UpgradePrice = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradePriceDefault(WeaponInfo.GetWeaponTranscendLv() + 1);
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_3/Price").GetComponent<UILabel>().text = m_UpgradePrice.ToString();

                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv").GetComponent<UILabel>().text = WeaponInfo.GetWeaponTranscendLv().ToString() + "/" + starNum.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv2").GetComponent<UILabel>().text = (WeaponInfo.GetWeaponTranscendLv() + 1).ToString() + "/" + starNum.ToString();
                    }
                    else if (m_MaterialState == 2)
                    {		// 승급
                        // State 2 writes 0 into the price label only. m_UpgradePrice is not
                        // assigned in this branch.
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_3/Price").GetComponent<UILabel>().text = "0";
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv").GetComponent<UILabel>().text = WeaponInfo.GetWeaponTranscendLv().ToString() + "/" + starNum.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv2").GetComponent<UILabel>().text = "-";
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage").GetComponent<UILabel>().text = WeaponDamage.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage2").GetComponent<UILabel>().text = "-";
                    }
                    else if (m_MaterialState == 3 || m_MaterialState == 4)
                    {  // 차감
                        // In states 3 and 4 the level does not rise. The preview is a damage
                        // range, using the table's minimum and maximum values for the category as
                        // transcendValue, and both level labels show the same "level/max".
                        int MinDamage = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityVarMin(WeaponInfo.Category);
                        int MaxDamage = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityVarMax(WeaponInfo.Category);
                        int UIMinDamage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(WeaponInfo.WeaponSN, WeaponInfo.GetWeaponLv(), WeaponInfo.Category, WeaponInfo.transcendLv, MinDamage));
                        int UIMaxDamage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(WeaponInfo.WeaponSN, WeaponInfo.GetWeaponLv(), WeaponInfo.Category, WeaponInfo.transcendLv, MaxDamage));

                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage").GetComponent<UILabel>().text = WeaponDamage.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage2").GetComponent<UILabel>().text = UIMinDamage.ToString() + "~" + UIMaxDamage.ToString();

                        // The price is indexed by transcendCount + 1, not by level, so it depends
                        // on how many of these steps the weapon has already taken.
                        m_UpgradePrice = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradePriceVar(WeaponInfo.transcendCount + 1);
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_3/Price").GetComponent<UILabel>().text = m_UpgradePrice.ToString();

                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv").GetComponent<UILabel>().text = WeaponInfo.GetWeaponTranscendLv().ToString() + "/" + starNum.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv2").GetComponent<UILabel>().text = WeaponInfo.GetWeaponTranscendLv().ToString() + "/" + starNum.ToString();
                    }
                    else if (m_MaterialState == 5)
                    {	// 한계도달 및 강화 수치 최대값
                        // Nothing more can be applied in state 5, so the preview and next-level
                        // labels show dashes and the price label shows 0.
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage").GetComponent<UILabel>().text = WeaponDamage.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage2").GetComponent<UILabel>().text = "-";
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_3/Price").GetComponent<UILabel>().text = "0";
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv").GetComponent<UILabel>().text = WeaponInfo.GetWeaponTranscendLv().ToString() + "/" + starNum.ToString();
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv2").GetComponent<UILabel>().text = "-";
                    }

					// The status area has three parts. Lim_Font1 is a text line, Lim_Font2 shows
					// the grade and its cap, and Lim_Font3 is a fixed panel. States 1 and 2 clear
					// Lim_Font1 and show Lim_Font2.
					if(m_MaterialState == 1 || m_MaterialState == 2)
					{
												transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font1").GetComponent<UILabel>().text = string.Empty;

						transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font2").gameObject.SetActive(true);
						// For a grade 5 weapon this shows "5★" and "+8", using starNum as the cap.
						transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font2/Lim_2").GetComponent<UILabel>().text = weaponInfo.Grade.ToString() + "★";
						transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font2/Lim_3").GetComponent<UILabel>().text = "+" + starNum.ToString();
						transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font3").gameObject.SetActive(false);
					}
                    else if (m_MaterialState == 3)
                    {
                        // State 3 shows only the Lim_Font3 panel.
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font1").GetComponent<UILabel>().text = string.Empty;
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font2").gameObject.SetActive(false);
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font3").gameObject.SetActive(true);
                    }
                    else if (m_MaterialState == 4)
                    {
						// States 4 and 5 each show their own localized line in Lim_Font1 and hide
						// the other two parts.
						transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font1").GetComponent<UILabel>().text =
						LocalizationTable.GetLocalizationText(25104,0);
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font2").gameObject.SetActive(false);
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font3").gameObject.SetActive(false);

						//최대강화 한계 상태
                    }
                    else if (m_MaterialState == 5)
                    {
						transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font1").GetComponent<UILabel>().text =
						LocalizationTable.GetLocalizationText(25105,0);
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font2").gameObject.SetActive(false);
                        transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font3").gameObject.SetActive(false);
						// 한계도달/ 강화수치 최대치에 도달상태.
						
                    }
                }
            }
        }
        
        if (_SetWeaponInfo == false)
        {
            // This fallback also runs when the base weapon or its table entry is not found, not
            // only when the index is -1.
            transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25106, 0); // 주 타겟 무기가 선택되어있지 않다.
            transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font2").gameObject.SetActive(false);
            transform.FindChild("Base/Gun_Info/Lim_Detail/Status/Lim_Font3").gameObject.SetActive(false);
            transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage").GetComponent<UILabel>().text = "-";
            transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_2/Damage2").GetComponent<UILabel>().text = "-";
            transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_3/Price").GetComponent<UILabel>().text = "0";
            transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv").GetComponent<UILabel>().text = "-";
            transform.FindChild("Base/Gun_Info/Lim_Detail/Lim_1/TranscendLv2").GetComponent<UILabel>().text = "-";
        }
    }

    /// <summary>
    /// 강화에 필요한 재료 정보 셋팅
    /// </summary>
    void SetMaterialInfo()
    {
        // The lists are rebuilt from scratch on every call. SetMaterialDetailInfo appends one
        // entry per visible slot. In this class the method is only called after a successful
        // material purchase.
        m_NeedMaterialType.Clear();
        m_NeedMaterialCount.Clear();
        m_ConditionOK = false;

        // State 0 has no base weapon. Only Str_Content01 is shown, the material slots are left as
        // they are and the button ends up off.
        if (m_MaterialState == 0)
        {
            transform.FindChild("Base/Strong/Str_Conten/Str_Content01").gameObject.SetActive(true);
            transform.FindChild("Base/Strong/Str_Conten/Str_Content02").gameObject.SetActive(false);
            transform.FindChild("Base/Strong/Str_Conten/Str_Content03").gameObject.SetActive(false);
        }
        else if (m_MaterialState == 1 || m_MaterialState == 3 || m_MaterialState == 4)
        { // 강화, 차감, 최대한계도달(6성)
            // States 1, 3 and 4 all need materials. State 2 and state 5 only switch to a fixed
            // content panel.
            MyWeaponList.MYWeaponInfo myWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);

            if (myWeaponInfo != null)
            {
                int need0_All = 0; // 낮은단계
                int need1_Gun = 0; // 중간단계
                int need2_Gun = 0; // 높은단계

                int WeaponTranscendLv = myWeaponInfo.GetWeaponTranscendLv();
                // The level is capped at 9, so the table is asked for step 10 at most. Example:
                // level 4 asks for step 5, and level 10 also asks for step 10.
                if (WeaponTranscendLv >= 10)
                {
                    WeaponTranscendLv = 9;
                }
                // If the table has no entry for the step, m_ConditionOK stays false and the three
                // slot objects keep their previous contents.
                if (ObjectManagerScript.WeaponTranscendTableScript.GetNeedMaterialInfo(WeaponTranscendLv + 1, out need0_All, out need1_Gun, out need2_Gun))
                {
                    m_ConditionOK = true;

                    // Required kinds are packed from Material01 upward, and unused slots are
                    // hidden. Example: need0 = 0, need1 = 2 and need2 = 1 puts the mid material in
                    // Material01, the high material in Material02 and hides Material03.
                    int num = 1;

                    if (need0_All > 0)
                    {
                        SetMaterialDetailInfo(transform.FindChild("Base/Strong/Materials/Material0" + num.ToString()).gameObject, num, 0, need0_All);
                        num++;
                    }

                    if (need1_Gun > 0)
                    {
                        SetMaterialDetailInfo(transform.FindChild("Base/Strong/Materials/Material0" + num.ToString()).gameObject, num, 1, need1_Gun);
                        num++;
                    }

                    if (need2_Gun > 0)
                    {
                        SetMaterialDetailInfo(transform.FindChild("Base/Strong/Materials/Material0" + num.ToString()).gameObject, num, 2, need2_Gun);
                        num++;
                    }

                    for (; num <= 3; num++)
                    {
                        transform.FindChild("Base/Strong/Materials/Material0" + num.ToString()).gameObject.SetActive(false);
                    }
                }

                // All three Str_Content panels are hidden, because these states show the material
                // slots instead.
                transform.FindChild("Base/Strong/Str_Conten/Str_Content01").gameObject.SetActive(false);
                transform.FindChild("Base/Strong/Str_Conten/Str_Content02").gameObject.SetActive(false);
                transform.FindChild("Base/Strong/Str_Conten/Str_Content03").gameObject.SetActive(false);
            }
        }
        else if (m_MaterialState == 2)
        {// 승급
            transform.FindChild("Base/Strong/Str_Conten/Str_Content01").gameObject.SetActive(false);
            transform.FindChild("Base/Strong/Str_Conten/Str_Content02").gameObject.SetActive(false);
            transform.FindChild("Base/Strong/Str_Conten/Str_Content03").gameObject.SetActive(true);
        }
        else if (m_MaterialState == 5)
        {// 한계도달 및 강화 수치 최대값
            transform.FindChild("Base/Strong/Str_Conten/Str_Content01").gameObject.SetActive(false);
            transform.FindChild("Base/Strong/Str_Conten/Str_Content02").gameObject.SetActive(true);
            transform.FindChild("Base/Strong/Str_Conten/Str_Content03").gameObject.SetActive(false);
        }

        // The final button state reflects both the table lookup and every slot's shortage check
        // made above.
        if (m_ConditionOK == true)
        {
            transform.FindChild("Base/Strong/Button03_Off").gameObject.SetActive(false);
            transform.FindChild("Base/Strong/Button03_On").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("Base/Strong/Button03_Off").gameObject.SetActive(true);
            transform.FindChild("Base/Strong/Button03_On").gameObject.SetActive(false);
        }
    }

    public void SetTargetGun()
    {
        // Collects the indices shown as selectable materials.
        List<int> myBaseWeaponList = new List<int>();
        int Count = m_DataManager.m_MyWeaponList.GetWeaponCount();
        myBaseWeaponList.Clear();

        // The tutorial list holds a single placeholder index of -1 and does not read the
        // inventory.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
        {
            myBaseWeaponList.Add(-1);

            int ItemCount = myBaseWeaponList.Count;
            // The first argument is ItemCount halved and rounded up. For example, 5 items give 2 +
            // 1 = 3, and 1 item gives 1.
            UI_TargetWeaponList.GetComponent<WeaponTranscend_ItemList>().Init(ItemCount / 2 + ItemCount % 2, 8);

            UI_TargetWeaponList.GetComponent<WeaponTranscend_ItemList>().SetItem(-1);
        }
        else
        {
        	MyWeaponList.MYWeaponInfo WeaponInfo = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);

	        for(int i =0; i<Count; i++)
			{
	            MyWeaponList.MYWeaponInfo myWeaponInfo = m_DataManager.m_MyWeaponList.GetMyWeaponInfo(i);

                if (myWeaponInfo != null)
                {
	                // A candidate is a different owned weapon with the base weapon's WeaponSN that
	                // no character currently uses. The base weapon itself is always excluded by
	                // its index.
	                if(( myWeaponInfo.WeaponIndex != m_WeaponIndex ) && ( myWeaponInfo.WeaponSN == WeaponInfo.WeaponSN ) && (GameScript.GetDataManager().m_MyCharacterList.IsUseWeaponInMyCharacter( myWeaponInfo.WeaponIndex)==false))
					{
                        myBaseWeaponList.Add(myWeaponInfo.WeaponIndex);
	                }
	            }
	        }

	        int ItemCount = myBaseWeaponList.Count;

	        UI_TargetWeaponList.GetComponent<WeaponTranscend_ItemList>().Init(ItemCount / 2 + ItemCount % 2, 8);

	        int WeaponIndex = -1;

	        for (int i = 0; i < ItemCount ; i++)
	        {

                // Each candidate is looked up again by index, and its WeaponIndex is passed to
                // SetItem in the order the candidates were collected.
                MyWeaponList.MYWeaponInfo myWeaponInfo = m_DataManager.m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(myBaseWeaponList[i]);

                WeaponIndex = myWeaponInfo.WeaponIndex;

                UI_TargetWeaponList.GetComponent<WeaponTranscend_ItemList>().SetItem(WeaponIndex);
            }
        }

        // Called after all items are added, on both the tutorial path and the inventory path.
        UI_TargetWeaponList.GetComponent<WeaponTranscend_ItemList>().End();
    }

    /// <summary>
    /// Fills one material slot. Type 0 is the shared low material. Types 1 and 2 are the mid and
    /// high materials for m_SelectWeaponCategory. NeedMaterialCount is the total the table
    /// requires.
    /// </summary>
    void SetMaterialDetailInfo(GameObject obj, int SlotIndex, int Type, int NeedMaterialCount)
    {
        obj.SetActive(true);

        string MaterialName = string.Empty;

        int usableMaterialCount = 0;
        int materialType = 0;
        // buyCount is the shortfall. Example: needing 5 while owning 2 gives 3. Owning 5 or more
        // leaves it at 0.
        int buyCount = 0;

        if (Type == 0)
        {
            usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Low_All);
            materialType = (int)(CommonDefine.EWeaponMaterialType.Low_All);
            if (usableMaterialCount < NeedMaterialCount)
            {
                buyCount = NeedMaterialCount - usableMaterialCount;
            }
            MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.Low_All).Name;
        }
        else if (Type == 1)
        {
            // Mid and high materials are per category, so the same Type gives different material
            // types for SMG, AR, SG and SR.
            if (m_SelectWeaponCategory == 0)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SMG);
                materialType = (int)(CommonDefine.EWeaponMaterialType.Mid_SMG);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SMG).Name;
            }
            else if (m_SelectWeaponCategory == 1)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_AR);
                materialType = (int)(CommonDefine.EWeaponMaterialType.Mid_AR);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_AR).Name;
            }
            else if (m_SelectWeaponCategory == 2)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SG);
                materialType = (int)(CommonDefine.EWeaponMaterialType.Mid_SG);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SG).Name;
            }
            else if (m_SelectWeaponCategory == 3)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SR);
                materialType = (int)(CommonDefine.EWeaponMaterialType.Mid_SR);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SR).Name;
            }
        }
        else if (Type == 2)
        {
            if (m_SelectWeaponCategory == 0)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_SMG);
                materialType = (int)(CommonDefine.EWeaponMaterialType.High_SMG);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.High_SMG).Name;
            }
            else if (m_SelectWeaponCategory == 1)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_AR);
                materialType = (int)(CommonDefine.EWeaponMaterialType.High_AR);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.High_AR).Name;
            }
            else if (m_SelectWeaponCategory == 2)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_SG);
                materialType = (int)(CommonDefine.EWeaponMaterialType.High_SG);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.High_SG).Name;
            }
            else if (m_SelectWeaponCategory == 3)
            {
                usableMaterialCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_SR);
                materialType = (int)(CommonDefine.EWeaponMaterialType.High_SR);
                if (usableMaterialCount < NeedMaterialCount)
                {
                    buyCount = NeedMaterialCount - usableMaterialCount;
                }
                MaterialName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(CommonDefine.EWeaponMaterialType.High_SR).Name;
            }
        }

        // Both lists are appended even when nothing is missing, so the indices stay aligned with
        // the slot numbers that On_BuyNow01 to On_BuyNow03 use.
        m_NeedMaterialType.Add(materialType);
        m_NeedMaterialCount.Add(buyCount);

        // On a shortage the slot shows the Buy button with the total price, for example a unit
        // price of 100 times a buyCount of 3 shows 300, and the owned count goes in the Num_R
        // label. Otherwise the Check button is shown and the owned count goes in the Num_G label.
        if (usableMaterialCount < NeedMaterialCount)
        {
            int priceType = GetPriceType(materialType);
            int materialPrice = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialPrice(priceType) * buyCount;

            obj.transform.FindChild("Button_Check").gameObject.SetActive(false);
            obj.transform.FindChild("Button_Buy").gameObject.SetActive(true);

            obj.transform.FindChild("Button_Buy/Num_G").GetComponent<UILabel>().text = materialPrice.ToString();
            obj.transform.FindChild("mat_Text/Num_R").GetComponent<UILabel>().text = usableMaterialCount.ToString();
            obj.transform.FindChild("mat_Text/Num_G").GetComponent<UILabel>().text = string.Empty;

            // A single short slot keeps the transcend button off, even if an earlier slot set
            // nothing back.
            m_ConditionOK = false;
        }
        else
        {
            obj.transform.FindChild("Button_Check").gameObject.SetActive(true);
            obj.transform.FindChild("Button_Buy").gameObject.SetActive(false);
            obj.transform.FindChild("mat_Text/Num_R").GetComponent<UILabel>().text = string.Empty;
            obj.transform.FindChild("mat_Text/Num_G").GetComponent<UILabel>().text = usableMaterialCount.ToString();
        }

        obj.transform.FindChild("Text_Name/Text_Name01").GetComponent<UILabel>().text = MaterialName;
        obj.transform.FindChild("mat_Text/Num").GetComponent<UILabel>().text = "/" + NeedMaterialCount.ToString();
        obj.transform.FindChild("Icon_Gunsmith_Small/StrongS01").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)materialType).spriteName;

        // Shifts the "/need" label right by 12 for each extra digit in the owned count, using
        // floor(log10) + 1 digits. For example, 7 gives a shift of 0, 25 gives 12 and 150 gives
        // 24.
        Vector3 num_g_Position = new Vector3(-59.17278f, -18f, 0f);
        int digit = (int)Mathf.Log10(usableMaterialCount) + 1;
        num_g_Position.x += 12*(digit-1);

        obj.transform.FindChild("mat_Text/Num").localPosition = num_g_Position;
    }

    //////////////////////////////////
    private void On_SelectWeapon()
    {
        // The upgrade popup is not opened while an effect or request is running.
        if ((m_ShowEffect == true) || (m_BuyStart == true))
        {
            return;
        }

        // Opens the shared upgrade popup in transcend mode and passes the base weapon's index.
        m_PopupManger.Open_WeaponUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND, m_WeaponIndex);
    }

    /// <summary>
    /// Maps a material type to a price tier: 0 maps to 0, 1 through 4 map to 1, and every other
    /// value maps to 2, including negatives. For example, type 6 gives tier 2.
    /// </summary>
    int GetPriceType(int MaterialType)
    {
        int priceType = 0;
        if (MaterialType == 0)  //하위재료
        {
            priceType = 0;
        }
        else if (MaterialType > 0 && MaterialType < 5)     // 중간재료
        {
            priceType = 1;
        }
        else        // 상위재료
        {
            priceType = 2;
        }

        return priceType;
    }

    /// <summary>
    /// Handler for slot Material01. It reads entry 0 of the need lists, which SetMaterialInfo fills
    /// in slot order.
    /// </summary>
    void On_BuyNow01()
    {
        if ((m_ShowEffect == true) || (m_BuyStart == true))
        {
            return;
        }

        if (m_NeedMaterialType[0] > -1)
        {
            // The slot index is stored before the popup opens, because BuyMaterials runs later as
            // the popup's confirm callback and has no parameters.
            m_SelectMaterialIndex = 0;
            int priceType = GetPriceType(m_NeedMaterialType[0]);
            // The price covers only the shortfall. Example: a tier unit price of 50 times 4
            // missing gives 200, which also goes into the confirm message.
            m_NeedMaterialPrice =  ObjectManagerScript.WeaponTranscendTableScript.GetMaterialPrice(priceType) * m_NeedMaterialCount[0];
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25253, 0, new string[1] { m_NeedMaterialPrice.ToString() }), BuyMaterials, null, "취소", "확인", false);
        }
    }
    
    /// <summary>
    /// Same flow as On_BuyNow01, using entry 1 for slot Material02.
    /// </summary>
    void On_BuyNow02()
    {
        if ((m_ShowEffect == true) || (m_BuyStart == true))
        {
            return;
        }

        if (m_NeedMaterialType[1] > -1)
        {
            m_SelectMaterialIndex = 1;
            int priceType = GetPriceType(m_NeedMaterialType[1]);
            m_NeedMaterialPrice =  ObjectManagerScript.WeaponTranscendTableScript.GetMaterialPrice(priceType) * m_NeedMaterialCount[1];
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25253, 0, new string[1] { m_NeedMaterialPrice.ToString() }), BuyMaterials, null, "취소", "확인", false);
        }
    }
    
    /// <summary>
    /// Same flow as On_BuyNow01, using entry 2 for slot Material03.
    /// </summary>
    void On_BuyNow03()
    {
        if ((m_ShowEffect == true) || (m_BuyStart == true))
        {
            return;
        }

        if (m_NeedMaterialType[2] > -1)
        {
            m_SelectMaterialIndex = 2;
            int priceType = GetPriceType(m_NeedMaterialType[2]);
            m_NeedMaterialPrice =  ObjectManagerScript.WeaponTranscendTableScript.GetMaterialPrice(priceType) * m_NeedMaterialCount[2];
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25253, 0, new string[1] { m_NeedMaterialPrice.ToString() }), BuyMaterials, null, "취소", "확인", false);
        }
    }
    
    /// <summary>
    /// Confirm callback for the buy popup. It reads back the slot saved by the On_BuyNow handler,
    /// checks the player can pay, then sends the purchase request.
    /// </summary>
    public void BuyMaterials()
    {
        int materialType = 0;
        int needMaterialCount = 0;
        // Stays 0 and is passed to CheckPrice as the price type for the material purchase.
        int effectType = 0;

        if (m_SelectMaterialIndex == 0)
        {
            materialType = m_NeedMaterialType[0];
            needMaterialCount = m_NeedMaterialCount[0];
        }
        else if (m_SelectMaterialIndex == 1)
        {
            materialType = m_NeedMaterialType[1];
            needMaterialCount = m_NeedMaterialCount[1];
        }
        else if (m_SelectMaterialIndex == 2)
        {
            materialType = m_NeedMaterialType[2];
            needMaterialCount = m_NeedMaterialCount[2];
        }
        
        // If CheckPrice fails, no request is sent and no wait popup is opened.
        if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(effectType, m_NeedMaterialPrice) == false)
        {
            return;
        }

        // Opens the wait popup and then sends the request. Process_Packet2 closes the popup when
        // the S2C_TRANSCEND_MATERIAL_BUY_RES reply arrives.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
        // Asks for exactly the shortfall stored for the slot, not the full amount needed.
        CSDataProcessor.Instance().RequestTranscendMaterialBuy(materialType, needMaterialCount);
    }
    
    /// <summary>
    /// Sends the transcend request. In the tutorial it goes straight out. Otherwise it needs a
    /// material pick, no running effect or pending request, and enough gold for m_UpgradePrice.
    /// </summary>
    void On_RunTranscend()
    {

        /////////////////////////// 무기튜토리얼
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
        {
            // The tutorial request skips the guards and the gold check and leaves m_BuyStart
            // false. m_SelectWeaponIndex may still be -1 here.
            CSDataProcessor.Instance().RequestTranscendWeapon_t(m_WeaponIndex, m_SelectWeaponIndex);
            return;
        }
        ///////////////////////////

        if (m_SelectWeaponIndex == -1)
        {
            return;
        }

        if ((m_ShowEffect == true) || (m_BuyStart == true))
        {
            return;
        }

        // Gold is checked against m_UpgradePrice, the value SetWeaponInfo computed for the current
        // state.
        if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(CommonDefine.ItemPriceTypeDef.GOLD, m_UpgradePrice) == false)
        {
            return;
        }

        // Set before the request goes out, so clicks in the gap before the reply are rejected.
        // Process_WeaponTranscend clears it.
        m_BuyStart = true;

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
        CSDataProcessor.Instance().RequestTranscendWeapon(m_WeaponIndex, m_SelectWeaponIndex);
    }
    
    public int GetCurrentSelectWeaponIndex()
    {
        // Returns -1 when no material weapon is selected.
        return m_SelectWeaponIndex;
    }

    public void UnSelectWeapon()
    {
        // Does nothing if nothing is selected. Otherwise it restores the empty material slot and
        // turns the transcend button off.
        if (m_SelectWeaponIndex != -1)
        {
            transform.FindChild("Base/Gun_Info/Plus_Gun_empty").gameObject.SetActive(true);
            transform.FindChild("Base/Gun_Info/Plus_Gun").gameObject.SetActive(false);
            transform.FindChild("Base/Strong/Button03_On").gameObject.SetActive(false);
            transform.FindChild("Base/Strong/Button03_Off").gameObject.SetActive(true);

            m_SelectWeaponIndex = -1;
        }
    }

    /// <summary>
    /// Records the material pick, switches m_SelectWeaponCategory to that weapon's category and
    /// draws it in the Plus_Gun panel.
    /// </summary>
    public void SelectWeapon(int WeaponIndex)
    {
        m_SelectWeaponIndex = WeaponIndex;

        MyWeaponList.MYWeaponInfo Weapon = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponIndex);

        if (Weapon != null)
        {
            // If the index is not found, the category from the base weapon or an earlier pick
            // stays in place.
            m_SelectWeaponCategory = Weapon.Category;
        }

        SetWeaponInfo_Selected();

        ///////////////////////////////////////////////////
        transform.FindChild("Base/Gun_Info/Plus_Gun_empty").gameObject.SetActive(false);
        // The Plus_Gun panel replaces the placeholder, and the button pair is switched to on
        // directly here.
        transform.FindChild("Base/Gun_Info/Plus_Gun").gameObject.SetActive(true);
        transform.FindChild("Base/Strong/Button03_On").gameObject.SetActive(true);
        transform.FindChild("Base/Strong/Button03_Off").gameObject.SetActive(false);
    }

    public void SelectLimitPopupOpen()
    {
        // Shows a one-button notice with the localized title and message, with no callback.
        m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25259, 0), null, false);
    }

    /// <summary>
    /// Hands off to a coroutine so the reply can wait for the wait-loading popup to finish before
    /// being processed.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }

    IEnumerator Process_Packet2(RecvPacket packet)
    {
        // Only the two transcend replies are handled here, and any other packet command is
        // ignored. For each one, the remaining display time of the wait popup is waited out before
        // the packet is read.
        if (EPacketNum.S2C_TRANSCEND_WEAPON_RES == packet.GetPacketCommand())
        {   // 무기강화 응답
            float remainTime = m_PopupManger.Close_WaitLoading(true);

            yield return new WaitForSeconds(remainTime);

            Process_WeaponTranscend(packet);
        }
        else if (EPacketNum.S2C_TRANSCEND_MATERIAL_BUY_RES == packet.GetPacketCommand())
        { // 재료 구매
            float remainTime = m_PopupManger.Close_WaitLoading(true);

            yield return new WaitForSeconds(remainTime);

            Process_WeaponTranscendMaterialBuy(packet);
        }

        yield break;
    }

    /// <summary>
    /// Packet fields are read strictly in order. On success the order is: result, price type, price
    /// value, weapon slot, level, value, count, refresh result, refresh slot, and finally the
    /// consumed weapon index. Any extra or missing read shifts every field after it.
    /// </summary>
    void Process_WeaponTranscend(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if (Result == 1)
        {		// 강화 성공
            // 재단 가격 소비
            int consumeType = int.Parse(packet.Read());
            // The value is stored as the new total through SetGamePoint or SetGameCash, and the
            // main screen's counters are updated when that screen exists.
            int consumeSalePrice = int.Parse(packet.Read());

            if (consumeType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(consumeSalePrice);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(consumeSalePrice);
                }
            }
            else if (consumeType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(consumeSalePrice);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(consumeSalePrice);
                }
            }

            // 결과
            int SlotIndex = int.Parse(packet.Read());
            int WeaponTranscendLv = int.Parse(packet.Read());
            int WeaponTranscendValue = int.Parse(packet.Read());
            int WeaponTranscendCount = int.Parse(packet.Read());

            int refreshResult = int.Parse(packet.Read());
            int refreshSlotIndex = int.Parse(packet.Read());

            // Only refreshResult 1 together with slot -1 marks the result for the alternate gun
            // info display in ShowEffect.
            m_RefreshResult = 0;
            if (refreshResult == 1 && refreshSlotIndex == -1)
            {
                m_RefreshResult = -1;
            }

            // If the base weapon is not found, category stays 0 and the SMG quest record below is
            // the one that can fire.
            int category = 0;
            MyWeaponList.MYWeaponInfo pWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
            if (pWeaponInfo != null)
            {
                // Read before UpgradeTranscendLevel overwrites the weapon, so these hold the
                // pre-upgrade values.
                m_PrevTranscendLv = pWeaponInfo.GetWeaponTranscendLv();
                m_PrevTranscendValue = pWeaponInfo.transcendValue;
                
                category = pWeaponInfo.Category;
            }

            DataManager.Instance().m_MyWeaponList.UpgradeTranscendLevel(SlotIndex, WeaponTranscendLv, WeaponTranscendValue, WeaponTranscendCount);

            int WeaponIndex = int.Parse(packet.Read());

            // The material weapon named by the last packet field is removed from the owned list.
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.DeleteWeapon(WeaponIndex);

            // 갱신
            m_EventHandlerMain.WeaponRefresh();

            //Effect Play
            StartCoroutine(ShowEffect());

            ////////////////////////////////
            if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(77) == true)
            {
                // Each daily quest counter is recorded only when its prerequisite quest,
                // identified by number, is complete. Both general counters can fire on the same
                // success.
                DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendTry, 1);
            }

            if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(78) == true)
            {
                DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendTry3, 1);
            }


            // Only one category counter is recorded, chosen by the base weapon's category.
            if (category == 0)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(79) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendSMGTry, 1);
                }
            }
            else if (category == 1)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(80) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendARTry, 1);
                }
            }
            else if (category == 2)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(81) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendSGTry, 1);
                }
            }
            else if (category == 3)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(82) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendSRTry, 1);
                }
            }

            // The levels 3, 5, 8 and 9 are the same values as arrowNum for grades 3 to 6 in
            // SetWeaponInfo, and only these four levels have a counter.
            if (WeaponTranscendLv == 3)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(83) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendLv3, 1);
                }
            }
            else if (WeaponTranscendLv == 5)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(84) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendLv5, 1);
                }
            }
            else if (WeaponTranscendLv == 8)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(85) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendLv8, 1);
                }
            }
            else if (WeaponTranscendLv == 9)
            {
                if (DataManager.Instance().m_MyQuestList.GetIsPrevQuestComplete(86) == true)
                {
                    DataManager.Instance().m_MyQuestList.RunQuestDayRecord(MyQuestList.QuestType.ETranscendLv9, 1);
                }
            }

            // Sent once, after all counters for this result have been recorded.
            DataManager.Instance().m_MyQuestList.RequestUpdateQuestRecord();
            ////////////////////////////////
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
            {
                // The reward flag is set only when the running tutorial is the transcend tutorial.
                if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EGunTranscend)
                    GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;
            }
            ////////////////////////////////
        }
        else
        {		// 강화 실패
            // Any result other than 1 is shown through the error popup using that code.
            m_PopupManger.Open_PopupError(Result);
        }

        // Cleared on both success and failure. On success m_ShowEffect has already been set by
        // ShowEffect, so the inputs stay blocked until the effect ends.
        m_BuyStart = false;
    }

    void Process_WeaponTranscendMaterialBuy(RecvPacket packet)
    {
        // 결과
        //	int BuyRes;    성공, 재화부족
        //	int BillType; 재화코드
        //	int BillValue; 재화값
        //	int ResourceIndex; 재료인덱스
        //	int ResourceCount; 재료개수

        int Result = int.Parse(packet.Read());

        // Reads the new currency total and then the material's new owned count. Both are stored as
        // absolute values, not added to the old ones.
        if (Result == 1)
        {	// 구매 성공
            //리턴패킷의 가격정보를 맞추기 위해 위에 밀려서 들어가 있음
            int PriceType = int.Parse(packet.Read());
            int CurrentPrice = int.Parse(packet.Read());

            if (PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(CurrentPrice);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(CurrentPrice);
                }
            }
            else if (PriceType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(CurrentPrice);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(CurrentPrice);
                }
            }

            int materialType = int.Parse(packet.Read());
            int currentMaterialCount = int.Parse(packet.Read());

            // The stored count is updated before SetMaterialInfo runs, so the rebuilt slot sees
            // the purchased amount.
            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)(materialType), currentMaterialCount);

            // Rebuilding the slots recomputes the shortfalls, the buy or check buttons and
            // m_ConditionOK, so the transcend button can turn on once nothing is missing.
            SetMaterialInfo();
        }
        else
        {	// 구매 실패
            m_PopupManger.Open_PopupError(Result);
        }
    }

    /// <summary>
    /// Plays the result animation, closes this popup and opens the gun info popup. m_ShowEffect
    /// blocks input for the whole time.
    /// </summary>
    IEnumerator ShowEffect()
    {
        m_ShowEffect = true;
        float WaitTime = 0f;

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_ready_success);

        // Both gun panels are raised to 501 so they draw over the animated effect. The list panel
        // drops to the popup's own depth.
        transform.FindChild("Base/Gun_Info/Base_gun").GetComponent<UIPanel>().depth = 501;
        transform.FindChild("Base/Gun_Info/Plus_Gun").GetComponent<UIPanel>().depth = 501;

        animation.Play("Gun_Transcend_Global_01");

        // The wait equals the clip's length, so the popup closes just as the animation ends.
        WaitTime = animation.GetClip("Gun_Transcend_Global_01").length;

        UI_TargetWeaponList.GetComponent<UIPanel>().depth = gameObject.GetComponent<UIPanel>().depth;

        yield return new WaitForSeconds(WaitTime);

        // ClosePopup is inherited. The guard flag is cleared only after it returns.
        ClosePopup();

        m_ShowEffect = false;

        // Both branches open the gun info popup for the base weapon. The -1 case calls
        // SetGunUpgradeTranscendInfo with no arguments and shows an extra notice. The other case
        // passes the saved pre-upgrade level and value.
        if (m_RefreshResult == -1)
        {
            m_PopupManger.Open_GunInfo(m_WeaponIndex, 3);
            m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetGunUpgradeTranscendInfo();
            m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25260, 0), null, false);
        }
        else
        {
            m_PopupManger.Open_GunInfo(m_WeaponIndex, 3);
            m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetGunUpgradeTranscendInfo(m_PrevTranscendLv, m_PrevTranscendValue);
        }
    }

    //////////////////////////////////

    public void SetWater(int Water, bool AddShow = true)
    {
        // The previous total is parsed from the label itself, so the label must hold a plain
        // integer when this runs.
        int prevWater = int.Parse(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

        transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();
        // Totals above 9999 are drawn at 70% of the scale captured in Awake. For example, 12000 is
        // shrunk and 9999 is not.
        if (Water > 9999)
        {
            Vector3 tmpCashScale = m_CashScale * (0.7f);
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = tmpCashScale;
        }
        else
        {
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
        }

        if (AddShow)
        {
            // Example: going from 500 to 450 shows "-50". Going from 500 to 500 shows "+0",
            // because zero takes the non-negative branch.
            int gapWater = Water - prevWater;

            if (gapWater < 0)
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = gapWater.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + gapWater.ToString();
            }

            // Restarts the alpha tween on the delta label using the tween component's own
            // duration.
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            // With AddShow false the delta label is cleared, so an old "+N" does not remain.
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }

    public void SetPoint(int Point, bool AddShow = true)
    {
        // Same flow as SetWater, applied to the gold label.
        int prevPoint = int.Parse(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

        transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();
        // Gold totals above 999999 are drawn at 90% of the Awake scale.
        if (Point > 999999)
        {
            Vector3 tmpPointScale = m_PointScale * (0.9f);
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = tmpPointScale;
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
        }

        if (AddShow)
        {
            int gapPoint = Point - prevPoint;

            if (gapPoint < 0)
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = gapPoint.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + gapPoint.ToString();
            }

            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }

    public void SetHeart(int Heart, bool AddShow = true)
    {
        int prevHeart = int.Parse(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

        // Values above 999 get a leading "+". The next call still parses that text, because
        // int.Parse accepts a leading sign.
        transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text
            = (Heart > 999) ? "+" + Heart.ToString() : Heart.ToString();

      
        if (AddShow)
        {
            // Example: going from 3 to 5 hearts shows "+2".
            int gapHeart = Heart - prevHeart;

            if (gapHeart < 0)
            {
                transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = gapHeart.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + gapHeart.ToString();

            }

            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }

    void On_Rollover01()
    {
        transform.FindChild("Base/Strong/Materials/Material01/ToolTip").gameObject.SetActive(true);
        // The tooltip text is the localized entry whose index is the material type stored for this
        // slot.
        transform.Find("Base/Strong/Materials/Material01/ToolTip/Text").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25108, m_NeedMaterialType[0]);
    }

    void On_Rollout01()
    {
        transform.FindChild("Base/Strong/Materials/Material01/ToolTip").gameObject.SetActive(false);
    }

    void On_Rollover02()
    {
        transform.FindChild("Base/Strong/Materials/Material02/ToolTip").gameObject.SetActive(true);
        // Same as the first tooltip, using the material type from entry 1.
        transform.Find("Base/Strong/Materials/Material02/ToolTip/Text").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25108, m_NeedMaterialType[1]);
    }

    void On_Rollout02()
    {
        transform.FindChild("Base/Strong/Materials/Material02/ToolTip").gameObject.SetActive(false);
    }

    void On_Rollover03()
    {
        transform.FindChild("Base/Strong/Materials/Material03/ToolTip").gameObject.SetActive(true);
        // The third tooltip shows the GetPlace text from the material table, not a localized
        // entry.
        transform.Find("Base/Strong/Materials/Material03/ToolTip/Text").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)m_NeedMaterialType[2]).GetPlace;
    }

    void On_Rollout03()
    {
        transform.FindChild("Base/Strong/Materials/Material03/ToolTip").gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Returns the base weapon index set by SetWeaponIndex.
    /// </summary>
    public int GetBaseIndex()
    {
        return m_WeaponIndex;
    }
}
