/*
 * Drives the player's weapons and health within the Player partial class: cycling guns, binding
 * per-gun animation clips, mounting weapon models on skeleton bones, firing, reloading and
 * refilling ammo, and taking or restoring life. Fire and ReLoad share the current gun, the
 * ShotType alternation and a reload that starts automatically once the magazine empties. Damage
 * comes in through WeaponHit or DecreaseLife and is blocked while m_RespawnTimeLockTime is above
 * zero, a window that StartDamagedUnbeatableTime opens. Several invulnerability reasons live in
 * m_UnbeatableList, and CheckUnbeatable is called after each change to them. Game mode from
 * DataManager changes many steps: PvP skips life loss, 1945 mode fixes damage at 1 and blocks
 * healing, and defence mode ignores weapon hits.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class Player : Character 
{
	/// <summary>
	/// Picks the next gun slot to run, or bare hands when no slot has ammo, and applies it through
	/// ChangeIndexGun. With slots 0 and 1 both holding a main gun, OpenGunCount is 2: from index 0
	/// the else branch moves to 1, and from index 1 (1+1 &gt;= 2) it wraps to the first slot that
	/// still has bullets.
	/// </summary>
	public void ChangeGunRun()
	{
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeGunInitZoom();
		}
		
		int GunCount = m_UsingGunCount;
		// The count is fixed at 2 right after reading m_UsingGunCount, so only the first two slots
		// are scanned below.
		GunCount = 2;
		//총 상태가 사용중인 상태인지 체크 한다.
		bool IsEmptyGun = true;
		for (int i = 0; i < GunCount; i++)
		{
			if (m_GunList[i] == null)
			{
				continue;
			}
			 
			// A slot counts as usable when reserve ammo plus the loaded magazine is non-zero; one
			// such slot is enough to leave bare-hands mode.
			if (m_GunList[i].m_MainGun && m_GunList[i].m_MainGun.GetComponent<Gun>().GetRemainAmmo () + m_GunList[i].m_MainGun.GetComponent<Gun>().GetCurrentMagazine () != 0)
			{
				IsEmptyGun = false;
				break;
			}
		}
		//총이 없으면 맨손모드로 돌리자
		if (IsEmptyGun)
		{
			SetUnlimitedAmmo(true);
			ChangeIndexGun((int) EWeaponType.NONE);
		}
		else
		{
			SetUnlimitedAmmo(false);

			//사용 가능한 총의 갯수를 가지고 옴
			int OpenGunCount = 0;
			// Counts only the leading run of filled slots. A gap at slot 0 leaves OpenGunCount at
			// 0 even if slot 1 is filled.
			for (int i = 0; i < GunCount; i++)
			{
				if (m_GunList[i] != null && m_GunList[i].m_MainGun != null)
				{
					OpenGunCount = i + 1;
				}
				else
				{
					break;
				}
			}
 
			// The NONE sentinel means bare hands were in use, so cycling restarts at the first
			// slot.
			if (m_CurrentRunningGunIndex == (int) EWeaponType.NONE)
			{
				m_CurrentRunningGunIndex = 0;
			}
			else if (m_CurrentRunningGunIndex + 1 >= OpenGunCount)
			{			
				//수동 총으로 바꾸는 기능이 있으면 순서상 보조무기로 못바꾼다.
				if (m_ManualWeaponChange == false)
				{
					bool IsFoundWeapon = false;
					
					// Wraps around by taking the lowest slot whose gun still holds bullets, not
					// simply slot 0.
					for (int i = 0; i < GunCount; i++)
					{
						if (m_GunList[i] == null || m_GunList[i].m_MainGun == null)
						{
							continue;
						}

						if (m_GunList[i].m_MainGun.GetComponent<Gun>().GetTotalHasBulletSize() > 0)
						{
							m_CurrentRunningGunIndex = i;
							
							IsFoundWeapon = true;
							
							break;
						}
					}
					
					//못찾았다.
					if (IsFoundWeapon == false)
					{
						SetUnlimitedAmmo(true);
						
						m_CurrentRunningGunIndex = (int) EWeaponType.NONE;
					}
				}
				else
				{
					//맨손으로 바꾸자
					SetUnlimitedAmmo(true);
					m_CurrentRunningGunIndex = (int) EWeaponType.NONE;
				}
			}
			else
			{
				// A null next slot wraps to 0. A slot that exists but has a null main gun is still
				// selected here.
				if (m_GunList[m_CurrentRunningGunIndex + 1] == null)
				{
					m_CurrentRunningGunIndex = 0;
				}
				else
				{
					m_CurrentRunningGunIndex++;
				}
			}
			
			// In PvP and infinity modes bare hands are never chosen by cycling, so NONE is forced
			// back to slot 0.
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP || 
			    DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
			{
				if (m_CurrentRunningGunIndex == (int) EWeaponType.NONE)
				{
					 m_CurrentRunningGunIndex = 0;
				}
			}
			
			ChangeIndexGun(m_CurrentRunningGunIndex);		
		}
	}
	
	/// <summary>
	/// Rebuilds the animation clips for the current gun. It clears the five action clip slots, adds
	/// the clips for this character type, and then fills any action still missing from the Common
	/// entry. Order matters: the Common pass adds only where GetClip finds nothing, so
	/// character-specific clips win.
	/// </summary>
	public void ChangeGunAnim()
	{
		if (!ObjectManagerScript.PCAnimManager)
		{
			// Loads the animation manager lazily, because PCAnimManagerScirpt is read below.
			ObjectManagerScript.PCAniManagerLoad();
		}
		
		//기존에 가지고 있는 무기 애니메이션을 전부 정리한다.
		for (int i = 0; i < 5; i++)
		{
			// Clips are keyed by the enum name of eIndex_PlayerActionOrderStart plus an offset, so
			// an action type's integer value selects its clip slot.
			AnimName.EPCAnimOrderIndex orderindex = AnimName.EPCAnimOrderIndex.eIndex_PlayerActionOrderStart + i;
			
			if (m_Animator.animation.GetClip(orderindex.ToString()))
			{
				m_Animator.animation.RemoveClip(orderindex.ToString());
			}
		}
		
		//현재총에 맞는 애니메이션을 셋팅 한다.
		PCAnimManager.Evletra_GunAnimationClipInfo[] totalgunanimation;
		totalgunanimation = ObjectManagerScript.PCAnimManagerScirpt.TotalGunAnimation;

		for (int i = 0; i < totalgunanimation.Length; i++)
		{
			// Matches table entries by the current gun's m_WeaponID. Only the first matching entry
			// is used, because of the break at the end.
			if (totalgunanimation[i].GunType == m_CurrentGun.GetComponent<Weapon>().m_WeaponID)
			{
				//캐릭터에 맞는 액션을 찾는다.
				for (int j = 0; j < totalgunanimation[i].CharacterTypeInfo.Length; j++)
				{
					if (totalgunanimation[i].CharacterTypeInfo[j].CharacterType == m_PlayerCharacterType)
					{
						//캐릭터에 맞는 타입을 찾았으면 액션 타입을 넣는다.
						for (int x = 0; x < totalgunanimation[i].CharacterTypeInfo[j].ActionTypeInfo.Length; x++)
						{
							AnimName.EPCAnimOrderIndex orderindex = AnimName.EPCAnimOrderIndex.eIndex_PlayerActionOrderStart + ((int) totalgunanimation[i].CharacterTypeInfo[j].ActionTypeInfo[x].GunActionType);
							
							if (m_Animator.animation.GetClip(orderindex.ToString()))
							{
								m_Animator.animation.RemoveClip(orderindex.ToString());
							}

							m_Animator.animation.AddClip(totalgunanimation[i].CharacterTypeInfo[j].ActionTypeInfo[x].animation, orderindex.ToString());
						}
						
						break;
					}	
				}
				
				for (int x = 0; x < totalgunanimation[i].CharacterTypeInfo.Length; x++)
				{
					//총류에 넣어야하는 애니메이션을 전부체크한다.
					if (totalgunanimation[i].CharacterTypeInfo[x].CharacterType == AnimName.EPCCharacterType.Common)
					{
						//포지션 타입을 찾았으니 포지션을 셋팅 해준다.
						for (int j = 0; j < totalgunanimation[i].CharacterTypeInfo[x].ActionTypeInfo.Length; j++)
						{
							AnimName.EPCAnimOrderIndex orderindex = AnimName.EPCAnimOrderIndex.eIndex_PlayerActionOrderStart + ((int) totalgunanimation[i].CharacterTypeInfo[x].ActionTypeInfo[j].GunActionType);
							
							//총이 있는데 애니메이션이 등록되어 있지 않으면 COMMON 애니메이션중에 고르자
							if (!m_Animator.animation.GetClip(orderindex.ToString()))
							{
								m_Animator.animation.AddClip(totalgunanimation[i].CharacterTypeInfo[x].ActionTypeInfo[j].animation, orderindex.ToString());
							}
						}
					
						break;
					}
				}
				
				break;
			}
		}
	}

	/// <summary>
	/// Binds the smash weapon's clips from CharacterTypeInfo[0] of its table entry only, with no
	/// per-character lookup. Each matching action slot is replaced, and slots the entry lacks are
	/// left as they were.
	/// </summary>
	public void ChangeSmashWeaponAnim()
	{
		//현재총에 맞는 애니메이션을 셋팅 한다.
		PCAnimManager.Evletra_GunAnimationClipInfo[] totalgunanimation;
		totalgunanimation = ObjectManagerScript.PCAnimManagerScirpt.TotalGunAnimation;
		
		for (int i = 0; i < totalgunanimation.Length; i++)
		{
			if (totalgunanimation[i].GunType == m_SmashWeapon.GetComponent<Weapon>().m_WeaponID)
			{
				int Index = 0;
				
				//포지션 타입을 찾았으니 포지션을 셋팅 해준다.
				for (int j = 0; j < totalgunanimation[i].CharacterTypeInfo[Index].ActionTypeInfo.Length; j++)
				{
					AnimName.EPCAnimOrderIndex orderindex = AnimName.EPCAnimOrderIndex.eIndex_PlayerActionOrderStart + ((int) totalgunanimation[i].CharacterTypeInfo[Index].ActionTypeInfo[j].GunActionType);
						
					if (m_Animator.animation.GetClip(orderindex.ToString()))
					{
						m_Animator.animation.RemoveClip(orderindex.ToString());
					}
						
					m_Animator.animation.AddClip(totalgunanimation[i].CharacterTypeInfo[Index].ActionTypeInfo[j].animation, orderindex.ToString());
				}
				
				break;
			}
		}
	}

	/// <summary>
	/// Mounts the gun on the right-hand dummy bone through the weapon manager and records it as
	/// m_CurrentGun, which Fire, ReLoad and ChangeGunAnim all read.
	/// </summary>
	public void AttachGun(GameObject gun)
	{
		Transform trans = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Dummy001");
		ObjectManagerScript.WeaponManagerScript.AttackGun(gun, trans);
		m_CurrentGun = gun;
	}
	
	/// <summary>
	/// Sub guns go on the left-hand bone and become m_CurrentSubGun, which Fire checks to alternate
	/// shots.
	/// </summary>
	public void AttachSubGun(GameObject gun)
	{
		Transform trans = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand");
		ObjectManagerScript.WeaponManagerScript.AttackSubGun(gun, trans);
		m_CurrentSubGun = gun;
	}
	
	/// <summary>
	/// Uses the same right-hand bone as the main gun but does not change m_CurrentGun.
	/// </summary>
	public void AttachSmashWeapon(GameObject gun)
	{
		Transform trans = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Dummy001");
		ObjectManagerScript.WeaponManagerScript.AttackSmash(gun, trans);
	}

	/// <summary>
	/// The front case mounts like a smash weapon. The back case parents the model to the same
	/// right-hand bone and places it by hand.
	/// </summary>
	public void AttachBladeWeapon(GameObject gun, bool IsFront)
	{
		if (IsFront)
		{
			Transform trans = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Dummy001");
			ObjectManagerScript.WeaponManagerScript.AttackSmash(gun, trans);
		}
		else
		{
			Transform trans = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Dummy001");
			
			gun.transform.parent = trans;
			Vector3 Pos = Vector3.zero;
			// Local offset of -0.21 on z with Euler rotation (270, -180, 0) sets the pose used for
			// the back placement.
			Pos.z = -0.21f;
			gun.transform.localPosition = Pos;
			Pos = Vector3.zero;
			Pos.x = 270;
			Pos.y = -180;
			gun.transform.localRotation = Quaternion.Euler(Pos);
		}
	}
	
	/// <summary>
	/// Freezes the bike animation mid-wheelie after 0.5 s and holds it while fire is pressed,
	/// adding each frame's deltaTime to m_BikeWheelieTime. Releasing fire restores the bike speed
	/// to 1 and unfreezes the player animation.
	/// </summary>
	IEnumerator CheckBikeWheelie()
	{
		
		// The clip name is captured before the wait so that the same clip is frozen and later
		// restored.
		string str = m_Bike.transform.FindChild("Bike").GetComponent<CP_AnimationPlayer>().GetCurrentObject_AnimationString();
		
		yield return new WaitForSeconds(0.5f);
		
		m_Bike.transform.FindChild("Bike").animation[str].speed = 0;
		AnimPlayer.SetAnimSpeedStop(true);
		while (true)
		{
			if (ObjectManagerScript.InputManagerScript.GetIsFireClick())
			{
				m_BikeWheelieTime += Time.deltaTime;
				yield return null;
			}
			else
			{
				m_Bike.transform.FindChild("Bike").animation[str].speed = 1;
				AnimPlayer.SetAnimSpeedStop(false);
				yield break;
			}
		}
	}
	
	/// <summary>
	/// 공격
	/// </summary>
	public void Fire(bool FirstCreateTestShot = false)
	{
		// Each guard below ends the call silently, so a blocked fire neither shoots nor reloads.
		if (m_OnIngamePauseWindow)
		{
			return;
		}
		
		if (m_Enable == false)
		{
			return;
		}
		
		// The damaged-invulnerability block only applies while m_IsAttacked is also set.
		if(m_IsAttacked && m_UnbeatableList[(int) EUnbeatableType.EDamaged_Unbeatable])
		{
			return;
		}
		
		if (m_Stop == true)
		{
			return;
		}
		
		// Only blocks when both smash flags are set; one alone still allows firing.
		if (m_Smash_Playing == true && m_Smash_Playing_Sub == true)
		{
			return;
		}
		
		EWeaponType weapontype = m_CurrentGun.GetComponent<Weapon>().GetWeaponType();
		
		if (weapontype == EWeaponType.RAMBO)
		{
			if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RUN || 
			    m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE || 
			    m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE_SUB)
			{
				MainCamera maincamera = m_MainCamera.GetComponent<MainCamera>();
				// Without a sub gun, ShotType is reset so every shot comes from the main gun.
				if (m_CurrentSubGun == null)
				{
					ShotType = 0;
				}
			
				// The true branch is the one that fires. The false branch starts a reload.
				if (m_CurrentGun.GetComponent<Gun>().IsEmptyBullet() == true)        //        총알있음
				{
					if (ShotType == 0)
					{
						// m_BulletNum is incremented before the shot attempt and is passed to
						// Gun.Fire, so it grows even when Fire returns false.
						m_BulletNum++;
						
						if (FirstCreateTestShot == true)
						{
							m_CurrentGun.GetComponent<Gun>().SetFirstCreateTestShot();
						}
						
						if (m_CurrentGun.GetComponent<Gun>().Fire(maincamera.GetTriggerRay(), m_BulletNum, false))
						{						
							// After a successful main shot with a sub gun present, the next Fire
							// call shoots the sub gun. A successful sub shot sets ShotType back to
							// 0, so the two guns alternate.
							if (m_CurrentSubGun)
							{
								ShotType = 1;
							}
		
							// In defence mode the fire action always plays. Elsewhere it is
							// skipped during a short jump or when m_IsLowFrameDevice is non-zero.
							if ((m_ShortJumpPlaying == false && m_IsLowFrameDevice == 0) || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)			// 안드로이드 최하사양 테스트에 따라 추가
							{
								m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_FIRE);
							}
						
							// Reloads automatically once the shot empties the magazine, so the
							// next Fire doesn't hit an empty gun.
							if (m_CurrentGun.GetComponent<Gun>().GetCurrentMagazineSize() == 0)
							{
								ReLoad();
							}
						}
					}
					else if (ShotType == 1)
					{
						if (m_CurrentSubGun)
						{
							m_BulletNum++;
							
							if (m_CurrentGun.GetComponent<Gun>().Fire_SubGun(maincamera.GetTriggerRay(), m_BulletNum))
							{
								ShotType = 0;
								if (m_ShortJumpPlaying == false && m_IsLowFrameDevice == 0)
								{
									m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_FIRE_SUB);
								}

								if (m_CurrentGun.GetComponent<Gun>().GetCurrentMagazineSize() == 0)
								{
									ReLoad();
								}
							}
						}
					}
				}		
				else
				{
					ReLoad();
				}
			}
		}
		else if (weapontype == EWeaponType.BAT)
		{					// 방망이는 계속 호출해도 캔슬되지 않도록 해제
			// The swing starts only from the run action and only once: m_Smash_Playing is set here
			// and not cleared in this method, so repeated calls don't restart it.
			if (m_Smash_Playing == false && m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RUN)
			{
				m_Smash_Playing = true;
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_FIRE);
			}
		}
	}
	
	/// <summary>
	/// 총 재장전 함수
	/// </summary>
	public void ReLoad()
	{
		// Each guard below blocks reloading during game end, item or skill invulnerability,
		// berserker stages or mode, a full berserker gauge (except in 1945 mode), or a power-up
		// ratio above 1.
		if (m_GameEnd == true)
		{
			return;
		}
		
		//태그하는동안, 스킬사용을 풀었을때 장전이 되면 안된다. 그래서 여기서 체크 한다.
		if(m_UnbeatableList[(int) EUnbeatableType.EItem_Unbeatable] || m_UnbeatableList[(int) EUnbeatableType.EBeauty_Skill_Unbeatable])
		{
			return;
		}
		
		if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == true)
		{
			return;
		}
		
		//데스모드일때는 장전이 되면 안된다. 
		if (m_PowerUpRatio_Item > 1.0f)
		{
			return;
		}
		
		//버서커 모드로 들어 갈수 있는데.. 이펙트가 재생중인데 누르면 장전이 된다 그래서 여기서 체크한다.
		bool BerserkerFullGage = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage();
		if (BerserkerFullGage == true && DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
		{
			return;
		}
		
		//광폭화 모드일때는 장전이 되면 안된다.
		if (m_IsBerserkerMode == true)
		{
			return;
		}
		
		EWeaponType weapontype = m_CurrentGun.GetComponent<Weapon>().GetWeaponType();
		
		if (weapontype == EWeaponType.RAMBO)
		{
			// A gun with no bullets left at all is swapped out rather than reloaded.
			if (ObjectManagerScript.WeaponManagerScript.IsCheckEmptyBulletGun(m_CurrentGun))
			{
				ChangeGun(false);
			}
			else
			{
				// Reload only starts from run or fire actions. Every mode branch plays the reload
				// action and then has the weapon manager reload m_CurrentGun.
				if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RUN || 
				    m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE || 
				    m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE_SUB)
				{
					if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
					{
						m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_RELOAD);
						ObjectManagerScript.WeaponManagerScript.ReLoad(m_CurrentGun);
					}
					else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
					{
						m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_RELOAD);
						ObjectManagerScript.WeaponManagerScript.ReLoad(m_CurrentGun);
					}
					else
					{
						m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_RELOAD);
						ObjectManagerScript.WeaponManagerScript.ReLoad(m_CurrentGun);
					}
				}					
			}
		}
		else if (weapontype == EWeaponType.BAT)
		{
		}
	}
	
	/// <summary>
	/// Ends a reload: it hides the crosshair reload state and lets the gun finish its reload.
	/// </summary>
	public void ReLoadComplete()
	{
		ObjectManagerScript.CrossHairManagerScript.SetReload(false);
		m_CurrentGun.GetComponent<Gun>().ReLoadComplete();
	}
	/// <summary>
	/// Null-guarded, so it can run while no gun is mounted.
	/// </summary>
	public void ReLoadCurrentMagazine()
	{
		if (m_CurrentGun != null)
		{
			m_CurrentGun.GetComponent<Gun>().GetReloadItem();
		}
	}
	
	/// <summary>
	/// Refills by the fraction Per. When the pistol is in hand, both guns in slot 0 are refilled
	/// instead of the current one, and the crosshair reload state is cleared first either way.
	/// </summary>
	public void ReLoadPercentReFill(float Per)
	{		
		ObjectManagerScript.CrossHairManagerScript.SetReload(false);

		if (m_CurrentGun == m_Pistol.m_MainGun)
		{
			if (m_GunList[0] != null && m_GunList[0].m_MainGun != null)
			{
				//총 상태가 사용중인 상태인지 체크 한다.
				bool IsEmptyGun = false;
				// Despite its name, IsEmptyGun ends true when any slot's main gun still has
				// bullets. Only when none does is the gun switched below.
				for (int i = 0; i < m_GunList.Length; i++)
				{
					if (m_GunList[i] == null)
					{
						continue;
					}
					
					if (m_GunList[i].m_MainGun != null && m_GunList[i].m_MainGun.GetComponent<Gun>().GetTotalHasBulletSize() > 0)
					{
						IsEmptyGun = true;
						break;
			  	}
			  }
				
				//피스톨로 가지고 있는 총만 검색해서 재장전 시키도록 하자
				if (m_GunList[0].m_MainGun)
				{
					m_GunList[0].m_MainGun.GetComponent<Gun>().ReLoadPercentReFill(Per);
				}
				
				if (m_GunList[0].m_SubGun)
				{
					m_GunList[0].m_SubGun.GetComponent<Gun>().ReLoadPercentReFill(Per);
				}

				if (IsEmptyGun == false)
				{
					// Switches to the slot index equal to EWeaponType.RAMBO, so after a refill
					// with no other loaded gun the player leaves the pistol.
					ChangeIndexGun((int) EWeaponType.RAMBO);
				}
				
				//땡김 아이템을 사용중이면 Action 강제로 바뀌지 않게 한다.
				if (m_UnbeatableList[(int) EUnbeatableType.EItem_Unbeatable] == false &&
					  m_UnbeatableList[(int) EUnbeatableType.EBeauty_Skill_Unbeatable] == false)
				{
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
				}
			}
		}
		else
		{
			m_CurrentGun.GetComponent<Gun>().ReLoadPercentReFill(Per);
		}

		// Refreshes the bullet UI after every path, including when the pistol has nothing in slot
		// 0.
		UICheckBulletType();
	}
	
	/// <summary>
	/// Same flow as ReLoadPercentReFill but refills completely. In the pistol case it always
	/// switches to the RAMBO index, with no check of other slots.
	/// </summary>
	public void ReLoadAllReFill()
	{
		ObjectManagerScript.CrossHairManagerScript.SetReload(false);
		
		if (m_CurrentGun == m_Pistol.m_MainGun)
		{
			if (m_GunList[0] != null)
			{
				if (m_GunList[0].m_MainGun && m_GunList[0].m_MainGun.GetComponent<Gun>())
				{
					m_GunList[0].m_MainGun.GetComponent<Gun>().ReLoadAllReFill();
				}
				
				if (m_GunList[0].m_SubGun && m_GunList[0].m_SubGun.GetComponent<Gun>())
				{
					m_GunList[0].m_SubGun.GetComponent<Gun>().ReLoadAllReFill();
				}
				
				ChangeIndexGun((int) EWeaponType.RAMBO);
				
				//땡김 아이템을 사용중이면 Action 강제로 바뀌지 않게 한다.
				if (m_UnbeatableList[(int) EUnbeatableType.EItem_Unbeatable] == false &&
				    m_UnbeatableList[(int) EUnbeatableType.EBeauty_Skill_Unbeatable] == false)
				{
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
				}
			}
		}
		else
		{
			if (m_CurrentGun.GetComponent<Gun>())
			{
				m_CurrentGun.GetComponent<Gun>().ReLoadAllReFill();
			}
		}
	}
	
	/// <summary>
	/// 주인공 가운데로 이동 (카메라가 가운데로 설치될때만 서서히 가운데로 이동한다)
	/// </summary>
	public void MoveToCenter()
	{
		// Eases m_yaw toward 0 by m_MoveToCenterDelta * 10 per second and clears the flag on
		// arrival. With yaw 0.5, delta 1 and deltaTime 0.02, yaw steps 0.3, 0.1, then -0.1, which
		// is clamped to 0.
		if (m_MoveToCenterFlag == true)
		{
			if (m_yaw == 0)
			{
				m_MoveToCenterFlag = false;
			}
			else
			{
				float NeedMoveGapValue = 0 - m_yaw;
				
				//왼쪽으로 이동해야함으로
				if (NeedMoveGapValue < 0)
				{
					m_yaw -= (Time.deltaTime * (m_MoveToCenterDelta * 10));
					//내가 원하는 위치를 돌렸다.
					if (m_yaw < 0)
					{
						m_yaw = 0;
						m_MoveToCenterFlag = false;
					}
				}
				//오른쪽으로 이동해야함으로
				else if (NeedMoveGapValue > 0)
				{
					m_yaw += (Time.deltaTime * (m_MoveToCenterDelta * 10));
					//내가 원하는 위치를 돌렸다.
					if (m_yaw > 0)
					{
						m_yaw = 0;
						m_MoveToCenterFlag = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Plays the hit overlay for the given time. DecreaseLife passes 2 and the PvP hit path passes
	/// 1.
	/// </summary>
	public void Hitted(float time)
	{
		UI_Attack_Hit attack_hit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		attack_hit.Play(time);
	}
	
	/// <summary>
	/// Handles a hit from a zombie's weapon. The guards run in order, and the first one that
	/// consumes the hit stops it: defence mode, shield collision, jumping, dodge, auto-defence,
	/// then an active shield, which is removed instead of taking damage.
	/// </summary>
	public void WeaponHit(float damage, int Type, Zombie ZombieObject, float RAttackPower = 0)
	{
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			return;
		}
		
		if (ShieldAtCollision() == true)
		{
			return;
		}
		
		if (m_JumpState == true)
		{
			return;
		}
		
		if (KailDodgeShot() == true)
		{
			return;
		}
		
		if (ShadowAutoDefence() == true)
		{
			return;
		}
		
		if (m_HasShield == true)
		{
			SetShield(false, 0);
			return;
		}
		
		// Damage only goes through outside the invulnerability window and when m_Unbeatable is
		// false.
		if (m_RespawnTimeLockTime <= 0 && m_Unbeatable == false)
		{
			m_IsAttacked = true;

			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP ||
			    DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
			{
				ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
				
				// In PvP and infinity, a hit slows the race by the attacking zombie's
				// m_Race_BrarivelSpd and starts invulnerability right away.
				ObjectManagerScript.PlayerScript.DecreaseRaceSpeed(ZombieObject.GetZombieType().m_Race_BrarivelSpd);
				
				StartDamagedUnbeatableTime(m_Unbeatable_time);
				
				Hitted(1);
			}
			
		
			// Runs in every mode that reaches here. In PvP, DecreaseLife returns at once, so only
			// the slowdown above applies.
			StartCoroutine(WeaponHit_Routine(damage, Type, RAttackPower));
		}
	}
	
	/// <summary>
	/// Applies the damage, plays sounds, and spawns an effect chosen by Type. Types 1 and 2 get
	/// shooter hits, 10 a brick hit, and 11, 12 and 21 the gargoyle hit; any other type plays no
	/// effect.
	/// </summary>
	IEnumerator WeaponHit_Routine(float damage, int Type, float RAttackPower)
	{
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_char_hitby_obj);
		DecreaseLife(damage, m_Unbeatable_time);
		UpdateMaxHP(RAttackPower);

		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_char_hitby_mattack);
		if (Type == 1)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter_Hit, transform.position, 0);
		}
		else if (Type == 2)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Shooter2_Hit, transform.position, 0);
		}
		else if (Type == 10)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.WorkMan_HitBrick, transform.position, 0);
		}
		else if (Type == 11)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Gargoyle_Hit, transform.position, 0);
		}
		else if (Type == 12)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Gargoyle_Hit, transform.position , 0);
		}
		else if (Type == 21)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Gargoyle_Hit, transform.position , 0);
		}
		
		// At zero life the continue window opens, unless the player is already stopped. While
		// alive, the hit reaction plays; at zero life with m_Stop set, neither happens.
		if (m_CurrentLife.MyVar <= 0 && m_Stop == false)
		{			
			StartCoroutine(CheckWindow_ContinuePlay(3));
		}
		else if (m_CurrentLife.MyVar > 0)
		{
			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_R_ATTACKED);
		}
		
		yield break;
	}
	
	/// <summary>
	/// Heals up to GetCurrentMaxHP. If life is already at or above max, FullHPPoint is added as
	/// score instead.
	/// </summary>
	public void IncreaseLife(float Value, int FullHPPoint)
	{
		//1945 모드는 체력을 회복 하면 안된다. 
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
		{
			return;
		}
		
		// prelife is kept so the HP bar can animate from the old value to the new one.
		if (m_CurrentLife.MyVar < GetCurrentMaxHP())
		{
			float prelife = m_CurrentLife.MyVar;
			
			m_CurrentLife.MyVar += Value;
			
			if (m_CurrentLife.MyVar > GetCurrentMaxHP())
			{
				m_CurrentLife.MyVar = GetCurrentMaxHP();
			}
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage(prelife, m_CurrentLife.MyVar);
		}
		else
		{
			ObjectManagerScript.ScoreManagerScript.Add_EtcScore(FullHPPoint);
		}
		                                                                                  
		// Mirrors the thresholds in DecreaseLife: above 30% of m_life the breathing effect is
		// removed, and above 10% the hit overlay is stopped. With m_life 100, these are 30 and 10.
		if (m_LowHPEffect && m_CurrentLife.MyVar > (m_life * 0.3f))
		{
			m_LowHPEffect.GetComponent<PlaneEffectPool>().DestroyForce();
			m_LowHPEffect = null;
		}
		
		//이펙트가 나오면 꺼주자
		if (m_CurrentLife.MyVar > (m_life * 0.1f))
		{
			UI_Attack_Hit attack_hit = m_attack_hit.GetComponent<UI_Attack_Hit>();
			attack_hit.Stop();
		}
	}
	
	/// <summary>
	/// Convenience overload that uses m_Unbeatable_time as the invulnerability length.
	/// </summary>
	public void DecreaseLife(float Life, bool IsDamage = true)
	{
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			return;
		}
		
		DecreaseLife(Life, m_Unbeatable_time, IsDamage);
	}
	
	/// <summary>
	/// Removes Life from m_CurrentLife, clamping at 0, and on damage starts invulnerability for
	/// UnbeatableTime along with the feedback. With life 20 and Life 35, life drops to -15, is
	/// clamped to 0, and the shield is removed.
	/// </summary>
	public void DecreaseLife(float Life, float UnbeatableTime, bool IsDamage = true)
	{
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			return;
		}
		
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
		{
			// In 1945 mode each hit removes exactly 1, whatever the incoming damage.
			Life = 1;
		}
		
		//튜토리얼 일때는 체력이 안깎이게 한다.
		if (ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying == true)
		{
			// The tutorial gives hit feedback but returns before any life change.
			if (IsDamage == true)
			{
				ObjectManagerScript.Vibrating(500);
				Hitted(2);
			}
			return;
		}
		
		//시간이 넘어서서 죽었으면 스탑 시켜준다.
		StopCoroutine("TimeOverDamage_Routine");
		
		// Already dead: returns before the low-HP effects below.
		if (m_CurrentLife.MyVar <= 0)
		{
			return;
		}
		
		//방어
		if (m_RespawnTimeLockTime <= 0)
		{
			if (m_CurrentLife.MyVar > 0)
			{
				float prelife = m_CurrentLife.MyVar;
				m_CurrentLife.MyVar -= Life;
				
				if (m_CurrentLife.MyVar < 0)
				{
					m_CurrentLife.MyVar = 0;
				}
				
				// Real damage shakes the camera and animates the HP bar; otherwise the bar is set
				// directly to the new value.
				if (IsDamage)
				{			
					ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("attacked_test");
					ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage(prelife, m_CurrentLife.MyVar);
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force(m_CurrentLife.MyVar);
				}
			}

			//실드 라이프 없애기
			if (m_CurrentLife.MyVar <= 0)
			{
				SetShield(false, 0);
			}
			
			if (IsDamage)
			{
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)			// 데미지를 입으면 슬로우이동으로 상향
				{		
					// In new survival mode each damaging hit sets the player speed to 14.
					ObjectManagerScript.StageManagerScript_NewSurvival.m_CurrentPlayerSpeed = 14;
				}
				
				ObjectManagerScript.Vibrating(500);
				// Opens the window that the m_RespawnTimeLockTime check above relies on, so hits
				// right after this one are ignored.
				StartDamagedUnbeatableTime(UnbeatableTime);
				
				m_Slow = true;
				
				Hitted(2);
				
				switch (m_PlayerCharacterType)
				{
					case AnimName.EPCCharacterType.Raymond:
						ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_raymond_hit);
						break;
					
					case AnimName.EPCCharacterType.Kali:
						ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_kali_hit);
						break;
					
					case AnimName.EPCCharacterType.PsychoJohnny:
						ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_johny_hit);
						break;
					
					case AnimName.EPCCharacterType.Dohee:
						//손상음 대체
						int r = UnityEngine.Random.Range(0, 2);

						if (r == 0)
						{
							ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_hit_1);
						}
						else
						{
							ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_hit_2);
						}
						break;
					
					case AnimName.EPCCharacterType.Shadow:
						ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_hit);
						break;
					
					// Common characters reuse Raymond's hit voice.
					case AnimName.EPCCharacterType.Common:
						ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_raymond_hit);
						break;
				}
			}
		}
		
		if (m_CurrentLife.MyVar <= m_life * 0.3f)
		{
			if (m_LowHPEffect == null)
			{
				// The breathing effect is attached to the head bone and stored, so it is created
				// only once until IncreaseLife clears it.
				m_LowHPEffect = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Low_HP_Breathe, m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform, true, 1)[0];
			}
		}
		
		if (m_CurrentLife.MyVar <= m_life * 0.1f)
		{
			UI_Attack_Hit attack_hit = m_attack_hit.GetComponent<UI_Attack_Hit>();
			attack_hit.Show();
		}
	}
	
	public bool GetIsM60BombMode()
	{
		return m_IsM60Bomb;
	}
	
	/// <summary>
	/// Records the current gun index before the bomb mode changes guns, so it can be restored, and
	/// makes the player invulnerable for the whole bomb time.
	/// </summary>
	public void StartM60BombMode()
	{
		int GunIndex = GetCurrentRunningGunIndex();
		
		StartDamagedUnbeatableTime(m_M60BombTime);
		
		StartCoroutine(StartM60BombMode_Cont(GunIndex, m_M60BombTime));
	}
	
	/// <summary>
	/// Switches to gun index -1 for BombTime seconds, then back to the saved index. ReLoadComplete
	/// runs at both ends so that no reload is left pending across the swaps.
	/// </summary>
	IEnumerator StartM60BombMode_Cont(int GunIndex, float BombTime)
	{
		m_IsM60Bomb = true;
		ReLoadComplete();
		ChangeIndexGun(-1);
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);
		m_CurrentGun.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Fire, WrapMode.Once);
		
		yield return new WaitForSeconds(BombTime);
		
		m_IsM60Bomb = false;
		ReLoadComplete();
		ChangeIndexGun(GunIndex);
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);
		yield break;
	}
	
	public void StageClearUnbeatable(bool Unbeatable)
	{
		m_UnbeatableList[(int) EUnbeatableType.EStage_Clear_Unbeatable] = Unbeatable;
		CheckUnbeatable();
	}
	
	/// <summary>
	/// Sets the lock time checked by WeaponHit and DecreaseLife, raises the damaged flag, and
	/// starts the texture coroutine by name for the same duration.
	/// </summary>
	public void StartDamagedUnbeatableTime(float UnbeatableTime)
	{
		m_RespawnTimeLockTime = UnbeatableTime;
		m_UnbeatableList[(int) EUnbeatableType.EDamaged_Unbeatable] = true;
		CheckUnbeatable();
		StartCoroutine("ChangeTexture", m_RespawnTimeLockTime);
	}
	
	public void StartBreakShieldUnbeatableTime(float UnbeatableTime)
	{
		// Stops any running timer first, so a new call restarts the countdown. Calls at 2 s and 4
		// s with 3 s each clear the flag at 7 s, not 5 s.
		StopCoroutine("StartBreakShieldUnbeatableTime_Cont");
		StartCoroutine("StartBreakShieldUnbeatableTime_Cont", UnbeatableTime);
		m_UnbeatableList[(int) EUnbeatableType.EBreakShield_Unbeatable] = true;
		CheckUnbeatable();
	}
	
	IEnumerator StartBreakShieldUnbeatableTime_Cont(float UnbeatableTime)
	{
		yield return new WaitForSeconds(UnbeatableTime);
		m_UnbeatableList[(int) EUnbeatableType.EBreakShield_Unbeatable] = false;
		CheckUnbeatable();
		yield break;
	}
	
	/// <summary>
	/// Handles death by supporting fire: it pauses the stage, makes the player item-invulnerable,
	/// empties the HP bar, and sets m_Stop, which also blocks Fire. The death action then plays
	/// before the supporting-fire coroutine starts.
	/// </summary>
	public void SupportingFireDeath(Zombie AttackZombie)
	{		
		ObjectManagerScript.StageManagerScript.PauseStageRun();
		
		SetItemUnbeatable(true);
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force(0);
		
		m_Stop = true;

		m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_DIE_SUPPORTING_FIRE);
		
		UI_Attack_Hit attack_hit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		attack_hit.Play(2);
		
		//카메라 뿌라 주는 연출이 나온후에 시작해야한다.
		StartCoroutine("StartSupportingFire", AttackZombie);
	}
};
