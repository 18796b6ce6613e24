// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI (GUI, GUILayout, GUIUtility, GUIStyle, GUISkin, Event), recorded as Drawn.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Nothing is drawn, unlike Unity: each control only records its kind, text or texture name and
	/// screen rect during the repaint pass, styles and scale modes are ignored, and groups and
	/// scroll views shift positions without clipping.
	/// </summary>
	public enum EventType { MouseDown = 0, MouseUp = 1, Repaint = 7, Used = 12 }
	public enum ScaleMode { StretchToFill = 0, ScaleToFit = 2 }
	public enum TextAnchor { UpperLeft }

	public class Event {
		public static Event current { get; internal set; }
		public EventType type { get; set; }
		public int button { get; set; }
		public Vector2 mousePosition { get; set; }
	}

	public class GUIStyle {
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
	}

	public class GUISkin : Object {
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle label { get { return GetStyle("label"); } }
		// The skin's own style of that name (any case), the same object each time.
		public GUIStyle GetStyle(string styleName) {
			string key = styleName.ToLowerInvariant();
			if (!styles.ContainsKey(key)) styles[key] = new GUIStyle();
			return styles[key];
		}
	}

	public class Drawn {
		public string Kind;
		public string Text;
		public Rect Rect;
	}

	public static class GUI {
		internal static List<Drawn> drawn = new List<Drawn>();
		static List<Drawn> recording;
		internal static Vector2? mouseDown;
		internal static string clickText;
		internal static bool clicked;
		static Vector2 offset;
		static Stack<Vector2> groups = new Stack<Vector2>();
		static GUISkin defaultSkin = new GUISkin(), currentSkin = defaultSkin;

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static bool enabled { get; set; } = true;
		public static Color color { get; set; } = Color.white;
		public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }

		// A queued mouse-down gets its own pass (nothing recorded), then the repaint pass records what is drawn.
		internal static void RunFrame(System.Action onGUI) {
			if (mouseDown.HasValue) {
				Begin(new Event { type = EventType.MouseDown, mousePosition = mouseDown.Value });
				mouseDown = null;
				onGUI();
			}
			Begin(new Event { type = EventType.Repaint });
			recording = new List<Drawn>();
			try { onGUI(); } finally { drawn = recording; recording = null; }
		}
		static void Begin(Event e) {
			Event.current = e;
			matrix = Matrix4x4.identity; enabled = true; color = Color.white; currentSkin = defaultSkin;
			offset = Vector2.zero; groups.Clear();
		}
		internal static void Clear() {
			Begin(null);
			drawn = new List<Drawn>(); mouseDown = null; clickText = null; clicked = false;
			defaultSkin = currentSkin = new GUISkin();
		}

		// Screen pixels of a rect given in the current group and matrix.
		static Rect ScreenRect(Rect r) {
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x + offset.x, r.y + offset.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(r.x + offset.x + r.width, r.y + offset.y + r.height, 0));
			return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
		}
		static void Record(string kind, string text, Rect position) {
			if (recording != null) recording.Add(new Drawn { Kind = kind, Text = text, Rect = ScreenRect(position) });
		}
		static string Name(Texture t) { return t == null ? null : t.name; }

		public static void Label(Rect position, string text) { Record("Label", text, position); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text, position); }
		public static void Box(Rect position, Texture image) { Record("Box", Name(image), position); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", Name(image), position); }

		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) {
			Record("Button", text, position);
			if (!enabled) return false;
			Event e = Event.current;
			// Unity's Button returns true when the mouse is released over it; here a mouse-down
			// inside the rect does it, or a clickText that the host set to the button's text.
			if (e != null && e.type == EventType.MouseDown && ScreenRect(position).Contains(e.mousePosition)) {
				e.type = EventType.Used;
				return clicked = true;
			}
			if (clickText != null && clickText == text) {
				clickText = null;
				return clicked = true;
			}
			return false;
		}

		public static void DrawTexture(Rect position, Texture image) { Record("Texture", Name(image), position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record("Texture", Name(image), position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Record("Texture", Name(image), position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record("Texture", Name(image), position); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Record("Texture", Name(image), position); }

		/// <summary>
		/// The value comes back unchanged, so unlike Unity's slider this one cannot be dragged.
		/// </summary>
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) {
			Record("Slider", value.ToString(), position);
			return value;
		}

		public static void BeginGroup(Rect position) {
			groups.Push(offset);
			offset += new Vector2(position.x, position.y);
		}
		public static void BeginGroup(Rect position, Texture image, GUIStyle style) { BeginGroup(position); }
		public static void EndGroup() { offset = groups.Pop(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			BeginGroup(position);
			offset -= scrollPosition;
			return scrollPosition;
		}
		public static void EndScrollView() { EndGroup(); }
	}

	public static class GUILayout {
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
