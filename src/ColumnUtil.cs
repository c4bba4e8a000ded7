/*
 * Builds vertical columns where corner cubes of several xmodules stack at one spot. DetectColumns
 * groups the four corner cubes of every xmodule by x and z rounded to 0.1, giving a Hashtable from
 * Vector2 to an ArrayList of FloorCoordinate. CollisionAlgorithm takes that table and handles each
 * spot with more than two entries. It hides side segments and duplicate cubes, sorts the rest by
 * height, and fills the gaps between them with column modules and connectors, stored as a column
 * segment on one xmodule.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColumnUtil {
	
	public ColumnUtil() {}

	public static void CollisionAlgorithm(Hashtable columns) {
		foreach (DictionaryEntry entry in columns) {
			ArrayList list = (ArrayList)entry.Value;
			// A spot needs at least three corner cubes, and spots with one or two are left alone.
			if (list.Count > 2) {
				foreach (FloorCoordinate coordinate in list) {
					XModule sideXmod = GlobalAbstraction.instance.getObjectFromModel(coordinate.getXmoduleId());
					// Each listed cube hides the left or right side segment of its own xmodule, by
					// the side it was recorded under.
					if (coordinate.getDirection().Equals(XModule.LEFT_CONST)) {
						sideXmod.getLeftSegment().setVisible(false);
					}
					else if(coordinate.getDirection().Equals(XModule.RIGHT_CONST)) {
						sideXmod.getRightSegment().setVisible(false);
					}
				}

				// Cubes sharing a position after rounding to 0.1 are merged: the first is kept and
				// later ones are hidden and dropped, so y values 2.04 and 1.96 both become 2.0.
				HashSet uniqueList = new HashSet();
				ArrayList newList = new ArrayList();
				foreach (FloorCoordinate coordinate in list) {
					Vector3 position = coordinate.getCube().getElement().transform.position;
					Vector3 xzPosition = getXZYPositionForCube(position);
					if (uniqueList.contains(xzPosition)) {
						coordinate.getCube().setVisible(false);
					} else {
						uniqueList.add(xzPosition);
						newList.Add(coordinate);
					}
				}

				// Sorted by unrounded y, lowest first, so each entry and the next bound one
				// vertical gap.
				newList.Sort(new FloorCoordinatesComparator());

				FloorCoordinate[] coordinates = (FloorCoordinate[])newList.ToArray(typeof(FloorCoordinate));
				ArrayList modules = new ArrayList();
				ArrayList connectors = new ArrayList();
				XModule xmod = null;

				// Each pass fills the gap from cube i to cube i+1, so the top cube only closes the
				// last gap, and a gap whose lower cube is hidden is skipped.
				for (int i = 0; i < coordinates.Length - 1; i++) {
					if (coordinates[i].getCube().isVisible()) {
						// The first visible entry's xmodule owns every module and connector made
						// for this spot, even when later entries belong to other xmodules.
						if (xmod == null) {
							xmod = GlobalAbstraction.instance.getObjectFromModel(coordinates[i].getXmoduleId());
						}

						Vector3 oldCell = coordinates[i].getCube().getElement().transform.position;

						// The gap runs from the floor of the lower y to the ceiling of the upper
						// y, so 1.3 and 3.6 become 1 and 4, and calculateHeight turns that into
						// tenths.
						Vector3 firstCell = floorYCoordinate(coordinates[i].getCube().getElement().transform.position);
						Vector3 secondCell = ceilYCoordinate(coordinates[i + 1].getCube().getElement().transform.position);
						float heightForNewModules = calculateHeight(firstCell, secondCell);
						if (StartupWizard.toggle20x20)
							heightForNewModules = heightForNewModules + 10;
						// Splits the height into full modules and a whole-number rest: a height of
						// 70 with a maximum of 30 gives two full modules and a rest of 10.
						int numberOfMaxSizeModules = (int)Mathf.Floor(heightForNewModules / Configuration.MAX_MODULE_SIZE);
						int rest = (int)(heightForNewModules - numberOfMaxSizeModules * Configuration.MAX_MODULE_SIZE); // restul impartirii inaltimii la dimensiunea maxima a unui modul
						
						bool isFound = false;
						// iterez maxim numarul de module de inaltime Configuration.MAX_MODULE_SIZE
						for (int j = 0; j < numberOfMaxSizeModules; j++) {
							float moduleSize = Configuration.MAX_MODULE_SIZE;
							if (isFound == true && j == numberOfMaxSizeModules-1 && StartupWizard.toggle20x20 == true) {
								moduleSize = Configuration.MAX_MODULE_SIZE - 20;
							}
							string direction = findDirectionForColumn(coordinates[i].getDirection(), xmod, oldCell);
							Vector3 size = GraphicUtils.calculateSizeOfModule(moduleSize, direction);

							// Module j starts at the ceiling of the lower y plus j heights in
							// world units and centres half a height higher: y 1.3, size 30 and j 1
							// start at 5 and centre at 6.5 before the grid offset.
							float y = Mathf.Ceil(oldCell.y) + j * moduleSize / 10;
							Vector3 position = new Vector3(oldCell.x, y + moduleSize / 20 + Configuration.GRID_ALIGNMENT_CONSTANT.y, oldCell.z);

							GameObject columnModule = null;
							// Modules take the first column name while the owner has no first
							// column segment, and the same test after the loop picks the slot that
							// stores them.
							if (xmod.getColumnSegment1() == null) {
								columnModule = GraphicUtils.createGameObject(size, position, xmod.getParent().transform, XModule.COLUMN_CONST1);							
							}
							else {
								columnModule = GraphicUtils.createGameObject(size, position, xmod.getParent().transform, XModule.COLUMN_CONST2);							
							}
							GraphicUtils.createDimensionsOnGameObject(columnModule, size, direction);
							modules.Add(new Module(columnModule));

							// Connectors go above each full module except the last when the rest
							// is 0, so two full modules give one connector with rest 0 and two
							// with rest 10.
							if (rest == 0 && j == numberOfMaxSizeModules - 1) {
								continue;
							}

							GameObject columnConnector = Configuration.createVerticalConnector();

							// The connector footprint follows the grid: prefab scale for 10x10,
							// then 1.8, 2.4 or 3, always 0.2 high.
							Vector3 lscale;
							if (StartupWizard.toggle10x10)
								lscale = columnConnector.transform.localScale;
							else if (StartupWizard.toggle15x15)
								lscale = new Vector3 (1.8f, 0.2f, 1.8f);
							else if (StartupWizard.toggle20x20)
								lscale = new Vector3 (2.4f, 0.2f, 2.4f);
							else
								lscale = new Vector3 (3f, 0.2f, 3f);
							columnConnector.transform.localScale = lscale;
							columnConnector.transform.parent = xmod.getParent().transform;
							columnConnector.transform.position = new Vector3(oldCell.x, Mathf.Ceil(oldCell.y) + (j + 1) * moduleSize / 10 + Configuration.GRID_ALIGNMENT_CONSTANT.y, oldCell.z);
							columnConnector.AddComponent("ConnectorScript");
							Connector connector = new Connector(columnConnector, false);
							connectors.Add(connector);
						}


						// mai stiu ca restul impartirii este POZITIV
						if (rest > 0f) {
							string direction = findDirectionForColumn(coordinates[i].getDirection(), xmod, oldCell);
							Vector3 size = GraphicUtils.calculateSizeOfModule(rest, direction);
							Vector3 position = new Vector3(oldCell.x, Mathf.Ceil(oldCell.y) + numberOfMaxSizeModules * Configuration.MAX_MODULE_SIZE / 10 + (float)rest / 2 / 10 + Configuration.GRID_ALIGNMENT_CONSTANT.y, oldCell.z);

						GameObject columnModule = null;
						if (xmod.getColumnSegment1() == null) {
							columnModule = GraphicUtils.createGameObject(size, position, xmod.getParent().transform, XModule.COLUMN_CONST1);
						}
						else {
							columnModule = GraphicUtils.createGameObject(size, position, xmod.getParent().transform, XModule.COLUMN_CONST2);
						}
						GraphicUtils.createDimensionsOnGameObject(columnModule, size, direction);
						modules.Add(new Module(columnModule));
						}
					}
				}

				Module[] modulesModel = (Module[])modules.ToArray(typeof(Module));
				Connector[] connectorModel = (Connector[])connectors.ToArray(typeof(Connector));

				if (xmod.getColumnSegment1() == null) {
					xmod.setColumnSegment1(new Segment(modulesModel, connectorModel, null, XModule.COLUMN_CONST1));
				} else {
					xmod.setColumnSegment2(new Segment(modulesModel, connectorModel, null, XModule.COLUMN_CONST2));
				}
			}
		}
	}

	/// <summary>
	/// Compares the cell with the owner's lower-left or lower-right cube, chosen by the entry's
	/// side, and returns LEFT_CONST when x and z match within float tolerance, otherwise
	/// RIGHT_CONST.
	/// </summary>
	private static string findDirectionForColumn(string floorCoordinateDirection, XModule xmod, Vector3 cell) {
		Cube oldCube;
		if (floorCoordinateDirection.Equals(XModule.LEFT_CONST)) {
			oldCube = xmod.getLowerLeftCube();
		} else {
			oldCube = xmod.getLowerRightCube();
		}
		return isRightOrLeftModule(oldCube, cell);
	}

	private static string isRightOrLeftModule(Cube oldLeftCube, Vector3 positionNewCube) {
		Vector3 positionOldCube = oldLeftCube.getElement().transform.position;
		if (Mathf.Approximately(positionOldCube.x, positionNewCube.x) && Mathf.Approximately(positionOldCube.z, positionNewCube.z)) {
			return XModule.LEFT_CONST;
		}
		return XModule.RIGHT_CONST;
	}

	/// <summary>
	/// Distance in tenths, rounded, minus two module sizes: points 3 units apart give 30 less twice
	/// CURRENT_MODULE_SIZE.
	/// </summary>
	private static float calculateHeight(Vector3 pos1, Vector3 pos2) {
		return Mathf.Round(Vector3.Distance(pos1, pos2) * 10) - 2 * Configuration.CURRENT_MODULE_SIZE;
	}

	private static Vector3 alignStartingPoint(Vector3 startingPoint, Vector3 widthPoint) {
		return new Vector3(startingPoint.x, widthPoint.y, startingPoint.z);
	}

	private static Vector3 floorYCoordinate(Vector3 vector) {
		return new Vector3(vector.x, Mathf.Floor(vector.y), vector.z);
	}

	private static Vector3 ceilYCoordinate(Vector3 vector) {
		return new Vector3(vector.x, Mathf.Ceil(vector.y), vector.z);
	}

	private class FloorCoordinatesComparator : IComparer {
			public int Compare(object x, object y) {
			FloorCoordinate c1 = (FloorCoordinate)x;
			FloorCoordinate c2 = (FloorCoordinate)y;
			
			float yPos1 = c1.getCube().getElement().transform.position.y;
			float yPos2 = c2.getCube().getElement().transform.position.y;
			if (yPos1 < yPos2) {
				return -1;
			}
			if (yPos1 > yPos2) {
				return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// Each xmodule adds four entries, left corners under LEFT_CONST and right corners under
	/// RIGHT_CONST, so all four corner cubes must exist.
	/// </summary>
	public static Hashtable DetectColumns() {
		XModule[] xmodules = GlobalAbstraction.instance.getAllXModules();
		Hashtable columns  = new Hashtable();
		for (int i = 0; i < xmodules.Length; i++) {
			Vector2 xz = getXZPositionForCube(xmodules[i].getLowerLeftCube().getElement().transform.position);
			addToColumns(columns, xz, xmodules[i].getID(), XModule.LEFT_CONST, xmodules[i].getLowerLeftCube());
			xz = getXZPositionForCube(xmodules[i].getLowerRightCube().getElement().transform.position);
			addToColumns(columns, xz, xmodules[i].getID(), XModule.RIGHT_CONST, xmodules[i].getLowerRightCube());

			xz = getXZPositionForCube(xmodules[i].getUpperLeftCube().getElement().transform.position);
			addToColumns(columns, xz, xmodules[i].getID(), XModule.LEFT_CONST, xmodules[i].getUpperLeftCube());
			xz = getXZPositionForCube(xmodules[i].getUpperRightCube().getElement().transform.position);
			addToColumns(columns, xz, xmodules[i].getID(), XModule.RIGHT_CONST, xmodules[i].getUpperRightCube());
		}
		return columns;
	}

	/// <summary>
	/// Vector2 keys compare by value, so positions rounded to the same tenths share one list, and
	/// the first entry for a key creates that list.
	/// </summary>
	public static void addToColumns(Hashtable columns, Vector2 xz, string xmoduleId, string direction, Cube cube) {
		FloorCoordinate coordinate = new FloorCoordinate(xmoduleId, direction, cube);
		if (!columns.Contains(xz)) {
			ArrayList list = new ArrayList();
			list.Add(coordinate);
			columns.Add(xz, list);
		} else {
			((ArrayList)columns[xz]).Add(coordinate);
		}
	}

	public static Vector3 getXZYPositionForCube(Vector3 position) {
		return new Vector3(round(position.x), round(position.y), round(position.z));
	}

	public static Vector2 getXZPositionForCube(Vector3 position) {
		return new Vector2(round(position.x), round(position.z));
	}

	/// <summary>
	/// Rounds to one decimal: 2.46 becomes 24.6, then 25, then 2.5.
	/// </summary>
	public static float round(float unrounded) {
		return Mathf.Round(unrounded * 10f) / 10f;
	}

}

/// <summary>
/// Records which xmodule a corner cube belongs to and on which side it was found.
/// </summary>
public class FloorCoordinate {
	private string xmoduleId;
	private string direction;
	private Cube cube;

	public FloorCoordinate(string xmoduleId, string direction, Cube cube) {
		this.xmoduleId = xmoduleId;
		this.direction = direction;
		this.cube = cube;

	}

	public string getXmoduleId() {
		return this.xmoduleId;
	}
	
	public string getDirection() {
		return this.direction;
	}
	
	public Cube getCube() {
		return this.cube;
	}

	public override string ToString() {
		return this.xmoduleId;
	}
}
