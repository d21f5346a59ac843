/*
 * One reward slot in a dungeon reward list. SetItemInfo reads the slot's type, item index and
 * amount from the mission table by dungeon number and slot index, then shows a weapon, equipment
 * or generic icon and the amount. Pressing the slot shows a tooltip with a localized name and
 * description, and releasing it hides the tooltip. The type and item index saved by SetItemInfo
 * are what On_Press uses for its lookups.
 */
using UnityEngine;

public class UIDungeonReward : UIScrollItem {

	int m_Index;
	
	int m_ItemType;
	int m_ItemIndex;
	int m_Amount;
	
	
	public void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
				
		base.Update();
	}
	
	public override void Initialize()
	{
		base.Initialize();
		
		m_Index = 0;
	}
	
	public int GetIndex()
	{
		return m_Index;
	}
	
	public void SetItemInfo(int Index, int DungeonNo)
	{
		m_Index = Index;
		
		int ItemType = ObjectManagerScript.MissionTableScript.GetHostRewardItemTypeByHostNum(DungeonNo, Index);
		int ItemIndex = ObjectManagerScript.MissionTableScript.GetHostRewardItemIndexByHostNum(DungeonNo, Index);
		int Amount = ObjectManagerScript.MissionTableScript.GetHostRewardItemAmountByHostNum(DungeonNo, Index);
		
		m_ItemType = ItemType;
		m_ItemIndex = ItemIndex;
		m_Amount = Amount;
		
		// All icons are hidden and the amount is cleared first, so a reused slot never keeps the
		// last reward's icon or number.
		this.transform.FindChild("Button/item_icon").gameObject.SetActive(false);
		this.transform.FindChild("Button/gun_icon").gameObject.SetActive(false);
		this.transform.FindChild("Button/Equip_icon").gameObject.SetActive(false);
		this.transform.FindChild("Button/number/Label_Number").GetComponent<UILabel>().text = string.Empty;
		
		//Weapon
		if(ItemType == 3)
		{
			// Type 3 is read as a weapon: the item index is cast to a weapon name to find its
			// sprite.
			WeaponList.WeaponInfo CurrWeaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID((EWeaponName)ItemIndex);
			this.transform.FindChild("Button/gun_icon").gameObject.SetActive(true);
			
			this.transform.FindChild("Button/gun_icon/icon").GetComponent<UISprite>().spriteName = CurrWeaponInfo.spriteName;
			this.transform.FindChild("Button/gun_icon/icon").GetComponent<UISprite>().MakePixelPerfect();
		}
		else if(ItemType == 4)
		{
			// Type 4 reads its sprite from the equipment table using ItemIndex as the equipment ID.
			this.transform.FindChild("Button/Equip_icon").gameObject.SetActive(true);
			
			this.transform.FindChild("Button/Equip_icon/icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(ItemIndex).spriteName;
			this.transform.FindChild("Button/Equip_icon/icon").GetComponent<UISprite>().MakePixelPerfect();
			
		}
		else
		{
			this.transform.FindChild("Button/item_icon").gameObject.SetActive(true);
			// Any other type takes a generic sprite chosen by the type alone.
			this.transform.FindChild("Button/item_icon/icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.MissionTableScript.GetMissionRewarDetailInfoSpriteNameByType(ItemType);
		}
		
		// Amounts of zero or less leave the label blank, so 5 shows "5" and 0 shows nothing.
		if(Amount > 0)
		{
			this.transform.FindChild("Button/number/Label_Number").GetComponent<UILabel>().text = Amount.ToString();
		}
	}
	
	void On_Press()
	{
		string NameToolTipInfo = null;
		string InfoToolTipInfo = null;
		
		//Weapon OR Equipment
		if(m_ItemType == 3 || m_ItemType == 4)
		{
			string MainKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameMainKey(m_ItemType, m_ItemIndex);
			string SubKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameSubKey(m_ItemType, m_ItemIndex);
			// The table gives its keys as strings, and int.Parse throws FormatException on any
			// that are not numbers.
			NameToolTipInfo = LocalizationTable.GetLocalizationText(int.Parse(MainKey1), int.Parse(SubKey1));
			
			string MainKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumMainKey(m_ItemType, m_ItemIndex);
			string SubKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumSubKey(m_ItemType, m_ItemIndex);
			InfoToolTipInfo = LocalizationTable.GetLocalizationText(int.Parse(MainKey2), int.Parse(SubKey2));
		}
		else
		{
			string MainKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameMainKey(m_ItemType, -1);
			string SubKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameSubKey(m_ItemType, -1);
			NameToolTipInfo = LocalizationTable.GetLocalizationText(int.Parse(MainKey1), int.Parse(SubKey1));
			
			string MainKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumMainKey(m_ItemType, -1);
			string SubKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumSubKey(m_ItemType, -1);
			InfoToolTipInfo = LocalizationTable.GetLocalizationText(int.Parse(MainKey2), int.Parse(SubKey2));
		}

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.ShowRewardItemInfoToolTip(true, NameToolTipInfo, InfoToolTipInfo);
	}
	
	
	void On_Release()
	{
		// Empty strings are passed along with false to hide the tooltip.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.ShowRewardItemInfoToolTip(false, string.Empty, string.Empty);
	}

}
