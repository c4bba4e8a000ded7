/*
 * Groups XModules that touch into clusters and gives every low cube a foot sized for its cluster.
 * Modules in the same column are paired and the pairs go to GlobalAbstraction, which builds the
 * cluster map. A depth-first walk over that map puts each module into a cluster. Each cluster is
 * then sized LARGE or SMALL. Finally, every module's lower-left and lower-right cubes get a new
 * foot. The static handled set is shared between the walk and its recursion and is cleared on
 * every call.
 */
using System.Collections;
using UnityEngine;

public class FootUtil {

	private static HashSet alreadyHandledXModule = new HashSet();
		
	public static void IdentifyAndSetFeetOnXModules (Hashtable columns) {
		ArrayList inters = new ArrayList();
		foreach (DictionaryEntry ent in columns) {
			ArrayList columnInY = (ArrayList)ent.Value;
			foreach (FloorCoordinate fc in columnInY) {
				foreach (FloorCoordinate fc2 in columnInY) {
					// Every ordered pair within a column is added, including a coordinate paired
					// with itself, so a module alone in its column still appears in the pairs.
					inters.Add(new CollissionPair(GlobalAbstraction.instance.getObjectFromModel(fc.getXmoduleId()),GlobalAbstraction.instance.getObjectFromModel(fc2.getXmoduleId())));
				}
			}
		}
		CollissionPair[] cArr = (CollissionPair[]) inters.ToArray(typeof(CollissionPair));
		GlobalAbstraction.instance.updateXModuleClusterMap (cArr);
		
		// Cleared here so modules handled in an earlier call are not skipped now.
		alreadyHandledXModule.clear();
		
		ArrayList clusters = new ArrayList();
		Hashtable xModuleClusterMap = GlobalAbstraction.instance.getXModuleClusterMap();
		
		XModule[] xModules = GlobalAbstraction.instance.getAllXModules();
		// A module already reached by an earlier walk is skipped, and each remaining one seeds a
		// new cluster, so a module with no neighbours forms a cluster of its own.
		for (int i = 0; i < xModules.Length; i++) {
			if (alreadyHandledXModule.contains (xModules[i].getID())) continue;
			Cluster c = new Cluster();
			string ID = xModules[i].getID();
			findNext (xModuleClusterMap, ID, c, alreadyHandledXModule);
			clusters.Add (c);
		}
		
		foreach (Cluster c in clusters) {
			ArrayList IDs = c.getIDs();
			
			// Clusters start LARGE. Only neighbours in the cluster's ID order are compared, using
			// width vectors from starting point to width point. An exact zero dot product, meaning
			// the two are perpendicular, makes the cluster SMALL and ends the scan.
			c.setSize (Configuration.Footsize.LARGE);
			
			XModule previous = null, current = null;
			foreach (string theID in IDs) {
				previous = current;
				current = GlobalAbstraction.instance.getObjectFromModel(theID);
				if (previous != null && current != null) {
					Vector3 currentWidth = current.getObjectCoordinate().getWidthPoint()	
					                    - current.getObjectCoordinate().getStartingPoint();
					Vector3 previousWidth = previous.getObjectCoordinate().getWidthPoint()
					                    - previous.getObjectCoordinate().getStartingPoint();
				
					float dotProduct = Vector3.Dot (currentWidth, previousWidth);
					if (dotProduct == 0) { // Perpediculer
						c.setSize(Configuration.Footsize.SMALL);
						break;
					}
				}
			}
		}
			
		foreach (Cluster c in clusters) {
			ArrayList IDs = c.getIDs();
			foreach (string theID in IDs) {
				XModule xm = GlobalAbstraction.instance.getObjectFromModel(theID);
				Cube lowerLeftCube = xm.getLowerLeftCube();
				if (lowerLeftCube != null) {
					Vector3 coordinate = lowerLeftCube.getCube().transform.position;
					// Only cubes whose world y is below 2 get feet. Any existing foot is destroyed
					// first, so repeated calls replace feet instead of stacking them. A cube that
					// is not visible loses its foot object and gets no new one.
					if (coordinate.y < 2) {
						if (lowerLeftCube.hasFoot()) {
							GameObject.Destroy(lowerLeftCube.getFoot().getElement());
						}
						if (lowerLeftCube.isVisible()) {
							lowerLeftCube.setFoot(GraphicUtils.createFoot(lowerLeftCube.getCube().transform.position,
									lowerLeftCube.getCube().transform,
							                     	"Foot",c.getSize()));
						}
					}
				}
				
				Cube lowerRightCube = xm.getLowerRightCube();
				if (lowerRightCube != null) {
					Vector3 coordinate2 = lowerRightCube.getCube().transform.position;
					if (coordinate2.y < 2) {
						if (lowerRightCube.hasFoot()) {
							GameObject.Destroy(lowerRightCube.getFoot().getElement());
						}
						if (lowerRightCube.isVisible()) {
							lowerRightCube.setFoot(GraphicUtils.createFoot(lowerRightCube.getCube().transform.position,
									lowerRightCube.getCube().transform, 
							                    "Foot",c.getSize()));
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Depth-first: the ID is recorded in the cluster and the handled set, then the walk recurses
	/// into each neighbour from the map that is not yet in the cluster. An ID with no map entry
	/// ends that branch. Recursion depth grows with the size of the cluster.
	/// </summary>
	public static void findNext (Hashtable xModuleClusterMap, string ID, Cluster cluster, HashSet alreadyHandledXModule) {
		cluster.addXModule (ID);
		alreadyHandledXModule.add (ID);
		
		if (!xModuleClusterMap.ContainsKey(ID)) return;
		ArrayList idsInCluster = (ArrayList) xModuleClusterMap [ID];
		foreach (string theID in idsInCluster) {
			if (cluster.contains (theID)) {
				continue;
			} else {
				findNext (xModuleClusterMap, theID, cluster, alreadyHandledXModule);
			}
		}
	}
}
