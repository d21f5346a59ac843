/*
 * Makes the transform flicker by scale. Play jumps to the original scale times m_Scale. Update
 * then shrinks it at a fixed rate for m_ScaleTime, holds it at a near-zero size for
 * m_InvisibleTime, and restarts the cycle until Stop restores the original scale captured in
 * Awake.
 */
using UnityEngine;

public class ScalingFlicker : MonoBehaviour {

	public float m_Scale = 0.0f;
	public float m_ScaleTime = 0.0f;
	public float m_InvisibleTime = 0.0f;
	public float m_TimeAcc = 0.0f;

	//-----------  ScalingFlicker --------------
	bool m_ScaleApply = false;
	float m_ScaleCheckTime = 0.0f;
	float m_ScaleInvisibleTime = 0.0f;
	float m_ScaleVel = 0.0f;
	Vector3 m_OriginScale = Vector3.zero;

	// Use this for initialization
	void Awake () {
		m_OriginScale = transform.localScale;
	}
	
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
		if (m_ScaleApply == true ) {
			if ( m_ScaleTime > 0.0f )
			{
				m_ScaleCheckTime-=Time.deltaTime;
				if( m_ScaleCheckTime > 0.0f )
				{
					float vel = m_ScaleVel*Time.deltaTime;
					Vector3 tmpScale = transform.localScale;
					tmpScale.x-=vel;
					tmpScale.y-=vel;
					tmpScale.z-=vel;
					
					if( tmpScale.x < 0.0001f )
						tmpScale.x = 0.0001f;
					if( tmpScale.y < 0.0001f )
						tmpScale.y = 0.0001f;
					if( tmpScale.z < 0.0001f )
						tmpScale.z = 0.0001f;
					
					transform.localScale = tmpScale;
				}
				else
				{
					Vector3 tmpScale = transform.localScale;
					tmpScale.x = 0.0001f;
					tmpScale.y = 0.0001f;
					tmpScale.z = 0.0001f;
					transform.localScale = tmpScale;
					
					m_ScaleInvisibleTime-=Time.deltaTime;
					if( m_ScaleInvisibleTime > 0.0f )
						return;
					
					// Later cycles divide both phase lengths by m_TimeAcc and clamp them to at
					// least 0.03 s; with m_TimeAcc 2 and m_ScaleTime 1 the shrink phase lasts 0.5
					// s, while m_ScaleVel keeps the rate set in Play.
					m_ScaleCheckTime = (m_ScaleTime*(1.0f/m_TimeAcc));
					m_ScaleInvisibleTime = (m_InvisibleTime*(1.0f/m_TimeAcc));
					
					if( m_ScaleCheckTime < 0.03f)
						m_ScaleCheckTime = 0.03f;
					if( m_ScaleInvisibleTime < 0.03f )
						m_ScaleInvisibleTime = 0.03f;
					
					tmpScale = m_OriginScale*m_Scale;
					transform.localScale = tmpScale;
				}
			}
		}
		
	}
	
	public void Play(){
		m_ScaleApply = true;
		m_ScaleCheckTime = m_ScaleTime;
		m_ScaleInvisibleTime = m_InvisibleTime;
		
		transform.localScale = m_OriginScale;
		Vector3 tmpScale = transform.localScale;
		tmpScale.x*=m_Scale;
		tmpScale.y*=m_Scale;
		tmpScale.z*=m_Scale;
		transform.localScale = tmpScale;
		// Rate per second on every axis, taken from x alone; e.g. original x 1, m_Scale 0.5 and
		// m_ScaleTime 1 give 0.5, reaching the 0.0001 floor after about one second.
		m_ScaleVel = (m_OriginScale.x - tmpScale.x)/m_ScaleTime;
	}
	public void Stop(){
		transform.localScale = m_OriginScale;
		m_ScaleApply = false;
	}
}
