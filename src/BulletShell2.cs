/*
 * Drives one ejected shell effect. Awake stops and clears its particle system. SetInit places the
 * shell, sets its lifetime and restarts the particles. Update calls the inherited Destroy when
 * that lifetime runs out or the object falls below y = 0.
 */
using UnityEngine;

public class BulletShell2 : PoolObject {	
	public GameObject TargetCamera;
	private float m_DestoryTime			= 1.0f;
					
	//-----------------------------------
	//| <Summary>
	//| Awake腳本初始化
	//| <Summary>
	//|-----
	private void Awake()
	{
		
		//-------------------------------
		//	Initial Particle System
		//-------------------------------
		GetComponent<ParticleSystem>().Stop();
		// Clear(true) also clears child particle systems, so no leftover particles show before the
		// first SetInit.
		GetComponent<ParticleSystem>().Clear(true);
		
	}
	//-----------------------------------
	//| <Summary>
	//| Start
	//| <Summary>
	//|-----
	private void Start()
	{
	}
	//-----------------------------------
	//| <Summary>
	//| Update
	//| <Summary>
	//|-----
	private void Update()
	{
		m_DestoryTime					-= Time.deltaTime;
		
		// Either condition ends the shell. For example, a DestoryTime of 1.0 at 60 frames per
		// second lasts about 60 frames unless the shell reaches y < 0 first.
		if((transform.position.y							< 0.0f) ||
		   (m_DestoryTime											< 0.0f))
		{
			Destroy();
		}
	}
	//-----------------------------------
	//| <Summary>
	//| 設定彈殼出生位置
	//| <Summary>
	//|-----
	public void SetInit(float DestoryTime, float StartFrame, float RotateSpeed,
						Vector3 BulletShellPos)
	{
		m_DestoryTime									= DestoryTime;
		transform.position							= BulletShellPos;
		//-------------------------------
		//| <Summary>
		//| Play(發射粒子特效)
		//| <Summary>
		//|-------
		
		GetComponent<ParticleSystem>().time						= 0.0f;
		// Resetting time and clearing before Play(true) makes every reuse restart the emission
		// from its beginning, children included.
		GetComponent<ParticleSystem>().Clear(true);
		GetComponent<ParticleSystem>().Play(true);
	}
}
