/*
 * Drives one survival-round button on the world map. SetRound asks the survival record whether
 * this round is unlocked, switches the lock, shield and connector-line children to match, and
 * caches the answer for GetUnLockRound. Selecting the button, by a click or through
 * AutoSelectStage, centers the map on it unless the map is already moving. It then switches the
 * stored game mode to survival and asks the world map to show the stage map for m_SurvivalRound.
 */
using UnityEngine;

public class UIWorldMap_SurvivalInfo : BaseBehaviour {

	/// <summary>
	/// Round number this button stands for; the unlock checks, the next-round line check and both
	/// stage-map switches all read it.
	/// </summary>
	public int m_SurvivalRound;
	int m_SelectRoundNo;

	/// <summary>
	/// Written only by SetRound, so GetUnLockRound returns false until SetRound has run.
	/// </summary>
	bool m_UnLockRound;

	public GameObject m_LightBursts;

	// Use this for initialization
	void Start () {
	
	}

	void On_SelectStage()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		// Centering is skipped while the map is moving, but the mode change and stage-map switch
		// below run either way.
		if(!ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMovingMap())
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.CurrentSelectMssionGoToCenter(gameObject, CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
		}

		// 모드 변환
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_SURVIVAL;

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().ChangeSurvivaStageMap(m_SurvivalRound);
	}

	/// <summary>
	/// Same steps as On_SelectStage without the click sound, except that the stage change goes
	/// through the map script's AutoChangeSurvivaStageMap.
	/// </summary>
	public void AutoSelectStage(int RoundNum)
	{
		if(!ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMovingMap())
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.CurrentSelectMssionGoToCenter(gameObject, CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
		}
		
		// 모드 변환
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_SURVIVAL;
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.AutoChangeSurvivaStageMap(m_SurvivalRound);
	}

	public void SetRound()
	{
		// 잠겨있는 생존맵 잠금 처리

		int RoundNoBack = m_SurvivalRound;

		// Unlocked shows the shield and hides the lock and Down children; locked reverses all
		// three.
		if(DataManager.Instance().m_MySurvivalRecord.IsRoundUnlock(RoundNoBack) == true)
		{			
			transform.FindChild("Background/Select/shield 01").gameObject.SetActive(true);
			transform.FindChild("ms_lock").gameObject.SetActive(false);
			transform.FindChild("Background/Select/Down").gameObject.SetActive(false);

			m_UnLockRound = true;
		}
		else
		{
			transform.FindChild("Background/Select/shield 01").gameObject.SetActive(false);
			transform.FindChild("ms_lock").gameObject.SetActive(true);
			transform.FindChild("Background/Select/Down").gameObject.SetActive(true);

			m_UnLockRound = false;
		}

		// The line to the next round is only updated below round 10, so a higher round keeps its
		// line in whatever state it had; e.g. round 3 lights its line when round 4 is unlocked.
		if(m_SurvivalRound < 10)
		{
			if(DataManager.Instance().m_MySurvivalRecord.IsRoundUnlock(RoundNoBack + 1) == true)
			{
				transform.FindChild("Lines/S01_lines/Line_Bg").gameObject.SetActive(true);
			}
			else
			{
				transform.FindChild("Lines/S01_lines/Line_Bg").gameObject.SetActive(false);
			}
		}
	}

	public GameObject GetLightBurst_grid()
	{
		return m_LightBursts;
	}

	public bool GetUnLockRound()
	{
		return m_UnLockRound;
	}
}
