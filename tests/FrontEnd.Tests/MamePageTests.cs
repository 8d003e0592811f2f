using System.IO;
using Xunit;

// The MAME page's entries and its launches as the plug-ins see them, each in a program run (ProgramRun) with MAME's
// stand-in; the selected row is read through the web remote's getinfo.
public class MamePageTests
{
	// Six games (sorted by title): Alien Arena played, by Taito, for one player; Battle Gun a lightgun game, of a mature
	// category, for one player; Centipede by Atari, a trackball game; Dig Dug not played; Super Galaxians, a clone of galaxian;
	// Tempest by Atari, a spinner (dial) game for 4 players at once, not played. The MAME page open, its first entry (All MAME
	// Games) selected.
	private static int Start(ProgramRun run, string settings)
	{
		MameTests.Rom(run, "alien", "description=Alien Arena\nyear=1985\nmanufacturer=Taito\n");
		MameTests.Rom(run, "bgun", "description=Battle Gun\nyear=1990\nmanufacturer=Sega\ncontrol=lightgun\n");
		MameTests.Rom(run, "centiped", "description=Centipede\nyear=1980\nmanufacturer=Atari\ncontrol=trackball\n");
		MameTests.Rom(run, "digdug", "description=Dig Dug\nyear=1982\nmanufacturer=Namco\n");
		MameTests.Rom(run, "superg", "description=Super Galaxians\nyear=1979\nmanufacturer=hack\ncloneof=galaxian\n");
		MameTests.Rom(run, "tempest", "description=Tempest\nyear=1981\nmanufacturer=Atari\ncontrol=dial\n");
		run.Write("DATA/catver.ini", "[Category]\nalien=Shooter\nbgun=Shooter / Gun * Mature *\n");
		run.Write("DATA/nplayers.ini", "[NPlayers]\nalien=1P\nbgun=1P\ncentiped=2P alt\ndigdug=2P alt\nsuperg=2P alt\ntempest=4P sim\n");
		FirstUseTests.Rows(run, "INSERT INTO DATA (EmuNumber, RomFile, TimesPlayed) VALUES (0, 'alien', 2), (0, 'bgun', 1), (0, 'centiped', 1), (0, 'superg', 1)");
		run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\n");
		int port = ProgramRun.FreePort();
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nMAMEPATH=" + run.PathOf("stubs/mame") + "\nMAMEEXE=mame.exe\nROMPATH=" + run.PathOf("ROMS") + "\nCATVERLOCATION="
			+ run.PathOf("DATA/catver.ini") + "\nnplayersLocation=" + run.PathOf("DATA/nplayers.ini") + "\n" + settings + "[GameExTender]\nEnabled=True\nport=" + port + "\n");
		FeedsRemoteTests.Start(run);
		run.WaitFor(() => run.Log.Contains("Validating  Gamebase"), 30, "the start menu did not settle");
		FeedsRemoteTests.Press(run, port, "Return", "All MAME Games");
		return port;
	}

	// The MAME page's entry, its list's first game, and back to the page.
	private static void Entry(ProgramRun run, int port, string entry, string first)
	{
		FeedsRemoteTests.Press(run, port, "Down", entry);
		FeedsRemoteTests.Press(run, port, "Return", first);
		FeedsRemoteTests.Press(run, port, "Escape", entry);
	}

	// All MAME Games, and ENTER on its question (Update List?): the list is read from MAME again.
	private static void AllGames(ProgramRun run, int port)
	{
		MameTests.UpdateTheList(run, port, "Alien Arena", "MAME games loaded: 6");
		System.Threading.Thread.Sleep(3000);
	}

	// The page's last entry, Update List, asks first: BACK leaves the list as it was, ENTER reads it from MAME again (a ROM
	// added since the start is listed); the keys move the pages after either.
	[Fact]
	public void UpdateListAsksBeforeTheListIsReadAgain()
	{
		using (var run = new ProgramRun())
		{
			int port = Start(run, "");
			MameTests.Rom(run, "zaxxon", "description=Zaxxon\nyear=1982\nmanufacturer=Sega\n");
			AskToUpdate(run, port);
			run.Key("Escape");
			FeedsRemoteTests.Press(run, port, "Up", "Golden ERA of Arcade");
			Assert.DoesNotContain("Updating the MAME list", run.Log);
			AskToUpdate(run, port);
			run.Key("Return");
			run.WaitFor(() => run.Log.Contains("MAME games loaded: 7"), 30, "the MAME list was not read again");
			Assert.Contains("zaxxon\tZaxxon\t", File.ReadAllText(run.PathOf("DATA/gamelist.txt")));
			FeedsRemoteTests.Press(run, port, ("Return", "All MAME Games"), ("Return", "Alien Arena"));
		}
	}

	// ENTER on Update List: its question shows, and holds a DOWN typed meanwhile.
	private static void AskToUpdate(ProgramRun run, int port)
	{
		FeedsRemoteTests.Press(run, port, "End", "Update List");
		run.Key("Return");
		System.Threading.Thread.Sleep(3000);
		run.Key("Down");
		System.Threading.Thread.Sleep(1000);
		Assert.Equal("Update List", ProgramRun.Get(port, "getinfo"));
	}

	// 009's game-exit handler, when its debug log can no longer be written, queues the error as a message box (command 10):
	// back from the game, the message shows on the game's page and holds DOWN until BACK closes it.
	[Fact]
	public void APlugInsMessageShowsUntilClosed()
	{
		using (var run = new ProgramRun())
		{
			run.Write("PlugIns/PlugInUltraStik.ini", "[gameex]\ndebug=true\n");
			int port = Start(run, "[PlugIn_1]\nEnabled=True\nname=PlugInUltraStik.dll\n");
			run.Write("stubs/mame/mame.ini", "rompath " + run.PathOf("ROMS") + "\nplayseconds 5\n");
			AllGames(run, port);
			MameTests.Play(run, port);
			string log = run.PathOf("PlugIns/PlugInUltraStik.log");
			run.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("ROMName:alien"), 30, "the launch did not reach 009");
			File.Delete(log);
			Directory.CreateDirectory(log);
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the front end did not come back from MAME");
			System.Threading.Thread.Sleep(3000);
			run.Key("Down");
			System.Threading.Thread.Sleep(1000);
			Assert.Equal("Play This Game", ProgramRun.Get(port, "getinfo"));
			run.Key("Escape");
			FeedsRemoteTests.Press(run, port, "Down", "Add To Favorites");
		}
	}

	[Fact]
	public void EntriesListTheGamesTheirCaptionsSay()
	{
		using (var run = new ProgramRun())
		{
			int port = Start(run, "ShowAdult=True\n");
			Entry(run, port, "MAME Adult Games", "Battle Gun");
			Entry(run, port, "MAME Multiplayer Games", "Centipede");
			Entry(run, port, "4 Player Simultaneous", "Tempest");
			Entry(run, port, "MAME Not Played", "Dig Dug");
			Entry(run, port, "Atari Games", "Centipede");
			Entry(run, port, "Lightgun Games", "Battle Gun");
			Entry(run, port, "Trackball Games", "Centipede");
			Entry(run, port, "Spinner Games", "Tempest");
		}
	}

	// Model 3 set up (UseModel3, its folder with Supermodel: here MAME's stand-in, which records its command line): the
	// list marks its games, the page's Model 3 entry lists them, and one runs in Supermodel from that folder.
	[Fact]
	public void Model3GamesAreListedAndRunInSupermodel()
	{
		using (var run = new ProgramRun())
		{
			MameTests.Rom(run, "scud", "description=Scud Race\nyear=1996\nmanufacturer=Sega\n");
			Directory.CreateDirectory(run.PathOf("model3"));
			File.Copy(run.PathOf("stubs/mame/mame.exe"), run.PathOf("model3/supermodel.exe"));
			int port = Start(run, "UseModel3=True\nshowModel3=True\nmodel3PATH=" + run.PathOf("model3") + "\n");
			FeedsRemoteTests.Press(run, port, ("Down", "MAME Multiplayer Games"), ("End", "Update List"), ("Up", "Sega Model 3 Games"), ("Return", "Scud Race"));
			MameTests.Play(run, port);
			Assert.DoesNotContain("Alien Arena", File.ReadAllText(run.PathOf("DATA/LastList.txt")));
			run.WaitFor(() => File.Exists(run.PathOf("model3/mame.log")) && File.ReadAllText(run.PathOf("model3/mame.log")) != "", 30, "Supermodel did not run");
			Assert.Equal("scud.zip -fullscreen", File.ReadAllText(run.PathOf("model3/mame.log")).Trim());
			Assert.True(File.Exists(run.PathOf("model3/scud.zip")));
		}
	}

	// 008 announces each launch ("Launching <game>") through the speech stand-in, which hands it to ESPEAK_NG: here a recorder.
	[Fact]
	public void LaunchFromAGamesPageTellsThePlugInsTheGame()
	{
		using (var run = new ProgramRun())
		{
			File.WriteAllText(run.PathOf("speak.sh"), "#!/bin/sh\necho \"$@\" >> \"" + run.PathOf("spoken.txt") + "\"\n");
			File.WriteAllText(run.PathOf("emu.sh"), "exit 0\n");
			run.Write("console/Alpha Quest.zip", "");
			System.Diagnostics.Process.Start("chmod", "+x " + run.PathOf("speak.sh")).WaitForExit();
			run.Variables["ESPEAK_NG"] = run.PathOf("speak.sh");
			int port = Start(run, "[PlugIn_1]\nEnabled=True\nname=SpeakGameName.dll\n[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("console")
				+ "\nRomFilter=*.zip\nCommand=/bin/sh " + run.PathOf("emu.sh") + " [ROM]\n");
			// All MAME Games, Alien Arena's page, Play This Game.
			AllGames(run, port);
			MameTests.Play(run, port);
			run.WaitFor(() => File.Exists(run.PathOf("spoken.txt")) && File.ReadAllText(run.PathOf("spoken.txt")).Contains("Launching "), 30, "no launch was announced");
			Assert.Contains("Launching Alien Arena\n", File.ReadAllText(run.PathOf("spoken.txt")));
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the front end did not come back from MAME");
			// The emulator game page the same way: back to the start menu, Emulated Games, Console One, Alpha Quest's page.
			FeedsRemoteTests.Press(run, port, "Escape", "MAME");
			FeedsRemoteTests.Press(run, port, "Down", "Emulated Games");
			FeedsRemoteTests.Press(run, port, "Return", "All Games");
			FeedsRemoteTests.Press(run, port, "Down", "Console One");
			FeedsRemoteTests.Press(run, port, "Return", "Alpha Quest");
			MameTests.Play(run, port);
			run.WaitFor(() => File.ReadAllText(run.PathOf("spoken.txt")).Contains("Launching Alpha"), 30, "the emulator launch was not announced\n" + File.ReadAllText(run.PathOf("spoken.txt")));
			Assert.DoesNotContain("Launching Play This Game", File.ReadAllText(run.PathOf("spoken.txt")));
		}
	}

	// A clone run from its page: 009, with its debug log, is handed the clone's parent.
	[Fact]
	public void CloneReachesThePlugInsWithItsParent()
	{
		using (var run = new ProgramRun())
		{
			run.Write("PlugIns/PlugInUltraStik.ini", "[gameex]\ndebug=true\n");
			int port = Start(run, "[PlugIn_1]\nEnabled=True\nname=PlugInUltraStik.dll\n");
			AllGames(run, port);
			FeedsRemoteTests.Press(run, port, "Down", "Super Galaxians");
			MameTests.Play(run, port);
			string log = run.PathOf("PlugIns/PlugInUltraStik.log");
			run.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("ROMName:superg"), 30, "the launch did not reach 009");
			Assert.Contains("EmuName:mame ROMName:superg Parent:galaxian ", File.ReadAllText(log));
		}
	}

	// The start menu's random game, a MAME game: the plug-ins are told its title (008's announcement) and its control types
	// (009, with its debug log), as the list holds them.
	[Fact]
	public void RandomGameReachesThePlugInsAsTheListHoldsIt()
	{
		using (var run = new ProgramRun())
		{
			File.WriteAllText(run.PathOf("speak.sh"), "#!/bin/sh\necho \"$@\" >> \"" + run.PathOf("spoken.txt") + "\"\n");
			System.Diagnostics.Process.Start("chmod", "+x " + run.PathOf("speak.sh")).WaitForExit();
			run.Variables["ESPEAK_NG"] = run.PathOf("speak.sh");
			run.Write("PlugIns/PlugInUltraStik.ini", "[gameex]\ndebug=true\n");
			int port = Start(run, "ShowRandomGame=True\n[PlugIn_1]\nEnabled=True\nname=SpeakGameName.dll\n[PlugIn_2]\nEnabled=True\nname=PlugInUltraStik.dll\n");
			FeedsRemoteTests.Press(run, port, "Escape", "MAME");
			FeedsRemoteTests.Press(run, port, "Down", "Play Random Game");
			run.Key("Return");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "no random game was run");
			string rom = File.ReadAllText(run.PathOf("stubs/mame/mame.log")).Split(' ')[0];
			string[] game = System.Array.Find(File.ReadAllLines(run.PathOf("DATA/gamelist.txt")), line => line.StartsWith(rom + "\t")).Split('\t');
			Assert.Contains("Launching " + game[1] + "\n", File.ReadAllText(run.PathOf("spoken.txt")));
			Assert.Contains("EmuName:mame ROMName:" + rom + " Parent:" + game[4] + " Controls:" + game[7], File.ReadAllText(run.PathOf("PlugIns/PlugInUltraStik.log")));
		}
	}
}
