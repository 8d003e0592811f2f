/*
 * Sets up a run whose config turns on the web remote and a video folder, with two empty videos and
 * a two-channel playlist in it. Each test then walks the menus with one remote key press at a
 * time, checking the selected row after each. The player's record file (Played) shows what was
 * played, and the log shows which pictures were displayed. Start does not launch the program;
 * OpenMultimedia starts it, and the port from Start must be passed to every press.
 */
using System.IO;
using Xunit;

// Media jobs found broken by use, each run from the start menu as the README's user runs it; each key is
// waited for on the list through the web remote's getinfo (FeedsRemoteTests.Press), the player stand-in records
// what it plays (WMPLIB_RECORD).
public class MediaUseTests
{
	/// <summary>
	/// The free port comes back through the out parameter because every later remote call needs it.
	/// The caller's ini text is added after the [GameExTender] section, so its lines belong to that
	/// section unless they open their own.
	/// </summary>
	private static ProgramRun Start(string ini, out int port)
	{
		port = ProgramRun.FreePort();
		var run = new ProgramRun();
		run.Variables["WMPLIB_RECORD"] = run.PathOf("player.txt");
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nShowVideos=True\nVideoPath=" + run.PathOf("VIDEOS") + "\n[GameExTender]\nEnabled=True\nport=" + port + "\n" + ini.Replace("{run}", run.Folder));
		Directory.CreateDirectory(run.PathOf("VIDEOS"));
		// Only the file names count: each video is listed by name, and the player records its
		// path.
		File.WriteAllText(run.PathOf("VIDEOS/Alien.avi"), "");
		File.WriteAllText(run.PathOf("VIDEOS/Brazil.mkv"), "");
		// Both channels share the group "News", which shows as a folder called NEWS inside the
		// playlist's own folder, CHANNELS. The line after each EXTINF is the address that gets
		// played.
		run.Write("VIDEOS/Channels.m3u", "#EXTM3U\n#EXTINF:-1 group-title=\"News\",News One\nhttp://127.0.0.1/news1.ts\n#EXTINF:-1 group-title=\"News\",Sport Two\nhttp://127.0.0.1/sport2.ts\n");
		return run;
	}

	// The program started, Multimedia (after MAME, Favorites, Search) opened on its first entry, JukeBox.
	private static void OpenMultimedia(ProgramRun run, int port)
	{
		FeedsRemoteTests.Start(run);
		// Each Press sends the key and waits until the selected row shows the caption given. Three
		// Downs from MAME reach Multimedia.
		foreach (string entry in new[] { "Favorites", "Search", "Multimedia" })
			FeedsRemoteTests.Press(run, port, "Down", entry);
		FeedsRemoteTests.Press(run, port, "Return", "JukeBox");
	}

	// Videos (after JukeBox, Karaoke), the video folder (after Browse all); a folder's caption begins with "[\\] ".
	private static void OpenVideoFolder(ProgramRun run, int port)
	{
		OpenMultimedia(run, port);
		FeedsRemoteTests.Press(run, port, "Down", "Karaoke");
		FeedsRemoteTests.Press(run, port, "Down", "Videos");
		FeedsRemoteTests.Press(run, port, "Return", "[\\] - BROWSE ALL -");
		// Inside VIDEOS the playlist folder CHANNELS is listed first, ahead of Alien and Brazil.
		FeedsRemoteTests.Press(run, port, "Down", "[\\] VIDEOS");
		FeedsRemoteTests.Press(run, port, "Return", "[\\] CHANNELS");
	}

	/// <summary>
	/// This returns "" until the player writes its file, so the waits can poll it from the start.
	/// </summary>
	private static string Played(ProgramRun run) => File.Exists(run.PathOf("player.txt")) ? File.ReadAllText(run.PathOf("player.txt")) : "";

	[Fact]
	public void AVideoFolderListsItsVideosAndOnePlays()
	{
		int port;
		using (ProgramRun run = Start("", out port))
		{
			OpenVideoFolder(run, port);
			FeedsRemoteTests.Press(run, port, "Down", "Alien");
			FeedsRemoteTests.Press(run, port, "Down", "Brazil");
			FeedsRemoteTests.Press(run, port, "Return", "Play Video");
			System.Threading.Thread.Sleep(1500);
			// A plain key is sent here, not a Press, because playback leaves no row to wait for;
			// the record file is checked instead.
			run.Key("Return");
			run.WaitFor(() => Played(run).Contains("play"), 30, "nothing played");
			// The recorded URL must be Brazil's full path, the second video, and it must be set
			// before "play".
			Assert.StartsWith("URL " + run.PathOf("VIDEOS/Brazil.mkv") + "\nplay\n", Played(run));
		}
	}

	[Fact]
	public void APlayListsChannelPlaysItsAddress()
	{
		int port;
		using (ProgramRun run = Start("", out port))
		{
			OpenVideoFolder(run, port);
			FeedsRemoteTests.Press(run, port, "Return", "[\\] NEWS");
			FeedsRemoteTests.Press(run, port, "Return", "News One");
			FeedsRemoteTests.Press(run, port, "Down", "Sport Two");
			run.Key("Return");
			run.WaitFor(() => Played(run).Contains("play"), 30, "nothing played");
			Assert.StartsWith("URL http://127.0.0.1/sport2.ts\nplay\n", Played(run));
		}
	}

	[Fact]
	public void BackFromABookReturnsToItsFolder()
	{
		int port;
		using (ProgramRun run = Start("[eBook]\nEnabled=True\nPaths={run}/BOOKS\n", out port))
		{
			Directory.CreateDirectory(run.PathOf("BOOKS"));
			File.WriteAllText(run.PathOf("BOOKS/Guide.pdf"), MediaPagesTests.Pdf());
			File.WriteAllText(run.PathOf("BOOKS/Manual.pdf"), MediaPagesTests.Pdf());
			// Multimedia's last entry, eBooks; its folder (after Browse all); its second book.
			OpenMultimedia(run, port);
			// End jumps to the last Multimedia entry.
			FeedsRemoteTests.Press(run, port, "End", "eBooks");
			FeedsRemoteTests.Press(run, port, "Return", "[\\] - BROWSE ALL -");
			FeedsRemoteTests.Press(run, port, "Down", "[\\] BOOKS");
			FeedsRemoteTests.Press(run, port, "Return", "Guide");
			FeedsRemoteTests.Press(run, port, "Down", "Manual");
			run.Key("Return");
			// Opening a book creates DATA/tmppdf-1.png, and closing it removes that file, so the
			// file is the open and close signal.
			run.WaitFor(() => File.Exists(run.PathOf("DATA/tmppdf-1.png")), 20, "the book was not opened");
			run.Key("Escape");
			run.WaitFor(() => !File.Exists(run.PathOf("DATA/tmppdf-1.png")), 20, "BACK did not close the book");
			System.Threading.Thread.Sleep(2000);
			// After the book is closed, the list is back in its folder with Manual still selected.
			Assert.Equal("Manual", ProgramRun.Get(port, "getinfo"));
		}
	}

	[Fact]
	public void AMediaServersPicturesAreBrowsedAndShown()
	{
		int port = ProgramRun.FreePort();
		// The server is started on its own port. The ini has no remote section, so keys go in
		// through MediaPagesTests.Keys and the checks read the log.
		using (System.Net.HttpListener server = MediaPagesTests.MediaServer(port, new System.Collections.Generic.List<string>()))
		using (var run = new ProgramRun())
		{
			// This points device discovery at the server's description. The picture path names a
			// folder that is never created.
			run.Variables["UPNPLIB_DEVICES"] = "http://127.0.0.1:" + port + "/description.xml";
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[Pictures]\nPicturesEnabled=True\nPaths=" + run.PathOf("NONE") + "\n");
			FeedsRemoteTests.Start(run);
			// Multimedia; JukeBox, Karaoke, Movies, Pictures: the server Den (after Browse all), its pictures, the first.
			MediaPagesTests.Keys(run, "Down", "Down", "Down", "Return", "Down", "Down", "Down", "Return", "Down", "Return", "Return");
			run.WaitFor(() => run.Log.Contains("Showing Picture: http://127.0.0.1:" + port + "/a.png"), 30, "the server's picture was not shown");
			MediaPagesTests.Keys(run, "Right");
			run.WaitFor(() => run.Log.Contains("Showing Picture: http://127.0.0.1:" + port + "/b.png"), 20, "RIGHT did not show the next picture");
		}
	}
}
