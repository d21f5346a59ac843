/*
 * Handles the player's special sequences: ending the berserker bike ride, reviving after death
 * through the continue-play item, the death-angel animations that open and close a mission, and
 * gun numbering. Revival builds a new character model from the prefab and moves the player
 * forward, while guns and weapons are pulled out of the old model before it is destroyed.
 * Coroutines are started by string name, so they can only be stopped with the string overload of
 * StopCoroutine. The single death-angel object from the character manager is shared by the start
 * act, the visible and last-point helpers and the end act. Each of them writes the shader's
 * "_Alpha" on both the reaper body and its weapon material.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Player : Character
{
	/// <summary>
	/// Coroutine that ends the bike. It unfreezes the player animation, plays the bike's end clip,
	/// waits for that clip's length, then spawns an explosion, force-destroys the bike effect and
	/// hides the bike.
	/// </summary>
	public IEnumerator PreFinishBerserkerMode()
	{
		if(AnimPlayer)
			AnimPlayer.SetAnimSpeedStop(false);
		
		// The string overload only stops a CheckBikeWheelie coroutine that was itself started by
		// name.
		StopCoroutine("CheckBikeWheelie");
		m_BikeWheeliePlaying = false;
		
		m_BikeWheelieTime = 0.0f;
		
		// 광폭화 종료
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_BERSERKER_MODE_END);
		
		// 광폭화 종료 에니메이션 플레이
		m_Bike.transform.FindChild("Bike").GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Bike_End, WrapMode.Once);
		
		m_BikePos = transform.position;
		m_IsFixBikePos = true;
		
		// Read right after the end clip is started, so this is the length of the Bike_End clip,
		// which is also used as the wait below.
		float BikeAnim = m_Bike.transform.FindChild("Bike").GetComponent<CP_AnimationPlayer>().GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
		
		// StartEffect returns a collection and only its first element is kept. It is needed after
		// the wait to force-destroy the effect.
		GameObject BikeEffect = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bike, m_Bike.transform.FindChild("Bike").transform, true, 1)[0];
		
		// The wheelie is marked as playing again with a 100000-second time, far longer than the
		// end clip, right after the check coroutine was stopped.
		m_BikeWheeliePlaying = true;
		m_BikeWheelieTime = 100000.0f;
		m_Berserker_SpeedInterpolationTime = true;
		
		yield return new WaitForSeconds(BikeAnim);
		
		// The explosion is placed at the bike's position after the clip has finished, before the
		// bike is hidden.
		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Car, m_Bike.transform.FindChild("Bike").transform.position, 0);
		BikeEffect.GetComponent<PlaneEffectPool>().DestroyForce();
		m_Bike.SetActive(false);
	}
	
	/// <summary>
	/// Forwards to the smash variant, which may refuse to start (see StartBerserkerMode_Smash).
	/// </summary>
	public void StartBerserkerMode()
	{
		StartBerserkerMode_Smash();
	}
	
	public void FinishBerserkerMode()
	{
		FinishBerserkerMode_SmashMode();
	}
	
	/// <summary>
	/// Waits for the bike's current clip length, hides the bike, and clears the speed interpolation
	/// flag that PreFinishBerserkerMode sets.
	/// </summary>
	private IEnumerator CheckBikeEnd()
	{
		float AnimTime = m_Bike.transform.FindChild("Bike").GetComponent<CP_AnimationPlayer>().GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
		
		yield return new WaitForSeconds(AnimTime);
		m_Bike.SetActive(false);
		
		m_Berserker_SpeedInterpolationTime = false;
	}
	
	/// <summary>
	/// Returns true only when slot 3 is the sole set unbeatable flag and the animation's world y is
	/// at most 1.5. Example: only slot 3 set and y = 1.2 gives true, and y = 2.0 gives false. With
	/// slot 1 also set, or with no slot set, the result is false.
	/// </summary>
	public bool CheckShortJump_HitEnable()
	{
		// 점프중에는 공격받지 않는다.
		bool IsEnableHit = true;
		// Any set flag other than slot 3 ends the scan with hits disabled.
		for(int i = 0; i < m_UnbeatableList.Length; i++)
		{
			if(!m_UnbeatableList[i])
				continue;
			
			if(i == 3)
				continue;
			
			IsEnableHit = false;
			break;
		}
		
		if(IsEnableHit)
		{
			if(m_UnbeatableList[3])
			{
				if(AnimPlayer.GetCurrentAnimWorldPosition().y <= 1.5f)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		
		return false;
	}
	
	public void SetArmor(bool v)
	{
	}
	
	/// <summary>
	/// Zeroes the HP bar and sets timeScale to 0. This freezes Time.deltaTime and any
	/// WaitForSeconds until ReleaseCheckContinuePlay sets it back to 1.
	/// </summary>
	public void PauseCheckContinuePlay()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Zero();
		Time.timeScale = 0.0f;
		
	}
	
	public void ReleaseCheckContinuePlay()
	{
		Time.timeScale = 1.0f;
	}
	
	/// <summary>
	/// Revival coroutine. It hides the crosshair, makes the player item-unbeatable and swaps in a
	/// fresh model at a forward position. It then resets HP, camera and weapons, kills nearby
	/// non-boss zombies, waits one second, drops the item invulnerability and sets per-character
	/// UI.
	/// </summary>
	public IEnumerator CheckContinuePlay()
	{
		// Set for the whole revival and cleared at the end, so GetAlreayCheckContinuePlay reports
		// a revival in progress.
		m_AlreayCheckContinuePlay = true;
		
		// Moved out of the model hierarchy before the old model is destroyed further down.
		m_BerserkerSmashWeapon.transform.parent = gameObject.transform.parent;
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UseContinuePlayItem();
		
		m_IsAttacked = true;
		ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
		m_PlayerLookAtCrossHair.SetEnable(false);
		
		SetItemUnbeatable(true);
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force(0.0f);
		
		m_Stop = true;
		
		#region 케릭터 부활
		
		GameObject CharacterPrefab = ObjectManagerScript.CharacterManagerScript.GetCharacterObject(m_PlayerCharacterType);
		// The new instance becomes the player's model once the old one is discarded below.
		GameObject ContinuePlayCharacter = Instantiate(CharacterPrefab) as GameObject;
		ContinuePlayCharacter.transform.position = transform.position;
		
		Vector3 CurrentPos = transform.position;
		
		// Distance the player would have run during the extra death time. Example: m_AddDieTime 2
		// s at speed 5 gives 10 units on z, and the move zone shifts by the same 10 units so the
		// stage stays aligned with the player.
		float DeltaDist = m_AddDieTime * GetSpeed();
		CurrentPos.z += DeltaDist;
		
		Vector3 DeltaMoveZone = Vector3.zero;
		DeltaMoveZone.z = DeltaDist;
		ObjectManagerScript.StageManagerScript.MoveMoveZone(DeltaMoveZone);
		
		transform.position = CurrentPos;
		
		// Cleared so the forward offset is applied once per death.
		m_IsAddDieTime = false;
		m_AddDieTime = 0.0f;
		
		// 카메라 클립-영상
		ObjectManagerScript.CameraMain.animation.Stop();
		
		((MainCamera)ObjectManagerScript.CameraMain.GetComponent("MainCamera")).Reset_Immediately();
		
		((MainCamera)ObjectManagerScript.CameraMain.GetComponent("MainCamera")).ChangeIndexCamera(ObjectManagerScript.StageManagerScript.GetCurrentCameraType(), 1.0f, true);
		
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);
		
		
		// Revival HP is a percentage of the value passed to SetNextCharacterHP. Example: 200 at 50
		// percent gives 100. Current and max life are then both taken from GetMaxHP.
		m_life = m_NextCharacterHP * (ObjectManagerScript.ConfigGameScript.m_ContinueHP_Percent / 100.0f);
		m_CurrentLife.MyVar = GetMaxHP();
		CurrentMaxHP = GetMaxHP();
		
		
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force(m_CurrentLife.MyVar);
		
		m_Stop = false;
		m_Die = false;
		m_Enable = true;
		ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
		m_PlayerLookAtCrossHair.SetEnable(true);
		
		m_CharacterModelTransform.gameObject.SetActive(false);
		// Renamed so that only the new instance, named "PlayerCharacter" below, carries that name.
		m_CharacterModelTransform.name = "NotUsedCharacter";
		
		// A new GameObject is a scene root, so its transform.parent is null. Assigning that parent
		// detaches each gun and weapon to the scene root, which keeps them from being destroyed
		// with the old model.
		GameObject EmptyObject = new GameObject();
		for(int i = 0; i < m_GunList.Length; i++)
		{
			if(m_GunList[i] != null)
			{
				if(m_GunList[i].m_MainGun)
					m_GunList[i].m_MainGun.transform.parent = EmptyObject.transform.parent;
				
				if(m_GunList[i].m_SubGun)
					m_GunList[i].m_SubGun.transform.parent = EmptyObject.transform.parent;
			}
		}
		
		if(m_M60)
		{
			m_M60.transform.parent = EmptyObject.transform.parent;
			m_M60.SetActive(false);
		}
		
		if(m_SmashWeapon)
		{
			m_SmashWeapon.transform.parent = EmptyObject.transform.parent;
			m_SmashWeapon.SetActive(false);
		}
		
		if(m_BerserkerSmashWeapon)
		{
			m_BerserkerSmashWeapon.transform.parent = EmptyObject.transform.parent;
			m_BerserkerSmashWeapon.SetActive(false);
		}
		
		// The old model becomes a child of the empty object, so Destroy removes both at the end of
		// the frame.
		m_CharacterModelTransform.parent = EmptyObject.transform;
		Destroy(EmptyObject);
		
		m_CharacterModelTransform = ContinuePlayCharacter.transform;
		
		// Bone references point into the old model, so they are looked up again on the new one
		// through the same Bip001 path.
		m_PlayerLookAtCrossHair = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").GetComponent<PlayerLookAtCrossHair>();
		m_WeLookAtTarget = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").GetComponent<WeLookAtTarget>();
		
		ContinuePlayCharacter.name = "PlayerCharacter";
		
		ContinuePlayCharacter.transform.parent = transform;
		
		m_Animator = m_CharacterModelTransform;
		m_AnimMixing = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").transform;
		
		ContinuePlayCharacter.transform.localPosition = Vector3.zero;
		
		// AnimPlayer must drive the new model's animator and spine; otherwise it keeps animating
		// the destroyed one.
		AnimPlayer.m_Animator = m_Animator.gameObject;
		AnimPlayer.m_AnimMixing = m_AnimMixing.gameObject;
		
		Transform PC = m_CharacterModelTransform.FindChild("PC01");
		PC.GetComponent<CP_ColorFlickerShaderTexture>().StopFlicker();
		
		// Slot 0 is cleared and the unbeatable state recomputed now, and again after the
		// one-second wait.
		m_UnbeatableList[0] = false;
		CheckUnbeatable();
		if(PC)
		{
			m_OldTexture = PC.gameObject.renderer.sharedMaterial.mainTexture;
		}
		m_Bike.transform.parent = transform;
		
		
		
		// Every gun in every slot gets a full reload and refill.
		for(int i = 0; i < m_GunList.Length; i++)
		{
			if(m_GunList[i] != null)
			{
				if(m_GunList[i].m_MainGun)
				{
					m_GunList[i].m_MainGun.GetComponent<Gun>().ReLoadAllReFill();
				}
				
				if(m_GunList[i].m_SubGun)
				{
					m_GunList[i].m_SubGun.GetComponent<Gun>().ReLoadAllReFill();
				}
			}
		}
		
		
		MyCharacterList.CharacterInfo CurrentCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		// The character level sets the pistol's ability, so the pistol is rebuilt with Init and
		// SetGunAbility before its refill.
		int MyLV = CurrentCharacterInfo.Lv2.MyVar;
		
		
		
		// 권총
		if(m_Pistol.m_MainGun)
		{
			m_Pistol.m_MainGun.GetComponent<Weapon>().Init();
			m_Pistol.m_MainGun.GetComponent<Gun>().SetGunAbility(MyLV, false, 0, 0, 0);
		}
		if(m_Pistol.m_SubGun)
		{
			m_Pistol.m_SubGun.GetComponent<Weapon>().Init();
			m_Pistol.m_SubGun.GetComponent<Gun>().SetGunAbility(MyLV, false, 0, 0, 0);
		}
		
		// 권총 탄 채우고
		if(m_Pistol.m_MainGun)
		{
			m_Pistol.m_MainGun.GetComponent<Gun>().ReLoadAllReFill();
		}
		if(m_Pistol.m_SubGun)
		{
			m_Pistol.m_SubGun.GetComponent<Gun>().ReLoadAllReFill();
		}
		
		SetUnlimitedMagazine(false);
		SetUnlimitedAmmo(false);
		
		SetArmorObject();
		
		LoadAnim(m_PlayerCharacterType);
		
		// An empty first slot selects index -2, which GetCurrentGunNumber treats as gun number 1.
		if(m_GunList[0].m_MainGun != null)
			ChangeIndexGun(0);
		else
			ChangeIndexGun(-2); // 사타나용
		
		
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);
		
		ObjectManagerScript.StageManagerScript.ResumeStageRun(0.0f);
		
		
		
		
		m_IsContinuePlay = false;
		m_IsAttacked = false;
		
		SetArmor(false);
		SetShield(false, 0);
		
		UI_Attack_Hit AttackHit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		AttackHit.Stop();
		
		// 부활할 위치 주변의 몬스터 제거
		List<Zombie> m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetNoDieZombieList(27.0f, transform.position);
		
		for(int i = 0; i < m_ZombieList.Count; i++)
		{
			if(m_ZombieList[i].m_IsBossZombie == true)
				continue;
			
			m_ZombieList[i].Die();
		}
		
		#endregion
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageFailCancel();
		
		
		// Scaled time, so this second does not pass while timeScale is 0. The item invulnerability
		// covers this window.
		yield return new WaitForSeconds(1.0f);
		
		SetItemUnbeatable(false);
		
		// Counts one continue use in the game result.
		GameScript.GetDataManager().m_MyGameResultManager.AddContinueGameUseCount();
		
		m_UnbeatableList[0] = false;
		CheckUnbeatable();
		
		// The grenade button is shown only for Dohee and the shadow-blade button only for Shadow,
		// both set on every revival.
		if(m_PlayerCharacterType == AnimName.EPCCharacterType.Dohee)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Grenade.SetActive(true);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Grenade.SetActive(false);
		}
		
		if(m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_ShadowBlade.SetActive(true);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_ShadowBlade.SetActive(false);
		}
		
		m_AlreayCheckContinuePlay = false;
	}
	
	/// <summary>
	/// Starts the ChangeTexture coroutine of every present main and sub gun on this Player, so they
	/// stop if this object is disabled.
	/// </summary>
	public void FlickerGun(float Time)
	{
		for(int i = 0; i < m_GunList.Length; i++)
		{
			if(m_GunList[i] == null)
				continue;
			
			if(m_GunList[i].m_MainGun != null)
				StartCoroutine(m_GunList[i].m_MainGun.GetComponent<Gun>().ChangeTexture(Time));
			
			if(m_GunList[i].m_SubGun != null)
				StartCoroutine(m_GunList[i].m_SubGun.GetComponent<Gun>().ChangeTexture(Time));
		}
	}
	
	// 이어하기 체크
	public bool GetIsContinuePlay()
	{
		return m_IsContinuePlay;
	}
	
	/// <summary>
	/// m_IsContinuePlay is separate from m_AlreayCheckContinuePlay, the in-progress flag, and from
	/// m_AlreayPlayContinuePlay, which records a past continue.
	/// </summary>
	public void SetContinuePlay(bool v)
	{
		m_IsContinuePlay = v;
	}
	
	// 이어하기 체크
	public bool GetAlreayCheckContinuePlay()
	{
		return m_AlreayCheckContinuePlay;
	}
	
	public void SetAlreayCheckContinuePlay(bool v)
	{
		m_AlreayCheckContinuePlay = v;
	}
	
	// 이어하기 플레이 했었는지
	public void SetAlreadyPlayContinuePlay(bool v)
	{
		m_AlreayPlayContinuePlay = v;
	}
	
	public bool GetAlreadyPlayContinuePlay()
	{
		return m_AlreayPlayContinuePlay;
	}
	
	/// <summary>
	/// Read by CheckContinuePlay as the base of the revived HP.
	/// </summary>
	public void SetNextCharacterHP(int v)
	{
		m_NextCharacterHP = v;
	}
	
	
	/// <summary>
	/// Runs once per Player, because m_UsedMissionStartActPlaying blocks repeats. In defence mode
	/// the act is marked as playing but ends before the death angel is used.
	/// </summary>
	public void PlayMissionStartAct()
	{
		if(m_UsedMissionStartActPlaying)
			return;
		
		m_UsedMissionStartActPlaying = true;
		
		m_MissionStarAct_Playing = true;
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			// DefData는 아직 안불러온 상태이므로 월드 앵커스 이동 불가능.
			return;
		}
		
		// The death angel is attached to the player at local zero and made fully transparent
		// before its Start clip plays. The fade itself runs in PlayMissionStartAct_Cont.
		ObjectManagerScript.StageManagerScript.SetDeathAngelAct();
		
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		DeathAngel.SetActive(true);
		DeathAngel.transform.parent = transform;
		DeathAngel.transform.localPosition = Vector3.zero;
		
		Material Mat = DeathAngel.transform.FindChild("grimpeaper").renderer.material;
		
		float AlphaValue = 0.0f;
		Mat.SetFloat("_Alpha", AlphaValue);
		
		GameObject Weapon = DeathAngel.GetComponent<GreamReaper>().weapon;
		Mat = Weapon.renderer.material;
		Mat.SetFloat("_Alpha", AlphaValue);
		
		DeathAngel.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Start, UnityEngine.WrapMode.Once);
		
		DeathAngel.GetComponent<CP_AnimationPlayer>().SetAnimSpeedStop(false);
		
		float AnimTime = DeathAngel.GetComponent<CP_AnimationPlayer>().GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
		
		StartCoroutine("PlayMissionStartAct_Cont");
	}
	
	/// <summary>
	/// Fades in at deltaTime/1.3 per frame, about 1.3 s, with no upper clamp, so alpha can end
	/// slightly above 1. Then it shows the bless UI, holds 1 s, fades out at 1 per second with a
	/// clamp at 0, and deactivates the angel.
	/// </summary>
	private IEnumerator PlayMissionStartAct_Cont()
	{
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		Material Mat = DeathAngel.transform.FindChild("grimpeaper").renderer.material;
		
		float AlphaValue = 0.0f;
		Mat.SetFloat("_Alpha", AlphaValue);
		
		GameObject Weapon = DeathAngel.GetComponent<GreamReaper>().weapon;
		Material Mat2 = Weapon.renderer.material;
		Mat2.SetFloat("_Alpha", AlphaValue);
		
		while(true)
		{
			float aa = Time.deltaTime;
			aa /= 1.3f;
			AlphaValue += aa;
			
			Mat.SetFloat("_Alpha", AlphaValue);
			Mat2.SetFloat("_Alpha", AlphaValue);
			
			if(AlphaValue >= 1.0f)
				break;
			
			yield return null;
		}
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSajaBless();
		
		yield return new WaitForSeconds(1.0f);
		
		while(true)
		{
			float aa = Time.deltaTime;
			AlphaValue -= aa;
			
			if(AlphaValue <= 0.0f)
				AlphaValue = 0.0f;
			
			Mat.SetFloat("_Alpha", AlphaValue);
			Mat2.SetFloat("_Alpha", AlphaValue);
			
			if(AlphaValue <= 0.0f)
				break;
			
			yield return null;
		}
		
		// Deactivating is all this does, so the alpha stays at 0 until another method sets it.
		InvisibleDeathAngle();
	}
	
	public void InvisibleDeathAngle()
	{
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		DeathAngel.SetActive(false);
	}
	
	/// <summary>
	/// Does nothing in survival mode. Otherwise it shows the angel transparent, at world x 0 and y
	/// 0, 4 units ahead of the player on z, under the player's parent.
	/// </summary>
	public void VisibleDeathAngle()
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			return;
		}
		
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		DeathAngel.SetActive(true);
		
		Material Mat = DeathAngel.transform.FindChild("grimpeaper").renderer.material;
		Mat.SetFloat("_Alpha", 0.0f);
		
		GameObject Weapon = DeathAngel.GetComponent<GreamReaper>().weapon;
		Material Mat2 = Weapon.renderer.material;
		Mat2.SetFloat("_Alpha", 0.0f);
		
		DeathAngel.transform.parent = transform.parent;
		Vector3 pos = Vector3.zero;
		pos.z = transform.position.z + 4.0f;
		DeathAngel.transform.position = pos;
	}
	
	/// <summary>
	/// Puts the angel at the stage's real end distance plus 4 on z, fully opaque. It stays active
	/// everywhere except survival mode.
	/// </summary>
	private void DeathAngleGoToLastPoint()
	{
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		DeathAngel.transform.parent = transform.parent;
		Vector3 pos = Vector3.zero;
		pos.z = ObjectManagerScript.StageManagerScript_Normal.m_RealEndDistance + 4.0f;
		DeathAngel.transform.position = pos;
		
		
		Material Mat = DeathAngel.transform.FindChild("grimpeaper").renderer.material;
		Mat.SetFloat("_Alpha", 1.0f);
		
		GameObject Weapon = DeathAngel.GetComponent<GreamReaper>().weapon;
		Material Mat2 = Weapon.renderer.material;
		Mat2.SetFloat("_Alpha", 1.0f);
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			DeathAngel.SetActive(false);
		}
		else
		{
			DeathAngel.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// After the delay the alpha is reset to 1 before hiding, so the next activation starts opaque.
	/// </summary>
	private IEnumerator DeleteDeathAngel(float Time)
	{	
		yield return new WaitForSeconds(Time);
		
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		Material Mat = DeathAngel.transform.FindChild("grimpeaper").renderer.material;
		
		float AlphaValue = 1.0f;
		Mat.SetFloat("_Alpha", AlphaValue);
		
		GameObject Weapon = DeathAngel.GetComponent<GreamReaper>().weapon;
		Material Mat2 = Weapon.renderer.material;
		Mat2.SetFloat("_Alpha", AlphaValue);
		
		DeathAngel.SetActive(false);
	}
	
	
	public bool GetMissionStarAct_Playing()
	{
		return m_MissionStarAct_Playing;
	}
	
	/// <summary>
	/// Ends the game for the player by turning off the crosshair and m_Enable. It plays the angel's
	/// End clip and starts three coroutines by name: a fade-in, a hide after the End clip's length,
	/// and the end sequence, which gets that same length.
	/// </summary>
	public void PlayMissionEndAct()
	{
		m_GameEnd = true;
		
		UI_Attack_Hit AttackHit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		AttackHit.Stop();
		
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		DeathAngel.SetActive(true);
		
		DeathAngel.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.End, UnityEngine.WrapMode.Once);
		float AnimTime = DeathAngel.GetComponent<CP_AnimationPlayer>().GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
		
		
		ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
		m_Enable = false;
		
		StartCoroutine("FadeInDeathAngel");
		
		StartCoroutine("DeleteDeathAngel", AnimTime);
		
		StartCoroutine("PlayMissionEndAct_Cont", AnimTime);
	}
	
	
	/// <summary>
	/// Adds 0.8 × deltaTime per frame, reaching 1 after about 1.25 s. The loop does not clamp
	/// alpha, so the final value can be slightly above 1.
	/// </summary>
	private IEnumerator FadeInDeathAngel()
	{
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		
		GameObject Weapon = DeathAngel.GetComponent<GreamReaper>().weapon;
		
		float FadeInValue = 0.0f;
		
		while(FadeInValue < 1.0f)
		{
			Material Mat = DeathAngel.transform.FindChild("grimpeaper").renderer.material;
			Material Mat2 = Weapon.renderer.material;
			
			float aa = Time.deltaTime;
			aa *= 0.8f;
			FadeInValue += aa;
			
			Mat.SetFloat("_Alpha", FadeInValue);
			Mat2.SetFloat("_Alpha", FadeInValue);
			yield return null;
		}
	}
	
	
	
	
	/// <summary>
	/// Hides the soul once its Start clip has had time to finish.
	/// </summary>
	private IEnumerator PlayMissionEndAct_Cont_Soul(float AnimTime)
	{
		yield return new WaitForSeconds(AnimTime);
		
		GameObject DeathAngelSoul = ObjectManagerScript.CharacterManagerScript.m_DeathAngelSoul;
		DeathAngelSoul.SetActive(false);
	}
	
	
	/// <summary>
	/// Stops the BGM and plays the ending sound. The player plays the success animation while the
	/// soul, attached to the player, plays its Start clip. After 2 s the angel fades out at 1 per
	/// second, and 1 s later ProcessRoundEnd is sent to the round manager with the stage's clear
	/// state.
	/// </summary>
	private IEnumerator PlayMissionEndAct_Cont(float AnimTime)
	{
		ObjectManagerScript.SoundManagerScript.InGameBGM_Off();
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.me_end_great);
		
		GameObject DeathAngel = ObjectManagerScript.CharacterManagerScript.m_DeathAngel;
		
		GameObject Weapon = DeathAngel.GetComponent<GreamReaper>().weapon;
		
		Material Mat = DeathAngel.transform.FindChild("grimpeaper").renderer.material;
		
		float AlphaValue = 1.0f;
		Mat.SetFloat("_Alpha", AlphaValue);
		
		Material Mat2 = Weapon.renderer.material;
		Mat2.SetFloat("_Alpha", AlphaValue);
		
		Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.MISSION_SUCCESS_WITH_DEATHANGEL, 0.0f);
		
		
		GameObject DeathAngelSoul = ObjectManagerScript.CharacterManagerScript.m_DeathAngelSoul;
		
		DeathAngelSoul.transform.parent = transform;
		DeathAngelSoul.transform.localPosition = Vector3.zero;
		
		DeathAngelSoul.SetActive(true);
		DeathAngelSoul.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Start, UnityEngine.WrapMode.Once);
		float SoulAnimTime = DeathAngelSoul.GetComponent<CP_AnimationPlayer>().GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
		StartCoroutine("PlayMissionEndAct_Cont_Soul", SoulAnimTime);
		
		// Set here and read elsewhere.
		m_AutoMoveCenter = true;
		
		yield return new WaitForSeconds(2.0f);
		
		while(true)
		{
			float aa = Time.deltaTime;
			AlphaValue -= aa;
			
			if(AlphaValue <= 0.0f)
				AlphaValue = 0.0f;
			
			Mat.SetFloat("_Alpha", AlphaValue);
			Mat2.SetFloat("_Alpha", AlphaValue);
			
			if(AlphaValue <= 0.0f)
				break;
			
			yield return null;
		}
		
		yield return new WaitForSeconds(1.0f);
		
		// SendMessage calls ProcessRoundEnd by name on every component of the round manager's
		// GameObject.
		ObjectManagerScript.RoundManagerScript.SendMessage("ProcessRoundEnd", ObjectManagerScript.StageManagerScript.GetGameConditionClearState());
	}
	
	/// <summary>
	/// Returns a 1-based gun number. Index 0 or above gives index + 1. Index -2 with an empty first
	/// slot gives 1. Other negative indexes give the number after the last filled slot in an
	/// unbroken run from 0. Example: slots 0 and 1 filled and slot 2 empty gives 1 + 2 = 3.
	/// </summary>
	public int GetCurrentGunNumber()
	{
		if(m_CurrentRunningGunIndex == -2)
		{
			if(m_GunList[0] == null ||
			   m_GunList[0].m_MainGun == null)
			{
				return 1;
			}
		}
		
		if(m_CurrentRunningGunIndex < 0)
		{
			int LastGunIndex = 0;
			
			for(int i = 0; i < m_UsingGunCount; i++)
			{
				if(m_GunList[i].m_MainGun != null)
				{
					LastGunIndex = i;
				}
				else
				{
					break;
				}
			}
			
			return LastGunIndex + 2;
		}
		else
			return m_CurrentRunningGunIndex + 1;
	}
	
	private void RecoveryFirstFireShot()
	{
		m_CurrentGun.GetComponent<Gun>().RecoveryFirstFireShot();
	}
	
	public void ProcessGameQuitOnGaming()
	{
		m_Enable = false;
		m_Stop = true;
	}
	
	/// <summary>
	/// Resolved against the current model each call, because CheckContinuePlay replaces
	/// m_CharacterModelTransform.
	/// </summary>
	public Transform GetHeadBoneTransform()
	{
		return m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform;
	}
	
	/// <summary>
	/// Refused when life is 0 or below, or when unbeatable slot 2 or 3 is set. Otherwise it resets
	/// the smash combo totals, starts the clean timer, makes the player unbeatable through slot 4
	/// and starts Post_StartBerserkerMode_Smash by name. It also hides the reload and weapon-change
	/// buttons.
	/// </summary>
	public void StartBerserkerMode_Smash()
	{
		if(m_CurrentLife.MyVar <= 0.0f)
			return;
		
		if(m_UnbeatableList[2] ||
		   m_UnbeatableList[3])
		{
			return;
		}
		
		m_IsBerserkerMode = true;
		
		m_AccumulatedComboBonus = 0;// 누적 콤보는 스매쉬로 인한 보너스. 0으로 시작.
		m_AccumulatedComboCount = 0;
		m_AccumulatedComboPlaying = true;
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartCleanTime();
		
		m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
		
		
		m_UnbeatableList[4] = true;
		CheckUnbeatable();
		
		StartCoroutine("Post_StartBerserkerMode_Smash");
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Btn_Reload.SetActive(false);
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Btn_WeaponChange.SetActive(false);
	}
}
