/*
 * Shows a package product's price and up to three of its items, then confirms or cancels the
 * purchase. SetProductCode has to be called before Open, because Open reads the stored code to
 * fill the price button and the item slots. On_Yes looks the product up again, stops if the weapon
 * boxes would overflow the weapon inventory or the price check fails, and otherwise closes the
 * popup and runs the delegate given to SetDelegate. On_No and On_Close only close the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEHPopupBuyPackage : UIEventHandler
{
	public delegate void delegateResult();

	/// <summary>
	/// Runs only after On_Yes has passed both the inventory check and the price check.
	/// </summary>
	private delegateResult okResult;
	private delegateResult cancelResult;

	/// <summary>
	/// Read by both SetItemInfo and On_Yes, so the display and the purchase always refer to the
	/// same product.
	/// </summary>
	private int m_ProductCode;
	/// <summary>
	/// One list reused on every open; SetItemInfo clears it before the package details are added.
	/// </summary>
	private List<ProductTable.PackageItemInfo> ItemList = new List<ProductTable.PackageItemInfo>();

	protected override void Awake()
	{
		base.Awake();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
		SetItemInfo();
	}

	public override void Close()
	{
	}

	/// <summary>
	/// Only stores the code; nothing on screen changes until Open calls SetItemInfo.
	/// </summary>
	public void SetProductCode(int ProductCode)
	{
		m_ProductCode = ProductCode;
	}

	/// <summary>
	/// If no product matches the code, the whole body is skipped and the popup keeps whatever an
	/// earlier open showed.
	/// </summary>
	public void SetItemInfo()
	{
		ProductList.ProductInfo productInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (productInfo != null)
		{
			// A price type other than GOLD or WATER leaves both currency icons as they were.
			if (productInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
			{
				transform.FindChild("Button_LevelUp/Cash").gameObject.SetActive(false);
				transform.FindChild("Button_LevelUp/Gold").gameObject.SetActive(true);
			}
			else if (productInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
			{
				transform.FindChild("Button_LevelUp/Cash").gameObject.SetActive(true);
				transform.FindChild("Button_LevelUp/Gold").gameObject.SetActive(false);
			}

			ItemList.Clear();
			transform.FindChild("Button_LevelUp/Label_Price").GetComponent<UILabel>().text = productInfo.Price.ToString();

			ObjectManagerScript.ProductTableScript.GetPackageItemDetailList(productInfo.ItemDetailType, ItemList);

			// All three slots are hidden first so a smaller package does not show items left from
			// the last open. One item goes in the middle slot, two fill Item01 and Item02, and a
			// count of 0 or more than 3 leaves every slot hidden.
			transform.FindChild("Base/Item01").gameObject.SetActive(false);
			transform.FindChild("Base/Item02").gameObject.SetActive(false);
			transform.FindChild("Base/Item03").gameObject.SetActive(false);

			if (ItemList.Count == 1)
			{
				SetDetailInfo(transform.FindChild("Base/Item02").gameObject, ItemList[0]);
			}
			else if (ItemList.Count == 2)
			{
				SetDetailInfo(transform.FindChild("Base/Item01").gameObject, ItemList[0]);
				SetDetailInfo(transform.FindChild("Base/Item02").gameObject, ItemList[1]);
			}
			else if (ItemList.Count == 3)
			{
				SetDetailInfo(transform.FindChild("Base/Item01").gameObject, ItemList[0]);
				SetDetailInfo(transform.FindChild("Base/Item02").gameObject, ItemList[1]);
				SetDetailInfo(transform.FindChild("Base/Item03").gameObject, ItemList[2]);
			}
		}
	}

	/// <summary>
	/// Picks the icon and content label by item type. For an unmatched type, or an in-game item
	/// with no product found, the icon name stays empty and the content label is not updated, but
	/// the count label is still set.
	/// </summary>
	void SetDetailInfo(GameObject obj, ProductTable.PackageItemInfo ItemInfo)
	{
		string strIconName = string.Empty;
		obj.gameObject.SetActive(true);

		if (ItemInfo.ItemType == CommonDefine.ItemTypeDef.INGAME_ITEM)
		{
			ProductList.ProductInfo productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(ItemInfo.ItemType, ItemInfo.ItemDetailType);
			if (productInfo != null)
			{
				strIconName = productInfo.IconName;
				obj.transform.FindChild("Label_Content").GetComponent<UILabel>().text = ItemInfo.ItemName;
			}
		}
		else if (ItemInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX)
		{
			strIconName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.WEAPONBOX_MID);
			obj.transform.FindChild("Label_Content").GetComponent<UILabel>().text = ItemInfo.ItemName;
		}
		else if (ItemInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX_BEST)
		{
			strIconName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST);
			obj.transform.FindChild("Label_Content").GetComponent<UILabel>().text = ItemInfo.ItemName;
		}
		else if (ItemInfo.ItemType == CommonDefine.ItemTypeDef.GOLD)
		{
			// The gold icon depends on the amount, so packages with different gold amounts can
			// show different icons.
			int Type = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(ItemInfo.Amount);
			strIconName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Type);
			obj.transform.FindChild("Label_Content").GetComponent<UILabel>().text = ItemInfo.ItemName;
		}

		else if (ItemInfo.ItemType == CommonDefine.ItemTypeDef.WATER)
		{
			int Type = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(ItemInfo.Amount);
			strIconName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Type);
			obj.transform.FindChild("Label_Content").GetComponent<UILabel>().text = ItemInfo.ItemName;
		}

		else if (ItemInfo.ItemType == CommonDefine.ItemTypeDef.EQUIPMENT)
		{
			int Type = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;
			strIconName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Type);
			obj.transform.FindChild("Label_Content").GetComponent<UILabel>().text = ItemInfo.ItemName;
		}


		obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = strIconName;
		obj.transform.FindChild("Icon").GetComponent<UISprite>().MakePixelPerfect();
		// The count label is filled from localized text with Amount as its only argument, for
		// every item type.
		obj.transform.FindChild("Label_Count").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25017, 0, new string[] { ItemInfo.Amount.ToString() });
	}

	/// <summary>
	/// Replaces any callback set before.
	/// </summary>
	public void SetDelegate(delegateResult result)
	{
		okResult = result;
	}

	public void SetIcon(int Type)
	{
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		m_PopupManger.ClosePopup(this.gameObject, true, false);
		this.gameObject.SetActive(false);
	}

	public void On_No()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		m_PopupManger.ClosePopup(this.gameObject, true, false);
		this.gameObject.SetActive(false);
		if (cancelResult != null)
			cancelResult.Invoke();
	}

	public void On_Yes()
	{
    ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
    
    ProductList.ProductInfo productInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
    if (productInfo != null)
    {
      int WeaponBoxCount = 0;
      // Checked only when the package contains weapon boxes. With 48 weapons, 3 boxes and a
      // maximum of 50, 51 > 50 opens the guide popup and the purchase stops with this popup still
      // open.
      if(ObjectManagerScript.ProductTableScript.GetPackageItemWeaponBoxCount(productInfo.ItemDetailType, out WeaponBoxCount))
      {
        if (DataManager.Instance().m_MyWeaponList.GetWeaponCount() + WeaponBoxCount > DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
        {
          ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(CommonDefine.eMyCharacterNotEnoughItemType.WEAPON, null);
          return;
        }
      }

      // When the price check fails, the popup stays open and okResult is not run.
      if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(productInfo.PriceType, productInfo.Price) == false)
        return;
    }
    else
    {
      return;
    }

    // The popup is closed before the callback runs, so the callback may open another popup.
    m_PopupManger.ClosePopup(this.gameObject, true, false);
		this.gameObject.SetActive(false);
		if (okResult != null)
			okResult.Invoke();
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	/// <summary>
	/// True hides the close icon, false shows it.
	/// </summary>
	public void SetInvisibleClose(bool InvisibleClose)
	{
		if (InvisibleClose)
			transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
		else
			transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
	}
}
