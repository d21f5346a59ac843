/*
 * Runs a walker zombie that wears a breakable helmet and picks animation clips that match its own
 * object name. Initialize restores the helmet and its HP before the base setup, and CheckHasHelmet
 * spends that HP on each hit, hiding the helmet object once it reaches zero. InitAnim rebuilds
 * m_AnimListInfo from the shared common and walker animation tables, choosing defence-mode or
 * normal clip lists from the current game mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombieHelmet : Zombie
{
	public ZombieHelmet()
	{
	}

	public void Awake()
	{
		this.m_Kind = Zombie.EZombieKind.eZombieKind_Walker;
		// Uses the walker kind and walker action object; clips are built by InitAnim after
		// base.Awake.
		this.m_ActionZombie = new ActionZombieWalker(base.gameObject);
		base.Awake();
		this.InitAnim();
	}

	public override void Start()
	{
		base.Start();
	}

	public override void Update()
	{
		this.CheckSpawn();
		if (!this.m_Enable)
		{
			return;
		}
		base.Update();
	}

	/// <summary>
	/// Unity calls this by name on trigger contact; it only forwards the collider to the base
	/// handler.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		base.OnTriggerEnter(other);
	}

	public override void Die()
	{
		base.Die();
	}

	public override void Initialize()
	{
		// Each Initialize gives the helmet back: the flag is set, the object is shown and the
		// current HP is reset to m_HelmetHP, all before base.Initialize.
		this.m_HasHelmet = true;
		this.m_HelmetObject.SetActive(true);
		this.m_CurrentHelmetHP = this.m_HelmetHP;
		base.Initialize();
	}

	public void InitAnim()
	{
		// Marked loaded before the tables are read. Clip names are gathered first and removed
		// afterwards, and only names the animator still holds are removed.
		this.m_AnimLoadComplete = true;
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
		// Without the animation manager the method ends with an empty m_AnimListInfo and no clips
		// added.
		if (ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo[] commonAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] walkerAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;
			for (int j = 0; j < commonAnimations.Length; j++)
			{
				Character.AnimInfo commonInfo = new Character.AnimInfo();
				commonInfo.name2 = (int)commonAnimations[j].name;
				commonInfo.aniList = new List<string>();
				// A common entry is kept unless the walker table has an entry of the same name
				// whose clip list for the current mode, scanned in order, reaches a slot with no
				// ZombieObject or a slot whose object name is a strict prefix of this object's
				// name. Only the first same-named walker entry is checked, because both branches
				// break out of the search.
				bool skipCommon = false;
				for (int k = 0; k < walkerAnimations.Length; k++)
				{
					if (walkerAnimations[k].name == commonAnimations[j].name)
					{
						if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{
							for (int l = 0; l < walkerAnimations[k].Def_AnimationList.Length; l++)
							{
								if (walkerAnimations[k].Def_AnimationList[l].ZombieObject == null)
								{
									skipCommon = true;
									break;
								}
								string objectName = walkerAnimations[k].Def_AnimationList[l].ZombieObject.name;
								string ownName = base.gameObject.name;
								// Prefix test: a slot object named Walker matches an instance
								// named Walker(Clone), since 6 < 13 and the first 6 characters
								// agree. It does not match an instance named exactly Walker,
								// because the lengths must differ.
								if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
								{
									skipCommon = true;
									break;
								}
							}
							for (int m = 0; m < walkerAnimations[k].Def_AnimationList.Length; m++)
							{
								if (walkerAnimations[k].Def_AnimationList[m].ZombieObject == null)
								{
									skipCommon = true;
									break;
								}
								string objectName = walkerAnimations[k].Def_AnimationList[m].ZombieObject.name;
								string ownName = base.gameObject.name;
								if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
								{
									skipCommon = true;
									break;
								}
							}
							break;
						}
						// Outside defence mode, CharacterAnimList is scanned with the same rule;
						// the defence branch above breaks first, so only one list is consulted.
						for (int n = 0; n < walkerAnimations[k].CharacterAnimList.Length; n++)
						{
							if (walkerAnimations[k].CharacterAnimList[n].ZombieObject == null)
							{
								skipCommon = true;
								break;
							}
							string objectName = walkerAnimations[k].CharacterAnimList[n].ZombieObject.name;
							string ownName = base.gameObject.name;
							if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
							{
								skipCommon = true;
								break;
							}
						}
						for (int listIndex = 0; listIndex < walkerAnimations[k].CharacterAnimList.Length; listIndex++)
						{
							if (walkerAnimations[k].CharacterAnimList[listIndex].ZombieObject == null)
							{
								skipCommon = true;
								break;
							}
							string objectName = walkerAnimations[k].CharacterAnimList[listIndex].ZombieObject.name;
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
			walkerAnimations = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;
			for (int animIndex = 0; animIndex < walkerAnimations.Length; animIndex++)
			{
				Character.AnimInfo ownInfo = new Character.AnimInfo();
				ownInfo.name2 = (int)walkerAnimations[animIndex].name;
				ownInfo.aniList = new List<string>();
				// Each walker entry first looks for a slot whose object name prefixes this
				// object's name and adds that slot's clips. With no such slot it falls back to the
				// first slot with no ZombieObject as the default set. If neither exists, the
				// AnimInfo is still added with an empty clip list.
				bool found = false;
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for (int listIndex = 0; listIndex < walkerAnimations[animIndex].Def_AnimationList.Length; listIndex++)
					{
						// The Unity object truth test skips empty slots here; they are used only
						// by the fallback loop below.
						if (walkerAnimations[animIndex].Def_AnimationList[listIndex].ZombieObject)
						{
							string objectName = walkerAnimations[animIndex].Def_AnimationList[listIndex].ZombieObject.name;
							string ownName = base.gameObject.name;
							if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
							{
								for (int clipIndex = 0; clipIndex < walkerAnimations[animIndex].Def_AnimationList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(walkerAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex], walkerAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(walkerAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
								}
								found = true;
								break;
							}
						}
					}
					if (!found)
					{
						for (int listIndex = 0; listIndex < walkerAnimations[animIndex].Def_AnimationList.Length; listIndex++)
						{
							if (walkerAnimations[animIndex].Def_AnimationList[listIndex].ZombieObject == null)
							{
								for (int clipIndex = 0; clipIndex < walkerAnimations[animIndex].Def_AnimationList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(walkerAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex], walkerAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(walkerAnimations[animIndex].Def_AnimationList[listIndex].animation[clipIndex].name);
								}
								break;
							}
						}
					}
				}
				else
				{
					for (int listIndex = 0; listIndex < walkerAnimations[animIndex].CharacterAnimList.Length; listIndex++)
					{
						if (walkerAnimations[animIndex].CharacterAnimList[listIndex].ZombieObject)
						{
							string objectName = walkerAnimations[animIndex].CharacterAnimList[listIndex].ZombieObject.name;
							string ownName = base.gameObject.name;
							if (objectName.Length < ownName.Length && objectName == ownName.Substring(0, objectName.Length))
							{
								for (int clipIndex = 0; clipIndex < walkerAnimations[animIndex].CharacterAnimList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(walkerAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex], walkerAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(walkerAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
								}
								found = true;
								break;
							}
						}
					}
					if (!found)
					{
						for (int listIndex = 0; listIndex < walkerAnimations[animIndex].CharacterAnimList.Length; listIndex++)
						{
							if (walkerAnimations[animIndex].CharacterAnimList[listIndex].ZombieObject == null)
							{
								for (int clipIndex = 0; clipIndex < walkerAnimations[animIndex].CharacterAnimList[listIndex].animation.Length; clipIndex++)
								{
									this.m_Animator.animation.AddClip(walkerAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex], walkerAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
									ownInfo.aniList.Add(walkerAnimations[animIndex].CharacterAnimList[listIndex].animation[clipIndex].name);
								}
								break;
							}
						}
					}
				}
				this.m_AnimListInfo.Add(ownInfo);
			}
		}
	}

	public bool CheckHasHelmet(float Damage)
	{
		// HP drops on every call and is clamped at zero. While the helmet is on, the call returns
		// true, including on the hit that breaks it, and afterwards it returns false. Example:
		// with m_HelmetHP 1, hits of 0.4 then 0.7 give 0.6 (true), then 0 with the helmet hidden
		// (true), and any later hit returns false.
		this.m_CurrentHelmetHP -= Damage;
		if (this.m_CurrentHelmetHP < 0f)
		{
			this.m_CurrentHelmetHP = 0f;
		}
		if (this.m_HasHelmet)
		{
			if (this.m_CurrentHelmetHP <= 0f)
			{
				this.m_HasHelmet = false;
				this.m_HelmetObject.SetActive(false);
			}
			return true;
		}
		return false;
	}

	public bool m_IsDeadSurvivorZombie;

	public Survivor.eSurvivorType SurvivorZombieType;

	/// <summary>
	/// Must be set, since Initialize and CheckHasHelmet call SetActive on it without a null check.
	/// </summary>
	public GameObject m_HelmetObject;

	private bool m_HasHelmet = true;

	/// <summary>
	/// Starting helmet HP, copied into m_CurrentHelmetHP on each Initialize.
	/// </summary>
	public float m_HelmetHP = 1f;

	private float m_CurrentHelmetHP = 1f;
}
