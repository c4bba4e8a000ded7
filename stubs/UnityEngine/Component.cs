// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }

		/// <summary>A field by field copy that belongs to g.</summary>
		internal virtual Component CloneFor(GameObject g) {
			Component c = (Component)MemberwiseClone();
			c.owner = g;
			c.destroyed = false;
			return c;
		}
	}
}
