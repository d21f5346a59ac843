/*
 * Drives a flying zombie that carries rocket weapons. Awake sets its kind and action object, runs
 * the base setup, rebuilds its animation clip set and flags it as a sky zombie. Initialize lifts
 * it to the height given by its ZombieType before the base initialization runs. Update checks
 * spawning every frame but runs the base update only while enabled. InitAnim fills m_Animator and
 * m_AnimListInfo from the shared ZombieAnimManager data, choosing defence-mode or normal lists
 * from the current game mode. WeaponReady takes pooled weapons from the effect manager, attaches
 * them to the left hand and records them in m_weaponList.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieRocket : Zombie
{
	/// <summary>
	/// Public, so Unity serializes these speed defaults and they can be changed per prefab in the
	/// Inspector.
	/// </summary>
	public float m_JumpReadyAniSpeed	= 1.0f;
	public float m_JumpChargeAniSpeed	= 27.0f;
	public float m_JumpReturnAniSpeed	= 30.0f;
	
	// Use this for initialization

	public void Awake()
	{
		m_Kind = EZombieKind.eZombieKind_DoctorShooter;
		
		//
		// 타입 별로 체크하기 위해서 생성자를 가지고 있다.
		//
		m_ActionZombie = new ActionZombieDoctorShooter(this.gameObject);			
		
		// base.Awake() is called only after m_Kind and m_ActionZombie are set, and InitAnim only
		// after base.Awake(), so anything the base setup reads from those two fields is already in
		// place.
		base.Awake();	
		InitAnim();

		m_SkyZombie = true;
	}
	public override void Initialize()
	{
		Vector3 pos = this.gameObject.transform.position;
		// Only the y component is replaced. With position (4, 0, 10) and m_Height 6, the zombie
		// starts at (4, 6, 10) before base.Initialize() runs.
		pos.y = GetZombieType().m_Height;
		this.gameObject.transform.position = pos;

		base.Initialize();
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update()
	{
		// CheckSpawn runs before the enabled test, so spawning is still checked on frames where
		// the zombie is disabled.
		CheckSpawn();
		
		if( !m_Enable ) return;

		base.Update();
	}
	
	
	/// <summary>
	/// Turns off physics contacts between every active collider under the player and every active
	/// collider under this zombie, children included. For example, 3 player colliders and 2 own
	/// colliders give 6 IgnoreCollision calls. Colliders added after the call are not covered.
	/// </summary>
	public void IgnoreCollider(){
		Collider[] playerC = ObjectManagerScript.Player.GetComponentsInChildren<Collider>();
		Collider[] targetC = gameObject.GetComponentsInChildren<Collider>();
		foreach(Collider pC in playerC){
			if(pC != null && pC.active == true){
				foreach(Collider tC in targetC){
					if(tC != null && tC.active == true){
						Physics.IgnoreCollision(pC, tC);
					}
				}
			}
		}
	}
	
	public override void Die()
	{
		// 부모 처리.
		base.Die();
	}
	
	public void InitAnim()
	{
		// Set at the start, so it is true even when the animation manager is missing and no clips
		// get added.
		m_AnimLoadComplete = true;
		
		// Clip names are copied into a list first, so no RemoveClip call happens while `animation`
		// is being enumerated. Every clip named in this object's animation is then removed from
		// m_Animator before the managed clips are added.
		List<string> a1 = new List<string>();
		foreach(AnimationState state in animation)
		{
			a1.Add(state.name);
		}
		for(int i = 0; i < a1.Count;++i)
		{
			if(m_Animator.animation.GetClip(a1[i]) != null)
			{
				m_Animator.animation.RemoveClip(a1[i]);	
			}
		}
		
		// Rebuilt from scratch on every call. It stays empty when ZombieAnimManagerScirpt is null.
		m_AnimListInfo = new List<AnimInfo>();
		if(ObjectManagerScript.ZombieAnimManagerScirpt != null)
		{
			ZombieAnimManager.AnimationClipInfo [] comList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
			ZombieAnimManager.AnimationMainClipInfo [] animList = ObjectManagerScript.ZombieAnimManagerScirpt.GhostRocketAnimation;
			// First pass: each common animation is added unless GhostRocketAnimation has an entry
			// with the same name that offers a variant for this object. In that case the second
			// pass supplies those clips instead.
			for(int i = 0; i < comList.Length; i++)
			{
				AnimInfo info = new AnimInfo();
				info.name2 = (int) comList[i].name;
				info.aniList = new List<string>();
				
				bool bSpecialAnim = false;
				for(int j = 0; j < animList.Length; j++)
				{
					if(animList[j].name == comList[i].name)
					{
						// In defence mode only Def_AnimationList is checked, and the break below
						// leaves the search before CharacterAnimList is looked at.
						if(DataManager.Instance ().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
						{
							for(int ij = 0; ij < animList[j].Def_AnimationList.Length; ij++)
							{
								// An entry with no ZombieObject acts as a default variant for
								// every object, so it also marks the animation as special.
								if(animList[j].Def_AnimationList[ij].ZombieObject == null)
								{
									bSpecialAnim = true;
									break;	
								}
								
								string a = animList[j].Def_AnimationList[ij].ZombieObject.name;
								string b = this.gameObject.name;
								
								// Prefix match on names: a ZombieObject named "Rocket" matches a
								// gameObject named "Rocket(Clone)". It does not match one named
								// exactly "Rocket", because the length must be strictly shorter.
								if(a.Length < b.Length && a == b.Substring(0, a.Length))
								{
									bSpecialAnim = true;
									break;
								}
							}
							
							for(int ij = 0; ij < animList[j].Def_AnimationList.Length; ij++)
							{
								if(animList[j].Def_AnimationList[ij].ZombieObject == null)
								{
									bSpecialAnim = true;
									break;	
								}
								
								string a = animList[j].Def_AnimationList[ij].ZombieObject.name;
								string b = this.gameObject.name;
								
								if(a.Length < b.Length && a == b.Substring(0, a.Length))
								{
									bSpecialAnim = true;
									break;
								}
							}
							
							break;
						}
						
						for(int y = 0; y < animList[j].CharacterAnimList.Length; y++)
						{
							if(animList[j].CharacterAnimList[y].ZombieObject == null)
							{
								bSpecialAnim = true;
								break;	
							}
							
							string a = animList[j].CharacterAnimList[y].ZombieObject.name;
							string b = this.gameObject.name;
							
							if(a.Length < b.Length && a == b.Substring(0, a.Length))
							{
								bSpecialAnim = true;
								break;
							}
						}						
						
						for(int y = 0; y < animList[j].CharacterAnimList.Length; y++)
						{
							if(animList[j].CharacterAnimList[y].ZombieObject == null)
							{
								bSpecialAnim = true;
								break;	
							}
							
							string a = animList[j].CharacterAnimList[y].ZombieObject.name;
							string b = this.gameObject.name;
							
							if(a.Length < b.Length && a == b.Substring(0, a.Length))
							{
								bSpecialAnim = true;
								break;
							}
						}
						
						break;
					}
				}
				
				// Only animations not overridden above get the common clips, taken from
				// Def_Animation in defence mode and from animation otherwise.
				if(!bSpecialAnim)
				{
					if(DataManager.Instance ().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
					{	
						for(int j = 0; j < comList[i].Def_Animation.Length; j++)
						{
							m_Animator.animation.AddClip(comList[i].Def_Animation[j], comList[i].Def_Animation[j].name);
							info.aniList.Add(comList[i].Def_Animation[j].name);
						}
					}
					else
					{
						for(int j = 0; j < comList[i].animation.Length; j++)
						{
							m_Animator.animation.AddClip(comList[i].animation[j], comList[i].animation[j].name);
							info.aniList.Add(comList[i].animation[j].name);
						}
					}
					m_AnimListInfo.Add(info);
				}
			}
			// Second pass: each GhostRocketAnimation entry adds the clips of the first variant
			// whose ZombieObject prefix-matches this object. If none matches, it falls back to the
			// first variant with no ZombieObject. With neither, an AnimInfo with an empty aniList
			// is still recorded.
			animList = ObjectManagerScript.ZombieAnimManagerScirpt.GhostRocketAnimation;
			for(int j = 0; j < animList.Length; j++)
			{
				AnimInfo info = new AnimInfo();
				// The animation enum is stored as its int value.
				info.name2 = (int) animList[j].name;
				info.aniList = new List<string>();
				
				bool bSpecialAnim = false;
				if(DataManager.Instance ().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					for(int ij = 0; ij < animList[j].Def_AnimationList.Length; ij++)
					{
						if(animList[j].Def_AnimationList[ij].ZombieObject)
						{
							string a = animList[j].Def_AnimationList[ij].ZombieObject.name;
							string b = this.gameObject.name;
							
							if(a.Length < b.Length && a == b.Substring(0, a.Length))
							{
								for(int k = 0; k < animList[j].Def_AnimationList[ij].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animList[j].Def_AnimationList[ij].animation[k], animList[j].Def_AnimationList[ij].animation[k].name);
									info.aniList.Add(animList[j].Def_AnimationList[ij].animation[k].name);
								}
								bSpecialAnim = true;
								break;			
							}
						}
					}
					
					if(!bSpecialAnim)
					{
						for(int ij = 0; ij < animList[j].Def_AnimationList.Length; ij++)
						{
							if(animList[j].Def_AnimationList[ij].ZombieObject == null)
							{
								for(int k = 0; k < animList[j].Def_AnimationList[ij].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animList[j].Def_AnimationList[ij].animation[k], animList[j].Def_AnimationList[ij].animation[k].name);
									info.aniList.Add(animList[j].Def_AnimationList[ij].animation[k].name);
								}
								break;		
							}
						}
					}
				}
				else
				{
					for(int ij = 0; ij < animList[j].CharacterAnimList.Length; ij++)
					{
						if(animList[j].CharacterAnimList[ij].ZombieObject)
						{
							string a = animList[j].CharacterAnimList[ij].ZombieObject.name;
							string b = this.gameObject.name;
							
							if(a.Length < b.Length && a == b.Substring(0, a.Length))
							{
								for(int k = 0; k < animList[j].CharacterAnimList[ij].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animList[j].CharacterAnimList[ij].animation[k], animList[j].CharacterAnimList[ij].animation[k].name);
									info.aniList.Add(animList[j].CharacterAnimList[ij].animation[k].name);
								}
								bSpecialAnim = true;
								break;			
							}
						}
					}
					
					if(!bSpecialAnim)
					{
						for(int ij = 0; ij < animList[j].CharacterAnimList.Length; ij++)
						{
							if(animList[j].CharacterAnimList[ij].ZombieObject == null)
							{
								for(int k = 0; k < animList[j].CharacterAnimList[ij].animation.Length; k++)
								{
									m_Animator.animation.AddClip(animList[j].CharacterAnimList[ij].animation[k], animList[j].CharacterAnimList[ij].animation[k].name);
									info.aniList.Add(animList[j].CharacterAnimList[ij].animation[k].name);
								}
								break;		
							}
						}
					}
				}
				
				m_AnimListInfo.Add(info);
			}
		}
	}	
	
	public override bool WeaponReady(Vector3 AttackTarget)
	{
		// Readies a single weapon.
		return WeaponReady(1, AttackTarget);
	}
	
	public override bool WeaponReady(int WeaponCount, Vector3 AttackTarget)
	{
		for(int i = 0; i < WeaponCount; i++)
		{
			// The left Finger0 bone is looked up by its full hierarchy path on each pass. If it is
			// absent, nothing is attached for that pass.
			Transform HandLFinger0 = this.gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger0");
			if (HandLFinger0)
			{	
				GameObject rocket = null;
				
				// When the effect manager returns no object, this pass adds no weapon.
				rocket = ObjectManagerScript.EffectManagerScript.GetDoctorShooterWeapon();
				
				if(rocket)
				{
					rocket.SetActive(true);
					// Parented to the finger at local origin, so the weapon moves with the hand.
					rocket.transform.parent = HandLFinger0;
					rocket.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
					rocket.transform.Rotate(new Vector3(0.0f, 0.0f, 0.0f));
					
					// Type, damage, HP and speed all come from this zombie's ZombieType, passed
					// together with the stage and map indices.
					rocket.GetComponent<ShooterBall>().m_WeaponType = GetZombieType().m_RAttack_WeaponType;
					rocket.GetComponent<ShooterBall>().SetParentZombie(transform.GetComponent<Zombie>());
					rocket.GetComponent<ShooterBall>().SetWeapon(m_StageLevelNum, m_MapSetIndex, GetZombieType().m_RAttack_Weapon_Damage, GetZombieType().m_RAttack_Weapon_HP, GetZombieType().m_RAttack_Weapon_Speed, 0.0f);
					m_weaponList.Add(rocket);
				}
			}
		}
		// Returns true whether or not any weapon was attached.
		return true;
	}
	
	public void ThrowBall()
	{
		// Plays the throw effect on the Bip01 transform and the firing sound. It does not touch
		// m_weaponList.
		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter2_Throw, GetBip01().transform, true, 0);		
		
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_zombie_shooter_fire);		
	}	
	
	public void MAttackAnimEvent()
	{
		
	}
	

}
