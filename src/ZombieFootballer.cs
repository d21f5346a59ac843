/*
 * A Zombie variant that sets its footballer kind and action handler before the base Awake and then
 * loads extra animations; each Update runs the spawn check but skips base updating while disabled.
 */
using UnityEngine;

public class ZombieFootballer : Zombie {
    public ZombieFootballer()
    {
    }

    public void Awake()
    {
        m_Kind = EZombieKind.eZombieKind_Footballer;
        m_ActionZombie = new ActionZombieFootballer(gameObject);

        base.Awake();

        LoadAdvancedAnim();
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        CheckSpawn();

        if (!m_Enable)
        {

            return;
        }

        base.Update();
    }

    public override void Die()
    {
        base.Die();
    }
}
