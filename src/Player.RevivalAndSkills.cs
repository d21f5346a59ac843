using UnityEngine;
using System.Collections;

public partial class Player : Character
{
	///////////////////////////////////////////////////////////SmashMode변수들.//////////////////////////////////////////////////////// 

	IEnumerator Post_StartBerserkerMode_Smash()
	{
		// Polls once per frame until the normal stage manager reports its simulate coroutine is
		// enabled. None of the setup below runs before that, and if the flag never turns on, this
		// coroutine waits forever.
		while(true)
		{
			if(ObjectManagerScript.StageManagerScript_Normal.m_IsSimulateCoroutineEnabled)
			{
				break;
			}

			yield return null;
		}

		// Camera effects stay off for the whole smash mode. FinishBerserkerMode_SmashMode turns
		// them back on near its end.
		ObjectManagerScript.CameraEffect.enabled = false;
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartBerserkerGageAnimation();

		if(m_CharacterShieldEffect != null)
		{
			m_CharacterShieldEffect.SetActive(false);
		}

		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeIndexCamera_Immediately();

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerDefaultGage();

		ObjectManagerScript.StageManagerScript_Normal.PauseStageRun();

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerMark();
		
		ObjectManagerScript.StageManagerScript_Normal.ChangeBerserkerColor();

		//이전 포지션 기억.
		m_PrevBerserkerStartPos = transform.position;

		//현재 스피드 알고 있기.
		m_Berserker_PreMoveSpeed = ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed();

		//즉시 증가를 방지하는 변수
		m_Berserker_SpeedInterpolationTotalSpeed = 0.0f;

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.BerserkerModeDisplayEnable( false );


		

		//주변 몬스터들을 체크해서 다 죽여버린다.
		System.Collections.Generic.List<Zombie> m_ZombieList;
		// Only zombies within 27 units are killed on entry. Boss, item and survivor kinds are
		// skipped below, so those stay alive through the transition.
		m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(27.0f ,transform.position);

		foreach (Zombie zb in m_ZombieList)
		{
			// 구조자, 보스좀비는 몬스터 걸러낸다.
			bool IsDie = true;
			if( zb.m_IsBossZombie )
				IsDie = false;

			if(zb.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item)
				IsDie = false;

			if( zb.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor )
				IsDie = false;
			
			// A zombie dies only if none of the three exclusion checks cleared IsDie, so the
			// checks can be added to or reordered freely.
			if( IsDie )
				zb.Die_ForStartBerserkerMode();
		}

		//몬스터들의 공격 총알 객체들도 사라지게 한다.
		System.Collections.Generic.List<ShooterBall> ShooterBallList = ObjectManagerScript.GetShooterBallList();
		foreach (ShooterBall Obj in ShooterBallList)
		{
			Obj.Destroy2();
		}

		//익스트림 소스에서 상호작용으로 인해 벽에 매달려있던 몬스터들은
		//혹시나 상호작용 중이었다면 앞으로 도약하도록 상태를 바꿔준다.
		System.Collections.Generic.List<Zombie> m_ZombieList2;
		// This uses a wider 100-unit radius than the kill pass. Shooter-type zombies out here
		// survive, but any still in their jump-down interaction are forced to end it so they do
		// not stay stuck on a wall.
		m_ZombieList2 = ObjectManagerScript.ManagerEnemyScript.GetZombieList(100.0f ,transform.position);
		foreach (Zombie zb in m_ZombieList2)
		{
			if(zb.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle ||
				zb.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter ||
				zb.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter )
			{
				if(zb.GetActionZombie().IsJumpDown())
				{
					zb.GetActionZombie().JumpDownEnd();
				}
			}
		}



		//스매쉬 모드의 카메라와 배경을 바꿔준다.
		ObjectManagerScript.StageManagerScript_Normal.StartBerserkerMode();
		// The enemy manager switches to smash mode here. ManagerEnemyScript.FinishBerserkerMode is
		// called again on the way out.
		ObjectManagerScript.ManagerEnemyScript.StartBerserkerMode();
		

		
		//Stage를 스매쉬 모드의 Stage로 바꾼다.
		ObjectManagerScript.StartBerserkerMode();

		
		// Input is off and the player is held still while the big jump plays. Both are restored
		// only after the camera animation wait below.
		m_Enable				= false;									
		m_Stop					= true;										//플레이어 정지
		
		m_BerserkerStartActMode	= true;


		m_PlayerLookAtCrossHair.SetEnable(false);
		m_WeLookAtTarget.SetEnable(false);
        ObjectManagerScript.CrossHairManagerScript.SetEnable(false);//기존 uv버전에서의 crosshair와 kyocrosshair 이중체크 버그 수정


		//CameraMain이 Character Transform과 빗나가는 버그가 있기 때문에 따로 처리한다.
		ObjectManagerScript.CameraMain.transform.position = m_CharacterModelTransform.position;
			
		animation.Stop();
		Evletra_PlayAnimation( AnimName.EPCAnimOrderIndex.BIG_JUMP_ACT, 0.0f);

		//디너마이트가 날아갈때 쯤에 카메라가 역동적으로 움직인다
		
		ObjectManagerScript.CameraMain.transform.parent.animation.Play("Object_Camera_Angry_Start_01");

        switch (m_PlayerCharacterType)
        {
            case AnimName.EPCCharacterType.Raymond:
                ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.ve_raymond_shout );
                break;
            case AnimName.EPCCharacterType.Kali:
                ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.ve_kali_shout );
                break;
            case AnimName.EPCCharacterType.PsychoJohnny:
                ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.ve_johny_shout );
                break;
			case AnimName.EPCCharacterType.Common:
				ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.ve_raymond_shout );// 임시로 설정 오류나서..
				break;
			case AnimName.EPCCharacterType.Dohee:
				// The integer Random.Range excludes its upper bound, so this gives 0, 1 or 2, and
				// each value picks one of the three shouts.
				int RandNum = Random.Range( 0, 3 );
				
				if( RandNum == 0 )
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.ve_dohee_shout_1 );
				}
				else if( RandNum == 1 )
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.ve_dohee_shout_2 );
				}
				else if( RandNum == 2 )
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.ve_dohee_shout_3 );
				}

                break;
        }


        if (m_CurrentGun)     m_CurrentGun.SetActive(false);
        if (m_CurrentSubGun)  m_CurrentSubGun.SetActive(false);


		// The camera clip length is read before Smash2 starts, and it decides how long the player
		// stays frozen.
		float AnimTIme = (float)ObjectManagerScript.CameraMain.transform.parent.animation[ "Object_Camera_Angry_Start_01" ].length;

		// Smash2 runs alongside this coroutine and swaps stages after its own fixed 1.1 seconds,
		// whatever the camera clip length is. The stage swap can therefore land before or after
		// input is restored.
		StartCoroutine( "Post_StartBerserkerMode_Smash2" );
		
		yield return new WaitForSeconds(AnimTIme);

		//혹시 모르니 일단 카메라의 애니메이션을 중지합니다.
		AnimPlayer.StopAnimation();
		// Stops the camera rig animation and resets its local position and rotation, so the smash
		// stage starts from a zero offset.
		ObjectManagerScript.CameraMain.transform.parent.animation.Stop();
		ObjectManagerScript.CameraMain.transform.parent.transform.localPosition = Vector3.zero;
		ObjectManagerScript.CameraMain.transform.parent.transform.localRotation = Quaternion.Euler( Vector3.zero ); 
		
		m_Enable					= true;		//다른 키보드 입력 등도 처리되게
		m_Stop						= false;	//플레이어 정지 해제
		
		m_BerserkerStartActMode		= false;

		
		// Only the yaw is cleared. Pitch and roll left by the jump animation are kept.
		Vector3 Rot = ObjectManagerScript.CameraMain.transform.localEulerAngles;
		Rot.y = 0;
		ObjectManagerScript.CameraMain.transform.localRotation = Quaternion.Euler( Rot ); 

		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.BerserkerModeDisplayEnable( true );

		ChangeIndexGun(-3);

		//이펙트 색상 지정. 하늘.
		ObjectManagerScript.StageManagerScript_Berserker.ChangeBerserkerColor_BerserkerStage2();

		m_PlayerLookAtCrossHair.SetEnable(true);
        ObjectManagerScript.CrossHairManagerScript.SetEnable(true);//기존 uv버전에서의 crosshair와 kyocrosshair 이중체크 버그 수정

		//플레이어 뛰는 애니메이션 재생.
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);

		// The camera index is reapplied once the player is running in the smash stage, just as it
		// was applied before the jump.
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeIndexCamera_Immediately();

		
		ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_obj_jump_01 );
	}

	IEnumerator Post_StartBerserkerMode_Smash2()
	{
		// This fixed delay sets when the normal stage is torn down, counted from the moment the
		// first coroutine started this one.
		yield return new WaitForSeconds(1.1f);
		
		
		///***스매쉬 모드 플레이 스테이지 시작 ******///
		
		
		//노말 스테이지 삭제. 하늘 포탈 생성
		ObjectManagerScript.StageManagerScript_Normal.StartBerserkerMode2();
		
		//노말 스테이지를 비활성화 시킨다.
		ObjectManagerScript.StageManager_Normal.SetActive(false);
		
		//스테이지 매니져가 가리키는 오브젝트를 스매쉬 스테이지로 바꾼다.
		ObjectManagerScript.ChangeMode_BerserkerStage();
		
		//브로큰 좀비가 자기죽는데 방해받으니 참견불가 하게 해준다.
		m_UnbeatableList[(int)EUnbeatableType.BerserkerMode_Smash2] = true;
		// The unbeatable flag list has no effect until CheckUnbeatable recomputes it, so every
		// flag change here is followed by this call.
		CheckUnbeatable();

		//Player의 Position은 0, 0, 0으로 한다.
		transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		
		// Both the transform and the character's own position are set, so the two stay in
		// agreement at the smash stage origin.
		this.SetPosition(new Vector3(0.0f, 0.0f, 0.0f));
		
		//스매쉬모드 스테이지가 보이게 만든다.
		ObjectManagerScript.StageManager_Berserker.SetActive(true);
		
		
		//스매쉬 모드 끝나고 스테이지 재시작 배경에 몬스터 생성/제거 동기 맞추기.
		int CurrentLevel = ObjectManagerScript.StageManagerScript_Normal.GetCurrentLevel();	

		// The smash stage starts at the level the normal stage had reached, so spawning keeps in
		// step with the normal stage when play returns.
		ObjectManagerScript.StageManagerScript_Berserker.SetBerserkerStartLevel( CurrentLevel );
		
		
		m_IsFirstBerserkerMode = false;

		//스매쉬 모드 스테이지를 다시 시작시켜 준다.
		ObjectManagerScript.StageManagerScript_Berserker.Restart();
		// Restart comes before StartStage, so the smash stage always begins from a reset state
		// even after an earlier smash run.
		ObjectManagerScript.StageManagerScript_Berserker.StartStage();
		
		//이펙트 색상 지정. 하늘.
		ObjectManagerScript.StageManagerScript_Berserker.ChangeBerserkerColor_BerserkerStage();
		
		///***스매쉬 모드 플레이 스테이지 끝 ***///
	}
	
	///스매쉬모드 끝나기 직전에 호출되는데 이때 백그라운드에 다양한 이펙트를 붙여준다.
	public IEnumerator PreFinishBerserkerMode_SmashMode()
	{
		// A single-step coroutine. It only recolours the smash stage and ends in the same frame.
		ObjectManagerScript.StageManagerScript_Berserker.ChangeBerserkerColor();

		yield break;
	}

	public void FinishBerserkerMode_SmashMode()
	{

		if ( m_CharacterShieldEffect != null )
		{
			m_CharacterShieldEffect.SetActive(true);
		}


        m_BikeWheeliePlaying = false;


		//좀비를 마지막으로 죽인다.
		System.Collections.Generic.List<Zombie> m_ZombieList;
		// This pass has no kind filter. Bosses, items and survivors within 400 units die too.
		m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(400.0f, transform.position);
		
		foreach (Zombie zb in m_ZombieList)
		{
			zb.Die();
		}


		//백그라운드 실행 멈춤
		ObjectManagerScript.StageManagerScript_Berserker.Stop();
		
		//단지, 스테이지 매니져에게 스매쉬모드 중이었으니 정리하라고만 한다.
		//여기서는 실제적인 삭제 로직은 없다.
		ObjectManagerScript.StageManagerScript_Berserker.FinishBerserkerMode();

		//스매쉬모드 스테이지가 보이지 않도록 만든다.
		ObjectManagerScript.StageManager_Berserker.SetActive(false);
		
		//노말 모드가 되었음을 알려준다.
		ObjectManagerScript.FinishBerserkerMode();
		
		//스테이지가 사용하는 객체도 변경
		ObjectManagerScript.ChangeMode_NormalStage();
		
		//브로큰 좀비가 죽을 수 있게 만든다.
		m_UnbeatableList[(int)EUnbeatableType.BerserkerMode_Smash2] = false;
		CheckUnbeatable();
		
		//Player의 포지션을 원래 스매쉬모드에 들어오기 전으로 바꿔준다.
		transform.position = m_PrevBerserkerStartPos;
		this.SetPosition(m_PrevBerserkerStartPos);






		
		//노말스테이지가 다시 비 활성화 된 것의 객체가 채워지게 한다.
		ObjectManagerScript.StageManagerScript_Normal.FinishBerserkerMode();
		// The normal stage and the enemy manager are refilled before the stage is shown again and
		// resumed. Resuming first would run the stage with empty content.
		ObjectManagerScript.ManagerEnemyScript.FinishBerserkerMode();
		
		//노말 스테이지를 다시 보이게 한다.
		ObjectManagerScript.StageManager_Normal.SetActive(true);
		
		//스테이지가 계속 흘러가게 다시 시작한다.
		ObjectManagerScript.StageManagerScript_Normal.ResumeStageRun(0.0f);
		
		//스매쉬모드에서 켰던 것들을 원점으로 돌려놓는다.(EventHandler, Monster, CameraMovePosition
		if(m_BerserkerModeTestEffect)
		{
			// The pooled effect is force-destroyed and the reference cleared, so the next smash
			// run starts without it.
			m_BerserkerModeTestEffect.GetComponent<PlaneEffectPool>().DestroyForce();
			m_BerserkerModeTestEffect = null;
		}


		UI_Attack_Hit AttackHit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		AttackHit.Stop();


		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera( false, 1.0f );

		m_IsFixBikePos = false;

		//원래 백그라운드 색상으로 바꿔준다.
		ObjectManagerScript.StageManagerScript_Normal.ChangeBerserkerColor_BerserkerStageToOrigin();


		//브로큰 좀비가 잘 걸을 수 있게 어찰수없는 자가 아니게 한다.
		m_UnbeatableList[(int)EUnbeatableType.BerserkerMode_Smash2] = false;
		CheckUnbeatable();


		//산탄총을 활성화시킨다.
		//원래 무기를 들고 있도록 설정.
		ChangeIndexGun(m_CurrentRunningGunIndex);



		//달리는 캐릭터가 되도록 설정.
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);


		//Combo량이 초기화.
		m_AccumulatedComboPlaying = false;


		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.EndCleanTime();
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Btn_Reload.SetActive(true);
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Btn_WeaponChange.SetActive(true);

		System.Collections.Generic.List<Zombie> m_ZombieList2;
		// Unlike the kill pass above, this list also takes in survivors, so their animations
		// restart after the pause.
		m_ZombieList2 = ObjectManagerScript.ManagerEnemyScript.Get_ZombieAndSurvivor_List(400.0f, transform.position);

		for (int i = 0 ; i < m_ZombieList2.Count; i++)
		{
			m_ZombieList2[i].ReplayAnimation();
		}
		
		//일부 카메라 이펙트 적용.
		ObjectManagerScript.CameraEffect.enabled = true;

		ObjectManagerScript.CrossHairManagerScript.MoveToCenterRotate();

		// Cleared last, so any code that checks this flag sees smash mode as active until every
		// restore step above has run.
		m_IsBerserkerMode = false;
	}
	///////////////////////////////////////////////////////////SmashMode변수들.//////////////////////////////////////////////////////// 



	///////////////////////////////////////////////////////////ContinuePlay 여부 체크//////////////////////////////////////////////////////// 
	//플레이어의 머리위에 부활 횟수에 따라 흰색, 녹색, 붉은색 하트가 표시된다.

    //부활 횟수를 체크를 위한 Add,Get,Set
	public void AddRevivalCount() { 	m_RevivalCount++;	}
    public int GetRevivalCount()
    {
        // Caps the count at 10, and the getter itself writes the capped value back to the field.
        if (m_RevivalCount > 10)
        {
            m_RevivalCount = 10;
        }

        return m_RevivalCount;
    }
    public void SetRevivalCount(int Index) { m_RevivalCount = Index; }



	/// <summary>
	/// Type sets the death cause: 1 obstacle, 2 out of HP, 3 ranged attack, 4 melee. Only type 4
	/// reads AttackZombie, and there a null zombie counts as ranged.
	/// </summary>
	IEnumerator CheckWindow_ContinuePlay( int Type , GameObject AttackZombie = null)
	{
		bool PlayedAnimation = false;

		//HP 바가 죽기 직전에 깜빡 거리는 버그를 포트머리 위로 옮겨가는 대신 표시의 강제로 없게 하는 방식으로 처리함
		//HP바를 강제로 초기화 하여서 사망 대기화면을 보지못하게 하고 팝업창 오픈.
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force(0);


		//팝업창에 생존 조건인 몇초후까지 생존을 하나 체크
		m_IsAddDieTime = true;
		// Starts the survival timer shown in the continue popup.
		m_AddDieTime = 0.0f;
		
		//미션 모드, 던전전에서만 동작
		if(DataManager.Instance().m_MyGameInfo.m_GameMode	== CommonDefine.EGameMode.GAME_MODE_MISSION 
		|| DataManager.Instance().m_MyGameInfo.m_GameMode	== CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{

			m_Stop = true;
			m_Enable = true;
			// Marks the death animation as already played, so the fall-through below does not
			// start it a second time.
			PlayedAnimation = true;
			
			if ( Type == 1)	//장애물
			{
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_OBJECT_HIT_DIE);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump(m_ObjectHitCamera);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera( true, 0.6f );
			}
			else if(Type == 2) //HP (무기파괴로 인한 체력 감소는 무시한다)
			{
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NO_MORE_HP);
			}
			else if(Type == 3) //Zombie_Range_Attack
			{
				m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_DIE);
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_R_ATTACK_DIE);
			}
			else if(Type == 4)	//Melee_ATtack
			{
				if((AttackZombie == null) || (( AttackZombie.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle ) ||
							( AttackZombie.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)))
				{
					m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_DIE);
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_R_ATTACK_DIE);
				}
				else
				{
						m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_M_ATTACK_DIE);
				
					Vector3 ZombiePos = gameObject.GetComponent<Player>().transform.position;
					
					// The biting zombie is placed 0.6 units ahead of the player on z before its
					// bite action starts.
					ZombiePos.z = ZombiePos.z + 0.6f;
					
					AttackZombie.transform.position = ZombiePos;
					ZombiePos.z = ZombiePos.z - 0.5f;
					AttackZombie.transform.LookAt(Vector3.back);
					
					AttackZombie.GetComponent<Zombie>().ChangeAction( ActionZombie.EZombieActionType.eActionType_Zomble_BitePlayer );
					
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_M_ATTACK_DIE);
				}
				
			}
			
			float AnimTime = AnimPlayer.GetCurrentAnimTime( CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer );
			
			// The continue popup opens only after the whole-body death animation has finished.
			yield return new WaitForSeconds( AnimTime );
			
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.OpenPopUp_ContinuePlay();
			
			//GameOver 여부 체크 할 때까지 대기
			PauseCheckContinuePlay();
			while(true)
			{
				// Waits frame by frame until the popup result has been recorded.
				if( m_AlreayCheckContinuePlay == false )
				{
					yield return null;
					continue;
				}
				break;
			}
			ReleaseCheckContinuePlay();
			
			//GameOver 여부 체크후 이어하기 했으면
			if(m_IsContinuePlay == true)
			{
				// On continue, control moves to the CheckContinuePlay coroutine and this one exits
				// before Die, so the round never ends here.
				StartCoroutine("CheckContinuePlay");
				yield break;
			}
		}
		
		
		
		
		//이어하기가 불가능하도록 바뀌면 즉시 처리
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_DIE);
		// Outside mission and dungeon modes there is no popup, and every death comes straight
		// here.
		Die();
		
		if(Type == 1)	//장애물
		{
			if(!PlayedAnimation)
			{	
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_OBJECT_HIT_DIE);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump(m_ObjectHitCamera);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera( true, 0.6f );
			}
		}
		else if(Type == 2)    //HP
		{
			if(!PlayedAnimation)
			{	
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NO_MORE_HP);
			}
		}
		else if(Type == 3) //Zombie_Range_Attack
		{
			if(!PlayedAnimation)
			{	
				m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_DIE);
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_R_ATTACK_DIE);
			}
		}
		else if(Type == 4) //Melee_ATtack
		{
			if(!PlayedAnimation)
			{	
				if((AttackZombie == null) || (( AttackZombie.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle ) || ( AttackZombie.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)))
				{
					m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_DIE);
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_R_ATTACK_DIE);
				}
				else
				{
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_M_ATTACK_DIE);
					
					Vector3 ZombiePos = gameObject.GetComponent<Player>().transform.position;
					
					ZombiePos.z = ZombiePos.z + 0.6f;
					
					AttackZombie.transform.position = ZombiePos;
					ZombiePos.z = ZombiePos.z - 0.5f;
					AttackZombie.transform.LookAt(Vector3.back);
					
					AttackZombie.GetComponent<Zombie>().ChangeAction( ActionZombie.EZombieActionType.eActionType_Zomble_BitePlayer );
				}
				
			}
		}
		
		m_Unbeatable			= true;
		m_IsAttacked			= true;
		m_TimeOverPosition		= transform.position;
		m_Stop					= true;
		m_MoveDelta				= Vector3.zero;
		
		// Passing false ends the round through SendMessage on the round manager.
		ObjectManagerScript.RoundManagerScript.SendMessage ( "ProcessRoundEnd", false);
	}
	///////////////////////////////////////////////////////////복구 블록 처리//////////////////////////////////////////////////////// 

	
	/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	
	//ShadowAutoDefence를 이용해서 처치한 좀비에 대한 스코어
	//처치 당 마다 스코어 보정을 해줌.
	public void AddAcculatedComboCount( int KillScore )
	{
		// The count goes up before the bonus lookup, so the first kill uses the bonus for count 1.
		m_AccumulatedComboCount++;

		//계산은 시트로 했어여 기준은 원점이 1인 100%이라 얼마나 늘어나는지가 기준이여요.
		int AddScore = (int)System.Math.Round((double)(KillScore * (GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().GetComboBonus(m_AccumulatedComboCount))), 0, System.MidpointRounding.AwayFromZero);

		m_AccumulatedComboBonus += AddScore;

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetComboCount(m_AccumulatedComboCount, AddScore);

		ObjectManagerScript.ScoreManagerScript.Add_SkyComboScore(AddScore);

		// Feedback sound tiers: kills 1 to 5, kills 6 to 10, then 11 and up.
		if( m_AccumulatedComboCount <= 5 )
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_feedback_good_01 );
		}
		else if( m_AccumulatedComboCount <= 10 )
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_feedback_good_02 );
		}
		else
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.se_feedback_good_03 );
		}
	}
	
	public bool ShadowAutoDefence()
	{
		//적용 캐릭터는 현재 섀도우만...
		if (m_PlayerCharacterType != AnimName.EPCCharacterType.Shadow)
		{
			return false;
		}

        // Cannot trigger while a smash is already playing.
        if (m_Smash_Playing)
        {
            return false;
        }

        //50퍼센트가 어떤 점수냐에 따라 달라지므로 중복 적용은 없도록...
        if (m_UsedShadowAutoDefence)
        {
            return false;
        }

		bool	Success = false;
		
		//플레이하고 있는 캐릭터의 정보를 가져온다.
		MyCharacterList.CharacterInfo CurrentCharInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();

		if (CurrentCharInfo != null)
		{
			//50퍼센트 로직
			float RandVariable = Random.Range(0.0f, 100.0f); //( 0 ~ 100 ) 100은 포함 안됨
			int CharacterLevel = CurrentCharInfo.Lv2.MyVar;
			float Percentage = CurrentCharInfo.GetAbilityValue2();
			// Succeeds when the roll is below the ability value. A value of 30 succeeds about 30%
			// of the time.
			if (RandVariable < Percentage)
			{
				Success = true;
			}

			//캐릭터 보유 능력이 100%에 가깝다면 무조건 발동
			if(Percentage == 100.0f)
			{
				Success = true;
			}
		}

		//적용 캐릭터는 현재 섀도우만...
		if (m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow && Success)
		{
            ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
            m_PlayerLookAtCrossHair.SetEnable(false);

            m_LastSmashType = 2;/*Desc : 스매싱 사운드를 스매싱 종류에 따라 다르게 재생 하기 위해 사용중 */
            Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.SHADOW_AUTO_DEFENCE, 0.0f);

            m_UnbeatableList[(int)EUnbeatableType.Shadow_Auto_Defence] = true;
            CheckUnbeatable();

            //Shadow 전용 AutoDefence를 위한 Weapon 변경
            ChangeShadowBladeWeapon(true, false);

            m_Smash_CheckTime = 0;
            m_Smash_Playing = true;

            //smash 진행 시간 체크( 타이머가 늘어나는 부분을 체크하기 위해 애니메이션 원본 체크하여 사용해야함 )
            m_Smash_PlayTime = m_Animator.animation[AnimName.EPCAnimOrderIndex.SHADOW_AUTO_DEFENCE.ToString()].length;

            //쿨타임을 체크해서 가져온다.
            m_Smash_CoolTime = ObjectManagerScript.ItemManagerScript.GetSmashCoolTime();

            //m_Smash_CheckTime이 3초만에 250이 닳지만, 체크 당시 몬스터가 두마리 잡히면 Hp는 차지 않는 부분을 처리하기 위해, collider를 비활성화로 변경 합.
            m_ShadowBladeWeapon.collider.enabled = false;

            //실제 언제 부터 막아야 하는지 감지 체크..
            //+ m_Smash_CoolTime 해주는 부분은, noaction으로 되는부분까지 막아주기 위함임.
            StartCoroutine( PlayShadowBlade_Cont( m_Smash_PlayTime + m_Smash_CoolTime ) );
            // Both coroutines cover the animation length plus the smash cooldown.
            StartCoroutine( PlayShadowBlade_TimeCounter( m_Smash_PlayTime + m_Smash_CoolTime ) );     //시간 체크는 1타가 나가는 지점에 체크해 주어야 함.
            StartCoroutine(PlayShadowBlade_TrailCounter(AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer), 2));

            m_UsedShadowAutoDefence = true;

            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetAutoDefenceStr();


			// Gives 0 or 1, choosing between the two counter voice lines with equal odds.
			int RandValue	= Random.Range(0,2);
			if(RandValue == 0)
			{
				ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.Ve_Shadow_Counter_01 );
			}
			else
			{
				ObjectManagerScript.SoundManagerScript.PlayGameSound( SoundManager.EIngameSoundType.Ve_Shadow_Counter_02 );
			}

            return true;
		}
        			
		return false;
	}
	
	public bool KailDodgeShot()
	{
      
        // Defence mode never allows the dodge.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			return false;
		}
		
		//중복으로 동등한 효과가 나타나는 것을 방지 ... 하려고 넣은 코드지만... 어짜피 Shadow, Kali의 스킬은 이걸로 영향 받지 않고, Johnny의 일리걸 파이어에 영향을 받기 때문에, 중복 될 일이 없음.... 이런 얘기지*.^ ^
		if (m_UsedKaliDodge)
		{
			return false;
		}

		bool	Success = false;
		
		//플레이하고 있는 캐릭터의 정보를 가져온다.
		MyCharacterList.CharacterInfo CurrentCharInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();

		if (CurrentCharInfo != null)
		{
			//50퍼센트 로직
			float RandVariable = Random.Range(0.0f, 100.0f); //( 0 ~ 100 ) 100은 포함 안됨
			int CharacterLevel = CurrentCharInfo.Lv2.MyVar;
			// Kali uses GetAbilityValue while Shadow uses GetAbilityValue2. The roll happens for
			// any character, but only Kali acts on it.
			float Percentage = CurrentCharInfo.GetAbilityValue();
			if (RandVariable < Percentage)
			{
				Success = true;
			}

			//캐릭터 보유 능력이 100%에 가깝다면 무조건 발동
			if(Percentage == 100.0f)
			{
				Success = true;
			}
		}

        //현재는 PC에 한해서만, 자기 캐릭터 공격력이라면 무기끼리 서로 타격해야하니, 어짜피 지금 로직에서는 오토에임 자식총알을 튕겨내는 스킬은 안됨.
        //초 광역 타격기라서 이대로도 전광석화의 모듈에는 충분함. 아키드렐의 경운기 이펙트 타격도 가능하고...
		
		if ( m_PlayerCharacterType == AnimName.EPCCharacterType.Kali && Success)
		{
            ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
            m_PlayerLookAtCrossHair.SetEnable(false);
			
			Evletra_PlayAnimation( AnimName.EPCAnimOrderIndex.KALI_DODGE_SHOT, 0.0f);
			
			m_UnbeatableList[(int)EUnbeatableType.Kali_Dodge_Shot] = true;
			CheckUnbeatable();
			
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump(m_KaliDodgeCamera);
			ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera( true, 0.8f );
			// Defensive state is restored after the whole-body animation time read just after the
			// dodge animation starts.
			StartCoroutine( AfterKaliDodgeShot( AnimPlayer.GetCurrentAnimTime( CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer ) ) );


            m_UsedKaliDodge = true;

            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetKaliDodge();   
            
            return true;
		}

		return false;
	}
	
	

	IEnumerator AfterKaliDodgeShot( float AnimTime )
	{
		yield return new WaitForSeconds( AnimTime );

		m_WeLookAtTarget.SetEnable(false);
				
		AttackedEnd(); 
		m_PlayerLookAtCrossHair.SetEnable(true);
		
		m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
		
		// A reload that finished during the dodge is completed only now.
		if(m_ReadyToReloadComplete == true)
		{
			m_ReadyToReloadComplete = false;
			
			ReLoadComplete();
		}

		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera( false, 0.6f );


		// Invulnerability is cleared last, after the camera and actions are restored.
		m_UnbeatableList[(int)EUnbeatableType.Kali_Dodge_Shot] = false;
		CheckUnbeatable();
	}


	public void BerserkerPlaySmash()
	{
		// A smash starts only when none is playing and the player has no current action.
		if(	(m_Smash_Playing == false) && (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE) )
		{
			m_Smash_Playing = true;

			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_FIRE);
		}
	}


    public void UpdateMaxHP(float value)
    {
		//일부 모드에서는 아이템 효과가 없도록 함.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP	||	//콜로세움
	   		DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY || //강림
	   		DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)	//1945
		{
			return;
		}
	
		//튜토리얼 중에는 효과가 적용되지 않게 함.
		if( ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying == true )
		{
			// During the tutorial the value becomes zero, but the clamp and the UI refresh still
			// run.
			value = 0.0f;
		}
		
		// The value is subtracted, so a negative value raises the max. The max is never allowed
		// below current life. For example, a max of 100, life of 80 and value of 30 would give 70,
		// which is clamped to 80.
		m_CurrentMaxHP = m_CurrentMaxHP - value;
		if(m_CurrentMaxHP < m_CurrentLife.MyVar)
		{
			m_CurrentMaxHP = m_CurrentLife.MyVar;
		}


		// The HP bar gets both the base max and the current max.
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Max(GetMaxHP(), GetCurrentMaxHP());
    }
    
   

	public bool GetIsTestShotComplete()
	{
		return m_IsTestShotComplete;
	}

	public void SetTestShotComplete()
	{
		m_IsTestShotComplete = true;
	}

	

	public void EraseBackGroundZombie()
	{
		System.Collections.Generic.List<Zombie> m_ZombieList;
		// Kills everything within 500 units with no kind filter, then pauses the normal stage run.
		m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(500.0f, transform.position);
		
		foreach (Zombie zb in m_ZombieList)
		{
			zb.Die();
		}

		ObjectManagerScript.StageManagerScript_Normal.PauseStageRun();
	}

	/// <summary>
	/// Determines whether this instance is short jump state.
	/// </summary>
	/// <returns> <c>true</c> if this instance is short jump state; otherwise, <c>false</c>.</returns>
	public bool IsShortJumpState()
	{
		return m_ShortJumpPlaying;
	}
	
	

	public void DestroyZombieForGameEnd()
	{
		System.Collections.Generic.List<Zombie> m_ZombieList;
		// Kills every zombie within 400 units with no kind filter.
		m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(400.0f, transform.position);
		
		for( int i = 0 ; i < m_ZombieList.Count ; ++i )
		{
			m_ZombieList[i].Die();
		}
	}

	////////////////////9. reload와 관련된 사항.///////////////

	public void SetIsManualWeaponChange(bool v)
	{
		m_ManualWeaponChange = v;
	}

	///////////////////////////////////////////////////////////////////
	public float GetDistancePercent()
	{
		return ObjectManagerScript.StageManagerScript_Normal.GetDistancePercent();
	}

	///////////////////////ShadowAutoDefence는 캐릭터 별로 사용하는 넘들이 다 제각각이라 이런식으로 작업함.
	public GameObject GetShadowBladeWeapon()
	{
		return m_ShadowBladeWeapon;
	}
	
	//호스트의 플레이어가 죽었을 시 부활하는 용으로 플레이어의 체력을 초기화
	public void ResetHP_ForHostZombie()
	{
		//Current HP를 초기화
		m_CurrentLife.MyVar = m_life;
		
		//Max HP를 초기화
		CurrentMaxHP = m_life;
	}


	//설정한 PosX를 기준으로 받은 Dist만큼 한쪽이 거리를 가진다.
	public void SetMoveLeftRightMax(float Dist, float PosX)
	{
		//일단 0값이 들어왔을시 0.01로 셋팅한다. 0값일경우 왼쪽이 무조건 0으로 잡힘. 따로 처리 안해줌.
		if(Dist == 0)
		{
			// Keeps the range from collapsing to a single point.
			Dist = 0.01f;
		}

		// Limits are symmetric around PosX. For example, PosX 2 and Dist 1.5 give a left limit of
		// 0.5 and a right limit of 3.5.
		m_DefenceStartPosX = PosX;
		m_MoveLeftMax = PosX - Dist;
		m_MoveRightMax = PosX + Dist;
	}
}
