/*
 * Runs a three-way race in which the player competes with two rivals whose progress is replayed
 * from per-section times, on a track that scrolls at the difference between the race speed and the
 * player's own speed. InitStage starts the stage coroutines and, outside UI mode, StartGame, whose
 * coroutine plays a ready and countdown sequence before setting m_RealGameStart; Update does
 * nothing until then. Each frame Update scrolls and recycles track pieces, spawns waves from map
 * sets through CheckDistanceLimit, CheckNextWave and PlayWave, advances the rivals at speeds that
 * CheckGhostSpeedData derives from the section lists built in Start, and ranks everyone in
 * CheckRank. Reaching the finish distance calls GoalInGameEnd, and after the player finishes,
 * StartGoalInCounting_Cont stops the race, records results, fills in any missing finishing order
 * and opens the result popup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class StageManager_PVP : StageManager
{
    /// <summary>
    /// Per-distance record for the player: AddZombieDamage adds damage taken into the first entry
    /// whose m_LimitDistance is at or beyond the current race distance, and Start zeroes the HP,
    /// time and average of every entry.
    /// </summary>
    [Serializable]
    public class GhostData
    {
        public float m_LimitDistance;
        public float m_DecreaseHP;
        public float m_ElapsedTime;
        public float m_Average;
    }

    /// <summary>
    /// HP and speed gain for one zombie of a rival's wave; GetGhostWaveZombieData adds one entry
    /// per zombie counted, so a wave detail with zombieNum 3 gives three identical entries.
    /// </summary>
    [Serializable]
    public class GhostWaveZombieData
    {
        public float m_HP;
        public float m_IncreaseSpeed;
    }

    /// <summary>
    /// One section boundary of a race record: m_LimitDistance is the race distance where the
    /// section ends, m_ElapsedTime the seconds taken to cover it, and m_IsAttackedAnimation marks
    /// sections whose entry may play the attacked animation in CheckCurrentSection.
    /// </summary>
    [Serializable]
    public class NewGhostData
    {
        public float m_LimitDistance;
        public float m_ElapsedTime;
        public bool m_IsAttackedAnimation;
    }

    /// <summary>
    /// Wraps one rival's section list so a list of these can hold one entry per rival, index 0 for
    /// the left rival and 1 for the right.
    /// </summary>
    [Serializable]
    public class NewGhostData2
    {
        public List<NewGhostData> NewGhostDataList2 = new List<NewGhostData>();
    }

    /// <summary>
    /// Nitro kind last started by NitroCameraStart, so ResetBoostSetting knows which camera change
    /// and player settings to undo.
    /// </summary>
    private NitroManager_PVP.ENitroType NitroType = NitroManager_PVP.ENitroType.eNitroType_None;

    /// <summary>
    /// Race speed: MoveStage adds it times the frame time to the player's race distance and scrolls
    /// the track at its difference from the player's speed. Start forces it to 10 and MoveStage
    /// sets it to 0 once the player reaches m_MaxDist.
    /// </summary>
    public float m_MapMovingSpeed;
    /// <summary>
    /// Race distance up to which the current map set run list applies; 0 means no list has been set
    /// up yet, which CheckDistanceLimit uses as its first-time signal.
    /// </summary>
    public float m_CurrentStageLimitDistance;

    /// <summary>
    /// Set by CreateNextMapSet; until then CheckNextWave returns at once, so no follow-up wave can
    /// start.
    /// </summary>
    private bool m_WavePlaying;
    
    /// <summary>
    /// True from PlayWave until PlayWave_Cont finishes, which keeps CheckNextWave from starting
    /// another wave while one is still waiting to spawn.
    /// </summary>
    private bool m_CheckWaveWaitTime;  

    public bool CheckNextSectionFlag;
    /// <summary>
    /// Current indices into the expanded section lists of the left and right rival;
    /// CheckCurrentSection moves each forward by one when the rival passes that section's end.
    /// </summary>
    public int m_LeftRivalCurrentSection = 0;
    public int m_RightRivalCurrentSection = 0;

    
    /// <summary>
    /// Visible track pieces scrolled by MoveStage, oldest first; CheckRemoveMovingStage creates one
    /// for each it destroys, so the count set up at start stays constant.
    /// </summary>
    private List<CurrentStageInfo> m_CurrentMovingStageList = new List<CurrentStageInfo>();
    

    /// <summary>
    /// Level whose map lists drive GetMapNumber and wave setup; set by InitStage_PVP from
    /// m_CurrentCreateLevelIndex.
    /// </summary>
    private GameObject m_CurrentPlayLevel;
    private GameObject m_CurrentPlayMapSet;

    /// <summary>
    /// Map sets of the current run list, copied in CheckDistanceLimit. The two indices below track
    /// the map set and wave playing from it, and m_MapSetIndexInLevelMapsetList is filled by the
    /// level lookup and picks the level values in SetLevelValue.
    /// </summary>
    private List<GameObject> m_CurrentPlayMapSetList = new List<GameObject>();
    private int m_CurrentPlayMapSetIndex;
    private int m_CurrentPlayMapSetWaveIndex;
    private int m_MapSetIndexInLevelMapsetList;

    /// <summary>
    /// Set once CreateStageObjects has built the first invisible stages; gates wave checks, section
    /// tracking and most UI updates in Update.
    /// </summary>
    public bool m_IsStart = false;
    private bool m_InitFlag = false;

    /// <summary>
    /// m_StageNumListIndex walks the map number list of the current distance entry in GetMapNumber;
    /// m_StageCount counts moving stages created so far and fixes the distance range each new one
    /// is chosen for.
    /// </summary>
    private int m_StageNumListIndex;
    private int m_StageCount;

    /// <summary>
    /// Set the first time CheckNextWave finds no living enemies; rivals accumulate distance only
    /// after this, and GetGhostPosition returns zero before it.
    /// </summary>
    public bool m_MeetFirstWave = false;

    /// <summary>
    /// Seconds GhostKillGapWaiting and GhostWaveGapWaiting wait before clearing their flags.
    /// </summary>
    public float m_GhostSpawnGapTime = 0.5f;
    private bool m_GhostWavePlaying = false;
    private bool m_GhostWaveGapWaiting = false;
    private bool m_GhostKillGapWaiting = false;
    private float m_GhostWaveTotalHP = 0.0f;

    private GameObject m_GhostPlayLevel;
    private GameObject m_GhostPlayMapSet;

    private List<GhostData> m_GhostDataList = new List<GhostData>();
    /// <summary>
    /// Player's per-distance records that AddZombieDamage accumulates into; Start zeroes each entry
    /// but adds none.
    /// </summary>
    private List<GhostData> m_MyDataList = new List<GhostData>();

    private int m_GhostPlayMapSetIndex;
    private float m_GhostStageLimitDistance;

    /// <summary>
    /// Current speed of each rival in race distance per second, refreshed by CheckGhostSpeedData
    /// every frame after the first wave; Update replaces a 0 with 1 so a rival never stalls.
    /// </summary>
    private float[] m_CurrentGhostSpeed = new float[2];
    /// <summary>
    /// World position of each rival; CheckNextWave copies the player's position in once, after
    /// which only z is updated, as m_MapStartPoint plus the rival's accrued distance.
    /// </summary>
    private Vector3[] m_CurrentGhostPosition = new Vector3[2];
    /// <summary>
    /// Offset added to each rival's accrued distance to get its world z; MoveStage lowers it by the
    /// same amount it moves the stages, so rivals scroll with the track.
    /// </summary>
    private float m_MapStartPoint;

    /// <summary>
    /// Wave index of the rival map set; -1 so the first increment in GetGhostWaveZombieData lands
    /// on wave 0.
    /// </summary>
    private int m_GhostPlayMapSetWaveIndex = -1;

    private List<GameObject> m_GhostPlayMapSetList = new List<GameObject>();

    /// <summary>
    /// Seconds since the race began, stopped once the player reaches m_MaxDist; shown on the timer
    /// and kept as the player's lap time on finishing.
    /// </summary>
    private float m_GamePlayElapsedTime = 0.0f;
    
    /// <summary>
    /// Race distance covered by each rival, capped at 2000, and the seconds counted while that
    /// rival is below 2000, which GetFinalLapTimeStr shows as its lap time.
    /// </summary>
    private float[] m_GhostAccrueDistance = new float[2];
    private float[] m_GhostRecordTime = new float[2];
    
    /// <summary>
    /// m_PVP_Map limit seen by the previous GetMapNumber call; a change resets m_StageNumListIndex
    /// so each distance entry starts its map list from the top.
    /// </summary>
    private float m_LastLimitDistance;
  
    /// <summary>
    /// Finishing order per PVP_CharacterType value (0 player, 1 left rival, 2 right rival), -1
    /// until that character finishes; StartGoalInCounting_Cont fills the gaps and turns it into the
    /// ranking.
    /// </summary>
    private int[] m_GoalInIndex = new int[3];    
  
    private List<GhostWaveZombieData> m_GhostWaveZombieDataList = new List<GhostWaveZombieData>();
    
    /// <summary>
    /// Raw records per rival: in UI mode Start fills ten sections of 200 units each with times from
    /// the stored rival records, then expands them into m_NewGhostDataList_New.
    /// </summary>
    public List<NewGhostData2> m_NewGhostDataList = new List<NewGhostData2>();
   
    /// <summary>
    /// Player's per-section times: Update adds each frame's time to the first entry whose limit is
    /// at or beyond the race distance, and StartGoalInCounting_Cont reads entries 0 to 9, so the
    /// list needs at least ten entries.
    /// </summary>
    public List<NewGhostData> m_NewMyDataList = new List<NewGhostData>();

    /// <summary>
    /// Race distance at which the player finishes; the rival checks and the goal line use their own
    /// constants of 2000 and 1998, so changing this alone moves only the player's finish.
    /// </summary>
    public float m_MaxDist = 2000f;

    /// <summary>
    /// Expanded records: six sub-sections per raw section, read by CheckGhostSpeedData for speeds
    /// and by CheckCurrentSection for animations.
    /// </summary>
    public List<NewGhostData2> m_NewGhostDataList_New = new List<NewGhostData2>();

    /// <summary>
    /// Makes the player's GoalInGameEnd call happen once even though the finish check runs every
    /// frame.
    /// </summary>
    private bool m_IsGameEnd = false;

    /// <summary>
    /// Speed effect started by NitroEffectStart, kept so the next call can destroy it before
    /// starting another.
    /// </summary>
    private GameObject m_SpeedRunEffect_VeryFast = null;

    /// <summary>
    /// Map set number passed to the all-clear table and to zombies; SetNextMapSet adds the chosen
    /// index to it and the level's run list lookup can overwrite it by reference.
    /// </summary>
    private int m_CurrentMapSetUniqueNumForAllClear;

    /// <summary>
    /// Whether each rival has reached 2000; set in Update, it stops that rival's distance and
    /// decides whether GetFinalLapTimeStr shows its time.
    /// </summary>
    private bool[] m_GoalIn = new bool[2] { false, false };

    /// <summary>
    /// Camera settings and field of view used by NitroCameraStart for the gauge and instant nitro;
    /// the change times are passed to ChangeJumpModeCamera both when the mode is entered and when
    /// it is left.
    /// </summary>
    public ConfigCamera.CameraSetting NitroModeCamera;
    public ConfigCamera.CameraSetting InstantNitroModeCamera;
    public float m_NitroCameraFov = 30.0f;
    public float m_NitroCameraChangeTime = 0.2f;
    public float m_InstantNitroCameraFov = 30.0f;
    public float m_InstantNitroCameraChangeTime = 0.2f;

    /// <summary>
    /// Player's rank from the last CheckRank, 1 to 3, or 0 before the first; a rise in place
    /// triggers the overtake message, and it becomes the recorded rank if the player has not
    /// finished when the race stops.
    /// </summary>
    private int m_CurrentRank = 0;

    /// <summary>
    /// Rival ahead of the other and the one behind as of the last CheckRank, compared on the next
    /// call to tell which rival the player has just passed.
    /// </summary>
    private GameObject m_FirstRival = null;
    private GameObject m_SecondRival = null;

    private float m_Gap1 = 40f;
    private float m_Gap2 = 40f;
    private float m_TestSpeed1 = 2f;
    private float m_TestSpeed2 = 2f;

    /// <summary>
    /// Set when the countdown ends and cleared when the race is stopped; Update returns at once
    /// while it is false.
    /// </summary>
    public bool m_RealGameStart = false;

    /// <summary>
    /// Set by the first GoalInGameEnd call of any character.
    /// </summary>
    private bool m_GoalInSomeOne = false;

    /// <summary>
    /// m_FinalRank_Temp is the rank the next finisher gets, one plus the number already finished;
    /// m_FinalRank and m_FinalLapTime keep the player's values when the player finishes.
    /// </summary>
    private int m_FinalRank = 3;
    private int m_FinalRank_Temp = 1;
    private float m_FinalLapTime = 0.0f;

    /// <summary>
    /// Each rival's speech text is shown at most once per race.
    /// </summary>
    private bool m_UseCharacterText1 = false;
    private bool m_UseCharacterText2 = false;

    private bool m_IsPlayerGoalIn = false;

    /// <summary>
    /// Coin lane state: lateral direction -1, 0 or 1, the position of the last coin placed, and the
    /// coins alive, oldest first.
    /// </summary>
    private int m_ItemDirection = 0;
    private Vector3 m_PrevCoinPos = Vector3.zero;
    private List<GameObject> m_CoinList = new List<GameObject>();

    /// <summary>
    /// Character slots; the values index m_GoalInIndex and the result popup, and Player is an alias
    /// for MyCharacter.
    /// </summary>
    public enum PVP_CharacterType
    {
        MyCharacter,
        LettRival,
        RightRival,
        Player = MyCharacter
    }

    /// <summary>
    /// Number of characters that have finished so far, which is also the order index the next
    /// finisher receives.
    /// </summary>
    private int m_GoalInCount = 0;

    /// <summary>
    /// Second moving stage created, whose countdown lights StartCountingAlarm switches.
    /// </summary>
    private GameObject m_StartMap = null;

    /// <summary>
    /// Holds the goal line prefab until StartGame_Cont replaces it with the spawned instance, which
    /// Update then shifts each frame.
    /// </summary>
    public GameObject m_GoalLineObject = null;

    private void Start()
    {
        base.Start();

        // Sets both rivals to the race speed, zeroes their distance and time, and adds one empty
        // raw and one empty expanded list per rival so later code can index 0 and 1.
        for (int i = 0; i < 2; i++)
        {
            m_CurrentGhostSpeed[i] = m_MapMovingSpeed;

            m_GhostAccrueDistance[i] = 0;
            m_GhostRecordTime[i] = 0;

            m_GoalIn[i] = false;

            NewGhostData2 newdata = new NewGhostData2();
            m_NewGhostDataList_New.Add(newdata);

            NewGhostData2 newdata2 = new NewGhostData2();
            m_NewGhostDataList.Add(newdata2);
        }

        // -1 marks a character that has not finished; StartGoalInCounting_Cont counts these to
        // decide how to fill the order.
        for (int i = 0; i < 3; i++)
        {
            m_GoalInIndex[i] = -1;
        }

        m_Gap1 = UnityEngine.Random.Range(40f, 50f);
        m_Gap2 = UnityEngine.Random.Range(30f, 60f);

        m_TestSpeed1 = UnityEngine.Random.Range(0.5f, 1.5f);
        m_TestSpeed2 = UnityEngine.Random.Range(0.5f, 1.5f);
               
        DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_PVP;

        // In UI mode each rival gets ten sections ending at 200, 400 and so on up to 2000, with
        // times from its stored record; outside UI mode the raw lists stay empty, and so do the
        // expanded ones.
        if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode == true)
        {
            m_NewGhostDataList[0].NewGhostDataList2.Clear();
            m_NewGhostDataList[1].NewGhostDataList2.Clear();

            for (int i = 0; i < 10; i++)
            {
                NewGhostData newdata = new NewGhostData();
                newdata.m_LimitDistance = 200 * (i + 1);
                newdata.m_ElapsedTime = DataManager.Instance().m_MyGameInfo.m_PVPRivalRecord01[i];

                m_NewGhostDataList[0].NewGhostDataList2.Add(newdata);
            }

            for (int i = 0; i < 10; i++)
            {
                NewGhostData newdata = new NewGhostData();
                newdata.m_LimitDistance =  200 * (i + 1);
                newdata.m_ElapsedTime = DataManager.Instance().m_MyGameInfo.m_PVPRivalRecord02[i];

                m_NewGhostDataList[1].NewGhostDataList2.Add(newdata);
            }
        }
        else
        {
           
        }
        
        // Splits each raw section into six sub-sections of equal length whose times alternate
        // above and below one sixth of the section time by 30, 40 and 20 percent, so the six still
        // add up to the section time. Example for a first section with limit 200 and time 30 s:
        // step 33.33 and sixth 5 s give ends 33.33, 66.67, 100, 133.33, 166.67, 200 with times
        // 6.5, 3.5, 7, 3, 6 and 4 s.
        for (int k = 0; k < 2; k++)
        {
            for (int i = 0; i < m_NewGhostDataList[k].NewGhostDataList2.Count; i++)
            {
                // The first section is measured from 0, later ones from the previous section's
                // limit.
                float LimitDistGap = m_NewGhostDataList[k].NewGhostDataList2[0].m_LimitDistance;
                if (i != 0)
                {
                    LimitDistGap = m_NewGhostDataList[k].NewGhostDataList2[i].m_LimitDistance - m_NewGhostDataList[k].NewGhostDataList2[i - 1].m_LimitDistance;
                }
     
                float LimitDistDivTen = LimitDistGap / 6f;
                float ElapsedTimeDivTen = m_NewGhostDataList[k].NewGhostDataList2[i].m_ElapsedTime / 6f;
                float ElapsedTimeDiffer1 = ElapsedTimeDivTen * 0.2f;
                float ElapsedTimeDiffer2 = ElapsedTimeDivTen * 0.4f;
                float ElapsedTimeDiffer3 = ElapsedTimeDivTen * 0.3f;

                NewGhostData newdata = new NewGhostData();
                newdata.m_LimitDistance = m_NewGhostDataList[k].NewGhostDataList2[i].m_LimitDistance - LimitDistDivTen - LimitDistDivTen - LimitDistDivTen - LimitDistDivTen - LimitDistDivTen;
                newdata.m_ElapsedTime = ElapsedTimeDivTen + ElapsedTimeDiffer3;
                // Sub-sections whose time is above the sixth, the slower ones, are the ones
                // flagged for the attacked animation.
                newdata.m_IsAttackedAnimation = true;

                m_NewGhostDataList_New[k].NewGhostDataList2.Add(newdata);



                NewGhostData newdata2 = new NewGhostData();
                newdata2.m_LimitDistance = m_NewGhostDataList[k].NewGhostDataList2[i].m_LimitDistance - LimitDistDivTen - LimitDistDivTen - LimitDistDivTen - LimitDistDivTen;
                newdata2.m_ElapsedTime = ElapsedTimeDivTen - ElapsedTimeDiffer3;
                newdata2.m_IsAttackedAnimation = false;

                m_NewGhostDataList_New[k].NewGhostDataList2.Add(newdata2);

                NewGhostData newdata3 = new NewGhostData();
                newdata3.m_LimitDistance = m_NewGhostDataList[k].NewGhostDataList2[i].m_LimitDistance - LimitDistDivTen - LimitDistDivTen - LimitDistDivTen;
                newdata3.m_ElapsedTime = ElapsedTimeDivTen + ElapsedTimeDiffer2;
                newdata3.m_IsAttackedAnimation = true;

                m_NewGhostDataList_New[k].NewGhostDataList2.Add(newdata3);

                NewGhostData newdata4 = new NewGhostData();
                newdata4.m_LimitDistance = m_NewGhostDataList[k].NewGhostDataList2[i].m_LimitDistance - LimitDistDivTen - LimitDistDivTen;
                newdata4.m_ElapsedTime = ElapsedTimeDivTen - ElapsedTimeDiffer2;
                newdata4.m_IsAttackedAnimation = false;

                m_NewGhostDataList_New[k].NewGhostDataList2.Add(newdata4);


                NewGhostData newdata5 = new NewGhostData();
                newdata5.m_LimitDistance = m_NewGhostDataList[k].NewGhostDataList2[i].m_LimitDistance - LimitDistDivTen;
                newdata5.m_ElapsedTime = ElapsedTimeDivTen + ElapsedTimeDiffer1;
                newdata5.m_IsAttackedAnimation = true;

                m_NewGhostDataList_New[k].NewGhostDataList2.Add(newdata5);

                NewGhostData newdata6 = new NewGhostData();
                newdata6.m_LimitDistance = m_NewGhostDataList[k].NewGhostDataList2[i].m_LimitDistance;
                newdata6.m_ElapsedTime = ElapsedTimeDivTen - ElapsedTimeDiffer1;
                newdata6.m_IsAttackedAnimation = false;
                
                m_NewGhostDataList_New[k].NewGhostDataList2.Add(newdata6);
            }
        }

        // Clears the player's records; no entries are added here.
        for (int i = 0; i < m_MyDataList.Count; i++)
        {
            m_MyDataList[i].m_DecreaseHP = 0.0f;
            m_MyDataList[i].m_ElapsedTime = 0.0f;
            m_MyDataList[i].m_Average = 0.0f;
        }

        // The race speed is set to 10 here, overriding any serialized value.
        m_MapMovingSpeed = 10.0f;
        // The selected PVP stage number indexes m_LevelList; the time type and colour come from
        // the first map set of that level when it has one.
        m_CurrentCreateLevelIndex = DataManager.Instance().m_MyGameInfo.m_PVPSelectStageNo;

        if (m_LevelList.Length != 0 && m_LevelList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().m_MapSetList.Count != 0)
        {
            ObjectManagerScript.MapTimeConfigScript.m_DebugTimeType = m_LevelList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().m_MapSetList[0].m_TimeType;
            ObjectManagerScript.MapTimeConfigScript.ChangeColor(ObjectManagerScript.MapTimeConfigScript.m_DebugTimeType);
        }

        // The start UI stays hidden until StartGame_Cont ends the countdown.
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_VisibleStartUI(false);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // Destroys the moving stages outright, then clears the list; the goal line instance is
        // destroyed only if it exists and is active.
        for (int i = 0; i < m_CurrentMovingStageList.Count; i++)
        {
            GameObject.Destroy(m_CurrentMovingStageList[i].Stage);
        }

        m_CurrentMovingStageList.Clear();

        if (m_GoalLineObject && m_GoalLineObject.active)
        {
            GameObject.Destroy(m_GoalLineObject);
        }
    }

    void Update()
    {
        // Nothing runs, including the base update, until the countdown in StartGame_Cont has
        // ended.
        if (!m_RealGameStart)
        {
            return;
        }
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.PVP_Text(3, m_GamePlayElapsedTime);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.PVP_Text(1, m_MapMovingSpeed);
        base.Update();

        // Once the player's race distance reaches m_MaxDist the finish is handled a single time
        // and the clock stops; otherwise the clock runs every frame.
        if (ObjectManagerScript.PlayerScript.m_RaceTotalDistance >= m_MaxDist)
        {
            if (m_IsGameEnd == false)
            {
                GoalInGameEnd(true, PVP_CharacterType.MyCharacter);

                m_IsGameEnd = true;
            }

        }
        else
        {
            m_GamePlayElapsedTime += Time.deltaTime;
        }

        // Each rival's record time runs until its own distance reaches 2000, independently of the
        // player.
        for (int i = 0; i < 2; i++)
        {
            if (m_GhostAccrueDistance[i] < 2000.0f)
            {
                m_GhostRecordTime[i] += Time.deltaTime;
            }
        }

        // Scroll first, then recycle passed moving stages and release passed invisible ones.
        MoveStage();
        CheckRemoveMovingStage();

        CheckRemoveNonMovingStage();

        if (m_IsStart )
        {
            // Wave progression: the next wave once the current one is cleared, a new run list when
            // the race distance passes the limit, and the one-time rival map set setup.
            CheckNextWave();
           
            CheckDistanceLimit();
            CheckGhostDistanceLimit();

            // The goal line moves by the player's speed minus the race speed times the frame time,
            // so it stays put when the two match; it stops moving once the player has finished.
            if (m_GoalLineObject != null)
            {
                if (m_IsPlayerGoalIn == false)
                {
                    if (m_RealGameStart == true)
                    {

                        Vector3 Pos = m_GoalLineObject.transform.position;
                        Pos.z += (ObjectManagerScript.PlayerScript.GetSpeed() - ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed) * Time.deltaTime;
                        m_GoalLineObject.transform.position = Pos;
                    }
                }
            }

            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.PVP_RaceSpeed(m_MapMovingSpeed);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.PVP_Timer(m_GamePlayElapsedTime);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Lane_MyCharacter(ObjectManagerScript.PlayerScript.m_RaceTotalDistance);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Lane_OtherCharacter(m_GhostAccrueDistance);


            // Player time per section: each frame's time goes to the first section whose limit is
            // at or beyond the race distance, e.g. at distance 350 with limits 200, 400 and so on
            // it goes to the 400 entry; nothing is counted at distance 0.
            float PlayerDist = ObjectManagerScript.PlayerScript.m_RaceTotalDistance;

            if (PlayerDist > 0.0f)
            {
                for (int i = 0; i < m_NewMyDataList.Count; i++)
                {
                    if (m_NewMyDataList[i].m_LimitDistance >= PlayerDist)
                    {
                        m_NewMyDataList[i].m_ElapsedTime += Time.deltaTime;
                        break;
                    }
                }
            }

            

            // Minimap positions are each rival's world z relative to the player's.
            float PlayerZ = ObjectManagerScript.Player.transform.position.z;
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_MiniMap(ObjectManagerScript.PlayerScript.m_GhostRunningCharacter[0].transform.position.z - PlayerZ, ObjectManagerScript.PlayerScript.m_GhostRunningCharacter[1].transform.position.z - PlayerZ);
            
        }

        if (m_RealGameStart)
        {
            CheckRank();
        }

       

        // Rivals advance only after the first wave; their speeds are refreshed from the section
        // lists before moving.
        if (m_MeetFirstWave == true)
        {
            CheckGhostSpeedData();

            for (int i = 0; i < 2; i++)
            {
                if (m_CurrentGhostSpeed[i] == 0)
                {
                    m_CurrentGhostSpeed[i] = 1.0f;
                }

                // A finished rival stops; crossing 2000 clamps its distance and reports the
                // goal-in once, index 0 as the left rival and 1 as the right.
                if (m_GoalIn[i] == false)
                {
                    m_GhostAccrueDistance[i] = m_GhostAccrueDistance[i] + (Time.deltaTime * m_CurrentGhostSpeed[i]);
                }

                if (m_GhostAccrueDistance[i] >= 2000.0f && m_GoalIn[i] == false)
                {
                    m_GhostAccrueDistance[i] = 2000.0f;
                    m_GoalIn[i] = true;

                    if (i == 0)
                    {
                        GoalInGameEnd(false, StageManager_PVP.PVP_CharacterType.LettRival);
                    }
                    else
                    {
                        GoalInGameEnd(false, StageManager_PVP.PVP_CharacterType.RightRival);
                    }
                }
                else
                {
                    // Otherwise the rival's z follows the scrolled start point; on the frame it
                    // finishes, z is not updated.
                    m_CurrentGhostPosition[i].z = m_MapStartPoint + m_GhostAccrueDistance[i];
                }
            }
        }

        // Section tracking runs every frame of the race, even before the first wave.
        CheckCurrentSection();
    }

    public override void InitStage()
    {
        // Builds the invisible stage pool, then starts setup, the invisible-stage builder and the
        // moving-stage builder as coroutines in that order. Outside UI mode InitStage_PVP reaches
        // no yield before setting m_CurrentPlayLevel, so the level is ready when StartGame loads
        // the wave tables straight away.
        ObjectManagerScript.CreateInvisibleStagePool();
       
        StartCoroutine(InitStage_PVP());        
        StartCoroutine(CreateStageObjects());       
        StartCoroutine(CreateMovingStageObjects());
        
        if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode == false)
        {
            StartGame();
        }       
    }

    /// <summary>
    /// Yielding a plain object resumes on the next frame; outside UI mode m_CurrentPlayLevel is set
    /// by then, while in UI mode InitStage_PVP may still be waiting on PreStageRun, and
    /// GetMapNumber then falls back to map 1. Five stages are built, the first ending at z 0 and
    /// each next one abutting the last.
    /// </summary>
    private IEnumerator CreateMovingStageObjects()
    {
        yield return m_CurrentPlayLevel;

        CreateMovingStage();
        CreateMovingStage();
        CreateMovingStage();
        CreateMovingStage();
        CreateMovingStage();
    }

    /// <summary>
    /// Keeps at least six invisible stages: whenever fewer than six remain it appends six more, so
    /// a count of 5 becomes 11, and marks the stage as started. It runs every frame for the life of
    /// the object.
    /// </summary>
    private IEnumerator CreateStageObjects()
    {
        while (true)
        {
            if (ObjectManagerScript != null && m_CurrentStageList.Count < 6)
            {
                CreateStage();
                CreateStage();
                CreateStage();
                CreateStage();
                CreateStage();
                CreateStage();

                m_IsStart = true;
           }

            yield return null;
        }
    }

    /// <summary>
    /// Loads every map set's wave table before starting the ready sequence, by name.
    /// </summary>
    public void StartGame()
    {   
        LoadAllWaveTable();
       
        StartCoroutine("StartGame_Cont");
    }

    /// <summary>
    /// Ready sequence: 3 s of ready pose with the camera animation, then 3 s of countdown, then the
    /// go animation; only after that does the race start and the goal line appear at z 1998.
    /// </summary>
    private IEnumerator StartGame_Cont()
    {
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Ready(true);
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("camera_pvp_ready");
        ObjectManagerScript.PlayerScript.PlayPVP_ReadyAnimation(true);

       
        yield return new WaitForSeconds(3.0f);
        ObjectManagerScript.PlayerScript.PlayPVP_ReadyAnimation(false);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartCounting();

        yield return new WaitForSeconds(3.0f);
        
        ObjectManagerScript.PlayerScript.PlayPVP_GoAnimation();

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Ready(false);
        m_RealGameStart = true;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_VisibleStartUI(true);

        SetPVP_CharacterImages();

        float FinalDist = 1998f;

        
        // Instantiate clones whatever m_GoalLineObject holds, and the field then refers to the
        // clone instead of the prefab.
        m_GoalLineObject = (GameObject)Instantiate(m_GoalLineObject, Vector3.zero, Quaternion.identity);
        if (m_GoalLineObject != null)
        {
            Vector3 Pos = Vector3.zero;
            Pos.z = FinalDist;

            m_GoalLineObject.transform.position = Pos;
        }
    }

    public IEnumerator InitStage_PVP()
    {
        // Sounds are loaded only for the non-berserker variant.
        if (!m_IsBerserkerStageManager)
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
        // Fresh base-class stage lists; CheckRemoveNonMovingStage skips its work while
        // m_CurrentStageList is still null.
        m_CurrentStageList = new List<CurrentStageInfo>();
        m_StageObjectList = new List<GameObject>();
        m_MapSetRunList = new List<GameObject>();
        m_BufferStageList = new List<GameObject>();

      

        // In UI mode setup waits for PreStageRun before any level is picked.
        if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode == true)
        {
            yield return StartCoroutine(PreStageRun());
        }

        m_CurrentPlayMapSetIndex = 0;
        m_CurrentPlayMapSetWaveIndex = 0;
        // The player and the rivals both use the level at m_CurrentCreateLevelIndex.
        m_CurrentPlayLevel = m_LevelList[m_CurrentCreateLevelIndex];
        m_GhostPlayLevel = m_LevelList[m_CurrentCreateLevelIndex];

        // Sets up the first run list right away if a stage is already found.
        CheckDistanceLimit();
    }

    /// <summary>
    /// Only the oldest stage is checked, so at most one is replaced per frame: it is destroyed once
    /// its centre is more than 20 units behind the player, and a new one is appended at the far end
    /// so the count stays the same.
    /// </summary>
    private void CheckRemoveMovingStage()
    {
        if (m_CurrentMovingStageList.Count != 0)
        {
            if (m_CurrentMovingStageList[0].Stage.transform.position.z + 20.0f < ObjectManagerScript.Player.transform.position.z)
            {
                GameObject.Destroy(m_CurrentMovingStageList[0].Stage);
                m_CurrentMovingStageList.RemoveAt(0);

                CreateMovingStage();
            }
        }
    }

    private void MoveStage()
    {

        // At the finish the race speed drops to 0 and nothing scrolls again.
        if (ObjectManagerScript.PlayerScript.m_RaceTotalDistance >= m_MaxDist)
        {
            m_MapMovingSpeed = 0.0f;
            return;
        }

        // Scrolling waits until the player is at or past z 0. Stages shift back by the frame time
        // times the race speed minus the player's speed, while the race distance grows at the full
        // race speed; e.g. race speed 10, player speed 4 and 0.02 s move the stages 0.12 back and
        // add 0.2 to the distance.
        if (ObjectManagerScript.Player.transform.position.z >= 0.0f)
        {
            float Speed = Time.deltaTime * (m_MapMovingSpeed - ObjectManagerScript.PlayerScript.GetPVP_PlayerSpeed());

            m_MapStartPoint -= Speed;

            ObjectManagerScript.PlayerScript.m_RaceTotalDistance += (Time.deltaTime * m_MapMovingSpeed);

            for (int i = 0; i < m_CurrentMovingStageList.Count; i++)
            {
                Vector3 TempPos = m_CurrentMovingStageList[i].Stage.transform.position;
                TempPos.z -= Speed;
                m_CurrentMovingStageList[i].Stage.transform.position = TempPos;
            }
        }
    }

    /// <summary>
    /// Picks the map number for the next moving stage, treating stage n as covering race distance
    /// n*42 to n*42+42. A landmark whose limit falls inside that range wins, e.g. stage 3 covers
    /// 126 to 168 and a landmark at 150 is used. Otherwise the first m_PVP_Map entry whose limit is
    /// at or beyond the start hands out its map numbers in turn; an empty list gives 1, no matching
    /// entry 51, and no level 1.
    /// </summary>
    private int GetMapNumber()
    {
        float NextStageStartDist = m_StageCount * 42;

        if (m_CurrentPlayLevel == null)
            return 1;

        float CurrentStartDist = NextStageStartDist;
        float CurrentEndDist = NextStageStartDist + 42;

        for (int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Landmark_Map.Length; i++)
        {
            
            float IndexDist = m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Landmark_Map[i].m_LimitDistance;

            if (CurrentStartDist <= IndexDist && CurrentEndDist >= IndexDist)
            {
                //landmark              
                return m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Landmark_Map[i].m_MapNumberList[0];
            }
        }

        for (int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map.Length; i++)
        {
            if (NextStageStartDist <= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_LimitDistance)
            {
                // Moving on to a different distance entry restarts its map list.
                if (m_LastLimitDistance != m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_LimitDistance)
                {
                    m_StageNumListIndex = 0;
                    m_LastLimitDistance = m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_LimitDistance;
                }

                if (m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList.Length == 0)
                {
                    //맵 없음.
                    return 1;
                }
                else if (m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList.Length > m_StageNumListIndex)
                {
                    int CurrentStageNumListIndex = m_StageNumListIndex;
                    m_StageNumListIndex++;

                    return m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList[CurrentStageNumListIndex];
                }
                else if(m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList.Length >= 0)
                {
                    m_StageNumListIndex = 0;

                    return m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList[m_StageNumListIndex];
                }
            }
        }

        //landmark아님.
       
        return 51;
    }

    /// <summary>
    /// Allocates the stage for the chosen map number and places it: the first is centred at minus
    /// half its length so it ends at z 0, each later one is centred so its near edge meets the
    /// previous stage's far edge. Example: a last stage at z 21 of length 42 and a new 42-long
    /// stage put the new one at 21 + 21 + 21 = 63.
    /// </summary>
    private void CreateMovingStage()
    {
        int MapNumber = GetMapNumber();

        GameObject NewStage = ObjectManagerScript.AllocStage(MapNumber);

        if (m_CurrentMovingStageList.Count == 0)
        {
            SetPos(NewStage, -NewStage.GetComponent<Map>().m_Length / 2);
        }
        else
        {
            //stage의 길이
            GameObject CurrentLastStage = m_CurrentMovingStageList[m_CurrentMovingStageList.Count - 1].Stage;
   
            float NewStagePosZ = CurrentLastStage.transform.position.z + CurrentLastStage.GetComponent<Map>().m_Length / 2 + NewStage.GetComponent<Map>().m_Length / 2;
       
            SetPos(NewStage, NewStagePosZ);

            // m_StageCount is 1 here only for the second stage, which becomes the start map with
            // the countdown lights.
            if (m_StageCount == 1)
                m_StartMap = NewStage;
        }

        m_StageCount++;

        NewStage.SetActive(true);
        NewStage.GetComponent<Map>().Reset();
              
        CurrentStageInfo NewCurrentStageInfo = new CurrentStageInfo();
        NewCurrentStageInfo.Stage = NewStage;
        NewCurrentStageInfo.MapsetIndex = 1;

        // Street lights follow the current time type.
        NewStage.GetComponent<Map>().SetStreetLight(ObjectManagerScript.MapTimeConfigScript.m_CurrentTimeType);

        m_CurrentMovingStageList.Add(NewCurrentStageInfo);
    }

    /// <summary>
    /// Only the invisible stage pool is created by this override.
    /// </summary>
    public override void CreateStagePool()
    {  
        ObjectManagerScript.CreateInvisibleStagePool();
    }

    /// <summary>
    /// Appends an invisible stage: the first is centred at half its length so it starts at z 0,
    /// later ones abut the last, as in CreateMovingStage.
    /// </summary>
    public override void CreateStage(bool IsForce = false)
    {
        GameObject NewStage = ObjectManagerScript.AllocInvisibleStage();

        if (m_CurrentStageList.Count == 0)
        {
            SetPos(NewStage, NewStage.GetComponent<Map>().m_Length / 2);
        }
        else
        {
            //stage의 길이
            GameObject CurrentLastStage = m_CurrentStageList[m_CurrentStageList.Count - 1].Stage;
           
            float NewStagePosZ = CurrentLastStage.transform.position.z + CurrentLastStage.GetComponent<Map>().m_Length / 2 + NewStage.GetComponent<Map>().m_Length / 2;
           
            SetPos(NewStage, NewStagePosZ);
        }

        NewStage.SetActive(true);
        NewStage.GetComponent<Map>().Reset();

        CurrentStageInfo NewCurrentStageInfo = new CurrentStageInfo();
        NewCurrentStageInfo.Stage = NewStage;
        NewCurrentStageInfo.MapsetIndex = 1;
        m_CurrentStageList.Add(NewCurrentStageInfo);
    }   

    /// <summary>
    /// Arms CheckNextWave by setting m_WavePlaying and sets up the move zone on the stage FindStage
    /// returns for 0, from zone 2's z minus half its height to zone 0's z plus half its height,
    /// with x bounds 3.5 and -3.5. m_CurrentPlayMapSet must already be set, which
    /// CheckDistanceLimit does through SetNextMapSet first.
    /// </summary>
    private void CreateNextMapSet()
    {
        MapSet CreatedMapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();

        int planNum = CreatedMapSet.GetMaxWaveNum();
        float nextWaveTime = 0;
        m_WavePlaying = true;

        int FindStageIndex;
        GameObject nextStage = FindStage(0, out FindStageIndex);
        Zone PopupZone = nextStage.GetComponent<Map>().GetCenterSpawnZone(0);

        float PopupZone_Z_Pos = PopupZone.GetPosition().z;

        // The move zone list is looked up once and cached.
        if (m_MoveZoneList == null)
        {
            m_MoveZoneList = GetComponent<MoveZoneList>();
        }


        if (nextStage != null)
        {
            Zone PopupZone2 = nextStage.GetComponent<Map>().GetCenterSpawnZone(2);

            m_MoveZoneList.InitMoveZone(PopupZone2.GetPosition().z - (PopupZone2.m_height * 0.5f), PopupZone.GetPosition().z + (PopupZone.m_height * 0.5f), 3.5f, -3.5f);
        }
    }

    /// <summary>
    /// Level mode loads the tables of every map set in every map set list of the level; map set
    /// mode loads each entry of m_MapSetList; with neither flag nothing is loaded.
    /// </summary>
    private void LoadAllWaveTable()
    { 
        if (m_LevelUse)
        {
            for (int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList.Count; i++)
            {
                for (int j = 0; j < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[i].MapSet.Count; j++)
                {
                    m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[i].MapSet[j].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
                }
            }
        }
        else if (m_MapSetUse)
        {
            for (int i = 0; i < m_MapSetList.Length; i++)
            {
                m_MapSetList[i].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
            }
        }
    }

    private void CheckNextWave()
    {
        if (m_WavePlaying == false)
        {
            return;
        }

        if (m_CheckWaveWaitTime == true)//다음 웨이브가 현재 캐릭터와 존의 거리가 너무 가까운지 ㅊㅋ
        {
            return;
        }

        // Moves on only when the non-item enemies with no HP are at least as many as all non-item
        // enemies, i.e. none is left alive, and the player is not in the damaged unbeatable state.
        if (ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem() <= ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem_NoHP() && ObjectManagerScript.PlayerScript.IsDamagedUnbeatable() == false)
        {
            // On the first clear the rivals start at the player's position with the race speed
            // minus the player's speed, which CheckGhostSpeedData replaces later in the same
            // Update.
            if (m_MeetFirstWave == false)
            {
                for (int i = 0; i < 2; i++)
                {
                    m_CurrentGhostSpeed[i] = m_MapMovingSpeed - ObjectManagerScript.PlayerScript.GetPVP_PlayerSpeed();

                    m_CurrentGhostPosition[i] = ObjectManagerScript.Player.transform.position;
                }

                m_MeetFirstWave = true;
            }           

            m_CurrentPlayMapSetWaveIndex++;                           
            
            MapSet CreatedMapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();      
          
            int WaveMaxNum = CreatedMapSet.GetMaxWaveNum();

            // The wave index may equal the maximum before it wraps, e.g. with a maximum of 3,
            // waves 0 to 3 play before moving to the next map set at wave 0. Past the last map set
            // the last one is played again.
            if (WaveMaxNum < m_CurrentPlayMapSetWaveIndex)
            {
                m_CurrentPlayMapSetWaveIndex = 0;
                m_CurrentPlayMapSetIndex++;               

                if (m_CurrentPlayMapSetIndex >= m_CurrentPlayMapSetList.Count)
                {
                    m_CurrentPlayMapSetIndex = m_CurrentPlayMapSetList.Count - 1;
                    SetNextMapSet(m_CurrentPlayMapSetIndex);
                    CreatedMapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();
                }
                else
                {
                    SetNextMapSet(m_CurrentPlayMapSetIndex);
                    CreatedMapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();                   
                }
            }

            PlayWave(CreatedMapSet);
        }
    }

    /// <summary>
    /// Finds the invisible stage the player is inside and returns the time to cover the distance to
    /// its far end reduced by 14 while more than 14 remains, at the player's speed. Example: 40
    /// units left becomes 26, then 12, and at speed 6 the wait is 2 s. Returns 0 when no stage
    /// contains the player.
    /// </summary>
    private float CheckWaveWaitTime()
    {
        float PlayerZ = ObjectManagerScript.Player.transform.position.z;

        float MinusLength = 0.0f;

        for (int i = 0; i < m_CurrentStageList.Count; i++)
        {
            float HalfLength = m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2f;
            float StageZ = m_CurrentStageList[i].Stage.transform.position.z - HalfLength;
            if (StageZ < PlayerZ)
            {
                float StageEndPosition = m_CurrentStageList[i].Stage.transform.position.z + HalfLength;
                if (StageEndPosition > PlayerZ)
                {
                    MinusLength = StageEndPosition - PlayerZ;

                    while (true)
                    {
                        if (MinusLength - 14f > 0)
                        {
                            MinusLength = MinusLength - 14f;
                        }
                        else
                        {
                            break;
                        }
                    }

                    float ReturnTime = MinusLength / ObjectManagerScript.PlayerScript.GetSpeed();

                    return ReturnTime;
                }
            }
        }

        

        return 0.0f;
    }

    /// <summary>
    /// Waits CheckWaveWaitTime, then sorts the current wave's details: types 1000 to 1999 spawn at
    /// once as single objects, 2000 to 2999 are kept with the detail's ItemCreatePercent chance,
    /// other non-negative types are kept and negative ones dropped; kept details are spawned
    /// together by ProcessCreate_PVPZombieAndItem.
    /// </summary>
    private IEnumerator PlayWave_Cont(MapSet PlayMapSet)
    {
        yield return new WaitForSeconds(CheckWaveWaitTime());
        
        MapSet.WaveArrayInfo wave = PlayMapSet.GetWaveInfo(m_CurrentPlayMapSetWaveIndex);       

        if (wave != null)
        {
            if (wave.WaveInfo.Count > 0)
            {           
                m_TempWaveInfoList.Clear();

                int WaveRandomNum = 0;//item, 좀비 모두 경우에는 item 랜덤을 가져온 후 좀비에서도 같은 랜덤채용.
                int WaveLegth = wave.WaveInfo.Count;

                for (int i = 0; i < WaveLegth; i++)
                {
                    int styleNum = 0;

                    // A detail with styleNum above 0 draws a new random style; one with 0 reuses
                    // the last draw, which starts at 0.
                    if (wave.WaveInfo[i].styleNum > 0)
                    {
                        WaveRandomNum = UnityEngine.Random.Range(0, wave.WaveInfo[i].waveDetailList.Length);
                        styleNum = WaveRandomNum;
                    }
                    else
                    {
                        styleNum = WaveRandomNum;
                    }
                    MapSet.WaveDetailInfo WaveInfo = wave.WaveInfo[i].waveDetailList[styleNum];
                    WaveInfo.Reset();

                    int ZombieType = WaveInfo.zombieType[0];

                    if (ZombieType >= 1000 && ZombieType < 2000)
                    {
                        ProcessCreateObject_PVP(WaveInfo, 0);
                    }
                    else if (ZombieType >= 2000 && ZombieType < 3000)
                    {
                        // Range(0, 100) gives 0 to 99, so a percent of 30 means a 30 percent
                        // chance and 100 means always.
                        int Rand = UnityEngine.Random.Range(0, 100);

                        if (Rand < WaveInfo.ItemCreatePercent)
                        {
                            m_TempWaveInfoList.Add(WaveInfo);
                        }
                    }
                    else if (ZombieType >= 0)
                    {
                        m_TempWaveInfoList.Add(WaveInfo);
                    }
                }
                
                ProcessCreate_PVPZombieAndItem(m_CurrentPlayMapSetWaveIndex, 0.0f, SetLevelValue());
            }
        }

        // Clearing the flag last lets CheckNextWave start another wave, even when the wave was
        // missing or empty.
        m_CheckWaveWaitTime = false;
    }

    /// <summary>
    /// Places one object ahead of the player: the zone size is distance times 10 plus range, the z
    /// offset three times that, and height 5 maps to x 0 with 0.7 per step. Example: distance 1,
    /// range 2 and height 7 give size 12, a z offset of 36 and x 1.4. Nothing is placed for a
    /// zombieNum of 0 or when no object is returned.
    /// </summary>
    private void ProcessCreateObject_PVP(MapSet.WaveDetailInfo  WaveInfo, int MapsetIndex)
    {
        if (m_IsBerserkerStageManager)
        {
            return;
        }

        if (WaveInfo == null)
        {
            return;
        }

        int SpawnZoneDetailSize = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
        int SpawnHeight = WaveInfo.spawnZoneHeight;

        int ZombieType = WaveInfo.zombieType[0];
        int ZombieNum = WaveInfo.zombieNum;

        if (ZombieNum > 0)
        {
            GameObject NewStageObject = ObjectManagerScript.GetStageObject(ZombieType);

            if (NewStageObject )
            {
                float CurrentPhaseDist = ObjectManagerScript.PlayerScript.transform.position.z;
                float CurrentStartDist = CurrentPhaseDist / 14f;
              
                NewStageObject.GetComponent<StageObject>().SetStageLevelNum(m_CurrentCreateLevelIndex);
                NewStageObject.GetComponent<StageObject>().Initialize();
                NewStageObject.GetComponent<StageObject>().SetKillRewardItem(WaveInfo.ItemSize, WaveInfo.ItemNum1, WaveInfo.ItemNum2, WaveInfo.ItemNum3);
                NewStageObject.GetComponent<StageObject>().IsDropObject(WaveInfo.IsDrop, SpawnZoneDetailSize + 3f, WaveInfo.strMAttackTrigger);
                Vector3 NewPosition = new Vector3();
                NewPosition = Vector3.zero;

                NewPosition.z = CurrentPhaseDist;
                NewPosition.z += (SpawnZoneDetailSize * 3f);
                NewPosition.x += ((SpawnHeight - 5) * 0.7f);

                NewStageObject.transform.position = NewPosition;
                m_StageObjectList.Add(NewStageObject);
            }
        }
    }

    /// <summary>
    /// Sets the wait flag before starting the coroutine by name, so CheckNextWave is blocked from
    /// this frame on.
    /// </summary>
    private void PlayWave(MapSet PlayMapSet)
    {
        m_CheckWaveWaitTime = true;
        
        StartCoroutine("PlayWave_Cont", PlayMapSet);
    }

    /// <summary>
    /// Copies the level values of the current level map set, turning any 0 percentage into 100,
    /// stores the copy in m_LevelInfoValueList at the same index and returns that index for zombies
    /// to look up. Example: ZombieHPPercent 0 becomes 100, while 150 stays 150.
    /// </summary>
    public int SetLevelValue()
    {
        LevelInfo.LevelValue NewLevelValue = new LevelInfo.LevelValue();
        LevelInfo.LevelValue LevelValue = m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue;

        NewLevelValue.BombDamagePercent = LevelValue.BombDamagePercent;
        NewLevelValue.ZombieHPPercent = LevelValue.ZombieHPPercent;
        NewLevelValue.ZombieScorePercent = LevelValue.ZombieScorePercent;
        NewLevelValue.ZombieDamagePercent = LevelValue.ZombieDamagePercent;
        NewLevelValue.ZombieKillEnergyPercent = LevelValue.ZombieKillEnergyPercent;
        NewLevelValue.IncreaseHPItemPercent = LevelValue.IncreaseHPItemPercent;
        NewLevelValue.ZombiePowerPercent = LevelValue.ZombiePowerPercent;

        if (NewLevelValue.BombDamagePercent == 0)
        {
            NewLevelValue.BombDamagePercent = 100;
        }

        if (NewLevelValue.ZombieHPPercent == 0)
        {
            NewLevelValue.ZombieHPPercent = 100;
        }

        if (NewLevelValue.ZombieScorePercent == 0)
        {
            NewLevelValue.ZombieScorePercent = 100;
        }

        if (NewLevelValue.ZombieDamagePercent == 0)
        {
            NewLevelValue.ZombieDamagePercent = 100;
        }

        if (NewLevelValue.ZombieKillEnergyPercent == 0)
        {
            NewLevelValue.ZombieKillEnergyPercent = 100;
        }

        if (NewLevelValue.IncreaseHPItemPercent == 0)
        {
            NewLevelValue.IncreaseHPItemPercent = 100;
        }

        if (NewLevelValue.ZombiePowerPercent == 0)
        {
            NewLevelValue.ZombiePowerPercent = 100;
        }

        int ReturnIndex = m_MapSetIndexInLevelMapsetList;
        m_LevelInfoValueList[ReturnIndex] = NewLevelValue;
       

        return ReturnIndex;
    }

    public void ProcessCreate_PVPZombieAndItem(int WaveNum, float CurrentPhaseTimeGap, int LevelValueIndex)
    {
        // Spawns every kept wave detail relative to the player's current z; that z divided by 14
        // is passed on as the start distance, and the map set run end is set 10 past the player.
        SortZombieFomation();

        m_TempZombieSpawnList.Clear();

        float CurrentPhaseDist = ObjectManagerScript.PlayerScript.transform.position.z;
        m_TargetMapSetRunEndDistance = CurrentPhaseDist + 10.0f;
        float CurrentStartDist = CurrentPhaseDist / 14f;
        int SideMarkTargetZombieIndex = 0;


        bool IsMarkMaxZombieDemageFirst = true;

        for (int i = 0; i < m_TempWaveInfoList.Count; i++)
        {
            int SpawnZoneDist = m_TempWaveInfoList[i].spawnZoneDistance;
            int MobNum = m_TempWaveInfoList[i].zombieNum;

            int OutMapsetIndex = 0;
            GameObject NewStageObject = FindStageTargetMapset(SpawnZoneDist, out OutMapsetIndex, (int)CurrentPhaseDist );
            
            // Details whose target stage is not found are skipped; types 2000 to 3999 do not add
            // to m_TotalEnemyCount.
            if (NewStageObject != null)
            {
                if (m_TempWaveInfoList[i].zombieType[0] >= 2000 && m_TempWaveInfoList[i].zombieType[0] < 3000)
                {
                }
                else
                {
                    if (m_TempWaveInfoList[i].zombieType[0] >= 3000 && m_TempWaveInfoList[i].zombieType[0] < 4000)
                    {

                    }
                    else
                    {
                        m_TotalEnemyCount += MobNum;
                    }
                }

                List<Zombie> ZombieList = NewStageObject.GetComponent<Map>().SetZombieRespawnInfo(0, WaveNum, i + 1, OutMapsetIndex, CurrentStartDist, CurrentPhaseTimeGap, m_TempWaveInfoList[i], CurrentPhaseDist, m_SelectedWaveSurvivor, CurrentPhaseDist);
               
                for (int j = 0; j < ZombieList.Count; j++)
                {
                  

                    if (ZombieList[j].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
                    {
                        // Only the first survivor of the whole wave that reports no friend is
                        // flagged.
                        if (IsMarkMaxZombieDemageFirst == true)
                        {
                            if (ZombieList[j].gameObject.GetComponent<Survivor>())
                            {
                                if (ZombieList[j].gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor() == true)
                                {
                                    IsMarkMaxZombieDemageFirst = false;
                                    ZombieList[j].gameObject.GetComponent<Survivor>().SetFirst_NoFriend(true);
                                }
                            }
                        }
                    }

                    // Items, survivors and footballers are not counted as side-mark targets; the
                    // count goes to the all-kill table.
                    if (ZombieList[j].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item && ZombieList[j].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor && ZombieList[j].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer)
                    {
                        SideMarkTargetZombieIndex++;
                    }

                    ZombieList[j].m_MAttackFomationIndex1 = m_TempWaveInfoList[i].MAttackFomation1;
                    ZombieList[j].m_MAttackFomationIndex2 = m_TempWaveInfoList[i].MAttackFomation2;
                    ZombieList[j].m_MAttackFomationCross = m_TempWaveInfoList[i].MAttackFomationCross1;
                    ZombieList[j].m_MAttackFomationCross1 = m_TempWaveInfoList[i].MAttackFomationCross1;
                    ZombieList[j].m_MAttackFomationCross2 = m_TempWaveInfoList[i].MAttackFomationCross2;

                    ZombieList[j].m_RAttackFomationIndex = m_TempWaveInfoList[i].RAttackFomation;
                    ZombieList[j].m_RAttackFomationCross = m_TempWaveInfoList[i].RAttackFomationCross;

                    ZombieList[j].SetMAttackTriggerInfo(m_TempWaveInfoList[i].strMAttackTrigger);
                    ZombieList[j].SetRAttackTriggerInfo(m_TempWaveInfoList[i].strRAttackTrigger);
                
                    ZombieList[j].SetStageLevelNum(LevelValueIndex);
                    ZombieList[j].SetWaveNum(m_CurrentMapSetUniqueNumForAllClear, WaveNum, 0);

                    m_TempZombieSpawnList.Add(ZombieList[j]);
                }

                // Chooses Trigger_ZombieNum distinct zombies at random to switch attack: -1 means
                // all, and larger values are clamped to the count. Example: five zombies with a
                // trigger of 2 mark two different random ones.
                if (ZombieList.Count > 0)
                {
                    int Trigger_ZombieNum = ZombieList[0].m_Trigger_ZombieNum;
                    if (Trigger_ZombieNum == -1)
                    {
                        Trigger_ZombieNum = ZombieList.Count;
                    }

                    if (Trigger_ZombieNum > ZombieList.Count)
                    {
                        Trigger_ZombieNum = ZombieList.Count;
                    }

                    m_TempListInt.Clear();
                    for (int j = 0; j < ZombieList.Count; j++)
                    {
                        m_TempListInt.Add(j);
                    }

                    for (int j = 0; j < Trigger_ZombieNum; j++)
                    {
                        int Rand = UnityEngine.Random.Range(0, m_TempListInt.Count);

                        ZombieList[m_TempListInt[Rand]].m_MAttack2Change = true;

                        m_TempListInt.Remove(m_TempListInt[Rand]);
                    }
                }
             
            }
        }

        // The all-kill table and the formation step run after every detail has been spawned.
        AddZombieAllKillTable(m_CurrentMapSetUniqueNumForAllClear, WaveNum, SideMarkTargetZombieIndex);

        ProcessFomation();
    }

    /// <summary>
    /// Releases at most one invisible stage per frame, the oldest, once its centre plus its full
    /// length is behind the player.
    /// </summary>
    private void CheckRemoveNonMovingStage()
    {
        if (m_CurrentStageList == null)
        {
            return;
        }

        if (m_CurrentStageList.Count != 0)
        {
            GameObject NewStage = m_CurrentStageList[0].Stage;
            float Dist = NewStage.transform.position.z;
            float Length = NewStage.GetComponent<Map>().m_Length;
            if( Dist + Length < ObjectManagerScript.Player.transform.position.z )
            {
                ObjectManagerScript.ReleaseIvisibleStage(NewStage);
                m_CurrentStageList.RemoveAt(0);
            }
        }
    }

    private void CheckDistanceLimit()
    {
        // Level mode: once the race distance passes the current limit, the level returns the limit
        // for that distance and updates the all-clear number and map set index by reference.
        if (m_LevelUse)
        {
            if (m_CurrentPlayLevel != null)
            {
                int FindStageIndex;
                GameObject nextStage = FindStage(0, out FindStageIndex);
                // Nothing happens until FindStage returns a stage.
                if (nextStage == null)
                {
                    return;
                }

                if (m_CurrentStageLimitDistance < ObjectManagerScript.PlayerScript.m_RaceTotalDistance)
                {
                    float LimitDistance = m_CurrentPlayLevel.GetComponent<LevelInfo>().GetMapSetRunListForPVP(ObjectManagerScript.PlayerScript.m_RaceTotalDistance, ref m_CurrentMapSetUniqueNumForAllClear, ref m_MapSetIndexInLevelMapsetList);

                    
                    // Only a larger limit starts a new run list: it is copied and map set 0 with
                    // wave 0 is played again. On the very first list (limit 0) CreateNextMapSet
                    // also runs, which arms CheckNextWave.
                    if(m_CurrentStageLimitDistance < LimitDistance)
                    {
                        m_CurrentPlayMapSetList.Clear();

                        for (int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().GetMapSetRunList().Count; i++)
                        {
                            m_CurrentPlayMapSetList.Add(m_CurrentPlayLevel.GetComponent<LevelInfo>().GetMapSetRunList()[i]);
                        }

                        if (m_CurrentStageLimitDistance == 0)
                        {
                            SetNextMapSet(0);
                            CreateNextMapSet();
                        }

                        //StageManager에 변화가 일어나면 인덱스부터 변화시켜줘야 함.

                        m_CurrentPlayMapSetIndex = 0;
                        m_CurrentPlayMapSetWaveIndex = 0;                       

                        SetNextMapSet(m_CurrentPlayMapSetIndex);
                        m_CurrentStageLimitDistance = LimitDistance;

                        PlayWave(m_CurrentPlayMapSet.GetComponent<MapSet>());
                    }
                }                
            }            
        }
        else if (m_MapSetUse)
        {
            // Map set mode sets up once: all map sets are used and the limit jumps to 100000, so
            // this branch does not repeat.
            int FindStageIndex;
            GameObject nextStage = FindStage(0, out FindStageIndex);
            if (nextStage == null)
            {
                return;
            }           
            if( m_CurrentStageLimitDistance == 0.0f )
            {
                m_CurrentPlayMapSetList.Clear();

                for (int i = 0; i < m_MapSetList.Length; i++)
                {
                    m_CurrentPlayMapSetList.Add(m_MapSetList[i]);
                }
                
                m_CurrentStageLimitDistance = 100000f;
                SetNextMapSet(0);

                CreateNextMapSet();

                //StageManager에 변화가 일어나면 인덱스부터 변화시켜줘야 함.
                m_CurrentPlayMapSetIndex = 0;
                m_CurrentPlayMapSetWaveIndex = 0;
                
                SetNextMapSet(m_CurrentPlayMapSetIndex);
                                
                PlayWave(m_CurrentPlayMapSet.GetComponent<MapSet>());
            }
        }       
    }

    /// <summary>
    /// Selects the map set and adds the index, not 1, to the all-clear number; e.g. selecting
    /// indices 0, 1 and 2 in turn adds 3 in total.
    /// </summary>
    private void SetNextMapSet(int Index)
    {
        m_CurrentPlayMapSet = m_CurrentPlayMapSetList[Index];
        m_CurrentMapSetUniqueNumForAllClear += Index;
    }

    /// <summary>
    /// Adds damage to the first record whose limit is at or beyond the race distance; damage past
    /// every limit, or with no records, is dropped.
    /// </summary>
    public void AddZombieDamage(float ZombieDamage)
    {
        float Dist = ObjectManagerScript.PlayerScript.m_RaceTotalDistance;

        for (int i = 0; i < m_MyDataList.Count; i++)
        {
            if (m_MyDataList[i].m_LimitDistance >= Dist)
            {
                m_MyDataList[i].m_DecreaseHP += ZombieDamage;
                break;
            }
        }
    }

    /// <summary>
    /// Type 0 is the left rival and 1 the right; the result is zero before the first wave.
    /// </summary>
    public Vector3 GetGhostPosition(int Type)
    {
        if (m_MeetFirstWave == false)
        {
            return Vector3.zero;
        }

        return m_CurrentGhostPosition[Type];
    }

    public void DecreaseRaceSpeed_Ghost(float v)
    {
    }

    /// <summary>
    /// Moves each rival's section index forward by one per frame when its distance passes that
    /// section's end, and on entering a flagged section plays the attacked animation on a coin
    /// flip. The expanded lists must be non-empty; since distances stop at 2000 and the comparison
    /// is strict, a last limit of 2000 is never passed and the index stays in range.
    /// </summary>
    public void CheckCurrentSection()
    {
        if (m_IsStart == false)
        {
            return;
        }

        if (m_GhostAccrueDistance[0] > m_NewGhostDataList_New[0].NewGhostDataList2[m_LeftRivalCurrentSection].m_LimitDistance)
        {
            m_LeftRivalCurrentSection++;

            if (m_LeftRivalCurrentSection >= m_NewGhostDataList_New[0].NewGhostDataList2.Count)
            {

            }
            else
            {
                if (m_NewGhostDataList_New[0].NewGhostDataList2[m_LeftRivalCurrentSection].m_IsAttackedAnimation)
                {
                    // Range(0, 2) gives 0 or 1, so about half the flagged entries play the
                    // animation.
                    int Test = UnityEngine.Random.Range(0, 2);

                    if (Test == 1)//공격모션
                    {
                        ObjectManagerScript.PlayerScript.PlayPVP_AttackedAnimation(PVP_CharacterType.LettRival);
                    }
                    else
                    {
                        
                    }
                }
            }
        }

        if (m_GhostAccrueDistance[1] > m_NewGhostDataList_New[1].NewGhostDataList2[m_RightRivalCurrentSection].m_LimitDistance)
        {
            m_RightRivalCurrentSection++;

            if (m_RightRivalCurrentSection >= m_NewGhostDataList_New[1].NewGhostDataList2.Count)
            {

            }
            else
            {
                if (m_NewGhostDataList_New[1].NewGhostDataList2[m_RightRivalCurrentSection].m_IsAttackedAnimation)
                {
                    int Test = UnityEngine.Random.Range(0, 2);

                    if (Test == 1)
                    {
                        ObjectManagerScript.PlayerScript.PlayPVP_AttackedAnimation(PVP_CharacterType.RightRival);
                    }
                    else
                    {

                    }
                }
            }
        }
    }

    /// <summary>
    /// Speed is the length of the sub-section the rival is in divided by that sub-section's time.
    /// With the first section traced in Start, at distance 50 entry 0 ends at 33.33 and entry 1 at
    /// 66.67, so speed is 33.33 / 3.5 = 9.52. Below the first limit, or past the last, the first
    /// entry's limit over its time is used, 33.33 / 6.5 = 5.13.
    /// </summary>
    public void CheckGhostSpeedData()
    {
        if (m_IsStart == false)
        {
            return;
        }
        
        for (int j = 0; j < 2; j++)
        {
            bool IsMeetedSection = false;

            for (int i = 0; i < m_NewGhostDataList_New[j].NewGhostDataList2.Count; i++)
            {
                if (m_NewGhostDataList_New[j].NewGhostDataList2[i].m_LimitDistance < m_GhostAccrueDistance[j])
                {
                    int NextIndex = i + 1;
                    if (NextIndex >= m_NewGhostDataList_New[j].NewGhostDataList2.Count)
                    {
             

                    }
                    else
                    {
                        if (m_NewGhostDataList_New[j].NewGhostDataList2[NextIndex].m_LimitDistance >= m_GhostAccrueDistance[j])
                        {
                            float Gap = m_NewGhostDataList_New[j].NewGhostDataList2[NextIndex].m_LimitDistance - m_NewGhostDataList_New[j].NewGhostDataList2[NextIndex - 1].m_LimitDistance;
                            m_CurrentGhostSpeed[j] = Gap / m_NewGhostDataList_New[j].NewGhostDataList2[NextIndex].m_ElapsedTime;

                            IsMeetedSection = true;
                            break;
                        }
                    }
                }
            }

            if (IsMeetedSection == false)
            {
                m_CurrentGhostSpeed[j] = m_NewGhostDataList_New[j].NewGhostDataList2[0].m_LimitDistance / m_NewGhostDataList_New[j].NewGhostDataList2[0].m_ElapsedTime;
            }
        }
    }


    /// <summary>
    /// Clears the kill-gap flag after m_GhostSpawnGapTime seconds.
    /// </summary>
    private IEnumerator GhostKillGapWaiting()
    {
        yield return new WaitForSeconds(m_GhostSpawnGapTime);

        m_GhostKillGapWaiting = false;
    }

    /// <summary>
    /// Clears the wave-gap flag after m_GhostSpawnGapTime seconds.
    /// </summary>
    private IEnumerator GhostWaveGapWaiting()
    {
        yield return new WaitForSeconds(m_GhostSpawnGapTime);

        m_GhostWaveGapWaiting = false;
    }

    /// <summary>
    /// Steps the rival wave index and, in map set mode, wraps it to the next map set, cycling back
    /// to the first; then lists one HP and speed entry per zombie of each non-negative type outside
    /// 1000 to 2999, drawing styles as PlayWave_Cont does.
    /// </summary>
    public void GetGhostWaveZombieData()
    {
        if (m_GhostPlayLevel == null)
        {
            return;
        }

        if (m_GhostPlayMapSet == null)
        {
               return;
        }

        m_GhostPlayMapSetWaveIndex++;

        if (m_LevelUse)
        {
        }
        else if (m_MapSetUse)
        {
            m_GhostPlayMapSet = m_CurrentPlayMapSetList[m_GhostPlayMapSetIndex];

            MapSet CreatedMapSet = m_GhostPlayMapSet.GetComponent<MapSet>();
            int WaveMaxNum = CreatedMapSet.GetMaxWaveNum();

            // Here the index wraps on reaching the maximum, e.g. with a maximum of 3 only waves 0
            // to 2 are used.
            if (m_GhostPlayMapSetWaveIndex >= WaveMaxNum)
            {
                m_GhostPlayMapSetWaveIndex = 0;
                m_GhostPlayMapSetIndex++;

                if (m_GhostPlayMapSetIndex >= m_CurrentPlayMapSetList.Count)
                {
                    m_GhostPlayMapSetIndex = 0;
                }

                m_GhostPlayMapSet = m_CurrentPlayMapSetList[m_GhostPlayMapSetIndex];
            }
        }
        
        m_GhostWaveZombieDataList.Clear();        

        MapSet.WaveArrayInfo wave = m_GhostPlayMapSet.GetComponent<MapSet>().GetWaveInfo(m_GhostPlayMapSetWaveIndex);

        if (wave != null)
        {
            if (wave.WaveInfo.Count > 0)
            {
                int WaveRandomNum = 0;//item, 좀비 모두 경우에는 item 랜덤을 가져온 후 좀비에서도 같은 랜덤채용.
                int WaveLegth = wave.WaveInfo.Count;

                for (int i = 0; i < WaveLegth; i++)
                {
                    int styleNum = 0;

                    if (wave.WaveInfo[i].styleNum > 0)
                    {
                        WaveRandomNum = UnityEngine.Random.Range(0, wave.WaveInfo[i].waveDetailList.Length);
                        styleNum = WaveRandomNum;
                    }
                    else
                    {
                        styleNum = WaveRandomNum;
                    }

                    MapSet.WaveDetailInfo WaveInfo = wave.WaveInfo[i].waveDetailList[styleNum];
                    WaveInfo.Reset();

                    int ZombieType = WaveInfo.zombieType[0];
                    int ZombieNum = WaveInfo.zombieNum;

                    if (ZombieType >= 1000 && ZombieType < 2000)
                    {
                        continue;
                    }
                    else if (ZombieType >= 2000 && ZombieType < 3000)
                    {
                        continue;
                    }
                    else if (ZombieType >= 0)
                    {
                        float NewHP = 0.0f;
                        float NewSpeed = 0.0f;
                        ObjectManagerScript.ManagerEnemyScript.GetPVP_ZombieKillAddSpeed(ZombieType, ref NewHP, ref NewSpeed);

                        for (int j = 0; j < ZombieNum; j++)
                        {
                            GhostWaveZombieData NewZombie = new GhostWaveZombieData();

                            NewZombie.m_HP = NewHP;
                            NewZombie.m_IncreaseSpeed = NewSpeed;

                            m_GhostWaveZombieDataList.Add(NewZombie);
                        }
                    }
                }
            }
        }
    }   

    /// <summary>
    /// Map set mode only, once after the first wave: copies the map sets, sets a limit of 100000 so
    /// it never repeats, and points the rival at map set 0 with wave -1.
    /// </summary>
    private void CheckGhostDistanceLimit()
    {
        if (m_MeetFirstWave == false)
        {
            return;
        }

        if (m_LevelUse)
        {
        }
        else if (m_MapSetUse)
        {
            if (m_GhostStageLimitDistance == 0)
            {
                m_GhostPlayMapSetList.Clear();

                for (int i = 0; i < m_MapSetList.Length; i++)
                {
                    m_GhostPlayMapSetList.Add(m_MapSetList[i]);
                }

                m_GhostStageLimitDistance = 100000f;
                m_GhostPlayMapSet = m_GhostPlayMapSetList[0];
                m_GhostPlayMapSetIndex = 0;
                m_GhostPlayMapSetWaveIndex = -1;
            }
        }
    }

    /// <summary>
    /// Reports the current map set's curve type, or None when there is no map set or no MapSet
    /// component on it.
    /// </summary>
    public override Map.ECurveType GetCurrentCurveType()
    {
        if (m_CurrentPlayMapSet)
        {
            MapSet Temp = m_CurrentPlayMapSet.GetComponent<MapSet>();
            if (Temp)
            {
                return Temp.m_CurveType;
            }
            else
            {
                return Map.ECurveType.None;
            }
        }
        else
        {
            return Map.ECurveType.None;
        }
    }

    /// <summary>
    /// Reports the current map set's slope type, or None when there is no map set or no MapSet
    /// component on it.
    /// </summary>
    public override Map.ESlopeType GetCurrentSlopeType()
    {
        if (m_CurrentPlayMapSet)
        {
            MapSet Temp = m_CurrentPlayMapSet.GetComponent<MapSet>();
            if (Temp)
            {
                return Temp.m_SlopeType;
            }
            else
            {
                return Map.ESlopeType.None;
            }
        }
        else
        {
            return Map.ESlopeType.None;
        }
    }

    /// <summary>
    /// Reports the current map set's camera type, or 0 when there is no map set or no MapSet
    /// component on it.
    /// </summary>
    public override int GetCurrentCameraType()
    {        
        if (m_CurrentPlayMapSet)
        {
            MapSet Temp = m_CurrentPlayMapSet.GetComponent<MapSet>();
            if (Temp)
            {
                return Temp.m_CameraType;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Needs both rival characters. The player is first only when strictly ahead of both, second
    /// when strictly between them, and third otherwise, ties included; the rank UI stops updating
    /// once the player has finished.
    /// </summary>
    void CheckRank()
    {
        GameObject FirstEnemy = null;
        GameObject SecondEnemy = null;

        FirstEnemy = ObjectManagerScript.PlayerScript.m_GhostRunningCharacter[0];
        SecondEnemy = ObjectManagerScript.PlayerScript.m_GhostRunningCharacter[1];

    
        if (FirstEnemy!= null && SecondEnemy != null)
        {
            float PlayerDist = ObjectManagerScript.PlayerScript.m_RaceTotalDistance;
            float OtherPlayerDist1 = m_GhostAccrueDistance[0];
            float OtherPlayerDist2 = m_GhostAccrueDistance[1];


            if (PlayerDist > OtherPlayerDist1 && PlayerDist > OtherPlayerDist2)
            {
                if (m_IsPlayerGoalIn == false)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Rank(1);
                }

                // Rising to first from a lower rank announces the rival that led on the last call:
                // 1 if it is the left rival, otherwise 2.
                if (m_CurrentRank > 1 && m_FirstRival != null)
                {
                    if (m_FirstRival == FirstEnemy)
                    {
                        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_OverTake(1, AnimName.EPCCharacterType.Raymond);
                    }
                    else
                    {
                        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_OverTake(2, AnimName.EPCCharacterType.Raymond);

                    }
                }

                m_CurrentRank = 1;


                // The number passed with each rival name is that rival's place; e.g. the player
                // first with the left rival ahead of the right gives 2 and 3. The distances are
                // the player's lead, negative when behind.
                if (OtherPlayerDist1 > OtherPlayerDist2)
                {
                    m_FirstRival = FirstEnemy;
                    m_SecondRival = SecondEnemy;

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_BackRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 2, PlayerDist - OtherPlayerDist1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 3, PlayerDist - OtherPlayerDist2);
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_FrontRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 2, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 3);

                }
                else
                {
                    m_FirstRival = SecondEnemy;
                    m_SecondRival = FirstEnemy;

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_BackRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 3, PlayerDist - OtherPlayerDist1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 2, PlayerDist - OtherPlayerDist2);
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_FrontRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 3, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 2);
                }
            }
            else if ((PlayerDist > OtherPlayerDist1 && PlayerDist < OtherPlayerDist2) ||
                (PlayerDist > OtherPlayerDist2 && PlayerDist < OtherPlayerDist1))
            {
                if (m_IsPlayerGoalIn == false)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Rank(2);
                }


                // Rising from third to second means the trailing rival was passed.
                if (m_CurrentRank == 3 && m_SecondRival != null)
                {
                    if (m_SecondRival == FirstEnemy)
                    {
                        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_OverTake(1, AnimName.EPCCharacterType.Raymond);
                    }
                    else
                    {
                        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_OverTake(2, AnimName.EPCCharacterType.Raymond);

                    }
                }

                
                m_CurrentRank = 2;

                if (OtherPlayerDist1 > OtherPlayerDist2)
                {
                    m_FirstRival = FirstEnemy;
                    m_SecondRival = SecondEnemy;

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_BackRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 1, PlayerDist - OtherPlayerDist1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 3, PlayerDist - OtherPlayerDist2);
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_FrontRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 3);
                }
                else
                {
                    m_FirstRival = SecondEnemy;
                    m_SecondRival = FirstEnemy;

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_BackRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 3, PlayerDist - OtherPlayerDist1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 1, PlayerDist - OtherPlayerDist2);
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_FrontRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 3, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 1);
                }
            }
            else
            {
                if (m_IsPlayerGoalIn == false)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Rank(3);
                }

                m_CurrentRank = 3;

                if (OtherPlayerDist1 > OtherPlayerDist2)
                {
                    m_FirstRival = FirstEnemy;
                    m_SecondRival = SecondEnemy;

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_BackRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 1, PlayerDist - OtherPlayerDist1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 2, PlayerDist - OtherPlayerDist2);
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_FrontRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 2);
                }
                else
                {
                    m_FirstRival = SecondEnemy;
                    m_SecondRival = FirstEnemy;

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_BackRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 2, PlayerDist - OtherPlayerDist1, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 1, PlayerDist - OtherPlayerDist2);
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_FrontRivalData(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName, 2, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName, 1);
                }
            }

             // Each label sits 2.6 above its rival, mapped from the main camera's viewport into
             // the in-game UI camera at z 1.
             Vector3 NewPos = FirstEnemy.transform.position;
              NewPos.y += 2.6f;

            Vector3 NpcTextPos = ObjectManagerScript.CameraInGame.ViewportToWorldPoint(ObjectManagerScript.CameraMain.WorldToViewportPoint(NewPos));
            NpcTextPos.z = 1.0f;

             ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival1.transform.position = NpcTextPos;

            Vector3 NewPos2 = SecondEnemy.transform.position;
            NewPos2.y += 2.6f;

            Vector3 NpcTextPos2 = ObjectManagerScript.CameraInGame.ViewportToWorldPoint(ObjectManagerScript.CameraMain.WorldToViewportPoint(NewPos2));
            NpcTextPos2.z = 1.0f;

            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival2.transform.position = NpcTextPos2;


            // A label shows only for a rival ahead of the player by less than 30.
            if (PlayerDist > OtherPlayerDist1)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival1.SetActive(false);
            }
            else
            {
                if (OtherPlayerDist1 - PlayerDist < 30)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival1.SetActive(true);
                }
                else
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival1.SetActive(false);
                }
            }

            if (PlayerDist > OtherPlayerDist2)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival2.SetActive(false);
            }
            else
            {
                if (OtherPlayerDist2 - PlayerDist < 30)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival2.SetActive(true);
                }
                else
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_PVP_FrontRival2.SetActive(false);
                }
            }

            // Each rival's text shows once, the first time it leads by more than 4 and less than
            // 6; its stored character type plus one picks the value passed.
            if (m_UseCharacterText1 == false)
            {
                if (PlayerDist < OtherPlayerDist1 && (OtherPlayerDist1 - PlayerDist) < 6.0f && (OtherPlayerDist1 - PlayerDist) > 4.0f)
                {

                    m_UseCharacterText1 = true;
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_ShowText(1, (AnimName.EPCCharacterType)(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1));
                }
            }

            if (m_UseCharacterText2 == false)
            {
                if (PlayerDist < OtherPlayerDist2 && (OtherPlayerDist2 - PlayerDist) < 6.0f && (OtherPlayerDist2 - PlayerDist) > 4.0f)
                {

                    m_UseCharacterText2 = true;
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_ShowText(2, (AnimName.EPCCharacterType)(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1));
                }
            }

        }
    }

    /// <summary>
    /// Instant and gauge nitro restore the normal camera with their own change time; other types
    /// change nothing.
    /// </summary>
    public void NitroCameraEnd(NitroManager_PVP.ENitroType Type)
    {
        switch (Type)
        {
            case NitroManager_PVP.ENitroType.eNitroType_None:
                break;
            case NitroManager_PVP.ENitroType.eNitroType_InstantNitro:
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, m_InstantNitroCameraChangeTime);
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
                break;
            case NitroManager_PVP.ENitroType.eNitroType_PowerShot:
                break;
            case NitroManager_PVP.ENitroType.eNitroType_NitroGage:
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, m_NitroCameraChangeTime);
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
                break;
        }
    }

    /// <summary>
    /// Records the type for ResetBoostSetting, doubles the item power ratio, makes the magazine
    /// unlimited and switches to that type's nitro camera; the gauge type turns the power shot
    /// flicker on, the instant type turns it off.
    /// </summary>
    public void NitroCameraStart(NitroManager_PVP.ENitroType Type)
    {
        switch (Type)
        {
            case NitroManager_PVP.ENitroType.eNitroType_None:
                break;
            case NitroManager_PVP.ENitroType.eNitroType_InstantNitro:
                NitroType = NitroManager_PVP.ENitroType.eNitroType_InstantNitro;

                ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
                ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(2.0f);
                ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(true);
                
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartNitro(InstantNitroModeCamera, m_InstantNitroCameraFov);
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, m_InstantNitroCameraChangeTime);
                break;
            case NitroManager_PVP.ENitroType.eNitroType_PowerShot:
                break;
            case NitroManager_PVP.ENitroType.eNitroType_NitroGage:
                NitroType = NitroManager_PVP.ENitroType.eNitroType_NitroGage;

                ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(true);
                ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(2.0f);
                ObjectManagerScript.PlayerScript.PowerShotFlicker(true);

                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartNitro(NitroModeCamera, m_NitroCameraFov);
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, m_NitroCameraChangeTime);
                break;
        }   
    }

    /// <summary>
    /// Undoes what NitroCameraStart applied for the recorded type and also restores the player's
    /// max speed and nitro state; the type is then cleared, so a second call does nothing.
    /// </summary>
    public void ResetBoostSetting()
    {
        switch (NitroType)
        {
            case NitroManager_PVP.ENitroType.eNitroType_None:
                break;
            case NitroManager_PVP.ENitroType.eNitroType_InstantNitro:
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, m_InstantNitroCameraChangeTime);
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
                                
                ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_Race_MaxSpd;
                ObjectManagerScript.PlayerScript.m_IsNitroState = false;
                ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
                ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(1.0f);
                ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);

                break;
            case NitroManager_PVP.ENitroType.eNitroType_NitroGage:
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, m_NitroCameraChangeTime);
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
                
                ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_Race_MaxSpd;
                ObjectManagerScript.PlayerScript.m_IsNitroState = false;
                ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
                ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(1.0f);
                ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);

                break;
        }

        NitroType = NitroManager_PVP.ENitroType.eNitroType_None;
    }

    /// <summary>
    /// Plays the shout of the player's character for five types and nothing for others, then
    /// restarts the very fast speed effect on the player, destroying any previous one first so only
    /// one exists; the first object returned is kept.
    /// </summary>
    public void NitroEffectStart()
    {
        if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Dohee)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_shout_1);
        }
        else if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Kali)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_kali_shout);
        }
        else if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.PsychoJohnny)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_johny_shout);
        }
        else if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Raymond)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_raymond_shout);
        }
        else if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_Shout);
        }

        if (m_SpeedRunEffect_VeryFast)
        {
            m_SpeedRunEffect_VeryFast.GetComponent<PlaneEffectPool>().DestroyForce();
            m_SpeedRunEffect_VeryFast = null;
        }
        if (m_SpeedRunEffect_VeryFast == null)
        {
            m_SpeedRunEffect_VeryFast = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.PVP_SpeedEffect_VeryFast, ObjectManagerScript.Player.transform, true, 1)[0];
        }
    }

    /// <summary>
    /// Records a finisher. A rival's order index is the count so far; the player's goes to slot 0,
    /// together with the rank (one plus earlier finishers) and the lap time.
    /// </summary>
    private void GoalInGameEnd(bool IsPlayerGoalIn, PVP_CharacterType GoalInRivalCharacter)
    {
        if (IsPlayerGoalIn == false)
        {
            m_GoalInIndex[(int)GoalInRivalCharacter] = m_GoalInCount;

            ObjectManagerScript.PlayerScript.PlayPVP_GoalInAnimation(GoalInRivalCharacter);
        }
        else
        {
            ObjectManagerScript.SoundManagerScript.StopGameSound(SoundManager.EIngameSoundType.Me_PVP_Retire);
            ObjectManagerScript.PlayerScript.PlayPVP_GoalInAnimation(GoalInRivalCharacter);
            m_IsPlayerGoalIn = true;

            m_GoalInIndex[0] = m_GoalInCount;
            m_FinalRank = m_FinalRank_Temp;
            m_FinalLapTime = m_GamePlayElapsedTime;

            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_GoalInRank(m_FinalRank);

            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ME_PVP_GoalLine);
        }


        // Countdown, traced: the player finishing first (count 1) starts the 10 s countdown in the
        // first block; second (count 2) starts it in the second block; third (count 3) ends the
        // race after 1 s. A rival's finish never starts it.
        m_GoalInCount++;
        m_FinalRank_Temp++;

        if (m_GoalInSomeOne == false)
        {
            m_GoalInSomeOne = true;

            if (IsPlayerGoalIn)
            {
                StartGoalInCounting();
            }
        }

        if (m_GoalInSomeOne == true)
        {
            if (IsPlayerGoalIn == true)
            {
                if (m_GoalInCount == 2)
                {
                    StartGoalInCounting();
                }
                else if(m_GoalInCount == 3)
                {
                    StartCoroutine("StartGoalInCounting_Cont", 1f);
                }
                else
                {
                    
                }
            }
        }

        
    }

    /// <summary>
    /// Shows the goal-in countdown and ends the race after 10 s.
    /// </summary>
    private void StartGoalInCounting()
    {
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_StartGoalInCounting();

        StartCoroutine("StartGoalInCounting_Cont", 10f);       
    }

    /// <summary>
    /// After the wait, forces the goal-in animation for everyone who has not finished, stops the
    /// race and the player, records the ten section times and the result, fills missing finishing
    /// orders and opens the result popup.
    /// </summary>
    private IEnumerator StartGoalInCounting_Cont(float WaitTime)
    {
        ObjectManagerScript.SoundManagerScript.InGameBGM_Off();

        if (m_IsPlayerGoalIn == false)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Me_PVP_Retire);
        }


        yield return new WaitForSeconds(WaitTime);

        ObjectManagerScript.SoundManagerScript.StopGameSound(SoundManager.EIngameSoundType.Me_PVP_Retire);

        if (m_IsPlayerGoalIn == false)
        {
            ObjectManagerScript.PlayerScript.PlayPVP_GoalInAnimation(PVP_CharacterType.MyCharacter);
        }

        if (m_GoalIn[0] == false)
        {
            ObjectManagerScript.PlayerScript.PlayPVP_GoalInAnimation(PVP_CharacterType.LettRival);
        }

        if (m_GoalIn[1] == false)
        {
            ObjectManagerScript.PlayerScript.PlayPVP_GoalInAnimation(PVP_CharacterType.RightRival);
        }




        // Clearing m_RealGameStart makes Update return at once from the next frame.
        m_RealGameStart = false;

        ObjectManagerScript.PlayerScript.m_Enable = false;


        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_VisibleStartUI(false);

        for (int i = 0; i < 10; i++)
        {
            ObjectManagerScript.ScoreManagerScript.SetPVPIntervalRecord(i, m_NewMyDataList[i].m_ElapsedTime);
        }

        // A player who has not finished gets a record of 0 and the rank held at that moment, with
        // the lap time set to the elapsed time.
        if (m_IsPlayerGoalIn == true)
        {
            ObjectManagerScript.ScoreManagerScript.SetPVPRecord(m_FinalLapTime);
            ObjectManagerScript.ScoreManagerScript.SetPVPRank(m_FinalRank);

            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.me_end_great);
        }
        else
        {
            m_FinalLapTime = m_GamePlayElapsedTime;
            
            ObjectManagerScript.ScoreManagerScript.SetPVPRecord(0);
            ObjectManagerScript.ScoreManagerScript.SetPVPRank(m_CurrentRank);

            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.me_end_bad);
        }

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_GameEnd();

        float OtherPlayerDist1 = ObjectManagerScript.PlayerScript.m_GhostRunningCharacter[0].transform.position.z;
        float OtherPlayerDist2 = ObjectManagerScript.PlayerScript.m_GhostRunningCharacter[1].transform.position.z;

        // Missing orders are filled by who finished: with one missing it takes last place, 2; with
        // two missing and the player finished, the rival with the larger z takes 1; with one rival
        // finished, the player and the other rival are ordered by z.
        int MinusCount = 0;
        for (int i = 0; i < 3; i++)
        {
            if (m_GoalInIndex[i] == -1)
            {
                MinusCount++;
            }
        }

        if (MinusCount == 1)
        {
            if (m_IsPlayerGoalIn == true)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (m_GoalInIndex[i] == -1)
                    {
                        m_GoalInIndex[i] = 2;
                        break;
                    }
                }
            }
            else
            {
                m_GoalInIndex[0] = 2;
            }
        }
        else if (MinusCount == 2)
        {
            if (m_IsPlayerGoalIn == true)
            {
                if (OtherPlayerDist1 > OtherPlayerDist2)
                {
                    m_GoalInIndex[1] = 1;
                    m_GoalInIndex[2] = 2;
                }
                else
                {
                    m_GoalInIndex[1] = 2;
                    m_GoalInIndex[2] = 1;
                }
            }
            else
            {
                if (m_GoalInIndex[1] == -1)
                {
                    if (ObjectManagerScript.Player.transform.position.z > OtherPlayerDist1)
                    {
                        m_GoalInIndex[0] = 1;
                        m_GoalInIndex[1] = 2;
                    }
                    else
                    {
                        m_GoalInIndex[0] = 2;
                        m_GoalInIndex[1] = 1;
                    }
                }
                else if (m_GoalInIndex[2] == -1)
                {
                    if (ObjectManagerScript.Player.transform.position.z > OtherPlayerDist2)
                    {
                        m_GoalInIndex[0] = 1;
                        m_GoalInIndex[2] = 2;
                    }
                    else
                    {
                        m_GoalInIndex[0] = 2;
                        m_GoalInIndex[2] = 1;
                    }
                }
            }
        }

        // One more second passes before the popup.
        yield return new WaitForSeconds(1f);


        // Turns order back into characters: the slot holding order 0, 1 or 2 gives first, second
        // or third place; a place no slot holds stays 0, the player.
        int Rank1 = 0;
        int Rank2 = 0;
        int Rank3 = 0;

        for (int i = 0; i < 3; i++)
        {
            if (m_GoalInIndex[i] == 0)
            {
                Rank1 = i;
            }

            if (m_GoalInIndex[i] == 1)
            {
                Rank2 = i;
            }

            if (m_GoalInIndex[i] == 2)
            {
                Rank3 = i;
            }
        }

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.OpenPopUp_PVPIngameResult((PVP_CharacterType)Rank1, (PVP_CharacterType)Rank2, (PVP_CharacterType)Rank3);

    }

    /// <summary>
    /// Shows the race-over UI and asks the round manager to end the round through SendMessage with
    /// true.
    /// </summary>
    public void EndPVP_RaceOver()
    {
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.RaceOver();
        
        ObjectManagerScript.RoundManagerScript.SendMessage("ProcessRoundEnd", true);
    }

    public void CheckCreateCoin()
    {
        // Adds a coin whenever the last placed coin is less than 100 units beyond the player, so
        // coins keep extending ahead.
        if (m_PrevCoinPos.z - 100 < ObjectManagerScript.Player.transform.position.z)
        {
            CreateCoin();
        }

        if (m_CoinList.Count != 0)
        {
            if (m_CoinList[0].transform.position.z - 10 > ObjectManagerScript.Player.transform.position.z)
            {
                GameObject TempObj = m_CoinList[0];

                TempObj.GetComponent<DropItem>().Destroy2();

                m_CoinList.RemoveAt(0);
            }
        }

        // Coins and the last coin position scroll by the same offset MoveStage applies to stages.
        float Speed = Time.deltaTime * (m_MapMovingSpeed - ObjectManagerScript.PlayerScript.GetPVP_PlayerSpeed());

        m_PrevCoinPos.z = m_PrevCoinPos.z - Speed;

        for (int i = 0; i < m_CoinList.Count; i++)
        {
            Vector3 NewPos = m_CoinList[i].transform.position;

            NewPos.z -= Speed;

            m_CoinList[i].transform.position = NewPos;
        }
    }

    /// <summary>
    /// Each coin goes 3 units past the last and 0.3 to the side in the current direction, bouncing
    /// between -2.5 and 2.5; direction 0 keeps a straight line. The two checks run in order, so a
    /// bounce off the left edge also takes the right step: -2.4 going left becomes -2.5, then -2.2.
    /// </summary>
    public void CreateCoin()
    {
        GameObject NewGameObject = ObjectManagerScript.GetItemObject(2030, false, false, true);

        m_PrevCoinPos.z += 3f;


        if (m_ItemDirection == -1)
        {
            m_PrevCoinPos.x -= 0.3f;

            if (m_PrevCoinPos.x < -2.5f)
            {
                m_PrevCoinPos.x = -2.5f;
                m_ItemDirection = 1;
            }
        }

        if (m_ItemDirection == 1)
        {
            m_PrevCoinPos.x += 0.3f;

            if (m_PrevCoinPos.x > 2.5f )
            {
                m_PrevCoinPos.x = 2.5f;
                m_ItemDirection = -1;
            }
        }

        NewGameObject.transform.position = m_PrevCoinPos;

        m_CoinList.Add(NewGameObject);
    }

    //3초에 한번씩 방향을 바꿔줌.
    private IEnumerator CreateCoin_Cont()
    {
        float ElapsedTime = 0.0f;

        while (true)
        {
            ElapsedTime += Time.deltaTime;

            if (ElapsedTime > 3.0f )
            {
                ElapsedTime = 0.0f;
                // Range(-1, 2) returns -1, 0 or 1, so a straight run is as likely as either sweep.
                m_ItemDirection = UnityEngine.Random.Range(-1, 2);
            }

            yield return null;
        }        
    }


    
    /// <summary>
    /// For each rival a profile image is fetched into its lane, minimap and front label pictures
    /// when that rival's Agree is 1 and its URL is not empty, otherwise the default image is used;
    /// the player's own image goes to the minimap and lane.
    /// </summary>
    private void SetPVP_CharacterImages()
    {
        UIEventHandlerInGame UIEvent = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript; 

        if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.Agree == 1 && DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.URL != string.Empty)
        {
            GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.URL, UIEvent.UI_PVP_Lane_RivalCharacter[0].transform.FindChild("Picture").gameObject, true, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.URL, UIEvent.UI_PVP_MiniMap_Rival1.transform.FindChild("Picture").gameObject, true, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.URL, UIEvent.UI_PVP_FrontRival1.transform.FindChild("Picture").gameObject, true, 200, 51, 51);
        }
        else
        {
            GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(UIEvent.UI_PVP_Lane_RivalCharacter[0].transform.FindChild("Picture").gameObject, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(UIEvent.UI_PVP_MiniMap_Rival1.transform.FindChild("Picture").gameObject, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(UIEvent.UI_PVP_FrontRival1.transform.FindChild("Picture").gameObject, 200, 51, 51);
        }

        if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.Agree == 1 && DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.URL != string.Empty)
        {
            GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.URL, UIEvent.UI_PVP_Lane_RivalCharacter[1].transform.FindChild("Picture").gameObject, true, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.URL, UIEvent.UI_PVP_MiniMap_Rival2.transform.FindChild("Picture").gameObject, true, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.URL, UIEvent.UI_PVP_FrontRival2.transform.FindChild("Picture").gameObject, true, 200, 51, 51);
        }
        else
        {
            GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(UIEvent.UI_PVP_Lane_RivalCharacter[1].transform.FindChild("Picture").gameObject, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(UIEvent.UI_PVP_MiniMap_Rival2.transform.FindChild("Picture").gameObject, 200, 51, 51);
            GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(UIEvent.UI_PVP_FrontRival2.transform.FindChild("Picture").gameObject, 200, 51, 51);
            
        }

        ObjectManagerScript.ImageManagerScript.GetMyImage(UIEvent.UI_PVP_MiniMap_My.transform.FindChild("Picture").gameObject, 200, 51, 51);
        ObjectManagerScript.ImageManagerScript.GetMyImage(UIEvent.UI_PVP_Lane_MyCharacter.transform.FindChild("Picture").gameObject, 200, 51, 51);
    }

    /// <summary>
    /// Index 0 is the player, 1 and 2 the rivals. The time is formatted as
    /// minutes:seconds:hundredths, e.g. 83.456 s gives 01:23:45; minutes and seconds are padded to
    /// two digits but hundredths are not. A character who has not finished gets a localized text
    /// instead of a time.
    /// </summary>
    public string GetFinalLapTimeStr(int RankRivalIndex)
    {
        float Ret = 0.0f;

        if (RankRivalIndex == 0)
        {
            Ret = m_FinalLapTime;
        }

        if (RankRivalIndex == 1)
        {
            Ret = m_GhostRecordTime[0];
        }

        if (RankRivalIndex == 2)
        {
            Ret = m_GhostRecordTime[1];
        }

        float Minute = (int)(Ret / 60f);
        float Second = (Ret - (Minute * 60f));
        float Ms = Second - (int)Second;
        Second = (int)Second;
        Ms = (int)(Ms * 100f);

        string StrMinute = Minute.ToString();
        string StrSecond = Second.ToString();
        string StrMs = Ms.ToString();

        if (StrMinute.Length == 1)
        {
            StrMinute = "0" + StrMinute;
        }

        if (StrSecond.Length == 1)
        {
            StrSecond = "0" + StrSecond;
        }

        
        if (RankRivalIndex == 0 && m_IsPlayerGoalIn == false)
        {
            return LocalizationTable.GetLocalizationText(25121);
        }

        if (RankRivalIndex == 1 && m_GoalIn[0] == false)
        {
            return LocalizationTable.GetLocalizationText(25121);
        }

        if (RankRivalIndex == 2 && m_GoalIn[1] == false)
        {
            return LocalizationTable.GetLocalizationText(25121);
        }

        return (StrMinute + ":" + StrSecond + ":" + StrMs).ToString();

    }

    /// <summary>
    /// Lights the start map: 3 turns on the first red light, 2 the second, 1 the green, 0 turns all
    /// three off; lights already on stay on, and nothing happens without a RedLight01 child.
    /// </summary>
    public void StartCountingAlarm(int Count)
    {
        if (m_StartMap != null)
        {
            if (m_StartMap.transform.FindChild("RedLight01"))
            {
                if (Count == 3)
                {
                    m_StartMap.transform.FindChild("RedLight01").gameObject.SetActive(true);
                }
                else if (Count == 2)
                {
                    m_StartMap.transform.FindChild("RedLight02").gameObject.SetActive(true);
                }
                else if (Count == 1)
                {
                    m_StartMap.transform.FindChild("GreenLight").gameObject.SetActive(true);
                }
                else if (Count == 0)
                {
                    m_StartMap.transform.FindChild("RedLight01").gameObject.SetActive(false);
                    m_StartMap.transform.FindChild("RedLight02").gameObject.SetActive(false);
                    m_StartMap.transform.FindChild("GreenLight").gameObject.SetActive(false);
                }
            }
        }
        
        
    }

    public bool GetIsPlayerGoalIn()
    {
        return m_IsPlayerGoalIn;
    }
}
