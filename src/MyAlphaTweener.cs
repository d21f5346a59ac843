/*
 * Fades the alpha of the UIWidget on this object in and out. BeginEnable sets the start alpha and,
 * after a delay coroutine, lets Update ramp it toward the end alpha. BeginDisable ramps at once
 * and deactivates the object when the target is reached. Both fades share m_AlphaAdd, the signed
 * total change, and starting either one clears the other's flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyAlphaTweener : MonoBehaviour {
	
	public float m_EnableDelay = 0f;
	public float m_EnableDuration = 0f;
	
	public float m_EnableBeginAlpha = 0f;
	public float m_EnableEndAlpha = 0f;
	
	public float m_DisableDuration = 0f;
	
	public float m_DisableBeginAlpha = 0f;
	public float m_DisableEndAlpha = 0f;

	bool m_EnableBegin = false;
	bool m_DisableBegin = false;
	float m_AlphaAdd = 0f;
	float m_Delay = 0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		MyUpdate();
	}
	
	void MyUpdate(){
		if( m_EnableBegin )
		{
			// Adding m_AlphaAdd/duration per second covers the whole change in m_EnableDuration
			// seconds; e.g. 0 to 1 over 0.5 s adds 2 per second, about 0.033 per frame at 60 fps.
			gameObject.GetComponent<UIWidget>().alpha+=(m_AlphaAdd/m_EnableDuration)*Time.deltaTime;
			if( m_AlphaAdd > 0.0f ){
				if( gameObject.GetComponent<UIWidget>().alpha >= m_EnableEndAlpha ){
					m_EnableBegin = false;
				}
			}
			else if( m_AlphaAdd < 0.0f ){
				if( gameObject.GetComponent<UIWidget>().alpha <= m_EnableEndAlpha ){
					m_EnableBegin = false;
				}
			}
		}
		if( m_DisableBegin )
		{
			float tmpAddValue = (m_AlphaAdd/m_DisableDuration)*Time.deltaTime;
			
			gameObject.GetComponent<UIWidget>().alpha+=(m_AlphaAdd/m_DisableDuration)*Time.deltaTime;
			float tmpCheckValue = gameObject.GetComponent<UIWidget>().alpha;
			
			// The sign of m_AlphaAdd decides whether the end is reached from below or from above;
			// deactivating the object also stops its Update calls.
			if( m_AlphaAdd > 0.0f ){
				if( gameObject.GetComponent<UIWidget>().alpha >= m_DisableEndAlpha ){
					m_DisableBegin = false;
					gameObject.SetActive( false );
				}
			}
			else if( m_AlphaAdd < 0.0f ){
				if( gameObject.GetComponent<UIWidget>().alpha <= m_DisableEndAlpha ){
					m_DisableBegin = false;
					gameObject.SetActive( false );
				}
			}
		}
	}
	
	IEnumerator Begin(){
		yield return new WaitForSeconds(m_Delay);
		m_EnableBegin = true;
	}
	
	public void BeginEnable( bool force ){
		if( enabled == false )
			return;
		
		if( m_EnableBegin == false || force == true ){
			gameObject.GetComponent<UIWidget>().alpha = m_EnableBeginAlpha;
			m_AlphaAdd = m_EnableEndAlpha - m_EnableBeginAlpha;
			m_DisableBegin = false;
			m_EnableBegin = false;
			m_Delay = m_EnableDelay;
			// m_EnableBegin stays false until Begin has waited m_Delay seconds, so the alpha holds
			// at the start value during the delay.
			StartCoroutine( Begin() );
		}
	}
	
	public void BeginDisable(){
		if( m_DisableBegin == false ){
			gameObject.GetComponent<UIWidget>().alpha = m_DisableBeginAlpha;
			m_AlphaAdd = m_DisableEndAlpha - m_DisableBeginAlpha;
			m_DisableBegin = true;
			m_EnableBegin = false;
			// Stops a pending Begin coroutine so that it cannot turn the fade-in back on during
			// the fade-out.
			StopAllCoroutines();
		}
	}
}
