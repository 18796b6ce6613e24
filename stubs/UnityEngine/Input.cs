// Stand-in for the Unity engine (UnityEngine): Input (keys, touches, mouse), KeyCode, Touch, TouchPhase and Screen.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Only these keys exist here, with Unity's numbers, and input changes only when the host calls
	/// Hold, Release, EndFrame, Clear or the internal setters.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, C = 99, D = 100, F = 102, G = 103, S = 115, T = 116, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static Touch[] touchList = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } internal set { touchList = value; } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		internal static void Hold(KeyCode key) { if (held.Add(key)) down.Add(key); }
		internal static void Release(KeyCode key) { held.Remove(key); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Clear() { held.Clear(); EndFrame(); touchList = new Touch[0]; mousePosition = Vector3.zero; }
	}

	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}
}
