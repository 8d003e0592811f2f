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

	private static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// The stand-in serving the folder served; returns its address.
	private string Serve()
	{
		int port = FreePort();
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
		run.Write(@"CONFIG\GameEx.ini", "[General]\nSkipIntro=true\n[Online]\nUpdateURL=http://127.0.0.1:" + FreePort() + "/update\n");
		run.Start();
		run.WaitFor(() => run.Log.Contains("Update check failed"), 20, "the update check was not made");
		Assert.False(run.Exited);
		Assert.False(File.Exists(run.PathOf(@"DATA\AutoUpdate\Update.7z")));
	}

	public void Dispose()
	{
		if (server != null && !server.HasExited) server.Kill();
		run.Dispose();
		try { Directory.Delete(served, true); } catch (IOException) { }
	}
}
