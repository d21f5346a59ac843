// Part of the NGUI stand-in: the older class of a filled sprite.
public class UIFilledSprite : UISprite
{
}
