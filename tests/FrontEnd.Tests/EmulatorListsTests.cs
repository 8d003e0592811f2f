using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// The PC sources' lists and the art beside a list, as a user opens them from the start menu.
public class EmulatorListsTests
{
	// [Emulator_1003] (the shortcuts, as the launch runs the slot) lists the files of its folder that its RomFilter takes,
	// [Emulator_1005] the ArcadePC games of the TeknoParrot folder (a profile with its metadata) at start; ENTER on the
	// shortcuts' system shows their list.
	[Fact]
	public void PcSourcesAreListedFromTheirFolders()
	{
		using (var run = new ProgramRun())
		{
			foreach (string file in new[] { "pc/Quake.lnk", "pc/Doom.lnk", "pc/readme.txt", "tp/userprofiles/outrun.xml" })
				run.Write(file, "");
			run.Write("tp/metadata/outrun.json", "{\"game_name\": \"OutRun 2\", \"game_genre\": \"Racing\"}");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nPerfectCab=False\n[teknoparrot]\nfolder=" + run.PathOf("tp")
				+ "\n[Emulator_1005]\nEnabled=True\n[Emulator_1003]\nTitleText=PC Games\nEnabled=True\nRomPath=" + run.PathOf("pc") + "\nRomFilter=*.lnk\n");
			run.Start();

			GameListTests.Settle(run, null);
			GameListTests.PageKeys(run, "Down", "Return");
			run.WaitFor(() => File.Exists(run.PathOf("DATA/gameex_[Arcade] ArcadePC.map")), 30, "the ArcadePC games were not listed");
			Assert.Equal(new[] { "outrun \"OutRun 2\"" }, File.ReadAllLines(run.PathOf("DATA/gameex_[Arcade] ArcadePC.map")));
			// The systems page: All Games, Highest Rated, ArcadePC Games, PC Games; the list opened writes its games.
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
			run.WaitFor(() => File.Exists(run.PathOf("DATA/GameExOnlineList.txt")) && File.ReadAllText(run.PathOf("DATA/GameExOnlineList.txt")).Contains("|[S]|1003|[S]|Quake|[S]|"), 30, "PC Games did not open");
			Assert.Equal(new[] { "Doom.lnk \"Doom\"", "Quake.lnk \"Quake\"" }, File.ReadAllLines(run.PathOf("DATA/EMU_1003.map")));
			Assert.DoesNotContain("readme", File.ReadAllText(run.PathOf("DATA/GameExOnlineList.txt")));
		}
	}

	// The shipped theme (Version 4, its [Layout] Image beside the List): a game's snap is drawn in the art rectangle,
	// left of the list.
	[Fact]
	public void SnapIsDrawnBesideTheList()
	{
		using (var run = new ProgramRun())
		{
			run.Write("roms/Alpha.zip", "");
			run.Write("roms/Beta.zip", "");
			using (var snap = new System.Drawing.Bitmap(320, 240))
			{
				using (var paint = System.Drawing.Graphics.FromImage(snap))
					paint.Clear(System.Drawing.Color.Red);
				Directory.CreateDirectory(run.PathOf("snaps"));
				snap.Save(run.PathOf("snaps/Alpha.png"));
			}
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("roms")
				+ "\nRomFilter=*.zip\nSnapPath=" + run.PathOf("snaps") + "\nCommand=echo [ROM]\n");
			run.Start();

			GameListTests.OpenFirstSystem(run);
			run.WaitFor(() => RedLeftOfTheList(), 60, "no snap beside the list");
		}
	}

	// Highest Rated (the systems page's second entry): the games rated, none here (a system's game is rated by its entry's
	// r, which holds its ROM name), so its empty list, and BACK returns.
	[Fact]
	public void HighestRatedOpensAndReturns()
	{
		using (var run = new ProgramRun())
		{
			int port = CaptionRowTests.StartWithOneSystem(run, "", "");
			FeedsRemoteTests.Press(run, port, ("Down", "Emulated Games"), ("Return", "All Games"), ("Down", "Highest Rated"), ("Return", "- No Games Found -"), ("Escape", "Highest Rated"));
		}
	}

	// A system's value lists (221 categories, 223 publishers, 225 years, from its database's GameData): ENTER on a value
	// opens the games that have it, and only those (a DOWN past the last leaves it selected).
	[Fact]
	public void ValueOfAValueListOpensTheGamesThatHaveIt()
	{
		using (var run = new ProgramRun())
		{
			WriteDatabase(run, "one", "roms", "Alpha Quest|Shooter|Acme|1990", "Beta Racer|Racing|Zeta|1992", "Delta|Racing|Acme|1992", "Omega|Shooter|Zeta|1995");
			int port = CaptionRowTests.StartWithOneSystem(run, "", "Database=one\n");
			FeedsRemoteTests.Press(run, port, ("Down", "Emulated Games"), ("Return", "All Games"), ("Down", "Highest Rated"), ("Down", "Console One"), ("Return", "Alpha Quest"));
			foreach (var (view, values, games) in new[] { ("223", new[] { "Acme" }, new[] { "Alpha Quest", "Delta" }),
				("221", new[] { "Racing", "Shooter" }, new[] { "Alpha Quest", "Omega" }), ("225", new[] { "1990", "1992" }, new[] { "Beta Racer", "Delta" }) })
			{
				MediaViewsTests.Open(run, port, "SetList=" + view, values[0]);
				foreach (string value in values.Skip(1))
					FeedsRemoteTests.Press(run, port, "Down", value);
				FeedsRemoteTests.Press(run, port, ("Return", games[0]), ("Down", games[1]));
				GameListTests.Settle(run, null);
				run.Key("Down");
				System.Threading.Thread.Sleep(1500);
				Assert.Equal(games[1], ProgramRun.Get(port, "getinfo"));
			}
		}
	}

	// A database date that is a bare year is that game's year: the system's year list (225) holds it beside the full
	// dates' years, and its value opens the game.
	[Fact]
	public void BareYearDateIsTheGamesYear()
	{
		using (var run = new ProgramRun())
		{
			WriteDatabase(run, "one", "roms", "Alpha Quest|Shooter|Acme|1990", "Omega|Racing|Zeta|1995");
			using (var db = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/emulators/one.db3")))
			{
				db.Open();
				var command = db.CreateCommand();
				command.CommandText = "UPDATE GameData SET date = '1985' WHERE Name = 'Omega';";
				command.ExecuteNonQuery();
			}
			int port = CaptionRowTests.StartWithOneSystem(run, "", "Database=one\n");
			FeedsRemoteTests.Press(run, port, ("Down", "Emulated Games"), ("Return", "All Games"), ("Down", "Highest Rated"), ("Down", "Console One"), ("Return", "Alpha Quest"));
			MediaViewsTests.Open(run, port, "SetList=225", "1985");
			FeedsRemoteTests.Press(run, port, ("Down", "1990"), ("Up", "1985"), ("Return", "Omega"));
		}
	}

	// A system whose database is only an Access file (DATA/emulators/<name>.mdb, which Mono has no reader for) lists its
	// games as one without a database: its load ends in no error, and its no-data mark spares the next start the load.
	[Fact]
	public void AccessOnlyDatabaseLoadsAsNoDatabase()
	{
		using (var run = new ProgramRun())
		{
			run.Write("DATA/emulators/one.mdb", "Standard Jet DB");
			int port = CaptionRowTests.StartWithOneSystem(run, "", "Database=one\n");
			FeedsRemoteTests.Press(run, port, ("Down", "Emulated Games"), ("Return", "All Games"), ("Down", "Highest Rated"), ("Down", "Console One"), ("Return", "Alpha Quest"));
			// The remote shows the list's first game while its data is still being loaded, which ends with the mark.
			run.WaitFor(() => File.Exists(run.PathOf("DATA/EMU_1.dbcachenodata")), 30, "no no-data mark was written");
			Assert.DoesNotContain("LoadEmulatorData", run.Log);
		}
	}

	// The all-systems genre list (2221) opened first after one system's list: it lists the players counts and genres of
	// every system with a database, the one not opened yet too.
	[Fact]
	public void AllSystemsGenreListHoldsEverySystemsValuesAtItsFirstOpen()
	{
		using (var run = new ProgramRun())
		{
			WriteDatabase(run, "one", "roms", "Alpha Quest|Shooter|Acme|1990|2");
			WriteDatabase(run, "two", "roms2", "Gale Force|Racing|Zeta|1992|1");
			int port = CaptionRowTests.StartWithOneSystem(run, "", "Database=one\nCommand=echo [ROM]\n[Emulator_2]\nTitleText=Console Two\nEnabled=True\nRomPath="
				+ run.PathOf("roms2") + "\nRomFilter=*.zip\nDatabase=two\n");
			FeedsRemoteTests.Press(run, port, ("Down", "Emulated Games"), ("Return", "All Games"), ("Down", "Highest Rated"), ("Down", "Console One"), ("Return", "Alpha Quest"));
			MediaViewsTests.Open(run, port, "SetList=2221", "1");
			FeedsRemoteTests.Press(run, port, ("Down", "2"), ("Down", "Racing"), ("Down", "Shooter"));
		}
	}

	// DATA/emulators/<name>.db3, its GameData a row a game ("title|category|publisher|year", then its players count if
	// any), and the game's file in the folder.
	private static void WriteDatabase(ProgramRun run, string name, string folder, params string[] games)
	{
		Directory.CreateDirectory(run.PathOf("DATA/emulators"));
		using (var db = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/emulators/" + name + ".db3")))
		{
			db.Open();
			var command = db.CreateCommand();
			command.CommandText = "CREATE TABLE GameData (Name TEXT, goodname TEXT, category TEXT, developer TEXT, publisher TEXT, NumPlayers TEXT, description TEXT, date TEXT);";
			foreach (string game in games)
			{
				string[] fields = (game + "|").Split('|');
				run.Write(folder + "/" + fields[0] + ".zip", "");
				command.CommandText += "INSERT INTO GameData VALUES ('" + fields[0] + "', '" + fields[0] + "', '" + fields[1] + "', '', '" + fields[2] + "', '" + fields[4] + "', '', '" + fields[3] + "-01-01');";
			}
			command.ExecuteNonQuery();
		}
	}

	// The screen at a tenth of its size: a red pixel in its left fifth, where the layout puts the art (the list starts
	// at a quarter of the width).
	private static bool RedLeftOfTheList()
	{
		using (var import = Process.Start(new ProcessStartInfo("import", "-window root -resize 10% -depth 8 rgb:-") { UseShellExecute = false, RedirectStandardOutput = true }))
		using (var bytes = new MemoryStream())
		{
			import.StandardOutput.BaseStream.CopyTo(bytes);
			import.WaitForExit();
			byte[] pixels = bytes.ToArray();
			int width = 128;
			for (int pixel = 0; pixel < pixels.Length / 3; pixel++)
				if (pixel % width < width / 5 && pixels[pixel * 3] > 200 && pixels[pixel * 3 + 1] < 60 && pixels[pixel * 3 + 2] < 60)
					return true;
			return false;
		}
	}
}
