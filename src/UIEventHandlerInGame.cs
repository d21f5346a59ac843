/*
 * Drives the in-game HUD. Unity's Awake and Start hide the stage banners and choose which widget
 * groups are shown for the game mode read from DataManager. Initialize registers the touch buttons
 * with the UI manager, fetches the headshot and combo effect objects, and then calls Reset to hide
 * transient popups. During play, gameplay code pushes state in through the public setters: ammo,
 * HP bars, scores, PVP race data and defence indicators. Button handlers forward taps to the
 * player, camera and stage managers through ObjectManagerScript. Timed effects run as coroutines,
 * several started and stopped by string name so that a new call cancels the one still running.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Nearly every GameObject field is a scene reference assigned outside this code. Many methods
/// reach children under those objects by hierarchy path through FindChild or Find. Renaming or
/// moving a child in the scene therefore breaks the matching call at runtime (a null reference),
/// not at compile time.
/// </summary>
public class UIEventHandlerInGame : UIEventHandler
{
	public GameObject UI_LockOn;
	public GameObject UI_Btn_M60;

	public GameObject UI_Def_Notice; // 좀비디펜스 공지창
	public GameObject UI_Def_Result; // 좀비디펜스 결과창
	public GameObject UI_Def_Rescue; // 좀비디펜스 구출창

	public GameObject UI_Reload_Bullet_Count;
	public GameObject UI_Reload_Bullet_Count_Max;
	public GameObject UI_Reload_Bullet_ProcessBar;
	public GameObject UI_Reload_ReloadLabel;
	public GameObject UI_Reload_RotateImage;
	/// <summary>
	/// Whatever the inspector holds here is replaced in Initialize by the "UI_HeadShot" child of
	/// the 2D effect object, so SetHeadShot only works after Initialize has run.
	/// </summary>
	public GameObject UI_HeadShot_Maker2;
	public GameObject UI_HeadShot_Maker;
	/// <summary>
	/// Also replaced in Initialize with a child of the 2D effect object, so SetDieCombo needs
	/// Initialize to have run first.
	/// </summary>
	public GameObject UI_DieCombo;
	public GameObject UI_Game_Score;
	public GameObject UI_Survivor;
	public GameObject UI_Cross_Hair;
	public GameObject UI_Alarm;
	public GameObject UI_Alarm2;
	public GameObject UI_Alarm3;
	public GameObject UI_Wave;

	public GameObject UI_TimeMin;
	public GameObject UI_TimeSec;

	public GameObject UI_Btn_Reload;
	public GameObject UI_Btn_ReloadContainer;
	public GameObject UI_ReloadAlarm;
	public GameObject UI_Btn_WeaponChange;
	public GameObject UI_Btn_CameraChange;

	public GameObject UI_WaterCount;
	public GameObject UI_Avoid;

	public GameObject UI_AutoDefenceStr;
	public GameObject UI_SajaBlessObj;	
	public GameObject UI_KaliDodgeObj;	

	public GameObject UI_ItemAddScore;
	public GameObject UI_BoxCount;
	public GameObject UI_SurvivorCount;

	public GameObject UI_HP;
	public GameObject UI_HP_Text;
	public GameObject UI_HP_Max_Text;

	public GameObject UI_Def_HP; // 벽체력
	public GameObject UI_Def_HP_Text; // 벽체력 숫자
	public GameObject UI_Def_HP_Max_Text; // 벽체력 숫자(최대치)
	
	public GameObject UI_Def_HP2; // 벽체력
	public GameObject UI_Def_HP2_Text; // 벽체력 숫자
	public GameObject UI_Def_HP2_Max_Text; // 벽체력 숫자(최대치)

	public GameObject UI_DefHP_Icon; // 벽체력아이콘
	public GameObject UI_DefHP_Icon2; // 벽체력아이콘

	public GameObject UI_Def_Wall_Indicator; // 벽 체력 인디 케이터
	public GameObject UI_Def_Wall_Indicator2; // 벽 체력 인디 케이터
	/// <summary>
	/// Each of these four indicator arrays is fully hidden in every branch of Start and again by
	/// DefenceGameEnd. Callers pass an Index into them, and that index must be within the array
	/// length set in the scene.
	/// </summary>
	public GameObject[] UI_Def_Arrow_Indicator; // 정점 인디 케이터
	public GameObject[] UI_Def_Excape_Indicator; // 골 인디 케이터
	public GameObject[] UI_Def_Survivor_Indicator; // 생존자 인디 케이터
	public GameObject[] UI_Def_Zombie_Indicator; // 좀비 인디 케이터
	public GameObject UI_Def_SurvivorCount; // 생존자 숫자
	public GameObject UI_ZoomButton;
	public GameObject UI_ZoomButton2;

	public GameObject UI_Pause;
	public GameObject UI_Play;
	
	public GameObject UI_GameTime;
	public GameObject UI_Combo_Container;
	public GameObject UI_Combo1;
	public GameObject UI_Combo2;
	
	public GameObject Panel_Effect_UI;
	public GameObject UI_TestLabel;
	
	public GameObject UI_AllKill;
	public GameObject UI_SmashBatContainer;
	public GameObject UI_SmashBat;
	public GameObject UI_SmashBatSize;
	public GameObject UI_SmashButton;
	public GameObject UI_GetAmmo;
	public GameObject WeaponNumber;
	public GameObject WeaponDisplay_CurrentGun;
	public GameObject WeaponDisplay_HandGun;
	public GameObject WeaponDisplay_GunName;
	public GameObject WeaponDisplay_GunAbility;	
	public GameObject WeaponName;
	public GameObject HitArrow;
	public GameObject StageClear;
	public GameObject StageFail;
	public GameObject StageStart;
	public GameObject AllLevelClear;
	public GameObject UI_Rescue;
	
	public GameObject Joystick_Left;
	public GameObject Joystick_Right;
	
	public GameObject UI_StageLevelContainer;
	public GameObject UI_StageLevelLabel;
	public GameObject UI_StageLevelText;
	public GameObject UI_BerserkerGage;
	public GameObject UI_StageProcess;
	public GameObject UI_ClearStageNum;
	
	public GameObject UI_Reload_Unlimited_Magazine;
	public GameObject UI_Reload_Unlimited_Ammo;
	
	public GameObject UI_ExitZombieHit;
	public GameObject UI_TestShotCount;
	public GameObject UI_TestHonCount;
	
	/// <summary>
	/// Hit tallies for SetShotCount types 1, 2 and 3, shown on the Head, Body and Leg test labels.
	/// Reset zeroes them.
	/// </summary>
	int 	ShotCount1;
	int 	ShotCount2;
	int 	ShotCount3;
	
	/// <summary>
	/// The last weapon ID given to ChangeBulletImage. SetCurrentBullet, SetReloadText and
	/// SetPowerShotText pass it back to ChangeBulletImage to redraw the weapon panel without
	/// knowing the current gun themselves.
	/// </summary>
	int m_CurrentBulletState;
	
	/// <summary>
	/// Running totals behind the "hon/hp" test label. AddHonCount and AddHPCount add to them, and
	/// Reset sets both to zero.
	/// </summary>
	float	m_HonCount;
	float	m_HPCount;
	
	public GameObject UI_SlopeDown_Warning;
	public GameObject UI_SlopeDown_Charge;
	public GameObject UI_CrossHair_Reload;
	public GameObject UI_CrossHair_WeaponChange;
	public GameObject UI_BerserkerMark;
	
	public GameObject UI_SkillDisplay;	
	
	public GameObject UI_Tutorial;
	public GameObject UI_CleanTime;
	
	public GameObject UI_Regenerate_Magazine;
	public GameObject UI_Regenerate_Ammo;
	public GameObject UI_ClearScoreText;
	public GameObject UI_StartCount;
	
	public GameObject UI_Grenade;
	public GameObject UI_ShadowBlade;
	
	public GameObject UI_HostAlarm;
	public GameObject UI_HostSuccess;
	/// <summary>
	/// Kills counted in the current combo window. SetDieCombo increments it, while Update and
	/// EndCleanTime reset it to zero. It chooses the feedback sound tier and is passed to
	/// DieComboUI.
	/// </summary>
	int		m_SkyComboCount = 0;
	
	/// <summary>
	/// Seconds since the last SetDieCombo call. It only advances while the counter is non-zero, and
	/// Update clears the combo once it passes 3 seconds.
	/// </summary>
	float	m_ElapsedTime_SkyCombo = 0.0f;
	
	public GameObject UI_WallHP_1;
	public GameObject UI_WallHP_2;
	
	public GameObject UI_PVP_TEXT_1;
	public GameObject UI_PVP_TEXT_2;
	public GameObject UI_PVP_TEXT_3;
	public GameObject UI_PVP_Speed;
	public GameObject UI_PVP_SpeedProgressBar;
	public GameObject UI_PVP_SpeedProgressBar2;
	public GameObject UI_PVP_SpeedProgressBar3;
	public GameObject UI_PVP_SpeedText;
	public GameObject UI_PVP_Timer;
	public GameObject UI_PVP_TimerContainer;
	public GameObject UI_PVP_Finish;
	public GameObject UI_PVP_Ready;
	public GameObject UI_PVP_GoalIn;	
	public GameObject UI_PVP_BulletGage;	
	public GameObject UI_PVP_ItemBtn;
	public GameObject UI_PVP_ItemBtnText;
	public GameObject UI_PVP_ItemBtnImage;
	public GameObject UI_PVP_Lane;
	public GameObject UI_PVP_Lane_MyCharacter;
	/// <summary>
	/// Sized for four rivals, but SetPVP_Lane_OtherCharacter only positions entries 0 and 1, so at
	/// least those two must be assigned.
	/// </summary>
	public GameObject[] UI_PVP_Lane_RivalCharacter = new GameObject[4];
	public GameObject UI_PVP_Rank;
	public GameObject UI_PVP_Nitro_Container;
	public GameObject UI_PVP_Nitro_Gage;
	public GameObject UI_PVP_Nitro_UseGage;
	public GameObject UI_PVP_MiniMap;
	public GameObject UI_PVP_MiniMap_My;
	public GameObject UI_PVP_MiniMap_Rival1;
	public GameObject UI_PVP_MiniMap_Rival2;
	public GameObject UI_PVP_BackRival1;
	public GameObject UI_PVP_BackRival2;
	public GameObject UI_PVP_FrontRival1;
	public GameObject UI_PVP_FrontRival2;
	public GameObject UI_PVP_OverTake;
	public GameObject UI_PVP_Count;
	public GameObject UI_PVP_CountText;
	public GameObject UI_PVP_GoalInRank;
	public GameObject UI_PVP_GameEnd;
	
	public GameObject UI_PVP_CharacterText1;
	public GameObject UI_PVP_CharacterText2;
	

	public GameObject UI_DamageLabelSet;
	
	/// <summary>
	/// Set while SetPVP_ShowText_Cont runs. SetPVP_ShowText drops new requests until the running
	/// bubble finishes, so only one character text shows at a time.
	/// </summary>
	private bool	m_IsPlayingShowText		= false;
	
	/// <summary>
	/// OnZoom sets this to true and OnUnZoom sets it back to false. Nothing in this class reads it.
	/// </summary>
	public bool m_ZoomButtonClcik;
	
	protected override void Awake()
	{
		// The base Awake runs first, so any setup UIEventHandler does is in place before the
		// banners are hidden.
		base.Awake();
		
		// The four stage banners start hidden, so none of them is visible before a Show* call or
		// the all-clear coroutine turns it on.
		StageFail.SetActive(false);
		StageClear.SetActive(false);
		StageStart.SetActive(false);
		AllLevelClear.SetActive(false);
		
		// Reads the left-hand option once at wake-up. Because the method is public, it can be
		// called again if the option changes during play.
		CheckLeftHandMode();
	}
	
	//Class 초기화작업.
	void Start()
	{
		// Branches once on the game mode. Each branch sets visibility for roughly the same widget
		// set, so a widget added to one branch must be handled in the others too, or it keeps
		// whatever active state the scene saved.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
			for (int i=0; i<UI_Def_Survivor_Indicator.Length; ++i) {
				UI_Def_Survivor_Indicator[i].SetActive(false);
			}
			for (int i=0; i<UI_Def_Zombie_Indicator.Length; ++i) {
				UI_Def_Zombie_Indicator[i].SetActive(false);
			}		
			for (int i=0; i<UI_Def_Arrow_Indicator.Length; ++i) {
				UI_Def_Arrow_Indicator[i].SetActive(false);
			}	
			for (int i=0; i<UI_Def_Excape_Indicator.Length; ++i) {
				UI_Def_Excape_Indicator[i].SetActive(false);
			}
			UI_LockOn.SetActive(false);
			// UI_Btn_M60 is hidden in every branch except the 1945 metal-zombie one, which is the
			// only branch that shows it.
			UI_Btn_M60.gameObject.SetActive(false);
			UI_ZoomButton.SetActive(false);
			UI_Def_SurvivorCount.SetActive(false);
			UI_DefHP_Icon.SetActive(false);
			UI_DefHP_Icon2.SetActive(false);
			UI_Def_Wall_Indicator.SetActive(false);
			UI_Def_Wall_Indicator2.SetActive(false);
			UI_Def_HP.SetActive(false);
			UI_Def_HP2.SetActive(false);
			
			UI_BerserkerGage.SetActive(false);
			UI_StageLevelContainer.SetActive(false);
			UI_Btn_ReloadContainer.SetActive(false);
			UI_Game_Score.SetActive(false);
			// PVP is the only mode that turns on the speed, timer, rank, lane, nitro and
			// item-button group. The mini-map and item image start hidden until SetPVP_Item or
			// other callers show them.
			UI_PVP_Speed.SetActive(true);
			UI_PVP_Timer.SetActive(true);
			UI_PVP_BulletGage.SetActive(true);
			UI_PVP_Rank.SetActive(true);
			UI_PVP_Lane.SetActive(true);
			UI_PVP_MiniMap.SetActive(false);
			UI_PVP_ItemBtnImage.SetActive(false);
			UI_PVP_Nitro_Container.SetActive(true);
			UI_PVP_BackRival1.SetActive(false);
			UI_PVP_BackRival2.SetActive(false);
			UI_PVP_FrontRival1.SetActive(false);
			UI_PVP_FrontRival2.SetActive(false);
			UI_PVP_ItemBtn.SetActive(true);
			UI_PVP_TimerContainer.SetActive(true);
			UI_SmashBatContainer.SetActive(false);
			
			
			//PVP 아이템사용 버튼 값 초기화
			UI_PVP_ItemBtnText.GetComponent<UILabel>().text = "0/2";
			UI_Def_Notice.gameObject.SetActive(false); // 좀비디펜스 공지창 비활성화
			UI_Def_Rescue.gameObject.SetActive(false); // 좀비디펜스 구출창 비활성화
			UI_Def_Result.gameObject.SetActive(false); // 좀비디펜스 결과창 비활성화
		}

		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY) {
			for (int i=0; i<UI_Def_Survivor_Indicator.Length; ++i) {
				UI_Def_Survivor_Indicator[i].SetActive(false);
			}
			for (int i=0; i<UI_Def_Zombie_Indicator.Length; ++i) {
				UI_Def_Zombie_Indicator[i].SetActive(false);
			}		
			for (int i=0; i<UI_Def_Arrow_Indicator.Length; ++i) {
				UI_Def_Arrow_Indicator[i].SetActive(false);
			}	
			for (int i=0; i<UI_Def_Excape_Indicator.Length; ++i) {
				UI_Def_Excape_Indicator[i].SetActive(false);
			}

			UI_LockOn.SetActive(false);
			UI_Btn_M60.gameObject.SetActive(false);
			UI_ZoomButton.SetActive(false);
			UI_Def_SurvivorCount.SetActive(false);
			UI_DefHP_Icon.SetActive(false);
			UI_DefHP_Icon2.SetActive(false);
			UI_Def_Wall_Indicator.SetActive(false);
			UI_Def_Wall_Indicator2.SetActive(false);
			// UI_HP is switched off here and switched back on further down in the same branch.
			// Only the last call counts, so the HP bar ends up visible in infinity mode.
			UI_HP.SetActive(false);

			UI_BerserkerGage.SetActive(false);
			UI_StageLevelContainer.SetActive(false);
			UI_Btn_ReloadContainer.SetActive(false);
			UI_SmashBatContainer.SetActive(false);
			
			UI_Btn_Reload.SetActive(true);
			UI_Game_Score.SetActive(true);
			UI_Btn_WeaponChange.SetActive(true);
			UI_HP.SetActive(true);
			UI_PVP_BulletGage.SetActive(true);
			UI_PVP_Speed.SetActive(false);
			UI_PVP_Timer.SetActive(false);
			UI_PVP_Lane.SetActive(false);
			UI_PVP_Rank.SetActive(false);
			UI_PVP_MiniMap.SetActive(false);
			UI_PVP_BackRival1.SetActive(false);
			UI_PVP_BackRival2.SetActive(false);
			UI_PVP_FrontRival1.SetActive(false);
			UI_PVP_FrontRival2.SetActive(false);	
			UI_PVP_Nitro_Container.SetActive(false);
			UI_PVP_TimerContainer.SetActive(false);
			UI_PVP_ItemBtn.SetActive(false);
			UI_Def_Notice.gameObject.SetActive(false); // 좀비디펜스 공지창 비활성화
			UI_Def_Rescue.gameObject.SetActive(false); // 좀비디펜스 구출창 비활성화
			UI_Def_Result.gameObject.SetActive(false); // 좀비디펜스 결과창 비활성화
			
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE) {
			for (int i=0; i<UI_Def_Survivor_Indicator.Length; ++i) {
				UI_Def_Survivor_Indicator[i].SetActive(false);
			}
			for (int i=0; i<UI_Def_Zombie_Indicator.Length; ++i) {
				UI_Def_Zombie_Indicator[i].SetActive(false);
			}		
			for (int i=0; i<UI_Def_Arrow_Indicator.Length; ++i) {
				UI_Def_Arrow_Indicator[i].SetActive(false);
			}	
			for (int i=0; i<UI_Def_Excape_Indicator.Length; ++i) {
				UI_Def_Excape_Indicator[i].SetActive(false);
			}
			
			
			UI_LockOn.SetActive(false);
			UI_Btn_M60.gameObject.SetActive(false);
			UI_Def_SurvivorCount.SetActive(false);
			UI_DefHP_Icon.SetActive(false);
			UI_DefHP_Icon2.SetActive(false);
			UI_HP.SetActive(false);
			UI_Def_HP.SetActive(false);
			UI_Def_HP2.SetActive(false);
			
			UI_BerserkerGage.SetActive(false);
			UI_StageLevelContainer.SetActive(false);
			// Defence is the only mode in which the reload container and the zoom button start
			// visible. The player HP bar is also turned off first and back on later in this
			// branch.
			UI_Btn_ReloadContainer.SetActive(true);
			UI_SmashBatContainer.SetActive(false);
			UI_ZoomButton.SetActive(true);
			
			UI_Btn_Reload.SetActive(true);
			UI_Game_Score.SetActive(true);
			UI_Btn_WeaponChange.SetActive(true);
			UI_HP.SetActive(true);
			UI_Def_Wall_Indicator.SetActive(false);
			UI_Def_Wall_Indicator2.SetActive(false);
			UI_PVP_BulletGage.SetActive(false);
			UI_PVP_Speed.SetActive(false);
			UI_PVP_Timer.SetActive(false);
			UI_PVP_Lane.SetActive(false);
			UI_PVP_Rank.SetActive(false);
			UI_PVP_MiniMap.SetActive(false);
			UI_PVP_BackRival1.SetActive(false);
			UI_PVP_BackRival2.SetActive(false);
			UI_PVP_FrontRival1.SetActive(false);
			UI_PVP_FrontRival2.SetActive(false);
			UI_PVP_Nitro_Container.SetActive(false);
			UI_PVP_TimerContainer.SetActive(false);
			UI_PVP_ItemBtn.SetActive(false);
			UI_Def_Notice.gameObject.SetActive(false); // 좀비디펜스 공지창 비활성화
			UI_Def_Rescue.gameObject.SetActive(false); // 좀비디펜스 구출창 비활성화
			UI_Def_Result.gameObject.SetActive(false); // 좀비디펜스 결과창 비활성화
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE) {
			// The metal-zombie mode replaces the reload button and its container with the M60
			// button, which is turned on at the end of this branch.
			UI_LockOn.SetActive(false);
			UI_ZoomButton.SetActive(false);
			for (int i=0; i<UI_Def_Survivor_Indicator.Length; ++i) {
				UI_Def_Survivor_Indicator[i].SetActive(false);
			}
			for (int i=0; i<UI_Def_Zombie_Indicator.Length; ++i) {
				UI_Def_Zombie_Indicator[i].SetActive(false);
			}		
			for (int i=0; i<UI_Def_Arrow_Indicator.Length; ++i) {
				UI_Def_Arrow_Indicator[i].SetActive(false);
			}	
			for (int i=0; i<UI_Def_Excape_Indicator.Length; ++i) {
				UI_Def_Excape_Indicator[i].SetActive(false);
			}
			UI_Def_SurvivorCount.SetActive(false);
			UI_DefHP_Icon.SetActive(false);
			UI_DefHP_Icon2.SetActive(false);
			UI_Def_Wall_Indicator.SetActive(false);
			UI_Def_Wall_Indicator2.SetActive(false);
			UI_Def_HP.SetActive(false);
			UI_Def_HP2.SetActive(false);
			UI_PVP_Speed.SetActive(false);
			UI_PVP_Timer.SetActive(false);
			UI_PVP_BulletGage.SetActive(false);
			UI_PVP_Lane.SetActive(false);
			UI_PVP_Rank.SetActive(false);
			UI_PVP_MiniMap.SetActive(false);
			UI_PVP_BackRival1.SetActive(false);
			UI_PVP_BackRival2.SetActive(false);
			UI_PVP_FrontRival1.SetActive(false);
			UI_PVP_FrontRival2.SetActive(false);
			UI_PVP_Nitro_Container.SetActive(false);
			UI_PVP_TimerContainer.SetActive(false);
			UI_PVP_ItemBtn.SetActive(false);
			UI_Def_Notice.gameObject.SetActive(false); // 좀비디펜스 공지창 비활성화
			UI_Def_Rescue.gameObject.SetActive(false); // 좀비디펜스 구출창 비활성화
			UI_Def_Result.gameObject.SetActive(false); // 좀비디펜스 결과창 비활성화
			UI_Btn_Reload.gameObject.SetActive(false);
			UI_Btn_ReloadContainer.gameObject.SetActive(false);
			UI_Btn_M60.gameObject.SetActive(true);
		}
		else {
			// Covers every mode not matched above. Reload, score and weapon-change widgets are
			// left in their scene state, and only the defence and PVP groups are forced off.
			UI_LockOn.gameObject.SetActive(false);
			UI_Btn_M60.gameObject.SetActive(false);
			UI_ZoomButton.SetActive(false);
			//Def
			for (int i=0; i<UI_Def_Survivor_Indicator.Length; ++i) {
				UI_Def_Survivor_Indicator[i].SetActive(false);
			}
			for (int i=0; i<UI_Def_Zombie_Indicator.Length; ++i) {
				UI_Def_Zombie_Indicator[i].SetActive(false);
			}		
			for (int i=0; i<UI_Def_Arrow_Indicator.Length; ++i) {
				UI_Def_Arrow_Indicator[i].SetActive(false);
			}	
			for (int i=0; i<UI_Def_Excape_Indicator.Length; ++i) {
				UI_Def_Excape_Indicator[i].SetActive(false);
			}
			UI_Def_SurvivorCount.SetActive(false);
			UI_DefHP_Icon.SetActive(false);
			UI_DefHP_Icon2.SetActive(false);
			UI_Def_Wall_Indicator.SetActive(false);
			UI_Def_Wall_Indicator2.SetActive(false);
			UI_Def_HP.SetActive(false);
			UI_Def_HP2.SetActive(false);
			//Common
			UI_PVP_Speed.SetActive(false);
			UI_PVP_Timer.SetActive(false);
			UI_PVP_BulletGage.SetActive(false);
			UI_PVP_Lane.SetActive(false);
			UI_PVP_Rank.SetActive(false);
			UI_PVP_MiniMap.SetActive(false);
			UI_PVP_BackRival1.SetActive(false);
			UI_PVP_BackRival2.SetActive(false);
			UI_PVP_FrontRival1.SetActive(false);
			UI_PVP_FrontRival2.SetActive(false);
			UI_PVP_Nitro_Container.SetActive(false);
			UI_PVP_TimerContainer.SetActive(false);
			UI_PVP_ItemBtn.SetActive(false);
			UI_Def_Notice.gameObject.SetActive(false); // 좀비디펜스 공지창 비활성화
			UI_Def_Rescue.gameObject.SetActive(false); // 좀비디펜스 구출창 비활성화
			UI_Def_Result.gameObject.SetActive(false); // 좀비디펜스 결과창 비활성화
		}

		// Runs after the mode branch in every mode. It fills the first notice panel's label even
		// when the defence notice is hidden, so it is ready if ShowDefNotice_Cont later shows
		// panel 1.
		UI_Def_Notice.transform.Find("Notice/Not_01/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5262);
	}
	
	
	/// <summary>
	/// Returns every transient popup, banner and test label to its idle state and clears the shot
	/// and hon counters. Initialize calls it last; since it is public, it can also be called
	/// between rounds.
	/// </summary>
	public void Reset()
	{
		StageFail.SetActive(false);
		StageClear.SetActive(false);
		StageStart.SetActive(false);
		AllLevelClear.SetActive(false);
		UI_Combo_Container.SetActive(false);
		
		// The all-kill widget stays active but is pushed to z 10000. SetAllKill_Cont puts z back
		// to 0 when the effect plays, so showing and hiding happen by depth rather than by
		// SetActive.
		UI_AllKill.SetActive(true);
		Vector3 Pos = UI_AllKill.transform.position;
		Pos.z = 10000.0f;
		UI_AllKill.transform.position = Pos;
		UI_Avoid.SetActive(false);
		UI_AutoDefenceStr.SetActive(false);
		UI_KaliDodgeObj.SetActive(false);
		UI_SajaBlessObj.SetActive(false);
		UI_ItemAddScore.SetActive(false);
		UI_ExitZombieHit.SetActive(false);
		
		UI_Reload_ReloadLabel.SetActive(false);
		UI_SmashBat.SetActive(false);
		UI_SmashBatSize.SetActive(false);
		UI_GetAmmo.SetActive(false);
		UI_SlopeDown_Warning.SetActive(false);
		UI_SlopeDown_Charge.SetActive(false);
		UI_CrossHair_Reload.SetActive(false);
		UI_CrossHair_WeaponChange.SetActive(false);
		UI_BerserkerMark.SetActive(false);
		UI_Tutorial.SetActive(false);
		UI_CleanTime.SetActive(false);		
		
		UI_Regenerate_Magazine.SetActive(false);
		UI_Regenerate_Ammo.SetActive(false);
		HitArrow.SetActive(false);
		
		UI_ClearScoreText.SetActive(false);
		UI_StartCount.SetActive(false);
		
		UI_HostAlarm.SetActive(false);
		UI_HostSuccess.SetActive(false);
		
		UI_PVP_Finish.SetActive(false);
		UI_PVP_Ready.SetActive(false);
		UI_PVP_GoalIn.SetActive(false);
		UI_PVP_OverTake.SetActive(false);
		UI_PVP_Count.SetActive(false);
		UI_PVP_GoalInRank.SetActive(false);
		UI_PVP_GameEnd.SetActive(false);
		
		UI_PVP_CharacterText1.SetActive(false);
		UI_PVP_CharacterText2.SetActive(false);
		

		// The test labels are blanked here and the counters zeroed a few lines below, so the next
		// SetShotCount or AddHonCount starts counting from zero.
		UI_TestShotCount.transform.FindChild("Head").GetComponent<UILabel>().text = "";
		UI_TestShotCount.transform.FindChild("Body").GetComponent<UILabel>().text = "";
		UI_TestShotCount.transform.FindChild("Leg").GetComponent<UILabel>().text = "";

		UI_TestHonCount.transform.FindChild("Hon").GetComponent<UILabel>().text = "";
		UI_TestHonCount.transform.FindChild("HP").GetComponent<UILabel>().text = "";
		
		m_HonCount 		= 0;
		m_HPCount 		= 0;
			
		ShotCount1 = 0;
		ShotCount2 = 0;
		ShotCount3 = 0;
			
		// Stops any reload-alarm flicker left over from the previous round. SetReloadAlarm turns
		// it back on.
		UI_ReloadAlarm.GetComponent<CP_VisibleFlicker>().SetEnable(false);

		Set_AlarmMsg("");
		
		//게임모드별 Viusal조정 함수
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE) 
		{
			// The berserker gauge is hidden for mission, dungeon, PVP, infinity and defence. Every
			// other mode shows it.
			UI_BerserkerGage.SetActive(false);
		}
		else
		{
			UI_BerserkerGage.SetActive(true);
		}
	}
	
	void Update()
	{
		// Time only accumulates while a combo is running. For example, kills at 0 s, 1 s and 2.5 s
		// give counts 1, 2 and 3. If no kill follows before 5.5 s, the elapsed time passes 3
		// seconds and the next kill starts again at 1.
		if (m_SkyComboCount != 0) {
		m_ElapsedTime_SkyCombo += Time.deltaTime;
		}
		if (m_ElapsedTime_SkyCombo > 3.0f) {
			m_ElapsedTime_SkyCombo = 0.0f;
			m_SkyComboCount = 0;
		}
	}
	
	public override void Initialize()
	{
		// Base initialisation runs before any button is registered.
		base.Initialize();
		
		// Each listed object is handed to the UI manager's button-down check list. The child paths
		// ("Btn_Reload", "Button", "ReloadContainer/Btn_Reload") must exist under the referenced
		// objects or FindChild returns null.
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_Btn_ReloadContainer.transform.FindChild("Btn_Reload").gameObject);
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_Pause);
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_Btn_WeaponChange.transform.FindChild("Button").gameObject);
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_Btn_CameraChange);
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_SmashButton);	
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_ZoomButton2);	
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_LockOn.transform.FindChild("Button").gameObject);
		ObjectManagerScript.UIManagerScript.AddButtonDownCheckList(UI_Btn_M60.transform.FindChild("ReloadContainer/Btn_Reload").gameObject);
		
		// The headshot, combo and survivor effects live under the shared 2D effect object rather
		// than in this HUD. This must run before SetHeadShot or SetDieCombo is called.
		UI_HeadShot_Maker = ObjectManagerScript._2DEffect.transform.FindChild("UI_HeadShot").gameObject;
		UI_HeadShot_Maker.SetActive(true);
		
		// Kill Combo UI
		UI_DieCombo = ObjectManagerScript._2DEffect.transform.FindChild("UI_DieCombo").gameObject;
		UI_Survivor = ObjectManagerScript._2DEffect.transform.FindChild("UI_Survivor").gameObject;

		// 초기화시에 사용할 함수 호출
		Reset();
	}

	void OnRestart()
	{
		// The camera is reset before the round restarts. RestartRound is reached by name through
		// SendMessage, so renaming that method breaks restarting without any compile error.
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetStart();
		ObjectManagerScript.RoundManagerScript.SendMessage("RestartRound");
	}
	
	public void CheckLeftHandMode()
	{
		// In left-hand mode the item, reload and weapon-change buttons all anchor at x offset
		// -0.2. Otherwise the item and reload buttons sit at 0.45 and the weapon-change button at
		// 0.05.
		if (DataManager.Instance().m_MyGameOption.m_GameOption.m_LeftHandMode) {
			UI_PVP_ItemBtn.GetComponent<UIAnchor>().relativeOffset.x 		= -0.2f;
			UI_Btn_Reload.GetComponent<UIAnchor>().relativeOffset.x 		= -0.2f;
			UI_Btn_WeaponChange.GetComponent<UIAnchor>().relativeOffset.x 	= -0.2f;
		}
		else {
			UI_PVP_ItemBtn.GetComponent<UIAnchor>().relativeOffset.x 		= 0.45f;
			UI_Btn_Reload.GetComponent<UIAnchor>().relativeOffset.x 		= 0.45f;
			UI_Btn_WeaponChange.GetComponent<UIAnchor>().relativeOffset.x 	= 0.05f;
		}
	}
	
	public void AddHonCount(float Hon)
	{
		// The Hon label shows only the latest increment, while the HP label shows both totals. For
		// example, AddHPCount(100) followed by two AddHonCount(5) calls leaves "5" and "10/100".
		UI_TestHonCount.transform.FindChild("Hon").GetComponent<UILabel>().text = Hon.ToString();
		m_HonCount += Hon;
		
		UI_TestHonCount.transform.FindChild("HP").GetComponent<UILabel>().text = m_HonCount.ToString() + "/" + m_HPCount.ToString();
	}
	
	public void AddHPCount(float HP)
	{
		// Updates the same "hon/hp" label that AddHonCount writes, so the two totals always appear
		// together.
		m_HPCount += HP;
		UI_TestHonCount.transform.FindChild("HP").GetComponent<UILabel>().text =  m_HonCount.ToString() + "/" + m_HPCount.ToString();		
	}
	
	public void SetShotCount(int Type)
	{
		// Counting is switched on by the m_IsZombieShotCount flag of the Game2 component on the
		// object named "Game". That object must exist, because GameObject.Find returns null
		// otherwise. The lookup is repeated on every call.
		if (GameObject.Find("Game").GetComponent<Game2>().m_IsZombieShotCount == false)
			return;
		
		// Type 1, 2 and 3 map to the Head, Body and Leg labels. Any other value changes nothing.
		if (Type == 1)
		{			
			ShotCount1++;
			UI_TestShotCount.transform.FindChild("Head").GetComponent<UILabel>().text = ShotCount1.ToString();
		}
		
		if (Type == 2)
		{			
			ShotCount2++;
			UI_TestShotCount.transform.FindChild("Body").GetComponent<UILabel>().text = ShotCount2.ToString();
		}
		
		if (Type == 3)
		{						
			ShotCount3++;
			UI_TestShotCount.transform.FindChild("Leg").GetComponent<UILabel>().text = ShotCount3.ToString();
		}
	}
	/*
	////////////////////
	// GameMode Text Setting //
	///////////////////
	*/
	public void SetCurrentStage(int Difficult,int CurrentStage)
	{
		// Sets the mode title for mission or defence, dungeon and survival. Other modes keep
		// whatever title the label already had.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE) 
		{
			UI_StageLevelLabel.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4006);// "미션";
		}
		else if	(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			UI_StageLevelLabel.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1013);//"일반";
		}
		else if	(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			UI_StageLevelLabel.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25180);// "2.5D 모드";
		}
		
		// Turned back on here because SetTutorialStageText hides it.
		UI_StageLevelText.SetActive(true);
		
		// A difficulty of 0 shows the bare stage number. Otherwise the format is
		// "difficulty-stage", so Difficult 2 and stage 5 show "2-5".
		if (Difficult == 0)
		{
			UI_StageLevelText.GetComponent<UILabel>().text = CurrentStage.ToString();	
		} 
		else 
		{
			UI_StageLevelText.GetComponent<UILabel>().text = Difficult.ToString() + "-" + CurrentStage.ToString();	
		}
	}
	
	public void SetTutorialStageText()
	{
		// The stage number is hidden for the tutorial. The next SetCurrentStage call shows it
		// again.
		UI_StageLevelLabel.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1017);//"튜토리얼";
		UI_StageLevelText.SetActive(false);
	}
	
	public void SetCurrentBulletType(int Type) 
	{ 
		// Types 0 to 3 choose which of the four ammo widgets are visible. Any other value leaves
		// them all as they were.
		if(Type == 0) //Normal
		{
			UI_Reload_Bullet_Count.SetActive(true);
			UI_Reload_Bullet_Count_Max.SetActive(true);
			UI_Reload_Unlimited_Magazine.SetActive(false);
			UI_Reload_Unlimited_Ammo.SetActive(false);			
		}
		else if (Type == 1) //Unlimited Magazine
		{
			UI_Reload_Bullet_Count.SetActive(false);
			UI_Reload_Bullet_Count_Max.SetActive(true);
			// Only types 1 and 3 check the player's power-up item. While it is active, the
			// unlimited-magazine badge is neither shown nor hidden here, so it keeps its previous
			// state.
			if (ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item() == false) {
				UI_Reload_Unlimited_Magazine.SetActive(true);
			}			
			UI_Reload_Unlimited_Ammo.SetActive(false);			
		}
		else if (Type == 2) //Unlimited Ammo
		{
			UI_Reload_Bullet_Count.SetActive(true);
			UI_Reload_Bullet_Count_Max.SetActive(false);
			UI_Reload_Unlimited_Magazine.SetActive(false);
			UI_Reload_Unlimited_Ammo.SetActive(true);			
		}
		else if (Type == 3) //Unlimited
		{
			UI_Reload_Bullet_Count.SetActive(false);
			UI_Reload_Bullet_Count_Max.SetActive(false);
			if (ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item() == false) {
				UI_Reload_Unlimited_Magazine.SetActive(true);
			}			
			UI_Reload_Unlimited_Ammo.SetActive(true);	
		}
	}
	
	public void SetCurrentBullet(int CurrentBullet,int MaxMagazine) 
	{
		//PVP와 무한모드에서는 자동으로 재장전이 이뤄짐.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP ||
		    DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY) {
			UI_PVP_BulletGage.GetComponent<UISlider>().value = CurrentBullet / (float)MaxMagazine;
		}
		else {
			UI_Reload_Bullet_Count.GetComponent<UILabel>().text = CurrentBullet.ToString();	
			// Replays the TweenScale already on the count label, using that component's own
			// duration, so the number animates on every bullet change.
			UITweener.Begin<TweenScale>(UI_Reload_Bullet_Count, UI_Reload_Bullet_Count.GetComponent<TweenScale>().duration);
			// Redraws the weapon panel from the stored weapon ID on every bullet update.
			// ChangeBulletImage also hides the reload label.
			ChangeBulletImage(m_CurrentBulletState);
			
			// A MaxMagazine of 0 leaves the fill bar as it was. Otherwise 12 of 30 gives a fill of
			// 0.4.
			if (MaxMagazine != 0) {
				UI_Reload_Bullet_ProcessBar.GetComponent<UISprite>().fillAmount = CurrentBullet / (float)MaxMagazine;
			}
		}
	}
	

	public void SetMaxBullet(int MaxBullet) 
	{
		UI_Reload_Bullet_Count_Max.GetComponent<UILabel>().text = MaxBullet.ToString();
	}
	
	
	/*
	////////////////////
	// 2D Effect Setting //
	///////////////////
	*/
	
	public void SetHeadShot(bool Enable, Vector3 target, int Score)
	{
		// Order matters here: the marker is enabled at the target first, then gets its score, and
		// only then starts animating.
		UI_HeadShot_Maker.GetComponent<HeadShotUI>().SetEnable(Enable, target);
		UI_HeadShot_Maker.GetComponent<CP_ImageNumber>().SetNumber(Score);
		UI_HeadShot_Maker.GetComponent<HeadShotUI>().StartAnimation();
	}
	
	public void SetDieCombo(bool Enable, Transform _Trans, int Score, bool IsSkyZombie=false)
	{
		// Every kill restarts the 3-second window that Update checks before the counter is
		// incremented.
		m_ElapsedTime_SkyCombo = 0.0f;
		m_SkyComboCount += 1;
		UI_DieCombo.GetComponent<DieComboUI>().SetEnable(Enable, _Trans, m_SkyComboCount, IsSkyZombie);
		UI_DieCombo.GetComponent<CP_ImageNumber>().SetNumber(Score);
		UI_DieCombo.GetComponent<DieComboUI>().StartAnimation();
		
		// The sound tier follows the combo count: counts 1 to 2 play good_01, counts 3 to 4 play
		// good_02, and 5 or more play good_03.
		if (m_SkyComboCount <= 2) {
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_good_01);
		}
		else if (m_SkyComboCount <= 4) {
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_good_02);
		}
		else {
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_good_03);
		}
	}
	
	public void SetCrossHairGunNumber(int GunNum)
	{
	}
	
	public void SetCrossHairReload(bool visible, float ReloadTime = 0.0f)
	{
		// The false branch hides UI_CrossHair_WeaponChange. The true branch only calls
		// StartAnimation on its CrossHairWeaponChange component and does not call SetActive(true)
		// here.
		if (visible == false)
		{
			UI_CrossHair_WeaponChange.SetActive (false);
		}
		else
		{
			UI_CrossHair_WeaponChange.GetComponent<CrossHairWeaponChange> ().StartAnimation (ReloadTime);
		}
	}
	
	public void SetCrossHairChangeWeapon(bool visible, float ChangeTime = 0.0f)
	{
		// The false branch hides UI_CrossHair_Reload. The true branch only calls StartAnimation on
		// its CrossHairReload component with ChangeTime.
		if (visible == false)
		{
			UI_CrossHair_Reload.SetActive (false);
		}
		else
		{
			UI_CrossHair_Reload.GetComponent<CrossHairReload> ().StartAnimation (ChangeTime);
		}
	}
	
	public void SetBerserkerMark()
	{
		UI_BerserkerMark.GetComponent<BerserkerMark>().StartAnimation ();
	}

	public void SetGetAmmo(DropItem.eITEM_TYPE Type)
	{
	}
	
	IEnumerator SetGetAmmo_Cont(DropItem.eITEM_TYPE Type)
	{	
		// The popup starts below its resting place at anchor y -0.7 and rises one anchor unit per
		// second. It takes about 0.29 s to reach -0.41, stays for 1.5 s, and then slides back down
		// before deactivating.
		UI_GetAmmo.GetComponent<UIAnchor>().relativeOffset.y = -0.7f;
					
		// Only item types with a case here turn on an icon. No icon is turned off, so icons
		// switched on by earlier runs stay active.
		switch (Type)
		{
		case DropItem.eITEM_TYPE.HP_Burger:
			UI_GetAmmo.transform.FindChild("Pop_Contents/Item_Burger").gameObject.SetActive(true);	
				break;
		case DropItem.eITEM_TYPE.HP_Meat:
			UI_GetAmmo.transform.FindChild("Pop_Contents/Item_Meat").gameObject.SetActive(true);	
				break;
		case DropItem.eITEM_TYPE.PowerShot:
			UI_GetAmmo.transform.FindChild("Pop_Contents/Item_Chilli").gameObject.SetActive(true);	
				break;
		case DropItem.eITEM_TYPE.Reload:
			UI_GetAmmo.transform.FindChild("Pop_Contents/Item_Reload").gameObject.SetActive(true);	
				break;
		case DropItem.eITEM_TYPE.Smash:
			UI_GetAmmo.transform.FindChild("Pop_Contents/Item_Bat").gameObject.SetActive(true);	
				break;
		}
		
		while (true) {
		UI_GetAmmo.GetComponent<UIAnchor>().relativeOffset.y += Time.deltaTime;
		if(UI_GetAmmo.GetComponent<UIAnchor>().relativeOffset.y >= -0.41f)
			break;
		yield return null;
		}
		
		yield return new WaitForSeconds(1.5f);
		
		while (true) {
		UI_GetAmmo.GetComponent<UIAnchor>().relativeOffset.y -= Time.deltaTime;
		if(UI_GetAmmo.GetComponent<UIAnchor>().relativeOffset.y <= -0.7f)
			break;
		yield return null;
		}
		UI_GetAmmo.SetActive(false);
	}
	
	/*
	////////////////////
	// UI Setting //
	///////////////////
	*/
	public void SetComboCount(int ComboCount, int Score) 
	{
		// Combo counts are forwarded only while the clean-time panel is showing. Otherwise they
		// are dropped.
		if (UI_CleanTime.activeSelf) { 
		    UI_CleanTime.GetComponent<UI_CleanTime>().SetComboCount(ComboCount, Score); 
		}
	}
	
	public void StartCleanTime() 
	{
		// The object is activated before StartAnimation so that the animation component is running
		// when it starts.
		UI_CleanTime.SetActive(true); 
		UI_CleanTime.GetComponent<UI_CleanTime>().StartAnimation(); 
	}
		
	public void EndCleanTime() 
	{ 
		// Clearing the combo count means the next SetDieCombo starts again at 1 and the lowest
		// sound tier.
		m_SkyComboCount = 0; 
		// EndAnimation is skipped if the panel is already inactive, but the feedback sound always
		// plays.
		if (UI_CleanTime.activeSelf) {
			UI_CleanTime.GetComponent<UI_CleanTime>().EndAnimation(); 
		}
		
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_great);
	}
	
	public void SetAllKill(float Score, bool IsBerserkerMode)
	{
		// The whole effect is skipped when the stage manager is in its berserker variant.
		if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == true)
			return;
		//PVP일시엔 승리 순위 보너스 점수 획득.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
			// The passed score is replaced in PVP, so callers there do not need to supply the
			// bonus.
			Score = ObjectManagerScript.PlayerScript.m_PVP_AllClearBonus;
		}
		StartCoroutine(SetAllKill_Cont(Score, IsBerserkerMode));
	}
	
	private IEnumerator SetAllKill_Cont(float Score, bool IsBerserkerMode)
	{
		// 모든좀비 처치 처리와 UI연출과의 데이타 이슈를 만들지 않기 위해 0.1초 정도 딜레이를 부여한다.
		yield return new WaitForSeconds(0.1f);
		
		// Undoes the z 10000 that Reset applied, which brings the all-kill widget back into view.
		Vector3 _Pos = UI_AllKill.transform.position;
		_Pos.z = 0;
		UI_AllKill.transform.position = _Pos;
		
		// The float score is truncated to an int for the image number, so 120.9 shows as 120.
		UI_AllKill.GetComponent<CP_ImageNumber>().SetNumber((int)Score);
		UI_AllKill.GetComponent<UI_AllClear>().StartAnimation(IsBerserkerMode);
		
		if( ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Dohee ){
			// Random.Range with int arguments excludes the upper bound. Range(0, 4) therefore
			// picks one of the four voice clips, and Range(0, 3) further down picks one of the
			// three generic clips.
			switch (UnityEngine.Random.Range (0, 4)) {
			case 0:
				ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.ve_dohee_Clear_1);
				break;
			case 1:		
				ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.ve_dohee_Clear_2);
				break;
			case 2:		
				ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.ve_dohee_Clear_3);
				break;
			case 3:		
				ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.ve_dohee_Clear_4);
				break;
			}
		}else if( ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow ){
			switch (UnityEngine.Random.Range(0, 4)) {
			case 0:
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_clear_01);
				break;
			case 1:
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_clear_02);
				break;
			case 2:
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_clear_03);
				break;
			case 3:
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_clear_04);
				break;
			
			}
		}else{
			switch (UnityEngine.Random.Range(0,3)) {
			case 0:
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_clear_1);
				break;
			case 1:
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_clear_2);
				break;
			case 2:
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_clear_3);
				break;
			}
		}
	}
	
	public void SetReloadAlarm(bool v)
	{
		// Turns the reload alarm's flicker on or off. Reset always turns it off.
		UI_ReloadAlarm.GetComponent<CP_VisibleFlicker>().SetEnable(v);
	}

	public void SetGameScore(int Score)
	{
		UI_Game_Score.GetComponent<UILabel>().text = Score.ToString();
	}
	
	public void OnReload()
	{
		// Taps are ignored while time is frozen, for example while the pause popup is open.
		if(Time.timeScale == 0.0f) return;
				
		Player player = ObjectManagerScript.PlayerScript;
		
		// player.ReLoad runs first. Reload() then plays the click and, outside PVP, calls
		// player.ReLoad again; in PVP it uses the PVP item instead.
		player.ReLoad();
		Reload();
	}
	
	/*
	////////////
	//버서커 모드//
	/////////////
	*/
	
	public void SetBerserkerMaxGage(float v)
	{
		// The berserker methods below are thin wrappers over the gauge's BerserkerGageUI
		// component. The gauge component keeps all the gauge state.
		UI_BerserkerGage.GetComponent<BerserkerGageUI>().SetMaxGage(v);
	}
	
	public void AddBerserkerGage(float v)
	{
		UI_BerserkerGage.GetComponent<BerserkerGageUI>().AddGage(v);
	}
	
	public void SetBerserkerGage(float Percent)
	{
		UI_BerserkerGage.GetComponent<BerserkerGageUI>().SetGage(Percent);
	}
	
	public void SetBerserkerDefaultGage()
	{
		UI_BerserkerGage.GetComponent<BerserkerGageUI>().SetDefaultGage();
	}
	
	public void BerserkerModeDisplayEnable(bool Enable)
	{
		// The widgets are moved 10000 units along local x instead of being deactivated. Calls must
		// alternate true and false: two true calls in a row leave them 20000 away, and one false
		// call no longer brings them back.
		if (Enable == true)
		{
			Vector3 Pos = UI_Btn_Reload.transform.localPosition;		
			Pos.x += 10000.0f;
			UI_Btn_Reload.transform.localPosition = Pos;
					
			// The grandparent of the progress marker is moved, so the whole stage-progress group
			// moves with it.
			Vector3 StageProcessPos = UI_StageProcess.transform.parent.parent.localPosition;		
			StageProcessPos.x += 10000.0f;
			UI_StageProcess.transform.parent.parent.localPosition = StageProcessPos;				

			Vector3 WeaponChangePos = UI_Btn_WeaponChange.transform.localPosition;		
			WeaponChangePos.x += 10000.0f;
			UI_Btn_WeaponChange.transform.localPosition = WeaponChangePos;
		}
		
		else
		{
			Vector3 Pos = UI_Btn_Reload.transform.localPosition;		
			Pos.x -= 10000.0f;
			UI_Btn_Reload.transform.localPosition = Pos;
						
			Vector3 StageProcessNum = UI_StageProcess.transform.parent.parent.localPosition;		
			StageProcessNum.x -= 10000.0f;
			UI_StageProcess.transform.parent.parent.localPosition = StageProcessNum;				
			
			Vector3 WeaponChangePos = UI_Btn_WeaponChange.transform.localPosition;		
			WeaponChangePos.x -= 10000.0f;
			UI_Btn_WeaponChange.transform.localPosition = WeaponChangePos;
		}
	}
	
	public void StartBerserkerGageAnimation()
	{
		UI_BerserkerGage.GetComponent<BerserkerGageUI>().StartBerserkerGageAnimation();
	}
	
	public bool IsBerserkerFullGage()
	{
		return UI_BerserkerGage.GetComponent<BerserkerGageUI>().IsFullGage();
	}	
	
	public void HPBarManage_Zero()
	{
		// The text and the bar are both zeroed directly, with no transition from the previous
		// value.
		UI_HP_Text.GetComponent<UILabel>().text = "0";				
		
		UI_HP.GetComponent<PlayerHPUI>().SetHPBar_Zero();		
	}
	
	public void HPBarManage_Max(float OriginalMax, float CurrentMax,int WallNum)
	{		
		// In both wall branches the scale goes to the player HP bar through HPBarManage_SetScale,
		// and only the max label differs by wall. For example, 150 of 100 gives scale 1.5. A
		// WallNum other than 1 or 2 does nothing.
		if(WallNum == 1){
			HPBarManage_SetScale(CurrentMax / OriginalMax);
			UI_Def_HP_Max_Text.GetComponent<UILabel>().text = ((int)CurrentMax).ToString();
		}else if(WallNum ==2)
		{
			HPBarManage_SetScale(CurrentMax / OriginalMax);
			UI_Def_HP2_Max_Text.GetComponent<UILabel>().text =  ((int)CurrentMax).ToString();
		}
	}
		
	public void HPBarManage_Max(float OriginalMax, float CurrentMax)
	{
		// The bar is scaled by the ratio of current to original maximum, and the label is
		// truncated. Original 100 and current 120.7 give scale 1.207 and the label "120".
		HPBarManage_SetScale(CurrentMax / OriginalMax);
		
		UI_HP_Max_Text.GetComponent<UILabel>().text = ((int)CurrentMax).ToString();
	}
	
	public void HPBarManage_SetScale(float ScaleValue)
	{
		UI_HP.GetComponent<PlayerHPUI>().SetScale(ScaleValue);
	}
	
	public void HPBarManage_Force(int Life,int WallNum,bool DefenceMode)
	{
		// Does nothing unless DefenceMode is true and WallNum is 1 or 2. Negative life is clamped
		// to 0 before both the label and the bar use it.
		if(DefenceMode){
			if(WallNum ==1){
				if(Life < 0)
				{
					Life = 0;
				}
				UI_Def_HP_Text.GetComponent<UILabel>().text = Life.ToString();
				UI_Def_HP.GetComponent<PlayerHPUI>().SetHPBar_Force_Def(Life,WallNum);
			}else if(WallNum == 2){
				if(Life < 0)
				{
					Life = 0;
				}
				UI_Def_HP2_Text.GetComponent<UILabel>().text = Life.ToString();						
				UI_Def_HP2.GetComponent<PlayerHPUI>().SetHPBar_Force_Def(Life,WallNum);
			}
		}
	}
	
	public void HPBarManage_Force(float Life)
	{
		// The label truncates toward zero, while the bar receives the unrounded float.
		UI_HP_Text.GetComponent<UILabel>().text = ((int)Life).ToString();
		
		UI_HP.GetComponent<PlayerHPUI>().SetHPBar_Force(Life);		
	}
	

	public void GunAbility_GunAbility_Adrenaline_AnimStart(float Energy)
	{
		// Both wall bars start the adrenaline animation together, whichever wall is currently in
		// use.
		UI_Def_HP.GetComponent<PlayerHPUI>().GunAbility_GunAbility_Adrenaline_AnimStart(Energy);
		UI_Def_HP2.GetComponent<PlayerHPUI>().GunAbility_GunAbility_Adrenaline_AnimStart(Energy);
	}
	
	public void HPBarManage(float PreLife, float NextLife,int WallNum, bool DefenceMode)
	{
		// Unlike HPBarManage_Force, any WallNum other than 1 goes to wall 2 here. Nothing happens
		// outside DefenceMode.
		if(DefenceMode){
			if(WallNum == 1){
				UI_Def_HP_Text.GetComponent<UILabel>().text = ((int)NextLife).ToString();
				
				UI_Def_HP.GetComponent<PlayerHPUI>().SetHPBar_Def(PreLife,NextLife,WallNum);
			}else{
				UI_Def_HP2_Text.GetComponent<UILabel>().text = ((int)NextLife).ToString();
				
				UI_Def_HP2.GetComponent<PlayerHPUI>().SetHPBar_Def(PreLife,NextLife,WallNum);
			}
		}
	}
	
	public void HPBarManage(float PreLife, float NextLife)
	{
		UI_HP_Text.GetComponent<UILabel>().text = ((int)NextLife).ToString();
		// Sets m_HPType to 1 on the player bar's PlayerHPUI before every update. SetHPBar then
		// animates from PreLife to NextLife.
		UI_HP.GetComponent<PlayerHPUI>().m_HPType = 1;
		UI_HP.GetComponent<PlayerHPUI>().SetHPBar(PreLife, NextLife);		
	}
	
	
	public void Set_WaveMsg(string msg)
	{
		UI_Wave.GetComponent<UILabel>().text = msg;
	}

	public void Set_AlarmMsg(string msg)
	{
		UI_Alarm.GetComponent<UILabel>().text = msg;
	}

	public IEnumerator Set_AlarmMsg2(string msg, float waitTime)
	{
		// This is an iterator, so callers must go through StartCoroutine, as SetPhoneNumber does;
		// calling it directly runs nothing. A waitTime of exactly -1 leaves the text in place, and
		// any other value clears the label after that many scaled seconds.
		UI_Alarm2.GetComponent<UILabel>().text = msg;
		
		if(waitTime == -1.0f)
			yield break;
		
		yield return new WaitForSeconds(waitTime);

		UI_Alarm2.GetComponent<UILabel>().text = "";
	}
	
	public IEnumerator Set_AlarmMsg3(string msg, float waitTime)
	{
		// Same contract as Set_AlarmMsg2, but for the third alarm label.
		UI_Alarm3.GetComponent<UILabel>().text = msg;
		
		if(waitTime == -1.0f)
			yield break;
		
		yield return new WaitForSeconds(waitTime);

		UI_Alarm3.GetComponent<UILabel>().text = "";
	}
	
	public void Set_GameTime(int time)
	{
		// Splits whole seconds into zero-padded minutes and seconds. For example, 125 gives "02"
		// and "05". Minutes above 99 simply print more digits.
		int min = time/60;
		int sec = time%60;
		
		string str = min.ToString();
		if(min < 10)
		{
			str = "0" + min.ToString();
		}
		
		UI_TimeMin.GetComponent<UILabel>().text = str;
		
		str = sec.ToString();
		if(sec < 10)
		{
			str = "0" + sec.ToString();
		}
				
		UI_TimeSec.GetComponent<UILabel>().text = str;
	}

	public void SetPhoneNumber( string Number )
	{
		// A wait time of -1 keeps the number on the second alarm label until something else
		// overwrites it.
		StartCoroutine(Set_AlarmMsg2(Number, -1.0f));
	}

	public void SetSajaBless()
	{
		// These popups are skipped while the HUD GameObject is inactive. The bless effect reuses
		// the UI_KaliDodge component for its animation.
		if( !gameObject.activeSelf ) return ;
		UI_SajaBlessObj.SetActive( true );
		UI_SajaBlessObj.GetComponent<UI_KaliDodge>().StartAnimation();
	}
	
	public void SetKaliDodge()
	{
		if( !gameObject.activeSelf ) return ;
		UI_KaliDodgeObj.SetActive( true );
		UI_KaliDodgeObj.GetComponent<UI_KaliDodge>().StartAnimation();
	}
	
	public void SetAvoid(int Score)
	{
		if( !gameObject.activeSelf ) return ;
		// The avoid score is suppressed while the dodge popup is active, so the two never show
		// together.
		if( UI_KaliDodgeObj.activeSelf ) return ;
		
		UI_Avoid.SetActive(true);
		UI_Avoid.GetComponent<CP_ImageNumber>().SetNumber(Score);
		UI_Avoid.GetComponent<UI_Avoid>().StartAnimation();
	}
	
	public void SetAutoDefenceStr()
	{
		// Follows the same inactive-HUD guard and UI_KaliDodge animation as SetSajaBless.
		if( !gameObject.activeSelf ) return ;
		UI_AutoDefenceStr.SetActive(true);
		UI_AutoDefenceStr.GetComponent<UI_KaliDodge>().StartAnimation();
	}
	
	public void SetHostWarning()
	{
		UI_HostAlarm.SetActive(true);
		UI_HostAlarm.GetComponent<UI_SlopeDown_Warning>().StartAnimation();
	}
	
	public void SetSlopeDownWarning( float SlopeDist )
	{
		// The coroutine is started by string name so that it could be stopped by name. Each call
		// starts an extra watcher.
		StartCoroutine( "SetSlopeDownWarning_Cont", SlopeDist );		
	}
	
	private IEnumerator SetSlopeDownWarning_Cont( float SlopeDist)
	{		
		while( true ) {
			// Polls every frame until the player's z enters the 30-unit window just before the
			// slope. With SlopeDist 200 that window is 170 to 200. If the player is already past
			// 200, the loop keeps polling.
			if(ObjectManagerScript.Player.transform.position.z >= (SlopeDist-30.0f))
			{
				if(ObjectManagerScript.Player.transform.position.z < SlopeDist)
				{
					// Inside the window the warning is shown once and the watcher ends. If the
					// stage already reports a downhill slope, it ends without showing anything.
					if(ObjectManagerScript.StageManagerScript.GetCurrentSlopeType() != Map.ESlopeType.Slope_Down)
					{
						UI_SlopeDown_Warning.SetActive (true);
						UI_SlopeDown_Warning.GetComponent<UI_SlopeDown_Warning>().StartAnimation();
					}
					else
					{
						yield break;
					}
					
					break;
				}
			}
			
			yield return null;
		}		
	}
	
	public void SetSlopeChargeWarning( float SlopeDist )
	{
		StartCoroutine( "SetSlopeChargeWarning_Cont", SlopeDist );		
	}
	
	private IEnumerator SetSlopeChargeWarning_Cont( float SlopeDist)
	{		
		while( true ) {
			// Same 30-unit window as the slope-down watcher. Here it shows the charge warning
			// unless the current slope is already Charge.
			if(ObjectManagerScript.Player.transform.position.z >= (SlopeDist-30.0f))
			{
				if(ObjectManagerScript.Player.transform.position.z < SlopeDist)
				{
					if(ObjectManagerScript.StageManagerScript.GetCurrentSlopeType() != Map.ESlopeType.Charge)
					{
						UI_SlopeDown_Charge.SetActive (true);
						UI_SlopeDown_Charge.GetComponent<UI_SlopeDown_Warning>().StartAnimation();
					}
					else
					{
						yield break;
					}
					
					break;
				}
			}
			
			yield return null;
		}		
	}
	
	public void SetItemAddScore(int Score)
	{		
		// The running fade is stopped by name first, so a new score restarts the full 0.4-second
		// display instead of being cut off by the old timer.
		StopCoroutine("SetItemAddScore_Cont");
		
		UI_ItemAddScore.SetActive(true);
		UI_ItemAddScore.transform.FindChild("Label_Score").GetComponent<UILabel>().text = Score.ToString();
		
		StartCoroutine("SetItemAddScore_Cont");		
	}
	
	public void SetExitZombieHit(int TextType)
	{
		// Uses the same stop-then-start pattern as SetItemAddScore, with a 5-second lifetime.
		StopCoroutine("SetExitZombieHit_Cont");
		UI_ExitZombieHit.SetActive(true);
		StartCoroutine("SetExitZombieHit_Cont");
	}
	
		
	IEnumerator SetExitZombieHit_Cont()
	{
		// Alpha stays at 1 until less than 0.2 s remain, then falls linearly: 0.1 s left gives
		// alpha 0.5. Without a CP_UI_Alpha component the widget is hidden at once.
		float LifeTime = 5.0f;
		CP_UI_Alpha CpAlpha = UI_ExitZombieHit.GetComponent<CP_UI_Alpha>();
		if (CpAlpha)
		{
			CpAlpha.SetAlpha(1.0f);			
			while (true) {				
				LifeTime -= Time.deltaTime;
				
				if(LifeTime < 0.2f)
				{	
					CpAlpha.SetAlpha(1.0f * (LifeTime/0.2f));
				}					
				
				if(LifeTime < 0.0f)
				{
					break;
				}			
				
				yield return null;
			}
		}
		
		UI_ExitZombieHit.SetActive(false);
	}
	
	IEnumerator SetItemAddScore_Cont()
	{
		// Uses the same fade rule over a 0.4-second life: fully opaque for the first 0.2 s, then
		// fading to 0.
		float LifeTime = 0.4f;
		CP_UI_Alpha CpAlpha = UI_ItemAddScore.GetComponent<CP_UI_Alpha>();
		if (CpAlpha)
		{
			CpAlpha.SetAlpha(1.0f);			
			while (true) {				
				LifeTime -= Time.deltaTime;
				
				if(LifeTime < 0.2f)
				{	
					CpAlpha.SetAlpha(1.0f * (LifeTime/0.2f));
				}					
				
				if(LifeTime < 0.0f)
				{
					break;
				}			
				
				yield return null;
			}
		}
		
		UI_ItemAddScore.SetActive(false);
	}
	
	public void SetWaterCount(int Count)
	{			
		// The count labels below are reached by fixed child names under each widget.
		UI_WaterCount.transform.FindChild("Label_WaterCount").GetComponent<UILabel>().text = Count.ToString();
	}
	
	public void SetBoxCount(int Count)
	{
		UI_BoxCount.transform.FindChild("Label_BoxCount").GetComponent<UILabel>().text = Count.ToString();
	}
	
	public void SetSurvivorCount(int Count)
	{
		UI_SurvivorCount.transform.FindChild("Label_RescueCount").GetComponent<UILabel>().text = Count.ToString();
	}
	
	public void Set_Combo(int ComboCount, int RewardScore = 0)
	{
	}
	
	public void Set_ComboAlarm()
	{
		// Plays the flicker on the combo container. Reset deactivates that container, so something
		// else must activate it for the flicker to be seen.
		UI_Combo_Container.GetComponent<ScalingFlicker>().Play();
	}
	
	public void SetGrenadeSize(int Size)
	{
		UI_Grenade.transform.FindChild("Count").GetComponent<UILabel>().text = Size.ToString();
	}
	
	public void SetShadowBladeSize(int Size)
	{
		UI_ShadowBlade.transform.FindChild("Count").GetComponent<UILabel>().text = Size.ToString();		
	}

	public void Grenade()
	{
		ObjectManagerScript.PlayerScript.PlayGrenade();
	}
	
	public void ShadowBlade()
	{
		ObjectManagerScript.PlayerScript.PlayShadowBlade();		
	}

	public void Reload()
	{
		// The click always plays. In PVP the button acts as the item button, and in every other
		// mode it reloads.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
			Player player = ObjectManagerScript.PlayerScript;
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
				player.UsePvpItem();
			}
			else {
				player.ReLoad();	
			}

	}
	
	public void M60Bomb()
	{
		// While the bomb mode is already active, further taps are ignored.
		if (ObjectManagerScript.PlayerScript.GetIsM60BombMode() == false)
		{
			ObjectManagerScript.PlayerScript.StartM60BombMode();
		}
		
	}
	
	public void OnWeaponChange()
	{
		// In PVP, weapon changes are blocked after the player reaches the goal and before the race
		// has really started.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
		if (ObjectManagerScript.StageManagerScript_PVP.GetIsPlayerGoalIn () == true || ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == false) {
				return;
			}
		}
		if(Time.timeScale == 0.0f) return;

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		Player player = ObjectManagerScript.PlayerScript;
		player.ChangeGun(true);
	}
	
	public void StopWeaponChange()
	{
	}
	
	public void OnCameraChange()
	{
		if(Time.timeScale == 0.0f) return;

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Switches the main camera with a 0.1 transition value, and only when time is not frozen.
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeCamera(0.1f);
	}
	
	void ChangeBulletImage_WeaponNumber(int Type)
	{
	}
	
	public void ChangeBulletImage(int Type) {
		
		// Type is a weapon ID. For any non-zero ID, the ability icon is named "abil" plus the
		// first ability's number padded to two digits: 7 gives "abil07" and 12 gives "abil12". A
		// gun with no abilities gets "abil00". ID 0 leaves the icon untouched.
		if (Type != 0) { //기본 무기가 아닐경우
			GunAbility[] CurGunAbilitys = ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_GunAbilityList;
			if(CurGunAbilitys.Length != 0)
			{
				WeaponDisplay_GunAbility.SetActive (true);	
				string Tex = "abil";	
				int AbilityNum = (int)CurGunAbilitys[0].GetAbilityType();
				if(AbilityNum < 10)
				{
					Tex += "0";
				}
				Tex+=AbilityNum.ToString();
				
				WeaponDisplay_GunAbility.GetComponent<UISprite>().spriteName = Tex;
			}
			else
			{
				WeaponDisplay_GunAbility.SetActive (true);
				WeaponDisplay_GunAbility.GetComponent<UISprite>().spriteName = "abil00";
			}
		}
		
		int GunNum = ObjectManagerScript.PlayerScript.GetCurrentGunNumber();
		
		WeaponNumber.GetComponent<UILabel>().text = GunNum.ToString();
		ChangeBulletImage_WeaponNumber(Type);
		
		// Stored so that the bullet, reload and power-shot updates can redraw this panel later.
		m_CurrentBulletState = Type;
		
		UI_Reload_ReloadLabel.SetActive(false);
		
		bool HandHun = false;
		
		// IDs 401 to 500 use the handgun sprite slot. All other IDs use the main-gun slot.
		if (Type >= 401 && Type < 501)
		{
			HandHun = true;
		}
		
		string FindStrName = "";
		
		WeaponList.WeaponInfo _WeaponInfo = DataManager.Instance().m_WeaponList.GetWeaponInfoByID((EWeaponName)Type);
		// If the ID is not in the weapon list, the name becomes empty and the sprites and gun-name
		// label keep their previous values.
		if(_WeaponInfo != null)
		{
			FindStrName = _WeaponInfo.Name;
		}
		
		if (HandHun == true)
		{
			WeaponDisplay_CurrentGun.SetActive (false);
			WeaponDisplay_HandGun.SetActive (true);
			if(_WeaponInfo != null)
			{
				WeaponDisplay_HandGun.GetComponent<UISprite>().spriteName = _WeaponInfo.spriteName;
				WeaponDisplay_GunName.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)_WeaponInfo.WeaponID);
			}
			
			WeaponName.GetComponent<UILabel>().text = FindStrName;				
		}
		else
		{
			WeaponDisplay_CurrentGun.SetActive (true);
			WeaponDisplay_HandGun.SetActive (false);
			if(_WeaponInfo != null)
			{
				WeaponDisplay_CurrentGun.GetComponent<UISprite>().spriteName = _WeaponInfo.spriteName;
				WeaponDisplay_GunName.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)_WeaponInfo.WeaponID);
			}
						
			WeaponName.GetComponent<UILabel>().text = FindStrName;								
		}
		
		// ID 2001 has no list-driven name here. It gets a fixed sprite, and the gun-name label
		// gets a localized text, while WeaponName keeps the name set above.
		if(Type == 2001)
		{
			FindStrName = LocalizationTable.GetLocalizationText(25181);//"특수 폭탄";
			WeaponDisplay_CurrentGun.GetComponent<UISprite>().spriteName = "Gun_SMG_N60";
			WeaponDisplay_GunName.GetComponent<UILabel>().text = FindStrName;
		}
		
		WeaponDisplay_CurrentGun.GetComponent<UISprite>().MakePixelPerfect();
		WeaponDisplay_HandGun.GetComponent<UISprite>().MakePixelPerfect();
		// 무기 이미지 Pixel Perfect로 셋팅하면 서 커진 문제 픽스.
		
		Vector3 ScaleVector3 = Vector3.one;
		
		ScaleVector3.x = 0.8f;		
		ScaleVector3.y = 0.8f;
		
		WeaponDisplay_CurrentGun.transform.localScale = ScaleVector3;
		WeaponDisplay_HandGun.transform.localScale = ScaleVector3;		 
		
	}
	
	public void SetReloadText(bool v)
	{
		// The reload label replaces the bullet count, and the rotate image plays its
		// "UI_WeaponChange" clip once at normal speed through the legacy Animation component.
		if(v){
			UI_Reload_ReloadLabel.SetActive(true);
			UI_Reload_ReloadLabel.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5240);//"재장전";
			UI_Reload_Bullet_Count.SetActive (false);
			UI_Reload_RotateImage.animation.wrapMode = WrapMode.Once;
			UI_Reload_RotateImage.animation["UI_WeaponChange"].speed = 1.0f;
			UI_Reload_RotateImage.animation.Play("UI_WeaponChange");
		}
		else
		{			
			// ChangeBulletImage hides the reload label. The clip is then parked at time 0 with
			// speed 0, so the rotate image returns to its first frame.
			ChangeBulletImage(m_CurrentBulletState);
			UI_Reload_Bullet_Count.SetActive (true);			
			
			UI_Reload_RotateImage.animation["UI_WeaponChange"].time = 0.0f;
			UI_Reload_RotateImage.animation["UI_WeaponChange"].speed = 0.0f;
			UI_Reload_RotateImage.animation.Play("UI_WeaponChange");		
		}
	}
	
	public void SetPowerShotText(bool v)
	{
		if(v){
			UI_Reload_ReloadLabel.SetActive(true);
			UI_Reload_ReloadLabel.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25182);//"파워샷";
			UI_Reload_Bullet_Count.SetActive (false);
			// Also hides the unlimited-magazine badge. The false branch does not restore that
			// badge, which SetCurrentBulletType controls.
			UI_Reload_Unlimited_Magazine.SetActive(false);
		}
		else
		{
			ChangeBulletImage(m_CurrentBulletState);
			UI_Reload_Bullet_Count.SetActive (true);
		}
	}
	
	public void SetSmashBatImage(int Size)
	{
		// A size of 0 hides both the bat icon and its count. Any other value shows both with the
		// number.
		if (Size == 0) {
			UI_SmashBat.SetActive (false);
			UI_SmashBatSize.SetActive (false);
		} else {
			UI_SmashBat.SetActive (true);
			UI_SmashBatSize.SetActive (true);
			UI_SmashBatSize.GetComponent<UILabel>().text = Size.ToString();
		}
	}
	
	public void OnPlaySmash()
	{
		// The smash button does nothing in the metal-zombie mode, not even the click sound.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE) return;
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		Player player = ObjectManagerScript.PlayerScript;
		
		// The integer Range(0, 2) returns 0 or 1, so left and right smashes are equally likely.
		int Temp = Random.Range(0, 2);
		
		if(Temp == 0)
		{
			player.PlaySmash(ActionPlayer.EPlayerAction.eAction_SMASH_LEFT);
		}
		else
		{
			player.PlaySmash(ActionPlayer.EPlayerAction.eAction_SMASH_RIGHT);
		}
	}
	
	public void SetHitArrowPosition(float Angle)
	{
		// Stops the sweep of the previous hit before placing the arrow for the new one.
		StopCoroutine("SetHitArrowPosition_Cont");
		
		HitArrow.SetActive(true);
		
		Vector3 Rot = Vector3.zero;
		
		// Angle is measured clockwise from straight up on a 200-unit circle. Angle 0 puts the
		// arrow at (0, 200), and 90 puts it at (200, 0). The z rotation of 450 minus Angle keeps
		// it pointing along that direction.
		Rot.z = 360.0f - Angle + 90.0f;
		
		HitArrow.transform.localRotation = Quaternion.Euler(Rot);
		
		Vector3 Pos = Vector3.zero;
		
		Pos.x += Mathf.Sin(Mathf.Deg2Rad * Angle) * 200.0f;
		Pos.y += Mathf.Cos(Mathf.Deg2Rad * Angle) * 200.0f;
		
		HitArrow.transform.localPosition = Pos;
		
		StartCoroutine("SetHitArrowPosition_Cont", Angle);
	}
	
	IEnumerator SetHitArrowPosition_Cont(float Angle)
	{
		float DeltaTime = 0.0f;
		
		while (true) 
		{
			// The arrow sweeps toward the bottom at 50 degrees per second. Angles below 180
			// increase and the rest decrease.
			DeltaTime += Time.deltaTime * 50.0f;
			
			float NewAngle = Angle;
			
			if (Angle < 180.0f) 
			{
				NewAngle += DeltaTime;
			}
			else 
			{
				NewAngle -= DeltaTime;
			}
			
			// The sweep stops once the angle is within 135 to 225, and the arrow is then hidden.
			// Starting at 90 this takes 0.9 s, and starting at 300 it takes 1.5 s. An angle that
			// starts inside the range ends on the first frame.
			if (NewAngle >= 135.0f && NewAngle <= 225.0f) 
			{
				break;
			}
			
			Vector3 Rot = Vector3.zero;
		
			Rot.z = 360.0f - NewAngle + 90.0f;
		
			HitArrow.transform.localRotation = Quaternion.Euler(Rot);

			Vector3 Pos = Vector3.zero;
			
			Pos.x += Mathf.Sin(Mathf.Deg2Rad * NewAngle) * 200.0f;
			Pos.y += Mathf.Cos(Mathf.Deg2Rad * NewAngle) * 200.0f;

			HitArrow.transform.localPosition = Pos;
			
			yield return null;			
		}
		
		HitArrow.SetActive(false);
	}
	
	public void ShowStageStart(int Difficult, int LevelNum, bool IsSurvival) 
	{
		// Any round-clear score panel still showing is removed before the start banner plays.
		StopClearScoreText();
		StageStart.SetActive(true);
		StageStart.GetComponent<UI_StageStart>().StartAnimation(Difficult, LevelNum, IsSurvival);
	}
	
	public void ShowStageFailCancel()
	{
		// The fail animation is cancelled before the object is deactivated.
		StageFail.GetComponent<UI_StageFail>().AnimationCancel();
		StageFail.SetActive(false);
	}	
	
	public void ShowStageFail(bool IsSurvival) 
	{
		StageFail.SetActive(true);
		StageFail.GetComponent<UI_StageFail>().StartAnimation(IsSurvival);	
	}
	
	public void ShowStageClear(int Chapter, int LevelNum, bool IsSurvival)
	{
		// Dungeon mode never plays the clear banner. Outside dungeon mode this method does not
		// call SetActive on the banner.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			StageClear.GetComponent<UI_StageClear>().StartAnimation(Chapter, LevelNum, IsSurvival);	
		}
	}
	
	public void ShowHostClear()
	{
		UI_HostSuccess.GetComponent<UI_StageClear>().StartAnimation2();
	}
	
	public void ShowSurvivorRescue(bool RescueSuccess, int Score = 0)
	{
		// The rescue animation is skipped while the HUD is inactive. Otherwise success plays the
		// great sound and failure the bad sound.
		if( !gameObject.activeSelf ) return ;
		UI_Rescue.GetComponent<UI_SurvivorRescue>().StartAnimation( RescueSuccess, Score );
		
		if( RescueSuccess )
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_great);
		}
		else
		{
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_bad);
		}
	}
	
	public IEnumerator ShowAllLevelClear()
	{
		// This is a public iterator, so callers must start it as a coroutine. Timeline: wait 2 s,
		// fade the label in over 1 s, hold until 6 s, fade out over 1 s, hide at 7 s, then tell
		// the round manager to end the round with false.
		yield return new WaitForSeconds(2.0f);
			
		AllLevelClear.SetActive(true);
		TweenAlpha.Begin(AllLevelClear.transform.Find("Label_AllClearLabel").gameObject, 1.0f, 1.0f);
		
		yield return new WaitForSeconds(4.0f);
		
		TweenAlpha.Begin(AllLevelClear.transform.Find("Label_AllClearLabel").gameObject, 1.0f, 0.0f);
		
		yield return new WaitForSeconds(1.0f);
		
		AllLevelClear.SetActive(false);
		
		ObjectManagerScript.RoundManagerScript.SendMessage("ProcessRoundEnd", false);
	}
	
	public void JoystickEvent_Left()
	{		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// The button click plays, then the joystick object hides itself.
		Joystick_Left.SetActive (false);
	}
	
	public void JoystickEvent_Right()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		Joystick_Right.SetActive (false);		
	}
	
	public void SetStageProcess(float Percent)
	{
		// Values above 1 are ignored. Negative values are not clamped.
		if(Percent > 1.0f)
		{
			return;
		}
		
		Vector3 Pos = UI_StageProcess.transform.localPosition;
		// Maps progress linearly onto local x: 0 gives -508, 0.5 gives -398, and 1 gives -288.
		Pos.x = 220.0f * Percent - 508.0f;
		UI_StageProcess.transform.localPosition = Pos;
	}
	
	public void UseContinuePlayItem()
	{
		// Skill01 is hidden, then the icons still visible are packed from x 0 leftwards in 50-unit
		// steps, in the order Skill04, Skill02, Skill03. Skill05 keeps its position.
		UI_SkillDisplay.transform.FindChild("Skill01").gameObject.SetActive(false);
		
		Vector3 Pos = Vector3.zero;
			
		if(UI_SkillDisplay.transform.FindChild("Skill04").gameObject.activeSelf)
		{
			UI_SkillDisplay.transform.FindChild("Skill04").transform.localPosition = Pos;
			Pos.x -= 50.0f;
		}		
		
		if(UI_SkillDisplay.transform.FindChild("Skill02").gameObject.activeSelf)
		{
			UI_SkillDisplay.transform.FindChild("Skill02").transform.localPosition = Pos;
			Pos.x -= 50.0f;
		}
		
		if(UI_SkillDisplay.transform.FindChild("Skill03").gameObject.activeSelf)
		{
			UI_SkillDisplay.transform.FindChild("Skill03").transform.localPosition = Pos;
			Pos.x -= 50.0f;
		}
	}
	
	public void SetOutGameItem(bool Bless, bool HP, bool PowerUp, bool ContinuePlay, bool BulletBonus)
	{
		// All five icons are hidden first, so only the flags passed in this call decide what
		// shows.
		UI_SkillDisplay.transform.FindChild("Skill01").gameObject.SetActive(false);
		UI_SkillDisplay.transform.FindChild("Skill02").gameObject.SetActive(false);
		UI_SkillDisplay.transform.FindChild("Skill03").gameObject.SetActive(false);
		UI_SkillDisplay.transform.FindChild("Skill04").gameObject.SetActive(false);
		UI_SkillDisplay.transform.FindChild("Skill05").gameObject.SetActive(false);
		
		// Enabled icons are laid out from x 0 leftwards in 50-unit steps, in the order HP, Bless,
		// PowerUp, BulletBonus. With only Bless and BulletBonus, Skill02 sits at 0 and Skill05 at
		// -50. Skill01 stays hidden.
		Vector3 Pos = Vector3.zero;
		
		if(HP == true)
		{
			UI_SkillDisplay.transform.FindChild("Skill04").gameObject.SetActive(true);
			UI_SkillDisplay.transform.FindChild("Skill04").transform.localPosition = Pos;
			
			// Each icon's "02" child plays the shared flicker clip.
			UI_SkillDisplay.transform.FindChild("Skill04/02").animation.Play("OutGameDisplay_Flicker");
			
			Pos.x -= 50.0f;
		}
		
		if(Bless == true)
		{
			UI_SkillDisplay.transform.FindChild("Skill02").gameObject.SetActive(true);
			UI_SkillDisplay.transform.FindChild("Skill02").transform.localPosition = Pos;
			
			UI_SkillDisplay.transform.FindChild("Skill02/02").animation.Play("OutGameDisplay_Flicker");
			
			Pos.x -= 50.0f;
		}
		
		if(PowerUp == true)
		{
			UI_SkillDisplay.transform.FindChild("Skill03").gameObject.SetActive(true);
			UI_SkillDisplay.transform.FindChild("Skill03").transform.localPosition = Pos;
			
			UI_SkillDisplay.transform.FindChild("Skill03/02").animation.Play("OutGameDisplay_Flicker");
			
			Pos.x -= 50.0f;
		}		
		
		if(BulletBonus == true)
		{
			UI_SkillDisplay.transform.FindChild("Skill05").gameObject.SetActive(true);
			UI_SkillDisplay.transform.FindChild("Skill05").transform.localPosition = Pos;
			
			UI_SkillDisplay.transform.FindChild("Skill05/02").animation.Play("OutGameDisplay_Flicker");
			
			Pos.x -= 50.0f;
		}
	}
	
	public void OpenPopUp_SuvivalContinuePlay()
	{
		// The popup methods forward to m_PopupManger, which the UIEventHandler base class
		// provides.
		m_PopupManger.Open_SurvivalContinuePlay();
	}
	
	public void OpenPopUp_ContinuePlay()
	{
		m_PopupManger.Open_ContinuePlay();
	}
	
	public void OpenPopUp_PVPIngameResult(StageManager_PVP.PVP_CharacterType Rank_1_PVP_CharacterType, StageManager_PVP.PVP_CharacterType Rank_2_PVP_CharacterType, StageManager_PVP.PVP_CharacterType Rank_3_PVP_CharacterType)
	{
		m_PopupManger.Open_InGameResult(Rank_1_PVP_CharacterType, Rank_2_PVP_CharacterType, Rank_3_PVP_CharacterType);
	}
	
	public void OnPause()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		m_PopupManger.Open_InGamePause ();
	}
	
	public void TutorialButtonClicked()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Only raises the tutorial manager's m_ButtonClicked flag.
		ObjectManagerScript.TutorialManagerScript.m_ButtonClicked = true;
	}
	
	public void GunAbility_Regenerate_Ammo_AnimStart()
	{
		// Stopping by name first means rapid regeneration events restart the float-up effect
		// instead of stacking.
		StopCoroutine("GunAbility_Regenerate_Ammo_AnimStart_Cont");
		StartCoroutine("GunAbility_Regenerate_Ammo_AnimStart_Cont");
	}
	
	private IEnumerator GunAbility_Regenerate_Ammo_AnimStart_Cont()
	{
		UI_Regenerate_Ammo.SetActive(true);
		UI_Regenerate_Ammo.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
		
		// After a 0.2 s pause, alpha drops from 1 to 0 and the label rises 30 units (y 34 to 64)
		// over 0.8 s, both driven by the same per-frame delta.
		float Time_1		= 0.8f;
		float ElpasedTime	= 0.0f;
		float AlphaValue	= 1.0f;
		Vector3 pos = UI_Regenerate_Ammo.transform.localPosition; 
		pos.y = 34.0f;
		UI_Regenerate_Ammo.transform.localPosition = pos;
		
		yield return new WaitForSeconds(0.2f);
		
		while (true) {	
			AlphaValue -= (1.0f / Time_1) * Time.deltaTime;			
			UI_Regenerate_Ammo.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);	
		
			pos.y += (30.0f / Time_1) * Time.deltaTime;	
			UI_Regenerate_Ammo.transform.localPosition = pos;
				
			ElpasedTime += Time.deltaTime;
			
			if (ElpasedTime >= Time_1) {
				break;
			}
			
			yield return null;
		}		

		UI_Regenerate_Ammo.SetActive(false);
	}
	
	public void GunAbility_Regenerate_Magazine_AnimStart()
	{
		StopCoroutine("GunAbility_Regenerate_Magazine_AnimStart_Cont");
		StartCoroutine("GunAbility_Regenerate_Magazine_AnimStart_Cont");
	}
	
	private IEnumerator GunAbility_Regenerate_Magazine_AnimStart_Cont()
	{
		UI_Regenerate_Magazine.SetActive(true);
		UI_Regenerate_Magazine.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
		
		// Same effect as the ammo version, but starting at y 62.6 and rising 31.4 units, so it
		// ends near y 94.
		float Time_1		= 0.8f;
		float ElpasedTime	= 0.0f;
		float AlphaValue	= 1.0f;
		Vector3 pos = UI_Regenerate_Magazine.transform.localPosition; 
		pos.y = 62.6f;
		UI_Regenerate_Magazine.transform.localPosition = pos;
		
		yield return new WaitForSeconds(0.2f);
		
		while (true) {	
			AlphaValue -= (1.0f / Time_1) * Time.deltaTime;			
			UI_Regenerate_Magazine.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);	
		
			pos.y += (31.4f / Time_1) * Time.deltaTime;	
			UI_Regenerate_Magazine.transform.localPosition = pos;
				
			ElpasedTime += Time.deltaTime;
			
			if (ElpasedTime >= Time_1) {
				break;
			}
			
			yield return null;
		}	
		
		UI_Regenerate_Magazine.SetActive(false);
	}
	
	public void StartClearScoreText(int RoundNum, int RoundJumpScore, int CurrentScore, bool IsBestScore)
	{
		UI_ClearScoreText.SetActive(true);
		
		UI_ClearScoreText.transform.FindChild ("RoundJumpScore").GetComponent<UILabel>().text = RoundJumpScore.ToString();
		UI_ClearScoreText.transform.FindChild ("CurrentScore").GetComponent<UILabel>().text = CurrentScore.ToString();
		
		UI_ClearScoreText.transform.FindChild("Label_CurrentRound").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25183, 0, RoundNum.ToString());
		UI_ClearScoreText.transform.FindChild("Label_content 1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25184, 0, RoundNum.ToString());
		UI_ClearScoreText.transform.FindChild("Label_content 2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25185, 0, RoundNum.ToString());
		
		// The best-score line appears only when IsBestScore is true.
		if(IsBestScore == true)
		{
			UI_ClearScoreText.transform.FindChild ("Label_content 1").gameObject.SetActive(true);
		}
		else
		{
			UI_ClearScoreText.transform.FindChild ("Label_content 1").gameObject.SetActive(false);
		}
		
		// The jump line appears only when the jump score has been reached and this is not round 1.
		// Round 1 also hides the jump text and score entirely, and this method does not turn them
		// back on.
		if(RoundJumpScore <= CurrentScore && RoundNum != 1)
		{
			UI_ClearScoreText.transform.FindChild ("Label_content 2").gameObject.SetActive(true);
		}
		else
		{
			UI_ClearScoreText.transform.FindChild ("Label_content 2").gameObject.SetActive(false);
		}
		
		if(RoundNum == 1)
		{
			UI_ClearScoreText.transform.FindChild ("RoundJumpText").gameObject.SetActive(false);
			UI_ClearScoreText.transform.FindChild ("RoundJumpScore").gameObject.SetActive(false);
		}
	}
	
	public void StopClearScoreText()
	{
		UI_ClearScoreText.SetActive(false);
	}
	
	public void StartCounting() 
	{
		StartCoroutine ("StartCounting_Cont");	
	}
	
	IEnumerator StartCounting_Cont()
	{		
		UI_StartCount.SetActive(true);
		// Animation speed is set to 1 divided by the time scale, and each wait below is 1
		// multiplied by the time scale. At time scale 0.5 the speed is 2 and each wait lasts 0.5
		// scaled seconds, so each digit stays about one real second.
		UI_StartCount.transform.FindChild ("Numbers").animation ["PauseCountAni"].speed = 1 / Time.timeScale;
		UI_StartCount.transform.FindChild ("Numbers").animation.Play ();
		UI_StartCount.transform.FindChild ("Numbers/1").gameObject.SetActive(false);
		UI_StartCount.transform.FindChild ("Numbers/2").gameObject.SetActive(false);
		UI_StartCount.transform.FindChild ("Numbers/3").gameObject.SetActive(true);
		//PVP일시 카운트 Ready 사운드 및 Alarm타이머가동.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
			ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.Se_PVP_Start_Count);
			ObjectManagerScript.StageManagerScript_PVP.StartCountingAlarm (3);
		}
		
		yield return new WaitForSeconds(1.0f * Time.timeScale);
		
		UI_StartCount.transform.FindChild ("Numbers").animation.Play ();
		UI_StartCount.transform.FindChild ("Numbers/1").gameObject.SetActive(false);
		UI_StartCount.transform.FindChild ("Numbers/2").gameObject.SetActive(true);
		UI_StartCount.transform.FindChild ("Numbers/3").gameObject.SetActive(false);
				
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Se_PVP_Start_Count);
			ObjectManagerScript.StageManagerScript_PVP.StartCountingAlarm(2);
		}
		
		yield return new WaitForSeconds(1.0f * Time.timeScale);
		
		UI_StartCount.transform.FindChild ("Numbers").animation.Play ();
		UI_StartCount.transform.FindChild ("Numbers/1").gameObject.SetActive(true);
		UI_StartCount.transform.FindChild ("Numbers/2").gameObject.SetActive(false);
		UI_StartCount.transform.FindChild ("Numbers/3").gameObject.SetActive(false);
				
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Se_PVP_Start_Count);
			ObjectManagerScript.StageManagerScript_PVP.StartCountingAlarm(1);
		}
		
		yield return new WaitForSeconds(1.0f * Time.timeScale);

		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP) {
			ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.Se_PVP_Start_Count2);
			ObjectManagerScript.StageManagerScript_PVP.StartCountingAlarm (0);
		}
		
		// The counter hides after the third wait, about three real seconds after it started.
		UI_StartCount.SetActive(false);
	}
	

	//벽방어 UI
	public void SetWallHP(int WallNum, float MaxHP, float CurrrentHP)
	{
		// Wall 1 is also the fallback, so any WallNum other than 2 updates the first wall. Both
		// labels truncate the HP values.
		GameObject TargetUI = UI_WallHP_1;
		if (WallNum == 1) {
			TargetUI = UI_WallHP_1;
		}
		if (WallNum == 2) {
			TargetUI = UI_WallHP_2;
		}

		TargetUI.transform.FindChild ("CurrentHP").GetComponent<UILabel>().text = ((int)CurrrentHP).ToString ();
		TargetUI.transform.FindChild ("MaxHP").GetComponent<UILabel>().text = ((int)MaxHP).ToString ();
	}
	
	//PVP관련 UI
	public void PVP_Text(int Type, float TypeValue)
	{
		// Types 1 to 3 write plain "Speed", "Dist" and "Time" labels. Other types are ignored.
		if (Type == 1) {
			UI_PVP_TEXT_1.GetComponent<UILabel>().text = "Speed : " + TypeValue.ToString();
		}
		if (Type == 2) {
			UI_PVP_TEXT_2.GetComponent<UILabel>().text = "Dist : " + TypeValue.ToString();
		}
		if (Type == 3) {
			UI_PVP_TEXT_3.GetComponent<UILabel>().text = "Time : " + TypeValue.ToString();
		}

	}
	
	public void RaceOver()
	{
	}
	
	public void PVP_RaceSpeed(float Speed)
	{
		float FillAmount = 0.3f + (0.7f*(Speed/80.0f)); // Y축 MinFillAmount를 0.3
		// The fill formula uses 40 as full speed: speed 20 gives 0.65 and speed 40 gives 1.0. All
		// three bars get the same fill.
		UI_PVP_SpeedProgressBar.GetComponent<UIFilledSprite>().fillAmount = 0.3f + (0.7f*(Speed/40.0f)); // Y축 MinFillAmount를 0.3
		UI_PVP_SpeedProgressBar2.GetComponent<UIFilledSprite>().fillAmount = 0.3f + (0.7f*(Speed/40.0f)); // Y축 MinFillAmount를 0.3
		UI_PVP_SpeedProgressBar3.GetComponent<UIFilledSprite>().fillAmount = 0.3f + (0.7f*(Speed/40.0f)); // Y축 MinFillAmount를 0.3
		
		// Only one bar is active at a time: the first up to 15, the second up to 20, the third
		// above 20. The .active checks skip SetActive calls when the state already matches.
		if (Speed <= 15) {
			if(UI_PVP_SpeedProgressBar.active != true){
				UI_PVP_SpeedProgressBar.SetActive(true);
			}
			if(UI_PVP_SpeedProgressBar2.active != false){
				UI_PVP_SpeedProgressBar2.SetActive(false);
			}
			if(UI_PVP_SpeedProgressBar3.active != false){
				UI_PVP_SpeedProgressBar3.SetActive(false);
			}
		} else if(Speed <= 20) {
			if(UI_PVP_SpeedProgressBar.active != false){
				UI_PVP_SpeedProgressBar.SetActive(false);
			}
			if(UI_PVP_SpeedProgressBar2.active != true){
				UI_PVP_SpeedProgressBar2.SetActive(true);
			}
			if(UI_PVP_SpeedProgressBar3.active != false){
				UI_PVP_SpeedProgressBar3.SetActive(false);
			}
		} else {
			if(UI_PVP_SpeedProgressBar.active != false){
				UI_PVP_SpeedProgressBar.SetActive(false);
			}
			if(UI_PVP_SpeedProgressBar2.active != false){
				UI_PVP_SpeedProgressBar2.SetActive(false);
			}
			if(UI_PVP_SpeedProgressBar3.active != true){
				UI_PVP_SpeedProgressBar3.SetActive(true);
			}
		}
		
		UI_PVP_SpeedText.GetComponent<UILabel>().text = ((int)Speed).ToString();
	}
	
	public void PVP_Timer(float Time)
	{
		// For example, 75.456 gives 1 minute, 15 seconds and 45 hundredths, shown as "01:15:45".
		// Hundredths are not zero-padded, so 7 hundredths prints as "7". The Time parameter hides
		// UnityEngine.Time inside this method.
		float Min = (int)(Time / 60.0f);
		float Sec = Time - (Min * 60.0f);
		float MSec = Sec - (int)Sec;
		
		Sec = (int)Sec;
		MSec = (int)(MSec * 100.0f);
		
		string _Min  = Min.ToString();
		string _Sec  = Sec.ToString();
		string _MSec = MSec.ToString();
		
		if (_Min.Length == 1) {
			_Min = "0" + _Min;
		}
		
		if (_Sec.Length == 1) {
			_Sec = "0" + _Sec;
		}
		
		UI_PVP_Timer.GetComponent<UILabel>().text = _Min + ":" + _Sec + ":" + _MSec;
	}
	
	public void SetPVP_Ready(bool IsShow)
	{
		UI_PVP_Ready.SetActive(IsShow);
	}
	
	public void UsePVP_Item(int RemainItemSize)
	{
		// Writes the "remaining/2" text. The item image is hidden once nothing is left.
		UI_PVP_ItemBtnText.GetComponent<UILabel>().text = RemainItemSize.ToString() + "/2";
		
		if(RemainItemSize == 0)
		{
			UI_PVP_ItemBtnImage.SetActive(false);
		}
	}
	
	public void SetPVP_Item(int Index, DropItem.eITEM_TYPE ItemType)
	{
		// Only Nitro pickups in slots 1 or 2 change the button. Any other type or index is
		// ignored.
		if(Index == 1 && ItemType == DropItem.eITEM_TYPE.Nitro)
		{
			UI_PVP_ItemBtnImage.SetActive(true);
			UI_PVP_ItemBtnText.GetComponent<UILabel>().text = "1/2";
		}
		
		if(Index == 2 && ItemType == DropItem.eITEM_TYPE.Nitro)
		{
			UI_PVP_ItemBtnImage.SetActive(true);
			UI_PVP_ItemBtnText.GetComponent<UILabel>().text = "2/2";
		}		
	}
	
	public void SetInfinty_Lane_MyCharacter(float CurrentDist) {
		float Diff = ObjectManagerScript.StageManagerScript_Infinity.m_NextBossPostion - CurrentDist;
		
		if(Diff > 0) {
			
			}
	}
	public void SetPVP_Lane_MyCharacter(float CurrentDist)
	{
		float MaxDist = 324.0f;
		Vector3 Pos = UI_PVP_Lane_MyCharacter.transform.localPosition;
		
		// Maps a 0 to 2000 distance onto a 324-unit lane from -162 to 162: a distance of 1000
		// lands at 0. Distances beyond 2000 go past the right end.
		Pos.x = (-MaxDist/2.0f) + (CurrentDist/2000.0f) * MaxDist;
		UI_PVP_Lane_MyCharacter.transform.localPosition = Pos;
	}
	
	public void SetPVP_Lane_OtherCharacter(float[] m_GhostAccrueDistance)
	{
		float MaxDist = 324.0f;
		
		// Only the first two rivals are placed, so both the distance array and the rival array
		// need at least two entries.
		for (int i=0; i<2; ++i)
		{
			Vector3 Pos = UI_PVP_Lane_RivalCharacter[i].transform.localPosition;
			
			Pos.x = (-MaxDist / 2.0f) + ((m_GhostAccrueDistance[i]) / 2000.0f) * MaxDist;
			UI_PVP_Lane_RivalCharacter[i].transform.localPosition = Pos;
		}
	}
	
	public void SetPVP_Rank(int Rank)
	{		
		// The rank number is inserted into the localized text.
		UI_PVP_Rank.transform.FindChild("Text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25186, 0, Rank.ToString());
	}
	
	public void SetPVP_UseNitro(float NitroDuration)
	{
		// The use gauge starts empty and the previous drain is stopped by name before a new one
		// starts.
		UI_PVP_Nitro_UseGage.SetActive(true);
		UI_PVP_Nitro_UseGage.GetComponent<UIFilledSprite>().fillAmount = 0.0f;
		StopCoroutine("SetPVP_UseNitro_Cont");
		StartCoroutine("SetPVP_UseNitro_Cont", NitroDuration);
	}
	
	IEnumerator SetPVP_UseNitro_Cont(float NitroDuration)
	{
		float ElapsedTime = 0.0f;
		
		while(true)
		{			
			ElapsedTime += Time.deltaTime;
			
			// Fill shows the remaining fraction: with a 2-second nitro, the fill is 0.75 after 0.5
			// s. The gauge stays active, at or just below 0, when the loop ends.
			UI_PVP_Nitro_UseGage.GetComponent<UIFilledSprite>().fillAmount = (NitroDuration - ElapsedTime) / NitroDuration;
			
			if(ElapsedTime >= NitroDuration)
			{
				break;
			}
			
			yield return null;			
		}
	}
	
	public void SetPVP_Nitro(float Current, float Max)
	{
		// The slider receives the ratio of Current to Max.
		float Percent = Current / Max;
		UI_PVP_Nitro_Gage.GetComponent<UISlider>().value = Percent;
	}
	
	public void SetPVP_MiniMap(float Dist1, float Dist2)
	{
		float MinDist = 95.0f;
		float MaxDist = 100.0f;
		
		// Distances are scaled by 0.95 into a 95-unit track. A rival is hidden when its distance
		// is beyond plus or minus 100, yet its position is still written. A distance of 50 gives
		// 47.5 and y -42.87.
		float Result1 = MinDist * (Dist1 / MaxDist);
		float Result2 = MinDist * (Dist2 / MaxDist);
		
		if(Result1 > MinDist || Result1 < -MinDist)
		{
			UI_PVP_MiniMap_Rival1.SetActive(false);
		}
		else
		{
			UI_PVP_MiniMap_Rival1.SetActive(true);
		}
		
		if(Result2 > MinDist || Result2 < -MinDist)
		{
			UI_PVP_MiniMap_Rival2.SetActive(false);
		}
		else
		{
			UI_PVP_MiniMap_Rival2.SetActive(true);
		}
		
		Vector3 Pos1 = UI_PVP_MiniMap_Rival1.transform.localPosition;
		Pos1.y = -90.3704f + Result1;
		UI_PVP_MiniMap_Rival1.transform.localPosition = Pos1;
		
		Vector3 Pos2 = UI_PVP_MiniMap_Rival2.transform.localPosition;
		Pos2.y = -90.3704f + Result2;
		UI_PVP_MiniMap_Rival2.transform.localPosition = Pos2;
	}
	
	public void SetPVP_BackRivalData(string LeftName, int LeftRank, float LeftMeter, string RightName, int RightRank, float RightMeter)
	{
		// Meters are truncated before display. A positive value shows the panel and a negative one
		// hides it; exactly 0 keeps the previous state.
		LeftMeter 	= (int)LeftMeter;
		RightMeter 	= (int)RightMeter;
		
		UI_PVP_BackRival1.transform.FindChild("Kakao_ID").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25187, 0, LeftRank.ToString()) + LeftName;
		UI_PVP_BackRival1.transform.FindChild("Meter").GetComponent<UILabel>().text = LeftMeter.ToString() + "m";
		
		UI_PVP_BackRival2.transform.FindChild("Kakao_ID").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25187, 0, RightRank.ToString()) + RightName;
		UI_PVP_BackRival2.transform.FindChild("Meter").GetComponent<UILabel>().text = RightMeter.ToString() + "m";

		if (LeftMeter > 0.0f && UI_PVP_BackRival1.active != true) {
			UI_PVP_BackRival1.SetActive(true);
		}
		if (LeftMeter < 0.0f && UI_PVP_BackRival1.active != false) {
			UI_PVP_BackRival1.SetActive(false);
		}
		
		if (RightMeter > 0.0f && UI_PVP_BackRival2.active != true) {
			UI_PVP_BackRival2.SetActive(true);
		}
		if (RightMeter < 0.0f && UI_PVP_BackRival2.active != false) {
			UI_PVP_BackRival2.SetActive(false);
		}
	}
	
	public void SetPVP_FrontRivalData(string LeftName, int LeftRank, string RightName, int RightRank)
	{
		UI_PVP_FrontRival1.transform.FindChild("Kakao_ID").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25187, 0, LeftRank.ToString()) + LeftName;
		UI_PVP_FrontRival2.transform.FindChild("Kakao_ID").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25187, 0, RightRank.ToString()) + RightName;
		
		// Each rival's first weapon is looked up from the stored rival info. A missing entry shows
		// "★0 " with an empty name.
		WeaponList.WeaponInfo _WeaponInfo1 = DataManager.Instance().m_WeaponList.GetWeaponInfoByID((EWeaponName)DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.Weapon01);
		WeaponList.WeaponInfo _WeaponInfo2 = DataManager.Instance().m_WeaponList.GetWeaponInfoByID((EWeaponName)DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.Weapon01);
		
		int Grade1							= 0;
		int Grade2							= 0;
		string FindStrName1					= "";
		string FindStrName2					= "";
		
		if(_WeaponInfo1 != null) {
			Grade1 		= _WeaponInfo1.Grade;
			FindStrName1 = LocalizationTable.GetLocalizationText(10001, (int)_WeaponInfo1.WeaponID);
		}
		
		if(_WeaponInfo2 != null) {
			Grade2 		= _WeaponInfo2.Grade;
			FindStrName2 = LocalizationTable.GetLocalizationText(10001, (int)_WeaponInfo2.WeaponID);
		}
		
		UI_PVP_FrontRival1.transform.FindChild("Use_Gun").GetComponent<UILabel>().text = "★" + Grade1.ToString() + " " + FindStrName1.ToString();
		UI_PVP_FrontRival2.transform.FindChild("Use_Gun").GetComponent<UILabel>().text = "★" + Grade2.ToString() + " " + FindStrName2.ToString();
	}
	
	public void SetPVP_OverTake(int RivalIndex, AnimName.EPCCharacterType CharacterType = AnimName.EPCCharacterType.Raymond)
	{	
		// Only a voice line plays, chosen by character type and defaulting to the Raymond shout.
		// Other types stay silent.
		if( CharacterType == AnimName.EPCCharacterType.Dohee ){
			ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.ve_dohee_Clear_4);
		}else if( CharacterType == AnimName.EPCCharacterType.Kali ){
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_kali_pvp_shout);
		}else if( CharacterType == AnimName.EPCCharacterType.PsychoJohnny ){
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_johny_pvp_shout);
		}else if( CharacterType == AnimName.EPCCharacterType.Raymond ){
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_raymond_pvp_shout);
		}else if( CharacterType == AnimName.EPCCharacterType.Shadow ){
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_Counter_01);
		}
	}
	
	private IEnumerator SetPVP_OverTake_Cont()
	{		
		// Shows the overtake banner for two scaled seconds.
		UI_PVP_OverTake.SetActive(true);
		
		yield return new WaitForSeconds(2.0f);
		
		UI_PVP_OverTake.SetActive(false);
	}
	
	public void SetPVP_StartGoalInCounting()
	{
		StartCoroutine("SetPVP_StartGoalInCounting_Cont");
	}
	
	private IEnumerator SetPVP_StartGoalInCounting_Cont()
	{
		UI_PVP_Count.SetActive(true);
		
		// Counts 9 down to 0, one number per second with a retire sound each time. After showing 0
		// and waiting once more it ends, leaving "0" on the label until SetPVP_GameEnd or Reset
		// hides it.
		int Count = 9;
				
		while (true) {
			
			UI_PVP_CountText.GetComponent<UILabel>().text = Count.ToString();
			Count -= 1;
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Se_PVP_Retire_Count);
			yield return new WaitForSeconds(1.0f);
			
			if( Count == -1 ){
				break;
			}
		}
	}
	
	public void SetPVP_GoalInRank(int Rank)
	{
		UI_PVP_GoalInRank.SetActive(true);
		// The rank picks a child by name, for example "2 Rank", and that child must exist.
		UI_PVP_GoalInRank.transform.FindChild(Rank.ToString() + " Rank").gameObject.SetActive(true);
	}
	
	public void SetPVP_GameEnd()
	{
		UI_PVP_GoalInRank.SetActive(false);
		UI_PVP_Count.SetActive(false);
		UI_PVP_GameEnd.SetActive(true);
	}
	
	public void SetPVP_ShowText(int CharacterIndex, AnimName.EPCCharacterType CharacterType)
	{
		// Requests that arrive while a text bubble is playing are dropped, not queued.
		if(m_IsPlayingShowText == false)
		{
			StartCoroutine(SetPVP_ShowText_Cont(CharacterIndex, CharacterType));
		}
	}
	
	IEnumerator SetPVP_ShowText_Cont(int CharacterIndex, AnimName.EPCCharacterType CharacterType)
	{
			m_IsPlayingShowText = true;
			GameObject TargetCharacterText = null;
			
			// Index 1 uses the first text object, and any other index uses the second.
			if(CharacterIndex == 1)
			{
				TargetCharacterText = UI_PVP_CharacterText1;
			}
			else
			{
				TargetCharacterText = UI_PVP_CharacterText2;
			}
		
		// The child picked by character type is turned on, but only the parent is turned off after
		// 2 seconds. The children keep their active state.
		TargetCharacterText.SetActive(true);
	
		if(CharacterType == AnimName.EPCCharacterType.Raymond)
		{
			TargetCharacterText.transform.FindChild("dohee").gameObject.SetActive(true);
		}
		else if (CharacterType == AnimName.EPCCharacterType.Kali)
		{
			TargetCharacterText.transform.FindChild("kali").gameObject.SetActive(true);
		}
		else if (CharacterType == AnimName.EPCCharacterType.PsychoJohnny)
		{
			TargetCharacterText.transform.FindChild("psycho").gameObject.SetActive(true);
		}
		else if (CharacterType == AnimName.EPCCharacterType.Shadow)
		{
			TargetCharacterText.transform.FindChild("psycho").gameObject.SetActive(true);
		}
		else if (CharacterType == AnimName.EPCCharacterType.Dohee)
		{
			TargetCharacterText.transform.FindChild("shadow").gameObject.SetActive(true);
		}
		
		yield return new WaitForSeconds(2.0f);
		
		TargetCharacterText.SetActive(false);
		
		m_IsPlayingShowText = false;
	}
	
	public void SetInfinity_VisibleStartUI(bool v)
	{
		// Toggles the infinity-mode core widgets together.
		UI_Game_Score.SetActive(v);
		UI_Btn_WeaponChange.SetActive(v);
		UI_HP.SetActive(v);
		UI_Btn_Reload.SetActive(v);
		UI_PVP_BulletGage.SetActive(v);
	}
	
	public void SetPVP_VisibleStartUI(bool v)
	{
		// Toggles the PVP race widgets together. Hiding them also hides the game-end banner.
		UI_PVP_Speed.SetActive(v);
		UI_PVP_Timer.SetActive(v);
		UI_PVP_BulletGage.SetActive(v);
		UI_PVP_Rank.SetActive(v);
		UI_PVP_Lane.SetActive(v);
		UI_PVP_Nitro_Container.SetActive(v);
		UI_PVP_TimerContainer.SetActive(v);
		UI_Btn_WeaponChange.SetActive(v);
		UI_Btn_Reload.SetActive(v);
		UI_PVP_ItemBtn.SetActive(v);
		
		// Hiding also clears the game-end banner, which is not part of the group above.
		if(v == false)
		{
			UI_PVP_GameEnd.SetActive(false);
		}
	}
	
	//Def UI
	public void SetDef_WallIndicator(bool v, int WallNum, Vector3 TargetPos)
	{
		// Needs a child under the main camera as the reference centre. Without one the call
		// returns. The centre and target are projected to screen space, and the normalized screen
		// direction is written as localPosition.
		if (UnityEngine.Camera.main.transform.childCount <= 0)
			return;
		
		Vector3 CenterPosition = UnityEngine.Camera.main.transform.GetChild(0).transform.position; // Z는 0
		
		CenterPosition = UnityEngine.Camera.main.WorldToScreenPoint(CenterPosition);
		TargetPos = UnityEngine.Camera.main.WorldToScreenPoint(TargetPos);

		Vector3 ResultVec = (TargetPos - CenterPosition).normalized;

		
		// Only walls 1 and 2 have an indicator. Other numbers change nothing.
		if (WallNum == 1)
		{
			UI_Def_Wall_Indicator.SetActive(v);			
			UI_Def_Wall_Indicator.transform.localPosition = ResultVec;
		}
		
		if (WallNum == 2)
		{
			UI_Def_Wall_Indicator2.SetActive(v);
			UI_Def_Wall_Indicator2.transform.localPosition = ResultVec;
		}
	}
	
	public void SetDef_ArrowIndicator(bool v, int Index)
	{
		// Shows or hides one arrow by index without moving it.
		UI_Def_Arrow_Indicator[Index].SetActive(v);
	} 
	
	public void SetDef_ArrowIndicator(bool v, Vector3 TargetPos, int Index, bool InCamaera)
	{
		if (UnityEngine.Camera.main.transform.childCount <= 0)
			return;
		
		Vector3 CenterPosition = UnityEngine.Camera.main.transform.GetChild(0).transform.position; // Z는 0
		
		CenterPosition = UnityEngine.Camera.main.WorldToScreenPoint(CenterPosition);
		
		Vector3 VTarget = TargetPos;
		TargetPos = UnityEngine.Camera.main.WorldToScreenPoint(TargetPos);

		Vector3 ResultVec = (TargetPos - CenterPosition).normalized;
		
		// Only activates an inactive arrow and never deactivates one here. Use the two-argument
		// overload to hide it.
		if (UI_Def_Arrow_Indicator[Index].active == false) {
			UI_Def_Arrow_Indicator[Index].SetActive(v);		
		}
		
		// When the target is on camera, its viewport point from CameraMain is projected into
		// CameraInGame's world at z 1, and the arrow and its child 1 are kept upright.
		if (InCamaera == true)
		{
			Vector3 vViewportPoint = ObjectManagerScript.CameraMain.WorldToViewportPoint(VTarget);
			Vector3 Temp = ObjectManagerScript.CameraInGame.ViewportToWorldPoint(vViewportPoint);
			Temp.z = 1.0f;
			
			UI_Def_Arrow_Indicator[Index].transform.position = Temp;
			UI_Def_Arrow_Indicator[Index].transform.eulerAngles = new Vector3(0,0,0);
			UI_Def_Arrow_Indicator[Index].transform.GetChild(1).transform.eulerAngles = new Vector3(0,0,0);
		}
		else
		{
			// When the target is off camera, the arrow gets the unit screen direction and is
			// rotated 180 degrees from getAngle's heading, with child 1 kept upright.
			UI_Def_Arrow_Indicator[Index].transform.localPosition = ResultVec;
			UI_Def_Arrow_Indicator[Index].transform.eulerAngles = new Vector3(0, 0, -getAngle(UI_Def_Arrow_Indicator[Index].transform.position.x, UI_Def_Arrow_Indicator[Index].transform.position.y, TargetPos.x, TargetPos.y)+180.0f);
			UI_Def_Arrow_Indicator[Index].transform.GetChild(1).transform.eulerAngles = new Vector3(0,0,0);
		}
	}
	
	public void SetDef_ExcapeIndicator(bool v, int Index)
	{
		UI_Def_Excape_Indicator[Index].SetActive(v);
	} 
	
	public void SetDef_ExcapeIndicator(bool v, Vector3 TargetPos, int Index, bool InCamaera)
	{
		if (UnityEngine.Camera.main.transform.childCount <= 0)
			return;
		
		Vector3 CenterPosition = UnityEngine.Camera.main.transform.GetChild(0).transform.position; // Z는 0
		
		CenterPosition = UnityEngine.Camera.main.WorldToScreenPoint(CenterPosition);
		
		Vector3 VTarget = TargetPos;
		// The on-camera marker is projected from a copy with y forced to 5. The off-camera
		// direction still uses the original target height.
		VTarget.y = 5.0f;
		TargetPos = UnityEngine.Camera.main.WorldToScreenPoint(TargetPos);
		
		Vector3 ResultVec = (TargetPos - CenterPosition).normalized;
		
		if (UI_Def_Excape_Indicator[Index].active == false) {
			UI_Def_Excape_Indicator[Index].SetActive(v);		
		}
		
		if (InCamaera == true)
		{
			Vector3 vViewportPoint = ObjectManagerScript.CameraMain.WorldToViewportPoint(VTarget);
			Vector3 Temp = ObjectManagerScript.CameraInGame.ViewportToWorldPoint(vViewportPoint);
			Temp.z = 1.0f;
			
			UI_Def_Excape_Indicator[Index].transform.position = Temp;
			UI_Def_Excape_Indicator[Index].transform.eulerAngles = new Vector3(0,0,0);
			UI_Def_Excape_Indicator[Index].transform.GetChild(1).transform.eulerAngles = new Vector3(0,0,0);
		}
		else
		{
			UI_Def_Excape_Indicator[Index].transform.localPosition = ResultVec;
			UI_Def_Excape_Indicator[Index].transform.eulerAngles = new Vector3(0, 0, -getAngle(UI_Def_Excape_Indicator[Index].transform.position.x, UI_Def_Excape_Indicator[Index].transform.position.y, TargetPos.x, TargetPos.y)+180.0f);
			UI_Def_Excape_Indicator[Index].transform.GetChild(1).transform.eulerAngles = new Vector3(0,0,0);
		}
	}

	public void DefenceGameEnd()
	{
		// Hides every survivor, zombie, arrow and escape indicator at the end of a defence game.
		for (int i=0; i<UI_Def_Survivor_Indicator.Length; ++i) 
		{
			UI_Def_Survivor_Indicator[i].SetActive(false);
		}
		
		for (int i=0; i<UI_Def_Zombie_Indicator.Length; ++i) 
		{
			UI_Def_Zombie_Indicator[i].SetActive(false);
		}		
		for (int i=0; i<UI_Def_Arrow_Indicator.Length; ++i) 
		{
			UI_Def_Arrow_Indicator[i].SetActive(false);
		}	
		for (int i=0; i<UI_Def_Excape_Indicator.Length; ++i) 
		{
			UI_Def_Excape_Indicator[i].SetActive(false);
		}
	}
	
	private float getAngle(float x1, float y1, float x2, float y2){
		float dx = x2-x1;
		float dy = y2-y1;		
		// The arguments to Atan2 are in (dx, dy) order, so the result is measured clockwise from
		// +y. Straight up gives 0, right gives 90, down gives 180, and left gives -90.
		float rad = Mathf.Atan2(dx, dy);
		float degree = rad * Mathf.Rad2Deg;
		return degree;
	}
	
	public void SetDef_SurvivorIndicator(bool v, Vector3 TargetPos, int Index)
	{		
		// Hiding does not need the camera. Showing projects the target like the wall indicator and
		// activates the widget only if it is inactive.
		if (v == false)
		{
			UI_Def_Survivor_Indicator[Index].SetActive(v);
		}
		else
		{	
			if (UnityEngine.Camera.main.transform.childCount <= 0)
				return;
			
			Vector3 CenterPosition = UnityEngine.Camera.main.transform.GetChild(0).transform.position; // Z는 0
			
			CenterPosition = UnityEngine.Camera.main.WorldToScreenPoint(CenterPosition);
			TargetPos = UnityEngine.Camera.main.WorldToScreenPoint(TargetPos);
			
			Vector3 ResultVec = (TargetPos - CenterPosition).normalized;
			
			if (UI_Def_Survivor_Indicator[Index].active == false) {
				UI_Def_Survivor_Indicator[Index].SetActive(v);		
			}
			
			UI_Def_Survivor_Indicator[Index].transform.localPosition = ResultVec;
		}
	}
	
	public bool IndicatorCollisionCheck(Transform CurrentTr, Transform CheckTr)
	{
		float Min_X 	= 0.0f;
		float Max_X 	= 0.0f;
		float Min_Y 	= 0.0f;
		float Max_Y 	= 0.0f;
		
		// The check box is centred on CheckTr, with half-widths of 0.25 times its first
		// UISlicedSprite child's scale. A sprite at (100, 50) with scale (40, 20) covers x 90 to
		// 110 and y 45 to 55, with strict edges.
		Min_X 	= CheckTr.localPosition.x - CheckTr.GetComponentInChildren<UISlicedSprite>().transform.localScale.x * 0.25f;
		Max_X 	= CheckTr.localPosition.x + CheckTr.GetComponentInChildren<UISlicedSprite>().transform.localScale.x * 0.25f;
		Min_Y 	= CheckTr.localPosition.y - CheckTr.GetComponentInChildren<UISlicedSprite>().transform.localScale.y * 0.25f;
		Max_Y	= CheckTr.localPosition.y + CheckTr.GetComponentInChildren<UISlicedSprite>().transform.localScale.y * 0.25f;
		
		if ( Min_X < CurrentTr.localPosition.x){
			if ( CurrentTr.localPosition.x < Max_X)
			{
				if ( Min_Y < CurrentTr.localPosition.y)
				{
					if ( CurrentTr.localPosition.y < Max_Y)
					{
						return true;
					}
				}
			}
		}	

		return false;		
	}
	
	public void SetDef_ZombieIndicator(bool v, Vector3 TargetPos, int Index, bool First = false)
	{
		if (v == false)
		{
			UI_Def_Zombie_Indicator[Index].SetActive(v);
		}
		else
		{
			if (UnityEngine.Camera.main.transform.childCount <= 0)
				return;
			
			bool IsCollision = false;
			
			Vector3 CenterPosition = UnityEngine.Camera.main.transform.GetChild(0).transform.position; // Z는 0
			
			CenterPosition = UnityEngine.Camera.main.WorldToScreenPoint(CenterPosition);
			TargetPos = UnityEngine.Camera.main.WorldToScreenPoint(TargetPos);
			
			Vector3 ResultVec = (TargetPos - CenterPosition).normalized;
			
			// The indicator is moved first and then tested against every other active zombie
			// indicator. It is hidden if it lands inside one, so indicators that are already
			// showing take priority.
			UI_Def_Zombie_Indicator[Index].transform.localPosition = ResultVec;
			
			for(int n=0;n<UI_Def_Zombie_Indicator.Length;n++)
			{
				if( n == Index )continue;
				
				if( !UI_Def_Zombie_Indicator[n].active )continue;
				
				if( IndicatorCollisionCheck( UI_Def_Zombie_Indicator[Index].transform, UI_Def_Zombie_Indicator[n].transform ) )
				{
					IsCollision = true;
					break;
				}
			}
			
			if( !IsCollision )
			{
				UI_Def_Zombie_Indicator[Index].SetActive(true);
			}
			else
			{
				UI_Def_Zombie_Indicator[Index].SetActive(false);
			}
		}
	}
	
	public void SetDef_SurvivorCounter(int RemainCount, int MaxCount)
	{
		if (UI_Def_SurvivorCount.active == false) {
			UI_Def_SurvivorCount.SetActive(true);		
		}
		
		// The counter is always made visible, but a negative RemainCount leaves the old text.
		// Otherwise it shows, for example, "3 / 5".
		if (RemainCount >= 0)
		{
			UI_Def_SurvivorCount.GetComponentInChildren<UILabel>().text = RemainCount + " / " + MaxCount;	
		}
	}
	
	public void ChangeGunInitZoom()
	{
		// Restores the camera's initial field of view and defence view speed, and shows the plus
		// icon. Relies on the defence stage manager being present.
		ObjectManagerScript.CameraMain.fieldOfView = ObjectManagerScript.CameraMain.GetComponent<MainCamera>().m_InitFov;
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().m_Zoom = false;
		ObjectManagerScript.StageManagerScript_Defence.DefenceViewSpeedInit();
		
		UI_ZoomButton.transform.FindChild("Button/Plus").gameObject.SetActive(true);
		UI_ZoomButton.transform.FindChild("Button/Minus").gameObject.SetActive(false);
	}
	
	public void OnZoom()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		m_ZoomButtonClcik = true;
		
		// Zooming divides the field of view by the gun's zoom value (60 with zoom 2 gives 30).
		// Unzooming restores the stored initial value rather than multiplying back. A gun with
		// zoom value 0 does nothing beyond the click.
		if (ObjectManagerScript.CameraMain.GetComponent<MainCamera>().m_Zoom == false)
		{
			if (ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomValue != 0)
			{
				ObjectManagerScript.CameraMain.fieldOfView /= ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomValue;
				// The view speed receives the zoom value and the gun's zoom speed multiplied by
				// that zoom value.
				ObjectManagerScript.StageManagerScript_Defence.SetDefenceViewSpeed(ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomValue, ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomSpeedValue * ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomValue);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().m_Zoom = true;
				
				UI_ZoomButton.transform.FindChild("Button/Plus").gameObject.SetActive(false);
				UI_ZoomButton.transform.FindChild("Button/Minus").gameObject.SetActive(true);
			}
		}
		else
		{
			if (ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomValue != 0)
			{
				ObjectManagerScript.CameraMain.fieldOfView = ObjectManagerScript.CameraMain.GetComponent<MainCamera>().m_InitFov;
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().m_Zoom = false;
				ObjectManagerScript.StageManagerScript_Defence.DefenceViewSpeedInit();
				
				UI_ZoomButton.transform.FindChild("Button/Plus").gameObject.SetActive(true);
				UI_ZoomButton.transform.FindChild("Button/Minus").gameObject.SetActive(false);				
			}
		}
	}
	
	private void OnUnZoom()
	{
		m_ZoomButtonClcik = false;
	}
	
	//page9 
	public void ShowDefNotice(StageManager_Defence.DefenceModeKind Type)
	{
		// Kind 0 is treated as escape. Escape, save and zombie-kill map to notice panels 1, 2 and
		// 3. Any other kind shows nothing.
		if (Type == 0) {
			Type = StageManager_Defence.DefenceModeKind.SURVIVOR_EXCAPE;
		}
		
		if (Type == StageManager_Defence.DefenceModeKind.SURVIVOR_EXCAPE) // Excape
		{
			StartCoroutine(ShowDefNotice_Cont(1));
		}
		else if (Type == StageManager_Defence.DefenceModeKind.SAVE) // 구출
		{
			if (ObjectManagerScript.StageManagerScript_Defence.SurvivorTypeList.Count > 0) {
				StartCoroutine(ShowDefNotice_Cont(2));
			}
			else {
				StartCoroutine(ShowDefNotice_Cont(2));
			}
		}
		else if (Type == StageManager_Defence.DefenceModeKind.ZOMBIEKILL) // Kill Zombie
		{
			StartCoroutine(ShowDefNotice_Cont(3));
		}		
	}
	
	private IEnumerator ShowDefNotice_Cont(int Type)
	{
		UI_Def_Notice.SetActive(true);
		
		// Only the chosen "Not_0N" panel is shown. The other two are hidden.
		for (int i=1; i<4; ++i) {
			if (i == Type) {
				UI_Def_Notice.transform.FindChild("Notice/Not_0" + i).gameObject.SetActive(true);
			}
			else {
				UI_Def_Notice.transform.FindChild("Notice/Not_0" + i).gameObject.SetActive(false);
			}
		}
		
		// For the rescue panel, the label text depends on whether the defence stage manager's
		// survivor list has any entries.
		if (Type == 2) {
			if (ObjectManagerScript.StageManagerScript_Defence.SurvivorTypeList.Count > 0) {
				UI_Def_Notice.transform.FindChild("Notice/Not_02/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5334); 
			}
			else {
				UI_Def_Notice.transform.FindChild("Notice/Not_02/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5335); 
			}
		}
		
		// The count runs 3, 2, 1, Start at one-second steps, then clears after 0.5 s, about 4.5 s
		// in total. The notice root stays active.
		yield return new WaitForSeconds(1.0f);
		UI_Def_Notice.transform.FindChild("CountDownLabel").GetComponent<UILabel>().text = "3";
		
		yield return new WaitForSeconds(1.0f);
		UI_Def_Notice.transform.FindChild("CountDownLabel").GetComponent<UILabel>().text = "2";
		
		yield return new WaitForSeconds(1.0f);
		UI_Def_Notice.transform.FindChild("CountDownLabel").GetComponent<UILabel>().text = "1";
		
		yield return new WaitForSeconds(1.0f);
		UI_Def_Notice.transform.FindChild("CountDownLabel").GetComponent<UILabel>().text = "Start";
		
		
		yield return new WaitForSeconds(0.5f);
		UI_Def_Notice.transform.FindChild("CountDownLabel").GetComponent<UILabel>().text = "";
		
		for (int i=1; i<4; ++i) {
			UI_Def_Notice.transform.FindChild("Notice/Not_0" + i).gameObject.SetActive(false);
		}
		
		// In fast-clear mode the game is cleared after one frame. The real-start flag below is
		// still set afterwards.
		if (GameObject.Find("Game").GetComponent<Game2>().m_FastClear_Mode == true) {
			ObjectManagerScript.StageManagerScript_Defence.SetGameClear_Cont();
			yield return null;
		}

		
		ObjectManagerScript.StageManagerScript_Defence.SetDefRealStart(true);
	}
	
	public void ShowDefResult(bool Sucess, StageManager_Defence.DefenceModeKind DefenceModeType, int TotalCount, int SuccessCount)
	{
		// Each defence kind is mapped to a result layout number. Zombie-kill draws nothing but
		// still waits and reports.
		if (DefenceModeType == StageManager_Defence.DefenceModeKind.SURVIVOR_EXCAPE) // Excape
		{
			StartCoroutine(ShowDefResult_Cont(Sucess, 1, TotalCount, SuccessCount));
		}
		else if (DefenceModeType == StageManager_Defence.DefenceModeKind.SAVE) // 구출
		{
			StartCoroutine(ShowDefResult_Cont(Sucess, 2, TotalCount, SuccessCount));
		}
		else if (DefenceModeType == StageManager_Defence.DefenceModeKind.ZOMBIEKILL) // Kill Zombie
		{
			StartCoroutine(ShowDefResult_Cont(Sucess, 3, TotalCount, SuccessCount));
		}
	}
	
	private IEnumerator ShowDefResult_Cont(bool Sucess, int Type, int TotalCount, int SuccessCount)
	{
		// Type 1. 탈출, 2. 구출, 3. 킬. 추후 다른 모드 들어오면 여기 그림 처리만 고쳐서 쓰면 된다.
		if (Type == 1) {
			UI_Def_Result.gameObject.SetActive(true);
			
			// The grid holds slots Rescued_01 to Rescued_05, so TotalCount must be at most 5, and
			// the survivor list needs TotalCount entries.
			for (int i=1; i<6; ++i) {
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + i).gameObject.SetActive(false);
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + i + "/Success_Object").gameObject.SetActive(false);
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + i + "/failed_object").gameObject.SetActive(false);
			}
			
			for (int i=0; i<TotalCount; ++i) {
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1)).gameObject.SetActive(true);
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/icon/icon").GetComponent<UISprite>().spriteName = "kakao0" + ObjectManagerScript.StageManagerScript_Defence.SurvivorTypeList[i];
				
				// Slots before SuccessCount show success, the slot at SuccessCount shows failed,
				// and later slots wait. Total 4 with success 2 gives success, success, failed,
				// wait.
				if (i < SuccessCount) {
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success").gameObject.SetActive(true);
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed").gameObject.SetActive(false);
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(false);
				}
				else if (i == SuccessCount) {
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success").gameObject.SetActive(false);
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed").gameObject.SetActive(true);
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(false);
				}
				else {
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success").gameObject.SetActive(false);
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed").gameObject.SetActive(false);
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(true);
				}
			}
			// The survivor list is cleared once the icons are drawn, so a later notice or result
			// starts empty.
			ObjectManagerScript.StageManagerScript_Defence.SurvivorTypeList.Clear();
		}
		else if (Type == 2) {
			UI_Def_Result.gameObject.SetActive(true);
			
			for (int i=1; i<6; ++i) {
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + i).gameObject.SetActive(false);
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + i + "/Success").gameObject.SetActive(false);
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + i + "/failed").gameObject.SetActive(false);
			}
			
			for (int i=0; i<TotalCount; ++i) {
				UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1)).gameObject.SetActive(true);
				// With survivors recorded, every slot succeeds except the one at the died-survivor
				// index, or all succeed when that index is -1. With none recorded, door icons
				// follow the same success, failed, wait pattern as escape.
				if (ObjectManagerScript.StageManagerScript_Defence.SurvivorTypeList.Count > 0) {
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/icon/icon").GetComponent<UISprite>().spriteName = "kakao0" + ObjectManagerScript.StageManagerScript_Defence.SurvivorTypeList[i];
					
					int DieIndex = ObjectManagerScript.StageManagerScript_Defence.GetDieSurvivorIndex();
					if (DieIndex == -1) {
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success_Object").gameObject.SetActive(true);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed_object").gameObject.SetActive(false);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(false);
					}
					else if (i == DieIndex) {
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success_Object").gameObject.SetActive(false);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed_object").gameObject.SetActive(true);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(false);
					}
					else {
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success_Object").gameObject.SetActive(true);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed_object").gameObject.SetActive(false);
					    UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(false);
					}
				}
				else {
					UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/icon/icon").GetComponent<UISprite>().spriteName = "Def_Door";
					
					if (i < SuccessCount) {
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success_Object").gameObject.SetActive(true);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed_object").gameObject.SetActive(false);
					    UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(false);
					}
					else if (i == SuccessCount) {
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success_Object").gameObject.SetActive(false);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed_object").gameObject.SetActive(true);
					    UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(false);
					}
					else {
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Success_Object").gameObject.SetActive(false);
						UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/failed_object").gameObject.SetActive(false);
					    UI_Def_Result.transform.FindChild("Result/grid/Rescued_0" + (i+1) + "/Wait").gameObject.SetActive(true);
					}
				}
			}
			ObjectManagerScript.StageManagerScript_Defence.SurvivorTypeList.Clear();
		}
		else if (Type == 3) {
			
		}
		
		// After three scaled seconds, the defence stage manager is told to clear or end the game
		// based on Sucess.
		yield return new WaitForSeconds(3.0f);
		if (Sucess == true) {
			ObjectManagerScript.StageManagerScript_Defence.SetGameClear_Cont();
		}
		else {
			ObjectManagerScript.StageManagerScript_Defence.SetGameOver_Cont();
		}
	}

	///////////
	/// LockOn
	void On_LockOn()
	{
		// Runs only when lock-on is off. It resets the berserker gauge, starts lock-on and halves
		// the time scale, which also slows every scaled WaitForSeconds here.
		if(!ObjectManagerScript.PlayerScript.GetLockOnState())
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerDefaultGage();
			ObjectManagerScript.PlayerScript.SetLockOnState(true);
			ObjectManagerScript.PlayerScript.StartLockOn();
			Time.timeScale = 0.5f;
		}
	}
	
	void On_UnLockOn()
	{
		// Runs only while lock-on is on. It restores normal time, kills the locked zombies and
		// hides the lock-on widget.
		if(ObjectManagerScript.PlayerScript.GetLockOnState())
		{
			ObjectManagerScript.PlayerScript.StopLockOn();
			ObjectManagerScript.PlayerScript.SetLockOnState(false);
			Time.timeScale = 1.0f;
			ObjectManagerScript.PlayerScript.KillLockOnZombies();
			UI_LockOn.SetActive(false);
		}
	}
}
