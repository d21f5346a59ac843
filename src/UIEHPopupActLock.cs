/*
 * Shows a notice popup whose text depends on the act number given by SetItem; Open picks the text,
 * and either button just closes the popup.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupActLock : UIEventHandler
{
	/// <summary>
	/// Set by SetItem; it must be set before Open, which reads it.
	/// </summary>
	int m_ActNum;

	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}

	void Start ()
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}
	
	public void SetItem( int ActNum )
	{
		m_ActNum = ActNum;
	}
	
	public override void Open()
	{
		// Cleared first so an act number outside 2 to 5 shows an empty label instead of text left
		// from an earlier open.
		transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = "";

		if( m_ActNum == 2)
		{
			transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5442);
		}
		else if( m_ActNum == 3)
		{
			transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5443);
		}
		else if( m_ActNum == 4)
		{
			transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5444);
		}
		else if( m_ActNum == 5)
		{
			transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = "test";
		}
	}
	
	public override void Close()
	{
	}

	/// <summary>
	/// Replies are ignored, since this popup sends no requests.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
	}

	System.Collections.IEnumerator Process_Packet2(RecvPacket packet)
	{
		yield break;
	}

	// YES버튼.
	void On_Yes()
	{
		// Yes and close behave the same: click sound, then close.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		ClosePopup();
	}

	// 닫기버튼.
	void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	
		ClosePopup();		
	}

}
