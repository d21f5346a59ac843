/*
 * Unity component whose Start and Update methods are both empty.
 */
using UnityEngine;

public class GamePlayData : MonoBehaviour
{
    void Start () 
    {
	}
	
	void Update () 
    {
	
	}
}
