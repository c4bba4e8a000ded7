/*
 * Paints this corner piece in Configuration.FRAME_COLOR once xmodule is set, and returns null as
 * its tooltip text.
 */
using UnityEngine;

public class UpperRightCornerScript : AbstractSelectionScript {

    protected override void updateColors() {
        if (xmodule == null) {
            return;
        }
        transform.renderer.material.color = Configuration.FRAME_COLOR;
    }

    protected override string getTooltipText() {
        return null;
    }

}
