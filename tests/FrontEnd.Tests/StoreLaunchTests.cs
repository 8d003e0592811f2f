using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// Store games launched as their user launches them, each run in a PID namespace of its own (a store launch's
// close step ends by name every process that appeared during its wait); ShowLog after a fatal exit; an external
// application's folder whatever its case.
public class StoreLaunchTests
{
	// ENTER on a Steam game: after the wait the launch records the game in MEDIA\steam\configs\<id>.ini.
	[Fact]
	public void SteamLaunchWritesTheGamesConfig()
	{
		using (var run = new ProgramRun { OwnProcesses = true })
		{
			string served = run.PathOf("served"), steam = run.PathOf("stubs/steam");
			run.Write(@"served\app\220\index.html", "<html><head><title>Half-Life 2 on Steam</title></head><body><div class=\"apphub_AppName\">Half-Life 2</div></body></html>\n");
			run.Write(@"served\app\220\someting\index.html", File.ReadAllText(run.PathOf(@"served\app\220\index.html")));
			int port = ProgramRun.FreePort();
			using (Process server = Process.Start(new ProcessStartInfo("mono", "OnlineServer.exe \"" + served + "\" " + port) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true }))
			{
				try
				{
					Assert.Equal("listening", server.StandardOutput.ReadLine());
					run.Variables["HOME"] = run.PathOf("home");
					run.Write(@"home\.mono\registry\CurrentUser\software\valve\steam\values.xml", "<values>\n<value name=\"SteamPath\" type=\"string\">" + steam + "</value>\n</values>\n");
					run.Write(@"stubs\steam\steamapps\appmanifest_220.acf", "\"AppState\"\n{\n\t\"appid\"\t\t\"220\"\n\t\"name\"\t\t\"Half-Life 2\"\n\t\"installdir\"\t\t\"HL2\"\n}\n");
					run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\nShowGameInfoPage=False\n[Online]\nstore.steampowered.com=http://127.0.0.1:" + port + "\n[Emulator_1002]\nEnabled=True\n" +
						"[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("roms") + "\n");
					run.Start();
					run.WaitFor(() => File.Exists(run.PathOf(@"DATA\gameex_[PC] Valve Steam.map")), 30, "the Steam games were not listed");
					// Emulated Games; Steam Games (after All Games, Highest Rated, Console One); its game.
					GameListTests.PageKeys(run, "Down", "Return");
					GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
					run.Key("Return");
					run.WaitFor(() => File.Exists(run.PathOf("stubs/steam/steam.log")), 30, "Steam was not asked to launch the game");
					run.WaitFor(() => File.Exists(run.PathOf(@"MEDIA\steam\configs\220.ini")), 60, "the game's config was not written");
					Assert.Contains("hasbeenlaunched=true", File.ReadAllText(run.PathOf(@"MEDIA\steam\configs\220.ini")).ToLowerInvariant());
				}
				finally
				{
					server.Kill();
				}
			}
		}
	}

	// A .dbcur file of Steam's slot in the temp folder keeps its list as it is: its map file is left as it was.
	[Fact]
	public void SteamListKeptByItsDbcurLeavesTheMapFile()
	{
		using (var run = new ProgramRun())
		{
			string map = run.PathOf(@"DATA\gameex_[PC] Valve Steam.map");
			run.Variables["HOME"] = run.PathOf("home");
			run.Variables["TMPDIR"] = run.PathOf("tmp");
			run.Write(@"tmp\EMU_1002.dbcur", "");
			run.Write(@"DATA\gameex_[PC] Valve Steam.map", "220 \"Half-Life 2\"\n");
			run.Write(@"home\.mono\registry\CurrentUser\software\valve\steam\values.xml", "<values>\n<value name=\"SteamPath\" type=\"string\">" + run.PathOf("stubs/steam") + "</value>\n</values>\n");
			run.Write(@"stubs\steam\steamapps\appmanifest_220.acf", "\"AppState\"\n{\n\t\"appid\"\t\t\"220\"\n\t\"name\"\t\t\"Half-Life 2\"\n\t\"installdir\"\t\t\"HL2\"\n}\n");
			run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n[Online]\nstore.steampowered.com=http://127.0.0.1:" + ProgramRun.FreePort() + "\n[Emulator_1002]\nEnabled=True\n");
			run.Start();
			// The Steam list is read once the main loop runs (its map written within a few seconds when there is no .dbcur).
			Thread.Sleep(10000);
			Assert.Equal("220 \"Half-Life 2\"\r\n", File.ReadAllText(map));
		}
	}

	// ENTER on a Uplay game: the launch records the game in MEDIA\Uplay\configs\<its name>.ini.
	[Fact]
	public void UplayLaunchWritesTheGamesConfig()
	{
		using (var run = new ProgramRun { OwnProcesses = true })
		{
			run.Variables["MONO_REGISTRY_PATH"] = run.PathOf("registry");
			run.Write(@"registry\LocalMachine\software\ubisoft\launcher\installs\635\values.xml", "<values>\n<value name=\"InstallDir\" type=\"string\">" + run.PathOf("Far Cry 3") + "</value>\n</values>\n");
			run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\nShowGameInfoPage=False\n[Emulator_1004]\nTitleText=Uplay\nEnabled=True\n" +
				"[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("roms") + "\n");
			run.Start();
			run.WaitFor(() => File.Exists(run.PathOf(@"DATA\gameex_[PC] Uplay.map")), 30, "the Uplay games were not listed");
			// Emulated Games; Uplay (after All Games, Highest Rated, Console One); its game.
			GameListTests.PageKeys(run, "Down", "Return");
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf(@"MEDIA\Uplay\configs\Far Cry 3.ini")), 60, "the game's config was not written");
			Assert.Contains("hasbeenlaunched=true", File.ReadAllText(run.PathOf(@"MEDIA\Uplay\configs\Far Cry 3.ini")).ToLowerInvariant());
		}
	}

	// ENTER on a shortcut of the shortcuts slot (1003) runs its target with the shortcut's arguments.
	[Fact]
	public void ShortcutLaunchRunsTheTargetWithItsArguments()
	{
		using (var run = new ProgramRun { OwnProcesses = true })
		{
			File.WriteAllText(run.PathOf("game.sh"), "#!/bin/sh\necho \"$@\" > \"" + run.PathOf("game-ran.txt") + "\"\n");
			Process.Start("chmod", "+x \"" + run.PathOf("game.sh") + "\"").WaitForExit();
			Directory.CreateDirectory(run.PathOf("pc"));
			ShortcutBuilder shortcut = new ShortcutBuilder(run.PathOf("pc/Quest.lnk"));
			shortcut.b("Quest");
			shortcut.a("--level 3");
			shortcut.d(run.PathOf("game.sh"));
			shortcut.c(run.Folder);
			shortcut.djq();
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nShowGameInfoPage=False\n[Emulator_1003]\nTitleText=PC Games\nEnabled=True\nRomPath=" + run.PathOf("pc") + "\nRomFilter=*.lnk\n");
			run.Start();
			// Emulated Games; PC Games (after All Games, Highest Rated); its shortcut.
			GameListTests.Settle(run, null);
			GameListTests.PageKeys(run, "Down", "Return");
			GameListTests.PageKeys(run, "Down", "Down", "Return");
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("game-ran.txt")), 30, "the shortcut's target did not run");
			Assert.Equal("--level 3", File.ReadAllText(run.PathOf("game-ran.txt")).Trim());
		}
	}

	// A restart that fails (the theme picker's, with ZiNc's executable gone since the start) ends the front end, which
	// opens ShowLog on its log.
	[Fact]
	public void FatalExitOpensShowLog()
	{
		using (var run = new ProgramRun())
		{
			run.Write("zinc/zinc.exe", "");
			run.Write("CONFIG/CustomMenu.ini", "[General]\nEnabled=True\n[ROOT]\nTitle=Main\nITEM_1=4,Themes\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nUsezinc=True\nZiNcPATH=" + run.PathOf("zinc") + "\nZiNcEXE=zinc.exe\n");
			run.Start();
			File.Delete(run.PathOf("zinc/zinc.exe"));
			System.Threading.Thread.Sleep(1500);
			run.Key("Return");
			System.Threading.Thread.Sleep(3000);
			run.Key("Return");
			try
			{
				run.WaitFor(() => Window("GameEx Error") != "", 30, "ShowLog did not open");
			}
			finally
			{
				// ShowLog outlives the front end: ended here by its id.
				foreach (Process process in Process.GetProcesses())
					try { if (File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains("showlog.exe") && File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains(run.Folder)) process.Kill(); }
					catch (Exception) { }
			}
		}
	}

	private static string Window(string name)
	{
		using (Process search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"^" + name + "$\"") { UseShellExecute = false, RedirectStandardOutput = true }))
		{
			string found = search.StandardOutput.ReadToEnd().Trim();
			search.WaitForExit();
			return found;
		}
	}

	// An external application whose Path_n has capitals runs in that folder (the front end lower-cases the path, and
	// the batch file's CD finds the folder as Windows does).
	[Fact]
	public void ExternalApplicationRunsInItsFolderWhateverTheCase()
	{
		using (var run = new ProgramRun())
		{
			Directory.CreateDirectory(run.PathOf("Apps/Tool"));
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[ExternalApplications]\nEnabled_1=True\nName_1=Tool\nPath_1=" + run.PathOf("Apps/Tool") + "\nCMD_1=pwd > where.txt\n");
			run.Start();
			GameListTests.Settle(run, null);
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Down", "Return");
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("where.txt")) || File.Exists(run.PathOf("Apps/Tool/where.txt")), 30, "the application did not run");
			Assert.True(File.Exists(run.PathOf("Apps/Tool/where.txt")), "the application ran in the program's folder");
		}
	}
}
