using UnityEngine;

public class RenderCharacter : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// No body; callers may invoke it without effect.
	/// </summary>
	public void Fire()
	{
	}
}
