using UnityEngine;
using System.Collections;

/// <summary>
/// A set of objects; equal values count once.
/// </summary>
public class HashSet {

	private Hashtable table = new Hashtable();

	public void add(object value) {
		this.table[value] = value;
	}

	public bool contains(object value) {
		return this.table.ContainsKey(value);
	}

	public void clear() {
		this.table.Clear();
	}
}
