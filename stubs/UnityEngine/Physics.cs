// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		/// <summary>The world axis-aligned box around the object's unit cube (centre ±0.5 in local space).</summary>
		public Bounds bounds {
			get {
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++) {
					Vector3 p = transform.TransformPoint(new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f));
					lo = new Vector3(Mathf.Min(lo.x, p.x), Mathf.Min(lo.y, p.y), Mathf.Min(lo.z, p.z));
					hi = new Vector3(Mathf.Max(hi.x, p.x), Mathf.Max(hi.y, p.y), Mathf.Max(hi.z, p.z));
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
	}

	public class BoxCollider : Collider { }

	/// <summary>Rays against the bounds of the colliders of live active scene objects.</summary>
	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			RaycastHit[] all = RaycastAll(ray);
			hit = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}

		/// <summary>Nearest first. A ray that starts inside a box does not hit it.</summary>
		public static RaycastHit[] RaycastAll(Ray ray) {
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 o = ray.origin, d = ray.direction;
			foreach (GameObject g in Host.scene) {
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components) {
					Collider col = c as Collider;
					if (col is null) continue;
					Bounds b = col.bounds;
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					if (!Slab(o.x, d.x, b.min.x, b.max.x, ref near, ref far) || !Slab(o.y, d.y, b.min.y, b.max.y, ref near, ref far)
						|| !Slab(o.z, d.z, b.min.z, b.max.z, ref near, ref far) || near < 0) continue;
					hits.Add(new RaycastHit { transform = g.transform, point = ray.GetPoint(near), distance = near });
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		static bool Slab(float o, float d, float lo, float hi, ref float near, ref float far) {
			if (d == 0) return o >= lo && o <= hi;
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			near = Mathf.Max(near, Mathf.Min(t1, t2));
			far = Mathf.Min(far, Mathf.Max(t1, t2));
			return near <= far;
		}
	}
}
