using UnityEngine;

/// <summary>
/// The shadow character's blade. Its trail is switched on for part of a blade-dance or
/// auto-defence animation, given as a percent of the animation time.
/// </summary>
public class BasicSword : MonoBehaviour
{
	public TrailRenderer m_TrailRenderer;
	public float m_TrailPercent_BladeDance = 100.0f;
	public float m_TrailPercent_AutoDefence = 100.0f;
}
