/*
 * Loads every GameObject under the GD/Stage/map resource folder once, then finds one by the number
 * its Map component reports.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapList : BaseBehaviour
{
	public List<GameObject> m_MapList;


	bool m_Init = false;

	protected void Awake()
	{

	}
	
	void Start () {
	
	}

	public void Load()
	{
		// Repeated Load calls do nothing, so the list is not rebuilt.
		if(m_Init == false)
		{
			m_Init = true;


			m_MapList = new List<GameObject>();

			Object[] objs = Resources.LoadAll("GD/Stage/map", typeof(GameObject));
			for(int i = 0; i < objs.Length; i++)
			{
				if(objs[i].GetType() == typeof(GameObject))
				{
					m_MapList.Add((GameObject)objs[i]);
				}
			}
		}
	}

	void Update () {
	
	}


	public GameObject FindMap(int num)
	{
		for(int i = 0; i < m_MapList.Count; i++)
		{
			// Returns the first match in load order; each entry needs a Map component.
			if(num == m_MapList[i].GetComponent<Map>().GetNumber())
			{
				return m_MapList[i];
			}
		}


		return null;
	}



}
