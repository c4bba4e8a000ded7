// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Calls the parameterless method of that name, private ones too, declared on the script's
		/// class or the nearest base class that declares it; exceptions reach the caller unwrapped.
		/// </summary>
		internal void Call(string name) {
			Type type = GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m)) {
				const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, f, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal override Component CloneFor(GameObject g) {
			MonoBehaviour c = (MonoBehaviour)base.CloneFor(g);
			c.started = false;
			return c;
		}
	}
}
