/*
 * Keeps the player's weapon inventory: owned weapons, the nine equip slots, the set of weapon
 * types ever owned, and counts of ability materials keyed by star count and ability type. Weapon
 * level and ability levels are stored with a random offset added and are read back through getters
 * that subtract it, so any write must go through the matching offset. Lookups by weapon index come
 * in two forms: one returns the live list element for editing, and the other fills a single shared
 * buffer object and returns that. The sort methods set a direction flag first and then pass an
 * instance comparator to List.Sort, which reads the flag. The guide checks pick a base weapon and
 * a material weapon and store them for later getters.
 */
using UnityEngine;
using System.Collections.Generic;

///////////////////////////////////
//
// 내가 보유한 무기 목록에 대한 클래스
//
///////////////////////////////////

public class MyWeaponList : BaseObject
{
	/// <summary>
	/// Sizes both slot arrays, so valid slot numbers are 0 to 8; GetWeapon returns -1 for a slot of
	/// 9 or more.
	/// </summary>
	private const int	MAX_WEAPON_NUM = 9;
    /// <summary>
    /// Upper bound for the ability types accepted by the material methods, and the stride of the
    /// stash index built in AddAbilityMaterialInfo.
    /// </summary>
    public const int    MAX_ABILITY_TYPE = 17;

    ///////////////////////////////////////////////////
    //
    // 클래스
    //
    ///////////////////////////////////////////////////

    public class MYWeaponInfo
    {
        public enum ENUM_WEAPONGRADE { Common = 1, Rare = 2, Epic = 3 }
        public EWeaponName WeaponSN = new EWeaponName();
        public int WeaponIndex = 0;
        /// <summary>
        /// Holds the real level plus WeaponLvCheckSum; read it only through GetWeaponLv and write
        /// it together with the offset, as UpgradeWeaponLv and UpdateWeaponLv do.
        /// </summary>
        public int WeaponLv2 = 0;
        public int WeaponLvCheckSum = 0;
        public int Exp = 0;
        /// <summary>
        /// Three ability slots; Set copies all three, while the quality sorts read only slots 0 and
        /// 1.
        /// </summary>
        public EWeaponAbility[] Ability = new EWeaponAbility[3];
        /// <summary>
        /// Raw values equal to level plus this instance's private offset; use SetAbilityLv and
        /// GetAbilityLv rather than the array itself.
        /// </summary>
        public int[] _AbilityLv = new int[3];
        private int[] AbilityLv_CheckSum = new int[3];
        public int[] _AbilityStarCount = new int[3];
        /// <summary>
        /// Integer sort key; the date sort and the tie-breaks in the other sorts compare it
        /// numerically.
        /// </summary>
        public int GetDate = 0;
        /// <summary>
        /// Category and Grade are overwritten from the catalog entry when AddMyWeaponInfo accepts
        /// the weapon.
        /// </summary>
        public int Category = 0;
        public int Grade = 0;
        public bool IsLevelUp = false;
        /// <summary>
        /// IsNew and IsNew2 are independent flags with their own ClearNew/GetNewCount pairs;
        /// NewCheckBySN looks only at IsNew2.
        /// </summary>
        public bool IsNew = false;
        public bool IsNew2 = false;
        public bool IsLock = false;

        /// <summary>
        /// GetWeaponTranscendLv returns transcendLv minus transcendLvCheckSum, while
        /// UpgradeTranscendLevel writes transcendLv as given.
        /// </summary>
        public int transcendLv = 0;
        public int transcendValue = 0;
        public int transcendCount = 0;
        public int transcendLvCheckSum = 0;

        /// <summary>
        /// Stored as an int and cast to Gun.GunArcane by GetWeaponArcaneType.
        /// </summary>
        public int ArcaneType = 0;
        public int ArcaneLv = 0;
        public int ArcaneGrantTryCount = 0;
        public int ArcaneExtraDamagePercent = 0;


        /// <summary>
        /// Draws per-instance random offsets in the range -1000 to 999, since Random.Range with
        /// ints excludes its upper bound; SetAbilityLv adds these and GetAbilityLv subtracts them.
        /// </summary>
        public MYWeaponInfo()
        {
            for (int i = 0; i < 2; ++i )
            {
                AbilityLv_CheckSum[i] = Random.Range(-1000, 1000);
            }
        }

        /// <summary>
        /// Example: with an offset of -250, setting level 4 stores -246, and GetAbilityLv gives
        /// back -246 - (-250) = 4. Slot must be 0, 1 or 2 or the array access throws.
        /// </summary>
        public void SetAbilityLv(int Slot, int Lv)
        {
            _AbilityLv[Slot] = Lv + AbilityLv_CheckSum[Slot];
        }

        public int GetAbilityLv(int Slot)
        {
            return _AbilityLv[Slot] - AbilityLv_CheckSum[Slot];
        }

        /// <summary>
        /// Star counts are stored as given, with no offset.
        /// </summary>
        public int GetAbilityStarCount(int Slot)
        {
            return _AbilityStarCount[Slot];
        }

        public EWeaponAbility GetAbilityGrade(int Slot)
        {
            return Ability[Slot];
        }
        // 무기에 대한 정보 모두 복사
        public void Set(MYWeaponInfo info)
        {
            // Copies field by field into this object's own arrays, so later changes to the source
            // do not show through here.
            WeaponSN = info.WeaponSN;
            WeaponIndex = info.WeaponIndex;
            // The level and its offset are copied as a pair, so GetWeaponLv on the copy decodes to
            // the same level.
            WeaponLvCheckSum = info.WeaponLvCheckSum;
            WeaponLv2 = info.WeaponLv2;
            Exp = info.Exp;
            Ability[0] = info.Ability[0];
            Ability[1] = info.Ability[1];
            Ability[2] = info.Ability[2];
            // Ability levels are decoded from the source and re-encoded with this instance's own
            // offsets; copying the raw _AbilityLv values would shift the level by the difference
            // between the two offsets.
            SetAbilityLv(0,info.GetAbilityLv(0));
            SetAbilityLv(1,info.GetAbilityLv(1));
            SetAbilityLv(2,info.GetAbilityLv(2));
            _AbilityStarCount[0] = info._AbilityStarCount[0];
            _AbilityStarCount[1] = info._AbilityStarCount[1];
            _AbilityStarCount[2] = info._AbilityStarCount[2];
            GetDate = info.GetDate;
            Category = info.Category;
            Grade = info.Grade;
            IsNew = info.IsNew;
            IsNew2 = info.IsNew2;

            IsLock = info.IsLock;

            transcendLv = info.transcendLv;
            transcendValue = info.transcendValue;
            transcendCount = info.transcendCount;

            // Copied alongside transcendLv so GetWeaponTranscendLv decodes the same value on the
            // copy.
            transcendLvCheckSum = info.transcendLvCheckSum;

            ArcaneType = info.ArcaneType;
            ArcaneLv = info.ArcaneLv;
            ArcaneGrantTryCount = info.ArcaneGrantTryCount;
            ArcaneExtraDamagePercent = info.ArcaneExtraDamagePercent;

            IsLevelUp = info.IsLevelUp;
        }

        // 무기레벨을 가져온다.
        public int GetWeaponLv()
        {
            // Example: level 5 stored with offset 312 is kept as 317, and 317 - 312 gives 5.
            return WeaponLv2 - WeaponLvCheckSum;

        }

        public int GetWeaponTranscendLv()
        {
            return transcendLv - transcendLvCheckSum;
        }

        public int GetWeaponTranscendDamage()
        {
            return transcendValue;
        }

        /// <summary>
        /// Detail index layout is StarCount*1000000 + Quality*100000 + Type*1000 + Lv. Example:
        /// 3205001 / 1000000 = 3 stars.
        /// </summary>
        public static int GetStarCountFromAbilityMaterialDetailIndex(int MaterialDetailIndex)
        {
            // A detail index of 0 stands for an empty entry and decodes to 0 stars, E_None and
            // level 0.
            if (MaterialDetailIndex == 0) return 0;
            return MaterialDetailIndex / 1000000;
        }

        public static EWeaponAbility GetAbilityFromAbilityMaterialDetailIndex(int MaterialDetailIndex)
        {
            if (MaterialDetailIndex == 0) return EWeaponAbility.E_None;
            // Example: 3205001 / 1000 = 3205, and 3205 % 100 = 5, which drops the quality digit;
            // this holds only while types stay below 100.
            return (EWeaponAbility)(MaterialDetailIndex / 1000 % 100);
        }

        public static int GetLvFromAbilityMaterialDetailIndex(int MaterialDetailIndex)
        {
            if (MaterialDetailIndex == 0) return 0;
            // Example: 3205001 % 1000 = 1; levels of 1000 or more would spill into the type field.
            return MaterialDetailIndex % 1000;
        }

        /// <summary>
        /// Material index is StarCount*100 + Type, the same key GetMaterialIndex builds. Example:
        /// 207 / 100 = 2 stars and 207 % 100 = type 7.
        /// </summary>
        public static int GetStarCountFromAbilityMaterialIndex(int MaterialIndex)
        {
            return MaterialIndex / 100;
        }

        public static EWeaponAbility GetAbilityFromAbilityMaterialIndex(int MaterialIndex)
        {
            return (EWeaponAbility)(MaterialIndex % 100);
        }

        /// <summary>
        /// Example: StarCount 3, quality 2, type 5, level 1 gives 3000000 + 200000 + 5000 + 1 =
        /// 3205001. The Get…FromAbilityMaterialDetailIndex helpers decode star count, type and
        /// level, but none of them reads the quality digit back.
        /// </summary>
        public static int MakeAbilityMaterialDetailIndex(int StarCount, int AbilityQuality, int AbilityType, int LV)
        {
            int ReturnIndex = 0;
            ReturnIndex += StarCount * 1000000;
            ReturnIndex += AbilityQuality * 100000;
            ReturnIndex += AbilityType * 1000;
            ReturnIndex += LV;
            return ReturnIndex;
        }
    }

    /// <summary>
    /// Owned weapons; the Sort methods reorder it in place, so positions passed to GetMyWeaponInfo
    /// change after a sort.
    /// </summary>
    public List<MYWeaponInfo> m_WeaponList = new List<MYWeaponInfo>();
    /// <summary>
    /// Weapon types ever owned; AddHadWeaponInfo keeps it free of duplicates.
    /// </summary>
    public List<EWeaponName> m_HadWeaponList = new List<EWeaponName>();
    /// <summary>
    /// Equip slots holding weapon indexes; a value above 0 counts as equipped, and 0 means an empty
    /// slot.
    /// </summary>
    private int[] m_GunIndexList = new int[MAX_WEAPON_NUM];
    /// <summary>
    /// Snapshot taken by SetWeaponInfo, which IsWeaponChange compares against the live slots.
    /// </summary>
    private int[] m_OriginGunIndexList = new int[MAX_WEAPON_NUM];

    // key = (StarCount * 100) + Type
    public Dictionary<int, int> m_AbilityMaterialInfo = new Dictionary<int, int>();

    /// <summary>
    /// Overwrites the count for this key, unlike AddAbilityMaterialInfo; types outside A1_Accuracy
    /// to MAX_ABILITY_TYPE are ignored.
    /// </summary>
    public void SetAbilityMaterialInfo(EWeaponAbility Type, int StarCount, int Count)
    {
        if (Type >= EWeaponAbility.A1_Accuracy && Type <= (EWeaponAbility)MAX_ABILITY_TYPE)
        {
            int KeyString = GetMaterialIndex(StarCount, Type);
            m_AbilityMaterialInfo[KeyString] = Count;
        }
    }

    // 별갯수와 능력치 타입에 맞게 재료를 추가할 때 쓰는 함수.
    public void AddAbilityMaterialInfo(EWeaponAbility Type, int StarCount, int Count)
    {
        if (Type >= EWeaponAbility.A1_Accuracy && Type <= (EWeaponAbility)MAX_ABILITY_TYPE)
        {
            int KeyString = GetMaterialIndex(StarCount, Type);

            // A missing key starts at the given count, so the first add behaves like a set.
            if (m_AbilityMaterialInfo.ContainsKey(KeyString))
            {
                m_AbilityMaterialInfo[KeyString] += Count;
            }
            else
            {
                m_AbilityMaterialInfo[KeyString] = Count;
            }
        }

        // Runs on every call, whether or not the range check above passed. Example: 2 stars and
        // type 7 give (2 - 1) * 17 + (7 - 1) = 23.
        DataManager.Instance().m_ServiceInfo.SetStashNew(1, true, (StarCount - 1) * MAX_ABILITY_TYPE + ((int)Type - 1));
    }

    // 합성할 때 쓰는 함수.
    public void SubtractAbilityMaterialInfo(EWeaponAbility Type, int StarCount, int Count)
    {
        if (Type >= EWeaponAbility.A1_Accuracy && Type <= (EWeaponAbility)MAX_ABILITY_TYPE)
        {
            int KeyString = GetMaterialIndex(StarCount, Type);

            // A key that is not present is left absent; nothing is added for it.
            if (m_AbilityMaterialInfo.ContainsKey(KeyString))
            {
                m_AbilityMaterialInfo[KeyString] -= Count;
                // Clamps at zero and keeps the entry. Example: subtracting 5 from a count of 3
                // leaves 0, not -2.
                if (m_AbilityMaterialInfo[KeyString] < 0) m_AbilityMaterialInfo[KeyString] = 0;
            }
        }
    }

    // 별 갯수에 따른, 능력치 타입에 따른 재료수 가져오기.
    public int GetAbilityMaterialCount(EWeaponAbility Type, int StarCount)
    {
        // Returns 0 both for an out-of-range type and for a key with no entry.
        if (Type >= EWeaponAbility.A1_Accuracy && Type <= (EWeaponAbility)MAX_ABILITY_TYPE)
        {
            int KeyString = GetMaterialIndex(StarCount, Type);
            if (m_AbilityMaterialInfo.ContainsKey(KeyString))
            {
                return m_AbilityMaterialInfo[KeyString];
            }
        }

        return 0;
    }

    public int GetMaterialIndex(int StarCount, EWeaponAbility Type)
    {
        // Example: 2 stars and type 7 give key 207. The key stays unique only while type values
        // are below 100.
        int KeyString = (StarCount * 100) + (int)Type;
        return KeyString;
    }

    public int WeaponIndexCount;

    private MyVar_int m_MaxWeaponSlotCount;
    private MyVar_int m_MaxWeaponInvenCount;

    /// <summary>
    /// Single shared buffer filled by GetMyWeaponInfoByWeaponIndex; each call overwrites it, so
    /// earlier results change too.
    /// </summary>
    private MYWeaponInfo m_ReturnInfo = new MYWeaponInfo();

    public MyWeaponList()
    {
        Awake();
        m_MaxWeaponSlotCount = new MyVar_int();
        m_MaxWeaponInvenCount = new MyVar_int();
        
	    int i;
	    // Both slot arrays start with every entry at 0, meaning no weapon is equipped and nothing
	    // counts as changed.
	    for( i = 0; i < MAX_WEAPON_NUM; i++ )
	    {
		    m_GunIndexList[i] = 0;
	    }
	    for( i = 0; i < MAX_WEAPON_NUM; i++ )
	    {
		    m_OriginGunIndexList[i] = 0;
	    }
    }

    /// <summary>
    /// Finalizer, so it runs when the garbage collector reclaims the object, not at a fixed point.
    /// </summary>
    ~MyWeaponList()
    {
        if(m_MaxWeaponSlotCount != null)
        {
            m_MaxWeaponSlotCount.RemoveValue();
            m_MaxWeaponSlotCount = null;
        }
        if(m_MaxWeaponInvenCount != null)
        {
            m_MaxWeaponInvenCount.RemoveValue();
            m_MaxWeaponInvenCount = null;
        }
    }

    // 초기화 했다가
    public void Init()
    {
        // Clears only the owned list; the had list, the material counts and the equip slots are
        // kept.
        m_WeaponList.Clear();
    }

    public void Init2()
    {
        m_HadWeaponList.Clear();
    }

    public void AddHadWeaponInfo(EWeaponName WeaponSN)
    {
        // Weapons without a catalog entry are not recorded.
        WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(WeaponSN);
        bool return_flag = false;

        if (WeaponInfo != null)
        {
            // Scans the whole list for a duplicate before adding.
            for (int i = 0; i < m_HadWeaponList.Count; ++i)
            {
                if (m_HadWeaponList[i] == WeaponSN)
                {
                    return_flag = true;
                }
            }

            if (return_flag == false)
            {
                m_HadWeaponList.Add(WeaponSN);
            }
        }
    }

    /// <summary>
    /// Linear scan; order of the list does not matter.
    /// </summary>
    public bool IsMyHadWeaponList(EWeaponName WeaponSN)
    {
        for (int i = 0; i < m_HadWeaponList.Count; ++i)
        {
            if (m_HadWeaponList[i] == WeaponSN)
            {
                return true;
            }
        }

        return false;
    }

    // 무기 정보에 추가
    public void AddMyWeaponInfo(MYWeaponInfo info)
    {
        // Only weapons found in the catalog are added. The passed object itself is stored, so the
        // caller should not reuse it for another weapon.
        WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(info.WeaponSN);

        if (WeaponInfo != null)
        {
            info.Category = WeaponInfo.Category;
            info.Grade = WeaponInfo.Grade;
            m_WeaponList.Add(info);
            // Stays true until End is called, and IsWeaponAdd reports it.
            m_AddFlag = true;
        }
    }

    // 무기조끼 계산이 끝났으면 이 함수 부름
    public void End()
    {
        m_AddFlag = false;
    }

    // 삭제
    public void DeleteWeapon(int WeaponIndex)
    {
        // Uses the live element so List.Remove finds it by reference; a copy from
        // GetMyWeaponInfoByWeaponIndex would not match. An unknown index makes Remove a no-op.
        MYWeaponInfo temp = GetMyWeaponInfoByWeaponIndexOriginal(WeaponIndex);
        m_WeaponList.Remove(temp);
    }
    
    // 특정 무기 레벨 업!
    public void UpgradeWeaponLv(int WeaponIndex, int WeaponLv, int Exp)
    {
        // Only the first weapon with this index is updated; nothing happens if none matches.
        int count = m_WeaponList.Count;
        for(int i = 0; i < count; ++i)
        {
            if(m_WeaponList[i].WeaponIndex == WeaponIndex)
            {
                // Draws a new offset in the range 10 to 9999 and stores level plus offset.
                // Example: level 6 with offset 40 is stored as 46.
                m_WeaponList[i].WeaponLvCheckSum = Random.Range(10, 10000);
                m_WeaponList[i].WeaponLv2 = WeaponLv + m_WeaponList[i].WeaponLvCheckSum;
                m_WeaponList[i].Exp = Exp;
                break;
            }
        }
    }

    /// <summary>
    /// Slot must be 0 to 2. Star count is stored plain, while the level goes through SetAbilityLv
    /// so it picks up the element's offset.
    /// </summary>
    public void SetWeaponAbility(int Slot, int WeaponIndex, EWeaponAbility Ability, int AbilityLv, int StarCount)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == WeaponIndex)
            {
                m_WeaponList[i].Ability[Slot] = Ability;
                m_WeaponList[i]._AbilityStarCount[Slot] = StarCount;
                m_WeaponList[i].SetAbilityLv(Slot, AbilityLv); // 임시 세팅.
                break;
            }
        }
    }

    /// <summary>
    /// Overwrites all four arcane fields of the first matching weapon; an unknown index leaves the
    /// list unchanged.
    /// </summary>
    public void SetWeaponArcane(int ArcaneType, int ArcaneLv, int ArcaneGrantTryCount, int ArcaneExtraDamagePercent, int WeaponIndex)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == WeaponIndex)
            {
                m_WeaponList[i].ArcaneType = ArcaneType;
                m_WeaponList[i].ArcaneLv = ArcaneLv;
                m_WeaponList[i].ArcaneGrantTryCount = ArcaneGrantTryCount;
                m_WeaponList[i].ArcaneExtraDamagePercent = ArcaneExtraDamagePercent;
                break;
            }
        }
    }

    /// <summary>
    /// This getter and the two that follow return 0 when no owned weapon has the index.
    /// </summary>
    public int GetArcaneExtraDamagePercent(int WeaponIndex)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == WeaponIndex)
            {
                return m_WeaponList[i].ArcaneExtraDamagePercent;
            }
        }

        return 0;
    }

    public int GetArcaneGrantTryCount(int WeaponIndex)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == WeaponIndex)
            {
                return m_WeaponList[i].ArcaneGrantTryCount;
            }
        }

        return 0;
    }

    public int GetArcaneLv(int WeaponIndex)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == WeaponIndex)
            {
                return m_WeaponList[i].ArcaneLv;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns Gun.GunArcane.NONE when the index is not owned.
    /// </summary>
    public Gun.GunArcane GetWeaponArcaneType(int WeaponIndex)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == WeaponIndex)
            {
                return (Gun.GunArcane)m_WeaponList[i].ArcaneType;
            }
        }

        return Gun.GunArcane.NONE;
    }

    // 장착된 무기 인덱스 첫 번째
    public MYWeaponInfo GetFirstGunInfo()
    {
        // Slots are scanned in order, so this is the lowest-numbered slot with a positive index.
        // The result is the shared buffer, or null when no slot is filled or the index is not
        // owned.
        for (int i = 0; i < m_GunIndexList.Length; ++i)
        {
            if (m_GunIndexList[i] > 0)
            {
                return GetMyWeaponInfoByWeaponIndex(m_GunIndexList[i]);
            }
        }

        return null;
    }

    // 장착된 무기 인덱스 두 번째
    public MYWeaponInfo GetSecondGunInfo()
    {
        // The flag skips the first filled slot and returns the second. The result uses the same
        // buffer as GetFirstGunInfo, so calling both overwrites the first result.
        bool flag = false;
        for (int i = 0; i < m_GunIndexList.Length; ++i)
        {
            if (m_GunIndexList[i] > 0)
            {
                if (flag)
                {
                    return GetMyWeaponInfoByWeaponIndex(m_GunIndexList[i]);
                }

                flag = true;
            }
        }

        return null;
    }

    // 이건 게임 강제 종료 했다가 들어왔을 때 무기팀 복구시키기 위해 사용됨.
    // 그래서 게임 옵션 같은거.
    public void SetWeaponInfo(int CharacterType, int Weapon01, int Weapon02)
    {
        // Only slots 0 and 1 are written; the remaining slots keep their current values.
        m_GunIndexList[0] = Weapon01;
        m_GunIndexList[1] = Weapon02;

        // Copies every slot into the snapshot, so IsWeaponChange reports false right after this
        // call.
        for (int i = 0; i < m_GunIndexList.Length; ++i)
        {
            m_OriginGunIndexList[i] = m_GunIndexList[i];
        }
    }

    /// <summary>
    /// No bounds check; WeaponOrder outside 0 to 8 throws IndexOutOfRangeException.
    /// </summary>
    public void SetGunIndex(int WeaponOrder, int WeaponIndex)
    {
        m_GunIndexList[WeaponOrder] = WeaponIndex;
    }

    public int GetGunIndex(int WeaponOrder)
    {
        return m_GunIndexList[WeaponOrder];
    }

    public int GetGunTotalSlotSize()
    {
        return m_GunIndexList.Length;
    }

    // 무기가 몇개 장착되어 있는지 검사하는 것.
    public int GetGunSize()
    {
		// Counts slots holding a positive index, not the slot capacity that GetGunTotalSlotSize
		// returns.
		int iRet = 0;
        for (int i = 0; i < m_GunIndexList.Length; ++i)
        {
            if (m_GunIndexList[i] > 0)
            {
                ++iRet;
            }
        }

        return iRet;
    }

    // 못찾는다면 -1
    public int GetWeaponSlotByWeaponIndex(int WeaponIndex)
    {
        // Returns the first matching slot; passing 0 matches the first empty slot.
        for (int i = 0; i < m_GunIndexList.Length; ++i)
        {
            if (m_GunIndexList[i] == WeaponIndex)
            {
                return i;
            }
        }

        return -1;
    }

    // 만약 무기가 없다면 null 리턴
    public MYWeaponInfo GetGunInfo(int CharacterType, int SlotIndex)
    {
        // 캐릭터 타입과 SlotIndex에 따라 무기 인덱스가 정해진다.
        int Index = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterWeaponIndex(CharacterType, SlotIndex);
        // Returns the shared buffer, or null when the character's slot index is not an owned
        // weapon.
        MYWeaponInfo WeaponInfo = GetMyWeaponInfoByWeaponIndex(Index);
        return WeaponInfo;
    }

    // new 있는 것 검사.
    public bool NewCheckBySN(EWeaponName WeaponSN)
    {
        // The scan continues past the first hit, so the result is true if any owned copy of this
        // type has IsNew2 set.
        bool return_flag = false;

        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponSN == WeaponSN)
            {
                if (m_WeaponList[i].IsNew2)
                {
                    return_flag = true;
                }
            }
        }

        return return_flag;
    }

    public bool IsMyWeaponList(EWeaponName WeaponSN)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponSN == WeaponSN)
            {
                return true;
            }
        }

        return false;
    }

    public int GetGunLv(EWeaponName WeaponSN)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponSN == WeaponSN)
            {
                return m_WeaponList[i].GetWeaponLv();
            }
        }

        // A type that is not owned reports level 1.
        return 1;
    }

    // 원본을 수정하기 위한 것
    public MYWeaponInfo GetMyWeaponInfoByWeaponIndexOriginal(int Index)
    {
        // Returns the list element itself, so changes made through it persist.
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == Index)
            {
                return m_WeaponList[i];
            }
        }

        return null;
    }

    private MYWeaponInfo m_GuideBaseWeaponInfo;
    private MYWeaponInfo m_GuideMaterialWeaponInfo;

    // 무기 정보 복사본 가져오기.
    public MYWeaponInfo GetMyWeaponInfoByWeaponIndex(int Index)
    {
        int count = m_WeaponList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_WeaponList[i].WeaponIndex == Index)
            {
                // Fills the shared buffer instead of allocating a new object; edits to the result
                // do not reach the list.
                m_ReturnInfo.Set(m_WeaponList[i]);
                return m_ReturnInfo;
            }
        }
        
        return null;
    }

    // 가지고 있는 무기 개수
    public int GetInventoryWeaponCount()
    {
        // Example: 10 owned weapons and two characters that each equip 2 of them give 10 - 4 = 6.
        int Count = m_WeaponList.Count;

        foreach (MyCharacterList.CharacterInfo characterInfo in DataManager.Instance().m_MyCharacterList.GetCharacterInfoList().Values)
        {
            int WeaponIndex = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(characterInfo.CharacterType).WeaponIndex1;
            int WeaponIndex2 = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(characterInfo.CharacterType).WeaponIndex2;

            int count = m_WeaponList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (m_WeaponList[i].WeaponIndex == WeaponIndex || m_WeaponList[i].WeaponIndex == WeaponIndex2)
                {
                    --Count;
                }
            }
        }

        return Count;
    }

    // 가지고 있는 총 무기 개수
    public int GetWeaponCount()
    {
        return m_WeaponList.Count;
    }

    // 종류에 따른 무기 개수
    public int GetWeaponCountByCategory(int Category)
    {
        // Compares the Category that AddMyWeaponInfo copied from the catalog.
        int Count = 0;
        for (int i = 0; i < m_WeaponList.Count; ++i)
        {
            if (m_WeaponList[i].Category == Category)
            {
                ++Count;
            }
        }
        return Count;
    }

    // 보여주기 용
    public MYWeaponInfo GetMyWeaponInfo(int Index)
    {
        // Returns the live element at that list position, or null when the position is outside the
        // list.
        if (Index >= m_WeaponList.Count || Index < 0)
        {
            return null;
        }

        return m_WeaponList[Index];
    }


    // 리스팅 소트 종류
    // 날짜 , 등급, 레벨 등으로 정렬한다.
    private bool MyWeaponSortDateDesc = false;
    private bool MyWeaponSortQualityDesc = false;
    private bool MyWeaponSortLevelDesc = false;
    
    /// <summary>
    /// Each flag is set before Sort runs because the comparator reads it during the sort; List.Sort
    /// does not keep the order of equal elements.
    /// </summary>
    public void SortByDate(bool desc)
    {
        this.MyWeaponSortDateDesc = desc;
        m_WeaponList.Sort(this.SortWeaponByDate);
    }

    public void SortByQuality(bool desc)
    {
        this.MyWeaponSortQualityDesc = desc;
        m_WeaponList.Sort(this.SortWeaponByQuality);
    }

    public void SortByLevel(bool desc)
    {
        this.MyWeaponSortLevelDesc = desc;
        m_WeaponList.Sort(this.SortWeaponByLevel);
    }

    // 날짜순 정렬
    public int SortWeaponByDate(MYWeaponInfo a, MYWeaponInfo b)
    {
        // In descending order, equal dates compare as 0. In ascending order, equal dates compare
        // as 0 as well.
        if (MyWeaponSortDateDesc)
        {
            // Descending: the larger GetDate sorts first.
            if (a.GetDate < b.GetDate)
            {
                return 1;
            }
            else if (a.GetDate == b.GetDate)
            {
                return 0;
            }
            else 
            {
                return -1;
            }
        }

        // Ascending: the smaller GetDate sorts first.
        if (a.GetDate > b.GetDate)
        {
            return 1;
        }
        else if (a.GetDate == b.GetDate)
        {
            return 0;
        }
        return -1;
    }

    // 기본 품질순 정렬.
    public int SortWeaponByQuality(MYWeaponInfo a, MYWeaponInfo b)
    {
        // Quality comes from the first two ability slots and is computed again for every
        // comparison.
        int aQualtiy = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(a.Ability[0], a.Ability[1]);
        int bQuality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(b.Ability[0], b.Ability[1]);
        // 내림차순 정렬
        if (MyWeaponSortQualityDesc)
        {
            // Descending key order is Grade, then quality, then GetDate with the newer value
            // first.
            if (a.Grade < b.Grade)
            {
                return 1;
            }
            else if (a.Grade == b.Grade)
            {
                if (aQualtiy < bQuality)
                {
                    return 1;
                }
                else if (aQualtiy == bQuality)
                {
                    if (a.GetDate < b.GetDate)
                    {
                        return 1;
                    }
                    else if (a.GetDate == b.GetDate)
                    {
                        return 0;
                    }
                    else
                        return -1;
                }

                return -1;
            }

            return -1;
        }

        // Ascending puts lower Grade and lower quality first, but the GetDate tie-break at the end
        // still puts the larger value first.
        if (a.Grade > b.Grade)
        {
            return 1;
        }
        else if (a.Grade == b.Grade)
        {
            if (aQualtiy > bQuality)
            {
                return 1;
            }
            else if (aQualtiy == bQuality)
            {
                if (a.GetDate < b.GetDate)
                {
                    return 1;
                }
                return -1;
            }

            return -1;
        }

        return -1;
    }

    // 무기 레벨로 정렬한다.
    public int SortWeaponByLevel(MYWeaponInfo a, MYWeaponInfo b)
    {
        // Level sort uses the decoded level, then Grade, then the same quality and date tie-breaks
        // as SortWeaponByQuality.
        int aQualtiy = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(a.Ability[0], a.Ability[1]);
        int bQuality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(b.Ability[0], b.Ability[1]);
        // 내림차순 정렬
        if (MyWeaponSortLevelDesc)
        {
            if (a.GetWeaponLv() < b.GetWeaponLv())
            {
                return 1;
            }
            else if (a.GetWeaponLv() == b.GetWeaponLv())
            {
                if (a.Grade < b.Grade)
                {
                    return 1;
                }
                else if (a.Grade == b.Grade)
                {
                    if (aQualtiy < bQuality)
                    {
                        return 1;
                    }
                    else if (aQualtiy == bQuality)
                    {
                        if (a.GetDate < b.GetDate)
                        {
                            return 1;
                        }
                        else if (a.GetDate == b.GetDate)
                        {
                            return 0;
                        }
                        else
                            return -1;
                    }

                    return -1;
                }

                return -1;
            }

            return -1;
        }

        // Ascending puts lower levels first.
        if (a.GetWeaponLv() > b.GetWeaponLv())
        {
            return 1;
        }
        else if (a.GetWeaponLv() == b.GetWeaponLv())
        {
            if (a.Grade > b.Grade)
            {
                return 1;
            }
            else if (a.Grade == b.Grade)
            {
                if (aQualtiy > bQuality)
                {
                    return 1;
                }
                else if (aQualtiy == bQuality)
                {
                    if (a.GetDate < b.GetDate)
                    {
                        return 1;
                    }
                    return -1;
                }

                return -1;
            }

            return -1;
        }

        return -1;
    }

    // New 초기화
    public void ClearNew()
    {
        // Clears only IsNew; IsNew2 is handled separately by ClearNew2.
        for (int i = 0; i < m_WeaponList.Count; ++i)
        {
            m_WeaponList[i].IsNew = false;
        }
    }

    public void ClearNew2()
    {
        for (int i = 0; i < m_WeaponList.Count; ++i)
        {
            m_WeaponList[i].IsNew2 = false;
        }
    }

    /// <summary>
    /// Counts IsNew, while GetNewCount2 counts IsNew2.
    /// </summary>
    public int GetNewCount()
    {
        int ret = 0;
        for (int i = 0; i < m_WeaponList.Count; ++i)
        {
            if (m_WeaponList[i].IsNew == true)
            {
                ++ret;
            }
        }

        return ret;
    }

    public int GetNewCount2()
    {
        int ret = 0;
        for (int i = 0; i < m_WeaponList.Count; ++i)
        {
            if (m_WeaponList[i].IsNew2 == true)
            {
                ++ret;
            }
        }

        return ret;
    }

    /// <summary>
    /// Returns true for any arguments.
    /// </summary>
    public bool CheckWeaponUpgradeEnable(int WeaponIndex, int Type = 0)
    {
        return true;
    }

    // 강화 가능한 무기가 있는지.
    public bool CheckWeaponUpgradeEnable()
    {
        // True as soon as two different weapon indexes share a Category. Example: two weapons in
        // category 1 give true, while one weapon in each of four categories gives false.
        for (int i = 0; i < m_WeaponList.Count; ++i)
        {
            MYWeaponInfo WeaponInfo = GetMyWeaponInfo(i);

            for (int j = 0; j < m_WeaponList.Count; ++j)
            {
                if (m_WeaponList[j].WeaponIndex != WeaponInfo.WeaponIndex && m_WeaponList[j].Category == WeaponInfo.Category)
                {
                    return true;
                }
            }
        }
        
        return false;
    }

    public bool IsWeaponChange()
    {
        // Slot-by-slot compare against the snapshot from SetWeaponInfo; any single difference
        // returns true.
        for (int i = 0; i < m_GunIndexList.Length; ++i)
        {
            if (m_GunIndexList[i] != m_OriginGunIndexList[i])
            {
                return true;
            }
        }

        return false;
    }

    public void SetMaxWeaponSlotCount(int MaxWeaponSlotCount)
    {
        // Both maximums are held in MyVar_int wrappers and reached only through their MyVar
        // member.
        m_MaxWeaponSlotCount.MyVar = MaxWeaponSlotCount;
    }

    public int GetMaxWeaponSlotCount()
    {
        return m_MaxWeaponSlotCount.MyVar;
    }

    public void SetMaxWeaponInvenCount(int MaxWeaponInvenCount)
    {
        m_MaxWeaponInvenCount.MyVar = MaxWeaponInvenCount;
    }

    public int GetMaxWeaponInvenCount()
    {
        return m_MaxWeaponInvenCount.MyVar;
    }

    public int GetWeapon(int WeaponSlot)
    {
        // Negative slots are not caught here and throw IndexOutOfRangeException.
        if (WeaponSlot < m_GunIndexList.Length)
        {
            return m_GunIndexList[WeaponSlot];
        }
        else
        {
            return -1;
        }
    }

    private bool m_AddFlag = false;

    public bool IsWeaponAdd()
    {
        return m_AddFlag;
    }

    // 무기 레벨업 가이드를 위해, 강화 가능한지 체크하기
    public bool CheckWeaponGuideUpgrade()
    {
        // Clears both guide fields first, so any false return leaves them null.
        bool CheckWeaponBase = false;
        // Starts above any real grade so the first equipped weapon always becomes the base.
        int Grade = 100;
        MYWeaponInfo BaseWeaponInfo = null;
        m_GuideBaseWeaponInfo = null;
        m_GuideMaterialWeaponInfo = null;

        int count = GetWeaponCount();
        for (int i = 0; i < count; ++i) // 레벨이 1이 아닌 무기가 하나라도 있으면 체크하지 않는걸로.
        {
            MYWeaponInfo WeaponInfo = GetMyWeaponInfo(i);
            if (WeaponInfo != null && WeaponInfo.GetWeaponLv() > 1)
            {
                // Once any weapon is above level 1, guide state 0 is sent to the server and stored
                // locally before returning false.
                CSDataProcessor.Instance().RequestUpdateWeaponGuide(0);
                DataManager.Instance().m_MyUserInfo.UpdateWeaponGuideInfo(0);
                return false;
            }
        }

        for (int i = 0; i < m_GunIndexList.Length; ++i) // 장착된 무기 중, 가장 등급이 낮은 무기를 기준으로 찾는다.
        {
            if (m_GunIndexList[i] > 0)
            {
                MYWeaponInfo WeaponInfo = GetMyWeaponInfoByWeaponIndexOriginal(m_GunIndexList[i]);

                if (WeaponInfo != null)
                {
                    // The strict comparison keeps the earliest slot among equipped weapons of
                    // equal grade.
                    if (Grade > WeaponInfo.Grade)
                    {
                        Grade = WeaponInfo.Grade;
                        BaseWeaponInfo = WeaponInfo;
                    }

                    CheckWeaponBase = true;
                }
            }
        }

        // Nothing equipped matched an owned weapon, so there is no base.
        if (CheckWeaponBase == false) return false;

        // The guide applies only if the player's game points cover the gold price for the base
        // weapon.
        int price = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPriceGold(BaseWeaponInfo);
        if (price > GameScript.GetDataManager().m_MyUserInfo.GetGamePoint()) return false;

        MYWeaponInfo MaterialWeaponInfo = null; // 재료로 쓸 무기. 착용 안되어야 한다.
        count = GetWeaponCount();
        // The loop does not break, so the last qualifying weapon in list order becomes the
        // material.
        for (int i = 0; i < count; ++i)
        {
            MYWeaponInfo WeaponInfo = GetMyWeaponInfo(i);
            if (WeaponInfo.WeaponIndex != BaseWeaponInfo.WeaponIndex)
            {
                int Slot = GetWeaponSlotByWeaponIndex(WeaponInfo.WeaponIndex);

                if (Slot == -1)
                {
                    // A material must be unequipped (slot -1) and not of higher grade than the
                    // base.
                    if (WeaponInfo.Grade <= BaseWeaponInfo.Grade)
                    {
                        MaterialWeaponInfo = WeaponInfo;
                    }
                }
            }
        }

        if (MaterialWeaponInfo == null) return false;

        // Stores live list elements, so the getters below return objects that later edits will
        // change.
        m_GuideBaseWeaponInfo = BaseWeaponInfo;
        m_GuideMaterialWeaponInfo = MaterialWeaponInfo;

        return true;
    }

    // 무기 가이드를 위해 장착한 무기가 없는지 체크하기.
    public bool CheckWeaponGuideEquip()
    {
        // Also counts as having no equipped weapon when the equipped index is not owned.
        MYWeaponInfo WeaponInfo = GetFirstGunInfo();
        if (WeaponInfo == null && GetWeaponCount() > 0)
        {
            // Uses the first list element, which depends on the most recent sort.
            m_GuideBaseWeaponInfo = m_WeaponList[0];
            return true;
        }

        return false;
    }

    public MYWeaponInfo GetGuideBaseWeaponInfo()
    {
        return m_GuideBaseWeaponInfo;
    }

    public MYWeaponInfo GetGuideMaterialWeaponInfo()
    {
        return m_GuideMaterialWeaponInfo;
    }

    /// <summary>
    /// Any nonzero IsLock locks the weapon, and an unknown index is ignored.
    /// </summary>
    public void SetWeaponLock(int WeaponIndex, int IsLock)
    {
        MYWeaponInfo WeaponInfo = GetMyWeaponInfoByWeaponIndexOriginal(WeaponIndex);

        if (WeaponInfo != null)
        {
            if (IsLock == 0)
            {
                WeaponInfo.IsLock = false;
            }
            else
            {
                WeaponInfo.IsLock = true;
            }
        }
    }

    public void UpgradeTranscendLevel(int WeaponIndex, int transcendLv, int transcendValue, int transcendCount)
    {
        MYWeaponInfo WeaponInfo = GetMyWeaponInfoByWeaponIndexOriginal(WeaponIndex);

        if (WeaponInfo != null)
        {
            // The event fires only when the level rises to 3 or more, with the prefix chosen by
            // Category; any other category sends nothing.
            if (WeaponInfo.GetWeaponTranscendLv() < transcendLv && transcendLv >= 3)
            {
                // 카테고리 0 은 SMG 
                //          1 은 AR
				//			2 은 SG
				//			3 은 SR

                if (WeaponInfo.Category == 0)
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Limit_SMG_" + transcendLv.ToString());
                else if (WeaponInfo.Category == 1)
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Limit_AR_" + transcendLv.ToString());
                else if (WeaponInfo.Category == 2)
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Limit_SG_" + transcendLv.ToString());
                else if (WeaponInfo.Category == 3)
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Limit_SR_" + transcendLv.ToString());
            }

            // Stored after the comparison above, which read the previous level.
            WeaponInfo.transcendLv = transcendLv;
            WeaponInfo.transcendValue = transcendValue;
            WeaponInfo.transcendCount = transcendCount;
        }
    }

    // 훈련하기 전 경험치 정보 기억해둔다.
    int[] WeaponAddExp = new int[2] { 0, 0 };
    /// <summary>
    /// Returns the array itself, not a copy.
    /// </summary>
    public int[] GetWeaponAddExp()
    {
        return WeaponAddExp;
    }

    public void SetResultWeaponAddExp(int[] AddExp)
    {
        // Keeps the caller's array reference, so the caller's later changes show up in
        // GetWeaponAddExp.
        WeaponAddExp = AddExp;
    }

    public void UpdateWeaponLv(int WeaponIndex, int WeaponLv, int WeaponAddExp, int WeaponTotalExp)
    {
        // 강화 후에, 무기 레벨과 경험치. 추가된 경험치 2개 보낸다.
        MyWeaponList.MYWeaponInfo WeaponInfo = GetMyWeaponInfoByWeaponIndexOriginal(WeaponIndex);

        if (WeaponInfo != null)
        {
            // Each grade check sends its event only when the level rises to exactly 10 on this
            // call.
            if (WeaponInfo.Grade == 1 && WeaponInfo.GetWeaponLv() < WeaponLv && WeaponLv == 10)
                GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Grade_1_Level10");

            if (WeaponInfo.Grade == 2 && WeaponInfo.GetWeaponLv() < WeaponLv && WeaponLv == 10)
                GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Grade_2_Level10");

            if (WeaponInfo.Grade == 3 && WeaponInfo.GetWeaponLv() < WeaponLv && WeaponLv == 10)
                GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Grade_3_Level10");

            if (WeaponInfo.Grade == 4 && WeaponInfo.GetWeaponLv() < WeaponLv && WeaponLv == 10)
                GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Grade_4_Level10");

            // IsLevelUp is set on a rise and never cleared here.
            if (WeaponInfo.GetWeaponLv() < WeaponLv)
            {
                WeaponInfo.IsLevelUp = true;
            }

            // Reuses the existing offset, unlike UpgradeWeaponLv, which draws a new one.
            WeaponInfo.WeaponLv2 = WeaponLv + WeaponInfo.WeaponLvCheckSum;
            WeaponInfo.Exp = WeaponTotalExp;
        }
    }

    /// <summary>
    /// Fills three detail indexes with randomly picked materials of the requested quality. It works
    /// on a filtered copy, so m_AbilityMaterialInfo itself is not changed.
    /// </summary>
    public void GetComposeAbilityMaterialDetailIndex(int AbilityQuality, ref int AbilityMaterialDetailIndex1, ref int AbilityMaterialDetailIndex2, ref int AbilityMaterialDetailIndex3)
    {
        Dictionary<int, int> MaterialInfoForAbilityQuality = new Dictionary<int, int>();

        // (키, 재료개수) 에서 키값만 추출한다음, 그 재료 품질에 맞게 또 키값을 만들고, 이중에서 품질이 맞는 것만 추출한다. (키, 재료개수)
        foreach (var Mat in m_AbilityMaterialInfo)
        {
            int MaterialIndex = Mat.Key;
            int MaterialCount = Mat.Value;

            EWeaponAbility AbilityType = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialIndex(MaterialIndex);
            // The quality of each material comes from its ability type alone, with E_None in the
            // second slot.
            int AbilityQualityType = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(AbilityType, EWeaponAbility.E_None);

            // Entries with a count of zero, which SubtractAbilityMaterialInfo can leave, are
            // skipped.
            if (AbilityQualityType == AbilityQuality && MaterialCount > 0)
            {
                MaterialInfoForAbilityQuality[MaterialIndex] = MaterialCount;
            }
        }

        for (int i = 0; i < 3; ++i)
        {
            int count = MaterialInfoForAbilityQuality.Count;
            // Picks uniformly among the distinct keys left, not weighted by count. Example: keys
            // 207 with 5 units and 310 with 1 unit each have a 1 in 2 chance on the first pick.
            int Random = UnityEngine.Random.Range(0, count);

            // Walks to the entry at the random position. If the copy is empty, the loop body never
            // runs and that ref argument keeps the value it was passed in with.
            foreach (var Mat in MaterialInfoForAbilityQuality)
            {
                if (Random == 0)
                {
                    int MaterialIndex = Mat.Key;
                    int StarCount = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialIndex(MaterialIndex);
                    EWeaponAbility AbilityType = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialIndex(MaterialIndex);

                    if (i == 0)
                    {
                        // Every pick is built with level 1.
                        AbilityMaterialDetailIndex1 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(StarCount, AbilityQuality, (int)AbilityType, 1);
                    }
                    else if (i == 1)
                    {
                        AbilityMaterialDetailIndex2 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(StarCount, AbilityQuality, (int)AbilityType, 1);
                    }
                    else if (i == 2)
                    {
                        AbilityMaterialDetailIndex3 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(StarCount, AbilityQuality, (int)AbilityType, 1);
                    }

                    // Each pick decrements the working copy's count, and an entry is dropped once
                    // its last unit is picked.
                    if (Mat.Value == 1) // 다 쓰면 버린다.
                    {
                        MaterialInfoForAbilityQuality.Remove(Mat.Key);
                    }
                    else
                    {
                        MaterialInfoForAbilityQuality[Mat.Key] = Mat.Value - 1;
                    }

                    // The dictionary was just modified, so continuing this foreach would throw
                    // InvalidOperationException.
                    break;
                }

                --Random;
            }
        }
    }
}
