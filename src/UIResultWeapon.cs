/*
 * Fills one reward row of a result screen from an ItemDataParsor.ItemData record. SetItemInfo
 * first hides the star icons, gauges, key and ability icons and blanks the support and limit
 * labels. It then branches on RewardData.Type, turns on the panel that fits that type (gold,
 * weapon, equipment, event, gunsmith, key or ability icon) and fills its labels and sprites.
 * Weapon and equipment rewards are looked up in the player's owned lists held by the data manager
 * and in static tables on ObjectManagerScript; other types are drawn from Parameter01 and
 * Parameter02 directly. SetItemList only records the owning list and position, and SetItemInfo
 * does not read them.
 */
using UnityEngine;
using System;

/// <summary>
/// Every lookup uses a path relative to this transform, so the prefab must keep these child names.
/// If a child is renamed or missing, Unity's Find returns null and the chained .gameObject or
/// GetComponent access throws.
/// </summary>
public class UIResultWeapon : BaseBehaviour {

    /// <summary>
    /// Set together with m_Index by SetItemList.
    /// </summary>
    UIResultWeaponList m_ItemList;
    /// <summary>
    /// Position of this row within m_ItemList, as passed to SetItemList.
    /// </summary>
    int m_Index;
    /// <summary>
    /// Holds Parameter01 of the most recent WEAPON or EQUIPMENT reward shown; every other reward
    /// type leaves the previous value in place.
    /// </summary>
    int m_WeaponIndex;

    /// <summary>
    /// Forwards to BaseBehaviour.Awake so the base class setup still runs for this component.
    /// </summary>
    public void Awake() {
        base.Awake();
    }

    /// <summary>
    /// Empty; this row's state comes only from SetItemList and SetItemInfo.
    /// </summary>
    public override void Initialize() {
    }

    void Start () 
    {
    }

    /// <summary>
    /// Only stores the two values; it has no effect on what SetItemInfo displays, so the two calls
    /// may come in either order.
    /// </summary>
    public void SetItemList(UIResultWeaponList ItemList, int index) {
        m_ItemList = ItemList;
        m_Index = index;
    }

    /// <summary>
    /// Parameter01 means something different for each type: the gold amount, an owned weapon or
    /// equipment index, a product code, an event code, a material or kit code, a ticket number or
    /// an arcane piece kind. Parameter02 is the number shown for materials, kits and awaken potions
    /// and a sprite suffix for arcane pieces. A type that matches no branch is left with only the
    /// reset below.
    /// </summary>
    public void SetItemInfo(ItemDataParsor.ItemData RewardData) {

        // Baseline reset shared by all branches: no stars, no gauges, no key or ability icon, and
        // empty support and limit labels. Because of this reset, a second call on the same row
        // does not keep the stars or icons of the previous reward.
        transform.FindChild("Base/Stars/star01").gameObject.SetActive(false);
        transform.FindChild("Base/Stars/star02").gameObject.SetActive(false);
        transform.FindChild("Base/Stars/star03").gameObject.SetActive(false);
        transform.FindChild("Base/Stars/star04").gameObject.SetActive(false);
        transform.FindChild("Base/Stars/star05").gameObject.SetActive(false);
        transform.FindChild("Base/Stars/star06").gameObject.SetActive(false);
        transform.FindChild("Base/Guage01").gameObject.SetActive(false);
        transform.FindChild("Base/Guage02").gameObject.SetActive(false);
        transform.Find("Base/Icon_Key").gameObject.SetActive(false);
        transform.Find("Base/Icon_Abil").gameObject.SetActive(false);
        transform.FindChild("Base/Label_Support1").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.FindChild("Base/Label_Support2").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;

        // GOLD: shows the caption for text key 25018 and the amount from Parameter01, with only
        // the Item_Gold panel visible.
        if (RewardData.Type == CommonDefine.ItemTypeDef.GOLD)
        {
            transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25018);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            // Property labels are hidden by turning off their objects rather than by emptying
            // their text.
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            // Parameter01 is printed as is; for example, 500 shows "500".
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = RewardData.Parameter01.ToString();
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            // Of the five panels (Item_Gold, Songpyun_Item, Icon_Gunsmith, Equipment, Weapon),
            // only Item_Gold stays on.
            transform.Find("Base/Item_Gold").gameObject.SetActive(true);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.WEAPON)
        {
            // WEAPON: Parameter01 is an index into the player's owned weapons, not an ID in the
            // static weapon table.
            m_WeaponIndex = RewardData.Parameter01;

            // The panels are switched before the lookup, so these settings apply even when no
            // owned weapon matches.
            transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/LabelQuality").gameObject.SetActive(true);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(true);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);

            // When this lookup returns null, the rest of the branch is skipped, and the labels
            // inside the Weapon panel keep whatever text they showed before.
            MyWeaponList.MYWeaponInfo MyWeapon = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(RewardData.Parameter01);
            if (MyWeapon != null)
            {
                // The static weapon entry is keyed by the owned weapon's WeaponSN. It supplies the
                // name ID, sprite and star grade used below.
                WeaponList.WeaponInfo GunInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeapon.WeaponSN);

                // Damage depends on serial, level, category, transcend level and transcend value.
                // Rounding is away from zero, so 12.5 shows 13, where the default banker's
                // rounding would give 12.
                int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeapon.WeaponSN, MyWeapon.GetWeaponLv(), MyWeapon.Category, MyWeapon.transcendLv, MyWeapon.transcendValue), MidpointRounding.AwayFromZero); 
                // Ammo is rounded the same way from serial and level.
                int bulletnum = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeapon.WeaponSN, MyWeapon.GetWeaponLv()), MidpointRounding.AwayFromZero);

                int Quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(MyWeapon.Ability[0], MyWeapon.Ability[1]);

                // The name text is looked up with base key 10001 and the static table's WeaponID.
                transform.Find("Base/Weapon/Weapon_info/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)GunInfo.WeaponID);
                // Level text is the text for key 2014, a space, and the owned level; for example,
                // level 7 ends in " 7".
                transform.Find("Base/Weapon/Weapon_info/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + MyWeapon.GetWeaponLv().ToString();
                transform.Find("Base/Weapon/Weapon_info/Label_Damage").gameObject.GetComponent<UILabel>().text = Damage.ToString();
                transform.Find("Base/LabelQuality").gameObject.SetActive(false);
                // Clears the generic labels that other reward types use; weapon details go to the
                // Weapon_info labels instead.
                transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
                transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
                transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
                transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
                transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
                transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = string.Empty;
                transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = string.Empty;
                transform.Find("Base/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;

                // A transcend level of 3 shows "+ 3". Zero or below leaves the limit label empty,
                // so text from an earlier weapon is cleared.
                int transcendLv = MyWeapon.GetWeaponTranscendLv();
                if (transcendLv > 0)
                    transform.Find("Base/Weapon/Weapon_info/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + transcendLv.ToString();
                else
                    transform.Find("Base/Weapon/Weapon_info/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;

                // The two ability slots map to Skill_01 and Skill_02 through i + 1. A positive
                // ability shows its sprite from GunAbilityTable. The E_Lock branch is reached only
                // for values not above zero and shows the lock. Zero hides both. Any other
                // non-positive value leaves the slot as it was.
                for (int i = 0; i < 2; i++)
                {
                    if ((int)MyWeapon.Ability[i] > 0)
                    {
                        GunAbilityTable.AbilityDesc GunAbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)MyWeapon.Ability[i]);
                        transform.FindChild("Base/Weapon/Weapon01_skill/Skill_0" + (i + 1) + "/skill").gameObject.SetActive(true);
                        transform.FindChild("Base/Weapon/Weapon01_skill/Skill_0" + (i + 1) + "/skill").GetComponent<UISprite>().spriteName = GunAbilityDesc.spriteName;
                        transform.FindChild("Base/Weapon/Weapon01_skill/Skill_0" + (i + 1) + "/SkillLock").gameObject.SetActive(false);
                    }
                    else if (MyWeapon.Ability[i] == EWeaponAbility.E_Lock)
                    {
                        transform.FindChild("Base/Weapon/Weapon01_skill/Skill_0" + (i + 1) + "/skill").gameObject.SetActive(false);
                        transform.FindChild("Base/Weapon/Weapon01_skill/Skill_0" + (i + 1) + "/SkillLock").gameObject.SetActive(true);
                    }
                    else if (MyWeapon.Ability[i] == 0)
                    {
                        transform.FindChild("Base/Weapon/Weapon01_skill/Skill_0" + (i + 1) + "/skill").gameObject.SetActive(false);
                        transform.FindChild("Base/Weapon/Weapon01_skill/Skill_0" + (i + 1) + "/SkillLock").gameObject.SetActive(false);
                    }
                }

                // The gun sprite sits on a child named M4A1 whatever the weapon is.
                // MakePixelPerfect resizes the sprite to the native size of the new image.
                transform.Find("Base/Weapon/M4A1").GetComponent<UISprite>().spriteName = GunInfo.spriteName;
                transform.Find("Base/Weapon/M4A1").GetComponent<UISprite>().MakePixelPerfect();

                // At the last level (owned level equals the table's total level count), the gauge
                // is emptied instead of computing progress toward a next level.
                int TotalLevelCount = ObjectManagerScript.GunExpTableScript.GetTotalLevelCount();
                if (TotalLevelCount == MyWeapon.GetWeaponLv())
                    transform.Find("Base/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0f;
                else
                {
                    // Otherwise the fill is progress within the current level: (Exp - StartExp) /
                    // (MaxExp - StartExp). For example, Exp 150, start 100 and max 300 give 50 /
                    // 200 = 0.25.
                    float MaxExp = ObjectManagerScript.GunExpTableScript.GetMaxExp(MyWeapon.Grade, MyWeapon.GetWeaponLv());
                    float StartExp = ObjectManagerScript.GunExpTableScript.GetExp(MyWeapon.Grade, MyWeapon.GetWeaponLv());
                    transform.Find("Base/Guage02").gameObject.GetComponent<UISprite>().fillAmount = (MyWeapon.Exp - StartExp) / (MaxExp - StartExp);
                }

                // Grade N turns on star01 through starN for N from 1 to 6. Any other grade leaves
                // all six off from the reset. This uses the static table's grade, not the owned
                // record's Grade that the exp lookup uses.
                if (GunInfo.Grade == 1)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                }
                else if (GunInfo.Grade == 2)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                }
                else if (GunInfo.Grade == 3)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                }
                else if (GunInfo.Grade == 4)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
                }
                else if (GunInfo.Grade == 5)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star05").gameObject.SetActive(true);
                }
                else if (GunInfo.Grade == 6)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star05").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star06").gameObject.SetActive(true);
                }

                // Category selects one ammo icon: 0 SMG, 1 AR, 2 SG, 3 SR, with the other three
                // hidden. Any other category leaves the four children as they were while their
                // parent is on.
                transform.Find("Base/Weapon/Bullet_Icon").gameObject.SetActive(true);
                if (MyWeapon.Category == 0)
                {
                    transform.Find("Base/Weapon/Bullet_Icon/SMG").gameObject.SetActive(true);
                    transform.Find("Base/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
                }
                else if (MyWeapon.Category == 1)
                {
                    transform.Find("Base/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/AR").gameObject.SetActive(true);
                    transform.Find("Base/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
                }
                else if (MyWeapon.Category == 2)
                {
                    transform.Find("Base/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/SG").gameObject.SetActive(true);
                    transform.Find("Base/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
                }
                else if (MyWeapon.Category == 3)
                {
                    transform.Find("Base/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
                    transform.Find("Base/Weapon/Bullet_Icon/SR").gameObject.SetActive(true);
                }
            }

        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.INGAME_ITEM)
        {
            // INGAME_ITEM: Parameter01 is a product code. A found product gets its caption from
            // base key 25016 and its ProductCode; otherwise the fallback text for key 25020 is
            // shown.
            ProductList.ProductInfo GameItem = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(RewardData.Parameter01);
            if (GameItem != null)
            {
                transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, GameItem.ProductCode);
            }
            else
            {
                transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25020);
            }
            // The shared labels are reset as in the gold branch, but Item_Gold stays off here, so
            // none of the five panels is shown for this type.
            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            // The damage label is reused for the text of key 25017, formatted with the arguments 0
            // and "1".
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25017, 0, "1");
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.EQUIPMENT)
        {
            // EQUIPMENT: Parameter01 is an index into the player's owned equipment.
            m_WeaponIndex = RewardData.Parameter01;

            // The quality parent is turned on and all four variants are hidden, so only the
            // variant chosen from the serial below is visible.
            transform.Find("Base/LabelQuality").gameObject.SetActive(true);
            transform.Find("Base/LabelQuality/LabelQuality01").gameObject.SetActive(false);
            transform.Find("Base/LabelQuality/LabelQuality02").gameObject.SetActive(false);
            transform.Find("Base/LabelQuality/LabelQuality03").gameObject.SetActive(false);
            transform.Find("Base/LabelQuality/LabelQuality04").gameObject.SetActive(false);
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(true);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);

            // A null lookup skips the level, quality, abilities, sprite and stars; the Equipment
            // panel stays on with its earlier contents.
            MyEquipmentList.MYEquipmentInfo MyEquip = GameScript.GetDataManager().m_MyEquipmentList.GetMyEquipmentInfoByIndex(RewardData.Parameter01);
            if (MyEquip != null)
            {
                transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + MyEquip.GetEquipLv().ToString();

                // The last decimal digit of EquipnSN picks the quality variant; for example,
                // serial 20413 gives 3, which names LabelQuality03 and its Label_Name child.
                int QualityIndex = MyEquip.EquipnSN % 10;
                transform.Find("Base/LabelQuality/LabelQuality0" + QualityIndex.ToString()).gameObject.SetActive(true);
                transform.Find("Base/LabelQuality/LabelQuality0" + QualityIndex.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(16001, MyEquip.EquipnSN);
                // Defence is formatted with at most one decimal place: 12.34 shows "12.3", 5.0
                // shows "5" and 0.04 shows "0".
                transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", MyEquip.GetDefenceAbility());
                // The second and third abilities show a name, a space and a formatted value only
                // when the ability ID is positive. Otherwise the label is blanked so that older
                // text does not remain.
                if (MyEquip.GetAbility02() > 0)
                    transform.Find("Base/Equipment/Label_Ability02").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(MyEquip.GetAbility02()) + " " + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(MyEquip.GetAbility02(), MyEquip.GetAbilityValue02());
                else
                    transform.Find("Base/Equipment/Label_Ability02").gameObject.GetComponent<UILabel>().text = string.Empty;
                if (MyEquip.GetAbility03() > 0)
                    transform.Find("Base/Equipment/Label_Ability03").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(MyEquip.GetAbility03()) + " " + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(MyEquip.GetAbility03(), MyEquip.GetAbilityValue03());
                else
                    transform.Find("Base/Equipment/Label_Ability03").gameObject.GetComponent<UILabel>().text = string.Empty;

                // The sprite comes from the static equipment table, keyed by the same serial used
                // for the name and quality.
                transform.Find("Base/Equipment/Equip Item/Equip").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(MyEquip.EquipnSN).spriteName;
                transform.Find("Base/Equipment/Equip Item/Equip").GetComponent<UISprite>().MakePixelPerfect();

                // Same star rule as for weapons, but driven by the owned equipment's own Grade.
                if (MyEquip.Grade == 1)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                }
                else if (MyEquip.Grade == 2)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                }
                else if (MyEquip.Grade == 3)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                }
                else if (MyEquip.Grade == 4)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
                }
                else if (MyEquip.Grade == 5)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star05").gameObject.SetActive(true);
                }
                else if (MyEquip.Grade == 6)
                {
                    transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star05").gameObject.SetActive(true);
                    transform.FindChild("Base/Stars/star06").gameObject.SetActive(true);
                }
            }
        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.EVENT_ITEM)
        {
            // EVENT_ITEM: all five variants are hidden first. Then Parameter01 from 1001 to 1005
            // turns on Song 01 to Song 05; for example, 1003 shows Song 03. Any other code shows
            // none.
            transform.Find("Base/Songpyun_Item/Song 01").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item/Song 02").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item/Song 03").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item/Song 04").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item/Song 05").gameObject.SetActive(false);

            // The caption is the text for base key 25021 with Parameter01.
            transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25021, RewardData.Parameter01);
            if (RewardData.Parameter01 == 1001)
            {
                transform.Find("Base/Songpyun_Item/Song 01").gameObject.SetActive(true);
            }
            else if (RewardData.Parameter01 == 1002)
            {
                transform.Find("Base/Songpyun_Item/Song 02").gameObject.SetActive(true);
            }
            else if (RewardData.Parameter01 == 1003)
            {
                transform.Find("Base/Songpyun_Item/Song 03").gameObject.SetActive(true);
            }
            else if (RewardData.Parameter01 == 1004)
            {
                transform.Find("Base/Songpyun_Item/Song 04").gameObject.SetActive(true);
            }
            else if (RewardData.Parameter01 == 1005)
            {
                transform.Find("Base/Songpyun_Item/Song 05").gameObject.SetActive(true);
            }

            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            // Only Songpyun_Item stays on among the five panels.
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(true);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
        {
            // WEAPON_TRANSCEND_MATERIAL: Parameter02 is the number shown and Parameter01 selects
            // the material.
            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            // Label_GoldAmount also serves as the count label for rewards other than gold.
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = RewardData.Parameter02.ToString();
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(true);

            // The caption is the text for base key 19001 with Parameter01.
            transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(19001, RewardData.Parameter01);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(true);
            // The material enum is Parameter01 minus one, so Parameter01 = 1 maps to enum value 0.
            // The sprite comes from the transcend table entry for that value.
            transform.Find("Base/Icon_Gunsmith/item").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)(RewardData.Parameter01 - 1)).spriteName;
            transform.Find("Base/Icon_Gunsmith/item").GetComponent<UISprite>().MakePixelPerfect();
        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KIT)
        {
            // WEAPON_ABILITY_KIT: shows Parameter02 as the count and an ability icon with the
            // caption for text key 2125.
            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = RewardData.Parameter02.ToString();
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
            // Icon_Abil is shared by ability kits, arcane pieces and awaken potions; only the
            // sprite of its item1 child differs.
            transform.Find("Base/Icon_Abil").gameObject.SetActive(true);

            transform.Find("Base/Icon_Abil/item1").gameObject.SetActive(true);
            // The sprite name is "abil_R" plus the last digit of Parameter01, padded to two
            // digits; for example, 27 gives "abil_R07".
            transform.Find("Base/Icon_Abil/item1").GetComponent<UISprite>().spriteName = "abil_R" + (RewardData.Parameter01 % 10).ToString("D2");
            transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2125);
        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.PVP_TREASURE_TICKET)
        {
            // PVP_TREASURE_TICKET: the number shown is Parameter01, and the caption is the text
            // for key 25023.
            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = RewardData.Parameter01.ToString();
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
            // Icon_Key was hidden in the reset; this branch is the only one that turns it on.
            transform.Find("Base/Icon_Key").gameObject.SetActive(true);
            transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25023);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.ARCANE_PIECE)
        {
            // ARCANE_PIECE: the count is fixed at "1". Parameter01 selects the sprite and caption
            // prefixes, and Parameter02 supplies a numeric suffix.
            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = "1";
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
            transform.Find("Base/Icon_Abil").gameObject.SetActive(true);
            transform.Find("Base/Icon_Abil/item1").gameObject.SetActive(true);


            // Both start as null, and only Parameter01 values 1, 2 and 4 assign prefixes. For any
            // other value, C# concatenation treats null as empty, so both become just the number,
            // such as "3".
            string imageName = null;
            string localization = null;
            if (RewardData.Parameter01 == 1)
            { imageName = "Card_mech_"; localization = "기계 조각_"; }
            else if (RewardData.Parameter01 == 2)
            { imageName = "Card_Spirit_"; localization = "영혼 조각_"; }
            else if (RewardData.Parameter01 == 4)
            { imageName = "Card_Power_"; localization = "힘 조각_"; }

            // The suffix is Parameter02 + 1; for example, Parameter01 = 4 with Parameter02 = 0
            // gives the sprite "Card_Power_1". The same suffix is added to the fixed caption
            // prefix.
            imageName = imageName + ((RewardData.Parameter02 + 1).ToString());
            localization = localization + ((RewardData.Parameter02 + 1).ToString());

            transform.Find("Base/Icon_Abil/item1").GetComponent<UISprite>().spriteName = imageName;
            transform.Find("Base/Label_Gold").GetComponent<UILabel>().text = localization;

        }
        else if (RewardData.Type == CommonDefine.ItemTypeDef.AWAKEN_POSION || RewardData.Type == CommonDefine.ItemTypeDef.AWAKEN_POSION_BOX)
        {
            // AWAKEN_POSION and AWAKEN_POSION_BOX share one display: the count comes from
            // Parameter02, and the icon and caption come from Parameter01.
            transform.Find("Base/LabelQuality").gameObject.SetActive(false);
            transform.Find("Base/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Property01").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Property02").gameObject.GetComponent<UILabel>().gameObject.SetActive(false);
            transform.Find("Base/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("Base/Label_GoldAmount").gameObject.GetComponent<UILabel>().text = RewardData.Parameter02.ToString();
            transform.Find("Base/Guage01").gameObject.SetActive(false);
            transform.Find("Base/Guage02").gameObject.SetActive(false);
            transform.Find("Base/Item_Gold").gameObject.SetActive(false);
            transform.Find("Base/Equipment").gameObject.SetActive(false);
            transform.Find("Base/Weapon").gameObject.SetActive(false);
            transform.Find("Base/Songpyun_Item").gameObject.SetActive(false);
            transform.Find("Base/Icon_Gunsmith").gameObject.SetActive(false);
            transform.Find("Base/Icon_Abil").gameObject.SetActive(true);

            transform.Find("Base/Icon_Abil/item1").gameObject.SetActive(true);
            // Parameter01 is cast to the awaken enum directly, without the minus-one shift used
            // for transcend materials.
            WeaponTranscendTable.AwakenMaterialInfo AwakenInfo = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((CommonDefine.EWeaponAwakenType)RewardData.Parameter01);
            transform.Find("Base/Icon_Abil/item1").GetComponent<UISprite>().spriteName = AwakenInfo.spriteName;
            // The caption is the text for base key 20001 with Parameter01.
            transform.Find("Base/Label_Gold").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(20001, RewardData.Parameter01);
        }
    }

}
