// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	/// <summary>
	/// Assets from the folder Resources beside the running program: path.mat is a blank white
	/// Material; path.prefab is a prefab GameObject (not in the scene) made from its lines, one
	/// component class name a line and optionally "scale x y z".
	/// </summary>
	public static class Resources {
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) {
			Object o;
			if (cache.TryGetValue(path, out o)) return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
			if (File.Exists(file + ".mat")) {
				o = new Material(Shader.Find("Diffuse")) { name = name };
			} else if (File.Exists(file + ".prefab")) {
				GameObject g = new GameObject(name, false);
				foreach (string line in File.ReadAllLines(file + ".prefab")) {
					string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (w.Length == 4 && w[0] == "scale")
						g.transform.localScale = new Vector3(F(w[1]), F(w[2]), F(w[3]));
					else if (w.Length == 1 && g.AddComponent(w[0]) == null)
						throw new InvalidDataException(file + ".prefab: no component class " + w[0]);
				}
				o = g;
			}
			cache[path] = o;
			return o;
		}

		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	}
}
