/*
 * Lists the rewards of one PVP treasure box grade from PVPInfoTable, one "description xamount"
 * line each, with the grade shown beside them. Open does nothing, so SetContents has to be called
 * to fill the labels.
 */
using UnityEngine;

/// <summary>
/// PVP treasure box contents popup: the rewards of one box grade (1 to 10) from PVPInfoTable.
/// </summary>
public class UIEHPopupPVPTreasureList : UIEventHandler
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

	public void SetContents(int Grade)
	{
		// Grades start at 1 and the table at 0, so grade 1 reads entry 0; grade 0 is out of range.
		PVPInfoTable.TreasureBoxReward[] RewardList = ObjectManagerScript.PVPInfoTableScript.m_PVPTreasureBoxRewardList[Grade - 1].Reward;

		string Contents = string.Empty;
		for (int i = 0; i < RewardList.Length; i++)
		{
			// Newlines go only between rewards: two rewards give "A x3\nB x1", with no trailing
			// newline.
			if (i > 0)
			{
				Contents += "\n";
			}
			Contents += RewardList[i].Desc + " x" + RewardList[i].Amount.ToString();
		}
		transform.FindChild("Base/Label_Grade").GetComponent<UILabel>().text = Grade.ToString();
		transform.FindChild("Base/Label_Contents").GetComponent<UILabel>().text = Contents;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}
}
