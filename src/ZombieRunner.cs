using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ground runner. It loads the common clips plus the runner-specific clips.
/// </summary>
public class ZombieRunner : Zombie{
	
	// Use this for initialization

	public void Awake()
	{
		m_Kind = EZombieKind.eZombieKind_Runner;
		
		//
		// 타입 별로 체크하기 위해서 생성자를 가지고 있다.
		//
		m_ActionZombie = new ActionZombieRunner(this.gameObject);			
		
		base.Awake();
		
		InitAnim();
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	
	// Update is called once per frame
	public override void Update()
	{
		// CheckSpawn runs before the enable check, as in the other variants.
		CheckSpawn();
		
		if( !m_Enable ) return;
		
		base.Update();
	}
	
	public override void Die()
	{
		// 부모 처리.
		base.Die();
	}	
	
	public void InitAnim()
	{
		m_AnimLoadComplete = true;
		
		// Names are copied before removal so the animation collection is not changed while it is
		// enumerated.
		List<string> a1 = new List<string>();
		foreach(AnimationState state in animation)
		{
			a1.Add(state.name);
		}
		for(int i = 0; i < a1.Count;++i)
		{
			// Unlike the rocket variant, clips are removed without a GetClip check.
			m_Animator.animation.RemoveClip(a1[i]);	
		}			
		
		m_AnimListInfo = new List<AnimInfo>();
		ZombieAnimManager.AnimationClipInfo [] comList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
		ZombieAnimManager.AnimationClipInfo [] animList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieRunnerAnimation;
		for(int i = 0; i < comList.Length; i++)
		{
			AnimInfo info = new AnimInfo();
			info.name2 = (int) comList[i].name;
			info.aniList = new List<string>();
			
			// Here a common animation counts as overridden whenever the runner list has an entry
			// with the same name.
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
		// Each runner animation adds one entry. Defence mode uses the Def_Animation clips, and
		// other modes use the normal clips.
		animList = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieRunnerAnimation;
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
}
