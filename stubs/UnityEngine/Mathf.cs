// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;

namespace UnityEngine {
	public static class Mathf {
		// Like the engine, Round rounds a half to the even neighbour (System.Math.Round).
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static bool Approximately(float a, float b) {
			return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
		}
		/// <summary>Goes from 0 up to length and back down as t grows.</summary>
		public static float PingPong(float t, float length) {
			float l2 = length * 2f;
			t = Clamp(t - Floor(t / l2) * l2, 0f, l2);
			return length - Math.Abs(t - length);
		}
	}
}
