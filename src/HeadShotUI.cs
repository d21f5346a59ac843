/*
 * Shows a short head-shot popup over a point in the world. Start parks the object to the side,
 * caches the cameras and enlarges it. SetEnable stores the target and moves the object into or out
 * of view on z. StartAnimation then runs a coroutine that places the popup, squashes and fades it,
 * and hides it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeadShotUI : BaseBehaviour 
{
	float					m_EnableTime = 0.0f;
	Vector3					m_target;

	Camera					mainCamera;
	Camera					effectCamera;
	GameObject				_2DEffect;
	
	bool					m_Enable = false;
	
	// Use this for initialization
	public override void Initialize () 
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		m_Enable = false;
		
		Vector3 LPos = gameObject.transform.position;
		LPos.x = 10000.0f;
		gameObject.transform.position = LPos;

		mainCamera = ObjectManagerScript.CameraMain;
		effectCamera = ObjectManagerScript.CameraEffect;
		_2DEffect = ObjectManagerScript._2DEffect;

		Vector3 LScale = gameObject.transform.localScale;
		gameObject.transform.localScale = LScale * 2.2f;
	}

	public void SetEnable(bool Enable, Vector3 target)
	{
		m_Enable = true;
		if(Enable == true)
		{
			Vector3 pos = transform.localPosition;
			pos.z = 0.0f;
			transform.localPosition = pos;
		}
		else
		{
			Vector3 pos = transform.localPosition;
			pos.z = 10000.0f;
			transform.localPosition = pos;
		}

		if(Enable == true)	
		{
			m_EnableTime = 0.4f;
			m_target = target;

			gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
		}
	}

	public void StartAnimation()
	{
		// Stopping by name only affects coroutines started by name, which is why StartCoroutine
		// below also uses the string form. Calling again restarts the popup from scratch.
		StopCoroutine("StartAnimation_Cont");

		Vector3 LScale = Vector3.zero; LScale.x = 0.007f; LScale.y = 0.007f; LScale.z = 0.007f;
		gameObject.transform.localScale = LScale;

		gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
		
		StartCoroutine("StartAnimation_Cont");
	}

	IEnumerator StartAnimation_Cont()
	{
		float Time_1 = 0.1f;
		float ElpasedTime = 0.0f;

		float AlphaValue = 1.0f;

		Vector3 LScale = Vector3.zero; LScale.x = 0.007f; LScale.y = 0.007f; LScale.z = 0.007f;
		gameObject.transform.localScale = LScale;

		Vector3 NewPos = m_target;
		NewPos.y -= 0.2f;
		
		// The target, 0.2 units lower, is turned into main-camera viewport coordinates and back
		// out through the effect camera, so the popup lands over it on screen. Its z is one unit
		// past the 2D effect root.
		Vector3			pos = effectCamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(NewPos));
		pos.z = _2DEffect.transform.position.z + 1.0f;
		transform.position = pos;
		
		yield return new WaitForSeconds(0.3f);

		while(true)
		{
			// After a 0.3 s hold, alpha falls at 10 per second over 0.1 s, while x scale grows
			// from 0.007 to about 0.0112 and y scale shrinks to about 0.0028.
			AlphaValue -= (1.0f / Time_1) * Time.deltaTime;
			LScale.x += (0.004167f / Time_1) * Time.deltaTime;
			LScale.y -= (0.004167f / Time_1) * Time.deltaTime;

			gameObject.transform.localScale = LScale;
			
			gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);
			
			ElpasedTime += Time.deltaTime;
			if(ElpasedTime >= Time_1)		break;
			
			yield return null;
		}
		
		Vector3 Pos = transform.localPosition; Pos.z = 10000.0f;
		transform.localPosition = Pos;
		
		m_Enable = false;
	}
}
