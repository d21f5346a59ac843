/*
 * Defines a zombie that attacks with lasers mounted on its head bone, built on the Zombie base
 * with an ActionZombieLaser. Awake runs InitAnim, which rebuilds the clips from the shared
 * ZombieAnimManager in two passes: common clips first, then laser-specific ones matched to this
 * object by a name prefix. Defence mode switches both passes to the Def_ clip sets. Lasers pass
 * through m_weaponList: WeaponReady fetches them, parents them to the head and leaves them
 * inactive. Throw activates, detaches and launches every listed laser, WeaponStop calls
 * Throw(null) on each, DieBefore kills and clears them all, and DestroyLaser drops a single one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombieWomenLaser : Zombie
{
    public ZombieWomenLaser()
        :base()
    {
    }

	public void Awake()
	{
		// The kind and action object are set before base.Awake, and the clip rebuild runs after
		// it.
		m_Kind = EZombieKind.eZombieKind_WomenLaser;

		m_ActionZombie = new ActionZombieLaser(gameObject);
		base.Awake();

		InitAnim();
	}

	public override void Initialize()
	{
		Vector3 Position = this.gameObject.transform.position;

		this.gameObject.transform.position = Position; 

		base.Initialize();
	}

	public override void Start()
	{
		base.Start();
	}

	// Update is called once per frame
	public override void Update()
	{
		// CheckSpawn is not gated by m_Enable; the base update is.
		CheckSpawn();

		if(!m_Enable)
			return;
		
		base.Update();
	}

	public override void DieBefore()
	{
		// Every held laser is told to die before the list is emptied, so no laser outlives its
		// owner's death through this list.
		foreach( GameObject Obj in m_weaponList )
		{
			Obj.GetComponent<Laser>().Die();
		}

		m_weaponList.Clear();
	}
	
    public override void Die()
    {
        base.Die();
	}

	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		// The names are gathered first and the clips removed afterwards, so the animation states
		// are not modified while they are being enumerated.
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

			ZombieAnimManager.AnimationMainClipInfo[] AnimInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWomenLaserAnimation;

			//좀비 미니언들의 공통 애니메이션들에서 좀비 타입에 스페셜 애니메이션이 있는 것을 체크한 다음 지운다.
			for( int i = 0; i < AnimCommonInfoList.Length; i++ )
			{
				AnimInfo Info = new AnimInfo();
				Info.name2 = (int)AnimCommonInfoList[i].name;
				Info.aniList = new List<string>();
				bool SkipAnimFlag = false;
				// A common animation is left out when the laser-specific entry with the same name
				// has a default variant (null ZombieObject) or a variant whose object name is a
				// strict prefix of this object's name. In that case the second pass loads it.
				for( int j = 0; j < AnimInfoList.Length; j++ )
				{
					if( AnimInfoList[j].name == AnimCommonInfoList[i].name )
					{
						if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{
							for( int k = 0; k < AnimInfoList[j].Def_AnimationList.Length; k++ )
							{
								if( AnimInfoList[j].Def_AnimationList[k].ZombieObject == null )
								{
									SkipAnimFlag  = true;
									break;
								}
								
								string tmp1 = AnimInfoList[j].Def_AnimationList[k].ZombieObject.name;
								string tmp2 = this.gameObject.name;
								
								// The length check keeps Substring in range and rejects equal
								// names. For example, "Laser" against "Laser(Clone)" matches,
								// while "Laser" against "Laser" does not.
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
					// The clip set follows the mode: Def_Animation in defence mode, otherwise the
					// regular animation array.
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
			
			AnimInfoList = ObjectManagerScript.ZombieAnimManagerScirpt.New_ZombieWomenLaserAnimation;
			
			for( int j = 0; j < AnimInfoList.Length; j++ )
			{
				//애니메이션을 살펴봤을 때 공통 애니메이션에 묶이지 않을 애니메이션들만 넣는다. 
				AnimInfo Info = new AnimInfo();
				Info.name2 = (int)AnimInfoList[j].name;
				Info.aniList = new List<string>();
				bool SkipAnimFlag = false;
				// Each specific entry first looks for a prefix-matched variant, then falls back to
				// the first variant with a null ZombieObject.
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
				
				// The entry is added even if no variant supplied clips, leaving aniList empty.
				m_AnimListInfo.Add(Info);	
			}
		}
	}
	
	/// <summary>
	/// With no count given, this prepares a single laser.
	/// </summary>
	public override bool WeaponReady(Vector3 AttackTarget)
	{
		return WeaponReady(1,AttackTarget);
	}
	
	public override bool WeaponReady(int WeaponCount,Vector3 AttackTarget)
	{
		// Each iteration adds one laser to m_weaponList, so repeated calls without a Throw or
		// DieBefore in between make the list grow.
		for(int i = 0; i < WeaponCount; i++)
		{
			// The laser is mounted on the head bone found by this hierarchy path; if the path is
			// missing, no laser is added for that iteration.
			Transform HeadPosition = this.gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			if(HeadPosition)
			{
				// If ObjectManagerScript has no laser to give, this iteration adds nothing, and
				// the method still returns true.
				GameObject Weapon = ObjectManagerScript.GetLaserWeapon();
				if(Weapon)
				{
					// Parenting to the head with a zero local position places the laser at the
					// head, so it follows the head until Throw detaches it.
					Weapon.transform.parent = HeadPosition;
					Weapon.transform.localPosition = new Vector3(0,0,0);
					Weapon.transform.Rotate(new Vector3(0,0,0));
					// Damage, speed and radius come from this zombie's type data, so every laser
					// from one zombie gets the same settings.
					Weapon.gameObject.GetComponent<Laser>().SetWeapon(	GetZombieType().m_RAttack_Weapon_Damage, 
					                                                    GetZombieType().m_RAttack_Weapon_Speed,
					                                                    GetZombieType().m_RAttack_LazerRadius );
					// The laser stays inactive until Throw enables it.
					Weapon.SetActive(false);
					m_weaponList.Add(Weapon);
				}
			}
		}
		
		// The result is true whether or not any laser was added.
		return true;
	}	
	
	public override void Throw()
	{
		// SetTarget runs once before any laser is launched.
		SetTarget();
		foreach(GameObject Obj in m_weaponList)
		{
			// The head bone must exist here, because its position is read without a null check,
			// unlike in WeaponReady.
			Transform HeadPosition = this.gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			
			Obj.SetActive(true);
			// The laser is detached from the head so it can move on its own. It is then launched
			// from the head's current world position with this zombie as its owner.
			Obj.transform.parent = null;
			Obj.gameObject.GetComponent<Laser>().Ready(this.gameObject,HeadPosition.position,this);
		}
	}
	
	public override void WeaponStop()
	{
		// Lasers remain in m_weaponList after this; only DieBefore and DestroyLaser remove them.
		foreach(GameObject Obj in m_weaponList)
		{
			Obj.GetComponent<Laser>().Throw(null);
		}
	}

	public void DestroyLaser(GameObject Laser)
	{
		// Removing a laser that is not in the list leaves the list unchanged.
		m_weaponList.Remove(Laser);
	}
}
