/*
 * Runs an endless forward-scrolling stage. It keeps a chain of pooled map pieces around the player
 * and turns map-set wave tables into timed zombie spawns. InitStage picks a random map-set group
 * from the mission's LevelInfo, flattens its waves into m_WaveInfoList with absolute wave numbers,
 * and copies the map number sequence; StartStage then lets Update run. Each Update places or
 * releases map pieces, and a spawn timer advances m_CurrentWaveNum and hands the front entries
 * carrying that number to CreateZombieObject, which numbers formations, builds every zombie's
 * zones and timing through SetSpawnZombie, and groups them with ProcessFomation. When a wave
 * reaches the end of the schedule, a coroutine appends the host map set's waves, if there is one,
 * and sets m_PlayerSpeed to zero.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The working state lives in the map-piece chain kept by CheckMakeMap and the wave pipeline from
/// SpawnZombie through ProcessFomation; most getters near the end of the class report fixed values
/// rather than reading that state.
/// </summary>
public class StageManager_New : BaseBehaviour 
{
    /// <summary>
    /// Must carry a LevelInfo component: Start and InitStage call GetComponent&lt;LevelInfo&gt;()
    /// on it and read its fields without a null check.
    /// </summary>
    public GameObject m_MissionObject;
	
	/// <summary>
	/// Map numbers handed to ObjectManagerScript.AllocStage in sequence; InitStage appends
	/// LevelInfo's numbers, and CheckMakeMap walks them with m_CurrentMapNumIndex, wrapping back to
	/// 0 past the end.
	/// </summary>
	List<int> m_MapNumberList = new List<int>();
	/// <summary>
	/// Live map pieces in placement order: index 0 is the oldest piece, which CheckMakeMap
	/// releases, and the last one is the newest, which new pieces are positioned from, 42 units
	/// further on.
	/// </summary>
	public List<GameObject> m_MapObjectList = new List<GameObject>();
    /// <summary>
    /// Index into m_MapNumberList; CheckMakeMap increments it before allocating each piece after
    /// the first.
    /// </summary>
    int m_CurrentMapNumIndex = 0;
	
	/// <summary>
	/// Map set objects of the group InitStage chose; each has its wave table loaded before its
	/// waves are copied into m_WaveInfoList.
	/// </summary>
	List<GameObject> m_MapSetObjectList = new List<GameObject>();
	
    /// <summary>
    /// Reported by GetCurrentPCSpeed; the boss coroutine sets it to zero once the host waves are
    /// queued.
    /// </summary>
    public float m_PlayerSpeed = 10.0f;
    
    /// <summary>
    /// Update returns at once until StartStage sets this; nothing in this class sets it back to
    /// false.
    /// </summary>
    bool m_GamePlaying = false;

    public bool m_______________________________________1;
    public bool m_IsBerserkerStageManager;
    public int m_ZombieKillingCount;
    public bool m_TutorialMapSetUse;
    public bool m_MapSetUse;
    public bool m_LevelUse;
    public int m_StartLevel;
    public int m_RescueCount;
    public int m_MissionDetailIndex;
    public float m_RealEndDistance;
    public bool m_IsTargetMapSetRunMode;
    /// <summary>
    /// Passed to StageObject.SetStageLevelNum for every stage object created in
    /// ProcessCreateObject.
    /// </summary>
    public int m_CurrentCreateLevelIndex;
    public bool m_IsSimulateCoroutineEnabled;

    //////////////////////////////////////////////////////////////////////////////////////
	
	[System.Serializable]
	public class WaveInfo
	{
		/// <summary>
		/// Absolute wave number on the stage timeline; SpawnZombie releases the entry on the timer
		/// tick at which m_CurrentWaveNum equals it.
		/// </summary>
		public int WaveNum;
		
		/// <summary>
		/// The one detail picked at random for this slot from the map set's waveDetailList.
		/// </summary>
		public MapSet.WaveDetailInfo WaveDetailInfo;
	}
	
	/// <summary>
	/// Kept in non-decreasing WaveNum order because InsertWaveInfoFromMapSet only appends numbers
	/// at or after the last one, so SpawnZombie can find the current wave at the front and remove
	/// it with RemoveRange.
	/// </summary>
	List<WaveInfo> m_WaveInfoList = new List<WaveInfo>(); //현재 진행해야하는 웨이브 리스트
	/// <summary>
	/// Details of the wave being spawned; this same list is the argument of CreateZombieObject, so
	/// SortZombieFomation's writes here are what CreateZombieObject reads back at the same index i.
	/// </summary>
	List<MapSet.WaveDetailInfo> m_TempWaveInfoList = new List<MapSet.WaveDetailInfo>();
	/// <summary>
	/// Zombies created by the current CreateZombieObject call; cleared at its start and consumed by
	/// ProcessFomation at its end.
	/// </summary>
	List<Zombie> m_TempZombieSpawnList = new List<Zombie>();
	
	public bool m_MissionLevelUse = true;

    /// <summary>
    /// Advances by one on every spawn tick, whether or not any entry matched.
    /// </summary>
    int m_CurrentWaveNum = 0; //현재 웨이브 번호
	/// <summary>
	/// Counts down by Time.deltaTime; at or below zero it is reset to m_SpawnGapTime, not topped
	/// up, so the overshoot of a long frame is dropped and at most one tick happens per frame.
	/// </summary>
	float m_SpawnCheckTime = 0.0f;      //스폰 간격을 체크할 타이머 
	
    /// <summary>
    /// With the default 1.0, one wave number per second of play: an entry with WaveNum 5 comes out
    /// on the sixth tick, as numbering starts at 0.
    /// </summary>
    float m_SpawnGapTime = 1.0f;        //다음 스폰타임체크할 기본 간격 

    /// <summary>
    /// Host map set from LevelInfo; null means the boss coroutine appends no waves and only stops
    /// the stage.
    /// </summary>
    GameObject m_HostMapset = null;
    /// <summary>
    /// Copied from LevelInfo only when a host map set exists; stays 0 otherwise.
    /// </summary>
    float m_HostZombieHP = 0;

    /// <summary>
    /// Guards CallBoss so the host coroutine starts at most once for this manager.
    /// </summary>
    bool m_CallBoss = false;

    /// <summary>
    /// Play time in seconds, accumulated only while m_GamePlaying; SetSpawnZombie compares computed
    /// spawn times against it through GetCurrentTime.
    /// </summary>
    float m_ElapsedTime = 0.0f;

    public float m_speed = 1.0f;

    /////////////////////////////////////////////////////////////////////////////////////
    protected MoveZoneList m_MoveZoneList = null;

    /////////////////////////////////////////////////////////////////////////////////////
    public void Start ()
    {
        // DefaultStateLevelValue is built by its field initializer before Start runs; any
        // percentage left at 0 is raised to 100 so that GetLevelInfoValue, which hands out this
        // single object for every level, never reports a zero scale.
        if (DefaultStateLevelValue.BombDamagePercent == 0)
            DefaultStateLevelValue.BombDamagePercent = 100;
        if (DefaultStateLevelValue.ZombieHPPercent == 0)
            DefaultStateLevelValue.ZombieHPPercent = 100;
        if (DefaultStateLevelValue.ZombieScorePercent == 0)
            DefaultStateLevelValue.ZombieScorePercent = 100;
        if (DefaultStateLevelValue.ZombieDamagePercent == 0)
            DefaultStateLevelValue.ZombieDamagePercent = 100;
        if (DefaultStateLevelValue.ZombieKillEnergyPercent == 0)
            DefaultStateLevelValue.ZombieKillEnergyPercent = 100;
        if (DefaultStateLevelValue.IncreaseHPItemPercent == 0)
            DefaultStateLevelValue.IncreaseHPItemPercent = 100;
        if (DefaultStateLevelValue.ZombiePowerPercent == 0)
            DefaultStateLevelValue.ZombiePowerPercent = 100;

        // Throws if the mission object has no LevelInfo, because the component is dereferenced
        // directly.
        m_HostMapset = m_MissionObject.GetComponent<LevelInfo>().m_HostZombieMapset;

        if (m_HostMapset != null)
        {
            // The boss coroutine reads this map set's wave table through InsertWaveInfoFromMapSet
            // without loading it, so it is loaded here up front.
            m_HostMapset.GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
            m_HostZombieHP = m_MissionObject.GetComponent<LevelInfo>().m_HostZombieHP;
        }

        // An inspector or subclass assignment wins; otherwise the MoveZoneList on this same
        // GameObject is used, and InitMoveZone then runs unconditionally with fixed arguments.
        if (m_MoveZoneList == null)
        {
            m_MoveZoneList = GetComponent<MoveZoneList>();
        }
        m_MoveZoneList.InitMoveZone(24.0f, 0.0f, 3.5f, -3.5f);
    }
    

    //////////////////////////////////////////////////////////////////////////////////////
    public void Update ()
    {
        // Nothing advances before StartStage: no map pieces, no spawn timer, no elapsed time.
        if (!m_GamePlaying)
        {
            return;
        }
        // Order matters: spawns are timed in this frame's SpawnZombie against m_ElapsedTime before
        // this frame's delta is added to it.
        CheckMakeMap();

        UpdateSpawnCheckTime();
        m_ElapsedTime += Time.deltaTime;
    }
    

    //////////////////////////////////////////////////////////////////////////////////////
    private void UpdateSpawnCheckTime()
    {
        // Example: with m_SpawnGapTime 1.0 and 60 frames per second, the timer reaches zero after
        // about 60 frames, then restarts from 1.0.
        m_SpawnCheckTime -= Time.deltaTime;

        if (m_SpawnCheckTime <= 0)
        {
            m_SpawnCheckTime = m_SpawnGapTime;
            // The spawn runs after the reset, so the next tick comes one full gap later however
            // long SpawnZombie takes.
            SpawnZombie();
        }
    }
    

    ////////////////////////////////////////////////////////////////////////////////////////
    private void SpawnZombie()
    {
        // An empty schedule also freezes m_CurrentWaveNum, so waves the boss coroutine appends
        // later start from the number reached here.
        if (m_WaveInfoList.Count == 0)
            return;

        // Consecutive front entries with the current number form one wave. Example: WaveNums
        // [3,3,4] with m_CurrentWaveNum 3 collect two details, index ends at 2, RemoveRange leaves
        // [4], and the number moves on to 4.
        if (m_CurrentWaveNum == m_WaveInfoList[0].WaveNum)
        {
            int index = 0;

            m_TempWaveInfoList.Clear();
            while(true)
            {
                // Running off the end means every remaining entry belongs to this wave, so the
                // host sequence is started here, before this last wave's zombies are created; its
                // own five-second wait then follows.
                if (m_WaveInfoList.Count <= index)
                {
                    if (m_CallBoss == false)
                    {
                        CallBoss();
                        m_CallBoss = true;
                    }
                    break;
                }
                // The first differing number ends the wave; because the list is ordered, no later
                // entry can still carry the current number.
                if (m_CurrentWaveNum == m_WaveInfoList[index].WaveNum)
                {
                    WaveInfo tempInfo = m_WaveInfoList[index];

                    m_TempWaveInfoList.Add(tempInfo.WaveDetailInfo);
                    index++;
                }
                else
                    break;
            }

            if (m_TempWaveInfoList.Count != 0)
            {
                // All details of the wave go into one call so formations can be shared across
                // details of the same wave.
                CreateZombieObject(m_TempWaveInfoList);
                // Removal happens after creation because CreateZombieObject receives
                // m_TempWaveInfoList, not these entries, and index equals the number of details
                // collected.
                m_WaveInfoList.RemoveRange(0, index);
            }

            m_CurrentWaveNum++;
        }
        else
		{
			// The front entry belongs to a later wave: this tick only moves the clock on. Example:
			// at 0 with the front at WaveNum 2, ticks 0 and 1 pass idle and the entry spawns on
			// the third tick.
			m_SpawnCheckTime = m_SpawnGapTime;
			m_CurrentWaveNum++;
		}
    }

    void CallBoss()
    {
        // Started by name, so StopCoroutine("StartHostZombie_Cont") on this behaviour is able to
        // cancel it.
        StartCoroutine("StartHostZombie_Cont");
    }

    IEnumerator StartHostZombie_Cont()
    {
        // The player's HP is reset both before the warning and again after the five-second wait,
        // just before host waves are queued.
        ObjectManagerScript.PlayerScript.ResetHP_ForHostZombie();

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetHostWarning();

        yield return new WaitForSeconds(5.0f);

        ObjectManagerScript.PlayerScript.ResetHP_ForHostZombie();

        WaveInfo newWaveInfo = new WaveInfo();

        // Boss waves, when the level has a host map set, are appended after the remaining schedule,
        // and the track speed is set to zero.
        if (m_HostMapset != null)
            InsertWaveInfoFromMapSet(m_HostMapset.GetComponent<MapSet>());

        //스테이지를 멈춘다
        m_PlayerSpeed = 0;
    }

    /////////////////////////////////////////////////////////////////////////////////////
    // Z좌표 위치 구하는 함수.
    /////////////////////////////////////////////////////////////////////////////////////
    private float GetSpawnDist(int ZoneDistance, float PCZ)
    {
        // Player speed is clamped to at least 10, then z = PCZ + ZoneDistance * speed + 14.
        // Example: PCZ 100, ZoneDistance 2, speed 6 clamped to 10 gives 134; at speed 25 and
        // ZoneDistance 1 it gives PCZ + 39.
        float SpawnDist = 0.0f;

		
		float pcSpeed = ObjectManagerScript.PlayerScript.m_CurrentSpeed;
		if (pcSpeed < 10.0f)
		{
			pcSpeed = 10.0f;
		}
        SpawnDist = PCZ + ZoneDistance * (1.0f * pcSpeed) + 14.0f;

        return SpawnDist;
    }
	
	/// <summary>
	/// Distance and dir are the hundreds and tens digits of an escape code (see SetSpawnZombie).
	/// The base z is PCZ + 14; dir 7 and 8 win over any distance and set x to -50 or 50. Distance 0
	/// uses dir 0, 3 or 6 for x -5, 0 or 5 and pulls z back by 3; distance 2 uses dir 1, 3 or 5 for
	/// x -3.5, 0 or 3.5 and pushes z out by 3. Example: code 210 gives distance 2, dir 1, so (-3.5,
	/// 0, PCZ + 17). Other pairs keep x at 0.
	/// </summary>
	public Zone GetEscapeZone(int Distance, float PCZ, int dir)
    {
        Vector3 EscapeZoneCenter = Vector3.zero;

        EscapeZoneCenter.z = PCZ + 14.0f;

        if (dir == 7)
        {
            EscapeZoneCenter.x = -50f;
        }
        else if (dir == 8)
        {
            EscapeZoneCenter.x = 50f;
        }
        else if (Distance == 0)
        {
            if (dir == 0)
            {
                EscapeZoneCenter.x = -5;
            }
            if (dir == 3)
            {
                EscapeZoneCenter.x = 0;
            }
            if (dir == 6)
            {
                EscapeZoneCenter.x = 5;
            }
            EscapeZoneCenter.z -= 3f;
        }
        else if (Distance == 2)
        {
            if (dir == 1)
            {
                EscapeZoneCenter.x = -3.5f;
            }
            if (dir == 3)
            {
                EscapeZoneCenter.x = 0;
            }
            if (dir == 5)
            {
                EscapeZoneCenter.x = 3.5f;
            }
            EscapeZoneCenter.z += 3f;
        }
		Zone ResultZone = new Zone();
		ResultZone.SetPosition(EscapeZoneCenter);
        return ResultZone;
    }
	/// <summary>
	/// LeftOfRight is -1 or 1 at every call in this class, giving x at -5 or 5 with y fixed at 7
	/// and z from GetSpawnDist.
	/// </summary>
	public Zone GetAlleySpawnZone(int ZoneDistance, int LeftOfRight, float PCZ)
	{
		Vector3 SpawnZoneCenter = Vector3.zero;

        SpawnZoneCenter.z = GetSpawnDist(ZoneDistance, PCZ);
        SpawnZoneCenter.x = LeftOfRight * 5f;
		SpawnZoneCenter.y = 7.0f;
		
		Zone ResultZone = new Zone();
		ResultZone.SetPosition(SpawnZoneCenter);
        return ResultZone;
	}
	
	
	/// <summary>
	/// Same z as the alley zone but further out, x at -9 or 9, and raised to y 7; only used as a
	/// jump zone for the entry-lane ranges.
	/// </summary>
	public Zone GetTopNearSpawnZone(int ZoneDistance, int LeftOfRight, float PCZ)
	{
		Vector3 SpawnZoneCenter = Vector3.zero;

        SpawnZoneCenter.z = GetSpawnDist(ZoneDistance, PCZ);
        SpawnZoneCenter.x = LeftOfRight * 9;
		SpawnZoneCenter.y = 7f;
		
		Zone ResultZone = new Zone();
		ResultZone.SetPosition(SpawnZoneCenter);
        return ResultZone;
	}	
	
	/// <summary>
	/// Ground-level counterpart of the top zone: x at -9 or 9, y 0. Used as the starting point of
	/// zombies that then walk to an enter or alley zone.
	/// </summary>
	public Zone GetBottomFarSpawnZone(int ZoneDistance, int LeftOfRight, float PCZ)
	{
		Vector3 SpawnZoneCenter = Vector3.zero;

        SpawnZoneCenter.z = GetSpawnDist(ZoneDistance, PCZ);
        SpawnZoneCenter.x = LeftOfRight * 9;
		
		Zone ResultZone = new Zone();
		ResultZone.SetPosition(SpawnZoneCenter);
        return ResultZone;
	}
	
	/// <summary>
	/// The lane-side target at x -2.8 or 2.8 that entry-lane zombies walk to from the far zone at
	/// plus or minus 9.
	/// </summary>
	public Zone GetEnterZonePos(int ZoneDistance, int LeftOfRight, float PCZ)
	{
		Vector3 SpawnZoneCenter = Vector3.zero;

        SpawnZoneCenter.z = GetSpawnDist(ZoneDistance, PCZ);
        SpawnZoneCenter.x = LeftOfRight * 2.8f;
		
		Zone ResultZone = new Zone();
		ResultZone.SetPosition(SpawnZoneCenter);
        return ResultZone;
	}

    /// <summary>
    /// Lanes are 1.4 wide columns starting at x -3.5: range 0 gives -3.5, range 3 gives 0.7 and
    /// range 5 gives 3.5. The width is set before SetPosition, so the zone is built around the 1.4
    /// width.
    /// </summary>
    public Zone GetSpawnZone(int ZoneDistance, int range, int WaveDistance, float PCZ)
    {
        Vector3 SpawnZoneCenter = Vector3.zero;
        
        SpawnZoneCenter.z = GetSpawnDist(ZoneDistance, PCZ);
        SpawnZoneCenter.x = -3.5f + range * 1.4f;

		Zone ResultZone = new Zone();
		ResultZone.m_width = 1.4f;
		ResultZone.SetPosition(SpawnZoneCenter);
        return ResultZone;
    }

    /////////////////////////////////////////////////////////////////////////////////////////
    // 좀비 시뮬레이션 스폰.
    /////////////////////////////////////////////////////////////////////////////////////////
    private List<Zombie> SetSpawnZombie(MapSet.WaveDetailInfo WaveInfo, float PCZ)
    {
        // Spawns one wave detail's zombieNum zombies in two passes. The first builds a
        // Map.ZombieCreateInfo per zombie (zones, drop flags, divide slot, escape zone, spawn
        // time); the second places each object and pushes that info into its Zombie component.
        // Returns the Zombie components in spawn order, which CreateZombieObject then tags with
        // formation data.
        int range = WaveInfo.spawnZoneRange;
        int zoneDist = WaveInfo.spawnZoneDistance;
        int Height = WaveInfo.spawnZoneHeight;
        int ZombieCount = WaveInfo.zombieNum;

        // Each zombie's SpawnTime is waitTime + spawnIndex * realTime, and addTime later becomes
        // RealWaitTime, which SpawnWait and the current zone both scale by the player's speed.
        float addTime = 0.0f;

        float waitTime = 0.0f;
        float realTime = 0.0f;
		// Stays 0, so the else branch below yields realTime 0 and all zombies of such a detail
		// share SpawnTime 0, and a negative SpawnEndTime is treated as 0.
		float realHostTimer = 0;
        /////////////////////////////////////////////////////
        //한번에 소환되는 좀비의 시간을 늘리는 옵션 3개인데
        //첫번째는 시간이 트루면 처리 돌입
        //두번째는 시간 타임에 대한 기술
        //세번째가 시간 종료에 대한 기술
        //처리방식은 첫번째가 전체 시간이며
        //두번째와 세번째를 비교하여 타임을 만들고
        //전체 카운트에서 시간을 계산하고 더하고 빼는 방식입니다.

        if (WaveInfo.IsSpawnTime && WaveInfo.zombieType[0] / 1000 != 2)
        {
            // Zombies are spread evenly from start to end. Example: 5 zombies, start 2, end 6
            // gives a divisor of 4 and realTime 1, so times 2, 3, 4, 5, 6. A single zombie keeps
            // the divisor at 1 and spawns at the start time.
            float MonsterSpawnGap = ZombieCount - 1;
            if (MonsterSpawnGap < 1)
                MonsterSpawnGap = 1;

            float StartTime = WaveInfo.SpawnStartTime;
            float EndTime = WaveInfo.SpawnEndTime;

            if (StartTime < 0)
                StartTime = 0;
            if (EndTime < 0)
                EndTime = realHostTimer;

            realTime = (EndTime - StartTime) / MonsterSpawnGap;

            // The start time also becomes RealWaitTime, which in the second pass pushes the
            // zombie's current zone forward by start time times player speed.
            addTime += StartTime;
            waitTime = StartTime;
        }
        else
        {
            // Same divisor clamp as above so a one-zombie detail never divides by zero.
            float MonsterSpawnGap = ZombieCount - 1;
            if (MonsterSpawnGap < 1)
                MonsterSpawnGap = 1;

            realTime = realHostTimer / MonsterSpawnGap;
        }

        List<Map.ZombieCreateInfo> TempZombieCreateList = new List<Map.ZombieCreateInfo>();
        TempZombieCreateList.Clear();
        List<Map.ZombieCreateInfo> ZombieCreateList = new List<Map.ZombieCreateInfo>();
        ZombieCreateList.Clear();
        List<Zombie> CreateZombieList = new List<Zombie>();
        CreateZombieList.Clear();

        // -1 matches no spawnIndex. With ItemSize set, Random.Range(int, int) excludes its upper
        // bound, so exactly one zombie in 0..ZombieCount-1 carries the reward; with ZombieCount 0
        // the loop does not run and nobody does.
        int KillItemZombieIndex = -1;

        if (WaveInfo.ItemSize != 0)
        {
            KillItemZombieIndex = UnityEngine.Random.Range(0, ZombieCount);
        }

        bool VerticalDrap = false;

        // Non-zero divide slots of the detail; each zombie draws one without replacement below
        // until the list runs out.
        List<float> tripleDivideIndexList = new List<float>();
        for (int groupIndex = 0; groupIndex < WaveInfo.TripleDivideSpawnZoneIndex.Length; ++groupIndex)
        {
            if (WaveInfo.TripleDivideSpawnZoneIndex[groupIndex] != 0)
            {
                tripleDivideIndexList.Add(WaveInfo.TripleDivideSpawnZoneIndex[groupIndex]);
            }
        }

        //TripleDivideFlag
        //0의 경우 100%
        //1로우
        //3하이   
        bool addSimpleSpawnPosOffset = false;

        // Drop height used both for the fall-time calculation and as the y of every vertically
        // dropped zombie.
        float spawnPosY = 7;
        // Names for spawnZoneRange values; the first two pick the entry-lane branch, NORMAL is the
        // centre column in the direction split, and the last two pick the alley branches.
        const int LOADING1_0 = 0;
        const int NORMAL = 3;
        const int STREET1_0 = 6;
        const int STREET1_0P = 7;
        const int STREET2_0P = 8;
        for (int spawnIndex = 0; spawnIndex < ZombieCount; ++spawnIndex)
        {
            ManagerEnemyNew.ZombieSpawnInfo mZSInfo;
            mZSInfo.zombieType1 = WaveInfo.zombieType[0];
            mZSInfo.zombieType2 = WaveInfo.zombieType[1];
            mZSInfo.zombieType3 = WaveInfo.zombieType[2];
            mZSInfo.MAttackProperty1 = WaveInfo.MAttackProperty1;
            mZSInfo.MAttackProperty2 = WaveInfo.MAttackProperty2;
            mZSInfo.RAttackProperty = WaveInfo.RAttackProperty;
            mZSInfo.WayPointProperty = WaveInfo.WayPointProperty;
            // Each zombie comes from ManagerEnemyScript with the detail's three types and property
            // indices, and Initialize runs before any reward or zone is set on it.
            GameObject ZObj = ObjectManagerScript.ManagerEnemyScript.SpawnZombie2(mZSInfo);
            ZObj.GetComponent<Zombie>().Initialize();

            if (KillItemZombieIndex == spawnIndex)
                ZObj.GetComponent<Zombie>().SetKillRewardItem(WaveInfo.ItemSize, WaveInfo.ItemNum1, WaveInfo.ItemNum2, WaveInfo.ItemNum3);
            else
                ZObj.GetComponent<Zombie>().SetKillRewardItem(0, 0, 0, 0);

            // The zombie's base speed, used only to time the walk from its spawn zone to its enter
            // zone.
            float zombieSpeed = ZObj.GetComponent<Zombie>().GetSpeed_Default();
            bool exitZoneMode = false;
            Map.ZombieCreateInfo zInfo = new Map.ZombieCreateInfo();
            Zone ZombieSpawnZone = null;
            Zone ZombieEnterZone = null;
            Zone ZombieJumpZone = null;
            Zone ZombieEscapeZone = null;

            // Object-zone placement ignores the lane helpers: z = PCZ + 3 * (spawnZoneDistance *
            // int(speed) + spawnZoneRange) with speed clamped to 10, and x = (spawnZoneHeight - 5)
            // * 0.7. Example: distance 2, speed 12.7 truncated to 12, range 4 gives 28, so z = PCZ
            // + 84; height 7 gives x = 1.4.
            if (WaveInfo.objectZone == true)
            {
                ZombieSpawnZone = new Zone();
                float currentSpeed = ObjectManagerScript.PlayerScript.m_CurrentSpeed;
                if (currentSpeed < 10.0f)
                    currentSpeed = 10.0f;
                int ZZZZZ = WaveInfo.spawnZoneDistance * (int)currentSpeed + WaveInfo.spawnZoneRange;
                int direction = WaveInfo.spawnZoneHeight;
                Vector3 ZZZZZZZ = Vector3.zero;
                ZZZZZZZ.z = PCZ;
                ZZZZZZZ.z += ZZZZZ * 3.0f;
                ZZZZZZZ.x += (direction - 5) * 0.7f;

				// Item zombies float at the detail's ItemHeight, and their lifetime window reuses
				// the spawn start and end times.
				if (ZObj.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item)
				{
					ZZZZZZZ.y = WaveInfo.ItemHeight;
					if (WaveInfo.IsItemLifeTime == true)
					{
						ZObj.GetComponent<Zombie>().SetItemLifeTime(true, WaveInfo.SpawnStartTime, WaveInfo.SpawnEndTime);
					}
					else
					{
						ZObj.GetComponent<Zombie>().SetItemLifeTime(false, 0, 0);
					}
				}
				
                ZombieSpawnZone.SetPosition(ZZZZZZZ);
				// SpawnType is 1 only here; a drop turns it back to 0 and adds an empty jump zone
				// that the second pass positions at the spawn point.
				zInfo.SpawnType = 1;
                if (WaveInfo.IsDrop == 1)
                {
                    ZombieJumpZone = new Zone();
                    zInfo.VerticalDrop = true;
					zInfo.SpawnType = 0;
                }
            }
            else
            {
				
				zInfo.SpawnType = 0;
                // Stalkers get a placeholder zone at the origin; the second pass computes their
                // real position with the object-zone formula and moves this zone there.
                if (WaveInfo.IsStalkerSpawn == 1)
                {
                    ZombieSpawnZone = new Zone();
                    ZombieSpawnZone.SetPosition(Vector3.zero);
                    if (Height == 1)
                    {
                        ZombieJumpZone = new Zone();
                        zInfo.VerticalDrop = true;
                    }
                }
                else if (range == LOADING1_0 || range == STREET1_0)
                {
                    // Range 0 uses the left side (-1) and range 6 the right (+1): the zombie
                    // starts in the far zone at x plus or minus 9 and walks in to the enter zone
                    // at 2.8. exitZoneMode makes the timing step below subtract that walk.
                    if (Height == 0)
                    {
                        if (range == LOADING1_0)
                        {
                            ZombieEnterZone = GetEnterZonePos(zoneDist, -1, PCZ);
                            ZombieSpawnZone = GetBottomFarSpawnZone(zoneDist, -1, PCZ);
							exitZoneMode = true;
                        }
                        else if (range == STREET1_0)
                        {
                            ZombieEnterZone = GetEnterZonePos(zoneDist, 1, PCZ);
                            ZombieSpawnZone = GetBottomFarSpawnZone(zoneDist, 1, PCZ);
							exitZoneMode = true;
                        }
                    }
                    else if (Height == 1)
                    {
                        // Height 1 adds a raised jump zone on the same side and marks SkyMove;
                        // VerticalDrop stays false, so the second pass sets m_SkyJumpDir from the
                        // side instead of dropping the zombie.
                        if (range == LOADING1_0)
                        {
                            ZombieEnterZone = GetEnterZonePos(zoneDist, -1, PCZ);
                            ZombieSpawnZone = GetBottomFarSpawnZone(zoneDist, -1, PCZ);
                            ZombieJumpZone = GetTopNearSpawnZone(zoneDist, -1, PCZ);
							exitZoneMode = true;
                        }
                        else if (range == STREET1_0)
                        {
                            ZombieEnterZone = GetEnterZonePos(zoneDist, 1, PCZ);
                            ZombieSpawnZone = GetBottomFarSpawnZone(zoneDist, 1, PCZ);
                            ZombieJumpZone = GetTopNearSpawnZone(zoneDist, 1, PCZ);
							exitZoneMode = true;
                        }
                        zInfo.SkyMove = true;
                    }

                }
                else if (Height == 0)
                {
                    // Ranges 7 (left) and 8 (right) use the alleys: at zoneDist 2 the zombie
                    // appears in the raised alley zone itself, otherwise the alley becomes its
                    // enter zone and it starts from the far ground zone. Every other range uses
                    // its lane column.
                    if (range == STREET1_0P || range == STREET2_0P)
                    {
                        if (range == STREET1_0P)
                        {
                            if (zoneDist == 2)
                            {
                                ZombieSpawnZone = GetAlleySpawnZone(zoneDist, -1, PCZ);
                            }
                            else
                            {
                                ZombieEnterZone = GetAlleySpawnZone(zoneDist, -1, PCZ);
                                ZombieSpawnZone = GetBottomFarSpawnZone(zoneDist, -1, PCZ);
                                exitZoneMode = true;
                            }
                        }
                        else if (range == STREET2_0P)
                        {
                            if (zoneDist == 2)
                            {
                                ZombieSpawnZone = GetAlleySpawnZone(zoneDist, 1, PCZ);
                            }
                            else
                            {
                                ZombieEnterZone = GetAlleySpawnZone(zoneDist, 1, PCZ);
                                ZombieSpawnZone = GetBottomFarSpawnZone(zoneDist, 1, PCZ);
                                exitZoneMode = true;
                            }
                        }
                    }
                    else
                    {
                        ZombieSpawnZone = GetSpawnZone(zoneDist, range, WaveInfo.spawnZoneDistance, PCZ);
                    }
                }
                else if (Height == 1)
                {
                    // Height 1 spawns in the alley or lane without an enter zone and always drops
                    // vertically, so a fresh jump zone is attached.
                    if (range == STREET1_0P)
                    {
                        ZombieSpawnZone = GetAlleySpawnZone(zoneDist, -1, PCZ);
                    }
                    else if (range == STREET2_0P)
                    {
                        ZombieSpawnZone = GetAlleySpawnZone(zoneDist, 1, PCZ);
                    }
                    else
                    {
                        ZombieSpawnZone = GetSpawnZone(zoneDist, range, WaveInfo.spawnZoneDistance, PCZ);
                    }
					ZombieJumpZone = new Zone();
                    zInfo.VerticalDrop = true;
                }
            }
			zInfo.IsStalkerSpawn = WaveInfo.IsStalkerSpawn;
            zInfo.StalkerSpawnDist = WaveInfo.StalkerSpawnDist;
#region ThirdMan
            // No non-zero slots left, either from the start or after earlier zombies used them
            // all, so a slot is redrawn from the first three array entries up to the last non-zero
            // one. Example: [1,0,3] gives realMax 3, and drawing index 1 yields 0, the undivided
            // case.
            if (tripleDivideIndexList.Count == 0)
            {//인덱스도 없는데

                int realMax = 0;
                for (int start = 0; start < 3; start++)
                {
                    if (WaveInfo.TripleDivideSpawnZoneIndex != null && WaveInfo.TripleDivideSpawnZoneIndex.Length > start && WaveInfo.TripleDivideSpawnZoneIndex[start] != 0)
                        realMax = start + 1;

                }
                if (realMax == 0)
                {//소환지점이 없으니 100% 지점에서 소환 하라.
                    zInfo.TripleDivideSpawnZoneIndex = 0;
                }
                else
                {//소환할 지점이 있으니 시간차를 두고 출력하라.
                    int listIndex2 = UnityEngine.Random.Range(0, realMax);
                    zInfo.TripleDivideSpawnZoneIndex = WaveInfo.TripleDivideSpawnZoneIndex[listIndex2];
                }
            }
            else
            {//인덱스가 존재 하므로
                // Drawing without replacement: with slots [1,2,3] and four zombies, the first
                // three get 1, 2 and 3 in random order, and the fourth falls to the branch above.
                int listIndex = UnityEngine.Random.Range(0, tripleDivideIndexList.Count);
                zInfo.TripleDivideSpawnZoneIndex = tripleDivideIndexList[listIndex];
                tripleDivideIndexList.RemoveAt(listIndex);
            }
#endregion
            // An escape zone is set from the first attack property, taking property 1 before
            // property 2, whose move type is eMove_Escape or eMove_EscapeMove; a property index of
            // -1 is skipped.
            if (WaveInfo.MAttackProperty1 >= 0 || WaveInfo.MAttackProperty2 >= 0)
            {

                ZombiePropertyMAttack MAP = null;
                ZombiePropertyMAttack MAP2 = null;
                ZombiePropertyMAttack mapUse = null;

                if (WaveInfo.MAttackProperty1 >= 0)
                    MAP = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty1];

                if (WaveInfo.MAttackProperty2 >= 0)
                    MAP2 = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty2];

                if (MAP != null)
                {
                    if (MAP.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape || MAP.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
                    {
                        mapUse = MAP;
                    }
                }

                if (mapUse == null && MAP2 != null)
                {
                    if (MAP2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape || MAP2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
                    {
                        mapUse = MAP2;
                    }
                }

                if (mapUse != null)
                {
                    // The hundreds digit is the distance and the tens digit the direction; the
                    // units digit is not used. Example: 230 gives distance 2, direction 3, so
                    // GetEscapeZone returns (0, 0, PCZ + 17).
                    int escZone = mapUse.GetEscZone();

                    int escDistance = escZone / 100;
                    int escDirection = (escZone / 10) % 10;
                    int dir = escDirection;

                    ZombieEscapeZone = GetEscapeZone(escDistance, PCZ, dir);
                    zInfo.m_escapeZoneMove = false;
                    // Plain escape moves through the zone only for codes 210, 230 and 250;
                    // EscapeMove always moves through it.
                    if (mapUse.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape)
                    {
                        if (escZone == 210 || escZone == 230 || escZone == 250)
                        {
                            zInfo.m_escapeZoneMove = true;
                        }
                    }
                    else if (mapUse.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
                    {
                        zInfo.m_escapeZoneMove = true;
                    }
                }

            }

            zInfo.SpawnTime = waitTime + spawnIndex * realTime;
            zInfo.SpawnZone = ZombieSpawnZone;
            zInfo.EnterZone = ZombieEnterZone;
            zInfo.JumpZone = ZombieJumpZone;
            zInfo.EscapeZone = ZombieEscapeZone;
            zInfo.RealWaitTime = addTime;
            addSimpleSpawnPosOffset = false;

            // A survivor with an enter zone keeps its spawn x, because the flag set here skips the
            // enter-zone offset in the second pass.
            if (ZObj.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
            {
                if (ZombieEnterZone != null)
                {
                    addSimpleSpawnPosOffset = true;
                }
            }

            if (WaveInfo.MAttackProperty1 != -1 && ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList.Count > WaveInfo.MAttackProperty1)
            {
                ZombiePropertyMAttack MAP = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty1];
                if (MAP != null)
                {

                    if (MAP.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver)
                    {
                        GameObject SurviverZombie = null;
                        if (SurviverZombie != null && ZombieEnterZone != null)
                        {
                            addSimpleSpawnPosOffset = true;
                        }
                    }
                }
            }

            // The zombie starts earlier by the walk time from its spawn point, shifted by its
            // divide slot, to the enter zone. Example: spawn x 9, enter 2.8, same z, speed 3.1: 2
            // seconds. SpawnTime 5 at time 1 becomes 3. SpawnTime 2 at time 1 would start in the
            // past, so it starts now and ZoneEnterAddSpeed adds 6.2 - 3.1 = 3.1 to arrive on time.
            if (exitZoneMode == true)
            {
                Vector3 MovePosition = ZombieSpawnZone.GetPosition();
                if (zInfo.TripleDivideSpawnZoneIndex != 0)
                {
                    MovePosition = ZombieSpawnZone.GetPosition();
                    switch ((int)zInfo.TripleDivideSpawnZoneIndex)
                    {
                        case 1:
                            MovePosition.x -= 0.7f;
                            break;
                        case 2:
                            break;
                        case 3:
                            MovePosition.x += 0.7f;
                            break;
                    }
                }

                Vector3 PostionDIst = MovePosition - ZombieEnterZone.GetPosition();



                // Both zones get z from GetSpawnDist with the same arguments, so this distance is
                // in practice only the x gap.
                float zMoveTime = (PostionDIst).magnitude / zombieSpeed;
                float addMoveTime = zInfo.SpawnTime - zMoveTime;
                if (addMoveTime < ObjectManagerScript.StageManagerScript.GetCurrentTime())
                {
                    if (zInfo.SpawnTime - ObjectManagerScript.StageManagerScript.GetCurrentTime() <= 0)
                    {
                        zInfo.SpawnTime = addMoveTime;
                    }
                    else
                    {
                        float upSp = (PostionDIst).magnitude / (zInfo.SpawnTime - ObjectManagerScript.StageManagerScript.GetCurrentTime());
                        zInfo.ZoneEnterAddSpeed = upSp - zombieSpeed;
                        zInfo.SpawnTime = ObjectManagerScript.StageManagerScript.GetCurrentTime();
                    }
                }
                else zInfo.SpawnTime = addMoveTime;
            }



            // Solves -10t^2 - 15t + h = 0 for the fall time from the drop height h = 7 minus the
            // type's height and keeps the smallest positive root. Example: h 5 gives roots -1.78
            // and 0.281, so 0.281. With h at or below 0 no root is positive and dropTime stays 0.
            if (zInfo.VerticalDrop == true)
            {
                float camHeight = spawnPosY - ZObj.GetComponent<Zombie>().GetZombieType().m_Height;
                float dropTime = 0;
                float minus1 = (15f + Mathf.Sqrt(15f * 15f - (4 * -10) * camHeight)) / -20;
                float minus2 = (15 - Mathf.Sqrt(15f * 15f - (4 * -10) * camHeight)) / -20;

                if (0 < minus1 && 0 < minus2)
                {
                    if (minus1 < minus2)
                    {
                        dropTime = minus1;
                    }
                    else
                    {
                        dropTime = minus2;
                    }
                }
                else if (0 < minus1)
                {
                    dropTime = minus1;
                }
                else if (0 < minus2)
                {
                    dropTime = minus2;
                }
                // The spawn moves earlier by the fall time only if that is still in the future;
                // otherwise the zombie drops at its original time.
                float spawnTime = zInfo.SpawnTime - dropTime;
                if (spawnTime > ObjectManagerScript.StageManagerScript.GetCurrentTime())
                {
                    zInfo.SpawnTime = spawnTime;
                }

            }

            float minDis = -1;
            if (minDis == -1)
            {
                minDis = zInfo.SpawnTime;
            }
            else
            {
                if (zInfo.SpawnTime < minDis)
                {
                    minDis = zInfo.SpawnTime;
                }
            }


            // Stores the object on the info; the second pass gets the zombie back from it through
            // m_Zombie.
            zInfo.SetZombie(ZObj);

            

            //9방향 예전거
            if (WaveInfo.objectZone == true)
            {
                // m_CreateZoneDir is the side, -1, 0 or 1, later passed to ZombieFomation.Init.
                // Object-zone waves split at range 5; the others split at NORMAL (3), so range 2
                // gives -1 and range 4 gives 1.
                int ttt = WaveInfo.spawnZoneHeight;
                if (range < 5)
                {
                    ZObj.GetComponent<Zombie>().m_CreateZoneDir = -1;
                }
                else if (range == 5)
                {
                    ZObj.GetComponent<Zombie>().m_CreateZoneDir = 0;
                }
                else
                {
                    ZObj.GetComponent<Zombie>().m_CreateZoneDir = 1;
                }
            }
            else if (range < NORMAL)
            {
                ZObj.GetComponent<Zombie>().m_CreateZoneDir = -1;
            }
            else if (range == NORMAL)
            {
                ZObj.GetComponent<Zombie>().m_CreateZoneDir = 0;
            }
            else
            {
                ZObj.GetComponent<Zombie>().m_CreateZoneDir = 1;
            }

            ZombieCreateList.Add(zInfo);

            TempZombieCreateList.Add(zInfo);
            CreateZombieList.Add(ZObj.GetComponent<Zombie>());
        }


        // Second pass: every info now has its zones and final SpawnTime, so objects can be
        // positioned and configured in the same order they were spawned.
        for (int i = 0; i < TempZombieCreateList.Count; ++i)
        {
            GameObject ZObj = TempZombieCreateList[i].m_Zombie;

            Zombie ZombieScript = ZObj.GetComponent<Zombie>();
            Map.ZombieCreateInfo info = TempZombieCreateList[i];
            
            ZombieScript.m_IsStalkerSpawn = info.IsStalkerSpawn;
            ZombieScript.m_StalkerSpawnDist = info.StalkerSpawnDist;
            
            Vector3 spawnPos;

            //공중좀비 소환시 예외사항
            if (info.VerticalDrop == true)
            {
                // Every path that sets VerticalDrop also creates a JumpZone, so the SetPosition
                // below always has a zone. Stalkers recompute the object-zone formula here because
                // their spawn zone was only a placeholder.
                if (info.IsStalkerSpawn == 1)
                {
                    float currentSpeed = ObjectManagerScript.PlayerScript.m_CurrentSpeed;
                    if (currentSpeed < 10.0f)
                        currentSpeed = 10.0f;
                    int ZZZZZ = WaveInfo.spawnZoneDistance * (int)currentSpeed + WaveInfo.spawnZoneRange;
                    int direction = WaveInfo.spawnZoneHeight;
                    spawnPos = Vector3.zero;
                    spawnPos.z = PCZ;
                    spawnPos.z += ZZZZZ * 3.0f;
                    spawnPos.x += (direction - 5) * 0.7f;
                }
                else
                {
                    spawnPos = info.SpawnZone.GetRandomPosition();
                    if (info.TripleDivideSpawnZoneIndex != 0)
                    {

                        spawnPos = info.SpawnZone.GetPosition();
                        switch ((int)info.TripleDivideSpawnZoneIndex)
                        {

                            case 1:
                                spawnPos.x -= 0.7f;
                                break;
                            case 2:
                                break;
                            case 3:
                                spawnPos.x += 0.7f;
                                break;
                        }

                    }
                }
                // Dropped zombies always start at spawnPosY, and their jump zone is moved to that
                // exact spot, so the drop lands at the spawn point.
                spawnPos.y = spawnPosY;
                ZObj.transform.position = spawnPos;
                ZombieScript.m_SkyJumpDir = 0;

                info.JumpZone.SetPosition(spawnPos);
            }
            else
            {
                // The ±0.7 divide shift is applied here only without an enter zone; enter-zone
                // zombies receive it later through TripleDividePositionOffset instead.
                if (info.TripleDivideSpawnZoneIndex == 0)
                {
                    spawnPos = info.SpawnZone.GetRandomPosition();
                }
                else
                {

                    spawnPos = info.SpawnZone.GetPosition();
                    if (info.EnterZone == null)
                    {
                        switch ((int)info.TripleDivideSpawnZoneIndex)
                        {

                            case 1:
                                spawnPos.x -= 0.7f;
                                break;
                            case 2:
                                break;
                            case 3:
                                spawnPos.x += 0.7f;
                                break;
                        }
                    }

                }

                if (info.IsStalkerSpawn == 1)
                {
                    float currentSpeed = ObjectManagerScript.PlayerScript.m_CurrentSpeed;
                    if (currentSpeed < 10.0f)
                        currentSpeed = 10.0f;

                    int ZZZZZ = WaveInfo.spawnZoneDistance * (int)currentSpeed + WaveInfo.spawnZoneRange;
                    int direction = WaveInfo.spawnZoneHeight;
                    spawnPos = Vector3.zero;
                    spawnPos.z = PCZ;
                    spawnPos.z += ZZZZZ * 3.0f;
                    spawnPos.x += (direction - 5) * 0.7f;

                    // Moving the spawn zone keeps m_spawnZone and the current-zone copy built
                    // below in step with the stalker's real position.
                    info.SpawnZone.SetPosition(spawnPos);
                }

                //쇼커/가고일은 높이 고정.
                if (ZombieScript.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter || ZombieScript.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle
                    || ZombieScript.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)
                {
                    // These kinds keep the height their object had after spawning rather than the
                    // zone's height.
                    spawnPos.y = ZObj.transform.position.y;
                }

                ZObj.transform.position = spawnPos;
                
            }

            // Only the entry-lane height-1 case reaches here: the side of the spawn point picks
            // the jump direction, with x exactly 0 counting as right.
            if (info.JumpZone != null && info.VerticalDrop == false)
            {
                if (spawnPos.x < 0)
                {
                    ZombieScript.m_SkyJumpDir = -1;
                }
                else
                {
                    ZombieScript.m_SkyJumpDir = 1;
                }
            }

            // New survival mode tags every zombie with map set 0 and wave count 0 and keeps only
            // the wave number.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
            {
                ZombieScript.SetWaveNum(0, info.WaveNum, 0);
            }
            else
            {
                ZombieScript.SetWaveNum(info.MapSetIndex, info.WaveNum, info.WaveCountIndex);
            }

            // Cleared first because the zombie object may carry enter zones from an earlier use.
            ZombieScript.m_enterZoneList.Clear();
			
#region  Zone_Move_Timing
			
            if (info.EnterZone != null)
            {
				ZombieScript.SetMoveToEnterZoneState(true);

                ZombieScript.m_enterZoneList.Add(info.EnterZone);

                // Without a divide slot the offset is a random point's distance from the enter
                // zone's centre, so zombies fan out across that zone; with a slot it is -0.7, 0 or
                // 0.7, matching the shift used for the spawn point.
                if (info.TripleDivideSpawnZoneIndex == 0)
                {
					if (addSimpleSpawnPosOffset == false)
					{
						float xPos = info.EnterZone.GetPosition().x - info.EnterZone.GetRandomPosition().x;
						ZombieScript.TripleDividePositionOffset(xPos);
					}
                }
                else
                {
					if (addSimpleSpawnPosOffset == false)
					{
						switch ((int)info.TripleDivideSpawnZoneIndex)
						{

							case 1:
								ZombieScript.TripleDividePositionOffset(-0.7f);
								break;
							case 2:
								ZombieScript.TripleDividePositionOffset(0);
								break;
							case 3:
								ZombieScript.TripleDividePositionOffset(0.7f);
								break;

						}
					}
                }

            }
#endregion

            ZombieScript.m_currentZone = info.SpawnZone;
            ZombieScript.m_spawnZone = info.SpawnZone;
            ZombieScript.m_jumpZone = info.JumpZone;

            // Values are copied into the zombie's own escape zone rather than replacing it, so the
            // zone object built by GetEscapeZone is not kept.
            if (info.EscapeZone != null)
            {
                ZombieScript.m_escapeZone.SetPosition(info.EscapeZone.GetPosition());
                ZombieScript.m_escapeZone.m_width = info.EscapeZone.m_width;
                ZombieScript.m_escapeZone.m_height = info.EscapeZone.m_height;
            }

            ZombieScript.m_escapeZoneMove = info.m_escapeZoneMove;
            ZombieScript.m_SkyMove = TempZombieCreateList[i].SkyMove;
            ZombieScript.m_ZoneEnterAddSpeed = TempZombieCreateList[i].ZoneEnterAddSpeed;
#region Wait_Move
            // The third argument is a distance: RealWaitTime times the player's speed, the same
            // shift applied to the current zone below.
            ZombieScript.SpawnWait(TempZombieCreateList[i].SpawnType, TempZombieCreateList[i].SpawnTime, TempZombieCreateList[i].RealWaitTime * ObjectManagerScript.PlayerScript.GetSpeed());
#endregion

            // A new Zone replaces the one assigned above so that pushing the current zone forward
            // leaves m_spawnZone where it was. Example: RealWaitTime 2 at player speed 10 moves it
            // 20 further along z.
            ZombieScript.m_currentZone = new Zone();
            ZombieScript.m_currentZone.m_center = ZombieScript.m_spawnZone.m_center;
            ZombieScript.m_currentZone.m_width = ZombieScript.m_spawnZone.m_width;
            ZombieScript.m_currentZone.m_height = ZombieScript.m_spawnZone.m_height;

            ZombieScript.m_currentZone.SetPosition(ZombieScript.m_spawnZone.GetPosition());
			
            Vector3 ZZZZZZZ = ZombieScript.m_currentZone.GetPosition();
            ZZZZZZZ.z += TempZombieCreateList[i].RealWaitTime * ObjectManagerScript.PlayerScript.GetSpeed();
            ZombieScript.m_currentZone.SetPosition(ZZZZZZZ);
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
            {
                ObjectManagerScript.StageManagerScript_NewSurvival.SetTargetMapSetRunEndDistance(ZombieScript.transform.position.z);
            }

        }

        TempZombieCreateList.Clear();

        return CreateZombieList;
    }

    /////////////////////////////////////////////////////////////////////////////////////////
    // 웨이브 생성.
    /////////////////////////////////////////////////////////////////////////////////////////
    private void CreateZombieObject(List<MapSet.WaveDetailInfo> WaveInfoList)
    {
		// SortZombieFomation must run first: it writes the formation numbers and crosses into the
		// detail objects that the loop below copies onto each zombie.
		SortZombieFomation();

        m_TempZombieSpawnList.Clear();
        bool firstSurvivor = true;

        // Read once, so every detail of this wave is placed relative to the same player z even
        // though spawning takes several calls.
        float PCZ = ObjectManagerScript.PlayerScript.transform.position.z;
        int m_EnemyCount = 0;

        for (int i = 0; i < WaveInfoList.Count; i++)
        {

            int range = WaveInfoList[i].spawnZoneDistance;
            int ZombieCount = WaveInfoList[i].zombieNum;
            int zombieType = WaveInfoList[i].zombieType[0];
            
            // Types from 1000 up to 1999 are stage objects, not zombies; they take no part in
            // formation grouping.
            if (zombieType >= 1000 && zombieType < 2000)
            {
                ProcessCreateObject(WaveInfoList[i], PCZ);
            }
            else
            {
                List<Zombie> zombie = SetSpawnZombie(WaveInfoList[i], PCZ);

                for (int j = 0; j < zombie.Count; j++)
                {
                    // Only the first survivor of this wave flagged as no-friend is marked as
                    // first; later ones in the same call are left alone.
                    if (zombie[j].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor && firstSurvivor == true)
                    {
                        if (zombie[j].gameObject.GetComponent<Survivor>() && zombie[j].gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor() == true)
                        {
                            firstSurvivor = false;
                            zombie[j].gameObject.GetComponent<Survivor>().SetFirst_NoFriend(true);
                        }
                    }

                    if (zombie[j].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item &&
                        zombie[j].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor &&
                        zombie[j].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer)
                    {
                        m_EnemyCount++;
                    }
                    // m_TempWaveInfoList[i] is WaveInfoList[i] itself, since the two are the same
                    // list; both cross fields are read from MAttackFomationCross1, and the
                    // separate Cross2 value goes to m_MAttackFomationCross2.
                    zombie[j].m_MAttackFomationIndex1 = m_TempWaveInfoList[i].MAttackFomation1;
                    zombie[j].m_MAttackFomationIndex2 = m_TempWaveInfoList[i].MAttackFomation2;
                    zombie[j].m_MAttackFomationCross = m_TempWaveInfoList[i].MAttackFomationCross1;
                    zombie[j].m_MAttackFomationCross1 = m_TempWaveInfoList[i].MAttackFomationCross1;
                    zombie[j].m_MAttackFomationCross2 = m_TempWaveInfoList[i].MAttackFomationCross2;
                    zombie[j].m_RAttackFomationIndex = m_TempWaveInfoList[i].RAttackFomation;
                    zombie[j].m_RAttackFomationCross = m_TempWaveInfoList[i].RAttackFomationCross;
                    zombie[j].SetMAttackTriggerInfo(m_TempWaveInfoList[i].strMAttackTrigger);
                    zombie[j].SetRAttackTriggerInfo(m_TempWaveInfoList[i].strRAttackTrigger);
                    m_TempZombieSpawnList.Add(zombie[j]);
                }

                
                // The first zombie's trigger count decides how many of this detail's zombies
                // switch their second melee attack: -1 means all and any larger number is capped.
                // Example: 5 zombies and a count of 2 flag two distinct random zombies, as picked
                // indices leave the pool.
                if (zombie.Count > 0)
                {
                    int TriggerValue = zombie[0].m_Trigger_ZombieNum;
                    if (TriggerValue == -1)
                    {
                        TriggerValue = zombie.Count;
                    }
                    if (TriggerValue > zombie.Count)
                    {
                        TriggerValue = zombie.Count;
                    }
                    List<int> indexList = new List<int>();
                    indexList.Clear();
                    for (int j = 0; j < zombie.Count; j++)
                    {
                        indexList.Add(j);
                    }
                    for (int j = 0; j < TriggerValue; j++)
                    {
                        int indexRand = UnityEngine.Random.Range(0, indexList.Count);
                        zombie[indexList[indexRand]].m_MAttack2Change = true;
                        indexList.Remove(indexList[indexRand]);
                    }
                }
            }
        }
		ProcessFomation();
    }

	protected void ProcessCreateObject(MapSet.WaveDetailInfo WaveInfo, float PCZ)
	{
		if (WaveInfo == null)
		{
			return;
		}
		// Unlike the zombie paths, the player speed is not clamped to 10 here. Example: speed 0
		// and range 4 put the object at PCZ + 12 whatever the distance.
		int ZZZZZ = WaveInfo.spawnZoneDistance * (int)ObjectManagerScript.PlayerScript.m_CurrentSpeed + WaveInfo.spawnZoneRange;
		int Height = WaveInfo.spawnZoneHeight;
		
		int zombieType = WaveInfo.zombieType[0];
		int zombieCount = WaveInfo.zombieNum;
		
		// A positive count creates one object; zombieNum above 1 still yields a single object.
		if (zombieCount > 0)
		{
			GameObject zombieObject =
                ObjectManagerScript.GetStageObject(zombieType);
			
			// No object available for this type means nothing is placed and the detail is silently
			// consumed.
			if (zombieObject)
			{
                zombieObject.GetComponent<StageObject>().SetStageLevelNum(m_CurrentCreateLevelIndex);
				zombieObject.GetComponent<StageObject>().Initialize();
                zombieObject.GetComponent<StageObject>().SetKillRewardItem(WaveInfo.ItemSize, WaveInfo.ItemNum1, WaveInfo.ItemNum2, WaveInfo.ItemNum3);
				zombieObject.GetComponent<StageObject>().IsDropObject(WaveInfo.IsDrop, (ZZZZZ + 3.0f), WaveInfo.strMAttackTrigger);
				Vector3 ttp = Vector3.zero;
                ttp.z = PCZ;
                ttp.z += ZZZZZ * 3.0f;
                ttp.x += (Height - 5) * 0.7f;
				
				zombieObject.transform.position = ttp;
			}
		}

	}
    /////////////////////////////////////////////////////////////////////////////////////////
    //포메이션 명령 주기
    /////////////////////////////////////////////////////////////////////////////////////////
    private void ProcessFomation()
    {

        // For each kind of formation, the first zombie with a positive index and no formation yet
        // opens a new group and pulls in every later zombie with the same index; those then
        // already have a formation when the outer loop reaches them, so each index forms one
        // group. Index 0 means none.
        for (int j = 0; j < m_TempZombieSpawnList.Count; j++)
        {
            if (m_TempZombieSpawnList[j].GetMAttackFomation1() == null && m_TempZombieSpawnList[j].m_MAttackFomationIndex1 > 0)
            {
                ZombieFomation ZF = ObjectManagerScript.GetZombieFomation();
                ZF.Init(m_TempZombieSpawnList[j].m_MAttackPropertyIndex1, m_TempZombieSpawnList[j].m_CreateZoneDir);
                ZF.AddZombie(m_TempZombieSpawnList[j]);
                m_TempZombieSpawnList[j].SetMAttackFomation1(ZF);

                for (int k = j + 1; k < m_TempZombieSpawnList.Count; k++)
                {
                    if (m_TempZombieSpawnList[j].m_MAttackFomationIndex1 == m_TempZombieSpawnList[k].m_MAttackFomationIndex1)
                    {
                        ZF.AddZombie(m_TempZombieSpawnList[k]);
                        m_TempZombieSpawnList[k].SetMAttackFomation1(ZF);
                    }

                }
                // Only the first melee formation gets InitMAttackFomation; the second melee and
                // ranged groups are left as built.
                ZF.InitMAttackFomation(true);
            }

            if (m_TempZombieSpawnList[j].GetMAttackFomation2() == null && m_TempZombieSpawnList[j].m_MAttackFomationIndex2 > 0)
            {
                ZombieFomation ZF = ObjectManagerScript.GetZombieFomation();
                ZF.Init(m_TempZombieSpawnList[j].m_MAttackPropertyIndex2, m_TempZombieSpawnList[j].m_CreateZoneDir);
                ZF.AddZombie(m_TempZombieSpawnList[j]);
                m_TempZombieSpawnList[j].SetMAttackFomation2(ZF);

                for (int k = j + 1; k < m_TempZombieSpawnList.Count; k++)
                {
                    if (m_TempZombieSpawnList[j].m_MAttackFomationIndex2 == m_TempZombieSpawnList[k].m_MAttackFomationIndex2)
                    {
                        ZF.AddZombie(m_TempZombieSpawnList[k]);
                        m_TempZombieSpawnList[k].SetMAttackFomation2(ZF);
                    }

                }
            }
            if (m_TempZombieSpawnList[j].GetRAttackFomation() == null && m_TempZombieSpawnList[j].m_RAttackFomationIndex > 0)
            {
                ZombieFomation ZF = ObjectManagerScript.GetZombieFomation();
                ZF.Init(m_TempZombieSpawnList[j].m_RAttackPropertyIndex, m_TempZombieSpawnList[j].m_CreateZoneDir);
                ZF.AddZombie(m_TempZombieSpawnList[j]);
                m_TempZombieSpawnList[j].SetRAttackFomation(ZF);

                for (int k = j + 1; k < m_TempZombieSpawnList.Count; k++)
                {
                    if (m_TempZombieSpawnList[j].m_RAttackFomationIndex == m_TempZombieSpawnList[k].m_RAttackFomationIndex)
                    {
                        ZF.AddZombie(m_TempZombieSpawnList[k]);
                        m_TempZombieSpawnList[k].SetRAttackFomation(ZF);
                    }

                }
            }
        }
    }
	/// <summary>
	/// Numbers formations per wave, each attack kind with its own counter starting at 1. With
	/// Fomation -1 every detail gets its own number. Otherwise a detail still at 0 opens a number,
	/// and later details with the same Fomation join it when the enemy manager reports 1 (leader's
	/// cross) or 2 (own cross). Example: A, B, C share Fomation 5; B gets 1 and C gets 0, so A and
	/// B share 1 and C opens 2.
	/// </summary>
	private void SortZombieFomation()
    {
        int FomationIndex = -1;
        int FomationMonsterIndex1 = 0;
        int FomationMonsterIndex2 = 0;
        int FomationMonsterIndex3 = 0;

        for (int j = 0; j < m_TempWaveInfoList.Count; j++)
        {
            if (m_TempWaveInfoList[j].Fomation == -1)
            {
                if (m_TempWaveInfoList[j].MAttackProperty1 >= 0)
                {
                    FomationMonsterIndex1 = FomationMonsterIndex1 + 1;
                    m_TempWaveInfoList[j].MAttackFomation1 = FomationMonsterIndex1;
                }
                if (m_TempWaveInfoList[j].MAttackProperty2 >= 0)
                {
                    FomationMonsterIndex2 = FomationMonsterIndex2 + 1;
                    m_TempWaveInfoList[j].MAttackFomation2 = FomationMonsterIndex2;
                }
                if (m_TempWaveInfoList[j].RAttackProperty >= 0)
                {
                    FomationMonsterIndex3 = FomationMonsterIndex3 + 1;
                    m_TempWaveInfoList[j].RAttackFomation = FomationMonsterIndex3;
                }


                m_TempWaveInfoList[j].MAttackFomationCross1 = m_TempWaveInfoList[j].Cross;
                m_TempWaveInfoList[j].MAttackFomationCross2 = m_TempWaveInfoList[j].Cross;
            }
            else
            {
                
                if (m_TempWaveInfoList[j].MAttackFomation1 == 0 && m_TempWaveInfoList[j].MAttackProperty1 >= 0)
                {
                    FomationMonsterIndex1 = FomationMonsterIndex1 + 1;
                    m_TempWaveInfoList[j].MAttackFomation1 = FomationMonsterIndex1;
                    m_TempWaveInfoList[j].MAttackFomationCross1 = m_TempWaveInfoList[j].Cross;
                    for (int k = j + 1; k < m_TempWaveInfoList.Count; k++)
                    {
                        if (m_TempWaveInfoList[j].Fomation == m_TempWaveInfoList[k].Fomation)
                        {
                            int ff = 1;
                            // Side of each detail from its spawn range, as in SetSpawnZombie:
                            // below 3 is -1, exactly 3 is 0, above is 1; the enemy manager
                            // compares both properties with these sides.
                            if (m_TempWaveInfoList[j].spawnZoneRange < 3)
                            {
                                ff = -1;
                            }
                            else if (m_TempWaveInfoList[j].spawnZoneRange == 3)
                            {
                                ff = 0;
                            }

                            int vv = 1;
                            if (m_TempWaveInfoList[k].spawnZoneRange < 3)
                            {
                                vv = -1;
                            }
                            else if (m_TempWaveInfoList[k].spawnZoneRange == 3)
                            {
                                vv = 0;
                            }

                            int result = ObjectManagerScript.ManagerEnemyScript.
                                CheckSameMAttackFomation(m_TempWaveInfoList[j].MAttackProperty1, ff,
                                m_TempWaveInfoList[k].MAttackProperty1, vv);

                            if (result == 1)
                            {
                                m_TempWaveInfoList[k].MAttackFomation1 = FomationMonsterIndex1;
                                m_TempWaveInfoList[k].MAttackFomationCross1 = m_TempWaveInfoList[j].MAttackFomationCross1;
                            }
                            else if (result == 2)
                            {
                                m_TempWaveInfoList[k].MAttackFomation1 = FomationMonsterIndex1;
                                m_TempWaveInfoList[k].MAttackFomationCross1 = m_TempWaveInfoList[k].Cross;
                            }
                        }

                    }
                }

                if (m_TempWaveInfoList[j].MAttackFomation2 == 0 && m_TempWaveInfoList[j].MAttackProperty2 >= 0)
                {
                    FomationMonsterIndex2 = FomationMonsterIndex2 + 1;
                    m_TempWaveInfoList[j].MAttackFomation2 = FomationMonsterIndex2;
                    m_TempWaveInfoList[j].MAttackFomationCross2 = m_TempWaveInfoList[j].Cross;
                    for (int k = j + 1; k < m_TempWaveInfoList.Count; k++)
                    {
                        if (m_TempWaveInfoList[j].Fomation == m_TempWaveInfoList[k].Fomation)
                        {
                            int ff = 1;
                            if (m_TempWaveInfoList[j].spawnZoneRange < 3)
                            {
                                ff = -1;
                            }
                            else if (m_TempWaveInfoList[j].spawnZoneRange == 3)
                            {
                                ff = 0;
                            }

                            int vv = 1;
                            if (m_TempWaveInfoList[k].spawnZoneRange < 3)
                            {
                                vv = -1;
                            }
                            else if (m_TempWaveInfoList[k].spawnZoneRange == 3)
                            {
                                vv = 0;
                            }

                            int result = ObjectManagerScript.ManagerEnemyScript.
                                CheckSameMAttackFomation(m_TempWaveInfoList[j].MAttackProperty2, ff, 
                                m_TempWaveInfoList[k].MAttackProperty2, vv);

                            if (result == 1)
                            {
                                m_TempWaveInfoList[k].MAttackFomation2 = FomationMonsterIndex2;
                                m_TempWaveInfoList[k].MAttackFomationCross2 = m_TempWaveInfoList[j].MAttackFomationCross2;
                            }
                            else if (result == 2)
                            {
                                m_TempWaveInfoList[k].MAttackFomation2 = FomationMonsterIndex2;
                                m_TempWaveInfoList[k].MAttackFomationCross2 = m_TempWaveInfoList[k].Cross;
                            }
                        }

                    }
                }

                if (m_TempWaveInfoList[j].RAttackFomation == 0 && m_TempWaveInfoList[j].RAttackProperty >= 0)
                {
                    FomationMonsterIndex3 = FomationMonsterIndex3 + 1;
                    m_TempWaveInfoList[j].RAttackFomation = FomationMonsterIndex3;
                    m_TempWaveInfoList[j].RAttackFomationCross = m_TempWaveInfoList[j].Cross;
                    for (int k = j + 1; k < m_TempWaveInfoList.Count; k++)
                    {
                        if (m_TempWaveInfoList[j].Fomation == m_TempWaveInfoList[k].Fomation)
                        {
                            int ff = 1;
                            if (m_TempWaveInfoList[j].spawnZoneRange < 3)
                            {
                                ff = -1;
                            }
                            else if (m_TempWaveInfoList[j].spawnZoneRange == 3)
                            {
                                ff = 0;
                            }

                            int vv = 1;
                            if (m_TempWaveInfoList[k].spawnZoneRange < 3)
                            {
                                vv = -1;
                            }
                            else if (m_TempWaveInfoList[k].spawnZoneRange == 3)
                            {
                                vv = 0;
                            }

                            int result = ObjectManagerScript.ManagerEnemyScript.
                                CheckSameRAttackFomation
                                (m_TempWaveInfoList[j].RAttackProperty,
                                ff,
                                m_TempWaveInfoList[k].RAttackProperty,
                                vv
                                );

                            // Joined ranged formations also take the leader's ranged trigger text,
                            // so the whole group fires on the same trigger.
                            if (result == 1)
                            {
                                m_TempWaveInfoList[k].RAttackFomation = FomationMonsterIndex3;
                                m_TempWaveInfoList[k].RAttackFomationCross = m_TempWaveInfoList[j].RAttackFomationCross;
                                m_TempWaveInfoList[k].strRAttackTrigger = m_TempWaveInfoList[j].strRAttackTrigger;
                            }
                            else if (result == 2)
                            {
                                m_TempWaveInfoList[k].RAttackFomation = FomationMonsterIndex3;
                                m_TempWaveInfoList[k].RAttackFomationCross = m_TempWaveInfoList[k].Cross;
                                m_TempWaveInfoList[k].strRAttackTrigger = m_TempWaveInfoList[j].strRAttackTrigger;
                            }
                        }
                    }
                }
            }
        }
    }
    
    
    //////////////////////////////////////////////////////////////////////////////////////
    public void InitStage()
    {
		// Precondition for StartStage: CheckMakeMap reads m_MapNumberList[0] on the first playing
		// frame, so LevelInfo must list at least one map number and this must have run first.
		m_MapSetObjectList.Clear();
		
		// Random.Range with ints excludes the upper bound, so any of the mission's map-set groups
		// can be picked and an empty group list cannot be.
		int mapsetIndex = UnityEngine.Random.Range(0, m_MissionObject.GetComponent<LevelInfo>().m_MapSetList.Count);
		
		m_MapSetObjectList = m_MissionObject.GetComponent<LevelInfo>().m_MapSetList[mapsetIndex].MapSet;
		
		for (int j = 0; j < m_MapSetObjectList.Count; ++j)
		{
			m_MapSetObjectList[j].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
		}
		
        // The wave clock restarts at 0 before waves are numbered, since InsertWaveInfoFromMapSet
        // starts an empty schedule at m_CurrentWaveNum.
        m_CurrentWaveNum = 0;
		
        m_WaveInfoList.Clear();
		
		for (int i = 0; i < m_MapSetObjectList.Count; ++i)
		{
			InsertWaveInfoFromMapSet(m_MapSetObjectList[i].GetComponent<MapSet>());
		}
		
		for (int i = 0; i < m_MissionObject.GetComponent<LevelInfo>().m_MapNumberList.Length; ++i)
		{
			m_MapNumberList.Add(m_MissionObject.GetComponent<LevelInfo>().m_MapNumberList[i]);
		}
	
		m_CurrentMapNumIndex = 0;
    }
    
	/// <summary>
	/// Appends one map set's waves after the schedule, renumbered from StartWaveNum, one random
	/// detail per slot. Entries are matched by num 0, 1, 2, and so on, so gaps become idle waves.
	/// Example: nums [0,2] starting at 10 give WaveNums 10 and 12, with 11 empty. Each num must be
	/// distinct and non-negative, or the loop never matches every entry and does not end.
	/// </summary>
	void InsertWaveInfoFromMapSet(MapSet ThisMapSet)
    {
		
		int StartWaveNum = 0;
		int BeforeWaveIndex = 0;
		if (m_WaveInfoList.Count != 0)
		{		
			
			// Continuing one past the last queued number keeps the list ordered even when the boss
			// coroutine appends mid-stage.
			StartWaveNum = m_WaveInfoList[m_WaveInfoList.Count - 1].WaveNum + 1;
		}
		else
		{
			StartWaveNum = m_CurrentWaveNum;
		}
		int num = 0;
		while (BeforeWaveIndex != ThisMapSet.m_WaveInfoList.Length)
        {
			
			for (int WaveNumIndex = 0; WaveNumIndex < ThisMapSet.m_WaveInfoList.Length; ++WaveNumIndex)
			{
				if (ThisMapSet.m_WaveInfoList[WaveNumIndex].num == num)
				{
					for (int WaveInfoNumIndex = 0; WaveInfoNumIndex < ThisMapSet.m_WaveInfoList[WaveNumIndex].WaveInfo.Count; ++WaveInfoNumIndex)
					{
						
						WaveInfo TempInfo = new WaveInfo();
						
						TempInfo.WaveNum = StartWaveNum + num;
						
						int WaveDetailListIndex = UnityEngine.Random.Range(0, ThisMapSet.m_WaveInfoList[WaveNumIndex].WaveInfo[WaveInfoNumIndex].waveDetailList.Length);
						
						TempInfo.WaveDetailInfo = ThisMapSet.m_WaveInfoList[WaveNumIndex].WaveInfo[WaveInfoNumIndex].waveDetailList[WaveDetailListIndex];
						
						
						m_WaveInfoList.Add(TempInfo);    
					}
					
					BeforeWaveIndex++;
					// Only the first entry with this num is taken before moving on to the next
					// num.
					break;
				}
			}
			num++;
		}
    }
	

    //////////////////////////////////////////////////////////////////////////////////////
	public void StartReady()
	{

	}
	
	
    //////////////////////////////////////////////////////////////////////////////////////
    public void StartStage()
    {
		// Update starts driving map pieces, the spawn timer and the clock from the next frame.
		m_GamePlaying = true;
    }
    

    //////////////////////////////////////////////////////////////////////////////////////
    private void CheckMakeMap()
    {
        // Runs every playing frame and adds at most one piece and removes at most one piece per
        // call, so a very fast player relies on several frames to catch up.
        Vector3 PlayerPosition = ObjectManagerScript.Player.transform.position;

        //최초 스테이지를 만들어주기 ( 맗은 스테이지는 0,0에 만들어주기 것즈)

        //////////////////////////////////////////////////////////////////////////
        //      일정 거리에 되면 스테이지 미리 만들어주기
        //////////////////////////////////////////////////////////////////////
        if (m_MapObjectList.Count == 0)
        {
            // The first piece sits at the origin and uses map index 0; later pieces are chained 42
            // units from the newest one.
            GameObject TempStage = ObjectManagerScript.AllocStage(m_MapNumberList[m_CurrentMapNumIndex]);
            TempStage.SetActive(true);
            TempStage.transform.position = Vector3.zero;
            m_CurrentMapNumIndex++;
            m_MapObjectList.Add(TempStage);
        }
        else if (ObjectManagerScript.PlayerScript.m_CurrentSpeed > 0)
        {
            GameObject LastStage = m_MapObjectList[m_MapObjectList.Count - 1];

            Vector3 StagePosition = LastStage.transform.position;

            // Moving forward, a piece is added while the player is within 100 of the newest piece.
            // Example: newest at 84, player past -16: a new piece goes to 126.
            if (StagePosition.z - 100.0f < PlayerPosition.z)
            {
                m_CurrentMapNumIndex++;

                if (m_MapNumberList.Count <= m_CurrentMapNumIndex)
                    m_CurrentMapNumIndex = 0;

                GameObject TempStage = ObjectManagerScript.AllocStage(m_MapNumberList[m_CurrentMapNumIndex]);
                TempStage.SetActive(true);
                StagePosition.z += 42.0f;
                TempStage.transform.position = StagePosition;
                m_MapObjectList.Add(TempStage);
            }
        }
        else if (ObjectManagerScript.PlayerScript.m_CurrentSpeed < 0)
        {
            GameObject LastStage = m_MapObjectList[m_MapObjectList.Count - 1];
            Vector3 StagePosition = LastStage.transform.position;

            // Moving backward the chain grows toward negative z: a piece is added 42 behind the
            // newest while the player is within 50 of it.
            if (StagePosition.z + 50.0f > PlayerPosition.z)
            {

                m_CurrentMapNumIndex++;

                if (m_MapNumberList.Count <= m_CurrentMapNumIndex)
                    m_CurrentMapNumIndex = 0;
                GameObject TempStage = ObjectManagerScript.AllocStage(m_MapNumberList[m_CurrentMapNumIndex]);
                TempStage.SetActive(true);
                StagePosition.z -= 42.0f;
                TempStage.transform.position = StagePosition;
                m_MapObjectList.Add(TempStage);
            }
        }
        //////////////////////////////////////////////////////////////////////////
        //      지나간 스테이지 없애주기
        //////////////////////////////////////////////////////////////////////////
        GameObject FirstStage = m_MapObjectList[0];
        Vector3 FistStagePosition = FirstStage.transform.position;

        // The oldest piece is returned to the pool once it is more than 50 behind a forward-moving
        // player or more than 150 ahead of a backward-moving one; at speed 0 the chain neither
        // grows nor shrinks.
        if (ObjectManagerScript.PlayerScript.m_CurrentSpeed > 0)
        {
            if (FistStagePosition.z < PlayerPosition.z - 50.0f)
            {
                ObjectManagerScript.ReleaseStage(FirstStage);
                FirstStage.SetActive(false);
                m_MapObjectList.RemoveAt(0);
            }
        }
        else if (ObjectManagerScript.PlayerScript.m_CurrentSpeed < 0)
        {
            if (FistStagePosition.z > PlayerPosition.z + 150.0f)
            {
                ObjectManagerScript.ReleaseStage(FirstStage);
                FirstStage.SetActive(false);
                m_MapObjectList.RemoveAt(0);
            }
        }
    }
    
    //////////////////////////////////////////////////////////////////////////////////////
    public float GetCurrentPCSpeed()
    {
        // Returns the speed stored here, which only the boss coroutine changes; piece placement
        // and spawn distances use PlayerScript.m_CurrentSpeed instead.
        return m_PlayerSpeed;
    }
    
    //////////////////////////////////////////////////////////////////////////////////////
	public void StopWave()
	{

	}
    //////////////////////////////////////////////////////////////////////////////////////
    public bool ZombieKilledByPlayer(int _mapSetIndex, int _waveNum, int KillScore, bool IsAttackSurvivorZombie, bool Bomb, bool IsFlyZombie)
	{
		// Only the 1945 metal-zombie mode reacts to a kill: unless the player is in berserker
		// unbeatable state, the gauge maximum is refreshed and one point added. The return value
		// is true in every case.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
		{
			if (ObjectManagerScript.PlayerScript.CheckBerserkerUnbeatable() == false)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerMaxGage(ObjectManagerScript.PlayerScript.m_BerserkerMaxGage_1945);
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.AddBerserkerGage(1);
			}
		}
			
        return true;
    }
	
	public void SetDeathAngelAct()
	{
		
	}
	
    //////////////////////////////////////////////////////////////////////////////////////
    public void PauseStageRun()
    {

    }
    //////////////////////////////////////////////////////////////////////////////////////
    public void ZombieDie()
	{
		
	}
    //////////////////////////////////////////////////////////////////////////////////////
    public void ZombieDestroyed(int _mapSetIndex, int _waveNum)
	{

	}

    //////////////////////////////////////////////////////////////////////////////////////
    public void Stop()
	{

	}
    ////////////////////////////////////////////////////////////////////////////////////////
	public void SetStreetLight(ETimeType Type)
	{

	}
    ////////////////////////////////////////////////////////////////////////////////////////
    public void ResumeStageRun()
    {

    }
    ////////////////////////////////////////////////////////////////////////////////////////
    public void ResumeStageRun(float DeltaDist)
	{

    }
    ////////////////////////////////////////////////////////////////////////////////////////
    public void Restart()
    {

    }

    //////////////////////////////////////////////////////////////////////////
    public void MoveMoveZone(Vector3 Move)
    {
        // Forwards the offset to the MoveZoneList found or assigned in Start; called before Start,
        // m_MoveZoneList can still be null.
        m_MoveZoneList.MoveMoveZone(Move);
    }

    //////////////////////////////////////////////////////////////////////////
    public bool GetIsPauseWaveRun()
    {
        // Wave running is never reported as paused, so callers that wait on a pause never wait
        // here.
        return false;
    }
    //////////////////////////////////////////////////////////////////////////
    public bool GetGameConditionClearState()
    {
        return false;
    }

    //////////////////////////////////////////////////////////////////////////
    public Map.ECurveType GetCurrentCurveType()
    {
        return Map.ECurveType.None;
    }
    //////////////////////////////////////////////////////////////////////////
    public Map.ESlopeType GetCurrentSlopeType()
    {
        return Map.ESlopeType.None;
    }
    //////////////////////////////////////////////////////////////////////////
    public virtual int GetCurrentCameraType()
    {
        return 0;
    }
    //////////////////////////////////////////////////////////////////////////
    public Map.MAPType GetCurrentMapType()
	{
		// This manager reports itself as a run map with no curve, no slope and camera type 0,
		// whatever piece the player is on.
		return Map.MAPType.MapType_Run;
    }
    //////////////////////////////////////////////////////////////////////////
    public bool IsWaveRun()
	{
		return true;
    }
    //////////////////////////////////////////////////////////////////////////
    public List<GameObject> GetStageObjectList(float Distance, GameObject checkObject)
	{
		List<GameObject> ResultList = new List<GameObject>();
		return ResultList;
    }
    //////////////////////////////////////////////////////////////////////////
    public MoveZoneList GetMoveZoneList()
    {
        return m_MoveZoneList;
    }

    //////////////////////////////////////////////////////////////////////////
    public float GetCurrentTime()
	{
		// The clock SetSpawnZombie schedules against, in seconds since StartStage, frozen while
		// not playing.
		return m_ElapsedTime;
    }
    //////////////////////////////////////////////////////////////////////////
    public List<StageManager.CurrentStageInfo> GetCurrentStageList()
    {
        List<StageManager.CurrentStageInfo> ResultList
            = new List<StageManager.CurrentStageInfo>();

        return ResultList;
    }

    //////////////////////////////////////////////////////////////////////////
    public void AddCreateZombieCount()
    {

    }


	public void AddRescueFailZombie()
	{
		
	}
	
	public int GetCurrentLevel()
	{
		return 0;
	}
	
	public Zone FindEscapeZone(int zoneDistance, float Z, int Dir)
	{
		return null;
	}
	
	public Zone FindEscapeZone(Zombie zombie, int EscapeZone, float PCZ)
	{
		return null;
	}
	public void DesrotyStageObject(GameObject obj)
	{

	}
	
	public void StartBerserkerMode2()
	{

	}
	//////////////////////////////////////////////////////////////////////////
    public void StartBerserkerMode()
    {

    }

    //////////////////////////////////////////////////////////////////////////
    public bool MeetHostZombie()
    {
        return false;
    }
    //////////////////////////////////////////////////////////////////////////
    public void ImmediatelyStartTargetMapSet(int value)
    {

    }

    /// <summary>
    /// One shared level value object; its zero percentages are raised to 100 in Start, and
    /// GetLevelInfoValue returns it for any level and map set number.
    /// </summary>
    LevelInfo.LevelValue DefaultStateLevelValue = new LevelInfo.LevelValue();

    public LevelInfo.LevelValue GetLevelInfoValue(int LevelNum, int MapsetNum = 0)
    {
        // The same instance goes to every caller, so a change made through one caller's reference
        // is seen by all.
        return DefaultStateLevelValue;
    }

    public float GetLoopZombieScorePercent()
    {
        // The loop percentages and the distance percentage all report 0 here, unlike the 100
        // defaults held in DefaultStateLevelValue.
        return 0;
    }
    public float GetLoopZombiePowerPercent()
    {
        return 0;
    }
    public float GetLoopZombieHPPercent()
    {
        return 0;
    }
    public float GetLoopZombieDamagePercent()
    {
        return 0;
    }
    public float GetLoopBombDamagePercent()
    {
        return 0;
    }
    public float GetDistancePercent()
    {
        return 0;
    }

    public int GetCurrentCreateLevelIndex()
    {
        return 0;
    }


    public void FinishBerserkerMode()
    {

    }


    public void ChangeStageColor(Color BackGroundColor, Color FogColor, float ChangingTime)
    {
    }

    public void ChangeBerserkerColor_BerserkerStageToOrigin()
    {
    }

    public void ChangeBerserkerColor()
    {
    }

    public void BossStart()
    {
    }

    public void BossDie(bool value)
    {
    }

}
