using UnityEngine;

/// <summary>
/// Popup shown without a connection; closing it quits the app.
/// </summary>
public class Pop_DisConnectInternet : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void On_Close()
	{
		// Has no effect in the editor and on some platforms.
		Application.Quit();
	}
}
