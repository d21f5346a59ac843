/*
 * A scrolling-list row for one friend that shows the friend's ID and a heart icon. After a heart
 * is sent, it counts a cooldown down on a label and then restores the sendable heart.
 * Result_SendHeart starts the countdown by setting four timing fields. UpdateHeartTime runs every
 * frame from Update, advances m_ServerTime, and redraws only when the whole-second count changes.
 * m_HeartRemainTime also serves as a state flag: at -1 all countdown work stops.
 */
using UnityEngine;

public class UIHeartFriend : UIScrollItem
{
	private string m_FriendID;
	private string m_FriendName;
	private int m_HeartRemainTime;
	private float m_ServerTime;
	private float m_CurrntTime;
	/// <summary>
	/// Length of the countdown in seconds; once the elapsed time reaches it, the countdown ends and
	/// the heart is restored.
	/// </summary>
	private float m_CheckTime;
	private void Start()
	{
	}
	private void Update()
	{
		base.Update();
		this.UpdateHeartTime();
	}
	public void SetFriendInfo(string FriendID)
	{
		this.m_FriendID = FriendID;
		base.transform.FindChild("Hearts/Lock").gameObject.SetActive(false);
		base.transform.FindChild("Hearts/OFF").gameObject.SetActive(false);
		base.transform.FindChild("Hearts/ON").gameObject.SetActive(true);
		base.transform.Find("Label_Counter").GetComponent<UILabel>().text = string.Empty;
		base.transform.FindChild("Label_ID").GetComponent<UILabel>().text = FriendID;
	}

	public void On_SendHeart()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Only desktop devices reach the send result here; on other device types the tap plays the
		// click sound and nothing else.
		if (UnityEngine.SystemInfo.deviceType == UnityEngine.DeviceType.Desktop)
		{
			this.Result_SendHeart(true);
			return;
		}
	}
	private void SendHeart()
	{
	}
	public void Result_SendHeart(bool Success)
	{
		if (Success)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25212, 0), null, false);
			CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_SEND_HEART, 1);
			// Starts the countdown: elapsed begins at 0 (200 - 200), which differs from 100, so
			// the next frame draws the label, and the row unlocks after 300 seconds.
			this.m_HeartRemainTime = 100;
			this.m_ServerTime = 200f;
			this.m_CurrntTime = 200f;
			this.m_CheckTime = 300f;
		}
	}
	public void UpdateHeartTime()
	{
		this.m_ServerTime += Time.deltaTime;
		// With default fields and no send, elapsed reaches 1 after a second. That is not below the
		// zero check time, so the else branch resets the hearts once and sets -1.
		if (this.m_HeartRemainTime >= 0)
		{
			int elapsedSeconds = (int)(this.m_ServerTime - this.m_CurrntTime);
			if (this.m_HeartRemainTime != elapsedSeconds)
			{
				if (elapsedSeconds < this.m_CheckTime)
				{
					// Example: elapsed 61 leaves 239 seconds, which is 3 minutes and 0 hours,
					// shown as "00:03". Seconds are dropped, so the last minute shows "00:00".
					int remainSeconds = (int)(this.m_CheckTime - elapsedSeconds);
					int remainMinutes = remainSeconds / 60;
					int remainHours = remainMinutes / 60;
					int minutesOfHour = remainMinutes % 60;
					string hoursText = remainHours.ToString();
					string minutesText = minutesOfHour.ToString();
					if (remainHours < 10)
					{
						hoursText = "0" + remainHours.ToString();
					}
					if (minutesOfHour < 10)
					{
						minutesText = "0" + minutesOfHour.ToString();
					}
					base.transform.Find("Label_Counter").GetComponent<UILabel>().text = hoursText + ":" + minutesText;
					this.m_HeartRemainTime = elapsedSeconds;
				}
				else
				{
					base.transform.FindChild("Hearts/Lock").gameObject.SetActive(false);
					base.transform.FindChild("Hearts/OFF").gameObject.SetActive(false);
					base.transform.FindChild("Hearts/ON").gameObject.SetActive(true);
					base.transform.Find("Label_Counter").GetComponent<UILabel>().text = string.Empty;
					this.m_HeartRemainTime = -1;
				}
			}
		}
	}
	public UIHeartFriend()
	{
	}
}
