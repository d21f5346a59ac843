/*
 * Floats a speech-style marker over a survivor's head and keeps it in place while the survivor
 * stays ahead of the player in z. SetEnable reparents the marker under the 2D effect root and
 * links it, so Initialize must have cached that root first. Each frame Update places the marker
 * through the same viewport round trip as the other markers, with a 10% lift. When the head
 * reaches a screen edge moving outward, UnlinkObject releases the marker one second later through
 * DestroyProcess. The three SetText methods choose which caption is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurvivorUI : PoolObject
{
	/** @brief 목적지. */
	private Transform 			m_TargetTrans = null;

	private Camera 				mainCamera = null;
	private Camera 				effectCamera = null;
	private GameObject			_2DEffect = null;

	private Vector3 			m_PreViewPos;

	private bool 				m_AlwaysFollow = false;

	public GameObject 			m_Text_Help;
	public GameObject 			m_Text_Scream;
	public GameObject 			m_Text_Thanks;

	/// <summary>
	/// Set when the target falls behind the player. From then on Update returns before moving the
	/// marker.
	/// </summary>
	private bool				m_OutCharacter = false;
	/// <summary>
	/// True between SetEnable and unlinking. UnlinkObject and DestroyProcess clear it, so release
	/// is only scheduled once.
	/// </summary>
	public bool					m_IsLinked = false;
	private bool 				m_IsFly = true;
	private bool 				m_IsFirst = true;

	public void Awake()
	{
		base.Awake();
	}

	//퓰 초기화
	public override void Initialize()
	{
		m_IsLinked = false;

		m_IsFly = true;
		m_IsFirst = true;
		m_OutCharacter = false;

		mainCamera = ObjectManagerScript.CameraMain;
		effectCamera = ObjectManagerScript.CameraEffect;
		_2DEffect = ObjectManagerScript._2DEffect;
	}

	// Use this for initialization
	private void Start () {
	}



	private void Update()
	{
		//목표가 없으면 잊음
		if(m_TargetTrans == null)
		{
			// With no target, the marker is lifted to y = 100000 and stays there until SetEnable
			// supplies a target.
			Vector3 PosValue = transform.position;
			PosValue.y = 100000;
			transform.position = PosValue;
			return;
		}

		//내 위치 뒤쪽에 있으면 벗어남 처리
		if(m_TargetTrans.position.z < ObjectManagerScript.Player.transform.position.z)
		{
			m_OutCharacter = true;
			return;
		}

		if(m_IsFly == true)
		{	
			//얼굴의 위치
			Vector3 localpos = m_TargetTrans.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform.position;

			if(m_AlwaysFollow == true)
			{
				// Always-follow markers sit 0.1 world units higher before projection.
				localpos.y += 0.1f;
			}

            //3D가상 공간 안에서의 가상의 공간의 위치를 잡아준다.
			Vector3 viewport = mainCamera.WorldToViewportPoint(localpos);
            
			//위치조정
			viewport.y += 0.1f;
            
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
				bool isDestroy = false;

				if(viewport.x < 0.1f && m_PreViewPos.x > viewport.x)
				{
					isDestroy = true;
				}
				else if(viewport.x > 0.9f && m_PreViewPos.x < viewport.x )
				{
					isDestroy = true;
				}
				else if(viewport.y < 0.1f && m_PreViewPos.y > viewport.y)
				{
					isDestroy  = true;
				}

				// Stopping tracking and unlinking happen together, so the frame that detects the
				// edge is the last one placed.
				if(isDestroy == true)
				{
					m_IsFly = false;
					UnlinkObject();
				}
			}
		}
	}


	private IEnumerator DelayDestroyProcess()
	{
		yield return new WaitForSeconds(1.0f);

		DestroyProcess();
	}

	public void DestroyProcess()
	{
		m_IsLinked = false;

		// Deactivates the object before returning it, so Update stops at once.
		gameObject.SetActive(false);

		ObjectManagerScript.RemoveInGamePoolObject(gameObject);
		Destroy();
	}

	public void SetEnable(bool Enable, Transform _Trans, bool AlwaysFollow = false)
	{
		// Needs _2DEffect from Initialize; before that call it is still null.
		transform.parent = _2DEffect.transform;

		m_IsLinked = true;

		m_IsFly = true;
		m_IsFirst = true;
		m_AlwaysFollow = AlwaysFollow;

		if(Enable)
		{
			m_TargetTrans = _Trans;
		}
		else
		{
			// Unlike the other markers, disabling clears the target and leaves the object active,
			// so Update parks it high until it is released.
			m_TargetTrans = null;
		}
	}

	/// <summary>
	/// Each SetText method turns on exactly one caption and hides the other two.
	/// </summary>
	public void SetText_Help()
	{
		m_Text_Help.SetActive(true);
		m_Text_Scream.SetActive(false);
		m_Text_Thanks.SetActive(false);
	}

	public void SetText_Scream()
	{
		m_Text_Help.SetActive(false);
		m_Text_Scream.SetActive(true);
		m_Text_Thanks.SetActive(false);
	}

	public void SetText_Thanks()
	{
		m_Text_Help.SetActive(false);
		m_Text_Scream.SetActive(false);
		m_Text_Thanks.SetActive(true);
	}

	public bool IsFly()
	{
		return m_IsFly;
	}

	public void UnlinkObject()
	{
		//혹시 연결 끊었는데 또 하려 할때 한번만하기 위해서 체크
		if(m_IsLinked == true)
		{
			// Coroutines cannot start on an inactive GameObject. An inactive marker is therefore
			// only unlinked here, with no delayed release.
			if(gameObject.activeSelf == true)
			{
				StartCoroutine("DelayDestroyProcess");
			}
			m_IsLinked = false;
		}
	}



}
