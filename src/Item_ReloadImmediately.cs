/*
 * One-shot drop item that reloads the current magazine at pickup. PickUp records the pickup with
 * the item manager and plays a reload sound chosen by the current gun's weapon ID. It then calls
 * StartMode, which reloads and calls StopMode to destroy the object in the same call. Unpicked
 * items are destroyed once the player is more than 5 units ahead on z.
 */
using UnityEngine;

public class Item_ReloadImmediately : DropItem
{
    public float IncreasAmmoRatio = 0.5f;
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
        // Weapon IDs are bucketed by hundreds: below 100 is SMG, below 200 AR, below 300 SG, below
        // 400 Rifle, and anything else Pistol. For example, ID 150 plays Reload_AR and ID 400
        // plays Reload_Pistol.
        if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 100)
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_SMG);
        else if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 200)
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_AR);
        else if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 300)
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_SG);
        else if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 400)
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_Rifle);
        else
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_Pistol);

        StartMode();
    }

    /// <summary>
    /// The reload happens before StopMode destroys the object, so both run within the pickup call.
    /// </summary>
    public override void StartMode()
    {
        ObjectManagerScript.PlayerScript.ReLoadCurrentMagazine();
        StopMode();
    }

    public override void StopMode()
    {
        Destroy2();
    }
}
