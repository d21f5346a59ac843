/*
 * Sets up the footballer-kind zombie. Awake fixes its kind and action object, then InitAnim
 * replaces the object's default clips with shared zombie clips merged with the
 * New_ZombieChargerAnimation set, recording them in m_AnimListInfo. Per-frame and death behaviour
 * come from Zombie, with CheckSpawn run every frame before the m_Enable check.
 */
using UnityEngine;

using System.Collections.Generic;

public class ZombieCharger : Zombie {

	public void Awake()
	{
		// Kind and action object are set before base.Awake() runs, and clips are built only after
		// it.
		m_Kind = EZombieKind.eZombieKind_Footballer;
		m_ActionZombie = new ActionZombieFootballer(this.gameObject);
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
        // Spawn checks continue while the zombie is disabled; the rest of the base update waits
        // for m_Enable.
        CheckSpawn();

		if (false == m_Enable)
			return;
        base.Update();		
	}
		
	public override void Die()
	{

		base.Die();
	}
	
	/// <summary>
	/// Removes the clips currently named on this object's Animation component from m_Animator, then
	/// builds m_AnimListInfo from shared clips and charger clips. If ZombieAnimManagerScirpt is
	/// null, the list stays empty.
	/// </summary>
	public void InitAnim()
	{		
		m_AnimLoadComplete = true;
		List<string> originAnimNameList = new List<string>();
		foreach (AnimationState state in animation)
			originAnimNameList.Add(state.name);
		
		for (int i=0; i<originAnimNameList.Count; ++i)
		{
			// Names that m_Animator does not hold are skipped instead of removed.
			if (m_Animator.animation.GetClip(originAnimNameList[i]))
				m_Animator.animation.RemoveClip(originAnimNameList[i]);
		}
		
		m_AnimListInfo = new List<AnimInfo>();	
		if (ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo[] zombieCommonAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] animations = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieChargerAnimation;
			// A shared group is loaded only when no charger entry with the same id claims it for
			// this object. Claimed ids get their AnimInfo in the second pass.
			for (int i = 0; i < zombieCommonAnimation.Length; i++)
			{
				AnimInfo animinfo = new AnimInfo();
				animinfo.name2 = (int)zombieCommonAnimation[i].name;
				animinfo.aniList = new List<string>();
				
				bool Ready = false;
				for (int j = 0; j < animations.Length; j++)
				{
					// The claim holds when the mode's list (Def_AnimationList in defence,
					// CharacterAnimList otherwise) has an entry with a null ZombieObject or one
					// whose name is a strict prefix of this object's name. Example: "Charger"
					// against "Charger(Clone)" gives 7 < 14 with a matching prefix, so it claims;
					// identical names do not.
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
						// Only the first charger entry sharing the id is checked.
						break;
					}
				}
				
				// Defence mode loads Def_Animation clips; other modes load the regular animation
				// clips.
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

			animations = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieChargerAnimation;
			// Every charger entry adds an AnimInfo, with an empty aniList when no list entry
			// applies.
			for (int i = 0; i < animations.Length; i++)
			{
				AnimInfo animinfo = new AnimInfo();
				animinfo.name2 = (int)animations[i].name;
				animinfo.aniList = new List<string>();
				
				bool commonAnim = false;
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					// The first entry whose ZombieObject name prefixes this object's name supplies
					// the clips. Failing that, the first entry without a ZombieObject is used.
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
}
