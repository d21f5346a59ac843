/*
 * Loads equipment definitions and per-grade experience tables from sheets of one .xls workbook
 * through the Excel ODBC driver, then answers lookups against them. Load runs only in the Windows
 * editor. It allocates one experience array and one offer-experience array per grade, each sized
 * to the maximum level. It then fills the equipment list, the ExpTable sheet and the OfferExpTable
 * sheet, in that order, and sets the reload flag. The two experience readers write into those
 * preallocated arrays, so they need Load's allocation first. Grade and level are 1-based in the
 * sheets and getters and stored 0-based.
 */
using UnityEngine;
using System;
using System.Data.Odbc;

public class EquipmentTable : BaseBehaviour
{
	/// <summary>
	/// This holds only the workbook name; pathForDocumentsFile prefixes it with a
	/// platform-dependent root plus /Resources/Data/.
	/// </summary>
	private string m_FileName = @"BRARIVEL_EquipmentTable.xls";

	[System.Serializable]
	public class EquipmentInfo
	{
		public string Name;
		public int EquipID;
		public string CategoryName;
		public int Category;
		public int Grade;
		public string spriteName;
		public int IsNew;
	}

	/// <summary>
	/// Holds only rows whose first cell is an integer ID, in sheet order; it stays null until
	/// ReadEquipInfo runs.
	/// </summary>
	public EquipmentInfo[] m_EquipmentInfoList;

	[System.Serializable]
	public class EquipExpInfo
	{
		public int Lv;
		public int EquipMinExp;
		public int EquipMaxExp;
	}
	
	[System.Serializable]
	public class EquipExpData
	{
		public EquipExpInfo[] Data;
	}
	
	/// <summary>
	/// Indexed by [Grade-1], with each Data array indexed by [Level-1]; slots for levels the sheet
	/// does not list stay null.
	/// </summary>
	public EquipExpData[] m_All_EquipExpList;
	
	[System.Serializable]
	public class EquipOfferExpInfo
	{
		public int Lv;
		public int Exp;
	}

	[System.Serializable]
	public class EquipOfferExpData
	{
		public EquipOfferExpInfo[] Data;
	}
	
	public EquipOfferExpData[] m_All_EquipOfferExpList;
	
	private bool m_TableReload = false;

	public EquipmentTable ()
	{
	}
	
	public void Load()
	{
		// On any other platform nothing is read, and the table fields keep whatever they already
		// hold.
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
			m_All_EquipExpList = new EquipExpData[CommonDefine.MAX_EQUIP_Grade];
			m_All_EquipOfferExpList = new EquipOfferExpData[CommonDefine.MAX_EQUIP_Grade];
			
			for(int i=0; i<CommonDefine.MAX_EQUIP_Grade; i++)
			{
				m_All_EquipExpList[i] = new EquipExpData();
				m_All_EquipOfferExpList[i] = new EquipOfferExpData();
				
				m_All_EquipExpList[i].Data = new EquipExpInfo[CommonDefine.MAX_EQUIP_Lv];
				m_All_EquipOfferExpList[i].Data = new EquipOfferExpInfo[CommonDefine.MAX_EQUIP_Lv];
			}
			
			ReadEquipInfo("EquipList");
			
			// ReadExp and ReadGetExp index into the arrays allocated above, so they must run after
			// the loop.
			ReadExp();
			ReadGetExp();
			
			m_TableReload = true;
		}
	}
	
	public void ReadEquipInfo(string SheetName)
	{
		string filename = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		
		string connectionString = 
			"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
		
		//쿼리문을 작성하고,
		string sqlQuery;// 시작은 항상 select
		// Closing brackets in the sheet name are doubled so the name cannot end the bracketed
		// identifier early, and a null name becomes empty; the $ suffix selects a worksheet.
		sqlQuery = "SELECT * FROM [" + (SheetName ?? "").Replace("]", "]]") + "$]"; 
		
		//4. Open the Spreadsheet and Select the data 
		//	( Dbq --> 읽을 문서의 경로, SELECT문의 테이블 -> 읽을 문서의 sheet)
		// connect한다. 수식을 입력하면 수식 계산된 값이 들어온다. (수식이 아니다..)
		OdbcConnection dbConnection = 
			new OdbcConnection(connectionString);
		
		OdbcCommand dbCommand = 
			new OdbcCommand(sqlQuery, dbConnection);
		
		System.Data.DataTable dt = new System.Data.DataTable("YourData");
		dbConnection.Open();
		
		OdbcDataReader reader = dbCommand.ExecuteReader(); 
		
		// DataTable.Load copies every row into memory, which is why the reader and connection can
		// be closed before parsing.
		dt.Load(reader);
		
		reader.Close();
		dbConnection.Close();
		
		int index = 0;
		// The first pass only counts rows whose first column parses as an integer, so header, note
		// or blank rows are dropped and the array is sized exactly; the second pass repeats the
		// same test to fill it.
		for(int y=0; y<dt.Rows.Count; y++)
		{
			int Temp=0;
			if(int.TryParse(dt.Rows[y][0].ToString(), out Temp))
			{
				index++;
			}
		}
		
		m_EquipmentInfoList = new EquipmentInfo[index];
		
		int slot = 0;
		for(int y=0; y<dt.Rows.Count; y++)
		{
			int Temp=0;
			if(int.TryParse(dt.Rows[y][0].ToString(), out Temp))
			{
				EquipmentInfo Info = new EquipmentInfo();
				Info.EquipID = int.Parse(dt.Rows[y][0].ToString());
				Info.Category = int.Parse(dt.Rows[y][1].ToString());
				Info.Name = dt.Rows[y][2].ToString();
				Info.Grade = int.Parse(dt.Rows[y][3].ToString());
				// Column 4 is never read, and columns 1, 3 and 7 go through int.Parse, so a
				// non-numeric value there throws a FormatException.
				Info.CategoryName = dt.Rows[y][5].ToString();
				Info.spriteName = dt.Rows[y][6].ToString();
				Info.IsNew = int.Parse(dt.Rows[y][7].ToString());
				
				m_EquipmentInfoList[slot++] = Info;
			}
		}
		
	}
	public int GetEquipmentCount()
	{
		return m_EquipmentInfoList.Length;
	}
	
	public EquipmentInfo GetEquipmentInfo(int Index)
	{
		return m_EquipmentInfoList[Index];
	}
	
	public EquipmentInfo GetEquipmentInfoByID(int EquipID)
	{
		// Linear scan that returns the first match, or null when no entry has that ID.
		for(int i=0; i<m_EquipmentInfoList.Length; i++)
		{
			if(m_EquipmentInfoList[i].EquipID == EquipID)
			{
				return m_EquipmentInfoList[i];
			}
		}
		
		return null;
	}
	
	//장비 경험치 테이블 읽기
	public void ReadExp()
	{
		string filename = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		
		
		string connectionString = 
			"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
		
		//쿼리문을 작성하고,
		string sqlQuery;// 시작은 항상 select
		sqlQuery = "SELECT * FROM [ExpTable$]"; 
		
		//4. Open the Spreadsheet and Select the data 
		//	( Dbq --> 읽을 문서의 경로, SELECT문의 테이블 -> 읽을 문서의 sheet)
		// connect한다. 수식을 입력하면 수식 계산된 값이 들어온다. (수식이 아니다..)
		OdbcConnection dbConnection = 
			new OdbcConnection(connectionString);
		
		OdbcCommand dbCommand = 
			new OdbcCommand(sqlQuery, dbConnection);
		
		System.Data.DataTable dt = new System.Data.DataTable("YourData");
		dbConnection.Open();
		
		OdbcDataReader reader = dbCommand.ExecuteReader(); 
		
		dt.Load(reader);
		
		reader.Close();		
		dbConnection.Close();
		
		
		int Grade, Level;
		for(int y=0; y<dt.Rows.Count; y++)
		{
			Grade = int.Parse(dt.Rows[y][0].ToString());
			Level = int.Parse(dt.Rows[y][1].ToString());
			
			// Grade 2, Level 5 lands in m_All_EquipExpList[1].Data[4]. Grade must be
			// 1..MAX_EQUIP_Grade and Level 1..MAX_EQUIP_Lv or the index throws, and a repeated
			// pair overwrites the earlier row. Unlike ReadEquipInfo, every row here must be
			// numeric.
			m_All_EquipExpList[Grade-1].Data[Level-1] = new EquipExpInfo();
			m_All_EquipExpList[Grade-1].Data[Level-1].Lv = Level;
			m_All_EquipExpList[Grade-1].Data[Level-1].EquipMinExp = int.Parse(dt.Rows[y][2].ToString());
			m_All_EquipExpList[Grade-1].Data[Level-1].EquipMaxExp = int.Parse(dt.Rows[y][3].ToString());
		}

	}
	
	public void ReadGetExp()
	{
		string filename = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		
		
		string connectionString = 
			"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
		
		//쿼리문을 작성하고,
		string sqlQuery;// 시작은 항상 select
		sqlQuery = "SELECT * FROM [OfferExpTable$]"; 
		
		//4. Open the Spreadsheet and Select the data 
		//	( Dbq --> 읽을 문서의 경로, SELECT문의 테이블 -> 읽을 문서의 sheet)
		// connect한다. 수식을 입력하면 수식 계산된 값이 들어온다. (수식이 아니다..)
		OdbcConnection dbConnection = 
			new OdbcConnection(connectionString);
		
		OdbcCommand dbCommand = 
			new OdbcCommand(sqlQuery, dbConnection);
		
		System.Data.DataTable dt = new System.Data.DataTable("YourData");
		dbConnection.Open();
		
		OdbcDataReader reader = dbCommand.ExecuteReader(); 
		
		dt.Load(reader);
		
		reader.Close();		
		dbConnection.Close();
		
		
		int Grade, Level;
		for(int y=0; y<dt.Rows.Count; y++)
		{
			Grade = int.Parse(dt.Rows[y][0].ToString());
			Level = int.Parse(dt.Rows[y][1].ToString());
			
			// Uses the same 1-based grade and level mapping as ReadExp, taking the single Exp
			// value from column 2.
			m_All_EquipOfferExpList[Grade-1].Data[Level-1] = new EquipOfferExpInfo();
			m_All_EquipOfferExpList[Grade-1].Data[Level-1].Lv = Level;
			m_All_EquipOfferExpList[Grade-1].Data[Level-1].Exp = int.Parse(dt.Rows[y][2].ToString());
		}
	}
	
	public int GetTotalLevelCount()
	{
		// Reads grade 1's array; after Load every grade has MAX_EQUIP_Lv slots, so any grade would
		// give the same count.
		return m_All_EquipExpList[0].Data.Length;
	}
	
	public float GetMaxExp(int Grade, int Level)
	{
		float rs = m_All_EquipExpList[Grade-1].Data[Level-1].EquipMaxExp;
		return rs;
	}
	
	public float GetExp(int Grade, int Level)
	{
		float rs = m_All_EquipExpList[Grade-1].Data[Level-1].EquipMinExp;
		return rs;
	}
	
	public int GetExpLevel(int Grade, int Exp)
	{
		for(int i=0; i<m_All_EquipExpList[Grade-1].Data.Length; i++)
		{
			// Each level spans the half-open range [EquipMinExp, EquipMaxExp). With level 1 at
			// 0–100 and level 2 at 100–250, Exp 100 returns 2.
			if(m_All_EquipExpList[Grade-1].Data[i].EquipMinExp<=Exp && Exp<m_All_EquipExpList[Grade-1].Data[i].EquipMaxExp)
			{
				return i+1;
			}
		}
		
		// Exp that matches no range, such as one past the last maximum, yields the top level
		// number.
		return m_All_EquipExpList[Grade-1].Data.Length;
	}
	
	public int GetOfferExp(int Grade, int Level)
	{
		return m_All_EquipOfferExpList[Grade-1].Data[Level-1].Exp;
	}
	
	public bool TableReload
	{
		// Load sets this true once all three sheets are read; other code may reset it through the
		// setter.
		set{m_TableReload=value;}
		get{return m_TableReload;}
	}
	
	public string pathForDocumentsFile(string filename)
	{
		// On iOS the root comes from the Game2 component on the object named Game, and a missing
		// leading slash is added, so "Data/x" becomes root + "/Data/x".
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			string path = GameObject.Find ("Game").GetComponent<Game2>().m_iOSDocumentsPath;
			if (filename.Substring(0, 1) != "/".ToString())
			{
				filename = "/".ToString() + filename;
			}
			
			path += filename;
			return path;
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			// Android and the fallback concatenate directly, so callers must supply the leading
			// slash themselves.
			string path = Application.persistentDataPath;
			return path + filename;
		}
		
		string path2 = Application.dataPath;
		return path2 + filename;
	}
}
