using UnityEngine;

/// <summary>
/// Holds stage prefab groups that are set in the inspector only.
/// </summary>
public class MapSetMaker : MonoBehaviour {

	[System.Serializable]
	public class StageList {
		public GameObject[] Stage;
	}

	public StageList[] m_StageList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
