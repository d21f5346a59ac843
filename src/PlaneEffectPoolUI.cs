/*
 * Runs a group of PlaneEffectSettingUI children as one UI effect. Wake activates the object, wakes
 * and enables every child with no quality filter, and re-rolls child random rotations. Update
 * deactivates the object once every child has gone inactive.
 */
using UnityEngine;

public class PlaneEffectPoolUI : BaseBehaviour
{
	private PlaneEffectSettingUI[] m_EffectList;
	private Transform m_FollowTrans;
	public bool m_IsPlaying;
	
	void Start()
	{
	}
    void Update()
    {
        //--------------------------------
        //| <Summary>
        //| 檢查Effect是否已經全部消失
        //| <Summary>
        //|-------
        bool allStop = true;
        // Before the first Wake the list is null and nothing is checked. After it, a group whose
        // children are all inactive is hidden, and m_IsPlaying is cleared for anyone polling it.
        if (m_EffectList == null) return;

        for (int l = 0; l < m_EffectList.Length; l++)
        {
            if (m_EffectList[l].gameObject.active)
            {
                allStop = false;
                break;
            }
        }
        if (allStop)
        {
            gameObject.SetActive(false);
            m_IsPlaying = false;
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
			// The child list is gathered on the first Wake only and reused afterwards.
			m_EffectList = gameObject.GetComponentsInChildren<PlaneEffectSettingUI>();
		}
		
		for(int l = 0; l < m_EffectList.Length; l++)
		{
			m_EffectList[l].SetActive(true);
			m_EffectList[l].Wake();
		}
			
		//--------------------------------------------
		//| Set Random Rotation
		//--------------------------------------------
		CP_RandomRotation[] randomRote = gameObject.GetComponentsInChildren<CP_RandomRotation>();
		for(int i = 0; i < randomRote.Length ; i++)
			randomRote[i].SetRandomRotation();
	}
}
