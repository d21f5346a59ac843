using UnityEngine;

/// <summary>
/// Smash weapon: shows its blade model while the blade is in use and hides it otherwise.
/// </summary>
public class SmashBat : MonoBehaviour
{
	public GameObject m_Blade;

	public void UseBlade()
	{
		m_Blade.SetActive(true);
	}

	public void UnUseBlade()
	{
		m_Blade.SetActive(false);
	}
}
