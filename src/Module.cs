using UnityEngine;

/// <summary>
/// One beam of a segment.
/// </summary>
public class Module : Element {

	public Module(GameObject module) : base(module) {
	}

	public GameObject getModule() {
		return this.element;
	}
}
