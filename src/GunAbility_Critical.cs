/*
 * Rolls once per hit. When the roll falls within m_CriticalPercent, it returns twice the incoming
 * damage as bonus and plays a critical effect at the zombie's root. A failed roll returns 0, and
 * so does a hit on a zombie with no HP left. SetAbilityValue tunes the chance; the default of 100
 * makes every roll succeed.
 */
using System;
using UnityEngine;

public class GunAbility_Critical : GunAbility
{
    public MyVar_float m_CriticalPercent;

    public MyVar_float m_CriticalDamagePer;

    private void Awake()
    {
        this.m_CriticalPercent = new MyVar_float();
        this.m_CriticalDamagePer = new MyVar_float();
        this.m_CriticalPercent.MyVar = 100f;
        this.m_CriticalDamagePer.MyVar = 2f;
        this.m_GunAbilityType = EWeaponAbility.E_Critical;
        base.Awake();
    }

    private void OnDestroy()
    {
        this.m_CriticalPercent.RemoveValue();
        this.m_CriticalDamagePer.RemoveValue();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override float Hit(RaycastHit Hit, int BulletNumber, float Damage)
    {
        // The roll is in 0..100 and the test is <=, so with a 25 percent chance any roll of 25 or
        // below succeeds; e.g. a roll of 17.3 gives 2 × Damage.
        float num = UnityEngine.Random.RandomRange(0f, 100f);
        if (num <= this.m_CriticalPercent.MyVar)
        {
            ZombieHitCollider component = Hit.collider.gameObject.GetComponent<ZombieHitCollider>();
            if (null != component && null != component.GetZombieScript())
            {
                if (component.GetZombieScript().GetHP() <= 0f)
                {
                    return 0f;
                }
                if (component.GetZombieScript().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer)
                {
                    ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_Critical, Hit.collider.transform.root.transform.position);
                }
            }
            // Non-zombie colliders also get this amount when the roll succeeds; e.g. Damage 45
            // returns 90.
            return 2f * Damage;
        }
        return 0f;
    }

    public override void SetAbilityValue(float v)
    {
        this.m_CriticalPercent.MyVar = v;
    }
}
