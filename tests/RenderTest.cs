/*
 * Tests the materials list and the switch between sketch and render views. RenderTest derives from
 * FrameTest, which supplies helpers such as v, scene, parts and frame. In render mode the sketch
 * parts go away and system parts named with a system prefix and a length appear, collected by
 * renderedParts. Switching back to the sketch must restore the scene text exactly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RenderTest : FrameTest {

	/// <summary>
	/// The names of the rendered parts (rendering groups and their children).
	/// </summary>
	private List<string> renderedParts() {
		List<string> names = new List<string>();
		// Entries in the rendered list may be null, and the loop condition skips them.
		foreach (GameObject group in GlobalAbstraction.getRenderedObjectsList()) {
			for (int i = 0; group != null && i < group.transform.childCount; i++) {
				names.Add(group.transform.GetChild(i).name);
			}
		}
		foreach (XModule xmodule in GlobalAbstraction.instance.getAllXModules()) {
			Transform group = xmodule.getRenderingParent().transform;
			for (int i = 0; i < group.childCount; i++) {
				names.Add(group.GetChild(i).name);
			}
		}
		// The names are sorted so the assertions do not depend on the order in which parts were
		// added.
		names.Sort();
		return names;
	}

	[Fact]
	public void materialsListBeamsByLengthCubesConnectorsFeetAndBanners() {
		this.startBuilding();
		this.drawFrame(v(0.3f, 0, 0.3f), v(20.3f, 0, 0.3f), v(20.3f, 20, 0.3f));
		// The frame is 200 cm wide from x 0.3 to 20.3 and has 190 cm sides, so two 90 cm beams
		// stand in for the 100 cm pair on one axis. The banners measure 180 by 190 cm.
		string text = "Modules\n4 x 100 cm\n2 x 90 cm\n2 x 80 cm\n\nCubes\n4\n\n4 Connectors\n\n2 16x60 Feet\n\n"
				+ "Banner A 180 x 190 cm\nBanner B 180 x 190 cm\n";
		Assert.Equal(text, this.materials());
		this.run("wait 1");
		Assert.NotNull(this.control("Label", text));
	}

	[Theory]
	[InlineData(false, "Crosswire_", "100 cm,100 cm,100 cm,100 cm,70 cm,70 cm,80 cm,80 cm")]
	[InlineData(true, "Trusswire_", "100 cm,100 cm,100 cm,100 cm,60 cm,60 cm,80 cm,80 cm")]
	public void renderSwapsTheSketchForTheSystemsPartsAndSketchBringsItBack(bool twenty, string system, string profiles) {
		if (twenty) {
			this.clickOn("Toggle", "20x20");
		}
		this.startBuilding();
		this.drawFrame(v(2.3f, 0, 0.3f), v(20.3f, 0, 0.3f), v(20.3f, 20, 0.3f));
		string sketch = this.scene();

		this.clickOn("Button", "Render");
		this.run("wait 1");
		Assert.NotNull(this.control("Button", "Sketch"));
		// Mouse.disable stays true while rendering and turns false again on Sketch.
		Assert.True(Mouse.disable);
		foreach (string part in new string[] { "Bottom", "Top", "Left", "Right", "LowerLeftCorner", "VerticalConnector" }) {
			Assert.Empty(this.parts(0, part));
		}
		Assert.False(this.frame(0).get3DTextFront().renderer.enabled);
		List<string> rendered = this.renderedParts();
		Assert.Equal(profiles, string.Join(",", rendered.FindAll(n => n.StartsWith(system) && n.EndsWith(" cm"))).Replace(system, ""));
		Assert.Equal(4, rendered.FindAll(n => n == system + "cube").Count);
		// Connectors and feet are named with the Crosswire_ prefix for both systems, unlike the
		// beams and cubes.
		Assert.Equal(4, rendered.FindAll(n => n == "Crosswire_connector").Count);
		Assert.Equal(2, rendered.FindAll(n => n == "Crosswire_foot_16x60cm").Count);
		// Sketch clicks are off: a click on the floor starts no frame.
		this.run(point(-10, 0, -10) + "click");
		Assert.False(GlobalAbstraction.instance.isBuilding());

		this.clickOn("Button", "Sketch");
		this.run("wait 1");
		Assert.NotNull(this.control("Button", "Render"));
		Assert.False(Mouse.disable);
		Assert.Equal(sketch, this.scene());
		Assert.True(this.frame(0).get3DTextFront().renderer.enabled);
	}
}
