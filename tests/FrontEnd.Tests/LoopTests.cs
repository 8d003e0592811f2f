using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using Xunit;

// The main loop's remote words, the start's intro sound and what a selection opens, each in a program run
// (ProgramRun) as its user has it; the list's selection is read through the web remote's getinfo.
public class LoopTests
{
	// The ini as the program writes it (the keys it adds in lower case).
	private static string Ini(ProgramRun run) => File.ReadAllText(run.PathOf("CONFIG/GameEx.ini")).ToLowerInvariant();

	// ENTER on the selection, again while it has not led to what it opens (a page still fading drops it).
	private static void Open(ProgramRun run, System.Func<bool> opened, string what)
	{
		for (int press = 0; press < 3 && !opened(); press++)
		{
			run.Key("Return");
			for (int wait = 0; wait < 50 && !opened(); wait++) System.Threading.Thread.Sleep(200);
		}
		Assert.True(opened(), what + "\n" + run.Log);
	}

	private static void Picture(string path, Color colour)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (var bitmap = new Bitmap(40, 30))
		{
			using (Graphics graphics = Graphics.FromImage(bitmap)) graphics.Clear(colour);
			bitmap.Save(path, ImageFormat.Png);
		}
	}

	[Fact]
	public void RemoteRemovesRestoresAndRatesTheSelectedGame()
	{
		using (var run = new ProgramRun())
		{
			run.Write("roms/Alpha Quest.zip", "");
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[GameExTender]\nEnabled=True\nport=" + port + "\n[Emulator_1]\nTitleText=Console One\nEnabled=True\n"
				+ "RomPath=" + run.PathOf("roms") + "\nRomFilter=*.zip\nExcludedFiles=old.zip\n");
			FeedsRemoteTests.Start(run);
			FeedsRemoteTests.Press(run, port, "Down", "Emulated Games");
			FeedsRemoteTests.Press(run, port, "Return", "All Games");
			FeedsRemoteTests.Press(run, port, "Down", "Highest Rated");
			FeedsRemoteTests.Press(run, port, "Down", "Console One");
			FeedsRemoteTests.Press(run, port, "Return", "Alpha Quest");
			// removegame asks "Remove Game?" as DELETE does; the remote's ENTER answers it.
			ProgramRun.Get(port, "gameexcmd?control=removegame");
			System.Threading.Thread.Sleep(2000);
			ProgramRun.Get(port, "gameexcmd?control=ENTER");
			run.WaitFor(() => Ini(run).Contains("excludedfileswithnames=;alpha quest.zip|-|alpha quest;"), 20, "removegame removed nothing");
			ProgramRun.Get(port, "gameexcmd?control=restoregame");
			run.WaitFor(() => Ini(run).Contains("excludedfileswithnames=\r\n"), 20, "restoregame restored nothing");
			Assert.Contains("excludedfiles=old.zip", Ini(run));
			// rate---7 rates the selected game as the rating page's row 7 does: the game's page follows (once the list
			// restoregame reloads is back: a word sent while it loads is lost).
			GameListTests.Settle(run, null);
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Alpha Quest", 20, "the list did not come back");
			ProgramRun.Get(port, "gameexcmd?control=rate---7");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Play This Game", 20, "rate did not open the game's page");
		}
	}

	[Fact]
	public void RemoteRateOpensTheGamesPageWhosePlayRunsIt()
	{
		using (var run = new ProgramRun())
		{
			int port = ProgramRun.FreePort();
			LaunchTests.OpenConsoleOne(run, ProgramRun.Remote(port));
			FeedsRemoteTests.Press(run, port, "Down", "Beta Run");
			// rate---8 on a system's game opens its page as ENTER does: its play row runs it through its emulator.
			ProgramRun.Get(port, "gameexcmd?control=rate---8");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Play This Game", 20, "rate did not open the game's page");
			GameListTests.Settle(run, null);
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("emu-ran.txt")), 30, "the page's play ran no game");
			Assert.Equal(run.PathOf("roms") + "/Beta Run.zip", File.ReadAllText(run.PathOf("emu-ran.txt")).Trim());
		}
	}

	[Fact]
	public void StartPlaysTheThemesIntroSound()
	{
		using (var run = new ProgramRun())
		{
			run.Write("THEMES/Default - Media Center/MEDIA/IntroSound.wav", "");
			run.Variables["BASS_RECORD"] = run.PathOf("bass.txt");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nPlayIntroSound=True\n");
			run.Start();
			run.WaitFor(() => File.Exists(run.PathOf("bass.txt")) && File.ReadAllText(run.PathOf("bass.txt")).Contains("IntroSound.wav"), 20, "no intro sound");
			Assert.Contains("play", File.ReadAllText(run.PathOf("bass.txt")));
		}
	}

	[Fact]
	public void MediaSearchListsTheMatchingPictureAndShowsIt()
	{
		using (var run = new ProgramRun())
		{
			Picture(run.PathOf("pictures/trip/Holiday.png"), Color.Red);
			Picture(run.PathOf("pictures/Work.png"), Color.Blue);
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[Pictures]\nPaths=" + run.PathOf("pictures") + "\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
			FeedsRemoteTests.Start(run);
			FeedsRemoteTests.Press(run, port, "Down", "Favorites");
			FeedsRemoteTests.Press(run, port, "Down", "Search");
			// The search page: "hol" typed, DOWN to the media search, ENTER.
			run.Key("Return");
			System.Threading.Thread.Sleep(2000);
			run.Key("h", "o", "l", "Down", "Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Holiday", 30, "the media search did not list the picture");
			Open(run, () => run.Log.Contains("Showing Picture: " + run.PathOf("pictures/trip/Holiday.png")), "the picture was not shown");
		}
	}

	[Fact]
	public void ComicOfTheEbooksPageOpensInTheViewer()
	{
		using (var run = new ProgramRun())
		{
			Picture(run.PathOf("comic/01.png"), Color.Green);
			Picture(run.PathOf("comic/02.png"), Color.Yellow);
			Directory.CreateDirectory(run.PathOf("books"));
			ZipFile.CreateFromDirectory(run.PathOf("comic"), run.PathOf("books/Hero.cbz"));
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[eBook]\nEnabled=True\nPaths=" + run.PathOf("books") + "\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
			FeedsRemoteTests.Start(run);
			foreach (string entry in new[] { "Favorites", "Search", "Multimedia" })
				FeedsRemoteTests.Press(run, port, "Down", entry);
			FeedsRemoteTests.Press(run, port, "Return", "JukeBox");
			foreach (string entry in new[] { "Karaoke", "Movies", "eBooks" })
				FeedsRemoteTests.Press(run, port, "Down", entry);
			FeedsRemoteTests.Press(run, port, "Return", "[\\] - BROWSE ALL -");
			FeedsRemoteTests.Press(run, port, "Down", "[\\] BOOKS");
			FeedsRemoteTests.Press(run, port, "Return", "Hero");
			// The comic's pictures in name order are the viewer's pages.
			Open(run, () => File.Exists(run.PathOf("DATA/tmppdf-2.png")), "the comic did not open");
			using (var page = new Bitmap(run.PathOf("DATA/tmppdf-1.png")))
				Assert.Equal(Color.Green.ToArgb(), page.GetPixel(5, 5).ToArgb());
		}
	}
}
