using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// Coming back to a page as the user does: the start menu after the start's artwork scan, the Search page
// after BACK from its results. The selected row is read through the web remote's getinfo ([GameExTender]).
public class BackNavigationTests
{
	private static readonly int Port = ProgramRun.FreePort();
	private static readonly string Remote = "[GameExTender]\nEnabled=True\nport=" + Port + "\n";

	// Keys, each waited for until the selected row is the one named ("" for no wait).
	private static void Press(ProgramRun run, params string[] keysAndRows)
	{
		for (int i = 0; i < keysAndRows.Length; i += 2)
		{
			run.Key(keysAndRows[i]);
			string row = keysAndRows[i + 1];
			if (row == "") Thread.Sleep(1500);
			else run.WaitFor(() => ProgramRun.Get(Port, "getinfo").Trim() == row, 20, keysAndRows[i] + " did not lead to " + row + ": " + ProgramRun.Get(Port, "getinfo"));
		}
	}

	[Fact]
	public void TheArtworkScanLeavesTheStartMenuAndMarksOnlyItsGames()
	{
		using (var run = new ProgramRun())
		{
			// A system of two games (its map file); the download service (stubs/OnlineServer) offers NES snaps, none of them.
			string served = Path.Combine(Path.GetTempPath(), "online-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(served, "mediatypes"));
			Directory.CreateDirectory(Path.Combine(served, "files", "NES"));
			File.WriteAllText(Path.Combine(served, "platforms"), "Atari 2600\nNES\n");
			File.WriteAllText(Path.Combine(served, "mediatypes", "NES"), "snap\n");
			File.WriteAllText(Path.Combine(served, "files", "NES", "snap"), "http://127.0.0.1:1/art/Other.png\n");
			int port = ProgramRun.FreePort();
			var server = Process.Start(new ProcessStartInfo("mono", "OnlineServer.exe \"" + served + "\" " + port) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true });
			try
			{
				Assert.Equal("listening", server.StandardOutput.ReadLine());
				Directory.CreateDirectory(run.PathOf("snaps"));
				run.Write(@"CONFIG\nes.map", "Comet Run.zip \"Comet Run\"\nDelta Drift.zip \"Delta Drift\"\n");
				run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n" + Remote + "[Online]\nDownloadServiceURL=http://127.0.0.1:" + port
					+ "\n[Emulator_1]\nTitleText=NES\nEnabled=True\nMapFile=nes\nSnapPath=" + run.PathOf("snaps") + "\nCommand=echo [ROM]\n");
				run.Start();
				run.WaitFor(() => run.Log.Contains("Scan Complete"), 60, "the scan did not end");
				Thread.Sleep(1000);
				Assert.Equal("MAME", ProgramRun.Get(Port, "getinfo").Trim());
				Press(run, "Down", "Emulated Games");
				string[] marked = Array.ConvertAll(Directory.GetFiles(run.PathOf("snaps/NOT FOUND")), Path.GetFileName);
				Array.Sort(marked);
				Assert.Equal(new[] { "Comet Run.notf", "Delta Drift.notf" }, marked);
			}
			finally
			{
				server.Kill();
				Directory.Delete(served, true);
			}
		}
	}

	[Fact]
	public void BackFromSearchResultsLeavesTheSearchPageTakingKeys()
	{
		using (var run = new ProgramRun())
		{
			run.Write("roms/Pac Land.nes", "");
			run.Write("roms/Zelda.nes", "");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n" + Remote + "[Emulator_1]\nTitleText=Nintendo\nEnabled=True\nRomPath=" + run.PathOf("roms") + "\nRomFilter=*.nes\nCommand=echo [ROM]\n");
			run.Start();
			run.WaitFor(() => run.Log.Contains("Scan Complete"), 30, "the start did not end");
			Thread.Sleep(2000);
			Press(run, "Down", "", "Down", "", "Down", "Search", "Return", "");
			GameListTests.Settle(run, null);
			Press(run, "l", "", "a", "", "Return", "");
			run.WaitFor(() => File.Exists(run.PathOf("DATA/Search_Games_Cache_LA _.searchcache")), 30, "no search");
			// BACK: the Search page with LA; LEFT takes the A off, Z is typed, ENTER searches for LZ.
			Press(run, "Escape", "");
			GameListTests.Settle(run, null); // the page faded in: a key typed before is lost
			Press(run, "Left", "", "z", "", "Return", "");
			run.WaitFor(() => File.Exists(run.PathOf("DATA/Search_Games_Cache_LZ _.searchcache")), 30, "the Search page took no key after BACK");
			// BACK twice: the start menu, its keys moving the selection from Search.
			Press(run, "Escape", "", "Escape", "");
			FeedsRemoteTests.Press(run, Port, "Down", "Multimedia");
		}
	}
}
