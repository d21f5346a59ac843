/*
 * Represents a rescuable survivor as a kind of Zombie whose run ends in rescue or death. Rescue
 * happens when the last zombie registered as attacking it is removed while it is still alive;
 * death comes through SurvivorDie or Die. Initialize resets the per-spawn flags and, outside
 * defence mode, fixes the height and takes profile and speech UI objects from ObjectManagerScript.
 * Either outcome then updates that UI, plays a voice, reports to the stage, score and result
 * managers, and unlinks the profile. Update plays one help shout per spawn, and defence mode adds
 * hit, recovery and HP-bonus handling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CommonDefine;
using Random = UnityEngine.Random;

/// <summary>
/// 구출대상이 되는 생존자를 나타낸다.
/// </summary>
public class Survivor : Zombie 
{
    /// <summary>
    /// Values after Survivor01 count up by one from 3001. Survivor01 and 05 use the help2 and
    /// thanks2 woman voices, 04 and 08 the other woman voices, and every other value the man
    /// voices; for the death sound all four of those types count as woman.
    /// </summary>
    public enum eSurvivorType
    {
        Survivor01 = 3001,
        Survivor02,
        Survivor03,
        Survivor04,
        Survivor05,
        Survivor06,
        Survivor07,
        Survivor08
    }

    /// <summary>
    /// Values are set explicitly and are not contiguous; E_NON is the default held by
    /// Def_SurvivorType.
    /// </summary>
    public enum E_Def_SurvivorType
    {
        E_NON  = 0, 
        E_WOMAN_02 = 6, 
        E_WOMAN_01 = 7, 
        E_MAN_01 = 8, 
        E_MAN_02 = 9,
    }

    // 생존자 종류
    public E_Def_SurvivorType Def_SurvivorType = E_Def_SurvivorType.E_NON;

    /// <summary>
    /// Zombies currently registered as attacking this survivor, without duplicates; emptying it
    /// through RemoveAttackZombie while alive is what triggers the rescue.
    /// </summary>
    private List<GameObject> m_AttackZombieList = null;
    private bool m_RescueSuccess = false;    //성공했다면 true
    public eSurvivorType m_SurvivorType = eSurvivorType.Survivor01;
    public  int m_RescueScore = 10;
    public  float m_SurvivorSpeedEscape = 10.0f;
    public bool m_IsLive = true;
    /// <summary>
    /// Defence-mode hit budget: Awake copies m_DefenceAttackedCount into this current count, and
    /// SetDefenceHPBonus raises both together.
    /// </summary>
    public int m_DefenceCurrentAttackedCount = 0;
    public int m_DefenceAttackedCount = 5;
    /// <summary>
    /// Seconds CheckSurvivorNoAttackProgressTime waits before switching from defence idle back to
    /// defence move.
    /// </summary>
    public float m_DefenceAttackedRecoveryTime = 3.0f;
    public bool m_Shotted = false;

	public List<GameObject> AttackMe_ZombieList = new List<GameObject>();
	/// <summary>
	/// When true, Initialize fetches no UI outside defence mode, no help shout plays, RescueSuccess
	/// skips UI and voice, and Die only unlinks and forwards to base.
	/// </summary>
	private bool m_IsNoFriendSurvivor;

	/// <summary>
	/// Set when the help voice plays, so Update plays it at most once between Initialize calls.
	/// </summary>
	bool m_HelpShout = false;
    public int m_SurvivorNumFromBornSpawn = 0;


    /// <summary>
    /// Set only by a defence-mode death, after the HP bar is destroyed, so Update stops calling
    /// ShowHPBar.
    /// </summary>
    private bool m_SurvivorDie = false;
    /// <summary>
    /// Hit flag for defence mode; the recovery coroutine clears it after the wait.
    /// </summary>
    private bool m_SurvivorHitted = false;

    /// <summary>
    /// m_Kind and m_ActionZombie are assigned before base.Awake is called; InitAnim runs last and
    /// rebuilds the survivor's clip set on m_Animator.
    /// </summary>
    public void Awake()
    {
        m_AttackZombieList = new List<GameObject>();
        m_Kind = EZombieKind.eZombieKind_Survivor;
        m_ActionZombie = new ActionSurvivor(gameObject);
        m_DefenceCurrentAttackedCount = m_DefenceAttackedCount;
        base.Awake();
        InitAnim();
    }


    public override void Initialize()
    {

		m_HelpShout = false;
        m_IsLive = true;
        m_RescueSuccess = false;
		// Clearing the list keeps attackers from a previous spawn from holding back the next
		// rescue.
		m_AttackZombieList.Clear();
        m_Shotted = false;

        // Outside defence mode only y is replaced by the zombie type's height, so (x, 0.7, z)
        // becomes (x, Height, z); defence mode keeps the current position unchanged.
        Vector3 pos = gameObject.transform.position;

        // 기존의 높이와 관계 없이 좌표의 높이를 변경해준다.
        if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE )
        pos.y = GetZombieType().m_Height;

        gameObject.transform.position = pos;

        base.Initialize();

		// UI objects are fetched only for friend survivors outside defence mode; otherwise any
		// references already held stay, so the two blocks below can still run on them.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE && !m_IsNoFriendSurvivor)
		{
			m_UI_Survivor_Profile = ObjectManagerScript.GetSurvivorProfile();
			m_UI_Survivor_Text = ObjectManagerScript.GetSurvivorText();
		}

		// The profile is reset to a neutral state (status 0, score 0) and hidden until something
		// shows it.
		if(m_UI_Survivor_Profile)
		{
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().Initialize();
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetEnable(string.Empty, true, transform, false, false, m_SurvivorType );
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess(0, 0, false);
			m_UI_Survivor_Profile.SetActive(false);
		}

		if(m_UI_Survivor_Text)
		{
			m_UI_Survivor_Text.GetComponent<SurvivorUI>().Initialize();
			m_UI_Survivor_Text.GetComponent<SurvivorUI>().SetEnable(true, transform, false);
			m_UI_Survivor_Text.GetComponent<SurvivorUI>().SetText_Help();
			m_UI_Survivor_Text.SetActive(false);
		}
    }



    public override void Start()
    {
        base.Start();
    }
    /// <summary>
    /// CheckSpawn runs every frame even while m_Enable is false; base.Update and the shout logic
    /// run only when enabled.
    /// </summary>
    public override void Update()
    {
        CheckSpawn();

		if(!m_Enable)
		{
			return;
		}

        base.Update();

        // In defence mode the shout plays on the first enabled frame, with no distance check.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            if (m_IsNoFriendSurvivor == false && m_HelpShout == false)
            {
                m_HelpShout = true;

                if (m_SurvivorType == eSurvivorType.Survivor01 || m_SurvivorType == eSurvivorType.Survivor05)
                {
                    ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_woman_help2);
                }
                else if (m_SurvivorType == eSurvivorType.Survivor04 || m_SurvivorType == eSurvivorType.Survivor08)
                {
                    ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_woman_help);
                }
                else
                {
                    ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_man_help);
                }
            }

            // The HP bar is hidden every frame until a defence-mode death destroys it.
            if (m_SurvivorDie == false)
                ShowHPBar(false);

        }
        else
        {
            
            if (m_IsNoFriendSurvivor == false && m_HelpShout == false)
            {
                // The shout triggers once the player's z plus 32 passes the survivor's z; a
                // survivor at z = 100 calls out when the player moves beyond z = 68.
                if (ObjectManagerScript.Player.transform.position.z + 32 > transform.position.z)
                {
                    m_HelpShout = true;

                    if (m_SurvivorType == eSurvivorType.Survivor01 || m_SurvivorType == eSurvivorType.Survivor05)
                    {
                        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_woman_help2);
                    }
                    else if (m_SurvivorType == eSurvivorType.Survivor04 || m_SurvivorType == eSurvivorType.Survivor08)
                    {
                        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_woman_help);
                    }
                    else
                    {
                        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_man_help);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Plays the defence idle loop, waits the recovery time, then plays defence move and clears the
    /// hit flag; StopAllCoroutines in SurvivorDie or SetDefGameEnd cuts it short and leaves the
    /// flag set.
    /// </summary>
    public IEnumerator CheckSurvivorNoAttackProgressTime()
    {
        PlayAnimation((int)ActionSurvivor.EZombieActionType_Survivor.eDefence_Idle, WrapMode.Loop, false, .0f);
        yield return new WaitForSeconds(m_DefenceAttackedRecoveryTime);
        PlayAnimation((int)ActionSurvivor.EZombieActionType_Survivor.eDefence_Move, WrapMode.Loop, false, .0f);
        m_SurvivorHitted = false;
    }

    /// <summary>
    /// Removes every clip from the legacy Animation component, then adds the clips listed in
    /// SurvivorAnimation, recording for each entry its id in name2 and its clip names in aniList.
    /// </summary>
    public void InitAnim()
    {
        m_AnimLoadComplete = true;

        // Names are gathered first so that no clip is removed during the enumeration of animation
        // states.
        List<string> removeAnim = new List<string>();

        // 모든 Animation Clip을 지운다.
        foreach (AnimationState s in animation)
        {
            removeAnim.Add(s.name);
        }

        for (int i = 0; i < removeAnim.Count; ++i)
        {
            m_Animator.animation.RemoveClip(removeAnim[i]);
        }


        m_AnimListInfo = new List<AnimInfo>();
        ZombieAnimManager.AnimationClipInfo[] myAnim = ObjectManagerScript.ZombieAnimManagerScirpt.SurvivorAnimation;
        for (int i = 0; i < myAnim.Length; ++i)
        {
            AnimInfo t;
            t = new AnimInfo();
            t.name2 = (int)myAnim[i].name;
            t.aniList = new List<string>();
            for (int j = 0; j < myAnim[i].animation.Length; ++j)
            {
                m_Animator.animation.AddClip(myAnim[i].animation[j], myAnim[i].animation[j].name);
                t.aniList.Add(myAnim[i].animation[j].name);
            }
            m_AnimListInfo.Add(t);
        }
    }
    /// <summary>
    /// Duplicates are ignored, so each attacker needs exactly one removal.
    /// </summary>
    public override void AddAttackZombie(GameObject AttackZombieObj)
    {
        if (!m_AttackZombieList.Contains(AttackZombieObj))
        {
            m_AttackZombieList.Add(AttackZombieObj);
        }
    }

    /// <summary>
    /// Removes only the first match. The rescue fires only when this call actually removed an
    /// entry, left the list empty and m_IsLive is still true; an unknown object or an empty list
    /// changes nothing.
    /// </summary>
    public override void RemoveAttackZombie(GameObject DieZombieObj)
    {
        if (m_AttackZombieList.Count == 0)
        {
            return;
        }

        bool bFindAttackZombie = false;
        for (int i = 0; i < m_AttackZombieList.Count; ++i)
        {
            if (m_AttackZombieList[i] == DieZombieObj)
            {
                bFindAttackZombie = true;
                m_AttackZombieList.RemoveAt(i);
                break;
            }
        }

        if (bFindAttackZombie == true)
        {
            if (m_AttackZombieList.Count == 0)
            {
                if (m_IsLive == true)
                {
                    m_RescueSuccess = true;
                    RescueSuccess();
                }
            }
        }
    }

    /// <summary>
    /// Coroutines stop on every call, but the rest is guarded by m_IsLive, so a second call does
    /// nothing else.
    /// </summary>
    public void SurvivorDie()
    {
        StopAllCoroutines();

        if (m_IsLive == true)
        {
            if (m_UI_Survivor_Profile)
            {
                // v ends up true exactly for friend survivors.
                bool v = false;

                if (m_IsNoFriendSurvivor == false)
                {
                    v = true;
                }

                // Status 2 with score 0 is sent on death, against status 1 with m_RescueScore on
                // rescue.
                m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess(2, 0, v);

				if(m_SurvivorType == eSurvivorType.Survivor01 || 
                    m_SurvivorType == eSurvivorType.Survivor04 ||
                    m_SurvivorType == eSurvivorType.Survivor05 ||
                    m_SurvivorType == eSurvivorType.Survivor08)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_woman_die);
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_man_die);
				}



            }

            if (m_UI_Survivor_Text)
            {
                m_UI_Survivor_Text.GetComponent<SurvivorUI>().SetText_Scream();
            }


            // Cleared before reporting, so later SurvivorDie calls are no-ops and
            // RemoveAttackZombie can no longer trigger a rescue.
            m_IsLive = false;
            m_RescueSuccess = false;

            ObjectManagerScript.StageManagerScript.AddRescueFailZombie();

            ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Die);

            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                // The wave counter is bumped only for the SURVIVOR_DIE_OR_EXCAPE wave type;
                // deletion from the defence stage and HP-bar removal happen for any wave.
                if( ObjectManagerScript.StageManagerScript_Defence.GetDefenceWaveType() == StageManager_Defence.DefenceWaveKind.SURVIVOR_DIE_OR_EXCAPE )
                   ObjectManagerScript.StageManagerScript_Defence.AddCurrentWaveSurvivorsDieOrExcapeCount();

                ObjectManagerScript.StageManagerScript_Defence.DeleteSurvivor(gameObject);
                m_SurvivorDie = true;
                DestroySVHPBar();
            }


            // The profile's user id is read here, before UnlinkProfile drops the link.
            if (m_UI_Survivor_Profile)
            {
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
    /// A friend survivor not yet rescued is marked failed and run through SurvivorDie; after a
    /// rescue, or for a no-friend survivor, this only unlinks the profile and calls base.Die.
    /// </summary>
    public override void Die()
    {
        if (m_IsNoFriendSurvivor == false && m_RescueSuccess == false)
        {
            if (m_UI_Survivor_Profile)
            {
                bool v = false;

                if (m_IsNoFriendSurvivor == false)
                {
                    v = true;
                }

                m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess(2, 0, v);
            }

            if (m_UI_Survivor_Text)
            {
                m_UI_Survivor_Text.GetComponent<SurvivorUI>().SetText_Scream();
            }


            SurvivorDie();
        }

        UnlinkProfile();

        base.Die();

    }

    /// <summary>
    /// UI and voice are applied only for friend survivors, while the survivor count, score, reward
    /// check, facing, result entry and rescue count apply to all. Nothing here checks whether a
    /// rescue was already counted.
    /// </summary>
    public void RescueSuccess()
    {
        if (m_IsNoFriendSurvivor == false)
        {
            if (m_UI_Survivor_Profile)
            {
                m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess(1, m_RescueScore, true);

				if(m_SurvivorType == eSurvivorType.Survivor01 || m_SurvivorType == eSurvivorType.Survivor05)
				{
                    ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_woman_thanks2);
				}
                else if(m_SurvivorType == eSurvivorType.Survivor04 ||
                    m_SurvivorType == eSurvivorType.Survivor08)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_woman_thanks);
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_survivor_man_thanks);
				}

            }

            if(m_UI_Survivor_Text)
            {
                m_UI_Survivor_Text.GetComponent<SurvivorUI>().SetText_Thanks();
            }
        }

        ObjectManagerScript.PlayerScript.AddSurvivorCount();
        ObjectManagerScript.ScoreManagerScript.Add_SaveSurvivorScore(m_RescueScore);

        
        //SurvivorManager : bool false는 친구 no profile
        CheckRewardItem(false, true);

        
        
        
        // Turns to face the player and loops the plain idle animation.
        transform.LookAt(ObjectManagerScript.PlayerScript.GetPosition());
        PlayAnimation((int)ActionSurvivor.EZombieActionType_Survivor.eIdle, WrapMode.Loop, false);

        // The user id is recorded in the result manager of the "Game" object before UnlinkProfile
        // removes the profile link.
        if (m_UI_Survivor_Profile != null && m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>() != null)
        {
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.
                AddSaveSurvivor(m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().GetUserID());
        }

        UnlinkProfile();
        ObjectManagerScript.StageManagerScript.m_RescueCount++;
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
    /// Only when v is true: takes a text UI if none is held, adds it to the in-game pool, then
    /// prepares and hides it as Initialize does; false does nothing.
    /// </summary>
    public void SetFirst_NoFriend(bool v)
    {
    
        if (v == true)
        {
            if (m_UI_Survivor_Text == null)
            {
                m_UI_Survivor_Text = ObjectManagerScript.GetSurvivorText();

                ObjectManagerScript.AddInGamePoolObject(m_UI_Survivor_Text);
            }

            if (m_UI_Survivor_Text)
            {
                m_UI_Survivor_Text.GetComponent<SurvivorUI>().Initialize();
                m_UI_Survivor_Text.GetComponent<SurvivorUI>().SetEnable(true, transform, false);
                m_UI_Survivor_Text.GetComponent<SurvivorUI>().SetText_Help();
                m_UI_Survivor_Text.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Empty override, so calling Reset on a survivor changes no state.
    /// </summary>
    public override void Reset()
    {
    }

    public bool GetDefSurvivorDie()
    {
        return m_SurvivorDie;
    }

    public bool GetDefSurvivorHitted()
    {
        return m_SurvivorHitted;
    }

    public void SetDefSurvivorHitted(bool b)
    {
        m_SurvivorHitted = b;
    }

    /// <summary>
    /// Idle plays only on a clear, but coroutines stop either way, so the recovery coroutine cannot
    /// change the animation after the game ends.
    /// </summary>
    public override void SetDefGameEnd(bool IsGameClear)
    {
        if (IsGameClear == true)
        {
            CrossFadePlayAnimation((int)ActionSurvivor.EZombieActionType_Survivor.eIdle, WrapMode.Loop);
        }

        StopAllCoroutines();
    }

    public override void SetDef_Survivor_BornToTileNum(int Num)
    {
        m_Def_Born_TileNum = Num; 
    }

    public override int GetDef_Survivor_BornToTileNum()
    {
        return m_Def_Born_TileNum;
    }

    public virtual void SetDef_Esc_Suvivor(bool b)
    {
        m_IsEscSurvivor = b;
    }

    public virtual bool GetDef_Esc_Survivor()
    {
        return m_IsEscSurvivor;
    }

    /// <summary>
    /// Raises the hit budget by 30% rounded half up and refills the current count: 5 gives 5 + 1.5
    /// + 0.5 = 7.0, so 7. Repeated calls compound, since 7 then gives 9.1 + 0.5 = 9.6, truncated to
    /// 9.
    /// </summary>
    public void SetDefenceHPBonus()
    {
        float fCount = m_DefenceAttackedCount;

        fCount += ( 0.3f * fCount);
        fCount += (float)0.5f; //반올림
        
        m_DefenceAttackedCount = (int)fCount;
        m_DefenceCurrentAttackedCount = m_DefenceAttackedCount;

    }
}
