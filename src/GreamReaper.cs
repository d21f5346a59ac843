using UnityEngine;

public class GreamReaper : MonoBehaviour
{
    /// <summary>
    /// The weapon object held by this boss, set from outside this class.
    /// </summary>
    public GameObject weapon;
    
    // Use this for initialization
    void Start ()
    {
    
    }
    
    // Update is called once per frame
    void Update ()
    {
    
    }
}
