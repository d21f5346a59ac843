// Part of the NGUI stand-in: anchors a UI object to a side of the screen. It keeps the offset,
// a fraction of the screen; the stand-in screen has no layout.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset = Vector2.zero;
}
