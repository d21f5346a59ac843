/*
 * Holds the state of one play session: mode, start level and score, helper and hunter identity,
 * mission and dungeon indices, chosen in-game items, host-mission outcome and rewards, lamp use,
 * PVP rival data, and pause and shop flags. Most members are get/set pairs over private fields.
 * The item queries either scan m_UseInGameItemList for a fixed item code, or read the DataManager
 * inventory and return 0 or false in character-experience or tutorial mode. The host-mission
 * members depend on call order: SetMissionHostGame must run before SetClearMissionHost records a
 * result. Reset returns these flags, the item list and the PVP record lists to their start values.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGameInfo : BaseObject
{
    public GameObject   m_Light = null;

    /// <summary>
    /// The item-count methods read the mode from DataManager.Instance().m_MyGameInfo, not from this
    /// field of the same object.
    /// </summary>
    public CommonDefine.EGameMode m_GameMode;
    public int      m_StartLevel;
    /// <summary>
    /// Holds the score plus a fixed offset; read it only through GetStartScore, which removes the
    /// offset.
    /// </summary>
    int             m_StartScore;

    public int      m_HelpFirerSN;
    public string   m_HelpFirerID = string.Empty;
	public int      m_HelpFirerCharacterType;

    public int      m_MissionDetailIndex;
    public int      m_GameLogIndex;

    public int      m_DungeonTodayIndex;
    public int      m_DungeonIndex;
	public int      m_DungeonDetailIndex;
    public int      m_RecordIndex;

    public int      m_DungeonTryCount;
    public bool     m_DungeonPay;
    public bool     JustGetDungeonInfo = false;

    public string   m_UnityAdsAndroidID = string.Empty;
	
	public int      m_MaxLevel;
    public int      m_MaxDistance;

    public int      m_HunterSN;
    public string   m_HunterID;
    
	/// <summary>
	/// Item codes chosen for the current play. AddInGameItem appends without checking, so
	/// duplicates can occur. The IsItem_ checks only test whether a code appears at least once.
	/// </summary>
	public System.Collections.Generic.List<int> m_UseInGameItemList = new System.Collections.Generic.List<int>();
    bool            m_IsHasAndUseBat;   //황금대검이 있고 사용하기로 했는지에 대한 플래그

    public int      m_MyGamePlayCount;

    public int      m_MissionDifficulty;
	public int      m_OriginalCharacterType;
	
	public bool     m_CharacterExperience;


    /**********************************************************************************
                                          친구상자 패스       
    **********************************************************************************/
    float   m_ADStackPauseTime;
    float   m_FriendBoxPauseTime;
	
	/// <summary>
	/// Members start at 1, so the 0 that Reset assigns matches none of them and stands for no
	/// result recorded.
	/// </summary>
	public enum EHostMissionResult
    {
        EHostMissionNoExist = 1,
        EHostMissionFail,
        EHostMissionSuccess,
    }

    public enum EHostMissionState
    {
        HostMissionWait = 1,
        HostMissionProgress,
        HostMissionComplete,
    }

    /// <summary>
    /// Set only by SetMissionHostGame and cleared by Reset. While it is false, SetClearMissionHost
    /// does nothing.
    /// </summary>
    bool m_MissionHostEventStart = false;
    EHostMissionResult m_MissionHostEventResult;
    /// <summary>
    /// Becomes true only when SetClearMissionHost reports a cleared host, and only Reset sets it
    /// back to false.
    /// </summary>
    bool m_ClearHost = false;


    /// <summary>
    /// First reward slot, filled by SetMissionHostEventReward. GetRewardItemCount counts the slot
    /// as present when its type is above -1.
    /// </summary>
    int m_RewardItemType;
    int m_RewardItemDetailType;
    int m_RewardItemAmount;
    string m_RewardItemName;

    /// <summary>
    /// Second reward slot. GetRewardItemCount counts it only when the first slot is also present.
    /// </summary>
    int m_RewardItemType2;
    int m_RewardItemDetailType2;
    int m_RewardItemAmount2;
    string m_RewardItemName2;
	
	
	public float m_NewSurvivalRunningSpeed = 0.0f;
    public float m_NewSurvivalRunningMaxDist = 0.0f;
	
	/// <summary>
	/// Lamp state is written together by StartLampUsing and cleared together by ResetLamp.
	/// </summary>
	bool m_IsLampUsing = false;
	double m_LampStartTime = 0.0;
	int m_LampType = 0;


    bool m_ShopNewAlarm = false;

    double m_SurvivalRemainTime = 0.0;

    public bool m_IsRestart = false;




    /**********************************************************************************
                                          PVP 날재 정보       
    **********************************************************************************/
    public int m_PVPSelectStageNo = 0;
    /// <summary>
    /// Because this is a struct, assigning m_PVPRivalInfo01 to a local copies every field, and
    /// changing the local leaves the stored rival unchanged.
    /// </summary>
    public struct PVPRivalInfo
    {
        public string UserID;
        public string NickName;
        public string URL;
        public int CharacterType;
        public int CharacterLv;
        public int Weapon01;
        public int Weapon01Lv;
        public int Weapon01Ability;
        public int Weapon01AbilityLv;
        public int Weapon01Ability2;
        public int Weapon01AbilityLv2;
        public int Weapon01TrascendLv;
        public int Weapon01TrascendValue;
        public int Weapon02;
        public int Weapon02Lv;
        public int Weapon02Ability;
        public int Weapon02AbilityLv;
        public int Weapon02Ability2;
        public int Weapon02AbilityLv2;
        public int Weapon02TrascendLv;
        public int Weapon02TrascendValue;
        public int Agree;

    }

    /// <summary>
    /// Reset clears the two record lists below but leaves these rival structs as they are.
    /// </summary>
    public PVPRivalInfo m_PVPRivalInfo01 = new PVPRivalInfo();
    public PVPRivalInfo m_PVPRivalInfo02 = new PVPRivalInfo();

    public System.Collections.Generic.List<float> m_PVPRivalRecord01 = new System.Collections.Generic.List<float>();
    public System.Collections.Generic.List<float> m_PVPRivalRecord02 = new System.Collections.Generic.List<float>();

    /// <summary>
    /// Calls Awake() directly, so it also runs when the object is created with new.
    /// </summary>
    public MyGameInfo()
    {
        Awake();
    }
    /// <summary>
    /// Resets level to 1, score to 0, mission detail index to 1001, max level to 1, and hunter SN
    /// to -1 with an empty ID. It also clears the item list and the host-mission flags. Game mode,
    /// dungeon fields, rewards, lamp state, the bat flag and the rival structs keep their values.
    /// </summary>
    public void Reset()
    {
        m_StartLevel = 1;
        m_StartScore = 0;
        m_HelpFirerSN = 0;
        m_HelpFirerID = string.Empty;
		m_HelpFirerCharacterType = 0;
		m_MissionDetailIndex = 1001;

        m_MaxLevel = 1;
        m_MaxDistance = 0;

        m_HunterSN = -1;
        m_HunterID = string.Empty;

        m_UseInGameItemList.Clear();
        m_CharacterExperience = false;


        // 0 is not a named EHostMissionResult value.
        m_MissionHostEventResult = 0;
        m_MissionHostEventStart = false;
        m_ClearHost = false;

        m_PVPSelectStageNo = 0;
        m_PVPRivalRecord01.Clear();
        m_PVPRivalRecord02.Clear();
    }

    /// <summary>
    /// Clears only the chosen-item list, unlike Reset.
    /// </summary>
    public void InitInGameItem()
    {
        m_UseInGameItemList.Clear();
    }
    public bool GetHasBatAndUse()
    {
        return m_IsHasAndUseBat;
    }
    public void SetHasBatAndUse(bool b)
    {
        m_IsHasAndUseBat = b;
    }
    public void AddInGameItem(int ItemCode)
    {
        m_UseInGameItemList.Add(ItemCode);
    }

    /// <summary>
    /// Returns 1 on the first list entry equal to 1033, but only while the shared game mode is
    /// mission or survival. Otherwise it keeps scanning and ends at 0. For example, [1031, 1033]
    /// gives 1 in survival mode and 0 in tutorial mode.
    /// </summary>
    public int GetInGameItem( int ItemCode )
    {
        for ( int i = 0; i < m_UseInGameItemList.Count; i ++ )
        {
            if ( m_UseInGameItemList[i] == 1033 )
            {	
                if ( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
                {
                    return 1;
                }
                else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
                {
                    return 1;
                }
            }
        }

        return 0;
    }
    /// <summary>
    /// Counts from the chosen-item list rather than the inventory. Character-experience and
    /// tutorial mode return 0 before any scan.
    /// </summary>
    public int GetItem_BatCount2()
    {
        if ( DataManager.Instance().m_MyGameInfo.m_CharacterExperience || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_TUTORIAL )
        {
            return 0;
        }

		return GetInGameItem( 1033 );
    }

    /// <summary>
    /// Linear scan for code 1031. It stops at the first match, and an empty list gives false.
    /// </summary>
    public bool IsItem_HPBonus()
    {
        for (int i = 0; i < m_UseInGameItemList.Count; i++)
        {
            if (m_UseInGameItemList[i] == 1031)
            {
                return true;
            }
        }
        return false;
    }
	public void  SetLight( GameObject _Light )
    {
        m_Light = _Light;
    }
    public GameObject GetLight()
    {
        return m_Light;
    }
   
    /// <summary>
    /// Same scan as IsItem_HPBonus, for code 1032.
    /// </summary>
    public bool IsItem_AttackBonus()
    {
        for (int i = 0; i < m_UseInGameItemList.Count; i++)
        {
            if (m_UseInGameItemList[i] == 1032)
            {
                return true;
            }
        }
        return false;
    }

	




    /// <summary>
    /// Returns the inventory Amount of item 1033 as stored, which may be 0. It returns 0 when the
    /// item is absent or the mode is character experience or tutorial.
    /// </summary>
    public int GetItem_BatCount()
    {
        if (DataManager.Instance().m_MyGameInfo.m_CharacterExperience || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_TUTORIAL)
        {
            return 0;
        }

        MyItemInentory.InventoryItemInfo Info = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1033);

        if (Info != null)
        {
            return Info.Amount;
        }

        return 0;
    }
    /// <summary>
    /// True only when inventory item 1034 exists with Amount above 0 outside character-experience
    /// and tutorial mode. An entry with Amount 0 gives false.
    /// </summary>
    public bool IsItem_GameContinue()
    {
        if (DataManager.Instance().m_MyGameInfo.m_CharacterExperience || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_TUTORIAL)
        {
            return false;
        }

        MyItemInentory.InventoryItemInfo Info = DataManager.Instance().m_MyItemInentory.GetItemInfoItemCode(1034);

        if (Info != null && Info.Amount > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same scan as IsItem_HPBonus, for code 1035.
    /// </summary>
    public bool IsItem_Bless()
    {
        for (int i = 0; i < m_UseInGameItemList.Count; i++)
        {
            if (m_UseInGameItemList[i] == 1035)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same scan as IsItem_HPBonus, for code 1036.
    /// </summary>
    public bool IsItem_BulletBonus()
    {
        for (int i = 0; i < m_UseInGameItemList.Count; i++)
        {
            if (m_UseInGameItemList[i] == 1036)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Stores Score plus 87894, which GetStartScore subtracts again, so the pair round-trips. For
    /// example, SetStartScore(1200) stores 89094 and GetStartScore returns 1200. Code that reads
    /// m_StartScore directly sees the shifted value.
    /// </summary>
    public void SetStartScore(int Score)
    {
        m_StartScore = Score + 87894;
    }
    public int GetStartScore()
    {
        return m_StartScore - 87894;
    }
	
  
    /// <summary>
    /// Must be called before SetClearMissionHost, which ignores its argument until this flag is
    /// set.
    /// </summary>
    public void SetMissionHostGame()
    {
        m_MissionHostEventStart = true;
    }
    public bool IsClearHost()
    {
        return m_ClearHost;
    }
    
   
    /// <summary>
    /// For example, types 3 and -1 give 1, types 3 and 5 give 2, and types -1 and 5 give 0, because
    /// the second slot is checked only alongside the first.
    /// </summary>
    public int GetRewardItemCount()
    {
        if (m_RewardItemType > -1 && m_RewardItemType2 > -1)
        {
            return 2;
        }
        else if (m_RewardItemType > -1)
        {
            return 1;
        }

        return 0;
    }
    /// <summary>
    /// Pass ItemType -1 to mark this slot empty for GetRewardItemCount.
    /// </summary>
    public void SetMissionHostEventReward(int ItemType, int ItemDetailType, int ItemAmount, string ItemName)
    {
        m_RewardItemType = ItemType;
        m_RewardItemDetailType = ItemDetailType;
        m_RewardItemAmount = ItemAmount;
        m_RewardItemName = ItemName;
    }
    /// <summary>
    /// Hands back whatever the last SetMissionHostEventReward call stored, with no check that a
    /// reward exists.
    /// </summary>
    public void GetMissionHostEventReward(out int ItemType, out int ItemDetailType, out int ItemAmount, out string ItemName)
    {
        ItemType = m_RewardItemType;
        ItemDetailType = m_RewardItemDetailType;
        ItemAmount = m_RewardItemAmount;
        ItemName = m_RewardItemName;
    }

    public void SetMissionHostEventReward2(int ItemType, int ItemDetailType, int ItemAmount, string ItemName)
    {
        m_RewardItemType2 = ItemType;
        m_RewardItemDetailType2 = ItemDetailType;
        m_RewardItemAmount2 = ItemAmount;
        m_RewardItemName2 = ItemName;
    }
    public void GetMissionHostEventReward2(out int ItemType, out int ItemDetailType, out int ItemAmount, out string ItemName)
    {
        ItemType = m_RewardItemType2;
        ItemDetailType = m_RewardItemDetailType2;
        ItemAmount = m_RewardItemAmount2;
        ItemName = m_RewardItemName2;
    }



    /// <summary>
    /// Sets the result whether or not a host game was started.
    /// </summary>
    public void SetMissionHostEventNoExist()
    {
        m_MissionHostEventResult = EHostMissionResult.EHostMissionNoExist;
    }
    public EHostMissionResult GetMissionHostEventResult()
    {
        return m_MissionHostEventResult;
    }
    public bool IsMissionHostGame()
    {
        return m_MissionHostEventStart;
    }
	/// <summary>
	/// Does nothing unless SetMissionHostGame ran first. A clear sets Success and m_ClearHost. A
	/// failure sets only Fail and leaves m_ClearHost at its current value.
	/// </summary>
	public void SetClearMissionHost(bool IsClearHostZombie )
    {
        if (m_MissionHostEventStart == true)
        {
            if (IsClearHostZombie == true)
            {
                m_MissionHostEventResult = EHostMissionResult.EHostMissionSuccess;
                m_ClearHost = true;
            }
            else
            {
                m_MissionHostEventResult = EHostMissionResult.EHostMissionFail;
            }
        }
    }
	
	
	
	
    /**********************************************************************************
                                          램프 사용 필터       
    **********************************************************************************/
    public void StartLampUsing(int Type, double StartTime)
    {
        m_IsLampUsing = true;
        m_LampType = Type;
        m_LampStartTime = StartTime;
    }
    public int GetUsingLampType()
    {
        return m_LampType;
    }
    public double GetUsingLampStartTime()
    {
        return m_LampStartTime;
    }
    public bool GetIsUsingLamp()
    {
        return m_IsLampUsing;
    }
    /// <summary>
    /// Restores the same values the fields are initialised with.
    /// </summary>
    public void ResetLamp()
    {
        m_IsLampUsing = false;
        m_LampType = 0;
        m_LampStartTime = 0.0;
    }

    public void SetShopNewAlarm(bool State)
    {
        m_ShopNewAlarm = State;
    }
    public bool GetShopNewAlarm()
    {
        return m_ShopNewAlarm;
    }

    /// <summary>
    /// Stored as given; no range check or countdown happens here.
    /// </summary>
    public void SetSurvivalRemainTime(double Time)
    {
        m_SurvivalRemainTime = Time;
    }
    public double GetSurvivalRemainTime()
    {
        return m_SurvivalRemainTime;
    }





    bool m_IsWaitMissionStart = false;
    public void SetWaitMissionStart(bool v)
    {
        m_IsWaitMissionStart = v;
    }
    public bool GetWaitMissionStart()
    {
        return m_IsWaitMissionStart;
    }


    /// <summary>
    /// Stores the array reference itself, so later changes made through the caller's array show up
    /// here.
    /// </summary>
    MissionTable.ShortcutsInfo[] m_InitShortcutsInfo = null;
    public MissionTable.ShortcutsInfo[] GetInitShortcutsInfo()
    {
        return m_InitShortcutsInfo;
    }
    public void SetInitShortcutsInfo(MissionTable.ShortcutsInfo[] Info)
    {
        m_InitShortcutsInfo = Info;
    }






    /**********************************************************************************
                                          친구상자 옵션     
    **********************************************************************************/
    public void SetFriendPauseTime( float t )
    {
        m_FriendBoxPauseTime = t;
    }

    /// <summary>
    /// Raw value; GetADPauseTime divides it by 60 when read.
    /// </summary>
    public void SetADPauseTime(float t)
    {
        m_ADStackPauseTime = t;
    }

    /// <summary>
    /// For example, a stored 90 returns 1.5.
    /// </summary>
    public float GetFriendPauseTime()
    {
        return m_FriendBoxPauseTime / 60.0f;
    }

    /// <summary>
    /// Same scaling as GetFriendPauseTime; a stored 120 returns 2.
    /// </summary>
    public float GetADPauseTime()
    {
        return m_ADStackPauseTime / 60.0f;
    }
	
	
}
