// Stand-in for the Unity Ads helper component (on the scene object "ADSPrefab"). Plain: no ad is
// ever ready, and an ad shown anyway ends as failed (state 3) on every helper. The state is
// 0 none, 1 finished, 2 skipped, 3 failed, as ADManager reads it.
using UnityEngine;

public class UnityAdsHelper : MonoBehaviour
{
	int m_CurrentADState;

	public static bool IsReady()
	{
		return false;
	}

	public static void ShowAd()
	{
		foreach (UnityAdsHelper helper in FindObjectsOfType<UnityAdsHelper>())
		{
			helper.m_CurrentADState = 3;
		}
	}

	public int GetCurrentADState()
	{
		return m_CurrentADState;
	}

	public void SetCurrentADState(int state)
	{
		m_CurrentADState = state;
	}
}
