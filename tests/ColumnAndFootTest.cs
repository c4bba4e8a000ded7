/*
 * Drives building sessions through FrameTest: frames are drawn, connectors dragged and frames run
 * by script commands, then read back as active parts, "place:length" beam strings, the scene dump
 * and the materials list. The first three tests build on drawTwoFrames, which starts a second
 * frame on the first one's lower right corner. They check the parts at that shared corner, that
 * passes without redrawing change nothing, and that a full redraw keeps ids, banner text and the
 * selection. The last test checks that parts removed before a redraw are not rebuilt.
 */
using UnityEngine;
using Xunit;

public class ColumnAndFootTest : FrameTest {

	/// <summary>
	/// A 10x10 frame, then a second one started on its lower right corner cube.
	/// </summary>
	private void drawTwoFrames(Vector3 secondWidth, Vector3 secondHeight, float height) {
		this.startBuilding();
		this.drawFrame(v(0.3f, 0, 0.3f), v(10.3f, 0, 0.3f), v(10.3f, height, 0.3f));
		this.drawFrame(v(10.5f, 0.7f, 0), secondWidth, secondHeight);
		Assert.Equal(2, GlobalAbstraction.instance.getAllXModules().Length);
	}

	[Theory]
	[InlineData(20.3f, 0.3f, "3 16x60 Feet")]
	[InlineData(10.5f, -9.5f, "3 16x16 Feet")]
	public void framesSharingCornersGetOneColumnAndTheirFeet(float x, float z, string feet) {
		// Both rows start the second frame at the corner (10.5, 0.7, 0). The first row runs it on
		// along x, and the second turns it toward negative z.
		this.drawTwoFrames(v(x, 0, z), v(x, 10.3f, z), 10.3f);
		Assert.Equal("5.2:8", this.beams(0, XModule.COLUMN_CONST1, p => p.y, s => s.y));
		Assert.Empty(this.parts(0, XModule.RIGHT_CONST));
		Assert.Empty(this.parts(1, XModule.LEFT_CONST));
		Assert.Empty(this.parts(1, XModule.LOWER_LEFT_CORNER_CONST));
		Assert.Contains("Cubes\n6\n\n" + feet + "\n\n", this.materials());
	}

	[Fact]
	public void twoPassesWithoutRedrawingLeaveTheSameSceneAndListWithADraggedColumn() {
		this.drawTwoFrames(v(20.3f, 0, 0.3f), v(20.3f, 20, 0.3f), 20);
		// The column's connector, dragged: its place is put back on each pass.
		this.drag(v(10.5f, 11.2f, -0.1f), v(10.5f, 14.2f, -0.1f));
		this.run("up\nwait 1");
		// With the connector at 14.2, the column splits into two beams, centred at 7.7 and 16.7.
		Assert.Equal("7.7:13 16.7:5", this.beams(0, XModule.COLUMN_CONST1, p => p.y, s => s.y));
		string scene = this.scene();
		string list = this.materials();
		for (int i = 0; i < 2; i++) {
			// Each pass is compared with the snapshot taken before the loop, so drift from one
			// pass to the next also fails.
			XSketchUtil.updateFlowWithoutRedrawing();
			this.run("wait 1");
			Assert.Equal(scene, this.scene());
			Assert.Equal(list, this.materials());
		}
	}

	[Fact]
	public void redrawKeepsIdsBannerLettersAndTheSelection() {
		this.drawTwoFrames(v(20.3f, 0, 0.3f), v(20.3f, 10.3f, 0.3f), 10.3f);
		XModule first = this.frame(0);
		GlobalAbstraction.instance.setSelectedObject(this.frame(1));
		string ids = first.getID() + this.frame(1).getID();
		string list = this.materials();
		XSketchUtil.updateFlow();
		this.run("wait 1");
		// The redraw destroys the old parent, but it only compares equal to null once "wait 1" has
		// ended the frame.
		Assert.True(first.getParent() == null);
		Assert.Equal(ids, this.frame(0).getID() + this.frame(1).getID());
		Assert.Same(this.frame(1), GlobalAbstraction.instance.getSelectedObject());
		Assert.Equal("D", ((TextMesh)this.frame(1).get3DTextBack().GetComponent(typeof(TextMesh))).text);
		Assert.Equal(list, this.materials());
	}

	[Fact]
	public void removedBottomAndBannersStayAwayAfterARedraw() {
		this.startBuilding();
		this.drawFrame(v(0.3f, 0, 0.3f), v(20.3f, 0, 0.3f), v(20.3f, 10.3f, 0.3f));
		this.frame(0).removeBottom();
		this.frame(0).removeCanvas();
		XSketchUtil.updateFlow();
		this.run("wait 1");
		Assert.Empty(this.parts(0, XModule.BOTTOM_CONST));
		Assert.Empty(this.parts(0, XModule.CANVAS_CONST));
		Assert.Single(this.parts(0, XModule.HORIZONTAL_CONNECTOR_CONST));
		Assert.DoesNotContain("Banner", this.materials());
		Assert.StartsWith("Modules\n1 x 100 cm\n1 x 90 cm\n2 x 80 cm\n", this.materials());
	}
}
