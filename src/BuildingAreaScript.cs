using UnityEngine;

/// <summary>
/// Placed in the building level: applies the wizard's choices, lets new frames be drawn on the
/// floor and switches between the sketch and the rendered view.
/// </summary>
public class BuildingAreaScript : MonoBehaviour {

	private XModuleBuilder xmoduleBuilder = new XModuleBuilder();

	private void Start() {
		Configuration.setup();
		ListOfMaterials.updateGUIContent();
	}

	private void Update() {
		this.xmoduleBuilder.update();
	}

	/// <summary>
	/// The mode is set before the scene is redrawn, as drawXModule reads it. While the rendered
	/// view shows, the sketch's clicks and shortcuts are off.
	/// </summary>
	private void OnGUI() {
		if (!GUI.Button(new Rect(Screen.width - 110, 10, 100, 30), Configuration.getRenderButtonText())) {
			return;
		}
		if (GlobalAbstraction.instance.isSketchMode()) {
			GlobalAbstraction.instance.setApplicationMode(GlobalAbstraction.ApplicationMode.Render);
			Rendition.RenderSceneWithRealXModules();
			Mouse.disable = true;
		} else {
			GlobalAbstraction.instance.setApplicationMode(GlobalAbstraction.ApplicationMode.Sketch);
			Rendition.RenderSketch();
			Mouse.disable = false;
		}
	}
}
