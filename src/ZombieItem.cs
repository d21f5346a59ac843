/*
 * Sets up a zombie of the item kind, driven by a walker action, and builds its animation clip set
 * from the shared zombie animation manager. Awake assigns the kind and action, then runs base
 * setup and LoadAdvancedAnim. Update runs CheckSpawn every frame and the base update only while
 * m_Enable is true. InitAnim first removes clips named after this object's animation states. It
 * then adds the common clips for each action that New_ZombieWalkerAnimation does not cover for
 * this object, and finally adds the New_ZombieWalkerAnimation clips picked by matching this
 * object's name, recording each action's clip names in m_AnimListInfo.
 */
using UnityEngine;
using System.Collections.Generic;


public class ZombieItem : Zombie {

	public ZombieItem()
	{}

	public void Awake () 
	{
	
		m_Kind = EZombieKind.eZombieKind_Item;
		m_ActionZombie = new ActionZombieWalker(gameObject);
		
		base.Awake();
		LoadAdvancedAnim();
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
	

	
	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		
		// Names are copied out first, so no clip is removed while the foreach over the animation
		// states is still running.
		List<string> strList = new List<string>();
		foreach (AnimationState state in animation)
		{
			strList.Add(state.name);
		}
		for( int i=0; i<strList.Count; ++i){
			if(m_Animator.animation.GetClip(strList[i]))
				m_Animator.animation.RemoveClip(strList[i]);
		}
		// The list is replaced rather than cleared; if the animation manager is missing it stays
		// empty.
		m_AnimListInfo = new List<Character.AnimInfo>();
		
		if(ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo[] Anim = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo[] SAnim = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;
			
			for( int i = 0; i < Anim.Length; ++i )
			{
	
				Character.AnimInfo anim = new Character.AnimInfo();
				anim.name2 = (int)Anim[i].name;
				anim.aniList = new List<string>();
				

					
					// AddAni becomes true when New_ZombieWalkerAnimation has an entry with this
					// action's name that applies to this object; the common clips are then skipped
					// and the second pass supplies the clips. An entry applies when its
					// ZombieObject is null or that object's name is a strict prefix of this
					// object's name. "Walker" against "Walker(Clone)" matches, while "Walker"
					// against "Walker" fails the length test.
					bool AddAni = false;
					for (int j = 0; j < SAnim.Length; ++j)
					{
						if(SAnim[j].name == Anim[i].name)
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
							
							for(int l = 0; l < SAnim[j].CharacterAnimList.Length; ++l)
							{
								if(SAnim[j].CharacterAnimList[l].ZombieObject == null)
								{
									AddAni = true;
									break;
								}
								else
								{
									string animString = SAnim[j].CharacterAnimList[l].ZombieObject.name;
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
							
							// Only the first entry with a matching name is examined.
							break;
						}
					}
					
					
					if(!AddAni)
					{
						for( int j = 0; j < Anim[i].animation.Length; ++j )
						{
							m_Animator.animation.AddClip( Anim[i].animation[j], Anim[i].animation[j].name );	
							anim.aniList.Add(Anim[i].animation[j].name);
						}
						m_AnimListInfo.Add(anim);
					}

				
			}
			
			
			SAnim = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation;
			// Second pass: every New_ZombieWalkerAnimation entry gets an AnimInfo, even when no
			// clip group is chosen and aniList stays empty.
			for (int i = 0; i < SAnim.Length; ++i)
			{
				Character.AnimInfo anim = new Character.AnimInfo();
				anim.name2 = (int)SAnim[i].name;
				anim.aniList = new List<string>();
				bool AddAni = false;
				
				for(int j = 0; j < SAnim[i].CharacterAnimList.Length; ++j)
				{
					// The UnityEngine.Object bool test skips entries whose ZombieObject is null or
					// destroyed. The first entry whose name prefixes this object's name wins, and
					// its clips are added under their own names.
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
				
				// Without a name match, the first entry with no ZombieObject serves as the default
				// clip group.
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
				
				m_AnimListInfo.Add(anim);
			}
			
		}

	}
}
