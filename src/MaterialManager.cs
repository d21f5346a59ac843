/*
 * Holds an Inspector-assigned array of materials for other scripts.
 */
using UnityEngine;

public class MaterialManager : MonoBehaviour {
    public Material[] m_MaterialList;
}
