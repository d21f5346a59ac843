/// <summary>
/// A BaseBehaviour that overrides Initialize with an empty body.
/// </summary>
public class AnimManager : BaseBehaviour
{
    public override void Initialize()
    {
    }
}
