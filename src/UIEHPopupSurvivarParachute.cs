/*
 * Shows the survival round picker before a run. Open starts LoadUI, which builds the round list
 * only while m_LoadUI is false and then sets it, so later opens keep the existing list.
 * SelectRound keeps track of the highlighted round item and fills the score panel for that round,
 * and On_Start closes the popup after calling the main bottom panel's GameStart.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEHPopupSurvivarParachute : UIEventHandler
{
	/// <summary>
	/// Starts as the record's maximum drop round and then follows the round passed to SelectRound.
	/// </summary>
	private int m_SelectRoundNo;
	private GameObject m_CurrentSelectRound;
	/// <summary>
	/// Says whether the selected round can be started. SetRoundInfo reads it to choose which scores
	/// to show.
	/// </summary>
	private bool m_StartEnable;
	public GameObject UI_SurvivalInfo;

	protected override void Awake()
	{
		base.Awake();
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (!this.m_LoadUI)
		{
			return;
		}
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
		base.StartCoroutine(this.LoadUI());
	}

	private IEnumerator LoadUI()
	{
		if (!this.m_LoadUI)
		{
			this.m_PopupManger.Open_WaitLoading(3, false, null);
			// Waits one fixed time step while the loading indicator is shown, then builds the
			// list.
			yield return new WaitForSeconds(Time.fixedDeltaTime);
			this.m_PopupManger.Close_WaitLoading(false);
			base.transform.FindChild("ItemList").GetComponent<RoundInfo_ItemList>().Initialize(10, 0);
			this.m_SelectRoundNo = 0;
			// Overrides the 0 set just above with the saved maximum drop round, which
			// SetRoundDropList then uses for its count and as the initial selection.
			this.SetMaxSelectableRound();
			this.SetRoundDropList();
			this.m_LoadUI = true;
		}
		yield break;
	}

	public override void Close()
	{
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		base.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// The item list panel is drawn one depth above the popup so it sits on top of the popup's
		// own widgets.
		base.transform.FindChild("ItemList").GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.ClosePopup();
	}

	public void ClosePopup()
	{
		// Closing is ignored until LoadUI has finished.
		if (!this.m_LoadUI)
		{
			return;
		}
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	public void On_Start()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().GameStart();
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
	}

	public void RelaseDragItem()
	{
		base.transform.FindChild("ItemList").GetComponent<RoundInfo_ItemList>().ReleaseDragItem();
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	public void SelectItem(GameObject Item)
	{
	}

	private void SetRoundDropList()
	{
		// At least 10 rounds are listed, and more if the selected round lies beyond them. A
		// selected round of 12 gives 13 items (0 to 12).
		int roundCount = 10;
		if (this.m_SelectRoundNo + 1 > roundCount)
		{
			roundCount = this.m_SelectRoundNo + 1;
		}
		base.transform.FindChild("ItemList").GetComponent<RoundInfo_ItemList>().Init(roundCount, 0);
		for (int index = 0; index < roundCount; ++index)
		{
			base.transform.FindChild("ItemList").GetComponent<RoundInfo_ItemList>().SetItem(index);
		}
		base.transform.FindChild("ItemList").GetComponent<RoundInfo_ItemList>().End(this.m_SelectRoundNo);
	}

	public void SelectCancelItem(GameObject Item)
	{
	}

	private void SetMaxSelectableRound()
	{
		this.m_SelectRoundNo = DataManager.Instance().m_MySurvivalRecord.GetMaxDropRound();
	}

	public int GetSelectRoundNo()
	{
		return this.m_SelectRoundNo;
	}

	public bool StartEnable()
	{
		return this.m_StartEnable;
	}

	public void SelectRound(GameObject RoundItem, int Round, bool StartEnable)
	{
		// Only a different, previously selected item is deselected, so choosing the same item
		// again does not cancel it.
		if (this.m_CurrentSelectRound != null && this.m_CurrentSelectRound != RoundItem)
		{
			this.m_CurrentSelectRound.GetComponent<RoundInfo_Item>().SelectCancelRound();
		}
		this.m_CurrentSelectRound = RoundItem;
		// Must be stored before SetRoundInfo, which reads it.
		this.m_StartEnable = StartEnable;
		this.SetRoundInfo(Round);
		this.m_SelectRoundNo = Round;
	}

	private void SetRoundInfo(int Round)
	{
		int conditionScore = 0;
		// The condition score stays 0 when the table has no row for this round.
		ProductTable.SurvivalRoundInfo survivalRoundInfo = ObjectManagerScript.ProductTableScript.GetSurvivalRoundInfo(Round);
		if (survivalRoundInfo != null)
		{
			conditionScore = survivalRoundInfo.ConditionScore;
		}
		if (this.m_StartEnable)
		{
			// The table is indexed by Round, while the unlock check and the saved records are
			// indexed by Round + 1.
			if (DataManager.Instance().m_MySurvivalRecord.IsRoundUnlock(Round + 1))
			{
				base.transform.FindChild("inner/Survival_score/Offer").gameObject.SetActive(true);
				base.transform.FindChild("inner/Survival_score/highest").gameObject.SetActive(true);
				int maxScore = DataManager.Instance().m_MySurvivalRecord.GetMaxScore();
				base.transform.FindChild("inner/Survival_score/highest/Number").gameObject.GetComponent<UILabel>().text = maxScore.ToString();
				if (Round == 0)
				{
					base.transform.FindChild("inner/Survival_score/Offer/Number").gameObject.GetComponent<UILabel>().text = "0";
				}
				else
				{
					int offerScore = 0;
					// Adds the saved scores of records 1 through Round, so Round 2 shows the sum
					// of records 1 and 2.
					for (int index = 1; index < Round + 1; ++index)
					{
						MySurvivalRecord.SurvivalRecordInfo roundRecord = DataManager.Instance().m_MySurvivalRecord.GetRoundRecord(index);
						offerScore += roundRecord.Score;
					}
					base.transform.FindChild("inner/Survival_score/Offer/Number").gameObject.GetComponent<UILabel>().text = offerScore.ToString();
				}
			}
			else
			{
				// The round is not unlocked, so only the score it requires is shown and the best
				// score is hidden.
				base.transform.FindChild("inner/Survival_score/Offer").gameObject.SetActive(true);
				base.transform.FindChild("inner/Survival_score/highest").gameObject.SetActive(false);
				base.transform.FindChild("inner/Survival_score/Offer/Number").GetComponent<UILabel>().text = conditionScore.ToString();
			}
		}
		else
		{
			// Without a saved record for this round, both score groups are hidden.
			MySurvivalRecord.SurvivalRecordInfo roundRecord = DataManager.Instance().m_MySurvivalRecord.GetRoundRecord(Round + 1);
			if (roundRecord != null)
			{
				base.transform.FindChild("inner/Survival_score/highest").gameObject.SetActive(true);
				base.transform.FindChild("inner/Survival_score/highest/Number").GetComponent<UILabel>().text = conditionScore.ToString();
				base.transform.FindChild("inner/Survival_score/Offer").gameObject.SetActive(true);
				base.transform.FindChild("inner/Survival_score/Offer/Number").GetComponent<UILabel>().text = roundRecord.Score.ToString();
			}
			else
			{
				base.transform.FindChild("inner/Survival_score/Offer").gameObject.SetActive(false);
				base.transform.FindChild("inner/Survival_score/highest").gameObject.SetActive(false);
			}
		}
	}

	public GameObject GetItemListObj(int Index)
	{
		return base.transform.Find("ItemList").GetComponent<RoundInfo_ItemList>().GetItemListObj(Index);
	}
}
