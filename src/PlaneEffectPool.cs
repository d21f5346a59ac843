/*
 * Runs a group of PlaneEffectSetting children as one pooled effect. Wake activates the group,
 * wakes each child (turning off low-quality-stop children when low quality is on) and re-rolls
 * child random rotations. Update follows an optional transform and calls Destroy in two cases:
 * once every cached child has deactivated itself, or in normal mode once the player is more than 5
 * units past the effect in z. Both Destroy overrides report m_EffectType to the effect manager
 * before the base cleanup, so SetEffectType must run first for the right type to be released.
 */
using UnityEngine;




public class PlaneEffectPool : PoolObject
{
	private PlaneEffectSetting[] m_EffectList;
	private Transform m_FollowTrans;
	public bool m_IsPlaying;
	private EffectManager2.eEffectType			m_EffectType;
	
	void Start()
	{
	}

	void Update()
	{
		// Distance removal applies only to instances that have an object pool, and only while the
		// player's berserker start flag is off. Defence mode never removes by distance.
		if( GetObjectPool() != null )
		{
			//--------------------------------
			//| <Summary>
			//| 檢查Effect是否需要保留
			//| <Summary>
			//|-------
			if(!ObjectManagerScript.PlayerScript.m_BerserkerStartActMode)//是否不需要回復場景
			{				
				//--------------------------------
				//|<Summary>
				//|如果是防禦模式
				//|<Summary>
				//|-------
				if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE){					
				}
				//--------------------------------
				//|<Summary>
				//|一般模式
				//|<Summary>
				//|-------
				else{	
					//--------------------------------
					//| <Summary>
					//| 回復場景距離
					//| <Summary>
					//|-------
					if((transform.position.z + 5.0f)						< ObjectManagerScript.PlayerScript.GetPosition().z) //回復場景距離
					{
						// Example: an effect at z 20 with the player at 25.1 gives 25 < 25.1, so
						// it is removed. The return keeps the following steps from running on it
						// this frame.
						Destroy();
						m_IsPlaying					= false;
						return;
					}
				}
					
			}	
		}
	
		//--------------------------------
		//| <Summary>
		//| 檢查追蹤目標物件
		//| <Summary>
		//|-------
		if(m_FollowTrans != null)
		{
			// Following happens every frame before the stop check, so the group stays on its
			// target until all children end.
			transform.position	= m_FollowTrans.position;
		}
		//--------------------------------
		//| <Summary>
		//| 檢查Effect是否已經全部消失
		//| <Summary>
		//|-------
		bool allStop			= true;
		// The list is filled only by Wake, so before the first Wake the group is never ended by
		// this check.
		if(m_EffectList == null){
			return;
		}
		
		for(int l = 0; l < m_EffectList.Length; l++){
			// Each child hides its own GameObject when its animation ends. An empty list leaves
			// allStop true and ends the group on the first pass.
			if(m_EffectList[l].gameObject.active){
				allStop			= false;
				break;
			}
		}
		
		if(allStop){
			Destroy();
			m_IsPlaying			= false;
		}
	}
	void LateUpdate()
	{
	}
	
	public void Wake(Transform trans = null)
	{
		m_IsPlaying		= true;
		m_FollowTrans	= trans;
		gameObject.SetActive(true);
			
		if(m_EffectList == null){
			// The child list is gathered once and cached. GetComponentsInChildren without
			// arguments skips inactive children, so children inactive at the first Wake stay out
			// of the list.
			m_EffectList = gameObject.GetComponentsInChildren<PlaneEffectSetting>();
		}
		
		for(int l = 0; l < m_EffectList.Length; l++)
		{
			//--------------------------------
			//| <Summary>
			//| 設定劣質化顯示
			//| <Summary>
			//|-------
			if(!DataManager.Instance().m_MyGameOption.m_GameOption.m_IsLowQuality)
			{
				m_EffectList[l].SetActive(true);
				m_EffectList[l].Wake();
			}
			else
			{
				if(m_EffectList[l].m_IsLowQualityStop){
					// With low quality on, these children are switched off. If every child is
					// switched off, the next Update finds all stopped and ends the group.
					m_EffectList[l].SetActive(false);	
				}
				else
				{
					m_EffectList[l].SetActive(true);
					m_EffectList[l].Wake();
				}
			}
		}
			
		//--------------------------------------------
		//| Set Random Rotation
		//--------------------------------------------
		CP_RandomRotation[]	randomRote = gameObject.GetComponentsInChildren<CP_RandomRotation>();
		// Each CP_RandomRotation anywhere under the group gets a new random rotation on every
		// Wake.
		for(int i = 0; i < randomRote.Length ; i++)
			randomRote[i].SetRandomRotation();
	}
	
	//--------------------------------
	//| <Summary>
	//| 設定Effect的類型
	//| <Summary>
	//|-------
	public void SetEffectType(EffectManager2.eEffectType Type)
	{
		m_EffectType				= Type;
			
		if(DataManager.Instance().m_MyGameInfo.m_GameMode==CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
			// In defence mode, penetration hits move the third child to the group origin, and type
			// 0 marks the first child's rotation component as a blood hit. This depends on
			// children existing at indexes 2 and 0.
			if(Type==EffectManager2.eEffectType.GunAbility_PenetrationHit)
				{	
					if(transform.GetChild(2).gameObject!=null)
						transform.GetChild(2).localPosition=Vector3.zero;
				}
			if(Type==0)
				{	
					transform.GetChild(0).GetComponent<CP_RandomRotation>().m_IsHitBloodEffect=true;
				}
		
		}
	}
	//-------------------------------
	//| <Summary>
	//| 刪除物件，改寫部分
	//| <Summary>
	//|-----
	public override void Destroy()
	{
		// The type is released with the manager before the base cleanup; DestroyForce follows the
		// same order.
		ObjectManagerScript.EffectManagerScript.RemoveEffectUseSize(m_EffectType);
		base.Destroy();
	}
	public override void DestroyForce()
	{
		ObjectManagerScript.EffectManagerScript.RemoveEffectUseSize(m_EffectType);
		base.DestroyForce();
	}
}
