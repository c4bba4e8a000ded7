/*
 * Tests the dimension labels that beams carry and the XML written for a frame's coordinates. Each
 * test draws one two-metre frame at whole-unit points, in metric or, after picking US units on the
 * wizard, in inches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class LabelTest : SessionTest {

	/// <summary>
	/// The texts of the dimension labels on a segment's beams, beam by beam.
	/// </summary>
	private static string labels(Segment segment) {
		List<string> texts = new List<string>();
		foreach (Module module in segment.getModules()) {
			Transform beam = module.getModule().transform;
			for (int i = 0; i < beam.childCount; i++) {
				// Each child of a beam holds one TextMesh, so a beam's length text appears once
				// for each label the beam carries.
				texts.Add(((TextMesh)beam.GetChild(i).GetComponent("TextMesh")).text);
			}
		}
		return string.Join(" ", texts);
	}

	private XModule drawTwoMetreFrame() {
		this.startBuilding();
		this.drawFrame(new Vector3(0, 0, 0), new Vector3(20, 0, 0), new Vector3(20, 20, 0));
		return GlobalAbstraction.instance.getAllXModules()[0];
	}

	[Fact]
	public void beamLabelsReadCentimetresAlongAndUpTheFrame() {
		XModule frame = this.drawTwoMetreFrame();
		Assert.Equal("100 100 100 80 80 80", labels(frame.getBottomSegment()));
		Assert.Equal("100 100 100 100 80 80 80 80", labels(frame.getLeftSegment()));
	}

	[Fact]
	public void beamLabelsReadInchesWhenWizardChoseUs() {
		Rect us = Host.Controls.Find(c => c.kind == "Toggle" && c.text == Configuration.WIZARD_US_UNITS_TEXT).rect;
		this.run(FormattableString.Invariant($"gui {us.x + 5} {us.y + 5}\nclick"));
		XModule frame = this.drawTwoMetreFrame();
		// The 100 cm and 80 cm beams are labelled 40 and 32 inches.
		Assert.Equal("40 40 40 32 32 32", labels(frame.getTopSegment()));
		Assert.Equal("40 40 40 40 32 32 32 32", labels(frame.getRightSegment()));
	}

	[Fact]
	public void writeToXmlHoldsTheFramesThreePoints() {
		XModule frame = this.drawTwoMetreFrame();
		StringWriter text = new StringWriter();
		using (XmlWriter writer = XmlWriter.Create(text)) {
			frame.getObjectCoordinate().writeToXml(writer);
		}
		// The assertion checks only the end of the text, because XmlWriter writes an XML
		// declaration first. The start point clicked at (0, 0, 0) is stored as (0.5, 0, -0.5).
		Assert.EndsWith("<ObjectCoordinate><StartingPoint x=\"0.5\" y=\"0\" z=\"-0.5\" /><WidthPoint x=\"19.5\" y=\"0\" z=\"-0.5\" />"
				+ "<HeightPoint x=\"19.5\" y=\"20\" z=\"-0.5\" /></ObjectCoordinate>", text.ToString());
	}
}
