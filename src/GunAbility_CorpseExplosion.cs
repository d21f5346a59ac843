/*
 * Holds two tunable values for its ability: an explosion percent seeded to 100 and an explosion
 * damage percent seeded to 50. Both are released in OnDestroy, and Hit is not overridden.
 */
using UnityEngine;

public class GunAbility_CorpseExplosion : GunAbility
{
    public MyVar_float m_ExplosionPercent;

    public MyVar_float m_ExplosionDamagePercent;

    private void Awake()
    {
        this.m_ExplosionPercent = new MyVar_float();
        this.m_ExplosionDamagePercent = new MyVar_float();
        this.m_ExplosionPercent.MyVar = 100f;
        this.m_ExplosionDamagePercent.MyVar = 50f;
        this.m_GunAbilityType = EWeaponAbility.E_CorpseExplosion;
        base.Awake();
    }

    private void OnDestroy()
    {
        this.m_ExplosionPercent.RemoveValue();
        this.m_ExplosionDamagePercent.RemoveValue();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void SetAbilityValue(float v)
    {
        // Only m_ExplosionPercent changes here; m_ExplosionDamagePercent keeps its Awake value of
        // 50.
        this.m_ExplosionPercent.MyVar = v;
    }
}
