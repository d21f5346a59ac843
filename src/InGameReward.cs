using UnityEngine;

/// <summary>
/// Gives rewards from collected water bottles and paper boxes.
/// </summary>
public class InGameReward : BaseBehaviour
{
	private GameObject m_Player;
	
	public override void Initialize()
	{
	}

	// Use this for initialization
	void Start ()
	{
		m_Player = ObjectManagerScript.Player;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void PlaySound()
	{
		AudioSource[] AudioSources = gameObject.GetComponents<AudioSource>();
		
		// Only the first AudioSource plays; without any, nothing plays.
		if(AudioSources.Length != 0)
		{
			AudioSources[0].Play();
		}
	}

	/// <summary>
	/// Drops a reward where a zombie was killed, picked by the weights of the player's drop-ratio
	/// table: nothing, a water bottle (Gold1 and Gold2 the 1-2 bottle, Gold3 the 3-4, Gold4 the 5-8)
	/// or a paper box. Weights are scaled to shares of 100 as in ItemManager.KillZombie.
	/// </summary>
	public void ItemDrop(GameObject Zombie)
	{
		ItemManager.ItemDropRatioInfo Table = ObjectManagerScript.PlayerScript.ItemDropRatioTable;
		float[] Ratio = { Table.m_ItemDropRatio_Nothing, Table.m_ItemDropRatio_Gold1, Table.m_ItemDropRatio_Gold2,
			Table.m_ItemDropRatio_Gold3, Table.m_ItemDropRatio_Gold4, Table.m_ItemDropRatio_Box };
		int[] ItemID = { 0, (int)DropItemScript.DropItemType.eDropItem_WaterBottle_12, (int)DropItemScript.DropItemType.eDropItem_WaterBottle_12,
			(int)DropItemScript.DropItemType.eDropItem_WaterBottle_34, (int)DropItemScript.DropItemType.eDropItem_WaterBottle_58,
			(int)DropItemScript.DropItemType.eDropItem_PaperBox };

		float TotalRatio = 0.0f;
		for (int i = 0; i < Ratio.Length; i++)
		{
			TotalRatio += Ratio[i];
		}

		float TargetValue = Random.Range(0.0f, 100.0f);
		float PlusValue = 0.0f;
		for (int i = 0; i < Ratio.Length; i++)
		{
			PlusValue += Ratio[i] / TotalRatio * 100.0f;
			if (PlusValue >= TargetValue)
			{
				// Index 0 is the "nothing" share.
				if (i == 0)
					return;

				GameObject Item = ObjectManagerScript.GetItemObject(ItemID[i], true, false, true);
				if (Item)
					Item.transform.position = Zombie.transform.position;
				return;
			}
		}
	}

	// 물병 먹음
	public void PickUpWater(int WaterCount)
	{
		ObjectManagerScript.ScoreManagerScript.AddPoint(WaterCount);
		PlaySound();
	}
	
	// 종이 상자 먹음
	public void PickUpPaperBox(int Grade)
	{
		GameScript.GetDataManager().m_MyGameResultManager.AddWeaponBoxReward(Grade);
	}
	
	public void OnDestroy()
	{
	}
}
