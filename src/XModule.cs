using UnityEngine;

/// <summary>
/// A drawn frame: the parts under its parent object and the configuration it was drawn from.
/// </summary>
public class XModule {

	// Each part's object is named by one of these and gets the script "<name>Script".
	public const string LOWER_LEFT_CORNER_CONST = "LowerLeftCorner";
	public const string LOWER_RIGHT_CORNER_CONST = "LowerRightCorner";
	public const string UPPER_LEFT_CORNER_CONST = "UpperLeftCorner";
	public const string UPPER_RIGHT_CORNER_CONST = "UpperRightCorner";
	public const string BOTTOM_CONST = "Bottom";
	public const string TOP_CONST = "Top";
	public const string LEFT_CONST = "Left";
	public const string RIGHT_CONST = "Right";
	public const string CANVAS_CONST = "Canvas";
	public const string COLUMN_CONST1 = "Column1";
	public const string COLUMN_CONST2 = "Column2";
	// The connector objects keep their prefab's name.
	public static readonly string HORIZONTAL_CONNECTOR_CONST = Configuration.HORIZONTAL_CONNECTOR;
	public static readonly string VERTICAL_CONNECTOR_CONST = Configuration.VERTICAL_CONNECTOR;

	private GameObject parent;
	private GameObject renderingParent;
	private Cube lowerLeftCube;
	private Cube lowerRightCube;
	private Cube upperLeftCube;
	private Cube upperRightCube;
	private Segment bottomSegment;
	private Segment topSegment;
	private Segment leftSegment;
	private Segment rightSegment;
	private Segment columnSegment1;
	private Segment columnSegment2;
	private Canvas canvasFront;
	private Canvas canvasBack;
	private GameObject textFront;
	private GameObject textBack;
	private float rotationAngle;
	private XModuleConfiguration configuration;

	/// <summary>
	/// Parts the configuration records as removed are removed again here, so a redraw leaves
	/// them out.
	/// </summary>
	public XModule(GameObject parent, Cube lowerLeftCube, Cube lowerRightCube, Cube upperLeftCube, Cube upperRightCube,
			Segment bottomSegment, Segment topSegment, Segment leftSegment, Segment rightSegment,
			Canvas canvasFront, Canvas canvasBack, GameObject textFront, GameObject textBack,
			float rotationAngle, XModuleConfiguration configuration) {
		this.parent = parent;
		this.lowerLeftCube = lowerLeftCube;
		this.lowerRightCube = lowerRightCube;
		this.upperLeftCube = upperLeftCube;
		this.upperRightCube = upperRightCube;
		this.bottomSegment = bottomSegment;
		this.topSegment = topSegment;
		this.leftSegment = leftSegment;
		this.rightSegment = rightSegment;
		this.canvasFront = canvasFront;
		this.canvasBack = canvasBack;
		this.textFront = textFront;
		this.textBack = textBack;
		this.rotationAngle = rotationAngle;
		this.configuration = configuration;

		if (!configuration.hasBottomElement()) {
			this.removeBottom();
		}
		if (!configuration.hasCanvasElement()) {
			this.removeCanvas();
		}
	}

	public string getID() {
		return this.configuration.getID();
	}

	public GameObject getParent() {
		return this.parent;
	}

	public XModuleConfiguration getConfiguration() {
		return this.configuration;
	}

	public ObjectCoordinate getObjectCoordinate() {
		return this.configuration.getObjectCoordinate();
	}

	/// <summary>
	/// The angle in degrees the frame was turned about its starting point (around y).
	/// </summary>
	public float getRotationAngle() {
		return this.rotationAngle;
	}

	public Cube getLowerLeftCube() {
		return this.lowerLeftCube;
	}

	public Cube getLowerRightCube() {
		return this.lowerRightCube;
	}

	public Cube getUpperLeftCube() {
		return this.upperLeftCube;
	}

	public Cube getUpperRightCube() {
		return this.upperRightCube;
	}

	/// <summary>
	/// Null for a frame standing on another frame, or once removed.
	/// </summary>
	public Segment getBottomSegment() {
		return this.bottomSegment;
	}

	public Segment getTopSegment() {
		return this.topSegment;
	}

	public Segment getLeftSegment() {
		return this.leftSegment;
	}

	public Segment getRightSegment() {
		return this.rightSegment;
	}

	public Segment getColumnSegment1() {
		return this.columnSegment1;
	}

	public void setColumnSegment1(Segment columnSegment1) {
		this.columnSegment1 = columnSegment1;
	}

	public Segment getColumnSegment2() {
		return this.columnSegment2;
	}

	public void setColumnSegment2(Segment columnSegment2) {
		this.columnSegment2 = columnSegment2;
	}

	public Canvas getCanvasFront() {
		return this.canvasFront;
	}

	public Canvas getCanvasBack() {
		return this.canvasBack;
	}

	public GameObject get3DTextFront() {
		return this.textFront;
	}

	public GameObject get3DTextBack() {
		return this.textBack;
	}

	public void addTopChild(string id) {
		this.configuration.getTopChildren().Add(id);
	}

	/// <summary>
	/// An empty child of the parent, made on first use, that holds the rendered parts so they turn
	/// with the parent.
	/// </summary>
	public GameObject getRenderingParent() {
		if (this.renderingParent == null) {
			this.renderingParent = new GameObject();
			this.renderingParent.transform.parent = this.parent.transform;
		}
		return this.renderingParent;
	}

	/// <summary>
	/// Destroys the bottom beams and connectors, and the configuration keeps them away.
	/// </summary>
	public void removeBottom() {
		if (this.bottomSegment != null) {
			this.bottomSegment.destroy();
			this.bottomSegment = null;
		}
		this.configuration.removeBottomElement();
	}

	/// <summary>
	/// Destroys both banners with their labels, and the configuration keeps them away.
	/// </summary>
	public void removeCanvas() {
		if (this.canvasFront != null) {
			this.canvasFront.destroy();
		}
		if (this.canvasBack != null) {
			this.canvasBack.destroy();
		}
		this.canvasFront = null;
		this.canvasBack = null;
		this.textFront = null;
		this.textBack = null;
		this.configuration.removeCanvasElement();
	}
}
