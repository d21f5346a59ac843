/*
 * Timed power-shot item. PickUp plays the pickup feedback and calls StartMode, which starts the
 * player effect, raises the power-up ratio, enables an unlimited magazine and parks the object at
 * a fixed position so it keeps running Update. Update then adds deltaTime until m_CurrentCheckTime
 * reaches m_IncreaseTime and calls StopMode, which reverses each player change and destroys the
 * object. Before pickup, Update destroys the item once the player has passed it.
 */
using UnityEngine;

public class Item_PowerShot : DropItem
{
    /// <summary>
    /// Seconds since StartMode; zeroed in both Init and StartMode.
    /// </summary>
    float m_CurrentCheckTime = 0.0f;
    public float m_IncreasePower = 2.0f;
    public float m_IncreaseTime = 3.0f;
	// Use this for initialization
	void Start () 
    {
        
	}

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

        if (m_Pickup == false)
        {
            // Example: an item at z 10 and a player at z 15.5 give 15 < 15.5, so the passed item
            // is destroyed.
            if ((this.transform.position.z + 5.0f < ObjectManagerScript.PlayerScript.GetPosition().z) && (m_Pickup == false))
            {
                Destroy2();
            }
        }

        if (m_Pickup == true)
        {
            m_CurrentCheckTime += Time.deltaTime;
            // With the default m_IncreaseTime of 3, StopMode runs on the first frame where the
            // summed deltaTime reaches 3 seconds.
            if (m_CurrentCheckTime >= m_IncreaseTime)
            {
                //PowerShotćeáăŔĚ ˛ű¸łľÉ·Î....
                StopMode();            
            }
        }
	}

    /// <summary>
    /// If SavePvpItem accepts the object, it is parked rather than destroyed so it stays alive;
    /// otherwise it is destroyed at once.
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
    /// m_Pickup must be true before the next Update so the timer branch starts counting. Parking
    /// the object keeps it from being destroyed by the passed-item check.
    /// </summary>
    public override void StartMode()
    {
        ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Player_PowerShot, ObjectManagerScript.Player.transform, true, 0);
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
        ObjectManagerScript.PlayerScript.PowerShotFlicker(true);
    }

    /// <summary>
    /// Reverses StartMode: flicker off, ratio back to 1.0, list removal and unlimited magazine off,
    /// with destruction last after all player changes.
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
