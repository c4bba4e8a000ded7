using UnityEngine;
using System.Collections;

/// <summary>
/// What a frame is drawn from and what survives a redraw: its points, ids, banner letters, top
/// children, removed parts and the connector places set by dragging.
/// </summary>
public class XModuleConfiguration {

	private static int idCounter = 0;

	private ObjectCoordinate objectCoordinate;
	private string id;
	private string xmoParentID;
	private string textFrontID;
	private string textBackID;
	private ArrayList topChildren = new ArrayList();
	private bool bottomRemoved = false;
	private bool canvasRemoved = false;

	private Vector3[] bottomConnectorPositions = new Vector3[0];
	private Vector3[] topConnectorPositions = new Vector3[0];
	private Vector3[] leftConnectorPositions = new Vector3[0];
	private Vector3[] rightConnectorPositions = new Vector3[0];
	private Vector3[] column1ConnectorPositions = null;
	private Vector3[] column2ConnectorPositions = null;

	/// <summary>
	/// A null id is replaced by a new one, unique in the run. xmoParentID is the id of the frame
	/// this one stands on, or null for a frame on the floor.
	/// </summary>
	public XModuleConfiguration(ObjectCoordinate objectCoordinate, string id, string xmoParentID, string textFrontID, string textBackID) {
		if (id == null) {
			idCounter++;
			id = "XModule" + idCounter;
		}
		this.objectCoordinate = objectCoordinate;
		this.id = id;
		this.xmoParentID = xmoParentID;
		this.textFrontID = textFrontID;
		this.textBackID = textBackID;
	}

	public string getID() {
		return this.id;
	}

	public ObjectCoordinate getObjectCoordinate() {
		return this.objectCoordinate;
	}

	public string getXMOParentID() {
		return this.xmoParentID;
	}

	public string getTextFrontID() {
		return this.textFrontID;
	}

	public void setTextFrontID(string textFrontID) {
		this.textFrontID = textFrontID;
	}

	public string getTextBackID() {
		return this.textBackID;
	}

	public void setTextBackID(string textBackID) {
		this.textBackID = textBackID;
	}

	/// <summary>
	/// The ids of the frames stacked on this one.
	/// </summary>
	public ArrayList getTopChildren() {
		return this.topChildren;
	}

	/// <summary>
	/// True while the frame has bottom beams: it stands on no other frame (as drawXModule decides)
	/// and they were not removed.
	/// </summary>
	public bool hasBottomElement() {
		return (this.xmoParentID == null || this.xmoParentID.Equals(string.Empty) || this.xmoParentID.Equals(" ")) && !this.bottomRemoved;
	}

	public void removeBottomElement() {
		this.bottomRemoved = true;
	}

	public bool hasCanvasElement() {
		return !this.canvasRemoved;
	}

	public void removeCanvasElement() {
		this.canvasRemoved = true;
	}

	public Vector3[] getBottomConnectorPositions() {
		return this.bottomConnectorPositions;
	}

	public void setBottomConnectorPositions(Vector3[] positions) {
		this.bottomConnectorPositions = positions;
	}

	public Vector3[] getTopConnectorPositions() {
		return this.topConnectorPositions;
	}

	public void setTopConnectorPositions(Vector3[] positions) {
		this.topConnectorPositions = positions;
	}

	public Vector3[] getLeftConnectorPositions() {
		return this.leftConnectorPositions;
	}

	public void setLeftConnectorPositions(Vector3[] positions) {
		this.leftConnectorPositions = positions;
	}

	public Vector3[] getRightConnectorPositions() {
		return this.rightConnectorPositions;
	}

	public void setRightConnectorPositions(Vector3[] positions) {
		this.rightConnectorPositions = positions;
	}

	/// <summary>
	/// Null until a column connector was dragged.
	/// </summary>
	public Vector3[] getColumn1ConnectorPositions() {
		return this.column1ConnectorPositions;
	}

	public void setColumn1ConnectorPositions(Vector3[] positions) {
		this.column1ConnectorPositions = positions;
	}

	public Vector3[] getColumn2ConnectorPositions() {
		return this.column2ConnectorPositions;
	}

	public void setColumn2ConnectorPositions(Vector3[] positions) {
		this.column2ConnectorPositions = positions;
	}
}
