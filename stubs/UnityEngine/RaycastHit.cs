// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
namespace UnityEngine {
	public struct RaycastHit {
		public Transform transform;
		public Vector3 point;
		public float distance;
	}
}
