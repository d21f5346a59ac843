/*
 * Splits a rectangular area into a 3-column by 6-row grid of 18 Zone entries. Each zone has its
 * centre and size, plus a GameObject with a BoxCollider at that centre. Zones are stored
 * row-major, index = row × 3 + column. InitMoveZone builds or repositions the grid, and
 * MoveMoveZone shifts it. Find steps from a given zone by row and column counts, clamped to the
 * grid edges. GetMoveZone decodes a three-digit zone number into an index.
 */
using UnityEngine;
using System;

public class MoveZoneList : BaseBehaviour {

	
	/// <summary>
	/// The size must equal the X count times the Z count, because every loop and index below relies
	/// on it.
	/// </summary>
	const int m_MoveZoneSize				= 18;
	const int m_MoveZoneXCount				= 3;
	const int m_MoveZoneZCount				= 6;
	public Zone[] m_MoveZone				= null;
	public GameObject[] m_MoveZoneObject	= null;

	public void InitMoveZone(float MaxZ,float MinZ,float MaxX,float MinX)
	{
		// Arrays are allocated only on the first call. Later calls reuse the existing zones and
		// objects and only reposition them.
		if(m_MoveZone == null)
		{
			m_MoveZone = new Zone[m_MoveZoneSize];
			m_MoveZoneObject = new GameObject[m_MoveZoneSize];
		}
		
		// Each step is half a cell, so centres fall on odd multiples. For example, Z from 0 to 60
		// gives a step of 5 and a height of 10, and row 2's centre is 0 + 5 × 5 = 25.
		float ZDivide = (MaxZ - MinZ)/ (m_MoveZoneZCount * 2);
		float XDivide = (MaxX - MinX)/ (m_MoveZoneXCount * 2);
		float Width = XDivide * 2.0f;	//每個區域的寬
		float Height = ZDivide * 2.0f;	//每個區域的高
		for(int i = 0; i < m_MoveZoneSize; ++i)
		{
			// For example, i = 7 gives row 2, column 1.
			int ZCount = i / m_MoveZoneXCount;
			int XCount = i % m_MoveZoneXCount;
			
			if(m_MoveZone[i] == null)
			{
				m_MoveZone[i] = new Zone();
			}
			
			//中心點
			m_MoveZone[i].m_position.z = MinZ + (ZCount * 2 + 1) * ZDivide;
			m_MoveZone[i].m_position.x = MinX + (XCount * 2 + 1) * XDivide;
			m_MoveZone[i].m_width = Width;
			m_MoveZone[i].m_height = Height;
			
			if(m_MoveZoneObject[i] == null)
			{
				m_MoveZoneObject[i] = new GameObject();
				m_MoveZoneObject[i].name = "MoveZone" + i.ToString();
				m_MoveZoneObject[i].AddComponent<BoxCollider>();
				//設定位置
				Vector3 Scale = Vector3.zero;
				Scale.x = Width;
				Scale.z = Height;
				m_MoveZoneObject[i].transform.localScale = Scale;
			}
			
			Vector3 Position = Vector3.zero;
			Position.x = MinX + (XCount * 2 + 1) * XDivide;
			Position.z = MinZ + (ZCount * 2 + 1) * ZDivide;
			m_MoveZoneObject[i].transform.position = Position;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		for(int i = 0; i < m_MoveZoneSize; ++i)
		{
		}
	}
	
	void OnDestroy()
	{
		for(int i = 0; i < m_MoveZoneSize; ++i)
		{
			// Stops early if the object array holds fewer entries than the grid size.
			if(m_MoveZoneObject.Length <= i)
				break;
			Destroy(m_MoveZoneObject[i]);
		}
	}
	
	//利用當前區域和生成區域,來找要移動到哪邊去
	//int Z	前後移動
	//int X	左右移動
	//int dir	0 :面向 Face 	1:面向 Back
	public Zone Find(int Z,int X,Zone spawnZone,Zone currentZone,int dir)
	{
		// First looks for currentZone by reference in the grid. If it is not there, the nearest
		// row and nearest column are searched separately, and the two may come from different
		// zones.
		Zone targetZone = null;	//搜尋接近的區域
		Zone XClosedZone = null;
		int	currentXIndex = 0;
		int currentZIndex = 0;
		//找當前區域
		for(int i = 0; i < m_MoveZoneSize; ++i)
		{
			if(currentZone == m_MoveZone[i])
			{
				targetZone = m_MoveZone[i];
				XClosedZone = m_MoveZone[i];
				currentXIndex = i;
				currentZIndex = i;
				break;
			}
		}
		//如果沒有直接等於,就找最接近的
		if(targetZone == null)
		{
			float minDistanceZ = 1000000.0f;
			float minDistanceX = 1000000.0f;
			for(int i = 0; i < m_MoveZoneSize; ++i)
			{
				float distance = Mathf.Abs(m_MoveZone[i].GetPosition().z - currentZone.GetPosition().z);
				if(minDistanceZ > distance)
				{
					minDistanceZ = distance;
					targetZone = m_MoveZone[i];
					currentZIndex = i;
				}
				distance = Mathf.Abs(m_MoveZone[i].GetPosition().x - currentZone.GetPosition().x);
				if(minDistanceX > distance)
				{
					minDistanceX = distance;
					XClosedZone = m_MoveZone[i];
					currentXIndex = i;
				}
			}
		}
		
		//找區域沿著Z方向移動後的Index
		int ZIndex = currentZIndex / m_MoveZoneXCount;
		// When the nearest zone already lies ahead of the current position, reaching it uses up
		// one step. For example, at z = 12 with the nearest centre at 15, a move of +1 stays on
		// that row.
		if(Z > 0)
		{
			//如果最接近的Z區域在當前區域前面
			if(targetZone.GetPosition().z > currentZone.GetPosition().z)
			{
				--Z;
			}
			ZIndex += Z;
			
			// Clamped to the last row, so oversized steps stop at the edge.
			if(ZIndex > (m_MoveZoneZCount - 1))
			{
				ZIndex = (m_MoveZoneZCount - 1);
			}
		}
		else if(Z < 0)
		{
			//如果最接近的Z區域在當前區域後面
			if(targetZone.GetPosition().z < currentZone.GetPosition().z)
			{
				++Z;
			}
			
			ZIndex += Z;
			
			if(ZIndex < 0)
			{
				ZIndex = 0;
			}
		}
		
		int XIndex = currentXIndex % m_MoveZoneXCount;
		//如果玩家面向是Back的話,把X方向數值反過來
		if(dir == 1)
		{
			// For a back-facing player, left and right are swapped before stepping.
			X = -X;
		}
		
		//找區域沿著X方向移動後的Index
		if(X > 0)
		{			
			XIndex += X;
			
			if(XIndex > (m_MoveZoneXCount - 1))
			{
				XIndex = (m_MoveZoneXCount - 1);
			}
		}
		else if(X < 0)
		{		
			XIndex += X;
			
			if(XIndex < 0)
			{
				XIndex = 0;
			}
		}
			
		//返回新的區域
		return m_MoveZone[ZIndex * m_MoveZoneXCount + XIndex];
	}
	
	public Zone GetMoveZone(int ZoneNumber)
	{
		// The hundreds digit is the row and the tens digit is the 1-based column; the units digit
		// is ignored. For example, 215 gives row 2, column 0, index 6. Indices outside the array
		// return null.
		int ZCount = ZoneNumber / 100;
		int XCount = ((ZoneNumber / 10) % 10) - 1;
		int Index = (ZCount*m_MoveZoneXCount+ XCount);
		if(0 <= Index && Index < m_MoveZone.Length)
		{
			return m_MoveZone[Index];
		}
		return null;
	}

	public void MoveMoveZone(Vector3 Move)
	{
		// Zone.Move gets the full vector, while the collider object is shifted only along z.
		for(int i = 0; i < m_MoveZoneSize; ++i)
		{
			m_MoveZone[i].Move(Move);
			
			Vector3 Position = m_MoveZoneObject[i].transform.position;
			Position.z += Move.z;
			
			m_MoveZoneObject[i].transform.position = Position;
		}
	}


}
