using UnityEngine;

/// <summary>
/// Frame-rate counter on "Game": lastFPS is the frames per second averaged over the last
/// half-second of real time.
/// </summary>
public class Fps_Gui : MonoBehaviour
{
	public float updateInterval = 0.5f;
	public float lastFPS = 0.0f;

	private int m_Frames = 0;
	private float m_IntervalStart;

	void Start()
	{
		m_IntervalStart = Time.realtimeSinceStartup;
	}

	void Update()
	{
		m_Frames++;
		float Now = Time.realtimeSinceStartup;
		if (Now - m_IntervalStart >= updateInterval)
		{
			lastFPS = m_Frames / (Now - m_IntervalStart);
			m_Frames = 0;
			m_IntervalStart = Now;
		}
	}
}
