/*
 * Pooled blood effect that faces the camera each frame. On Wake it plays its child animations or
 * particle system, and it calls Destroy once animTime falls below 0.
 */
using UnityEngine;

public class blood_pannel : PoolObject {
	
	private float animTime;
	private float rotate;
	
	private Camera mainCamera;

	public Vector3 m_Scale;
	
	
	int m_EffectType;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		gameObject.transform.LookAt(mainCamera.transform.position);
	
		if(m_EffectType == 0)
		{
			// Non-particle effects get an extra 90 degrees about x after LookAt.
			Vector3 rot = gameObject.transform.localRotation.eulerAngles;
			rot.x += 90f;
			gameObject.transform.localRotation = Quaternion.Euler(rot);
		}
			
		
		if(animTime < 0)
			Destroy();
		
		animTime -= Time.deltaTime;
		
	}
	
	void LateUpdate()
	{
		// Scale is forced back to m_Scale every frame, overriding any animated scale.
		transform.localScale = m_Scale;
	}
	
	public void Wake()
	{
		mainCamera = ObjectManagerScript.CameraMain;
		
		Transform[] ObjList =gameObject.GetComponentsInChildren<Transform>();
		foreach( Transform Obj in ObjList)
		{
			if(Obj.animation)
			{
				foreach(AnimationState state in Obj.animation)
				{
					float ThisAnimTime = Obj.animation[state.name].length;
					if(animTime < ThisAnimTime)
					{
						animTime = ThisAnimTime;
					}
					
					Obj.animation.Play(state.name);
					
					break;
				}
			}
		}
		
		if(gameObject.particleSystem)
		{
			m_EffectType = 1;
			// A particle system's duration replaces the animation-based lifetime.
			animTime = gameObject.particleSystem.duration;
			gameObject.particleSystem.Play();
		}
		else
		{
			m_EffectType = 0;
		}
	}
}
