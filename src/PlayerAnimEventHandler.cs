/*
 * Handles player animation events: throwing the smash weapon away, and starting or stopping
 * berserker effects by event index. ThrowBat detaches the weapon and pushes it sideways, and
 * ThrowBat_Cont removes its physics and hides it 0.2 seconds later. BerserkerModeAnimEvent keeps
 * the looping effect started by index 1 so that index 2 can destroy it.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimEventHandler : BaseBehaviour
{
	private bool m_IsBulletShellChangeTime = false;
	private GameObject m_BerserkerLoopAnimationObject;
    /////////////////////////////////////////
    public PlayerAnimEventHandler()
    { // 생성자 입니다.
    }
    /////////////////////////////////////////
    void Start()
	{
	}
	/////////////////////////////////////////
	void Update()
	{
		if(m_IsBulletShellChangeTime == true)
        {
            UpdateReloadAnim();
        }		
	}
    /////////////////////////////////////////
    public void UpdateReloadAnim()
    {
    }
    /////////////////////////////////////////
    public void PlayReloadAnimProcess(int ProcessNum)
	{
	}
	/////////////////////////////////////////

	public void ThrowBat(int Type)
	{
		GameObject Bat = ObjectManagerScript.PlayerScript.GetSmashWeapon();
		// transform.root has no parent, so this detaches the weapon to the scene root.
		Bat.transform.parent = transform.root.parent;
		if(Bat.GetComponent<Rigidbody>() == null)
			Bat.gameObject.AddComponent<Rigidbody>();
		
		// Type 0 pushes right and any other value pushes left. The Acceleration force is added
		// once, so it acts for one physics step.
		if(Type == 0)
			Bat.rigidbody.AddForce(Vector3.right*150.0f, ForceMode.Acceleration);
		else
			Bat.rigidbody.AddForce(Vector3.left*150.0f, ForceMode.Acceleration);

		StartCoroutine("ThrowBat_Cont");
	}
	/////////////////////////////////////////
	IEnumerator ThrowBat_Cont()
	{
		// Fetched again from the player, so GetSmashWeapon must still return the same object 0.2
		// seconds later.
		GameObject Bat = ObjectManagerScript.PlayerScript.GetSmashWeapon();
		yield return new WaitForSeconds(0.2f);
		Bat.rigidbody.Sleep();
		// The Rigidbody is removed whether ThrowBat added it or it was already there, so the next
		// throw adds a fresh one.
		Destroy(Bat.rigidbody);
		Bat.SetActive(false);
	}
	/////////////////////////////////////////
	public void BerserkerModeAnimEvent( int Index )
	{
		// Indices outside 0 to 4 do nothing.
		if(Index == 0)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.BerserkerAction_Start, ObjectManagerScript.Player.transform, true, 0);
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_berserker_fury_01);
		}
		else if(Index == 1)
		{
			// Only the first returned effect object is kept, so that index 2 can force-destroy it
			// and clear the reference.
			m_BerserkerLoopAnimationObject = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.BerserkerAction_Start2, ObjectManagerScript.Player.transform, true, 1)[0];
		}
		else if(Index == 2)
		{
			if(m_BerserkerLoopAnimationObject)
			{
				m_BerserkerLoopAnimationObject.GetComponent<PlaneEffectPool>().DestroyForce();
				m_BerserkerLoopAnimationObject = null;
			}
		}
		else if(Index == 3)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.BerserkerAction_Swing1, ObjectManagerScript.Player.transform, true, 0);
		}
		else if(Index == 4)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.BerserkerAction_Swing2, ObjectManagerScript.Player.transform, true, 0);
		}
		
	}
	/////////////////////////////////////////
	public void BerserkerAnimationEvent( int Num )
	{
	}
	/////////////////////////////////////////
	public void ThrowGrenade()
	{
	}
}
