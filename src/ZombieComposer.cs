/*
 * Builds a zombie from separate head, body and leg prefabs loaded from Resources at Start,
 * parenting each to this object at its local origin.
 */
using UnityEngine;

public class ZombieComposer : MonoBehaviour 
{
	private GameObject head;
	private GameObject body;
	private GameObject leg;
	
	public int m_Type = 0;

	// Use this for initialization
	void Start () 
	{
 		Compose(0);		
	}
		
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Only Type 0 creates parts; any other value leaves head, body and leg null.
	/// </summary>
	void Compose(int Type)
	{
		if (Type == 0)
		{
			 head = (GameObject)Instantiate(Resources.Load("Prefabs/Zombie/ZB_Walker01_Head", typeof(GameObject)));
			 body = (GameObject)Instantiate(Resources.Load("Prefabs/Zombie/ZB_Walker03_Body", typeof(GameObject)));
			 leg = (GameObject)Instantiate(Resources.Load("Prefabs/Zombie/ZB_Walker02_Leg", typeof(GameObject)));
			
			 head.transform.parent = gameObject.transform;
			 body.transform.parent = gameObject.transform;
			 leg.transform.parent = gameObject.transform;
			
			head.transform.localPosition = Vector3.zero;
			body.transform.localPosition = Vector3.zero;
			leg.transform.localPosition = Vector3.zero;
		}
	}
	
}
