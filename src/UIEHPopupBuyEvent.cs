/*
 * Drives a purchase-event popup whose layout depends on an integer type set before opening.
 * SetType stores the type. Open hides every event group, then activates and fills the one group
 * that matches the type, reading product prices or the event month from the DataManager singleton
 * where needed. The buy handlers look up a VIP product and hand its code to BuyStart, which either
 * starts a device purchase or sends a request and waits, with the result routed to BuyComplete.
 * ClosePopup is reached from the close and no buttons and from a successful purchase; it runs the
 * stored callback and, for types up to 5, records event state locally and on the server.
 */
using UnityEngine;

public class UIEHPopupBuyEvent : UIEventHandler 
{
	public delegate void delegateResult();
	/// <summary>
	/// Callback set by SetDelegate. ClosePopup invokes it every time it runs, after the popup is
	/// hidden, whether the popup was dismissed or a purchase succeeded.
	/// </summary>
	private delegateResult okResult = null;

	/// <summary>
	/// Chooses the layout in Open, the product detail type in the buy handlers, and the value sent
	/// on close. It keeps its value until SetType is called again, so Open uses whatever was set
	/// last; if it was never set it is 0, which matches no branch in Open.
	/// </summary>
	private int m_Type;

	public UIEHPopupBuyEvent() : base()
	{
	}

	protected override void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Only stores the value and has no visible effect until Open runs, so call it before Open.
	/// </summary>
	public void SetType(int Type)
	{
		m_Type = Type;
	}

	public override void Open()
	{
		// Every group is hidden first so that only the one chosen below is visible, even if an
		// earlier Open with another type left a different group on. Any other type value,
		// including 0, leaves all groups hidden. Each FindChild path must exist in the hierarchy,
		// because a missing child returns null and the following .gameObject access throws.
		transform.FindChild("Base/Event 01").gameObject.SetActive(false);
		transform.FindChild("Base/Event 02").gameObject.SetActive(false);
		transform.FindChild("Base/Event 03").gameObject.SetActive(false);
		transform.FindChild("Base/Event 04").gameObject.SetActive(false);
		transform.FindChild("Base/Event 06").gameObject.SetActive(false);
		
		// Types 1 to 4 share the Event 01 group and differ only in which variant children are
		// shown. Type n turns on Price_Font 0n and Image_Label 0n and turns off the other three;
		// for example, type 2 shows Price_Font 02 and Image_Label 02. The iOS price and label
		// objects stay hidden in all four types.
		if(m_Type == 1)
		{
			transform.FindChild("Base/Event 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Base01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Base02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/No").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/No 02 for base02").gameObject.SetActive(false);
			
			transform.FindChild("Base/Event 01/Price 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 03").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 04 for Base02").gameObject.SetActive(false);
			
			transform.FindChild("Base/Event 01/Price_Label 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price_Label 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 03").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 04 for Base02").gameObject.SetActive(false);
		}
		else if(m_Type == 2)
		{
			transform.FindChild("Base/Event 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Base01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Base02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/No").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/No 02 for base02").gameObject.SetActive(false);
			
			transform.FindChild("Base/Event 01/Price 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 01").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 02").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 03").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 04 for Base02").gameObject.SetActive(false);
			
			transform.FindChild("Base/Event 01/Price_Label 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price_Label 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 01").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 02").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 03").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 04 for Base02").gameObject.SetActive(false);
		}
		else if(m_Type == 3)
		{
			transform.FindChild("Base/Event 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Base01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Base02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/No").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/No 02 for base02").gameObject.SetActive(false);
			
			transform.FindChild("Base/Event 01/Price 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 01").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 03").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 04 for Base02").gameObject.SetActive(false);
			
			transform.FindChild("Base/Event 01/Price_Label 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price_Label 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 01").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 03").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 04 for Base02").gameObject.SetActive(false);
		}
		else if(m_Type == 4)
		{
			transform.FindChild("Base/Event 01").gameObject.SetActive(true);
			// Type 4 swaps the Base01 background and the No button for their Base02 counterparts,
			// which types 1 to 3 keep hidden.
			transform.FindChild("Base/Event 01/Base01").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Base02").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/No").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/No 02 for base02").gameObject.SetActive(true);
			
			transform.FindChild("Base/Event 01/Price 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 01").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 03").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price 01/Price_Font 04 for Base02").gameObject.SetActive(true);
			
			transform.FindChild("Base/Event 01/Price_Label 01").gameObject.SetActive(true);
			transform.FindChild("Base/Event 01/Price_Label 02 for IOS").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 01").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 02").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 03").gameObject.SetActive(false);
			transform.FindChild("Base/Event 01/Price_Label 01/Image_Label 04 for Base02").gameObject.SetActive(true);
		}
		else if(m_Type == 5)
		{
			// Type 5 shows two offers. The Buy 02 slot uses the VIP package whose detail type is
			// m_Type (5), and Buy 03 uses m_Type + 1 (6); these are the same lookups On_Buy02 and
			// On_Buy03 make when pressed.
			transform.FindChild("Base/Event 02").gameObject.SetActive(true);
			
			ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.VIP_PACKAGE, m_Type);
			
			// If the product is not found, the slot keeps whatever icon and price text the prefab
			// already had.
			if(ProductInfo != null)
			{
				// CASH_WON shows Money_Icon 02 and CASH_DOLLAR shows Money_Icon 01. Any other
				// price type leaves both icons unchanged, but the price text is still overwritten.
				if(ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
				{
					transform.FindChild("Base/Event 02/Buy 02/Money_Icon 01").gameObject.SetActive(false);
					transform.FindChild("Base/Event 02/Buy 02/Money_Icon 02").gameObject.SetActive(true);
				}
				else if(ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
				{
					transform.FindChild("Base/Event 02/Buy 02/Money_Icon 01").gameObject.SetActive(true);
					transform.FindChild("Base/Event 02/Buy 02/Money_Icon 02").gameObject.SetActive(false);
				}
				
				transform.FindChild("Base/Event 02/Buy 02/Font").GetComponent<UILabel>().text = ProductInfo.Price.ToString();
			}
			
			ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.VIP_PACKAGE, m_Type+1);
			
			if(ProductInfo != null)
			{
				if(ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
				{
					transform.FindChild("Base/Event 02/Buy 03/Money_Icon 01").gameObject.SetActive(false);
					transform.FindChild("Base/Event 02/Buy 03/Money_Icon 02").gameObject.SetActive(true);
				}
				else if(ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
				{
					transform.FindChild("Base/Event 02/Buy 03/Money_Icon 01").gameObject.SetActive(true);
					transform.FindChild("Base/Event 02/Buy 03/Money_Icon 02").gameObject.SetActive(false);
				}
				
				transform.FindChild("Base/Event 02/Buy 03/Font").GetComponent<UILabel>().text = ProductInfo.Price.ToString();
			}
			
			
			// The Apple object is hidden unconditionally for this type.
			transform.FindChild("Base/Event 02/Apple").gameObject.SetActive(false);
		}
		else if(m_Type == 11)
		{
			// Type 11 fills Event 03 with fixed text: the day labels and the weapon ranges and
			// amounts are literal strings, not read from data.
			transform.FindChild("Base/Event 03").gameObject.SetActive(true);

			// Only the Android price object is shown, and the iOS one is hidden, regardless of the
			// running platform.
			transform.FindChild("Base/Event 03/Price_Android").gameObject.SetActive(true);
			transform.FindChild("Base/Event 03/Price_iOS").gameObject.SetActive(false);
			
			transform.FindChild("Base/Event 03").gameObject.SetActive(true);
			
			transform.FindChild("Base/Event 03/Days/StartMonth").gameObject.GetComponent<UILabel>().text = "11";
			transform.FindChild("Base/Event 03/Days/StartDay").gameObject.GetComponent<UILabel>().text = "01";
			transform.FindChild("Base/Event 03/Days/EndMonth").gameObject.GetComponent<UILabel>().text = "11";
			transform.FindChild("Base/Event 03/Days/EndDay").gameObject.GetComponent<UILabel>().text = "30";

			transform.FindChild("Base/Event 03/Info/Weapon_02_02").gameObject.GetComponent<UILabel>().text = "3~5";
			
			transform.FindChild("Base/Event 03/Info/Weapon_03_02").gameObject.GetComponent<UILabel>().text = "4~5";
			transform.FindChild("Base/Event 03/Info/Weapon_03_02_Amount").gameObject.GetComponent<UILabel>().text = "1";
			
			transform.FindChild("Base/Event 03/Info/Weapon_04_02").gameObject.GetComponent<UILabel>().text = "4~5";
			transform.FindChild("Base/Event 03/Info/Weapon_04_02_Amount").gameObject.GetComponent<UILabel>().text = "1";
			
			transform.FindChild("Base/Event 03/Info/Weapon_04_03").gameObject.GetComponent<UILabel>().text = "4~6";
			transform.FindChild("Base/Event 03/Info/Weapon_04_03_Amount").gameObject.GetComponent<UILabel>().text = "1";
		}
		else if(m_Type == 12)
		{
			// Type 12 only activates Event 04 and sets nothing inside it.
			transform.FindChild("Base/Event 04").gameObject.SetActive(true);
		}
		else if(m_Type == 13)
		{
			transform.FindChild("Base/Event 03").gameObject.SetActive(true);

			transform.FindChild("Base/Event 03/Price_Android").gameObject.SetActive(true);
			transform.FindChild("Base/Event 03/Price_iOS").gameObject.SetActive(false);
			
			// The month comes from the user data and the end day is derived from it. For example,
			// month 4 gives 30 and the labels read 04, 01, 04, 30, while month 7 gives 31.
			// ToString("D2") pads single digits with a leading zero.
			int Month = DataManager.Instance().m_MyUserInfo.GetCashChargeEventMonth();
			int LastDay = 30;
			
			if(Month == 1 || Month == 3 || Month == 5 || Month == 7 || Month == 8 || Month == 10 || Month == 12)
				LastDay = 31;
			else if(Month == 2)
				LastDay = 28;
			
			transform.FindChild("Base/Event 03").gameObject.SetActive(true);
			
			transform.FindChild("Base/Event 03/Days/StartMonth").gameObject.GetComponent<UILabel>().text = Month.ToString("D2");
			transform.FindChild("Base/Event 03/Days/StartDay").gameObject.GetComponent<UILabel>().text = "01";
			transform.FindChild("Base/Event 03/Days/EndMonth").gameObject.GetComponent<UILabel>().text = Month.ToString("D2");
			transform.FindChild("Base/Event 03/Days/EndDay").gameObject.GetComponent<UILabel>().text = LastDay.ToString("D2");
			
			// Uses the same Event 03 labels as type 11, but with different fixed ranges and
			// amounts.
			transform.FindChild("Base/Event 03/Info/Weapon_02_02").gameObject.GetComponent<UILabel>().text = "4~6";
			
			transform.FindChild("Base/Event 03/Info/Weapon_03_02").gameObject.GetComponent<UILabel>().text = "4~6";
			transform.FindChild("Base/Event 03/Info/Weapon_03_02_Amount").gameObject.GetComponent<UILabel>().text = "2";
			
			transform.FindChild("Base/Event 03/Info/Weapon_04_02").gameObject.GetComponent<UILabel>().text = "4~6";
			transform.FindChild("Base/Event 03/Info/Weapon_04_02_Amount").gameObject.GetComponent<UILabel>().text = "1";
			
			transform.FindChild("Base/Event 03/Info/Weapon_04_03").gameObject.GetComponent<UILabel>().text = "5~6";
			transform.FindChild("Base/Event 03/Info/Weapon_04_03_Amount").gameObject.GetComponent<UILabel>().text = "1";
		}
		else if(m_Type == 14)
		{
			// Type 14 uses Event 06 and, as with Event 03, shows only the Android price objects,
			// here in both buy slots.
			transform.FindChild("Base/Event 06").gameObject.SetActive(true);

			transform.FindChild("Base/Event 06/Buy 01/Price_Android").gameObject.SetActive(true);
			transform.FindChild("Base/Event 06/Buy 01/Price_iOS").gameObject.SetActive(false);

			transform.FindChild("Base/Event 06/Buy 02/Price_Android").gameObject.SetActive(true);
			transform.FindChild("Base/Event 06/Buy 02/Price_iOS").gameObject.SetActive(false);
			
		}
	}

	/// <summary>
	/// Does nothing. Hiding and reporting are done by ClosePopup, which the button handlers call
	/// directly.
	/// </summary>
	public override void Close()
	{

	}

	/// <summary>
	/// Replaces any earlier callback; passing null means ClosePopup calls nothing.
	/// </summary>
	public void SetDelegate(delegateResult result)
	{
		okResult = result;
	}

	public void SetIcon(int Type)
	{
	}


	/// <summary>
	/// The close button and On_No below do the same thing: play the click sound if a sound manager
	/// exists, then run ClosePopup. They differ only in which UI object triggers them.
	/// </summary>
	public void On_Close()
	{
		// Sound
		if(ObjectManagerScript.SoundManagerScript)
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		ClosePopup();
	}
	
	public void On_No()
	{
		// Sound
		if(ObjectManagerScript.SoundManagerScript)
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		ClosePopup();
	}
	
	private void ClosePopup()
	{
		// The popup manager is told first, then the object is deactivated, and only then is the
		// callback invoked, so the callback runs with this popup already hidden.
		m_PopupManger.ClosePopup(gameObject, true);

		gameObject.SetActive(false);

		if(okResult != null)
		{
			okResult();
		}

		// For type 5, the value 4 (m_Type - 1) is written locally and sent to the server only
		// while the bit with value 16 in GetCashChargeEvent3 is clear; if that bit is set, closing
		// sends nothing.
		if(m_Type == 5)
		{
			if((DataManager.Instance().m_MyUserInfo.GetCashChargeEvent3() & 16) == 0)
			{
				DataManager.Instance().m_MyUserInfo.UpdateCashChargeEvent3(m_Type-1);

				CSDataProcessor.Instance().RequestBuyEventUpdate(m_Type-1);
			}
		}
		else if(m_Type < 5)
		{
			// Types below 5 send m_Type - 1 on every close with no flag check; for example, type 3
			// sends 2. Types above 5 send nothing here.
			DataManager.Instance().m_MyUserInfo.UpdateCashChargeEvent3(m_Type-1);

			CSDataProcessor.Instance().RequestBuyEventUpdate(m_Type-1);
		}
	}

	/// <summary>
	/// Looks up the VIP package whose detail type equals m_Type, for any type. If no such product
	/// exists, the press does nothing.
	/// </summary>
	public void On_Buy()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.VIP_PACKAGE, m_Type);
		
		if(ProductInfo != null)
		{
			BuyStart(ProductInfo.ProductCode);
		}
	}

	/// <summary>
	/// Acts only for type 5, buying the same product shown in the Buy 02 slot.
	/// </summary>
	public void On_Buy02()
	{
		if(m_Type == 5)
		{
			ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.VIP_PACKAGE, m_Type);
			
			if(ProductInfo != null)
			{
				BuyStart(ProductInfo.ProductCode);
			}
		}
	}
	
	/// <summary>
	/// Acts only for type 5, buying detail type m_Type + 1, the product shown in the Buy 03 slot.
	/// </summary>
	public void On_Buy03()
	{
		if(m_Type == 5)
		{
			ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.VIP_PACKAGE, m_Type+1);
			
			if(ProductInfo != null)
			{
				BuyStart(ProductInfo.ProductCode);
			}
		}
	}
	
	/// <summary>
	/// Does not buy directly. It opens the VIP purchase popup with the code of the level-1 VIP
	/// booster product and does nothing if that product is missing.
	/// </summary>
	public void On_BuyVIP01()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.VIP_BOOSTER, CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV1);
		
		if(ProductInfo != null)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopVIPBuy(ProductInfo.ProductCode);
		}
	}
	
	/// <summary>
	/// Same as On_BuyVIP01, but with the level-2 booster.
	/// </summary>
	public void On_BuyVIP02()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.VIP_BOOSTER, CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV2);
		
		if(ProductInfo != null)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopVIPBuy(ProductInfo.ProductCode);
		}
	}

	/// <summary>
	/// Handheld devices go through the PurchaseManager component on the object named Game, and this
	/// class does not pass BuyComplete on that path. Other device types send a direct buy request
	/// and open a wait screen with BuyComplete as its callback, so the result comes back through
	/// that method.
	/// </summary>
	void BuyStart(int ProductCode)
	{
		if(SystemInfo.deviceType == DeviceType.Handheld)
		{
			// 이벤트
			GameObject.Find("Game").GetComponent<PurchaseManager>().PurchaseItem(ProductCode);
		}
		else
		{
			// Send
			CSDataProcessor.Instance().RequestBuyWaterForTest(ProductCode);
			// Wait
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyComplete);
		}
	}

	/// <summary>
	/// Failure does nothing and leaves the popup open. On success ClosePopup runs first, so the
	/// stored callback and the close-time event update happen before the message popup. For type 5
	/// this means ClosePopup may send 4 (gated on bit 16) and then this method sends 5 (gated on
	/// bit 32).
	/// </summary>
	public void BuyComplete(bool Success)
	{
		if(Success == true)
		{
			ClosePopup();

			// Type 14 gets no confirmation popup; every other type shows a message built from
			// localization entries 1002 and 25241.
			if(m_Type != 14)
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25241), null, false);

			if(m_Type == 5)
			{
				if((DataManager.Instance().m_MyUserInfo.GetCashChargeEvent3() & 32) == 0)
				{
					DataManager.Instance().m_MyUserInfo.UpdateCashChargeEvent3(m_Type);
					
					CSDataProcessor.Instance().RequestBuyEventUpdate(m_Type);
				}
			}
		}
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	/// <summary>
	/// Passing true hides the Base/Icon_Close object and false shows it. It can be called before or
	/// after Open, since Open does not touch that object.
	/// </summary>
	public void SetInvisibleClose(bool InvisibleClose)
	{
		if(InvisibleClose == true)
		{
			transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
		}
	}
}
