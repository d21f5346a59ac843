/*
 * A yes/no confirmation popup that only relays the player's answer. On_Yes closes it and then
 * calls the delegate from SetDelegate. On_No closes it and then calls cancelResult. On_Close only
 * closes it. SetTitle, SetContents and SetIcon accept values but change nothing on screen.
 */
using System;
using UnityEngine;

public class UIEHPopupWeaponComposeWarn : UIEventHandler
{
	public delegate void delegateResult();

	/// <summary>
	/// Called by On_Yes after the popup closes. While it is null, Yes only closes the popup.
	/// </summary>
	private UIEHPopupWeaponComposeWarn.delegateResult okResult;

	/// <summary>
	/// Called by On_No after the popup closes, and skipped while it is null.
	/// </summary>
	private UIEHPopupWeaponComposeWarn.delegateResult cancelResult;

	public UIEHPopupWeaponComposeWarn()
	{
	}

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
	}

	public override void Close()
	{
	}

	public void SetTitle(string Title)
	{
	}

	public void SetContents(string Contents)
	{
	}

	public void SetDelegate(UIEHPopupWeaponComposeWarn.delegateResult result)
	{
		this.okResult = result;
	}

	public void SetIcon(int Type)
	{
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	public void On_No()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
		if (this.cancelResult != null)
		{
			this.cancelResult();
		}
	}

	/// <summary>
	/// Closes and deactivates this popup before calling okResult, so the callback runs with this
	/// popup already gone.
	/// </summary>
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
		if (this.okResult != null)
		{
			this.okResult();
		}
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	/// <summary>
	/// Passing true hides Base/Icon_Close and passing false shows it.
	/// </summary>
	public void SetInvisibleClose(bool InvisibleClose)
	{
		if (InvisibleClose)
		{
			base.transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
		}
		else
		{
			base.transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
		}
	}
}
