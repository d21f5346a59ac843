/*
 * Shows one reward slot of a mission as an icon, and shows a name-and-description tooltip while
 * the slot is pressed. SetItemInfo asks the mission table for the slot's reward type and item
 * index and keeps both. It then shows one of three icon holders: weapon for type 3, equipment for
 * type 4, and a generic item icon otherwise. On_Press turns the kept type and index into
 * localization keys for the tooltip, and On_Release hides it.
 */
using UnityEngine;

public class UIMissionReward : UIScrollItem
{
	private int m_Index = 0;
	private int m_ItemType = 0;
	private int m_ItemIndex = 0;

	/////////////////////////////////////////////////////////////////////////////////
	// private
	/////////////////////////////////////////////////////////////////////////////////


	/////////////////////////////////////////////////////////////////////////////////
	// public
	/////////////////////////////////////////////////////////////////////////////////


	/////////////////////////////////////////////////////////////////////////////////
	// base
	/////////////////////////////////////////////////////////////////////////////////
	public void Awake()
	{
		base.Awake();
	}

	void Start()
	{
	}

	void Update()
	{
		base.Update();
	}
	/////////////////////////////////////////////////////////////////////////////////
	// End Function
	/////////////////////////////////////////////////////////////////////////////////
	

	public override void Initialize()
	{
		// Resets the slot index, so GetIndex reads 0 until SetItemInfo runs.
		base.Initialize();
		m_Index = 0;
	}

	public int GetIndex()
	{
		return m_Index;
	}


	public void SetItemInfo(int Index, int MissionDetailNum)
	{
		// Index is the reward slot within the mission, and it is passed with MissionDetailNum to
		// both table lookups.
		m_Index = Index;

		MissionTable.MissionRewardInfo Info = new MissionTable.MissionRewardInfo();
		int TempItemType  = ObjectManagerScript.MissionTableScript.GetMissionRewardItemTypeByMissionNum( MissionDetailNum, Index );
		int TempItemIndex = ObjectManagerScript.MissionTableScript.GetMissionRewardItemIndexByMissionNum( MissionDetailNum, Index );

		m_ItemType  = TempItemType;
		m_ItemIndex = TempItemIndex;

		// All three holders are hidden first, so only the one chosen below is visible.
		transform.FindChild("Button/item_icon").gameObject.SetActive(false);
		transform.FindChild("Button/gun_icon").gameObject.SetActive(false);
		transform.FindChild("Button/Equip_icon").gameObject.SetActive(false);
		
		if(TempItemType == 3)
		{
			// Type 3 treats the item index as a weapon ID, and the weapon info must exist for its
			// spriteName to be read.
			WeaponList.WeaponInfo WeaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID((EWeaponName)TempItemIndex);
			transform.FindChild("Button/gun_icon").gameObject.SetActive(true);
			transform.FindChild("Button/gun_icon/icon").GetComponent<UISprite>().spriteName = WeaponInfo.spriteName;

			transform.FindChild("Button/gun_icon/icon").GetComponent<UISprite>().MakePixelPerfect();
		}
		else if(TempItemType == 4)
		{
			// Type 4 treats the item index as an equipment ID in the equipment table.
			transform.FindChild("Button/Equip_icon").gameObject.SetActive(true);
			transform.FindChild("Button/Equip_icon/icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(TempItemIndex).spriteName;

			transform.FindChild("Button/Equip_icon/icon").GetComponent<UISprite>().MakePixelPerfect();
		}
		else
		{
			// Other types show a sprite chosen by reward type alone, and the item index is not
			// used here.
			transform.FindChild("Button/item_icon").gameObject.SetActive(true);
			transform.FindChild("Button/item_icon/icon").GetComponent<UISprite>().spriteName
				 = ObjectManagerScript.MissionTableScript.GetMissionRewarDetailInfoSpriteNameByType(TempItemType);
		}


	}
	
	void On_Press()
	{
		string title = null;
		string content = null;

		// Weapons and equipment are keyed by type and item index. Every other type uses -1 as the
		// index, which gives one text per type. The table returns the keys as strings, and
		// int.Parse turns them into the two localization numbers; it throws on non-numeric text.
		if(m_ItemType == 3 
		   || m_ItemType == 4)
		{
			string TempNameKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameMainKey(m_ItemType, m_ItemIndex);
			string TempNameKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameSubKey( m_ItemType, m_ItemIndex);
			title = LocalizationTable.GetLocalizationText(int.Parse(TempNameKey1), int.Parse(TempNameKey2));			
			
			string TempInfoKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumMainKey(m_ItemType, m_ItemIndex);
			string TempInfoKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumSubKey( m_ItemType, m_ItemIndex);
			content = LocalizationTable.GetLocalizationText(int.Parse(TempInfoKey1), int.Parse(TempInfoKey2));	
		}
		else
		{
			string TempNameKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameMainKey(m_ItemType, -1);
			string TempNameKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameSubKey( m_ItemType, -1);
			title = LocalizationTable.GetLocalizationText(int.Parse(TempNameKey1), int.Parse(TempNameKey2));			
			
			string TempInfoKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumMainKey(m_ItemType, -1);
			string TempInfoKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumSubKey( m_ItemType, -1);
			content = LocalizationTable.GetLocalizationText(int.Parse(TempInfoKey1), int.Parse(TempInfoKey2));	
		}

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.ShowRewardItemInfoToolTip(true, title, content);
	}

	void On_Release()
	{
		// Hides the tooltip and clears its title and content.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.ShowRewardItemInfoToolTip(	false, 
		                                                                                                                    string.Empty, 
																														string.Empty);
	}
}
