// Not engine API: the host part of the stand-in for the game engine (UnityEngine 4.x API). It plays
// what the engine does around the scripts: frames, input, level loading, the screen as a list of controls.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Host {
		/// <summary>Every scene object (not prefabs), children too, in creation order; destroyed ones are removed at once.</summary>
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static string pendingLevel;
		static Action<string> levelBuilder;
		static GameObject hovered, pressed;

		public static void SetLevelBuilder(Action<string> builder) { levelBuilder = builder; }

		/// <summary>
		/// One frame: a pending level load; Start; mouse messages; Update; OnGUI on a fresh screen
		/// list; end-of-frame destroys; time advances; one-frame input is cleared.
		/// </summary>
		public static void Step() {
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				DestroyAll();
				if (levelBuilder != null) levelBuilder(level);
			}
			foreach (MonoBehaviour s in Scripts())
				if (!s.started && Live(s)) { s.started = true; s.Call("Start"); }
			MouseMessages();
			Send(Scripts(), "Update");
			GUI.NewFrame();
			Send(Scripts(), "OnGUI");
			Object[] doomed = toDestroy.ToArray();
			toDestroy.Clear();
			foreach (Object o in doomed) Kill(o);
			scene.RemoveAll(g => g.destroyed);
			Time.time += 0.02f;
			Input.EndFrame();
		}

		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }

		public static void SetMousePosition(Vector3 screenPosition) { Input.mousePosition = screenPosition; }
		public static void PressMouse(int button) { Input.held[button] = true; Input.down[button] = true; }
		public static void ReleaseMouse(int button) { Input.held[button] = false; Input.up[button] = true; }
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
		public static void TypeText(string text) { Input.inputString += text; }

		/// <summary>The controls drawn in the last frame's OnGUI.</summary>
		public static List<GUIControl> Controls { get { return GUI.controls; } }

		/// <summary>Live scene objects without a parent, in creation order.</summary>
		public static GameObject[] SceneObjects() {
			return scene.FindAll(g => !g.destroyed && g.transform.parent is null).ToArray();
		}

		/// <summary>Destroys every scene object at once and clears pending load and input; Resources cache and Time.time stay.</summary>
		public static void Reset() {
			DestroyAll();
			pendingLevel = null;
			Input.EndFrame();
			Array.Clear(Input.held, 0, 3);
			Input.mousePosition = Vector3.zero;
			GUI.NewFrame();
		}

		static void DestroyAll() {
			foreach (GameObject g in scene) Kill(g);
			scene.Clear();
			toDestroy.Clear();
			hovered = pressed = null;
		}

		/// <summary>Really destroys: a GameObject with its components and children, or a lone component.</summary>
		static void Kill(Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (!(c is null) && !(c is Transform)) {
				c.destroyed = true;
				c.owner.components.Remove(c);
			}
			if (g is null) return;
			Transform t = g.transform;
			if (!(t.parentT is null) && !t.parentT.destroyed) t.parentT.children.Remove(t);
			g.destroyed = true;
			foreach (Component k in g.components) k.destroyed = true;
			foreach (Transform child in t.children.ToArray()) Kill(child.gameObject);
		}

		static bool Live(MonoBehaviour s) { return !s.destroyed && s.gameObject.activeInHierarchy; }

		/// <summary>A snapshot of the scripts of live active scene objects.</summary>
		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Send(List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour s in scripts) if (s.started && Live(s)) s.Call(message);
		}

		static void Send(GameObject g, string message) {
			if (g != null && g.activeInHierarchy) Send(g.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c), message);
		}

		/// <summary>Mouse messages for the nearest collider under the mouse, seen from the first camera.</summary>
		static void MouseMessages() {
			Camera[] cameras = Camera.allCameras;
			RaycastHit hit;
			GameObject over = cameras != null && Physics.Raycast(cameras[0].ScreenPointToRay(Input.mousePosition), out hit)
				? hit.transform.gameObject : null;
			if (Input.GetMouseButtonDown(0)) {
				pressed = over;
				Send(pressed, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0)) {
				if (pressed != null && pressed == over) Send(pressed, "OnMouseUpAsButton");
				Send(pressed, "OnMouseUp");
				pressed = null;
			} else if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0)) {
				Send(pressed, "OnMouseDrag");
			}
			if (over != hovered) {
				Send(hovered, "OnMouseExit");
				Send(over, "OnMouseEnter");
			}
			hovered = over;
			Send(over, "OnMouseOver");
		}
	}
}
