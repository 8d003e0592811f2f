using System.IO;
using Xunit;

// Jobs as a new user first runs them, following the README: All Games on the systems page before any system was
// opened, a MAME game's page adding it to the favourites and taking it off, and a MAME favourite of an earlier run on
// the Favorites page, taken off with DELETE, a MAME game removed from MAME's list with DELETE, and Steam set up with
// a Steam folder that holds no library yet.
public class FirstUseTests
{
	[Fact]
	public void AllGamesListsEverySystemsGamesBeforeAnySystemWasOpened()
	{
		using (var run = new ProgramRun())
		{
			foreach (string game in new[] { "nes/Metroid.nes", "nes/Zelda.nes", "md/Sonic.md", "md/Streets of Rage.md" })
				run.Write("roms/" + game, "");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[Emulator_1]\nTitleText=Nintendo\nEnabled=True\nRomPath=" + run.PathOf("roms/nes")
				+ "\nRomFilter=*.nes\n[Emulator_2]\nTitleText=Genesis\nEnabled=True\nRomPath=" + run.PathOf("roms/md") + "\nRomFilter=*.md\n");
			run.Start();
			GameListTests.Settle(run, null);
			// Emulated Games, All Games, then BACK: the page left is written to DATA\LastList.txt.
			GameListTests.PageKeys(run, "Down", "Return");
			GameListTests.PageKeys(run, "Return");
			GameListTests.PageKeys(run, "Escape");
			string shown = File.ReadAllText(run.PathOf("DATA/LastList.txt"));
			foreach (string title in new[] { "Metroid", "Zelda", "Sonic", "Streets of Rage" })
				Assert.Contains("\t" + title + "\t", shown);
		}
	}

	[Fact]
	public void MameGamesPageAddsItToTheFavouritesAndTakesItOff()
	{
		using (var run = new ProgramRun())
		{
			int port = StartWithMame(run, "");
			// MAME, All MAME Games, ENTER on "Update List?"; Pac-Man's page, its favourite row.
			FeedsRemoteTests.Press(run, port, "Return", "All MAME Games");
			MameTests.UpdateTheList(run, port, "Galaga", "MAME games loaded: 2");
			System.Threading.Thread.Sleep(3000);
			FeedsRemoteTests.Press(run, port, "Down", "Pac-Man");
			FeedsRemoteTests.Press(run, port, "Return", "Play This Game");
			System.Threading.Thread.Sleep(3000);
			FeedsRemoteTests.Press(run, port, "Down", "Add To Favorites");
			MameTests.Keys(run, "Return");
			run.WaitFor(() => Favourite(run) == "1", 20, "Pac-Man was not added to the favourites");
			MameTests.Keys(run, "Return");
			run.WaitFor(() => Favourite(run) == "0", 20, "Pac-Man was not taken off the favourites");
			Assert.False(run.Exited);
		}
	}

	[Fact]
	public void MameFavouriteOfAnEarlierRunIsOnTheFavoritesPageAndDeleteTakesItOff()
	{
		using (var run = new ProgramRun())
		{
			int port = StartWithMame(run, "INSERT INTO [DATA] (EmuNumber, RomFile, Favorite) VALUES (0, 'pacman', 1)");
			// Favorites (below MAME), its one game, DELETE then ENTER.
			FeedsRemoteTests.Press(run, port, "Down", "Favorites");
			FeedsRemoteTests.Press(run, port, "Return", "Pac-Man");
			System.Threading.Thread.Sleep(3000);
			MameTests.Keys(run, "Delete", "Return");
			run.WaitFor(() => Favourite(run) == "0", 20, "Pac-Man was not taken off the favourites");
		}
	}

	[Fact]
	public void DeleteTakesAMameGameOutOfTheMameList()
	{
		using (var run = new ProgramRun())
		{
			int port = StartWithMame(run, "");
			// MAME, All MAME Games, BACK on "Update List?"; DELETE on Galaga, ENTER on "Remove Game?", then BACK: the list
			// left is written to DATA\LastList.txt.
			FeedsRemoteTests.Press(run, port, "Return", "All MAME Games");
			FeedsRemoteTests.Press(run, port, "Return", "Galaga");
			System.Threading.Thread.Sleep(3000);
			MameTests.Keys(run, "Escape", "Delete");
			FeedsRemoteTests.Press(run, port, "Return", "Pac-Man");
			FeedsRemoteTests.Press(run, port, "Escape", "All MAME Games");
			string shown = File.ReadAllText(run.PathOf("DATA/LastList.txt"));
			Assert.Contains("\tPac-Man\t", shown);
			Assert.DoesNotContain("\tGalaga\t", shown);
		}
	}

	[Fact]
	public void SteamFolderWithoutALibraryLeavesTheStartRunning()
	{
		using (var run = new ProgramRun())
		{
			run.Variables["HOME"] = run.PathOf("home");
			run.Write(@"home\.mono\registry\CurrentUser\software\valve\steam\values.xml", "<values>\n<value name=\"SteamPath\" type=\"string\">" + run.PathOf("steam") + "</value>\n</values>\n");
			Directory.CreateDirectory(run.PathOf("steam"));
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[Emulator_1002]\nEnabled=True\n");
			run.Start();
			run.WaitFor(() => run.Log.Contains("Scan Complete"), 60, "the start did not end");
			Assert.False(run.Exited);
		}
	}

	// MAME's stand-in with Galaga and Pac-Man, data.db3 with the rows given, the front end started and settled.
	private static int StartWithMame(ProgramRun run, string rows)
	{
		int port = ProgramRun.FreePort();
		MameTests.Rom(run, "galaga", "description=Galaga\nyear=1981\nmanufacturer=Namco\n");
		MameTests.Rom(run, "pacman", "description=Pac-Man\nyear=1980\nmanufacturer=Namco\n");
		run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\n");
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nMAMEPATH=" + run.PathOf("stubs/mame") + "\nMAMEEXE=mame.exe\nROMPATH=" + run.PathOf("ROMS") + "\n" + ProgramRun.Remote(port));
		Rows(run, rows);
		run.Start();
		return port;
	}

	// DATA\data.db3 as the front end keeps it (the built program folder's may be missing or hold another run's rows),
	// with the rows given.
	internal static void Rows(ProgramRun run, string insert) => FavouritesSearchTests.Sql(run, "CREATE TABLE IF NOT EXISTS [DATA] (EmuNumber INTEGER NOT NULL, RomFile TEXT NOT NULL, Favorite INTEGER DEFAULT 0, TimesPlayed INTEGER DEFAULT 0, MinutesPlayed REAL DEFAULT 0, LastPlayed DATETIME, Video_Position INTEGER, Video_Aspect INTEGER); DELETE FROM [DATA]; " + insert);

	private static string Favourite(ProgramRun run)
	{
		using (var db = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/data.db3")))
		using (System.Data.Common.DbCommand command = db.CreateCommand())
		{
			db.Open();
			command.CommandText = "SELECT Favorite FROM DATA WHERE EmuNumber = 0 AND RomFile = 'pacman'";
			return System.Convert.ToString(command.ExecuteScalar());
		}
	}
}
