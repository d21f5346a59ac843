/*
 * Draws one weapon row from a weapon serial. It looks up the weapon info and shows either the
 * "Guns_Have" or the "Guns_Ready" branch, depending on whether the player owns the weapon. It
 * writes the localized name into that branch, sets the weapon sprite, and lights stars for the
 * grade.
 */
using UnityEngine;


public class TakeGun_Item : BaseBehaviour
{
	private int m_Type;
	private int m_Index;
	private int m_WeaponSN;

	private TakeGun_ItemList m_ItemList;
	
	
	private bool m_Selected;
	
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
		
	}
	public void	SetItemList(TakeGun_ItemList ItemList,int index)
	{
	m_ItemList = ItemList;
	m_Index = index;
	}	

	public void	SetItemInfo(int WeaponSN)
	{
		m_WeaponSN = WeaponSN;
		
		
		WeaponList.WeaponInfo Info = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID((EWeaponName)WeaponSN);
		// For a serial with no weapon info nothing changes, so a reused row keeps what it showed
		// before.
		if(Info != null)
		{
			if(GameScript.GetDataManager().m_MyWeaponList.IsMyWeaponList((EWeaponName)WeaponSN))
			{
				transform.FindChild("Guns_Have").gameObject.SetActive(true);
				transform.FindChild("Guns_Ready").gameObject.SetActive(false);
				
				transform.FindChild("Guns_Have/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001,(int)Info.WeaponID);
			}
			else
			{
				transform.FindChild("Guns_Have").gameObject.SetActive(false);
				transform.FindChild("Guns_Ready").gameObject.SetActive(true);
				
				transform.FindChild("Guns_Ready/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001,(int)Info.WeaponID);
			}
			
			// The child keeps this fixed name for every weapon. Only its sprite is swapped, and
			// MakePixelPerfect resizes it to the new sprite's native size.
			transform.FindChild("Guns/Sprite (HK 416)").gameObject.SetActive(true);
			transform.FindChild("Guns/Sprite (HK 416)").GetComponent<UISprite>().spriteName = Info.spriteName;
			transform.FindChild("Guns/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
			
			// All six stars are cleared first so a reused row does not keep an earlier weapon's
			// stars.
			transform.FindChild("Stars/star01").gameObject.SetActive(false);
			transform.FindChild("Stars/star02").gameObject.SetActive(false);
			transform.FindChild("Stars/star03").gameObject.SetActive(false);
			transform.FindChild("Stars/star04").gameObject.SetActive(false);
			transform.FindChild("Stars/star05").gameObject.SetActive(false);
			transform.FindChild("Stars/star06").gameObject.SetActive(false);

			// Stars light from star05 downward. Grade 3 lights star05, star04 and star03. Grade 5
			// lights star01 to star05, and grade 6 adds star06. Any other grade lights none.
			if(Info.Grade == 1)
			{
				transform.FindChild("Stars/star05").gameObject.SetActive(true);
			}
			else if(Info.Grade == 2)
			{
				transform.FindChild("Stars/star05").gameObject.SetActive(true);
				transform.FindChild("Stars/star04").gameObject.SetActive(true);
			}
			else if(Info.Grade == 3)
			{
				transform.FindChild("Stars/star05").gameObject.SetActive(true);
				transform.FindChild("Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Stars/star03").gameObject.SetActive(true);
			}
			else if(Info.Grade == 4)
			{
				transform.FindChild("Stars/star05").gameObject.SetActive(true);
				transform.FindChild("Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Stars/star02").gameObject.SetActive(true);
			}
			else if(Info.Grade == 5)
			{
				transform.FindChild("Stars/star05").gameObject.SetActive(true);
				transform.FindChild("Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Stars/star01").gameObject.SetActive(true);
			}
			else if(Info.Grade == 6)
			{
				transform.FindChild("Stars/star05").gameObject.SetActive(true);
				transform.FindChild("Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Stars/star06").gameObject.SetActive(true);
			}
		}
	}
}
