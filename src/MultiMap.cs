using UnityEngine;
using System.Collections;

/// <summary>
/// Maps each key to a list of values; the keys keep the order they were first added in.
/// </summary>
public class MultiMap {

	private ArrayList keys = new ArrayList();
	private Hashtable values = new Hashtable();

	public ICollection GetKeys() {
		return this.keys;
	}

	public ArrayList GetValues(object key) {
		return (ArrayList)this.values[key];
	}
}
