/*
 * Loads per-grade, per-level experience tables from an .xls workbook through ODBC and answers
 * level and experience lookups. In the Windows editor, Load allocates a fixed-size level array for
 * each grade, then ReadExp and ReadGetExp fill the cells addressed by the 1-based grade and level
 * in each sheet row. Every getter takes a 1-based Grade and Level and subtracts one before
 * indexing.
 */
using UnityEngine;
using System;
using System.Data;
using System.Data.Odbc;

public class GunExpTable : BaseBehaviour
{
    // Âù½ºÆÄÀÏ ·Îµå
    public GunExpData[] m_All_GunExpList;
    /// <summary>
    /// Indexed as [Grade - 1].Data[Lv - 1], like m_All_GunExpList; cells with no sheet row stay
    /// null.
    /// </summary>
    public GunOfferExpData[] m_All_GunOfferExpList;
    private bool m_TableReload;

    string m_FileName = "BRARIVEL_GunExpTable.xls";

    // ±ÍÃµ ½ºÅ´ÀÇ Á¤º¸ÀÔ´Ï´Ù.
    [Serializable]
    public class GunExpInfo
    {
        public int Lv;
        public int GunMinExp;     // GunMinEXP
        public int GunMaxExp;     // GunMaxEXP
    };
    [Serializable]
    public class GunExpData
    {
        public GunExpInfo[] Data;
    }

    //µîÄ¡ ½ºÅ´
    [Serializable]
    public class GunOfferExpInfo
    {
        public int Lv;
        public int Exp;
    };
    [Serializable]
    public class GunOfferExpData
    {
        public GunOfferExpInfo[] Data;
    }

    public void Load()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Both tables get MAX_WEAPON_Grade grades of MAX_WEAPON_Lv levels before any row is
            // read, because the readers write straight into these slots.
            m_All_GunExpList = new GunExpData[CommonDefine.MAX_WEAPON_Grade];
            m_All_GunOfferExpList = new GunOfferExpData[CommonDefine.MAX_WEAPON_Grade];

            for (int i = 0; i < CommonDefine.MAX_WEAPON_Grade; ++i)
            {
                m_All_GunExpList[i] = new GunExpData();
                m_All_GunOfferExpList[i] = new GunOfferExpData();

                m_All_GunExpList[i].Data = new GunExpInfo[CommonDefine.MAX_WEAPON_Lv];
                m_All_GunOfferExpList[i].Data = new GunOfferExpInfo[CommonDefine.MAX_WEAPON_Lv];
            }

            // ±ÍÃµ ÇÊ¿ä °æÇèÄ¡ ·Îµå
            ReadExp();
            ReadGetExp();
            m_TableReload = true;
        }
    }

    //Guns¸ðµÎ »ç¿ëÇÏ´Â lv>>>>>äÅäìõìþଣÄÁüÆÄì÷¹â
    public void ReadExp()
    {
        string strpath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string strConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strpath + ";";
        string strExcel = "SELECT * FROM [" + "ExpTable" + "$]";

        OdbcConnection objConn = new OdbcConnection(strConnection);
        OdbcCommand objCmdSelect = new OdbcCommand(strExcel, objConn);

        DataTable dt = new DataTable("YourData");

        objConn.Open();

        OdbcDataReader objReader = objCmdSelect.ExecuteReader();
        dt.Load(objReader);
        objReader.Close();

        objConn.Close();

        // Every row must hold integers in its leading columns, since no row is skipped; for
        // example, Grade 2, Lv 5 is stored at m_All_GunExpList[1].Data[4].
        for (int i = 0; i < dt.Rows.Count; ++i)
        {
            int Grade = System.Int32.Parse(dt.Rows[i][0].ToString());
            int Lv = System.Int32.Parse(dt.Rows[i][1].ToString());

            // A grade or level outside the allocated sizes throws IndexOutOfRangeException, and a
            // repeated pair overwrites the earlier row.
            m_All_GunExpList[Grade - 1].Data[Lv - 1] = new GunExpInfo();

            m_All_GunExpList[Grade - 1].Data[Lv - 1].Lv = Lv;
            m_All_GunExpList[Grade - 1].Data[Lv - 1].GunMinExp = System.Int32.Parse(dt.Rows[i][2].ToString());
            m_All_GunExpList[Grade - 1].Data[Lv - 1].GunMaxExp = System.Int32.Parse(dt.Rows[i][3].ToString());
        }
    }

    public void ReadGetExp()
    {
        string strpath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string strConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strpath + ";";
        string strExcel = "SELECT * FROM [" + "OfferExpTable" + "$]";

        OdbcConnection objConn = new OdbcConnection(strConnection);
        OdbcCommand objCmdSelect = new OdbcCommand(strExcel, objConn);

        DataTable dt = new DataTable("YourData");

        objConn.Open();

        OdbcDataReader objReader = objCmdSelect.ExecuteReader();
        dt.Load(objReader);
        objReader.Close();

        objConn.Close();

        for (int i = 0; i < dt.Rows.Count; ++i)
        {
            int Grade = System.Int32.Parse(dt.Rows[i][0].ToString());
            int Lv = System.Int32.Parse(dt.Rows[i][1].ToString());

            // Same addressing as ReadExp, writing into the offer table.
            m_All_GunOfferExpList[Grade - 1].Data[Lv - 1] = new GunOfferExpInfo();

            m_All_GunOfferExpList[Grade - 1].Data[Lv - 1].Lv = Lv;
            m_All_GunOfferExpList[Grade - 1].Data[Lv - 1].Exp = System.Int32.Parse(dt.Rows[i][2].ToString());
        }
    }

  

    public int GetTotalLevelCount()
    {
        // Returns the allocated level count of grade 1, which is MAX_WEAPON_Lv, not the number of
        // rows read.
        return m_All_GunExpList[0].Data.Length;
    }

    public float GetMaxExp(int Grade, int Level)
    {
        float fExp = m_All_GunExpList[Grade - 1].Data[Level - 1].GunMaxExp;

        return fExp;
    }

    public float GetExp(int Grade, int Level)
    {
        float fExp = m_All_GunExpList[Grade - 1].Data[Level - 1].GunMinExp;

        return fExp;
    }

    /// <summary>
    /// Returns the first 1-based level whose [GunMinExp, GunMaxExp) range contains Exp. For
    /// example, with level 1 at 0..100 and level 2 at 100..250, Exp 100 gives 2 because the max is
    /// exclusive. If no range matches, including Exp below the first min, the top level Data.Length
    /// is returned.
    /// </summary>
    public int GetExpLevel(int Grade, int Exp)
    {
        // ±ÍÃµîÅçØÖçØØ
        for (int i = 0; i < m_All_GunExpList[Grade - 1].Data.Length; ++i)
        {
            if (m_All_GunExpList[Grade - 1].Data[i].GunMinExp <= Exp && Exp < m_All_GunExpList[Grade - 1].Data[i].GunMaxExp)
            {
                return i + 1;
            }
        }

        // ³»µîÄ¡·ÎäõÁèçØØñܸ¸ ÃÖ°íÄ¡
        return m_All_GunExpList[Grade - 1].Data.Length;
    }

    public int GetOfferExp(int Grade, int Level)
    {
        return m_All_GunOfferExpList[Grade - 1].Data[Level - 1].Exp;
    }


    /// <summary>
    /// Same path rules as the ability table: the Game2 documents path on iOS, persistentDataPath on
    /// Android, and dataPath elsewhere.
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            if (filename.Substring(0, 1) != "/".ToString())
            {
                filename = "/".ToString() + filename;
            }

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

    /// <summary>
    /// Set true by the editor Load; otherwise changed only by callers.
    /// </summary>
    public bool TableReload
    {
        get { return m_TableReload; }
        set { m_TableReload = value; }
    }
}
