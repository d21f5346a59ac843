using UnityEngine;

/// <summary>
/// Sets the attached label's text to str, replacing what was there.
/// </summary>
public class UI_Print : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LateUpdate() {	
	}
	public void Print( string str ) {
		GetComponent<UILabel>().text = str;
	}
}
