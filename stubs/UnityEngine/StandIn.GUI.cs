// Stand-in for the Unity engine (UnityEngine): the host's GUI calls (mouse-down, clicking a button by its text, what was drawn).
using System.Collections.Generic;

namespace UnityEngine {
	public static partial class StandIn {
		// Runs one frame whose OnGUI first gets a left mouse-down at that GUI position, then repaints.
		public static void MouseDown(Vector2 guiPosition) {
			GUI.mouseDown = guiPosition;
			Step(1);
		}

		// Runs one frame in which the first enabled GUI.Button with that text returns true; answers whether one did.
		public static bool ClickButton(string text) {
			GUI.clickText = text;
			GUI.clicked = false;
			try { Step(1); } finally { GUI.clickText = null; }
			return GUI.clicked;
		}

		// What the last frame's repaint pass drew, in order.
		public static IList<Drawn> Drawn { get { return GUI.drawn; } }
	}
}
