/*
 * Displays one survival-mode reward icon and shows or hides its tooltip while it is pressed.
 * SetItemInfo reads the reward's type and item index for a round from the mission table and keeps
 * both in fields. On_Press uses those fields to build the tooltip text and On_Release hides it, so
 * SetItemInfo must run first.
 */
using System;
using UnityEngine;

public class UISurvivalReward : UIScrollItem {
	int m_Index = 0;
	int m_ItemType = 0;
	int m_ItemIndex = 0;

	public void Awake() {
		base.Awake();
	}

	void Start() { }

	void Update() {
		base.Update();
	}

	public override void Initialize() {
		base.Initialize();
		// Resetting m_Index makes GetIndex report 0 until the row is bound again.
		m_Index = 0;
	}

	public int GetIndex() {
		return m_Index;
	}

	public void SetItemInfo(int Index, int RoundNum) {

		m_Index = Index;

		MissionTable.SurvivalRewardInfo temp_info = new MissionTable.SurvivalRewardInfo();
		// Both lookups take the round number first and the row index second.
		int item_type = ObjectManagerScript.MissionTableScript.GetSurvivalRewardItemTypeByRoundNum(RoundNum, Index);
		int item_index = ObjectManagerScript.MissionTableScript.GetSurvivalRewardItemIndexByRoundNum(RoundNum, Index);

		m_ItemType = item_type;
		m_ItemIndex = item_index;

		// All three icon groups are hidden, then exactly one is shown: gun image, equipment, or a
		// generic item sprite chosen by type.
		transform.FindChild("Button/item_icon").gameObject.SetActive(false);
		transform.FindChild("Button/gun_icon").gameObject.SetActive(false);
		transform.FindChild("Button/Equip_icon").gameObject.SetActive(false);

		if(item_type == (int)EMassionRewardItemType.eMI_GunImage) {
			// For gun rewards the item index is cast to EWeaponName and the weapon table supplies
			// the sprite.
			WeaponList.WeaponInfo temp_GunInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID((EWeaponName)item_index);
			transform.FindChild("Button/gun_icon").gameObject.SetActive(true);
			transform.FindChild("Button/gun_icon/icon").GetComponent<UISprite>().spriteName = temp_GunInfo.spriteName;
			transform.FindChild("Button/gun_icon/icon").GetComponent<UISprite>().MakePixelPerfect();
		}
		else if(item_type == (int)EMassionRewardItemType.eMI_Equipment) {
			// The equipment's sprite is looked up in the equipment table by item_index.
			transform.FindChild("Button/Equip_icon").gameObject.SetActive(true);
			transform.FindChild("Button/Equip_icon/icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(item_index).spriteName;
			transform.FindChild("Button/Equip_icon/icon").GetComponent<UISprite>().MakePixelPerfect();
		}
		else {
			// Every other reward type is drawn from a sprite name keyed only by its type.
			transform.FindChild("Button/item_icon").gameObject.SetActive(true);
			transform.FindChild("Button/item_icon/icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.MissionTableScript.GetMissionRewarDetailInfoSpriteNameByType(item_type);
		}
	}

	void On_Press() {

		string TempName = null;
		string TempDetail = null;

		// Gun and equipment rewards resolve their text by type and item index; every other type
		// passes -1, so its text depends on type alone.
		if(m_ItemType == (int)EMassionRewardItemType.eMI_GunImage ||
			m_ItemType == (int)EMassionRewardItemType.eMI_Equipment) {

			string TooltipNameMainNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameMainKey(m_ItemType, m_ItemIndex);
			string TooltipNameSubNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameSubKey(m_ItemType, m_ItemIndex);
			// The table returns localization keys as strings; int.Parse throws FormatException if
			// one is not numeric.
			TempName = LocalizationTable.GetLocalizationText(int.Parse(TooltipNameMainNum), int.Parse(TooltipNameSubNum));

			string TooltipMainNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumMainKey(m_ItemType, m_ItemIndex);
			string TooltipSubNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumSubKey(m_ItemType, m_ItemIndex);
			TempDetail = LocalizationTable.GetLocalizationText(int.Parse(TooltipMainNum), int.Parse(TooltipSubNum));
		}
		else {
			string TooltipNameMainNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameMainKey(m_ItemType, -1);
			string TooltipNameSubNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameSubKey(m_ItemType, -1);
			TempName = LocalizationTable.GetLocalizationText(int.Parse(TooltipNameMainNum), int.Parse(TooltipNameSubNum));


			string TooltipMainNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumMainKey(m_ItemType, -1);
			string TooltipSubNum = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumSubKey(m_ItemType, -1);
			TempDetail = LocalizationTable.GetLocalizationText(int.Parse(TooltipMainNum), int.Parse(TooltipSubNum));
		}

		// The tooltip stays up for as long as the press lasts; On_Release hides it with empty
		// text.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.ShowRewardItemInfoToolTip(true, TempName, TempDetail);
	}

	void On_Release() {
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.ShowRewardItemInfoToolTip(false, string.Empty, string.Empty);
	}
}
