/*
 * A pooled slug object that records the damage and slug index given to SetDamage. While m_Enable
 * is set, Update counts m_Time down from 0.1 seconds by the frame time. Both trigger callbacks
 * have empty bodies.
 */
using UnityEngine;

public class ShotSlug : PoolObject
{
    protected ManagerWeapon weaponManager;
    
    private float m_Damage;

    private bool m_Enable;

    private int m_SlugIndex;

    private float m_Time = 0.1f;

    private void Start()
    {
        weaponManager = ObjectManagerScript.WeaponManagerScript;
    }

    private void Update()
    {
        if (!this.m_Enable)
        {
            return;
        }
        this.m_Time -= Time.deltaTime;
        if (this.m_Time <= 0f)
        {
        }
    }

    private void OnTriggerEnter(Collider other)
    {
    }

    private void OnTriggerStay(Collider other)
    {
    }

    public void SetDamage(float Damage, int SlugIndex)
    {
        m_Damage = Damage;
        m_SlugIndex = SlugIndex;
    }
}
