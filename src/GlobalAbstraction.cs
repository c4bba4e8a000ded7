using UnityEngine;
using System.Collections;

/// <summary>
/// The model of the sketch: the frames in the order added, the selected frame, the building
/// semaphore, the application mode, the accessories and the cluster map of touching frames.
/// </summary>
public class GlobalAbstraction {

	public enum ApplicationMode { Sketch, Render };

	public static GlobalAbstraction instance = new GlobalAbstraction();

	private static ArrayList renderedObjects = new ArrayList();

	private ArrayList xmodules = new ArrayList();
	private XModule selectedObject = null;
	private bool building = false;
	private ApplicationMode applicationMode = ApplicationMode.Sketch;
	private MultiMap accessories = new MultiMap();
	private Hashtable xModuleClusterMap = new Hashtable();

	private GlobalAbstraction() {}

	public void addObjectToModel(XModule xmodule) {
		this.xmodules.Add(xmodule);
	}

	/// <summary>
	/// Also drops the frame's id from its XMO parent's top children, so that parent can take a new
	/// top frame.
	/// </summary>
	public void removeObjectFromModel(XModule xmodule) {
		this.xmodules.Remove(xmodule);
		XModule parent = getObjectFromModel(xmodule.getConfiguration().getXMOParentID());
		if (parent != null) {
			parent.getConfiguration().getTopChildren().Remove(xmodule.getID());
		}
	}

	/// <summary>
	/// Puts a redrawn frame in the place of the frame with the same id; a selected frame stays
	/// selected.
	/// </summary>
	public void replaceObjectInModel(XModule xmodule) {
		for (int i = 0; i < this.xmodules.Count; i++) {
			if (((XModule)this.xmodules[i]).getID().Equals(xmodule.getID())) {
				if (this.selectedObject == this.xmodules[i]) {
					this.selectedObject = xmodule;
				}
				this.xmodules[i] = xmodule;
			}
		}
	}

	/// <summary>
	/// The frame with that id, or null.
	/// </summary>
	public XModule getObjectFromModel(string id) {
		foreach (XModule xmodule in this.xmodules) {
			if (xmodule.getID().Equals(id)) {
				return xmodule;
			}
		}
		return null;
	}

	public XModule[] getAllXModules() {
		return (XModule[])this.xmodules.ToArray(typeof(XModule));
	}

	public void setSelectedObject(XModule xmodule) {
		this.selectedObject = xmodule;
	}

	public XModule getSelectedObject() {
		return this.selectedObject;
	}

	public bool hasSelectedObject() {
		return this.selectedObject != null;
	}

	public void clearSelectedObject() {
		this.selectedObject = null;
	}

	public bool isBuilding() {
		return this.building;
	}

	public void takeBuildingSemaphor() {
		this.building = true;
	}

	public void releaseBuildingSemaphor() {
		this.building = false;
	}

	public ApplicationMode getApplicationMode() {
		return this.applicationMode;
	}

	public void setApplicationMode(ApplicationMode applicationMode) {
		this.applicationMode = applicationMode;
	}

	public bool isSketchMode() {
		return this.applicationMode == ApplicationMode.Sketch;
	}

	public MultiMap getAccessories() {
		return this.accessories;
	}

	/// <summary>
	/// Rebuilds the map from each frame id to the ids it is paired with, both ways, each once.
	/// </summary>
	public void updateXModuleClusterMap(CollissionPair[] pairs) {
		this.xModuleClusterMap = new Hashtable();
		foreach (CollissionPair pair in pairs) {
			addToClusterMap(pair.getXModule1().getID(), pair.getXModule2().getID());
			addToClusterMap(pair.getXModule2().getID(), pair.getXModule1().getID());
		}
	}

	private void addToClusterMap(string id, string pairedID) {
		if (!this.xModuleClusterMap.ContainsKey(id)) {
			this.xModuleClusterMap.Add(id, new ArrayList());
		}
		ArrayList ids = (ArrayList)this.xModuleClusterMap[id];
		if (!ids.Contains(pairedID)) {
			ids.Add(pairedID);
		}
	}

	public Hashtable getXModuleClusterMap() {
		return this.xModuleClusterMap;
	}

	/// <summary>
	/// The objects the render pass made; RenderSketch destroys them.
	/// </summary>
	public static ArrayList getRenderedObjectsList() {
		return renderedObjects;
	}
}
