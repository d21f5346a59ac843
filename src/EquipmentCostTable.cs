/*
 * Loads equipment upgrade and compose costs from two sheets of one Excel workbook through the ODBC
 * Excel driver, only in the Windows editor. Each reader sizes its array by the rows whose first
 * cell is an integer and fills it in sheet order. GetEquipComposeCost then reads compose costs by
 * position for grades 1 to 5.
 */
using UnityEngine;
using System.Data.Odbc;
using System.Data;

public class EquipmentCostTable : BaseBehaviour 
{
	/// <summary>
	/// Filled by ReadUpgradeCostInfo, one entry per numeric row. The array is private, so it can
	/// only be read from inside this class.
	/// </summary>
	private UpgradeCost[] m_UpgradeCostList;
	/// <summary>
	/// Filled by ReadComposeCostInfo in row order. GetEquipComposeCost indexes it by grade minus
	/// one.
	/// </summary>
	private ComposeCost[] m_ComposeCostList;

	private bool m_TableReload;
	public bool TableReload {
		get {
			return m_TableReload;
		}
		set {
			m_TableReload = value;
		}
	}
	
	private string m_FileName = "BRARIVEL_EquipmentCostTable.xls";
	
	/// <summary>
	/// Off the Windows editor neither array is created, so GetEquipComposeCost would find
	/// m_ComposeCostList unset.
	/// </summary>
	public void Load(){
		
		if(Application.platform == RuntimePlatform.WindowsEditor){

			ReadUpgradeCostInfo();
			ReadComposeCostInfo();
			
			m_TableReload = true;
		}
	}

	#region ReadEquipmentUpgradeInfo
	
	/// <summary>
	/// Column 0 is read as Grade and column 1 as Cost. Both must be integers in every data row or
	/// int.Parse throws.
	/// </summary>
	public void ReadUpgradeCostInfo()
	{
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [EquipmentUpgrade$]";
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
		
		m_UpgradeCostList = new UpgradeCost[RealCount];
		int Index = 0;

		for(int i =0; i<dtResult.Rows.Count; i++){
			
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){
				
				UpgradeCost Info = new UpgradeCost();
				Info.Grade = int.Parse (dtResult.Rows[i][0].ToString());
				Info.Cost = int.Parse (dtResult.Rows[i][1].ToString());
				// Placed in order of numeric data rows; non-numeric rows are skipped.
				m_UpgradeCostList[Index++] = Info;
			}
			
		}
	}

	public int GetEquipUpgradeCost(int Grade)
	{

		return 0;
	}

	#endregion

	#region ReadEquipmentComposeInfo
	
	/// <summary>
	/// Uses the same column layout and two-pass sizing as the upgrade reader, applied to the
	/// EquipmentCompose sheet.
	/// </summary>
	public void ReadComposeCostInfo()
	{
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [EquipmentCompose$]";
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
		
		m_ComposeCostList = new ComposeCost[RealCount];
		int Index = 0;
		
		for(int i =0; i<dtResult.Rows.Count; i++){
			
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){
				
				ComposeCost Info = new ComposeCost();
				Info.Grade = int.Parse (dtResult.Rows[i][0].ToString());
				Info.Cost = int.Parse (dtResult.Rows[i][1].ToString());
				// Placed by data row position, so GetEquipComposeCost assumes data row k holds grade k+1.
				m_ComposeCostList[Index++] = Info;
			}
			
		}
	}
	
	/// <summary>
	/// Grades 1 to 5 map to indexes 0 to 4, so grade 3 returns m_ComposeCostList[2].Cost, and any
	/// other grade returns -1. The sheet needs at least five data rows, or a grade in range throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int GetEquipComposeCost(int Grade)
	{
		if(Grade >= 1 && Grade <= 5)
		{
			return m_ComposeCostList[Grade-1].Cost;
		}

		return -1;
	}

	#endregion 
	

	#region 저장 경로를 알아오는 함수
	
	/// <summary>
	/// Base path by platform: iOS uses the Game2 documents path with a leading slash ensured,
	/// Android uses persistentDataPath, and all others use dataPath.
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

	#region Data Class

	/// <summary>
	/// One row of the EquipmentUpgrade sheet, holding a grade and its cost.
	/// </summary>
	[System.Serializable]
	public class UpgradeCost
	{
		public int Grade;
		public int Cost;
	}

	/// <summary>
	/// One row of the EquipmentCompose sheet. Its position in the array, not the Grade field,
	/// decides which grade it answers for.
	/// </summary>
	[System.Serializable]
	public class ComposeCost
	{
		public int Grade;
		public int Cost;
	}

	#endregion Data Class

}
