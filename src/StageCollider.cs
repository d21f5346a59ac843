using UnityEngine;

/// <summary>
/// Placed on a child collider to pass its trigger hits to the nearest StageObject found among its
/// parents.
/// </summary>
public class StageCollider : MonoBehaviour {

    public GameObject m_StageObject;
    public StageObject m_StageObjectScript;
	// Use this for initialization
	void Start () {

        Transform temp = transform;
        // The search starts at the parent, so a StageObject on this object itself is skipped; if
        // none is found the script reference stays null.
        while (temp.parent != null)
        {
            temp = temp.parent;
            if (temp.GetComponent<StageObject>() != null)
            {
                m_StageObject = temp.gameObject;
                m_StageObjectScript = m_StageObject.GetComponent<StageObject>();
                break;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Call stage object trigger enter event handler
        m_StageObjectScript.OnTriggerEnter(other.collider);
    }
}
