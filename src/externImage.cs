using UnityEngine;
using System.Collections;

public class externImage : BaseBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	/// <summary>
	/// Yielding the request suspends the coroutine until the download completes.
	/// </summary>
	IEnumerator WaitWWW( WWW www )
	{
		yield return www;
	}
}
