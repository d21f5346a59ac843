/*
 * Shows the next reward for one repeat-clear mission. SetItem must be called before Open to set
 * the mission index. Open reads the player's clear count and the mission's table row, works out
 * which of three reward tiers comes next, and shows that tier's count and icon. Initialize and
 * Open both start with the item sprite hidden, so it only appears when a tier turns it on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupMissionRepeatReward : UIEventHandler
{
	private int m_MissionIndex;

	public UIEHPopupMissionRepeatReward()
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

		this.transform.FindChild("Base/Item_Single/Item/Label_Count").GetComponent<UILabel>().text = string.Empty;
		this.transform.FindChild("Base/Item_Single/Item/Item").gameObject.SetActive(false);
	}

	public void SetItem(int MissionIndex)
	{
		m_MissionIndex = MissionIndex;
	}

	public override void Open()
	{
		this.transform.FindChild("Base/Item_Single/Item/Item").gameObject.SetActive(false);

		MyMissionInfo.RepeatClearMissionInfo pMissionInfo = DataManager.Instance().m_MyMissionInfo.GetRepeatClearMissionInfoList(m_MissionIndex);
		MissionTable.RepeatClearMissionStageInfo pTableData = ObjectManagerScript.MissionTableScript.GetRepeatClearMissionInfo(m_MissionIndex);

		// The table's reward type sets the block size: type 1 means 5 clears per block, 2 means 7,
		// and 3 means 10.
		int rewardCount = 0;
		if(pTableData.RepeatClearMissionRewardType == 1)
		{
			rewardCount = 5;
		}
		else if(pTableData.RepeatClearMissionRewardType == 2)
		{
			rewardCount = 7;
		}
		else if(pTableData.RepeatClearMissionRewardType == 3)
		{
			rewardCount = 10;
		}

		int nextClearCount = pMissionInfo.ClearCount;

		int rewardType = 0;
		// With zero clears the tier is 1. Otherwise the completed block count modulo 3 maps 0 to
		// tier 3, 1 to tier 1 and 2 to tier 2. For example, with a block size of 7, 15 clears
		// gives 15/7 = 2, so tier 2; 21 clears gives 3 % 3 = 0, so tier 3.
		if(nextClearCount == 0)
		{
			rewardType = 1;
		}
		else if(pMissionInfo.ClearCount/rewardCount%3 == 0)
		{
			rewardType = 3;
		}
		else if(pMissionInfo.ClearCount/rewardCount%3 == 1)
		{
			rewardType = 1;
		}
		else if(pMissionInfo.ClearCount/rewardCount%3 == 2)
		{
			rewardType = 2;
		}

		// Every gauge icon is hidden first, so only the icon chosen for the current tier ends up
		// visible.
		this.transform.FindChild("Base/Item_Single/Item/Item").gameObject.SetActive(false);
		for(int i = 0; i < this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge").GetChildCount(); i++)
		{
			this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge").GetChild(i).gameObject.SetActive(false);
		}

		int itemCount = 0;
		string spriteName = null;

		// Tier 1 shows the table count and a fixed gold sprite on item_G01.
		if(rewardType == 1)
		{
			itemCount = pTableData.RepeatClearMissionRewardItem_1;
			this.transform.FindChild("Base/Item_Single/Item/Label_Count").GetComponent<UILabel>().text = itemCount.ToString();
			spriteName = pTableData.RepeatClearMissionRewardItemSprite_1;
			this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_G01").gameObject.SetActive(true);
			this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_G02").gameObject.SetActive(false);
			this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_G03").gameObject.SetActive(false);

			this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_G01").GetComponent<UISprite>().spriteName = "gold03";
			this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_G01").GetComponent<UISprite>().MakePixelPerfect();
		}
		else if(rewardType == 2)
		{
			itemCount = pTableData.RepeatClearMissionRewardItem_2;
			this.transform.FindChild("Base/Item_Single/Item/Label_Count").GetComponent<UILabel>().text = string.Empty;
			spriteName = pTableData.RepeatClearMissionRewardItemSprite_2;

			this.transform.FindChild("Base/Item_Single/Item/Item").gameObject.SetActive(true);
			this.transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().spriteName = spriteName;
			this.transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().MakePixelPerfect();
		}
		else if(rewardType == 3)
		{
			itemCount = pTableData.RepeatClearMissionRewardItem_3;
			this.transform.FindChild("Base/Item_Single/Item/Label_Count").GetComponent<UILabel>().text = itemCount.ToString();
			spriteName = pTableData.RepeatClearMissionRewardItemSprite_3;

			// Tier 3 matches the sprite name against three water icon names. Any other name leaves
			// every gauge icon hidden, and only the count is shown.
			if(spriteName == "icon_water01")
			{
				this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_W01").gameObject.SetActive(true);
			}
			else if(spriteName == "icon_water02")
			{
				this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_W02").gameObject.SetActive(true);
			}
			else if(spriteName == "icon_water03")
			{
				this.transform.FindChild("Base/Item_Single/Item/Items_missiongauge/item_W03").gameObject.SetActive(true);
			}
		}
	}

	public override void Close()
	{
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	/// <summary>
	/// Closes through the base ClosePopup without playing a click sound, unlike the other popups'
	/// buttons.
	/// </summary>
	private void On_Yes()
	{
		ClosePopup();
	}

	private IEnumerator Process_Packet2(RecvPacket packet)
	{
		yield break;
	}
}
