using UnityEngine;
using System.Collections;

/// <summary>
/// Maps each key to a list of values; the keys keep the order they were first added in.
/// </summary>
public class MultiMap {

	private ArrayList keys = new ArrayList();
	private Hashtable values = new Hashtable();

	public void Add(object key, object value) {
		if (!this.values.ContainsKey(key)) {
			this.keys.Add(key);
			this.values.Add(key, new ArrayList());
		}
		((ArrayList)this.values[key]).Add(value);
	}

	public ICollection GetKeys() {
		return this.keys;
	}

	public ArrayList GetValues(object key) {
		return (ArrayList)this.values[key];
	}
}
