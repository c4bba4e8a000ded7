/*
 * Pairs two colliding xmodules and, when known, the element of each; the two-argument constructor
 * leaves both elements null, and ToString returns an empty string.
 */
using UnityEngine;

public class CollissionPair {

	XModule xmodule1;
	Element element1;
	XModule xmodule2;
	Element element2;

	public CollissionPair(XModule xmodule1, XModule xmodule2) {
		this.xmodule1 = xmodule1;
		this.xmodule2 = xmodule2;
	}
	
	public CollissionPair(XModule xmodule1, Element element1, XModule xmodule2, Element element2) {
		this.xmodule1 = xmodule1;
		this.element1 = element1;
		this.xmodule2 = xmodule2;
		this.element2 = element2;
	}

	public Element getElement1() {
		return this.element1;
	}

	public Element getElement2() {
		return this.element2;
	}

	public XModule getXModule1() {
		return this.xmodule1;
	}

	public XModule getXModule2() {
		return this.xmodule2;
	}
	
	public override string ToString() {
		return string.Empty;
	}
}
