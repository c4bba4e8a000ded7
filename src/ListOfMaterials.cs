/*
 * Builds and shows a text bill of materials for the current model. Callers run updateGUIContent,
 * which calls convertModelIntoText to gather profile and cube lengths, connector and foot counts,
 * accessories and banners from the modules into one shared static GUIContent. OnGUI only draws
 * that cached text in a scroll view, so the list stays stale until updateGUIContent runs again.
 * The system name and foot labels follow the startup wizard's grid toggles.
 */
using System.Collections;
using UnityEngine;

public class ListOfMaterials : MonoBehaviour
{
    public GUISkin buildSkin;

    public GUIStyle plainTextStyle;
    public GUIStyle headingGUIStyle;
    /// <summary>
    /// Scroll offset kept between OnGUI calls so the list stays where the user scrolled it.
    /// </summary>
    private Vector2 scrollViewVector;
    private string hover;

    /// <summary>
    /// Static, so every instance draws the same text; its text is set only through
    /// updateGUIContent.
    /// </summary>
    private static GUIContent guicontent = new GUIContent();
    /// <summary>
    /// While set, OnGUI draws nothing from this component.
    /// </summary>
    public static bool disable = false;

    private void OnGUI()
    {
        // The skin is assigned before the disable check, so it is applied even while the list is
        // hidden.
        GUI.skin = buildSkin;
        if (disable)
        {
            return;
        }

        // The 200 by 350 viewport scrolls over 2000 units of content height, which caps how much
        // of a long list can be reached.
        scrollViewVector = GUI.BeginScrollView(new Rect(5, 100, 200, 350), scrollViewVector,
               new Rect(25, 30, 180, 2000));
        GUI.BeginGroup(new Rect(45, 30, 180, 2000));
        GUI.Box(new Rect(0, 0, 180, 2000), string.Empty);

        if (guicontent != null)
        {
            GUI.Label(new Rect(15, 10, 200, 300), "List of Materials", headingGUIStyle);
            GUI.Label(new Rect(15, 30, 200, 300), getSystemType(), plainTextStyle);
            GUI.Label(new Rect(10, 60, 200, 2000), guicontent, plainTextStyle);

        }
        GUI.EndGroup();
        GUI.EndScrollView();
    }

    /// <summary>
    /// The first toggle that is set wins; with no toggle set, only the "System: " prefix is
    /// returned.
    /// </summary>
    public static string getSystemType()
    {
        string systemType = "System: ";
        if (StartupWizard.toggle10x10)
        {
            systemType += Configuration.LIST_OF_MATERIALS_CROSSWIRE_SYSTEM;
        }
        else if (StartupWizard.toggle15x15)
        {
            systemType += Configuration.LIST_OF_MATERIALS_OEM_SYSTEM;
        }
        else if (StartupWizard.toggle20x20)
        {
            systemType += Configuration.LIST_OF_MATERIALS_TRUSSWIRE_SYSTEM;
        }
        else if (StartupWizard.toggle25x25)
        {
            systemType += Configuration.LIST_OF_MATERIALS_TECHWIRE_SYSTEM;
        }
        return systemType;
    }

    /// <summary>
    /// Must be called after the model changes, because OnGUI never rebuilds the text itself.
    /// </summary>
    public static void updateGUIContent()
    {
        guicontent.text = convertModelIntoText();
    }

    /// <summary>
    /// Counts visible profiles and cubes by length, and adds connectors, small and large feet,
    /// accessories and one banner line per visible canvas.
    /// </summary>
    public static string convertModelIntoText()
    {
        MultiSortedList moduleList = new MultiSortedList();
        MultiSortedList cubeList = new MultiSortedList();
        ArrayList connectorsList = new ArrayList();
        ArrayList smallFeetList = new ArrayList();
        ArrayList largeFeetList = new ArrayList();
        XModule[] xmodules = GlobalAbstraction.instance.getAllXModules();
        // With no modules, the output holds only the accessory block, without the profile or cube
        // headings.
        if (xmodules == null || xmodules.Length == 0)
        {
            return generateAccessories();
        }
        // Profiles and cubes are reduced to length keys in sorted lists; connectors and feet are
        // only counted, and are collected without the visibility filter that addToSortedList
        // applies.
        for (int i = 0; i < xmodules.Length; i++)
        {
            addToSortedList(XModuleUtils.getModulesAsList(xmodules[i]), moduleList);
            addToSortedList(XModuleUtils.getCubesAsList(xmodules[i]), cubeList);
            connectorsList.AddRange(XModuleUtils.getConnectorsAsList(xmodules[i]));
            smallFeetList.AddRange(XModuleUtils.getSmallFeetAsList(xmodules[i]));
            largeFeetList.AddRange(XModuleUtils.getLargeFeetAsList(xmodules[i]));
        }
        string text = Configuration.MATERIAL_LIST_MODULES_LABEL + "\n";
        text += moduleList.generateString(true, true);
        text += "\n" + Configuration.MATERIAL_LIST_CUBES_LABEL + "\n";
        text += cubeList.generateString(true, false);
        text += "\n";

        // Each count line is written only when that count is above zero.
        if (connectorsList.Count > 0)
        {
            text += connectorsList.Count + " " + Configuration.MATERIAL_LIST_CONNECTORS_LABEL + "\n\n";
        }
        string smallFeetString;
        // The else branch takes the techwire labels, so it also covers the 25x25 toggle and the
        // case where no toggle is set; the us flag picks the US label variant.
        if (StartupWizard.toggle10x10)
        {
            smallFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_SMALL_FEET_CROSSWIRE_LABEL_US : Configuration.MATERIAL_LIST_SMALL_FEET_CROSSWIRE_LABEL);
        }
        else if (StartupWizard.toggle15x15)
        {
            smallFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_SMALL_FEET_OEM_LABEL_US : Configuration.MATERIAL_LIST_SMALL_FEET_OEM_LABEL);
        }
        else if (StartupWizard.toggle20x20)
        {
            smallFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_SMALL_FEET_TRUSSWIRE_LABEL_US : Configuration.MATERIAL_LIST_SMALL_FEET_TRUSSWIRE_LABEL);
        }
        else
        {
            smallFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_SMALL_FEET_TECHWIRE_LABEL_US : Configuration.MATERIAL_LIST_SMALL_FEET_TECHWIRE_LABEL);
        }
        if (smallFeetList.Count > 0)
        {
            text += smallFeetList.Count + " " + smallFeetString + "\n\n";
        }

        string largeFeetString;
        if (StartupWizard.toggle10x10)
        {
            largeFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_LARGE_FEET_CROSSWIRE_LABEL_US : Configuration.MATERIAL_LIST_LARGE_FEET_CROSSWIRE_LABEL);
        }
        else if (StartupWizard.toggle15x15)
        {
            largeFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_LARGE_FEET_OEM_LABEL_US : Configuration.MATERIAL_LIST_LARGE_FEET_OEM_LABEL);
        }
        else if (StartupWizard.toggle20x20)
        {
            largeFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_LARGE_FEET_TRUSSWIRE_LABEL_US : Configuration.MATERIAL_LIST_LARGE_FEET_TRUSSWIRE_LABEL);
        }
        else
        {
            largeFeetString = (StartupWizard.us ? Configuration.MATERIAL_LIST_LARGE_FEET_TECHWIRE_LABEL_US : Configuration.MATERIAL_LIST_LARGE_FEET_TECHWIRE_LABEL);
        }
        if (largeFeetList.Count > 0)
        {
            text += largeFeetList.Count + " " + largeFeetString + "\n\n";
        }

        string accessories = generateAccessories();
        string bannersText = string.Empty;
        string block;
        // A module with both its front and back canvas visible adds two banner lines, each with
        // its own text mesh and the same module dimensions.
        for (int i = 0; i < xmodules.Length; i++)
        {
            if (xmodules[i].getCanvasFront() != null && xmodules[i].getCanvasFront().isVisible())
            {
                block = ((TextMesh)xmodules[i].get3DTextFront().GetComponent(typeof(TextMesh))).text;
                bannersText += ("Banner " + block + " " + xmodules[i].getObjectCoordinate().getDimensionsAsString() + "\n");
            }
            if (xmodules[i].getCanvasBack() != null && xmodules[i].getCanvasBack().isVisible())
            {
                block = ((TextMesh)xmodules[i].get3DTextBack().GetComponent(typeof(TextMesh))).text;
                bannersText += ("Banner " + block + " " + xmodules[i].getObjectCoordinate().getDimensionsAsString() + "\n");
            }
        }

        return text + accessories + bannersText;
    }

    /// <summary>
    /// Produces an empty string when the map has no keys, so it then adds nothing to the output.
    /// </summary>
    private static string generateAccessories()
    {
        string accessories = string.Empty;
        MultiMap map = GlobalAbstraction.instance.getAccessories();
        ICollection keys = map.GetKeys();
        if (keys != null && keys.Count > 0)
        {
            accessories = Configuration.MATERIAL_LIST_ACCESSORIES_LABEL + "\n";
            foreach (string key in keys)
            {
                ArrayList accs = map.GetValues(key);
                // A key with three values gives "3 <key>'s"; only a single value drops the suffix,
                // so an empty value list would also get it.
                if (accs.Count == 1)
                {
                    accessories += (accs.Count + " " + key + "\n");
                }
                else
                {
                    accessories += (accs.Count + " " + key + "'s\n");

                }
            }
            accessories += "\n";
        }
        return accessories;
    }

    private static void addToSortedList(ArrayList objectsToAdd, MultiSortedList msl)
    {
        foreach (Element element in objectsToAdd)
        {
            // Hidden elements and those with a disabled renderer are left out of the count.
            if (element.isVisible() && element.isRendererEnabled())
            {
                msl.Add(getLargestDimensionAsInt(element.getElement().transform.localScale));
            }
        }
    }

    /// <summary>
    /// Takes the largest axis of the scale as the part length and returns it multiplied by ten and
    /// rounded: a scale of (0.1, 2.46, 0.1) gives 24.6 and then 25.
    /// </summary>
    private static int getLargestDimensionAsInt(Vector3 localScale)
    {
        float largest = localScale.x;
        if (localScale.z > largest)
        {
            largest = localScale.z;
        }
        if (localScale.y > largest)
        {
            largest = localScale.y;
        }
        return Mathf.RoundToInt(largest * 10.0f);
    }
}
