/*
 * One-shot shield item. PickUp gives the player a shield worth m_FullShieldScore, then destroys
 * the object through StartMode and StopMode. In PVP the object can instead be stored with the
 * player, parked and flagged; if storing fails, it is destroyed. Unpicked shields are destroyed
 * once the player has moved more than 5 units past them on z.
 */
using UnityEngine;

public class Item_Shield : DropItem
{
    int m_ItemGrade;
    public int m_FullShieldScore;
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
    public override void PVP_SaveItem()
    {
        base.PVP_SaveItem();
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_get);
        if (ObjectManagerScript.PlayerScript.SavePvpItem(this.gameObject, eITEM_TYPE.Shield))
        {
            Vector3 Pos = this.transform.position;
            Pos.y = -1000;
            Pos.z = 100000;
            this.transform.position = Pos;
            // The flag is set only when the player actually stored the object.
            m_PVP_DestroyFlag = true;
        }
        else
        {
            Destroy2();
        }
    }
    
    public override void PickUp()
    {
        base.PickUp();
        m_Pickup = true;
        //żůľČ°Ą-_-ża Ăćµąąćľî˝Ä ¸¸µé˝ă...
        if(ObjectManagerScript.PlayerScript.GetShield() == false)
        {
            ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);
        }
        ObjectManagerScript.PlayerScript.SetShield(true, m_FullShieldScore);
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_get);
        StartMode();
    }

    public override void StartMode()
    {
        StopMode();
    }

    public override void StopMode()
    {
        Destroy2();
    }
}
