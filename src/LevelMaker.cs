/*
 * Inspector-only holder of a level number and nested arrays of map set objects, with no behaviour
 * of its own.
 */
using UnityEngine;


public class LevelMaker : MonoBehaviour {
    [System.Serializable]
    public class MapSetList
    {
        public GameObject[] MapSet;
    }

	public int m_LevelNum;

    public MapSetList[] m_MapSetList;

	void Start () {
	
	}

	void Update () {
	
	}
}
