using UnityEngine;

/// <summary>
/// Game clock kept in step with the server. SetTime stores the server's time (seconds counted
/// from 2000-01-01) and GetTime adds the real time passed since then, so timers keep running while
/// the game is paused or in the background.
/// </summary>
public class GameTimeManager : MonoBehaviour
{
	public enum TimeType
	{
		eTime_Game = 0,
		MAX_SIZE,
	}

	private double[] m_BaseTime = new double[(int)TimeType.MAX_SIZE];
	private float[] m_SetRealTime = new float[(int)TimeType.MAX_SIZE];

	public void SetTime(TimeType Type, double Time)
	{
		m_BaseTime[(int)Type] = Time;
		m_SetRealTime[(int)Type] = UnityEngine.Time.realtimeSinceStartup;
	}

	public double GetTime(TimeType Type)
	{
		return m_BaseTime[(int)Type] + (UnityEngine.Time.realtimeSinceStartup - m_SetRealTime[(int)Type]);
	}
}
