/*
 * Holds three points of an upright rectangle: a starting point, a width point along the base and a
 * height point above the width point. Distances are reported in rounded tenths of a world unit,
 * with the module size added or removed for outer and inner measures, and are turned into metric
 * or US text. Unset points hold a 1e9 sentinel in every component.
 */
using UnityEngine;
using System.Xml;

public class ObjectCoordinate {
	
	private const float clearValue = 1e9f;
	
	private Vector3 startingPoint = new Vector3();
	private Vector3 widthPoint = new Vector3();
	private Vector3 heightPoint = new Vector3();
	
	public ObjectCoordinate() {
		this.clearModel();
	}
	
	public ObjectCoordinate(Vector3 startingPoint, Vector3 widthPoint, Vector3 heightPoint) {
		this.clearModel();
		
		this.updateStartingPointVector(startingPoint);
		this.updateWidthPointVector(widthPoint);
		this.updateHeightPointVector(heightPoint);
	}

	public void clearModel() {
		this.clearVector(ref this.startingPoint);
		this.clearVector(ref this.widthPoint);
		this.clearVector(ref this.heightPoint);
	}
	
	private void clearVector(ref Vector3 vector3) {
		vector3.x = clearValue;
		vector3.y = clearValue;
		vector3.z = clearValue;
	}
	
	private void updateStartingPointVector(Vector3 coordinate) {
		this.startingPoint.x = coordinate.x;
		this.startingPoint.y = coordinate.y;
		this.startingPoint.z = coordinate.z;			
	}
	
	private void updateWidthPointVector(Vector3 coordinate) {
		this.widthPoint.x = coordinate.x;
		this.widthPoint.y = coordinate.y;
		this.widthPoint.z = coordinate.z;			
	}
	
	private void updateHeightPointVector(Vector3 coordinate) {
		this.heightPoint.x = coordinate.x;
		this.heightPoint.y = coordinate.y;
		this.heightPoint.z = coordinate.z;			
	}

	public void setStartingPoint(Vector3 startingPoint) {
		this.updateStartingPointVector (startingPoint);
	}

	public void setWidthPoint(Vector3 widthPoint) {
		this.updateWidthPointVector (widthPoint);
	}

	public void setHeightPoint(Vector3 heightPoint) {
		this.updateHeightPointVector (heightPoint);
	}

	public Vector3 getStartingPoint() {
		return this.startingPoint;
	}
	
	public Vector3 getWidthPoint() {
		return this.widthPoint;
	}
	
	public Vector3 getHeightPoint() {
		return this.heightPoint;
	}

	public float getWidth() => getWidth(this.startingPoint, this.widthPoint);
	public float getWidthInnerMeasures() => getWidthInnerMeasures(this.startingPoint, this.widthPoint);

	public float getHeight() => getHeight(this.widthPoint, this.heightPoint);
	public float getHeigthInnerMeasures() => getHeightInnerMeasures(this.widthPoint, this.heightPoint);

	/// <summary>
	/// Moves the start, shifts the width point by the same offset, and puts the height point above
	/// the new width point at its old y: start (0,0,0), width (3,0,0), height (3,2,0) moved to
	/// (1,0,1) give width (4,0,1) and height (4,2,1).
	/// </summary>
	public void translate(Vector3 newStartingPosition) {
		this.widthPoint = this.widthPoint - this.startingPoint + newStartingPosition;
		this.startingPoint = newStartingPosition;
		this.heightPoint = new Vector3(this.widthPoint.x, this.heightPoint.y, this.widthPoint.z);
	}
	/// <summary>
	/// Places the width point along +x, so the base spans
	/// MIN_DISTANCE_BETWEEN_XMODULE_PILLARS_CROSSWIRE tenths.
	/// </summary>
	public void calculateMinWidthPoint() {
		this.widthPoint = new Vector3(this.startingPoint.x + Configuration.MIN_DISTANCE_BETWEEN_XMODULE_PILLARS_CROSSWIRE/10f, this.startingPoint.y, this.startingPoint.z);
	}

	/// <summary>
	/// US text takes one off each inner measure, divides it by the exact US constant and rounds it,
	/// while metric text prints the inner measures as they are, height first.
	/// </summary>
	public string getDimensionsAsString() {
		if (StartupWizard.us)
		{
			float height = (getHeigthInnerMeasures() - 1) / Configuration.US_MEASURES_EXACT_CONSTANT;
			float width = (getWidthInnerMeasures() - 1) / Configuration.US_MEASURES_EXACT_CONSTANT;
			return (Mathf.Round(height) + " x " + Mathf.Round(width) + "\"");
		}
		else return (getHeigthInnerMeasures() + " x " + getWidthInnerMeasures()) + " cm";
	}
	
	public override string ToString() {
		return "StartingPoint: " + this.startingPoint + " WidthPoint: " + this.widthPoint + 
				" HeigthPoint: " + this.heightPoint;
	}
	
	/// <summary>
	/// Distances are scaled to tenths and rounded before the module size is applied, so 2.96 units
	/// gives 30; outer width adds the size once, plain height leaves it out, and inner height
	/// subtracts it twice.
	/// </summary>
	public static float getWidthInnerMeasures(Vector3 start, Vector3 width) {
		return Mathf.Round(Vector3.Distance(start, width) * 10) - Configuration.CURRENT_MODULE_SIZE;
	}

	public static float getWidth(Vector3 start, Vector3 width) {
		return Mathf.Round(Vector3.Distance(start, width) * 10) + Configuration.CURRENT_MODULE_SIZE;
	}

	public static float getHeight(Vector3 width, Vector3 height) {
		return Mathf.Round(Vector3.Distance(width, height) * 10);
	}
	
	public static float getHeightInnerMeasures(Vector3 width, Vector3 height) {
		return Mathf.Round(Vector3.Distance(width, height) * 10) - 2*Configuration.CURRENT_MODULE_SIZE;
	}
	
	/// <summary>
	/// Reports outer width and plain height, converted with US_MEASURES_CONSTANT rather than the
	/// exact constant, and drops the height line only when height equals Vector3.zero exactly.
	/// </summary>
	public static string getDimensionsAsString(Vector3 start, Vector3 width, Vector3 height) {
		
		float wDist = getWidth(start, width);
		float hDist = getHeight(width, height);
		string units = " cm";
		if(StartupWizard.us)
		{
			units = "\"";
			wDist = Mathf.Round(wDist / Configuration.US_MEASURES_CONSTANT);
			hDist = Mathf.Round(hDist / Configuration.US_MEASURES_CONSTANT);
		}

		string output = "Width: " + wDist + units;
		if (!height.Equals(Vector3.zero)) {
			output += ("\nHeight: " + hDist + units);
		}
		
		return output;
	}

	/// <summary>
	/// Performs the same move as the instance translate, but returns a new object.
	/// </summary>
	public static ObjectCoordinate translate(Vector3 startingPoint, Vector3 widthPoint, Vector3 heightPoint, Vector3 newStartingPosition) {
		Vector3 newWidthPoint = widthPoint - startingPoint + newStartingPosition;
		Vector3 newHeightPoint = new Vector3(newWidthPoint.x, heightPoint.y, newWidthPoint.z);
		return new ObjectCoordinate(newStartingPosition, newWidthPoint, newHeightPoint);
	}

	/// <summary>
	/// Writes the three points in fixed order inside one ObjectCoordinate element.
	/// </summary>
	public void writeToXml(XmlWriter writer) {
		writer.WriteStartElement("ObjectCoordinate");
		XMLUtils.writeVector3(writer, startingPoint, "StartingPoint");
		XMLUtils.writeVector3(writer, widthPoint, "WidthPoint");
		XMLUtils.writeVector3(writer, heightPoint, "HeightPoint");
		writer.WriteEndElement();
	}
}
