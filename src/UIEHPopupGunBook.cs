using UnityEngine;

/// <summary>
/// Gun book popup. Opening it asks for the have list; each category shows whether its completion
/// bonus is still there. An ability row passes its ability and the slot (1 to 3) it was tapped
/// for; the slot then shows that ability's name.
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
		CSDataProcessor.Instance().RequestGunBookHaveList();
	}

	public override void Close()
	{
	}

	// CSDataProcessor stores the have-list and bonus replies first; each category (0 SMG to 3
	// sniper) then shows whether its completion bonus is still there.
	public override void Process_Packet(RecvPacket packet)
	{
		if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_GUNBOOK_HAVE_LIST_RES || packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_GUNBOOK_BONUS_RES)
		{
			for(int i = 0; i < 4; i++)
			{
				transform.FindChild("Base/Category" + i.ToString() + "/Bonus").gameObject.SetActive(m_DataManager.m_MyUserInfo.GetGunBookBonusInfo(i));
			}
		}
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
