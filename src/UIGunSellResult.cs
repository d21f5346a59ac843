/*
 * One row of a sell-result list. Type chooses one of three panels: Item01 shows a count with
 * common-text entry 0 as its name, Item02 a weapon material chosen by Type2, and Item03 an ability
 * chosen by Type2 with up to three stars. Value is printed as the count on whichever panel is
 * shown.
 */
using UnityEngine;
using System;
using static CommonDefine;

public class UIGunSellResult : UIScrollItem
{
	private int m_Index;
	private int m_Value;
	private int m_Type;
	private int m_Type2;

	public new void Awake()
	{
		base.Awake();
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	    base.Update();
	}
	
	public override void Initialize()
	{
		base.Initialize();

		m_Index	= 0;
		m_Value = 0;
		// -1 matches no SetItemInfo branch; the other fields are reset to zero.
		m_Type	= -1;
		m_Type2 = 0;
	}
	
	/// <summary>
	/// Each branch turns on one of Item01 to Item03 and turns off the other two; a Type outside 0
	/// to 2 only stores the fields and leaves the panels as they were, and Index is only stored.
	/// </summary>
	public void SetItemInfo(int Index, int Value, int Type, int Type2, int StarCount )
	{
		 m_Index  	= Index;
		 m_Value  	= Value;
		 m_Type  	= Type;
		 m_Type2	= Type2;
		
		if (m_Type == 0)
		{
			transform.Find("Item01").gameObject.SetActive(true);
			transform.Find("Item02").gameObject.SetActive(false);
			transform.Find("Item03").gameObject.SetActive(false);
			
			transform.Find("Item01/Label_Count").GetComponent<UILabel>().text = m_Value.ToString();
			string Name = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.COMMON_TEXT,0);
			transform.FindChild("Item01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.COMMON_TEXT,0);
		}
		else if (m_Type == 1)
		{
			transform.Find("Item01").gameObject.SetActive(false);
			transform.Find("Item02").gameObject.SetActive(true);
			transform.Find("Item03").gameObject.SetActive(false);
			
			// Type2 is the material type; its localization key is Type2+1, and the sprite comes
			// from the material table.
			EWeaponMaterialType eMaterial = (EWeaponMaterialType)m_Type2;
			
			transform.Find("Item02/Label_Count").gameObject.GetComponent<UILabel>().text = m_Value.ToString();
			transform.FindChild("Item02/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.WEAPON_MATERIAL, (int)eMaterial+1);
			transform.Find("Item02/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo(eMaterial).spriteName;
			// The icon is forced to 76 by 76, whatever the sprite's own size.
			transform.Find("Item02/Item").GetComponent<UISprite>().width  = 76;
			transform.Find("Item02/Item").GetComponent<UISprite>().height = 76;
		}
		else if (m_Type == 2)
		{
			transform.Find("Item01").gameObject.SetActive(false);
			transform.Find("Item02").gameObject.SetActive(false);
			transform.Find("Item03").gameObject.SetActive(true);
			
			// Type2 is zero-based here: the ability is Type2+1, so Type2 0 selects ability 1 for
			// the sprite and the name.
			EWeaponAbility eAbility = (EWeaponAbility)(m_Type2+1);
			
			transform.Find("Item03/Label_Count").gameObject.GetComponent<UILabel>().text = m_Value.ToString();
			GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)eAbility);
			transform.Find("Item03/Item").GetComponent<UISprite>().spriteName = AbilityDesc.spriteName;
			transform.Find("Item03/Item").GetComponent<UISprite>().width  = 76;
			transform.Find("Item03/Item").GetComponent<UISprite>().height = 76;

			transform.Find("Item03/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)LocalizationTable.TableType.GUN_ABILITY_NAME, (int)eAbility);
			
			// Only three stars exist here: StarCount 2 lights star01 and star02, any value of 3 or
			// more lights all three, and 0 or less lights none.
			for (int i = 0; i < 3; i++)
			{
				if( i+1 <= StarCount ) 
				{
					transform.FindChild("Item03/Stars/star0"+(i+1)).gameObject.SetActive(true);
				}
				else
				{
					transform.FindChild("Item03/Stars/star0"+(i+1)).gameObject.SetActive(false);
				}
			}
		}
	}
}
