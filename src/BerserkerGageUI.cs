/*
 * Shows a berserker gauge with two UISlider bars: a red bar for the gauge as a fraction of a
 * maximum, and a "plus" bar that flashes briefly over it whenever points are added. AddGage adds
 * points and caps them at the maximum. At the maximum it either shows the lock-on UI in one game
 * mode or starts the player's berserker mode. SetGage displays a given fraction directly.
 * StartBerserkerGageAnimation blinks the full gauge until SetGage receives 0.1 or less. Coroutines
 * are started and stopped by name, so a new call restarts any copy already running.
 */
using UnityEngine;
using System.Collections;

public class BerserkerGageUI : BaseBehaviour 
{
    public GameObject	Pregress_Red;
    public GameObject	Progress_Plus;

    public float	m_MaxGage			= 100.0f;		///< red 최대 게이지
    private float	m_CurrentGage		= 0.0f;			///< red 현재 게이지
    private float	m_LeftMax			= -123.5f;		///< plus 최대 게이지 좌상
    private float	m_RightMax			= 57.73f;		///< plus 최대 게이지 우하
    private float	m_LeftRightMax		= 0.0f;			///< 우하, 좌상 값의 절대값
    public  float m_FlickerPointTime	= 0.2f;			///< 깜빡임 간격, 필드로 만든이유는 게임중 조절가능하게끔
    private float m_FlickerElapsedTime	= 0.0f;			///< 깜빡임 처리를 위한 임시 경과시간
    private bool  m_FlickerFlag			= false;		///< 참은 깜빡이 보여지고, 거짓은 깜빡이 감추어진다

	void Start () 
    {
        Pregress_Red.GetComponent<UISlider>().sliderValue = 0;
        Progress_Plus.GetComponent<UISlider>().sliderValue = 0;
        m_CurrentGage = 0;

        // With the default fields this is |-123.5 - 57.73| = 181.23.
        m_LeftRightMax = Mathf.Abs(m_LeftMax - m_RightMax);
		SetDefaultGage();
	}
	
	void Update () 
    {
	}

    public void SetMaxGage(float Value)
    {
        m_MaxGage = Value;
    }

    /// 전달된 Value 값으로 UI 업데이트
    public void AddGage(float Value)
    {
        m_CurrentGage += Value;
        if (m_CurrentGage > m_MaxGage)
        {
            m_CurrentGage = m_MaxGage;
        }

        // The plus bar maps the fill into 0.055..0.958 instead of 0..1, so a half-full gauge gives
        // 0.055 + 0.903 × 0.5 = 0.5065.
        float PlusValue = 0.055f + ((0.903f) * (m_CurrentGage / m_MaxGage));
        Pregress_Red.GetComponent<UISlider>().sliderValue = m_CurrentGage / m_MaxGage;
        Progress_Plus.GetComponent<UISlider>().sliderValue = PlusValue;        
        Progress_Plus.SetActive(true);
        // This check comes after the cap, so exactly reaching the maximum triggers it. Every later
        // AddGage call while the gauge is full triggers it again.
        if (m_CurrentGage >= m_MaxGage)
        {
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_LockOn.SetActive(true);
            }
            else
            {
                ObjectManagerScript.PlayerScript.StartBerserkerMode();
            }

        }
        // Stopping before starting restarts the 0.1 s timer. After rapid adds, the plus bar stays
        // visible until 0.1 s after the last add.
        StopCoroutine("ProgressPlus_Routine");
        StartCoroutine("ProgressPlus_Routine");
    }

    IEnumerator ProgressPlus_Routine()
    {
        yield return new WaitForSeconds(0.1f);
        Progress_Plus.SetActive(false);
    }

    /// 기본 게이지로 초기화
    public void SetDefaultGage()
    {
        m_CurrentGage = 0;

		Pregress_Red.GetComponent<UISlider>().sliderValue = 0.0f;
    }

    /// 게이지가 가득찾는지
    public bool IsFullGage()
    {
        if (m_CurrentGage >= m_MaxGage)
        {
            return true;
        }
        return false;
    }

    //로딩 스테이지
    public void SetGage(float Percent)
    {
        // Only values above 1 are clamped. Lower values pass through unchanged.
        if (Percent > 1)
            Percent = 1;
        Pregress_Red.GetComponent<UISlider>().sliderValue = Percent;
        if (Progress_Plus.active)
        {
            float PlusValue = 0.055f + ((0.903f) * Percent);
            Progress_Plus.GetComponent<UISlider>().sliderValue = PlusValue;
        }
        
        // At 0.1 or less, the blinking started by StartBerserkerGageAnimation ends and the plus
        // bar is hidden.
        if (Percent <= 0.1f)
        {
            StopCoroutine("StartBerserkerGageAnimation_Cont");
            Progress_Plus.SetActive(false);
        }
    }

    public void StartBerserkerGageAnimation()
    {
        StopCoroutine("StartBerserkerGageAnimation_Cont");
        StartCoroutine("StartBerserkerGageAnimation_Cont");
    }

    IEnumerator StartBerserkerGageAnimation_Cont()
    {
        Pregress_Red.GetComponent<UISlider>().sliderValue = 1;
        Progress_Plus.GetComponent<UISlider>().sliderValue = 1;

        // The loop runs until the coroutine is stopped by name. Each on/off cycle lasts 0.2 s.
        while (true)
        {
            Progress_Plus.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            Progress_Plus.SetActive(false);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
