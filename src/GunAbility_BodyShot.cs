/*
 * Gives bonus damage only for colliders tagged ZombieBody, as a percentage of the incoming damage
 * that SetAbilityValue tunes. Any other hit returns 0, and so does a body hit on a zombie whose HP
 * is zero or below.
 */
using UnityEngine;

public class GunAbility_BodyShot : GunAbility
{
    private MyVar_float m_ExtraDamagePercent;

    private void Awake()
    {
        this.m_ExtraDamagePercent = new MyVar_float();
        this.m_ExtraDamagePercent.MyVar = 100f;
        this.m_GunAbilityType = EWeaponAbility.E_BodyShot;
        base.Awake();
    }

    private void OnDestroy()
    {
        this.m_ExtraDamagePercent.RemoveValue();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override float Hit(RaycastHit Hit, int BulletNumber, float Damage)
    {
        if (Hit.collider.CompareTag("ZombieBody"))
        {
            ZombieHitCollider component = Hit.collider.gameObject.GetComponent<ZombieHitCollider>();
            if (null != component && null != component.GetZombieScript())
            {
                // A dead zombie gets neither bonus nor effect; a ZombieBody collider with no
                // zombie script skips these checks and still gets the bonus.
                if (component.GetZombieScript().GetHP() <= 0f)
                {
                    return 0f;
                }
                if (component.GetZombieScript().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer && component.GetZombieScript().GetHP() > 0f)
                {
                    ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_BodyShot, Hit.point);
                }
            }
            // E.g. Damage 30 at 120 percent returns 36.
            return Damage * this.m_ExtraDamagePercent.MyVar / 100f;
        }
        return 0f;
    }

    public override void SetAbilityValue(float v)
    {
        this.m_ExtraDamagePercent.MyVar = v;
    }
}
