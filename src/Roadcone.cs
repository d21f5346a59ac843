/*
 * A road cone that plays a one-time knock-over animation on its first hit, checks for a reward
 * item, and turns off its shadow and colliders. Initialize clears the flag so a reused cone can be
 * knocked over again.
 */
using UnityEngine;

public class Roadcone : StageObject {

    bool m_IsPlayDestroyAnim;
	// Use this for initialization
	public void Awake () {
        // The box collider is stored before StageObject's Awake runs.
        m_BoxCollier = gameObject.GetComponent<BoxCollider>();
        base.Awake();
	}

    protected override void Start()
    {
        m_ObjectType = ObjectType.Redcone;
        base.Start();
    }
	// Update is called once per frame
	protected override void Update () {
        base.Update();
	}

    public override void Initialize()
    {
        AllColliderEnable(true);

        gameObject.GetComponent<CP_AnimationPlayer>().ResetAnimation();

        m_IsPlayDestroyAnim = false;

        // Colliders, animation and the flag are reset before the base initialization.
        base.Initialize();        
    }

    public override void Hit(float damage)
    {
		// Later hits are ignored until Initialize resets this flag.
		if(!m_IsPlayDestroyAnim)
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
