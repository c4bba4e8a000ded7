/*
 * Turns mouse screen positions into world points by raycasting from the first camera in
 * Camera.allCameras, snaps those points to the grid chosen by the static StartupWizard toggles,
 * and checks proposed positions against the scene collider, collisions and size limits. It also
 * builds the XModule object tree: a root GameObject, four corner cubes, segments made of modules
 * and connectors, and banner canvases with labels. Lengths arrive in centimetre values and are
 * divided by 10 to get scene units. Later, recalculateConnector reads the connector positions
 * stored in each XModule configuration and resizes the two modules on either side of each
 * connector so they meet at it, then rebuilds their dimension labels. StartupWizard's toggles must
 * be set before any call, since nearly every method branches on them.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Static helpers with no fields; every method except updateColors is static and works only on its
/// arguments, the scene and global settings.
/// </summary>
public class GraphicUtils{

    /// <summary>
    /// Casts a ray from the first camera through the mouse position and returns the transform of
    /// the nearest collider hit, or null when nothing is hit.
    /// </summary>
    public static Transform getTransformClickedOn(Vector3 mousePosition){
		if(Camera.allCameras!=null){
			Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray, out hit)){
				return hit.transform;
			}
		}

		return null;
	}


	/// <summary>
	/// Returns the point where the mouse ray meets the object named INVISIBLE_SCENE_CONST, taking
	/// the first such entry in the RaycastAll array. Vector3.zero means no point was found, and the
	/// check methods below treat zero as an invalid position.
	/// </summary>
	public static Vector3 findXZMousePositionOnScene(Vector3 mousePosition){
		if(Camera.allCameras!=null){
			Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);
			RaycastHit[] hits = Physics.RaycastAll(ray);

			// When the ray passes through four or more colliders, the method returns zero even if
			// the scene object is among them. findXZMousePositionOnSceneThroughAllObjects is the
			// variant without this cap.
			if(hits!=null && hits.Length>0 && hits.Length<4){

				for (int i=0; i<hits.Length; i++){
					if(hits[i].transform.name.Equals(Configuration.INVISIBLE_SCENE_CONST)){
						return hits[i].point;
					}
				}
				
			}
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Same search as findXZMousePositionOnScene, but any number of hits is scanned, so the scene
	/// point is found even when other objects lie on the ray.
	/// </summary>
	public static Vector3 findXZMousePositionOnSceneThroughAllObjects(Vector3 mousePosition){
		if(Camera.allCameras!=null){
			Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);
			RaycastHit[] hits = Physics.RaycastAll(ray);

			if(hits!=null && hits.Length>0){
				for (int i=0; i<hits.Length; i++){
					if(hits[i].transform.name.Equals(Configuration.INVISIBLE_SCENE_CONST)){
						return hits[i].point;
					}
				}
				
			}
		}
		return Vector3.zero;
	}


	/// <summary>
	/// Intersects the mouse ray with a plane through origin, point and a third reference point,
	/// returning the hit point or zero if the ray misses the plane.
	/// </summary>
	public static Vector3 calculatePosInWorldCoordWithPlaneRotation (Vector3 origin, Vector3 point, Vector3 mousePosition){
		
		// The reference point starts 10 units along +x from origin. For example, origin (5,0,3)
		// gives (15,0,3).
		Vector3 pointOnXAxis = new Vector3(origin.x+10,origin.y, origin.z);
		
		Vector3 eulerAnglesCamera = Camera.allCameras[0].transform.rotation.eulerAngles; //4 point rotation of the plane

		// Multiplying a quaternion by a position rotates it about the world origin, not about
		// origin, so the third plane point follows the camera's rotation.
		Vector3 fourPointAfterRotation = Quaternion.Euler(eulerAnglesCamera) * pointOnXAxis;
		
		

		Plane plane = new Plane();
		plane.Set3Points(origin, point, fourPointAfterRotation);

		Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);


		// Plane.Raycast returns false when the ray is parallel to the plane or points away from
		// it; the method then falls through to zero.
		float dist = -1;
		if(plane.Raycast(ray, out dist)){
			return ray.GetPoint(dist);
			
		}
		return Vector3.zero;
	}
	
	/// <summary>
	/// The third point sits 10 units straight above origin, so the plane is vertical and contains
	/// the line from origin to point. findSnappedYPosition reads the height the mouse points at on
	/// this plane.
	/// </summary>
	public static Vector3 calculatePosInWorldCoord (Vector3 origin, Vector3 point, Vector3 mousePosition){
		
		Plane plane = new Plane();
		Vector3 fourPoint = new Vector3(origin.x,origin.y+10,origin.z);
		plane.Set3Points(origin, point, fourPoint);

		Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);


		float dist = -1;
		if(plane.Raycast(ray, out dist)){
			return ray.GetPoint(dist);
			
		}
		return Vector3.zero;
	}
	
	/// <summary>
	/// Uses the ObjectCoordinate's starting, width and height points as the three plane points, so
	/// the mouse is projected onto the face of the frame itself.
	/// </summary>
	public static Vector3 findPositionOnFakePlane(ObjectCoordinate oc, Vector3 mousePosition){
		Plane plane = new Plane(oc.getStartingPoint(), oc.getWidthPoint(), oc.getHeightPoint());
		
		Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);
		
		
		float dist = -1;
		if(plane.Raycast(ray, out dist)){
			return ray.GetPoint(dist);
			
		}
		return Vector3.zero;
	}
	
	/// <summary>
	/// Snaps only y and keeps x and z. In 10x10, y rounds to the nearest whole number with halves
	/// going up: 3.5 gives 4 and 3.49 gives 3.
	/// </summary>
	public static Vector3 snapY(Vector3 origin){
		float coordinate = 0f;
		if(StartupWizard.toggle10x10){
			float decimalPlace = origin.y- Mathf.Floor(origin.y);
			coordinate = (decimalPlace >= 0.5)? Mathf.Ceil(origin.y) :Mathf.Floor(origin.y);
		}else{
			//in 20x20
			float mod = origin.y % 2;
			float res = 0f;
			if(mod >=1){
				res = origin.y -mod +2;
			}else{
				res = origin.y -mod;
			}
			
			coordinate = res;
		}
		return new Vector3(origin.x, coordinate, origin.z);
	}
	
	
	/// <summary>
	/// Both snap3D overloads only forward to the matching snap3DBetweenGridLines overload.
	/// </summary>
	public static Vector3 snap3D (Vector3 origin){
		return snap3DBetweenGridLines(origin);
	}
	
	public static Vector3 snap3D (Vector3 origin, Vector3 startingPoint, float distance){
		return snap3DBetweenGridLines(origin, startingPoint, distance);
	}
	
	/// <summary>
	/// Snaps only x, using snapCoordinate, so the parity of the result depends on the width slider
	/// in 20x20 mode.
	/// </summary>
	public static Vector3 snapX(Vector3 origin){
		float coordinate = snapCoordinate(origin.x);
		return new Vector3(coordinate,origin.y, origin.z);
	}
	
	/// <summary>
	/// Snaps only z. 10x10 uses the same half-up rounding as snapY.
	/// </summary>
	public static Vector3 snapZ(Vector3 origin){
		float coordinate = 0f;
		float z = origin.z;
		
		if(StartupWizard.toggle10x10){
			float decimalPlace = z- Mathf.Floor(z);
			coordinate = (decimalPlace >= 0.5)? Mathf.Ceil(z) :Mathf.Floor(z);
		}else{
			float mod = z % 2;
			// Subtracting 1 shifts the target in 20x20 to odd values. For example, 5.3 gives mod
			// 0.3 and result 5, while 4.7 gives mod -0.3 and result 5.
			mod--;
			// A shifted remainder of magnitude 1 or more means the nearest odd value lies one step
			// of 2 further, in the direction of z's sign. For example, 6.2 gives mod -0.8 and
			// result 7, and -3.3 gives mod -2.3 and result -2.3-(-2.3)... that is, -3.3+2.3-2 =
			// -3.
			if(Mathf.Abs(mod)>=1){
				if(z>0){
					coordinate = z-mod+2;	
				}
				else{
					coordinate = z-mod-2;	
				}
			}else{
				coordinate = z-mod;	
			}
		}
		
		return new Vector3(origin.x, origin.y, coordinate);
	}
	
	/// <summary>
	/// Shared rounding for x. In 10x10 it rounds half up to a whole number. In 20x20 it snaps to
	/// even values when the width slider is even and to odd values when it is odd.
	/// </summary>
	private static float snapCoordinate(float coordinate){
		if(StartupWizard.toggle10x10){
			float decimalPlace = coordinate- Mathf.Floor(coordinate);
			return (decimalPlace >= 0.5)? Mathf.Ceil(coordinate) :Mathf.Floor(coordinate);
		}else{
			float mod = coordinate % 2;
			float coord = 0f;
			
			// With an odd width, the decrement makes this behave like snapZ: x 4.7 snaps to 5.
			// With an even width, x 4.7 has remainder 0.7 and snaps to 4, while 5.3 snaps to 6.
			if(StartupWizard.getWidthSliderValue() % 2 != 0f){
				mod--;	
			}
			
			if(Mathf.Abs(mod)>=1){
				if(coordinate>0){
					coord = coordinate-mod+2;	
				}
				else{
					coord = coordinate-mod-2;	
				}
			}else{
				coord = coordinate-mod;	
			}
			return coord;
		}
	}
	
	/// <summary>
	/// Returns a cell centre on the ground, with y always 0. In 10x10 that is floor plus 0.5, so x
	/// 3.7 gives 3.5.
	/// </summary>
	public static Vector3 snap3DBetweenGridLines(Vector3 origin){
		float x = 0f;
		float z = 0f;
		if(StartupWizard.toggle10x10){
			x = Mathf.Floor(origin.x)+ 0.5f;
			z = Mathf.Floor(origin.z)+ 0.5f;
		}else if (StartupWizard.toggle20x20) {
			// In 20x20 the floored value is moved up by one whenever its parity equals the
			// slider's parity. For example, with width slider 6, x 4.3 floors to 4 and becomes 5;
			// with width slider 5, it stays 4. z is handled the same way against the length
			// slider.
			x = Mathf.Floor (origin.x);
			z = Mathf.Floor (origin.z);
			if (StartupWizard.getWidthSliderValue () % 2 == 0) {
				if (x % 2 == 0) {
					x++;
				}
			} else {
				if (x % 2 != 0) {
					x++;
				}
			}
			if (StartupWizard.getLengthSliderValue () % 2 == 0) {
				if (z % 2 == 0) {
					z++;
				}
			} else {
				if (z % 2 != 0) {
					z++;
				}
			}
		}else if(StartupWizard.toggle25x25){
		}
		
		return new Vector3(x,0f,z);
	}
	
	/// <summary>
	/// Snaps relative to a starting point when drawing from it. 10x10 returns the cell centre, as
	/// in the one-argument overload.
	/// </summary>
	public static Vector3 snap3DBetweenGridLines(Vector3 origin, Vector3 startingPoint, float distance){
		if(StartupWizard.toggle10x10){
			return new Vector3 (Mathf.Floor(origin.x)+ 0.5f, 0f, Mathf.Floor(origin.z)+ 0.5f);
		}else if(StartupWizard.toggle20x20){
			// In 20x20, mod is 0 or 1 for whole-number distances. The free coordinate is pushed
			// 2-mod units further away from the starting point, and the other coordinate is
			// rounded.
			float mod = distance % 2;
			// The exact float comparison of z picks movement along x. For example, with distance 5
			// (mod 1), an origin x of 8 right of a start at x 3 becomes 9. Otherwise movement is
			// along z, rounding x.
			if(origin.z == startingPoint.z){
				if(origin.x < startingPoint.x)
					return new Vector3(origin.x + mod -2,0f,Mathf.Round(origin.z));
				else
					return new Vector3(origin.x - mod +2,0f,Mathf.Round(origin.z));
			}
			else if(origin.z < startingPoint.z){
				return new Vector3(Mathf.Round(origin.x),0f, origin.z + mod -2);
			}
			else{
				return new Vector3(Mathf.Round(origin.x),0f, origin.z - mod +2);			
			}

		}else if(StartupWizard.toggle25x25){
		}
		return Vector2.zero;
	}
	
	/// <summary>
	/// Floors x and z and sets y to 0. The ceil branch applies only when float subtraction makes
	/// the fraction exactly 1. For a tiny negative value such as -1e-10, floor is -1 and x-(-1)
	/// rounds to 1, so ceil yields 0 instead of -1.
	/// </summary>
	public static Vector3 snap3DWithin10x10(Vector3 origin){
		float x = 0f;
		float y = 0f;
		float z = 0f;
		
		float decimalPlaceX = origin.x- Mathf.Floor(origin.x);
		float decimalPlaceZ = origin.z- Mathf.Floor(origin.z);
		x = (decimalPlaceX == 1)? Mathf.Ceil(origin.x) :Mathf.Floor(origin.x);
		z = (decimalPlaceZ == 1)? Mathf.Ceil(origin.z) :Mathf.Floor(origin.z);
		y=0f;
		return new Vector3(x, y, z);
	}
	
	/// <summary>
	/// Scales pos.x and pos.z by 1000 before comparing them with the bounds, so pos is read in
	/// units a thousand times smaller than the bounds. For example, pos.x 0.5 is tested as 500.
	/// Points exactly on an edge fail, and y is ignored.
	/// </summary>
	public static bool boundsCheckingXZ (Bounds bounds, Vector3 pos){
		
		if(pos.x*1000 > bounds.min.x && pos.x*1000 < bounds.max.x && pos.z*1000 > bounds.min.z && pos.z*1000 < bounds.max.z){
			return true;			
		}
		return false;
		
	}
	
	/// <summary>
	/// The height limit is inclusive. checkMinHeigthBounds multiplies both y values by 10 first, so
	/// they match the centimetre-based minimum-height constants.
	/// </summary>
	public static bool boundsCheckingY(float y, float yStartingPoint){
		if(StartupWizard.toggle10x10){
			return (y >= Configuration.MIN_HEIGHT_OF_XMODULE_CROSSWIRE + yStartingPoint);
		}
		else{
			
			return (y >= Configuration.MIN_HEIGHT_OF_XMODULE_TRUSSWIRE + yStartingPoint );
		}
	}
	
	
	/// <summary>
	/// Builds the whole frame as children of a new root placed at the starting point. Every piece
	/// is laid out along +x and +y from that point as if unrotated, and only at the end is the root
	/// turned about the starting point. Children must therefore be attached before
	/// rotateObjectXModule runs, or they would not follow the rotation.
	/// </summary>
	public static XModule drawXModule (XModuleConfiguration configuration){
		ObjectCoordinate oc = configuration.getObjectCoordinate();
		
		GameObject xmoduleGameObject = new GameObject();
		xmoduleGameObject.name = configuration.getID();
		xmoduleGameObject.transform.position = oc.getStartingPoint();
		
		// Converts centimetres to scene units. For example, a 200 cm width becomes 20.
		float width = oc.getWidth()/10;
		float height = oc.getHeight()/10;
		
		Canvas canvasFront = null;
		Canvas canvasBack = null;
		GameObject textFront =null;
		GameObject textBack = null;
		Vector3 cubeSize;
		float stampX;
		// stampX is the corner cube's edge length. The right and upper corners are offset by
		// width-stampX so their far faces end exactly at width and height. For example, with 10x10
		// and width 20, the lower right cube starts at x 19.
		if(StartupWizard.toggle10x10){
			cubeSize = new Vector3 (1,1,1);
			stampX = 1;
		}else{
			cubeSize = new Vector3 (2,2,2);
			stampX = 2;
		}
		
		Cube lowerLeftCorner = createCube (cubeSize,oc.getStartingPoint(), new Vector3(0,0,0), xmoduleGameObject.transform, XModule.LOWER_LEFT_CORNER_CONST);
		Cube upperLeftCorner = createCube (cubeSize,oc.getStartingPoint(), new Vector3(0,height-stampX,0), xmoduleGameObject.transform, XModule.UPPER_LEFT_CORNER_CONST);
		Cube lowerRightCorner = createCube (cubeSize,oc.getStartingPoint(), new Vector3(width-stampX,0,0), xmoduleGameObject.transform, XModule.LOWER_RIGHT_CORNER_CONST);
		Cube upperRightCorner = createCube (cubeSize,oc.getStartingPoint(), new Vector3(width-stampX,height-stampX,0), xmoduleGameObject.transform, XModule.UPPER_RIGHT_CORNER_CONST);
		
		
		// A bottom segment is built only when the parent ID is null, empty or a single space;
		// otherwise null is passed to XModule. recalculateConnector therefore checks the bottom
		// segment for null.
		Segment bottomSegment=null;
		string xmoID = configuration.getXMOParentID();
		if(xmoID==null || xmoID.Equals(string.Empty) || xmoID.Equals(" ")){
			bottomSegment = createSegment(oc, xmoduleGameObject, XModule.BOTTOM_CONST);
		}
		
		
		
		Segment topSegment = createSegment(oc, xmoduleGameObject, XModule.TOP_CONST);
		
		Segment rightSegment = createSegment(oc, xmoduleGameObject, XModule.RIGHT_CONST);
		
		Segment leftSegment = createSegment(oc, xmoduleGameObject, XModule.LEFT_CONST);
		
		// stampForCanvas offsets the banner by one profile size in x and y, so it starts inside
		// the frame next to the lower left corner.
		float stampForCanvas;
		if(StartupWizard.toggle10x10){
			stampForCanvas = 1;
		}else{
			stampForCanvas = 2;
		}
		
		
		// The front canvas is inset by BANNER_SPACER_SIZE, is 0.1 deep, and starts at z 0. It is
		// then turned 180 degrees about the vertical axis.
		canvasFront = createCanvas(new Vector3(width-Configuration.BANNER_SPACER_SIZE, height-Configuration.BANNER_SPACER_SIZE, 0.1f), oc.getStartingPoint(), new Vector3((stampForCanvas),(stampForCanvas),0), xmoduleGameObject.transform, XModule.CANVAS_CONST);
		canvasFront.getCanvas().transform.Rotate(Vector3.up, 180);
		
		// Canvas labels exist only in sketch mode; otherwise canvasBack, textFront and textBack
		// stay null in the returned XModule. Banner IDs are drawn from BannerIDSupplier only when
		// not yet set, so redrawing the same configuration keeps its labels.
		if(GlobalAbstraction.instance.isSketchMode()){
			//if BannerID is already set dont create anew
			if(configuration.getTextFrontID()==null)
				configuration.setTextFrontID(BannerIDSupplier.getNextID());
			
			textFront = createLabelOnBanner(configuration.getTextFrontID(), canvasFront.getCanvas(), true);
			
			// The back canvas sits at z stamp-0.1. In 10x10 it spans 0.9 to 1.0, flush with the
			// far face of the 1-deep frame, just as the front canvas spans 0 to 0.1.
			float z;
			if(StartupWizard.toggle10x10){
				z = 0.9f;	
			}else{
				z = 1.9f;				
			}
			canvasBack = createCanvas(new Vector3(width-Configuration.BANNER_SPACER_SIZE, height-Configuration.BANNER_SPACER_SIZE, 0.1f), oc.getStartingPoint(), new Vector3((stampForCanvas),(stampForCanvas),z), xmoduleGameObject.transform, XModule.CANVAS_CONST);

			if(configuration.getTextBackID()==null)
				configuration.setTextBackID(BannerIDSupplier.getNextID());
			
			textBack = createLabelOnBanner(configuration.getTextBackID(), canvasBack.getCanvas(), false);
		}
		
		// The returned angle is stored in the XModule, so it must be computed after the root holds
		// every child.
		float rotationAngle = GraphicUtils.rotateObjectXModule(oc, xmoduleGameObject.transform);
		
		return new XModule(xmoduleGameObject,lowerLeftCorner, lowerRightCorner,upperLeftCorner, upperRightCorner, bottomSegment, topSegment, leftSegment, rightSegment, canvasFront, canvasBack, textFront, textBack, rotationAngle, configuration);
	}
	
	/// <summary>
	/// Creates a black 3D text showing id and parents it to the canvas. Its world position is then
	/// set BANNER_LABEL_POSITION in front of or behind the canvas centre along world z. Because
	/// drawXModule rotates the root only afterwards, world z here is the frame's depth axis.
	/// </summary>
	private static GameObject createLabelOnBanner(string id, GameObject canvas, bool front){ //bool front - true, false - back side
		
		GameObject textCube = Configuration.create3DText();
		
		textCube.transform.parent = canvas.transform;
		
		TextMesh textMesh = (TextMesh)textCube.GetComponent("TextMesh");
		textMesh.text = id;
		
		textMesh.renderer.material.color = Color.black;
		
		if(front){
			textCube.transform.position = new Vector3(canvas.transform.position.x, canvas.transform.position.y, canvas.transform.position.z-Configuration.BANNER_LABEL_POSITION);
			
		}else{
			// The back label is turned 180 degrees so its text reads correctly from the back side.
			textCube.transform.Rotate(Vector3.up, 180);
			textCube.transform.position = new Vector3(canvas.transform.position.x, canvas.transform.position.y, canvas.transform.position.z+Configuration.BANNER_LABEL_POSITION);
		}
		
		return textCube;
	}
	
	/// <summary>
	/// Converts a scene-unit size to a centimetre label. For example, size 4 gives "40". In US mode
	/// the centimetre value is divided by US_MEASURES_CONSTANT and rounded again.
	/// </summary>
	private static GameObject createDimensionLabelOnGameObject(float size){
		
		GameObject label = Configuration.createModulesText();
		
		float length = Mathf.Round(size*10);
		if(StartupWizard.us)
			length = Mathf.Round(length / Configuration.US_MEASURES_CONSTANT);
		TextMesh textMesh = (TextMesh)label.GetComponent("TextMesh");
		 
		textMesh.text = length+string.Empty;
		
		return label;
	}
	
	/***
	* Create width, height, depth traits for inserted gameObject
	*/
	public static void createDimensionsOnGameObject(GameObject gameObject, Vector3 size, string name){
		// Forwards with a null ObjectCoordinate.
		createDimensionsOnGameObject(gameObject, size, name, null);
	}

	/// <summary>
	/// Adds dimension labels as children of gameObject. Left and right segments get four labels
	/// showing size.y, turned to run vertically; all other names get three labels showing size.x.
	/// Each label is placed spacer units off the object's world position along world axes before
	/// parenting, so the object should be axis-aligned when this runs.
	/// recalculateHorizontalConnectorZDir turns modules back for that reason.
	/// </summary>
	public static void createDimensionsOnGameObject(GameObject gameObject, Vector3 size, string name, ObjectCoordinate objectCoordinate){
		// The spacer is just over half the profile thickness, 0.6 for a 1-unit profile and 1.1 for
		// a 2-unit one, so labels sit just outside the faces.
		float spacer;
		if(Configuration.CURRENT_MODULE_SIZE == 10)
			spacer = 0.6f;
		else
			spacer = 1.1f;
		
		GameObject width;
		
		if(name.Equals(XModule.RIGHT_CONST) || name.Equals(XModule.LEFT_CONST)){
			width = createDimensionLabelOnGameObject(size.y);
			width.transform.Rotate(Vector3.forward, 90);
		}else{
			width = createDimensionLabelOnGameObject(size.x);
		}
		
		// The first label goes on the front face, at -z.
		width.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-spacer);
		width.transform.parent = gameObject.transform;
		
		
		GameObject widthNextPart;
		
		// The second label goes on a side face. For RIGHT it sits at -x, for LEFT at +x, and for
		// horizontal pieces on the top face at +y, laid flat by the 90 degree turn about the right
		// axis.
		if(name.Equals(XModule.RIGHT_CONST) || name.Equals(XModule.LEFT_CONST)){
			widthNextPart = createDimensionLabelOnGameObject(size.y);
			widthNextPart.transform.Rotate(Vector3.forward, 90);


			if (name.Equals (XModule.RIGHT_CONST)) {
				widthNextPart.transform.Rotate(Vector3.right, 90);
				widthNextPart.transform.position = new Vector3(gameObject.transform.position.x-spacer, gameObject.transform.position.y, gameObject.transform.position.z);
				widthNextPart.transform.parent = gameObject.transform;

			} else if (name.Equals (XModule.LEFT_CONST)) {
				widthNextPart.transform.Rotate(Vector3.right, -90);
				widthNextPart.transform.position = new Vector3(gameObject.transform.position.x+spacer, gameObject.transform.position.y, gameObject.transform.position.z);
				widthNextPart.transform.parent = gameObject.transform;
			}

		}else{
			widthNextPart = createDimensionLabelOnGameObject(size.x);
			
			
			widthNextPart.transform.Rotate(Vector3.right, 90);
			widthNextPart.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+spacer, gameObject.transform.position.z);
			widthNextPart.transform.parent = gameObject.transform;
		}
		
		
		GameObject width2;
		
		if(name.Equals(XModule.RIGHT_CONST) || name.Equals(XModule.LEFT_CONST)){
			width2 = createDimensionLabelOnGameObject(size.y);
			width2.transform.Rotate(Vector3.forward, 90);
		}else{
			width2 = createDimensionLabelOnGameObject(size.x);
		}

		// The third label is turned 180 degrees and placed on the back face at +z, so it reads
		// from behind.
		width2.transform.Rotate(Vector3.up, 180);
		width2.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z+spacer);
		width2.transform.parent = gameObject.transform;


		// Only vertical pieces get a fourth label, on the x side opposite the second label.
		if(name.Equals(XModule.RIGHT_CONST) || name.Equals(XModule.LEFT_CONST)){
			GameObject widthNextPart2 = createDimensionLabelOnGameObject(size.y);
			widthNextPart2.transform.Rotate(Vector3.forward, 90);

			if (name.Equals (XModule.RIGHT_CONST)) {

				widthNextPart2.transform.Rotate(Vector3.right, -90);
				widthNextPart2.transform.position = new Vector3(gameObject.transform.position.x+spacer, gameObject.transform.position.y, gameObject.transform.position.z);
			} else if (name.Equals (XModule.LEFT_CONST)) {

				widthNextPart2.transform.Rotate(Vector3.right, 90);
				widthNextPart2.transform.position = new Vector3(gameObject.transform.position.x-spacer, gameObject.transform.position.y, gameObject.transform.position.z);
			}

			widthNextPart2.transform.parent = gameObject.transform;

		}
		
	}

	
	/// <summary>
	/// Splits the inner length of one frame side into full MAX_MODULE_SIZE modules plus a remainder
	/// module, with a connector after each full module. Top and bottom sides use the inner width;
	/// left and right use the inner height.
	/// </summary>
	public static Segment createSegment(ObjectCoordinate objectCoordinate, GameObject xModuleObjectGameObject, string typeOfSegment){
		
		int count;
		float leftModuleLengthInCm;

		if(typeOfSegment.Equals(XModule.TOP_CONST) || typeOfSegment.Equals(XModule.BOTTOM_CONST)){
			count = (int) Mathf.Floor(objectCoordinate.getWidthInnerMeasures()/Configuration.MAX_MODULE_SIZE);
			// For example, an inner width of 3*MAX_MODULE_SIZE+20 gives count 3 and remainder 20.
			leftModuleLengthInCm = objectCoordinate.getWidthInnerMeasures() - (count*Configuration.MAX_MODULE_SIZE);
		}else{
			count = (int) Mathf.Floor(objectCoordinate.getHeigthInnerMeasures()/Configuration.MAX_MODULE_SIZE);
			leftModuleLengthInCm = objectCoordinate.getHeigthInnerMeasures() - (count*Configuration.MAX_MODULE_SIZE);
		}
		bool shortModuleAddedAsLastModule = false;

		// In 20x20, a remainder of exactly 20 becomes a 40 piece and the last full module loses
		// 20. The example above then yields MAX, MAX, MAX-20 and 40, which still adds up to the
		// inner width.
		if(StartupWizard.toggle20x20 && leftModuleLengthInCm == 20){
			leftModuleLengthInCm = 40;
			shortModuleAddedAsLastModule = true;
		}

		// With a remainder there are count+1 modules and count connectors, one between each pair
		// of neighbours. Without a remainder there are count modules and count-1 connectors. A
		// side shorter than one full module with a remainder gives one module and no connectors.
		Module [] modules = new Module[(leftModuleLengthInCm!=0)?count+1:count];
		Connector [] connectors = new Connector[(leftModuleLengthInCm!=0)?count:count-1];
		
		for (int i = 0; i < count; i++) {
			float moduleLengthInCm = Configuration.MAX_MODULE_SIZE;
			if(shortModuleAddedAsLastModule && (i==count-1) && StartupWizard.toggle20x20){
				moduleLengthInCm = Configuration.MAX_MODULE_SIZE - 20;
			}
			//Hier Segments zusammenbauen
			Vector3 sizeOfModule = calculateSizeOfModule (moduleLengthInCm, typeOfSegment);
			// Each module starts i*MAX_MODULE_SIZE/10 from the frame start, plus one profile size
			// so it begins after the corner cube. The shortened module keeps its start and only
			// ends earlier.
			Vector3 positionOfModule = calculatePositionOfModule (i, typeOfSegment, objectCoordinate.getHeight(), objectCoordinate.getWidth());// - determine in relation to the object Coordinates of the parent object
			
			Module module = createModule(sizeOfModule, objectCoordinate.getStartingPoint(), positionOfModule, xModuleObjectGameObject.transform, typeOfSegment);
			modules[i] = module;
			
			// When there is no remainder, the last full module has no neighbour, so no connector
			// is made after it.
			if(i<connectors.Length){
				// The connector after the shortened module is pulled back by the same 2 units the
				// module lost.
				connectors[i] = createConnector(objectCoordinate, xModuleObjectGameObject, typeOfSegment, i, (shortModuleAddedAsLastModule && ( i == (count-1))));
			}

		}
		
		if(leftModuleLengthInCm!=0){
			Vector3 sizeOfModule = calculateSizeOfModule (leftModuleLengthInCm, typeOfSegment);
			Vector3 positionOfModule = calculatePositionOfModule (count, typeOfSegment, objectCoordinate.getHeight(), objectCoordinate.getWidth());// - determine in relation to the object Coordinates of the parent object	
			
			//in case of 20x20 adjust the  adding of 20cm
			if(shortModuleAddedAsLastModule){
				if(typeOfSegment.Equals(XModule.BOTTOM_CONST) || typeOfSegment.Equals(XModule.TOP_CONST)){
					positionOfModule = new Vector3(positionOfModule.x-2, positionOfModule.y, positionOfModule.z);
				}else{
					positionOfModule = new Vector3(positionOfModule.x, positionOfModule.y-2, positionOfModule.z);
				}
			}
			
			modules[count] = createModule(sizeOfModule, objectCoordinate.getStartingPoint(), positionOfModule, xModuleObjectGameObject.transform, typeOfSegment);
		}	
		
		return new Segment(modules, connectors, null, typeOfSegment);
	}

	/**
	 * module number: 0 to n
	**/
	public static Connector createConnector(ObjectCoordinate objectCoordinate, GameObject xModuleObjectGameObject, string typeOfSegment, int moduleNumber, bool adjustLastModule){
		
		GameObject connectorGameObject;
		bool isHorizontal;
		//get the right size depending on the orientation
		if(typeOfSegment.Equals(XModule.BOTTOM_CONST) || typeOfSegment.Equals(XModule.TOP_CONST)){
			connectorGameObject = Configuration.createHorizontalConnector();
			isHorizontal = true;
		}else{
			connectorGameObject = Configuration.createVerticalConnector();
			isHorizontal = false;
		}
		
		Vector3 size;
		Vector3 correction = Vector3.zero;
		// 10x10 keeps the prefab's scale. 20x20 replaces it with a 0.2-thick plate measuring 2.4
		// across the profile. The corrections for RIGHT, and for TOP in 20x20, pull the connector
		// back toward the inside of the frame.
		if(StartupWizard.toggle10x10){
			size = connectorGameObject.transform.localScale;
			if(typeOfSegment.Equals(XModule.RIGHT_CONST)){
				correction = new Vector3(-0.2f,0,0);
			}
		}else{
			if(typeOfSegment.Equals(XModule.BOTTOM_CONST) || typeOfSegment.Equals(XModule.TOP_CONST)){
				size = new Vector3(0.2f,2.4f,2.4f);
			}else{
				size = new Vector3(2.4f,0.2f,2.4f);
			}

			if(typeOfSegment.Equals(XModule.RIGHT_CONST)){
				correction = new Vector3(-1.3f,0,0);
			}
			if(typeOfSegment.Equals(XModule.TOP_CONST)){
				correction = new Vector3(0,-1.2f,0);
			}
		}
		
		connectorGameObject.transform.localScale = size;
		connectorGameObject.transform.parent = xModuleObjectGameObject.transform;
		
		Vector3 position;
		//this is just hotfix: if angle difference to 0 or 90 we need a change on the corner positions
		float xDifferenaceToZero = objectCoordinate.getStartingPoint().x - objectCoordinate.getWidthPoint().x;
		if(xDifferenaceToZero!= 0f){
			position = genericPosition(objectCoordinate.getStartingPoint(), calculatePositionOfConnector (moduleNumber, typeOfSegment, objectCoordinate.getHeight(), objectCoordinate.getWidth()), connectorGameObject.transform.localScale)+new Vector3(0,-0.1f,-0.2f)+correction;

		}else if(typeOfSegment.Equals(XModule.BOTTOM_CONST) || typeOfSegment.Equals(XModule.TOP_CONST)){
			position = genericPosition(objectCoordinate.getStartingPoint(), calculatePositionOfConnector (moduleNumber, typeOfSegment, objectCoordinate.getHeight(), objectCoordinate.getWidth()), connectorGameObject.transform.localScale)+new Vector3(-0.1f,0,-0.2f)+correction;
		}else{
			position = genericPosition(objectCoordinate.getStartingPoint(), calculatePositionOfConnector (moduleNumber, typeOfSegment, objectCoordinate.getHeight(), objectCoordinate.getWidth()), connectorGameObject.transform.localScale)+new Vector3(0,0,-0.2f)+correction;
		}

		// Matches the 2-unit shift that createSegment applies to the module following a shortened
		// 20x20 module.
		if(adjustLastModule){
			if(typeOfSegment.Equals(XModule.BOTTOM_CONST) || typeOfSegment.Equals(XModule.TOP_CONST)){
				position = new Vector3(position.x-2, position.y, position.z);
			}else{
				position = new Vector3(position.x, position.y-2, position.z);
			}
		}
		connectorGameObject.transform.position = position;
		// The component is added by type name, so a script class named ConnectorScript must exist.
		connectorGameObject.AddComponent("ConnectorScript");
		
		return new Connector(connectorGameObject, isHorizontal);
	}

	/// <summary>
	/// Returns the module's scale: the length in scene units along the segment's axis and the
	/// profile thickness on the other two. For example, a 40 cm bottom module in 20x20 gives
	/// (4,2,2). Unknown type names give zero.
	/// </summary>
	public static Vector3 calculateSizeOfModule(float moduleLengthInCm, string typeOfSegment){
		float add = StartupWizard.toggle10x10?1:2;
		
		if(typeOfSegment.Equals(XModule.BOTTOM_CONST)){
			return new Vector3(moduleLengthInCm / 10, add, add);
		}else if(typeOfSegment.Equals(XModule.TOP_CONST)){
			return new Vector3(moduleLengthInCm / 10, add, add);
		}else if(typeOfSegment.Equals(XModule.RIGHT_CONST)){
			return new Vector3(add, moduleLengthInCm / 10, add);
		}else if(typeOfSegment.Equals(XModule.LEFT_CONST)){
			return new Vector3(add, moduleLengthInCm / 10, add);
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Returns the offset of the module's minimum corner from the frame start; genericPosition
	/// later adds half the size to reach the centre. Top and right modules are moved in by one
	/// profile size from the far edge. For example, in 10x10 a 200 cm height puts top modules at y
	/// 19.
	/// </summary>
	private static Vector3 calculatePositionOfModule(int moduleNumber, string typeOfSegment, float heigthInCm, float widthInCm){
		float stamp = StartupWizard.toggle10x10?1:2; 
		
		if(typeOfSegment.Equals(XModule.BOTTOM_CONST)){
			return new Vector3((moduleNumber * (Configuration.MAX_MODULE_SIZE / 10))+stamp, 0f, 0f);
		}else if(typeOfSegment.Equals(XModule.TOP_CONST)){
			return new Vector3((moduleNumber * (Configuration.MAX_MODULE_SIZE / 10))+stamp, (heigthInCm / 10) - stamp, 0f);
		}else if(typeOfSegment.Equals(XModule.RIGHT_CONST)){
			return new Vector3((widthInCm / 10) - stamp, (moduleNumber * (Configuration.MAX_MODULE_SIZE / 10))+stamp, 0f);
		}else if(typeOfSegment.Equals(XModule.LEFT_CONST)){
			return new Vector3(0, (moduleNumber * (Configuration.MAX_MODULE_SIZE / 10))+stamp, 0f);
		}
		return Vector3.zero;
	}


	
	/// <summary>
	/// Returns the offset where connector moduleNumber sits, at the end of module moduleNumber,
	/// that is (moduleNumber+1) full lengths plus one profile size. Top and right use a fixed 1
	/// from the far edge, and left uses -0.2 in x.
	/// </summary>
	public static Vector3 calculatePositionOfConnector(int moduleNumber, string typeOfSegment, float heigthInCm, float widthInCm){
		float stamp = StartupWizard.toggle10x10?1:2; 
		
		if(typeOfSegment.Equals(XModule.BOTTOM_CONST)){
			return new Vector3(((moduleNumber+1) * (Configuration.MAX_MODULE_SIZE / 10))+stamp, 0f, 0f);
		}else if(typeOfSegment.Equals(XModule.TOP_CONST)){
			return new Vector3(((moduleNumber+1) * (Configuration.MAX_MODULE_SIZE / 10))+stamp, (heigthInCm / 10) - 1, 0f);
		}else if(typeOfSegment.Equals(XModule.RIGHT_CONST)){
			return new Vector3((widthInCm / 10) - 1, ((moduleNumber+1) * (Configuration.MAX_MODULE_SIZE / 10))+stamp, 0f);
		}else if(typeOfSegment.Equals(XModule.LEFT_CONST)){
			return new Vector3(-0.2f, ((moduleNumber+1) * (Configuration.MAX_MODULE_SIZE / 10))+stamp, 0f);
		}
		return Vector3.zero;
	}

	
	
	/// <summary>
	/// Chooses a material by object name: horizontal and vertical module materials, corner
	/// material, or canvas material. Other names return null, and addGeneralStuff then leaves the
	/// renderer's existing material.
	/// </summary>
	private static Material calculateMaterial (string typeOfSegment){
		if(typeOfSegment.Equals(XModule.BOTTOM_CONST) || typeOfSegment.Equals(XModule.TOP_CONST)){
			return Configuration.cubeMaterialHorizontal;
		}else if(typeOfSegment.Equals(XModule.RIGHT_CONST) || typeOfSegment.Equals(XModule.LEFT_CONST)  || typeOfSegment.Equals(XModule.COLUMN_CONST1)  || typeOfSegment.Equals(XModule.COLUMN_CONST2)){
			return Configuration.cubeMaterialVertical;
		}else if(typeOfSegment.Equals(XModule.LOWER_LEFT_CORNER_CONST) || typeOfSegment.Equals(XModule.LOWER_RIGHT_CORNER_CONST) || typeOfSegment.Equals(XModule.UPPER_LEFT_CORNER_CONST) || typeOfSegment.Equals(XModule.UPPER_RIGHT_CORNER_CONST)){
			return Configuration.cubeMaterial;
		}else if(typeOfSegment.Equals(XModule.CANVAS_CONST)){
			return Configuration.canvasMaterial;
		}

		return null;
	}

	/// <summary>
	/// Turns the frame about the vertical axis through the starting point so its +x edge points at
	/// the width point, and returns the angle used.
	/// </summary>
	public static float rotateObjectXModule(ObjectCoordinate objectCoordinate, Transform transform){
		Vector3 refWithRightAngleToStartingPoint = new Vector3(objectCoordinate.getStartingPoint().x+10,objectCoordinate.getStartingPoint().y,objectCoordinate.getStartingPoint().z);
		
		Vector3 refVector =  refWithRightAngleToStartingPoint - objectCoordinate.getStartingPoint();
		Vector3 widthVector = objectCoordinate.getWidthPoint() - objectCoordinate.getStartingPoint();

		// Vector3.Angle is unsigned, between 0 and 180, so the sign must be chosen separately.
		float angle = Vector3.Angle(refVector, widthVector);
		
		// A positive turn about up moves +x toward -z, so a width point with larger z needs a
		// negative angle. For example, a start at (0,0,0) and a width point at (0,0,10) give 90,
		// negated to -90, which turns +x onto +z.
		if(objectCoordinate.getWidthPoint().z > objectCoordinate.getStartingPoint().z){
			angle*=-1;
		}
		
		transform.RotateAround(objectCoordinate.getStartingPoint(), Vector3.up, angle);

		return angle;
	}
	
	/// <summary>
	/// Picks the crosswire prefab in 10x10 and the trusswire prefab otherwise, in the requested
	/// size. It attaches the foot to parent under the given name.
	/// </summary>
	public static Foot createFoot(Vector3 position, Transform parent, string name, Configuration.Footsize footsize){
		GameObject foot = null;
		if(StartupWizard.toggle10x10){
			if(footsize == Configuration.Footsize.SMALL){
				foot = Configuration.createSmallFootCrosswire();
			}else if(footsize == Configuration.Footsize.LARGE){
				foot = Configuration.createLargeFootCrosswire();
			}
		}else{
			if(footsize == Configuration.Footsize.SMALL){
				foot = Configuration.createSmallFootTrusswire();
			}else if(footsize == Configuration.Footsize.LARGE){
				foot = Configuration.createLargeFootTrusswire();
			}
		}
		
		// The foot is lowered by just over half the profile size, 0.55 for 1 and 1.05 for 2, so it
		// sits below the point given.
		if(StartupWizard.toggle10x10)
			foot.transform.position = position+ new Vector3(0,-0.55f,0);
		else
			foot.transform.position = position+ new Vector3(0,-1.05f,0);
		foot.transform.parent = parent;
		foot.transform.name = name;

		return new Foot(foot, footsize);
	}
	
	/// <summary>
	/// Places a cube so that originWithinCube names its minimum corner relative to startingPoint;
	/// the centre is found by adding half the size and the grid alignment constant. Both branches
	/// compute the same position.
	/// </summary>
	private static Cube createCube (Vector3 size, Vector3 startingPoint, Vector3 originWithinCube, Transform parent, string name){
		Vector3 position;
		
		if(StartupWizard.toggle10x10){
			position = startingPoint + originWithinCube + (size/2) + Configuration.GRID_ALIGNMENT_CONSTANT;
		}else{
			position = startingPoint + originWithinCube + (size/2) + Configuration.GRID_ALIGNMENT_CONSTANT;
		}
		//CALLS THE CREATEGAMEOBJECT METHOD BELOW
		return new Cube(createGameObject(size, position, parent, name));
	}
	
	/// <summary>
	/// Modules get dimension labels, laid out according to their segment type name.
	/// </summary>
	private static Module createModule(Vector3 size, Vector3 startingPoint, Vector3 originWithinCube, Transform parent, string name){
		GameObject module = createGameObject(size, genericPosition(startingPoint, originWithinCube, size), parent, name);
		
		createDimensionsOnGameObject(module, size, name);
		
		return new Module(module);
	}
	
	/// <summary>
	/// Wraps a canvas prefab instance placed with the same corner-to-centre rule as modules.
	/// </summary>
	private static Canvas createCanvas(Vector3 size, Vector3 startingPoint, Vector3 originWithinCube, Transform parent, string name){
		GameObject canvas = createCanvasGameObject(size, genericPosition(startingPoint, originWithinCube, size), parent, name);
		
		return new Canvas(canvas);
	}

	/// <summary>
	/// Starts from Configuration's canvas prefab instead of a primitive, then applies the same
	/// naming, material and placement.
	/// </summary>
	public static GameObject createCanvasGameObject(Vector3 size, Vector3 position, Transform parent, string name){
		GameObject canvas = Configuration.getCanvasPrefab();
		
		return addGeneralStuff(canvas,  size,  position,  parent,  name);			
	}
	
	/// <summary>
	/// Creates a Unity cube primitive and applies the shared naming, material and placement.
	/// </summary>
	public static GameObject createGameObject(Vector3 size, Vector3 position, Transform parent, string name){
		GameObject cube = GameObject.CreatePrimitive (PrimitiveType.Cube);
		
		return addGeneralStuff(cube,  size,  position,  parent,  name);			
	}

	/// <summary>
	/// Every piece gets a component named after it plus "Script", so each name passed here needs a
	/// matching script type.
	/// </summary>
	public static GameObject addGeneralStuff(GameObject cube, Vector3 size, Vector3 position, Transform parent, string name){
		cube.name = name;
		cube.AddComponent(name+"Script");
		Material mat = calculateMaterial(name);
		
		if(mat!=null){
			cube.renderer.material = mat;
		}
		// Position and scale are set before parenting. Assigning transform.parent keeps the world
		// pose, so these values are in world terms.
		cube.transform.position = position;
		cube.transform.localScale = size;
		if(parent!=null)
			cube.transform.parent = parent;
		
		return cube;		
	}
	
	
	//not really generic yet. Has to be tweaked for every different case.
	private static Vector3 genericPosition(Vector3 startingPoint, Vector3 originWithinCube, Vector3 size) {
		// Adding half the size moves from the minimum corner to the centre. For example, start
		// (0,0,0), offset (1,0,0) and size (4,1,1) give (3,0.5,0.5) plus the alignment constant.
		return startingPoint + originWithinCube + size/2  + Configuration.GRID_ALIGNMENT_CONSTANT;
	}


	/// <summary>
	/// Moves and rescales an existing element with the same corner-to-centre rule, doing nothing
	/// when the element or its GameObject is null.
	/// </summary>
	private static void updateCube (Element element, Vector3 size, Vector3 startingPoint, Vector3 originWithinCube){
		if(element == null || element.getElement()==null){
			return;	
		}

		element.getElement().transform.position = genericPosition(startingPoint, originWithinCube, size);
		element.getElement().transform.localScale = size;
	}
	
	
	/// <summary>
	/// Tints every direct child of the root except canvases and connectors, meaning the corner
	/// cubes and modules; grandchildren such as labels are left alone. Reading renderer.material
	/// gives each renderer its own material instance, so other objects sharing the material are
	/// unaffected.
	/// </summary>
	public static void changeColorOfXModule(Transform parent_transform, Color color){
		for(var i=0; i<parent_transform.childCount; i++){
			string name = parent_transform.GetChild(i).name;
			if(!name.Equals(XModule.CANVAS_CONST) &&
			   !name.Equals(XModule.HORIZONTAL_CONNECTOR_CONST) &&
			   !name.Equals(XModule.VERTICAL_CONNECTOR_CONST)
			   ){
				parent_transform.GetChild(i).renderer.material.color = color;
			}
		}
	}
	
	/// <summary>
	/// Tints only the direct children named as bottom modules or canvases. Front and back canvases
	/// share one name, so both change.
	/// </summary>
	public static void changeColorOfBannerAndBottom(Transform parent_transform, Color color){
		for(var i=0; i<parent_transform.childCount; i++){
			if(parent_transform.GetChild(i).name.Equals(XModule.BOTTOM_CONST) || parent_transform.GetChild(i).name.Equals(XModule.CANVAS_CONST)){
				parent_transform.GetChild(i).renderer.material.color = color;
			}
		}
	}
	
	/***
	 * Check if component with 'componentName' is clicked.
	 * Warning: On a higher level, the 'step-down' flaw has to be taken into consideration.
	 * That means: you never know if a component if totally 'at-the-bottom' of the XModule type object --> handler needed!
	 ***/
	public static bool isClickOnXModuleComponent (string componentName, Vector3 mousePosition){
		
		// Returns true if any collider along the ray carries the name, not only the nearest one,
		// and with no limit on the number of hits.
		if(Camera.allCameras!=null){
			Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);
			RaycastHit[] hits = Physics.RaycastAll(ray);
			
			if(hits!=null && hits.Length>0){
				for (int i=0; i<hits.Length; i++){
					if(hits[i].transform.name.Equals(componentName)){
						return true;
					}
				}
				
			}
		}
		return false;
	}
	
	/// <summary>
	/// Drops the point to y 0 so it can be tested against the scene collider's bounds at ground
	/// level.
	/// </summary>
	public static Vector3 movePointToSceneLevel(Vector3 mousePos){
		return new Vector3(mousePos.x, 0, mousePos.z);
	}
	
	/// <summary>
	/// Lifts the point to y 0.5, keeping x and z.
	/// </summary>
	public static Vector3 movePointToCollisionLevel(Vector3 position){
		return new Vector3(position.x, 0.5f, position.z);
	}
	
	/// <summary>
	/// Checks a moved starting point in a fixed order and returns the first failure. The checks
	/// are: zero, which the raycast helpers return when nothing is found; outside the scene
	/// collider at ground level; overlap with other XModules; and an inner width above
	/// MAX_MODULE_SIZE times MAX_NUMBER_OF_COUPLED_ELEMENTS. With a null objectCoordinate only the
	/// first two checks run.
	/// </summary>
	public static Validation checkBoundsAndCollisionAtStartingPoint (GameObject scene, ObjectCoordinate objectCoordinate, Vector3 newStartingPoint, string currentXModuleID, string initiatingComponentID){
		//*--> note createAt 0 issue
		if(newStartingPoint.Equals(Vector3.zero)){
			return new Validation(false, Configuration.VALIDATION_INVALID_POSITION);
		}
		
        if (!scene.collider.bounds.Contains(movePointToSceneLevel(newStartingPoint))) {
            return new Validation(false, Configuration.VALIDATION_OUTSIDE_BOUNDING_BOX);
		}
		
		if(objectCoordinate!=null){
			//check collision
			if(CollissionDetector.isCollidingWithXModules(newStartingPoint, objectCoordinate.getWidthPoint(), currentXModuleID, initiatingComponentID, false)){
				return new Validation(false, Configuration.VALIDATION_COLLISION_WITH_OTHER_OBJECTS);
			}
			
			//check new measurement
			float newMeasure = ObjectCoordinate.getWidthInnerMeasures(newStartingPoint, objectCoordinate.getWidthPoint());
			if (newMeasure> Configuration.MAX_MODULE_SIZE * Configuration.MAX_NUMBER_OF_COUPLED_ELEMENTS){
				return new Validation(false, Configuration.VALIDATION_POSITION_EXCEEDS_MAX_MODULE_SIZE);
			}
		}
		
		return new Validation(true, null);
	}


	/// <summary>
	/// Forwards with checkCubes false.
	/// </summary>
	public static Validation checkBoundsAndCollisionAtWidthPoint (GameObject scene, ObjectCoordinate objectCoordinate, Vector3 newPosition, string currentXModuleID, string initiatingComponentID){
		return checkBoundsAndCollisionAtWidthPoint(scene, objectCoordinate, newPosition, currentXModuleID, initiatingComponentID, false);	
	}

	/**
	 * default false: if activated return collision for every bounding object - regardless of size
	 **/
	public static Validation checkBoundsAndCollisionAtWidthPoint (GameObject scene, ObjectCoordinate objectCoordinate, Vector3 newPosition, string currentXModuleID, string initiatingComponentID, bool checkCubes){
		//*-->createAt 0 issue
		if(newPosition.Equals(Vector3.zero)){
			return new Validation(false, Configuration.VALIDATION_INVALID_POSITION);
		}
		
		if (!scene.collider.bounds.Contains(movePointToSceneLevel(newPosition))) {
			return new Validation(false, Configuration.VALIDATION_OUTSIDE_BOUNDING_BOX);
		}
		
		if(objectCoordinate!=null){
			//check collision
			if(CollissionDetector.isCollidingWithXModules(objectCoordinate.getStartingPoint(), newPosition, currentXModuleID, initiatingComponentID,checkCubes)){
				return new Validation(false, Configuration.VALIDATION_COLLISION_WITH_OTHER_OBJECTS);
			}
			
			//check new measurement
			float newMeasure = ObjectCoordinate.getWidthInnerMeasures(objectCoordinate.getStartingPoint(), newPosition);
			if (newMeasure> Configuration.MAX_MODULE_SIZE * Configuration.MAX_NUMBER_OF_COUPLED_ELEMENTS){
				return new Validation(false, Configuration.VALIDATION_POSITION_EXCEEDS_MAX_MODULE_SIZE);
			}
		}
		
		return new Validation(true, null);
	}
	
	/// <summary>
	/// Only a lower limit is checked here, using the full width rather than the inner width. The
	/// crosswire minimum applies when CURRENT_MODULE_SIZE is 10, and the trusswire minimum
	/// otherwise.
	/// </summary>
	public static Validation checkMinWidthBounds (Vector3 startingPoint, Vector3 newPosition){
		float newMeasure = ObjectCoordinate.getWidth(startingPoint, newPosition);
		if(Configuration.CURRENT_MODULE_SIZE == 10){
			if(newMeasure < Configuration.MIN_DISTANCE_BETWEEN_XMODULE_PILLARS_CROSSWIRE){
				return new Validation(false, Configuration.VALIDATION_POSITION_LESS_THAN_MIN_MODULE_SIZE);
			}
		}else{
			if(newMeasure < Configuration.MIN_DISTANCE_BETWEEN_XMODULE_PILLARS_TRUSSWIRE){
				return new Validation(false, Configuration.VALIDATION_POSITION_LESS_THAN_MIN_MODULE_SIZE);
			}
		}
		return new Validation(true, null);
	}
	
	public static Vector3 findSnappedYPosition(ObjectCoordinate objectCoordinate){
		// Reads the height the mouse points at on the vertical plane through the frame's base
		// edge, then snaps that height above the width point's x and z.
		float yMouseWorldCoord = GraphicUtils.calculatePosInWorldCoord(objectCoordinate.getStartingPoint(), objectCoordinate.getWidthPoint(), Input.mousePosition).y;
		
		Vector3 unsnappedPosY = new Vector3(objectCoordinate.getWidthPoint().x, yMouseWorldCoord, objectCoordinate.getWidthPoint().z);
		return GraphicUtils.snapY(unsnappedPosY);
	}
	public static Vector3 findSnappedYPosition(Vector3 oldPos, Vector3 newPos){
		
		// Uses the camera-tilted plane instead of the vertical one, with oldPos and newPos as the
		// two fixed points.
		float yMouseWorldCoord = GraphicUtils.calculatePosInWorldCoordWithPlaneRotation(oldPos, newPos, Input.mousePosition).y;
		
		
		Vector3 unsnappedPosY = new Vector3(newPos.x, yMouseWorldCoord, newPos.z);
		return GraphicUtils.snapY(unsnappedPosY);
	}
	
	/// <summary>
	/// Converts y to centimetres. For example, y 25 is tested as 250 against GENERAL_MAX_HEIGTH,
	/// and equal values pass.
	/// </summary>
	public static Validation checkBoundsAndCollisionYDirection(Vector3 newPosition){
		//check max value
		if(newPosition.y * 10f > Configuration.GENERAL_MAX_HEIGTH){
			return new Validation(false, Configuration.VALIDATION_MODULE_TOO_TALL);
		}
		
		return new Validation(true, null);
	}

	public static Validation checkMinHeigthBounds(Vector3 newPosition, float yStartingPoint){
		// Both values are scaled by 10 so they match the centimetre constants used by
		// boundsCheckingY.
		if(!boundsCheckingY(newPosition.y * 10, yStartingPoint * 10)){
			return new Validation(false, Configuration.VALIDATION_MODULE_NOT_TALL_ENOUGH);
		}
		return new Validation(true, null);
	}


	/// <summary>
	/// Counts a corner as grounded when its centre is at most one profile size up: 1 in 10x10 and 2
	/// otherwise.
	/// </summary>
	public static bool isGameObjectOnTheGround(GameObject lowerRightCorner){
		if(StartupWizard.toggle10x10){
			return lowerRightCorner.transform.position.y <= 1;
		}else{
			return lowerRightCorner.transform.position.y <= 2;
		}
	}
	
	public void updateColors(XModule xmodule, Segment segment){
		if(xmodule == null){
			return;
		}
	}

	/**
	 * xmoduleId: if null - return true id any cube is next - if xmoduleId is set do not check for that one 
	 **/
	public static bool checkNextToCube(Vector3 startingPoint, Vector3 widthPoint, Vector3 heightPoint, string xmoduleId){
		
		// Probe points sit a fixed distance below heightPoint.y, 0.3 in 10x10 and 0.8 otherwise,
		// at the starting point's x and z and at the height point's x and z.
		float heightYCheck;
		if(StartupWizard.toggle10x10)
		{
			heightYCheck =0.3f;
		}else
		{
			heightYCheck = 0.8f;
		}
		
		Vector3 widthStart = new Vector3(startingPoint.x, heightPoint.y - heightYCheck, startingPoint.z);
		Vector3 widthEnd = new Vector3(heightPoint.x, heightPoint.y - heightYCheck, heightPoint.z);
		
		// Scans every XModule except the one with xmoduleId and returns true on the first visible
		// upper corner cube that isCubeNextToCube matches against either probe.
		XModule[] allXModules = GlobalAbstraction.instance.getAllXModules();
		for(int i=0; i< allXModules.Length; i++){
			//if xmoduleId do not check for that - if none - do not skip
			if(xmoduleId!= null && allXModules[i].getID().Equals(xmoduleId))
				continue;
				
			if(allXModules[i].getUpperLeftCube().isVisible()){
				Vector3 leftCube = allXModules[i].getUpperLeftCube().getElement().transform.position;
				if(isCubeNextToCube(leftCube, widthStart))
				{
					return true;
				}
				else if(isCubeNextToCube(leftCube, widthEnd))
				{
					return true;
				}
			}
			if(allXModules[i].getUpperRightCube().isVisible()){
				Vector3 rightCube = allXModules[i].getUpperRightCube().getElement().transform.position;
				if(isCubeNextToCube(rightCube, widthStart))
				{
					return true;
				}
				else if(isCubeNextToCube(rightCube, widthEnd))
				{
					return true;
				}
			}
		}
			
		return false;
	}
	
	/// <summary>
	/// A match needs x and z approximately equal and y exactly one profile size above or below. For
	/// example, in 10x10 a probe at y 4.7 matches cubes at 5.7 or 3.7.
	/// </summary>
	private static bool isCubeNextToCube(Vector3 cube, Vector3 challenger){

	    float zStamp;
	    if(StartupWizard.toggle10x10)
	    {
	        zStamp = 1;
	    }else
	    {
	        zStamp = 2;
	    }

        // Mathf.Approximately allows only a tiny float tolerance, so the cube and probe must line
        // up almost exactly.
        if( Mathf.Approximately(cube.x, challenger.x) && Mathf.Approximately(cube.z, challenger.z)){
	        if( Mathf.Approximately(cube.y, challenger.y + zStamp) || Mathf.Approximately(cube.y, challenger.y - zStamp)){
				return true;
			}
		}
		return false;
	}



	/// <summary>
	/// For each XModule and each side, copies the connector positions stored in its configuration
	/// onto the connectors, then resizes the two modules around each connector so they meet there.
	/// The right, left and top loops read connector j and modules j and j+1 unchecked, so each
	/// stored array must be no longer than that segment's connector array.
	/// </summary>
	public static void recalculateConnector(XModule [] xmodules){
		//perform call for all xmodules
		for(int i=0; i<xmodules.Length; i++){

			//if changes were done we will now mirror that on the xmodule - change the x position - and call recalculate
			Segment changeSegment = xmodules [i].getRightSegment();
			// Side segments are vertical, so the vertical resize moves the boundary between module
			// j below and j+1 above.
			for(int j=0; j<xmodules[i].getConfiguration().getRightConnectorPositions().Length; j++){
				Vector3 vec = xmodules[i].getConfiguration().getRightConnectorPositions()[j];
				changeSegment.getConnectors()[j].getElement().transform.localPosition = vec;
                recalculateConnector(changeSegment.getConnectors()[j], changeSegment.getModules()[j], changeSegment.getModules()[j+1]);

			}

				changeSegment = xmodules [i].getLeftSegment();
			for(int j=0; j<xmodules[i].getConfiguration().getLeftConnectorPositions().Length; j++){

				Vector3 vec = xmodules[i].getConfiguration().getLeftConnectorPositions()[j];
				changeSegment.getConnectors()[j].getElement().transform.localPosition = vec;
                recalculateConnector(changeSegment.getConnectors()[j], changeSegment.getModules()[j], changeSegment.getModules()[j+1]);

			}

			changeSegment = xmodules [i].getBottomSegment();
			// The bottom segment is null for frames built with a parent ID, and it is then
			// skipped.
			if(changeSegment != null){
							Connector [] connectors = changeSegment.getConnectors();
							Module [] modules = changeSegment.getModules();
			
							//start for non rotate
							for(int j=0; j<xmodules[i].getConfiguration().getBottomConnectorPositions().Length; j++){
								Vector3 vec = xmodules[i].getConfiguration().getBottomConnectorPositions()[j];
								//determine which direction the angle goes
								float xAngleSign = xmodules[i].getObjectCoordinate().getStartingPoint().x - xmodules[i].getObjectCoordinate().getWidthPoint().x;
								//no x change in rotation
					
								if(  xAngleSign !=0){
									Module left;
									Module right;
									if(xAngleSign < 0){
										left = changeSegment.getModules()[j+1];
										right = changeSegment.getModules()[j];
									}else{
										left = changeSegment.getModules()[j];
										right = changeSegment.getModules()[j+1];
									}
									
									changeSegment.getConnectors()[j].getElement().transform.localPosition = vec;
									recalculateHorizontalConnector(changeSegment.getConnectors()[j],left, right);
								}else{
									//not calculated completely - transform one above needs to be changed as well
									float zAngleSign = xmodules[i].getObjectCoordinate().getStartingPoint().z - xmodules[i].getObjectCoordinate().getWidthPoint().z;
									Module left;
									Module right;
									if(zAngleSign<0){
										left = changeSegment.getModules()[j+1];
										right = changeSegment.getModules()[j];
									}else{
										left = changeSegment.getModules()[j];
										right = changeSegment.getModules()[j+1];
									}
									
									changeSegment.getConnectors()[j].getElement().transform.localPosition = vec;
									recalculateHorizontalConnectorZDir(changeSegment.getConnectors()[j],left, right, xmodules[i].getObjectCoordinate().getStartingPoint());
									
								}

								
				
							}
			}

			changeSegment = xmodules [i].getTopSegment();
			for(int j=0; j<xmodules[i].getConfiguration().getTopConnectorPositions().Length; j++){
			
				Vector3 vec = xmodules[i].getConfiguration().getTopConnectorPositions()[j];
				//determine which direction the angle goes
				float xAngleSign = xmodules[i].getObjectCoordinate().getStartingPoint().x - xmodules[i].getObjectCoordinate().getWidthPoint().x;

				// Same choice of axis and module order as for the bottom segment.
				if(xAngleSign != 0){
					Module left;
					Module right;
					if(xAngleSign < 0){
						left = changeSegment.getModules()[j+1];
						right = changeSegment.getModules()[j];
					}else{
						left = changeSegment.getModules()[j];
						right = changeSegment.getModules()[j+1];
					}
					
					changeSegment.getConnectors()[j].getElement().transform.localPosition = vec;
					recalculateHorizontalConnector(changeSegment.getConnectors()[j],left, right);
				}else{
						float zAngleSign = xmodules[i].getObjectCoordinate().getStartingPoint().z - xmodules[i].getObjectCoordinate().getWidthPoint().z;
						Module left;
						Module right;
						if(zAngleSign<0){
							left = changeSegment.getModules()[j+1];
							right = changeSegment.getModules()[j];
						}else{
							left = changeSegment.getModules()[j];
							right = changeSegment.getModules()[j+1];
						}
						
						changeSegment.getConnectors()[j].getElement().transform.localPosition = vec;
						recalculateHorizontalConnectorZDir(changeSegment.getConnectors()[j],left, right, xmodules[i].getObjectCoordinate().getStartingPoint());

				}
			}

			changeSegment = xmodules [i].getColumnSegment1();
			// Column connectors are matched to their two nearest modules by
			// XModuleUtils.findClosestModules rather than by index. Connectors with no match, or
			// without a stored position in range, are skipped.
			if(xmodules[i].getConfiguration().getColumn1ConnectorPositions() !=null){
				Hashtable modulesForConnector = new Hashtable();
				Hashtable connectorsByVector = new Hashtable();
				for(int j=0; j<xmodules[i].getConfiguration().getColumn1ConnectorPositions().Length; j++){
					
					Vector3 vec = xmodules[i].getConfiguration().getColumn1ConnectorPositions()[j];
					if(changeSegment == null || j>=changeSegment.getConnectors().Length)
						continue;
					//find nearest 2 modules and recalc

					Module [] modAround = XModuleUtils.findClosestModules(changeSegment, changeSegment.getConnectors()[j]);
					//if none found (bc of angle for example)
					if(modAround == null)
						continue;
					
					// Both tables are keyed by the stored position, so two identical stored
					// positions would make Hashtable.Add throw.
					modulesForConnector.Add(vec, modAround);
					connectorsByVector.Add(vec, changeSegment.getConnectors()[j]);
				}
				
				//call recalc for every one
				foreach(DictionaryEntry ent in modulesForConnector){
					((Connector)connectorsByVector[ent.Key]).getElement().transform.localPosition = (Vector3)ent.Key;
					recalculateConnectorForColumns((Connector)connectorsByVector[ent.Key], ((Module[])ent.Value)[0], ((Module[])ent.Value)[1]);
				}
			} 
			
			changeSegment = xmodules [i].getColumnSegment2();
			// Same two-pass matching and resizing as for the first column segment.
			if(xmodules[i].getConfiguration().getColumn2ConnectorPositions() !=null)
			{
				Hashtable modulesForConnector = new Hashtable();
				Hashtable connectorsByVector = new Hashtable();
				for(int j=0; j<xmodules[i].getConfiguration().getColumn2ConnectorPositions().Length; j++){
					
					Vector3 vec = xmodules[i].getConfiguration().getColumn2ConnectorPositions()[j];
					if(changeSegment == null || j>=changeSegment.getConnectors().Length)
						continue;
					//find nearest 2 modules and recalc
					Module [] modAround = XModuleUtils.findClosestModules(changeSegment, changeSegment.getConnectors()[j]);
					//if none found (bc of angle for example)
					if(modAround == null)
						continue;
					
					modulesForConnector.Add(vec, modAround);
					connectorsByVector.Add(vec, changeSegment.getConnectors()[j]);

				}
				
				//call recalc for every one
				foreach(DictionaryEntry ent in modulesForConnector){
					((Connector)connectorsByVector[ent.Key]).getElement().transform.localPosition = (Vector3)ent.Key;
					recalculateConnectorForColumns((Connector)connectorsByVector[ent.Key], ((Module[])ent.Value)[0], ((Module[])ent.Value)[1]);
				}
				
			}

		}
		
	}

	/// <summary>
	/// Resizes vertical neighbours so moduleX, below, keeps its bottom and moduleY, above, keeps
	/// its top, while the boundary moves to the connector's height. For example, with moduleX
	/// spanning y 1 to 11, moduleY spanning 11 to 21 and the connector at 14, the scales become 13
	/// and 7 and the centres 7.5 and 17.5.
	/// </summary>
	public static void recalculateConnectorForColumns(Connector connector, Module moduleX, Module moduleY){

		//important: referencepoint is y on the top processing on next module is correct!
		float moduleYTopInCM = moduleY.getElement().transform.position.y+moduleY.getElement().transform.localScale.y/2;
		
	    //check were connector is - only into /10 cordinates
		float moduleXBelowConnector = moduleX.getElement().transform.position.y- moduleX.getElement().transform.localScale.y /2;
       
       	//correction of inaccuracies:
       float correctFirstScale = Mathf.Round(connector.getElement().transform.localPosition.y - moduleXBelowConnector);
       // Scales are rounded to whole units (10 cm) and positions to one decimal by round.
       float correctSecondScale =Mathf.Round(moduleYTopInCM - connector.getElement().transform.localPosition.y);
		
        //recalculate and perform new positon
        Vector3 scaleChange = new Vector3(
        	moduleX.getElement().transform.localScale.x, 
        	correctFirstScale, 
        	moduleX.getElement().transform.localScale.z);
        	
        Vector3 positionChange = round(new Vector3(moduleX.getElement().transform.position.x, 
        				moduleXBelowConnector+correctFirstScale/2, 
        				moduleX.getElement().transform.position.z));
        	
        	
         Vector3 scaleChangeY = new Vector3(
        	moduleY.getElement().transform.localScale.x, 
        	correctSecondScale, 
        	moduleY.getElement().transform.localScale.z);
        	
        Vector3 positionChangeY = round(new Vector3(moduleY.getElement().transform.position.x, 
        				moduleYTopInCM-correctSecondScale/2, 
        				moduleY.getElement().transform.position.z));
                
                
        moduleX.getElement().transform.localScale = scaleChange;
        moduleX.getElement().transform.position = positionChange;
        
        moduleY.getElement().transform.localScale = scaleChangeY;
        moduleY.getElement().transform.position = positionChangeY;
        
        // GameObject.Destroy takes effect at the end of the frame, so looping by index over
        // childCount still visits every old label. New labels are then built from the updated
        // scale.
        for(int i=0; i<moduleX.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleX.getElement().transform.GetChild(i).gameObject);
		
		for(int i=0; i<moduleY.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleY.getElement().transform.GetChild(i).gameObject);

        createDimensionsOnGameObject(moduleX.getElement().gameObject, scaleChange, XModule.RIGHT_CONST);
		createDimensionsOnGameObject(moduleY.getElement().gameObject, scaleChangeY, XModule.RIGHT_CONST);
	}
	
    /***
     * Recalculate the connector position
     ***/
	public static void recalculateConnector(Connector connector, Module moduleX, Module moduleY){

		//important: referencepoint is y on the top processing on next module is correct!
		float moduleYTopInCM = moduleY.getElement().transform.position.y+moduleY.getElement().transform.localScale.y/2;
		
	    //check were connector is - only into /10 cordinates
		float moduleXBelowConnector = moduleX.getElement().transform.position.y- moduleX.getElement().transform.localScale.y /2;
       
       	//correction of inaccuracies:
       float correctFirstScale = Mathf.Round(connector.getElement().transform.localPosition.y - moduleXBelowConnector);
       float correctSecondScale =Mathf.Round(moduleYTopInCM - connector.getElement().transform.localPosition.y);
		
        //recalculate and perform new positon
        Vector3 scaleChange = new Vector3(
        	moduleX.getElement().transform.localScale.x, 
        	correctFirstScale, 
        	moduleX.getElement().transform.localScale.z);
        	
        Vector3 positionChange = round(new Vector3(moduleX.getElement().transform.position.x, 
        				moduleXBelowConnector+correctFirstScale/2, 
        				moduleX.getElement().transform.position.z));
        	
        	
         Vector3 scaleChangeY = new Vector3(
        	moduleY.getElement().transform.localScale.x, 
        	correctSecondScale, 
        	moduleY.getElement().transform.localScale.z);
        	
        Vector3 positionChangeY = round(new Vector3(moduleY.getElement().transform.position.x, 
        				moduleYTopInCM-correctSecondScale/2, 
        				moduleY.getElement().transform.position.z));
                
                
        // Same resize as recalculateConnectorForColumns: moduleX's bottom and moduleY's top stay
        // fixed while the shared boundary moves to the connector.
        moduleX.getElement().transform.localScale = scaleChange;
        moduleX.getElement().transform.position = positionChange;
        
        moduleY.getElement().transform.localScale = scaleChangeY;
        moduleY.getElement().transform.position = positionChangeY;
        
        for(int i=0; i<moduleX.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleX.getElement().transform.GetChild(i).gameObject);
		
		for(int i=0; i<moduleY.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleY.getElement().transform.GetChild(i).gameObject);

        createDimensionsOnGameObject(moduleX.getElement().gameObject, scaleChange, XModule.RIGHT_CONST);
		createDimensionsOnGameObject(moduleY.getElement().gameObject, scaleChangeY, XModule.RIGHT_CONST);
	}


	public static void recalculateHorizontalConnector(Connector connector, Module moduleX, Module moduleY){
		//fix connector position - through dividing Z 
				
		float sright = Mathf.Round(moduleX.getElement().transform.position.x+ moduleX.getElement().transform.localScale.x /2);
		float sleft = Mathf.Round(moduleY.getElement().transform.position.x - moduleY.getElement().transform.localScale.x /2);
		float correctFirstScale = Mathf.Round(connector.getElement().transform.position.x-sleft);
		float correctSecondScale = Mathf.Round(sright - connector.getElement().transform.position.x);
		
		// The first scale and position go to moduleY and the second ones to moduleX, crosswise.
		// Each value is rounded to one decimal.
		Vector3 firstScale = round(new Vector3(correctFirstScale, moduleX.getElement().transform.localScale.y, moduleX.getElement().transform.localScale.z));
		Vector3 firstPosition = round(new Vector3(sleft+correctFirstScale/2, moduleX.getElement().transform.position.y, moduleX.getElement().transform.position.z));
		Vector3 secondScale = round(new Vector3(correctSecondScale, moduleY.getElement().transform.localScale.y, moduleY.getElement().transform.localScale.z));
		Vector3 secondPosition = round(new Vector3(sright-correctSecondScale/2, 
			moduleX.getElement().transform.position.y,  moduleY.getElement().transform.position.z));
		
		moduleY.getElement().transform.localScale = firstScale;
        moduleY.getElement().transform.position = firstPosition;
        moduleX.getElement().transform.localScale = secondScale;
        moduleX.getElement().transform.position = secondPosition;

		// Old labels are removed and new ones built for the new lengths, laid out as a horizontal
		// piece.
		for(int i=0; i<moduleX.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleX.getElement().transform.GetChild(i).gameObject);
		
		for(int i=0; i<moduleY.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleY.getElement().transform.GetChild(i).gameObject);
		
		createDimensionsOnGameObject(moduleX.getElement().gameObject, secondScale, XModule.BOTTOM_CONST);
		createDimensionsOnGameObject(moduleY.getElement().gameObject, firstScale, XModule.BOTTOM_CONST);

	}

	//only different here: width and height changed - only for rotation aroudn 90 for bottom and top modules (not pillars)
	public static void recalculateHorizontalConnectorZDir(Connector connector, Module moduleX, Module moduleY, Vector3 startingPoint){
		//fix connector position - through dividing Z 
				
		float sright = Mathf.Round(moduleX.getElement().transform.position.z+ moduleX.getElement().transform.localScale.x /2);
		float sleft = Mathf.Round(moduleY.getElement().transform.position.z - moduleY.getElement().transform.localScale.x /2);
		float correctFirstScale = Mathf.Round(sright - connector.getElement().transform.position.z);
		float correctSecondScale = Mathf.Round(connector.getElement().transform.position.z-sleft);
		
		//hide and reappear to make sure rotation works
        for(int i=0; i<moduleX.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleX.getElement().transform.GetChild(i).gameObject);
		
		for(int i=0; i<moduleY.getElement().transform.childCount; i++)
			GameObject.Destroy(moduleY.getElement().transform.GetChild(i).gameObject);

		
		Vector3 firstScale = round(new Vector3(correctFirstScale, moduleX.getElement().transform.localScale.y, moduleX.getElement().transform.localScale.z));
		Vector3 firstPosition = round(new Vector3(moduleX.getElement().transform.position.x, moduleX.getElement().transform.position.y, sright-correctFirstScale/2));
		Vector3 secondScale = round(new Vector3(correctSecondScale, moduleY.getElement().transform.localScale.y, moduleY.getElement().transform.localScale.z));
		Vector3 secondPosition = round(new Vector3(moduleY.getElement().transform.position.x, moduleY.getElement().transform.position.y, sleft+correctSecondScale/2));
		
        moduleX.getElement().transform.localScale = firstScale;
        moduleX.getElement().transform.position = firstPosition;
        moduleY.getElement().transform.localScale = secondScale;
        moduleY.getElement().transform.position = secondPosition;

        
		// createDimensionsOnGameObject places labels by world-axis offsets, so each module is
		// turned back 90 degrees about the starting point before labelling and then returned. The
		// new labels turn with it.
		moduleX.getElement().transform.RotateAround(startingPoint, Vector3.up, -90);
		createDimensionsOnGameObject(moduleX.getElement().gameObject, firstScale, XModule.BOTTOM_CONST);
		
		moduleX.getElement().transform.RotateAround(startingPoint, Vector3.up, 90);
		//inverse order -> y then x
		moduleY.getElement().transform.RotateAround(startingPoint, Vector3.up, -90);
		createDimensionsOnGameObject(moduleY.getElement().gameObject, secondScale, XModule.BOTTOM_CONST);
		
		moduleY.getElement().transform.RotateAround(startingPoint, Vector3.up, 90);

	}
	
	/// <summary>
	/// Rounds each component to one decimal.
	/// </summary>
	public static Vector3 round(Vector3 val){
		return new Vector3(round(val.x), round(val.y), round(val.z));
	}
	
	public static float round(float unrounded){
		// Mathf.Round sends exact halves to the even integer. For example, 3.14 gives 3.1, and
		// 0.25 gives 2.5*10 → 2, so 0.2.
		return Mathf.Round(unrounded*10)/10;
	}
}
