// Stands in for Unity's Time, Debug, LogType, Application, RuntimePlatform, SystemInfo, Handheld.
// Application paths (dataPath, streamingAssetsPath, persistentDataPath, temporaryCachePath) are plain static properties the host sets.
using System;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static float unscaled;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get { return unscaled; } }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime { get { return time; } }
		public static float maximumDeltaTime { get; set; } = 0.333f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal static float levelLoadTime;
		public static float realtimeSinceStartup { get { return Math.Max((float)clock.Elapsed.TotalSeconds, unscaled); } }

		/// <summary>
		/// Step does not clamp dt to maximumDeltaTime, unlike Unity; fixedTime and smoothDeltaTime
		/// simply mirror time and deltaTime.
		/// </summary>
		internal static void Step(float dt)
		{
			if (dt < 0f) dt = 0f;
			unscaledDeltaTime = dt;
			unscaled += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Write(LogType.Log, message); }
		/// <summary>
		/// Every overload here drops the context object, which Unity uses to highlight that object
		/// in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
		public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			if (type == LogType.Log) Console.WriteLine(text);
			else Console.Error.WriteLine(type + ": " + text);
			Application.Report(text, type == LogType.Exception ? message.ToString() : "", type);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15,
		MetroPlayerX86 = 18, MetroPlayerX64 = 19, MetroPlayerARM = 20, WP8Player = 21, BB10Player = 22, TizenPlayer = 23,
		PSP2 = 24, PS4 = 25, XboxOne = 27, SamsungTVPlayer = 28
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Chinese = 6, English = 10, Unknown = 42, ChineseSimplified = 40, ChineseTraditional = 41 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		static LogCallback handler;

		public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
		public static string streamingAssetsPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "AlleFen", "persistent");
		public static string temporaryCachePath { get; set; } = Path.Combine(Path.GetTempPath(), "AlleFen", "cache");
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get; set; }
		public static bool isMobilePlatform { get { return false; } }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		public static string version { get; set; } = "1.0";
		public static string bundleIdentifier { get; set; } = "com.allefen.client";
		public static string unityVersion { get { return "4.6.0f1"; } }
		public static string loadedLevelName { get; private set; } = "Main";
		public static int loadedLevel { get; private set; }
		public static bool isLoadingLevel { get { return pendingLevel != null; } }
		static string pendingLevel;
		static AsyncOperation pendingOp;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isQuitting { get; private set; }

		public static void RegisterLogCallback(LogCallback callback) { handler = callback; }
		public static void RegisterLogCallbackThreaded(LogCallback callback) { handler = callback; }
		[ThreadStatic] static bool reporting;
		internal static void Report(string text, string stack, LogType type)
		{
			LogCallback h = handler;
			if (h == null || reporting) return;
			reporting = true;
			try { h(text, stack, type); } finally { reporting = false; }
		}

		public static void Quit() { isQuitting = true; EngineLoop.Quit(); }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		// A level load completes at the end of the frame (EngineLoop.Tick): scene objects not kept by DontDestroyOnLoad are destroyed,
		// then EngineLoop.LevelLoaded fires (the host builds the scene's objects there) and OnLevelWasLoaded is sent.
		public static void LoadLevel(string name) { LoadLevelAsync(name); }
		public static void LoadLevel(int index) { LoadLevelAsync(index.ToString()); }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(index.ToString()); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			pendingLevel = name;
			pendingOp = new AsyncOperation { isDone = false };
			return pendingOp;
		}
		/// <summary>
		/// Additive loads do nothing here, and the async form returns an operation that is already
		/// done; Unity adds the scene's objects.
		/// </summary>
		public static void LoadLevelAdditive(string name) { }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return new AsyncOperation(); }

		internal static string TakePendingLevel(out AsyncOperation op)
		{
			string name = pendingLevel;
			op = pendingOp;
			pendingLevel = null;
			pendingOp = null;
			if (name != null)
			{
				loadedLevelName = name;
				// A level loaded by name gets the previous index plus one, not its build-settings
				// index as in Unity.
				loadedLevel = int.TryParse(name, out int i) ? i : loadedLevel + 1;
				Time.levelLoadTime = Time.time;
			}
			return name;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; } = true;
		/// <summary>
		/// progress jumps straight from 0 to 1 here, without the in-between values Unity reports.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		/// <summary>
		/// The memory sizes are fixed numbers here, not read from the machine as in Unity.
		/// </summary>
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string graphicsDeviceName { get { return "None"; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
		public static void PlayFullScreenMovie(string path) { }
		public static void PlayFullScreenMovie(string path, Color bgColor) { }
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { }
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { }
	}
	public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
	public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }
}
