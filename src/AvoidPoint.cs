using UnityEngine;

/// <summary>
/// One avoid point of a Def_Building; AvoidNum is its 1-based place in AvoidPointTr.
/// </summary>
public class AvoidPoint : MonoBehaviour
{
	public int AvoidNum;
}
