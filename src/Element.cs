using UnityEngine;

/// <summary>
/// One part of a frame, wrapping its game object. Visible means the object is active.
/// </summary>
public class Element {

	protected GameObject element;

	public Element(GameObject element) {
		this.element = element;
	}

	public GameObject getElement() {
		return this.element;
	}

	public bool isVisible() {
		return this.element.activeSelf;
	}

	public void setVisible(bool visible) {
		this.element.SetActive(visible);
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the part is hidden at once too.
	/// </summary>
	public void destroy() {
		this.setVisible(false);
		Object.Destroy(this.element);
	}

	public bool isRendererEnabled() {
		return this.element.renderer.enabled;
	}
}
