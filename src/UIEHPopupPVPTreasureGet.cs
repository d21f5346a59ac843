using UnityEngine;

/// <summary>
/// PVP treasure box reward popup: lists the items the box gave.
/// </summary>
public class UIEHPopupPVPTreasureGet : UIEventHandler
{
	protected override void Awake()
	{
		base.Awake();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
	}

	public override void Close()
	{
	}

	public void SetItemList(ItemDataParsor ItemList)
	{
		string Items = string.Empty;
		for (int i = 0; i < ItemList.GetTotalCount(); i++)
		{
			if (i > 0)
			{
				Items += "\n";
			}
			// Gold, water and hearts carry no name: they are named by type from the mission table's
			// display names, as the mission reward list names them, with the amount gained.
			ItemDataParsor.ItemData Item = ItemList.GetItemInfo(i);
			if (Item.Type == CommonDefine.ItemTypeDef.GOLD || Item.Type == CommonDefine.ItemTypeDef.WATER || Item.Type == CommonDefine.ItemTypeDef.HEART)
			{
				string NameKey1 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameMainKey(Item.Type, -1);
				string NameKey2 = ObjectManagerScript.MissionTableScript.GetMissionDisplayItemLocalNumNameSubKey(Item.Type, -1);
				Items += LocalizationTable.GetLocalizationText(int.Parse(NameKey1), int.Parse(NameKey2)) + " x" + Item.Parameter01.ToString();
			}
			else
			{
				Items += Item.Name;
			}
		}
		transform.FindChild("Base/Label_Item").GetComponent<UILabel>().text = Items;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}
}
