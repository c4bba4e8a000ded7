using UnityEngine;
using System.Collections;

/// <summary>
/// Frames joined through shared columns; they all get feet of one size.
/// </summary>
public class Cluster {

	private ArrayList ids = new ArrayList();
	private Configuration.Footsize size;

	public void addXModule(string id) {
		this.ids.Add(id);
	}

	public bool contains(string id) {
		return this.ids.Contains(id);
	}

	/// <summary>
	/// The frame ids in the order added.
	/// </summary>
	public ArrayList getIDs() {
		return this.ids;
	}

	public void setSize(Configuration.Footsize size) {
		this.size = size;
	}

	public Configuration.Footsize getSize() {
		return this.size;
	}
}
