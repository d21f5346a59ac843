/*
 * Drives the in-game item shop panel: it lists the in-game item products, shows the selected
 * item's price and description, and sends buy requests to the server. Open clears the selection
 * and the info panel, then runs LoadUI, which sizes the list once and refills it sorted by
 * SortOrder on every call. On_Buy asks for confirmation on WATER-priced items, then calls BuyItem,
 * which checks the price, sends the request and sets m_BuyRequest to block repeat presses. The
 * reply arrives through Process_Packet. It waits for the loading popup to close, then updates
 * money, inventory and the list, and clears the flag.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;

public class UIEHMainItem : UIEventHandler
{
    public GameObject UI_ShopItemInfo;
    public GameObject UI_ShopItemList;
    /// <summary>
    /// Code of the selected product; 0 means nothing is selected, and On_Buy does nothing until
    /// SetItemDesc stores a positive code.
    /// </summary>
    private int m_CurrentSelectProductCode = 0;
    /// <summary>
    /// List entry last passed to SetItemDesc; it is selected again after each list refill.
    /// </summary>
    private GameObject m_CurrentSelectItem = null;
    /// <summary>
    /// Set by the first bat purchase this instance handles, so the bat usage popup is offered only
    /// once per instance.
    /// </summary>
    private bool m_BuyBat = false;
    /// <summary>
    /// True from sending a buy request until the reply is handled or the wait popup completes;
    /// On_Buy ignores presses while it is set.
    /// </summary>
    private bool m_BuyRequest = false;

    public UIEHMainItem()
    {

    }

    protected override void Awake()
    {
        base.Awake();
        // With true, LoadUI returns at once, so nothing is built here; Open builds the list.
        StartCoroutine(LoadUI(true));
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Fades the panel in and clears the selection. The info panel goes back to the select-item
    /// text with an empty price and no currency icon, and then the list is filled.
    /// </summary>
    public override void Open()
    {
        m_BuyRequest = false;
        this.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        this.gameObject.GetComponent<TweenAlpha>().PlayForward();

        m_CurrentSelectProductCode = 0;
        m_CurrentSelectItem = null;
        
        UI_ShopItemInfo.transform.FindChild("Label_MainWeaponLabel").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText((int)LocalStringTable.STRING_TABLE_DEF2.STRING_TABLE_SELECT_ITEM, (int)CommonDefine.LocalStringTableDef.STRING_TABLE);
        UI_ShopItemInfo.transform.FindChild("IconGold").gameObject.SetActive(false);
        UI_ShopItemInfo.transform.FindChild("IconWater").gameObject.SetActive(false);
        UI_ShopItemInfo.transform.FindChild("Label_ItemPrice").GetComponent<UILabel>().text = "";
        StartCoroutine(LoadUI(false));
    }

    /// <summary>
    /// Creates the list slots only the first time, guarded by the inherited m_LoadUI flag, then
    /// refills them on every call.
    /// </summary>
    IEnumerator LoadUI(bool Test = false)
    {
        if(Test)
            yield break;

        if(!m_LoadUI)
        {
            InitShopItemList();
            m_LoadUI = true;
        }        

        SetShopItemList();

        yield break;
    }

    public override void Close()
    {
        // Hides the panel at once by setting its alpha to the fade tween's start value.
        this.gameObject.GetComponent<UIPanel>().alpha = this.gameObject.GetComponent<TweenAlpha>().from;
    }

    /// <summary>
    /// Sizes the list from the count of all in-game item products, before any mode filtering.
    /// </summary>
    public void InitShopItemList()
    {
        List<ProductList.ProductInfo> list = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.INGAME_ITEM);
        int Count = list.Count;

        UI_ShopItemList.GetComponent<Shop_ItemList>().Init(Count, 0);
    }
    
    public void SetShopItemList()
    {
        UI_ShopItemList.GetComponent<UIScrollView>().Stop();

        List<ProductList.ProductInfo> list = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.INGAME_ITEM);
        // Sort puts the higher SortOrder first: values 1, 3, 2 come out as 3, 2, 1.
        list.Sort(Sort);

        int Count = list.Count;
        UI_ShopItemList.GetComponent<Shop_ItemList>().Init2(Count);

        // Index counts only the slots actually filled, so a product skipped in mission mode leaves
        // no gap. For example, four products with the second skipped fill slots 0, 1 and 2.
        int Index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            // In mission mode, products whose ItemDetailType is 1034 are left out.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION && list[i].ItemDetailType == 1034)
            {
                continue;
            }
            UI_ShopItemList.GetComponent<Shop_ItemList>().SetItem(list[i].ProductCode, Index++);
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
        {
            // Mission mode adds one extra entry with code -1 after the products.
            UI_ShopItemList.GetComponent<Shop_ItemList>().SetItem(-1, Index++);
        }

        UI_ShopItemList.GetComponent<Shop_ItemList>().End();

        // Keeps the previous selection highlighted after a rebuild, such as the one that follows a
        // purchase.
        if(m_CurrentSelectItem != null)
        {
            UI_ShopItemList.GetComponent<Shop_ItemList>().SelectItem(m_CurrentSelectItem);
        }
    }

    public void On_Buy()
    {
        // The click plays even when the press is then ignored.
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        if (m_BuyRequest)
            return;

        if (m_CurrentSelectProductCode > 0)
        {            
            ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_CurrentSelectProductCode);
            if (Info != null)
            {
                // WATER-priced items need confirmation: the popup gets BuyItem as the confirm
                // callback and null for the other button. Other price types buy straight away.
                if(Info.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText((int)LocalStringTable.STRING_TABLE_DEF2.STRING_TABLE_CONFIRM, (int)CommonDefine.LocalStringTableDef.STRING_TABLE), LocalizationTable.GetLocalizationText((int)LocalStringTable.STRING_TABLE_DEF2.STRING_TABLE_SHOW_DIAMOND_USE, (int)CommonDefine.LocalStringTableDef.STRING_TABLE, System.Convert.ToString(Info.ProductName), System.Convert.ToString(Info.Price)), BuyItem, null,  "취소", "확인", false);
                }
                else
                {
                    BuyItem();
                }
            }
        }
    }

    /// <summary>
    /// Looks the product up again, because this may run later as a popup callback. If CheckPrice
    /// rejects the price, no request is sent and m_BuyRequest stays false. Otherwise it requests
    /// one unit and opens a wait popup whose completion callback clears the flag.
    /// </summary>
    public void BuyItem()
    {
        ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_CurrentSelectProductCode);
        if (Info != null)
        {
            if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(Info.PriceType, Info.Price))
                return;

            CSDataProcessor.Instance().RequestBuyInGameItem(m_CurrentSelectProductCode, 1);
            m_BuyRequest = true;

            m_PopupManger.Open_WaitLoading((int)UIEHPopupWaitLoading.EHPopupWaitLoading.EHPopup_Shop, true, BuyRequestComplete);
        }
    }

    /// <summary>
    /// Stores the chosen entry and code, then fills the info panel. A price type other than GOLD or
    /// WATER leaves both currency icons as they were.
    /// </summary>
    public void SetItemDesc(GameObject obj, int ProductCode, int PriceType, float Price, string Desc)
    {
        m_CurrentSelectItem = obj;
        m_CurrentSelectProductCode = ProductCode;

        if(UI_ShopItemInfo)
        {
            if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                UI_ShopItemInfo.transform.FindChild("IconGold").gameObject.SetActive(true);
                UI_ShopItemInfo.transform.FindChild("IconWater").gameObject.SetActive(false);
            }
            else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                UI_ShopItemInfo.transform.FindChild("IconGold").gameObject.SetActive(false);
                UI_ShopItemInfo.transform.FindChild("IconWater").gameObject.SetActive(true);
            }

            UI_ShopItemInfo.transform.FindChild("Label_ItemPrice").GetComponent<UILabel>().text = System.Convert.ToString(Price);
            UI_ShopItemInfo.transform.FindChild("Label_MainWeaponLabel").GetComponent<UILabel>().text = Desc;
        }
    }

    /// <summary>
    /// Runs in a coroutine so the reply can wait for the loading popup to finish closing; other
    /// packet commands are ignored.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }

    private IEnumerator Process_Packet2(RecvPacket packet)
    {
        switch (packet.GetPacketCommand())
        {
            case (EPacketNum.S2C_BUY_INGAME_ITEM_RES):
                {
                    // Close_WaitLoading returns how long the popup still needs; the reply is
                    // applied only after that wait.
                    float remainTime = m_PopupManger.Close_WaitLoading(true);
                    yield return new WaitForSeconds(remainTime);

                    Process_BuyInGameItem(packet);
                }
                break;
        }
    }    

    /// <summary>
    /// Reads the fields in the order the reply carries them: the result first, then, on success,
    /// price type, money, water, item code, item amount and total. A result of 1 is success, and
    /// any other value is shown in an error popup. Money is stored as game points for GOLD and as
    /// game cash for WATER, and the main screen shows the new value.
    /// </summary>
    private void Process_BuyInGameItem(RecvPacket packet)
    {
        int Result = System.Int32.Parse(packet.Read());
        if (Result == 1)//Success        
        {
            int PriceType = System.Int32.Parse(packet.Read());
            int Money = System.Int32.Parse(packet.Read());
            int Water = System.Int32.Parse(packet.Read());
            int ItemCode = System.Int32.Parse(packet.Read());
            int ItemAmount = System.Int32.Parse(packet.Read());
            int Total = System.Int32.Parse(packet.Read());

            if (PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                DataManager.Instance().m_MyUserInfo.SetGamePoint(Money);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Money);
                }
            }
            else if (PriceType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                DataManager.Instance().m_MyUserInfo.SetGameCash(Money);
                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Money);
                }
            }

            // The inventory is updated before the list is refilled from it.
            DataManager.Instance().m_MyItemInentory.SetItemAmount(ItemCode, ItemAmount);

            SetShopItemList();

            // The first bat bought through this instance opens a wait popup that then shows the
            // bat usage popup; later purchases open the same popup with no callback.
            if (ItemCode == CommonDefine.InGameItem_Bat_Code && !m_BuyBat)
            {
                m_BuyBat = true;
                m_PopupManger.Open_WaitLoading((int)UIEHPopupWaitLoading.EHPopupWaitLoading.EHPopup_InGameBat, true, OpenBatUsePopup);
            }
            else
            {
                m_PopupManger.Open_WaitLoading((int)UIEHPopupWaitLoading.EHPopupWaitLoading.EHPopup_InGameBat, true, null);
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }

        // Cleared after both success and error replies so the player can buy again.
        m_BuyRequest = false;
    }

    public void OpenBatUsePopup(bool Success)
    {
        m_PopupManger.Open_PopBat();
    }

    public void BuyRequestComplete(bool Success)
    {
        m_BuyRequest = false;
    }

    /// <summary>
    /// Returns 0 for equal SortOrder; the sort is not stable, so the order of equal items is not fixed.
    /// </summary>
    private int Sort(ProductList.ProductInfo a, ProductList.ProductInfo b)
    {
        if (a.SortOrder == b.SortOrder)
        {
            return 0;
        }

        // A larger SortOrder compares as smaller, which gives descending order.
        if (a.SortOrder < b.SortOrder)
        {
            return 1;
        }

        return -1;
    }
}
