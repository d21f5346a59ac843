/*
 * A gameplay pause popup. Open saves the current Time.timeScale and sets it to zero, and outside
 * PVP it also fills the option widgets from ConfigSystem. Resuming through OnClose or OnContinue
 * moves the popup up out of view, starts the in-game countdown, waits, restores the saved time
 * scale, moves the popup back and closes it. ApplyOption copies the widget values back into
 * ConfigSystem and the saved game options, then pushes the volumes and left-hand mode to the
 * running game. It runs on continue and in ClosePopup, except in PVP. m_CurrentTimeScale is the
 * value the resume, exit and close paths restore.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupInGamePause : UIEventHandler
{
	/// <summary>
	/// Set true by OnPause and cleared by each resume, exit, restart and UI-off path.
	/// </summary>
	bool pause;
	
	public GameObject UI_Btn_MusicVol;
	public GameObject UI_Btn_EffectSoundVol;

	public GameObject UI_Btn_LeftRightOn;
	public GameObject UI_Btn_LeftRightOff;

	public GameObject UI_Btn_VabrationOn;
	public GameObject UI_Btn_VabrationOff;

	public GameObject UI_Btn_DamageVisibleOn;
	public GameObject UI_Btn_DamageVisibleOff;

	public GameObject UI_Slide_Sensitivity;
	public GameObject UI_Slide_Btn;

	/// <summary>
	/// Holds the time scale in effect before the pause. It starts at 1, is overwritten by each
	/// OnPause, and is reset to 1 by exit and restart.
	/// </summary>
	private float m_CurrentTimeScale = 1;
	
	protected override void Awake ()
	{
		base.Awake ();
	}
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
	public override void Initialize ()
	{
		base.Initialize ();

	}
	
	public override void Open ()
	{
		OnPause();
	}
	
	
	public override void Close ()
	{
		
	}
	
	public void OnClose()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		StartCoroutine("OnClose_Cont");
		// This flag stays true for the whole countdown and is cleared at the end of OnClose_Cont.
		ObjectManagerScript.PlayerScript.m_OnIngamePauseWindow = true;
	}
	
	IEnumerator OnClose_Cont()
	{
		// The scale is raised from 0 to 0.001 because WaitForSeconds counts scaled time and would
		// never finish at 0. The wait of 3 * 0.001 = 0.003 scaled seconds therefore lasts about 3
		// real seconds while the game barely moves.
		Time.timeScale = 0.001f;
		
		Vector3 aa;

		
		// The popup is moved 10000 units up, not deactivated, because deactivating its GameObject
		// would stop this coroutine.
		aa = transform.position;
		aa.y +=10000;
		transform.position = aa;
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartCounting();
		
		yield return new WaitForSeconds(3* Time.timeScale);
		
		Time.timeScale = m_CurrentTimeScale;
		pause = false;
		
		// aa still holds the raised position, so subtracting 10000 puts the popup back where it
		// was.
		aa.y -=10000;
		transform.position = aa;
		
		ObjectManagerScript.PlayerScript.m_OnIngamePauseWindow = false;
		this.gameObject.SetActive(false);
		m_PopupManger.ClosePopup(this.gameObject, true);
	}
	
	void ClosePopup()
	{
		// Options are applied only outside PVP, which matches OnPause, since it fills the option
		// widgets only outside PVP.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
		}
		else
		{
			ApplyOption();
		}
		
		
		Time.timeScale = m_CurrentTimeScale;
		pause = false;
		
		m_PopupManger.ClosePopup(this.gameObject, true);
		this.gameObject.SetActive(false);
	}
	
	void OnPause()
	{
		// The scale is saved before zeroing so resuming brings back whatever was running. For
		// example, a slowed 0.5 comes back as 0.5 rather than 1.
		m_CurrentTimeScale = Time.timeScale;
		Time.timeScale = 0;
		pause = true;
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{

		}
		else
		{
			InitMusic();

			InitEffectSound();
			
			InitLeftRight();
			
			InitVabration();
			
			InitDamageVisible();

			float SensitivityValue = ObjectManagerScript.ConfigSystemScript.m_GameSensitivity;
			UI_Slide_Sensitivity.GetComponent<UISlider>().sliderValue = SensitivityValue;
			
			ObjectManagerScript.InputManagerScript.SetFirstFireTouch_ElapsedTime_Infinite();
		}
	}
	
	/// <summary>
	/// Branches on Game2.m_UIMode. When true, it quits the running game and forces a time scale of
	/// 1 before ClosePopup. Otherwise it restarts the round and then closes.
	/// </summary>
	void OnExit()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			// process ingame exit
			ObjectManagerScript.PlayerScript.ProcessGameQuitOnGaming();
			
			// m_CurrentTimeScale has to change too, not only Time.timeScale, because ClosePopup
			// assigns Time.timeScale from it.
			m_CurrentTimeScale = 1;
			Time.timeScale = m_CurrentTimeScale;
			
			ClosePopup();
			
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				ObjectManagerScript.RoundManagerScript.ProcessGameQuit(false); // false : exit button force
			}
			else
			{
				ObjectManagerScript.RoundManagerScript.ProcessGameQuit(true); // true : command WinLose open
			}
		}
		else
		{
			// Process tutorial Restart
			OnRestart();
			// OnRestart has already set m_CurrentTimeScale to 1, so ClosePopup leaves the game
			// running at normal speed.
			ClosePopup();
		}
	}
	
	/// <summary>
	/// StartCoroutine runs OnContinue_Cont up to its first yield straight away, so the 0.001 scale,
	/// the raised popup and the countdown are all in place before the options are applied and the
	/// tutorial hand mode UI is set.
	/// </summary>
	void OnContinue()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		StartCoroutine("OnContinue_Cont");
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			
		}
		else
		{
			ApplyOption();
		}
		
		ObjectManagerScript.PlayerScript.m_OnIngamePauseWindow = true;
		
		ObjectManagerScript.TutorialManagerScript.SetHandModeUI();
		
	}
	
	
	/// <summary>
	/// Same sequence as OnClose_Cont: about three real seconds of countdown, then the saved scale
	/// is restored and the popup closes.
	/// </summary>
	IEnumerator OnContinue_Cont()
	{
		Time.timeScale = 0.001f;
		
		Vector3 aa;
		
		
		aa = transform.position;
		aa.y +=10000;
		transform.position = aa;

		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartCounting();
		
		yield return new WaitForSeconds(3* Time.timeScale);

		Time.timeScale = m_CurrentTimeScale;
		pause = false;
		
		aa.y -=10000;
		transform.position = aa;

		ObjectManagerScript.PlayerScript.m_OnIngamePauseWindow = false;
		
		this.gameObject.SetActive(false);
		m_PopupManger.ClosePopup(this.gameObject, true);
	}
	
	void OnRestart()
	{
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetStart();
		// SendMessage calls RestartRound by name on the round manager's GameObject.
		ObjectManagerScript.RoundManagerScript.SendMessage("RestartRound");

		m_CurrentTimeScale = 1;
		Time.timeScale = m_CurrentTimeScale;
		
		pause = false;
	}
	
	/// <summary>
	/// The left-hand, vibration and damage-visible settings are read back from whether their On
	/// button is active, because the Init and toggle methods always show exactly one button of each
	/// On/Off pair. Both sound on/off flags are set true unconditionally, while the volume levels
	/// carry the actual values. SaveGameOption runs only after every field is set.
	/// </summary>
	void ApplyOption()
	{
		ObjectManagerScript.ConfigSystemScript.m_VolumeVol = UI_Btn_MusicVol.GetComponent<UISlider>().sliderValue;	
		ObjectManagerScript.ConfigSystemScript.m_EffectSoundVol = UI_Btn_EffectSoundVol.GetComponent<UISlider>().sliderValue;
		ObjectManagerScript.ConfigSystemScript.m_LeftHandMode = UI_Btn_LeftRightOn.active;
		ObjectManagerScript.ConfigSystemScript.m_GameSensitivity = UI_Slide_Sensitivity.GetComponent<UISlider>().sliderValue;
		ObjectManagerScript.ConfigSystemScript.m_VabrationOnOff = UI_Btn_VabrationOn.active;
		ObjectManagerScript.ConfigSystemScript.m_DamageVisibleOnOff = UI_Btn_DamageVisibleOn.active;
		
		m_DataManager.m_MyGameOption.m_GameOption.m_BGMOnOff = true;
		m_DataManager.m_MyGameOption.m_GameOption.m_EffectSoundOnOff = true;

		m_DataManager.m_MyGameOption.m_GameOption.m_SlideValue = ObjectManagerScript.ConfigSystemScript.m_GameSensitivity;
		m_DataManager.m_MyGameOption.m_GameOption.m_BGSoundValue =  ObjectManagerScript.ConfigSystemScript.m_VolumeVol;
		m_DataManager.m_MyGameOption.m_GameOption.m_EffectSoundValue = ObjectManagerScript.ConfigSystemScript.m_EffectSoundVol;
		m_DataManager.m_MyGameOption.m_GameOption.m_VabrationOnOff = ObjectManagerScript.ConfigSystemScript.m_VabrationOnOff;
		m_DataManager.m_MyGameOption.m_GameOption.m_LeftHandMode = ObjectManagerScript.ConfigSystemScript.m_LeftHandMode;
		m_DataManager.m_MyGameOption.SaveGameOption();
		
		// Pushes the new settings into the running game: the in-game UI rechecks left-hand mode
		// and both volumes are reapplied.
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.CheckLeftHandMode();
		ObjectManagerScript.SoundManagerScript.InGameBGM_Volume(ObjectManagerScript.ConfigSystemScript.m_VolumeVol);
		ObjectManagerScript.SoundManagerScript.EffectBGM_Volume(ObjectManagerScript.ConfigSystemScript.m_EffectSoundVol);
	}
	
	void InitMusic()
	{
		UI_Btn_MusicVol.GetComponent<UISlider>().sliderValue = ObjectManagerScript.ConfigSystemScript.m_VolumeVol;
	}
	
	void InitEffectSound()
	{
		UI_Btn_EffectSoundVol.GetComponent<UISlider>().sliderValue = ObjectManagerScript.ConfigSystemScript.m_EffectSoundVol;
	}
	
	/// <summary>
	/// Shows exactly one of the On/Off pair, so ApplyOption can recover the setting from the On
	/// button's active state.
	/// </summary>
	void InitLeftRight()
	{
		if(ObjectManagerScript.ConfigSystemScript.m_LeftHandMode == true)
		{
			UI_Btn_LeftRightOn.SetActive(true);
			UI_Btn_LeftRightOff.SetActive(false);
		}
		else
		{
			UI_Btn_LeftRightOn.SetActive(false);
			UI_Btn_LeftRightOff.SetActive(true);
		}
	}

	/// <summary>
	/// Unlike the other Init methods, this one also writes the flag to the weapon manager, so
	/// damage visibility follows the config as soon as the popup opens.
	/// </summary>
	void InitDamageVisible()
	{
		if(ObjectManagerScript.ConfigSystemScript.m_DamageVisibleOnOff == true)
		{
			UI_Btn_DamageVisibleOn.SetActive(true);
			UI_Btn_DamageVisibleOff.SetActive(false);
			
			ObjectManagerScript.WeaponManagerScript.m_DamageVisible = true;
		}
		else
		{
			UI_Btn_DamageVisibleOn.SetActive(false);
			UI_Btn_DamageVisibleOff.SetActive(true);
			
			ObjectManagerScript.WeaponManagerScript.m_DamageVisible = false;
		}
	}
	
	void InitVabration()
	{
		if(ObjectManagerScript.ConfigSystemScript.m_VabrationOnOff == true)
		{
			UI_Btn_VabrationOn.SetActive(true);
			UI_Btn_VabrationOff.SetActive(false);
		}
		else
		{
			UI_Btn_VabrationOn.SetActive(false);
			UI_Btn_VabrationOff.SetActive(true);
		}
	}
	

	/// <summary>
	/// The left-hand and vibration toggles only swap which button shows. The choice reaches
	/// ConfigSystem when ApplyOption runs.
	/// </summary>
	void OnLeftRightOn()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		UI_Btn_LeftRightOn.SetActive(true);
		UI_Btn_LeftRightOff.SetActive(false);
	}
	
	void OnLeftRightOff()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		UI_Btn_LeftRightOn.SetActive(false);
		UI_Btn_LeftRightOff.SetActive(true);
	}

	/// <summary>
	/// Besides swapping the buttons, this applies the change to the weapon manager at once.
	/// </summary>
	void OnDamageVisibleOn()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ObjectManagerScript.WeaponManagerScript.m_DamageVisible = true;
		UI_Btn_DamageVisibleOn.SetActive(true);
		UI_Btn_DamageVisibleOff.SetActive(false);
	}
	
	void OnDamageVisibleOff()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ObjectManagerScript.WeaponManagerScript.m_DamageVisible = false;
		UI_Btn_DamageVisibleOn.SetActive(false);
		UI_Btn_DamageVisibleOff.SetActive(true);
	}
	
	void OnVabrationOn()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		UI_Btn_VabrationOn.SetActive(true);
		UI_Btn_VabrationOff.SetActive(false);
	}
	
	void OnVabrationOff()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		UI_Btn_VabrationOn.SetActive(false);
		UI_Btn_VabrationOff.SetActive(true);
	}
	
	/// <summary>
	/// Hides the whole UI root and unpauses without closing the popup or applying options.
	/// </summary>
	void OnUIOff()
	{
		ObjectManagerScript.UIManagerScript.m_UIRoot.SetActive(false);
		Time.timeScale = m_CurrentTimeScale;
		pause = false;
	}
	
	/// <summary>
	/// Writes the sensitivity straight to the ConfigSystem found by object name, then has the input
	/// manager reapply it, so the change takes effect before ApplyOption.
	/// </summary>
	public void OnSliderChange()
	{
		float value = UI_Slide_Sensitivity.GetComponent<UISlider>().sliderValue ;
		GameObject.Find("_GD_ConfigManager").GetComponent<ConfigSystem>().m_GameSensitivity = value;
		ObjectManagerScript.InputManagerScript.SetSensitivity();
	}
	
	/// <summary>
	/// The new music volume is heard immediately but is saved only by ApplyOption.
	/// </summary>
	public void OnSoundBGSliderChange()
	{
		float val = UI_Btn_MusicVol.GetComponent<UISlider>().sliderValue;
		GameScript.MainBGM_Volume(val);
	}
	
	/// <summary>
	/// The click plays after the volume is set, so it sounds at the new level.
	/// </summary>
	public void OnSoundEffectSliderChange()
	{
		float val = UI_Btn_EffectSoundVol.GetComponent<UISlider>().sliderValue;
		ObjectManagerScript.SoundManagerScript.EffectBGM_Volume(val);
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	}
	
	/// <summary>
	/// Flips the weapon manager's flag. The label then names the opposite action, so turning damage
	/// on shows the invisible wording.
	/// </summary>
	void On_DamageVisibleButton()
	{
		if(ObjectManagerScript.WeaponManagerScript.m_DamageVisible == false)
		{
			ObjectManagerScript.WeaponManagerScript.m_DamageVisible = true;
			transform.FindChild("Base/Button_VisibleDamage/Font").GetComponent<UILabel>().text = "damage Invisible";
		}
		else
		{
			ObjectManagerScript.WeaponManagerScript.m_DamageVisible = false;
			transform.FindChild("Base/Button_VisibleDamage/Font").GetComponent<UILabel>().text = "damage visible";
		}
	}


}
