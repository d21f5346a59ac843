/*
 * Previews a PlaneEffectSetting sprite sequence. Test takes the step time from it, advances once,
 * resets the sprite count to 0 if that advance reports true, and starts playback. Update then
 * advances one sprite every m_ChangeTime seconds until an advance reports true. LateUpdate keeps
 * the object and all its renderers enabled on each frame of playback.
 */
using UnityEngine;

public class CP_SpriteAnimViewerScript : MonoBehaviour
{
	float m_ChangeTime;
	bool m_Test;
	float m_ElapsedTime;
	
	void Update ()
	{
		if(m_Test == true)
		{
			m_ElapsedTime += Time.deltaTime;
			if(m_ElapsedTime > m_ChangeTime)
			{
				if(this.gameObject.GetComponent<PlaneEffectSetting>().ChangeNextSprite() == true)
				{
                    m_Test = false;
				}

				// Set back to zero rather than reduced by m_ChangeTime, so any extra time from the
				// frame is dropped at each step.
				m_ElapsedTime = 0.0f;
				
					
			}
		}
	}
	
	public void Test()
	{
		m_ElapsedTime = 0.0f;
		m_ChangeTime = this.gameObject.GetComponent<PlaneEffectSetting>().m_SpriteChangeTime;


		
		if(this.gameObject.GetComponent<PlaneEffectSetting>().ChangeNextSprite() == true)
		{
            this.gameObject.GetComponent<PlaneEffectSetting>().SetSpriteCount(0);
		}
		
		m_Test = true;
	}

    void LateUpdate()
    {
        if (m_Test == true)
        {
            PlaneEffectSetting PlaneEffectSetting_ = gameObject.GetComponent<PlaneEffectSetting>();
            GameObject Object_ = PlaneEffectSetting_.GetComponent<Transform>().gameObject;
			Object_.SetActive(true);
            Renderer[] arRenderer = Object_.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderer_ in arRenderer)
            {
                Renderer_.enabled = true;
            }
        }
    }

	public float GetChangeTime()
	{
		return m_ChangeTime;
	}
	
}
