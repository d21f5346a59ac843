/*
 * Base behaviour for pooled pickups that the player collects by running near them or that react
 * when shot. Init re-arms an instance taken from the pool and hides its renderers. Update then
 * shows it once the player is within CommonDefine.MAX_OBJECT_RESPAWN_DISTANCE, runs the optional
 * drop-jump, despawns it when it falls behind, and starts a homing flight once the player is
 * within the get-item distance plus the magnet distance. When the flight timer runs out, the
 * virtual PickUp is called; each subclass here applies its effect through StartMode and ends
 * through StopMode and Destroy2. The protected zw flag, set by subclasses after pickup, switches
 * off the distance despawn.
 */
using UnityEngine;
using System;
using System.Collections;

public class DropItem : PoolObject
{
	/// <summary>
	/// Compared against fixed IDs (2003, 2004, 2011, 2030) to pick special cases in Update,
	/// ShotTheItem and SetGettingSpeed.
	/// </summary>
	public int m_ObjectID;

	/// <summary>
	/// Seconds left in the drop-jump; while positive, Update pushes the item forward and sideways
	/// each frame.
	/// </summary>
	private float first_anim_time = 0.0f;
	private bool m_AnimStart = false;
	private Animation m_animation;
	/// <summary>
	/// Sideways drift in units per second during the drop-jump, drawn in Init from -0.8 to 0.8.
	/// </summary>
	private float m_RandomDirectionDistace;
	
	public float m_Speed = 10.0f;
	
	protected GameObject m_Shadow;
	public Vector3 m_ShadowSize = new Vector3(1f, 1f, 1f);
	public bool	m_UseShadow = false;
	private Transform _transform;
	private Vector3 m_BufferVec;
	/// <summary>
	/// Only Init sets this, and Update clears it just before calling GoToPlayer, so homing starts
	/// at most once per spawn.
	/// </summary>
	private bool m_CheckGetItemDistance = false;
	private bool m_IsWaterBottle = false;
	/// <summary>
	/// True while the item flies toward the player; Update moves it and calls PickUp once
	/// m_PickupTime drops below zero.
	/// </summary>
	protected bool m_Pickup = false;
	private Vector3 m_target;
	private Vector3 m_velocity;
	/// <summary>
	/// Seconds left in the pickup flight, set by GoToPlayer, by Init's auto-pickup or by
	/// SetGettingSpeed.
	/// </summary>
	private float m_PickupTime = 0.2f;
	/// <summary>
	/// While false, Update despawns the item 20 units behind the player; subclasses set it once
	/// collected.
	/// </summary>
	protected bool zw = false;
	
	private Renderer[] m_RenList;
	/// <summary>
	/// True from Init until Update finds the player in range and turns the renderers back on.
	/// </summary>
	private bool m_Created = false;
	
	private GameObject m_ParentEffectObject = null;
	
	public bool m_IsEffect = false;
	
	private Camera effectCamera;
	
	protected bool m_UseDistScaling = true;
	
	private CP_AnimationPlayer m_CharacterAnimPlayer;
	
	public enum eITEM_TYPE
	{
		HP_Burger = 0,
		HP_Meat,
		PowerShot,
		Reload,
		Smash,
		Shield,
		Nitro
	}
	
	public int m_StageLevelNum = 0;

	public Vector3 m_CreatedPos = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Set on the first hit so the break or flicker in ShotTheItem happens once per spawn; Init
	/// clears it.
	/// </summary>
	private bool m_Shotted = false;

	/// <summary>
	/// Runs before Init, so m_UseShadow must already be set on the prefab for SetShadow to build a
	/// shadow; the renderer list is cached once here for Init and Update.
	/// </summary>
	public void Awake()
	{
		base.Awake();
		
		SetShadow();
		_transform = transform;
		
		m_RenList = gameObject.GetComponentsInChildren<Renderer>();
	}

	// Use this for initialization.
	public virtual void Start()
	{
		effectCamera = ObjectManagerScript.CameraEffect;
	}

	// Update is called once per frame.
	public virtual void Update()
	{
		Vector3 temp = Vector3.zero;
		// Resets world rotation to zero every frame, whatever else turned the item.
		this.transform.rotation = Quaternion.Euler(temp);
		
		if(m_CharacterAnimPlayer == null)
		{
			// Fetched before the m_IsEffect return so effect items also cache it; Update stops
			// here if it is still missing.
			m_CharacterAnimPlayer = ObjectManagerScript.PlayerScript.GetComponent<CP_AnimationPlayer>();
		}
		
		if(m_IsEffect == true)
		{
			return;
		}
		
		if(m_CharacterAnimPlayer == null)
		{
			return;
		}
		
		Vector3 CharacterPos = m_CharacterAnimPlayer.GetCurrentAnimWorldPosition();

		// 이미 맞았거나, 투명중에 서있으면, 특정거리 이상은 삭제
		if(zw == false)
		{
			// Despawns once the item is more than 20 units behind the player's animated position:
			// item at z 30, player at z 51 gives 50 < 51, so it is destroyed.
			if(transform.position.z + 20f < CharacterPos.z)
			{
				Destroy2();
			}
		}
			
		// 가지고 올라갈 수 있으면
		if(m_CheckGetItemDistance == true)
		{
			float Dist = (CharacterPos - transform.position).magnitude;
			// Radius is the configured get-item distance plus the player's current magnet
			// distance.
			float MaxTotalDist = ObjectManagerScript.ConfigGameScript.m_GetItemDistance + ObjectManagerScript.PlayerScript.GetMagnetItemDistance();

			// While the player is in any of the three attacked actions the item waits and the
			// check repeats next frame; otherwise the flag is cleared and the flight starts.
			if(ObjectManagerScript.PlayerScript.m_Enable == true && Dist < MaxTotalDist)
			{
				// 플레이어가 공격받고 있으면 움직이지 않는다.
				if(ObjectManagerScript.PlayerScript.GetActionPlayer().m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_M_ATTACKED ||
				   ObjectManagerScript.PlayerScript.GetActionPlayer().m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_R_ATTACKED ||
				   ObjectManagerScript.PlayerScript.GetActionPlayer().m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_OBJECT_ATTACKED)
				{
				}
				else
				{
					m_CheckGetItemDistance = false;
					GoToPlayer(Dist);
				}
			}
		}
		
		// Drop-jump: the item moves m_Speed units per second forward in z plus its random sideways
		// drift.
		if(first_anim_time > 0.0f)
		{
			first_anim_time -= Time.deltaTime;
			Vector3 buffer = this.transform.position;
			buffer.z += m_Speed * Time.deltaTime;
			buffer.x += m_RandomDirectionDistace * Time.deltaTime;
			this.transform.position = buffer;

			if(m_animation == null)
			{
				m_animation = transform.FindChild("Obj/Item").GetComponent<Animation>();
			}
			
				
			// When the timer runs out while the Item_Drop clip is still mid-play, the timer is
			// extended by the clip's remaining time (length 1.0, time 0.8 gives 0.2 s more); only
			// after the clip ends does the item switch to Item_Rotation and show its shadow.
			if(first_anim_time < 0.0f)
			{
				Animation animation = transform.FindChild("Obj").GetComponent<Animation>();
				float time = animation["Item_Drop"].time;
				if(time > 0.0f)
				{
					this.first_anim_time = animation["Item_Drop"].length - time;
				}
				else
				{
					this.first_anim_time = 0.0f;
					if(m_animation)
					{
						m_animation.Play("Item_Rotation");
					}
					if(m_UseShadow)
					{
						m_Shadow.SetActive(true);
					}
				}
			}
		}
		
		// Target is the player's position projected ahead by remaining time times player speed,
		// plus 0.5, so the item meets a moving player; velocity is gap over remaining time, so
		// with 0.2 s left and a 0.05 s frame the item covers a quarter of the gap.
		if(m_Pickup == true)
		{
			float Speed = ObjectManagerScript.PlayerScript.GetSpeed();
			Vector3 playerPos = ObjectManagerScript.PlayerScript.GetPosition();
			playerPos.z += m_PickupTime * Speed;
			playerPos.z += 0.5f;
			
			m_target = playerPos;
			
			if(m_ObjectID == 2011)
			{
				// Items with ID 2011 aim 1.3 units above the player's position.
				m_target.y += 1.3f;
				m_velocity = (m_target - transform.position) / m_PickupTime;
				transform.position += m_velocity * Time.deltaTime;
				m_PickupTime -= Time.deltaTime;
			}
			else
			{
				m_velocity = (m_target - transform.position) / m_PickupTime;
				transform.position += m_velocity * Time.deltaTime;
				m_PickupTime -= Time.deltaTime;
			}

			// For IDs 2003, 2004 and 2011 the Get_Item effect also plays on the player before
			// PickUp.
			if(m_PickupTime < 0.0f)
			{
				m_Pickup = false;
				
				if(m_ObjectID == 2003 || m_ObjectID == 2004 || m_ObjectID == 2011)
				{
					ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Get_Item, ObjectManagerScript.Player.transform, true, 0);
				}
				
				PickUp();
			}
		}
		
		if(m_Created == true)
		{
			// Reveals the item once the player's z passes the item's z minus
			// MAX_OBJECT_RESPAWN_DISTANCE, then records where it appeared.
			if(CharacterPos.z > _transform.position.z - CommonDefine.MAX_OBJECT_RESPAWN_DISTANCE)
			{
				foreach(Renderer ren in m_RenList)
				{
					ren.enabled = true;
				}
				if(m_UseShadow)
				{
					m_Shadow.SetActive(true);
				}
				m_Created = false;
				m_CreatedPos = transform.position;
			}
		}
	}
	
	// Item을 잡았을 때
	public void ShotTheItem()
	{
		// ID 2030 ignores hits entirely, shadow included.
		if(m_ObjectID == 2030)
		{
			return;
		}
		
		// During the pickup flight a hit only hides the shadow.
		if(m_Pickup == false)
		{
			// The first hit on 2003 or 2004 breaks it: Obj is swapped for the Animator child
			// playing Blow_Hit, and its HP, scaled by the stage's ZombieKillEnergyPercent, is
			// split across three 2011 items; m_IncreaseHP 30 at 50 percent gives 15, so 5 each.
			if(m_Shotted == false && (m_ObjectID == 2003 || m_ObjectID == 2004))
			{
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Break_IncreaseHP_Bottle, gameObject.transform.position, 0);
				
				m_Shotted = true;
				
				// 깨지는 오브젝트 변환
				transform.FindChild("Animator").gameObject.SetActive(true);
				transform.FindChild("Obj").gameObject.SetActive(false);
				gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);
				
				float buffer = gameObject.GetComponent<Item_IncreaseHP>().m_IncreaseHP;
				buffer *= ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).ZombieKillEnergyPercent / 100f;

				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_broken);

				// Each piece gets the Small model for 2003 and Big for 2004, a pickup time of 1
				// second, and a start at height 1 with up to 0.5 units of random offset per axis;
				// a null from GetItemObject skips that piece.
				for(int i = 0;i<3;i++)
				{
					GameObject newItem = ObjectManagerScript.GetItemObject(2011, false, true, false);
					if(newItem != null)
					{
						float HealPoint;
						if(buffer == 2)
						{
							HealPoint = buffer - (2 * (buffer / 3.0f));
						}
						else
						{
							HealPoint = buffer / 3.0f;
						}
						
						// 정령을 생성시 생기는 효과는 필요가 없음.
						if(m_ObjectID == 2003)
						{
							newItem.GetComponent<Item_IncreaseHP>().SetIncreaseHP(HealPoint, ZombieType.ESpiritType.Small, false);
						}
						else if(m_ObjectID == 2004)
						{
							newItem.GetComponent<Item_IncreaseHP>().SetIncreaseHP(HealPoint, ZombieType.ESpiritType.Big, false);
						}
						
						newItem.GetComponent<DropItem>().SetGettingSpeed(1.0f);
						newItem.transform.position = gameObject.transform.position;
						
						Vector3 v = newItem.transform.position;
						v.y = 1.0f;	//물병과 같은 높이로 생성.
						
						v.x += UnityEngine.Random.Range(-0.5f, 0.5f);
						v.y += UnityEngine.Random.Range(-0.5f, 0.5f);
						v.z += UnityEngine.Random.Range(-0.5f, 0.5f);
						
						newItem.transform.position = v;
					}
				}
			}
			else
			{
				// Other items flicker only on the first hit, replay Item_Drop with a hit effect
				// only when Obj is not already animating, and clear any Zombie item lifetime.
				if(m_Shotted == false)
				{
					transform.FindChild("Obj/Item").GetComponent<CP_ItemFlickerShaderTexture>().FlickerOneTime();
				}
				
				Animation animation = transform.FindChild("Obj").GetComponent<Animation>();
				if(animation.isPlaying == false)
				{
					ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.BG_Bullet_Hit, gameObject.transform.position, 0);
					animation.Play("Item_Drop");
				}
				
				if(gameObject.GetComponent<Zombie>())
				{
					gameObject.GetComponent<Zombie>().SetItemLifeTime(false, 0f, 0f);
				}
			
				m_Shotted = true;
			}

			// The collider stays off until Init re-enables it, so the item takes no further hits.
			transform.GetComponent<BoxCollider>().enabled = false;
		}
		
		if(m_UseShadow && m_Shadow.activeSelf == true)
		{
			m_Shadow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Flight time is distance over ItemManager's m_ItemPickupSpeed (distance 6 at speed 20 gives
	/// 0.3 s). While the Obj drop animation plays, the start is deferred to GoToPlayer_Cont,
	/// stopped by name first so only one waiter runs; the string form of StartCoroutine is what
	/// lets StopCoroutine by name find it here and in Destroy2.
	/// </summary>
	public void GoToPlayer(float Dist)
	{
		Animation animation = transform.FindChild("Obj").GetComponent<Animation>();
		
		if(animation.isPlaying == true)
		{
			StopCoroutine("GoToPlayer_Cont");
			StartCoroutine("GoToPlayer_Cont", Dist);
		}
		else
		{
			m_Pickup = true;
			m_PickupTime = Dist / ObjectManagerScript.ItemManagerScript.m_ItemPickupSpeed;
		}
	}
	
	/// <summary>
	/// Polls once a frame until the Obj animation stops, then starts the flight with the distance
	/// captured at the call.
	/// </summary>
	IEnumerator GoToPlayer_Cont(float Dist)
	{
		while(true)
		{
			Animation ObjAnim = transform.FindChild("Obj").GetComponent<Animation>();
			if(ObjAnim.isPlaying == false)
			{
				m_Pickup = true;
				m_PickupTime = Dist / ObjectManagerScript.ItemManagerScript.m_ItemPickupSpeed;
				yield break;
			}
			yield return null;
		}
	}
	
	public virtual void	Wake()
	{
	}

	public virtual void PVP_SaveItem()
	{
		
	}
	
	/// <summary>
	/// Subclasses call this base first; it only turns off m_UseDistScaling.
	/// </summary>
	public virtual void PickUp()
	{
		m_UseDistScaling = false;
	}
	
	/// <summary>
	/// Notifies the enemy manager, stops any pending GoToPlayer_Cont, removes the item from the
	/// in-game pool list, then calls Destroy.
	/// </summary>
	public void Destroy2()
	{
		ObjectManagerScript.ManagerEnemyScript.ZombieDestroy(this.gameObject);
		StopCoroutine("GoToPlayer_Cont");

		ObjectManagerScript.RemoveInGamePoolObject(this.gameObject);
		Destroy();
	}
	
	protected bool m_PVP_DestroyFlag = false;

	
	public virtual void StartMode()
	{
	}
	
	public virtual void StopMode()
	{
	}
	
	/// <summary>
	/// Clears flags a previous use left and re-enables the collider ShotTheItem turned off; ends
	/// with every renderer hidden until Update's range check shows it.
	/// </summary>
	public virtual void Init(bool PlayJumpAnim, bool AutoPickup)
	{
		if(transform.GetComponent<BoxCollider>())
		{		
			transform.GetComponent<BoxCollider>().enabled = true;
		}
		
		m_UseDistScaling = true;
		
		m_Pickup = false;
		
		m_Shotted = false;
		
		//바닥에 그림자 처리를 위해.
		if(transform.position.y < 0)
		{
			Vector3 buffer = transform.position;
			buffer.y = 0;
			transform.position = buffer;
		}
		
		// 이펙트 초기화
		if(m_ParentEffectObject == null && gameObject.GetComponentInChildren<PlaneEffectPool>() != null)
		{
			m_ParentEffectObject = gameObject.GetComponentInChildren<PlaneEffectPool>().gameObject;
		}
		
		// The first PlaneEffectPool child found is cached once and woken again on every spawn.
		if(m_ParentEffectObject != null)
		{
			m_ParentEffectObject.SetActive(true);
			if(m_ParentEffectObject.GetComponent<PlaneEffectPool>())
			{
				m_ParentEffectObject.GetComponent<PlaneEffectPool>().Wake(null);
			}
		}
		
		if(gameObject.GetComponent<WaterBottle>() != null)
		{
			m_IsWaterBottle = true;
		}
		
		if(m_animation == null)
		{
			m_animation = transform.FindChild("Obj/Item").GetComponent<Animation>();
		}
		
		m_CheckGetItemDistance = true;
		// The drop-jump lasts one Item_Drop clip length, with the shadow hidden until Update ends
		// the jump.
		if(PlayJumpAnim)
		{
			Animation animation = transform.FindChild("Obj").GetComponent<Animation>();
			this.first_anim_time = animation["Item_Drop"].length;
			animation.Play("Item_Drop");
			this.m_RandomDirectionDistace = UnityEngine.Random.Range(-0.8f, 0.8f);
			if(m_UseShadow)
			{
				m_Shadow.SetActive(false);
			}
		}
		else
		{
			if(m_animation)
			{
				m_animation.Play("Item_Rotation");
			}
		}
		
		// Auto-pickup starts a fixed 1-second flight whatever the distance.
		if(AutoPickup)
		{
			Vector3 CharacterPos = ObjectManagerScript.PlayerScript.GetComponent<CP_AnimationPlayer>().GetCurrentAnimWorldPosition();
			float pickUpDistance = (CharacterPos - transform.position).magnitude;
			m_Pickup = true;
			m_PickupTime = 1.0f;
		}
		
		m_Created = true;
		// Renderers and any PlaneEffectSetting render flags are turned off here; Update later
		// turns the renderers back on.
		foreach(Renderer ren in m_RenList)
		{
			if(ren.gameObject.GetComponent<PlaneEffectSetting>())
			{
				ren.gameObject.GetComponent<PlaneEffectSetting>().SetRenderEnable(false);
			}
			ren.enabled = false;
		}
	}
	
	/// <summary>
	/// Builds the circle shadow from FX_CircleShadow, parents it at local offset (0, 0.03, 0) and
	/// leaves it hidden; with m_UseShadow false m_Shadow stays null, so each use checks m_UseShadow
	/// first.
	/// </summary>
	protected virtual void SetShadow()
	{
		if(m_UseShadow == false)
		{
			return;
		}
		
		m_Shadow = Instantiate(Resources.Load("Prefabs/FX/FX_CircleShadow")) as GameObject;
		m_Shadow.transform.parent = gameObject.transform;
		
		// 그림자 y 좌표
		Vector3 v = gameObject.transform.position;
		v.x = 0.0f;
		v.y = 0.03f;
		v.z = 0.0f;
		m_Shadow.transform.localPosition = v;
		
		Vector3 buf = m_ShadowSize;
		m_Shadow.SetActive(false);
	}
	
	/// <summary>
	/// For ID 2011 the Item_Spirits clip speed becomes length over pickup time so one play spans
	/// the flight: a 2 s clip over 1 s gives speed 2.
	/// </summary>
	public void SetGettingSpeed(float PickUpTime)
	{
		m_PickupTime = PickUpTime;
		
		if(m_ObjectID == 2011)
		{
			transform.FindChild("Obj").animation["Item_Spirits"].speed = transform.FindChild("Obj").animation["Item_Spirits"].length / PickUpTime;
		}
	}
	
	// 생성 책갈피에 따른 Level Data 셋팅
	public void SetStageLevelNum(int StageLevelNum)
	{
		m_StageLevelNum = StageLevelNum;
	}
	
	public bool GetCreated()
	{
		return m_Created;
	}
}
