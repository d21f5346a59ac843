// Part of the NGUI stand-in: the draw call of a panel. Nothing is drawn; the game hands it the
// Android API level.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public static int m_APILevel;
}
