using UnityEngine;

public class ActionSurvivor : ActionZombie
{
    // Survivor animation keys (zombie animation ids of the survivor clip list).
    public enum EZombieActionType_Survivor { eIdle = (int)AnimName.EZombieAniName.Stand, eDefence_Idle = (int)AnimName.EZombieAniName.Stand2, eDefence_Move = (int)AnimName.EZombieAniName.Move2 }

    /// <summary>
    /// Holds the survivor's GameObject and Zombie component for the base action logic.
    /// </summary>
    public ActionSurvivor(GameObject gameObject)
    {
        m_gameObject = gameObject;
        m_Zombie = m_gameObject.GetComponent<Zombie>();
    }

    // Use this for initialization
    public override void Start()
    {
		// Set before base.Start so the survivor begins standing.
		m_actionType = EZombieActionType.eActionType_Zombie_Stand;
        base.Start();
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
    }
}
