using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
				+ "\nRomFilter=*.zip\nRemoveBrackets=True\nExcludedFiles=Delta.zip\nCommand=echo [ROM]\n"
				+ "[Emulator_2]\nTitleText=Console Two\nEnabled=True\nRomPath=" + run.PathOf("missing") + "\nCommand=echo [ROM]\n");
			run.Start();

			// The start menu's emulators entry opens the systems page (All Games, Highest Rated, then the systems);
			// ENTER on the first system scans its ROM folder into the list cache: the filter's files, the excluded
			// file left out, the titles cleaned (brackets cut, "The" sorted last).
			OpenFirstSystem(run);
			run.WaitFor(() => File.Exists(run.PathOf("DATA/EMU_1.map")), 30, "no list cache");
			Assert.Equal(new[] { "Alpha Quest (USA).zip \"Alpha Quest\"", "Beta Run (Europe) [!].zip \"Beta Run\"", "The Gamma Story.zip \"Gamma Story, The\"" },
				File.ReadAllLines(run.PathOf("DATA/EMU_1.map")));

			// The list moves; BACK returns to the systems page, where the system with no ROM folder opens its list.
			PageKeys(run, "Down", "End");
			PageKeys(run, "Prior", "Escape");
			PageKeys(run, "Down");
			run.Key("Return");
			run.WaitFor(() => run.Log.Contains("Emulator from Cache: 2"), 30, "the second system did not open");
			Assert.False(run.Exited);
			Assert.DoesNotContain("Exception", run.Log);

			// The code keeps the copies of the list's settings that it checks the cache against from the second scan on
			// (the first only makes the cache), so a third start reads the list back from the cache: a game added to it
			// is listed.
			Exit(run);
			run.Start();
			OpenFirstSystem(run);
			Exit(run);
			string map = File.ReadAllText(run.PathOf("DATA/EMU_1.map"));
			File.WriteAllText(run.PathOf("DATA/EMU_1.map"), map + "Omega.zip \"Omega Zone\"" + (map.Contains("\r\n") ? "\r\n" : "\n"));
			run.Start();
			OpenFirstSystem(run);
			PageKeys(run, "Escape"); // the page left is written to DATA\LastList.txt
			run.WaitFor(() => File.ReadAllText(run.PathOf("DATA/LastList.txt")).Contains("\tOmega Zone\t"), 30, "the cache was not read back");
		}
	}

	// From a system's list: BACK to the systems page, BACK to the start menu, Exit and its question.
	private static void Exit(ProgramRun run)
	{
		Settle(run, null);
		PageKeys(run, "Escape");
		PageKeys(run, "Escape");
		PageKeys(run, "End", "Return");
		run.ExitWithReturn("the program did not exit");
	}

	internal static void OpenFirstSystem(ProgramRun run)
	{
		Settle(run, null);
		PageKeys(run, "Down", "Return");
		PageKeys(run, "Down", "Down", "Return");
	}

	// A page change fades the list out, loads the page and fades it in: the keys wait until the screen has changed
	// and then stays the same, not blank, for a second.
	internal static void PageKeys(ProgramRun run, params string[] keys)
	{
		string before = Screen();
		run.Key(keys);
		Settle(run, before);
	}

	internal static void Settle(ProgramRun run, string before)
	{
		string last = null;
		int still = 0;
		run.WaitFor(() =>
		{
			Thread.Sleep(300);
			string now = Screen();
			still = now != null && now == last && now != before ? still + 1 : 0;
			last = now;
			return still >= 3;
		}, 60, "the page did not settle");
	}

	// The screen, scaled down, as a hash; null while it is one colour (a fade's blank screen).
	internal static string Screen()
	{
		using (var import = Process.Start(new ProcessStartInfo("import", "-window root -resize 10% -depth 8 rgb:-") { UseShellExecute = false, RedirectStandardOutput = true }))
		using (var bytes = new MemoryStream())
		{
			import.StandardOutput.BaseStream.CopyTo(bytes);
			import.WaitForExit();
			byte[] pixels = bytes.ToArray();
			if (pixels.Length < 3 || Enumerable.Range(0, pixels.Length / 3).All(pixel => pixels[pixel * 3] == pixels[0] && pixels[pixel * 3 + 1] == pixels[1] && pixels[pixel * 3 + 2] == pixels[2]))
				return null;
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return Convert.ToBase64String(md5.ComputeHash(pixels));
		}
	}
}
