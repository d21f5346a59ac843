/*
 * Reads the DayBonus and FirstDayBonus sheets of one Excel workbook into two arrays of
 * DayBonusInfo through the ODBC Excel driver, and only in the Windows editor. Both readers count
 * rows whose first cell is an integer, then fill an array of exactly that size in sheet order. The
 * lookups search an array linearly and return the first entry matching a day or a type, or null.
 */
using UnityEngine;
using System.Data.Odbc;
using System.Data;

public class DayBonusTable : BaseBehaviour 
{
	/// <summary>
	/// Filled by ReadInfo from the DayBonus sheet. GetTotalCount, GetBonusInfo and
	/// GetBonusInfoCommon all read this array.
	/// </summary>
	public DayBonusInfo[] m_DayBonusInfoList;
	/// <summary>
	/// Filled by ReadInfo2 from the FirstDayBonus sheet, and read by the FirstDayBonus getters.
	/// </summary>
	public DayBonusInfo[] m_FirstDayBonusInfoList;

	private bool m_TableReload;
	
	private string m_FileName = "BRARIVEL_DayBonusTable.xls";
	
	/// <summary>
	/// The two reads fill separate arrays, so their order does not matter. Off the Windows editor
	/// both arrays stay as they were.
	/// </summary>
	public void Load(){
		
		if(Application.platform == RuntimePlatform.WindowsEditor){
			
			ReadInfo();
			ReadInfo2();
			
			m_TableReload = true;
		}
	}

	#region Read Info From File

	/// <summary>
	/// Columns 0 to 4 map to Day, Type, ItemType, ItemDetailType and Amount. A data row with a
	/// non-integer cell in any of these makes int.Parse throw.
	/// </summary>
	public void ReadInfo2()
	{
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [FirstDayBonus$]";
		OdbcConnection	myConnection = new OdbcConnection(Connection);
		OdbcCommand		myCommand = new OdbcCommand(strSQL,myConnection);
		DataTable dtResult=new DataTable("YourData");
		myConnection.Open();
		OdbcDataReader	myReader = myCommand.ExecuteReader();
		dtResult.Load(myReader);
		
		myReader.Close(); 
		myConnection.Close();
		
		int RealCount = 0;
		for(int i =0; i<dtResult.Rows.Count; i++)
		{
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){
				RealCount ++;
			}
		}
		
		m_FirstDayBonusInfoList = new DayBonusInfo[RealCount];
		int Index = 0;
		
		for(int i =0; i<dtResult.Rows.Count; i++){
			
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp ))
			{
				DayBonusInfo Info = new DayBonusInfo();
				Info.Day = int.Parse (dtResult.Rows[i][0].ToString());
				Info.Type = int.Parse (dtResult.Rows[i][1].ToString());
				Info.ItemType = int.Parse (dtResult.Rows[i][2].ToString());
				Info.ItemDetailType = int.Parse (dtResult.Rows[i][3].ToString());
				Info.Amount = int.Parse (dtResult.Rows[i][4].ToString());
				// Stored at the next free slot, so header or blank rows may appear anywhere.
				m_FirstDayBonusInfoList[Index++] = Info;
			}
			
		}

	}

	/// <summary>
	/// Same column layout and two-pass sizing as ReadInfo2, applied to the DayBonus sheet.
	/// </summary>
	public void ReadInfo(){
		
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [DayBonus$]";
		OdbcConnection	myConnection = new OdbcConnection(Connection);
		OdbcCommand		myCommand = new OdbcCommand(strSQL,myConnection);
		DataTable dtResult=new DataTable("YourData");
		myConnection.Open();
		OdbcDataReader	myReader = myCommand.ExecuteReader();
		dtResult.Load(myReader);
		
		myReader.Close(); 
		myConnection.Close();
		
		int RealCount = 0;
		for(int i =0; i<dtResult.Rows.Count; i++){
			
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){
				RealCount ++;
			}
		}
		
		m_DayBonusInfoList = new DayBonusInfo[RealCount];
		int Index = 0;
		
		for(int i =0; i<dtResult.Rows.Count; i++){
			
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp ))
			{
				DayBonusInfo Info = new DayBonusInfo();
				Info.Day = int.Parse (dtResult.Rows[i][0].ToString());
				Info.Type = int.Parse (dtResult.Rows[i][1].ToString());
				Info.ItemType = int.Parse (dtResult.Rows[i][2].ToString());
				Info.ItemDetailType = int.Parse (dtResult.Rows[i][3].ToString());
				Info.Amount = int.Parse (dtResult.Rows[i][4].ToString());
				// Same next-slot placement as the first-day list: non-numeric rows may appear anywhere.
				m_DayBonusInfoList[Index++] = Info;
			}
			
		}
		
	}


	
	#endregion

	#region Get Info

	public int GetTotalCount(){
		return m_DayBonusInfoList.Length;
	}

	/// <summary>
	/// If several rows share a Day, only the first in sheet order can be returned.
	/// </summary>
	public DayBonusInfo GetBonusInfo(int Day){

		foreach(DayBonusInfo dbi in m_DayBonusInfoList){
			if(dbi.Day == Day){
				return dbi;
			}
		}

		return null;

	}

	/// <summary>
	/// Matches on Type instead of Day and returns the first row of that type in sheet order.
	/// </summary>
	public DayBonusInfo GetBonusInfoCommon(int Type){
		
		foreach(DayBonusInfo dbi in m_DayBonusInfoList){
			if(dbi.Type == Type){
				return dbi;
			}
		}
		
		return null;
		
	}

	public int GetFirstDayBonusTotalCount()
	{
		return m_FirstDayBonusInfoList.Length;
	}

	/// <summary>
	/// Same first-match rule as GetBonusInfo, applied to the first-day list.
	/// </summary>
	public DayBonusInfo GetFirstDayBonusInfo(int Day)
	{
		foreach(DayBonusInfo dbi in m_FirstDayBonusInfoList){
			if(dbi.Day == Day) {
				return dbi;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same first-match-by-Type rule, applied to the first-day list.
	/// </summary>
	public DayBonusInfo GetFirstDayBonusInfoCommon(int Type)
	{
		foreach(DayBonusInfo dbi in m_FirstDayBonusInfoList){
			if(dbi.Type == Type) {
				return dbi;
			}
		}
		
		return null;
	}

	#endregion 

	#region 저장 경로를 알아오는 함수
	/// <summary>
	/// Resolves the workbook path the same way as the other tables: iOS documents path with a
	/// leading slash ensured, then Android persistentDataPath, otherwise dataPath.
	/// </summary>
	public string pathForDocumentsFile(string filename) {
		
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
			if (filename.Substring(0, 1) != "/".ToString())
				filename = "/".ToString() + filename;
			
			path += filename;
			return path;
			
		}
		else if(UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			string path = UnityEngine.Application.persistentDataPath;
			return path +filename;
		}
		else
		{
			string path = UnityEngine.Application.dataPath;
			string filePath =path+filename;
			return filePath;
			
		}
	}
	#endregion 저장 경로를 알아오는 함수

	#region GetData Function

	/// <summary>
	/// Set to true by Load after both sheets are read, and not cleared within this class.
	/// </summary>
	public bool TableReload {
		get {
			return m_TableReload;
		}
		set {
			m_TableReload = value;
		}
	}
	#endregion GetData Function
	
	#region DayBonusInfo

	[System.Serializable]
	public class DayBonusInfo
	{
		public int Day;
		public int Type;
		public int ItemType;
		public int ItemDetailType;
		public int Amount;
	}
	
	#endregion DayBonusInfo
}
