using UnityEngine;

public class Connector : Element {

	private bool horizontal;

	public Connector(GameObject connector, bool horizontal) : base(connector) {
		this.horizontal = horizontal;
	}

	/// <summary>
	/// True for connectors of the bottom and top segments, false for sides and columns.
	/// </summary>
	public bool isConnectorHorizontal() {
		return this.horizontal;
	}
}
