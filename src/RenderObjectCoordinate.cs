/*
 * Singleton that draws guide lines for an ObjectCoordinate on the shared line renderers from
 * Configuration: renderLines uses the first five, renderLine only the first, and clearLines
 * empties all of them.
 */
using UnityEngine;

public class RenderObjectCoordinate {
	
	private RenderObjectCoordinate(){}
	
	public static RenderObjectCoordinate instance = new RenderObjectCoordinate();
	
	public void renderLines(ObjectCoordinate objectCoordinate) {
		this.renderLines(objectCoordinate.getStartingPoint(), objectCoordinate.getWidthPoint(), objectCoordinate.getHeightPoint());
	}
	
	public void renderLines(Vector3 startingPoint, Vector3 widthPoint, Vector3 heightPoint) {
		GameObject[] lineRenderers = Configuration.getLineRenderers();
		
		Vector3 thirdPoint = new Vector3(startingPoint.x, heightPoint.y, startingPoint.z);
		DrawLines.drawLine(lineRenderers[0], startingPoint, widthPoint);
		DrawLines.drawLine(lineRenderers[1], widthPoint, heightPoint);
		DrawLines.drawLine(lineRenderers[2], heightPoint, startingPoint);

		DrawLines.drawLine(lineRenderers[3], startingPoint, thirdPoint);
		DrawLines.drawLine(lineRenderers[4], thirdPoint, heightPoint);
	}

	public void renderLine(Vector3 from, Vector3 to)
	{
		GameObject[] lineRenderers = Configuration.getLineRenderers();
		DrawLines.drawLine(lineRenderers[0], from, to);
	}

	public void clearLines() {
		GameObject[] lineRenderers = Configuration.getLineRenderers();
		for (int i = 0; i < lineRenderers.Length; i++) {
			DrawLines.clearLines(lineRenderers[i]);
		}	
	}	
}
