/*
 * OnScale shrinks the object to 0.8 of its size and marks it as scaled. OnScaleEnd multiplies by
 * 1.25 only while that mark is set, which restores the size because 0.8 × 1.25 = 1.
 */
using UnityEngine;

public class UIButton_Scale : MonoBehaviour 
{
	
	private		bool		m_Sclaed = false;
	
	// Use this for initialization
	void	Start()
	{
	}
	
	// Update is called once per frame
	void	Update ()
	{
	}
	
	private		void	OnScale()
	{
		m_Sclaed = true;
		Vector3 size = gameObject.transform.localScale;
		size *= 0.8f;
		gameObject.transform.localScale = size;
	}
	
	private		void	OnScaleEnd()
	{
		// Without this check, an end call that had no matching OnScale would make the object
		// larger than its original size.
		if(m_Sclaed == true)
		{
			Vector3 size = gameObject.transform.localScale;
			size *= 1.25f;
			gameObject.transform.localScale = size;
			m_Sclaed = false;
		}
	}

}
