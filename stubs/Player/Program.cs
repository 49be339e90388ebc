// Stands in for the Unity player, the host's part: sets the Application paths, creates the boot
// object of scene "Main" as Unity would, pumps frames, and reads the user's input from stdin:
//   click PATH        a tap on the object at PATH (GameObject.Find); a step NAME[n] is the n-th
//                     active child of that name (1 first), as `screen` lists them
//   type PATH TEXT    types TEXT (one word) into the UIInput at PATH
//   screen            prints the active objects with their label texts and sprite names
//   wait SECONDS      lets the game run that long
//   quit              ends the player
// Usage: dotnet run --project stubs/Player [persistent folder] [StreamingAssets folder]
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Player
{
	const float FrameSeconds = 1f / 30f;
	static readonly BlockingCollection<string> input = new BlockingCollection<string>();
	static readonly Stopwatch clock = Stopwatch.StartNew();
	static double last;

	public static int Main(string[] args)
	{
		string root = FindRoot();
		Application.dataPath = Path.Combine(root, "002_AlleFen");
		Application.streamingAssetsPath = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(root, "002_AlleFen", "StreamingAssets");
		Application.persistentDataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Path.GetTempPath(), "AlleFen-player");
		Directory.CreateDirectory(Application.persistentDataPath);

		new GameObject("Main").AddComponent<GameBoot>();
		// a log-out loads scene "Main" again, and with it its boot object
		EngineLoop.LevelLoaded += level => { if (level == "Main") new GameObject("Main").AddComponent<GameBoot>(); };

		new Thread(() => { string l; while ((l = Console.ReadLine()) != null) input.Add(l); input.Add("quit"); }) { IsBackground = true }.Start();
		while (true)
		{
			Frame();
			if (!input.TryTake(out string line, (int)(FrameSeconds * 1000))) continue;
			line = line.Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			string[] parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			switch (parts[0])
			{
				case "quit":
					EngineLoop.Quit();
					return 0;
				case "wait":
					Run(float.Parse(parts.Length > 1 ? parts[1] : "1", System.Globalization.CultureInfo.InvariantCulture));
					break;
				case "screen":
					Console.Write(Screen());
					break;
				case "click":
					GameObject target = parts.Length > 1 ? Find(line.Substring(6).Trim()) : null;
					if (target == null) Console.WriteLine("no active object " + line.Substring(5).Trim());
					else UICamera.Click(target);
					break;
				case "type":
					int gap = line.LastIndexOf(' ');
					string path = gap > 4 ? line.Substring(5, gap - 5).Trim() : string.Empty;
					GameObject field = path.Length > 0 ? Find(path) : null;
					UIInput uiInput = field != null ? field.GetComponent<UIInput>() : null;
					if (uiInput == null) Console.WriteLine("no input at " + path);
					else uiInput.value = line.Substring(gap + 1);
					break;
				default:
					Console.WriteLine("commands: click PATH, type PATH TEXT, screen, wait SECONDS, quit");
					break;
			}
		}
	}

	/// <summary>GameObject.Find, where a step NAME[n] names the n-th active object of that name.</summary>
	public static GameObject Find(string path)
	{
		string[] steps = path.Split('/');
		int at = Array.FindIndex(steps, s => s.EndsWith("]") && s.Contains('['));
		if (at < 0) return GameObject.Find(path);
		Transform t = null;
		if (at > 0)
		{
			GameObject parent = GameObject.Find(string.Join("/", steps, 0, at));
			if (parent == null) return null;
			t = parent.transform;
		}
		for (int i = at; i < steps.Length; i++)
		{
			string name = steps[i];
			int n = 1, nth, open = name.LastIndexOf('[');
			if (name.EndsWith("]") && open > 0 && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out nth)) { n = nth; name = name.Substring(0, open); }
			Transform next = null;
			foreach (Transform c in t == null ? UnityEngine.Object.FindObjectsOfType<Transform>() : (System.Collections.IEnumerable)t)
				if (c.gameObject.activeInHierarchy && c.name == name && --n == 0) { next = c; break; }
			if (next == null) return null;
			t = next;
		}
		return t.gameObject;
	}

	/// <summary>One frame with the real time passed since the last one.</summary>
	static void Frame()
	{
		double now = clock.Elapsed.TotalSeconds;
		float dt = (float)Math.Min(now - last, 0.1);
		last = now;
		try { EngineLoop.Tick(dt); }
		catch (Exception e) { Console.WriteLine("frame error: " + e); }
	}

	static void Run(float seconds)
	{
		double end = clock.Elapsed.TotalSeconds + seconds;
		while (clock.Elapsed.TotalSeconds < end)
		{
			Frame();
			Thread.Sleep((int)(FrameSeconds * 1000));
		}
	}

	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.parent == null) Print(t, 0, sb);
		return sb.ToString();
	}

	static void Print(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy) return;
		sb.Append(' ', depth * 2).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && label.enabled) sb.Append("  \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append("  [").Append(sprite.spriteName).Append(']');
		sb.Append('\n');
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
	}

	static string FindRoot()
	{
		string dir = Directory.GetCurrentDirectory();
		while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
		return dir ?? Directory.GetCurrentDirectory();
	}
}
