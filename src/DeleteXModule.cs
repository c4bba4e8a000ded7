using UnityEngine;

/// <summary>
/// Keyboard shortcuts for the selected module: Delete or Backspace removes the whole module, and B
/// removes its bottom and canvas parts.
/// </summary>
public class DeleteXModule : MonoBehaviour
{
    private void Start()
    {
       
    }

    void Update()
    {

        // All shortcuts are ignored while the mouse input is disabled.
        if (Mouse.disable)
        {
            return;
        }
        /* Fab Module Deleting Shortcuts */
        if (Input.GetKeyDown(KeyCode.Delete) ||
            Input.GetKeyDown(KeyCode.Backspace))
        {
            if (GlobalAbstraction.instance.hasSelectedObject())
            {

                // A module that still has top children is left to the delete handling that already
                // covers it.
                if (GlobalAbstraction.instance.getSelectedObject().getConfiguration().getTopChildren().Count > 0)
                {
                    return; // ignore delete as it is already supported
                }
                // remove it from the model entirety:
                GlobalAbstraction.instance.removeObjectFromModel(GlobalAbstraction.instance.getSelectedObject());

                // Lastly, delete the object and then refresh the model:
                Destroy(GlobalAbstraction.instance.getSelectedObject().getParent());
                refresh();
            }


        }

        // Remove bottom module
        if (Input.GetKeyDown(KeyCode.B))
        {
            // With B, the bottom part and the canvas are checked separately, so either or both can
            // be removed with one key press.
            if (GlobalAbstraction.instance.hasSelectedObject())
            {
                // Remove it based on where the model is located:
                if (GlobalAbstraction.instance.getSelectedObject().getConfiguration().hasBottomElement())
                {
                    // Remove the bottom portion (Allowed in all cases!)
                    GlobalAbstraction.instance.getSelectedObject().removeBottom();
                }
                if (GlobalAbstraction.instance.getSelectedObject().getConfiguration().hasCanvasElement())
                {
                    // Can do in all cases.

                    // No need to update anything in the model. we just refresh the connectors.
                    GlobalAbstraction.instance.getSelectedObject().removeCanvas();

                    
                }
                refresh();
            }

        }

    }
    /**
     * Refreshes the state of things.
     **/
    private void refresh() {
        // Clear the selection upon removal
        GlobalAbstraction.instance.clearSelectedObject();
        XSketchUtil.updateFlow();
    }
}
