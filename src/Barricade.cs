/*
 * A destructible barricade obstacle. Start collects two left and two right escape child objects.
 * Initialize restores full HP and shows or hides a red light effect based on the map's time type
 * and a device tier value. Hit and Hit_Bomb take off HP; the hit that brings HP to zero or below
 * scores the kill, plays a blow animation, disables the collider, checks for a reward, hides the
 * shadow and plays a break sound. OnTriggerEnter turns zombie contacts into either base obstacle
 * handling or a fixed 1000-point Hit.
 */
using UnityEngine;


public class Barricade : Obstacle
{
		public Barricade ()
	{
	}

	public void Awake()
	{
		// The collider cached here is disabled once the barricade is destroyed, so later contacts
		// no longer reach it.
		m_BoxCollier = gameObject.GetComponent<BoxCollider>();
		base.Awake();
	}
	
	protected override void Start()
	{
		m_ObjectType = StageObject.ObjectType.Barricade;
		m_CurrentHP = m_HP;
		base.Start();

		// Transform.FindChild returns null for a missing child, so reading .gameObject throws
		// unless all four escape children exist.
		m_L_EscapeList.Add(transform.FindChild("L_Escape").gameObject);
		m_L_EscapeList.Add(transform.FindChild("L_Escape2").gameObject);

		m_R_EscapeList.Add(transform.FindChild("R_Escape").gameObject);
		m_R_EscapeList.Add(transform.FindChild("R_Escape2").gameObject);
	}

	protected override void Update()
	{
		base.Update ();
	}

	public override void Initialize ()
	{
		base.Initialize ();
		m_CurrentHP = m_HP;

		// For the three darker time types, the light is shown only when m_IsLowFrameDevice is 1 or
		// less. Any other value, and every other time type, hides it. The light child is optional
		// and is checked before each use.
		if(ObjectManagerScript.MapTimeConfigScript.m_CurrentTimeType == ETimeType.eNight 
		   || ObjectManagerScript.MapTimeConfigScript.m_CurrentTimeType == ETimeType.eTunnel
		   || ObjectManagerScript.MapTimeConfigScript.m_CurrentTimeType == ETimeType.eHospital)
		{
			if(ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 1)
			{
				if(transform.FindChild("Animator/Object000/FX_LightRed"))
				{
					transform.FindChild("Animator/Object000/FX_LightRed").gameObject.SetActive(true);			
				}
			}
			else
			{
				if(transform.FindChild("Animator/Object000/FX_LightRed"))
				{
					transform.FindChild("Animator/Object000/FX_LightRed").gameObject.SetActive(false);			
				}
			}

		}
		else
		{
			if(transform.FindChild("Animator/Object000/FX_LightRed"))
			{
				transform.FindChild("Animator/Object000/FX_LightRed").gameObject.SetActive(false);			
			}
		}
	}

	public override void Hit(float damage)
	{
		// While m_Created is set, damage is ignored entirely, including the HP bar.
		if(m_Created)
		{
			return;
		}
		
		// Once HP reaches zero, later hits return here, so the destroy sequence below runs only
		// once.
		if (m_CurrentHP <= 0.0f)
			return;

		m_CurrentHP -= damage;

			ShowHPBar();


		// The concrete hit sound plays only while at least 10000 HP remain after this damage.
		if(m_CurrentHP >= 10000.0f)
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_concrete);
		}

		if(m_CurrentHP <= 0)
		{
			// Score is the destroy score scaled by the summed percentages. For example, a destroy
			// score of 200 with 100 and 50 percent gives 200 × 150 / 100 = 300, truncated to int.
			int addScore = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,0).ZombieScorePercent+ ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent())/100.0f));

						// The kill is reported under the object type's integer value plus 100.
						ObjectManagerScript.ScoreManagerScript.Kill((int)m_ObjectType +100,addScore);
						gameObject.GetComponent<CP_AnimationPlayer> ().PlayAnimation_Object (CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);
						m_BoxCollier.enabled = false;

						CheckRewardItem();

						m_Shadow.SetActive(false);
						//	播放破壞音效
						ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_woodbox);
						
					}

		

	}

	public override void Hit_Bomb(float damage,bool IsFrontBomb)
	{
		if(m_Created)
		{
			return;
		}
		
		
		if (m_CurrentHP <= 0.0f)
			return;

		m_CurrentHP -= damage;
				ShowHPBar();
		if(m_CurrentHP <= 0)
		{
			int addScore = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,0).ZombieScorePercent+ ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent())/100.0f));
			ObjectManagerScript.ScoreManagerScript.Kill((int)m_ObjectType +100,addScore);
			// The bomb side picks the animation: front bombs play Blow_Front, all others play
			// Blow_Back.
			if(IsFrontBomb)
			{
				gameObject.GetComponent<CP_AnimationPlayer> ().PlayAnimation_Object (CP_AnimationPlayer.eObjectAnimType.Blow_Front, WrapMode.Once);
			}
			else
			{
				gameObject.GetComponent<CP_AnimationPlayer> ().PlayAnimation_Object (CP_AnimationPlayer.eObjectAnimType.Blow_Back, WrapMode.Once);
			}
			
			m_BoxCollier.enabled = false;

			CheckRewardItem();

			m_Shadow.SetActive(false);
			//	播放破壞音效
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_woodbox);
		}
	}
	


	public override void OnTriggerEnter(Collider other)
	{	
		// The Zombie component sits on the collider's parent. Base handling runs only when
		// JumpObstacle() returns false.
		if (other.CompareTag("Zombie"))
		{
			if(!other.gameObject.transform.parent.gameObject.GetComponent<Zombie>().JumpObstacle())
			{
				base.OnTriggerEnter (other);
			}
		}
		else if (other.CompareTag("SmashedZombie"))
		{
			// Smashed zombies go through Hit, so the m_Created and zero-HP guards still apply.
			Hit(1000.0f);
        }
	}
}
