// Part of the NGUI stand-in: a progress bar. It keeps its value, from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float m_Value = 1f;

	public float value
	{
		get { return m_Value; }
		set { m_Value = Mathf.Clamp01(value); }
	}
}
