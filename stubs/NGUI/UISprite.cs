// Part of the NGUI stand-in: a sprite widget from an atlas. It keeps the sprite name, type and
// fill; there is no atlas, so sizes stay as set.
using UnityEngine;

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Filled,
	}

	[SerializeField] string m_SpriteName = "";
	[SerializeField] Type m_Type = Type.Simple;
	[SerializeField] bool m_Invert;
	[SerializeField] float m_FillAmount = 1f;

	public string spriteName
	{
		get { return m_SpriteName; }
		set { m_SpriteName = value; }
	}

	public Type type
	{
		get { return m_Type; }
		set { m_Type = value; }
	}

	public bool invert
	{
		get { return m_Invert; }
		set { m_Invert = value; }
	}

	// The filled part, from 0 to 1.
	public float fillAmount
	{
		get { return m_FillAmount; }
		set { m_FillAmount = Mathf.Clamp01(value); }
	}

	// Would size the sprite to its atlas pixels; the stand-in has no atlas.
	public void MakePixelPerfect()
	{
	}
}
