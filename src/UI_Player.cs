/*
 * Drives a character shown in the UI: it plays clips on m_UIAnimator and holds display-only gun
 * models. Idle, gun-stand and result clips are picked from the UIAnimManagerScirpt tables by
 * matching m_CharacterType. SetCharacterType therefore has to be called before PlayIdle or
 * ChangeGunAnim can find a clip. A clip missing from the Animation component is added under its
 * own name before it plays. Guns are instantiated under Hand or Back with their Gun and
 * CP_AnimationPlayer components disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Player : Character
{
	private List<string> AnimationList = new List<string>();
	
	public Transform Hand;
    public Transform Back;
	
	private GameObject m_currentGun;
    private GameObject m_currentGunBack;
	
	public Transform m_UIAnimator;
	
	private AnimName.EPCCharacterType m_CharacterType;
	
	public void Awake()
	{
		base.Awake();
		
		// m_Animator is pointed at the UI animator after base.Awake, so PlayAnimation works on
		// m_UIAnimator.
		m_Animator = m_UIAnimator;
		
		foreach (AnimationState animationState in m_UIAnimator.animation)
		{
			AnimationList.Add(animationState.name);
		}
		
		// An animator with no clips plays nothing; otherwise its first listed clip loops.
		if( AnimationList.Count != 0 )
			PlayAnimation(AnimationList[0], 1.0f, WrapMode.Loop,false,0.01f);
	}
	
	
	public void SetCharacterType( AnimName.EPCCharacterType Type )
	{
		m_CharacterType = Type;
	}
	
	/// <summary>
	/// Only the first NoneWeapon stand entry is checked. If none of its details match
	/// m_CharacterType, nothing is played.
	/// </summary>
	public void PlayIdle()
    {
        PCAnimManager_UI.Evletra_GunAnimationClipInfo[] evletra_GunAnimationClipInfo = ObjectManagerScript.UIAnimManagerScirpt.TotalGunAnimation;
        
        for (int i = 0; i < ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation.Length; i++)
        {
            if (ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[i].StandType == PCAnimManager_UI.GunStandType.NoneWeapon)
            {
                for (int j = 0; j < ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[i].DetailInfoList.Length; j++)
                {
                    if (ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[i].DetailInfoList[j].CharacterType == m_CharacterType)
                    {
                        AnimationClip clip = ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[i].DetailInfoList[j].animation;

                        if (m_UIAnimator.animation.GetClip(clip.name))
                            PlayAnimation(clip.name, 1.0f, WrapMode.Loop, false, 0.01f);
                        else
                        {
                            m_UIAnimator.animation.AddClip(clip, clip.name);
                            PlayAnimation(clip.name, 1.0f, WrapMode.Loop, false, 0.01f);
                        }
                        break;
                    }
                }
                break;
            }
        }
	}
	
	/// <summary>
	/// Finds the stand type of each gun entry whose GunType matches, then the first detail for
	/// m_CharacterType. The outer loop does not stop at a match, so if several entries match, each
	/// clip is played in turn and the last one stays.
	/// </summary>
	public void ChangeGunAnim(EWeaponName GunName)
	{
		PCAnimManager_UI.Evletra_GunAnimationClipInfo[] evletra_GunAnimationClipInfo = ObjectManagerScript.UIAnimManagerScirpt.TotalGunAnimation;
		for(int evletra_i = 0; evletra_i < evletra_GunAnimationClipInfo.Length ; evletra_i++)
		{
			if(evletra_GunAnimationClipInfo[evletra_i].GunType == GunName)
			{
				for(int j = 0; j < ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation.Length; j++)
				{
					if(ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[j].StandType == evletra_GunAnimationClipInfo[evletra_i].StandType)
					{
						for(int evletra_j = 0; evletra_j < ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[j].DetailInfoList.Length; evletra_j++)
						{
							
							if(ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[j].DetailInfoList[evletra_j].CharacterType == m_CharacterType)
							{
								AnimationClip clip = ObjectManagerScript.UIAnimManagerScirpt.GunStandAnimation[j].DetailInfoList[evletra_j].animation;
								
								if(m_UIAnimator.animation.GetClip(clip.name))
									PlayAnimation(clip.name, 1.0f, WrapMode.Loop, false, 0.01f);
								else
								{
									m_UIAnimator.animation.AddClip(clip, clip.name);
									PlayAnimation(clip.name, 1.0f, WrapMode.Loop, false, 0.01f);
								}
								
								break;
							}
							
						}
						
						break;
					}
				}
			}
		}
	}
	
	public void SetResultAnim(int CharacterType, bool IsSuccess)
	{
		ObjectManagerScript.LoadUiCharacterAnim();
		
		// The int is shifted by one before the cast: passing 0 asks for EPCCharacterType value 1.
		AnimationClip clip = ObjectManagerScript.UIAnimManagerScirpt.GetResultAnimation((AnimName.EPCCharacterType)(CharacterType+1), IsSuccess);
		
		// A null clip plays nothing; any clip found is added to the animator before the animation
		// data is unloaded.
		if( clip != null )
		{
			if(m_UIAnimator.animation.GetClip(clip.name))
				PlayAnimation(clip.name, 1.0f, WrapMode.Loop, false, 0.01f);
			else
			{
				m_UIAnimator.animation.AddClip(clip, clip.name);
				PlayAnimation(clip.name, 1.0f, WrapMode.Loop, false, 0.01f);
			}
		}
		
		ObjectManagerScript.UnLoadUiCharacterAnim();
	}
	
	#region Weapon
    /// <summary>
    /// Destroys any hand gun first, so at most one hand gun exists. If GetGun returns null, the
    /// hand stays empty and the animation is left unchanged.
    /// </summary>
    public void AttachGun(EWeaponName GunName, bool SetAnimation = true)
    {
        if (m_currentGun)
        {
            Destroy(m_currentGun);
            m_currentGun = null;
        }

        GameObject TmpGun = ObjectManagerScript.GunListScript.GetGun(GunName);

        if (TmpGun != null)
        {
            m_currentGun = (GameObject)Instantiate(TmpGun, Vector3.zero, Quaternion.identity);
            // The layer is copied so the gun renders with the UI character.
            m_currentGun.layer = gameObject.layer;
            m_currentGun.GetComponent<Gun>().enabled = false;
            m_currentGun.GetComponent<CP_AnimationPlayer>().enabled = false;

            m_currentGun.transform.parent = Hand;
            m_currentGun.transform.localPosition = Vector3.zero;
            m_currentGun.transform.localRotation = Quaternion.identity;

            if (SetAnimation)
            {
                ChangeGunAnim(GunName);
            }
        }
    }

    /// <summary>
    /// With an empty hand, the gun goes to the hand and the stand animation changes; otherwise it
    /// goes on the back. Example: two calls from empty hands put the first gun in the hand and the
    /// second on the back.
    /// </summary>
    public void AttachGunBack(EWeaponName GunName)
    {
        if (m_currentGunBack)
        {
            Destroy(m_currentGunBack);
            m_currentGunBack = null;
        }
		
		if(m_currentGun == null)
		{
            GameObject TmpGun = ObjectManagerScript.GunListScript.GetGun(GunName);

            if (TmpGun != null)
            {
                m_currentGun = (GameObject)Instantiate(TmpGun, Vector3.zero, Quaternion.identity);
                m_currentGun.layer = gameObject.layer;
                m_currentGun.GetComponent<Gun>().enabled = false;
                m_currentGun.GetComponent<CP_AnimationPlayer>().enabled = false;

                m_currentGun.transform.parent = Hand;
                m_currentGun.transform.localPosition = Vector3.zero;
                m_currentGun.transform.localRotation = Quaternion.identity;
                ChangeGunAnim(GunName);
            }
		}
		else
		{
            GameObject TmpGun = ObjectManagerScript.GunListScript.GetGun(GunName);
            if (TmpGun != null)
            {
                m_currentGunBack = (GameObject)Instantiate(TmpGun, Vector3.zero, Quaternion.identity);

                m_currentGunBack.layer = gameObject.layer;
                m_currentGunBack.GetComponent<Gun>().enabled = false;
                m_currentGunBack.GetComponent<CP_AnimationPlayer>().enabled = false;

                m_currentGunBack.transform.parent = Back;
                m_currentGunBack.transform.localPosition = Vector3.zero;
                m_currentGunBack.transform.localRotation = Quaternion.identity;
            }
		}
		
    }
	
	/// <summary>
	/// Leaves the current animation as it is; only DetachGunBack falls back to idle.
	/// </summary>
	public void DetachGun()
    {
        if (m_currentGun)
        {
            Destroy(m_currentGun);
            m_currentGun = null;
        }
    }

    public void DetachGunBack()
    {
        if (m_currentGunBack)
        {
            Destroy(m_currentGunBack);
            m_currentGunBack = null;
        }
		
		// Idle plays only once both the hand and the back are empty.
		if( m_currentGun == null && m_currentGunBack == null )
		{
			PlayIdle();
		}
    }
    #endregion

}
