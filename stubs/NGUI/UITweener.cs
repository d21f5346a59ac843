// Part of the NGUI stand-in: the base of the tweens. An enabled tween waits its delay, then moves
// its factor from 0 to 1 (or back, when played in reverse) over its duration, one frame at a
// time, and applies it; at the end it disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay = 0f;

	float m_Factor;
	bool m_Forward = true;
	bool m_Started;
	float m_DelayLeft;

	// Gets or adds the tween on the object and plays it forward from the start.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if(comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.m_Factor = 0f;
		comp.m_Forward = true;
		comp.m_Started = false;
		comp.enabled = true;
		return comp;
	}

	public void Play(bool forward)
	{
		m_Forward = forward;
		m_Started = false;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	// Puts the tween back at the start of its direction and applies it.
	public void ResetToBeginning()
	{
		m_Factor = m_Forward ? 0f : 1f;
		m_Started = false;
		OnUpdate(m_Factor);
	}

	void Update()
	{
		if(!m_Started)
		{
			m_Started = true;
			m_DelayLeft = delay;
		}
		if(m_DelayLeft > 0f)
		{
			m_DelayLeft -= Time.deltaTime;
			return;
		}

		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		m_Factor = Mathf.Clamp01(m_Factor + (m_Forward ? step : -step));
		OnUpdate(m_Factor);

		if((m_Forward && m_Factor >= 1f) || (!m_Forward && m_Factor <= 0f))
			enabled = false;
	}

	// Applies the factor, 0 at from and 1 at to.
	protected abstract void OnUpdate(float factor);
}
