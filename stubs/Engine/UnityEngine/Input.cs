// Stands in for Unity's Input, KeyCode, Touch/TouchPhase and Screen: plain values (no device). The host may set Input.mousePosition,
// press keys with Input.SetKey (GetKeyDown/GetKeyUp true for that frame), tap with Input.Tap (mouse button 0 held for the coming
// frame, released on the next, as a finger's tap), and set Screen.width/height (default 1280x720).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Three sets hold the held, just-pressed and just-released keys. Sync clears the last two on
	/// the first query or SetKey that sees a new Time.frameCount, so a press reads as down until
	/// the frame number changes. A pending tap's Mouse0 is released in that same clear. Pressing a
	/// key that is already held adds no new down.
	/// </summary>
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
		PageUp = 280, PageDown = 281, F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static int keyFrame = -1;
		static bool tapped;

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool imeIsSelected { get { return false; } }
		public static string inputString { get { return ""; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }
		public static bool anyKey { get { Sync(); return held.Count > 0; } }
		public static bool anyKeyDown { get { Sync(); return down.Count > 0; } }

		public static void SetKey(KeyCode key, bool pressed)
		{
			Sync();
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}
		/// <summary>A finger's tap: mouse button 0 goes down for the coming frame and up on the frame after.</summary>
		public static void Tap()
		{
			SetKey(KeyCode.Mouse0, true);
			tapped = true;
		}
		static void Sync()
		{
			if (keyFrame == Time.frameCount) return;
			keyFrame = Time.frameCount;
			down.Clear();
			up.Clear();
			if (tapped && held.Remove(KeyCode.Mouse0)) up.Add(KeyCode.Mouse0);
			tapped = false;
		}

		public static bool GetKey(KeyCode key) { Sync(); return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { Sync(); return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { Sync(); return up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		/// <summary>
		/// Every axis reads 0 and every button false here, whatever the name; Unity throws an
		/// ArgumentException for an axis or button not set up in its Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 96f;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static bool showCursor { get; set; } = true;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}
}
