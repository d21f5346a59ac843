// Plain stand-in for the game server: the console program. Serves HTTP on 127.0.0.1 until Ctrl+C.
// Port: the first argument, else the port of GAME_SERVER_URL, else 8080.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 8080;
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (args.Length > 0)
			{
				port = int.Parse(args[0]);
			}
			else if (!string.IsNullOrEmpty(url))
			{
				port = new Uri(url).Port;
			}

			Server server = new Server();
			server.Start("http://127.0.0.1:" + port);
			Console.WriteLine("Game server stand-in listening on " + server.Url);

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
			stop.WaitOne();
			server.Stop();
			return 0;
		}
	}
}
