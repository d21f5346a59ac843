/*
 * Drop item that, when picked up, sets the player's power-up ratio to m_IncreasePower, turns on an
 * unlimited magazine and flickers the gun for m_IncreaseTime seconds. PickUp calls StartMode,
 * which parks the object at a fixed position instead of destroying it. StopMode undoes the player
 * changes and then destroys the object. In PVP, PVP_SaveItem hands the object to the player to
 * keep, or destroys it when SavePvpItem returns false.
 */
using UnityEngine;

public class Item_Nitro : DropItem
{
    float m_CurrentCheckTime = 0.0f;
    /// <summary>
    /// Passed to SetPowerUpRatio_Item at start; StopMode sets the ratio back to 1.0.
    /// </summary>
    public float m_IncreasePower = 2.0f;
    public float m_IncreaseTime = 3.0f;
	// Use this for initialization
	void Start () 
    {
        
	}

    /// <summary>
    /// Clears the picked-up flag after the base setup, so the object starts each Init in its
    /// not-yet-taken state.
    /// </summary>
    public override void Init(bool PlayJumpAnim, bool AutoPickup)
    {
        base.Init(PlayJumpAnim, AutoPickup);
        m_Pickup = false;
        m_CurrentCheckTime = 0.0f;
    }
	// Update is called once per frame
	public override void Update () 
    {
        base.Update();
	}

    /// <summary>
    /// A stored object is parked rather than destroyed so it stays alive while the player holds it.
    /// </summary>
    public override void PVP_SaveItem()
    {
        base.PVP_SaveItem();
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_get);
        if (ObjectManagerScript.PlayerScript.SavePvpItem(this.gameObject, eITEM_TYPE.PowerShot))
        {
            Vector3 Pos = this.transform.position;
            Pos.y = -1000;
            Pos.z = 100000;
            this.transform.position = Pos;
        }
        else
        {
            Destroy2();
        }
    }
    public override void PickUp()
    {
        base.PickUp();
        ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);
        ObjectManagerScript.PlayerScript.FlickerGun(m_IncreaseTime);
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_get);

        StartMode();
    }

    /// <summary>
    /// Order matters here: the object is flagged and removed from matching list items before the
    /// player state changes, and the current action is forced to eAction_NONE last.
    /// </summary>
    public override void StartMode()
    {
        m_Pickup = true;
        ObjectManagerScript.ItemManagerScript.DestroySameListItem(this.gameObject);
        m_CurrentCheckTime = 0.0f;

        Vector3 Pos = this.transform.position;
        Pos.y = -1000;
        Pos.z = 100000;
        this.transform.position = Pos;

        ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(m_IncreasePower);
        m_UseDistScaling = false; //°ÇÁ¶ą° ˛űÁü
        ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(true);
        ObjectManagerScript.PlayerScript.GetActionPlayer().ForceChangeAction(ActionPlayer.EPlayerAction.eAction_NONE);
        return;
    }

    /// <summary>
    /// Reverses StartMode: flicker off, ratio back to 1.0, the object removed from the item
    /// manager's list, unlimited magazine off, then the object is destroyed.
    /// </summary>
    public override void StopMode()
    {
        ObjectManagerScript.PlayerScript.PowerShotFlicker(false);
        ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(1.0f); //ŔĚ°Ç PowerShotŔ» ałľü ÇĎ±âŔ§ÇĎ¸é »çżëľČµÇ°í ZOOM¸¸µé˝ě
        ObjectManagerScript.ItemManagerScript.DestroyListItem(this.gameObject);
        ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);
        Destroy2();
    }
}
