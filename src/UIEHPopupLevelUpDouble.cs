/*
 * Shows a popup that previews a paid "double" upgrade of an owned weapon or equipment piece, then
 * hands the purchase to the upgrade popup that opened it. A caller stores the target and price
 * with SetInfo and the mode with SetType, then calls Open. Open picks the weapon or equipment
 * layout, fills the preview through SetWeaponInfo or SetEquipInfo, and shows the price and
 * currency icon. On_Upgrade checks the player's funds against the product table, may ask for
 * confirmation, then calls RequestLevelUpgrade or RequestEquipUpgrade. The m_BuyRequest flag
 * blocks closing and repeat clicks while an equipment request is pending; ShowEffect and BuyEnd
 * clear it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Popup handler that relies on m_PopupManger and m_DataManager from the UIEventHandler base. All
/// widgets are reached by hierarchy path strings under "Base", so renaming a child object breaks
/// the matching Find call.
/// </summary>
public class UIEHPopupLevelUpDouble : UIEventHandler
{
	/// <summary>
	/// Product code that Open and On_Upgrade look up in the product list. It stays 0 until SetInfo
	/// runs.
	/// </summary>
	private int m_ProductCode = 0;
	/// <summary>
	/// Compared with ItemPriceTypeDef GOLD and WATER in Open to pick the button's currency icon.
	/// On_Upgrade ignores it and checks the product's own PriceType.
	/// </summary>
	private int m_PriceType = 0;
	/// <summary>
	/// Shown on the price label exactly as given, through string.Format with no number format.
	/// </summary>
	private float m_Price = 0;
	/// <summary>
	/// Experience the normal upgrade would grant. SetWeaponInfo doubles it for the preview, and
	/// SetEquipInfo does not read it.
	/// </summary>
	private int m_Exp;

	/// <summary>
	/// Index into the owned weapon list or the owned equipment list, depending on m_Type.
	/// </summary>
	private int m_BaseWeaponIndex = 0;
	/// <summary>
	/// Holds the enum's default value until SetType is called, so SetType must run before Open and
	/// On_Upgrade.
	/// </summary>
	private CommonDefine.EUpgradeMode m_Type;
	
	/// <summary>
	/// True only between RequestEquipUpgrade and either BuyEnd or the next Open. While it is set,
	/// On_Close and On_Upgrade return at once.
	/// </summary>
	private bool m_BuyRequest = false;

	public UIEHPopupLevelUpDouble()
	{
	
	}
	
	//-------------------------------------------------------------------------
	// Called on load
	//-------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
	}

	
	//-------------------------------------------------------------------------
	// Use this for initialization
	//-------------------------------------------------------------------------
	void Start ()
	{
	}
	
	//-------------------------------------------------------------------------
	// Update is called once per frame
	//-------------------------------------------------------------------------
	void Update ()
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Must be called before Open. A mode other than the two weapon modes or equipment level leaves
	/// the layout untouched, but Open still shows the price.
	/// </summary>
	public void SetType(CommonDefine.EUpgradeMode Type)
	{
		m_Type = Type;
	}

	public override void Open()
	{		
		// Cleared on every open, so a flag left set by an earlier request cannot lock the new
		// popup.
		m_BuyRequest = false;
		
		// Weapon level-up and weapon compose share one layout and one preview routine.
		if((m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
			|| (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE))
		{
			// Each branch sets the title and turns on only its own subtree (Weapon or Equipment),
			// so widgets from the other mode never stay visible.
			transform.Find("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25122);
			transform.Find("Base/Weapon/Upgrade/Weapon").gameObject.SetActive(true);
			transform.Find("Base/Weapon/Upgrade/Equipment").gameObject.SetActive(false);
			
			SetWeaponInfo();
		}
		else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL)
		{
			transform.Find("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25123);
			transform.Find("Base/Weapon/Upgrade/Weapon").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Equipment").gameObject.SetActive(true);
			
			SetEquipInfo();
		}
		
		
		// The price widgets refresh only when the product code is found. If it is not found, the
		// button keeps whatever it showed before. The text comes from m_Price, not from
		// productInfo.Price.
		ProductList.ProductInfo productInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if(productInfo != null)
		{
			transform.Find("Base/Button/Label_Price").transform.gameObject.GetComponent<UILabel>().text = string.Format("{0}",m_Price);
			// A price type that is neither GOLD nor WATER leaves both currency icons in their
			// previous state.
			if(m_PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
			{
				transform.Find("Base/Button/Cash").gameObject.SetActive(false);
				transform.Find("Base/Button/Gold").gameObject.SetActive(true);
			}
			else if(m_PriceType == CommonDefine.ItemPriceTypeDef.WATER)
			{	
				transform.Find("Base/Button/Cash").gameObject.SetActive(true);
				transform.Find("Base/Button/Gold").gameObject.SetActive(false);
			}			
		}
	}
	
	/// <summary>
	/// Left empty on purpose of the flow: closing goes through ClosePopup and the popup manager
	/// instead.
	/// </summary>
	public override void Close()
	{

	}
	
	/// <summary>
	/// Builds the weapon preview at the level the weapon would reach with twice m_Exp. If the owned
	/// weapon is not found, nothing on screen changes.
	/// </summary>
	public void SetWeaponInfo()
	{
		MyWeaponList.MYWeaponInfo myWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_BaseWeaponIndex);
		if(myWeaponInfo != null)
		{
			WeaponList.WeaponInfo weaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(myWeaponInfo.WeaponSN);
				
			// Projected experience, for example current Exp 300 plus doubled gain 2 × 50 gives
			// 400.
			int ExpNext = myWeaponInfo.Exp + m_Exp * 2;
			
			// Quality comes from the two ability values and picks the label LabelQuality01 to
			// LabelQuality04. Since the path is built by concatenation, any value outside 1 to 4
			// makes Find return null.
			int quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(myWeaponInfo.Ability[0],myWeaponInfo.Ability[1]);
			// Level looked up from grade and projected experience. It is compared below with the
			// current level to decide whether the preview shows a level-up.
			int WeaponLv = ObjectManagerScript.GunExpTableScript.GetExpLevel(myWeaponInfo.Grade, ExpNext);
		
			// Damage and ammo are computed at the projected level and rounded half away from zero,
			// so 12.5 shows as 13 and 12.4 as 12.
			int Damage = (int)Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(myWeaponInfo.WeaponSN, WeaponLv, myWeaponInfo.Category, myWeaponInfo.transcendLv, myWeaponInfo.transcendValue), MidpointRounding.AwayFromZero);
			int Ammo = (int)Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(myWeaponInfo.WeaponSN, WeaponLv), MidpointRounding.AwayFromZero);

		
			// All four quality labels are hidden first, so only the one matching this weapon stays
			// on.
			transform.Find("Base/Weapon/Upgrade/LabelQuality01").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/LabelQuality02").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/LabelQuality03").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/LabelQuality04").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/LabelQuality0" + quality.ToString()).gameObject.SetActive(true);
			
			
			transform.Find("Base/Weapon/Upgrade/LabelQuality0" + quality.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfo.WeaponID);
			
			
			
			//->Level
			if(WeaponLv == myWeaponInfo.GetWeaponLv())
			{
				transform.Find("Base/Weapon/Upgrade/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + myWeaponInfo.GetWeaponLv().ToString();
				transform.Find("Base/Weapon/Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = string.Empty;
				
				transform.Find("Base/Weapon/Upgrade/Icon_Arrow").gameObject.SetActive(false);
				
				transform.Find("Base/Weapon/Upgrade/Weapon/Power/Label_Damage").gameObject.GetComponent<UILabel>().text = Damage.ToString();
				transform.Find("Base/Weapon/Upgrade/Weapon/Amo/Label_Damage").gameObject.GetComponent<UILabel>().text = Ammo.ToString();
				
				transform.Find("Base/Weapon/Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
				transform.Find("Base/Weapon/Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			else
			{
				transform.Find("Base/Weapon/Upgrade/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + myWeaponInfo.GetWeaponLv().ToString();
				transform.Find("Base/Weapon/Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + WeaponLv.ToString();
				
				transform.Find("Base/Weapon/Upgrade/Icon_Arrow").gameObject.SetActive(true);
				
				transform.Find("Base/Weapon/Upgrade/Weapon/Power/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
				transform.Find("Base/Weapon/Upgrade/Weapon/Amo/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
				
				transform.Find("Base/Weapon/Upgrade/Weapon/Power/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = Damage.ToString();
				transform.Find("Base/Weapon/Upgrade/Weapon/Amo/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = Ammo.ToString();
			}

						
			//->Support skill
			for(int i = 0; i < 2; i++)
			{
				if(myWeaponInfo.Ability[i] > 0)
				{
					string strAbility = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(myWeaponInfo.Ability[i]);
					// Text is the ability name, a localized word and the ability level, joined by
					// spaces.
					transform.Find("Base/Weapon/Upgrade/Label_Support" + (i + 1).ToString()).gameObject.GetComponent<UILabel>().text = strAbility + " " + LocalizationTable.GetLocalizationText(25019) + " " + myWeaponInfo.GetAbilityLv(i).ToString();
				}
				else
				{
					transform.Find("Base/Weapon/Upgrade/Label_Support" + (i + 1).ToString()).gameObject.GetComponent<UILabel>().text = string.Empty;
				}
			}
			
			
			//->Set Information
			transform.Find("Base/Weapon/Upgrade/Weapon/Guns/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponInfo.spriteName;
			// MakePixelPerfect resizes the widget to the newly assigned sprite, so differently
			// sized weapon art is not stretched to the old size.
			transform.Find("Base/Weapon/Upgrade/Weapon/Guns/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
	
			
			
			//->Level Exp
			int TotalWeaponLevelCount = ObjectManagerScript.GunExpTableScript.GetTotalLevelCount();
		
			// At the top level (current level equals the table's level count), only the
			// current-progress gauge is emptied. The label and the yellow gauge keep their earlier
			// values.
			if(TotalWeaponLevelCount == myWeaponInfo.GetWeaponLv())
			{			
				transform.Find("Base/Weapon/Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0;
			}
			else
			{
			
				// MAXExp and Exp bound the current level for this grade. Progress is measured from
				// Exp up to MAXExp.
				float MAXExp = ObjectManagerScript.GunExpTableScript.GetMaxExp(myWeaponInfo.Grade, myWeaponInfo.GetWeaponLv());
				float Exp = ObjectManagerScript.GunExpTableScript.GetExp(myWeaponInfo.Grade, myWeaponInfo.GetWeaponLv());
				
			
				// Both bounds are truncated to int for the label only. The gauge math below stays
				// in float.
				int MAXExpLocal = (int)(MAXExp - Exp);
				int ExpLocal = (int)Exp;
			
				// Label shows projected progress over the level's span. For example Exp 200,
				// MAXExp 500 and ExpNext 400 give "200/300".
				transform.Find("Base/Weapon/Upgrade/Exp/Label_Support").gameObject.GetComponent<UILabel>().text = (ExpNext - ExpLocal).ToString() + "/" + (MAXExpLocal).ToString(); 
			
				// Float division. With the numbers above the yellow fill is 200/300 ≈ 0.67. It
				// goes above 1 once ExpNext passes MAXExp, and equal bounds give Infinity or NaN
				// instead of an exception.
				float fillAmountYellow = (ExpNext - Exp) / (MAXExp - Exp);
				transform.Find("Base/Weapon/Upgrade/Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = fillAmountYellow; 
				
				
				// When a level-up is projected, the current-progress gauge is zeroed so only the
				// yellow projection shows. Otherwise the current progress is drawn beneath it.
				if(WeaponLv != myWeaponInfo.GetWeaponLv())
				{
					transform.Find("Base/Weapon/Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0;
				
				}
				else
				{
					// With the same bounds and current Exp 300, this fill is (300-200)/300 ≈ 0.33.
					float fillAmount = (myWeaponInfo.Exp - Exp) / (MAXExp - Exp);
					transform.Find("Base/Weapon/Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = fillAmount;
				}
			}
						
			// All six stars are hidden, then grade N lights stars 1 to N. A grade outside 1 to 6
			// leaves every star off.
			transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star05").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star06").gameObject.SetActive(false);
			
			if(weaponInfo.Grade == 1)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
			}
			else if(weaponInfo.Grade == 2)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
			}
			else if(weaponInfo.Grade == 3)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
			}
			else if(weaponInfo.Grade == 4)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(true);
			}
			else if(weaponInfo.Grade == 5)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star05").gameObject.SetActive(true);
			}
			else if(weaponInfo.Grade == 6)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star05").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star06").gameObject.SetActive(true);
			}
			
			// Category 0 to 3 shows exactly one of the four bullet icons. Any other category
			// leaves the icons as they were.
			if(myWeaponInfo.Category == 0)
			{
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
			}
			else if(myWeaponInfo.Category == 1)
			{
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
			}
			else if(myWeaponInfo.Category == 2)
			{
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(false);
			}
			else if(myWeaponInfo.Category == 3)
			{
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/AR").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SG").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Weapon/Bullet_Icon/SR").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Builds the equipment preview as a single level step (current level + 1), whatever m_Exp is.
	/// It reads the list through the inherited m_DataManager. If the item is not found, nothing
	/// changes.
	/// </summary>
	public void SetEquipInfo()
	{
		MyEquipmentList.MYEquipmentInfo myEquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_BaseWeaponIndex);
		if(myEquipInfo != null)
		{
			// Level
			int LvNext = myEquipInfo.GetEquipLv() + 1;
			
			// The four quality labels are hidden here and one is turned back on further down, once
			// the quality is known.
			transform.Find("Base/Weapon/Upgrade/LabelQuality01").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/LabelQuality02").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/LabelQuality03").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/LabelQuality04").gameObject.SetActive(false);
			
					
			transform.Find("Base/Weapon/Upgrade/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + myEquipInfo.GetEquipLv().ToString();
				transform.Find("Base/Weapon/Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + (LvNext).ToString();
				
			transform.Find("Base/Weapon/Upgrade/Icon_Arrow").gameObject.SetActive(true);
							
			//->Support skill
			transform.Find("Base/Weapon/Upgrade/Label_Support1").gameObject.GetComponent<UILabel>().text = string.Empty;
			// Equipment has no weapon-style support skills, so both weapon support labels are
			// cleared.
			transform.Find("Base/Weapon/Upgrade/Label_Support2").gameObject.GetComponent<UILabel>().text = string.Empty;
			
			
			// Quality is the last decimal digit of EquipnSN, for example 10023 gives 3. It must be
			// 1 to 4 for the label path to exist.
			int quality = myEquipInfo.EquipnSN%10;
			transform.Find("Base/Weapon/Upgrade/LabelQuality0" + quality.ToString()).gameObject.SetActive(true);
			transform.Find("Base/Weapon/Upgrade/LabelQuality0" + quality.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(16001, myEquipInfo.EquipnSN);
			
			
			
			
			transform.Find("Base/Weapon/Upgrade/Equipment/Equipment").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(myEquipInfo.EquipnSN).spriteName;
			// Resizes the widget to the equipment sprite just assigned.
			transform.Find("Base/Weapon/Upgrade/Equipment/Equipment").GetComponent<UISprite>().MakePixelPerfect();
			
						
			transform.Find("Base/Weapon/Upgrade/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + myEquipInfo.GetEquipLv().ToString();
			transform.Find("Base/Weapon/Upgrade/Icon_Arrow").gameObject.SetActive(true);
			transform.Find("Base/Weapon/Upgrade/Label_LevelNext").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + (myEquipInfo.GetEquipLv() + 1).ToString();

			

			//==============================================
			// Set Ability /////////////////////////////////
			//==============================================
			// Defence
			float Ability = myEquipInfo.GetDefenceAbility() + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityLvupValue(myEquipInfo.GetAbility01());
			
			// The plain defence label is emptied. The Red label shows defence plus the per-level
			// increment of ability 01, formatted "##0.#", so 15.36 shows as "15.4" and 7.0 as "7".
			transform.Find("Base/Weapon/Upgrade/Equipment/Power Equipment/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
			transform.Find("Base/Weapon/Upgrade/Equipment/Power Equipment/Label_Damage_Red").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", Ability);

			// Skill 01
			if(myEquipInfo.GetAbility02() > 0)
			{
				// Ability value after one level: current value plus that ability's per-level
				// increment.
				float Ability02 = myEquipInfo.GetAbilityValue02() + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityLvupValue(myEquipInfo.GetAbility02());
				
				
				transform.Find("Base/Weapon/Upgrade/Equipment/Icon_Arrow 01").gameObject.SetActive(true);
				// The support label shows the name and the current value. The next-level label
				// shows the increased value from the line above.
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 01").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(myEquipInfo.GetAbility02()) + " " + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(myEquipInfo.GetAbility02(),myEquipInfo.GetAbilityValue02());
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_LevelNext 01").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(myEquipInfo.GetAbility02(),Ability02);
				
				// Places the arrow lineWidth/3 + 10 to the right of the support label, and the
				// next-value label another 10 further. For example x = -50 and lineWidth 300 put
				// the arrow at 60 and the label at 70.
				Vector3 transformSkill02 = transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 01").localPosition;
				transformSkill02.x += transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 01").gameObject.GetComponent<UILabel>().lineWidth/3 + 10;
				transform.Find("Base/Weapon/Upgrade/Equipment/Icon_Arrow 01").localPosition = transformSkill02;
				transformSkill02.x += 10;
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_LevelNext 01").localPosition = transformSkill02;
			}
			else
			{
				// An empty slot (id 0 or less) hides the arrow and clears both labels, so values
				// from an earlier item do not linger.
				transform.Find("Base/Weapon/Upgrade/Equipment/Icon_Arrow 01").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 01").gameObject.GetComponent<UILabel>().text = string.Empty;
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_LevelNext 01").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			
			// Skill 02
			if(myEquipInfo.GetAbility03() > 0)
			{
				// Same steps as the slot above, applied to ability 03 and its own widgets.
				float Ability03 = myEquipInfo.GetAbilityValue03() + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityLvupValue(myEquipInfo.GetAbility03());
				
				transform.Find("Base/Weapon/Upgrade/Equipment/Icon_Arrow 02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 02").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(myEquipInfo.GetAbility03()) + " " + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(myEquipInfo.GetAbility03(),myEquipInfo.GetAbilityValue03());
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_LevelNext 02").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(myEquipInfo.GetAbility03(),Ability03);
								
				Vector3 transformSkill02 = transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 02").localPosition;
				transformSkill02.x += transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 02").gameObject.GetComponent<UILabel>().lineWidth/3 + 10;
				transform.Find("Base/Weapon/Upgrade/Equipment/Icon_Arrow 02").localPosition = transformSkill02;
				transformSkill02.x += 10;
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_LevelNext 02").localPosition = transformSkill02;
			}
			else
			{
				transform.Find("Base/Weapon/Upgrade/Equipment/Icon_Arrow 02").gameObject.SetActive(false);
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_Support 02").gameObject.GetComponent<UILabel>().text = string.Empty;
				transform.Find("Base/Weapon/Upgrade/Equipment/Label_LevelNext 02").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			
			
			//==============================================
			
			int TotalLevelCount = ObjectManagerScript.EquipmentTableScript.GetTotalLevelCount();
		
			// Here MAXExp is the table value at the current level and Exp the value at the next
			// level, so the span is Exp - MAXExp.
			float MAXExp = ObjectManagerScript.EquipmentTableScript.GetExp(myEquipInfo.Grade, myEquipInfo.GetEquipLv());
			float Exp = ObjectManagerScript.EquipmentTableScript.GetExp(myEquipInfo.Grade, myEquipInfo.GetEquipLv() + 1);
			
			
		
			int MAXExpLocal = (int)(Exp - MAXExp);
			int ExpLocal = (int)MAXExp;
			
			// The label shows the span over itself. For example 1000 and 1600 give "600/600", a
			// full single-level step, with the current-progress gauge emptied.
			transform.Find("Base/Weapon/Upgrade/Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0;
			transform.Find("Base/Weapon/Upgrade/Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = 100;
			transform.Find("Base/Weapon/Upgrade/Exp/Label_Support").gameObject.GetComponent<UILabel>().text = MAXExpLocal.ToString() + "/" +  MAXExpLocal.ToString(); 
			transform.Find("Base/Weapon/Upgrade/Equipment/Equipment").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(myEquipInfo.EquipnSN).spriteName;
			transform.Find("Base/Weapon/Upgrade/Equipment/Equipment").GetComponent<UISprite>().MakePixelPerfect();
		
						
			// The same star rule as for weapons (grade N lights stars 1 to N), using the
			// equipment's own grade.
			transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star05").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Upgrade/Stars/star06").gameObject.SetActive(false);
			
			if(myEquipInfo.Grade == 1)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
			}
			else if(myEquipInfo.Grade == 2)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
			}
			else if(myEquipInfo.Grade == 3)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
			}
			else if(myEquipInfo.Grade == 4)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(true);
			}
			else if(myEquipInfo.Grade == 5)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star05").gameObject.SetActive(true);
			}
			else if(myEquipInfo.Grade == 6)
			{
				transform.Find("Base/Weapon/Upgrade/Stars/star01").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star02").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star03").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star04").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star05").gameObject.SetActive(true);
				transform.Find("Base/Weapon/Upgrade/Stars/star06").gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Stores the target index, product code, base experience gain and displayed price. It must run
	/// before Open. Price and price type are only for display; the funds check in On_Upgrade uses
	/// the product table.
	/// </summary>
	public void SetInfo(int BaseWeaponIndex, int ProduceCode, int Exp, int PriceType, float Price)
	{
		m_BaseWeaponIndex = BaseWeaponIndex;
		m_ProductCode = ProduceCode;
		m_PriceType = PriceType;
		m_Price = Price;
		m_Exp = Exp;
	}
	
	/// <summary>
	/// The click sound plays even when the close is refused.
	/// </summary>
	public void On_Close()
	{		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		// While an equipment request is pending, closing is ignored so the popup stays up for
		// ShowEffect.
		if(m_BuyRequest == true)
		{
			return;
		}
		
		ClosePopup();
	}
	
	/// <summary>
	/// Every close path, including RequestLevelUpgrade's own call and ShowEffect2, asks the popup
	/// manager to close this object.
	/// </summary>
	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(this.gameObject, true);
	}
	
	public void On_Upgrade()
	{
		// Checked before the sound, so clicks blocked by a pending request stay silent, unlike
		// On_Close.
		if(m_BuyRequest == true)
		{
			return;
		}
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		// Funds are checked against the product's own type and price: GOLD against game points,
		// WATER against game cash. Error codes -1 and -2 tell the two cases apart. An unknown
		// product code skips the check and carries on.
		ProductList.ProductInfo productInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if(productInfo != null)
		{
			
			if(productInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
			{
				if(GameScript.GetDataManager().m_MyUserInfo.GetGamePoint() < productInfo.Price)
				{
					m_PopupManger.Open_PopupError(-1);
					return;
				}
			}
			else if(productInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
			{
				if(GameScript.GetDataManager().m_MyUserInfo.GetGameCash() < productInfo.Price)
				{
					m_PopupManger.Open_PopupError(-2);
					return;
				}
			}
		}
		
		if((m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL)
			|| (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE))
		{						
			// If the weapon upgrade popup reports true, a two-button confirmation opens with
			// RequestLevelUpgrade as the confirm callback and null for the other button. Otherwise
			// the request goes out directly.
			if(m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().IsSelectWeaponLevelHigher() == true)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
				LocalizationTable.GetLocalizationText(1002), ObjectManagerScript.BRARIVELStringTableScript.GetString(0),
					RequestLevelUpgrade,
					null, "취소", "확인", false);

			}
			else
			{
				RequestLevelUpgrade();
			}
		}
		else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL)
		{
			// The equipment path reads UIEHPopupEquipUpgrade from the same Pop_WeaponUpgrade
			// object that the weapon path uses.
			if(m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().IsSelectWeaponLevelHigher() == true)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
				LocalizationTable.GetLocalizationText(1002), ObjectManagerScript.BRARIVELStringTableScript.GetString(0),
					RequestEquipUpgrade,
					null, "취소", "확인", false);
			}
			else
			{
				RequestEquipUpgrade();
			}
		}
	}
	
	/// <summary>
	/// Closes this popup before the weapon popup sends its request. It does not set m_BuyRequest.
	/// </summary>
	private void RequestLevelUpgrade()
	{
		m_PopupManger.ClosePopup(this.gameObject, true);		
		m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().RequestLevelUpgradeDouble();
	}
	
	/// <summary>
	/// Sets the guard and keeps this popup open for ShowEffect. The flag is cleared by BuyEnd or by
	/// the next Open.
	/// </summary>
	private void RequestEquipUpgrade()
	{
		m_BuyRequest = true;
		m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().RequestLevelUpgradeDouble();
	}

	/// <summary>
	/// Packets that reach this handler are ignored.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
	}
	
	/// <summary>
	/// The coroutine runs on this component, so deactivating this popup's GameObject before it
	/// finishes stops it. In that case the close, the result sound and BuyEnd never run.
	/// </summary>
	public void ShowEffect()
	{
		StartCoroutine(ShowEffect2());
	}
	
	/// <summary>
	/// Plays the upgrade animation and waits its full length. It then closes this popup, plays the
	/// result sound, clears the guard and closes the equipment upgrade popup, in that order.
	/// </summary>
	IEnumerator ShowEffect2()
	{	
		// Popup Animation
		gameObject.transform.Find("Base/Weapon/Upgrade").animation.Play("Equipment_DirectUpgrade");
		// The wait time is taken from the clip itself, so the popup closes only after the
		// animation has finished.
		float waitTime = gameObject.transform.Find("Base/Weapon/Upgrade").animation["Equipment_DirectUpgrade"].length;
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_ready);
		
		yield return new WaitForSeconds(waitTime);
				
		ClosePopup();
	
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_result);	
						
		BuyEnd();
		m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().ClosePopup();
	}
	

	
	/// <summary>
	/// Clears the guard so On_Close and On_Upgrade respond again. ShowEffect2 calls it after
	/// closing, and it is public so other code can end a pending request.
	/// </summary>
	public void BuyEnd()
	{
		m_BuyRequest = false;
	}
}
