/*
 * Runs a bottle-throwing zombie variant over the Zombie base class, with ActionZombieMediBottle as
 * its action object and ZombieMediBottleAnimation as its dedicated animation table. Awake assigns
 * the kind and the action object ahead of base.Awake, then rebuilds the clip set. Common clips
 * come first unless a dedicated entry claims them. Dedicated clips follow, picked by name prefix
 * with a generic fallback. Each set is chosen by whether the game is in defence mode. WeaponReady
 * hangs weapons on the right hand and queues them, and Throw releases the queue and empties it, so
 * the two run in that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieMediBottle : Zombie
{
	private GameObject m_Brick;
	/// <summary>
	/// Keeps only the effect started in the last iteration of Throw.
	/// </summary>
	private GameObject m_DrunkenBottleEffect;
	
	
	
	public void Awake()
	{
		// Assigned before base.Awake, so both are already set during the base setup.
		m_Kind = EZombieKind.eZombieKind_Drunken;
		m_ActionZombie = new ActionZombieMediBottle( gameObject );
		base.Awake();
		InitAnim();
	}
	
	
	// Use this for initialization
	public override void Initialize ()
	{
		base.Initialize ();
	}
	public override void Start ()
	{
		base.Start();

	}
	
	// Update is called once per frame
	public override void Update ()
	{
		// CheckSpawn is evaluated each frame whether or not the zombie is enabled; the base update
		// is skipped while m_Enable is false.
		CheckSpawn();
		
		if( m_Enable == false )
		{
			return;
		}
		base.Update();
	}
	
	public void InitAnim()
	{
		// Set up front and not cleared on any path here, including when the animation manager is
		// absent.
		m_AnimLoadComplete = true;
		
		// Names are gathered first and removed in a separate loop, so no clip is removed while the
		// animation states are still being enumerated.
		List<string>	bakClipName = new List<string>();

		foreach( AnimationState state in animation )
		{
			bakClipName.Add(state.name);
		}
		
		for (int n = 0; n < bakClipName.Count; n++)
		{
			AnimationClip c = m_Animator.animation.GetClip(bakClipName[n]);
			// Removes only names for which m_Animator's animation still returns a clip.
			if (c)
			{ 
				m_Animator.animation.RemoveClip(bakClipName[n]);
			}
		}
		
		m_AnimListInfo = new List<Character.AnimInfo>();
		
		// When the manager is null, m_AnimListInfo stays empty and no clip is added.
		if( ObjectManagerScript.ZombieAnimManagerScirpt != null )
		{
			//공통
			ZombieAnimManager.AnimationClipInfo[] comAni = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] mainAni = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieMediBottleAnimation;
			
			// For each common entry, look for a dedicated entry with the same id; a claim by that
			// entry suppresses the common clips, so the dedicated pass can supply that id instead.
			for( int i = 0; i < comAni.Length; ++i )
			{
				AnimInfo newAnim = new AnimInfo();
				newAnim.name2 = (int)comAni[i].name;
				newAnim.aniList = new List<string>();

				bool isExcept = false;

				for( int j = 0; j < mainAni.Length; ++j )
				{
					/* for uniqe animation resource*/
					if( mainAni[j].name == comAni[i].name )
					{
						// Only the first same-id dedicated entry counts. It claims the id if one
						// of its items has a null ZombieObject, or an object name that strictly
						// prefixes this object's name; an empty item list leaves the common clips
						// in place.
						if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
						{
							for( int k = 0; k < mainAni[j].Def_AnimationList.Length; ++k )
							{
								if( mainAni[j].Def_AnimationList[k].ZombieObject == null )
								{
									isExcept = true;
									break;
								}

								string targetGot = mainAni[j].Def_AnimationList[k].ZombieObject.name;
								string targetThis = gameObject.name;

								// Example: "Medi" against "Medi_A" gives 4 < 6 and Substring(0, 4)
								// is "Medi", so it matches; identical names fail the length test.
								if( targetGot.Length < targetThis.Length )
								{
									if( targetGot == targetThis.Substring( 0, targetGot.Length ) )
									{
										isExcept = true;
										break;
									}
								}
							}

							for( int k = 0; k < mainAni[j].Def_AnimationList.Length; ++k )
							{
								if( mainAni[j].Def_AnimationList[k].ZombieObject == null )
								{
									isExcept = true;
									break;
								}
								
								string targetGot = mainAni[j].Def_AnimationList[k].ZombieObject.name;
								string targetThis = gameObject.name;
								
								if( targetGot.Length < targetThis.Length )
								{
									if( targetGot == targetThis.Substring( 0, targetGot.Length ) )
									{
										isExcept = true;
										break;
									}
								}
							}
						}
						else
						{
							for( int k = 0; k < mainAni[j].CharacterAnimList.Length; ++k )
							{
								if( mainAni[j].CharacterAnimList[k].ZombieObject == null )
								{
									isExcept = true;
									break;
								}
								
								string targetGot = mainAni[j].CharacterAnimList[k].ZombieObject.name;
								string targetThis = gameObject.name;
								
								if( targetGot.Length < targetThis.Length )
								{
									if( targetGot == targetThis.Substring( 0, targetGot.Length ) )
									{
										isExcept = true;
										break;
									}
								}
							}

							for( int k = 0; k < mainAni[j].CharacterAnimList.Length; ++k )
							{
								if( mainAni[j].CharacterAnimList[k].ZombieObject == null )
								{
									isExcept = true;
									break;
								}
								
								string targetGot = mainAni[j].CharacterAnimList[k].ZombieObject.name;
								string targetThis = gameObject.name;
								
								if( targetGot.Length < targetThis.Length )
								{
									if( targetGot == targetThis.Substring( 0, targetGot.Length ) )
									{
										isExcept = true;
										break;
									}
								}
							}
						}
						break;
					}
				}

				// Unclaimed entries take Def_Animation clips in defence mode and the regular
				// animation clips otherwise; claimed entries are left out of m_AnimListInfo here.
				if( !isExcept )
				{	
					if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
					{
						for( int j = 0; j < comAni[i].Def_Animation.Length; ++j )
						{
							m_Animator.animation.AddClip( comAni[i].Def_Animation[j], comAni[i].Def_Animation[j].name );
							newAnim.aniList.Add( comAni[i].Def_Animation[j].name );
						}
					}
					else
					{
						for( int j = 0; j < comAni[i].animation.Length; ++j )
						{
							m_Animator.animation.AddClip( comAni[i].animation[j], comAni[i].animation[j].name );
							newAnim.aniList.Add( comAni[i].animation[j].name );
						}
					}
					m_AnimListInfo.Add( newAnim );
				}
			}
			
			//전용
			mainAni = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieMediBottleAnimation;

			// Each dedicated entry is appended to m_AnimListInfo, with an empty clip list when
			// nothing is selected.
			for( int i = 0; i < mainAni.Length; ++i )
			{
				AnimInfo newAnim = new AnimInfo();
				newAnim.name2 = (int)mainAni[i].name;
				newAnim.aniList = new List<string>();

				bool isExcept = false;

				if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
				{
					// A prefix match wins: its clips are registered and the scan ends at the first
					// such item.
					for( int j = 0; j < mainAni[i].Def_AnimationList.Length; ++j )
					{
						// A null ZombieObject tests false here, so generic items are not
						// considered in this loop.
						if( mainAni[i].Def_AnimationList[j].ZombieObject )
						{
							string targetGot = mainAni[i].Def_AnimationList[j].ZombieObject.name;
							string targetThis = gameObject.name;
							
							if( targetGot.Length < targetThis.Length )
							{
								if( targetGot == targetThis.Substring( 0, targetGot.Length ) )
								{
									for( int k = 0; k < mainAni[i].Def_AnimationList[j].animation.Length; ++k )
									{
										m_Animator.animation.AddClip( mainAni[i].Def_AnimationList[j].animation[k], mainAni[i].Def_AnimationList[j].animation[k].name );
										newAnim.aniList.Add( mainAni[i].Def_AnimationList[j].animation[k].name );
									}
									isExcept = true;
									break;
								}
							}
						}
					}
					
					// Otherwise the first item without a ZombieObject supplies the default set.
					if( isExcept == false )
					{
						for( int j = 0; j < mainAni[i].Def_AnimationList.Length; ++j )
						{
							if( mainAni[i].Def_AnimationList[j].ZombieObject == null )
							{
								for( int k = 0; k < mainAni[i].Def_AnimationList[j].animation.Length; ++k )
								{
									
									m_Animator.animation.AddClip( mainAni[i].Def_AnimationList[j].animation[k], mainAni[i].Def_AnimationList[j].animation[k].name );
									newAnim.aniList.Add( mainAni[i].Def_AnimationList[j].animation[k].name );
								}	
								break;
							}
						}
					}
				}
				else
				{
					// Outside defence mode the same two-step choice runs over CharacterAnimList.
					for( int j = 0; j < mainAni[i].CharacterAnimList.Length; ++j )
					{
						if( mainAni[i].CharacterAnimList[j].ZombieObject )
						{
							string targetGot = mainAni[i].CharacterAnimList[j].ZombieObject.name;
							string targetThis = gameObject.name;
							
							if( targetGot.Length < targetThis.Length )
							{
								if( targetGot == targetThis.Substring( 0, targetGot.Length ) )
								{
									for( int k = 0; k < mainAni[i].CharacterAnimList[j].animation.Length; ++k )
									{
										m_Animator.animation.AddClip( mainAni[i].CharacterAnimList[j].animation[k], mainAni[i].CharacterAnimList[j].animation[k].name );
										newAnim.aniList.Add( mainAni[i].CharacterAnimList[j].animation[k].name );
									}
									isExcept = true;
									break;
								}
							}
						}
					}
					
					if( isExcept == false )
					{
						for( int j = 0; j < mainAni[i].CharacterAnimList.Length; ++j )
						{
							if( mainAni[i].CharacterAnimList[j].ZombieObject == null )
							{
								for( int k = 0; k < mainAni[i].CharacterAnimList[j].animation.Length; ++k )
								{
									m_Animator.animation.AddClip( mainAni[i].CharacterAnimList[j].animation[k], mainAni[i].CharacterAnimList[j].animation[k].name );
									newAnim.aniList.Add( mainAni[i].CharacterAnimList[j].animation[k].name );
								}	
								break;
							}
						}
					}
				}
				
				m_AnimListInfo.Add( newAnim );
			}
		}
	}
	
	
	
	public override void Die()
	{
		base.Die();
	}

	/// <summary>
	/// Readies exactly one weapon.
	/// </summary>
	public override bool WeaponReady( Vector3 AttackTarget )
	{
		return WeaponReady( 1, AttackTarget );
	}

	/// <summary>
	/// Each iteration does one right-hand bone lookup and one GetThrowWeapon request. A missing
	/// bone or a null weapon skips that weapon, and true is returned either way.
	/// </summary>
	public override bool WeaponReady( int WeaponCount, Vector3 AttackTarget )
	{
		for( int i = 0; i < WeaponCount; ++i )
		{
			Transform throwTranform = transform.gameObject.transform.FindChild( "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger0" );
			
			if( throwTranform != null)
			{
				GameObject objWeapon = ObjectManagerScript.GetThrowWeapon( GetZombieType().m_RAttack_Weapon );
				
				if( objWeapon != null )
				{
					// Zero local position pins the weapon to the hand bone until Throw unparents
					// it.
					objWeapon.transform.parent = throwTranform;
					objWeapon.transform.localPosition = new Vector3(0,0,0);
					objWeapon.transform.Rotate(new Vector3(0, 0, 0));
					
					// Weapon stats come from the zombie type's ranged-attack damage, HP and speed.
					objWeapon.GetComponent<Brick>().SetWeapon( m_StageLevelNum, m_MapSetIndex, 
					                                          GetZombieType().m_RAttack_Weapon_Damage,
					                                          GetZombieType().m_RAttack_Weapon_HP,
					                                          GetZombieType().m_RAttack_Weapon_Speed,
					                         		0f);
					
					objWeapon.GetComponent<ThrowWeapon>().m_WeaponType = ( int )ThrowWeapon.WeaponType.eGhost_DrunkenBottle;
					
					// Zero time and speed freeze the clip at its start.
					objWeapon.animation[ "Alchohole_Bottle_Clash_01" ].time = 0.0f;
					objWeapon.animation[ "Alchohole_Bottle_Clash_01" ].speed = 0.0f;
					objWeapon.animation.Play( "Alchohole_Bottle_Clash_01" );
					
					objWeapon.GetComponent<ThrowWeapon>().SetEnable( true );
					objWeapon.collider.enabled = true;
					
					// Throw releases everything queued here.
					m_weaponList.Add( objWeapon );
				}
			}
		}
		
		return true;
	}

	/// <summary>
	/// Forwards directly to Throw.
	/// </summary>
	public void PreThrow()
	{
		Throw();
	}

	public void Throw()
	{
		// The target is chosen once, before the queued weapons are released.
		SetTarget();
		foreach( GameObject obj in m_weaponList )
		{
			obj.GetComponent<ThrowWeapon>().m_WeaponType = (int)ThrowWeapon.WeaponType.eGhost_DrunkenBottle;
			// Clearing the parent keeps the weapon's world position, so it leaves from the hand.
			obj.transform.parent = null;
			obj.GetComponent<ThrowWeapon>().SetParentZombie( this.transform.GetComponent<Zombie>());
			// Element 0 of StartEffect's result is taken, so that call must return at least one
			// effect; it is bound to the weapon transform and passed to the weapon's Throw.
			m_DrunkenBottleEffect = ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.Drunken_Bottle, obj.transform, true, 1 )[0];
			obj.GetComponent<ThrowWeapon>().Throw( m_DrunkenBottleEffect );
			// One sound is played per weapon.
			ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_zombie_drunken_fly );
		}
		// Emptying the queue keeps released weapons from being thrown again by a later call.
		m_weaponList.Clear();
	}
	
	protected override void CheckSpawn()
	{
		base.CheckSpawn();
	}
}
