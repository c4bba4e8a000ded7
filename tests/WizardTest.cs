/*
 * Tests the wizard shown before building: the size sliders, the unit and system toggles, the max
 * length field, the how-to button and what startBuilding copies into Configuration. The helpers
 * find controls in Host.Controls and send gui positions, clicks and presses through run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class WizardTest : SessionTest {

	/// <summary>
	/// Holds the left button on the wizard's slider number index where it shows the given value.
	/// </summary>
	private void slide(int index, float value, float left, float right) {
		Rect r = Host.Controls.FindAll(c => c.kind == "HorizontalSlider")[index].rect;
		// Maps the value linearly onto the slider track. For example, 4.3 on a 2 to 20 slider lies
		// 2.3/18 of the width from the left edge.
		float x = r.x + (value - left) / (right - left) * r.width;
		// A down followed by an up, rather than a click, is what moves the slider to that spot.
		this.run(FormattableString.Invariant($"gui {x} {r.y + r.height / 2}\ndown\nup"));
	}

	/// <summary>
	/// The text of the wizard's field number index: length, width, max length, title.
	/// </summary>
	private string field(int index) {
		return Host.Controls.FindAll(c => c.kind == "TextField")[index].text;
	}

	/// <summary>
	/// Clicks the middle of the control of that kind whose text is exactly the given text.
	/// </summary>
	private void clickExactly(string kind, string text) {
		Rect r = Host.Controls.Find(c => c.kind == kind && c.text == text).rect;
		this.run(FormattableString.Invariant($"gui {r.x + r.width / 2} {r.y + r.height / 2}\nclick\nwait 1"));
	}

	[Fact]
	public void lengthSliderGivesWholeMetresAndUsValuesSnapDownToForty() {
		this.slide(0, 4.3f, 2, 20);
		// The length slider rounds 4.3 down to whole metres.
		Assert.Equal("4", this.field(0));
		Assert.NotNull(this.control("Label", "Size (m²):  20"));
		this.clickExactly("Toggle", Configuration.WIZARD_US_UNITS_TEXT);
		Assert.NotNull(this.control("Label", "length (in)"));
		this.slide(0, 239, 80, 800);
		Assert.Equal("200", this.field(0));
		this.slide(1, 281, 80, 800);
		Assert.Equal("280", this.field(1));
		// A length of 200 and a width of 280 inches give 200 × 280 = 56000 square inches.
		Assert.NotNull(this.control("Label", "Size (in²):  56000"));
	}

	[Fact]
	public void pickingTwentyUnticksTenAndMaxLengthSnapsPerSystem() {
		float[] values = { 143, 152, 172, 193 };
		string[] snapped = { "140", "150", "180", "200" };
		for (int i = 0; i < values.Length; i++) {
			// With CROSSwire, 143 and 152 snap to 140 and 150, while 172 and 193 snap up to 180
			// and 200.
			this.slide(2, values[i], 10, 200);
			Assert.Equal(snapped[i], this.field(2));
		}
		this.clickOn("Toggle", "TRUSSwire");
		this.run("wait 1");
		Assert.Equal("False", this.control("Toggle", "CROSSwire").value);
		Assert.Equal("True", this.control("Toggle", "TRUSSwire").value);
		// After TRUSSwire is picked the slider's range starts at 40, and 112 and 152 snap to 120
		// and 160.
		this.slide(2, 112, 40, 200);
		Assert.Equal("120", this.field(2));
		this.slide(2, 152, 40, 200);
		Assert.Equal("160", this.field(2));
	}

	[Fact]
	public void howToButtonOpensVendorPage() {
		TextWriter console = Console.Out;
		StringWriter opened = new StringWriter();
		// Console output is captured to see what the button opens, and the finally block puts the
		// old writer back for the tests that follow.
		Console.SetOut(opened);
		try {
			this.clickOn("Button", "HOW TO");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("open http://vendor.example", opened.ToString());
	}

	[Fact]
	public void startBuildingAppliesSystemFloorMaxLengthAndTitle() {
		this.clickOn("Toggle", "TRUSSwire");
		this.slide(0, 4, 2, 20);
		this.slide(1, 6, 2, 20);
		this.slide(2, 160, 40, 200);
		// Clicking the empty text field, which is the title field, focuses it so that the next
		// command types into it.
		this.clickExactly("TextField", string.Empty);
		this.run("type Hall 3");
		this.startBuilding();
		GameObject floor = GameObject.Find(Configuration.SCENE_CONST);
		// A width of 6 m and a length of 4 m give a floor scaled 60 along x and 40 along z, with a
		// texture repeated 6 by 4 times.
		Assert.Equal(new Vector3(60, 0.1f, 40), floor.transform.localScale);
		Assert.Equal(Configuration.grid20x20Material.name, floor.renderer.material.name);
		Assert.Equal(new Vector2(6, 4), floor.renderer.material.mainTextureScale);
		Assert.Equal(20, Configuration.CURRENT_MODULE_SIZE);
		Assert.Equal(new Vector3(-1, 0.2f, -1), Configuration.GRID_ALIGNMENT_CONSTANT);
		Assert.Equal(Configuration.BANNER_SPACER_SIZE_CROSSWIRE, Configuration.BANNER_SPACER_SIZE);
		Assert.Equal(160, Configuration.MAX_MODULE_SIZE);
		Assert.Equal("Hall 3", Configuration.SKETCH_TITLE);
	}
}
