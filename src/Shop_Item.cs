using UnityEngine;

/// <summary>
/// One in-game item row of Shop_ItemList. Code -1 is the empty slot added in mission mode.
/// </summary>
public class Shop_Item : UIScrollItem
{
	private Shop_ItemList	m_ItemList;
	private int				m_Index;
	private int				m_ProductCode = -1;

	void Start()
	{
	}

	void Update()
	{
		base.Update();
	}

	public void SetItemList(Shop_ItemList ItemList, int Index)
	{
		m_ItemList = ItemList;
		m_Index = Index;
	}

	public void SetItemInfo(int ProductCode)
	{
		m_ProductCode = ProductCode;

		ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(ProductCode);
		if (Info != null)
		{
			transform.FindChild("Name").GetComponent<UILabel>().text = Info.ProductName;
			transform.FindChild("Price").GetComponent<UILabel>().text = Info.Price.ToString();
		}
		else
		{
			transform.FindChild("Name").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Price").GetComponent<UILabel>().text = string.Empty;
		}
	}

	public void On_Click()
	{
		if (m_ProductCode > 0)
		{
			m_ItemList.SelectItem(gameObject);
		}
	}

	/// <summary>
	/// Shows the selection and hands the product to the item page for On_Buy.
	/// </summary>
	public void Select()
	{
		transform.FindChild("Selected").gameObject.SetActive(true);

		ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
		if (Info != null)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Item_Script.SetItemDesc(gameObject, m_ProductCode, Info.PriceType, Info.Price, Info.Comment);
		}
	}

	public void UnSelect()
	{
		transform.FindChild("Selected").gameObject.SetActive(false);
	}
}
