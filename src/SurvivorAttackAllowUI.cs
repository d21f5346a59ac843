/*
 * Pins a pooled marker above a target's head on the 2D effect layer. The head bone's position is
 * projected through the main camera, lifted 5% of screen height in viewport space, and converted
 * back through the effect camera. Initialize must run first to cache both cameras and the effect
 * root. SetEnable then assigns the target and parks the object away from view. Without
 * AlwaysFollow, the marker stops once the head reaches the left, right or bottom margin while
 * moving outward from where it was first seen, and after three seconds it is removed from the
 * in-game list and released.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurvivorAttackAllowUI : PoolObject
{
	/** @brief 목적지. */
	private Transform 			m_TargetTrans = null;
	
	private Camera 				mainCamera = null;
	private Camera 				effectCamera = null;
	private GameObject			_2DEffect = null;
	
	/// <summary>
	/// Captured once per SetEnable, on the first tracked frame, as the reference for the
	/// outward-movement test.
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
				// Both conditions are needed: a head already near the edge at the start does not
				// trigger release unless it moves further out.
				if(viewport.x < 0.1f && m_PreViewPos.x > viewport.x)
				{
					m_IsFly = false;
					// m_IsFly turns false first, so this branch runs once per activation.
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
		// When there is no owning pool, the GameObject itself is destroyed.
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
		
		if(Enable)
		{
			// A false Enable leaves the old target assigned.
			m_TargetTrans = _Trans;
		}

		Vector3 ResetPos = Vector3.zero;
		// Parks the marker at x = 100000 until the next tracking frame positions it.
		ResetPos.x = 100000;
		gameObject.transform.position = ResetPos;
	}
}
