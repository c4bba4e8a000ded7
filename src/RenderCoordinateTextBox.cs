using UnityEngine;

/// <summary>
/// Shows the dimensions of the frame being built next to the mouse.
/// </summary>
public class RenderCoordinateTextBox : MonoBehaviour {

	private static string text = string.Empty;

	public static void renderCoordinateTextBox(Vector3 start, Vector3 width, Vector3 height) {
		text = ObjectCoordinate.getDimensionsAsString(start, width, height);
	}

	private void OnGUI() {
		if (GlobalAbstraction.instance.isBuilding()) {
			RenderTooltipBox.renderTextBox(Input.mousePosition, text);
		}
	}
}
