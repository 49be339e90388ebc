using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// What the tests that run the game share: the client's statics (GameMain, UIManager, DataManager)
/// live as long as the test process, so it boots once, and a later test logs the last player out
/// and boots again as scene "Main" would.
/// </summary>
public static class TestGame
{
	static bool booted;

	public static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	public static bool RunUntil(Func<bool> done, float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			EngineLoop.Tick(0.05f);
			if (done()) return true;
			Thread.Sleep(10);
		}
		return false;
	}

	public static void Click(string path)
	{
		GameObject go = null;
		Assert.True(RunUntil(() => (go = GameObject.Find(path)) != null, 10), "no " + path);
		UICamera.Click(go);
	}

	public static bool Tap(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go != null) UICamera.Click(go);
		return true;
	}

	/// <summary>
	/// A fresh StreamingAssets folder (the config and the tables); returns the config file.
	/// </summary>
	public static string Assets()
	{
		string root = Root();
		string assets = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(assets, "Configs"));
		File.Copy(Path.Combine(root, "002_AlleFen", "StreamingAssets", "Configs", "runtime.config"), Path.Combine(assets, "Configs", "runtime.config"));
		File.Copy(Path.Combine(root, "002_AlleFen", "StreamingAssets", "Configs", "game.config"), Path.Combine(assets, "Configs", "game.config"));
		TableWriter.WriteAll(Path.Combine(root, "002_AlleFen", "TableData"), Path.Combine(assets, "Tables"));
		Application.streamingAssetsPath = assets;
		Application.persistentDataPath = Path.Combine(assets, "persistent");
		Directory.CreateDirectory(Application.persistentDataPath);
		return Path.Combine(assets, "Configs", "runtime.config");
	}

	/// <summary>
	/// The boot object of scene "Main"; after an earlier test the game's own log-out goes first.
	/// </summary>
	public static void Boot()
	{
		if (booted)
		{
			GameMain.LogOut();
			RunUntil(() => false, 1);
		}
		booted = true;
		new GameObject("Main").AddComponent<GameBoot>();
	}
}
