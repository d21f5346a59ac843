/*
 * One row in the defence map list. SetItemInfo turns a mission index into a numbered row with a
 * localized name, a star grade taken from the first three mission scores, and lock and select
 * states. A click passes the row index and the mission index to the mission panel. The list calls
 * SelectDefenceMapList and UnSelectDefenceMapList to move the highlight between rows.
 */
using UnityEngine;

public class UIDefenceMapItem : UIScrollItem {

	int m_Index;
	
	int m_ItemType;
	int m_ItemIndex;
	int m_MissionIndex;
	
	public void Awake()
	{
		base.Awake();
	}
	// Use this for initialization
	void Start () {
		
	}
	
	public override void Initialize()
	{
		base.Initialize();
		
		m_Index = 0;
	}
	
	public int GetIndex()
	{
		return m_Index;
	}
	
	public void SetItemInfo(int Index, int MissionIndex)
	{
		m_Index = Index;
		m_MissionIndex = MissionIndex;
		
		// The mission index is split into world, act and mission numbers, which the score, state
		// and name lookups all use.
		int nWorld = ObjectManagerScript.GetMissionIndexToWorldNum(MissionIndex);
		int nAct = ObjectManagerScript.GetMissionIndexToActNum(MissionIndex);
		int nMission = ObjectManagerScript.GetMissionIndexToMissionNum(MissionIndex);
		
        int nFirstSore = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(nWorld, nAct, nMission, 1);
        int nSecondSore = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(nWorld, nAct, nMission, 2);
        int nThirdSore = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(nWorld, nAct, nMission, 3);
				
		// The name key comes from the first mission detail (detail 1) of the mission.
		int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex(nWorld, nAct, nMission, 1);
        int MissionNameMainKey = ObjectManagerScript.MissionTableScript.GetMissionNameMainKey(MissionDetailIndex);
		MissionTable.MissionStageInfo CurrMissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionDetailIndex);
		
		// The number is shown starting from one, so row 0 shows "1".
		this.transform.FindChild("Number").GetComponent<UILabel>().text = (Index +1).ToString();
		
		this.transform.FindChild("Info/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(MissionNameMainKey, 0);
		
		// Stars count how many of details 1, 2 and 3 have a score above zero, in order. With no
		// score, the row is unlocked only when detail 1 is Play_Enable or Complete. Scores of 10,
		// 5 and 0 give GradeStar_02.
		if(nFirstSore <= 0 && nSecondSore <= 0 && nThirdSore <= 0)
		{
			MyMissionInfo.MissionProcessState CurrState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(nWorld, nAct, nMission, 1);
			if(CurrState == MyMissionInfo.MissionProcessState.Play_Enable || CurrState == MyMissionInfo.MissionProcessState.Complete)
			{
				this.transform.FindChild("Lock").gameObject.SetActive(false);
				this.transform.FindChild("Info").gameObject.SetActive(true);
			}
			else
			{
				this.transform.FindChild("Lock").gameObject.SetActive(true);
				this.transform.FindChild("Info").gameObject.SetActive(false);
			}
			this.transform.FindChild("Info/Stars/Lock").GetComponent<UISprite>().spriteName = "GradeStar_00";
		}
		else if(nFirstSore > 0 && nSecondSore <= 0 && nThirdSore <= 0)
		{
			this.transform.FindChild("Info/Stars/Lock").GetComponent<UISprite>().spriteName = "GradeStar_01";
			this.transform.FindChild("Lock").gameObject.SetActive(false);
			this.transform.FindChild("Info").gameObject.SetActive(true);
		}
		else if(nFirstSore > 0 && nSecondSore > 0 && nThirdSore <= 0)
		{
			this.transform.FindChild("Info/Stars/Lock").GetComponent<UISprite>().spriteName = "GradeStar_02";
			this.transform.FindChild("Lock").gameObject.SetActive(false);
			this.transform.FindChild("Info").gameObject.SetActive(true);
		}
		else if(nFirstSore > 0 && nSecondSore > 0 && nThirdSore > 0)
		{
			this.transform.FindChild("Info/Stars/Lock").GetComponent<UISprite>().spriteName = "GradeStar_03";
			this.transform.FindChild("Lock").gameObject.SetActive(false);
			this.transform.FindChild("Info").gameObject.SetActive(true);
		}
		
		// Row 0 is always selected and unlocked, even if the checks above locked it.
		if(Index == 0)
		{			
			this.transform.FindChild("Select").gameObject.SetActive(true);
			this.transform.FindChild("Lock").gameObject.SetActive(false);
			this.transform.FindChild("Info").gameObject.SetActive(true);
		}
		else
		{			
			this.transform.FindChild("Select").gameObject.SetActive(false);
		}
	}
	
	void On_Click()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// The panel gets m_Index and m_MissionIndex, which were saved by the last SetItemInfo.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SelectDefenceMapList (m_Index, m_MissionIndex);
	}
	
	public void SelectDefenceMapList()
	{
		this.transform.FindChild("Select").gameObject.SetActive(true);
	}
	
	public void UnSelectDefenceMapList()
	{
		this.transform.FindChild("Select").gameObject.SetActive(false);
	}
}
