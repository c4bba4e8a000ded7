/*
 * Keeps a column in the frame colour whether or not its frame is selected, and shows no tooltip.
 */
using UnityEngine;

public class Column1Script : AbstractSelectionScript {

	protected override void updateColors() {
		if (this.xmodule == null) {
			return;
		}
		transform.renderer.material.color = Configuration.FRAME_COLOR;
	}

	protected override string getTooltipText() {
		return null;
	}
}
