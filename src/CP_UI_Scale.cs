/*
 * Pulses this object's scale in an endless loop. Each phase lasts m_MoveTime seconds: the eRight
 * phase grows from the start scale toward (1 + m_SideScalePercent) times it, and the eLeft phase
 * shrinks back. m_StartType picks the first phase.
 */
using UnityEngine;

public class CP_UI_Scale : MonoBehaviour
{
    public enum eSideType
    {
        eLeft = 0,
        eRight,
    }

    public eSideType m_StartType;
    eSideType m_CurrentMoveType;
    public float m_MoveTime;
    public float m_SideScalePercent;

	float m_ElapsedTime = 0.0f;
	Vector3 m_StartScale;

	void Start ()
	{
        m_CurrentMoveType = m_StartType;
        m_StartScale = this.transform.localScale;
	}
	
	void Update ()
	{
		// The switching frame applies no scale. With m_MoveTime 0 the phase flips every frame and
		// the scale never changes.
		if(m_ElapsedTime >= m_MoveTime)
		{
			m_ElapsedTime = 0.0f;

            if (m_CurrentMoveType == eSideType.eLeft)
			{
                m_CurrentMoveType = eSideType.eRight;
            }
            else if (m_CurrentMoveType == eSideType.eRight)
			{
                m_CurrentMoveType = eSideType.eLeft;
            }
		}
		else
		{
            if (m_CurrentMoveType == eSideType.eRight)
            {
                Vector3 Vec = this.transform.localScale;
                // With start scale 1, m_SideScalePercent 0.2 and m_MoveTime 1, a point 0.5 s into
                // eRight gives a ratio of 0.1 and a scale of 1.1; the same point in eLeft also
                // gives 1.1, on the way down to 1.0.
                float Ratio = m_SideScalePercent * (m_ElapsedTime / m_MoveTime);
                Vec.x = m_StartScale.x + m_StartScale.x * Ratio;
                Vec.y = m_StartScale.y + m_StartScale.y * Ratio;
                Vec.z = m_StartScale.z + m_StartScale.z * Ratio;
                this.transform.localScale = Vec;
            }
            else if (m_CurrentMoveType == eSideType.eLeft)
            {
                Vector3 Vec = this.transform.localScale;
                float Ratio = m_SideScalePercent * (1.0f - (m_ElapsedTime / m_MoveTime));
                Vec.x = m_StartScale.x + m_StartScale.x * Ratio;
                Vec.y = m_StartScale.y + m_StartScale.y * Ratio;
                Vec.z = m_StartScale.z + m_StartScale.z * Ratio;
                this.transform.localScale = Vec;
            }

			m_ElapsedTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Restarts the current phase from its beginning without changing its direction.
	/// </summary>
	public void Reset()
	{
		m_ElapsedTime = 0.0f;
	}
}
