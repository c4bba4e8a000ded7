using UnityEngine;

/// <summary>
/// The beams of one side of a frame (or of a column) with the connectors between them; connector
/// i sits between modules i and i+1.
/// </summary>
public class Segment {

	private Module[] modules;
	private Connector[] connectors;
	private object parent;
	private string typeOfSegment;

	/// <summary>
	/// parent is only stored; every caller passes null.
	/// </summary>
	public Segment(Module[] modules, Connector[] connectors, object parent, string typeOfSegment) {
		this.modules = modules;
		this.connectors = connectors;
		this.parent = parent;
		this.typeOfSegment = typeOfSegment;
	}

	public Module[] getModules() {
		return this.modules;
	}

	public Connector[] getConnectors() {
		return this.connectors;
	}

	public string getTypeOfSegment() {
		return this.typeOfSegment;
	}

	/// <summary>
	/// Each connector's localPosition, in connector order.
	/// </summary>
	public Vector3[] getConnectorPositions() {
		Vector3[] positions = new Vector3[this.connectors.Length];
		for (int i = 0; i < this.connectors.Length; i++) {
			positions[i] = this.connectors[i].getElement().transform.localPosition;
		}
		return positions;
	}

	/// <summary>
	/// Hides and destroys its modules and connectors.
	/// </summary>
	public void destroy() {
		foreach (Module module in this.modules) {
			module.destroy();
		}
		foreach (Connector connector in this.connectors) {
			connector.destroy();
		}
	}

	public void setVisible(bool visible) {
		foreach (Module module in this.modules) {
			module.setVisible(visible);
		}
		foreach (Connector connector in this.connectors) {
			connector.setVisible(visible);
		}
	}
}
