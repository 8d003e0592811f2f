using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

// The web remote, the weather page and the news page, each in a program run (ProgramRun) as its user has it; the web
// services are the stand-in stubs/OnlineServer, answering from the files a run gives it.
public class FeedsRemoteTests
{
	// Started, and the start menu's first list loaded (the loop's first passes validate the emulators first).
	internal static void Start(ProgramRun run)
	{
		run.Start();
		System.Threading.Thread.Sleep(3000);
	}

	// A key typed, and again while the list does not show the row it leads to (a page still loading drops it).
	internal static void Press(ProgramRun run, int port, string key, string shows)
	{
		run.WaitFor(() =>
		{
			run.Key(key);
			for (int wait = 0; wait < 20 && ProgramRun.Get(port, "getinfo") != shows; wait++)
				System.Threading.Thread.Sleep(100);
			return ProgramRun.Get(port, "getinfo") == shows;
		}, 30, key + " did not lead to " + shows + ": " + ProgramRun.Get(port, "getinfo"));
	}

	// Keys each pressed as above, in turn.
	internal static void Press(ProgramRun run, int port, params (string key, string shows)[] steps)
	{
		foreach (var step in steps) Press(run, port, step.key, step.shows);
	}

	// The stand-in serving the run's folder "feeds"; its record (one line a request) in Requests.
	private sealed class Feeds : IDisposable
	{
		public readonly int Port = ProgramRun.FreePort();
		private readonly Process process;
		private readonly StringBuilder requests = new StringBuilder();

		public Feeds(ProgramRun run)
		{
			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OnlineServer.exe") + "\" \"" + run.PathOf("feeds") + "\" " + Port) { UseShellExecute = false, RedirectStandardOutput = true };
			process = Process.Start(info);
			process.OutputDataReceived += (s, e) => { lock (requests) requests.AppendLine(e.Data); };
			process.BeginOutputReadLine();
			run.WaitFor(() => Requests.Contains("listening"), 20, "the feed server did not start");
		}

		public string Requests { get { lock (requests) return requests.ToString(); } }

		public void Dispose()
		{
			if (!process.HasExited) process.Kill();
		}
	}

	/// <summary>The remote's whole answer to a GET of the path as sent.</summary>
	private static string Raw(int port, string path)
	{
		using (var socket = new TcpClient("127.0.0.1", port))
		{
			byte[] request = Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.1\r\nHost: x\r\n\r\n");
			socket.GetStream().Write(request, 0, request.Length);
			return new StreamReader(socket.GetStream()).ReadToEnd();
		}
	}

	[Fact]
	public void WebRemoteAnswersItsPagesRefusesPathsOutsideItsRootAndMovesTheList()
	{
		using (var run = new ProgramRun())
		{
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
			Start(run);
			Assert.Contains("builtin-gxcontrol2", ProgramRun.Get(port, ""));
			// The path as sent (an HTTP client would drop the dots): HandleRequest's IsUnderWebRoot refuses it.
			string answer = Raw(port, "/../CONFIG/GameEx.ini");
			Assert.StartsWith("HTTP/1.1 404 Not Found", answer);
			Assert.DoesNotContain("GameExTender", answer);
			// A folder listing asked without its folder has an empty answer, and still gets its HTTP answer.
			Assert.StartsWith("HTTP/1.1 200 OK", Raw(port, "/getdirlisting?dir="));
			Assert.Equal("MAME", ProgramRun.Get(port, "getinfo"));
			ProgramRun.Get(port, "gameexcmd?control=DOWN");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Favorites", 10, "the remote's DOWN did not move the list");
		}
	}

	[Fact]
	public void RemotePlaysTheSelectedGameOfAnEmulatorsListAndExitsIt()
	{
		using (var run = new ProgramRun())
		{
			// The emulator records its command line.
			File.WriteAllText(run.PathOf("emu.sh"), "echo \"$@\" > \"" + run.PathOf("played.txt") + "\"\nsleep 20\n");
			run.Write("roms/Alpha Quest.zip", "");
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\n[GameExTender]\nEnabled=True\nport=" + port + "\n[Emulator_1]\nTitleText=Console One\nEnabled=True\n"
				+ "RomPath=" + run.PathOf("roms") + "\nRomFilter=*.zip\nCommand=/bin/sh " + run.PathOf("emu.sh") + " [ROM]\n");
			Start(run);
			// The emulators entry, then the first system (after All Games and Highest Rated).
			Press(run, port, "Down", "Emulated Games");
			Press(run, port, "Return", "All Games");
			Press(run, port, "Down", "Highest Rated");
			Press(run, port, "Down", "Console One");
			Press(run, port, "Return", "Alpha Quest");
			// The remote's playgame (RunLoop's remote command) launches the selected game through runitgame.bat.
			ProgramRun.Get(port, "gameexcmd?control=playgame");
			run.WaitFor(() => File.Exists(run.PathOf("played.txt")), 30, "playgame launched no game");
			Assert.Equal("Alpha Quest", File.ReadAllText(run.PathOf("played.txt")).Trim());
			// The remote's exitgame ends the game the front end waits on (the emulator runs 20 seconds; its process name,
			// /bin/sh's first word without its slashes, is no process's, so the close kills none).
			System.Threading.Thread.Sleep(3000);
			ProgramRun.Get(port, "gameexcmd?control=exitgame");
			run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 10, "exitgame did not end the game");
		}
	}

	[Fact]
	public void WeatherPageShowsTheConditionsOfTheConfiguredCity()
	{
		using (var run = new ProgramRun())
		{
			run.Write("feeds/weather/Paris", "{\"weather\":[{\"id\":500,\"main\":\"Rain\",\"icon\":\"10d\"}],\"main\":{\"temp\":11.6,\"feels_like\":10.9,\"humidity\":81},\"wind\":{\"speed\":4.6,\"deg\":240},\"name\":\"Paris\",\"cod\":200}");
			Directory.CreateDirectory(run.PathOf("MEDIA/WEATHER"));
			using (var icon = new Bitmap(32, 32))
			using (Graphics graphics = Graphics.FromImage(icon))
			{
				graphics.Clear(Color.Yellow);
				icon.Save(run.PathOf("MEDIA/WEATHER/10d.png"));
			}
			using (var feeds = new Feeds(run))
			{
				int port = ProgramRun.FreePort();
				run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\n[GameExTender]\nEnabled=True\nport=" + port + "\n[Weather]\nCode=Paris\nServiceURL=http://127.0.0.1:" + feeds.Port + "/weather\n");
				Start(run);
				// More Games & Programs, then its third entry (Themes, Statistics, Weather), each key waited for on the list (the remote's getinfo).
				foreach (string entry in new[] { "Favorites", "Search", "Multimedia", "More Games & Programs" })
					Press(run, port, "Down", entry);
				Press(run, port, "Return", "Themes");
				Press(run, port, "Down", "Statistics");
				Press(run, port, "Down", "Weather");
				run.Key("Return");
				run.WaitFor(() => feeds.Requests.Contains("/weather?q=Paris&units=metric"), 20, "the weather was not asked for: " + feeds.Requests);
				// The icon of the conditions the stand-in gave is on the screen.
				run.WaitFor(() => YellowPixels() > 500, 10, "the conditions' icon is not shown");
			}
		}
	}

	private static int YellowPixels()
	{
		int count = 0;
		using (var image = new Bitmap(1280, 1024))
		{
			using (Graphics graphics = Graphics.FromImage(image))
				graphics.CopyFromScreen(0, 0, 0, 0, image.Size);
			for (int y = 0; y < image.Height; y += 2)
				for (int x = 0; x < image.Width; x += 2)
				{
					Color pixel = image.GetPixel(x, y);
					if (pixel.R > 240 && pixel.G > 240 && pixel.B < 20) count++;
				}
		}
		return count;
	}

	[Fact]
	public void NewsPageListsTheFeedsAndAnItemsText()
	{
		using (var run = new ProgramRun())
		{
			run.Write("feeds/news/arcade.xml", "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Arcade News</title><description>d</description>" +
				"<item><title>High score broken</title><link>http://127.0.0.1/1</link><description>A new record.</description></item></channel></rss>");
			run.Write("feeds/news/broken.txt", "not a feed");
			run.Write("CONFIG/CustomMenu.ini", "[General]\nEnabled=True\n[ROOT]\nTitle=Main\nITEM_1=14,News\n");
			int port = ProgramRun.FreePort();
			using (var feeds = new Feeds(run))
			{
				string news = "http://127.0.0.1:" + feeds.Port + "/news/";
				run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\n[GameExTender]\nEnabled=True\nport=" + port + "\n[news]\nURL_1=" + news + "broken.txt\nURL_2=" + news + "arcade.xml\n");
				Start(run);
				run.Key("Return");
				run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Arcade News", 20, "the news feed is not listed");
				// A feed address that answers no XML: the code's own message, and the other feeds still listed.
				Assert.Contains("News Reader: Error Downloading Feed: " + news + "broken.txt", run.Log);
				System.Threading.Thread.Sleep(1500);
				run.Key("Return");
				run.WaitFor(() => ProgramRun.Get(port, "getinfo").Trim() == "High score broken", 20, "the feed's items are not shown");
			}
		}
	}

	[Fact]
	public void AFeedsVideoPlaysInTheEmbeddedPlayerAndTheItemsComeBack()
	{
		using (var run = new ProgramRun())
		{
			run.Write("feeds/news/videos.xml", "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Arcade Videos</title><description>d</description>" +
				"<item><title>Longplay</title><link>http://127.0.0.1/longplay.mp4</link><description>All levels.</description></item></channel></rss>");
			run.Write("CONFIG/CustomMenu.ini", "[General]\nEnabled=True\n[ROOT]\nTitle=Main\nITEM_1=14,News\n");
			int port = ProgramRun.FreePort();
			run.Variables["WMPLIB_RECORD"] = run.PathOf("player.txt");
			using (var feeds = new Feeds(run))
			{
				run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\n[GameExTender]\nEnabled=True\nport=" + port + "\n[news]\nURL_1=http://127.0.0.1:" + feeds.Port + "/news/videos.xml\n");
				Start(run);
				run.Key("Return");
				run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Arcade Videos", 20, "the video feed is not listed");
				System.Threading.Thread.Sleep(1500);
				run.Key("Return");
				run.WaitFor(() => ProgramRun.Get(port, "getinfo").Trim() == "Longplay", 20, "the feed's items are not shown");
				System.Threading.Thread.Sleep(1500);
				run.Key("Return");
				run.WaitFor(() => File.Exists(run.PathOf("player.txt")) && File.ReadAllText(run.PathOf("player.txt")).Contains("play"), 20, "the video was not played");
				Assert.StartsWith("URL http://127.0.0.1/longplay.mp4\nplay\n", File.ReadAllText(run.PathOf("player.txt")));
				run.Key("Escape");
				run.WaitFor(() => run.Log.Contains("Video Stopped"), 10, "the video did not stop");
				run.WaitFor(() => ProgramRun.Get(port, "getinfo").Trim() == "Longplay", 20, "the feed's items did not come back");
			}
		}
	}
}
