/*
 * Makes an object sweep sideways while growing, then sweep back while shrinking, in a loop. Start
 * records the resting x and scale. Update then alternates two phases of m_MoveTime seconds each,
 * moving linearly between that resting state and x + m_SideMoveOffset with scale × (1 +
 * m_SideScalePercent).
 */
using UnityEngine;

public class CP_UI_ScaleSideMove : MonoBehaviour {
	
	public enum eSideType{
		eLeft = 0,
		eRight
	}
	
	public eSideType 	m_StartType						= eSideType.eLeft;
	private eSideType 	m_CurrentMoveType				= eSideType.eLeft;
	public float		m_MoveTime						= 0f;
	public float 		m_SideMoveOffset				= 0f;
	public float		m_SideScalePercent				= 0f;
	
	private float 		m_ElapsedTime 					= 0f;
	private float		m_StartPosX						= 0f;
	private Vector3		m_StartScale;
	// Use this for initialization
	void Start () 
	{
		m_StartPosX 					= transform.localPosition.x;
		m_CurrentMoveType				= m_StartType;	
		m_StartScale					= transform.localScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The frame that ends a phase only resets the timer and flips direction, without moving. A
		// m_MoveTime of 0 therefore flips every frame and never reaches the division.
		if(m_ElapsedTime >= m_MoveTime)
		{
			m_ElapsedTime = 0f;
			
			if(m_CurrentMoveType == eSideType.eLeft)
			{
				m_CurrentMoveType = eSideType.eRight;
			}
			else if(m_CurrentMoveType == eSideType.eRight)
			{
				m_CurrentMoveType = eSideType.eLeft;
			}
		}
		else
		{
			if(m_CurrentMoveType == eSideType.eRight)
			{
				Vector3 temp = transform.localPosition;
				// Offset 20, percent 0.5, move time 2 and 1 second elapsed give x = start + 10 and
				// each scale axis at 1.25 × its start.
				temp.x = m_StartPosX + m_SideMoveOffset * (m_ElapsedTime / m_MoveTime);
				transform.localPosition = temp;
				
				Vector3 scaleTemp = transform.localScale;
				float scaleTempValue = m_SideScalePercent * (m_ElapsedTime / m_MoveTime);
				scaleTemp.x = m_StartScale.x + m_StartScale.x * scaleTempValue;
				scaleTemp.y = m_StartScale.y + m_StartScale.y * scaleTempValue;
				scaleTemp.z = m_StartScale.z + m_StartScale.z * scaleTempValue;
				transform.localScale = scaleTemp;
			}
			else if(m_CurrentMoveType == eSideType.eLeft)
			{
				Vector3 temp = transform.localPosition;
				// This mirrors the right phase, so starting in eLeft puts the object at the full
				// offset and scale on its first frame and then brings it back.
				temp.x = m_StartPosX + m_SideMoveOffset * (1f - (m_ElapsedTime / m_MoveTime));
				transform.localPosition = temp;
				
				Vector3 scaleTemp = transform.localScale;
				float scaleTempValue = m_SideScalePercent * (1f - (m_ElapsedTime / m_MoveTime));
				scaleTemp.x = m_StartScale.x + m_StartScale.x * scaleTempValue;
				scaleTemp.y = m_StartScale.y + m_StartScale.y * scaleTempValue;
				scaleTemp.z = m_StartScale.z + m_StartScale.z * scaleTempValue;
				transform.localScale = scaleTemp;
			}
			
			m_ElapsedTime += Time.deltaTime;
		}
	}
}
