/*
 * Defines a walker zombie that hands spawning, per-frame logic, trigger handling, death and setup
 * to the Zombie base, adding its kind, an ActionZombieWalker and a clip rebuild. InitAnim clears
 * the clips on m_Animator's animation and refills them from the shared ZombieAnimManager in two
 * passes: first the common clips, then the walker-specific ones, matched to this object by a name
 * prefix. Each group of clips added is recorded in m_AnimListInfo under its animation name as an
 * int.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieWalker : Zombie
{
	public bool m_IsDeadSurvivorZombie;
	public Survivor.eSurvivorType SurvivorZombieType;

    public ZombieWalker()
        : base()
    {
		
    }

    /// <summary>
    /// m_Kind and m_ActionZombie are assigned before base.Awake runs, and LoadAdvancedAnim is
    /// called only after base.Awake.
    /// </summary>
    public void Awake()
    {
        m_Kind = EZombieKind.eZombieKind_Walker;
        m_ActionZombie = new ActionZombieWalker(gameObject);

		base.Awake();
		LoadAdvancedAnim();
	}

	public override void Start()
	{
		base.Start();
	}

	// Update is called once per frame
	public override void Update()
    {
        // CheckSpawn runs every frame, even while m_Enable is false; only the base per-frame logic
        // depends on the flag.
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
		// The names are copied out first, so clips are removed only after enumeration of this
		// object's animation states has finished.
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

		if( ObjectManagerScript.ZombieAnimManagerScirpt != null )
		{
			ZombieAnimManager.AnimationClipInfo[] AnimCommonInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;

			ZombieAnimManager.AnimationMainClipInfo[] AnimInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;

			//좀비 미니언들의 공통 애니메이션들에서 좀비 타입에 스페셜 애니메이션이 있는 것을 체크한 다음 지운다.
			for( int i = 0; i < AnimCommonInfoList.Length; i++ )
			{
				AnimInfo Info = new AnimInfo();
				Info.name2 = (int)AnimCommonInfoList[i].name;
				Info.aniList = new List<string>();
				bool SkipAnimFlag = false;
				// A common animation is skipped when the walker list has an entry with the same
				// name that has a default variant (null ZombieObject) or a variant whose object
				// name is a strict prefix of this object's name, because the second pass then
				// supplies that animation.
				for( int j = 0; j < AnimInfoList.Length; j++ )
				{
					if( AnimInfoList[j].name == AnimCommonInfoList[i].name )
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
							
							// The length check keeps Substring in range and excludes names of
							// equal length. For example, "Walker" against an object named
							// "Walker(Clone)" gives 6 < 13 and a match, while an object named
							// exactly "Walker" does not match.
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

						break;
					}
				}

				if(!SkipAnimFlag)
				{
					for( int l = 0; l < AnimCommonInfoList[i].animation.Length; l++ )
					{
						m_Animator.animation.AddClip(AnimCommonInfoList[i].animation[l], AnimCommonInfoList[i].animation[l].name );
						Info.aniList.Add(AnimCommonInfoList[i].animation[l].name);
					}
					m_AnimListInfo.Add(Info);
				}
			}
			
			AnimInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;
			
			// For each walker entry, the first variant whose object name is a strict prefix of
			// this object's name supplies the clips.
			for( int j = 0; j < AnimInfoList.Length; j++ )
			{
				//애니메이션을 살펴봤을 때 공통 애니메이션에 묶이지 않을 애니메이션들만 넣는다. 
				AnimInfo Info = new AnimInfo();
				Info.name2 = (int)AnimInfoList[j].name;
				Info.aniList = new List<string>();
				
				bool SkipAnimFlag = false;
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
				
				if( !SkipAnimFlag )
				{
					// With no prefix match, the first variant with a null ZombieObject is the
					// default; if there is none, the entry gets no clips.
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
				
				// The entry is appended even when aniList is empty.
				m_AnimListInfo.Add(Info);	
			}
		}
	}
}
