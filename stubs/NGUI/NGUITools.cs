// Part of the NGUI stand-in: helper functions.
using UnityEngine;

public static class NGUITools
{
	// Would make the widgets under the object look up their panel again; the stand-in's widgets
	// keep no panel.
	public static void MarkParentAsChanged(GameObject go)
	{
	}
}
