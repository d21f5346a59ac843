/*
 * Implements a stage object that breaks on its first hit regardless of damage. It plays its blow
 * animation, checks for a reward, hides its shadow, disables its colliders and plays a sound.
 * Initialize re-enables the colliders and resets the animation so it can break again.
 */
using UnityEngine;

public class ChargeBoost : StageObject
{
	bool		m_IsPlayDestroyAnim;

	public void Awake()
	{
		m_BoxCollier = gameObject.GetComponent<BoxCollider>();
		base.Awake();
	}

	// Use this for initialization
	protected override void Start ()
	{
		m_ObjectType = ObjectType.ChargeBoost;
		
		base.Start();
    }
	
    // Update is called once per frame
    protected override void Update()
    {
		base.Update();
    }
	
	public override void Initialize()
	{
		AllColliderEnable(true);
		gameObject.GetComponent<CP_AnimationPlayer>().ResetAnimation();

		m_IsPlayDestroyAnim = false;
		base.Initialize();
	}

	public override void Hit( float damage )			// 주연이의 공격에 닿였을때..
	{
		// m_IsPlayDestroyAnim limits the break sequence to once per Initialize.
		if( ! m_IsPlayDestroyAnim )
		{
			gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);
			CheckRewardItem();
			m_Shadow.SetActive(false);
			AllColliderEnable(false);
			m_IsPlayDestroyAnim = true;
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_con);
		}
	}
}
