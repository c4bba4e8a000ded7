using UnityEngine;
using System.Collections;

public class XSketchUtil {

	/// <summary>
	/// Destroys every frame's objects and draws it again from its configuration, keeping its id,
	/// its place in the model and the selection.
	/// </summary>
	public static void updateFlow() {
		foreach (XModule old in GlobalAbstraction.instance.getAllXModules()) {
			Object.Destroy(old.getParent());
			GlobalAbstraction.instance.replaceObjectInModel(GraphicUtils.drawXModule(old.getConfiguration()));
		}
		updateFlowWithoutRedrawing();
	}

	/// <summary>
	/// On the frames as they are: replaces the columns of an earlier pass, puts the stored
	/// connector places back, sets the feet and updates the list of materials.
	/// </summary>
	public static void updateFlowWithoutRedrawing() {
		XModule[] xmodules = GlobalAbstraction.instance.getAllXModules();
		foreach (XModule xmodule in xmodules) {
			if (xmodule.getColumnSegment1() != null) {
				xmodule.getColumnSegment1().destroy();
			}
			if (xmodule.getColumnSegment2() != null) {
				xmodule.getColumnSegment2().destroy();
			}
			xmodule.setColumnSegment1(null);
			xmodule.setColumnSegment2(null);
		}
		Hashtable columns = ColumnUtil.DetectColumns();
		ColumnUtil.CollisionAlgorithm(columns);
		GraphicUtils.recalculateConnector(xmodules);
		FootUtil.IdentifyAndSetFeetOnXModules(columns);
		ListOfMaterials.updateGUIContent();
	}
}
