using System.Drawing;
using Xunit;

// The radio's and the pictures' views that the web remote opens by number (gameexcmd?SetList=N), each in a program run
// with the remote on; what a view lists is the selected row's caption (getinfo).
public class MediaViewsTests
{
	static ProgramRun Start(int port, string ini)
	{
		var run = new ProgramRun();
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[GameExTender]\nEnabled=True\nport=" + port + "\n" + ini.Replace("{run}", run.Folder));
		FeedsRemoteTests.Start(run);
		return run;
	}

	// A remote command sent (again every two seconds, as a list still loading drops it) until the list shows the row.
	internal static void Open(ProgramRun run, int port, string command, string shows)
	{
		int tries = 0;
		run.WaitFor(() =>
		{
			if (tries++ % 20 == 0)
				ProgramRun.Get(port, "gameexcmd?" + command);
			return ProgramRun.Get(port, "getinfo") == shows;
		}, 30, command + " did not show " + shows + ": " + ProgramRun.Get(port, "getinfo"));
	}

	const string Stations = "[Radio]\nRadioEnabled=True\nName_1=One FM\nUrl_1=http://127.0.0.1:9/one\nName_2=Two FM\nUrl_2=http://127.0.0.1:9/two\nEnabled_2=True\n";

	[Fact]
	public void RadioView130ListsTheFavouriteStationsWhichOpenTheirPage()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start(port, Stations))
		{
			Open(run, port, "SetList=130", "Two FM");
			ProgramRun.Get(port, "gameexcmd?control=DOWN");
			System.Threading.Thread.Sleep(1000);
			Assert.Equal("Two FM", ProgramRun.Get(port, "getinfo"));
			Open(run, port, "control=ENTER", "Play");
		}
	}

	// ENTER on a row of the jukebox menu (view 17) is done once its action has run: the next list does not confirm its row.
	[Fact]
	public void AfterTheJukeboxMenusEnterTheNextListWaitsForItsOwnKey()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start(port, Stations))
		{
			Open(run, port, "SetList=17", "[Clear Current Playlist]");
			FeedsRemoteTests.Press(run, port, ("Down", "[Shuffle Current Playlist]"), ("Down", "[View Playlist]"));
			run.Key("Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") != "[View Playlist]", 20, "[View Playlist] did not open");
			Open(run, port, "SetList=130", "Two FM");
			GameListTests.Settle(run, null);
			Assert.Equal("Two FM", ProgramRun.Get(port, "getinfo"));
		}
	}

	[Fact]
	public void RadioGenresView132HasNoGenreAsNoStationCarriesOne()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start(port, Stations))
			Open(run, port, "SetList=132", "- No Genres Found -");
	}

	[Fact]
	public void RadioGenreStationsView133HasNoStation()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start(port, Stations))
			Open(run, port, "SetList=133", "- NO STATIONS FOUND -");
	}

	[Fact]
	public void SlideShowView125ShowsTheListsPicturesInTurn()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start(port, "[Pictures]\nPicturesEnabled=True\nPaths={run}/PICS\nSlideDuration=1\n"))
		{
			System.IO.Directory.CreateDirectory(run.PathOf("PICS"));
			foreach (string name in new[] { "a", "b" })
				using (var picture = new Bitmap(40, 30))
					picture.Save(run.PathOf("PICS/" + name + ".png"));
			// The pictures page (120) on the folder: its pictures, a and b.
			Open(run, port, "SetList=120", "[\\] - BROWSE ALL -");
			Open(run, port, "control=DOWN", "[\\] PICS");
			Open(run, port, "control=ENTER", "a");
			ProgramRun.Get(port, "gameexcmd?SetList=125");
			run.WaitFor(() => run.Log.Contains("Showing Picture: " + run.PathOf("PICS/a.png")), 20, "the slide show did not start");
			// No key: the slide show moves on after SlideDuration.
			run.WaitFor(() => run.Log.Contains("Showing Picture: " + run.PathOf("PICS/b.png")), 20, "the slide show did not move on");
		}
	}

	[Fact]
	public void AlbumArtView19RunsItsScanAndTheListGoesOn()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start(port, ""))
		{
			Open(run, port, "SetList=19", "MAME");
			System.Threading.Thread.Sleep(3000);
			// The scan's queue (azo) is there to clear: no error ends the view half way, and the start menu is back.
			Assert.DoesNotContain("Object reference not set", run.Log);
			Assert.Equal("MAME", ProgramRun.Get(port, "getinfo"));
		}
	}
}
