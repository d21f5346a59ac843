/*
 * Blinks an object by moving it to 10000 on each axis and back to its original local position.
 * Awake hides it, SetEnable turns blinking on or off, Update alternates hidden and visible phases
 * while enabled, and OnDestroy puts the object back.
 */
using UnityEngine;

public class CP_VisibleFlicker : MonoBehaviour {
	
	private float 	m_ElapsedTime 		= 0f;
	public  bool  	m_Enable 			= false;
	public  bool  	m_Flag 				= false;
	
	public float m_VisibleTime 			= 0.1f;
	public float m_InvisibleTime 		= 0.01f;

	private Vector3 m_OriginPos 		= Vector3.zero;
	
	// Use this for initialization
	void Awake() {
		m_OriginPos 		= transform.localPosition;
		transform.localPosition = new Vector3(10000f, 10000f, 10000f);
	}
	
	void OnDestroy() {
		transform.localPosition 			= m_OriginPos;
	}
	
	// Update is called once per frame
	void Update () {

		if(m_Enable == true){
			m_ElapsedTime += Time.deltaTime;
			
			// The visible phase lasts m_VisibleTime and the hidden phase m_InvisibleTime. The
			// frame that switches from visible to hidden only resets the timer, so the object
			// stays visible for that frame.
			if(m_Flag == true){
				if(m_ElapsedTime >= m_VisibleTime){
					m_Flag 					= false;
					m_ElapsedTime 			= 0f;
				}
				else{
					transform.localPosition = m_OriginPos;
				}
			}
			else{
				transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				if(m_ElapsedTime >= m_InvisibleTime){
					m_Flag 					= true;
					m_ElapsedTime 			= 0f;
				}
				else{
					transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				}
			}
		}
		
	}
	
	public void SetEnable(bool v){
		// Repeated calls with the same value are ignored so they don't restart the cycle. Enabling
		// shows the object only until the next Update, which starts in the hidden phase.
		if(m_Enable == v){
			return;
		}
		
		m_Enable = v;
		m_ElapsedTime 				= 0f;
		m_Flag 						= false;
		
		if(v == true){
			transform.localPosition = m_OriginPos;
		}
		else{
			transform.localPosition = new Vector3(10000f, 10000f, 10000f);
		}
	}
}
