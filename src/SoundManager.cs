/*
 * Creates Unity AudioSource components on this GameObject and plays them for in-game background
 * music, in-game effects (including a set keyed by weapon), UI background music, UI effects, and a
 * single PVP start sound. Clips come from inspector arrays. Each Load_ method adds one AudioSource
 * per clip and files it by list position, enum value or weapon key, and the matching UnLoad_
 * method destroys those components. OnDestroy calls all four unload methods. Play and Stop calls
 * look sources up by enum, the volume setters push the shared music and effect volumes to every
 * loaded source, and music changes run as coroutines started by name so the Off methods can cancel
 * them by the same name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/*
    - 음향 및 효과음 매니저 
    - 특정 Audio 파라메터들을 재설정하여 참조가 가능하다.
*/
public class SoundManager : BaseBehaviour
{
    /// <summary>
    /// Each value's integer is its slot in m_IngameAudioSourceList, and Unity stores serialized
    /// enum fields as integers. Inserting a value in the middle therefore shifts every later
    /// AudioDataInfo entry set in the inspector onto a different sound, so new values belong just
    /// before SOUND_MAX.
    /// </summary>
    public enum EIngameSoundType
    {
        /// <summary>
        /// PlayGunSound falls back to slot 0 when a weapon has no clip of its own, so this value
        /// must stay at zero.
        /// </summary>
        test_default_gun_fire_sound = 0,

        Reload_AR,
        Reload_Pistol,
        Reload_Rifle,
        Reload_SG,
        Reload_SMG,

        Switch,

        GunAbility_Elect,
        GunAbility_Fire,
        GunAbility_Penent,

        se_gun_shell_drop_1,
        se_gun_shell_drop_2,
        se_gun_magazine_drop,

        se_hit_body,
        se_hit_head,
        se_hit_diebody,
        se_hit_diehead,

        se_hit_concrete,
        se_hit_iron,

        se_obj_con,
        se_obj_woodbox,
        se_obj_oildrum,
        se_obj_jump_01,
        se_obj_jump_02,

        se_item_get,
        se_item_spirit,
        se_item_broken,
        se_item_smash,

        se_zombie_grrr_01,
        se_zombie_grrr_02,
        se_zombie_grrr_03,
        se_zombie_runner_charge,

        se_zombie_shooter_fire,

        se_zombie_gagoyle_charge,
        se_zombie_drunken_fly,

        se_char_avoid,
        se_char_heartbeat,

        se_char_hitby_mattack_1,
        se_char_hitby_mattack_2,
        se_char_hitby_obj,

        ve_raymond_hit,
        ve_raymond_shout,

        ve_kali_hit,
        ve_kali_shout,

        ve_johny_hit,
        ve_johny_shout,

        ve_people_help,
        ve_survivor_woman_help,
        ve_survivor_woman_thanks,
        ve_survivor_woman_die,

        ve_survivor_man_help,
        ve_survivor_man_thanks,
        ve_survivor_man_die,

        se_feedback_good,
        se_feedback_clear_1,
        se_feedback_clear_2,
        se_feedback_clear_3,
        se_feedback_great,
        se_feedback_bad,

        se_caution_downhill,

        me_end_bad,
        me_end_great,

        se_zombie_grrr_04,
        se_zombie_grrr_05,

        se_char_hitby_mattack,

        se_hit_body_01,
        se_hit_body_02,

        se_hit_head_01,
        se_hit_head_02,

        se_hit_diehead_01,
        se_hit_diehead_02,

        se_feedback_good_01,
        se_feedback_good_02,
        se_feedback_good_03,

        se_berserker_fury_01,

        se_feedback_roundclear,

        se_bg_metro_Left,
        se_bg_metro_Right,

        ve_survivor_woman_help2,
        ve_survivor_woman_thanks2,

        //보이스
        ve_dohee_hit_1,
        ve_dohee_hit_2,
        ve_dohee_shout_1,
        ve_dohee_shout_2,
        ve_dohee_shout_3,
        ve_dohee_throw_1,
        ve_dohee_throw_2,
        ve_dohee_Clear_1,
        ve_dohee_Clear_2,
        ve_dohee_Clear_3,
        ve_dohee_Clear_4,

        //효과음
        Se_sword_hit,
        Se_sword_smash,

        //보이스
        Ve_Shadow_clear_01,
        Ve_Shadow_clear_02,
        Ve_Shadow_clear_03,
        Ve_Shadow_clear_04,
        Ve_Shadow_Counter_01,
        Ve_Shadow_Counter_02,
        Ve_Shadow_hit,
        Ve_Shadow_Shout,
        Ve_Shadow_sworddancing,

        //배경음
        Me_PVP_Start_Waiting,
        Me_PVP_Retire,
        ME_PVP_GoalLine,

        //카운트
        Se_PVP_Start_Count,
        Se_PVP_Retire_Count,

        //좀비
        Se_Zombie_PVPRacer,

        Se_PVP_feedback_01,

        //보이스
        ve_johny_pvp_shout,
        ve_kali_pvp_shout,
        ve_raymond_pvp_shout,

        Se_PVP_feedback_02,

        Se_PVP_Start_Count2,

        /// <summary>
        /// Must stay last because Awake uses its integer value as the array length, which gives one
        /// slot per value before it.
        /// </summary>
        SOUND_MAX,
    }

    /// <summary>
    /// Indexed the same way as EIngameSoundType. Button click (value 0) gets its own source in
    /// Load_UISound, so slot 0 of m_UIAudioSourceList is never filled.
    /// </summary>
    public enum EUISoundType
    {
        se_ui_buttonClick,
        se_ui_buySuccess,
        se_ui_result_itembox_spawn,
        se_ui_result_itembox_open,
        se_ui_result_highscore,
        se_ui_result_star_open,
        se_ui_result_bullet,
        se_ui_result_score,
        se_ui_result_gold,
        se_ui_gunlevel_ready,
        se_ui_gunlevel_crash,
        se_ui_gunlevel_result,
        se_ui_buy_gunbox,
        se_ui_buy_guncompose,
        se_ui_buy_gunability,
        se_berserker_fury,
        se_ui_gunlevel_ready_success,
        se_ui_gunlevel_ready_fail,
        se_ui_gunlevel_ready_success_02,
        se_ui_gunlevel_ready_fail_02,
        SOUND_MAX,
    }

	/// <summary>
	/// Inspector pairs that tie a clip to the key it is filed under when loaded. One pairing is by
	/// weapon, one by in-game sound and one by UI sound.
	/// </summary>
	[System.Serializable]
	public class GunAudioDataInfo
	{
		public EWeaponName		AudioIndex;
		public AudioClip		Clip;
	}

	[System.Serializable]
	public class AudioDataInfo
	{
		public EIngameSoundType	AudioIndex;
		public AudioClip		Clip;
	}
    
    [System.Serializable]
    public class UIAudioDataInfo
    {
        public EUISoundType		AudioIndex;
        public AudioClip		Clip;
    }

    /// <summary>
    /// Index into m_InGameBGM_AudioSource_List of the current track. It is set by
    /// Load_IngameBGMSound and InGameBGM_On, and advanced by the fade coroutine.
    /// </summary>
    private int m_CurrentMusicIndex = 0;

    public AudioClip[] m_InGameBGM_AudioClip_List;
	public GunAudioDataInfo[]  m_GunAudioClipList; //표 전용
	public AudioDataInfo[]  m_IngameAudioClipList; 
	/// <summary>
	/// Sized in Awake to SOUND_MAX. Slots with no clip in m_IngameAudioClipList stay null, which is
	/// why every reader checks for null.
	/// </summary>
	private AudioSource[]  m_IngameAudioSourceList;
	
	public AudioClip[] m_UIBGM_AudioClip_List;
	public UIAudioDataInfo[] m_UIAudioClipList;
	private AudioSource[]  m_UIAudioSourceList;
	private AudioSource    m_UIButtonClick;				// 버튼클릭의 오디오를 따로 관리, UI 사운드와 같이 On/Off로 관리
    //PVP
    public AudioClip m_PVP_StartClip;
    private AudioSource m_PVP_StartAudioSource;

	/// <summary>
	/// One looping source per clip, in the same order as m_InGameBGM_AudioClip_List. InGameBGM_On
	/// chooses tracks by fixed position in this list.
	/// </summary>
	private List<AudioSource> m_InGameBGM_AudioSource_List = new List<AudioSource>();
	private Dictionary<EWeaponName,AudioSource> m_GunAudioSourceList = new Dictionary<EWeaponName,AudioSource>();
	private List<AudioSource> m_UIBGM_AudioSource_List = new List<AudioSource>();
    /// <summary>
    /// One music volume shared by UI and in-game music. It is applied when a track starts and by
    /// both BGM volume setters.
    /// </summary>
    float m_BGM_Volume = 1.0f;
    float m_Effect_Volume = 1.0f;

    /// <summary>
    /// Awake runs before the Load_ methods can be called, so the arrays are allocated here and
    /// indexing into them never hits a null array.
    /// </summary>
    private void Awake()
    {			
        base.Awake();
		int EItemCount = (int)EIngameSoundType.SOUND_MAX;
		m_IngameAudioSourceList = new AudioSource[EItemCount];

		int EUICount = (int)EUISoundType.SOUND_MAX;
		m_UIAudioSourceList = new AudioSource[EUICount];


        // The PVP start source is made here rather than in a loader, so PlayPVPWaitAudio works
        // without any Load_ call and no UnLoad_ method removes it.
        AudioSource NewPVPSource = gameObject.AddComponent<AudioSource>();
        NewPVPSource.loop = false;
        NewPVPSource.priority = 0;
        NewPVPSource.volume = 1.0f;
        NewPVPSource.pitch = 1.0f;
        NewPVPSource.playOnAwake = false;
        NewPVPSource.clip = m_PVP_StartClip;
        m_PVP_StartAudioSource = NewPVPSource;

    }

    private void Start()
	{

		
	}


    private void Update()
    {

    }
    
    /// <summary>
    /// Destroys every component added by the four loaders. The PVP start source and the
    /// button-click source are not in these lists and are left alone.
    /// </summary>
    public void OnDestroy()
    {						
        UnLoad_IngameBGMSound();
		UnLoad_IngameSound();
        UnLoad_UIBGMSound();
        UnLoadUISound();
    }
    
    public void Load_UIBGMSound()
    {
        // A non-empty list means the sources already exist. Returning here keeps repeated calls
        // from adding duplicate components.
        if (m_UIBGM_AudioSource_List.Count != 0)
            return;

		for(int i = 0; i < m_UIBGM_AudioClip_List.Length; ++i)
		{
			AudioSource NewAudioSource = gameObject.AddComponent<AudioSource>();
			NewAudioSource.loop = true;
			NewAudioSource.priority = 0;
			NewAudioSource.volume = 1.0f;
			NewAudioSource.pitch = 1.0f;
			NewAudioSource.playOnAwake = false;
            NewAudioSource.clip = m_UIBGM_AudioClip_List[i];
			m_UIBGM_AudioSource_List.Add(NewAudioSource);
        }
    }

    public void UnLoad_UIBGMSound()
    {
		foreach(AudioSource pSound in m_UIBGM_AudioSource_List)
			Object.Destroy(pSound);
        m_UIBGM_AudioSource_List.Clear();
    }

    /// <summary>
    /// There is no count check here, so each call appends one more source per clip to the list.
    /// </summary>
    public void Load_IngameBGMSound()
    {		
		for(int i = 0; i < m_InGameBGM_AudioClip_List.Length; ++i)
		{
			AudioSource NewAudioSource = gameObject.AddComponent<AudioSource>();
			NewAudioSource.loop = true;
			NewAudioSource.priority = 0;
			NewAudioSource.volume = 1.0f;
			NewAudioSource.pitch = 1.0f;
			NewAudioSource.playOnAwake = false;
			NewAudioSource.clip = m_InGameBGM_AudioClip_List[i];
			m_InGameBGM_AudioSource_List.Add(NewAudioSource);
        }
		// The integer overload of Random.Range excludes the upper bound. With 5 clips this picks 0
		// to 4, and with no clips it returns 0.
		m_CurrentMusicIndex = Random.Range(0,m_InGameBGM_AudioClip_List.Length);
    }
        
    public void UnLoad_IngameBGMSound()
    {
		foreach(AudioSource pSound in m_InGameBGM_AudioSource_List)
			Object.Destroy(pSound);
        m_InGameBGM_AudioSource_List.Clear();

    }
    
    /// <summary>
    /// Gun clips go into the dictionary by weapon. All other clips go into the array slot equal to
    /// their enum value, so an unlisted sound keeps a null slot and plays nothing.
    /// </summary>
    public void Load_IngameSound()
    {
		for(int i = 0; i < m_GunAudioClipList.Length; ++i)
		{
			AudioSource NewAudioSource = gameObject.AddComponent<AudioSource>();
			NewAudioSource.loop = false;
			NewAudioSource.priority = 0;
			NewAudioSource.volume = 1.0f;
			NewAudioSource.pitch = 1.0f;
			NewAudioSource.playOnAwake = false;
			NewAudioSource.clip = m_GunAudioClipList[i].Clip;
			// The indexer assigns rather than adds, so a later entry for the same weapon replaces
			// the earlier one in the dictionary instead of throwing.
			m_GunAudioSourceList[m_GunAudioClipList[i].AudioIndex] = NewAudioSource;			
		}

		for(int i = 0; i < m_IngameAudioClipList.Length; ++i)
		{
			AudioSource NewAudioSource = gameObject.AddComponent<AudioSource>();
			NewAudioSource.loop = false;
			NewAudioSource.priority = 0;
			NewAudioSource.volume = 1.0f;
			NewAudioSource.pitch = 1.0f;
			NewAudioSource.playOnAwake = false;
            NewAudioSource.clip = m_IngameAudioClipList[i].Clip;
			m_IngameAudioSourceList[(int)m_IngameAudioClipList[i].AudioIndex] = NewAudioSource;
        }
    }

    /// <summary>
    /// Clears the array slots rather than reallocating, so the array keeps its SOUND_MAX length for
    /// a later Load_IngameSound.
    /// </summary>
    public void UnLoad_IngameSound()
    {
		foreach(AudioSource pSound in m_IngameAudioSourceList)
			Object.Destroy(pSound);
		for(int i = 0; i < m_IngameAudioSourceList.Length; ++i)
			m_IngameAudioSourceList[i] = null;

		foreach(KeyValuePair<EWeaponName, AudioSource> item in m_GunAudioSourceList)
		{
			Object.Destroy(item.Value);
		}
		m_GunAudioSourceList.Clear();
    }

    /// <summary>
    /// Only button click is routed to m_UIButtonClick. Every other UI sound lands at the array slot
    /// matching its enum value.
    /// </summary>
    public void Load_UISound()
    {
		for(int i = 0; i < m_UIAudioClipList.Length; ++i)
		{
			AudioSource NewAudioSource = gameObject.AddComponent<AudioSource>();
			NewAudioSource.loop = false;
			NewAudioSource.priority = 0;
			NewAudioSource.volume = 1.0f;
			NewAudioSource.pitch = 1.0f;
			NewAudioSource.playOnAwake = false;
			NewAudioSource.clip = m_UIAudioClipList[i].Clip;
			if(m_UIAudioClipList[i].AudioIndex == EUISoundType.se_ui_buttonClick)
			{
				m_UIButtonClick = NewAudioSource;
			}
			else
			{
				m_UIAudioSourceList[(int)m_UIAudioClipList[i].AudioIndex] = NewAudioSource;
			}
        }
    }

    /// <summary>
    /// Destroys the UI effect sources but keeps m_UIButtonClick alive, so button clicks still play
    /// between UI sound loads.
    /// </summary>
    public void UnLoadUISound()
    {
		foreach(AudioSource pSound in m_UIAudioSourceList)
		{
			if(pSound == m_UIButtonClick) continue;
			Object.Destroy(pSound);
		}
		// Slot se_ui_buttonClick is skipped here as well, matching the skip in the destroy loop
		// above.
		for(int i = 0; i < m_UIAudioSourceList.Length; ++i)
		{
			if(i == (int)EUISoundType.se_ui_buttonClick)
			{
				continue;
			}
			m_UIAudioSourceList[i] = null;			
		}
    }   
    
    
    
    /// <summary>
    /// Returns silently when the effect option is off. Otherwise the chosen source restarts from
    /// the beginning with the current effect volume and the requested loop flag.
    /// </summary>
    public void PlayUISound(EUISoundType SoundIndex, bool IsLoop = false)
    {
        if (DataManager.Instance().m_MyGameOption.m_GameOption.m_EffectSoundOnOff == false)
            return;
		AudioSource pAudioSource = null;
		if(SoundIndex == EUISoundType.se_ui_buttonClick)
		{
			pAudioSource = m_UIButtonClick;
		}
		else
		{
			// The enum value is used directly as the array index, so an unloaded sound gives null
			// and is skipped by the check below.
			pAudioSource = m_UIAudioSourceList[(int)SoundIndex];
		}
		if(pAudioSource != null)
		{								
			bool Play = true;										
			pAudioSource.loop = IsLoop;
			if(Play)
			{
				pAudioSource.volume = m_Effect_Volume;
				pAudioSource.Play();
			}
		}
    }

    /// <summary>
    /// Also returns early when the effect option is off, so the source is only stopped while
    /// effects are enabled.
    /// </summary>
    public void StopUISound(EUISoundType SoundIndex)
    {
        if (DataManager.Instance().m_MyGameOption.m_GameOption.m_EffectSoundOnOff == false)
            return;
        AudioSource pAudioSource = null;
        if (SoundIndex == EUISoundType.se_ui_buttonClick)
        {
            pAudioSource = m_UIButtonClick;
        }
        else
        {
            pAudioSource = m_UIAudioSourceList[(int)SoundIndex];
        }
        if (pAudioSource != null)
        {            
            pAudioSource.Stop();
        }
    }

    /// <summary>
    /// Each sound has a single source, so a repeat call restarts the clip and cuts off the earlier
    /// playback, except for the three sounds handled below.
    /// </summary>
    public void PlayGameSound(EIngameSoundType SoundIndex)
    {
        AudioSource pAudioSource = m_IngameAudioSourceList[(int)SoundIndex];
        if (pAudioSource != null)
        {
            bool Play = true;
            // For these three sounds, a call made while the clip is still playing is ignored
            // instead of restarting it.
            if ((SoundIndex == EIngameSoundType.se_zombie_runner_charge) ||
                (SoundIndex == EIngameSoundType.se_char_heartbeat) || 
                (SoundIndex == EIngameSoundType.ve_people_help))
            {//중복될 수 있는 사운드
                if (pAudioSource.isPlaying == true)
                {
                    Play = false;
                }
            }
            if (Play)
            {
                pAudioSource.volume = m_Effect_Volume;
                pAudioSource.Play();
            }
        }
    }
    /// <summary>
    /// A weapon with its own clip plays that clip. Any other weapon plays the slot-0 sound from the
    /// in-game array, if it is loaded.
    /// </summary>
    public void PlayGunSound(EWeaponName GunIndex)
    {
        if (m_GunAudioSourceList.ContainsKey(GunIndex))
        {
            m_GunAudioSourceList[GunIndex].volume = m_Effect_Volume;               
            m_GunAudioSourceList[GunIndex].Play();
        }
        else
        {
            AudioSource pAudioSource = m_IngameAudioSourceList[0];
            if (pAudioSource != null)
            {
                pAudioSource.volume = m_Effect_Volume;                       
                pAudioSource.Play();
            }
        }
    }
    
    public void InGameBGM_Off()
    {
        // Stopping by name only cancels a coroutine started with the same string, which
        // InGameBGM_Change does. This halts a fade that is in progress before the tracks are
        // stopped.
        StopCoroutine("InGameBGM_Change_Cont");
		for(int i = 0; i < m_InGameBGM_AudioSource_List.Count; ++i)
		{
			m_InGameBGM_AudioSource_List[i].Stop();
		}
    }
        
    /// <summary>
    /// Stops every in-game track and then starts one chosen by game mode. The PVP branch needs at
    /// least five loaded tracks, and the other branch needs at least three.
    /// </summary>
    public void InGameBGM_On()
    {
        GameObject.Find("Game").GetComponent<Game2>().MainBGM_Off();
        for (int i = 0; i < m_InGameBGM_AudioSource_List.Count; ++i)
        {
            m_InGameBGM_AudioSource_List[i].Stop();
        }

        //pvp game이면 bgm따로 재생
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            //1.pvp1 : 3 - LetsGoZ PVP
            //2.pvp2 : 4 - GoGo!
            int temp_random = Random.Range(0, 2);
            // Random.Range(0, 2) yields 0 or 1, so PVP always plays track 3 or 4.
            if (temp_random == 0)
            {
                m_CurrentMusicIndex = 3;
            }
            else
            {
                m_CurrentMusicIndex = 4;
            }
            


            m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].volume = m_BGM_Volume;
            m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].Play();
        }
        else
        {
            //LetsGoZ PVP	pvp1
            //GoGo!         pvp2
            //Crazy Mode    pvp3 excepion
            int temp_pvp_clip_count = 3;

            // Non-PVP play steps through tracks 0, 1 and 2 only. For example, index 2 becomes 3
            // and wraps to 0, and index 4 (left by PVP or the random load pick) becomes 5 and also
            // wraps to 0.
            if (m_InGameBGM_AudioSource_List.Count != 0)
            {
                m_CurrentMusicIndex++;
                if (m_CurrentMusicIndex >= temp_pvp_clip_count)
                    m_CurrentMusicIndex = 0;
                m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].volume = m_BGM_Volume;
                m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].Play();
            }
        }
    }
    
    /// <summary>
    /// Starts the cross-fade by name so InGameBGM_Off can stop it with the matching string.
    /// </summary>
    public void InGameBGM_Change()
    {
        StartCoroutine("InGameBGM_Change_Cont");
    }
    
    private IEnumerator InGameBGM_Change_Cont()
    {        
        float TimeTemp = 0.0f;

        while (true)
        {
            TimeTemp += Time.deltaTime;
            // The fade-out always starts from 0.1, whatever the current volume. It loses 0.05 per
            // second, so it reaches 0 after 2 seconds, for example 0.05 after 1 second.
            float NextVolume = 0.1f - 0.05f * TimeTemp;
            if (NextVolume <= 0.0f)
            {
                m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].volume = 0.0f;
                m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].Stop();
                break;
            }
            else
            {
                m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].volume = NextVolume;
            }
            yield return null;
        }

        // The next track wraps at the full list count, so unlike InGameBGM_On this can move on to
        // tracks 3 and above.
        m_CurrentMusicIndex++;
        if (m_CurrentMusicIndex >= m_InGameBGM_AudioSource_List.Count)
            m_CurrentMusicIndex = 0;
        
        // The new track starts at zero volume so the loop below can raise it without an audible
        // jump.
        m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].volume = 0.0f;
        m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].Play();

        TimeTemp = 0.0f;
        while (true)
        {
            TimeTemp += Time.deltaTime;
            // The fade-in rises by 0.5 per second until it reaches m_BGM_Volume. A volume of 1.0
            // takes 2 seconds and 0.4 takes 0.8 seconds.
            float NextVolume = 0.5f * TimeTemp;
            if (NextVolume >= m_BGM_Volume)
            {
                m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].volume = m_BGM_Volume;                
                break;
            }
            else
            {
                m_InGameBGM_AudioSource_List[m_CurrentMusicIndex].volume = NextVolume;
            }
            yield return null;
        }        
    }

    /// <summary>
    /// Also cancels the pending switch to the looping UI track started by UIBGM_On.
    /// </summary>
    public void UIBGM_Off()
    {
        StopCoroutine("CheckUIBGM_End");
        for (int i = 0; i < m_UIBGM_AudioSource_List.Count; ++i)
        {
            m_UIBGM_AudioSource_List[i].Stop();
        }
    }

    /// <summary>
    /// Shares m_BGM_Volume with UIBGM_Volume and updates both music lists, so the two setters have
    /// the same effect. The boolean test on each source skips destroyed components.
    /// </summary>
    public void InGameBGM_Volume(float Vol)
    {
        m_BGM_Volume = Vol;
        for (int i = 0; i < m_UIBGM_AudioSource_List.Count; ++i)
        {
            if (m_UIBGM_AudioSource_List[i])
                m_UIBGM_AudioSource_List[i].volume = m_BGM_Volume;
        }
        for (int i = 0; i < m_InGameBGM_AudioSource_List.Count; ++i)
        {
            if (m_InGameBGM_AudioSource_List[i])
                m_InGameBGM_AudioSource_List[i].volume = m_BGM_Volume;
        }
    }

    /// <summary>
    /// Effect sources that are not loaded are skipped by the boolean tests. The PVP start source is
    /// not updated here and instead takes m_Effect_Volume each time it plays.
    /// </summary>
    public void EffectBGM_Volume(float Vol)
    {
        m_Effect_Volume = Vol;
        if (m_UIButtonClick)
            m_UIButtonClick.volume = m_Effect_Volume;        
        foreach (KeyValuePair<EWeaponName, AudioSource> item in m_GunAudioSourceList)
        {
            item.Value.volume = m_Effect_Volume;
        }
        for (int i = 0; i < m_IngameAudioSourceList.Length; ++i)
        {
            if (m_IngameAudioSourceList[i])
                m_IngameAudioSourceList[i].volume = m_Effect_Volume;
        }
        for (int i = 0; i < m_UIAudioSourceList.Length; ++i)
        {
            if (m_UIAudioSourceList[i])
                m_UIAudioSourceList[i].volume = m_Effect_Volume;
        }
        
    }

    public void UIBGM_Volume(float Vol)
    {
        m_BGM_Volume = Vol;
        for (int i = 0; i < m_UIBGM_AudioSource_List.Count; ++i)
        {
            if (m_UIBGM_AudioSource_List[i])
                m_UIBGM_AudioSource_List[i].volume = m_BGM_Volume;
        }
        for (int i = 0; i < m_InGameBGM_AudioSource_List.Count; ++i)
        {
            if (m_InGameBGM_AudioSource_List[i])
                m_InGameBGM_AudioSource_List[i].volume = m_BGM_Volume;
        }
    }
    
    /// <summary>
    /// Needs Load_UIBGMSound to have created at least two sources. Track 0 plays once, and
    /// CheckUIBGM_End then starts track 1 on loop.
    /// </summary>
    public void UIBGM_On()
    {
        StopCoroutine("CheckUIBGM_End");
        InGameBGM_Off();
        m_UIBGM_AudioSource_List[0].volume = m_BGM_Volume;
        // Track 0 is forced to non-looping even though the loader created it as looping, so it
        // plays through once.
        m_UIBGM_AudioSource_List[0].loop = false;
        m_UIBGM_AudioSource_List[0].Play();
        StartCoroutine("CheckUIBGM_End");
    }

    IEnumerator CheckUIBGM_End()
    {
        // The switch happens after a fixed 2.6 seconds, not when track 0's clip ends, so the two
        // can overlap or leave a gap depending on the clip length.
        yield return new WaitForSeconds(2.6f);
        m_UIBGM_AudioSource_List[1].volume = m_BGM_Volume;
        m_UIBGM_AudioSource_List[1].loop = true;
        m_UIBGM_AudioSource_List[1].Play();
    }

    // PVP
    public void PlayPVPWaitAudio(bool v)
    {       
        // True starts the PVP start clip from the beginning at the current effect volume, and
        // false stops it.
        if (v == true)
        {
            m_PVP_StartAudioSource.volume = m_Effect_Volume;
            m_PVP_StartAudioSource.Play();
        }
        else
        {
            m_PVP_StartAudioSource.Stop();
        }
    }

    /// <summary>
    /// Unlike StopUISound, this does not check the effect option, so it stops the sound even while
    /// effects are switched off.
    /// </summary>
    public void StopGameSound(EIngameSoundType SoundIndex)
    {
        AudioSource pAudioSource = m_IngameAudioSourceList[(int)SoundIndex];
        if (pAudioSource != null)
        {            
            pAudioSource.Stop();            
        }
    }
}
