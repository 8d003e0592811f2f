using System.Collections.Generic;
using Xunit;

// The emulator lists' own views, reached as the web remote reaches them (SetList=N, control=RECORDX): two
// systems whose games are described by their databases (DATA\emulators\<name>.db3: GameData, and the Biography of
// Configuration), and the grid view of a list ([General] DisplayImageList).
public class EmulatorViewsTests
{
	private static int Setup(ProgramRun run, string general = "")
	{
		var systems = new[]
		{
			new { Name = "one", Games = new[] { "Alpha Quest|Shooter|Acme", "Beta Racer|Racing|Zeta", "Delta|Racing|Zeta" }, Biography = "System One is a console.\nIt has two games." },
			new { Name = "two", Games = new[] { "Gamma Force|Shooter|Acme" }, Biography = "" },
		};
		string ini = "[General]\nSkipIntro=True\n" + general + "[GameExTender]\nEnabled=True\nport={0}\n";
		int slot = 0;
		foreach (var system in systems)
		{
			slot++;
			System.IO.Directory.CreateDirectory(run.PathOf("DATA/emulators"));
			using (var db = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/emulators/" + system.Name + ".db3")))
			{
				db.Open();
				var command = db.CreateCommand();
				command.CommandText = "CREATE TABLE GameData (Name TEXT, goodname TEXT, category TEXT, developer TEXT, publisher TEXT, NumPlayers TEXT, description TEXT, date TEXT);"
					+ "CREATE TABLE Configuration (setting TEXT, value TEXT); INSERT INTO Configuration VALUES ('Biography', '" + system.Biography + "');";
				foreach (string game in system.Games)
				{
					string[] fields = game.Split('|');
					run.Write("roms" + slot + "/" + fields[0] + ".zip", "");
					command.CommandText += "INSERT INTO GameData VALUES ('" + fields[0] + "', '" + fields[0] + "', '" + fields[1] + "', '', '" + fields[2] + "', '2', '', '1990-01-01');";
				}
				command.ExecuteNonQuery();
			}
			ini += "[Emulator_" + slot + "]\nTitleText=Console " + (slot == 1 ? "One" : "Two") + "\nEnabled=True\nRomPath=" + run.PathOf("roms" + slot)
				+ "\nRomFilter=*.zip\nDatabase=" + system.Name + "\nSnapPath=" + run.PathOf("DATA") + "\nCommand=echo [ROM]\n";
		}
		int port = ProgramRun.FreePort();
		run.Write("CONFIG/GameEx.ini", ini.Replace("{0}", port.ToString()));
		FeedsRemoteTests.Start(run);
		return port;
	}

	// The rows a view shows, read with the remote's getinfo as its DOWN moves the selection (presses times; a row read
	// again, as a DOWN during the view's fade or past its end leaves it, is kept once): the command sent again while the
	// view's first row is not shown (a list still loading drops it).
	private static List<string> Rows(ProgramRun run, int port, string command, string first, int presses)
	{
		run.WaitFor(() =>
		{
			ProgramRun.Get(port, "gameexcmd?" + command);
			System.Threading.Thread.Sleep(1500);
			return ProgramRun.Get(port, "getinfo").Trim() == first;
		}, 30, command + " did not show " + first + ": " + ProgramRun.Get(port, "getinfo"));
		var rows = new List<string> { first };
		for (int press = 0; press < presses; press++)
		{
			ProgramRun.Get(port, "gameexcmd?control=DOWN");
			System.Threading.Thread.Sleep(700);
			string row = ProgramRun.Get(port, "getinfo").Trim();
			if (row != rows[rows.Count - 1])
				rows.Add(row);
		}
		return rows;
	}

	// The first system's games (the emulators entry, then the system after All Games and Highest Rated).
	private static void OpenFirstSystem(ProgramRun run, int port)
	{
		FeedsRemoteTests.Press(run, port, "Down", "Emulated Games");
		FeedsRemoteTests.Press(run, port, "Return", "All Games");
		FeedsRemoteTests.Press(run, port, "Down", "Highest Rated");
		FeedsRemoteTests.Press(run, port, "Down", "Console One");
		FeedsRemoteTests.Press(run, port, "Return", "Alpha Quest");
	}

	[Fact]
	public void AllSystemsPublishersListEachValueOnceSorted()
	{
		using (var run = new ProgramRun())
		{
			int port = Setup(run);
			// Each system's values are read as its list loads: the second system's list, then the first's.
			FeedsRemoteTests.Press(run, port, "Down", "Emulated Games");
			FeedsRemoteTests.Press(run, port, "Return", "All Games");
			FeedsRemoteTests.Press(run, port, "Down", "Highest Rated");
			FeedsRemoteTests.Press(run, port, "Down", "Console One");
			FeedsRemoteTests.Press(run, port, "Down", "Console Two");
			FeedsRemoteTests.Press(run, port, "Return", "Gamma Force");
			FeedsRemoteTests.Press(run, port, "Escape", "Console Two");
			FeedsRemoteTests.Press(run, port, "Up", "Console One");
			FeedsRemoteTests.Press(run, port, "Return", "Alpha Quest");
			// View 2223: both systems' publishers; Acme, which both have, once.
			Assert.Equal(new[] { "Acme", "Zeta" }, Rows(run, port, "SetList=2223", "Acme", 5));
		}
	}

	[Fact]
	public void SystemPageShowsItsDatabasesBiographyAndTheErrorPageItsErrorText()
	{
		using (var run = new ProgramRun())
		{
			int port = Setup(run);
			OpenFirstSystem(run, port);
			Assert.Equal(new[] { "System One is a console.", "It has two games." }, Rows(run, port, "SetList=229", "System One is a console.", 4));
			// EmuErr (304): the system's error text, which it hasn't: one blank row in place of the list.
			Assert.Equal(new[] { "" }, Rows(run, port, "SetList=304", "", 2));
		}
	}

	[Fact]
	public void RecordxOnASystemsListAsksToCreateItsSnaps()
	{
		using (var run = new ProgramRun())
		{
			int port = Setup(run);
			OpenFirstSystem(run, port);
			List<string> rows = Rows(run, port, "control=RECORDX", "You are about to create snap shots or videos for", 30);
			Assert.Equal("every game in the Console One Games List.", rows[1]);
			Assert.Contains("1 Minutes to complete this process if you use a 20", rows);
			Assert.Equal("Do you want to proceed?", rows[rows.Count - 1]);
		}
	}

	// The tiles are drawn in the list's area: Beta Racer's snap (red, dimmed beside the selection) fills its cell, the
	// selected Alpha Quest, which has none, shows its name in white below the caption row.
	internal static void TilesDrawn(ProgramRun run)
	{
		run.WaitFor(() =>
		{
			System.Diagnostics.Process.Start("import", "-window root \"" + run.PathOf("screen.png") + "\"").WaitForExit();
			int red = 0, white = 0;
			using (var screen = new System.Drawing.Bitmap(run.PathOf("screen.png")))
				for (int y = 60; y < screen.Height; y += 4)
					for (int x = 0; x < screen.Width; x += 4)
					{
						System.Drawing.Color pixel = screen.GetPixel(x, y);
						red += pixel.R > 100 && pixel.G < 30 && pixel.B < 30 ? 1 : 0;
						white += pixel.R > 230 && pixel.G > 230 && pixel.B > 230 ? 1 : 0;
					}
			return red > 1500 && white > 0;
		}, 20, "the grid's tiles are not drawn");
	}

	[Fact]
	public void GridDrawsItsTilesAndTheKeysMoveAlongThem()
	{
		using (var run = new ProgramRun())
		{
			System.IO.Directory.CreateDirectory(run.PathOf("DATA"));
			System.Diagnostics.Process.Start("convert", "-size 64x48 xc:#ff0000 \"" + run.PathOf("DATA/Beta Racer.png") + "\"").WaitForExit();
			int port = Setup(run, "DisplayImageList=True\n");
			ProgramRun.Get(port, "gameexcmd?SetList=2220");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Alpha Quest", 20, "the games are not shown");
			TilesDrawn(run);
			// Two tiles a row on the list's area: Alpha Quest, Beta Racer above Delta, Gamma Force.
			FeedsRemoteTests.Press(run, port, "Right", "Beta Racer");
			FeedsRemoteTests.Press(run, port, "Down", "Gamma Force");
			FeedsRemoteTests.Press(run, port, "Left", "Delta");
		}
	}
}
