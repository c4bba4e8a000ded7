using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers for the tests on drawn frames: their live parts and the scene as text.
/// </summary>
public abstract class FrameTest : SessionTest {

	protected static Vector3 v(float x, float y, float z) {
		return new Vector3(x, y, z);
	}

	protected XModule frame(int index) {
		return GlobalAbstraction.instance.getAllXModules()[index];
	}

	/// <summary>
	/// The frame's active parts of that name, in the order drawn.
	/// </summary>
	protected List<Transform> parts(int index, string name) {
		List<Transform> list = new List<Transform>();
		Transform parent = this.frame(index).getParent().transform;
		for (int i = 0; i < parent.childCount; i++) {
			if (parent.GetChild(i).name == name && parent.GetChild(i).gameObject.activeSelf) {
				list.Add(parent.GetChild(i));
			}
		}
		return list;
	}

	/// <summary>
	/// "place:length" of each part of that name, the place and the length read by the given functions.
	/// </summary>
	protected string beams(int index, string name, Func<Vector3, float> place, Func<Vector3, float> length) {
		return string.Join(" ", this.parts(index, name).ConvertAll(t => FormattableString.Invariant($"{place(t.position):0.#}:{length(t.localScale):0.#}")));
	}

	/// <summary>
	/// Presses on a connector, holds past the drag delay and moves to the given point.
	/// </summary>
	protected void drag(Vector3 from, Vector3 to) {
		this.run(point(from.x, from.y, from.z) + "down\nwait 20\n" + point(to.x, to.y, to.z) + "wait 1");
	}

	protected string scene() {
		this.output.GetStringBuilder().Clear();
		this.run("scene");
		return this.output.ToString();
	}
}

public class ConnectorTest : FrameTest {

	[Fact]
	public void draggingASideConnectorResizesItsBeamsAndTheRedrawKeepsThem() {
		this.startBuilding();
		this.drawFrame(v(0.3f, 0, 0.3f), v(10.3f, 0, 0.3f), v(10.3f, 20, 0.3f));
		Transform connector = this.parts(0, "VerticalConnector")[1];
		Assert.Equal("6.2:10 15.2:8", this.beams(0, "Left", p => p.y, s => s.y));
		// Past the upper beam's end the connector stays.
		this.drag(v(0.4f, 11.2f, -0.2f), v(0.4f, 19, -0.2f));
		Assert.Equal(11.2f, connector.position.y, 1);
		this.run(point(0.4f, 14.2f, -0.2f));
		Assert.Equal(14.2f, connector.position.y, 1);
		Assert.Equal("7.7:13 16.7:5", this.beams(0, "Left", p => p.y, s => s.y));
		this.run("up\nwait 1");
		Assert.True(connector.gameObject == null);
		Assert.Equal(14.2f, this.parts(0, "VerticalConnector")[1].position.y, 1);
		Assert.Equal("7.7:13 16.7:5", this.beams(0, "Left", p => p.y, s => s.y));
		Assert.Equal("6.2:10 15.2:8", this.beams(0, "Right", p => p.y, s => s.y));
	}

	[Fact]
	public void draggingABottomConnectorResizesItsBeamsAlongXAndAlongZ() {
		this.startBuilding();
		this.drawFrame(v(0.3f, 0, 0.3f), v(20.3f, 0, 0.3f), v(20.3f, 10.3f, 0.3f));
		this.drawFrame(v(-10.3f, 0, 0.3f), v(-10.3f, 0, 20.3f), v(-10.3f, 10.3f, 20.3f));
		Assert.Equal("6:10 15.5:9", this.beams(0, "Bottom", p => p.x, s => s.x));
		Assert.Equal("6:10 15.5:9", this.beams(1, "Bottom", p => p.z, s => s.x));

		this.drag(v(11.1f, 0.7f, -0.2f), v(6, 0.7f, -0.2f));
		// Each beam keeps its side from one frame to the next.
		this.run("wait 1");
		Assert.Equal("3.5:5 13:14", this.beams(0, "Bottom", p => p.x, s => s.x));
		this.run("up\nwait 1");
		Assert.Equal(6.1f, this.parts(0, "HorizontalConnector")[0].position.x, 1);
		Assert.Equal("3.5:5 13:14", this.beams(0, "Bottom", p => p.x, s => s.x));

		// Along z the mouse is read on the frame's plane, x = -10.5.
		this.drag(v(-9.8f, 0.8f, 11), v(-10.5f, 0.8f, 15));
		this.run("up\nwait 1");
		Assert.Equal(15f, this.parts(1, "HorizontalConnector")[0].position.z, 1);
		Assert.Equal("8:14 17.5:5", this.beams(1, "Bottom", p => p.z, s => s.x));
	}

	[Fact]
	public void aDragGivingABeamOverTheSystemsLargestLengthIsRefused() {
		Rect r = Host.Controls.FindAll(c => c.kind == "HorizontalSlider")[2].rect;
		this.run(FormattableString.Invariant($"gui {r.x + r.width - 1} {r.y + r.height / 2}\ndown\nup"));
		this.startBuilding();
		this.drawFrame(v(0.3f, 0, 0.3f), v(10.3f, 0, 0.3f), v(10.3f, 40, 0.3f));
		Assert.Equal("11.2:20 30.2:18", this.beams(0, "Left", p => p.y, s => s.y));
		Transform connector = this.parts(0, "VerticalConnector")[1];
		// 240 cm above the connector: refused; 190 cm each: taken.
		this.drag(v(0.4f, 21.2f, -0.2f), v(0.4f, 15.2f, -0.2f));
		Assert.Equal(21.2f, connector.position.y, 1);
		this.run(point(0.4f, 20.2f, -0.2f));
		Assert.Equal("10.7:19 29.7:19", this.beams(0, "Left", p => p.y, s => s.y));
	}
}
