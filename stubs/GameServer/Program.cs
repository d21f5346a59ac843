// Plain stand-in for the game server (placeholder until the server lands).
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
