/*
 * Runs an endless survival run. It keeps a chain of stage objects laid end to end ahead of the
 * player and plays zombie waves from a map set picked at random from the configured stages and
 * phases. InitStage starts two coroutines: one sets up sound and the shared lists, and the other
 * runs every frame to top up the stages, drop passed ones and check whether the next map set may
 * start. A map set plays its waves one after another in ImmediatelyStartTargetMapSet2, which holds
 * m_WavePlaying true so no second run can overlap it. When its last wave is done, it resets the
 * move zone and moves on to a random phase of the next stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageManager_NewSurvival : StageManager
{
    /// <summary>
    /// One phase's settings, edited in the Unity inspector. A random element of m_MapSetList is
    /// played with this phase's timing and level percentages.
    /// </summary>
    [System.Serializable]
    public class PhaseSet
    {
        public string Key;
        public float m_CurrentPhaseTotalTime; //. 현재 페이지가 몇초 동안
        public float m_CurrentPhaseTimeGap; //. 구간을 몇초마다 하나씩 돌게 할 것이냐
        public LevelInfo.LevelValue m_LevelValue;
        public GameObject[] m_MapSetList; // . 어떤 phase 에 다른 mapset 들이 나타나게 할 것이냐
    };

    /// <summary>
    /// One stage is a list of phases, and CreateNextStage picks one of them at random.
    /// </summary>
    [System.Serializable]
    public class StageSet
    {
        public string key;
        public PhaseSet[] m_PhaseList;
    };

    public bool m_______________________________________________0;
    /// <summary>
    /// Indexed in order by m_CurrentStageIndex. Once the index passes the end, no further map sets
    /// start.
    /// </summary>
    public StageSet[] m_NewSurvivalStageList;

    /// <summary>
    /// Together with the phase and map set indices below, this selects the active PhaseSet, and
    /// SetLevelValue packs all three into a level key.
    /// </summary>
    private int m_CurrentStageIndex = 0;
    private int m_CurrentPhaseIndex = 0;
    private int m_CurrentMapSetIndex = 0;
    /// <summary>
    /// Copied from the active PhaseSet each time a map set or stage starts.
    /// </summary>
    private float m_CurrentPhaseTotalTime = 0.0f;
    /// <summary>
    /// Grows every frame and is set back to zero only when a new stage starts in CreateNextStage.
    /// </summary>
    private float m_CurrentPhaseElapsedTime = 0.0f;
    /// <summary>
    /// True while a map set's wave coroutine runs. CheckLastLap and ImmediatelyStartTargetMapSet
    /// check it so that only one map set plays at a time.
    /// </summary>
    private bool m_WavePlaying = false;

    // 플레이어 스피드 조절
    public float m_CurrentPlayerSpeed = 14f;
    private void Start()
    {
        DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL;
    }
    private void Update()
    {
        // Speed grows by one unit per second and is capped at 35. Starting from 14, it reaches the
        // cap after 21 seconds.
        m_CurrentPhaseElapsedTime += Time.deltaTime;
        m_CurrentPlayerSpeed += Time.deltaTime;
        if (m_CurrentPlayerSpeed > 35f)
            m_CurrentPlayerSpeed = 35f;
        // The base class's per-frame logic must still run, so it is called after the timers
        // advance.
        base.Update();
    }
	public override void InitStage()
    {
        // Order matters here. StartCoroutine runs each routine up to its first yield, so
        // InitStage_NewSurvival creates m_CurrentStageList before CreateStageObjects reads it on
        // its first pass.
        StartCoroutine(InitStage_NewSurvival());
        StartCoroutine(CreateStageObjects());
    }
    private IEnumerator CreateStageObjects()
    {
        // Never ends; it does one pass per frame for as long as the component runs its coroutines.
        while (true)
        {
            if (ObjectManagerScript != null)
            {
                // When fewer than six stages exist, six more are added in one go. With five
                // present the chain grows to eleven, while removal takes at most one per frame.
                if (GetMadeStageObjectListSize() < 6)
                {
                    CreateStage();
                    CreateStage();
                    CreateStage();
                    CreateStage();
                    CreateStage();
                    CreateStage();
                }

                CheckRemoveStageObject();
                CheckLastLap();
            }

            yield return null;
        }
    }
    void CreateNextMapSet()
    {
        // Stops once the stage index has run past the list, which is how the run ends after the
        // last stage.
        if (m_NewSurvivalStageList.Length <= m_CurrentStageIndex) return;

        // Only the map set is re-rolled here; the phase stays the one chosen when the stage began.
        m_CurrentMapSetIndex = Random.Range(0, m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_MapSetList.Length);
        GameObject TargetMapSetObj = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_MapSetList[m_CurrentMapSetIndex];

        m_CurrentPhaseTotalTime = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_CurrentPhaseTotalTime;
        float CurrentPhaseTimeGap = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_CurrentPhaseTimeGap;

        // Has no effect while a map set is already playing, because of the m_WavePlaying guard.
        ImmediatelyStartTargetMapSet(TargetMapSetObj, CurrentPhaseTimeGap, SetLevelValue());
    }

    void CreateNextStage()
    {
        // The index is incremented even when it passes the end, so later calls to CreateNextMapSet
        // also return early.
        m_CurrentStageIndex++;
        if (m_NewSurvivalStageList.Length > m_CurrentStageIndex)
        {
            // Both phase and map set are chosen at random; phases are not played in order.
            m_CurrentPhaseIndex = Random.Range(0, m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList.Length);
            m_CurrentMapSetIndex = Random.Range(0, m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_MapSetList.Length);
        }
        else
        {
            return;
        }

        GameObject TargetMapSetObj = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_MapSetList[m_CurrentMapSetIndex];
        m_CurrentPhaseTotalTime = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_CurrentPhaseTotalTime;
        float CurrentPhaseTimeGap = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_CurrentPhaseTimeGap;

        ImmediatelyStartTargetMapSet(TargetMapSetObj, CurrentPhaseTimeGap, SetLevelValue());

        m_CurrentPhaseElapsedTime = 0.0f;
    }

    /// <summary>
    /// Copies the active phase's level percentages into a new LevelValue and stores it under a key
    /// built from the three indices. The key is returned for zombies to carry.
    /// </summary>
    public int SetLevelValue()
    {
        LevelInfo.LevelValue LevelValue = new LevelInfo.LevelValue();
        LevelValue.BombDamagePercent = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_LevelValue.BombDamagePercent;
        LevelValue.ZombieHPPercent = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_LevelValue.ZombieHPPercent;
        LevelValue.ZombieScorePercent = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_LevelValue.ZombieScorePercent;
        LevelValue.ZombieDamagePercent = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_LevelValue.ZombieDamagePercent;
        LevelValue.ZombieKillEnergyPercent = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_LevelValue.ZombieKillEnergyPercent;
        LevelValue.IncreaseHPItemPercent = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_LevelValue.IncreaseHPItemPercent;
        LevelValue.ZombiePowerPercent = m_NewSurvivalStageList[m_CurrentStageIndex].m_PhaseList[m_CurrentPhaseIndex].m_LevelValue.ZombiePowerPercent;

        // A zero percentage counts as unset and becomes 100, so fields left at zero in the
        // inspector mean normal strength.
        if (LevelValue.BombDamagePercent == 0.0f)
            LevelValue.BombDamagePercent = 100.0f;
        if (LevelValue.ZombieHPPercent == 0.0f)
            LevelValue.ZombieHPPercent = 100.0f;
        if (LevelValue.ZombieScorePercent == 0.0f)
            LevelValue.ZombieScorePercent = 100.0f;
        if (LevelValue.ZombieDamagePercent == 0.0f)
            LevelValue.ZombieDamagePercent = 100.0f;
        if (LevelValue.ZombieKillEnergyPercent == 0.0f)
            LevelValue.ZombieKillEnergyPercent = 100.0f;
        if (LevelValue.IncreaseHPItemPercent == 0.0f)
            LevelValue.IncreaseHPItemPercent = 100.0f;
        if (LevelValue.ZombiePowerPercent == 0.0f)
            LevelValue.ZombiePowerPercent = 100.0f;

        // Example: stage 1, phase 2 and map set 3 give 1*10000 + 2*100 + 3 = 10203. Keys stay
        // distinct only while the phase and map set indices are below 100.
        int LevelValueIndex = m_CurrentStageIndex * 10000 + m_CurrentPhaseIndex * 100 + m_CurrentMapSetIndex;
        // The same stage, phase and map set always give the same key, so replaying a combination
        // overwrites its earlier entry.
        m_LevelInfoValueList[LevelValueIndex] = LevelValue;
        return LevelValueIndex;
    }

    private void CheckLastLap()
    {
        // The next map set needs three things: the player is past the end distance set by the last
        // wave, no non-item zombies remain, and the player is not in post-damage invulnerability.
        if(false == m_WavePlaying)
        {
            if ((m_TargetMapSetRunEndDistance < ObjectManagerScript.Player.transform.position.z) &&
                (0 == ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem()) &&
                false == ObjectManagerScript.PlayerScript.IsDamagedUnbeatable())
            {
                CreateNextMapSet();
            }
        }
    }
    /// <summary>
    /// Plays every wave of one map set in order, then hands over to the next stage. Runs as a
    /// coroutine started only through ImmediatelyStartTargetMapSet.
    /// </summary>
    IEnumerator ImmediatelyStartTargetMapSet2(GameObject TargetMapSetObj, float CurrentPhaseTimeGap, int LevelValueIndex)
    {
        MapSet TargetMapSet = TargetMapSetObj.GetComponent<MapSet>();
        TargetMapSet.LoadWaveTable(ObjectManagerScript);

        int MaxWaveNum = TargetMapSet.GetMaxWaveNum();
        float LastLapDist = 0.0f;

        m_WavePlaying = true;
        // The bound is inclusive, so waves 0 through MaxWaveNum are all tried.
        for (int j = 0; j <= MaxWaveNum; j++)
        {
            // Each wave waits until the field holds no non-item zombies and the player is no
            // longer in damage invulnerability. This uses the same test as CheckLastLap.
            while(false == (0 == ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem() &&
                false == ObjectManagerScript.PlayerScript.IsDamagedUnbeatable()))
            {
                yield return null;
            }
            
            MapSet.WaveArrayInfo wave = TargetMapSetObj.GetComponent<MapSet>().GetWaveInfo(j);
            // A null or empty wave spawns nothing, but it still counts as one step of the loop.
            if (wave != null && wave.WaveInfo.Count > 0)
            {
                m_TempWaveInfoList.Clear();

                int WaveRandomNum = 0;
                for (int i = 0; i < wave.WaveInfo.Count; i++)
                {
                    int RandomIndex = 0;
                    // A positive styleNum rolls a new variant. A styleNum of zero reuses the last
                    // roll, which starts at 0, so entries can be tied to an earlier entry's
                    // variant.
                    if (wave.WaveInfo[i].styleNum > 0)
                    {
                        WaveRandomNum = Random.Range(0, wave.WaveInfo[i].waveDetailList.Length);
                        RandomIndex = WaveRandomNum;
                    }
                    else
                    {
                        RandomIndex = WaveRandomNum;
                    }

                    MapSet.WaveDetailInfo WaveInfo = wave.WaveInfo[i].waveDetailList[RandomIndex];
                    WaveInfo.Reset();

                    // Only the first zombieType decides the filter. Types 1000–1999 are skipped.
                    // Types 2000–2999 are items kept by chance. Other non-negative types,
                    // including 3000 and above, are always kept. Negative types are dropped.
                    int Type = WaveInfo.zombieType[0];
                    if (Type >= 1000 && Type < 2000)
                    {
                        continue;
                    }
                    else if (Type >= 2000 && Type < 3000)
                    {
                        // Random.Range(0, 100) returns 0–99, so an ItemCreatePercent of 30 keeps
                        // the item on 30 of the 100 values.
                        int Rand = Random.Range(0, 100);
                        if (Rand < WaveInfo.ItemCreatePercent)
                        {
                            m_TempWaveInfoList.Add(WaveInfo);
                        }
                    }
                    else if (Type >= 0)
                    {
                        m_TempWaveInfoList.Add(WaveInfo);
                    }
                    
                }

                // Spawns everything gathered in m_TempWaveInfoList. This also moves
                // m_TargetMapSetRunEndDistance ahead of the player, which is what gates the next
                // map set.
                ProcessCreate_BerserkerZombieAndItem(j, CurrentPhaseTimeGap, LevelValueIndex);
                LastLapDist = m_TargetMapSetRunEndDistance;
            }
        }
        // Cleared before CreateNextStage, because that call goes through
        // ImmediatelyStartTargetMapSet, which would do nothing while the flag is still set.
        m_WavePlaying = false;

        int CheckZoneDistance;
        GameObject Stage = FindStage(0, out CheckZoneDistance);
        
        Zone NearZone = Stage.GetComponent<Map>().GetCenterSpawnZone(0);
        float Distance = NearZone.GetPosition().z;

        if (m_MoveZoneList == null)
            m_MoveZoneList = GetComponent<MoveZoneList>();

        if (Stage != null)
        {
            Zone FarZone = Stage.GetComponent<Map>().GetCenterSpawnZone(2);
            // The move zone runs from the near edge of center spawn zone 2 to the far edge of zone
            // 0, taken as each zone's z minus or plus half its height.
            m_MoveZoneList.InitMoveZone(FarZone.GetPosition().z - FarZone.m_height * 0.5f, NearZone.GetPosition().z + NearZone.m_height * 0.5f, 3.5f, -3.5f);
            
        }

        CreateNextStage();
    }
	public void ImmediatelyStartTargetMapSet(GameObject TargetMapSetObj, float CurrentPhaseTimeGap, int LevelValueIndex)
	{
        // Ignores the request while waves are running, so only one copy of the coroutine plays at
        // a time.
        if(false == m_WavePlaying)
        {
            StartCoroutine(ImmediatelyStartTargetMapSet2(TargetMapSetObj, CurrentPhaseTimeGap, LevelValueIndex));
        }
	}
    private int GetMadeStageObjectListSize()
    {
        return m_CurrentStageList.Count;
    }

    /// <summary>
    /// Checks only the oldest stage, so at most one stage is destroyed per frame. A stage goes once
    /// the player's z is past its z plus its full length.
    /// </summary>
    protected void CheckRemoveStageObject()
    {
        if (m_CurrentStageList.Count > 0)
        {
            GameObject Stage = m_CurrentStageList[0].Stage;

            float StageObjectPos = Stage.transform.position.z;
            float StageObjectLength = Stage.GetComponent<Map>().m_Length;

            if (StageObjectPos + StageObjectLength < ObjectManagerScript.Player.transform.position.z)
            {
                Destroy(Stage);
                m_CurrentStageList.RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// Each new stage is placed right after the last one. Example: the previous stage is at z 50
    /// with length 100 and the new one has length 80, so the new one goes to 50 + 50 + 40 = 140.
    /// </summary>
    void CreateStage()
    {
        GameObject Stage = ObjectManagerScript.AllocStage(1);

        if (m_CurrentStageList.Count == 0)
        {
            // The first stage is shifted by half its length, because placement here treats a
            // stage's z as its center.
            SetPos(Stage, Stage.GetComponent<Map>().m_Length / 2.0f);
        }
        else
        {
            GameObject prevStage = m_CurrentStageList[m_CurrentStageList.Count - 1].Stage;

            float Pos = prevStage.transform.position.z + prevStage.GetComponent<Map>().m_Length / 2.0f + Stage.GetComponent<Map>().m_Length / 2.0f;
            SetPos(Stage, Pos);
        }

        Stage.SetActive(true);

        // Reset after activation, because pooled stages from AllocStage may hold state from an
        // earlier use.
        Stage.GetComponent<Map>().Reset();

        CurrentStageInfo CurrentStageInfo = new CurrentStageInfo();
        CurrentStageInfo.Stage = Stage;
        CurrentStageInfo.MapsetIndex = 1;

        m_CurrentStageList.Add(CurrentStageInfo);
    }
    public IEnumerator InitStage_NewSurvival()
    {
        // Sound is loaded only when this is not the berserker variant of the manager.
        if (m_IsBerserkerStageManager == false)
        {
            ObjectManagerScript.SoundManagerScript.Load_IngameBGMSound();
            ObjectManagerScript.SoundManagerScript.Load_IngameSound();
            ObjectManagerScript.SoundManagerScript.InGameBGM_On();
        }

        ObjectManagerScript.SurvivorManagerScript.ClearRescueHunter();
        m_CurrentRescueFailZombieSize = 0;
        m_RescueFailZombieSize = 0;

        m_Player = ObjectManagerScript.Player;
        m_StageList = ObjectManagerScript.StageListScript;

        // Fresh lists replace any from an earlier run, so stages from a previous session are not
        // carried over.
        m_CurrentStageList = new List<CurrentStageInfo>();
        m_StageObjectList = new List<GameObject>();
        m_MapSetRunList = new List<GameObject>();
        m_BufferStageList = new List<GameObject>();

        // Waits for PreStageRun only in UI mode; otherwise the routine ends at once.
        if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode == true)
            yield return StartCoroutine(PreStageRun());

        yield break;
    }
    /// <summary>
    /// Turns the filtered wave entries into spawned zombies on the stage that matches each entry's
    /// spawn distance. Each zombie gets its formation and trigger data and the level key.
    /// Afterward, the end distance for the next map set is moved forward.
    /// </summary>
    public void ProcessCreate_BerserkerZombieAndItem(int WaveNum, float CurrentPhaseTimeGap, int LevelValueIndex)
    {
        SortZombieFomation();

        m_TempZombieSpawnList.Clear();
        bool bFirst = true;

        float CurrentPhaseTotalTime = CurrentPhaseTimeGap;      
        // This holds the player's z position, not a speed. It is passed to the Map as the
        // reference point for spawning.
        float CurrentPlayerSpeed = ObjectManagerScript.PlayerScript.transform.position.z;

        // The next map set can start only after the player moves 10 units past where this wave
        // began, and SetTargetMapSetRunEndDistance can push that point further.
        m_TargetMapSetRunEndDistance = CurrentPlayerSpeed + 10.0f;

        float RunTime = CurrentPlayerSpeed / 14f;

        for (int i = 0; i < m_TempWaveInfoList.Count; i++)
        {
            int TriggerZArea = m_TempWaveInfoList[i].spawnZoneDistance;
            int ZombieNum = m_TempWaveInfoList[i].zombieNum;

            int CheckZoneDistance = 0;
            GameObject TargetMapset = FindStageTargetMapset(TriggerZArea, out CheckZoneDistance, (int)CurrentPlayerSpeed);
            if (TargetMapset)
            {
                if (m_TempWaveInfoList[i].zombieType[0] >= 2000 && m_TempWaveInfoList[i].zombieType[0] < 3000)
                {
                }
                else if (m_TempWaveInfoList[i].zombieType[0] >= 3000 && m_TempWaveInfoList[i].zombieType[0] < 4000)
                {
                }
                else
                {
                    // Only non-item types are added to the enemy total; types 2000–3999 are left
                    // out.
                    m_TotalEnemyCount += ZombieNum;
                }

                List<Zombie> zombieList = TargetMapset.GetComponent<Map>().SetZombieRespawnInfo(0, WaveNum, i + 1, CheckZoneDistance, RunTime,
                                            CurrentPhaseTotalTime, m_TempWaveInfoList[i], CurrentPlayerSpeed,
                                            m_SelectedWaveSurvivor, CurrentPlayerSpeed);

                for (int zombieIndex = 0; zombieIndex < zombieList.Count; zombieIndex++)
                {
                    // bFirst lives for the whole call, so at most one survivor per wave is marked
                    // as the first no-friend survivor.
                    if (zombieList[zombieIndex].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor && bFirst == true && zombieList[zombieIndex].gameObject.GetComponent<Survivor>() && zombieList[zombieIndex].gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor())
                    {
                        bFirst = false;
                        zombieList[zombieIndex].gameObject.GetComponent<Survivor>().SetFirst_NoFriend(true);
                    }

                    zombieList[zombieIndex].m_MAttackFomationIndex1 = m_TempWaveInfoList[i].MAttackFomation1;
                    zombieList[zombieIndex].m_MAttackFomationIndex2 = m_TempWaveInfoList[i].MAttackFomation2;

                    zombieList[zombieIndex].m_MAttackFomationCross = m_TempWaveInfoList[i].MAttackFomationCross1;
                    zombieList[zombieIndex].m_MAttackFomationCross1 = m_TempWaveInfoList[i].MAttackFomationCross1;
                    zombieList[zombieIndex].m_MAttackFomationCross2 = m_TempWaveInfoList[i].MAttackFomationCross2;

                    zombieList[zombieIndex].m_RAttackFomationIndex = m_TempWaveInfoList[i].RAttackFomation;
                    zombieList[zombieIndex].m_RAttackFomationCross = m_TempWaveInfoList[i].RAttackFomationCross;

                    zombieList[zombieIndex].SetMAttackTriggerInfo(m_TempWaveInfoList[i].strMAttackTrigger);
                    zombieList[zombieIndex].SetRAttackTriggerInfo(m_TempWaveInfoList[i].strRAttackTrigger);

                    zombieList[zombieIndex].SetStageLevelNum(LevelValueIndex);
                    m_TempZombieSpawnList.Add(zombieList[zombieIndex]);
                }

                if (zombieList.Count > 0)
                {
                    // The first zombie's trigger count decides how many get m_MAttack2Change. -1
                    // means all of them, a larger value is capped to the list size, and 0 or any
                    // other negative marks none.
                    int ChangeTotalCnt = zombieList[0].m_Trigger_ZombieNum;
                    if (ChangeTotalCnt == -1)
                        ChangeTotalCnt = zombieList.Count;
                    if (ChangeTotalCnt > zombieList.Count)
                        ChangeTotalCnt = zombieList.Count;

                    m_TempListInt.Clear();

                    for (int changeIndex = 0; changeIndex < zombieList.Count; changeIndex++)
                        m_TempListInt.Add(changeIndex);

                    // Picks without replacement from a list of indices, so each zombie is marked
                    // once at most. For example, 5 zombies with a count of 2 gives two distinct
                    // random zombies.
                    for (int changeIndex = 0; changeIndex < ChangeTotalCnt; changeIndex++)
                    {
                        int RandomIndex = Random.Range(0, m_TempListInt.Count);
                        zombieList[m_TempListInt[RandomIndex]].m_MAttack2Change = true;
                        m_TempListInt.Remove(m_TempListInt[RandomIndex]);
                    }
                }
            }
        }

		// ProcessFomation.
        ProcessFomation();
    }
    public float GetCurrentPlayerSpeed()
    {
        // Returns the value ramped in Update, from 14 up to its cap of 35.
        return m_CurrentPlayerSpeed;
    }
    // 좀비들이 출몰할 위치를 재설정
    public void SetTargetMapSetRunEndDistance(float Dist)
    {
        // The end distance only ever moves forward; a smaller Dist is ignored.
        if (m_TargetMapSetRunEndDistance < Dist)
            m_TargetMapSetRunEndDistance = Dist;
    }
}
