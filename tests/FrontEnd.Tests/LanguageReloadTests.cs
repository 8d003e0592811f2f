using System.Net;
using System.Net.Sockets;
using Xunit;

// The language file's captions and the configuration reload (RunLoop's restart request bht -> c(true, theme, false)),
// each in a program run (ProgramRun); the selected entry is read through the web remote's getinfo.
public class LanguageReloadTests
{
	private static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// Started, and the start menu's first list loaded (the loop's first passes validate the emulators first).
	private static void Start(ProgramRun run)
	{
		run.Start();
		System.Threading.Thread.Sleep(3000);
	}

	private static string Get(int port, string path)
	{
		try
		{
			using (var client = new WebClient())
				return client.DownloadString("http://127.0.0.1:" + port + "/" + path);
		}
		catch (WebException)
		{
			return "";
		}
	}

	[Fact]
	public void LanguageFileCaptionsTheStartMenu()
	{
		using (var run = new ProgramRun())
		{
			int port = FreePort();
			run.Write("CONFIG/LANGUAGES/German.ini", "[TEXT]\nStartMAME=Spielhalle\nfavstart=Lieblinge\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\nLanguage=German\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
			Start(run);
			run.WaitFor(() => Get(port, "getinfo") == "Spielhalle", 10, "the start menu's first entry is not the language file's");
			run.Key("Down");
			run.WaitFor(() => Get(port, "getinfo") == "Lieblinge", 10, "the second entry is not the language file's");
			// A key the file lacks keeps the code's default.
			run.Key("Down");
			run.WaitFor(() => Get(port, "getinfo") == "Search", 10, "the third entry lost its default");
		}
	}
}
