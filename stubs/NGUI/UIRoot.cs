// Part of the NGUI stand-in: the root of the UI. It holds the screen height the UI is laid out
// for.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
