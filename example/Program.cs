/*
 * Runs the game without a window: start resets Host, registers buildLevel as the builder of each
 * level's objects, loads the wizard level and steps once, and run then hands the script to
 * runCommand line by line. Each input command passes mouse, button, key or text input to Host and
 * then calls Host.Step. screen and scene write the current GUI controls or the active object tree
 * to the output. An unknown command or an unreadable argument throws, which ends run.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The program's start. It plays the engine's host part: it builds each level's objects, as the
/// level's scene file would, and feeds mouse and keyboard input read from a script, one command a
/// line (see README.md).
/// </summary>
public class Program {

	public static void Main(string[] args) {
		// start comes first because point needs a camera from a loaded level.
		start();
		run(Console.In, Console.Out);
	}

	/// <summary>
	/// Registers the level builder and loads the wizard level.
	/// </summary>
	public static void start() {
		Host.Reset();
		Host.SetLevelBuilder(buildLevel);
		Application.LoadLevel(Configuration.WIZARD_LEVEL_NAME);
		Host.Step();
	}

	/// <summary>
	/// Every name is printed, but names other than the two configured levels build nothing.
	/// </summary>
	public static void buildLevel(string name) {
		Console.WriteLine("level " + name);
		if (name.Equals(Configuration.WIZARD_LEVEL_NAME)) {
			new GameObject("Main Camera").AddComponent("Camera");
			StartupWizard wizard = (StartupWizard)new GameObject("StartupWizard").AddComponent("StartupWizard");
			wizard.startupSkin = new GUISkin();
			wizard.startBuildingGUISkin = new GUISkin();
			wizard.xsketchLogo = new Texture2D(200, 60);
			wizard.xmoduleLogo = new Texture2D(200, 60);
		} else if (name.Equals(Configuration.XMODULE_LEVEL_NAME)) {
			// Looks down at the floor at a slant, so that heights can be picked as well.
			GameObject camera = new GameObject("Main Camera");
			camera.AddComponent("Camera");
			camera.transform.position = new Vector3(0, 90, -110);
			camera.transform.rotation = Quaternion.Euler(40, 0, 0);

			GameObject scene = GameObject.CreatePrimitive(PrimitiveType.Cube);
			scene.name = Configuration.SCENE_CONST;
			// XModuleBuilder.startBuilding accepts a click on an object with this name as a
			// frame's start.
			scene.transform.localScale = new Vector3(50, 0.1f, 50);
			scene.renderer.material = Configuration.sketch_scene_material;
			scene.AddComponent("AdjustSceneDimensions");

			GameObject invisibleScene = GameObject.CreatePrimitive(PrimitiveType.Cube);
			invisibleScene.name = Configuration.INVISIBLE_SCENE_CONST;
			// The hidden plane is 1000 wide. startBuilding accepts its name as a start too.
			invisibleScene.transform.localScale = new Vector3(1000, 0, 1000);
			invisibleScene.renderer.enabled = false;

			GameObject buildingArea = new GameObject("BuildingArea");
			buildingArea.AddComponent("BuildingAreaScript");
			ListOfMaterials list = (ListOfMaterials)buildingArea.AddComponent("ListOfMaterials");
			list.buildSkin = new GUISkin();
			list.plainTextStyle = new GUIStyle();
			list.headingGUIStyle = new GUIStyle();
			buildingArea.AddComponent("DeleteXModule");
			buildingArea.AddComponent("RenderCoordinateTextBox");
			buildingArea.AddComponent("Menu2D");
		}
	}

	/// <summary>
	/// Runs the input script to its end.
	/// </summary>
	public static void run(TextReader input, TextWriter output) {
		string line;
		while ((line = input.ReadLine()) != null) {
			runCommand(line.Trim(), output);
		}
	}

	public static void runCommand(string line, TextWriter output) {
		// run has already trimmed the line, so an indented # line is skipped as well.
		if (line.Length == 0 || line.StartsWith("#")) {
			return;
		}
		// Empty entries are dropped, so double spaces do not shift the arguments. A missing
		// argument throws.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
			case "mouse":
				Host.SetMousePosition(new Vector3(number(words[1]), number(words[2]), 0));
				Host.Step();
				break;
			case "gui":
				// gui counts y from the top, as GUI rects do. With a screen height of 600, "gui 10
				// 20" puts the mouse at y 580.
				Host.SetMousePosition(new Vector3(number(words[1]), Screen.height - number(words[2]), 0));
				Host.Step();
				break;
			case "point":
				// The world point goes through the first camera, and its screen depth is dropped.
				Vector3 screenPoint = Camera.allCameras[0].WorldToScreenPoint(new Vector3(number(words[1]), number(words[2]), number(words[3])));
				Host.SetMousePosition(new Vector3(screenPoint.x, screenPoint.y, 0));
				Host.Step();
				break;
			case "down":
				Host.PressMouse(Configuration.LEFT_MOUSE_BUTTON);
				Host.Step();
				break;
			case "up":
				Host.ReleaseMouse(Configuration.LEFT_MOUSE_BUTTON);
				Host.Step();
				break;
			case "click":
			case "rclick":
				// Press and release get separate steps, so they fall in different frames.
				int button = words[0].Equals("click") ? Configuration.LEFT_MOUSE_BUTTON : Configuration.RIGHT_MOUSE_BUTTON;
				Host.PressMouse(button);
				Host.Step();
				Host.ReleaseMouse(button);
				Host.Step();
				break;
			case "key":
				// The name must spell a KeyCode member exactly, or Enum.Parse throws.
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				Host.Step();
				break;
			case "type":
				// Everything after the first space is typed, inner spaces included.
				Host.TypeText(line.Substring(line.IndexOf(' ') + 1));
				Host.Step();
				break;
			case "wait":
				Host.Step(int.Parse(words[1]));
				break;
			case "screen":
				foreach (GUIControl control in Host.Controls) {
					output.WriteLine(control);
				}
				break;
			case "scene":
				foreach (GameObject gameObject in Host.SceneObjects()) {
					printTree(gameObject.transform, string.Empty, output);
				}
				break;
			default:
				throw new ArgumentException("unknown command: " + line);
		}
	}

	private static void printTree(Transform transform, string indent, TextWriter output) {
		// An inactive object's whole subtree is left out.
		if (!transform.gameObject.activeSelf) {
			return;
		}
		TextMesh textMesh = (TextMesh)transform.GetComponent(typeof(TextMesh));
		// Prints name, world position and local scale, plus any TextMesh text in quotes. Children
		// are indented two more spaces.
		output.WriteLine(indent + transform.name + " " + transform.position + " " + transform.localScale
			+ (textMesh != null ? " \"" + textMesh.text + "\"" : string.Empty));
		for (int i = 0; i < transform.childCount; i++) {
			printTree(transform.GetChild(i), indent + "  ", output);
		}
	}

	private static float number(string word) {
		// With the invariant culture, "1.5" parses the same in any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
