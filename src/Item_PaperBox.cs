/*
 * Reward box that reports its grade on pickup. Callers set m_ItemGrade through SetItemGrade,
 * PickUp passes it to PickUpPaperBox, and the object is destroyed at once through StartMode and
 * StopMode. Until picked up, it is destroyed once the player is more than 5 units past it on z.
 */
using UnityEngine;

public class Item_PaperBox : DropItem
{
    int m_ItemGrade;
	// Use this for initialization
	void Start () 
    {
	
	}
    public override void Init(bool PlayJumpAnim, bool AutoPickup)
    {
        base.Init(PlayJumpAnim, AutoPickup);
        m_Pickup = false;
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
        ObjectManagerScript.InGameRewardScript.PickUpPaperBox(m_ItemGrade);
        StartMode();

        //żůľČ°Ą-_-ża Ăćµąąćľî˝Ä ¸¸µé˝ă...
        if (m_ObjectID != 2011)
        {
            ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);
        }
    }

    public override void StartMode()
    {
        StopMode();
    }

    public override void StopMode()
    {
        Destroy2();
    }


    /// <summary>
    /// Must be called before pickup; otherwise PickUpPaperBox receives the field's default of 0.
    /// </summary>
    public void SetItemGrade(int ItemGrade)
    {
        m_ItemGrade = ItemGrade;
    }
}
