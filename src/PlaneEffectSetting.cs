/*
 * Plays one part of an effect: a legacy Animation, an Animator state, a particle system or a
 * sprite sheet, classed as type 0 plain, 1 particle or 2 sprite when its delayed start runs. Wake
 * hides the renderers and restarts Wake_Cont. After m_StartDelayTime, Wake_Cont shows them, rolls
 * a random rotation and scale, and sets animTime from the clips, the particle duration or the
 * sprite count. Update counts animTime down, steps sprite frames and deactivates the object when
 * time ends or the player passes it. LateUpdate handles facing and scaling. The value 10000 acts
 * as an effectively endless time.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 這是但純動畫物件設定，將動畫參數寫進此腳本
/// </summary>
public class PlaneEffectSetting : PoolObject
{
	//--------------------------------
	//| <Summary>
	//| 檢查Effect的類型
	//| <Summary>
	//|-------
	private EffectManager2.eEffectType			m_EffectType2;
	
	//--------------------------------
	//| <Summary>
	//| 動畫系統
	//| <Summary>
	//|-------
	private float 		animTime 		= 10000.0f; // 動畫時間
	
	//--------------------------------
	//| <Summary>
	//| 各方位參數
	//| <Summary>
	//|-------
	private float rotate;
	/// <summary>
	/// Taken from ObjectManagerScript.CameraMain in Wake_Cont and used for billboard facing.
	/// </summary>
	private Camera mainCamera;
	
	//--------------------------------
	//| <Summary>
	//| 基本參數
	//| <Summary>
	//|-------
	public Vector3 		m_Scale;
	
	/// <summary>
	/// Set by Wake_Cont to 0, 1 or 2, then read by Update for the end check and by LateUpdate for
	/// billboard and scale.
	/// </summary>
	private int 		m_EffectType;
	
	/// <summary>
	/// Delay in seconds between Wake and the moment the renderers appear and the timers start.
	/// </summary>
	public float		m_StartDelayTime;
	
	//--------------------------------
	//| <Summary>
	//| 動畫更新
	//| <Summary>
	//|-------
	private bool		m_UpdateEnable	= false;
	
	//--------------------------------
	//| <Summary>
	//| 動畫是否為連續圖片動畫
	//| <Summary>
	//|-------
	public	bool		m_IsSpriteAnimation	= false;
	public	bool		m_IsSpriteLoop		= false;

	#region 連續圖片動畫參數
	
	/// <summary>
	/// The sheet is m_AnimMatrix_X columns by m_AnimMatrix_Y rows inside the UV rectangle
	/// m_UV_Start..m_UV_End. Only m_UseSpriteSize frames are played, which can be fewer than
	/// columns times rows.
	/// </summary>
	public int			m_AnimMatrix_X	= 4;
	public int			m_AnimMatrix_Y	= 1;
	
	public Vector2		m_UV_Start		= Vector2.zero;
	public Vector2		m_UV_End		= Vector2.one;
	
	/// <summary>
	/// Each frame shows for this many seconds, so 0.1 with 4 frames gives a 0.4 second animTime.
	/// </summary>
	public float		m_SpriteChangeTime = 0.1f;
	/// <summary>
	/// Index of the next frame ChangeNextSprite will show. It is reset to 0 in Wake_Cont.
	/// </summary>
	int					m_CurrentSpriteCount	= 0;
	public int			m_UseSpriteSize	= 4;
	
	float				m_SpriteTimer		= 0.0f;
	
	//--------------------------------
	//| <Summary>
	//| 動畫是否有billboard特效
	//| <Summary>
	//|-------
	public bool			m_IsBillboard	= true;
	#endregion
	//--------------------------------
	//| <Summary>
	//| 動畫是否有隨機旋轉特效
	//| <Summary>
	//|-------
	public float		m_RandomRotate_Min = 0;
	/// <summary>
	/// The roll chosen from these bounds replaces the billboard's z rotation in LateUpdate.
	/// </summary>
	public float		m_RandomRotate_Max = 180;
	private float		m_RandomRotate;
	//--------------------------------
	//| <Summary>
	//| 隨機放大縮小
	//| <Summary>
	//|-------
	public float		m_RandomScale_Min = 1.0f;
	public float		m_RandomScale_Max = 2.0f;
	/// <summary>
	/// Stays 0 until Wake_Cont rolls a value; LateUpdate multiplies m_Scale by it.
	/// </summary>
	private float		m_RandomScale =0;
	//--------------------------------
	//| <Summary>
	//| 是否為loop循環動畫
	//| <Summary>
	//|-------
	public bool			m_IsAnimationLoop = false;
	//--------------------------------
	//| <Summary>
	//| 使用到的繪圖組件
	//| <Summary>
	//|-------
	private Renderer[] RenList;
	
	/// <summary>
	/// Set through SetRenderEnable. When false, Wake_Cont leaves the renderers hidden while the
	/// timers still run.
	/// </summary>
	private bool		m_RenderEnable	= true;
	
	/// <summary>
	/// When true, the effect is never hidden because the player moved past it.
	/// </summary>
	public bool			m_IsNonDestroyEffect = false;
	
	//--------------------------------
	//| <Summary>
	//| 劣質化關閉
	//| <Summary>
	//|-------
	public	bool 		m_IsLowQualityStop	= false;
	
	
	/// <summary>
	/// Scale captured when the effect starts. Objects without an Animation component scale from
	/// this fixed base, so the random scale is not compounded every frame.
	/// </summary>
	private	Vector3		m_FixedStartScale	= Vector3.zero;
	/// <summary>
	/// Decided in Wake_Cont; it selects which LateUpdate scaling branch runs.
	/// </summary>
	private bool		m_HasAnimationComponent = true;
	
	/// <summary>
	/// Previous and current Time.timeScale, refreshed each Update and reset to 1 by Wake.
	/// </summary>
	private float		m_PrevEffectTimeScale = 1.0f;
	private float		m_CurrentEffectTimeScale = 1.0f;
	void Awake()
	{
		base.Awake();
	}
	void Start()
	{
		
	}
	
	void Update()
	{
		// The renderer list is cached lazily here, in Wake or in SetRenderEnable, whichever runs
		// first, and is not refreshed afterwards.
		if(RenList == null){
			RenList = gameObject.GetComponentsInChildren<Renderer>();
		}
			
		m_PrevEffectTimeScale = m_CurrentEffectTimeScale;
		m_CurrentEffectTimeScale = Time.timeScale;
		
		if(m_UpdateEnable)
		{
			//--------------------------------
			//| <Summary>
			//| 檢查是否動畫播放完畢
			//| <Summary>
			//|-----
			if(m_EffectType != 2)
			{
				// Types 0 and 1 end at animTime <= 0; non-looping sprites end at < 0; looping
				// sprites never end by time. For example, a particle duration of 2.0 at 60 frames
				// per second ends after about 120 frames.
				if(animTime <= 0.0f)
				{
					//--------------------------------
					//| <Summary>
					//| 公布／不公布貼圖
					//| <Summary>
					//|-------
						

					foreach(Renderer Ren in RenList){
						Ren.enabled	= false;
							
					}
									
					//--------------------Object Pool-------------------
					
		       	 	gameObject.SetActive(false);
					m_UpdateEnable = false;
				}
			}
			else if(m_EffectType == 2 && m_IsSpriteLoop == false)
			{
				if(animTime < 0.0f){

					//--------------------------------
					//| <Summary>
					//| 公布／不公布貼圖
					//| <Summary>
					//|-------
						
					foreach(Renderer Ren in RenList){
						Ren.enabled	= false;
					}
					
					//-------Object Pool------------
		        	gameObject.SetActive(false);
		        	
					m_UpdateEnable = false;
					
				}		
			}
			//--------------------------------
			//| <Summary>
			//| 檢查連續圖片動畫
			//| <Summary>
			//|-------
			if(m_IsSpriteAnimation){
			
				// Frames advance on accumulated delta time. The timer resets to 0 rather than
				// subtracting, so any time past m_SpriteChangeTime is dropped at each step.
				m_SpriteTimer			+= Time.deltaTime;
				
				if(m_SpriteTimer >= m_SpriteChangeTime){
					m_SpriteTimer		= 0.0f;
					//--------------------------------
					//| <Summary>
					//| 切換下一個階段
					//| <Summary>
					//|-------
					ChangeNextSprite();
				}
			}
			
			// animTime drops only while m_UpdateEnable is true, so the start delay does not
			// shorten the effect.
			animTime 						-= Time.deltaTime;
	
		}
		//--------------------------------
		//| <Summary>
		//| 回復場景刪除
		//| <Summary>
		//|-------
		if(!m_IsNonDestroyEffect)
		{
			// Distance removal: in normal mode with the berserker start flag off, an object more
			// than 5 units behind the player's z has its renderers hidden and is deactivated.
			// Defence mode and non-destroy effects skip this.
			if(!ObjectManagerScript.PlayerScript.m_BerserkerStartActMode)//是否不需要回復場景
			{
				
				//可是在防禦戰時,會有刪掉怪物會被刪掉的事況,所以不判斷
				if(DataManager.Instance().m_MyGameInfo.m_GameMode==CommonDefine.EGameMode.GAME_MODE_DEFENCE){
						//不把GAME OBJECT刪掉
					
				}else{
					
					if((transform.position.z + 5.0f)								< ObjectManagerScript.PlayerScript.GetPosition().z)
					{
						
						foreach(Renderer Ren in RenList){
							Ren.enabled	= false;
							
						}
						
						gameObject.SetActive(false);
						m_UpdateEnable = false;
					}
				}
			}		
		}
		
	}
	//-----------------------
	// m_UpdateEnable 為真
	//-----------------------
	void LateUpdate()
	{
		// Billboard and scale run only for types 0 and 2; particle effects (type 1) keep their own
		// rotation and scale.
		if(m_UpdateEnable)
		{
			//------------------------------
			// Effect的類型為，
			// - Simple Hit Display
			// - Sprite animation
			//------------------------------
			if(m_EffectType == 0 || m_EffectType == 2)
			{
				//--------------------------------
				//| <Summary>
				//| 如果有設成billboard效果
				//| <Summary>
				//|-------
				if(m_IsBillboard){
					// LookAt turns the object to the camera, then the z roll is replaced by the
					// random rotation. In defence mode x and z are zeroed, leaving only the turn
					// about y.
					gameObject.transform.LookAt(mainCamera.transform.position);		
						Vector3 rotation								= transform.eulerAngles;
					rotation.z										= m_RandomRotate;
					if(DataManager.Instance().m_MyGameInfo.m_GameMode==CommonDefine.EGameMode.GAME_MODE_DEFENCE)
					{
						rotation.z=0;
						rotation.x=0;
						transform.localRotation = 	Quaternion.Euler(rotation);
					}
					else//player
					transform.localRotation = 	Quaternion.Euler(rotation);
				}
				//--------------------------------
				//| <Summary>
				//| Animation的特效
				//| <Summary>
				//|-------
				if(m_HasAnimationComponent == true)
				{
					// With an Animation component, the scale is multiplied onto what the animation
					// set this frame. For example, animation scale (1,1,1), m_Scale (2,2,2) and
					// random scale 1.5 give (3,3,3).
					if(m_Scale != Vector3.one && animation.isPlaying == true){
						
						Vector3 finalScale				= transform.localScale;
						Vector3 effectiveScale			= m_RandomScale * m_Scale;
						
						finalScale.x					*= effectiveScale.x;
						finalScale.y					*= effectiveScale.y;
						finalScale.z					*= effectiveScale.z;
						
						transform.localScale			= finalScale;
						
					}			
				}
				else
				{
					// Without Animation, the stored start scale is the base, so the result is the
					// same every frame. For example, start (1,1,1), m_Scale (1,2,1) and random 1.5
					// give (1.5,3,1.5).
					if(m_Scale != Vector3.one){
						Vector3 finalScale				= m_FixedStartScale;
						Vector3 effectiveScale			= m_RandomScale * m_Scale;
					
						finalScale.x					*= effectiveScale.x;
						finalScale.y					*= effectiveScale.y;
						finalScale.z					*= effectiveScale.z;
					
						transform.localScale			= finalScale;
				
					}						
				}
			}
		}
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode==CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			// In defence mode, objects with these two names face the main camera every frame,
			// whether or not updating is enabled.
			if((gameObject.name == "FX_WindFX")||(gameObject.name == "FX_ShockWave"))//Defence防禦時，面向用
				gameObject.transform.LookAt(ObjectManagerScript.CameraMain.transform.position);	
				
			
		}
	}
	//--------------------------------
	//| <Summary>
	//| Wake流程
	//| <Summary>
	//|-------
	public void Wake()
	{
		// In defence mode the object faces the camera and its local z is flattened to 0 before the
		// active check below.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode==CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			gameObject.transform.LookAt(ObjectManagerScript.CameraMain.transform.position);	
			transform.localPosition=new Vector3( transform.localPosition.x,  transform.localPosition.y, 0);
		}
		
		m_PrevEffectTimeScale = 1.0f;
		m_CurrentEffectTimeScale = 1.0f;
		
		//-------Object Pool------------
		if(gameObject.active == false){
			return;
		}
		if(RenList == null){
			RenList = gameObject.GetComponentsInChildren<Renderer>();
		}
		
		// Stopping the earlier run first keeps a Wake during the start delay from starting twice.
		// Stopping by name works because the coroutine is also started by name below.
		StopCoroutine("Wake_Cont");
		m_UpdateEnable				= false;
			
		gameObject.SetActive(true);
		
		// Renderers stay hidden through m_StartDelayTime until Wake_Cont turns them on.
		foreach(Renderer Ren in RenList){
			Ren.enabled	= false;
			
		}
		StartCoroutine("Wake_Cont");
	}
	//--------------------------------
	//| <Summary>
	//| 開始時間
	//| <Summary>
	//|-------
	IEnumerator Wake_Cont()
	{
		// WaitForSeconds uses scaled time, so pausing through timeScale also pauses the start
		// delay.
		yield return new WaitForSeconds(m_StartDelayTime);
		
		// Read after the delay, so the captured scale is the one in effect when the animation
		// actually begins.
		m_FixedStartScale = transform.localScale;
		if(gameObject.GetComponent<Animation>())
			m_HasAnimationComponent = true;
		else
			m_HasAnimationComponent = false;
		//--------------------------------
		//| <Summary>
		//| 公布／不公布貼圖
		//| <Summary>
		//|-------
		if(m_RenderEnable){
			// A fresh renderer lookup, separate from the cached RenList field.
			Renderer[] RenList = gameObject.GetComponentsInChildren<Renderer>();	
			for(int l = 0; l < RenList.Length; l++){
				RenList[l].enabled	= true;
			}
		}
		
		//--------------------
		// 設定
		//--------------------
		m_UpdateEnable		= true;
		m_RandomRotate		= Random.Range(m_RandomRotate_Min,m_RandomRotate_Max);
		m_RandomScale		= Random.Range(m_RandomScale_Min,m_RandomScale_Max);
		
		mainCamera			= ObjectManagerScript.CameraMain;
		//--------------------
		// 如果不是Sprite動畫
		//--------------------
		if(m_IsSpriteAnimation == false){	
			//--------------------------------
			//| <Summary>
			//| Effect類型為無,
			//| 有Animation時
			//| 沒有Particle粒子時
			//| <Summary>
			//|-------
			Transform[] ObjList = gameObject.GetComponentsInChildren<Transform>();	
			// For each transform with a legacy Animation, only its first clip is restarted and
			// measured (the break). animTime keeps the longest one, so clips of 0.5 and 1.2 on two
			// children give 1.2.
			for(int l = 0; l < ObjList.Length; l++){
				//--------------------------------
				//| <Summary>
				//| 如果有動畫
				//| <Summary>
				//|-------
				if(ObjList[l].animation){
					foreach(AnimationState clip in ObjList[l].animation) {
						float ThisAnimTime = ObjList[l].animation[clip.name].length;
						if (animTime == 10000) {
							animTime	= ThisAnimTime;
						}
						else if (animTime < ThisAnimTime) {
							animTime  = ThisAnimTime;
						}
						ObjList[l].animation[clip.name].time = 0.0f;
						ObjList[l].animation[clip.name].speed = 1.0f;
						ObjList[l].animation.Play(clip.name);
						break;
					}
				}
				else if( gameObject.GetComponent<Animator>() )
				{
					// When a transform has no Animation but the root has an Animator, the current
					// layer-0 state length is used, or 10000 if that state loops.
					animTime = gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;

					if (gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).loop)
						animTime = 10000;
					else
						animTime = gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
				}
			}
			
			//--------------------
			// 動畫粒子
			//--------------------
			if(gameObject.GetComponent<ParticleSystem>()) {
				// A root particle system overrides any clip time with its duration, or with 10000
				// when m_IsAnimationLoop is set, and makes this type 1.
				gameObject.GetComponent<ParticleSystem>().time		= 0.0f;
				m_EffectType	= 1;
				if(m_IsAnimationLoop){
					animTime					= 10000.0f;
				}
				else{
					animTime					= gameObject.GetComponent<ParticleSystem>().duration;
				}
				gameObject.GetComponent<ParticleSystem>().Play();
			}
			else{
				// Without particles this is type 0. The clip time is kept unless looping forces
				// 10000.
				m_EffectType	= 0;
				if(m_IsAnimationLoop){
					animTime					= 10000.0f;
				}
			}	
		}
			
		//--------------------
		// 如果是Sprite動畫
		//--------------------
		else{
			m_EffectType			= 2;
			m_CurrentSpriteCount	= 0;
			m_SpriteTimer			= 0.0f;
			// For sprites, animTime is the frame time times the frame count, for example 0.1 × 4 =
			// 0.4 s. The first frame is shown at once, leaving the counter at 1.
			animTime				= m_SpriteChangeTime * m_UseSpriteSize;
			ChangeNextSprite();
		}
        //--------------------------------
        //| <Summary>
        //| 判斷看向
        //| <Summary>
        //|-------
        if (m_IsBillboard)
        {
            // Sets the first facing; LateUpdate keeps it up every frame after that.
            gameObject.transform.LookAt(mainCamera.transform.position);
        }
	}
	
	public bool ChangeNextSprite()
	{
		// Shows the current frame by setting the material's texture scale and offset, then
		// advances the counter. Returns true when it has just shown the last frame, or when a
		// non-looping sheet is already finished.
		bool returnValue					= false;
		
		//--------------------------------
		//| <Summary>
		//| 如果不是連續圖片
		//| <Summary>
		//|-------
		if(m_IsSpriteAnimation == false) return false;
		//--------------------------------
		//| <Summary>
		//| 如果已經到最後圖片size
		//| <Summary>
		//|-------
		if(m_CurrentSpriteCount == m_UseSpriteSize){
			//--------------------------------
			//| <Summary>
			//| 如果是環形動畫則重新開始
			//| <Summary>
			//|-------
			if(m_IsSpriteLoop){
				// A looping sheet wraps to frame 0 and still shows it in this same call.
				m_CurrentSpriteCount	= 0;
			}
			//--------------------------------
			//| <Summary>
			//| 如果不是則停止
			//| <Summary>
			//|-------
			else{
				// A finished non-looping sheet hides all renderers and leaves the UVs on the last
				// frame.
				Renderer[] RenList = gameObject.GetComponentsInChildren<Renderer>();	
				for(int l = 0; l < RenList.Length; l++){
					RenList[l].enabled	= false;
				}
				return true;
			}
		}
		
		int UVAmount						= m_AnimMatrix_X * m_AnimMatrix_Y;
		
		//--------------------------------
		//| <Summary>
		//| 依次數切換圖片
		//| <Summary>
		//|-------
		int SpriteY							= m_CurrentSpriteCount / m_AnimMatrix_X;//商數
		// The row index is flipped so the frame count runs top-down while V grows upward. With 4
		// columns and 2 rows, frame 5 gives row 5/4 = 1, flipped to 2 - 1 - 1 = 0, and column 5 %
		// 4 = 1.
		SpriteY								= m_AnimMatrix_Y - SpriteY - 1;
		int SpriteX							= m_CurrentSpriteCount % m_AnimMatrix_X;//餘數
		                                  
		if(m_CurrentSpriteCount < m_AnimMatrix_X){
			SpriteX							= m_CurrentSpriteCount;
		}
		
		// With the full 0..1 UV range and a 4×2 grid, the cells are 0.25 wide and 0.5 high.
		float CellSize_X					= (m_UV_End.x - m_UV_Start.x) / m_AnimMatrix_X;
		float CellSize_Y					= (m_UV_End.y - m_UV_Start.y) / m_AnimMatrix_Y;
		
		float AtlasOffset_X					= m_UV_Start.x + CellSize_X * SpriteX;
		// Continuing frame 5 with the default UV end y of 1: the V offset is 1 - 1 + 0.5*0 = 0 and
		// the U offset is 0 + 0.25*1 = 0.25.
		float AtlasOffset_Y					= 1.0f - m_UV_End.y + CellSize_Y * SpriteY;//修正V坐標顛倒問題
		//--------------------------------
		//| <Summary>
		//| 設定材質偏移
		//| <Summary>
		//|-------
		renderer.material.mainTextureScale	= new Vector2(CellSize_X, CellSize_Y);
		// In Unity, renderer.material gives this object its own material instance, so changing the
		// offset does not affect others sharing the original.
		renderer.material.mainTextureOffset = new Vector2(AtlasOffset_X, AtlasOffset_Y);
			
		//--------------------------------
		//| <Summary>
		//| 下一個數量
		//| <Summary>
		//|-------
		m_CurrentSpriteCount++;
		//--------------------------------
		//| <Summary>
		//| 如果最大
		//| <Summary>
		//|-------
		if(m_CurrentSpriteCount == m_UseSpriteSize)
		{
			// Tells the caller that the frame just set was the last one.
			returnValue = true;
		}
			
		return returnValue;
	}
	public void SetSpriteCount(int Count)
	{
		// The next ChangeNextSprite call shows this frame index.
		m_CurrentSpriteCount = Count;
	}

	/// <summary>
	/// Remaining play time in seconds, or near 10000 for endless effects.
	/// </summary>
	public float GetAnimTime()
	{
		return 	animTime;
	}
	
	public void SetRenderEnable(bool v)
	{
		// Applies at once to the cached renderers and is remembered for the next Wake_Cont.
		if(RenList == null){
			RenList = gameObject.GetComponentsInChildren<Renderer>();
		}
		m_RenderEnable = v;
		for(int l = 0; l < RenList.Length; l++){
			RenList[l].enabled	= m_RenderEnable;
		}
	}
}
