/*
 * Draws the immediate-mode setup screen where floor length and width, system type, maximum module
 * length, units and a title are chosen before the editor scene loads. The settings are static, so
 * they outlive the scene change, and other code reads them through the getters. The getters
 * convert US values into the metric scale. OnGUI lays the sections out top to bottom, moving
 * startposTop by each height assigned inside the Rect arguments. It clamps and snaps the slider
 * values on every frame.
 */
using UnityEngine;

public class StartupWizard : MonoBehaviour {

	public GUISkin startupSkin;
	public GUISkin startBuildingGUISkin;

	public Texture xsketchLogo;
	public Texture xmoduleLogo;
	
	/// <summary>
	/// Metric floor dimensions, rounded to whole numbers while the wizard runs.
	/// </summary>
	private static float lengthSliderValue = 5;
	private static float widthSliderValue = 5;

	/// <summary>
	/// US floor dimensions, kept at multiples of 40. The getters divide them by 40, so the default
	/// of 200 matches the metric default of 5.
	/// </summary>
	private static float lengthSliderValueUS = 200;
	private static float widthSliderValueUS = 200;

	private static float maxLengthSliderValue = 100;
	private static float maxLengthSliderValueUS = 40;
	
	/// <summary>
	/// Only toggle10x10 and toggle20x20 are drawn. After each OnGUI pass exactly one of them is
	/// true, and toggle15x15 and toggle25x25 equal toggle10x10.
	/// </summary>
	public static bool toggle10x10 = true;
	public static bool toggle15x15 = false;
	public static bool toggle20x20 = false;
	public static bool toggle25x25 = false;
	
	public static bool metric = true;
	public static bool us = false;
	
	public static string sketch_title = "Default sketch title";

	private static float startposLeft = 25;
	private static float width = 250;
	
	private static float verticalspace = 7;
	
	// Use this for initialization
	void Start () {		
		// Images load before the first OnGUI, and the settings go back to their defaults each time
		// the wizard starts.
		Configuration.loadImages();
		resetValue();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI (){
		float startposTop = 100;
		// Holds the height of the last drawn element. Each section adds it to startposTop to find
		// where the next one starts.
		float height = -1;
		
		GUI.skin = startupSkin;
		
		GUI.DrawTexture(new Rect ((Screen.width - xmoduleLogo.width), 50, xmoduleLogo.width, xmoduleLogo.height), xmoduleLogo);
		GUI.DrawTexture(new Rect (startposLeft, 25, xsketchLogo.width, xsketchLogo.height), xsketchLogo); 
		
		if (GUI.Button(new Rect(startposLeft,startposTop, width, height = 50),Configuration.WIZARD_HOW_TO_TITLE)){
			Application.OpenURL("http://vendor.example");
		}
		
		// 35 pixels of extra gap below the help button. The button opens an external page in the
		// browser.
		startposTop += height + 35;
		GUI.Box(new Rect (startposLeft, startposTop, width, height = 35),Configuration.WIZARD_INFO_TITLE);
		
		startposTop += height + verticalspace;
		GUI.Box(new Rect (startposLeft, startposTop, width, height = 150),string.Empty);
		GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+5, 250, height = 30), Configuration.WIZARD_DIMENSION_TITLE_TEXT);
		
		if (metric) {
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+27, 100, height = 30), Configuration.WIZARD_LENGTH_TEXT);
			// The return value of the TextField is not stored, so it only shows the slider value,
			// and typing into it changes nothing.
			GUI.TextField(new Rect(startposLeft + 150, startposTop, 40, height = 20), string.Empty+lengthSliderValue);
		} else {
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+27, 100, height = 30), Configuration.WIZARD_LENGTH_TEXT_US);
			GUI.TextField(new Rect(startposLeft + 150, startposTop, 40, height = 20), string.Empty+lengthSliderValueUS);
		} 
		
		if (metric) {
			// These bounds and the rounding below keep the metric length a whole number within the
			// floor size range.
			lengthSliderValue = GUI.HorizontalSlider(new Rect (startposLeft+20, startposTop = startposTop+27, 170, height = 30), lengthSliderValue, Configuration.MIN_SIZE_OF_FLOOR, Configuration.MAX_SIZE_OF_FLOOR);
			lengthSliderValue = Mathf.RoundToInt(lengthSliderValue);
		} else {
			float newValue = GUI.HorizontalSlider(new Rect (startposLeft+20, startposTop = startposTop+27, 170, height = 30), lengthSliderValueUS, Configuration.MIN_SIZE_OF_FLOOR_US, Configuration.MAX_SIZE_OF_FLOOR_US);
			newValue = Mathf.RoundToInt(newValue);
			if (newValue % 40 == 0) lengthSliderValueUS = newValue;
			else {
				// Snaps down to a multiple of 40: a slider at 215 gives 215 - 15 = 200.
				lengthSliderValueUS = newValue - newValue  % 40;
			}
		}
		
		
		if (metric) {
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+17, 100, height = 30), Configuration.WIZARD_WIDTH_TEXT);
			GUI.TextField(new Rect(startposLeft + 150, startposTop, 40, height = 20), string.Empty+widthSliderValue);
		} else {
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+17, 100, height = 30), Configuration.WIZARD_WIDTH_TEXT_US);
			GUI.TextField(new Rect(startposLeft + 150, startposTop, 40, height = 20), string.Empty+widthSliderValueUS);
		}
		
		if (metric) {
			widthSliderValue = GUI.HorizontalSlider(new Rect (startposLeft+20, startposTop = startposTop+27, 170, height = 30), widthSliderValue, Configuration.MIN_SIZE_OF_FLOOR, Configuration.MAX_SIZE_OF_FLOOR);
			widthSliderValue = Mathf.RoundToInt(widthSliderValue);
		} else {
			float newValue = GUI.HorizontalSlider(new Rect (startposLeft+20, startposTop = startposTop+27, 170, height = 30), widthSliderValueUS, Configuration.MIN_SIZE_OF_FLOOR_US, Configuration.MAX_SIZE_OF_FLOOR_US);
			newValue = Mathf.RoundToInt(newValue);
			if (newValue % 40 == 0) widthSliderValueUS = newValue;
			else {
				widthSliderValueUS = newValue - newValue  % 40;
			}
		}
		
		if (metric) {
			// The label shows the product of the two dimensions in the active unit system, for
			// example 5 * 5 = 25 in metric.
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+17, 200, height = 30), Configuration.WIZARD_SQUAREFEET_TEXT + (widthSliderValue * lengthSliderValue));
		} else {
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+17, 200, height = 30), Configuration.WIZARD_SQUAREFEET_TEXT_US + (widthSliderValueUS*lengthSliderValueUS));
		}
		
		startposTop += height + verticalspace;
		GUI.Box(new Rect (startposLeft,startposTop,width,height = 75),string.Empty);
		GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+5, width, height = 30), Configuration.WIZARD_CHOOSE_SYSTEM_TYPE_TEXT);
		GUI.enabled = true;
		
		if (metric) {
			// Radio behaviour: whatever this toggle returns, the other three are set to its
			// opposite. The 20x20 toggle below then does the same, so its result decides the final
			// state. Clicking the option that is already selected switches to the other one.
			toggle10x10 = GUI.Toggle(new Rect(startposLeft+20, startposTop = startposTop+20, 200, height = 20), toggle10x10,Configuration.WIZARD_TYPE_OF_SYSTEM_10_X_10);
			toggle15x15 = !(toggle10x10);
			toggle20x20 = !(toggle10x10);
			toggle25x25 = !(toggle10x10);
		} else {
			toggle10x10 = GUI.Toggle(new Rect(startposLeft+20, startposTop = startposTop+20, 200, height = 20), toggle10x10,Configuration.WIZARD_TYPE_OF_SYSTEM_10_X_10_US);
			toggle15x15 = !(toggle10x10);
			toggle20x20 = !(toggle10x10);
			toggle25x25 = !(toggle10x10);
		}
		
		if (metric) {
			toggle20x20 = GUI.Toggle(new Rect(startposLeft+20, startposTop = startposTop+20, 200, height = 20), toggle20x20, Configuration.WIZARD_TYPE_OF_SYSTEM_20_X_20);
			toggle10x10 = !(toggle20x20);
			toggle15x15 = !(toggle20x20);
			toggle25x25 = !(toggle20x20);
		
			GUI.enabled = true;
		} else {
			toggle20x20 = GUI.Toggle(new Rect(startposLeft+20, startposTop = startposTop+20, 200, height = 20), toggle20x20, Configuration.WIZARD_TYPE_OF_SYSTEM_20_X_20_US);
			toggle10x10 = !(toggle20x20);
			toggle15x15 = !(toggle20x20);
			toggle25x25 = !(toggle20x20);
		
			GUI.enabled = true;
		}
		
		startposTop += height + 10 + verticalspace;
		GUI.Box(new Rect (startposLeft,startposTop,width,height = 80),string.Empty);
		GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+5, width, height = 30), Configuration.WIZARD_CHOOSE_MAX_LENGTH_TEXT);
		
		if (metric) {
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop + 23, 100, height = 30), Configuration.WIZARD_MAX_LENGTH_TEXT);
		} else {
			GUI.Label(new Rect(startposLeft+20, startposTop = startposTop + 23, 100, height = 30), Configuration.WIZARD_MAX_LENGTH_TEXT_US);
		}
		
		if (metric) {
			// This field only shows the value, the same as the dimension fields.
			GUI.TextField(new Rect(startposLeft + 150, startposTop + 3, 40, height = 20), string.Empty + maxLengthSliderValue);
			
			// The slider range depends on the system type: crosswire bounds for 10x10, trusswire
			// bounds otherwise.
			if (toggle10x10) {
				maxLengthSliderValue = GUI.HorizontalSlider( new Rect (startposLeft+20, startposTop = startposTop+30, 170, height = 30),maxLengthSliderValue,Configuration.CROSSWIRE_SMALLEST_MODULE_SIZE, Configuration.CROSSWIRE_LARGEST_MODULE_SIZE);
			} else {
				maxLengthSliderValue = GUI.HorizontalSlider( new Rect (startposLeft+20, startposTop = startposTop+30, 170, height = 30),maxLengthSliderValue,Configuration.TRUSSWIRE_SMALLEST_MODULE_SIZE, Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE);
			}
			// Rounds to the nearest 10 before the system-specific snapping in
			// adjustLengthOptionsBasedOnSystemType.
			maxLengthSliderValue = Mathf.Round(maxLengthSliderValue/10)*10;
			adjustLengthOptionsBasedOnSystemType();
		} else { // US
			GUI.TextField(new Rect(startposLeft + 150, startposTop + 3, 40, height = 20), string.Empty + maxLengthSliderValueUS);
			
			float sliderValue;
			
			if (toggle10x10) {
				sliderValue = GUI.HorizontalSlider( new Rect (startposLeft+20, startposTop = startposTop+30, 170, height = 30),maxLengthSliderValueUS,Configuration.CROSSWIRE_SMALLEST_MODULE_SIZE_US, Configuration.CROSSWIRE_LARGEST_MODULE_SIZE_US);
			} else {
				sliderValue = GUI.HorizontalSlider( new Rect (startposLeft+20, startposTop = startposTop+30, 170, height = 30),maxLengthSliderValueUS,Configuration.TRUSSWIRE_SMALLEST_MODULE_SIZE_US, Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE_US);
			}
			
			//Round and make it even
			sliderValue = Mathf.Round(sliderValue);
            // A rounded value is kept only if it divides by 4 (10x10) or by 8 (20x20). Any other
            // value leaves the previous one in place, so the slider moves in those steps.
            if (toggle10x10) {
				if (sliderValue % 4 == 0) maxLengthSliderValueUS = sliderValue;
			} else {
				if (sliderValue % 8 == 0) maxLengthSliderValueUS = sliderValue;
			}
		} 
		
		startposTop += verticalspace + 22;
		GUI.Box(new Rect (startposLeft,startposTop,width,height = 60),string.Empty);
		GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+5, width, height = 45), Configuration.WIZARD_CHOOSE_UNITS_TEXT);
		
		// The metric and US toggles work as a pair. The second toggle's result decides, so exactly
		// one unit system stays selected.
		metric = GUI.Toggle(new Rect(startposLeft+20, startposTop = startposTop+23, 75, height = 20), metric, Configuration.WIZARD_METRIC_UNITS_TEXT);
		us = !metric;
		
		us = GUI.Toggle(new Rect(startposLeft+120, startposTop, 75, height = 20), us, Configuration.WIZARD_US_UNITS_TEXT);
		metric = !us;
		
		startposTop += height + 10 + verticalspace;
		GUI.Box(new Rect (startposLeft, startposTop = startposTop+3, width, height = 60), string.Empty);
		GUI.Label(new Rect(startposLeft+20, startposTop = startposTop+7, width, height = 30), Configuration.WIZARD_SKETCH_TITLE_TEXT);
		sketch_title = GUI.TextField (new Rect(startposLeft + 20, startposTop = startposTop+23, 200, height = 20), sketch_title);
		
		startposTop += height + 10 + verticalspace;
		GUI.skin = startBuildingGUISkin;
		// The start button text pulses between two colors. PingPong(Time.time * 2, 1) runs a full
		// swing from one color to the other and back once per second.
		startBuildingGUISkin.button.normal.textColor = Color.Lerp(Configuration.START_BUTTON_HIGHLIGHT_COLOR1, Configuration.START_BUTTON_HIGHLIGHT_COLOR2, Mathf.PingPong(Time.time * 2.0F, 1.0F));
		if (GUI.Button(new Rect(startposLeft, startposTop= startposTop+3, width, height=30), Configuration.WIZARD_EXIT)){
			// The static fields keep the chosen values after the editor scene loads.
			Application.LoadLevel(Configuration.XMODULE_LEVEL_NAME);
		}
	}
	
	/// <summary>
	/// Snaps the metric maximum length to the steps allowed for the selected system. It runs after
	/// rounding to 10, so the input is always a multiple of 10.
	/// </summary>
	private void adjustLengthOptionsBasedOnSystemType() {
		if (toggle10x10) {
			// For 10x10, values from 10 to 150 stay unchanged. Above that they snap to 150, 180 or
			// 200: 160 becomes 150 and 170 becomes 180.
			if (maxLengthSliderValue > 150 && maxLengthSliderValue < 165) {
				maxLengthSliderValue = 150;
			} else if (maxLengthSliderValue >= 165 && maxLengthSliderValue < 190) {
				maxLengthSliderValue = 180;

			} else if (maxLengthSliderValue >= 190) {
				maxLengthSliderValue = 200;
			}
		}  else { 
			//toggle20x20
			maxLengthSliderValue = Mathf.Round(maxLengthSliderValue/20)*20;

			if (maxLengthSliderValue == 0) {
				maxLengthSliderValue = 40;
			}
		}
	}

	/// <summary>
	/// maxLengthSliderValueUS, toggle15x15 and toggle25x25 keep their current values here. The
	/// title is set empty, which replaces the field initializer's text.
	/// </summary>
	public static void resetValue() {
		lengthSliderValue = 5;
		widthSliderValue = 5;
		lengthSliderValueUS = 200;
		widthSliderValueUS = 200;

		maxLengthSliderValue = 100;
		toggle10x10 = true;
		toggle20x20 = false;
		metric = true;
		us = false;
		
		sketch_title =string.Empty;
	}
	
	public static float getLengthSliderValue() {
		// US values are divided by 40, so a US length of 240 returns 6.
		return (metric )? lengthSliderValue:lengthSliderValueUS/40;
	}
	
	public static float getWidthSliderValue() {
		return (metric) ? widthSliderValue:widthSliderValueUS/40;
	}
	
	/// <summary>
	/// Only the metric value is written, so in US mode the getter does not return this value.
	/// </summary>
	public static void setLengthSliderValue(float lengthSliderValue) {
		StartupWizard.lengthSliderValue = lengthSliderValue;
	}
	
	public static void setWidthSliderValue(float widthSliderValue) {
		StartupWizard.widthSliderValue = widthSliderValue;
	}
	
	public static float getMaxLengthSliderValue() {
		// The US maximum length is multiplied by Configuration.US_MEASURES_CONSTANT, while the
		// metric value is returned unchanged.
		return (metric) ? maxLengthSliderValue : maxLengthSliderValueUS*Configuration.US_MEASURES_CONSTANT;
	}
	
	public static void setMaxLengthSliderValue(float maxLengthSliderValue) {
		StartupWizard.maxLengthSliderValue = maxLengthSliderValue;
	}
}
