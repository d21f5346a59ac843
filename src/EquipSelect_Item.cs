/*
 * Drives one row of the equipment selection scroll list: it fills the row's Button child from the
 * player's owned equipment and reacts to clicks on it. The owning list calls SetType, SetItemList
 * and then SetItemInfo each time it binds the row. SetItemInfo resets the per-row state and routes
 * through SetInfo, which fills the details through SetEquipInfo for a positive index or shows one
 * of the placeholder layouts for -1, -2 and -3. A click runs On_ClickSelect01, which opens the
 * equipment info popup for owned equipment, opens the buy popup for -1, or starts the
 * inventory-extension purchase for -3. That purchase's confirm step sends the request and tracks
 * it in m_BuyRequest until the wait popup calls back.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;

public class EquipSelect_Item : UIScrollItem
{
	/// <summary>
	/// Slot-1 equipment index this row is bound to. Positive values are looked up in the player's
	/// equipment list, -1 to -3 select placeholder layouts, and lower values hide the button.
	/// </summary>
	private int m_Equipndex1;
	
	private int				m_Type;
	
	private int							m_Index;
	
	private EquipSelect_ItemList		m_ItemList;
	
	private bool						m_Selected1 = false;			// 착용중
	private bool						m_Selected2 = false;

	private bool						m_Selected01 = false;
	private bool						m_Selected02 = false;

    private GameObject m_Item01;
    private GameObject m_Item02;
	
	private bool						m_OnRelease;
	
	private Vector3						m_MousePos;
	
	/// <summary>
	/// Screen-space position of the CenterLine child, set once in Start.
	/// </summary>
	private Vector3						m_CenterCheckPos;

    private int                         m_UpgradeExp1 = -1;
    private int                         m_UpgradeExp2 = -1;

    private bool                        m_SelectDisable1 = false;
    private bool                        m_SelectDisable2 = false;
	
	
	public override void Initialize()
	{
	}
	
	void Start()
	{
        // The CenterLine child's world position is projected through the UI camera, so
        // m_CenterCheckPos holds screen coordinates.
        m_CenterCheckPos = transform.Find("CenterLine").transform.position;
        m_CenterCheckPos = ObjectManagerScript.CameraUIMain.WorldToScreenPoint( m_CenterCheckPos );

	}

	public void SetType( int Type )
	{
		m_Type = Type;		
	}
	
	/// <summary>
	/// Stores the owning list and this row's position in its data list; the list calls this before
	/// SetItemInfo on each bind.
	/// </summary>
	public void SetItemList( EquipSelect_ItemList ItemList, int index )
	{
		m_ItemList = ItemList;
		m_Index = index;
	}
	
	public int GetEquipID1()
	{
		return m_Equipndex1;	
	}

    /// <summary>
    /// Rebinds the row. Every per-row flag is reset first so nothing from the previous binding
    /// carries over. Then any index from -3 upward shows and fills the Button child, while anything
    /// below -3, for example -4, hides it and leaves its contents as they were.
    /// </summary>
    public void SetItemInfo(int WeaponIndex1)
    {
        m_BuyRequest = false;
        m_Equipndex1 = WeaponIndex1;
        m_Selected1 = false;
        m_Selected2 = false;

        m_UpgradeExp1 = -1;
        m_UpgradeExp2 = -1;

        m_SelectDisable1 = false;
        m_SelectDisable2 = false;

        if (WeaponIndex1 >= -3)
        {
            transform.Find("Button").gameObject.SetActive(true);

            SetInfo( transform.Find("Button").gameObject, WeaponIndex1);
        }
        else
        {            
            transform.Find("Button").gameObject.SetActive(false);           
        }

    }

    /// <summary>
    /// Refills the Button child for the given index without resetting the flags that SetItemInfo
    /// clears; the list calls it to redraw a row in place.
    /// </summary>
    public void SetItemInfo01(int EquipIndex)
    {
        SetInfo( transform.Find("Button").gameObject, EquipIndex );
    }
	
	/// <summary>
	/// The New marker is hidden up front so that only SetEquipInfo can turn it back on, when the
	/// equipment is flagged new. An index of 0 or below -3 matches no branch and leaves the rest of
	/// the Button as it was.
	/// </summary>
	public void SetInfo( GameObject Item, int EquipIndex )
	{
        transform.Find("New").gameObject.SetActive(false);

        // For a positive index, the lowered-value label is shown and the limit label hidden before
        // SetEquipInfo fills the rest; if the lookup there finds nothing, these two settings
        // remain.
        if (EquipIndex > 0)
        {
            Item.transform.FindChild("Label_Damage_down").gameObject.SetActive(true);
            Item.transform.FindChild("Label_Limit").gameObject.SetActive(false);
            SetEquipInfo(Item, EquipIndex);
        }
        else if (EquipIndex == -1)
        {
            // The three negative layouts hide the same details and differ only in the Slot child:
            // -1 leaves it untouched, -2 hides it and -3 shows it.
            for (int i = 0; i < 4; i++)
            {
                Item.transform.FindChild("LabelQuality0" + (i + 1)).gameObject.SetActive(false);
            }

            Item.transform.FindChild("Label_Limit").gameObject.SetActive(false);

            Item.transform.FindChild("Label_Damage").gameObject.SetActive(false);
            Item.transform.FindChild("Label_Level").gameObject.SetActive(false);
            Item.transform.FindChild("Icon").gameObject.SetActive(false);
            Item.transform.FindChild("Star").gameObject.SetActive(false);
            Item.transform.FindChild("Label_Damage_down").gameObject.SetActive(false);
            Item.transform.FindChild("LvLock").gameObject.SetActive(false);
        }
        else if ( EquipIndex == -2 )
        {
            for (int i = 0; i < 4; i++)
            {
                Item.transform.FindChild("LabelQuality0" + (i + 1)).gameObject.SetActive(false);
            }

            Item.transform.FindChild("Label_Limit").gameObject.SetActive(false);

            Item.transform.FindChild("Label_Damage").gameObject.SetActive(false);
            Item.transform.FindChild("Label_Level").gameObject.SetActive(false);
            Item.transform.FindChild("Icon").gameObject.SetActive(false);
            Item.transform.FindChild("Star").gameObject.SetActive(false);
            Item.transform.FindChild("Slot").gameObject.SetActive(false);
            Item.transform.FindChild("Label_Damage_down").gameObject.SetActive(false);
            Item.transform.FindChild("LvLock").gameObject.SetActive(false);
        }
        else if (EquipIndex == -3)
        {
            for (int i = 0; i < 4; i++)
            {
                Item.transform.FindChild("LabelQuality0" + (i + 1)).gameObject.SetActive(false);
            }

            Item.transform.FindChild("Label_Limit").gameObject.SetActive(false);

            Item.transform.FindChild("Label_Damage").gameObject.SetActive(false);
            Item.transform.FindChild("Label_Level").gameObject.SetActive(false);
            Item.transform.FindChild("Icon").gameObject.SetActive(false);
            Item.transform.FindChild("Star").gameObject.SetActive(false);
            Item.transform.FindChild("Slot").gameObject.SetActive(true);

            Item.transform.FindChild("Label_Damage_down").gameObject.SetActive(false);
            Item.transform.FindChild("LvLock").gameObject.SetActive(false);
        }
	}
	
	
	/// <summary>
	/// Looks up the owned equipment by index and fills the icon, level, value, quality label, grade
	/// stars and used state; if no equipment has that index it returns without touching anything.
	/// </summary>
	private void SetEquipInfo( GameObject Item, int EquipIndex )
	{
		MyEquipmentList.MYEquipmentInfo Info2 = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex( EquipIndex );
		if( Info2 != null )
		{
            Item.transform.FindChild("Label_Limit").gameObject.SetActive(false);
            Item.transform.FindChild("Label_Damage").gameObject.SetActive(true);
			Item.transform.FindChild("Label_Level").gameObject.SetActive(true);
			Item.transform.FindChild("Icon").gameObject.SetActive(true);
			Item.transform.FindChild("Star").gameObject.SetActive(true);
            Item.transform.FindChild("Slot").gameObject.SetActive(false);

            // All four quality labels are hidden so that only the one chosen below from the
            // equipment serial stays visible.
            Item.transform.Find("LabelQuality01").gameObject.SetActive(false);
            Item.transform.Find("LabelQuality02").gameObject.SetActive(false);
            Item.transform.Find("LabelQuality03").gameObject.SetActive(false);
            Item.transform.Find("LabelQuality04").gameObject.SetActive(false);

            // The icon sprite comes from the equipment table entry for the serial; it is resized
            // to its native pixel size and then scaled to 0.8.
            Item.transform.FindChild("Icon/01").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(Info2.EquipnSN).spriteName;
            Item.transform.FindChild("Icon/01").GetComponent<UISprite>().MakePixelPerfect();
            Item.transform.FindChild("Icon/01").localScale = new Vector3(0.8f, 0.8f, 0.8f);

            Item.transform.FindChild("Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019,0) + " " + Info2.GetEquipLv().ToString();

            // When the account grade is below the equipment's grade, the value goes to
            // Label_Damage_down and the level-lock marker is shown; otherwise the value goes to
            // Label_Damage. The format keeps at most one decimal, so 12.34 shows as 12.3 and 5 as
            // 5.
            if (DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < Info2.Grade)
            {
                Item.transform.FindChild("Label_Damage").GetComponent<UILabel>().text = string.Empty;
                Item.transform.FindChild("Label_Damage_down").GetComponent<UILabel>().text = string.Format("{0:##0.#}", Info2.GetDefenceAbility());
                Item.transform.FindChild("LvLock").gameObject.SetActive(true);
            }
            else
            {
                Item.transform.FindChild("Label_Damage").GetComponent<UILabel>().text = string.Format("{0:##0.#}", Info2.GetDefenceAbility());
                Item.transform.FindChild("Label_Damage_down").GetComponent<UILabel>().text = string.Empty;
                Item.transform.FindChild("LvLock").gameObject.SetActive(false);
            }

            // The last decimal digit of the serial picks the quality label: serial 1023 gives 3
            // and so LabelQuality03. The digit must match an existing LabelQuality0N child.
            int EquipSN = Info2.EquipnSN % 10;
			Item.transform.Find("LabelQuality0" + EquipSN).gameObject.SetActive(true);
            Item.transform.FindChild( "LabelQuality0" + EquipSN + "/Label_Name" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 16001, Info2.EquipnSN);
			
            for (int i = 1; i <= 6; i++)
            {
                if (Info2.Grade >= i)
                {
					Item.transform.FindChild("Star/star0" + i).gameObject.SetActive(false);
                }
            }

            // Stars from 1 up to the grade are shown and the rest hidden, so grade 3 shows star01
            // to star03 and hides star04 to star06; a grade of 0 hides all six.
            for (int i = 1; i <= 6; i++)
            {
                if (Info2.Grade >= i)
                {
                    Item.transform.FindChild("Star/star0" + i).gameObject.SetActive(true);
                }
                else
                {
					Item.transform.FindChild("Star/star0" + i).gameObject.SetActive(false);
                }
            }

            // Updates this row's equipped flag for the equipment from the character list.
            SetUsedState(Item, EquipIndex);

            if (Info2.IsNew)
            {
                transform.Find("New").gameObject.SetActive(true);
            }
		}
		else
		{
			return;	
		}
	}
	

    // EquipIndex는 My의 Equip SN이어야 한다. 
    public void SetUsedState(int EquipIndex)
    {
        // The Button child is passed on only when the index is this row's slot-1 equipment; for
        // any other index null is passed.
        GameObject Item = null;

        if (EquipIndex == m_Equipndex1)
            Item = transform.Find("Button").gameObject;

        SetUsedState(Item, EquipIndex);
    }

    /// <summary>
    /// Asks the character list whether the equipment is in use. The answer goes to m_Selected01
    /// when the index is this row's slot-1 equipment and to m_Selected02 for any other index.
    /// </summary>
    public void SetUsedState(GameObject Item, int EquipIndex)
    {
        string Nick = string.Empty;
        bool Selected = DataManager.Instance().m_MyCharacterList.GetIsEquipUseByIndex(EquipIndex, ref Nick);

        // 캐릭터 장비에서 착용중이면 Selected로 보여준다.
        if (Selected)
        {
            if (EquipIndex == m_Equipndex1)
                m_Selected01 = true;
            else
                m_Selected02 = true;
        }
        else // 착용중이 아니면 설정은.
        {
            if (EquipIndex == m_Equipndex1)
                m_Selected01 = false;
            else
                m_Selected02 = false;
        }
    }
	
	/// <summary>
	/// Shows the price of the inventory-extension product and the icon of its currency. It does
	/// nothing unless exactly one such product exists, and a price type other than gold or water
	/// leaves both icons as they were.
	/// </summary>
	private void SetBuyInvenInfo( GameObject Item )
	{
		List<ProductList.ProductInfo>	Info = DataManager.Instance().m_ProductList.GetProductInfoByItemType( CommonDefine.ItemTypeDef.EQUIPMENT_INVENTORY_EXT	);
		if( Info.Count == 1 )
		{
			Item.transform.Find("Button/Label_Price").gameObject.GetComponent<UILabel>().text = Info[0].Price.ToString();
			if( Info[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD )
			{
				Item.transform.Find("Button/Water").gameObject.SetActive( false );
				Item.transform.Find("Button/Gold").gameObject.SetActive( true );
			}
			else if( Info[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER )
			{
				Item.transform.Find("Button/Water").gameObject.SetActive( true );
				Item.transform.Find("Button/Gold").gameObject.SetActive( false );
			}
		}
		
	}

    public void On_ClickSelect01()
    {
        // Clicks are ignored while the equipment info popup is already open, so a second tap
        // cannot open it again on top.
        if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_EquipmenInfo != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_EquipmenInfo.activeSelf)
            return;

        if (m_Equipndex1 > 0)
        {
            MyEquipmentList.MYEquipmentInfo MyInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_Equipndex1);

            if (MyInfo != null)
            {
                // With no current character, the popup gets the equipment now in the matching
                // category slot as its second argument and this row's equipment as its third.
                if (DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo() == null)
                {
                    int Index = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().GetSlotEquipIndex(MyInfo.Category);
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, Index, m_Equipndex1, -1);
                }
                else
                {
                    // The flag is recomputed against the current character's type. Equipment that
                    // character wears opens the popup on its own; anything else is shown alongside
                    // the equipment in the same category slot.
                    m_Selected01 = DataManager.Instance().m_MyCharacterList.GetIsEquipUseByIndex(m_Equipndex1, GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo().CharacterType);
                    if (m_Selected01)
                        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, m_Equipndex1, -1, -1);
                    else
                    {
                        int Index = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().GetSlotEquipIndex(MyInfo.Category);
                        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenInfo(0, Index, m_Equipndex1, -1);
                    }
                }
            }
        }
        else if (m_Equipndex1 == -1)
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(4);
        else if (m_Equipndex1 == -3)
        {
            // -3 starts the inventory-extension purchase; -2, 0 and values below -3 do nothing on
            // click.
            On_ClickBuyInven();
        }
    }

    /// <summary>
    /// Product code chosen in On_ClickBuyInven and read again by BuyWeaponInven when the player
    /// confirms.
    /// </summary>
    private int m_ProductCode;
    private void On_ClickBuyInven()
    {
        List<ProductList.ProductInfo> Info = null;

        Info = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.EQUIPMENT_INVENTORY_EXT);
        // The purchase flow runs only when exactly one inventory-extension product exists; with
        // zero or several products the click has no effect.
        if (Info.Count == 1)
        {
            m_ProductCode = Info[0].ProductCode;

            // Gold and water prices differ only in the message text; both register BuyWeaponInven
            // as the popup's callback.
            if (Info[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
                                            LocalizationTable.GetLocalizationText(1002, 0),
                                            LocalizationTable.GetLocalizationText(25279, 0, Info[0].Amount.ToString(), Info[0].Price.ToString()),
                                            BuyWeaponInven,
                                            null,
                                            "취소",
                                            "확인", false);
            }
            else if (Info[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
                                            LocalizationTable.GetLocalizationText(1002, 0),
                                            LocalizationTable.GetLocalizationText(25280, 0, Info[0].Amount.ToString(), Info[0].Price.ToString()),
                                            BuyWeaponInven,
                                            null,
                                            "취소",
                                            "확인", false);
            }
        }
    }

    /// <summary>
    /// True from sending the purchase request until BuyRequestComplete runs; SetItemInfo also
    /// clears it when the row is rebound.
    /// </summary>
    private bool    m_BuyRequest = false;
    /// <summary>
    /// Runs on confirm. The product is looked up again by the stored code, and the request is sent
    /// only if the product still exists and CheckPrice passes.
    /// </summary>
    private void BuyWeaponInven()
    {
        // check enough price
        ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
        if (Info != null)
        {
            if (!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(Info.PriceType, Info.Price))
                return;
        }
        else
        {
            return;
        }

        m_BuyRequest = true;

        // The request goes out before the wait popup opens, and BuyRequestComplete is passed to
        // that popup.
        CSDataProcessor.Instance().RequestBuyEquipmentInven( m_ProductCode );

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyRequestComplete);
    }

    /// <summary>
    /// Clears the request flag whether Success is true or false.
    /// </summary>
    public void BuyRequestComplete(bool Success)
    {
        m_BuyRequest = false;
    }


    /// <summary>
    /// When WeaponIndex is this row's slot-1 equipment, returns the Item01 state children to the
    /// selectable look; any other index resets Item02 and m_Selected2 instead.
    /// </summary>
    public void OnUnSelect( int WeaponIndex )
    {
        if (m_Equipndex1 == WeaponIndex)
        {
            m_Selected1 = false; 
            transform.Find("Item01/State/Select").gameObject.SetActive(true);
            transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item01/State/Selected").gameObject.SetActive(false);
            transform.Find("Item01/Selected").gameObject.SetActive(false);			
        }
        else
        {
            m_Selected2 = false;
            transform.Find("Item02/State/Select").gameObject.SetActive(true);
            transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item02/State/Selected").gameObject.SetActive(false);
            transform.Find("Item02/Selected").gameObject.SetActive(false);
        }
    }
    

	
	public void RefreshEquipEquipInfo()
	{
		
	}
}
