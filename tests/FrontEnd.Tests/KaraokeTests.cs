using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

// Karaoke as the user runs it (Multimedia, Karaoke): in the one-click mode ([KARAOKE] MODE) ENTER on a song plays it
// in the player (the player stand-in records what it plays, WMPLIB_RECORD); in the Queue Songs mode the queue is
// listed (View/Edit Playlist, [View Playlist]) and played in turn (Start Karaoke).
public class KaraokeTests
{
	// Queue Songs mode: two songs (AVI files whose header states 1 s: 25 frames of 40 ms) queued with the list's
	// first row, and the caption <View/Edit Playlist> clicked (the row scrolls on to <Start Karaoke>).
	static ProgramRun QueueTwoSongs(out int port)
	{
		var run = new ProgramRun();
		port = ProgramRun.FreePort();
		Directory.CreateDirectory(run.PathOf("KARAOKE"));
		foreach (string name in new[] { "Ann - First Song", "Bob - Second Song" })
			using (var avi = new BinaryWriter(File.Create(run.PathOf("KARAOKE/" + name + ".avi"))))
			{
				avi.Write(Encoding.ASCII.GetBytes("RIFF"));
				avi.Write(80);
				avi.Write(Encoding.ASCII.GetBytes("AVI LIST"));
				avi.Write(68);
				avi.Write(Encoding.ASCII.GetBytes("hdrlavih"));
				avi.Write(56);
				avi.Write(40000);
				avi.Write(new byte[12]);
				avi.Write(25);
				avi.Write(new byte[36]);
			}
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[KARAOKE]\nPATH=" + run.PathOf("KARAOKE") + "\nMODE=False\n" + ProgramRun.Remote(port));
		run.Variables["WMPLIB_RECORD"] = run.PathOf("player.txt");
		FeedsRemoteTests.Start(run);
		foreach (string entry in new[] { "Favorites", "Search", "Multimedia" })
			FeedsRemoteTests.Press(run, port, "Down", entry);
		FeedsRemoteTests.Press(run, port, ("Return", "JukeBox"), ("Down", "Karaoke"), ("Return", "- [Clear and Queue All] -"));
		GameListTests.Settle(run, null);
		run.Key("Return");
		GameListTests.Settle(run, null);
		System.Diagnostics.Process.Start("xdotool", "mousemove 740 10 click 1").WaitForExit();
		return run;
	}

	[Fact]
	public void StartKaraokePlaysTheQueueInTurn()
	{
		int port;
		using (ProgramRun run = QueueTwoSongs(out port))
		{
			GameListTests.Settle(run, null);
			System.Diagnostics.Process.Start("xdotool", "mousemove 770 10 click 1").WaitForExit();
			Thread.Sleep(1000);
			run.Key("Return");
			string record = run.PathOf("player.txt");
			// The first song ends by itself after its second; the second follows.
			run.WaitFor(() => File.Exists(record) && File.ReadAllText(record).Split('\n').Count(line => line == "play") >= 2, 30, "the second song did not follow");
			Assert.Contains("URL " + run.PathOf("KARAOKE/Ann - First Song.avi"), File.ReadAllText(record));
			Assert.Contains("URL " + run.PathOf("KARAOKE/Bob - Second Song.avi"), File.ReadAllText(record));
		}
	}

	[Fact]
	public void ViewPlaylistListsTheQueuedSongs()
	{
		int port;
		using (ProgramRun run = QueueTwoSongs(out port))
		{
			Thread.Sleep(1000);
			FeedsRemoteTests.Press(run, port, ("Return", "[Clear Current Playlist]"), ("Down", "[Shuffle Current Playlist]"), ("Down", "[View Playlist]"),
				("Return", "- [Clear and Queue All] -"), ("Down", "- [Add all to Queue] -"));
			run.Key("Down");
			run.WaitFor(() => new[] { "First Song - Ann", "Second Song - Bob" }.Contains(ProgramRun.Get(port, "getinfo")), 10, "no song listed: " + ProgramRun.Get(port, "getinfo"));
		}
	}

	// The artists' view (113): ENTER on an artist opens the artist's songs (116), as the jukebox's 13 opens 16.
	[Fact]
	public void ArtistsViewOpensTheChosenArtistsSongs()
	{
		using (var run = new ProgramRun())
		{
			int port = ProgramRun.FreePort();
			Directory.CreateDirectory(run.PathOf("KARAOKE"));
			File.WriteAllText(run.PathOf("KARAOKE/Ann - First Song.mp4"), "");
			File.WriteAllText(run.PathOf("KARAOKE/Bob - Second Song.mp4"), "");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[KARAOKE]\nPATH=" + run.PathOf("KARAOKE") + "\nMODE=False\n" + ProgramRun.Remote(port));
			FeedsRemoteTests.Start(run);
			foreach (string entry in new[] { "Favorites", "Search", "Multimedia" })
				FeedsRemoteTests.Press(run, port, "Down", entry);
			FeedsRemoteTests.Press(run, port, ("Return", "JukeBox"), ("Down", "Karaoke"), ("Return", "- [Clear and Queue All] -"));
			MediaViewsTests.Open(run, port, "SetList=113", "Ann");
			FeedsRemoteTests.Press(run, port, ("Down", "Bob"), ("Return", "- [Clear and Queue All] -"), ("Down", "- [Add all to Queue] -"));
			run.Key("Down");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo").Contains("Second Song"), 10, "Bob's song is not listed: " + ProgramRun.Get(port, "getinfo"));
		}
	}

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
			GameListTests.Settle(run, null);
			// Multimedia (after MAME, Favorites, Search), its Karaoke (after JukeBox), the first song (after the two
			// rows that queue the whole list).
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
			GameListTests.PageKeys(run, "Down", "Return");
			run.Key("Down", "Down", "Return");
			run.WaitFor(() => File.Exists(record) && File.ReadAllText(record).Contains("play"), 30, "the song did not play");
			Assert.StartsWith("URL " + run.PathOf("KARAOKE/Ann - First Song.mp4") + "\nplay\n", File.ReadAllText(record));
		}
	}
}
