/*
 * Plays legacy Animation clips on a target object on two tracks, a whole-body layer and an
 * upper-body layer, and tells the object's BaseBehaviour when each track's clip has run its
 * length. Awake registers the inspector clips under their enum names. The PlayAnimation_* wrappers
 * record an index and funnel into PlayAnimation, which sets the clip state, starts a countdown of
 * clip length divided by speed, and copies the same settings onto every extra animator. Update
 * counts both timers down and calls AnimEnd at zero, then clears that track unless the callback
 * started a new clip. A whole-body play can cancel or resume the upper track.
 */
using UnityEngine;
using System.Collections.Generic;

public class CP_AnimationPlayer : MonoBehaviour {
	
	
	/// <summary>
	/// Inspector pairing of an object animation type with its clip; Awake registers the clip under
	/// the type's enum name and skips entries that have no clip.
	/// </summary>
	[System.Serializable]
	public class ObjectAnimInfo
	{
		public eObjectAnimType AnimType;
		public AnimationClip	Anim;
	}
	
	/// <summary>
	/// Gun counterpart of ObjectAnimInfo, registered the same way in Awake.
	/// </summary>
	[System.Serializable]
	public class GunAnimInfo
	{
		public eGunAnimType AnimType;
		public AnimationClip	Anim;
	}
	
	public ObjectAnimInfo[]	ObjectAnimList;
	public GunAnimInfo[]	GunAnimList;
	
	/// <summary>
	/// Enum names double as clip names, since PlayAnimation_Object plays AnimType.ToString(), and
	/// the int value is stored as the whole-body index that AnimEnd reports.
	/// </summary>
	public enum eObjectAnimType
	{
		Blow_Front,		// 잡몹 날라가는 거
		Blow_Back,
		Blow_Hit,
		Blow_Stumble,
		Bullet_Hit,
		
		Bike_JumpIn,
		Bike_Ride,
		Bike_End,
		Bike_Wheelie,
		Equip,		// 장착
		UnEquip,	// 장착 해제
		Wait,
		Fire,
		Start,
		End,
		Jump,
		Attacked,
		ReloadStart,
	};
	
	public enum eGunAnimType
	{
		Gun_Fire,
		Gun_Reload,
		Gun_WeaponChange,
	};
	
	/// <summary>
	/// Cast to int and used directly as the Unity animation layer, so whole-body clips run on layer
	/// 0 and upper-body clips on layer 1, which takes weight first when both play.
	/// </summary>
	public enum	eAnimBodyLayer
	{
		Whole_Boby_Layer,
		Upper_Body_Layer,
	};
	
	/// <summary>
	/// Tells a whole-body play what to do with the upper track: Whole_Change stops and clears it,
	/// Lower_Change restarts it at its current point on top of the new clip, and Upper_Change
	/// leaves it as it is.
	/// </summary>
	public enum	eAnimLayerChangeType
	{
		Whole_Change,
		Upper_Change,
		Lower_Change,
	}
	
	// variable..
	private float	m_UpperAnimTime;
	/// <summary>
	/// The upper timer above and the whole timer below hold the seconds remaining on each track's
	/// clip, set to length divided by speed on play and counted down in Update; zero means the
	/// track is idle. The speeds are kept so SetAnimSpeedStop and the Lower_Change resume can
	/// restore them.
	/// </summary>
	private float	m_UpperAnimSpeed;
	
	private float	m_WholeAnimTime;
	private float	m_WholeAnimSpeed;
	
	private float	m_StoppedUpperAnimSpeed;
	
	private string	m_UpperAnimName = string.Empty;
	private WrapMode m_UpperAnimLoopMode = WrapMode.Loop;
	private string	m_WholeAnimName = string.Empty;
	/// <summary>
	/// Name of the whole clip before the latest play or finish; ResetAnimation falls back to it
	/// once the whole track has gone idle.
	/// </summary>
	private string	m_WholeAnimName_Prev = string.Empty;
	
	public GameObject m_Animator;
	public GameObject m_AnimMixing;
	
	/// <summary>
	/// Caller-supplied indices reported in AnimEnd. PlayAnimation itself never sets them, so
	/// PlayAnimation_Basic keeps whatever whole index was last stored.
	/// </summary>
	private int		m_UpperAnimIndex;
	private int		m_WholeAnimIndex;
	
	// AnimSpeedStop
	private bool	m_CurrentAnimSpeedStop;
	
	// ExtraAnimator - 특수. 일반적으로 쓰지 않는다.
	public List<ExtraAnimatorInfo>	m_ExtraAnimatorList = new List<ExtraAnimatorInfo>();
	/// <summary>
	/// Another object that mirrors every PlayAnimation call. It must hold a clip under the same
	/// name and, for upper-body plays, a mixing object whose transform limits the clip.
	/// </summary>
	public class ExtraAnimatorInfo
	{
		public GameObject m_Animator;
		public GameObject m_AnimMixing;
		
	};
	
	// SendStruct
	public struct SendStruct_AnimEnd
	{
		/// <summary>
		/// AnimBodyLayer tells the receiver which countdown ended; AnimIndex is whatever int was
		/// stored, whether an eObjectAnimType, an eGunAnimType or a free index from
		/// PlayAnimation_Player.
		/// </summary>
		public	eAnimBodyLayer	AnimBodyLayer;		// 0 : Whole, 1 : UpperBody
		public	string			AnimName;
		public	int				AnimIndex;			// 애니메이션 타입, ENUM
	};
	
	// Use this for initialization
	void Awake () {
		m_CurrentAnimSpeedStop = false;
		
		// With no animator assigned, clips go onto this object's own Animation component.
		if( m_Animator==null ) {
			m_Animator = this.gameObject;
		}
		// Each clip is registered under its enum name so the typed wrappers can look it up by
		// ToString.
		if( ObjectAnimList!=null ) {
			for( int i=0; i<  ObjectAnimList.Length; i++ ) {
				if( ObjectAnimList[i].Anim ) {
					m_Animator.animation.AddClip( ObjectAnimList[i].Anim, ObjectAnimList[i].AnimType.ToString() );
				}
			}
		}
		
		if( GunAnimList!=null ) {
			for( int i=0; i<  GunAnimList.Length; i++ ) {
				if( GunAnimList[i].Anim ) {
					m_Animator.animation.AddClip( GunAnimList[i].Anim, GunAnimList[i].AnimType.ToString() );
				}
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		// While SetAnimSpeedStop is active both countdowns pause, so no end report fires during
		// the freeze.
		if( m_CurrentAnimSpeedStop )	return;
		
		
		// Both tracks tick independently; a 1.2 s clip played at speed 2 starts at 0.6 and reports
		// its end on the first frame the value reaches or passes zero.
		if( m_UpperAnimTime > 0 ) {
			m_UpperAnimTime -= Time.deltaTime;
			if( m_UpperAnimTime <= 0 ) {
				AnimEnd( eAnimBodyLayer.Upper_Body_Layer );
				// AnimEnd's receiver may start a new upper clip, which sets the timer above zero
				// again; the reset runs only if it did not, so the new clip's state survives.
				if( m_UpperAnimTime <= 0 ) {
					m_UpperAnimTime = 0;
					m_UpperAnimName = string.Empty;
					m_UpperAnimIndex = 0;
				}
				
			}
		}
		
		if( m_WholeAnimTime > 0 ) {
			m_WholeAnimTime -= Time.deltaTime;
			if( m_WholeAnimTime <= 0 ) {
				AnimEnd( eAnimBodyLayer.Whole_Boby_Layer );
				
				// Same guard for the whole track; the finished name moves to m_WholeAnimName_Prev
				// so ResetAnimation can still rewind it after the track goes idle.
				if( m_WholeAnimTime <= 0 ) {
					m_WholeAnimName_Prev = m_WholeAnimName;
					m_WholeAnimTime = 0;
					m_WholeAnimName = string.Empty;
					m_WholeAnimIndex = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Packs the ended track's name and index into a SendStruct_AnimEnd and passes it to
	/// BaseBehaviour.AnimCallBack_AnimEnd. Update calls this before clearing the track, so the
	/// receiver sees the clip that just ended.
	/// </summary>
	public void AnimEnd( eAnimBodyLayer _Layer )
	{
		// Unity's overloaded comparison makes this false once the component is destroyed; then the
		// report goes to the BaseBehaviour on the animator's root object instead of this one.
		if( this != null )
		{
			SendStruct_AnimEnd	SendData;
			SendData	= new SendStruct_AnimEnd();
			
			SendData.AnimBodyLayer	= _Layer;
			if( _Layer == eAnimBodyLayer.Upper_Body_Layer )
			{
				SendData.AnimName	= m_UpperAnimName;
				SendData.AnimIndex	= m_UpperAnimIndex;
				
				// Without a BaseBehaviour on this object the report is dropped.
				if( this.gameObject.GetComponent<BaseBehaviour>() != null )
				{
					this.gameObject.GetComponent<BaseBehaviour>().AnimCallBack_AnimEnd( SendData );
				}
			}
			else if( _Layer == eAnimBodyLayer.Whole_Boby_Layer )
			{
				SendData.AnimName	= m_WholeAnimName;
				SendData.AnimIndex	= m_WholeAnimIndex;
				
				if( this.gameObject.GetComponent<BaseBehaviour>() != null )
				{
					this.gameObject.GetComponent<BaseBehaviour>().AnimCallBack_AnimEnd( SendData );
				}
			}
		}
		else
		{
			SendStruct_AnimEnd	SendData;
			SendData	= new SendStruct_AnimEnd();
			
			SendData.AnimBodyLayer	= _Layer;
			if( _Layer == eAnimBodyLayer.Upper_Body_Layer )
			{
				SendData.AnimName	= m_UpperAnimName;
				SendData.AnimIndex	= m_UpperAnimIndex;
				
				m_Animator.transform.root.gameObject.GetComponent<BaseBehaviour>().AnimCallBack_AnimEnd( SendData );
			}
			else if( _Layer == eAnimBodyLayer.Whole_Boby_Layer )
			{
				SendData.AnimName	= m_WholeAnimName;
				SendData.AnimIndex	= m_WholeAnimIndex;
				
				m_Animator.transform.root.gameObject.GetComponent<BaseBehaviour>().AnimCallBack_AnimEnd( SendData );
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the first ObjectAnimList entry whose enum value equals the stored whole
	/// index, or an empty string when none matches. The comparison is by int, so a gun or free
	/// index with the same value also matches.
	/// </summary>
	public string GetCurrentObject_AnimationString()
	{
		for( int i=0; i<  ObjectAnimList.Length; i++ ) {
			if( (int)ObjectAnimList[i].AnimType == m_WholeAnimIndex )
			{
				return ObjectAnimList[i].AnimType.ToString();
			}
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Plays on the whole layer at speed 1 with no crossfade and a Whole_Change, so any upper clip
	/// is stopped.
	/// </summary>
	public void PlayAnimation_Object( eObjectAnimType AnimType, WrapMode Type = WrapMode.Loop )
	{
		m_WholeAnimIndex = (int)AnimType;
		PlayAnimation( AnimType.ToString(), eAnimBodyLayer.Whole_Boby_Layer, Type, 0, 1, eAnimLayerChangeType.Whole_Change );
	}
	
	/// <summary>
	/// Gun clips always loop and use Whole_Change; the gun enum value overwrites the whole index.
	/// </summary>
	public void PlayAnimation_Gun( eGunAnimType AnimType, float AnimSpeed = 1 )
	{
		m_WholeAnimIndex = (int)AnimType;
		PlayAnimation( AnimType.ToString(), eAnimBodyLayer.Whole_Boby_Layer, WrapMode.Loop, 0, AnimSpeed, eAnimLayerChangeType.Whole_Change );
	}
	
	/// <summary>
	/// Stores Index on the track being played, then forwards everything to PlayAnimation.
	/// </summary>
	public void PlayAnimation_Player( int Index, string _AnimName, eAnimBodyLayer _Layer, WrapMode _LoopMode, float _CrossFade, float _AnimSpeed, eAnimLayerChangeType _ChangeType )
	{
		if( _Layer == eAnimBodyLayer.Upper_Body_Layer ) {
			m_UpperAnimIndex = Index;
		} else {
			m_WholeAnimIndex = Index;
		}
		
		// 총알 오르내림..
		if( Index == 3 )
		{
			// For this index the speed argument is taken as a target duration in seconds: a 2 s
			// clip with _AnimSpeed 0.5 gets speed 4 and finishes in 0.5 s, and in PVP mode the
			// speed doubles to 8, halving that to 0.25 s.
			float _AnimTime = m_Animator.animation[_AnimName].length;
			_AnimSpeed = _AnimTime / _AnimSpeed;
			
			if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP )
			{
				_AnimSpeed *= 2;
			}
		}
		// 총알 오르내림끝..
		
		PlayAnimation( _AnimName, _Layer, _LoopMode, _CrossFade, _AnimSpeed, _ChangeType );
	}
	
	/// <summary>
	/// Plays by raw name on the whole layer without touching the stored index.
	/// </summary>
	public void PlayAnimation_Basic( string _AnimName, WrapMode _LoopMode )
	{
		PlayAnimation( _AnimName, eAnimBodyLayer.Whole_Boby_Layer, _LoopMode, 0, 1, eAnimLayerChangeType.Whole_Change );
	}
	
	/// <summary>
	/// Starts a clip on one track. It records the name, speed and countdown, applies wrap mode,
	/// layer, speed and time 0 to the clip state, then plays or crossfades it on the main animator
	/// and on every extra animator.
	/// </summary>
	public void PlayAnimation( string _AnimName, eAnimBodyLayer _Layer, WrapMode _LoopMode, float _CrossFade, float _AnimSpeed, eAnimLayerChangeType _ChangeType )
	{
		if( m_Animator==null ) {
			m_Animator = this.gameObject;
		}
		
		// An unregistered name on the main animator makes the call do nothing. Extra animators
		// must hold a clip of the same name, since their lookups are used without a check.
		if( m_Animator.animation[_AnimName]==null )	return;
		
		if( m_Animator.animation[_AnimName]==null )	return;
		
		// Upper track: the countdown is clip length divided by speed, so a 1.5 s clip at speed 3
		// gives 0.5 s.
		if( _Layer == eAnimBodyLayer.Upper_Body_Layer ) {
			// upper
			m_UpperAnimTime = m_Animator.animation[_AnimName].length / _AnimSpeed;
			m_UpperAnimSpeed = _AnimSpeed;
			m_UpperAnimName = _AnimName;
			m_UpperAnimLoopMode = _LoopMode;
			
			m_Animator.animation[_AnimName].wrapMode = _LoopMode ;
			m_Animator.animation[_AnimName].layer = (int)_Layer;
			m_Animator.animation[_AnimName].speed = _AnimSpeed;
			m_Animator.animation[_AnimName].time = 0;
			
			// The mixing transform limits this clip to m_AnimMixing and its children, so it plays
			// over the whole-body layer only on that part of the rig.
			m_Animator.animation[_AnimName].AddMixingTransform( m_AnimMixing.transform );
			m_Animator.animation[_AnimName].enabled = true;
			// A positive crossfade blends in over that many seconds; zero or less plays at once.
			if( _CrossFade > 0 ) {
				m_Animator.animation.CrossFade( _AnimName, _CrossFade );
				
				for( int i=0; i<m_ExtraAnimatorList.Count; i++ ) {
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].wrapMode = _LoopMode ;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].layer = (int)_Layer;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].speed = _AnimSpeed;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].time = 0;
					
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].AddMixingTransform( m_ExtraAnimatorList[i].m_AnimMixing.transform );
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].enabled = true;
					
					m_ExtraAnimatorList[i].m_Animator.animation.CrossFade( _AnimName, _CrossFade );
				}
			} else {
				m_Animator.animation.Play( _AnimName );
				
				for( int i=0; i<m_ExtraAnimatorList.Count; i++ ) {
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].wrapMode = _LoopMode ;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].layer = (int)_Layer;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].speed = _AnimSpeed;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].time = 0;
					
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].AddMixingTransform( m_ExtraAnimatorList[i].m_AnimMixing.transform );
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].enabled = true;
					
					m_ExtraAnimatorList[i].m_Animator.animation.Play( _AnimName );
				}
			}
		} else {
			// The outgoing whole clip's name is kept before it is overwritten, for ResetAnimation.
			m_WholeAnimName_Prev = m_WholeAnimName;
			// whole
			m_WholeAnimTime = m_Animator.animation[_AnimName].length / _AnimSpeed;
			m_WholeAnimSpeed = _AnimSpeed;
			m_WholeAnimName = _AnimName;
			
			m_Animator.animation[_AnimName].time = 0;
			m_Animator.animation[_AnimName].speed = _AnimSpeed;
			m_Animator.animation[_AnimName].wrapMode = _LoopMode ;
			m_Animator.animation[_AnimName].layer = (int)_Layer;
			m_Animator.animation[_AnimName].enabled = true;
			
			// Here only an exact zero plays without blending; any other value, including a
			// negative one, goes to CrossFade.
			if( _CrossFade == 0 ) {
				m_Animator.animation.Play( _AnimName );
				
				// 등의 부분.
				for( int i=0; i<m_ExtraAnimatorList.Count; i++ ) {
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].time = 0;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].speed = _AnimSpeed;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].wrapMode = _LoopMode ;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].layer = (int)_Layer;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].enabled = true;
					
					m_ExtraAnimatorList[i].m_Animator.animation.Play( _AnimName );
				}
			} else {
				m_Animator.animation.CrossFade( _AnimName, _CrossFade );
				
				// 등의 부분.
				for( int i=0; i<m_ExtraAnimatorList.Count; i++ ) {
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].time = 0;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].speed = _AnimSpeed;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].wrapMode = _LoopMode ;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].layer = (int)_Layer;
					m_ExtraAnimatorList[i].m_Animator.animation[_AnimName].enabled = true;
					
					m_ExtraAnimatorList[i].m_Animator.animation.CrossFade( _AnimName, _CrossFade );
				}
			}
			
			// 상체 애니메이션 강제 종료
			if( _ChangeType == eAnimLayerChangeType.Whole_Change ) {
				// A whole change stops the upper clip and drops its countdown without an end report.
				if( m_UpperAnimName != string.Empty && m_UpperAnimName != _AnimName ) {
					m_Animator.animation.Stop( m_UpperAnimName );
					for( int i=0; i<m_ExtraAnimatorList.Count; i++ ) {
						m_ExtraAnimatorList[i].m_Animator.animation.Stop( m_UpperAnimName );
					}
				}
				// The clearing also runs when the names match; in that case the clip is not
				// stopped, because it was just restarted on the whole layer.
				m_UpperAnimTime = 0;
				m_UpperAnimName = string.Empty;
				m_UpperAnimIndex = 0;
			} else if( _ChangeType == eAnimLayerChangeType.Lower_Change ) {
				// 상체 애니메이션 다시 실행
				if( m_UpperAnimTime > 0 && m_UpperAnimName != string.Empty ) {
					// Resumes an upper clip that still has time left from where it was: the full
					// duration minus the remaining time, times speed, gives the clip time. A 2 s
					// clip at speed 1 with 0.5 s left restarts at time 1.5.
					float	EnableUpperAnimSTime = m_Animator.animation[m_UpperAnimName].length / m_UpperAnimSpeed;
					
					m_Animator.animation[m_UpperAnimName].wrapMode = m_UpperAnimLoopMode;
					// 1 is Upper_Body_Layer's value, which keeps the resumed clip above the new
					// whole clip.
					m_Animator.animation[m_UpperAnimName].layer = 1;
					m_Animator.animation[m_UpperAnimName].speed = m_UpperAnimSpeed;
					m_Animator.animation[m_UpperAnimName].time = ( EnableUpperAnimSTime - m_UpperAnimTime ) * m_UpperAnimSpeed;
					
					m_Animator.animation[m_UpperAnimName].AddMixingTransform( m_AnimMixing.transform );
					m_Animator.animation[m_UpperAnimName].enabled = true;
					
					m_Animator.animation.Play( m_UpperAnimName );
					
					// 등의 부분.
					for( int i=0; i<m_ExtraAnimatorList.Count; i++ ) {
						m_ExtraAnimatorList[i].m_Animator.animation[m_UpperAnimName].wrapMode = m_UpperAnimLoopMode;
						m_ExtraAnimatorList[i].m_Animator.animation[m_UpperAnimName].layer = 1;
						m_ExtraAnimatorList[i].m_Animator.animation[m_UpperAnimName].speed = m_UpperAnimSpeed;
						m_ExtraAnimatorList[i].m_Animator.animation[m_UpperAnimName].time = ( EnableUpperAnimSTime - m_UpperAnimTime ) * m_UpperAnimSpeed;
						
						m_ExtraAnimatorList[i].m_Animator.animation[m_UpperAnimName].AddMixingTransform( m_ExtraAnimatorList[i].m_AnimMixing.transform );
						m_ExtraAnimatorList[i].m_Animator.animation[m_UpperAnimName].enabled = true;
						
						m_ExtraAnimatorList[i].m_Animator.animation.Play( m_UpperAnimName );
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// If the animator sits at its parent's origin, the world position of its Bip001 child is used;
	/// otherwise, or with no such child, the root's position minus the animator's local offset.
	/// </summary>
	public Vector3 GetCurrentAnimWorldPosition()
	{
		if( m_Animator==null ) {
			return Vector3.zero;
		}
		
		if( m_Animator.transform.localPosition == Vector3.zero ) {
			Transform	pBipTransform = m_Animator.transform.Find( "Bip001" );
			if( pBipTransform ) {
				return pBipTransform.position;
			}
		}
		
		return m_Animator.transform.root.transform.position - m_Animator.transform.localPosition;
	}
	
	/// <summary>
	/// Returns the animator's Bip001 child, or null when the animator or the child is missing; Find
	/// with a plain name looks only at direct children.
	/// </summary>
	public Transform GetCurrentBipTransform()
	{
		if ( m_Animator==null )	return null;
		
		Transform	pBipTransform = m_Animator.transform.Find( "Bip001" );
		if(pBipTransform) return pBipTransform;
		
		return null;
	}
	
	/// <summary>
	/// Unlike GetCurrentAnimWorldPosition, this tries Bip001 whatever the animator's local position
	/// is and uses the root-minus-offset value only when the child is absent.
	/// </summary>
	public Vector3 GetCurrentBipPosition()
	{
		if ( m_Animator==null ) {
			return Vector3.zero;
		}
		
		Transform	pBipTransform = m_Animator.transform.Find( "Bip001" );
		if( pBipTransform ) {
			return pBipTransform.position;
		}
		
		return m_Animator.transform.root.transform.position - m_Animator.transform.localPosition;
	}
    /// <summary>
    /// Returns the seconds remaining on the track's countdown, not the elapsed time; it is 0 once
    /// the track is idle.
    /// </summary>
    public float GetCurrentAnimTime( eAnimBodyLayer Layer )
    {
		if( Layer == eAnimBodyLayer.Upper_Body_Layer ) {
			return m_UpperAnimTime;
		} else if( Layer == eAnimBodyLayer.Whole_Boby_Layer ) {
			return m_WholeAnimTime;
		}
		
        return 0;
    }
	
    /// <summary>
    /// Stops every clip on the main animator only; extra animators keep playing and both countdowns
    /// keep running, so AnimEnd still fires on schedule.
    /// </summary>
    public void StopAnimation()
    {
        m_Animator.animation.Stop();
    }
	
	// 현재 애니메이션 중 Whole이든 Upper든 강제로 처음으로 바꾼 후 멈춰둔다.
    public void ResetAnimation()
    {
		// The current whole clip is used while its countdown runs; once it has ended and its name
		// is cleared, the previous one is used. Speed 0 then holds it at frame 0, and the upper
		// track and the countdowns are left alone.
		if( m_WholeAnimName == string.Empty ) {
			if( m_WholeAnimName_Prev != string.Empty ) {
		        m_Animator.animation.Play( m_WholeAnimName_Prev );
				m_Animator.animation[m_WholeAnimName_Prev].time = 0;
				m_Animator.animation[m_WholeAnimName_Prev].speed = 0;
			}
		} else {
			if( m_WholeAnimName != string.Empty ) {
		        m_Animator.animation.Play( m_WholeAnimName );
				m_Animator.animation[m_WholeAnimName].time = 0;
				m_Animator.animation[m_WholeAnimName].speed = 0;
			}
		}
		
    }
	
	/// <summary>
	/// Registers a clip under a custom name on the main animator only, making it playable by name
	/// through PlayAnimation_Basic or PlayAnimation.
	/// </summary>
	public void AddAnimationInfo( string _AnimName, AnimationClip _Animation )
	{
		if( m_Animator !=null ) {
			m_Animator.animation.AddClip( _Animation, _AnimName );
		}
	}
	
	// AnimationSpeed Stop
	public void SetAnimSpeedStop( bool IsStop )
	{
		m_CurrentAnimSpeedStop = IsStop;
		
		if( IsStop )
		{
			// Only the whole-body clip is frozen or resumed; the upper clip keeps playing, and
			// resuming restores the speed it was started with.
			if( m_Animator.animation[m_WholeAnimName] )
			{
				m_Animator.animation[m_WholeAnimName].speed = 0;
			}
		}
		else
		{
			// With no current whole clip the lookup yields nothing and no speed changes; a clip
			// started during the freeze keeps the speed PlayAnimation gave it.
			if( m_Animator.animation[m_WholeAnimName] )
			{
				m_Animator.animation[m_WholeAnimName].speed = m_WholeAnimSpeed;
			}
		}
	}
	
	
	/// <summary>
	/// Returns the stored index as an int; 0 also means the track was cleared after it ended.
	/// </summary>
	public int GetCurrent_WholeAnimIndex()
	{
		return m_WholeAnimIndex;
	}
	
	public int GetCurrent_UpperAnimIndex()
	{
		return m_UpperAnimIndex;
	}
	
	/// <summary>
	/// Forgets the upper track without stopping its clip or sending AnimEnd, so Update no longer
	/// counts it down and a Lower_Change will not resume it.
	/// </summary>
	public void RemoveUpperAnimationName()
	{
		m_UpperAnimIndex = 0;
		m_UpperAnimTime = 0;
		m_UpperAnimName = string.Empty;
	}
}
