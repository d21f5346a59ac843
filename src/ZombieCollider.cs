using UnityEngine;

/// <summary>
/// Placed on child colliders so trigger hits reach the owning Zombie script.
/// </summary>
public class ZombieCollider : MonoBehaviour
{
	public GameObject m_Zombie = null;
	public Zombie m_ZombieScript = null;

	// Use this for initialization
	void Start () 
	{
		// get the nearest parent which has a Zombie script
		Transform plant = transform;
		// The search starts at the parent, so a Zombie on this same object is ignored. With no
		// Zombie ancestor, both fields stay null.
		while(plant.parent != null)
		{
			plant = plant.parent;
			if(plant.GetComponent<Zombie>() != null)
			{
				m_Zombie = plant.gameObject;
				m_ZombieScript = m_Zombie.GetComponent<Zombie>();
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public GameObject GetZombie()
	{
		return m_Zombie;
	}

	public Zombie GetZombieScript()
	{
		return m_ZombieScript;
	}

	void OnTriggerEnter(Collider other)
	{
		// Throws if no Zombie ancestor was found in Start.
		m_ZombieScript.OnTriggerEnter(other.collider);
	}
}
