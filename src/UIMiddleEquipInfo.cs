/*
 * The equipment entry on the main middle panel. SetEquipmentInfo reads the total defence value and
 * looks up an equipped item, and On_SelectEquipment forwards taps to the middle info panel's
 * equipment selection.
 */
using UnityEngine;

public class UIMiddleEquipInfo : BaseBehaviour
{
	private int m_SlotIndex;
	private bool m_IsBuySlot;
	protected void Awake()
	{
		base.Awake();
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void SetEquipmentInfo()
	{
		float allDefenceAbilityValue = DataManager.Instance().m_MyEquipmentList.GetAllDefenceAbilityValue();
		MyEquipmentList.MYEquipmentInfo myEquipmentInfoBySlot = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(0);
		// Falls back from slot 0 to slot 1 to slot 2 and takes the first filled slot; if all three
		// are empty, the result stays null.
		if (myEquipmentInfoBySlot == null)
		{
			myEquipmentInfoBySlot = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(1);
			if (myEquipmentInfoBySlot == null)
			{
				myEquipmentInfoBySlot = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(2);
			}
		}
	}
	public void On_SelectEquipment()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().On_SelectEquipment();
	}
}
