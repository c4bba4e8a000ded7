using UnityEngine;

/// <summary>
/// A banner of a frame.
/// </summary>
public class Canvas : Element {

	public Canvas(GameObject canvas) : base(canvas) {
	}

	public GameObject getCanvas() {
		return this.element;
	}
}
