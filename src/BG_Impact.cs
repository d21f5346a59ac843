/*
 * Counts a one-second lifetime down each frame and calls the inherited Destroy once it drops below
 * zero. Wake resets the timer, so a reused instance gets a full second again.
 */
using UnityEngine;

public class BG_Impact : PoolObject
{
	private float m_DestroyTime = 1.0f;

	//-------------------------------
	//	Start()
	//-------------------------------
	private void Start()
	{
		Wake();
	}
	//-------------------------------
	//	Update()
	//-------------------------------
	private void Update()
	{
		m_DestroyTime							-= Time.deltaTime;
		if(m_DestroyTime < 0.0f)
		{
			Destroy();
		}
	}
	//-------------------------------
	//	Wake()
	//-------------------------------
	public void Wake()
	{
		m_DestroyTime						= 1.0f;
	}	
}
