/*
 * Popup that lists the items dropped as mission rewards. Open clears the request flag and rebuilds
 * the list component by calling Init with the entry count, SetItem once per entry in list order,
 * and then End. SetOpenDepth puts the list's panel one depth above the popup panel so the list
 * draws on top. Both close buttons play a click sound, close through the popup manager, and
 * deactivate the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupMissionRewardDropItem : UIEventHandler
{
	public GameObject m_MissionRewardDropItemList;

	private bool m_Request;

	public UIEHPopupMissionRewardDropItem()
	{
	}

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

		m_MissionRewardDropItemList.GetComponent<MissionRewardDropItem_ItemList>().Initialize();

	}

	public void Open(List<int> GunList)
	{
		m_Request = false;

		SetMissionRewardDropItemList(GunList);
	}

	public override void Close()
	{
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// For example, a popup opened at depth 10 puts its list panel at depth 11.
		m_MissionRewardDropItemList.GetComponent<UIPanel>().depth = CurrentDepth+1;
	}


	public void SetIcon(int Type)
	{
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_PopupManger.ClosePopup(this.gameObject, true, false);

		this.gameObject.SetActive(false);
	}


	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_PopupManger.ClosePopup(this.gameObject, true, false);

		this.gameObject.SetActive(false);
	}


	public void On_Present()
	{
	}

	public void On_Heart()
	{
	}


	public override void Process_Packet(RecvPacket packet)
	{
		StartCoroutine(Process_Packet2(packet));
	}

	private IEnumerator Process_Packet2(RecvPacket packet)
	{
		yield break;
	}

	public void SetMissionRewardDropItemList(List<int> GunList)
	{
		int ItemListCount = 0;

		// A null list is treated as empty: Init(0) and End are still called, so the list is
		// cleared.
		if(GunList != null)
		{
			ItemListCount = GunList.Count;
		}

		m_MissionRewardDropItemList.GetComponent<MissionRewardDropItem_ItemList>().Init(ItemListCount);

		for(int i = 0; i < ItemListCount; i++)
		{
			m_MissionRewardDropItemList.GetComponent<MissionRewardDropItem_ItemList>().SetItem(GunList[i]);
		}

		m_MissionRewardDropItemList.GetComponent<MissionRewardDropItem_ItemList>().End();
	}
}
