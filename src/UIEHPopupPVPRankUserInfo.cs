/*
 * Shows one PVP ranker's nickname, rank, record and wins, looked up by stage number and rank index
 * in DataManager's PVP data. Open does nothing, so SetRankerIndex has to be called for the labels
 * to show a ranker.
 */
using UnityEngine;

/// <summary>
/// PVP ranker info popup: the nickname, rank, record and wins of one ranker of a stage.
/// </summary>
public class UIEHPopupPVPRankUserInfo : UIEventHandler
{
	protected override void Awake()
	{
		base.Awake();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
	}

	public override void Close()
	{
	}

	public void SetRankerIndex(int StageNo, int RankIndex)
	{
		MyPVPGameInfo.PVPRankerInfo Info = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(StageNo, RankIndex);
		// With no ranker for that stage and index, every label keeps the text it already had.
		if (Info != null)
		{
			transform.FindChild("Base/Label_Nickname").GetComponent<UILabel>().text = Info.UserNick;
			transform.FindChild("Base/Label_Rank").GetComponent<UILabel>().text = Info.Rank.ToString();
			transform.FindChild("Base/Label_Record").GetComponent<UILabel>().text = Info.Record.ToString();
			transform.FindChild("Base/Label_Win").GetComponent<UILabel>().text = Info.Win.ToString();
		}
	}

	public void On_Close()
	{
		// Click sound first, then the popup closes.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}
}
