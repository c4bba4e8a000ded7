using UnityEngine;

public class Cube : Element {

	private Foot foot;

	public Cube(GameObject cube) : base(cube) {
	}

	public GameObject getCube() {
		return this.element;
	}

	public Foot getFoot() {
		return this.foot;
	}

	public void setFoot(Foot foot) {
		this.foot = foot;
	}

	/// <summary>
	/// False once the foot's object is destroyed, even though the foot is still set.
	/// </summary>
	public bool hasFoot() {
		return this.foot != null && this.foot.getElement() != null;
	}
}
