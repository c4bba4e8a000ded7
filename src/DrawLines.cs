using UnityEngine;

public class DrawLines {

	/// <summary>
	/// The object's LineRenderer shows the one line from-to.
	/// </summary>
	public static void drawLine(GameObject lineObject, Vector3 from, Vector3 to) {
		LineRenderer lineRenderer = (LineRenderer)lineObject.GetComponent("LineRenderer");
		lineRenderer.SetVertexCount(2);
		lineRenderer.SetPosition(0, from);
		lineRenderer.SetPosition(1, to);
	}

	public static void clearLines(GameObject lineObject) {
		((LineRenderer)lineObject.GetComponent("LineRenderer")).SetVertexCount(0);
	}
}
