// Part of the NGUI stand-in: tweens the alpha of the widget, or else the panel, on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float value
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			if(widget != null)
				return widget.alpha;
			UIPanel panel = GetComponent<UIPanel>();
			return panel != null ? panel.alpha : 1f;
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			if(widget != null)
			{
				widget.alpha = value;
				return;
			}
			UIPanel panel = GetComponent<UIPanel>();
			if(panel != null)
				panel.alpha = value;
		}
	}

	// Fades the object from its current alpha to the given one.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		return comp;
	}

	protected override void OnUpdate(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
	}
}
