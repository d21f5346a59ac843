/*
 * Holds per-run survivor state: a SurvivorInfo array filled in the inspector and looked up by
 * type, lists of hunter entries, rescued hunter numbers and dead survivors, and a mapset index for
 * each level that cycles through a given count. The game mode from DataManager decides whether
 * hunters are recorded and how a dead survivor is picked and removed. Reset empties the three
 * lists but keeps the mapset indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class SurvivorManager : BaseBehaviour {
    [System.Serializable]
    public class SurvivorInfo {
        public Survivor.eSurvivorType SurvivorType;
    }

    /// <summary>
    /// Set in the inspector; GetSurvivorInfo returns the first entry whose type matches, or null.
    /// </summary>
    public SurvivorInfo[] m_SurvivorInfoList;

    public List< HunterInfo > m_HunterInfoList = new List< HunterInfo >();
    public List< int > m_RescueHunterList = new List< int >();

    /// <summary>
    /// Maps a level index to the mapset index that GetSurvivalMapsetIndex will return next for that
    /// level.
    /// </summary>
    private Dictionary<int, int> m_SuvirvalMapsetIndexList = new Dictionary<int, int>();

    public struct DeadSurvivorInfo {
        public bool Ishunter;
        public string KakaoID;
    }

    public List< DeadSurvivorInfo > m_DeadSurvivorList = new List< DeadSurvivorInfo >();
    private bool m_Init;

    void Start() {
        Init();
    }

    void Update() {
    }

    /// <summary>
    /// Only the first call sets the flag; later calls return at once.
    /// </summary>
    public void Init() {
        if (m_Init) return;
        m_Init = true;
    }

    void OnDestroy() {
    }

    public SurvivorInfo GetSurvivorInfo(Survivor.eSurvivorType Type) {
        for (int iCount = 0; iCount < m_SurvivorInfoList.Length; iCount++) {
            if (m_SurvivorInfoList[iCount].SurvivorType == Type) {
                return m_SurvivorInfoList[iCount];
            }
        }

        return null;
    }

    /// <summary>
    /// Records a hunter only in survival mode; in mission or any other mode the call does nothing,
    /// and the int distance is stored in the float Distance field.
    /// </summary>
    public void AddHunterInfo(int Level, int Distance, string UserID, int SN ) {
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL) {
                HunterInfo info = new HunterInfo();
                info.Level = Level;
                info.Distance = Distance;
                info.Name = UserID;
                info.SN = SN;
                m_HunterInfoList.Add(info);
        } else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION) {
        }
    }

    /// <summary>
    /// Linear search that returns the first hunter with the given level, or null if there is none;
    /// later entries with the same level are never returned.
    /// </summary>
    public HunterInfo GetHunterInfo(int Level) {
        for (int iCount = 0; iCount < m_HunterInfoList.Count; iCount++) {
            if (m_HunterInfoList[iCount].Level == Level) {
                return m_HunterInfoList[iCount];
            }
        }

        return null;
    }

    public void ClearHunterInfo() {
        m_HunterInfoList.Clear();
    }

    public void ClearRescueHunter() {
        m_RescueHunterList.Clear();
    }

    public void ClearDeadSurvivorList() {
        m_DeadSurvivorList.Clear();
    }

    /// <summary>
    /// DeadSurvivorInfo is a struct, so Contains compares both fields: adding (true, 'a') twice
    /// keeps one entry, while (false, 'a') is still added.
    /// </summary>
    public void AddDeadSurvivorList( bool IsHunter, string Name ) {
        DeadSurvivorInfo Info;
        Info.Ishunter = IsHunter;
        Info.KakaoID = Name;

        if( !m_DeadSurvivorList.Contains( Info ) ) {
            m_DeadSurvivorList.Add( Info );
        }
    }

    /// <summary>
    /// Removes one dead survivor and returns it through the refs; if the list is empty or the mode
    /// is not mission, dungeon or survival, the refs and the list stay unchanged. Mission and
    /// dungeon take a random entry, while survival first takes the earliest hunter entry and falls
    /// back to a random one only when no hunter is left.
    /// </summary>
    public void GetDeadSurvivorList( ref bool IsHunter, ref string KakaoID ) {
        if( m_DeadSurvivorList.Count == 0 ) {
            return;
        }

        if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON ) {
            // Random.Range with int bounds excludes the maximum, so for a non-empty list the index
            // is always valid.
            int RandomIndex                 = Random.Range( 0, m_DeadSurvivorList.Count );
            DeadSurvivorInfo InfoRef        = m_DeadSurvivorList[ RandomIndex ];
            IsHunter                        = InfoRef.Ishunter;
            KakaoID                         = InfoRef.KakaoID;
            m_DeadSurvivorList.RemoveAt( RandomIndex );
        }
        else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL ) {
            for( int iCount = 0; iCount < m_DeadSurvivorList.Count; iCount++ ) {
                if( m_DeadSurvivorList[ iCount ].Ishunter == true ) {
                    DeadSurvivorInfo InfoRef    = m_DeadSurvivorList[ iCount ];
                    IsHunter                    = InfoRef.Ishunter;
                    KakaoID                     = InfoRef.KakaoID;
                    m_DeadSurvivorList.RemoveAt( iCount );
                    return;
                }
            }

            int RandomIndex                 = Random.Range( 0, m_DeadSurvivorList.Count );
            DeadSurvivorInfo InfoRef2       = m_DeadSurvivorList[ RandomIndex ];
            IsHunter                        = InfoRef2.Ishunter;
            KakaoID                         = InfoRef2.KakaoID;
            m_DeadSurvivorList.RemoveAt( RandomIndex );
        }   
    }

    /// <summary>
    /// Clears hunters, rescued hunters and dead survivors; the mapset indices and m_Init are left
    /// as they are.
    /// </summary>
    public void Reset() {
        ClearHunterInfo();
        ClearRescueHunter();
        ClearDeadSurvivorList();
    }

    /// <summary>
    /// Overwrites any index already stored for the level.
    /// </summary>
    public void SetSuvirvalMapsetIndex( int LevelIndex, int MapsetIndex ) {
        m_SuvirvalMapsetIndexList[ LevelIndex ] = MapsetIndex;
    }

    public bool HasSurvivalMapsetIndex( int LevelIndex ) {
        if( m_SuvirvalMapsetIndexList.ContainsKey( LevelIndex ) ) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the stored index for the level and advances it, wrapping to 0 once it reaches
    /// MaxLength; a level seen for the first time gets a random start in [0, MaxLength), which is
    /// stored and returned unchanged. With MaxLength 3 and a random start of 1, successive calls
    /// return 1, 1, 2, 0, 1.
    /// </summary>
    public int GetSurvivalMapsetIndex( int LevelIndex, int MaxLength ) {
        if( HasSurvivalMapsetIndex( LevelIndex ) ) {
            int RealIndex = m_SuvirvalMapsetIndexList[ LevelIndex ];

            m_SuvirvalMapsetIndexList[ LevelIndex ] += 1;
            int CurrentIndex = m_SuvirvalMapsetIndexList[ LevelIndex ];

            if( CurrentIndex >= MaxLength ) {
                m_SuvirvalMapsetIndexList[ LevelIndex ] = 0;
            }
            
            return RealIndex;
        }
        else {
            int RandomMapset = Random.Range( 0, MaxLength );
            SetSuvirvalMapsetIndex( LevelIndex, RandomMapset );
            return RandomMapset;
        }
    }

    /// <summary>
    /// Entries are created only by AddHunterInfo in survival mode.
    /// </summary>
    public class HunterInfo
    {
        public int Level;
        public float Distance;
        public string Name;
        public int SN;
    }
}
