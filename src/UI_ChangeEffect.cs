using UnityEngine;

/// <summary>
/// ChangeEffect only raises m_Enable; time is not read.
/// </summary>
public class UI_ChangeEffect : MonoBehaviour {

    bool m_Enable = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
    }

    public void ChangeEffect(float time)
    {
        m_Enable = true;
    }
}
