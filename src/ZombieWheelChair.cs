/*
 * Defines a wheelchair zombie that uses the Zombie base for spawning, updates, triggers and death,
 * with an ActionZombieWheelChair for its actions. Awake rebuilds the clips through InitAnim right
 * after base setup. InitAnim clears the clips on m_Animator's animation, then adds common clips
 * unless a wheelchair-specific entry covers them for this object, then the specific clips chosen
 * by a name prefix, with a default variant as fallback. The game mode read from DataManager picks
 * the clip set at each step: defence mode reads the Def_ lists, and every other mode reads the
 * regular ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieWheelChair : Zombie
{
	public bool m_IsDeadSurvivorZombie;
	public Survivor.eSurvivorType SurvivorZombieType;
    public ZombieWheelChair()
        : base()
    {
		
    }

    public void Awake()
    {
        // m_Kind and m_ActionZombie are set before base.Awake, and InitAnim follows it, so the
        // clip rebuild happens after the base setup has run.
        m_Kind = EZombieKind.eZombieKind_Walker;
        m_ActionZombie = new ActionZombieWheelChair(gameObject);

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
        // Spawn checking runs every frame, and the base update runs only while m_Enable is true.
        CheckSpawn();

        if (!m_Enable)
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
	}

	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		// The state names are collected before any removal, so the set of clips is not changed
		// while it is being enumerated.
		List<string> RemoveAnim = new List<string>();

		foreach( AnimationState anim in animation )
		{
			RemoveAnim.Add(anim.name);
		}

		//기존의 애니메이션들은 지운다.
		for( int i = 0; i < RemoveAnim.Count; i++ )
		{
			if( m_Animator.animation.GetClip(RemoveAnim[i]) )
				m_Animator.animation.RemoveClip(RemoveAnim[i]);
		}

		m_AnimListInfo = new List<AnimInfo>();

		// m_AnimListInfo is always reset, but when the manager is null no clips are added back and
		// the list stays empty.
		if( ObjectManagerScript.ZombieAnimManagerScirpt != null )
		{
			ZombieAnimManager.AnimationClipInfo[] AnimCommonInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;

			ZombieAnimManager.AnimationMainClipInfo[] AnimInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieWheelChairAnimation;

			//좀비 미니언들의 공통 애니메이션들에서 좀비 타입에 스페셜 애니메이션이 있는 것을 체크한 다음 지운다.
			for( int i = 0; i < AnimCommonInfoList.Length; i++ )
			{
				AnimInfo Info = new AnimInfo();
				Info.name2 = (int)AnimCommonInfoList[i].name;
				Info.aniList = new List<string>();
				bool SkipAnimFlag = false;
				// This searches the wheelchair list for an entry with the same name as the current
				// common animation, and only the first such entry is examined.
				for( int j = 0; j < AnimInfoList.Length; j++ )
				{
					if( AnimInfoList[j].name == AnimCommonInfoList[i].name )
					{
						// The mode decides which variant list is inspected. The common clips must
						// be skipped based on the same list that the second pass will load from.
						if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{
							for( int k = 0; k < AnimInfoList[j].Def_AnimationList.Length; k++ )
							{
								// A null ZombieObject marks a default variant, which means the
								// second pass will always supply this animation, so the common
								// clips are skipped.
								if( AnimInfoList[j].Def_AnimationList[k].ZombieObject == null )
								{
									SkipAnimFlag  = true;
									break;
								}
								
								string tmp1 = AnimInfoList[j].Def_AnimationList[k].ZombieObject.name;
								string tmp2 = this.gameObject.name;
								
								// A variant matches when its object name is strictly shorter than
								// this object's name and equals its start. For example, "Chair"
								// against "Chair_01" compares "Chair" with Substring(0, 5) and
								// matches, while identical names are passed over.
								if( tmp1.Length >= tmp2.Length )
									continue;
								
								if( tmp1 == tmp2.Substring(0, tmp1.Length) )
								{
									SkipAnimFlag = true;
									break;
								}
							}
							
							for( int k = 0; k < AnimInfoList[j].Def_AnimationList.Length; k++ )
							{
								if( AnimInfoList[j].Def_AnimationList[k].ZombieObject == null )
								{
									SkipAnimFlag  = true;
									break;
								}
								
								string tmp1 = AnimInfoList[j].Def_AnimationList[k].ZombieObject.name;
								string tmp2 = this.gameObject.name;
								
								if( tmp1.Length >= tmp2.Length )
									continue;
								
								if( tmp1 == tmp2.Substring(0, tmp1.Length) )
								{
									SkipAnimFlag = true;
									break;
								}
							}
						}
						else
						{

							for( int k = 0; k < AnimInfoList[j].CharacterAnimList.Length; k++ )
							{
								if( AnimInfoList[j].CharacterAnimList[k].ZombieObject == null )
								{
									SkipAnimFlag  = true;
									break;
								}
								
								string tmp1 = AnimInfoList[j].CharacterAnimList[k].ZombieObject.name;
								string tmp2 = this.gameObject.name;
								
								if( tmp1.Length >= tmp2.Length )
									continue;
								
								if( tmp1 == tmp2.Substring(0, tmp1.Length) )
								{
									SkipAnimFlag = true;
									break;
								}
							}
	
							for( int k = 0; k < AnimInfoList[j].CharacterAnimList.Length; k++ )
							{
								if( AnimInfoList[j].CharacterAnimList[k].ZombieObject == null )
								{
									SkipAnimFlag  = true;
									break;
								}
								
								string tmp1 = AnimInfoList[j].CharacterAnimList[k].ZombieObject.name;
								string tmp2 = this.gameObject.name;
								
								if( tmp1.Length >= tmp2.Length )
									continue;
								
								if( tmp1 == tmp2.Substring(0, tmp1.Length) )
								{
									SkipAnimFlag = true;
									break;
								}
							}
						}
						break;
					}
				}

				if(!SkipAnimFlag)
				{
					// Kept common animations add the Def_Animation clips in defence mode and the
					// regular clips otherwise, each under its own clip name.
					if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
					{
						for( int l = 0; l < AnimCommonInfoList[i].Def_Animation.Length; l++ )
						{
							m_Animator.animation.AddClip(AnimCommonInfoList[i].Def_Animation[l], AnimCommonInfoList[i].Def_Animation[l].name );
							Info.aniList.Add(AnimCommonInfoList[i].Def_Animation[l].name);
						}
					}
					else
					{
						for( int l = 0; l < AnimCommonInfoList[i].animation.Length; l++ )
						{
							m_Animator.animation.AddClip(AnimCommonInfoList[i].animation[l], AnimCommonInfoList[i].animation[l].name );
							Info.aniList.Add(AnimCommonInfoList[i].animation[l].name);
						}
					}
					m_AnimListInfo.Add(Info);
				}
			}


			AnimInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieWheelChairAnimation;

			// Second pass: each wheelchair entry produces one m_AnimListInfo entry, filled from a
			// prefix-matched variant if there is one, otherwise from the default.
			for( int j = 0; j < AnimInfoList.Length; j++ )
			{
				//애니메이션을 살펴봤을 때 공통 애니메이션에 묶이지 않을 애니메이션들만 넣는다. 
				AnimInfo Info = new AnimInfo();
				Info.name2 = (int)AnimInfoList[j].name;
				Info.aniList = new List<string>();
				
				bool SkipAnimFlag = false;
				// The game mode is read again here; if it changed after the first pass, the two
				// passes would use different clip sets.
				if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for( int k = 0; k < AnimInfoList[j].Def_AnimationList.Length; k++ )
					{
						if( AnimInfoList[j].Def_AnimationList[k].ZombieObject )
						{
							string tmp1 = AnimInfoList[j].Def_AnimationList[k].ZombieObject.name;
							string tmp2 = this.gameObject.name;
							
							if( tmp1.Length >= tmp2.Length )
								continue;
							
							if( tmp1 == tmp2.Substring(0, tmp1.Length) )
							{
								for( int l = 0; l < AnimInfoList[j].Def_AnimationList[k].animation.Length; l++ )
								{
									m_Animator.animation.AddClip(AnimInfoList[j].Def_AnimationList[k].animation[l], AnimInfoList[j].Def_AnimationList[k].animation[l].name );
									Info.aniList.Add(AnimInfoList[j].Def_AnimationList[k].animation[l].name);
								}
								SkipAnimFlag = true;
								break;
							}
						}
					}
					
					if( !SkipAnimFlag )
					{
						// Fallback for defence mode: the first variant with a null ZombieObject
						// supplies the clips, and later defaults are ignored.
						for( int k = 0; k < AnimInfoList[j].Def_AnimationList.Length; k++ )
						{
							if( AnimInfoList[j].Def_AnimationList[k].ZombieObject == null )
							{
								for( int l = 0; l < AnimInfoList[j].Def_AnimationList[k].animation.Length; l++ )
								{
									m_Animator.animation.AddClip(AnimInfoList[j].Def_AnimationList[k].animation[l], AnimInfoList[j].Def_AnimationList[k].animation[l].name );
									Info.aniList.Add(AnimInfoList[j].Def_AnimationList[k].animation[l].name);
								}
								break;
							}
						}
					}
				}
				else
				{
					for( int k = 0; k < AnimInfoList[j].CharacterAnimList.Length; k++ )
					{
						if( AnimInfoList[j].CharacterAnimList[k].ZombieObject )
						{
							string tmp1 = AnimInfoList[j].CharacterAnimList[k].ZombieObject.name;
							string tmp2 = this.gameObject.name;
							
							if( tmp1.Length >= tmp2.Length )
								continue;
							
							if( tmp1 == tmp2.Substring(0, tmp1.Length) )
							{
								for( int l = 0; l < AnimInfoList[j].CharacterAnimList[k].animation.Length; l++ )
								{
									m_Animator.animation.AddClip(AnimInfoList[j].CharacterAnimList[k].animation[l], AnimInfoList[j].CharacterAnimList[k].animation[l].name );
									Info.aniList.Add(AnimInfoList[j].CharacterAnimList[k].animation[l].name);
								}
								SkipAnimFlag = true;
								break;
							}
						}
					}
					
					// Same fallback for the regular list; if no default exists, Info keeps an
					// empty aniList.
					if( !SkipAnimFlag )
					{
						for( int k = 0; k < AnimInfoList[j].CharacterAnimList.Length; k++ )
						{
							if( AnimInfoList[j].CharacterAnimList[k].ZombieObject == null )
							{
								for( int l = 0; l < AnimInfoList[j].CharacterAnimList[k].animation.Length; l++ )
								{
									m_Animator.animation.AddClip(AnimInfoList[j].CharacterAnimList[k].animation[l], AnimInfoList[j].CharacterAnimList[k].animation[l].name );
									Info.aniList.Add(AnimInfoList[j].CharacterAnimList[k].animation[l].name);
								}
								break;
							}
						}
					}
				}
				
				// The entry is added whether or not any clips were found, so lookups by name2 can
				// return an empty list.
				m_AnimListInfo.Add(Info);	
			}
		}
	}
}
