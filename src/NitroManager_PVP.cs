/*
 * Tracks overlapping speed boosts in PVP and Infinity modes, keeping one NitroInfo per ENitroType
 * in a dictionary whose entries are reused, not removed. StartNitro activates or extends a boost
 * and picks the strongest active one as MostHighLvNitroType. Update counts remaining times down
 * through CheckBoostRemainTime, which calls EndNitro on expiry. EndNitro re-picks the strongest
 * remaining boost and sets the player's speed cap for it, letting AutoDecreaseRaceSpeed ease map
 * speed down, or restores normal player state when none remain. CheckBooster_Cont runs each frame
 * while boosts exist and clears the stage boost setting once m_IsNitroState goes false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NitroManager_PVP : BaseBehaviour
{
    /// <summary>
    /// eNitroType_None marks that no strongest boost is chosen. It is not a dictionary key, so
    /// MostHighLvNitroType is always set to a real type before it is used as a lookup key.
    /// </summary>
    public enum ENitroType
    {
        eNitroType_InstantNitro = 0,
        eNitroType_PowerShot,
        eNitroType_NitroGage,
        eNitroType_None,
    };
    /// <summary>
    /// The active type with the highest BoostPower. Ties go to the type checked last, because every
    /// comparison uses &lt;=.
    /// </summary>
    public ENitroType MostHighLvNitroType = ENitroType.eNitroType_None;
    /// <summary>
    /// This flag is separate from PlayerScript.m_IsNitroState; it decides whether StartNitro starts
    /// a new CheckBooster_Cont.
    /// </summary>
    bool m_IsNitroState = false; //Player ˝ÇÁ¦ łŞľĆ°ˇ°í ŔÖ´ÂÁö
    /// <summary>
    /// Entries are only ever added in this class, so Count stays above zero after the first boost.
    /// </summary>
    Dictionary<ENitroType, NitroInfo> m_NitroDictionary = new Dictionary<ENitroType, NitroInfo>();

    ENitroType PrevType;
    bool m_IsAutoDecreaseRaceSpeed;

    /// <summary>
    /// One record per boost type, updated in place by later StartNitro calls.
    /// </summary>
    public class NitroInfo
    {
        public ENitroType NitroType;
        public bool IsUseBoost; // ŔĚ şÎ˝şĹÍ°ˇ ˝ÇÁ¦ »çżë µÇ°í ŔÖ´ÂÁö,(false ŔĚ¸é RemainTime Ă˘¸¸ Č®ŔÎ)
        public float BoostPower; // ŔĚ şÎ˝şĹÍŔÇ ĆÄżö(°ÇÁ¶ą°żˇ łŞżÂ ĆÄżö)
        public float RemainTime; // »çżë ł˛Ŕş˝Ă°Ł
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Remaining times fall once per frame through this call.
        CheckBoostRemainTime();
    }


    //*====================================================================
    //* PowerUp
    //*====================================================================
    public void StartNitro(ENitroType Type, float RemainTime, float BoostPower)
    {

        // There are three cases. An active entry only has its time extended, and only to a longer
        // time, keeping its power. An inactive entry is revived with the new time and power. A
        // missing type gets a new entry. Example: an active entry with 2 s left becomes 5 s when
        // called with 5, but stays at 2 s when called with 1.
        if (m_NitroDictionary.ContainsKey(Type))
        {
            if (m_NitroDictionary[Type].IsUseBoost)
            {
                if (RemainTime >= m_NitroDictionary[Type].RemainTime)
                {
                    m_NitroDictionary[Type].RemainTime = RemainTime;
                }
            }
            else
            {
                m_NitroDictionary[Type].RemainTime = RemainTime;
                m_NitroDictionary[Type].IsUseBoost = true;
                m_NitroDictionary[Type].BoostPower = BoostPower;
                // A revived boost becomes the strongest when none is set, or when its power is at
                // least the current strongest's, so a tie goes to it.
                if (MostHighLvNitroType == ENitroType.eNitroType_None)
                {
                    MostHighLvNitroType = Type;
                }
                else if ((m_NitroDictionary[MostHighLvNitroType].BoostPower <= m_NitroDictionary[Type].BoostPower))
                {
                    MostHighLvNitroType = Type;
                }
            }
        }
        else
        {
            NitroInfo tempInfo = new NitroInfo();
            tempInfo.NitroType = Type;
            tempInfo.RemainTime = RemainTime;
            tempInfo.BoostPower = BoostPower;
            tempInfo.IsUseBoost = true;

            // Setting MostHighLvNitroType before Add matters: with None still set, the lookup
            // after Add would find no such key and throw.
            if (MostHighLvNitroType == ENitroType.eNitroType_None)
            {
                MostHighLvNitroType = Type;
            }

            m_NitroDictionary.Add(Type, tempInfo);

            if (m_NitroDictionary[MostHighLvNitroType].BoostPower <= m_NitroDictionary[Type].BoostPower)
            {
                MostHighLvNitroType = Type;
            }
        }

        // The first boost after an idle period starts CheckBooster_Cont; later overlapping boosts
        // leave the running one in place.
        if (m_IsNitroState == false)
        {
            m_IsNitroState = true;
            CheckBooster();
        }

        // Speed changes apply only if this boost is now the strongest. PowerShot matches neither
        // branch and changes no speed here.
        if (Type == ENitroType.eNitroType_InstantNitro)
        {
            // The cap is raised to the instant-nitro maximum, and BoostPower is added to race
            // speed only while that maximum is above the map's current speed. Example: a maximum
            // of 40 with map speed 35 adds BoostPower; with map speed 40 it adds nothing.
            if (m_NitroDictionary[MostHighLvNitroType].BoostPower <= m_NitroDictionary[Type].BoostPower)
            {
                ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_PVP_InstantNitroMaxSpeed;

                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                {
                    ObjectManagerScript.StageManagerScript_PVP.NitroCameraStart(Type);
                    
                    //°łŔÎşÎ˝şĹÍ˝Ăżˇ ĂÖžŇ˝ÇÇŕÇĎ¸é ˝şĹµ˝ĂŔä Ćň˛űąÝşą˝˝Ŕ¸·Î ąŮ²ńŁ¬±×łÉ Ćň˛ű˝˝ĹµŘŔä...
                    if (ObjectManagerScript.PlayerScript.m_PVP_InstantNitroMaxSpeed > ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed)
                    {
                        ObjectManagerScript.PlayerScript.AddRaceSpeed(BoostPower);
                    }
                }
                else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
                {
                    ObjectManagerScript.StageManagerScript_Infinity.NitroCameraStart(Type);
                    //°łŔÎşÎ˝şĹÍ˝Ăżˇ ĂÖžŇ˝ÇÇŕÇĎ¸é ˝şĹµ˝ĂŔä Ćň˛űąÝşą˝˝Ŕ¸·Î ąŮ²ńŁ¬±×łÉ Ćň˛ű˝˝ĹµŘŔä...
                    if (ObjectManagerScript.PlayerScript.m_PVP_InstantNitroMaxSpeed > ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed)
                    {
                        ObjectManagerScript.PlayerScript.AddRaceSpeed(BoostPower);
                    }
                }
            }
            // The player's flag is set even when a stronger boost keeps its own cap.
            ObjectManagerScript.PlayerScript.m_IsNitroState = true;
        }
        else if (Type == ENitroType.eNitroType_NitroGage)
        {            
            // Works like the InstantNitro branch but uses the nitro-gauge cap and adds
            // NitroEffectStart. Only PVP mode acts in this branch; Infinity mode changes nothing
            // here.
            if (m_NitroDictionary[MostHighLvNitroType].BoostPower <= m_NitroDictionary[Type].BoostPower)
            {
                ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_PVP_MaxNitroSpeed;

                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                {
                    ObjectManagerScript.StageManagerScript_PVP.NitroCameraStart(Type);

                    if (ObjectManagerScript.PlayerScript.m_PVP_MaxNitroSpeed > ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed)
                    {
                        ObjectManagerScript.PlayerScript.AddRaceSpeed(BoostPower);
                    }

                    ObjectManagerScript.StageManagerScript_PVP.NitroEffectStart();
                }
                
            }
            ObjectManagerScript.PlayerScript.m_IsNitroState = true;
        }
    }

    /// <summary>
    /// PowerShot ends as InstantNitro does; its camera end does nothing.
    /// </summary>
    public void EndNitro(ENitroType Type)
    {
        // InstantNitro and PowerShot share this path, and NitroGage has a matching copy below. Any
        // other type returns without a change.
        if (Type == ENitroType.eNitroType_InstantNitro || Type == ENitroType.eNitroType_PowerShot)
        {
            // The camera ends only when the ending boost was the strongest; a weaker boost ending
            // leaves the camera alone.
            if (Type == MostHighLvNitroType)
            {
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                {
                    //Č®´ëĆň˛ű˝ÇÇŕ(PVP ¸đµĚ ŔüżëŔ¸·Î ąŮ²ă˝ăÁÜ)
                    ObjectManagerScript.StageManagerScript_PVP.NitroCameraEnd(Type);
                }
                else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
                {
                    ObjectManagerScript.StageManagerScript_Infinity.NitroCameraEnd(Type);
                }
            }
            // Only a field of the stored NitroInfo changes and no key is added or removed, so the
            // foreach in CheckBoostRemainTime that called this keeps enumerating.
            m_NitroDictionary[Type].IsUseBoost = false;

            {
                int UseBoosterCount = 0;
                // Re-picks the strongest active boost. The first active entry always replaces
                // MostHighLvNitroType, which may still name the boost just ended. Later entries
                // replace it when their power is at least as high. Example: if NitroGage 3 and
                // PowerShot 5 are still active, PowerShot is chosen in either order.
                foreach (ENitroType tempType in m_NitroDictionary.Keys)
                {
                    if (m_NitroDictionary[tempType].IsUseBoost)
                    {
                        UseBoosterCount++;
                        //nitro¸¦ ˝áĽ­ şÎ˝şĹÍ¸¦ Áľ·áÇßłŞ ť©łŞ°Ą Ŕ§ÇŐ ¶§ ĽÓµµ Ăł¸®)
                        if (UseBoosterCount == 1 || m_NitroDictionary[MostHighLvNitroType].BoostPower <= m_NitroDictionary[tempType].BoostPower)
                        {
                            MostHighLvNitroType = tempType;
                        }
                    }
                }

                // With no active boost left, MostHighLvNitroType still names the ended type.
                // CheckBooster_Cont sees the false flag on its next frame and resets it to None.
                if (UseBoosterCount <= 0)
                {
                    m_IsNitroState = false;
                }
                else
                {
                    m_IsNitroState = true;
                }

                if (m_IsNitroState)
                {
                    // SetNextNitro sets the cap for the new strongest boost. AutoDecreaseRaceSpeed
                    // then lowers map speed toward that cap step by step instead of cutting it at
                    // once.
                    SetNextNitro();

                    if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                    {
                        ObjectManagerScript.StageManagerScript_PVP.NitroCameraStart(MostHighLvNitroType);
                    }
                    else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
                    {
                        ObjectManagerScript.StageManagerScript_Infinity.NitroCameraStart(MostHighLvNitroType);
                    }
                    StartCoroutine("AutoDecreaseRaceSpeed");
                }
                else
                {
                    
                    // With no boost left, the cap returns to m_Race_MaxSpd, and the power-shot
                    // flicker, power-up ratio and unlimited magazine are reset even if the ending
                    // boost was not a power shot.
                    ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_Race_MaxSpd;
                    ObjectManagerScript.PlayerScript.m_IsNitroState = false;
                    
                    ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
                    ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(1.0f);
                    ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);
                }

                return;
            }
        }
        else if (Type == ENitroType.eNitroType_NitroGage)
        {
            // Mirrors the InstantNitro and PowerShot branch for the nitro gauge; keep both in step
            // when changing either.
            if (Type == MostHighLvNitroType)
            {
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                {
                    //Ĺ©´ëŔÇ Ć˛±ć
                    ObjectManagerScript.StageManagerScript_PVP.NitroCameraEnd(Type);
                }
                else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
                {
                    ObjectManagerScript.StageManagerScript_Infinity.NitroCameraEnd(Type);
                }
            }

            m_NitroDictionary[Type].IsUseBoost = false;

            {
                int UseBoosterCount = 0;
                foreach (ENitroType tempType in m_NitroDictionary.Keys)
                {
                    if (m_NitroDictionary[tempType].IsUseBoost)
                    {
                        UseBoosterCount++;
                        //nitro¸¦ ˝áĽ­ şÎ˝şĹÍ¸¦ Áľ·áÇßłŞ ť©łŞ°Ą Ŕ§ÇŐ ¶§ ĽÓµµ Ăł¸®)
                        if (UseBoosterCount == 1 || m_NitroDictionary[MostHighLvNitroType].BoostPower <= m_NitroDictionary[tempType].BoostPower)
                        {
                            MostHighLvNitroType = tempType;
                        }
                    }
                }

                if (UseBoosterCount <= 0)
                {
                    m_IsNitroState = false;
                }
                else 
                {
                    m_IsNitroState = true;
                }

                if (m_IsNitroState)
                {
                    SetNextNitro();
                    if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                    {
                        ObjectManagerScript.StageManagerScript_PVP.NitroCameraStart(MostHighLvNitroType);
                    }
                    else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
                    {
                        ObjectManagerScript.StageManagerScript_Infinity.NitroCameraStart(MostHighLvNitroType);
                    }
                    StartCoroutine("AutoDecreaseRaceSpeed");
                }
                else
                {
                    ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_Race_MaxSpd;
                    ObjectManagerScript.PlayerScript.m_IsNitroState = false;
                    ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
                    ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(1.0f);
                    ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);
                }

                return;
            }
        }
    }

    /// <summary>
    /// Sets the speed cap for MostHighLvNitroType; PowerShot or None leaves the cap unchanged.
    /// </summary>
    public void SetNextNitro()
    {
        if (MostHighLvNitroType == ENitroType.eNitroType_InstantNitro)
        {
            ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_PVP_InstantNitroMaxSpeed;
        }
        else if (MostHighLvNitroType == ENitroType.eNitroType_NitroGage)
        {
            ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd = ObjectManagerScript.PlayerScript.m_PVP_MaxNitroSpeed;
        }
    }

    /// <summary>
    /// Runs after each physics step until the cap is no longer below map speed, then stops itself
    /// by name.
    /// </summary>
    IEnumerator AutoDecreaseRaceSpeed()
    {
        while (true)
        {
           
            yield return new WaitForFixedUpdate();

            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
            {
                // Map speed is first held at no less than m_Race_MinSpd.
                if (ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed <= ObjectManagerScript.PlayerScript.m_Race_MinSpd)
                {
                    ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed = ObjectManagerScript.PlayerScript.m_Race_MinSpd;
                }

                // Example: map speed 30, cap 20, m_Race_DecSpd 10 and a deltaTime of 0.02 lower
                // the speed by 0.2 per step, reaching 20 after about 50 steps.
                if (ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd < ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed)
                {
                    ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed -= Time.deltaTime * ObjectManagerScript.PlayerScript.m_Race_DecSpd;
                }
                else
                {
                    StopCoroutine("AutoDecreaseRaceSpeed");
                }
            }
            else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
            {
                if (ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed <= ObjectManagerScript.PlayerScript.m_Race_MinSpd)
                {
                    ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed = ObjectManagerScript.PlayerScript.m_Race_MinSpd;
                }

                if (ObjectManagerScript.PlayerScript.m_Race_CurrentMaxSpd < ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed)
                {
                    ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed -= Time.deltaTime * ObjectManagerScript.PlayerScript.m_Race_DecSpd;
                }
                else
                {
                    StopCoroutine("AutoDecreaseRaceSpeed");
                }
            }

        }
    }


    /// <summary>
    /// Counts every active boost down by the frame's deltaTime and ends those at or below zero. The
    /// else branch is reached only before any boost has started, since entries are never removed.
    /// </summary>
    public void CheckBoostRemainTime()
    {
        if (m_NitroDictionary.Count > 0)
        {
            foreach (ENitroType tempType in m_NitroDictionary.Keys)
            {
                if (m_NitroDictionary[tempType].IsUseBoost)
                {
                    m_NitroDictionary[tempType].RemainTime -= Time.deltaTime;
                    if (m_NitroDictionary[tempType].RemainTime <= 0)
                    {
                        EndNitro(tempType);
                    }
                }
            }
        }
        else
        {
            m_IsNitroState = false;
        }
    }

    /// <summary>
    /// Starting the coroutine by string lets CheckBooster_Cont later stop itself by the same name.
    /// </summary>
    public void CheckBooster()
    {
        StartCoroutine("CheckBooster_Cont");
    }

    IEnumerator CheckBooster_Cont()
    {

        // While m_IsNitroState is true, MostHighLvNitroType must be a real key; StartNitro sets it
        // before setting the flag.
        while (m_NitroDictionary.Count > 0)
        {
            if (m_IsNitroState)
            {

                foreach (ENitroType tempType in m_NitroDictionary.Keys)
                {
                    if (m_NitroDictionary[tempType].IsUseBoost)
                    {
                        // Uses the same <= rule as elsewhere, so among equal powers the last
                        // active entry enumerated wins.
                        if (m_NitroDictionary[MostHighLvNitroType].BoostPower <= m_NitroDictionary[tempType].BoostPower)
                        {
                            MostHighLvNitroType = tempType;
                        }
                    }
                }

            }
            else
            {
                // When idle, this resets the stage's boost setting, clears the strongest type so
                // the next StartNitro picks afresh, and stops this coroutine.
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
                {
                    ObjectManagerScript.StageManagerScript_PVP.ResetBoostSetting();
                }
                else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
                {
                    ObjectManagerScript.StageManagerScript_Infinity.ResetBoostSetting();
                }
                MostHighLvNitroType = ENitroType.eNitroType_None;
                StopCoroutine("CheckBooster_Cont");
            }
            // Repeats once per frame.
            yield return null;
        }
    }

}
