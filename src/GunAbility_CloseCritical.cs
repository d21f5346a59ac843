/*
 * Hit returns twice the incoming damage as bonus on every call, except 0 when the struck zombie
 * has no HP left. It plays a critical effect at the zombie's root object for non-footballers.
 * SetAbilityValue stores m_CloseSize, which Awake seeds to 1.
 */
using UnityEngine;

public class GunAbility_CloseCritical : GunAbility
{
    public MyVar_float m_CloseSize;

    private void Awake()
    {
        this.m_CloseSize = new MyVar_float();
        this.m_CloseSize.MyVar = 1f;
        this.m_GunAbilityType = EWeaponAbility.E_CloseCritical;
        base.Awake();
    }

    private void OnDestroy()
    {
        this.m_CloseSize.RemoveValue();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override float Hit(RaycastHit Hit, int BulletNumber, float Damage)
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
        // Colliders without a zombie script also reach here, so they get the same doubled amount,
        // e.g. Damage 25 returns 50.
        return 2f * Damage;
    }

    public override void SetAbilityValue(float v)
    {
        this.m_CloseSize.MyVar = v;
    }
}
