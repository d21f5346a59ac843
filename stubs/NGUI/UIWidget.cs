// Part of the NGUI stand-in: the base of every drawn UI element (label, sprite, texture).
// It keeps the colour, alpha, depth and size the game sets; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] Color m_Color = Color.white;
	[SerializeField] int m_Depth;
	[SerializeField] int m_Width = 100;
	[SerializeField] int m_Height = 100;

	public Color color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	// Alpha is the colour's alpha.
	public float alpha
	{
		get { return m_Color.a; }
		set { m_Color.a = value; }
	}

	public int depth
	{
		get { return m_Depth; }
		set { m_Depth = value; }
	}

	public int width
	{
		get { return m_Width; }
		set { m_Width = value; }
	}

	public int height
	{
		get { return m_Height; }
		set { m_Height = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(m_Width, m_Height); }
	}

	public void SetDimensions(int w, int h)
	{
		m_Width = w;
		m_Height = h;
	}
}
