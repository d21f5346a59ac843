// Part of the NGUI stand-in: marks a label with the key of its localized text.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;
}
