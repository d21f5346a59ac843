using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fixed set of copies of one prefab. Create makes the copies switched off, Alloc hands out a free
/// one (null when all are out) and Release takes it back; the pool never grows by itself.
/// </summary>
public class ObjectPool
{
	private GameObject m_ObjectType = null;
	private int m_ObjectID = 0;
	private GameObject m_Parent = null;

	private List<GameObject> m_ObjectList = new List<GameObject>();
	private List<GameObject> m_FreeList = new List<GameObject>();

	/// <summary>
	/// Makes Size copies of Obj, under Parent when one is given; ObjectID is what GetObjectID returns.
	/// </summary>
	public void Create(GameObject Obj, int Size, int ObjectID = 0, GameObject Parent = null)
	{
		m_ObjectType = Obj;
		m_ObjectID = ObjectID;
		m_Parent = Parent;

		CreateAdd(Obj, Size);
	}

	/// <summary>
	/// Adds Size more copies of Obj to the pool.
	/// </summary>
	public void CreateAdd(GameObject Obj, int Size)
	{
		for (int i = 0; i < Size; i++)
		{
			GameObject NewObj = Object.Instantiate(Obj) as GameObject;
			if (m_Parent != null)
			{
				NewObj.transform.parent = m_Parent.transform;
			}

			PoolObject PoolObj = NewObj.GetComponent<PoolObject>();
			if (PoolObj != null)
			{
				PoolObj.SetObjectPool(this);
				PoolObj.SetActive(false);
			}
			else
			{
				NewObj.SetActive(false);
			}

			m_ObjectList.Add(NewObj);
			m_FreeList.Add(NewObj);
		}
	}

	/// <summary>
	/// Hands out the oldest free copy, still switched off; null when every copy is out.
	/// </summary>
	public GameObject Alloc()
	{
		if (m_FreeList.Count == 0)
		{
			return null;
		}

		GameObject Obj = m_FreeList[0];
		m_FreeList.RemoveAt(0);
		return Obj;
	}

	/// <summary>
	/// Takes back a copy of this pool: it is reset and switched off. A copy already free, or not
	/// from this pool, is left alone.
	/// </summary>
	public void Release(GameObject Obj)
	{
		if (!m_ObjectList.Contains(Obj) || m_FreeList.Contains(Obj))
		{
			return;
		}

		PoolObject PoolObj = Obj.GetComponent<PoolObject>();
		if (PoolObj != null)
		{
			PoolObj.Reset();
			PoolObj.SetActive(false);
		}
		else
		{
			Obj.SetActive(false);
		}

		m_FreeList.Add(Obj);
	}

	/// <summary>
	/// Switches every copy on or off, whether it is out or free.
	/// </summary>
	public void SetActive(bool Enable)
	{
		for (int i = 0; i < m_ObjectList.Count; i++)
		{
			if (m_ObjectList[i] == null)
			{
				continue;
			}

			PoolObject PoolObj = m_ObjectList[i].GetComponent<PoolObject>();
			if (PoolObj != null)
			{
				PoolObj.SetActive(Enable);
			}
			else
			{
				m_ObjectList[i].SetActive(Enable);
			}
		}
	}

	/// <summary>
	/// Destroys every copy and empties the pool.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < m_ObjectList.Count; i++)
		{
			if (m_ObjectList[i] != null)
			{
				Object.Destroy(m_ObjectList[i]);
			}
		}
		m_ObjectList.Clear();
		m_FreeList.Clear();
	}

	/// <summary>
	/// Number of copies the pool holds, out or free.
	/// </summary>
	public int GetSize()
	{
		return m_ObjectList.Count;
	}

	public int GetObjectID()
	{
		return m_ObjectID;
	}

	/// <summary>
	/// The prefab the copies were made from.
	/// </summary>
	public GameObject GetObjectType()
	{
		return m_ObjectType;
	}

	/// <summary>
	/// The first copy, for reading the data its components hold.
	/// </summary>
	public GameObject GetInfo()
	{
		return m_ObjectList[0];
	}
}
