using UnityEngine;

/// <summary>
/// Building in defence mode that zombies walk around, by way of its avoid points.
/// </summary>
public class Def_Building : MonoBehaviour
{
	public Transform[] AvoidPointTr;
}
