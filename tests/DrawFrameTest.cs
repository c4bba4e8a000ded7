/*
 * Tests for drawing frames with three clicks: start, width and height. Each test starts a fresh
 * session from SessionTest, leaves the wizard with startBuilding, and sends mouse and key commands
 * through run. It then checks the frames in GlobalAbstraction, the world positions of their parts,
 * the dimension box on screen and the materials text. One world unit shows up as 10 cm: a 100 cm
 * beam has x scale 10.
 */
using System;
using UnityEngine;
using Xunit;

public class DrawFrameTest : SessionTest {

	/// <summary>
	/// Frames are indexed in the order they were drawn, so frame(0) is the first finished one.
	/// </summary>
	private static XModule frame(int i) {
		return GlobalAbstraction.instance.getAllXModules()[i];
	}

	/// <summary>
	/// Vector3.ToString gives one decimal per axis, which is why the positions below are compared
	/// as strings like "(0.5, 0.7, 0.5)".
	/// </summary>
	private static string at(Element element) {
		return element.getElement().transform.position.ToString();
	}

	/// <summary>
	/// The dimension box shown while a frame is built, or null.
	/// </summary>
	private string box() {
		// The box's text holds "Width:" during both the width and the height stage, so one search
		// finds it in either stage.
		GUIControl c = this.control("Box", "Width:");
		return c == null ? null : c.text;
	}

	[Fact]
	public void threeClicksDrawACrosswireFrameOfTheClickedSize() {
		this.startBuilding();
		// The clicks at x 0.3 and 19.3 land as cubes centred at x 0.5 and 19.5, and the frame is
		// taken as 200 cm wide.
		this.drawFrame(new Vector3(0.3f, 0, 0.3f), new Vector3(19.3f, 0, 0.3f), new Vector3(19.5f, 20.3f, 0.5f));
		XModule xmodule = frame(0);
		Assert.Single(GlobalAbstraction.instance.getAllXModules());
		Assert.Equal(200, xmodule.getObjectCoordinate().getWidth());
		Assert.Equal(200, xmodule.getObjectCoordinate().getHeight());
		Assert.Equal("(0.5, 0.7, 0.5)", at(xmodule.getLowerLeftCube()));
		Assert.Equal("(19.5, 19.7, 0.5)", at(xmodule.getUpperRightCube()));
		// 180 cm inside: 100 cm from x 1 to 11, a connector, 80 cm to the right cube.
		Module[] bottom = xmodule.getBottomSegment().getModules();
		// The two bottom beams are centred at x 6 and 15, and the connector between them sits at x
		// 11.1.
		Assert.Equal(new[] { "(6.0, 0.7, 0.5)", "(15.0, 0.7, 0.5)" }, Array.ConvertAll(bottom, m => at(m)));
		Assert.Equal(new[] { 10f, 8f }, Array.ConvertAll(bottom, m => m.getElement().transform.localScale.x));
		Assert.Equal(11.1f, xmodule.getBottomSegment().getConnectors()[0].getElement().transform.position.x, 3);
		// A single frame's front banner gets A and its back banner gets B.
		Assert.Equal("A", ((TextMesh)xmodule.get3DTextFront().GetComponent("TextMesh")).text);
		Assert.Equal("B", ((TextMesh)xmodule.get3DTextBack().GetComponent("TextMesh")).text);
		// The counts are four times the bottom's beams, one per side, because the frame is as high
		// as it is wide.
		Assert.Contains("Modules\n4 x 100 cm\n4 x 80 cm\n\nCubes\n4\n\n4 Connectors", this.materials());
		Assert.Contains("Banner A 180 x 180 cm\nBanner B 180 x 180 cm", this.materials());
	}

	[Fact]
	public void trusswireFrameShortensItsLastFullBeamForA20cmRest() {
		// Selecting TRUSSwire on the wizard before building changes how the inside length is split
		// into beams.
		this.clickOn("Toggle", "TRUSSwire");
		this.startBuilding();
		this.drawFrame(new Vector3(-10.3f, 0, 0.3f), new Vector3(12.3f, 0, 0.3f), new Vector3(14, 20.3f, 0));
		XModule xmodule = frame(0);
		Assert.Equal(260, xmodule.getObjectCoordinate().getWidth());
		Assert.Equal(200, xmodule.getObjectCoordinate().getHeight());
		// The cubes sit at y 1.2 here against y 0.7 for CROSSwire, so the vertical placement
		// depends on the system.
		Assert.Equal("(-10.0, 1.2, 0.0)", at(xmodule.getLowerLeftCube()));
		Assert.Equal("(14.0, 19.2, 0.0)", at(xmodule.getUpperRightCube()));
		// 220 cm inside: 100, 80 and 40 rather than 100, 100 and 20.
		Module[] bottom = xmodule.getBottomSegment().getModules();
		Assert.Equal(new[] { 10f, 8f, 4f }, Array.ConvertAll(bottom, m => m.getElement().transform.localScale.x));
		// The centres follow from the lengths: 10 units from x -9 to 1, then 8 to 9, then 4 to 13.
		Assert.Equal(new[] { -4f, 5f, 11f }, Array.ConvertAll(bottom, m => m.getElement().transform.position.x));
		// Three beams need two connectors between them.
		Assert.Equal(2, xmodule.getBottomSegment().getConnectors().Length);
		Assert.Contains("Banner A 160 x 220 cm\nBanner B 160 x 220 cm", this.materials());
	}

	[Fact]
	public void bannersAreLabelledAToZThenA1() {
		this.startBuilding();
		// Fourteen frames, each 4 units wide, in two rows of seven 7 units apart along x, at z
		// -20.3 and -10.3.
		for (int i = 0; i < 14; i++) {
			float x = -24.3f + (i % 7) * 7, z = i < 7 ? -20.3f : -10.3f;
			this.drawFrame(new Vector3(x, 0, z), new Vector3(x + 4, 0, z), new Vector3(x + 4.2f, 4.3f, z - 0.2f));
		}
		Assert.Equal(14, GlobalAbstraction.instance.getAllXModules().Length);
		// Each frame takes two letters, front then back. Frame 1 gets C and D, frame 12 ends at Z
		// (its 25th letter), and frame 13 starts again at A1 and B1.
		Assert.Equal("C", frame(1).getConfiguration().getTextFrontID());
		Assert.Equal("D", frame(1).getConfiguration().getTextBackID());
		Assert.Equal("Z", frame(12).getConfiguration().getTextBackID());
		Assert.Equal("A1", frame(13).getConfiguration().getTextFrontID());
		Assert.Equal("B1", frame(13).getConfiguration().getTextBackID());
	}

	[Fact]
	public void escapeAndRightClickStepBack() {
		this.startBuilding();
		// The first Escape arrives at the height stage and moves back to the width stage, keeping
		// the width of 110 cm.
		this.run(point(0.3f, 0, 0.3f) + "click\n" + point(10.3f, 0, 0.3f) + "click\n" + point(10.5f, 10.3f, 0.5f) + "key Escape\n");
		Assert.Equal("Width: 110 cm", this.box());
		// Back at the width, the mouse moves it again.
		this.run(point(15.3f, 0, 0.3f) + "click\n" + point(15.5f, 10.3f, 0.5f) + "click\n");
		Assert.Equal(160, frame(0).getObjectCoordinate().getWidth());
		// A right click at the width stage ends building altogether, and the frame already drawn
		// stays.
		this.run(point(0.3f, 0, -10.3f) + "click\n" + point(10.3f, 0, -10.3f) + "rclick\n");
		Assert.False(GlobalAbstraction.instance.isBuilding());
		Assert.Null(this.box());
		Assert.Single(GlobalAbstraction.instance.getAllXModules());
	}

	[Fact]
	public void firstClickOnlyOnTheFloorInsideItsBoundsOrALowerCorner() {
		this.startBuilding();
		this.drawFrame(new Vector3(0.3f, 0, 0.3f), new Vector3(10.3f, 0, 0.3f), new Vector3(10.5f, 10.3f, 0.5f));
		// A side beam, then the invisible floor beyond the floor's edge.
		this.run(point(0.5f, 5, 0) + "click\n" + point(30.3f, 0, 0.3f) + "click\n");
		Assert.False(GlobalAbstraction.instance.isBuilding());
		// The lower right corner: the new frame starts where it stands.
		this.run(point(10.5f, 0.9f, 0) + "click\n" + point(20.3f, 0, 0.3f) + "wait 1\n");
		Assert.True(GlobalAbstraction.instance.isBuilding());
		Assert.Equal("Width: 110 cm", this.box());
	}

	[Fact]
	public void widthsAndHeightsOutsideTheRulesAreNotTaken() {
		this.startBuilding();
		// 30 cm high, so that the mouse sees the floor over it.
		this.drawFrame(new Vector3(-13.3f, 0, -10.3f), new Vector3(-7.3f, 0, -10.3f), new Vector3(-7.5f, 3.3f, -10.5f));
		// A second frame along z from (-10.5, -20.5): 60 cm is taken.
		this.run(point(-10.3f, 0, -20.3f) + "click\n" + point(-10.3f, 0, -15.3f));
		// The box keeps showing the last width taken, so each refused move below leaves "Width: 60
		// cm".
		Assert.Equal("Width: 60 cm", this.box());
		string[] refused = {
			point(-10.3f, 0, -5.3f),  // crosses the first frame's bottom
			point(-10.3f, 0, -19.3f), // 20 cm, under the minimum of 30
			point(24.3f, 0, -20.3f),  // 340 cm inside, over 3 x 100
			point(-10.3f, 0, -30.3f), // outside the floor
		};
		foreach (string move in refused) {
			this.run(move);
			Assert.Equal("Width: 60 cm", this.box());
		}
		this.run("click\n" + point(-10.5f, 5.3f, -15.5f));
		Assert.Equal("Width: 60 cm\nHeight: 50 cm", this.box());
		// Moves to y 2 and then y 81 are both refused and the height stays at 50 cm. The move to y
		// 79 is taken and gives 790 cm.
		this.run(point(-10.5f, 2, -15.5f) + point(-10.5f, 81, -60));
		Assert.Equal("Width: 60 cm\nHeight: 50 cm", this.box());
		this.run(point(-10.5f, 79, -60) + "click\n");
		Assert.Equal(60, frame(1).getObjectCoordinate().getWidth());
		Assert.Equal(790, frame(1).getObjectCoordinate().getHeight());
	}
}
