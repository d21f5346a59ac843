/*
 * Draws the connector between two world-map mission nodes: the child named "greenline" is shown
 * only when both ends report Complete or Play_Enable.
 */
using UnityEngine;

	public class MyMissionLine : BaseBehaviour
	{
	public GameObject m_PreObject;
	public GameObject m_PostObject;

	/// <summary>
	/// Both endpoint objects must carry UIWorldMap_MissionInfo; a locked or waiting end hides the
	/// line.
	/// </summary>
	public void SetMissionLineColor()
	{
		if( m_PreObject.GetComponent<UIWorldMap_MissionInfo>().GetMissionState () == MyMissionInfo.MissionProcessState.Complete || m_PreObject.GetComponent<UIWorldMap_MissionInfo>().GetMissionState () == MyMissionInfo.MissionProcessState.Play_Enable )
		{
			if(m_PostObject.GetComponent<UIWorldMap_MissionInfo>().GetMissionState () == MyMissionInfo.MissionProcessState.Complete || m_PostObject.GetComponent<UIWorldMap_MissionInfo>().GetMissionState () == MyMissionInfo.MissionProcessState.Play_Enable )
				transform.FindChild ("greenline").gameObject.SetActive (true);
			else
				transform.FindChild("greenline").gameObject.SetActive(false);
		}else{
			transform.FindChild("greenline").gameObject.SetActive(false);
		}
	}
}
