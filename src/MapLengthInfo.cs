/*
 * Holds stage data nested as chapter, then difficulty, then stage, and answers lookups into it.
 * LoadData takes the maximum level from the StageManager prefab, but only when running in an
 * editor; elsewhere the serialized m_MaxLevel is kept. GetGameLoadingObject picks a random loading
 * object for one stage and returns null at any out-of-range index or empty list.
 */
using UnityEngine;
using System;

public class MapLengthInfo : BaseBehaviour
{


	[Serializable]
	public class StageManagerMapInfo {
		public GameObject[] LoadingObject;
		public bool IsStage;


        /// <summary>
        /// The stage's zombie HP percent, as GetZBHPPercent returns it.
        /// </summary>
        public float ZBHpPercent;
	}

	[Serializable]
	public class StageInfo {
		public StageManagerMapInfo[] StageList;
	}

	[Serializable]
	public class ChaptorInfo {
		public StageInfo[] StageList;
	}

	/// <summary>
	/// Indexed as m_StageLevelList[chapter].StageList[difficulty].StageList[stage]; two of the
	/// nesting levels share the field name StageList.
	/// </summary>
	public ChaptorInfo[] m_StageLevelList;

	public int m_MaxLevel;




	protected void Awake()
	{

	}


	
	void Start () {
	
	}
	
	void Update () {
	
	}


	public void LoadData()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			GameObject prefeb;

			prefeb = (GameObject)Resources.Load("GD/Stage/StageManager_Normal", typeof(GameObject));

			m_MaxLevel = prefeb.GetComponent<StageManager>().m_LevelList.Length;
		}
	}

	public int GetMaxLevel()
	{
		return m_MaxLevel;
	}


	public bool IsStageExist(int MissionDetailIndex)
	{

		// Returns true for any index.
		return true;
	}

	public GameObject GetGameLoadingObject()
	{
		int ChaptorValue = 0;
		int DifficultyValue = 0;
		int StageValue = 0;
	

		if(ChaptorValue < 0 || ChaptorValue >= m_StageLevelList.Length)
		{
			return null;
		}

		if(DifficultyValue < 0 || DifficultyValue >= m_StageLevelList[ChaptorValue].StageList.Length)
		{
			return null;
		}

		if(StageValue < 0 || StageValue >= m_StageLevelList[ChaptorValue].StageList[DifficultyValue].StageList.Length)
		{
			return null;
		}


		if(m_StageLevelList[ChaptorValue].StageList[DifficultyValue].StageList[StageValue].LoadingObject == null || m_StageLevelList[ChaptorValue].StageList[DifficultyValue].StageList[StageValue].LoadingObject.Length == 0)
		{
			return null;
		}

		// Random.Range with int arguments excludes its upper bound, so with 3 loading objects the
		// pick is 0, 1 or 2.
		return m_StageLevelList[ChaptorValue].StageList[DifficultyValue].StageList[StageValue].LoadingObject[UnityEngine.Random.Range(0, m_StageLevelList[ChaptorValue].StageList[DifficultyValue].StageList[StageValue].LoadingObject.Length)];
	}



    public float GetZBHPPercent(int Chaptor, int Difficulty, int Stage)
    {
        // There are no bounds checks here: each index must be valid or the array access throws.
        return m_StageLevelList[Chaptor].StageList[Difficulty].StageList[Stage].ZBHpPercent;
    }



}
