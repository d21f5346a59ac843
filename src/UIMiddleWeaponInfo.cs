/*
 * One weapon slot on the main middle panel, in one of three states: holding a gun, empty, or a
 * slot still for sale. SetWeaponSlotInfo or SetBuySlotWeaponInfo sets the state. A tap goes to
 * On_WeaponPopupOpen, which either asks the player to confirm buying the slot or opens the weapon
 * popup for m_SlotIndex. Confirming calls BuyWeaponSlot, which rechecks the price and the slot
 * limit, sends the purchase request, and keeps m_BuyRequest true until the wait popup closes.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class UIMiddleWeaponInfo : BaseBehaviour
{
	private int m_SlotIndex;
	private bool m_IsBuySlot;
	/// <summary>
	/// True from the moment a slot purchase is sent until the wait popup reports back through
	/// BuyRequestComplete.
	/// </summary>
	private bool m_BuyRequest;
	protected void Awake()
	{
		base.Awake();
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
	/// <summary>
	/// Picks the filled or empty state depending on whether the character has a gun in that slot;
	/// this path never marks the slot as for sale.
	/// </summary>
	public void SetWeaponSlotInfo(int CharacterType, int SlotIndex)
	{
		this.m_SlotIndex = SlotIndex;
		MyWeaponList.MYWeaponInfo gunInfo = DataManager.Instance().m_MyWeaponList.GetGunInfo(CharacterType, SlotIndex);
		if (gunInfo != null)
		{
			this.SetWeaponInfo(gunInfo);
			return;
		}
		this.SetEmptyWeaponInfo(SlotIndex);
	}
	// A slot that holds a gun opens the weapon popup, not the slot purchase.
	public void SetWeaponInfo(MyWeaponList.MYWeaponInfo WeaponInfo)
	{
		this.m_IsBuySlot = false;
	}
	public void SetEmptyWeaponInfo(int SlotIndex)
	{
		this.m_SlotIndex = SlotIndex;
		this.m_IsBuySlot = false;
	}
	public void SetBuySlotWeaponInfo(int SlotIndex)
	{
		this.m_SlotIndex = SlotIndex;
		this.m_IsBuySlot = true;
	}
	public void On_WeaponPopupOpen()
	{
		if (this.m_IsBuySlot)
		{
			// Product levels are one-based, so slot index 2 looks up the WEAPON_SLOT product with
			// value 3. Only the first match is used, and a price type other than GOLD or WATER
			// opens no popup.
			List<ProductList.ProductInfo> productInfoByItemType = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.WEAPON_SLOT, this.m_SlotIndex + 1);
			if (productInfoByItemType.Count > 0)
			{
				if (productInfoByItemType[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25281, 0, new string[]
					{
						productInfoByItemType[0].Price.ToString()
					}), new UIEHPopupBasic02.delegateResult(this.BuyWeaponSlot), null, "취소", "확인", false);
				}
				else if (productInfoByItemType[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25282, 0, new string[]
					{
						productInfoByItemType[0].Price.ToString()
					}), new UIEHPopupBasic02.delegateResult(this.BuyWeaponSlot), null, "취소", "확인", false);
				}
			}
		}
		else
		{
			// If the PVP panel is showing, it is notified before the shared weapon popup opens.
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_PVP.activeSelf)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_PVP.GetComponent<UIEHMainPVP>().SetEnterWeaponPage();
			}
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().On_WeaponPopupOpen(this.m_SlotIndex);
		}
	}
	public void BuyWeaponSlot()
	{
		// The lookup is repeated because the confirm callback takes no arguments, so m_SlotIndex
		// must still hold the slot that opened the popup.
		List<ProductList.ProductInfo> productInfoByItemType = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.WEAPON_SLOT, this.m_SlotIndex + 1);
		if (productInfoByItemType.Count > 0)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(productInfoByItemType[0].PriceType, productInfoByItemType[0].Price))
			{
				return;
			}
			int maxWeaponSlotCount = DataManager.Instance().m_MyWeaponList.GetMaxWeaponSlotCount();
			// Once the owned slot count reaches the service maximum, a notice is shown and no
			// request is sent.
			if (maxWeaponSlotCount >= DataManager.Instance().m_ServiceInfo.GetMaxWeaponSlotCount())
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25213, 0), null, false);
				return;
			}
			CSDataProcessor.Instance().RequestBuyWeaponSlot(productInfoByItemType[0].ProductCode);
			this.m_BuyRequest = true;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(this.BuyRequestComplete));
		}
	}
	public void BuyPopupOpen()
	{
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(0);
	}
	public void BuyPopupOpenCancel()
	{
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(6);
	}
	public void BuyRequestComplete(bool Success)
	{
		this.m_BuyRequest = false;
	}
}
