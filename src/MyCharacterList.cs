/*
 * Holds the player's owned characters, keyed by character type, plus a separate max-level trial
 * character, and answers UI and equipment queries about them. AddCharacterInfo fills each entry
 * from the character table and registers it with the heart timer on the Game object. UpdateLvExp
 * and SetExperienceCharacter later rewrite the level-derived HP and abilities. Each ability value
 * is stored split into a random offset and a remainder, and the CharacterInfo getters rejoin them.
 * Which entry counts as current depends on the experience flag in the game info and on
 * m_CurrentUseCharacterType. Most weapon and equipment queries scan the entries in enumeration
 * order and stop at the first match.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ECharacterType = AnimName.EPCCharacterType;

public class MyCharacterList : BaseObject 
{
    #region Constructor, Destructor, Awake, Start
    public MyCharacterList()
    {
        // Only Lv2 and HP2 of the trial character are allocated here. SetExperienceCharacter
        // writes into these two holders but never creates them.
        m_ExperienceCharacter.Lv2 = new MyVar_int();
        m_ExperienceCharacter.HP2 = new MyVar_int();
        Awake();
    }
    ~MyCharacterList()
    {
        // Calls RemoveValue on the level, HP and experience holders of every owned entry and then
        // on the trial character's level and HP, dropping each reference afterwards.
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            info.Value.Lv2.RemoveValue();	info.Value.Lv2 = null;
            info.Value.HP2.RemoveValue();	info.Value.HP2 = null;
            info.Value.Exp.RemoveValue();	info.Value.Exp = null;
        }
        m_ExperienceCharacter.Lv2.RemoveValue(); m_ExperienceCharacter.Lv2 = null;
        m_ExperienceCharacter.HP2.RemoveValue(); m_ExperienceCharacter.HP2 = null;
    }
    #endregion // Constructor, Destructor, Awake, Start
    #region NORMAL PROPERTY
    /// <summary>
    /// State of one character: level, HP and experience in MyVar_int holders, two abilities, heart
    /// data, two weapon slots and three equipment slots. An empty equipment slot is stored as -1.
    /// </summary>
    public class CharacterInfo
    {
        public int CharacterType;
        public MyVar_int Lv2;
        public MyVar_int HP2;
        public MyVar_int Exp;
        public ECharacterAbility Ability;       // enum
        public ECharacterAbility Ability2;      // enum
        /// <summary>
        /// The ability amount is AbilityValue2 plus AbilityValue2CheckSum, and neither field alone
        /// holds it. For example, an amount of 12.5 with offset 30000 is stored as -29987.5 and
        /// 30000.
        /// </summary>
        public float AbilityValue2;
        public float AbilityValue2CheckSum;
        public float AbilityValue3;
        public float AbilityValue3CheckSum;
        public EWeaponType WeaponSN;
        #region [Heart]
        public int HeartCount;					// 하트 수
        public double LastGetHeartTime;			// 최근 갱신 시간
        public double RemainHeartTime;			// 남은 시간
        #endregion
        public int WeaponIndex1;
        public int WeaponIndex2;
        public int EquipIndex1;
        public int EquipIndex2;
        public int EquipIndex3;
        public CharacterInfo()
        {
        }
        /// <summary>
        /// Rejoins the first split ability value; GetAbilityValue2 does the same for the
        /// AbilityValue3 pair.
        /// </summary>
        public float GetAbilityValue()
        {
            return (AbilityValue2 + AbilityValue2CheckSum);
        }
        public float GetAbilityValue2() 
        {
            return (AbilityValue3 + AbilityValue3CheckSum);
        }
    };

    /// <summary>
    /// Key of the entry treated as current. GetCharacterTypeChange compares it with
    /// m_OriginalUseCharacterType so that a switch is reported only once.
    /// </summary>
    int m_CurrentUseCharacterType;
    int m_OriginalUseCharacterType;

    Dictionary<int, CharacterInfo> m_CharacterList = new Dictionary<int, CharacterInfo>();
    /// <summary>
    /// Both stay -1 until their setters run.
    /// </summary>
    int m_MissionCharacterType = -1;
    int m_DefenceCharacterType = -1;
    #endregion
    /// <summary>
    /// Trial character that GetCurrentCharacterInfo returns while the experience flag is on. It is
    /// never added to m_CharacterList.
    /// </summary>
    CharacterInfo m_ExperienceCharacter = new CharacterInfo();

    #region NORMAL Method
    /// <summary>
    /// Clears only the owned entries. The current, original, mission and defence types and the
    /// trial character keep their values.
    /// </summary>
    public void Init()
    {
        m_CharacterList.Clear();
    }
    
    /// <summary>
    /// Returns the live dictionary, so a caller's changes alter this list.
    /// </summary>
    public Dictionary<int, CharacterInfo> GetCharacterInfoList()
    {
        return m_CharacterList;
    }
    
    /// <summary>
    /// The dictionary key is the CharacterType argument, but the table lookup uses
    /// info.CharacterType, so the two should agree. The level comes from Lv. HP is read from the
    /// table at level minus one.
    /// </summary>
    public void AddCharacterInfo(int CharacterType, int Lv, int HP, int Exp, CharacterInfo info, int HeartCount, double LastGetHeartTime, int WeaponIndex1, int WeaponIndex2, int EquipIndex1, int EquipIndex2, int EquipIndex3)
    {
        CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(info.CharacterType);
        // When the table has no row for the type, the entry is still added and registered, but its
        // holders and slots stay as the caller left them.
        if (cinfo != null)
        {
            info.WeaponSN = (EWeaponType)(cinfo.DefaultGun);
            info.Lv2 = new MyVar_int();
            info.Lv2.MyVar = Lv;
            info.HP2 = new MyVar_int();
            info.HP2.MyVar = cinfo.GetHP(info.Lv2.MyVar - 1);
            info.Exp = new MyVar_int();
            info.Exp.MyVar = Exp;
            info.HeartCount = HeartCount;
            info.LastGetHeartTime = LastGetHeartTime;
            info.WeaponIndex1 = WeaponIndex1;
            info.WeaponIndex2 = WeaponIndex2;

            // A zero equipment index is stored as -1. SetCharacterEquip uses the same empty
            // marker, and GetCharacterEquipIndex returns it for a missing slot.
            if (EquipIndex1 == 0)
            {
                EquipIndex1 = -1;
            }
            if (EquipIndex2 == 0)
            {
                EquipIndex2 = -1;
            }
            if (EquipIndex3 == 0)
            {
                EquipIndex3 = -1;
            }

            info.EquipIndex1 = EquipIndex1;
            info.EquipIndex2 = EquipIndex2;
            info.EquipIndex3 = EquipIndex3;

            if (cinfo.Ability01 > 0)
            {
                info.Ability = (ECharacterAbility)(cinfo.Ability01);
                // Random.Range with int bounds yields 1 to 49999. The table ability minus this
                // offset goes into AbilityValue2 and the offset goes into the checksum, so
                // GetAbilityValue returns the table amount.
                float _CheckSum = UnityEngine.Random.Range(1, 50000);
                info.AbilityValue2 = ObjectManagerScript.CharacterTableScript.GetCharacterAbility(info.Ability, info.Lv2.MyVar) - _CheckSum;
                info.AbilityValue2CheckSum = _CheckSum;
            }
            if (cinfo.Ability02 > 0)
            {
                info.Ability2 = (ECharacterAbility)(cinfo.Ability02);
                float _CheckSum = UnityEngine.Random.Range(1, 50000);
                info.AbilityValue3 = ObjectManagerScript.CharacterTableScript.GetCharacterAbility(info.Ability2, info.Lv2.MyVar) - _CheckSum;
                info.AbilityValue3CheckSum = _CheckSum;
            }
        }
        // Dictionary.Add throws on a repeated key, and in that case the heart timer registration
        // below does not run.
        m_CharacterList.Add(CharacterType, info);
        GameObject.Find("Game").GetComponent<Game2>().GetHeartTimer().AddCharacterTimer(info);
    }
    
    public void SetLatestMissionCharacterType(int MissionCharacterType)
    {
        m_MissionCharacterType = MissionCharacterType;
    }
    
    public void SetLatestDefenceCharacterType(int DefenceCharacterType)
    {
        m_DefenceCharacterType = DefenceCharacterType;
    }
    
    public void SetCurrentCharacterType(int CharacterType)
    {
        m_CurrentUseCharacterType = CharacterType;
    }
    
    public void SetOriginalCharacterType(int CharacterType)
    {
        m_OriginalUseCharacterType = CharacterType;
    }
    
    public int GetCurrentCharacterType()
    {
        return m_CurrentUseCharacterType;
    }
    
    public int GetLatestMissionCharacterType()
    {
        return m_MissionCharacterType;
    }
    
    public int GetLatestDefenceCharacterType()
    {
        return m_DefenceCharacterType;
    }

    public string GetCurrentCharacterName(int CharacterType)
    {
        string PlanetTableString = LocalizationTable.GetLocalizationText(9001, CharacterType);
        return PlanetTableString;
    }

    /// <summary>
    /// Maps the grade names produced by GetCurrentCharacterGrade to sprite names. Any other string,
    /// including null, gives null.
    /// </summary>
    public string GetCurrentGradeSprite(string Grade)
    {
        string tempString = null;

        if (Grade == "Begining")
        {
            tempString = "mini_HunterGrade_1";
        }
        else if (Grade == "Expert")
        {
            tempString = "mini_HunterGrade_2";
        }
        else if (Grade == "Excellent")
        {
            tempString = "mini_HunterGrade_3";
        }
        else if (Grade == "Master")
        {
            tempString = "mini_HunterGrade_4";
        }
        else if (Grade == "GrandMaster")
        {
            tempString = "mini_HunterGrade_5";
        }
        else if (Grade == "God")
        {
            tempString = "mini_HunterGrade_6";
        }
        return tempString;
    }

    /// <summary>
    /// The have flag selects between the normal and the grey button sprite. An unlisted type gives
    /// null.
    /// </summary>
    public string GetCurrentCharacterSprite2(int CharacterType, bool have)
    {
        string tempString = null;
        if (have == true)
        {
            if (CharacterType == (int)ECharacterType.Raymond)
            {
                tempString = "button_raymond";
            }
            else if (CharacterType == (int)ECharacterType.Kali)
            {
                tempString = "button_kali";
            }
            else if (CharacterType == (int)ECharacterType.PsychoJohnny)
            {
                tempString = "button_psychojohnny";
            }
            else if (CharacterType == (int)ECharacterType.Dohee)
            {
                tempString = "button_dohee";
            }
            else if (CharacterType == (int)ECharacterType.Shadow)
            {
                tempString = "button_shadow";
            }
        }
        else
        {
            if (CharacterType == (int)ECharacterType.Raymond)
            {
                tempString = "button_raymond_grey";
            }
            else if (CharacterType == (int)ECharacterType.Kali)
            {
                tempString = "button_kali_grey";
            }
            else if (CharacterType == (int)ECharacterType.PsychoJohnny)
            {
                tempString = "button_psychojohnny_grey";
            }
            else if (CharacterType == (int)ECharacterType.Dohee)
            {
                tempString = "button_dohee_grey";
            }
            else if (CharacterType == (int)ECharacterType.Shadow)
            {
                tempString = "button_shadow";
            }
        }
        return tempString;
    }
    
    /// <summary>
    /// As in the other sprite lookups, an unlisted character type returns null.
    /// </summary>
    public string GetCurrentCharacterSprite(int CharacterType)
    {
        string tempString = null;

        if (CharacterType == (int)ECharacterType.Raymond)
        {
            tempString = "Alpha_raymond";
        }
        else if (CharacterType == (int)ECharacterType.Kali)
        {
            tempString = "Alpha_kali";
        }
        else if (CharacterType == (int)ECharacterType.PsychoJohnny)
        {
            tempString = "Alpha_psycho";
        }
        else if (CharacterType == (int)ECharacterType.Dohee)
        {
            tempString = "Alpha_dohee";
        }
        else if (CharacterType == (int)ECharacterType.Shadow)
        {
            tempString = "Alpha_shadow";
        }
        return tempString;
    }
    
    public string GetCurrentCharacterSprite2(int CharacterType)
    {
        string tempString = null;

        if (CharacterType == (int)ECharacterType.Raymond)
        {
            tempString = "HFace_Raymond";
        }
        else if (CharacterType == (int)ECharacterType.Kali)
        {
            tempString = "HFace_Kali";
        }
        else if (CharacterType == (int)ECharacterType.PsychoJohnny)
        {
            tempString = "HFace_Psyco";
        }
        else if (CharacterType == (int)ECharacterType.Dohee)
        {
            tempString = "HFace_Dohe";
        }
        else if (CharacterType == (int)ECharacterType.Shadow)
        {
            tempString = "HFace_Shadow";
        }
        return tempString;
    }

    /// <summary>
    /// Each grade spans ten levels. Level 25 fails the &lt;=10 and &lt;=20 tests and stops at
    /// &lt;=30, giving "Excellent". Levels of 0 or below give "Begining", and levels above 60
    /// return null.
    /// </summary>
    public string GetCurrentCharacterGrade(int Lv)
    {
        string tempString = null;
        if (Lv <= 10)
        {
            tempString = "Begining";
        }
        else if (Lv <= 20)
        {
            tempString = "Expert";
        }
        else if (Lv <= 30)
        {
            tempString = "Excellent";
        }
        else if (Lv <= 40)
        {
            tempString = "Master";
        }
        else if (Lv <= 50)
        {
            tempString = "GrandMaster";
        }
        else if (Lv <= 60)
        {
            tempString = "God";
        }
        return tempString;
    }
    
    public Transform GetCurrentCharacterGrade(Transform tr, int Lv)
    {
        // Uses the same bands as the string overload but picks a child transform by grade name.
        // Above level 60 this first lookup is what gets returned.
        Transform tempTr = tr.FindChild("Begining");
        if (Lv <= 10)
        {
            tempTr = tr.FindChild("Begining");
        }
        else if (Lv <= 20)
        {
            tempTr = tr.FindChild("Expert");
        }
        else if (Lv <= 30)
        {
            tempTr = tr.FindChild("Excellent");
        }
        else if (Lv <= 40)
        {
            tempTr = tr.FindChild("Master");
        }
        else if (Lv <= 50)
        {
            tempTr = tr.FindChild("GrandMaster");
        }
        else if (Lv <= 60)
        {
            tempTr = tr.FindChild("God");
        }
        return tempTr;
    }
    
    public int GetCharacterCount()
    {
        return m_CharacterList.Count;
    }
    
    public CharacterInfo GetCurrentCharacterInfo()
    {
        // The experience flag takes priority: while it is set, the trial character is returned
        // even when the current type is owned. Otherwise the result is null if the current type
        // has no entry.
        if (DataManager.Instance().m_MyGameInfo.m_CharacterExperience == true)
        {
            return m_ExperienceCharacter;
        }
        if (m_CharacterList.ContainsKey(m_CurrentUseCharacterType) == true)
        {
            return m_CharacterList[m_CurrentUseCharacterType];
        }
        else return null;
    }
    
    /// <summary>
    /// Index is a position in enumeration order, not a key. A negative or too-large index returns
    /// null.
    /// </summary>
    public CharacterInfo GetCharacterInfo(int Index)
    {
        int Count = 0;
        foreach (KeyValuePair<int, CharacterInfo> Info in m_CharacterList)
        {
            if (Count == Index)
            {
                return Info.Value;
            }
            Count++;
        }
        return null;
    }
    
    /// <summary>
    /// Works on whatever GetCurrentCharacterInfo returns, so with the experience flag on it changes
    /// the trial character. HP and both abilities are recomputed for the new level, and each
    /// ability gets a fresh random offset.
    /// </summary>
    public void UpdateLvExp(int Lv, int Exp)
    {
        CharacterInfo cinfo = GetCurrentCharacterInfo();
        if (cinfo != null)
        {
            cinfo.Lv2.MyVar = Lv;
            cinfo.Exp.MyVar = Exp;

            CharacterTable.CharacterInfo charInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(cinfo.CharacterType);
            if (charInfo != null)
            {
                cinfo.HP2.MyVar = charInfo.GetHP(Lv - 1);

                // The ability fields default to the zero enum value, so an entry without an
                // ability skips this recomputation.
                if (cinfo.Ability > 0)
                {
                    float _CheckSum = UnityEngine.Random.Range(1, 50000);
                    cinfo.AbilityValue2 = ObjectManagerScript.CharacterTableScript.GetCharacterAbility(cinfo.Ability, Lv) - _CheckSum;
                    cinfo.AbilityValue2CheckSum = _CheckSum;
                }
                if (cinfo.Ability2 > 0)
                {
                    float _CheckSum = UnityEngine.Random.Range(1, 50000);
                    cinfo.AbilityValue3 = ObjectManagerScript.CharacterTableScript.GetCharacterAbility(cinfo.Ability2, Lv) - _CheckSum;
                    cinfo.AbilityValue3CheckSum = _CheckSum;
                }
            }
        }
    }
    
    /// <summary>
    /// Matches the stored CharacterType field rather than the key and returns the first match in
    /// enumeration order, or null.
    /// </summary>
    public CharacterInfo GetCharacterInfoByCharacterType(int CharacterType)
    {
        foreach (KeyValuePair<int, CharacterInfo> Info in m_CharacterList)
        {
            if (Info.Value.CharacterType == CharacterType)
                return Info.Value;
        }
        return null;
    }
    
    /// <summary>
    /// Reports a switch only once. With original 3, after SetCurrentCharacterType(5) this returns 5
    /// and sets original to 5, so the next call returns -1.
    /// </summary>
    public int GetCharacterTypeChange()
    {
        if (m_OriginalUseCharacterType != m_CurrentUseCharacterType)
        {
            m_OriginalUseCharacterType = m_CurrentUseCharacterType;
            return m_CurrentUseCharacterType;
        }
        return -1;
    }
    
    /// <summary>
    /// Fills the trial character at CommonDefine.MAX_CHARACTER_Lv with the table HP for that level.
    /// Ability is copied even when zero. The ability values are rewritten only for a nonzero table
    /// ability, so an absent ability keeps the previous trial character's values.
    /// </summary>
    public void SetExperienceCharacter(int CharacterType)
    {
        CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);
        if (cinfo != null)
        {
            m_ExperienceCharacter.CharacterType = CharacterType;
            m_ExperienceCharacter.WeaponSN = (EWeaponType)cinfo.DefaultGun;
            m_ExperienceCharacter.Lv2.MyVar = CommonDefine.MAX_CHARACTER_Lv;
            m_ExperienceCharacter.HP2.MyVar = cinfo.GetHP(m_ExperienceCharacter.Lv2.MyVar - 1);
            m_ExperienceCharacter.Ability = (ECharacterAbility)(cinfo.Ability01);
            if( cinfo.Ability01 != 0)
            {
                float _CheckSum = UnityEngine.Random.Range(1, 50000);
                m_ExperienceCharacter.AbilityValue2 = ObjectManagerScript.CharacterTableScript.GetCharacterAbility((ECharacterAbility)(cinfo.Ability01), m_ExperienceCharacter.Lv2.MyVar) - _CheckSum;
                m_ExperienceCharacter.AbilityValue2CheckSum = _CheckSum;
            }
            if (cinfo.Ability02 != 0)
            {
                float _CheckSum = UnityEngine.Random.Range(1, 50000);
                m_ExperienceCharacter.AbilityValue3 = ObjectManagerScript.CharacterTableScript.GetCharacterAbility((ECharacterAbility)(cinfo.Ability02), m_ExperienceCharacter.Lv2.MyVar) - _CheckSum;
                m_ExperienceCharacter.AbilityValue3CheckSum = _CheckSum;

            }
        }
    }
    
    /// <summary>
    /// Ignores types that are not in the list. For an owned type it overwrites the heart count and
    /// time and then restarts that character's timer with the new values.
    /// </summary>
    public void UpdateCharacterHeartInfo(int CharacterType, int HeartCount, double LastUpdateTime)
    {
        if (m_CharacterList.ContainsKey(CharacterType) == true)
        {
            int _MaxHeart = m_CharacterList[CharacterType].HeartCount;
            m_CharacterList[CharacterType].HeartCount = HeartCount;
            m_CharacterList[CharacterType].LastGetHeartTime = LastUpdateTime;
            GameObject.Find("Game").GetComponent<Game2>().GetHeartTimer().StartCharacterTimer(m_CharacterList[CharacterType]);
        }
    }
    public int GetCharacterHeart()
    {
        // Returns 0 when the current type has no entry.
        if (m_CharacterList.ContainsKey(m_CurrentUseCharacterType) == false) return 0;
        else return m_CharacterList[m_CurrentUseCharacterType].HeartCount;
    }

    /// <summary>
    /// Overwrites both weapon slots at once. An unknown type is ignored.
    /// </summary>
    public void SetCharacterWeapon(int CharacterType, int WeaponIndex1, int WeaponIndex2)
    {
        if (m_CharacterList.ContainsKey(CharacterType) == true)
        {
            m_CharacterList[CharacterType].WeaponIndex1 = WeaponIndex1;
            m_CharacterList[CharacterType].WeaponIndex2 = WeaponIndex2;
        }
    }

    /// <summary>
    /// Returns the first owner in enumeration order, as its table name plus a fixed suffix. Returns
    /// an empty string when no weapon slot holds the index.
    /// </summary>
    public string GetWeaponOwnerString(int WeaponIndex)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if ((info.Value.WeaponIndex1 == WeaponIndex) ||
                (info.Value.WeaponIndex2 == WeaponIndex))
            {
                CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(info.Value.CharacterType);
                return cinfo.CharaterName + " 착용중";
            }
        }
        return string.Empty;
    }
    public bool GetWeaponOwner(int WeaponIndex)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if ((info.Value.WeaponIndex1 == WeaponIndex) ||
                (info.Value.WeaponIndex2 == WeaponIndex))
            {
                CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(info.Value.CharacterType);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Slots 0 and 1 map to the two weapon fields. An unknown type or any other slot gives 0,
    /// unlike the -1 used for equipment.
    /// </summary>
    public int GetCharacterWeaponIndex(int CharacterType, int SlotIndex)
    {
        if (m_CharacterList.ContainsKey(CharacterType) == true)
        {
            if (SlotIndex == 0)
            {
                return m_CharacterList[CharacterType].WeaponIndex1;
            }
            else if (SlotIndex == 1)
            {
                return m_CharacterList[CharacterType].WeaponIndex2;
            }
        }
        return 0;
    }

    public void SetCharacterWeaponIndex(int CharacterType, int SlotIndex, int WeaponIndex)
    {
        if (m_CharacterList.ContainsKey(CharacterType) == true)
        {
            if (SlotIndex == 0)
            {
                m_CharacterList[CharacterType].WeaponIndex1 = WeaponIndex;
            }
            else if (SlotIndex == 1)
            {
                m_CharacterList[CharacterType].WeaponIndex2 = WeaponIndex;
            }
        }
    }

    /// <summary>
    /// Covers slots 0 to 2. A missing type or slot gives -1, which is also the value stored for an
    /// empty slot, so callers cannot tell these cases apart.
    /// </summary>
    public int GetCharacterEquipIndex(int CharacterType, int SlotIndex)
    {
        if (m_CharacterList.ContainsKey(CharacterType) == true)
        {
            if (SlotIndex == 0)
            {
                return m_CharacterList[CharacterType].EquipIndex1;
            }
            else if (SlotIndex == 1)
            {
                return m_CharacterList[CharacterType].EquipIndex2;
            }
            else if (SlotIndex == 2)
            {
                return m_CharacterList[CharacterType].EquipIndex3;
            }
        }
        return -1;
    }

    /// <summary>
    /// Empty equipment slots hold -1, so asking about -1 matches any entry that has an empty slot.
    /// On a match, EquipStr receives the owner's name plus a suffix; otherwise it is left
    /// unchanged.
    /// </summary>
    public bool GetIsEquipUseByIndex(int EquipIndex, ref string EquipStr)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if ((info.Value.EquipIndex1 == EquipIndex) ||
                (info.Value.EquipIndex2 == EquipIndex) ||
                (info.Value.EquipIndex3 == EquipIndex))
            {
                CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(info.Value.CharacterType);
                EquipStr = cinfo.CharaterName + " 착용중";

                return true;
            }
        }
        return false;
    }

    public bool GetIsEquipUseByIndex(int EquipIndex)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if ((info.Value.EquipIndex1 == EquipIndex) ||
                (info.Value.EquipIndex2 == EquipIndex) ||
                (info.Value.EquipIndex3 == EquipIndex))
            {
                CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(info.Value.CharacterType);

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only entries whose CharacterType field equals the argument are checked.
    /// </summary>
    public bool GetIsEquipUseByIndex(int EquipIndex, int CharacterType)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if (CharacterType == info.Value.CharacterType)
            {
                if ((info.Value.EquipIndex1 == EquipIndex) ||
                (info.Value.EquipIndex2 == EquipIndex) ||
                (info.Value.EquipIndex3 == EquipIndex))
                {
                    CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(info.Value.CharacterType);

                    return true;
                }
            }
        }
        return false;
    }
   


    /// <summary>
    /// Same scan as the ref overload of GetIsEquipUseByIndex, but returns the label itself, or an
    /// empty string when there is no owner.
    /// </summary>
    public string GetEquipOwnerString(int EquipIndex)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if ((info.Value.EquipIndex1 == EquipIndex) ||
                (info.Value.EquipIndex2 == EquipIndex) ||
                (info.Value.EquipIndex3 == EquipIndex ))
            {
                CharacterTable.CharacterInfo cinfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(info.Value.CharacterType);
                return cinfo.CharaterName + " 착용중";
            }
        }
        return string.Empty;
    }

    public void SetCharacterEquip(int CharacterType, int Equip01, int Equip02, int Equip03)
    {
        // Zero indices become -1 before storing, as in AddCharacterInfo. The normalising happens
        // even when the type is unknown and nothing is stored.
        if (Equip01 == 0)
        {
            Equip01 = -1;
        }
        if (Equip02 == 0)
        {
            Equip02 = -1;
        }
        if (Equip03 == 0)
        {
            Equip03 = -1;
        }
        if (m_CharacterList.ContainsKey(CharacterType) == true)
        {
            m_CharacterList[CharacterType].EquipIndex1 = Equip01;
            m_CharacterList[CharacterType].EquipIndex2 = Equip02;
            m_CharacterList[CharacterType].EquipIndex3 = Equip03;
        }

    }

    /// <summary>
    /// RotateType 0 steps forward; any other value steps back, wrapping at either end of the
    /// enumeration order. With keys enumerated as 3, 5, 7, stepping forward from 7 (position 2,
    /// equal to Size - 1) gives position 0, key 3. Stepping back from 3 gives position 2, key 7.
    /// </summary>
    public int GetNextCharacterType(int RotateType)
    {
        if (RotateType == 0)
        {
            int Size = m_CharacterList.Count;
            int Count = 0;
            int _NextCount = 0;
            foreach (KeyValuePair<int, CharacterInfo> Info in m_CharacterList)
            {
                if (Info.Key == m_CurrentUseCharacterType)
                {
                    _NextCount = Count + 1;
                    if (Count == Size - 1)
                    {
                        _NextCount = 0;
                    }
                }
                Count++;
            }
            // The second pass turns the chosen position back into a key. If the current type was
            // not found, the position stays 0 and the first key is returned. An empty list returns
            // -1.
            Count = 0;
            foreach (KeyValuePair<int, CharacterInfo> Info in m_CharacterList)
            {
                if (Count == _NextCount)
                {
                    return Info.Key;
                }
                Count++;
            }
        }
        else
        {
            int Size = m_CharacterList.Count;
            int Count = 0;
            int _NextCount = 0;
            foreach (KeyValuePair<int, CharacterInfo> Info in m_CharacterList)
            {
                if (Info.Key == m_CurrentUseCharacterType)
                {
                    _NextCount = Count - 1;
                    if (Count == 0)
                    {
                        _NextCount = Size - 1;
                    }
                }
                Count++;
            }
            Count = 0;
            foreach (KeyValuePair<int, CharacterInfo> Info in m_CharacterList)
            {
                if (Count == _NextCount)
                {
                    return Info.Key;
                }
                Count++;
            }
        }

        return -1;
    }

    /// <summary>
    /// Same test as GetWeaponOwner, without the table lookup.
    /// </summary>
    public bool IsUseWeaponInMyCharacter(int WeaponIndex)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if((info.Value.WeaponIndex1 == WeaponIndex) || (info.Value.WeaponIndex2 == WeaponIndex))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// As with the other equipment scans, -1 matches any entry that has an empty slot.
    /// </summary>
    public bool IsUseEquipInMyCharacter(int EquipIndex)
    {
        foreach (KeyValuePair<int, CharacterInfo> info in m_CharacterList)
        {
            if ((info.Value.EquipIndex1 == EquipIndex ) || 
                (info.Value.EquipIndex2 == EquipIndex ) || 
                (info.Value.EquipIndex3 == EquipIndex ))
            {
                return true;
            }
        }
        return false;
    }

    #endregion
}
