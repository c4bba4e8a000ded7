/*
 * Runs the example session script and checks the output it writes, which escapes its newlines, and
 * the sketch title it sets.
 */
using System.IO;
using Xunit;

public class ExampleTest : SessionTest {

	[Fact]
	public void sampleScriptDrawsAFrameAndListsItsBeams() {
		this.run(File.ReadAllText("../../../../example/session.txt"));
		string screen = this.output.ToString();
		Assert.Contains("\"System: TRUSSwire\"", screen);
		Assert.Contains("Modules\\n4 x 100 cm\\n2 x 80 cm\\n2 x 60 cm", screen);
		Assert.Equal("Booth A", Configuration.SKETCH_TITLE);
	}
}
