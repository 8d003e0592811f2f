using System;
using System.IO;
using System.Threading;
using Xunit;

// Karaoke as the user runs it (Multimedia, Karaoke): in the one-click mode ([KARAOKE] MODE) ENTER on a song plays it
// in the player (the player stand-in records what it plays, WMPLIB_RECORD).
public class KaraokeTests
{
	[Fact]
	public void OneClickModePlaysTheChosenSong()
	{
		using (var run = new ProgramRun())
		{
			Directory.CreateDirectory(run.PathOf("KARAOKE"));
			File.WriteAllText(run.PathOf("KARAOKE/Ann - First Song.mp4"), "");
			File.WriteAllText(run.PathOf("KARAOKE/Bob - Second Song.mp4"), "");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[KARAOKE]\nPATH=" + run.PathOf("KARAOKE") + "\nMODE=True\n");
			string record = run.PathOf("player.txt");
			run.Variables["WMPLIB_RECORD"] = record;
			run.Start();
			Thread.Sleep(3000);
			// Multimedia (after MAME, Favorites, Search), its Karaoke (after JukeBox), the first song (after the two
			// rows that queue the whole list).
			run.Key("Down", "Down", "Down", "Return");
			Thread.Sleep(2000);
			run.Key("Down", "Return");
			Thread.Sleep(3000);
			run.Key("Down", "Down", "Return");
			run.WaitFor(() => File.Exists(record) && File.ReadAllText(record).Contains("play"), 30, "the song did not play");
			Assert.StartsWith("URL " + run.PathOf("KARAOKE/Ann - First Song.mp4") + "\nplay\n", File.ReadAllText(record));
		}
	}
}
