using UnityEngine;

/// <summary>
/// Base of the scripts on a frame's parts: binds the part to its frame, keeps its colour every
/// frame and shows its tooltip while the mouse is over it.
/// </summary>
public abstract class AbstractSelectionScript : MonoBehaviour {

	protected XModule xmodule;
	private bool mouseOver = false;

	/// <summary>
	/// The parent object is named by the frame's id. This is done in Start, not Update, because
	/// ConnectorScript declares its own Update.
	/// </summary>
	private void Start() {
		this.xmodule = GlobalAbstraction.instance.getObjectFromModel(transform.parent.name);
	}

	private void Update() {
		this.updateColors();
	}

	private void OnMouseEnter() {
		this.mouseOver = true;
	}

	private void OnMouseExit() {
		this.mouseOver = false;
	}

	private void OnGUI() {
		string text = this.getTooltipText();
		if (this.mouseOver && text != null) {
			RenderTooltipBox.renderTextBox(Input.mousePosition, text);
		}
	}

	/// <summary>
	/// Compared by id, as a redraw puts a new XModule in the model under the same id.
	/// </summary>
	protected bool isSelected() {
		return GlobalAbstraction.instance.hasSelectedObject() && GlobalAbstraction.instance.getSelectedObject().getID().Equals(this.xmodule.getID());
	}

	protected abstract void updateColors();

	/// <summary>
	/// null shows no tooltip.
	/// </summary>
	protected abstract string getTooltipText();
}
