using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// The caption row's mouse click and the jukebox menu (view 17) as the user reaches them, in a program run (ProgramRun)
// with the web remote on; the disc is the BASS stand-in's drive (BASS_CD_FOLDER) and its titles come from the CDDB
// stand-in (stubs/cddb).
public class CaptionRowTests
{
	// The view the remote opens, once its first row is shown.
	static void Open(ProgramRun run, int port, int view, string firstRow)
	{
		ProgramRun.Get(port, "gameexcmd?SetList=" + view);
		run.WaitFor(() => ProgramRun.Get(port, "getinfo") == firstRow, 20, "view " + view + " did not open: " + ProgramRun.Get(port, "getinfo"));
		System.Threading.Thread.Sleep(1500);
	}

	[Fact]
	public void ClickOnACaptionOfTheRowAndEnterOpenItsView()
	{
		using (var run = new ProgramRun())
		{
			int port = ProgramRun.FreePort();
			Directory.CreateDirectory(run.PathOf("music"));
			MusicTests.WriteTrack(run.PathOf("music/a.wav"), "Alpha Song", "Ann", "First");
			MusicTests.WriteTrack(run.PathOf("music/b.wav"), "Beta Song", "Bob", "Second");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nJukeBoxMode=1\nMusicPlayList=" + run.PathOf("music") + "\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
			FeedsRemoteTests.Start(run);
			// The jukebox page, its row at the top: <All Music> <By Album> <By Genre> <Change View> <Back>...
			Open(run, port, 10, "- [Clear and Queue All] -");
			// <By Album>: the albums, which have the focus: DOWN moves along them, BACK returns to the jukebox.
			Click(run, port, 355, "First");
			FeedsRemoteTests.Press(run, port, ("Down", "Second"), ("Escape", "- [Clear and Queue All] -"));
			// <Back>: the click selects it and gives the row the focus, ENTER confirms it: the start page.
			GameListTests.Settle(run, null);
			Process.Start("xdotool", "mousemove 747 10 click 1").WaitForExit();
			System.Threading.Thread.Sleep(1000);
			run.Key("Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "MAME", 10, "the caption's view did not open: " + ProgramRun.Get(port, "getinfo"));
		}
	}

	// A caption of the row clicked (x on the 1280-wide screen), then ENTER, until the remote names the row it leads to.
	internal static void Click(ProgramRun run, int port, int x, string shows)
	{
		GameListTests.Settle(run, null);
		Process.Start("xdotool", "mousemove " + x + " 10 click 1").WaitForExit();
		System.Threading.Thread.Sleep(1000);
		FeedsRemoteTests.Press(run, port, "Return", shows);
	}

	// Started with the web remote and one system, Console One, of the game Alpha Quest (and the game's other settings).
	internal static int StartWithOneSystem(ProgramRun run, string general, string emulator)
	{
		int port = ProgramRun.FreePort();
		run.Write("roms/Alpha Quest.zip", "");
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n" + general + ProgramRun.Remote(port) + "[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("roms") + "\nRomFilter=*.zip\n" + emulator + "Command=echo [ROM]\n");
		FeedsRemoteTests.Start(run);
		return port;
	}

	[Fact]
	public void BackHomeAndExitOfTheRowOnTheStartMenuAndAGamesList()
	{
		using (var run = new ProgramRun())
		{
			int port = StartWithOneSystem(run, "", "");
			FeedsRemoteTests.Press(run, port, ("Down", "Emulated Games"), ("Return", "All Games"));
			Click(run, port, 368, "Emulated Games");
			FeedsRemoteTests.Press(run, port, "Return", "All Games");
			// <Home>: the start menu keeps its emulators' entry.
			Click(run, port, 451, "MAME");
			FeedsRemoteTests.Press(run, port, "Down", "Emulated Games");
			Click(run, port, 531, "Exit GameEx");
		}
	}

	// Two tracks (3 and 4 seconds) in the drive's folder, and their titles under the disc's CDDB id, which the drive
	// stand-in reckons from the tracks' lengths: 07 (the digit sum of the start seconds 2 and 5), 0007 seconds, 02 tracks.
	static ProgramRun StartWithDisc(out int port, out Process cddb)
	{
		var run = new ProgramRun();
		for (int track = 1; track <= 2; track++)
		{
			var data = new MemoryStream();
			var writer = new BinaryWriter(data);
			int length = 16000 * (track + 2);
			writer.Write(Encoding.ASCII.GetBytes("RIFF"));
			writer.Write(36 + length);
			writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
			foreach (int value in new[] { 16, 1 | 1 << 16, 8000, 16000, 2 | 16 << 16 }) writer.Write(value);
			writer.Write(Encoding.ASCII.GetBytes("data"));
			writer.Write(length);
			writer.Write(new byte[length]);
			Directory.CreateDirectory(run.PathOf("cd"));
			File.WriteAllBytes(run.PathOf("cd/0" + track + ".wav"), data.ToArray());
		}
		run.Write("cddb/rock/07000702", "# xmcd\nDISCID=07000702\nDTITLE=Ann Artist / First Album\nTTITLE0=Opening Song\nTTITLE1=Closing Song\n");
		Directory.CreateDirectory(run.PathOf("music"));
		int cddbPort = ProgramRun.FreePort();
		string root = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "FrontEnd.slnx"))) root = Path.GetDirectoryName(root);
		cddb = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs/cddb/cddb-server.py") + "\" \"" + run.PathOf("cddb") + "\" " + cddbPort) { UseShellExecute = false });
		port = ProgramRun.FreePort();
		run.Variables["BASS_CD_FOLDER"] = run.PathOf("cd");
		run.Variables["BASS_RECORD"] = run.PathOf("bass.txt");
		run.Variables["CDDB_SERVER"] = "127.0.0.1:" + cddbPort;
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nMusicPlayList=" + run.PathOf("music") + "\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
		FeedsRemoteTests.Start(run);
		return run;
	}

	[Fact]
	public void PlayCdOfTheJukeboxMenuListsTheDiscsTitledTracksAndPlaysThem()
	{
		ProgramRun run = StartWithDisc(out int port, out Process cddb);
		using (run)
		try
		{
			Open(run, port, 17, "[Clear Current Playlist]");
			FeedsRemoteTests.Press(run, port, "Down", "[Shuffle Current Playlist]");
			FeedsRemoteTests.Press(run, port, "Down", "[View Playlist]");
			FeedsRemoteTests.Press(run, port, "Down", "Play CD");
			run.Key("Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == " 1 Opening Song", 20, "the disc's tracks are not listed: " + ProgramRun.Get(port, "getinfo"));
			run.WaitFor(() => File.Exists(run.PathOf("bass.txt")) && File.ReadAllText(run.PathOf("bass.txt")).Contains("play " + run.PathOf("cd/01.wav")), 20, "the disc's first track did not play");
		}
		finally
		{
			cddb.Kill();
		}
	}

	[Fact]
	public void RipThisCdOfTheJukeboxMenuWritesTheDiscUnderTheMusicFolder()
	{
		ProgramRun run = StartWithDisc(out int port, out Process cddb);
		using (run)
		try
		{
			Open(run, port, 17, "[Clear Current Playlist]");
			foreach (string row in new[] { "[Shuffle Current Playlist]", "[View Playlist]", "Play CD", "Rip This CD Now" })
				FeedsRemoteTests.Press(run, port, "Down", row);
			run.Key("Return");
			string album = run.PathOf("music/Ann Artist/First Album");
			run.WaitFor(() => Directory.Exists(album) && Directory.GetFiles(album).Length == 2, 60, "the disc was not ripped");
			Assert.Equal(new[] { "Closing Song.wma", "Opening Song.wma" }, Directory.GetFiles(album).Select(Path.GetFileName).OrderBy(name => name).ToArray());
		}
		finally
		{
			cddb.Kill();
		}
	}

	// A system with a database (as EmulatorViewsTests' Setup): its games list's row holds the text table's captions,
	// By Publisher opening the publishers (223) and Biography (bo) the system's text (229).
	[Fact]
	public void CaptionsOfASystemsListOpenItsPublishersAndItsBiography()
	{
		using (var run = new ProgramRun())
		{
			System.IO.Directory.CreateDirectory(run.PathOf("DATA/emulators"));
			using (var db = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/emulators/one.db3")))
			{
				db.Open();
				var command = db.CreateCommand();
				command.CommandText = "CREATE TABLE GameData (Name TEXT, goodname TEXT, category TEXT, developer TEXT, publisher TEXT, NumPlayers TEXT, description TEXT, date TEXT);"
					+ "CREATE TABLE Configuration (setting TEXT, value TEXT); INSERT INTO Configuration VALUES ('Biography', 'System One is a console.');"
					+ "INSERT INTO GameData VALUES ('Alpha Quest', 'Alpha Quest', 'Shooter', '', 'Zeta', '2', '', '1990-01-01');"
					+ "INSERT INTO GameData VALUES ('Beta Racer', 'Beta Racer', 'Racing', '', 'Acme', '2', '', '1991-01-01');";
				command.ExecuteNonQuery();
			}
			run.Write("roms/Beta Racer.zip", "");
			int port = StartWithOneSystem(run, "", "Database=one\n");
			FeedsRemoteTests.Press(run, port, ("Down", "Emulated Games"), ("Return", "All Games"), ("Down", "Highest Rated"), ("Down", "Console One"), ("Return", "Alpha Quest"));
			Click(run, port, 520, "Acme");
			// The list opened by the caption has the focus: DOWN moves along it, ENTER opens the value's games, BACK
			// goes back to the publishers.
			FeedsRemoteTests.Press(run, port, ("Down", "Zeta"), ("Return", "Alpha Quest"), ("Escape", "Zeta"));
			// Biography (bo) is past the window's right edge: a click on the caption cut there scrolls it in, three times.
			for (int caption = 0; caption < 3; caption++)
			{
				GameListTests.Settle(run, null);
				Process.Start("xdotool", "mousemove 790 10 click 1").WaitForExit();
			}
			Click(run, port, 665, "System One is a console.  ");
		}
	}
}
