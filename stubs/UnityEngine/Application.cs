// Stand-in for the Unity engine (UnityEngine): Application, RuntimePlatform, PlayerPrefs (kept in a plain file) and Debug.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	/// <summary>
	/// Unlike Unity, nothing here loads a scene, quits or calls a web page: LoadLevel and Quit only
	/// set fields in StandIn, ExternalCall keeps the function name and drops its arguments, and
	/// PlayerPrefs lives in one text file that Save writes only after Load has set its path.
	/// </summary>
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, WP8Player = 18 }

	public static class Application {
		public static RuntimePlatform platform { get { return StandIn.Platform; } }
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { StandIn.pendingLevel = name; }
		public static void Quit() { StandIn.quitCalled = true; PlayerPrefs.Save(); }
		public static void ExternalCall(string functionName, params object[] args) { StandIn.ExternalCalls.Add(functionName); }
	}

	// One key a line: type (i, f or s), tab, key, tab, value; backslash, tab and newline escaped as \\, \t, \n.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void Save() {
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (var p in values) {
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string value = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString();
				sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		internal static void Load(string file) {
			path = file;
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				string key = Unescape(f[1]), value = Unescape(f[2]);
				if (f[0] == "i") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (f[0] == "f") values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else values[key] = value;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) {
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
			}
			return sb.ToString();
		}
	}

	public static class Debug {
		public static void Log(object message) { StandIn.Log.Add(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// LogError goes in as a plain Log entry here, where Unity marks it as an error.
		/// </summary>
		public static void LogError(object message) { Log(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
