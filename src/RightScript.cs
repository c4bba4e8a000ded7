/*
 * Keeps a right side beam in the frame colour whether or not it is selected, with the right
 * tooltip.
 */
using UnityEngine;

public class RightScript : AbstractSelectionScript {

	protected override void updateColors() {
		if (this.xmodule == null) {
			return;
		}
		transform.renderer.material.color = Configuration.FRAME_COLOR;
	}

	protected override string getTooltipText() {
		return Configuration.RIGHT_TOOLTIP;
	}
}
