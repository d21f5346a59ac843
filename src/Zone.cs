/*
 * A rectangular area on the XZ plane, anchored to a GameObject, a parent Zone or a fixed point,
 * with m_position as the offset from that anchor. Each SetPosition overload clears the other
 * anchors so that only one is active. GetPosition resolves the active anchor, recursing up through
 * parent zones.
 */
using UnityEngine;

public class Zone {

	public GameObject m_Object = null;
	public Vector3 m_center = Vector3.zero;
	public Vector3 m_position = Vector3.zero;
	public float m_width = 0.0f;
	public float m_height = 0.0f;
	
	Vector3 m_pos;
	Zone m_Zone = null;
	
	public Vector3 GetPosition(){
		if( m_Object ) {
			return m_Object.transform.position + m_position;
		}
		
		Zone tmp = m_Zone;
		if( tmp != null )
		{
			return tmp.GetPosition() + m_position;
		}
		return m_position;
	}
	
	public Vector3 GetRandomPosition()
	{
		Vector3 randomPosition = Vector3.zero;
		// m_height is the extent along z; a width of 4 gives x in [-2, 2] around the resolved
		// position.
		randomPosition.x = Random.Range( -m_width/2,m_width/2 );
		randomPosition.z = Random.Range( -m_height/2,m_height/2 );
		
		if( m_Object )
		{
			return m_Object.transform.position + m_position + randomPosition;
		}
		
		if( m_Zone != null )
		{
			// This branch adds m_position and the random offset to the parent zone's position,
			// like the object branch.
			return m_Zone.GetPosition() + m_position + randomPosition;
		}
		
		
		return m_position + randomPosition;
	}
	
	public Vector3 GetRandomPositionOnObject()
	{
		Vector3 randomPosition = Vector3.zero;
		
		return randomPosition;
	}
	
	public void SetPosition(Vector3 position){
		
		m_Object = null;
		m_position = position;
		m_Zone = null;
	}
	
	public void SetPosition( GameObject obj,bool RandomPos ){
		m_Object = obj;
		
		m_position = Vector3.zero;
		
		if( RandomPos == true )
		{
			
			if( m_position.y < 0.0f )
				m_position.y = 0.0f;
			// The random offset spans half the object's local x and z scale on either side of its
			// position.
			m_position.x = Random.Range( -(obj.transform.localScale.x/2.0f), (obj.transform.localScale.x/2.0f) );
			m_position.z = Random.Range( -(obj.transform.localScale.z/2.0f), (obj.transform.localScale.z/2.0f) );
		}
		m_Zone = null;
	}
	
	
	public void SetPosition(Zone zone){
		
		m_Object = null;
		m_Zone = zone;
		m_position = Vector3.zero;
	}
	
	public void SetPosition(Zone zone,bool RandomPos)
	{
		m_Object = null;
		m_Zone = zone;
		m_position = Vector3.zero;
		if( RandomPos == true )
		{
			if( zone != null )
			{
				if( m_position.y < 0.0f )
					m_position.y = 0.0f;
				// Uses the parent zone's width and height, so the offset falls inside the parent's
				// rectangle around its position.
				m_position.x = Random.Range( -(zone.m_width/2.0f), (zone.m_width/2.0f) );
				m_position.z = Random.Range( -(zone.m_height/2.0f), (zone.m_height/2.0f) );
			}
		}
	}
	
	public void Move( Vector3 move )
	{
		// Only the z component is kept, so Move shifts a zone only along z.
		move.y = 0.0f;
	    move.x = 0.0f;
		m_position += move;
	}
	public GameObject GetObject()
	{
		return m_Object;
	}
	public float GetWidth()
	{
		return m_width;
	}
	public float GetHeight()
	{
		return m_height;
	}
}
