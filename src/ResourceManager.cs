/*
 * Creates, holds and destroys the scene's manager and gameplay objects from Resources prefabs, and
 * owns the object pools for zombie weapons, bills and coins. Init and CreateGameObject2 reuse the
 * named enemy and stage manager objects when they are in the scene and instantiate prefabs
 * otherwise. Both then start the stage and build the pools through CreateGameObject. Only
 * CreateGameObject2 records what it instantiates, so DestroyGameObject2 can destroy those objects
 * and clear the pools. Each Create/Destroy/Get/Enable group manages one field. GetZombiePartsInfo,
 * GetAnimManager and GetWaveLoader create their object on first request.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceManager : BaseBehaviour
{
	GameObject m_RoundManager;
	GameObject m_GamePlay;
	GameObject m_ManagerInput;
	GameObject m_ScoreManager;
	RecordList m_RecordList;
	public GameObject m_UIManager;
	
	WaveLoader m_WaveLoader;
	
	//몬스터 매니저
	public GameObject ManagerEnemy;
	public ManagerEnemyNew ManagerEnemyScript;
	
	//스테이지 매니저
	public GameObject StageManagerObj;
	public StageManager StageManagerScript;
	
	GameObject m_ZombiePartsInfo;
	GameObject m_AnimManager;

	/// <summary>
	/// Holds one pool per GameObject prefab under Prefabs/Weapon/Zombie. The list is rebuilt on
	/// every CreateGameObject call.
	/// </summary>
	List<ObjectPool> m_ZombieWeaponList;

	public ObjectPool m_billPool;
	public ObjectPool m_coinPool;
	
	/// <summary>
	/// Only CreateGameObject2 adds to this list. Objects found in the scene are never added, so
	/// DestroyGameObject2 leaves them alive.
	/// </summary>
	List<GameObject> m_GamePlayObjectList;

	void Awake()
	{
		// The list is created in Awake so it exists before any CreateGameObject2 call.
		base.Awake();
		m_GamePlayObjectList = new List<GameObject>();
	}
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	public void Init()
	{
		// Each call replaces the previous RecordList, so earlier records are no longer reachable
		// through GetRecordList.
		m_RecordList = new RecordList();

		
		ManagerEnemy = GameObject.Find("_GD_ManagerEnemy");
		
		// Unity's overloaded == is also true for a destroyed object, so a destroyed manager is
		// replaced here as well.
		if ( ManagerEnemy == null) {
			// When no scene object is found, an instance of the prefab is made.
			ManagerEnemy = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/ManagerEnemy", typeof(GameObject))) as GameObject;
		}
		
		ManagerEnemyScript = ManagerEnemy.GetComponent<ManagerEnemyNew>();
		
		StageManagerObj = GameObject.Find("_GD_StageManager");
		
		if(StageManagerObj == null) {
			// When no scene object is found, an instance of the prefab is made and StartStage runs on it.
			StageManagerObj = (GameObject)Instantiate(Resources.Load("GD/Stage/StageManager", typeof(GameObject))) as GameObject;
		}
		
		StageManagerScript = StageManagerObj.GetComponent<StageManager>();
		// StartStage runs whether the object was found or instantiated.
		StageManagerScript.StartStage();
		
		// The null check keeps a single instance across repeated Init calls.
		if(m_ZombiePartsInfo == null)
		{
			m_ZombiePartsInfo = (GameObject)Instantiate(Resources.Load("Prefabs/Character/Zombie/Zombie_Parts/ZombiePartsInfo", typeof(GameObject))) as GameObject;
		}
	
		if(m_AnimManager == null)
		{
			m_AnimManager = (GameObject)Instantiate(Resources.Load("Prefabs/Character/AnimManager", typeof(GameObject))) as GameObject;
		}
		CreateGameObject ();
	}
	
	public void Init2()
	{
		// Resets only the record list and creates no objects.
		m_RecordList = new RecordList();
		
	}
	
	public void CreateGameObject2()
	{
		GameObject Tmp = null;
		
		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Stage/StageList", typeof(GameObject))) as GameObject;
		Tmp.name = "StageList";
		// Load runs right after instantiation, before the object is stored in the list.
		Tmp.GetComponent<MapList>().Load();
		m_GamePlayObjectList.Add(Tmp);
		
		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Effect/2DEffect", typeof(GameObject))) as GameObject;
		Tmp.name = "2DEffect";
		m_GamePlayObjectList.Add(Tmp);
		
		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/ConfigManager", typeof(GameObject))) as GameObject;
		Tmp.name = "_GD_ConfigManager";
		m_GamePlayObjectList.Add(Tmp);
		
		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/CrossHairManager", typeof(GameObject))) as GameObject;
		Tmp.name = "CrossHairManager";
		m_GamePlayObjectList.Add(Tmp);
		
		ManagerEnemy = GameObject.Find("_GD_ManagerEnemy");
		
		if ( ManagerEnemy == null) {
			ManagerEnemy = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/ManagerEnemy", typeof(GameObject))) as GameObject;
			// Only an instantiated manager is recorded, so a manager found in the scene survives
			// DestroyGameObject2.
			m_GamePlayObjectList.Add(ManagerEnemy);
		}
		
		ManagerEnemyScript = ManagerEnemy.GetComponent<ManagerEnemyNew>();
		
		StageManagerObj = GameObject.Find("_GD_StageManager");
		
		if(StageManagerObj == null) {
			StageManagerObj = (GameObject)Instantiate(Resources.Load("GD/Stage/StageManager", typeof(GameObject))) as GameObject;
			m_GamePlayObjectList.Add(StageManagerObj);
		}
		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/ManagerUI", typeof(GameObject))) as GameObject;
		Tmp.name = "ManagerUI";
		m_GamePlayObjectList.Add(Tmp);
		
		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Character/PC/Player", typeof(GameObject))) as GameObject;
		Tmp.name = "Player";
		m_GamePlayObjectList.Add(Tmp);

		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/ManagerWeapon", typeof(GameObject))) as GameObject;
		Tmp.name = "ManagerWeapon";
		m_GamePlayObjectList.Add(Tmp);
		
		Tmp = (GameObject)Instantiate(Resources.Load("Prefabs/Weapon/WeaponEffect/BulletShell/Prefabs/BulletShellMaker", typeof(GameObject))) as GameObject;
		Tmp.name = "BulletShellMaker";
		m_GamePlayObjectList.Add(Tmp);
		
		// After DestroyGameObject2 destroys the stored instance, Unity's null check is true and a
		// fresh one is made and recorded.
		if(m_ZombiePartsInfo == null)
		{
			m_ZombiePartsInfo = (GameObject)Instantiate(Resources.Load("Prefabs/Character/Zombie/Zombie_Parts/ZombiePartsInfo", typeof(GameObject))) as GameObject;
			m_GamePlayObjectList.Add(m_ZombiePartsInfo);
		}

		if(m_AnimManager == null)
		{
			m_AnimManager = (GameObject)Instantiate(Resources.Load("Prefabs/Character/AnimManager", typeof(GameObject))) as GameObject;
			m_GamePlayObjectList.Add(m_AnimManager);
		}
		
		// The stage starts only after every object above exists, and the pools are rebuilt after
		// that.
		StageManagerScript = StageManagerObj.GetComponent<StageManager>();
		StageManagerScript.StartStage();
		CreateGameObject ();
	}
	
	public void DestroyGameObject2()
	{
		// Unity's Destroy takes effect at the end of the frame, so these objects can still be
		// found until then.
		for(int i=0; i<m_GamePlayObjectList.Count; i++)
		{
			Destroy(m_GamePlayObjectList[i]);
		}
		// Requires that CreateGameObject has already built m_ZombieWeaponList and both money
		// pools.
		for(int i=0; i <m_ZombieWeaponList.Count;i++)
		{
			m_ZombieWeaponList[i].Clear();
		}
		m_billPool.Clear();
		m_coinPool.Clear();
	}
	
	public GameObject CreateRoundManager()
	{
		// Each call makes a new RoundManager and overwrites the field. Only the latest one is
		// reachable through Get, Destroy and Enable.
		m_RoundManager = (GameObject)Instantiate(Resources.Load("Prefabs/Round/RoundManager", typeof(GameObject))) as GameObject;

		return m_RoundManager;
	}
	
	public void DestroyRoundManager()
	{
		Destroy( m_RoundManager );
	}

	public GameObject GetRoundManager()
	{
		return m_RoundManager;
	}
	
	public void EnableRoundManager( bool Enable )
	{
		// Requires CreateRoundManager to have run first, and throws if the field is null or the
		// object has been destroyed.
		m_RoundManager.SetActive(Enable);
	}

	
	public GameObject CreateGamePlay()
	{
		m_GamePlay = (GameObject)Instantiate(Resources.Load("Prefabs/GamePlay", typeof(GameObject))) as GameObject;
		return m_GamePlay;
	}
	
	public void DestroyGamePlay()
	{
		Destroy( m_GamePlay );
	}

	public GameObject GetGamePlay()
	{
		return m_GamePlay;
	}
	
	public void EnableGamePlay( bool Enable )
	{
		m_GamePlay.SetActive(Enable);
	}

	public GameObject CreateManagerInput()
	{
		m_ManagerInput = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/ManagerInput", typeof(GameObject))) as GameObject;
		return m_ManagerInput;
	}
	
	public void DestroyManagerInput()
	{
		Destroy( m_ManagerInput );
	}

	public GameObject GetManagerInput()
	{
		return m_ManagerInput;
	}
	
	public void EnableManagerInput( bool Enable )
	{
		m_ManagerInput.SetActive(Enable);
	}

	
	public GameObject CreateScoreManager()
	{
		m_ScoreManager = (GameObject)Instantiate(Resources.Load("Prefabs/Manager/ScoreManager", typeof(GameObject))) as GameObject;
		return m_ScoreManager;
	}
	
	public void DestroyScoreManager()
	{
		Destroy( m_ScoreManager );
	}

	public GameObject GetScoreManager()
	{
		return m_ScoreManager;
	}
	
	public void EnableScoreManager( bool Enable )
	{
		m_ScoreManager.SetActive(Enable);
	}

	public RecordList GetRecordList()
	{
		return m_RecordList;
	}
	
	public GameObject CreateUIManager()
	{
		m_UIManager = (GameObject)Instantiate( Resources.Load("Prefabs/UI/UIManager", typeof(GameObject)) ) as GameObject;
		return m_UIManager;
	}
	
	public void DestroyUIManager()
	{
		Destroy( m_UIManager );
	}
	
	public GameObject GetUIManager()
	{
		return m_UIManager;
	}
	
	public void EnableUIManager( bool Enable )
	{
		m_UIManager.SetActive(Enable);
	}

	public void LoadGameData()
	{
		// The Player instance is not stored, so this class cannot destroy it later.
		Instantiate(Resources.Load("Prefabs/Character/PC/Player", typeof(GameObject)));


	}
	
	//스테이지 데이터 로드
	//stage01, stage02
	public WaveLoader GetWaveLoader() {
		// The loader is built and started once, then returned on every later call.
		if(m_WaveLoader == null)
		{
			//스테이지 데이터 로드
			//stage01, stage02
			m_WaveLoader = new WaveLoader();
			m_WaveLoader.Start();
		}
		
		return m_WaveLoader;
	}
	
	public GameObject GetZombiePartsInfo()
	{
		if(m_ZombiePartsInfo == null)
		{
			m_ZombiePartsInfo = (GameObject)Instantiate(Resources.Load("Prefabs/Character/Zombie/Zombie_Parts/ZombiePartsInfo", typeof(GameObject))) as GameObject;
		}
		return m_ZombiePartsInfo;
	}
	
	public GameObject GetAnimManager()
	{
		if(m_AnimManager == null)
		{
			m_AnimManager = (GameObject)Instantiate(Resources.Load("Prefabs/Character/AnimManager", typeof(GameObject))) as GameObject;
		}
		return m_AnimManager;
	}
	public void CreateGameObject()
	{
		// Zombie 나이프들 미리 만들어놓기
		Object[] ZombieWeapon = Resources.LoadAll("Prefabs/Weapon/Zombie", typeof(GameObject));
		m_ZombieWeaponList = new List<ObjectPool>();
		for (int i = 0; i < ZombieWeapon.Length; i++) 
		{
			// Keeps only results whose runtime type is exactly GameObject. Each prefab gets its
			// own pool.
			if(ZombieWeapon[i].GetType() == typeof( GameObject))
			{
				ObjectPool Pool = new ObjectPool();
				Pool.Create( ZombieWeapon[i] as GameObject, 30, 0 );		
				m_ZombieWeaponList.Add(Pool);
			}
		}
		
		//====================================================================================
		// 지폐 동전 만들어놓기 . ( Dead Papper 처럼 다른에서도 이용되니 )
		//====================================================================================
		m_billPool = new ObjectPool();
		// Bills and coins get pools of their own.
		m_billPool.Create( Resources.Load("Prefabs/etc/Money_bills") as GameObject, 20, 0 );

		m_coinPool = new ObjectPool();
		m_coinPool.Create( Resources.Load("Prefabs/etc/coin") as GameObject, 20, 0 );

	}
	public GameObject GetKitchenknife(GameObject Type)
	{
		for (int i = 0; i < m_ZombieWeaponList.Count; i++) 
		{
			// Matches on the pool's prefab reference and takes the first pool that matches.
			// Returns null when no pool matches Type.
			if(m_ZombieWeaponList[i].GetObjectType() == Type )
			{
				GameObject Obj = m_ZombieWeaponList[i].Alloc();
				// Unlike GetCoin and GetBill, this activates the object before returning it.
				Obj.SetActive(true);
			
				return Obj;
			}
		}
		
		return null;
	}
	
	public GameObject GetCoin()
	{
			// Returns whatever Alloc gives, without changing its active state.
			return m_coinPool.Alloc();	
	}
	

	public GameObject GetBill()
	{
			return m_billPool.Alloc();	
	}
}
