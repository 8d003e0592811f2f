using System.Diagnostics;
using System.IO;
using Xunit;

// The start page's large-image page view ([General] DisplayImageList=1), as its user reaches it: the start menu's entries
// are pages whose captions run along the row at the top, and a page's box is the page's area below them. With
// DisplayImageList=True a page draws its entry's list instead.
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

	// Console One's games (Beta Racer with a red snap) as the grid, reached from the start row of DisplayImageList=True
	// (and the other settings): <Emulated Games> clicked shows its page, the systems' list, and ENTER gives that list
	// the focus; its ENTER on a system opens the system's games as the grid (two tiles a row). Delta is selected, by
	// way of Beta Racer.
	private static int OpenTheGridOnDelta(ProgramRun run, string general)
	{
		foreach (string game in new[] { "Beta Racer", "Delta", "Echo" }) run.Write("roms/" + game + ".zip", "");
		Directory.CreateDirectory(run.PathOf("snaps"));
		Process.Start("convert", "-size 64x48 xc:#ff0000 \"" + run.PathOf("snaps/Beta Racer.png") + "\"").WaitForExit();
		int port = CaptionRowTests.StartWithOneSystem(run, "DisplayImageList=True\n" + general, "SnapPath=" + run.PathOf("snaps") + "\n");
		CaptionRowTests.Click(run, port, 520, "All Games");
		FeedsRemoteTests.Press(run, port, ("Down", "Highest Rated"), ("Down", "Console One"), ("Return", "Alpha Quest"));
		EmulatorViewsTests.TilesDrawn(run);
		FeedsRemoteTests.Press(run, port, ("Right", "Beta Racer"), ("Down", "Echo"), ("Left", "Delta"));
		return port;
	}

	[Fact]
	public void OnATruePageEnterFocusesItsListAndASystemOpensAsTheGrid()
	{
		using (var run = new ProgramRun())
		{
			OpenTheGridOnDelta(run, "");
			run.Key("Return");
			run.WaitFor(() => run.Log.Contains("Running: cmd.exe"), 30, "the game did not start");
			Assert.Contains("echo Delta", run.Log);
		}
	}

	[Fact]
	public void AfterAGameTheGridDrawsItsSnapsAndEscapeReturnsToTheSystem()
	{
		using (var run = new ProgramRun())
		{
			int port = OpenTheGridOnDelta(run, "ShowGameInfoPage=False\n");
			run.Key("Return");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the game did not return");
			// Beta Racer's snap again (the list keeps its path lowercased since it was selected), and ESC goes back to
			// the systems' list on Console One as before a game (the game added the start row's Last Played).
			EmulatorViewsTests.TilesDrawn(run);
			FeedsRemoteTests.Press(run, port, "Escape", "Console One");
		}
	}
}
