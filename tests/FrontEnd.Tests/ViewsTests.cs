using System.IO;
using System.Threading;
using Xunit;

// The pages LoadScreen loads through MainForm.Views.cs, run as the user runs them from the start menu, the
// media player stand-in recording what it is asked to play (WMPLIB_RECORD).
public class ViewsTests
{
	private static ProgramRun Start(string ini)
	{
		var run = new ProgramRun();
		run.Variables["WMPLIB_RECORD"] = run.PathOf("player.txt");
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n" + ini.Replace("{run}", run.Folder));
		return run;
	}

	// Keys with time for each to be taken (keys that open a page go through the web remote: a page change fades the
	// list out and in, and a key typed meanwhile is lost).
	private static void Press(ProgramRun run, params string[] keys)
	{
		foreach (string key in keys)
		{
			run.Key(key);
			Thread.Sleep(1200);
		}
	}

	private static string Played(ProgramRun run) => File.Exists(run.PathOf("player.txt")) ? File.ReadAllText(run.PathOf("player.txt")) : "";

	[Fact]
	public void TheMusicSearchListsTheMatchingTracksAndOnePlaysInThePlayer()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start("LoadPlayListAtStartup=True\nMusicPlayList={run}/MUSIC\n[MediaPlayer]\nAudioMode=2\n" + ProgramRun.Remote(port)))
		{
			Directory.CreateDirectory(run.PathOf("MUSIC"));
			File.WriteAllText(run.PathOf("MUSIC/Alpha Song.mp3"), "");
			File.WriteAllText(run.PathOf("MUSIC/Beta Tune.mp3"), "");
			run.Start();
			// Search; "tune"; the third kind, music; ENTER on the track found plays it on view 600 (Visualize).
			FeedsRemoteTests.Press(run, port, ("Down", "Favorites"), ("Down", "Search"), ("Return", " "));
			GameListTests.Settle(run, null);
			Press(run, "t", "u", "n", "e", "Down", "Down", "Return");
			string found = run.PathOf("DATA/Search_Jukebox_Cache_TUNE _.searchcache");
			run.WaitFor(() => File.Exists(found), 30, "no music search");
			Assert.StartsWith(run.PathOf("MUSIC/Beta Tune.mp3") + "\tBeta Tune", File.ReadAllText(found));
			Assert.DoesNotContain("Alpha", File.ReadAllText(found));
			Press(run, "Return");
			run.WaitFor(() => Played(run).Contains("play"), 30, "nothing played");
			Assert.StartsWith("URL " + run.PathOf("MUSIC/Beta Tune.mp3") + "\nplay\n", Played(run));
			Press(run, "Escape");
			run.WaitFor(() => run.Log.Contains("Video Stopped: Beta Tune"), 20, "the player did not stop");
			Assert.False(run.Exited, run.Log);
		}
	}

	[Fact]
	public void DvdsOnHardDiskListsTheDvdFoldersAndOnePlaysItsVideoTsFolder()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start("VideoPath={run}/VIDEOS\n[dvd]\nEnableDVDDisk=True\n" + ProgramRun.Remote(port)))
		{
			Directory.CreateDirectory(run.PathOf("VIDEOS/Film One/VIDEO_TS"));
			Directory.CreateDirectory(run.PathOf("VIDEOS/Not A Dvd"));
			File.WriteAllText(run.PathOf("VIDEOS/clip.avi"), "");
			run.Start();
			// Multimedia: JukeBox, Karaoke, Movies, DVD's on Hard Disk; its one DVD.
			FeedsRemoteTests.Press(run, port, ("Down", "Favorites"), ("Down", "Search"), ("Down", "Multimedia"), ("Return", "JukeBox"), ("Down", "Karaoke"), ("Down", "Movies"), ("Down", "DVD's on Hard Disk"), ("Return", "Film One"));
			GameListTests.Settle(run, null);
			Press(run, "Return");
			run.WaitFor(() => Played(run).Contains("play"), 30, "nothing played");
			Assert.StartsWith("URL " + run.PathOf("VIDEOS/Film One/VIDEO_TS") + "\nplay\n", Played(run));
			Assert.Contains("Playing Video: Film One", run.Log);
			Assert.False(run.Exited, run.Log);
		}
	}

	[Fact]
	public void TheLibraryListsTheMediaFoldersAndTheirFiles()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start("VideoPath={run}/VIDEOS\n[MediaPlayer]\nEnabled=True\n" + ProgramRun.Remote(port)))
		{
			Directory.CreateDirectory(run.PathOf("VIDEOS"));
			File.WriteAllText(run.PathOf("VIDEOS/Holiday.jpg"), "");
			run.Start();
			// Multimedia: JukeBox, Karaoke, Movies, Library; Browse all, the VIDEOS folder; back, which keeps the list left.
			FeedsRemoteTests.Press(run, port, ("Down", "Favorites"), ("Down", "Search"), ("Down", "Multimedia"), ("Return", "JukeBox"), ("Down", "Karaoke"), ("Down", "Movies"), ("Down", "Library"),
				("Return", "[\\] - BROWSE ALL -"), ("Down", "[\\] VIDEOS"), ("Return", "Holiday"), ("Escape", "[\\] VIDEOS"));
			run.WaitFor(() => File.Exists(run.PathOf("DATA/LastList.txt")) && File.ReadAllText(run.PathOf("DATA/LastList.txt")).Contains("Holiday"), 30, "the folder was not listed");
			Assert.Contains("Holiday.jpg", File.ReadAllText(run.PathOf("DATA/LastList.txt")));
			Assert.False(run.Exited, run.Log);
		}
	}
}
