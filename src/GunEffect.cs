/*
 * Plays the visual effects of one gun shot: a muzzle flash, an ejected shell casing and a bullet
 * trace from muzzle to target. Init creates the single muzzle flash and crosshair instances and
 * three object pools, and must run before Fire, DrawBulletTrace or GetCrossHair, because Start
 * does nothing. Fire places the shell and flash, then passes the muzzle position and target to
 * DrawBulletTrace, which chooses the normal or power-shot pool. OnDestroy clears the pools and
 * destroys the flash instance.
 */
using UnityEngine;

/*-----------------------------------------------
	クラス定義
-----------------------------------------------*/
public class GunEffect : BaseBehaviour
{
    public GameObject   m_MuzzleFlash;
    public GameObject   m_Smoke;  	 	 
    public GameObject   m_BulletShell;  //!< 薬莢モデル
    public GameObject   m_BulletTrace;  	 
    public GameObject   m_BulletTrace_PowerShot;  	 
    public float        m_DestoryTime   = 1.2f; //!< エフェクト破棄タイマー
    public float        m_RotateSpeed   = 30.0f;    //!< モデル回転速度
    
    public	GameObject   		m_CrossHair;  	 
    
	private GameObject	m_MuzzleFlashInstance;
	private GameObject	m_SmokeInstance;
	
	private	GameObject 		m_CrossHairInstance;
	
	private ObjectPool	m_BulletTracePool;
	private ObjectPool	m_BulletTrace_PowerShotPool;
	public ObjectPool	m_BulletShellPool;
	
	private	void	Start()
	{
	
	}
	
	private	void	Update()
	{
	}
	
	public void Init()
	{
		m_MuzzleFlashInstance	= ( GameObject )GameObject.Instantiate( m_MuzzleFlash,Vector3.zero,Quaternion.identity );
		m_CrossHairInstance	= ( GameObject )GameObject.Instantiate( m_CrossHair,Vector3.zero,Quaternion.identity );
		
		
		
		// Shells get the largest pool, 10 objects, against 3 for each kind of trace.
		m_BulletTracePool = new ObjectPool();
		m_BulletTracePool.Create( m_BulletTrace, 3, 0 );
		m_BulletTrace_PowerShotPool = new ObjectPool();
		m_BulletTrace_PowerShotPool.Create( m_BulletTrace_PowerShot, 3, 0 );
		
		m_BulletShellPool = new ObjectPool();
		m_BulletShellPool.Create( m_BulletShell, 10, 0 );
		
	}
	
	private void OnDestroy()
	{
		

		// Each pool is null-checked because OnDestroy can run on an object whose Init was never
		// called.
		if( m_BulletTracePool != null ){
			m_BulletTracePool.Clear();
		}
		if( m_BulletTrace_PowerShotPool != null ){
			m_BulletTrace_PowerShotPool.Clear();
		}
		if( m_BulletShellPool != null ){
			m_BulletShellPool.Clear();
		}
		
		GameObject.Destroy( m_MuzzleFlashInstance );
		
	}
	
    public void Fire(int IsLowFrameDevice,Vector3 BulletShellPos,Transform FrontPos,Transform MuzzlePos,Transform barrel,Vector3 target, bool IsPowerShot = false)
    
    {
   		// A shell casing appears only when the device value is 3 or lower and the game is not in
   		// defence mode; otherwise only the flash and trace are shown.
   		if( IsLowFrameDevice <= 3 ){
	   		if( DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE ){
		   		GameObject	Instance = m_BulletShellPool.Alloc();
		   		if( Instance )
		   		{
		   			Instance.transform.position = BulletShellPos;
		   			Instance.SetActive(true);
					
					Instance.GetComponent<FX_Bullet>().Wake();
				}
			}
		}
		
		// The one flash instance is reparented to the current muzzle on every shot, so it follows
		// whichever barrel fired last.
		m_MuzzleFlashInstance.transform.parent	= MuzzlePos;

		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			m_MuzzleFlashInstance.transform.LookAt(target);
		}
		m_MuzzleFlashInstance.GetComponent<MuzzleFlashAnimate2>().Wake(FrontPos);
		
		DrawBulletTrace(MuzzlePos.position, target, IsPowerShot);
    }
    
    public  void    DrawBulletTrace(Vector3 MuzzlePos, Vector3 TargetPos, bool IsPowerShot = false,bool IsFlip = false)
    {
    	// Outside defence mode no trace is drawn when the target has a smaller z than the muzzle,
    	// e.g. a muzzle at z 5 and a target at z 2.
    	if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE
    		 && MuzzlePos.z > TargetPos.z){
    		return;
    	}
    	
    	
		Vector3	BulletForward = TargetPos - MuzzlePos;
	   	
	   	GameObject	InstanceTrace = null;
	   	if( IsPowerShot ){
	   		InstanceTrace = m_BulletTrace_PowerShotPool.Alloc();
	   	}
	   	else
	   	{
		   	InstanceTrace = m_BulletTracePool.Alloc();
		   	// Pooled traces keep their last scale, so y is set to -1 or 1 on every reuse;
		   	// power-shot traces are never flipped.
		   	if(IsFlip){
		   		Vector3	Scale = InstanceTrace.transform.localScale;
		   		Scale.y = -1.0f;
		   		InstanceTrace.transform.localScale = Scale;
		   		
		   	}else{
		   		Vector3	Scale = InstanceTrace.transform.localScale;
		   		Scale.y = 1.0f;
		   		InstanceTrace.transform.localScale = Scale;
		   	}
		}
				
		if( InstanceTrace )
		{
			InstanceTrace.SetActive(true);
	   		InstanceTrace.GetComponent<SimpleBullet2>().SetInit(MuzzlePos,BulletForward);
				
		}
    }
    
    public  GameObject  GetCrossHair()
    {
    	return	m_CrossHairInstance;
    }
}
