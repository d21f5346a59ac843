/*
 * Spawns the visuals for one shot. Fire takes a shell from m_BulletShellPool, which is not created
 * here, and starts it at the ejection point. It reuses a single muzzle flash instance parented to
 * the muzzle. It also takes a trace from a pool created on the first shot and sends it from the
 * front position toward the target. OnDestroy clears both pools and destroys the flash instance,
 * so these effects end with this component.
 */
using UnityEngine;

public class BulletShellMaker : MonoBehaviour {

	public GameObject 				m_Fire;			//發射特效物件
	public float					m_FireDelayTime;
	public GameObject				m_Smoke;
	public float					m_SmokeDelayTime;
	public GameObject				m_BulletShell;	//彈殼物件
	public float					m_Power;		//噴射功率
	public float					m_SpreadX_Min;	//彈殼噴射x軸方向的最小值
	public float					m_SpreadX_Max;	//彈殼噴射x軸方向的最大值
	public float					m_SpreadZ_Min;	//彈殼噴射z軸方向的最小值
	public float					m_SpreadZ_Max;	//彈殼噴射z軸方向的最大值
	public float					m_SpreadY_Min;	//彈殼噴射y軸方向的最小值
	public float					m_SpreadY_Max;	//彈殼噴射y軸方向的最大值
	
	private float 					m_CreateTimer=0;//彈殼生成初始時間
	public float 					m_MakePerSec=0;	//每秒可以生成多少個彈殼
	
	public Vector3 					m_FlyDirection; //噴射方向
	
	private GameObject 				m_FireInstance;
	private GameObject 				m_SmokeInstance;	//煙霧物件
	public GameObject				m_BulletTrace;	//彈道物件
	
	public float					m_DestoryTime;	//持續時間
	private float					m_StartFrame;	//開始幀數
	public float					m_RotateSpeed;	//旋轉速度
	
	private ObjectPool				m_BulletTracePool;	// 彈道特效物件池
	public ObjectPool				m_BulletShellPool;	// 子彈殼特效物件池
	
	private void Start()
	{
		// For example, 10 per second gives 0.1 seconds. An m_MakePerSec of 0 gives infinity under
		// float division rather than an exception.
		m_CreateTimer		= 1.0f / m_MakePerSec;//每次生成子彈殼的時間 = (1.0秒 / 子彈每秒數量)
	}
	private void Update()
	{
	}
	//-------------------------------
	//	OnDestroy
	//-------------------------------
	private void OnDestroy()
	{
		//刪除FX
		if(m_BulletTracePool != null)
		{
			// The trace pool exists only after the first Fire, and the shell pool is set from
			// outside this class, hence both null checks.
			m_BulletTracePool.Clear();
		}
		if(m_BulletShellPool != null)
		{
			m_BulletShellPool.Clear();
		}
		
		Destroy(m_FireInstance);
	}
	public void Fire(Vector3 BulletShellPos, Transform FrontPos, 
					 Transform Muzzle, Transform barrel, Vector3 target)
	{
		GameObject BulletShell;
		// The allocated object must carry a BulletShell2 component, since SetInit is called on it
		// below.
		BulletShell									= m_BulletShellPool.Alloc();
		//產生隨機的子彈殼方向
		Vector3 ejectDirection;
		ejectDirection.x							= Random.Range(m_SpreadX_Min, m_SpreadX_Max);
		ejectDirection.y							= Random.Range(m_SpreadY_Min, m_SpreadY_Max);
		ejectDirection.z							= Random.Range(m_SpreadZ_Min, m_SpreadZ_Max);
		ejectDirection.Normalize();
	
		BulletShell.GetComponent<BulletShell2>().SetInit(m_DestoryTime, m_StartFrame, m_RotateSpeed, BulletShellPos);
		//--------------------------------------------
		//| <Summary>
		//| 產生發射特效
		//| <Summary>
		//|-----
		if(m_FireInstance == null)
		{
			// The flash is instantiated only once and kept. Later shots re-parent and re-wake the
			// same object instead of creating new ones.
			m_FireInstance							= (GameObject)Instantiate(m_Fire);
		}
		m_FireInstance.transform.parent				= Muzzle;
		m_FireInstance.GetComponent<MuzzleFlashAnimate2>().Wake(FrontPos);

		//--------------------------------------------
		//| <Summary>
		//| 生成彈道
		//| <Summary>
		//|-----
		Vector3 dir									= (target - Muzzle.transform.position);
		if(m_BulletTracePool == null)
		{
			m_BulletTracePool						= new ObjectPool();
			// The trace pool is built lazily on the first shot, with m_BulletTrace as its
			// template.
			m_BulletTracePool.Create(m_BulletTrace, 3, 0);
		}
		GameObject BulletTrace 						= m_BulletTracePool.Alloc();
		BulletTrace.GetComponent<SimpleBullet2>().SetInit(FrontPos.position, dir);
	}
	

	
}
