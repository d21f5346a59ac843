// Part of the NGUI stand-in: a text widget. It keeps its text and font size; its natural size
// is measured as a fixed-pitch font, one font size per character and per line.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string m_Text = "";
	[SerializeField] int m_FontSize = 16;

	public string text
	{
		get { return m_Text; }
		set { m_Text = value; }
	}

	public int fontSize
	{
		get { return m_FontSize; }
		set { m_FontSize = value; }
	}

	// The older name of the width.
	public int lineWidth
	{
		get { return width; }
		set { width = value; }
	}

	// Sizes the label to fit its text.
	public void AssumeNaturalSize()
	{
		string[] lines = (m_Text ?? "").Split('\n');
		int longest = 0;
		for(int i = 0; i < lines.Length; i++)
		{
			if(lines[i].Length > longest)
				longest = lines[i].Length;
		}
		SetDimensions(longest * m_FontSize, lines.Length * m_FontSize);
	}
}
