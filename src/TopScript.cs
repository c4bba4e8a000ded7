using UnityEngine;

/// <summary>
/// A left click on a top beam starts stacking a new frame on its frame; the next left click
/// ends it.
/// </summary>
public class TopScript : AbstractSelectionScript {

	private TopModuleBuilder topModuleBuilder;
	private Mouse mouse = new Mouse(Configuration.LEFT_MOUSE_BUTTON);

	/// <summary>
	/// Set by the click that starts a build, so that the same click does not end it too.
	/// </summary>
	private bool startingClick = false;

	private void OnMouseUpAsButton() {
		if (Mouse.disable) {
			return;
		}
		TopModuleBuilder builder = new TopModuleBuilder(this.xmodule);
		if (builder.startBuildingNewModule()) {
			this.topModuleBuilder = builder;
			this.startingClick = true;
		}
	}

	/// <summary>
	/// Hides the base's Update, so it colours the beam itself. The mouse is read every frame so
	/// that it sees each press.
	/// </summary>
	private void Update() {
		this.updateColors();
		bool click = this.mouse.isClick();
		if (this.topModuleBuilder != null && this.topModuleBuilder.isBuilding()) {
			if (click && !this.startingClick) {
				this.topModuleBuilder.stopBuildingNewModule();
			} else {
				this.topModuleBuilder.show();
			}
		}
		this.startingClick = false;
	}

	protected override void updateColors() {
		if (this.xmodule == null) {
			return;
		}
		transform.renderer.material.color = Configuration.FRAME_COLOR;
	}

	protected override string getTooltipText() {
		return Configuration.TOP_TOOLTIP;
	}
}
