using UnityEngine;

public class Btn_Reload_Click : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Looks the player up by the object name "Player" on every click, so that object must
        // exist in the scene under that exact name.
        Player _Player = GameObject.Find("Player").GetComponent<Player>();
        _Player.ReLoad();
    }
}
