/*
 * Shows the details and price of a VIP booster product and runs its purchase. SetProductCode has
 * to be called before Open, because Open fills the labels from that product code. On_Buy sends a
 * server check. The response arrives through Process_Packet, waits out the loading indicator, and
 * then either starts the purchase through BuyStart or shows an error popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEHPopupVIPBuy : UIEventHandler
{
	private int m_ProductCode;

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
		this.SetVIPInfo();
	}

	public override void Close()
	{
	}

	public void SetProductCode(int ProductCode)
	{
		this.m_ProductCode = ProductCode;
	}

	public void SetVIPInfo()
	{
		// If the product code is not in the list, none of the labels or prices are updated.
		ProductList.ProductInfo productInfoByProductCode = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(this.m_ProductCode);
		if (productInfoByProductCode != null)
		{
			// Stays true unless an active VIP boost of the FREE or LV1 type applies. In those two
			// cases a notice is shown and the price moves from the Price2 group to the Price
			// group.
			bool flag = true;
			// Cleared first so that a notice left over from an earlier opening does not remain
			// when no boost applies.
			base.transform.FindChild("Base/Title/Label_Content02").gameObject.GetComponent<UILabel>().text = string.Empty;
			int itemDetailType = productInfoByProductCode.ItemDetailType;
			base.transform.FindChild("Base/Title/Label_Content01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25153, 0, new string[]
			{
				LocalizationTable.GetLocalizationText(25016, productInfoByProductCode.ProductCode)
			});
			if (DataManager.Instance().m_ServiceInfo.IsApplyVIPBoost())
			{
				if (DataManager.Instance().m_ServiceInfo.GetVIPBoostType() == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_FREE)
				{
					base.transform.FindChild("Base/Title/Label_Content02").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25154, 0);
					flag = false;
				}
				else if (DataManager.Instance().m_ServiceInfo.GetVIPBoostType() == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV1)
				{
					base.transform.FindChild("Base/Title/Label_Content02").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25155, 0);
					flag = false;
				}
			}
			if (flag)
			{
				base.transform.FindChild("Base/Price2").gameObject.SetActive(true);
				base.transform.FindChild("Base/Price").gameObject.SetActive(false);
				base.transform.FindChild("Base/Price2/Icon_Won").gameObject.SetActive(false);
				base.transform.FindChild("Base/Price2/Icon_Dollar").gameObject.SetActive(true);
				base.transform.FindChild("Base/Price2/Label_Price").gameObject.GetComponent<UILabel>().text = productInfoByProductCode.Price.ToString();
			}
			else
			{
				base.transform.FindChild("Base/Price2").gameObject.SetActive(false);
				base.transform.FindChild("Base/Price").gameObject.SetActive(true);
				base.transform.FindChild("Base/Price/Icon_Won").gameObject.SetActive(false);
				base.transform.FindChild("Base/Price/Icon_Dollar").gameObject.SetActive(true);
				base.transform.FindChild("Base/Price/Label_Price").gameObject.GetComponent<UILabel>().text = productInfoByProductCode.Price.ToString();
			}
			// Four detail lines, each taken from the product table for this item detail type with
			// the line number from 1 to 4.
			base.transform.FindChild("Base/InfoVip/01/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(itemDetailType, 1);
			base.transform.FindChild("Base/InfoVip/02/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(itemDetailType, 2);
			base.transform.FindChild("Base/InfoVip/03/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(itemDetailType, 3);
			base.transform.FindChild("Base/InfoVip/04/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(itemDetailType, 4);
		}
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	public void On_Buy()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Shows a loading indicator while the server checks whether this booster can be bought.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
		CSDataProcessor.Instance().RequestCheckBuyVIPBooster(this.m_ProductCode);
	}

	public void BuyStart()
	{
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
		// Handheld devices go through the store purchase. Other devices send a test purchase
		// request to the server instead.
		if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			GameObject.Find("Game").GetComponent<PurchaseManager>().PurchaseItem(this.m_ProductCode);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
			CSDataProcessor.Instance().RequestBuyWaterForTest(this.m_ProductCode);
		}
	}

	public override void Process_Packet(RecvPacket packet)
	{
		base.StartCoroutine(this.Process_Packet2(packet));
	}

	private IEnumerator Process_Packet2(RecvPacket packet)
	{
		if (packet.GetPacketCommand() == EPacketNum.S2C_CHECK_BUY_VIPBOOSTER_RES)
		{
			// Close_WaitLoading returns a time to wait, and the result is handled only after that
			// delay has passed.
			float remainTime = this.m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);
			this.Process_CheckBuyVIPBooster(packet);
		}
	}

	private void Process_CheckBuyVIPBooster(RecvPacket packet)
	{
		// The first value read from the packet is the check result. A value of 1 allows the
		// purchase, and anything else shows a basic popup with two localized texts.
		int result = int.Parse(packet.Read());
		if (result == 1)
		{
			this.BuyStart();
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25272, 0), null, false);
		}
	}
}
