using System.Diagnostics;
using Xunit;

// The start page's large-image page view ([General] DisplayImageList=1), as its user reaches it: the start menu's entries
// are pages whose captions run along the row at the top, and a page's box is the page's area below them.
public class ImageListPagesTests
{
	[Fact]
	public void EnterOnAClickedPageOpensItsList()
	{
		using (var run = new ProgramRun())
		{
			int port = CaptionRowTests.StartWithOneSystem(run, "DisplayImageList=1\n", "");
			GameListTests.Settle(run, null);
			// <Emulated Games>, the third page: its caption spans x 320 to 500 of the 800-wide window, its box the page below.
			Process.Start("xdotool", "mousemove 440 500 click 1").WaitForExit();
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Emulated Games", 10, "the page was not selected: " + ProgramRun.Get(port, "getinfo"));
			FeedsRemoteTests.Press(run, port, "Return", "All Games");
			// and stays there: the confirm is not carried on to the list's rows.
			GameListTests.Settle(run, null);
			Assert.Equal("All Games", ProgramRun.Get(port, "getinfo"));
		}
	}
}
