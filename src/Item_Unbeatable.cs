/*
 * Timed invincibility item. PickUp marks it taken, and StartMode turns on the player's item
 * invincibility and parks the object so Update keeps running. Update adds deltaTime each frame and
 * calls StopMode after m_UnbeatableTime seconds (5 by default). StopMode turns invincibility off,
 * removes the object from the item manager's list and destroys it.
 */
using UnityEngine;

public class Item_Unbeatable : DropItem
{
    float m_CurrentCheckTime = 0.0f;
    public float m_UnbeatableTime = 5.0f;
	// Use this for initialization
	void Start () 
    {
	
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

        if (m_Pickup == true)
        {
            m_CurrentCheckTime += Time.deltaTime;
            if (m_CurrentCheckTime >= m_UnbeatableTime)
            {
                StopMode();
            }
        }
	}
    public override void PickUp()
    {
        base.PickUp();
        m_Pickup = true;
        StartMode();
    }

    public override void StartMode()
    {
        // The timer starts from zero here, since this class has no Init override to reset it.
        ObjectManagerScript.ItemManagerScript.DestroySameListItem(this.gameObject);
        m_CurrentCheckTime = 0.0f;

        Vector3 Pos = this.transform.position;
        Pos.y = -1000;
        Pos.z = 100000;
        this.transform.position = Pos;

        ObjectManagerScript.PlayerScript.SetItemUnbeatable(true);
    }

    public override void StopMode()
    {
        ObjectManagerScript.PlayerScript.SetItemUnbeatable(false);
        ObjectManagerScript.ItemManagerScript.DestroyListItem(this.gameObject);
        Destroy2();
    }
}
