using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// The launches and the leaving of the front end as its user runs them: an external application started from More
// Games & Programs and returned from, an emulator's game (archived, ended with BACK), the random game, the power
// entries of Exit/Shutdown, and a plug-in's events.
public class LaunchTests
{
	[Fact]
	public void ExternalApplicationRunsThroughTheBatchFileAndTheFrontEndComesBack()
	{
		using (var run = new ProgramRun())
		{
			File.WriteAllText(run.PathOf("app.sh"), "sleep 2\necho \"$@\" > \"" + run.PathOf("app-ran.txt") + "\"\n");
			int port = ProgramRun.FreePort();
			// Its keys are sent after its own wait (10 s), which the front end waits out before it watches the application.
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n[ExternalApplications]\nEnabled_1=True\nName_1=Tool\n" +
				"Path_1=" + run.Folder + "\nCMD_1=sh " + run.PathOf("app.sh") + " one two\nsendkeys_1={SCROLLLOCK}\nWaitBeforeKeys_1=10000\n" + ProgramRun.Remote(port));
			run.Start();
			GameListTests.Settle(run, null);
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Down", "Return");
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("app-ran.txt")) && File.ReadAllText(run.PathOf("app-ran.txt")).Length > 0, 30, "the application did not run");
			Assert.Equal("one two", File.ReadAllText(run.PathOf("app-ran.txt")).Trim());
			var ran = Stopwatch.StartNew();
			Assert.Contains("sh " + run.PathOf("app.sh") + " one two", File.ReadAllText(run.PathOf("DATA/runitgame.bat")));
			// Back in the list (the return logs nothing): BACK, typed once while the application runs, waits among the
			// window's keys until the list reads them again, and leaves it for the start menu, whose Exit/Shutdown page
			// closes the program. (A key typed again and again would be read that many times once back.)
			run.Key("Escape");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "More Games & Programs", 30, "the front end did not come back from the application");
			Assert.True(ran.ElapsedMilliseconds > 6000, "back " + ran.ElapsedMilliseconds + " ms after the application ran: the wait before its keys was not its own");
			FeedsRemoteTests.Press(run, port, "Down", "Exit/Shutdown");
			GameListTests.PageKeys(run, "Return");
			run.ExitWithReturn("the program did not close");
		}
	}

	// Console One (an emulator whose command line is by default a script recording in emu-ran.txt its arguments and what
	// the file they name holds, two games) set up with the given [General] and [Emulator_1] lines, the program started
	// and the system's list opened.
	internal static void OpenConsoleOne(ProgramRun run, string general, string emulator = "Command=sh emu.sh \"[ROMPATH]\\[ROMFILE]\"\n")
	{
		run.Write("roms/Alpha Quest.zip", "");
		run.Write("roms/Beta Run.zip", "");
		File.WriteAllText(run.PathOf("emu.sh"), "echo \"$@\" >> \"" + run.PathOf("emu-ran.txt") + "\"\ncat \"$@\" >> \"" + run.PathOf("emu-ran.txt") + "\"\nsleep 1\n");
		run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n" + general + "[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath="
			+ run.PathOf("roms") + "\nRomFilter=*.zip\n" + emulator.Replace("emu.sh", run.PathOf("emu.sh")));
		run.Start();
		GameListTests.Settle(run, null);
		GameListTests.PageKeys(run, "Down", "Return");
		GameListTests.PageKeys(run, "Down", "Down", "Return");
	}

	[Fact]
	public void ArchivedGameIsUnpackedWith7zaBeforeItsEmulatorRuns()
	{
		using (var run = new ProgramRun())
		{
			Directory.CreateDirectory(run.PathOf("roms"));
			File.WriteAllText(run.PathOf("Gamma.bin"), "GAMMA\n");
			Process.Start(new ProcessStartInfo("7za", "a -bd roms/Gamma.7z Gamma.bin") { WorkingDirectory = run.Folder, UseShellExecute = false }).WaitForExit();
			// GamesIn7Zips lists the archive beside the zips; ENTER on it unpacks it with 7za into the temporary folder's
			// Unzipped7-Zip, which is the ROM path of the emulator's command line.
			OpenConsoleOne(run, "ShowGameInfoPage=False\n", "GamesIn7Zips=True\nCommand=sh emu.sh \"[ROMPATH]\\[ROM].bin\"\n");
			run.Key("Down", "Down", "Return");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the front end did not come back from the game");
			string[] ran = File.ReadAllLines(run.PathOf("emu-ran.txt"));
			Assert.EndsWith("/Unzipped7-Zip/Gamma.bin", ran[0]);
			Assert.Equal("GAMMA", ran[1]);
		}
	}

	[Fact]
	public void BackEndsTheGameOfAnEmulatorThatMapsTheKeys()
	{
		using (var run = new ProgramRun())
		{
			File.WriteAllText(run.PathOf("consoleone"), "#!/bin/sh\nsleep 30\n");
			Process.Start("chmod", "+x " + run.PathOf("consoleone")).WaitForExit();
			OpenConsoleOne(run, "ShowGameInfoPage=False\n", "MapKeys=True\nCommand=" + run.PathOf("consoleone") + " \"[ROMFILE]\"\n");
			run.Key("Return");
			run.WaitFor(() => run.Log.Contains("Running: cmd.exe"), 30, "the game did not start");
			Thread.Sleep(3000);
			// ESCAPE (BACK) held while the game runs ends it: the front end is back long before the game's 30 s.
			run.Key("--delay 600 Escape");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 15, "BACK did not end the game");
			Assert.Contains("Escape Pressed, exiting emulator", run.Log);
		}
	}

	[Fact]
	public void RandomGameOfTheStartMenuRunsAMameGame()
	{
		using (var run = new ProgramRun())
		{
			Directory.CreateDirectory(run.PathOf("ROMS"));
			foreach (string game in new[] { "galaga", "pacman" })
				using (var zip = System.IO.Compression.ZipFile.Open(run.PathOf("ROMS/" + game + ".zip"), System.IO.Compression.ZipArchiveMode.Create))
				using (var writer = new StreamWriter(zip.CreateEntry("machine.ini").Open()))
					writer.Write("description=" + game + "\nyear=1981\nmanufacturer=Namco\n");
			run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nShowRandomGame=True\nMAMEPATH=" + run.PathOf("stubs/mame")
				+ "\nMAMEEXE=mame.exe\nROMPATH=" + run.PathOf("ROMS") + "\n");
			run.Start();
			run.WaitFor(() => run.Log.Contains("Validating  Gamebase"), 30, "the start menu did not settle");
			Thread.Sleep(5000);
			// Play Random Game, below MAME: view 700 picks a game, shows its page and runs it through MAME.
			run.Key("Down", "Return");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "no random game was run");
			string played = File.ReadAllText(run.PathOf("stubs/mame/mame.log")).Split(' ')[0];
			Assert.Contains(played, new[] { "galaga", "pacman" });
		}
	}

	[Fact]
	public void EmulatorsGameRunsWithItsCommandLineAndThePlayIsRecorded()
	{
		using (var run = new ProgramRun())
		{
			OpenConsoleOne(run, "ShowGameInfoPage=False\n");
			// ENTER on the second game runs the emulator through DATA\runitgame.bat; the front end comes back to the list
			// with the game still selected, so a second ENTER runs it again.
			run.Key("Down", "Return");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the front end did not come back from the game");
			Thread.Sleep(2000);
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("emu-ran.txt")) && File.ReadAllLines(run.PathOf("emu-ran.txt")).Length == 2, 30, "the game was not run twice");
			Assert.All(File.ReadAllLines(run.PathOf("emu-ran.txt")), line => Assert.Equal(run.PathOf("roms") + "/Beta Run.zip", line));
			Assert.Contains("sh " + run.PathOf("emu.sh") + " \"" + run.PathOf("roms") + "\\Beta Run.zip\"", File.ReadAllText(run.PathOf("DATA/runitgame.bat")));
			// The play is counted in DATA\data.db3 (times played, last played) as each launch begins.
			using (var connection = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/data.db3")))
			{
				connection.Open();
				var query = connection.CreateCommand();
				query.CommandText = "SELECT TimesPlayed, LastPlayed FROM [DATA] WHERE EmuNumber=1 AND RomFile='Beta Run.zip'";
				using (var reader = query.ExecuteReader())
				{
					Assert.True(reader.Read());
					Assert.Equal(2L, reader.GetInt64(0));
					Assert.Equal(System.DateTime.Today, System.Convert.ToDateTime(reader.GetValue(1)).Date);
				}
			}
			// The game list was loaded as the program started; the launches, whose animation validates the emulators on
			// each pass, keep it.
			Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(run.Log, "Attempting to load game list").Count);
		}
	}

	[Fact]
	public void GamesPagePlaysTheGameAndAddsItToTheFavourites()
	{
		using (var run = new ProgramRun())
		{
			OpenConsoleOne(run, "");
			// ENTER on the second game opens its page (ShowGameInfoPage is on by default); its play row runs the game.
			run.Key("Down", "Return");
			Thread.Sleep(3000);
			run.Key("Return");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the game's page did not run the game");
			Assert.Equal(run.PathOf("roms") + "/Beta Run.zip", File.ReadAllText(run.PathOf("emu-ran.txt")).Trim());
			// Back on the page, its favourite row marks the game in DATA\data.db3.
			Thread.Sleep(3000);
			run.Key("Down", "Return");
			using (var connection = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/data.db3")))
			{
				connection.Open();
				var query = connection.CreateCommand();
				query.CommandText = "SELECT Favorite FROM [DATA] WHERE EmuNumber=1 AND RomFile='Beta Run.zip'";
				run.WaitFor(() => System.Convert.ToString(query.ExecuteScalar()) == "1", 30, "the game was not added to the favourites");
			}
		}
	}

	[Fact]
	public void StandByKeepsTheProgramRunningAndTurnOffIsCarriedOutAtTheClose()
	{
		using (var run = new ProgramRun())
		{
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n");
			run.Start();
			GameListTests.Settle(run, null);
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Down", "Down", "Return");
			run.Key("Down", "Down", "Return");
			run.WaitFor(() => run.Log.Contains("Power: Suspend (recorded"), 20, "Stand By was not asked for");
			run.Key("Down", "Down", "Return");
			run.WaitFor(() => run.Exited, 30, "the program froze after Stand By or did not close on Turn Off");
			Assert.Contains("Power: shutdown /s /t 0 (recorded", run.Log);
		}
	}

	[Fact]
	public void PluginsGetTheApplicationsExitWhenTheProgramCloses()
	{
		using (var run = new ProgramRun())
		{
			// espeak-ng's place is taken by a recorder of what the speech plug-in (008) is asked to say.
			string recorder = run.PathOf("espeak-ng");
			File.WriteAllText(recorder, "#!/bin/sh\necho \"$@\" >> \"" + run.PathOf("said.txt") + "\"\n");
			Process.Start("chmod", "+x " + recorder).WaitForExit();
			System.Environment.SetEnvironmentVariable("ESPEAK_NG", recorder);
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n[PlugIn_1]\nEnabled=True\nname=SpeakGameName.dll\n");
			run.Start();
			GameListTests.Settle(run, null);
			Assert.Contains("PlugIn: \"Speak Game Name\" Initialized OK", run.Log);
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Down", "Down", "Return");
			run.ExitWithReturn("the program did not close");
			run.WaitFor(() => File.Exists(run.PathOf("said.txt")) && File.ReadAllText(run.PathOf("said.txt")).Contains("Goodbye"), 10, "no goodbye was said");
		}
	}
}
