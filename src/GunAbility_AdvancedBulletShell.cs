/*
 * Stores an integer bullet-size increase for its ability type, seeded to 100 in Awake and released
 * in OnDestroy. Hit is not overridden, so it adds no damage itself.
 */
using UnityEngine;

public class GunAbility_AdvancedBulletShell : GunAbility
{
    public MyVar_int m_IncreaseBulletSize;

    private void Awake()
    {
        this.m_IncreaseBulletSize = new MyVar_int();
        this.m_IncreaseBulletSize.MyVar = 100;
        this.m_GunAbilityType = EWeaponAbility.E_AdvancedBulletShell;
        base.Awake();
    }

    private void OnDestroy()
    {
        this.m_IncreaseBulletSize.RemoveValue();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void SetAbilityValue(float v)
    {
        // The float is truncated toward zero, so 150.9 is stored as 150.
        this.m_IncreaseBulletSize.MyVar = (int)v;
    }
}
