/*
 * Timed magnet pickup: collecting it calls PlayerScript.SetMagnetItem with m_IncreaseDistance, and
 * after m_IncreaseTime seconds StopMode resets that to 1.0 and returns the item.
 */
using UnityEngine;

public class Item_Magnet : DropItem
{
	public float m_IncreaseTime = 3.0f;
	public float m_IncreaseDistance = 10.0f;
	
	private float m_CurrentCheckTime = 0.0f;

	/// <summary>
	/// Static, so all magnets share one character effect, started only while none exists.
	/// </summary>
	private static GameObject m_MagnetCharacterEffect = null;
	
	void Start()
	{
	}
	
	public override void Init(bool PlayJumpAnim, bool AutoPickup)
	{
		base.Init(PlayJumpAnim, AutoPickup);
		
		// Clears the active flag a previous use left set and restarts the timer.
		zw = false;
		m_CurrentCheckTime = 0.0f;
	}
	
	public override void Update()
	{
		base.Update();
		
		// 이미 맞았거나, 투명중에 서있으면, 특정거리 이상은 삭제
		if(zw == false)
		{
			if(transform.position.z + 5.0f < ObjectManagerScript.PlayerScript.GetPosition().z && m_Pickup == false)
			{
				Destroy2();
			}
		}
		
		// zw doubles as the active flag: once StartMode sets it, it stops the despawn and drives
		// the timer.
		if(zw == true)
		{
			m_CurrentCheckTime += Time.deltaTime;
			if(m_CurrentCheckTime >= m_IncreaseTime)
			{
				StopMode();
			}
		}
	}
	
	public override void PickUp()
	{
		base.PickUp();
		
		ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);

		StartMode();
	}
	
	public override void StartMode()
	{
		// 자석 효과 이펙트는 한번만 나오도록 방어처리
		if(m_MagnetCharacterEffect == null)
		{
			m_MagnetCharacterEffect = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Item_Magnet_Character, ObjectManagerScript.Player.transform, true, 1)[0];
		}
		
		zw = true;
		ObjectManagerScript.ItemManagerScript.DestroySameListItem(gameObject);
		m_CurrentCheckTime = 0.0f;
		
		// Parked far away so it keeps updating out of sight until StopMode.
		Vector3 v = transform.position;
		v.y = -1000.0f;
		v.z = 100000.0f;
		transform.position = v;
		
		// 거리 증가
		ObjectManagerScript.PlayerScript.SetMagnetItem(true, m_IncreaseDistance);
		
		m_UseDistScaling = false;
	}
	
	public override void StopMode()
	{
		if(m_MagnetCharacterEffect)
		{
			// Ends the shared effect and nulls it so the next magnet starts a fresh one.
			m_MagnetCharacterEffect.GetComponent<PlaneEffectPool>().DestroyForce();
			m_MagnetCharacterEffect = null;
		}
		
		ObjectManagerScript.PlayerScript.SetMagnetItem(false, 1.0f);
		
		ObjectManagerScript.ItemManagerScript.DestroyListItem(gameObject);
		Destroy2();
	}
}
