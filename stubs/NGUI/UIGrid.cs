// Part of the NGUI stand-in: lays out its active children in cells, in child order, in one row
// (Horizontal) or one column (Vertical).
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

	public void Reposition()
	{
		int n = 0;
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if(!t.gameObject.activeSelf)
				continue;
			float z = t.localPosition.z;
			if(arrangement == Arrangement.Horizontal)
				t.localPosition = new Vector3(cellWidth * n, 0f, z);
			else
				t.localPosition = new Vector3(0f, -cellHeight * n, z);
			n++;
		}
	}
}
