/*
 * Runs a sky zombie built on ZombieDoctorShooter that fires host projectiles from its head. Awake
 * sets its own kind and action object and then rebuilds the clip table from the common and host
 * animation sets, matching per-object clip lists by name prefix. WeaponReady attaches projectiles
 * to the head bone with stats from the zombie type.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombieHostShooter : ZombieDoctorShooter
{
	public ZombieHostShooter()
	{
	}

	public void Awake()
	{
		// Base Awake runs first here, unlike in ZombieGargoyle and ZombieHelmet, so anything it
		// assigns to m_Kind or m_ActionZombie is overwritten by the next two lines.
		base.Awake();
		this.m_Kind = Zombie.EZombieKind.eZombieKind_DoctorShooter;
		this.m_ActionZombie = new ActionZombieHostShooter(base.gameObject);
		this.InitAnim();
		this.m_SkyZombie = true;
	}

	public override void InitAnim()
	{
		// Unlike the helmet version, this method does not set m_AnimLoadComplete. Gathered names
		// are removed only when the animator still holds a clip of that name, so names it no
		// longer holds are skipped.
		List<string> clipNames = new List<string>();
		foreach (AnimationState animationState in base.animation)
		{
			clipNames.Add(animationState.name);
		}
		for (int i = 0; i < clipNames.Count; i++)
		{
			if (this.m_Animator.animation.GetClip(clipNames[i]))
			{
				this.m_Animator.animation.RemoveClip(clipNames[i]);
			}
		}
		this.m_AnimListInfo = new List<Character.AnimInfo>();
		// With no animation manager, the clip table is left empty.
		if (ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo[] commonAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] hostAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieHostAnimation;
			for (int j = 0; j < commonAnimations.Length; j++)
			{
				Character.AnimInfo commonInfo = new Character.AnimInfo();
				commonInfo.name2 = (int)commonAnimations[j].name;
				commonInfo.aniList = new List<string>();
				// A same-named host entry replaces a common entry only when that entry's list for
				// the current mode hits an empty ZombieObject slot or a slot naming a strict
				// prefix of this object's name. For example, slots Doctor then Host on an instance
				// named Host(Clone) drop the common entry at the second slot, while the same slots
				// on Runner(Clone) keep the common clips.
				bool skipCommon = false;
				for (int k = 0; k < hostAnimations.Length; k++)
				{
					if (hostAnimations[k].name == commonAnimations[j].name)
					{
						// The defence branch ends the search with break, so CharacterAnimList is
						// read only outside defence mode.
						if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{
							for (int l = 0; l < hostAnimations[k].Def_AnimationList.Length; l++)
							{
								if (hostAnimations[k].Def_AnimationList[l].ZombieObject == null)
								{
									skipCommon = true;
									break;
								}
								string objectName = hostAnimations[k].Def_AnimationList[l].ZombieObject.name;
								string ownName = base.gameObject.name;
								if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
								{
									skipCommon = true;
									break;
								}
							}
							for (int m = 0; m < hostAnimations[k].Def_AnimationList.Length; m++)
							{
								if (hostAnimations[k].Def_AnimationList[m].ZombieObject == null)
								{
									skipCommon = true;
									break;
								}
								string objectName = hostAnimations[k].Def_AnimationList[m].ZombieObject.name;
								string ownName = base.gameObject.name;
								if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
								{
									skipCommon = true;
									break;
								}
							}
							break;
						}
						for (int n = 0; n < hostAnimations[k].CharacterAnimList.Length; n++)
						{
							if (hostAnimations[k].CharacterAnimList[n].ZombieObject == null)
							{
								skipCommon = true;
								break;
							}
							string objectName = hostAnimations[k].CharacterAnimList[n].ZombieObject.name;
							string ownName = base.gameObject.name;
							if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
							{
								skipCommon = true;
								break;
							}
						}
						for (int listIndex = 0; listIndex < hostAnimations[k].CharacterAnimList.Length; listIndex++)
						{
							if (hostAnimations[k].CharacterAnimList[listIndex].ZombieObject == null)
							{
								skipCommon = true;
								break;
							}
							string objectName = hostAnimations[k].CharacterAnimList[listIndex].ZombieObject.name;
							string ownName = base.gameObject.name;
							if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
							{
								skipCommon = true;
								break;
							}
						}
						break;
					}
				}
				// Kept common entries add Def_Animation clips in defence mode and animation clips
				// otherwise, each under its clip name.
				if (!skipCommon)
				{
					if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
					{
						for (int clipIndex = 0; clipIndex < commonAnimations[j].Def_Animation.Length; clipIndex++)
						{
							this.m_Animator.animation.AddClip(commonAnimations[j].Def_Animation[clipIndex], commonAnimations[j].Def_Animation[clipIndex].name);
							commonInfo.aniList.Add(commonAnimations[j].Def_Animation[clipIndex].name);
						}
					}
					else
					{
						for (int clipIndex = 0; clipIndex < commonAnimations[j].animation.Length; clipIndex++)
						{
							this.m_Animator.animation.AddClip(commonAnimations[j].animation[clipIndex], commonAnimations[j].animation[clipIndex].name);
							commonInfo.aniList.Add(commonAnimations[j].animation[clipIndex].name);
						}
					}
					this.m_AnimListInfo.Add(commonInfo);
				}
			}
			hostAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieHostAnimation;
			for (int animIndex = 0; animIndex < hostAnimations.Length; animIndex++)
			{
				Character.AnimInfo ownInfo = new Character.AnimInfo();
				ownInfo.name2 = (int)hostAnimations[animIndex].name;
				ownInfo.aniList = new List<string>();
				// found records whether a prefix-matched slot supplied the clips. When it is
				// false, the first slot with a null ZombieObject is used as the shared default,
				// and only that one slot's clips are added.
				bool found = false;
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for (int listIndex = 0; listIndex < hostAnimations[animIndex].Def_AnimationList.Length; listIndex++)
					{
						if (hostAnimations[animIndex].Def_AnimationList[listIndex].ZombieObject)
						{
							string objectName = hostAnimations[animIndex].Def_AnimationList[listIndex].ZombieObject.name;
							string ownName = base.gameObject.name;
							if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
							{
								for (int clipIndex = 0; clipIndex < hostAnimations[animIndex].Def_AnimationList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(hostAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex], hostAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(hostAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
								}
								found = true;
								break;
							}
						}
					}
					if (!found)
					{
						for (int listIndex = 0; listIndex < hostAnimations[animIndex].Def_AnimationList.Length; listIndex++)
						{
							if (hostAnimations[animIndex].Def_AnimationList[listIndex].ZombieObject == null)
							{
								for (int clipIndex = 0; clipIndex < hostAnimations[animIndex].Def_AnimationList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(hostAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex], hostAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(hostAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
								}
								break;
							}
						}
					}
				}
				else
				{
					for (int listIndex = 0; listIndex < hostAnimations[animIndex].CharacterAnimList.Length; listIndex++)
					{
						if (hostAnimations[animIndex].CharacterAnimList[listIndex].ZombieObject)
						{
							string objectName = hostAnimations[animIndex].CharacterAnimList[listIndex].ZombieObject.name;
							string ownName = base.gameObject.name;
							if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
							{
								for (int clipIndex = 0; clipIndex < hostAnimations[animIndex].CharacterAnimList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(hostAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex], hostAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(hostAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
								}
								found = true;
								break;
							}
						}
					}
					if (!found)
					{
						for (int listIndex = 0; listIndex < hostAnimations[animIndex].CharacterAnimList.Length; listIndex++)
						{
							if (hostAnimations[animIndex].CharacterAnimList[listIndex].ZombieObject == null)
							{
								for (int clipIndex = 0; clipIndex < hostAnimations[animIndex].CharacterAnimList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(hostAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex], hostAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(hostAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
								}
								break;
							}
						}
					}
				}
				// Every host entry is listed, even when no slot matched and its clip list is
				// empty.
				this.m_AnimListInfo.Add(ownInfo);
			}
		}
	}

	/// <summary>
	/// Only the counted overload is overridden; the single-target overload is inherited.
	/// </summary>
	public override bool WeaponReady(int WeaponCount, Vector3 AttackTarget)
	{
		for (int i = 0; i < WeaponCount; i++)
		{
			// Every iteration takes a projectile from GetHostWeapon regardless of
			// m_RAttack_WeaponType, which is only copied onto the ShooterBall, and no charge
			// effect plays. If the head bone is missing or no projectile comes back, that
			// iteration adds nothing, and the method still returns true.
			Transform head = base.gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			if (head)
			{
				GameObject weapon = null;
				weapon = ObjectManagerScript.EffectManagerScript.GetHostWeapon();
				if (weapon)
				{
					weapon.SetActive(true);
					weapon.transform.parent = head;
					weapon.transform.localPosition = new Vector3(0f, 0f, 0f);
					weapon.transform.Rotate(new Vector3(0f, 0f, 0f));
					weapon.GetComponent<ShooterBall>().m_WeaponType = this.GetZombieType().m_RAttack_WeaponType;
					weapon.GetComponent<ShooterBall>().SetParentZombie(base.transform.GetComponent<Zombie>());
					// SetWeapon receives the stage level, the map set index and the type's ranged
					// damage, HP and speed, with 0 as the last argument; the ball then goes into
					// m_weaponList.
					weapon.GetComponent<ShooterBall>().SetWeapon(this.m_StageLevelNum, this.m_MapSetIndex, this.GetZombieType().m_RAttack_Weapon_Damage, this.GetZombieType().m_RAttack_Weapon_HP, this.GetZombieType().m_RAttack_Weapon_Speed, 0f);
					this.m_weaponList.Add(weapon);
				}
			}
		}
		return true;
	}
}
