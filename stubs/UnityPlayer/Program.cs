// The host example (placeholder until the start lands).
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
