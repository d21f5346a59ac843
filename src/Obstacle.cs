/*
 * A stage object with hit points that can be blown apart. Awake keeps the inspector HP as the
 * base, and Initialize scales it by the stage level's zombie HP percentage. StartBlowAnimation
 * swaps the intact model for the animated one, turns off colliders and shadow, and plays a sound
 * chosen by object type. A footballer zombie touching the object sets off that blow-up, and other
 * contacts go to StageObject. ShowHPBar shows the ratio of current to maximum HP above the object.
 */
using UnityEngine;

public class Obstacle : StageObject
{
    public float m_HP;
    protected float m_CurrentHP = 0;
    /// <summary>
    /// Unscaled HP copied in Awake, so repeated Initialize calls scale from the same base instead
    /// of compounding.
    /// </summary>
    protected float m_OriginalHP;

    public GameObject m_ModelingObject;
    public GameObject m_AnimationObject;

    protected GameObject m_HPBar = null;

    public Obstacle()
    {
    }

    public void Awake()
    {
        m_OriginalHP = m_HP;
        base.Awake();
    }

    protected virtual void Start()
    {
        base.Start();

        m_ColliderList = gameObject.GetComponentsInChildren<Collider>();
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        base.Update();
    }

	public override void Initialize ()
	{
		base.Initialize ();

		m_HPBar = null;

		AllColliderEnable(true);
        // All colliders are switched on first, then the box collider alone is turned off again.
        m_BoxCollier.enabled = false;

		if(gameObject.GetComponent<CP_AnimationPlayer>())
		{
			gameObject.GetComponent<CP_AnimationPlayer>().ResetAnimation();
		}

        // The level percentage and the loop percentage are added before dividing by 100; for
        // example, base 200 with level 120 and loop 30 gives 200 × 150 / 100 = 300.
        m_HP = m_OriginalHP * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, m_MapsetIndex).ZombieHPPercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieHPPercent()) / 100f);   // 몬스터HP% 적용
		m_CurrentHP = m_HP;
	}

	public void StartBlowAnimation()
	{
		// Returns at once while m_Created is set.
		if (m_Created)
		{
			return;
		}
		if (m_ModelingObject != null)
		{
			m_ModelingObject.SetActive (false);
		}
		if (m_AnimationObject != null)
		{
			m_AnimationObject.SetActive (true);
		}
		gameObject.GetComponent<CP_AnimationPlayer> ().PlayAnimation_Object (CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);

		m_BoxCollier.enabled = false;
		m_Shadow.SetActive (false);

		AllColliderEnable (false);

        if (m_ObjectType == ObjectType.Box)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_woodbox);
        }
        else if (m_ObjectType == ObjectType.Drum)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_oildrum);
        }
        else if (m_ObjectType == ObjectType.Barricade)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_woodbox);
        }
        // 자동차, 작업차량 폭발 이펙트 출력
        else if (m_ObjectType == ObjectType.Car || m_ObjectType == ObjectType.SteelCabinet)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_oildrum);

            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Car, transform.position, 0);
            // Cars and steel cabinets also spawn the car bomb effect and run the Car component's
            // end routine, so both types need a Car component on the same object.
            StartCoroutine(gameObject.GetComponent<Car>().AnimEndAction());
        }
	}

    public override void OnTriggerEnter(Collider other)
    {
		// A collider whose parent has a footballer Zombie component blows this up; anything else
		// goes to the base handling.
		Transform parent = other.gameObject.transform.parent;
		Zombie zombie = parent != null ? parent.gameObject.GetComponent<Zombie>() : null;
		if(zombie != null && zombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Footballer)
        {
            if (m_Created)
            {
                return;
            }
            StartBlowAnimation();
        }
        else
        {
            base.OnTriggerEnter(other);
        }
    }

    protected void ShowHPBar()
    {
        // A new bar is requested when none is held, or when the held bar is no longer enabled.
        if (m_HPBar == null)
        {
            m_HPBar = ObjectManagerScript.UIManagerScript.GetObjectHPBar();
        }
        else if (!m_HPBar.GetComponent<HpUI>().m_Enable)
        {
            m_HPBar = ObjectManagerScript.UIManagerScript.GetObjectHPBar();
        }
        if (m_HPBar)
        {
            Vector3 objectPosition = gameObject.transform.position;
            // The bar is raised above the object by the object's z scale.
            objectPosition.y += gameObject.transform.localScale.z;
            // The fill is current HP over the scaled maximum; for example, 150 of 300 gives 0.5.
            m_HPBar.GetComponent<HpUI>().SetEnable(true, objectPosition, m_CurrentHP / m_HP, Zombie.ZombieAttribute.NONE);
            // Current HP of 10000 or more is shown as unbeatable.
            if (m_CurrentHP >= 10000)
            {
                m_HPBar.GetComponent<HpUI>().SetUnbeatable(true);
            }
            else
            {
                m_HPBar.GetComponent<HpUI>().SetUnbeatable(false);
            }
        }
    }
}
