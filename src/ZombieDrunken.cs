/*
 * Defines a drunken zombie that readies bottles by attaching them to its right-hand bone and later
 * throws them. Awake sets the zombie kind and its drunken action object, then calls base.Awake,
 * then loads advanced animations. WeaponReady fetches throw weapons from the object manager,
 * configures them from the zombie type's ranged-attack stats and queues them in m_weaponList.
 * Throw then releases every queued weapon with a bottle effect and a sound, and empties the list.
 */
using UnityEngine;

public class ZombieDrunken : Zombie
{
	private GameObject m_Brick;
	private GameObject m_DrunkenBottleEffect = null;
	public ZombieDrunken()
		:base()
	{
	}
	
	public new void Awake ()
	{
		// The kind and the action object are assigned before base.Awake is called.
		m_Kind = Zombie.EZombieKind.eZombieKind_Drunken;
		m_ActionZombie = new ActionZombieDrunken(gameObject);
		
		base.Awake ();
		
		LoadAdvancedAnim ();
	}
	
	public override void Initialize ()
	{
		base.Initialize ();
	}
	
	public override void Start ()
	{
		base.Start ();
	}
	
	public override void Update ()
	{
		// CheckSpawn runs even while the zombie is disabled; only the base update is skipped.
		CheckSpawn ();
		
		if (m_Enable == false) {
			return;
		}
		base.Update ();
	}
	
	public override void Die()
	{		
		base.Die ();		
	}
	
	public override bool WeaponReady(Vector3 AttackTarget)
	{
		return WeaponReady (1, AttackTarget);
	}
	
	public override bool WeaponReady(int WeaponCount, Vector3 AttackTarget)
	{
		// Each pass looks up the hand bone and fetches one weapon and skips the pass if either is
		// missing, so fewer than WeaponCount may be queued while true is still returned.
		for (int i = 0; i < WeaponCount; i++) {
			Transform WeaponPos = gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger0");
			if(!WeaponPos)
				continue;
			
			GameObject Brick = ObjectManagerScript.GetThrowWeapon(GetZombieType().m_RAttack_Weapon);
			if(!Brick)
				continue;
			
			Brick.transform.parent = WeaponPos;
			Brick.transform.localPosition = new Vector3(0f, 0f, 0f);
			Brick.transform.Rotate(new Vector3(0f, 0f, 0f));
			Brick.GetComponent<Brick>().SetWeapon(m_StageLevelNum, m_MapSetIndex, GetZombieType().m_RAttack_Weapon_Damage, GetZombieType().m_RAttack_Weapon_HP, GetZombieType().m_RAttack_Weapon_Speed, 0f);
			Brick.GetComponent<ThrowWeapon>().m_WeaponType = 10;
			// Time 0 with speed 0 holds the bottle animation on its first frame while it is
			// carried.
			Brick.animation["Alchohole_Bottle_Clash_01"].time = 0f;
			Brick.animation["Alchohole_Bottle_Clash_01"].speed = 0f;
			Brick.animation.Play ("Alchohole_Bottle_Clash_01");
			Brick.GetComponent<ThrowWeapon>().SetEnable(true);
			Brick.collider.enabled = true;
			
			// Queued weapons stay parented to the hand until Throw releases them.
			m_weaponList.Add(Brick);
		}
		
		return true;
	}

	public void PreThrow()
	{
		Throw ();
	}
	
	public void Throw()
	{		
		// SetTarget is called once, before any weapon is released.
		SetTarget();
		foreach(GameObject weapon in m_weaponList){
			weapon.GetComponent<ThrowWeapon>().m_WeaponType = 10;
			weapon.transform.parent = null;
			weapon.GetComponent<ThrowWeapon>().SetParentZombie( gameObject.transform.GetComponent<Zombie>() );
			// Each weapon gets its own effect on its transform, but the field keeps only the last
			// one started.
			m_DrunkenBottleEffect = ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.Drunken_Bottle, weapon.transform, true, 1 )[0];		
			weapon.GetComponent<ThrowWeapon>().Throw( m_DrunkenBottleEffect );
			ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.se_zombie_drunken_fly);
		}
		// Clearing here means the next WeaponReady starts from an empty queue.
		m_weaponList.Clear();
	}
	
	protected override void CheckSpawn ()
	{
		base.CheckSpawn ();
	}
}
