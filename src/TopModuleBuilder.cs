/*
 * Stacks a new xmodule on top of an existing one. startBuildingNewModule takes the global building
 * semaphore and seeds a coordinate on the parent's top, and show is then called every frame to
 * follow the snapped height and redraw guides. stopBuildingNewModule draws the xmodule and records
 * it as the parent's top child. resetState, reached by Escape or after stopping, clears the guides
 * and releases the semaphore.
 */
using UnityEngine;

public class TopModuleBuilder {

	private XModule xmodule;
	private ObjectCoordinate newObjectCoordinate;
	private bool building = false;
	/// <summary>
	/// Last y drawn, so show redraws only when the snapped height changes.
	/// </summary>
	private float oldYPos = 0;

	public TopModuleBuilder(XModule xmodule) {
		this.xmodule = xmodule;
	}

	/// <summary>
	/// Refuses when the parent already has a top child or another build holds the semaphore.
	/// </summary>
	public bool startBuildingNewModule() {
		if (this.xmodule.getConfiguration().getTopChildren().Count > 0) {
			return false;
		}

		if (GlobalAbstraction.instance.isBuilding()) {
			return false;
		}
		this.building = true;
		GlobalAbstraction.instance.takeBuildingSemaphor();

		// Parent height is in tenths, so /10 lifts the start to the parent's top, and a height of
		// 25 raises it 2.5 units. The parent's height point becomes the new width point, and the
		// first height is the crosswire or trusswire minimum by grid.
		Vector3 startPoint = this.xmodule.getObjectCoordinate().getStartingPoint() + new Vector3(0, this.xmodule.getObjectCoordinate().getHeight() / 10, 0);
		Vector3 startHeightPoint = this.xmodule.getObjectCoordinate().getHeightPoint();
		Vector3 endHeight;
		if (StartupWizard.toggle10x10)
			endHeight = startHeightPoint + new Vector3(0, Configuration.MIN_HEIGHT_OF_XMODULE_CROSSWIRE / 10, 0);
		else
			endHeight = startHeightPoint + new Vector3(0, Configuration.MIN_HEIGHT_OF_XMODULE_TRUSSWIRE / 10, 0);
		this.newObjectCoordinate = new ObjectCoordinate(startPoint, startHeightPoint, endHeight);
		return true;
	}

	public void resetState() {
		RenderObjectCoordinate.instance.clearLines();
		ListOfMaterials.updateGUIContent();
		this.newObjectCoordinate = null;
		this.oldYPos = 0;
		this.building = false;
		GlobalAbstraction.instance.releaseBuildingSemaphor();
	}

	public void show() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			resetState();
			return;
		}

		Vector3 endingPosition = GraphicUtils.findSnappedYPosition(newObjectCoordinate);
		if (endingPosition.y == this.oldYPos) {
			return;
		}

		// A zero vector means no snapped position was found.
		if (endingPosition.Equals(Vector3.zero)) {
			return;
		}
		
		this.newObjectCoordinate.setHeightPoint(endingPosition);
		Validation validation = GraphicUtils.checkBoundsAndCollisionYDirection(endingPosition);
		// When the bounds and collision check fails, the height is clamped to the general maximum
		// above the width point.
		if (!validation.isOK()) {
			Vector3 newHeightPoint = new Vector3(this.newObjectCoordinate.getWidthPoint().x, Configuration.GENERAL_MAX_HEIGTH / 10, this.newObjectCoordinate.getWidthPoint().z);
			this.newObjectCoordinate.setHeightPoint(newHeightPoint);
		}

		Validation heigthValidation = GraphicUtils.checkMinHeigthBounds(endingPosition, this.newObjectCoordinate.getStartingPoint().y);
		// Below the minimum, the height is set to the minimum above the start, plus 1 unit for
		// 10x10 or 2 otherwise when checkNextToCube reports that spot.
		if (!heigthValidation.isOK()) {
			Vector3 newHeightPoint;
			if (StartupWizard.toggle10x10)
				newHeightPoint = new Vector3(this.newObjectCoordinate.getWidthPoint().x, Configuration.MIN_HEIGHT_OF_XMODULE_CROSSWIRE / 10 + this.newObjectCoordinate.getStartingPoint().y, this.newObjectCoordinate.getWidthPoint().z);
			else
				newHeightPoint = new Vector3(this.newObjectCoordinate.getWidthPoint().x, Configuration.MIN_HEIGHT_OF_XMODULE_TRUSSWIRE / 10 + this.newObjectCoordinate.getStartingPoint().y, this.newObjectCoordinate.getWidthPoint().z);
			if (GraphicUtils.checkNextToCube(this.newObjectCoordinate.getStartingPoint(), this.newObjectCoordinate.getWidthPoint(), newHeightPoint, null))
			{
				if (StartupWizard.toggle10x10)
					newHeightPoint = new Vector3(newHeightPoint.x, newHeightPoint.y + 1, newHeightPoint.z);
				else
					newHeightPoint = new Vector3(newHeightPoint.x, newHeightPoint.y + 2, newHeightPoint.z);
			}
			this.newObjectCoordinate.setHeightPoint (newHeightPoint);
		}

		// Here nothing is drawn and oldYPos is kept, so the same height is checked again next
		// frame, though the height point set above remains.
		if (GraphicUtils.checkNextToCube(this.newObjectCoordinate.getStartingPoint(), this.newObjectCoordinate.getWidthPoint(), endingPosition, null))
		{
			return;
		}
		RenderObjectCoordinate.instance.renderLines(this.newObjectCoordinate);
		RenderCoordinateTextBox.renderCoordinateTextBox(
			this.newObjectCoordinate.getStartingPoint(), 
			this.newObjectCoordinate.getWidthPoint(), 
			this.newObjectCoordinate.getHeightPoint());

		this.oldYPos = endingPosition.y;
	}

	public void stopBuildingNewModule() {

		if (!this.isBuilding()) {
			return;
		}

		this.adjustObjectCoordinate();
		XModuleConfiguration xmoduleConf = new XModuleConfiguration(this.newObjectCoordinate, null, this.xmodule.getID(), null, null);
		XModule newXModule = GraphicUtils.drawXModule(xmoduleConf);

		GlobalAbstraction.instance.addObjectToModel(newXModule);
		this.xmodule.addTopChild(newXModule.getID());

		this.resetState();

		XSketchUtil.updateFlowWithoutRedrawing();
	}

	public bool isBuilding() {
		return this.building;
	}

	/// <summary>
	/// Lowers the start and width points by 1 unit for 10x10 or 2 otherwise while the height point
	/// stays, so the height grows by that amount.
	/// </summary>
	private void adjustObjectCoordinate() {
		if (StartupWizard.toggle10x10) {
			newObjectCoordinate.setStartingPoint(newObjectCoordinate.getStartingPoint() + Vector3.down);
			newObjectCoordinate.setWidthPoint(newObjectCoordinate.getWidthPoint() + Vector3.down);
		}
		else
		{
			newObjectCoordinate.setStartingPoint(newObjectCoordinate.getStartingPoint() + Vector3.down + Vector3.down);
			newObjectCoordinate.setWidthPoint(newObjectCoordinate.getWidthPoint() + Vector3.down + Vector3.down);
		}
	}
}
