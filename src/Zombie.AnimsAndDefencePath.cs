/*
 * Part of the Zombie class that builds each zombie's animation clip set from the shared zombie
 * animation manager, drives its HP bar and sky-combo arrow UI, and handles a kill, including the
 * drop item that depends on the game mode. It also runs the defence-mode path: SetDefencePath
 * copies a list of actions, and CheckNextDefenceAction, which scales vertical steps by
 * Time.deltaTime and so is meant to be called once per frame, acts only on the head of
 * m_DefenceActionSetList. SetNextDefenceAction advances that list. SearchingStart starts the
 * search coroutine, and SearchingStop ends it. The state these methods share is
 * m_DefenceActionSetList, m_NextMovePos, m_AnimListInfo and m_HPBar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Zombie : Character
{
	/// <summary>
	/// Rebuilds m_AnimListInfo and the clips on m_Animator's animation. It first removes any clip
	/// named like a state of base.animation. It then adds the common clips for each name that the
	/// kind table does not claim, and then the kind-specific clips. Defence mode reads the Def_
	/// lists, and every other mode reads the normal lists. If base.animation is null it returns
	/// early and m_AnimLoadComplete stays unset.
	/// </summary>
	public void LoadAdvancedAnim()
	{
		if (base.animation == null)
		{
			return;
		}
		// State names are gathered into a list first; each one is then removed from m_Animator's
		// animation only if a clip exists under that name.
		List<string> stateNames = new List<string>();
		foreach (AnimationState animationState in base.animation)
		{
			stateNames.Add(animationState.name);
		}
		for (int i = 0; i < stateNames.Count; i++)
		{
			if (this.m_Animator.animation.GetClip(stateNames[i]))
			{
				this.m_Animator.animation.RemoveClip(stateNames[i]);
			}
		}
		this.m_AnimListInfo = new List<Character.AnimInfo>();
		if (ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo[] zombieCommonAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			// Stays empty for any kind other than Walker, Shield, Footballer or Drunken, so such a
			// kind gets only the common clips.
			ZombieAnimManager.AnimationMainClipInfo[] kindAnimation = new ZombieAnimManager.AnimationMainClipInfo[0];
			if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Walker)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;
			}
			else if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Shield)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieShieldAnimation;
			}
			else if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Footballer)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieFootballerAnimation;
			}
			else if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Drunken)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieDrunkenAnimation;
			}
			for (int j = 0; j < zombieCommonAnimation.Length; j++)
			{
				Character.AnimInfo animInfo = new Character.AnimInfo();
				// The enum value is stored as an int; the second pass stores kind entries the same
				// way, so both passes produce comparable keys.
				animInfo.name2 = (int)zombieCommonAnimation[j].name;
				animInfo.aniList = new List<string>();
				bool isOverridden = false;
				for (int k = 0; k < kindAnimation.Length; k++)
				{
					// The first kind entry with the same name as the common entry decides; the
					// break below skips any later entry with that name.
					if (kindAnimation[k].name == zombieCommonAnimation[j].name)
					{
						if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{
							for (int l = 0; l < kindAnimation[k].Def_AnimationList.Length; l++)
							{
								// A list entry with no ZombieObject counts as a match for every
								// zombie, so the common clips for this name are skipped.
								if (kindAnimation[k].Def_AnimationList[l].ZombieObject == null)
								{
									isOverridden = true;
									break;
								}
								string objectName = kindAnimation[k].Def_AnimationList[l].ZombieObject.name;
								string zombieName = gameObject.name;
								// Prefix match on the object name. For example, an object named
								// "Walker" (6 characters) matches a zombie named "Walker_03",
								// because Substring(0, 6) is "Walker". A zombie named exactly
								// "Walker" does not match, because the length must be strictly
								// shorter; that check also keeps Substring in range.
								if (objectName.Length < zombieName.Length && objectName == zombieName.Substring(0, objectName.Length))
								{
									isOverridden = true;
									break;
								}
							}
							for (int m = 0; m < kindAnimation[k].Def_AnimationList.Length; m++)
							{
								if (kindAnimation[k].Def_AnimationList[m].ZombieObject == null)
								{
									isOverridden = true;
									break;
								}
								string objectName = kindAnimation[k].Def_AnimationList[m].ZombieObject.name;
								string zombieName = gameObject.name;
								if (objectName.Length < zombieName.Length && objectName == zombieName.Substring(0, objectName.Length))
								{
									isOverridden = true;
									break;
								}
							}
						}
						else
						{
							for (int n = 0; n < kindAnimation[k].CharacterAnimList.Length; n++)
							{
								if (kindAnimation[k].CharacterAnimList[n].ZombieObject == null)
								{
									isOverridden = true;
									break;
								}
								string objectName = kindAnimation[k].CharacterAnimList[n].ZombieObject.name;
								string zombieName = gameObject.name;
								if (objectName.Length < zombieName.Length && objectName == zombieName.Substring(0, objectName.Length))
								{
									isOverridden = true;
									break;
								}
							}
							for (int o = 0; o < kindAnimation[k].CharacterAnimList.Length; o++)
							{
								if (kindAnimation[k].CharacterAnimList[o].ZombieObject == null)
								{
									isOverridden = true;
									break;
								}
								string objectName = kindAnimation[k].CharacterAnimList[o].ZombieObject.name;
								string zombieName = gameObject.name;
								if (objectName.Length < zombieName.Length && objectName == zombieName.Substring(0, objectName.Length))
								{
									isOverridden = true;
									break;
								}
							}
						}
						break;
					}
				}
				// Common clips are used unless a kind entry of the same name has a matching list
				// entry. If the kind entry matches by name but none of its list entries match, the
				// common clips are added here. The second pass then still adds that name again,
				// with an empty clip list.
				if (!isOverridden)
				{
					ZombieAnimManager.AnimationClipInfo animationClipInfo = zombieCommonAnimation[j];
					if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
					{
						for (int clipIdx = 0; clipIdx < animationClipInfo.Def_Animation.Length; clipIdx++)
						{
							// Each clip is registered under its own clip name, and that same name
							// goes into aniList so later lookups by name2 find the playable clip
							// names.
							this.m_Animator.animation.AddClip(animationClipInfo.Def_Animation[clipIdx], animationClipInfo.Def_Animation[clipIdx].name);
							animInfo.aniList.Add(animationClipInfo.Def_Animation[clipIdx].name);
						}
					}
					else
					{
						for (int clipIdx = 0; clipIdx < animationClipInfo.animation.Length; clipIdx++)
						{
							this.m_Animator.animation.AddClip(animationClipInfo.animation[clipIdx], animationClipInfo.animation[clipIdx].name);
							animInfo.aniList.Add(animationClipInfo.animation[clipIdx].name);
						}
					}
					this.m_AnimListInfo.Add(animInfo);
				}
			}
			if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Walker)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;
			}
			else if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Shield)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieShieldAnimation;
			}
			else if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Footballer)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieFootballerAnimation;
			}
			else if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Drunken)
			{
				kindAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieDrunkenAnimation;
			}
			// Second pass: each kind entry adds clips from the first list entry whose object name
			// is a prefix of this zombie's name.
			for (int mainIdx = 0; mainIdx < kindAnimation.Length; mainIdx++)
			{
				Character.AnimInfo animInfo2 = new Character.AnimInfo();
				animInfo2.name2 = (int)kindAnimation[mainIdx].name;
				animInfo2.aniList = new List<string>();
				bool isMatched = false;
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for (int listIdx = 0; listIdx < kindAnimation[mainIdx].Def_AnimationList.Length; listIdx++)
					{
						if (kindAnimation[mainIdx].Def_AnimationList[listIdx].ZombieObject != null)
						{
							string objectName = kindAnimation[mainIdx].Def_AnimationList[listIdx].ZombieObject.name;
							string zombieName = gameObject.name;
							if (objectName.Length < zombieName.Length && objectName == zombieName.Substring(0, objectName.Length))
							{
								for (int clipIdx = 0; clipIdx < kindAnimation[mainIdx].Def_AnimationList[listIdx].animation.Length; clipIdx++)
								{
									this.m_Animator.animation.AddClip(kindAnimation[mainIdx].Def_AnimationList[listIdx].animation[clipIdx], kindAnimation[mainIdx].Def_AnimationList[listIdx].animation[clipIdx].name);
									animInfo2.aniList.Add(kindAnimation[mainIdx].Def_AnimationList[listIdx].animation[clipIdx].name);
								}
								isMatched = true;
								break;
							}
						}
					}
					// If no entry's name matched, the clips come from the first entry with no
					// ZombieObject; if there is none, aniList stays empty.
					if (!isMatched)
					{
						for (int listIdx = 0; listIdx < kindAnimation[mainIdx].Def_AnimationList.Length; listIdx++)
						{
							if (kindAnimation[mainIdx].Def_AnimationList[listIdx].ZombieObject == null)
							{
								for (int clipIdx = 0; clipIdx < kindAnimation[mainIdx].Def_AnimationList[listIdx].animation.Length; clipIdx++)
								{
									this.m_Animator.animation.AddClip(kindAnimation[mainIdx].Def_AnimationList[listIdx].animation[clipIdx], kindAnimation[mainIdx].Def_AnimationList[listIdx].animation[clipIdx].name);
									animInfo2.aniList.Add(kindAnimation[mainIdx].Def_AnimationList[listIdx].animation[clipIdx].name);
								}
								break;
							}
						}
					}
				}
				else
				{
					for (int listIdx = 0; listIdx < kindAnimation[mainIdx].CharacterAnimList.Length; listIdx++)
					{
						if (kindAnimation[mainIdx].CharacterAnimList[listIdx].ZombieObject != null)
						{
							string objectName = kindAnimation[mainIdx].CharacterAnimList[listIdx].ZombieObject.name;
							string zombieName = gameObject.name;
							if (objectName.Length < zombieName.Length && objectName == zombieName.Substring(0, objectName.Length))
							{
								for (int clipIdx = 0; clipIdx < kindAnimation[mainIdx].CharacterAnimList[listIdx].animation.Length; clipIdx++)
								{
									this.m_Animator.animation.AddClip(kindAnimation[mainIdx].CharacterAnimList[listIdx].animation[clipIdx], kindAnimation[mainIdx].CharacterAnimList[listIdx].animation[clipIdx].name);
									animInfo2.aniList.Add(kindAnimation[mainIdx].CharacterAnimList[listIdx].animation[clipIdx].name);
								}
								isMatched = true;
								break;
							}
						}
					}
					if (!isMatched)
					{
						for (int listIdx = 0; listIdx < kindAnimation[mainIdx].CharacterAnimList.Length; listIdx++)
						{
							if (kindAnimation[mainIdx].CharacterAnimList[listIdx].ZombieObject == null)
							{
								for (int clipIdx = 0; clipIdx < kindAnimation[mainIdx].CharacterAnimList[listIdx].animation.Length; clipIdx++)
								{
									this.m_Animator.animation.AddClip(kindAnimation[mainIdx].CharacterAnimList[listIdx].animation[clipIdx], kindAnimation[mainIdx].CharacterAnimList[listIdx].animation[clipIdx].name);
									animInfo2.aniList.Add(kindAnimation[mainIdx].CharacterAnimList[listIdx].animation[clipIdx].name);
								}
								break;
							}
						}
					}
				}
				// The entry is added even when no clips were found, so every kind-table name
				// appears in m_AnimListInfo.
				this.m_AnimListInfo.Add(animInfo2);
			}
		}
		// This line is reached also when the animation manager is null, leaving m_AnimListInfo
		// empty.
		this.m_AnimLoadComplete = true;
	}

	public void SetStageLevelNum(int StageLevelNum)
	{
		this.m_StageLevelNum = StageLevelNum;
	}

	/// <summary>
	/// Resetting the elapsed time makes a new flicker and destroy timing count from this call.
	/// </summary>
	public void SetItemLifeTime(bool IsItemLifeTime, float ItemLife_Flicker = 0f, float ItemLife_Destroy = 0f)
	{
		this.m_IsItemLifeTime = IsItemLifeTime;
		this.m_ItemLife_Flicker = ItemLife_Flicker;
		this.m_ItemLife_Destroy = ItemLife_Destroy;
		this.m_ItemLife_ElapsedTime = 0f;
	}

	public void IsHunterSurvivor(int HunterSN)
	{
		this.m_HunterSurvivorSN = HunterSN;
	}

	/// <summary>
	/// Only disables the DefHpUI bar; m_HPBar keeps its reference, which ShowHPBar later replaces
	/// because m_Enable is false.
	/// </summary>
	public void DestroySVHPBar()
	{
		if (this.m_HPBar != null)
		{
			this.m_HPBar.GetComponent<DefHpUI>().SetEnable(false);
		}
	}

	/// <summary>
	/// In defence mode after game over or clear, the bar is hidden and nothing else runs. A
	/// survivor in defence mode uses a DefHpUI bar, and any other kind uses an HpUI bar. Survivors
	/// outside defence mode get no bar.
	/// </summary>
	public void ShowHPBar(bool IsUnbeatable = false)
	{
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE && (ObjectManagerScript.StageManagerScript_Defence.GetGameOver() || ObjectManagerScript.StageManagerScript_Defence.GetGameClear()))
		{
			if (this.m_HPBar != null)
			{
				this.m_HPBar.GetComponent<DefHpUI>().SetEnable(false);
			}
			return;
		}
		bool showBar = false;
		if (this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			if (base.GetComponent<Survivor>().m_IsLive)
			{
				// A bar that has been disabled is not reused; a fresh one is fetched from the UI
				// manager instead.
				if (this.m_HPBar == null)
				{
					this.m_HPBar = ObjectManagerScript.UIManagerScript.GetDefHPBar();
				}
				else if (!this.m_HPBar.GetComponent<DefHpUI>().m_Enable)
				{
					this.m_HPBar = ObjectManagerScript.UIManagerScript.GetDefHPBar();
				}
				showBar = true;
			}
			else
			{
				this.m_HPBar.SetActive(false);
			}
		}
		else if (this.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor)
		{
			if (this.m_HPBar == null)
			{
				this.m_HPBar = ObjectManagerScript.UIManagerScript.GetObjectHPBar();
			}
			else if (!this.m_HPBar.GetComponent<HpUI>().m_Enable)
			{
				this.m_HPBar = ObjectManagerScript.UIManagerScript.GetObjectHPBar();
			}
			showBar = true;
		}
		if (this.m_HPBar && showBar)
		{
			Vector3 position = base.gameObject.transform.position;
			// The bar is raised above the zombie by the transform's z scale, so taller-scaled
			// models get a higher bar.
			position.y += base.gameObject.transform.localScale.z;
			if (this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
			{
				if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					this.m_HPBar.SetActive(false);
				}
				else if (!base.GetComponent<Survivor>().m_IsLive)
				{
					this.m_HPBar.GetComponent<DefHpUI>().SetEnable(false);
				}
				else
				{
					// For a survivor the fill is the attack count ratio. For example,
					// m_DefenceCurrentAttackedCount 3 and m_DefenceAttackedCount 5 give 0.6.
					this.m_HPBar.GetComponent<DefHpUI>().SetEnable(true, position, gameObject.GetComponent<Survivor>().m_DefenceCurrentAttackedCount / (float)base.gameObject.GetComponent<Survivor>().m_DefenceAttackedCount, this.m_ZombieAttribute);
					this.m_HPBar.GetComponent<DefHpUI>().SetUnbeatable(IsUnbeatable);
				}
			}
			else
			{
				// For other kinds the fill is current HP over final HP. For example, 40 of 200
				// gives 0.2.
				this.m_HPBar.GetComponent<HpUI>().SetEnable(true, position, this.m_CurrentHP / this.m_Final_HP, this.m_ZombieAttribute);
				this.m_HPBar.GetComponent<HpUI>().SetUnbeatable(IsUnbeatable);
			}
		}
	}

	/// <summary>
	/// Each UI is told to unlink before its reference is cleared, so a second call does nothing.
	/// </summary>
	public void UnlinkProfile()
	{
		if (this.m_UI_Survivor_Profile)
		{
			this.m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().UnlinkObject();
			this.m_UI_Survivor_Profile = null;
		}
		if (this.m_UI_Survivor_Text)
		{
			this.m_UI_Survivor_Text.GetComponent<SurvivorUI>().UnlinkObject();
			this.m_UI_Survivor_Text = null;
		}
	}

	public GameObject GetBip01()
	{
		return this.m_Bip01;
	}

	/// <summary>
	/// Sets the return count to 1, then plays clip index 2 once for a DoctorShooter or Gargoyle.
	/// The DoctorShooter first turns toward the world origin. The charge sound plays for every
	/// kind.
	/// </summary>
	public void SetGargoyleThreatMotion()
	{
		this.m_ActionZombie.m_ReturnRAttackCount = 1;
		if (this.m_Kind == Zombie.EZombieKind.eZombieKind_DoctorShooter)
		{
			this.LookAt(Vector3.zero, 0.1f);
			this.m_ActionZombie.m_LastDoctorShooterMAttack = true;
			// The speed field lives on the concrete component, so whichever of the two types is
			// present supplies it.
			if (base.gameObject.GetComponent<ZombieDoctorShooter>())
			{
				base.PlayAnimation(2, ((ZombieDoctorShooter)this).m_JumpReadyAniSpeed, WrapMode.Once, false, 0.02f, 0f, 0.5f);
			}
			else if (base.gameObject.GetComponent<ZombieRocket>())
			{
				base.PlayAnimation(2, ((ZombieRocket)this).m_JumpReadyAniSpeed, WrapMode.Once, false, 0.02f, 0f, 0.5f);
			}
		}
		else if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Gargoyle)
		{
			base.PlayAnimation(2, 1f, WrapMode.Once, false, 0.02f, 0f, 1f);
		}
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_zombie_gagoyle_charge);
	}

	/// <summary>
	/// At most one arrow is held at a time, and none is created while the player is jumping.
	/// </summary>
	public void SetSkyComboArrow()
	{
		if (this.m_SkyComboArrow == null && !ObjectManagerScript.PlayerScript.IsJumpState())
		{
			this.m_SkyComboArrow = ObjectManagerScript.GetSkyComboArrowObj();
			this.m_SkyComboArrow.GetComponent<SkyComboArrowUI>().Initialize();
			this.m_SkyComboArrow.GetComponent<SkyComboArrowUI>().SetEnable(true, base.transform, true);
		}
	}

	public void DestroySkyComboArrow()
	{
		if (this.m_SkyComboArrow)
		{
			this.m_SkyComboArrow.GetComponent<SkyComboArrowUI>().DestroyForce();
			this.m_SkyComboArrow = null;
		}
	}

	/// <summary>
	/// Runs the kill effects, reports the kill, spawns the mode-dependent drop item, detaches from
	/// a targeted survivor, and finally notifies the item manager and reward check.
	/// </summary>
	public void ZombieKill(bool IsHeadShot = false)
	{
		if (this.m_Kind == Zombie.EZombieKind.eZombieKind_Walker && base.gameObject.GetComponent<ZombieKart>())
		{
			int diffNumOnSameZombie = base.gameObject.GetComponent<ZombieType>().m_DiffNumOnSameZombie;
			// Only variant numbers 1 and 2 of a kart walker have a bomb effect; any other value
			// plays none.
			if (diffNumOnSameZombie != 1)
			{
				if (diffNumOnSameZombie == 2)
				{
					ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Kart_2_Bomb, base.transform.position, 0);
				}
			}
			else
			{
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Kart_1_Bomb, base.transform.position, 0);
			}
		}
		if (this.m_IsSkyZombieBomb)
		{
			this.m_ActionZombie.JumpDownEnd();
			this.m_IsSkyZombieBomb = false;
		}
		// The kill is reported as involving a survivor target only when one is set.
		bool hasTargetSurvivor = false;
		if (this.m_TargetSurvivorObj != null)
		{
			hasTargetSurvivor = true;
		}
		this.KilledByPlayer(hasTargetSurvivor, false);
		// No drop item in berserker stages or infinity mode; PvP and the other non-defence modes
		// each use their own item id.
		if (!ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager && DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			GameObject dropObject = new GameObject();
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				dropObject = ObjectManagerScript.GetItemObject(2012, false, true, true);
			}
			else if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				dropObject = ObjectManagerScript.GetItemObject(2011, false, true, true);
			}
			if (dropObject)
			{
				bool isTutorialDrop = false;
				// In a playing tutorial, from the seventh kill on, the drop is handed to the
				// tutorial manager. In the non-PvP branch below it then restores a fixed 100.
				if (ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying && ObjectManagerScript.TutorialManagerScript.ZombieKillCount >= 7)
				{
					ObjectManagerScript.TutorialManagerScript.HonObject = dropObject;
					isTutorialDrop = true;
				}
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
				{
					// PvP drops restore speed energy: the base race kill energy, plus the headshot
					// bonus on a headshot.
					float raceEnergy = this.m_ZombieType.m_Race_KillEnergy;
					if (IsHeadShot)
					{
						raceEnergy += this.m_ZombieType.m_Race_KillHeadShotBonus;
					}
					dropObject.GetComponent<Item_IncreaseSpeed>().SetIncreaseSpeed(raceEnergy, this.GetZombieType().m_SpiritType);
				}
				else if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					float killEnergy = this.GetZombieType().m_KillEnergy;
					// The kill energy is scaled by the level's percentage. For example, 20 energy
					// at 150 percent gives 20 * 150 * 0.01 = 30.
					killEnergy *= ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(this.m_StageLevelNum, 0).ZombieKillEnergyPercent * 0.01f;
					if (!isTutorialDrop)
					{
						dropObject.GetComponent<Item_IncreaseHP>().SetIncreaseHP(killEnergy, this.GetZombieType().m_SpiritType, false);
					}
					else
					{
						dropObject.GetComponent<Item_IncreaseHP>().SetIncreaseHP(100f, this.GetZombieType().m_SpiritType, false);
					}
				}
				if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					dropObject.GetComponent<DropItem>().SetGettingSpeed(1f);
					// The drop starts at the zombie's position, but its height is forced to 1.
					dropObject.transform.position = base.transform.position;
					Vector3 position = dropObject.transform.position;
					position.y = 1f;
					dropObject.transform.position = position;
				}
			}
		}
		if (this.m_TargetSurvivorObj != null)
		{
			// Removes this zombie from the attacker list of the survivor it was targeting.
			this.m_TargetSurvivorObj.GetComponent<Zombie>().RemoveAttackZombie(base.gameObject);
		}
		ObjectManagerScript.ItemManagerScript.KillZombie(this._Transform.position);
		this.CheckRewardItem(true, false);
	}

	public void SetEyeLight(bool IsOn)
	{
		// The eye light is looked up by a fixed bone path each call; if the model lacks that path,
		// nothing changes.
		Transform eyeLight = this._Transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/FX_EYERed");
		if (eyeLight == null)
		{
			return;
		}
		if (IsOn)
		{
			eyeLight.gameObject.SetActive(true);
		}
		else
		{
			eyeLight.gameObject.SetActive(false);
		}
	}

	public float GetRandomPosOffsetX()
	{
		return this.m_RandomPosOffsetX;
	}

	public void SetIsHostZombie(bool IsHost, float HostZombieHP)
	{
		this.m_IsHostZombie = IsHost;
		this.m_HostZombieHP = HostZombieHP;
	}

	/// <summary>
	/// Takes the zombie out of both formations it may belong to, so they stop counting it.
	/// </summary>
	public void AutoDefenceDie()
	{
		if (this.m_MAttackFomation != null)
		{
			this.m_MAttackFomation.RemoveZombie(this);
		}
		if (this.m_RAttackFomation != null)
		{
			this.m_RAttackFomation.RemoveZombie(this);
		}
	}

	/// <summary>
	/// The list itself is copied, so the caller can change its list afterwards without altering
	/// this path. When the first action is a move, the first target is a random point on the spawn
	/// tile, and the zombie faces it before SetNextDefenceAction(true) runs.
	/// </summary>
	public void SetDefencePath(List<StageManager_Defence.DefenceActionSet> DefenceWaveInfoList, bool b = true)
	{
		this.m_DefenceActionSetList.Clear();
		for (int i = 0; i < DefenceWaveInfoList.Count; i++)
		{
			StageManager_Defence.DefenceActionSet defenceActionSet = DefenceWaveInfoList[i];
			this.m_DefenceActionSetList.Add(defenceActionSet);
		}
		if (this.m_DefenceActionSetList.Count != 0 && this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionMove)
		{
			this.m_NextMovePos = ObjectManagerScript.StageManagerScript_Defence.GetTileRandPosition(this.m_DefenceActionSetList[0].ActionMove.SpawnNum);
			base.transform.LookAt(this.m_NextMovePos);
		}
		this.SetNextDefenceAction(true);
	}

	public void CheckNextDefenceAction()
	{
		// A dead zombie takes no further defence action.
		if (this.m_CurrentHP <= 0f)
		{
			return;
		}
		if (this.m_DefenceActionSetList.Count != 0)
		{
			if (this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionMove)
			{
				if (this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
				{
					// A survivor that has died or is being hit holds its position instead of
					// moving.
					if (base.GetComponent<Survivor>().GetDefSurvivorDie())
					{
						return;
					}
					if (base.GetComponent<Survivor>() != null && base.GetComponent<Survivor>().GetDefSurvivorHitted())
					{
						return;
					}
				}
				Vector3 nextMovePos = this.m_NextMovePos;
				if (this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter || this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter || this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle)
				{
					// For these three kinds the target is the action's SpawnPos with z raised by
					// 1.5, not m_NextMovePos.
					nextMovePos = this.m_DefenceActionSetList[0].ActionMove.SpawnPos;
					Vector3 raisedPos = nextMovePos;
					raisedPos.z += 1.5f;
					nextMovePos = raisedPos;
					float heightDiff;
					if (base.transform.position.y <= raisedPos.y)
					{
						heightDiff = raisedPos.y - base.transform.position.y;
						this.m_IsUpMove = true;
					}
					else
					{
						heightDiff = base.transform.position.y - raisedPos.y;
						this.m_IsUpMove = false;
					}
					if (!this.m_IsUpMove)
					{
						if (base.transform.position.y >= raisedPos.y)
						{
							// The vertical speed spreads the height gap over the time that the
							// horizontal move will take. For example, a 2-unit gap, a 10-unit
							// distance and speed 5 give 2 seconds, so 1 unit per second, or 0.02
							// per step at a 0.02 deltaTime.
							float moveTime = Vector3.Distance(base.transform.position, nextMovePos) / this.GetSpeed();
							base.transform.Translate(0f, -(heightDiff / moveTime) * Time.deltaTime, 0f);
						}
					}
					else if (this.m_IsUpMove && base.transform.position.y <= raisedPos.y)
					{
						float moveTime = Vector3.Distance(base.transform.position, nextMovePos) / this.GetSpeed();
						base.transform.Translate(0f, heightDiff / moveTime * Time.deltaTime, 0f);
					}
				}
				else
				{
					nextMovePos = this.m_NextMovePos;
				}
				// A survivor on its last move action keeps its heading and only has its pitch
				// cleared, instead of turning toward the target.
				if (this.m_DefenceActionSetList.Count == 1 && this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
				{
					ObjectManagerScript.StageManagerScript_Defence.GetSpawnPos(this.m_DefenceActionSetList[0].ActionMove.SpawnNum);
					Vector3 euler = base.transform.localRotation.eulerAngles;
					euler.x = 0f;
					base.transform.localRotation = Quaternion.Euler(euler);
				}
				else
				{
					base.transform.LookAt(nextMovePos);
				}
				this.Move(nextMovePos, false, 0f);
				// Within 1 unit of the target, the path advances to its next action.
				if (this.CheckDefencePosArrived(nextMovePos, 1f))
				{
					this.SetNextDefenceAction(false);
				}
			}
			else if (this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionSearch)
			{
				if (this.m_Tracking || this.m_AttackWaiting)
				{
					// While waiting to attack, the zombie moves only if m_AttackWaitFlag is set.
					if (!this.m_Tracking && !this.m_AttackWaitFlag)
					{
						return;
					}
					if (this.m_CurrentTrackingTargetSurvivor != null)
					{
						if (this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle)
						{
							// A Gargoyle adjusts its height toward the target instead of turning
							// to face it.
							this.HeightMoveSkyZombie(this.m_CurrentTrackingTargetSurvivor.transform.position);
						}
						else
						{
							base.transform.LookAt(this.m_CurrentTrackingTargetSurvivor.transform.position);
						}
						this.Move(this.m_CurrentTrackingTargetSurvivor.transform.position, false, 0f);
					}
				}
				else if (this.m_ReturnZombie && this.m_Return)
				{
					this.DefenceZombieComeBackHome();
				}
			}
			else if (this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionRAttack)
			{
				// A range attack starts only for type 1 and only while m_DefenceActionLock is set.
				// Clearing the lock means this block runs once per setting of it.
				if (this.m_DefenceActionSetList[0].ActionRAttack.RAttackType == 1 && this.m_DefenceActionLock)
				{
					Vector3 rattackWallTarget = this.GetRAttackWallTarget(this.m_DefenceActionSetList[0].ActionRAttack.TargetWallNum);
					this.m_DefenceActionLock = false;
					base.transform.LookAt(rattackWallTarget);
					// An endless range attack readies the weapon on the wall target and clears
					// m_StopRattack, so the attack below starts.
					if (this.m_DefenceActionSetList[0].ActionRAttack.InfinityRAttack)
					{
						this.WeaponReady(rattackWallTarget);
						this.m_StopRattack = false;
					}
					if (!this.m_StopRattack)
					{
						this.m_ActionZombie.ActionRangeAttack();
					}
				}
			}
			else if (this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionMAttack)
			{
				Vector3 targetWallPos = this.m_DefenceActionSetList[0].ActionMAttack.TargetWallPos;
				if (this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle || this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter || this.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter)
				{
					Vector3 wallPos = targetWallPos;
					targetWallPos = wallPos;
					float heightDiff;
					if (base.transform.position.y <= wallPos.y)
					{
						heightDiff = wallPos.y - base.transform.position.y;
						this.m_IsUpMove = true;
					}
					else
					{
						heightDiff = base.transform.position.y - wallPos.y;
						this.m_IsUpMove = false;
					}
					if (!this.m_IsUpMove)
					{
						// These kinds change height only while they are more than 1.8 units off
						// the wall's height, using the same time-based rate as the move action.
						if (base.transform.position.y >= wallPos.y + 1.8f)
						{
							float moveTime = Vector3.Distance(base.transform.position, targetWallPos) / this.GetSpeed();
							base.transform.Translate(0f, -(heightDiff / moveTime) * Time.deltaTime, 0f);
						}
					}
					else if (this.m_IsUpMove && base.transform.position.y <= wallPos.y + 1.8f)
					{
						float moveTime = Vector3.Distance(base.transform.position, targetWallPos) / this.GetSpeed();
						base.transform.Translate(0f, heightDiff / moveTime * Time.deltaTime, 0f);
					}
				}
				this.Move(targetWallPos, false, 0f);
				if (this.CheckDefencePosArrived(targetWallPos, 1f))
				{
					// On arrival the whole action list is cleared, so later calls do nothing until
					// a new path is set. The looping clip 22 starts only on the first arrival.
					this.m_DefenceActionSetList.Clear();
					if (this.m_Def_FirstMAttack)
					{
						this.CrossFadePlayAnimation(22, WrapMode.Loop);
						this.m_Def_FirstMAttack = false;
					}
				}
				else
				{
					base.transform.LookAt(targetWallPos);
				}
			}
		}
	}

	public void SetTargetTileNum(int Num)
	{
		this.m_Def_TargetTileNum = Num;
	}

	/// <summary>
	/// Returns the tile number stored by SetTargetTileNum.
	/// </summary>
	public int GetTargetTimeNum()
	{
		return this.m_Def_TargetTileNum;
	}

	/// <summary>
	/// Expects the head of m_DefenceActionSetList to carry search settings. Pattern type 1 centres
	/// the search on the current position, and any other value centres it on m_SearchStartPos. A
	/// zombie pattern type of 1 disables returning home.
	/// </summary>
	public void SearchingStart(float Range)
	{
		this.CrossFadePlayAnimation(0, WrapMode.Loop);
		if (this.m_DefenceActionSetList[0].ActionSearch.SearchPattenType == 1)
		{
			this.m_SearchingRangeStandard = base.transform.position;
		}
		else
		{
			this.m_SearchingRangeStandard = this.m_SearchStartPos;
		}
		if (this.m_DefenceActionSetList[0].ActionSearch.ZombiePattenType == 1)
		{
			this.m_ReturnZombie = false;
		}
		else
		{
			this.m_ReturnZombie = true;
		}
		// Stopping the coroutine by name before starting it keeps a single search loop running.
		// This works because Unity stops string-started coroutines by the same name.
		base.StopCoroutine("SearchingStart_Cont");
		base.StartCoroutine("SearchingStart_Cont", Range);
	}

	public void SearchingStop()
	{
		// Ends the loop started by SearchingStart; the search settings it stored stay as they are.
		base.StopCoroutine("SearchingStart_Cont");
	}
}
