using UnityEngine;

/// <summary>
/// Holds no state and does no per-frame work.
/// </summary>
public class PetManager : BaseBehaviour 
{

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
