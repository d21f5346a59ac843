/*
 * Plays a rescuable survivor as a Zombie subclass: it tracks the zombies attacking it and ends as
 * either rescued or dead. AddAttackZombie and RemoveAttackZombie keep the attacker list. When the
 * last attacker is removed while the survivor is still alive, RescueSuccess runs, which awards the
 * rescue score and records the save. SurvivorDie and Die take the failure path. m_IsLive and
 * m_RescueSuccess are shared between both paths, so each ending is applied at most once. The
 * profile and text UI objects are fetched in Initialize; every UI call checks them for null first.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hunter : Zombie
{
	/// <summary>
	/// Attackers currently targeting this survivor; when it empties while alive, the rescue
	/// succeeds.
	/// </summary>
	private List<GameObject> m_AttackZombieList = null;
	
	public int m_RescueScore = 10;
	private bool m_RescueSuccess = false;
	
	public float m_SurvivorSpeedEscape = 10.0f;
	
	private bool m_IsLive = true;

	private GameObject m_UI_Survivor_Text2 = null;
	public bool m_Shotted = false;
	private bool m_IsNoFriendSurvivor = false;

	private string m_KakaoID = string.Empty;

	/// <summary>
	/// m_Kind and m_ActionZombie are set before base.Awake, and the clip table is rebuilt after it.
	/// </summary>
	public void Awake()
	{
		m_AttackZombieList = new List<GameObject>();
		m_Kind = EZombieKind.eZombieKind_Survivor;
		m_ActionZombie = new ActionSurvivor(gameObject);
		
		base.Awake();
		
		InitAnim();
	}
	
	
	/// <summary>
	/// Resets the per-spawn state and snaps the height to the zombie type's m_Height before
	/// base.Initialize. It then fetches fresh UI objects, configures them and leaves them hidden.
	/// </summary>
	public override void Initialize()
	{
		m_IsLive = true;
		
		m_RescueSuccess = false;
		m_AttackZombieList.Clear();

		m_Shotted = false;
		
		Vector3 pos = gameObject.transform.position;
		pos.y = GetZombieType().m_Height;
		gameObject.transform.position = pos;
		
		base.Initialize();
		
		m_UI_Survivor_Profile = ObjectManagerScript.GetSurvivorProfile();
		m_UI_Survivor_Text2 = ObjectManagerScript.GetSurvivorText();
		
		if( m_UI_Survivor_Profile )
		{
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().Initialize();
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetEnable( m_KakaoID, true, transform, false, false, Survivor.eSurvivorType.Survivor01 );
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess( 0, 0, false );
			m_UI_Survivor_Profile.SetActive( false );
		}
		
		if( m_UI_Survivor_Text2 )
		{
			m_UI_Survivor_Text2.GetComponent<SurvivorUI>().Initialize();
			m_UI_Survivor_Text2.GetComponent<SurvivorUI>().SetEnable( true, transform, false );
			m_UI_Survivor_Text2.GetComponent<SurvivorUI>().SetText_Help();
			m_UI_Survivor_Text2.SetActive( false );
		}
	}
	
	
	public override void Start()
	{
		base.Start();
	}

	// Update is called once per frame
	public override void Update()
	{
		// CheckSpawn runs before the m_Enable check, so it is still polled while the survivor is
		// disabled.
		CheckSpawn();
		
		if( !m_Enable )
			return;
		
		base.Update();
	}
	
	/// <summary>
	/// Replaces the object's existing clips with the survivor clip set. Clip names are gathered
	/// into a list first and removed in a second loop. Each AnimInfo is keyed by the clip info's
	/// name cast to int and lists the names of the clips added for it.
	/// </summary>
	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		
		List<string> aniList = new List<string>();
		
		foreach (AnimationState animationState in animation)
		{
			aniList.Add(animationState.name);
		}
		
		for(int i = 0 ; i < aniList.Count ; i++)
		{
			m_Animator.animation.RemoveClip(aniList[i]);
		}
		
		m_AnimListInfo = new List<AnimInfo>();
		
		//	Zombie default
		ZombieAnimManager.AnimationClipInfo[] rescueSuvivorAnimationClipInfo = ObjectManagerScript.ZombieAnimManagerScirpt.SurvivorAnimation;
		for(int i = 0 ; i < rescueSuvivorAnimationClipInfo.Length ; i++)
		{
			AnimInfo animinfo;
			
			animinfo = new AnimInfo();
			animinfo.name2 = (int)rescueSuvivorAnimationClipInfo[i].name;
			animinfo.aniList = new List<string>();
			
			//	Zombie default 애니매이션을 플레이하기위해 일단 AnimClip리스트를 새로 만든다.
			for(int j = 0 ; j < rescueSuvivorAnimationClipInfo[i].animation.Length ; j++)
			{
				m_Animator.animation.AddClip(rescueSuvivorAnimationClipInfo[i].animation[j], rescueSuvivorAnimationClipInfo[i].animation[j].name);
				animinfo.aniList.Add(rescueSuvivorAnimationClipInfo[i].animation[j].name);
			}
			
			m_AnimListInfo.Add(animinfo);
		}
	}
	
	public override void AddAttackZombie(GameObject AttackZombieObj)
	{
		m_AttackZombieList.Add(AttackZombieObj);
	}
	
	/// <summary>
	/// Removes only the first matching entry. The rescue check runs after every call, whether or
	/// not a match was found.
	/// </summary>
	public override void RemoveAttackZombie(GameObject DieZombieObj)
	{
		for(int i = 0 ; i < m_AttackZombieList.Count ; i++ )
		{
			if( m_AttackZombieList[i] == DieZombieObj )
			{
				m_AttackZombieList.RemoveAt( i );
				break;
			}
		}
		
		if(m_AttackZombieList.Count == 0 && m_IsLive == true )
		{
			m_RescueSuccess = true;
			RescueSuccess();
		}
	}
	
	/// <summary>
	/// Guarded by m_IsLive, so the fail count, the die action and the dead-list entry happen at
	/// most once per spawn.
	/// </summary>
	public void SurvivorDie()
	{
		if( m_IsLive == true )
		{
			if( m_UI_Survivor_Profile )
			{
				bool Primasales = false;
				
				// Primasales is true only for friend survivors.
				if(m_IsNoFriendSurvivor == false)
					Primasales = true;
					
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess( 2, 0, Primasales );
			}
			
			if( m_UI_Survivor_Text2 )
			{
				m_UI_Survivor_Text2.GetComponent<SurvivorUI>().SetText_Scream();
			}
			
			m_IsLive = false;
			
			m_RescueSuccess = false;
		
			ObjectManagerScript.StageManagerScript.AddRescueFailZombie();
			
			ChangeAction( ActionZombie.EZombieActionType.eActionType_Zombie_Die );
			
			if( m_UI_Survivor_Profile )
			{
				// The user ID is read from the profile before UnlinkProfile is called below.
				ObjectManagerScript.SurvivorManagerScript.AddDeadSurvivorList(false, m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().GetUserID());
			}
			
			UnlinkProfile();
		}
	}
	
	public bool IsRescueSuccess()
	{
		return m_RescueSuccess;
	}
	
	/// <summary>
	/// For a friend survivor that was not rescued, Die first marks the UI as failed and runs
	/// SurvivorDie. UnlinkProfile and base.Die run in every case.
	/// </summary>
	public override void Die()
	{
		if(m_IsNoFriendSurvivor == false && m_RescueSuccess == false)
		{
			if( m_UI_Survivor_Profile )
			{
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess( 2, 0, false );
			}
			
			if( m_UI_Survivor_Text2 )
			{
				m_UI_Survivor_Text2.GetComponent<SurvivorUI>().SetText_Scream();
			}
			
			SurvivorDie();
		}
		
		UnlinkProfile();
		
		base.Die();
	}
	
	/// <summary>
	/// The UI feedback applies only to friend survivors. The player count, the score, the reward
	/// check and the result records run for every survivor.
	/// </summary>
	public void RescueSuccess()
	{
		if(m_IsNoFriendSurvivor == false)
		{
			if( m_UI_Survivor_Profile )
			{
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess( 1, m_RescueScore, true );
			}
			
			if( m_UI_Survivor_Text2 )
			{
				m_UI_Survivor_Text2.GetComponent<SurvivorUI>().SetText_Thanks();
			}
		}
		
		ObjectManagerScript.PlayerScript.AddSurvivorCount();
		ObjectManagerScript.ScoreManagerScript.Add_SaveSurvivorScore( m_RescueScore );
		CheckRewardItem(false, true);
		
		transform.LookAt(ObjectManagerScript.PlayerScript.GetPosition());
		PlayAnimation(26, WrapMode.Loop);
		
		// The profile's user ID is recorded only when a profile object is present.
		if( m_UI_Survivor_Profile )
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.AddSaveSurvivor( m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().GetUserID() );
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SuccessSaveHunter();
		
		UnlinkProfile();
	}
	
	public bool IsLive()
	{
		return m_IsLive;
	}
	
	public void SetNoFriendSurvivor(bool v)
	{
		m_IsNoFriendSurvivor = v;
	}
	
	public bool GetIsNoFriendSurvivor()
	{
		return m_IsNoFriendSurvivor;
	}
	
	/// <summary>
	/// Only a true argument does anything. If no text UI exists yet, one is fetched and registered
	/// with the in-game pool, then set to the help text and hidden.
	/// </summary>
	public void SetFirst_NoFriend(bool v)
	{
		if(v == true)
		{
			if(m_UI_Survivor_Text2 == null)
			{
				m_UI_Survivor_Text2 = ObjectManagerScript.GetSurvivorText();
				ObjectManagerScript.AddInGamePoolObject(m_UI_Survivor_Text2);
			}
			
			if(m_UI_Survivor_Text2)
			{
				m_UI_Survivor_Text2.GetComponent<SurvivorUI>().Initialize();
				m_UI_Survivor_Text2.GetComponent<SurvivorUI>().SetEnable(true, transform, false );
				m_UI_Survivor_Text2.GetComponent<SurvivorUI>().SetText_Help();
				m_UI_Survivor_Text2.SetActive(false);
			}
		}
	}
	
	public void SetHunterKakaoID(string KakaoID)
	{
		m_KakaoID = KakaoID;
	}
	
	/// <summary>
	/// Overridden with an empty body, so calling Reset on a Hunter does nothing.
	/// </summary>
	public override void Reset()
	{
	}
}
