/*
 * Configures one set of maps and the waves played on it. The map lists are built by MakeMapInfo,
 * then InitMap once per list, then AddMap with a list position. SelectMapRandom, GetMapCount and
 * GetMap read those lists back. LoadWaveTable resolves the wave data in m_WaveInfoList by turning
 * attack property strings into numbers from the enemy manager, and the wave getters derive timing
 * from the wave numbers.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapSet : MonoBehaviour {

	public int m_CameraType;
	public Map.MAPType m_MapType;

    public Map.ECurveType m_CurveType = Map.ECurveType.Default;
    public Map.ESlopeType m_SlopeType = Map.ESlopeType.Default;

	public GameObject m_DefenceMapModel;

	public int[] m_DefenceWallHP;

	public int[] m_LoadingPagePrefabNumber;

	public float m_Speed = 14.0f;

	public ETimeType TimeType;

	[System.Serializable]
		public class MapList {
		public List<int> Map;
	}

	/// <summary>
	/// Scratch list that SelectMapRandom reuses to hold the candidate list positions.
	/// </summary>
	List<int> m_MapsetSelectIndex = new List<int>();

	public List<MapList> m_MapList;



	[System.Serializable]
	public class WaveDetailInfo_Defence
	{
		public string WaveNum;
		public string SpawnNum;
		public string ZombieType;
		public string ZombieSize;


		public float ZombieTimeStart;
		public float ZombieTimeEnd;
		public float ZombieSpeed;
		public float ZombieCreateTime;
		public float ZombieRegenTime;

		public int ZombieCreateAnimaition;

		public List< StageManager_Defence.DefenceActionSet> DefenceActionList;
    };

	[System.Serializable]
	public class WaveDetailInfo
	{
		public int IsDrop;
		public int IsStalkerSpawn;
		public float StalkerSpawnDist;
		
		public float[] TripleDivideSpawnZoneIndex;
		public bool objectZone;
		
		public int spawnZoneNum;
		public int spawnZoneDistance;
		public int spawnZoneRange;
		public int spawnZoneHeight;

		public int[] zombieType;
		public int zombieNum;

		public string strMAttackProperty1;
		public string strMAttackTrigger;
		public string strMAttackProperty2;
		public string strRAttackProperty;
		public string strRAttackTrigger;
		public int MAttackProperty1;
		public int MAttackProperty2;
		public int RAttackProperty;

		public int WayPointProperty;

		public int Cross;
		public bool IsSpawnTime;
		public float SpawnStartTime;
		public float SpawnEndTime;
		public int Fomation;
		public bool FomationComplete;
		public int MAttackFomation1;
		public int MAttackFomation2;
		public int RAttackFomation;


		public int MAttackFomationCross1;
		public int MAttackFomationCross2;
		public int RAttackFomationCross;

		public bool IsItemLifeTime;
		public float ItemCreatePercent;
		public int ItemSize;
		public int ItemNum1;
		public int ItemNum2;
		public int ItemNum3;
		public int WaveType;
		public float ItemHeight;


		/// <summary>
		/// Clears only the formation progress fields and leaves the wave's configuration untouched.
		/// </summary>
		public void Reset()
		{
			FomationComplete = false;
			MAttackFomation1 = 0;
			MAttackFomation2 = 0;
			RAttackFomation = 0;

			MAttackFomationCross1 = 0;
			MAttackFomationCross2 = 0;
			RAttackFomationCross = 0;
		}
	};

	[System.Serializable]
	public class WaveInfo
	{
		public int styleNum;
		public WaveDetailInfo[] waveDetailList;
		public WaveDetailInfo_Defence waveDetailInfo_Defence;
	}

	[System.Serializable]
	public class WaveArrayInfo
	{
		public int num;
		public List<WaveInfo> WaveInfo;

		/// <summary>
		/// Returns false as soon as any wave has a negative styleNum; an empty list gives true.
		/// </summary>
		public bool IsStyleRandom()
		{
			for(int i = 0; i < WaveInfo.Count; i++)
			{
				if(WaveInfo[i].styleNum < 0)
				{
					return false;
				}
			}

			return true;
		}
	}

	[System.Serializable]
	public class DefenceModeMissionInfo
	{
		public StageManager_Defence.DefenceModeKind ModeType;
		public StageManager_Defence.DefenceWaveKind WaveType;

		public DefenceModeMissionDetailInfo DetailInfo;
	}

	[System.Serializable]
	public class DefenceModeMissionDetailInfo
	{
		public int TotalCount;
		public int ClearCount;
		public int FailCount;
	}

	public string m_WaveTable;
	WaveLoader m_WaveLoader;
	bool m_WaveTableReload = false;
	public DefenceModeMissionInfo m_DefenceModeMissionInfo;

	public WaveArrayInfo[] m_WaveInfoList;
	public float m_CommonTime;
	public float m_CommonIdleTime;
	public int m_OrderRandomNum;


	public bool m_IsDefenceFixedSideMove = true;
	public bool m_IsDefenceMapset = false;
	public string m_DefenceMapInfo = null;
	public LevelInfo.LevelValue m_DefenceLevelValue = null;
	public float m_DefenceSideMoveDistance = 0.0f;
	public ConfigCamera.CameraSetting DefenceCamera = null;
	public Vector3 m_DefenceCharacterPos = Vector3.zero;
    public Vector2 m_DefenceTileCountXY = Vector2.zero;
	public Vector2 m_DefenceTileSizeXY = Vector2.zero;
	public Vector2 m_DefenceViewAngle = Vector2.zero;
	public Vector2 m_DefenceViewSpeed = Vector2.zero;

	// Use this for initialization
	void Start () 
	{
		// A defence map set always reports the defence map type, whatever was serialized.
		if(m_IsDefenceMapset)
		{
			m_MapType = Map.MAPType.MapType_Defence;
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void MakeMapInfo(int count)
	{
		// Discards any existing lists; call this before InitMap.
		m_MapList = new List<MapList>();
	}

	public void InitMap(int index, int count)
	{
		// Appends a new empty list, so its position equals the number of earlier InitMap calls;
		// AddMap addresses it by that position.
		MapList temp = new MapList();
		temp.Map = new List<int>();
		m_MapList.Add(temp);
	}

	public void AddMap(int index, int MapNumber)
	{
		m_MapList[index].Map.Add(MapNumber);
	}

	public bool LoadWaveTable(ObjectManager ObjectManagerScript)
	{
		// In the Windows editor the strings are not resolved here; only the reload flag is raised,
		// and it is read through WaveTableReload.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			m_WaveTableReload = true;
		}
		else
		{
			for(int i = 0; i < m_WaveInfoList.Length; i++)
			{
				for(int j = 0; j < m_WaveInfoList[i].WaveInfo.Count; j++)
				{
					int AttackProperty;
					int size;
					
					size = m_WaveInfoList[i].WaveInfo[j].waveDetailList.Length;
					
					for(int k = 0; k < size; k++)
					{
						// Each detail's three attack property strings are registered with the
						// enemy manager, and the numbers it returns are stored beside them.
						AttackProperty = ObjectManagerScript.ManagerEnemyScript.AddMAttackProperyList(m_WaveInfoList[i].WaveInfo[j].waveDetailList[k].strMAttackProperty1);
						
						int AttackProperty2 = ObjectManagerScript.ManagerEnemyScript.AddMAttackProperyList(m_WaveInfoList[i].WaveInfo[j].waveDetailList[k].strMAttackProperty2);
						int RAttackProperty = ObjectManagerScript.ManagerEnemyScript.AddRAttackProperyList(m_WaveInfoList[i].WaveInfo[j].waveDetailList[k].strRAttackProperty);
						
						
						m_WaveInfoList[i].WaveInfo[j].waveDetailList[k].MAttackProperty1 = AttackProperty;
						m_WaveInfoList[i].WaveInfo[j].waveDetailList[k].MAttackProperty2 = AttackProperty2;
						m_WaveInfoList[i].WaveInfo[j].waveDetailList[k].RAttackProperty = RAttackProperty;
					}
				}
			}
			
		}

		// Both branches end here, so the result is true whenever no exception is thrown.
		return true;
	}

	public void Clear()
	{
		int index = 0;

		// The index stays 0 because DestroyImmediate removes the child at once, so childCount
		// drops and the loop ends when no children remain.
		while(index < transform.childCount)
		{
			Transform child = transform.GetChild(index);

			DestroyImmediate(child.gameObject, true);
		}
	}




	public float GetCommonTime()
	{
		return m_CommonTime;
	}

	public float GetCommonIdleTime()
	{
		return m_CommonIdleTime;
	}

	public int GetOrderRandomNum()
	{
		return m_OrderRandomNum;
	}


	public float GetTotalWaveTime()
	{
		// Wave numbers are counted from 0, so count is one more than the highest. With a highest
		// of 2, count is 3, there are 2 idle gaps, and the total is 3 × m_CommonTime + 2 ×
		// m_CommonIdleTime.
		int count = GetMaxWaveNum() + 1;

		int IdleCount = count - 1;

		if(IdleCount < 0) IdleCount = 0;

		return count * m_CommonTime + IdleCount * m_CommonIdleTime;
	}

	public WaveArrayInfo GetWaveInfo(int WaveNum)
	{
		// Returns the first entry whose num equals WaveNum, or null if none does.
		for(int i = 0; i < m_WaveInfoList.Length; i++)
		{
			if(m_WaveInfoList[i].num == WaveNum)
			{
				return m_WaveInfoList[i];
			}
		}

		return null;
	}


	public int GetWaveSize()
	{
		return m_WaveInfoList.Length;
	}

	public int GetMaxWaveNum()
	{
		// Starts at 0, so an empty array, or one holding only negative numbers, gives 0.
		int Max = 0;

		for(int i = 0; i < m_WaveInfoList.Length; i++)
		{
			if(m_WaveInfoList[i].num > Max)
			{
				Max = m_WaveInfoList[i].num;
			}
		}

		return Max;
	}


	public bool WaveTableReload
	{
		get
		{
			return m_WaveTableReload;
		}
		set
		{
			m_WaveTableReload = value;
		}
	}

	public int SelectMapRandom(int NonSelectIndex1, int NonSelectIndex2)
	{
		m_MapsetSelectIndex.Clear();

		for(int i = 0; i < m_MapList.Count; i++)
		{
			m_MapsetSelectIndex.Add(i);
		}
		
		// List.Remove removes a matching value if present and otherwise does nothing, so an
		// out-of-range index, or one equal to the other excluded index, is harmless.
		m_MapsetSelectIndex.Remove(NonSelectIndex1);
		m_MapsetSelectIndex.Remove(NonSelectIndex2);
		
		// The upper bound is exclusive. With 4 lists and exclusions 1 and 3, the candidates are
		// {0, 2}, RandomIndex is 0 or 1, and it maps to list 0 or 2.
		int RandomIndex = UnityEngine.Random.Range(0, m_MapsetSelectIndex.Count);

		// With no candidates, Random.Range(0, 0) yields 0, and that 0 is returned unchanged.
		if(m_MapsetSelectIndex.Count > 0)
		{
			RandomIndex = m_MapsetSelectIndex[RandomIndex];
		}

		return RandomIndex;
	}

	public int GetMapCount(int SelectIndex)
	{
		// An index past the end falls back to list 0, the same as in GetMap.
		if(SelectIndex >= m_MapList.Count)
		{
			return m_MapList[0].Map.Count;
		}

		return m_MapList[SelectIndex].Map.Count;
	}

	public int GetMap(int SelectIndex, int index)
	{
		if(SelectIndex >= m_MapList.Count)
		{
			return m_MapList[0].Map[index];
		}

		return m_MapList[SelectIndex].Map[index];
	}

	public void SetTimeType(int SelectIndex, ETimeType TimeType)
	{
		for(int i = 0 ; i < m_MapList[SelectIndex].Map.Count; i++)
		{
		}
	}

	public float GetMapDistance()
	{
		float Count = 0.0f;

		for(int i = 0; i < m_MapList.Count; i++)
		{
			// Each map entry adds 42.0 across all lists, so lists of 3 and 2 maps give 5 × 42 =
			// 210.
			Count += m_MapList[i].Map.Count * 42.0f;
		}


        return Count;
	}

	public DefenceModeMissionInfo GetDefenceModeMissionInfo()
	{
		return m_DefenceModeMissionInfo;
	}
	
}
