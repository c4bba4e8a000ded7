// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine {
	/// <summary>
	/// Immediate-mode GUI in GUI coordinates (y down from the top of the screen). Controls answer
	/// the real input; every control drawn in a frame is kept in controls, which is the screen.
	/// </summary>
	public class GUI {
		private static readonly GUISkin defaultSkin = new GUISkin();
		private static GUISkin currentSkin;
		/// <summary>Never null: an unset skin falls back to the default one.</summary>
		public static GUISkin skin { get { return currentSkin ?? defaultSkin; } set { currentSkin = value; } }
		/// <summary>No control reacts to input while this is false.</summary>
		public static bool enabled = true;

		internal static List<GUIControl> controls = new List<GUIControl>();
		private static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		private static Vector2 offset;
		private static Rect? focus;

		/// <summary>Called by the host before each frame's OnGUI.</summary>
		internal static void NewFrame() {
			controls.Clear();
			enabled = true;
			currentSkin = null;
			offsets.Clear();
			offset = Vector2.zero;
		}

		/// <summary>The mouse in the coordinates of the current group or scroll view.</summary>
		private static Vector2 mouse() {
			Vector3 m = Input.mousePosition;
			return new Vector2(m.x - offset.x, Screen.height - m.y - offset.y);
		}
		private static Rect toScreen(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		private static bool over(Rect r) { return r.Contains(mouse()); }
		private static void add(string kind, Rect r, string text, string value) {
			controls.Add(new GUIControl { kind = kind, rect = toScreen(r), text = text, value = value });
		}

		public static void Label(Rect r, string text) { add("Label", r, text, null); }
		public static void Label(Rect r, string text, GUIStyle style) { add("Label", r, text, null); }
		public static void Label(Rect r, GUIContent content) { add("Label", r, content.text, null); }
		public static void Label(Rect r, GUIContent content, GUIStyle style) { add("Label", r, content.text, null); }
		public static void Box(Rect r, string text) { add("Box", r, text, null); }
		public static void Box(Rect r, GUIContent content) { add("Box", r, content.text, null); }
		public static void DrawTexture(Rect r, Texture image) { add("DrawTexture", r, null, null); }

		/// <summary>True when the left button is released over it.</summary>
		public static bool Button(Rect r, string text) {
			add("Button", r, text, null);
			return enabled && Input.GetMouseButtonUp(0) && over(r);
		}

		/// <summary>Flips when the left button is released over it.</summary>
		public static bool Toggle(Rect r, bool value, string text) {
			if (enabled && Input.GetMouseButtonUp(0) && over(r)) value = !value;
			add("Toggle", r, text, value.ToString());
			return value;
		}

		/// <summary>Takes the value under the mouse while the left button is held over it.</summary>
		public static float HorizontalSlider(Rect r, float value, float left, float right) {
			if (enabled && Input.GetMouseButton(0) && over(r)) {
				value = left + (mouse().x - r.x) / r.width * (right - left);
				value = Mathf.Clamp(value, Mathf.Min(left, right), Mathf.Max(left, right));
			}
			add("HorizontalSlider", r, null, value.ToString(CultureInfo.InvariantCulture));
			return value;
		}

		/// <summary>
		/// A left click over the field gives it the keyboard focus, a click elsewhere takes it away;
		/// while focused it appends Input.inputString, where a backspace removes one character.
		/// </summary>
		public static string TextField(Rect r, string text) {
			text = text ?? string.Empty;
			Rect sr = toScreen(r);
			if (enabled) {
				if (Input.GetMouseButtonDown(0)) {
					if (over(r)) focus = sr;
					else if (focus.Equals(sr)) focus = null;
				}
				if (focus.Equals(sr)) {
					StringBuilder b = new StringBuilder(text);
					foreach (char c in Input.inputString ?? string.Empty) {
						if (c == '\b') { if (b.Length > 0) b.Length--; }
						else if (c != '\n' && c != '\r') b.Append(c);
					}
					text = b.ToString();
				}
			}
			add("TextField", r, text, text);
			return text;
		}

		public static void BeginGroup(Rect r) {
			offsets.Push(offset);
			offset = new Vector2(offset.x + r.x, offset.y + r.y);
		}
		public static void EndGroup() { offset = offsets.Pop(); }

		/// <summary>The view's origin shows at the rect's corner, moved by the scroll position; it does not scroll by itself.</summary>
		public static Vector2 BeginScrollView(Rect r, Vector2 scrollPosition, Rect viewRect) {
			offsets.Push(offset);
			offset = new Vector2(offset.x + r.x - scrollPosition.x - viewRect.x, offset.y + r.y - scrollPosition.y - viewRect.y);
			return scrollPosition;
		}
		public static void EndScrollView() { offset = offsets.Pop(); }
	}

	/// <summary>One control drawn this frame; rect is in screen GUI coordinates.</summary>
	public class GUIControl {
		public string kind;
		public Rect rect;
		public string text;
		public string value;

		/// <summary>One line, e.g. Button (25, 100, 250, 50) "Start" = True.</summary>
		public override string ToString() {
			string s = string.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}, {3}, {4})", kind, rect.x, rect.y, rect.width, rect.height);
			if (text != null) s += " \"" + text.Replace("\n", "\\n") + "\"";
			return value == null ? s : s + " = " + value;
		}
	}
}
