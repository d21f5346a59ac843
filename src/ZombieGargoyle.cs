/*
 * Drives a zombie marked as a sky zombie that builds its own animation clip set and launches
 * projectiles from its head. Awake fixes the kind and action object, runs the base setup and then
 * builds clips in InitAnim. Initialize places the body at the type's height before base
 * initialization. WeaponReady attaches projectiles from the effect manager to the head bone and
 * records them in m_weaponList, while ThrowBall only plays the throw effect and sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombieGargoyle : Zombie
{
	public ZombieGargoyle()
	{
	}

	public void Awake()
	{
		this.m_Kind = Zombie.EZombieKind.eZombieKind_Gargoyle;
		this.m_ActionZombie = new ActionZombieGargoyle(base.gameObject);
		base.Awake();
		this.InitAnim();
		this.m_SkyZombie = true;
	}

	public override void Initialize()
	{
		// Only y changes, to the type's m_Height; x and z keep the spawn position.
		Vector3 position = base.gameObject.transform.position;
		position.y = this.GetZombieType().m_Height;
		base.gameObject.transform.position = position;
		base.Initialize();
	}

	public override void Start()
	{
		base.Start();
	}

	public override void Update()
	{
		// CheckSpawn runs every frame, even while disabled; the base update waits for m_Enable.
		this.CheckSpawn();
		if (!this.m_Enable)
		{
			return;
		}
		base.Update();
	}

	public void IgnoreCollider()
	{
		// Each active player collider is paired with each active zombie collider, so 3 and 4
		// colliders give 12 IgnoreCollision calls; null or inactive colliders on either side are
		// skipped.
		Collider[] playerColliders = ObjectManagerScript.Player.GetComponentsInChildren<Collider>();
		Collider[] zombieColliders = base.gameObject.GetComponentsInChildren<Collider>();
		for (int i = 0; i < playerColliders.Length; i++)
		{
			Collider playerCollider = playerColliders[i];
			if (playerCollider != null)
			{
				if (playerCollider.active)
				{
					for (int j = 0; j < zombieColliders.Length; j++)
					{
						Collider zombieCollider = zombieColliders[j];
						if (zombieCollider != null)
						{
							if (zombieCollider.active)
							{
								Physics.IgnoreCollision(playerCollider, zombieCollider);
							}
						}
					}
				}
			}
		}
	}

	public override void Die()
	{
		base.Die();
	}

	public void InitAnim()
	{
		// Names are gathered into a list first and removed afterwards, so no clip is removed
		// inside the enumeration.
		this.m_AnimLoadComplete = true;
		List<string> clipNames = new List<string>();
		foreach (AnimationState animationState in base.animation)
		{
			clipNames.Add(animationState.name);
		}
		for (int i = 0; i < clipNames.Count; i++)
		{
			this.m_Animator.animation.RemoveClip(clipNames[i]);
		}
		this.m_AnimListInfo = new List<Character.AnimInfo>();
		ZombieAnimManager.AnimationClipInfo[] commonAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
		ZombieAnimManager.AnimationClipInfo[] gargoyleAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieGargoyleAnimation;
		for (int j = 0; j < commonAnimations.Length; j++)
		{
			Character.AnimInfo commonInfo = new Character.AnimInfo();
			commonInfo.name2 = (int)commonAnimations[j].name;
			commonInfo.aniList = new List<string>();
			// A common entry is dropped when the gargoyle table has an entry of the same name, so
			// only the gargoyle's clips for that name get added below.
			bool skipCommon = false;
			for (int k = 0; k < gargoyleAnimations.Length; k++)
			{
				if (gargoyleAnimations[k].name == commonAnimations[j].name)
				{
					skipCommon = true;
					break;
				}
			}
			if (!skipCommon)
			{
				// Defence mode reads Def_Animation and other modes read animation; each clip is
				// registered under its own name and listed in the AnimInfo.
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for (int l = 0; l < commonAnimations[j].Def_Animation.Length; l++)
					{
						this.m_Animator.animation.AddClip(commonAnimations[j].Def_Animation[l], commonAnimations[j].Def_Animation[l].name);
						commonInfo.aniList.Add(commonAnimations[j].Def_Animation[l].name);
					}
				}
				else
				{
					for (int m = 0; m < commonAnimations[j].animation.Length; m++)
					{
						this.m_Animator.animation.AddClip(commonAnimations[j].animation[m], commonAnimations[j].animation[m].name);
						commonInfo.aniList.Add(commonAnimations[j].animation[m].name);
					}
				}
				this.m_AnimListInfo.Add(commonInfo);
			}
		}
		gargoyleAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieGargoyleAnimation;
		// Every gargoyle entry is listed, even one with no clips.
		for (int n = 0; n < gargoyleAnimations.Length; n++)
		{
			Character.AnimInfo ownInfo = new Character.AnimInfo();
			ownInfo.name2 = (int)gargoyleAnimations[n].name;
			ownInfo.aniList = new List<string>();
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				for (int clipIndex = 0; clipIndex < gargoyleAnimations[n].Def_Animation.Length; clipIndex++)
				{
					this.m_Animator.animation.AddClip(gargoyleAnimations[n].Def_Animation[clipIndex], gargoyleAnimations[n].Def_Animation[clipIndex].name);
					ownInfo.aniList.Add(gargoyleAnimations[n].Def_Animation[clipIndex].name);
				}
			}
			else
			{
				for (int clipIndex = 0; clipIndex < gargoyleAnimations[n].animation.Length; clipIndex++)
				{
					this.m_Animator.animation.AddClip(gargoyleAnimations[n].animation[clipIndex], gargoyleAnimations[n].animation[clipIndex].name);
					ownInfo.aniList.Add(gargoyleAnimations[n].animation[clipIndex].name);
				}
			}
			this.m_AnimListInfo.Add(ownInfo);
		}
	}

	public override bool WeaponReady(Vector3 AttackTarget)
	{
		return this.WeaponReady(1, AttackTarget);
	}

	public override bool WeaponReady(int WeaponCount, Vector3 AttackTarget)
	{
		for (int i = 0; i < WeaponCount; i++)
		{
			// The head bone is looked up on each iteration; if it is missing, the iteration does
			// nothing and true is still returned.
			Transform head = base.gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			if (head)
			{
				GameObject weapon = null;
				// Weapon types 11 and 12 draw from two different gargoyle getters. Any other value
				// leaves weapon null, so the charge effect still plays on the head but nothing is
				// attached or added to m_weaponList.
				if (this.GetZombieType().m_RAttack_WeaponType == 11)
				{
					weapon = ObjectManagerScript.EffectManagerScript.GetGargoyleWeapon();
				}
				else if (this.GetZombieType().m_RAttack_WeaponType == 12)
				{
					weapon = ObjectManagerScript.EffectManagerScript.GetGargoyle2Weapon();
				}
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Gargoyle_Charge, head, false, 0);
				if (weapon)
				{
					weapon.SetActive(true);
					weapon.transform.parent = head;
					weapon.transform.localPosition = new Vector3(0f, 0f, 0f);
					weapon.transform.Rotate(new Vector3(0f, 0f, 0f));
					weapon.GetComponent<ShooterBall>().m_WeaponType = this.GetZombieType().m_RAttack_WeaponType;
					weapon.GetComponent<ShooterBall>().SetParentZombie(base.transform.GetComponent<Zombie>());
					// The ball gets the stage level, the map set index and the type's ranged
					// damage, HP and speed; the last argument is 0.
					weapon.GetComponent<ShooterBall>().SetWeapon(this.m_StageLevelNum, this.m_MapSetIndex, this.GetZombieType().m_RAttack_Weapon_Damage, this.GetZombieType().m_RAttack_Weapon_HP, this.GetZombieType().m_RAttack_Weapon_Speed, 0f);
					this.m_weaponList.Add(weapon);
				}
			}
		}
		return true;
	}

	public void ThrowBall()
	{
		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Gargoyle_Throw, base.transform, true, 0);
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_zombie_shooter_fire);
	}

	public void MAttackAnimEvent()
	{
	}
}
