/*
 * Loads localized text rows from the String sheet of an .xls workbook through the ODBC Excel
 * driver, only when running in the Windows editor. Each row has an Index, a SubIndex and its
 * Contents. GetString looks the text up by both keys with a linear scan.
 */
using System;
using UnityEngine;
using System.Data;
using System.Data.Odbc;

public class StringTable : BaseBehaviour
{
    [Serializable]
    public class StringInfo
    {
        public int Index;
        public int SubIndex;
        public string Contents;
    };
    public StringInfo[] m_StringInfoList;
    private bool m_TableReload;
    /// <summary>
    /// Read from /Resources/Data/ under the platform base path that pathForDocumentsFile returns.
    /// </summary>
    private string m_FileName = "BRARIVEL_StringTable.xls";

    /// <summary>
    /// On other platforms nothing is read, and m_StringInfoList keeps whatever it already holds.
    /// </summary>
    public void Load()
    {
	    if (Application.platform == RuntimePlatform.WindowsEditor)
	    {
		    ReadStringInfo();
		    m_TableReload = true;
	    }
    }

    public void ReadStringInfo()
    {
        string strPath = pathForDocumentsFile("/Resources/Data/" + m_FileName);

        string connectionString = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strPath + ";";
        string sql = "SELECT * FROM [String$]";
        OdbcConnection objConn = new OdbcConnection(connectionString);
        OdbcCommand objCmdSelect = new OdbcCommand(sql, objConn);
        DataTable dt = new DataTable("YourData");

        // read data from the spreadsheets
        objConn.Open();
        OdbcDataReader objDR = objCmdSelect.ExecuteReader();
        dt.Load(objDR);

        objDR.Close();
        objConn.Close();

        // The count pass uses the same integer test on column 0 as the fill pass, so slot never
        // goes past num; rows with a non-numeric first cell are skipped.
        int num = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int temp = 0;
            if (int.TryParse(dt.Rows[i][0].ToString(), out temp))
            {
                num++;
            }
        }
        m_StringInfoList = new StringInfo[num];

        int slot = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int Index = 0;

            // i Row,  0 Column

            if (int.TryParse(dt.Rows[i][0].ToString(), out Index))
            {
                m_StringInfoList[slot] = new StringInfo();
                m_StringInfoList[slot].Index = Index;
                // int.Parse throws on a non-numeric SubIndex, which leaves the array partly
                // filled.
                m_StringInfoList[slot].SubIndex = int.Parse(dt.Rows[i][1].ToString()); 
                m_StringInfoList[slot].Contents = dt.Rows[i][2].ToString();
                slot++;
            }
        }
    }

    /// <summary>
    /// With duplicate key pairs the first row wins; a missing pair gives an empty string, not null.
    /// </summary>
    public string GetString(int Index, int SubIndex = 0)
    {

        for (int i = 0; i < m_StringInfoList.Length; i++)
        {
            if(m_StringInfoList[i].Index == Index && m_StringInfoList[i].SubIndex == SubIndex)
                return m_StringInfoList[i].Contents;
        }
        return string.Empty;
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
    /// Builds the same path as SearchDogTable.pathForDocumentsFile; only the iOS branch adds a
    /// missing leading '/'.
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
