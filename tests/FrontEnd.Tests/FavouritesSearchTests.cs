using System.IO;
using System.Threading;
using Xunit;

// Favourites, most and last played, statistics and search, each as its user runs it: the program with two
// emulators set up, the plays laid into DATA\data.db3 as the front end writes them, keys from the start menu. The
// list a page showed is read back from DATA\LastList.txt, which the front end writes as it leaves a page.
public class FavouritesSearchTests
{
	private static ProgramRun Run(bool plays, string settings = "")
	{
		var run = new ProgramRun();
		string roms = run.PathOf("ROMS");
		foreach (string game in new[] { "1/Pac Land.nes", "1/Zelda.nes", "2/Sonic.md", "2/Streets of Rage.md" })
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(roms, game)));
			File.WriteAllText(Path.Combine(roms, game), "");
		}
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n" + settings + "[Emulator_1]\nTitleText=Nintendo\nEnabled=True\nRomPath=" + roms + "/1\nRomFilter=*.nes\nCommand=echo [ROM]\n[Emulator_2]\nTitleText=Genesis\nEnabled=True\nRomPath=" + roms + "/2\nRomFilter=*.md\n");
		// The program folder's data.db3 may hold another run's rows: the table is made anew.
		Sql(run, "DROP TABLE IF EXISTS [DATA]; CREATE TABLE [DATA] (EmuNumber INTEGER NOT NULL, RomFile TEXT NOT NULL, Favorite INTEGER DEFAULT 0, TimesPlayed INTEGER DEFAULT 0, MinutesPlayed REAL DEFAULT 0, LastPlayed DATETIME, Video_Position INTEGER, Video_Aspect INTEGER);" + (plays ? "INSERT INTO [DATA] VALUES (1,'Zelda.nes',1,5,12,'2026-12-01 10:00:00',NULL,NULL),(2,'Sonic.md',1,9,30,'2026-12-10 18:30:00',NULL,NULL),(1,'Pac Land.nes',0,4,3,'2026-12-14 09:15:00',NULL,NULL),(2,'Streets of Rage.md',0,1,1,'2026-11-02 20:00:00',NULL,NULL)" : ""));
		run.Start();
		run.WaitFor(() => run.Log.Contains("Scan Complete"), 30, "the start did not end");
		Thread.Sleep(2000);
		return run;
	}

	internal static object Sql(ProgramRun run, string sql)
	{
		using (var connection = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/data.db3")))
		{
			connection.Open();
			using (var command = connection.CreateCommand())
			{
				command.CommandText = sql;
				return command.ExecuteScalar();
			}
		}
	}

	// Keys with time for the page each one opens to come up (a page change fades the list out and in).
	private static void Press(ProgramRun run, params string[] keys)
	{
		foreach (string key in keys)
		{
			run.Key(key);
			Thread.Sleep(1200);
		}
	}

	private static string LastList(ProgramRun run) => File.Exists(run.PathOf("DATA/LastList.txt")) ? File.ReadAllText(run.PathOf("DATA/LastList.txt")) : "";

	[Fact]
	public void SearchListsEverySystemsGamesKeepsTheSearchAndShowsTheNoGamesRow()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Run(false, ProgramRun.Remote(port)))
		{
			string cached = run.PathOf("DATA/Search_Games_Cache_ZE _.searchcache");
			File.WriteAllText(cached, "Cached\tCached Game\tCached.nes\t1\t[EMU]\t1\n");
			OpenSearch(run, port);
			Press(run, "l", "a", "Return");
			string found = run.PathOf("DATA/Search_Games_Cache_LA _.searchcache");
			run.WaitFor(() => File.Exists(found), 30, "no games search");
			Thread.Sleep(500);
			Assert.Contains("Pac Land\tPac Land.nes\t1\t[EMU]\t1", File.ReadAllText(found));
			Assert.DoesNotContain("Zelda", File.ReadAllText(found));
			// HOME and the Search entry again: the page keeps the criteria typed (AppState.rr).
			OpenSearch(run, port);
			Press(run, "Left", "Left", "q", "q", "Return");
			string none = run.PathOf("DATA/Search_Games_Cache_QQ _.searchcache");
			run.WaitFor(() => File.Exists(none) && File.ReadAllText(none).Contains("- No Games Found -"), 30, "no empty search");
			OpenSearch(run, port);
			Press(run, "Left", "Left", "z", "e", "Return");
			Thread.Sleep(3000);
			Assert.False(run.Exited, run.Log);
			Assert.Equal("Cached\tCached Game\tCached.nes\t1\t[EMU]\t1\n", File.ReadAllText(cached));
		}
	}

	// HOME, DOWN to Search and ENTER, each key until the remote names the row it leads to (the Search page: " "); returns
	// once the page has faded in (the screen still), for the letters.
	private static void OpenSearch(ProgramRun run, int port)
	{
		Steps(run, port, ("Home", "MAME"), ("Down", "Emulated Games"), ("Down", "Favorites"), ("Down", "Search"), ("Return", " "));
		GameListTests.Settle(run, null);
	}

	[Fact]
	public void TheFavoritesPageListsEachSystemsFavouritesAndDeleteRemovesOne()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Run(true, ProgramRun.Remote(port)))
		{
			Steps(run, port, ("Down", "Last Played"), ("Down", "Emulated Games"), ("Down", "Favorites"), ("Return", "Zelda"));
			GameListTests.Settle(run, null);
			Press(run, "Delete", "Return");
			run.WaitFor(() => Sql(run, "Select Favorite from [DATA] Where RomFile='Zelda.nes'").ToString() == "0", 30, "the favourite was not removed");
			Press(run, "Escape");
			run.WaitFor(() => LastList(run).Contains("Sonic.md"), 30, "the Favorites page was not left");
			Assert.DoesNotContain("Zelda", LastList(run));
			Assert.Equal("1", Sql(run, "Select Favorite from [DATA] Where RomFile='Sonic.md'").ToString());
		}
	}

	[Fact]
	public void OnTheImageListsFavoritesPageEnterOpensAndPlaysTheSelectedFavourite()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Run(true, "DisplayImageList=True\n" + ProgramRun.Remote(port)))
		{
			// <Favorites>, cut at the caption row's right edge, clicked shows its page; ENTER gives its list the focus.
			CaptionRowTests.Click(run, port, 790, "Zelda");
			FeedsRemoteTests.Press(run, port, ("Down", "Sonic"), ("Return", "Play This Game"));
			GameListTests.Settle(run, null);
			// The page is Sonic's: its Play This Game counts a play of Sonic (9 before).
			run.Key("Return");
			run.WaitFor(() => Sql(run, "Select TimesPlayed from [DATA] Where RomFile='Sonic.md'").ToString() == "10", 30, "Sonic was not played");
		}
	}

	[Fact]
	public void MostAndLastPlayedListTheGamesByTheirPlaysAndDates()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Run(true, "ShowMostPlayed=True\n" + ProgramRun.Remote(port)))
		{
			// Each key until the remote names the row it leads to: a key typed while a page fades in is lost.
			Steps(run, port, ("Down", "Most Played"), ("Return", "1. Sonic"), ("Escape", "Most Played"));
			run.WaitFor(() => LastList(run).Contains("1. Sonic"), 30, "no Most Played page");
			Assert.Contains("2. Zelda", LastList(run));
			Assert.Contains("3. Pac Land", LastList(run));
			Assert.DoesNotContain("Streets", LastList(run));
			Steps(run, port, ("Down", "Last Played"), ("Return", "1. Pac Land"), ("Escape", "Last Played"));
			run.WaitFor(() => LastList(run).Contains("1. Pac Land"), 30, "no Last Played page");
			Assert.Contains("2. Sonic", LastList(run));
			Assert.Contains("4. Streets of Rage\tStreets of Rage.md\t2", LastList(run));
		}
	}

	// A game of the shortcuts slot (1003) played last is listed first on Last Played, with the other systems' games.
	[Fact]
	public void LastPlayedListsAGameOfTheShortcutsSlot()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Run(true, ProgramRun.Remote(port) + "[Emulator_1003]\nTitleText=PC Games\nEnabled=True\nRomFilter=*.lnk\n"))
		{
			Sql(run, "INSERT INTO [DATA] VALUES (1003,'Doom.lnk',0,2,5,'2026-12-15 12:00:00',NULL,NULL)");
			Steps(run, port, ("Down", "Last Played"), ("Return", "1. Doom"), ("Escape", "Last Played"));
			run.WaitFor(() => LastList(run).Contains("1. Doom\tDoom.lnk\t1003"), 30, "no Last Played page");
			Assert.Contains("2. Pac Land", LastList(run));
		}
	}

	[Fact]
	public void StatisticsShowsItsPagesUntilBack()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Run(true, ProgramRun.Remote(port)))
		{
			Steps(run, port, ("Down", "Last Played"), ("Down", "Emulated Games"), ("Down", "Favorites"), ("Down", "Search"), ("Down", "Multimedia"), ("Down", "More Games & Programs"), ("Return", "Themes"), ("Down", "Statistics"), ("Return", "Statistics page 1"));
			run.WaitFor(() => run.Log.Contains("Showing Statistics page 1"), 30, "no statistics");
			Press(run, "Right");
			run.WaitFor(() => run.Log.Contains("Showing Statistics page 2"), 30, "no second page");
			Press(run, "Escape", "Up");
			Assert.True(File.Exists(run.PathOf("DATA/Stats_3.png")));
			Assert.False(run.Exited, run.Log);
			Assert.DoesNotContain("Exception", run.Log);
		}
	}

	[Fact]
	public void DeleteInAnEmulatorsListKeepsTheGameOutOfTheNextScan()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Run(false, ProgramRun.Remote(port)))
		{
			// The systems page, Nintendo (after All Games, Highest Rated), DELETE on its first game, ENTER confirms: the
			// list comes back without it, its ROM folder scanned again (the setting it wrote changed the list's cache).
			OpenNintendo(run, port);
			Press(run, "Delete", "Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Zelda", 30, "the game was not removed");
			Assert.Contains("excludedfileswithnames=;Pac Land.nes|-|Pac Land;", File.ReadAllText(run.PathOf("CONFIG/GameEx.ini")));
			// The next start's scan (no list cache) leaves it out too.
			Steps(run, port, ("Home", "MAME"), ("End", "Exit/Shutdown"), ("Return", "Exit GameEx"));
			run.ExitWithReturn("the program did not exit");
			File.Delete(run.PathOf("DATA/EMU_1.map"));
			run.Start();
			OpenNintendo(run, port);
			Assert.Equal(new[] { "Zelda.nes \"Zelda\"" }, File.ReadAllLines(run.PathOf("DATA/EMU_1.map")));
		}
	}

	private static void OpenNintendo(ProgramRun run, int port)
	{
		Steps(run, port, ("Down", "Emulated Games"), ("Return", "All Games"), ("Down", "Highest Rated"), ("Down", "Nintendo"), ("Return", ""));
		Thread.Sleep(2000);
	}

	// Each key pressed again until the selection is the row given (the list's map written, for ""): a key typed while a
	// page is still being made is lost.
	private static void Steps(ProgramRun run, int port, params (string, string)[] steps)
	{
		foreach (var step in steps)
			run.WaitFor(() =>
			{
				run.Key(step.Item1);
				for (int wait = 0; wait < 40 && ProgramRun.Get(port, "getinfo") != step.Item2; wait++) Thread.Sleep(100);
				return step.Item2 == "" ? File.Exists(run.PathOf("DATA/EMU_1.map")) : ProgramRun.Get(port, "getinfo") == step.Item2;
			}, 40, step.Item1 + " did not lead to " + step.Item2);
	}
}
