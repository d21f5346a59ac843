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
			Items += ItemList.GetItemInfo(i).Name;
		}
		transform.FindChild("Base/Label_Item").GetComponent<UILabel>().text = Items;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}
}
