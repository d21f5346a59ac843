using UnityEngine;

public class UI_Loading : MonoBehaviour {

	private float m_LoadingTime; 

	float x_scale = 1.0f;
	float y_scale = 1.0f ;

	// Use this for initialization
	void Start () {
		m_LoadingTime += Time.deltaTime;
		if(m_LoadingTime>0.2f)
		{
			m_LoadingTime = 0; 
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LateUpdate()
	{

	}
	public  void   Play()
	{
		// Start runs only on first activation; later Play calls do not rerun it.
		gameObject.SetActive(true);
	}
	public void Stop()
	{
		gameObject.SetActive(false);
	}
}
