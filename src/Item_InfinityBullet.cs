/*
 * Timed unlimited-magazine pickup that stays alive after collection to count down m_InfinityTime,
 * then turns the mode off and returns itself.
 */
using UnityEngine;

public class Item_InfinityBullet : DropItem
{
	public float m_InfinityTime = 5.0f;
	private bool m_Enable = false;
	
	void Start()
	{
	}
	
	public override void Update()
	{
		base.Update();
		
		// m_Enable, set by PickUp, stops the 5-unit despawn and starts the countdown.
		if(m_Enable == false)
		{
			if(transform.position.z + 5.0f < ObjectManagerScript.PlayerScript.GetPosition().z)
			{
				Destroy2();
			}
		}

		if(m_Enable == true)
		{
			m_InfinityTime -= Time.deltaTime;
			if(m_InfinityTime <= 0.0f)
			{
				StopMode();
			}
		}
	}
	
	public override void PickUp()
	{
		base.PickUp();
		m_Enable = true;
		StartMode();
	}
	
	public override void StartMode()
	{
		// Same-list items are cleared, then the object is parked at y -1000, z 100000, out of
		// sight yet still updating.
		ObjectManagerScript.ItemManagerScript.DestroySameListItem(gameObject);
		
		Vector3 v = transform.position;
		v.y = -1000.0f;
		v.z = 100000.0f;
		transform.position = v;
		
		// 무한 모드
		ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(true);
	}
	
	public override void StopMode()
	{
		// The unlimited magazine stays on if the player is jumping when time runs out.
		if(ObjectManagerScript.PlayerScript.IsJumpState() == false)
		{
			// 무한 모드
			ObjectManagerScript.PlayerScript.SetUnlimitedMagazine(false);
		}
		
		ObjectManagerScript.ItemManagerScript.DestroyListItem(gameObject);
		Destroy2();
	}
}
