/*
 * Displays a short-lived muzzle flash: Wake gives it a random scale and z rotation, shows it and
 * restarts its timer, then Update keeps it on the gun front point and hides it once aliveTime
 * passes.
 */
using UnityEngine;

public class MuzzleFlashAnimate2 : MonoBehaviour
{
	private float currentTime;
	private Transform m_GunFrontPos;
	public float minScale = 0.1f;
	public float maxScale = 0.5f;
	public float aliveTime = 0.1f;

	void Start()
	{
		gameObject.SetActive (false);
	}

	void Update()
	{
		transform.position = m_GunFrontPos.transform.position;
		currentTime += Time.deltaTime;
		if(currentTime > aliveTime)
		{
			gameObject.SetActive(false);		
		}
	}

	public void Wake(Transform pos)
	{
		m_GunFrontPos = pos;
		transform.localScale = Vector3.one * Random.Range(minScale, maxScale);
		Vector3 temp = transform.localEulerAngles;
		temp.z = Random.Range (0f, 90f);
		transform.localEulerAngles = temp;
		gameObject.SetActive(true);
		// Restarting the timer lets a flash that is already showing run for a full aliveTime
		// again.
		currentTime = 0;
	}
}
