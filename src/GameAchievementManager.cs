using UnityEngine;
using System.Collections;

/// <summary>
/// Achievements and leaderboards through Google Play Games (Android) or Game Center (iPhone), on
/// the scene object "Game". This machine has neither service: sign-in never succeeds, so the
/// player stays not logged in, and achievements and scores are not sent anywhere.
/// </summary>
public class GameAchievementManager : MonoBehaviour
{
	public enum AchievementType
	{
		Liberate_1000_Zombies,
		Liberate_5000_Zombies,
		Liberate_10000_Zombies,
		Liberate_20000_Zombies,
		Liberate_50000_Zombies,
		Receive_A_Perfect_Score_For_Chapter1,
		Receive_A_Perfect_Score_For_Chapter2,
		Receive_A_Perfect_Score_For_Chapter3,
		Reach_LV_30_On_Raymond,
		Reach_LV_30_On_Kali,
		Accumulate_LV_15_On_A_1Star_Weapon,
		Accumulate_LV_15_On_A_2Star_Weapon,
		Accumulate_LV_15_On_A_3Star_Weapon,
		Accumulate_LV_15_On_A_4Star_Weapon,
		Succeed_In_10_Host_Hunts,
		Succeed_In_30_Host_Hunts,
		Succeed_In_50_Host_Hunts,
		Succeed_In_100_Host_Hunts,
		Succeed_In_200_Host_Hunts,
		Achieve_A_46_Hit_Combo_On_A_Jumping_Ramp,
		Achieve_A_56_Hit_Combo_On_A_Jumping_Ramp,
		Achieve_A_60_Hit_Combo_On_A_Jumping_Ramp,
		Limit_Break_1_Of_Your_Weapons,
		Achieve_3_Limit_Break,
		Achieve_5_Limit_Break,
	}

	public IEnumerator InitManager()
	{
		yield break;
	}

	public void GooglePlayLogin()
	{
		Debug.Log("Google Play sign-in is not available on " + Application.platform);
	}

	public void GameCenterLogin()
	{
		Debug.Log("Game Center sign-in is not available on " + Application.platform);
	}

	// With no service signed in, achievements, the achievement screen and leaderboards have
	// nowhere to go.
	public void UnlockAchievement(AchievementType Type)
	{
	}

	public void OpenAchievementUI()
	{
	}

	public void ShowLeaderboard()
	{
	}

	public void UpdateLeaderBoard(int Score)
	{
	}
}
