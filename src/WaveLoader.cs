/*
 * Loads wave definitions from the WaveTable sheet of an Excel workbook, read over ODBC into an
 * in-memory DataTable, and groups the rows by the integer wave number in column 0 into
 * WaveArrayInfo slots, filled in order of first appearance. Each row becomes a WaveInfo: in
 * defence mode it is one WaveDetailInfo_Defence with a list of parsed actions, otherwise an array
 * of WaveDetailInfo blocks read from repeating 12-column groups. ReadConfig reads three timing and
 * grouping values from the Variable sheet. SetRandomWaveInfo divides by m_OrderRandomNum and
 * shuffles m_WaveInfoList, so it needs both Read and ReadConfig to have run first.
 */
using UnityEngine;
using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;

public class WaveLoader
{
    /// <summary>
    /// Defence-mode data for one sheet row, filled only when Read is called with IsDefenceMapset
    /// true.
    /// </summary>
    [System.Serializable]
    public class WaveDetailInfo_Defence
    {
        /// <summary>
        /// Columns 0 to 3 of the row are stored as their raw cell text, without parsing.
        /// </summary>
        public string WaveNum;
        public string SpawnNum;
        public string ZombieType;
        public string ZombieSize;
        /// <summary>
        /// Both times come from column 4 written as "start/end", so "3/10" gives 3 and 10. They
        /// stay 0 when the cell is empty or has only one part.
        /// </summary>
        public float ZombieTimeStart;
        public float ZombieTimeEnd;
        /// <summary>
        /// Column 15. It defaults to 1.0 when the cell is blank.
        /// </summary>
        public float ZombieSpeed;
        public float ZombieCreateTime;
        public float ZombieReGenTime;
        /// <summary>
        /// Set to 1 whenever column 18 holds any text at all, and to 0 when the cell is blank. The
        /// cell's content is never read.
        /// </summary>
        public int ZombieCreateAnimation;
        /// <summary>
        /// Holds one entry for each recognised action cell in columns 5 to 14, kept in column
        /// order.
        /// </summary>
        public List<StageManager_Defence.DefenceActionSet> DefenceActionList;
    }
    /// <summary>
    /// One parsed sheet row. Defence mode sets only waveDetailInfo_Defence, while the other mode
    /// sets styleNum and waveDetailList.
    /// </summary>
    public class WaveInfo
    {
        /// <summary>
        /// Column 1 parsed as an int, or -1 when it does not parse. In that case the row reuses the
        /// block count of the last row that had one.
        /// </summary>
        public int styleNum;
        public WaveDetailInfo[] waveDetailList;

        public WaveDetailInfo_Defence waveDetailInfo_Defence;
    }
    /// <summary>
    /// Gathers every row that shares one wave number, in sheet order.
    /// </summary>
    public class WaveArrayInfo
    {
        public int num;
        public List<WaveInfo> WaveInfo;
    }
    /// <summary>
    /// One 12-column style block of a row. Because it is a struct, Read edits each element in place
    /// through waveDetailList[i] rather than through a copy.
    /// </summary>
    public struct WaveDetailInfo
    {
        public int IsDrop;                      // 아이템 드랍 여부
        public int IsStalkerSpawn;              // 숨기 타입 스폰
        public float StalkerSpawnDist;          // 숨기 타입 스폰 시 조건 거리 (몹이 해당 거리 이내에 들어오면 숨어있던 몹 소환)
        /// <summary>
        /// Up to three floats taken from parts 1 to 3 of a spawn cell that starts with a number.
        /// For zombie type 2000 to 2999, part 1 is moved into ItemHeight and index 0 is reset to 0.
        /// </summary>
        public float[] TripleDivideSpawnZoneIndex;

        public bool objectZone;                 // 오브젝트 한정 출력 구역?
        /// <summary>
        /// spawnZoneNum is split into decimal digits in Read. For example, 352 gives distance 3,
        /// range 5 and height 2.
        /// </summary>
        public int spawnZoneNum;                // 몹 스폰 구역명
        public int spawnZoneDistance;           // 몹 스폰 거리
        public int spawnZoneRange;              // 몹 스폰 좌우 범위
        public int spawnZoneHeight;             // 몹 스폰 높이
        /// <summary>
        /// Has three slots, and a slot stays -1 when its part of the cell is missing or not an
        /// integer.
        /// </summary>
        public int[] zombieType;                // 몹 종류
        public int zombieNum;                   // 몹 수

        public string MAttackProperty1;         // 몹 근접 공격시 데이터 1
        public string MAttackTrigger;           // 몹 근접 공격 이벤트 조건
        public string MAttackProperty2;         // 몹 근접 공격시 데이터 2
        public string RAttackProperty;          // 몹 포격시 데이터 1
        public string RAttackTrigger;           // 몹 포격 이벤트 조건
        public int WayPointProperty;            // 웨이브 웨이포인트 정보값
        public int Cross;                       // 웨이포인트 교차로 정보
        public bool IsSpawnTime;                // 스폰시간 인가?
        public float SpawnStartTime;            // 스폰 시작 시간
        public float SpawnEndTime;              // 스폰 끝 시간
        public int Fomation;                    // 스폰 포메이션 (발작성)

        /// <summary>
        /// These item fields come from fixed columns 26 to 30, so every block in a row gets the
        /// same values. The exceptions are ItemCreatePercent and IsItemLifeTime, which are set only
        /// for object waves.
        /// </summary>
        public bool IsItemLifeTime;
        public float ItemCreatePercent;
        public int ItemSize;
        public int ItemNum1;
        public int ItemNum2;
        public int ItemNum3;
        public int WaveType;    // 0: 웨이브 진행시 아이템 드랍, 1: 스크립트에서 아이템 드랍
        public float ItemHeight;
    }
    /// <summary>
    /// Width of one style block. Block i starts at column i*12+2 and its cells sit at these
    /// offsets: spawn +2, zombie type +3, count +4, melee attack +5 to +7, ranged attack +8 and +9,
    /// waypoint +10, cross +11, spawn time +12, formation +13. Block 0 therefore covers columns 2
    /// to 13 and block 1 covers 14 to 25.
    /// </summary>
    private const int m_StyleColumnNum = 12;
    /// <summary>
    /// Holds one slot per distinct wave number. It stays null until Read runs, and its order
    /// changes after SetRandomWaveInfo.
    /// </summary>
    private WaveArrayInfo[] m_WaveInfoList;
    /// <summary>
    /// These three values are set only by ReadConfig.
    /// </summary>
    private float m_CommonTime;
    private float m_CommonIdleTime;
    private int m_OrderRandomNum;

    /// <summary>
    /// WaveLoader is a plain class with no base type, so Unity never calls Start or Update by
    /// itself, and both are empty.
    /// </summary>
    public WaveLoader()
    {
    }

    public void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// An empty filename returns at once and leaves m_WaveInfoList as it was. Rows whose column 0
    /// is not an integer, such as headings, are skipped in both passes. A cell that float.Parse or
    /// int.Parse rejects throws an exception, which stops the read partway through.
    /// </summary>
    public void Read(string filename, bool IsDefenceMapset)
    {
        if (filename.Length <= 0)
        {
            return;
        }

        filename = pathForDocumentsFile(filename);

        // ODBC connection string for the Excel driver. Dbq is the path that pathForDocumentsFile
        // resolved.
        string strFile = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
        // The "$" suffix names a worksheet, so this reads every row of the WaveTable sheet.
        string sql = "SELECT * FROM [WaveTable$]";

        OdbcConnection conn = new OdbcConnection(strFile);
        OdbcCommand cmd = new OdbcCommand(sql, conn);

        // DataTable.Load copies all rows into memory, which lets the reader and connection be
        // closed before any parsing starts.
        DataTable data = new DataTable("YourData");
        conn.Open();
        OdbcDataReader myreader = cmd.ExecuteReader();
        data.Load(myreader);
        myreader.Close();
        conn.Close();

        // 총 웨이브 갯수 구하기
        List<int> checkWaveArray = new List<int>();
        // First pass: collect the distinct wave numbers with a linear membership check. Column 0
        // values 1, 1, 2, 1 give [1, 2], which means two slots.
        for (int row = 0; row < data.Rows.Count; row++)
        {
            int num = 0;
            if (int.TryParse(data.Rows[row][0].ToString(), out num) == true)
            {
                int j = 0;
                for (j = 0; j < checkWaveArray.Count; j++)
                {
                    if (checkWaveArray[j] == num)
                        break;
                }
                if (j == checkWaveArray.Count)
                {
                    checkWaveArray.Add(num);
                }
            }
        }
        // Carries the last explicit block count from column 1 over to later rows whose column 1 is
        // blank.
        int StyleNum = 0;

        // Slots start out null. GetWaveInfoByNum creates them on first sight, which is why this
        // allocation must follow the counting pass.
        m_WaveInfoList = new WaveArrayInfo[checkWaveArray.Count];

        if (IsDefenceMapset == true)
        {
            for (int row = 0; row < data.Rows.Count; row++)
            {
                int num = 0;
                if (int.TryParse(data.Rows[row][0].ToString(), out num) == true)
                {
                    // Returns the existing group for num or claims the next empty slot. With the
                    // array sized by the counting pass, every number found there has a slot.
                    WaveArrayInfo newWaveBasicInfo = GetWaveInfoByNum(num);
                    newWaveBasicInfo.num = num;
                    WaveInfo newWaveInfo = new WaveInfo();
                    newWaveInfo.waveDetailInfo_Defence = new WaveDetailInfo_Defence();
                    newWaveInfo.waveDetailInfo_Defence.WaveNum = data.Rows[row][0].ToString();
                    newWaveInfo.waveDetailInfo_Defence.SpawnNum = data.Rows[row][1].ToString();
                    newWaveInfo.waveDetailInfo_Defence.ZombieType = data.Rows[row][2].ToString();
                    newWaveInfo.waveDetailInfo_Defence.ZombieSize = data.Rows[row][3].ToString();

                    // A blank cell in columns 15 to 17 takes the default, while non-numeric text
                    // throws a FormatException.
                    if (data.Rows[row][15].ToString() == string.Empty)
                        newWaveInfo.waveDetailInfo_Defence.ZombieSpeed = 1.0f;
                    else
                        newWaveInfo.waveDetailInfo_Defence.ZombieSpeed = float.Parse(data.Rows[row][15].ToString());

                    if (data.Rows[row][16].ToString() == string.Empty)
                        newWaveInfo.waveDetailInfo_Defence.ZombieCreateTime = 0.0f;
                    else
                        newWaveInfo.waveDetailInfo_Defence.ZombieCreateTime = float.Parse(data.Rows[row][16].ToString());

                    if (data.Rows[row][17].ToString() == string.Empty)
                        newWaveInfo.waveDetailInfo_Defence.ZombieReGenTime = 0.0f;
                    else
                        newWaveInfo.waveDetailInfo_Defence.ZombieReGenTime = float.Parse(data.Rows[row][17].ToString());

                    // Only blank versus non-blank matters here; the cell's value is not read.
                    if (data.Rows[row][18].ToString() == string.Empty)
                        newWaveInfo.waveDetailInfo_Defence.ZombieCreateAnimation = 0;
                    else
                        newWaveInfo.waveDetailInfo_Defence.ZombieCreateAnimation = 1;

                   
                    newWaveInfo.waveDetailInfo_Defence.ZombieTimeStart = 0.0f;
                    newWaveInfo.waveDetailInfo_Defence.ZombieTimeEnd = 0.0f;

                    // Splitting on "/" needs at least two parts. Any extra parts are ignored.
                    string timeString = data.Rows[row][4].ToString();
                    if (timeString.Length > 0)
                    {
                        string[] timeData = timeString.Split(new char[] { '/' });
                        if (timeData.Length >= 2)
                        {
                            newWaveInfo.waveDetailInfo_Defence.ZombieTimeStart = float.Parse(timeData[0]);
                            newWaveInfo.waveDetailInfo_Defence.ZombieTimeEnd = float.Parse(timeData[1]);
                        }
                    }

                    newWaveInfo.waveDetailInfo_Defence.DefenceActionList = new List<StageManager_Defence.DefenceActionSet>();

                    // Columns 5 to 14 are ten action cells, each split on "/". A cell with a
                    // single part is recognised only when it equals "esc".
                    for (int i = 0; i < 10; i++)
                    {
                        int spawnNumber = 0;
                        string waveData = data.Rows[row][5 + i].ToString();
                        if (waveData.Length > 0)
                        {
                            string[] stringData = waveData.Split(new char[] { '/' });
                            if (stringData.Length >= 2)
                            {
                                // Ranged attack. Part 1 is the wall number with any "p" removed.
                                // For example, "ra1/p2/5" gives wall 2, AttackCount 5 and
                                // InfinityRAttack false. "ra1/p2", or any other part count, gives
                                // AttackCount 0 and InfinityRAttack true.
                                if (stringData[0] == "ra1")
                                {
                                    StageManager_Defence.DefenceActionSet tempSet = new StageManager_Defence.DefenceActionSet();
                                    tempSet.DefenceType = StageManager_Defence.DefenceActionType.eDefenceActionRAttack;
                                    tempSet.ActionRAttack.RAttackType = 1;
                                    string tempString = stringData[1];
                                    tempString = tempString.Replace("p", string.Empty);
                                    // targetWallNum is reused below to hold the attack count once
                                    // the wall number has been stored.
                                    int targetWallNum = int.Parse(tempString);
                                    tempSet.ActionRAttack.TargetWallNum = targetWallNum;
                                    if (stringData.Length == 3)
                                    {
                                        tempString = stringData[2];

                                        if (tempString != null)
                                            targetWallNum = int.Parse(tempString);
                                        tempSet.ActionRAttack.InfinityRAttack = false;
                                    }
                                    else
                                    {
                                        targetWallNum = 0;
                                        tempSet.ActionRAttack.InfinityRAttack = true;
                                    }

                                    tempSet.ActionRAttack.AttackCount = targetWallNum;

                                    
                                    newWaveInfo.waveDetailInfo_Defence.DefenceActionList.Add(tempSet);
                                }
                                else if (stringData[0] == "ma")
                                {
                                    StageManager_Defence.DefenceActionSet tempSet = new StageManager_Defence.DefenceActionSet();
                                    tempSet.DefenceType = StageManager_Defence.DefenceActionType.eDefenceActionMAttack;
                                    string tempString = stringData[1];
                                    tempString = tempString.Replace("p", string.Empty);
                                    int targetWallNum = int.Parse(tempString);
                                    tempSet.ActionMAttack.TargetWallNum = targetWallNum;                                    
                                    newWaveInfo.waveDetailInfo_Defence.DefenceActionList.Add(tempSet);
                                }
                                else if (stringData[0] == "sz")
                                {
                                    StageManager_Defence.DefenceActionSet tempSet = new StageManager_Defence.DefenceActionSet();
                                    tempSet.DefenceType = StageManager_Defence.DefenceActionType.eDefenceActionSearch;
                                    string findRange = stringData[1];
                                    float realRange = float.Parse(findRange);
                                    tempSet.ActionSearch.Range = realRange;
                                    findRange = stringData[2];
                                    int moveteType = int.Parse(findRange);
                                    tempSet.ActionSearch.ZombiePattenType = moveteType;
                                    findRange = stringData[3];
                                    moveteType = int.Parse(findRange);
                                    tempSet.ActionSearch.SearchPattenType = moveteType;

                                    if (stringData.Length == 5)
                                    {
                                        findRange = stringData[4];
                                        moveteType = int.Parse(findRange);
                                        tempSet.ActionSearch.TargetSurvivorSpawnNum = moveteType;
                                    }
                                    else
                                    {
                                        tempSet.ActionSearch.TargetSurvivorSpawnNum = -1;
                                    }
                                    

                                    newWaveInfo.waveDetailInfo_Defence.DefenceActionList.Add(tempSet);
                                }
                                else if (int.TryParse(stringData[0], out spawnNumber))
                                {
                                    StageManager_Defence.DefenceActionSet tempSet = new StageManager_Defence.DefenceActionSet();
                                    tempSet.DefenceType = StageManager_Defence.DefenceActionType.eDefenceActionMove;
                                    tempSet.ActionMove.SpawnNum = spawnNumber;

                                    newWaveInfo.waveDetailInfo_Defence.DefenceActionList.Add(tempSet);
                                }
                            }
                            else if (waveData == "esc")
                            {
                                StageManager_Defence.DefenceActionSet tempSet = new StageManager_Defence.DefenceActionSet();
                                tempSet.DefenceType = StageManager_Defence.DefenceActionType.eDefenceActionEsc;
                                newWaveInfo.waveDetailInfo_Defence.DefenceActionList.Add(tempSet);
                            }
                        }
                    }

                    // Rows are appended to their wave group in sheet order.
                    newWaveBasicInfo.WaveInfo.Add(newWaveInfo);
                }
            }
        }
        else
        {


            for (int row = 0; row < data.Rows.Count; row++)
            {
                int num = 0;
                if (int.TryParse(data.Rows[row][0].ToString(), out num) == true)
                {
                    WaveArrayInfo newWaveBasicInfo = GetWaveInfoByNum(num);
                    newWaveBasicInfo.num = num;
                    WaveInfo newWaveInfo = new WaveInfo();

                    // The -1 marks a blank or non-numeric column 1. The num variable is reused for
                    // this parse because the wave number has already been stored.
                    newWaveInfo.styleNum = -1;

                    if (int.TryParse(data.Rows[row][1].ToString(), out num) == true)
                    {
                        newWaveInfo.styleNum = num;
                        StyleNum = num;
                    }
                    // When column 1 is blank the row takes the carried StyleNum. Style values "2",
                    // "", "3" give 2, 2 and 3 blocks. A blank on the very first row gives 0
                    // blocks.
                    int styleCount = newWaveInfo.styleNum;

                    if (newWaveInfo.styleNum == -1)
                        styleCount = StyleNum;

                    newWaveInfo.waveDetailList = new WaveDetailInfo[styleCount];
                    for (int i = 0; i < styleCount; i++)
                    {
                        // 아이템 드랍
                        newWaveInfo.waveDetailList[i].IsDrop = 0;

                        int tempSpawn = 0;

                        // The spawn cell takes one of these forms: "o/N" is an object zone, "os/N"
                        // is an object zone with a drop, "v/N[/dist]" is a hidden stalker spawn,
                        // "N/a/b/c" is a numeric zone with split indices, and a plain "N" is a
                        // zone alone. An empty cell leaves tempSpawn at 0, and
                        // TripleDivideSpawnZoneIndex is not allocated.
                        string sp = data.Rows[row][i * m_StyleColumnNum + 2].ToString();
                        if (sp.Length > 0)
                        {
                            string[] spawnData = sp.Split(new char[] { '/' });
                            if (spawnData.Length > 0)
                            {
                                // These defaults are written before the branch so that each form
                                // starts from zero values.
                                newWaveInfo.waveDetailList[i].IsStalkerSpawn = 0;
                                newWaveInfo.waveDetailList[i].StalkerSpawnDist = 0.0f;
                                newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex = new float[3];
                                newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[0] = 0.0f;
                                newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[1] = 0.0f;
                                newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[2] = 0.0f;
                                newWaveInfo.waveDetailList[i].ItemHeight = 0.0f;


                                // The letter prefixes are matched in both cases by listing each
                                // variant.
                                if (spawnData[0] == "o" || spawnData[0] == "O")
                                {
                                    tempSpawn = int.Parse(spawnData[1].ToString());
                                    newWaveInfo.waveDetailList[i].objectZone = true;
                                }
                                else if (spawnData[0] == "os" || spawnData[0] == "OS" || spawnData[0] == "oS" || spawnData[0] == "Os")
                                {
                                    tempSpawn = int.Parse(spawnData[1].ToString());
                                    newWaveInfo.waveDetailList[i].IsDrop = 1;
                                    newWaveInfo.waveDetailList[i].objectZone = true;
                                }
                                else if (spawnData[0] == "v" || spawnData[0] == "V")
                                {
                                    tempSpawn = int.Parse(spawnData[1].ToString());
                                    // A third part gives the distance that triggers the hidden
                                    // spawn. Without it the distance stays 0.
                                    newWaveInfo.waveDetailList[i].IsStalkerSpawn = 1;
                                    if (spawnData.Length == 3)
                                    {
                                        newWaveInfo.waveDetailList[i].StalkerSpawnDist = float.Parse(spawnData[2].ToString());
                                    }
                                }
                                else if (spawnData.Length >= 2)
                                {
                                    tempSpawn = int.Parse(spawnData[0].ToString());
                                    newWaveInfo.waveDetailList[i].objectZone = false;

                                    if(spawnData.Length >= 2)
                                    {
                                        string triple1 = spawnData[1].ToString();
                                        if (triple1 != string.Empty)
                                                newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[0] = float.Parse(triple1);
                                    }

                                    if (spawnData.Length >= 3)
                                    {
                                        string triple2 = spawnData[2].ToString();
                                        if (triple2 != string.Empty)
                                            newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[1] = float.Parse(triple2);
                                    }

                                    if (spawnData.Length >= 4)
                                    {
                                        string triple3 = spawnData[3].ToString();
                                        if (triple3 != string.Empty)
                                            newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[2] = float.Parse(triple3);
                                    }
                                }
                                else
                                {
                                    tempSpawn = int.Parse(spawnData[0].ToString());
                                    newWaveInfo.waveDetailList[i].objectZone = false;
                                }
                            }
                        }
                        // The digits of the zone code decide the spawn geometry. A code of 352
                        // gives distance 352/100=3, range (352/10)%10=5 and height 352%10=2.
                        newWaveInfo.waveDetailList[i].spawnZoneNum = tempSpawn;
                        newWaveInfo.waveDetailList[i].spawnZoneDistance = tempSpawn / 100;
                        newWaveInfo.waveDetailList[i].spawnZoneRange = (tempSpawn / 10) % 10;
                        newWaveInfo.waveDetailList[i].spawnZoneHeight = (tempSpawn) % 10;


                        // A block counts as an object wave when its first zombie type is between
                        // 2000 and 2999. That flag changes how later columns are read.
                        bool objectWave = false;
                        string zt = data.Rows[row][i * m_StyleColumnNum + 3].ToString();
                        if (zt.Length > 0)
                        {
                            string[] zombieTypeData = zt.Split(new char[] { '/' });
                            // The type array is allocated only when the cell has text. A cell with
                            // more than three parts indexes past the array and throws.
                            newWaveInfo.waveDetailList[i].zombieType = new int[3];

                            newWaveInfo.waveDetailList[i].zombieType[0] = -1;
                            newWaveInfo.waveDetailList[i].zombieType[1] = -1;
                            newWaveInfo.waveDetailList[i].zombieType[2] = -1;

                            if (zombieTypeData.Length > 0)
                            {
                                for (int j = 0; j < zombieTypeData.Length; j++)
                                {
                                    if (int.TryParse(zombieTypeData[j].ToString(), out num) == true)
                                    {
                                        newWaveInfo.waveDetailList[i].zombieType[j] = num;
                                    }
                                }
                            }

                            if (newWaveInfo.waveDetailList[i].zombieType[0] >= 2000 && newWaveInfo.waveDetailList[i].zombieType[0] < 3000)
                            {
                                objectWave = true;
                            }
                        }

                        // The null check covers a blank type cell. The division by 1000 equals 2
                        // exactly for types 2000 to 2999, and that range moves the first split
                        // index into ItemHeight.
                        if (newWaveInfo.waveDetailList[i].zombieType != null && newWaveInfo.waveDetailList[i].zombieType[0] / 1000 == 2)
                        {
                            newWaveInfo.waveDetailList[i].ItemHeight = newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[0];
                            newWaveInfo.waveDetailList[i].TripleDivideSpawnZoneIndex[0] = 0.0f;
                        }

                        // 좀비 수
                        newWaveInfo.waveDetailList[i].zombieNum = int.Parse(data.Rows[row][i * m_StyleColumnNum + 4].ToString());
                        // 아이템 크기
                        newWaveInfo.waveDetailList[i].ItemSize = 0;
                        // Columns 26 to 30 are fixed and do not shift with i, so every block in
                        // the row reads the same item cells.
                        if (int.TryParse(data.Rows[row][26].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].ItemSize = num;
                        }

                        // 아이템 1등급 퍼센트
                        newWaveInfo.waveDetailList[i].ItemNum1 = 0;
                        if (int.TryParse(data.Rows[row][27].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].ItemNum1 = num;
                        }

                        // 아이템 2등급 퍼센트
                        newWaveInfo.waveDetailList[i].ItemNum2 = 0;
                        if (int.TryParse(data.Rows[row][28].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].ItemNum2 = num;
                        }

                        // 아이템 3등급 퍼센트
                        newWaveInfo.waveDetailList[i].ItemNum3 = 0;
                        if (int.TryParse(data.Rows[row][29].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].ItemNum3 = num;
                        }

                        // 웨이브 종류
                        newWaveInfo.waveDetailList[i].WaveType = 0;
                        if (int.TryParse(data.Rows[row][30].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].WaveType = num;
                        }
                        
                        // The melee and ranged attack cells are stored as raw strings for other
                        // code to interpret.
                        newWaveInfo.waveDetailList[i].MAttackProperty1 = data.Rows[row][i * m_StyleColumnNum + 5].ToString();
                        newWaveInfo.waveDetailList[i].MAttackTrigger = data.Rows[row][i * m_StyleColumnNum + 6].ToString();
                        newWaveInfo.waveDetailList[i].MAttackProperty2 = data.Rows[row][i * m_StyleColumnNum + 7].ToString();

                        newWaveInfo.waveDetailList[i].RAttackProperty = data.Rows[row][i * m_StyleColumnNum + 8].ToString();
                        newWaveInfo.waveDetailList[i].RAttackTrigger = data.Rows[row][i * m_StyleColumnNum + 9].ToString();

                        // For object waves, the ranged-trigger cell at offset +9 is read as an
                        // item creation percent instead, defaulting to 100 when it is not a
                        // number. The trigger string is then cleared.
                        if (objectWave == true)
                        {
                            newWaveInfo.waveDetailList[i].objectZone = true;
                            newWaveInfo.waveDetailList[i].IsItemLifeTime = false;

                            float tempFloat = 0.0f;
                            newWaveInfo.waveDetailList[i].ItemCreatePercent = tempFloat;
                            if (float.TryParse(data.Rows[row][i * m_StyleColumnNum + 9].ToString(), out tempFloat) == true)
                            {
                                newWaveInfo.waveDetailList[i].ItemCreatePercent = tempFloat;
                            }
                            else
                            {
                                newWaveInfo.waveDetailList[i].ItemCreatePercent = 100;
                            }


                            newWaveInfo.waveDetailList[i].IsSpawnTime = false;
                            newWaveInfo.waveDetailList[i].RAttackTrigger = string.Empty;
                        }

                        // Defaults to -1 when the waypoint cell is blank or non-numeric.
                        newWaveInfo.waveDetailList[i].WayPointProperty = -1;
                        if (int.TryParse(data.Rows[row][i * m_StyleColumnNum + 10].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].WayPointProperty = num;
                        }

                        // Defaults to 0 when the cell does not parse.
                        newWaveInfo.waveDetailList[i].Cross = 0;
                        if (int.TryParse(data.Rows[row][i * m_StyleColumnNum + 11].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].Cross = num;
                        }

                        // The spawn-time cell is written as "start/end". For example, "5/20" gives
                        // IsSpawnTime true with times 5 and 20, while "5" gives 5 and -1. A part
                        // that does not parse stays -1. A blank cell leaves IsSpawnTime at its
                        // existing value, which is false.
                        string st = data.Rows[row][i * m_StyleColumnNum + m_StyleColumnNum].ToString();
                        if (st.Length > 0)
                        {
                            string[] timeData = st.Split(new char[] { '/' });

                            newWaveInfo.waveDetailList[i].IsSpawnTime = false;
                            if (timeData.Length > 0)
                            {
                                newWaveInfo.waveDetailList[i].IsSpawnTime = true;
                                newWaveInfo.waveDetailList[i].SpawnStartTime = -1.0f;
                                newWaveInfo.waveDetailList[i].SpawnEndTime = -1.0f;

                                float tempFloat = 0.0f;
                                if (float.TryParse(timeData[0].ToString(), out tempFloat) == true)
                                {
                                    newWaveInfo.waveDetailList[i].SpawnStartTime = tempFloat;
                                }
                                if (timeData.Length > 1 && float.TryParse(timeData[1].ToString(), out tempFloat) == true)
                                {
                                    newWaveInfo.waveDetailList[i].SpawnEndTime = tempFloat;
                                }

                                // An object wave with a spawn time gets a limited item lifetime.
                                if (objectWave == true)
                                {
                                    newWaveInfo.waveDetailList[i].IsItemLifeTime = true;
                                }
                            }
                        }

                        // Defaults to -1 when the formation cell is blank or non-numeric.
                        newWaveInfo.waveDetailList[i].Fomation = -1;
                        if (int.TryParse(data.Rows[row][i * m_StyleColumnNum + 13].ToString(), out num) == true)
                        {
                            newWaveInfo.waveDetailList[i].Fomation = num;
                        }
                    }

                    newWaveBasicInfo.WaveInfo.Add(newWaveInfo);
                }
            }
        }
    }

    /// <summary>
    /// Reads the Variable sheet and takes column 1 of its first three rows as the common wave time,
    /// the idle time between waves and the shuffle group size. It needs at least three rows, and a
    /// value that does not parse throws.
    /// </summary>
    public void ReadConfig(string filename)
    {
        if (filename.Length <= 0)
        {
            return;
        }

        filename = pathForDocumentsFile(filename);

        string strFile = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filename + ";";
        string sql = "SELECT * FROM [Variable$]";

        OdbcConnection conn = new OdbcConnection(strFile);
        OdbcCommand cmd = new OdbcCommand(sql, conn);

        DataTable data = new DataTable("YourData");
        conn.Open();
        OdbcDataReader myreader = cmd.ExecuteReader();
        data.Load(myreader);
        myreader.Close();
        conn.Close();

        m_CommonTime = float.Parse(data.Rows[0][1].ToString());
        m_CommonIdleTime = float.Parse(data.Rows[1][1].ToString());
        m_OrderRandomNum = int.Parse(data.Rows[2][1].ToString());
    }

    public void SetRandomWaveInfo()
    {
        // 15-20 웨이브 순서 되면 안되니까
        int MaxGroup = m_WaveInfoList.Length / m_OrderRandomNum;
        // Shuffles only inside consecutive groups of m_OrderRandomNum slots, so no wave leaves its
        // group. Each position in turn is swapped with a random position from the same group;
        // Random.Range with ints excludes the upper bound. With 7 waves and a size of 3, the
        // groups are 0 to 2 and 3 to 5. A size of 0 throws a DivideByZeroException.
        for (int i = 0; i < MaxGroup; i++)
        {
            for (int j = i * m_OrderRandomNum; j < (i + 1) * m_OrderRandomNum; j++)
            {
                int randIndex = UnityEngine.Random.Range(i * m_OrderRandomNum, (i + 1) * m_OrderRandomNum);
                WaveArrayInfo newInfo = m_WaveInfoList[j];
                m_WaveInfoList[j] = m_WaveInfoList[randIndex];
                m_WaveInfoList[randIndex] = newInfo;
            }
        }

        // The leftover slots that do not fill a whole group are shuffled among themselves. With 7
        // waves and a size of 3, that is slot 6 alone.
        for (int i = MaxGroup * m_OrderRandomNum; i < m_WaveInfoList.Length; i++)
        {
            int randIndex = UnityEngine.Random.Range(MaxGroup * m_OrderRandomNum, m_WaveInfoList.Length);
            WaveArrayInfo newInfo = m_WaveInfoList[i];
            m_WaveInfoList[i] = m_WaveInfoList[randIndex];
            m_WaveInfoList[randIndex] = newInfo;
        }
    }

    /// <summary>
    /// Returns null when Index is out of range. It still needs Read to have run, because
    /// m_WaveInfoList.Length is read first.
    /// </summary>
    public WaveArrayInfo GetWaveInfo(int Index)
    {
        if (Index < 0 || Index >= m_WaveInfoList.Length)
        {
            return null;
        }
        return m_WaveInfoList[Index];
    }

    /// <summary>
    /// Returns 0 before Read has allocated the list.
    /// </summary>
    public int GetWaveSize()
    {
        if (m_WaveInfoList != null)
        {
            return m_WaveInfoList.Length;
        }
        return 0;
    }

    /// <summary>
    /// On iOS the base path comes from the Game2 component on the "Game" object, and a leading "/"
    /// is added when missing. On Android and other platforms the filename is appended as given, so
    /// callers supply the separator there. For example, "/Wave.xls" becomes dataPath + "/Wave.xls".
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            if (filename.Substring(0, 1) != "/".ToString())
                filename = "/".ToString() + filename;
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
            string dir = path + filename;
            return dir;
        }
    }

    /// <summary>
    /// n waves take n common times plus n-1 idle gaps between them. For example, 5 waves with times
    /// of 60 and 10 give 5*60 + 4*10 = 340. With zero waves the gap count is clamped and the result
    /// is 0.
    /// </summary>
    public float GetTotalWaveTime()
    {
        int multiValue = GetWaveSize();
        int waveIdleCount = GetWaveSize() - 1;
        if (waveIdleCount < 0)
            waveIdleCount = 0;

        return multiValue * m_CommonTime + waveIdleCount * m_CommonIdleTime;
    }

    public float GetCommonTime()
    {
        return m_CommonTime;
    }

    public float GetCommonIdleTime()
    {
        return m_CommonIdleTime;
    }

    public int GetOrderRandomNum()
    {
        return m_OrderRandomNum;
    }

    /// <summary>
    /// The first scan looks for an existing group with this number. Otherwise the first null slot
    /// gets a new group with an empty list and num 0, and Read assigns num right after, which later
    /// lookups depend on. Returns null once every slot is taken by another number.
    /// </summary>
    private WaveArrayInfo GetWaveInfoByNum(int num)
    {        
        for (int i = 0; i < m_WaveInfoList.Length; i++)
        {
            if (m_WaveInfoList[i] != null)
            {
                if (m_WaveInfoList[i].num == num)
                {
                    return m_WaveInfoList[i];
                }
            }
        }

        for (int i = 0; i < m_WaveInfoList.Length; i++)
        {
            if (m_WaveInfoList[i] == null)
            {
                m_WaveInfoList[i] = new WaveArrayInfo();
                m_WaveInfoList[i].WaveInfo = new List<WaveInfo>();
                return m_WaveInfoList[i];
            }
        }
        return null;
    }

    public void Test(string filename)
    {
    }
}
