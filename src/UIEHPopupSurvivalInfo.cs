/*
 * Shows an information popup whose reset-time label is filled from the service info each time it
 * opens; both buttons play a click and close it.
 */
using UnityEngine;

public class UIEHPopupSurvivalInfo : UIEventHandler
{
	protected override void Awake()
	{
		base.Awake();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
		this.SetResetTime();
	}

	public override void Close()
	{
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, true);
	}

	/// <summary>
	/// Behaves exactly like On_Close.
	/// </summary>
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, true);
	}

	private void SetResetTime()
	{
		int resetTime = DataManager.Instance().m_ServiceInfo.GetRankResetTime();
		// The reset time is packed as two parts in one integer: 1430 splits into 14 for the first
		// hourText and 30 for the second.
		int resetHour = resetTime / 100;
		// The hour goes in as the numeric argument of one localized text, and a space is appended
		// before it is substituted with the minute into the second text.
		string hourText = LocalizationTable.GetLocalizationText(25152, resetHour);
		hourText = hourText + " ";
		int resetMinute = resetTime % 100;
		base.transform.FindChild("Base/Label_ResetTime").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25151, 0, new string[]
		{
			hourText,
			resetMinute.ToString()
		});
	}

	/// <summary>
	/// Fills a 5x5 grid of reward labels and then one extra row. Each label name is built from its
	/// indices, so row 2, column 3 is Label_Content23, and the extra row is Label_Content100
	/// through Label_Content104.
	/// </summary>
	private void SetRewardInfo()
	{
		for (int index1 = 0; index1 < 5; ++index1)
		{
			for (int index2 = 0; index2 < 5; ++index2)
			{
				int reward = DataManager.Instance().m_ServiceInfo.GetSurvivalReward(index1, index2);
				base.transform.FindChild("Base/Labels/Label_Content" + index1.ToString() + index2.ToString()).GetComponent<UILabel>().text = reward.ToString();
			}
		}
		for (int index = 0; index < 5; ++index)
		{
			int reward = DataManager.Instance().m_ServiceInfo.GetSurvivalReward2(index);
			base.transform.FindChild("Base/Labels/Label_Content10" + index.ToString()).GetComponent<UILabel>().text = reward.ToString();
		}
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}
}
