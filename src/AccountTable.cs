/*
 * Loads account progression tables from the sheets of one Excel workbook and answers lookups over
 * them. Load runs only in the Windows editor. It calls six readers, and each one opens an ODBC
 * connection, pulls one sheet into a DataTable, refills a fixed-size public array and stores sheet
 * row i at index i. On other platforms the arrays keep whatever values were serialized with the
 * component. The getters read those arrays in three ways: limits by 1-based grade index or by
 * matching grade, experience rows by level, and skill bonuses by summing rows picked through two
 * bit masks.
 */
using UnityEngine;
using System.Data.Odbc;
using System.Data;
using System;

public class AccountTable : BaseBehaviour
{
	/// <summary>
	/// Sheet integers 0, 1 and 2 are cast straight to these values in ReadAccountSkillValue, and
	/// the GetTotal methods compare against them.
	/// </summary>
	public enum AccountSkillType
	{
		E_ACCOUNTSKILLATTACKUP,
		E_ACCOUNTSKILLDEFENCEUP,
		E_ACCOUNTSKILLHPUP
	}
	
	[System.Serializable] public class AccountExpInfo
	{
		public int Lv;			
		public int MinExp;		
		public int MaxExp;
	}
	
	[System.Serializable] public class AccountPassiveSkillChangePrice
	{
		public int Lv;
		public int PriceType;
		public int PriceValue;
	}
	
	/// <summary>
	/// The reader allocates six slots here, fills them from sheet columns 1 to 6, and
	/// GetAccountEquipmentLimitValue reads them with a 1-based equipment grade.
	/// </summary>
	[System.Serializable] public class AccountEquipmentLimitInfo
	{
		public int 		AccountGrade;
		public int[] 		EquipmentLimitValue;
	}
	
	[System.Serializable] public class AccountWeaponLimitInfo
	{
		public int 		AccountGrade;
		public int[] 		WeaponLimitValue;
	}
	
	[System.Serializable] public class AccountSkillInfo
	{
		public int 		AccountSkillNeedLv;
		public int		AccountSkillType;
		public string 	AccountSkillName;
		public string 	AccountSkillValue;
	}
	
	/// <summary>
	/// Each row holds two bonuses, and the row's position in AccountSkillValueList is the bit
	/// position tested in the masks passed to the GetTotal methods.
	/// </summary>
	[System.Serializable] public class AccountSkillValue
	{
		public int 				AccountLv;				
		public AccountSkillType	AccountSkillType01;		
		public float 				AccountSkillValue01;	
		public AccountSkillType	AccountSkillType02;		
		public float 				AccountSkillValue02;	
	}
	#region SerializeField
	
	public AccountExpInfo[]						AccountExpList;
	public AccountPassiveSkillChangePrice[]		AccountPassiveSkillChangePriceList;
	public AccountEquipmentLimitInfo[]			AccountEquipmentLimitInfoList;
	public AccountWeaponLimitInfo[]				AccountWeaponLimitInfoList;
	public AccountSkillInfo[]					AccountSkillInfoList;
	public AccountSkillValue[]					AccountSkillValueList;
	
	/// <summary>
	/// Only Load sets this to true here; callers can clear it through TableReload.
	/// </summary>
	private bool m_TableReload = false;
	
	private string m_FileName 					= "BRARIVEL_AccountTable.xls";

	public bool TableReload { get { return m_TableReload; } set { m_TableReload = value; } }
	#endregion
	
	/*******************************************************************************/
	#region Load Function
	public void Load()
	{
		// Reading depends on the ODBC Excel driver, so on any other platform this does nothing and
		// the arrays keep their serialized contents.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			ReadAccountExp();
			
			ReadAccountPassiveSkillChangePrice();
			
			ReadAccountLimitValue();
			
			ReadAccountWeaponLimitValue();
			
			ReadAccountSkillInfo();
			
			ReadAccountSkillValue();
			
			m_TableReload = true;
		}
	}
	
	public void ReadAccountSkillValue()
	{
		string filePath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		
		string excelConnectString = @"Driver={Microsoft Excel Driver (*.xls)}; " + 
			"DriverId=790; Dbq=" + 
				filePath + ";";
		
		// A sheet name in brackets with a trailing $ is how the Excel ODBC driver addresses a
		// whole worksheet.
		string selectPlayerProbability = "SELECT * FROM [AccountSkillValue$]";
		
		OdbcConnection connection = new OdbcConnection(excelConnectString);
		OdbcCommand dbcmd = new OdbcCommand(selectPlayerProbability, connection);
		
		DataTable dTable = new DataTable("YourData");
		
		connection.Open();
		OdbcDataReader reader = dbcmd.ExecuteReader();
		// All rows are pulled into memory first so the reader and connection can be closed before
		// parsing.
		dTable.Load(reader);
		
		reader.Close();
		connection.Close();
		
		// The array is fixed at six rows and sheet row i goes to slot i, so a sheet with more rows
		// would index past the array. Slots for skipped or missing rows stay at defaults with a
		// bonus of 0.
		AccountSkillValueList 	= new AccountSkillValue[6];
		
		for(int i = 0; i < AccountSkillValueList.Length; ++i)
		{
			AccountSkillValueList[i] = new AccountSkillValue();
		}
		
		int nTryParse 						= 0;
		for(int i = 0; i < dTable.Rows.Count; i++)
		{
			// A row whose first cell isn't an integer is skipped. The other cells go through
			// int.Parse and throw on non-integer text, so bonus values are whole numbers stored as
			// float.
			if (int.TryParse(dTable.Rows[i][0].ToString(), out nTryParse))
			{
				AccountSkillValueList[i].AccountLv 			= nTryParse;
				AccountSkillValueList[i].AccountSkillType01 	= (AccountSkillType)int.Parse( dTable.Rows[i][1].ToString()  );
				AccountSkillValueList[i].AccountSkillValue01 	= int.Parse( dTable.Rows[i][2].ToString()  );
				AccountSkillValueList[i].AccountSkillType02 	= (AccountSkillType)int.Parse( dTable.Rows[i][3].ToString()  );
				AccountSkillValueList[i].AccountSkillValue02 	= int.Parse( dTable.Rows[i][4].ToString()  );
			}
		}
	}
	
	public AccountSkillValue[] GetAccountSkillValueList()
	{
		return AccountSkillValueList;
	}
	
	/// <summary>
	/// Bit i of SkillInfo01 selects row i's first bonus and bit i of SkillInfo02 selects its
	/// second, and only selected bonuses of attack type are summed. For example, SkillInfo01 = 5
	/// (binary 101) with SkillInfo02 = 2 (binary 10) adds Value01 of rows 0 and 2 and Value02 of
	/// row 1, each only if its type is attack.
	/// </summary>
	public float GetTotalAccountSkillAttackValue(int SkillInfo01, int SkillInfo02)
	{
		float Value = 0f;
		
		for(int i=0; i<AccountSkillValueList.Length; ++i)
		{
			if(SkillInfo01 > 0)
			{
				// This tests the low bit: for odd n, n >> 1 drops the half that n * 0.5f keeps, so
				// 5 gives 2 against 2.5, while 4 gives 2 against 2.0.
				if(SkillInfo01 >> 1 != SkillInfo01 * 0.5f)
				{
					if(AccountSkillValueList[i].AccountSkillType01 == AccountSkillType.E_ACCOUNTSKILLATTACKUP)
					{
						Value += AccountSkillValueList[i].AccountSkillValue01;
					}
				}
			}
			// The mask shifts on every pass, selected or not, so that bit i stays lined up with
			// row i; a mask that is zero or negative selects nothing.
			SkillInfo01 >>= 1;

			if(SkillInfo02 > 0)
			{
				// An even mask means row i's second bonus is not selected. The shift before
				// continue keeps the alignment, and SkillInfo01 was already shifted above, so
				// skipping the rest of the pass matches the shift below.
				if(SkillInfo02 >> 1 == SkillInfo02 * 0.5f)
				{
					SkillInfo02 >>= 1;
					continue;
				}
				if(AccountSkillValueList[i].AccountSkillType02 == AccountSkillType.E_ACCOUNTSKILLATTACKUP)
				{
					Value += AccountSkillValueList[i].AccountSkillValue02;
				}
			}
			SkillInfo02 >>= 1;
		}
		
		return Value;
	}

	/// <summary>
	/// This uses the same mask walk as GetTotalAccountSkillAttackValue but sums only defence
	/// bonuses.
	/// </summary>
	public float GetTotalAccountSkillDefenceValue(int SkillInfo01, int SkillInfo02)
	{
		float Value = 0f;
		
		for(int i=0; i<AccountSkillValueList.Length; ++i)
		{
			if(SkillInfo01 > 0)
			{
				if(SkillInfo01 >> 1 != SkillInfo01 * 0.5f)
				{
					if(AccountSkillValueList[i].AccountSkillType01 == AccountSkillType.E_ACCOUNTSKILLDEFENCEUP)
					{
						Value += AccountSkillValueList[i].AccountSkillValue01;
					}
				}
			}
			SkillInfo01 >>= 1;
	
			if(SkillInfo02 > 0)
			{
				if(SkillInfo02 >> 1 == SkillInfo02 * 0.5f)
				{
					SkillInfo02 >>= 1;
					continue;
				}
				if(AccountSkillValueList[i].AccountSkillType02 == AccountSkillType.E_ACCOUNTSKILLDEFENCEUP)
				{
					Value += AccountSkillValueList[i].AccountSkillValue02;
				}
			}
			SkillInfo02 >>= 1;
		}
		
		return Value;
	}

	/// <summary>
	/// This uses the same mask walk again and sums only HP bonuses.
	/// </summary>
	public float GetTotalAccountSkillHPValue(int SkillInfo01, int SkillInfo02)
	{
		float Value = 0f;
		
		for(int i=0; i<AccountSkillValueList.Length; ++i)
		{
			if(SkillInfo01 > 0)
			{
				if(SkillInfo01 >> 1 != SkillInfo01 * 0.5f)
				{
					if(AccountSkillValueList[i].AccountSkillType01 == AccountSkillType.E_ACCOUNTSKILLHPUP)
					{
						Value += AccountSkillValueList[i].AccountSkillValue01;
					}
				}
			}
			SkillInfo01 >>= 1;
	
			if(SkillInfo02 > 0)
			{
				if(SkillInfo02 >> 1 == SkillInfo02 * 0.5f)
				{
					SkillInfo02 >>= 1;
					continue;
				}
				if(AccountSkillValueList[i].AccountSkillType02 == AccountSkillType.E_ACCOUNTSKILLHPUP)
				{
					Value += AccountSkillValueList[i].AccountSkillValue02;
				}
			}
			SkillInfo02 >>= 1;
		}
		
		return Value;
	}
	
	/// <summary>
	/// 어카운트 스킬별 정보를 읽어옴
	/// </summary>
	public void ReadAccountSkillInfo()
	{
		string filePath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		
		string excelConnectString = @"Driver={Microsoft Excel Driver (*.xls)}; " + 
			"DriverId=790; Dbq=" + 
				filePath + ";";
		
		string selectPlayerProbability = "SELECT * FROM [AccountSkillInfo$]";
		
		OdbcConnection connection = new OdbcConnection(excelConnectString);
		OdbcCommand dbcmd = new OdbcCommand(selectPlayerProbability, connection);
		
		DataTable dTable = new DataTable("YourData");
		
		connection.Open();
		OdbcDataReader reader = dbcmd.ExecuteReader();
		dTable.Load(reader);
		
		reader.Close();
		connection.Close();
		
		// There are sixteen slots filled by sheet row position, and name and value are kept as raw
		// cell text.
		AccountSkillInfoList 	= new AccountSkillInfo[16];
		
		for(int i = 0; i < AccountSkillInfoList.Length; ++i)
		{
			AccountSkillInfoList[i] = new AccountSkillInfo();
		}
		
		int nTryParse 						= 0;
		for(int i = 0; i < dTable.Rows.Count; i++)
		{
			if (int.TryParse(dTable.Rows[i][0].ToString(), out nTryParse))
			{
				AccountSkillInfoList[i].AccountSkillNeedLv 		= nTryParse;
				AccountSkillInfoList[i].AccountSkillType 		= int.Parse( dTable.Rows[i][1].ToString()  );
				AccountSkillInfoList[i].AccountSkillName 		= dTable.Rows[i][2].ToString();
				AccountSkillInfoList[i].AccountSkillValue 		= dTable.Rows[i][3].ToString();
			}
		}
	}
	
	public AccountSkillInfo[] GetAccountSkillInfoList()
	{
		return AccountSkillInfoList;
	}
	
	/// <summary>
	/// The text comes from LocalizationTable, keyed by a fixed id plus level and type, not from the
	/// AccountSkillName loaded from the sheet.
	/// </summary>
	public string GetAccountSkillName(int Lv, int Type)
	{
		return LocalizationTable.GetLocalizationText2(25078, Lv, Type, null);
	}
	
	/// <summary>
	/// Like the name, the value text is a localization lookup and is not read from
	/// AccountSkillInfoList.
	/// </summary>
	public string GetAccountSkillValue(int Lv, int Type)
	{
		return LocalizationTable.GetLocalizationText2(5035, Lv, Type, null);
	}

	public void ReadAccountLimitValue()
	{
		string filePath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		
		string excelConnectString = @"Driver={Microsoft Excel Driver (*.xls)}; " + 
			"DriverId=790; Dbq=" + 
				filePath + ";";
		
		string selectPlayerProbability = "SELECT * FROM [EquipmentLimitValue$]";
		
		OdbcConnection connection = new OdbcConnection(excelConnectString);
		OdbcCommand dbcmd = new OdbcCommand(selectPlayerProbability, connection);
		
		DataTable dTable = new DataTable("YourData");
		
		connection.Open();
		OdbcDataReader reader = dbcmd.ExecuteReader();
		dTable.Load(reader);
		
		reader.Close();
		connection.Close();
		
		// There is one slot per ten account levels, with integer division dropping any remainder.
		// This is the range GetAccountEquipmentLimitValue indexes with AccountGrade - 1.
		AccountEquipmentLimitInfoList 	= new AccountEquipmentLimitInfo[CommonDefine.MAX_ACCOUNT_Lv / 10];
		
		for(int i = 0; i < AccountEquipmentLimitInfoList.Length; ++i)
		{
			AccountEquipmentLimitInfoList[i] = new AccountEquipmentLimitInfo();
			AccountEquipmentLimitInfoList[i].EquipmentLimitValue = new int[6];
		}
		
		int nTryParse 						= 0;
		for(int i = 0; i < dTable.Rows.Count; i++)
		{
			// Cell 0 holds the grade, and cells 1 to 6 hold the limits for equipment grades 1 to
			// 6.
			if (int.TryParse(dTable.Rows[i][0].ToString(), out nTryParse))
			{
				AccountEquipmentLimitInfoList[i].AccountGrade 				= nTryParse;
				AccountEquipmentLimitInfoList[i].EquipmentLimitValue[0] 	= int.Parse( dTable.Rows[i][1].ToString()  );
				AccountEquipmentLimitInfoList[i].EquipmentLimitValue[1] 	= int.Parse( dTable.Rows[i][2].ToString()  );
				AccountEquipmentLimitInfoList[i].EquipmentLimitValue[2] 	= int.Parse( dTable.Rows[i][3].ToString()  );
				AccountEquipmentLimitInfoList[i].EquipmentLimitValue[3] 	= int.Parse( dTable.Rows[i][4].ToString()  );
				AccountEquipmentLimitInfoList[i].EquipmentLimitValue[4] 	= int.Parse( dTable.Rows[i][5].ToString()  );
				AccountEquipmentLimitInfoList[i].EquipmentLimitValue[5] 	= int.Parse( dTable.Rows[i][6].ToString()  );
			}
		}
	}
	
	public void ReadAccountWeaponLimitValue()
	{
		string filePath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		
		string excelConnectString = @"Driver={Microsoft Excel Driver (*.xls)}; " + 
			"DriverId=790; Dbq=" + 
				filePath + ";";
		
		string selectPlayerProbability = "SELECT * FROM [WeaponLimitValue$]";
		
		OdbcConnection connection = new OdbcConnection(excelConnectString);
		OdbcCommand dbcmd = new OdbcCommand(selectPlayerProbability, connection);
		
		DataTable dTable = new DataTable("YourData");
		
		connection.Open();
		OdbcDataReader reader = dbcmd.ExecuteReader();
		dTable.Load(reader);
		
		reader.Close();
		connection.Close();
		
		// This is sized and filled the same way as the equipment limits, but from the
		// WeaponLimitValue sheet.
		AccountWeaponLimitInfoList 	= new AccountWeaponLimitInfo[CommonDefine.MAX_ACCOUNT_Lv / 10];
		
		for(int i = 0; i < AccountWeaponLimitInfoList.Length; ++i)
		{
			AccountWeaponLimitInfoList[i] = new AccountWeaponLimitInfo();
			AccountWeaponLimitInfoList[i].WeaponLimitValue = new int[6];
		}
		
		int nTryParse 						= 0;
		for(int i = 0; i < dTable.Rows.Count; i++)
		{
			if (int.TryParse(dTable.Rows[i][0].ToString(), out nTryParse))
			{
				AccountWeaponLimitInfoList[i].AccountGrade 				= nTryParse;
				AccountWeaponLimitInfoList[i].WeaponLimitValue[0] 	= int.Parse( dTable.Rows[i][1].ToString()  );
				AccountWeaponLimitInfoList[i].WeaponLimitValue[1] 	= int.Parse( dTable.Rows[i][2].ToString()  );
				AccountWeaponLimitInfoList[i].WeaponLimitValue[2] 	= int.Parse( dTable.Rows[i][3].ToString()  );
				AccountWeaponLimitInfoList[i].WeaponLimitValue[3] 	= int.Parse( dTable.Rows[i][4].ToString()  );
				AccountWeaponLimitInfoList[i].WeaponLimitValue[4] 	= int.Parse( dTable.Rows[i][5].ToString()  );
				AccountWeaponLimitInfoList[i].WeaponLimitValue[5] 	= int.Parse( dTable.Rows[i][6].ToString()  );
			}
		}
	}
	
	public void ReadAccountPassiveSkillChangePrice()
	{
		string filePath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		
		string excelConnectString = @"Driver={Microsoft Excel Driver (*.xls)}; " + 
			"DriverId=790; Dbq=" + 
				filePath + ";";
		
		string selectPlayerProbability = "SELECT * FROM [PassiveSkillChangePrice$]";
		
		OdbcConnection connection = new OdbcConnection(excelConnectString);
		OdbcCommand dbcmd = new OdbcCommand(selectPlayerProbability, connection);
		
		DataTable dTable = new DataTable("YourData");
		
		connection.Open();
		OdbcDataReader reader = dbcmd.ExecuteReader();
		dTable.Load(reader);
		
		reader.Close();
		connection.Close();
		
		// This also has one slot per ten account levels; GetAccountPassiveSkillChangePrice finds
		// entries by matching Lv, not by index.
		AccountPassiveSkillChangePriceList 	= new AccountPassiveSkillChangePrice[CommonDefine.MAX_ACCOUNT_Lv / 10];
		
		for(int i = 0; i < AccountPassiveSkillChangePriceList.Length; ++i)
		{
			AccountPassiveSkillChangePriceList[i] = new AccountPassiveSkillChangePrice();
		}
		
		int nTryParse 						= 0;
		for(int i = 0; i < dTable.Rows.Count; i++)
		{
			if (int.TryParse(dTable.Rows[i][0].ToString(), out nTryParse))
			{
				AccountPassiveSkillChangePriceList[i].Lv 				= nTryParse;
				AccountPassiveSkillChangePriceList[i].PriceType 		= int.Parse( dTable.Rows[i][1].ToString()  );
				AccountPassiveSkillChangePriceList[i].PriceValue 		= int.Parse( dTable.Rows[i][2].ToString()  );
			}
		}
	}
	
	/// <summary>
	/// Returns true when the player's account grade, read from DataManager, is below EquipGrade; an
	/// equal grade returns false.
	/// </summary>
	public bool GetIsAccountLimit(int EquipGrade)
	{
		if(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < EquipGrade)
		{
			return true;
		}
		
		return false;
	}
	
	public int GetAccountEquipmentLimitValue(int AccountGrade, int EquipGrade)
	{
		// Both arguments are 1-based, so account grade 2 with equipment grade 3 reads slot 1,
		// value index 2. A grade of 0, or one past the array length, throws instead of returning a
		// default.
		return AccountEquipmentLimitInfoList[AccountGrade - 1].EquipmentLimitValue[EquipGrade - 1];
	}
	
	public AccountEquipmentLimitInfo GetAccountEquipmentLimitInfo(int AccountGrade)
	{
		// Matches on the stored AccountGrade rather than position and returns null when no row has
		// it; unfilled slots carry grade 0.
		for(int i=0; i<AccountEquipmentLimitInfoList.Length; ++i)
		{
			if(AccountEquipmentLimitInfoList[i] != null)
			{
				if(AccountEquipmentLimitInfoList[i].AccountGrade == AccountGrade)
				{
					return AccountEquipmentLimitInfoList[i];
				}
			}
		}
			
		return null;
	}
	
	public int GetAccountWeaponLimitValue(int AccountGrade, int EquipGrade)
	{
		// This is the weapon counterpart of GetAccountEquipmentLimitValue and uses the same
		// 1-based indexing.
		return AccountWeaponLimitInfoList[AccountGrade - 1].WeaponLimitValue[EquipGrade - 1];
	}
	
	public AccountWeaponLimitInfo GetAccountWeaponLimitInfo(int AccountGrade)
	{
		for(int i=0; i<AccountWeaponLimitInfoList.Length; ++i)
		{
			if(AccountWeaponLimitInfoList[i] != null)
			{
				if(AccountWeaponLimitInfoList[i].AccountGrade == AccountGrade)
				{
					return AccountWeaponLimitInfoList[i];
				}
			}
		}
			
		return null;
	}
	
	public AccountPassiveSkillChangePrice GetAccountPassiveSkillChangePrice(int Lv)
	{
		// Returns the first entry whose Lv matches, or null. Slots the sheet left unfilled have Lv
		// 0, so asking for 0 can return an empty entry.
		for(int i=0; i<AccountPassiveSkillChangePriceList.Length; ++i)
		{
			if(AccountPassiveSkillChangePriceList[i].Lv == Lv)
			{
				return AccountPassiveSkillChangePriceList[i];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// 경험치 테이블을 읽어옴
	/// </summary>
	public void ReadAccountExp()
	{
		string filePath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
		
		string excelConnectString = @"Driver={Microsoft Excel Driver (*.xls)}; " + 
			"DriverId=790; Dbq=" + 
				filePath + ";";
		
		string selectPlayerProbability = "SELECT * FROM [Exp$]";
		
		OdbcConnection connection = new OdbcConnection(excelConnectString);
		OdbcCommand dbcmd = new OdbcCommand(selectPlayerProbability, connection);
		
		DataTable dTable = new DataTable("YourData");
		
		connection.Open();
		OdbcDataReader reader = dbcmd.ExecuteReader();
		dTable.Load(reader);
		
		reader.Close();
		connection.Close();
		
		// There is one slot per account level, filled by sheet row position, so the sheet's row
		// order is the order GetCurrentLvByCurrentExp scans.
		AccountExpList 	= new AccountExpInfo[CommonDefine.MAX_ACCOUNT_Lv];
		for(int i = 0; i < AccountExpList.Length; ++i)
		{
			AccountExpList[i] = new AccountExpInfo();
		}
		
		int nTryParse 						= 0;
		for(int i = 0; i < dTable.Rows.Count; i++)
		{
			if (int.TryParse(dTable.Rows[i][0].ToString(), out nTryParse))
			{
				AccountExpList[i].Lv 			= nTryParse;
				AccountExpList[i].MinExp 		= int.Parse( dTable.Rows[i][1].ToString()  );
				AccountExpList[i].MaxExp 		= int.Parse( dTable.Rows[i][2].ToString()  );
			}
		}
	}
	#endregion

	#region Get Function
	/// <summary>
	/// Scans rows in order and returns the Lv of the first row whose MaxExp is greater than the
	/// experience. With rows (1, max 100) and (2, max 250), both 150 and 100 give 2, because MaxExp
	/// is exclusive. Blank slots have MaxExp 0, so experience at or past the last filled MaxExp
	/// gives 0.
	/// </summary>
	public int GetCurrentLvByCurrentExp(int CurrentAccountEXP)
	{
		int nLv = 0;
		
		for(int i=0; i<AccountExpList.Length; ++i)
		{
			if( AccountExpList[i].MaxExp > CurrentAccountEXP )
			{
				nLv = AccountExpList[i].Lv;
				break;
			}
		}
		
		return nLv;
	}
	
	public AccountExpInfo GetAccountExpInfo(int Lv)
	{
		// This is a linear search by level that returns null when no row has it.
		for(int i=0; i<AccountExpList.Length; ++i)
		{
			if(AccountExpList[i].Lv == Lv)
			{
				return AccountExpList[i];
			}
		}
			
		return null;
	}
	#endregion
 
	#region Etc
	/// <summary>
	/// Appends filename to a platform base folder: on iOS, a documents path held by the Game2
	/// component on the object named Game; on Android, persistentDataPath; elsewhere, dataPath.
	/// </summary>
	public string pathForDocumentsFile(string filename)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
			// Only the iOS branch adds a missing leading slash, and Substring(0,1) throws on an
			// empty filename. The other branches concatenate as given, so callers pass the slash
			// themselves.
			if( filename.Substring(0,1) != "/".ToString() )
			{
				filename = "/".ToString() + filename;
			}
			path += filename;
			return path;
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			string path = Application.persistentDataPath;
			return path + filename;
		}
		else
		{
			string path = Application.dataPath;
			string reval = path + filename;
			return reval;	
		}		
	}
	#endregion
}
