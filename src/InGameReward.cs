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
