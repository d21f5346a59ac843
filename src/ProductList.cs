/*
 * Holds product entries keyed by product code and answers lookups by code, item type, detail type,
 * first parameter or tab category. AddProduct copies display fields such as name, type and icon
 * from ProductTable into the caller's entry and stores it only when the table knows the code. Each
 * query scans every stored entry, so results follow dictionary enumeration order rather than
 * SortOrder.
 */
using System.Collections.Generic;

//=====================================================================================
// 상품 개별 데이터값.
//=====================================================================================
public class ProductList : BaseObject
{
	//=====================================================================================
	// 상품 정보
	//=====================================================================================
	public class ProductInfo
	{
		/// <summary>
		/// Code, price, discount and amount come from the caller as given; AddProduct overwrites
		/// only the fields from ProductName onward.
		/// </summary>
		public int ProductCode;
		public int PriceType;
		public float Price;
		public int Discount;
		public float DiscountPrice;
		public int Amount;

		public string ProductName;
		public int ItemType;
		public int ItemDetailType;
		public string Comment;
		public int Param01;
		public int Param02;
		public string IconName;
		public int SortOrder;
		public int TabCategory;
	}
	//=====================================================================================
	private Dictionary<int, ProductInfo> m_ProductInfoList = new Dictionary<int, ProductInfo>();
	//=====================================================================================
	// 초기화
	//=====================================================================================
	public ProductList() : base()
	{
		Awake();
	}
	//=====================================================================================
	// 리스트에 포함
	//=====================================================================================
	public void AddProduct(ProductInfo info)
	{
		// 테이블에서 상품정보를 조회한다
		ProductTable.ProductInfo tinfo = ObjectManagerScript.ProductTableScript.GetProductInfo(info.ProductCode);
		// Codes unknown to the table are dropped silently, and the caller's object is neither
		// filled nor stored.
		if (tinfo != null)
		{
			info.ProductName = tinfo.ProductName;
			info.ItemType = tinfo.ItemType;
			info.ItemDetailType = tinfo.ItemDetailType;
			info.Comment = tinfo.ProductComments;
			info.Param01 = tinfo.Param01;
			info.Param02 = tinfo.Param02;
			info.IconName = tinfo.IconName;
			info.SortOrder = tinfo.SortOrder;
			info.TabCategory = tinfo.TabCategory;
		
			// 이름이 테이블에 있을 경우 리스트에 정보를 추가한다
			if(!m_ProductInfoList.ContainsKey(info.ProductCode)) m_ProductInfoList.Add(info.ProductCode, info);
		}
	}
	//=====================================================================================
	// 상품 코드로 상품 정보를 조회
	//=====================================================================================
	public ProductInfo GetProductInfoByProductCode(int ProductCode)
	{
		// Returns null for unknown codes, so callers must check.
		if(m_ProductInfoList.ContainsKey(ProductCode))
		{
			return m_ProductInfoList[ProductCode];
		}
		return null;
	}
	//=====================================================================================
	// 상품 종류로 상품 정보 리스트 조회
	//=====================================================================================
	public List<ProductInfo> GetProductInfoByItemType(int ItemType)
	{
		// Returns a new list on each call, empty when nothing matches.
		List<ProductInfo> resultList = new List<ProductInfo>();
		foreach(var item in m_ProductInfoList)
		{
			ProductInfo info = item.Value;
			if(info.ItemType == ItemType) resultList.Add(info);
		}
		return resultList;
	}
	/// <summary>
	/// Appends to the caller's list without clearing it, so matches from several calls accumulate.
	/// </summary>
	public void GetProductInfoByItemType(int ItemType, List<ProductInfo> ResultList)
	{
		foreach (var item in m_ProductInfoList)
		{
			ProductInfo info = item.Value;
			if (info.ItemType == ItemType) ResultList.Add(info);
		}
	}
	//=====================================================================================
	// 상품 종류와 세부사항으로 상품 정보 리스트 조회
	//=====================================================================================
	public List<ProductInfo> GetProductInfoByItemType(int ItemType, int ItemDetailType)
	{
		List<ProductInfo> resultList = new List<ProductInfo>();
		foreach (var item in m_ProductInfoList)
		{
			ProductInfo info = item.Value;
			if (info.ItemType == ItemType && info.ItemDetailType == ItemDetailType) resultList.Add(info);
		}
		return resultList;
	}
	/// <summary>
	/// Same appending behaviour as the single-type overload, filtering on both type fields.
	/// </summary>
	public void GetProductInfoByItemType(int ItemType, int ItemDetailType, List<ProductInfo> ResultList)
	{
		foreach (var item in m_ProductInfoList)
		{
			ProductInfo info = item.Value;
			if (info.ItemType == ItemType && info.ItemDetailType == ItemDetailType) ResultList.Add(info);
		}
	}
	/// <summary>
	/// Returns the first match in enumeration order, so when several products share the type and
	/// detail type, which one comes back is not set by SortOrder; returns null when none match.
	/// </summary>
	public ProductInfo GetProductInfoByItemType2(int ItemType, int ItemDetailType)
	{
		foreach (var item in m_ProductInfoList)
		{
			ProductInfo info = item.Value;
			if (info.ItemType == ItemType && info.ItemDetailType == ItemDetailType)
			{
				return info;
			}
		}
		return null;
	}


	/// <summary>
	/// Same first-match rule, filtering on Param01 instead of the detail type.
	/// </summary>
	public ProductInfo GetProductInfoByItemTypeNParam01(int ItemType, int Param01)
	{
		foreach (var item in m_ProductInfoList)
		{
			ProductInfo info = item.Value;
			if (info.ItemType == ItemType && info.Param01 == Param01)
				return info;
		}
		return null;
	}

	//=====================================================================================
	// 상품 타입으로 상품 정보 리스트 조회
	//=====================================================================================
	public void GetProductInfoByTabCategory(int TabCategory, List<ProductInfo> ResultList)
	{
		// Appends without clearing; order follows the dictionary, so sort by SortOrder if display
		// order matters.
		foreach (var item in m_ProductInfoList)
		{
			ProductInfo info = item.Value;
			if (info.TabCategory == TabCategory) ResultList.Add(info);
		}
	}
}
