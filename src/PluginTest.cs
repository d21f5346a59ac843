using UnityEngine;

/// <summary>
/// Bridge to the phone's native side (toasts, exit dialog, market page, clipboard, vibration,
/// analytics, store purchase), added to "Game" by Game2.Awake. On a platform without that native
/// side (this machine's LinuxPlayer) a toast goes to the log, an in-app purchase is answered as
/// cancelled, so nothing is paid, and everything else does nothing.
/// </summary>
public class PluginTest : MonoBehaviour
{
	// Texts of the native exit dialog: message, confirm button, cancel button.
	private string m_GameEndMsg = string.Empty;
	private string m_GameEndOk = string.Empty;
	private string m_GameEndCancel = string.Empty;

	public void ShowToastMessage(string Msg)
	{
		Debug.Log("Toast: " + Msg);
	}

	public void SetGameEndStr(string Msg, string Ok, string Cancel)
	{
		m_GameEndMsg = Msg;
		m_GameEndOk = Ok;
		m_GameEndCancel = Cancel;
	}

	// No native dialog here: its text goes to the log and the game is not asked to quit.
	public void OpenExitDialog()
	{
		Debug.Log("Exit dialog: " + m_GameEndMsg + " [" + m_GameEndOk + " / " + m_GameEndCancel + "]");
	}

	public void OpenMarketURL()
	{
	}

	public void CopyTextToClipboard(string Text)
	{
	}

	public void SendAnalyticsTracker(string ActionName, string EventName, string ID)
	{
	}

	public void Vibrating(int Millisecond)
	{
	}

	// No store here: it answers as the store does when the user closes its window (-1005), so the
	// purchase manager ends the purchase unpaid.
	public void InAppBuyItem(string ProductID, string Payload)
	{
		SendMessage("GoogleInAppBuyItemResult", "-1005");
	}
}
