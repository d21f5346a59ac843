/*
 * Shows one gun tile in the gun book. SetWeaponItemInfo clears the selection highlight and looks
 * up the weapon's info by ID. It then fills the name label and icon, lights one star per grade
 * from 1 to 6, and sets the owned, formerly owned and new markers from the player's weapon list.
 * RefreshInfo repeats only the ownership part, using the stored weapon ID, so SetWeaponItemInfo
 * must run first. m_Have and m_Had cache the last ownership result for IsHave and IsHad, and
 * Select and UnSelect toggle the "Select" child.
 */
using UnityEngine;
using static CommonDefine;

public class UIGunBookGun : BaseBehaviour
{
	/// <summary>
	/// Weapon ID from the last SetWeaponItemInfo call; RefreshInfo reads it back to query ownership
	/// again.
	/// </summary>
	private EWeaponName m_WeaponSN;
	private bool		m_Have;
	/// <summary>
	/// Written only in the not-owned branches; while the gun is owned, it keeps whatever the last
	/// not-owned check left, or false if there was none.
	/// </summary>
	private bool		m_Had;
	
	public new void Awake()
	{
		base.Awake();
	}

	public override void Initialize()
	{
	}
	
	public EWeaponName GetWeaponSN()
	{
		return m_WeaponSN;
	}
	
	public void SetWeaponItemInfo(EWeaponName WeaponSN)
	{
		// Clears the highlight first, so a tile reused for another weapon never keeps an earlier
		// selection.
		UnSelect();
		m_WeaponSN = WeaponSN;

		WeaponList.WeaponInfo _info = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(m_WeaponSN);
		// The name comes from localization table 10001, keyed by the weapon ID cast to int.
		transform.FindChild("Guns/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)_info.WeaponID);
		// The icon child is found by its fixed path name; the sprite name comes from the weapon
		// info, and MakePixelPerfect resizes the sprite to its native size.
		transform.FindChild("Guns/Sprite (HK 416)").GetComponent<UISprite>().spriteName = _info.spriteName;
		transform.FindChild("Guns/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
		// All six stars are hidden first, then the grade branch turns on the first Grade stars;
		// for example, grade 3 shows star01 to star03, and a grade outside 1 to 6 leaves all six
		// hidden.
		transform.FindChild("Stars/star01").gameObject.SetActive(false);
		transform.FindChild("Stars/star02").gameObject.SetActive(false);
		transform.FindChild("Stars/star03").gameObject.SetActive(false);
		transform.FindChild("Stars/star04").gameObject.SetActive(false);
		transform.FindChild("Stars/star05").gameObject.SetActive(false);
		transform.FindChild("Stars/star06").gameObject.SetActive(false);
		if ( _info.Grade == 1 )
		{
			transform.FindChild("Stars/star01").gameObject.SetActive(true);
		}
		else if ( _info.Grade == 2 )
		{
			transform.FindChild("Stars/star01").gameObject.SetActive(true);
			transform.FindChild("Stars/star02").gameObject.SetActive(true);
		}
		else if ( _info.Grade == 3 )
		{
			transform.FindChild("Stars/star01").gameObject.SetActive(true);
			transform.FindChild("Stars/star02").gameObject.SetActive(true);
			transform.FindChild("Stars/star03").gameObject.SetActive(true);
		}
		else if ( _info.Grade == 4 )
		{
			transform.FindChild("Stars/star01").gameObject.SetActive(true);
			transform.FindChild("Stars/star02").gameObject.SetActive(true);
			transform.FindChild("Stars/star03").gameObject.SetActive(true);
			transform.FindChild("Stars/star04").gameObject.SetActive(true);
		}
		else if ( _info.Grade == 5 )
		{
			transform.FindChild("Stars/star01").gameObject.SetActive(true);
			transform.FindChild("Stars/star02").gameObject.SetActive(true);
			transform.FindChild("Stars/star03").gameObject.SetActive(true);
			transform.FindChild("Stars/star04").gameObject.SetActive(true);
			transform.FindChild("Stars/star05").gameObject.SetActive(true);
		}
		else if ( _info.Grade == 6 )
		{
			transform.FindChild("Stars/star01").gameObject.SetActive(true);
			transform.FindChild("Stars/star02").gameObject.SetActive(true);
			transform.FindChild("Stars/star03").gameObject.SetActive(true);
			transform.FindChild("Stars/star04").gameObject.SetActive(true);
			transform.FindChild("Stars/star05").gameObject.SetActive(true);
			transform.FindChild("Stars/star06").gameObject.SetActive(true);
		}
		// New_Icon starts hidden, and only the owned branch below can show it again.
		transform.FindChild("New_Icon").gameObject.SetActive(false);

		// Three states: owned shows Guns_Have with Base_Got and Label_Got, plus New_Icon when
		// NewCheckBySN is true; formerly owned is described below; never owned hides Guns_Have.
		if ( DataManager.Instance().m_MyWeaponList.IsMyWeaponList(_info.WeaponID) )
		{
			m_Have = true;
			transform.FindChild("Guns_Have").gameObject.SetActive(true);
			transform.FindChild("Guns_Have/Base_Got").gameObject.SetActive(true);
			transform.FindChild("Guns_Have/Label_Got").gameObject.SetActive(true);
			if (DataManager.Instance().m_MyWeaponList.NewCheckBySN(_info.WeaponID))
			{
				transform.FindChild("New_Icon").gameObject.SetActive(true);
			}
			else
			{
				transform.FindChild("New_Icon").gameObject.SetActive(false);
			}
		}
		else
		{
			m_Have = false;
			// A formerly owned gun shows Guns_Have with its Base_Got and Label_Got children
			// hidden. The owned branch turns those children back on.
			if (DataManager.Instance().m_MyWeaponList.IsMyHadWeaponList(_info.WeaponID ) )
			{
				transform.FindChild("Guns_Have").gameObject.SetActive(true);
				transform.FindChild("Guns_Have/Base_Got").gameObject.SetActive(false);
				transform.FindChild("Guns_Have/Label_Got").gameObject.SetActive(false);
				m_Had = true;
				transform.FindChild("New_Icon").gameObject.SetActive(false);
			}
			else
			{
				// Deactivating Guns_Have also hides its Base_Got and Label_Got children, so their
				// own active flags don't matter in this state.
				transform.FindChild("Guns_Have").gameObject.SetActive(false);
				m_Had = false;
			}
		}
	}
	
	/// <summary>
	/// Re-runs only the ownership markers for the stored weapon; name, icon and stars stay as they
	/// are, and in the never-owned case New_Icon is not touched.
	/// </summary>
	public void RefreshInfo()
	{
		WeaponList.WeaponInfo _info = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(m_WeaponSN);
		if ( DataManager.Instance().m_MyWeaponList.IsMyWeaponList(_info.WeaponID) )
		{
			m_Have = true;
			transform.FindChild("Guns_Have").gameObject.SetActive(true);
			transform.FindChild("Guns_Have/Base_Got").gameObject.SetActive(true);
			transform.FindChild("Guns_Have/Label_Got").gameObject.SetActive(true);
			if (DataManager.Instance().m_MyWeaponList.NewCheckBySN(_info.WeaponID))
			{
				transform.FindChild("New_Icon").gameObject.SetActive(true);
			}
			else
			{
				transform.FindChild("New_Icon").gameObject.SetActive(false);
			}
		}
		else
		{
			m_Have = false;
			if (DataManager.Instance().m_MyWeaponList.IsMyHadWeaponList(_info.WeaponID ) )
			{
				transform.FindChild("Guns_Have").gameObject.SetActive(true);
				transform.FindChild("Guns_Have/Base_Got").gameObject.SetActive(false);
				transform.FindChild("Guns_Have/Label_Got").gameObject.SetActive(false);
				m_Had = true;
				transform.FindChild("New_Icon").gameObject.SetActive(false);
			}
			else
			{
				transform.FindChild("Guns_Have").gameObject.SetActive(false);
				m_Had = false;
			}
		}
	}
	
	/// <summary>
	/// Touches only this tile's Select child; other tiles keep their highlight until UnSelect is
	/// called on them.
	/// </summary>
	public void Select()
	{
		transform.FindChild("Select").gameObject.SetActive(true);
	}
	
	public void UnSelect()
	{
		transform.FindChild("Select").gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns the result of the last SetWeaponItemInfo or RefreshInfo, not a live query of the
	/// weapon list.
	/// </summary>
	public bool IsHave()
	{
		return m_Have;
	}
	
	public bool IsHad()
	{
		return m_Had;
	}
}
