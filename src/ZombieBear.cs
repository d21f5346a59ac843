/*
 * Runs a drunken-kind zombie that throws tires. It replaces its default animation clips with a
 * merged set of shared and bear-specific clips, recorded in m_AnimListInfo. WeaponReady parks
 * pooled weapons on the right-hand finger bone in m_weaponList, and Throw launches and empties
 * that list, so WeaponReady must run first for anything to be thrown. A separate prop,
 * m_TireObject, is shown on Initialize and hidden when the player kills the zombie.
 */
using UnityEngine;

using System.Collections.Generic;

public class ZombieBear : Zombie
{
	private GameObject m_DrunkenBottleEffect = null;

	public bool m_IsDeadSurvivorZombie = false;

	public Survivor.eSurvivorType SurvivorZombieType;
	
	public GameObject m_TireObject = null;
	private Vector3 m_TireOriginPos;
	
	// pre process
	public void Awake()
	{
		// m_Kind and m_ActionZombie are assigned before base.Awake() runs, so the base setup
		// already sees them. InitAnim comes last.
		base.m_Kind = EZombieKind.eZombieKind_Drunken;
		m_ActionZombie = new ActionZombieDrunken(this.gameObject);
		base.Awake();
		
		InitAnim();
	}
	
	public override void Start() 
	{
		base.Start();		
	}
	
	// Update is called once per frame
	public override void Update() 
	{
		// CheckSpawn runs every frame, even while m_Enable is false. The base per-frame logic runs
		// only once the zombie is enabled.
		CheckSpawn();
		if(false == m_Enable)
			return;

		base.Update();
	}
	
	void OnTriggerEnter(Collider other)
	{
		base.OnTriggerEnter(other);
	}
	
	public override void Die()
	{	
		base.Die();
	}
			
	public override void Initialize()
	{		
		base.Initialize();

		// The prop's position is recorded at every Initialize and the prop is made visible again,
		// undoing the hide in KilledByPlayer.
		if(m_TireObject != null)
			m_TireOriginPos = m_TireObject.transform.position;

		// The tire prop is shown again only when m_TireObject is assigned.
		if(m_TireObject != null)
			m_TireObject.SetActive(true);
	}

	/// <summary>
	/// Clips named on this object's Animation component are removed from m_Animator first.
	/// m_AnimListInfo is then filled in two passes, shared clips first and bear-specific clips
	/// second; each AnimInfo pairs an animation id (name2) with the clip names added for it. If
	/// ZombieAnimManagerScirpt is null, the list stays empty and no clips are added.
	/// </summary>
	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		List<string> originAnimNameList = new List<string>();
		foreach (AnimationState state in animation)
			originAnimNameList.Add(state.name);

		for (int i=0; i<originAnimNameList.Count; ++i)
		{
			// The GetClip check skips names that m_Animator does not hold.
			if (m_Animator.animation.GetClip(originAnimNameList[i]))
				m_Animator.animation.RemoveClip(originAnimNameList[i]);
		}
		
		m_AnimListInfo = new List<AnimInfo>();	
		if (ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo[] zombieCommonAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] animations = ObjectManagerScript.ZombieAnimManagerScirpt.GhostBearAnimation;
			// First pass: a shared clip group is added only when no bear entry claims the same
			// animation id for this object, that is, when Ready stays false.
			for (int i = 0; i < zombieCommonAnimation.Length; i++)
			{
				AnimInfo animinfo = new AnimInfo();
				animinfo.name2 = (int)zombieCommonAnimation[i].name;
				animinfo.aniList = new List<string>();
				
				bool Ready = false;
				for (int j = 0; j < animations.Length; j++)
				{
					// A bear entry with the same id claims the shared slot when its mode's list
					// (Def_AnimationList in defence mode, CharacterAnimList otherwise) has an
					// entry with a null ZombieObject or one whose name is a strict prefix of this
					// object's name. Example: ZombieObject "Bear" and object "Bear(Clone)" gives 4
					// < 11 with matching first 4 characters, so Ready is true; an object named
					// exactly "Bear" fails because the lengths are equal.
					if (animations[j].name == zombieCommonAnimation[i].name)
					{
						if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{		
							for (int k = 0; k < animations[j].Def_AnimationList.Length; k++)
							{
								if (animations[j].Def_AnimationList[k].ZombieObject == null)
								{
									Ready = true;
									break;
								}
								else
								{
									string name1 = animations[j].Def_AnimationList[k].ZombieObject.name;
									string name2 = this.gameObject.name;
									if (name1.Length < name2.Length &&
										name1 == name2.Substring(0, name1.Length))
									{
										Ready = true;
										break;
									}
								}
							}
							
							for (int k = 0; k < animations[j].Def_AnimationList.Length; k++)
							{
								if (animations[j].Def_AnimationList[k].ZombieObject == null)
								{
									Ready = true;
									break;
								}
								else
								{
									string name1 = animations[j].Def_AnimationList[k].ZombieObject.name;
									string name2 = this.gameObject.name;
									if (name1.Length < name2.Length &&
										name1 == name2.Substring(0, name1.Length))
									{
										Ready = true;
										break;
									}
								}
							}
						}
						else
						{	
							for (int k = 0; k < animations[j].CharacterAnimList.Length; k++)
							{
								if (animations[j].CharacterAnimList[k].ZombieObject == null)
								{
									Ready = true;
									break;
								}
								else
								{
									string name1 = animations[j].CharacterAnimList[k].ZombieObject.name;
									string name2 = this.gameObject.name;
									if (name1.Length < name2.Length &&
										name1 == name2.Substring(0, name1.Length))
									{
										Ready = true;
										break;
									}
									
								}
							}
							
							for (int k = 0; k < animations[j].CharacterAnimList.Length; k++)
							{
								if (animations[j].CharacterAnimList[k].ZombieObject == null)
								{
									Ready = true;
									break;
								}
								else
								{
									string name1 = animations[j].CharacterAnimList[k].ZombieObject.name;
									string name2 = this.gameObject.name;
									if (name1.Length < name2.Length &&
										name1 == name2.Substring(0, name1.Length))
									{
										Ready = true;
										break;
									}
								}
							}
						}
						// Only the first bear entry with a matching id is examined, whether or not
						// Ready was set.
						break;
					}
				}
				
				// Unclaimed groups take Def_Animation clips in defence mode and the regular
				// animation clips otherwise. Claimed groups get no AnimInfo here and leave that id
				// to the second pass.
				if (Ready == false)
				{
					if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
					{
						for (int j = 0; j < zombieCommonAnimation[i].Def_Animation.Length; j++)
						{
							m_Animator.animation.AddClip(zombieCommonAnimation[i].Def_Animation[j], zombieCommonAnimation[i].Def_Animation[j].name);
							animinfo.aniList.Add(zombieCommonAnimation[i].Def_Animation[j].name);
						}
					}
					else
					{
						if (Ready == false)
						{
							for (int j = 0; j < zombieCommonAnimation[i].animation.Length; j++)
							{
								m_Animator.animation.AddClip(zombieCommonAnimation[i].animation[j], zombieCommonAnimation[i].animation[j].name);
								animinfo.aniList.Add(zombieCommonAnimation[i].animation[j].name);
							}
						}
					}
					m_AnimListInfo.Add(animinfo);
				}
			}

			animations = ObjectManagerScript.ZombieAnimManagerScirpt.GhostBearAnimation;
			// Second pass: every bear entry gets an AnimInfo, even when nothing matches and its
			// aniList stays empty.
			for (int i = 0; i < animations.Length; i++)
			{
				AnimInfo animinfo = new AnimInfo();
				animinfo.name2 = (int)animations[i].name;
				animinfo.aniList = new List<string>();
				
				bool commonAnim = false;
				// The first list entry whose ZombieObject name is a strict prefix of this object's
				// name supplies the clips. If none does, the first entry with no ZombieObject acts
				// as the fallback.
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for (int j = 0; j < animations[i].Def_AnimationList.Length; j++)
					{
						if (animations[i].Def_AnimationList[j].ZombieObject)
						{
							string name1 = animations[i].Def_AnimationList[j].ZombieObject.name;
							string name2 = this.gameObject.name;
							if (name1.Length < name2.Length &&
								name1 == name2.Substring(0, name1.Length))
							{
								for (int k = 0; k < animations[i].Def_AnimationList[j].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animations[i].Def_AnimationList[j].animation[k], animations[i].Def_AnimationList[j].animation[k].name);
									animinfo.aniList.Add(animations[i].Def_AnimationList[j].animation[k].name);
								}
								commonAnim = true;
								break;
							}
						}
					}
					
					if (commonAnim == false)
					{
						for (int j = 0; j < animations[i].Def_AnimationList.Length; j++)
						{
							if (animations[i].Def_AnimationList[j].ZombieObject == null)
							{
								for (int k = 0; k < animations[i].Def_AnimationList[j].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animations[i].Def_AnimationList[j].animation[k], animations[i].Def_AnimationList[j].animation[k].name);
									animinfo.aniList.Add(animations[i].Def_AnimationList[j].animation[k].name);
								}
								break;
							}
						}
					}
				}
				else
				{
					for (int j = 0; j < animations[i].CharacterAnimList.Length; j++)
					{
						if (animations[i].CharacterAnimList[j].ZombieObject)
						{
							string name1 = animations[i].CharacterAnimList[j].ZombieObject.name;
							string name2 = this.gameObject.name;
							if (name1.Length < name2.Length &&
								name1 == name2.Substring(0, name1.Length))
							{
								for (int k = 0; k < animations[i].CharacterAnimList[j].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animations[i].CharacterAnimList[j].animation[k], animations[i].CharacterAnimList[j].animation[k].name);
									animinfo.aniList.Add(animations[i].CharacterAnimList[j].animation[k].name);
								}
								commonAnim = true;
								break;
							}
						}
					}
					
					if (commonAnim == false)
					{
						for (int j = 0; j < animations[i].CharacterAnimList.Length; j++)
						{
							if (animations[i].CharacterAnimList[j].ZombieObject == null)
							{
								for (int k = 0; k < animations[i].CharacterAnimList[j].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animations[i].CharacterAnimList[j].animation[k], animations[i].CharacterAnimList[j].animation[k].name);
									animinfo.aniList.Add(animations[i].CharacterAnimList[j].animation[k].name);
								}
								break;
							}
						}
					}
				}
				m_AnimListInfo.Add(animinfo);
			}			
		}
	}		
	
	public override bool WeaponReady(Vector3 AttackTarget)
	{
		return WeaponReady(1, AttackTarget);
	}
		
	/// <summary>
	/// For each of WeaponCount weapons, the right-hand finger bone is found by its full path. A
	/// weapon of the type's m_RAttack_Weapon kind is taken from ObjectManagerScript, pinned to the
	/// bone's origin, loaded with the type's damage, HP and speed, and enabled with its collider.
	/// The method returns true even when the bone or a weapon is missing.
	/// </summary>
	public override bool WeaponReady(int WeaponCount, Vector3 AttackTarget)
	{
		for (int i=0;i<WeaponCount;++i)
		{
			Transform handle = gameObject.transform.FindChild("" +
                "Bip001/" +
                "Bip001 Pelvis/" +
                "Bip001 Spine/" +
                "Bip001 Spine1/" +
                "Bip001 Neck/" +
                "Bip001 R Clavicle/" +
                "Bip001 R UpperArm/" +
                "Bip001 R Forearm/" +
                "Bip001 R Hand/" +
				"Bip001 R Finger0");

			if(handle) 
			{
				GameObject boneWeapon = ObjectManagerScript.GetThrowWeapon(GetZombieType().m_RAttack_Weapon);
				if(boneWeapon)
				{
					boneWeapon.transform.parent = handle;
					boneWeapon.transform.localPosition = new Vector3(0, 0f, 0);
					boneWeapon.transform.Rotate(new Vector3(0f, 0f, 0f));
					boneWeapon.GetComponent<Brick>().SetWeapon(m_StageLevelNum, m_MapSetIndex, GetZombieType().m_RAttack_Weapon_Damage, 
						GetZombieType().m_RAttack_Weapon_HP, GetZombieType().m_RAttack_Weapon_Speed, 0f);

					boneWeapon.GetComponent<ThrowWeapon>().m_WeaponType = 20;
					boneWeapon.GetComponent<ThrowWeapon>().SetEnable(true);					
					boneWeapon.collider.enabled = true;
									
					m_weaponList.Add(boneWeapon);
				}
			}
		}
		
		return true;
	}

	/// <summary>
	/// Releases the readied weapons at once through Throw.
	/// </summary>
	public void PreThrow()
	{
		// throw just play animation
			this.Throw();		
	}
		
	/// <summary>
	/// SetTarget runs before any weapon is released. Each weapon is unparented so it no longer
	/// follows the hand bone, given this zombie as owner, and thrown, and its nested
	/// Throw_Tire/Throw_Tire child plays the bounce clip.
	/// </summary>
	public void Throw()
	{
		SetTarget();
		
		foreach (GameObject item in m_weaponList)
		{
			item.GetComponent<ThrowWeapon>().m_WeaponType = 20;
			item.transform.parent = null;
			item.GetComponent<ThrowWeapon>().SetParentZombie(transform.GetComponent<Zombie>());
			item.GetComponent<ThrowWeapon>().Throw(null);

			Animation anim = item.transform.FindChild("Throw_Tire/Throw_Tire").gameObject.animation;
			anim.Play("Object_tire_Bounce");
		}
		// Clearing the list means each weapon is thrown once; a later Throw with no new
		// WeaponReady throws nothing.
		m_weaponList.Clear();
	}		

	/// <summary>
	/// The tire prop is hidden before the base kill handling runs, and Initialize shows it again.
	/// </summary>
	public override bool KilledByPlayer(bool IsAttackSurvivorZombie, bool IsBomb)
	{
		if(m_TireObject != null)
			m_TireObject.SetActive(false);
		return base.KilledByPlayer(IsAttackSurvivorZombie, IsBomb);
	}
	
	protected override void CheckSpawn()
	{
		base.CheckSpawn();					
	}		
}
