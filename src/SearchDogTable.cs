/*
 * Reads dog, level experience, offered experience, region, ability and quick-complete price tables
 * from one .xls workbook through the ODBC Excel driver, and answers lookups on them. Load reads
 * only when running in the Windows editor; elsewhere it leaves the public arrays as they are. Each
 * sheet reader opens a connection, loads the whole sheet into a DataTable and closes it, then
 * builds an array. The list sheets use two passes: first they count the rows whose first cell
 * parses as an integer, then they fill an array of exactly that size from those rows. The two
 * experience tables are instead pre-sized by Load and indexed by grade and level. They must be
 * allocated before ReadExp and ReadGetExp run.
 */
using System;
using UnityEngine;
using System.Data;
using System.Data.Odbc;

public class SearchDogTable : BaseBehaviour
{
    /// <summary>
    /// Filled from sheet columns 0, 1, 2, 3, 8 and 9; columns 4 to 7 are not read.
    /// </summary>
    [Serializable]
    public class DogInfo
    {
        public string Name;   	// 견종 이름 
        public int DogSN;     	// 견종 번호 
        public int Category;  	// 견종 종류 
        public int Grade;     	// 견종 등급 
        public string spriteName;
        public int IsNew;	//IsNew
    };

    [Serializable]
    public class DogExpInfo
    {
        public int Lv;         //레벨
        public int DogMinExp;  // 견종 최소 경험치 
        public int DogMaxExp;  // 견종 최대 경험치 
    }

    /// <summary>
    /// One per grade; Data holds one entry per level at index level - 1.
    /// </summary>
    [Serializable]
    public class DogExpData
    {
        public DogExpInfo[] Data;
    }

    [Serializable]
    public class DogOfferExpInfo
    {
        public int Lv;    //레벨
        public int Exp;   // 견종 제공 경험치 
    }

    [Serializable]
    public class DogOfferExpData
    {
        public DogOfferExpInfo[] Data;
    }

    /// <summary>
    /// Filled from sheet columns 0 to 9 and 12 to 19; columns 10 and 11 are not read.
    /// </summary>
    [Serializable]
    public class DogRegionInfo
    {
        public int RegionNo;              // 지역 번호 
        public string Name;               // 지역 이름 
        public int Grade;                 // Enum 
        public int Type;                  // Enum 
        public int MissionCondition;      // 수색 조건 => Enum
        public int PriceType;              // 비용 타입 => Enum
        public int Price;                 // 지불해야할 비용 개수
        public int SearchTime;            // 수색 시간 
        public int RewardTableNo;         // 보상 테이블 번호
        public int RewardTableNo2;         // 보상 테이블 번호2
        public float GoldStar02;            // 골드 확률
        public float GoldStar03;          // 골드 확률
        public float WeaponStar02;        // 잠금해제(1) 귀한(2) 장비 확률
        public float WeaponStar03;        // 잠금해제(1) 귀한(2) 장비 확률
        public float EquipStar02;         // 잠금해제(1) 귀한(2) 장비 확률
        public float EquipStar03;         // 잠금해제(1) 귀한(2) 장비 확률
        public string Desc;               // 지역 설명 
        public string IconName;           // 사용하는 배경 이름 
    };

    [Serializable]
    public class DogAbilityDesc
    {
        public int AbilityNo;             // 능력치 번호 
        public string Name;               // 능력치 이름 
        public string Desc;               // 능력치 설명 
        public int Unit;                  // 단위
        public string IconName;           // 아이콘 이름
        public string IconNameMini;           // 미니 아이콘 이름 
    };

    public DogInfo[] m_DogInfoList;
    /// <summary>
    /// Indexed by grade - 1; Load gives it 15 grades of 15 level slots.
    /// </summary>
    public DogExpData[] m_All_DogExpList;
    /// <summary>
    /// Same grade and level layout as m_All_DogExpList, holding the experience offered per level.
    /// </summary>
    public DogOfferExpData[] m_All_DogOfferExpList;
    public DogRegionInfo[] m_DogRegionInfoList;
    public DogAbilityDesc[] m_DogAbilityDescList;
    
    
    /// <summary>
    /// Set to true after a complete Load; callers can read or clear it through TableReload.
    /// </summary>
    private bool m_TableReload;
    private string m_FileName = "BRARIVEL_SearchDogTable.xls";

	/// <summary>
	/// Any exception from a reader stops the rest of the load and leaves m_TableReload unchanged.
	/// </summary>
	public void Load()
    {
	    if (Application.platform == RuntimePlatform.WindowsEditor)
	    {
		    // Fixed size of 15 by 15; rows in ExpTable or OfferExpTable with a grade or level
		    // outside 1 to 15 throw IndexOutOfRangeException. Slots that no row fills stay null.
		    m_All_DogExpList = new DogExpData[15];
		    m_All_DogOfferExpList = new DogOfferExpData[15];

		    for (int g = 0; g < 15; g++)
		    {
			    m_All_DogExpList[g] = new DogExpData();
			    m_All_DogOfferExpList[g] = new DogOfferExpData();

			    m_All_DogExpList[g].Data = new DogExpInfo[15];
			    m_All_DogOfferExpList[g].Data = new DogOfferExpInfo[15];
		    }
            
		    // ReadExp and ReadGetExp must come after the allocation above, since they write into
		    // those slots.
		    ReadDogInfo("DogList");
		    ReadExp();
		    ReadGetExp();
            ReadDogRegionInfo();
            ReadDogAbilityInfo();
            ReadQuikCompletePrice();
		    m_TableReload = true;
	    }
    }
    public void ReadDogInfo(string SheetName)
    {
        string strPath = pathForDocumentsFile("/Resources/Data/" + m_FileName);

        string connectionString = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strPath + ";";
        // Removing ']' keeps the sheet name from closing the bracketed name early; the '$' suffix
        // addresses a worksheet.
        string sql = "SELECT * FROM [" + SheetName.Replace("]", string.Empty) + "$]";
        OdbcConnection objConn = new OdbcConnection(connectionString);
        OdbcCommand objCmdSelect = new OdbcCommand(sql, objConn);
        DataTable dt = new DataTable("YourData");

        // read data from the spreadsheets
        objConn.Open();
        OdbcDataReader objDR = objCmdSelect.ExecuteReader();
        dt.Load(objDR);

        objDR.Close();
        objConn.Close();
        // The count pass and the fill pass use the same integer test on column 0, so index never
        // goes past num. Rows with a blank or text first cell are skipped in both passes.
        int num = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int temp = 0;
            if (int.TryParse(dt.Rows[i][0].ToString(), out temp))
            {
                num++;
            }
        }

        m_DogInfoList = new DogInfo[num];

        int index = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int DogSN = 0;

            // i Row,  0 Column

            if (int.TryParse(dt.Rows[i][0].ToString(), out DogSN))
            {
                DogInfo NewData = new DogInfo();
                NewData.DogSN = DogSN;
                // int.Parse throws FormatException on a non-numeric cell, which ends the read with
                // m_DogInfoList only partly filled.
                NewData.Category = int.Parse(dt.Rows[i][1].ToString());
                NewData.Name = dt.Rows[i][2].ToString();
                NewData.Grade = int.Parse(dt.Rows[i][3].ToString());
                NewData.spriteName = dt.Rows[i][8].ToString();
                NewData.IsNew = int.Parse(dt.Rows[i][9].ToString());

                m_DogInfoList[index++] = NewData;
            }
        }
    }
    public int GetDogCount()
    {
        return m_DogInfoList.Length;
    }

    /// <summary>
    /// Index is a position in the sheet order, not a DogSN; nothing checks the bounds.
    /// </summary>
    public DogInfo GetDogInfo(int Index)
    {
        return m_DogInfoList[Index];
    }

    /// <summary>
    /// Linear scan that returns the first dog with this DogSN, or null.
    /// </summary>
    public DogInfo GetDogInfoBySN(int DogSN)
    {
        for (int i = 0; i < m_DogInfoList.Length; i++)
        {
            if (m_DogInfoList[i].DogSN == DogSN)
            {
                return m_DogInfoList[i];
            }

        }
        return null;
    }
    public void ReadExp()
    {
        string strPath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string connectionString = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strPath + ";";
        string sql = "SELECT * FROM [ExpTable$]";
        OdbcConnection objConn = new OdbcConnection(connectionString);
        OdbcCommand objCmdSelect = new OdbcCommand(sql, objConn);
        DataTable dt = new DataTable("YourData");

        // read data from the spreadsheets
        objConn.Open();
        OdbcDataReader objDR = objCmdSelect.ExecuteReader();
        dt.Load(objDR);

        objDR.Close();
        objConn.Close();

        // Every row is parsed, with no integer test on column 0. A row with grade 2 and level 3
        // lands in m_All_DogExpList[1].Data[2].
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int Grade = int.Parse(dt.Rows[i][0].ToString());
            int Level = int.Parse(dt.Rows[i][1].ToString());
            m_All_DogExpList[Grade - 1].Data[Level - 1] = new DogExpInfo();
            m_All_DogExpList[Grade - 1].Data[Level - 1].Lv = Level;
            m_All_DogExpList[Grade - 1].Data[Level - 1].DogMinExp = int.Parse(dt.Rows[i][2].ToString());
            m_All_DogExpList[Grade - 1].Data[Level - 1].DogMaxExp = int.Parse(dt.Rows[i][3].ToString());
        }
    }

    public void ReadGetExp()
    {
        string strPath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string connectionString = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strPath + ";";
        string sql = "SELECT * FROM [OfferExpTable$]";
        OdbcConnection objConn = new OdbcConnection(connectionString);
        OdbcCommand objCmdSelect = new OdbcCommand(sql, objConn);
        DataTable dt = new DataTable("YourData");

        // read data from the spreadsheets
        objConn.Open();
        OdbcDataReader objDR = objCmdSelect.ExecuteReader();
        dt.Load(objDR);

        objDR.Close();
        objConn.Close();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int Grade = int.Parse(dt.Rows[i][0].ToString());
            int Level = int.Parse(dt.Rows[i][1].ToString());

            m_All_DogOfferExpList[Grade - 1].Data[Level - 1] = new DogOfferExpInfo();
            m_All_DogOfferExpList[Grade - 1].Data[Level - 1].Lv = Level;
            m_All_DogOfferExpList[Grade - 1].Data[Level - 1].Exp = int.Parse(dt.Rows[i][2].ToString()); ;

        }
    }

    /// <summary>
    /// Length of grade 1's slot array, which is 15 after Load however many rows the sheet filled.
    /// </summary>
    public int GetTotalLevelCount()
    {
        return m_All_DogExpList[0].Data.Length;
    }

    /// <summary>
    /// Grade and Level are 1-based; a slot the sheet did not fill throws NullReferenceException.
    /// </summary>
    public float GetMinExp(int Grade, int Level)
    {
        float exp = m_All_DogExpList[Grade - 1].Data[Level - 1].DogMinExp;
        return exp;
    }

    public float GetMaxExp(int Grade, int Level)
    {
        float exp = m_All_DogExpList[Grade - 1].Data[Level - 1].DogMaxExp;
        return exp;
    }

    /// <summary>
    /// Returns the first 1-based level whose range [DogMinExp, DogMaxExp) holds Exp. With levels 1
    /// = [0,100) and 2 = [100,250), Exp 150 gives 2. An Exp above every range gives the array
    /// length, which is 15 after Load. Every slot up to the match must be filled, or the scan
    /// throws.
    /// </summary>
    public int GetExpLevel(int Grade, int Exp)
    {
        for (int i = 0; i < m_All_DogExpList[Grade - 1].Data.Length; i++)
        {
            if (m_All_DogExpList[Grade - 1].Data[i].DogMinExp <= Exp
                && Exp < m_All_DogExpList[Grade - 1].Data[i].DogMaxExp)
            {
                return i + 1;
            }
        }
        return m_All_DogExpList[Grade - 1].Data.Length;
    }

    /// <summary>
    /// Grade and Level are 1-based and must point at a slot that ReadGetExp filled.
    /// </summary>
    public int GetOfferExp(int Grade, int Level)
    {
        return m_All_DogOfferExpList[Grade - 1].Data[Level - 1].Exp;
    }

    public void ReadDogRegionInfo()
    {
        string strPath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string connectionString = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strPath + ";";

        string sql = "SELECT * FROM [RegionInfo$]";
        OdbcConnection objConn = new OdbcConnection(connectionString);
        OdbcCommand objCmdSelect = new OdbcCommand(sql, objConn);
        DataTable dt = new DataTable("YourData");

        // read data from the spreadsheets
        objConn.Open();
        OdbcDataReader objDR = objCmdSelect.ExecuteReader();
        dt.Load(objDR);

        objDR.Close();
        objConn.Close();
        int num = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int temp = 0;
            if (int.TryParse(dt.Rows[i][0].ToString(), out temp))
            {
                num++;
            }
        }
        m_DogRegionInfoList = new DogRegionInfo[num];

        int index = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int RegionNo = 0;

            if (int.TryParse(dt.Rows[i][0].ToString(), out RegionNo))
            {
                DogRegionInfo NewData = new DogRegionInfo();
                NewData.RegionNo = RegionNo;
                NewData.Name = dt.Rows[i][1].ToString();
                NewData.Grade = int.Parse(dt.Rows[i][2].ToString());
                NewData.Type = int.Parse(dt.Rows[i][3].ToString());
                NewData.MissionCondition = int.Parse(dt.Rows[i][4].ToString());
                NewData.PriceType = int.Parse(dt.Rows[i][5].ToString());
                NewData.Price = int.Parse(dt.Rows[i][6].ToString());
                NewData.SearchTime = int.Parse(dt.Rows[i][7].ToString());
                NewData.RewardTableNo = int.Parse(dt.Rows[i][8].ToString());
                NewData.RewardTableNo2 = int.Parse(dt.Rows[i][9].ToString());
                // float.Parse uses the current culture, so the decimal separator in these cells
                // must match it.
                NewData.GoldStar02 = float.Parse(dt.Rows[i][12].ToString());
                NewData.GoldStar03 = float.Parse(dt.Rows[i][13].ToString());
                NewData.WeaponStar02 = float.Parse(dt.Rows[i][14].ToString());
                NewData.WeaponStar03 = float.Parse(dt.Rows[i][15].ToString());
                NewData.EquipStar02 = float.Parse(dt.Rows[i][16].ToString());
                NewData.EquipStar03 = float.Parse(dt.Rows[i][17].ToString());
                NewData.Desc = dt.Rows[i][18].ToString();
                NewData.IconName = dt.Rows[i][19].ToString();

                m_DogRegionInfoList[index++] = NewData;
            }
        }
    }

    public int GetTotalRegionCount()
    {
        return m_DogRegionInfoList.Length;
    }

    /// <summary>
    /// Takes a position in the sheet order, with no bounds check.
    /// </summary>
    public DogRegionInfo GetRegionInfo(int index)
    {
        return m_DogRegionInfoList[index];
    }

    /// <summary>
    /// Matches the RegionNo value, not the array position, and returns null if there is no match.
    /// </summary>
    public DogRegionInfo GetRegionInfoByIndex(int RegionNo)
    {
        for (int i = 0; i < m_DogRegionInfoList.Length; i++)
        {
            if (m_DogRegionInfoList[i].RegionNo == RegionNo)
            {
                return m_DogRegionInfoList[i];
            }
        }
        return null;
    }

    public void ReadDogAbilityInfo()
    {
        string strPath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string connectionString = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strPath + ";";

        string sql = "SELECT * FROM [AbilityDesc$]";
        OdbcConnection objConn = new OdbcConnection(connectionString);
        OdbcCommand objCmdSelect = new OdbcCommand(sql, objConn);
        DataTable dt = new DataTable("YourData");

        // read data from the spreadsheets
        objConn.Open();
        OdbcDataReader objDR = objCmdSelect.ExecuteReader();
        dt.Load(objDR);

        objDR.Close();
        objConn.Close();
        int num = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int temp = 0;
            if (int.TryParse(dt.Rows[i][0].ToString(), out temp))
            {
                num++;
            }
        }
        m_DogAbilityDescList = new DogAbilityDesc[num];

        int index = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int AbilityNo = 0;

            if (int.TryParse(dt.Rows[i][0].ToString(), out AbilityNo))
            {
                DogAbilityDesc NewData = new DogAbilityDesc();
                NewData.AbilityNo = AbilityNo;
                NewData.Name = dt.Rows[i][1].ToString();
                NewData.Desc = dt.Rows[i][2].ToString();
                NewData.Unit = int.Parse(dt.Rows[i][3].ToString());
                NewData.IconName = dt.Rows[i][4].ToString();
                NewData.IconNameMini = dt.Rows[i][5].ToString();

                m_DogAbilityDescList[index++] = NewData;
            }
        }
    }

    public int GetTotalAbilityCount()
    {
        return m_DogAbilityDescList.Length;
    }

    /// <summary>
    /// Linear scan on AbilityNo, not position; returns null when there is no match.
    /// </summary>
    public DogAbilityDesc GetAbilityInfo(int AbilityNo)
    {
        for (int i = 0; i < m_DogAbilityDescList.Length; i++)
        {
            if (m_DogAbilityDescList[i].AbilityNo == AbilityNo)
            {
                return m_DogAbilityDescList[i];
            }
        }
        return null;
    }

    
    /// <summary>
    /// One row in the quick-complete price scale: a RemainTime threshold and its price.
    /// </summary>
    [Serializable]
    public class QuikCompletePrice
    {
        public int RemainTime;              // 잔여시간 
        public int Price;
        
    };
    public QuikCompletePrice[] m_QuikCompletePrice;

    /// <summary>
    /// Rows are kept in sheet order; GetQuikCompletePrice expects RemainTime to rise down the
    /// sheet.
    /// </summary>
    public void ReadQuikCompletePrice()
    {
        string strPath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string connectionString = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strPath + ";";
        
        string sql = "SELECT * FROM [QuickPrice$]";
        OdbcConnection objConn = new OdbcConnection(connectionString);
        OdbcCommand objCmdSelect = new OdbcCommand(sql, objConn);
        DataTable dt = new DataTable("YourData");

        // read data from the spreadsheets
        objConn.Open();
        OdbcDataReader objDR = objCmdSelect.ExecuteReader();
        dt.Load(objDR);

        objDR.Close();
        objConn.Close();
        int num = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int temp = 0;
            if (int.TryParse(dt.Rows[i][0].ToString(), out temp))
            {
                num++;
            }
        }
        m_QuikCompletePrice = new QuikCompletePrice[num];

        int index = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int RemainTime = 0;

            if (int.TryParse(dt.Rows[i][0].ToString(), out RemainTime))
            {
                QuikCompletePrice NewData = new QuikCompletePrice();
                NewData.RemainTime = RemainTime;
                NewData.Price = int.Parse(dt.Rows[i][1].ToString());
                m_QuikCompletePrice[index++] = NewData;
            }
        }
    }

    /// <summary>
    /// Returns the price of the first row whose threshold is strictly above RemainTime. If no row
    /// is above it, the last row's price is used. With rows (60,1), (300,3), (600,5), RemainTime 60
    /// gives 3 and 1000 gives 5. An empty table throws on index -1.
    /// </summary>
    public int GetQuikCompletePrice(int RemainTime)
    {
        for (int i = 0; i < m_QuikCompletePrice.Length; i++)
        {
            if (m_QuikCompletePrice[i].RemainTime > RemainTime)
            {
                return m_QuikCompletePrice[i].Price;
            }
        }
        return m_QuikCompletePrice[m_QuikCompletePrice.Length - 1].Price;
    }

    #region Property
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
    #endregion

    /// <summary>
    /// On iOS the base path comes from the Game2 component on the object named "Game", and a
    /// leading '/' is added if it is missing. The Android and other branches append filename as
    /// given, so callers pass it with a leading '/'. An empty filename throws in Substring on iOS.
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;

            if (filename.Substring(0, 1) != "/".ToString())
                filename = ("/".ToString() + filename);

            path += filename;

            return path;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            return path + filename;
        }
        else
        {
            string path = Application.dataPath;
            return path + filename;
        }
    }

}
