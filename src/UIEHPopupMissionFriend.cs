/*
 * Friend ranking popup for a mission. SetMissionNo must be called before Open, because the load
 * coroutine builds the title from it. The first Open shows a brief wait-loading popup and
 * initializes the list. Later Opens skip that step and only reload and refill the list. The close
 * buttons do nothing until that first load has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupMissionFriend : UIEventHandler {
	public GameObject UI_FriendList;

	/// <summary>
	/// The mission number. Only its last five digits are used, as level times 100 plus stage.
	/// </summary>
	int m_MissionNo;

	//-------------------------------------------------------
	// PUBLIC METHODS.
	//-------------------------------------------------------

	////////////////////////////////////////////
	// default
	////////////////////////////////////////////
	protected override void Awake() {
		base.Awake ();
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	////////////////////////////////////////////
	// 초기화
	////////////////////////////////////////////
	public override void Initialize() {
		base.Initialize ();

	}
	////////////////////////////////////////////
	// Open, Close
	////////////////////////////////////////////
	public override void Open(){
		StartCoroutine(LoadUI());
	}

	IEnumerator LoadUI(){
		// The one-time setup waits one fixed timestep while the loading popup is visible, then
		// initializes the list and sets m_LoadUI.
		if(m_LoadUI == false)
		{
			m_PopupManger.Open_WaitLoading(3, false);
			yield return new WaitForSeconds(Time.fixedDeltaTime);
			UI_FriendList.GetComponent<UIRankFriendList>().Initialize();
			m_PopupManger.Close_WaitLoading(false);
			m_LoadUI = true;
		}
		UI_FriendList.GetComponent<UIRankFriendList>().Reload();
		SetFriendList();
		// For example, 100305 becomes 305, then level 3 and stage 5, giving the title text 4006
		// followed by "3-5".
		int MissionNum = m_MissionNo % 100000;
		int MissionLevel = MissionNum/100;
		int MissionStage = MissionNum%100;
		transform.Find("Base/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4006) + " " + MissionLevel.ToString() + "-" + MissionStage.ToString();
	}
	
	public override void Close() {
	}
	
	public override void SetOpenDepth(int CurrentDepth) {
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		
		// The list panel sits one depth above the popup panel so the list draws over it.
		UI_FriendList.GetComponent<UIPanel>().depth = CurrentDepth+1;
	}

	public void SetMissionNo(int MissionNo)
	{
		m_MissionNo = MissionNo;
	}

	////////////////////////////////////////////
	// SetFriendList
	////////////////////////////////////////////
	public void SetFriendList(){
		if(GameScript.GuestMode == true)
		{
			// Guest mode gets an empty list of type 2.
			UI_FriendList.GetComponent<UIRankFriendList>().Init(0);
			UI_FriendList.GetComponent<UIRankFriendList>().SetType(2);
			UI_FriendList.GetComponent<UIRankFriendList>().End();
		}
		else
		{
			// Otherwise five rows are filled. Row i gets rank i+1 and score 100*i, and only row 0
			// is flagged as the player.
			int ListCount = 5;

			float prevTime = Time.realtimeSinceStartup;

			UI_FriendList.GetComponent<UIRankFriendList>().Init(ListCount);
			float prevTime1 = Time.realtimeSinceStartup;
			
			UI_FriendList.GetComponent<UIRankFriendList>().SetType(2);
			for(int i=0;i<ListCount;++i){
				RankFriendInfo tRankInfo = new RankFriendInfo();
				RecordList.Record tRecord = m_DataManager.m_RecordList.GetRecord(i);
				tRankInfo.m_UserSN = 1;
				tRankInfo.m_Name = "친구 "+ i.ToString();
				tRankInfo.m_Score = 100*i;
				
				tRankInfo.m_Rank = i+1;
				tRankInfo.m_UserID = "aaaa" + i.ToString();
				
				if(i==0)
					tRankInfo.m_IsMe = true;
				UI_FriendList.GetComponent<UIRankFriendList>().SetItem(tRankInfo);
			}
			
			UI_FriendList.GetComponent<UIRankFriendList>().End();
		}
	}

	////////////////////////////////////////////
	// On_Close
	////////////////////////////////////////////
	public void On_Close(){
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		// Taps are ignored until the first LoadUI has finished, since the list is not initialized
		// before then.
		if(m_LoadUI==false)
			return;
		// Drag state on the list is released before the popup closes.
		UI_FriendList.GetComponent<UIRankFriendList>().ReleaseDragItem();
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}
	
	////////////////////////////////////////////
	// On_Yes
	////////////////////////////////////////////
	public void On_Yes(){
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		if(m_LoadUI==false)
			return;
		UI_FriendList.GetComponent<UIRankFriendList>().ReleaseDragItem();
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}	
}
