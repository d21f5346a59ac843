/*
 * Loads mission, reward, dungeon, shortcut and related lookup tables from the sheets of one Excel
 * workbook over ODBC, and keeps each table as a public array on this component. Load runs every
 * Read method in a fixed order, and only inside the Windows editor. ReadGameLoadingType must
 * follow ReadMissionInfo because it appends to the mission objects that call builds. Each Read
 * method gets the workbook path from pathForDocumentsFile, copies one sheet into a DataTable,
 * closes the connection and then parses rows, mostly keeping only rows whose first cell is an
 * integer. The Get methods scan those arrays in order and return the first match or a fallback
 * such as null, -1, 0 or "Empty".
 */
using UnityEngine;
using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;

/// <summary>
/// XLS로드 & 미션 테이블 Data 관리
/// </summary>
public class MissionTable : BaseBehaviour
{
	#region 구조체
	/// <summary>
	/// 미션 정보 구조체
	/// </summary>
	[System.Serializable]
	public class MissionStageInfo
	{	
		/// <summary>
		/// (세부항목-1)번호 
		/// </summary>
		public int MissionDetailIndex;
		/// <summary>
		/// 달성조건 1번
		/// </summary>
		public int Condition_Mission_1;
		/// <summary>
		/// 달성조건 2번
		/// </summary>
		public int Condition_Mission_2;
		/// <summary>
		/// 달성조건 3번
		/// </summary>
		public int Condition_Mission_3;
		/// <summary>
		/// 달성조건 4번(일반-호스트)
		/// </summary>
		public int Condition_Damage;
		/// <summary>
		/// 달성조건 5번(서바이벌-호스트)
		/// </summary>
		public int Condition_DefencePower;
		/// <summary>
		/// 미션 종류(1:일반미션, 2.서바이벌 호스트미션, 3.스테이지)
		/// </summary>
		public int MissionType;
		/// <summary>
		/// 클리어 조건 1
		/// </summary>
		public int MissionClearCondition1;
		/// <summary>
		/// 클리어 조건 2
		/// </summary>
		public int MissionClearCondition2;
		/// <summary>
		/// 클리어 조건 1 - 값
		/// </summary>
		public int MissionClearCondition1_Value;
		/// <summary>
		/// 클리어 조건 2 - 값
		/// </summary>
		public int MissionClearCondition2_Value;
		/// <summary>
		/// 클리어 Item 리워드(糧食, 응급키트,에너지 드링크)
		/// </summary>
		public int ClearRewardItem;
		/// <summary>
		/// 클리어 Item 리워드(랜덤 박스)
		/// </summary>
		public int ClearRewardWeapon_Box;

		public int HostRewardItem;
		/// <summary>
		/// 서바이벌 정보
		/// </summary>
		public int SurvivalRoundUnlock;
		/// <summary>
		/// 미션 사용 상태(잠금해제 조건시 사용)
		/// </summary>
		public bool IsUse;
		/// <summary>
		/// 미션 목표 달성 조건 - 특정 수준에 달한 보스몹을 N마리 이상 토벌한다 
		/// </summary>
		public int NeedHeart;
		/// <summary>
		/// 출격 후 N분 돈 줍기
		/// </summary>
		public int CollectGoldEnable;
		/// <summary>
		/// Set from column 24 of the ChapterInfo sheet. CollectGoldValue comes from column 25 and
		/// CollectGoldEnable from column 23.
		/// </summary>
		public int CollectGoldTime;
		public int CollectGoldValue;

		/// <summary>
		/// 미션 로딩시 아이템
		/// </summary>
		public int[]		DisplayItem = new int[10];

		/// <summary>
		/// 미션 로딩시 아이템
		/// </summary>
		public List<int>	GameLoadingType = new List<int>();
		/// <summary>
		/// Filled from column 16 of ChapterInfo and matched against WeaponDropNum, so
		/// GetWeaponDropInfo(DropWeaponNum) yields this mission's drop weapon list.
		/// </summary>
		public int			DropWeaponNum;
		/// <summary>
		/// Text from column 34 of ChapterInfo in the form main_sub. GetMissionNameMainKey and
		/// GetMissionNameSubKey split it on '_', so "120_4" gives 120 and 4.
		/// </summary>
		public string		MissionNameIndex;
		/// <summary>
		/// Gets the need heart.(병원과 공통구간을 사용하지 않기 위해서..)
		/// </summary>
		/// <returns>The need heart.</returns>
		public int GetNeedHeart(     )
		{
			// The result is NeedHeart shifted by a fixed offset, not the raw field: NeedHeart 3
			// returns 1687167. Any value compared with this result has to carry the same offset.
			return NeedHeart + 1687164;
		}
	}
	
	/// <summary>
	/// 일일 미션 반복시 정보 
	/// </summary>
	[System.Serializable]
	public class RepeatClearMissionStageInfo
	{
		/// <summary>
		/// 몇번 미션
		/// </summary>
		public int MissionIndex;
		/// <summary>
		/// 횟수별 보상 타입 Item, Weapon, Money
		/// </summary>
		public int RepeatClearMissionRewardType;
		/// <summary>
		/// 보상1
		/// </summary>
		public int RepeatClearMissionRewardItem_1;
		/// <summary>
		/// 보상2
		/// </summary>
		public int RepeatClearMissionRewardItem_2;
		/// <summary>
		/// 보상3
		/// </summary>
		public int RepeatClearMissionRewardItem_3;
		
		/// <summary>
		/// Sprite names are raw text from columns 5 to 7 of the RepeatClearMissionInfo sheet, one
		/// for each of the three reward items above.
		/// </summary>
		public string RepeatClearMissionRewardItemSprite_1;
		public string RepeatClearMissionRewardItemSprite_2;
		public string RepeatClearMissionRewardItemSprite_3;
	}
	
	/// <summary>
	/// 미션탭 드롭 무기 정보
	/// </summary>
	[System.Serializable]
	public class WeaponDropInfo
	{
		/// <summary>
		/// 리스트 번호
		/// </summary>
		public int WeaponDropNum;
		/// <summary>
		/// 드롭 무기 List
		/// </summary>
		public List<int> WeaponList = new List<int>();
	}

	/// <summary>
	/// 미션 탭 클리어 리워드 정보
	/// </summary>
	[System.Serializable]
	public class MissionClearItemRewardDetailInfo
	{
		/// <summary>
		/// 리워드 번호
		/// </summary>
		public int	RewardNo;

		/// <summary>
		/// 아이템 종류
		/// (0. Exp, 1. Money, 2. Item, 3. Weapon, 4.Weapon box, 5 Assemble UI)
		/// </summary>
		public int	ItemType;
		/// <summary>
		/// 아이템 종류 상세
		/// </summary>
		public int	ItemDetailType;
		/// <summary>
		/// 개수
		/// </summary>
		public int	Amount;
	}

	/// <summary>
	/// 미션 탭 던전 정보
	/// </summary>
	[System.Serializable]
	public class DungeonInfo
	{
		/// <summary>
		/// 던전 번호
		/// </summary>
		public int	DungeonNo;
		/// <summary>
		/// 리워드 번호
		/// </summary>
		public int	RewardNo;
		/// <summary>
		/// 던전 타입
		/// </summary>
		public int	DungeonType;
		/// <summary>
		/// 몬스터 타입
		/// </summary>
		public int	HostType;
	}

	/// <summary>
	/// 미션 탭 던전 리워드 정보
	/// </summary>
	[System.Serializable]
	public class DungeonRewardInfo
	{
		/// <summary>
		/// 리워드 번호
		/// </summary>
		public int	RewardNo;

		/// <summary>
		/// 개수
		/// </summary>
		public int	Amount;

		/// <summary>
		/// 설명
		/// </summary>
		public string	Desc;
		/// <summary>
		/// 아이콘
		/// </summary>
		public string	Icon;
	}


	/// <summary>
	/// Parallel arrays: ItemType[k] and Item[k] describe the k-th reward of one mission. Both are
	/// sized by how many item-type cells in the sheet row parse as integers.
	/// </summary>
	[System.Serializable]
	public class MissionRewardInfo
	{

		public int			MissionDetailNum;
		public int[] 		ItemType;
		public int[] 		Item;

	}

	/// <summary>
	/// Three parallel arrays of up to three entries each, read from column triples (type, item,
	/// amount) of the HostDisplayItem sheet. Index k in each array belongs to the same reward.
	/// </summary>
	[System.Serializable]
	public class HostRewardInfo
	{
		public int			MissionDetailNum;
		public int[] 		ItemType;
		public int[] 		Item;
		public int[] 		Amount;
	}

	/// <summary>
	/// Same layout as MissionRewardInfo, but keyed by survival round instead of mission detail
	/// number and read from the SurvivalDisplayItem sheet.
	/// </summary>
	[System.Serializable]
	public class SurvivalRewardInfo
	{
		public int			RoundNum;
		public int[] 		ItemType;
		public int[] 		Item;
	}
	/// <summary>
	/// ReadShortcutsInfo gives ItemType 1 one reward list, ItemType 2 four lists and ItemType 3
	/// nine lists, each list tied to one ItemDetailType.
	/// </summary>
	[System.Serializable]
	public class ShortcutsInfo
	{
		public int			ItemType;
		public ShortcutsRewardListInfo[] ShortcutsRewardInfoList; 
	}

	/// <summary>
	/// RewardList holds numeric codes parsed from cells 4 to 23 of one sheet row, with letter codes
	/// already turned into numbers.
	/// </summary>
	[System.Serializable]
	public class  ShortcutsRewardListInfo
	{
		public int				ItemDetailType;
		public List<int>		RewardList;
	}



	/// <summary>
	/// 미션 탭 던전 참가비용
	/// </summary>
	[System.Serializable]
	public class DungeonTryPriceInfo
	{
		/// <summary>
		/// TryCount is the 1-based attempt number that GetDungeonTryPriceInfo looks up after adding
		/// one to its argument.
		/// </summary>
		public int	TryCount;
		public int	Price;
	}

	/// <summary>
	/// 미션 탭 던전 추천
	/// </summary>
	[System.Serializable]
	public class DungeonRecommendInfo
	{
		/// <summary>
		/// Looked up by DungeonNo. Damage and Defense come from columns 1 and 2 of the
		/// HostRecommend sheet.
		/// </summary>
		public int	DungeonNo;
		public int	Damage;
		public int	Defense;
	}


	/// <summary>
	/// 친구부활 정보
	/// </summary>
	[System.Serializable]
	public class RevivalInfo
	{
		/// <summary>
		/// RevivalCount is the 0-based revival number that GetCurrentRevivalCost matches, and
		/// RevivalCost is the price paid for that number.
		/// </summary>
		public int RevivalCount;
		public int RevivalCost;
	}

	/// <summary>
	/// 미션 획득 보상 상세 정보
	/// (0. Exp, 1. CD, 2. Item, 3. Weapon, 9.Key)
	/// </summary>
	[System.Serializable]
	public class MissionRewardDetailInfo
	{
		/// <summary>
		/// Type is the key searched by GetMissionRewarDetailInfoSpriteNameByType, which returns
		/// SpriteName from the first entry with that Type.
		/// </summary>
		public int		Type;
		public string	Name;
		public string	SpriteName;
	}

	/// <summary>
	/// 레코드 정보
	/// </summary>
	[System.Serializable]
	public class MissionRec
	{
		/// <summary>
		/// MissionNum is the lookup key for GetMissionRecInfo. Name is an integer, and rows whose
		/// column 3 does not parse as one are not loaded.
		/// </summary>
		public int	MissionNum;
		public string  Rank;
		public string	Grade;
		public int	Name;
		public string LV;
	}

	/// <summary>
	/// 미션 획득 보상 상세 정보
	/// (탭상단에 이미지 and Colorr 나오는 쪽만 사용함...)
	/// </summary>
	[System.Serializable]
	public class MissionDisplayItemInfo
	{
		/// <summary>
		/// Lookups match on both ItemType and ItemDetailType. LocalNum and LocalNumName are stored
		/// as main_sub text and split by the LocalNum getters.
		/// </summary>
		public int		ItemType;
		public string	Name;
		public int		ItemDetailType;
		public string	Content;
		public string	LocalNum;
		public string	LocalNumName;
	}

	/// <summary>
	/// MissionStroyLocalLizeIndex holds three '_'-separated integers that
	/// GetMissionStoryLocalLizeIndexKey splits apart. MissionDetailStoryEnable 0 means disabled and
	/// any other value means enabled.
	/// </summary>
	[System.Serializable]
	public class MissionStroyInfo
	{
		public int		MissionDetailIndex;
		public string	MissionStroyLocalLizeIndex;
		public int		MissionDetailStoryEnable;
	}
	#endregion
	
	#region 변수
	/// <summary>
	/// 미션(일반,이벤트) 데이터 목록
	/// </summary>
	public MissionStageInfo[] m_MissionList;
	
	/// <summary>
	/// 일일 미션 데이터 목록
	/// </summary>
	public RepeatClearMissionStageInfo[] m_RepeatClearMissionList;
	
	/// <summary>
	/// 드롭 무기 리스트
	/// </summary>
	public WeaponDropInfo[] m_WeaponDropInfoList;


	/// <summary>
	/// 미션 탭 클리어 리워드 상세 정보
	/// </summary>
	public MissionClearItemRewardDetailInfo[]	m_MissionClearItemRewardDetailInfoList;

	/// <summary>
	/// 미션 탭 던전 정보
	/// </summary>
	public DungeonInfo[]	m_DungeonInfoList;

	/// <summary>
	/// 미션 탭 던전 리워드 정보
	/// </summary>
	public DungeonRewardInfo[]	m_DungeonRewardInfoList;

	/// <summary>
	/// Filled by ReadMissionRewardInfo, ReadHostRewardInfo, ReadSurvivalRewardInfo and
	/// ReadShortcutsInfo. Each read replaces the array with a new one.
	/// </summary>
	public MissionRewardInfo[]		m_MissionRewardInfoList;
	public HostRewardInfo[]			m_HostRewardInfoList;
	public SurvivalRewardInfo[]		m_SurvivalRewardInfoList;
	public ShortcutsInfo[]			m_ShortcutsInfoList;

	/// <summary>
	/// 미션 탭 던전 참가비용
	/// </summary>
	public DungeonTryPriceInfo[]	m_DungeonTryPriceInfoList;
	/// <summary>
	/// 미션 탭 던전 추천
	/// </summary>
	public DungeonRecommendInfo[]	m_DungeonRecommendInfoList;
	
	/// <summary>
	/// 구조요청 보상 금액
	/// </summary>
	public RevivalInfo[]					m_RevivalInfoList;

	//챕터 총갯수
	public int m_Normal_MissionChaptorCount	= 0;
	public int m_Event_MissionChaptorCount	= 0;
	//난이도 총갯수
	public int m_Normal_MissionDifficultiCount = 0;
	/// <summary>
	/// 미션 획득 보상 상세 정보
	/// </summary>
	public MissionRewardDetailInfo[]		m_MissionRewardDetailInfoList;
	/// <summary>
	/// 레코드 정보
	/// </summary>
	public MissionRec[] m_MissionRecList;
	/// <summary>
	/// 미션 탭 상단 이미지 and Color
	/// </summary>
	public MissionDisplayItemInfo[]		m_MissionDisplayItemInfoList;
	/// <summary>
	/// Filled by ReadMissionStoryInfo and searched by GetMissionDetailStoryEnable and
	/// GetMissionStoryLocalLizeIndexKey.
	/// </summary>
	public MissionStroyInfo[]			m_MissionStoryInfoList;
	/// <summary>
	/// file 이름
	/// </summary>
	private string m_FileName = "BRARIVEL_MissionTable.xls";
	/// <summary>
	/// The table reload.
	/// </summary>
	private bool m_TableReload = false;
	#endregion
	
	#region 일반 함수
	/// <summary>
	/// Becomes true once Load has run all readers. Only the setter can change it afterwards, since
	/// Load sets it only to true.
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
	/// <summary>
	/// PathForDocumentsFile
	/// </summary>
	/// <returns>The for documents file.</returns>
	/// <param name="filename">Filename.</param>
	public  string pathForDocumentsFile( string filename )
	{
		// On iOS the base path is the m_iOSDocumentsPath field of the Game2 component on the
		// GameObject named "Game". That object must exist when a table is read, because
		// GameObject.Find returns null otherwise and the GetComponent call then throws.
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			string path = (GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath);
			// Only the iOS branch adds a missing leading slash, so "Data.xls" becomes "/Data.xls".
			// An empty filename makes Substring throw here.
			if (filename.Substring(0, 1) != "/".ToString())
				filename = "/".ToString() + filename;
			path += filename;
			return path;
		}
		else
		{
			// Android joins base path and filename directly, so the name must already start with
			// '/', as every reader here ensures with "/Resources/Data/".
			if(Application.platform == RuntimePlatform.Android)
			{
				string path = Application.persistentDataPath;
				return path + filename;
			}
			else
			{
				// All other platforms, including the editor where Load runs, resolve the file
				// under Application.dataPath, which in the editor is the project's Assets folder.
				string path = Application.dataPath;
				string str = path + filename;
				return str;
			}
		}
	}
	
	/// <summary>
	/// 첫 데이터 로드
	/// </summary>
	public void Load( )
	{
		// The readers need the Windows ODBC Excel driver, so tables are loaded only when running
		// in the Windows editor. On any other platform Load leaves every array as it was and
		// TableReload unchanged.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// ReadMissionInfo has to come first because ReadGameLoadingType walks m_MissionList
			// and adds to each mission's GameLoadingType, which fails on a null array.
			// ReadMissionInfo creates fresh mission objects, so a reload also starts those lists
			// empty instead of appending to them again.
			ReadMissionInfo();// 기본 미션 정보
			ReadGameLoadingType();
			ReadRepeatClearMissionInfo();// 보상 정보
			ReadMissionClearRewardInfo();//미션 클리어 리워드 정보
			ReadWeaponDropInfo();
			ReadDungeonInfo();
			ReadDungeonRewardInfo();
			ReadMissionRewardInfo();
			ReadHostRewardInfo();
			ReadSurvivalRewardInfo();
			ReadShortcutsInfo();
			ReadMissionRewardDetailInfo();
			ReadMissionStoryInfo();
			ReadMissionDisplayItemInfo();
			ReadDungeonTryPriceInfo();
			ReadDungeonRecommendInfo();
			ReadRevivalInfo();
			ReadMissionRecInfo();
			// Reached only after every reader above has returned without throwing.
			m_TableReload = true;
		}
	}
	
	/// <summary>
	/// 친구 구조요청 보상
	/// </summary>
	public void ReadRevivalInfo()
	{
		// Each reader follows the same steps. It builds the workbook path, opens an ODBC
		// connection with the Excel driver, selects the whole named sheet and copies it into a
		// DataTable. It then closes the reader and the connection before parsing; the DataTable
		// keeps the rows after the connection is gone.
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// In ODBC queries against Excel a worksheet is addressed as [SheetName$].
		string strQuery = "SELECT * FROM [RevivalCost$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		// Unlike the other readers, this one allocates a fixed ten slots and fills every slot up
		// front, so GetCurrentRevivalCost can read any slot without a null check. Sheet row i goes
		// into slot i, so the sheet must have at most ten rows.
		m_RevivalInfoList = new RevivalInfo[10];// 배열 동적 할당
		for(int i = 0 ; i < m_RevivalInfoList.Length ; i++)
		{
			m_RevivalInfoList[i] = new RevivalInfo();
		}
		
		int tmpNum;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			// A row whose first cell is not an integer leaves its slot at RevivalCount 0 and
			// RevivalCost 0.
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_RevivalInfoList[i].RevivalCount = tmpNum;// 식별번호
				m_RevivalInfoList[i].RevivalCost = int.Parse(dataTable.Rows[i][1].ToString());
			}
		}
	}
	
	/// <summary>
	/// 현재 비용 [횟수 0부터]
	/// </summary>
	/// <returns>The current revival cost.</returns>
	/// <param name="Count">Count.</param>
	public int GetCurrentRevivalCost( int Count )
	{
		// Returns the cost of the first slot whose RevivalCount equals Count, or 0 if none
		// matches. Unfilled slots also carry RevivalCount 0, so a Count of 0 can match one of them
		// and yield 0 when no earlier slot holds a real row for 0.
		for(int i = 0 ; i < m_RevivalInfoList.Length ; i++)
		{
			if( m_RevivalInfoList[i].RevivalCount == Count )
			{
				return m_RevivalInfoList[i].RevivalCost;
			}
		}
		return 0;
	}
	
	
	/// <summary>
	/// 미션 획득 정보
	/// </summary>
	public void ReadMissionRewardDetailInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// The MissionDisplayItemType sheet supplies Type in column 0, Name in column 1 and
		// SpriteName in column 2.
		string strQuery = "SELECT * FROM [MissionDisplayItemType$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		
		//행 갯수 파악
		int Count = 0;
		// The first pass counts rows with an integer in column 0 to size the array. The second
		// pass writes each such row at its own row index i, so rows without an integer there must
		// not come before counted rows, or i passes the array's end.
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_MissionRewardDetailInfoList = new MissionRewardDetailInfo[Count];// 배열 동적 할당
		
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_MissionRewardDetailInfoList[i] = new MissionRewardDetailInfo();
				m_MissionRewardDetailInfoList[i].Type = tmpNum;
				m_MissionRewardDetailInfoList[i].Name = dataTable.Rows[i][1].ToString();
				m_MissionRewardDetailInfoList[i].SpriteName = dataTable.Rows[i][2].ToString();
			}
		}
	}
	/// <summary>
	/// Reads the MissionStory sheet. Column 0 is the mission detail index, column 1 the
	/// '_'-separated localization key text, and column 2 the enable flag, which must parse as an
	/// integer.
	/// </summary>
	public void ReadMissionStoryInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		string strQuery = "SELECT * FROM [MissionStory$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_MissionStoryInfoList = new MissionStroyInfo[Count];// 배열 동적 할당
		
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_MissionStoryInfoList[i] = new MissionStroyInfo();
				m_MissionStoryInfoList[i].MissionDetailIndex = tmpNum;
				m_MissionStoryInfoList[i].MissionStroyLocalLizeIndex = dataTable.Rows[i][1].ToString();
				m_MissionStoryInfoList[i].MissionDetailStoryEnable = int.Parse( dataTable.Rows[i][2].ToString());
			}
		}
	}

	/// <summary>
	/// 미션 스토리 적용 가능 
	/// </summary>
	/// <returns><c>true</c>, if detail story enable was gotten, <c>false</c> otherwise.</returns>
	/// <param name="MissionDetailIndex">Mission detail index.</param>
	public bool GetMissionDetailStoryEnable( int MissionDetailIndex )
	{
		// Only the first entry with a matching index is checked: enable 0 gives false and any
		// other value gives true. An index with no entry also gives false.
		for(int i=0;i<this.m_MissionStoryInfoList.Length;i++)
		{
			if( this.m_MissionStoryInfoList[i].MissionDetailIndex == MissionDetailIndex )
			{
				if( this.m_MissionStoryInfoList[i].MissionDetailStoryEnable == 0 )
				{
					return false;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 미션 스토리 로컬 키 입력
	/// </summary>
	/// <returns><c>true</c>, if detail story local i index was missioned, <c>false</c> otherwise.</returns>
	/// <param name="MissionDetailIndex">Mission detail index.</param>
	public int[] GetMissionStoryLocalLizeIndexKey( int MissionDetailIndex )
	{
		// The result holds the three '_'-separated parts of the first matching entry with a
		// non-empty key, so "10_2_7" gives {10, 2, 7}. Entries with an empty key are skipped and
		// the search goes on. With no usable entry the method returns null, not the allocated
		// array. A key with fewer than three parts or a non-integer part throws.
		int[] result = new int[3];
		for(int i=0;i<this.m_MissionStoryInfoList.Length;i++)
		{
			if( this.m_MissionStoryInfoList[i].MissionDetailIndex == MissionDetailIndex )
			{
				string Key = this.m_MissionStoryInfoList[i].MissionStroyLocalLizeIndex;
				if( Key.Length > 0 )
				{
					string[] Temp = Key.Split('_');
					result[0] = int.Parse(Temp[0]);
					result[1] = int.Parse(Temp[1]);
					result[2] = int.Parse(Temp[2]);
					return result;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 미션 탭 상단 이미지 and Color
	/// </summary>
	public void ReadMissionDisplayItemInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// Columns 0 to 5 of the MissionDisplayitmeName sheet map in order to ItemType, Name,
		// ItemDetailType, Content, LocalNum and LocalNumName. Column 2 must parse as an integer on
		// every loaded row.
		string strQuery = "SELECT * FROM [MissionDisplayitmeName$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_MissionDisplayItemInfoList = new MissionDisplayItemInfo[Count];// 배열 동적 할당
		
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_MissionDisplayItemInfoList[i] = new MissionDisplayItemInfo();
				m_MissionDisplayItemInfoList[i].ItemType = tmpNum;
				m_MissionDisplayItemInfoList[i].Name = dataTable.Rows[i][1].ToString();
				m_MissionDisplayItemInfoList[i].ItemDetailType = int.Parse(dataTable.Rows[i][2].ToString());
				m_MissionDisplayItemInfoList[i].Content = dataTable.Rows[i][3].ToString();
				m_MissionDisplayItemInfoList[i].LocalNum =  dataTable.Rows[i][4].ToString();
				m_MissionDisplayItemInfoList[i].LocalNumName = dataTable.Rows[i][5].ToString();
			}
		}
	}
	//display item name을 구한다.
	/// <summary>
	/// 미션 display 이름 
	/// </summary>
	/// <returns>The MissionDisplayItemName.</returns>
	public string GetMissionDisplayItemName( int ItemType,  int ItemDetailType = -1 )
	{
		// Both ItemType and ItemDetailType must match. With the default ItemDetailType of -1, only
		// rows whose detail column is -1 are found. Returns the first match's Name, or the literal
		// "Empty" when none matches.
		for(int i = 0 ; i < m_MissionDisplayItemInfoList.Length ; i++)
		{
			if(m_MissionDisplayItemInfoList[i].ItemType == ItemType &&  m_MissionDisplayItemInfoList[i].ItemDetailType == ItemDetailType)
			{
				return  m_MissionDisplayItemInfoList[i].Name;
			}
		}
		return "Empty";
	}

	/// <summary>
	/// 미션 display local key 입력[메인]
	/// </summary>
	/// <returns>The MissionDisplayItemName.</returns>
	public string GetMissionDisplayItemLocalNumMainKey( int ItemType,  int ItemDetailType = -1)
	{
		string Key = null;
		// Unlike GetMissionDisplayItemName, this loop has no early return, so the last matching
		// row's LocalNum is used. Splitting on '_' and taking part 0 turns "300_12" into "300". No
		// match returns null.
		for(int i = 0 ; i < m_MissionDisplayItemInfoList.Length ; i++)
		{
			if(m_MissionDisplayItemInfoList[i].ItemType == ItemType &&  m_MissionDisplayItemInfoList[i].ItemDetailType == ItemDetailType)
			{
				Key = m_MissionDisplayItemInfoList[i].LocalNum;
			}
		}
		if( Key != null)
		{
			string[] Tokens = Key.Split('_');
			Key = Tokens[0];
		}

		return Key; 
	}

	/// <summary>
	/// 미션 display local key 입력[서브]s
	/// </summary>
	/// <returns>The MissionDisplayItemName.</returns>
	public string GetMissionDisplayItemLocalNumSubKey( int ItemType,  int ItemDetailType = -1 )
	{
		string Key = null;
		// Same search as the main-key getter, but it takes part 1, so "300_12" gives "12". A
		// LocalNum without '_' has only one part, and reading part 1 then throws.
		for(int i = 0 ; i < m_MissionDisplayItemInfoList.Length ; i++)
		{
			if(m_MissionDisplayItemInfoList[i].ItemType == ItemType &&  m_MissionDisplayItemInfoList[i].ItemDetailType == ItemDetailType)
			{
				Key = m_MissionDisplayItemInfoList[i].LocalNum;
			}
		}
		if( Key != null)
		{
			string[] Tokens = Key.Split('_');
			Key = Tokens[1];
		}
		
		return Key;
	}
	/// <summary>
	/// 미션 display local key 이름 입력[메인]
	/// </summary>
	/// <returns>The MissionDisplayItemName.</returns>
	public string GetMissionDisplayItemLocalNumNameMainKey( int ItemType,  int ItemDetailType = -1)
	{
		string Key = null;
		// Same as GetMissionDisplayItemLocalNumMainKey but reads LocalNumName, again from the last
		// matching row.
		for(int i = 0 ; i < m_MissionDisplayItemInfoList.Length ; i++)
		{
			if(m_MissionDisplayItemInfoList[i].ItemType == ItemType &&  m_MissionDisplayItemInfoList[i].ItemDetailType == ItemDetailType)
			{
				Key = m_MissionDisplayItemInfoList[i].LocalNumName;
			}
		}
		if( Key != null)
		{
			string[] Tokens = Key.Split('_');
			Key = Tokens[0];
		}
		
		return Key; 
	}
	
	/// <summary>
	/// 미션 display local key 이름 입력[서브]s
	/// </summary>
	/// <returns>The MissionDisplayItemName.</returns>
	public string GetMissionDisplayItemLocalNumNameSubKey( int ItemType,  int ItemDetailType = -1 )
	{
		string Key = null;
		// Takes part 1 of the last matching row's LocalNumName. Returns null when nothing matches,
		// and throws when the text has no '_'.
		for(int i = 0 ; i < m_MissionDisplayItemInfoList.Length ; i++)
		{
			if(m_MissionDisplayItemInfoList[i].ItemType == ItemType &&  m_MissionDisplayItemInfoList[i].ItemDetailType == ItemDetailType)
			{
				Key = m_MissionDisplayItemInfoList[i].LocalNumName;
			}
		}
		if( Key != null)
		{
			string[] Tokens = Key.Split('_');
			Key = Tokens[1];
		}
		
		return Key;
	}
	/// <summary>
	/// 미션 display item content
	/// </summary>
	/// <returns>The MissionDisplayItemName.</returns>
	public string GetMissionDisplayItemContent( int ItemType,  int ItemDetailType = -1 )
	{
		// Returns Content from the first row matching both type fields, or "Empty".
		for(int i = 0 ; i < m_MissionDisplayItemInfoList.Length ; i++)
		{
			if(m_MissionDisplayItemInfoList[i].ItemType == ItemType &&  m_MissionDisplayItemInfoList[i].ItemDetailType == ItemDetailType)
			{
				return m_MissionDisplayItemInfoList[i].Content;
			}
		}
		return "Empty";
	}
	/// <summary>
	/// 미션 획득 보상 상세 정보 - SpriteName
	/// </summary>
	/// <returns>The mission rewar detail info sprite name by type.</returns>
	/// <param name="Type">Type.</param>
	public string GetMissionRewarDetailInfoSpriteNameByType( int Type )
	{
		// Linear search by Type. Returns the first match's SpriteName, or string.Empty when no
		// entry has that Type.
		for(int i = 0 ; i < m_MissionRewardDetailInfoList.Length ; i++)
		{
			if(m_MissionRewardDetailInfoList[i].Type == Type)
			{
				return m_MissionRewardDetailInfoList[i].SpriteName;
			}
		}
		
		return string.Empty;
	}
	/// <summary>
	/// 미션 획득 보상 상세 정보 - label
	/// </summary>
	/// <returns>The mission reward detail info name by type.</returns>
	/// <param name="Type">Type.</param>
	public string GetMissionRewardDetailInfoNameByType( int Type )
	{
		// The label comes from LocalizationTable, with a fixed first argument and Type as the
		// second, not from the Name column stored in m_MissionRewardDetailInfoList.
		return LocalizationTable.GetLocalizationText( 25047,Type );
	}
	/// <summary>
	/// 미션 보상 목록
	/// </summary>
	public void ReadMissionRewardInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// On the MissionDisplayItem sheet, column 0 is the mission detail number, followed by up
		// to ten pairs. Item types sit in odd columns 1 to 19 and items in even columns 2 to 20.
		string strQuery = "SELECT * FROM [MissionDisplayItem$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_MissionRewardInfoList = new MissionRewardInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_MissionRewardInfoList[i] = new MissionRewardInfo();
				m_MissionRewardInfoList[i].MissionDetailNum = tmpNum;//식별번호

				tmpNum = 0;
				//리워드 갯수 파악
				int count =0;
				// Counting the numeric type cells sets the length of both arrays. Example: cells 1
				// to 4 holding 3, 101, 2, 55 with later cells blank give count 2, ItemType {3, 2}
				// and Item {101, 55}.
				for(int Iteration = 1 ; Iteration < 21 ; Iteration+=2 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						count++;
					}
				}

				m_MissionRewardInfoList[i].ItemType = new int[count]; 
				m_MissionRewardInfoList[i].Item = new int[count];

				tmpNum = 0;
				count =0;
				//리워드 목록
				for(int Iteration = 1 ; Iteration < 21 ; Iteration+=2 )
				{
					// The cell already passed TryParse, so int.Parse on the same text cannot throw
					// here.
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						m_MissionRewardInfoList[i].ItemType[count] = int.Parse(dataTable.Rows[i][Iteration].ToString());
						count++;
					}
				}

				tmpNum = 0;
				count =0;
				// Items from the even columns go into the array sized by the type count, so
				// numeric item cells must not outnumber numeric type cells in a row.
				for(int Iteration = 2 ; Iteration < 21 ; Iteration+=2 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						m_MissionRewardInfoList[i].Item[count] = int.Parse(dataTable.Rows[i][Iteration].ToString());
						count++;
					}
				}

			}
		}
	}


	/// <summary>
	/// Reads the HostDisplayItem sheet into m_HostRewardInfoList, one entry per row with an integer
	/// in column 0.
	/// </summary>
	public void ReadHostRewardInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// Column 0 is the mission detail number, followed by up to three triples: item type in
		// columns 1, 4 and 7, item in columns 2, 5 and 8, and amount in columns 3, 6 and 9.
		string strQuery = "SELECT * FROM [HostDisplayItem$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		
		m_HostRewardInfoList = new HostRewardInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_HostRewardInfoList[i] = new HostRewardInfo();
				m_HostRewardInfoList[i].MissionDetailNum = tmpNum;//식별번호
				
				tmpNum = 0;
				//리워드 갯수 파악
				int count =0;
				// The count of numeric type cells sizes all three arrays. For example, type cells
				// 1 and 4 numeric and cell 7 blank give arrays of length 2.
				for(int Iteration = 1 ; Iteration < 10 ; Iteration+=3 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						count++;
					}
				}
				
				m_HostRewardInfoList[i].ItemType = new int[count]; 
				m_HostRewardInfoList[i].Item = new int[count];
				m_HostRewardInfoList[i].Amount = new int[count];
				
				tmpNum = 0;
				count =0;
				//리워드 목록
				for(int Iteration = 1 ; Iteration < 10 ; Iteration+=3 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						m_HostRewardInfoList[i].ItemType[count] = int.Parse(dataTable.Rows[i][Iteration].ToString());
						count++;
					}
				}
				
				tmpNum = 0;
				count =0;
				for(int Iteration = 2 ; Iteration < 10 ; Iteration+=3 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						m_HostRewardInfoList[i].Item[count] = int.Parse(dataTable.Rows[i][Iteration].ToString());
						count++;
					}
				}

				tmpNum = 0;
				count =0;
				// Amounts from columns 3 and 6 fill the same positions as their types, provided
				// blank cells line up across the triples.
				for(int Iteration = 3 ; Iteration < 10 ; Iteration+=3 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						m_HostRewardInfoList[i].Amount[count] = int.Parse(dataTable.Rows[i][Iteration].ToString());
						count++;
					}
				}
				
			}
		}
	}


	/// <summary>
	/// Returns the field's own array, so changes a caller makes to its entries show up in later
	/// lookups.
	/// </summary>
	public HostRewardInfo[] GetHostRewardInfo()
	{
		return m_HostRewardInfoList; 
	}
	/// <summary>
	/// Number of rewards for the first entry with this mission detail number, or 0 when none
	/// matches.
	/// </summary>
	public int GetHostRewardItemCount(int MissionDetailNum)
	{
		for(int i = 0 ; i < m_HostRewardInfoList.Length ; i++)
		{
			if(m_HostRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_HostRewardInfoList[i].ItemType.Length;
		}
		return 0;
	}
	
	/// <summary>
	/// Index must be below GetHostRewardItemCount for the same mission, or the array access throws.
	/// -1 means the mission has no entry.
	/// </summary>
	public int GetHostRewardItemTypeByHostNum(int MissionDetailNum ,int Index)
	{
		for(int i = 0 ; i < m_HostRewardInfoList.Length ; i++)
		{
			if(m_HostRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_HostRewardInfoList[i].ItemType[Index];
		}
		return -1;
	}
	/// <summary>
	/// Same lookup on Item. Returns -1 for an unknown mission.
	/// </summary>
	public int GetHostRewardItemIndexByHostNum(int MissionDetailNum ,int Index)
	{
		for(int i = 0 ; i < m_HostRewardInfoList.Length ; i++)
		{
			if(m_HostRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_HostRewardInfoList[i].Item[Index];
		}
		return -1;
	}
	/// <summary>
	/// Same lookup on Amount. Returns -1 for an unknown mission.
	/// </summary>
	public int GetHostRewardItemAmountByHostNum(int MissionDetailNum ,int Index)
	{
		for(int i = 0 ; i < m_HostRewardInfoList.Length ; i++)
		{
			if(m_HostRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_HostRewardInfoList[i].Amount[Index];
		}
		return -1;
	}
	
	/// <summary>
	/// Returns the whole entry for a mission, or null when none matches.
	/// </summary>
	public HostRewardInfo GetHostRewardInfo(int MissionDetailNum)
	{
		for(int i = 0 ; i < m_HostRewardInfoList.Length ; i++)
		{
			if(m_HostRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_HostRewardInfoList[i]; 
		}
		return null;
	}
	
	/// <summary>
	/// Reads the SurvivalDisplayItem sheet into m_SurvivalRewardInfoList, one entry per round row.
	/// </summary>
	public void ReadSurvivalRewardInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// SurvivalDisplayItem uses the same pair layout as MissionDisplayItem, with the survival
		// round number in column 0.
		string strQuery = "SELECT * FROM [SurvivalDisplayItem$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_SurvivalRewardInfoList = new SurvivalRewardInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_SurvivalRewardInfoList[i] = new SurvivalRewardInfo();
				m_SurvivalRewardInfoList[i].RoundNum = tmpNum;//식별번호
				
				tmpNum = 0;
				//리워드 갯수 파악
				int count =0;
				// Example: a round row whose cells 1 to 4 hold 1, 500, 3, 7 and whose later cells
				// are blank gives ItemType {1, 3} and Item {500, 7}.
				for(int Iteration = 1 ; Iteration < 21 ; Iteration+=2 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						count++;
					}
				}
				
				m_SurvivalRewardInfoList[i].ItemType = new int[count]; 
				m_SurvivalRewardInfoList[i].Item = new int[count];
				
				tmpNum = 0;
				count = 0;
				//리워드 목록
				for(int Iteration = 1 ; Iteration < 21 ; Iteration+=2 ) 
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						m_SurvivalRewardInfoList[i].ItemType[count] = int.Parse(dataTable.Rows[i][Iteration].ToString());
						count++;
					}
				}
				
				tmpNum = 0;
				count = 0;
				for(int Iteration = 2 ; Iteration < 21 ; Iteration+=2 )
				{
					if(int.TryParse(dataTable.Rows[i][Iteration].ToString(), out tmpNum) == true)
					{
						m_SurvivalRewardInfoList[i].Item[count] = int.Parse(dataTable.Rows[i][Iteration].ToString());
						count++;
					}
				}
				
			}
		}
	}
	/// <summary>
	/// Builds m_ShortcutsInfoList. Rows with type 2 or 3 in column 0 pull in the rows beneath them,
	/// so one entry can span several sheet rows.
	/// </summary>
	public void ReadShortcutsInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// In the ShortcutsInfo sheet, column 0 is the item type, column 2 the detail type and
		// columns 4 to 23 the reward cells. Columns 1 and 3 are not read.
		string strQuery = "SELECT * FROM [ShortcutsInfo$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int RowCount = 0;
		
		// Unlike the other readers, every row counts here. The array gets one slot per sheet row,
		// and rows without an integer in column 0 leave a null slot, which the lookups below skip.
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			RowCount++;
		}
		
		m_ShortcutsInfoList = new ShortcutsInfo[RowCount];// 배열 동적 할당
		
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				m_ShortcutsInfoList[i] = new ShortcutsInfo();
				m_ShortcutsInfoList[i].ItemType = tmpNum;//식별번호
				// Type 1 builds a single detail list from this row alone.
				if( tmpNum == 1)
				{
					int tmpInt = 0;
					m_ShortcutsInfoList[i].ShortcutsRewardInfoList = new ShortcutsRewardListInfo[1];
					m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0] = new ShortcutsRewardListInfo();
					m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].ItemDetailType = int.Parse(dataTable.Rows[i][2].ToString());
					m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].RewardList = new List<int>();
					
					// Each cell is split on '/' and only the text before the first '/' is used.
					// "12/3" adds 12; "S" or "s" adds 2, "H" 1, "D" 7, "B" 6 and "P" 5. Anything
					// else, including an empty cell, adds nothing, so a list can hold fewer than
					// 20 codes.
					for(int Iter = 4 ; Iter < 24 ; Iter++)
					{
					string[] Tokens = dataTable.Rows[i][Iter].ToString().Split('/');
					string temp = Tokens[0].ToString();

						if (int.TryParse(temp, out tmpInt) == true)
						{
							m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].RewardList.Add(tmpInt);
							
						}
						else
						{
							if( temp == "S" || temp == "s" )
							{
								m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].RewardList.Add(2);
							}
							else if( temp == "H" || temp == "h" )
							{
								m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].RewardList.Add(1);
							}
							else if( temp == "D" || temp == "d" )
							{
								m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].RewardList.Add(7);
							}
							else if( temp == "B" || temp == "b" )
							{
								m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].RewardList.Add(6);
							}
							else if( temp == "P" || temp == "p" )
							{
								m_ShortcutsInfoList[i].ShortcutsRewardInfoList[0].RewardList.Add(5);
							}
						}
					}
				}
				else if( tmpNum == 2)
				{
					// Type 2 reads four consecutive rows, this one and the three below it, and
					// turns each into one detail list. Those rows must exist, or the row access
					// throws.
					int tmpInt = 0;
					int iCount = 0;
					m_ShortcutsInfoList[i].ShortcutsRewardInfoList = new ShortcutsRewardListInfo[4];
					for( int k=0; k < m_ShortcutsInfoList[i].ShortcutsRewardInfoList.Length; k++)
					{
						m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k] = new ShortcutsRewardListInfo();
						m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].ItemDetailType = int.Parse(dataTable.Rows[i+iCount][2].ToString());
						m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList = new List<int>();
						
						for(int Iter = 4 ; Iter < 24 ; Iter++)
						{
							string[] Tokens = dataTable.Rows[i+iCount][Iter].ToString().Split('/');
							string temp = Tokens[0].ToString();
							
							if (int.TryParse(temp, out tmpInt) == true)
							{
								m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(tmpInt);
							}
							else
							{
								// In this branch a "D" or "d" cell has no mapping and adds
								// nothing, unlike types 1 and 3.
								if( temp == "S" || temp == "s" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(2);
								}
								else if( temp == "H" || temp == "h" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(1);
								}
								else if( temp == "B" || temp == "b" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(6);
								}
								else if( temp == "P" || temp == "p" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(5);
								}
							}
						}
						iCount++;
					}
				}
				else if( tmpNum == 3)
				{
					// Type 3 reads nine consecutive rows starting at this one. If the rows below
					// also carry 3 in column 0, the outer loop builds another entry from each of
					// them in turn. Lookups reach the entry from the earliest row first.
					int tmpInt = 0;
					int iCount = 0;
					m_ShortcutsInfoList[i].ShortcutsRewardInfoList = new ShortcutsRewardListInfo[9];
					for( int k=0; k < m_ShortcutsInfoList[i].ShortcutsRewardInfoList.Length; k++)
					{
						m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k] = new ShortcutsRewardListInfo();
						m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].ItemDetailType = int.Parse(dataTable.Rows[i+iCount][2].ToString());
						m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList = new List<int>();
						
						for(int Iter = 4 ; Iter < 24 ; Iter++)
						{
							string[] Tokens = dataTable.Rows[i+iCount][Iter].ToString().Split('/');
							string temp = Tokens[0].ToString();
							
							if (int.TryParse(temp, out tmpInt) == true)
							{
								m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(tmpInt);
							
							}
							else
							{
								if( temp == "S" || temp == "s" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(2);
								}
								else if( temp == "H" || temp == "h" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(1);
								}
								else if( temp == "D" || temp == "d" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(7);
								}
								else if( temp == "B" || temp == "b" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(6);
								}
								else if( temp == "P" || temp == "p" )
								{
									m_ShortcutsInfoList[i].ShortcutsRewardInfoList[k].RewardList.Add(5);
								}
							}
						}
						iCount++;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Replaces the whole table with the caller's array. Later lookups and SetShortcutsrewardList
	/// work on that array directly.
	/// </summary>
	public void SetShortcutsInfo(ShortcutsInfo[] info)
	{
		m_ShortcutsInfoList = info;
	}
	public ShortcutsInfo[] GetShortcutsInfo()
	{
		return m_ShortcutsInfoList;
	}

	/// <summary>
	/// Swaps in SortList for every detail list matching Type and DetailType across all entries,
	/// since the loops do not stop at the first hit. The list is stored by reference, so later
	/// changes the caller makes to SortList show here. A null SortList leaves the table unchanged.
	/// </summary>
	public void SetShortcutsrewardList( int Type, int DetailType = 0, List<int> SortList = null)
	{
		for(int i = 0 ; i < m_ShortcutsInfoList.Length ; i++)
		{
			if( m_ShortcutsInfoList[i] != null && m_ShortcutsInfoList[i].ItemType == Type)
			{
				for(int j = 0 ; j < m_ShortcutsInfoList[i].ShortcutsRewardInfoList.Length ; j++)
				{
					if(m_ShortcutsInfoList[i].ShortcutsRewardInfoList[j].ItemDetailType == DetailType)
					{
						if( SortList != null )
							m_ShortcutsInfoList[i].ShortcutsRewardInfoList[j].RewardList = SortList;
					}
				}
			}
		}
	}
	/// <summary>
	/// Searches entries in row order and returns the count of the first list whose entry has
	/// ItemType Type and whose detail type is DetailType. Returns 0 when none matches.
	/// </summary>
	public int GetShortcutsRewardListCount( int Type, int DetailType = 0)
	{
		for(int i = 0 ; i < m_ShortcutsInfoList.Length ; i++)
		{
			if( m_ShortcutsInfoList[i] != null && m_ShortcutsInfoList[i].ItemType == Type)
			{
				for(int j = 0 ; j < m_ShortcutsInfoList[i].ShortcutsRewardInfoList.Length ; j++)
				{
					if(m_ShortcutsInfoList[i].ShortcutsRewardInfoList[j].ItemDetailType == DetailType)
					{
						return m_ShortcutsInfoList[i].ShortcutsRewardInfoList[j].RewardList.Count;
					}
				}
			}
		}
		return 0;
	}
	/// <summary>
	/// Returns the stored list itself, so a caller adding or removing codes changes the table.
	/// Returns null when no list matches.
	/// </summary>
	public List<int> GetShortcutsRewardList( int Type, int DetailType = 0)
	{
		for(int i = 0 ; i < m_ShortcutsInfoList.Length ; i++)
		{
			if( m_ShortcutsInfoList[i] != null && m_ShortcutsInfoList[i].ItemType == Type)
			{
				for(int j = 0 ; j < m_ShortcutsInfoList[i].ShortcutsRewardInfoList.Length ; j++)
				{
					if(m_ShortcutsInfoList[i].ShortcutsRewardInfoList[j].ItemDetailType == DetailType)
					{
						return m_ShortcutsInfoList[i].ShortcutsRewardInfoList[j].RewardList;
					}
				}
			}
		}

		return null;
	}


	/// <summary>
	/// Returns the field's own array, not a copy.
	/// </summary>
	public MissionRewardInfo[] GetMissionRewardInfo()
	{
		return m_MissionRewardInfoList; 
	}

	/// <summary>
	/// Reward count for the first entry with this mission detail number, or 0 when absent.
	/// </summary>
	public int GetMissionRewardItemCount(int MissionDetailNum)
	{
		for(int i = 0 ; i < m_MissionRewardInfoList.Length ; i++)
		{
			if(m_MissionRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_MissionRewardInfoList[i].ItemType.Length;
		}
		return 0;
	}

	/// <summary>
	/// Index must be below GetMissionRewardItemCount for the same mission, or the access throws. -1
	/// means an unknown mission.
	/// </summary>
	public int GetMissionRewardItemTypeByMissionNum(int MissionDetailNum ,int Index)
	{
		for(int i = 0 ; i < m_MissionRewardInfoList.Length ; i++)
		{
			if(m_MissionRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_MissionRewardInfoList[i].ItemType[Index];
		}
		return -1;
	}
	/// <summary>
	/// Same lookup on Item. Returns -1 for an unknown mission.
	/// </summary>
	public int GetMissionRewardItemIndexByMissionNum(int MissionDetailNum ,int Index)
	{
		for(int i = 0 ; i < m_MissionRewardInfoList.Length ; i++)
		{
			if(m_MissionRewardInfoList[i].MissionDetailNum == MissionDetailNum)
				return m_MissionRewardInfoList[i].Item[Index];
		}
		return -1;
	}

	public SurvivalRewardInfo[] GetSurvivalRewardInfo()
	{
		return m_SurvivalRewardInfoList; 
	}
	
	/// <summary>
	/// Keyed by round number. Returns 0 when no round matches.
	/// </summary>
	public int GetSurvivalRewardItemCount(int RoundNum)
	{
		for(int i = 0 ; i < m_SurvivalRewardInfoList.Length ; i++)
		{
			if(m_SurvivalRewardInfoList[i].RoundNum == RoundNum)
				return m_SurvivalRewardInfoList[i].ItemType.Length;
		}
		return 0;
	}
	
	/// <summary>
	/// Index must be below GetSurvivalRewardItemCount for the round. -1 means an unknown round.
	/// </summary>
	public int GetSurvivalRewardItemTypeByRoundNum(int RoundNum ,int Index)
	{
		for(int i = 0 ; i < m_SurvivalRewardInfoList.Length ; i++)
		{
			if(m_SurvivalRewardInfoList[i].RoundNum == RoundNum)
				return m_SurvivalRewardInfoList[i].ItemType[Index];
		}
		return -1;
	}
	
	/// <summary>
	/// Same lookup on Item. Returns -1 for an unknown round.
	/// </summary>
	public int GetSurvivalRewardItemIndexByRoundNum(int RoundNum ,int Index)
	{
		for(int i = 0 ; i < m_SurvivalRewardInfoList.Length ; i++)
		{
			if(m_SurvivalRewardInfoList[i].RoundNum == RoundNum)
				return m_SurvivalRewardInfoList[i].Item[Index];
		}
		return -1;
	}

	/// <summary>
	/// 뽑기 무기 리스트
	/// </summary>
	public void ReadWeaponDropInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// The WeaponDropInfo sheet lists one weapon per row: column 0 is the drop-list number and
		// column 1 the weapon index.
		string strQuery = "SELECT * FROM [WeaponDropInfo$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		
		m_WeaponDropInfoList = new WeaponDropInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				
				WeaponDropInfo Temp = null; 
				int DropNum =  int.Parse(dataTable.Rows[i][0].ToString());
				bool Check = false;
				// Several rows can share a drop number. This scan finds a group built by an
				// earlier row so that the new weapon joins that group's list.
				for(int Inter = 0 ; Inter < m_WeaponDropInfoList.Length ; Inter ++)
				{
					if(m_WeaponDropInfoList[Inter] != null && m_WeaponDropInfoList[Inter].WeaponDropNum == DropNum)
					{
						Check = true;
						Temp = m_WeaponDropInfoList[Inter];
						break;
					}
				}
				
				if(!Check)
				{
					Temp = new WeaponDropInfo();
					Temp.WeaponDropNum = DropNum;
				}
				
				int Index = int.Parse(dataTable.Rows[i][1].ToString());
				Temp.WeaponList.Add(Index);
				// The group is stored at this row's slot even when it already sits in an earlier
				// one. Example: rows (5, 101), (5, 102), (6, 200) fill slots 0 and 1 with the same
				// group 5 holding {101, 102}, and slot 2 with group 6 holding {200}.
				m_WeaponDropInfoList[i] = Temp;
			}
		}
	}
	
	/// <summary>
	/// 미션로딩시 아이템준비
	/// </summary>
	public void ReadGameLoadingType()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// The GameLoadingType sheet gives a mission detail index in column 0 and up to six
		// loading-type numbers for it in columns 1 to 6.
		string strQuery = "SELECT * FROM [GameLoadingType$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();		
		
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				int DetailIndex =  int.Parse(dataTable.Rows[i][0].ToString());
				
				// Needs m_MissionList from ReadMissionInfo. The search stops at the first mission
				// with this index, and rows for an index with no mission are ignored.
				for(int j = 0 ; j < m_MissionList.Length ; j ++)
				{
					if(m_MissionList[j].MissionDetailIndex == DetailIndex)
					{	
						for(int t=1 ; t <=6 ; t++)
						{
							
							int tmpNum9 = 0;
							// Blank or non-integer cells are skipped, so a row with values only in
							// columns 1 and 2 adds two entries. Values are appended, so two rows
							// for the same index combine into one list.
							if(int.TryParse(dataTable.Rows[i][t].ToString(), out tmpNum9) == true)
							{
								m_MissionList[j].GameLoadingType.Add( tmpNum9 );
							}
						}
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 미션 설정
	/// </summary>
	public void ReadMissionInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// ChapterInfo layout: 0 detail index, 1 to 3 mission conditions, 4 damage, 5 defence
		// power, 7 mission type, 8 and 9 clear conditions, 10 and 11 their values, 16 drop list,
		// 23 to 25 gold collection, 34 name key. Every integer cell listed must parse on a loaded
		// row, or int.Parse throws.
		string strQuery = "SELECT * FROM [ChapterInfo$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		
		m_MissionList = new MissionStageInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				MissionStageInfo Temp = new MissionStageInfo();
				Temp.MissionDetailIndex	= int.Parse(dataTable.Rows[i][0].ToString());// 식별번호
				Temp.Condition_Mission_1 = int.Parse(dataTable.Rows[i][1].ToString());
				Temp.Condition_Mission_2 = int.Parse(dataTable.Rows[i][2].ToString());
				Temp.Condition_Mission_3 = int.Parse(dataTable.Rows[i][3].ToString());
				Temp.Condition_Damage = int.Parse(dataTable.Rows[i][4].ToString());
				Temp.Condition_DefencePower = int.Parse(dataTable.Rows[i][5].ToString());
				Temp.MissionType =  int.Parse(dataTable.Rows[i][7].ToString());
				Temp.MissionClearCondition1 =  int.Parse(dataTable.Rows[i][8].ToString());
				Temp.MissionClearCondition2 =  int.Parse(dataTable.Rows[i][9].ToString());
				Temp.MissionClearCondition1_Value =  int.Parse(dataTable.Rows[i][10].ToString());
				Temp.MissionClearCondition2_Value =  int.Parse(dataTable.Rows[i][11].ToString());
				Temp.CollectGoldEnable = int.Parse(dataTable.Rows[i][23].ToString());
				Temp.CollectGoldTime = int.Parse(dataTable.Rows[i][24].ToString());
				Temp.CollectGoldValue = int.Parse(dataTable.Rows[i][25].ToString());
				Temp.DropWeaponNum = int.Parse(dataTable.Rows[i][16].ToString()); //드롭 무기
				Temp.MissionNameIndex = dataTable.Rows[i][34].ToString(); //stage name
				// As in the other readers, the mission lands at its sheet row index, so
				// GetMissionStageInfo returns it by detail index, not by position.
				m_MissionList[i] = Temp;
			}
		}
	}

	/// <summary>
	/// Detail indexes of type 2 missions, in table order. A new list is built on each call.
	/// </summary>
	public List<int>	GetDefenceMissionDetailIndexList()
	{
		List<int> MissionDetailIndexList = new List<int>();
		for(int i=0;i<m_MissionList.Length;i++)
		{
			if(m_MissionList[i].MissionType == 2)
			{
				MissionDetailIndexList.Add( m_MissionList[i].MissionDetailIndex );
			}
		}
		return MissionDetailIndexList;
	}
	/// <summary>
	/// Same filter as GetDefenceMissionDetailIndexList, but it only counts.
	/// </summary>
	public int GetDefenceMissionCount()
	{
		int MissionDetailCount = 0;
		for(int i=0;i<m_MissionList.Length;i++)
		{
			if(m_MissionList[i].MissionType == 2)
			{
				MissionDetailCount++;
			}
		}
		return MissionDetailCount;
	}

	/// <summary>
	/// Falls back to 1 when the mission is not found, so an unknown index reads as type 1 rather
	/// than as an error.
	/// </summary>
	public int GetMissionType( int MissionDetailNum )
	{
		for(int i = 0 ; i < m_MissionList.Length ; i++)
		{
			if( m_MissionList[i].MissionDetailIndex == MissionDetailNum)
			{
				return  m_MissionList[i].MissionType;
			}
		}
		return 1;
	}

	/// <summary>
	/// Parses part 0 of MissionNameIndex for the first matching mission, or returns -1 if none is
	/// found. A non-integer part throws.
	/// </summary>
	public int GetMissionNameMainKey( int MissionDetailNum )
	{
		for(int i = 0 ; i < m_MissionList.Length ; i++)
		{
			if( m_MissionList[i].MissionDetailIndex == MissionDetailNum)
			{
				string key = m_MissionList[i].MissionNameIndex;
				string[] tokens = key.Split('_');
				return int.Parse(tokens[0]);
			}
		}
		return -1;
	}
	/// <summary>
	/// Parses part 1, so a name key without '_' throws on the index.
	/// </summary>
	public int GetMissionNameSubKey( int MissionDetailNum )
	{
		for(int i = 0 ; i < m_MissionList.Length ; i++)
		{
			if( m_MissionList[i].MissionDetailIndex == MissionDetailNum)
			{
				string key = m_MissionList[i].MissionNameIndex;
				string[] tokens = key.Split('_');
				return int.Parse(tokens[1]);
			}
		}
		return -1;
	}
	/// <summary>
	/// 일일 반복시 보상 정보
	/// </summary>
	public void ReadRepeatClearMissionInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// RepeatClearMissionInfo columns 0 to 7 are mission index, reward type, three reward items
		// and three sprite names. Columns 0 to 4 must be integers.
		string strQuery = "SELECT * FROM [RepeatClearMissionInfo$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_RepeatClearMissionList = new RepeatClearMissionStageInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				RepeatClearMissionStageInfo Temp = new RepeatClearMissionStageInfo();
				Temp.MissionIndex = int.Parse(dataTable.Rows[i][0].ToString());// 식별번호
				Temp.RepeatClearMissionRewardType = int.Parse(dataTable.Rows[i][1].ToString());
				Temp.RepeatClearMissionRewardItem_1 = int.Parse(dataTable.Rows[i][2].ToString());
				Temp.RepeatClearMissionRewardItem_2 = int.Parse(dataTable.Rows[i][3].ToString());
				Temp.RepeatClearMissionRewardItem_3 = int.Parse(dataTable.Rows[i][4].ToString());
				Temp.RepeatClearMissionRewardItemSprite_1 = dataTable.Rows[i][5].ToString();
				Temp.RepeatClearMissionRewardItemSprite_2 = dataTable.Rows[i][6].ToString();
				Temp.RepeatClearMissionRewardItemSprite_3 = dataTable.Rows[i][7].ToString();
				m_RepeatClearMissionList[i] = Temp;
			}
		}
	}

	/// <summary>
	/// 미션 탭 클리어 리워드 정보 읽기
	/// </summary>
	public void ReadMissionClearRewardInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// In the MissionRewardItem sheet, columns 0 to 3 are reward number, item type, item detail
		// type and amount.
		string strQuery = "SELECT * FROM [MissionRewardItem$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_MissionClearItemRewardDetailInfoList = new MissionClearItemRewardDetailInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			// The count uses column 0, but rows are kept when column 1 parses, and each kept row
			// also needs integers in columns 0, 2 and 3.
			if(int.TryParse(dataTable.Rows[i][1].ToString(), out tmpNum) == true)
			{
				MissionClearItemRewardDetailInfo Temp = new MissionClearItemRewardDetailInfo();
				Temp.RewardNo = int.Parse(dataTable.Rows[i][0].ToString());// 식별번호
				Temp.ItemType = int.Parse(dataTable.Rows[i][1].ToString());
				Temp.ItemDetailType = int.Parse(dataTable.Rows[i][2].ToString());
				Temp.Amount = int.Parse(dataTable.Rows[i][3].ToString());
				m_MissionClearItemRewardDetailInfoList[i] = Temp;
			}
		}
	}
	
	/// <summary>
	/// These three getters return the public counters as they stand. This class never assigns them,
	/// so they stay 0 unless set through the fields.
	/// </summary>
	public int GetTotalNormalChapterCount()
	{
		return m_Normal_MissionChaptorCount;
	}
	public int GetTotalNormalDiffultiCount()
	{
		return m_Normal_MissionDifficultiCount;
	}
	public int GetTotalEventChapterCount()
	{
		return m_Event_MissionChaptorCount;
	}

	/// <summary>
	/// Returns null for any arguments.
	/// </summary>
	public List<int> GetMissionData( int ChapterNo, int StageNum, int Difficulty )
	{
		return null;
	}
	
	/// <summary>
	/// Returns the first entry with this reward number, or null.
	/// </summary>
	public MissionClearItemRewardDetailInfo GetMissionClearItemRewardInfo( int RewardNo )
	{
		for(int i = 0 ; i < m_MissionClearItemRewardDetailInfoList.Length ; i++)
		{
			if(m_MissionClearItemRewardDetailInfoList[i].RewardNo == RewardNo)
				return m_MissionClearItemRewardDetailInfoList[i];
		}
		return null;
	}
	
	/// <summary>
	/// 미션 탭 던전 정보 읽기
	/// </summary>
	public void ReadDungeonInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// Dungeon data comes from the HostRewardInfo sheet: column 0 dungeon number, 1 reward
		// number, 2 dungeon type, 3 host type.
		string strQuery = "SELECT * FROM [HostRewardInfo$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		
		// The size comes from the column 0 count, but rows are kept when column 1 parses and are
		// written at their own row index.
		m_DungeonInfoList = new DungeonInfo[Count];
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][1].ToString(), out tmpNum) == true)
			{
				DungeonInfo Temp = new DungeonInfo();
				Temp.DungeonNo = int.Parse(dataTable.Rows[i][0].ToString());// 식별번호
				Temp.RewardNo = int.Parse(dataTable.Rows[i][1].ToString());
				Temp.DungeonType =  int.Parse(dataTable.Rows[i][2].ToString());
				Temp.HostType =  int.Parse(dataTable.Rows[i][3].ToString());
				m_DungeonInfoList[i] = Temp;
			}
		}
	}

	/// <summary>
	/// 던전 정보 읽기
	/// </summary>
	/// <returns>The dungeon info.</returns>
	/// <param name="DungeonNo">Dungeon no.</param>
	public DungeonInfo GetDungeonInfo( int DungeonNo )
	{
		// Lookup by DungeonNo, with null if absent. The entry's RewardNo is the key for
		// GetDungeonRewardInfo.
		for(int i = 0 ; i < m_DungeonInfoList.Length ; i++)
		{
			if(m_DungeonInfoList[i].DungeonNo == DungeonNo)
				return m_DungeonInfoList[i];
		}
		return null;
	}

	/// <summary>
	/// 미션 탭 던전 리워드 정보 읽기
	/// </summary>
	public void ReadDungeonRewardInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// In HostRewardDroptable, column 0 is the reward number, 3 the amount, 4 the description
		// and 6 the icon. Columns 2 and 5 are not stored, and column 1 only decides whether a row
		// is kept.
		string strQuery = "SELECT * FROM [HostRewardDroptable$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_DungeonRewardInfoList = new DungeonRewardInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][1].ToString(), out tmpNum) == true)
			{
				DungeonRewardInfo Temp = new DungeonRewardInfo();
				Temp.RewardNo = int.Parse(dataTable.Rows[i][0].ToString());// 식별번호
				Temp.Amount = int.Parse(dataTable.Rows[i][3].ToString());
				Temp.Desc = dataTable.Rows[i][4].ToString();
				Temp.Icon =  dataTable.Rows[i][6].ToString();
				m_DungeonRewardInfoList[i] = Temp;
			}
		}
	}

	/// <summary>
	/// 던전 리워드 정보 읽기
	/// </summary>
	/// <returns>The dungeon reward info.</returns>
	/// <param name="RewardNo">Reward no.</param>
	public DungeonRewardInfo GetDungeonRewardInfo( int RewardNo  )
	{
		// Returns the first entry with this reward number, or null. Later rows sharing the number
		// are not reached by this method.
		for(int i = 0 ; i < m_DungeonRewardInfoList.Length ; i++)
		{
			if(m_DungeonRewardInfoList[i].RewardNo == RewardNo)
				return m_DungeonRewardInfoList[i];
		}
		return null;
	}



	/// <summary>
	/// 탭 던전 참가 비용 읽기
	/// </summary>
	public void ReadDungeonTryPriceInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// HostAgaincost holds the attempt number in column 0 and the price in column 1.
		string strQuery = "SELECT * FROM [HostAgaincost$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_DungeonTryPriceInfoList = new DungeonTryPriceInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][1].ToString(), out tmpNum) == true)
			{
				DungeonTryPriceInfo Temp = new DungeonTryPriceInfo();
				Temp.TryCount = int.Parse(dataTable.Rows[i][0].ToString());
				Temp.Price = int.Parse(dataTable.Rows[i][1].ToString());
				m_DungeonTryPriceInfoList[i] = Temp;
			}
		}
	}

	/// <summary>
	/// 던전 참가 비용 읽기
	/// </summary>
	/// <returns>The dungeon try price info.</returns>
	/// <param name="TryCount">Try count.</param>
	public DungeonTryPriceInfo GetDungeonTryPriceInfo(  int TryCount )
	{
		// Converts a 0-based count of past attempts into the 1-based TryCount and caps it at 5: 0
		// becomes 1, 3 becomes 4, 7 becomes 5. Every attempt from the fifth on therefore uses the
		// row-5 price. Returns null if that row is missing.
		TryCount++;
		if(TryCount >= 5)
		{
			TryCount = 5;
		}
		for(int i = 0 ; i < m_DungeonTryPriceInfoList.Length ; i++)
		{
			if(m_DungeonTryPriceInfoList[i].TryCount == TryCount)
				return m_DungeonTryPriceInfoList[i];
		}
		return null;
	}
	
	/// <summary>
	/// 탭 던전 추천 읽기
	/// </summary>
	public void ReadDungeonRecommendInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// HostRecommend holds dungeon number, damage and defense in columns 0 to 2, and all three
		// must be integers on kept rows.
		string strQuery = "SELECT * FROM [HostRecommend$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_DungeonRecommendInfoList = new DungeonRecommendInfo[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][1].ToString(), out tmpNum) == true)
			{
				DungeonRecommendInfo Temp = new DungeonRecommendInfo();
				Temp.DungeonNo = int.Parse(dataTable.Rows[i][0].ToString());
				Temp.Damage = int.Parse(dataTable.Rows[i][1].ToString());
				Temp.Defense = int.Parse(dataTable.Rows[i][2].ToString());
				m_DungeonRecommendInfoList[i] = Temp;
			}
		}	
	}

	/// <summary>
	/// 던전 추천 읽기
	/// </summary>
	/// <returns>The dungeon recommend info.</returns>
	/// <param name="DungeonNo">Dungeon no.</param>
	public DungeonRecommendInfo GetDungeonRecommendInfo( int DungeonNo )
	{
		// Returns the first recommendation for this dungeon number, or null.
		for(int i = 0 ; i < m_DungeonRecommendInfoList.Length ; i++)
		{
			if(m_DungeonRecommendInfoList[i].DungeonNo == DungeonNo)
				return m_DungeonRecommendInfoList[i];
		}
		return null;
	}

	/// <summary>
	/// 레코드 읽어 오기. 
	/// </summary>
	public void ReadMissionRecInfo()
	{
		string path = pathForDocumentsFile("/Resources/Data/" + m_FileName );
		string connectionString = @"Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq="+path+";";
		// MissionRec columns: 0 mission number, 1 rank, 2 grade, 3 name as an integer, 4 level
		// text. Rows are kept when column 3 parses.
		string strQuery = "SELECT * FROM [MissionRec$]";
		OdbcConnection thisConnection = new OdbcConnection(connectionString);
		OdbcCommand thisCommand = new OdbcCommand(strQuery, thisConnection);
		DataTable dataTable = new DataTable("YourData");
		thisConnection.Open();
		OdbcDataReader thisReader = thisCommand.ExecuteReader();
		dataTable.Load(thisReader);	
		thisReader.Close();
		thisConnection.Close();
		
		//행 갯수 파악
		int Count = 0;
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][0].ToString(), out tmpNum) == true)
			{
				Count++;
			}
		}
		m_MissionRecList = new MissionRec[Count];// 배열 동적 할당
		for(int i = 0 ; i < dataTable.Rows.Count ; i++)
		{
			int tmpNum;
			if(int.TryParse(dataTable.Rows[i][3].ToString(), out tmpNum) == true)
			{
				MissionRec Temp = new MissionRec();
				Temp.MissionNum = int.Parse(dataTable.Rows[i][0].ToString());
				Temp.Rank = dataTable.Rows[i][1].ToString();
				Temp.Grade = dataTable.Rows[i][2].ToString();
				Temp.Name = int.Parse(dataTable.Rows[i][3].ToString());
				Temp.LV = dataTable.Rows[i][4].ToString();
				m_MissionRecList[i] = Temp;
			}
		}	
	}
	
	/// <summary>
	///  레코드 정보 가져오기
	/// </summary>
	public MissionRec GetMissionRecInfo( int MissionNum )
	{
		// Returns the first record for this mission number, or null.
		for(int i = 0 ; i < m_MissionRecList.Length ; i++)
		{
			if(m_MissionRecList[i].MissionNum == MissionNum)
				return m_MissionRecList[i];
		}
		return null;
	}
	/// <summary>
	/// 미션 스테이지 정보 읽기
	/// </summary>
	/// <returns>The mission stage info.</returns>
	/// <param name="MissionDetailIndex">Mission detail index.</param>
	public MissionStageInfo GetMissionStageInfo( int MissionDetailIndex )
	{
		// Returns the first mission with this detail index, or null. The returned object is the
		// one stored in m_MissionList, so edits to it persist until the next ReadMissionInfo.
		for(int i = 0 ; i < m_MissionList.Length ; i++)
		{
			if(m_MissionList[i].MissionDetailIndex == MissionDetailIndex)
				return m_MissionList[i];
		}
		return null;
	}
	/// <summary>
	/// 일일 미션 반복 정보
	/// </summary>
	/// <returns>The repeat clear mission info.</returns>
	/// <param name="MissionIndex">Mission index.</param>
	public RepeatClearMissionStageInfo GetRepeatClearMissionInfo( int MissionIndex )
	{
		// Returns the first daily-repeat entry with this mission index, or null.
		for(int i = 0 ; i < m_RepeatClearMissionList.Length ; i++)
		{
			if(m_RepeatClearMissionList[i].MissionIndex == MissionIndex)
				return m_RepeatClearMissionList[i];
		}
		return null;
	}
	
	/// <summary>
	/// 드롭 무기 리스트
	/// </summary>
	/// <returns>The weapon drop list.</returns>
	/// <param name="WeaponDropNum">Weapon drop number.</param>
	public List<int> GetWeaponDropInfo( int WeaponDropNum )
	{
		// Slots of one group share a single object, so the first slot found returns the full list
		// for the drop number, e.g. 5 gives {101, 102}. The returned list is the stored one, and
		// an unknown number gives null.
		for(int i = 0 ; i < m_WeaponDropInfoList.Length ; i++)
		{
			if(m_WeaponDropInfoList[i].WeaponDropNum == WeaponDropNum)
				return m_WeaponDropInfoList[i].WeaponList;
		}
		return null;
	}
	

	
	#endregion
}
