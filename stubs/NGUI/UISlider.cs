// Part of the NGUI stand-in: a slider, a progress bar the player can drag.
public class UISlider : UIProgressBar
{
	// The older name of the value.
	public float sliderValue
	{
		get { return value; }
		set { this.value = value; }
	}
}
