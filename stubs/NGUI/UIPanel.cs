// Part of the NGUI stand-in: a panel that holds widgets. It keeps its depth, alpha and clip
// window; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] int m_Depth;
	[SerializeField] float m_Alpha = 1f;
	// The clip window as set (centre x, y, size x, y) and the shift applied to it.
	[SerializeField] Vector4 m_BaseClipRegion;
	[SerializeField] Vector2 m_ClipOffset;

	public int depth
	{
		get { return m_Depth; }
		set { m_Depth = value; }
	}

	public float alpha
	{
		get { return m_Alpha; }
		set { m_Alpha = Mathf.Clamp01(value); }
	}

	public Vector2 clipOffset
	{
		get { return m_ClipOffset; }
		set { m_ClipOffset = value; }
	}

	// The clip window in the panel's space: the window set, moved by clipOffset.
	public Vector4 clipRange
	{
		get { return new Vector4(m_BaseClipRegion.x + m_ClipOffset.x, m_BaseClipRegion.y + m_ClipOffset.y, m_BaseClipRegion.z, m_BaseClipRegion.w); }
		set { m_BaseClipRegion = value; }
	}

	// Would rebuild the panel's draw calls.
	public void Refresh()
	{
	}
}
