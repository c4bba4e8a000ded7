// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		/// <summary>inScene false: a prefab (Resources.Load), never in the scene.</summary>
		internal GameObject(string name, bool inScene) {
			this.name = name;
			AddComponent(typeof(Transform));
			if (inScene) Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { Transform p = transform.parent; return active && (p is null || p.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { active = value; }

		public Component AddComponent(string className) {
			Type t;
			if (!types.TryGetValue(className, out t)) {
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) {
					Type f = a.GetType(className) ?? a.GetType("UnityEngine." + className);
					if (f != null && typeof(Component).IsAssignableFrom(f) && !f.IsAbstract) { t = f; break; }
				}
				types[className] = t;
			}
			if (t == null) {
				// The engine logs an error and returns null.
				Console.Error.WriteLine("AddComponent: no component class named " + className);
				return null;
			}
			return AddComponent(t);
		}
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) {
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (var c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>Calls the named method (any visibility, no arguments) on each script of this object.</summary>
		public void SendMessage(string methodName) {
			foreach (var c in components.ToArray()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (!(m is null)) m.Call(methodName);
			}
		}

		/// <summary>The first live active scene object with that name.</summary>
		public static GameObject Find(string name) {
			foreach (var g in Host.scene) if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>A unit cube with a MeshRenderer and a BoxCollider.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject g = new GameObject(type.ToString());
			g.AddComponent(typeof(MeshRenderer));
			g.AddComponent(typeof(BoxCollider));
			return g;
		}

		/// <summary>Copies src with its components (fields copied shallowly), transform and children.</summary>
		internal static GameObject Clone(GameObject src, Transform parent) {
			GameObject g = new GameObject(src.name);
			g.active = src.active;
			Transform t = g.transform, s = src.transform;
			if (!(parent is null)) { t.parentT = parent; parent.children.Add(t); }
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			for (int i = 1; i < src.components.Count; i++) g.components.Add(src.components[i].CloneFor(g));
			foreach (var c in s.children) Clone(c.gameObject, t);
			return g;
		}
	}
}
