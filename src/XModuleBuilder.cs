using UnityEngine;

/// <summary>
/// Drives drawing a new frame on the floor with three left clicks: the start, the width point and
/// the height point. Escape or a right click steps back one click.
/// </summary>
public class XModuleBuilder {

	private ClickSequenceStateHolder clickSequence = new ClickSequenceStateHolder();
	private Mouse mouse = new Mouse(Configuration.LEFT_MOUSE_BUTTON);
	private ObjectCoordinate objectCoordinate;

	/// <summary>
	/// Whether the point of the current state (width or height) has been taken; the click that
	/// fixes it waits for one.
	/// </summary>
	private bool pointTaken = false;

	/// <summary>
	/// Called every frame.
	/// </summary>
	public void update() {
		bool click = this.mouse.isClick();
		int state = this.clickSequence.getState();
		if (state > 0 && (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonUp(Configuration.RIGHT_MOUSE_BUTTON))) {
			this.revertClick();
		} else if (state == 0) {
			if (click && !GlobalAbstraction.instance.isBuilding()) {
				this.startBuilding();
			}
		} else if (state == 1) {
			this.followWidth();
			if (click && this.pointTaken) {
				this.clickSequence.click();
				this.pointTaken = false;
			}
		} else {
			this.followHeight();
			if (click && this.pointTaken) {
				this.build();
			}
		}
	}

	/// <summary>
	/// Starts on the floor or on a lower corner cube, whose position is then the start.
	/// </summary>
	private void startBuilding() {
		Transform clicked = GraphicUtils.getTransformClickedOn(Input.mousePosition);
		if (clicked == null) {
			return;
		}
		Vector3 start;
		if (clicked.name.Equals(Configuration.SCENE_CONST) || clicked.name.Equals(Configuration.INVISIBLE_SCENE_CONST)) {
			start = GraphicUtils.snap3D(GraphicUtils.findXZMousePositionOnScene(Input.mousePosition));
		} else if (clicked.name.Equals(XModule.LOWER_LEFT_CORNER_CONST) || clicked.name.Equals(XModule.LOWER_RIGHT_CORNER_CONST)) {
			start = GraphicUtils.snap3D(clicked.position);
		} else {
			return;
		}
		if (!GraphicUtils.checkBoundsAndCollisionAtStartingPoint(GameObject.Find(Configuration.SCENE_CONST), null, start, null, null).isOK()) {
			return;
		}
		this.objectCoordinate = new ObjectCoordinate(start, start, start);
		this.pointTaken = false;
		this.clickSequence.click();
		GlobalAbstraction.instance.takeBuildingSemaphor();
	}

	/// <summary>
	/// The width runs along x or z from the start, whichever the mouse is farther along.
	/// </summary>
	private void followWidth() {
		Vector3 start = this.objectCoordinate.getStartingPoint();
		Vector3 point = GraphicUtils.findXZMousePositionOnScene(Input.mousePosition);
		// Zero means the floor was missed.
		if (point.Equals(Vector3.zero)) {
			return;
		}
		if (Mathf.Abs(point.x - start.x) >= Mathf.Abs(point.z - start.z)) {
			point = new Vector3(point.x, start.y, start.z);
		} else {
			point = new Vector3(start.x, start.y, point.z);
		}
		Vector3 width = GraphicUtils.snap3D(point, start, Vector3.Distance(point, start));
		if (GraphicUtils.checkBoundsAndCollisionAtWidthPoint(GameObject.Find(Configuration.SCENE_CONST), this.objectCoordinate, width, null, null).isOK()
				&& GraphicUtils.checkMinWidthBounds(start, width).isOK()) {
			this.objectCoordinate.setWidthPoint(width);
			this.pointTaken = true;
			this.showWidth();
		}
	}

	private void showWidth() {
		RenderObjectCoordinate.instance.renderLine(this.objectCoordinate.getStartingPoint(), this.objectCoordinate.getWidthPoint());
		RenderCoordinateTextBox.renderCoordinateTextBox(this.objectCoordinate.getStartingPoint(), this.objectCoordinate.getWidthPoint(), Vector3.zero);
	}

	private void followHeight() {
		Vector3 height = GraphicUtils.findSnappedYPosition(this.objectCoordinate);
		if (GraphicUtils.checkBoundsAndCollisionYDirection(height).isOK()
				&& GraphicUtils.checkMinHeigthBounds(height, this.objectCoordinate.getStartingPoint().y).isOK()) {
			this.objectCoordinate.setHeightPoint(height);
			this.pointTaken = true;
			RenderObjectCoordinate.instance.renderLines(this.objectCoordinate);
			RenderCoordinateTextBox.renderCoordinateTextBox(this.objectCoordinate.getStartingPoint(), this.objectCoordinate.getWidthPoint(), height);
		}
	}

	private void build() {
		XModule xmodule = GraphicUtils.drawXModule(new XModuleConfiguration(this.objectCoordinate, null, null, null, null));
		GlobalAbstraction.instance.addObjectToModel(xmodule);
		RenderObjectCoordinate.instance.clearLines();
		GlobalAbstraction.instance.releaseBuildingSemaphor();
		this.clickSequence.reset();
		this.objectCoordinate = null;
		XSketchUtil.updateFlowWithoutRedrawing();
	}

	/// <summary>
	/// Back at the width the taken width stays and is shown again; back at the first state the
	/// building semaphore is released.
	/// </summary>
	private void revertClick() {
		this.clickSequence.revertClick();
		RenderObjectCoordinate.instance.clearLines();
		if (this.clickSequence.getState() == 0) {
			GlobalAbstraction.instance.releaseBuildingSemaphor();
		} else {
			this.pointTaken = true;
			this.showWidth();
		}
	}
}
