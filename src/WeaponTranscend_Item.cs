/*
 * Shows one weapon as a selectable row in the transcend material list and passes taps to the
 * transcend popup. The owning list binds each row by calling SetType, SetItemInfo and SetItemList
 * in that order. SetItemInfo resets the selection flags and fills the Item01 widgets through
 * SetInfo, using the player's weapon data, or during the tutorial a level-one copy of the popup's
 * base weapon. Update turns a short tap on the upper half of the row into On_ClickSelect01, which
 * toggles the row's Selected widgets and calls SelectWeapon or UnSelectWeapon on the popup. The
 * popup side can clear the row again through OnUnSelect.
 */
using UnityEngine;

public class WeaponTranscend_Item : UIScrollItem
{

    /// <summary>
    /// Weapon index bound by SetItemInfo; a negative value marks an empty slot, which outside the
    /// tutorial hides Item01 and makes On_ClickSelect01 return early.
    /// </summary>
    protected int m_WeaponIndex1;
    protected int m_WeaponIndex2;

    /// <summary>
    /// Mode cast from the int given to SetType; Init shows the Weapon view only in transcend mode,
    /// and SetInfo runs its slot and lock checks only in other modes.
    /// </summary>
    CommonDefine.EUpgradeMode m_Type;
    protected int m_Index;

    WeaponTranscend_ItemList m_ItemList;

    /// <summary>
    /// Whether Item01 currently shows as selected; SetItemInfo and OnUnSelect reset it to false,
    /// and On_ClickSelect01 toggles it.
    /// </summary>
    protected bool m_Selected1;
    protected bool m_Selected2;


    GameObject m_Item01;
    GameObject m_Item02;

    /// <summary>
    /// Set on a press while the row may take input, so a release is only handled if the press was
    /// accepted first.
    /// </summary>
    bool m_OnRelease;
    /// <summary>
    /// Screen position at the press, compared with the release position to tell a tap from a drag.
    /// </summary>
    Vector3 m_MousePos;
    Vector3 m_CenterCheckPos;

    int m_UpgradeExp1;
    int m_UpgradeExp2;

    /// <summary>
    /// Set by SetInfo when the weapon is slotted or locked in non-transcend modes; outside the
    /// tutorial it makes On_ClickSelect01 ignore the tap.
    /// </summary>
    bool m_SelectDisable1;
    bool m_SelectDisable2;

    /// <summary>
    /// Set by SetDisable and cleared by SetItemList; while set, Update returns before doing
    /// anything, base.Update included.
    /// </summary>
    bool m_Disable;
    // Use this for initialization
    void Awake()
    {
        base.Awake();

        // Item01 stays hidden until SetItemInfo binds a weapon, so an unbound row shows nothing.
        transform.Find("Item01").gameObject.SetActive(false);
    }

    /// <summary>
    /// 생성 직후 바로 호출되는 초기화 함수
    /// </summary>
    public override void Initialize()
    {

    }


    /// <summary>
    /// CenterLine is read in Start and again on each release, so the split point follows the row
    /// when the list scrolls or is moved later.
    /// </summary>
    void Start()
    {
        m_CenterCheckPos = transform.Find("CenterLine").transform.position;
        // Converted to screen space with the popup UI camera so its y can be compared directly
        // with Input.mousePosition.
        m_CenterCheckPos = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(m_CenterCheckPos);
    }

    public void Update()
    {

        // A disabled row skips all input, so no press can start and a pending release is not
        // handled until SetItemList clears the flag.
        if (m_Disable)
            return;

        base.Update();

        // Click
        if (Input.GetMouseButtonDown(0))
        {
            if (m_ItemList == null) return;

            // A press is recorded only when the row belongs to a list, no blocker covers the list
            // panel's depth and the row is active in the hierarchy; otherwise m_OnRelease stays
            // false and the release is ignored.
            if (!ObjectManagerScript.UIManagerScript.IsBlocker(m_ItemList.GetComponent<UIPanel>().depth))
            {
                if (gameObject.activeInHierarchy)
                {
                    m_OnRelease = true;
                    m_MousePos = Input.mousePosition;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (m_OnRelease)
            {
                Camera c = null;
                // During the tutorial the ray is cast from the Camera child of the tutorial
                // object; otherwise it comes from the popup UI camera.
                if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
                {
                    c = GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialObject.transform.Find("Camera").GetComponent<Camera>();
                }
                else
                {
                    c = ObjectManagerScript.CameraUIPopup;
                }
                RaycastHit hit;
                Ray ray = c.ScreenPointToRay(Input.mousePosition);
                // The mask 1 << 21 limits the test to colliders on layer 21. The return value is
                // not used: on a miss, hit keeps its default with a null collider, and the next
                // check handles that.
                Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << 21);

                if (hit.collider != null && hit.collider.gameObject == gameObject)
                {
                    // A release within 10 pixels of the press counts as a tap. For example, a
                    // press at (100,200) and a release at (106,208) are exactly 10 apart and are
                    // rejected, so longer drags never select.
                    if ((m_MousePos - Input.mousePosition).magnitude < 10)
                    {
                        m_CenterCheckPos = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(transform.Find("CenterLine").transform.position);
                        // Only taps above the CenterLine's screen y select the weapon; taps on the
                        // lower half do nothing here.
                        if (Input.mousePosition.y > m_CenterCheckPos.y)
                        {
                            On_ClickSelect01();
                        }
                    }
                }

                // Cleared on every release, hit or not, so each tap needs a fresh press.
                m_OnRelease = false;
            }
        }
    }

    /// <summary>
    /// The int is cast without a range check; a value outside EUpgradeMode simply fails every
    /// transcend comparison.
    /// </summary>
    public void SetType(int Type)
    {
        m_Type = (CommonDefine.EUpgradeMode)Type;
    }


    /// <summary>
    /// Called by the list after SetItemInfo. It also clears m_Disable, so a disabled row becomes
    /// active again whenever it is rebound.
    /// </summary>
    public void SetItemList(WeaponTranscend_ItemList ItemList, int index)
    {
        m_ItemList = ItemList;
        m_Index = index;

        m_Disable = false;
    }

    public void SetDisable()
    {
        m_Disable = true;
    }


    /// <summary>
    /// Returns the index from the last SetItemInfo, which can be negative for an empty slot.
    /// </summary>
    public int GetWeaponID1()
    {
        return m_WeaponIndex1;
    }

    public int GetWeaponID2()
    {
        return m_WeaponIndex2;
    }


    /// <summary>
    /// 재료 아이템 초기화
    /// </summary>
    void Init()
    {
        // Item01 is activated in every mode; only transcend mode switches to the Weapon view and
        // hides Equipment, and other modes leave both views as they were.
        transform.Find("Item01").gameObject.SetActive(true);
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
        {
            transform.Find("Item01").gameObject.SetActive(true);
            transform.Find("Item01").transform.Find("Weapon").gameObject.SetActive(true);
            transform.Find("Item01").transform.Find("Equipment").gameObject.SetActive(false);
        }
    }

    public void SetItemInfo(int WeaponIndex1)
    {
        // Init runs first so that Item01 is active before SetInfo writes into its children.
        Init();
        m_WeaponIndex1 = WeaponIndex1;
        // Selection, exp and disable state are all reset, so a row rebound to another weapon
        // starts unselected and selectable.
        m_Selected1 = false;
        m_Selected2 = false;
        m_UpgradeExp1 = -1;
        m_UpgradeExp2 = -1;
        m_SelectDisable1 = false;
        m_SelectDisable2 = false;

        m_Item01 = transform.Find("Item01").gameObject;

        // In the tutorial the item is shown and filled even for a negative index, because SetInfo
        // then ignores the index; outside the tutorial a negative index hides Item01 instead.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
            transform.Find("Item01").gameObject.SetActive(true);
            if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
                SetInfo(transform.Find("Item01").gameObject, WeaponIndex1);
        }
        else if (WeaponIndex1 > -1)
        {
            transform.Find("Item01").gameObject.SetActive(true);
            if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
                SetInfo(transform.Find("Item01").gameObject, WeaponIndex1);
        }
        else
        {
            transform.Find("Item01").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills one item's name, level, damage, abilities, sprite, stars, category icon and transcend
    /// label, and resets its select state; if no weapon info is found, nothing is changed.
    /// </summary>
    void SetInfo(GameObject Item, int WeaponIndex)
    {
        MyWeaponList.MYWeaponInfo myWeaponInfo = null;
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
            // Tutorial path: builds a new weapon record from the popup's base weapon instead of
            // reading WeaponIndex. It takes WeaponSN, category and grade from the weapon table,
            // with zero exp, no transcend, the first ability cleared and the other two locked.
            int baseindex = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().GetBaseIndex();
            MyWeaponList.MYWeaponInfo pr = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(baseindex);
            myWeaponInfo = new MyWeaponList.MYWeaponInfo();
            myWeaponInfo.WeaponSN = pr.WeaponSN;
            WeaponList.WeaponInfo pr3 = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(myWeaponInfo.WeaponSN);

            myWeaponInfo.WeaponLv2 = 1 + myWeaponInfo.WeaponLvCheckSum;
            myWeaponInfo.Exp = 0;
            myWeaponInfo.Ability[0] = EWeaponAbility.E_None;
            myWeaponInfo.SetAbilityLv(0, 0);
            myWeaponInfo.Ability[1] = EWeaponAbility.E_Lock;
            myWeaponInfo.SetAbilityLv(1, 0);
            myWeaponInfo.Ability[2] = EWeaponAbility.E_Lock;
            myWeaponInfo.SetAbilityLv(2, 0);

            myWeaponInfo.Category = pr3.Category;
            myWeaponInfo.Grade = pr3.Grade;
            myWeaponInfo.IsLock = false;
            myWeaponInfo.transcendLv = 0;
            myWeaponInfo.transcendValue = 0;
            myWeaponInfo.transcendCount = 0;

        }
        else
        {
            myWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);
        }

        if (myWeaponInfo != null)
        {
            WeaponList.WeaponInfo pr2 = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(myWeaponInfo.WeaponSN);

            // Damage comes from the gun list using the weapon's level, category and transcend
            // values, then is rounded half away from zero; for example, 41.5 becomes 42 and 41.49
            // becomes 41.
            var damage = ObjectManagerScript.GunListScript.GetUIDamage(myWeaponInfo.WeaponSN, myWeaponInfo.GetWeaponLv(), myWeaponInfo.Category, myWeaponInfo.transcendLv, myWeaponInfo.transcendValue);
            int AbilityDamage = (int)System.Math.Round(damage, System.MidpointRounding.AwayFromZero);

            // Quality is derived from the first two ability slots; all four quality labels are
            // hidden right after.
            int Quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(myWeaponInfo.Ability[0], myWeaponInfo.Ability[1]);

            Item.transform.Find("LabelQuality01").gameObject.SetActive(false);
            Item.transform.Find("LabelQuality02").gameObject.SetActive(false);
            Item.transform.Find("LabelQuality03").gameObject.SetActive(false);
            Item.transform.Find("LabelQuality04").gameObject.SetActive(false);

            Item.transform.FindChild("Weapon/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)pr2.WeaponID);
            Item.transform.Find("Weapon/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + myWeaponInfo.GetWeaponLv().ToString();
            Item.transform.Find("Weapon/Label_Damage").gameObject.GetComponent<UILabel>().text = AbilityDamage.ToString();

            Item.transform.Find("Weapon_skill").gameObject.SetActive(true);
            // Abilities 0 to 2 map to Skill_01 to Skill_03. A value above zero shows that
            // ability's sprite and hides the lock. Otherwise the icon is hidden, and the lock
            // shows for E_Lock, hides for zero, and stays as it was for any other value.
            for (int i = 0; i < 3; i++)
            {
                if ((int)myWeaponInfo.Ability[i] > 0)
                {
                    Item.transform.Find("Weapon_skill/Skill_0" + (i + 1).ToString() + "/skill").gameObject.SetActive(true);
                    GunAbilityTable.AbilityDesc curAbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)myWeaponInfo.Ability[i]);

                    Item.transform.Find("Weapon_skill/Skill_0" + (i + 1).ToString() + "/skill").GetComponent<UISprite>().spriteName = curAbilityDesc.spriteName;
                    Item.transform.Find("Weapon_skill/Skill_0" + (i + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                }
                else
                {
                    Item.transform.Find("Weapon_skill/Skill_0" + (i + 1).ToString() + "/skill").gameObject.SetActive(false);
                    if (myWeaponInfo.Ability[i] == EWeaponAbility.E_Lock)
                    {
                        Item.transform.Find("Weapon_skill/Skill_0" + (i + 1).ToString() + "/skilllock").gameObject.SetActive(true);
                    }
                    else if (myWeaponInfo.Ability[i] == 0)
                    {
                        Item.transform.Find("Weapon_skill/Skill_0" + (i + 1).ToString() + "/skilllock").gameObject.SetActive(false);
                    }
                }
            }

            Item.transform.Find("Weapon/Sprite (HK 416)").GetComponent<UISprite>().spriteName = pr2.spriteName;
            // MakePixelPerfect resizes the sprite to its native size, so differently shaped
            // weapons keep their proportions.
            Item.transform.Find("Weapon/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();


            // Every fill starts from the plain selectable state; the checks below may switch it to
            // SelectDisable.
            Item.transform.Find("Selected").gameObject.SetActive(false);

            Item.transform.Find("State/SelectDisable").gameObject.SetActive(false);
            Item.transform.Find("State/Select").gameObject.SetActive(true);
            Item.transform.Find("State/Selected").gameObject.SetActive(false);


            int cur_slot = GameScript.GetDataManager().m_MyWeaponList.GetWeaponSlotByWeaponIndex(WeaponIndex);
            bool Disable = false;

            // Slot and lock checks run only outside transcend mode, so in transcend mode every
            // listed weapon stays selectable.
            if (m_Type != CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
            {
                // A slot above -1 disables selection and shows the first SelectDisable message.
                if (cur_slot > -1)
                {
                    // The disable flag goes to whichever bound index matches WeaponIndex.
                    if (m_WeaponIndex1 == WeaponIndex)
                    {
                        m_SelectDisable1 = true;
                    }
                    else if (m_WeaponIndex2 == WeaponIndex)
                    {
                        m_SelectDisable2 = true;
                    }
                    Disable = true;
                    Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);
                    Item.transform.Find("State/Select").gameObject.SetActive(false);
                    Item.transform.Find("State/Selected").gameObject.SetActive(false);
                    Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25032);
                }
                if (myWeaponInfo.IsLock)
                {
                    if (m_WeaponIndex1 == WeaponIndex)
                    {
                        m_SelectDisable1 = true;
                    }
                    else if (m_WeaponIndex2 == WeaponIndex)
                    {
                        m_SelectDisable2 = true;
                    }
                    Vector3 quality_pos = Item.transform.Find("LabelQuality0" + Quality).localPosition;
                    float quality_width = Item.transform.Find("LabelQuality0" + Quality + "/Label_Name").gameObject.GetComponent<UILabel>().lineWidth;
                    if (quality_width < 80)
                    {
                        quality_width = (quality_width / 2) + 20;
                    }
                    else
                    {
                        quality_width = (quality_width / 2) + 30;
                    }
                    quality_pos.x += quality_width;

                    // The lock message is written only if the slot check has not already disabled
                    // the row, so the slot message wins when both apply.
                    if (!Disable)
                    {
                        Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);
                        Item.transform.Find("State/Select").gameObject.SetActive(false);
                        Item.transform.Find("State/Selected").gameObject.SetActive(false);
                        Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25033); //잠금 상태의 무기 입니다.
                    }

                    Disable = true;
                }

            }

            // All six stars are hidden first, then the first Grade stars are shown; for example,
            // grade 4 lights star01 to star04, and a grade outside 1 to 6 shows none.
            Item.transform.Find("Stars").gameObject.SetActive(false);
            Item.transform.Find("Stars guns").gameObject.SetActive(false);
            Item.transform.Find("Weapon/Stars guns").gameObject.SetActive(true);
            Item.transform.Find("Weapon/Stars guns/star01").gameObject.SetActive(false);
            Item.transform.Find("Weapon/Stars guns/star02").gameObject.SetActive(false);
            Item.transform.Find("Weapon/Stars guns/star03").gameObject.SetActive(false);
            Item.transform.Find("Weapon/Stars guns/star04").gameObject.SetActive(false);
            Item.transform.Find("Weapon/Stars guns/star05").gameObject.SetActive(false);
            Item.transform.Find("Weapon/Stars guns/star06").gameObject.SetActive(false);
            
            if(myWeaponInfo.Grade == 1)
            {
                Item.transform.Find("Weapon/Stars guns/star01").gameObject.SetActive(true);
            }
            else if(myWeaponInfo.Grade == 2)
            {
                Item.transform.Find("Weapon/Stars guns/star01").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star02").gameObject.SetActive(true);
            }
            else if (myWeaponInfo.Grade == 3)
            {
                Item.transform.Find("Weapon/Stars guns/star01").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star02").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star03").gameObject.SetActive(true);
            }
            else if (myWeaponInfo.Grade == 4)
            {
                Item.transform.Find("Weapon/Stars guns/star01").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star02").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star03").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star04").gameObject.SetActive(true);
            }
            else if (myWeaponInfo.Grade == 5)
            {
                Item.transform.Find("Weapon/Stars guns/star01").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star02").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star03").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star04").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star05").gameObject.SetActive(true);
            }
            else if (myWeaponInfo.Grade == 6)
            {
                Item.transform.Find("Weapon/Stars guns/star01").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star02").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star03").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star04").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star05").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Stars guns/star06").gameObject.SetActive(true);
            }

            Item.transform.Find("Weapon/Bullet_Icon").gameObject.SetActive(true);
            // Exactly one bullet icon is shown for categories 0 to 3; any other category leaves
            // the icons as they were.
            if (myWeaponInfo.Category == 0)
            {
                Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
            }
            else if (myWeaponInfo.Category == 1)
            {
                Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/AR").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
            }
            else if (myWeaponInfo.Category == 2)
            {
                Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/SG").gameObject.SetActive(true);
                Item.transform.Find("Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
            }
            else if (myWeaponInfo.Category == 3)
            {
                Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                Item.transform.Find("Weapon/Bullet_Icon/SR").gameObject.SetActive(true);
            }

            // A positive transcend level shows as "+ N", so 2 gives "+ 2"; zero or less clears the
            // label.
            int curTranscend = myWeaponInfo.GetWeaponTranscendLv();
            if (curTranscend > 0)
            {
                Item.transform.Find("Weapon/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + curTranscend.ToString();
            }
            else
            {
                Item.transform.Find("Weapon/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
            }

        }

    }

    /// <summary>
    /// Handles a tap on Item01. Outside the tutorial it ignores empty or disabled slots, then plays
    /// the click sound and toggles the selection with the transcend popup. If the popup already
    /// holds a selection, it opens the limit popup and returns without changing this row or
    /// advancing the tutorial. In other modes, selecting does nothing but play the sound.
    /// </summary>
    public void On_ClickSelect01()
    {
        // During the tutorial both guards are skipped, so the guide can select a row even when its
        // index is negative or its selection is disabled.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
        }
        else
        {
            if (m_WeaponIndex1 < 0) return;
            if (m_SelectDisable1) return;
        }

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // Deselecting restores the plain select state and, in transcend mode, also tells the
        // popup, so the row and the popup agree.
        if (m_Selected1)
        {
            m_Selected1 = false;
            transform.Find("Item01/State/Select").gameObject.SetActive(true);
            transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item01/State/Selected").gameObject.SetActive(false);
            transform.Find("Item01/Selected").gameObject.SetActive(false);

            if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().UnSelectWeapon();

        }
        else
        {
            if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
            {

                // Only one material can be chosen at a time; an existing popup selection (an index
                // above -1) opens the limit popup instead.
                if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().GetCurrentSelectWeaponIndex() > -1)
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SelectLimitPopupOpen();
                    return;
                }
                else
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SelectWeapon(m_WeaponIndex1);
                    m_Selected1 = true;
                    transform.Find("Item01/State/Select").gameObject.SetActive(false);
                    transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);
                    transform.Find("Item01/State/Selected").gameObject.SetActive(true);
                    transform.Find("Item01/Selected").gameObject.SetActive(true);
                }
            }
        }


        // Reached after both a select and a deselect, so each completed tap advances the tutorial
        // by one step.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
        {
            GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialScript.Next();
        }
    }


    /// <summary>
    /// Clears this row's selected look when it shows WeaponIndex and ignores other indexes; unlike
    /// a deselect by tap, it does not call UnSelectWeapon on the popup.
    /// </summary>
    public void OnUnSelect(int WeaponIndex)
    {
        if (m_WeaponIndex1 == WeaponIndex)
        {
            m_Selected1 = false;
            transform.Find("Item01/State/Select").gameObject.SetActive(true);
            transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item01/State/Selected").gameObject.SetActive(false);
            transform.Find("Item01/Selected").gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Scales UpgradeExp by the grade gap between the base weapon and this one. Gaps 2 to 4
    /// multiply by a factor that is 0.8, 0.7 or 0.6 at level 1 and falls linearly with Lv, rounded
    /// half away from zero. Gap 1, any other gap, or Lv 1 returns UpgradeExp unchanged.
    /// </summary>
    int GetWeaponOfferExp(int UpgradeExp, int BaseWeaponGrade, int Lv, int Grade)
    {
        int Gap = BaseWeaponGrade - Grade;

        if (Gap == 1)
        {

        }
        else if (Gap == 2)
        {
            if (Lv > 1)
            {
                float temp = UpgradeExp;
                // For example, UpgradeExp 1000 at Lv 8 gives 0.8 - 7 * 0.03214286, about 0.575, so
                // 575. The factor is not clamped and drops below zero from Lv 26.
                temp *= (0.8f - ((Lv - 1) * 0.03214286f));
                UpgradeExp = (int)System.Math.Round(temp, System.MidpointRounding.AwayFromZero);
            }
        }
        else if (Gap == 3)
        {
            if (Lv > 1)
            {
                float temp = UpgradeExp;
                // For example, Lv 15 gives 0.7 - 14 * 0.02142857, about 0.4, so 1000 becomes 400.
                temp *= (0.7f - ((Lv - 1) * 0.02142857f));
                UpgradeExp = (int)System.Math.Round(temp, System.MidpointRounding.AwayFromZero);
            }

        }
        else if (Gap == 4)
        {
            if (Lv > 1)
            {
                float temp = UpgradeExp;
                // For example, Lv 15 gives 0.6 - 14 * 0.007142859, about 0.5, so 1000 becomes 500.
                temp *= (0.6f - ((Lv - 1) * 0.007142859f));
                UpgradeExp = (int)System.Math.Round(temp, System.MidpointRounding.AwayFromZero);
            }
        }
        return UpgradeExp;
    }


    /// <summary>
    /// Same scheme as GetWeaponOfferExp, but for gaps 2 to 5, with level-one factors of 1.0, 0.8,
    /// 0.7 and 0.6; gap 1 or any other gap returns UpgradeExp unchanged.
    /// </summary>
    int GetWeaponOfferExp6(int UpgradeExp, int BaseWeaponGrade, int Lv, int Grade)
    {
        int Gap = BaseWeaponGrade - Grade;

        if (Gap == 1)
        {

        }
        else if (Gap == 2)
        {
            if (Lv > 1)
            {
                float temp = UpgradeExp;
                // For example, Lv 15 gives 1 - 14 * 0.014285713, about 0.8, so 1000 becomes 800.
                temp *= (1f - ((Lv - 1) * 0.014285713f));
                UpgradeExp = (int)System.Math.Round(temp, System.MidpointRounding.AwayFromZero);
            }
        }
        else if (Gap == 3)
        {
            if (Lv > 1)
            {
                float temp = UpgradeExp;
                temp *= (0.8f - ((Lv - 1) * 0.03214286f));
                UpgradeExp = (int)System.Math.Round(temp, System.MidpointRounding.AwayFromZero);
            }

        }
        else if (Gap == 4)
        {
            if (Lv > 1)
            {
                float temp = UpgradeExp;
                // For example, Lv 15 gives 0.7 - 14 * 0.025 = 0.35, so 1000 becomes 350.
                temp *= (0.7f - ((Lv - 1) * 0.025f));
                UpgradeExp = (int)System.Math.Round(temp, System.MidpointRounding.AwayFromZero);
            }
        }
        else if (Gap == 5)
        {
            if (Lv > 1)
            {
                float temp = UpgradeExp;
                // For example, Lv 15 gives 0.6 - 14 * 0.017857146, about 0.35, so 1000 becomes
                // 350.
                temp *= (0.6f - ((Lv - 1) * 0.017857146f));
                UpgradeExp = (int)System.Math.Round(temp, System.MidpointRounding.AwayFromZero);
            }
        }
        return UpgradeExp;
    }
}
