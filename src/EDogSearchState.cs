/// <summary>
/// State of a dog-search region, as the server sends it.
/// </summary>
public enum EDogSearchState
{
	eDogSearch_Start = 0,
	eDogSearch_Searching = 1,
}
