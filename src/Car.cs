/*
 * Implements a car obstacle that takes damage from hits and bombs. When destroyed, it reports a
 * score, plays a blow animation, shakes the camera, spawns a car explosion effect, and hides all
 * its renderers once the animation has had time to finish. At Awake its Animator child is turned
 * by m_Rotate and supplies the collider, and the shadow follows that child's rotation. Initialize
 * turns the renderers back on so a destroyed car can be reused.
 */
using UnityEngine;
using System.Collections;

public class Car : Obstacle
{
	/// <summary>
	/// Degrees added to the Animator child's y rotation in Awake.
	/// </summary>
	public float m_Rotate = 5f;
	private float m_AnimEndTime = 1.3f; // 애니메이션 끝나는 시간 . 끄려고. 로테이션이 서로 다르므로 컴포넌트를 Off시키면 터지는 위치가 달라보인다.
	private void  Awake()
	{
		// The explicit bool cast uses Unity's existence check. Without an Animator child, both the
		// rotation and the collider lookup are skipped.
		if( (bool)transform.FindChild("Animator") )
		{
			Vector3 Rot =	transform.FindChild("Animator").localRotation.eulerAngles;
			Rot.y += m_Rotate;
			// The rotation is applied only in Awake, so reusing the car through Initialize does
			// not add it again.
			transform.FindChild("Animator").localRotation = Quaternion.Euler( Rot );
			m_BoxCollier = transform.FindChild("Animator").GetComponent<BoxCollider>();
		}
		base.Awake();
	}
	// Use this for initialization
	protected override void Start ()
	{
		m_CurrentHP = m_HP;
        base.Start();
		
		m_L_EscapeList.Add( transform.FindChild("L_Escape").gameObject );
		m_L_EscapeList.Add( transform.FindChild("L_Escape2").gameObject );
		m_R_EscapeList.Add( transform.FindChild("R_Escape").gameObject );
		m_R_EscapeList.Add( transform.FindChild("R_Escape2").gameObject );
    }
	
    // Update is called once per frame
    protected override void Update()
    {
		base.Update();
    }

	public override void Initialize()
	{
		m_CurrentHP = m_HP;
		// Re-enables the renderers that AnimEndAction switched off when the car was last
		// destroyed.
		Renderer[] renerList = gameObject.GetComponentsInChildren<Renderer>();
		foreach( Renderer ren in renerList )
		{
			ren.enabled = true;
		}

		base.Initialize();
	}

	private void	OnDestroy()
	{
	}

	public override void Hit( float damage )			// 주연이의 공격에 닿였을때..
	{
		if( m_Created == true )	// 활성화 처리되기 전이면 리턴.
		{
			return;
		}
		if( m_CurrentHP <= 0 )
		{
			return ;
		}
		m_CurrentHP -= damage;
		ShowHPBar();
		// Every accepted hit plays the iron sound. A surviving car then plays the bullet hit
		// animation, while a destroyed one plays the blow animation.
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_iron);	
		if( m_CurrentHP <= 0 )
		{
			int score = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,0).ZombieScorePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent() ) / 100.0f));
			ObjectManagerScript.ScoreManagerScript.Kill( (int)m_ObjectType + 100, score);
		
			AllColliderEnable(false);
												
			CheckRewardItem();

			gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);

			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
		
			// After m_AnimEndTime seconds (1.3 by default), this coroutine disables every renderer
			// under the car.
			StartCoroutine("AnimEndAction");

			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Car, transform.position, 0 );
		}
		else
		{
			gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Bullet_Hit, WrapMode.Once);
		}
	} 

	public IEnumerator		AnimEndAction()
	{
		yield return new WaitForSeconds(m_AnimEndTime);
		Renderer[] RenList = gameObject.GetComponentsInChildren<Renderer>();
		foreach( Renderer Ren in RenList)
		{
			Ren.enabled = false;
		}
	}

	/// <summary>
	/// Follows the same destruction sequence as Hit, without the hit sound and without an animation
	/// when the car survives.
	/// </summary>
	public override void Hit_Bomb(float damage, bool IsFrontBomb)	// 뒤에서 주연이의 화염병이나. 화염방사기에 맞았을때..
	{
		if( m_Created == true )	// 활성화 처리되기 전이면 리턴.
		{
			return;
		}
		if( m_CurrentHP <= 0 )
		{
			return ;
		}
		m_CurrentHP -= damage;
		ShowHPBar();
		if( m_CurrentHP <= 0 )
		{
			int score = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,0).ZombieScorePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent() ) / 100.0f));
			ObjectManagerScript.ScoreManagerScript.Kill( (int)m_ObjectType + 100, score);
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Car, transform.position, 0 );

			gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
			
			StartCoroutine("AnimEndAction");
			AllColliderEnable(false);

			CheckRewardItem();
		}
	}

	public override void OnTriggerEnter(Collider other)
	{
		if( other.CompareTag("Zombie") && ! other.gameObject.transform.parent.gameObject.GetComponent<Zombie>().JumpObstacle() )
		{
			base.OnTriggerEnter( other );	
		}
	}

	protected override void		SetShadow()
	{
		// A new shadow is loaded from Resources and parented to the car. Its local position is set
		// to (0, 0.03, 0), regardless of the world position read first.
		m_Shadow = Instantiate( Resources.Load("Prefabs/FX/FX_CubeShadow") ) as GameObject;
		m_Shadow.transform.parent = this.gameObject.transform;
		Vector3 pos =	this.gameObject.transform.position;
		pos.x = 0f;
		pos.y = 0.03f;
		pos.z = 0f;
		m_Shadow.transform.localPosition = pos;

		if( (bool)transform.FindChild("Animator") )
		{
			Vector3 Rot =	transform.FindChild("Animator").localRotation.eulerAngles;
			// The shadow copies the Animator's rotation with x reduced by 90 degrees, so it
			// follows the y rotation added in Awake.
			Rot.x -= 90f;
			m_Shadow.transform.localRotation = Quaternion.Euler( Rot );
		}

		Vector3 size = m_ShadowSize;	
		m_Shadow.transform.localScale = size;	
	}

}
