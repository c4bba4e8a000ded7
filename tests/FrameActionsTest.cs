/*
 * Tests actions on finished frames: stacking a frame on a top beam, deleting a frame by clicking
 * its banner, removing a frame's bottom, and corner tooltips. The helpers build mouse and key
 * scripts for SessionTest.run. Each test draws frames first and then checks the frame list, the
 * scene's child objects and the materials text.
 */
using UnityEngine;
using Xunit;

public class FrameActionsTest : SessionTest {

	private static XModule frame(int i) {
		return GlobalAbstraction.instance.getAllXModules()[i];
	}

	private static int frames() {
		return GlobalAbstraction.instance.getAllXModules().Length;
	}

	private static string at(Element element) {
		return element.getElement().transform.position.ToString();
	}

	/// <summary>
	/// Clicks the front face of a frame's front banner.
	/// </summary>
	private void clickBanner(XModule xmodule, string key) {
		// The click point is moved 0.05 units toward -z so that it hits the front face of the
		// banner and not its back.
		Vector3 p = xmodule.getCanvasFront().getElement().transform.position;
		this.run(point(p.x, p.y, p.z - 0.05f) + "click\nkey " + key + "\nwait 1\n");
	}

	/// <summary>
	/// Clicks a top beam at the given point, then the point the new frame's height follows.
	/// </summary>
	private void stack(Vector3 beam, Vector3 height) {
		// The waits between the moves let the program take in the height before the second click
		// finishes the stacked frame.
		this.run(point(beam.x, beam.y, beam.z) + "click\n" + point(height.x, height.y, height.z) + "wait 1\nclick\nwait 1\n");
	}

	private void drawFrame(float x, float z) {
		// Draws a frame 10 units wide and about 10 units high, starting at (x, 0, z) along x.
		this.drawFrame(new Vector3(x, 0, z), new Vector3(x + 10, 0, z), new Vector3(x + 10.2f, 10.3f, z + 0.2f));
	}

	[Fact]
	public void clickingATopBeamAndAPointAboveStacksOneFrameOnIt() {
		this.startBuilding();
		this.drawFrame(new Vector3(0.3f, 0, 0.3f), new Vector3(19.3f, 0, 0.3f), new Vector3(19.5f, 20.3f, 0.5f));
		this.stack(new Vector3(6, 19.6f, 0), new Vector3(19.5f, 30.3f, 0.5f));
		Assert.Equal(2, frames());
		XModule lower = frame(0), upper = frame(1);
		// The height point at y 30.3 above the lower frame's top beam gives the upper frame a
		// height of 110 cm.
		Assert.Equal(110, upper.getObjectCoordinate().getHeight());
		Assert.Equal(at(lower.getUpperLeftCube()), at(upper.getLowerLeftCube()));
		Assert.Equal(at(lower.getUpperRightCube()), at(upper.getLowerRightCube()));
		// A stacked frame stands on the lower frame's top beam and so has no bottom segment of its
		// own.
		Assert.Null(upper.getBottomSegment());
		Assert.Contains("Banner C 90 x 180 cm", this.materials());
		// One top frame a frame.
		this.run(point(6, 19.6f, 0));
		// The mouse is on the same top beam as before, so the refusal that follows happens because
		// the beam already carries a frame, not because the click missed.
		Assert.Equal(XModule.TOP_CONST, GraphicUtils.getTransformClickedOn(Input.mousePosition).name);
		this.stack(new Vector3(6, 19.6f, 0), new Vector3(19.5f, 40.3f, 0.5f));
		Assert.Equal(2, frames());
		Assert.False(GlobalAbstraction.instance.isBuilding());
	}

	[Fact]
	public void stackedHeightIsRaisedToTheMinimumAndEndsAt800cm() {
		this.startBuilding();
		// Two frames along z, 200 cm high, their top beams seen from above.
		this.drawFrame(new Vector3(-10.3f, 0, -20.3f), new Vector3(-10.3f, 0, -15.3f), new Vector3(-10.5f, 20.3f, -15.5f));
		this.drawFrame(new Vector3(10.3f, 0, -20.3f), new Vector3(10.3f, 0, -15.3f), new Vector3(10.5f, 20.3f, -15.5f));
		this.stack(new Vector3(-10.5f, 20.2f, -18), new Vector3(-10.5f, 81, -60));
		this.stack(new Vector3(10.5f, 20.2f, -18), new Vector3(10.5f, 20.6f, -30));
		Assert.Equal(4, frames());
		// The height point asked for y 81, and the stacked frame's height point is capped at y 80,
		// which gives a height of 610 cm.
		Assert.Equal(80, frame(2).getObjectCoordinate().getHeightPoint().y);
		Assert.Equal(610, frame(2).getObjectCoordinate().getHeight());
		// 30 cm over the lower frame's top, which the new frame overlaps by one cube.
		Assert.Equal(40, frame(3).getObjectCoordinate().getHeight());
	}

	[Fact]
	public void clickingABannerSelectsItsFrameForDeleteOrB() {
		this.startBuilding();
		this.drawFrame(0.3f, 0.3f);
		this.drawFrame(12.3f, 0.3f);
		string id = frame(1).getID();
		// The frame is looked up by its ID afterwards to check that its GameObject is gone from
		// the scene.
		this.clickBanner(frame(1), "Delete");
		Assert.Equal(1, frames());
		Assert.DoesNotContain("Banner C", this.materials());
		Assert.Null(GameObject.Find(id));
		// After the delete, frame(0) is still the first frame drawn. The B key removes its bottom
		// segment and its front canvas.
		this.clickBanner(frame(0), "B");
		XModule xmodule = frame(0);
		Assert.Null(xmodule.getBottomSegment());
		Assert.Null(xmodule.getCanvasFront());
		Assert.DoesNotContain("Banner", this.materials());
		Transform parent = xmodule.getParent().transform;
		for (int i = 0; i < parent.childCount; i++) {
			// No children named after the bottom or the canvas remain under the frame's parent.
			Assert.DoesNotContain(parent.GetChild(i).name, new[] { XModule.BOTTOM_CONST, XModule.CANVAS_CONST });
		}
	}

	[Fact]
	public void aFrameWithAFrameOnTopIsNotDeleted() {
		this.startBuilding();
		this.drawFrame(0.3f, 0.3f);
		this.stack(new Vector3(6, 9.6f, 0), new Vector3(10.5f, 20.3f, 0.5f));
		this.clickBanner(frame(0), "Delete");
		Assert.Equal(2, frames());
		// Once the top frame is gone, it can be.
		this.clickBanner(frame(1), "Backspace");
		this.clickBanner(frame(0), "Delete");
		Assert.Equal(0, frames());
	}

	[Fact]
	public void onlyLowerCornersShowATooltip() {
		this.startBuilding();
		this.drawFrame(0.3f, 0.3f);
		this.run(point(0.5f, 0.9f, 0));
		Assert.NotNull(this.control("Box", Configuration.LOWER_LEFT_TOOLTIP));
		this.run(point(0.5f, 9.7f, 0));
		Assert.Equal(XModule.UPPER_LEFT_CORNER_CONST, GraphicUtils.getTransformClickedOn(Input.mousePosition).name);
		// The upper corner shows no tooltip box of the width a lower corner tooltip uses.
		Assert.DoesNotContain(Host.Controls, c => c.kind == "Box" && c.rect.width == 250);
	}
}
