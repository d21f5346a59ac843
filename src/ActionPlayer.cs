/*
 * Tracks the player's whole-body state (running, jumping, parachuting, berserker) and upper-body
 * action (firing, reloading, being hit, dying, smashing) and turns each change into animation, UI,
 * sound and camera calls on the Player component and the global managers. ChangePlayerState stores
 * the new state and, for RUN and STAND, resets the action through ChangePlayerAction.
 * ChangePlayerAction plays the action's animation and side effects and then stores it.
 * ForceChangeAction only stores the action, cancelling a running reload when switching to NONE.
 * All three return early in PVP once the goal is reached or before the real start, and
 * ChangePlayerAction also returns early in Infinity mode before the real start.
 */
using UnityEngine;

public class ActionPlayer : ActionBase
{
	/// <summary>
	/// Whole-body states; ChangePlayerState maps most of them to an animation, but DIE, RUN and
	/// STAND play nothing directly.
	/// </summary>
	public enum EPlayerState
	{
		eState_RUN = 0,			// 달리는 중
		eState_STAND,			// 서있음
		eState_JUMP_START,		// 점프 시작
		eState_JUMP,			// 점프 높이 유지
		eState_LANDING,			// 착지
	
		eState_DIE,				// 죽음
		eState_PARACHUTE_FLY,   // 낙하산 날림
		eState_PARACHUTE_LANDING,// 낙하산 착지
		
		eState_BERSERKER_MODE_START,	// 버서커 모드 시작 애니
		eState_BERSERKER_MODE_END,		// 버서커 모드 끝 애니
	}
	/// <summary>
	/// Written only by ChangePlayerState; read by StartLowHeath and by the NONE branch of
	/// ChangePlayerAction to decide whether to play Run.
	/// </summary>
	public EPlayerState m_CurrentPlayerState;

	/// <summary>
	/// Upper-body actions in two numbered groups: the first counts up from 0, the second restarts
	/// at 100.
	/// </summary>
	public enum EPlayerAction
	{
		//---------Upper body
		eAction_NONE = 0,			// 액션 없음
		eAction_FIRE,				// 앞으로 발사 중
		eAction_RELOAD,				// 탄창 갈아 끼기
		eAction_M_ATTACKED,			// 근거리 공격 중 당함
		eAction_R_ATTACKED,			// 원거리 공격당함
		eAction_OBJECT_ATTACKED,	// 화염병등 물건에 불타는 모션
		eAction_M_ATTACK_DIE,		// 근거리 공격에 의해 죽음
		eAction_R_ATTACK_DIE,		// 원거리 공격에 의해 죽음
		eAction_M_DIE_SLAPPED,		// 보스 뺨치기에 의해 뒤로 넘어 잠 
		eAction_WEAPON_CHANGE,		// 무기 변경중
		eAction_DIE_SUPPORTING_FIRE,// 적이 가서 부딪혀서 죽음.
		//------------------------------------
		eAction_SMASH_LEFT = 100,	// 배트로 왼쪽으로 후려치기
		eAction_SMASH_RIGHT,		// 배트로 오른쪽으로 후려치기
		eAction_NO_MORE_HP,			// HP가 0이하로 되어서 죽는 동작
		eAction_SHORT_JUMP,			// 짧은 점프
		eAction_NO_MORE_HP_SUPPORTING_FIRE,	// HP가 0 이하로 되어서 
		eAction_FIRE_SUB,					// 앞으로 서브 발사 중
		eAction_IDLE_ZOMBIE_HITTED,			// 멈취 있을때 좀비에게 맞음.
		eAction_OBJECT_HIT_DIE,		// 오브젝트에 의해 맞아 죽는 모션
		eAction_THROW_GRENADE,		// 수류탄 던짐

		eAction_SHADOW_BLADE,		// 쉐도우 블레이드 시전 모션
		eAction_SHADOW_AUTO_DEFENCE,	// 쉐도우 블레이드 시전 후 수비
		/// <summary>
		/// Shares the value 0 with eAction_NONE, so the two compare equal and
		/// ChangePlayerAction(eAction_RUN) takes the NONE branch.
		/// </summary>
		eAction_RUN = eAction_NONE,		// running with no upper-body action
	}
	
	public EPlayerAction m_CurrentPlayerAction;
	
	public float m_FireAnimSpeed = 1.0f;	// 발사시 애니메이션 스피드
	
	/// <summary>
	/// Fetched once in the constructor, unlike Player, which is looked up with GetComponent on
	/// every use.
	/// </summary>
	private CP_AnimationPlayer AnimPlayer;	// 애니메이션 처리. 가져옴.
	
	/// <summary>
	/// Binds the action handler to the player's game object and caches its CP_AnimationPlayer.
	/// </summary>
	public ActionPlayer(GameObject gameObject) 
	{
		m_gameObject = gameObject;
		AnimPlayer = gameObject.GetComponent<CP_AnimationPlayer>();
	}
	
	// 체력이 작을 때.
	public void StartLowHeath()
	{
		// Only re-enters RUN when the player is already running and the upper-body animation index
		// reads 0; the call then goes through ChangePlayerAction(NONE), which plays Run again.
		if(m_CurrentPlayerState == EPlayerState.eState_RUN &&
		   AnimPlayer.GetCurrent_UpperAnimIndex() == 0)
			ChangePlayerState(EPlayerState.eState_RUN);	// RUN 의 Animation의 lowHeath 를 플레이 한다.
	}
	
	// 주인공 상태 변경.
	public void ChangePlayerState(EPlayerState State)
	{
		#region PVP 승리/패배 유무에 따른 상태만 변경되도록
		// In PVP the state is frozen once the player has reached the goal or before the real game
		// start; the return happens before m_CurrentPlayerState is written.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			if(ObjectManagerScript.StageManagerScript_PVP.GetIsPlayerGoalIn() || 
				(ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == false))
			{
				return;
			}
		}
		#endregion
		
		// RUN and STAND set the state before resetting the action, because the NONE branch of
		// ChangePlayerAction reads it: with RUN it plays Run (or Fire in defence mode), with STAND
		// it plays nothing.
		if(State == EPlayerState.eState_RUN)
		{
			m_CurrentPlayerState = State;
			ChangePlayerAction(EPlayerAction.eAction_NONE);
		}
		else if(State == EPlayerState.eState_STAND)
		{
			m_CurrentPlayerState = State;
			ChangePlayerAction(EPlayerAction.eAction_NONE);
		}
		else if(State == EPlayerState.eState_JUMP_START)
		{
			// Jump phases only play their animation here; the second argument 0 is passed the same
			// way for every state animation.
			m_gameObject.GetComponent<Player>().
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Jump_Start,0);
		}
		else if(State == EPlayerState.eState_JUMP)
		{
			m_gameObject.GetComponent<Player>().
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Jump_Stay,0);
		}
		else if(State == EPlayerState.eState_LANDING)
		{
			m_gameObject.GetComponent<Player>().
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Jump_Landing,0);
		}
		//주인공 죽음
		else if(State == EPlayerState.eState_DIE)
		{
			
		}
		else if(State == EPlayerState.eState_PARACHUTE_FLY)
		{
			m_gameObject.GetComponent<Player>().
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Parachute_Fly,0);
		}
		else if(State == EPlayerState.eState_PARACHUTE_LANDING)
		{
			m_gameObject.GetComponent<Player>().
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Parachute_Landing,0);
		}
		//버서커 모드 시작 애니
		else if(State == EPlayerState.eState_BERSERKER_MODE_START)
		{
			// Berserker start and end reuse the bike jump-in and bike end animations.
			m_gameObject.GetComponent<Player>().
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.BIKE_JUMP_IN,0);
		}
		//버서커 모드 끝 애니
		else if(State == EPlayerState.eState_BERSERKER_MODE_END)
		{
			m_gameObject.GetComponent<Player>().
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.BIKE_END,0);
		}
		
		// Stored for every state that passed the PVP gate, including DIE, which plays nothing; RUN
		// and STAND were already stored before the action reset.
		m_CurrentPlayerState = State;
	}
	
	/// <summary>
	/// Sets the action without playing its animation; the only side effect is cancelling a running
	/// reload when the new action is NONE.
	/// </summary>
	public void ForceChangeAction(EPlayerAction Action)
	{
		#region PVP 승리/패배 유무에 따른 상태만 변경되도록
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			if(ObjectManagerScript.StageManagerScript_PVP.GetIsPlayerGoalIn() || 
				(ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == false))
			{
				return;
			}
		}
		#endregion
		
		if(Action == EPlayerAction.eAction_NONE)
		{
			// 재장전 중이엇다면…
			if(m_CurrentPlayerAction == EPlayerAction.eAction_RELOAD &&
				m_CurrentPlayerAction!=EPlayerAction.eAction_M_ATTACKED && 
				m_CurrentPlayerAction!=EPlayerAction.eAction_R_ATTACKED)
			{
				// Cancelling a reload stops the current animation, returns to Run, clears the
				// upper-body animation name and turns off the crosshair's reload display.
				AnimPlayer.StopAnimation();
				m_gameObject.GetComponent<Player>().
					Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Run,0);
				AnimPlayer.RemoveUpperAnimationName();
				ObjectManagerScript.CrossHairManagerScript.SetReload(false);
			}
		}
		
		// Stored for every action that passed the PVP gate.
		m_CurrentPlayerAction = Action;
	}
	
	// 주인공 상태 Action 변경
	public void ChangePlayerAction(EPlayerAction Action)
	{
		#region PVP 승리/패배 유무에 따른 상태만 변경되도록
		// Same PVP gate as ChangePlayerState, plus an Infinity-mode gate that blocks every action
		// until the real game start.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			if(ObjectManagerScript.StageManagerScript_PVP.GetIsPlayerGoalIn() || 
				(ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == false))
			{
				return;
			}
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			if(ObjectManagerScript.StageManagerScript_Infinity.m_RealGameStart == false)
			{
				return;
			}
		}
		#endregion
		
		// Model root used by the hit and death branches to reach the spine bone's look-at
		// components.
		Transform modelTransform = m_gameObject.GetComponent<Player>().m_CharacterModelTransform;
		
		// Each action change first calls UnUseBlade on a bat; the THROW_GRENADE branch below calls
		// UseBlade again afterwards, so this must stay before the branches.
		if(m_gameObject.GetComponent<Player>().GetCurrentGun().GetComponent<Weapon>().GetWeaponType() == EWeaponType.BAT)
		{
			m_gameObject.GetComponent<Player>().GetCurrentGun().GetComponent<SmashBat>().UnUseBlade();
		}
		
		if(Action == EPlayerAction.eAction_NONE)
		{
			// NONE only plays an animation while running; in any other state it just stores the
			// action.
			if(m_CurrentPlayerState == EPlayerState.eState_RUN)
			{
				// 수비모드일때는 재장전에서 라이플생성시 RUN 애니메이션이아니라 Fire 애니메이션을 하도록 하자.
				if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					// Outside defence mode, returning to NONE plays Run; in defence mode Fire is
					// played instead.
					m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Run,0);
				}
				else
				{
					m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Fire,0);
				}
			}
		}
		else if(Action == EPlayerAction.eAction_FIRE)
		{
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Fire,0);
		}
		else if(Action == EPlayerAction.eAction_FIRE_SUB)
		{
			m_gameObject.GetComponent<Player>().
					Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Fire_Sub,0);
		}
		else if(Action == EPlayerAction.eAction_RELOAD)
		{
			// 재장전 UI 그린다.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(true);
			
			// The reload indicator is turned on before the reload starts.
			ObjectManagerScript.CrossHairManagerScript.SetReload(true);
			
			//재장전
			float time = m_gameObject.GetComponent<Player>().GetCurrentGun().GetComponent<Gun>().ReLoad();
		    // Gun.ReLoad returns a time that is passed as the length argument of the upper-body
		    // Reload animation, played once with a 0.1 blend value.
		    AnimPlayer.PlayAnimation_Player(3, AnimName.EPCAnimOrderIndex.Reload.ToString(), 
				CP_AnimationPlayer.eAnimBodyLayer.Upper_Body_Layer,WrapMode.Once,0.1f,time,CP_AnimationPlayer.eAnimLayerChangeType.Upper_Change);
			
			// Reads the upper layer's animation time after the Reload animation was started, so
			// this call must stay after PlayAnimation_Player.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCrossHairReload(true,
															AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Upper_Body_Layer));
		}
		else if(Action == EPlayerAction.eAction_M_ATTACKED)
		{
			// Being hit hides the reload text, stops any weapon change and, if a reload was
			// running, marks it ready to complete; this branch plays no animation of its own.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			if(m_CurrentPlayerAction == EPlayerAction.eAction_RELOAD)
			{
				m_gameObject.GetComponent<Player>().SetReadyToReloadComplete(true);
			}
			
			// 공격한 좀비 쳐다보기.
			GameObject temp = m_gameObject.GetComponent<Player>().GetAttackedObj();
			// Only SetTarget is guarded by the null check; the two SetEnable(false) calls below
			// run even when there is no attacker.
			if(temp!=null)
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
				GetComponent<WeLookAtTarget>().SetTarget(temp.transform.position);
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<WeLookAtTarget>().SetEnable(false);
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<PlayerLookAtCrossHair>().SetEnable(false);
						
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			if(m_CurrentPlayerAction == EPlayerAction.eAction_RELOAD)
			{
				m_gameObject.GetComponent<Player>().SetReadyToReloadComplete(true);
			}
		}
		else if(Action == EPlayerAction.eAction_R_ATTACKED)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			if(m_CurrentPlayerAction == EPlayerAction.eAction_RELOAD)
			{
				m_gameObject.GetComponent<Player>().SetReadyToReloadComplete(true);
			}
			
			// Ranged hit: same reload and weapon-change cleanup as the melee hit, then the
			// R_Attacked animation.
			m_gameObject.GetComponent<Player>().
					Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.R_Attacked,0);	
		}
		else if(Action == EPlayerAction.eAction_OBJECT_ATTACKED)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			if(m_CurrentPlayerAction == EPlayerAction.eAction_RELOAD)
			{
				m_gameObject.GetComponent<Player>().SetReadyToReloadComplete(true);
			}
			
			// Hits from objects such as fire play Object_Attacked after the same cleanup.
			m_gameObject.GetComponent<Player>().
					Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Object_Attacked,0);
		}
		else if(Action == EPlayerAction.eAction_IDLE_ZOMBIE_HITTED)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			if(m_CurrentPlayerAction == EPlayerAction.eAction_RELOAD)
			{
				m_gameObject.GetComponent<Player>().SetReadyToReloadComplete(true);
			}
			
			// A hit while standing still plays Attacked_Left.
			m_gameObject.GetComponent<Player>().
					Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Attacked_Left,0);	
		}
		else if(Action == EPlayerAction.eAction_M_ATTACK_DIE)
		{
			// Death branches clear reload text and weapon change but do not mark a running reload
			// ready to complete.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.M_Attacked_Die,0);
			
			// 공격한 좀비 쳐다보기.
			GameObject temp = m_gameObject.GetComponent<Player>().GetAttackedObj();
			if(temp!=null)
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
				GetComponent<WeLookAtTarget>().SetTarget(temp.transform.position);
			
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<PlayerLookAtCrossHair>().SetEnable(false);
			
			// The camera's game-over animation is played for melee death, death by supporting fire
			// and ranged death, but not for object-hit or no-HP deaths.
			ObjectManagerScript.CameraMain.animation.Play("GameOver_MAttackDie");
		}
		else if(Action == EPlayerAction.eAction_DIE_SUPPORTING_FIRE)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Die_Supporting_Fire,0);
			
			// 공격한 좀비 쳐다보기.
			GameObject temp = m_gameObject.GetComponent<Player>().GetAttackedObj();
			if(temp!=null)
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
				GetComponent<WeLookAtTarget>().SetTarget(temp.transform.position);
			
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<PlayerLookAtCrossHair>().SetEnable(false);
			
			ObjectManagerScript.CameraMain.animation.Play("GameOver_MAttackDie");
		}
		else if(Action == EPlayerAction.eAction_OBJECT_HIT_DIE)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			// Object-hit death also plays a hit sound, then looks at the attacker without a camera
			// animation.
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_char_hitby_obj);
			
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.OBJECT_HIT_DIE,0);
			
			// 공격한 좀비 쳐다보기.
			GameObject temp = m_gameObject.GetComponent<Player>().GetAttackedObj();
			if(temp!=null)
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
				GetComponent<WeLookAtTarget>().SetTarget(temp.transform.position);
			
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<PlayerLookAtCrossHair>().SetEnable(false);
		}
		else if(Action == EPlayerAction.eAction_R_ATTACK_DIE)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.R_Attacked_Die,0);
			
			ObjectManagerScript.CameraMain.animation.Play("GameOver_MAttackDie");
			
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<PlayerLookAtCrossHair>().SetEnable(false);
		}
		else if(Action == EPlayerAction.eAction_NO_MORE_HP)
		{
			// No-HP deaths set no look-at target and play no camera animation; they only disable
			// the crosshair look.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Die_No_More_HP,0);
			
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<PlayerLookAtCrossHair>().SetEnable(false);
		}
		else if(Action == EPlayerAction.eAction_NO_MORE_HP_SUPPORTING_FIRE)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StopWeaponChange();
			
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Die_No_More_HP_Supporting_Fire,0);
			
			modelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").
					GetComponent<PlayerLookAtCrossHair>().SetEnable(false);
		}
		else if(Action == EPlayerAction.eAction_M_DIE_SLAPPED)
		{
			// Slapped death plays only its animation and leaves the reload text and weapon change
			// untouched.
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.M_Die_Slapped,0);
		}
		else if(Action == EPlayerAction.eAction_WEAPON_CHANGE)
		{
			// Weapon change takes its duration from Player.m_WeaponChangeTime and reuses the
			// crosshair's reload display.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Weapon_Change,m_gameObject.GetComponent<Player>().m_WeaponChangeTime);
			
			ObjectManagerScript.CrossHairManagerScript.SetReload(true);
			
			// Like reload, the crosshair is fed the upper layer's time after the animation was
			// started.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCrossHairChangeWeapon(true,
															AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Upper_Body_Layer));
		}
		else if(Action == EPlayerAction.eAction_SMASH_LEFT)
		{
			// Without a smash weapon nothing is played, but the action is still stored at the end.
			GameObject bat = m_gameObject.GetComponent<Player>().GetSmashWeapon();
			if(bat)
			{
				// 배트로 왼쪽으로 후려치기
				m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Smash_Left,0);
				
				ObjectManagerScript.EffectManagerScript.StartEffect(
					EffectManager2.eEffectType.Smash_Left,
					m_gameObject.transform,true,0);
			}
		}
		else if(Action == EPlayerAction.eAction_SMASH_RIGHT)
		{
			GameObject bat = m_gameObject.GetComponent<Player>().GetSmashWeapon();
			if(bat)
			{
				// 배트로 오른쪽으로 후려치기
				m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Smash_Right,0);
				
				ObjectManagerScript.EffectManagerScript.StartEffect(
					EffectManager2.eEffectType.Smash_Right,
					m_gameObject.transform,true,0);
			}
		}
		else if(Action == EPlayerAction.eAction_SHADOW_BLADE)
		{
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.SHADOW_BLADE,0);
		}
		else if(Action == EPlayerAction.eAction_THROW_GRENADE)
		{
			// Grenade throws need the smash weapon; UseBlade runs on it, and the throw animation
			// plays only if a PlayerAbility_Grenade component is present.
			GameObject bat = m_gameObject.GetComponent<Player>().GetSmashWeapon();
			if(bat)
			{
				bat.GetComponent<SmashBat>().UseBlade();
				
				// 수류탄을 장비하기로 했을 때만.
				if(m_gameObject.GetComponent<PlayerAbility_Grenade>())
				{
					m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.THROW_GRENADE,0);
				}
			}
		}
		else if(Action == EPlayerAction.eAction_SHORT_JUMP)
		{
			m_gameObject.GetComponent<Player>().
						Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Short_Jump,0);
			// Short jump returns before the store, so m_CurrentPlayerAction keeps its previous
			// value and the short jump overlays the current action.
			return;
		}
		
		// Stored even when the branch did nothing, e.g. a smash with no weapon or
		// eAction_SHADOW_AUTO_DEFENCE, which has no branch.
		m_CurrentPlayerAction = Action;
	}
	
	
	/// <summary>
	/// Start, Enter and Exit satisfy ActionBase and do nothing here.
	/// </summary>
	public override void Start()
	{
		
	}
	
	public void LateUpdate()
	{
		// While an attacker is set, each call passes the player's move delta to that object's
		// Zombie.SetForceMoveDelta; the attacker must carry a Zombie component.
		if(m_gameObject.GetComponent<Player>().GetAttackedObj()!=null)
			m_gameObject.GetComponent<Player>().GetAttackedObj().GetComponent<Zombie>().SetForceMoveDelta(
					m_gameObject.GetComponent<Player>().GetMoveDelta());
	}
	
	public override void Enter()
	{
	}
	
	public override void Exit()
	{
	}
}
