/*
 * Exposes an array of Texture2D assets set in the Unity inspector.
 */
using UnityEngine;

public class TextureManager : MonoBehaviour {
    public Texture2D[] m_TextureList;
}
