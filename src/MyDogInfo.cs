/// <summary>
/// Dog search states, as the server sends them in MyDogSearchInfo.DogSearchInfo.State
/// (0 is a region unlocked and idle).
/// </summary>
public class MyDogInfo
{
	public enum SearchState
	{
		ePlaying = 1,
	}
}
