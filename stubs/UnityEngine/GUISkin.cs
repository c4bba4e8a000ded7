// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
namespace UnityEngine {
	public class GUISkin {
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}
}
