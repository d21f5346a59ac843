// The host example: does Unity's player part at start. It builds the scene root "Game" with the
// components that the game's scripts find on it, sets their scene settings before Awake, points
// the game at the game server stand-in on this machine, then runs frames.
// Usage: UnityPlayer [frames]   (default 600 frames of 1/60 s); GAME_SERVER_URL overrides the
// server address (default http://127.0.0.1:8080).
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = 600;
		if (args.Length > 0)
		{
			frames = int.Parse(args[0]);
		}

		string serverURL = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		if (string.IsNullOrEmpty(serverURL))
		{
			serverURL = "http://127.0.0.1:8080";
		}

		// Created inactive so that every setting is in place before the first Awake.
		GameObject game = new GameObject("Game");
		game.SetActive(false);

		Game2 game2 = game.AddComponent<Game2>();
		game2.m_UIMode = true;

		GameConfig config = game.AddComponent<GameConfig>();
		config.m_ConnectServerType = GameConfig.ConnectServerType.LocalServer;
		config.m_LocalServerIP = serverURL;

		game.AddComponent<NewTutorialManager>();
		game.AddComponent<StoryManager>();
		game.AddComponent<GameAchievementManager>();
		game.AddComponent<PurchaseManager>();
		game.AddComponent<DownloadResourceManager>();
		game.AddComponent<Fps_Gui>();

		// Awake runs here; GameConfig.Awake sets the server addresses.
		UnityEngine.Debug.Log("UnityPlayer: scene root Game made, server " + serverURL);
		game.SetActive(true);

		// The service check has its own host; it goes to the same stand-in.
		CSComsConfig.m_ServiceCheckHostAddress = serverURL;

		// Frames at the player's pace (1/60 s), so that replies from the server arrive as on a device.
		Stopwatch clock = Stopwatch.StartNew();
		for (int i = 0; i < frames && !FrameLoop.QuitRequested; i++)
		{
			FrameLoop.RunFrame();
			int wait = (int)((i + 1) * 1000.0 / 60.0 - clock.ElapsedMilliseconds);
			if (wait > 0)
			{
				Thread.Sleep(wait);
			}
		}
		UnityEngine.Debug.Log("UnityPlayer: " + Time.frameCount + " frames run");

		return 0;
	}
}
