// Part of the NGUI stand-in: lays out its active children in cells, row by row (Horizontal) or
// column by column (Vertical), maxPerLine to a line (0: one line), sorted by name when sorted.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;
	public bool sorted = false;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if(t.gameObject.activeSelf)
				list.Add(t);
		}
		if(sorted)
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0;
		int y = 0;
		for(int i = 0; i < list.Count; i++)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			if(arrangement == Arrangement.Horizontal)
				t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
			else
				t.localPosition = new Vector3(cellWidth * y, -cellHeight * x, z);

			if(++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
