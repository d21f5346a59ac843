// Part of the NGUI stand-in: a text input field. It keeps its text and whether it is selected;
// there is no keyboard, so the player types nothing.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] string m_Text = "";
	[SerializeField] bool m_Selected;

	public string text
	{
		get { return m_Text; }
		set { m_Text = value; }
	}

	public bool isSelected
	{
		get { return m_Selected; }
		set { m_Selected = value; }
	}

	// The older name of isSelected.
	public bool selected
	{
		get { return m_Selected; }
		set { m_Selected = value; }
	}
}
