using UnityEngine;

/// <summary>
/// Component that can live in an ObjectPool. Destroy and DestroyForce hand it back to its pool;
/// GetObjectPool is null when it was not made by a pool.
/// </summary>
public class PoolObject : BaseBehaviour
{
	protected bool isEnable;
	private ObjectPool m_ObjectPool = null;

	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Back to the pool; an object without a pool is destroyed.
	/// </summary>
	public virtual void Destroy()
	{
		if (m_ObjectPool != null)
		{
			m_ObjectPool.Release(gameObject);
		}
		else
		{
			Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Back to the pool at once; an object without a pool is only switched off, and the caller
	/// destroys it.
	/// </summary>
	public virtual void DestroyForce()
	{
		if (m_ObjectPool != null)
		{
			m_ObjectPool.Release(gameObject);
		}
		else
		{
			SetActive(false);
		}
	}

	public virtual void SetActive(bool Enable)
	{
		isEnable = Enable;
		gameObject.SetActive(Enable);
	}

	/// <summary>
	/// Called by the pool when the object comes back, before it is switched off.
	/// </summary>
	public virtual void Reset()
	{
	}

	public ObjectPool GetObjectPool()
	{
		return m_ObjectPool;
	}

	public void SetObjectPool(ObjectPool Pool)
	{
		m_ObjectPool = Pool;
	}
}
