/*
 * Returns a percentage of the incoming damage as bonus damage on each hit, 100 percent by default
 * and tunable through SetAbilityValue. It also plays a hit effect at the struck zombie's Bip001
 * child when that zombie is alive and not a footballer.
 */
using UnityEngine;

public class GunAbility_AdvancedFirstBullet : GunAbility
{
    private MyVar_float m_ExtraDamagePercent;

    private void Awake()
    {
        this.m_ExtraDamagePercent = new MyVar_float();
        this.m_ExtraDamagePercent.MyVar = 100f;
        this.m_GunAbilityType = EWeaponAbility.E_AdvancedFirstBullet;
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
        ZombieHitCollider component = Hit.collider.gameObject.GetComponent<ZombieHitCollider>();
        if (null != component && null != component.GetZombieScript() && component.GetZombieScript().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer && component.GetZombieScript().GetHP() > 0f)
        {
            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_AdvancedFirstBullet_Hit, Hit.collider.transform.root.transform.GetComponent<Zombie>().gameObject.transform.FindChild("Bip001").transform.position);
        }
        // The bonus is returned whether or not the effect played, so non-zombie colliders also get
        // it; e.g. Damage 40 at 150 percent returns 60.
        return Damage * (this.m_ExtraDamagePercent.MyVar / 100f);
    }

    public override void SetAbilityValue(float v)
    {
        this.m_ExtraDamagePercent.MyVar = v;
    }
}
