/*
 * Keeps spare GameObjects grouped by their name, so callers can take one back out instead of
 * making a new one. AddItem stores an object, GetItem hands out the oldest stored object for a
 * name, and Release destroys every object held.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragItemPool : BaseObject
{
	Dictionary<string, List<GameObject>> m_DragItemList = new Dictionary<string, List<GameObject>>();

	// Use this for initialization
	void Awake () 
	{
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void AddItem(GameObject obj)
	{
		if(m_DragItemList.ContainsKey(obj.name) == true)
		{
			m_DragItemList[obj.name].Add(obj);
		}
		else
		{
			List<GameObject> List = new List<GameObject>();
			List.Add(obj);

			m_DragItemList.Add(obj.name, List);
		}
	}

	public GameObject GetItem(string Name)
	{
		// Returns null both for a name never added and for a name whose list has been emptied.
		if(m_DragItemList.ContainsKey(Name) == true && m_DragItemList[Name].Count > 0)
		{
			GameObject obj = m_DragItemList[Name][0];
			m_DragItemList[Name].RemoveAt(0);

			return obj;
		}
				
		return null;
	}

	public void Release()
	{
		foreach (KeyValuePair<string, List<GameObject>> kvp in m_DragItemList)
		{
			for(int i = 0; i < kvp.Value.Count; ++i)
			{
				Destroy(kvp.Value[i]);
			}
		}
	}
}
