/*
 * Shows the weapon equipped in one slot of the current character, or an empty-slot label, and
 * forwards a tap to the gun-equip popup. SetSlotGunInfo draws the whole row and records in m_Empty
 * and m_WeaponIndex what it drew. RefreshEquipWeaponInfo compares those two fields with the
 * current data. It redraws only when the slot went from empty to filled, from filled to empty, or
 * to a different weapon index. m_SlotIndex, set by SetSlotGunInfo, is also the slot passed to
 * EquipGun.
 */
using System;
using UnityEngine;

public class UISlotWeapon : UIScrollItem {
	int m_SlotIndex = 0;
	int m_WeaponIndex = 0;
	int m_Index = 0;
	UISlotWeaponList m_ItemList = null;
	/// <summary>
	/// m_Empty and m_WeaponIndex describe the last drawn state and are read by
	/// RefreshEquipWeaponInfo to decide whether to redraw.
	/// </summary>
	bool m_Empty = false;

	bool m_OnRelease = false;
	Vector3 m_MousePos = new Vector3();

	void Start() { }

	void Update() {
		base.Update();
	}

	public void SetItemList(UISlotWeaponList ItemList, int index) {
		m_ItemList = ItemList;
		m_Index = index;
	}

	public void SetSlotGunInfo(int SlotIndex) {

		m_SlotIndex = SlotIndex;

		// Slots are zero-based but shown one-based: SlotIndex 0 is labelled with 1.
		transform.FindChild("Gun_Number").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25050, 0, new string[] { (SlotIndex + 1).ToString() });

		// All six stars are cleared before the lookup, so an empty slot or a weapon with no table
		// entry shows none.
		transform.Find("Stars/star01").gameObject.SetActive(false);
		transform.Find("Stars/star02").gameObject.SetActive(false);
		transform.Find("Stars/star03").gameObject.SetActive(false);
		transform.Find("Stars/star04").gameObject.SetActive(false);
		transform.Find("Stars/star05").gameObject.SetActive(false);
		transform.Find("Stars/star06").gameObject.SetActive(false);

		MyWeaponList.MYWeaponInfo gun_info = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), SlotIndex);
		if(gun_info != null) {

			m_Empty = false;
			m_WeaponIndex = gun_info.WeaponIndex;

			transform.FindChild("Label_Empty").gameObject.SetActive(false);
			transform.FindChild("Weapon01_skill").gameObject.SetActive(true);
			transform.FindChild("Gun").gameObject.SetActive(true);

			WeaponList.WeaponInfo info = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(gun_info.WeaponSN);
			if(info != null) {

				// The UI damage value is rounded half away from zero before truncating to int, so
				// 12.5 shows 13 and 12.4 shows 12.
				int damage = (int)(Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(gun_info.WeaponSN, gun_info.GetWeaponLv(), gun_info.Category, gun_info.transcendLv, gun_info.transcendValue), MidpointRounding.AwayFromZero));

				// All four category labels are hidden first. Shotgun then uses LabelQuality01,
				// Rifle 02, Smg 03 and Sniper 04, and any other category leaves all four hidden.
				transform.Find("Gun/LabelQuality01").gameObject.SetActive(false);
				transform.Find("Gun/LabelQuality02").gameObject.SetActive(false);
				transform.Find("Gun/LabelQuality03").gameObject.SetActive(false);
				transform.Find("Gun/LabelQuality04").gameObject.SetActive(false);

				if(info.Category == (int)EWeaponCategory.eCategory_Rifle) {
					transform.FindChild("Gun/LabelQuality02").gameObject.SetActive(true);
					transform.FindChild("Gun/LabelQuality02/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)ELocalizationNumber.eNumber_GunName, (int)info.WeaponID);
				}
				else if(info.Category == (int)EWeaponCategory.eCategory_Shotgun) {
					transform.FindChild("Gun/LabelQuality01").gameObject.SetActive(true);
					transform.FindChild("Gun/LabelQuality01/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)ELocalizationNumber.eNumber_GunName, (int)info.WeaponID);
				}
				else if(info.Category == (int)EWeaponCategory.eCategory_Smg) {
					transform.FindChild("Gun/LabelQuality03").gameObject.SetActive(true);
					transform.FindChild("Gun/LabelQuality03/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)ELocalizationNumber.eNumber_GunName, (int)info.WeaponID);
				}
				else if(info.Category == (int)EWeaponCategory.eCategory_Sniper) {
					transform.FindChild("Gun/LabelQuality04").gameObject.SetActive(true);
					transform.FindChild("Gun/LabelQuality04/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)ELocalizationNumber.eNumber_GunName, (int)info.WeaponID);
				}

				// Label_Limit reads "+ 3" for transcend level 3 and is blanked at level 0 or
				// below, so a re-bound row loses its old value.
				transform.Find("Gun/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + gun_info.GetWeaponLv().ToString();
				transform.Find("Gun/Label_Damage").gameObject.GetComponent<UILabel>().text = damage.ToString();

				int temp_TranscendLv = gun_info.GetWeaponTranscendLv();
				if(temp_TranscendLv > 0)
					transform.Find("Gun/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + temp_TranscendLv.ToString();
				else
					transform.Find("Gun/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;

				// Each ability slot up to eAbilityMax is made visible. A positive ability shows
				// its icon from the ability table and hides the lock. 0 hides both the icon and
				// the lock, and E_Lock hides the icon and shows the lock.
				for(int i=0; i<(int)EWeaponConstant.eAbilityMax; i++) {
					transform.Find("Weapon01_skill/Skill_0" + (i + 1).ToString()).gameObject.SetActive(true);
					if((int)gun_info.Ability[i] > 0) {
						string AbilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(gun_info.Ability[i]);
						GunAbilityTable.AbilityDesc temp_desc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)gun_info.Ability[i]);

						transform.Find("Weapon01_skill/Skill_0" + (i+1).ToString() + "/skill").gameObject.SetActive(true);
						transform.Find("Weapon01_skill/Skill_0" + (i+1).ToString() + "/skill").GetComponent<UISprite>().spriteName = temp_desc.spriteName;

						transform.Find("Weapon01_skill/Skill_0" + (i+1).ToString() + "/SkillLock").gameObject.SetActive(false);
					}
					else {
						transform.Find("Weapon01_skill/Skill_0" + (i+1).ToString() + "/skill").gameObject.SetActive(false);

						if(gun_info.Ability[i] == 0) {
							transform.Find("Weapon01_skill/Skill_0" + (i+1).ToString() + "/SkillLock").gameObject.SetActive(false);
						}
						else if(gun_info.Ability[i] == EWeaponAbility.E_Lock) {
							transform.Find("Weapon01_skill/Skill_0" + (i+1).ToString() + "/SkillLock").gameObject.SetActive(true);
						}
					}
				}

				// One shared sprite node shows every weapon; its sprite name is swapped and
				// resized to the image's native size.
				transform.Find("Gun/Weapons/Sprite (HK 416)").gameObject.SetActive(true);
				transform.Find("Gun/Weapons/Sprite (HK 416)").GetComponent<UISprite>().spriteName = info.spriteName;
				transform.Find("Gun/Weapons/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();

				// Grades 1 to 6 light that many stars; other grades leave them all hidden.
				if(info.Grade == 1) transform.FindChild("Stars/star01").gameObject.SetActive(true);
				else if(info.Grade == 2) {
					transform.FindChild("Stars/star01").gameObject.SetActive(true);
					transform.FindChild("Stars/star02").gameObject.SetActive(true);
				}
				else if(info.Grade == 3) {
					transform.FindChild("Stars/star01").gameObject.SetActive(true);
					transform.FindChild("Stars/star02").gameObject.SetActive(true);
					transform.FindChild("Stars/star03").gameObject.SetActive(true);
				}
				else if(info.Grade == 4) {
					transform.FindChild("Stars/star01").gameObject.SetActive(true);
					transform.FindChild("Stars/star02").gameObject.SetActive(true);
					transform.FindChild("Stars/star03").gameObject.SetActive(true);
					transform.FindChild("Stars/star04").gameObject.SetActive(true);
				}
				else if(info.Grade == 5) {
					transform.FindChild("Stars/star01").gameObject.SetActive(true);
					transform.FindChild("Stars/star02").gameObject.SetActive(true);
					transform.FindChild("Stars/star03").gameObject.SetActive(true);
					transform.FindChild("Stars/star04").gameObject.SetActive(true);
					transform.FindChild("Stars/star05").gameObject.SetActive(true);
				}
				else if(info.Grade == 6) {
					transform.FindChild("Stars/star01").gameObject.SetActive(true);
					transform.FindChild("Stars/star02").gameObject.SetActive(true);
					transform.FindChild("Stars/star03").gameObject.SetActive(true);
					transform.FindChild("Stars/star04").gameObject.SetActive(true);
					transform.FindChild("Stars/star05").gameObject.SetActive(true);
					transform.FindChild("Stars/star06").gameObject.SetActive(true);
				}
			}
		}
		else {
			// "Weapon01_skill" is hidden here and re-enabled in the filled branch above.
			m_Empty = true;
			m_WeaponIndex = 0;
			transform.FindChild("Weapon01_skill").gameObject.SetActive(false);
			transform.FindChild("Label_Empty").gameObject.SetActive(true);
			transform.FindChild("Gun").gameObject.SetActive(false);
		}
	}

	void On_Select() {

		// Plays the click sound, then asks the gun-equip popup to equip into this row's slot.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunEquip.GetComponent<UIEHPopupGunEquip>().EquipGun(m_SlotIndex);
	}

	public void RefreshEquipWeaponInfo() {

		// Only emptiness and the weapon index are compared, so a level or transcend change on the
		// same weapon index does not trigger a redraw.
		MyWeaponList.MYWeaponInfo gun_info = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), m_SlotIndex);
		if(gun_info != null) {
			// Filled now: redraws if the row was drawn empty or for another weapon.
			if(m_Empty == true || m_WeaponIndex != gun_info.WeaponIndex) {
				SetSlotGunInfo(m_SlotIndex);
			}
		}
		else {
			// Empty now: redraws only if the row still shows a weapon.
			if(m_Empty == false) {
				SetSlotGunInfo(m_SlotIndex);
			}
		}
	}
}
