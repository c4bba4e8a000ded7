/*
 * Switches the scene between the sketch and a rendered view built from system-specific prefabs.
 * RenderSceneWithRealXModules replaces the visible cubes (with their feet), profiles and
 * connectors of every module with instantiated prefabs, hides the sketch elements, and records
 * each new object in the shared rendered-objects list from GlobalAbstraction. RenderSketch later
 * destroys everything in that list, so every created object must be added to it. Prefab family,
 * sizes and offsets follow the startup wizard's grid toggle, checked in the order 10x10, 15x15,
 * 20x20 and then a default.
 */
using System;
using System.Collections;
using UnityEngine;

public class Rendition
{
    public static void RenderSceneWithRealXModules()
    {
        XModule[] xmodules = GlobalAbstraction.instance.getAllXModules();
        for (int i = 0; i < xmodules.Length; i++)
        {
            renderXModule(xmodules[i]);
        }
        // allCameras[0] is the first enabled camera, so only that camera gets the render
        // background.
        Camera.allCameras[0].backgroundColor = Configuration.RENDER_WORLD_BACKGROUND_COLOR;
        // The floor is looked up by name; if no active object has that name, Find returns null and
        // the material assignment throws.
        GameObject scene = GameObject.Find(Configuration.SCENE_CONST);
        scene.renderer.material = Configuration.render_scene_material;
    }

    /// <summary>
    /// Goes back from the rendered view to the sketch. It destroys each module's parent object and
    /// every object that the render pass added to the shared rendered-objects list, empties that
    /// list, then restores the sketch background and floor.
    /// </summary>
    public static void RenderSketch()
    {
        XModule[] xmodules = GlobalAbstraction.instance.getAllXModules();
        for (int i = 0; i < xmodules.Length; i++)
        {
            // Destroys each module's parent object; Unity defers the actual destruction to the end
            // of the frame.
            UnityEngine.Object.Destroy(xmodules[i].getParent());
        }
        ArrayList renderedObjects = GlobalAbstraction.getRenderedObjectsList();
        foreach (GameObject go in renderedObjects)
        {
            UnityEngine.Object.Destroy(go);
        }
        // Emptying the list stops a later RenderSketch from destroying the same objects again and
        // lets the next render start from an empty list.
        renderedObjects.Clear();
        XSketchUtil.updateFlow();
        Camera.allCameras[0].backgroundColor = Configuration.WORLD_BACKGROUND_COLOR;
        GameObject scene = GameObject.Find(Configuration.SCENE_CONST);
        scene.renderer.material = Configuration.sketch_scene_material;
        // SendMessage runs updateSceneDimensions on each component of the floor that defines it,
        // such as AdjustSceneDimensions, which for the 10x10 or 20x20 toggle replaces the sketch
        // material set just above and reapplies width and length.
        scene.SendMessage("updateSceneDimensions");
    }

    /// <summary>
    /// Works in the module's unrotated frame: for an angle of 30 the parent is first turned by -30
    /// about the starting point, so the world positions read below are axis-aligned, and the turn
    /// is undone at the end.
    /// </summary>
    private static void renderXModule(XModule xmodule)
    {
        xmodule.getParent().transform.RotateAround(xmodule.getConfiguration().getObjectCoordinate().getStartingPoint(), Vector3.up, xmodule.getRotationAngle() * -1.0f);
        GameObject xmoduleRenderingParent = new GameObject();
        // Registered at once so RenderSketch also destroys this grouping object.
        GlobalAbstraction.getRenderedObjectsList().Add(xmoduleRenderingParent);
        xmoduleRenderingParent.transform.position = xmodule.getParent().transform.position;

        ArrayList cubesList = XModuleUtils.getCubesAsList(xmodule);
        foreach (Cube cube in cubesList)
        {
            // Hidden cubes get no prefab and, with them, no foot.
            if (!cube.isVisible())
            {
                continue;
            }
            GameObject actualGo = null;
            if (StartupWizard.toggle10x10)
            {
                actualGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.crosswire_cube);
            }
            else if (StartupWizard.toggle15x15)
            {
                actualGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.oem_cube);
            }
            else if (StartupWizard.toggle20x20)
            {
                actualGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.trusswire_cube);
            }
            else
            {
                actualGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.techwire_cube);
            }
            actualGo.transform.parent = xmoduleRenderingParent.transform;
            // The new grouping object has unit scale and no rotation yet, so this 0.1 local scale
            // is also the world scale.
            actualGo.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

            Vector3 originalCubePos = cube.getElement().transform.position;
            Vector3 cubePos;
            if (StartupWizard.toggle10x10)
            {
                // For 10x10 the cube is lowered by half its scaled size, (0.1 × 10) / 2 = 0.5; the
                // other systems keep the sketch position unchanged.
                cubePos = new Vector3(originalCubePos.x, originalCubePos.y - (actualGo.transform.localScale.x * 10.0f) / 2.0f, originalCubePos.z);
            }
            else if (StartupWizard.toggle15x15)
            {
                cubePos = new Vector3(originalCubePos.x, originalCubePos.y, originalCubePos.z);
            }
            else if (StartupWizard.toggle20x20)
            {
                cubePos = new Vector3(originalCubePos.x, originalCubePos.y, originalCubePos.z);
            }
            else
            {
                cubePos = new Vector3(originalCubePos.x, originalCubePos.y, originalCubePos.z);
            }
            actualGo.transform.position = cubePos;
            // Hiding the sketch cube leaves only the prefab visible in its place.
            cube.setVisible(false);
            GlobalAbstraction.getRenderedObjectsList().Add(actualGo);

            if (cube.hasFoot())
            {
                Foot foot = cube.getFoot();
                GameObject actualFootGo;
                if (StartupWizard.toggle10x10)
                {
                    // Any size other than SMALL takes the large prefab, which is also turned 90
                    // degrees about the vertical axis.
                    if (foot.getFootSize().Equals(Configuration.Footsize.SMALL))
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.crosswire_foot_16x16);
                    }
                    else
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.crosswire_foot_16x60);
                        actualFootGo.transform.Rotate(new Vector3(0, 90.0f, 0));
                    }
                }
                else if (StartupWizard.toggle15x15)
                {
                    if (foot.getFootSize().Equals(Configuration.Footsize.SMALL))
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.oem_foot_20x20);
                    }
                    else
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.oem_foot_20x60);
                        actualFootGo.transform.Rotate(new Vector3(0, 90.0f, 0));
                    }
                }
                else if (StartupWizard.toggle20x20)
                {
                    if (foot.getFootSize().Equals(Configuration.Footsize.SMALL))
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.trusswire_foot_20x20);
                    }
                    else
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.trusswire_foot_20x60);
                        actualFootGo.transform.Rotate(new Vector3(0, 90.0f, 0));
                    }
                }
                else
                {
                    if (foot.getFootSize().Equals(Configuration.Footsize.SMALL))
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.techwire_foot_20x20);
                    }
                    else
                    {
                        actualFootGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.techwire_foot_20x60);
                        actualFootGo.transform.Rotate(new Vector3(0, 90.0f, 0));
                    }
                }
                actualFootGo.transform.parent = xmoduleRenderingParent.transform;
                actualFootGo.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                Vector3 originalFootPos = foot.getElement().transform.position;
                // Each foot sits 0.05 below its sketch element, whatever the system.
                Vector3 footPos = new Vector3(originalFootPos.x, originalFootPos.y - 0.050f, originalFootPos.z);
                actualFootGo.transform.position = footPos;
                foot.setVisible(false);
                GlobalAbstraction.getRenderedObjectsList().Add(actualFootGo);
            }
        }

        // Bottom and top profiles are rendered as horizontal and side and column profiles as
        // vertical, while the connector calls below pass the opposite flag for the same segments.
        // Both go under the object from getRenderingParent, not under xmoduleRenderingParent, so
        // the final rotation of xmoduleRenderingParent does not move them.
        if (xmodule.getBottomSegment() != null)
        {
            renderModules(xmodule.getBottomSegment().getModules(), true, xmodule.getRenderingParent());
        }
        if (xmodule.getTopSegment() != null)
        {
            renderModules(xmodule.getTopSegment().getModules(), true, xmodule.getRenderingParent());
        }
        if (xmodule.getLeftSegment() != null)
        {
            renderModules(xmodule.getLeftSegment().getModules(), false, xmodule.getRenderingParent());
        }
        if (xmodule.getRightSegment() != null)
        {
            renderModules(xmodule.getRightSegment().getModules(), false, xmodule.getRenderingParent());
        }
        if (xmodule.getColumnSegment1() != null)
        {
            renderModules(xmodule.getColumnSegment1().getModules(), false, xmodule.getRenderingParent());
        }
        if (xmodule.getColumnSegment2() != null)
        {
            renderModules(xmodule.getColumnSegment2().getModules(), false, xmodule.getRenderingParent());
        }

        if (xmodule.getBottomSegment() != null)
        {
            renderConnectors(xmodule.getBottomSegment().getConnectors(), false, xmodule.getRenderingParent());
        }
        if (xmodule.getTopSegment() != null)
        {
            renderConnectors(xmodule.getTopSegment().getConnectors(), false, xmodule.getRenderingParent());
        }
        if (xmodule.getLeftSegment() != null)
        {
            renderConnectors(xmodule.getLeftSegment().getConnectors(), true, xmodule.getRenderingParent());
        }
        if (xmodule.getRightSegment() != null)
        {
            renderConnectors(xmodule.getRightSegment().getConnectors(), true, xmodule.getRenderingParent());
        }
        if (xmodule.getColumnSegment1() != null)
        {
            renderConnectors(xmodule.getColumnSegment1().getConnectors(), true, xmodule.getRenderingParent());
        }
        if (xmodule.getColumnSegment2() != null)
        {
            renderConnectors(xmodule.getColumnSegment2().getConnectors(), true, xmodule.getRenderingParent());
        }

        // The banner texts are hidden only when both exist; with one missing, neither is hidden.
        if (xmodule.get3DTextBack() != null && xmodule.get3DTextFront() != null)
        {
            xmodule.get3DTextBack().renderer.enabled = false;
            xmodule.get3DTextFront().renderer.enabled = false;
        }

        // The parent is turned back first, then the grouping object gets the same turn about the
        // same point, so cubes and feet placed in the unrotated frame line up with the restored
        // sketch.
        xmodule.getParent().transform.RotateAround(xmodule.getConfiguration().getObjectCoordinate().getStartingPoint(), Vector3.up, xmodule.getRotationAngle());
        xmoduleRenderingParent.transform.RotateAround(xmodule.getConfiguration().getObjectCoordinate().getStartingPoint(), Vector3.up, xmodule.getRotationAngle());
    }

    /// <summary>
    /// Picks the prefab family by toggle; the last branch covers 25x25 and also the case where no
    /// toggle is set.
    /// </summary>
    private static GameObject getNewRenderedObject(float directedSize)
    {
        if (StartupWizard.toggle10x10)
        {
            return getNewCrosswireObject(directedSize);
        }
        else if (StartupWizard.toggle15x15)
        {
            return getNewOEMObject(directedSize);
        }
        else if (StartupWizard.toggle20x20)
        {
            return getNewTrusswireObject(directedSize);
        }
        else
        {
            return getNewTechwireObject(directedSize);
        }
    }

    /// <summary>
    /// Converts the scale length to a whole number and loads the prefab named after it from
    /// Resources: 2.5 becomes 25 and loads "Crosswire/Crosswire_25 cm". A length with no matching
    /// asset makes Resources.Load return null, and the Instantiate call then fails.
    /// </summary>
    private static GameObject getNewCrosswireObject(float directedSize)
    {
        int roundedSize = Mathf.RoundToInt(directedSize * 10.0f);
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Crosswire/Crosswire_" + roundedSize + " cm"));
        go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        return go;

    }

    /// <summary>
    /// Same naming rule as the crosswire loader, using the Trusswire folder and prefix.
    /// </summary>
    private static GameObject getNewTrusswireObject(float directedSize)
    {
        int roundedSize = Mathf.RoundToInt(directedSize * 10.0f);
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Trusswire/Trusswire_" + roundedSize + " cm"));
        go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        return go;
    }

    /// <summary>
    /// Same naming rule, using the OEM folder and prefix; a length of 1.96 rounds to 20.
    /// </summary>
    private static GameObject getNewOEMObject(float directedSize)
    {
        int roundedSize = Mathf.RoundToInt(directedSize * 10.0f);
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("OEM/OEM_" + roundedSize + " cm"));
        go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        return go;
    }

    /// <summary>
    /// Same naming rule, using the Techwire folder and prefix.
    /// </summary>
    private static GameObject getNewTechwireObject(float directedSize)
    {
        int roundedSize = Mathf.RoundToInt(directedSize * 10.0f);
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Techwire/Techwire_" + roundedSize + " cm"));
        go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        return go;
    }

    /// <summary>
    /// Horizontal profiles take their length from the x scale and are turned 270 degrees about z;
    /// vertical ones take it from y and keep the prefab's orientation.
    /// </summary>
    private static void renderModules(Module[] modules, bool horizontal, GameObject renderingParent)
    {
        foreach (Module module in modules)
        {
            if (!module.isVisible())
            {
                continue;
            }
            GameObject actualGo = null;
            float directedSize = 0.0f;
            if (horizontal)
            {
                directedSize = module.getElement().transform.localScale.x;
                actualGo = getNewRenderedObject(directedSize);
                actualGo.transform.Rotate(new Vector3(0, 0, 270));
            }
            else
            {
                directedSize = module.getElement().transform.localScale.y;
                actualGo = getNewRenderedObject(directedSize);
            }
            // Assigning the parent keeps the world transform, so the 0.1 scale set by the loader
            // stays unchanged in world space.
            actualGo.transform.parent = renderingParent.transform;
            Vector3 originalPos = module.getElement().transform.position;
            Vector3 moduleCorner;
            // The prefab is placed half a length back from the sketch element's position along its
            // axis: a horizontal profile at x = 3.0 with length 2.5 goes to x = 1.75.
            if (horizontal)
            {
                moduleCorner = new Vector3(originalPos.x - directedSize / 2.0f, originalPos.y, originalPos.z);
            }
            else
            {
                moduleCorner = new Vector3(originalPos.x, originalPos.y - directedSize / 2.0f, originalPos.z);
            }
            actualGo.transform.position = moduleCorner;
            module.setVisible(false);
            GlobalAbstraction.getRenderedObjectsList().Add(actualGo);
        }
    }

    /// <summary>
    /// Every system instantiates the same crosswire connector prefab and only scales it: 0.1, 0.15,
    /// 0.2 or 0.25 for the four toggles, or its prefab scale if none is set.
    /// </summary>
    private static void renderConnectors(Connector[] connectors, bool horizontal, GameObject renderingParent)
    {
        foreach (Connector connector in connectors)
        {
            if (!connector.isVisible())
            {
                continue;
            }
            GameObject actualConnectorGo = (GameObject)UnityEngine.Object.Instantiate(Configuration.crosswire_connector);
            if (StartupWizard.toggle10x10)
            {
                actualConnectorGo.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            }
            else if (StartupWizard.toggle15x15)
            {
                actualConnectorGo.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
            }
            else if (StartupWizard.toggle20x20)
            {
                actualConnectorGo.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            }
            else if (StartupWizard.toggle25x25)
            {
                actualConnectorGo.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
            }
            // Connectors not flagged horizontal are turned 270 degrees about z.
            if (!horizontal)
            {
                actualConnectorGo.transform.Rotate(new Vector3(0, 0, 270));
            }
            actualConnectorGo.transform.parent = renderingParent.transform;
            Vector3 originalPos = connector.getElement().transform.position;
            Vector3 connectorCorner;
            // The offset grows with the system: 0.1, 0.125, 0.15, 0.175. For 10x10 a horizontal
            // connector moves along x and a vertical one along y; the other systems swap the axes,
            // moving a horizontal one along y.
            if (StartupWizard.toggle10x10)
            {
                if (horizontal)
                {
                    connectorCorner = new Vector3(originalPos.x - 0.1f, originalPos.y, originalPos.z);
                }
                else
                {
                    connectorCorner = new Vector3(originalPos.x, originalPos.y - 0.1f, originalPos.z);
                }
            }
            else if (StartupWizard.toggle15x15)
            {
                if (horizontal)
                {
                    connectorCorner = new Vector3(originalPos.x, originalPos.y - 0.125f, originalPos.z);
                }
                else
                {
                    connectorCorner = new Vector3(originalPos.x - 0.125f, originalPos.y, originalPos.z);
                }
            }
            else if (StartupWizard.toggle20x20)
            {
                if (horizontal)
                {
                    connectorCorner = new Vector3(originalPos.x, originalPos.y - 0.15f, originalPos.z);
                }
                else
                {
                    connectorCorner = new Vector3(originalPos.x - 0.15f, originalPos.y, originalPos.z);
                }
            }
            else
            {
                if (horizontal)
                {
                    connectorCorner = new Vector3(originalPos.x, originalPos.y - 0.175f, originalPos.z);
                }
                else
                {
                    connectorCorner = new Vector3(originalPos.x - 0.175f, originalPos.y, originalPos.z);
                }
            }
            actualConnectorGo.transform.position = connectorCorner;
            // Hidden and recorded like the other parts so RenderSketch can remove it.
            connector.setVisible(false);
            GlobalAbstraction.getRenderedObjectsList().Add(actualConnectorGo);
        }
    }
}
