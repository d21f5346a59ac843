/*
 * Shows a signed change to one of three goods (water, gold and heart), each on a fading label.
 * Init stores the goods type and amount and must run before Open, which sends the amount to the
 * matching setter: 0 water, 1 point (the "Gold" label), 2 heart. Any other type leaves every label
 * as Awake left it.
 */
using UnityEngine;

public class UIEHPopupGoodsChange : UIEventHandler
{
	int m_Type;
	int m_Change;
	
    protected override void Awake()
    {
        base.Awake();

		// Passing zero empties all three labels, so after Open only the chosen goods shows text,
		// provided its amount is non-zero.
		SetWater(0);
		SetPoint(0);
		SetHeart(0);
    }

    void Start()
    {
		
	}

    void Update()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
    }
	
    public void Init(int Type, int Change)
    {
		m_Type = Type;
		m_Change = Change;
	}

    public override void Open()
	{
		if (m_Type == 0)
		{
			SetWater(m_Change);
		}
		if (m_Type == 1)
		{
			SetPoint(m_Change);
		}
		if (m_Type == 2)
		{
			SetHeart(m_Change);
		}
	}

    public override void Close()
	{
		
	}
	
    public void On_Close()
    {
        m_PopupManger.ClosePopup(this.gameObject, true, false);

        this.gameObject.SetActive(false);
    }

    public void SetWater(int Water)
    {
		// Negative amounts already carry their minus sign, positive ones get a "+" prefix, and
		// zero empties the label: -20 shows "-20" and 50 shows "+50".
		if (Water < 0)
		{
			this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Water.ToString();
		}
		else if (Water > 0)
		{
			this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+"+Water.ToString();
		}
		else
		{
			this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
        // Restarts the label's alpha tween with the duration already set on its TweenAlpha
        // component, so the label fades again on every call, even when its text was emptied.
        UITweener.Begin<TweenAlpha>(this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject, this.transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
	}

    public void SetPoint(int Point)
    {
		// Same sign rule and fade as SetWater, applied to the label under the Gold node.
		if (Point < 0)
		{
			this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Point.ToString();
		}
		else if (Point > 0)
		{
			this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+"+Point.ToString();
		}
		else
		{
			this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
        UITweener.Begin<TweenAlpha>(this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject, this.transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
	}

    public void SetHeart(int Heart)
    {
		// Same sign rule and fade as SetWater, applied to the label under the Heart node.
		if (Heart < 0)
		{
			this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Heart.ToString();
		}
		else if (Heart > 0)
		{
			this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+"+Heart.ToString();
		}
		else
		{
			this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
        UITweener.Begin<TweenAlpha>(this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject, this.transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
	}
}
