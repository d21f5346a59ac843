/*
 * Runs a mode in which map segments scroll toward the player while waves of zombies and items
 * spawn from map sets. InitStage starts three coroutines. One sets up lists and the level, one
 * keeps a chain of invisible stages ahead of the player, and one lays five moving segments end to
 * end. StartGame loads wave tables and plays a six-second ready and count sequence before setting
 * m_RealGameStart, which gates Update. Each frame Update then moves and recycles segments, checks
 * life, and, once m_IsStart is set, checks for the next wave and the distance limit. The mode
 * flags decide which map set list, wave tables and level values feed PlayWave; the nitro methods
 * switch camera and player boosts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageManager_Infinity : StageManager
{
	/// <summary>
	/// Groups map sets that share one LevelValue. LoadAllWaveTable maps each map set object to its
	/// PhaseSet index in m_MapsetDictionary, and SetLevelValue reads the LevelValue back through
	/// that index.
	/// </summary>
	[System.Serializable]
	public class PhaseSet
	{
		public LevelInfo.LevelValue m_LevelValue = new LevelInfo.LevelValue();
		public UnityEngine.GameObject[] m_InfinityMapSet;
	}

	public bool m_______________________________________________0 = false;
	/// <summary>
	/// Selects m_InfinityStageList as the map set source. LoadAllWaveTable and CheckDistanceLimit
	/// check it only after m_LevelUse and m_MapSetUse are false, while SetLevelValue checks it
	/// first.
	/// </summary>
	public bool m_InfinitUse = false;
	public PhaseSet[] m_InfinityStageList;
	
	public bool m________________________________________________ = false;
	/// <summary>
	/// Plays the same role for m_TestWaveStageList and is consulted only when the other mode flags
	/// are false.
	/// </summary>
	public bool m_TestWaveUse = false;
	public PhaseSet[] m_TestWaveStageList;

	/// <summary>
	/// Remembered by NitroCameraStart so that ResetBoostSetting knows which boost to undo;
	/// ResetBoostSetting sets it back to None.
	/// </summary>
	NitroManager_PVP.ENitroType	NitroType				= NitroManager_PVP.ENitroType.eNitroType_None;
	/// <summary>
	/// Z threshold for position-triggered waves. Each time the player passes it, Update moves it
	/// forward by 14 plus m_WaveDelay; with a delay of 0 the thresholds run 39, 53, 67 and so on.
	/// </summary>
	public float				m_CurrentWaveSpawnPos	= 39;
	
	/// <summary>
	/// Start sets this to 10. MoveStage shifts the moving segments by the gap between this and the
	/// player's PVP speed, and adds this speed alone to the race distance.
	/// </summary>
	public float				m_MapMovingSpeed;
	/// <summary>
	/// A value of 0 means no map set list has been chosen, and CheckDistanceLimit tests for it to
	/// run its first setup. In level mode it then holds the race distance of the next map set
	/// change; the other modes set it to 100000 so the setup does not repeat.
	/// </summary>
	public float				m_CurrentStageLimitDistance = 0;

	/// <summary>
	/// Filled with Add by LoadAllWaveTable, so a map set object listed twice, or a second load,
	/// throws on the duplicate key.
	/// </summary>
	Dictionary<GameObject, int>	m_MapsetDictionary = new Dictionary<GameObject, int>();
	
	/// <summary>
	/// Ordered from nearest to farthest. CheckRemoveMovingStage removes from the head, and
	/// CreateMovingStage appends behind the last entry.
	/// </summary>
	private List <StageManager.CurrentStageInfo>	m_CurrentMovingStageList	= new List <StageManager.CurrentStageInfo> ();
	
	/// <summary>
	/// Set by CreateNextMapSet; until then CheckNextWave returns at once.
	/// </summary>
	private bool		m_WavePlaying				= false;
	/// <summary>
	/// True while PlayWave_Cont waits out its delay, which blocks CheckNextWave from starting
	/// another wave.
	/// </summary>
	private bool        m_CheckWaveWaitTime         = false;
	
	public bool				CheckNextSectionFlag		= false;
	
	public int				m_LeftRivalCurrentSection	= 0;
	public int				m_RightRivalCurrentSection	= 0;
	
	/// <summary>
	/// Assigned at the end of InitStage_Infinity. While it is null, GetMapNumber returns 1.
	/// </summary>
	private GameObject	m_CurrentPlayLevel			= null;
	/// <summary>
	/// Map set whose waves are played. It stays null until SetNextMapSet first runs, and while it
	/// is null Update adds to m_GamePlayElapsedTime instead of checking spawn positions.
	/// </summary>
	private GameObject	m_CurrentPlayMapSet			= null;
	/// <summary>
	/// Flattened list of map sets for the active mode, rebuilt by CheckDistanceLimit and indexed by
	/// SetNextMapSet.
	/// </summary>
	private List <GameObject>	m_CurrentPlayMapSetList = new List<GameObject>();
	
	private int			m_CurrentPlayMapSetIndex	= 0;
	public int			m_CurrentPlayMapSetWaveIndex= 0;
	
	/// <summary>
	/// Updated by ref through GetMapSetRunListForPVP in level mode. SetLevelValue uses it as the
	/// slot in m_LevelInfoValueList and, in level mode, as the index into m_MapSetList.
	/// </summary>
	private int			m_MapSetIndexInLevelMapsetList = 0;
	public float			m_NitroCameraFov				= 30.0f;
	public float			m_NitroCameraChangeTime 		= 0.2f;
	public float			m_InstantNitroCameraFov			= 30.0f;
	public float			m_InstantNitroCameraChangeTime 	= 0.2f;

	public bool				m_IsStart = false;
	
	private bool			m_InitFlag					= false;
	/// <summary>
	/// Cursor into m_MapNumberList of the current PVP map entry; GetMapNumber resets it whenever
	/// the matched entry's limit distance changes.
	/// </summary>
	private int			m_StageNumListIndex				= 0;
	
	
	public int				m_WaveDelay					= 0;
	/// <summary>
	/// WaveType of the last wave detail processed, where 1 marks a boss wave. Update's position
	/// trigger fires only while it is not 1, and CheckNextWave plays a follow-up only while it is
	/// 1. PlayWave also branches on it.
	/// </summary>
	private float			m_CurrentWaveState			= 0;
	
	/// <summary>
	/// Count of moving segments created so far. GetMapNumber multiplies it by 42 to get a distance,
	/// and CreateMovingStage keeps the segment made while it is 1 as m_StartMap.
	/// </summary>
	private int			m_StageCount				= 0;
	private bool			m_CreateFirstWave			= false;
	public bool				m_IsSpawnTimeZombieCreate	= false;
	
	public int				m_CurrentWaveZombieCount	= 0;
	public int				m_WaveZombieCount			= 0;
	
	public bool				m_MeetFirstWave				= false;
	
	private float			m_MapStartPoint				= 0;
	private float			m_GamePlayElapsedTime = 0;
	private float       	m_LastLimitDistance = 0;
	private bool        	m_IsGameEnd = false;

	public bool 			m_CreateBossWave			= false;
	private float			m_BossWaveElapsedTime		= 0.0f;
	private GameObject		m_SpeedRunEffect_VeryFast	= null;
	
	/// <summary>
	/// Starts at 1, and SetNextMapSet adds the chosen index to it. It is passed as the wave group
	/// number to SetWaveNum and AddZombieAllKillTable, and level mode also updates it by ref.
	/// </summary>
	private int				m_CurrentMapSetUniqueNumForAllClear = 1;
	
	
	public ConfigCamera.CameraSetting	NitroModeCamera;
	public ConfigCamera.CameraSetting	InstantNitroModeCamera;
	
	/// <summary>
	/// Gates Update. StartGame_Cont sets it after the countdown, and CheckCurrentPlayerLife clears
	/// it when life reaches 0.
	/// </summary>
	public bool				m_RealGameStart				= false;
	private GameObject	m_StartMap					= null;
	public float			m_NextBossPostion			= 0;

	private Vector3			m_PrevCoinPos				= Vector3.zero;
	private List<GameObject>	m_CoinList				= new List<GameObject>();
	
	/// <summary>
	/// Forces the game mode, takes the level index from the selected stage number, and applies the
	/// first map set's time type as the map colour. It also hides the start UI until the countdown
	/// ends.
	/// </summary>
	void Start()
	{
		base.Start();
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_INFINITY;
		
		m_MapMovingSpeed                = 10.0f;
		
		m_CurrentCreateLevelIndex       = DataManager.Instance().m_MyGameInfo.m_PVPSelectStageNo;
		// Guards only against empty lists; m_CurrentCreateLevelIndex must still be a valid index
		// into m_LevelList.
		if (m_LevelList.Length != 0 && m_LevelList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().m_MapSetList.Count != 0)
		{
			ObjectManagerScript.MapTimeConfigScript.m_DebugTimeType = 
				m_LevelList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().m_MapSetList[0].m_TimeType;
				ObjectManagerScript.MapTimeConfigScript.ChangeColor(ObjectManagerScript.MapTimeConfigScript.m_DebugTimeType);
		}

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetInfinity_VisibleStartUI(false);
	}
	
	/// <summary>
	/// Moving segments come from AllocStage and are destroyed here directly rather than released
	/// back to a pool.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		for(int i = 0; i < m_CurrentMovingStageList.Count; i++)
		{
			Object.Destroy(m_CurrentMovingStageList[i].Stage);
		}
		m_CurrentMovingStageList.Clear();
	}
	
	/// <summary>
	/// Nothing runs until the countdown has finished, including the base Update.
	/// </summary>
	void Update()
	{
		if(m_RealGameStart == false)
		{
			return;
		}
		
		base.Update();

		if ( m_CurrentPlayMapSet != null )          // 무빙맵이랑 웨이브 계산용
		{
			if (ObjectManagerScript.PlayerScript.transform.position.z > m_CurrentWaveSpawnPos)
			{
				// The threshold advances before the wave check, so one crossing triggers at most
				// one wave even if PlayWave is skipped.
				m_CurrentWaveSpawnPos += (14 + m_WaveDelay);
				
				// Skipped while a boss wave state is current, since CheckNextWave drives those,
				// and once a spawn-time zombie has been created.
				if(m_CurrentWaveState != 1 &&
				   !m_IsSpawnTimeZombieCreate)
				{
					PlayWave(m_CurrentPlayMapSet.GetComponent<MapSet>());
				}
			}
		}
		else
		{
			//Life 재계산용
			m_GamePlayElapsedTime += Time.deltaTime;
		}
		
		if ( m_CreateBossWave == true )
		{
			m_BossWaveElapsedTime += Time.deltaTime;
		}

		// Segments are moved before the removal checks, so removal compares positions from this
		// frame.
		MoveStage();
		CheckRemoveMovingStage();
		CheckRemoveNonMovingStage();
		CheckCurrentPlayerLife();
		
		if ( m_IsStart == true )
		{
			CheckNextWave();
			CheckDistanceLimit();
		}
	}
	
	/// <summary>
	/// Stops the per-frame loop once the player's life is 0 or less.
	/// </summary>
	public void CheckCurrentPlayerLife()
	{
		if (ObjectManagerScript.PlayerScript.GetLife() <= 0)
		{
			m_RealGameStart=false;
		}
	}
	
	/// <summary>
	/// StartCoroutine runs each coroutine up to its first yield at once. Outside UI mode
	/// InitStage_Infinity has no yield, so m_CurrentPlayLevel is already set when StartGame reads
	/// it. In UI mode StartGame is not called here.
	/// </summary>
	public override void InitStage()
	{
		ObjectManagerScript.CreateInvisibleStagePool();
		
		StartCoroutine(InitStage_Infinity());
		StartCoroutine(CreateStageObjects());
		StartCoroutine(CreateMovingStageObjects());
		
		if(!GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			StartGame();
		}
	}

	/// <summary>
	/// The yield returns the field's current value rather than waiting for it to be set. Once
	/// resumed, it lays the five segments that CheckRemoveMovingStage keeps at a constant count.
	/// </summary>
	private System.Collections.IEnumerator CreateMovingStageObjects()
	{
		yield return m_CurrentPlayLevel;
		CreateMovingStage();
		CreateMovingStage();
		CreateMovingStage();
		CreateMovingStage();
		CreateMovingStage();
	}

	/// <summary>
	/// Loops for the object's lifetime and refills in batches of six whenever fewer than six stages
	/// remain, so a count of 5 becomes 11. It also sets m_IsStart, which enables wave and distance
	/// checks in Update.
	/// </summary>
	private System.Collections.IEnumerator CreateStageObjects()
	{
		while(true)
		{
			if( ObjectManagerScript != null && 
				m_CurrentStageList.Count < 6)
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
	/// Wave tables are loaded before the countdown, so LoadAllWaveTable must run after
	/// m_CurrentPlayLevel is set whenever level mode is used.
	/// </summary>
	public void StartGame()
	{
		LoadAllWaveTable();
		
		StartCoroutine("StartGame_Cont");    
	}
	
	/// <summary>
	/// Three seconds of ready animation, then three seconds of counting, then the go animation;
	/// only after all six seconds does Update begin its work.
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
		
		// about real start
		m_RealGameStart = true;
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetInfinity_VisibleStartUI(true);
		
	} 
	
	/// <summary>
	/// Sound loading is skipped for the berserker variant. The shared lists are recreated here, so
	/// any stages held in the old lists are no longer tracked.
	/// </summary>
	public IEnumerator InitStage_Infinity()
	{
		if(!m_IsBerserkerStageManager)
		{
			ObjectManagerScript.SoundManagerScript.Load_IngameBGMSound();
			ObjectManagerScript.SoundManagerScript.Load_IngameSound();
			ObjectManagerScript.SoundManagerScript.InGameBGM_On();
		}
		
		ObjectManagerScript.SurvivorManagerScript.ClearRescueHunter();
		
		m_CurrentRescueFailZombieSize = 0;
		m_RescueFailZombieSize = 0;
		
		m_Player                    = ObjectManagerScript.Player;
		m_StageList                 = ObjectManagerScript.StageListScript;
		
		m_CurrentStageList          = new List <StageManager.CurrentStageInfo> ();
		m_StageObjectList = new List<GameObject>();
		m_MapSetRunList = new List<GameObject>();
		m_BufferStageList = new List <GameObject> ();
		
		//after UI
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			// In UI mode the rest of the setup waits for PreStageRun to finish.
			yield return StartCoroutine( PreStageRun() );
		}

		m_CurrentPlayMapSetIndex        = 0;
		m_CurrentPlayMapSetWaveIndex    = 0;
		
		m_CurrentPlayLevel              = m_LevelList[m_CurrentCreateLevelIndex];
		CheckDistanceLimit();
	}
	
	/// <summary>
	/// Recycles at most one segment per frame. Once the nearest segment's z plus 20 falls behind
	/// the player, it is destroyed and a new one is added at the far end, keeping the count
	/// unchanged.
	/// </summary>
	void CheckRemoveMovingStage()
	{
		if(m_CurrentMovingStageList.Count != 0)
		{
			if(m_CurrentMovingStageList[0].Stage.transform.position.z + 20 < ObjectManagerScript.Player.transform.position.z)
			{
				Object.Destroy(m_CurrentMovingStageList[0].Stage);
				m_CurrentMovingStageList.RemoveAt(0);
				CreateMovingStage();
			}
		}
	}
	
	/// <summary>
	/// The map moves by the gap between its speed and the player's speed. At speed 10, player speed
	/// 8 and deltaTime 0.02, every segment moves back 0.04. A faster player makes the value
	/// negative, and the segments then move forward. The race distance uses the map speed alone,
	/// 0.2 in that frame.
	/// </summary>
	private void MoveStage()
	{
		if ( ObjectManagerScript.Player.transform.position.z >= 0f )
		{
			float nMoveVal	= Time.deltaTime * (m_MapMovingSpeed - ObjectManagerScript.PlayerScript.GetPVP_PlayerSpeed());
			
			m_MapStartPoint -= nMoveVal;
			
			ObjectManagerScript.PlayerScript.m_RaceTotalDistance += ( Time.deltaTime * m_MapMovingSpeed );
			
			for(int i = 0; i < m_CurrentMovingStageList.Count; i++ )
			{
				Vector3 nPos	= m_CurrentMovingStageList[i].Stage.transform.position;
				nPos.z			-= nMoveVal;
				
				m_CurrentMovingStageList[i].Stage.transform.position = nPos;
			}
		}
	}
	
	/// <summary>
	/// Chooses the map number for the next moving segment from a distance of m_StageCount times 42.
	/// A landmark whose limit falls inside the 42-unit window takes priority. Otherwise the first
	/// PVP map entry whose limit is at least that distance hands out its numbers in order. Example:
	/// with 3 segments made the distance is 126, so a landmark at 150 falls inside the window of
	/// 126 to 168 and its first number is returned.
	/// </summary>
	private int GetMapNumber()
	{
		float raceDistance = m_StageCount * 42f;

		if(m_CurrentPlayLevel == null)
		{
			return 1;
		}
		float szTemp_1 = raceDistance;
		float szTemp_2 = raceDistance + 42f;
		
		for(int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Landmark_Map.Length; i++)
		{
			float distance = m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Landmark_Map[i].m_LimitDistance;
			if(szTemp_1 <= distance && szTemp_2 >= distance)
			{
				return m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Landmark_Map[i].m_MapNumberList[0];			// 어차피 0이니까
			}
		}
		// 무한증가에서는 맵 리스트에서 찾는다.
		for(int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map.Length; i++)
		{
			if(raceDistance <= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_LimitDistance)
			{
				// Entering a new distance band restarts the cursor at the first map number of that
				// entry.
				if(m_LastLimitDistance != m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_LimitDistance)
				{
					m_StageNumListIndex = 0;
					m_LastLimitDistance = m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_LimitDistance;
				}
				
				if(m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList.Length == 0)
				{
					return 1;
				}
				
				if(m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList.Length > m_StageNumListIndex)
				{
					int stageNumIndex = m_StageNumListIndex;
					m_StageNumListIndex++;
					return m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList[stageNumIndex];
				}
				// 맵 개수보다 더 많이 달렸는데
				m_StageNumListIndex = 0;
				return m_CurrentPlayLevel.GetComponent<LevelInfo>().m_PVP_Map[i].m_MapNumberList[m_StageNumListIndex];
			}
		}
		
		// Reached when the distance exceeds every PVP map limit.
		return 51;			// 50개가 있으니까, 다 돌았으면 51넣어준다.
	}
	
	/// <summary>
	/// The first segment is placed at minus half its length. Each later one goes at the previous z
	/// plus both half-lengths, so segments abut: with lengths of 42 they sit at -21, 21, 63 and so
	/// on.
	/// </summary>
	private void CreateMovingStage()
	{
		int nMapNum 	= GetMapNumber();
		GameObject stage = ObjectManagerScript.AllocStage(nMapNum);
		
		if(m_CurrentMovingStageList.Count == 0)
		{
			SetPos(stage, (-stage.GetComponent<Map>().m_Length/2));
		}
		else
		{
			GameObject lastStage	= m_CurrentMovingStageList[m_CurrentMovingStageList.Count - 1].Stage;
			
			float newPos			= lastStage.transform.position.z + lastStage.GetComponent<Map>().m_Length/2 + stage.GetComponent<Map>().m_Length/2;
			
			SetPos(stage, newPos);
			
			// The count is checked before the increment below, so m_StartMap is the second segment
			// laid.
			if ( m_StageCount == 1 )
				m_StartMap = stage;
		}
		
		m_StageCount++;
		stage.SetActive(true);
		stage.GetComponent<Map>().Reset();
		
		StageManager.CurrentStageInfo stageInfo = new StageManager.CurrentStageInfo();
		stageInfo.Stage = stage;
		stageInfo.MapsetIndex = 1;
		
		stage.GetComponent<Map>().SetStreetLight( ObjectManagerScript.MapTimeConfigScript.m_CurrentTimeType );
		
		m_CurrentMovingStageList.Add(stageInfo);
	}

	public override void CreateStagePool()
	{
		ObjectManagerScript.CreateInvisibleStagePool();
	}
	
	/// <summary>
	/// Invisible stages start at plus half their length and are chained like moving segments, so
	/// with lengths of 42 they sit at 21, 63, 105 and so on.
	/// </summary>
	public override void CreateStage(bool IsForce = false)
	{
		GameObject stage = ObjectManagerScript.AllocInvisibleStage();
		
		if(m_CurrentStageList.Count == 0)
		{
			SetPos(stage, (stage.GetComponent<Map>().m_Length/2));
		}
		else
		{
			GameObject lastStage	= m_CurrentStageList[m_CurrentStageList.Count - 1].Stage;
			
			float newPos			= lastStage.transform.position.z + lastStage.GetComponent<Map>().m_Length/2 + stage.GetComponent<Map>().m_Length/2;
			
			SetPos(stage, newPos);
		}
		
		stage.SetActive(true);
		stage.GetComponent<Map>().Reset();
		
		StageManager.CurrentStageInfo stageInfo = new StageManager.CurrentStageInfo();
		stageInfo.Stage = stage;
		stageInfo.MapsetIndex = 1;
		
		m_CurrentStageList.Add(stageInfo);
	}
	
	/// <summary>
	/// Marks waves as playing and bounds the move zone using centre spawn zones 0 and 2 of the
	/// stage FindStage returns. The top bound is the lower edge of zone 2 and the bottom bound is
	/// the upper edge of zone 0, with lateral limits of plus and minus 3.5.
	/// </summary>
	private void CreateNextMapSet()
	{
		MapSet curMapSet	= m_CurrentPlayMapSet.GetComponent<MapSet>();
		
		int maxWaveNum		= curMapSet.GetMaxWaveNum();
		
		m_WavePlaying	= true;
		
		int nMapsetIndex; // 외부 돌림용
		GameObject targetStage = FindStage(0, out nMapsetIndex);
		
		Zone topZone; //top zone 계산용
		Zone bottomZone; //bottom zone 계산용
		
		Zone tempZone = targetStage.GetComponent<Map>().GetCenterSpawnZone(0);

		if(m_MoveZoneList == null)
		{
			m_MoveZoneList = GetComponent<MoveZoneList>();
		}
		
		if(targetStage != null)
		{
			{
				topZone = targetStage.GetComponent<Map>().GetCenterSpawnZone(2);
				bottomZone = tempZone;
				
				m_MoveZoneList.InitMoveZone(
						topZone.GetPosition().z - (topZone.m_height * 0.5f), 
						bottomZone.GetPosition().z + (bottomZone.m_height * 0.5f),
						3.5f,
						-3.5f);
			}
		}
	}
	
	/// <summary>
	/// Loads wave tables for only the first mode flag that is set. The infinity and test modes also
	/// fill m_MapsetDictionary, which SetLevelValue relies on for its lookup.
	/// </summary>
	private void LoadAllWaveTable()
	{
		if(m_LevelUse == true)
		{
			for (int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList.Count; i++)
			{
				for (int j = 0; j < m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[i].MapSet.Count; j++)
				{
					m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[i].MapSet[j].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
				}
			}
		}
		else if (m_MapSetUse == true)
		{
			for (int i = 0; i < m_MapSetList.Length; i++)
			{
				m_MapSetList[i].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
			}
		}
		else if (m_InfinitUse == true)
		{
			for (int i = 0; i < m_InfinityStageList.Length; i++)
			{
				for (int j = 0; j < m_InfinityStageList[i].m_InfinityMapSet.Length; j++)
				{
					m_InfinityStageList[i].m_InfinityMapSet[j].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
					// Dictionary 초기화
					m_MapsetDictionary.Add(m_InfinityStageList[i].m_InfinityMapSet[j], i);
				}
			}
		}
		else if (m_TestWaveUse == true)
		{
			for (int i = 0; i < m_TestWaveStageList.Length; i++)
			{
				for (int j = 0; j < m_TestWaveStageList[i].m_InfinityMapSet.Length; j++)
				{
					m_TestWaveStageList[i].m_InfinityMapSet[j].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
					m_MapsetDictionary.Add(m_TestWaveStageList[i].m_InfinityMapSet[j], i);
				}
			}
		}
	}
	
	/// <summary>
	/// Drives waves once the field is clear: every non-item zombie left has no HP and the player is
	/// not in damaged invulnerability. When the wave index passes the map set's maximum, it moves
	/// to the next map set. Past the end of the list it replays the last one, and each replay
	/// raises m_CurrentMapSetUniqueNumForAllClear by the list count minus 1.
	/// </summary>
	private void CheckNextWave()
	{
		if (m_WavePlaying == false)
		{
			return;
		}
		
		if ( m_CheckWaveWaitTime == true )
		{
			return;
		}
		
		if ( ( ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem() <= ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem_NoHP() ) && !ObjectManagerScript.PlayerScript.IsDamagedUnbeatable() )
		{
			if ( m_MeetFirstWave == false )
			{
				m_MeetFirstWave = true;
			}
			
			// 좀비리스트가 비어 있으니까.
			MapSet playMapSet	= m_CurrentPlayMapSet.GetComponent<MapSet>();
			
			int maxWaveNum		= playMapSet.GetMaxWaveNum();
			
			// The test is a strict less-than, so waves 0 through maxWaveNum all play before the
			// map set changes.
			if ( maxWaveNum < m_CurrentPlayMapSetWaveIndex )
			{
				m_CurrentPlayMapSetWaveIndex    = 0;
				m_CurrentPlayMapSetIndex++;
				m_CreateFirstWave				= false;
				
				if ( m_CurrentPlayMapSetIndex >= m_CurrentPlayMapSetList.Count )
				{
					m_CurrentPlayMapSetIndex = m_CurrentPlayMapSetList.Count - 1;
					SetNextMapSet(m_CurrentPlayMapSetIndex);
					
					playMapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();
				}
				else
				{
					SetNextMapSet(m_CurrentPlayMapSetIndex);
					playMapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();
				}
			}
			
			// Only boss-state waves are chained from here; other waves come from Update's position
			// trigger.
			if(m_CurrentWaveState != 1)
			{
				return;
			}
			
			PlayWave(playMapSet);
		}
	}

	/// <summary>
	/// Finds the invisible stage containing the player and takes the distance to its far end,
	/// reducing it by 14 until it lies in the range above 0 and up to 14, then divides by the
	/// player's speed. Example: 31 ahead becomes 17, then 3, and at speed 6 the wait is 0.5
	/// seconds. A distance of 28 becomes 14. It returns 0 when no stage contains the player.
	/// </summary>
	private float CheckWaveWaitTime()
	{
		float playerPos = ObjectManagerScript.Player.transform.position.z;
		
		for ( int i = 0; i < m_CurrentStageList.Count; ++i )
		{ 
			float mapSize = m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2;
			
			if ( m_CurrentStageList[i].Stage.transform.position.z - mapSize < playerPos )
			{
				if ( m_CurrentStageList[i].Stage.transform.position.z + mapSize > playerPos )
				{
					float position = m_CurrentStageList[i].Stage.transform.position.z + mapSize - playerPos;
					
					// set math
					while( true )
					{
						if ( position - 14 > 0 )
						{
							position -= 14;
						}
						else
						{
							break;
						}
					}
					
					float theTime = position / ObjectManagerScript.PlayerScript.GetSpeed();
					
					return theTime;
				}
			}
		}
		return 0;
	}
	
	//boss때문에 2개로 쪼갬
	private IEnumerator PlayWave_Cont2(MapSet PlayMapSet)
	{
		if ( m_CreateBossWave == true )
		{
			m_CreateBossWave = false;
			BossHuntingCompensation();
			m_BossWaveElapsedTime = 0.0f;
		}
		
		MapSet.WaveArrayInfo wave = PlayMapSet.GetWaveInfo( m_CurrentPlayMapSetWaveIndex );
		
		if (wave != null && wave.WaveInfo.Count > 0)
		{
			m_TempWaveInfoList.Clear();
			
			//WaveNumber
			int WaveRandomNum = 0;
			
			for (int k = 0; k < wave.WaveInfo.Count; k++)
			{
				int styleNum = 0;
				
				// A positive styleNum picks a random detail. Otherwise the entry reuses the
				// previous entry's random index, which is 0 for the first entry.
				if ( wave.WaveInfo[k].styleNum > 0 )
				{
					WaveRandomNum = UnityEngine.Random.Range(0, wave.WaveInfo[k].waveDetailList.Length);
					styleNum = WaveRandomNum;
				}
				else
				{
					styleNum = WaveRandomNum;
				}
				
				MapSet.WaveDetailInfo w = wave.WaveInfo[k].waveDetailList[styleNum];
				
				w.Reset();
				
				m_CurrentWaveState = w.WaveType;
				
				if ( m_CurrentWaveState == 1 )
				{
					m_CreateBossWave = true;
				}
				
				//좀비 타입이 0이상인 경우에만 WaveInfo 넣기
				if ( w.zombieType[0] >= 1000 && w.zombieType[0] < 2000 )
				{
					ProcessCreateObject_Infinity(w, 0);
				}
				else if ( w.zombieType[0] >= 2000 && w.zombieType[0] < 3000 )
				{
					int Rand = Random.Range(0, 100);
					if( Rand < w.ItemCreatePercent )
						m_TempWaveInfoList.Add(w);
				}
				else if (w.zombieType[0] >= 0)
				{
					m_TempWaveInfoList.Add(w);
				}
			}
			
			ProcessCreate_InfinityZombieAndItem(m_CurrentPlayMapSetWaveIndex, 0, SetLevelValue());
		}
		yield return null;
	}
	
	public void BossHuntingCompensation()
	{
	}
	
	/// <summary>
	/// Delayed form used after a boss-state wave. It waits out CheckWaveWaitTime, increments the
	/// wave index before spawning, and finally clears m_CheckWaveWaitTime so CheckNextWave can
	/// resume.
	/// </summary>
	private IEnumerator PlayWave_Cont (MapSet PlayMapSet)
	{
		if ( m_CreateBossWave == true )
		{
			m_CreateBossWave = false;
			BossHuntingCompensation();
			m_BossWaveElapsedTime = 0.0f;
		}
		
		yield return new WaitForSeconds( CheckWaveWaitTime() );
		
		MapSet.WaveArrayInfo wave = PlayMapSet.GetWaveInfo( m_CurrentPlayMapSetWaveIndex );
		
		m_CurrentPlayMapSetWaveIndex++;
		
		if (wave != null && wave.WaveInfo.Count > 0)
		{
			m_TempWaveInfoList.Clear();
			
			//WaveNumber
			int WaveRandomNum = 0;
			
			for (int k = 0; k < wave.WaveInfo.Count; k++)
			{
				int styleNum = 0;
				
				if ( wave.WaveInfo[k].styleNum > 0 )
				{
					WaveRandomNum = UnityEngine.Random.Range(0, wave.WaveInfo[k].waveDetailList.Length);
					styleNum = WaveRandomNum;
				}
				else
				{
					styleNum = WaveRandomNum;
				}
				
				MapSet.WaveDetailInfo w = wave.WaveInfo[k].waveDetailList[styleNum];
				
				w.Reset();
				
				m_CurrentWaveState = w.WaveType;
				
				if ( m_CurrentWaveState == 1 )
				{
					m_CreateBossWave = true;
				}
				
				//좀비 타입이 0이상인 경우에만 WaveInfo 넣기
				if ( w.zombieType[0] >= 1000 && w.zombieType[0] < 2000 )
				{
					ProcessCreateObject_Infinity(w, 0);
				}
				else if ( w.zombieType[0] >= 2000 && w.zombieType[0] < 3000 )
				{
					int Rand = Random.Range(0, 100);
					if( Rand < w.ItemCreatePercent )
						m_TempWaveInfoList.Add(w);
				}
				else if (w.zombieType[0] >= 0)
				{
					m_TempWaveInfoList.Add(w);
				}
			}
			
			ProcessCreate_InfinityZombieAndItem(m_CurrentPlayMapSetWaveIndex, 0, SetLevelValue());
		}
		m_CheckWaveWaitTime = false;
	}
	
	// 디스턴스 + 개수는 4이니까, 14보다 작아야한다.
	// 0 ~ 3을 Range로서 보유 하고 있는다.
	// 높이는 5를 보유 하고 있는다.
	private void ProcessCreateObject_Infinity(MapSet.WaveDetailInfo WaveInfo, int MapsetIndex)
	{
		if ( m_IsBerserkerStageManager == true )
			return;
		
		if ( WaveInfo == null)
		{			
			return;
		}
		
		int rangeAndDist = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
		int height = WaveInfo.spawnZoneHeight;
		int ZombieType = WaveInfo.zombieType[0];
		
		int num = WaveInfo.zombieNum;

		if (num > 0)
		{
			GameObject stageObject = ObjectManagerScript.GetStageObject(ZombieType);
			
			if (stageObject != null)
			{
				// 현재 플레이어의 좌표
				float position_x	= ObjectManagerScript.PlayerScript.transform.position.z;
				
				// 플레이어의 좌표에서 지정한 좌표만큼 떨어진 곳을 만든다.
				stageObject.GetComponent<StageObject>().SetStageLevelNum(m_CurrentCreateLevelIndex);
				stageObject.GetComponent<StageObject>().Initialize();
				stageObject.GetComponent<StageObject>().SetKillRewardItem(WaveInfo.ItemSize, WaveInfo.ItemNum1, WaveInfo.ItemNum2, WaveInfo.ItemNum3);
				stageObject.GetComponent<StageObject>().IsDropObject(WaveInfo.IsDrop, rangeAndDist + 3f, WaveInfo.strMAttackTrigger);

				Vector3 pos = Vector3.zero;
				pos.z = position_x;
				pos.z += rangeAndDist * 3;
				pos.x += (height - 5) * 0.7f;
				
				stageObject.transform.position = pos;
				
				m_StageObjectList.Add(stageObject);
			}
		}
	}

	/// <summary>
	/// Branches on the state left by the previous wave. A boss state takes the delayed path and
	/// blocks CheckNextWave until it ends; otherwise the wave spawns at once and the index is
	/// incremented afterwards.
	/// </summary>
	private void PlayWave(MapSet PlayMapSet)
	{
		m_CurrentWaveZombieCount = 0;
		
		if ( m_CurrentWaveState == 1 )
		{
			m_CheckWaveWaitTime = true;
			StartCoroutine("PlayWave_Cont", PlayMapSet);
		}
		else
		{
			StartCoroutine("PlayWave_Cont2", PlayMapSet);
			m_CurrentPlayMapSetWaveIndex++;
		}
	}
	
	/// <summary>
	/// Copies seven percentages from the mode's source and turns any 0 into 100, then stores the
	/// result in m_LevelInfoValueList and returns its slot. In the infinity and test modes the
	/// current map set must have been loaded into m_MapsetDictionary, or the lookup throws. Only
	/// the level-mode path in CheckDistanceLimit changes the slot index.
	/// </summary>
	public int SetLevelValue()
	{
		LevelInfo.LevelValue tempLevelValue = new LevelInfo.LevelValue();
		int Index = 0;
		
		if ( m_InfinitUse == true )
		{
			Index = m_MapsetDictionary[m_CurrentPlayMapSet];
			
			tempLevelValue.BombDamagePercent		= m_InfinityStageList[Index].m_LevelValue.BombDamagePercent;
			tempLevelValue.ZombieHPPercent			= m_InfinityStageList[Index].m_LevelValue.ZombieHPPercent;
			tempLevelValue.ZombieScorePercent		= m_InfinityStageList[Index].m_LevelValue.ZombieScorePercent;
			tempLevelValue.ZombieDamagePercent		= m_InfinityStageList[Index].m_LevelValue.ZombieDamagePercent;
			tempLevelValue.ZombieKillEnergyPercent	= m_InfinityStageList[Index].m_LevelValue.ZombieKillEnergyPercent;
			tempLevelValue.IncreaseHPItemPercent	= m_InfinityStageList[Index].m_LevelValue.IncreaseHPItemPercent;
			tempLevelValue.ZombiePowerPercent		= m_InfinityStageList[Index].m_LevelValue.ZombiePowerPercent;
		}
		else if (m_TestWaveUse == true)
		{
			Index = m_MapsetDictionary[m_CurrentPlayMapSet];
			
			tempLevelValue.BombDamagePercent		= m_TestWaveStageList[Index].m_LevelValue.BombDamagePercent;
			tempLevelValue.ZombieHPPercent			= m_TestWaveStageList[Index].m_LevelValue.ZombieHPPercent;
			tempLevelValue.ZombieScorePercent		= m_TestWaveStageList[Index].m_LevelValue.ZombieScorePercent;
			tempLevelValue.ZombieDamagePercent		= m_TestWaveStageList[Index].m_LevelValue.ZombieDamagePercent;
			tempLevelValue.ZombieKillEnergyPercent	= m_TestWaveStageList[Index].m_LevelValue.ZombieKillEnergyPercent;
			tempLevelValue.IncreaseHPItemPercent	= m_TestWaveStageList[Index].m_LevelValue.IncreaseHPItemPercent;
			tempLevelValue.ZombiePowerPercent		= m_TestWaveStageList[Index].m_LevelValue.ZombiePowerPercent;
		}
		else
		{
			tempLevelValue.BombDamagePercent		= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue.BombDamagePercent;
			tempLevelValue.ZombieHPPercent			= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue.ZombieHPPercent;
			tempLevelValue.ZombieScorePercent		= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue.ZombieScorePercent;
			tempLevelValue.ZombieDamagePercent		= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue.ZombieDamagePercent;
			tempLevelValue.ZombieKillEnergyPercent	= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue.ZombieKillEnergyPercent;
			tempLevelValue.IncreaseHPItemPercent	= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue.IncreaseHPItemPercent;
			tempLevelValue.ZombiePowerPercent		= m_CurrentPlayLevel.GetComponent<LevelInfo>().m_MapSetList[m_MapSetIndexInLevelMapsetList].m_LevelValue.ZombiePowerPercent;
		}
		
		if ( tempLevelValue.BombDamagePercent == 0 )
			tempLevelValue.BombDamagePercent = 100;
		
		if ( tempLevelValue.ZombieHPPercent == 0 )
			tempLevelValue.ZombieHPPercent = 100;
		
		if ( tempLevelValue.ZombieScorePercent == 0 )
			tempLevelValue.ZombieScorePercent = 100;
		
		if ( tempLevelValue.ZombieDamagePercent == 0 )
			tempLevelValue.ZombieDamagePercent = 100;
		
		if ( tempLevelValue.ZombieKillEnergyPercent == 0 )
			tempLevelValue.ZombieKillEnergyPercent = 100;
		
		if ( tempLevelValue.IncreaseHPItemPercent == 0 )
			tempLevelValue.IncreaseHPItemPercent = 100;
		
		if ( tempLevelValue.ZombiePowerPercent == 0 )
			tempLevelValue.ZombiePowerPercent = 100;
		
		int tempLevelValueIndex	= m_MapSetIndexInLevelMapsetList;
		m_LevelInfoValueList[tempLevelValueIndex] = tempLevelValue;                

		return tempLevelValueIndex;
	}
	
	/// <summary>
	/// Spawns the queued wave details near the map chosen by FindStageTargetMapset for each
	/// detail's distance. It adds to the enemy total except for types 2000 to 3999, and flags at
	/// most one no-friend survivor per call. Formation and trigger data are copied onto every
	/// zombie returned. The time value is the player's z divided by 14, so z 70 gives 5.
	/// </summary>
	public void ProcessCreate_InfinityZombieAndItem(int WaveNum, float CurrentPhaseTimeGap, int LevelValueIndex)
	{
		//traverse 순서대로 정렬
		SortZombieFomation();
		
		m_TempZombieSpawnList.Clear();
		
		bool		HasTotalSurvivingManSpawn = true;
		
		float	szTimeGapForMapSet = CurrentPhaseTimeGap;
		
		float	szPlayerPos = ObjectManagerScript.PlayerScript.transform.position.z;
		m_TargetMapSetRunEndDistance = szPlayerPos + 10f;
		float	szTime = szPlayerPos / 14f;
		int m_temp = 0;
		
		for (int i = 0; i < m_TempWaveInfoList.Count; i++)
		{
			int distance = m_TempWaveInfoList[i].spawnZoneDistance;
			int num = m_TempWaveInfoList[i].zombieNum;
			bool temp = m_TempWaveInfoList[i].IsSpawnTime;
			
			int mapNumber;
			GameObject targetMap = FindStageTargetMapset(distance, out mapNumber, (int)szPlayerPos);
			
			if (targetMap != null)
			{
				if ( m_TempWaveInfoList[i].zombieType[0] >= 2000 && m_TempWaveInfoList[i].zombieType[0] < 3000 )
				{
				}
				else if( m_TempWaveInfoList[i].zombieType[0] >= 3000 && m_TempWaveInfoList[i].zombieType[0] < 4000 )
				{
				}
				else
				{
					m_TotalEnemyCount += num;
				}
				
				m_CurrentWaveZombieCount++;
				
				List<Zombie> zombies = targetMap.GetComponent<Map>().SetZombieRespawnInfo(0,
					WaveNum, i+1, mapNumber, szTime, szTimeGapForMapSet, m_TempWaveInfoList[i], szPlayerPos, m_SelectedWaveSurvivor, szPlayerPos);
				
				// Flags the first zombie returned for this detail and stops Update's position
				// trigger from firing again.
				if ( temp == true )
				{
					zombies[0].GetComponent<Zombie>().m_IsSpawnTimeZombie = true;
					m_IsSpawnTimeZombieCreate = true;
				}
				
				if ( m_CreateFirstWave == false )
				{
					m_CreateFirstWave = true;
				}
				
				for( int k = 0; k < zombies.Count; ++k)
				{
					if ( zombies[k].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor && HasTotalSurvivingManSpawn == true )
					{
						if(zombies[k].gameObject.GetComponent<Survivor>() != null)
						{
							if(zombies[k].gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor() == true)
							{
								HasTotalSurvivingManSpawn = false;
								zombies[k].gameObject.GetComponent<Survivor>().SetFirst_NoFriend(true);
							}
						}
					}
					
					//좀비 종류가 아래 타입이 아닌 경우에는 카운트 증가
					if ( zombies[k].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item &&
						zombies[k].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor &&
						zombies[k].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer )
					{
						m_temp++;
					}
					
					zombies[k].m_MAttackFomationIndex1	= m_TempWaveInfoList[i].MAttackFomation1;
					zombies[k].m_MAttackFomationIndex2	= m_TempWaveInfoList[i].MAttackFomation2;
					zombies[k].m_MAttackFomationCross	= m_TempWaveInfoList[i].MAttackFomationCross1;
					zombies[k].m_MAttackFomationCross1	= m_TempWaveInfoList[i].MAttackFomationCross1;
					zombies[k].m_MAttackFomationCross2	= m_TempWaveInfoList[i].MAttackFomationCross2;
					
					zombies[k].m_RAttackFomationIndex	= m_TempWaveInfoList[i].RAttackFomation;
					zombies[k].m_RAttackFomationCross	= m_TempWaveInfoList[i].RAttackFomationCross;
					
					zombies[k].SetMAttackTriggerInfo(m_TempWaveInfoList[i].strMAttackTrigger);
					zombies[k].SetRAttackTriggerInfo(m_TempWaveInfoList[i].strRAttackTrigger);
					
					zombies[k].SetStageLevelNum(LevelValueIndex);
					zombies[k].SetWaveNum(m_CurrentMapSetUniqueNumForAllClear, WaveNum, 0);

					m_TempZombieSpawnList.Add(zombies[k]);
				}
				
				// 만약 선택되었다면 잉여입력은 에러이니까, Survivor는 제외하고, Index 를 enum으로 바꿔주고.
				// 스폰트리거가 -1 이면 바뀌는 애 만들지 않는다.
				if(zombies.Count > 0)
				{
					// Picks distinct random zombies for MAttack2Change. A trigger of -1 means all
					// of them, and larger values are clamped to the count. With 5 zombies and a
					// trigger of 2, two different indices are drawn from the shrinking index list.
					int maxChangeNum = zombies[0].m_Trigger_ZombieNum;
					
					// -1 게임을 스폰트리거를 쏘는 대로 하기 위함.
					if(maxChangeNum == -1)
					{
						maxChangeNum = zombies.Count;
					}
					
					if(maxChangeNum > zombies.Count)
					{
						maxChangeNum = zombies.Count;
					}
					m_TempListInt.Clear();
					
					for(int k = 0; k < zombies.Count; k++)
					{
						m_TempListInt.Add(k);
					}
					
					for(int k = 0; k < maxChangeNum; k++)
					{
						int tempRand = UnityEngine.Random.Range(0, m_TempListInt.Count);
						
						zombies[m_TempListInt[tempRand]].m_MAttack2Change = true;
						
						m_TempListInt.Remove(m_TempListInt[tempRand]);
					}
				}
			}
		}
		
		// Records how many killable zombies this wave group holds.
		AddZombieAllKillTable(m_CurrentMapSetUniqueNumForAllClear, WaveNum, m_temp);
		
		ProcessFomation();
	}
	
	/// <summary>
	/// Releases at most one invisible stage per frame, once its z plus its full length is behind
	/// the player; CreateStageObjects refills the chain.
	/// </summary>
	private void CheckRemoveNonMovingStage()
	{
		if(m_CurrentStageList == null || m_CurrentStageList.Count == 0)
		{
			return;
		}
		
		GameObject current = m_CurrentStageList[0].Stage;
		
		float curPos = current.transform.position.z;
		float curSize = current.GetComponent<Map>().m_Length;
		
		if(curPos + curSize < m_Player.transform.position.z)
		{
			ObjectManagerScript.ReleaseIvisibleStage(current);
			m_CurrentStageList.RemoveAt(0);
		}
	}	
	
	/// <summary>
	/// In level mode, each time the race distance passes the current limit it asks the level for
	/// the next change distance. A larger value rebuilds the map set list, restarts at map set 0
	/// and plays a wave; the very first time it also sets up the move zone. The other modes run a
	/// one-time setup guarded by a limit of 0. If FindStage returns null the method exits, and the
	/// setup is retried next frame.
	/// </summary>
	private void CheckDistanceLimit()
	{
		if ( m_LevelUse == true )
		{
			if ( m_CurrentPlayLevel != null )
			{
				int mapsetIndex;
				
				GameObject CurStageObj = FindStage(0, out mapsetIndex);
				
				if(CurStageObj == null)
				{
					return;
				}
				
				if ( m_CurrentStageLimitDistance < ObjectManagerScript.PlayerScript.m_RaceTotalDistance )	// 첫번째 값이 0일때 돌아가도록 수정했음.
				{
					float changeValue = m_CurrentPlayLevel.GetComponent<LevelInfo>().GetMapSetRunListForPVP( (ObjectManagerScript.PlayerScript.m_RaceTotalDistance), ref m_CurrentMapSetUniqueNumForAllClear, ref m_MapSetIndexInLevelMapsetList );
					
					if ( m_CurrentStageLimitDistance < changeValue )
					{
						m_CurrentPlayMapSetList.Clear();
						
						for (int i = 0; i < m_CurrentPlayLevel.GetComponent<LevelInfo>().GetMapSetRunList().Count; i++)
						{
							m_CurrentPlayMapSetList.Add( m_CurrentPlayLevel.GetComponent<LevelInfo>().GetMapSetRunList()[i] );
						}

						//비어잇으면 0 번 쨰꺼를 보내줌
						
						if ( m_CurrentStageLimitDistance == 0 )
						{
							// Selects map set 0 so CreateNextMapSet has a current map set; adding
							// index 0 leaves the group number unchanged.
							SetNextMapSet(0);
							CreateNextMapSet();
						}

						m_CurrentPlayMapSetIndex    = 0;
						m_CurrentPlayMapSetWaveIndex    = 0;
						SetNextMapSet(m_CurrentPlayMapSetIndex);
						m_CurrentStageLimitDistance = changeValue;
						
						PlayWave(m_CurrentPlayMapSet.GetComponent<MapSet>());
					}
				}
			}
		}
		else if ( m_MapSetUse == true )
		{
			int mapsetIndex;
			
			GameObject CurStageObj = FindStage(0, out mapsetIndex);
			
			if(CurStageObj == null)
			{
				return;
			}

			// 한번 설정해 놓으면 다시 설정할 필요가 없다.
			if ( m_CurrentStageLimitDistance == 0 )           
			{
				m_CurrentPlayMapSetList.Clear();
				
				for (int i = 0; i < m_MapSetList.Length; i++)
				{
					m_CurrentPlayMapSetList.Add( m_MapSetList[i] );
				}
				
				//엄청큰 값 
				m_CurrentStageLimitDistance = 100000;
				SetNextMapSet(0);
				CreateNextMapSet();
				m_CurrentPlayMapSetIndex    = 0;
				m_CurrentPlayMapSetWaveIndex    = 0;
				SetNextMapSet(m_CurrentPlayMapSetIndex);                
				PlayWave(m_CurrentPlayMapSet.GetComponent<MapSet>());
			}
		}
		else if ( m_InfinitUse == true )
		{
			int mapsetIndex;
			
			GameObject CurStageObj = FindStage(0, out mapsetIndex);
			
			if(CurStageObj == null)
			{
				return;
			}
			
			// 한번 설정해 놓으면 다시 설정할 필요가 없다.
			if ( m_CurrentStageLimitDistance == 0 )           
			{
				m_CurrentPlayMapSetList.Clear();
				
				for ( int i = 0; i < m_InfinityStageList.Length; ++i )
				{
					for ( int j = 0; j < m_InfinityStageList[i].m_InfinityMapSet.Length; ++j )
					{
						m_CurrentPlayMapSetList.Add( m_InfinityStageList[i].m_InfinityMapSet[j] );
					}
				}
				
				//엄청큰 값 
				m_CurrentStageLimitDistance = 100000;
				SetNextMapSet(0);
				CreateNextMapSet();
				m_CurrentPlayMapSetIndex = 0;
				m_CurrentPlayMapSetWaveIndex = 0;
				SetNextMapSet(m_CurrentPlayMapSetIndex);                
				PlayWave(m_CurrentPlayMapSet.GetComponent<MapSet>());
			}
		}
		else if ( m_TestWaveUse == true )
		{
			int mapsetIndex;
			
			GameObject CurStageObj = FindStage(0, out mapsetIndex);
			
			if(CurStageObj == null)
			{
				return;
			}
			
			// 한번 설정해 놓으면 다시 설정할 필요가 없다.
			if ( m_CurrentStageLimitDistance == 0 )           
			{
				m_CurrentPlayMapSetList.Clear();
				
				for (int i = 0; i < m_TestWaveStageList.Length; i++)
				{
					for (int j = 0; j < m_TestWaveStageList[i].m_InfinityMapSet.Length; j++)
					{
						m_CurrentPlayMapSetList.Add(m_TestWaveStageList[i].m_InfinityMapSet[j]);
					}
				}
				
				//엄청큰 값 
				m_CurrentStageLimitDistance = 100000;
				SetNextMapSet(0);
				CreateNextMapSet();
				m_CurrentPlayMapSetIndex    = 0;
				m_CurrentPlayMapSetWaveIndex    = 0;
				SetNextMapSet(m_CurrentPlayMapSetIndex);                
				PlayWave(m_CurrentPlayMapSet.GetComponent<MapSet>());
			}
		}
	}

	/// <summary>
	/// The index must be within m_CurrentPlayMapSetList. The group number grows by the index
	/// itself: moving to index 2 from 1 gives 3, and then to index 3 gives 6.
	/// </summary>
	private void SetNextMapSet(int Index)
	{
		m_CurrentPlayMapSet = m_CurrentPlayMapSetList[Index];
		
		m_CurrentMapSetUniqueNumForAllClear += Index;

    }
    
    /// <summary>
    /// Curve, slope and camera type all come from the current map set and fall back to None or 0
    /// when no map set or MapSet component exists.
    /// </summary>
    public override Map.ECurveType GetCurrentCurveType()
    {
        if(m_CurrentPlayMapSet)
        {
        	MapSet mapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();
            return mapSet ? mapSet.m_CurveType : Map.ECurveType.None;
        }
        return Map.ECurveType.None;
    }
    
    public override Map.ESlopeType GetCurrentSlopeType()
    {
        if(m_CurrentPlayMapSet)
        {
        	MapSet mapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();
            return mapSet ? mapSet.m_SlopeType : Map.ESlopeType.None;
        }
        return Map.ESlopeType.None;            
    }
    
    public override int GetCurrentCameraType()
    {
        if(m_CurrentPlayMapSet)
        {
        	MapSet mapSet = m_CurrentPlayMapSet.GetComponent<MapSet>();
            return mapSet ? mapSet.m_CameraType : 0;
        }
        return 0;
	}
	
	/// <summary>
	/// Reverts only the camera for the given boost and leaves NitroType and the player's boost
	/// state unchanged.
	/// </summary>
	public void NitroCameraEnd(NitroManager_PVP.ENitroType Type)
	{
		switch(Type)
		{
		case NitroManager_PVP.ENitroType.eNitroType_None :
			break;
			
		case NitroManager_PVP.ENitroType.eNitroType_InstantNitro :
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false,m_InstantNitroCameraChangeTime);
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
		}break;
			
		case NitroManager_PVP.ENitroType.eNitroType_PowerShot :
		{
		}break;
			
		case NitroManager_PVP.ENitroType.eNitroType_NitroGage :
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false,m_NitroCameraChangeTime);
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
		}
		break;
		}
	}
	
	/// <summary>
	/// Both boosts double the item power ratio and give an unlimited magazine, each with its own
	/// camera setting, FOV and change time. The instant boost turns flicker off, while the gauge
	/// boost turns it on. None and PowerShot change nothing, including NitroType.
	/// </summary>
	public void NitroCameraStart(NitroManager_PVP.ENitroType Type)
	{
		switch (Type)
		{
		case NitroManager_PVP.ENitroType.eNitroType_None:
			break;
			
		case NitroManager_PVP.ENitroType.eNitroType_InstantNitro:
			{
				NitroType = NitroManager_PVP.ENitroType.eNitroType_InstantNitro;

				ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
				ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(2f);
				ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(true);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartNitro(InstantNitroModeCamera,m_InstantNitroCameraFov);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, m_InstantNitroCameraChangeTime);
			}break;
			
		case NitroManager_PVP.ENitroType.eNitroType_PowerShot:
			{
			}break;
			
		case NitroManager_PVP.ENitroType.eNitroType_NitroGage:
			{
				NitroType = NitroManager_PVP.ENitroType.eNitroType_NitroGage;
				ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(true);
				ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(2f);
				ObjectManagerScript.PlayerScript.PowerShotFlicker(true);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartNitro(NitroModeCamera,m_NitroCameraFov);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, m_NitroCameraChangeTime);
			}break;
		}
	}
	
	/// <summary>
	/// Undoes the camera and player changes for whichever boost NitroCameraStart recorded, restores
	/// the current max speed, clears the nitro state, and always ends with NitroType set to None.
	/// </summary>
	public void ResetBoostSetting()
	{
		switch(NitroType)
		{
		case NitroManager_PVP.ENitroType.eNitroType_None :
			break;

		case NitroManager_PVP.ENitroType.eNitroType_InstantNitro:
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false,m_InstantNitroCameraChangeTime);
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
			ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_Race_MaxSpd;
			ObjectManagerScript.PlayerScript.m_IsNitroState = false;
			ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
			ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(1f);
			ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);
		}break;

		case NitroManager_PVP.ENitroType.eNitroType_NitroGage:
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, m_NitroCameraChangeTime);
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();
			ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_Race_MaxSpd;
			ObjectManagerScript.PlayerScript.m_IsNitroState = false;
			ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
			ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(1f);
			ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);
		}break;
		}
		NitroType = NitroManager_PVP.ENitroType.eNitroType_None;
	}
	
	/// <summary>
	/// Lights the start segment's signals as the count drops: 3 turns RedLight01 on, 2 RedLight02
	/// and 1 GreenLight, and 0 turns all three off. Lights stay on between steps, other counts are
	/// ignored, and nothing happens unless the segment has a RedLight01 child.
	/// </summary>
	public void StartCountingAlarm(int Count)
	{
		if (m_StartMap != null)
		{
			if( m_StartMap.transform.FindChild("RedLight01") )
			{
				if(Count == 3)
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
}
