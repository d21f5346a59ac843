using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Flying shooter. The weapon is held at the head bone, and its effects depend on the weapon type,
/// 1 or 2.
/// </summary>
public class ZombieShooter : Zombie
{	
	// Use this for initialization
	public void Awake()
	{
		m_Kind = EZombieKind.eZombieKind_Shooter;
		
		//
		// 타입 별로 체크하기 위해서 생성자를 가지고 있다.
		//
		m_ActionZombie = new ActionZombieShooter(this.gameObject);			
		
		base.Awake();		
		InitAnim();
		
		m_SkyZombie = true;
	}
	/// <summary>
	/// Sets y to the type's height before base initialisation. x and z are kept.
	/// </summary>
	public override void Initialize()
	{
		Vector3 pos = this.gameObject.transform.position;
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
		CheckSpawn();
		
		if( !m_Enable ) return;

		base.Update();
	}
	
	/// <summary>
	/// Same collider pairing as the rocket variant: every active player collider ignores every
	/// active zombie collider.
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
		m_AnimLoadComplete = true;
		
		List<string> a1 = new List<string>();
		foreach(AnimationState state in animation)
		{
			a1.Add(state.name);
		}
		for(int i = 0; i < a1.Count;++i)
		{
			m_Animator.animation.RemoveClip(a1[i]);	
		}			
		
		m_AnimListInfo = new List<AnimInfo>();
		ZombieAnimManager.AnimationClipInfo [] comList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
		ZombieAnimManager.AnimationClipInfo [] animList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieShooterAnimation;
		for(int i = 0; i < comList.Length; i++)
		{
			AnimInfo info = new AnimInfo();
			info.name2 = (int) comList[i].name;
			info.aniList = new List<string>();
			
			// A common animation is dropped when the shooter list has an entry with the same name.
			bool bSpecialAnim = false;
			for(int j = 0; j < animList.Length; j++)
			{
				if(animList[j].name == comList[i].name)
				{
					bSpecialAnim = true;
					break;
				}
			}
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
		animList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieShooterAnimation;
		for(int i = 0; i < animList.Length; i++)
		{
			AnimInfo info = new AnimInfo();
			info.name2 = (int) animList[i].name;
			info.aniList = new List<string>();
			if(DataManager.Instance ().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				for(int j = 0; j < animList[i].Def_Animation.Length; j++)
				{
					m_Animator.animation.AddClip(animList[i].Def_Animation[j], animList[i].Def_Animation[j].name);
					info.aniList.Add(animList[i].Def_Animation[j].name);
				}
			}
			else
			{
				for(int j = 0; j < animList[i].animation.Length; j++)
				{
					m_Animator.animation.AddClip(animList[i].animation[j], animList[i].animation[j].name);
					info.aniList.Add(animList[i].animation[j].name);
				}
			}
			m_AnimListInfo.Add(info);
		}
	}	
	
	public override bool WeaponReady(Vector3 AttackTarget)
	{
		return WeaponReady(1, AttackTarget);
	}
	
	public override bool WeaponReady(int WeaponCount, Vector3 AttackTarget)
	{
		// The charge effect plays once per call, not once per weapon. Weapon types other than 1 or
		// 2 get no effect.
		if(GetZombieType().m_RAttack_WeaponType == 1)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter_Charge, this.transform, true, 0);			
		}
		if(GetZombieType().m_RAttack_WeaponType == 2)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter2_Charge, this.transform, true, 0);			
		}

		// With any weapon type other than 1 or 2, the pool is never asked, so no weapon is added,
		// yet the method still returns true.
		for(int i = 0; i < WeaponCount; i++)
		{
			// The head bone path must match the rig. If it is missing, no weapons are readied.
			Transform Head = this.gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			if (Head)
			{	
				GameObject rocket = null;
				
				if(GetZombieType().m_RAttack_WeaponType == 1)
				{
					rocket = ObjectManagerScript.EffectManagerScript.GetShooterWeapon();
				}
				else if(GetZombieType().m_RAttack_WeaponType == 2)
				{
					rocket = ObjectManagerScript.EffectManagerScript.GetShooterWeapon2();
				}
				
				if(rocket)
				{
					rocket.SetActive(true);
					rocket.transform.parent = Head;
					rocket.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
					rocket.transform.Rotate(new Vector3(0.0f, 0.0f, 0.0f));
					
					rocket.GetComponent<ShooterBall>().m_WeaponType = GetZombieType().m_RAttack_WeaponType;
					rocket.GetComponent<ShooterBall>().SetParentZombie(transform.GetComponent<Zombie>());
					rocket.GetComponent<ShooterBall>().SetWeapon(m_StageLevelNum, m_MapSetIndex, GetZombieType().m_RAttack_Weapon_Damage, GetZombieType().m_RAttack_Weapon_HP, GetZombieType().m_RAttack_Weapon_Speed, 0.0f);
					m_weaponList.Add(rocket);
				}
			}
		}
		return true;
	}	
	
	/// <summary>
	/// Throw effect and sound. The effect follows the weapon type and is placed at the zombie's
	/// root transform. The sound always plays, even for other weapon types.
	/// </summary>
	public void ThrowBall()
	{
		if(GetZombieType().m_RAttack_WeaponType == 1)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter_Throw, this.transform, true, 0);		
		}
		else if(GetZombieType().m_RAttack_WeaponType == 2)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter2_Throw, this.transform, true, 0);		
		}
			
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_zombie_shooter_fire);		
	}	

}
