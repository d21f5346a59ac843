using UnityEngine;

/// <summary>
/// Has no behaviour of its own yet.
/// </summary>
public class TutorialHand : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
}
