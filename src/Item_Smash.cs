/*
 * One-shot item that adds a smash to the player. PickUp records the pickup, and StartMode passes
 * m_SmashCoolTime to IncreaseSmashCount before StopMode destroys the object. Until picked up, the
 * item is destroyed once the player is more than 5 units past it on z.
 */
using UnityEngine;

public class Item_Smash : DropItem
{
    public float m_SmashCoolTime = 0.2f;
    public float m_SmashRange = 10.0f;
    public float m_SmashPower = 200.0f;
    public float m_SmashedZombieRemoveTime = 10.0f;
	// Use this for initialization
	void Start () 
    {
	
	}

    public override void Init(bool PlayJumpAnim, bool AutoPickup)
    {
        base.Init(PlayJumpAnim, AutoPickup);
    }
	// Update is called once per frame
	public override void Update () 
    {
        base.Update();

        if (m_Pickup == false)
        {
            if (this.transform.position.z + 5.0f < ObjectManagerScript.PlayerScript.GetPosition().z)
            {
                Destroy2();
            }
        }
	}
    public override void PickUp()
    {
        base.PickUp();
        m_Pickup = true;
        ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);
        StartMode();
    }

    /// <summary>
    /// The smash count is raised before destruction, so the effect outlives the object.
    /// </summary>
    public override void StartMode()
    {
        ObjectManagerScript.PlayerScript.IncreaseSmashCount(m_SmashCoolTime);
        StopMode();
    }

    public override void StopMode()
    {
        Destroy2();
    }
}
