/*
 * Checks whether a straight segment along the x or z axis would overlap an existing xmodule. It
 * stretches one shared dummy cube from Configuration over the segment. It then compares that
 * cube's collider bounds with the bottom-segment modules of the other xmodules and, when asked,
 * with their two lower corner cubes.
 */
using UnityEngine;

public class CollissionDetector {
	
	public CollissionDetector() {
	}

	// startingPoint este in metri, nu este scalat pentru xmodule
	public static bool isCollidingWithXModules(Vector3 startingPoint, Vector3 endPoint, string currentXModuleID, string initiatingComponentID) {
		return isCollidingWithXModules(startingPoint, endPoint, currentXModuleID, initiatingComponentID, true);
	}

	// startingPoint este in metri, nu este scalat pentru xmodule
	public static bool isCollidingWithXModules(Vector3 startingPoint, Vector3 endPoint, string currentXModuleID, string initiatingComponentID, bool checkCubes) {
		GameObject dummyCube = Configuration.getDummyCube();
		// Both points are raised by the grid alignment y offset and shifted by the centre
		// constant, and the corner-cube containment tests below use these shifted points.
		startingPoint = (new Vector3(startingPoint.x, startingPoint.y + Configuration.GRID_ALIGNMENT_CONSTANT.y, startingPoint.z)) + Configuration.CENTER_CONSTANT;
		endPoint = (new Vector3(endPoint.x, endPoint.y + Configuration.GRID_ALIGNMENT_CONSTANT.y, endPoint.z)) + Configuration.CENTER_CONSTANT;

		// getWidth returns tenths plus the module size, so dividing by 10 gives world units: a
		// 3-unit segment gives 3 plus a tenth of CURRENT_MODULE_SIZE.
		float currentModuleSize = ObjectCoordinate.getWidth(startingPoint, endPoint) / 10;
		if (startingPoint.z == endPoint.z) {
			// The box is 0.1 shorter than the segment and is placed from the lower end plus half
			// the unshrunk size, so it centres midway along x, 0.25 up and 0.5 across; with
			// neither x nor z equal it keeps its previous scale and position.
			dummyCube.transform.localScale = new Vector3(currentModuleSize - 0.1f, 0.5f, 0.5f);
			Vector3 scale = new Vector3(currentModuleSize, 0.5f, 1f);
			if (startingPoint.x > endPoint.x) {
				dummyCube.transform.position = endPoint + (scale / 2) + Configuration.GRID_ALIGNMENT_CONSTANT;
			}
			else {
				dummyCube.transform.position = startingPoint + (scale / 2) + Configuration.GRID_ALIGNMENT_CONSTANT;
			}
		}
		else if (startingPoint.x == endPoint.x) {
			dummyCube.transform.localScale = new Vector3(0.5f, 0.5f, currentModuleSize - 0.1f);
			Vector3 scale = new Vector3(1f, 0.5f, currentModuleSize);
			if (startingPoint.z > endPoint.z) {
				dummyCube.transform.position = endPoint + (scale / 2) + Configuration.GRID_ALIGNMENT_CONSTANT;
			}
			else {
				dummyCube.transform.position = startingPoint + (scale / 2) + Configuration.GRID_ALIGNMENT_CONSTANT;
			}
		}

		XModule[] xmodules = GlobalAbstraction.instance.getAllXModules();

		for (int i = 0; i < xmodules.Length; i++) {
			// The xmodule named by currentXModuleID is skipped, and a null id checks every
			// xmodule.
			if (currentXModuleID != null && xmodules[i].getID().Equals(currentXModuleID)) {
				continue;
			}
			// Xmodules without a bottom segment are not checked at all, corner cubes included.
			if (xmodules[i].getBottomSegment() != null) {
				for (int j = 0; j < xmodules[i].getBottomSegment().getModules().Length; j++) {
					if (xmodules[i].getBottomSegment().getModules()[j].getModule().transform.collider.bounds.Intersects(dummyCube.transform.collider.bounds)) {
						resetDummyCubePosition(dummyCube);	
						return true;
					}
				}

				if (checkCubes) {
					// Only active lower cubes count, on xmodules other than the initiating one,
					// and only when both lower cubes exist.
					if (!xmodules[i].getID().Equals(initiatingComponentID) && xmodules[i].getLowerRightCube() != null 
						&& xmodules[i].getLowerLeftCube() != null && 
						((xmodules[i].getLowerRightCube().getCube().activeSelf && xmodules[i].getLowerRightCube().getCube().transform.collider.bounds.Intersects(dummyCube.transform.collider.bounds)) 
						|| (xmodules[i].getLowerLeftCube().getCube().activeSelf && xmodules[i].getLowerLeftCube().getCube().transform.collider.bounds.Intersects(dummyCube.transform.collider.bounds)))) {
						// An end point inside an active lower cube counts as the segment meeting
						// that cube, and the whole scan ends with false without looking at the
						// remaining xmodules.
						if ((xmodules[i].getLowerLeftCube().getCube().activeSelf && xmodules[i].getLowerLeftCube().getCube().transform.collider.bounds.Contains(endPoint)) 
							|| (xmodules[i].getLowerRightCube().getCube().activeSelf && xmodules[i].getLowerRightCube().getCube().transform.collider.bounds.Contains(endPoint)) 
							|| (xmodules[i].getLowerLeftCube().getCube().activeSelf && xmodules[i].getLowerLeftCube().getCube().transform.collider.bounds.Contains(startingPoint)) 
							|| (xmodules[i].getLowerRightCube().getCube().activeSelf && xmodules[i].getLowerRightCube().getCube().transform.collider.bounds.Contains(startingPoint))) {
							return false;
						}
						resetDummyCubePosition(dummyCube);
						return true;
					}
				}
			}
		}
		resetDummyCubePosition(dummyCube);
		return false;
	}

	/// <summary>
	/// Zero scale and a y of 10000 keep the shared cube's bounds out of the scene until the next
	/// test.
	/// </summary>
	private static void resetDummyCubePosition(GameObject dummyCube) {
		dummyCube.transform.localScale = new Vector3(0, 0, 0);
		dummyCube.transform.position = new Vector3(0, 10000, 0);	
	}
}
