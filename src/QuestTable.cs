/*
 * Loads three quest lists (daily, total and event) from three sheets of one Excel workbook and
 * answers lookups on them. Load runs only in the Windows editor and calls ReadQuestInfo once per
 * sheet, passing a type of 0, 1 or 2 that picks which array is replaced. Each call reads the sheet
 * over ODBC, counts rows whose column 0 is an integer, and fills an array of exactly that size.
 * The getters then read the arrays by position or by quest number.
 */
using System.Data;
using System.Data.Odbc;
using UnityEngine;

public class QuestTable : BaseBehaviour 
{
	[System.Serializable]
	public class QuestInfo
	{
		public int QuestNo; //퀘스트 번호
		public string Name; //퀘스트 이름
		public int RecordType; //기록 타입
		public int Record;//기록		
		public int ItemType; //퀘스트 달성 후 주는 아이템 타입
		public int ItemDtailType; //퀘스트 달성 후 주는 아이템 디테일타입
		public int Amount; //목표값
		/// <summary>
		/// QuestBundle and Order are read only from the Total sheet and stay 0 for daily and event
		/// quests.
		/// </summary>
		public int QuestBundle;
		public int Order;
		public string IconName;
	}
	
	
	public QuestInfo[] m_QuestDayInfoList;
	public QuestInfo[] m_QuestTotalInfoList;
	public QuestInfo[] m_QuestEventInfoList;
		
	/// <summary>
	/// Set true after all three sheets have been read; exposed through TableReload.
	/// </summary>
	bool m_TableReload = false;
	string m_FileName = "BRARIVEL_QuestTable.xls";
	
	public void Load()
	{		
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			ReadQuestInfo(0, "Day");	
			ReadQuestInfo(1, "Total");
			ReadQuestInfo(2, "Event");
			m_TableReload = true;
		}		
	}
	
	/// <summary>
	/// Type must be 0, 1 or 2; it selects which of the three lists the sheet replaces.
	/// </summary>
	public void ReadQuestInfo(int Type, string SheetName)
	{
		string fileName1 = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		 
		string constr =             
			"Driver={Microsoft Excel Driver (*.xls)}"                                       
			+ "; DriverId=790; Dbq="          
			+ fileName1                                     
			+ ";";
		// Any ] in the sheet name is doubled so it stays inside the bracketed identifier, and a
		// null name becomes empty; "Day" gives SELECT * FROM [Day$].
		string query="SELECT * FROM [" + (SheetName ?? string.Empty).Replace("]", "]]") + "$]";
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
		
		// QuestQuestInfoList refers to the array just assigned to the chosen field, so writing
		// through it fills that field's list.
		QuestInfo[] QuestQuestInfoList = null;
		int iSlot = 0;
		if(Type == 0)
		{
			m_QuestDayInfoList = new QuestInfo[iValueCount];
			QuestQuestInfoList = m_QuestDayInfoList;
		}
		else if(Type == 1)
		{
			m_QuestTotalInfoList = new QuestInfo[iValueCount];
			QuestQuestInfoList = m_QuestTotalInfoList;
		}		
		else if(Type == 2)
		{
			m_QuestEventInfoList = new QuestInfo[iValueCount];
			QuestQuestInfoList = m_QuestEventInfoList;
		}
				
		for (int i = 0; i < data.Rows.Count; i++)
		{
			int result;
			if(int.TryParse(data.Rows[i][0].ToString(), out result)) 
			{
				QuestInfo QuestQuestInfo1 = new QuestInfo();					
				QuestQuestInfo1.QuestNo= result;
				QuestQuestInfo1.Name = data.Rows[i][1].ToString();
				QuestQuestInfo1.RecordType = int.Parse(data.Rows[i][2].ToString());
				QuestQuestInfo1.Record = int.Parse(data.Rows[i][3].ToString());
				QuestQuestInfo1.ItemType = int.Parse(data.Rows[i][4].ToString());
				QuestQuestInfo1.ItemDtailType = int.Parse(data.Rows[i][5].ToString());
				QuestQuestInfo1.Amount = int.Parse(data.Rows[i][6].ToString());
				
				
				// The Total sheet has two extra columns before the icon, so its icon is in column
				// 9, while the other sheets keep the icon in column 7.
				if(Type == 1)
				{
					QuestQuestInfo1.QuestBundle = int.Parse(data.Rows[i][7].ToString());
					QuestQuestInfo1.Order = int.Parse(data.Rows[i][8].ToString());
					QuestQuestInfo1.IconName = data.Rows[i][9].ToString();
				}
				else
				{
					QuestQuestInfo1.IconName = data.Rows[i][7].ToString();
				}
				
								
				QuestQuestInfoList[iSlot++] = QuestQuestInfo1;
			}
		}
	}
	
	
	public int GetDayQuestCount()
	{
		return m_QuestDayInfoList.Length;
	}
	
	/// <summary>
	/// Index is not checked here; it must be below GetDayQuestCount.
	/// </summary>
	public QuestInfo GetDayQuestInfo(int Index)
	{
		return m_QuestDayInfoList[Index];
	}
	
	public QuestInfo GetDayQuestInfoByQuestNo(int QuestNo)
	{
		// Linear scan returning the first quest with the number, or null.
		for(int i = 0; i < m_QuestDayInfoList.Length; i++)
		{
			if(m_QuestDayInfoList[i].QuestNo == QuestNo)
			{
				return m_QuestDayInfoList[i];
			}
		}
		return null;
	}	
	
	public int GetTotalQuestCount()
	{
		return m_QuestTotalInfoList.Length;
	}
	
	public QuestInfo GetTotalQuestInfo(int Index)
	{
		return m_QuestTotalInfoList[Index];
	}
	
	public QuestInfo GetTotalQuestInfoByQuestNo(int QuestNo)
	{
		for(int i = 0; i < m_QuestTotalInfoList.Length; i++)
		{
			if(m_QuestTotalInfoList[i].QuestNo == QuestNo)
			{
				return m_QuestTotalInfoList[i];
			}
		}
		return null;
	}	
	
	public int GetEventQuestCount()
	{
		return m_QuestEventInfoList.Length;
	}
	
	public QuestInfo GetEventQuestInfo(int Index)
	{
		return m_QuestEventInfoList[Index];
	}
	
	public QuestInfo GetEventQuestInfoByQuestNo(int QuestNo)
	{
		for(int i = 0; i < m_QuestEventInfoList.Length; i++)
		{
			if(m_QuestEventInfoList[i].QuestNo == QuestNo)
			{
				return m_QuestEventInfoList[i];
			}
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
	    // Uses the same path rules as the product table: iOS uses the Game2 documents path with a
	    // leading slash ensured, Android uses persistentDataPath, and other platforms use
	    // Application.dataPath.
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
