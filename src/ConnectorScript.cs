/*
 * Lets the user drag a connector that sits between two adjacent modules, resizing both so their
 * shared edge follows the connector while their outer edges stay put. A press becomes a drag only
 * after the button has been held for Configuration.DRAG_DELAY_CONSTANT seconds, timed by
 * OnMouseDrag through dragDelay; OnMouseDrag then sets isDragging and seeds lastDragPosition.
 * While isDragging is true, Update finds the connector's segment each frame and moves the
 * connector along Y for vertical connectors or along X or Z for horizontal ones. Any step that
 * crosses the clamp bounds, or that makes either module exceed the size limit of the selected
 * StartupWizard option, falls back to lastDragPosition. On release, OnMouseUp copies the segment's
 * connector positions into the module configuration and calls XSketchUtil.updateFlow.
 */
using UnityEngine;

public class ConnectorScript : AbstractSelectionScript {

    /// <summary>
    /// Set by OnMouseDrag once the hold delay has passed and cleared by OnMouseUp; Update does
    /// nothing while it is false.
    /// </summary>
    private bool isDragging = false;

    /// <summary>
    /// Pair of modules on either side of a vertical connector, looked up on the first drag frame
    /// and reused until OnMouseUp sets it back to null.
    /// </summary>
    private Module[] modules = null;

    private float oldYPos;

    /// <summary>
    /// Position the connector last accepted; every rejected step falls back to it, so the connector
    /// stays where it was instead of jumping.
    /// </summary>
    private Vector3 lastDragPosition = new Vector3(0, 0, 0);

    /// <summary>
    /// Segment holding this connector, reassigned on every drag frame in Update and read by
    /// updateConnectorPosition on release.
    /// </summary>
    private Segment segment;

    /// <summary>
    /// Time.time at which the current press began, or -1 when no press is being timed.
    /// </summary>
    private float dragDelay = -1;

    /* Handles mouse up events */
    private void OnMouseUp()
    {

        // Only a real drag writes back connector positions; a release before the delay expired
        // just clears the timer.
        if (isDragging)
        {

            isDragging = false;

            GUI.enabled = false;

            // Clean up:
            modules = null;

            // The configuration is updated first, so it already holds the new connector positions
            // when XSketchUtil.updateFlow runs.
            updateConnectorPosition();

            // Update all the lines:
            XSketchUtil.updateFlow();
        }
        else
        {
            // Without this, a short click would leave dragDelay holding its start time, and the
            // next press would already count as past the delay and start dragging at once.
            resetDrag();
        }
    }

    /**
     * Updates the formal representation of where the connector is located".
     * It determines which position the connector is in based on the value that differ
     * the floats.
     **/
    private void updateConnectorPosition()
    {
        // Each check compares segment's type with one segment constant and, on a match, copies
        // that side's current connector positions from xmodule's segment into its configuration;
        // segment must already have been set by Update during the drag.
        if (segment.getTypeOfSegment().Equals(XModule.BOTTOM_CONST))
        {
            xmodule.getConfiguration().setBottomConnectorPositions(xmodule.getBottomSegment().getConnectorPositions());
        }
        if (segment.getTypeOfSegment().Equals(XModule.TOP_CONST))
        {
            xmodule.getConfiguration().setTopConnectorPositions(xmodule.getTopSegment().getConnectorPositions());
        }
        if (segment.getTypeOfSegment().Equals(XModule.RIGHT_CONST))
        {
            xmodule.getConfiguration().setRightConnectorPositions(xmodule.getRightSegment().getConnectorPositions());
        }
        if (segment.getTypeOfSegment().Equals(XModule.LEFT_CONST))
        {
            xmodule.getConfiguration().setLeftConnectorPositions(xmodule.getLeftSegment().getConnectorPositions());
        }
        if (segment.getTypeOfSegment().Equals(XModule.COLUMN_CONST1))
        {
            xmodule.getConfiguration().setColumn1ConnectorPositions(xmodule.getColumnSegment1().getConnectorPositions());
        }
        if (segment.getTypeOfSegment().Equals(XModule.COLUMN_CONST2))
        {
            xmodule.getConfiguration().setColumn2ConnectorPositions(xmodule.getColumnSegment2().getConnectorPositions());
        }
    }

    /* Rests the drag delay parameters */
    private void resetDrag()
    {
        // -1 is the value OnMouseDrag tests for to start timing a new press.
        dragDelay = -1;

    }

    /// <summary>
    /// Runs every frame; while a drag is active it moves the connector away from lastDragPosition
    /// and resizes the two modules it separates.
    /// </summary>
    private void Update()
    {
        if (isDragging)
        {
            // Resolved anew each frame from this connector's game object; updateConnectorPosition
            // later reads the last value.
            segment = XModuleUtils.findConnector(xmodule, transform.gameObject);

            // Find the connector index:
            int connectorIndex = -1;
            Connector currentConnector = null;
            Connector[] allConnectors = segment.getConnectors();
            // Matches by game object to get this connector's index and Connector; if nothing
            // matches, connectorIndex stays -1 and currentConnector stays null.
            for (int i = 0; i < allConnectors.Length; i++)
            {
                if (allConnectors[i].getElement().gameObject.Equals(transform.gameObject))
                {
                    connectorIndex = i;
                    currentConnector = allConnectors[i];
                    break;
                }
            }


            // Non-horizontal connectors move along Y between a lower module m1 and an upper module
            // m2; horizontal ones move along X or Z.
            if (!currentConnector.isConnectorHorizontal())
            {
                // Update the coordinates of both modules at the same time:
                if (connectorIndex != -1)
                {

                    if (modules == null)
                    {
                        // Cached for the whole drag, so the pair stays fixed even as the resized
                        // modules change position.
                        modules = XModuleUtils.findClosestModules(segment, currentConnector);
                    }

                    // get the first and second module:
                    Module m1 = modules[0];
                    Module m2 = modules[1];

                    // Create a new set of coordinates based on the lastknown dragPOsition
                    Vector3 oldPos = lastDragPosition;
                    // The mouse position is not read here; the candidate is lastDragPosition
                    // raised by 10 in Y, and findSnappedYPosition turns the old and new pair into
                    // a snapped point.
                    Vector3 newPos = new Vector3(oldPos.x, oldPos.y + 10, oldPos.z);

                    Vector3 tempV = findStartingPointY(oldPos, newPos);

                    // Round the new position to nearest tenth:
                    Vector3 temp3 = GraphicUtils.round(new Vector3(tempV.x, tempV.y + 0.2f, tempV.z));

                    // Outer edges of the pair: m2Max is the top of the upper module and m1Min the
                    // bottom of the lower one; both stay fixed while the shared edge moves.
                    float m2Max = GraphicUtils.round(m2.getElement().transform.position.y + m2.getElement().transform.localScale.y / 2);
                    float m1Min = GraphicUtils.round(m1.getElement().transform.position.y - m1.getElement().transform.localScale.y / 2);

                    // Keeps at least one unit between the connector and each outer edge; an
                    // out-of-range step falls back to lastDragPosition, which gives a zero delta
                    // below.
                    if (temp3.y < m1Min + 1)
                    {
                        temp3 = lastDragPosition;
                    }
                    if (temp3.y > m2Max - 1)
                    {
                        temp3 = lastDragPosition;
                    }

                    // Create a new delta vector from the previous change and the originalposition
                    Vector3 newDeltaPos = GraphicUtils.round(temp3 - lastDragPosition);

                    // Create the new position for the original module:
                    Vector3 originalPos = GraphicUtils.round(transform.position + newDeltaPos);

                    // Size cap for the chosen StartupWizard option: each height is multiplied by
                    // 10 before it is compared with the limit, e.g. m1Min 0, m2Max 20 and y 12
                    // give 120 and 80, and if either exceeds the limit the step is undone. Only
                    // the first toggle that is set is checked, and with none set there is no cap.
                    if (StartupWizard.toggle10x10)
                    {
                        if (GraphicUtils.round(originalPos.y - m1Min) * 10 > Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE
                             || GraphicUtils.round(m2Max - originalPos.y) * 10 > Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE)
                        {
                            originalPos = lastDragPosition;
                        }
                    }
                    else if (StartupWizard.toggle15x15)
                    {
                        if (GraphicUtils.round(originalPos.y - m1Min) * 10 > Configuration.OEM_LARGEST_MODULE_SIZE
                             || GraphicUtils.round(m2Max - originalPos.y) * 10 > Configuration.OEM_LARGEST_MODULE_SIZE)
                        {
                            originalPos = lastDragPosition;
                        }
                    }
                    else if (StartupWizard.toggle20x20)
                    {
                        if (GraphicUtils.round(originalPos.y - m1Min) * 10 > Configuration.CROSSWIRE_LARGEST_MODULE_SIZE
                             || GraphicUtils.round(m2Max - originalPos.y) * 10 > Configuration.CROSSWIRE_LARGEST_MODULE_SIZE)
                        {
                            originalPos = lastDragPosition;
                        }
                    }
                    else if (StartupWizard.toggle25x25)
                    {
                        if (GraphicUtils.round(originalPos.y - m1Min) * 10 > Configuration.TECHWIRE_LARGEST_MODULE_SIZE
                             || GraphicUtils.round(m2Max - originalPos.y) * 10 > Configuration.TECHWIRE_LARGEST_MODULE_SIZE)
                        {
                            originalPos = lastDragPosition;
                        }
                    }

                    // Update the position of the draged object to the new position:
                    transform.position = originalPos;
                    // Update the lastDrag Position to the new position
                    lastDragPosition = originalPos;

                    // where to set the new y positions:
                    float m1Y = GraphicUtils.round(originalPos.y - m1Min);
                    // Worked example: m1Min 0, m2Max 20 and y 12 give m1 a height of 12 centred at
                    // 6 and m2 a height of 8 centred at 16, so the modules meet exactly at the
                    // connector.
                    float m2Y = GraphicUtils.round(m2Max - originalPos.y);

                    // Update the the heights of the modules:
                    Vector3 newM1Scale = GraphicUtils.round(new Vector3(m1.getElement().transform.localScale.x, m1Y, m1.getElement().transform.localScale.z));
                    Vector3 newM1Pos = GraphicUtils.round(new Vector3(m1.getElement().transform.position.x, m1Min + m1Y / 2, m1.getElement().transform.position.z));

                    Vector3 newM2Scale = GraphicUtils.round(new Vector3(m2.getElement().transform.localScale.x, m2Y, m2.getElement().transform.localScale.z));
                    Vector3 newM2Pos = GraphicUtils.round(new Vector3(m2.getElement().transform.position.x, m2Max - m2Y / 2, m2.getElement().transform.position.z));

                    // Update the object coordinates:

                    m1.getElement().transform.localScale = newM1Scale;
                    m1.getElement().transform.position = newM1Pos;

                    m2.getElement().transform.localScale = newM2Scale;
                    m2.getElement().transform.position = newM2Pos;

                    // Remove the old Dimensions of the modules:
                    for (int i = 0; i < m1.getElement().transform.childCount; i++)
                    {
                        // Object.Destroy is deferred until the end of the frame, so childCount
                        // does not drop during the loop and every old dimension child is reached.
                        Destroy(m1.getElement().transform.GetChild(i).gameObject);
                    }

                    for (int i = 0; i < m2.getElement().transform.childCount; i++)
                    {
                        Destroy(m2.getElement().transform.GetChild(i).gameObject);
                    }

                    // Draw new Dimensions
                    GraphicUtils.createDimensionsOnGameObject(m1.getElement().gameObject, newM1Scale, XModule.RIGHT_CONST);
                    // Vertical resizes draw dimensions with RIGHT_CONST, while both horizontal
                    // cases use BOTTOM_CONST.
                    GraphicUtils.createDimensionsOnGameObject(m2.getElement().gameObject, newM2Scale, XModule.RIGHT_CONST);

                }

            }
            else
            {
                // Horizontal connectors follow the mouse, projected by findPositionOnFakePlane
                // onto the plane of xmodule's object coordinate.
                if (connectorIndex != -1)
                {
                    Vector3 oldPosition = lastDragPosition;

                    // Check the bottom and top locations:
                    float xAngleSign = xmodule.getObjectCoordinate().getStartingPoint().x - xmodule.getObjectCoordinate().getWidthPoint().x;

                    // A nonzero X difference between the starting and width points means the
                    // module's width runs along X, so the connector slides in X; otherwise it
                    // slides in Z.
                    if (xAngleSign != 0)
                    {
                        Module[] closestModules = XModuleUtils.findClosestHorizontalModules(segment, currentConnector, true);
                        // With no neighbouring pair the frame is skipped but the drag stays
                        // active, so the lookup repeats on the next frame.
                        if (closestModules == null)
                        {
                            return;
                        }
                        // get the first and second module:
                        Module m1 = closestModules[0];
                        Module m2 = closestModules[1];

                        Vector3 temPoint = GraphicUtils.findPositionOnFakePlane(xmodule.getObjectCoordinate(), Input.mousePosition);
                        // Only X comes from the mouse; Y and Z stay at the last accepted position.
                        Vector3 newPos = new Vector3(temPoint.x, oldPosition.y, oldPosition.z);

                        Vector3 tempV = GraphicUtils.snapX(newPos);
                        Vector3 temp3 = GraphicUtils.round(new Vector3(tempV.x + 0.1f, tempV.y, tempV.z));

                        // Mathf.Round rounds these edges to whole units.
                        float m2Max = Mathf.Round(m2.getElement().transform.position.x + m2.getElement().transform.localScale.x / 2);
                        float m1Min = Mathf.Round(m1.getElement().transform.position.x - m1.getElement().transform.localScale.x / 2);

                        // The lower side keeps a one-unit margin from m1Min, while the upper side
                        // only stops at m2Max itself.
                        if (temp3.x < m1Min + 1 || temp3.x > m2Max)
                        {
                            temp3 = lastDragPosition;
                        }

                        // Special case for each size:
                        if (StartupWizard.toggle10x10)
                        {
                            // Same size cap as the vertical case, applied to the two widths; this
                            // option rounds with Mathf.Round while the others use
                            // GraphicUtils.round.
                            if (Mathf.Round(temp3.x - m1Min) * 10 > Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE
                                || Mathf.Round(m2Max - temp3.x) * 10 > Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }
                        else if (StartupWizard.toggle15x15)
                        {
                            if (GraphicUtils.round(temp3.x - m1Min) * 10 > Configuration.OEM_LARGEST_MODULE_SIZE
                                || GraphicUtils.round(m2Max - temp3.x) * 10 > Configuration.OEM_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }
                        else if (StartupWizard.toggle20x20)
                        {
                            if (GraphicUtils.round(temp3.x - m1Min) * 10 > Configuration.CROSSWIRE_LARGEST_MODULE_SIZE
                                || GraphicUtils.round(m2Max - temp3.x) * 10 > Configuration.CROSSWIRE_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }
                        else if (StartupWizard.toggle25x25)
                        {
                            if (GraphicUtils.round(temp3.x - m1Min) * 10 > Configuration.TECHWIRE_LARGEST_MODULE_SIZE
                            || GraphicUtils.round(m2Max - temp3.x) * 10 > Configuration.TECHWIRE_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }

                        // Update further
                        transform.position = temp3;
                        // Update the lastDrag Position to the new position
                        lastDragPosition = temp3;

                        // Calculate the diffs at first
                        float m1X = Mathf.Round(temp3.x - m1Min);
                        // Widths are rounded to whole units: m1Min 0, m2Max 30 and x 12.1 give m1
                        // a width of 12 centred at 6 and m2 a width of 18 centred at 21.
                        float m2X = Mathf.Round(m2Max - temp3.x);

                        Vector3 newM1Scale = GraphicUtils.round(new Vector3(m1X, m1.getElement().transform.localScale.y, m1.getElement().transform.localScale.z));
                        Vector3 newM1Pos = GraphicUtils.round(new Vector3(m1Min + m1X / 2, m1.getElement().transform.position.y, m1.getElement().transform.position.z));

                        Vector3 newM2Scale = GraphicUtils.round(new Vector3(m2X, m2.getElement().transform.localScale.y, m2.getElement().transform.localScale.z));
                        Vector3 newM2Pos = GraphicUtils.round(new Vector3(m2Max - m2X / 2, m1.getElement().transform.position.y, m2.getElement().transform.position.z));

                        m1.getElement().transform.localScale = newM1Scale;
                        m1.getElement().transform.position = newM1Pos;

                        m2.getElement().transform.localScale = newM2Scale;
                        m2.getElement().transform.position = newM2Pos;

                        // Remove dimensions so we can redraw them later:
                        for (int i = 0; i < m1.getElement().transform.childCount; i++)
                        {
                            Destroy(m1.getElement().transform.GetChild(i).gameObject);
                        }

                        for (int i = 0; i < m2.getElement().transform.childCount; i++)
                        {
                            Destroy(m2.getElement().transform.GetChild(i).gameObject);
                        }

                        // Redraw dimensions:

                        GraphicUtils.createDimensionsOnGameObject(m1.getElement().gameObject, newM1Scale, XModule.BOTTOM_CONST); // All cases will use BOTTOM_CONST
                        GraphicUtils.createDimensionsOnGameObject(m2.getElement().gameObject, newM2Scale, XModule.BOTTOM_CONST); // All cases will use BOTTOM_CONST

                    }
                    else
                    {

                        // Same neighbour lookup with the flag set to false; a null result again
                        // skips the frame.
                        Module[] closestModules = XModuleUtils.findClosestHorizontalModules(segment, currentConnector, false);

                        if (closestModules == null)
                        {
                            return;
                        }

                        // Order them correctly:
                        Module m1 = closestModules[0];
                        Module m3 = closestModules[1];
                        // After the swap, m1 is the module with the larger Z and m3 the one with
                        // the smaller Z.
                        if (m1.getElement().transform.position.z < m3.getElement().transform.position.z)
                        {
                            Module tmp = m3;
                            m3 = m1;
                            m1 = tmp;
                        }

                        // Need to project a ray onto the X,Z plane
                        Vector3 temPoint = GraphicUtils.findPositionOnFakePlane(xmodule.getObjectCoordinate(), Input.mousePosition);


                        // Only Z comes from the mouse; X and Y stay at the last accepted position.
                        Vector3 newPos = GraphicUtils.round(new Vector3(oldPosition.x, oldPosition.y, temPoint.z));

                        // Find the endresult
                        Vector3 tempV = GraphicUtils.snapZ(newPos);
                        Vector3 temp3 = GraphicUtils.round(new Vector3(tempV.x, tempV.y, tempV.z));


                        // Each module's extent along Z is read from localScale.x: m2Max is the far
                        // Z edge of m1 and m1Min the near Z edge of m3.
                        float m2Max = Mathf.Round(m1.getElement().transform.position.z + m1.getElement().transform.localScale.x / 2);
                        float m1Min = Mathf.Round(m3.getElement().transform.position.z - m3.getElement().transform.localScale.x / 2);

                        // safety in case the modules overlap
                        if (temp3.z < m1Min + 1 || temp3.z > m2Max - 1)
                        {
                            temp3 = lastDragPosition;
                        }


                        // Special case for each size:
                        if (StartupWizard.toggle10x10)
                        {
                            if (GraphicUtils.round(temp3.z - m1Min) * 10 > Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE
                                || GraphicUtils.round(m2Max - temp3.z) * 10 > Configuration.TRUSSWIRE_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }
                        else if (StartupWizard.toggle15x15)
                        {
                            if (GraphicUtils.round(temp3.z - m1Min) * 10 > Configuration.OEM_LARGEST_MODULE_SIZE
                                || GraphicUtils.round(m2Max - temp3.z) * 10 > Configuration.OEM_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }
                        else if (StartupWizard.toggle20x20)
                        {
                            if (GraphicUtils.round(temp3.z - m1Min) * 10 > Configuration.CROSSWIRE_LARGEST_MODULE_SIZE
                                || GraphicUtils.round(m2Max - temp3.z) * 10 > Configuration.CROSSWIRE_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }
                        else if (StartupWizard.toggle25x25)
                        {
                            if (GraphicUtils.round(temp3.z - m1Min) * 10 > Configuration.TECHWIRE_LARGEST_MODULE_SIZE
                            || GraphicUtils.round(m2Max - temp3.z) * 10 > Configuration.TECHWIRE_LARGEST_MODULE_SIZE)
                            {
                                temp3 = lastDragPosition;
                            }
                        }

                        transform.position = temp3;

                        // Update the lastDrag Position to the new position
                        lastDragPosition = temp3;

                        // Calculate
                        float m2Z = Mathf.Round(m2Max - temp3.z);
                        // m2Z becomes m1's new length and m1Z becomes m3's, e.g. m1Min 0, m2Max 25
                        // and z 10 give m1 a length of 15 centred at 17.5 and m3 a length of 10
                        // centred at 5, before rounding.
                        float m1Z = Mathf.Round(temp3.z - m1Min);

                        // The Z length goes into localScale.x, matching how the extents were read
                        // above.
                        Vector3 newM1Scale = GraphicUtils.round(new Vector3(m2Z, m1.getElement().transform.localScale.y, m1.getElement().transform.localScale.z));
                        Vector3 newM1Pos = GraphicUtils.round(new Vector3(m1.getElement().transform.position.x, m1.getElement().transform.position.y, m2Max - m2Z / 2));

                        Vector3 newM2Scale = GraphicUtils.round(new Vector3(m1Z, m3.getElement().transform.localScale.y, m3.getElement().transform.localScale.z));
                        Vector3 newM2Pos = GraphicUtils.round(new Vector3(m3.getElement().transform.position.x, m3.getElement().transform.position.y, m1Min + m1Z / 2));

                        m1.getElement().transform.localScale = newM1Scale;
                        m1.getElement().transform.position = newM1Pos;

                        m3.getElement().transform.localScale = newM2Scale;
                        m3.getElement().transform.position = newM2Pos;

                        // Remove dimensions so we can redraw them later:
                        for (int i = 0; i < m1.getElement().transform.childCount; i++)
                        {
                            Destroy(m1.getElement().transform.GetChild(i).gameObject);
                        }

                        for (int i = 0; i < m3.getElement().transform.childCount; i++)
                        {
                            Destroy(m3.getElement().transform.GetChild(i).gameObject);
                        }

                        // Redraw the dimensions correctly
                        // Check for rotation:
                        m1.getElement().transform.RotateAround(xmodule.getObjectCoordinate().getStartingPoint(), Vector3.up, -90);
                        // Dimensions are built while the module is turned -90 degrees about Y
                        // around the starting point, so they are laid out as for a module running
                        // along X; the +90 turn afterwards carries the new child dimensions back
                        // with the module.
                        GraphicUtils.createDimensionsOnGameObject(m1.getElement().gameObject, newM1Scale, XModule.BOTTOM_CONST); // All cases will use BOTTOM_CONST
                        m1.getElement().transform.RotateAround(xmodule.getObjectCoordinate().getStartingPoint(), Vector3.up, 90);


                        m3.getElement().transform.RotateAround(xmodule.getObjectCoordinate().getStartingPoint(), Vector3.up, -90);
                        GraphicUtils.createDimensionsOnGameObject(m3.getElement().gameObject, newM2Scale, XModule.BOTTOM_CONST); // All cases will use BOTTOM_CONST
                        m3.getElement().transform.RotateAround(xmodule.getObjectCoordinate().getStartingPoint(), Vector3.up, 90);
                    }
                }
            }
        }
    }

    /* Finds the Snapped Y positions that are suited for this selection. */
    public Vector3 findStartingPointY(Vector3 oldPos, Vector3 newPos)
    {
        // Public pass-through used by the vertical drag in Update.
        return GraphicUtils.findSnappedYPosition(oldPos, newPos);
    }

    /* This magical method determines if a click has been held for an extended period, 
         * determining if we should drag the object yet or not. */
    private void OnMouseDrag()
    {

        // Unity calls OnMouseDrag every frame while the button stays down on this collider, so the
        // delay is measured across those calls.
        if (!isDragging)
        {
            // Initial case:
            if (dragDelay == -1)
            {
                // The first call of a press only starts the timer.
                dragDelay = Time.time;
                return;
            }



            // Check for time to prevent from unwanted drags
            if (Time.time - dragDelay < Configuration.DRAG_DELAY_CONSTANT)
            {
                return;
            }
            // Once the delay has passed, the timer is cleared so the next press starts a fresh
            // wait, and control falls through to begin the drag.
            resetDrag();

        }

        if (!isDragging)
        {
            // Seeds lastDragPosition with the connector's current position, so the first Update
            // step and every fallback start from here.
            lastDragPosition = transform.position;
            isDragging = true;
        }

    }

    /// <summary>
    /// Connectors keep their colours; this override does nothing.
    /// </summary>
    protected override void updateColors()
    {

    }

    /// <summary>
    /// Returns null, so connectors give no tooltip text.
    /// </summary>
    protected override string getTooltipText()
    {
        return null;
    }
}
