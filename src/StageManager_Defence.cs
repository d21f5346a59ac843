/*
 * Runs the defence game mode on top of StageManager. InitStage builds a wave schedule from the
 * selected map sets, parses a text map into tiles, walls and a player pose, and spawns wave 0
 * straight away. Each Update then advances the wave timers, lets CheckNextWave spawn the head of
 * m_WaveDefenceList once it is due, and redraws indicators for survivors, zombies, walls, escape
 * tiles and upcoming survivor arrivals. Spawned actors are tracked in live lists and capped UI
 * lists. Other components keep those lists current through the Delete and Add methods, and report
 * the clear and fail counts that CheckGameClear and CheckGameOver test. SetGameClear or
 * SetGameOver stops wave processing and tells every live actor the result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageManager_Defence : StageManager
{
	/// <summary>
	/// In UI mode this stays false until SetDefRealStart sets it. While it is false, Update does
	/// nothing after base.Update, so no wave advances.
	/// </summary>
	bool m_IsGameRealStart;

	/// <summary>
	/// Once either end flag is set, Update stops advancing waves, and SetGameClear and SetGameOver
	/// return at once. Each flag is set at most once.
	/// </summary>
	bool m_IsDefenceGameClear;
	bool m_IsDefenceGameOver;

	// 카메라뷰 고정
	bool m_IsDefenceFixedSideMove;

	/// <summary>
	/// Copied from the first run map set in InitStage_Defence. m_DefenceViewSpeedInit keeps the
	/// starting speed, so DefenceViewSpeedInit can undo the divisions made by SetDefenceViewSpeed.
	/// </summary>
	Vector2 m_DefenceViewAngle;
	Vector2 m_DefenceViewSpeed;
	Vector2 m_DefenceViewSpeedInit;

	GameObject m_MapModel;
    /// <summary>
    /// When true, LoadMap hides every registered tile object after parsing. The tiles stay in the
    /// position dictionaries, so spawning on them still works.
    /// </summary>
    public bool m_NoTileMode;


	// 타일들 던데스 리젠모드
	bool m_RegenMode;

	/// <summary>
	/// Both values are read from the map set's mission info by SetDefenceMode. The mode decides how
	/// CheckGameClear and CheckGameOver judge the result. The wave kind decides when the wave timer
	/// is reset or paused.
	/// </summary>
	DefenceModeKind m_ModeType;
	DefenceWaveKind m_WaveType;

	/// <summary>
	/// These are targets from the mission info. m_ClearCount and m_FailCount are thresholds for the
	/// current counts. m_RemainCount starts at m_TotalCount and drops by one for each survivor
	/// spawn, feeding the on-screen counter.
	/// </summary>
	int m_TotalCount;
	int m_ClearCount;
	int m_FailCount;
	int m_RemainCount;

	/// <summary>
	/// Raised through AddClearCount and AddFailCount, and set back to 0 after the result screen has
	/// been shown.
	/// </summary>
	int m_CurrentClearCount;
	int m_CurrentFailCount;

	/// <summary>
	/// True while a SURVIVOR_DIE_OR_EXCAPE wave has finished spawning but still has survivors on
	/// the field. Update freezes both timers while it is set.
	/// </summary>
	bool m_IsCurrentWaveEnd;
	bool m_IsCurrentWaveSurvivorsAllDieOrExcape;

	/// <summary>
	/// Number of the last wave, other than wave 0, whose scheduled non-regen spawn went through
	/// NowSpawn. The survivor counters treat it as the current wave.
	/// </summary>
	int m_CurrentWaveNum_Cont;

    /// <summary>
    /// Holds one survivor type per scheduled survivor spawn and is filled in SortWaveInfo.
    /// SetDefenceMode shows the SAVE counter only when this list is not empty.
    /// </summary>
    public List< int> SurvivorTypeList = new List<int>();

    /// <summary>
    /// m_SurvivorSpawnTime is scratch space for SortWaveInfo. m_FullElapsedTime runs from the first
    /// wave and is never reset, unlike m_WaveElapsedTime, so survivor notice times are compared
    /// against it.
    /// </summary>
    float m_SurvivorSpawnTime;
    float m_FullElapsedTime;

    /// <summary>
    /// UI slot of the survivor most recently removed by DeleteSurvivor, or -1 until one has been
    /// removed.
    /// </summary>
    int DieSurvivorIndex = -1;

    /// <summary>
    /// Set in Start from the HP bonus item. It adds 30% to wall HP in LoadMap and makes NowSpawn
    /// call SetDefenceHPBonus on each spawned survivor.
    /// </summary>
    bool m_IsHPBonus;

	/// <summary>
	/// A pending survivor-arrival notice: the tile the survivor will appear on and its estimated
	/// time on the m_FullElapsedTime clock.
	/// </summary>
	public class DefSurvivorSpawnInfo
	{
		public int SpawnNum;
		public float SpawnTime;
	}

	/// <summary>
	/// Marks the game mode as defence. Outside UI mode the stage starts at once; in UI mode the
	/// start waits for SetDefRealStart.
	/// </summary>
	void Start()
	{
        DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;

		if( !GameObject.Find( "Game" ).GetComponent< Game2 >().m_UIMode )
		{
			m_IsGameRealStart = true;
		}

        if (GameScript.GetDataManager().m_MyGameInfo.IsItem_HPBonus())
        {
            m_IsHPBonus = true;
        }
	}

	#region 던데스 모드에 필요한 정보값들

	/// <summary>
	/// One step of a spawned actor's scripted path, and DefenceType says which kind of step it is.
	/// NowSpawn reads ActionMove from Move steps. SortWaveInfo reads it from the step just before
	/// an Esc step.
	/// </summary>
	[System.Serializable]
	public class DefenceActionSet
	{
		public DefenceActionType DefenceType;
		public DefecnceActionMove ActionMove = new DefecnceActionMove();
		public DefecnceActionRAttack ActionRAttack = new DefecnceActionRAttack();
		public DefecnceActionMAttack ActionMAttack = new DefecnceActionMAttack();
		public DefecnceActionSearch ActionSearch = new DefecnceActionSearch();
		public DefecnceActionSearch ActionTracking = new DefecnceActionSearch();
	}

	[System.Serializable]
	public class DefecnceActionSearch
	{
		// 서치시 필요한 정보
		public float Range;
		public int ZombiePattenType;
		public int SearchPattenType;

		public int TargetSurvivorSpawnNum;
		public Vector3 SpawnPos;

	}

	/// <summary>
	/// SpawnNum names a tile. NowSpawn fills SpawnPos from that tile's position before it hands the
	/// path to the actor.
	/// </summary>
	[System.Serializable]
	public class DefecnceActionMove
	{
		public int SpawnNum;
		public Vector3 SpawnPos;
	}

	[System.Serializable]
	public class DefecnceActionMAttack
	{
		public int TargetWallNum;
		public int RAttackType;

		public Vector3 TargetWallPos;
		
		public bool InfinityRAttack;		
	}

	[System.Serializable]
	public class DefecnceActionRAttack
	{
		public int TargetWallNum;
		public Vector3 TargetWallPos;
		public int RAttackType;
		public int AttackCount;

		public bool InfinityRAttack;		
	}

	/// <summary>
	/// SortWaveInfo takes the escape tile of an Esc step from the ActionMove of the step just
	/// before it.
	/// </summary>
	public enum DefenceActionType
	{
		eDefenceActionMove,
		eDefenceActionRAttack,
		eDefenceActionEsc,
		eDefenceActionMAttack,
		eDefenceActionSearch,
	}

	/// <summary>
	/// NON reaches only the shared wave-exhausted check in CheckGameClear, and CheckGameOver
	/// returns false for it.
	/// </summary>
	public enum DefenceModeKind
	{
		NON,
		SURVIVOR_EXCAPE,
		ZOMBIEKILL,
		SAVE,

	}

	/// <summary>
	/// One scheduled spawn; SortWaveInfo makes one of these per zombie. As a struct it is copied
	/// into NowSpawn and Regen, but the DefenceActionList reference inside is copied, not the list.
	/// SpawnPos values written by NowSpawn are therefore seen through every copy.
	/// </summary>
	public struct DefenceWaveInfo
	{
		public int WaveNum;
		/// <summary>
		/// Measured in seconds on m_WaveElapsedTime, which can be reset between waves, not on the
		/// full-game clock.
		/// </summary>
		public float SpawnTime;
		public int SpawnNum;
		public int ZombieType;
		public float ZombieSpeed;
		public float ZombieRegenTime;
		/// <summary>
		/// True only for wave 0 entries. LoadZombie spawns these at load time and drops them from
		/// the schedule.
		/// </summary>
		public bool InitCreateZombie;

		/// <summary>
		/// A value of 1 makes a non-survivor play animation 39 once before it starts its path.
		/// </summary>
		public int ZombieCreateAnimaition;
		public List < DefenceActionSet > DefenceActionList;
		public bool EscSurvivor;
	}

	/// <summary>
	/// SEQUENTIAL resets the wave timer when a wave's last spawn happens. KILL_ALL_WAVE_ZOMBIE
	/// never resets it. SURVIVOR_DIE_OR_EXCAPE resets it and may also pause it until the wave's
	/// survivors are gone.
	/// </summary>
	public enum DefenceWaveKind
	{
		SEQUENTIAL,						// 연속 공격
		KILL_ALL_WAVE_ZOMBIE,			// 전부 죽임
		SURVIVOR_DIE_OR_EXCAPE,
	}

	#endregion

	/// <summary>
	/// Kept in the order SortWaveInfo built it. CheckNextWave only looks at the head, so a later
	/// entry with an earlier time waits behind it.
	/// </summary>
	List< DefenceWaveInfo > m_WaveDefenceList = new List< DefenceWaveInfo >();

	/// <summary>
	/// Both are keyed by wave number. m_Survivors_Per_Wave counts survivor spawns and is lowered as
	/// survivors die or escape. m_Counts_Per_Wave counts all spawns and is lowered by each
	/// scheduled spawn of a wave after 0, reaching 0 at that wave's last spawn.
	/// </summary>
	Dictionary< int , int > m_Survivors_Per_Wave = new Dictionary< int, int >();
	Dictionary< int , int > m_Counts_Per_Wave = new Dictionary< int, int >();

	/// <summary>
	/// m_DefSurvivorSpawnInfo holds survivor arrivals for waves after 0, in schedule order.
	/// m_DefExcapeSpawnNumInfoList holds each distinct escape tile number once.
	/// </summary>
	List < DefSurvivorSpawnInfo > m_DefSurvivorSpawnInfo = new List<DefSurvivorSpawnInfo>();
	List < int > m_DefExcapeSpawnNumInfoList = new List<int>();

	/// <summary>
	/// Timers advance only while waves run, the game has started and it has not ended. In
	/// SURVIVOR_DIE_OR_EXCAPE they also stop while m_IsCurrentWaveEnd is set.
	/// </summary>
	void Update()
	{
		base.Update();

		if( m_IsDefenceGameClear )
		{
			return;
		}

		if( m_IsDefenceGameOver )
		{
			return;
		}

		if( !m_IsGameRealStart )
		{
			return;
		}

		if( m_WaveRun )
		{
            if (m_WaveType == DefenceWaveKind.SURVIVOR_DIE_OR_EXCAPE)
            {
                if( !m_IsCurrentWaveEnd )
                {
                    m_WaveElapsedTime += Time.deltaTime;
                    m_FullElapsedTime += Time.deltaTime;
                }
            }
            else
			{
				m_WaveElapsedTime += Time.deltaTime;
                m_FullElapsedTime += Time.deltaTime;
			}

			// At most one entry spawns per frame, so several entries due in the same frame come
			// out on successive frames.
			CheckNextWave();

            DrawExcapeSpawnIndicater();
            DrawSpawnSurvivorNotification();
            DrawSurvivorIndicater();
            DrawSaveObjectIndicater();
            DrawZombieIndicater();
		}
	}

	#region 스테이지 로드

	/// <summary>
	/// Resources folder for the map text files. The file name comes from the map set's
	/// m_DefenceMapInfo.
	/// </summary>
	private string Path = "Defence/MapInfo/";	// 맵정보 튜토리얼++ , 레벨맵 파일 경로

	/// <summary>
	/// None of these coroutines waits on anything, so Unity runs each to completion inside
	/// StartCoroutine and the steps happen in this order. InitStage_Defence fills m_MapSetRunList
	/// and the wave schedule. LoadMap needs m_MapSetRunList[0] and registers the tiles. LoadZombie
	/// needs both to place wave 0.
	/// </summary>
	public override void InitStage()
	{
		StartCoroutine(InitStage_Defence());
		StartCoroutine(LoadMap());
		LoadSurvivorUI();
		LoadZombie();
	}

	/// <summary>
	/// Maps a wall number to its starting HP, truncated to int. Both dictionaries start with the
	/// same contents.
	/// </summary>
	Dictionary< int , int > m_WallInfo = new Dictionary<int, int>();

	public Dictionary< int , int > m_WallInfo2 = new Dictionary<int, int>();

	/// <summary>
	/// Holds every object LoadMap instantiates, so OnDestroy can remove them.
	/// </summary>
	List<GameObject> m_MapObjList = new List<GameObject>();

	/// <summary>
	/// Map a tile number to the tile's position, scale and rotation from the map file. GetSpawnPos,
	/// GetSpawnRot and GetTileRandPosition index into these and throw KeyNotFoundException for a
	/// tile number that was never loaded.
	/// </summary>
	Dictionary< int , Vector3 > m_TileScaleDic = new Dictionary< int , Vector3 >();
	Dictionary< int , Vector3 > m_TilePosDic = new Dictionary< int , Vector3 >();
	Dictionary< int , Vector3 > m_TileRotDic = new Dictionary< int , Vector3 >();

	/// <summary>
	/// One tile object per distinct tile number, kept so m_NoTileMode can hide them.
	/// </summary>
	List< GameObject > m_TileObj = new List< GameObject>();

	/// <summary>
	/// Records are split on '/', fields on ',', and each vector field holds three numbers split on
	/// 'a'. Quotes and line breaks are stripped first. The first field picks the record kind: P
	/// sets the player pose, and every other kind instantiates a prefab at the given position,
	/// rotation and scale.
	/// </summary>
	IEnumerator LoadMap()
	{
		// When the map-info name is empty, nothing is loaded or instantiated.
		if( m_MapSetRunList[0].GetComponent<MapSet>().m_DefenceMapInfo.Length > 0 )
		{
			m_MapModel = Instantiate( m_MapSetRunList[0].GetComponent<MapSet>().m_DefenceMapModel ) as GameObject;

			TextAsset temp = Resources.Load( this.Path + m_MapSetRunList[0].GetComponent<MapSet>().m_DefenceMapInfo , typeof( TextAsset ) ) as TextAsset;
			string rText = temp.text;

			// Example record: T,0a0a5,0a0a0,4a1a4,3 is tile 3 at (0,0,5) with no rotation and a 4
			// by 4 footprint. float.Parse uses the current culture, so the file's decimal
			// separator must match it.
			string[] sValue = rText.Split( '/' );
			string[] sValue2 = null;
			for( int i = 0 ; i < sValue.Length ; ++i )
			{
				sValue[i] = sValue[i].Replace( "\n" , string.Empty );
				sValue[i] = sValue[i].Replace( "\r" , string.Empty );

				// Text before the first '/' is not parsed.
				if( i > 0 )
				{
					sValue2 = sValue[i].Split( ',' );

					if( sValue2 != null )
					{
						GameObject Obj = null;

						Vector3 Pos;
						Pos = new Vector3();

						Vector3 Rotation;
						Rotation = new Vector3();

						Vector3 Scale;
						Scale = new Vector3();


						for( int iTemp = 0 ; iTemp < sValue2.Length ; ++iTemp )
						{
							sValue2[iTemp] = sValue2[iTemp].Replace( "\"" , string.Empty );
						}

						// P records carry only a position and a rotation, and no object is created
						// for them.
						if( sValue2[0] == "P" )
						{
							string[] sValue3 = sValue2[1].Split( 'a' );
							Pos.x = float.Parse( sValue3[0] );
							Pos.y = float.Parse( sValue3[1] );
							Pos.z = float.Parse( sValue3[2] );

							sValue3 = sValue2[2].Split( 'a' );
							Rotation.x = float.Parse( sValue3[0] );
							Rotation.y = float.Parse( sValue3[1] );
							Rotation.z = float.Parse( sValue3[2] );

							m_DefencePlayerPosition = Pos;
							m_DefencePlayerRotation = Rotation;
						}
						else
						{
							// Each kind maps to one prefab. W and W2 become walls, T becomes a
							// spawn tile, and G and B get no further handling.
							if( sValue2[0] == "G" )
							{
								Obj = Resources.Load( "Defence/Prefabs/Test_Ground" ) as GameObject;
							}
							else if( sValue2[0] == "B" )
							{
								Obj = Resources.Load( "Defence/Prefabs/Test_Building_Blue" ) as GameObject;
							}
							else if( sValue2[0] == "W" )
							{
								Obj = Resources.Load( "Defence/Prefabs/Door01_Breakable" ) as GameObject;
							}

							else if( sValue2[0] == "W2" )
							{
								Obj = Resources.Load( "Defence/Prefabs/Test_Building_Red" ) as GameObject;
							}

                            else if (sValue2[0] == "T")
                            {
                                Obj = Resources.Load("GD/Stage/Defence/DefenceTile") as GameObject;
                            }

							string[] sValue3 = sValue2[1].Split( 'a' );
							Pos.x = float.Parse( sValue3[0] );
							Pos.y = float.Parse( sValue3[1] );
							Pos.z = float.Parse( sValue3[2] );

							sValue3 = sValue2[2].Split( 'a' );
							Rotation.x = float.Parse( sValue3[0] );
							Rotation.y = float.Parse( sValue3[1] );
							Rotation.z = float.Parse( sValue3[2] );

							sValue3 = sValue2[3].Split( 'a' );
							Scale.x = float.Parse( sValue3[0] );
							Scale.y = float.Parse( sValue3[1] );
							Scale.z = float.Parse( sValue3[2] );

							// Euler angles from the file are in degrees, which is what
							// Quaternion.Euler expects.
							GameObject MObj = Instantiate( Obj , Pos , Quaternion.Euler( Rotation ) ) as GameObject;

							m_MapObjList.Add( MObj );

							MObj.transform.localScale = Scale;

							// For walls, the scale read from the file is replaced with unit scale.
							// The DefenceWall goes on the prefab's first child here, and on the
							// root for W2.
							if( sValue2[0] == "W" )
							{
								MObj.transform.localScale = new Vector3( 1.0f , 1.0f , 1.0f );

								int WallNum = 0;
								float WallHP = 0.0f;

								MObj.transform.GetChild( 0 ).gameObject.AddComponent< DefenceWall >();

								if( sValue2[4] != null )
								{
									// Wall numbers 1 and 2 switch on their HP bars and icons. Any
									// other number gets no bar.
									WallNum = MObj.transform.GetChild( 0 ).gameObject.GetComponent< DefenceWall >().m_WallNum = int.Parse( sValue2[4] );

									if( WallNum == 1 )
									{
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Def_HP.SetActive( true );
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_DefHP_Icon.SetActive( true );
									}
									else if( WallNum == 2 )
									{
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Def_HP2.SetActive( true );
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_DefHP_Icon2.SetActive( true );
									}
								}

								if( sValue2[5] != null )
								{
									// HP comes from the map set's m_DefenceWallHP: element 0 for
									// wall 1 and element 1 for wall 2. It is 100 when the array is
									// too short or the wall has another number. The bonus adds
									// 30%, so 200 becomes 260.
									WallHP = 100.0f;

									if( MObj.transform.GetChild( 0 ).gameObject.GetComponent< DefenceWall >().m_WallNum == 1 )
									{
										if( m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP.Length > 0 )
										{
											WallHP = m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP[0];
										}
										else
										{
											WallHP = 100.0f;
										}
									}
									else if( MObj.transform.GetChild( 0 ).gameObject.GetComponent< DefenceWall >().m_WallNum == 2 )
									{
										if( m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP.Length > 1 )
										{
											WallHP = m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP[1];
										}
										else
										{
											WallHP = 100.0f;
										}
									}

                                    if (m_IsHPBonus)
                                    {
                                        WallHP += WallHP * 0.3f;
                                    }

									MObj.transform.GetChild( 0 ).gameObject.GetComponent< DefenceWall >().m_WallHP = WallHP;
									MObj.transform.GetChild( 0 ).gameObject.GetComponent< DefenceWall >().m_MaxWallHP = WallHP;
								}

								// Only numbered walls enter the HP tables, and Dictionary.Add
								// throws if two walls share a number. The int cast truncates, so
								// 130.5 is stored as 130.
								if( WallNum > 0 )
								{
									m_WallInfo.Add( WallNum , ( int )WallHP );
									m_WallInfo2.Add( WallNum , ( int )WallHP );

									ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Max( WallHP , WallHP , WallNum );
								}
								// Every wall gets an off-screen indicator, numbered or not.
								UI_WallList.Add( MObj.transform.GetChild( 0 ).gameObject );
							}
							else if( sValue2[0] == "W2" )
							{
								// Works the same as W, except the DefenceWall sits on the
								// instantiated root.
								MObj.transform.localScale = new Vector3( 1.0f , 1.0f , 1.0f );

								int WallNum = 0;
								float WallHP = 0.0f;

								MObj.transform.gameObject.AddComponent< DefenceWall >();

								if( sValue2[4] != null )
								{
									WallNum = MObj.transform.gameObject.GetComponent< DefenceWall >().m_WallNum = int.Parse( sValue2[4] );

									if( WallNum == 1 )
									{
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Def_HP.SetActive( true );
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_DefHP_Icon.SetActive( true );
									}
									else if( WallNum == 2 )
									{
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Def_HP2.SetActive( true );
										ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_DefHP_Icon2.SetActive( true );
									}
								}

								if( sValue2[5] != null )
								{
									WallHP = 100.0f;

									if( MObj.transform.gameObject.GetComponent< DefenceWall >().m_WallNum == 1 )
									{
										if( m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP.Length > 0 )
										{
											WallHP = m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP[0];
										}
										else
										{
											WallHP = 100.0f;
										}
									}
									else if( MObj.transform.gameObject.GetComponent< DefenceWall >().m_WallNum == 2 )
									{
										if( m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP.Length > 1 )
										{
											WallHP = m_MapSetList[0].GetComponent< MapSet >().m_DefenceWallHP[1];
										}
										else
										{
											WallHP = 100.0f;
										}
									}

                                    if (m_IsHPBonus)
                                    {
                                        WallHP += WallHP * 0.3f;
                                    }

									MObj.transform.gameObject.GetComponent< DefenceWall >().m_WallHP = WallHP;
									MObj.transform.gameObject.GetComponent< DefenceWall >().m_MaxWallHP = WallHP;
								}

								if( WallNum > 0 )
								{
									m_WallInfo.Add( WallNum , ( int )WallHP );
									m_WallInfo2.Add( WallNum , ( int )WallHP );

									ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Max( WallHP , WallHP , WallNum );
								}
								UI_WallList.Add( MObj.transform.gameObject );
							}

							else if( sValue2[0] == "T" )
							{
								// The first tile with a given number wins. A later tile with the
								// same number is instantiated but neither registered nor hidden by
								// m_NoTileMode.
								if (sValue2[4] != null)
                                {
                                    MObj.GetComponent<DefenceTile>().m_TileNum = int.Parse(sValue2[4]);

                                    if (!m_TilePosDic.ContainsKey(MObj.GetComponent<DefenceTile>().m_TileNum))
                                    {
                                        m_TilePosDic.Add(MObj.GetComponent<DefenceTile>().m_TileNum, Pos);
                                        m_TileObj.Add(MObj);
                                        m_TileScaleDic.Add(MObj.GetComponent<DefenceTile>().m_TileNum, Scale);
										m_TileRotDic.Add(MObj.GetComponent<DefenceTile>().m_TileNum, Rotation);	
                                    }
                                }
							}
						}
					}
				}
			}

			if( m_NoTileMode )
			{
				for( int i = 0 ; i < m_TileObj.Count ; ++i )
				{
					m_TileObj[i].SetActive( false );
				}
			}
		}
		yield break;
	}

	void LoadSurvivorUI()
	{
	}

	/// <summary>
	/// Spawns every InitCreateZombie entry now, in schedule order, and keeps the rest as the new
	/// schedule. None of these spawns is flagged as the last zombie.
	/// </summary>
	void LoadZombie()
	{
		if( m_WaveDefenceList.Count > 0 )
		{
			List< DefenceWaveInfo > RemainList = new List< DefenceWaveInfo >();

			for( int i = 0 ; i < m_WaveDefenceList.Count ; ++i )
			{
				if( m_WaveDefenceList[i].InitCreateZombie )
				{
					NowSpawn( m_WaveDefenceList[i] , false , false );
				}
				else
				{
					RemainList.Add( m_WaveDefenceList[i] );
				}
			}

			// The replacement list keeps the remaining entries in their original order.
			m_WaveDefenceList.Clear();
			m_WaveDefenceList = RemainList;
		}
	}

	/// <summary>
	/// Sets up sound, chooses the map sets to run, and builds the wave schedule through
	/// StartMapSetReady. It then reads mode, camera and view settings from the first run map set.
	/// Without m_MapSetUse it stops right after the lists are reset.
	/// </summary>
	public IEnumerator InitStage_Defence()
	{
		// Sound is loaded and started only for non-berserker managers.
		if( !m_IsBerserkerStageManager )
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

		// The lists are replaced with fresh ones, so a second load does not keep earlier entries.
		m_CurrentStageList = new List< StageManager.CurrentStageInfo >();
		m_StageObjectList = new List< GameObject >();
		m_MapSetRunList = new List< GameObject >();
		m_BufferStageList = new List< GameObject >();

		if( m_MapSetUse )
		{
			int MapSetList = m_MapSetList.Length;

			// In UI mode with an empty first slot, the map set comes from the selected mission.
			// For example, world 1, act 2, mission 3, difficulty 1 gives MapSet_Defence_1_2_3_1.
			if( GameObject.Find( "Game" ).GetComponent< Game2 >().m_UIMode )
			{
				if( m_MapSetList[0] == null )
				{
					int temp = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetSelectMissionDetailIndex();

					int WorldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum( temp );
					int ActNum = ObjectManagerScript.GetMissionDetailIndexToActNum( temp );
					int MissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum( temp );
					int DifficultNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum( temp );

					string str = "MapSet_Defence_";
					str += WorldNum.ToString();
					str += "_";
					str += ActNum.ToString();
					str += "_";
					str += MissionNum.ToString();
					str += "_";
					str += DifficultNum.ToString();

					// The map set is loaded from Resources, or from the missionpack asset bundle
					// when DLC is on. If it is missing, a fixed default map set is used instead.
					if( !GameObject.Find( "Game" ).GetComponent< Game2 >().m_UseDLC )
					{
						m_SelectedMissionLevel = Resources.Load( "GD/Stage/missionpack/" + str , typeof( GameObject ) ) as GameObject;
					}
					else
					{
						WWW Asset = GameObject.Find( "Game" ).GetComponent< DownloadResourceManager >().GetAssetBundle( DownloadResourceManager.AssetBundleType.missionpack );
						m_SelectedMissionLevel = Asset.assetBundle.Load( str , typeof( GameObject ) ) as GameObject;
					}

					if( m_SelectedMissionLevel == null )
					{
						m_SelectedMissionLevel = Resources.Load( "GD/Stage/missionpack/MapSet_Defence_1_1_3_1" , typeof( GameObject ) ) as GameObject;
					}
					// The loaded prefab is instantiated and becomes both slot 0 and the only run
					// map set.
					m_SelectedMissionLevel = Instantiate( m_SelectedMissionLevel ) as GameObject;

					m_MapSetRunList.Add( m_SelectedMissionLevel );
					m_MapSetList[0] = m_SelectedMissionLevel;
					m_MapSetList[0].GetComponent< MapSet >().LoadWaveTable( ObjectManagerScript );
				}
				else
				{
					// Otherwise every map set from m_StartMapSet onward runs, in array order. When
					// m_GameEndLoop is on, the last array entry becomes the loop map set.
					for( int i = 0 ; i < m_MapSetList.Length ; ++i )
					{
						if( i >= m_StartMapSet )
						{
							m_MapSetRunList.Add( m_MapSetList[i] );
							m_MapSetList[i].GetComponent< MapSet >().LoadWaveTable( ObjectManagerScript );
						}
					}

					if( m_GameEndLoop && MapSetList > 0 )
					{
						m_GameLoopMapSet = m_MapSetList[MapSetList - 1];
						m_GameLoopMapSetIndex = 0;
					}
				}
			}
			else
			{
				for( int i = 0 ; i < m_MapSetList.Length ; ++i )
				{
					if( i >= m_StartMapSet )
					{
						m_MapSetRunList.Add( m_MapSetList[i] );
						m_MapSetList[i].GetComponent< MapSet >().LoadWaveTable( ObjectManagerScript );
					}
				}

				if( m_GameEndLoop && MapSetList > 0 )
				{
					m_GameLoopMapSet = m_MapSetList[MapSetList - 1];
					m_GameLoopMapSetIndex = 0;
				}
			}

			if( m_GameEndLoop && MapSetList > 0 )
			{
				m_GameLoopMapSet = m_MapSetList[MapSetList - 1];
				m_GameLoopMapSetIndex = 0;
			}
		}
		else
		{
			yield break;
		}

		m_CurrentStage = null;

		// By this point LoadWaveTable has been called on every run map set, before
		// StartMapSetReady reads their wave lists.
		if( m_LevelUse || m_MissionLevelUse )
		{
			StartLevelReady();
		}
		else if( m_MapSetUse || m_TutorialMapSetUse )
		{
			StartMapSetReady();
		}

		if( m_MapSetUse || m_TutorialMapSetUse )
		{
			m_CurrentTimeType = ETimeType.eDay;
			m_CurrentTimeType = m_MapSetRunList[0].GetComponent< MapSet >().TimeType;

			ObjectManagerScript.MapTimeConfigScript.SetTimeType( m_CurrentTimeType );
			ObjectManagerScript.MapTimeConfigScript.Play();
		}

		ObjectManagerScript.CameraMain.GetComponent< MainCamera >().Reset_TargetDefenceCamera( m_MapSetRunList[0].GetComponent< MapSet >().DefenceCamera );

		// SetDefenceMode runs after StartMapSetReady, so SurvivorTypeList is already filled for
		// its SAVE check.
		SetDefenceMode();

		m_IsDefenceFixedSideMove = m_MapSetRunList[0].GetComponent< MapSet >().m_IsDefenceFixedSideMove;
		m_DefenceViewAngle = m_MapSetRunList[0].GetComponent< MapSet >().m_DefenceViewAngle;
		m_DefenceViewSpeed = m_MapSetRunList[0].GetComponent< MapSet >().m_DefenceViewSpeed;
		m_DefenceViewSpeedInit = m_DefenceViewSpeed;

		yield break;
	}

	/// <summary>
	/// Creates the zombie pool and starts the wave clock at zero. It then defaults the level
	/// percentages and builds the schedule, and sets the player's side range from the map set.
	/// </summary>
	public override void StartMapSetReady()
	{
		CreateZombiePool( m_MapSetRunList );

		m_WaveElapsedTime = 0.0f;
		m_WaveRun = true;

		// Level values always come from slot 0 of m_MapSetList. The writes below change that
		// MapSet's own m_DefenceLevelValue, so GetLevelInfoValue later returns 100 wherever the
		// map set had 0.
		MapSet DefenceMapSet = m_MapSetList[0].GetComponent< MapSet >();

		// 값이 설정되지 않은 레벨 비율은 100% 로 맞춘다.
		if( DefenceMapSet.m_DefenceLevelValue.BombDamagePercent == 0.0f )
		{
			DefenceMapSet.m_DefenceLevelValue.BombDamagePercent = 100.0f;
		}
		if( DefenceMapSet.m_DefenceLevelValue.ZombieHPPercent == 0.0f )
		{
			DefenceMapSet.m_DefenceLevelValue.ZombieHPPercent = 100.0f;
		}
		if( DefenceMapSet.m_DefenceLevelValue.ZombieScorePercent == 0.0f )
		{
			DefenceMapSet.m_DefenceLevelValue.ZombieScorePercent = 100.0f;
		}
		if( DefenceMapSet.m_DefenceLevelValue.ZombieDamagePercent == 0.0f )
		{
			DefenceMapSet.m_DefenceLevelValue.ZombieDamagePercent = 100.0f;
		}
		if( DefenceMapSet.m_DefenceLevelValue.ZombieKillEnergyPercent == 0.0f )
		{
			DefenceMapSet.m_DefenceLevelValue.ZombieKillEnergyPercent = 100.0f;
		}
		if( DefenceMapSet.m_DefenceLevelValue.IncreaseHPItemPercent == 0.0f )
		{
			DefenceMapSet.m_DefenceLevelValue.IncreaseHPItemPercent = 100.0f;
		}
		if( DefenceMapSet.m_DefenceLevelValue.ZombiePowerPercent == 0.0f )
		{
			DefenceMapSet.m_DefenceLevelValue.ZombiePowerPercent = 100.0f;
		}

		SortWaveInfo();

		ObjectManagerScript.PlayerScript.SetMoveLeftRightMax( DefenceMapSet.m_DefenceSideMoveDistance , DefenceMapSet.m_DefenceCharacterPos.x );
	}

	/// <summary>
	/// Flattens every wave detail of every run map set into m_WaveDefenceList, one entry per
	/// zombie. Along the way it fills the per-wave counters, the survivor notice list and the
	/// escape tile list.
	/// </summary>
	void SortWaveInfo()
	{
		float WaveStartTime = 0.0f;
		float MaxSpawnTime = 0.0f;
		float PrevWavesTime = 0.0f;

		for( int MapIndex = 0 ; MapIndex < m_MapSetRunList.Count ; ++MapIndex )
		{
			MapSet Map = m_MapSetRunList[MapIndex].GetComponent< MapSet >();

			for( int WaveIndex = 0 ; WaveIndex < Map.m_WaveInfoList.Length ; ++WaveIndex )
			{
				for( int DetailIndex = 0 ; DetailIndex < Map.m_WaveInfoList[WaveIndex].WaveInfo.Count ; ++DetailIndex )
				{
					var Detail = Map.m_WaveInfoList[WaveIndex].WaveInfo[DetailIndex].waveDetailInfo_Defence;

					// Wave number, size, spawn tile and zombie type are stored as strings and
					// parsed here. A non-numeric value throws FormatException.
					int WaveNum = int.Parse( Detail.WaveNum );
					int ZombieSize = int.Parse( Detail.ZombieSize );
					float TimeStart = Detail.ZombieTimeStart;
					float TimeEnd = Detail.ZombieTimeEnd;

					// Spawns are spread evenly from TimeStart, and the last one lands one Interval
					// before TimeEnd. Start 2, end 6, size 4 gives an interval of 1 and times 2,
					// 3, 4 and 5 after WaveStartTime. A size of 0 adds no entries.
					float Duration = TimeEnd - TimeStart;
					float Interval = Duration / ZombieSize;

					// Wave 0 starts at once. Other waves start at the create time of the first
					// detail in their wave info, or at the map set's common time plus idle time
					// when that create time is 0.
					if( WaveNum == 0 )
					{
						WaveStartTime = 0.0f;
					}
					else if( Map.m_WaveInfoList[WaveIndex].WaveInfo[0].waveDetailInfo_Defence.ZombieCreateTime == 0.0f )
					{
						WaveStartTime = Map.GetCommonTime() + Map.GetCommonIdleTime();
					}
					else
					{
						WaveStartTime = Map.m_WaveInfoList[WaveIndex].WaveInfo[0].waveDetailInfo_Defence.ZombieCreateTime;
					}

					for( int k = 0 ; k < ZombieSize ; ++k )
					{
						DefenceWaveInfo Info;
						Info = new DefenceWaveInfo();

						Info.WaveNum = WaveNum;
						Info.SpawnTime = WaveStartTime + ( TimeStart + Interval * k );
						Info.SpawnNum = int.Parse( Detail.SpawnNum );
						Info.ZombieType = int.Parse( Detail.ZombieType );
						Info.ZombieSpeed = Detail.ZombieSpeed;
						Info.DefenceActionList = Detail.DefenceActionList;
						Info.ZombieCreateAnimaition = Detail.ZombieCreateAnimaition;
						Info.ZombieRegenTime = Detail.ZombieRegenTime;

						if( WaveNum == 0 )
						{
							Info.InitCreateZombie = true;
						}
						else
						{
							Info.InitCreateZombie = false;
						}

						// m_RegenMode turns on once any entry has a regen delay, and it stays on.
						if( !m_RegenMode && Info.ZombieRegenTime > 0.0f )
						{
							m_RegenMode = true;
						}

						// MaxSpawnTime tracks the latest spawn in this wave-info block. After the
						// block it is added to PrevWavesTime, which is used to estimate full-game
						// times for later blocks.
						if( Info.SpawnTime >= MaxSpawnTime )
						{
							MaxSpawnTime = Info.SpawnTime;
						}

						// Entries whose prefab name contains "SV" are counted as survivors.
						if( ObjectManagerScript.ManagerEnemyScript.DefenceZombieList[Info.ZombieType].name.Contains( "SV" ) )
						{
							SurvivorTypeList.Add( ( int )ObjectManagerScript.ManagerEnemyScript.DefenceZombieList[Info.ZombieType].GetComponent< Survivor >().Def_SurvivorType );

							if( !m_Survivors_Per_Wave.ContainsKey( WaveNum ) )
							{
								m_Survivors_Per_Wave.Add( WaveNum , 1 );
							}
							else
							{
								m_Survivors_Per_Wave[WaveNum]++;
							}

							DefSurvivorSpawnInfo SpawnInfo = new DefSurvivorSpawnInfo();

							// Survivor notice time on the full-game clock: block 0 uses its own
							// time, and later blocks add the summed latest times of earlier
							// blocks. For example, block 0 ending at 10 plus a survivor at 4 in
							// block 1 gives 14. PrevWavesTime is not reset between map sets.
							if( WaveIndex == 0 )
							{
								m_SurvivorSpawnTime = Info.SpawnTime;
							}
							else
							{
								m_SurvivorSpawnTime = PrevWavesTime + Info.SpawnTime;
							}

							SpawnInfo.SpawnNum = Info.SpawnNum;
							SpawnInfo.SpawnTime = m_SurvivorSpawnTime;

							// Wave 0 survivors spawn at load time, so they get no notice.
							if( WaveNum != 0 )
							{
								m_DefSurvivorSpawnInfo.Add( SpawnInfo );
							}

							for( int ActionIndex = 0 ; ActionIndex < Info.DefenceActionList.Count ; ++ActionIndex )
							{
								// The escape tile is the SpawnNum of the Move step just before the
								// Esc step, and each tile is listed once.
								if( Info.DefenceActionList[ActionIndex].DefenceType == DefenceActionType.eDefenceActionEsc )
								{
									Info.EscSurvivor = true;

									int EscSpawnNum = Info.DefenceActionList[ActionIndex - 1].ActionMove.SpawnNum;
									bool IsExist = false;

									if( m_DefExcapeSpawnNumInfoList.Count == 0 )
									{
										m_DefExcapeSpawnNumInfoList.Add( Info.DefenceActionList[ActionIndex - 1].ActionMove.SpawnNum );
									}
									else
									{
										for( int i = 0 ; i < m_DefExcapeSpawnNumInfoList.Count ; ++i )
										{
											if( m_DefExcapeSpawnNumInfoList[i] == EscSpawnNum )
											{
												IsExist = true;
											}
										}

										if( !IsExist )
										{
											m_DefExcapeSpawnNumInfoList.Add( Info.DefenceActionList[ActionIndex - 1].ActionMove.SpawnNum );
										}
									}
								}
							}
						}

						if( !m_Counts_Per_Wave.ContainsKey( WaveNum ) )
						{
							m_Counts_Per_Wave.Add( WaveNum , 1 );
						}
						else
						{
							m_Counts_Per_Wave[WaveNum]++;
						}

						m_WaveDefenceList.Add( Info );
					}
				}

				PrevWavesTime += MaxSpawnTime;
				MaxSpawnTime = 0.0f;
			}
		}
	}

	public DefenceModeKind GetDefneceModeType()
	{
		return m_ModeType;
	}

	public DefenceWaveKind GetDefenceWaveType()
	{
		return m_WaveType;
	}

	/// <summary>
	/// Both survivor modes start the on-screen counter full. SAVE does so only when the schedule
	/// contains survivors.
	/// </summary>
	public void SetDefenceMode()
	{
		m_ModeType = m_MapSetRunList[0].GetComponent< MapSet >().GetDefenceModeMissionInfo().ModeType;
		m_WaveType = m_MapSetRunList[0].GetComponent< MapSet >().GetDefenceModeMissionInfo().WaveType;

		m_TotalCount = m_MapSetRunList[0].GetComponent< MapSet >().GetDefenceModeMissionInfo().DetailInfo.TotalCount;
		m_ClearCount = m_MapSetRunList[0].GetComponent< MapSet >().GetDefenceModeMissionInfo().DetailInfo.ClearCount;
		m_FailCount = m_MapSetRunList[0].GetComponent< MapSet >().GetDefenceModeMissionInfo().DetailInfo.FailCount;

		if( m_ModeType == DefenceModeKind.SURVIVOR_EXCAPE )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_SurvivorCounter( m_TotalCount , m_TotalCount );
			m_RemainCount = m_TotalCount;
		}

		if( m_ModeType == DefenceModeKind.SAVE && SurvivorTypeList.Count > 0 )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_SurvivorCounter( m_TotalCount , m_TotalCount );
			m_RemainCount = m_TotalCount;
		}
	}

	/// <summary>
	/// Spawns the head entry once its time is within the wave timer, and passes LastZombie when it
	/// is the final entry. The two branches do the same work; the wave kinds differ only in how
	/// Update and NowSpawn move the timer.
	/// </summary>
	void CheckNextWave()
	{
		if( !m_WaveRun )
		{
			return;
		}

		if( m_WaveDefenceList.Count >= 1 )
		{
			if( m_WaveType == DefenceWaveKind.SEQUENTIAL || m_WaveType == DefenceWaveKind.KILL_ALL_WAVE_ZOMBIE )
			{
				if( m_WaveDefenceList[0].SpawnTime <= m_WaveElapsedTime )
				{
					if( m_WaveDefenceList.Count == 1 )
					{
						NowSpawn( m_WaveDefenceList[0] , false , true );
					}
					else
					{
						NowSpawn( m_WaveDefenceList[0] , false , false );
					}

					m_WaveDefenceList.RemoveAt( 0 );
				}
			}
			else if( m_WaveType == DefenceWaveKind.SURVIVOR_DIE_OR_EXCAPE )
			{
				if( m_WaveDefenceList[0].SpawnTime <= m_WaveElapsedTime )
				{
					if( m_WaveDefenceList.Count == 1 )
					{
						NowSpawn( m_WaveDefenceList[0] , false , true );
					}
					else
					{
						NowSpawn( m_WaveDefenceList[0] , false , false );
					}

					m_WaveDefenceList.RemoveAt( 0 );
				}
			}
		}
	}

	/// <summary>
	/// Schedules a respawn of the entry after its ZombieRegenTime. Regen passes RegenZombie as
	/// true, so the per-wave counters and the wave timer are left untouched.
	/// </summary>
	public void SetRegen( DefenceWaveInfo Info )
	{
		StartCoroutine( Regen( Info ) );
	}

	IEnumerator Regen( DefenceWaveInfo WaveInfo )
	{
		yield return new WaitForSeconds( WaveInfo.ZombieRegenTime );
		NowSpawn( WaveInfo , true , false );
	}

	/// <summary>
	/// Picks a point inside the tile's footprint on x and z and keeps the tile's height. A tile at
	/// x 10 with scale x 4 gives an x from 8 to 12. The tile's rotation is ignored.
	/// </summary>
	public Vector3 GetTileRandPosition( int SpawnNum )
	{
		Vector3 v = GetSpawnPos( SpawnNum );
		Vector3 vScale = m_TileScaleDic[ SpawnNum ];

		float RandX = Random.Range( v.x - ( vScale.x / 2 ) , v.x + ( vScale.x / 2 ) );
		float RandZ = Random.Range( v.z - ( vScale.z / 2 ) , v.z + ( vScale.z / 2 ) );

		v.x = RandX;
		v.z = RandZ;

		return v;
	}

	/// <summary>
	/// Hides the arrow five seconds after the survivor appears and drops the head of
	/// m_DefSurvivorSpawnInfo. Notices are therefore consumed in the order SortWaveInfo added them.
	/// </summary>
	IEnumerator InvisibleSurvivorArrowIndicator(int SpawnNum)
	{
		yield return new WaitForSeconds( 5.0f );

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_ArrowIndicator( false, SpawnNum );
        m_DefSurvivorSpawnInfo.RemoveAt( 0 );
	}

	/// <summary>
	/// Spawns one entry. It creates the actor on the tile, registers survivors for the counter and
	/// notices, initializes the actor and moves it to a random spot on the tile. It then updates
	/// the wave counters and starts the actor's path, possibly after a creation animation.
	/// </summary>
	void NowSpawn( DefenceWaveInfo WaveInfo , bool RegenZombie = false , bool LastZombie = false )
	{
		GameObject obj = ObjectManagerScript.ManagerEnemyScript.SpawnZombie_Defence( WaveInfo.ZombieType , GetSpawnPos( WaveInfo.SpawnNum ) );
		obj.transform.localRotation = Quaternion.Euler( GetSpawnRot( WaveInfo.SpawnNum ) );

        Zombie Script = obj.GetComponent<Zombie>();

        if (Script.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
        {	
			if( WaveInfo.WaveNum != 0 )
			{
				StartCoroutine(InvisibleSurvivorArrowIndicator( WaveInfo.SpawnNum ));
			}

            // Script now refers to the Survivor component, so the calls below go to it.
            Script = obj.GetComponent<Survivor>();
            Script.SetDef_Survivor_BornToTileNum( WaveInfo.SpawnNum );
            Script.SetDef_Esc_Suvivor( WaveInfo.EscSurvivor );

            // Every survivor spawn lowers the remaining count, including wave 0 and regens.
            m_RemainCount--;
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_SurvivorCounter( m_RemainCount , m_TotalCount );

            if (m_IsHPBonus)
            {
                obj.GetComponent<Survivor>().SetDefenceHPBonus();
            }
        }

		obj.SetActive( true );

		Script.Initialize();
		Script.SetDefWaveInfo( WaveInfo );
		Script.DefenceZombieStart();

        // This runs after initialization, so the final position is the random point rather than
        // the tile centre used at creation.
        obj.transform.position = GetTileRandPosition( WaveInfo.SpawnNum );

		// Only scheduled spawns of waves after 0 count toward their wave; regens do not.
		if( WaveInfo.WaveNum != 0 && !RegenZombie )
		{
			m_CurrentWaveNum_Cont = WaveInfo.WaveNum;

            // The count is clamped at zero.
            if (m_Counts_Per_Wave[WaveInfo.WaveNum] > 0)
            {
                m_Counts_Per_Wave[WaveInfo.WaveNum]--;
            }

			// Zero means this was the wave's last scheduled spawn. In SURVIVOR_DIE_OR_EXCAPE the
			// timer restarts, and if the wave still has survivors or this spawn is one, Update
			// waits for them through m_IsCurrentWaveEnd. SEQUENTIAL only restarts the timer.
			if( m_Counts_Per_Wave[WaveInfo.WaveNum] == 0 )
			{
				if( m_WaveType == DefenceWaveKind.SURVIVOR_DIE_OR_EXCAPE )
				{
					if( (m_Survivors_Per_Wave.ContainsKey( m_CurrentWaveNum_Cont ) && m_Survivors_Per_Wave[m_CurrentWaveNum_Cont] > 0) || (Script.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor) )
					{
						m_IsCurrentWaveEnd = true;
					}
					m_WaveElapsedTime = 0.0f;
				}
				else if( m_WaveType == DefenceWaveKind.SEQUENTIAL )
				{
					m_WaveElapsedTime = 0.0f;
				}	
			}
		}

        if (WaveInfo.ZombieRegenTime > 0.0f)
        {
            Script.SetIsDefRegenZombie(true);
        }
        else
        {
            Script.SetIsDefRegenZombie(false);
        }

		// Move steps get their target position from the tile table.
		for( int i = 0 ; i < WaveInfo.DefenceActionList.Count ; ++i )
		{
			if( WaveInfo.DefenceActionList[i].DefenceType == DefenceActionType.eDefenceActionMove )
			{
				WaveInfo.DefenceActionList[i].ActionMove.SpawnPos = GetSpawnPos( WaveInfo.DefenceActionList[i].ActionMove.SpawnNum );
			}
		}

		// Only a zombie can be flagged as the last one, never a survivor.
		if(	( LastZombie ) && ( Script.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor ) )
		{
			Script.GetComponent< Zombie >().SetDefLastZombie( true );
		}

		SetObjectList( obj );

		// 필요한 일시적인 애니메이션을 재생해 준다.
		if( RegenZombie || (	WaveInfo.ZombieCreateAnimaition == 1 ) )
		{
			if( Script.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor )
			{
				Script.PlayAnimation( 39 , WrapMode.Once , false , 0.0f );

				StartCoroutine( StartDefenceNextPath( Script , WaveInfo ) );

				// This reads step 0, so an action list with no steps throws here.
				if( WaveInfo.DefenceActionList[0].DefenceType == DefenceActionType.eDefenceActionSearch )
				{
					Script.SetSearchingState( true );
					Script.SetTrakingState( false );
					Script.SearchingStop();
				}
			}
			else
			{
				// Survivors start their path at once, even when a creation animation is requested.
				Script.SetDefencePath( WaveInfo.DefenceActionList , true );
			}
		}
		else
		{
			Script.SetDefencePath( WaveInfo.DefenceActionList , true );
		}
	}

	/// <summary>
	/// The live lists hold each spawned actor until a Delete call removes it. The UI lists hold at
	/// most 10 survivors and 20 zombies for indicators.
	/// </summary>
	List< GameObject > m_CurrentLiveSurvivorList = new List<GameObject>();
	List< GameObject > m_CurrentLiveZombieList = new List< GameObject >();

	List< GameObject > UI_SurvivorList = new List< GameObject >();
	List< GameObject > UI_ZombieList = new List< GameObject >();
	List< GameObject > UI_WallList = new List< GameObject >();


	/// <summary>
	/// The UI slot is the list count minus one at insert time, so the first survivor gets slot 0.
	/// Each new survivor is added to every live zombie's survivor list, and each new zombie is
	/// given the live survivor list. Zombies therefore learn of survivors that spawned both before
	/// and after them.
	/// </summary>
	private void SetObjectList( GameObject Obj )
	{
		if( Obj.GetComponent< Zombie >().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor )
		{
			if( UI_SurvivorList.Count < 10 )
			{
				UI_SurvivorList.Add( Obj );

				Obj.GetComponent< Survivor >().m_MySuvivorIndex = UI_SurvivorList.Count - 1;
			}

			m_CurrentLiveSurvivorList.Add( Obj );

			for( int i = 0 ; i < m_CurrentLiveZombieList.Count ; ++i )
			{
				if ((m_CurrentLiveZombieList[i] != null) && (m_CurrentLiveZombieList[i].GetComponent<Zombie>() != null))
				{
					m_CurrentLiveZombieList[i].GetComponent<Zombie>().AddSurvivorList(Obj);
				}
			}
		}
		else
		{
			if( UI_ZombieList.Count < 20 )
			{
				UI_ZombieList.Add( Obj );

				Obj.GetComponent< Zombie >().m_MyZombieIndex = UI_ZombieList.Count - 1;
			}

			m_CurrentLiveZombieList.Add( Obj );

			Obj.GetComponent< Zombie >().SetSurvivorList( m_CurrentLiveSurvivorList );
		}
	}

	/// <summary>
	/// Waits for the length of animation 39 before the actor starts its path.
	/// </summary>
	IEnumerator StartDefenceNextPath( Zombie CreateObjectScript , DefenceWaveInfo WaveInfo )
	{
		yield return new WaitForSeconds( CreateObjectScript.GetAnimDuration( 39 ) );
		CreateObjectScript.SetDefencePath( WaveInfo.DefenceActionList , true );
	}

	/// <summary>
	/// Casts a ray straight down from height 100 for up to 100 units, against mask int.MinValue,
	/// which has only bit 31 set. On a hit it snaps the actor to the hit height; the hit flag is
	/// passed on either way.
	/// </summary>
	void CheckOnBuilding( GameObject ZombieObject )
	{
		Vector3 v = ZombieObject.transform.position;

		Vector3 v2 = v;
		v2.y = 100.0f;

		Ray r;
		r = new Ray();
		r.origin = v2;
		r.direction = v - v2;

		RaycastHit hit;
		bool HitCheck = Physics.Raycast( r , out hit , 100.0f , int.MinValue );

		if( HitCheck )
		{
			Vector3 HitPos = ZombieObject.transform.position;
			HitPos.y = hit.point.y;
			ZombieObject.transform.position = HitPos;
		}

		ZombieObject.GetComponent< Zombie >().SetDefencePosOnBuilding( HitCheck );
	}

	public Vector3 GetSpawnPos( int SpawnNum )
	{
		Vector3 v = m_TilePosDic[SpawnNum];

		return v;
	}

	public Vector3 GetSpawnRot( int SpawnNum )
	{
		Vector3 v = m_TileRotDic[ SpawnNum ];

		return v;
	}

	#endregion

	#region 외부와 연동할 함수들 정리

	/// <summary>
	/// Always returns slot 0 of m_MapSetList. In UI mode with an empty slot, that is the loaded
	/// mission map set.
	/// </summary>
	public MapSet GetDefenceMapSet()
	{
		return m_MapSetList[0].GetComponent< MapSet >();
	}

	public LevelInfo.LevelValue GetLevelInfoValue()
	{
		return m_MapSetList[0].GetComponent< MapSet >().m_DefenceLevelValue;
	}


	/// <summary>
	/// Escape and save modes fail once the fail count reaches its threshold. ZOMBIEKILL returns
	/// true on every call, and NON never does.
	/// </summary>
	public bool CheckGameOver()
	{
		if( m_ModeType == DefenceModeKind.SURVIVOR_EXCAPE )
		{
			if( m_CurrentFailCount >= m_FailCount )
			{
				return true;
			}
		}
		else if( m_ModeType == DefenceModeKind.SAVE )
		{
			if( m_CurrentFailCount >= m_FailCount )
			{
				return true;
			}
		}
		else if( m_ModeType == DefenceModeKind.ZOMBIEKILL )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Acts only in UI mode and only once per game. Results are shown before the counters are
	/// reset, so the result screen receives the clear count.
	/// </summary>
	public void SetGameOver()
	{
		if( !GameObject.Find( "Game" ).GetComponent< Game2 >().m_UIMode )
		{
			return;
		}

		if( m_IsDefenceGameOver || m_IsDefenceGameClear )
		{
			return;
		}

		m_IsDefenceGameOver = true;

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowDefResult( false , GetDefneceModeType() , m_TotalCount , m_CurrentClearCount );
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageFail( false );

		m_CurrentFailCount = 0;
		m_CurrentClearCount = 0;

		SetGameEnd( false );
	}

	/// <summary>
	/// Round end is passed to the round manager apart from the result screen.
	/// </summary>
	public void SetGameOver_Cont()
	{
		ObjectManagerScript.RoundManagerScript.ProcessRoundEnd( false );
	}

	/// <summary>
	/// The wave-exhausted test needs an empty schedule and no live zombies. Escape mode clears only
	/// on its clear count, and every other mode clears on the wave test. SAVE and ZOMBIEKILL also
	/// set the clear count to the total for the result screen.
	/// </summary>
	public bool CheckGameClear()
	{
		bool bCurrentWaveClear = false;

		if( ( m_WaveDefenceList.Count <= 0 ) && ( m_CurrentLiveZombieList.Count <= 0 ) )
		{
			bCurrentWaveClear = true;
		}

		if( m_ModeType == DefenceModeKind.SURVIVOR_EXCAPE )
		{
			if( m_CurrentClearCount >= m_ClearCount )
			{
				return true;
			}
		}
		else if( m_ModeType == DefenceModeKind.SAVE )
		{
			if( bCurrentWaveClear )
			{
				m_CurrentClearCount = m_TotalCount;
				return true;
			}
		}
		else if( m_ModeType == DefenceModeKind.ZOMBIEKILL )
		{
			if( bCurrentWaveClear )
			{
				m_CurrentClearCount = m_TotalCount;
				return true;
			}
		}

		if( bCurrentWaveClear && m_ModeType != DefenceModeKind.SURVIVOR_EXCAPE )
		{
			return true;
		}

        return false;
    }

	/// <summary>
	/// Works like SetGameOver, but without the UI-mode check.
	/// </summary>
	public void SetGameClear()
	{
		if( m_IsDefenceGameClear || m_IsDefenceGameOver )
		{
			return;
		}

		m_IsDefenceGameClear = true;

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowDefResult( true , GetDefneceModeType() , m_TotalCount , m_CurrentClearCount );

		m_CurrentFailCount = 0;
		m_CurrentClearCount = 0;

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageClear( 0 , 0 , false );

		SetGameEnd( true );
	}

	public void SetGameClear_Cont()
	{
		ObjectManagerScript.RoundManagerScript.ProcessRoundEnd( true );
	}


	public bool IsDefenceFixedSideMove()
	{
		return m_IsDefenceFixedSideMove;
	}

	public Vector2 GetDefenceViewAngle()
	{
		return m_DefenceViewAngle;
	}

	/// <summary>
	/// Divides the current speed, so repeated calls compound. (4,2) with value 2 and zoom 1 gives
	/// (2,1), then (1,0.5). A zoom of 0 counts as 1.
	/// </summary>
	public void SetDefenceViewSpeed( float value , float zoomSpeedValue )
	{
        if(zoomSpeedValue == 0)
        {
            zoomSpeedValue = 1.0f;

        }
		m_DefenceViewSpeed.x /= (value * zoomSpeedValue);
		m_DefenceViewSpeed.y /= (value * zoomSpeedValue);
	}

	public void DefenceViewSpeedInit()
	{
		m_DefenceViewSpeed = m_DefenceViewSpeedInit;
	}	

	public Vector2 GetDefenceViewSpeed()
	{
		return m_DefenceViewSpeed;
	}

	#endregion

	/// <summary>
	/// Destroys everything LoadMap created, together with the map model.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();

		// 맵에서 생성된 오브젝트들을 지운다.
		for( int i = 0 ; i < m_MapObjList.Count ; ++i )
		{
			Destroy( m_MapObjList[i] );
		}
		Destroy( m_MapModel );

		m_MapObjList.Clear();
	}

	public bool GetGameClear()
	{
		return m_IsDefenceGameClear;
	}

	public bool GetGameOver()
	{
		return m_IsDefenceGameOver;
	}

    /// <summary>
    /// Lowers the survivor count of m_CurrentWaveNum_Cont, the last wave that spawned, which need
    /// not be the survivor's own wave. The dictionary indexer throws if that wave has no survivor
    /// entry.
    /// </summary>
    public void AddCurrentWaveSurvivorsDieOrExcapeCount()
    {
        m_Survivors_Per_Wave[m_CurrentWaveNum_Cont]--;
        CheckCurrentWaveAllSurvivorsDieOrExcape();
    }

	/// <summary>
	/// Clears m_IsCurrentWaveEnd, letting the timers run again, once no survivors of the current
	/// wave remain.
	/// </summary>
	public void CheckCurrentWaveAllSurvivorsDieOrExcape()
	{
		if( m_Survivors_Per_Wave[m_CurrentWaveNum_Cont] <= 0 )
		{			
			m_IsCurrentWaveEnd = false;
		}
		else
		{
			m_IsCurrentWaveEnd = true;
		}
	}

	/// <summary>
	/// Restarts the wave timer only while a wave is waiting on its survivors.
	/// </summary>
	public void ResetWaveElapsedTime()
	{
		if( m_IsCurrentWaveEnd )
		{
			m_WaveElapsedTime = 0.0f;
		}
	}

	#region 던데스에서 인디게이터 박아 놓기!

	#region 생존자, 좀비, 탈출위치, 구조해야 할 대상 인디게이터 그림

	/// <summary>
	/// A survivor's indicator is hidden when the survivor is dead or CheckDef_WallInCamera returns
	/// true, and shown otherwise.
	/// </summary>
	public void DrawSurvivorIndicater()
	{
		if( UI_SurvivorList.Count > 0 )
		{
			for( int i = 0 ; i < UI_SurvivorList.Count ; ++i )
			{
				if( !UI_SurvivorList[i].transform.gameObject.GetComponent< Survivor >().m_IsLive )
				{
					ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_SurvivorIndicator( false , UI_SurvivorList[i].transform.position , UI_SurvivorList[i].transform.gameObject.GetComponent< Survivor >().m_MySuvivorIndex );
				}
				else
				{
					if (ObjectManagerScript.CameraMain.GetComponent<MainCamera>().CheckDef_WallInCamera(UI_SurvivorList[i].transform))
					{
                        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_SurvivorIndicator(false, UI_SurvivorList[i].transform.position, UI_SurvivorList[i].transform.gameObject.GetComponent<Survivor>().m_MySuvivorIndex);
					}
					else
					{
                        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_SurvivorIndicator(true, UI_SurvivorList[i].transform.position, UI_SurvivorList[i].transform.gameObject.GetComponent<Survivor>().m_MySuvivorIndex);
                    }
				}
			}
		}
	}

	/// <summary>
	/// Zombie indicators follow the same camera test, and the last argument is always false here.
	/// </summary>
	public void DrawZombieIndicater()
	{
		if( UI_ZombieList.Count > 0 )
		{
			for( int i = 0 ; i < UI_ZombieList.Count ; ++i )
			{
				if( ObjectManagerScript.CameraMain.GetComponent< MainCamera >().CheckDef_WallInCamera( UI_ZombieList[i].transform ) )
				{
					ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_ZombieIndicator( false , UI_ZombieList[i].transform.position , UI_ZombieList[i].GetComponent< Zombie >().m_MyZombieIndex , false );
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_ZombieIndicator( true , UI_ZombieList[i].transform.position , UI_ZombieList[i].GetComponent< Zombie >().m_MyZombieIndex , false );
				}
			}
		}
	}

	/// <summary>
	/// Escape indicators are always enabled, with the camera test passed as a separate visibility
	/// flag.
	/// </summary>
	public void DrawExcapeSpawnIndicater()
	{
        for(int i = 0; i < m_DefExcapeSpawnNumInfoList.Count; i++)
        {
			bool IsVisible = ObjectManagerScript.CameraMain.GetComponent< MainCamera >().CheckDef_WallInCamera( GetSpawnPos( m_DefExcapeSpawnNumInfoList[i] ) );
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_ExcapeIndicator( true , GetSpawnPos( m_DefExcapeSpawnNumInfoList[i] ) , m_DefExcapeSpawnNumInfoList[i] , IsVisible );
		}
	}

	/// <summary>
	/// Wall indicators follow UI_WallList, which SetGameEnd clears.
	/// </summary>
	public void DrawSaveObjectIndicater()
	{
		for( int i = 0 ; i < UI_WallList.Count ; ++i )
		{
			if( ObjectManagerScript.CameraMain.GetComponent< MainCamera >().CheckDef_WallInCamera( UI_WallList[i].transform ) )
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_WallIndicator( false , UI_WallList[i].gameObject.GetComponent< DefenceWall >().m_WallNum , UI_WallList[i].transform.position );
			}
			else
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_WallIndicator( true , UI_WallList[i].gameObject.GetComponent< DefenceWall >().m_WallNum , UI_WallList[i].transform.position );
			}
		}
	}

	/// <summary>
	/// Notices appear 3 seconds early. A survivor due at 14 shows an arrow from full time 11 until
	/// InvisibleSurvivorArrowIndicator removes the notice.
	/// </summary>
	public void DrawSpawnSurvivorNotification()
	{
		for( int i = 0 ; i < m_DefSurvivorSpawnInfo.Count ; ++i )
		{
			if( ( m_FullElapsedTime + 3.0f ) >= m_DefSurvivorSpawnInfo[i].SpawnTime )
			{
				bool IsVisible = ObjectManagerScript.CameraMain.GetComponent<MainCamera>().CheckDef_WallInCamera( GetSpawnPos( m_DefSurvivorSpawnInfo[i].SpawnNum ) );
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_ArrowIndicator( true , GetSpawnPos( m_DefSurvivorSpawnInfo[i].SpawnNum ) , m_DefSurvivorSpawnInfo[i].SpawnNum , IsVisible );
			}
		}
	}

	#endregion

	public void DeleteWallList( GameObject WallObject )
	{
		for( int i = 0 ; i < UI_WallList.Count ; ++i )
		{
			if( WallObject == UI_WallList[i] )
			{
				UI_WallList.Remove( UI_WallList[i] );
			}
		}
	}

    public int GetDieSurvivorIndex()
    {
        return DieSurvivorIndex;
    }

	/// <summary>
	/// All survivor indicators are hidden first. DrawSurvivorIndicater turns the live ones back on
	/// in the next Update while waves run.
	/// </summary>
	public void DeleteSurvivor( GameObject SurvivorObj )
	{
        if (UI_SurvivorList.Count > 0)
        {
            for (int i = 0; i < UI_SurvivorList.Count; ++i)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_SurvivorIndicator(false, UI_SurvivorList[i].transform.position, UI_SurvivorList[i].transform.gameObject.GetComponent<Survivor>().m_MySuvivorIndex);
            }
        }


		for( int i = 0 ; i < m_CurrentLiveSurvivorList.Count ; ++i )
		{
			if( m_CurrentLiveSurvivorList[i] == SurvivorObj )
			{
				m_CurrentLiveSurvivorList.Remove( SurvivorObj );
			}
		}

		for( int i = 0 ; i < UI_SurvivorList.Count ; ++i )
		{
			if( UI_SurvivorList[i] == SurvivorObj )
			{
                // Records the removed survivor's slot for GetDieSurvivorIndex.
                DieSurvivorIndex = SurvivorObj.GetComponent<Survivor>().m_MySuvivorIndex;

				UI_SurvivorList.Remove( SurvivorObj );
			}
		}
	}

	public void DeleteZombie( GameObject ZombieObj )
	{
		for( int i = 0 ; i < m_CurrentLiveZombieList.Count ; ++i )
		{
			if( m_CurrentLiveZombieList[i] == ZombieObj )
			{
				m_CurrentLiveZombieList.Remove( ZombieObj );
			}
		}

		for( int i = 0 ; i < UI_ZombieList.Count ; ++i )
		{
			if( UI_ZombieList[i] == ZombieObj )
			{
				UI_ZombieList.Remove( ZombieObj );
			}
		}
	}

	/// <summary>
	/// The UI lists are cleared first so no indicator is drawn again. Each live actor is then told
	/// whether the game was won.
	/// </summary>
	void SetGameEnd( bool IsGameClear )
	{
		UI_ZombieList.Clear();
		UI_WallList.Clear();
		UI_SurvivorList.Clear();

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.DefenceGameEnd();

		for( int i = 0 ; i < m_CurrentLiveZombieList.Count ; ++i )
		{
			m_CurrentLiveZombieList[i].GetComponent< Zombie >().SetDefGameEnd( IsGameClear );
		}
		for( int i = 0 ; i < m_CurrentLiveSurvivorList.Count ; ++i )
		{
			m_CurrentLiveSurvivorList[i].GetComponent< Survivor >().SetDefGameEnd( IsGameClear );
		}
	}

	List< GameObject > m_CurrentLiveRAttackObjList = new List<GameObject>();

	/// <summary>
	/// Adds a thrown-weapon object once; adding the same object again is ignored.
	/// </summary>
	public void AddDefenceThrowWeapon( GameObject Obj )
	{
		for( int i = 0 ; i < m_CurrentLiveRAttackObjList.Count ; ++i )
		{
			if( m_CurrentLiveRAttackObjList[i] == Obj )
			{
				return;
			}
		}

		m_CurrentLiveRAttackObjList.Add( Obj );
	}

	public void DeleteDefenceThrowWeapon( GameObject Obj )
	{
		m_CurrentLiveRAttackObjList.Remove( Obj );
	}

	public List< GameObject > GetDefenceThrowWeapon()
	{
		return	m_CurrentLiveRAttackObjList;
	}

	#endregion

	/// <summary>
	/// These counters are compared with the mission thresholds in CheckGameClear and CheckGameOver.
	/// </summary>
	public void AddClearCount()
	{
		m_CurrentClearCount++;
	}

	public void AddFailCount()
	{
		m_CurrentFailCount++;
	}

	public bool GetDefRealStart()
	{
		return m_IsGameRealStart;
	}

    /// <summary>
    /// Opens or closes the gate that Update checks before running any wave logic.
    /// </summary>
    public void SetDefRealStart( bool b )
    {
        m_IsGameRealStart = b;
    }

	/// <summary>
	/// Shows the start notice for the current mode.
	/// </summary>
	public void StartDefNotice()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowDefNotice( GetDefneceModeType() );
	}
}
