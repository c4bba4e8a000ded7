// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// A perspective camera on Screen.width x Screen.height (pixels, origin bottom left), vertical
	/// field of view, looking along its local +z with local +y up.
	/// </summary>
	public class Camera : Component {
		public float fieldOfView = 60;
		public Color backgroundColor = Color.black;

		/// <summary>The cameras of live active scene objects in creation order; null (not an empty array) when there is none.</summary>
		public static Camera[] allCameras {
			get {
				List<Camera> list = new List<Camera>();
				foreach (GameObject g in Host.scene)
					if (!g.destroyed && g.activeInHierarchy)
						foreach (Component c in g.components) if (c is Camera) list.Add((Camera)c);
				return list.Count == 0 ? null : list.ToArray();
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position) {
			float t = TanHalf;
			Vector3 d = new Vector3((position.x / Screen.width * 2 - 1) * t * Aspect, (position.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * d);
		}

		/// <summary>Screen pixels, and z the depth along the view direction.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = TanHalf;
			return new Vector3((p.x / (p.z * t * Aspect) + 1) / 2 * Screen.width, (p.y / (p.z * t) + 1) / 2 * Screen.height, p.z);
		}
	}
}
