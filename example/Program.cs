using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// dotnet run --project example [-- [--offline] [SCENE]]: boots the game, then plays typed lines.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "brick-game");
		Directory.CreateDirectory(dir);
		Application.persistentDataPath = dir;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		string scene = "Boot";
		foreach (string arg in args) {
			if (arg == "--offline")
				Application.internetReachability = NetworkReachability.NotReachable;
			else
				scene = arg;
		}
		if (!Scenes.Has(scene)) {
			Console.Error.WriteLine("unknown scene: " + scene);
			return;
		}

		Scenes.Register();
		Host.Load("Boot");
		// Boot makes UModule and SoundManager (kept across scenes), then moves on to Intro.
		for (int i = 0; i < 600 && SceneManager.GetActiveScene().name == "Boot"; i++)
			Host.Frame();
		if (scene != "Boot" && SceneManager.GetActiveScene().name != scene)
			Host.Load(scene);
		// One frame, so the scene has started before the first line is read.
		Host.Frame();

		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
			if (line.Trim() == "quit")
				break;
			Commands.Run(line, Console.Out);
		}
	}
}
