/*
 * Loads the product, character level-up price, icon, round, package, VIP, luck box and luck bag
 * sheets of one Excel workbook into public arrays, then answers lookups against them. Load runs
 * only in the Windows editor. It calls each Read method in turn. Each one builds the workbook path
 * with pathForDocumentsFile, reads one sheet through the ODBC Excel driver into a DataTable, and
 * replaces its own array. Every reader counts the rows whose key column parses as an integer,
 * allocates an array of exactly that size, then fills it in a second pass, so header and blank
 * rows are dropped. The Get methods only read these arrays, so the arrays must be filled first,
 * either by a load or by serialized data.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using UnityEngine;

public class ProductTable : BaseBehaviour 
{
	
	// 상품 목록
	[System.Serializable]
	public class ProductInfo
	{
		/// <summary>
		/// ProductCode is the integer from column 0 of the Product sheet; Param01 and Param02 stay
		/// 0 when their cells do not hold integers.
		/// </summary>
		public int	ProductCode;
		public string ProductName;
		public string ProductComments;
		public int ItemType;
		public int ItemDetailType;
		public float Price;
		public int Amount;
		public int Param01;
		public int Param02;
		public string IconName;
		public int SortOrder;
		public int TabCategory;
	}
	
	/// <summary>
	/// Cost of one level for one character; Lv is the loaded table row plus 1, not a value read
	/// from the sheet.
	/// </summary>
	[System.Serializable]
	public class CharacterLevelUpPriceInfo
	{
		public int Lv;
		public int GamePoint;
	}
	
	/// <summary>
	/// One character column of the Character sheet; PriceList is indexed by table row, so slot Lv-1
	/// holds the price for level Lv.
	/// </summary>
	[System.Serializable]
	public class CharacterLevelUpPriceList
	{
		public CharacterLevelUpPriceInfo[] PriceList;
	}
	
	[System.Serializable]
	public class ItemIconInfo
	{
		public int IconType;
		public string IconInfo;
	}
	
	/// <summary>
	/// Only CostGold is read from the sheet; the loader sets ConditionScore and InitScore to 0.
	/// </summary>
	[System.Serializable]
	public class SurvivalRoundInfo
	{
		public int CostGold;
		public int ConditionScore;
		public int InitScore;
	}
	
	/// <summary>
	/// Several rows may share a PacakageNo, and the package lookups gather every row with the
	/// requested number.
	/// </summary>
	[System.Serializable]
	public class PackageItemInfo
	{
		public int PacakageNo;
		public int ItemType;
		public int ItemDetailType;
		public int Amount;
		public string ItemName;
	}
	
	/// <summary>
	/// VIPNo and Index together select a localized line in GetVIPItemInfo; ItemName is loaded but
	/// not used there.
	/// </summary>
	[System.Serializable]
	public class VIPItemInfo
	{
		public int VIPNo;
		public int Index;
		public string ItemName;
	}
	
	/// <summary>
	/// Entries are addressed by position in sheet order through GetLuckBoxInfo.
	/// </summary>
	[System.Serializable]
	public class LuckBoxInfo
	{
		public int ItemType;
		public int ItemDetailType;
		public int Count;
		public string Desc;
		public string Icon;
	}
	
	[System.Serializable] //스타트, 골드 패키지 두종류가 있기때문에 구분
	public class LuckBagEventInfo
	{
		/// <summary>
		/// GetLuckBagEventInfo reads this list as consecutive pairs per type, so row order in the
		/// sheet decides which entry a type and index return.
		/// </summary>
		public int DeviceType;
		public int ProductCode;
		public double Price;		
	}
	
	
	/// <summary>
	/// Filled in sheet order by ReadProdcutInfo and searched linearly by the product lookups.
	/// </summary>
	public ProductTable.ProductInfo[] m_ProductInfoList;
	/// <summary>
	/// One entry per counted character column, in column order; GetCharacterLevelUpPrice indexes it
	/// directly by character type.
	/// </summary>
	public ProductTable.CharacterLevelUpPriceList[] m_CharacterLevelUpPriceList;	
	public ProductTable.ItemIconInfo[]	m_ItemIconInfoList;
	public ProductTable.SurvivalRoundInfo[] m_SurvivalRoundInfoList;	//라운드별 재도전 골드 가격
	/// <summary>
	/// Flat list of every package row; the package lookups scan all of it.
	/// </summary>
	public ProductTable.PackageItemInfo[] m_PackageItemInfoList;
	public ProductTable.VIPItemInfo[] m_VIPItemInfoList;  //VIP 시스템 리스트
	public ProductTable.LuckBoxInfo[] m_LuckBoxInfoList;  //럭키박스 리스트
	public ProductTable.LuckBagEventInfo[] m_LuckBagEventInfoList;		// 스타트팩, 골드팩 이벤트 테이블
	
	/// <summary>
	/// Set true once Load has read every sheet; exposed through TableReload so callers can check or
	/// reset it.
	/// </summary>
	bool m_TableReload = false;
	string m_FileName = "BRARIVEL_ProductTable.xls";
	
	
	/// <summary>
	/// Reads all eight sheets only in the Windows editor; on other platforms the arrays keep
	/// whatever values they already hold, such as those serialized with the component. Each reader
	/// opens its own connection, so the workbook is opened eight times per load.
	/// </summary>
	public void Load()
	{		
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			ReadProdcutInfo();
			ReadCharacterLevelUpPriceInfo();
			ReadItemIconInfo();	
			ReadSurvivalRoundInfo(); //라운드별 재도전 골드
			ReadPackageItemInfo();
			ReadVIPItemInfo();
			ReadLuckBoxInfo();
			ReadLuckBagEventInfo();
			m_TableReload = true;
		}		
	}
	
	public void ReadProdcutInfo()
	{
		// Every sheet lives in the same workbook, and its location depends on the platform as
		// resolved by pathForDocumentsFile.
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		// A sheet is addressed as [Name$] in the Excel ODBC query syntax; rows whose column 0 is
		// not an integer, such as a title row, are skipped below.
		string query="SELECT * FROM [Product$]"; //첫째행은 제외시켜주세요.
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		// DataTable.Load copies all rows before the reader and connection are closed, so the table
		// stays usable afterward.
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		// First pass counts rows with an integer product code so the array can be sized exactly.
		int iValueCount=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result))
			{
				iValueCount++;
			}
		}

		m_ProductInfoList = new ProductInfo[iValueCount];
		int iIndex = 0;
	
		// The second pass repeats the same test, so iIndex finishes equal to the array length and
		// no slot is left null.
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result))
			{
				ProductInfo ProductInfo = new ProductInfo();
				ProductInfo.ProductCode = result;
				ProductInfo.ProductName = data.Rows[i][1].ToString();
				ProductInfo.ProductComments = data.Rows[i][2].ToString();
				// Columns 3, 5, 6 and 12 are not read. Price, type, detail type, amount, sort
				// order and tab must parse, otherwise the Parse call throws and the load stops.
				ProductInfo.Price = float.Parse(data.Rows[i][4].ToString());
				ProductInfo.ItemType = int.Parse(data.Rows[i][7].ToString());
				ProductInfo.ItemDetailType = int.Parse(data.Rows[i][8].ToString());
				ProductInfo.Amount = int.Parse(data.Rows[i][9].ToString());
				int iTemp;
				// Optional parameters: a blank or non-integer cell leaves the field at 0.
				if(int.TryParse(data.Rows[i][10].ToString(), out iTemp))
				{
					ProductInfo.Param01 = iTemp;
				}
				if(int.TryParse(data.Rows[i][11].ToString(), out iTemp))
				{
					ProductInfo.Param02 = iTemp;
				}
				ProductInfo.IconName = data.Rows[i][13].ToString();
				ProductInfo.SortOrder = int.Parse(data.Rows[i][14].ToString());
				ProductInfo.TabCategory = int.Parse(data.Rows[i][15].ToString());
				
				m_ProductInfoList[iIndex++] = ProductInfo;
			}
		}		
	}	
	
	public void ReadCharacterLevelUpPriceInfo()
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		string query="SELECT * FROM [Character$]"; //첫째행(레벨, 능력1)은 제외시켜주세요.
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		int iCharacterCount=0; 
		// Characters are counted across columns 1 onward by testing row index 1 of the loaded
		// table; a column counts only if that cell is an integer, and column 0 is the level
		// column.
		for (int i = 1; i < data.Columns.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[1][i].ToString(), out result)) // 2번째 행은 캐릭터 코드
			{
				iCharacterCount++;
			}			
		}
		
		int iMaxLv=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result))
			{
				iMaxLv++;
			}
		}
		
		m_CharacterLevelUpPriceList = new CharacterLevelUpPriceList[iCharacterCount];
		
		for (int j = 0; j < iCharacterCount; j++)
		{
			m_CharacterLevelUpPriceList[j] = new CharacterLevelUpPriceList();
			// Each price list gets one slot per table row rather than per valid level, so a row
			// whose cell for this character is not an integer leaves its slot null.
			m_CharacterLevelUpPriceList[j].PriceList = new CharacterLevelUpPriceInfo[data.Rows.Count];
		
			for (int i = 0; i < data.Rows.Count; i++)
			{				
				int result;
				if(int.TryParse(data.Rows[i][j+1].ToString(), out result))
				{
					CharacterLevelUpPriceInfo CharacterLevelUpPriceInfo1 = new CharacterLevelUpPriceInfo();
					// Lv is the table row plus 1, so row 0 becomes level 1 and
					// GetCharacterLevelUpPrice(c, 1) returns row 0 of column c+1.
					CharacterLevelUpPriceInfo1.Lv = i+1;
					CharacterLevelUpPriceInfo1.GamePoint = int.Parse(data.Rows[i][j+1].ToString());
										
					m_CharacterLevelUpPriceList[j].PriceList[i] = CharacterLevelUpPriceInfo1;
				}
			}
		}
	}
	
	public void ReadItemIconInfo()
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		string query="SELECT * FROM [IconInfo$]";
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		int iValueCount=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			// Icon rows key on column 1, which is also the icon type; column 0 is not read.
			if(int.TryParse(data.Rows[i][1].ToString(), out result))
			{
				iValueCount++;
			}
		}

		m_ItemIconInfoList = new ItemIconInfo[iValueCount];
		int iIndex = 0;
	
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][1].ToString(), out result))
			{
				ItemIconInfo ItemIconInfo = new ItemIconInfo();
				ItemIconInfo.IconType = int.Parse(data.Rows[i][1].ToString());
				ItemIconInfo.IconInfo = data.Rows[i][2].ToString();		
				
				m_ItemIconInfoList[iIndex++] = ItemIconInfo;
			}
		}	
	}
	
	public void ReadSurvivalRoundInfo()
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		string query="SELECT * FROM [RoundInfo$]";
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		int iValueCount=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			// Round rows key on column 1, which is also the gold cost; the round number used by
			// GetSurvivalRoundInfo is the array position, not a sheet value.
			if(int.TryParse(data.Rows[i][1].ToString(), out result))
			{
				iValueCount++;
			}
		}
		
		m_SurvivalRoundInfoList = new SurvivalRoundInfo[iValueCount];
		int iIndex = 0;
	
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][1].ToString(), out result)) 
			{
				SurvivalRoundInfo SurvivalRoundInfo1 = new SurvivalRoundInfo();					
				
				SurvivalRoundInfo1.CostGold = int.Parse(data.Rows[i][1].ToString());
				SurvivalRoundInfo1.ConditionScore = 0;
				SurvivalRoundInfo1.InitScore = 0;
				m_SurvivalRoundInfoList[iIndex++] = SurvivalRoundInfo1;
			}
		}		
	}
	
	public void ReadPackageItemInfo()
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		string query="SELECT * FROM [PackageInfo$]";
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		int iValueCount=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result))
			{
				iValueCount++;
			}
		}
		
		m_PackageItemInfoList = new PackageItemInfo[iValueCount];
		int iIndex = 0;
	
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result)) 
			{
				PackageItemInfo PackageItemInfo1 = new PackageItemInfo();			
				PackageItemInfo1.PacakageNo = int.Parse(data.Rows[i][0].ToString());
				PackageItemInfo1.ItemType = int.Parse(data.Rows[i][1].ToString());
				PackageItemInfo1.ItemDetailType = int.Parse(data.Rows[i][2].ToString());				
				PackageItemInfo1.Amount = int.Parse(data.Rows[i][3].ToString());
				PackageItemInfo1.ItemName = data.Rows[i][4].ToString();
				m_PackageItemInfoList[iIndex++] = PackageItemInfo1;
			}
		}		
	}	
	
	/// <summary>
	/// Number of products stored by ReadProdcutInfo.
	/// </summary>
	public int GetTotalCount2()
	{
		return m_ProductInfoList.Length;
	}	
	
	/// <summary>
	/// Maps revival counts to product codes in steps of two: 2 or less gives 13001, 3 to 4 gives
	/// 13002, and so on, with 9 to 10 and anything above giving 13005. For example, RevivalCount 5
	/// fails the 4 test, passes the 6 test and returns 13003.
	/// </summary>
	public int GetRevivalProductCode(int RevivalCount)
	{
		if(RevivalCount <= 2)
		{
			return 13001;
		}
		else if(RevivalCount <= 4)
		{
			return 13002;
		}
		else if(RevivalCount <= 6)
		{
			return 13003;
		}
		else if(RevivalCount <= 8)
		{
			return 13004;
		}
		else if(RevivalCount <= 10)
		{
			return 13005;
		}
		else
		{
			return 13005;
		}		
	}	
	
	//===================================================================================
	//
	//								Data 찾기
	//
	//===================================================================================
	
	public ProductInfo GetProductInfo(int ProductCode)
	{
		// Linear scan that returns the first product with the code, or null when none matches.
		foreach(ProductInfo ProductInfo in m_ProductInfoList)
		{
			if(ProductInfo.ProductCode == ProductCode)
			{				
				return ProductInfo;
			}
		}
		return null;
	}
	
	public ProductInfo GetProductInfoByItemType(int ItemType, int ItemDetailType)
	{
		// When several products share the type pair, the first in sheet order is returned.
		foreach(ProductInfo ProductInfo in m_ProductInfoList)
		{
			if(ProductInfo.ItemType == ItemType && ProductInfo.ItemDetailType == ItemDetailType)
			{				
				return ProductInfo;
			}
		}
		return null;
	}
	
	public int GetCharacterLevelUpPrice(int CharacterType, int Lv)
	{
		// CharacterType is the 0-based character column and Lv is 1-based, so Lv 1 reads
		// PriceList[0]. Callers must pass a character below the list length and a level whose row
		// held an integer for that character.
		return m_CharacterLevelUpPriceList[CharacterType].PriceList[Lv-1].GamePoint;
	}
	
	public string GetItemIconInfo(int IconType)
	{
		// Returns the first icon string with the type, or null when none matches.
		foreach(ItemIconInfo ItemIconInfo in m_ItemIconInfoList)
		{
			if(ItemIconInfo.IconType == IconType)
			{
				return ItemIconInfo.IconInfo;
			}
		}
		return null;		
	}
	
	//라운드 차수에 따른 재도전 정보
	public SurvivalRoundInfo GetSurvivalRoundInfo(int Round)
	{
		// Round is a 0-based position in the list; any value outside it returns null rather than
		// indexing.
		if(Round < 0 || Round >= m_SurvivalRoundInfoList.Length)
		{
			return null;
		}
		
		return m_SurvivalRoundInfoList[Round];
	}
	
	public void GetPackageItemDetailList(int PackageNo, List<PackageItemInfo> ResultList)
	{
		// Appends every row of the package to ResultList without clearing it first, so the caller
		// owns and resets the list.
		for(int i = 0; i < m_PackageItemInfoList.Length; i++)
		{
			if(m_PackageItemInfoList[i].PacakageNo == PackageNo)
			{
				ResultList.Add(m_PackageItemInfoList[i]);
			}
		}
	}
	
	public bool GetPackageItemWeaponBoxCount(int PackageNo, out int WeaponBoxCount)
	{
		WeaponBoxCount = 0;
		for(int i = 0; i < m_PackageItemInfoList.Length; i++)
		{
			// Counts rows, not Amount: a package with one weapon-box row of Amount 3 yields 1 and
			// returns true.
			if(m_PackageItemInfoList[i].PacakageNo == PackageNo && m_PackageItemInfoList[i].ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX)
			{
				WeaponBoxCount++;
			}
		}
		
		if(WeaponBoxCount > 0)
		{
			return true;
		}
		
		return false;
	}	
	
	public void ReadVIPItemInfo()
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		string query="SELECT * FROM [VIPItemInfo$]";
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		int iValueCount=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result))
			{
				iValueCount++;
			}
		}
		
		m_VIPItemInfoList = new VIPItemInfo[iValueCount];
		int iIndex = 0;
	
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result)) 
			{
				VIPItemInfo VIPItemInfo1 = new VIPItemInfo();			
				VIPItemInfo1.VIPNo = int.Parse(data.Rows[i][0].ToString());
				VIPItemInfo1.Index = int.Parse(data.Rows[i][1].ToString());
				VIPItemInfo1.ItemName = data.Rows[i][2].ToString();
				m_VIPItemInfoList[iIndex++] = VIPItemInfo1;
			}
		}		
	}
	
	public string GetVIPItemInfo(int VIPNo, int Index)
	{
		for(int i = 0; i < m_VIPItemInfoList.Length; i++)
		{
			if(m_VIPItemInfoList[i].VIPNo == VIPNo && m_VIPItemInfoList[i].Index == Index)
			{
				// The text comes from the localization table by a fixed id, with VIPNo and Index
				// passed as arguments. When no row matches, the method returns an empty string.
				return LocalizationTable.GetLocalizationText2(25156, m_VIPItemInfoList[i].VIPNo, m_VIPItemInfoList[i].Index, null);
			}
		}
		return string.Empty;
	}
	
	public void ReadLuckBoxInfo()
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		string query="SELECT * FROM [LuckBox$]";
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		int iValueCount=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result))
			{
				iValueCount++;
			}
		}
		
		m_LuckBoxInfoList = new LuckBoxInfo[iValueCount];
		int iIndex = 0;
	
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result)) 
			{
				LuckBoxInfo LuckBoxInfo1 = new LuckBoxInfo();			
				// Column 0 is both the row key and the item type.
				LuckBoxInfo1.ItemType = int.Parse(data.Rows[i][0].ToString());
				LuckBoxInfo1.ItemDetailType = int.Parse(data.Rows[i][1].ToString());
				LuckBoxInfo1.Count = int.Parse(data.Rows[i][2].ToString());
				LuckBoxInfo1.Desc= data.Rows[i][3].ToString();
				LuckBoxInfo1.Icon = data.Rows[i][4].ToString();
				m_LuckBoxInfoList[iIndex++] = LuckBoxInfo1;
			}
		}		
	}
	
	public LuckBoxInfo GetLuckBoxInfo(int Index)
	{
		// Index is a position in sheet order; out-of-range values return null.
		if(Index > m_LuckBoxInfoList.Length - 1 || Index < 0)
		{
			return null;
		}
		return m_LuckBoxInfoList[Index];
	}
	
	public void ReadLuckBagEventInfo()
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		string query="SELECT * FROM [LuckBagEvent$]";
		OdbcConnection conn;
		OdbcCommand sqlcmd;
		conn = new OdbcConnection(constr);
		sqlcmd=new OdbcCommand(query,conn);
		DataTable data = new DataTable("YourData");
		
		conn.Open();
		
		OdbcDataReader reader1;
		reader1 = sqlcmd.ExecuteReader();
		data.Load(reader1);
		reader1.Close();
		conn.Close();
		
		int iValueCount=0; 
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result))
			{
				iValueCount++;
			}
		}
		
		m_LuckBagEventInfoList = new LuckBagEventInfo[iValueCount];
		int iIndex = 0;
	
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result)) 
			{
				LuckBagEventInfo LuckBagEventInfo1 = new LuckBagEventInfo();			
				// Column 0 is both the row key and the device type.
				LuckBagEventInfo1.DeviceType = int.Parse(data.Rows[i][0].ToString());
				LuckBagEventInfo1.ProductCode = int.Parse(data.Rows[i][1].ToString());
				LuckBagEventInfo1.Price = double.Parse(data.Rows[i][2].ToString());
				m_LuckBagEventInfoList[iIndex++] = LuckBagEventInfo1;
			}
		}		
	}
	
	public LuckBagEventInfo GetLuckBagEventInfo(int Type, int Index)
	{
		// Type 1 or 2 picks a pair of entries, and the slot is (Type-1)*2+Index; for example, Type
		// 2 with Index 1 reads slot 3.
		if((Type >= 1 && Type <= 2) && (Index >= 0 && Index <= m_LuckBagEventInfoList.Length - 1))
		{
			return m_LuckBagEventInfoList[(Type-1)*2+Index];
		}
		return null;
	}
	
	
	//===================================================================================
	// 
	//								GET / SET 
	//
	//===================================================================================	
	public bool TableReload
	{
		get
		{
			return m_TableReload;
		}
		
		set
		{
			m_TableReload = value;
		}
	}
	
	
	//===================================================================================
	// 
	//								외부 데이터에서 읽기
	//
	//===================================================================================	
	public string pathForDocumentsFile(string filename)
	{
	    // On iOS the base path is the m_iOSDocumentsPath field of the Game2 component on the
	    // object named Game, and a leading slash is added if missing. Android and other platforms
	    // append filename as given, so it must already start with a slash. In the editor,
	    // Application.dataPath is the project's Assets folder.
	    if(Application.platform == RuntimePlatform.IPhonePlayer)
	    {
	        string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
	        if(filename.Substring(0, 1) != "/".ToString())
	        {
	        	filename = "/".ToString() + filename;
	        }
	        path += filename;
	        return path;
			
	    }
	    else if(Application.platform == RuntimePlatform.Android) //android
	    {     
        	//Android 테스트빌드용
	        string path = Application.persistentDataPath;
	        return path + filename;			
	    }
	    else //editor
	    {        
	        string path = Application.dataPath;		
	        string path2 = path + filename;
	        return path2;
	    }
	}		
}
