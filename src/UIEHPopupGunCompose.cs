/*
 * Runs a popup where the player picks one owned weapon, sees the materials needed to compose it
 * into a higher star grade against the amounts held, and sends a compose request to the server.
 * Open resets every slot, label and button to the empty look and rewinds the popup animation. The
 * public SelectWeapon fills the weapon card and the material slot, and SetMaterialInfo turns on
 * the OK button through SetResultInfo only when every required material count is met. On_Start
 * opens a product selection popup whose callback, StartCompose, checks the price and sends the
 * request. m_Request holds off repeat requests until the reply is handled in Process_Packet2 or
 * the wait-loading popup calls RequestComplete. A successful compose updates currency and
 * materials, plays the animation in ShowEffect, then closes this popup and opens the new weapon's
 * info.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupGunCompose : UIEventHandler
{
    GameObject			m_CurrentSelectFriend		    = null;
    /// <summary>
    /// Index of the chosen weapon in the player's weapon list, where -1 means slot 1 is empty. Open
    /// and On_SelectWeapon set it to -1, SelectWeapon sets a real index, and SetWeaponInfo,
    /// SetMaterialInfo, On_Start and StartCompose all read it.
    /// </summary>
    int					m_SelectWeaponIndex				= 0;
	
	/// <summary>
	/// Material type, unit price and count that On_BuyNow, BuyMaterials and On_Rollover read. Open
	/// resets them to E_None and 0. The price shown and checked is count times price, so 3 units at
	/// 50 gives 150.
	/// </summary>
	EWeaponAbility		m_NowBuyType				    = EWeaponAbility.E_None;
	int					m_NowBuyPrice			    	= 0;
	int					m_NowBuyCount			    	= 0;				
    int                 m_ProductCode                   = 0;

    /// <summary>
    /// Star grade of the selected weapon's table entry, written by SetWeaponInfo. On_Start passes
    /// it to the selection popup, and SetResultInfo shows one grade above it.
    /// </summary>
    int m_CurrentSelectGrade = 0;

    /// <summary>
    /// Index of the weapon produced by the last successful compose. It is taken from the first item
    /// in the reply and handed to Open_GunInfo when ShowEffect ends.
    /// </summary>
    int                 m_NewWeaponIndex                = 0;

    /// <summary>
    /// Set when a compose or material-buy request is sent and cleared when its reply is handled or
    /// the wait popup calls RequestComplete. On_Start and BuyMaterials return at once while it is
    /// set, so a second tap cannot send a second request.
    /// </summary>
    bool				m_Request					    = false;

    protected override void Awake ()
    {
        base.Awake();
    }
    void Start ()
    {
		
    }
	
    void Update ()
    {
    }
    public override void Initialize()
    {
        base.Initialize();
    }
    /// <summary>
    /// Puts the popup back into its empty state each time it is shown: no weapon chosen, material
    /// counts blank, result stars hidden, and the disabled OK image shown in place of the live
    /// button.
    /// </summary>
    public override void Open()
    {
       
        // -1 marks slot 1 as empty. The methods that look up the weapon by this index depend on
        // SelectWeapon having stored a real index first.
        m_SelectWeaponIndex = -1;
        m_NowBuyType = EWeaponAbility.E_None;
        m_NowBuyPrice = 0;
        m_NowBuyCount = 0;
        m_Request = false;

        base.transform.Find("Base/Compose_Result/Stars").gameObject.SetActive(false);
        base.transform.FindChild("Base/Compose_Result/result_level").gameObject.GetComponent<UILabel>().text = string.Empty;

        base.transform.Find("Base/Slot1/Empty01").gameObject.SetActive(true);
        base.transform.Find("Base/Slot2/Empty02").gameObject.SetActive(true);

        base.transform.Find("Base/Slot1/Empty01/Button/Font01").gameObject.SetActive(true);
        base.transform.Find("Base/Slot2/Empty02/Button/Font03").gameObject.SetActive(true);
        
        // OK_Off and OK are always switched as a pair. Only SetResultInfo turns the live OK button
        // on.
        base.transform.Find("Base/Button/OK_Off").gameObject.SetActive(true);
        base.transform.Find("Base/Button/OK").gameObject.SetActive(false);

        base.transform.Find("Base/Slot1/MainWeaponInfo 01").gameObject.SetActive(false);
        base.transform.Find("Base/Slot2/MainWeaponInfo 03").gameObject.SetActive(false);
        base.transform.Find("Base/Slot2/MainWeaponInfo 03/ToolTip").gameObject.SetActive(false);

        // The material icons are named Icon_Gunsmith_01 to _03, so i runs from 1 to 3 to match the
        // three tiers that SetMaterialInfo fills.
        for (int i = 1; i < 4; ++i)
        {
            base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + i + "/Label").GetComponent<UILabel>().text = string.Empty;
            base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + i + "/StrongS01").gameObject.SetActive(false);
        }

        // Rewinds the default clip to time 0 and samples that frame so the objects take its first
        // pose. It then disables the state so the clip does not advance; ShowEffect plays it in
        // full after a compose.
        AnimationState anim = base.gameObject.animation[base.gameObject.animation.clip.name];
        anim.time = 0f;
        anim.enabled = true;
        base.gameObject.animation.Play(anim.name);
        base.gameObject.animation.Sample();
        base.gameObject.animation[base.gameObject.animation.clip.name].enabled = false;

    }
    public override void Close()
    {
    }
    /// <summary>
    /// Both slot panels sit one depth above the popup's own panel so their widgets draw over the
    /// background.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth)
    {

        this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        base.gameObject.transform.Find("Base/Slot1").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        base.gameObject.transform.Find("Base/Slot2").GetComponent<UIPanel>().depth = CurrentDepth + 1;
    }
    /// <summary>
    /// Closes through the popup manager and deactivates the object; nothing else is reset here,
    /// because Open resets everything.
    /// </summary>
    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(this.gameObject, true, false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The selected weapon's category comes from its list entry, so this relies on SelectWeapon
    /// having set m_SelectWeaponIndex. The product picked in the selection popup comes back as a
    /// code to StartCompose.
    /// </summary>
    public void On_Start()
    {
		if(m_Request) return;
		
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponIndex);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeSelect(m_CurrentSelectGrade, info.Category, new UIEHPopupWeaponComposeSelect.delegateResult(this.StartCompose));
    }
    /// <summary>
    /// Returns without sending anything when the code has no product entry or when CheckPrice
    /// rejects the product's price type and amount. Otherwise it sends the compose request for the
    /// selected weapon, sets m_Request, and opens the wait-loading popup.
    /// </summary>
    public void StartCompose(int ProductCode)
    {

        ProductList.ProductInfo productInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(ProductCode);
        if (productInfo != null)
        {
            if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(productInfo.PriceType, productInfo.Price))
                return;
        }
        else
        {
            return;
        }


        CSDataProcessor.Instance().RequestWeaponCompose(ProductCode, m_SelectWeaponIndex);
        m_Request = true;



        if ( m_DataManager.m_MyWeaponList.IsWeaponChange() )
        {
            int weapon0 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(0);
            int weapon1 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(1);
            int weapon2 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(2);
            int weapon3 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(3);
            int weapon4 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(4);
            int weapon5 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(5);
            int weapon7 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(7);
            int weapon8 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(8);
            int weapon9 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(9);
            int weapon10 = GameScript.GetDataManager().m_MyWeaponList.GetWeapon(10);
        }

        // The wait popup's close callback, RequestComplete, clears m_Request. This is separate
        // from the reply handling in Process_Packet2, which clears it too.
        m_PopupManger.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(this.RequestComplete));
    }
    /// <summary>
    /// Clears the current choice and returns both slots, the OK button and the result stars to
    /// their empty look. It then closes this popup and opens the weapon upgrade screen in compose
    /// mode so a weapon can be picked.
    /// </summary>
    public void On_SelectWeapon()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        m_SelectWeaponIndex = -1;
        base.gameObject.transform.Find("Base/Slot1/Empty01").gameObject.SetActive(true);
        base.gameObject.transform.Find("Base/Slot1/MainWeaponInfo 01").gameObject.SetActive(false);

        base.gameObject.transform.Find("Base/Slot2/Empty02/").gameObject.SetActive(true);
        base.gameObject.transform.Find("Base/Slot2/MainWeaponInfo 03").gameObject.SetActive(false);
        base.gameObject.transform.Find("Base/Slot2/Empty02/Button/Font03").gameObject.SetActive(true);

        base.transform.Find("Base/Button/OK_Off").gameObject.SetActive(true);
        base.transform.Find("Base/Button/OK").gameObject.SetActive(false);

        base.gameObject.transform.Find("Base/Compose_Result/Stars").gameObject.SetActive(false);
        base.gameObject.transform.FindChild("Base/Compose_Result/result_level").gameObject.GetComponent<UILabel>().text = string.Empty;

        m_PopupManger.ClosePopup(gameObject, true, false);
        this.gameObject.SetActive(false);
        m_PopupManger.Open_WeaponUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE, -1);

    }
    /// <summary>
    /// Returns -1 while no weapon is chosen.
    /// </summary>
    public int GetSelectWeapon() { return m_SelectWeaponIndex; } 
    /// <summary>
    /// SetWeaponInfo has to run before SetMaterialInfo, because it sets m_CurrentSelectGrade and
    /// SetResultInfo reads that value once all materials are present.
    /// </summary>
    public void SelectWeapon(int WeaponIndex) 
    { 
        m_SelectWeaponIndex = WeaponIndex;
        SetWeaponInfo(base.gameObject.transform.Find("Base/Slot1/MainWeaponInfo 01").gameObject);

        base.gameObject.transform.Find("Base/Slot1/Empty01").gameObject.SetActive(false);
        base.gameObject.transform.Find("Base/Slot2/Empty02").gameObject.SetActive(false);

        base.gameObject.transform.Find("Base/Slot1/MainWeaponInfo 01").gameObject.SetActive(true);
        base.gameObject.transform.Find("Base/Slot2/MainWeaponInfo 03").gameObject.SetActive(true);

        // The result stars are hidden here and shown again only if SetMaterialInfo finds enough of
        // every material.
        base.gameObject.transform.Find("Base/Compose_Result/Stars").gameObject.SetActive(false);
        base.gameObject.transform.FindChild("Base/Compose_Result/result_level").gameObject.GetComponent<UILabel>().text = string.Empty;

        SetMaterialInfo();
    }

    /// <summary>
    /// Fills the card Obj for the selected weapon: name under its quality label, level, damage,
    /// transcend level, the first two ability texts, the weapon sprite, the grade stars and three
    /// skill icons. If the weapon table has no entry for the weapon's serial, the card and
    /// m_CurrentSelectGrade keep their previous values.
    /// </summary>
    void	SetWeaponInfo( GameObject Obj )
    {
        MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponIndex);

        WeaponList.WeaponInfo weaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
        if( weaponInfo != null )
        {
            Obj.transform.FindChild("Button/Label_Level").gameObject.SetActive(true);
            Obj.transform.FindChild("Button/Label_Limit").gameObject.SetActive(true);
            Obj.transform.FindChild("Button/Label_Damage").gameObject.SetActive(true);
            Obj.transform.FindChild("Button/Label_Ability1").gameObject.SetActive(true);
            Obj.transform.FindChild("Button/Label_Ability2").gameObject.SetActive(true);
            Obj.transform.FindChild("Button/Label_WeaponLabel").gameObject.SetActive(true);

            Obj.transform.Find("Button/LabelQuality01").gameObject.SetActive(false);
            Obj.transform.Find("Button/LabelQuality02").gameObject.SetActive(false);
            Obj.transform.Find("Button/LabelQuality03").gameObject.SetActive(false);
            Obj.transform.Find("Button/LabelQuality04").gameObject.SetActive(false);
            
            // Quality is worked out from the first two abilities and picks which one of
            // LabelQuality01 to 04 is shown; the other three were hidden just above. The name text
            // goes into the label under the one that is shown.
            int nQuality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(info.Ability[0], info.Ability[1]);
            Obj.transform.Find("Button/LabelQuality0" + nQuality.ToString()).gameObject.SetActive(true);
            Obj.transform.Find("Button/LabelQuality0" + nQuality.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);

            Obj.transform.FindChild("Button/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + info.GetWeaponLv().ToString();


            // The float damage is rounded half away from zero. For example, 12.5 shows as 13,
            // where the default banker's rounding would give 12.
            float fDamage = ObjectManagerScript.GunListScript.GetUIDamage( info.WeaponSN, info.GetWeaponLv(), info.Category , info.transcendLv, info.transcendValue );
            int uiDamage = (int)Math.Round(fDamage, MidpointRounding.AwayFromZero);
            Obj.transform.FindChild("Button/Label_Damage").GetComponent<UILabel>().text = uiDamage.ToString();

            int nTranscend = info.GetWeaponTranscendLv();
            // A transcend level of 3 shows as "+ 3"; at 0 or below the label is left blank.
            if(nTranscend > 0)
            {
                Obj.transform.Find("Button/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + nTranscend.ToString();
            }
            else
            {
                Obj.transform.Find("Button/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
            }

            // Only the first two ability slots get text labels. A slot whose ability value is not
            // greater than zero gets empty text.
            for(int j = 0;j < 2;++j)
            {
                if((int)info.Ability[j] > 0)
                {
                    string abilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(info.Ability[j]);
                    Obj.transform.Find("Button/Label_Ability" + (j+1).ToString()).gameObject.GetComponent<UILabel>().text = abilityName + " " + LocalizationTable.GetLocalizationText(25019, 0) + " " + info.GetAbilityLv(j).ToString();

                }
                else
                {
                    Obj.transform.Find("Button/Label_Ability" + (j+1).ToString()).gameObject.GetComponent<UILabel>().text = string.Empty;
                }
            }

            // The sprite name comes from the weapon table, and MakePixelPerfect then resizes the
            // widget to that sprite's own size.
            Obj.transform.FindChild("Button/Sprite (HK 416)").gameObject.SetActive(true);
            Obj.transform.FindChild("Button/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponInfo.spriteName;
            Obj.transform.FindChild("Button/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
            // All six stars are cleared, then stars 1 up to Grade are lit. A grade outside 1 to 6
            // leaves every star hidden.
            Obj.transform.FindChild("Button/Star/star01").gameObject.SetActive(false);
            Obj.transform.FindChild("Button/Star/star02").gameObject.SetActive(false);
            Obj.transform.FindChild("Button/Star/star03").gameObject.SetActive(false);
            Obj.transform.FindChild("Button/Star/star04").gameObject.SetActive(false);
            Obj.transform.FindChild("Button/Star/star05").gameObject.SetActive(false);
            Obj.transform.FindChild("Button/Star/star06").gameObject.SetActive(false);
            if (weaponInfo.Grade == 1)
            {
                Obj.transform.FindChild("Button/Star/star01").gameObject.SetActive(true);
            }
            else if (weaponInfo.Grade == 2)
            {
                Obj.transform.FindChild("Button/Star/star01").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star02").gameObject.SetActive(true);
            }
            else if (weaponInfo.Grade == 3)
            {
                Obj.transform.FindChild("Button/Star/star01").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star02").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star03").gameObject.SetActive(true);
            }
            else if (weaponInfo.Grade == 4)
            {
                Obj.transform.FindChild("Button/Star/star01").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star02").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star03").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star04").gameObject.SetActive(true);
            }
            else if (weaponInfo.Grade == 5)
            {
                Obj.transform.FindChild("Button/Star/star01").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star02").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star03").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star04").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star05").gameObject.SetActive(true);
            }
            else if (weaponInfo.Grade == 6)
            {
                Obj.transform.FindChild("Button/Star/star01").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star02").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star03").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star04").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star05").gameObject.SetActive(true);
                Obj.transform.FindChild("Button/Star/star06").gameObject.SetActive(true);
            }
            // Three skill icons are set. A positive ability shows its icon from the ability table
            // and hides the lock, E_Lock shows only the lock, and 0 hides both. Indexing up to 2
            // needs Ability to hold at least three entries.
            for(int j = 0;j < 3;++j)
            {
                if( (int)info.Ability[j] > 0 )
                {             
                    GunAbilityTable.AbilityDesc abilityInfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)info.Ability[j]);
                    Obj.transform.FindChild("Button/Weapon01_skill/Skill_0" + (j+1).ToString() + "/skill").gameObject.SetActive(true);
                    Obj.transform.FindChild("Button/Weapon01_skill/Skill_0" + (j+1).ToString() + "/skill").GetComponent<UISprite>().spriteName = abilityInfo.spriteName;
                    Obj.transform.FindChild("Button/Weapon01_skill/Skill_0" + (j+1).ToString() + "/SkillLock").gameObject.SetActive(false);
                }
                else if(info.Ability[j] == EWeaponAbility.E_Lock)
                {
                    Obj.transform.FindChild("Button/Weapon01_skill/Skill_0" + (j+1).ToString() + "/skill").gameObject.SetActive(false);
                    Obj.transform.FindChild("Button/Weapon01_skill/Skill_0" + (j+1).ToString() + "/SkillLock").gameObject.SetActive(true);  
                }
                else if(info.Ability[j] == 0 )
                {
                    Obj.transform.FindChild("Button/Weapon01_skill/Skill_0" + (j+1).ToString() + "/skill").gameObject.SetActive(false);
                    Obj.transform.FindChild("Button/Weapon01_skill/Skill_0" + (j+1).ToString() + "/SkillLock").gameObject.SetActive(false);  
                }
            }
            // The grade is stored only inside this branch, so a weapon with no table entry leaves
            // the earlier grade in place.
            m_CurrentSelectGrade = weaponInfo.Grade;
        }
    }
    /// <summary>
    /// Gets the required count for each of three tiers from the weapon's grade. Tier 0 is the
    /// general low material, and tiers 1 and 2 are the mid and high materials for the weapon's
    /// category. Each shows "held/needed", and bBuy stays true only if every nonzero need is met.
    /// For example, needs of {5,2,0} with 7 low and 1 mid held give "7/5", "1/2" and a blank; bBuy
    /// is false, so the stars stay hidden and OK stays off.
    /// </summary>
    void SetMaterialInfo()
    {
        MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_SelectWeaponIndex);

        WeaponList.WeaponInfo weaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);
        if(weaponInfo != null)
        {
            CommonDefine.EWeaponMaterialType midMaterial = DataManager.Instance().m_ServiceInfo.GetMidGunComposeMaterial(info.Category);
            CommonDefine.EWeaponMaterialType highMaterial = DataManager.Instance().m_ServiceInfo.GetHighGunComposeMaterial(info.Category);

            int[] counts = ObjectManagerScript.WeaponTranscendTableScript.GetGunComposeMaterialCounts(weaponInfo.Grade);
            bool bBuy = true;
            for( int i = 0; i < counts.Length; ++i)
            {
                // A zero requirement hides that icon and blanks its label, and it never blocks the
                // compose.
                if (counts[i] == 0)
                {
                    base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + (i+1) + "/StrongS01").gameObject.SetActive(false);
                    base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + (i+1) + "/Label").GetComponent<UILabel>().text = string.Empty;
                }
                else
                {
                    base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + (i+1) + "/StrongS01").gameObject.SetActive(true);

                    int count = 0;
                    // The low-tier icon keeps the sprite it already has. Only the mid and high
                    // icons are swapped, because their material depends on the weapon category.
                    if (i == 0)
                    {
                        count = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Low_All);
                    }
                    else if (i == 1)
                    {
                        count = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(midMaterial);
                        base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + (i + 1) + "/StrongS01").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(midMaterial).spriteName;
                    }
                    else if (i == 2)
                    {
                        count = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(highMaterial);
                        base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + (i + 1) + "/StrongS01").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(highMaterial).spriteName;
                    }

                    base.transform.FindChild("Base/Slot2/MainWeaponInfo 03/Icon_Gunsmith_0" + (i + 1) + "/Label").GetComponent<UILabel>().text = count.ToString() + "/" + counts[i].ToString();

                    // Holding exactly the needed amount is enough; 5 needed with 5 held passes.
                    if (counts[i] <= count)
                        continue;

                    bBuy = false;
                }
            }

            // Only the result stars are cleared when materials are short. The OK buttons are
            // changed only by SetResultInfo, Open and On_SelectWeapon.
            if (!bBuy)
            {
                base.transform.FindChild("Base/Compose_Result/Stars").gameObject.SetActive(false);
                base.transform.FindChild("Base/Compose_Result/result_level").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                SetResultInfo();
            }
        }
    }
    /// <summary>
    /// Shows a confirmation popup with the total cost, m_NowBuyCount times m_NowBuyPrice.
    /// Confirming calls BuyMaterials, and the other button passes no callback.
    /// </summary>
    void On_BuyNow()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0),
                                                    "부족한 재료를\n구매하시겠습니까?\n\n" + "가격 : " + ((m_NowBuyCount * m_NowBuyPrice)) + " 생수",
                                                    new UIEHPopupBasic02.delegateResult(BuyMaterials), null, "취소", "확인", false);
    }

    /// <summary>
    /// Does nothing while a request is pending. The cost is checked against the water currency
    /// using a float product. If the check fails, the popup closes and no request is sent.
    /// Otherwise the buy request goes out and the wait-loading popup opens.
    /// </summary>
    void BuyMaterials()
    {
        if (!m_Request)
        {
            if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(CommonDefine.ItemPriceTypeDef.WATER, m_NowBuyCount * (float)m_NowBuyPrice))
            {
                ClosePopup();
                return;
            }
            CSDataProcessor.Instance().RequestTranscendMaterialBuy((int)m_NowBuyType, m_NowBuyCount);

            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(this.RequestComplete));
            m_Request = true;
        }
    }

    /// <summary>
    /// Hands the packet to a coroutine so handling can wait out the loading popup's remaining
    /// display time.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }
    /// <summary>
    /// Only the compose and material-buy replies are handled here; any other command is ignored.
    /// </summary>
    System.Collections.IEnumerator Process_Packet2(RecvPacket packet)
    {        
        if (packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_COMPOSE_RES)
        {
            // Close_WaitLoading returns how long the loading popup still needs to stay up. Waiting
            // that long before processing stops the result from being shown under the loader.
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_WeaponCompose(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_TRANSCEND_MATERIAL_BUY_RES)
        {
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);
            Process_WeaponTranscendMaterialBuy(packet);
        }
    }

    
    /// <summary>
    /// Reads the reply fields in a fixed order that must match the sender: fail code, currency
    /// category, new balance, index of the consumed weapon, an item block read by ItemDataParsor,
    /// then the mid, high and low material type/count pairs. A fail code of 1 means success; any
    /// other value opens an error popup for that code.
    /// </summary>
    void Process_WeaponCompose(RecvPacket packet)
    {
        int failCode = int.Parse(packet.Read());
        if (failCode == 1)
        {
            int category = int.Parse(packet.Read());
            int point = int.Parse(packet.Read());
            int weaponIndex = int.Parse(packet.Read());

            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.DeleteWeapon(weaponIndex);
			
            ItemDataParsor	Parsor = new ItemDataParsor();
            Parsor.Process_ItemInfo( packet, true );
            // The first parsed item carries the new weapon's index in Parameter01, and ShowEffect
            // later opens the info popup for it.
            m_NewWeaponIndex = Parsor.GetItemInfo(0).Parameter01;

            // The new balance goes to gold or water depending on the category. Any other category
            // leaves both untouched, but its fields have already been read, so the read order
            // stays aligned.
            if (category == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(point);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(point);
                }
            }
            else if (category == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(point);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(point);
                }
            }


            // The material pairs arrive as mid, high, then low, and each sets the held count for
            // its type.
            int midMaterial = int.Parse(packet.Read());
            int midCount = int.Parse(packet.Read());
            int	highMaterial = int.Parse(packet.Read());
            int	highCount = int.Parse(packet.Read());

            int lowMaterial = int.Parse(packet.Read());
            int lowCount = int.Parse(packet.Read());

            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)midMaterial, midCount);
            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)highMaterial, highCount);
            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)lowMaterial, lowCount);

            m_EventHandlerMain.WeaponRefresh();

            StartCoroutine(ShowEffect());
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(failCode);
        }

        // Cleared on both success and failure so the popup accepts a new request.
        m_Request = false;
    }

    /// <summary>
    /// Reads the fail code, currency category, new balance, material type and new held count. On
    /// success it redraws the material slot, which can turn on OK now that more is held.
    /// </summary>
    void Process_WeaponTranscendMaterialBuy(RecvPacket packet)
    {
        int failCode = int.Parse(packet.Read());
        if (failCode == 1)
        {
            
			int	category = int.Parse(packet.Read());
			int	point = int.Parse(packet.Read());
						
            if (category == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(point);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(point);
                }
            }
            else if (category == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(point);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(point);
                }
            }      

            int	materialType = int.Parse(packet.Read());
            int	materialCount = int.Parse(packet.Read());

            DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)materialType, materialCount);

            // SetMaterialInfo looks up the selected weapon again, so this relies on
            // m_SelectWeaponIndex still holding the weapon shown.
            SetMaterialInfo();
        }
        else
        {
			m_PopupManger.Open_PopupError( failCode );
        }

        m_Request = false;
    }


    /// <summary>
    /// Close callback of the wait-loading popup. It ignores Success and only clears the pending
    /// flag.
    /// </summary>
    void RequestComplete(bool Success)
    {
        m_Request = false;
    }
    /// <summary>
    /// Plays the default clip with the compose sound and hides Base half a second before the clip
    /// ends. After that half second it shows Base again, closes this popup and opens the new
    /// weapon's info. With a 2.0 s clip, Base hides at 1.5 s and the popup closes at 2.0 s.
    /// Restoring Base means the next Open starts visible.
    /// </summary>
    System.Collections.IEnumerator ShowEffect()
    {
        float WaitTime = base.gameObject.animation.clip.length;
        base.gameObject.animation.Play();
		Sound_GunCompose();

        yield return new WaitForSeconds(WaitTime - 0.5f);
        base.gameObject.transform.Find("Base").gameObject.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        base.gameObject.transform.Find("Base").gameObject.SetActive(true);
        m_PopupManger.ClosePopup(gameObject, true, false);
        this.gameObject.SetActive(false);
        m_PopupManger.Open_GunInfo(m_NewWeaponIndex, 0, 0);
    }

	/// <summary>
	/// Called from ShowEffect at the moment the compose animation starts.
	/// </summary>
	public void Sound_GunCompose()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buy_guncompose, false );
	}
	
	
	/// <summary>
	/// Shows the tooltip with the GetPlace text of the material for m_NowBuyType. The ability enum
	/// value is cast to the material enum by its number, so the text follows whatever material
	/// shares that number.
	/// </summary>
	void On_Rollover()
    {
		base.transform.Find("Base/Slot2/MainWeaponInfo 03/ToolTip").gameObject.SetActive(true);
        base.transform.Find("Base/Slot2/MainWeaponInfo 03/ToolTip/Text").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)m_NowBuyType).GetPlace;
    }
    /// <summary>
    /// Hides the tooltip that On_Rollover showed.
    /// </summary>
    void On_Rollout()
    {
		base.transform.Find("Base/Slot2/MainWeaponInfo 03/ToolTip").gameObject.SetActive(false);
    }
    /// <summary>
    /// Turns on the live OK button and shows the grade the compose produces: the selected grade
    /// plus one, capped at 6. A grade 3 weapon shows four stars, and grade 6 stays at six.
    /// </summary>
    void SetResultInfo()
    {
        base.transform.Find("Base/Button/OK_Off").gameObject.SetActive(false);
        base.transform.Find("Base/Button/OK").gameObject.SetActive(true);

        int resultGrade = m_CurrentSelectGrade + 1;
        if (resultGrade > 6)
        {
            resultGrade = 6;
        }

        base.gameObject.transform.Find("Base/Compose_Result/Stars").gameObject.SetActive(true);

        base.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(false);
        base.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(false);
        base.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(false);
        base.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(false);
        base.transform.FindChild("Base/Compose_Result/Stars/star05").gameObject.SetActive(false);
        base.transform.FindChild("Base/Compose_Result/Stars/star06").gameObject.SetActive(false);

        if (resultGrade == 1)
        {
            base.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
        }
        else if (resultGrade == 2)
        {
            base.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
        }
        else if (resultGrade == 3)
        {
            base.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
        }
        else if (resultGrade == 4)
        {
            base.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(true);
        }
        else if (resultGrade == 5)
        {
            base.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star05").gameObject.SetActive(true);
        }
        else if (resultGrade == 6)
        {
            base.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star05").gameObject.SetActive(true);
            base.transform.FindChild("Base/Compose_Result/Stars/star06").gameObject.SetActive(true);
        }

        // The result level label always reads "1", whatever the selected weapon's level.
        base.transform.FindChild("Base/Compose_Result/result_level").gameObject.GetComponent<UILabel>().text = "1";

    }
}
