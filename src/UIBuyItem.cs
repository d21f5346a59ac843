/*
 * Drives one product row inside the buy popup: it fills the row's NGUI widgets from the product
 * table, turns a click into a purchase request, and plays the box-opening reveal after a box
 * purchase. SetType must come before SetItemInfo, because m_Type picks the layout: UIGoods for
 * types up to 2, the Vip node for 7, 8 and 9, and the UIGunBox node for everything else. Inside
 * UIGunBox the product's ItemType then decides which sub-panels show. On_Buy either shows a
 * confirmation popup or goes straight to BuyItem. BuyItem routes by ItemType to one of the private
 * Buy* callbacks, which send the request through CSDataProcessor or the Pop_Buys popup
 * (UIEHPopupBuys), raise that popup's buy-request flag, and may open a wait popup that reports
 * back through BuyRequestComplete. The ShowBoxOpen coroutines hold m_ShowOpenBox true while a
 * reveal plays, and On_Buy ignores clicks during that time.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIBuyItem : BaseBehaviour
{
	/// <summary>
	/// 아이템 정보 저장 인덱스
	/// </summary>
	private UIBuyItemList m_ItemList;

	/// <summary>
	/// 아이템 리스트에 세팅될 인덱스
	/// </summary>
	private int m_Index;

	/// <summary>
	/// 아이템 상품 코드
	/// </summary>
	private int m_ProductCode;

	/// <summary>
	/// Product record from the last SetItemInfo whose lookup succeeded, or from the next-slot
	/// product chosen by RefreshWeaponSlotInfo. A failed lookup leaves it unchanged.
	/// </summary>
	private ProductList.ProductInfo m_Info;

    /// <summary>
    /// 아이템 타입
    /// </summary>
    private int m_Type;
	
	private bool m_RTCreate = false;
    /// <summary>
    /// Render-texture object taken from the Pop_Buys popup and parented under UIGunBox/RTWeapon.
    /// SetItemInfo assigns it only for weapon boxes, limited-sale weapon boxes, equipment and dog
    /// boxes; other products leave the previous reference in place.
    /// </summary>
    private GameObject m_RTWeapon = null;
	/// <summary>
	/// True from the start of a ShowBoxOpen coroutine until its last step. While it is set, On_Buy
	/// returns before playing the click sound. SetItemInfo clears it so a reused row accepts clicks
	/// again.
	/// </summary>
	private bool m_ShowOpenBox = false;

	public void Awake()
	{
		// Forwards to BaseBehaviour's Awake so the base-class setup still runs for this component.
		base.Awake();
	}

	/// <summary>
	/// Left empty: the row gets all of its state later, through SetItemList, SetType and
	/// SetItemInfo.
	/// </summary>
	public override void Initialize()
	{
	}

	void Start()
	{
	}

    // Update is called once per frame
    void Update()
    {

    }

	/// <summary>
	/// BuyItemCT 에서 호출.
	/// </summary>
	/// <param name="ItemList"></param>
	/// <param name="index"></param>
	public void SetItemList(UIBuyItemList ItemList, int index)
	{
		// Keeps the owning list and this row's position in it. SetItemInfo and the purchase
		// methods do not read either value.
		m_ItemList = ItemList;
		m_Index = index;
	}

    /// <summary>
    /// UIBuyItemList에서 호출.
    /// </summary>
    /// <param name="Type"></param>
    public void SetType(int Type)
    {
        // Stored only. SetItemInfo and On_Buy branch on this value, so it has to be set before
        // SetItemInfo runs and before the row can be clicked.
        m_Type = Type;
    }

    
	/// <summary>
	/// DataManager 의 ProductList 에서 아이템 정보를 세팅.
	/// </summary>
	/// <param name="ProductCode"></param>
	public void SetItemInfo(int ProductCode)
	{
		// Rows are filled again with different products, so any reveal state left by an earlier
		// box opening is dropped here.
		m_ShowOpenBox = false;

		// The reveal nodes under UIGunBox/M4A1 and the PVP node are hidden on every call, before
		// the product is looked up. This way a gun, equipment or dog image from an earlier reveal
		// never shows on a new product. Only the PVP_TREASURE_TICKET branch turns PVP back on.
		transform.FindChild("UIGunBox/M4A1").gameObject.SetActive(false);
		transform.FindChild("UIGunBox/M4A1/GunImage").gameObject.SetActive(false);
		transform.FindChild("UIGunBox/M4A1/Equipment").gameObject.SetActive(false);
		transform.FindChild("UIGunBox/M4A1/Dog").gameObject.SetActive(false);
		transform.FindChild("PVP").gameObject.SetActive(false);

        // Vip is hidden up front. Only the m_Type 7, 8 and 9 branches make it visible again.
        Transform VIP = transform.Find("Vip");
        VIP.gameObject.SetActive(false);


		// The code is stored before the lookup, so On_Buy and BuyItem work with this code even
		// when the table has no entry for it. In that case they look it up again, get null, and do
		// nothing.
		m_ProductCode = ProductCode;
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(ProductCode);
		// When the product code is unknown, the nodes hidden above stay hidden. The UIGoods and
		// UIGunBox nodes and their labels keep whatever state they had before.
		if (ProductInfo != null)
		{
			m_Info = ProductInfo;



			// 골드, 캐시, 물, 하트
			if (m_Type <= 2)
			{
				// Every m_Type of 2 or less, including negative values, uses the UIGoods layout
				// and hides UIGunBox. The name label is fetched with key 25016 and the product
				// code.
				transform.Find("UIGoods").gameObject.SetActive(true);
				transform.Find("UIGunBox").gameObject.SetActive(false);
				transform.Find("UIGoods/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, ProductInfo.ProductCode);

				// Maps the product's price type to an icon type: CASH_WON→WON, CASH_DOLLAR→DOLLAR,
				// GOLD→GOLD, WATER→WATER. Any other price type leaves NONE, and NONE is still
				// passed to GetItemIconInfo. The same mapping is repeated in every layout branch
				// below and in RefreshWeaponSlotInfo.
				int Index = CommonDefine.ItemIconTypeDef.NONE;
				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
				{
					Index = CommonDefine.ItemIconTypeDef.WON;
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
				{
					Index = CommonDefine.ItemIconTypeDef.DOLLAR;
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					Index = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					Index = CommonDefine.ItemIconTypeDef.WATER;
				}

				// Both price buttons get the same currency icon. MakePixelPerfect is called after
				// each sprite swap so the widget takes the new sprite's native size.
				transform.FindChild("UIGoods/Button01/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Index);
				transform.FindChild("UIGoods/Button01/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();

				transform.FindChild("UIGoods/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Index);
				transform.FindChild("UIGoods/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();

				transform.Find("UIGoods/Label Count").gameObject.GetComponent<UILabel>().text = ProductInfo.Amount.ToString();

				// For a discounted product, Button01 shows the discounted price and Button02 the
				// regular price. For example, Discount 20, Price 1000 and DiscountPrice 800 give a
				// Sale badge of "-20%", 800 on Button01 and 1000 on Button02. Without a discount,
				// Button01 and the badge are hidden and Button02 carries the only price.
				if (ProductInfo.Discount > 0)
				{
					transform.Find("UIGoods/Button01").gameObject.SetActive(true);
					transform.Find("UIGoods/Sale").gameObject.SetActive(true);
					transform.Find("UIGoods/Sale/Label Sale01").gameObject.GetComponent<UILabel>().text = "-"+ProductInfo.Discount + "%";

					transform.Find("UIGoods/Button02").gameObject.SetActive(true);
					transform.Find("UIGoods/Button01/Label_Price").gameObject.GetComponent<UILabel>().text = ProductInfo.DiscountPrice.ToString();
					transform.Find("UIGoods/Button02/Label_Price").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
				}
				else
				{
					transform.Find("UIGoods/Button01").gameObject.SetActive(false);
					transform.Find("UIGoods/Sale").gameObject.SetActive(false);
					transform.Find("UIGoods/Button02/Label_Price").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
				}

				// All six bonus, first-buy and event badges are cleared first, so only the m_Type
				// 0 checks below can show any of them.
				transform.Find("UIGoods/Add_Bonus01").gameObject.SetActive(false);
				transform.Find("UIGoods/Add_Bonus02").gameObject.SetActive(false);
				transform.Find("UIGoods/First_Buy").gameObject.SetActive(false);
				transform.Find("UIGoods/First_Buy 02").gameObject.SetActive(false);
				transform.Find("UIGoods/Event 01").gameObject.SetActive(false);
				transform.Find("UIGoods/Event 02").gameObject.SetActive(false);

				// For m_Type 0 the badges depend on which events the service info holds for this
				// product. With both FirstBuy and EventBuy, a GetCashChargeEvent() result of 0
				// shows First_Buy 02 and Event 02; any other result shows only Event 01. With
				// FirstBuy alone, First_Buy 02 shows only when the result is 0. With EventBuy
				// alone, no badge is shown.
				if (m_Type == 0)
				{
					GameServiceInfo.ProductEventInfo Info1 = DataManager.Instance().m_ServiceInfo.IsProductEventInfo(m_ProductCode, CommonDefine.CashEvent.FirstBuy);
					GameServiceInfo.ProductEventInfo Info2 = DataManager.Instance().m_ServiceInfo.IsProductEventInfo(m_ProductCode, CommonDefine.CashEvent.EventBuy);
                    if (Info1 != null && Info2 != null)
					{
						if (DataManager.Instance().m_MyUserInfo.GetCashChargeEvent() == 0)
						{
							transform.Find("UIGoods/First_Buy 02").gameObject.SetActive(true);
							transform.Find("UIGoods/Event 02").gameObject.SetActive(true);
						}
						else
						{
							transform.Find("UIGoods/Event 01").gameObject.SetActive(true);
						}
					}
					else if (Info1 != null)
					{
						if (DataManager.Instance().m_MyUserInfo.GetCashChargeEvent() == 0)
						{
							transform.Find("UIGoods/First_Buy 02").gameObject.SetActive(true);
						}
					}
				}

				// The large product image uses the product's own IconName, not the currency icon.
				transform.Find("UIGoods/Item/Gold").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
				transform.Find("UIGoods/Item/Gold").GetComponent<UISprite>().MakePixelPerfect();
			}
            else if (m_Type == 7)
            {
                // m_Type 7 uses the Vip node. Both level icons are hidden first, and the item
                // detail type then reveals one of them. A detail type other than VIP_BOOSTER_LV1
                // or VIP_BOOSTER_LV2 leaves both icons hidden.
                transform.Find("UIGoods").gameObject.SetActive(false);
                transform.Find("UIGunBox").gameObject.SetActive(false);
                transform.Find("Vip").gameObject.SetActive(true);
                transform.Find("Vip/Icon_Vip1").gameObject.SetActive(false);
                transform.Find("Vip/Icon_Vip2").gameObject.SetActive(false);

                if (ProductInfo.ItemDetailType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV1)
                {
                    transform.Find("Vip/Icon_Vip1").gameObject.SetActive(true);
                }
                else if (ProductInfo.ItemDetailType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV2)
                {
                    transform.Find("Vip/Icon_Vip2").gameObject.SetActive(true);
                }

                // The buy button shows the full Price; this layout has no discount display. The
                // name and the comment come from keys 25016 and 25036, both indexed by the product
                // code.
                transform.Find("Vip/Button_Buy/Buy_Font").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();

                transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, ProductInfo.ProductCode);
                transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036, ProductInfo.ProductCode);
                
                int Index = CommonDefine.ItemIconTypeDef.NONE;
                if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
                {
                    Index = CommonDefine.ItemIconTypeDef.WON;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
                {
                    Index = CommonDefine.ItemIconTypeDef.DOLLAR;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
                {
                    Index = CommonDefine.ItemIconTypeDef.GOLD;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
                {
                    Index = CommonDefine.ItemIconTypeDef.WATER;
                }

                // Currency icon for the Vip layout, using the same price-type mapping as the goods
                // branch.
                transform.FindChild("Vip/Icon_Won").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Index);
                transform.FindChild("Vip/Icon_Won").GetComponent<UISprite>().MakePixelPerfect();
                
            }
            else if (m_Type == 8)
            {
                // m_Type 8 reuses the Vip node, but the detail types are compared with the literal
                // values 1 and 2. The name and comment labels come from fixed keys rather than
                // from the product code. For any other detail value, neither icon shows and both
                // labels keep their previous text.
                transform.Find("UIGoods").gameObject.SetActive(false);
                transform.Find("UIGunBox").gameObject.SetActive(false);
                transform.Find("Vip").gameObject.SetActive(true);
                transform.Find("Vip/Icon_Vip1").gameObject.SetActive(false);
                transform.Find("Vip/Icon_Vip2").gameObject.SetActive(false);

                // The scale is set after MakePixelPerfect, so the icon ends at 1.2 times its
                // native sprite size on every axis.
                Vector3 ItemScale = new Vector3(1.2f, 1.2f, 1.2f);

                if (ProductInfo.ItemDetailType == 1)
                {
                    transform.Find("Vip/Icon_Vip1").gameObject.SetActive(true);
                    transform.Find("Vip/Icon_Vip1").GetComponent<UISprite>().spriteName = "icon_soul";
                    transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 14001);
                    transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5348, 0);

                    transform.Find("Vip/Icon_Vip1").GetComponent<UISprite>().MakePixelPerfect();
                    transform.Find("Vip/Icon_Vip1").localScale = ItemScale;
                }
                else if (ProductInfo.ItemDetailType == 2)
                {
                    transform.Find("Vip/Icon_Vip2").gameObject.SetActive(true);
                    transform.Find("Vip/Icon_Vip2").GetComponent<UISprite>().spriteName = "icon_soul";
                    transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 14002);
                    transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5348, 0);

                    transform.Find("Vip/Icon_Vip2").GetComponent<UISprite>().MakePixelPerfect();
                    transform.Find("Vip/Icon_Vip2").localScale = ItemScale;
                }

                // Price and currency icon follow the same pattern as the m_Type 7 branch.
                transform.Find("Vip/Button_Buy/Buy_Font").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();

                int Index = CommonDefine.ItemIconTypeDef.NONE;
                if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
                {
                    Index = CommonDefine.ItemIconTypeDef.WON;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
                {
                    Index = CommonDefine.ItemIconTypeDef.DOLLAR;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
                {
                    Index = CommonDefine.ItemIconTypeDef.GOLD;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
                {
                    Index = CommonDefine.ItemIconTypeDef.WATER;
                }

                transform.FindChild("Vip/Icon_Won").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Index);
                transform.FindChild("Vip/Icon_Won").GetComponent<UISprite>().MakePixelPerfect();

            }
            else if (m_Type == 9)    //패키지상품
            {
                // m_Type 9 also reuses the Vip node. Detail types 3 and 4 reveal Icon_Vip1, and 5,
                // 6 and 7 reveal Icon_Vip2. Each writes the literal name "Package" and takes its
                // comment from key 25016 with the numbers 14003 to 14007. Any other detail type
                // shows no icon and leaves both labels unchanged.
                transform.Find("UIGoods").gameObject.SetActive(false);
                transform.Find("UIGunBox").gameObject.SetActive(false);
                transform.Find("Vip").gameObject.SetActive(true);
                transform.Find("Vip/Icon_Vip1").gameObject.SetActive(false);
                transform.Find("Vip/Icon_Vip2").gameObject.SetActive(false);

                if (ProductInfo.ItemDetailType == 3)
                {
                    transform.Find("Vip/Icon_Vip1").gameObject.SetActive(true);
                    transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = "Package";
                    transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text =
                                                                LocalizationTable.GetLocalizationText(25016, 14003);

                }
                else if (ProductInfo.ItemDetailType == 4)
                {
                    transform.Find("Vip/Icon_Vip1").gameObject.SetActive(true);
                    transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = "Package";
					transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 14004);
                }
                else if (ProductInfo.ItemDetailType == 5)
                {
                    transform.Find("Vip/Icon_Vip2").gameObject.SetActive(true);
                    transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = "Package";
					transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 14005);

                 
                }
                else if (ProductInfo.ItemDetailType == 6)
                {
                    transform.Find("Vip/Icon_Vip2").gameObject.SetActive(true);
                    transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = "Package";
					transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 14006);

                }
                else if (ProductInfo.ItemDetailType == 7)
                {
                    transform.Find("Vip/Icon_Vip2").gameObject.SetActive(true);
                    transform.Find("Vip/Label_Name2").gameObject.GetComponent<UILabel>().text = "Package";
					transform.Find("Vip/Vip_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, 14007);

                  
                }
				


                // The full price and the currency icon are set for every detail type, including
                // ones that matched no branch above.
                transform.Find("Vip/Button_Buy/Buy_Font").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();

                int Index = CommonDefine.ItemIconTypeDef.NONE;
                if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
                {
                    Index = CommonDefine.ItemIconTypeDef.WON;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
                {
                    Index = CommonDefine.ItemIconTypeDef.DOLLAR;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
                {
                    Index = CommonDefine.ItemIconTypeDef.GOLD;
                }
                else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
                {
                    Index = CommonDefine.ItemIconTypeDef.WATER;
                }

                transform.FindChild("Vip/Icon_Won").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Index);
                transform.FindChild("Vip/Icon_Won").GetComponent<UISprite>().MakePixelPerfect();
            }
            else // 아이템
			{
				// Every other m_Type uses the UIGunBox layout. The label font is reset to 34,
				// because the PACKAGE_ITEM branch lowers it to 28 and rows are reused. The shared
				// nodes are hidden here so each ItemType branch only has to enable what it needs.
				// An ItemType with no branch below leaves the Exchange, Slot, Inven, RTWeapon and
				// ETC nodes and the buy-button children as they were.
				transform.Find("UIGoods").gameObject.SetActive(false);
				transform.Find("UIGunBox").gameObject.SetActive(true);
				transform.Find("UIGunBox/BG_White").gameObject.SetActive(false);

				transform.Find("UIGunBox/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25016, ProductInfo.ProductCode);
                transform.Find("UIGunBox/Label_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25036, ProductInfo.ProductCode);
				transform.Find("UIGunBox/Label_Name").gameObject.GetComponent<UILabel>().fontSize = 34;

				transform.FindChild("UIGunBox/M4A1").gameObject.SetActive(false);

				transform.Find("UIGunBox/Sale").gameObject.SetActive(false);
				transform.Find("UIGunBox/Button_Price").gameObject.SetActive(false);

				transform.FindChild("UIGunBox/Icon_Gunsmith").gameObject.SetActive(false);

				transform.FindChild("UIGunBox/Button_Buy/Exchange").gameObject.SetActive(false);
				transform.Find("UIGunBox/SpecialGun/Buy_Font").gameObject.SetActive(false);
				// 아이템 종류별 설정

				// 무기조립
				if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_COMPOSE)
				{
					// Weapon compose shows the gunsmith icon, and the buy button shows
					// Label_Gunsmith instead of a price and currency icon. BuyItem handles this
					// type by opening the gun-work popup rather than sending a purchase.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Icon_Gunsmith").gameObject.SetActive(true);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(true);
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX)
				{
					// Weapon boxes show a render-texture preview under RTWeapon. The price goes in
					// Buy_OrCash01 with the currency icon; the other price labels are hidden.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}

					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();

					// RenderTexture
					GameObject RT = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().GetRTImage(ProductInfo.Param01);
					// Assigning parent through the property keeps the object's world position.
					// That is why the local position is rewritten afterwards, to x 0, y 0, z −1
					// inside RTWeapon. Param01 chooses which render image the popup returns. The
					// object is kept in m_RTWeapon.
					RT.transform.parent = transform.Find("UIGunBox/RTWeapon");
					RT.SetActive(true);

					Vector3 Position = RT.transform.localPosition;
					Position.x = 0.0f;
					Position.y = 0.0f;
					Position.z = -1.0f;

					RT.transform.localPosition = Position;
					m_RTWeapon = RT;
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX_LIMIT_SALE)
				{
					// Limited-sale weapon boxes use the weapon-box layout plus the SpecialGun
					// counter, which shows how many purchases are left.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					transform.Find("UIGunBox/SpecialGun/Buy_Font").gameObject.SetActive(true);

					// The counter text is Param02 minus the recorded BuyCount, over Param02. For
					// example, Param02 3 with BuyCount 1 gives "2 / 3". With no day-limit record,
					// the fixed text "3 / 3" is shown. SetLabel rebuilds the same text later.
					GameServiceInfo.DayLimitProductInfo Info = DataManager.Instance().m_ServiceInfo.GetDayLimitProductInfo(m_ProductCode);
					if (Info != null)
					{
						transform.Find("UIGunBox/SpecialGun/Buy_Font").GetComponent<UILabel>().text = (ProductInfo.Param02 - Info.BuyCount).ToString() + " / " + ProductInfo.Param02.ToString();
					}
					else
					{
						transform.Find("UIGunBox/SpecialGun/Buy_Font").GetComponent<UILabel>().text = "3 / 3";
					}

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}

					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();

					// RenderTexture
					GameObject RT = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().GetRTImage(ProductInfo.Param01);
					// Same reparenting as the weapon-box branch, except the preview sits at z −7
					// inside RTWeapon.
					RT.transform.parent = transform.Find("UIGunBox/RTWeapon");
					RT.SetActive(true);

					Vector3 Position = RT.transform.localPosition;
					Position.x = 0.0f;
					Position.y = 0.0f;
					Position.z = -7.0f;

					RT.transform.localPosition = Position;
					m_RTWeapon = RT;
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_SLOT)
				{
					// Weapon-slot products show the Slot panel with an empty slot-name label.
					// RefreshWeaponSlotInfo later swaps in the next slot product's price and icon.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					int CurSlotCount = DataManager.Instance().m_MyWeaponList.GetMaxWeaponSlotCount();
					transform.FindChild("UIGunBox/Slot/Label_SlotName").GetComponent<UILabel>().text = "";

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_INVENTORY_EXT)
				{
					// Inventory-extension products show the Inven panel with the product's own
					// icon. The buy button shows the price and currency icon.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Inven/Icon").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
					transform.FindChild("UIGunBox/Inven/Icon").GetComponent<UISprite>().MakePixelPerfect();
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.PACKAGE_ITEM)
				{
					// Package items use a smaller name font (28) and the ETC panel. The discount
					// widgets were hidden above, so Button_Price and Sale appear only when
					// Discount is above 0. In that case Button_Price shows DiscountPrice while
					// Buy_OrCash01 still shows the full Price.
					transform.Find("UIGunBox/Label_Name").gameObject.GetComponent<UILabel>().fontSize = 28;
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(true);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					if (ProductInfo.Discount > 0)
					{
						transform.Find("UIGunBox/Button_Price").gameObject.SetActive(true);

						transform.Find("UIGunBox/Sale").gameObject.SetActive(true);
						transform.Find("UIGunBox/Sale/Label Sale01").gameObject.GetComponent<UILabel>().text = "-" + ProductInfo.Discount + "%";

						transform.Find("UIGunBox/Button_Price/Label_Price").gameObject.GetComponent<UILabel>().text = ProductInfo.DiscountPrice.ToString();
						transform.FindChild("UIGunBox/Button_Price/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
						transform.FindChild("UIGunBox/Button_Price/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					transform.FindChild("UIGunBox/ETC/Icon").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
					transform.FindChild("UIGunBox/ETC/Icon").GetComponent<UISprite>().MakePixelPerfect();

					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.EQUIPMENT)
				{
					// Equipment previews use the render-texture path like weapon boxes. The render
					// image is requested with Param01 plus 2, not Param01.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}

					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();



					// RenderTexture
					GameObject RT = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().GetRTImage(ProductInfo.Param01 + 2);
					// Reparented and centred at z −1 inside RTWeapon, then kept in m_RTWeapon, as
					// in the weapon-box branch.
					RT.transform.parent = transform.Find("UIGunBox/RTWeapon");
					RT.SetActive(true);


					Vector3 Position = RT.transform.localPosition;
					Position.x = 0.0f;
					Position.y = 0.0f;
					Position.z = -1.0f;

					RT.transform.localPosition = Position;

					m_RTWeapon = RT;
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.EQUIPMENT_INVENTORY_EXT)
				{
					// Equipment inventory extension uses the Inven panel with the product icon,
					// the same way as weapon inventory extension.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Inven/Icon").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
					transform.FindChild("UIGunBox/Inven/Icon").GetComponent<UISprite>().MakePixelPerfect();
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.BAND_ITEMS)
				{
					// Band items show the ETC panel with the product's own icon, and the standard
					// price and currency button.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(true);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/ETC/Icon").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
					transform.FindChild("UIGunBox/ETC/Icon").GetComponent<UISprite>().MakePixelPerfect();

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.VIP_PACKAGE)
				{
					// VIP packages use the same ETC-panel layout as band items.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(true);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/ETC/Icon").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
					transform.FindChild("UIGunBox/ETC/Icon").GetComponent<UISprite>().MakePixelPerfect();

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();

				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.DOG_BOX)
				{
					// Dog boxes use the render-texture preview. The popup's image is chosen by
					// Param01 and centred at z −1 inside RTWeapon.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}

					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();

					// RenderTexture
					GameObject RT = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().GetRTImage(ProductInfo.Param01);
					RT.transform.parent = transform.Find("UIGunBox/RTWeapon");
					RT.SetActive(true);


					Vector3 Position = RT.transform.localPosition;
					Position.x = 0.0f;
					Position.y = 0.0f;
					Position.z = -1.0f;

					RT.transform.localPosition = Position;

					m_RTWeapon = RT;
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.DOG_INVENTORY_EXT)
				{
					// Dog inventory extension uses the Inven panel with the product icon.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Inven/Icon").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
					transform.FindChild("UIGunBox/Inven/Icon").GetComponent<UISprite>().MakePixelPerfect();
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}

					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.PVP_TREASURE_TICKET)
				{
					// PVP treasure tickets re-enable the PVP node that was hidden at the top of
					// this method, and clear its comment label.
					transform.FindChild("UIGunBox/Exchange").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Slot").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Inven").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/RTWeapon").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/ETC").gameObject.SetActive(false);
					transform.FindChild("PVP").gameObject.SetActive(true);

					transform.FindChild("UIGunBox/Button_Buy/Icon").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_Font").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.SetActive(true);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash02").gameObject.SetActive(false);
					transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").gameObject.GetComponent<UILabel>().text = ProductInfo.Price.ToString();
					transform.FindChild("UIGunBox/Button_Buy/Label_Gunsmith").gameObject.SetActive(false);

					int Price = CommonDefine.ItemIconTypeDef.NONE;
					if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
					{
						Price = CommonDefine.ItemIconTypeDef.WON;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
					{
						Price = CommonDefine.ItemIconTypeDef.DOLLAR;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
					{
						Price = CommonDefine.ItemIconTypeDef.GOLD;
					}
					else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
					{
						Price = CommonDefine.ItemIconTypeDef.WATER;
					}

					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
					transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
					transform.FindChild("PVP/Vip_Comment").GetComponent<UILabel>().text = "";
				}

			}

			// These three time-limit badges are hidden for every product, whatever the layout, so
			// at most one of them is re-enabled below.
			transform.Find("UIGunBox/Gunbox_Package").gameObject.SetActive(false);
			transform.Find("UIGunBox/Unique_Package").gameObject.SetActive(false);
			transform.Find("UIGunBox/Date").gameObject.SetActive(false);

			// When the product has a limited-sale record, its EndTime is counted in seconds from a
			// fixed base time parsed from the string, and only the month and day go into text key
			// 25037. For example, an EndTime of 86400 gives the day after the base. Param02 0, 1
			// or 2 picks the Date, Gunbox_Package or Unique_Package badge; any other value shows
			// none.
			GameServiceInfo.ProductLimitSaleInfo sInfo = DataManager.Instance().m_ServiceInfo.GetProductLimitSaleInfo(m_ProductCode);
			if (sInfo != null)
			{
				System.DateTime date = System.DateTime.Parse("2000-01-01 00:00:00");
				date = date.AddSeconds(sInfo.EndTime);
				
				if (ProductInfo.Param02 == 0)
				{
					transform.Find("UIGunBox/Date").gameObject.SetActive(true);
					transform.Find("UIGunBox/Date/Label_Term").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25037, 0, new string[] { date.Month.ToString(), date.Day.ToString() });
				}
				else if (ProductInfo.Param02 == 1)
				{
					transform.Find("UIGunBox/Gunbox_Package").gameObject.SetActive(true);
					transform.Find("UIGunBox/Gunbox_Package/Label_Term").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25037, 0, new string[] { date.Month.ToString(), date.Day.ToString() });
				}
				else if (ProductInfo.Param02 == 2)
				{
					transform.Find("UIGunBox/Unique_Package").gameObject.SetActive(true);
					transform.Find("UIGunBox/Unique_Package/Label_Term").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25037, 0, new string[] { date.Month.ToString(), date.Day.ToString() });
				}
			}
		}
	}


	/// <summary>
	/// UIButton On Click.
	/// BuyItemCT 에 있는 버튼 누름
	/// </summary>
	public void On_Buy()
	{
		// A click is ignored while the popup has a purchase in flight or this row is running a
		// reveal. Both checks come before the click sound, so ignored clicks stay silent.
		if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().IsBuyRequest()) return;

		if (m_ShowOpenBox) return;
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		// 골드, 캐시, 물, 하트
		if (m_Type <= 2)
		{
			// Goods types look the product up again at click time. An unknown code opens no popup
			// at all.
			ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
			if (ProductInfo != null)
			{
				if (m_Type == 0)
				{
					// With both FirstBuy and EventBuy events, a GetCashChargeEvent() result of 0
					// shows text 25285 with both event descriptions. Any other result shows 25286
					// with only the EventBuy description. Confirming runs BuyItem; cancelling runs
					// nothing.
					GameServiceInfo.ProductEventInfo Info1 = DataManager.Instance().m_ServiceInfo.IsProductEventInfo(m_ProductCode, CommonDefine.CashEvent.FirstBuy);
					GameServiceInfo.ProductEventInfo Info2 = DataManager.Instance().m_ServiceInfo.IsProductEventInfo(m_ProductCode, CommonDefine.CashEvent.EventBuy);

					if (Info1 != null && Info2 != null)
					{
						// 정보 다 받아짐
						if (DataManager.Instance().m_MyUserInfo.GetCashChargeEvent() == 0)
						{
							ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25285, 0, new string[] { ProductInfo.ProductName, ProductInfo.Amount.ToString(), Info1.EventDesc.ToString(), Info2.EventDesc.ToString() }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
						}
						else
						{
							ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25286, 0, new string[] { ProductInfo.ProductName, ProductInfo.Amount.ToString(), Info2.EventDesc }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
						}
					}
					else if (Info1 != null)
					{
						// 첫구매 이벤트 있음
						if ((DataManager.Instance().m_MyUserInfo.GetCashChargeEvent() & 0x01) == 0)	//사용가능한 첫구매 이벤트가 있는지 확인
						{
							// This branch tests only the low bit of the charge-event value: 0 or 2
							// show the first-buy description, while 1 or 3 fall through to the
							// plain confirmation text 25287.
							ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25286, 0, new string[] { ProductInfo.ProductName, ProductInfo.Amount.ToString(), Info1.EventDesc }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
						}
						else
						{
							ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25287, 0, new string[] { ProductInfo.ProductName, ProductInfo.Amount.ToString() }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);	//이벤트 적용 없이 구매 확인창 열기
						}
					}
					else
					{
						// With no events, product codes 10001 to 10015 inclusive replace the
						// product's own name with text 2171 in the confirmation. Other codes use
						// ProductName.
						string ProductName = null;
						if (ProductInfo.ProductCode >= 10001 && ProductInfo.ProductCode <= 10015)
						{
							ProductName = LocalizationTable.GetLocalizationText(2171, 0);
							ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25287, 0, new string[] { ProductName, ProductInfo.Amount.ToString() }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
						}
						else
						{
							ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25287, 0, new string[] { ProductInfo.ProductName, ProductInfo.Amount.ToString() }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
						}
					}
                }
				else
				{
					string ProductName = null;    //'다이아' 가 표시되지않던현상해결(임시처리)

					if (ProductInfo.ProductCode >= 10011 && ProductInfo.ProductCode <= 10015)
					{
						// For goods types other than 0, codes 10011 to 10015 inclusive take their
						// display name from key 25018, and 10021 to 10025 from key 2172. Every
						// other code uses the product's own ProductName.
						ProductName = LocalizationTable.GetLocalizationText(25018, 0);
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25287, 0, new string[] { ProductName, ProductInfo.Amount.ToString() }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
					}
					else if (ProductInfo.ProductCode >= 10021 && ProductInfo.ProductCode <= 10025)
					{
						ProductName = LocalizationTable.GetLocalizationText(2172, 0);
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25287, 0, new string[] { ProductName, ProductInfo.Amount.ToString() }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
					}
					else
					{
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25287, 0, new string[] { ProductInfo.ProductName, ProductInfo.Amount.ToString() }), new UIEHPopupBasic02.delegateResult(BuyItem), null, "취소", "확인", false);
					}
				}
			}
		}
		else
		{
			// Types above 2 get no confirmation here. BuyItem shows any type-specific confirmation
			// itself.
			BuyItem();
		}
	}

	/// <summary>
	/// 아이템 구매 요청
	/// </summary>
	public void BuyItem()
	{
		// Reached either from a confirmation popup or directly from On_Buy. An unknown code does
		// nothing. Otherwise the product's ItemType selects the purchase path.
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			// The limited-sale gate comes before every item type. A product outside its sale
			// window opens error popup −17 and goes no further.
			if (!DataManager.Instance().m_ServiceInfo.IsEnableProductLimitSale(m_ProductCode))
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(-17);
				return;
			}

			// Water is bought through the platform store on handheld devices, through
			// PurchaseManager on the object named "Game". Every other device type sends a test
			// request instead, then raises the buy-request flag and opens wait popup 2 with
			// BuyRequestComplete as its close callback. The handheld path sets neither here.
			if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WATER)
			{
				if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
				{
					return;
				}

				// 마켓인지 테스트인지는 여기서 구분한다.
				if (SystemInfo.deviceType == DeviceType.Handheld)
				{
					// 결제창 호출
					GameObject.Find("Game").GetComponent<PurchaseManager>().PurchaseItem(m_ProductCode);
				}
				else
				{
					// Test
					CSDataProcessor.Instance().RequestBuyWaterForTest(m_ProductCode);

					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.GOLD)
			{
				// Gold goes straight to the server after the balance check. The flag and the wait
				// popup make On_Buy ignore further clicks until BuyRequestComplete runs.
				if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
				{
					return;
				}

				CSDataProcessor.Instance().RequestBuyGold(m_ProductCode);
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.HEART)
			{
				// Hearts pass the balance check first. In guest mode, only an informational popup
				// (text 25214) opens and no request is sent.
				if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
				{
					return;
				}

				if (GameScript.GuestMode)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25214, 0), null, false);
				}
				else
				{
					CSDataProcessor.Instance().RequestBuyHeart(m_ProductCode);
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_COMPOSE)
			{
				// 더블 강화 팝업이 열려있으면 닫는다.
				if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunLevelupDouble != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunLevelupDouble.activeSelf)
				{
					// Weapon compose is not a purchase. If the double level-up popup is open it is
					// closed, then the buy popup is closed, and the gun-work popup opens in their
					// place. No price check is made.
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().ClosePopup();
				}

				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().ClosePopup();
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GunWork();
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX)
			{
				// A full weapon inventory opens guide popup 3 and stops. Water-priced boxes ask
				// for confirmation with the price before BuyWeaponBox runs; other price types buy
				// immediately.
				if (DataManager.Instance().m_MyWeaponList.GetInventoryWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(3, null);
					return;
				}

				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25288, 0, new string[] { ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyWeaponBox), null, "취소", "확인", false);
				}
				else
				{
					BuyWeaponBox();
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX_LIMIT_SALE)
			{
				// The per-day limit applies only when a day-limit record exists. For example,
				// Param02 3 with BuyCount 3 opens error −23. The capacity check here uses
				// GetWeaponCount, whereas the plain weapon-box branch uses
				// GetInventoryWeaponCount.
				GameServiceInfo.DayLimitProductInfo Info = DataManager.Instance().m_ServiceInfo.GetDayLimitProductInfo(m_ProductCode);
				if (Info != null)
				{
					if (Info.BuyCount >= ProductInfo.Param02)
					{
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(-23);
						return;
					}
				}

				if (DataManager.Instance().m_MyWeaponList.GetWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount())
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(3, null);
					return;
				}

				BuyWeaponBox();
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.BAND_ITEMS)
			{
				// Band items with detail type 1 buy through BuyWeaponBox and detail type 2 through
				// BuyEquipmentBox, each after its own confirmation. Other detail types do nothing.
				if (ProductInfo.ItemDetailType == 1)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25354, 0, new string[] { ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyWeaponBox), null, "취소", "확인", false);
				}
				else if (ProductInfo.ItemDetailType == 2)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25355, 0, new string[] { ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyEquipmentBox), null, "취소", "확인", false);
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_SLOT)
			{
				// Only gold and water prices have confirmation texts (25289 and 25290). A weapon
				// slot with any other price type does nothing on click.
				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25289, 0, new string[] { ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyWeaponSlot), null, "취소", "확인", false);
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25290, 0, new string[] { ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyWeaponSlot), null, "취소", "확인", false);
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_INVENTORY_EXT)
			{
				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25291, 0, new string[] { ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyWeaponInven), null, "취소", "확인", false);
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25292, 0, new string[] { ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyWeaponInven), null, "취소", "확인", false);
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.PACKAGE_ITEM)
			{
				// Packages open a dedicated package popup, which calls BuyPackageItem on
				// confirmation. The price check is left to that popup's flow.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopBuyPackage(m_ProductCode, new UIEHPopupBuyPackage.delegateResult(BuyPackageItem));
			}


			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.EQUIPMENT)
			{
				// Capacity counts only unequipped equipment. When it is full, guide popup 6 opens.
				// Water-priced boxes confirm with text 2076 as the item name; others buy at once.
				if (DataManager.Instance().m_MyEquipmentList.GetMyNonEquipedEquipmentCount() >= DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount())
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(6, null);
					return;
				}

				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25293, 0, new string[] { LocalizationTable.GetLocalizationText(2076, 0), ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyEquipmentBox), null, "취소", "확인", false);
				}
				else
				{
					BuyEquipmentBox();
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.EQUIPMENT_INVENTORY_EXT)
			{
				// The confirmation text shows the amount added and the price. Only gold and water
				// prices open it.
				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25279, 0, new string[] { ProductInfo.Amount.ToString(), ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyEquipInven), null, "취소", "확인", false);
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25280, 0, new string[] { ProductInfo.Amount.ToString(), ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyEquipInven), null, "취소", "확인", false);
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.VIP_PACKAGE)
			{
				// 결제 요청 후 보유아이템 추가
				if (SystemInfo.deviceType == DeviceType.Handheld)
				{
					// VIP packages use the platform store on handheld devices. Elsewhere a test
					// request goes out with wait popup 2 but no close callback, and the
					// buy-request flag is not raised.
					GameObject.Find("Game").GetComponent<PurchaseManager>().PurchaseItem(m_ProductCode);
				}
				else
				{
					CSDataProcessor.Instance().RequestBuyWaterForTest(m_ProductCode);
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.DOG_BOX)
			{
				// A full dog inventory opens guide popup 7. Water-priced dog boxes confirm with
				// the product name and price; others call BuyDogBox at once.
				if (DataManager.Instance().m_MyDogList.GetMyDogCount() >= DataManager.Instance().m_MyDogList.GetMaxInvenCount())
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(7, null);
					return;
				}

				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25293, 0, new string[] { ProductInfo.ProductName, ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyDogBox), null, "취소", "확인", false);
				}
				else
				{
					BuyDogBox();
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.EXP_BOOST_LAMP)
			{
				// Lamp names come from key 25016 indexed by product code, not from ProductName.
				string ItemName = LocalizationTable.GetLocalizationText(25016, ProductInfo.ProductCode);
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25293, 0, new string[] { ItemName, ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyLamp), null, "취소", "확인", false);
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.NEW_PACKAGE)
			{
				// New packages always confirm first. BuyNewPackage then chooses the store path or
				// the test path.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0),
											  LocalizationTable.GetLocalizationText(25293, 0, new string[] { LocalizationTable.GetLocalizationText(25016, m_ProductCode), ProductInfo.Price.ToString() }),
											   new UIEHPopupBasic02.delegateResult(BuyNewPackage), null, "취소", "확인", false);
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.DOG_INVENTORY_EXT)
			{
				// Dog inventory extension mirrors the equipment inventory branch, with its own
				// gold and water texts.
				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25294, 0, new string[] { ProductInfo.Amount.ToString(), ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyDogInven), null, "취소", "확인", false);
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25295, 0, new string[] { ProductInfo.Amount.ToString(), ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyDogInven), null, "취소", "확인", false);
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.VIP_BOOSTER)
			{
				// 구매 확인 다이얼로그 
				if (DataManager.Instance().m_ServiceInfo.IsApplyLampBoost())
				{
					// While a lamp boost is active, a booster at the same level as the active one
					// is refused with text 25215, and a lower one with 25216. For example, active
					// type 2 with a detail type 1 product is blocked, while a higher detail type
					// reaches the VIP buy popup.
					if (DataManager.Instance().m_ServiceInfo.GetVIPBoostType() == ProductInfo.ItemDetailType)
					{
						// 사용중인 부스터 아이템
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25215, 0), null, false);
						return;
					}
					else if (DataManager.Instance().m_ServiceInfo.GetVIPBoostType() > ProductInfo.ItemDetailType)
					{
						// 사용중인 부스터 아이템보다 레벨이 낮음       사용중인 부스터 : LV2  --- 구매하려는 부스터 LV1
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25216, 0), null, false);
						return;
					}
				}

				// Reached when no boost is active or the product's level is above the active one.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopVIPBuy(m_ProductCode);
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.PVP_TREASURE_TICKET)
			{
				// PVP tickets confirm with the amount and price, using gold or water texts. Other
				// price types do nothing.
				if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25217, 0, new string[] { ProductInfo.Amount.ToString(), ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyPVPTicket), null, "취소", "확인", false);
				}
				else if (ProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25218, 0, new string[] { ProductInfo.Amount.ToString(), ProductInfo.Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyPVPTicket), null, "취소", "확인", false);
				}
			}
			else if (ProductInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_SPECIAL_ABILITY_MATERIAL)
			{
				// 무기 설계도 유니크 마테리얼 구매.
				CSDataProcessor.Instance().RequestBuyWeaponSpecialAilityMaterial(m_ProductCode);
				// Special-ability materials are requested at once, with no price check or
				// confirmation. The wait popup has no close callback and the buy-request flag is
				// not raised.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
			}
		}
	}

	/// <summary>
	/// 무기 슬롯 구매.
	/// </summary>
	public void BuyWeaponSlot()
	{
		// The stored code is replaced with the fixed code 10088 before the lookup. This call and
		// every later use of m_ProductCode on this row, including GetProductCode, see that code
		// until SetItemInfo or RefreshWeaponSlotInfo changes it.
		m_ProductCode = 10088;
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			// The player's current slot count is compared with the service-wide maximum. At or
			// above it, popup text 25219 opens and nothing is bought.
			int CurSlotCount = DataManager.Instance().m_MyWeaponList.GetMaxWeaponSlotCount();
			if (CurSlotCount >= DataManager.Instance().m_ServiceInfo.GetMaxWeaponSlotCount())
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25219, 0), null, false);
				return;
			}

			// CheckPrice returning false ends the purchase silently here; any message is left to
			// CheckPrice.
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}

			CSDataProcessor.Instance().RequestBuyWeaponSlot(m_ProductCode);
			// The popup is given this row's game object along with the request, then the flag and
			// the wait popup guard the row until BuyRequestComplete runs.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetWeaponSlotItem(gameObject);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
		}
	}

	/// <summary>
	/// 무기 인벤토리 확장 구매.
	/// </summary>
	public void BuyWeaponInven()
	{
		// An unknown product or a failed balance check returns before any request. Only then is
		// the inventory extension sent.
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}
		}
		else
		{
			return;
		}

		CSDataProcessor.Instance().RequestBuyWeaponInven(m_ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
	}

	/// <summary>
	/// 무기 상자 구매.
	/// </summary>
	public void BuyWeaponBox()
	{
		// The popup sends the box request and keeps this row's game object. No wait popup is
		// opened here, and the buy-request flag is raised only after the request call returns.
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().RequestBuyWeaponBox(gameObject, m_ProductCode);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		}
	}

	/// <summary>
	/// 패키지 상품구매
	/// </summary>
	public void BuyPackageItem()
	{
		// No lookup or balance check is made here; the request goes out with the stored code,
		// followed by the flag and the wait popup.
		CSDataProcessor.Instance().RequestBuyPackageItem(m_ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
	}

	/// <summary>
	/// 장비 상자 구매
	/// </summary>
	private void BuyEquipmentBox()
	{
		// Same flow as BuyWeaponBox, through the popup's equipment-box request.
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().RequestBuyEquipmentBox(gameObject, m_ProductCode);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		}
	}

	/// <summary>
	/// 장비 보관함 확장
	/// </summary>
	private void BuyEquipInven()
	{
		// Like BuyWeaponInven: a null product or a failed balance check stops before the request.
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}
		}
		else
		{
			return;
		}

		CSDataProcessor.Instance().RequestBuyEquipmentInven(m_ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
	}

	/// <summary>
	/// Unlike the inventory methods, a null lookup skips the balance check but does not stop the
	/// purchase.
	/// </summary>
	private void BuyNewPackage()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}
		}

		// 마켓인지 테스트인지는 여기서 구분한다.
		if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			// On handheld devices the wait popup opens first, then the server is asked to check
			// the package. Other devices send a test purchase through the popup and raise the
			// flag.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
			CSDataProcessor.Instance().RequestCheckNewPackageItem(m_ProductCode);	//새로운 패키지 아이템 구매 체크함수
		}
		else
		{
			// Test
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().RequestBuyNewPackage(m_ProductCode);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		}
	}

	/// <summary>
	/// As in BuyNewPackage, a null lookup only skips the balance check; the lamp request still goes
	/// through the popup.
	/// </summary>
	private void BuyLamp()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().RequestBuyLamp(m_ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
	}

	/// <summary>
	/// Same flow as BuyWeaponBox, through the popup's dog-box request.
	/// </summary>
	private void BuyDogBox()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().RequestBuyDogBox(gameObject, m_ProductCode);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		}
	}

	/// <summary>
	/// A null product or a failed balance check stops here. Otherwise the dog inventory extension
	/// is requested with the flag and the wait popup.
	/// </summary>
	private void BuyDogInven()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}
		}
		else
		{
			return;
		}

		CSDataProcessor.Instance().RequestDogSearchDogInvenExt(m_ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
	}

	/// <summary>
	/// The null and balance checks match the other inventory methods, but the flag and the wait
	/// popup are set up before the ticket request is sent.
	/// </summary>
	private void BuyPVPTicket()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price))
			{
				return;
			}
		}
		else
		{
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().SetBuyRequest(true);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
		CSDataProcessor.Instance().RequestBuyPVPTicket(m_ProductCode);
	}

	/// <summary>
	/// UIGunBox 쪽에서 호출함 .
	/// </summary>
	/// <param name="WeaponIndex"></param>
	public void BeginBoxOpen(int WeaponIndex, EWeaponName WeaponSN)
	{
		// Starts the weapon reveal as a coroutine on this row, so the row must be active for it to
		// run.
		StartCoroutine(ShowBoxOpen(WeaponIndex, WeaponSN));
	}

	/// <summary>
	/// 무기 상자 연출.
	/// </summary>
	/// <returns></returns>
	IEnumerator ShowBoxOpen(int WeaponIndex, EWeaponName WeaponSN)
	{
		// Set first, so a click during the whole 3.2-second reveal is ignored by On_Buy.
		m_ShowOpenBox = true;

		// Only these three product codes trigger a 3D box animation; any other code plays just the
		// 2D open animation below.
		if (m_ProductCode == 10051)	// 개구리
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim01();
		}
		else if (m_ProductCode == 10301)	// 아이언맨 2
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim02();
		}
		else if (m_ProductCode == 10088)	// 캡틴 아메리카
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim06();
		}

		// Plays the GunBox_Open clip on the UIGunBox Animation component and the box purchase
		// sound.
		transform.FindChild("UIGunBox").animation.Play("GunBox_Open");
		Sound_BuyGunBox();

		// The weapon image comes from the weapon table by WeaponSN. An unknown id keeps whatever
		// sprite the image had before.
		WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(WeaponSN);
		if (WeaponInfo != null)
		{
			transform.FindChild("UIGunBox/M4A1/GunImage").GetComponent<UISprite>().spriteName = WeaponInfo.spriteName;
			transform.FindChild("UIGunBox/M4A1/GunImage").GetComponent<UISprite>().MakePixelPerfect();
		}

		// Only the gun image is revealed; the equipment and dog images stay hidden.
		transform.FindChild("UIGunBox/M4A1").gameObject.SetActive(true);
		transform.FindChild("UIGunBox/M4A1/GunImage").gameObject.SetActive(true);
		transform.FindChild("UIGunBox/M4A1/Equipment").gameObject.SetActive(false);
		transform.FindChild("UIGunBox/M4A1/Dog").gameObject.SetActive(false);

		// The three waits add up to 3.2 seconds before the reveal ends.
		yield return new WaitForSeconds(2.0f);

		yield return new WaitForSeconds(0.2f);

		yield return new WaitForSeconds(1.0f);

		// 무기 상세 정보 API 요청
		ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();
		// The 3D box is reset and the gun info popup opens for the obtained weapon's index.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GunInfo(WeaponIndex, 0, 0);

		/// <summary>
		/// UIGunBox.cs 에서 연출이 진행중임을 체크 해제.
		/// </summary>
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().EndShowOpenBox();

		// Cleared last, after the popup has been told the reveal ended, so this row accepts clicks
		// again only once the info popup is open.
		m_ShowOpenBox = false;

		yield break;
	}

	/// <summary>
	/// 장비 상자 연출.
	/// UIGunBox 에서 호출함.
	/// </summary>
	/// <param name="EquipIndex"></param>
	public void BeginBoxOpen2(int EquipIndex, int EquipSN)
	{
		// Starts the equipment reveal coroutine; the same timing and flag rules as BeginBoxOpen
		// apply.
		StartCoroutine(ShowBoxOpen2(EquipIndex, EquipSN));
	}

	IEnumerator ShowBoxOpen2(int EquipIndex, int EquipSN)
	{
		// Blocks On_Buy for the length of the equipment reveal.
		m_ShowOpenBox = true;

		// Codes 10201, 10204 and 10203 each pick their own 3D animation; other codes get none.
		if (m_ProductCode == 10201)
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim03();
		}
		else if (m_ProductCode == 10204)
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim04();
		}
		else if (m_ProductCode == 10203)
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim05();
		}

		transform.FindChild("UIGunBox").animation.Play("GunBox_Open");
		Sound_BuyGunBox();

		// The equipment is found by EquipIndex among the player's equipment, then its sprite is
		// taken from the equipment table by its EquipnSN. The EquipSN argument is not read.
		MyEquipmentList.MYEquipmentInfo EquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(EquipIndex);
		if (EquipmentInfo != null)
		{
			transform.FindChild("UIGunBox/M4A1/Equipment/EquipImage").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipmentInfo.EquipnSN).spriteName;
			transform.FindChild("UIGunBox/M4A1/Equipment/EquipImage").GetComponent<UISprite>().MakePixelPerfect();
		}

		// Only the equipment image is revealed under M4A1.
		transform.FindChild("UIGunBox/M4A1").gameObject.SetActive(true);
		transform.FindChild("UIGunBox/M4A1/GunImage").gameObject.SetActive(false);
		transform.FindChild("UIGunBox/M4A1/Equipment").gameObject.SetActive(true);
		transform.FindChild("UIGunBox/M4A1/Dog").gameObject.SetActive(false);

		yield return new WaitForSeconds(2.0f);

		yield return new WaitForSeconds(0.2f);

		yield return new WaitForSeconds(1.0f);

		ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();
		// After the 3.2-second wait, the 3D box is reset and the equipment info popup opens for
		// EquipIndex.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, -1, EquipIndex, -1, -1f, -1f, -1f);

		/// <summary>
		/// UIGunBox.cs 에서 연출이 진행중임을 체크 해제.
		/// </summary>
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().EndShowOpenBox();

		// Cleared after EndShowOpenBox, as in the weapon reveal.
		m_ShowOpenBox = false;

		yield break;
	}

	/// <summary>
	/// 도그 상자 연출.
	/// UIGunBox 에서 호출함.
	/// </summary>
	/// <param name="DogIndex"></param>
	public void BeginBoxOpen3(int DogIndex, int DogSN)
	{
		// Starts the dog reveal coroutine on this row.
		StartCoroutine(ShowBoxOpen3(DogIndex, DogSN));
	}

	IEnumerator ShowBoxOpen3(int DogIndex, int DogSN)
	{
		// Blocks On_Buy for the length of the dog reveal.
		m_ShowOpenBox = true;

		// Only codes 10601 and 10602 have a 3D dog-box animation.
		if (m_ProductCode == 10601)
		{
			ObjectManagerScript.UIManagerScript.UI_3DDogBoxScript.PlayAnim01();
		}
		else if (m_ProductCode == 10602)
		{
			ObjectManagerScript.UIManagerScript.UI_3DDogBoxScript.PlayAnim02();
		}

		transform.FindChild("UIGunBox").animation.Play("GunBox_Open");
		Sound_BuyGunBox();

		// The dog's sprite is looked up by DogSN; DogIndex is used only for the info popup opened
		// at the end.
		SearchDogTable.DogInfo DogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(DogSN);
		if (DogInfo != null)
		{
			transform.FindChild("UIGunBox/M4A1/Dog/DogImage").GetComponent<UISprite>().spriteName = DogInfo.spriteName;
			transform.FindChild("UIGunBox/M4A1/Dog/DogImage").GetComponent<UISprite>().MakePixelPerfect();
		}

		// Only the dog image is revealed under M4A1.
		transform.FindChild("UIGunBox/M4A1").gameObject.SetActive(true);
		transform.FindChild("UIGunBox/M4A1/GunImage").gameObject.SetActive(false);
		transform.FindChild("UIGunBox/M4A1/Equipment").gameObject.SetActive(false);
		transform.FindChild("UIGunBox/M4A1/Dog").gameObject.SetActive(true);

		yield return new WaitForSeconds(2.0f);

		yield return new WaitForSeconds(0.2f);

		yield return new WaitForSeconds(1.0f);

		// After the 3.2-second wait, the 3D dog box is reset and the dog info popup opens in
		// UI_INFO mode.
		ObjectManagerScript.UIManagerScript.UI_3DDogBoxScript.Init();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingDogInfo(CommonDefine.EDogInfoMode.UI_INFO, DogIndex);

		/// <summary>
		/// UIGunBox.cs 에서 연출이 진행중임을 체크 해제.
		/// </summary>
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().EndShowOpenBox();

		// Cleared after EndShowOpenBox, as in the other reveals.
		m_ShowOpenBox = false;

		yield break;
	}

	/// <summary>
	/// 구매 요청 응답.
	/// </summary>
	/// <param name="Success"></param>
	public void BuyRequestComplete(bool Success)
	{
		// Close callback of the wait popup. It passes the success result to the buy popup, which
		// owns the buy-request flag.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(Success);
	}

	public void Sound_BuyGunBox()
	{
		// Shared by all three reveals so they play the same purchase sound.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunbox, false);
	}

	/// <summary>
	/// 무기 슬롯 확장 UI 갱신.
	/// </summary>
	public void RefreshWeaponSlotInfo()
	{
		// Finds the product for the next slot after the current count. For example, with 3 slots
		// and a service maximum of 5, it looks up WEAPON_SLOT products for 4 and takes the first.
		// At the maximum, or when no product matches, nothing changes.
		int CurSlotCount = DataManager.Instance().m_MyWeaponList.GetMaxWeaponSlotCount();
		if (CurSlotCount < DataManager.Instance().m_ServiceInfo.GetMaxWeaponSlotCount())
		{
			List<ProductList.ProductInfo> ProductInfoList = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.WEAPON_SLOT, CurSlotCount + 1);
			if (ProductInfoList.Count > 0)
			{
				// Both the stored code and m_Info switch to the next slot's product, so the next
				// click buys that slot.
				m_ProductCode = ProductInfoList[0].ProductCode;
				m_Info = ProductInfoList[0];

				transform.FindChild("UIGunBox/Button_Buy/Buy_OrCash01").GetComponent<UILabel>().text = ProductInfoList[0].Price.ToString();

				int Price = CommonDefine.ItemIconTypeDef.NONE;
				if (ProductInfoList[0].PriceType == CommonDefine.ItemPriceTypeDef.CASH_WON)
				{
					Price = CommonDefine.ItemIconTypeDef.WON;
				}
				else if (ProductInfoList[0].PriceType == CommonDefine.ItemPriceTypeDef.CASH_DOLLAR)
				{
					Price = CommonDefine.ItemIconTypeDef.DOLLAR;
				}
				else if (ProductInfoList[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					Price = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (ProductInfoList[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					Price = CommonDefine.ItemIconTypeDef.WATER;
				}

				transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(Price);
				transform.FindChild("UIGunBox/Button_Buy/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
	}

	public int GetProductCode()
	{
		// Reflects the latest SetItemInfo, BuyWeaponSlot or RefreshWeaponSlotInfo change to the
		// stored code.
		return m_ProductCode;
	}

	public void SetLabel()
	{
		// Rebuilds the remaining-purchase counter with the same formula as SetItemInfo. For
		// example, Param02 5 with BuyCount 2 gives "3 / 5". With no day-limit record it shows "3 /
		// 3", and an unknown product leaves the label unchanged.
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (ProductInfo != null)
		{
			GameServiceInfo.DayLimitProductInfo Info = DataManager.Instance().m_ServiceInfo.GetDayLimitProductInfo(m_ProductCode);
			if (Info != null)
			{
				transform.Find("UIGunBox/SpecialGun/Buy_Font").GetComponent<UILabel>().text = (ProductInfo.Param02 - Info.BuyCount).ToString() + " / " + ProductInfo.Param02.ToString();
			}
			else
			{
				transform.Find("UIGunBox/SpecialGun/Buy_Font").GetComponent<UILabel>().text = "3 / 3";
			}
		}
	}
}
