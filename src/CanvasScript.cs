using UnityEngine;

/// <summary>
/// A left click on a banner selects its frame.
/// </summary>
public class CanvasScript : AbstractSelectionScript {

	private void OnMouseUpAsButton() {
		if (Mouse.disable) {
			return;
		}
		GlobalAbstraction.instance.setSelectedObject(this.xmodule);
	}

	protected override void updateColors() {
		if (this.xmodule == null) {
			return;
		}
		transform.renderer.material.color = this.isSelected() ? Configuration.SELECTION_COLOR : Configuration.CANVAS_COLOR;
	}

	protected override string getTooltipText() {
		return Configuration.CANVAS_TOOLTIP;
	}
}
