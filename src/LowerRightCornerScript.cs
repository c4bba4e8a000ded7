/*
 * Colours this corner piece with Configuration.FRAME_COLOR when xmodule is set, and supplies
 * Configuration.LOWER_RIGHT_TOOLTIP as its tooltip text.
 */
using UnityEngine;

public class LowerRightCornerScript : AbstractSelectionScript {


    protected override void updateColors() {
        if (xmodule == null) {
            return;
        }
        transform.renderer.material.color = Configuration.FRAME_COLOR;
    }

    protected override string getTooltipText() {
        return Configuration.LOWER_RIGHT_TOOLTIP;
    }


}
