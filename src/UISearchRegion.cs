/*
 * Renders one row of a dog-search region list and routes its buttons to popups and to a server
 * request. SetItemInfo looks up the region in the search table and in the player's search record.
 * It then shows at most one of four buttons, the status panels, a remaining-time label and grade
 * stars. UpdateState repeats only the button and status part. m_RegionNo is set by SetItemInfo and
 * passed on by every handler, so SetItemInfo must run before any button is used. m_Request blocks
 * a second result request until RequestComplete or CompleteSearch clears it.
 */
using UnityEngine;

public class UISearchRegion : UIScrollItem {
	UISearchRegionList m_ItemList = null;
	int m_Index = 0;
	int m_RegionNo = 0;
	int m_Type = 0;
	/// <summary>
	/// True while a result request is outstanding; On_Result sets it, and the wait-loading callback
	/// or CompleteSearch sets it back.
	/// </summary>
	bool m_Request = false;

	public void Awake() {
		base.Awake();
	}

	public override void Initialize() { }

	void Start() { }

	void Update() {
		base.Update();
	}

	public void SetItemList(UISearchRegionList ItemList, int index) {
		m_ItemList = ItemList;
		m_Index = index;
	}

	public void SetType(int Type) {
		m_Type = Type;
	}

	public int GetRegionNo() {
		return m_RegionNo;
	}

	public void SetItemInfo(int RegionNo) {

		// A fresh bind clears any pending-request flag, so a re-bound row starts with its result
		// path usable.
		m_Request = false;
		m_RegionNo = RegionNo;
		// A null lookup leaves the row unchanged, including its old title, icon, buttons and
		// stars.
		SearchDogTable.DogRegionInfo info = ObjectManagerScript.SearchDogTableScript.GetRegionInfoByIndex(m_RegionNo);
		if(info != null) {

			transform.Find("Label_Title").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25049, info.RegionNo);
			transform.Find("Stage Icon").GetComponent<UISprite>().spriteName = info.IconName;
			transform.Find("Stage Icon").GetComponent<UISprite>().MakePixelPerfect();

			// All four buttons and State 02 are hidden first, so each branch below only turns on
			// what it needs; State 01 is set explicitly in each of those branches.
			transform.Find("Button 01").gameObject.SetActive(false);
			transform.Find("Button 02").gameObject.SetActive(false);
			transform.Find("Button 03").gameObject.SetActive(false);
			transform.Find("Button 04").gameObject.SetActive(false);
			transform.Find("State 02").gameObject.SetActive(false);

			MyDogSearchInfo.DogSearchInfo dog_info = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(info.RegionNo);
			if(dog_info != null) {
				// Start and Searching are tested separately; a record in any other state ends with
				// all four buttons hidden.
				if(dog_info.State == (int)EDogSearchState.eDogSearch_Start) {
					transform.Find("Button 01").gameObject.SetActive(true);
					transform.Find("State 01").gameObject.SetActive(false);
					transform.Find("State 02").gameObject.SetActive(false);
				}
				if(dog_info.State == (int)EDogSearchState.eDogSearch_Searching) {
					// Remaining time is completion time minus current game time, treated as
					// seconds by the divisions by 60 below.
					double time = dog_info.CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
					if(time > 0) {
						transform.Find("Button 02").gameObject.SetActive(true);
						transform.Find("State 01").gameObject.SetActive(true);
						transform.Find("State 02").gameObject.SetActive(false);

						// Worked example: 3725 gives minute 62, which is 1 hour 2 minutes and the
						// label 01:02. 30 gives minute 0, which is raised to 00:01 so a running
						// search never reads 00:00. Hours of 10 or more print without padding.
						int minute = (int)(time / 60);

						int temp_hour = minute / 60;
						int temp_min = minute % 60;
						if(temp_hour == 0 && temp_min == 0) temp_min = 1;

						string hour = temp_hour.ToString();
						string min = temp_min.ToString();
						if(temp_hour < 10) hour = "0" + temp_hour.ToString();
						if(temp_min < 10) min = "0" + temp_min.ToString();

						transform.Find("State 01/Label_Content3").gameObject.GetComponent<UILabel>().text = hour + ":" + min;
					}
					else {
						// Once the remaining time reaches zero or below, the row switches from the
						// countdown panel to Button 03 and State 02.
						transform.Find("Button 03").gameObject.SetActive(true);
						transform.Find("State 01").gameObject.SetActive(false);
						transform.Find("State 02").gameObject.SetActive(true);
					}
				}
			}
			else {
				// No record for this region: only Button 04 is shown, with both status panels
				// hidden.
				transform.Find("Button 04").gameObject.SetActive(true);
				transform.Find("State 01").gameObject.SetActive(false);
				transform.Find("State 02").gameObject.SetActive(false);
			}

			// All five stars are hidden, then Grade 1 to 5 turns on the first that many; any other
			// grade shows none.
			transform.FindChild("Stars/01").gameObject.SetActive(false);
			transform.FindChild("Stars/02").gameObject.SetActive(false);
			transform.FindChild("Stars/03").gameObject.SetActive(false);
			transform.FindChild("Stars/04").gameObject.SetActive(false);
			transform.FindChild("Stars/05").gameObject.SetActive(false);

			if(info.Grade == 1) transform.FindChild("Stars/01").gameObject.SetActive(true);
			else if(info.Grade == 2) {
				transform.FindChild("Stars/01").gameObject.SetActive(true);
				transform.FindChild("Stars/02").gameObject.SetActive(true);
			}
			else if(info.Grade == 3) {
				transform.FindChild("Stars/01").gameObject.SetActive(true);
				transform.FindChild("Stars/02").gameObject.SetActive(true);
				transform.FindChild("Stars/03").gameObject.SetActive(true);
			}
			else if(info.Grade == 4) {
				transform.FindChild("Stars/01").gameObject.SetActive(true);
				transform.FindChild("Stars/02").gameObject.SetActive(true);
				transform.FindChild("Stars/03").gameObject.SetActive(true);
				transform.FindChild("Stars/04").gameObject.SetActive(true);
			}
			else if(info.Grade == 5) {
				transform.FindChild("Stars/01").gameObject.SetActive(true);
				transform.FindChild("Stars/02").gameObject.SetActive(true);
				transform.FindChild("Stars/03").gameObject.SetActive(true);
				transform.FindChild("Stars/04").gameObject.SetActive(true);
				transform.FindChild("Stars/05").gameObject.SetActive(true);
			}
		}
	}

	void On_Start() {
		// Each popup handler opens the same region popup for m_RegionNo, differing only in the
		// first argument.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingRegion(0, m_RegionNo);
	}

	void On_Status() {
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingRegion(1, m_RegionNo);
	}

	void On_Result() {
		// Guards against repeat taps: only the first call sends the completion request until
		// m_Request is cleared.
		if(m_Request == true) return;
		m_Request = true;
		CSDataProcessor.Instance().RequestDogSearchUpdateComplete(m_RegionNo, 0);
		// The wait-loading popup receives RequestComplete as its callback, which copies the flag
		// it is given into m_Request.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading((int)EWaitLoadingParentType.ePWLT_Search, true, RequestComplete);
	}

	/// <summary>
	/// Passing false re-enables On_Result; passing true keeps it blocked.
	/// </summary>
	void RequestComplete(bool Flag) {
		m_Request = Flag;
	}

	void On_Unlock() {
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingRegion(3, m_RegionNo);
	}

	public void CompleteSearch() {
		// Re-reads the region so the row shows the finished search before the completion popup
		// opens, then clears m_Request for the next request.
		SetItemInfo(m_RegionNo);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingComplete(m_RegionNo);
		RequestComplete(false);
	}

	public void UpdateState() {
		// Repeats the button and status logic of SetItemInfo without touching title, icon or
		// stars, so only the countdown and button choice are refreshed; edits to either copy need
		// matching edits in the other.
		SearchDogTable.DogRegionInfo info = ObjectManagerScript.SearchDogTableScript.GetRegionInfoByIndex(m_RegionNo);
		if(info != null) {
			transform.Find("Button 01").gameObject.SetActive(false);
			transform.Find("Button 02").gameObject.SetActive(false);
			transform.Find("Button 03").gameObject.SetActive(false);
			transform.Find("Button 04").gameObject.SetActive(false);
			transform.Find("State 02").gameObject.SetActive(false);

			MyDogSearchInfo.DogSearchInfo dog_info = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(info.RegionNo);
			if(dog_info != null) {
				if(dog_info.State == (int)EDogSearchState.eDogSearch_Start) {
					transform.Find("Button 01").gameObject.SetActive(true);
					transform.Find("State 01").gameObject.SetActive(false);
					transform.Find("State 02").gameObject.SetActive(false);
				}
				if(dog_info.State == (int)EDogSearchState.eDogSearch_Searching) {
					double time = dog_info.CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
					if(time > 0) {
						transform.Find("Button 02").gameObject.SetActive(true);
						transform.Find("State 01").gameObject.SetActive(true);
						transform.Find("State 02").gameObject.SetActive(false);

						int minute = (int)(time / 60);

						int temp_hour = minute / 60;
						int temp_min = minute % 60;
						if(temp_hour == 0 && temp_min == 0) temp_min = 1;

						string hour = temp_hour.ToString();
						string min = temp_min.ToString();
						if(temp_hour < 10) hour = "0" + temp_hour.ToString();
						if(temp_min < 10) min = "0" + temp_min.ToString();

						transform.Find("State 01/Label_Content3").gameObject.GetComponent<UILabel>().text = hour + ":" + min;
					}
					else {
						transform.Find("Button 03").gameObject.SetActive(true);
						transform.Find("State 01").gameObject.SetActive(false);
						transform.Find("State 02").gameObject.SetActive(true);
					}
				}
			}
			else {
				transform.Find("Button 04").gameObject.SetActive(true);
				transform.Find("State 01").gameObject.SetActive(false);
				transform.Find("State 02").gameObject.SetActive(false);
			}
		}
	}
}
