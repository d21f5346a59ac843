using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;

public class StageManager : BaseBehaviour
{
	/// <summary>
	/// Set from the object manager's stage list by both init paths.
	/// </summary>
	protected MapList m_StageList;

	public bool					m___________________________________________1;
	/// <summary>
	/// Picks the level-based source in InitStage2. The sources are tested in the order levels, map
	/// sets, tutorial, mission, so if several flags are set the first true one decides how the run
	/// lists are built.
	/// </summary>
	public bool					m_LevelUse;
	/// <summary>
	/// Every level prefab in play order. Each needs a LevelInfo component, and all of them get
	/// their wave tables loaded at init, even those before the start index.
	/// </summary>
	public GameObject[]			m_LevelList;
	/// <summary>
	/// Index into m_LevelList where play begins. It is also added to m_CurrentLevel, so the shown
	/// level number starts at 1 + m_StartLevel. It may exceed the list length; InitStage2 then
	/// folds it into the loop range that starts at m_LoopLevel.
	/// </summary>
	public int					m_StartLevel				= 0;
				 
	public bool					m___________________________________________2;
	/// <summary>
	/// Map-set source: plays m_MapSetList directly without levels, and with m_GameEndLoop keeps
	/// repeating the last entry of the full list.
	/// </summary>
	public bool					m_MapSetUse					= false;
	public GameObject[]			m_MapSetList;
	/// <summary>
	/// Entries before this index are left out of the run list and never get their wave table
	/// loaded.
	/// </summary>
	public int					m_StartMapSet				= 0;
				 
	public bool					m___________________________________________3;	
	/// <summary>
	/// Mission source: a single level prefab is loaded by name from resources or an asset bundle
	/// and instantiated.
	/// </summary>
	public bool					m_MissionLevelUse			= false;
	/// <summary>
	/// The instantiated mission level; OnDestroy destroys it. Null when no mission is played.
	/// </summary>
	protected GameObject		m_SelectedMissionLevel		= null;

	/// <summary>
	/// m_ZombieFullCount rises by one for each zombie entry RunWave queues (one per wave entry, not
	/// per spawned zombie). These three counters are handed to the result manager when a mission or
	/// dungeon ends.
	/// </summary>
	public int					m_ZombieKillingCount		= 0;
	public int					m_ZombieFullCount			= 0;
	public int					m_RescueCount				= 0;
	/// <summary>
	/// In dungeon mode it is overwritten from game info at init. In mission mode it names the
	/// prefab and StartNextLevelReady splits it arithmetically into mission and difficulty numbers
	/// for the UI.
	/// </summary>
	public int					m_MissionDetailIndex;
				 
	public bool					m___________________________________________33;
	/// <summary>
	/// Tutorial source: plays m_TutorialMapset in a loop and starts the tutorial coroutine; the two
	/// extra map sets below are only spawned on demand through ImmediatelyStartTargetMapSet.
	/// </summary>
	public bool					m_TutorialMapSetUse			= false;
	public GameObject			m_TutorialMapset;
	public GameObject			m_TutorialMapSet_BasicZombie;
	public GameObject			m_TutorialMapSet_FootballZombie;


	public bool					m___________________________________________4;

	public bool					m___________________________________________5;
	/// <summary>
	/// Map set spawned once by PreStageRun before the real build in UI mode.
	/// </summary>
	public GameObject			m_PreLoadMapset;
	/// <summary>
	/// Static, so the PreStageRun pass happens at most once per process, across all instances and
	/// restarts.
	/// </summary>
	private static bool			m_PreStageRun				= false;

	/// <summary>
	/// Global time scale of the simulation: Simulate divides piece and wave times by it and
	/// multiplies piece speeds by it, so it must not be zero.
	/// </summary>
	public float				m_speed						= 1.0f;
	/// <summary>
	/// In map-set mode, when the run list is used up the loop map set is appended again instead of
	/// stopping.
	/// </summary>
	public bool					m_GameEndLoop				= true;
	/// <summary>
	/// When false RunWave returns at once, yet UpdateWave2 still advances m_currentWave, so wave
	/// numbering keeps its pace.
	/// </summary>
	public bool					m_RunWave					= true;
	/// <summary>
	/// When false, zombie entries are dropped from each wave while objects and items are still
	/// processed.
	/// </summary>
	public bool					m_SpawnZombie				= true;
	/// <summary>
	/// Levels to play, from the start index (or the loop level) to the end of m_LevelList;
	/// m_CurrentCreateLevelIndex indexes it.
	/// </summary>
	protected List<GameObject>	m_LevelRunList;
	/// <summary>
	/// Map sets of the current level (or of the map-set source) in play order.
	/// CurrentStageInfo.MapsetIndex and every MapsetIndex parameter index this list, so it must not
	/// be reordered while pieces built from it are alive.
	/// </summary>
	protected List<GameObject>	m_MapSetRunList;
	/// <summary>
	/// Live pieces ordered by ascending z, each centred so its rear edge touches the previous
	/// piece's front edge; the last entry is the front of the track.
	/// </summary>
	protected List<CurrentStageInfo> m_CurrentStageList;
	/// <summary>
	/// Pieces kept outside the live list: the one or two pieces laid behind z = 0 at level start,
	/// and the copy of the last map set appended after the end of a level. Update tracks the player
	/// over these while m_EndRunState is set.
	/// </summary>
	protected List<GameObject>	m_BufferStageList;
	/// <summary>
	/// Map set appended again and again when the map-set or tutorial run list is used up.
	/// </summary>
	protected GameObject		m_GameLoopMapSet;
	protected int				m_GameLoopMapSetIndex;
	private bool				m_Start						= false;
	/// <summary>
	/// Seconds of play in the current level. Reset at level start, zeroed while the player's
	/// parachute landing plays, advanced only in the normal running state and by ResumeStageRun.
	/// </summary>
	protected float				m_elapasedTime;
	/// <summary>
	/// The last two random map variants, passed to MapSet.SelectMapRandom; -1 means none yet. In
	/// level modes they rotate once per level in CreateLevelInit.
	/// </summary>
	private int					m_SelectRandomMapSetPrevPrevIndex	= -1;
	private int					m_SelectRandomMapSetPrevIndex		= -1;
	/// <summary>
	/// Variant index used for every GetMapCount/GetMap call; in level modes it is chosen once per
	/// level, so all map sets of a level share it.
	/// </summary>
	protected int				m_SelectRandomMapSetIndex;
	/// <summary>
	/// One-based level number for display. StartNextLevelReady increments it after a level is
	/// built, so during play it is one past the running level; PassLastMap therefore uses
	/// m_CurrentLevel - 2 as the zero-based round index.
	/// </summary>
	protected int				m_CurrentLevel				= 1;
	/// <summary>
	/// Index in m_LevelRunList of the next level to build. CreateLevelInit increments it after
	/// building, so while a level runs it is one past that level, which is why Update reads index -
	/// 1 for the train settings.
	/// </summary>
	protected int				m_CurrentCreateLevelIndex;
	/// <summary>
	/// Set while the player is still on the preload pieces behind z = 0; cleared when the player
	/// crosses 0, which starts the game timer.
	/// </summary>
	private bool				m_BeginRunState				= false;
	/// <summary>
	/// Set by PassLastMap; Update then only tracks the buffer pieces and stops advancing
	/// m_elapasedTime.
	/// </summary>
	private bool				m_EndRunState				= false;
	/// <summary>
	/// Next entry of m_MapSetRunList to lay down; it may equal the list count once a level's map
	/// sets are all placed.
	/// </summary>
	protected int				m_CurrentCreateMapSetIndex;
	/// <summary>
	/// Map sets laid at once when a level or map-set run starts.
	/// </summary>
	private int					m_InitCreateMapSetCount		= 2;
	/// <summary>
	/// CheckNextStageCreate adds one more map set per frame while the live list holds fewer pieces
	/// than this.
	/// </summary>
	private int					m_PreCreateMapCount			= 6;
	/// <summary>
	/// First live piece Simulate has not yet processed. Remove decrements it so it keeps pointing
	/// at the same piece after the list shifts; it can go negative and Simulate clamps it to 0.
	/// </summary>
	private int					m_CurrentSimulMapIndex;
	/// <summary>
	/// Piece the player stands on, or null just after a level starts; speed, curve, slope, camera
	/// and map type queries read it.
	/// </summary>
	protected GameObject		m_CurrentStage;
	/// <summary>
	/// Map set whose waves Simulate is counting; when a piece belongs to another map set, the wave
	/// counter and carry-over time restart.
	/// </summary>
	private int					m_SimulMapSetWaveIndex;
	/// <summary>
	/// Reset and set true at level start; StopWave and IsWaveRun expose it.
	/// </summary>
	protected float				m_WaveElapsedTime;
	/// <summary>
	/// Simulated time of the wave cursor; it runs ahead of m_elapasedTime and is handed to
	/// Map.SetZombieRespawnInfo as the spawn time.
	/// </summary>
	private float				m_SimulateTime;
	protected bool				m_WaveRun;
	/// <summary>
	/// Wave number RunWave reads for the current map set; UpdateWave2 advances it after each wave
	/// and Simulate resets it on map set changes.
	/// </summary>
	private int					m_currentWave;
	private float				m_InitWaitTime				= 0f;
	/// <summary>
	/// Guard so only one Simulate coroutine runs at a time: Simulate sets it false while walking
	/// pieces and true when done.
	/// </summary>
	public bool					m_IsSimulateCoroutineEnabled	= true;
	private bool				m_simulatePause				= false;
	/// <summary>
	/// z of the simulated wave cursor. Spawn positions and FindStage searches start from it;
	/// BossDie moves it 60 units past the player.
	/// </summary>
	private float				m_PCSimulateZ				= 0;
	/// <summary>
	/// Scratch list shared by every FindStage and FindEscapeZone variant; each call clears it
	/// first.
	/// </summary>
	private List<Zone>			m_TempList					= new List<Zone>();
	private GameObject			m_DefenceStage;
	private bool				m_StartDefenceMode			= false;
	/// <summary>
	/// Enemies counted as spawned and not yet dead; EndDefenceMode reports true once it reaches 0
	/// or less.
	/// </summary>
	protected int				m_TotalEnemyCount			= 0;
	private int					m_TotalCreateEnemyCount		= 0;
	public Vector3				m_DefencePlayerPosition		= new Vector3();
	public Vector3				m_DefencePlayerRotation		= new Vector3();
	/// <summary>
	/// Zombies spawned by the current wave, gathered so ProcessFomation can group them.
	/// </summary>
	protected List<Zombie>		m_TempZombieSpawnList		= new List<Zombie>();
	/// <summary>
	/// Wave entries chosen for the current wave, filled by RunWave or the ImmediatelyStart methods
	/// and read by SortZombieFomation and the spawn methods.
	/// </summary>
	protected List<MapSet.WaveDetailInfo> m_TempWaveInfoList	= new List<MapSet.WaveDetailInfo>();
	/// <summary>
	/// Stage objects spawned by waves; cleared on level restart and destroy, hidden and shown
	/// around berserker mode.
	/// </summary>
	protected List<GameObject>	m_StageObjectList;
	/// <summary>
	/// Scratch list of indices for picking distinct random zombies.
	/// </summary>
	protected List<int>			m_TempListInt				= new List<int>();
	protected GameObject		m_Player;
	/// <summary>
	/// Taken lazily from this GameObject at the first level or map-set start.
	/// </summary>
	protected MoveZoneList		m_MoveZoneList;
	/// <summary>
	/// Only z is written (by CreateLevelInit); StartReady moves the player back to it outside
	/// defence mode.
	/// </summary>
	private Vector3				m_PlayerInitPos;
	/// <summary>
	/// Camera and fog colours saved when berserker colouring starts, restored by
	/// ChangeBerserkerColor_BerserkerStageToOrigin.
	/// </summary>
	private Color				m_BerserkerStartColor;
	private Color				m_BerserkerStartFogColor;
	private ETimeType			m_BerserkerStartTimeType;
	/// <summary>
	/// Seconds until the in-game test label is cleared; ZombieKilledByPlayer sets it to 3 after a
	/// full-wave kill.
	/// </summary>
	private float				UI_DestroyCount;
	
	/// <summary>
	/// One entry per (map set index, wave number) with zombies still alive; entries leave once all
	/// are killed or all are destroyed.
	/// </summary>
	private List<ZombieAllKillInfo> m_ZombleAllKillTable	= new List<ZombieAllKillInfo>( );

	/// <summary>
	/// Time-of-day type applied at run start in map-set and level modes.
	/// </summary>
	protected ETimeType			m_CurrentTimeType;
	/// <summary>
	/// Fade state for ChangeStageColor_Cont: elapsed and total time plus start and target colours
	/// for camera background and fog.
	/// </summary>
	private float	m_ChangeColorTime						= 1.0f;
	private float	m_ChangeColorCurrentTime				= 1.0f;
	private Color	m_CurrentCameraColor;
	private Color	m_NextCameraColor;
	private Color	m_CurrentFogColor;
	private Color	m_NextFogColor;


	/// <summary>
	/// Non-playable piece placed behind the start; CheckNextStageCreate_Cont removes it after the
	/// first wave.
	/// </summary>
	private GameObject			m_ParachuteStage;
	/// <summary>
	/// Most recently allocated buffer piece; CheckNextStageCreate_Cont removes it once a wave has
	/// run.
	/// </summary>
	private GameObject			m_PreLoadStage;
	/// <summary>
	/// z past which the level counts as finished. Any negative value turns the end checks in Update
	/// off, and -10000 is written once the end has been handled; 1000000 holds the checks off while
	/// a boss lives.
	/// </summary>
	public float				m_RealEndDistance					= -10000;
	/// <summary>
	/// Rescue failures counted during the current level; StartNextLevelReady moves the count into
	/// m_CurrentRescueFailZombieSize and restarts it at 0, so the current value always describes
	/// the previous level.
	/// </summary>
	protected int				m_RescueFailZombieSize				= 0;
	protected int				m_CurrentRescueFailZombieSize		= 0;
	/// <summary>
	/// Balance percentages keyed by (level index + 1) * 100 + map set index, for example 302 for
	/// the third map set of the third level; GetLevelInfoValue reads them.
	/// </summary>
	protected Dictionary<int, LevelInfo.LevelValue> m_LevelInfoValueList = new Dictionary<int, LevelInfo.LevelValue>();
	/// <summary>
	/// Fallback with every percentage at 100, filled in Start.
	/// </summary>
	private LevelInfo.LevelValue DefaultStateLevelValue = new LevelInfo.LevelValue();
	/// <summary>
	/// Set by PauseStageRun; Update returns at once and UpdateWave2 fires no waves until
	/// ResumeStageRun clears it.
	/// </summary>
	private bool				m_IsPauseWaveRun				= false;

	public bool					m____________________________________________;
	/// <summary>
	/// Marks the second instance that runs berserker stages. It skips BGM, trains, UI stage texts
	/// and end-of-level flow, turns street lights off and ends by the total distance instead of the
	/// wave end.
	/// </summary>
	public bool					m_IsBerserkerStageManager	= false;
	/// <summary>
	/// Sum of the current level's map set distances; for the normal instance it is then replaced by
	/// that sum minus 20.
	/// </summary>
	private float				m_TotalDistance;
	private bool				m_GameConditionSucsess		= true;
	/// <summary>
	/// Divisor of the progress bar: the z of the last wave end in the current level, or -10000 once
	/// the level end has been passed.
	/// </summary>
	public float				m_ProcessBarDistance;

	/// <summary>
	/// Makes sure the berserker pre-finish coroutine starts only once per level.
	/// </summary>
	private bool				m_BerserkerEndPreCheck		= false;
	/// <summary>
	/// Field of view saved by StartBerserkerJump and written back by FinishBerserkerMode.
	/// </summary>
	private float				m_PrevFOV					= 30f;


	private int					m_UI_Text_CurrentChapter;
	private int					m_UI_Text_CurrentDifficult;
	private int					m_UI_Text_CurrentLevel;
	/// <summary>
	/// Waves whose first entry has a type in 3000–3999, with the z of their wave end, collected by
	/// CreateLevelInit.
	/// </summary>
	private List<WaveSurvivorData>	m_WaveSurvivorDataList		= new List<WaveSurvivorData>();
	/// <summary>
	/// Entry handed to every spawned wave; Distance -1 means no entry chosen yet.
	/// </summary>
	protected WaveSurvivorData	m_SelectedWaveSurvivor;
	/// <summary>
	/// MoveMoveZone only moves zones once the player is at or beyond this z.
	/// </summary>
	private float				m_MoveZoneStartDistance		= 0f;

	/// <summary>
	/// While true, waves from a target map set have been spawned ahead; Update clears it once the
	/// player passes m_TargetMapSetRunEndDistance.
	/// </summary>
	public bool					m_IsTargetMapSetRunMode		= false;
	public float				m_TargetMapSetRunEndDistance	= 0f;
	public float				m_TargetMapSetRunStartDistance	= 0f;

	/// <summary>
	/// Level index the run jumps back to after the last level; LoopXxxPercent values add up once
	/// per pass through the loop.
	/// </summary>
	public int					m_LoopLevel;
	private int					m_LoopLevelIndex			= 0;

	/// <summary>
	/// Extra percent per completed loop; the GetLoop methods multiply these by m_LoopCount.
	/// </summary>
	public float				LoopBombDamagePercent			= 0f;
	public float				LoopZombieHPPercent				= 0f;
	public float				LoopZombieScorePercent			= 0f;
	public float				LoopZombieDamagePercent			= 0f;
	public float				LoopZombiePowerPercent			= 0f;


	/// <summary>
	/// Times the level list has wrapped, counted by InitStage2 for large start levels and by
	/// StartNextLevelReady on each wrap.
	/// </summary>
	protected int				m_LoopCount						= 0;

	
	/// <summary> Train 구문 </summary>
	public bool					m_______________________Train__ ;
	/// <summary>
	/// Prefab references that Start swaps for scene clones; OnDestroy destroys the clones.
	/// </summary>
	public GameObject			m_LeftTrainObject;
	public GameObject			m_RightTrainObject;
	private bool				m_OnPlayLeftTrain				= false;
	private bool				m_OnPlayRightTrain				= false;
	/// <summary>
	/// Seconds since the last train on each side; starting at 10 makes the first train come earlier
	/// than the later ones.
	/// </summary>
	private float				m_TrainMove_Left_ElapsedTime	= 10.0f;
	private float				m_TrainMove_Right_ElapsedTime	= 10.0f;

	/// <summary>
	/// Set when a spawned wave contains a boss: CreateNextMapSet then only repeats the last map set
	/// and Simulate stops walking pieces.
	/// </summary>
	protected bool				m_DetectBossZombie				= false;
	/// <summary>
	/// Bosses alive; BossDie counts down and clears the boss state when it reaches 0.
	/// </summary>
	private int					m_DetectBossCount				= 0;
	private int					m_BossMapset					= 0;
	private float				m_BossStartDistance				= 0;
	/// <summary>
	/// Host map set of the current dungeon level, spawned by StartHostZombie_Cont.
	/// </summary>
	private GameObject			m_HostMapset					= null;
	private float				m_HostZombieHP					= 0.0f;
	/// <summary>
	/// m_DetectHostZombieStage marks a dungeon level with a host zombie to meet; m_DetectHostZombie
	/// is set once it has been triggered.
	/// </summary>
	private bool				m_DetectHostZombieStage			= false;
	private bool				m_DetectHostZombie				= false;

	/// <summary>
	/// Tally for one wave of one map set. TotalZombieSize counts only the spawned zombies that are
	/// not items, survivors or footballers, and kills and destroys are counted separately against
	/// it.
	/// </summary>
	private class ZombieAllKillInfo
	{
		public int MapSetIndex;
		public int WaveNum;
		public int TotalZombieSize;
		public int KillingZombieSize;
		public int DestroyedZombieSize;
		public int KillScore;
	}

	/// <summary>
	/// A live piece together with the m_MapSetRunList index it was built from.
	/// </summary>
	public struct CurrentStageInfo
	{
		public GameObject	Stage;
		public int			MapsetIndex;
	}

	/// <summary>
	/// A wave that carries a survivor: the map set, wave number and type, the z of that wave's end,
	/// and the data copied from the hunter chosen by ModifyHunterToSurvivor.
	/// </summary>
	public struct WaveSurvivorData
	{
		public int			MapSetIndex;
		public int			WaveNum;
		public int			SurvivorIndex;
		public float		Distance;
		public int			SurvivorSN;
		public string		KakaoID;
	}
	
	/// <summary> 초기화 </summary>
	public override void Initialize()
	{	
	}
	
	/// <summary> 초기화 이후 1회 실행 </summary>
	public void Start()
	{
		// Runs when Unity starts the component and again from Restart.
		m_LoopLevelIndex = m_LoopLevel;
		
		// 0.5882353 is 150/255, so the default city tint is mid grey; ChangeStageColor_Cont tints
		// pieces with it whenever it fades to a non-black colour.
		ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City.r				=	0.5882353f;
		ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City.g				=	0.5882353f;
		ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City.b				=	0.5882353f;
		ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City.a				=	1;
		
		// Zero percentages mean "unset" elsewhere, so the fallback uses 100 for every field.
		DefaultStateLevelValue.BombDamagePercent									=	100;
		DefaultStateLevelValue.ZombieHPPercent										=	100;
		DefaultStateLevelValue.ZombieScorePercent									=	100;
		DefaultStateLevelValue.ZombieDamagePercent									=	100;
		DefaultStateLevelValue.ZombieKillEnergyPercent								=	100;
		DefaultStateLevelValue.IncreaseHPItemPercent								=	100;
		DefaultStateLevelValue.ZombiePowerPercent									=	100;
		
		if(m_IsBerserkerStageManager == false)
		{
			ObjectManagerScript.SoundManagerScript.InGameBGM_Off();
		}
		
		// Keeps the end checks in Update from firing before CreateLevelInit computes the real end
		// distance.
		if(m_IsBerserkerStageManager == false && GameObject.Find("Game").GetComponent<Game2>().m_UIMode == false)
		{
			m_RealEndDistance = 100000;
		}

		// The mode flags are applied in order and each one overwrites the last, so when several
		// test flags are true the last one wins, for example Infinity over PVP.
		if( GameObject.Find("Game").GetComponent<Game2>().m_UIMode == false )
		{
			if( m_MissionLevelUse )
			{
				DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_MISSION;
			}
			else
			{
				DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_SURVIVAL;
			}
		}

		if( GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_Dungeon )
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DUNGEON;
		}
		
		if( GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_Defence )
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;
		}
		
		if( GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_NewSurvival )
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL;
		}
		
		if( GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_PVP )
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_PVP;
		}
		if( GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_Infinity )
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_INFINITY;
		}
		
		// The fields hold the inspector prefabs until this point; from here on they hold hidden
		// scene clones that StartMoveTrain shows and moves.
		if(m_IsBerserkerStageManager == false)
		{
			m_LeftTrainObject  = Instantiate(m_LeftTrainObject)  as GameObject;
			m_LeftTrainObject.SetActive(false);

			m_RightTrainObject = Instantiate(m_RightTrainObject) as GameObject;
			m_RightTrainObject.SetActive(false);

		}
	}

	
	/// <summary>
	/// Berserker counterpart of InitStage; the coroutine is started by name.
	/// </summary>
	public void InitStage_Berserker( )
	{
		StartCoroutine( "InitStage_Berserker_Cont" );
	}
	
	/// <summary>
	/// Builds the berserker run list from m_StartLevel (set beforehand by SetBerserkerStartLevel or
	/// the inspector), builds the first level, then hides it through FinishBerserkerMode until
	/// berserker mode shows it.
	/// </summary>
	IEnumerator InitStage_Berserker_Cont( )
	{
		m_CurrentRescueFailZombieSize	=	0;
		m_RescueFailZombieSize			=	0;
		m_Player						=	ObjectManagerScript.Player;
		m_StageList						=	ObjectManagerScript.StageListScript;
		m_CurrentStageList				=	new List<CurrentStageInfo>();
		m_StageObjectList				=	new List<GameObject> ();
		m_MapSetRunList					=	new List<GameObject>();
		m_BufferStageList				=	new List< GameObject >();


		// In UI mode the build is held back one frame.
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			yield return null;
		}
		
		m_LevelRunList	=	new List<GameObject>();
		
		int LevelSize				=	m_LevelList.Length;
		int LastLevelMapSetSize		=	0;
		
		for(int i = 0; i < m_LevelList.Length; ++i)
		{
			m_LevelList[i].GetComponent<LevelInfo>().LoadWaveTable( ObjectManagerScript );
			// -1 is passed as the map set selection for berserker levels, where the normal path
			// asks the survivor manager for an index.
			m_LevelList[i].GetComponent<LevelInfo>().SelectMapSet( -1 );
	
			if(i >= m_StartLevel)
			{
				m_LevelRunList.Add(m_LevelList[i]);
			}
		}
	
		m_CurrentLevel += m_StartLevel;
		
		m_CurrentStage = null;
		// StartNextLevelReady also picks the berserker level at random in CreateLevelInit, so the
		// run-list order does not decide which level appears.
		StartNextLevelReady( );
		
		FinishBerserkerMode();
	}
	
	/// <summary> 초기화 이후 1회 실행 </summary>
	public virtual void InitStage()
	{
		// Only starts the coroutine; callers cannot assume the stage exists when InitStage
		// returns.
		StartCoroutine(InitStage2( ));
	}

	/// <summary>
	/// Chooses the source by the Use flags, builds run lists and wave tables, then lays the first
	/// pieces. It ends early without building anything when no source flag is set.
	/// </summary>
	public IEnumerator InitStage2( )
	{
		if(m_IsBerserkerStageManager == false)
		{
			ObjectManagerScript.SoundManagerScript.Load_IngameBGMSound();
			ObjectManagerScript.SoundManagerScript.Load_IngameSound();
			ObjectManagerScript.SoundManagerScript.InGameBGM_On();
		}
		
		ObjectManagerScript.SurvivorManagerScript.ClearRescueHunter( );
		m_CurrentRescueFailZombieSize	=	0;
		m_RescueFailZombieSize			=	0;
		m_Player						=	ObjectManagerScript.Player;
		m_StageList						=	ObjectManagerScript.StageListScript;
		m_CurrentStageList				=	new List<CurrentStageInfo>();
		m_StageObjectList				=	new List<GameObject> ();
		m_MapSetRunList					=	new List<GameObject>();
		m_BufferStageList				=	new List< GameObject >();


		// In UI mode the one-time PreStageRun pass finishes before the real build, since it uses
		// and clears the same lists.
		if( GameObject.Find("Game").GetComponent<Game2>().m_UIMode )
		{
			yield return StartCoroutine( PreStageRun() );
		}
		
		if(m_LevelUse)
		{
			m_LevelRunList		=	new List<GameObject>();
			
			int LevelSize				=	m_LevelList.Length;
			int LastLevelMapSetSize		=	0;
			
			int StartLevelIndex			=	m_StartLevel;
			
			if(m_IsBerserkerStageManager == false && m_StartLevel > m_LoopLevel)
			{
				// A start level past the list end is folded into the loop range [m_LoopLevel,
				// LevelSize). Example with 10 levels, loop level 4 and start level 13: the range
				// is 6, (13 - 10) / 6 = 0 so one loop is counted, the run list starts at level 4
				// and the create index is 3 % 6 = 3, giving level 7 (10→4, 11→5, 12→6, 13→7).
				if(m_StartLevel >= LevelSize)
				{
					int LoopCount	= 1;
					
					int LoopRange	= LevelSize - m_LoopLevel;
					
					int DivideCount	= (m_StartLevel - LevelSize) / LoopRange;
					
					DivideCount		= (m_StartLevel - LevelSize) + 1 - 1;
		
					DivideCount		= DivideCount / LoopRange;
					
					LoopCount		+= DivideCount;
					
					m_LoopCount		+= LoopCount;	
					
					StartLevelIndex						=	m_LoopLevel;
					m_CurrentCreateLevelIndex			=	(m_StartLevel - LevelSize) % LoopRange;
				}
				else
				{
					// A start level between the loop level and the end: the run list still starts
					// at the loop level and the create index skips ahead, for example loop 4 and
					// start 6 give list entry 2, which is level 6. When the list wraps later,
					// StartNextLevelReady clamps its negative loop index to 0 and comes back to
					// level 4.
					StartLevelIndex						=	m_LoopLevel;
					m_CurrentCreateLevelIndex			=	m_StartLevel - StartLevelIndex;
				}
			}
				
			for(int i = 0; i < m_LevelList.Length; ++i)
			{
				m_LevelList[i].GetComponent<LevelInfo>().LoadWaveTable( ObjectManagerScript );
				// Each level takes the map set index the survivor manager chooses for its
				// position.
				int SelectedMapSetIndex	=	ObjectManagerScript.SurvivorManagerScript.GetSurvivalMapsetIndex(i, m_LevelList[i].GetComponent<LevelInfo>().GetMapSetListSize() );
				m_LevelList[i].GetComponent<LevelInfo>().SelectMapSet( SelectedMapSetIndex );
		
				if(i >= StartLevelIndex)
				{
					m_LevelRunList.Add(m_LevelList[i]);
				}
			}
		
			m_CurrentLevel += m_StartLevel;
		}
		else if(m_MapSetUse)
		{
			// Map sets before m_StartMapSet are neither run nor loaded; the loop map set is the
			// last entry of the full list, not of the run list.
			int MapSetList						=	m_MapSetList.Length;
	
			for(int i = 0; i < m_MapSetList.Length; ++i)
			{
				if(i >= m_StartMapSet)
				{
					m_MapSetRunList.Add(m_MapSetList[i]);
					m_MapSetList[i].GetComponent<MapSet>().LoadWaveTable( ObjectManagerScript );
				}
			}
			
			if(m_GameEndLoop && MapSetList > 0)
			{
				m_GameLoopMapSet				=	m_MapSetList[MapSetList - 1];
				m_GameLoopMapSetIndex			=	0;
			}
		}
		else if(m_TutorialMapSetUse)
		{
			m_MapSetRunList.Add(m_TutorialMapset);
			m_TutorialMapset.GetComponent<MapSet>().LoadWaveTable( ObjectManagerScript );
			
			m_GameLoopMapSet				=	m_TutorialMapset;
			m_GameLoopMapSetIndex			=	0;
			
			// The tutorial runs as its own coroutine alongside the stage.
			StartCoroutine(ObjectManagerScript.TutorialManagerScript.StartTutorial( ));
		}
		else if( m_MissionLevelUse )
		{
			m_LevelRunList			=	new List<GameObject>();
			
			string			SelectedMissionString		=	null;
			/** 던전타입하나만 체크 */
			if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
			{
				m_MissionDetailIndex				=	DataManager.Instance().m_MyGameInfo.m_DungeonDetailIndex;
				int HostNum							=	ObjectManagerScript.GetMissionDetailIndexToMissionNum(m_MissionDetailIndex);
				int DifficultNum					=	ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(m_MissionDetailIndex);
				SelectedMissionString				=	"Mission_" + HostNum.ToString() + "_"
					+ DifficultNum.ToString();
			}
			else
			{
				SelectedMissionString				=	"Mission_" + m_MissionDetailIndex.ToString();
			}
			
			m_SelectedMissionLevel			=	null;
			
			
			// With DLC the asset bundle is tried first; a null result falls back to Resources
			// below. If neither source has the prefab, Instantiate gets null.
			if( GameObject.Find("Game").GetComponent<Game2>().m_UseDLC == false )
			{
				m_SelectedMissionLevel				=	Resources.Load( "GD/Stage/missionpack/" + SelectedMissionString, typeof(GameObject ) ) as GameObject;
			}
			else
			{
				WWW Asset										=	GameObject.Find("Game").GetComponent<DownloadResourceManager>().GetAssetBundle( DownloadResourceManager.AssetBundleType.missionpack );
				m_SelectedMissionLevel							=	Asset.assetBundle.Load( SelectedMissionString, typeof( GameObject ) ) as GameObject;
			}
			
			if( m_SelectedMissionLevel == null )
			{
				m_SelectedMissionLevel				=	Resources.Load( "GD/Stage/missionpack/" + SelectedMissionString, typeof(GameObject ) ) as GameObject;
			}
			// The LevelInfo calls below act on this instance, which OnDestroy destroys.
			m_SelectedMissionLevel					=	Instantiate( m_SelectedMissionLevel ) as GameObject;
			
			m_SelectedMissionLevel.GetComponent<LevelInfo>().LoadWaveTable( ObjectManagerScript );
			m_SelectedMissionLevel.GetComponent<LevelInfo>().SelectMapSet( -1 );
			
			m_LevelRunList.Add(m_SelectedMissionLevel);
			m_CurrentLevel					=	1;
		}
		else
		{
			// No source flag set: nothing is built and the coroutine ends.
			yield break;
		}
		
		if(m_TutorialMapSetUse)
		{
			// The two on-demand tutorial map sets need their wave tables before
			// ImmediatelyStartTargetMapSet runs them; their zombie pools are made at the end of
			// this method.
			m_TutorialMapSet_BasicZombie.GetComponent<MapSet>().LoadWaveTable( ObjectManagerScript );
			m_TutorialMapSet_FootballZombie.GetComponent<MapSet>().LoadWaveTable( ObjectManagerScript );
			
		}
		
		
		
		
		m_CurrentStage = null;
		// Level and mission sources go through StartLevelReady (fade-in, level balance, buffer
		// pieces); map-set and tutorial sources go through StartMapSetReady.
		if(m_LevelUse || m_MissionLevelUse)
		{
			StartLevelReady( );
		}
		else if(m_MapSetUse || m_TutorialMapSetUse)
		{
			StartMapSetReady( );
		}
		
		// Only the map-set sources start the day cycle here; level sources get their time type per
		// level in CreateLevelInit.
		if( m_MapSetUse || m_TutorialMapSetUse )
		{
			m_CurrentTimeType		=	ETimeType.eDay;
			
			ObjectManagerScript.MapTimeConfigScript.SetTimeType( m_CurrentTimeType );
			ObjectManagerScript.MapTimeConfigScript.Play( );			
		}
	
		if( m_TutorialMapSetUse )
		{
			// A temporary list is needed because CreateZombiePool takes a list of map sets.
			List<GameObject>	MapSetRunListTemp	=	new List<GameObject>();
			MapSetRunListTemp.Add(m_TutorialMapSet_BasicZombie);
			MapSetRunListTemp.Add(m_TutorialMapSet_FootballZombie);
			CreateZombiePool( MapSetRunListTemp );
			MapSetRunListTemp.Clear();
			MapSetRunListTemp				=	null;
		}
	}
	
	/// <summary>
	/// m_Start gates the per-frame piece tracking, removal and topping up in Update. In fast-clear
	/// test mode a mission ends right away.
	/// </summary>
	public void StartStage()
	{
		m_Start							=	true;
		
		if( GameObject.Find("Game").GetComponent<Game2>().m_FastClear_Mode )
		{
			if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
			{
				PassLastMap( );
			}
		}
	}
	
	public void Stop()
	{
		m_Start							=	false;
	}
	
	/// <summary>
	/// In defence mode the player and camera are placed from the first map set's defence camera
	/// data; otherwise the player goes back to the z that CreateLevelInit saved.
	/// </summary>
	public void StartReady()
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			m_Player.transform.position						=	m_DefencePlayerPosition;
			m_Player.transform.FindChild("CameraAxis").rotation	=	Quaternion.Euler( m_MapSetRunList[0].GetComponent<MapSet>().DefenceCamera.Camera_Rot );
			ObjectManagerScript.PlayerScript.SetPosition(m_DefencePlayerPosition);

			Vector3 PlayerCamera					=	m_Player.transform.FindChild("CameraAxis/CameraContainer/Main Camera").localPosition;
			PlayerCamera.z							=	-1.2f;
			m_Player.transform.FindChild("CameraAxis/CameraContainer/Main Camera").localPosition = PlayerCamera;

			// Deffence Mode 에서 노말 모드로 갈 경우 PlayerColliderSet이 교체되기 때문에 null을 방지하기 위해 이곳에 추가함.
			if( ObjectManagerScript.PlayerColliderSet == null )
			{
				ObjectManagerScript.PlayerColliderSet				=	ObjectManagerScript.Player.transform.GetChild(5).gameObject;
			}
		}
		else
		{
			m_Player.transform.position						=	m_PlayerInitPos;
		}
	}
	
	/// <summary>
	/// In defence mode only the mission instance is destroyed and the method returns, leaving the
	/// rest of the cleanup undone.
	/// </summary>
	public virtual void OnDestroy( )
	{
		if( m_SelectedMissionLevel != null )
		{
			UnityEngine.Object.Destroy( m_SelectedMissionLevel );
		}

		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			return;
		}
		
		m_SelectedMissionLevel		=	null;
		
		if( m_IsBerserkerStageManager == false && ObjectManagerScript.SoundManagerScript )
			ObjectManagerScript.SoundManagerScript.InGameBGM_Off();
		
		// Stage objects are cleared through their own StageObject; entries already destroyed or
		// without the component are skipped.
		if(m_StageObjectList != null)
		{
			foreach(GameObject obj in m_StageObjectList)
			{
				if( obj != null && obj.GetComponent<StageObject>() )
				{
				
					obj.GetComponent<StageObject>().Clear( );
				}
			}		
			m_StageObjectList.Clear();
		}
	
		if(m_CurrentStageList != null)
		{
			for(int i = 0; i < m_CurrentStageList.Count; ++i)
			{
				Destroy(m_CurrentStageList[i].Stage);
			}			
			m_CurrentStageList.Clear();
		}
		
		if(m_BufferStageList != null)
		{
			for(int i = 0; i < m_BufferStageList.Count; ++i)
			{
				Destroy(m_BufferStageList[i]);		
			}
			
			m_BufferStageList.Clear();
		}
		
		// Destroys the train clones made in Start.
		Destroy(m_LeftTrainObject);
		Destroy(m_RightTrainObject);

		// Nulls the lists so nothing keeps the released objects alive; any later call that uses
		// them throws.
		m_TempList									= null;
		m_TempZombieSpawnList						= null;
		m_TempWaveInfoList							= null;
		m_TempListInt								= null;
		m_ZombleAllKillTable						= null;
		m_LevelInfoValueList						= null;
		DefaultStateLevelValue						= null;
		m_WaveSurvivorDataList						= null;
		m_CurrentStageList							= null;
		m_StageObjectList							= null;
		m_MapSetRunList								= null;
		m_BufferStageList							= null;
		m_LevelRunList								= null;
		m_MoveZoneList								= null;
		
	}

	/// <summary>
	/// Returns every live and buffer piece to the pool, clears stage objects, resets the run
	/// counters to their level-start values, and rebuilds the first level or map set as InitStage2
	/// does. It then restores the player position and runs Start again, which reapplies the mode
	/// settings.
	/// </summary>
	public void Restart()
	{
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			ObjectManagerScript.ReleaseStage(m_CurrentStageList[i].Stage);
		}
		
		for( int i = 0; i < m_BufferStageList.Count; ++i )
		{
			ObjectManagerScript.ReleaseStage( m_BufferStageList[i] );
		}

		ObjectManagerScript.ResetStage( );
		ObjectManagerScript.ReleaseStagePool();
		m_CurrentStageList.Clear();
		m_BufferStageList.Clear();
	
		foreach(GameObject obj in m_StageObjectList)
		{
			obj.GetComponent<StageObject>().Clear( );
		}
		m_StageObjectList.Clear();
		
		m_elapasedTime					=	0;
		m_CurrentRescueFailZombieSize	=	0;
		m_RescueFailZombieSize			=	0;
		m_SelectRandomMapSetPrevPrevIndex	=	-1;
		m_SelectRandomMapSetPrevIndex	=	-1;
		m_SelectRandomMapSetIndex		=	0;
		m_CurrentCreateLevelIndex		=	0;
		// Matches the value InitStage2 leaves for the level source: 1 + start level, before
		// StartNextLevelReady adds one.
		m_CurrentLevel					=	1 + m_StartLevel;
		m_BeginRunState					=	false;
		m_EndRunState					=	false;
		m_CurrentCreateMapSetIndex		=	0;
		m_CurrentSimulMapIndex			=	0;
		m_CurrentStage					=	null;
		m_SimulMapSetWaveIndex			=	0;
		m_WaveElapsedTime				=	0;
		m_SimulateTime					=	0;
		m_WaveRun						=	false;
		m_currentWave					=	0;
		m_InitWaitTime					=	0;
		m_simulatePause					=	false;
		m_IsSimulateCoroutineEnabled	=	true;
		m_PCSimulateZ					=	0;
		m_DefenceStage					=	null;
		m_StartDefenceMode				=	false;
		m_TotalEnemyCount				=	0;
		m_TotalCreateEnemyCount			=	0;
		m_IsPauseWaveRun				=	false;

		if( m_LevelUse || m_MissionLevelUse )
		{
			StartLevelReady();
		}
		else if( m_MapSetUse || m_TutorialMapSetUse)
		{
			StartMapSetReady();
		}
		
		if( m_MapSetUse || m_TutorialMapSetUse )
		{
			m_CurrentTimeType		=	ETimeType.eDay;
			
			ObjectManagerScript.MapTimeConfigScript.SetTimeType( m_CurrentTimeType );
			ObjectManagerScript.MapTimeConfigScript.Play( );			
		}
		
		StartReady();
		
		Start();
	}

	/// <summary>
	/// Per-frame driver: end-of-level checks, the progress bar, tracking the piece under the
	/// player, removing and topping up pieces, and the passing trains.
	/// </summary>
	public void Update( )
	{
		// While wave running is paused nothing here runs, including the trains and the label
		// countdown.
		if(m_IsPauseWaveRun)
		{
			return;
		}
		
		if(m_IsTargetMapSetRunMode)
		{
			if(ObjectManagerScript.Player.transform.position.z >= m_TargetMapSetRunEndDistance)
			{
				m_IsTargetMapSetRunMode = false;
			}
		}
		
		// Tests the berserker flag of the object manager's StageManagerScript, not of this
		// instance.
		if(ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false)
		{
			bool PassLastMapBool = false;		
			// Mission and dungeon end: once the player is beyond 70% of the end distance and no
			// zombies except items remain, a pending host zombie is started, or the level is
			// passed. Without a host it also passes when the player is more than 50 units past the
			// end. Example: end 400 checks from z > 280 and forces the pass at z > 450.
			if( (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ) ||
				(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON ) )
			{
				if(m_RealEndDistance >= 0)
				{
					if(m_RealEndDistance * 0.7f < ObjectManagerScript.Player.transform.position.z)
					{						
						if( m_DetectHostZombieStage && !m_DetectHostZombie )
						{
							if( ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem() == 0 && !ObjectManagerScript.PlayerScript.IsDamagedUnbeatable() )
							{
								m_DetectHostZombie	=	true;
								StartHostZombie();
							}
						}
						else if( m_DetectHostZombieStage == false && !m_DetectHostZombie)
						{
							if( ( ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem() == 0 && !ObjectManagerScript.PlayerScript.IsDamagedUnbeatable()) )
							{
								// Making the end distance negative keeps these checks from firing
								// again.
								m_RealEndDistance	=	-10000;
								PassLastMap();
								PassLastMapBool		=	true;
							}
							else if( (m_RealEndDistance + 50)	<	ObjectManagerScript.Player.transform.position.z	)
							{
								m_RealEndDistance	=	-10000;
								PassLastMap();
								PassLastMapBool		=	true;
							}
						}
					}
				}
			}
			else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
			{
				// Survival passes only when the field is clear; it has no forced pass past the
				// end.
				if(m_RealEndDistance >= 0)
				{
					if(m_RealEndDistance * 0.7f < ObjectManagerScript.Player.transform.position.z)
					{
						if( (ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem() == 0 && !ObjectManagerScript.PlayerScript.IsDamagedUnbeatable()) )
						{
							m_RealEndDistance	=	-10000;
							PassLastMap();
							PassLastMapBool		=	true;
						}
					}
				}
			}
			
			// Boss levels use the same 70% and +50 rules, but only while a boss has been seen and
			// the level was not passed above this frame.
			if(!PassLastMapBool)
			{
				if( m_DetectBossZombie && m_DetectBossCount > 0 )
				{
					if(m_RealEndDistance >= 0)
					{
						if( m_RealEndDistance * 0.7f < ObjectManagerScript.Player.transform.position.z )
						{
							
							if( (ObjectManagerScript.ManagerEnemyScript.GetZombieListSize_NoItem() == 0 && !ObjectManagerScript.PlayerScript.IsDamagedUnbeatable()) )
							{
								m_RealEndDistance		=	-10000;
								m_DetectBossZombie		=	false;
								m_DetectBossCount		=	0;
								PassLastMap();
							}
							else if( (m_RealEndDistance + 50)	<	ObjectManagerScript.Player.transform.position.z	)
							{
								m_RealEndDistance	=	-10000;
								m_DetectBossZombie	=	false;
								m_DetectBossCount	=	0;
								PassLastMap();
							}
						}
					}
				}
			}
		}
		else
		{
			// The berserker instance ends purely by distance.
			if(m_TotalDistance < ObjectManagerScript.Player.transform.position.z)
			{
				m_RealEndDistance	=	-10000;
				PassLastMap();
			}
		}

		// Normal instance: the bar is player z / m_ProcessBarDistance, full once the end has been
		// passed. Berserker instance: the gauge falls from 1 to 0 over m_TotalDistance, for
		// example 0.75 at z 125 of 500, and the bar shows 1 minus that.
		if(m_TotalDistance != 0)
		{
			if(m_IsBerserkerStageManager == false)
			{
				if(m_RealEndDistance < 0)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetStageProcess(1);
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetStageProcess(ObjectManagerScript.Player.transform.position.z / m_ProcessBarDistance);
				}
			}
			else if(ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
			{
				float TotalDistance2		=	1 - (ObjectManagerScript.Player.transform.position.z / (m_TotalDistance));
				
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerGage(TotalDistance2);
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetStageProcess(1 - TotalDistance2);

				if(m_BerserkerEndPreCheck == false)
				{
					// 20 units before the berserker end, the player's pre-finish coroutine starts
					// once.
					if(m_TotalDistance - 20 < ObjectManagerScript.Player.transform.position.z)
					{
						m_BerserkerEndPreCheck		=	true;
						StartCoroutine(ObjectManagerScript.PlayerScript.PreFinishBerserkerMode_SmashMode());
					}
				}
			}
		}
		
		if(UI_DestroyCount > 0)
		{
			UI_DestroyCount -= Time.deltaTime;
			
			if(UI_DestroyCount <= 0)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_TestLabel.GetComponent<UILabel>().text = string.Empty;
			}
		}

		if(m_Start)
		{
			// The player starts behind z = 0 on preload pieces; crossing 0 starts the game timer,
			// and clearing m_CurrentStage makes the branch below report the first piece's map
			// type.
			if(m_BeginRunState)
			{
				if(ObjectManagerScript.Player.transform.position.z >= 0)
				{
					m_BeginRunState		=	false;
					m_CurrentStage		=	null;
					
					ObjectManagerScript.RoundManagerScript.GameTimePlay(true);
				}
			}
			else if(m_EndRunState)
			{
				// After the level end only buffer pieces are tracked; a piece contains the player
				// when z lies within its centre ± half its length.
				for(int i = 0; i < m_BufferStageList.Count; ++i)
				{
					if(m_BufferStageList[i].transform.position.z - (m_BufferStageList[i].GetComponent<Map>().m_Length / 2) <= ObjectManagerScript.Player.transform.position.z)
					{
						if(m_BufferStageList[i].transform.position.z + (m_BufferStageList[i].GetComponent<Map>().m_Length / 2) >= ObjectManagerScript.Player.transform.position.z)
						{
							GameObject Current		=	m_BufferStageList[i];
							
							if(m_CurrentStage != Current)
							{
								m_CurrentStage		=	Current;
							}
						}
					}
				}
			}
			else
			{
				// Normal running: advance play time, let each piece update, and find the piece
				// under the player. The enemy manager hears about the map type when tracking
				// starts or when the type changes between pieces.
				m_elapasedTime			+=	Time.deltaTime;
				
				for(int i = 0; i < m_CurrentStageList.Count; ++i)
				{
					m_CurrentStageList[i].Stage.GetComponent<Map>().UpdateMy( Time.deltaTime );
					if(m_CurrentStageList[i].Stage.transform.position.z - (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) <= ObjectManagerScript.Player.transform.position.z)
					{
						if(m_CurrentStageList[i].Stage.transform.position.z + (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) >= ObjectManagerScript.Player.transform.position.z)
						{
							GameObject Current		=	m_CurrentStageList[i].Stage;
							
							if(m_CurrentStage != Current)
							{
								if( m_CurrentStage == null ) 
								{
									ObjectManagerScript.ManagerEnemyScript.ChangeMapType( Current.GetComponent<Map>().GetMapType() );
								}
								else if( m_CurrentStage.GetComponent<Map>().GetMapType() != Current.GetComponent<Map>().GetMapType() )
								{
									ObjectManagerScript.ManagerEnemyScript.ChangeMapType( Current.GetComponent<Map>().GetMapType() );
								}
						
								m_CurrentStage		=	Current;
								
								if(m_StartDefenceMode == false && m_CurrentStage == m_DefenceStage)
								{
									m_StartDefenceMode	=	true;
								}
								
							}
						}
					}
				}
			}
	
			if( m_StartDefenceMode )
			{
				if( EndDefenceMode() )
				{
					m_simulatePause			=	false;
					m_StartDefenceMode		=	false;
					m_DefenceStage.GetComponent<Map>().DefenceModeEnd();
					m_SimulateTime			=	m_elapasedTime		+	m_DefenceStage.GetComponent<Map>().GetStageTime();
					m_PCSimulateZ			=	m_DefenceStage.transform.position.z	+	(m_DefenceStage.GetComponent<Map>().m_Length / 2);
					m_DefenceStage			=	null;
				}
			}
			
			// Pieces that flagged themselves for destruction are released; i is stepped back
			// because Remove shifts the list.
			for(int i = 0; i < m_CurrentStageList.Count; ++i)
			{
				if(m_CurrentStageList[i].Stage.GetComponent<Map>().IsDestroyReserve())
				{
					Remove( m_CurrentStageList[i].Stage );
					--i;
				}
			}
	
			// Runs every frame while started: adds at most one map set and may start Simulate.
			CheckNextStageCreate();
		}
		
		bool OnTrainMove	=	false;
		
		bool OnTrainLevel	=	false;
		
		// m_CurrentCreateLevelIndex already points past the running level, so one is subtracted
		// (floored at 0) to read its LevelInfo.
		int CheckLevel		=	m_CurrentCreateLevelIndex	-	1;
		
		if(CheckLevel < 0) { CheckLevel = 0; }
		
		if(m_IsBerserkerStageManager == false)
		{
			if(m_LevelRunList != null && m_LevelRunList.Count > CheckLevel)
			{
				ETimeType m_TimeType = m_LevelRunList[CheckLevel].GetComponent<LevelInfo>().GetTimeType();
				
				// Trains run in tunnel-time levels; a tunnel debug time type also enables them
				// with fixed intervals, and a playing tutorial turns them off.
				if(m_TimeType == ETimeType.eTunnel)
				{				
					OnTrainLevel	=	true;
					OnTrainMove		=	true;
				}		
			}
		}
		
		if(!GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			if(ObjectManagerScript.MapTimeConfigScript.m_DebugTimeType == ETimeType.eTunnel)
			{
				OnTrainMove		=	true;
			}
		}
		
		if(ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying == true)
		{
			OnTrainMove		=	false;
		}
		
		if(OnTrainMove&&OnTrainLevel)
		{
			// Trains run only when the low-frame level is 3 or less. Each side waits its level's
			// check time between runs.
			if(ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 3)
			{
				if(m_LevelRunList[CheckLevel].GetComponent<LevelInfo>().m_TrainMove_Left)
				{
					m_TrainMove_Left_ElapsedTime	+=	Time.deltaTime;
					
					if(m_LevelRunList[CheckLevel].GetComponent<LevelInfo>().m_TrainMove_Left_CheckTime <= m_TrainMove_Left_ElapsedTime)
					{
						m_TrainMove_Left_ElapsedTime	=	0;
						
						StartMoveTrain( true );
					}				
				}
				
				if(m_LevelRunList[CheckLevel].GetComponent<LevelInfo>().m_TrainMove_Right)
				{
					m_TrainMove_Right_ElapsedTime	+=	Time.deltaTime;
					
					if(m_LevelRunList[CheckLevel].GetComponent<LevelInfo>().m_TrainMove_Right_CheckTime <= m_TrainMove_Right_ElapsedTime)
					{
						m_TrainMove_Right_ElapsedTime	=	0;
						
						StartMoveTrain( false );
					}				
				}
			}
		}

		if(OnTrainMove&&!OnTrainLevel)
		{
			if(ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 3)
			{
			
				// Debug tunnel mode: left every 25 s and right every 30 s; with the starting value
				// of 10 the first ones come after 15 s and 20 s.
				m_TrainMove_Left_ElapsedTime	+=	Time.deltaTime;
				
				if(25.0f <= m_TrainMove_Left_ElapsedTime)
				{
					m_TrainMove_Left_ElapsedTime	=	0;
					
					StartMoveTrain( true );
				}				
				
				m_TrainMove_Right_ElapsedTime	+=	Time.deltaTime;
				
				if(30.0f <= m_TrainMove_Right_ElapsedTime)
				{
					m_TrainMove_Right_ElapsedTime	=	0;
					
					StartMoveTrain( false );
				}				
			}
		}
		

		// The left train runs forward at 35 units/s and hides 300 units ahead of the player; the
		// right train runs backward at 25 units/s and hides 30 units behind.
		if(OnTrainMove)
		{
			if(m_OnPlayLeftTrain)
			{
				Vector3	TempTrainPos		=	m_LeftTrainObject.transform.position;
				
				TempTrainPos.z				+=	Time.deltaTime * 35.0f;
				
				m_LeftTrainObject.transform.position		=	TempTrainPos;
				
				if(TempTrainPos.z > ObjectManagerScript.Player.transform.position.z + 300.0f)
				{
					EndMoveTrain( true );
				}
			}
			
			if(m_OnPlayRightTrain)
			{
				Vector3	TempTrainPos		=	m_RightTrainObject.transform.position;
				
				TempTrainPos.z				-=	Time.deltaTime * 25.0f;
				
				m_RightTrainObject.transform.position		=	TempTrainPos;
				
				if(TempTrainPos.z < ObjectManagerScript.Player.transform.position.z - 30.0f)
				{
					EndMoveTrain( false );
				}
			}
		}
	}
	
	/// <summary>
	/// Started by PassLastMap in survival: after 7.5 s the buffer pieces are reset, hidden and
	/// pooled, then the next level is built.
	/// </summary>
	IEnumerator StartNextLevelReady_Cont()
	{
		yield return new WaitForSeconds(7.5f);
		
		for( int i = 0; i < m_BufferStageList.Count; ++i )
		{
			m_BufferStageList[i].GetComponent<Map>().Reset();
			m_BufferStageList[i].SetActive(false);
			ObjectManagerScript.ReleaseStage( m_BufferStageList[i] );
		}

		m_BufferStageList.Clear();
		
		StartNextLevelReady();	
	}
	
	/// <summary>
	/// Ends the current level. The player's m_PassLastMap flag makes it run once per level
	/// (CreateLevelInit clears it). Survival queues the next level and the round score; mission and
	/// dungeon store the result counts and play the end act; the berserker instance only finishes
	/// smash mode.
	/// </summary>
	private void PassLastMap()
	{
		if(m_IsBerserkerStageManager == false)
		{
			m_DetectBossZombie		=	false;
			m_DetectBossCount		=	0;
		}

		if(m_IsBerserkerStageManager == false)
		{
			if(ObjectManagerScript.PlayerScript.m_PassLastMap == true)
			{
				return;
			}
			
			// The negative bar distance makes the bar and GetDistancePercent report 100%.
			m_ProcessBarDistance							=	-10000;
			ObjectManagerScript.PlayerScript.m_PassLastMap	=	true;
			
			if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
			{
				StartCoroutine("StartNextLevelReady_Cont");
			
				ObjectManagerScript.SoundManagerScript.InGameBGM_Change();
				ObjectManagerScript.RoundManagerScript.GameTimePlay(false);
				ObjectManagerScript.RoundManagerScript.SaveRoundScore();

				if( GameObject.Find("Game").GetComponent<Game2>().m_UIMode )
				{
					// m_CurrentLevel is two past the zero-based index of the level just finished;
					// the record lookup is one-based. The clear text flags a new best only when
					// the score is strictly above the stored record (0 when none).
					int RoundIndex						=	m_CurrentLevel - 2;
					ProductTable.SurvivalRoundInfo RoundInfo = ObjectManagerScript.ProductTableScript.GetSurvivalRoundInfo( RoundIndex );
					MySurvivalRecord.SurvivalRecordInfo MyRecord = DataManager.Instance().m_MySurvivalRecord.GetRoundRecord( RoundIndex + 1 );
					
					if(RoundInfo != null)
					{
						float					ConditionScore			=	0;
						
						if(MyRecord != null)
						{
							ConditionScore		=	MyRecord.Score;
						}
						
						int						GetTotalScore			=	ObjectManagerScript.ScoreManagerScript.GetCurrentRoundScore();
						
						ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartClearScoreText(RoundIndex + 1, RoundInfo.ConditionScore, GetTotalScore, 	(ConditionScore < GetTotalScore)	?	true		:	false		);
						
					}
				}
			}
		}
		
		ObjectManagerScript.MapTimeConfigScript.Stop();
		
		// Update now tracks buffer pieces only and stops advancing play time.
		m_EndRunState		=	true;
		
		if(m_IsBerserkerStageManager == false)
		{
			ObjectManagerScript.PlayerScript.StageClearUnbeatable( true );
			
			if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
			{
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_roundclear);
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageClear(m_UI_Text_CurrentChapter,	m_UI_Text_CurrentLevel, true );
				ChangeStageColor(Color.black, Color.black, 3.0f);
			}
			else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
				DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
			{
				m_UI_Text_CurrentChapter	=	ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetActNum();
				m_UI_Text_CurrentLevel		=	ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetMissionNum();
				
				DataManager.Instance().m_MyGameResultManager.SetKillZombieCount( m_ZombieKillingCount );
				DataManager.Instance().m_MyGameResultManager.SetFullZombieCount( m_ZombieFullCount );
				DataManager.Instance().m_MyGameResultManager.SetSurvivorRequseCount( m_RescueCount );
				
				StartCoroutine( "PlayPassLastMapAction" );
			}
	
			ObjectManagerScript.PlayerScript.PauseHP( true, false );
			
			ObjectManagerScript.PlayerScript.SetRevivalCount( 1 );
		}
		else
		{
			ObjectManagerScript.PlayerScript.FinishBerserkerMode_SmashMode();
		}
	}

	public bool GetGameConditionClearState( )
	{
		return m_GameConditionSucsess;
	}
	
	public int GetRequseCount( )
	{
		return m_RescueCount;
	}

	public int GetZombieKillCount( )
	{
		return m_ZombieKillingCount;
	}
	
	/// <summary>
	/// Timing of the mission end: fade to black over 3 s after 0.5 s, start the end act 1 s later,
	/// then show the clear label 0.3 s before the death-angel clip ends (about 3.2 s after start
	/// for a 2 s clip).
	/// </summary>
	IEnumerator PlayPassLastMapAction()
	{
		yield return new WaitForSeconds(0.5f);
		ChangeStageColor(Color.black, Color.black, 3.0f);
		yield return new WaitForSeconds(1.0f);
	
		ObjectManagerScript.PlayerScript.PlayMissionEndAct();
		ObjectManagerScript.PlayerScript.VisibleDeathAngle();
		
		float ClearLabelDelay				=	ObjectManagerScript.CharacterManagerScript.m_DeathAngel.GetComponent<Animation>().animation["GrimReaper_MissionEnd_01"].length;
		
		yield return new WaitForSeconds(ClearLabelDelay - 0.3f);
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageClear(m_UI_Text_CurrentChapter,
			m_UI_Text_CurrentLevel,  false );
	}
	
	/// <summary>
	/// Moves the move zones by the given offset once the player has reached
	/// m_MoveZoneStartDistance; before any level is ready the list is null and nothing moves.
	/// </summary>
	public void MoveMoveZone(Vector3 Move)
	{
		if(m_MoveZoneList)
		{
			if(ObjectManagerScript.Player.transform.position.z >= m_MoveZoneStartDistance)
			{
				m_MoveZoneList.MoveMoveZone( Move );
			}
		}
	}
	
	public MoveZoneList GetMoveZoneList()
	{
		return m_MoveZoneList;
	}

	/// <summary>
	/// Changes only z and keeps x and y.
	/// </summary>
	public void SetPos( GameObject obj, float Z )
	{
		var position			=	obj.transform.position;
		position.z				=	Z;
		obj.transform.position	=	position;
	}
	
	public float GetCurrentTime()
	{
		return m_elapasedTime;
	}

	/// <summary>
	/// Map-set start: pools zombies for every queued map set, lays the first map sets, pools their
	/// piece numbers, fits the move zones to the first piece ahead of the cursor, then may start
	/// Simulate.
	/// </summary>
	public virtual void StartMapSetReady()
	{
		CreateZombiePool( m_MapSetRunList );
		
		for(int i = 0;i < m_InitCreateMapSetCount ;++i)
		{
			CreateNextMapSet();
		}
		
		CreateStagePool();

		m_WaveElapsedTime		=	0f;
		m_WaveRun				=	true;
		int ZoneToFind			=	0;
		
		// With zone distance 0, FindStage returns the first piece with a centre spawn zone ahead
		// of the cursor.
		GameObject Stage		=	FindStage(0, out ZoneToFind);
		Zone	zone			=	Stage.GetComponent<Map>().GetCenterSpawnZone(0);
		
		float Time				=	zone.GetPosition().z - m_PCSimulateZ;

		if(m_MoveZoneList == null)
		{
			m_MoveZoneList		=	GetComponent<MoveZoneList>();
		}
		
		if(Stage != null)
		{
			// The move zones span from the rear edge of spawn zone 2 to the front edge of spawn
			// zone 0, with x limits ±3.5, the same limits CheckPassEnterZone uses.
			Zone escapeZone		=	Stage.GetComponent<Map>().GetCenterSpawnZone(2);
			m_MoveZoneList.InitMoveZone(escapeZone.GetPosition().z - escapeZone.m_height * 0.5f, 
				zone.GetPosition().z + zone.m_height * 0.5f, 3.5f, -3.5f);
		}
		
		CheckNextStageCreate_Cont();
	}
	
	/// <summary>
	/// Level-source start: builds the level, then fades every piece in from black over 2 and fades
	/// the colours to the time config's colours.
	/// </summary>
	protected void StartLevelReady()
	{	
		ObjectManagerScript.PlayerScript.PauseHP(false, m_IsBerserkerStageManager);
		
		
		m_CurrentTimeType		=	ETimeType.eDay;
		
		// Play then Stop leaves the day cycle stopped; the time type of each level is set in
		// CreateLevelInit.
		ObjectManagerScript.MapTimeConfigScript.Play( );
		ObjectManagerScript.MapTimeConfigScript.Stop( );

		StartNextLevelReady( );

		if(m_IsBerserkerStageManager == false)
		{
			for(int i = 0; i < m_BufferStageList.Count; i++)
			{
				m_BufferStageList[i].GetComponent<MapChangeEffect>().SetBlack();
				m_BufferStageList[i].GetComponent<MapChangeEffect>().ChangeLevelFadein(2);
			}
	
			for(int i = 0; i < m_CurrentStageList.Count; i++)
			{
				m_CurrentStageList[i].Stage.GetComponent<MapChangeEffect>().SetBlack();
				m_CurrentStageList[i].Stage.GetComponent<MapChangeEffect>().ChangeLevelFadein(2 );
			}
		}

		if(m_IsBerserkerStageManager == false)
		{
			ChangeStageColor(ObjectManagerScript.MapTimeConfigScript.GetCameraColor(), ObjectManagerScript.MapTimeConfigScript.GetFogColor(), 0.1f);
		}
		
	}
	
	/// <summary>
	/// Builds the next level: wraps the level index, releases every piece, lays the new level
	/// through CreateLevelInit, resets the simulation and move zones, and updates the stage UI.
	/// Used for the first level and after each survival clear.
	/// </summary>
	private void StartNextLevelReady()
	{
		
		// Position of the loop level inside the run list, which starts at m_StartLevel; negative
		// when the start is beyond the loop level, then clamped to 0.
		m_LoopLevelIndex = m_LoopLevel - ObjectManagerScript.StageManagerScript.m_StartLevel;
		
		if(m_LoopLevelIndex < 0)
		{
			m_LoopLevelIndex = 0;
		}
		
		// Past the last level the index wraps, for example with 10 levels from start 0 and loop
		// level 4: after level 9 the next is 4, and m_LoopCount goes up by one each wrap.
		if(m_CurrentCreateLevelIndex >= m_LevelRunList.Count)
		{
			if(m_LoopLevelIndex < m_LevelRunList.Count)
			{
				m_CurrentCreateLevelIndex		=	m_LoopLevelIndex;
			}
			else
			{
				m_CurrentCreateLevelIndex		=	0;
			}
			
			m_LoopCount++;
		}
		
		ObjectManagerScript.PlayerScript.PauseHP(false, m_IsBerserkerStageManager);
		
		// The failures counted during the level just played become the current value, and counting
		// starts again from 0.
		m_CurrentRescueFailZombieSize		=	m_RescueFailZombieSize;
		m_RescueFailZombieSize				=	0;
		
		m_PCSimulateZ						=	0;
		
		m_currentWave						=	0;
		m_CurrentCreateMapSetIndex			=	0;
		
		m_MapSetRunList.Clear();
		
		for(int i = 0; i < m_BufferStageList.Count; ++i)
		{
			ObjectManagerScript.ReleaseStage(m_BufferStageList[i]);
		}
		
		m_BufferStageList.Clear();
		
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			ObjectManagerScript.ReleaseStage(m_CurrentStageList[i].Stage);
		}
		
		m_CurrentStageList.Clear();
		
		ObjectManagerScript.ResetStage( );
		ObjectManagerScript.ReleaseStagePool();
				
		CreateLevelInit( );

		m_SimulateTime						=	0;
		m_elapasedTime						=	0;
		m_WaveElapsedTime					=	0f;
		m_WaveRun							=	true;
		
		// The player has just been placed behind z = 0 and m_currentWave is 0, so this call
		// normally neither removes pieces nor starts Simulate; simulation starts once Update sees
		// the player cross 0.
		CheckNextStageCreate_Cont();
		
		m_CurrentSimulMapIndex							=	0;
		m_SimulMapSetWaveIndex							=	0;
		
		int ZoneToFind								=	0;
		GameObject Stage							=	FindStage(0, out ZoneToFind);
		Zone	zone								=	Stage.GetComponent<Map>().GetCenterSpawnZone(0);
		float Time									=	zone.GetPosition().z - m_PCSimulateZ;
		
		
		if(m_MoveZoneList == null)
		{
			m_MoveZoneList		=	GetComponent<MoveZoneList>();
		}
		
		if(Stage != null)
		{
			Zone escapeZone		=	Stage.GetComponent<Map>().GetCenterSpawnZone(2);
			m_MoveZoneList.InitMoveZone(escapeZone.GetPosition().z - escapeZone.m_height * 0.5f, 
				zone.GetPosition().z + zone.m_height * 0.5f, 3.5f, -3.5f);
		}
		
		ObjectManagerScript.PlayerScript.StageClearUnbeatable( false );

		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
		{
			if(m_IsBerserkerStageManager == false && ObjectManagerScript.PlayerScript.m_Enable)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageStart(0, m_CurrentLevel, true);
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentStage( 0, m_CurrentLevel );
			}
	
			m_UI_Text_CurrentDifficult			=	0;
			m_UI_Text_CurrentLevel				=	m_CurrentLevel;
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
		{
			// Splits the mission detail index: remainder by 1000000, drop the last digit, then
			// hundreds and below become the mission number and the last two digits the difficulty.
			// Example: 1234560 → 234560 → 23456 → mission 234, difficulty 56.
			int MissionNum						=	( m_MissionDetailIndex % 1000000 ) / 10 / 100;
			int DifficultyNum					=	( m_MissionDetailIndex % 1000000 ) / 10 % 100;
			if(m_IsBerserkerStageManager == false && ObjectManagerScript.PlayerScript.m_Enable)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentStage( MissionNum, DifficultyNum );
			}
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{
			int MissionNum						=	DataManager.Instance().m_MyGameInfo.m_DungeonIndex % 100100;
			int DifficultyNum					=	ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetMissionDetailDifficultyNum();
			if(m_IsBerserkerStageManager == false && ObjectManagerScript.PlayerScript.m_Enable)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentStage( MissionNum, DifficultyNum );
			}
		}
		
		if(m_IsBerserkerStageManager == false)
		{
			ChangeStageColor(ObjectManagerScript.MapTimeConfigScript.GetCameraColor(), ObjectManagerScript.MapTimeConfigScript.GetFogColor(), 1.1f);
		}
		
		// Incremented after the level is built, which is why m_CurrentLevel runs one ahead of the
		// level in play.
		m_CurrentLevel++;
	}
	
	/// <summary>
	/// Lays out one level: picks the level (at random for berserker), stores its balance values,
	/// queues its map sets, computes the end and progress distances, lays the first map sets and
	/// the preload pieces, and puts the player at the start. Returns false without building when
	/// the index is past the run list.
	/// </summary>
	private bool CreateLevelInit()
	{
		m_TotalDistance		=	0;
		m_BerserkerEndPreCheck	=	false;
		
		if(m_IsBerserkerStageManager == true)
		{
			List<int>	BerserkerLevelCheck			=	new List<int>();
			
			// Berserker levels are picked by the normal instance's absolute level: its next create
			// index plus its start level, for example 3 + 0 = 3. Every run level whose Min..MAX
			// window contains it is a candidate; with none, the first is used.
			int	NormalStageLevel					=	ObjectManagerScript.StageManagerScript_Normal.m_CurrentCreateLevelIndex	+	ObjectManagerScript.StageManagerScript_Normal.m_StartLevel;
			
			for(int i = 0; i < m_LevelRunList.Count; i++)
			{
				if( ( m_LevelRunList[i].GetComponent<LevelInfo>().BerserkerLevel_Min <= NormalStageLevel )&&
					( m_LevelRunList[i].GetComponent<LevelInfo>().BerserkerLevel_MAX >= NormalStageLevel ) )
				{
					BerserkerLevelCheck.Add( i );
				}
			}
			
			if(BerserkerLevelCheck.Count == 0)
			{
				m_CurrentCreateLevelIndex		=	0;
			}
			else
			{
				m_CurrentCreateLevelIndex		=	BerserkerLevelCheck[ UnityEngine.Random.Range(0, BerserkerLevelCheck.Count) ];
			}
		}
		
		if(m_CurrentCreateLevelIndex >= m_LevelRunList.Count)
		{
			return false;
		}
		
		if(m_LevelInfoValueList.ContainsKey(m_CurrentCreateLevelIndex + 1) == false)
		{
			// Without per-map-set values the whole level gets one entry under key (index + 1) *
			// 100; any percentage left at 0 becomes 100.
			if(m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().m_UseMapsetValue == false)
			{			
				LevelInfo.LevelValue Temp				=	new LevelInfo.LevelValue();
				Temp									=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetLevelValue();
	
				if(Temp.BombDamagePercent == 0)
				{
					Temp.BombDamagePercent				=	100;
				}
				
				if(Temp.ZombieHPPercent == 0)
				{
					Temp.ZombieHPPercent				=	100;
				}
				
				if(Temp.ZombieScorePercent == 0)
				{
					Temp.ZombieScorePercent				=	100;
				}
				
				if(Temp.ZombieDamagePercent == 0)
				{
					Temp.ZombieDamagePercent			=	100;
				}
				
				if(Temp.ZombieKillEnergyPercent == 0)
				{
					Temp.ZombieKillEnergyPercent		=	100;
				}
				
				if(Temp.IncreaseHPItemPercent == 0)
				{
					Temp.IncreaseHPItemPercent			=	100;
				}
				
				if(Temp.ZombiePowerPercent == 0)
				{
					Temp.ZombiePowerPercent				=	100;
				}
				
				int LevelInfoNum		=	0;
				
				LevelInfoNum			=	(m_CurrentCreateLevelIndex + 1) * 100;
				
				m_LevelInfoValueList[LevelInfoNum]		=	Temp;
			}
			else
			{
				// With per-map-set values, bomb damage and zombie HP come from each map set and
				// the other percentages from the level, stored under (index + 1) * 100 + map set
				// position, for example 302 for map set 2 of level index 2.
				List<LevelInfo.MapsetValue>	TempList						=	new List<LevelInfo.MapsetValue>();
				m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetMapsetValueList( ref TempList );
				
				for(int i = 0; i < TempList.Count; ++i)
				{
					LevelInfo.LevelValue Temp				=	new LevelInfo.LevelValue();
					
					Temp.BombDamagePercent					=	TempList[i].BombDamagePercent;
					Temp.ZombieHPPercent					=	TempList[i].ZombieHPPercent;
					Temp.ZombieScorePercent					=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetLevelValue().ZombieScorePercent;
					Temp.ZombieDamagePercent				=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetLevelValue().ZombieDamagePercent;
					Temp.ZombieKillEnergyPercent			=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetLevelValue().ZombieKillEnergyPercent;
					Temp.IncreaseHPItemPercent				=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetLevelValue().IncreaseHPItemPercent;
					Temp.ZombiePowerPercent					=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetLevelValue().ZombiePowerPercent;
	
					if(Temp.BombDamagePercent == 0)
					{
						Temp.BombDamagePercent				=	100;
					}
					
					if(Temp.ZombieHPPercent == 0)
					{
						Temp.ZombieHPPercent				=	100;
					}
					
					if(Temp.ZombieScorePercent == 0)
					{
						Temp.ZombieScorePercent				=	100;
					}
					
					if(Temp.ZombieDamagePercent == 0)
					{
						Temp.ZombieDamagePercent			=	100;
					}
					
					if(Temp.ZombieKillEnergyPercent == 0)
					{
						Temp.ZombieKillEnergyPercent		=	100;
					}
					
					if(Temp.IncreaseHPItemPercent == 0)
					{
						Temp.IncreaseHPItemPercent			=	100;
					}
					
					if(Temp.ZombiePowerPercent == 0)
					{
						Temp.ZombiePowerPercent				=	100;
					}
	
					int LevelInfoNum		=	0;
					
					LevelInfoNum			=	(m_CurrentCreateLevelIndex + 1) * 100;
					LevelInfoNum			+=	i;
					
					m_LevelInfoValueList[LevelInfoNum]		=	Temp;
				}
			}
		}

		// The level's map sets are appended after m_MapSetRunList was cleared, so their positions
		// match the MapsetIndex values the pieces get.
		for( int i = 0; i < m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetMapSetRunList().Count; ++i )
		{
			m_MapSetRunList.Add(m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetMapSetRunList()[i]);
		}

		/** 던전 중간 몬스터를 체크한다. */
		if( (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON) && (m_IsBerserkerStageManager == false) )
		{
			m_HostMapset					=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().m_HostZombieMapset;
			
			// A host zombie is armed only when the level has a host map set and the game info says
			// this is a host game.
			if( (m_HostMapset != null) && (DataManager.Instance().m_MyGameInfo.IsMissionHostGame()) )
			{
				m_HostMapset.GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
				
				m_HostZombieHP				=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().m_HostZombieHP;
				
				m_DetectHostZombieStage		=	true;
			}
		}
		
		CreateZombiePool( m_MapSetRunList );
		
		m_WaveSurvivorDataList.Clear();
		// -1 means no survivor wave chosen until ModifyHunterToSurvivor runs next frame.
		m_SelectedWaveSurvivor.Distance		=	-1;
		
		ObjectManagerScript.PlayerScript.m_PassLastMap	=	false;
		m_RealEndDistance	=	0;
		
		for( int i = 0; i < m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetMapSetRunList().Count; ++i )
		{
			GameObject TempObj		=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetMapSetRunList()[i];
			
			// Each map set starts where the previous one ended; the end distance becomes the
			// latest wave end over all waves. Example: map set at 200, wave 4, common time 3 +
			// idle 1, speed 10 gives 200 + 4 × 4 × 10 = 360.
			float	PrevFrontDistance			=	m_TotalDistance;
			
			m_TotalDistance			+=	TempObj.GetComponent<MapSet>().GetMapDistance();
			
			if(m_IsBerserkerStageManager == false)
			{
				for(int j = 0; j < TempObj.GetComponent<MapSet>().m_WaveInfoList.Length; ++j)
				{
					for(int k = 0; k < TempObj.GetComponent<MapSet>().m_WaveInfoList[j].WaveInfo.Count; ++k )
					{
						// Only the first type of the first detail of each entry is read, so every
						// wave entry needs at least one detail with one type.
						int ZombieType					=	TempObj.GetComponent<MapSet>().m_WaveInfoList[j].WaveInfo[k].waveDetailList[0].zombieType[0];
						int WaveNumber					=	TempObj.GetComponent<MapSet>().m_WaveInfoList[j].num;
						float CharacterSpeed			=	TempObj.GetComponent<MapSet>().m_Speed;
						float CheckEndDistance			=	PrevFrontDistance	+	WaveNumber * ( TempObj.GetComponent<MapSet>().GetCommonTime() + TempObj.GetComponent<MapSet>().GetCommonIdleTime() ) * CharacterSpeed;
						
						if( m_RealEndDistance < CheckEndDistance )
						{
							m_RealEndDistance				=	CheckEndDistance;
						}
						
						// Types 3000–3999 record a survivor wave with the wave end distance.
						if( 3000 <= ZombieType && ZombieType < 4000 )
						{
							WaveSurvivorData				Temp;
							Temp.MapSetIndex					=	i;
							Temp.SurvivorIndex					=	ZombieType;
							Temp.WaveNum						=	WaveNumber;
							Temp.Distance						=	CheckEndDistance;
							Temp.SurvivorSN						=	0;
							Temp.KakaoID						=	string.Empty;
							
							m_WaveSurvivorDataList.Add(Temp);
						}
					}
				}
			}
		}
		
		if(m_IsBerserkerStageManager == true)
		{
			m_RealEndDistance							=	100000;
		}
		
		if(m_IsBerserkerStageManager == false)
		{
			// For the normal instance the latest wave end drives the progress bar, while the end
			// check and total distance move to the summed map distance minus 20, for example 600 →
			// 580.
			m_ProcessBarDistance		=	m_RealEndDistance;
			m_RealEndDistance			=	m_TotalDistance - 20;
			m_TotalDistance				=	m_RealEndDistance;
		}
		
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
		{
			if(m_IsBerserkerStageManager == false)
			{
				// Survival only, started by name; it runs on the next frame once the survivor list
				// is filled.
				StartCoroutine("ModifyHunterToSurvivor", m_CurrentCreateLevelIndex + 1);
			}
		}
		
		for(int i = 0; i < m_InitCreateMapSetCount; ++i)
		{
			CreateNextMapSet();
		}

		CreateStagePool();

		if(m_IsBerserkerStageManager == false)
		{
			ETimeType TempTimeType							=	m_LevelRunList[m_CurrentCreateLevelIndex].GetComponent<LevelInfo>().GetTimeType();

			m_BerserkerStartTimeType						=	TempTimeType;
			
			for(int i = 0; i < m_CurrentStageList.Count; ++i)
			{
				m_CurrentStageList[i].Stage.GetComponent<Map>().ChangeLightMapIndex(	ObjectManagerScript.MapTimeConfigScript.GetLightMapIndex(TempTimeType)	);
			}
			
			ObjectManagerScript.MapTimeConfigScript.SetTimeType( TempTimeType );
		}
		
		// The random variant history rotates once per level, before the next SelectMapRandom call.
		m_SelectRandomMapSetPrevPrevIndex		=	m_SelectRandomMapSetPrevIndex;
		m_SelectRandomMapSetPrevIndex			=	m_SelectRandomMapSetIndex;
		
		m_CurrentCreateLevelIndex++;
		
		GameObject TempStage					=	null;
		float	Pos						=	0;
		
		/** 미션모드에서는 첫 스테이지를 Preload 한다. */
		if( (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION 
			&& m_IsBerserkerStageManager == false) || 
			(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON
				&& m_IsBerserkerStageManager == false))
		{
			for(int i = 0; i < 2; ++i)
			{
				TempStage				=	ObjectManagerScript.AllocStage( m_CurrentStageList[1- i].Stage.GetComponent<Map>().GetNumber() );
				
				if(i == 0)
				{
					Pos					=	-(TempStage.GetComponent<Map>().m_Length * 0.5f);
				}
				else
				{
					Pos					-=	TempStage.GetComponent<Map>().m_Length;
				}
		
				SetPos(TempStage, Pos);
				
				TempStage.SetActive(true);
				TempStage.GetComponent<Map>().Reset();
				
				m_BufferStageList.Insert(0, TempStage);
				m_PreLoadStage	=	TempStage;
			}
		}
		else
		{
			// Other modes lay one preload piece centred at -length/2, copying the first live
			// piece, and the player starts at its centre.
			TempStage				=	ObjectManagerScript.AllocStage( m_CurrentStageList[0].Stage.GetComponent<Map>().GetNumber() );
			Pos						=	-(TempStage.GetComponent<Map>().m_Length * 0.5f);
			SetPos(TempStage, Pos);
			
			TempStage.SetActive(true);
			TempStage.GetComponent<Map>().Reset();
			
			m_BufferStageList.Insert(0, TempStage);
			
			if(m_IsBerserkerStageManager == true)
			{
				TempStage.GetComponent<Map>().OffStreetLight();
			}
			
			m_PreLoadStage	=	TempStage;
		}
		
		m_MoveZoneStartDistance		=	0;
		
		m_BeginRunState				=	true;
		m_EndRunState				=	false;
		m_CurrentStage				=	TempStage;
		
		m_PlayerInitPos.z			=	Pos;
		SetPos(m_Player ,Pos);

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetStageProcess(0);
		
		return true;
	}
	
	/// <summary>
	/// Sums the zombie counts per type over every wave of the given map sets and makes one enemy
	/// pool per type. Only the first detail of each entry is counted; defence mode parses type and
	/// size from strings, and int.Parse throws if they are not integers.
	/// </summary>
	protected void CreateZombiePool(List<GameObject> MapSetRunList)
	{
		Dictionary<int, int> ZombieTypeList			=	new Dictionary<int, int>();
		
		for(int i = 0; i < MapSetRunList.Count; ++i)
		{
			GameObject MapSet				=	MapSetRunList[i];
			
			for(int j = 0; j < MapSet.GetComponent<MapSet>().m_WaveInfoList.Length; ++j)
			{
				for(int k = 0; k < MapSet.GetComponent<MapSet>().m_WaveInfoList[j].WaveInfo.Count; ++k )
				{
					if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
					{
						MapSet.WaveDetailInfo_Defence WaveDetailInfo2				=	MapSet.GetComponent<MapSet>().m_WaveInfoList[j].WaveInfo[k].waveDetailInfo_Defence;
						int ZombieNum2												=	int.Parse( WaveDetailInfo2.ZombieType );
						
						if(ZombieTypeList.ContainsKey( ZombieNum2 ))
						{
							int ZombieNumTemp		=	ZombieTypeList[ ZombieNum2 ];
							ZombieNumTemp			+=	int.Parse(WaveDetailInfo2.ZombieSize);
							ZombieTypeList[ ZombieNum2 ]	=	ZombieNumTemp;
						}
						else
						{
							ZombieTypeList[ ZombieNum2 ]	=	int.Parse(WaveDetailInfo2.ZombieSize);
						}
					}
					else if( MapSet.GetComponent<MapSet>().m_WaveInfoList[j].WaveInfo[ k ].waveDetailList.Length >= 1 )
					{
						MapSet.WaveDetailInfo WaveDetailInfo		=	MapSet.GetComponent<MapSet>().m_WaveInfoList[j].WaveInfo[ k ].waveDetailList[0];
		
						if( WaveDetailInfo != null )
						{
							int ZombieNum						=	WaveDetailInfo.zombieType[0];
							
							if(ZombieTypeList.ContainsKey( ZombieNum ))
							{
								int ZombieNumTemp		=	ZombieTypeList[ ZombieNum ];
								ZombieNumTemp			+=	WaveDetailInfo.zombieNum;
								ZombieTypeList[ ZombieNum ]	=	ZombieNumTemp;
							}
							else
							{
								ZombieTypeList[ ZombieNum ]	=	WaveDetailInfo.zombieNum;
							}
						}
					}
				}
			}
		}
		
		if( DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			// Outside defence mode type 58 is always pooled with a count of 5, whatever the waves
			// contain.
			ZombieTypeList[58]				=	5;
		}
		
		foreach(KeyValuePair<int, int> ZombieInfo in ZombieTypeList)
		{
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				ObjectManagerScript.ManagerEnemyScript.CreateZombiePoolByTypeString( ZombieInfo.Key.ToString( ) );
			}
			else
			{
				ObjectManagerScript.ManagerEnemyScript.CreateZombiePoolByType( ZombieInfo.Key, ZombieInfo.Value );
			}
		}
	}
	

	
	/// <summary>
	/// Makes one stage pool call for each distinct map number that the queued map sets use under
	/// the current variant index; how often a number repeats is not passed on.
	/// </summary>
	public virtual void CreateStagePool()
	{
		Dictionary<int, int> MapNumCount		=	new Dictionary<int, int>();
		
		for(int i = 0; i < m_MapSetRunList.Count; ++i)
		{
			GameObject MapSet				=	m_MapSetRunList[i];
			int MapCount					=	MapSet.GetComponent<MapSet>().GetMapCount( m_SelectRandomMapSetIndex );
			
			for(int j = 0; j < MapCount; ++j)
			{
				int MapNum			=	MapSet.GetComponent<MapSet>().GetMap( m_SelectRandomMapSetIndex, j );
				
				if(MapNumCount.ContainsKey( MapNum ))
				{
					MapNumCount[ MapNum ]		=	MapNumCount[ MapNum ] + 1;
				}
				else
				{
					MapNumCount[ MapNum ]		=	1;
				}
			}
		}
		
		foreach(KeyValuePair<int, int> Map in MapNumCount)
		{
			ObjectManagerScript.CreateStagePoolByNum( Map.Key );
		}
	}
	
	/// <summary>
	/// Chooses the survivor wave for the hunter of the given one-based level: the first entry, then
	/// any later entry whose distance is within the hunter's and farther than the current choice.
	/// Example: entries at 100, 250, 400 with hunter 300 give 250. The first entry is kept even
	/// when it lies beyond the hunter distance.
	/// </summary>
	IEnumerator ModifyHunterToSurvivor(int Level)
	{
		yield return null;
		
		SurvivorManager.HunterInfo Info	=	ObjectManagerScript.SurvivorManagerScript.GetHunterInfo(Level);
		
		if(Info != null)
		{
			float Dist					=	Info.Distance;
			
			for(int i = 0; i < m_WaveSurvivorDataList.Count; ++i)
			{
				if(i == 0)
				{
					m_SelectedWaveSurvivor						=	m_WaveSurvivorDataList[i];
					m_SelectedWaveSurvivor.SurvivorSN			=	Info.SN;
					m_SelectedWaveSurvivor.KakaoID				=	Info.Name;
				}
				else if( m_WaveSurvivorDataList[i].Distance <= Dist )
				{
					if(m_SelectedWaveSurvivor.Distance < m_WaveSurvivorDataList[i].Distance)
					{
						m_SelectedWaveSurvivor					=	m_WaveSurvivorDataList[i];
						m_SelectedWaveSurvivor.SurvivorSN		=	Info.SN;
						m_SelectedWaveSurvivor.KakaoID			=	Info.Name;
					}
				}
			}
		}
		
	}
	


	/// <summary>
	/// Adds at most one map set per call while fewer than m_PreCreateMapCount pieces are live, then
	/// asks for a simulation pass.
	/// </summary>
	private void CheckNextStageCreate()
	{
		if(m_LevelUse || m_MissionLevelUse)
		{
			if(m_CurrentStageList.Count < m_PreCreateMapCount)
			{
				CreateNextMapSet();
			}
			
			CheckNextStageCreate_Cont();
		}
		else if(m_MapSetUse || m_TutorialMapSetUse)
		{
			if(m_CurrentStageList.Count < m_PreCreateMapCount)
			{
				CreateNextMapSet();
			}
			
			CheckNextStageCreate_Cont();
		}
	}
	
	/// <summary>
	/// Starts Simulate when none is running and the player is at or past z = 0. The normal instance
	/// does nothing while the player is in berserker mode, and during the parachute landing play
	/// time is held at 0.
	/// </summary>
	private void CheckNextStageCreate_Cont()
	{
		if(m_IsBerserkerStageManager == false && ObjectManagerScript.PlayerScript.m_IsBerserkerMode == true)
		{
			return;
		}
		
		if( m_IsSimulateCoroutineEnabled )
		{
			if( ObjectManagerScript.PlayerScript.m_ParachuteLanding_Playing )
			{
				m_elapasedTime	=	0;
			}
			else
			{
				
				// The parachute and preload pieces are dropped once at least one wave has been
				// simulated.
				if(m_ParachuteStage && m_currentWave >= 1)
				{
					Remove(m_ParachuteStage);
					m_ParachuteStage	=	null;
				}
				
				if(m_PreLoadStage != null && m_currentWave >= 1)
				{
					Remove( m_PreLoadStage );
					m_PreLoadStage	=	null;
				}

				if(ObjectManagerScript.Player.transform.position.z >= 0)
				{
					// Started by name so FinishBerserkerMode can stop it by name.
					StartCoroutine("Simulate");
				}
			}
		}					
	}
	
	private void CreateNextMapSet_NonPlayableStage()
	{	
		m_ParachuteStage		=	ObjectManagerScript.AllocStage(m_CurrentStageList[0].Stage.GetComponent<Map>().GetNumber());
		SetPos(m_ParachuteStage, (-1 * m_ParachuteStage.GetComponent<Map>().m_Length) + (m_ParachuteStage.GetComponent<Map>().m_Length / 2) );
		
		m_ParachuteStage.SetActive(true);
	}

	/// <summary>
	/// Lays the next map set at the front of the track; returns false when nothing can be laid. PVP
	/// and Infinity never lay map sets here.
	/// </summary>
	private bool CreateNextMapSet()
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP || 
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY )
		{
			return false;
		}
		
		// While a boss is active the last map set is repeated and the map set index does not
		// advance.
		if(m_DetectBossZombie)	//Boss Zombie가 생성되었다면, 즉, 보스맵에 들어섰다면,
		{
			CreateStage(false);
			return true;
		}

		if(m_LevelUse || m_MissionLevelUse)
		{
			// All map sets of the level are laid: the last map set's pieces are appended once to
			// the buffer behind the live front, which is where the player runs after the level
			// ends. The count test (1 preload piece, 2 in mission or dungeon) keeps this to a
			// single append per level.
			if(m_MapSetRunList.Count <= m_CurrentCreateMapSetIndex)
			{
				int BufferStageCount		=	1;
				
				if( (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION && ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false) ||
					(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON && ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false) )
				{
					BufferStageCount		=	2;
				}
				
				if(m_BufferStageList.Count == BufferStageCount)
				{
					int MapCount				=	m_MapSetRunList[m_MapSetRunList.Count - 1].GetComponent<MapSet>().GetMapCount(m_SelectRandomMapSetIndex);
					
					for(int i = 0; i < MapCount; ++i)
					{
						GameObject TempStage	=	ObjectManagerScript.AllocStage(m_MapSetRunList[m_MapSetRunList.Count - 1].GetComponent<MapSet>().GetMap(m_SelectRandomMapSetIndex, i));
						
						m_PreLoadStage			=	TempStage;
						
						float XPos				=	0;
						
						if(i == 0)
						{
							XPos				=	m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.transform.position.z
								+	(m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.GetComponent<Map>().m_Length / 2)
									+	(TempStage.GetComponent<Map>().m_Length / 2);
						}
						else
						{
							XPos				=	m_BufferStageList[m_BufferStageList.Count - 1].transform.position.z
								+	(m_BufferStageList[m_BufferStageList.Count - 1].GetComponent<Map>().m_Length / 2)
									+	(TempStage.GetComponent<Map>().m_Length / 2);
						}
					
						SetPos(TempStage, XPos);
						
						TempStage.SetActive( true );
						
						TempStage.GetComponent<Map>().Reset();
						
						m_BufferStageList.Add(TempStage);
					}
				}
				
				return true;
			}
		}
		else if(m_MapSetUse)
		{
			if(m_MapSetRunList.Count <= m_CurrentCreateMapSetIndex)
			{
				// Map-set mode past the end appends the loop map set, or stops when looping is
				// off.
				if(m_GameEndLoop)
				{
					m_MapSetRunList.Add( m_GameLoopMapSet );
				}
				else
				{
					return false;
				}
			}
		}
		else if(m_TutorialMapSetUse)
		{
			// The tutorial appends the loop map set on every call, so its run list grows with each
			// map set laid.
			m_MapSetRunList.Add( m_GameLoopMapSet );
		}
		
		if(m_LevelUse || m_MissionLevelUse)
		{
			// Level modes choose the variant once, at the first map set of the level, so every map
			// set of the level uses the same variant.
			if(m_CurrentCreateMapSetIndex == 0 )
			{
				m_SelectRandomMapSetIndex		=	m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().SelectMapRandom(m_SelectRandomMapSetPrevPrevIndex, m_SelectRandomMapSetPrevIndex);
			}
		}
		else if(m_MapSetUse || m_TutorialMapSetUse)
		{
			m_SelectRandomMapSetIndex		=	m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().SelectMapRandom(m_SelectRandomMapSetPrevPrevIndex, m_SelectRandomMapSetPrevIndex);
		}
		
		// A slope-down or charge map set puts a warning 21 units past the current front edge (or
		// at 0 on an empty track), unless the piece under the player already has that slope type.
		if(m_MapSetRunList[ m_CurrentCreateMapSetIndex ].GetComponent<MapSet>().m_SlopeType == Map.ESlopeType.Slope_Down)
		{
			float xPos = 0;
			
			if(m_CurrentStageList.Count==0)
			{
				xPos = 0;
			}
			else
			{
				float temp = m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.transform.position.z + 
					(m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.GetComponent<Map>().m_Length / 2) + 21;
				
				xPos = temp;
			}
			
			if(ObjectManagerScript.StageManagerScript.GetCurrentSlopeType() != Map.ESlopeType.Slope_Down)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSlopeDownWarning(xPos);
			}
		}
		
		if(m_MapSetRunList[ m_CurrentCreateMapSetIndex ].GetComponent<MapSet>().m_SlopeType == Map.ESlopeType.Charge)
		{
			float xPos = 0;
			
			if(m_CurrentStageList.Count==0)
			{
				xPos = 0;
			}
			else
			{
				float temp = m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.transform.position.z + 
					(m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.GetComponent<Map>().m_Length / 2) + 21;
				
				xPos = temp;
			}
			
			if(ObjectManagerScript.StageManagerScript.GetCurrentSlopeType() != Map.ESlopeType.Charge)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSlopeChargeWarning(xPos);
			}
		}
		
		//Boss Zombie가 나오기 전까지 계속 생성.
		CreateStage(false);
		
		m_CurrentCreateMapSetIndex++;
		
		return true;
	}

	/// <summary>
	/// Allocates and lays the pieces of the current map set under the chosen variant, each centred
	/// right after the live front. Example: previous centre 21 and length 42, new length 30: 21 +
	/// 21 + 15 = 57. The first piece on an empty track is centred at length / 2, so its rear edge
	/// sits at 0.
	/// </summary>
	public virtual void CreateStage(bool IsForce = false)
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			return;
		}
		
		// Boss mode and forced calls always use the last queued map set.
		if(m_DetectBossZombie || IsForce)
		{
			m_CurrentCreateMapSetIndex		=	m_MapSetRunList.Count - 1;
		}
		
		int MapCount				=	m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().GetMapCount(m_SelectRandomMapSetIndex);
		for(int i = 0; i < MapCount; ++i)
		{
			int MapIndex			=	m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().GetMap( m_SelectRandomMapSetIndex, i );
			
			GameObject TempStage	=	ObjectManagerScript.AllocStage(MapIndex);
			
			if(m_CurrentStageList.Count == 0)
			{
				float xPos			=	TempStage.GetComponent<Map>().m_Length / 2;
				SetPos(TempStage, xPos);
			}
			else
			{
				float xPos			=	m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.transform.position.z
					+	(m_CurrentStageList[m_CurrentStageList.Count - 1].Stage.GetComponent<Map>().m_Length / 2)
						+	(TempStage.GetComponent<Map>().m_Length / 2);
				
				SetPos(TempStage, xPos);
			}
	
			// Each piece takes its speed, map type, curve, slope and camera type from its map set;
			// Reset comes after activation.
			TempStage.GetComponent<Map>().SetSpeed(m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().m_Speed);
			TempStage.GetComponent<Map>().SetMapType(m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().m_MapType);
			TempStage.GetComponent<Map>().SetCurveSlope(m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().m_CurveType, m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().m_SlopeType);
			/** 도로에 카메라 타입을 설정한다. */
			TempStage.GetComponent<Map>().SetCameraType(m_MapSetRunList[m_CurrentCreateMapSetIndex].GetComponent<MapSet>().m_CameraType);
			
			TempStage.SetActive(true);
			TempStage.GetComponent<Map>().Reset();
			
			CurrentStageInfo TempStageInfo = new CurrentStageInfo();
			TempStageInfo.Stage					=	TempStage;
			// Records which map set built the piece; Simulate uses it for wave timing and wave
			// numbering.
			TempStageInfo.MapsetIndex			=	m_CurrentCreateMapSetIndex;
			m_CurrentStageList.Add(TempStageInfo);

			if(m_IsBerserkerStageManager == true)
			{
				TempStage.GetComponent<Map>().OffStreetLight();
			}
			else
			{
				TempStage.GetComponent<Map>().SetStreetLight(ObjectManagerScript.MapTimeConfigScript.m_CurrentTimeType);
			}
		}
	}
	
	/// <summary>
	/// Always hides the object. If it is a live piece it also leaves the list and goes back to the
	/// pool; objects not in the live list, such as buffer pieces, are only hidden.
	/// </summary>
	public void Remove( GameObject obj )
	{
		obj.SetActive(false);
		
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if(m_CurrentStageList[i].Stage == obj)
			{
				m_CurrentStageList.RemoveAt(i);
				ObjectManagerScript.ReleaseStage(obj);
				
				m_CurrentSimulMapIndex			--;	//이벤트 루프 내부에서 수정하여 마지막 루프를 무시하므로 인덱스 감소
				
				return;
			}
		}
	}
	
	/// <summary>
	/// Walks the wave cursor over live pieces from m_CurrentSimulMapIndex up to but not including
	/// the front piece, firing one wave per wave cycle. Waits of 0.1 s and 0.2 s spread the
	/// spawning over frames. It does nothing in New Survival, PVP or Infinity, and with a boss
	/// alive it only moves the index back.
	/// </summary>
	private IEnumerator Simulate()
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL )
		{
			yield break;
		}
		
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP )
		{
			yield break;
		}
		
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY )
		{
			yield break;
		}
		
		if(m_CurrentStageList == null)
		{
			yield break;
		}
		
		if( m_DetectBossZombie && m_DetectBossCount > 0 )
		{
			m_CurrentSimulMapIndex		=	m_CurrentStageList.Count -2;
			yield break;
		}
		
		m_IsSimulateCoroutineEnabled	=	false;
		yield return new WaitForSeconds(0.1f);
		
		float LastStageMapPrevOverTime	=	0;
		
		int MapCount				=	m_CurrentStageList.Count;

		if(m_CurrentSimulMapIndex < 0)
		{
			m_CurrentSimulMapIndex	=	0;
		}
		
		int SimulStartIndex			=	m_CurrentSimulMapIndex;
		
		for(int i = m_CurrentSimulMapIndex; i < MapCount - 1; ++i)
		{
			if(m_SimulMapSetWaveIndex != m_CurrentStageList[i].MapsetIndex)
			{
				m_currentWave						=	0;
				m_SimulMapSetWaveIndex				=	m_CurrentStageList[i].MapsetIndex;
				LastStageMapPrevOverTime			=	0;
			}
			
			// Times are in simulated seconds divided by m_speed; the cursor advances at the piece
			// speed times m_speed.
			float WaveRunTime						=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetStageTime() / m_speed;
			float PCSpeed							=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetSpeed() * m_speed;
			float WaveTime							=	m_MapSetRunList[m_CurrentStageList[i].MapsetIndex].GetComponent<MapSet>().GetCommonTime() / m_speed;
			float waveIdleTime						=	m_MapSetRunList[m_CurrentStageList[i].MapsetIndex].GetComponent<MapSet>().GetCommonIdleTime() / m_speed;
			float OneCycleTime						=	WaveTime + waveIdleTime;
			
			// A map set with no wave cycle fires no waves; the cursor just crosses the whole
			// piece.
			if(OneCycleTime == 0)
			{
				m_currentWave						=	0;
				m_SimulMapSetWaveIndex				=	m_CurrentStageList[i].MapsetIndex;
				LastStageMapPrevOverTime			=	0;
				
                m_SimulateTime						+=	WaveRunTime;
				m_PCSimulateZ						+=	WaveRunTime * PCSpeed;
			}
			else
			{
				// The cycle is rounded to two decimals. The time left over from the previous piece
				// is used first, a wave fires, then one more per full cycle; the remainder carries
				// to the next piece. Example: piece time 10, cycle 4, no carry: waves at 0, 4 and
				// 8, and 2 s carry, so the next wave comes 2 s into the next piece.
				OneCycleTime						=	(int)Mathf.Round(OneCycleTime * 100) / 100f;
				
				float RemainMapTime					=	WaveRunTime;
				
				if(m_SimulateTime < m_InitWaitTime)
				{
					m_SimulateTime					=	FloatPlus(m_InitWaitTime, m_SimulateTime);
					m_PCSimulateZ					=	FloatPlus(m_InitWaitTime * PCSpeed, m_PCSimulateZ);
					RemainMapTime					=	FloatMinus(RemainMapTime, m_InitWaitTime);
				}

				m_SimulateTime						=	FloatPlus(LastStageMapPrevOverTime, m_SimulateTime);
				m_PCSimulateZ						=	FloatPlus(LastStageMapPrevOverTime * PCSpeed, m_PCSimulateZ);
				RemainMapTime						=	FloatMinus(RemainMapTime, LastStageMapPrevOverTime);
				LastStageMapPrevOverTime			=	0;

				UpdateWave2(m_CurrentStageList[i].MapsetIndex);
				yield return new WaitForSeconds(0.2f);
				
				while(true)
				{
					if(RemainMapTime > OneCycleTime)
					{
						m_SimulateTime				=	FloatPlus(OneCycleTime, m_SimulateTime);
						m_PCSimulateZ				=	FloatPlus(OneCycleTime * PCSpeed, m_PCSimulateZ);
						RemainMapTime				=	FloatMinus(RemainMapTime, OneCycleTime);
						
						UpdateWave2(m_CurrentStageList[i].MapsetIndex);
					}
					else
					{
						LastStageMapPrevOverTime	=	FloatMinus(OneCycleTime, RemainMapTime);
                        m_SimulateTime				+=	RemainMapTime;
						m_PCSimulateZ				+=	RemainMapTime * PCSpeed;
						RemainMapTime				=	0;
						
						break;
					}
					
					yield return new WaitForSeconds(0.2f);
				}
			}
		}

		// The difference term takes in Remove calls made while the coroutine waited. Example:
		// start 2, count 6, one removal → index 1 → 5 + (1 - 2) = 4, the old index 5 after the
		// shift.
		m_CurrentSimulMapIndex						=	MapCount -1 + (m_CurrentSimulMapIndex - SimulStartIndex);
		
		m_IsSimulateCoroutineEnabled		=	true;
	}

	/// <summary>
	/// -100 marks "no map set". While paused neither the wave fires nor the counter moves.
	/// </summary>
	private void UpdateWave2(int MapsetIndex)
	{
		if(MapsetIndex == -100)
		{
			return;
		}
		
		if(m_IsPauseWaveRun)
		{
			return;
		}
		
		RunWave(MapsetIndex);
		
		m_currentWave++;
	}
	
	public void StopWave()
	{
		m_WaveRun			=	false;
	}
	
	public bool IsWaveRun()
	{
		return m_WaveRun;
	}
	
	public void RunWaveTargetMapset()
	{
	}
	
	/// <summary>
	/// Fires wave m_currentWave of the given map set at the cursor. Each entry picks one detail:
	/// entries with styleNum &gt; 0 pick at random, others reuse the last random pick of this wave
	/// (0 before any). Types 1000–1999 become stage objects, 2000–2999 items with a percent chance,
	/// other non-negative types zombies; negative types are skipped.
	/// </summary>
	public void RunWave(int MapsetIndex)
	{
		if(MapsetIndex == -100)
		{
			return;
		}
		
		if(m_RunWave == false)
		{
			return;
		}

		MapSet.WaveArrayInfo waveArr		=	m_MapSetRunList[MapsetIndex].GetComponent<MapSet>().GetWaveInfo(m_currentWave);
		
		if(waveArr != null && waveArr.WaveInfo.Count > 0)
		{
			m_TempWaveInfoList.Clear();
			int index							=	0;
			
			for (int i = 0; i < waveArr.WaveInfo.Count; i++ )
			{
				int rand						=	0;
				
				if( waveArr.WaveInfo[i].styleNum > 0 )
				{
					index						=	UnityEngine.Random.Range(0, waveArr.WaveInfo[i].waveDetailList.Length);
	
					rand						=	index;
				}
				else
				{
					rand						=	index;
				}
	
				MapSet.WaveDetailInfo waveInfo	=	waveArr.WaveInfo[i].waveDetailList[rand];
				
				waveInfo.Reset();
	
				int ZombieType					=	waveInfo.zombieType[0];
	
				if(1000 <= ZombieType && ZombieType < 2000)
				{
					ProcessCreateObject(waveInfo, MapsetIndex);
				}
				else if(2000 <= ZombieType && ZombieType < 3000)
				{
					// Range(0, 100) yields 0–99, so an ItemCreatePercent of 30 spawns the item
					// with 30% chance.
					int ItemCreatePercent		=	UnityEngine.Random.Range(0, 100);

					if( ItemCreatePercent < waveInfo.ItemCreatePercent ) { m_TempWaveInfoList.Add( waveInfo ); }
				}
				else if(ZombieType >= 0 )
				{
					// 좀비를 추가하지 않습니다.
					if( m_SpawnZombie == false) { continue; }
	
					m_TempWaveInfoList.Add( waveInfo );
					m_ZombieFullCount++;
				}
	
			}
			ProcessCreateZombieAndItem(MapsetIndex);
		}
	}
	
	/// <summary>
	/// Places one stage object for a detail at the cursor. The spawn code is distance × 10 + range,
	/// and each unit is 3 in z; height 5 is the centre with 0.7 per step in x. Example: distance 2,
	/// range 3, height 7 → 23 → z cursor + 69, x 1.4. The berserker instance spawns no objects.
	/// </summary>
	protected void ProcessCreateObject(MapSet.WaveDetailInfo WaveInfo, int MapsetIndex)
	{
		if(m_IsBerserkerStageManager == true)
		{
			return;
		}
		
		if(WaveInfo == null) { return; }
		int z								=	WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
		int y								=	WaveInfo.spawnZoneHeight;
		int monsterType						=	WaveInfo.zombieType[0];
		int spawnCnt						=	WaveInfo.zombieNum;

		if(spawnCnt > 0)
		{
			GameObject obj					=	ObjectManagerScript.GetStageObject(monsterType);
			
			if(obj)
			{
				obj.GetComponent<StageObject>().SetStageLevelNum( m_CurrentCreateLevelIndex );
				obj.GetComponent<StageObject>().Initialize();
				obj.GetComponent<StageObject>().SetKillRewardItem( WaveInfo.ItemSize, WaveInfo.ItemNum1, WaveInfo.ItemNum2, WaveInfo.ItemNum3 );
				obj.GetComponent<StageObject>().IsDropObject( WaveInfo.IsDrop, z + 3f, WaveInfo.strMAttackTrigger );
				obj.GetComponent<StageObject>().SetWaveNum( m_currentWave );
				obj.GetComponent<StageObject>().SetMapsetIndex( MapsetIndex );
				
				Vector3 pos						=	Vector3.zero;
				pos.z							=	m_PCSimulateZ;
				pos.z							+=	z * 3f;
				pos.x				 			+=	(y - 5) * 0.7f;
				obj.transform.position			=	pos;
				
				m_StageObjectList.Add(obj);
			}
		}
	}
	
	private void ProcessCreateItemObject(MapSet.WaveDetailInfo WaveInfo)
	{
		int z								=	WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
		int y								=	WaveInfo.spawnZoneHeight;
		int RewardCount						=	0;
		
		for( int i = 0; i < WaveInfo.zombieType.Length; ++i )
		{
			if( WaveInfo.zombieType[i] != -1 )
			{
				++RewardCount;
			}
		}
		
		int monsterType						=	WaveInfo.zombieType[ UnityEngine.Random.Range(0, RewardCount ) ];
		int spawnCnt						=	WaveInfo.zombieNum;
		
		if(spawnCnt > 0)
		{
			GameObject obj					=	ObjectManagerScript.GetItemObject(monsterType, false, false, true);
			
			if(obj)
			{
				Vector3 pos					=	Vector3.zero;
				pos.z						=	m_PCSimulateZ;
				pos.z						+=	z * 3f;
				pos.x				 		+=	(y - 5) * 0.7f;
				
				if(WaveInfo.TripleDivideSpawnZoneIndex[ 0 ] != 0)
				{
					pos.y					=	WaveInfo.TripleDivideSpawnZoneIndex[ 0 ];
				}
				
				obj.transform.position		=	pos;
				
				obj.GetComponent<DropItem>().SetStageLevelNum( m_CurrentCreateLevelIndex );
			}
		}
		
	}
	
	/// <summary>
	/// Spawns the queued wave entries: assigns formation numbers, finds each entry's piece by zone
	/// distance from the cursor, spawns through the piece's Map, counts enemies, marks bosses and
	/// random trigger zombies, then builds the formations. Entries whose zone is not on the track
	/// are skipped.
	/// </summary>
	private void ProcessCreateZombieAndItem(int MapsetIndex)
	{
		if(MapsetIndex == -100)
		{
			return;
		}
		
		SortZombieFomation();
		m_TempZombieSpawnList.Clear();
		
		bool IsFirstNoFriend			=	true;
		
		for(int i = 0; i < m_TempWaveInfoList.Count; ++i)
		{
			int zoneDistance			=	 m_TempWaveInfoList[i].spawnZoneDistance;
			int spawnCnt				=	 m_TempWaveInfoList[i].zombieNum;
			int zoneIndex				=	 0;
			
			GameObject stage			=	 FindStage(zoneDistance, out zoneIndex);
			
			if(stage)
			{
				// Types 2000–3999 are not counted as enemies for defence mode.
				if( m_TempWaveInfoList[i].zombieType[ 0 ] >= 2000 && m_TempWaveInfoList[i].zombieType[ 0 ] < 3000 )
				{
				
				}
				else if( m_TempWaveInfoList[i].zombieType[ 0 ] >= 3000 && m_TempWaveInfoList[i].zombieType[ 0 ] < 4000 )
				{
				
				}
				else { m_TotalEnemyCount	+=	spawnCnt; }
				
				float Time					=	m_MapSetRunList[MapsetIndex].GetComponent<MapSet>().GetCommonTime();

				List<Zombie> zombies		=	stage.GetComponent<Map>().SetZombieRespawnInfo( MapsetIndex, m_currentWave, i + 1,zoneIndex, m_SimulateTime, Time, m_TempWaveInfoList[i], m_PCSimulateZ, m_SelectedWaveSurvivor, 0 );
			
				
				for(int j = 0; j < zombies.Count; ++j)
				{
					Zombie zombie			=	zombies[j];
					
					// The first boss in a spawn turns on boss mode. The end distance goes to
					// 1000000 so the end checks hold off until BossDie sets it again.
					if(zombie.m_IsBossZombie)
					{
						m_DetectBossCount++;
						m_RealEndDistance	=	1000000;
						m_DetectBossZombie	=	true;
						m_BossMapset		=	MapsetIndex;
						m_BossStartDistance	=	m_PCSimulateZ;
						break;
					}
				}
				
				int ExceptCount				=	0;
				
				for(int j = 0; j < zombies.Count; ++j)
				{
					// Only the first no-friend survivor of the whole wave gets the first-survivor
					// mark.
					if(zombies[ j ].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor &&
						IsFirstNoFriend && zombies[ j ].gameObject.GetComponent<Survivor>() != null &&
						zombies[ j ].gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor() )
					{
						IsFirstNoFriend	=	false;
						zombies[ j ].gameObject.GetComponent<Survivor>().SetFirst_NoFriend( true );
					}
					
					// Items, survivors and footballers are left out of the all-kill tally.
					if(zombies[ j ].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item &&
						zombies[ j ].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor &&
						zombies[ j ].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer)
					{
						++ExceptCount;
					}
					
					zombies[j].m_MAttackFomationIndex1	=	m_TempWaveInfoList[i].MAttackFomation1;
					zombies[j].m_MAttackFomationIndex2	=	m_TempWaveInfoList[i].MAttackFomation2;

					zombies[j].m_MAttackFomationCross	=	m_TempWaveInfoList[i].MAttackFomationCross1;
					zombies[j].m_MAttackFomationCross1	=	m_TempWaveInfoList[i].MAttackFomationCross1;
					zombies[j].m_MAttackFomationCross2	=	m_TempWaveInfoList[i].MAttackFomationCross2;

					zombies[j].m_RAttackFomationIndex	=	m_TempWaveInfoList[i].RAttackFomation;
					zombies[j].m_RAttackFomationCross	=	m_TempWaveInfoList[i].RAttackFomationCross;
					
					zombies[j].SetMAttackTriggerInfo(	m_TempWaveInfoList[i].strMAttackTrigger 	);
					zombies[j].SetRAttackTriggerInfo(	m_TempWaveInfoList[i].strRAttackTrigger 	);
					zombies[j].SetStageLevelNum( 	m_CurrentCreateLevelIndex	);
					
					m_TempZombieSpawnList.Add(zombies[j]);
					
					if( zombies[ j ].GetMAttackProperty() != null  &&
						zombies[ j ].GetMAttackProperty().m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver )
					{
						zombies[ j ].GetActionZombie().AddAttackToSurvivorZombie();
					}
					else if( zombies[ j ].GetMAttackProperty2() != null  &&
						zombies[ j ].GetMAttackProperty2().m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver )
					{
						zombies[ j ].GetActionZombie().AddAttackToSurvivorZombie();
					}
				}
				
				AddZombieAllKillTable(MapsetIndex, m_currentWave, ExceptCount);
				
				if( zombies.Count > 0 )
				{
					// The first zombie's trigger count says how many random zombies switch their
					// melee attack: -1 means all, and larger counts are capped at the number
					// spawned. Indices are drawn without repeats.
					int DestroyZombieCount	=	zombies[0].m_Trigger_ZombieNum;
					
					if(DestroyZombieCount == -1)
					{
						DestroyZombieCount	=	zombies.Count;
					}
					
					if( DestroyZombieCount > zombies.Count )
					{
						DestroyZombieCount	=	zombies.Count;
					}
					
					m_TempListInt.Clear();
					
					for( int j = 0; j < zombies.Count; ++j )
					{
						m_TempListInt.Add(j);
					}
					
						for( int j = 0; j < DestroyZombieCount; ++j )
						{
							int CheckIndex																			=	UnityEngine.Random.Range( 0, m_TempListInt.Count );

							zombies[ m_TempListInt[CheckIndex] ].m_MAttack2Change									=	true;
							m_TempListInt.Remove( m_TempListInt[CheckIndex] );
						}
				}
			}
		}
		ProcessFomation();
	}
	
	/// <summary>
	/// Adds the count to the tally of that map set and wave, or starts a new tally with nothing
	/// killed or destroyed.
	/// </summary>
	protected void AddZombieAllKillTable(int MapsetIndex, int WaveNum, int ZombieSize)
	{
		if(MapsetIndex == -100)
		{
			return;
		}
		
		for(int i = 0; i < m_ZombleAllKillTable.Count; ++i)
		{
			if( m_ZombleAllKillTable[i].WaveNum == WaveNum && m_ZombleAllKillTable[i].MapSetIndex == MapsetIndex )
			{
				m_ZombleAllKillTable[i].TotalZombieSize += ZombieSize;
				return;
			}
		}
		
		ZombieAllKillInfo	Temp		=	new ZombieAllKillInfo();
		Temp.MapSetIndex				=	MapsetIndex;
		Temp.WaveNum					=	WaveNum;
		Temp.TotalZombieSize			=	ZombieSize;
		Temp.KillingZombieSize			=	0;
		Temp.DestroyedZombieSize		=	0;
		Temp.KillScore					=	0;
		
		m_ZombleAllKillTable.Add(Temp);
	}
	
	/// <summary>
	/// Numbers formation groups for the wave's entries; 0 means no group and numbers start at 1.
	/// Entries with Fomation -1 each get their own numbers. Entries sharing a Fomation value join
	/// the first one's group when the enemy manager accepts the pair: result 1 also copies the
	/// leader's cross, result 2 keeps the entry's own. Spawn range below 3, equal to 3 and above
	/// give centre values -1, 0 and 1.
	/// </summary>
	protected void SortZombieFomation()
	{
		int MAttackFomation1Index		=	-1;
		int MAttackFomation2Index		=	 0;
		
		int MAttackFomation2IndexC		=	 0;
		int RAttackFomationIndexC		=	 0;
		
		for(int i = 0; i < m_TempWaveInfoList.Count; i++)
		{
			if( m_TempWaveInfoList[i].Fomation == -1 )
			{
				if( m_TempWaveInfoList[i].MAttackProperty1 >= 0 )
				{
					m_TempWaveInfoList[i].MAttackFomation1		=	++MAttackFomation2Index;
				}
				
				if( m_TempWaveInfoList[i].MAttackProperty2 >= 0 )
				{
					m_TempWaveInfoList[i].MAttackFomation2		=	++MAttackFomation2IndexC;
				}
				
				if( m_TempWaveInfoList[i].RAttackProperty >= 0 )
				{
					m_TempWaveInfoList[i].RAttackFomation		=	++RAttackFomationIndexC;
				}
				
				m_TempWaveInfoList[i].MAttackFomationCross1 		=	m_TempWaveInfoList[i].Cross;
				m_TempWaveInfoList[i].MAttackFomationCross2 		=	m_TempWaveInfoList[i].Cross;
				continue;
			}
			else
			{
				// Only entries still without a number and with a melee property of 0 or more start
				// a group.
				if(m_TempWaveInfoList[i].MAttackFomation1 == 0 && m_TempWaveInfoList[i].MAttackProperty1 >= 0)
				{
					m_TempWaveInfoList[i].MAttackFomation1		=	++MAttackFomation2Index;
					m_TempWaveInfoList[i].MAttackFomationCross1 		=	m_TempWaveInfoList[i].Cross;

					for(int j = i + 1; j < m_TempWaveInfoList.Count; ++j)
					{
						if(m_TempWaveInfoList[i].Fomation == m_TempWaveInfoList[j].Fomation)
						{
							int CenterInfo			=	1;

							if(m_TempWaveInfoList[i].spawnZoneRange < 3)
							{
								CenterInfo	=	-1;
							}
							else if(m_TempWaveInfoList[i].spawnZoneRange == 3)
							{
								CenterInfo	=	0;
							}
							
							int CenterInfo2			=	1;

							if(m_TempWaveInfoList[j].spawnZoneRange < 3)
							{
								CenterInfo2	=	-1;
							}
							else if(m_TempWaveInfoList[j].spawnZoneRange == 3)
							{
								CenterInfo2	=	0;
							}

							int CheckResult			=	ObjectManagerScript.ManagerEnemyScript.CheckSameMAttackFomation( m_TempWaveInfoList[i].MAttackProperty1, CenterInfo, m_TempWaveInfoList[j].MAttackProperty1, CenterInfo2	);
							
							if(CheckResult == 1)
							{			
								m_TempWaveInfoList[j].MAttackFomation1	=	MAttackFomation2Index;
								m_TempWaveInfoList[j].MAttackFomationCross1		=	m_TempWaveInfoList[i].MAttackFomationCross1;
							}
							else if(CheckResult == 2)
							{
								m_TempWaveInfoList[j].MAttackFomation1	=	MAttackFomation2Index;
								m_TempWaveInfoList[j].MAttackFomationCross1		=	m_TempWaveInfoList[j].Cross;
							}
						}
					}					
				}

				if(m_TempWaveInfoList[i].MAttackFomation2 == 0 && m_TempWaveInfoList[i].MAttackProperty2 >= 0)
				{
					m_TempWaveInfoList[i].MAttackFomation2		=	++MAttackFomation2IndexC;
					m_TempWaveInfoList[i].MAttackFomationCross2 		=	m_TempWaveInfoList[i].Cross;
					
					for(int j = i + 1; j < m_TempWaveInfoList.Count; ++j)
					{
						if(m_TempWaveInfoList[i].Fomation == m_TempWaveInfoList[j].Fomation)
						{
							int CenterInfo			=	1;

							if(m_TempWaveInfoList[i].spawnZoneRange < 3)
							{
								CenterInfo	=	-1;
							}
							else if(m_TempWaveInfoList[i].spawnZoneRange == 3)
							{
								CenterInfo	=	0;
							}
							
							int CenterInfo2			=	1;

							if(m_TempWaveInfoList[j].spawnZoneRange < 3)
							{
								CenterInfo2	=	-1;
							}
							else if(m_TempWaveInfoList[j].spawnZoneRange == 3)
							{
								CenterInfo2	=	0;
							}
		
							int CheckResult			=	ObjectManagerScript.ManagerEnemyScript.CheckSameMAttackFomation( m_TempWaveInfoList[i].MAttackProperty2, CenterInfo, m_TempWaveInfoList[j].MAttackProperty2, CenterInfo2	);
							
							if(CheckResult == 1)
							{		
								m_TempWaveInfoList[j].MAttackFomation2		=	MAttackFomation2IndexC;
								m_TempWaveInfoList[j].MAttackFomationCross2		=	m_TempWaveInfoList[i].MAttackFomationCross2;
							}
							else if(CheckResult == 2)
							{
								m_TempWaveInfoList[j].MAttackFomation2		=	MAttackFomation2IndexC;
								m_TempWaveInfoList[j].MAttackFomationCross2		=	m_TempWaveInfoList[j].Cross;
							}
						}
					}					
				}

				// Ranged groups also copy the leader's ranged trigger string to members.
				if(m_TempWaveInfoList[i].RAttackFomation == 0 && m_TempWaveInfoList[i].RAttackProperty >= 0)
				{
					m_TempWaveInfoList[i].RAttackFomation		=	++RAttackFomationIndexC;
					m_TempWaveInfoList[i].RAttackFomationCross 		=	m_TempWaveInfoList[i].Cross;

					for(int j = i + 1; j < m_TempWaveInfoList.Count; ++j)
					{
						if(m_TempWaveInfoList[i].Fomation == m_TempWaveInfoList[j].Fomation)
						{
							int CenterInfo			=	1;

							if(m_TempWaveInfoList[i].spawnZoneRange < 3)
							{
								CenterInfo	=	-1;
							}
							else if(m_TempWaveInfoList[i].spawnZoneRange == 3)
							{
								CenterInfo	=	0;
							}

							int CenterInfo2			=	1;

							if(m_TempWaveInfoList[j].spawnZoneRange < 3)
							{
								CenterInfo2	=	-1;
							}
							else if(m_TempWaveInfoList[j].spawnZoneRange == 3)
							{
								CenterInfo2	=	0;
							}
							
							int CheckResult			=	ObjectManagerScript.ManagerEnemyScript.CheckSameRAttackFomation( m_TempWaveInfoList[i].RAttackProperty, CenterInfo, m_TempWaveInfoList[j].RAttackProperty, CenterInfo2	);
							
							if(CheckResult == 1)
							{		
								m_TempWaveInfoList[j].RAttackFomation		=	RAttackFomationIndexC;
								m_TempWaveInfoList[j].RAttackFomationCross		=	m_TempWaveInfoList[i].RAttackFomationCross;
								m_TempWaveInfoList[j].strRAttackTrigger			=	m_TempWaveInfoList[i].strRAttackTrigger;
							}
							else if(CheckResult == 2)
							{
								m_TempWaveInfoList[j].RAttackFomation		=	RAttackFomationIndexC;
								m_TempWaveInfoList[j].RAttackFomationCross		=	m_TempWaveInfoList[j].Cross;
								m_TempWaveInfoList[j].strRAttackTrigger			=	m_TempWaveInfoList[i].strRAttackTrigger;
							}
						}
					}					
				}
			}
		}
	}
	
	/// <summary>
	/// Turns formation numbers into pooled ZombieFomation objects: the first zombie without a
	/// formation and with a number above 0 starts one, and every later zombie with the same number
	/// joins. Only the first melee formation gets InitMAttackFomation.
	/// </summary>
	protected void ProcessFomation()
	{
		for(int i = 0; i < m_TempZombieSpawnList.Count; ++i)
		{
			if( m_TempZombieSpawnList[i].GetMAttackFomation1() == null && m_TempZombieSpawnList[i].m_MAttackFomationIndex1 > 0 )
			{
				ZombieFomation Formation		=	ObjectManagerScript.GetZombieFomation();
				
				Formation.Init(m_TempZombieSpawnList[i].m_MAttackPropertyIndex1, m_TempZombieSpawnList[i].m_CreateZoneDir);
				Formation.AddZombie(m_TempZombieSpawnList[i]);
				m_TempZombieSpawnList[i].SetMAttackFomation1(Formation);
				
				for(int j = i + 1; j < m_TempZombieSpawnList.Count; j++)
				{
					if(m_TempZombieSpawnList[i].m_MAttackFomationIndex1 == m_TempZombieSpawnList[j].m_MAttackFomationIndex1)
					{
						Formation.AddZombie(m_TempZombieSpawnList[j]);
						m_TempZombieSpawnList[j].SetMAttackFomation1(Formation);
					}
				}
				
				Formation.InitMAttackFomation(true);
			}
			
			if( m_TempZombieSpawnList[i].GetMAttackFomation2() == null && m_TempZombieSpawnList[i].m_MAttackFomationIndex2 > 0  )
			{
				ZombieFomation Formation		=	ObjectManagerScript.GetZombieFomation();
				
				Formation.Init( m_TempZombieSpawnList[i].m_MAttackPropertyIndex2, m_TempZombieSpawnList[i].m_CreateZoneDir );
				Formation.AddZombie(m_TempZombieSpawnList[i]);
				m_TempZombieSpawnList[i].SetMAttackFomation2(Formation);
				
				for(int j = i + 1; j < m_TempZombieSpawnList.Count; j++)
				{
					if(m_TempZombieSpawnList[i].m_MAttackFomationIndex2 == m_TempZombieSpawnList[j].m_MAttackFomationIndex2)
					{
						Formation.AddZombie(m_TempZombieSpawnList[j]);
						m_TempZombieSpawnList[j].SetMAttackFomation2(Formation);
					}
				}
			}
			
			if(m_TempZombieSpawnList[i].GetRAttackFomation() == null  && m_TempZombieSpawnList[i].m_RAttackFomationIndex > 0 )
			{
				ZombieFomation Formation		=	null;
				Formation						=	ObjectManagerScript.GetZombieFomation();
				
				Formation.Init( m_TempZombieSpawnList[i].m_RAttackPropertyIndex, m_TempZombieSpawnList[i].m_CreateZoneDir );
				Formation.AddZombie(m_TempZombieSpawnList[i]);
				m_TempZombieSpawnList[i].SetRAttackFomation(Formation);
				
				for(int j = i + 1; j < m_TempZombieSpawnList.Count; j++)
				{
					if(m_TempZombieSpawnList[i].m_RAttackFomationIndex == m_TempZombieSpawnList[j].m_RAttackFomationIndex)
					{
						Formation.AddZombie(m_TempZombieSpawnList[j]);
						m_TempZombieSpawnList[j].SetRAttackFomation(Formation);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same zone search as FindStage, but from the given whole-number z instead of the cursor.
	/// </summary>
	public GameObject FindStageTargetMapset(int zoneDistance, out int zoneIndex, int SimulatePos)
	{	
		m_TempList.Clear();
		int SimulatePCPos			=	SimulatePos;
		
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if(m_CurrentStageList[i].Stage.transform.position.z + (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) > SimulatePCPos)
			{
				float StartPCenterZ		=	m_CurrentStageList[i].Stage.transform.position.z - (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2);
				
				if(i - 1 >= 0)
				{
					for(int k = 2; k > -1; --k)
					{
						Zone centerZone		=	m_CurrentStageList[i - 1].Stage.GetComponent<Map>().GetCenterSpawnZone(k);

						if(centerZone != null)
						{
							StartPCenterZ	=	centerZone.GetPosition().z;

							break;
						}
					}
				}
				
				
				for(int j = 0; j < 3; ++j)
				{
					Zone centerZone		=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetCenterSpawnZone(j);
					
					if(centerZone != null)
					{			
						if(centerZone.GetPosition().z > SimulatePCPos)
						{
							float AverageValue		=	(centerZone.GetPosition().z + StartPCenterZ) / 2;

							if(AverageValue >= SimulatePCPos)
							{
								m_TempList.Add(centerZone);
								
								if(zoneDistance == m_TempList.Count - 1)
								{
									zoneIndex	= j;
									return m_CurrentStageList[i].Stage;
								}
							}
							else
							{
								StartPCenterZ = centerZone.GetPosition().z;
							}
						}
						else
						{
							StartPCenterZ = centerZone.GetPosition().z;
						}
					}
				}
			}
		}
		
		zoneIndex	= 0;
		return null;
	}
	
	/// <summary>
	/// Returns the piece holding the zoneDistance-th centre spawn zone ahead of the cursor,
	/// counting from 0, and that zone's index 0–2 within its piece; null and 0 when the track is
	/// too short. A zone counts when the midpoint between it and the previous zone (the last zone
	/// of the previous piece, or this piece's rear edge) is at or past the cursor. Example: cursor
	/// 100, previous zone 90, zone at 105: midpoint 97.5 &lt; 100, so it is skipped and becomes the
	/// previous zone.
	/// </summary>
	public GameObject FindStage(int zoneDistance, out int zoneIndex)
	{	
		m_TempList.Clear();
		// Rounds to tenths and then integer-divides, leaving a whole number: 57.86 → 579 / 10 =
		// 57.
		int SimulatePCPos			=	(int)Mathf.Round(m_PCSimulateZ * 10) / 10;
		
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if(m_CurrentStageList[i].Stage.transform.position.z + (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) > SimulatePCPos)
			{
				float StartPCenterZ		=	m_CurrentStageList[i].Stage.transform.position.z - (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2);
				
				if(i - 1 >= 0)
				{
					for(int k = 2; k > -1; --k)
					{
						Zone centerZone		=	m_CurrentStageList[i - 1].Stage.GetComponent<Map>().GetCenterSpawnZone(k);

						if(centerZone != null)
						{
							StartPCenterZ	=	centerZone.GetPosition().z;

							break;
						}
					}
				}
				
				
				for(int j = 0; j < 3; ++j)
				{
					Zone centerZone		=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetCenterSpawnZone(j);
					
					if(centerZone != null)
					{			
						if(centerZone.GetPosition().z > SimulatePCPos)
						{
							float AverageValue		=	(centerZone.GetPosition().z + StartPCenterZ) / 2;

							if(AverageValue >= SimulatePCPos)
							{
								m_TempList.Add(centerZone);
								
								if(zoneDistance == m_TempList.Count - 1)
								{
									zoneIndex	= j;
									return m_CurrentStageList[i].Stage;
								}
							}
							else
							{
								StartPCenterZ = centerZone.GetPosition().z;
							}
						}
						else
						{
							StartPCenterZ = centerZone.GetPosition().z;
						}
					}
				}
			}
		}
		
		zoneIndex	= 0;
		return null;
	}
	
	/// <summary>
	/// Same search as FindStage, with the cursor cut to a whole number through hundredths.
	/// </summary>
	public GameObject FindStage_Object(int zoneDistance, out int zoneIndex)
	{
		int		TempZoneDistance	=	zoneDistance;
		int 	SimulatePCPos		=	(int)Mathf.Round(m_PCSimulateZ * 100) / 100;	
	
		m_TempList.Clear();
		
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if(m_CurrentStageList[i].Stage.transform.position.z + (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) > SimulatePCPos)
			{
				float StartPCenterZ		=	m_CurrentStageList[i].Stage.transform.position.z - (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2);

				if(i - 1 >= 0)
				{
					for(int k = 2; k > -1; --k)
					{
						Zone centerZone		=	m_CurrentStageList[i - 1].Stage.GetComponent<Map>().GetCenterSpawnZone(k);

						if(centerZone != null)
						{
							StartPCenterZ	=	centerZone.GetPosition().z;

							break;
						}
					}
				}
				
				for(int j = 0; j < 3; ++j)
				{
					Zone centerZone		=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetCenterSpawnZone(j);
					
					if(centerZone != null)
					{				
						if(centerZone.GetPosition().z > SimulatePCPos)
						{
							float AverageValue		=	(centerZone.GetPosition().z + StartPCenterZ) / 2;

							if(AverageValue >= SimulatePCPos)
							{
								m_TempList.Add(centerZone);
								
								if(TempZoneDistance == m_TempList.Count - 1)
								{
									zoneIndex	= j;
									return m_CurrentStageList[i].Stage;
								}
							}
							else
							{
								StartPCenterZ = centerZone.GetPosition().z;
							}
						}		
						else
						{
							StartPCenterZ = centerZone.GetPosition().z;
						}
					}
				}
			}
		}
		
		zoneIndex			=	0;
		return null;
	}
	
	/// <summary>
	/// Finds the centre zone the same way from z and asks that piece for the escape zone at that
	/// distance, index and direction; null when none.
	/// </summary>
	public Zone FindEscapeZone(int zoneDistance, float Z, int Dir)
	{	
		m_TempList.Clear();
	
		int SimulatePCPos				=	(int)Mathf.Round(Z * 100) / 100;	
		
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if(m_CurrentStageList[i].Stage.transform.position.z + (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) > SimulatePCPos)
			{
				float StartPCenterZ			=	m_CurrentStageList[i].Stage.transform.position.z - (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2);
				
				if(i - 1 >= 0)
				{
					for(int k = 2; k > -1; --k)
					{
						Zone centerZone		=	m_CurrentStageList[i - 1].Stage.GetComponent<Map>().GetCenterSpawnZone(k);

						if(centerZone != null)
						{
							StartPCenterZ	=	centerZone.GetPosition().z;

							break;	
						}
					}
				}

				for(int j = 0; j < 3; ++j)
				{
					Zone centerZone			=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetCenterSpawnZone(j);
					
					if(centerZone != null)
					{			
						if(centerZone.GetPosition().z > SimulatePCPos)
						{
							float AverageValue		=	(centerZone.GetPosition().z + StartPCenterZ) / 2;
							
							if(AverageValue >= SimulatePCPos)
							{
								m_TempList.Add(centerZone);
								
								if(zoneDistance == m_TempList.Count - 1)
								{
									return m_CurrentStageList[i].Stage.GetComponent<Map>().GetEscapeZone(zoneDistance, j, Dir);
								}
							}
							else
							{
								StartPCenterZ = centerZone.GetPosition().z;
							}
						}
						else
						{
							StartPCenterZ = centerZone.GetPosition().z;
						}
					}
				}
			}
		
		}

		return null;
	}
	
	/// <summary>
	/// The escape code packs the zone distance in the hundreds and the direction in the tens digit,
	/// for example 215 → distance 2, direction 1.
	/// </summary>
	public Zone FindEscapeZone(Zombie zombie, int EscapeZone, float PCZ)
	{
		int zoneDistance			=	 EscapeZone / 100;
		int zoneDir					=	(EscapeZone / 10) % 10;
		int Dir						=	zoneDir;

		m_TempList.Clear();
	
		int SimulatePCPos				=	(int)Mathf.Round(PCZ * 100) / 100;	
		
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if(m_CurrentStageList[i].Stage.transform.position.z + (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) > SimulatePCPos)
			{
				float StartPCenterZ			=	m_CurrentStageList[i].Stage.transform.position.z - (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2);
				
				if(i - 1 >= 0)
				{
					for(int k = 2; k > -1; --k)
					{
						Zone centerZone		=	m_CurrentStageList[i - 1].Stage.GetComponent<Map>().GetCenterSpawnZone(k);

						if(centerZone != null)
						{
							StartPCenterZ	=	centerZone.GetPosition().z;

							break;	
						}
					}
				}

				for(int j = 0; j < 3; ++j)
				{
					Zone centerZone			=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetCenterSpawnZone(j);
					
					if(centerZone != null)
					{			
						if(centerZone.GetPosition().z > SimulatePCPos)
						{
							float AverageValue		=	(centerZone.GetPosition().z + StartPCenterZ) / 2;
							
							if(AverageValue >= SimulatePCPos)
							{
								m_TempList.Add(centerZone);
								
								if(zoneDistance == m_TempList.Count - 1)
								{
									return m_CurrentStageList[i].Stage.GetComponent<Map>().GetEscapeZone(zoneDistance, j, Dir);
								}
							}
							else
							{
								StartPCenterZ = centerZone.GetPosition().z;
							}
						}
						else
						{
							StartPCenterZ = centerZone.GetPosition().z;
						}
					}
				}
			}
		
		}

		return null;
	}	
	
	/// <summary>
	/// Returns the live piece just before the given one, or null when it is first or not live.
	/// </summary>
	public GameObject FindPrevStage(GameObject Stage)
	{
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if( m_CurrentStageList[i].Stage == Stage )
			{
				if(i > 0)
				{
					return m_CurrentStageList[i - 1].Stage;
				}
				else if(i == 0)
				{
					return null;
				}
			}
		}
		
		return null;
	}
	
	public int GetStageIndex(GameObject obj)
	{
		List<GameObject>	newStageList	=	new List<GameObject>();

		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if( obj == m_CurrentStageList[ i ].Stage )
			{
				return i;
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// Speed of the piece under the player times m_speed; 0 before the stage starts or with no
	/// current piece.
	/// </summary>
	public float GetCurrentPCSpeed()
	{	
		if(m_Start && m_CurrentStage)
		{
			return m_CurrentStage.GetComponent<Map>().GetSpeed() * m_speed;
		}
		else
		{
			return 0;
		}
	}
	
	public virtual Map.ECurveType GetCurrentCurveType()
	{
		if(m_CurrentStage)
		{
			return m_CurrentStage.GetComponent<Map>().GetCurveType();
		}
		else
		{
			return Map.ECurveType.None;
		}
	}
	
	public virtual Map.ESlopeType GetCurrentSlopeType()
	{
		if(m_CurrentStage)
		{
			return m_CurrentStage.GetComponent<Map>().GetSlopeType();
		}
		else
		{
			return Map.ESlopeType.None;
		}
	}
	
	public virtual int GetCurrentCameraType()
	{
		if(m_CurrentStage)
		{
			return m_CurrentStage.GetComponent<Map>().GetCameraType();
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Called per zombie death; both enemy counters go down together.
	/// </summary>
	public void ZombieDie()
	{
		m_TotalEnemyCount--;
		m_TotalCreateEnemyCount--;
	}
	
	public void AddCreateZombieCount()
	{
		m_TotalCreateEnemyCount++;
	}
	
	bool EndDefenceMode()
	{
		if(m_TotalEnemyCount <= 0)
		{
			return true;
		}
		
		return false;
	}
	
	public Map.MAPType GetCurrentMapType()
	{
		if(m_CurrentStage == null)
		{
			return Map.MAPType.MapType_Run;
		}
		
		return m_CurrentStage.GetComponent<Map>().GetMapType();
	}
	
	public void DesrotyStageObject(GameObject obj)
	{
		m_StageObjectList.Remove(obj);
	}
	
	/// <summary>
	/// Active stage objects other than checkObject within Distance of it.
	/// </summary>
	public List<GameObject> GetStageObjectList(float Distance, GameObject checkObject)
	{
		List<GameObject> rtnList			=	new List<GameObject>();
		
		foreach(GameObject obj in m_StageObjectList)
		{
			if(!obj.activeSelf)
				continue;
				
			if(obj == checkObject)
				continue;
		
			if((obj.transform.position - checkObject.transform.position).magnitude < Distance)
			{
				rtnList.Add(obj);
			}
		}
		
		return rtnList;
	}
	
	/// <summary>
	/// Treats an escape zone as outside the lane when its x lies outside the ±3.5 move-zone limits.
	/// </summary>
	public bool CheckPassEnterZone(Zone escapeZone)
	{
		if(escapeZone.GetPosition().x > 3.5f || escapeZone.GetPosition().x < -3.5f)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Records a kill against the (map set, wave) tally and returns true only for its first kill.
	/// When every counted zombie is killed, the kill scores summed times the configured all-clear
	/// bonus are rounded half away from zero (250 × 0.2 = 50) and added, then the tally is removed.
	/// Kills and destroys count apart, so a wave with some destroyed zombies never reaches an all
	/// kill.
	/// </summary>
	public bool ZombieKilledByPlayer(int _mapSetIndex, int _waveNum, int KillScore, bool IsAttackSurvivorZombie, bool Bomb, bool IsFlyZombie)
	{
		bool IsFirstKilling					=	false;
		
		for(int i = 0; i < m_ZombleAllKillTable.Count; ++i)
		{
			if( m_ZombleAllKillTable[i].WaveNum == _waveNum && m_ZombleAllKillTable[i].MapSetIndex == _mapSetIndex )
			{
				if(m_ZombleAllKillTable[i].KillingZombieSize == 0)
				{
					IsFirstKilling		=	true;
				}
				
				m_ZombleAllKillTable[i].KillingZombieSize++;
				m_ZombleAllKillTable[i].KillScore += KillScore;
	
				if(m_ZombleAllKillTable[i].TotalZombieSize == m_ZombleAllKillTable[i].KillingZombieSize)
				{
					float ConfigScore							=	GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_AllClearBonus;
					
					// In PVP and Infinity a full wave kill also adds the PVP bonus to the nitro
					// gauge and fires a random one of two feedback sounds.
					if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP ||
						DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY )
					{
						ObjectManagerScript.PlayerScript.AddNitroGage( ObjectManagerScript.PlayerScript.m_PVP_AllClearBonus );
						ObjectManagerScript.PlayerScript.StartInstantNitro();
						int AllKillSound						=	UnityEngine.Random.Range(0,2);
						
						if(AllKillSound == 0)
						{
							ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.Se_PVP_feedback_01 );
						}
						else
						{
							ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.Se_PVP_feedback_02 );
						}
					}
					
					
					int GetScore								=	(int)(Math.Round( (m_ZombleAllKillTable[i].KillScore * ConfigScore), 0, MidpointRounding.AwayFromZero ));
					
					ObjectManagerScript.ScoreManagerScript.Add_AllKillScore(GetScore);
					
					if(ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false)
					{
						/** 특정 조건에만 분노게이지 상승. */
						if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL &&
							ObjectManagerScript.PlayerScript.CheckBerserkerUnbeatable() == false )
						{
							ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerMaxGage( ObjectManagerScript.PlayerScript.m_BerserkerMaxGage_Survival );
							ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.AddBerserkerGage(1);
						}
					}
					
					bool IsBerserkerFullGage					=	ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage();
		
					if(!IsAttackSurvivorZombie && 
						!IsBerserkerFullGage &&
						!ObjectManagerScript.PlayerScript.IsJumpState( ) &&
						!ObjectManagerScript.PlayerScript.m_BerserkerStartActMode)
					{
						if(IsBerserkerFullGage)
						{
							ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetAllKill(GetScore, ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage());
						}
						else
						{
							if(	Bomb == false && IsFlyZombie == false)
							{
								ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetAllKill(GetScore, ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage());
							}
						}
						
					}
						
					UI_DestroyCount							=	3.0f;
				
					m_ZombleAllKillTable.RemoveAt(i);
				}
				
				return IsFirstKilling;
	
			}
		}
		
		return IsFirstKilling;
	}
	
	/// <summary>
	/// Counts a zombie that left without being killed; the tally is removed once all counted
	/// zombies are gone this way.
	/// </summary>
	public void ZombieDestroyed(int _mapSetIndex, int _waveNum)
	{
		for(int i = 0; i < m_ZombleAllKillTable.Count; ++i)
		{
			if(m_ZombleAllKillTable[i].WaveNum == _waveNum && m_ZombleAllKillTable[i].MapSetIndex == _mapSetIndex)
			{	
				m_ZombleAllKillTable[i].DestroyedZombieSize++;
				
				if(m_ZombleAllKillTable[i].TotalZombieSize == m_ZombleAllKillTable[i].DestroyedZombieSize)
				{
					m_ZombleAllKillTable.RemoveAt(i);
				}
				
				return;
			}
		}
	}
	
	/// <summary>
	/// Saves the current camera and fog colours for the later return, then turns every piece black
	/// with street lights off.
	/// </summary>
	public void ChangeBerserkerColor_BerserkerStage()
	{
		m_BerserkerStartColor						=	ObjectManagerScript.CameraMain.backgroundColor;
		m_BerserkerStartFogColor					=	RenderSettings.fogColor;
		
		for(int i = 0; i < m_CurrentStageList.Count; i++)
		{
			m_CurrentStageList[i].Stage.GetComponent<MapChangeEffect>().SetBlack();
			m_CurrentStageList[i].Stage.GetComponent<Map>().OffStreetLight();
		}
		
		for(int i = 0; i < m_BufferStageList.Count; i++)
		{
			m_BufferStageList[i].GetComponent<MapChangeEffect>().SetBlack();
			m_BufferStageList[i].GetComponent<Map>().OffStreetLight();
		}
		
		ObjectManagerScript.CameraMain.backgroundColor				=	Color.black;
		RenderSettings.fogColor										=	Color.black;
	}
	
	/// <summary>
	/// Switches the time config to the berserker type and fades from black to its colours over 2.1
	/// s.
	/// </summary>
	public void ChangeBerserkerColor_BerserkerStage2()
	{
		for(int i = 0; i < m_CurrentStageList.Count; i++)
		{
			m_CurrentStageList[i].Stage.GetComponent<MapChangeEffect>().SetBlack();
		}
		
		for(int i = 0; i < m_BufferStageList.Count; i++)
		{
			m_BufferStageList[i].GetComponent<MapChangeEffect>().SetBlack();
		}
		
		ObjectManagerScript.CameraMain.backgroundColor						=	Color.black;
		RenderSettings.fogColor												=	Color.black;
				
		ObjectManagerScript.MapTimeConfigScript.SetTimeType( ETimeType.eBerserker );
				
		ChangeStageColor(ObjectManagerScript.MapTimeConfigScript.GetCameraColor(), ObjectManagerScript.MapTimeConfigScript.GetFogColor(), 2.1f);
	}
	
	/// <summary>
	/// Returns to the time type of the level and fades back to the colours saved when berserker
	/// colouring began, over 4 s.
	/// </summary>
	public void ChangeBerserkerColor_BerserkerStageToOrigin()
	{
		for(int i = 0; i < m_CurrentStageList.Count; i++)
		{
			m_CurrentStageList[i].Stage.GetComponent<MapChangeEffect>().SetBlack();
		}
		
		for(int i = 0; i < m_BufferStageList.Count; i++)
		{
			m_BufferStageList[i].GetComponent<MapChangeEffect>().SetBlack();
		}
		
		ObjectManagerScript.CameraMain.backgroundColor						=	Color.black;
		RenderSettings.fogColor												=	Color.black;

		ObjectManagerScript.MapTimeConfigScript.SetTimeType( m_BerserkerStartTimeType );

		ChangeStageColor(m_BerserkerStartColor, m_BerserkerStartFogColor, 4f);
	}
	
	public void ChangeBerserkerColor()
	{
		m_BerserkerStartColor						=	ObjectManagerScript.CameraMain.backgroundColor;
		m_BerserkerStartFogColor					=	RenderSettings.fogColor;
		
		ChangeStageColor(Color.black, Color.black, 0.4f);
	}
		
	/// <summary>
	/// Starts a fade of camera background, fog and piece tint from the current colours to the given
	/// ones. A running fade is stopped first, so the newest call wins; defence mode ignores fades.
	/// </summary>
	public void ChangeStageColor(Color BackGroundColor, Color FogColor, float ChangingTime)
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			return;
		}
		
		StopCoroutine("ChangeStageColor_Cont");
		
		m_ChangeColorCurrentTime		=	0;
		m_ChangeColorTime				=	ChangingTime;
		
		m_CurrentCameraColor			=	ObjectManagerScript.CameraMain.backgroundColor;
		m_NextCameraColor				=	BackGroundColor;
		
		m_CurrentFogColor				=	RenderSettings.fogColor;
		m_NextFogColor					=	FogColor;
		
		ObjectManagerScript.MapTimeConfigScript.SetSkyBoxColor( BackGroundColor, ChangingTime );
		
		StartCoroutine("ChangeStageColor_Cont");
	}
	
	/// <summary>
	/// Each frame sets the colours to Lerp(start, target, elapsed / total), for example 0.25 after
	/// 0.5 s of a 2 s fade. Pieces fade from the starting camera colour toward black, or toward the
	/// default city grey for any other target. At the end exact colours are set and street lights
	/// are reapplied; a total of 0 or less jumps straight to the end.
	/// </summary>
	private IEnumerator ChangeStageColor_Cont()
	{
		while(true)
		{
			m_ChangeColorCurrentTime		+=	Time.deltaTime;
			
			if( m_ChangeColorCurrentTime < m_ChangeColorTime )
			{
				ObjectManagerScript.CameraMain.backgroundColor	=	Color.Lerp(m_CurrentCameraColor, m_NextCameraColor, m_ChangeColorCurrentTime / m_ChangeColorTime);
				RenderSettings.fogColor							=	Color.Lerp(m_CurrentFogColor, m_NextFogColor, m_ChangeColorCurrentTime / m_ChangeColorTime);
				
				Color NextColor									=	Color.black;
				
				if(m_NextCameraColor == Color.black)
				{
					NextColor									=	Color.black;
				}
				else
				{
					NextColor									=	ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City;
				}
				
				for(int i = 0; i < m_CurrentStageList.Count; i++)
				{
					m_CurrentStageList[i].Stage.GetComponent<MapChangeEffect>().ChangeColor(Color.Lerp(m_CurrentCameraColor, NextColor, m_ChangeColorCurrentTime / m_ChangeColorTime));
				}

				for(int i = 0; i < m_BufferStageList.Count; i++)
				{
					m_BufferStageList[i].GetComponent<MapChangeEffect>().ChangeColor(Color.Lerp(m_CurrentCameraColor, NextColor, m_ChangeColorCurrentTime / m_ChangeColorTime));
				}
				
				yield return null;
			}
			else
			{
				ObjectManagerScript.CameraMain.backgroundColor	=	m_NextCameraColor;
				RenderSettings.fogColor							=	m_NextFogColor;
				
				Color NextColor									=	Color.black;
				
				if(m_NextCameraColor == Color.black)
				{
					NextColor									=	Color.black;
				}
				else
				{
					NextColor									=	ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City;
				}
				
				for(int i = 0; i < m_CurrentStageList.Count; i++)
				{
					m_CurrentStageList[i].Stage.GetComponent<MapChangeEffect>().ChangeColor(NextColor);
					m_CurrentStageList[i].Stage.GetComponent<Map>().SetStreetLight();
				}

				for(int i = 0; i < m_BufferStageList.Count; i++)
				{
					m_BufferStageList[i].GetComponent<MapChangeEffect>().ChangeColor(NextColor);
					m_BufferStageList[i].GetComponent<Map>().SetStreetLight();
				}
				
				break;
			}
		}
		
		ObjectManagerScript.CameraMain.backgroundColor	=	m_NextCameraColor;
		RenderSettings.fogColor							=	m_NextFogColor;
	}
		
	private void ChangeColor()
	{

	}
	
	public List<CurrentStageInfo> GetCurrentStageList()
	{
		return m_CurrentStageList;
	}
	
	/// <summary>
	/// Predicts the z where the player meets the given zombie, moving piece by piece from the piece
	/// under the player at each piece's speed. Threat-type zombies close the gap at zombie + player
	/// speed; others first close at threat speed + player speed for the threat time, then at zombie
	/// speed + player speed. If contact would come after the player leaves a piece, the gap is
	/// recomputed at that piece's end and the next piece is tried. Returns 0 when no contact is
	/// found.
	/// </summary>
	public float GetContactZPoint(Zombie zombie)
	{
		float speed			=	zombie.GetSpeed();
		float threatSpeed	=	zombie.GetZombieType().m_SpeedThreat;
		float threatTime	=	zombie.GetZombieType().m_MAttack_Enter_Threat_Time;		
		float zombieZ		=	zombie.GetPosition().z;
		float pcZ			=	ObjectManagerScript.Player.transform.position.z;
		float deltaZ		=	zombieZ	- pcZ;

		bool IsConstAttack	=	false;
		
		if(zombie.GetActionZombie().GetActionZombieType( ) == ActionZombie.EZombieActionType.eActionType_Zombie_Threat)
		{
			IsConstAttack	=	true;
		}
	
		if(m_CurrentStageList != null)
		{
			for(int i = 0; i < m_CurrentStageList.Count; ++i)
			{
				if(m_CurrentStageList[i].Stage == m_CurrentStage)
				{
					bool IsNext					=	false;

					float		prevSpeed		=	0;

					float		prevZ			=	0;

					float		t1				=	0;
					float		checkZ			=	0;
	
					for(int j = i; j < m_CurrentStageList.Count; ++j)
					{								
						float pcEndZ				=	m_CurrentStageList[j].Stage.transform.position.z + +(m_CurrentStageList[j].Stage.GetComponent<Map>().m_Length / 2);
	
						if(IsNext)
						{
							float currentPcSpeed	=	m_CurrentStageList[j].Stage.GetComponent<Map>().GetSpeed();
							float currentpcDeltaZ	=	pcEndZ - pcZ;
							float t3				=	currentpcDeltaZ	/ currentPcSpeed;
							
							if(IsConstAttack)
							{
								// Example: gap 60, zombie speed 5, piece speed 10 → 4 s, contact
								// 40 ahead, unless the piece ends sooner.
								float t4			=	deltaZ / (speed + currentPcSpeed);
							
								checkZ				=	pcZ + (currentPcSpeed * t4);
								t1					=	t4;
							}
							else
							{
								float t2			=	((deltaZ - (speed * prevZ)) + ( speed * threatTime ) - ( threatSpeed * threatTime ) ) / ( currentPcSpeed + speed );
								
								checkZ				=	pcZ	+	(currentPcSpeed * t2);
								t1					=	t2;
							}
						
							if(t1 > t3)
							{
								IsNext				=	true;
								prevSpeed			=	currentPcSpeed;
								prevZ				=	t3;
								
								pcZ					=	pcEndZ;
								
								if(IsConstAttack)
								{
									zombieZ			-=	(speed * t3);
									deltaZ			=	zombieZ - pcZ;
								}
								else
								{
									deltaZ			=	zombieZ - pcZ;
								}
							}
							else
							{
								return checkZ;
							}	
						}
						else
						{
							float t5				=	m_CurrentStageList[j].Stage.GetComponent<Map>().GetSpeed();
							float t6				=	(pcEndZ - pcZ)	/ t5;
							
							if(IsConstAttack)
							{
								float t7				=	deltaZ / ( speed + t5 );
							
								checkZ					=	pcZ + ((t5) * t7);
								t1						=	t7;
							}
							else
							{
								float t7				=	threatTime;
							
								float t8				=	(deltaZ - (t7 * (threatSpeed + t5))) / (t5 + speed);
								
								checkZ					=	pcZ	+ (t5 * t7)	+ ((t5) * t8);
								t1						=	t7 + t8;
							}
							
							if(t1 > t6)
							{
								IsNext				=	true;
								prevSpeed			=	t5;
								prevZ				=	t6;
								
								pcZ					=	pcEndZ;
								
								if(IsConstAttack)
								{
									zombieZ			-=	(speed * t6);					//Attack 상태에서  End Position 까지 이동한 만큼 Zombie 의 Z 값을 뺀다.
									deltaZ			=	zombieZ - pcZ;
								}
								else
								{
									deltaZ			=	zombieZ - pcZ;
								}
							}
							else
							{
								return checkZ;
							}
						}
					}
				}
			}
		}
	
		return 0;
	}
	
	public float GetContactZPoint2()
	{
		float speed			=	5;
		float threatSpeed	=	7;
		float threatTime	=	0.5f;		
		float zombieZ		=	80;
		float pcZ			=	5;
		float deltaZ		=	zombieZ	- pcZ;

		bool IsConstAttack	=	false;
		
		int[] pcSpeeds			=	{ 10,  15,  10,  30,  20};
		int[] pcZs				=	{ 21,  63, 105, 147, 191};

		bool IsNext				=	false;

		float		prevSpeed		=	0;

		float		prevZ			=	0;

		float		t1				=	0;
		float		checkZ			=	0;
		
		for(int i = 0; i < 5; ++i)
		{									
			float pcEndZ			=	pcZs[i] + 21;

			if(IsNext)
			{
				float currentPcSpeed	=	pcSpeeds[i];
				float currentpcDeltaZ	=	pcEndZ - pcZ;
				float t3				=	currentpcDeltaZ	/ currentPcSpeed;
				
				if(IsConstAttack)
				{
					float t4			=	deltaZ / (speed + currentPcSpeed);
				
					checkZ				=	pcZ + (currentPcSpeed * t4);
					t1					=	t4;
				}
				else
				{
					float t2			=	((deltaZ - (speed * prevZ)) + ( speed * threatTime ) - ( threatSpeed * threatTime ) ) / ( currentPcSpeed + speed );
					
					checkZ				=	pcZ	+	(currentPcSpeed * t2);
					t1					=	t2;
				}
			
				if(t1 > t3)
				{
					IsNext				=	true;
					prevSpeed			=	currentPcSpeed;
					prevZ				=	t3;
					
					pcZ					=	pcEndZ;
					
					if(IsConstAttack)
					{
						zombieZ			-=	(speed * t3);
						deltaZ			=	zombieZ - pcZ;
					}
					else
					{
						deltaZ			=	zombieZ - pcZ;
					}
				}
				else
				{
					return checkZ;
				}	
			}
			else
			{
				float t5				=	pcSpeeds[i];
				float t6				=	(pcEndZ - pcZ)	/ t5;
				
				if(IsConstAttack)
				{
					float t7				=	deltaZ / ( speed + t5 );
				
					checkZ					=	pcZ + ((t5) * t7);
					t1						=	t7;
				}
				else
				{
					float t7				=	threatTime;
				
					float t8				=	(deltaZ - (t7 * (threatSpeed + t5))) / (t5 + speed);
					
					checkZ					=	pcZ	+ (t5 * t7)	+ ((t5) * t8);
					t1						=	t7 + t8;
				}
				
				if(t1 > t6)
				{
					IsNext				=	true;
					prevSpeed			=	t5;
					prevZ				=	t6;
					
					pcZ					=	pcEndZ;
					
					if(IsConstAttack)
					{
						zombieZ			-=	(speed * t6);					//Attack 상태에서  End Position 까지 이동한 만큼 Zombie 의 Z 값을 뺀다.
						deltaZ			=	zombieZ - pcZ;
					}
					else
					{
						deltaZ			=	zombieZ - pcZ;
					}
				}
				else
				{
					return checkZ;
				}
			}
		}
		
		return 0;
	}
	
	public int GetCurrentLevel()
	{
		return m_CurrentLevel;
	}
	
	/// <summary>
	/// Counts one failed rescue in the current level.
	/// </summary>
	public void AddRescueFailZombie()
	{
		++m_RescueFailZombieSize;
	}

	public int GetCurrentRescueFailZombie()
	{
		return			m_CurrentRescueFailZombieSize;
	}
	
	public void RemoveCurrentRescueFailZombie()
	{
		--m_CurrentRescueFailZombieSize;
	}
	
	/// <summary>
	/// Stops wave firing and the whole Update until ResumeStageRun.
	/// </summary>
	public void PauseStageRun()
	{
		m_IsPauseWaveRun	=	true;
	}
	
	/// <summary>
	/// Turns the skipped distance into play time at the speed of the live piece under the player
	/// times m_speed (30 units at speed 10 → 3 s) and moves the move zones forward by the same
	/// distance.
	/// </summary>
	public void ResumeStageRun(float DeltaDist)
	{
		List<CurrentStageInfo> currentStageList					=	ObjectManagerScript.StageManagerScript.GetCurrentStageList();
		float										MapSpeed	=	0;
		
		if(currentStageList != null)
		{
			Vector3	stagePos = ObjectManagerScript.PlayerScript.GetPosition();
			float speedPosition = stagePos.z;

			for(int i = 0; i < currentStageList.Count; ++i)
			{
				float ZScale					=	currentStageList[i].Stage.GetComponent<Map>().m_Length * 0.5f;
				float CurrentZ					=	currentStageList[i].Stage.transform.position.z;
				
				if( speedPosition >= CurrentZ - ZScale && speedPosition <= CurrentZ + ZScale )
				{
					MapSpeed					=	m_CurrentStageList[i].Stage.GetComponent<Map>().GetSpeed()		* m_speed;
					break;
				}
			}
		}
		
		float MapRunTime						=	DeltaDist / MapSpeed;
		
		m_elapasedTime							+=	MapRunTime;
		m_IsPauseWaveRun						=	false;
		
		if(m_MoveZoneList)
		{
			Vector3 MovePos						=	Vector3.zero;
			MovePos.z							=	DeltaDist;
			m_MoveZoneList.MoveMoveZone( MovePos );
		}
	}

	public bool GetIsPauseWaveRun()
	{
		return m_IsPauseWaveRun;
	}

	/// <summary>
	/// Applies the time type's street lights to all pieces; the berserker instance keeps them off.
	/// </summary>
	public void SetStreetLight(ETimeType Type)
	{
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			if(m_IsBerserkerStageManager == true)
			{
				m_CurrentStageList[i].Stage.GetComponent<Map>().OffStreetLight();
			}
			else
			{
				m_CurrentStageList[i].Stage.GetComponent<Map>().SetStreetLight(Type);
			}
		}

		for(int i = 0; i < m_BufferStageList.Count; ++i)
		{
			if(m_IsBerserkerStageManager == true)
			{
				m_BufferStageList[i].GetComponent<Map>().OffStreetLight();
			}
			else
			{
				m_BufferStageList[i].GetComponent<Map>().SetStreetLight(Type);
			}
		}
	}

	/// <summary>
	/// Applies the first run level's berserker jump settings to camera, player and zombies, saving
	/// the field of view for FinishBerserkerMode.
	/// </summary>
	public void StartBerserkerJump()
	{
		GameObject PlayerCamera								=	ObjectManagerScript.Player.transform.FindChild("CameraAxis").gameObject;
		
		LevelInfo.JumpModeSetting	Value					=	m_LevelRunList[0].GetComponent<LevelInfo>().m_BerserkerJumpModeSetting;
		
		m_PrevFOV											=	ObjectManagerScript.CameraMain.camera.fieldOfView;
		
		ObjectManagerScript.CameraMain.camera.fieldOfView	=	Value.m_JumpModeCameraFOV;
		
		if(PlayerCamera)
		{
	   		 PlayerCamera.GetComponent<MainCameraRotate>().StartJump(	Value.m_Camera_CharacterFix, Value.m_Camera_LeftDelta, Value.m_Camera_RightDelta  );
		}
		
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump( Value.m_CameraSetting );

		ObjectManagerScript.PlayerScript.SetJumpMoveSpeedRatio( Value.m_JumpMoveSpeedRatio );

		ObjectManagerScript.PlayerScript.SetUnlimitedMagazine( Value.m_Jump_UnlimitedAmmo );

		ObjectManagerScript.PlayerScript.SetPowerUpRatio_Jump( Value.m_Jump_PowerupRatio );

		ObjectManagerScript.PlayerScript.SetZombieSpeedRatio( Value.m_Jump_ZombieSpdRatio );
		
		ObjectManagerScript.PlayerScript.JumpStart_Berserker( Value.m_Jump_TakeoffDist, Value.m_Jump_LandingDist, Value.m_Jump_MaxHeight, Value.m_Jump_MaxDistance, Value.m_Jump_BulletTime, Value.m_Jump_ZombieStop, Value.m_Height, Value.m_Length, false );
	}
	
	public void StartBerserkerMode2()
	{
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			m_CurrentStageList[i].Stage.SetActive(false);
		}
	}
	
	/// <summary>
	/// Stops both trains and hides every stage object. Objects within 27 units of the player,
	/// except jump zones, are destroyed through their StageObject.
	/// </summary>
	public void StartBerserkerMode()
	{
		EndMoveTrain( true );
		EndMoveTrain( false );
		
		List<GameObject> BufferList				=	new List<GameObject>();
		
		foreach(GameObject obj in m_StageObjectList)
		{
			if( obj.active )
			{
				obj.SetActive(false);
			}
            
			if( (obj.transform.position - ObjectManagerScript.Player.transform.position).magnitude < 27 )
			{
				bool DoCheck							=	true;
				
				if( obj.GetComponent<JumpZone>() )
				{
					DoCheck								=	false;
				}
				
                if(DoCheck == true)
				{
					BufferList.Add(obj);
				}
			}
		}

		for(int i = 0; i < BufferList.Count; i++)
		{
			if(BufferList[i].GetComponent<StageObject>())
			{
				BufferList[i].GetComponent<StageObject>().DestroyAndRemoveFromStage();
			}
		}
	}
	
	/// <summary>
	/// The normal instance comes back from berserker mode with black colours and its pieces and
	/// objects shown again. The berserker instance hides everything and stops its Simulate,
	/// re-enabling the guard so a later run can simulate. Both restore the saved field of view.
	/// </summary>
	public void FinishBerserkerMode()
	{
		if(m_IsBerserkerStageManager == false)
		{
			ObjectManagerScript.CameraMain.backgroundColor	=	Color.black;
			RenderSettings.fogColor							=	Color.black;
			
			for(int i = 0; i < m_CurrentStageList.Count; ++i)
			{
				m_CurrentStageList[i].Stage.SetActive(true);
			}
	
			foreach(GameObject obj in m_StageObjectList)
			{
				obj.SetActive(true);
			}
		}
		else
		{
			for(int i = 0; i < m_CurrentStageList.Count; ++i)
			{
				m_CurrentStageList[i].Stage.SetActive(false);
			}
	
			foreach(GameObject obj in m_StageObjectList)
			{
				obj.SetActive(false);
			}
		
			if(m_BufferStageList != null)
			{
				for(int i = 0; i < m_BufferStageList.Count; ++i)
				{
					m_BufferStageList[i].SetActive(false);
				}
			}
			StopCoroutine("Simulate");
			m_IsSimulateCoroutineEnabled	=	true;
		}

		ObjectManagerScript.CameraMain.camera.fieldOfView		=	m_PrevFOV;
	}

	/// <summary>
	/// Turns the normal one-based level into the berserker start index: decrement, then subtract
	/// one more, capped at list length - 1. Example: 5 → 3; with 10 levels, 15 → 9.
	/// </summary>
	public void SetBerserkerStartLevel(int NormalMapLevel)
	{
		--NormalMapLevel;
		
		int	SelectedMapSetIndex				=	m_LevelList.Length;
		
		if(SelectedMapSetIndex < NormalMapLevel)
		{
			m_StartLevel					=	SelectedMapSetIndex - 1;
		}
		else
		{
			m_StartLevel					=	NormalMapLevel - 1;
		}
	}
	
	/// <summary>
	/// Balance values for a one-based level and a map set position: key level × 100 + map set, then
	/// level × 100, then the all-100 defaults. Example: (3, 1) tries 301 then 300. New Survival and
	/// PVP index by the raw level number and throw KeyNotFoundException when it is missing.
	/// </summary>
	public LevelInfo.LevelValue GetLevelInfoValue( int LevelNum, int MapsetNum = 0 )
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP )
		{
			return m_LevelInfoValueList[ LevelNum ];
		}
		else
		{	
			int	CheckType						=	LevelNum * 100 + MapsetNum;
			
			if( m_LevelInfoValueList.ContainsKey( CheckType ) )
			{
				return m_LevelInfoValueList[ CheckType ];
			}
			else
			{
				if(m_LevelInfoValueList.ContainsKey( LevelNum * 100 ))
				{
					return m_LevelInfoValueList[ LevelNum * 100 ];
				}
				
				return DefaultStateLevelValue;
			}
		}
	}
	
	public void SetDeathAngelAct()
	{
	}
	
	/// <summary>
	/// One-time pass per process: lays the preload map set, fires all of its waves at the current
	/// cursor, waits 0.1 s, resets every zombie and returns the pieces, leaving the map set and
	/// live lists empty for the real build.
	/// </summary>
	public IEnumerator PreStageRun()
	{
		if(!m_PreStageRun)
		{
			if(m_PreLoadMapset != null)
			{
				m_PreStageRun				=	true;
				
				m_MapSetRunList.Add(m_PreLoadMapset);
				m_PreLoadMapset.GetComponent<MapSet>().LoadWaveTable( ObjectManagerScript );
	
				m_SelectRandomMapSetIndex		=	0;
				
				CreateStage();
				
				for(int Count = 0; Count < m_MapSetRunList[0].GetComponent<MapSet>().GetWaveSize() ; ++Count)
				{
					UpdateWave2(0);
				}
	
	
				yield return new WaitForSeconds(0.1f);
				
				
	
				ObjectManagerScript.ManagerEnemyScript.ResetAllZombie();
				
				m_MapSetRunList.Clear();
				m_currentWave				=	0;
				m_TotalEnemyCount			=	0;
				m_TotalCreateEnemyCount		=	0;
	
				for(int i = 0; i < m_CurrentStageList.Count; ++i)
				{
					ObjectManagerScript.ReleaseStage(m_CurrentStageList[i].Stage);
				}
				
				m_CurrentStageList.Clear();
			}
		}
	}

	public int GetCurrentCreateLevelIndex()
	{
		return m_CurrentCreateLevelIndex;
	}
	
	/// <summary>
	/// Ends the player's berserker run, sets the camera back to a skybox clear and fades to the
	/// saved colours.
	/// </summary>
	public void FinishBerserkerRun()
	{
		ObjectManagerScript.PlayerScript.FinishBerserkerRun();
		ObjectManagerScript.CameraMain.clearFlags = CameraClearFlags.Skybox;
		
		ChangeBerserkerColor_BerserkerStageToOrigin();
	}


	/// <summary>
	/// Spawns every wave of the host map set at once, each placed ahead of the player by wave
	/// number × cycle time × current speed, and turns its boss into the host with the stored HP.
	/// </summary>
	public void ImmediatelyStartTargetMapSet_HostZombie( MapSet TargetMapSet )
	{
		m_IsTargetMapSetRunMode			=	true;
		
		m_TargetMapSetRunStartDistance	=	ObjectManagerScript.Player.transform.position.z;

		int MapSetWaveSize				=	TargetMapSet.GetMaxWaveNum();
		
		for(int j = 0; j <= MapSetWaveSize; ++j)
		{
			MapSet.WaveArrayInfo	waveArr	=	TargetMapSet.GetWaveInfo(j);
			
			if(waveArr == null)
			{
				continue;
			}
			
			if(waveArr.WaveInfo.Count <= 0)
			{
				continue;
			}
			
			m_TempWaveInfoList.Clear();

			int index					=	0;
	
			for (int k = 0; k < waveArr.WaveInfo.Count; k++ )
			{
				int rand				=	0;
				if( waveArr.WaveInfo[k].styleNum > 0 )
				{
					index						=	UnityEngine.Random.Range(0, waveArr.WaveInfo[k].waveDetailList.Length);
	
					rand						=	index;
				}
				else
				{
					rand						=	index ;
				}
	
				MapSet.WaveDetailInfo waveInfo	=	waveArr.WaveInfo[k].waveDetailList[rand];
	
				waveInfo.Reset();
	
				int ZombieType					=	waveInfo.zombieType[0];
	
				if(1000 <= ZombieType && ZombieType < 2000)
				{
					ProcessCreateObject(waveInfo, 0);
				}
				else if(2000 <= ZombieType && ZombieType < 3000)
				{
					int ItemCreatePercent		=	UnityEngine.Random.Range(0, 100);
	
					if( ItemCreatePercent < waveInfo.ItemCreatePercent ) { m_TempWaveInfoList.Add( waveInfo ); }
				}
				else if(ZombieType >= 0 )
				{
					// 좀비를 추가하지 않습니다.
					if( m_SpawnZombie == false) { continue; }
	
					m_TempWaveInfoList.Add(waveInfo);
				}
	
	
			}
	
			ProcessCreate_BerserkerZombieAndItem(j, true);
		}
	}
	
	/// <summary>
	/// Same as the host version for the tutorial map sets: type 1 basic, type 2 football, anything
	/// else ignored.
	/// </summary>
	public void ImmediatelyStartTargetMapSet( int MapsetType )
	{
		m_IsTargetMapSetRunMode			=	true;
		
		m_TargetMapSetRunStartDistance	=	ObjectManagerScript.Player.transform.position.z;
		
		GameObject TargetMapSet			=	null;
		
		if(MapsetType == 1)
		{
			TargetMapSet				=	m_TutorialMapSet_BasicZombie;
		}
		else if(MapsetType == 2)
		{
			TargetMapSet				=	m_TutorialMapSet_FootballZombie;
		}
		
		if(TargetMapSet == null)
		{
			return;
		}
		
		MapSet MapSet					=	TargetMapSet.GetComponent<MapSet>();
		
		int MapSetWaveSize				=	MapSet.GetMaxWaveNum();
		
		for(int j = 0; j <= MapSetWaveSize; ++j)
		{
			MapSet.WaveArrayInfo	waveArr	=	TargetMapSet.GetComponent<MapSet>().GetWaveInfo(j);
			
			if(waveArr == null)
			{
				continue;
			}
			
			if(waveArr.WaveInfo.Count <= 0)
			{
				continue;
			}
			
			m_TempWaveInfoList.Clear();

			int index					=	0;
	
			for (int k = 0; k < waveArr.WaveInfo.Count; k++ )
			{
				int rand				=	0;
				if( waveArr.WaveInfo[k].styleNum > 0 )
				{
					index						=	UnityEngine.Random.Range(0, waveArr.WaveInfo[k].waveDetailList.Length);
	
					rand						=	index;
				}
				else
				{
					rand						=	index ;
				}
	
				MapSet.WaveDetailInfo waveInfo	=	waveArr.WaveInfo[k].waveDetailList[rand];
	
				waveInfo.Reset();
	
				int ZombieType					=	waveInfo.zombieType[0];
	
				if(1000 <= ZombieType && ZombieType < 2000)
				{
					ProcessCreateObject(waveInfo, 0);
				}
				else if(2000 <= ZombieType && ZombieType < 3000)
				{
					int ItemCreatePercent		=	UnityEngine.Random.Range(0, 100);
	
					if( ItemCreatePercent < waveInfo.ItemCreatePercent ) { m_TempWaveInfoList.Add( waveInfo ); }
				}
				else if(ZombieType >= 0 )
				{
					// 좀비를 추가하지 않습니다.
					if( m_SpawnZombie == false) { continue; }
	
					m_TempWaveInfoList.Add(waveInfo);
				}
	
	
			}
	
			ProcessCreate_BerserkerZombieAndItem(j);
		}
	}
	
	/// <summary>
	/// Spawns the queued entries for one wave at the player z plus speed × cycle × WaveNum, using
	/// the cycle of the first queued map set. Example: z 100, speed 10, cycle 4, wave 3 → 220,
	/// target mode ending at 230, spawn time play time + 12. Each missing zone adds the last map
	/// set again, up to 10 tries.
	/// </summary>
	public void ProcessCreate_BerserkerZombieAndItem(int WaveNum, bool IsHostZombieStage = false)
	{
		SortZombieFomation();
		m_TempZombieSpawnList.Clear();
		
		bool IsFirstNoFriend			=	true;
		
		float Time						=	m_MapSetRunList[0].GetComponent<MapSet>().GetCommonTime() + m_MapSetRunList[0].GetComponent<MapSet>().GetCommonIdleTime();

		
		float SimulatePCPos				=	ObjectManagerScript.Player.transform.position.z	+	(GetCurrentPCSpeed() * Time * WaveNum);
		m_TargetMapSetRunEndDistance	=	SimulatePCPos + 10;
		
		float TempTime					=	ObjectManagerScript.Player.transform.position.z / GetCurrentPCSpeed();
		
		if(TempTime < 0)
		{
			TempTime = 0;
		}
		
		float ExpectTime				=	m_elapasedTime	+	(Time * WaveNum);
		
		for(int i = 0; i < m_TempWaveInfoList.Count; ++i)
		{
			int zoneDistance			=	 m_TempWaveInfoList[i].spawnZoneDistance;
			int spawnCnt				=	 m_TempWaveInfoList[i].zombieNum;
			int zoneIndex				=	 0;
			
			GameObject stage			=	 FindStageTargetMapset(zoneDistance, out zoneIndex, (int)SimulatePCPos);
			
			for(int j = 0; j < 10; ++j)
			{
				stage					=	 FindStageTargetMapset(zoneDistance, out zoneIndex, (int)SimulatePCPos);
	
				if(stage != null)
				{
					break;
				}
									
				if(stage == null)
				{
					CreateStage(true);
				}
								
							
			}
			
			if(stage)
			{
				if( m_TempWaveInfoList[i].zombieType[ 0 ] >= 2000 && m_TempWaveInfoList[i].zombieType[ 0 ] < 3000 )
				{
				
				}
				else if( m_TempWaveInfoList[i].zombieType[ 0 ] >= 3000 && m_TempWaveInfoList[i].zombieType[ 0 ] < 4000 )
				{
				
				}
				else { m_TotalEnemyCount	+=	spawnCnt; }
				
				List<Zombie> zombies		=	stage.GetComponent<Map>().SetZombieRespawnInfo( 0, WaveNum, i + 1,zoneIndex, ExpectTime, Time, m_TempWaveInfoList[i], SimulatePCPos, m_SelectedWaveSurvivor, 0	);
			
				
				for(int j = 0; j < zombies.Count; ++j)
				{
					Zombie zombie			=	zombies[j];
					
					
					// Every zombie is first cleared of the host mark; only the first boss in a
					// host stage gets it back, with m_HostZombieHP.
					zombie.SetIsHostZombie( false, 0 );
					
					if(zombie.m_IsBossZombie && IsHostZombieStage)
					{
						m_DetectBossCount++;
						m_RealEndDistance	=	1000000;
						m_DetectBossZombie	=	true;
						m_BossStartDistance	=	m_PCSimulateZ;
						
						zombie.SetIsHostZombie( true, m_HostZombieHP );
						break;
					}
				}
				
				
				for(int j = 0; j < zombies.Count; ++j)
				{
					if(zombies[ j ].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor &&
						IsFirstNoFriend && zombies[ j ].gameObject.GetComponent<Survivor>() != null &&
						zombies[ j ].gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor() )
					{
						IsFirstNoFriend	=	false;
						zombies[ j ].gameObject.GetComponent<Survivor>().SetFirst_NoFriend( true );
					}
					
					zombies[j].m_MAttackFomationIndex1	=	m_TempWaveInfoList[i].MAttackFomation1;
					zombies[j].m_MAttackFomationIndex2	=	m_TempWaveInfoList[i].MAttackFomation2;

					zombies[j].m_MAttackFomationCross	=	m_TempWaveInfoList[i].MAttackFomationCross1;
					zombies[j].m_MAttackFomationCross1	=	m_TempWaveInfoList[i].MAttackFomationCross1;
					zombies[j].m_MAttackFomationCross2	=	m_TempWaveInfoList[i].MAttackFomationCross2;

					zombies[j].m_RAttackFomationIndex	=	m_TempWaveInfoList[i].RAttackFomation;
					zombies[j].m_RAttackFomationCross	=	m_TempWaveInfoList[i].RAttackFomationCross;
					
					zombies[j].SetMAttackTriggerInfo(	m_TempWaveInfoList[i].strMAttackTrigger 	);
					zombies[j].SetRAttackTriggerInfo(	m_TempWaveInfoList[i].strRAttackTrigger 	);
					zombies[j].SetStageLevelNum( 	m_CurrentCreateLevelIndex	);
					
					m_TempZombieSpawnList.Add(zombies[j]);
				}
				
				if( zombies.Count > 0 )
				{
					int DestroyZombieCount	=	zombies[0].m_Trigger_ZombieNum;
					
					if(DestroyZombieCount == -1)
					{
						DestroyZombieCount	=	zombies.Count;
					}
					
					if( DestroyZombieCount > zombies.Count )
					{
						DestroyZombieCount	=	zombies.Count;
					}
					
					m_TempListInt.Clear();
					
					for( int j = 0; j < zombies.Count; ++j )
					{
						m_TempListInt.Add(j);
					}
					
						for( int j = 0; j < DestroyZombieCount; ++j )
						{
							int CheckIndex																			=	UnityEngine.Random.Range( 0, m_TempListInt.Count );
				
							zombies[ m_TempListInt[CheckIndex] ].m_MAttack2Change									=	true;
							m_TempListInt.Remove( m_TempListInt[CheckIndex] );
						}
				}
			}
		}
		ProcessFomation();
	}
	
	/// <summary>
	/// Each completed loop adds the configured percent once, for example 5 × 2 loops = 10.
	/// </summary>
	public float GetLoopBombDamagePercent()
	{
		return LoopBombDamagePercent * m_LoopCount;
	}
	
	public float GetLoopZombieHPPercent()
	{
		return LoopZombieHPPercent * m_LoopCount;
	}
	
	public float GetLoopZombieScorePercent()
	{
		return LoopZombieScorePercent * m_LoopCount;
	}
	
	public float GetLoopZombieDamagePercent()
	{
		return LoopZombieDamagePercent * m_LoopCount;
	}
	
	public float GetLoopZombiePowerPercent()
	{
		return LoopZombiePowerPercent * m_LoopCount;
	}
	
	/// <summary>
	/// Low-frame levels of 4 or more and defence mode get no trains. The left train starts 30
	/// behind the player at x -9, the right one 150 ahead at x 9.
	/// </summary>
	private void StartMoveTrain(bool IsLeft)
	{
		if( ObjectManagerScript.PlayerScript.m_IsLowFrameDevice >= 4 )
		{
			return;
		}
		
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			return;
		}
		
		if(IsLeft)
		{
			m_LeftTrainObject.SetActive( true );
			
			m_OnPlayLeftTrain			=	true;

			Vector3	TempTrainPos		=	Vector3.zero;
			
			TempTrainPos.z				=	ObjectManagerScript.Player.transform.position.z - 30.0f;
			TempTrainPos.x				=	-9.0f;
			
			m_LeftTrainObject.transform.position		=	TempTrainPos;

			ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_bg_metro_Left );
		}
		else
		{
			m_RightTrainObject.SetActive( true );
			
			m_OnPlayRightTrain			=	true;

			Vector3	TempTrainPos		=	Vector3.zero;
			
			TempTrainPos.z				=	ObjectManagerScript.Player.transform.position.z + 150.0f;
			TempTrainPos.x				=	9.0f;
		
			m_RightTrainObject.transform.position		=	TempTrainPos;

			ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_bg_metro_Right );
		}
	}
	
	private void EndMoveTrain(bool IsLeft)
	{
		if(IsLeft)
		{
			m_OnPlayLeftTrain			=	false;
			m_LeftTrainObject.SetActive( false );
		}
		else
		{
			m_OnPlayRightTrain			=	false;
			m_RightTrainObject.SetActive( false );
		}
	}
	
	public void BossStart()
	{
		
	}
	
	/// <summary>
	/// Counts a boss down. When none remain, the cursor jumps 60 past the player and the end
	/// distance is put 20 ahead so the end checks in Update can fire. A host boss ends the level at
	/// once and marks the host cleared; otherwise every zombie within 500 of this manager's
	/// position dies.
	/// </summary>
	public void BossDie( bool IsHostZombie )
	{
		if(m_DetectBossCount > 0) { m_DetectBossCount--; }
		
		if(m_DetectBossCount <= 0)
		{
			m_PCSimulateZ			=	ObjectManagerScript.Player.transform.position.z + 60f;
			
			if( IsHostZombie == false && m_DetectHostZombieStage == false )
			{
				ObjectManagerScript.PlayerScript.StageClearUnbeatable( true );
			}
			
			m_BossMapset			=	0;
			m_BossStartDistance		=	0;
			m_RealEndDistance		=	ObjectManagerScript.Player.transform.position.z + 20;

			if( IsHostZombie )
			{
				PassLastMap( );
			}
			else
			{	
				List<Zombie> BufferList					=	ObjectManagerScript.ManagerEnemyScript.GetZombieList(500.0f, transform.position);
	
				foreach(Zombie zombie in BufferList)
				{
					zombie.Die();
				}
			}
			
			if( IsHostZombie )
			{
				m_DetectHostZombieStage		=	false;
				m_DetectHostZombie			=	false;
				
				DataManager.Instance().m_MyGameInfo.SetClearMissionHost(true);
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowHostClear();
				ObjectManagerScript.PlayerScript.StageClearUnbeatable( true );
			}
		}
	}

	/// <summary>
	/// Map set index of the live piece under the player, or 0 when none; each call also runs
	/// UpdateMy with the frame delta on every piece it checks up to the match.
	/// </summary>
	public int GetCurrentRunningMapsetIndex()
	{
		for(int i = 0; i < m_CurrentStageList.Count; ++i)
		{
			m_CurrentStageList[i].Stage.GetComponent<Map>().UpdateMy( Time.deltaTime );
			if(m_CurrentStageList[i].Stage.transform.position.z - (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) <= ObjectManagerScript.Player.transform.position.z)
			{
				if(m_CurrentStageList[i].Stage.transform.position.z + (m_CurrentStageList[i].Stage.GetComponent<Map>().m_Length / 2) >= ObjectManagerScript.Player.transform.position.z)
				{
					GameObject Current		=	m_CurrentStageList[i].Stage;

					return	 m_CurrentStageList[i].MapsetIndex;
				}
			}
		}
		
		return 0;
	}

	/// <summary>
	/// Player z as a percent of the progress distance, clamped to 0–100, for example 150 / 300 →
	/// 50. Returns 0 when the distance is 0 and 100 once it is negative after the level end.
	/// </summary>
	public float GetDistancePercent()
	{
		if( m_ProcessBarDistance == 0.0f )
		{
			return 0.0f;
		}

		float fDistPercent =
			ObjectManagerScript.Player.transform.position.z
				/ m_ProcessBarDistance;

		float distPercent = fDistPercent * 100;

		if( distPercent > 100.0f )
		{
			distPercent = 100.0f;
		}

		if( distPercent < 0.0f )
		{
			distPercent = 0.0f;
		}

		if( m_ProcessBarDistance < 0 )
		{
			return 100;
		}

		return distPercent;
	}

	/** 호스트좀비 출현으로 인한 맵상의 스테이지 n초 후 생성 */
	IEnumerator StartHostZombie_Cont()
	{
		// Player HP is reset both before and after the 3 s warning, then the host map set is
		// spawned ahead.
		ObjectManagerScript.PlayerScript.ResetHP_ForHostZombie( );
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetHostWarning();
		yield return new WaitForSeconds(3.0f);
		ObjectManagerScript.PlayerScript.ResetHP_ForHostZombie( );
		ImmediatelyStartTargetMapSet_HostZombie(m_HostMapset.GetComponent<MapSet>());
	}

	/** 호스트좀비 Zombie가 앞으로 올렸을 때 이벤트 발생 */
	public void StartHostZombie()
	{
		StartCoroutine( "StartHostZombie_Cont" );
	}

	/// <summary>
	/// True once the host zombie of a host stage has been triggered.
	/// </summary>
	public bool MeetHostZombie()
	{
		if( m_DetectHostZombieStage && m_DetectHostZombie )
		{
			return true;
		}
		
		return false;
	}
}
