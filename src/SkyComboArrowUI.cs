/*
 * Keeps a pooled marker over a target's head bone. Each frame it projects the head through the
 * main camera into viewport space, raises it by 5% of screen height, and maps it back through the
 * effect camera to one unit past the 2D effect root in z. Initialize must run before tracking
 * because it caches the cameras and effect root. SetEnable then picks the target. Unless
 * AlwaysFollow is set, tracking stops once the head reaches a screen edge on the side it moved
 * toward, and the object is released three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkyComboArrowUI : PoolObject
{
	/** @brief 목적지. */
	private Transform 			m_TargetTrans = null;

	private Camera 				mainCamera = null;
	private Camera 				effectCamera = null;
	private GameObject			_2DEffect = null;

	/// <summary>
	/// Holds the viewport position from the first tracked frame only. The edge checks below compare
	/// against this start point, not against the previous frame.
	/// </summary>
	private Vector3 			m_PreViewPos;

	private bool 				m_AlwaysFollow = false;
	private bool 				m_IsFly = true;
	private bool 				m_IsFirst = true;


	//퓰 초기화
	public override void Initialize()
	{
		m_IsFly = true;
		m_IsFirst = true;

		mainCamera = ObjectManagerScript.CameraMain;
		effectCamera = ObjectManagerScript.CameraEffect;
		_2DEffect = ObjectManagerScript._2DEffect;
	}

	// Use this for initialization
	private void Start () {
	}
	


	private void Update()
	{
		
		// With no target the marker stays wherever it was last placed.
		if(m_TargetTrans == null)
		{
			return;
		}
		
		if(m_IsFly == true)
		{	
			//얼굴의 위치
			Vector3 localpos = m_TargetTrans.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform.position;
			
			//3D가상 공간 안에서의 가상의 공간의 위치를 잡아준다.
			Vector3 viewport = mainCamera.WorldToViewportPoint(localpos);
			
			//위치조정
			viewport.y += 0.05f;
			
			//3D공간에서의 위치
			Vector3 result = effectCamera.ViewportToWorldPoint(viewport);

			if(m_IsFirst == true)
			{
				m_PreViewPos = viewport;
				m_IsFirst = false;
			}
			
			//Z값은 이펙트 공간으로
			result.z = _2DEffect.transform.position.z + 1;
			transform.position = result;
			result.z = _2DEffect.transform.position.z + 1;
			transform.position = result;


			if(m_AlwaysFollow == false)
			{
				// Example: the head starts at x 0.5 and is now at 0.08, so tracking stops. A head
				// that started at 0.05 and is now at 0.08 is still followed.
				if(viewport.x < 0.1f && m_PreViewPos.x > viewport.x)
				{
					// Clearing m_IsFly stops later frames from starting the coroutine again.
					m_IsFly = false;
					StartCoroutine("DelayDestroyProcess");
				}
				else if(viewport.x > 0.9f && m_PreViewPos.x < viewport.x )
				{
					m_IsFly = false;
					StartCoroutine("DelayDestroyProcess");
				}
				else if(viewport.y < 0.1f && m_PreViewPos.y > viewport.y)
				{
					m_IsFly = false;
					StartCoroutine("DelayDestroyProcess");
				}
			}
		}
	}


	private IEnumerator DelayDestroyProcess()
	{
		yield return new WaitForSeconds(3.0f);
		
		ObjectManagerScript.RemoveInGamePoolObject(gameObject);
		gameObject.GetComponent<PoolObject>().DestroyForce();
		// An object that has no owning pool is destroyed outright.
		if(gameObject.GetComponent<PoolObject>().GetObjectPool() == null)
		{
			Destroy(gameObject);
		}
	}

	public void SetEnable(bool Enable, Transform _Trans, bool AlwaysFollow = false)
	{
		m_IsFly = true;
		m_IsFirst = true;
		m_AlwaysFollow = AlwaysFollow;

		gameObject.SetActive(Enable);

		// Disabling keeps the previous target in place.
		if(Enable)
		{
			m_TargetTrans = _Trans;
		}

		Vector3 ResetScale;
		ResetScale.x = 0.008f;
		ResetScale.y = 0.008f;
		ResetScale.z = 0.008f;
		transform.localScale = ResetScale;

	}
}
