using UnityEngine;

/// <summary>
/// Turns a bone (the player's spine, a zombie's head) toward a target each LateUpdate, after the
/// animation has posed it. The target is an object followed as it moves, or a fixed point.
/// </summary>
public class WeLookAtTarget : MonoBehaviour
{
	private bool m_Enable = false;
	private GameObject m_TargetObject;
	private Vector3 m_TargetPosition;

	void LateUpdate()
	{
		if (m_Enable == false)
		{
			return;
		}

		if (m_TargetObject != null)
		{
			m_TargetPosition = m_TargetObject.transform.position;
		}
		transform.LookAt(m_TargetPosition);
	}

	public void SetEnable(bool Enable)
	{
		m_Enable = Enable;
	}

	public void SetTarget(GameObject Target)
	{
		m_TargetObject = Target;
	}

	public void SetTarget(Vector3 Target)
	{
		m_TargetObject = null;
		m_TargetPosition = Target;
	}
}
