using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// The launches and the leaving of the front end as its user runs them: an external application started from More
// Games & Programs and returned from, the power entries of Exit/Shutdown, and a plug-in's events.
public class LaunchTests
{
	[Fact]
	public void ExternalApplicationRunsThroughTheBatchFileAndTheFrontEndComesBack()
	{
		using (var run = new ProgramRun())
		{
			File.WriteAllText(run.PathOf("app.sh"), "sleep 2\necho \"$@\" > \"" + run.PathOf("app-ran.txt") + "\"\n");
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n[ExternalApplications]\nEnabled_1=True\nName_1=Tool\n" +
				"Path_1=" + run.Folder + "\nCMD_1=sh " + run.PathOf("app.sh") + " one two\n");
			run.Start();
			System.Threading.Thread.Sleep(1500);
			run.Key("Down", "Down", "Down", "Down", "Return");
			System.Threading.Thread.Sleep(2500);
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("app-ran.txt")), 30, "the application did not run");
			Assert.Equal("one two", File.ReadAllText(run.PathOf("app-ran.txt")).Trim());
			Assert.Contains("sh " + run.PathOf("app.sh") + " one two", File.ReadAllText(run.PathOf("DATA/runitgame.bat")));
			// Back in the list: BACK leaves it for the start menu, whose Exit/Shutdown page closes the program.
			System.Threading.Thread.Sleep(5000);
			run.Key("Escape");
			System.Threading.Thread.Sleep(2500);
			run.Key("Down", "Return");
			System.Threading.Thread.Sleep(2500);
			run.Key("Return");
			run.WaitFor(() => run.Exited, 30, "the front end did not come back from the application");
		}
	}

	// Console One (an emulator whose command line is a script recording its arguments in emu-ran.txt, two games)
	// set up with the given [General] lines, the program started and the system's list opened.
	private static void OpenConsoleOne(ProgramRun run, string general)
	{
		run.Write("roms/Alpha Quest.zip", "");
		run.Write("roms/Beta Run.zip", "");
		File.WriteAllText(run.PathOf("emu.sh"), "echo \"$@\" >> \"" + run.PathOf("emu-ran.txt") + "\"\nsleep 1\n");
		run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n" + general + "[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath="
			+ run.PathOf("roms") + "\nRomFilter=*.zip\nCommand=sh " + run.PathOf("emu.sh") + " \"[ROMPATH]\\[ROMFILE]\"\n");
		run.Start();
		Thread.Sleep(2000);
		run.Key("Down", "Return");
		Thread.Sleep(3000);
		run.Key("Down", "Down", "Return");
		Thread.Sleep(4000);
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
			System.Threading.Thread.Sleep(1500);
			run.Key("Down", "Down", "Down", "Down", "Down", "Return");
			System.Threading.Thread.Sleep(2500);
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
			System.Threading.Thread.Sleep(1500);
			Assert.Contains("PlugIn: \"Speak Game Name\" Initialized OK", run.Log);
			run.Key("Down", "Down", "Down", "Down", "Down", "Return");
			System.Threading.Thread.Sleep(2500);
			run.Key("Return");
			run.WaitFor(() => run.Exited, 30, "the program did not close");
			run.WaitFor(() => File.Exists(run.PathOf("said.txt")) && File.ReadAllText(run.PathOf("said.txt")).Contains("Goodbye"), 10, "no goodbye was said");
		}
	}
}
