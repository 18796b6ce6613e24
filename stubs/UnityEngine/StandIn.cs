// Stand-in for the Unity engine (UnityEngine): the host API (StandIn), the frame loop and lifecycle, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static partial class StandIn {
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<MonoBehaviour> pendingAwake;
		internal static string pendingLevel;
		static List<string> log = new List<string>();
		static List<string> externalCalls = new List<string>();
		internal static bool quitCalled;
		static string prefsPath;

		public const float FrameTime = 0.02f;
		public static RuntimePlatform Platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static IList<string> Log { get { return log; } }
		public static IList<string> ExternalCalls { get { return externalCalls; } }
		public static bool QuitCalled { get { return quitCalled; } }
		public static string PrefsPath { get { return prefsPath; } set { prefsPath = value; PlayerPrefs.Load(value); } }

		public static void Reset() {
			foreach (GameObject go in all.ToArray()) Kill(go);
			all.Clear(); destroyQueue.Clear(); scenes.Clear();
			pendingAwake = null; pendingLevel = null;
			Input.Clear(); log.Clear(); externalCalls.Clear(); quitCalled = false;
			Time.Reset(); Application.loadedLevelName = "";
			Platform = RuntimePlatform.WindowsPlayer;
			SetScreen(1920, 1080);
			PlayerPrefs.Load(prefsPath);
			Random.rng = new System.Random(0);
			Physics.Clear(); GUI.Clear();
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadScene(string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in all.ToArray())
				if (!go.prefab && !go.transform.root.gameObject.keep) Kill(go);
			all.RemoveAll(g => g.destroyed);
			Application.loadedLevelName = name;
			pendingAwake = new List<MonoBehaviour>();
			try { build(); }
			finally {
				List<MonoBehaviour> made = pendingAwake;
				pendingAwake = null;
				foreach (MonoBehaviour b in made) Created(b);
			}
		}

		public static void MarkPrefab(GameObject go) {
			go.prefab = true;
			foreach (Transform c in go.transform.children) MarkPrefab(c.gameObject);
		}

		public static IEnumerable<GameObject> Objects { get { return all.Where(g => !g.destroyed && !g.prefab).ToArray(); } }
		internal static IEnumerable<GameObject> Live() { return all.Where(g => !g.destroyed && !g.prefab && g.activeInHierarchy).ToArray(); }
		static IEnumerable<MonoBehaviour> Behaviours() {
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed)).ToArray();
		}

		public static void Step(int frames = 1) {
			for (int i = 0; i < frames; i++) Frame();
		}
		public static void Run(float seconds) { Step((int)Math.Round(seconds / FrameTime)); }

		static void Frame() {
			Time.BeginFrame(FrameTime);
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && b.enabled) { b.started = true; Call(b, "Start", null); }
			while (Time.NextFixedStep()) {
				Broadcast("FixedUpdate");
				Physics.Simulate(0.02f);
			}
			Time.EndFixedSteps();
			Broadcast("Update");
			foreach (GameObject go in Live())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
					foreach (Coroutine c in b.coroutines.ToArray())
						if (c.frame != Time.frameCount) c.Resume();
					b.coroutines.RemoveAll(c => c.done);
				}
			GUI.RunFrame(() => Broadcast("OnGUI"));
			EndFrame();
		}
		static void Broadcast(string method) {
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, method, null);
		}

		static void EndFrame() {
			var due = destroyQueue.Where(p => p.Value <= Time.now + 1e-9).ToList();
			destroyQueue = destroyQueue.Where(p => p.Value > Time.now + 1e-9).ToList();
			foreach (var p in due) {
				Component c = p.Key as Component;
				// Destroying a component here only removes and flags it, with no OnDisable or
				// OnDestroy call, and a queued Transform is skipped without a message; Unity calls
				// those methods on a destroyed behaviour and logs an error for a Transform.
				if (p.Key is GameObject) Kill((GameObject)p.Key);
				else if (c != null && !(c is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; }
			}
			all.RemoveAll(g => g.destroyed);
			Input.EndFrame();
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadScene(level); }
		}

		/// <summary>
		/// Flags the object, its children and their components destroyed and unhooks it from its
		/// parent without calling OnDisable or OnDestroy, which Unity calls on a destroyed object's
		/// active behaviours.
		/// </summary>
		static void Kill(GameObject go) {
			Transform parent = go.transform.parentT;
			if (!(parent is null)) parent.children.Remove(go.transform);
			foreach (Transform c in go.transform.children.ToArray()) Kill(c.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		public static void Hold(KeyCode key) { Input.Hold(key); }
		public static void Release(KeyCode key) { Input.Release(key); }
		public static void Press(KeyCode key) { Hold(key); Step(); Release(key); }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static void SetMouse(Vector3 position) { Input.mousePosition = position; }
		public static void Click(GameObject go) { go.Send("OnMouseDown", null); }
		public static void Drag(GameObject go) { go.Send("OnMouseDrag", null); }

		// A behaviour was created or added: Awake now, or after the scene builder returns, or when its object becomes active.
		internal static void Created(MonoBehaviour b) {
			if (pendingAwake != null) { pendingAwake.Add(b); return; }
			if (!b.awoken && !b.destroyed && !b.gameObject.prefab && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake", null); }
		}
		internal static void Activated(GameObject go) {
			if (pendingAwake != null) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Created((MonoBehaviour)c);
			foreach (Transform t in go.transform.children.ToArray()) Activated(t.gameObject);
		}

		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static Dictionary<MethodInfo, bool> takesArg = new Dictionary<MethodInfo, bool>();
		// Calls a message by name (private too, 0 or 1 parameter); an IEnumerator result runs as a coroutine.
		internal static void Call(MonoBehaviour b, string name, object arg) {
			var key = new KeyValuePair<Type, string>(b.GetType(), name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
				if (m != null) takesArg[m] = m.GetParameters().Length == 1;
			}
			if (m == null) return;
			try {
				object r = m.Invoke(b, takesArg[m] ? new[] { arg } : null);
				if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}
		internal static void LogException(Exception e) { log.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public static class Time {
		internal static double now, fixedNow;
		static float frameDelta;
		static bool inFixed;
		public static float time { get { return (float)(inFixed ? fixedNow : now); } }
		public static float deltaTime { get { return inFixed ? 0.02f : frameDelta; } }
		public static float timeScale { get; set; } = 1f;
		internal static int frameCount;

		internal static void Reset() { now = fixedNow = 0; frameDelta = 0; inFixed = false; timeScale = 1f; frameCount = 0; }
		/// <summary>
		/// Every frame here lasts exactly 0.02 s times timeScale, so deltaTime outside fixed steps
		/// is constant, whereas Unity measures the real frame time.
		/// </summary>
		internal static void BeginFrame(float unscaled) { frameCount++; frameDelta = unscaled * timeScale; now += (double)(decimal)frameDelta; }
		internal static bool NextFixedStep() {
			if (now - fixedNow < 0.02 - 1e-6) { inFixed = false; return false; }
			fixedNow += 0.02; inFixed = true;
			return true;
		}
		internal static void EndFixedSteps() { inFixed = false; }
	}
}
