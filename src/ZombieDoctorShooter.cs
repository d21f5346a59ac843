/*
 * Runs the flying doctor-shooter zombie. Awake builds its clips and marks it as a sky zombie, and
 * Initialize lifts it to its type's height. WeaponReady attaches pooled shooter balls to the
 * left-hand finger bone, and ThrowBall plays the throw effect and sound. IgnoreCollider turns off
 * physical contact between the player and this zombie.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieDoctorShooter : Zombie 
{
	public float m_JumpReadyAniSpeed = 1f;
	public float m_JumpChargeAniSpeed = 27f;
	public float m_JumpReturnAniSpeed = 30f;

	public void Awake()
	{
		m_Kind = EZombieKind.eZombieKind_DoctorShooter;
		m_ActionZombie = new ActionZombieDoctorShooter(this.gameObject);
		base.Awake();		
		
		InitAnim();
		// The sky flag is set after InitAnim and base.Awake() have finished.
		m_SkyZombie = true;
	}
	
	public override void Initialize()
	{
		// Height is applied before base.Initialize, so the base setup starts from the raised
		// position.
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
	public override void	Update() 
	{
		CheckSpawn();
        if (!m_Enable)
			return;

		base.Update();
	}

	/// <summary>
	/// Disables collision for every pair of an active player collider and an active zombie
	/// collider, children included. With 3 player colliders and 4 zombie colliders, that is 12
	/// IgnoreCollision calls.
	/// </summary>
	public void IgnoreCollider()
	{
		Collider[] player_col_list = ObjectManagerScript.Player.GetComponentsInChildren<Collider>();
		Collider[] zombie_col_list = gameObject.GetComponentsInChildren<Collider>();

		foreach(Collider w1 in player_col_list)
		{
			if(w1 != null && w1.active)
			{
				foreach(Collider w2 in zombie_col_list)
				{
					if(w2 != null && w2.active)
						Physics.IgnoreCollision(w1, w2);
				}
			}
		}
	}


	public override void Die()
	{
        base.Die();
	}
	
	/// <summary>
	/// Unlike the other zombies, every listed clip is removed without a GetClip check, and no
	/// name-prefix matching is done. Any doctor entry sharing an id with a shared entry replaces it
	/// outright, and every doctor entry adds its Def_Animation clips in defence mode or its
	/// animation clips otherwise.
	/// </summary>
	public virtual void InitAnim()
	{
		List<string> originAnimNameList = new List<string>();
		foreach (AnimationState state in animation)
			originAnimNameList.Add(state.name);
		
		for (int i=0; i<originAnimNameList.Count; ++i)
			m_Animator.animation.RemoveClip(originAnimNameList[i]);

		m_AnimListInfo = new List<AnimInfo>();	
		ZombieAnimManager.AnimationClipInfo[] zombieCommonAnimation = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
		ZombieAnimManager.AnimationClipInfo[] animations = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieDoctorZombieAnimation;
		for (int i = 0; i < zombieCommonAnimation.Length; i++)
		{
			AnimInfo animinfo = new AnimInfo();
			animinfo.name2 = (int)zombieCommonAnimation[i].name;
			animinfo.aniList = new List<string>();
			
			bool Ready = false;
			for (int j = 0; j < animations.Length; j++)
			{
				if (animations[j].name == zombieCommonAnimation[i].name)
				{
					Ready = true;
					break;
				}
			}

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

		animations = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieDoctorZombieAnimation;
		for (int i = 0; i < animations.Length; i++)
		{
			AnimInfo animinfo = new AnimInfo();
			animinfo.name2 = (int)animations[i].name;
			animinfo.aniList = new List<string>();
				
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				for (int j = 0; j < animations[i].Def_Animation.Length; j++)
				{
					m_Animator.animation.AddClip(animations[i].Def_Animation[j], animations[i].Def_Animation[j].name);
					animinfo.aniList.Add(animations[i].Def_Animation[j].name);
				}
			}
			else
			{
				for (int j = 0; j < animations[i].animation.Length; j++)
				{
					m_Animator.animation.AddClip(animations[i].animation[j], animations[i].animation[j].name);
					animinfo.aniList.Add(animations[i].animation[j].name);
				}
			}
			m_AnimListInfo.Add(animinfo);
		}
	}

	public override bool WeaponReady(Vector3 AttackTarget)
	{
		return WeaponReady(1, AttackTarget);
	}
		
	/// <summary>
	/// For each weapon, a shooter ball is taken from the effect manager, activated, and pinned to
	/// the left-hand finger bone. It is given the type's weapon type, this zombie as owner, and the
	/// type's damage, HP and speed, then held in m_weaponList. The method returns true even when
	/// nothing was attached.
	/// </summary>
	public override bool WeaponReady(int WeaponCount, Vector3 AttackTarget)
	{
		for (int i=0;i<WeaponCount;++i)
		{
			Transform handle = gameObject.transform.FindChild("" +
				"Bip001/" +
				"Bip001 Pelvis/" +
				"Bip001 Spine/" +
				"Bip001 Spine1/" +
				"Bip001 Neck/" +
				"Bip001 L Clavicle/" +
				"Bip001 L UpperArm/" +
				"Bip001 L Forearm/" +
				"Bip001 L Hand/" +
				"Bip001 L Finger0");

			if(handle)
			{
				GameObject shooterWeapon = null;
				shooterWeapon = ObjectManagerScript.EffectManagerScript.GetDoctorShooterWeapon();
				if(shooterWeapon)
				{
					shooterWeapon.SetActive(true);
					shooterWeapon.transform.parent = handle;
					shooterWeapon.transform.localPosition = new Vector3(0f, 0f, 0f);
					shooterWeapon.transform.Rotate(new Vector3(0f, 0f, 0f));

					ShooterBall ball = shooterWeapon.GetComponent<ShooterBall>();
					ball.m_WeaponType = GetZombieType().m_RAttack_WeaponType;
					shooterWeapon.GetComponent<ShooterBall>().SetParentZombie(transform.GetComponent<Zombie>());
					shooterWeapon.GetComponent<ShooterBall>().SetWeapon(m_StageLevelNum, m_MapSetIndex, GetZombieType().m_RAttack_Weapon_Damage, 
						GetZombieType().m_RAttack_Weapon_HP, GetZombieType().m_RAttack_Weapon_Speed, 0f);

					m_weaponList.Add(shooterWeapon);
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Plays only the throw effect at the Bip01 transform and the fire sound; m_weaponList is left
	/// unchanged.
	/// </summary>
	public void ThrowBall()
	{
		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter2_Throw, GetBip01().transform, true, 0);
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_zombie_shooter_fire);
	}

	public void MAttackAnimEvent()
	{
	}
}
