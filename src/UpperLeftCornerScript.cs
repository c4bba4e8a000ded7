/*
 * Colours this corner piece with Configuration.FRAME_COLOR when xmodule is set, and returns null
 * for its tooltip text.
 */
using UnityEngine;

public class UpperLeftCornerScript : AbstractSelectionScript {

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
