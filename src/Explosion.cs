using UnityEngine;

public class Explosion : MonoBehaviour {

	protected float m_timeElapsed = 0;

	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        m_timeElapsed += Time.deltaTime;
        // Destroys the object once more than half a second of frame time has built up since it was
        // spawned.
        if (m_timeElapsed > 0.5f)
        {
            Destroy(gameObject);
        }	
	}
}
