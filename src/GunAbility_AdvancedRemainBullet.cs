/*
 * Returns a percentage of the incoming damage as bonus, 100 percent by default and tunable through
 * SetAbilityValue, and plays its effect at the exact hit point when a non-footballer zombie is
 * struck. Both MyVar_float fields are created in Awake and released in OnDestroy.
 */
using UnityEngine;

public class GunAbility_AdvancedRemainBullet : GunAbility
{
    public MyVar_float m_ExtraDamagePercent;

    public MyVar_float m_PowerUpRatio;

    private void Awake()
    {
        this.m_ExtraDamagePercent = new MyVar_float();
        this.m_PowerUpRatio = new MyVar_float();
        this.m_ExtraDamagePercent.MyVar = 100f;
        this.m_PowerUpRatio.MyVar = 0.2f;

        this.m_GunAbilityType = EWeaponAbility.E_AdvancedRemainBullet;
        base.Awake();
    }

    private void OnDestroy()
    {
        this.m_ExtraDamagePercent.RemoveValue();
        this.m_PowerUpRatio.RemoveValue();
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
        // There is no HP check here, so the effect also plays on zombies already at zero HP.
        if (null != component && null != component.GetZombieScript() && component.GetZombieScript().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer)
        {
            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_AdvancedRemainBullet, Hit.point);
        }
        // E.g. Damage 50 at 80 percent returns 40, whatever the collider was.
        return Damage * (this.m_ExtraDamagePercent.MyVar / 100f);
    }

    public override void SetAbilityValue(float v)
    {
        this.m_ExtraDamagePercent.MyVar = v;
    }
}
