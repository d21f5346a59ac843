// Part of the NGUI stand-in: a panel's content that the player drags. There is no touch input,
// so it never moves by itself.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	// Would stop the drag's momentum; the stand-in has none.
	public void Stop()
	{
	}
}
