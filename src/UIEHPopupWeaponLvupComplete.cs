/*
 * A popup that shows an amount through localized text and reports confirmation. SetAmount writes
 * into Base/Label_Amount. On_Yes closes the popup and then calls the delegate from SetDelegate.
 * On_Close closes it without calling the delegate. SetIcon accepts a type but changes nothing.
 */
using System;
using UnityEngine;

public class UIEHPopupWeaponLvupComplete : UIEventHandler
{
	public delegate void delegateResult();

	private UIEHPopupWeaponLvupComplete.delegateResult okResult;

	public UIEHPopupWeaponLvupComplete()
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

	public void SetAmount(int Amount)
	{
		// Converts the amount to a string and passes it as the only substitution argument for
		// localized text 25133.
		base.transform.FindChild("Base/Label_Amount").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25133, 0, new string[]
		{
			Amount.ToString()
		});
	}

	public void SetDelegate(UIEHPopupWeaponLvupComplete.delegateResult result)
	{
		this.okResult = result;
	}

	public void SetIcon(int Type)
	{
	}

	public void On_Close()
	{
		if (ObjectManagerScript.SoundManagerScript != null)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		}
		// Closes through the popup manager before deactivating, the same order every handler here
		// uses.
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	public void On_Yes()
	{
		if (ObjectManagerScript.SoundManagerScript != null)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		}
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
		// Skipped while no delegate is set, so Yes then only closes the popup.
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
