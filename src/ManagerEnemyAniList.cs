using UnityEngine;

public class ManagerEnemyAniList : MonoBehaviour {

	public string[] EnemyAnimationList = { "Prototype_V1_Wave01", "Prototype_V1_Wave02" };

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// The index is 1-based: 1 gives the first entry, and 0 or out-of-range values give an empty
	/// string.
	/// </summary>
	public string GetAniName(int index)
	{
		if(index > 0 && index <= EnemyAnimationList.Length)
			return EnemyAnimationList[index - 1];

		return string.Empty;
	}
}
