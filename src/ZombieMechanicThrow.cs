/*
 * Drives a bottle-throwing zombie on top of the Zombie base class. Awake sets the kind and the
 * action object before base.Awake runs, then InitAnim rebuilds the clip set from the shared common
 * and dedicated tables. It picks defence-mode or regular clips and matches table entries to this
 * object by name prefix. WeaponReady parents weapons from ObjectManagerScript.GetThrowWeapon to
 * the right-hand bone and queues them in m_weaponList. Throw must come after WeaponReady, since it
 * releases only what is queued and then empties the list. Update runs CheckSpawn before the
 * m_Enable gate, so spawning is checked even while the zombie is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieMechanicThrow : Zombie
{
	/// <summary>
	/// Holds the effect started for the most recently thrown weapon; each Throw iteration
	/// overwrites it.
	/// </summary>
	private GameObject m_DrunkenBottleEffect;
    public bool m_IsDeadSurvivorZombie = false;
    public Survivor.eSurvivorType SurvivorZombieType;
	
	public void Awake()
	{
		// Both are assigned before base.Awake runs, so they are already in place during the base
		// setup.
		m_Kind = EZombieKind.eZombieKind_Drunken;
		m_ActionZombie = new ActionZombieDrunken( gameObject );
		base.Awake();
		InitAnim();
	}
	
	
	// Use this for initialization
	public override void Start ()
	{
		base.Start();

	}
	
	// Update is called once per frame
	public override void Update ()
	{
		// CheckSpawn runs every frame before the enable test; while m_Enable is false the base
		// update is skipped entirely.
		CheckSpawn();
		
		if( m_Enable == false )
		{
			return;
		}
		base.Update();
	}
	
	void OnTriggerEnter( Collider other )
	{
		base.OnTriggerEnter( other );
	}
	
	public override void Die()
	{
		base.Die();
	}


	public override void Initialize ()
	{
		base.Initialize ();
	}

	public void InitAnim()
	{
		// Set at the start, before any clip is loaded, and not cleared on any path here, including
		// when the animation manager is missing.
		m_AnimLoadComplete = true;
		
		// Names are copied into a list first, so clips are removed only after the enumeration over
		// the animation states has finished.
		List<string>	bakClipName = new List<string>();

		foreach( AnimationState state in animation )
		{
			bakClipName.Add(state.name);
		}
		
		for (int n = 0; n < bakClipName.Count; n++)
		{
			AnimationClip c = m_Animator.animation.GetClip(bakClipName[n]);
			// A clip is removed only if m_Animator's animation still returns one under that name.
			if (c)
			{ 
				m_Animator.animation.RemoveClip(bakClipName[n]);
			}
		}
		
		// A new list on each call; each entry pairs an animation id (name2) with the clip names
		// registered for it.
		m_AnimListInfo = new List<Character.AnimInfo>();
		
		// With no animation manager, m_AnimListInfo stays empty and no clip is added.
		if( ObjectManagerScript.ZombieAnimManagerScirpt != null )
		{
			//공통
			ZombieAnimManager.AnimationClipInfo[] comAni = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] mainAni = ObjectManagerScript.ZombieAnimManagerScirpt.GhostMechanicThrowAnimation;

			// Common pass: a common entry is skipped when a dedicated entry with the same id
			// claims it, which leaves that id to the dedicated pass below.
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
						// Only the first dedicated entry with this id is examined. It claims the
						// id if any list item has a null ZombieObject, or an object whose name is
						// a strict prefix of this object's name; an empty item list leaves the
						// common clips in place.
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

								// Strict prefix test: "Ghost" against "Ghost_2" gives 5 < 7 and
								// Substring(0, 5) == "Ghost", which is a match; "Ghost" against
								// "Ghost" fails the length check and does not match.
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

				// Unclaimed common entries add the Def_Animation clips in defence mode and the
				// regular clips otherwise, registering each clip under its own name; claimed
				// entries get no m_AnimListInfo entry from this pass.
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
			mainAni = ObjectManagerScript.ZombieAnimManagerScirpt.GhostMechanicThrowAnimation;

			// Dedicated pass: every entry gets an m_AnimListInfo entry, even when no clips end up
			// in its list.
			for( int i = 0; i < mainAni.Length; ++i )
			{
				AnimInfo newAnim = new AnimInfo();
				newAnim.name2 = (int)mainAni[i].name;
				newAnim.aniList = new List<string>();

				bool isExcept = false;

				if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
				{
					// First choice is the first item whose object name strictly prefixes this
					// object's name; its clips are added and the search stops.
					for( int j = 0; j < mainAni[i].Def_AnimationList.Length; ++j )
					{
						// Unity's object truth test, so items with a null ZombieObject are skipped
						// here.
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

					// Without a prefix match, the first item with a null ZombieObject serves as
					// the generic set; if there is none, the entry stays empty.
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



	/// <summary>
	/// Readies a single weapon.
	/// </summary>
	public override bool WeaponReady( Vector3 AttackTarget )
	{
		return WeaponReady( 1, AttackTarget );
	}

	/// <summary>
	/// Each iteration looks up the right-hand finger bone by its path under this transform. If the
	/// bone or the weapon is missing, that iteration adds nothing. True is returned regardless,
	/// including when WeaponCount is zero or negative.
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
					// Parenting to the bone with zero local position makes the weapon follow the
					// hand until Throw detaches it.
					objWeapon.transform.parent = throwTranform;
					objWeapon.transform.localPosition = new Vector3(0,0,0);
					objWeapon.transform.Rotate(new Vector3(0, 0, 0));
					
					// Damage, HP and speed come from the zombie type's ranged-attack fields, with
					// the stage and map-set index passed alongside.
					objWeapon.GetComponent<Brick>().SetWeapon( m_StageLevelNum, m_MapSetIndex, 
					                                          GetZombieType().m_RAttack_Weapon_Damage,
					                                          GetZombieType().m_RAttack_Weapon_HP,
					                                          GetZombieType().m_RAttack_Weapon_Speed,
					                         		0f);
					
					objWeapon.GetComponent<ThrowWeapon>().m_WeaponType = ( int )ThrowWeapon.WeaponType.eGhost_DrunkenBottle;
					
					// A time and speed of zero hold the clip on its first frame.
					objWeapon.animation[ "Alchohole_Bottle_Clash_01" ].time = 0.0f;
					objWeapon.animation[ "Alchohole_Bottle_Clash_01" ].speed = 0.0f;
					objWeapon.animation.Play( "Alchohole_Bottle_Clash_01" );
					
					objWeapon.GetComponent<ThrowWeapon>().SetEnable( true );
					objWeapon.collider.enabled = true;
					
					// Queued here and consumed by Throw.
					m_weaponList.Add( objWeapon );
				}
			}
		}
		
		return true;
	}


	/// <summary>
	/// Only forwards to Throw.
	/// </summary>
	public void PreThrow()
	{
		Throw();
	}

	public void Throw()
	{
		// The target is set once, before any weapon is released.
		SetTarget();
		foreach( GameObject obj in m_weaponList )
		{
			obj.GetComponent<ThrowWeapon>().m_WeaponType = (int)ThrowWeapon.WeaponType.eGhost_DrunkenBottle;
			// Clearing the parent leaves the weapon in world space at the hand's current position.
			obj.transform.parent = null;
			obj.GetComponent<ThrowWeapon>().SetParentZombie( this.transform.GetComponent<Zombie>());
			// Element 0 of StartEffect's result is taken, so that call must return at least one
			// effect; the effect is bound to the weapon transform and handed to the weapon's
			// Throw.
			m_DrunkenBottleEffect = ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.Drunken_Bottle, obj.transform, true, 1 )[0];
			obj.GetComponent<ThrowWeapon>().Throw( m_DrunkenBottleEffect );
			// One sound plays per weapon thrown.
			ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_zombie_drunken_fly );
		}
		// Clearing stops a later Throw from releasing the same weapons again; new ones need
		// another WeaponReady call.
		m_weaponList.Clear();
	}
}
