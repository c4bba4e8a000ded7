using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh for each test and drives it through the example's input commands.
/// The scripts keep process-wide static state, which is put back to its first values here.
/// </summary>
public abstract class SessionTest {

	protected StringWriter output = new StringWriter();

	protected SessionTest() {
		GlobalAbstraction.instance = (GlobalAbstraction)Activator.CreateInstance(typeof(GlobalAbstraction), true);
		GlobalAbstraction.getRenderedObjectsList().Clear();
		BannerIDSupplier.reset();
		Mouse.disable = false;
		Mouse.consumeNextClick = false;
		Program.start();
	}

	protected void run(string script) {
		Program.run(new StringReader(script), this.output);
	}

	/// <summary>
	/// The control on the screen whose text contains the given text.
	/// </summary>
	protected GUIControl control(string kind, string text) {
		return Host.Controls.Find(c => c.kind == kind && c.text != null && c.text.Contains(text));
	}

	protected void clickOn(string kind, string text) {
		GUIControl c = this.control(kind, text);
		Assert.NotNull(c);
		this.run(FormattableString.Invariant($"gui {c.rect.x + c.rect.width / 2} {c.rect.y + c.rect.height / 2}\nclick"));
	}

	/// <summary>
	/// Leaves the wizard with its current choices for the building level.
	/// </summary>
	protected void startBuilding() {
		this.clickOn("Button", "start building");
		this.run("wait 2");
	}

	protected static string point(float x, float y, float z) {
		return FormattableString.Invariant($"point {x} {y} {z}\n");
	}

	/// <summary>
	/// Three clicks: the start, the width point and the height point (world units).
	/// </summary>
	protected void drawFrame(Vector3 start, Vector3 width, Vector3 height) {
		this.run(point(start.x, start.y, start.z) + "click\n" + point(width.x, width.y, width.z) + "click\n" + point(height.x, height.y, height.z) + "click\nwait 1");
	}

	protected string materials() {
		return ListOfMaterials.convertModelIntoText();
	}
}
