/*
 * Shows a pooled HP bar that follows a world target for a limited time. The three-argument
 * SetEnable parks the bar and stores the target and a lifetime of m_Time seconds. One frame later
 * it turns on tracking and picks the bar sprite for the zombie attribute. Update then keeps the
 * bar above the target and, once the lifetime is used up, hides it and hands it back to the object
 * manager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class HpUI : PoolObject 
{
	public float				m_Time = 1.0f;
	float						m_EnableTime = 0.0f;
	Vector3						m_target;

	Camera						mainCamera;
	Camera						UICamera;
	
	public bool					m_Enable = false;
	
	public GameObject			m_UnbeatableObject;

	Transform		_Transform;
	
	// Use this for initialization
	public override void Initialize () 
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		Vector3 m_Scale = transform.localScale;
		m_Scale.x = 1;
		m_Scale.y = 1;
		m_Scale.z = 1;
		transform.localScale = m_Scale;

		transform.Find("ProgressBar/Foreground").GetComponent<UISprite>().fillAmount = 1.0f;
		mainCamera = ObjectManagerScript.CameraMain;
		UICamera = ObjectManagerScript.CameraInGame;

		_Transform = transform;
	}
	
	Vector3 pos;
	void Update () 
	{
		if(m_Enable == true)
		{
			Vector3 NewTarget = m_target;
			NewTarget.y += 0.2f;
			
			// The target, lifted 0.2 units, is mapped through main-camera viewport coordinates
			// into the in-game UI camera's world space, with z forced to 0.
			pos = UICamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(NewTarget));
			pos.z = 0.0f;

			_Transform.position = pos;

			// The lifetime is checked before this frame's time is taken off. With m_Time 1, the
			// bar lasts until the first frame after about one second has passed.
			if(m_EnableTime < 0.0f)
			{
				SetEnable(false);
				
				ObjectManagerScript.RemoveInGamePoolObject(this.gameObject);
				Destroy();
			}

			m_EnableTime -= Time.deltaTime;
		}
	}

	public void Init()
	{

	}
	
	public void SetUnbeatable(bool IsUnbeatable)
	{
		// Only the overlay sprite's draw depth changes; the overlay stays active either way.
		if(IsUnbeatable == true)
		{
			m_UnbeatableObject.GetComponent<UIFilledSprite>().depth = 2;
		}
		else
		{
			m_UnbeatableObject.GetComponent<UIFilledSprite>().depth = -2;
		}
	}
	
	public void SetEnable(bool Enable, Vector3 target, float HP, Zombie.ZombieAttribute Attribute = Zombie.ZombieAttribute.NONE)
	{
		// x is pushed to 10000 so the bar stays off screen until Update moves it to the target.
		// Update only does this once m_Enable is set, a frame later.
		Vector3 LPos = gameObject.transform.position;
		LPos.x = 10000.0f;
		gameObject.transform.position = LPos;
		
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
		gameObject.SetActive(Enable);

		if(Enable == true)	
		{
			m_EnableTime = m_Time;
			m_target = target;
		}
		
		StartCoroutine(SetEnable_Cont(Enable, target, HP, Attribute));
	}

	IEnumerator SetEnable_Cont(bool Enable, Vector3 target, float HP, Zombie.ZombieAttribute Attribute)
	{
		yield return null;
		
		m_Enable = Enable;

		if(Enable == true)	
		{
			m_EnableTime = m_Time;
			m_target = target;

			// NONE and POWER use Foreground, SPIRIT uses Foreground04 and MACHINE uses
			// Foreground03. HP is the fill fraction, so 0.25 fills a quarter of the bar. Any other
			// attribute leaves the bars as they were.
			if(Attribute == Zombie.ZombieAttribute.POWER || Attribute == Zombie.ZombieAttribute.NONE)
			{
				transform.Find("ProgressBar/Foreground").gameObject.SetActive(true);
				transform.Find("ProgressBar/Foreground03").gameObject.SetActive(false);
				transform.Find("ProgressBar/Foreground04").gameObject.SetActive(false);
				transform.Find("ProgressBar/Foreground").GetComponent<UISprite>().fillAmount = HP;
			}
			else if(Attribute == Zombie.ZombieAttribute.SPIRIT)
			{
				transform.Find("ProgressBar/Foreground").gameObject.SetActive(false);
				transform.Find("ProgressBar/Foreground03").gameObject.SetActive(false);
				transform.Find("ProgressBar/Foreground04").gameObject.SetActive(true);
				transform.Find("ProgressBar/Foreground04").GetComponent<UISprite>().fillAmount = HP;
			}
			else if(Attribute == Zombie.ZombieAttribute.MACHINE)
			{
				transform.Find("ProgressBar/Foreground").gameObject.SetActive(false);
				transform.Find("ProgressBar/Foreground03").gameObject.SetActive(true);
				transform.Find("ProgressBar/Foreground04").gameObject.SetActive(false);
				transform.Find("ProgressBar/Foreground03").GetComponent<UISprite>().fillAmount = HP;
			}
		}
	}

	public void SetEnable(bool Enable)
	{
		// Unlike the three-argument form, this only shifts z and sets the tracking flag; it
		// neither changes whether the object is active nor resets the lifetime.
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

		m_Enable = Enable;
	}
}
