/*
 * Renders one scroll-list cell in one of four layouts chosen by m_Type, which SetType must set
 * before SetItemInfo. Type 0 shows a weapon material, 1 an ability material with stars, 2 the same
 * ability cell with an equip button, and 3 an awaken item under Base/Upper. Awake caches the child
 * objects once. SetItemInfo decodes the index for the chosen layout and reads counts and new flags
 * from DataManager, plus names and sprites from the tables. The rollover and rollout handlers show
 * or hide a tooltip on the material or ability-equip popup. For type 3 they instead compare the
 * pointer position at rollover and rollout, and open a shortcuts popup when it has not moved.
 */
using UnityEngine;
using System;
using static CommonDefine;

public class UIGunMaterial : UIScrollItem
{
	GameObject 	MaterialBase;
	GameObject 	AbilityBase;
	GameObject 	PortionBase;
	GameObject 	EquipButton;
	
	UILabel 	MaterialCou;
	UILabel 	MaterialName;
	UISprite 	MaterialSprite;
	
	UILabel 	AbilityCou;
	UILabel 	AbilityName;
	UISprite 	AbilitySprite;
	
	UILabel 	PortionCou;
	UILabel 	PortionName;
	UISprite 	PortionSprite;
	
    /// <summary>
    /// The star01 to star06 objects under the ability layout, shared by types 1 and 2.
    /// </summary>
    GameObject[] Star = new GameObject[6];	
	
	/// <summary>
	/// Pointer position stored by On_Rollover for type 3 only: the touch position on handheld
	/// devices, the mouse position otherwise.
	/// </summary>
	Vector2 	m_FristTouchPos;
	Vector3		m_FristClickPos;
	
	private int m_Index;
	private int m_Type;
	/// <summary>
	/// Awaken type value set by the type 3 layout and passed to Open_PopShortcuts on a tap.
	/// </summary>
	private int m_DetailType;
	
	public void Awake()
	{
		base.Awake();
		// Spe_Ability_Equip is hidden here, and nothing else in this class shows it.
		transform.Find("Base/Spe_Ability_Equip").gameObject.SetActive(false);
		MaterialBase 	= transform.Find("Base/Material").gameObject;
		AbilityBase 	= transform.Find("Base/Spe_Ability").gameObject;
		PortionBase 	= transform.Find("Base/Upper").gameObject;
		EquipButton		= transform.Find("Base/Spe_Ability/equipButton").gameObject;
		
		MaterialCou 	= transform.Find("Base/Material/Label_number").gameObject.GetComponent<UILabel>();
		MaterialName 	= transform.FindChild("Base/Material/Label_name").gameObject.GetComponent<UILabel>();
		MaterialSprite	= transform.Find("Base/Material/Icon_parts").GetComponent<UISprite>();
		
		AbilityCou		= transform.Find("Base/Spe_Ability/Label_number").gameObject.GetComponent<UILabel>();
		AbilityName		= transform.Find("Base/Spe_Ability/Label_name").gameObject.GetComponent<UILabel>();
		AbilitySprite	= transform.Find("Base/Spe_Ability/Icon_Abil").GetComponent<UISprite>();
		
		PortionCou		= transform.Find("Base/Upper/Label_number").gameObject.GetComponent<UILabel>();
		PortionName		= transform.Find("Base/Upper/Label_name").gameObject.GetComponent<UILabel>();
		PortionSprite	= transform.Find("Base/Upper/Icon_parts").gameObject.GetComponent<UISprite>();	
		
		// Paths are built as "Stars/star0" plus 1 to 6, so the children must be named star01 to
		// star06.
		for (int i = 0; i < 6; i++)
		{
			Star[i] 	= AbilityBase.transform.Find("Stars/star0"+(i+1)).gameObject;
		}
	}	
	
	/// <summary>
	/// m_Type of -1 matches no SetItemInfo branch and no rollover branch, so a cell without SetType
	/// stores its index but changes no visuals.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		m_Index = 0;
		m_Type = -1;
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}

	public int GetIndex()
	{
		return m_Index;
	}

	public void SetItemInfo(int Index)
	{
		 m_Index = Index;
		 // Type 0: Index is the EWeaponMaterialType value itself; the localization key is that
		 // value plus one, so material 0 reads entry 1.
		 if (m_Type == 0)
		 {
			MaterialBase.SetActive(true);
			AbilityBase.SetActive(false);
			PortionBase.SetActive(false);
			
			EWeaponMaterialType eMaterialType = (EWeaponMaterialType)Index;
			int Count = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(eMaterialType);
			
			MaterialCou.text    = "X "+Count.ToString();
			string Name = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(eMaterialType).Name;
			MaterialName.text = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.WEAPON_MATERIAL, (int)eMaterialType+1);
			MaterialSprite.spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(eMaterialType).spriteName;
			
			// GetMaterialNew takes the raw index, the same value as the material type.
			if (DataManager.Instance().m_ServiceInfo.GetMaterialNew(Index))
			{
				MaterialBase.transform.Find("new").gameObject.SetActive(true);
			}
			else
			{
				MaterialBase.transform.Find("new").gameObject.SetActive(false);
			}
			
		 }
		 else if (m_Type == 1)
		 {
			MaterialBase.SetActive(false);
			AbilityBase.SetActive(true);
			PortionBase.SetActive(false);
			EquipButton.SetActive(false);
			
			// The index packs grade and ability: grade = Index / 100 and ability = Index % 100;
			// for example, 305 gives grade 3 and ability 5.
			int Num = Index;
			int Grade = Index / 100;
			EWeaponAbility eAbility = (EWeaponAbility)(Num%100);
			
			int AbilityCount = DataManager.Instance().m_MyWeaponList.GetAbilityMaterialCount(eAbility, Grade);
			
			AbilityCou.text	 = "X "+AbilityCount.ToString();
			AbilityName.text = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.GUN_ABILITY_NAME, (int)eAbility);
			GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)eAbility);
			AbilitySprite.spriteName = AbilityDesc.spriteName;
			// Star i lights when i+1 <= Grade; grade 0 lights none, and any grade of 6 or more
			// lights all six.
			for (int i = 0; i < 6; i++)
			{
				if( i+1 <= Grade ) 
				{
	                Star[i].SetActive(true);
				}
	            else
				{
	                Star[i].SetActive(false);
				}
	        }
			
			// The new-flag slot is (Grade-1)*17 + ability - 1; for example, Index 305 gives 2*17 +
			// 5 - 1 = 38.
			if (DataManager.Instance().m_ServiceInfo.GetAbilityNew((Grade-1)*17+(int)eAbility-1))
			{
				AbilityBase.transform.Find("new").gameObject.SetActive(true);
			}
			else
			{
				AbilityBase.transform.Find("new").gameObject.SetActive(false);
			}
		 }
		 else if (m_Type == 2)
		 {
			MaterialBase.SetActive(false);
			AbilityBase.SetActive(true);
			PortionBase.SetActive(false);
			// Type 2 uses the same decoding, but shows the equip button, prints the count without
			// the "X " prefix and always hides the new marker.
			EquipButton.SetActive(true);
			
			int Num = Index;
			int Grade = Index / 100;
			EWeaponAbility eAbility = (EWeaponAbility)(Num%100);
			int AbilityCount = DataManager.Instance().m_MyWeaponList.GetAbilityMaterialCount(eAbility, Grade);
			
			AbilityCou.text	 = AbilityCount.ToString();
			AbilityName.text = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.GUN_ABILITY_NAME, (int)eAbility);
			GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)eAbility);
			AbilitySprite.spriteName = AbilityDesc.spriteName;
			for (int i = 0; i < 6; i++)
			{
				if( i+1 <= Grade ) 
				{
	                Star[i].SetActive(true);
				}
	            else
				{
	                Star[i].SetActive(false);
				}
	        }
			
			AbilityBase.transform.Find("new").gameObject.SetActive(false);
		 }
		 else if (m_Type == 3)
		 {
			MaterialBase.SetActive(false);
			AbilityBase.SetActive(false);
			PortionBase.SetActive(true);
			
			// Type 3: Index is zero-based and the awaken type is Index+1, so Index 0 gives type 1;
			// that value is also the localization key, while GetPortionNew takes the raw Index.
			EWeaponAwakenType ePortion = (EWeaponAwakenType)(Index+1);
			
			m_DetailType = (int)ePortion;
			int Count = DataManager.Instance().m_ServiceInfo.GetWeaponAwakenPosion(ePortion);
			
			PortionCou.text     = "X "+Count.ToString();
			string Name = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo(ePortion).Name;
			PortionName.text    = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.WEAPON_AWAKEM, (int)ePortion);
			string Sprite = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo(ePortion).spriteName; 
			PortionSprite.spriteName = Sprite.ToString();
			if (DataManager.Instance().m_ServiceInfo.GetPortionNew(Index))
			{
				PortionBase.transform.Find("new").gameObject.SetActive(true);
			}
			else
			{
				PortionBase.transform.Find("new").gameObject.SetActive(false);
			}
			
		 }
	}
	
	/// <summary>
	/// Hands this cell's raw m_Index, the packed grade-and-ability value for type 2, to the equip
	/// popup, then triggers its equip action.
	/// </summary>
	void On_Equip()
	{
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunAbilityEquip.GetComponent<UIEHPopupGunAbilityEquip>().SetSeletectedIndex( m_Index );
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunAbilityEquip.GetComponent<UIEHPopupGunAbilityEquip>().On_Equip();
	}

	/// <summary>
	/// Type 3 only records the pointer position here; types 0 and 1 open the material popup
	/// tooltip, type 2 the equip popup tooltip, and -1 does nothing.
	/// </summary>
	void On_Rollover()
	{
		if (m_Type == 3)
		{
			if(SystemInfo.deviceType == DeviceType.Handheld)
			{
				m_FristTouchPos = Input.touches[0].position;
			}
			else
			{
				m_FristClickPos = Input.mousePosition;
			}
		}
		else if (m_Type == 0 || m_Type == 1|| m_Type == 3)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunMaterial.GetComponent<UIEHPopupGunMaterial>().ShowToolTip(true, m_Index);
		}
		else if (m_Type == 2)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunAbilityEquip.GetComponent<UIEHPopupGunAbilityEquip>().ShowToolTip(true, m_Index);
		}
	}
	
	void On_Rollout()
	{
		if (m_Type == 3)
		{
			if(SystemInfo.deviceType == DeviceType.Handheld)
			{
				// A rollout counts as a tap only if the pointer moved at most sqrt(0.1), about
				// 0.32 pixels, since rollover; any drag skips the shortcuts popup for UPGRADE with
				// the stored awaken type.
				if(  (m_FristTouchPos- Input.touches[0].position).sqrMagnitude <= 0.1f)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopShortcuts( EMaterialsType.UPGRADE, m_DetailType );
				}
			}
			else
			{
				if( (m_FristClickPos- Input.mousePosition).sqrMagnitude <= 0.1f)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopShortcuts( EMaterialsType.UPGRADE, m_DetailType );
				}
			}
		}
		else if (m_Type == 0 || m_Type == 1|| m_Type == 3)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunMaterial.GetComponent<UIEHPopupGunMaterial>().ShowToolTip(false, m_Index);
		}
		else if (m_Type == 2)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunAbilityEquip.GetComponent<UIEHPopupGunAbilityEquip>().ShowToolTip(false, m_Index);
		}
	}
}
