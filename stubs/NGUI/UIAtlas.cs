// Part of the NGUI stand-in: a sprite atlas. The game only holds references to it.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
