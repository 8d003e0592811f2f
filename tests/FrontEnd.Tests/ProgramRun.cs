using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// The front end run as its user runs it: GameEx.exe under Mono in its own process (so each run begins from a fresh
// program), in a copy of the built program folder that the run's files are written into, keys typed into its window
// with xdotool, and what it did read back from its log and files.
public sealed class ProgramRun : IDisposable
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "gameex-run-" + Guid.NewGuid().ToString("N"));
	private Process process;
	// Variables of the program's environment (a stand-in's settings), set before Start.
	public readonly Dictionary<string, string> Variables = new Dictionary<string, string>();
	private string window;
	// A store game's launch ends by name every process that appears during its wait (off Windows, any of the machine):
	// set before Start, the front end runs in a PID namespace of its own, which dies with the run.
	public bool OwnProcesses;

	public ProgramRun()
	{
		string root = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "FrontEnd.slnx"))) root = Path.GetDirectoryName(root);
		Run("cp", "-r \"" + Path.Combine(root, "program") + "\" \"" + Folder + "\"");
		if (Directory.Exists(PathOf("log"))) Directory.Delete(PathOf("log"), true);
	}

	public string PathOf(string relative) => Path.Combine(Folder, relative.Replace('\\', '/'));

	// A file of the run, its lines ended with CRLF as the ini reader reads them.
	public void Write(string relative, string text)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(PathOf(relative)));
		File.WriteAllText(PathOf(relative), text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
	}

	public string Log
	{
		get
		{
			if (!File.Exists(PathOf("log/log.txt"))) return "";
			using (var reader = new StreamReader(new FileStream(PathOf("log/log.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
				return reader.ReadToEnd();
		}
	}

	public bool Exited => process.HasExited;

	// GameEx.exe started as the README says; returns once its window is up and its main loop has run.
	public void Start(string arguments = "")
	{
		var info = new ProcessStartInfo(OwnProcesses ? "unshare" : "mono", (OwnProcesses ? "-pf --mount-proc --kill-child mono " : "") + "GameEx.exe " + arguments) { WorkingDirectory = Folder, UseShellExecute = false };
		info.EnvironmentVariables["MONO_IOMAP"] = "all";
		info.EnvironmentVariables["MONO_WINFORMS_XIM_STYLE"] = "disabled";
		foreach (KeyValuePair<string, string> variable in Variables) info.EnvironmentVariables[variable.Key] = variable.Value;
		process = Process.Start(info);
		WaitFor(() => Log.Contains("Main Loop ran successfully"), 60, "the main loop did not start");
		WaitFor(() => (window = Run("xdotool", "search --onlyvisible --name ^GameEx$").Trim().Split('\n')[0]) != "", 30, "no window");
	}

	public void WaitFor(Func<bool> condition, int seconds, string what)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!condition())
		{
			Assert.False(DateTime.Now > end, what + "\n" + Log);
			Thread.Sleep(100);
		}
	}

	// ENTER on the exit page's selected Exit GameEx until the program has closed: the page takes it only once it has
	// faded in, and a key typed before then is lost.
	public void ExitWithReturn(string what) => WaitFor(() => { if (!Exited) Key("Return"); Thread.Sleep(2500); return Exited; }, 30, what);

	// Keys typed into the program's window (xdotool's names: Down, Return, Escape, a ...).
	public void Key(params string[] keys)
	{
		foreach (string key in keys)
		{
			Run("xdotool", "windowfocus --sync " + window + " key " + key);
			Thread.Sleep(400);
		}
	}

	private static string Run(string file, string arguments)
	{
		var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
		using (Process p = Process.Start(info))
		{
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	// A free port on this machine, for a stand-in server or the web remote ([GameExTender] port).
	public static int FreePort()
	{
		var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// The settings that start the web remote on a port ([GameExTender]), whose getinfo names the selected row.
	public static string Remote(int port) => "[GameExTender]\nEnabled=True\nport=" + port + "\n";

	// The answer at 127.0.0.1:port/path (the web remote's getinfo...); "" when the connection closes without one
	// (getinfo while the list loads).
	public static string Get(int port, string path)
	{
		try
		{
			using (var client = new System.Net.WebClient())
				return client.DownloadString("http://127.0.0.1:" + port + "/" + path);
		}
		catch (System.Net.WebException)
		{
			return "";
		}
	}

	public void Dispose()
	{
		if (process != null && !process.HasExited) process.Kill();
		process?.WaitForExit(10000);
		try { Directory.Delete(Folder, true); } catch (IOException) { }
	}
}
