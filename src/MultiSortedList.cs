using UnityEngine;
using System.Collections;

/// <summary>
/// Counts how often each value was added, kept in order of value.
/// </summary>
public class MultiSortedList {

	private SortedList counts = new SortedList();

	public void Add(int value) {
		if (this.counts.ContainsKey(value)) {
			this.counts[value] = (int)this.counts[value] + 1;
		} else {
			this.counts.Add(value, 1);
		}
	}

	/// <summary>
	/// One line, ending in a newline, for each distinct value in order of value (largest first
	/// when descending): "count x value cm" when withLength, else only the count.
	/// </summary>
	public string generateString(bool descending, bool withLength) {
		string text = string.Empty;
		for (int i = 0; i < this.counts.Count; i++) {
			int index = descending ? this.counts.Count - 1 - i : i;
			text += this.counts.GetByIndex(index).ToString();
			if (withLength) {
				text += " x " + this.counts.GetKey(index) + " cm";
			}
			text += "\n";
		}
		return text;
	}
}
