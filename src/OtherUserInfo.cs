/// <summary>
/// Empty BaseObject subclass that adds no state or behaviour of its own.
/// </summary>
public class OtherUserInfo : BaseObject
{
	public OtherUserInfo()
    {
       
	}
}
