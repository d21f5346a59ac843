/*
 * Serves as the central registry and factory for the game's scene objects. It holds references to
 * the cameras, managers, data tables and object pools, and gets each one by reusing a scene object
 * found by name or by instantiating a prefab from Resources. Setup runs in stages: Initialize
 * first, then CreateUIManager and the CreateInitData coroutine for shared managers and tables,
 * then the CreateGamePlayData coroutine. CreateGamePlayData leaves most gameplay objects inactive
 * and recorded in GamePlayObjectList until InitGamePlayObject switches them on, and
 * DestroyGamePlayData tears that stage down. The Get methods hand out pooled objects and record
 * them in InGamePoolObjectList, so ResetInGamePoolObject and the berserker-mode methods can reach
 * everything currently spawned. Stage instances are pooled by map number, and the mission helpers
 * pack world, act, mission and difficulty numbers into decimal digit fields of one int.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Not derived from MonoBehaviour, so it uses the static Object.Instantiate, Object.Destroy and
/// GameObject.Find calls, and its IEnumerator methods only run as coroutines when a caller starts
/// them.
/// </summary>
public class ObjectManager
{
	// Drop item object ids (2003 + DropItem.eITEM_TYPE); NONE drops nothing.
	public enum EItemType { NONE = 0, ITEM_RELOAD = 2006, ITEM_SMASH = 2007 }
	//*공용
	[HideInInspector] public GameObject DirectionalLight;	//빛
	public Camera					CameraMain;				//실제 메인 카메라
	public Camera					CameraUIMain;			//필드에서 보여지는 카메라
	public Camera					CameraUIPopup;			//UI에서 보여지는 카메라
	public Camera					CameraInGame;			//인게임 트리거용 카메라
	public Camera					CameraEffect;			//2D 이펙트 카메라

	public GameObject Player;								//괴수
	public Player PlayerScript;

	//*라운드 시스템-스테이지 제어//
	public GameObject StageManager;							//스테이지 제어
	/// <summary>
	/// Stage manager used by the rest of the game; CreateGamePlayData points it at the manager
	/// chosen for the current mode, and ChangeMode_NormalStage or ChangeMode_BerserkerStage swaps
	/// it later.
	/// </summary>
	public StageManager StageManagerScript;					//스테이지 제어
	public GameObject NitroManager;							//니트로오브아워글래스 매니져
	public NitroManager_PVP NitroManagerScript_PVP;			//니트로오브아워글래스 매니져
	public GameObject StageManager_New;						//스테이지 제어
	private StageManager_New StageManagerScript_New;		//스테이지 제어
	public GameObject StageManager_Normal;					//스테이지 제어_일반
	/// <summary>
	/// In the new-survival, defence, PVP and infinity branches this also holds that mode's script,
	/// so ChangeMode_NormalStage restores the mode's own manager rather than a normal one.
	/// </summary>
	public StageManager StageManagerScript_Normal;			//스테이지 제어_일반
	public GameObject StageManager_Berserker;				//스테이지 제어_광전사
	/// <summary>
	/// Stays null unless CreateGamePlayData took the normal branch and its berserker condition
	/// held; ChangeMode_BerserkerStage copies whatever value it has.
	/// </summary>
	public StageManager StageManagerScript_Berserker;		//스테이지 제어_광전사
	public GameObject StageManager_NewSurvival;				//스테이지 제어_새로운 서바이벌
	public StageManager_NewSurvival StageManagerScript_NewSurvival;			//스테이지 제어_새로운 서바이벌
	public GameObject StageManager_Defence;					//스테이지 제어_디펜스
	public StageManager_Defence StageManagerScript_Defence;	//스테이지 제어_디펜스
	public GameObject StageManager_PVP;						//스테이지 제어_PVP
	public StageManager_PVP StageManagerScript_PVP;			//스테이지 제어_PVP
	public GameObject StageManager_Infinity;				//스테이지 제어_무한모드
	public StageManager_Infinity StageManagerScript_Infinity;//스테이지 제어_무한모드

	//*인게임 볼륨오프젝트*	
	public GameObject TutorialManager;										//튜토리얼매니져
	public TutorialManager TutorialManagerScript;							//튜토리얼매니져
	public GameObject MapTimeConfig;										//맵 모드 제어
	public MapTimeConfig MapTimeConfigScript;								//맵 모드 제어d
	public GameObject WeaponManager;										//무기 관리자
	public ManagerWeapon WeaponManagerScript;								//무기 관리자

	//*인게임 기본 매니져*//
	public GameObject InputManager;											//인게임 입력 관리자
	public ManagerInput InputManagerScript;									//인게임 입력 관리자
	public GameObject SoundManager;											//사운드 관리자
	public SoundManager SoundManagerScript;									//사운드 관리자
	public GameObject EventManager;											//이벤트 관리자
	public EventManager EventManagerScript;									//이벤트 관리자

	//*리소스 매니져*//
	public GameObject ResourceManager;										//리소스 관리자
	public ResourceManager ResourceManagerScript;							//리소스 관리자

	//*에너미 매니져(CharacterManager를 승격시킨것)
	public GameObject EnemyManager;											//에너미 관리자
	public ManagerEnemyNew ManagerEnemyScript;								//에너미 관리자

	public GameObject ZombieAnimManager;									//Zombie 공용 Anim Manager
	public ZombieAnimManager ZombieAnimManagerScirpt;						//Zombie 공용 Anim Manager

	public GameObject PCAnimManager;										//PC 캐릭터 공용 Anim Manager
	public PCAnimManager PCAnimManagerScirpt;								//PC 캐릭터 공용 Anim Manager
	public GameObject UIAnimManager;										//PC 캐릭터 공용 Anim Manager
	public PCAnimManager_UI UIAnimManagerScirpt;							//PC 캐릭터 공용 Anim Manager

	//*스코어 매니져*//
	public GameObject ScoreManager;											//점수 관리자
	public ScoreManager ScoreManagerScript;									//점수 관리자

	//*캐릭터 매니져*//
	public GameObject CharacterManager;										//캐릭터  관리자
	public CharacterManager CharacterManagerScript;							//캐릭터  관리자

	//*크로스헤어 매니져*//
	public GameObject CrossHairManager;										//크로스헤어 매니져
	public CrossHairManager CrossHairManagerScript;							//크로스헤어 매니져

	//*인게임 공용 매니저*//
	public GameObject ComManager;											//인게임 공용 매니저


	//*셋팅(Config)*//
	public GameObject ConfigManager;										//설정 매니져
	public ConfigInput ConfigInputScript;									//설정 매니져
	public ConfigScore ConfigScoreScript;									//설정 매니져
	public ConfigCamera ConfigCameraScript;									//설정 매니져
	public ConfigCrossHair ConfigCrossHairScript;							//설정 매니져
	public ConfigGame ConfigGameScript;										//설정 매니져
	public ConfigSystem ConfigSystemScript;									//설정 매니져

	//*생존자 팀 매니져*//
	public SurvivorManager SurvivorManagerScript;	//생존자 팀 매니져

	//*인게임 이펙트*//
	public EffectManager2 EffectManagerScript;		//인게임 이펙트
	
	//*인게임 스테이지 리스트*//
	public GameObject StageList;					//인게임 스테이지 리스트
	public MapList StageListScript;					//인게임 스테이지 리스트

	//*인게임 라운드 매니저*//
	public GameObject RoundManager;					//인게임 라운드 매니저
	public RoundManager RoundManagerScript;			//인게임 라운드 매니저

	//*인게임 2D 이펙트*//
	public GameObject _2DEffect;					//인게임 2D 이펙트

	//*인게임 보상 매니저 *//
	public GameObject InGameReward;					//인게임 보상 매니저
	public InGameReward InGameRewardScript;			//인게임 보상 매니저

	//*건 리스트 *//
	public GameObject GunList;						//건 리스트
	public GunList GunListScript;					//건 리스트

	//건 어빌리티 리스트 
	public GameObject GunAbilityList;					//무기 어빌리티 리스트
	public GunAbilityList GunAbilityListScript;			//무기 어빌리티 리스트
	public EquipmentAbilityList EquipmentAbilityListScript;	//어빌리티 매니저

	//*NPC 건 리스트 *//
	public GameObject NPCGunList;					//NPC건 리스트
	public NPCGunList NPCGunListScript;				//NPC건 리스트

	//*건 어빌리티 테이블*//
	public GameObject GunAbilityTable;					//무기 어빌리티 테이블
	public GunAbilityTable GunAbilityTableScript;		//무기 어빌리티 테이블

	//*건 경험치 테이블*//
	public GameObject GunExpTable;					//무기 경험치 테이블
	public GunExpTable GunExpTableScript;			//무기 경험치 테이블

	public GameObject PetManager;					//펫매니져
	public PetManager PetManagerScript;				//펫매니져

	public GameObject ItemManager;					//아이템매니져
	public ItemManager ItemManagerScript;			//아이템매니져

	public GameObject BRARIVELDataTable;					//BRARIVEL 데이터 테이블	
	public MissionTable MissionTableScript;	
	public AccountTable AccountTableScript;	
	public ProductTable ProductTableScript;	
	public CharacterTable CharacterTableScript;
	public DayBonusTable DayBonusTableScript;
	public QuestTable QuestTableScript;
	public EquipmentTable EquipmentTableScript;

	public GameObject BRARIVELStringTable;				//BRARIVEL 스트링 테이블
	public StringTable BRARIVELStringTableScript;	

	public SearchDogTable SearchDogTableScript;

	public WeaponTranscendTable WeaponTranscendTableScript;
	public PVPInfoTable PVPInfoTableScript;
	public EquipmentCostTable EquipmentCostTableScript;

	//////////////////////////////////////////////////////////////////UI

	public GameObject UIManager;					//UI 매니져
	public UIManager UIManagerScript;				//UI 매니져

	public GameObject ImageManager;					//image 매니져
	public ImageManager ImageManagerScript;			//image 매니져

	public GameObject LoginManager;					//로그인 매니져
	public LoginManager LoginManagerScript;			//로그인 매니져
	//////////////////////////////////////////////////////////////////
	public GameObject CPIMessageManager;			//CPI 메시지 매니저


	public GameObject EffectManager;				//이펙트 매니저
	//*오브젝트 풀링*//



	//*좀비 투척무기*//////////////////////////////////////////////////////////////////////
	public List<ZombieFomation>		ZombieFomationPool;//좀비 포메이션
	/// <summary>
	/// One pool per throwable prefab; GetThrowWeapon picks a pool by comparing prefab names, not by
	/// id.
	/// </summary>
	public List<ObjectPool>			ZombieRangerWeaponList;//중거리,장거리 무기 오브젝트
	public ObjectPool				ZombieLaserWeaponList;//레이저 투척 무기 오브젝트
	////////////////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////
	////*드롭 아이템*/////////////////////////////////////////////////////////////////////////
	public ObjectPool				CoinPool1;//코인오브젝트
	public ObjectPool				CoinPool2;//코인오브젝트
	public ObjectPool				CoinPool3;//코인오브젝트
	/// <summary>
	/// Reassigned for every item in CreateGamePlayData, so afterwards it refers to the last item's
	/// pool, which is also an entry of ItemObjectList.
	/// </summary>
	public ObjectPool				ItemPool;//아이템오브젝트
	////////////////////////////////////////////////////////////////////////////////////////
	//도우미
	public ObjectPool				TargetBoardPool;
	////생존자 응답 말풍선
	public ObjectPool				SurvivorProfilePool;
	public ObjectPool				SurvivorTextPool;
	////생존자 오브젝트
	public List<ObjectPool>			SurvivorList;
	////헌터 오브젝트 
	public List<ObjectPool>			HunterList;
	/// <summary>
	/// Pools keyed by their load order index from Resources.LoadAll, the same scheme HunterList
	/// uses.
	/// </summary>
	public List<ObjectPool>			HunterZombieList;
	////어시스트 타겟 가능
	private ObjectPool				m_SurvivorAttackAllowObjPool;
	////하늘 콤보 관련
	private ObjectPool				m_SkyComboArrowObjPool;
	////헌터 박스
	public ObjectPool				BoxPool;
	////스테이지 오브젝트
	public List<ObjectPool>			StageObjectList;
	////////////////////////////////////////////////////////////////////////////////////////
	public List<ObjectPool>			ItemObjectList;
	/// <summary>
	/// Long-lived gameplay objects created in CreateGamePlayData; InitGamePlayObject activates them
	/// and DestroyGamePlayData destroys and clears them.
	/// </summary>
	public List<GameObject>			GamePlayObjectList;
	/// <summary>
	/// Filled by the Get methods and AddInGamePoolObject; ResetInGamePoolObject,
	/// GetShooterBallList, GetGettableBottleList and StartBerserkerMode all walk this list.
	/// </summary>
	public List<GameObject>			InGamePoolObjectList;//인게임에서 나온 오브젝트 저장 하여 √
	public Util 					Util;
	/// <summary>
	/// Holds exactly the objects StartBerserkerMode switched off, so FinishBerserkerMode turns back
	/// on only those and not objects that were already inactive.
	/// </summary>
	public List<GameObject> 		m_BerserkerModeObjSaveList = new List<GameObject>();	//광전사 모드에서 꺼진 오브젝트 저장
	public GameObject 				PlayerColliderSet;										//PC 충돌체
	
	/// <summary>
	/// Inactive stage instances waiting to be handed out; AllocStage removes an entry and
	/// ReleaseStage adds one back, so a stage in use is never in the list.
	/// </summary>
	private List<GameObject>		m_StagePool;					//스테이지 풀
	/// <summary>
	/// Pool of InvisibleMapStage instances used by AllocInvisibleStage and, in PVP and infinity
	/// modes, refilled by ReleaseStage.
	/// </summary>
	private List<GameObject>		m_InvisibleStagePool;			//스테이지 풀 미리 랜더 시키기위한 스테이지들
	/// <summary>
	/// Created only when running in the Windows editor, purely as a parent to group pooled stage
	/// instances in the hierarchy.
	/// </summary>
	private GameObject				m_StageParent;
	/// <summary>
	/// Used only by Vibrating, and only on Android.
	/// </summary>
	private PluginTest				m_AndroidPluginTest;



	/// <summary>
	/// Must run before CreateGamePlayData and the Get methods, because they add to
	/// GamePlayObjectList and InGamePoolObjectList, which exist only after this call.
	/// </summary>
	public bool Initialize()
	{
		// Requires a scene object named "Game" carrying a PluginTest component; GetComponent
		// throws here if the "Game" object is absent.
		m_AndroidPluginTest = GameObject.Find("Game").GetComponent<PluginTest>();
		
		// Replacing the lists drops any entries from an earlier session without destroying those
		// objects.
		GamePlayObjectList = new List<GameObject>();
		Util = new Util();
		InGamePoolObjectList = new List<GameObject>();
		return true;
	}

	//UI 매니져와 모든 UI는 화면을 넘어갈때 부터 계속 가지고 있어야 하는 UI
	public bool CreateUIManager()
	{
		// The leading slash restricts the search to root-level objects, so a UIManager nested
		// under another object is not reused.
		UIManager = GameObject.Find("/UIManager");
		
		if (UIManager == null)
		{
			UIManager = Object.Instantiate(Resources.Load("Prefabs/UI/UIManager",typeof(GameObject))) as GameObject;
			UIManager.name = "UIManager";
		}
		// Initialize runs on every call, including when an existing UIManager was reused.
		UIManagerScript = UIManager.GetComponent<UIManager>();
		UIManagerScript.Initialize();
		
		////////////////////////////////////로그인 매니저
		LoginManager = Object.Instantiate(Resources.Load("Prefabs/Manager/LoginManager", typeof(GameObject))) as GameObject;
		// Unlike the UI manager, no scene search is made here, so every call instantiates another
		// LoginManager.
		LoginManager.name = "LoginManager";
		LoginManagerScript = LoginManager.GetComponent<LoginManager>();
		LoginManagerScript.Initialize();

		return true;
	}


	//타이틀에서 시작시 만들어지는 데이터들
	public IEnumerator CreateInitData(bool Wait)
	{
		// With Wait true the coroutine spreads its work over frames after a short delay; with Wait
		// false it never yields before its final yield break, so the first MoveNext does all the
		// work.
		if (Wait)
		{
			yield return new WaitForSeconds(0.2f);	//0.2초 대기
		}

		//이미지 매니져 초기화
		ImageManager = Object.Instantiate(Resources.Load("Prefabs/Manager/ImageManager", typeof(GameObject))) as GameObject;
		ImageManager.name = "ImageManager";
		ImageManagerScript = ImageManager.GetComponent<ImageManager>();
		ImageManagerScript.Initialize();

		//생존자 팀 초기화
		var Survivormanager = GameObject.Find("_GD_SurvivorManager");
		// The same find-by-name, else instantiate-and-rename pattern repeats for most managers
		// below; renaming matters because Instantiate gives the copy a "(Clone)" suffix and a
		// later Find by name would miss it.
		if (Survivormanager == null)
		{
			Survivormanager = Object.Instantiate(Resources.Load("Prefabs/Manager/SurvivorManager",typeof(GameObject))) as GameObject;
			Survivormanager.name = "_GD_SurvivorManager";
		}
		SurvivorManagerScript = Survivormanager.GetComponent<SurvivorManager>();

		//이벤트 매니져 초기화
		EventManager = GameObject.Find("EventManager");
		if (EventManager == null)
		{
			EventManager = Object.Instantiate(Resources.Load("Prefabs/Manager/EventManager",typeof(GameObject))) as GameObject;
			EventManager.name = "EventManager";
		}
		EventManagerScript = EventManager.GetComponent<EventManager>();

		//사운드 매니져 초기화
		SoundManager = GameObject.Find("SoundManager");
		if (SoundManager == null)
		{
			SoundManager = Object.Instantiate(Resources.Load("Prefabs/Manager/SoundManager",typeof(GameObject))) as GameObject;
			SoundManager.name = "SoundManager";
		}
		SoundManagerScript = SoundManager.GetComponent<SoundManager>();

		//건 리스트 초기화
		if(GunList == null)
		{
			// Only reached when the GunList field is null; no scene search is made, so a GunList
			// still held from an earlier call is reused as is.
			GunList = Object.Instantiate(Resources.Load("Prefabs/Weapon/Gun/GunList",typeof(GameObject))) as GameObject;
			GunList.name = "GunList";
		}
		GunListScript = GunList.GetComponent<GunList>();

		//건 어빌리티 리스트 초기화
		GunAbilityList = GameObject.Find("/GunAbilityList");
		if (GunAbilityList == null)
		{
			// This keeps the loaded prefab asset itself rather than an instance, and renames that
			// asset. BRARIVELStringTable and StageList below are handled the same way.
			GunAbilityList = Resources.Load("Prefabs/Weapon/Gun/GunAbilityList",typeof(GameObject)) as GameObject;
			GunAbilityList.name = "GunAbilityList";
		}
		GunAbilityListScript = GunAbilityList.GetComponent<GunAbilityList>();
		// Both ability scripts are read from the same GunAbilityList object, so that object must
		// carry GunAbilityList and EquipmentAbilityList components.
		EquipmentAbilityListScript = GunAbilityList.GetComponent<EquipmentAbilityList>();

		//NPC 건 리스트 초기화
		if (NPCGunList == null)
		{
			NPCGunList = Object.Instantiate(Resources.Load("Prefabs/Weapon/Gun/NPCGunList",typeof(GameObject))) as GameObject;
			NPCGunList.name = "NPCGunList";
		}
		NPCGunListScript = NPCGunList.GetComponent<NPCGunList>();
		// NPC weapon data is loaded on every call, regardless of m_UIMode.
		NPCGunListScript.Load();	//무기 정보 로드

		if (Wait)
		{
			yield return null;	//모든 작업이 한프레임으로 끝나면 다음 프레임 기다림
		}

		//무기 어빌리티 테이블 생성
		if(GunAbilityTable == null)
		{
			GunAbilityTable = Object.Instantiate(Resources.Load("Prefabs/Table/GunAbilityTable", typeof(GameObject))) as GameObject;
			GunAbilityTable.name = "GunAbilityTable";
		}
		GunAbilityTableScript = GunAbilityTable.GetComponent<GunAbilityTable>();
		// The ability table component is always fetched, but its data is loaded only when the
		// Game2 component reports m_UIMode.
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			GunAbilityTableScript.Load();
		}
		//BRARIVEL 데이터 테이블 생성
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			if(BRARIVELDataTable == null)
			{
				// Without m_UseDLC the table comes from Resources; with it, the downloaded asset
				// bundle is tried first.
				if(!GameObject.Find("Game").GetComponent<Game2>().m_UseDLC)
				{
					BRARIVELDataTable = Object.Instantiate(Resources.Load("Prefabs/Table/BRARIVELDataTable", typeof(GameObject))) as GameObject;
				}
				else
				{
					WWW Asset = GameObject.Find("Game").GetComponent<DownloadResourceManager>().GetAssetBundle(DownloadResourceManager.AssetBundleType.dmgdatatable);
					// A null bundle from DownloadResourceManager falls back to the bundled
					// Resources prefab, so the table always gets created.
					if(Asset == null)
					{
						BRARIVELDataTable = Object.Instantiate(Resources.Load("Prefabs/Table/BRARIVELDataTable", typeof(GameObject))) as GameObject;
					}
					else
					{
						// Instantiates the bundle's main asset and casts it to a GameObject; a
						// main asset of another type would leave the table null.
						BRARIVELDataTable = Object.Instantiate(Asset.assetBundle.mainAsset) as GameObject;
					}
				}                                                            	
				BRARIVELDataTable.name = "BRARIVELDataTable";
			}
			// Every table component here is read from the one BRARIVELDataTable object, so that prefab
			// or bundle must carry all of them.
			AccountTableScript = BRARIVELDataTable.GetComponent<AccountTable>();	
			AccountTableScript.Load();
							
			MissionTableScript = BRARIVELDataTable.GetComponent<MissionTable>();			
			MissionTableScript.Load();
			
			ProductTableScript = BRARIVELDataTable.GetComponent<ProductTable>();	
			ProductTableScript.Load();
		
			CharacterTableScript = BRARIVELDataTable.GetComponent<CharacterTable>();	
			CharacterTableScript.Load();
		
			DayBonusTableScript = BRARIVELDataTable.GetComponent<DayBonusTable>();	
			DayBonusTableScript.Load();
		
			QuestTableScript = BRARIVELDataTable.GetComponent<QuestTable>();	
			QuestTableScript.Load();
			
			EquipmentTableScript = BRARIVELDataTable.GetComponent<EquipmentTable>();	
			EquipmentTableScript.Load();
			
			SearchDogTableScript = BRARIVELDataTable.GetComponent<SearchDogTable>();	
			SearchDogTableScript.Load();
			
			WeaponTranscendTableScript = BRARIVELDataTable.GetComponent<WeaponTranscendTable>();
			WeaponTranscendTableScript.Load();

			PVPInfoTableScript = BRARIVELDataTable.GetComponent<PVPInfoTable>();
			PVPInfoTableScript.Load();

			EquipmentCostTableScript = BRARIVELDataTable.GetComponent<EquipmentCostTable>();
			EquipmentCostTableScript.Load();

			//BRARIVEL 문자열 테이블 생성
			if(BRARIVELStringTable == null)
			{
				BRARIVELStringTable = Resources.Load("Prefabs/Table/BRARIVELStringTable", typeof(GameObject)) as GameObject;
				BRARIVELStringTable.name = "BRARIVELStringTable";
			}
			BRARIVELStringTableScript = BRARIVELStringTable.GetComponent<StringTable>();	
			// The string table is loaded after the data tables, still only inside the m_UIMode
			// block.
			BRARIVELStringTableScript.Load();
		}

		if (Wait)
		{
			yield return null;
		}

		//방향성 라이트 생성
		DirectionalLight = GameObject.Find("Directional light");
		// Reuses a scene light named "Directional light" and only instantiates the prefab when
		// none exists.
		if(DirectionalLight == null)
		{
			DirectionalLight = Object.Instantiate(Resources.Load("Prefabs/Etc/Directional light",typeof(GameObject))) as GameObject;
			DirectionalLight.name = "Directional light";
		}

		//건 경험치 테이블
		if(GunExpTable == null)
		{
			GunExpTable = Object.Instantiate(Resources.Load("Prefabs/Table/GunExpTable",typeof(GameObject))) as GameObject;
			GunExpTable.name = "GunExpTable";
		}
		GunExpTableScript = GunExpTable.GetComponent<GunExpTable>();
		// As with the ability table, the component is always fetched but loaded only in m_UIMode.
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			GunExpTableScript.Load();
		}
		// Ends the coroutine; nothing after the expiry checks above remains to run.
		yield break;
	}

	public bool DestroyInitData()
	{
		// Destroys only the UIManager object; the UIManager field keeps its reference, which Unity
		// then reports as null once the destroy completes.
		Object.Destroy(UIManager);

		return true;
	}

	//게임 시작시 만들어지는 데이터들
	public bool CreateCommonData()
	{
		return true;
	}

	//게임 끝났을때 파괴되는 데이터들
	public bool DestroyCommonData()
	{
		// Same teardown as DestroyInitData: only the UIManager object is destroyed.
		Object.Destroy(UIManager);
		return true;
	}

	//게임 시작시 만들어지는 데이터들
	public IEnumerator CreateGamePlayData(bool Wait)
	{

		//*인게임 스테이지 리스트*/
		StageList = GameObject.Find("StageList");
		if (StageList == null)
		{
			StageList = Resources.Load("Prefabs/Stage/StageList",typeof(GameObject)) as GameObject;
			StageList.name = "StageList";
		}
		// MapList must be loaded here, before CreateStagePool at the end of this coroutine reads
		// m_MapList.
		StageListScript = StageList.GetComponent<MapList>();
		StageListScript.Load();

		// Progress is reported through UIManagerScript, so CreateUIManager must have run first;
		// the gauge values rise 5, 20, 30, 50, 70, 100 and are only sent when Wait is true.
		if (Wait)
		{
			UIManagerScript.LoadingGage(5);	//5%
			yield return null;
		}

		//*인게임 2D 이펙트*/
		_2DEffect = GameObject.Find("2DEffect");
		if(_2DEffect == null)
		{
			_2DEffect = Object.Instantiate(Resources.Load("Prefabs/Effect/2DEffect",typeof(GameObject))) as GameObject;
			_2DEffect.name = "2DEffect";
		}
		// The effect camera is taken from a child named "Camera" of the 2DEffect object; the sky
		// combo and assist-target objects are later parented under this same root.
		CameraEffect = _2DEffect.transform.Find("Camera").camera;
		GamePlayObjectList.Add(_2DEffect);
		// Objects are deactivated right after being registered; InitGamePlayObject later turns
		// each one on and calls its BaseBehaviour.Initialize.
		_2DEffect.SetActive(false);

		//*설정 매니져*
		var ConfigManager = GameObject.Find("_GD_ConfigManager");
		if (ConfigManager == null)
		{
			ConfigManager = Object.Instantiate(Resources.Load("Prefabs/Manager/ConfigManager",typeof(GameObject))) as GameObject;
			ConfigManager.name = "_GD_ConfigManager";
		}

		// The local variable shadows the ConfigManager field, so only the six Config scripts are
		// stored and the field itself is not assigned; EffectManager and CrossHairManager below
		// follow the same pattern.
		ConfigInputScript = ConfigManager.GetComponent<ConfigInput>();
		ConfigScoreScript = ConfigManager.GetComponent<ConfigScore>();
		ConfigCameraScript = ConfigManager.GetComponent<ConfigCamera>();
		ConfigCrossHairScript = ConfigManager.GetComponent<ConfigCrossHair>();
		ConfigGameScript = ConfigManager.GetComponent<ConfigGame>();
		ConfigSystemScript = ConfigManager.GetComponent<ConfigSystem>();
		GamePlayObjectList.Add(ConfigManager);
		ConfigManager.SetActive(false);

		//*이펙트 매니져*
		var EffectManager = GameObject.Find("_GD_EffectManager");
		if (EffectManager == null)
		{
			EffectManager = Object.Instantiate(Resources.Load("Prefabs/Manager/EffectManager",typeof(GameObject))) as GameObject;
			EffectManager.name = "_GD_EffectManager";
		}

		EffectManagerScript = EffectManager.GetComponent<EffectManager2>();
		GamePlayObjectList.Add(EffectManager);
		EffectManager.SetActive(false);

		//*크로스헤어 매니져*
		var CrossHairManager = GameObject.Find("CrossHairManager");
		if (CrossHairManager == null)
		{
			CrossHairManager = Object.Instantiate(Resources.Load("Prefabs/Manager/CrossHairManager",typeof(GameObject))) as GameObject;
			CrossHairManager.name = "CrossHairManager";
		}

		CrossHairManagerScript = CrossHairManager.GetComponent<CrossHairManager>();
		GamePlayObjectList.Add(CrossHairManager);
		CrossHairManager.SetActive(false);

		//*적 캐릭터 매니져*
		EnemyManager = GameObject.Find("_GD_ManagerEnemy");
		if (EnemyManager == null)
		{
			EnemyManager = Object.Instantiate(Resources.Load("Prefabs/Manager/ManagerEnemy",typeof(GameObject))) as GameObject;
			EnemyManager.name = "_GD_ManagerEnemy";
		}

		// The enemy manager's script type is ManagerEnemyNew, read from the object named
		// "_GD_ManagerEnemy".
		ManagerEnemyScript = EnemyManager.GetComponent<ManagerEnemyNew>();
		GamePlayObjectList.Add(EnemyManager);
		EnemyManager.SetActive(false);

		if (Wait)
		{
			UIManagerScript.LoadingGage(20);	//20%
			yield return null;
		}


		//*튜토리얼 매니져*
		TutorialManager = GameObject.Find("TutorialManager");
		if (TutorialManager == null)
		{
			TutorialManager = Object.Instantiate(Resources.Load("Prefabs/Manager/TutorialManager",typeof(GameObject))) as GameObject;
		}
		// Unlike its neighbours, the tutorial manager is registered but not deactivated here.
		TutorialManagerScript = TutorialManager.GetComponent<TutorialManager>();
		GamePlayObjectList.Add(TutorialManager);


		//변경할 모드에 따라 로딩하는 스테이지 매니저를 바꾸자
		//TestMode 에서 바꿔 오는 경우에 대비 하여
		if(GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_Defence)
		{
			// These test flags overwrite the stored game mode in turn, so when several are set the
			// later check wins; with both the PVP and infinity flags set, the mode ends as
			// GAME_MODE_INFINITY.
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;
		}
		if(GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_NewSurvival)
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL;
		}
		if(GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_PVP)
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_PVP;
		}
		if(GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_Infinity)
		{
			DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_INFINITY;
		}

		//*라운드 시스템-스테이지 제어*/
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
		{
			// Each special-mode branch looks up one scene name but renames new instances without
			// the "_GD_" prefix.
			StageManager_NewSurvival = GameObject.Find("_GD_StageManager_NewSurvival");
			if (StageManager_NewSurvival == null)
			{
				StageManager_NewSurvival = Object.Instantiate(Resources.Load("GD/Stage/StageManager_NewSurvival",typeof(GameObject))) as GameObject;
				StageManager_NewSurvival.name = "StageManager_NewSurvival";
			}
			StageManagerScript_NewSurvival = StageManager_NewSurvival.GetComponent<StageManager_NewSurvival>();
			GamePlayObjectList.Add(StageManager_NewSurvival);
			StageManager_NewSurvival.SetActive(false);
			StageManager = StageManager_NewSurvival;
			StageManagerScript = StageManagerScript_NewSurvival;
			// All three stage manager references point at the new-survival manager, so assigning
			// the subtype to StageManager-typed fields requires it to derive from StageManager.
			StageManagerScript_Normal = StageManagerScript_NewSurvival;	
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			StageManager_Defence = GameObject.Find("_GD_StageManager_Defence");
			if (StageManager_Defence == null)
			{
				StageManager_Defence = Object.Instantiate(Resources.Load("GD/Stage/StageManager_Defence",typeof(GameObject))) as GameObject;
				StageManager_Defence.name = "StageManager_Defence";
			}
			StageManagerScript_Defence = StageManager_Defence.GetComponent<StageManager_Defence>();
			GamePlayObjectList.Add(StageManager_Defence);
			StageManager_Defence.SetActive(false);
			StageManager = StageManager_Defence;
			StageManagerScript = StageManagerScript_Defence;
			StageManagerScript_Normal = StageManagerScript_Defence;		
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			StageManager_PVP = GameObject.Find("_GD_StageManager_PVP");
			if (StageManager_PVP == null)
			{
				StageManager_PVP = Object.Instantiate(Resources.Load("GD/Stage/StageManager_PVP",typeof(GameObject))) as GameObject;
				StageManager_PVP.name = "StageManager_PVP";
			}
			StageManagerScript_PVP = StageManager_PVP.GetComponent<StageManager_PVP>();
			GamePlayObjectList.Add(StageManager_PVP);
			StageManager_PVP.SetActive(false);
			StageManager = StageManager_PVP;
			StageManagerScript = StageManagerScript_PVP;
			StageManagerScript_Normal = StageManagerScript_PVP;	

			// PVP and infinity both use the NitroManager_PVP object; it is registered for
			// InitGamePlayObject but not deactivated.
			NitroManager = GameObject.Find("NitroManager_PVP");
			if (NitroManager == null)
			{
				NitroManager = Object.Instantiate(Resources.Load("Prefabs/Manager/NitroManager_PVP",typeof(GameObject))) as GameObject;
			}
			NitroManagerScript_PVP = NitroManager.GetComponent<NitroManager_PVP>();	
			GamePlayObjectList.Add(NitroManager);
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			StageManager_Infinity = GameObject.Find("_GD_StageManager_Infinity");
			if (StageManager_Infinity == null)
			{
				StageManager_Infinity = Object.Instantiate(Resources.Load("GD/Stage/StageManager_Infinity",typeof(GameObject))) as GameObject;
				StageManager_Infinity.name = "StageManager_Infinity";
			}
			StageManagerScript_Infinity = StageManager_Infinity.GetComponent<StageManager_Infinity>();
			GamePlayObjectList.Add(StageManager_Infinity);
			StageManager_Infinity.SetActive(false);
			StageManager = StageManager_Infinity;
			StageManagerScript = StageManagerScript_Infinity;
			StageManagerScript_Normal = StageManagerScript_Infinity;	

			//무한모드도 PVP 니트로를 사용한다.
			NitroManager = GameObject.Find("NitroManager_PVP");
			if (NitroManager == null)
			{
				NitroManager = Object.Instantiate(Resources.Load("Prefabs/Manager/NitroManager_PVP",typeof(GameObject))) as GameObject;
			}
			NitroManagerScript_PVP = NitroManager.GetComponent<NitroManager_PVP>();	
			GamePlayObjectList.Add(NitroManager);
		}
		else
		{
			//일반
			StageManager_Normal = GameObject.Find("_GD_StageManager_Normal");
			if (StageManager_Normal == null)
			{
				StageManager_Normal = Object.Instantiate(Resources.Load("GD/Stage/StageManager_Normal",typeof(GameObject))) as GameObject;
				StageManager_Normal.name = "StageManager_Normal";
			}
			// Normal and berserker managers are both read as the base StageManager component.
			StageManagerScript_Normal = StageManager_Normal.GetComponent<StageManager>();
			GamePlayObjectList.Add(StageManager_Normal);
			StageManager_Normal.SetActive(false);

			//광전사 모드 스테이지매니저는  TestMode 에서 건너 왔을 경우 혹은 원래 생존 모드 인 경우 로딩 
			//결전의 시간일경우에는 바로 로딩하지 않는다
			if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode == false || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL) 
			{
				//광전사 모드
				StageManager_Berserker = GameObject.Find("_GD_StageManager_Berserker");	
				// Loaded when not in m_UIMode or when the mode is GAME_MODE_SURVIVAL; any other
				// mode reaching this branch leaves the berserker fields unchanged.
				if (StageManager_Berserker == null)
				{
					StageManager_Berserker = Object.Instantiate(Resources.Load("GD/Stage/StageManager_Berserker",typeof(GameObject))) as GameObject;
					StageManager_Berserker.name = "StageManager_Berserker";
				}
				StageManagerScript_Berserker = StageManager_Berserker.GetComponent<StageManager>();
				GamePlayObjectList.Add(StageManager_Berserker);
				StageManager_Berserker.SetActive(false)	;
			}

			//become basic
			StageManager = StageManager_Normal;
			StageManagerScript = StageManagerScript_Normal;
		}

		//*시간속도 초기화
		MapTimeConfig = GameObject.Find("MapTimeConfig");
		if (MapTimeConfig == null)
		{
			// The time configuration object supplies the light map index that AllocStage applies
			// to each stage it hands out.
			MapTimeConfig = Object.Instantiate(Resources.Load("GD/Stage/MapTimeConfig",typeof(GameObject))) as GameObject;
		}
		MapTimeConfigScript = MapTimeConfig.GetComponent<MapTimeConfig>();
		GamePlayObjectList.Add(MapTimeConfig);
		MapTimeConfig.SetActive(false);


		//펫 매니져
		PetManager = GameObject.Find("PetManager");
		if (PetManager == null)
		{
			PetManager = Object.Instantiate(Resources.Load("Prefabs/Manager/PetManager", typeof(GameObject))) as GameObject;
		}
		PetManagerScript = PetManager.GetComponent<PetManager>();
		GamePlayObjectList.Add(PetManager);
		PetManager.SetActive(false);


		//아이템매니져
		ItemManager = GameObject.Find("_GD_ItemManager");
		if (ItemManager == null)
		{
			ItemManager = Object.Instantiate(Resources.Load("Prefabs/Manager/ItemManager", typeof(GameObject))) as GameObject;
		}
		// The item manager is renamed whether found or new, so a reused or freshly instantiated
		// object both end up named "_GD_ItemManager".
		ItemManager.name = "_GD_ItemManager";
		ItemManagerScript = ItemManager.GetComponent<ItemManager>();
		GamePlayObjectList.Add(ItemManager);
		ItemManager.SetActive(false);

		//캐릭터 매니져
		CharacterManager = GameObject.Find("_GD_CharacterManager");
		if (CharacterManager == null)
		{
			CharacterManager = Object.Instantiate(Resources.Load("Prefabs/Manager/CharacterManager", typeof(GameObject))) as GameObject;
		}
		// Renamed unconditionally, like the item manager above.
		CharacterManager.name = "_GD_CharacterManager"; 
		CharacterManagerScript = CharacterManager.GetComponent<CharacterManager>();
		GamePlayObjectList.Add(CharacterManager);
		CharacterManager.SetActive(false);



		if (Wait)
		{
			UIManagerScript.LoadingGage(30);	//30%
			yield return null;
		}

		//*Player*/
		Player = GameObject.Find("Player");
		if (Player == null)
		{
			Player = Object.Instantiate(Resources.Load("Prefabs/Character/PC/Player",typeof(GameObject))) as GameObject;
			Player.name = "Player";
		}
		PlayerScript = Player.GetComponent<Player>();
		// The main camera is taken from a fixed child path under the player, so that hierarchy
		// must exist in the Player prefab.
		CameraMain = Player.transform.Find("CameraAxis/CameraContainer/Main Camera").camera;
		GamePlayObjectList.Add(Player);
		Player.SetActive(false);

		//*무기매니져*//
		WeaponManager = GameObject.Find("ManagerWeapon");
		if (WeaponManager == null)
		{
			WeaponManager = Object.Instantiate(Resources.Load("Prefabs/Manager/ManagerWeapon",typeof(GameObject))) as GameObject;
			WeaponManager.name = "ManagerWeapon";
		}
		WeaponManagerScript = WeaponManager.GetComponent<ManagerWeapon>();
		GamePlayObjectList.Add(WeaponManager);
		WeaponManager.SetActive(false);

		//플레이어 무기 생성
		// 현재 PC의 총기 저장해주기
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			// The gun list is cleared before rebuilding so guns from a previous session do not
			// stay registered.
			WeaponManagerScript.ClearGunList();

			int GunSize 				= GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.GetGunTotalSlotSize();
			// GunListIndex advances only for filled slots, so the manager's indices stay compact:
			// slots [A, empty, B] produce indices 0 and 1.
			int GunListIndex 			= 0;	//총기매니져에서 사용하는 index
			for(int i = 0; i < GunSize; i++)
			{
				// Each slot is read for the character type currently selected in DataManager.
				MyWeaponList.MYWeaponInfo GunInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), i);
				if(GunInfo != null)
				{
					Gun.GunArcane GunArcane = DataManager.Instance().m_MyWeaponList.GetWeaponArcaneType(GunInfo.WeaponIndex);
					float GunArcaneExtraDamagePercent = DataManager.Instance().m_MyWeaponList.GetArcaneExtraDamagePercent(GunInfo.WeaponIndex);
					GameObject GunObj = GunListScript.GetGun(GunInfo.WeaponSN);
					ManagerWeapon.GunSet GunSetInfo = null;
					//듀얼건 검사
					if(GunObj.GetComponent<Gun>().m_IsTwinGun == true)
					{
						// A twin gun passes the same prefab as both main and sub gun, so both
						// hands come from one definition.
						GunSetInfo = WeaponManagerScript.CreateIndexGun(GunListIndex++, GunObj, GunObj);
					}
					else
					{
						GunSetInfo = WeaponManagerScript.CreateIndexGun(GunListIndex++, GunObj, null);
					}

					// When CreateIndexGun returns null the slot is skipped, but its index has
					// already been used up.
					if(GunSetInfo != null)
					{
						//건 어빌리티 설정
						if(GunSetInfo.m_MainGun)
						{
							// Main and sub guns get identical level, transcend, arcane and both
							// special abilities, so a twin pair behaves as one weapon split across
							// two objects.
							GunSetInfo.m_MainGun.GetComponent<Gun>().SetGunAbility(GunInfo.GetWeaponLv(), false, GunInfo.Category, GunInfo.GetWeaponTranscendLv(), GunInfo.GetWeaponTranscendDamage());
							GunSetInfo.m_MainGun.GetComponent<Gun>().SetGunArcane(GunArcane);
							GunSetInfo.m_MainGun.GetComponent<Gun>().SetGunArcaneExtraDamagePercent(GunArcaneExtraDamagePercent);
							GunSetInfo.m_MainGun.GetComponent<Gun>().SetSpecialAbility2(GunInfo.Ability[0], GunInfo.GetAbilityLv(0));
							GunSetInfo.m_MainGun.GetComponent<Gun>().SetSpecialAbility2(GunInfo.Ability[1], GunInfo.GetAbilityLv(1));
						}

						//for twin
						if(GunSetInfo.m_SubGun)
						{
							GunSetInfo.m_SubGun.GetComponent<Gun>().SetGunAbility(GunInfo.GetWeaponLv(), false, GunInfo.Category, GunInfo.GetWeaponTranscendLv(), GunInfo.GetWeaponTranscendDamage());
							GunSetInfo.m_SubGun.GetComponent<Gun>().SetGunArcane(GunArcane);
							GunSetInfo.m_SubGun.GetComponent<Gun>().SetGunArcaneExtraDamagePercent(GunArcaneExtraDamagePercent);
							GunSetInfo.m_SubGun.GetComponent<Gun>().SetSpecialAbility2(GunInfo.Ability[0], GunInfo.GetAbilityLv(0));
							GunSetInfo.m_SubGun.GetComponent<Gun>().SetSpecialAbility2(GunInfo.Ability[1], GunInfo.GetAbilityLv(1));
						}
					}
				}
			}

			//스매시무기 생성
			WeaponManagerScript.CreateSmashWeapon();
		}
		else if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode == false)
		{
			// Outside m_UIMode no saved loadout is read; the weapon manager builds its own guns.
			WeaponManagerScript.CreateGun();
			WeaponManagerScript.CreateSmashWeapon();
		}

		//좀비 캐릭터 애니메이션 매니져
		ZombieAnimManagerLoad();

		//PC 시작시 캐릭터 애니메이션 매니져
		PCAniManagerLoad();

		if (Wait)
		{
			UIManagerScript.LoadingGage(50);	//50%
			yield return null;
		}

		//*인게임 입력 관리자*/
		InputManager = GameObject.Find("ManagerInput");
		if (InputManager == null)
		{
			InputManager = Object.Instantiate(Resources.Load("Prefabs/Manager/ManagerInput",typeof(GameObject))) as GameObject;
		}
		InputManagerScript = InputManager.GetComponent<ManagerInput>();
		// Input, score, round and reward managers are deactivated before being registered, the
		// reverse of the earlier order, with the same effect.
		InputManager.SetActive(false);
		GamePlayObjectList.Add(InputManager);


		/*점수 매니져*/
		ScoreManager = GameObject.Find("ScoreManager");
		// ScoreManagerScript is taken from the ScoreManager, whether it was found in the scene
		// or newly instantiated.
		if(ScoreManager == null)
		{
			ScoreManager = Object.Instantiate(Resources.Load("Prefabs/Manager/ScoreManager",typeof(GameObject))) as GameObject;
		}
		ScoreManagerScript = ScoreManager.GetComponent<ScoreManager>();
		ScoreManager.SetActive(false);
		GamePlayObjectList.Add(ScoreManager);


		//*라운드 매니저*/
		RoundManager = GameObject.Find("RoundManager");
		if(RoundManager == null)
		{
			RoundManager = Object.Instantiate(Resources.Load("Prefabs/Manager/RoundManager",typeof(GameObject))) as GameObject;
		}
		RoundManagerScript = RoundManager.GetComponent<RoundManager>();
		RoundManager.SetActive(false);
		GamePlayObjectList.Add(RoundManager);

		//*인게임 보상 매니저*/
		InGameReward = GameObject.Find("InGameReward");
		if(InGameReward == null)
		{
			InGameReward = Object.Instantiate(Resources.Load("Prefabs/Item/InGameReward",typeof(GameObject))) as GameObject;
		}
		InGameRewardScript = InGameReward.GetComponent<InGameReward>();	
		InGameReward.SetActive(false);
		GamePlayObjectList.Add(InGameReward);

		//*좀비 중거리,장거리 투척무기 오브젝트 /
		var ZombieWeapon = Resources.Load("GD/Zombie/Alchohole_Broken_01", typeof(GameObject));
		// Each throwable prefab gets its own pool of 30, registered with object id 0 because
		// lookups for these pools go by prefab name.
		ZombieRangerWeaponList = new List<ObjectPool>();
		if(ZombieWeapon.GetType() == typeof(GameObject))
		{
			ObjectPool weaponPool = new ObjectPool();
			weaponPool.Create(ZombieWeapon as GameObject, 30, 0);
			ZombieRangerWeaponList.Add(weaponPool);	
		}
		ZombieWeapon = Resources.Load("GD/Zombie/Throw_Tire", typeof(GameObject));
		if(ZombieWeapon.GetType() == typeof(GameObject))
		{
			ObjectPool weaponPool = new ObjectPool();
			weaponPool.Create(ZombieWeapon as GameObject, 30, 0);
			ZombieRangerWeaponList.Add(weaponPool);	
		}

		//*좀비 레이저 투척무기 오브젝트 /
		ZombieLaserWeaponList = new ObjectPool();
		// Lasers share a single pool of 5, with no per-prefab lookup.
		ZombieLaserWeaponList.Create(Resources.Load("Prefabs/FX/Ver2/FX_Laser_Ver2") as GameObject, 5, 0);

		if (Wait)
		{
			UIManagerScript.LoadingGage(70); //70%
			yield return null;
		}
		////좀비 포메이션
		ZombieFomationPool = new List<ZombieFomation>();
		{
			// Thirty formations are prepared in advance; GetZombieFomation creates more on demand
			// when these run out.
			for(int i = 0;i < 30;i++)
			{
				var fomation = new ZombieFomation();
				ZombieFomationPool.Add(fomation);
			}
		}

		/**/
		TargetBoardPool = new ObjectPool();
		// Pools of 20 target boards, 2 upper-face profiles and 3 face texts, each with id 0 since
		// they are fetched by dedicated getters.
		TargetBoardPool.Create(Resources.Load("Prefabs/ETC/TargetBoard") as GameObject, 20, 0);

		SurvivorProfilePool = new ObjectPool();
		SurvivorProfilePool.Create(Resources.Load("Prefabs/UI/InGame/UI_SurvivorUpperFace") as GameObject, 2, 0);

		SurvivorTextPool = new ObjectPool();
		SurvivorTextPool.Create(Resources.Load("Prefabs/UI/InGame/UI_SurvivorFace") as GameObject, 3, 0);
		
		//아이템 오브젝트 받아오기
		ItemObjectList = new List<ObjectPool>();
		// One pool of 5 per item prefab, identified by that prefab's DropItem.m_ObjectID, which is
		// what GetItemObject matches against.
		for(int i = 0; i < ItemManagerScript.m_TotalItemList.Length; i++)
		{
			ItemPool = new ObjectPool();
			ItemPool.Create(ItemManagerScript.m_TotalItemList[i], 5, ItemManagerScript.m_TotalItemList[i].GetComponent<DropItem>().m_ObjectID);	//아이템번호로	
			ItemObjectList.Add(ItemPool);
		}


		//스테이지 오브젝트 받아오기 Object폴더에 스테이지처럼 오브젝트부분만 사용하는 할일없는 오브젝트들을 넣어둔다(교사고 하는것들)
		var StageObject = Resources.LoadAll("Prefabs/Object",typeof(GameObject)) as Object[];
		StageObjectList = new List<ObjectPool>();
		for(int i = 0; i < StageObject.Length; i++)
		{
			// Only prefabs carrying a StageObject component are pooled; anything else in the
			// folder is ignored.
			if(StageObject[i].GetType() == typeof(GameObject) && (StageObject[i] as GameObject).GetComponent<StageObject>() != null)	//StageObject 스크립트가 붙어 있으면
			{
				ObjectPool stageObjectPool = new ObjectPool();
				// Each stage object pool holds 10 instances and is keyed by StageObject.m_ObjectID
				// for GetStageObject.
				stageObjectPool.Create(StageObject[i] as GameObject, 10, (StageObject[i] as GameObject).GetComponent<StageObject>().m_ObjectID);	//오브젝프식별번호로	
				StageObjectList.Add(stageObjectPool);	
			}
		}

		//생존자 받아오기
		var SurvivorObject = Resources.LoadAll("Prefabs/Character/Survivor",typeof(GameObject)) as Object[];
		SurvivorList = new List<ObjectPool>();
		for(int i = 0; i < SurvivorObject.Length; i++)
		{
			if(SurvivorObject[i].GetType() == typeof(GameObject))
			{
				ObjectPool SurvivorObjectPool = new ObjectPool();
				// Survivor pools are keyed by the numeric value of Survivor.m_SurvivorType, which
				// is what GetSurvivor compares after its 4000 adjustment.
				SurvivorObjectPool.Create(SurvivorObject[i] as GameObject, 10, (int)(SurvivorObject[i] as GameObject).GetComponent<Survivor>().m_SurvivorType);
				SurvivorList.Add(SurvivorObjectPool);
			}
		}

		//헌터 받아오기
		var HunterObject = Resources.LoadAll("Prefabs/Character/Hunter",typeof(GameObject)) as Object[];
		HunterList = new List<ObjectPool>();
		for(int i = 0; i < HunterObject.Length; i++)
		{
			if(HunterObject[i].GetType() == typeof(GameObject))
			{
				ObjectPool HunterObjectPool = new ObjectPool();
				// Hunter pool ids are loop indices, so they depend on the order Resources.LoadAll
				// returns the prefabs, not on any value stored in the prefab.
				HunterObjectPool.Create(HunterObject[i] as GameObject, 2, i);
				HunterList.Add(HunterObjectPool);
			}
		}

		//헌터 강화 받아오기
		var HunterZombieObject = Resources.LoadAll("Prefabs/Character/HunterZombie",typeof(GameObject)) as Object[];
		HunterZombieList = new List<ObjectPool>();
		for(int i = 0; i < HunterZombieObject.Length; i++)
		{
			if(HunterZombieObject[i].GetType() == typeof(GameObject))
			{
				ObjectPool HunterObjectPool = new ObjectPool();
				// Enhanced hunter pools use the same index-as-id scheme, so id 0 here and id 0 in
				// HunterList refer to different prefabs.
				HunterObjectPool.Create(HunterZombieObject[i] as GameObject, 2, i);
				HunterZombieList.Add(HunterObjectPool);
			}
		}

		//하늘 콤보 화살표 오브젝트
		m_SkyComboArrowObjPool 	= new ObjectPool();
		// Four arrows and three assist markers are pooled; their getters return null once a pool
		// yields nothing.
		m_SkyComboArrowObjPool.Create(Resources.Load("Prefabs/UI/InGame/Combo_Arrow") as GameObject, 4, 0);

		//생존자 어시스트 타겟 대상 UI
		m_SurvivorAttackAllowObjPool 	= new ObjectPool();
		m_SurvivorAttackAllowObjPool.Create(Resources.Load("Prefabs/UI/InGame/UI_SurvivorAttackZombie") as GameObject, 3, 0);

		//스테이지 풀
		CreateStagePool();

		//PC 몸체 충돌체 
		PlayerColliderSet = GameObject.Find("Player_ColliderSet");

		//인게임에서 사용되는 UI 생성
		UIManagerScript.Create_UI_GamePlayObject();

		// The final gauge update and early exit only happen with Wait; without it the coroutine
		// ends here anyway, never having yielded.
		if (Wait)
		{
			UIManagerScript.LoadingGage(100);	//100%
			yield break;
		}
	}
	
	/// <summary>
	/// Idempotent: returns at once when both the object and its script are already held, so
	/// repeated calls do not create a second UI animation manager.
	/// </summary>
	public void LoadUiCharacterAnim()
	{
		if((UIAnimManager!=null)&&(UIAnimManagerScirpt!=null))
		{
			return ;
		}
		UIAnimManager = GameObject.Find("PCAnimManager_UI");
		if (UIAnimManager == null)
		{
			UIAnimManager = Object.Instantiate(Resources.Load("Prefabs/Character/PCAnimManager_UI",typeof(GameObject))) as GameObject;
			UIAnimManager.name = "PCAnimManager_UI";
		}
		UIAnimManagerScirpt = UIAnimManager.GetComponent<PCAnimManager_UI>();
	}

	//UI용 
	public void UnLoadUiCharacterAnim()
	{
		// Pairs with LoadUiCharacterAnim; clearing both fields lets the guard there fail so the
		// next load finds or recreates the manager.
		Object.Destroy(UIAnimManager);
		UIAnimManager = null; 
		UIAnimManagerScirpt = null;
		// Unloading unused assets after dropping the references lets assets used only by this
		// manager be freed.
		Resources.UnloadUnusedAssets();
	}

	//메모리 해제용 
	public void UnLoadPCCharacterAnim()
	{
		// Also performed inside DestroyGamePlayData; clearing the fields lets PCAniManagerLoad
		// recreate the manager next time.
		Object.Destroy(PCAnimManager);
		PCAnimManager = null; 
		PCAnimManagerScirpt = null;
		Resources.UnloadUnusedAssets();
	}
	//메모리 해제용 
	public void UnLoadZombieAnim()
	{
		// Destroys the zombie animation manager, though GamePlayObjectList still holds the
		// destroyed object until it is cleared.
		Object.Destroy(ZombieAnimManager);
		ZombieAnimManager = null; 
		ZombieAnimManagerScirpt = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Has no early-out, so each call registers the manager in GamePlayObjectList again.
	/// </summary>
	public void ZombieAnimManagerLoad()
	{
		ZombieAnimManager = GameObject.Find("ZombieAnimManager");
		if (ZombieAnimManager == null)
		{
			ZombieAnimManager = Object.Instantiate(Resources.Load("Prefabs/Character/ZombieAnimManager",typeof(GameObject))) as GameObject;
			ZombieAnimManager.name = "ZombieAnimManager";
		}
		ZombieAnimManagerScirpt = ZombieAnimManager.GetComponent<ZombieAnimManager>();
		ZombieAnimManager.SetActive(false);	//인게임에서 하나만이슈생겨서 내가정한로직에따름
		// Registered so InitGamePlayObject activates it and DestroyGamePlayData destroys it with
		// the other gameplay objects.
		GamePlayObjectList.Add(ZombieAnimManager);
	} 
	
	/// <summary>
	/// The guard means a PC animation manager that is still alive is reused without being
	/// registered again.
	/// </summary>
	public void PCAniManagerLoad()
	{
		if((PCAnimManager!=null)&&(PCAnimManagerScirpt!=null))
		{
			return ;
		}
		PCAnimManager = GameObject.Find("PCAnimManager");
		if (PCAnimManager == null)
		{
			PCAnimManager = Object.Instantiate(Resources.Load("Prefabs/Character/PCAnimManager",typeof(GameObject))) as GameObject;
			PCAnimManager.name = "PCAnimManager";
		}
		PCAnimManagerScirpt = PCAnimManager.GetComponent<PCAnimManager>();
		PCAnimManager.SetActive(false);	//인게임에서 하나만이슈생겨서 내가정한로직에따름
		GamePlayObjectList.Add(PCAnimManager);
	} 

	//인게임 한번 진입시 만들어지는 오브젝트 초기화
	public void InitGamePlayObject()
	{
		// Activates every registered object before calling Initialize on it; the BaseBehaviour
		// check lets plain objects without that component pass through.
		for(int i = 0; i < GamePlayObjectList.Count; i++)
		{
			GamePlayObjectList[i].SetActive(true);
	
			if(GamePlayObjectList[i].GetComponent<BaseBehaviour>() != null)
			{
				GamePlayObjectList[i].GetComponent<BaseBehaviour>().Initialize();
			}
		}
	}

	//게임 전체가 종료 될때 파괴되는 데이터들
	public bool DestroyGamePlayData()
	{
		// Camera references are cleared first because their owning objects are destroyed below.
		CameraMain = null;
		CameraEffect = null;
		for(int i = 0; i < GamePlayObjectList.Count; i++)
		{
			// Destroys each registered gameplay object, then clears the list so a following
			// CreateGamePlayData starts empty.
			Object.Destroy(GamePlayObjectList[i]);
		}
		GamePlayObjectList.Clear();

		for(int i = 0; i < ZombieRangerWeaponList.Count; i++)
		{
			ZombieRangerWeaponList[i].Clear();
		}
		ZombieLaserWeaponList.Clear();

		for(int i = 0; i < StageObjectList.Count; i++)
		{
			StageObjectList[i].Clear();
		}
		for(int i = 0; i < ItemObjectList.Count; i++)
		{
			ItemObjectList[i].Clear();
		}
		for(int i = 0; i < SurvivorList.Count; i++)
		{
			SurvivorList[i].Clear();
		}
		for(int i = 0; i < HunterList.Count; i++)
		{
			HunterList[i].Clear();
		}
		for(int i = 0; i < HunterZombieList.Count; i++)
		{
			HunterZombieList[i].Clear();
		}
		if(m_SurvivorAttackAllowObjPool != null)
		{
			m_SurvivorAttackAllowObjPool.Clear();
		}
		if(m_SkyComboArrowObjPool != null)
		{
			m_SkyComboArrowObjPool.Clear();
		}

		// ItemPool also appears in ItemObjectList, so that pool is cleared twice, once in the loop
		// above and once here.
		ItemPool.Clear();
		TargetBoardPool.Clear();
		SurvivorProfilePool.Clear();
		SurvivorTextPool.Clear();		
		UIManagerScript.Destroy_UI_GamePlayObject();

		// Pooled stages are destroyed and the list is dropped, so CreateStagePool builds a fresh
		// list next session.
		if(m_StagePool != null)
		{
			for(int i = 0;i < m_StagePool.Count;i++)
			{
				Object.Destroy(m_StagePool[i]);
			}
		}
		m_StagePool.Clear();
		m_StagePool = null;

		if(m_InvisibleStagePool != null)
		{
			for(int i = 0;i < m_InvisibleStagePool.Count;i++)
			{
				Object.Destroy(m_InvisibleStagePool[i]);
			}
		}
		m_InvisibleStagePool.Clear();
		m_InvisibleStagePool = null;
		
		// Mirrors UnLoadPCCharacterAnim so the PC animation manager is rebuilt on the next
		// CreateGamePlayData.
		Object.Destroy(PCAnimManager);
		PCAnimManager = null;
		PCAnimManagerScirpt = null;		
		Resources.UnloadUnusedAssets();

		// The stage parent exists only in the Windows editor, so it is destroyed only there.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			Object.Destroy(m_StageParent);
		}
		return true;
	}

	//라운드가 바뀔 때 초기화 되아하는 데이터들
	public bool ResetGamePlayData()
	{
		for(int i = 0; i < GamePlayObjectList.Count; i++)
		{
		}

		for(int i = 0; i < ZombieRangerWeaponList.Count; i++)
		{
		}

		for(int i = 0; i < StageObjectList.Count; i++)
		{
		}
		return true;
	}

	/////////////////////////////////////////////////////////////////////
	//오브젝트풀에서 받아오기
	/////////////////////////////////////////////////////////////////////
	public GameObject GetThrowWeapon(GameObject Type)
	{
		// Linear search by prefab name; returns null when no pool was built from a prefab with
		// that name.
		for(int i = 0; i < ZombieRangerWeaponList.Count; i++)
		{
			if(ZombieRangerWeaponList[i].GetObjectType().name == Type.name)
			{
				// The allocated weapon is activated and tracked so ResetInGamePoolObject can force
				// it back later.
				GameObject Weapon = ZombieRangerWeaponList[i].Alloc();
				Weapon.SetActive(true);
				AddInGamePoolObject(Weapon);
				return Weapon;
			}
		}
		return null;
	}

	public GameObject GetLaserWeapon()
	{
		// Lasers come from one shared pool and are tracked like the thrown weapons.
		GameObject Weapon = ZombieLaserWeaponList.Alloc();
		Weapon.SetActive(true);
		AddInGamePoolObject(Weapon);
		return Weapon;
	}

	public GameObject GetSurvivorProfile()
	{
		// Returned inactive after being tracked; ResetInGamePoolObject only force-destroys active
		// entries, so a profile the caller never shows is simply dropped from tracking.
		GameObject obj = SurvivorProfilePool.Alloc();
		if(obj)
		{
			AddInGamePoolObject(obj);
			obj.SetActive(false);
		}
		return obj;
	} 

	public GameObject GetSurvivorText()
	{
		GameObject obj = SurvivorTextPool.Alloc();
		if(obj)
		{
			AddInGamePoolObject(obj);
			obj.SetActive(false);
		}
		return obj;
	}

	public GameObject GetTargetBoard()
	{
		// No SetActive call is made here, so the board is returned in whatever state the pool
		// hands it out.
		GameObject obj = TargetBoardPool.Alloc();
		if(obj)
		{
			AddInGamePoolObject(obj);
		}
		return obj;
	}

	/// <summary>
	/// Only types 1, 2 and 3 select a pool; any other value returns null without allocating.
	/// </summary>
	public GameObject GetCoin(int Type)
	{
		GameObject CoinObj = null;
		if(Type == 1)
		{
			CoinObj = CoinPool1.Alloc();

		}
		else if(Type == 2)
		{
			CoinObj = CoinPool2.Alloc();
		}
		else if(Type == 3)
		{
			CoinObj = CoinPool3.Alloc();
		}

		if(CoinObj)
		{
			CoinObj.SetActive(true);
			// Coins are initialised with the same arguments GetItemObject passes as PlayJumpAnim
			// true and AutoPickup false.
			CoinObj.GetComponent<DropItem>().Init(true, false);
			AddInGamePoolObject(CoinObj);
		}
		return CoinObj;
	}

	public GameObject GetBox()
	{
		// Boxes follow the coin path, using the BoxPool field.
		GameObject Obj = BoxPool.Alloc();
		if(Obj)
		{
			Obj.SetActive(true);
			Obj.GetComponent<DropItem>().Init(true, false);
			AddInGamePoolObject(Obj);
		}
		return Obj;
	}

	public GameObject GetItemObject(int ObjectID, bool PlayJumpAnim, bool AutoPickup, bool StartAnimation = true)
	{
		// First pool whose id equals ObjectID wins; unknown ids return null.
		for(int i = 0; i < ItemObjectList.Count; i++)
		{
			if(ItemObjectList[i].GetObjectID() == ObjectID)
			{
				GameObject obj = ItemObjectList[i].Alloc();
				obj.SetActive(true);

				// Init receives the jump-animation and auto-pickup flags before the object is
				// tracked.
				obj.GetComponent<DropItem>().Init(PlayJumpAnim, AutoPickup);
				AddInGamePoolObject(obj);


				//아이템 회전 연출
				if(ObjectID == 2011)
				{
					// Only object id 2011 gets this treatment: StartAnimation true plays the
					// "Item_Spirits" clip on child "Obj", false stops any clip on it.
					if(StartAnimation)
						obj.transform.FindChild("Obj").animation.Play("Item_Spirits");	
					else
						obj.transform.FindChild("Obj").animation.Stop();	
				}

				return obj;
			}
		}	
		return null;
	}

	public GameObject GetSurvivor(int ObjectID)
	{
		var NoFriend = false;
		// Ids of 4000 and up are shifted down by 1000 to reach the same pool, and NoFriend becomes
		// true; for example 4005 allocates from pool 3005 with SetNoFriendSurvivor(true), while
		// 3005 passes false.
		if(ObjectID >= 4000)
		{
			ObjectID -= 1000;	//친구캐릭터는 4000으로 만들었지만 실제 사용할때는 같은 오브젝트
			NoFriend = true;
		}
		for(int i = 0; i < SurvivorList.Count; i++)
		{
			if(SurvivorList[i].GetObjectID() == ObjectID)
			{
				GameObject obj = SurvivorList[i].Alloc();
				// The flag is set before activation, so the survivor is configured before the
				// SetActive call.
				obj.GetComponent<Survivor>().SetNoFriendSurvivor(NoFriend);
		
				obj.SetActive(true);
				AddInGamePoolObject(obj);
				return obj;
			}
		}
		return null;
	}

	public GameObject GetHunter(int ObjectID)
	{
		// Looks up by pool index id, which for hunters is the Resources.LoadAll index.
		for(int i = 0; i < HunterList.Count; i++)
		{
			if(HunterList[i].GetObjectID() == ObjectID)
			{
				GameObject obj = HunterList[i].Alloc();
				obj.SetActive(true);
				AddInGamePoolObject(obj);	
				return obj;
			}
		}
		return null;
	}

	public GameObject GetHunterZombie(int ObjectID)
	{
		// Same lookup over the enhanced hunter pools.
		for(int i = 0; i < HunterZombieList.Count; i++)
		{
			if(HunterZombieList[i].GetObjectID() == ObjectID)
			{
				GameObject obj = HunterZombieList[i].Alloc();
				obj.SetActive(true);
				AddInGamePoolObject(obj);	
				return obj;
			}
		}
		return null;
	}

	public GameObject GetStageObject(int ObjectID)
	{
		// Stage objects are activated but not added to InGamePoolObjectList, so
		// ResetInGamePoolObject and berserker mode leave them alone.
		for(int i = 0; i < StageObjectList.Count; i++)
		{
			if(StageObjectList[i].GetObjectID() == ObjectID)
			{
				GameObject obj = StageObjectList[i].Alloc();
				obj.SetActive(true);
				return obj;
			}
		}
		return null;
	}

	public void AddInGamePoolObject(GameObject obj)
	{
		// Duplicates are not checked, so registering the same object twice puts it in the list
		// twice.
		InGamePoolObjectList.Add(obj);
	}
	public void RemoveInGamePoolObject(GameObject obj)
	{
		// List.Remove removes only the first matching entry and does nothing if the object is
		// absent.
		InGamePoolObjectList.Remove(obj);
	}
	public void ResetInGamePoolObject()
	{
		// Null entries and inactive objects are skipped; every active entry must carry a
		// PoolObject component or GetComponent returns null here.
		for(int i = 0; i < InGamePoolObjectList.Count; i++)
		{
			if(InGamePoolObjectList[i] != null && InGamePoolObjectList[i].activeSelf)
			{
				// DestroyForce is applied to each active entry; the list is cleared afterwards
				// regardless of what the calls did.
				InGamePoolObjectList[i].GetComponent<PoolObject>().DestroyForce();
			}
		}
		InGamePoolObjectList.Clear();
	}

	public List<ShooterBall> GetShooterBallList()
	{
		// Builds a new list on every call, keeping only tracked objects that carry a ShooterBall
		// component.
		List<ShooterBall> shooterBallList = new List<ShooterBall>();
		for(int i = 0; i < this.InGamePoolObjectList.Count; i++)
		{
			if(InGamePoolObjectList[i] != null)
			{
				if(InGamePoolObjectList[i].GetComponent<ShooterBall>() != null)
				{
					shooterBallList.Add(InGamePoolObjectList[i].GetComponent<ShooterBall>());
				}
			}
		}

		return shooterBallList;
	}

	public List<WaterBottle> GetGettableBottleList()
	{
		List<WaterBottle> gettableWaterBottleList = new List<WaterBottle>();
		for(int i = 0; i < this.InGamePoolObjectList.Count; i++)
		{
			// Returns only water bottles whose GettableItem reports true.
			var WaterBottle = InGamePoolObjectList[i].GetComponent<WaterBottle>();
			if(WaterBottle && WaterBottle.GettableItem())
			{
				gettableWaterBottleList.Add(WaterBottle);
			}
		}
		return gettableWaterBottleList;
	}

	public ZombieFomation GetZombieFomation()
	{
		// When the pool is empty a new formation is created instead of failing, so callers always
		// get one.
		if(ZombieFomationPool.Count == 0)
		{
			var fomation = new ZombieFomation();
			return fomation;
		}

		// Takes from the front of the list; RemoveAt(0) shifts the remaining entries.
		var fomationObj = ZombieFomationPool[0];
		ZombieFomationPool.RemoveAt(0);
		return fomationObj;
	}

	public void ReleaseZombieFomation(ZombieFomation fomation)
	{
		// No duplicate check: releasing the same formation twice would let two callers receive it.
		ZombieFomationPool.Add(fomation);
	}

	/////////////////////////////////////////////////////////////////////
	//광전사 모드
	/////////////////////////////////////////////////////////////////////
	public void StartBerserkerMode()
	{
		// Clearing first means calling StartBerserkerMode twice without FinishBerserkerMode
		// forgets the first set of saved objects.
		m_BerserkerModeObjSaveList.Clear();
		
		// 리스트의 갯수 및 리스트가 변경되면 문제가 발생하므로 항상 저장해놓고 사용하자.
		List<GameObject> UIObjList = new List<GameObject>();

		// Survivor UI objects are set aside instead of disabled so they can be dismissed after the
		// loop; a List modified during foreach throws InvalidOperationException, and this keeps
		// the DestroyProcess calls out of the enumeration.
		foreach(var ObjInGamePoolList in InGamePoolObjectList)
		{
			if(ObjInGamePoolList != null && ObjInGamePoolList.active)
			{
				if(ObjInGamePoolList.GetComponent<SurvivorUpperUI>() != null)
				{
					UIObjList.Add(ObjInGamePoolList);
					continue;
				}
				else if(ObjInGamePoolList.GetComponent<SurvivorUI>() != null)
				{
					UIObjList.Add(ObjInGamePoolList);
					continue;
				}
				// Only objects that were active are saved and switched off, so FinishBerserkerMode
				// does not revive objects that were already hidden.
				m_BerserkerModeObjSaveList.Add(ObjInGamePoolList);

				ObjInGamePoolList.SetActive(false);
			}
		}
		
		// The collected UI objects are dismissed through their own DestroyProcess rather than
		// being deactivated.
		foreach(var UIObj in UIObjList)
		{
			if(UIObj.GetComponent<SurvivorUpperUI>() != null)
				UIObj.GetComponent<SurvivorUpperUI>().DestroyProcess();
			else if(UIObj.GetComponent<SurvivorUI>() != null)
				UIObj.GetComponent<SurvivorUI>().DestroyProcess();
		}
	}

	public void FinishBerserkerMode()
	{
		// Destroyed objects compare equal to null in Unity and are skipped.
		foreach(var ObjInGamePoolList in m_BerserkerModeObjSaveList)
		{
			if(ObjInGamePoolList != null)
				ObjInGamePoolList.SetActive(true);
		}
		// Cleared so a second FinishBerserkerMode call reactivates nothing.
		m_BerserkerModeObjSaveList.Clear();
	}

	/////////////////////////////////////////////////////////////////////
	//스테이지 매니져	m_StageInfoGroupList
	/////////////////////////////////////////////////////////////////////
	public void ChangeMode_NormalStage()
	{
		// Points the active stage manager back at the normal manager stored in CreateGamePlayData.
		StageManager = StageManager_Normal;
		StageManagerScript = StageManagerScript_Normal;
	}

	public void ChangeMode_BerserkerStage()
	{
		// Meaningful only when CreateGamePlayData loaded the berserker manager; otherwise both
		// fields become null.
		StageManager = StageManager_Berserker;
		StageManagerScript = StageManagerScript_Berserker;
	}

	public void CreateStagePool()
	{
		// The grouping parent is created once and only in the Windows editor.
		if(Application.platform == RuntimePlatform.WindowsEditor && m_StageParent == null)
		{
			m_StageParent = new GameObject();
		}

		if( m_StagePool == null)
		{
			m_StagePool = new List<GameObject>();
		}
		//일반맵
		if( m_InvisibleStagePool == null)
		{
			m_InvisibleStagePool = new List<GameObject>();
		}

		
		for( int i=0; i<StageListScript.m_MapList.Count; i++ )
		{	
			
			// Five copies of every map in the list are instantiated; for example 4 maps give 20
			// pooled stages.
			for( int j=0; j<5; j++)
			{
				GameObject spawnObject = (GameObject)Object.Instantiate( StageListScript.m_MapList[i] ); 
				
				m_StagePool.Add( spawnObject );
				if(Application.platform == RuntimePlatform.WindowsEditor)
					spawnObject.transform.parent = m_StageParent.transform;
			}
		}

		// Every pooled stage starts inactive, including entries already in the list from an
		// earlier call.
		for(int i=0; i<m_StagePool.Count; i++ )
		{
			m_StagePool[i].SetActive(false);
		}


		// The invisible pool is filled after the regular stages, and its entries are then switched
		// off.
		CreateInvisibleStagePool();	//미리 렌더될 맵을 먼저 렌더시킨다.

		for(int i=0; i<m_InvisibleStagePool.Count; i++ )
		{		
			m_InvisibleStagePool[i].SetActive(false);
		}
	}

	public void CreateStagePoolByNum( int num )
	{
		if(Application.platform == RuntimePlatform.WindowsEditor && m_StageParent == null)
		{
			m_StageParent = new GameObject();
		}
		
		if(m_StagePool == null)
		{
			m_StagePool = new List<GameObject>();
		}


		// Skips the map when any pooled copy has that number; a map whose copies are all allocated
		// out counts as absent and gets 3 new copies.
		if(IsStagePool(num))
			return;

		GameObject spawnObject = StageListScript.FindMap(num);
		if(spawnObject != null)
		{
			// Three copies per requested map, each deactivated as it is added.
			for( int j=0; j<3; j++) //기본에서는 필드에 10개 맵만, 그러므로 3개만 풀링해서 가지고 있어도 된다.
			{
				GameObject makeSpawnObject = (GameObject)Object.Instantiate( spawnObject ); 	
				
				m_StagePool.Add( makeSpawnObject );
				makeSpawnObject.SetActive(false);	
				if(Application.platform == RuntimePlatform.WindowsEditor)
					makeSpawnObject.transform.parent = m_StageParent.transform;
			}
		}
	}

	//일반맵
	public void CreateInvisibleStagePool()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor && m_StageParent == null)
		{
			m_StageParent = new GameObject();
		}
		
		if(m_InvisibleStagePool == null)
		{
			m_InvisibleStagePool = new List<GameObject>();
		}

		// The pool is only filled when empty, so repeated calls do not grow it past 15.
		if( m_InvisibleStagePool.Count == 0)
		{
			m_InvisibleStagePool.Clear();
			
			// Fixed count of invisible stages, all from the same InvisibleMapStage prefab.
			int Size = 15;
			for(int i=0; i<Size; i++)	
			{
				GameObject spawnObject = Object.Instantiate( Resources.Load("GD/Stage/map/InvisibleMapStage") ) as GameObject; 			
				m_InvisibleStagePool.Add( spawnObject );
				spawnObject.SetActive(false);	
				
				if(Application.platform == RuntimePlatform.WindowsEditor)
					spawnObject.transform.parent = m_StageParent.transform;
			}
		}
	}

	public void ReleaseStagePool()
	{
		// Destroys every pooled stage but leaves m_StagePool as an empty list rather than null.
		if(m_StagePool != null)
		{
			for(int i=0;i<m_StagePool.Count;i++)
			{
				Object.Destroy(m_StagePool[i]);
			}
		}
		
		m_StagePool.Clear();
	}

	public bool IsStagePool(int num)
	{
		// Linear scan comparing each pooled stage's Map.GetNumber with num.
		for(int i=0;i<m_StagePool.Count;i++)
		{
			if(num == m_StagePool[i].GetComponent<Map>().GetNumber())
				return true;
		}
		return false;
	}

	public GameObject AllocInvisibleStage()
	{
		// Takes the first invisible stage, so the pool must hold at least one when this is called.
		GameObject Obj = m_InvisibleStagePool[0];
		m_InvisibleStagePool.Remove(Obj);
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			Obj.transform.parent = null;
		}
		Obj.GetComponent<Map>().OffStreetLight();
		return Obj;
	}

	public GameObject AllocStage(int num)
	{
		if( m_StagePool != null)
		{
			for(int i=0;i<m_StagePool.Count;i++)
			{
				if(num == m_StagePool[i].GetComponent<Map>().GetNumber())
				{
					GameObject Obj = m_StagePool[i];
					m_StagePool.Remove(Obj);
					if(Application.platform == RuntimePlatform.WindowsEditor)
					{
						Obj.transform.parent = null;
					}
					// A pooled stage gets the current light map index and its street light turned
					// off before being handed out.
					Obj.GetComponent<Map>().ChangeLightMapIndex(MapTimeConfigScript.GetLightMapIndex());
					Obj.GetComponent<Map>().OffStreetLight();
					return Obj;
				}
			}
		}

		// With no pooled copy, a new instance is made from the map list; it receives the light map
		// index but no OffStreetLight call, and null is returned for an unknown map number.
		GameObject spawnObject = StageListScript.FindMap(num); 

		if(spawnObject)
		{
			// This fresh instance is not in m_StagePool, but ReleaseStage can add it there later
			// in normal modes.
			GameObject Obj = (GameObject)Object.Instantiate( spawnObject );
			Obj.GetComponent<Map>().ChangeLightMapIndex(MapTimeConfigScript.GetLightMapIndex());
			return Obj;
		}
		
		return null;
	}

	public void ReleaseStage(GameObject obj)
	{
		// PVP and infinity, whether chosen by test flag or stored mode, return stages to the
		// invisible pool; every other mode returns them to m_StagePool.
		if(GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_PVP || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			ReleaseIvisibleStage(obj);
		}
		else if(GameObject.Find("Game").GetComponent<Game2>().m_TestGameMode_Infinity || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			ReleaseIvisibleStage(obj);
		}
		else
		{
			if(Application.platform == RuntimePlatform.WindowsEditor)
				obj.transform.parent = m_StageParent.transform;
	
			// The stage is not deactivated here; ResetStage switches pooled stages off.
			m_StagePool.Add( obj );
		}
	}

	public void ReleaseIvisibleStage(GameObject obj)
	{	
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			obj.transform.parent = m_StageParent.transform;
		}			

		// Appended at the end, while AllocInvisibleStage takes from the front, so invisible stages
		// cycle in order.
		m_InvisibleStagePool.Add( obj );
	}

	public void ResetStage()
	{		
		for( int i = 0; i<m_StagePool.Count; i++ )
		{
			// Stages whose name contains "Defence" skip the Map and MapChangeEffect resets but are
			// still deactivated below.
			if(m_StagePool[i].name.Contains("Defence"))	//디펜스에서 사용하는 맵은 지우지 않는다.
			{
			}
			else
			{
				m_StagePool[i].GetComponent<Map>().Reset(); 
				m_StagePool[i].GetComponent<MapChangeEffect>().Reset();
			}
			// Every pooled stage ends inactive, whichever branch it took.
			m_StagePool[i].SetActive(false);		
		}
	}

	public void Vibrating(int Millisecond)
	{
		// Nothing happens when the vibration option is off.
		if(DataManager.Instance().m_MyGameOption.m_GameOption.m_VabrationOnOff == false)
		{
			return;	//진동 옵션 꺼짐
		}

		// Durations of 10 ms or less are ignored: 10 returns here, 11 is passed on.
		if(Millisecond <= 10)
		{
			return;
		}

		// Vibration goes through the Android plugin found in Initialize; other platforms do
		// nothing.
		if(Application.platform == RuntimePlatform.Android)
		{
			m_AndroidPluginTest.Vibrating(Millisecond);
		}
	}

	/////////////////////////////////////////////////////////////////////
	//하늘 콤보
	/////////////////////////////////////////////////////////////////////
	public GameObject GetSkyComboArrowObj()
	{
		// Returns null when the pool yields nothing; otherwise the arrow is parented under the
		// 2DEffect root and activated.
		GameObject obj = m_SkyComboArrowObjPool.Alloc();
		if(obj)
		{
			// As a child of 2DEffect, the arrow follows that root's transform and is inactive in
			// the hierarchy while the root is inactive.
			obj.transform.parent = _2DEffect.transform;
			obj.SetActive(true);	
			return obj;
		}
		return null;
	}

	/////////////////////////////////////////////////////////////////////
	//생존자 어시스트 타겟가능 UI
	/////////////////////////////////////////////////////////////////////
	public GameObject GetSurvivorAttackAllowObj()
	{
		// Same handling as the sky combo arrows, using the assist-target pool.
		GameObject obj = m_SurvivorAttackAllowObjPool.Alloc();
		if(obj)
		{
			obj.transform.parent = _2DEffect.transform;
			obj.SetActive(true);	
			return obj;
		}
		return null;
	}

	/////////////////////////////////////////////////////////////////////
	//정보 관련
	/////////////////////////////////////////////////////////////////////
	//미션디테일 인덱스로 해당 액트순번을 알려줌
	public int GetMissionDetailIndexToActIndex(int MissionDetailIndex)
	{
		// Drops the last three digits of a detail index, leaving world and act: 2003151 / 1000 =
		// 2003, equal to MakeActIndex_ByWorldAct(2, 3).
		return MissionDetailIndex / 1000;
	}

	//미션인덱스로 해당 액트순번 알려줌
	public int GetMissionIndexToActNum(int MissionIndex)
	{
		// Mission indices keep the act in the hundreds-to-hundred-thousands digits: (200315 / 100)
		// % 1000 = 2003 % 1000 = 3.
		return ((MissionIndex / 100) % 1000);
	}

	//미션디테일 인덱스로 해당 월드순번 알려줌
	public int GetMissionDetailIndexToWorldNum(int MissionDetailIndex)
	{
		// World is everything above the millions digit: 2003151 / 1000000 = 2.
		return MissionDetailIndex / 1000000;
	}

	//미션디테일 인덱스로 해당 액트순번 알려줌
	public int GetMissionDetailIndexToActNum(int MissionDetailIndex)
	{
		// Act sits in the thousands field: (2003151 / 1000) % 1000 = 3.
		return (MissionDetailIndex / 1000) % 1000;
	}

	//미션디테일 인덱스로 해당 미션인덱스 알려줌
	public int GetMissionDetailIndexToMissionIndex(int MissionDetailIndex)
	{
		// Dropping the difficulty digit turns a detail index into a mission index: 2003151 / 10 =
		// 200315, which equals MakeMissionIndex(2, 3, 15).
		return MissionDetailIndex / 10;
	}

	//미션인덱스로 해당 미션넘버 알려줌
	public int GetMissionIndexToMissionNum(int MissionIndex)
	{
		// Mission number is the last two digits: 200315 % 100 = 15.
		return MissionIndex % 100;
	}

	//미션 인덱스로 해당 월드순번을 알려줌
	public int GetMissionIndexToWorldNum(int MissionIndex)
	{
		// World is everything above the hundred-thousands field: 200315 / 100000 = 2.
		return MissionIndex / 100000;
	}

	//월드,액트,미션,난이도로 미션 디테일 인덱스 만들어 알려줌
	public int MakeMissionDetailIndex(int WorldNum, int ActNum, int MissionNum, int DifficultyNum)
	{
		// Packs fields into decimal digits: world 2, act 3, mission 15, difficulty 1 gives 2000000
		// + 3000 + 150 + 1 = 2003151. Difficulty must stay 0 to 9, mission 0 to 99 and act 0 to
		// 999, or fields spill into each other; world above 2147 overflows int.
		int MissionDetailIndex = 0;
		MissionDetailIndex += WorldNum * 1000000;
		MissionDetailIndex += ActNum * 1000;
		MissionDetailIndex += MissionNum * 10;
		MissionDetailIndex += DifficultyNum;
		return MissionDetailIndex;
	}

	//미션디테일 인덱스로 미션 넘버 알려줌
	public int GetMissionDetailIndexToMissionNum(int MissionDetailIndex)
	{
		// Same as GetMissionDetailIndexToMissionIndex followed by GetMissionIndexToMissionNum:
		// 2003151 / 10 = 200315, then % 100 = 15.
		int MissionIndex = MissionDetailIndex / 10;
		return MissionIndex % 100;
	}

	//미션디테일 인덱스로 난이도 알려줌
	public int GetMissionDetailIndexToDifficultyNum(int MissionDetailIndex)
	{
		// Difficulty is the final digit: 2003151 % 10 = 1.
		return MissionDetailIndex % 10;
	}

	//월드와 액트로 액트 인덱스 알려줌
	public int MakeActIndex_ByWorldAct(int WorldNum, int ActNum)
	{
		// World 2, act 3 gives 2003, the same value GetMissionDetailIndexToActIndex extracts from
		// a detail index.
		return WorldNum * 1000 + ActNum;
	}

	//월드,액트,미션으로 미션인덱스 만들어 알려줌
	public int MakeMissionIndex(int WorldNum, int ActNum, int MissionNum)
	{
		// World 2, act 3, mission 15 gives 200000 + 300 + 15 = 200315; mission must stay below 100
		// and act below 1000 for the fields to decode back.
		int MissionIndex = 0;
		MissionIndex += WorldNum * 100000;
		MissionIndex += ActNum * 100;
		MissionIndex += MissionNum * 1;
		return MissionIndex;
	}
}
