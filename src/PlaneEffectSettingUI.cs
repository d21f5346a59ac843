/*
 * Plays a pooled visual effect. Wake hides the renderers and restarts Wake_Cont. After
 * m_StartDelayTime, Wake_Cont shows them, rolls a random roll angle and scale, picks the effect
 * type and sets animTime to the effect's lifetime. Update counts animTime down, steps sprite-sheet
 * frames and deactivates the object when time runs out. LateUpdate applies roll and scale for
 * animator and sprite effects, and ChangeNextSprite maps the frame counter to a cell of a texture
 * grid.
 */
using UnityEngine;
using System.Collections;

public class PlaneEffectSettingUI : PoolObject 
{
	/// <summary>
	/// Remaining lifetime in seconds; Wake_Cont uses 10000 both as the not-yet-measured value and
	/// as the looping lifetime.
	/// </summary>
	private float animTime = 10000.0f;
	private float rotate;

	private Camera mainCamera;

	public Vector3 m_Scale;
	
	private int m_EffectType;

	public Vector2 m_UV_Start = Vector2.zero;
	public Vector2 m_UV_End = Vector2.one;

	public float m_StartDelayTime;
	public bool m_IsBillboard = true;
	private bool m_UpdateEnable;
	private bool m_RenderEnable = true;
	
	//Sprite Animation
	public bool m_IsSpriteAnimation;
	public bool m_IsSpriteLoop;
	public int m_AnimMatrix_X = 4;
	public int m_AnimMatrix_Y = 1;
	public float m_SpriteChangeTime = 0.1f;
	public int m_UseSpriteSize = 4;
	int m_CurrentSpriteCount = 0;
	float m_SpriteTimer = 0;

	public float m_RandomRotate_Min = 0f;
	public float m_RandomRotate_Max = 180f;
	float m_RandomRotate = 0f;
	public float m_RandomScale_Min = 1f;
	public float m_RandomScale_Max = 2f;
	float m_RandomScale = 0f;
	
	//Animation
	public bool m_IsAnimationLoop;
    Renderer[] RenList;

	Vector3 m_FixedStartScale = Vector3.zero;

	bool m_HasAnimationComponent = true;

	float m_PrevEffectTimeScale = 1f;
	float m_CurrentEffectTimeScale = 1f;

    public bool m_IsNonDestroyEffect = false;

    protected override void Awake()
    {
        base.Awake();

		if(gameObject.GetComponent<Animator>() || gameObject.GetComponent<ParticleSystem>())
		{
			//preload
			Texture texture = renderer.material.mainTexture;
		}
    }

    // Use this for initialization
    void Start() 
	{
	}

    void Update()
	{
        if(RenList == null)
            RenList = this.gameObject.GetComponentsInChildren<Renderer>();

		m_PrevEffectTimeScale = m_CurrentEffectTimeScale;
		m_CurrentEffectTimeScale = Time.timeScale;
		
		if (m_UpdateEnable)
		{
			//time
			if(m_EffectType != (int)eEffectType.Sprite)
			{
				// Non-sprite effects end once animTime reaches 0: renderers are hidden, the object
				// is deactivated, and updates stop until the next Wake.
				if(animTime <= 0)
				{
					for(int i=0; i < RenList.Length; ++i)
					{
						RenList[i].enabled = false;
					}

					gameObject.SetActive(false);

					m_UpdateEnable = false;
				}
			}
			else if(m_EffectType == (int)eEffectType.Sprite && m_IsSpriteLoop == false)
			{
				// A looping sprite never expires here; a non-looping one ends once animTime drops
				// below 0.
				if(animTime < 0)
				{
					for(int i=0; i < RenList.Length; ++i)
					{
						RenList[i].enabled = false;
					}

					gameObject.SetActive(false);

					m_UpdateEnable = false;
				}
			}
			
			if(m_IsSpriteAnimation)
			{
				m_SpriteTimer += Time.deltaTime;
				if(m_SpriteTimer >= m_SpriteChangeTime)
				{
					m_SpriteTimer = 0;
					ChangeNextSprite();
				}
			}
			
			animTime -= Time.deltaTime;
		}
	}

	void LateUpdate()
	{
		if (m_UpdateEnable)
		{
			if(m_EffectType == (int)eEffectType.Animator || m_EffectType == (int)eEffectType.Sprite)
			{
				if(m_IsBillboard)
				{
                    // Keeps the current x and y angles and sets z to the roll chosen at wake, so
                    // the effect stays turned by a fixed angle.
                    Vector3 rot = transform.eulerAngles;
                    rot.z = m_RandomRotate;
                    transform.localRotation = Quaternion.Euler(rot);
				}

				if(m_HasAnimationComponent)
				{
				    // With an Animation playing, the factor m_RandomScale * m_Scale multiplies the
				    // scale already on the transform. Without one it multiplies the scale captured
				    // at wake, e.g. start scale 2 with factor 1.5 gives 3 each frame.
				    if (m_Scale != Vector3.one && animation.isPlaying)
				    {
				        Vector3 scale = transform.localScale;
				        Vector3 mul = m_RandomScale * m_Scale;
				        scale.x *= mul.x;
				        scale.y *= mul.y;
				        scale.z *= mul.z;

				        transform.localScale = scale;
				    }
				}
				else
				{
					if(m_Scale != Vector3.one)
					{
						Vector3 scale = m_FixedStartScale;
						Vector3 mul = m_RandomScale * m_Scale;
						scale.x *= mul.x;
						scale.y *= mul.y;
						scale.z *= mul.z;
						transform.localScale = scale;
					}	
				}
			}
		}
	}

	public void Wake() 
	{
		m_PrevEffectTimeScale = 1f;
		m_CurrentEffectTimeScale = 1f;
		
		if(gameObject.active == false)
			return;

		if(RenList == null)
			RenList = this.gameObject.GetComponentsInChildren<Renderer>();

		// Stopping a pending Wake_Cont first means a repeated Wake restarts the delay instead of
		// running two setups.
		StopCoroutine("Wake_Cont");

		m_UpdateEnable = false;

		gameObject.SetActive(true);
		
		foreach(Renderer Ren in RenList)
		{
			Ren.enabled = false;
		}		
		
		StartCoroutine("Wake_Cont");
	}
	
	IEnumerator Wake_Cont()
	{
        // start delay
		yield return new WaitForSeconds(m_StartDelayTime);

		// Captured after the delay so LateUpdate can scale from this value when there is no
		// Animation component.
		m_FixedStartScale = transform.localScale;
		
		if(gameObject.GetComponent<Animation>())
		{
			m_HasAnimationComponent = true;
		}
		else
		{
			m_HasAnimationComponent = false;
		}

		if(m_RenderEnable)
		{
			Renderer[] RenList = this.gameObject.GetComponentsInChildren<Renderer>();
			for(int i=0; i < RenList.Length; ++i)
			{
				RenList[i].enabled = true;
			}
		}

		m_UpdateEnable = true;
		
		m_RandomRotate = Random.Range(m_RandomRotate_Min, m_RandomRotate_Max);
		m_RandomScale = Random.Range(m_RandomScale_Min, m_RandomScale_Max);

        // set effectType
		if(m_IsSpriteAnimation == false)
		{			
			Transform[] ObjList = this.gameObject.GetComponentsInChildren<Transform>();
			for(int i=0; i < ObjList.Length; ++i)
			{
				if(ObjList[i].animation)
				{
                    foreach (AnimationState clip in ObjList[i].animation)
                    {
						// Only the first clip of each child is played. animTime becomes the
						// longest such clip, replacing 10000 when that value is still set.
						if(animTime == 10000.0f)
						{
							animTime = ObjList[i].animation[clip.name].length;
						}
						else if(animTime < ObjList[i].animation[clip.name].length)
						{
							animTime = ObjList[i].animation[clip.name].length;
						}
						
						ObjList[i].animation[clip.name].time = 0;
						ObjList[i].animation[clip.name].speed = 1f;						
						ObjList[i].animation.Play(clip.name);						
						break;
					}
				}
			}
			
			if(gameObject.particleSystem)
			{
				gameObject.particleSystem.time = 0;
				m_EffectType = (int)eEffectType.Particle;
				
				// A looping particle system gets the 10000 lifetime; otherwise it lives for its
				// duration.
				if(m_IsAnimationLoop == true)
				{
					animTime = 10000.0f;
				}
				else
				{
					animTime = gameObject.particleSystem.duration;					
				}

				gameObject.particleSystem.Play();
			}
			else
			{
				m_EffectType = (int)eEffectType.Animator;
				
				if(m_IsAnimationLoop == true)
				{
					animTime = 10000.0f;
				}
				
				// An Animator's current state length overrides the looping value set just above.
				if(gameObject.GetComponent<Animator>())
				{
					animTime = gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
				}
			}
		}
		else
		{
			m_EffectType = (int)eEffectType.Sprite;
			m_CurrentSpriteCount = 0;
			m_SpriteTimer = 0;
			// Sprite lifetime is interval times frame count, e.g. 0.1 s * 4 frames = 0.4 s. The
			// first frame is shown at once.
			animTime = m_SpriteChangeTime * m_UseSpriteSize;
			ChangeNextSprite();
		}
	}
	
	public bool ChangeNextSprite()
	{
		if(m_IsSpriteAnimation == false)
			return false;
		
		// After the last frame a looping sprite wraps to frame 0. A non-looping one hides its
		// renderers and reports the end.
		if(m_CurrentSpriteCount == m_UseSpriteSize)
		{
			if(m_IsSpriteLoop)
			{
				m_CurrentSpriteCount = 0;
			}
			else
			{
				Renderer[] RenList = this.gameObject.GetComponentsInChildren<Renderer>();
				for(int i=0; i < RenList.Length; ++i)
				{
					RenList[i].enabled = false;
				}
				return true;
			}
		}
		
		int spriteSize = m_AnimMatrix_X * m_AnimMatrix_Y;
		// Frames fill the grid row by row from the top, and quotient is flipped into a bottom-up
		// row because texture offsets start at the bottom. For X=4, Y=2 and the full UV range,
		// frame 5 gives column 1, row 0: scale (0.25, 0.5), offset (0.25, 0).
		int quotient = (int)(m_CurrentSpriteCount / (float)m_AnimMatrix_X);
		quotient = m_AnimMatrix_Y -quotient -1;
		
		int remainder = (int)(m_CurrentSpriteCount % (float)m_AnimMatrix_X);
		if(m_CurrentSpriteCount < m_AnimMatrix_X)
			remainder = m_CurrentSpriteCount;
		
		float sizeX = (m_UV_End.x - m_UV_Start.x)/m_AnimMatrix_X;
		float sizeY = (m_UV_End.y - m_UV_Start.y)/m_AnimMatrix_Y;
		
		float offsetX = m_UV_Start.x + sizeX * remainder;
		float offsetY = 1.0f - m_UV_End.y + sizeY * quotient;
		renderer.material.mainTextureScale = new Vector2(sizeX, sizeY);
		renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
		
		++m_CurrentSpriteCount;
		
		if(m_CurrentSpriteCount == m_UseSpriteSize)
			return true;
			
		return false;
	}
	
	public void SetSpriteCount(int Count)
	{
		m_CurrentSpriteCount = Count;
	}
	
	public float GetAnimTime()
	{
		return animTime;
	}
	
	public void SetRenderEnable(bool v)
	{
        if(RenList == null)
            RenList = this.gameObject.GetComponentsInChildren<Renderer>();

		// The flag is kept so a later Wake_Cont shows the renderers only when it is true.
		m_RenderEnable = v;
		for(int i=0; i < RenList.Length; ++i)
		{
			RenList[i].enabled = m_RenderEnable;
		}
	}
}
