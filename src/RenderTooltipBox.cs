/*
 * Draws a 250x90 text box 30 pixels right of the cursor, turning y from a bottom-origin screen
 * position into GUI's top-origin coordinates.
 */
using UnityEngine;

public class RenderTooltipBox {

	private static GUIContent content = new GUIContent();
	
	private static GUIStyle guiStyle = GUI.skin.box;

	public static void renderTextBox (Vector3 mousePosition, string textToDisplay) {	
		content.text = textToDisplay;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Box (new Rect(mousePosition.x + 30, Screen.height - mousePosition.y, 250, 90), content);
	}
}
