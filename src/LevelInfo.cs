/*
 * Stores a level's inspector-authored map sets and makes one of them current, by index or at
 * random through SelectMapSet, or by race distance through GetMapSetRunListForPVP. Selecting
 * copies that set's objects into a run list and records its level values, per-mapset values and
 * time type, which the getters then return. GetMapsetValueList expands those values to one entry
 * per run object. The remaining fields are inspector settings that this class does not read.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelInfo : MonoBehaviour {

    [System.Serializable]
    public class MapSetList
    {
        // 맵셋별 타임제/연속 타입
        public ETimeType m_TimeType;
        public LevelValue m_LevelValue;
        /// <summary>
        /// Upper race distance for this set; GetMapSetRunListForPVP compares the current float
        /// distance against this int.
        /// </summary>
        public int m_PVP_RaceLimitDistance;

        public List<GameObject> MapSet;
        public List<MapsetValue> MapSetValueList;
    }
    /// <summary>
    /// Each entry is one selectable variant; its position in this list is the index used by
    /// AddMapSet, SelectMapSet and the PVP lookup.
    /// </summary>
    public List<MapSetList> m_MapSetList;

	public int m_LevelNum;

    // 맵셋값 사용여부 (세계의풍경에서만 사용 true)
    public bool m_UseMapsetValue;

    // m_UseMapsetValue 로 동작 (세계의 풍경에서만 사용) 맵셋 수치 리스트
    List<MapsetValue> m_MapSetValueList;

	// 선택된 맵셋 ㄱ저장
	List<GameObject> m_MapSetRunList;

	// 선택된 레벨의 수치 값들
    LevelValue m_LevelValue;

    /// <summary>
    /// m_LevelValue, m_MapSetValueList and m_TimeType always come from the same entry, written
    /// together by SelectMapSet or GetMapSetRunListForPVP.
    /// </summary>
    ETimeType m_TimeType;

    /// <summary>
    /// Because this is a class, selecting a map set shares the entry's instance rather than copying
    /// it, so changes made through GetLevelValue alter the stored entry.
    /// </summary>
    [System.Serializable]
    public class LevelValue
    {
        // 폭탄 데미지
        public float BombDamagePercent = 0.0f;      // 20 --> 알러트 몬스터 아이템 생성 확률 증가
        public float ZombieHPPercent = 0.0f;        // 21 --> 전투력 증가 퍼센트
        public float ZombieScorePercent = 0.0f;     // 25 --> 좀비 점수
        public float ZombieDamagePercent = 0.0f;    // 26 --> 도망자 데미지
        public float ZombieKillEnergyPercent = 0.0f;// 28 -- 좀비 킬시 에너지
        public float IncreaseHPItemPercent = 0.0f;  // 31 -- hp증가 아이템 생성 확률
        public int ItemDropRatioTableIndex = 0;     // 32 -- 드랍 아이템(인덱스)
        public float ZombiePowerPercent = 0.0f;     // 48 - 좀비 전투력 수치
    }

    /// <summary>
    /// Per-object override of two LevelValue fields, matched by position against the run list in
    /// GetMapsetValueList.
    /// </summary>
    [System.Serializable]
    public class MapsetValue
    {
        public float BombDamagePercent = 0.0f;
        public float ZombieHPPercent = 0.0f;
    }

    [System.Serializable]
    public class JumpModeSetting
    {
        public float m_Jump_MaxHeight = 3;
        public float m_Jump_MaxDistance = 10;

        public float m_Jump_BulletTime = 0.5f;
        public bool m_Jump_UnlimitedAmmo = false;
        public bool m_Jump_ZombieStop = true;

        public float m_Jump_TakeoffDist = 1.0f;

        public float m_Jump_LandingDist = 1.0f;

        public float m_JumpMoveSpeedRatio = 0.6f;

        public float m_Length = 1.5f;
        public float m_Height = 1.5f;

        // 점프중 파워업 배율
        public float m_Jump_PowerupRatio = 1.0f;

        // 점프중 달리는 좀비 속도 배율
        public float m_Jump_ZombieSpdRatio = 1.0f;

        public bool m_Camera_CharacterFix;

        public float m_Camera_LeftDelta;
        public float m_Camera_RightDelta;

        public float m_JumpModeCameraFOV;

        public ConfigCamera.CameraSetting m_CameraSetting;
    }

	// 광전사 모드 제한
	public int BerserkerLevel_Min = 1;
	public int BerserkerLevel_MAX = 1;
	// 광전사 모드 점프 세팅
	public JumpModeSetting m_BerserkerJumpModeSetting;

    // 기차 갑자기 움직이는 설정
    public bool m_TrainMove_Left = false;    // 현재 왼쪽으로 가는 기차
    public bool m_TrainMove_Right = false;   // 현재 오른쪽으로 가는 기차
    public float m_TrainMove_Left_CheckTime = 10;    // 기차 이동시간
    public float m_TrainMove_Right_CheckTime = 10;    // 기차 이동시간

    public int[] m_LoadingPagePrefabNumber;
    public GameObject[] m_LoadingPagePrefab;


    public GameObject m_HostZombieMapset = null;
    public float m_HostZombieHP = 0;

    [System.Serializable]
    public class PVP_MapInfo
    {
        public float m_LimitDistance = 0;    // 맵셋 종료 거리
        public int[] m_MapNumberList;        // 리스트 돌다가 저거 되면 스토리진행.
    }

    public PVP_MapInfo[] m_PVP_Map;
    public PVP_MapInfo[] m_PVP_Landmark_Map;

    public int[] m_MapNumberList;

	void Start () {
	
	}

	void Update () {
	
	}

    // 스테이지 폭탄 세팅을 위한 함수들
	public void InitMapSet(int index, int count)
	{
        if (m_MapSetList == null)
        {
            m_MapSetList = new List<MapSetList>();
        }

        // Each call appends one entry holding an empty MapSet list, which AddMapSet then fills
        // using that entry's position as the index.
        MapSetList NewMapSetList = new MapSetList();
        NewMapSetList.MapSet = new List<GameObject>();

        m_MapSetList.Add(NewMapSetList);
	}

	public void AddMapSet(int index, GameObject MapSet)
    {
        // index must refer to an entry already created by InitMapSet or set up in the inspector.
        m_MapSetList[index].MapSet.Add(MapSet);
	}

	/// <summary>
	/// Every object in every map set must carry a MapSet component, since GetComponent is called on
	/// each without a check.
	/// </summary>
	public void LoadWaveTable(ObjectManager ObjectManagerScript)
    {
        for (int index = 0; index < m_MapSetList.Count; ++index )
        {
            for ( int Index = 0; Index < m_MapSetList[index].MapSet.Count; ++Index )
            {
                m_MapSetList[index].MapSet[Index].GetComponent<MapSet>().LoadWaveTable(ObjectManagerScript);
            }
        }
    }



	/// <summary>
	/// Passing -1 picks a random set; Random.Range with int bounds excludes the maximum, so with 3
	/// sets it yields 0, 1 or 2.
	/// </summary>
	public void SelectMapSet( int SelectIndex = -1 )
	{
		// 이전에 선택된 맵셋 목록을 지운다.
		if (m_MapSetRunList == null)
		{
			m_MapSetRunList = new List<GameObject>();
		}

		// Clearing first keeps earlier selections from piling up; callers that kept the list from
		// GetMapSetRunList see it change, since the same list is reused.
		m_MapSetRunList.Clear();

        if (SelectIndex == -1)
        {
            SelectIndex = Random.Range(0, m_MapSetList.Count);
        }

        for (int Index = 0; Index < m_MapSetList[SelectIndex].MapSet.Count; ++Index)
		{
            m_MapSetRunList.Add(m_MapSetList[SelectIndex].MapSet[Index]);      
		}

        // 맵셋에서 랜덤으로 고름
        m_LevelValue = m_MapSetList[SelectIndex].m_LevelValue;
        m_MapSetValueList = m_MapSetList[SelectIndex].MapSetValueList;
        m_TimeType = m_MapSetList[SelectIndex].m_TimeType;
	}

    public int GetMapSetListSize()
    {
        return m_MapSetList.Count;
    }

	public List<GameObject> GetMapSetRunList()
	{
		return m_MapSetRunList;
	}

    public LevelValue GetLevelValue()
    {
        return m_LevelValue;
    }

    public ETimeType GetTimeType()
    {
        return m_TimeType;
    }

    /// <summary>
    /// Needs a prior selection. It appends to the caller's list without clearing it. Example: 4 run
    /// objects and 2 per-mapset entries give indices 0 and 1 from the entries and indices 2 and 3
    /// from m_LevelValue.
    /// </summary>
    public void GetMapsetValueList(ref List<MapsetValue> MapsetValueList)
    {
        for (int i = 0; i < m_MapSetRunList.Count; i++)
        {
            MapsetValue MapsetValueData = new MapsetValue();

            // 맵셋 리스트에 맵셋값이 없다면 기본 맵셋 수치 세팅
            if (m_MapSetValueList.Count <= i)
            {
                MapsetValueData.BombDamagePercent = m_LevelValue.BombDamagePercent;
                MapsetValueData.ZombieHPPercent = m_LevelValue.ZombieHPPercent;
            }
            else
            {
                MapsetValueData.BombDamagePercent = m_MapSetValueList[i].BombDamagePercent;
                MapsetValueData.ZombieHPPercent = m_MapSetValueList[i].ZombieHPPercent;
            }

            MapsetValueList.Add(MapsetValueData);
        }
    }
    /// <summary>
    /// Takes the first set, in list order, whose limit is at least CurrentDist, so order matters.
    /// Example: limits 500, 1000 and 2000 with CurrentDist 700 pick index 1, set the unique number
    /// to 100 and MapSetCount to 1, and return 1000. If no limit is reached, the run list stays
    /// empty, the ref values and current values are unchanged, and 0 is returned.
    /// </summary>
    public float GetMapSetRunListForPVP(float CurrentDist, ref int CurrentMapSetUniqueNumForAllClear, ref int MapSetCount)
    {
        // 이전에 선택된 맵셋 목록을 지운다.
        if (m_MapSetRunList == null)
        {
            m_MapSetRunList = new List<GameObject>();
        }

        m_MapSetRunList.Clear();

        for (int Index = 0; Index < m_MapSetList.Count; ++Index)
        {
            if (CurrentDist <= m_MapSetList[Index].m_PVP_RaceLimitDistance)
            {
                CurrentMapSetUniqueNumForAllClear = Index * 100;
                for (int Index2 = 0; Index2 < m_MapSetList[Index].MapSet.Count; ++Index2)
                {
                    m_MapSetRunList.Add(m_MapSetList[Index].MapSet[Index2]);
                }
                m_LevelValue = m_MapSetList[Index].m_LevelValue;
                m_MapSetValueList = m_MapSetList[Index].MapSetValueList;
                m_TimeType = m_MapSetList[Index].m_TimeType;
                MapSetCount = Index;

                return m_MapSetList[Index].m_PVP_RaceLimitDistance;
            }
        }

        return 0;
    }
}
