using System.IO;
using System.Threading;
using Xunit;

// The systems page and an emulator's game list, as a user runs them: two emulators in CONFIG\GameEx.ini, the first
// with a ROM folder of the run, the second with a ROM folder that is not there.
public class GameListTests
{
	[Fact]
	public void SystemsPageOpensAListThatIsCachedAndReadBack()
	{
		using (var run = new ProgramRun())
		{
			foreach (string rom in new[] { "Alpha Quest (USA).zip", "Beta Run (Europe) [!].zip", "The Gamma Story.zip", "Delta.zip", "readme.txt" })
				run.Write("roms/" + rom, "");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("roms")
				+ "\nRomFilter=*.zip\nRemoveBrackets=True\nExcludedFiles=Delta.zip\nCommandLine=echo [ROM]\n"
				+ "[Emulator_2]\nTitleText=Console Two\nEnabled=True\nRomPath=" + run.PathOf("missing") + "\nCommandLine=echo [ROM]\n");
			run.Start();

			// The start menu's emulators entry opens the systems page (All Games, Highest Rated, then the systems);
			// ENTER on the first system scans its ROM folder into the list cache: the filter's files, the excluded
			// file left out, the titles cleaned (brackets cut, "The" sorted last).
			OpenFirstSystem(run);
			run.WaitFor(() => File.Exists(run.PathOf("DATA/EMU_1.map")), 30, "no list cache");
			Assert.Equal(new[] { "Alpha Quest (USA).zip \"Alpha Quest\"", "Beta Run (Europe) [!].zip \"Beta Run\"", "The Gamma Story.zip \"Gamma Story, The\"" },
				File.ReadAllLines(run.PathOf("DATA/EMU_1.map")));

			// The list moves; BACK returns to the systems page, where the system with no ROM folder opens its list.
			run.Key("Down", "End", "Prior", "Escape");
			Thread.Sleep(3000);
			run.Key("Down", "Return");
			run.WaitFor(() => run.Log.Contains("Emulator from Cache: 2"), 30, "the second system did not open");
			Assert.False(run.Exited);
			Assert.DoesNotContain("Exception", run.Log);

			// A second start reads the first system's list back from its cache.
			run.Key("Escape");
			Thread.Sleep(3000);
			run.Key("Escape");
			Thread.Sleep(3000);
			run.Key("End", "Return");
			Thread.Sleep(3000);
			run.Key("Return");
			run.WaitFor(() => run.Exited, 30, "the program did not exit");
			File.Delete(run.PathOf("log/log.txt"));
			run.Start();
			OpenFirstSystem(run);
			run.WaitFor(() => run.Log.Contains("Restoring Emulator from Cache: 1"), 30, "the cache was not read back");
		}
	}

	// A page change fades the list out and loads the page: the keys wait for it.
	private static void OpenFirstSystem(ProgramRun run)
	{
		Thread.Sleep(2000);
		run.Key("Down", "Return");
		Thread.Sleep(3000);
		run.Key("Down", "Down", "Return");
	}
}
