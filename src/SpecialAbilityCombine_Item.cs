/*
 * Draws one material row in the special-ability combine popup. SetItemInfo splits a material index
 * into a grade and an ability type, then sets the stars, icon, name and available count. The count
 * is a fixed 3 during the tutorial and otherwise comes from the player's weapon list. On_Register
 * spends one unit and registers it with the popup. RecoverySpecialAbilityCount gives one unit
 * back. m_RegisterObject is visible while the count is above zero.
 */
using UnityEngine;

public class SpecialAbilityCombine_Item : UIScrollItem
{
	private int m_Type;
	private int m_Index;
	private		SpecialAbilityCombine_ItemList m_ItemList;
	
	private bool m_Selectable;
	private bool m_Selected;
	
	private int m_RoundNo;
	
	//SpecialAbilityCombine Information
	
	public GameObject m_RegisterObject;
	public int m_TabIndex;
	public int m_MaterialIndex;
	private int m_Count;
	
	// Use this for initialization
	public override void Initialize()
	{
		
	}
	
	void	Start()
	{
	}
	
	// Update is called once per frame
	void	Update ()
	{
		
		base.Update();
	}
	
	//specialability

	public void	SetItemInfo(int TabIndex, int MaterialIndex)
	{
		m_TabIndex = TabIndex;
		
		
		// The hundreds give the grade and the remainder gives the ability. For example, 305 means
		// grade 3 and ability 5.
		int Grade = MaterialIndex / 100;
		EWeaponAbility AbilityType = (EWeaponAbility)(MaterialIndex % 100);
		
		// There are six star objects, named star01 to star06. A grade of 3 lights stars 1 to 3, a
		// grade above 6 lights all six, and a grade of 0 lights none.
		for(int i = 1;i <= 6;++i )
		{
			if(i <= Grade)
			{
				transform.Find("Stars/star0" + i.ToString() ).gameObject.SetActive(true);
			}
			else
			{
				transform.Find("Stars/star0" + i.ToString() ).gameObject.SetActive(false);
			}
		}

		GunAbilityTable.AbilityDesc Desc =  ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)AbilityType);
		
		transform.Find("Icon_Abil").GetComponent<UISprite>().spriteName = Desc.spriteName;
		transform.Find("Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(11001, (int)AbilityType);

		if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
		{
			// The tutorial ignores the player's stock and always offers three.
			int SpecialAbilityCount = 3;
			transform.Find("Label_number").GetComponent<UILabel>().text = "X " + SpecialAbilityCount.ToString ();
			m_Count = SpecialAbilityCount;
			m_RegisterObject.SetActive(true);
		}
		else
		{
			int SpecialAbilityCount = DataManager.Instance().m_MyWeaponList.GetAbilityMaterialCount(AbilityType, Grade);
			
			transform.Find("Label_number").GetComponent<UILabel>().text = "X " + SpecialAbilityCount.ToString ();
			
			m_Count = SpecialAbilityCount;
			
			if(SpecialAbilityCount == 0)
			{
				m_RegisterObject.SetActive(false);
			}
			else
			{
				m_RegisterObject.SetActive(true);
			}
		}
		
		
		m_MaterialIndex = MaterialIndex;
	}
	public void	SetItemList(SpecialAbilityCombine_ItemList ItemList,int index)
	{
		m_ItemList = ItemList;	
		m_Index = index;
	}	
	
	public void On_Register()
	{
		// An empty row does nothing.
		if (m_Count == 0) return;
		
		// The popup decides whether another registration fits. If it refuses, the count stays
		// unchanged.
		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().CheckRegisterEnable())
		{
			m_Count--;
			transform.Find("Label_number").GetComponent<UILabel>().text = "X " + m_Count.ToString ();
			if(m_Count == 0)
			{
				m_RegisterObject.SetActive(false);	
			}
			else
			{
				m_RegisterObject.SetActive(true);
			}
			
			// The same tab and material pair is what the list later uses to find this row for
			// RecoverySpecialAbilityCount.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().RegisterSpecialAbility(m_TabIndex, m_MaterialIndex);
		}
		

	}

	
	public void RecoverySpecialAbilityCount()
	{
		// There is no upper bound, so each recovery should match an earlier registration.
		m_Count++;
		transform.Find("Label_number").GetComponent<UILabel>().text = "X " + m_Count.ToString ();
		if(m_Count == 0)
		{
			m_RegisterObject.SetActive(false);	
		}
		else
		{
			m_RegisterObject.SetActive(true);
		}
	}

	
}
