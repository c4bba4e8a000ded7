// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
namespace UnityEngine {
	public class GUIStyle {
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Color textColor;
	}
}
