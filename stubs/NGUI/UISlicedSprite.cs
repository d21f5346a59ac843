// Part of the NGUI stand-in: the older class of a sliced sprite.
public class UISlicedSprite : UISprite
{
}
