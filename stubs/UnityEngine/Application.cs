// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		/// <summary>The host takes the load at the start of the next frame (Host.Step).</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		/// <summary>There is no browser: prints "open URL".</summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("open " + url); }
	}

	public static class Screen {
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	/// <summary>A fixed step of 0.02 s a frame.</summary>
	public static class Time {
		public static float time { get; internal set; }
	}

	/// <summary>Set by the host (Host.SetMousePosition, PressMouse, PressKey, TypeText ...).</summary>
	public static class Input {
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static string inputString { get; internal set; } = "";
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		/// <summary>Clears what lasts one frame: button edges, key presses, typed text.</summary>
		internal static void EndFrame() {
			Array.Clear(down, 0, 3);
			Array.Clear(up, 0, 3);
			keysDown.Clear();
			inputString = "";
		}
	}
}
