// Part of the NGUI stand-in: a widget that shows a whole texture. It keeps the texture set.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture m_MainTexture;

	public Texture mainTexture
	{
		get { return m_MainTexture; }
		set { m_MainTexture = value; }
	}
}
