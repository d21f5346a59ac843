/*
 * Watches one recycled scroll item and reports to its owning list when it leaves the visible band.
 * SetDirection sets the bounds in world units. Reset arms the check. From then on, each frame the
 * item's world x (horizontal) or y (vertical) is compared with those bounds. An item must first be
 * seen inside the band before leaving it counts, and it reports each exit once.
 */
using UnityEngine;

public class UIScrollItem : BaseBehaviour
{
	//목록
	private UIScrollItemList m_UIScrollItemList;

	//누적데이터
	private bool m_Visible = false;
	/// <summary>
	/// Stays false until the list calls Reset, so freshly created items never report.
	/// </summary>
	private bool m_CheckStart = false;
	private int m_ScrollType;
	private float m_Left;
	private float m_Right;

	void Start()
	{
	}

	protected void Update()
	{
		CheckInvisible();
	}

	public void SetList(UIScrollItemList list)
	{
		m_UIScrollItemList = list;
	}

    public void SetDirection(int ScrollType , float Left , float Right)
    {
        m_ScrollType = ScrollType;
        m_Left = Left;
        m_Right = Right;
    }


	public void Reset()
	{
		m_CheckStart = true;
		// Cleared so that the item must re-enter the band before it can trigger recycling again.
		m_Visible = false;
	}

	void CheckInvisible()
	{
		if(m_CheckStart == true)
		{
			float Value = 0;

			if(m_ScrollType == 0)
			{
				Value = gameObject.transform.position.x;
				// Horizontal: passing the right bound pulls a row in at the left
				// (InvisibleBottom), and passing the left bound pulls one in at the right
				// (InvisibleTop).
				if(Value > m_Right)
				{
					if(m_Visible == true)
					{
						m_UIScrollItemList.InvisibleBottom(gameObject);
						m_Visible = false;
					}
				}
				else if(Value < m_Left)
				{
					if(m_Visible == true)
					{
						m_UIScrollItemList.InvisibleTop(gameObject);
						m_Visible = false;
					}
				}
				else
				{
					m_Visible = true;
				}
			}
			else
			{
				// Vertical: m_Left carries the top y and m_Right the bottom y. That is why the
				// comparisons here are reversed.
				Value = gameObject.transform.position.y;
				if(Value > m_Left )
				{
					if(m_Visible == true)
					{
						m_UIScrollItemList.InvisibleTop(gameObject);
						m_Visible = false;
					}
				}
				else if(Value < m_Right )
				{
					if(m_Visible == true)
					{
						m_UIScrollItemList.InvisibleBottom(gameObject);
						m_Visible = false;
					}
				}
				else
				{
					m_Visible = true;
				}
			}
		}
	}
}
