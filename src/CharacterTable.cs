/*
 * Loads character tables from sheets of one Excel workbook through the ODBC Excel driver, and only
 * does so in the Windows editor. Load must call ReadCharacterInfo first, because the HP and Exp
 * readers size and index their data by m_CharacterInfoList. Each reader loads a whole sheet into a
 * DataTable and counts as data only the rows whose first cell parses as an int. Default HP,
 * per-level HP and ability values are stored with an offset added. The getters subtract that same
 * offset to return the sheet value.
 */
using UnityEngine;
using System.Data.Odbc;
using System.Data;

public class CharacterTable : BaseBehaviour 
{
	
	/// <summary>
	/// One entry per numeric row of the Character sheet, in sheet order. GetCharacterInfo,
	/// GetTotalCount and the HP and Exp readers all depend on its length and order.
	/// </summary>
	public CharacterInfo[] m_CharacterInfoList;
	public CharacterAbility[] m_CharacterAbilityList;
	public CharExpData[] m_CharacterExpList;

	/// <summary>
	/// Set to true by Load after all four sheets are read. Nothing in this class clears it.
	/// </summary>
	private bool m_TableReload;
	public bool TableReload {
		get {
			return m_TableReload;
		}
		set {
			m_TableReload = value;
		}
	}
	
	/// <summary>
	/// Appended to "/Resources/Data/" and resolved against the platform base path by
	/// pathForDocumentsFile.
	/// </summary>
	private string m_FileName = "BRARIVEL_CharacterTable.xls";

	
	/// <summary>
	/// Off the Windows editor this does nothing and leaves every array as it was. The read order
	/// matters, because ReadCharacterHPInfo and ReadCharacterExp loop over or size by
	/// m_CharacterInfoList.
	/// </summary>
	public void Load(){
		
		if(Application.platform == RuntimePlatform.WindowsEditor){

			ReadCharacterInfo();
			ReadCharacterHPInfo();
			ReadCharacterAbilityInfo();
			ReadCharacterExp();

			m_TableReload = true;
		}
	}

	#region ReadCharacterInfo
	
	/// <summary>
	/// Reads in two passes: the first counts numeric rows so the array is sized exactly, and the
	/// second fills columns 0 to 10 into each CharacterInfo. A data row with a non-integer cell in
	/// any int column makes int.Parse throw.
	/// </summary>
	public void ReadCharacterInfo(){
		
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [Character$]";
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
		
		m_CharacterInfoList = new CharacterInfo[RealCount];

		int InfoIndex = 0;
		for(int i =0; i<dtResult.Rows.Count; i++){
			
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){
				
				CharacterInfo Info = new CharacterInfo();
				Info.CharaterSN = int.Parse (dtResult.Rows[i][0].ToString());
				Info.CharaterName = dtResult.Rows[i][1].ToString();
				Info.CharaterComments = dtResult.Rows[i][2].ToString();
				// The stored value is the sheet value plus 9678, and GetDefaultHP subtracts it
				// again. For example, a sheet value of 120 is stored as 9798 and returned as 120.
				Info.DefaultHP2 = int.Parse (dtResult.Rows[i][3].ToString()) + 9678;
				Info.Ability01 = int.Parse (dtResult.Rows[i][4].ToString());
				Info.Ability02 = int.Parse (dtResult.Rows[i][5].ToString());
				Info.DefaultGun = int.Parse (dtResult.Rows[i][6].ToString());
				Info.Ability01Desc = dtResult.Rows[i][7].ToString();
				Info.Ability02Desc = dtResult.Rows[i][8].ToString();
				Info.spriteName = dtResult.Rows[i][9].ToString();
				Info.SortOrder= int.Parse (dtResult.Rows[i][10].ToString());

				// Indexed by valid-row count, so non-numeric rows are skipped.
				m_CharacterInfoList[InfoIndex++] = Info;
			}

		}
		
	}
	
	#endregion 
	
	#region ReadCharacterHPInfo
	
	/// <summary>
	/// In the HP sheet, each numeric row is one level and column i+1 belongs to the i-th character
	/// of m_CharacterInfoList, with column 0 as the row key. So character 0 reads column 1,
	/// character 1 reads column 2, and so on.
	/// </summary>
	public void ReadCharacterHPInfo(){
		
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [HP$]";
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
		

			for(int i =0; i<m_CharacterInfoList.Length; i++){
				
				// Each character's HP2 array has one slot per numeric row, so GetHP's level index
				// addresses these rows in sheet order.
				m_CharacterInfoList[i].HP2 = new int[RealCount];
				// Random.Range with int arguments excludes the maximum, so the offset is 0 to 9999
				// and is drawn separately for each character. For example, a sheet HP of 500 with
				// offset 1234 is stored as 1734, and GetHP returns 500.
				int CheckSum = Random.Range(0, 10000);
				m_CharacterInfoList[i].HPCheckSum = CheckSum;

				int HPIndex = 0;
				for(int j =0; j<dtResult.Rows.Count; j++){
					
					int temp = 0;
					
					if(int.TryParse(dtResult.Rows[j][0].ToString() , out temp )){
						// Indexed by valid-row count, so non-numeric rows are skipped.
						m_CharacterInfoList[i].HP2[HPIndex++] = int.Parse(dtResult.Rows[j][i+1].ToString()) + CheckSum;
					}
				}
			}
		
	}
	
	#endregion

	#region ReadCharacterAbilityInfo
	
	/// <summary>
	/// In the Ability sheet, each numeric row is a level and each column after column 0 is one
	/// ability. The result is one CharacterAbility per column, each holding one CharacterLvAbility
	/// per level.
	/// </summary>
	public void ReadCharacterAbilityInfo(){
		
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [Ability$]";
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

		int ColumnCount = 0;
		// Counts the leading numeric columns of the first data row.
		int FirstRow = -1;
		for(int i =0; i<dtResult.Rows.Count && FirstRow < 0; i++){
			int temp = 0;
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){
				FirstRow = i;
			}
		}
		// Counts leading cells of the first data row that parse as float, column 0 included, and
		// stops at the first non-numeric cell. For example, a row of 1, 10, 2.5, text gives
		// ColumnCount 3 and so two abilities.
		for(int i =0; FirstRow >= 0 && i<dtResult.Columns.Count; i++){
			
			float temp = 0;
			
			if(!float.TryParse(dtResult.Rows[FirstRow][i].ToString() , out temp )){
				break;
			}
			ColumnCount ++;
		}
		
		// Mathf.Max keeps the length at zero when no data row exists and ColumnCount stays 0.
		m_CharacterAbilityList = new CharacterAbility[Mathf.Max(ColumnCount - 1, 0)];

		for(int i = 0; i<ColumnCount - 1; i++)
		{
			m_CharacterAbilityList[i] = new CharacterAbility();
			m_CharacterAbilityList[i].AbilityValue = new CharacterLvAbility[RealCount];
		}
		
		int DataIndex = 0;
		for(int i = 0; i < dtResult.Rows.Count; i++)
		{
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){

				for(int j =0; j<ColumnCount - 1; j++){

					m_CharacterAbilityList[j].AbilityValue[DataIndex] = new CharacterLvAbility();
					// Level is taken from the data row order, so the first data row is level 1.
					m_CharacterAbilityList[j].AbilityValue[DataIndex].Lv = DataIndex+1;
					// The stored value is the sheet value plus 58744, which GetAbilityValue
					// removes. For example, 2.5 is stored as 58746.5 and read back as 2.5.
					m_CharacterAbilityList[j].AbilityValue[DataIndex].AbilityValue2 = float.Parse( dtResult.Rows[i][j+1].ToString()) + 58744;
				}
				DataIndex ++;
			}
		}
		
	}
	
	#endregion

	#region ReadCharacterExp
	
	/// <summary>
	/// In the Exp sheet, column 0 is the character type and is used directly as an index into a
	/// list sized to the number of characters. Columns 1 to 3 give Lv, MinExp and MaxExp.
	/// </summary>
	public void ReadCharacterExp(){
		
		string FilePath = pathForDocumentsFile("/Resources/Data/"+m_FileName);
		string Connection = 
			"Driver={Microsoft Excel Driver (*.xls)}; " +
				"DriverId=790; Dbq="+FilePath+";";
		string strSQL	= "SELECT * FROM [Exp$]";
		OdbcConnection	myConnection = new OdbcConnection(Connection);
		OdbcCommand		myCommand = new OdbcCommand(strSQL,myConnection);
		DataTable dtResult=new DataTable("YourData");
		myConnection.Open();
		OdbcDataReader	myReader = myCommand.ExecuteReader();
		dtResult.Load(myReader);
		
		myReader.Close(); 
		myConnection.Close();
		
		
		// Each CharExpData is created with Data left null, and the loop below uses that null to
		// detect the first row for a type.
		m_CharacterExpList = new CharExpData[m_CharacterInfoList.Length];
		
		for(int i =0; i<m_CharacterInfoList.Length; i++){
			m_CharacterExpList[i] = new CharExpData();
		}
		
		int Count = 0;
		int CharacterType = 0;
		for(int i =0; i<dtResult.Rows.Count; i++){
			
			int temp = 0;
			
			if(int.TryParse(dtResult.Rows[i][0].ToString() , out temp )){
				
				CharacterType = temp;
				
				// The first row seen for a type allocates MAX_CHARACTER_Lv slots and restarts
				// Count. Rows for the same type must therefore be contiguous and number at most
				// MAX_CHARACTER_Lv, because Count otherwise carries over from the previous type.
				if(m_CharacterExpList[CharacterType].Data == null) {
					m_CharacterExpList[CharacterType].Data = new CharExpInfo[CommonDefine.MAX_CHARACTER_Lv];
					Count = 0;
				}
				
				m_CharacterExpList[CharacterType].Data[Count] = new CharExpInfo();
				m_CharacterExpList[CharacterType].Data[Count].Lv = int.Parse(dtResult.Rows[i][1].ToString());
				m_CharacterExpList[CharacterType].Data[Count].MinExp = int.Parse(dtResult.Rows[i][2].ToString());
				m_CharacterExpList[CharacterType].Data[Count].MaxExp = int.Parse(dtResult.Rows[i][3].ToString());
				
				Count ++;
			}
		}
	}
	
	#endregion

	#region GetData

	public int GetTotalCount(){
		return m_CharacterInfoList.Length;
	}

	/// <summary>
	/// Linear search that returns the first entry with a matching serial number, or null if there
	/// is none.
	/// </summary>
	public CharacterInfo GetCharacterInfoByCharacterSN(int CharaterSN)
	{
		foreach(CharacterInfo Info in m_CharacterInfoList)
		{
			if(Info.CharaterSN == CharaterSN)
			{
				return Info;
			}
		}

		return null;
	}

	/// <summary>
	/// Walks the list to the Index-th entry. Any index outside 0 to Length-1, negative included,
	/// returns null instead of throwing.
	/// </summary>
	public CharacterInfo GetCharacterInfo(int Index)
	{
		int Count = 0;
		foreach(CharacterInfo Info in m_CharacterInfoList)
		{
			if(Count == Index)
			{
				return Info;
			}
			Count ++;
		}

		return null;
	}

	/// <summary>
	/// The enum value is shifted down by one, so enum value 1 maps to the first ability column, and
	/// Lv is 1-based. For example, enum 2 at Lv 3 reads m_CharacterAbilityList[1].AbilityValue[2].
	/// Out-of-range values throw IndexOutOfRangeException.
	/// </summary>
	public float GetCharacterAbility(ECharacterAbility AbilityType, int Lv)
	{
		int Type = (int)AbilityType - 1;
		return m_CharacterAbilityList[Type].AbilityValue[Lv-1].GetAbilityValue();
	}

	/// <summary>
	/// CharacterType indexes the list directly and Lv is 1-based, matching the layout built by
	/// ReadCharacterExp.
	/// </summary>
	public CharExpInfo GetCharacterExp(int CharacterType, int Lv)
	{
		return m_CharacterExpList[CharacterType].Data[Lv-1];
	}

	#endregion GetData

	#region 저장 경로를 알아오는 함수
	
	/// <summary>
	/// On iOS the base is m_iOSDocumentsPath from the Game object's Game2 component, with a leading
	/// slash ensured. Android uses persistentDataPath, and every other platform uses dataPath.
	/// Callers here pass names that already start with "/".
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

	[System.Serializable]
	public class CharacterInfo
	{
		public int CharaterSN;
		public string CharaterName;
		public string CharaterComments;
		public int DefaultHP2;
		public int Ability01;
		public int Ability02;
		public int DefaultGun;
		public string Ability01Desc;
		public string Ability02Desc;
		public string spriteName;

		/// <summary>
		/// Indexed by level from 0, and each value has HPCheckSum added.
		/// </summary>
		public int[] HP2;
		public int HPCheckSum;
		public int SortOrder;

		public int GetDefaultHP()
		{
			return DefaultHP2 - 9678;
		}

		/// <summary>
		/// Lv is 0-based here, unlike the 1-based ability and exp getters. Any level outside 0 to
		/// MAX_CHARACTER_Lv-1 returns 0.
		/// </summary>
		public int GetHP(int Lv)
		{
			if(Lv >= 0 && Lv < CommonDefine.MAX_CHARACTER_Lv)
			{
				return HP2[Lv] - HPCheckSum;
			}

			return 0;
		}
	}

	[System.Serializable]
	public class CharacterLvAbility
	{
		public int Lv;
		public float AbilityValue2;	

		public float GetAbilityValue()
		{
			return AbilityValue2 - 58744;
		}
	}

	[System.Serializable]
	public class CharacterAbility
	{
		public int AbilityType;
		/// <summary>
		/// Indexed by level minus one, and each entry's Lv is set from row order by
		/// ReadCharacterAbilityInfo.
		/// </summary>
		public CharacterLvAbility[] AbilityValue;
	}



	[System.Serializable]
	public class CharExpInfo
	{
		public int Lv;
		public int MinExp;
		public int MaxExp;
	}

	[System.Serializable]
	public class CharExpData
	{
		/// <summary>
		/// Holds MAX_CHARACTER_Lv slots, indexed by level minus one. Slots beyond the rows in the
		/// sheet stay null.
		/// </summary>
		public CharExpInfo[] Data;
	}
	
	#endregion Data Class
}
