// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
namespace UnityEngine {
	public class GUIContent {
		public string text;

		public GUIContent() : this(string.Empty) { }
		public GUIContent(string text) { this.text = text; }
	}
}
