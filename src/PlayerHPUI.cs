/*
 * Drives a health bar made of three stacked sliders. The basic bar eases toward the target
 * fraction of max HP every frame. After damage, a red bar shows the lost part shrinking away, and
 * after healing a green bar briefly marks the new level. SetHPBar and SetHPBar_Def start a change
 * from a previous life value to a next one, measured against the player's max HP or a defence
 * wall's entry in m_WallInfo2. The Force variants jump to the new target without the red and green
 * sequence. Those calls set m_Mode, m_DestHP and the timer that Update reads, and below 33% of
 * max, mode 3 makes the red bar blink as a warning.
 */
using UnityEngine;
using System.Collections;

public class PlayerHPUI : BaseBehaviour
{
	public GameObject Pregress_Basic;
	public GameObject Pregress_Green;
	public GameObject Pregress_Red;
	public GameObject Pregress_Text;

    public GameObject BaseObject;

    public GameObject UI_GunAbility_Adrenaline_Object;

	/// <summary>
	/// Read only in defence mode: 1 measures the red trail against the player's max HP, and any
	/// other value measures it against the wall entry chosen by m_DefWallNum.
	/// </summary>
	public int m_HPType;
	/// <summary>
	/// Gates the timed red, green and alarm logic in Update; the easing of the basic bar runs
	/// whether or not this is set.
	/// </summary>
	private bool m_IsUpdate = false;
	/// <summary>
	/// 0 is idle, 1 is the red damage trail, 2 is the green heal flash and 3 is the low-HP blink,
	/// as set by the SetHPBar methods.
	/// </summary>
	private int m_Mode = 0;

	/// <summary>
	/// Index into m_WallInfo2 stored by SetHPBar_Def, so that Update scales the red trail against
	/// the same wall.
	/// </summary>
	public int m_DefWallNum = -1;

	/// <summary>
	/// Seconds since the current mode began, or since the last blink toggle in mode 3.
	/// </summary>
	private float m_CheckTime = 0.0f;

	/// <summary>
	/// Durations in seconds: the green flash, the red trail shrink, and the interval between blink
	/// toggles.
	/// </summary>
	private float m_GreenTime = 0.1f;
    private float m_RedTime = 1.5f;
	private float m_AlarmTime = 0.1f;

	/// <summary>
	/// Raw life values rather than fractions, kept so Update can interpolate the red trail between
	/// them.
	/// </summary>
	private float m_NextLife = 0.0f;
    private float m_PreLife = 0.0f;

	private float m_LeftMax = -83.0f;
	private float m_RightMax = 101;

	private float m_LeftRightMax = 0.0f;

	private float m_VisibleLeftMax = -83.0f;
	private float m_VisibleRightMax = 101;

	/// <summary>
	/// Target and displayed fractions of max HP; Update moves m_CurrentHP toward m_DestHP at 0.5
	/// per second, so going from 1.0 to 0.5 takes one second.
	/// </summary>
	private float m_DestHP = 1.0f;
	private float m_CurrentHP = 1.0f;

	#region Main
	void Start () {

		Pregress_Basic.SetActive(true);
		Pregress_Green.SetActive(false);
		Pregress_Red.SetActive(false);

		m_LeftRightMax = Mathf.Abs(m_LeftMax - m_RightMax);

        m_CurrentHP = 1.0f;

		Pregress_Red.GetComponent<UISlider>().sliderValue = 0.0f;

		UI_GunAbility_Adrenaline_Object.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_CurrentHP != m_DestHP)
		{
			if(m_CurrentHP < m_DestHP)
			{
                m_CurrentHP += Time.deltaTime / 2.0f;

                // Clamping stops the step from overshooting, so the inequality test above ends the
                // easing exactly at the target.
                if (m_CurrentHP > m_DestHP)
                {
                    m_CurrentHP = m_DestHP;
                }
			}
			else
			{
                m_CurrentHP -= Time.deltaTime / 2.0f;
				if(m_CurrentHP < m_DestHP)
				{
					m_CurrentHP = m_DestHP;
				}
			}
            // The fraction is divided by the basic bar's x scale from SetScale: with scale 0.5 and
            // HP 0.25, the slider value is 0.5.
            Pregress_Basic.GetComponent<UISlider>().sliderValue = m_CurrentHP / Pregress_Basic.transform.localScale.x;
		}

		if(m_IsUpdate == true)
		{
			m_CheckTime += Time.deltaTime;

            // In defence mode only modes 1 and 3 are timed here, and the player or wall maximum is
            // chosen by m_HPType.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                if (m_Mode == 1)
                {
                    // Once m_RedTime has passed, the trail is finished: the mode returns to 0 and
                    // the timed logic stops until the next SetHPBar call.
                    if (m_RedTime <= m_CheckTime)
                    {
                        m_CheckTime = 0.0f;
                        m_IsUpdate = false;
                        m_Mode = 0;
                        Pregress_Red.SetActive(false);
                    }
                    else
                    {
                        if (m_HPType == 1) // Player
                        {
                            // The trail slides linearly from PreLife to NextLife: with max 100,
                            // PreLife 80, NextLife 50 and 0.75 s elapsed, the offset is 0.5 * 0.3
                            // = 0.15, so the slider shows 0.8 - 0.15 = 0.65, reaching 0.5 at 1.5
                            // s.
                            float m_PregressSliderValue = (m_CheckTime / m_RedTime) * ((m_PreLife - m_NextLife) / ObjectManagerScript.PlayerScript.GetMaxHP());
                            Pregress_Red.GetComponent<UISlider>().sliderValue = ((m_PreLife / ObjectManagerScript.PlayerScript.GetMaxHP()) - m_PregressSliderValue);
                        }
                        else
                        {
                            float m_PregressSliderValue;
                            m_PregressSliderValue = (m_CheckTime / m_RedTime) * ((m_PreLife - m_NextLife) / ObjectManagerScript.StageManagerScript_Defence.m_WallInfo2[m_DefWallNum]);
                            Pregress_Red.GetComponent<UISlider>().sliderValue = ((m_PreLife / ObjectManagerScript.StageManagerScript_Defence.m_WallInfo2[m_DefWallNum]) - m_PregressSliderValue);
                        }
                    }
                }
                else if (m_Mode == 3)
                {
                    // Mode 3 never ends on its own; it toggles the red bar every m_AlarmTime and
                    // keeps m_IsUpdate true until another call changes the mode.
                    if (m_AlarmTime <= m_CheckTime)
                    {
                        Pregress_Red.SetActive(!Pregress_Red.active);
                        m_CheckTime = 0.0f;
                    }
                }
            }
            else
            {
                if (m_Mode == 1)
                {
                    if (m_RedTime <= m_CheckTime)
                    {
                        m_CheckTime = 0.0f;
                        m_IsUpdate = false;
                        m_Mode = 0;
                        Pregress_Red.SetActive(false);
                    }
                    else
                    {
                        float m_PregressSliderValue = (m_CheckTime / m_RedTime) * ((m_PreLife - m_NextLife) / ObjectManagerScript.PlayerScript.GetMaxHP());

                        Pregress_Red.GetComponent<UISlider>().sliderValue = ((m_PreLife / ObjectManagerScript.PlayerScript.GetMaxHP()) - m_PregressSliderValue);
                    }
                }
                else if (m_Mode == 2)
                {
                    if (m_GreenTime <= m_CheckTime)
                    {
                        m_CheckTime = 0.0f;
                        m_IsUpdate = false;
                        m_Mode = 0;
                        Pregress_Green.SetActive(false);
                        // Green stays only for m_GreenTime; m_DestHP is then reapplied from
                        // m_NextLife, which the SetHPBar call already set, so the basic bar keeps
                        // its target.
                        m_DestHP = m_NextLife / ObjectManagerScript.PlayerScript.GetMaxHP();
                    }
                    else
                    {
                    }
                }
                else if (m_Mode == 3)
                {
                    if (m_AlarmTime <= m_CheckTime)
                    {
                        Pregress_Red.SetActive(!Pregress_Red.active);
                        m_CheckTime = 0.0f;
                    }
                }
            }
		}
	}
	#endregion

	/// <summary>
	/// Starts a change from PreLife to NextLife, both raw values measured against the player's max
	/// HP. A rise shows green at the new level and plays the TweenScale on the child named
	/// GameObject; a drop or an equal value shows red from the old level. Either way the timer
	/// restarts and m_DestHP becomes the new fraction, which Update eases the basic bar toward.
	/// </summary>
	public void SetHPBar(float PreLife, float NextLife)
	{
		m_PreLife = PreLife;
        m_NextLife = NextLife;

        if (PreLife < NextLife)
        {
            if(m_Mode == 0)
            {
                // Do Nothing
            }
            else if (m_Mode == 1)
            {
                Pregress_Red.SetActive(false);
            }

            Pregress_Green.SetActive(true);
            Pregress_Green.GetComponent<UISlider>().sliderValue = (NextLife / ObjectManagerScript.PlayerScript.GetMaxHP());

            m_Mode = 2;

            transform.FindChild("GameObject").GetComponent<TweenScale>().Play(true);
        }
        else
        {
            if (m_Mode == 0)
            {
                // Do Nothing
            }
            else if (m_Mode == 2)
            {
                Pregress_Green.SetActive(false);
            }

            Pregress_Red.SetActive(true);
            Pregress_Red.GetComponent<UISlider>().sliderValue = (PreLife / ObjectManagerScript.PlayerScript.GetMaxHP());

            m_Mode = 1;
        }
        m_IsUpdate = true;
        m_CheckTime = 0.0f;
        m_DestHP = NextLife / ObjectManagerScript.PlayerScript.GetMaxHP();

        // Because m_Mode was just set to 1 or 2 above, the check below always passes, so every
        // call that lands under 0.33 enters mode 3 and calls StartLowHeath again, and the red bar
        // is shown full as the blinking warning.
        if (m_DestHP < 0.33f)
        {
            int PrevMode = m_Mode;

            if (m_Mode != 3)
            {
                m_Mode = 3;
                ObjectManagerScript.PlayerScript.GetActionPlayer().StartLowHeath();
            }

            Pregress_Red.SetActive(true);
            Pregress_Green.SetActive(false);
            Pregress_Red.GetComponent<UISlider>().sliderValue = 1.0f;

            // The green bar was just hidden, so after a heal that still ends low, the coroutine
            // shows it again for m_GreenTime.
            if (PrevMode == 2)
            {
                StopCoroutine("SetGreenHP");
                StartCoroutine("SetGreenHP");
            }
        }
        else
        {
            // At 0.33 or above, the red bar is deactivated after the branches above, so in mode 1
            // Update keeps writing its slider value while it is inactive until m_RedTime passes.
            Pregress_Red.SetActive(false);
        }
	}
	
    /// <summary>
    /// Same sequence as SetHPBar, but fractions use m_WallInfo2[WallNum] as the maximum and
    /// entering the low warning calls no StartLowHeath; WallNum is kept for Update's red trail.
    /// </summary>
    public void SetHPBar_Def(float PreLife, float NextLife, int WallNum)
    {
        m_DefWallNum = WallNum;
        m_PreLife = PreLife;
        m_NextLife = NextLife;

        if (PreLife < NextLife)
        {
            if (m_Mode == 0)
            {
                // Do Nothing
            }
            else if (m_Mode == 1)
            {
                Pregress_Red.SetActive(false);
            }

            Pregress_Green.SetActive(true);
            Pregress_Green.GetComponent<UISlider>().sliderValue = (NextLife / ObjectManagerScript.StageManagerScript_Defence.m_WallInfo2[WallNum]);

            m_Mode = 2;

            transform.FindChild("GameObject").GetComponent<TweenScale>().Play(true);
        }
        else
        {
            if (m_Mode == 0)
            {
                // Do Nothing
            }
            else if (m_Mode == 2)
            {
                Pregress_Green.SetActive(false);
            }

            Pregress_Red.SetActive(true);
            Pregress_Red.GetComponent<UISlider>().sliderValue = (PreLife / ObjectManagerScript.StageManagerScript_Defence.m_WallInfo2[WallNum]);

            m_Mode = 1;
        }
        m_IsUpdate = true;
        m_CheckTime = 0.0f;
        m_DestHP = NextLife / ObjectManagerScript.StageManagerScript_Defence.m_WallInfo2[WallNum];

        if (m_DestHP < 0.33f)
        {
            int PrevMode = m_Mode;

            if (m_Mode != 3)
            {
                m_Mode = 3;
            }

            Pregress_Red.SetActive(true);
            Pregress_Green.SetActive(false);
            Pregress_Red.GetComponent<UISlider>().sliderValue = 1.0f;

            if (PrevMode == 2)
            {
                StopCoroutine("SetGreenHP");
                StartCoroutine("SetGreenHP");
            }

        }
        else
        {
            Pregress_Red.SetActive(false);
        }
    }

    /// <summary>
    /// Started by name, so the SetHPBar methods can stop a running flash and restart it for its
    /// full duration.
    /// </summary>
    IEnumerator SetGreenHP()
    {
        Pregress_Green.SetActive(true);
        yield return new WaitForSeconds(m_GreenTime);
        Pregress_Green.SetActive(false);
    }

	public void SetHPBar_Zero()
	{
	}

    /// <summary>
    /// Only the x scale changes; ScaleValue must be non-zero because Update divides the basic
    /// slider value by it.
    /// </summary>
    public void SetScale(float ScaleValue)
    {
        Vector3 scale = Vector3.one;
        scale.x = ScaleValue;
        Pregress_Basic.transform.localScale = scale;
    }

    /// <summary>
    /// Sets the bar straight to Life, measured against m_WallInfo2[WallNum], without the red and
    /// green trail.
    /// </summary>
    public void SetHPBar_Force_Def(float Life, int WallNum)
    {
        // Zero life empties the basic bar at once; since the current and target values are then
        // equal, Update does not ease it.
        if (Life == 0.0f)
        {
            // Death
            Pregress_Green.SetActive(false);
            m_NextLife = 0.0f;
            m_DestHP = 0.0f;
            m_CurrentHP = 0.0f;
            Pregress_Basic.GetComponent<UISlider>().sliderValue = m_CurrentHP;
        }
        else
        {
            // A rise over the last known life cancels any trail and sets the mode to idle; the old
            // next value becomes the previous one.
            if (m_NextLife < Life)
            {
                // Recover를 하고 있는 상황이 아닌 상황에 불러지는 곳
                Pregress_Red.SetActive(false);
                Pregress_Green.SetActive(false);
                m_Mode = 0;

                m_PreLife = m_NextLife;
            }

            m_NextLife = Life;
            m_DestHP = Life / ObjectManagerScript.StageManagerScript_Defence.m_WallInfo2[WallNum];

            if (m_DestHP > 0.33f)
            {
                if (Pregress_Red.active == true)
                {
                    Pregress_Red.SetActive(false);
                }
            }

            //  체력이 적을 때 경고창 발생 되는 상태
            if (m_DestHP < 0.33f)
            {
                if (m_Mode != 3)
                {
                    m_Mode = 3;
                    m_IsUpdate = true;
                    m_CheckTime = 0.0f;
                    Pregress_Red.SetActive(true);
                    Pregress_Green.SetActive(false);
                    Pregress_Red.GetComponent<UISlider>().sliderValue = 1.0f;
                }
            }

            // A value of exactly 0.33 passes neither threshold test, so this last check hides the
            // red bar unless a damage trail or a warning is running.
            if (m_Mode != 3)
            {
                if (m_Mode != 1)
                {
                    if (Pregress_Red.active == true)
                    {
                        Pregress_Red.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Player version of SetHPBar_Force_Def: fractions use the player's max HP, and entering the
    /// warning also calls StartLowHeath. With max 100, a Life of 30 gives 0.3 and starts the blink.
    /// </summary>
    public void SetHPBar_Force(float Life)
    {
        if (Life == 0.0f)
        {
            // Death
            Pregress_Green.SetActive(false);
            m_NextLife = 0.0f;
            m_DestHP = 0.0f;
            m_CurrentHP = 0.0f;
            Pregress_Basic.GetComponent<UISlider>().sliderValue = m_CurrentHP;
        }
        else
        {
            if (m_NextLife < Life)
            {
                // Recover를 하고 있는 상황이 아닌 상황에 불러지는 곳
                Pregress_Red.SetActive(false);
                Pregress_Green.SetActive(false);
                m_Mode = 0;

                m_PreLife = m_NextLife;
            }

            m_NextLife = Life;
            m_DestHP = Life / ObjectManagerScript.PlayerScript.GetMaxHP();

            if (m_DestHP > 0.33f)
            {
                if (Pregress_Red.active == true)
                {
                    Pregress_Red.SetActive(false);
                }
            }

            //  체력이 적을 때 경고창 발생 되는 상태
            if (m_DestHP < 0.33f)
            {
                if (m_Mode != 3)
                {
                    m_Mode = 3;
                    m_IsUpdate = true;
                    m_CheckTime = 0.0f;
                    Pregress_Red.SetActive(true);
                    Pregress_Green.SetActive(false);
                    Pregress_Red.GetComponent<UISlider>().sliderValue = 1.0f;
                    ObjectManagerScript.PlayerScript.GetActionPlayer().StartLowHeath();
                }
            }

            if (m_Mode != 3)
            {
                if (m_Mode != 1)
                {
                    if (Pregress_Red.active == true)
                    {
                        Pregress_Red.SetActive(false);
                    }
                }
            }
        }
	}

    #region Gun Ability "Adrenaline"
    public void GunAbility_GunAbility_Adrenaline_AnimStart(float Energy)
    {
        // Stopping by name first cancels a label already running, so rapid calls restart the
        // animation instead of stacking.
        StopCoroutine("GunAbility_GunAbility_Adrenaline_AnimStart_Cont");
        StartCoroutine("GunAbility_GunAbility_Adrenaline_AnimStart_Cont", Energy);
    }
    #endregion //GunAbility_GunAbility_Adrenaline_AnimStart
    #region GunAbility_GunAbility_Adrenaline_AnimStart_Cont
    IEnumerator GunAbility_GunAbility_Adrenaline_AnimStart_Cont(float Energy)
    {
        UI_GunAbility_Adrenaline_Object.SetActive(true);
        UI_GunAbility_Adrenaline_Object.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);

        // The energy is truncated, not rounded: 12.7 shows as +12.
        UI_GunAbility_Adrenaline_Object.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25035, 0) + " +" + ((int)Energy).ToString();

        float Time_1 = 1.3f;
        float ElpasedTime = 0.0f;
        float AlphaValue = 1.0f;
        Vector3 pos = UI_GunAbility_Adrenaline_Object.transform.localPosition;
        pos.y = -0.8496951f;
        UI_GunAbility_Adrenaline_Object.transform.localPosition = pos;

        // The label holds still and fully visible for 0.1 s before fading.
        yield return new WaitForSeconds(0.1f);

        while (true)
        {
            // Alpha falls by 1/Time_1 per second and y rises by 31.310625/Time_1 per second, so
            // after Time_1 the label is near alpha 0 and about 31.31 units higher; the last frame
            // can overshoot slightly before the break.
            AlphaValue -= 1.0f / Time_1 * Time.deltaTime;
            UI_GunAbility_Adrenaline_Object.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            pos.y += (31.310625f / Time_1) * Time.deltaTime;
            UI_GunAbility_Adrenaline_Object.transform.localPosition = pos;

            ElpasedTime += Time.deltaTime;

            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        // The object is hidden at the end whatever its final alpha.
        UI_GunAbility_Adrenaline_Object.SetActive(false);
    }
    #endregion //GunAbility_GunAbility_Adrenaline_AnimStart_Cont
}
