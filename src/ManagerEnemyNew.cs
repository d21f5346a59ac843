/*
 * Spawns, tracks and queries the zombie, item and survivor objects of a stage, drawing zombies
 * from object pools keyed by a type string. A spawn call picks a type index and routes it by
 * numeric range: item objects and survivors or hunters come from ObjectManagerScript, and every
 * other index comes from a pool whose key is the bare index in PVP and Infinity or "type_variant"
 * otherwise, with the variant drawn by weight. Each spawned object goes into a main list, and also
 * into a second list when it has no DropItem. It then gets melee, ranged and waypoint properties
 * looked up by index in shared property lists, which grow without duplicates. Distance queries,
 * jump and berserker modes, and removal read these lists, and removal keeps the live count that
 * can end a round. Awake must run before any spawn, as it creates the pool dictionary and both
 * lists.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class ManagerEnemyNew : BaseBehaviour
{
    /// <summary>
    /// Waypoint objects indexed by ZombieSpawnInfo.WayPointProperty; each entry is expected to
    /// carry a ZombiePropertyWayPoint component.
    /// </summary>
    public GameObject[] m_WayPointProperyList;
    /// <summary>
    /// Indexed by zombie type for the default modes; each entry holds ZombieData entries, and the
    /// pooling and variant picks read only the first entry's object list.
    /// </summary>
    public ZombieObjectData[] ZombieObjectDataList = new ZombieObjectData[5];
    /// <summary>
    /// Prefabs indexed by the bare type number that CreateZombiePoolByTypeString parses from the
    /// pool key in Defence mode; PVPZombieList and InfinityZombieList play the same role in their
    /// modes.
    /// </summary>
    public GameObject[] DefenceZombieList = new GameObject[5];
    public GameObject[] PVPZombieList = new GameObject[5];
    public GameObject[] InfinityZombieList = new GameObject[5];
    /// <summary>
    /// Melee and ranged property lists shared by all spawns; a spawn stores an index into them, so
    /// entries are only ever appended and Reset does not clear them.
    /// </summary>
    public List<ZombiePropertyMAttack> m_MAttackProperyList = new List<ZombiePropertyMAttack>();
    public List<ZombiePropertyRAttack> m_RAttackProperyList = new List<ZombiePropertyRAttack>();
    /// <summary>
    /// Incremented by SpawnZombie and SpawnZombie2, decremented by ZombieDestroy, and zeroed by
    /// Reset and ResetAllZombie; SpawnZombie_Defence and AddZombie do not change it.
    /// </summary>
    private int m_totalZombieCount;
    /// <summary>
    /// Every tracked object, whether from a pool, an item or a survivor; entries are GameObjects
    /// stored untyped and cast on each read.
    /// </summary>
    private ArrayList m_zombieList;
    /// <summary>
    /// The subset of m_zombieList whose objects have no DropItem component, kept in step by each
    /// add and remove path.
    /// </summary>
    private ArrayList m_zombieList_NoItem_ForPassLastMap;
    private int m_endType;
    /// <summary>
    /// Pools keyed by the string stored on each zombie through SetTypeString, so Reset can find the
    /// pool to release an object into.
    /// </summary>
    private Dictionary<string, ObjectPool> m_ZombiePool;
    /// <summary>
    /// Parking position set in Start; released or destroyed objects are moved here before being
    /// deactivated.
    /// </summary>
    private Vector3 m_Far;
    private bool m_JumpMode;
    /// <summary>
    /// Objects that StartBerserkerMode deactivated, kept so FinishBerserkerMode can reactivate
    /// exactly those.
    /// </summary>
    private List<GameObject> m_NormalStageZombie = new List<GameObject>();
    private int ZombiePosCount;
    private float m_NewCreatedZombieTimer;
    private List<GameObject> m_NewCreatedZombieList = new List<GameObject>();
    private bool m_UIMode;

    /// <summary>
    /// Per-type spawn table: one entry per difficulty, each with weighted prefab variants.
    /// </summary>
    [Serializable]
    public class ZombieObjectData
    {
        public ZombieObjectData2[] ZombieData;
    }

    [Serializable]
    public class ZombieObjectData2
    {
        public StageDifficult DifficultValue;
        public ZombieObjectData3[] ZombieObjectList;
    }

    /// <summary>
    /// One prefab variant; CreatePercent is a relative weight summed against the other variants, so
    /// the weights need not add up to 100.
    /// </summary>
    [Serializable]
    public class ZombieObjectData3
    {
        public GameObject ZombieObject;
        public float CreatePercent;
    }

    public enum StageDifficult
    {
        Normal,
        NightMare,
        Hell,
    }

    /// <summary>
    /// Spawn request; each field holds an index, and a negative value means the slot is absent (no
    /// candidate type or no property).
    /// </summary>
    public struct ZombieSpawnInfo
    {
        public int zombieType1;
        public int zombieType2;
        public int zombieType3;
        public int MAttackProperty1;
        public int MAttackProperty2;
        public int RAttackProperty;
        public int WayPointProperty;
    }

    //-------------------------------------------------------------------------
    // BaseBehaviour Method
    //-------------------------------------------------------------------------
    public override void Initialize()
    {
    }

    //-------------------------------------------------------------------------
    // MonoBehaviour Method
    //-------------------------------------------------------------------------
    void Awake()
    {
        base.Awake();
        // Requires a scene object named "Game" with a Game2 component, read once here.
        m_UIMode = GameObject.Find("Game").GetComponent<Game2>().m_UIMode;
        // Created in Awake rather than Start so the collections exist before other scripts' Start
        // methods spawn anything.
        m_ZombiePool = new Dictionary<string, ObjectPool>();
        m_zombieList = new ArrayList();
        m_zombieList_NoItem_ForPassLastMap = new ArrayList();
    } 

    // Use this for initialization
    void Start()
    {
        // Parking position for pooled objects; ZombieDestroy and Reset move objects here.
        m_Far.x = 50000f;
        m_Far.y = -100f;
        m_Far.z = 0f;
    }

    // MonoBehaviour function call
    public void Reset()
    {
        foreach (var entry in m_zombieList)
        {
            GameObject obj = ((GameObject)entry);
            // Only objects whose type index is in [3000, 5000) reset themselves in place; types
            // under 100 that carry a pool key go back to their pool; anything else is only dropped
            // from the lists, not released.
            if (obj.GetComponent<Zombie>().GetTypeIndex() >= 3000 && obj.GetComponent<Zombie>().GetTypeIndex() < 5000)
            {
                obj.GetComponent<Zombie>().Reset();
            }
            else if(obj.GetComponent<Zombie>().GetTypeIndex() < 100 && obj.GetComponent<Zombie>().GetTypeString() != string.Empty)
            {
                // The object is parked and deactivated before Release so it goes back to its pool
                // in an idle state.
                obj.transform.position = m_Far;
                obj.GetComponent<Zombie>().SetActive(false);
                m_ZombiePool[obj.GetComponent<Zombie>().GetTypeString()].Release(obj);
            }
        }
        m_zombieList.Clear();
        m_zombieList_NoItem_ForPassLastMap.Clear();
        // Each pool is deactivated as a whole after its members have been released.
        foreach (KeyValuePair<string, ObjectPool> item in m_ZombiePool) 
        {
            item.Value.SetActive(false);
        }
        m_totalZombieCount = 0;
        m_JumpMode = false;
    }

    void Update()
    {
        // Counts down by frame time and stops once it is no longer positive.
        if (m_NewCreatedZombieTimer > 0)
            m_NewCreatedZombieTimer -= Time.deltaTime;
        if (!m_UIMode)
        {
            return;
        }
    }

    public int GetZombieListSize()
    {
        return m_zombieList.Count;
    }

    public int GetZombieListSize_NoItem()
    {
        return m_zombieList_NoItem_ForPassLastMap.Count;
    }

    public int GetZombieListSize_NoItem_NoHP()
    {
        int count = 0;
        // Counts objects in the no-item list that are not flagged as created and whose HP has
        // reached zero or below.
        for (int i = 0; i < m_zombieList_NoItem_ForPassLastMap.Count; i++)
        {
            GameObject obj = (GameObject)m_zombieList_NoItem_ForPassLastMap[i];
            if (!obj.GetComponent<Zombie>().GetIsCreated())
            {
                if (obj.GetComponent<Zombie>().GetHP() <= 0f)
                {
                    count++;
                }
            }
        }
        return count;
    }

    void OnDestroy()
    {
        // Destroys every tracked object and then clears each pool; the null checks cover the case
        // where Awake never ran.
        if (m_zombieList != null)
        {
            foreach (UnityEngine.Object entry in m_zombieList)
            {
                UnityEngine.Object.Destroy(entry);
            }
        }
        if (m_ZombiePool != null)
        {
            foreach (var item in m_ZombiePool)
            {
                item.Value.Clear();
            }
        }
        
        m_ZombiePool = null;
    }

    private bool IsExistZombieType(int Type)
    {
        // Returns true as soon as the type has at least one ZombieData entry, so it means "has any
        // entry", not a match on difficulty.
        for (int i = 0; i < ZombieObjectDataList[Type].ZombieData.Length; i++)
        {
            return true;
        }
        return false;
    }

    private ZombieObjectData3[] GetZombieObjectList(int Type)
    {
        // Returns the first entry's object list, or null when the type has no entries.
        for (int i = 0; i < ZombieObjectDataList[Type].ZombieData.Length; i++)
        {
            return ZombieObjectDataList[Type].ZombieData[i].ZombieObjectList;
        }
        return null;
    }

    /// <summary>
    /// The key format depends on the game mode. Defence, PVP and Infinity use a bare type index
    /// such as "3", and the pool is topped up to 10 objects. Other modes expect "type_variant",
    /// for example "3_1", and the pool is topped up to 20.
    /// </summary>
    public void CreateZombiePoolByTypeString(string TypeStr)
    {
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            if (m_ZombiePool.ContainsKey(TypeStr))
            {
                if (m_ZombiePool[TypeStr].GetSize() < 10)
                {
                    // Tops the pool up to 10 by creating only the shortfall; a pool already at 10
                    // or more is left as it is.
                    m_ZombiePool[TypeStr].CreateAdd(DefenceZombieList[int.Parse(TypeStr)], 10 - m_ZombiePool[TypeStr].GetSize());
                }
            }
            else
            {
                ObjectPool objPool = new ObjectPool();
                objPool.Create(DefenceZombieList[int.Parse(TypeStr)], 10);
                m_ZombiePool.Add(TypeStr, objPool);
            }
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            if (m_ZombiePool.ContainsKey(TypeStr))
            {
                if (m_ZombiePool[TypeStr].GetSize() < 10)
                {
                    m_ZombiePool[TypeStr].CreateAdd(PVPZombieList[int.Parse(TypeStr)], 10 - m_ZombiePool[TypeStr].GetSize());
                }
            }
            else
            {
                ObjectPool objPool = new ObjectPool();
                objPool.Create(PVPZombieList[int.Parse(TypeStr)], 10);
                m_ZombiePool.Add(TypeStr, objPool);
            }
        }
        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
        {
            if (m_ZombiePool.ContainsKey(TypeStr))
            {
                if (m_ZombiePool[TypeStr].GetSize() < 10)
                {
                    m_ZombiePool[TypeStr].CreateAdd(InfinityZombieList[int.Parse(TypeStr)], 10 - m_ZombiePool[TypeStr].GetSize());
                }
            }
            else
            {
                ObjectPool objPool = new ObjectPool();
                objPool.Create(InfinityZombieList[int.Parse(TypeStr)], 10);
                m_ZombiePool.Add(TypeStr, objPool);
            }
        }
        else
        {
            // int.Parse throws on a key without an underscore-separated second number, so keys
            // from any other source must follow the "type_variant" form.
            string[] TypeString = TypeStr.Split('_');
            int Type = Int32.Parse(TypeString[0]);
            // The second number is the variant that GetZombieTypeRandomString picked from the
            // first entry's object list, the list CreateZombiePoolByType pools.
            int RandomType = Int32.Parse(TypeString[1]);
            for (int i = 0; i < ZombieObjectDataList[Type].ZombieData.Length; i++)
            {
                int CreateSize = 20;

                // Only the first entry is pooled, as GetZombieObjectList returns it. With no
                // entry, no pool is made and the following Alloc lookup in AllocZombie throws.
                if (i == 0)
                {
                    if (m_ZombiePool.ContainsKey(TypeStr))
                    {
                        if (m_ZombiePool[TypeStr].GetSize() < CreateSize)
                        {
                            // Like the mode branches above, an existing pool only gets the
                            // shortfall, so with 14 pooled objects it gains 6 to reach 20.
                            m_ZombiePool[TypeStr].CreateAdd(ZombieObjectDataList[Type].ZombieData[i].ZombieObjectList[RandomType].ZombieObject, CreateSize - m_ZombiePool[TypeStr].GetSize());
                        }
                    }
                    else
                    {
                        ObjectPool objPool = new ObjectPool();
                        objPool.Create(ZombieObjectDataList[Type].ZombieData[i].ZombieObjectList[RandomType].ZombieObject, CreateSize);
                        m_ZombiePool.Add(TypeStr, objPool);
                    }
                    return;

                }
            }
        }
    }

    /// <summary>
    /// Builds one pool per variant of the type, keyed "Type_i" (for example "3_0", "3_1"), each
    /// sized to the smaller of ZombieSize and 20; an out-of-range type is ignored.
    /// </summary>
    public void CreateZombiePoolByType(int Type, int ZombieSize)
    {
        if (Type < 0 || Type >= ZombieObjectDataList.Length)
        {
            return;
        }

        bool isExistType = IsExistZombieType(Type);

        ZombieObjectData3[] Zombielist = null;
        string TypeString = string.Empty;

        // Both branches build the same key and list, so the result does not depend on whether the
        // type has entries.
        if (isExistType)
        {
            TypeString = Type.ToString();
            Zombielist = GetZombieObjectList(Type);
        }
        else
        {
            TypeString = Type.ToString();
            Zombielist = GetZombieObjectList(Type);
        }

        int maxCount = 20;

        // With ZombieSize 8 each variant pool is topped up to 8; with ZombieSize 50 it is capped
        // at 20.
        if (ZombieSize < maxCount)
        {
            maxCount = ZombieSize;
        }

        for (int i = 0; i < Zombielist.Length; i++)
        {
            string TypeStr = TypeString + "_" + i.ToString();
            if (m_ZombiePool.ContainsKey(TypeStr))
            {
                if (m_ZombiePool[TypeStr].GetSize() < maxCount)
                {
                    m_ZombiePool[TypeStr].CreateAdd(Zombielist[i].ZombieObject, maxCount - m_ZombiePool[TypeStr].GetSize());
                }
            }
            else
            {
                ObjectPool objPool = new ObjectPool();
                objPool.Create(Zombielist[i].ZombieObject, maxCount);
                m_ZombiePool.Add(TypeStr, objPool);
            }
        }
    }


    public void RemoveZombieList_NoItem_ForPassLastMap(GameObject ZombieObj)
    {
        // Removes the object from the no-item list only when it is also in the main list; the main
        // list itself is left unchanged.
        foreach (var entry in m_zombieList)
        {
            if (((GameObject)entry) == ZombieObj)
            {
                m_zombieList_NoItem_ForPassLastMap.Remove(ZombieObj);
                break;
            }
        }       
    }

    public void ZombieDestroy(GameObject ZombieObj)
    {
        // Parks and deactivates the object and lowers the live count even when it is not in the
        // lists, so the count changes once per call.
        ZombieObj.transform.position = m_Far;
        if (ZombieObj.GetComponent<Zombie>())
            ZombieObj.GetComponent<Zombie>().SetActive(false);
        
        m_totalZombieCount--;
        // The loop breaks right after Remove, because moving on with an ArrayList enumerator after
        // the list has changed throws.
        foreach (var entry in m_zombieList)
        {
            if (((GameObject)entry) == ZombieObj)
            {
                m_zombieList.Remove(ZombieObj);
                m_zombieList_NoItem_ForPassLastMap.Remove(ZombieObj);
                break;
            }
        }

        // When the end type is 1, the round ends as soon as the live count reaches zero or below.
        if (m_endType == 1 && m_totalZombieCount <= 0)
        {
            ObjectManagerScript.ResourceManagerScript.SendMessage("RoundEnd", true);
        }
    }

    /// <summary>
    /// Always returns 0, whatever the zone index.
    /// </summary>
    public int CheckZoneDir(int ZoneIndex)
    {
        return 0;
    }

    /// <summary>
    /// Always returns true, whatever the zone index.
    /// </summary>
    public bool HasEnterZone(int ZoneIndex)
    {
        return true;
    }

    /// <summary>
    /// Picks a variant by weight and returns "Type_i". With weights 30 and 70 the total is 100; a
    /// draw of 45 passes the first running sum of 30 and stops at 100, giving "3_1" for type 3. A
    /// draw equal to a running sum still selects that variant, since the test is less than or
    /// equal.
    /// </summary>
    private string GetZombieTypeRandomString(int Type)
    {
        bool isExistType = IsExistZombieType(Type);

        ZombieObjectData3[] Zombielist = null;
        string TypeString = string.Empty;

        if (isExistType)
        {
            TypeString = Type.ToString();
            Zombielist = GetZombieObjectList(Type);
        }
        else
        {
            TypeString = Type.ToString() + "_0";
            Zombielist = GetZombieObjectList(Type);
        }

        float percent = 0;
        for (int i = 0; i < Zombielist.Length; i++)
        {
            percent += Zombielist[i].CreatePercent;
        }

        // The float overload of Random.Range includes both ends, so a draw can equal the total and
        // still select the last variant.
        float RandomValue = UnityEngine.Random.Range(0, percent);
        float rangePercent = 0;
        for (int i = 0; i < Zombielist.Length; i++)
        {
            rangePercent += Zombielist[i].CreatePercent;
            if (RandomValue <= rangePercent)
            {
                TypeString = TypeString + "_" + i;
                return TypeString;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Creates the pool on first use, so the key must have the form CreateZombiePoolByTypeString
    /// expects for the current game mode.
    /// </summary>
    private GameObject AllocZombie(string TypeString)
    {
        if (m_ZombiePool.ContainsKey(TypeString))
        {
            return m_ZombiePool[TypeString].Alloc();
        }
        else
        {
            CreateZombiePoolByTypeString(TypeString);
            return m_ZombiePool[TypeString].Alloc();
        }          
    }


    /// <summary>
    /// Registers an object the caller already made; the live count is not changed here.
    /// </summary>
    public void AddZombie(GameObject Newzombie)
    {
        m_zombieList.Add(Newzombie);
        if (Newzombie.GetComponent<DropItem>() == null)
        {
            m_zombieList_NoItem_ForPassLastMap.Add(Newzombie);
        }
    }



    /// <summary>
    /// Allocates from the pool keyed by the bare type number and registers the object, but neither
    /// sets its type string nor raises the live count, so Reset and ZombieDestroy treat it
    /// differently from SpawnZombie's objects.
    /// </summary>
    public GameObject SpawnZombie_Defence(int ZombieType, Vector3 Pos)
    {
        GameObject newZombie = AllocZombie(ZombieType.ToString());

        newZombie.transform.position = Vector3.zero;

        m_zombieList.Add(newZombie);
        if (newZombie.GetComponent<DropItem>() == null)
        {
            m_zombieList_NoItem_ForPassLastMap.Add(newZombie);
        }

        // The object is placed at Pos only after it has been registered in the lists.
        newZombie.transform.position = Pos;

        return newZombie;
    }

	/// <summary>
	/// Same flow as SpawnZombie without the hunter and dead-survivor handling.
	/// </summary>
	public UnityEngine.GameObject SpawnZombie2(ZombieSpawnInfo info)
    {
        int ZombieType = 0;
        // Picks uniformly among the candidate types that are set: the int overload of Random.Range
        // excludes the upper bound, so Range(0, 3) gives 0, 1 or 2. With zombieType1 negative,
        // ZombieType stays 0.
        if (info.zombieType1 >= 0 && info.zombieType2 >= 0 && info.zombieType3 >= 0)
        {
            int RandomIndex = UnityEngine.Random.Range(0, 3);

            if (RandomIndex == 0)
            {
                ZombieType = info.zombieType1;
            }
            else if (RandomIndex == 1)
            {
                ZombieType = info.zombieType2;
            }
            else if (RandomIndex == 2)
            {
                ZombieType = info.zombieType3;
            }
        }
        else if (info.zombieType1 >= 0 && info.zombieType2 >= 0)
        {
            int RandomIndex = UnityEngine.Random.Range(0, 2);

            if (RandomIndex == 0)
            {
                ZombieType = info.zombieType1;
            }
            else if (RandomIndex == 1)
            {
                ZombieType = info.zombieType2;
            }
        }
        else if (info.zombieType1 >= 0)
        {
            ZombieType = info.zombieType1;
        }

        GameObject Newzombie;
        string compName = string.Empty;

        // Item objects (2000–2999) and survivors (3000–4999) leave compName empty, so Reset later
        // handles them by type index and never releases them to a pool.
        if (ZombieType >= 2000 && ZombieType < 3000)
        {
            Newzombie = ObjectManagerScript.GetItemObject(ZombieType, false, false,true);
        }
        else if (ZombieType >= 3000 && ZombieType < 5000)
        {
            Newzombie = ObjectManagerScript.GetSurvivor(ZombieType);
        }
        else
        {

            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP ||
                DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
            {
                compName = ZombieType.ToString();
            }
            else
            {
                // Outside PVP and Infinity the key carries a weighted variant, such as "3_1",
                // while PVP and Infinity use the bare type number.
                compName = GetZombieTypeRandomString(ZombieType);
            }

            Newzombie = AllocZombie(compName);
        }

        Newzombie.transform.position = Vector3.zero;

        m_zombieList.Add(Newzombie);
        if (Newzombie.GetComponent<DropItem>() == null)
        {
            m_zombieList_NoItem_ForPassLastMap.Add(Newzombie);
        }

        // The object comes back inactive and with Enable false; the caller decides when it starts
        // acting.
        Newzombie.GetComponent<Zombie>().SetActive(false);

        // A negative index leaves the property null; the index itself is still stored on the
        // zombie below, so -1 marks an absent property there too.
        ZombiePropertyMAttack MAttackProperty1 = null;
        if (info.MAttackProperty1 >= 0)
        {
            MAttackProperty1 = m_MAttackProperyList[info.MAttackProperty1];
        }

        ZombiePropertyMAttack MAttackProperty2 = null;
        if (info.MAttackProperty2 >= 0)
        {
            MAttackProperty2 = m_MAttackProperyList[info.MAttackProperty2];
        }

        ZombiePropertyRAttack RAttackProperty = null;
        if (info.RAttackProperty >= 0)
        {
            RAttackProperty = m_RAttackProperyList[info.RAttackProperty];
        }

        ZombiePropertyWayPoint WayPointProperty = null;
        if (info.WayPointProperty >= 0)
        {
            WayPointProperty = m_WayPointProperyList[info.WayPointProperty].GetComponent<ZombiePropertyWayPoint>();
        }

        Newzombie.GetComponent<Zombie>().m_MAttackPropertyIndex1 = info.MAttackProperty1;
        Newzombie.GetComponent<Zombie>().m_MAttackPropertyIndex2 = info.MAttackProperty2;
        Newzombie.GetComponent<Zombie>().m_RAttackPropertyIndex = info.RAttackProperty;
        Newzombie.GetComponent<Zombie>().m_WayPointPropertyIndex = info.WayPointProperty;

        Newzombie.GetComponent<Zombie>().SetMAttackProperty1(MAttackProperty1);
        Newzombie.GetComponent<Zombie>().SetMAttackProperty2(MAttackProperty2);
        Newzombie.GetComponent<Zombie>().SetRAttackProperty(RAttackProperty);
        Newzombie.GetComponent<Zombie>().SetWayPointProperty(WayPointProperty);

        Newzombie.GetComponent<Zombie>().Enable = false;
        Newzombie.GetComponent<Zombie>().SetTypeIndex(ZombieType);
        Newzombie.GetComponent<Zombie>().SetTypeString(compName);

        m_totalZombieCount++;

        return Newzombie;
    }

	/// <summary>
	/// Chooses a type from up to three candidates, takes the object from the item, survivor, hunter
	/// or pool source for its range, registers it, attaches its properties, and returns it inactive
	/// with the live count raised. SurvivorData is read only when a hunter is spawned.
	/// </summary>
	public GameObject SpawnZombie(ZombieSpawnInfo info, StageManager.WaveSurvivorData SurvivorData, bool IsHunter)
    {
        int ZombieType = 0;
        if (info.zombieType1 >= 0 && info.zombieType2 >= 0 && info.zombieType3 >= 0)
        {
            int RandomIndex = UnityEngine.Random.Range(0, 3);

            if (RandomIndex == 0)
            {
                ZombieType = info.zombieType1;
            }
            else if (RandomIndex == 1)
            {
                ZombieType = info.zombieType2;
            }
            else if (RandomIndex == 2)
            {
                ZombieType = info.zombieType3;
            }
        }
        else if(info.zombieType1 >= 0 && info.zombieType2 >= 0)
        {
            int RandomIndex = UnityEngine.Random.Range(0, 2);

            if (RandomIndex == 0)
            {
                ZombieType = info.zombieType1;
            }
            else if (RandomIndex == 1)
            {
                ZombieType = info.zombieType2;
            }
        }
        else if(info.zombieType1 >= 0)
        {
            ZombieType = info.zombieType1;
        }
        
        GameObject Newzombie;
        string compName = string.Empty;

        if (ZombieType >= 2000 && ZombieType < 3000)
        {
            Newzombie = ObjectManagerScript.GetItemObject(ZombieType, false, false, true);
        }
        else if (ZombieType >= 3000 && ZombieType < 5000)
        {
            // For 3000–3999 with IsHunter set, a hunter is used and given the survivor data's ID;
            // 4000–4999 always yields a survivor.
            if (ZombieType >= 3000 && ZombieType < 4000 && IsHunter)
            {
                Newzombie = ObjectManagerScript.GetHunter(0);
                Newzombie.GetComponent<Hunter>().SetHunterKakaoID(SurvivorData.KakaoID);
            }
            else
            {
                Newzombie = ObjectManagerScript.GetSurvivor(ZombieType);
            }
        }
        else
        {

            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP ||
                DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
            {
                compName = ZombieType.ToString();
            }
            else
            {
                compName = GetZombieTypeRandomString(ZombieType);
            }

            Newzombie = AllocZombie(compName);

            // Pooled objects are reused, so the rescue-fail state is cleared first and set again
            // only for a walker that is marked as a dead-survivor zombie.
            Newzombie.GetComponent<Zombie>().SetIsRescueFailZombie(false, string.Empty, false, Survivor.eSurvivorType.Survivor01);
            if (Newzombie.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Walker)
            {
                if (Newzombie.GetComponent<ZombieWalker>() && Newzombie.GetComponent<ZombieWalker>().m_IsDeadSurvivorZombie || 
                    Newzombie.GetComponent<ZombieWheelChair>() && Newzombie.GetComponent<ZombieWheelChair>().m_IsDeadSurvivorZombie)
                {
                    bool IsDeadHunter = false;
                    string deadSurvivorCompName = string.Empty;
                    // Fills in whether the dead one was a hunter and its component name; a name
                    // that contains "Survivor" is cleared to empty before it is passed on.
                    ObjectManagerScript.SurvivorManagerScript.GetDeadSurvivorList(ref IsDeadHunter, ref deadSurvivorCompName);
                    if (deadSurvivorCompName.IndexOf("Survivor") != -1)
                    {
                        deadSurvivorCompName = string.Empty;
                    }

                    if (IsDeadHunter)
                    {
                        // When the dead one was a hunter, the pooled walker goes back to its pool
                        // and a hunter zombie takes its place; the walker's key is then cleared,
                        // as the hunter zombie does not belong to that pool.
                        m_ZombiePool[compName].Release(Newzombie);
                        Newzombie = ObjectManagerScript.GetHunterZombie(0);
                        compName = string.Empty;
                    }
                    // The survivor type is read from the ZombieWalker component, including on the
                    // hunter zombie that may have replaced the walker.
                    Newzombie.GetComponent<Zombie>().SetIsRescueFailZombie(true, deadSurvivorCompName, IsDeadHunter,
                        Newzombie.GetComponent<ZombieWalker>().SurvivorZombieType);
                }
            }
        }

        Newzombie.transform.position = Vector3.zero;

        m_zombieList.Add(Newzombie);
        if (Newzombie.GetComponent<DropItem>() == null)
        {
            m_zombieList_NoItem_ForPassLastMap.Add(Newzombie);
        }

        // Deactivated right after registration; the properties below are attached while the object
        // is inactive.
        Newzombie.GetComponent<Zombie>().SetActive(false);

        ZombiePropertyMAttack MAttackProperty1 = null;
        if (info.MAttackProperty1 >= 0)
        {
            MAttackProperty1 = m_MAttackProperyList[info.MAttackProperty1];
        }

        ZombiePropertyMAttack MAttackProperty2 = null;
        if (info.MAttackProperty2 >= 0)
        {
            MAttackProperty2 = m_MAttackProperyList[info.MAttackProperty2];
        }

        ZombiePropertyRAttack RAttackProperty = null;
        if (info.RAttackProperty >= 0)
        {
            RAttackProperty = m_RAttackProperyList[info.RAttackProperty];
        }

        ZombiePropertyWayPoint WayPointProperty = null;
        if (info.WayPointProperty >= 0)
        {
			WayPointProperty = m_WayPointProperyList[info.WayPointProperty].GetComponent<ZombiePropertyWayPoint>();
        }

        Newzombie.GetComponent<Zombie>().m_MAttackPropertyIndex1 = info.MAttackProperty1;
        Newzombie.GetComponent<Zombie>().m_MAttackPropertyIndex2 = info.MAttackProperty2;
        Newzombie.GetComponent<Zombie>().m_RAttackPropertyIndex = info.RAttackProperty;
        Newzombie.GetComponent<Zombie>().m_WayPointPropertyIndex = info.WayPointProperty;

        Newzombie.GetComponent<Zombie>().SetMAttackProperty1(MAttackProperty1);
        Newzombie.GetComponent<Zombie>().SetMAttackProperty2(MAttackProperty2);
        Newzombie.GetComponent<Zombie>().SetRAttackProperty(RAttackProperty);
        Newzombie.GetComponent<Zombie>().SetWayPointProperty(WayPointProperty);

        Newzombie.GetComponent<Zombie>().Enable = false;
        Newzombie.GetComponent<Zombie>().SetTypeIndex(ZombieType);
        Newzombie.GetComponent<Zombie>().SetTypeString(compName);

        m_totalZombieCount++;

        return Newzombie;
    }

    /// <summary>
    /// Passes the map type to every tracked object, active or not, so each one can set its current
    /// speed.
    /// </summary>
    public void ChangeMapType(Map.MAPType mapType)
    {
        foreach (var entry in m_zombieList)
        {
            ((GameObject)entry).GetComponent<Zombie>().SetCurrentSpeed(mapType);
        }      
    }

    /// <summary>
    /// Unlike GetZombieList, this does not check activeSelf, so inactive objects within range are
    /// also returned; items and survivors are skipped.
    /// </summary>
    public List<Zombie> GetZombieList_VisibleNInvisible(float Distance, Vector3 position)
    {
        List<Zombie> result = new List<Zombie>();
        foreach (var entry in m_zombieList)
        {
            Zombie obj = (((GameObject)entry)).GetComponent<Zombie>();
            if (obj.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item ||
                obj.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
            {
                continue;
            }

            Vector3 Dist = (((GameObject)entry).GetComponent<Zombie>().GetPosition() - position);
            // Distance is strict: an object exactly Distance away is excluded.
            if (Dist.magnitude < Distance && ((GameObject)entry).GetComponent<Zombie>().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item)
            {
                result.Add(((GameObject)entry).GetComponent<Zombie>());
            }
        }
        return result;
    }

    public List<Zombie> GetZombieList(float Distance, Vector3 position)
    {
        List<Zombie> result = new List<Zombie>();
        for (int i = 0; i < m_zombieList.Count; i++)
        {
            GameObject zombieObj = (GameObject)m_zombieList[i];
            Zombie obj = zombieObj.GetComponent<Zombie>();
            // Only active objects count; items and survivors are then skipped, and the rest are
            // kept when closer than Distance.
            if (!zombieObj.activeSelf)
                continue;

            if (obj.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item ||
                obj.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
            {
                continue;
            }

            Vector3 Dist = obj.GetPosition() - position;
            if (Dist.magnitude < Distance && obj.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item)
            {
                result.Add(zombieObj.GetComponent<Zombie>());
            }
        }
        return result;
    }


    public List<Zombie> GetNoDieZombieList(float Distance, Vector3 position)
    {
        List<Zombie> result = new List<Zombie>();
        for (int i = 0; i < m_zombieList.Count; i++)
        {
            GameObject zombieObj = (GameObject)m_zombieList[i];
            Zombie obj = zombieObj.GetComponent<Zombie>();
            if (!zombieObj.activeSelf)
                continue;

            if (obj.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item ||
                obj.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
            {
                continue;
            }

            Vector3 Dist = obj.GetPosition() - position;
            // The HP test is >= 0, so an object whose HP is exactly 0 is still returned.
            if (Dist.magnitude < Distance && obj.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item &&
                obj.GetHP() >= 0f)
            {
                result.Add(obj);
            }
        }
        return result;
    }

    public List<Zombie> Get_ZombieAndSurvivor_List(float Distance, Vector3 position)
    {
        List<Zombie> result = new List<Zombie>();
        for (int i = 0; i < m_zombieList.Count; i++)
        {
            GameObject zombieObj = (GameObject)m_zombieList[i];
            Zombie obj = zombieObj.GetComponent<Zombie>();
            if (!zombieObj.activeSelf)
                continue;

            // Survivors are kept here; only items are skipped.
            if (obj.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item)
            {
                continue;
            }

            Vector3 Dist = obj.GetPosition() - position;
            if (Dist.magnitude < Distance && obj.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Item)
            {
                result.Add(obj);
            }
        }
        return result;
    }

    public bool IsJumpMode()
    {
        return m_JumpMode;
    }

    /// <summary>
    /// A call that would not change the mode returns at once, so objects are told only about actual
    /// switches.
    /// </summary>
    public void ChangeJumpMode(bool Enable)
    {
        if ((m_JumpMode == true) && (Enable == true))
            return;
        else if ((m_JumpMode == false) && (Enable == false))
            return;

        m_JumpMode = Enable;

        if (m_JumpMode == true)
        {
            // Only active objects are updated; objects inactive at the switch keep their previous
            // jump setting.
            foreach (var entry in m_zombieList)
            {
                if (((GameObject)entry).activeSelf)
                {
                    ((GameObject)entry).GetComponent<Zombie>().SetJumpMode(Enable);
                }
            }
        }
        else
        {
            foreach (var entry in m_zombieList)
            {
                if (((GameObject)entry).activeSelf)
                {
                    ((GameObject)entry).GetComponent<Zombie>().SetJumpMode(Enable);
                }
            }
        }
    }

    /// <summary>
    /// Returns 1 when both ranges match after rounding to 0.1, 2 when they do not overlap (touching
    /// counts), and 0 otherwise or for mismatched move types and bad indexes. The first range is
    /// read from Property1 with Dir1.
    /// </summary>
    public int CheckSameMAttackFomation(int Property1, int Dir1, int Property2, int Dir2)
    {
        // An index outside the list, on either side, gives 0.
        if (Property1 < 0 || Property1 >= m_MAttackProperyList.Count)
        {
            return 0;
        }
        if (Property2 < 0 || Property2 >= m_MAttackProperyList.Count)
        {
            return 0;
        }

        ZombiePropertyMAttack.E_MoveType Type1 = m_MAttackProperyList[Property1].m_MoveType;
        ZombiePropertyMAttack.E_MoveType Type2 = m_MAttackProperyList[Property2].m_MoveType;

        if (Type1 != Type2)
        {
            return 0;
        }

        float Min = GetMAttackMinPos(Property1, Dir1);
        float Max = GetMAttackMaxPos(Property1, Dir1);
        // Rounding to 0.1 makes nearby values compare equal: 1.26 becomes 12.6, rounds to 13, and
        // ends as 1.3.
        Min = (int)(Mathf.Round(Min * 10)) / 10.0f;
        Max = (int)(Mathf.Round(Max * 10)) / 10.0f;

        float NewMin = GetMAttackMinPos(Property2, Dir2);
        float NewMax = GetMAttackMaxPos(Property2, Dir2);
        NewMin = (int)(Mathf.Round(NewMin * 10)) / 10.0f;
        NewMax = (int)(Mathf.Round(NewMax * 10)) / 10.0f;

        if (Min == NewMin && Max == NewMax)
        {
            return 1;
        }
        else if ((Max <= NewMin) || (NewMax <= Min))
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// Same rules as CheckSameMAttackFomation, for ranged properties. Ranges [1.0, 2.0] and [2.0,
    /// 3.0] give 2 because Max equals NewMin; [1.0, 2.5] and [2.0, 3.0] overlap without matching
    /// and give 0.
    /// </summary>
    public int CheckSameRAttackFomation(int Property1, int Dir1, int Property2, int Dir2)
    {
        if (Property1 < 0 || Property1 >= m_RAttackProperyList.Count)
        {
            return 0;
        }
        if (Property2 < 0 || Property2 >= m_RAttackProperyList.Count)
        {
            return 0;
        }

        ZombiePropertyRAttack.E_RangeAttackType Type1 = m_RAttackProperyList[Property1].m_RAttackType;
        ZombiePropertyRAttack.E_RangeAttackType Type2 = m_RAttackProperyList[Property2].m_RAttackType;
        if (Type1 != Type2)
        {
            return 0;
        }

        float Min = GetRAttackMinPos(Property1, Dir1);
        float Max = GetRAttackMaxPos(Property1, Dir1);
        Min = (int)(Mathf.Round(Min * 10)) / 10.0f;
        Max = (int)(Mathf.Round(Max * 10)) / 10.0f;

        float NewMin = GetRAttackMinPos(Property2, Dir2);
        float NewMax = GetRAttackMaxPos(Property2, Dir2);
        NewMin = (int)(Mathf.Round(NewMin * 10)) / 10.0f;
        NewMax = (int)(Mathf.Round(NewMax * 10)) / 10.0f;

        if (Min == NewMin && Max == NewMax)
        {
            return 1;
        }
        else if ((Max <= NewMin) || (NewMax <= Min))
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// The value depends only on the property's move type and range minimum. Homing adds the
    /// configured left edge, so a left edge of -5 and a minimum of 2 give -3; Homing_PC returns the
    /// minimum as it is; any other type gives 0.
    /// </summary>
    public float GetMAttackMinPos(int Property, int Dir)
    {
        if (Property < 0 || Property >= m_MAttackProperyList.Count)
        {
            return 0f;
        }
        float Value = 0;

        float Value2 = m_MAttackProperyList[Property].m_MoveRangeMin;
        float Value3 = m_MAttackProperyList[Property].m_MoveRangeMax;

        ZombiePropertyMAttack.E_MoveType type = m_MAttackProperyList[Property].m_MoveType;
        if (type == ZombiePropertyMAttack.E_MoveType.eMove_Homing)
        {
            Value = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft() + Value2;
        }
        else if (type == ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC)
        {
            Value = Value2;
        }

        return Value;
    }

    /// <summary>
    /// Mirrors GetMAttackMinPos with the range maximum: Homing adds the configured left edge,
    /// Homing_PC returns the maximum, and other types give 0.
    /// </summary>
    public float GetMAttackMaxPos(int Property, int Dir)
    {
        if (Property < 0 || Property >= m_MAttackProperyList.Count)
        {
            return 0f;
        }
        float Value = 0;

        float Value2 = m_MAttackProperyList[Property].m_MoveRangeMin;
        float Value3 = m_MAttackProperyList[Property].m_MoveRangeMax;
        ZombiePropertyMAttack.E_MoveType type = m_MAttackProperyList[Property].m_MoveType;

        if (type == ZombiePropertyMAttack.E_MoveType.eMove_Homing)
        {
            Value = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft() + Value3;
        }
        else if (type == ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC)
        {
            Value = Value3;
        }

        return Value;
    }

    /// <summary>
    /// Ranged version of GetMAttackMinPos: eRangeAttack adds the configured left edge to the
    /// minimum, eRangeAttack_PC returns the minimum alone, and other types give 0.
    /// </summary>
    public float GetRAttackMinPos(int Property, int Dir)
    {
        if (Property < 0 || Property >= m_RAttackProperyList.Count)
        {
            return 0f;
        }
        float Value = 0;

        float Value2 = m_RAttackProperyList[Property].m_RAttackRangeMin;
        float Value3 = m_RAttackProperyList[Property].m_RAttackRangeMax;

        ZombiePropertyRAttack.E_RangeAttackType type = m_RAttackProperyList[Property].m_RAttackType;
        if (type == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack)
        {
            Value = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft() + Value2;
        }
        else if (type == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_PC)
        {
            Value = Value2;
        }

        return Value;
    }

    /// <summary>
    /// Ranged version of GetMAttackMaxPos, computed the same way from the range maximum.
    /// </summary>
    public float GetRAttackMaxPos(int Property, int Dir)
    {
        if (Property < 0 || Property >= m_RAttackProperyList.Count)
        {
            return 0f;
        }
        float Value = 0;

        float Value2 = m_RAttackProperyList[Property].m_RAttackRangeMin;
        float Value3 = m_RAttackProperyList[Property].m_RAttackRangeMax;
        ZombiePropertyRAttack.E_RangeAttackType type = m_RAttackProperyList[Property].m_RAttackType;

        if (type == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack)
        {
            Value = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft() + Value3;
        }
        else if (type == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_PC)
        {
            Value = Value3;
        }

        return Value;
    }

    /// <summary>
    /// Returns the index for an info string, adding a new property only when no existing one
    /// matches; "-1" or an empty string gives -1, the absent value that SpawnZombie checks for.
    /// </summary>
    public int AddMAttackProperyList(string MAttackInfo)
    {
        if (MAttackInfo == "-1" || string.Empty == MAttackInfo)
        {
            return -1;
        }

        for (int i = 0; i < m_MAttackProperyList.Count; i++)
        {
            // The match is tested with an empty trigger, so an info string that matches an
            // existing entry reuses its index instead of adding a duplicate.
            if (m_MAttackProperyList[i].IsExistInfo(MAttackInfo, string.Empty))
            {
                return i;
            }
        }

        ZombiePropertyMAttack Property = new ZombiePropertyMAttack();
        Property.SetInfo(MAttackInfo);
        m_MAttackProperyList.Add(Property);

        // New entries go at the end, so indexes already handed out stay valid.
        return m_MAttackProperyList.Count - 1;
    }

    public int AddRAttackProperyList(string RAttackInfo)
    {
        if (RAttackInfo == "-1" || string.Empty == RAttackInfo)
        {
            return -1;
        }

        for (int i = 0; i < m_RAttackProperyList.Count; i++)
        {
            if (m_RAttackProperyList[i].IsExistInfo(RAttackInfo))
            {
                return i;
            }
        }

        ZombiePropertyRAttack Property = new ZombiePropertyRAttack();
        Property.SetInfo(RAttackInfo);
        m_RAttackProperyList.Add(Property);

        return m_RAttackProperyList.Count - 1;
    }

    /// <summary>
    /// Lookup only: never adds, and returns -1 when no entry matches the info and trigger.
    /// </summary>
    public int GetMAttackProperyIndex(string MAttackInfo, string MAttackTrigger = "")
    {
        for (int i = 0; i < m_MAttackProperyList.Count; i++)
        {
            if (m_MAttackProperyList[i].IsExistInfo(MAttackInfo, MAttackTrigger))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Lookup only, returning -1 when no ranged property matches.
    /// </summary>
    public int GetRAttackProperyIndex(string RAttackInfo)
    {
        for (int i = 0; i < m_RAttackProperyList.Count; i++)
        {
            if (m_RAttackProperyList[i].IsExistInfo(RAttackInfo))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the first survivor-kind object whose map set index, wave number and wave count index
    /// all match, or null when none does.
    /// </summary>
    public GameObject GetSurvivor(int MapSetIndex, int WaveNum, int TargetIndex)
    {
        foreach (var entry in m_zombieList)
        {
            if (((GameObject)entry).GetComponent<Zombie>().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor)
            {
                continue;
            }

            int SetIndex = ((GameObject)entry).GetComponent<Zombie>().GetMapSetIndex();
            int waveNum = ((GameObject)entry).GetComponent<Zombie>().GetWaveNum();
            if (((GameObject)entry).GetComponent<Zombie>().GetMapSetIndex() == MapSetIndex
                && ((GameObject)entry).GetComponent<Zombie>().GetWaveNum() == WaveNum
                && ((GameObject)entry).GetComponent<Zombie>().GetWaveCountIndex() == TargetIndex)
            {
                return (GameObject)entry;
            }
        }

        return null;
    }

    /// <summary>
    /// Stashes every object that is active now and deactivates it; the stash is rebuilt from
    /// scratch on each call.
    /// </summary>
    public void StartBerserkerMode()
    {
        m_NormalStageZombie.Clear();

        foreach (var entry in m_zombieList)
        {
            if (((GameObject)entry).active == true)
            {
                m_NormalStageZombie.Add(((GameObject)entry));
                ((GameObject)entry).SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reactivates the objects stashed by the last StartBerserkerMode; the stash is kept until the
    /// next Start.
    /// </summary>
    public void FinishBerserkerMode()
    {
        foreach (GameObject item in m_NormalStageZombie)
        {
            item.SetActive(true);
        }
    }

    public void ResetAllZombie()
    {
        // Die is called on a copy of the list, so the loop stays valid even if Die removes entries
        // from m_zombieList.
        List<GameObject> compList = new List<GameObject>();
        foreach (var entry in m_zombieList)
        {
            compList.Add(((GameObject)entry));
        }

        for (int i = 0; i < compList.Count; i++)
        {
            compList[i].GetComponent<Zombie>().Die();
        }
        compList.Clear();
        // Both lists and the live count are cleared whatever Die did, and jump mode is turned off.
        m_zombieList.Clear();
        m_zombieList_NoItem_ForPassLastMap.Clear();

        compList = null;
        m_totalZombieCount = 0;
        m_JumpMode = false;
    }

    /// <summary>
    /// Reads HP and kill energy from the info object of the pool keyed by the bare type number; the
    /// Dictionary indexer throws when that pool has not been created yet.
    /// </summary>
    public void GetPVP_ZombieKillAddSpeed(int ZombieType, ref float ZombieHP, ref float ZombieAddSpeed)
    {
        GameObject obj = m_ZombiePool[ZombieType.ToString()].GetInfo();
        Zombie component = obj.GetComponent<Zombie>();

        ZombieHP = component.GetHPPropery();
        ZombieAddSpeed = component.GetZombieType().m_Race_KillEnergy;
    }

    /// <summary>
    /// Appends the object without checking for duplicates.
    /// </summary>
    public void AddNewCreatedZombie(GameObject Obj)
    {
        m_NewCreatedZombieList.Add(Obj);
    }
}
