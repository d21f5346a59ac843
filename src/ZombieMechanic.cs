/*
 * Sets up a zombie with the walker kind and walker action whose clips come from the
 * GhostMechanicAnimation set of the shared zombie animation manager. Awake assigns kind and
 * action, runs base setup, then InitAnim. Update runs CheckSpawn every frame and the base update
 * only while m_Enable is true. InitAnim checks the DataManager game mode at each branch and uses
 * the Def_ lists in GAME_MODE_DEFENCE and the regular lists otherwise. It adds common clips for
 * actions GhostMechanicAnimation does not cover for this object, then the GhostMechanicAnimation
 * clips chosen by name match, recording each action in m_AnimListInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieMechanic : Zombie {
	/// <summary>
	/// Defaults to false; being public, Unity serializes it, so a prefab or another script can set
	/// it.
	/// </summary>
	public bool				m_IsDeadSurvivorZombie = false;
	
	public Survivor.eSurvivorType SurvivorZombieType;
	
	public ZombieMechanic()
	{}
	
	public void Awake () 
	{
	
		m_Kind = EZombieKind.eZombieKind_Walker;
		m_ActionZombie = new ActionZombieWalker(gameObject);
		
		base.Awake();
		// InitAnim dereferences m_Animator, so that field must be set by the time it runs after
		// base.Awake.
		InitAnim();
	}

	public override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update () {
		// CheckSpawn runs every frame, even while m_Enable is false; only base.Update is skipped
		// then.
		CheckSpawn ();	
		if (m_Enable == false)
			return;
		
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
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		
		// Names are gathered before any removal, so the foreach over animation states finishes
		// before clips are taken off m_Animator's Animation.
		List<string> strList = new List<string>();
		foreach (AnimationState state in animation)
		{
			strList.Add(state.name);
		}
		for( int i=0; i<strList.Count; ++i){
			if(m_Animator.animation.GetClip(strList[i]))
				m_Animator.animation.RemoveClip(strList[i]);
		}
		// The list is replaced rather than cleared; without an animation manager it stays empty
		// and no clips are added.
		m_AnimListInfo = new List<Character.AnimInfo>();
		
		if(ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo[] Anim = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] SAnim = ObjectManagerScript.ZombieAnimManagerScirpt.GhostMechanicAnimation;
			
			for( int i = 0; i < Anim.Length; ++i )
			{
	
				Character.AnimInfo anim = new Character.AnimInfo();
				anim.name2 = (int)Anim[i].name;
				anim.aniList = new List<string>();
				
				
				
					
					// AddAni becomes true when GhostMechanicAnimation has an entry with this
					// action's name that applies to this object; the common clips are skipped and
					// the second pass adds the entry's clips instead. An entry applies when its
					// ZombieObject is null or that object's name is a strict prefix of this
					// object's name. "Mech" against "Mech(Clone)" matches, but equal names do not,
					// since the length test needs the entry name to be shorter.
					bool AddAni = false;
					for (int j = 0; j < SAnim.Length; ++j)
					{
						if(SAnim[j].name == Anim[i].name)
						{
							// Defence mode scans Def_AnimationList, other modes CharacterAnimList;
							// the test applied to each entry is identical.
							if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
							{
								for(int k = 0; k < SAnim[j].Def_AnimationList.Length; ++k)
								{
									if(SAnim[j].Def_AnimationList[k].ZombieObject == null)
									{
										AddAni = true;
										break;
									}
									else
									{
										string animString = SAnim[j].Def_AnimationList[k].ZombieObject.name;
										string compareStr = gameObject.name;
										
										if(animString.Length < compareStr.Length)
										{
											if(animString == compareStr.Substring(0,animString.Length))
											{
												AddAni = true;
												break;
											}
										}
									}
								}
								
								
								for(int k = 0; k < SAnim[j].Def_AnimationList.Length; ++k)
								{
									if(SAnim[j].Def_AnimationList[k].ZombieObject == null)
									{
										AddAni = true;
										break;
									}
									else
									{
										string animString = SAnim[j].Def_AnimationList[k].ZombieObject.name;
										string compareStr = gameObject.name;
										
										if(animString.Length < compareStr.Length)
										{
											if(animString == compareStr.Substring(0,animString.Length))
											{
												AddAni = true;
												break;
											}
										}
									}
								}
							}
							else
							{
								for(int k = 0; k < SAnim[j].CharacterAnimList.Length; ++k)
								{
									if(SAnim[j].CharacterAnimList[k].ZombieObject == null)
									{
										AddAni = true;
										break;
									}
									else
									{
										string animString = SAnim[j].CharacterAnimList[k].ZombieObject.name;
										string compareStr = gameObject.name;
										
										if(animString.Length < compareStr.Length)
										{
											if(animString == compareStr.Substring(0,animString.Length))
											{
												AddAni = true;
												break;
											}
										}
									}
								}
								
								for(int k = 0; k < SAnim[j].CharacterAnimList.Length; ++k)
								{
									if(SAnim[j].CharacterAnimList[k].ZombieObject == null)
									{
										AddAni = true;
										break;
									}
									else
									{
										string animString = SAnim[j].CharacterAnimList[k].ZombieObject.name;
										string compareStr = gameObject.name;
										
										if(animString.Length < compareStr.Length)
										{
											if(animString == compareStr.Substring(0,animString.Length))
											{
												AddAni = true;
												break;
											}
										}
									}
								}
							}
							// Only the first entry whose name matches is examined.
							break;
						}
					}
					
					
					if(!AddAni)
					{
					
						// The fallback follows the same mode switch: Def_Animation clips in
						// defence mode, animation clips otherwise, each registered under its own
						// clip name.
						if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{
							for( int j = 0; j < Anim[i].Def_Animation.Length; ++j )
							{
								m_Animator.animation.AddClip( Anim[i].Def_Animation[j], Anim[i].Def_Animation[j].name );	
								anim.aniList.Add(Anim[i].Def_Animation[j].name);
							}
						}
						else
						{
							for( int j = 0; j < Anim[i].animation.Length; ++j )
							{
								m_Animator.animation.AddClip( Anim[i].animation[j], Anim[i].animation[j].name );	
								anim.aniList.Add(Anim[i].animation[j].name);
							}
						}
						
						m_AnimListInfo.Add(anim);
					}

				
			}
			
			
			SAnim = ObjectManagerScript.ZombieAnimManagerScirpt.GhostMechanicAnimation;
			// Second pass: every GhostMechanicAnimation entry yields an AnimInfo, even when no
			// clip group is chosen and aniList stays empty.
			for (int i = 0; i < SAnim.Length; ++i)
			{
				Character.AnimInfo anim = new Character.AnimInfo();
				anim.name2 = (int)SAnim[i].name;
				anim.aniList = new List<string>();
				
				bool AddAni = false;
				if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for(int j = 0; j < SAnim[i].Def_AnimationList.Length; ++j)
					{
						// The UnityEngine.Object bool test skips null or destroyed objects. The
						// first entry whose name prefixes this object's name wins and the search
						// stops.
						if(SAnim[i].Def_AnimationList[j].ZombieObject)
						{
							string animString = SAnim[i].Def_AnimationList[j].ZombieObject.name;
							
							string compareStr = gameObject.name;
							
							if(animString.Length < compareStr.Length)
							{
								if(animString == compareStr.Substring(0,animString.Length))
								{
									for( int k = 0; k < SAnim[i].Def_AnimationList[j].animation.Length; ++k )
									{
										m_Animator.animation.AddClip( SAnim[i].Def_AnimationList[j].animation[k], SAnim[i].Def_AnimationList[j].animation[k].name );	
										anim.aniList.Add(SAnim[i].Def_AnimationList[j].animation[k].name);
									}
									AddAni = true;
									break;
								}
							}
						}
					}	
					
					// Without a name match, the first Def_AnimationList entry lacking a
					// ZombieObject serves as the default clip group.
					if(!AddAni)
					{
						for(int j = 0; j < SAnim[i].Def_AnimationList.Length; ++j)
						{
							if(SAnim[i].Def_AnimationList[j].ZombieObject == null)
							{
								for( int k = 0; k < SAnim[i].Def_AnimationList[j].animation.Length; ++k )
								{
									m_Animator.animation.AddClip( SAnim[i].Def_AnimationList[j].animation[k], SAnim[i].Def_AnimationList[j].animation[k].name );	
									anim.aniList.Add(SAnim[i].Def_AnimationList[j].animation[k].name);
								}
								break;
							}
						}
					}
				}
				else
				{
					// Outside defence mode the same prefix match runs over CharacterAnimList.
					for(int j = 0; j < SAnim[i].CharacterAnimList.Length; ++j)
					{
						if(SAnim[i].CharacterAnimList[j].ZombieObject)
						{
							string animString = SAnim[i].CharacterAnimList[j].ZombieObject.name;
							
							string compareStr = gameObject.name;
							
							if(animString.Length < compareStr.Length)
							{
								if(animString == compareStr.Substring(0,animString.Length))
								{
									for( int k = 0; k < SAnim[i].CharacterAnimList[j].animation.Length; ++k )
									{
										m_Animator.animation.AddClip( SAnim[i].CharacterAnimList[j].animation[k], SAnim[i].CharacterAnimList[j].animation[k].name );	
										anim.aniList.Add(SAnim[i].CharacterAnimList[j].animation[k].name);
									}
									AddAni = true;
									break;
								}
							}
						}
					}	
					
					// Without a name match, the first CharacterAnimList entry lacking a
					// ZombieObject serves as the default.
					if(!AddAni)
					{
						for(int j = 0; j < SAnim[i].CharacterAnimList.Length; ++j)
						{
							if(SAnim[i].CharacterAnimList[j].ZombieObject == null)
							{
								for( int k = 0; k < SAnim[i].CharacterAnimList[j].animation.Length; ++k )
								{
									m_Animator.animation.AddClip( SAnim[i].CharacterAnimList[j].animation[k], SAnim[i].CharacterAnimList[j].animation[k].name );	
									anim.aniList.Add(SAnim[i].CharacterAnimList[j].animation[k].name);
								}
								break;
							}
						}
					}
				}
				
				// The AnimInfo is added whichever branch ran, with its action number taken from
				// the entry's name enum.
				m_AnimListInfo.Add(anim);
			}
			
		}

	}
}
