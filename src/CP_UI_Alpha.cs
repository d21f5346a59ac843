/*
 * Drives the alpha of every UIWidget found under this object when Start runs. PlayFlickerAlpha
 * runs a timed blink that toggles alpha between 1 and 0 and leaves it at 0 when the time runs out.
 * With m_StartAlpha on, Update also pushes any change of m_TargetAlpha to all widgets.
 */
using UnityEngine;

public class CP_UI_Alpha : MonoBehaviour
{
    public bool m_StartAlpha;

	public float m_TargetAlpha = 1.0f;
	public float m_PrevTargetAlpha = 1.0f;
	UIWidget[] UIWidgetList = null;

	float m_FlickerTime = 0.0f;
	float m_ElapsedFlickerTime = 0.0f;
	bool m_FlickerPlaying = false;

	public float m_FlickerOnTime = 0.1f;
    public float m_FlickerOffTime = 0.1f;
    float m_FlickerOnOffElapsedTime = 0.0f;
	bool m_FlickerFlag;
	
	void Start ()
	{
		UIWidgetList = this.gameObject.GetComponentsInChildren<UIWidget>();

		for(int i=0; i<UIWidgetList.Length; ++i)
		{
			UIWidgetList[i].alpha = m_TargetAlpha;
			m_PrevTargetAlpha = m_TargetAlpha;
		}
	}
	
	void Update ()
	{
		if(m_FlickerPlaying == true)
		{
			m_ElapsedFlickerTime += Time.deltaTime;
			
			// With FlickerTime 0.5 and 0.1 s phases, alpha becomes 1 near 0.1 s, 0 near 0.2 s, and
			// so on, and the end check then sets 0. The return skips the target-alpha block for
			// that frame.
			if(m_FlickerTime <= m_ElapsedFlickerTime)
			{
				SetAlpha(0.0f);
				
				m_FlickerPlaying = false;
				m_ElapsedFlickerTime = 0.0f;
                m_FlickerOnOffElapsedTime = 0.0f;
				
				return;
			}

            m_FlickerOnOffElapsedTime += Time.deltaTime;
            
            if(m_FlickerFlag == true)
            {
                if(m_FlickerOnOffElapsedTime >= m_FlickerOnTime)
                {
                    SetAlpha(1.0f);
                    m_FlickerOnOffElapsedTime = 0.0f;
                    m_FlickerFlag = false;
                }
            }
            else
            {
                if(m_FlickerOnOffElapsedTime >= m_FlickerOffTime)
                {
                    SetAlpha(0.0f);
                    m_FlickerOnOffElapsedTime = 0.0f;
                    m_FlickerFlag = true;
                }
            }
		}

		if(m_StartAlpha == true)
		{
			if(UIWidgetList == null)
			{
				return;
			}
			
			// Only a changed target is applied, which lets inspector or script edits of
			// m_TargetAlpha take effect without rewriting alpha every frame.
			if(m_PrevTargetAlpha != m_TargetAlpha)
			{
				for(int i=0; i<UIWidgetList.Length; ++i)
				{
					UIWidgetList[i].alpha = m_TargetAlpha;
					m_PrevTargetAlpha = m_TargetAlpha;
				}
			}
		}
	}

	/// <summary>
	/// Also records v as both target and previous target, so the m_StartAlpha path sees no change
	/// and does not undo a flicker step; with no widgets, neither is updated.
	/// </summary>
	public void SetAlpha(float v)
	{
		if(UIWidgetList == null)
		{
			return;
		}
		
		for(int i=0; i<UIWidgetList.Length; ++i)
		{
			UIWidgetList[i].alpha = v;
			m_TargetAlpha = v;
			m_PrevTargetAlpha = v;
		}
	}

	public void PlayFlickerAlpha(float FlickerTime)
	{
		this.m_FlickerTime = FlickerTime;
		m_FlickerPlaying = true;
		m_ElapsedFlickerTime = 0.0f;

        m_FlickerOnOffElapsedTime = 0.0f;
        m_FlickerFlag = true;
	}
}
