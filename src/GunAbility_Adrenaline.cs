/*
 * Holds a tunable recovery-HP amount for the adrenaline ability. Awake seeds it at 30,
 * SetAbilityValue overwrites it, and OnDestroy releases the MyVar_float; Hit is left as the base,
 * returning 0.
 */
using UnityEngine;

public class GunAbility_Adrenaline : GunAbility
{
    public MyVar_float m_RecoveryHP;

    private void Awake()
    {
        this.m_RecoveryHP = new MyVar_float();
        this.m_RecoveryHP.MyVar = 30f;
        this.m_GunAbilityType = EWeaponAbility.E_Adrenaline;
        base.Awake();
    }

    private void OnDestroy()
    {
        this.m_RecoveryHP.RemoveValue();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void SetAbilityValue(float v)
    {
        this.m_RecoveryHP.MyVar = v;
    }
}
