/*
 * Lets a hit collider on a child object forward hits and shield hits to the nearest ancestor that
 * holds a Zombie component, found once in Start by walking up from the parent.
 */
using UnityEngine;

public class ZombieHitCollider : MonoBehaviour
{
	private void Start()
	{
		Transform ancestor = base.transform;
		while (ancestor.parent != null)
		{
			ancestor = ancestor.parent;
			if (ancestor.GetComponent<Zombie>() != null)
			{
				this.m_Zombie = ancestor.gameObject;
				this.m_ZombieScript = this.m_Zombie.GetComponent<Zombie>();
				break;
			}
		}
	}

	private void Update()
	{
	}

	public GameObject GetZombie()
	{
		return this.m_Zombie;
	}

	public Zombie GetZombieScript()
	{
		return this.m_ZombieScript;
	}

	public void Hit(Zombie.HitInfo info)
	{
		this.m_ZombieScript.Hit(info);
	}

	public void ZombieShieldHit()
	{
		this.m_ZombieScript.ZombieShieldHit();
	}

	public GameObject m_Zombie;

	public Zombie m_ZombieScript;
}
