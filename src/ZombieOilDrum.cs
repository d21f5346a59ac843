/*
 * Walker-type zombie variant that carries a separate drum object and builds its own animation set
 * when it wakes. Awake picks the walker action and runs base setup. InitAnim then strips the
 * existing clips and re-adds clips from the shared animation manager, chosen by game mode and by
 * this object's name. The drum is shown again on Initialize and hidden in KilledByPlayer before
 * the base handling runs. Update checks spawning every frame but runs the base update only while
 * m_Enable is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieOilDrum : Zombie
{
	public bool m_IsDeadSurvivorZombie;
	public Survivor.eSurvivorType SurvivorZombieType;
	public GameObject m_DrumObject;
	//--------------------------------------------------------------------------------------------------------------
	public void Awake()
	{
		// Kind and action are assigned before base.Awake so that base setup runs with them in
		// place, and InitAnim comes only after base setup has finished.
		m_Kind = EZombieKind.eZombieKind_Walker;
		m_ActionZombie = new ActionZombieWalker(gameObject);
		base.Awake();
		InitAnim();
	}

	//--------------------------------------------------------------------------------------------------------------
	public override void Start()
	{
		base.Start();
	}

	//--------------------------------------------------------------------------------------------------------------
	public override void Update()
	{
		// CheckSpawn runs ahead of the enable check, so spawning keeps being checked while the
		// zombie is disabled; only the base update is skipped.
		CheckSpawn();

		if ( !m_Enable )
		{
			return;
		}

		base.Update();
	}

	//--------------------------------------------------------------------------------------------------------------
	//OnTriggerEnter
	private void OnTriggerEnter( Collider other )
	{
		base.OnTriggerEnter(other);
	}

	//--------------------------------------------------------------------------------------------------------------
    public override void Die()
    {
		base.Die();
    }

	public override void Initialize()
	{
		base.Initialize();
		// Reinitializing makes the drum visible again, undoing the hide done in KilledByPlayer.
		m_DrumObject.SetActive(true);
	}

	/// <summary>
	/// Rebuilds the animator's clips and m_AnimListInfo from scratch; each entry pairs an animation
	/// id (name2) with the clip names loaded for it. If the animation manager is missing, the old
	/// clips are still removed and the list is left empty.
	/// </summary>
	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		
		// State names are gathered first and the clips are removed in a separate loop, so the
		// Animation collection is not changed while the foreach walks it.
		List<string> tempList = new List<string>();
		
		foreach( AnimationState state in animation )
		{
			tempList.Add(state.name);
		}
		
		for ( int i = 0; i < tempList.Count; i++ )
		{
			// Only names that m_Animator's Animation actually holds are removed.
			if ( m_Animator.animation.GetClip(tempList[i]) )
			{
				m_Animator.animation.RemoveClip(tempList[i]);
			}
		}
		
		m_AnimListInfo = new List<Character.AnimInfo>();
		
		if ( ObjectManagerScript.ZombieAnimManagerScirpt != null )
		{
			ZombieAnimManager.AnimationClipInfo[] tempAnimationClipInfo = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] tempCharacterAnimationClipInfo = ObjectManagerScript.ZombieAnimManagerScirpt.GhostMechanicOilDrumAnimation;
			// First pass, shared clips: a shared id is skipped when the oil-drum list has an entry
			// with the same id that covers this object, because the second pass supplies those
			// clips instead.
			for ( int i = 0; i < tempAnimationClipInfo.Length; i++ )
			{
				Character.AnimInfo animInfo = new Character.AnimInfo();
				animInfo.name2 = (int)tempAnimationClipInfo[i].name;
				animInfo.aniList = new List<string>();
				bool isPassed = false;
				for ( int j = 0; j < tempCharacterAnimationClipInfo.Length; j++ )
				{
					// Only the first oil-drum entry with a matching id is examined; the break at
					// the end of either mode branch ends the j loop.
					if ( tempCharacterAnimationClipInfo[j].name == tempAnimationClipInfo[i].name )
					{
						if ( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
						{
							for ( int z = 0; z < tempCharacterAnimationClipInfo[j].Def_AnimationList.Length; z++ )
							{
								// A null ZombieObject marks a catch-all variant, so one such entry
								// is enough to treat this object as covered.
								if ( tempCharacterAnimationClipInfo[j].Def_AnimationList[z].ZombieObject == null )
								{
									isPassed = true;
									break;
								}
								else
								{
									string szZombieName = tempCharacterAnimationClipInfo[j].Def_AnimationList[z].ZombieObject.name;
									string szZombieName2 = gameObject.name;
									// Prefix match: the variant's object name must be strictly
									// shorter than this object's name and equal to its start. A
									// 4-character name matches an 11-character name that begins
									// with those 4 characters, but two identical names do not
									// match.
									if ( szZombieName.Length < szZombieName2.Length && ( szZombieName == szZombieName2.Substring(0, szZombieName.Length) ) )
									{
										isPassed = true;
										break;
									}
								}
							}
							for ( int z = 0; z < tempCharacterAnimationClipInfo[j].Def_AnimationList.Length; z++ )
							{
								if ( tempCharacterAnimationClipInfo[j].Def_AnimationList[z].ZombieObject == null )
								{
									isPassed = true;
									break;
								}
								else
								{
									string szZombieName = tempCharacterAnimationClipInfo[j].Def_AnimationList[z].ZombieObject.name;
									string szZombieName2 = gameObject.name;
									if ( szZombieName.Length < szZombieName2.Length && ( szZombieName == szZombieName2.Substring(0, szZombieName.Length) ) )
									{
										isPassed = true;
										break;
									}
								}
							}
							break;
						}
						else
						{
							for ( int z = 0; z < tempCharacterAnimationClipInfo[j].CharacterAnimList.Length; z++ )
							{
								if ( tempCharacterAnimationClipInfo[j].CharacterAnimList[z].ZombieObject == null )
								{
									isPassed = true;
									break;
								}
								else
								{
									string szZombieName = tempCharacterAnimationClipInfo[j].CharacterAnimList[z].ZombieObject.name;
									string szZombieName2 = gameObject.name;
									if ( szZombieName.Length < szZombieName2.Length && ( szZombieName == szZombieName2.Substring(0, szZombieName.Length) ) )
									{
										isPassed = true;
										break;
									}
								}
							}
							for ( int z = 0; z < tempCharacterAnimationClipInfo[j].CharacterAnimList.Length; z++ )
							{
								if ( tempCharacterAnimationClipInfo[j].CharacterAnimList[z].ZombieObject == null )
								{
									isPassed = true;
									break;
								}
								else
								{
									string szZombieName = tempCharacterAnimationClipInfo[j].CharacterAnimList[z].ZombieObject.name;
									string szZombieName2 = gameObject.name;
									if ( szZombieName.Length < szZombieName2.Length && ( szZombieName == szZombieName2.Substring(0, szZombieName.Length) ) )
									{
										isPassed = true;
										break;
									}
								}
							}
							break;
						}
					}
				}
				// Not covered by the oil-drum list, so the shared clips for the current mode are
				// loaded and the id is recorded; covered ids never get a shared entry in
				// m_AnimListInfo.
				if ( !isPassed )
				{
					if ( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
					{
						for ( int j = 0; j < tempAnimationClipInfo[i].Def_Animation.Length; j++ )
						{
							m_Animator.animation.AddClip( tempAnimationClipInfo[i].Def_Animation[j], tempAnimationClipInfo[i].Def_Animation[j].name );
							animInfo.aniList.Add(tempAnimationClipInfo[i].Def_Animation[j].name);
						}
					}
					else
					{
						for ( int j = 0; j < tempAnimationClipInfo[i].animation.Length; j++ )
						{
							m_Animator.animation.AddClip( tempAnimationClipInfo[i].animation[j], tempAnimationClipInfo[i].animation[j].name );
							animInfo.aniList.Add(tempAnimationClipInfo[i].animation[j].name);
						}
					}
					m_AnimListInfo.Add(animInfo);
				}
			}
			
			tempCharacterAnimationClipInfo = ObjectManagerScript.ZombieAnimManagerScirpt.GhostMechanicOilDrumAnimation;
			// Second pass, oil-drum clips: for each id, a named variant whose object name prefixes
			// this object's name wins. Otherwise the first catch-all variant with a null
			// ZombieObject is used. The entry is appended even when neither exists, leaving its
			// clip list empty.
			for ( int i = 0; i < tempCharacterAnimationClipInfo.Length; i++ )
			{
				Character.AnimInfo animInfo = new Character.AnimInfo();
				animInfo.name2 = (int)tempCharacterAnimationClipInfo[i].name;
				animInfo.aniList = new List<string>();
				bool isPassed = false;
				// Defence mode reads Def_AnimationList and other modes read CharacterAnimList;
				// both branches apply the same selection rule.
				if ( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
				{
					for ( int j = 0; j < tempCharacterAnimationClipInfo[i].Def_AnimationList.Length; j++ )
					{
						if ( tempCharacterAnimationClipInfo[i].Def_AnimationList[j].ZombieObject )
						{ 
							string szZombieName = tempCharacterAnimationClipInfo[i].Def_AnimationList[j].ZombieObject.name;
							string szZombieName2 = gameObject.name;
							if ( szZombieName.Length < szZombieName2.Length && ( szZombieName == szZombieName2.Substring(0, szZombieName.Length) ) )
							{
								for ( int z = 0; z < tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation.Length; z++ )
								{
									m_Animator.animation.AddClip( tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation[z], tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation[z].name );
									animInfo.aniList.Add(tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation[z].name);
								}
								isPassed = true;
								break;
							}
						}
					}
					if ( !isPassed )
					{
						for ( int j = 0; j < tempCharacterAnimationClipInfo[i].Def_AnimationList.Length; j++ )
						{
							if ( tempCharacterAnimationClipInfo[i].Def_AnimationList[j].ZombieObject == null )
							{
								for ( int z = 0; z < tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation.Length; z++ )
								{
									m_Animator.animation.AddClip( tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation[z], tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation[z].name );
									animInfo.aniList.Add(tempCharacterAnimationClipInfo[i].Def_AnimationList[j].animation[z].name);
								}
								break;
							}
						}
					}
				}
				else
				{
					for ( int j = 0; j < tempCharacterAnimationClipInfo[i].CharacterAnimList.Length; j++ )
					{
						if ( tempCharacterAnimationClipInfo[i].CharacterAnimList[j].ZombieObject )
						{ 
							string szZombieName = tempCharacterAnimationClipInfo[i].CharacterAnimList[j].ZombieObject.name;
							string szZombieName2 = gameObject.name;
							if ( szZombieName.Length < szZombieName2.Length && ( szZombieName == szZombieName2.Substring(0, szZombieName.Length) ) )
							{
								for ( int z = 0; z < tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation.Length; z++ )
								{
									m_Animator.animation.AddClip( tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation[z], tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation[z].name );
									animInfo.aniList.Add(tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation[z].name);
								}
								isPassed = true;
								break;
							}
						}
					}
					if ( !isPassed )
					{
						for ( int j = 0; j < tempCharacterAnimationClipInfo[i].CharacterAnimList.Length; j++ )
						{
							if ( tempCharacterAnimationClipInfo[i].CharacterAnimList[j].ZombieObject == null )
							{
								for ( int z = 0; z < tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation.Length; z++ )
								{
									m_Animator.animation.AddClip( tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation[z], tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation[z].name );
									animInfo.aniList.Add(tempCharacterAnimationClipInfo[i].CharacterAnimList[j].animation[z].name);
								}
								break;
							}
						}
					}
				}
				m_AnimListInfo.Add(animInfo);
			}
		}
	}
	/// <summary>
	/// The drum is hidden only on this path; Die leaves it as it is.
	/// </summary>
	public override bool KilledByPlayer(bool IsAttackSurvivorZombie, bool IsBomb)
	{
		m_DrumObject.SetActive(false);
		return base.KilledByPlayer(IsAttackSurvivorZombie, IsBomb);
	}
}
