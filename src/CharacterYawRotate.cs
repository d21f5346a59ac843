/*
 * Each frame turns the transform to yaw m_yaw, while AddRotate moves m_yaw only during an enabled
 * turn and ends the turn at zero.
 */
using UnityEngine;

public class CharacterYawRotate : MonoBehaviour {
	protected float m_yaw;
	private bool	m_RotateLeftEnable = false;
	private bool	m_RotateRightEnable = false;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(new Vector3(0,m_yaw-transform.rotation.eulerAngles.y , 0),Space.Self);
	}

	/// <summary>
	/// Left turns end when yaw reaches 0 or above, right turns at 0 or below; with both flags set,
	/// only the left test applies.
	/// </summary>
	public void AddRotate(float fYawDelta)
	{
		if(m_RotateLeftEnable || m_RotateRightEnable)
		{
			m_yaw += fYawDelta;

			if(m_RotateLeftEnable)
			{
				if(m_yaw >= 0)
				{
					m_RotateLeftEnable = false;
				}
			}
			else if(m_RotateRightEnable)
			{
				if(m_yaw <= 0)
				{
					m_RotateRightEnable = false;
				}
			}
		}
	}

	public bool RotateLeft
	{
		get
		{
			return m_RotateLeftEnable;
		}
		set
		{
			m_RotateLeftEnable = value;
		}
	}
	
	public bool RotateRight
	{
		get
		{
			return m_RotateRightEnable;
		}
		set
		{
			m_RotateRightEnable = value;
		}
	}
}
