using UnityEngine;

public class Smoke3 : MonoBehaviour {
	
	public float aliveTime = 0.1f;
	float currentTime = 0;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		// Only counts time; nothing else happens when aliveTime passes.
		if(currentTime > aliveTime)
			return;
	}
	public void Wake()
	{
	}
}
