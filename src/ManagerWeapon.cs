/*
 * Owns the player's weapon objects and routes what they hit. Start (outside UI mode) replaces the
 * prefab references in m_GunList and the smash fields with spawned copies, then hands them to the
 * player script. In gameplay it adds gun ability components chosen by the inspector flags and has
 * each gun gather them. Hit, Hit2 and BladeCut dispatch damage to zombies, bombs, obstacles and
 * stage objects by collider tag or component. Background impact effects are throttled by a timer
 * advanced in Update and a first-impact flag that resets whenever the hit surface type changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerWeapon : BaseBehaviour
{
	/// <summary>
	/// Starts as a prefab reference from the inspector. CreateSmashWeapon overwrites it with the
	/// spawned instance, so after Start outside UI mode it points at the scene copy that OnDestroy
	/// destroys.
	/// </summary>
	public GameObject m_SmashWeapon;

	public GameObject m_BerserkerSmashWeapon;

	/// <summary>
	/// Ten slots, each a main and optional second gun. Every loop in this class indexes all ten
	/// entries and dereferences each GunSet directly. Entry fields begin as prefabs and become
	/// instances after CreateGun or CreateIndexGun.
	/// </summary>
	public ManagerWeapon.GunSet[] m_GunList = new ManagerWeapon.GunSet[10];

	/// <summary>
	/// Kept apart from m_GunList and rebuilt by SetPistolObject. Start's ability pass and OnDestroy
	/// never touch it.
	/// </summary>
	public ManagerWeapon.GunSet m_Pistol = new ManagerWeapon.GunSet();

	/// <summary>
	/// Whatever the inspector assigns is overwritten in Start with the player's "Point light"
	/// child, which PlayFireLight animates.
	/// </summary>
	public GameObject Fire_Light;

	public bool m_DamageVisible;

	private Camera m_MainCamera;

	public bool m___________ITEM_ABILITY___________;

	public bool m_ItemAbility_PowerShot;

	public bool m___________GUN_ABILITY___________;

	/// <summary>
	/// Each ability flag set to true makes Start add the matching component to every main gun in
	/// m_GunList. Second guns and the pistol are left out.
	/// </summary>
	public bool m_GunAbility_Training;

	public bool m_GunAbility_LastFever;

	public bool m_GunAbility_CloseCritical;

	public bool m_GunAbility_AdvancedRemainBullet;

	public bool m_GunAbility_AdvancedFirstBullet;

	public bool m_GunAbility_AdvancedBulletShell;

	public bool m_GunAbility_Penetration;

	public bool m_GunAbility_HeadShot;

	public bool m_GunAbility_Adrenaline;

	public bool m_GunAbility_RegenerateMagazine;

	public bool m_GunAbility_FireShot;

	public bool m_GunAbility_BodyShot;

	public bool m_GunAbility_RegenerateAmmo;

	public bool m_GunAbility_FrostPillar;

	public bool m_GunAbility_LightningShot;

	public bool m_GunAbility_Critical;

	public bool m_GunAbility_CorpseExplosion;

	/// <summary>
	/// The single level passed for every ability lookup in Start, so all added abilities share it.
	/// </summary>
	public int m_GunAbilityLevel = 1;

	/// <summary>
	/// The last surface kind that requested a background impact in Hit: 2 for BombObject, 3 for
	/// Obstacle. A change of kind sets m_IsFirstBGImpact, so the new surface shows its effect at
	/// once.
	/// </summary>
	private int m_CurrentHitBGImpactType;

	/// <summary>
	/// When true, the next StartBGImpact spawns the effect immediately instead of waiting on the
	/// timer.
	/// </summary>
	private bool m_IsFirstBGImpact = true;

	/// <summary>
	/// Minimum seconds between background effects after the first one of a run.
	/// </summary>
	private float m_BGImpactDelayTime = 0.3f;

	/// <summary>
	/// Accumulated in Update and reset to 0 whenever StartBGImpact spawns through the delay branch.
	/// </summary>
	private float m_BGImpactDelayCheckTime;

	public float m_HitBloodDelayTime;

	/// <summary>
	/// Spawn position for every weapon instance. CreateIndexGun raises it by 10000 on y.
	/// </summary>
	private Vector3 InitPos = new Vector3(-100f, -100f, 0f);

	public override void Initialize()
	{
	}

	/// <summary>
	/// Builds the pistol for the current player character. On a repeat call (IsFirst false), the
	/// old main and second copies are destroyed first. Twin guns get a second copy of the same
	/// prefab. In UI mode the ability level is 30 when m_CharacterExperience is set. Otherwise it
	/// is the character's Lv2.MyVar on the first call and 1 on later calls. Returns the shared
	/// m_Pistol object, not a copy.
	/// </summary>
	public ManagerWeapon.GunSet SetPistolObject(bool IsFirst)
	{
		if (!IsFirst)
		{
			if (this.m_Pistol.m_MainGun)
			{
				UnityEngine.Object.Destroy(this.m_Pistol.m_MainGun);
			}
			if (this.m_Pistol.m_SubGun)
			{
				UnityEngine.Object.Destroy(this.m_Pistol.m_SubGun);
				this.m_Pistol.m_SubGun = null;
			}
		}
		GameObject pistol = ObjectManagerScript.CharacterManagerScript.GetPistol(ObjectManagerScript.PlayerScript.m_PlayerCharacterType);
		if (pistol)
		{
			this.m_Pistol.m_MainGun = (UnityEngine.Object.Instantiate(pistol, this.InitPos, Quaternion.identity) as GameObject);
		}
		// The twin flag on the freshly spawned main copy decides whether a second copy is made.
		if (this.m_Pistol.m_MainGun.GetComponent<Gun>().m_IsTwinGun)
		{
			this.m_Pistol.m_SubGun = (UnityEngine.Object.Instantiate(pistol, this.InitPos, Quaternion.identity) as GameObject);
		}
		// Ability levels are set here only in UI mode. In gameplay the pistol receives none from
		// this method.
		if (GameScript.m_UIMode)
		{
			int myVar = 1;
			if (DataManager.Instance().m_MyGameInfo.m_CharacterExperience)
			{
				myVar = 30;
			}
			else
			{
				myVar = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar;
				if (!IsFirst)
				{
					myVar = 1;
				}
			}
			this.m_Pistol.m_MainGun.GetComponent<Gun>().SetGunAbility(myVar, false, 0, 0, 0);
			if (this.m_Pistol.m_SubGun != null)
			{
				this.m_Pistol.m_SubGun.GetComponent<Gun>().SetGunAbility(myVar, false, 0, 0, 0);
			}
		}
		return this.m_Pistol;
	}

	/// <summary>
	/// Order matters. Guns and smash weapons must be instantiated before SetWeapon so the player
	/// receives instances; in UI mode the prefab references are passed as they are. Ability
	/// components are added only when the Game object's Game2.m_UIMode is false, a separate flag
	/// from GameScript.m_UIMode.
	/// </summary>
	private void Start()
	{
		if (!GameScript.m_UIMode)
		{
			this.CreateGun();
			this.CreateSmashWeapon();
		}
		ObjectManagerScript.PlayerScript.SetWeapon(this.m_GunList, this.m_Pistol, this.m_SmashWeapon, this.m_BerserkerSmashWeapon);
		this.Fire_Light = ObjectManagerScript.Player.transform.FindChild("Point light").gameObject;
		this.m_MainCamera = ObjectManagerScript.CameraMain;
		if (!GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			// Every flag block below follows one pattern: add the component to each non-null main
			// gun, then set its value from the ability table at m_GunAbilityLevel, type 1.
			// Enabling several flags stacks several components on every gun.
			if (this.m_GunAbility_Training)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_Training>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_Training>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_Training, 1));
					}
				}
			}
			if (this.m_GunAbility_LastFever)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_LastFever>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_LastFever>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_LastFever, 1));
					}
				}
			}
			if (this.m_GunAbility_CloseCritical)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_CloseCritical>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_CloseCritical>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_CloseCritical, 1));
					}
				}
			}
			if (this.m_GunAbility_AdvancedRemainBullet)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_AdvancedRemainBullet>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_AdvancedRemainBullet>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_AdvancedRemainBullet, 1));
					}
				}
			}
			if (this.m_GunAbility_AdvancedFirstBullet)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_AdvancedFirstBullet>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_AdvancedFirstBullet>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_AdvancedFirstBullet, 1));
					}
				}
			}
			if (this.m_GunAbility_AdvancedBulletShell)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_AdvancedBulletShell>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_AdvancedBulletShell>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_AdvancedBulletShell, 1));
					}
				}
			}
			if (this.m_GunAbility_Penetration)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_Penetration>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_Penetration>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_Penetration, 1));
					}
				}
			}
			if (this.m_GunAbility_HeadShot)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_HeadShot>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_HeadShot>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_HeadShot, 1));
					}
				}
			}
			if (this.m_GunAbility_Adrenaline)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_Adrenaline>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_Adrenaline>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_Adrenaline, 1));
					}
				}
			}
			if (this.m_GunAbility_RegenerateMagazine)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_RegenerateMagazine>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_RegenerateMagazine>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_RegenerateMagazine, 1));
					}
				}
			}
			if (this.m_GunAbility_FireShot)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_FireShot>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_FireShot>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_FireShot, 1));
					}
				}
			}
			if (this.m_GunAbility_BodyShot)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_BodyShot>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_BodyShot>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_BodyShot, 1));
					}
				}
			}
			if (this.m_GunAbility_RegenerateAmmo)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_RegenerateAmmo>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_RegenerateAmmo>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_RegenerateAmmo, 1));
					}
				}
			}
			if (this.m_GunAbility_FrostPillar)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_FrostPillar>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_FrostPillar>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_FrostPillar, 1));
						// FrostPillar is the only ability given a second value, read with type 2.
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_FrostPillar>().SetAbilityValue2(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_FrostPillar, 2));
					}
				}
			}
			if (this.m_GunAbility_LightningShot)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_LightningShot>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_LightningShot>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_LightningShot, 1));
					}
				}
			}
			if (this.m_GunAbility_Critical)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_Critical>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_Critical>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_Critical, 1));
					}
				}
			}
			if (this.m_GunAbility_CorpseExplosion)
			{
				for (int i = 0; i < this.m_GunList.Length; i++)
				{
					if (this.m_GunList[i].m_MainGun)
					{
						this.m_GunList[i].m_MainGun.gameObject.AddComponent<GunAbility_CorpseExplosion>();
						this.m_GunList[i].m_MainGun.gameObject.GetComponent<GunAbility_CorpseExplosion>().SetAbilityValue(this.GetGuAbilityValue_DEV_ONLY(EWeaponAbility.E_CorpseExplosion, 1));
					}
				}
			}
			// Must run after all components are added, or GetComponents would miss them. Second
			// guns get no ability components in this method, so their list holds only what their
			// prefab carried.
			for (int i = 0; i < this.m_GunList.Length; i++)
			{
				if (this.m_GunList[i].m_MainGun)
				{
					this.m_GunList[i].m_MainGun.GetComponent<Gun>().m_GunAbilityList = this.m_GunList[i].m_MainGun.gameObject.GetComponents<GunAbility>();
					this.m_GunList[i].m_MainGun.GetComponent<Gun>().StartCheckGunAbility();
				}
				if (this.m_GunList[i].m_SubGun)
				{
					this.m_GunList[i].m_SubGun.GetComponent<Gun>().m_GunAbilityList = this.m_GunList[i].m_SubGun.gameObject.GetComponents<GunAbility>();
					this.m_GunList[i].m_SubGun.GetComponent<Gun>().StartCheckGunAbility();
				}
			}
		}
	}

	private void Update()
	{
		// Stops growing once past 3 seconds, for example 3.0 plus one frame's delta. Any value at
		// or above the 0.3 s delay behaves the same in StartBGImpact.
		if (this.m_BGImpactDelayCheckTime <= 3f)
		{
			this.m_BGImpactDelayCheckTime += Time.deltaTime;
		}
	}

	private void OnDestroy()
	{
		// Destroys the spawned instances. Unity's overloaded bool test skips slots that are null
		// or already destroyed.
		for (int i = 0; i < this.m_GunList.Length; i++)
		{
			if (this.m_GunList[i].m_MainGun)
			{
				UnityEngine.Object.Destroy(this.m_GunList[i].m_MainGun);
			}
			if (this.m_GunList[i].m_SubGun)
			{
				UnityEngine.Object.Destroy(this.m_GunList[i].m_SubGun);
			}
		}
		if (this.m_SmashWeapon != null)
		{
			UnityEngine.Object.Destroy(this.m_SmashWeapon);
		}
		if (this.m_BerserkerSmashWeapon != null)
		{
			UnityEngine.Object.Destroy(this.m_BerserkerSmashWeapon);
		}
	}

	/// <summary>
	/// Drops the references without destroying the objects. Afterwards OnDestroy no longer destroys
	/// them, so whoever took them over must.
	/// </summary>
	public void ClearGunList()
	{
		for (int i = 0; i < this.m_GunList.Length; i++)
		{
			this.m_GunList[i].m_MainGun = null;
			this.m_GunList[i].m_SubGun = null;
		}
	}

	/// <summary>
	/// Spawns into slot Index at (-100, 9900, 0). Any existing object in the slot is overwritten
	/// without being destroyed, and a null argument leaves that field unchanged. Index must be 0 to
	/// 9 or the array access throws.
	/// </summary>
	public ManagerWeapon.GunSet CreateIndexGun(int Index, GameObject MainGunObj, GameObject SubGunObj)
	{
		if (MainGunObj)
		{
			Vector3 mainGunPosition = this.InitPos;
			mainGunPosition.y += 10000f;
			this.m_GunList[Index].m_MainGun = (UnityEngine.Object.Instantiate(MainGunObj, mainGunPosition, Quaternion.identity) as GameObject);
		}
		if (SubGunObj)
		{
			Vector3 subGunPosition = this.InitPos;
			subGunPosition.y += 10000f;
			this.m_GunList[Index].m_SubGun = (UnityEngine.Object.Instantiate(SubGunObj, subGunPosition, Quaternion.identity) as GameObject);
		}
		return this.m_GunList[Index];
	}

	/// <summary>
	/// Replaces each prefab reference in place with its instance. A second call would clone those
	/// instances again, and the earlier copies would stay in the scene.
	/// </summary>
	public void CreateGun()
	{
		for (int i = 0; i < this.m_GunList.Length; i++)
		{
			if (this.m_GunList[i].m_MainGun)
			{
				this.m_GunList[i].m_MainGun = (UnityEngine.Object.Instantiate(this.m_GunList[i].m_MainGun, this.InitPos, Quaternion.identity) as GameObject);
			}
			if (this.m_GunList[i].m_SubGun)
			{
				this.m_GunList[i].m_SubGun = (UnityEngine.Object.Instantiate(this.m_GunList[i].m_SubGun, this.InitPos, Quaternion.identity) as GameObject);
			}
		}
	}

	public void CreateSmashWeapon()
	{
		if (this.m_SmashWeapon)
		{
			this.m_SmashWeapon = (UnityEngine.Object.Instantiate(this.m_SmashWeapon, this.InitPos, Quaternion.identity) as GameObject);
		}
		if (this.m_BerserkerSmashWeapon)
		{
			this.m_BerserkerSmashWeapon = (UnityEngine.Object.Instantiate(this.m_BerserkerSmashWeapon, this.InitPos, Quaternion.identity) as GameObject);
		}
	}

	/// <summary>
	/// The sound is chosen by weapon ID range: below 100 SMG, 100–199 AR, 200–299 SG, 300–399
	/// Rifle, 400 and above Pistol. For example, ID 150 plays Reload_AR. The coroutine is started
	/// by name, so the string must match MagazineChangeSound exactly.
	/// </summary>
	public void ReLoad(GameObject Gun)
	{
		Gun.GetComponent<Weapon>().ReLoad();
		if ((int)Gun.GetComponent<Gun>().m_WeaponID < 100)
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_SMG);
		}
		else if ((int)Gun.GetComponent<Gun>().m_WeaponID < 200)
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_AR);
		}
		else if ((int)Gun.GetComponent<Gun>().m_WeaponID < 300)
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_SG);
		}
		else if ((int)Gun.GetComponent<Gun>().m_WeaponID < 400)
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_Rifle);
		}
		else
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_Pistol);
		}
		base.StartCoroutine("MagazineChangeSound");
	}

	/// <summary>
	/// Plays the magazine drop 0.2 s after the reload sound, so the two do not overlap.
	/// </summary>
	private IEnumerator MagazineChangeSound()
	{
		yield return new WaitForSeconds(0.2f);
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_gun_magazine_drop);
		yield break;
	}

	public void ReLoadComplete()
	{
	}

	public bool Fire(Ray ray)
	{
		return false;
	}

	public void ChangeBullets(int nBullets)
	{
	}

	/// <summary>
	/// Depends on Start having set Fire_Light. That object needs an Animation component with a
	/// "Fire_PointLight" clip.
	/// </summary>
	public void PlayFireLight()
	{
		this.Fire_Light.GetComponent<Animation>().Play("Fire_PointLight");
	}

	public void Reset()
	{
	}

	/// <summary>
	/// Parents the gun to pos and snaps it to pos's origin and orientation, so it then follows pos.
	/// </summary>
	public void AttackGun(GameObject Gun, Transform pos)
	{
		Gun.transform.parent = pos;
		Gun.transform.localPosition = Vector3.zero;
		Gun.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Places the smash weapon 0.18 along the parent's local z and turns it 270 degrees about x.
	/// </summary>
	public void AttackSmash(GameObject Smash, Transform Trans)
	{
		Smash.transform.parent = Trans;
		Vector3 localPosition = Vector3.zero;
		localPosition.z = 0.18f;
		Smash.transform.localPosition = localPosition;
		Vector3 euler = Vector3.zero;
		euler.x = 270f;
		Smash.transform.localRotation = Quaternion.Euler(euler);
	}

	/// <summary>
	/// Applies a fixed local offset and rotation that sit the second gun beside pos.
	/// </summary>
	public void AttackSubGun(GameObject Gun, Transform pos)
	{
		Gun.transform.parent = pos;
		Vector3 localPosition = Vector3.zero;
		localPosition.x = -0.08f;
		localPosition.y = 0.006f;
		localPosition.z = -0.01f;
		Gun.transform.localPosition = localPosition;
		Vector3 euler = Vector3.zero;
		euler.x = 358f;
		euler.y = 173f;
		euler.z = 94f;
		Gun.transform.localRotation = Quaternion.Euler(euler);
	}

	/// <summary>
	/// The effect point is pulled 0.1 units from the hit point toward the camera, measured on the
	/// horizontal plane only. For example, camera (0,5,-10) and hit (0,0,0) give direction (0,0,-1)
	/// and effect point (0,0,-0.1). A camera straight above gives a zero vector, and the effect
	/// sits on the hit point.
	/// </summary>
	public void Hit(RaycastHit hit, float Damage, float PenentrationDelay)
	{
		Vector3 effectPoint = hit.point;
		Vector3 toCamera = this.m_MainCamera.transform.position - hit.point;
		toCamera.y = 0f;
		toCamera.Normalize();
		effectPoint += toCamera * 0.1f;
		// Tags map to shot counts: head 1, body 2, leg 3. The count is set even when the
		// collider's root is not tagged Zombie; in that case no damage or sound follows. Leg hits
		// reuse the body sounds.
		if (hit.collider.CompareTag("ZombieHead"))
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShotCount(1);
			Transform root = hit.collider.transform.root;
			if (root.gameObject.CompareTag("Zombie"))
			{
				Zombie.HitInfo hitInfo;
				hitInfo.hitType = Zombie.EHitType.eHitType_Head;
				hitInfo.hitCollier = hit.collider;
				hitInfo.damage = Damage;
				hitInfo.SlugIndex = 0;
				hitInfo.HitPoint = hit.point;
				hitInfo.PenentrationDelay = PenentrationDelay;
				root.GetComponent<Zombie>().Hit(hitInfo);
				// Random.Range with integer bounds excludes the upper bound, so soundPick is 0 or 1
				// and the two head sounds are equally likely.
				int soundPick = UnityEngine.Random.Range(0, 2);
				if (soundPick != 0)
				{
					if (soundPick != 1)
					{
						return;
					}
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_head_02);
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_head_01);
				}
			}
		}
		else if (hit.collider.CompareTag("ZombieBody"))
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShotCount(2);
			Transform root = hit.collider.transform.root;
			if (root.gameObject.CompareTag("Zombie"))
			{
				Zombie.HitInfo hitInfo;
				hitInfo.hitType = Zombie.EHitType.eHitType_Body;
				hitInfo.hitCollier = hit.collider;
				hitInfo.damage = Damage;
				hitInfo.SlugIndex = 0;
				hitInfo.HitPoint = hit.point;
				hitInfo.PenentrationDelay = PenentrationDelay;
				root.GetComponent<Zombie>().Hit(hitInfo);
				int soundPick = UnityEngine.Random.Range(0, 2);
				if (soundPick != 0)
				{
					if (soundPick != 1)
					{
						return;
					}
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_body_02);
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_body_01);
				}
			}
		}
		else if (hit.collider.CompareTag("ZombieLeg"))
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShotCount(3);
			Transform root = hit.collider.transform.root;
			if (root.gameObject.CompareTag("Zombie"))
			{
				Zombie.HitInfo hitInfo;
				hitInfo.hitType = Zombie.EHitType.eHitType_Leg;
				hitInfo.hitCollier = hit.collider;
				hitInfo.damage = Damage;
				hitInfo.SlugIndex = 0;
				hitInfo.HitPoint = hit.point;
				hitInfo.PenentrationDelay = PenentrationDelay;
				root.GetComponent<Zombie>().Hit(hitInfo);
				int soundPick = UnityEngine.Random.Range(0, 2);
				if (soundPick != 0)
				{
					if (soundPick != 1)
					{
						return;
					}
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_body_02);
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_body_01);
				}
			}
		}
		else if (hit.collider.CompareTag("ZombieRangerKnife"))
		{
			Zombie.HitInfo hitInfo;
			hitInfo.hitType = Zombie.EHitType.eHitType_Weapon;
			hitInfo.hitCollier = hit.collider;
			hitInfo.damage = Damage;
			hitInfo.SlugIndex = 0;
			hitInfo.HitPoint = hit.point;
			hitInfo.PenentrationDelay = PenentrationDelay;
			hit.collider.gameObject.SendMessage("Hit", hitInfo);
		}
		else if (hit.collider.CompareTag("BombObject"))
		{
			hit.collider.gameObject.GetComponent<BombObject>().Bomb(Damage, true);
			// Switching to a bomb after an obstacle, or the reverse, forces an immediate effect.
			if (this.m_CurrentHitBGImpactType != 2)
			{
				this.m_IsFirstBGImpact = true;
			}
			this.m_CurrentHitBGImpactType = 2;
			this.StartBGImpact(effectPoint);
		}
		else if (hit.collider.CompareTag("Obstacle"))
		{
			if (hit.collider.gameObject.GetComponent<Obstacle>())
			{
				hit.collider.gameObject.GetComponent<Obstacle>().Hit(Damage);
			}
			else if (hit.collider.gameObject.transform.parent && hit.collider.gameObject.transform.parent.gameObject.GetComponent<Obstacle>())
			{
				hit.collider.gameObject.transform.parent.gameObject.GetComponent<Obstacle>().Hit(Damage);
			}
			else if (hit.collider.gameObject.GetComponent<StageObject>())
			{
				hit.collider.gameObject.GetComponent<StageObject>().Hit(Damage);
			}
			else if (hit.collider.gameObject.transform.parent && hit.collider.gameObject.transform.parent.gameObject.GetComponent<StageObject>())
			{
				hit.collider.gameObject.transform.parent.gameObject.GetComponent<StageObject>().Hit(Damage);
			}
			if (this.m_CurrentHitBGImpactType != 3)
			{
				this.m_IsFirstBGImpact = true;
			}
			this.m_CurrentHitBGImpactType = 3;
			this.StartBGImpact(effectPoint);
		}
	}

	/// <summary>
	/// A collider-only variant with no RaycastHit. The hit point is the collider's transform
	/// position, the penetration delay is 0, and SlugIndex is passed through. Zombies are reached
	/// by SendMessage on the top-level parent. No sounds or background effects are played.
	/// </summary>
	public void Hit2(Collider collider, float Damage, int SlugIndex)
	{
		Zombie.HitInfo hitInfo = default(Zombie.HitInfo);
		if (collider.CompareTag("ZombieHead"))
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShotCount(1);
			Transform root = collider.transform;
			while (root.parent != null)
			{
				root = root.parent;
			}
			if (root.gameObject.CompareTag("Zombie"))
			{
				Zombie.HitInfo headHitInfo;
				headHitInfo.hitType = Zombie.EHitType.eHitType_Head;
				headHitInfo.hitCollier = collider;
				headHitInfo.damage = Damage;
				headHitInfo.SlugIndex = SlugIndex;
				headHitInfo.HitPoint = collider.transform.position;
				headHitInfo.PenentrationDelay = 0f;
				root.gameObject.SendMessage("Hit", headHitInfo);
				return;
			}
		}
		else if (collider.CompareTag("ZombieBody"))
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShotCount(2);
			Transform root = collider.transform;
			while (root.parent != null)
			{
				root = root.parent;
			}
			if (root.gameObject.CompareTag("Zombie"))
			{
				Zombie.HitInfo bodyHitInfo;
				bodyHitInfo.hitType = Zombie.EHitType.eHitType_Body;
				bodyHitInfo.hitCollier = collider;
				bodyHitInfo.damage = Damage;
				bodyHitInfo.SlugIndex = SlugIndex;
				bodyHitInfo.HitPoint = collider.transform.position;
				bodyHitInfo.PenentrationDelay = 0f;
				root.gameObject.SendMessage("Hit", bodyHitInfo);
				return;
			}
		}
		else if (collider.CompareTag("ZombieLeg"))
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShotCount(3);
			Transform root = collider.transform;
			while (root.parent != null)
			{
				root = root.parent;
			}
			if (root.gameObject.CompareTag("Zombie"))
			{
				Zombie.HitInfo legHitInfo;
				legHitInfo.hitType = Zombie.EHitType.eHitType_Leg;
				legHitInfo.hitCollier = collider;
				legHitInfo.damage = Damage;
				legHitInfo.SlugIndex = SlugIndex;
				legHitInfo.HitPoint = collider.transform.position;
				legHitInfo.PenentrationDelay = 0f;
				root.gameObject.SendMessage("Hit", legHitInfo);
				return;
			}
		}
		else if (collider.CompareTag("ZombieRangerKnife"))
		{
			// Only three fields are set, so SlugIndex, HitPoint and PenentrationDelay keep their
			// default zero values from the initializer.
			hitInfo.hitType = Zombie.EHitType.eHitType_Weapon;
			hitInfo.hitCollier = collider;
			hitInfo.damage = Damage;
			collider.gameObject.SendMessage("Hit", hitInfo);
			return;
		}
		// A zombie-part tag whose root is not a Zombie also reaches this point, but none of the
		// tags below match it, so nothing else happens. BG_Object hits do nothing. The obstacle
		// path checks Obstacle only, not StageObject as Hit does.
		if (!collider.CompareTag("BG_Object"))
		{
			if (collider.CompareTag("BombObject"))
			{
				collider.gameObject.GetComponent<BombObject>().Bomb(Damage, true);
			}
			else if (collider.CompareTag("Obstacle"))
			{
				if (collider.gameObject.GetComponent<Obstacle>())
				{
					collider.gameObject.GetComponent<Obstacle>().Hit(Damage);
				}
				else if (collider.gameObject.transform.parent && collider.gameObject.transform.parent.gameObject.GetComponent<Obstacle>())
				{
					collider.gameObject.transform.parent.gameObject.GetComponent<Obstacle>().Hit(Damage);
				}
			}
		}
	}

	/// <summary>
	/// Dispatches on components of the touched collider's root: Zombie, BombObject, Obstacle,
	/// ShooterBall, and only the first match is used. The shadow blade effect at the root position
	/// is skipped when the last smash was Berserker. Zombies get the sword sound instead of the
	/// effect.
	/// </summary>
	public void BladeCut(Collider other, float Damage)
	{
		Transform root = other.transform.root;
		if (root.gameObject.GetComponent<Zombie>())
		{
			root.gameObject.GetComponent<Zombie>().BladeCut(Damage, other.transform.position);
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Se_sword_hit);
		}
		else if (root.gameObject.GetComponent<BombObject>())
		{
			root.gameObject.GetComponent<BombObject>().Bomb(Damage, true);
			if (ObjectManagerScript.PlayerScript.m_LastSmashType != ESMASH_TYPE.Berserker)
			{
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.ShadowBladeSmashedZombie, root.position, 0);
			}
		}
		else if (root.gameObject.GetComponent<Obstacle>())
		{
			root.gameObject.GetComponent<Obstacle>().Hit(Damage);
			if (ObjectManagerScript.PlayerScript.m_LastSmashType != ESMASH_TYPE.Berserker)
			{
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.ShadowBladeSmashedZombie, root.position, 0);
			}
		}
		else if (root.gameObject.GetComponent<ShooterBall>())
		{
			root.gameObject.GetComponent<ShooterBall>().BatHit();
			if (ObjectManagerScript.PlayerScript.m_LastSmashType != ESMASH_TYPE.Berserker)
			{
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.ShadowBladeSmashedZombie, root.position, 0);
			}
		}
	}

	/// <summary>
	/// With the flag set, it spawns and clears the flag. Otherwise, once the timer reaches 0.3 s,
	/// it resets the timer, sets the flag and recurses once, which spawns through the first branch.
	/// For example, after an idle stretch two hits in one frame both spawn: the first uses the flag
	/// and the second finds a large timer. Hits within the next 0.3 s are dropped.
	/// </summary>
	public void StartBGImpact(Vector3 bloodpos)
	{
		if (this.m_IsFirstBGImpact)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.BG_Bullet_Hit, bloodpos, 0);
			this.m_IsFirstBGImpact = false;
		}
		else if (this.m_BGImpactDelayCheckTime >= this.m_BGImpactDelayTime)
		{
			this.m_BGImpactDelayCheckTime = 0f;
			this.m_IsFirstBGImpact = true;
			this.StartBGImpact(bloodpos);
		}
	}

	/// <summary>
	/// Lets callers force or suppress the immediate effect on the next StartBGImpact.
	/// </summary>
	public void SetIsFirstBGImpact(bool v)
	{
		this.m_IsFirstBGImpact = v;
	}

	/// <summary>
	/// Reads the table value for an ability at m_GunAbilityLevel. Type selects which value (1 or 2)
	/// for abilities with more than one.
	/// </summary>
	private float GetGuAbilityValue_DEV_ONLY(EWeaponAbility Ability, int Type = 1)
	{
		return ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue(Ability, Type, this.m_GunAbilityLevel);
	}

	/// <summary>
	/// Always returns false in PVP and INFINITY modes. Short-circuiting means the Gun component is
	/// not even read in those modes; in other modes the answer comes from the gun.
	/// </summary>
	public bool IsCheckEmptyBulletGun(GameObject Gun)
	{
		return DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_PVP && DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_INFINITY && Gun.GetComponent<Gun>().IsCheckEmptyBulletGun();
	}

	/// <summary>
	/// A main gun plus an optional second gun for twin weapons. Serializable so the inspector can
	/// fill the fields with prefabs.
	/// </summary>
	[Serializable]
	public class GunSet
	{
		public GameObject m_MainGun;

		public GameObject m_SubGun;
	}
}
