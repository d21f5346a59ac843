/*
 * Loads weapon upgrade, transcend and awaken balance tables from the sheets of one Excel workbook
 * over ODBC and answers lookups against the loaded arrays. Load does work only in the Windows
 * editor. It first allocates the four ability containers and then calls every Read method in turn.
 * Each Read method opens its own connection to the workbook at the path built by
 * pathForDocumentsFile and loads one sheet into a DataTable. It then copies each row whose first
 * column parses as an int into arrays sized by a first counting pass. The Get methods index those
 * arrays directly by level, type or grade, so they need Load to have run and the sheets to hold
 * enough numeric rows.
 */
using UnityEngine;
using System;
using System.Data;
using System.Data.Odbc;

public class WeaponTranscendTable : BaseBehaviour
{

	/// <summary>
	/// One container per weapon category; Ability holds one value per numeric row of the
	/// UpgradeAbility sheet.
	/// </summary>
	[Serializable]public class UpgradeAbiltyDefault
	{
		public int[] Ability;
	}
	/// <summary>
	/// Load allocates four entries, indexed by weapon category 0 to 3; entry c is filled from sheet
	/// column c+1.
	/// </summary>
	public UpgradeAbiltyDefault[] m_UpgradeAbiltyDefault;
	
	/// <summary>
	/// One container per weapon category for the UpgradeAbilityVar sheet, one value per numeric
	/// row.
	/// </summary>
	[Serializable]public class UpgradeAbiltyVar
	{
		public int[] Ability;
	}
	/// <summary>
	/// Load allocates four entries; entry c is filled from sheet column c of the same row.
	/// </summary>
	public UpgradeAbiltyVar[] m_UpgradeAbiltyVar;

	/// <summary>
	/// Single-value wrapper shared by the four price tables below.
	/// </summary>
	[Serializable]public class PriceInfo
	{
		public int Price;
	}
	/// <summary>
	/// Filled from column 1 of UpgradePrice; GetUpgradePriceDefault reads it at level minus one.
	/// </summary>
	public PriceInfo[] m_UpgradePriceDefault;
	/// <summary>
	/// Filled from column 1 of UpgradePriceVar; GetUpgradePriceVar reads it by try count.
	/// </summary>
	public PriceInfo[] m_UpgradePriceVar;
	/// <summary>
	/// Filled from column 1 of SellPrice; GetSellPrice uses its argument directly as the index.
	/// </summary>
	public PriceInfo[] m_SellPrice;
	/// <summary>
	/// Filled from column 1 of MaterialPrice; GetMaterialPrice uses its argument directly as the
	/// index.
	/// </summary>
	public PriceInfo[] m_MaterialPrice;

	/// <summary>
	/// Low, Mid and High counts come from columns 1, 2 and 3 of one MaterialNeedInfo row.
	/// </summary>
	[Serializable]public class MaterialNeedInfo
	{
		public int Low;
		public int Mid;
		public int High;
	}
	/// <summary>
	/// One entry per numeric row; GetNeedMaterialInfo reads entry Lv-1.
	/// </summary>
	public MaterialNeedInfo[] m_MaterialNeedInfo;


	/// <summary>
	/// All four strings come from columns 1 to 4 of a MaterialInfo row.
	/// </summary>
	[Serializable]public class MaterialInfo
	{
		public string Name;
		public string GetPlace;
		public string spriteName;
		public string spriteName2;
	}
	/// <summary>
	/// Indexed by the numeric value of EWeaponMaterialType, so the sheet's numeric rows must follow
	/// enum order.
	/// </summary>
	public MaterialInfo[] m_MaterialInfo;

	/// <summary>
	/// One row of AwakenPrice, with category taken from column 0 and the rest from columns 1 to 4.
	/// </summary>
	[Serializable]public class AwakenPrice
	{
		public int category;
		public int Grade;
		public int Level;
		public int Gold;
		public int Material;
	}
	/// <summary>
	/// Searched by category, grade and level rather than indexed; see GetAwakenPriceGold.
	/// </summary>
	public AwakenPrice[] m_AwakenPrice;
	/// <summary>
	/// Strings from columns 1 to 4 of an AwakenMaterialInfo row.
	/// </summary>
	[Serializable]public class AwakenMaterialInfo
	{
		public string Name;
		public string Desc;
		public string spriteName;
		public string spriteName2;
	}
	/// <summary>
	/// Indexed by awaken type value minus one.
	/// </summary>
	public AwakenMaterialInfo[] m_AwakenMaterialInfo;
	[Serializable]public class AwakenPercent
	{
		/// <summary>
		/// The initializer gives each new entry six slots, which ReadAwakenPercent fills from
		/// columns 1 to 6.
		/// </summary>
		public int[] Percent=new int[6];
	}
	/// <summary>
	/// Indexed by base grade minus one in GetAwakenPercent.
	/// </summary>
	public AwakenPercent[] m_AwakenPercent;




	[Serializable]public class GunComposeMaterails
	{
		public int Grade;
		/// <summary>
		/// Sized by CommonDefine.MAX_GUNCOMPOSE_MATERIAL_COUNT; the reader fills slots 0 to 2.
		/// </summary>
		public int[] CostList;
	}
	/// <summary>
	/// Searched by Grade in GetGunComposeMaterialCounts.
	/// </summary>
	public GunComposeMaterails[] m_GunComposeMaterialsList;
	[Serializable]public class ShortcutsItemInfo
	{
		public int Index;
		/// <summary>
		/// Taken from column 2 of MaterialExplain; column 1 is not read.
		/// </summary>
		public string LocallizeNum;
	}
	/// <summary>
	/// Searched by Index; awaken types map to Index type+1 and material types to Index type+6.
	/// </summary>
	public ShortcutsItemInfo[] m_ShortcutsItemInfoList;

	/// <summary>
	/// Stays false until Load finishes every reader; the TableReload property can reset it.
	/// </summary>
	private bool m_TableReload = false;
	/// <summary>
	/// Joined with "/Resources/Data/" and passed to pathForDocumentsFile by every reader.
	/// </summary>
	private string m_FileName="BRARIVEL_GunTrascendTable.xls";
	public void Load()
	{
		// On any other platform nothing is read and all table fields keep whatever values they
		// already hold.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			// The two ability readers only assign Ability arrays into existing entries, so these
			// containers must exist before they run or they throw NullReferenceException.
			m_UpgradeAbiltyDefault = new UpgradeAbiltyDefault[4];
			for(int i =0; i<4; i++)
			{
				m_UpgradeAbiltyDefault[i] = new UpgradeAbiltyDefault();
			}
			m_UpgradeAbiltyVar = new UpgradeAbiltyVar[4];
			for(int i =0; i<4; i++)
			{
				m_UpgradeAbiltyVar[i] = new UpgradeAbiltyVar();
			}			
			// Each reader fills only its own field, so their order does not matter; an exception
			// in one stops the rest and leaves m_TableReload unchanged.
			ReadUpgradeAbiltyDefault();
			ReadUpgradeAbiltyVar();
			ReadUpgradePriceDefault();
			ReadUpgradePriceVar();
			ReadSellPrice();
			ReadMateiralNeedInfo();
			ReadMaterialPrice();
			ReadMaterialInfo();
			ReadAwakenPrice();
			ReadAwakenMaterialInfo();
			ReadAwakenPercent();

			ReadComposeGunMaterials();
			ReadShortcutsItemInfo();

			// Reached only after every reader returned without throwing.
			m_TableReload = true;
		}
	}

	public void ReadShortcutsItemInfo()
	{
		// In the editor this resolves under Application.dataPath, which is the project's Assets
		// folder.
		string path = pathForDocumentsFile (("/Resources/Data/" +m_FileName));

		// The Excel ODBC driver treats the workbook named by Dbq as a database whose sheets are
		// tables.
		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		// A sheet is addressed as a table by its name followed by '$' inside brackets.
		string sCommand    = "SELECT * FROM [MaterialExplain$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		// The reader is drained into the DataTable before both reader and connection are closed,
		// so parsing below works on in-memory rows.
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		// First pass counts numeric first-column cells to size the array exactly; rows "1", "2",
		// "note", "3" give a count of 3.
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_ShortcutsItemInfoList =new ShortcutsItemInfo[iCount];
		int n =0;
		// Entries are written at a running counter n, not at the row's sheet position k, so
		// non-numeric rows may sit anywhere in the sheet.
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_ShortcutsItemInfoList[n] =new ShortcutsItemInfo();
				m_ShortcutsItemInfoList[n].Index = f;
				
				m_ShortcutsItemInfoList[n].LocallizeNum = PlayerData.Rows[k][2].ToString();
				n++;
			}
		}	

	}
	
	public string GetShortcutsLocalLizeString(int Type)
	{
		// Takes the text before the first '_' of entry 0's LocallizeNum; "12_x" gives "12", and a
		// string with no '_' comes back whole.
		string Temp = m_ShortcutsItemInfoList[0].LocallizeNum;
		string[] temp = Temp.Split('_');
		return temp[0];
		
	}
	/// <summary>
	/// Scans every entry and keeps the last one whose Index equals the enum value plus one; a type
	/// value of 2 matches Index 3, and the part before the first '_' is returned.
	/// </summary>
	public string GetShortcutsLocalLizeString(CommonDefine.EWeaponAwakenType Type)
	{
		string Temp = null ;
		string[] temp = null;
		for(int i =0; i<m_ShortcutsItemInfoList.Length; i++)
		{
			if((int)Type+1 == m_ShortcutsItemInfoList[i].Index)
			{
				Temp = m_ShortcutsItemInfoList[i].LocallizeNum;
				temp = Temp.Split('_');
				
			}
		}
		return temp[0];
		
	}
	/// <summary>
	/// Same scan with an offset of six; a material type value of 0 matches Index 6, and the last
	/// match wins.
	/// </summary>
	public string GetShortcutsLocalLizeString(CommonDefine.EWeaponMaterialType Type)
	{
		string Temp = null;
		string[] temp = null;
		for(int i =0; i<m_ShortcutsItemInfoList.Length; i++)
		{
			if((int)Type+6 == m_ShortcutsItemInfoList[i].Index)
			{
				Temp = m_ShortcutsItemInfoList[i].LocallizeNum;
				temp = Temp.Split('_');
				
			}
		}
		return temp[0];
		
	}


	/// <summary>
	/// Reads GunUpgradeMaterial: column 0 is the grade, columns 1 to 3 are three material counts.
	/// </summary>
	public void ReadComposeGunMaterials()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" +m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [GunUpgradeMaterial$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_GunComposeMaterialsList =new GunComposeMaterails[iCount];
		// All entries and their CostList arrays are allocated before the fill pass, which only
		// writes fields.
		for(int i=0; i < m_GunComposeMaterialsList.Length; i ++)
		{
			m_GunComposeMaterialsList[i] = new GunComposeMaterails();
			m_GunComposeMaterialsList[i].CostList = new int[CommonDefine.MAX_GUNCOMPOSE_MATERIAL_COUNT];
		}
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_GunComposeMaterialsList[n].Grade = f;
				// A DBNull cell becomes "" through ToString, so int.Parse throws FormatException
				// on an empty cost cell in a numeric row.
				m_GunComposeMaterialsList[n].CostList[0] = int.Parse(PlayerData.Rows[k][1].ToString());
				m_GunComposeMaterialsList[n].CostList[1] = int.Parse(PlayerData.Rows[k][2].ToString());
				m_GunComposeMaterialsList[n].CostList[2] = int.Parse(PlayerData.Rows[k][3].ToString());
				n++;
			}
		}	

	}
	
	public int[] GetGunComposeMaterialCounts(int Grade)
	{
		// Returns the first entry with a matching grade, handing back the stored array itself, so
		// a caller writing into it changes the table.
		for(int i =0; i<m_GunComposeMaterialsList.Length; i++)
		{
			if(m_GunComposeMaterialsList[i].Grade == Grade)
			{
				return m_GunComposeMaterialsList[i].CostList;
			}
		}
		// When no grade matches, a fresh three-element array of zeros is returned instead of null.
		int[] iTemp = new int[3];
		for(int i=0; i< 3;i++)
		{
			iTemp[i] = 0;
		}
		return iTemp;
		
	}
	

	/// <summary>
	/// Reads UpgradeAbility: each numeric row gives one value per category from columns 1 to 4.
	/// </summary>
	public void ReadUpgradeAbiltyDefault()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" +m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [UpgradeAbility$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		// Every category array gets the same length, one slot per numeric row.
		for(int i=0; i<4; i ++)
		{
			m_UpgradeAbiltyDefault[i].Ability = new int[iCount];
		}
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				// Row n of the sheet becomes slot n for all four categories at once, so slot n
				// corresponds to level n+1 in GetUpgradeAbilityDefaultAbility.
				m_UpgradeAbiltyDefault[0].Ability[n] = int.Parse(PlayerData.Rows[k][1].ToString());
				m_UpgradeAbiltyDefault[1].Ability[n] = int.Parse(PlayerData.Rows[k][2].ToString());
				m_UpgradeAbiltyDefault[2].Ability[n] = int.Parse(PlayerData.Rows[k][3].ToString());
				m_UpgradeAbiltyDefault[3].Ability[n] = int.Parse(PlayerData.Rows[k][4].ToString());
				n++;
			}
		}
	}

	public int GetUpgradeAbilityDefaultAbility(int WeaponCagtegory, int Lv)
	{
		// Levels above 9 are clamped, so Lv 12 reads slot 8 just like Lv 9, while Lv 3 reads slot
		// 2; the sheet needs at least nine numeric rows for this to stay in range.
		if(Lv > 9)
		{
			Lv = 9;
		}
		return m_UpgradeAbiltyDefault[WeaponCagtegory].Ability[Lv-1];		
	}
	


	/// <summary>
	/// Reads UpgradeAbilityVar into the four Ability arrays allocated by Load.
	/// </summary>
	public void ReadUpgradeAbiltyVar()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [UpgradeAbilityVar$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		
		for(int i=0; i<4; i ++)
		{
		m_UpgradeAbiltyVar[i].Ability = new int[iCount];
		}
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				// Category c takes column c of the row, starting from column 0.
				m_UpgradeAbiltyVar[0].Ability[n] = int.Parse(PlayerData.Rows[k][0].ToString());
				m_UpgradeAbiltyVar[1].Ability[n] = int.Parse(PlayerData.Rows[k][1].ToString());
				m_UpgradeAbiltyVar[2].Ability[n] = int.Parse(PlayerData.Rows[k][2].ToString());
				m_UpgradeAbiltyVar[3].Ability[n] = int.Parse(PlayerData.Rows[k][3].ToString());
				n++;
			}
		}	

	}

	/// <summary>
	/// Returns the value from the first numeric row, chosen by position rather than by comparing
	/// values.
	/// </summary>
	public int GetUpgradeAbilityVarMin(int WeaponCagtegory)
	{
		return m_UpgradeAbiltyVar[WeaponCagtegory].Ability[0];
		
	}
	/// <summary>
	/// Returns the value from the last numeric row, chosen by position rather than by comparing
	/// values.
	/// </summary>
	public int GetUpgradeAbilityVarMax(int WeaponCagtegory)
	{
		return m_UpgradeAbiltyVar[WeaponCagtegory].Ability[m_UpgradeAbiltyVar[WeaponCagtegory].Ability.Length-1];
		
	}



	/// <summary>
	/// Reads UpgradePrice: column 1 of each numeric row is the price for the next level in sheet
	/// order.
	/// </summary>
	public void ReadUpgradePriceDefault()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [UpgradePrice$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_UpgradePriceDefault =new PriceInfo[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_UpgradePriceDefault[n] =new PriceInfo();
				m_UpgradePriceDefault[n].Price = int.Parse(PlayerData.Rows[k][1].ToString());
				n++;
			}
		}	

	}
	/// <summary>
	/// Level 1 reads the first numeric row, level 2 the second, and so on.
	/// </summary>
	public int GetUpgradePriceDefault(int Lv)
	{
		return m_UpgradePriceDefault[Lv-1].Price;
	}
	/// <summary>
	/// Reads UpgradePriceVar: column 1 of each numeric row, in sheet order.
	/// </summary>
	public void ReadUpgradePriceVar()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [UpgradePriceVar$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_UpgradePriceVar =new PriceInfo[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_UpgradePriceVar[n] =new PriceInfo();
				m_UpgradePriceVar[n].Price = int.Parse(PlayerData.Rows[k][1].ToString());
				n++;
			}
		}	

	}

	public int GetUpgradePriceVar(int TryCount)
	{
		// Try counts at or past the array length, or negative, get the last price; with five rows,
		// TryCount 7 and TryCount 5 both read index 4, while TryCount 3 reads index 2.
		if(TryCount>= m_UpgradePriceVar.Length||TryCount < 0)
		{
			return m_UpgradePriceVar[m_UpgradePriceVar.Length-1].Price;
		}
		return m_UpgradePriceVar[TryCount-1].Price;
	}



	/// <summary>
	/// Reads SellPrice: column 1 of each numeric row, in sheet order.
	/// </summary>
	public void ReadSellPrice()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [SellPrice$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_SellPrice =new PriceInfo[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_SellPrice[n] =new PriceInfo();
				m_SellPrice[n].Price = int.Parse(PlayerData.Rows[k][1].ToString());
				n++;
			}
		}	

	}


	/// <summary>
	/// Row order fixes the mapping: Type 0 is the first numeric row of the sheet.
	/// </summary>
	public int GetSellPrice(int Type)
	{
		return m_SellPrice[Type].Price;		//리스트에서 숫자보다 하나 작다. 배열은 0번째부터
	}

	/// <summary>
	/// Reads MaterialNeedInfo: columns 1 to 3 give low, mid and high counts per level row.
	/// </summary>
	public void ReadMateiralNeedInfo()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [MaterialNeedInfo$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_MaterialNeedInfo =new MaterialNeedInfo[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_MaterialNeedInfo[n] =new MaterialNeedInfo();
				m_MaterialNeedInfo[n].Low = int.Parse(PlayerData.Rows[k][1].ToString());
				m_MaterialNeedInfo[n].Mid = int.Parse(PlayerData.Rows[k][2].ToString());
				m_MaterialNeedInfo[n].High = int.Parse(PlayerData.Rows[k][3].ToString());
				n++;
			}
		}	

	}

	/// <summary>
	/// Fills all three outputs from row Lv-1 and returns true; Lv 1 reads the first numeric row.
	/// </summary>
	public bool GetNeedMaterialInfo(int Lv,out int MaterialLow,out int MaterialMid, out int MaterialHigh)
	{

		MaterialLow = m_MaterialNeedInfo[Lv-1].Low;
		MaterialMid = m_MaterialNeedInfo[Lv-1].Mid;
		MaterialHigh = m_MaterialNeedInfo[Lv-1].High;
		return true;
	}


	/// <summary>
	/// Reads MaterialPrice: column 1 of each numeric row, in sheet order.
	/// </summary>
	public void ReadMaterialPrice()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [MaterialPrice$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_MaterialPrice =new PriceInfo[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_MaterialPrice[n] =new PriceInfo();
				m_MaterialPrice[n].Price = int.Parse(PlayerData.Rows[k][1].ToString());
				n++;
			}
		}	

	}
	
	/// <summary>
	/// Row order fixes the mapping: Type 0 is the first numeric row of the sheet.
	/// </summary>
	public int GetMaterialPrice(int Type)
	{
		return m_MaterialPrice[Type].Price;		//리스트에서 숫자보다 하나 작다. 배열은 0번째부터
	}

	/// <summary>
	/// Reads MaterialInfo: name, place and two sprite names from columns 1 to 4 as text.
	/// </summary>
	public void ReadMaterialInfo()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [MaterialInfo$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_MaterialInfo=new MaterialInfo[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_MaterialInfo[n]=new MaterialInfo();
				m_MaterialInfo[n].Name = PlayerData.Rows[k][1].ToString();
				m_MaterialInfo[n].GetPlace= PlayerData.Rows[k][2].ToString();
				m_MaterialInfo[n].spriteName = PlayerData.Rows[k][3].ToString();
				m_MaterialInfo[n].spriteName2 = PlayerData.Rows[k][4].ToString();
				n++;
			}
		}	

	}
	/// <summary>
	/// Returns the stored instance, so changes by the caller show in the table.
	/// </summary>
	public MaterialInfo GetMaterialInfo(CommonDefine.EWeaponMaterialType Type)
	{
		return m_MaterialInfo[(int)Type];
	}

	/// <summary>
	/// Reads AwakenPrice: all five columns are parsed, so any empty cell in a numeric row throws
	/// FormatException.
	/// </summary>
	public void ReadAwakenPrice()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [AwakenPrice$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_AwakenPrice=new AwakenPrice[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_AwakenPrice[n] =new AwakenPrice();
				// Column 0 is parsed again; it holds the same value already in f.
				m_AwakenPrice[n].category= int.Parse(PlayerData.Rows[k][0].ToString());
				m_AwakenPrice[n].Grade = int.Parse(PlayerData.Rows[k][1].ToString());
				m_AwakenPrice[n].Level = int.Parse(PlayerData.Rows[k][2].ToString());
				m_AwakenPrice[n].Gold = int.Parse(PlayerData.Rows[k][3].ToString());
				m_AwakenPrice[n].Material = int.Parse(PlayerData.Rows[k][4].ToString());
				
				n++;
			}
		}	

	}

	/// <summary>
	/// Finds the first row with the weapon's category, then scans forward from it for a row with
	/// its grade, then forward from that for its level; rows (1,1,1),(1,1,2),(1,2,1) and a category
	/// 1, grade 2, level 1 weapon end at the third row and return its Gold.
	/// </summary>
	public int GetAwakenPriceGold(MyWeaponList.MYWeaponInfo MyWeaponInfo)
	{
		int Category = MyWeaponInfo.Category;
		int Grade= MyWeaponInfo.Grade;
		int Lv = MyWeaponInfo.GetWeaponLv();
		for(int i =0; i<m_AwakenPrice.Length; i++)		//카테고리는 모두 있으니 제낌.
		{

			if(m_AwakenPrice[i].category == Category)
			{
				// The grade and level scans run on to the end of the array without rechecking
				// category, so the sheet's row order decides which row answers.
				for(int j =i; j<m_AwakenPrice.Length; j++)	//등급까지 찼는지 확인
				{

					if(m_AwakenPrice[j].Grade == Grade)
					{
						for(int k =j; k<m_AwakenPrice.Length; k++)	//등급까지 찼다면 다시 레벨 체크. 
						{
							if(m_AwakenPrice[k].Level == Lv)
							{
								return m_AwakenPrice[k].Gold;
							}
						}
					}
			
				}
			}
		}
		//이때는 등급이나 카테고리 둘다 맞지 않음
		return 0;
	}
	
	/// <summary>
	/// Uses the same nested category, grade and level search as GetAwakenPriceGold but returns the
	/// Material count.
	/// </summary>
	public int GetAwakenPriceMaterial(MyWeaponList.MYWeaponInfo MyWeaponInfo)
	{
		int Category = MyWeaponInfo.Category;
		int Grade= MyWeaponInfo.Grade;
		int Lv = MyWeaponInfo.GetWeaponLv();
		for(int i =0; i<m_AwakenPrice.Length; i++)
		{
			if(m_AwakenPrice[i].category == Category)
			{
				for(int j =i; j<m_AwakenPrice.Length; j++)
				{

					if(m_AwakenPrice[j].Grade == Grade)
					{
						for(int k =j; k<m_AwakenPrice.Length; k++)
						{
							if(m_AwakenPrice[k].Level == Lv)
							{
								return m_AwakenPrice[k].Material;
							}
						}
					}
					
				}
			}
		}
		// Reached only when no matching chain exists, so callers cannot tell a missing row from a
		// stored zero.
		return 0;
	}


	/// <summary>
	/// Reads AwakenMaterialInfo: name, description and two sprite names from columns 1 to 4 as
	/// text.
	/// </summary>
	public void ReadAwakenMaterialInfo()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [AwakenMaterialInfo$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_AwakenMaterialInfo=new AwakenMaterialInfo[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				m_AwakenMaterialInfo[n]=new AwakenMaterialInfo();
				m_AwakenMaterialInfo[n].Name = PlayerData.Rows[k][1].ToString();
				m_AwakenMaterialInfo[n].Desc= PlayerData.Rows[k][2].ToString();
				m_AwakenMaterialInfo[n].spriteName = PlayerData.Rows[k][3].ToString();
				m_AwakenMaterialInfo[n].spriteName2 = PlayerData.Rows[k][4].ToString();

				n++;
			}
		}	

	}
	
	/// <summary>
	/// Awaken type value 1 reads the first numeric row, so type values start at 1 for this table.
	/// </summary>
	public AwakenMaterialInfo GetAwakenMaterialInfo(CommonDefine.EWeaponAwakenType Type)
	{
		return m_AwakenMaterialInfo[(int)Type-1];
	}

	/// <summary>
	/// Reads the AwakenPro sheet into m_AwakenPercent, one six-value row per base grade.
	/// </summary>
	public void ReadAwakenPercent()
	{
		string path = pathForDocumentsFile (("/Resources/Data/" + m_FileName));

		string sConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path +";";
		string sCommand    = "SELECT * FROM [AwakenPro$]";

		OdbcConnection objConnection = new OdbcConnection (sConnection);
		OdbcCommand objCommand = new OdbcCommand (sCommand, objConnection);
		DataTable PlayerData = new DataTable("YourData");
		
		objConnection.Open();
		
		OdbcDataReader dR = objCommand.ExecuteReader();
		// 데이타 테이블로 데이타를 불러옴
		PlayerData.Load(dR);

		dR.Close();
		objConnection.Close();
		int iCount =0;
		for(int i=0; i < PlayerData.Rows.Count; i ++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[i][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				iCount++;
			}
		}
		m_AwakenPercent=new AwakenPercent[iCount];
		int n =0;
		for(int k=0; k < PlayerData.Rows.Count; k++)
		{
			int f;
			if(int.TryParse(PlayerData.Rows[k][0].ToString(), out f))	//index 가 되는 놈은 스태틱 하므로 여기에 다 작성한다.
			{
				// The new entry already holds a six-slot array from the field initializer, so only
				// the values are written.
				m_AwakenPercent[n]=new AwakenPercent();
				m_AwakenPercent[n].Percent[0] = int.Parse(PlayerData.Rows[k][1].ToString());
				m_AwakenPercent[n].Percent[1]= int.Parse(PlayerData.Rows[k][2].ToString());
				m_AwakenPercent[n].Percent[2] = int.Parse(PlayerData.Rows[k][3].ToString());
				m_AwakenPercent[n].Percent[3] = int.Parse(PlayerData.Rows[k][4].ToString());
				m_AwakenPercent[n].Percent[4] = int.Parse(PlayerData.Rows[k][5].ToString());
				m_AwakenPercent[n].Percent[5] = int.Parse(PlayerData.Rows[k][6].ToString());


				n++;
			}
		}	

	}
	
	/// <summary>
	/// BaseGrade picks the row and SelectGrade the slot, both one-based; (2, 3) reads row 1,
	/// Percent[2], and SelectGrade runs 1 to 6.
	/// </summary>
	public int GetAwakenPercent(int BaseGrade, int SelectGrade)
	{
		return m_AwakenPercent[BaseGrade-1 ].Percent[SelectGrade-1 ];
	}
	/// <summary>
	/// Load sets this to true when every sheet has loaded; other code may set it back to false.
	/// </summary>
	public bool TableReload
	{
		get{return m_TableReload;}
		set{m_TableReload=value;}
	}
    /// <summary>
    /// On iOS the base comes from the m_iOSDocumentsPath of the Game2 component on the GameObject
    /// named "Game", with a '/' added in front of the file name if missing; on Android
    /// persistentDataPath is used as given; elsewhere Application.dataPath is used.
    /// </summary>
    public string pathForDocumentsFile(string filename)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
			string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
			
             if(filename.Substring(0, 1) != "/".ToString() )
             {
                    filename = "/".ToString()  + filename;
             }
             path += filename;
			 return path;
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
			// Here filename is appended as given, so it must already start with a separator.
			string path = Application.persistentDataPath;
			return path + filename;
        }
		
		// In the editor this yields the Assets folder plus "/Resources/Data/" and the workbook
		// name.
		string path2  = Application.dataPath;
		string path3;
        path3= path2 + filename;
        return path3;
    
	}

}
