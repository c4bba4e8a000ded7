/*
 * A bottom beam takes the selection colour while its frame is selected and the frame colour
 * otherwise, and it shows the bottom tooltip.
 */
using UnityEngine;

public class BottomScript : AbstractSelectionScript {

	protected override void updateColors() {
		if (this.xmodule == null) {
			return;
		}
		transform.renderer.material.color = this.isSelected() ? Configuration.SELECTION_COLOR : Configuration.FRAME_COLOR;
	}

	protected override string getTooltipText() {
		return Configuration.BOTTOM_TOOLTIP;
	}
}
