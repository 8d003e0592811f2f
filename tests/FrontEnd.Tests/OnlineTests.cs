using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The online jobs run as the user runs them, against stubs/OnlineServer on this machine ([Online] <host>=<address>).
public sealed class OnlineTests : IDisposable
{
	private readonly ProgramRun run = new ProgramRun();
	private readonly string served = Path.Combine(Path.GetTempPath(), "online-" + Guid.NewGuid().ToString("N"));
	private Process server;

	// The stand-in serving the folder served; returns its address.
	private string Serve()
	{
		int port = ProgramRun.FreePort();
		var info = new ProcessStartInfo("mono", "OnlineServer.exe \"" + served + "\" " + port) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true };
		server = Process.Start(info);
		Assert.Equal("listening", server.StandardOutput.ReadLine());
		return "http://127.0.0.1:" + port;
	}

	private void Serve(string relative, string text)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(served, relative)));
		File.WriteAllText(Path.Combine(served, relative), text);
	}

	[Fact]
	public void ThemePickerListsDownloadsAndAppliesARepositoryTheme()
	{
		// The repository's theme: an archive of a theme folder (theme.ini, MEDIA, MEDIA\LOGOS), its snap, the list.
		string theme = Path.Combine(served, "build"), shipped = run.PathOf(@"THEMES\Default - Media Center");
		Directory.CreateDirectory(Path.Combine(theme, "MEDIA", "LOGOS"));
		foreach (string file in Directory.GetFiles(Path.Combine(shipped, "MEDIA")))
			File.Copy(file, Path.Combine(theme, "MEDIA", Path.GetFileName(file)));
		File.Copy(Path.Combine(shipped, "Theme.ini"), Path.Combine(theme, "theme.ini"));
		File.Copy(run.PathOf(@"THEMES\Default - Media Center\MEDIA\Selected.png"), Path.Combine(theme, "MEDIA", "LOGOS", "Blue.png"));
		Directory.CreateDirectory(Path.Combine(served, "repo.php"));
		ZipFile.CreateFromDirectory(theme, Path.Combine(served, "repo.php", "download=12"));
		File.Copy(run.PathOf(@"THEMES\Default - Media Center\MEDIA\Selected.png"), Path.Combine(served, "repo.php", "download=13"));
		Serve(@"repo.php/list=1", "<repository>\n<download name=\"Blue\" author=\"Ann\" id=\"7\">\n<version>1.0</version>\n" +
			"<description>A blue theme</description>\n<file id=\"12\" size=\"2097152\"/>\n<image id=\"13\"/>\n</download>\n</repository>\n");
		string address = Serve();
		run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n[Online]\nralverix.example=" + address + "\nwww.ralverix.example=" + address + "\n");
		run.Start();
		System.Threading.Thread.Sleep(2000);
		run.Key("Down", "Down", "Down", "Down", "Return"); // More Games & Programs
		System.Threading.Thread.Sleep(3000);
		run.Key("Return"); // Themes: the repository's list, with the theme's snap
		run.WaitFor(() => File.Exists(run.PathOf(@"MEDIA\THEMESNAPS\Blue.png")), 20, "the snap was not downloaded");
		System.Threading.Thread.Sleep(2000);
		run.Key("Return"); // Blue: the download dialog
		System.Threading.Thread.Sleep(2000);
		run.Key("Return"); // confirmed: downloaded, unpacked into THEMES\Blue and applied

		run.WaitFor(() => run.Log.Contains("Using Theme: Blue"), 30, "the theme was not applied");
		Assert.True(File.Exists(run.PathOf(@"THEMES\Blue\MEDIA\LOGOS\Blue.png")));
		Assert.Contains("version=1.0", File.ReadAllText(run.PathOf(@"CONFIG\RepositoryList.ini")).Replace("\0", "").ToLower());
		run.WaitFor(() => run.Log.LastIndexOf("Main Loop ran successfully") > run.Log.IndexOf("Using Theme: Blue"), 30, "the front end did not run on");
	}

	[Fact]
	public void AnUpdateAddressThatDoesNotAnswerLeavesTheFrontEndRunning()
	{
		// The address takes the connection and closes it unanswered. The check runs on the start's lowest-priority
		// thread, and the log drops a line written while another thread writes one, so the connection is the sign.
		var address = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		address.Start();
		run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n[Online]\nUpdateURL=http://127.0.0.1:" + ((System.Net.IPEndPoint)address.LocalEndpoint).Port + "/update\n");
		run.Start();
		var asked = address.AcceptTcpClientAsync();
		Assert.True(asked.Wait(120000), "the update check was not made");
		asked.Result.Close();
		address.Stop();
		System.Threading.Thread.Sleep(3000);
		Assert.False(run.Exited);
		Assert.False(File.Exists(run.PathOf(@"DATA\AutoUpdate\Update.7z")));
	}

	[Fact]
	public void SteamImportListsTheManifestsGamesWithTheStoresDataAndOneLaunchesThroughTheClient()
	{
		// Steam's own files: SteamPath (the client's stand-in's folder) in the registry, a second library in
		// libraryfolders.vdf, an appmanifest in each.
		string steam = run.PathOf("stubs/steam"), library = run.PathOf("library");
		run.OwnProcesses = true;
		run.Variables["HOME"] = run.PathOf("home");
		run.Write(@"home\.mono\registry\CurrentUser\software\valve\steam\values.xml", "<values>\n<value name=\"SteamPath\" type=\"string\">" + steam + "</value>\n</values>\n");
		run.Write(@"stubs\steam\steamapps\libraryfolders.vdf", "\"libraryfolders\"\n{\n\t\"0\"\n\t{\n\t\t\"path\"\t\t\"" + steam + "\"\n\t}\n\t\"1\"\n\t{\n\t\t\"path\"\t\t\"" + library + "\"\n\t}\n}\n");
		run.Write(@"stubs\steam\steamapps\appmanifest_220.acf", "\"AppState\"\n{\n\t\"appid\"\t\t\"220\"\n\t\"name\"\t\t\"Half-Life 2\"\n\t\"installdir\"\t\t\"HL2\"\n}\n");
		run.Write(@"library\steamapps\appmanifest_400.acf", "\"AppState\"\n{\n\t\"appid\"\t\t\"400\"\n\t\"name\"\t\t\"Portal\"\n\t\"installdir\"\t\t\"Portal\"\n}\n");
		// The store: 220's page (title, description, screenshot), its header image; 400 has a page without a title block.
		Serve(@"app/220/someting/index.html", "<html><head><title>Half-Life 2 on Steam</title></head><body><div class=\"page_title_area game_title_area\">\n" +
			"<div class=\"apphub_AppName\" id=\"x\">Half-Life 2 &amp; More</a></div>\n<div class=\"game_area_description\">\n<h2>About This Game</h2>\nGordon is back.</div>\n" +
			"<div class=\"screenshot_holder\"><a href=\"https://cdn.akamai.steamstatic.com/steam/apps/220/ss.jpg\">x</a></div></body></html>\n");
		File.Copy(Path.Combine(served, @"app/220/someting/index.html"), Path.Combine(served, @"app/220/index.html"));
		Serve(@"app/400/someting/index.html", "<html><head><title>Portal on Steam</title></head><body></body></html>\n");
		Serve(@"steam/apps/220/header.jpg", "box");
		Serve(@"steam/apps/220/ss.jpg", "snap");
		string address = Serve();
		// Slot 1002: Steam, as the launch runs it (the start page's Emulated Games entry shows with an emulator).
		run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\nShowGameInfoPage=False\n[Online]\nstore.steampowered.com=" + address + "\ncdn.akamai.steamstatic.com=" + address + "\nyoutube.googleapis.com=" + address + "\n[Emulator_1002]\nEnabled=True\n" +
			"[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("roms") + "\n");
		run.Start();

		run.WaitFor(() => File.Exists(run.PathOf(@"MEDIA\steam\box\220.jpg")), 30, "the store's images were not downloaded");
		Assert.Equal(new[] { "220 \"Half-Life 2 & More\"", "400 \"Portal\"" }, File.ReadAllLines(run.PathOf(@"DATA\gameex_[PC] Valve Steam.map")));
		Assert.Contains("Description=Gordon is back.", File.ReadAllText(run.PathOf(@"DATA\EMU_1002.dbcacheini")));
		Assert.Equal("snap", File.ReadAllText(run.PathOf(@"MEDIA\steam\snap\220.jpg")));
		// Emulated Games, Steam Games (after All Games, Highest Rated, Console One), its first game: the client launches it.
		GameListTests.Settle(run, null);
		GameListTests.PageKeys(run, "Down", "Return");
		GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
		run.Key("Return");
		run.WaitFor(() => File.Exists(run.PathOf("stubs/steam/steam.log")) && File.ReadAllText(run.PathOf("stubs/steam/steam.log")) != "", 30, "Steam was not asked to launch the game");
		Assert.Equal("-applaunch 220", File.ReadAllText(run.PathOf("stubs/steam/steam.log")).Trim());
	}

	[Fact]
	public void UplayImportListsTheLaunchersInstalledGamesInItsSlot()
	{
		// The launcher's record of an installed game (HKLM\SOFTWARE\Ubisoft\Launcher\Installs\<id>); slot 1004, as the launch runs Uplay.
		run.Variables["MONO_REGISTRY_PATH"] = run.PathOf("registry");
		run.Write(@"registry\LocalMachine\software\ubisoft\launcher\installs\635\values.xml", "<values>\n<value name=\"InstallDir\" type=\"string\">C:/Games/Far Cry 3/</value>\n</values>\n");
		Directory.CreateDirectory(served);
		string address = Serve();
		run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n[Online]\nyoutube.googleapis.com=" + address + "\nwww.youtube.com=" + address + "\n[Emulator_1004]\nEnabled=True\n");
		run.Start();

		// The map file is made, then written as it is closed.
		run.WaitFor(() => File.Exists(run.PathOf(@"DATA\gameex_[PC] Uplay.map")) && File.ReadAllText(run.PathOf(@"DATA\gameex_[PC] Uplay.map")).Length > 0, 30, "the Uplay games were not listed");
		Assert.EndsWith(" \"Far Cry 3\"", File.ReadAllText(run.PathOf(@"DATA\gameex_[PC] Uplay.map")).Trim());
		Assert.Contains("exe=start \"\" uplay://launch/635/0", File.ReadAllText(run.PathOf(@"DATA\Uplaydata.ini")));
	}

	[Fact]
	public void UploadThreadSendsTheHardwareReportToTheOnlineService()
	{
		// A GameExOnline user: the start's validation gathers the hardware and the upload thread posts it.
		run.Variables["HOME"] = run.PathOf("home");
		run.Write(@"home\.mono\registry\CurrentUser\software\gameexonline\values.xml", "<values>\n<value name=\"U\" type=\"string\">ann</value>\n<value name=\"pass\" type=\"string\">secret</value>\n</values>\n");
		Directory.CreateDirectory(served);
		string address = Serve();
		run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n[Online]\nonline.example=" + address + "\n[GameExOnline]\nStreamQuality=5\n");
		run.Start();

		// The stand-in's record: the thread's log line can be dropped (the log drops a line written while another thread writes one).
		string posts = Path.Combine(served, "posts.log");
		run.WaitFor(() => File.Exists(posts) && File.ReadAllText(posts).Contains("hardware=1"), 60, "the upload was not made");
		string post = File.ReadAllText(posts);
		Assert.Contains("hardware=1&memory=", post);
		Assert.Contains("&quality=5&privacy=0", post);
	}

	[Fact]
	public void ArtworkScanFindsMarksAndDownloadsASystemsArtAfterTheRefusedSignIn()
	{
		// A system of three games (its map file): Alpha's snap is there, the service has Alpha's and Beta's, none of Gamma's.
		run.Write(@"CONFIG\nes.map", "Alpha.zip \"Alpha\"\nBeta.zip \"Beta\"\nGamma.zip \"Gamma\"\n");
		run.Write("snaps/Alpha.png", "mine");
		run.Variables["MONO_REGISTRY_PATH"] = run.PathOf("registry");
		run.Write(@"registry\LocalMachine\software\download service utility\values.xml", "<values>\n<value name=\"userid\" type=\"string\">ann</value>\n<value name=\"pass\" type=\"string\">secret</value>\n</values>\n");
		string address = Serve();
		Serve("platforms", "Atari 2600\nNES\n");
		Serve("mediatypes/NES", "snap\n");
		Serve("files/NES/snap", address + "/art/Alpha.png\n" + address + "/art/Beta.png\n");
		Serve("art/Alpha.png", "theirs");
		Serve("art/Beta.png", "beta");
		run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n[Online]\nDownloadServiceURL=" + address + "\napi2.media-catalog.example=" + address
			+ "\n[Emulator_1]\nTitleText=NES\nEnabled=True\nMapFile=nes\nSnapPath=" + run.PathOf("snaps") + "\nCommand=echo [ROM]\n");
		run.Start();

		run.WaitFor(() => run.Log.Contains("Scan Complete"), 60, "the scan did not end");
		Assert.Contains("user=ann", File.ReadAllText(Path.Combine(served, "posts.log"))); // asked, refused: no session
		Assert.Equal("mine", File.ReadAllText(run.PathOf("snaps/Alpha.png")));
		Assert.Equal("beta", File.ReadAllText(run.PathOf("snaps/Beta.png")));
		Assert.True(File.Exists(run.PathOf("snaps/NOT FOUND/Gamma.notf")));
	}

	public void Dispose()
	{
		if (server != null && !server.HasExited) server.Kill();
		run.Dispose();
		try { Directory.Delete(served, true); } catch (IOException) { }
	}
}
