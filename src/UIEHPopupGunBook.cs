using UnityEngine;

/// <summary>
/// Gun book popup. An ability row passes its ability and the slot (1 to 3) it was tapped for; the
/// slot then shows that ability's name.
/// </summary>
public class UIEHPopupGunBook : UIEventHandler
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

	public void CurrentSelectAbility(GameObject Item, int Type, int Slot)
	{
		transform.FindChild("Base/Ability" + Slot.ToString() + "/Label").GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName((EWeaponAbility)Type);
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}
}
