/*
 * Loads PVP configuration tables from four sheets of one spreadsheet file over ODBC and serves
 * them through index-based getters. Load runs the four readers only inside the Windows editor and
 * then raises the TableReload flag; on any other platform it does nothing and the arrays keep
 * whatever values they already hold. Each reader builds its path through pathForDocumentsFile and
 * copies a whole sheet into a DataTable. It treats only rows whose first column parses as an
 * integer as data, so header and note rows are skipped. Getters take 1-based grades or 0-based
 * stage and list positions and convert them to array slots.
 */
using System;
using UnityEngine;
using System.Data;


//<summary>
//PVP 정보.
//</summary>
public class  PVPInfoTable : BaseBehaviour
{
    [Serializable]
    public class PVPInfo
    {
        public string Name;
        public int UnlockCondition;
        public int WeaponCondition;
        /// <summary>
        /// Always ten slots, filled from sheet columns 8 to 17 by ReadPVPInfo.
        /// </summary>
        public int[] DisplayItem = new int[10];
    }
    /// <summary>
    /// One entry per data row of the PVPInfo sheet, in sheet order; the key column's value is not
    /// stored, so positions, not keys, index this array.
    /// </summary>
    public PVPInfo[] m_PVPInfoList;



    [Serializable]
    public class PVPWeekRewardInfo
    {
        public int Reward;
        public float Rank;
    }

    [Serializable]
    public class PVPWeekRewardInfo2
    {
        public PVPWeekRewardInfo[] Info; //stage 0~2, 6개의 결과값(0~5등(1~6등급))
    }
    /// <summary>
    /// Three stages, each holding six grade slots; see ReadPVPWeekRewardInfo for how rows are
    /// placed.
    /// </summary>
    public PVPWeekRewardInfo2[] m_PVPWeekRewardInfo;


    [Serializable]
    public class TreasureBoxReward
    {
        public int ItemType; //현재는 매뉴얼로 (0:Item, 1: gold)
        public int ItemDetailType; //현재는 매뉴얼로 (0:boots, 1:bow, 2:key)  gold의 경우 필요없다.
        public int Amount;
        public string Desc;
        public string Icon;
    }
    [Serializable]
    public class TreasureBoxReward2
    {
        /// <summary>
        /// Exactly as long as the number of sheet rows keyed to this grade, possibly zero.
        /// </summary>
        public TreasureBoxReward[] Reward; //등급별 보상.
    }
    public TreasureBoxReward2[] m_PVPTreasureBoxRewardList; //PVP Ticket Box 등급별 보상 (1~10 Grade)


    [Serializable]
    public class PVPTreasureTicketInfo
    {
        public int TicketCount;
        public int UpgradePrice; //업그레드 비용 (이걸로 계산해도 됨))
    }
    public PVPTreasureTicketInfo[] m_PVPTreasureTicketInfo; //PVP TicketInfo(1~10 등급에 해당 하는)

    //<summary>
    //테이블 리로드..
    //</summary>
    private bool m_TableReload = false;
    /// <summary>
    /// Load sets this to true; nothing in this class sets it back to false.
    /// </summary>
    public bool TableReload
    {
        set
        {
            m_TableReload = value;
        }
        get
        {
            return m_TableReload;
        }
    }
	private string m_FileName = "BRARIVEL_PVPInfoTable.xls";
	
    //<summary>
    //로딩.
    //</summary>
    public void Load()
    {
        // Outside the Windows editor none of the readers run, and the arrays are left as they are.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            ReadPVPInfo();
            ReadPVPWeekRewardInfo();
            ReadPVPTreasureRewardInfo();
            ReadPVPTreasureTicketInfo();
            // Set only after all four reads return; an exception from any reader leaves the flag
            // unchanged.
            m_TableReload = true;
        }
    }

    //<summary>
    //PVP정보.
    //</summary>
    public void ReadPVPInfo()
    {
        // The "/Resources/Data/" prefix starts with a slash because the Android and desktop
        // branches of pathForDocumentsFile append it directly to a base folder.
        string filename = pathForDocumentsFile("/Resources/Data/" + m_FileName);

        // Must be the ODBC driver for EXCEL
        string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
        // SQL String
        string sqlString = "SELECT * FROM [PVPInfo$]";

        System.Data.Odbc.OdbcConnection Connection = new System.Data.Odbc.OdbcConnection(connectionString);
        System.Data.Odbc.OdbcCommand Command = new System.Data.Odbc.OdbcCommand(sqlString, Connection);
        // The whole sheet is loaded into memory first, so the counting pass and the filling pass
        // below can walk the same rows.
        DataTable Data = new DataTable("YourData");

        Connection.Open();
        System.Data.Odbc.OdbcDataReader Reader = Command.ExecuteReader();
        Data.Load(Reader);
        Reader.Close();
        Connection.Close();

        // Rows keyed 0 count as data too, since TryParse accepts any integer.
        int PVPInfoCount = 0;		//0도 붙여 준다.
        //<summary>
        //정보 저장.
        //</summary>
        for (int i = 0; i < Data.Rows.Count; i++)
        {
            int Index = 0;
            // The first pass only counts parseable keys so the array can be allocated at its exact
            // size; keys 0, 1 and 2 plus one blank row and one title row give a count of 3.
            if (int.TryParse(Data.Rows[i][0].ToString(), out Index) == true)
            {
                PVPInfoCount++;
            }
        }

        m_PVPInfoList = new PVPInfo[PVPInfoCount];
        int index = 0;
        // The second pass applies the same filter, so index never runs past the array, and entries
        // keep sheet order.
        for (int i = 0; i < Data.Rows.Count; i++)
        {
            int Index = 0;
            if (int.TryParse(Data.Rows[i][0].ToString(), out Index) == true)
            {
                PVPInfo info = new PVPInfo();

                info.Name = Data.Rows[i][1].ToString();
                // Columns 3 to 6 are not read; a non-numeric cell in any parsed column makes
                // int.Parse throw and aborts the load.
                info.UnlockCondition = int.Parse(Data.Rows[i][2].ToString());
                info.WeaponCondition = int.Parse(Data.Rows[i][7].ToString());

                // j walks columns 8 to 17, one per DisplayItem slot.
                int j = 8;
                info.DisplayItem[0] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[1] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[2] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[3] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[4] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[5] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[6] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[7] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[8] = int.Parse(Data.Rows[i][j++].ToString());
                info.DisplayItem[9] = int.Parse(Data.Rows[i][j++].ToString());

                m_PVPInfoList[index] = info;
                index++;
            }
        }
    }
    public int GetPVPInfoCount()
    {
        return m_PVPInfoList.Length;
    }
    public PVPInfo GetPVPInfo(int Index)
    {
        // Index is the row's position among data rows, starting at 0, and is not range-checked.
        return m_PVPInfoList[Index];
    }

    //<summary>
    //PVP 주간 경쟁장 보상정보.
    //</summary>
    public void ReadPVPWeekRewardInfo()
    {
        string filename = pathForDocumentsFile("/Resources/Data/" + m_FileName);

        // Must be the ODBC driver for EXCEL
        string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
        // SQL String
		//이건...이시트에서 정보를 가져와라.
        string sqlString = "SELECT * FROM [RewardInfo$]";

        System.Data.Odbc.OdbcConnection Connection = new System.Data.Odbc.OdbcConnection(connectionString);
        System.Data.Odbc.OdbcCommand Command = new System.Data.Odbc.OdbcCommand(sqlString, Connection);
        DataTable Data = new DataTable("YourData");

        Connection.Open();
        System.Data.Odbc.OdbcDataReader Reader = Command.ExecuteReader();
        Data.Load(Reader);
        Reader.Close();
        Connection.Close();

        //<summary>
        //정보 저장.
        //</summary>
		//0,1,2
        m_PVPWeekRewardInfo = new PVPWeekRewardInfo2[3]; 
        // Every stage gets its six-slot array up front, so rows can arrive in any order; a stage
        // and grade pair with no row stays null.
        for (int i = 0; i < 3; i++)
        {
            m_PVPWeekRewardInfo[i] = new PVPWeekRewardInfo2();
            m_PVPWeekRewardInfo[i].Info = new PVPWeekRewardInfo[6]; //각 스테이지별 6등급의 정보를 가지고 있는다.
        }

        for (int i = 0; i < Data.Rows.Count; i++)
        {
            int StageNo = 0;
            // Column 0 is the stage and must be 0 to 2; column 1 is a 1-based grade from 1 to 6
            // stored at Grade - 1. A row "1, 3, 500, 0.2" lands in m_PVPWeekRewardInfo[1].Info[2]
            // with Reward 500 and Rank 0.2.
            if (int.TryParse(Data.Rows[i][0].ToString(), out StageNo) == true)
            {
                PVPWeekRewardInfo Info = new PVPWeekRewardInfo();

                int Grade = int.Parse(Data.Rows[i][1].ToString());
                Info.Reward = int.Parse(Data.Rows[i][2].ToString());
                Info.Rank = float.Parse(Data.Rows[i][3].ToString());
                // A later row with the same stage and grade overwrites the earlier one.
                m_PVPWeekRewardInfo[StageNo].Info[Grade - 1] = Info;
            }
        }
    }
    //<summary>
    //요청한 PVP 보상정보 얻기.
    //</summary>
    public int  GetPVPWeekRewardInfo(int StageNo, int Grade)
    {
        // Out-of-range arguments return -1 instead of throwing.
        if (StageNo >=0 && StageNo <= 2 && Grade >= 1 && Grade <= 6)
        {
            return m_PVPWeekRewardInfo[StageNo].Info[Grade - 1].Reward;
        }
        return -1;	//에러표시.
    }
    //<summary>
    //요청한 PVP 보상셋팅 비율얻기.
    //</summary>
    public float GetPVPWeekRewardRank(int StageNo, int Grade)
    {
        if (StageNo >= 0 && StageNo <= 2 && Grade >= 1 && Grade <= 6)
        {
            return m_PVPWeekRewardInfo[StageNo].Info[Grade - 1].Rank;
        }
        // Same range check as GetPVPWeekRewardInfo, returning -1 as a float.
        return -1;	//에러표시.
    }

    //<summary>
    //PVP 보물상자 보상정보.
    //</summary>
    public void ReadPVPTreasureRewardInfo()
    {
        string filename = pathForDocumentsFile("/Resources/Data/" + m_FileName);

        // Must be the ODBC driver for EXCEL
        string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
        // SQL String
        string sqlString = "SELECT * FROM [TreasureBox$]";

        System.Data.Odbc.OdbcConnection Connection = new System.Data.Odbc.OdbcConnection(connectionString);
        System.Data.Odbc.OdbcCommand Command = new System.Data.Odbc.OdbcCommand(sqlString, Connection);
        DataTable Data = new DataTable("YourData");

        Connection.Open();
        System.Data.Odbc.OdbcDataReader Reader = Command.ExecuteReader();
        Data.Load(Reader);
        Reader.Close();
        Connection.Close();

        // Holds row counts per grade, then is reused as write cursors in the second pass.
        int[] Count = new int[10];
        for (int i = 0; i < 10; i++)
        {
            Count[i] = 0;
        }
        //<summary>
        //정보 저장.
        //</summary>
        for (int i = 0; i < Data.Rows.Count; i++)
        {
            int KeyNo = 0;
            // Column 0 is a grade key from 1 to 10 and its count goes to slot KeyNo-1; keys 3, 3,
            // 5 give a count of 2 at slot 2 and 1 at slot 4.
            if (int.TryParse(Data.Rows[i][0].ToString(), out KeyNo) == true)
            {
                Count[KeyNo-1]++;
            }
        }
        m_PVPTreasureBoxRewardList = new TreasureBoxReward2[10];   //PVP Ticket Box 등급(보상 정보는 boxsize와 연동되고 있음(1~10 Grade)
        for (int i = 0; i < 10; i++)
        {
            m_PVPTreasureBoxRewardList[i] = new TreasureBoxReward2();
            // Each grade gets an array of exactly its row count, and grades with no rows get a
            // zero-length array rather than null; resetting the counter turns it into the next
            // free position.
            m_PVPTreasureBoxRewardList[i].Reward = new TreasureBoxReward[Count[i]];
            Count[i] = 0;
        }

        for (int i = 0; i < Data.Rows.Count; i++)
        {
            int KeyNo = 0;
            if (int.TryParse(Data.Rows[i][0].ToString(), out KeyNo) == true)
            {
                TreasureBoxReward Info = new TreasureBoxReward();

                Info.ItemType = int.Parse(Data.Rows[i][1].ToString());
                Info.ItemDetailType = int.Parse(Data.Rows[i][2].ToString());
                Info.Amount = int.Parse(Data.Rows[i][3].ToString());
                Info.Desc = Data.Rows[i][4].ToString();
                Info.Icon = Data.Rows[i][5].ToString();
                // Rows of one grade keep their sheet order: with keys 3, 3, 5 the two grade 3 rows
                // go to Reward[0] and Reward[1] of slot 2.
                m_PVPTreasureBoxRewardList[KeyNo-1].Reward[Count[KeyNo-1]++] = Info;
            }
        }
    }
    //<summary>
    //보상 개수
    //</summary>
    public int GetPVPTreasureBoxRewardCount(int Grade)
    {
        // Grade must be 1 to 10; unlike GetPVPTreasureBoxReward there is no range check here.
        return m_PVPTreasureBoxRewardList[Grade - 1].Reward.Length;
    }
    //<summary>
    //PVP 보상 보상정보 얻기.
    //</summary>
    public TreasureBoxReward GetPVPTreasureBoxReward(int Grade, int index)
    {
        // The Grade test comes first, so the && short-circuit never indexes the list with an
        // out-of-range grade.
        if (Grade >= 1 && Grade <= 10 && index>=0 && index < m_PVPTreasureBoxRewardList[Grade - 1].Reward.Length)
        {
            return m_PVPTreasureBoxRewardList[Grade - 1].Reward[index];
        }
        else
        {
            return null;    //에러!
        }
    }

    //<summary>
    //PVP 보물상자 티켓정보.
    //</summary>
    public void ReadPVPTreasureTicketInfo()
    {
        string filename = pathForDocumentsFile("/Resources/Data/" + m_FileName);

        // Must be the ODBC driver for EXCEL
        string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
        // SQL String
        string sqlString = "SELECT * FROM [TreasureTicket$]";

        System.Data.Odbc.OdbcConnection Connection = new System.Data.Odbc.OdbcConnection(connectionString);
        System.Data.Odbc.OdbcCommand Command = new System.Data.Odbc.OdbcCommand(sqlString, Connection);
        DataTable Data = new DataTable("YourData");

        Connection.Open();
        System.Data.Odbc.OdbcDataReader Reader = Command.ExecuteReader();
        Data.Load(Reader);
        Reader.Close();
        Connection.Close();

        int PVPInfoCount = 0;		//0도 붙여 준다.

        //<summary>
        //정보 저장.
        //</summary>
        for (int i = 0; i < Data.Rows.Count; i++)
        {
            int KeyNo = 0;
            // Only whether the key parses matters; its value is not used.
            if (int.TryParse(Data.Rows[i][0].ToString(), out KeyNo) == true)
            {
                PVPInfoCount++;
            }
        }
        // Slot Grade-1 holds the Grade'th data row of the sheet, so rows must be listed in grade
        // order starting at grade 1.
        m_PVPTreasureTicketInfo = new PVPTreasureTicketInfo[PVPInfoCount];       //PVP Ticket 등급(Grade)
        int index = 0;
        for (int i = 0; i < Data.Rows.Count; i++)
        {
            int KeyNo = 0;
            if (int.TryParse(Data.Rows[i][0].ToString(), out KeyNo) == true)
            {
                PVPTreasureTicketInfo Info = new PVPTreasureTicketInfo();

                Info.TicketCount = int.Parse(Data.Rows[i][1].ToString());
                Info.UpgradePrice = int.Parse(Data.Rows[i][2].ToString());
                m_PVPTreasureTicketInfo[index] = Info;
                index++;
            }
        }
    }
    //<summary>
    //PVP 티켓박스 업그레이드 정보 가져오기.
    //</summary>
    public PVPTreasureTicketInfo GetPVPTreasureTicketInfo(int Grade)
    {
        // Grade is 1-based and not range-checked.
        return m_PVPTreasureTicketInfo[Grade - 1];
    }

    //<summary>
    //파일 주소 얻기(플랫폼별로 다르다.)
    //</summary>
    public string pathForDocumentsFile(string filename)
    {
        // On iOS the base folder comes from the m_iOSDocumentsPath field of the Game2 component on
        // the GameObject named "Game", looked up by name on every call.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            // A leading slash is added when missing so folder and file name are joined by one
            // separator; "Data/x" becomes "/Data/x".
            if (filename.Substring(0, 1) != "/".ToString())
            {
                filename = "/".ToString() + filename;
            }
            path += filename;
            return path;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Android and the remaining platforms append filename unchanged, so the caller must
            // supply the leading slash.
            string path = Application.persistentDataPath;
            return path + filename;
        }
        else
        {
            // On other platforms, including the editor, the path is under the Assets folder, e.g.
            // Application.dataPath + "/Resources/Data/BRARIVEL_PVPInfoTable.xls".
            string path = Application.dataPath;
            return path + filename;
        }
    }
}
