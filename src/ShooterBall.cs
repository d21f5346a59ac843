/*
 * Handles a ball thrown by a shooter-type zombie. Throw makes the parent zombie play its throw,
 * attaches a trail effect chosen by m_WeaponType, runs the base throw and zeroes the rotation.
 * BatHit turns the ball into a smashed object when the player is close enough.
 */
using UnityEngine;

public class ShooterBall : ThrowWeapon { 
	private GameObject m_Green;
	private GameObject m_Red;

	// Use this for initialization
	protected void Start () {
		
		base.Start();
	}
	
	// Update is called once per frame
	protected void Update () {
		base.Update();
	}
	
	public override void Throw (GameObject ThrowEffect = null)
	{
		if(m_ParentZombie)
		{
			if(m_ParentZombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle)
				((ZombieGargoyle)m_ParentZombie).ThrowBall();
			else if(m_ParentZombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter)
				((ZombieShooter)m_ParentZombie).ThrowBall();
			else if(m_ParentZombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)
			{
                // The DoctorShooter kind covers two components, so the cast target is picked by
                // which one the object has.
                if (m_ParentZombie.GetComponent<ZombieDoctorShooter>())
                    ((ZombieDoctorShooter)m_ParentZombie).ThrowBall();
                else if (m_ParentZombie.GetComponent<ZombieRocket>())
                    ((ZombieRocket)m_ParentZombie).ThrowBall();
            }
		}
		
		// Weapon types 1, 2, 11, 12, 21 and 22 each pick an effect started on this transform. Any
		// other value starts none and leaves m_EffectObject as it was.
		if(m_WeaponType == 1)
		{
			m_EffectObject = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter_Ball, transform,true,1)[0];
		}
        else if (m_WeaponType == 2)
        {
            m_EffectObject = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter2_Ball, transform, true, 1)[0];
        }
		
		else if(m_WeaponType == 11)
		{
			m_EffectObject = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Gargoyle_Ball, transform,true,1)[0];
		}
		else if(m_WeaponType == 12)
		{
			m_EffectObject = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Gargoyle_Ball2, transform,true,1)[0];
		}
		else if(m_WeaponType == 21)
		{
			m_EffectObject = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.DoctorShooterBall, transform,true,1)[0];
		}
		else if(m_WeaponType == 22)
		{
			m_EffectObject = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.HostBall, transform,true,1)[0];
		}
		
		base.Throw( ThrowEffect );
		
		// Rotation is turned off and reset to identity after the base throw.
		m_rotate = false;
		
		
		Vector3 rotate = gameObject.transform.rotation.eulerAngles;
		rotate.x = 0;
		rotate.y = 0;
		rotate.z = 0;
		gameObject.transform.rotation = Quaternion.Euler(rotate);
	}
	
	public void BatHit()
	{
        // Only hits within the item manager's smash distance of the player count; farther balls
        // ignore the bat.
        if (ObjectManagerScript.ItemManagerScript.GetSmashDistance() < (transform.position - ObjectManagerScript.PlayerScript.GetPosition()).magnitude)
		{
			return;
		}
		
		m_throw = false;
		
		m_BatHit = true;
		
		gameObject.layer = 24;
		gameObject.tag = "SmashedZombie";
		
		// Each accepted hit triples the scale, e.g. 1 to 3.
		Vector3 v = transform.localScale * 3f;
		transform.localScale = v;
	}
}
