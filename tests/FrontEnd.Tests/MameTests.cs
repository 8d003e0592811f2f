using System.IO;
using System.IO.Compression;
using Xunit;

// The MAME page as its user runs it: the MAME list read from MAME's stand-in (program/stubs/mame) and shown, its
// high scores imported, a game run through MAME's stand-in (with a bezel; handed to Daphne by mameemumap.ini),
// the MAME page with a MAME path that holds no MAME (a MAME game played last); the Daphne page's games, one run through Daphne's stand-in.
public class MameTests
{
	internal static void Rom(ProgramRun run, string name, string machine)
	{
		Directory.CreateDirectory(run.PathOf("ROMS"));
		using (ZipArchive zip = ZipFile.Open(run.PathOf("ROMS/" + name + ".zip"), ZipArchiveMode.Create))
		using (var writer = new StreamWriter(zip.CreateEntry("machine.ini").Open()))
			writer.Write(machine);
	}

	// Each key once the page it opens has faded in.
	internal static void Keys(ProgramRun run, params string[] keys)
	{
		foreach (string key in keys)
		{
			run.Key(key);
			System.Threading.Thread.Sleep(3000);
		}
	}

	[Fact]
	public void MameListComesFromMameAndShowsItsGames()
	{
		using (var run = new ProgramRun())
		{
			Rom(run, "pacman", "description=Pac-Man (Midway)\nyear=1980\nmanufacturer=Namco (Midway license)\nplayers=2\n");
			Rom(run, "mspacman", "description=Ms. Pac-Man\nyear=1981\nmanufacturer=Midway\ncloneof=pacman\n");
			Rom(run, "galaga", "description=Galaga (Namco rev. B)\nyear=1981\nmanufacturer=Namco\n");
			run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\nplayseconds 3\n");
			run.Write("stubs/mame/hiscore.dat", "pacman,mspacman:\n00\n\ngalaga,galagao:\n00\n\ndkong:\n00\n");
			run.Write("stubs/mame/hi/pacman.hi", "1200000|JMP\n50000|AAA\n");
			run.Write("DATA/catver.ini", "[Category]\npacman=Maze\ngalaga=Shooter\n");
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nMAMEPATH=" + run.PathOf("stubs/mame") + "\nMAMEEXE=mame.exe\nROMPATH=" + run.PathOf("ROMS")
				+ "\nCATVERLOCATION=" + run.PathOf("DATA/catver.ini") + "\n" + ProgramRun.Remote(port));
			run.Start();
			run.WaitFor(() => run.Log.Contains("MAME games loaded: 3"), 30, "the MAME list was not read");
			Assert.Contains("Detected MAME Version as: 0.250", run.Log);
			Assert.Equal("galaga\tGalaga (Namco rev. B)\t1981\tNamco\t\tH\t0\tjoy8way", File.ReadAllLines(run.PathOf("DATA/gamelist.txt"))[0]);
			Assert.Contains("mspacman\tMs. Pac-Man\t1981\tMidway\tpacman", File.ReadAllText(run.PathOf("DATA/gamelist.txt")));
			// The scores of MAME's hi\pacman.hi, read through the Hi2Txt stand-in at the start.
			run.WaitFor(() => File.Exists(run.PathOf("DATA/MAMEHiScores.ini")) && File.ReadAllText(run.PathOf("DATA/MAMEHiScores.ini")).Contains("hi_1=1|1200000|JMP"), 20, "the high scores were not imported");
			// MAME, All MAME Games, then ENTER on the question: the list is read from MAME again, the page stays.
			FeedsRemoteTests.Press(run, port, "Return", "All MAME Games");
			UpdateTheList(run, port, "Galaga (Namco rev. B)", "MAME games loaded: 3");
			Assert.Equal(4, run.Log.Split(new[] { "MAME games loaded: 3" }, System.StringSplitOptions.None).Length);
			// Galaga's page, ENTER on Play This Game: MAME runs through DATA\runitgame.bat and cmd, the front end comes back.
			Play(run, port);
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the front end did not come back from MAME");
			Assert.Equal("galaga -rompath " + run.PathOf("ROMS"), File.ReadAllText(run.PathOf("stubs/mame/mame.log")).Trim());
			using (var db = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/data.db3")))
			using (System.Data.Common.DbCommand command = db.CreateCommand())
			{
				db.Open();
				command.CommandText = "SELECT TimesPlayed FROM DATA WHERE EmuNumber = 0 AND RomFile = 'galaga'";
				Assert.Equal(1L, System.Convert.ToInt64(command.ExecuteScalar()));
			}
			Assert.False(run.Exited);
		}
	}

	// A vertical game with a bezel picture: RunGame puts it with a layout in MAME's artworkgameex (taken out again after
	// the game), MAME is asked for that artwork, and the help text is shown before MAME starts.
	[Fact]
	public void BezelOfAVerticalGameReachesMame()
	{
		using (var run = new ProgramRun())
		{
			Rom(run, "galaga", "description=Galaga\nyear=1981\nmanufacturer=Namco\nrotate=90\n");
			Directory.CreateDirectory(run.PathOf("MEDIA/BEZEL PROJECT/MAME"));
			using (var bezel = new System.Drawing.Bitmap(160, 90))
				bezel.Save(run.PathOf("MEDIA/BEZEL PROJECT/MAME/galaga.png"), System.Drawing.Imaging.ImageFormat.Png);
			run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\nplayseconds 6\n");
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nMAMEPATH=" + run.PathOf("stubs/mame") + "\nMAMEEXE=mame.exe\nROMPATH=" + run.PathOf("ROMS") + "\nHelpText=Two coins a game\n" + ProgramRun.Remote(port));
			PlayTheOneGame(run, port, "Galaga");
			string layout = run.PathOf("stubs/mame/artworkgameex/galaga/default.lay");
			run.WaitFor(() => File.Exists(layout), 30, "no bezel artwork was prepared");
			Assert.Contains("<screen index=\"0\"><bounds x=\"46\" y=\"0\" width=\"67\" height=\"90\"/></screen>", File.ReadAllText(layout));
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the front end did not come back from MAME");
			Assert.Equal("galaga -rompath " + run.PathOf("ROMS") + " -artpath artworkgameex -keepaspect -aspect auto", File.ReadAllText(run.PathOf("stubs/mame/mame.log")).Trim());
			Assert.Contains("Help: Two coins a game", run.Log);
			Assert.False(Directory.Exists(run.PathOf("stubs/mame/artworkgameex/galaga")));
		}
	}

	// A MAME game that CONFIG\mameemumap.ini hands to Daphne (1000) runs through Daphne's stand-in with its Daphne entry.
	[Fact]
	public void MameGameMappedToDaphneRunsInDaphne()
	{
		using (var run = new ProgramRun())
		{
			Rom(run, "lair", "description=Dragon's Lair\nyear=1983\nmanufacturer=Cinematronics\n");
			run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\n");
			run.Write("CONFIG/mameemumap.ini", "[MAP]\nlair=1000\n");
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nMAMEPATH=" + run.PathOf("stubs/mame") + "\nMAMEEXE=mame.exe\nROMPATH=" + run.PathOf("ROMS")
				+ "\n" + ProgramRun.Remote(port) + "[daphne]\nUsedaphne=True\ndaphnePATH=" + run.PathOf("stubs/daphne") + "\ndaphneEXE=daphne.exe\nEnabled_1=True\nRomName_1=lair\nGameName_1=Dragon's Lair\nGameOptions_1=vldp -framefile lair.txt\n");
			PlayTheOneGame(run, port, "Dragon's Lair");
			run.WaitFor(() => File.Exists(run.PathOf("stubs/daphne/daphne.log")) && File.ReadAllText(run.PathOf("stubs/daphne/daphne.log")) != "", 30, "Daphne did not run");
			Assert.Equal("lair vldp -framefile lair.txt", File.ReadAllText(run.PathOf("stubs/daphne/daphne.log")).Trim());
			Assert.False(File.Exists(run.PathOf("stubs/mame/mame.log")));
			run.WaitFor(() => run.Log.Contains("Plugin: Process Commands"), 30, "the MAME launch did not end");
			Assert.False(run.Exited);
		}
	}

	// A MAME whose rompath holds no ROM yet: its -listxml lists no machine, and the list read is empty.
	[Fact]
	public void MameWithoutRomsGivesAnEmptyList()
	{
		using (var run = new ProgramRun())
		{
			Directory.CreateDirectory(run.PathOf("ROMS"));
			run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nMAMEPATH=" + run.PathOf("stubs/mame") + "\nMAMEEXE=mame.exe\nROMPATH=" + run.PathOf("ROMS") + "\n");
			run.Start();
			run.WaitFor(() => run.Log.Contains("MAME games loaded: 0"), 30, "the MAME list was not read");
			Assert.Equal("", File.ReadAllText(run.PathOf("DATA/gamelist.txt")));
			Assert.False(run.Exited);
		}
	}

	[Fact]
	public void MamePathWithoutMameLeavesTheMamePageWithoutGames()
	{
		using (var run = new ProgramRun())
		{
			Directory.CreateDirectory(run.PathOf("MAME"));
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nMAMEPATH=" + run.PathOf("MAME") + "\n" + ProgramRun.Remote(port));
			// The last game played was a MAME game: the start page's Last Played looks it up in the MAME list not read yet.
			FirstUseTests.Rows(run, "INSERT INTO DATA (EmuNumber, RomFile, TimesPlayed, LastPlayed) VALUES (0, 'pacman', 1, '2026-12-01 10:00:00')");
			run.Start();
			Assert.Contains("Cannot find MAME executable.", run.Log);
			// MAME, All MAME Games ("- No Games Found -"), ENTER on the question to update the list.
			FeedsRemoteTests.Press(run, port, "Return", "All MAME Games");
			UpdateTheList(run, port, "- No Games Found -", "");
			System.Threading.Thread.Sleep(2000);
			Assert.False(run.Exited);
			Assert.DoesNotContain("Consecutive Exceptions", run.Log);
			Assert.False(File.Exists(run.PathOf("DATA/gamelist.txt")));
		}
	}

	[Fact]
	public void DaphnePageListsItsGamesAndRunsOne()
	{
		using (var run = new ProgramRun())
		{
			run.Write("CONFIG/GameEx.ini", "[daphne]\nUsedaphne=True\ndaphnePATH=" + run.PathOf("stubs/daphne") + "\ndaphneEXE=daphne.exe\n"
				+ "Enabled_1=True\nRomName_1=lair\nGameName_1=Dragon's Lair\nGameOptions_1=vldp -framefile lair.txt\n"
				+ "Enabled_2=True\nRomName_2=ace\nGameName_2=Space Ace\nEnabled_3=False\nRomName_3=tq\nGameName_3=Thayer's Quest\n");
			run.Start();
			run.WaitFor(() => run.Log.Contains("Validating  Gamebase"), 30, "the start menu did not settle");
			System.Threading.Thread.Sleep(6000);
			// Emulated Games, Laserdisc Games, Dragon's Lair's page, Play This Game.
			Keys(run, "Down", "Return", "Return", "Return", "Return");
			run.WaitFor(() => File.Exists(run.PathOf("stubs/daphne/daphne.log")) && File.ReadAllText(run.PathOf("stubs/daphne/daphne.log")) != "", 30, "Daphne did not run");
			Assert.Equal("lair vldp -framefile lair.txt", File.ReadAllText(run.PathOf("stubs/daphne/daphne.log")).Trim());
			Assert.False(run.Exited);
		}
	}

	// From the start: MAME, All MAME Games, the update question (the list read again), the game's page, Play This Game.
	private static void PlayTheOneGame(ProgramRun run, int port, string game)
	{
		run.Start();
		FeedsRemoteTests.Press(run, port, "Return", "All MAME Games");
		UpdateTheList(run, port, game, "MAME games loaded: 1");
		Play(run, port);
	}

	// From the MAME page's All MAME Games: ENTER (again until the web remote names the list's first row: a key typed while
	// a page is made is lost), then ENTER on the update question, again while the question, fading in, drops it; returns
	// once the list has been read again.
	internal static void UpdateTheList(ProgramRun run, int port, string first, string loaded)
	{
		FeedsRemoteTests.Press(run, port, "Return", first);
		for (int tries = 0; tries < 5 && !run.Log.Contains("Updating the MAME list"); tries++)
			Keys(run, "Return");
		run.WaitFor(() => run.Log.Contains("Updating the MAME list") && run.Log.Substring(run.Log.IndexOf("Updating the MAME list")).Contains(loaded), 20, "the MAME list was not read again");
	}

	// The selected game's page, and ENTER on Play This Game once the page has faded in.
	internal static void Play(ProgramRun run, int port)
	{
		System.Threading.Thread.Sleep(3000);
		FeedsRemoteTests.Press(run, port, "Return", "Play This Game");
		System.Threading.Thread.Sleep(3000);
		run.Key("Return");
	}
}
