/*
 * Lays copies of the test map chunk ahead of the player, destroys chunks the player has left
 * behind, and loads a list of mapsets into them as waves of zombies, items and formations.
 * InitStage starts a per-frame coroutine that adds chunks, removes passed ones and, through
 * CheckLastLap, loads the next mapset once the player passes the run-end distance set by the last
 * processed wave. Loading a mapset rolls each wave's entries and places them with a forward
 * zone-counting search over the chunk list. It then groups the spawned zombies into shared
 * formations. All zone searches reuse m_TempList and read m_MadeStageObjectList; with no chunks
 * made, they return null and nothing spawns.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class StageManager_TestMode1 : BaseBehaviour
{
    //-------------------------------------------------------------------------
    // Public Variables (Static)
    //-------------------------------------------------------------------------

    //-------------------------------------------------------------------------
    // Serializable Variables (Inspector)
    //-------------------------------------------------------------------------

    //-------------------------------------------------------------------------
    // Public Variables
    //-------------------------------------------------------------------------
    public GameObject[] m_MapsetObjectList;

    //-------------------------------------------------------------------------
    // Private Variables
    //-------------------------------------------------------------------------
    private List<GameObject> m_MadeStageObjectList;
    /// <summary>
    /// Holds the entries rolled for the wave being processed. It is cleared for each non-empty wave
    /// in ImmediatelyStartTargetMapSet and renumbered by SortZombieFomation.
    /// </summary>
    private List<MapSet.WaveDetailInfo> m_TempWaveInfoList = new List<MapSet.WaveDetailInfo>();
    /// <summary>
    /// Holds the zombies spawned for the current wave. It is cleared at the start of each
    /// ProcessCreate_BerserkerZombieAndItem call and read by ProcessFomation.
    /// </summary>
    private List<Zombie> m_TempZombieSpawnList = new List<Zombie>();
    private List<GameObject> m_MapSetRunList = new List<GameObject>();
    /// <summary>
    /// Starts at 0, so the first frame with the player beyond z = 0 makes CheckLastLap load the
    /// first mapset. Afterwards it is set to 10 beyond the estimated distance of the last processed
    /// wave.
    /// </summary>
    private float m_TargetMapSetRunEndDistance = 0.0f;
    /// <summary>
    /// Seconds since Awake, accumulated in Update and returned by GetCurrentTime.
    /// </summary>
    private float m_ElapsedTime = 0.0f;
    /// <summary>
    /// Fetched from this GameObject the first time a loaded mapset finds a chunk. It is null until
    /// then, which MoveMoveZone checks.
    /// </summary>
    private MoveZoneList m_MoveZoneList = null;
    /// <summary>
    /// Reused by every zone search and cleared at its start. Only its count is used, to number the
    /// qualifying zones in order.
    /// </summary>
    private List<Zone> m_TempList = new List<Zone>();
    private List<int> m_TempListInt = new List<int>();
    /// <summary>
    /// MoveMoveZone forwards movement only while the player is at or beyond this z. Nothing here
    /// changes it from 0.
    /// </summary>
    private float m_MoveZoneStartDistance = 0;
    /// <summary>
    /// Starts at -1 so the first increment in CheckLastLap selects entry 0 of m_MapsetObjectList.
    /// </summary>
    private int m_CurrentStageListIndex = -1;

    //-------------------------------------------------------------------------
    /// Awake
    //-------------------------------------------------------------------------
    void Awake()
    {
        // The chunk list is created here, not at its declaration, so CreateStage and every search
        // depend on Awake having run first.
        this.m_MadeStageObjectList = new List<GameObject>();
        this.m_ElapsedTime = 0.0f;

        base.Awake();
    }

    //-------------------------------------------------------------------------
    // Start
    //-------------------------------------------------------------------------
    void Start()
    {
    }

    //-------------------------------------------------------------------------
    // Update
    //-------------------------------------------------------------------------
    void Update()
    {
        // Counts from Awake, including the time before InitStage is called.
        m_ElapsedTime += Time.deltaTime;
    }

    /// public
    //-------------------------------------------------------------------------
    // StageManager 초기화
    // 		- GameScene에서 PC 생성을 요청하기 전에 실행해준다.
    //-------------------------------------------------------------------------
    public void InitStage()
    {
        // The coroutine loops for the life of this component; nothing in this class stops it.
        StartCoroutine("CreateStageObjects");
    }

    IEnumerator CreateStageObjects()
    {
        while (true)
        {
            // Frames are skipped until ObjectManagerScript exists, because chunk allocation and
            // every player lookup go through it.
            if (ObjectManagerScript != null)
            {
                // 초기 청크를 넉넉하게 만들어놓는다.
                if (GetMadeStageObjectListSize() < 6)
                {
                    CreateStage();
                    CreateStage();
                    CreateStage();
                    CreateStage();
                    CreateStage();
                    CreateStage();
                }
                // Removal then checks only the front chunk, so at most one chunk is removed per
                // frame.
                CheckRemoveStageObject();
                CheckLastLap();
            }

            yield return null;
        }
    }

    public float GetCurrentPCSpeed()
    {
        // A fixed speed used to estimate where and when each wave happens. It does not read the
        // player's real speed.
        return 12.0f;
    }

    /// 다음 청크를 만들어 리스트에 추가해준다.
    protected void CreateStage()
    {
        // 기본 청크 하나
        GameObject NewMapObject = ObjectManagerScript.AllocStage((int)CommonDefine.MapIndex.TEST_MAP);

        // Positions hold chunk centres. The first chunk is centred at half its length so its back
        // edge sits at z = 0.
        if (m_MadeStageObjectList.Count == 0)
        {
            SetPos(NewMapObject, NewMapObject.GetComponent<Map>().m_Length * 0.5f);
        }
        else
        {
            GameObject LastChunkOfList = m_MadeStageObjectList[m_MadeStageObjectList.Count - 1];
            // Each new chunk butts against the previous one. With lengths 40 then 60, the first
            // centre is 20 and the next is 20 + 20 + 30 = 70, spanning 40 to 100.
            float Z = LastChunkOfList.transform.position.z + LastChunkOfList.GetComponent<Map>().m_Length * (float)0.5f
                + NewMapObject.GetComponent<Map>().m_Length * (float)0.5f;
            SetPos(NewMapObject, Z);
        }
        // The chunk is activated only after it has been moved into place.
        NewMapObject.SetActive(true);
        m_MadeStageObjectList.Add(NewMapObject);
    }

    private void SetPos(GameObject obj, float Z)
    {
        // Only z is replaced; x and y keep the values the allocated object already had.
        Vector3 pos = obj.transform.position;
        pos.z = Z;
        obj.transform.position = pos;
    }

    protected int GetMadeStageObjectListSize()
    {
        return m_MadeStageObjectList.Count;
    }

    protected void CheckRemoveStageObject()
    {
        if (m_MadeStageObjectList.Count == 0)
        {
            return;
        }
        // Only the front entry is examined, which relies on CreateStage appending chunks in
        // increasing z order.
        GameObject FirstStage = m_MadeStageObjectList[0];
        float FirstStagePositionZ = FirstStage.transform.position.z;
        float FirstStageLength = FirstStage.GetComponent<Map>().m_Length;

        // position.z is the centre, so adding the full length reaches half a length past the far
        // edge. A chunk centred at 20 with length 40 is removed once the player passes z = 60.
        if (FirstStagePositionZ + FirstStageLength < ObjectManagerScript.Player.transform.position.z)
        {
            // Unity's Destroy takes effect later in the frame. The list entry is removed at once,
            // so later searches no longer see the chunk.
            Destroy(FirstStage);
            m_MadeStageObjectList.RemoveAt(0);
        }
    }

    public void ImmediatelyStartTargetMapSet(GameObject TargetMapSetObj)
    {
        MapSet mapset = TargetMapSetObj.GetComponent<MapSet>();
        // The wave table is loaded before GetMaxWaveNum and GetWaveInfo read it.
        mapset.LoadWaveTable(ObjectManagerScript);

        int MaxWave = mapset.GetMaxWaveNum();
        // The bound is inclusive, so waves 0 through MaxWave are all visited.
        for (int WaveCount = 0; WaveCount <= MaxWave; WaveCount++)
        {
            MapSet.WaveArrayInfo WaveInfo = TargetMapSetObj.GetComponent<MapSet>().GetWaveInfo(WaveCount);

            // Null or empty waves never reach ProcessCreate_BerserkerZombieAndItem, so they do not
            // move the run-end distance.
            if (WaveInfo != null && WaveInfo.WaveInfo.Count > 0)
            {
                m_TempWaveInfoList.Clear();

                // The drawn index persists across the entries of one wave and restarts at 0 for
                // the next wave.
                int raffletype = 0;
                for (int WavInfoIndex = 0; WavInfoIndex < WaveInfo.WaveInfo.Count; WavInfoIndex++)
                {
                    int Index = 0;
                    if (WaveInfo.WaveInfo[WavInfoIndex].styleNum > 0)
                    {
                        //랜덤,추첨
                        raffletype = UnityEngine.Random.Range(0, WaveInfo.WaveInfo[WavInfoIndex].waveDetailList.Length);
                        // Random.Range on ints excludes the upper bound, so the draw is
                        // 0..Length-1. An entry with styleNum 0 reuses the last draw in this wave.
                        // If entry A (styleNum 2) draws 2, a following entry B with styleNum 0
                        // also takes index 2. Entries before any draw take index 0.
                        Index = raffletype;
                    }
                    else
                    {
                        Index = raffletype;
                    }
                    MapSet.WaveDetailInfo TempWaveInfo = WaveInfo.WaveInfo[WavInfoIndex].waveDetailList[Index];
                    // Reset runs on the chosen detail object each time it is picked, before this
                    // wave reads it and SortZombieFomation renumbers its formation fields.
                    TempWaveInfo.Reset();

                    // Only the normal-level zombie type decides which branch the entry takes.
                    int ZombieType = TempWaveInfo.zombieType[(int)CommonDefine.ZombieLevel.LEVEL_NORMAL];

                    //--주의-----------------------------------
                    // 적 좀비 생성하기
                    //-----------------------------------
                    if (ZombieType >= 1000 && ZombieType < 2000)
                    {
                        continue;
                    }
                    //--주의-----------------------------------
                    // 오브젝트 생성은 여기서 하지 않는다. 적군들(해치, 생존자, 차량 등등) 처럼 때를 보고 생성해야하는데,
                    // 여기서 한꺼번에 생성할 경우 문제 발생, ProcessCreateObject  함수로 이양함 2012.01.09
                    //-----------------------------------
                    else if (ZombieType >= 2000 && ZombieType < 3000)
                    {
                        // The roll is an integer from 0 to 99. An ItemCreatePercent of 30 passes
                        // for 30 of the 100 values, 100 or more always passes, and 0 or less never
                        // does.
                        int Random = UnityEngine.Random.Range(0, 100);
                        if (Random < TempWaveInfo.ItemCreatePercent)
                        {
                            m_TempWaveInfoList.Add(TempWaveInfo);
                        }
                    }
                    else if (ZombieType >= 0)
                    {
                        m_TempWaveInfoList.Add(TempWaveInfo);
                    }                      
                }

                // Runs once per non-empty wave, even if every entry was dropped. It then only
                // updates the run-end distance.
                ProcessCreate_BerserkerZombieAndItem(WaveCount);
            }
        }

        int iZoneIndex = 0;
        // Distance 0 selects the first qualifying zone ahead of the player's current z.
        GameObject FristMapsetObj = FindStage(0, out iZoneIndex);

        if (m_MoveZoneList == null)
        {
            m_MoveZoneList = gameObject.GetComponent<MoveZoneList>();
        }
        // If no chunk holds a qualifying zone, the move zones are left uninitialised.
        if (FristMapsetObj != null)
        {
            // The centre-lane zone Z is read only once a chunk is found.
            Zone centerZone = FristMapsetObj.GetComponent<Map>().GetCenterSpawnZone((int)CommonDefine.Direction.CENTER);
            // The range below runs from the back edge of the left-lane zone to the front edge of
            // the centre-lane zone (position minus or plus half its height).
            float RunChunkZ = centerZone.GetPosition().z;
            Zone LeftZone = FristMapsetObj.GetComponent<Map>().GetCenterSpawnZone((int)CommonDefine.Direction.LEFT);



            m_MoveZoneList.InitMoveZone(
                LeftZone.GetPosition().z - LeftZone.m_height * 0.5f,
                centerZone.GetPosition().z + centerZone.m_height * 0.5f,
                3.5f,
                -3.5f);
        }
    }

    private void ProcessCreate_BerserkerZombieAndItem(int WaveNum)
    {
        // Formation numbers must be written onto the entries before they are copied onto each
        // spawned zombie in the loop below.
        SortZombieFomation();
        m_TempZombieSpawnList.Clear();

        // Reset on each call, so one survivor per wave can be marked as the first with no friend.
        bool IsFirstNoFriendSurvivor = true;

        float AssumeTime = 1.4000001f; // 시간은 넉넉잡아야함
                              
        // Each wave is assumed to start 12 × 1.4 = 16.8 units further on. With the player at z =
        // 100 and wave 3, this gives 100 + 50.4 = 150.4.
        float AverageWaveDistance = ObjectManagerScript.Player.transform.position.z + GetCurrentPCSpeed() * AssumeTime * WaveNum; // 10m 전진을 하나의 웨이브로 정함
        // Overwritten for every processed wave. After a mapset loads, it holds the last non-empty
        // wave's value plus 10, e.g. 160.4 for the example above.
        m_TargetMapSetRunEndDistance = AverageWaveDistance + 10.0f;

        // 시뮬레이션 시점을 보정(시작부터 캐릭 이동 시간까지)
        float SimulateTimeByMoveFomation = ObjectManagerScript.Player.transform.position.z / GetCurrentPCSpeed();
        if (SimulateTimeByMoveFomation < 0)
        {
            SimulateTimeByMoveFomation = 0.0f;
        }

        float SimulateTime = SimulateTimeByMoveFomation + (AssumeTime * WaveNum);

        for (int WaveInfoIndex = 0; WaveInfoIndex < m_TempWaveInfoList.Count; WaveInfoIndex++)
        {
            int spawnZone = m_TempWaveInfoList[WaveInfoIndex].spawnZoneDistance;
            int zombieNum = m_TempWaveInfoList[WaveInfoIndex].zombieNum;
            int zoneIndex = 0;
            // The estimated distance is truncated to an int before the search, so 150.4 becomes
            // 150.
            GameObject obj = FindStageTargetMapset(spawnZone, out zoneIndex, (int)AverageWaveDistance);
            // An entry whose zone is not found among the current chunks spawns nothing.
            if (obj)
            {
                // Every field is assigned because C# requires a local struct to be fully assigned
                // before it is passed.
                StageManager.WaveSurvivorData Survivor;
                Survivor.MapSetIndex = -1;
                Survivor.WaveNum = -1;
                Survivor.SurvivorIndex = -1;
                Survivor.Distance = -1.0f;
                Survivor.SurvivorSN = -1;
                Survivor.KakaoID = string.Empty;
                // The entry number is passed 1-based (WaveInfoIndex + 1), along with the lane
                // index returned by the search.
                List<Zombie> zombieSpawnList = obj.GetComponent<Map>().SetZombieRespawnInfo(
                    (int)CommonDefine.MapsetType.NORMAL,
                    WaveNum,
                    WaveInfoIndex + 1,
                    zoneIndex,
                    SimulateTime,
                    AssumeTime,
                    m_TempWaveInfoList[WaveInfoIndex],
                    AverageWaveDistance,
                    Survivor, 0);

                for (int i = 0; i < zombieSpawnList.Count; ++i)
                {
                    // Only the first survivor flagged as having no friend in this wave is marked.
                    // The flag is cleared after the first match.
                    if (zombieSpawnList[i].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor && IsFirstNoFriendSurvivor)
                    {
                        if (zombieSpawnList[i].gameObject.GetComponent<Survivor>())
                        {
                            if (zombieSpawnList[i].gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor())
                            {
                                IsFirstNoFriendSurvivor = false;
                                zombieSpawnList[i].gameObject.GetComponent<Survivor>().SetFirst_NoFriend(true);
                            }
                        }
                    }
                    // Formation numbers chosen by SortZombieFomation are copied onto every zombie
                    // spawned from this entry. ProcessFomation later matches zombies on them.
                    zombieSpawnList[i].m_MAttackFomationIndex1 = m_TempWaveInfoList[WaveInfoIndex].MAttackFomation1;
                    zombieSpawnList[i].m_MAttackFomationIndex2 = m_TempWaveInfoList[WaveInfoIndex].MAttackFomation2;
                    zombieSpawnList[i].m_MAttackFomationCross = m_TempWaveInfoList[WaveInfoIndex].MAttackFomationCross1;
                    zombieSpawnList[i].m_MAttackFomationCross1 = m_TempWaveInfoList[WaveInfoIndex].MAttackFomationCross1;
                    zombieSpawnList[i].m_MAttackFomationCross2 = m_TempWaveInfoList[WaveInfoIndex].MAttackFomationCross2;
                    zombieSpawnList[i].m_RAttackFomationIndex = m_TempWaveInfoList[WaveInfoIndex].RAttackFomation;
                    zombieSpawnList[i].m_RAttackFomationCross = m_TempWaveInfoList[WaveInfoIndex].RAttackFomationCross;
                    zombieSpawnList[i].SetMAttackTriggerInfo(m_TempWaveInfoList[WaveInfoIndex].strMAttackTrigger);
                    zombieSpawnList[i].SetRAttackTriggerInfo(m_TempWaveInfoList[WaveInfoIndex].strRAttackTrigger);
                    zombieSpawnList[i].SetStageLevelNum((int)CommonDefine.ZombieLevel.LEVEL_NORMAL);
                    m_TempZombieSpawnList.Add(zombieSpawnList[i]);
                }

                // Picks a random subset of this entry's zombies to set m_MAttack2Change. The size
                // is read from the first zombie's m_Trigger_ZombieNum.
                if (zombieSpawnList.Count > 0)
                {
                    int ChangeNum = zombieSpawnList[0].m_Trigger_ZombieNum;
                    // -1 means every spawned zombie, and larger counts are capped at the list
                    // size.
                    if (ChangeNum == -1)
                    {
                        ChangeNum = zombieSpawnList.Count;
                    }
                    if (ChangeNum > zombieSpawnList.Count)
                    {
                        ChangeNum = zombieSpawnList.Count;
                    }
                    m_TempListInt.Clear();
                    for (int RNDerandom = 0; RNDerandom < zombieSpawnList.Count; RNDerandom++)
                    {
                        m_TempListInt.Add(RNDerandom);
                    }
                    // Draws without repeats from a shrinking pool of indexes. With 5 zombies and
                    // ChangeNum 2, the pool {0,1,2,3,4} might give 3, leaving {0,1,2,4} for the
                    // second draw. Remove by value works because the values are distinct.
                    for (int SpawnEventIndex = 0; SpawnEventIndex < ChangeNum; SpawnEventIndex++)
                    {
                        int Index = UnityEngine.Random.Range(0, m_TempListInt.Count);
                        zombieSpawnList[m_TempListInt[Index]].m_MAttack2Change = true;
                        m_TempListInt.Remove(m_TempListInt[Index]);
                    }
                }
            }
        }

        // Grouping runs after every entry has spawned, so one formation can hold zombies from
        // several entries of the wave.
        ProcessFomation();
    }

    private void ProcessCreateObject(MapSet.WaveDetailInfo WaveInfo, int MapsetIndex)
    {
        if (WaveInfo == null)
            return;

        int spawnZoneDistance = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
        int spawnZoneHeight = WaveInfo.spawnZoneHeight;
        int zombietype = WaveInfo.zombieType[(int)CommonDefine.ZombieLevel.LEVEL_NORMAL];
        int ZombieCount = WaveInfo.zombieNum;

        if (ZombieCount > 0)
        {
            GameObject obj = ObjectManagerScript.GetStageObject(zombietype);
            if (obj)
            {
                obj.GetComponent<StageObject>().SetStageLevelNum((int)CommonDefine.ZombieLevel.LEVEL_NORMAL);
                obj.GetComponent<StageObject>().Initialize();
                obj.GetComponent<StageObject>().SetKillRewardItem(
                    WaveInfo.ItemSize,
                    WaveInfo.ItemNum1,
                    WaveInfo.ItemNum2,
                    WaveInfo.ItemNum3);
                obj.GetComponent<StageObject>().IsDropObject(WaveInfo.IsDrop, spawnZoneDistance + 3, WaveInfo.strMAttackTrigger);
                obj.GetComponent<StageObject>().SetWaveNum(0);
                obj.GetComponent<StageObject>().SetMapsetIndex(MapsetIndex);

                Vector3 spawnPos = Vector3.zero;
                spawnPos.z += spawnZoneDistance * 3.0f;
                spawnPos.x += (spawnZoneHeight - 5) * 0.7f;
                obj.transform.position = spawnPos;
            }
        }
    }

    private void SortZombieFomation()
    {
        // The counters restart on each call and are pre-incremented, so the first group of each
        // kind gets 1. A formation number of 0 means unassigned, and ProcessFomation only groups
        // numbers above 0.
        int iZFomation = -1;
        int Mfomation1 = 0;
        int Mfomation2 = 0;
        int Rfomation = 0;

        for (int i = 0; i < m_TempWaveInfoList.Count; i++)
        {
            // An entry with Fomation -1 gets its own new number for each attack property that is 0
            // or above, with crosses taken from its own Cross.
            if (m_TempWaveInfoList[i].Fomation == -1)
            {
                if (m_TempWaveInfoList[i].MAttackProperty1 >= 0)
                {
                    m_TempWaveInfoList[i].MAttackFomation1 = ++Mfomation1;
                }
                if (m_TempWaveInfoList[i].MAttackProperty2 >= 0)
                {
                    m_TempWaveInfoList[i].MAttackFomation2 = ++Mfomation2;
                }
                if (m_TempWaveInfoList[i].RAttackProperty >= 0)
                {
                    m_TempWaveInfoList[i].RAttackFomation = ++Rfomation;
                }
                m_TempWaveInfoList[i].MAttackFomationCross1 = m_TempWaveInfoList[i].Cross;
                m_TempWaveInfoList[i].MAttackFomationCross2 = m_TempWaveInfoList[i].Cross;
            }
            else
            {
                // The other entries are assigned only while the slot is still 0. A later entry
                // already pulled into an earlier group keeps that group.
                if (m_TempWaveInfoList[i].MAttackFomation1 == 0
                    && m_TempWaveInfoList[i].MAttackProperty1 >= 0)
                {
                    m_TempWaveInfoList[i].MAttackFomation1 = ++Mfomation1;
                    m_TempWaveInfoList[i].MAttackFomationCross1 = m_TempWaveInfoList[i].Cross;
                    for (int j = i + 1; j < m_TempWaveInfoList.Count; j++)
                    {
                        if (m_TempWaveInfoList[i].Fomation == m_TempWaveInfoList[j].Fomation)
                        {
                            // The lane side is reduced to a sign: spawnZoneRange below 3 gives -1,
                            // exactly 3 gives 0, and above 3 gives 1.
                            int n = 1;
                            if (m_TempWaveInfoList[i].spawnZoneRange < 3)
                            {
                                n = -1;
                            }
                            else if (m_TempWaveInfoList[i].spawnZoneRange == 3)
                            {
                                n = 0;
                            }
                            int n1 = 1;
                            if (m_TempWaveInfoList[j].spawnZoneRange < 3)
                            {
                                n1 = -1;
                            }
                            else if (m_TempWaveInfoList[j].spawnZoneRange == 3)
                            {
                                n1 = 0;
                            }
                            int result = ObjectManagerScript.ManagerEnemyScript.CheckSameMAttackFomation(
                                m_TempWaveInfoList[i].MAttackProperty1, n,
                                m_TempWaveInfoList[j].MAttackProperty1, n1);
                            // Result 1 joins the group and takes the cross of entry i. Result 2
                            // joins it and keeps the entry's own Cross. Any other result leaves
                            // the slot at 0, so the entry starts its own group when the outer loop
                            // reaches it.
                            if (result == 1)
                            {
                                m_TempWaveInfoList[j].MAttackFomation1 = Mfomation1;
                                m_TempWaveInfoList[j].MAttackFomationCross1 = m_TempWaveInfoList[i].MAttackFomationCross1;
                            }
                            else if (result == 2)
                            {
                                m_TempWaveInfoList[j].MAttackFomation1 = Mfomation1;
                                m_TempWaveInfoList[j].MAttackFomationCross1 = m_TempWaveInfoList[j].Cross;
                            }
                        }
                    }
                }
                // The same grouping is repeated for the second melee property with its own
                // counter.
                if (m_TempWaveInfoList[i].MAttackFomation2 == 0
                    && m_TempWaveInfoList[i].MAttackProperty2 >= 0)
                {
                    m_TempWaveInfoList[i].MAttackFomation2 = ++Mfomation2;
                    m_TempWaveInfoList[i].MAttackFomationCross2 = m_TempWaveInfoList[i].Cross;
                    for (int j = i + 1; j < m_TempWaveInfoList.Count; j++)
                    {
                        if (m_TempWaveInfoList[i].Fomation == m_TempWaveInfoList[j].Fomation)
                        {
                            int n = 1;
                            if (m_TempWaveInfoList[i].spawnZoneRange < 3)
                            {
                                n = -1;
                            }
                            else if (m_TempWaveInfoList[i].spawnZoneRange == 3)
                            {
                                n = 0;
                            }
                            int n1 = 1;
                            if (m_TempWaveInfoList[j].spawnZoneRange < 3)
                            {
                                n1 = -1;
                            }
                            else if (m_TempWaveInfoList[j].spawnZoneRange == 3)
                            {
                                n1 = 0;
                            }
                            int result = ObjectManagerScript.ManagerEnemyScript.CheckSameMAttackFomation(
                                m_TempWaveInfoList[i].MAttackProperty2, n,
                                m_TempWaveInfoList[j].MAttackProperty2, n1);
                            if (result == 1)
                            {
                                m_TempWaveInfoList[j].MAttackFomation2 = Mfomation2;
                                m_TempWaveInfoList[j].MAttackFomationCross2 = m_TempWaveInfoList[i].MAttackFomationCross2;
                            }
                            else if (result == 2)
                            {
                                m_TempWaveInfoList[j].MAttackFomation2 = Mfomation2;
                                m_TempWaveInfoList[j].MAttackFomationCross2 = m_TempWaveInfoList[j].Cross;
                            }
                        }
                    }
                }
                // The ranged grouping uses its own counter and comparison.
                if (m_TempWaveInfoList[i].RAttackFomation == 0
                    && m_TempWaveInfoList[i].RAttackProperty >= 0)
                {
                    m_TempWaveInfoList[i].RAttackFomation = ++Rfomation;
                    m_TempWaveInfoList[i].RAttackFomationCross = m_TempWaveInfoList[i].Cross;
                    for (int j = i + 1; j < m_TempWaveInfoList.Count; j++)
                    {
                        if (m_TempWaveInfoList[i].Fomation == m_TempWaveInfoList[j].Fomation)
                        {
                            int n = 1;
                            if (m_TempWaveInfoList[i].spawnZoneRange < 3)
                            {
                                n = -1;
                            }
                            else if (m_TempWaveInfoList[i].spawnZoneRange == 3)
                            {
                                n = 0;
                            }
                            int n1 = 1;
                            if (m_TempWaveInfoList[j].spawnZoneRange < 3)
                            {
                                n1 = -1;
                            }
                            else if (m_TempWaveInfoList[j].spawnZoneRange == 3)
                            {
                                n1 = 0;
                            }
                            int result = ObjectManagerScript.ManagerEnemyScript.CheckSameRAttackFomation(
                                m_TempWaveInfoList[i].RAttackProperty, n,
                                m_TempWaveInfoList[j].RAttackProperty, n1);
                            if (result == 1)
                            {
                                m_TempWaveInfoList[j].RAttackFomation = Rfomation;
                                m_TempWaveInfoList[j].RAttackFomationCross = m_TempWaveInfoList[i].RAttackFomationCross;
                                // Joined entries also take entry i's ranged trigger string.
                                m_TempWaveInfoList[j].strRAttackTrigger = m_TempWaveInfoList[i].strRAttackTrigger;
                            }
                            else if (result == 2)
                            {
                                m_TempWaveInfoList[j].RAttackFomation = Rfomation;
                                m_TempWaveInfoList[j].RAttackFomationCross = m_TempWaveInfoList[j].Cross;
                                m_TempWaveInfoList[j].strRAttackTrigger = m_TempWaveInfoList[i].strRAttackTrigger;
                            }
                        }
                    }
                }
            }
        }
    }

    private void ProcessFomation()
    {
        // A zombie without a formation object but with a number above 0 starts a new group. It
        // collects every later zombie with the same number, so each number yields one
        // ZombieFomation per wave.
        for (int i = 0; i < m_TempZombieSpawnList.Count; i++)
        {
            if (m_TempZombieSpawnList[i].GetMAttackFomation1() == null
                && m_TempZombieSpawnList[i].m_MAttackFomationIndex1 > 0)
            {
                ZombieFomation Fomation = ObjectManagerScript.GetZombieFomation();
                Fomation.Init(m_TempZombieSpawnList[i].m_MAttackPropertyIndex1, m_TempZombieSpawnList[i].m_CreateZoneDir);
                Fomation.AddZombie(m_TempZombieSpawnList[i]);
                m_TempZombieSpawnList[i].SetMAttackFomation1(Fomation);
                for (int j = i + 1; j < m_TempZombieSpawnList.Count; j++)
                {
                    if (m_TempZombieSpawnList[i].m_MAttackFomationIndex1 == m_TempZombieSpawnList[j].m_MAttackFomationIndex1)
                    {
                        Fomation.AddZombie(m_TempZombieSpawnList[j]);
                        m_TempZombieSpawnList[j].SetMAttackFomation1(Fomation);
                    }
                }
                // Only the first melee formation receives InitMAttackFomation(true) after its
                // members are added.
                Fomation.InitMAttackFomation(true);
            }
            if (m_TempZombieSpawnList[i].GetMAttackFomation2() == null
                && m_TempZombieSpawnList[i].m_MAttackFomationIndex2 > 0)
            {
                ZombieFomation Fomation = ObjectManagerScript.GetZombieFomation();
                Fomation.Init(m_TempZombieSpawnList[i].m_MAttackPropertyIndex2, m_TempZombieSpawnList[i].m_CreateZoneDir);
                Fomation.AddZombie(m_TempZombieSpawnList[i]);
                m_TempZombieSpawnList[i].SetMAttackFomation2(Fomation);
                for (int j = i + 1; j < m_TempZombieSpawnList.Count; j++)
                {
                    if (m_TempZombieSpawnList[i].m_MAttackFomationIndex2 == m_TempZombieSpawnList[j].m_MAttackFomationIndex2)
                    {
                        Fomation.AddZombie(m_TempZombieSpawnList[j]);
                        m_TempZombieSpawnList[j].SetMAttackFomation2(Fomation);
                    }
                }
            }
            if (m_TempZombieSpawnList[i].GetRAttackFomation() == null
                && m_TempZombieSpawnList[i].m_RAttackFomationIndex > 0)
            {
                ZombieFomation Fomation = ObjectManagerScript.GetZombieFomation();
                Fomation.Init(m_TempZombieSpawnList[i].m_RAttackPropertyIndex, m_TempZombieSpawnList[i].m_CreateZoneDir);
                Fomation.AddZombie(m_TempZombieSpawnList[i]);
                m_TempZombieSpawnList[i].SetRAttackFomation(Fomation);
                for (int j = i + 1; j < m_TempZombieSpawnList.Count; j++)
                {
                    if (m_TempZombieSpawnList[i].m_RAttackFomationIndex == m_TempZombieSpawnList[j].m_RAttackFomationIndex)
                    {
                        Fomation.AddZombie(m_TempZombieSpawnList[j]);
                        m_TempZombieSpawnList[j].SetRAttackFomation(Fomation);
                    }
                }
            }
        }
    }

    public GameObject FindStageTargetMapset(int zoneDistance, out int zoneIndex, int SimulatePos)
    {
        // Chunks are scanned in list order. Zones are counted in a chunk only if that chunk's
        // front edge lies beyond the check position. The zoneDistance-th counted zone, 0-based, is
        // returned with its lane index.
        m_TempList.Clear();

        float CheckPos = SimulatePos;
        List<GameObject> StageList = m_MadeStageObjectList;

        for (int StageIndex = 0; StageIndex < StageList.Count; StageIndex++)
        {
            if (StageList[StageIndex].transform.position.z + StageList[StageIndex].GetComponent<Map>().m_Length * 0.5f > (float)CheckPos)
            {
                // The comparison point starts at the chunk's back edge. If there is a previous
                // chunk, it is replaced by the z of that chunk's highest-lane spawn zone that
                // exists.
                float PrevChunkZPos = StageList[StageIndex].transform.position.z - StageList[StageIndex].GetComponent<Map>().m_Length * 0.5f;
                if (StageIndex - 1 >= 0)
                {
                    for (int i = (int)CommonDefine.Direction.MAX_LANE - 1; i > -1; i--)
                    {
                        Zone Zone = StageList[StageIndex - 1].GetComponent<Map>().GetCenterSpawnZone(i);
                        if (Zone != null)
                        {
                            PrevChunkZPos = Zone.GetPosition().z;
                            break; //이유는 스폰지역은 뚤려있기 때문
                        }
                    }
                }
                for (int j = 0; j < (int)CommonDefine.Direction.MAX_LANE; j++)
                {
                    Zone zone = StageList[StageIndex].GetComponent<Map>().GetCenterSpawnZone(j);
                    if (zone != null)
                    {
                        if (zone.GetPosition().z > (float)CheckPos)
                        {
                            // A zone counts only when it and the midpoint to the previous point
                            // are both at or beyond the check position. With the check at 100,
                            // previous at 96 and a zone at 103, the midpoint 99.5 fails and 103
                            // becomes the previous point. A zone at 110 then gives a midpoint of
                            // 106.5 and counts as distance 0.
                            float ChunkZPos = (zone.GetPosition().z + PrevChunkZPos) * 0.5f;
                            if (ChunkZPos >= (float)CheckPos)
                            {
                                m_TempList.Add(zone);
                                //--주의
                                // 반가산기 사용함
                                // Distance 두번째값+1이 거리가 아니라 m_TempList.Count - 1 값으로 판단해야함 
                                //---------------------------
                                if (zoneDistance == (m_TempList.Count - 1))
                                {
                                    zoneIndex = j;
                                    return StageList[StageIndex];
                                }
                            }
                            else
                            {
                                PrevChunkZPos = zone.GetPosition().z;
                            }
                        }
                        else
                        {
                            PrevChunkZPos = zone.GetPosition().z;
                        }
                    }
                }
            }
        }
        // When too few zones qualify, the result is null with lane 0.
        zoneIndex = 0;
        return null;
    }

    //-------------------------------------------------------------------------
    // 현재 시간을 리턴한다. (외부에서 TotalTime을 되가져 감, 로드할 때 최고기록 LastUserTime 과 
    //                       이 값을 비교해서 높은 값이면 LastUserTime 의 갱신이 일어남)
    //-------------------------------------------------------------------------
    public float GetCurrentTime()
    {
        // Seconds since Awake, including the time before InitStage ran.
        return m_ElapsedTime;
    }

    public void CheckLastLap()
    {
        // Once the player passes the run-end distance, the next mapset is loaded. A mapset with no
        // non-empty wave leaves the distance behind the player, so the next frame advances again.
        if (m_TargetMapSetRunEndDistance < ObjectManagerScript.Player.transform.position.z)
        {
            m_CurrentStageListIndex++;
            // Past the end of the list, the index still grows but no further mapset is loaded.
            if (m_MapsetObjectList.Length > m_CurrentStageListIndex)
            {
                ImmediatelyStartTargetMapSet(m_MapsetObjectList[m_CurrentStageListIndex]);
            }
        }
    }

    public List<GameObject> GetMadeStageObjectList()
    {
        return m_MadeStageObjectList;
    }

    public Zone FindEscapeZone(int zoneDistance, float Z, int Dir)
    {
        m_TempList.Clear();

        // The position is rounded to hundredths, then integer division truncates it to whole
        // units: 12.347 gives Round(1234.7) = 1235, then 1235 / 100 = 12.
        int CheckPos = (int)Mathf.Round(Z * 100.0f) / 100;
        for (int StageIndex = 0; StageIndex < m_MadeStageObjectList.Count; StageIndex++)
        {
            if (m_MadeStageObjectList[StageIndex].transform.position.z + m_MadeStageObjectList[StageIndex].GetComponent<Map>().m_Length * 0.5f > CheckPos)
            {
                float PrevChunkZPos = m_MadeStageObjectList[StageIndex].transform.position.z - m_MadeStageObjectList[StageIndex].GetComponent<Map>().m_Length * 0.5f;
                if (StageIndex - 1 >= 0)
                {
                    for (int i = (int)CommonDefine.Direction.MAX_LANE - 1; i > -1; i--)
                    {
                        Zone Zone = m_MadeStageObjectList[StageIndex - 1].GetComponent<Map>().GetCenterSpawnZone(i);
                        if (Zone != null)
                        {
                            PrevChunkZPos = Zone.GetPosition().z;
                            break; //이유는 스폰지역은 뚤려있기 때문
                        }
                    }
                }
                for (int j = 0; j < (int)CommonDefine.Direction.MAX_LANE; j++)
                {
                    Zone zone = m_MadeStageObjectList[StageIndex].GetComponent<Map>().GetCenterSpawnZone(j);
                    if (zone != null)
                    {
                        if (zone.GetPosition().z > CheckPos)
                        {
                            float ChunkZPos = (zone.GetPosition().z + PrevChunkZPos) * 0.5f;
                            if (ChunkZPos >= CheckPos)
                            {
                                m_TempList.Add(zone);
                                if (zoneDistance == m_TempList.Count - 1)
                                {
                                    // Uses the same zone counting as FindStageTargetMapset, then
                                    // asks the chunk's Map for the escape zone at that distance,
                                    // lane and direction.
                                    return m_MadeStageObjectList[StageIndex].GetComponent<Map>().GetEscapeZone(zoneDistance, j, Dir);
                                }
                            }
                            else
                            {
                                PrevChunkZPos = zone.GetPosition().z;
                            }
                        }
                        else
                        {
                            PrevChunkZPos = zone.GetPosition().z;
                        }
                    }
                }
            }
        }
        return null;
    }

    public Zone FindEscapeZone(Zombie zombie, int EscapeZone, float PCZ)
    {
        // The code is decoded by digits: 1230 gives distance 1230 / 100 = 12 and direction (1230 /
        // 10) % 10 = 3.
        int ZoneDistance = EscapeZone / 100;
        int Dir = (EscapeZone / 10) % 10;
        int Dir2 = Dir;

        m_TempList.Clear();

        // PCZ is truncated to whole units the same way as in the other overload.
        int CheckPos = (int)Mathf.Round(PCZ * 100.0f) / 100;
        for (int StageIndex = 0; StageIndex < m_MadeStageObjectList.Count; StageIndex++)
        {
            if (m_MadeStageObjectList[StageIndex].transform.position.z + m_MadeStageObjectList[StageIndex].GetComponent<Map>().m_Length * 0.5f > CheckPos)
            {
                float PrevChunkZPos = m_MadeStageObjectList[StageIndex].transform.position.z - m_MadeStageObjectList[StageIndex].GetComponent<Map>().m_Length * 0.5f;
                if (StageIndex - 1 >= 0)
                {
                    for (int i = (int)CommonDefine.Direction.MAX_LANE - 1; i > -1; i--)
                    {
                        Zone Zone = m_MadeStageObjectList[StageIndex - 1].GetComponent<Map>().GetCenterSpawnZone(i);
                        if (Zone != null)
                        {
                            PrevChunkZPos = Zone.GetPosition().z;
                            break; //이유는 스폰지역은 뚤려있기 때문
                        }
                    }
                }
                for (int j = 0; j < (int)CommonDefine.Direction.MAX_LANE; j++)
                {
                    Zone zone = m_MadeStageObjectList[StageIndex].GetComponent<Map>().GetCenterSpawnZone(j);
                    if (zone != null)
                    {
                        if (zone.GetPosition().z > CheckPos)
                        {
                            float ChunkZPos = (zone.GetPosition().z + PrevChunkZPos) * 0.5f;
                            if (ChunkZPos >= CheckPos)
                            {
                                m_TempList.Add(zone);
                                if (ZoneDistance == m_TempList.Count - 1)
                                {
                                    return m_MadeStageObjectList[StageIndex].GetComponent<Map>().GetEscapeZone(ZoneDistance, j, Dir2);
                                }
                            }
                            else
                            {
                                PrevChunkZPos = zone.GetPosition().z;
                            }
                        }
                        else
                        {
                            PrevChunkZPos = zone.GetPosition().z;
                        }
                    }
                }
            }
        }
        return null;
    }

    public void MoveMoveZone(Vector3 Move)
    {
        // Movement is forwarded only after a mapset load has fetched the MoveZoneList.
        if (m_MoveZoneList)
        {
            if (ObjectManagerScript.Player.transform.position.z >= m_MoveZoneStartDistance)
            {
                m_MoveZoneList.MoveMoveZone(Move);
            }
        }
    }

    public MoveZoneList GetMoveZoneList()
    {
        return m_MoveZoneList;
    }

    public GameObject FindStage(int zoneDistance, out int zoneIndex)
    {        
        m_TempList.Clear();

        // The player's z is rounded to tenths and then integer-divided to whole units: 25.46 gives
        // Round(254.6) = 255, then 255 / 10 = 25.
        int CheckPos = (int)Mathf.Round(ObjectManagerScript.Player.transform.position.z * 10.0f) / 10;
        for (int StageIndex = 0; StageIndex < m_MadeStageObjectList.Count; StageIndex++)
        {
            if (m_MadeStageObjectList[StageIndex].transform.position.z + m_MadeStageObjectList[StageIndex].GetComponent<Map>().m_Length * 0.5f > CheckPos)
            {
                float PrevChunkZPos = m_MadeStageObjectList[StageIndex].transform.position.z - m_MadeStageObjectList[StageIndex].GetComponent<Map>().m_Length * 0.5f;
                if (StageIndex - 1 >= 0)
                {
                    for (int i = (int)CommonDefine.Direction.MAX_LANE - 1; i > -1; i--)
                    {
                        Zone Zone = m_MadeStageObjectList[StageIndex - 1].GetComponent<Map>().GetCenterSpawnZone(i);
                        if (Zone != null)
                        {
                            PrevChunkZPos = Zone.GetPosition().z;
                            break; //이유는 스폰지역은 뚤려있기 때문
                        }
                    }
                }
                for (int j = 0; j < (int)CommonDefine.Direction.MAX_LANE; j++)
                {
                    Zone zone = m_MadeStageObjectList[StageIndex].GetComponent<Map>().GetCenterSpawnZone(j);
                    if (zone != null)
                    {
                        if (zone.GetPosition().z > CheckPos)
                        {
                            float ChunkZPos = (zone.GetPosition().z + PrevChunkZPos) * 0.5f;
                            if (ChunkZPos >= CheckPos)
                            {
                                m_TempList.Add(zone);
                                //--주의
                                // 반가산기 사용함
                                // Distance 두번째값+1이 거리가 아니라 m_TempList.Count - 1 값으로 판단해야함 
                                //---------------------------
                                if (zoneDistance == (m_TempList.Count - 1))
                                {
                                    zoneIndex = j;
                                    return m_MadeStageObjectList[StageIndex];
                                }
                            }
                            else
                            {
                                PrevChunkZPos = zone.GetPosition().z;
                            }
                        }
                        else
                        {
                            PrevChunkZPos = zone.GetPosition().z;
                        }
                    }
                }
            }
        }
        // Lane 0 and null mean the requested zone distance lies beyond the chunks made so far.
        zoneIndex = 0;
        return null;
    }
}
