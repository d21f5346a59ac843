/*
 * Base for gun abilities: each subclass sets m_GunAbilityType in Awake, may override Hit to return
 * extra damage, and may override SetAbilityValue to tune its stat.
 */
using UnityEngine;

public class GunAbility : BaseBehaviour
{
    protected EWeaponAbility m_GunAbilityType;

    private void Start()
    {
    }
    private void Update()
    {
    }

    public virtual float Hit(RaycastHit Hit, int BulletNumber, float Damage)
    {
        return 0f;
    }
    
    public EWeaponAbility GetAbilityType()
    {
        return this.m_GunAbilityType;
    }

    public virtual void SetAbilityValue(float v)
    {
    }

    
}
