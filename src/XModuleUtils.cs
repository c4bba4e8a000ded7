using UnityEngine;
using System.Collections;

public class XModuleUtils {

	/// <summary>
	/// Every segment the frame has, columns included, in the order bottom, top, left, right,
	/// column 1, column 2.
	/// </summary>
	private static ArrayList getSegments(XModule xmodule) {
		ArrayList segments = new ArrayList();
		Segment[] all = { xmodule.getBottomSegment(), xmodule.getTopSegment(), xmodule.getLeftSegment(),
				xmodule.getRightSegment(), xmodule.getColumnSegment1(), xmodule.getColumnSegment2() };
		foreach (Segment segment in all) {
			if (segment != null) {
				segments.Add(segment);
			}
		}
		return segments;
	}

	public static ArrayList getModulesAsList(XModule xmodule) {
		ArrayList modules = new ArrayList();
		foreach (Segment segment in getSegments(xmodule)) {
			modules.AddRange(segment.getModules());
		}
		return modules;
	}

	public static ArrayList getCubesAsList(XModule xmodule) {
		ArrayList cubes = new ArrayList();
		cubes.Add(xmodule.getLowerLeftCube());
		cubes.Add(xmodule.getLowerRightCube());
		cubes.Add(xmodule.getUpperLeftCube());
		cubes.Add(xmodule.getUpperRightCube());
		return cubes;
	}

	/// <summary>
	/// The visible connectors of all its segments.
	/// </summary>
	public static ArrayList getConnectorsAsList(XModule xmodule) {
		ArrayList connectors = new ArrayList();
		foreach (Segment segment in getSegments(xmodule)) {
			foreach (Connector connector in segment.getConnectors()) {
				if (connector.isVisible()) {
					connectors.Add(connector);
				}
			}
		}
		return connectors;
	}

	public static ArrayList getSmallFeetAsList(XModule xmodule) {
		return getFeetAsList(xmodule, Configuration.Footsize.SMALL);
	}

	public static ArrayList getLargeFeetAsList(XModule xmodule) {
		return getFeetAsList(xmodule, Configuration.Footsize.LARGE);
	}

	/// <summary>
	/// The live feet of its visible cubes: a hidden cube's foot is destroyed only at the end of the
	/// frame, so it is left out here.
	/// </summary>
	private static ArrayList getFeetAsList(XModule xmodule, Configuration.Footsize footsize) {
		ArrayList feet = new ArrayList();
		foreach (Cube cube in getCubesAsList(xmodule)) {
			if (cube != null && cube.isVisible() && cube.hasFoot() && cube.getFoot().getFootSize() == footsize) {
				feet.Add(cube.getFoot());
			}
		}
		return feet;
	}

	/// <summary>
	/// The segment, columns included, that holds the connector with that object, or null.
	/// </summary>
	public static Segment findConnector(XModule xmodule, GameObject gameObject) {
		foreach (Segment segment in getSegments(xmodule)) {
			foreach (Connector connector in segment.getConnectors()) {
				if (connector.getElement() == gameObject) {
					return segment;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// The modules right below and right above the connector along y, below first, or null.
	/// </summary>
	public static Module[] findClosestModules(Segment segment, Connector connector) {
		return findModulesAround(segment, connector, 1);
	}

	/// <summary>
	/// The modules on either side of the connector along x (alongX) or z, lower coordinate first,
	/// or null.
	/// </summary>
	public static Module[] findClosestHorizontalModules(Segment segment, Connector connector, bool alongX) {
		return findModulesAround(segment, connector, alongX ? 0 : 2);
	}

	private static Module[] findModulesAround(Segment segment, Connector connector, int axis) {
		float c = getCoordinate(connector.getElement().transform.position, axis);
		Module below = null;
		Module above = null;
		float belowCoordinate = 0;
		float aboveCoordinate = 0;
		foreach (Module module in segment.getModules()) {
			float m = getCoordinate(module.getElement().transform.position, axis);
			if (m < c && (below == null || m > belowCoordinate)) {
				below = module;
				belowCoordinate = m;
			}
			if (m > c && (above == null || m < aboveCoordinate)) {
				above = module;
				aboveCoordinate = m;
			}
		}
		if (below == null || above == null) {
			return null;
		}
		return new Module[] { below, above };
	}

	private static float getCoordinate(Vector3 position, int axis) {
		if (axis == 0) {
			return position.x;
		}
		return axis == 1 ? position.y : position.z;
	}
}
