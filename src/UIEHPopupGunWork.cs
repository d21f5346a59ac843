/*
 * A popup with three buttons: close it, open the transcend popup, or open the compose popup, and
 * each click plays the button sound first. Open only starts LoadUI, which waits 0.1 seconds on the
 * first open and then sets m_LoadUI.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupGunWork : UIEventHandler
{
	protected override void Awake ()
	{
		base.Awake ();

	}
	
	void Start ()
	{
			
	}
	
	void Update ()
	{
		
	}
	
	public override void Initialize ()
	{
		base.Initialize ();

	}
	
	public override void Open ()
	{
		StartCoroutine(LoadUI());
	}
	
		
	/// <summary>
	/// m_LoadUI belongs to the base class, so once it is true every later Open ends here at once
	/// without waiting.
	/// </summary>
	IEnumerator LoadUI()
	{
		if(!m_LoadUI)
		{
			yield return new WaitForSeconds(0.1f);
			m_LoadUI = true;
		}
		else
		{
			yield break;	
		}
	}
	public override void Close ()
	{
		
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;

	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
	}

	
	void ClosePopup()
	{
		// The popup manager is told about the close before the object is deactivated.
		m_PopupManger.ClosePopup(this.gameObject, true);
		this.gameObject.SetActive(false);
	}


	public void On_Limit()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGunTranscend(-1);
	}
	
	public void On_Upgrade()
	{

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GunCompose(false);
	}
}
