/*
 * A frame's foot part, which keeps the foot size it was made with.
 */
using UnityEngine;

public class Foot : Element {

	private Configuration.Footsize footSize;

	public Foot(GameObject foot, Configuration.Footsize footSize) : base(foot) {
		this.footSize = footSize;
	}

	public Configuration.Footsize getFootSize() {
		return this.footSize;
	}
}
