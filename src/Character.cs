/*
 * Plays legacy Unity Animation clips on two layers: a whole-body default layer and an upper layer
 * that is masked through m_AnimMixing. It keeps a per-layer countdown so that Update can raise end
 * hooks. The string PlayAnimation overloads all reach the 8-argument string version. The int
 * overloads reach PlayAnimation2, which first turns the index into a random clip name from
 * m_AnimListInfo. Both set the clip's AnimationState, play or crossfade it, and arm m_AnimTime or
 * m_UpperAnimTime, which Update counts down before calling Evletra_AnimEnd and AnimEnd.
 * Evletra_PlayAnimation is a separate path that maps an EPCAnimOrderIndex to play settings from
 * player state and hands playback to CP_AnimationPlayer.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class Character : PoolObject
{
	/// <summary>
	/// The values double as AnimationState.layer numbers and are cast straight to
	/// CP_AnimationPlayer.eAnimBodyLayer, so their integers must stay aligned with that enum.
	/// </summary>
	public enum EAnimLayer : int
	{
		eAnimLayer_Default = 0, //항상
		eAnimLayer_Upper = 1 // 상체만
	}
	
	/// <summary>
	/// One entry of m_AnimListInfo. name is the key for the string lookup and name2 the key for the
	/// int lookup, and aniList holds the candidate clip names, one of which is picked at random per
	/// play.
	/// </summary>
	public struct	AnimInfo
	{
		public string name;
		public int name2;
		public List<string> aniList;
	}

	protected GameObject	m_target;
	/// <summary>
	/// Transform whose Animation component serves every string and int play, stop and query in this
	/// class.
	/// </summary>
	protected Transform	m_Animator;
	/// <summary>
	/// Added as mixing transform to upper-layer states so those clips drive only that part of the
	/// skeleton.
	/// </summary>
	protected Transform 	m_AnimMixing;
    protected string m_AnimName;
    protected int m_AnimIndex;
    protected float m_AnimSpeed;
    protected bool m_UpperAnim;
    protected string m_UpperAnimName;
    protected int m_UpperAnimIndex;
    protected float m_UppderAnimSpeed;
	protected AnimName.EPCAnimOrderIndex  m_AnimOrderIndex;
	protected AnimName.EPCAnimOrderIndex  m_UpperAnimOrderIndex;

    /// <summary>
    /// Captured from the Bip001 bone when M_Attacked_Die starts.
    /// </summary>
    protected Vector3 m_CharacterAnimStartPosition = new Vector3(0.0f, 0.0f, 0.0f);

	protected List<AnimInfo> m_AnimListInfo;
	//해당 애니가 끝날때까지 a
	public int m_AnimEndCount = 0;
	private bool m_AnimPlay = false;
	/// <summary>
	/// Seconds left before Update raises the whole-body end hooks; 0 means none is pending.
	/// </summary>
	private float m_AnimTime = 0.0f;

	private  bool m_UpperAnimPlay = false;
	/// <summary>
	/// The same countdown for the upper layer.
	/// </summary>
	private  float m_UpperAnimTime = 0.0f;
	/// <summary>
	/// Holds either the stop point or the remaining time; PlayAnimationContinue feeds it back as
	/// the start time.
	/// </summary>
	protected float m_AniEndWaitTime = 0.0f;
	/// <summary>
	/// Makes Update stop every clip when the whole-body countdown ends; only StopTime plays set it.
	/// </summary>
	protected bool m_AnimStop = false;

	/// <summary>
	/// Used as the play speed for M_Attacked only.
	/// </summary>
	protected float m_CustomAnimSpeed = 1.0f;
	private float m_CurrentUpperAnimSpeed = 1.0f;
	
	/// <summary>
	/// While m_IsFrostSlowState is set, PlayAnimation2 replaces the requested speed with the frost
	/// percent, so m_FrostPillarComponent must be non-null then.
	/// </summary>
	public bool m_IsFrostState = false;
	public bool m_IsFrostSlowState = false;
	
	protected float m_ForstSlowElpasedTime = 0;
	protected float m_ForstElpasedTime = 0;
	public  GunAbility_FrostPillar m_FrostPillarComponent = null;

	/// <summary>
	/// Cached in Awake; Evletra_PlayAnimation goes through it.
	/// </summary>
	private CP_AnimationPlayer AnimPlayer = null;
	
	/// <summary>
	/// Runs the pool base setup first, then caches CP_AnimationPlayer; without that component,
	/// Evletra_PlayAnimation throws on first use.
	/// </summary>
	public void Awake()
	{
		base.Awake();
		AnimPlayer = gameObject.GetComponent<CP_AnimationPlayer>();
	}
	
	public virtual void Start ()
	{
		int InstanceId = gameObject.GetInstanceID();
	}

	/// <summary>
	/// The whole-body branch clears m_AnimName before calling the hooks, while the upper branch
	/// calls them before clearing. So an AnimEnd override sees m_UpperAnimName still set for layer
	/// 1 but m_AnimName already empty for layer 0.
	/// </summary>
	public virtual void Update()
	{
		if(m_AnimTime > 0.0f)
		{
			m_AnimTime -= Time.deltaTime;

			if(m_AnimTime <= 0.0f)
			{
				m_AnimTime = 0.0f;
				m_AnimName = string.Empty;
				
				// A StopTime play must be halted here, or its clip keeps running past the stop
				// point.
				if(m_AnimStop)
				{
					m_Animator.animation.Stop();
					m_AnimStop = false;
				}
				Evletra_AnimEnd(m_AnimOrderIndex);
				// Layer 0 is the whole-body layer here; the upper branch below passes 1.
				AnimEnd(0, m_AnimIndex);
			}
		}

		if(m_UpperAnimTime > 0.0f)
		{
			m_UpperAnimTime -= Time.deltaTime;
			if(m_UpperAnimTime <= 0.0f)
			{
				Evletra_AnimEnd(m_UpperAnimOrderIndex);
				AnimEnd(1, m_UpperAnimIndex);
				
				m_UpperAnimTime = 0.0f;
				m_UpperAnimName = string.Empty;
			}
		}
	}

	public virtual void LateUpdate()
	{
		
	}
	
	public virtual void ActionReady()
	{
	}

	/// <summary>
	/// Hook called from Update with the stored order index when a layer's countdown ends; empty
	/// here, for subclasses to override.
	/// </summary>
	public virtual void	Evletra_AnimEnd(AnimName.EPCAnimOrderIndex Index)
	{
	}

	/// <summary>
	/// Hook given the layer (0 whole-body, 1 upper) and the int index last played on that layer by
	/// PlayAnimation2.
	/// </summary>
	public virtual void AnimEnd(int Layer, int AnimIndex)
	{
	
	}
	
	// Animation Play
	public void	Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex  Index, float AnimPlayTime = 0.0f)
	{
		// The defaults are a whole-body Once clip at speed 1 with a 0.1 s crossfade, named after
		// the enum value. The switch overrides them per index, and indexes it doesn't list keep
		// them.
		EAnimLayer AnimLayer = EAnimLayer.eAnimLayer_Default;
		WrapMode WrapMode = WrapMode.Once;
		string Name = Index.ToString();
		
		float  CrossFadeTime = 0.1f;
		float  AnimationPlaySpeed = 1.0f;
		int    AnimLayerChangeIndex = 0;	// 0 : Upper-Lower(N) , 1 : Upper--Upper(U) , 2 : Lower-Lower(L)

		switch(Index)
		{
		case AnimName.EPCAnimOrderIndex.Run:
			// Run is dropped entirely, leaving the current clip untouched, while the smash weapon
			// is active outside berserker mode, or for Shadow while its blade weapon is active.
			if (ObjectManagerScript.PlayerScript.GetSmashWeapon().active == true && ObjectManagerScript.PlayerScript.m_IsBerserkerMode == false)
			{
				return;
			}
			if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow && ObjectManagerScript.PlayerScript.GetShadowBladeWeapon().active == true && ObjectManagerScript.PlayerScript.m_IsBerserkerMode == false)
			{
				return;
			}
			
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Loop;
			// While an upper clip is still named, change type 2 swaps only the lower body;
			// otherwise type 0 replaces both.
			if(m_UpperAnimName != string.Empty)
			{
				AnimLayerChangeIndex = 2;
			}
			else
			{
				AnimLayerChangeIndex = 0;
			}
			CrossFadeTime = 0.0f;
			// At or below a third of max HP, unless berserker unbeatable, Run becomes
			// Low_Health_Run: with max 300 the threshold is 99, so 99 HP switches and 100 does
			// not.
			if(ObjectManagerScript.PlayerScript.GetCurrentHP() <= ObjectManagerScript.PlayerScript.GetMaxHP()*0.33f && ObjectManagerScript.PlayerScript.CheckBerserkerUnbeatable() == false)
			{
				Index = AnimName.EPCAnimOrderIndex.Low_Health_Run;
				Name =  Index.ToString();
			}
			break;
		case AnimName.EPCAnimOrderIndex.Fire:
		case AnimName.EPCAnimOrderIndex.Fire_Sub:
			AnimLayer = EAnimLayer.eAnimLayer_Upper;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 1;
			CrossFadeTime = 0.0f;
			break;
		case AnimName.EPCAnimOrderIndex.Reload:
			AnimLayer = EAnimLayer.eAnimLayer_Upper;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 1;
			break;
		case AnimName.EPCAnimOrderIndex.M_Attacked:
			AnimationPlaySpeed = m_CustomAnimSpeed;
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.R_Attacked:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.Object_Attacked:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.M_Attacked_Die:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			// FindChild returns null when this path is absent, and reading its transform would
			// then throw.
			m_CharacterAnimStartPosition = transform.FindChild("PlayerCharacter/Bip001").transform.position;
			break;
		case AnimName.EPCAnimOrderIndex.R_Attacked_Die:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.M_Die_Slapped:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Loop;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.Weapon_Change:
			AnimLayer = EAnimLayer.eAnimLayer_Upper;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 1;
			// Speed is stretched so the clip fills AnimPlayTime: a 1.0 s clip with AnimPlayTime
			// 0.5 plays at 2. The default AnimPlayTime of 0 gives an infinite speed, so callers
			// must pass a positive value for this index.
			AnimationPlaySpeed = gameObject.GetComponent<CP_AnimationPlayer>().m_Animator.animation[Name].length / AnimPlayTime;
			break;
		case AnimName.EPCAnimOrderIndex.Jump_Start:
		case AnimName.EPCAnimOrderIndex.Jump_Landing:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 2;
			break;
		case AnimName.EPCAnimOrderIndex.Jump_Stay:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Loop;
			AnimLayerChangeIndex = 2;
			break;
		case AnimName.EPCAnimOrderIndex.Parachute_Fly:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			// Parachute_Fly only stops all clips and returns, so nothing new plays and the jump
			// check below is skipped.
			AnimPlayer.m_Animator.animation.Stop();
			return;
		case AnimName.EPCAnimOrderIndex.Parachute_Landing:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.Smash_Left:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			CrossFadeTime = 0.0f;
			// The smash and grenade cases stop the current clip and use no crossfade, so the new
			// clip starts from a cleared state.
			AnimPlayer.m_Animator.animation.Stop();
			break;
		case AnimName.EPCAnimOrderIndex.Smash_Right:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			CrossFadeTime = 0.0f;
			AnimPlayer.m_Animator.animation.Stop();
			break;
		case AnimName.EPCAnimOrderIndex.THROW_GRENADE:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			CrossFadeTime = 0.0f;
			AnimPlayer.m_Animator.animation.Stop();
			break;
		case AnimName.EPCAnimOrderIndex.Die_No_More_HP:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.Die_No_More_HP_Supporting_Fire:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.Attacked_Left:
		case AnimName.EPCAnimOrderIndex.Attacked_Right:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.Short_Jump:
			// Unlike the cases above, this stops through m_Animator rather than
			// AnimPlayer.m_Animator.
			m_Animator.animation.Stop();
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.BIKE_JUMP_IN:
		case AnimName.EPCAnimOrderIndex.BIKE_WHEELIE:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		case AnimName.EPCAnimOrderIndex.BIKE_RIDE:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		
		case AnimName.EPCAnimOrderIndex.BIG_JUMP_ACT:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		
		case AnimName.EPCAnimOrderIndex.OBJECT_HIT_DIE:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;

		case AnimName.EPCAnimOrderIndex.KALI_DODGE_SHOT:
			AnimLayer = EAnimLayer.eAnimLayer_Default;
			WrapMode = WrapMode.Once;
			AnimLayerChangeIndex = 0;
			break;
		}

		// When a jump or parachute phase is the current whole-body clip and the new clip is also
		// whole-body, the player is told to drop any attack first.
		int AnimIndex = AnimPlayer.GetCurrent_WholeAnimIndex();
		if(AnimIndex == (int)AnimName.EPCAnimOrderIndex.Jump_Start || AnimIndex == (int)AnimName.EPCAnimOrderIndex.Jump_Stay
			|| AnimIndex == (int)AnimName.EPCAnimOrderIndex.Parachute_Fly || AnimIndex == (int)AnimName.EPCAnimOrderIndex.Parachute_Landing)
		{
			if(AnimLayer == EAnimLayer.eAnimLayer_Default)
			{
				ObjectManagerScript.PlayerScript.IgnoreAttacking();
			}
		}
		
		// The layer and the change index are passed as raw integers, so CP_AnimationPlayer's enums
		// must keep the 0/1/2 meanings listed above.
		AnimPlayer.PlayAnimation_Player((int)Index, Name, (CP_AnimationPlayer.eAnimBodyLayer)AnimLayer, WrapMode, CrossFadeTime, AnimationPlaySpeed, (CP_AnimationPlayer.eAnimLayerChangeType)AnimLayerChangeIndex);
	}
	
	/// <summary>
	/// The upper branch configures and plays only when Restart is set or the clip isn't already
	/// playing, but it records the name either way.
	/// </summary>
	public void PlayAnimation(string aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, bool Restart, float StartTime, float  StopTime)
	{
		string ani = aniName;
		if(upperbody == true)
		{
			if(Restart || !m_Animator.animation.IsPlaying(ani))
			{
				var state = m_Animator.animation[ani];
				state.wrapMode = mode;
				state.layer = (int)EAnimLayer.eAnimLayer_Upper;
				state.speed = animSpeed;
				state.time = StartTime;
				state.AddMixingTransform(m_AnimMixing);
				state.enabled = true;
				
				if(CrossFadeTime > 0.0f)
				{
					m_Animator.animation.CrossFade(ani, CrossFadeTime);
				}
				else
				{
					m_Animator.animation.Play(ani);
				}
			}
			
			m_UpperAnimName = ani;
			m_UpperAnim = true;
		}
		else
		{
			if(m_Animator.animation[ani] == null)
			{
				int kk = 0;
				kk++;

			}
			
			// A whole-body clip still at time 0 first stops every clip on the component, the upper
			// layer included.
			if(m_Animator.animation[ani].time == 0.0f)
			{
				m_Animator.animation.Stop();
			}
			
			if(Restart || !m_Animator.animation.IsPlaying(ani))
			{
			
				m_Animator.animation[ani].time = StartTime;
				m_Animator.animation[ani].speed = animSpeed;
				m_Animator.animation[ani].wrapMode = mode;
				m_Animator.animation[ani].layer = (int)EAnimLayer.eAnimLayer_Default;
				m_Animator.animation[ani].enabled = true;
				
				if(CrossFadeTime > 0.0f)
				{
					m_Animator.animation.CrossFade(ani, CrossFadeTime);
				}
				else
				{
					m_Animator.animation.Play(ani);
				}
			}
		}
		
		if(upperbody == false)
		{
			m_AnimName = ani;
			m_AnimSpeed = animSpeed;
		}
		
		// This is the unscaled clip length; the timers below divide it by animSpeed, so a 2 s clip
		// at speed 2 arms 1 s.
		float duratio = m_Animator.animation[ani].length;

		// A stop is armed only when it falls inside the clip. The countdown scales the stop point
		// without subtracting StartTime, so StopTime 0.6 at speed 2 stops after 0.3 s.
		if(StopTime > 0.0f)
		{
			if(duratio > StopTime)
			{
				m_AnimPlay = true;

				m_AnimTime = StopTime/animSpeed;
				m_AniEndWaitTime = StopTime;
				
				m_UpperAnimPlay = false;
				m_AnimStop = true;
			}
		}
		else if(mode == WrapMode.Once)
		{
			// The upper timer subtracts StartTime after scaling, while the whole-body timer
			// subtracts it before. For a 2 s clip at speed 2 from 0.5, the upper timer waits 0.5 s
			// and the whole-body timer waits (2-0.5)/2 = 0.75 s.
			if(upperbody == true)
			{
				m_UpperAnimPlay = true;
				m_UpperAnimTime = duratio/animSpeed - StartTime;
			}
			else
			{
				m_AnimPlay = true;
	
				m_AnimTime = (duratio-StartTime)/animSpeed;
				// For the example above this is 0.75 - 0.5 = 0.25, though ProecessAnimEnd
				// overwrites it at once.
				m_AniEndWaitTime = m_AnimTime-StartTime;
				
				// A whole-body Once clip cancels any pending upper end and forgets the upper name,
				// so Update raises no layer 1 hooks for it.
				m_UpperAnimPlay = false;
				m_UpperAnimTime = 0.0f;
				
				m_UpperAnimName = string.Empty;
				m_UpperAnim = false;
				m_AnimStop = false;
			}
			
			//애니메이션 한개 끝날때때 확인
			float _temp = m_Animator.animation[ani].length /animSpeed;
			if(m_Animator.animation[ani] == null)
			{
				int kk = 0;
				kk++;
				
			}
			m_AnimEndCount ++;
			// The coroutine is started by its name string, so renaming ProecessAnimEnd breaks this
			// call without a compile error.
			StartCoroutine("ProecessAnimEnd", _temp);
		}
		
	}
	/// <summary>
	/// The code up to the first yield runs as soon as StartCoroutine is called, so the caller's
	/// m_AniEndWaitTime is replaced immediately by the full scaled length. The coroutine then waits
	/// that long and releases one count.
	/// </summary>
	IEnumerator ProecessAnimEnd(float animTime)
	{
		m_AniEndWaitTime = animTime;
		float temp = animTime;
		yield return new WaitForSeconds(animTime);
		m_AnimEndCount--;
		if(m_AnimEndCount == 0)
		{
		}
	}
	
	/// <summary>
	/// This and the shorter string overloads fill in speed 1, Once, whole-body, a 0.1 s crossfade,
	/// no restart and zero start/stop offsets as needed.
	/// </summary>
	public void PlayAnimation(string aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, bool Restart = false)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, CrossFadeTime, Restart, 0.0f, 0.0f);
	}
	
	public void PlayAnimation(string aniName, float animSpeed, WrapMode mode, bool upperbody)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, 0.1f, false,  0.0f, 0.0f);
	}
		
	
	public void PlayAnimation(string aniName, float animSpeed, WrapMode mode)
	{
		PlayAnimation(aniName, animSpeed, mode, false, 0.1f, false, 0.0f, 0.0f);
	}
	
	public void PlayAnimation(string aniName, WrapMode mode)
	{
		PlayAnimation(aniName, 1.0f, mode, false, 0.1f, false, 0.0f, 0.0f);
	}      	

	public void PlayAnimation(string aniName, WrapMode mode, bool upperbody, float CrossFadeTime)
	{
		PlayAnimation(aniName, 1.0f, mode, upperbody, CrossFadeTime, false, 0.0f, 0.0f);		
	}
	
	public void PlayAnimation(string aniName, WrapMode mode, bool upperbody)
	{
		PlayAnimation(aniName, 1.0f, mode, upperbody, 0.1f, false, 0.0f, 0.0f);
	}
		       
	public void PlayAnimation(string aniName)
	{
		PlayAnimation(aniName, 1.0f, WrapMode.Once, false, 0.1f, false, 0.0f, 0.0f);
	}      	

	public void PlayAnimation(string aniName, bool restart)
	{
		PlayAnimation(aniName, 1.0f, WrapMode.Once, false, 0.1f, restart, 0.0f, 0.0f);
	} 


	/// <summary>
	/// Searches entries in order by name and returns a random clip from the first match. It returns
	/// "" when the list is null or nothing matches; an entry with an empty aniList reaches index 0
	/// and throws, whereas the int overload returns "" for it.
	/// </summary>
	public	string GetAnimation(string aniName)
	{
		if(m_AnimListInfo != null)
		{
			for(int Index=0; Index<m_AnimListInfo.Count; Index++)
			{
				if(m_AnimListInfo[Index].name.CompareTo(aniName) == 0)
				{
					// The int Random.Range excludes its upper bound, so each clip in aniList is
					// equally likely.
					int Value = Random.Range(0,m_AnimListInfo[Index].aniList.Count);
					return m_AnimListInfo[Index].aniList[Value];
				}
			}
		}
		return "";
	}
	
	
	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, bool Restart, float  StartTime, float  StopTime)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, CrossFadeTime, Restart, StartTime, StopTime, false);
	}

	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, bool Restart, float  StartTime, float  StopTime, bool UppderBodyContinue)
	{
		PlayAnimation2(aniName, animSpeed, mode, upperbody, CrossFadeTime, Restart, StartTime, StopTime, UppderBodyContinue);
	}

	/// <summary>
	/// Resolves the index to a clip, configures and plays it on the chosen layer, records its name
	/// and index for that layer, then arms the same countdowns as the string path.
	/// </summary>
	public void PlayAnimation2(int aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, bool Restart, float  StartTime, float  StopTime, bool UppderBodyContinue)
	{
		// Index 1 is not started again while index 1 is the current whole-body index.
		if(m_AnimIndex == 1 && aniName == 1)
			return;

		if (m_IsFrostSlowState != false)
		{
			// The frost percent replaces the requested speed outright: a percent of 40 plays at
			// 0.4.
			animSpeed = m_FrostPillarComponent.m_FrostPercent.MyVar / 100f;
		}

		string ani = GetAnimation(aniName);
		// With no clip for index 36 this falls back to index 0, and for 37 to index 1. If the name
		// is still empty, nothing plays and no state changes.
		if(ani.Length == 0 && aniName == 36)
		{
			aniName =  0;
			ani = GetAnimation(aniName);
		}
		if(ani.Length == 0 && aniName == 37)
		{
			aniName =  1;
			ani = GetAnimation(aniName);	
		}

		if(ani.Length == 0)
		{
			return;
		}
		if(upperbody == true)
		{
			//upper body animation

			var state = m_Animator.animation[ani];
			state.wrapMode = mode;
			state.layer = (int)EAnimLayer.eAnimLayer_Upper;
			state.speed = animSpeed;
			state.time = StartTime;
			state.AddMixingTransform(m_AnimMixing);
			state.enabled = true;
			
			if(CrossFadeTime > 0.0f)
			{
				m_Animator.animation.CrossFade(ani, CrossFadeTime);
			}
			else
			{
				m_Animator.animation.Play(ani);
			}

			m_UpperAnimName = ani;
			m_UpperAnimIndex = aniName;
			m_UpperAnim = true;
		}
		else
		{
			//lower body animation

			if(m_Animator.animation[ani] == null)
			{
				int kk = 0;
				kk++;
				
			}
			
			m_Animator.animation[ani].time = StartTime;
			m_Animator.animation[ani].speed = animSpeed;
			m_Animator.animation[ani].wrapMode = mode;
			m_Animator.animation[ani].layer = (int)EAnimLayer.eAnimLayer_Default;
			m_Animator.animation[ani].enabled = true;
			
			if(CrossFadeTime > 0.0f)
			{
				m_Animator.animation.CrossFade(ani, CrossFadeTime);
			}
			else
			{
				m_Animator.animation.Play(ani);
			}
			
			m_AnimName = ani;
			m_AnimIndex = aniName;
		}
		
		// Unlike the string path, both layers update m_AnimSpeed here.
		m_AnimSpeed = animSpeed;
		
		float duratio = m_Animator.animation[ani].length;

		if(StopTime > 0.0f)
		{
			if(duratio > StopTime)
			{
				m_AnimPlay = true;
				// Here StartTime is subtracted before scaling: StartTime 0.2, StopTime 1.0 and
				// speed 2 give 0.4 s.
				m_AnimTime = (StopTime - StartTime)/animSpeed;
				m_AniEndWaitTime = StopTime-StartTime;

				m_AnimStop = true;
			}
		}
		else if(mode == WrapMode.Once) 
		{
			if(upperbody == true)
			{
				m_UpperAnimPlay = true;
				m_UpperAnimTime = duratio/animSpeed - StartTime;
			}
			else
			{
				// Wait Unit Animation End Time Sets 
				m_AnimPlay = true;

				m_AnimTime = (duratio-StartTime)/animSpeed;
				m_AniEndWaitTime = m_AnimTime-StartTime;
				
				m_UpperAnimPlay = false;
				m_UpperAnimTime = 0.0f;
				
				m_UpperAnimName = string.Empty;
				m_UpperAnim = false;
				m_AnimStop = false;
			}
			
			float _temp = m_Animator.animation[ani].length/animSpeed ;
			if(m_Animator.animation[ani] == null)
			{
				int kk = 0;
				kk++;			
			}
			m_AnimEndCount ++;
		}
	}
	
	/// <summary>
	/// Waits stopTime, then stops every clip on the Animator and releases one m_AnimEndCount slot.
	/// </summary>
	IEnumerator ProecessAnimStop(float stopTime)
	{
		m_AniEndWaitTime = stopTime;
		float temp = stopTime;
		yield return new WaitForSeconds(stopTime);
		m_Animator.animation.Stop();
		m_AnimEndCount--;
		if(m_AnimEndCount == 0)
		{
		}
	}
	
	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode, bool upperbody)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, 0.1f, false, 0.0f, 0.0f);
	}
	
	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode)
	{
		PlayAnimation(aniName, animSpeed, mode, false, 0.1f, false, 0.0f, 0.0f);
	}
	
	public void PlayAnimation(int aniName, WrapMode mode)
	{
		PlayAnimation(aniName, 1.0f, mode, false, 0.1f, false, 0.0f, 0.0f);
	}      	
	
	
	public void PlayAnimation(int aniName, WrapMode mode, bool upperbody, float CrossFadeTime)
	{	
		PlayAnimation(aniName, 1.0f, mode, upperbody, CrossFadeTime, false, 0.0f, 0.0f);
	}

	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, float StartTime)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, CrossFadeTime, false, StartTime, 0.0f);		
	}
	
	public void PlayAnimation(int aniName, WrapMode mode, bool upperbody)
	{
		PlayAnimation(aniName, 1.0f, mode, upperbody, 0.1f, false, 0.0f, 0.0f);
	}
		       
	public void PlayAnimation(int aniName)
	{
		PlayAnimation(aniName, 1.0f, WrapMode.Once, false, 0.1f, false, 0.0f, 0.0f);
	}      	

	public void PlayAnimation(int aniName, bool restart)
	{
		PlayAnimation(aniName, 1.0f, WrapMode.Once, false, 0.1f, restart, 0.0f, 0.0f);
	} 

	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, bool Restart)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, CrossFadeTime, Restart, 0.0f, 0.0f);
	}

	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, bool Restart, float  StartTime)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, CrossFadeTime, Restart, StartTime, 0.0f);
	}
	
	public void PlayAnimation(int aniName, float animSpeed, WrapMode mode, bool upperbody, float CrossFadeTime, float  StartTime, float StopTime)
	{
		PlayAnimation(aniName, animSpeed, mode, upperbody, CrossFadeTime, false, StartTime, StopTime);
	}
	
	/// <summary>
	/// Replays m_AnimName at speed 1 with no crossfade from m_AniEndWaitTime, which after a string
	/// StopTime play is the stop point. Update empties m_AnimName once a countdown ends, so this
	/// needs the name still set.
	/// </summary>
	public void PlayAnimationContinue()
	{
		PlayAnimation(m_AnimName, 1.0f, WrapMode.Once, false, 0.0f, false, m_AniEndWaitTime, 0.0f);
	}
	
	/// <summary>
	/// Acts only when an upper Once countdown was armed. m_UpperAnimTime keeps running, so Update
	/// still raises the layer 1 hooks later.
	/// </summary>
	public void StopUpperAnimation()
	{
		if(m_UpperAnimPlay == true)
		{
			var state = m_Animator.animation[m_UpperAnimName];
			if(state != null)
			{
				state.enabled = false;
			}
			m_UpperAnim = false;
			m_UpperAnimPlay = false;
		}
	}
	
	
	
	public void ReplayAnimation()
	{
		// Unity's implicit bool checks skip the call when the transform, its Animation or the
		// named state is missing; the state's earlier settings are kept.
		if(m_Animator && m_Animator.animation && m_Animator.animation[m_AnimName])
		{
			m_Animator.animation.Play(m_AnimName);
		}
	}
	
    /// <summary>
    /// Matches on name2; an entry with no clips yields "", which makes PlayAnimation2 fall back or
    /// return.
    /// </summary>
    public string GetAnimation(int aniName)
    {
    	if(m_AnimListInfo != null)
		{
			for(int Index=0; Index<m_AnimListInfo.Count; Index++)
			{
				if(m_AnimListInfo[Index].name2 == aniName)
				{
					int Value = Random.Range
					(0,m_AnimListInfo[Index].aniList.Count);
					if(m_AnimListInfo[Index].aniList.Count == 0)
					{
						return "";
					}
					return m_AnimListInfo[Index].aniList[Value];
				}
			}
		}
		return "";
    }
    
	/// <summary>
	/// Returns the unscaled length, ignoring the state's speed.
	/// </summary>
	public float GetAnimDuration(string aniName)
	{
		if(m_Animator.animation[aniName] == null)
		{
			int kk = 0;
			kk++;
			
		}
		return m_Animator.animation[aniName].length;
	}

    public float GetAnimDuration(int aniName)
    {
    	string ani = GetAnimation(aniName);
    	if(m_Animator.animation[ani] == null)
    	{
    		int kk = 0;
    		kk++;
    		
		}
        return m_Animator.animation[ani].length;        
    }  
    
    public float GetCurrentAnimDuration()
    {
    	// -1 signals that m_AnimName names no state.
    	if(m_Animator.animation[m_AnimName] == null)
    	{
    		int kk = 0;
    		kk++;
    		return -1.0f;
		}
        return m_Animator.animation[m_AnimName].length;        
    }

	public float GetCurrentAnimTime()
	{
		if(m_Animator.animation[m_AnimName] == null)
		{
			return -1.0f;
		}
		
		return m_Animator.animation[m_AnimName].time;
	}
    
    public float GetCurrentUpperAnimDuration()
    {
    	if(m_Animator.animation[m_UpperAnimName] == null)
    	{
    		int kk = 0;
    		kk++;
    		
		}
        return m_Animator.animation[m_UpperAnimName].length;        
    }   
    
    public float GetCurrentUpperAnimTime()
    {
    	// Returns 0 rather than -1 when no upper state matches.
    	if(m_Animator.animation[m_UpperAnimName] == null)
    	{
        	return 0.0f;        
    	}
    	
        return m_Animator.animation[m_UpperAnimName].time;        
    }
    
    public float GetCurrentAnimSpeed()
    {
    	return m_AnimSpeed;        
    }
    
    /// <summary>
    /// Returns the int index last played on the whole-body layer by PlayAnimation2, not a clip
    /// name.
    /// </summary>
    public int GetAnimName()
    {
    	return m_AnimIndex;        
    }  
    
    /// <summary>
    /// Clears the upper bookkeeping so Update raises no layer 1 end; the clip state itself is left
    /// as it is.
    /// </summary>
    public void ResetAnimation()
    {
    	m_UpperAnim = false;
        m_UpperAnimName = "";
        m_UpperAnimTime = 0.0f;
    }
}
