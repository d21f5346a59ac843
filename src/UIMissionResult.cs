/*
 * Plays the mission-clear effects of the game result popup. Each star method asks the UI effect
 * manager to play one numbered star effect on the mission gauge bar of the result popup. Bullet
 * plays a separate bullet effect.
 */
using static CommonDefine;

/**
* 미션 결과 팝업 이벤트 핸들러
*/
public class UIMissionResult : UIEventHandler 
{
	void Start()
	{
	}
	
	void Update()
	{
	}

    //별 파티클 실행	
	public void Star01()
	{
	    // The gauge is found by child path from the result popup on every call, so renaming
	    // Gauge_Bar/Bar/Gauge_Bar in the prefab breaks all three star methods.
	    ObjectManagerScript.UIManagerScript.GetUIEffectManager().PlayMissionClearStar(1, ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").transform);
	}
	
	public void Star02()
	{
		 ObjectManagerScript.UIManagerScript.GetUIEffectManager().PlayMissionClearStar(2, ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").transform);
	}
	
	public void Star03()
	{
		 ObjectManagerScript.UIManagerScript.GetUIEffectManager().PlayMissionClearStar(3, ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().m_ResultMission.transform.FindChild("Gauge_Bar/Bar/Gauge_Bar").transform);
	}
	
	public void Bullet()
	{
		 ObjectManagerScript.UIManagerScript.GetUIEffectManager().PlayBullet();
	}

}
