/*
 * Models a destructible object that explodes into three concentric damage rings once its HP runs
 * out, hitting zombies and other stage objects near it. Four detonation paths exist: grenade,
 * frontal bomb, forced detonation and bomb hit. Each gathers targets inside the outer radius,
 * plays a camera shake chosen by the player's jump state, and then either starts a coroutine that
 * applies the damage or marks the blast complete at once when nothing is in range. The coroutines
 * remove each target from the shared lists after handling it and set m_BombComplete only when both
 * lists are empty, which GetBombComplete exposes. Initialize must run before any blast, since it
 * creates the lists, re-enables the collider and scales HP for the stage level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BombObject : StageObject
{
	/// <summary>
	/// Copy of the inspector HP taken in Awake. Initialize scales from this copy rather than from
	/// m_HP, which it overwrites, so repeated initializations do not compound the level percentage.
	/// </summary>
	protected float 	m_OriginalHP;
	/// <summary>
	/// Remaining HP during play. Every path except ForceBomb treats zero or below as already
	/// exploded and returns early.
	/// </summary>
	protected float 	m_CurrentHP;

	/// <summary>
	/// Zombies still waiting to be handled by the current blast. It is filled from the enemy
	/// manager using the outer radius and drained by the coroutines.
	/// </summary>
	private List<Zombie>		m_ZombieList;
	/// <summary>
	/// Stage objects still waiting to be handled by the current blast. They are gathered and
	/// drained the same way as the zombie list.
	/// </summary>
	private List<GameObject> 	m_StageObjectList;

	public float m_HP;
	/// <summary>
	/// Damage per ring before the level percentage is applied in the coroutines. The core ring is
	/// the innermost one.
	/// </summary>
	public float m_Damage_core;
	public float m_Damage_mid;
	public float m_Damage_side;
	
	/// <summary>
	/// These are ring widths, not radii. The mid radius adds m_Range_Mid to the core, and the outer
	/// radius adds all three. For example, widths 2, 3 and 4 give rings reaching 2, 5 and 9 units.
	/// </summary>
	public float m_Range_Core;
	public float m_Range_Mid;
	public float m_Range_Side;

	/// <summary>
	/// In StartBomb this grows by m_Speed per second, so targets come into reach in order of
	/// distance. Targets beyond it wait for later checks.
	/// </summary>
	private float m_CurrentLength;	// 폭발 구해지는 중인 길이.

	/// <summary>
	/// Units per second the blast front advances in StartBomb. At 30, a target 9 units away is
	/// still out of reach at the first check near 0.2 seconds (reach about 6). It is hit at the
	/// next check near 0.4 seconds (reach about 12).
	/// </summary>
	public float m_Speed = 30f;

	/// <summary>
	/// True once the current blast has no targets left. Initialize resets it to false.
	/// </summary>
	private bool m_BombComplete;

	public void Awake()
	{
		m_OriginalHP = m_HP;
		// Fetched here because Initialize re-enables this collider after a previous blast.
		m_BoxCollier = gameObject.GetComponent<BoxCollider>();
		base.Awake();
	}

	// Use this for initialization
	protected void Start ()
	{
    }

    // Update is called once per frame
    protected void Update()
    {
		base.Update();
    }

	public override void Initialize()
	{
		base.Initialize();
		// Clears the flag left by a previous blast, so callers polling GetBombComplete see the new
		// object as pending.
		m_BombComplete  = false;
		m_InProximityPassState = CommonStruct.ProximityPassType.None;
		// The lists are created only once; the detonation paths later replace them with the lists
		// returned by the managers.
		if( m_ZombieList == null )
		{
			m_ZombieList = new List<Zombie>();
		}
		if( m_StageObjectList == null )
		{
			m_StageObjectList = new List<GameObject>();
		}
		m_BoxCollier.enabled = true;
		gameObject.GetComponent<CP_AnimationPlayer>().ResetAnimation();
		// HP scales by the sum of the level and loop zombie HP percentages. For example, 50 HP
		// with 120 and 30 percent gives 50 × 150 / 100 = 75.
		m_HP = m_OriginalHP * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,m_MapsetIndex).ZombieHPPercent + 
		                        ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieHPPercent()) / 100.0f );
		m_CurrentHP = m_HP;;
	}

	private void	OnDestroy()
	{
	}

	public void		Bomb_Grenade( float damage, bool IsFrontBomb )	// 수류탄에 의한 폭발
	{
		if( m_Created == true )	// 활성화 처리되기 전이면 리턴.
		{
			return;
		}
		if( m_CurrentHP <= 0 )
		{
			return ;
		}
		// Grenades skip the damage comparison and zero HP directly, so a single grenade detonates
		// the object whatever its remaining HP.
		m_CurrentHP = 0;

		//수류탄에 의한 폭발이라면 화물차 폭발사운드 추가
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_oildrum);
		float core = m_Range_Core;
		float mid = m_Range_Core + m_Range_Mid;
		float side = m_Range_Core + m_Range_Mid + m_Range_Side;

		Vector3 center = transform.position;

		// Targets are gathered by the outer radius only; the coroutine decides later which ring
		// each target falls in.
		m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(side , center );
		m_StageObjectList = ObjectManagerScript.StageManagerScript.GetStageObjectList(side, gameObject);
	
		// The camera shake clip depends on whether the player is jumping.
		if( ObjectManagerScript.PlayerScript.IsJumpState() == false )
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
		}
		else
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb_Jump");
		}
		ObjectManagerScript.Vibrating(100);
		// With nothing in range, the coroutine is skipped and the blast counts as finished
		// immediately.
		if( m_ZombieList.Count > 0 || m_StageObjectList.Count > 0 )
		{
			// The grenade coroutine does not wait for a growing front: it handles every gathered
			// target on its first pass.
			StartCoroutine(StartBomb_Grenade());
		}
		else
		{
			m_BombComplete = true;
		}
		CheckRewardItem();
		// The grenade path hides the shadow but does not call Destroy2, so subclass model swaps do
		// not run here.
		m_Shadow.SetActive(false);
		
	}

	public override void Bomb( float damage, bool IsFrontBomb )	// 앞에서 날라오는 폭탄..
	{
		if( m_Created == true )	// 활성화 처리되기 전이면 리턴.
		{
			return;
		}
		if( m_CurrentHP <= 0 )
		{
			return ;
		}

		// Damage accumulates across calls. Only the call that takes HP to zero or below triggers
		// the explosion, because any later call returns at the check above.
		m_CurrentHP -= damage;
		if( m_CurrentHP <= 0 )
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Oil,transform.position,0);
			float core = m_Range_Core;
			float mid = m_Range_Core + m_Range_Mid;
			float side = m_Range_Core + m_Range_Mid + m_Range_Side;
			
			Vector3 center = transform.position;
			
			m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(side , center );
			m_StageObjectList = ObjectManagerScript.StageManagerScript.GetStageObjectList(side, gameObject);

			// 앉아 있는 상태면,
			if( ObjectManagerScript.PlayerScript.IsJumpState() == false )
			{
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
			}
			else
			{
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb_Jump");
			}

			ObjectManagerScript.Vibrating(100);
			// As in the grenade path, an empty target list marks the blast complete at once.
			if( m_ZombieList.Count > 0 || m_StageObjectList.Count > 0 )
			{
				StartCoroutine(StartBomb());
			}
			else
			{
				m_BombComplete = true;
			}
			
			CheckRewardItem();
			// Destroy2 runs right after the coroutine starts, so a subclass can swap visuals while
			// damage spreads over the following frames.
			Destroy2();
			m_Shadow.SetActive(false);
		}
	}

	/// <summary>
	/// Detonates unconditionally. Unlike Bomb, it checks neither m_Created nor HP, and it leaves
	/// m_CurrentHP unchanged.
	/// </summary>
	public void		ForceBomb( float damage, bool IsFrontBomb )	// 강제 폭파.
	{
		
		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Oil,transform.position,0);
		float core = m_Range_Core;
		float mid = m_Range_Core + m_Range_Mid;
		float side = m_Range_Core + m_Range_Mid + m_Range_Side;

		Vector3 center = transform.position;
		
		m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(side , center );
		m_StageObjectList = ObjectManagerScript.StageManagerScript.GetStageObjectList(side, gameObject);

		if( ObjectManagerScript.PlayerScript.IsJumpState() == false )
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
		}
		else
		{
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb_Jump");
		}
		ObjectManagerScript.Vibrating(100);
		if( m_ZombieList.Count > 0 || m_StageObjectList.Count > 0 )
		{
			StartCoroutine(StartBomb());
		}
		else
		{
			m_BombComplete = true;
		}
		
		CheckRewardItem();
		Destroy2();
		m_Shadow.SetActive(false);
	}

    /// <summary>
    /// Uses the same threshold logic as Bomb, but without the m_Created check. It plays the oil
    /// drum sound itself and does not vibrate the device.
    /// </summary>
    public override void Hit_Bomb(float damage, bool IsFrontBomb)	// 뒤에서 주연이의 화염병이나. 화염방사기에 맞았을때..
    {
		if( m_CurrentHP <= 0 )
		{
			return ;
		}
		m_CurrentHP -= damage;		
		if( m_CurrentHP <= 0 )
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Oil,transform.position,0);
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_oildrum);

			float core = m_Range_Core;
			float mid = m_Range_Core + m_Range_Mid;
			float side = m_Range_Core + m_Range_Mid + m_Range_Side;
			
			Vector3 center = transform.position;
			m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(side , center );
			m_StageObjectList = ObjectManagerScript.StageManagerScript.GetStageObjectList(side, gameObject);
			if( ObjectManagerScript.PlayerScript.IsJumpState() == false )
			{
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
			}
			else
			{
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb_Jump");
			}
			
			if( m_ZombieList.Count > 0 || m_StageObjectList.Count > 0 )
			{
			StartCoroutine(StartBomb());
			}
			else
			{
				m_BombComplete = true;
			}
			CheckRewardItem();
			Destroy2();
			m_Shadow.SetActive(false);
		}
    }


	/// <summary>
	/// Hook called by the non-grenade detonation paths after the blast coroutine starts. It is
	/// empty here and overridden by subclasses to switch models.
	/// </summary>
	protected virtual void	Destroy2()
	{	
	}

	


	void OnTriggerEnter(Collider other)
	{
		base.OnTriggerEnter(other);
	}

    public override void Clear()
    {
        base.Clear();
    }

	/// <summary>
	/// Computes the level-scaled ring damage, then sweeps both target lists each frame until both
	/// are empty.
	/// </summary>
	private IEnumerator		StartBomb_Grenade()
	{
		Vector3 center = transform.position;

		m_CurrentLength = 0f;

		float core = m_Range_Core;
		float mid = m_Range_Core + m_Range_Mid;
		float side = m_Range_Core + m_Range_Mid + m_Range_Side;

		// Ring damage scales by the sum of the level and loop bomb damage percentages. For
		// example, core damage 100 with 80 and 20 percent stays at 100.
		float Final_Damage_core = m_Damage_core * ( ( ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,m_MapsetIndex).BombDamagePercent +
		                                           ObjectManagerScript.StageManagerScript_Normal.GetLoopBombDamagePercent() ) /100.0f );
		float Final_Damage_mid = m_Damage_mid * ( ( ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,m_MapsetIndex).BombDamagePercent +
		                                         ObjectManagerScript.StageManagerScript_Normal.GetLoopBombDamagePercent() ) /100.0f );
		float Final_Damage_side = m_Damage_side * ( ( ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,m_MapsetIndex).BombDamagePercent +
		                                          ObjectManagerScript.StageManagerScript_Normal.GetLoopBombDamagePercent() ) /100.0f );

		// In defence mode, the defence manager's single percentage replaces the normal-mode value
		// and no loop bonus is added.
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			Final_Damage_core = m_Damage_core * ( ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().BombDamagePercent/100.0f );
			Final_Damage_mid  = m_Damage_mid * ( ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().BombDamagePercent/100.0f );
			Final_Damage_side = m_Damage_side * ( ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().BombDamagePercent/100.0f );
		}
		float CheckTime = 0f;
		for(;;)
		{
			// The reach is fixed at 300 on every iteration, so any gathered target within 300
			// units qualifies on the first pass.
			m_CurrentLength = 300f;
			
				for( int i = 0; i < m_ZombieList.Count; i++ )
				{
					Zombie z  = m_ZombieList[i];
					float Distance = (z.GetPosition() - center).magnitude;
					
					// Rings are tested innermost first. With radii 2, 5 and 9, a target at
					// distance 4 fails the core test and takes mid damage.
					if( Distance <= core && Distance <= m_CurrentLength )
					{
						if( z.gameObject.activeSelf == true )
						{
							// The last argument is true on this grenade path and false in
							// StartBomb.
							z.Hit_Bomb(Final_Damage_core,center,true);
							// Removing an item shifts later items down, so the index is set to -1
							// and the loop restarts from index 0 after the increment.
							m_ZombieList.Remove(z);
							i = -1;
						}
						else
						{
							// Inactive zombies are dropped without damage, so they cannot hold the
							// blast open.
							m_ZombieList.Remove(z);
							i = -1;
						}

					}
					else if( Distance <= mid && Distance <= m_CurrentLength  )
					{
						if( z.gameObject.activeSelf == true )
						{
							z.Hit_Bomb(Final_Damage_mid,center,true);
							m_ZombieList.Remove(z);
							i = -1;
						}
						else
						{
							m_ZombieList.Remove(z);
							i = -1;
						}
					}
					else if( Distance <= m_CurrentLength )
					{
						if( z.gameObject.activeSelf == true )
						{
							z.Hit_Bomb(Final_Damage_side,center,true);
							m_ZombieList.Remove(z);
							i = -1;
						}
						else
						{
							m_ZombieList.Remove(z);
							i = -1;
						}
					}
				}
				
				// Stage objects follow the same ring rules. Each one is also told, via
				// IsFrontBomb, whether the blast came from in front.
				for( int i = 0; i < m_StageObjectList.Count; i++ )
				{
					GameObject stageObject = m_StageObjectList[i];
					float Distance = (stageObject.transform.position - center).magnitude;
					
					if( Distance <= core && Distance <= m_CurrentLength )
					{
						if( stageObject.activeSelf == true )
						{
							stageObject.GetComponent<StageObject>().Hit_Bomb(Final_Damage_core, IsFrontBomb(center, stageObject.transform.position) );
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
						else
						{
							// 반쯤 터져서 사라진거...
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
					}
					else if( Distance <= mid && Distance <= m_CurrentLength  )
					{
						if( stageObject.gameObject.activeSelf == true )
						{
							stageObject.GetComponent<StageObject>().Hit_Bomb(Final_Damage_mid, IsFrontBomb(center, stageObject.transform.position));
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
						else
						{
							// 반쯤 터져서 사라진거...
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
					}
					else if( Distance <= m_CurrentLength )
					{
						if( stageObject.gameObject.activeSelf == true )
						{
							stageObject.GetComponent<StageObject>().Hit_Bomb(Final_Damage_side, IsFrontBomb(center, stageObject.transform.position));
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
						else
						{
							// 반쯤 터져서 사라진거...
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
					}
				}
			// The coroutine ends only when both lists are empty. Any target left in a list is
			// tested again on the next frame.
			if( m_ZombieList.Count == 0 && m_StageObjectList.Count == 0 )
			{
				m_BombComplete = true;

				break;
			}
			else
			{
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// Spreads the blast outward. The reach grows every frame, but targets are tested only every
	/// 0.2 seconds, so nearer targets are hit before farther ones.
	/// </summary>
	private IEnumerator		StartBomb()
	{
		Vector3 center = transform.position;

		m_CurrentLength = 0f;

		float core = m_Range_Core;
		float mid = m_Range_Core + m_Range_Mid;
		float side = m_Range_Core + m_Range_Mid + m_Range_Side;
		
		float Final_Damage_core = m_Damage_core * ( ( ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,m_MapsetIndex).BombDamagePercent +
		                                           ObjectManagerScript.StageManagerScript_Normal.GetLoopBombDamagePercent()) /100.0f );
		
		float Final_Damage_mid = m_Damage_mid * ( ( ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,m_MapsetIndex).BombDamagePercent +
		                                           ObjectManagerScript.StageManagerScript_Normal.GetLoopBombDamagePercent()) /100.0f );
		
		float Final_Damage_side = m_Damage_side * ( ( ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,m_MapsetIndex).BombDamagePercent +
		                                           ObjectManagerScript.StageManagerScript_Normal.GetLoopBombDamagePercent()) /100.0f );
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			Final_Damage_core = m_Damage_core * ( ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().BombDamagePercent/100.0f );
			Final_Damage_mid  = m_Damage_mid * ( ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().BombDamagePercent/100.0f );
			Final_Damage_side = m_Damage_side * ( ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().BombDamagePercent/100.0f );
		}
		float CheckTime = 0f;
		for(;;)
		{
			// Elapsed time and reach both accumulate every frame, including the frames between
			// checks.
			CheckTime += Time.deltaTime;
			m_CurrentLength += m_Speed * Time.deltaTime;
			if( CheckTime > 0.2f ) // 0.2 초에 한번씩.
			{
				// The timer is reset to zero rather than reduced by 0.2, so leftover time is
				// discarded and checks come slightly more than 0.2 seconds apart.
				CheckTime = 0f;
			
				for( int i = 0; i < m_ZombieList.Count; i++ )
				{
					Zombie z  = m_ZombieList[i];
					float Distance = (z.GetPosition() - center).magnitude;
					
					// A target inside the core radius but beyond the current reach fails every
					// branch and waits for a later check.
					if( Distance <= core && Distance <= m_CurrentLength )
					{
						if( z.gameObject.activeSelf == true )
						{
							z.Hit_Bomb(Final_Damage_core,center,false);
							m_ZombieList.Remove(z);
							i = -1;
						}
						else
						{
							m_ZombieList.Remove(z);
							i = -1;
						}
					}
					else if( Distance <= mid && Distance <= m_CurrentLength  )
					{
						if( z.gameObject.activeSelf == true )
						{
							z.Hit_Bomb(Final_Damage_mid,center,false);
							m_ZombieList.Remove(z);
							i = -1;
						}
						else
						{
							m_ZombieList.Remove(z);
							i = -1;
						}
					}
					else if( Distance <= m_CurrentLength )
					{
						if( z.gameObject.activeSelf == true )
						{
							z.Hit_Bomb(Final_Damage_side,center,false);
							m_ZombieList.Remove(z);
							i = -1;
						}
						else
						{
							m_ZombieList.Remove(z);
							i = -1;
						}
					}
				}
				
				for( int i = 0; i < m_StageObjectList.Count; i++ )
				{
					GameObject stageObject = m_StageObjectList[i];
					float Distance = (stageObject.transform.position - center).magnitude;
					
					if( Distance <= core && Distance <= m_CurrentLength )
					{
						if( stageObject.activeSelf == true )
						{
							stageObject.GetComponent<StageObject>().Hit_Bomb(Final_Damage_core, IsFrontBomb(center, stageObject.transform.position) );
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
						else
						{
							// 반쯤 터져서 사라진거...
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
					}
					else if( Distance <= mid && Distance <= m_CurrentLength  )
					{
						if( stageObject.gameObject.activeSelf == true )
						{
							stageObject.GetComponent<StageObject>().Hit_Bomb(Final_Damage_mid, IsFrontBomb(center, stageObject.transform.position));
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
						else
						{
							// 반쯤 터져서 사라진거...
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
					}
					else if( Distance <= m_CurrentLength )
					{
						if( stageObject.gameObject.activeSelf == true )
						{
							stageObject.GetComponent<StageObject>().Hit_Bomb(Final_Damage_side, IsFrontBomb(center, stageObject.transform.position));
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
						else
						{
							// 반쯤 터져서 사라진거...
							m_StageObjectList.Remove(stageObject);
							i = -1;
						}
					}
				}
			}	
			// Completion is tested every frame, but the lists shrink only on check frames.
			if( m_ZombieList.Count == 0 && m_StageObjectList.Count == 0 )
			{
				m_BombComplete = true;
				break;
			}
			else
			{
				yield return null;
			}
		}
	}

	public bool		IsFrontBomb( Vector3 Bomb, Vector3 Target )	// 폭발하는 오브젝트의 위치와 타겟의 위치를 비교해서, 앞에서 폭발하는건지, 뒤에서 폭발하는건지 판별해준다.
	{
		// 그냥 타겟의 z위치보다 폭탄이 클때만 뒤에서 맞는걸로 가정..
		if( Bomb.z > Target.z ) 
		{
			// Only the z axis is compared. A bomb at z 10 and a target at z 5 gives false; equal z
			// values give true.
			return false;
		}
		return true;
	}

	/// <summary>
	/// Polled by callers to learn when the blast has handled every gathered target or found none in
	/// range.
	/// </summary>
	public bool		GetBombComplete()
	{
		return m_BombComplete;
	}

}
