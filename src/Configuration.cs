/*
 * Holds the program's shared settings as mutable static fields: UI labels, tooltips, validation
 * messages, size limits, and assets loaded from Resources when the class is first used. Field
 * initializers run top to bottom, so the colour fields can read the materials loaded above them,
 * but a missing material makes type initialization throw. setup() copies the startup wizard's
 * choices into these statics and onto the scene object, so it must run after the wizard has set
 * its values and while that object exists. The factory methods clone prefabs by resource name,
 * while getDummyCube and getLineRenderers create objects lazily and share them with every caller.
 */
using UnityEngine;

public class Configuration {
	
	//Public Keyword
	public static string VERSION = "3.2";
	/// <summary>
	/// Indices follow Unity's mouse-button numbering used by Input.GetMouseButton: 0 is left, 1 is
	/// right.
	/// </summary>
	public static int LEFT_MOUSE_BUTTON = 0;
	public static int RIGHT_MOUSE_BUTTON = 1;	
	/// <summary>
	/// Must equal the scene object's name exactly, because setup finds that object with
	/// GameObject.Find using this string.
	/// </summary>
	public static string SCENE_CONST = "Scene";
	public static string INVISIBLE_SCENE_CONST = "InvisibleScene";
	public static string HORIZONTAL_CONNECTOR = "HorizontalConnector";
	public static string VERTICAL_CONNECTOR = "VerticalConnector";
	/// <summary>
	/// The FOOT_* strings are resource names passed to Resources.Load by the foot factory methods,
	/// so each must match a prefab inside a Resources folder.
	/// </summary>
	public static string FOOT_16x16 = "Foot16x16";
	public static string FOOT_16x60 = "Foot16x60";
	public static string FOOT_20x20 = "Foot22x22";
	public static string FOOT_20x60 = "Foot20x60";
	public static string WIZARD_LEVEL_NAME = "startupWizard";
	public static string XMODULE_LEVEL_NAME = "xmoduleLevel";
	
	//Fonts & Textures
	public static Material cubeMaterial = (Material)Resources.Load("CubeMaterial");
	public static Material cubeMaterialVertical = (Material)Resources.Load("CubeMaterialVertical");
	public static Material cubeMaterialHorizontal = (Material)Resources.Load("CubeMaterialHorizontal");
	public static Material canvasMaterial = (Material)Resources.Load("CanvasMaterial");
	public static Material selectionColorMaterial = (Material)Resources.Load("SelectionColorMaterial");
	public static Material hightlightMaterial = (Material)Resources.Load("HighlightMaterial");
	public static Material hightlightEndMaterial = (Material)Resources.Load("HighlightEndMaterial");
	public static Material backgroundMaterial = (Material)Resources.Load("BackgroundMaterial");
	public static Material worldBackgroundMaterial = (Material)Resources.Load("WorldBackgroundMaterial");
	public static Material renderWorldBackgroundMaterial = (Material)Resources.Load("RenderWorldBackgroundMaterial");
	public static Material sketch_scene_material = (Material)Resources.Load("SketchSceneMaterial");
	public static Material render_scene_material = (Material)Resources.Load("RenderSceneMaterial");
	public static Material startButtonHightlightMaterial1 = (Material)Resources.Load("startButtonHightlightMaterial1");
	public static Material startButtonHightlightMaterial2 = (Material)Resources.Load("startButtonHightlightMaterial2");
	public static GUISkin fileDialogSkin;
	/// <summary>
	/// setup assigns one of these grid materials to the scene object, depending on the grid size
	/// picked in the wizard.
	/// </summary>
	public static Material grid10x10Material = (Material)Resources.Load("SketchSceneMaterial10x10");
	public static Material grid20x20Material = (Material)Resources.Load("SketchSceneMaterial20x20");
	public static Material grid25x25Material = (Material)Resources.Load("SketchSceneMaterial25x25");
	
	//Models
	public static GameObject crosswire_cube = (GameObject)Resources.Load("Crosswire/Crosswire_cube");
	public static GameObject crosswire_connector = (GameObject)Resources.Load("Crosswire/Crosswire_connector");
	public static GameObject crosswire_foot_16x16 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x16cm");
	public static GameObject crosswire_foot_16x60 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x60cm");
	
	public static GameObject trusswire_cube = (GameObject)Resources.Load("Trusswire/Trusswire_cube");
	public static GameObject trusswire_connector = (GameObject)Resources.Load("Trusswire/Trusswire_connector");
	public static GameObject trusswire_foot_20x20 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x16cm");
	public static GameObject trusswire_foot_20x60 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x60cm");

	public static GameObject oem_cube = (GameObject)Resources.Load("OEM/OEM_cube");
	public static GameObject oem_connector = (GameObject)Resources.Load("OEM/OEM_connector");
	public static GameObject oem_foot_20x20 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x16cm");
	public static GameObject oem_foot_20x60 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x60cm");
	
	public static GameObject techwire_cube = (GameObject)Resources.Load("Techwire/Techwire_cube");
	public static GameObject techwire_connector = (GameObject)Resources.Load("Techwire/Techwire_connector");
	public static GameObject techwire_foot_20x20 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x16cm");
	public static GameObject techwire_foot_20x60 = (GameObject)Resources.Load("Crosswire/Crosswire_foot_16x60cm");
	//Colors
	public static Color SELECTION_COLOR = selectionColorMaterial.color;
	public static Color FRAME_COLOR = cubeMaterial.color;
	public static Color CANVAS_COLOR = canvasMaterial.color;
	public static Color HIGHLIGHT_COLOR1 = hightlightEndMaterial.color;
	public static Color HIGHLIGHT_COLOR2 = hightlightMaterial.color;
	public static Color LINE_COLOR = Color.yellow;
	public static Color BACKGROUND_COLOR = backgroundMaterial.color;
	public static Color WORLD_BACKGROUND_COLOR = worldBackgroundMaterial.color;
	public static Color RENDER_WORLD_BACKGROUND_COLOR = renderWorldBackgroundMaterial.color;
	public static Color START_BUTTON_HIGHLIGHT_COLOR1 = startButtonHightlightMaterial1.color;
	public static Color START_BUTTON_HIGHLIGHT_COLOR2 = startButtonHightlightMaterial2.color;
	
	//Text mesh constants
	public const float lineWidth = 0.1f;
	/// <summary>
	/// Read only when the line renderers are built, so a change affects only renderers created
	/// after a rebuild.
	/// </summary>
	public static Color lineColor = Configuration.LINE_COLOR;
	
	//Tooltip constants
	public static string BOTTOM_TOOLTIP = "Move Module:\n\nLeft click and hold the mouse\nbutton down to move the module";
	public static string CANVAS_TOOLTIP = "Delete Module:\nLeft click on banner to select\nand then press delete\nDelete Banner: Clik on banner to select\nand the press 'B'";
	public static string TOP_TOOLTIP = "Adjust heigth: Left click and hold\nBuild new module:\nClick to build a new module on top\nToggle Banner:\nRight click to delete/add banner";
	public static string RIGHT_TOOLTIP = "Adjust width:\nLeft click and hold while dragging\nto adjust width";
	public static string LEFT_TOOLTIP = "Adjust width:\nLeft click and hold while dragging\nto adjust width";
	public static string LOWER_RIGHT_TOOLTIP = "Add module:\nLeft click to start building";
	public static string LOWER_LEFT_TOOLTIP = "Add module:\nLeft click to start building";
	public static string ACCESSORIES_TOOLTIP = "Left click and drag\nmoves object on the floor.\nRight click and drag moves object up/down\nRight click rotates object 90 degrees";
	
	//Material list constants
	public static string MATERIAL_LIST_MODULES_LABEL = "Modules";
	public static string MATERIAL_LIST_CUBES_LABEL = "Cubes";
	public static string MATERIAL_LIST_CONNECTORS_LABEL = "Connectors";
	/// <summary>
	/// Each metric label is paired with a _US variant for the imperial display.
	/// </summary>
	public static string MATERIAL_LIST_SMALL_FEET_CROSSWIRE_LABEL = "16x16 Feet";
	public static string MATERIAL_LIST_SMALL_FEET_CROSSWIRE_LABEL_US = "6x6\" Feet";
	public static string MATERIAL_LIST_LARGE_FEET_CROSSWIRE_LABEL = "16x60 Feet";
	public static string MATERIAL_LIST_LARGE_FEET_CROSSWIRE_LABEL_US = "6x24\" Feet";
	public static string MATERIAL_LIST_SMALL_FEET_TRUSSWIRE_LABEL = "20x20 Feet";
	public static string MATERIAL_LIST_SMALL_FEET_TRUSSWIRE_LABEL_US = "7.5x7.5\" Feet";
	public static string MATERIAL_LIST_LARGE_FEET_TRUSSWIRE_LABEL = "20x60 Feet";
	public static string MATERIAL_LIST_LARGE_FEET_TRUSSWIRE_LABEL_US = "7.5x28\" Feet";
	public static string MATERIAL_LIST_SMALL_FEET_OEM_LABEL = "20x20 Feet";
	public static string MATERIAL_LIST_SMALL_FEET_OEM_LABEL_US = "7.5x7.5\" Feet";
	public static string MATERIAL_LIST_LARGE_FEET_OEM_LABEL = "20x60 Feet";
	public static string MATERIAL_LIST_LARGE_FEET_OEM_LABEL_US = "7.5x28\" Feet";
	public static string MATERIAL_LIST_SMALL_FEET_TECHWIRE_LABEL = "20x20 Feet";
	public static string MATERIAL_LIST_SMALL_FEET_TECHWIRE_LABEL_US = "7.5x7.5\" Feet";
	public static string MATERIAL_LIST_LARGE_FEET_TECHWIRE_LABEL = "20x60 Feet";
	public static string MATERIAL_LIST_LARGE_FEET_TECHWIRE_LABEL_US = "7.5x28\" Feet";
	public static string MATERIAL_LIST_BANNERS_LABEL = "Banners";
	public static string MATERIAL_LIST_ACCESSORIES_LABEL = "Accessories";
	
	//Startup wizard constants
	public static string WIZARD_HOW_TO_TITLE = "<B>HOW TO X-SKETCH?</B>\nclick for a short introduction";
	
	public static string WIZARD_INFO_TITLE = "      CONFIGURATION";
	
	public static string WIZARD_DIMENSION_TITLE_TEXT = "<b>1. enter dimension</b>";
	public static string WIZARD_CHOOSE_SYSTEM_TYPE_TEXT = "<b>2. choose system</b>";
	
	public static string WIZARD_LENGTH_TEXT = "length (m)";
	public static string WIZARD_LENGTH_TEXT_US = "length (in)";
	
	public static string WIZARD_WIDTH_TEXT = "width (m)";
	
	public static string WIZARD_WIDTH_TEXT_US = "width (in)";
	
	public static string WIZARD_SQUAREFEET_TEXT = "Size (m²):  ";
	public static string WIZARD_SQUAREFEET_TEXT_US = "Size (in²):  ";
	public static string WIZARD_TYPE_OF_SYSTEM_10_X_10 = "CROSSwire 10x10cm";
	public static string WIZARD_TYPE_OF_SYSTEM_10_X_10_US = "CROSSwire 4\" x 4\"";
	public static string WIZARD_TYPE_OF_SYSTEM_20_X_20 = "TRUSSwire 20x20cm";
	public static string WIZARD_TYPE_OF_SYSTEM_20_X_20_US = "TRUSSwire 8\" x 8\"";
	
	public static string WIZARD_CHOOSE_MAX_LENGTH_TEXT = "<b>3. enter max. length of module</b>";
	public static string WIZARD_MAX_LENGTH_TEXT = "length (cm)";
	public static string WIZARD_MAX_LENGTH_TEXT_US = "length (in)";
	
	public static string WIZARD_CHOOSE_UNITS_TEXT = "<b>4. choose units</b>";
	public static string WIZARD_METRIC_UNITS_TEXT = "Metric";
	public static string WIZARD_US_UNITS_TEXT = "US";
	
	public static string WIZARD_SKETCH_TITLE_TEXT = "<b>Enter Sketch Title</b>";
	
	public static string WIZARD_EXIT = "<b>start building</b>";
	
	//Material List constanst
	public static string LIST_OF_MATERIALS_CROSSWIRE_SYSTEM = "CROSSwire";
	public static string LIST_OF_MATERIALS_OEM_SYSTEM = "OEM";
	public static string LIST_OF_MATERIALS_TRUSSWIRE_SYSTEM = "TRUSSwire";
	public static string LIST_OF_MATERIALS_TECHWIRE_SYSTEM = "TECHwire";
	
	//Validation constants
	public static string VALIDATION_OUTSIDE_BOUNDING_BOX = "Position is outside of scene";
	public static string VALIDATION_COLLISION_WITH_OTHER_OBJECTS = "Module collides with another module";
	public static string VALIDATION_POSITION_EXCEEDS_MAX_MODULE_SIZE = "Position exceeds max size as setup in the configuration";
	public static string VALIDATION_POSITION_LESS_THAN_MIN_MODULE_SIZE = "Module is smaller than the minimum size";
	public static string VALIDATION_INVALID_POSITION = "Position is invalid";
	public static string VALIDATION_MODULE_NOT_TALL_ENOUGH = "Module is not tall enough";
	public static string VALIDATION_MODULE_TOO_TALL = "Module is too tall";
	
	//Print Menu constants
	public static string MENU_BUTTON = "Menu...";
	public static string BUTTON_AREA_TITLE_TEXT = "Functions";

	public static string PRINT_BUTTON_TEXT = "Print...";
	public static string PRINT_BUTTON_SCREEN_TEXT = "Print Screen";
	public static string PRINT_BUTTON_LIST_OF_MATERIALS_TEXT = "Print List of Materials";
	public static string CLEAR_BUTTON_TEXT = "Clear";
	public static string RESTART_BUTTON_TEXT = "Restart";
	public static string RENDER_BUTTON_TEXT = "Render";
	public static string SKETCH_BUTTON_TEXT = "Sketch";
	
	public static string SAVE_BUTTON_TEXT = "Save X-Sketch";
	public static string FILE_BUTTON_TEXT = "File...";
	public static string LOAD_XSKETCH_TEXT = "Load X-Sketch";
	public static string LOAD_TEMPLATE_TEXT = "Load Template";
	public static string LOAD_ACCESSORY_TEXT = "Load Accessory";
	public static string EXIT_BUTTON_TEXT = "Exit";
	
	//Building area constants
	public static float MIN_DISTANCE_BETWEEN_XMODULE_PILLARS_CROSSWIRE = 30;
	public static float MIN_DISTANCE_BETWEEN_XMODULE_PILLARS_TRUSSWIRE = 80;
	public static float MIN_HEIGHT_OF_XMODULE_CROSSWIRE = 30;
	public static float MIN_HEIGHT_OF_XMODULE_OEM = 45;
	public static float MIN_HEIGHT_OF_XMODULE_TRUSSWIRE = 80;
	public static float MIN_HEIGHT_OF_XMODULE_TECHWIRE = 100;
	
	public static float MAX_NUMBER_OF_COUPLED_ELEMENTS = 3;
	
	/// <summary>
	/// The US floor bounds are these values times 100 divided by US_MEASURES_CONSTANT: 2 gives 80
	/// and 20 gives 800.
	/// </summary>
	public static float MAX_SIZE_OF_FLOOR = 20;
	public static float MIN_SIZE_OF_FLOOR = 2;
	
	public static float MIN_SIZE_OF_FLOOR_US = 80;
	public static float MAX_SIZE_OF_FLOOR_US = 800;
	
	public static float GENERAL_MAX_HEIGTH = 800;
	/// <summary>
	/// Each *_US limit equals its metric partner divided by US_MEASURES_CONSTANT (2.5), for example
	/// 10/2.5 = 4, 200/2.5 = 80, 40/2.5 = 16 and 250/2.5 = 100. Each DELTA equals its system's
	/// smallest size.
	/// </summary>
	public static float CROSSWIRE_SMALLEST_MODULE_SIZE = 10;
	public static float CROSSWIRE_LARGEST_MODULE_SIZE = 200;
	public static float CROSSWIRE_DELTA_MODULE_SIZE = 10;
	public static float CROSSWIRE_SMALLEST_MODULE_SIZE_US = 4;
	public static float CROSSWIRE_LARGEST_MODULE_SIZE_US = 80;
	public static float TRUSSWIRE_SMALLEST_MODULE_SIZE = 40;
	public static float TRUSSWIRE_SMALLEST_MODULE_SIZE_US = 16;
	public static float TRUSSWIRE_LARGEST_MODULE_SIZE_US = 80;
	public static float TRUSSWIRE_LARGEST_MODULE_SIZE = 200;
	public static float TRUSSWIRE_DELTA_MODULE_SIZE = 40;
	public static float OEM_SMALLEST_MODULE_SIZE = 15;
	public static float OEM_SMALLEST_MODULE_SIZE_US = 6;
	public static float OEM_LARGEST_MODULE_SIZE_US = 80;
	public static float OEM_LARGEST_MODULE_SIZE = 200;
	public static float OEM_DELTA_MODULE_SIZE = 15;
	public static float TECHWIRE_SMALLEST_MODULE_SIZE = 25;
	public static float TECHWIRE_SMALLEST_MODULE_SIZE_US = 10;
	public static float TECHWIRE_LARGEST_MODULE_SIZE_US = 100;
	public static float TECHWIRE_LARGEST_MODULE_SIZE = 250;
	public static float TECHWIRE_DELTA_MODULE_SIZE = 25;
	/// <summary>
	/// Default only; setup overwrites it with the wizard's maximum-length slider value.
	/// </summary>
	public static float MAX_MODULE_SIZE = 100;
	/// <summary>
	/// Default that matches the 10 grid; setup sets it to 10, 15, 20 or 25 from the wizard's
	/// toggles.
	/// </summary>
	public static float CURRENT_MODULE_SIZE = 10;
	/// <summary>
	/// Replaced by the wizard's sketch title in setup.
	/// </summary>
	public static string SKETCH_TITLE = "Module is";
	/// <summary>
	/// setup resets this to (-0.5, 0.2, -0.5) for the 10 and 15 grids and to (-1, 0.2, -1) for the
	/// 20 and 25 grids.
	/// </summary>
	public static Vector3 GRID_ALIGNMENT_CONSTANT = new Vector3(-0.5f, 0.2f, -0.5f);
	public static Vector3 CENTER_CONSTANT = new Vector3(0f, 0.1f, 0f);
	
	//Accessories constants
	public static float DRAG_DELAY_CONSTANT = 0.18f;
	
	//Banner constants
	public static float BANNER_LABEL_POSITION = 0.2f;
	public static float BANNER_SPACER_SIZE_TRUSSWIRE = 2;
	public static float BANNER_SPACER_SIZE_OEM = 3;
	public static float BANNER_SPACER_SIZE_CROSSWIRE = 4;
	public static float BANNER_SPACER_SIZE_TECHWIRE = 4;
	/// <summary>
	/// Holds the trusswire value until setup assigns the spacer for the chosen grid.
	/// </summary>
	public static float BANNER_SPACER_SIZE = BANNER_SPACER_SIZE_TRUSSWIRE;
	/// <summary>
	/// 2.54 is the exact number of centimetres per inch; 2.5 is the rounded factor that the _US
	/// size limits above agree with.
	/// </summary>
	public static float US_MEASURES_CONSTANT = 2.5f;
	public static float US_MEASURES_EXACT_CONSTANT = 2.54f;
	
	//SplashScreen images
	public static Texture2D xsketchLogo = null;
	public static Texture2D xmoduleLogo = null;
	
	public enum Footsize {SMALL,LARGE};
	
	/// <summary>
	/// Pool of line-renderer objects returned by getLineRenderers and shared by every caller.
	/// </summary>
	private static GameObject[] lineRendererGameObjects;
	
	/// <summary>
	/// Single collider cube, created on the first getDummyCube call.
	/// </summary>
	private static GameObject dummyCube = null;
	
	public static void loadImages(){
	}	
	
	/// <summary>
	/// Copies the startup wizard's state into the statics and resizes the scene object. The toggles
	/// are tested in the order 10, 15, 20, 25 and the first true one wins. If none is true, the
	/// module size, grid offset and spacer keep their previous values.
	/// </summary>
	public static void setup() {
		// Taken from the slider as it is, with no clamping against the per-system limits above.
		MAX_MODULE_SIZE = StartupWizard.getMaxLengthSliderValue() ;
		// Mapping of grid size to spacer: 10 uses BANNER_SPACER_SIZE_TRUSSWIRE (2), 15 uses OEM
		// (3), 20 uses CROSSWIRE (4) and 25 uses TECHWIRE (4).
		if (StartupWizard.toggle10x10) {
			Configuration.CURRENT_MODULE_SIZE = 10;
			Configuration.GRID_ALIGNMENT_CONSTANT = new Vector3(-0.5f, 0.2f, -0.5f);
			Configuration.BANNER_SPACER_SIZE = BANNER_SPACER_SIZE_TRUSSWIRE;
		} else if (StartupWizard.toggle15x15) {
			Configuration.CURRENT_MODULE_SIZE = 15;
			Configuration.GRID_ALIGNMENT_CONSTANT = new Vector3(-0.5f, 0.2f, -0.5f);
			Configuration.BANNER_SPACER_SIZE = BANNER_SPACER_SIZE_OEM;
		} else if (StartupWizard.toggle20x20) {
			Configuration.CURRENT_MODULE_SIZE = 20;
			Configuration.GRID_ALIGNMENT_CONSTANT = new Vector3(-1.0f, 0.2f, -1.0f);
			Configuration.BANNER_SPACER_SIZE = BANNER_SPACER_SIZE_CROSSWIRE;
		} else if (StartupWizard.toggle25x25) {
			Configuration.CURRENT_MODULE_SIZE = 25;
			Configuration.GRID_ALIGNMENT_CONSTANT = new Vector3(-1.0f, 0.2f, -1.0f);
			Configuration.BANNER_SPACER_SIZE = BANNER_SPACER_SIZE_TECHWIRE;
		}
		SKETCH_TITLE = StartupWizard.sketch_title;
		
		// GameObject.Find returns null when no active object has this name, and the assignments
		// below would then throw, so the scene object must be active at this point.
		GameObject sceneGameObject = GameObject.Find(Configuration.SCENE_CONST);
		// Only the 10 and 20 choices assign a grid material here.
		if (StartupWizard.toggle10x10) {
			sceneGameObject.transform.renderer.material = grid10x10Material;
		} else if (StartupWizard.toggle15x15) {
			
		} else if (StartupWizard.toggle20x20) {
			sceneGameObject.renderer.material = grid20x20Material;
		}
		// A width of 0 skips the resize and leaves the scene's scale and tiling as they were; the
		// length is not checked. Example: width 5 and length 8 scale the object to (50, y, 80)
		// with its height unchanged, and tile the texture 5 by 8, so each tile spans 10 scale
		// units.
		if (StartupWizard.getWidthSliderValue()!=0){
			sceneGameObject.transform.localScale = new Vector3(StartupWizard.getWidthSliderValue()*10, sceneGameObject.transform.localScale.y, StartupWizard.getLengthSliderValue()*10);
			sceneGameObject.transform.renderer.material.mainTextureScale = new Vector2(StartupWizard.getWidthSliderValue(), StartupWizard.getLengthSliderValue());
		}
	}
	
	/// <summary>
	/// Creates one collider cube lazily and returns that same instance on every later call. Unity's
	/// == null is also true for a destroyed object, so if a caller destroys the cube, the next call
	/// creates a new one.
	/// </summary>
	public static GameObject getDummyCube() {
		if (dummyCube==null) {
			dummyCube = (GameObject)GameObject.Instantiate(Resources.Load("ColliderCube"));
		}
		return Configuration.dummyCube;
	}
	
	/// <summary>
	/// Each call clones a new canvas prefab, and the returned object belongs to the caller.
	/// </summary>
	public static GameObject getCanvasPrefab() {
		return (GameObject)GameObject.Instantiate(Resources.Load("CanvasPrefab"));
	}
	
	/// <summary>
	/// Builds five line renderers on the first call and returns the same array afterwards, so all
	/// callers share them. Only element 0 is checked: if it has been destroyed, a new set of five
	/// is built. Each renderer starts with zero vertices, so it draws nothing until a caller sets
	/// positions.
	/// </summary>
	public static GameObject[] getLineRenderers() {
		if (lineRendererGameObjects==null || lineRendererGameObjects[0]==null) {
			lineRendererGameObjects = new GameObject[5];
			for (int i=0; i<lineRendererGameObjects.Length; i++) {
				lineRendererGameObjects[ i ] = new GameObject();
				lineRendererGameObjects[ i ].name = "LineRendererGameObject" + i;
				LineRenderer lineRenderer =
						  (LineRenderer) lineRendererGameObjects[ i ].AddComponent( "LineRenderer" );
				lineRenderer.SetColors( lineColor, lineColor );
				// Each renderer gets its own material built from the built-in GUI/Text Shader.
				lineRenderer.material = new Material( Shader.Find( "GUI/Text Shader" ) );
				lineRenderer.SetVertexCount( 0 );
				lineRenderer.SetWidth( lineWidth, lineWidth );
			}
		}
		return lineRendererGameObjects;
	}
	
	/// <summary>
	/// Each create method clones a new prefab instance from Resources, so repeated calls return
	/// separate objects.
	/// </summary>
	public static GameObject create3DText() {
		return (GameObject)GameObject.Instantiate(Resources.Load("3DText"));
	}
	
	/*This is is text for number of modules on each face of the bounding box*/
	public static GameObject createModulesText() {
		return (GameObject)GameObject.Instantiate(Resources.Load("ModulesText"));
	}
	
	/// <summary>
	/// The prefab is loaded by the name stored in HORIZONTAL_CONNECTOR or VERTICAL_CONNECTOR, so
	/// renaming the asset requires updating that constant.
	/// </summary>
	public static GameObject createHorizontalConnector() {
		return (GameObject)GameObject.Instantiate(Resources.Load(HORIZONTAL_CONNECTOR));
	}
	
	public static GameObject createVerticalConnector() {
		return (GameObject)GameObject.Instantiate(Resources.Load(VERTICAL_CONNECTOR));
	}
	
	/// <summary>
	/// The foot factories differ only in the resource-name constant they load.
	/// </summary>
	public static GameObject createSmallFootCrosswire() {
		return (GameObject)GameObject.Instantiate(Resources.Load(FOOT_16x16));
	}
	
	public static GameObject createLargeFootCrosswire() {
		return (GameObject)GameObject.Instantiate(Resources.Load(FOOT_16x60));
	}
	
	public static GameObject createSmallFootTrusswire() {
		return (GameObject)GameObject.Instantiate(Resources.Load(FOOT_20x20));
	}
	
	public static GameObject createLargeFootTrusswire() {
		return (GameObject)GameObject.Instantiate(Resources.Load(FOOT_20x60));
	}
		
	/// <summary>
	/// Returns the label for switching to the other mode: "Render" while the application is in
	/// Sketch mode, "Sketch" otherwise. It reads GlobalAbstraction.instance, so that instance must
	/// exist before the GUI asks for this label.
	/// </summary>
	public static string getRenderButtonText() {
		if (GlobalAbstraction.instance.getApplicationMode().Equals(GlobalAbstraction.ApplicationMode.Sketch)) {
			return Configuration.RENDER_BUTTON_TEXT;
		} else {
			return Configuration.SKETCH_BUTTON_TEXT;
		}
	}
}
