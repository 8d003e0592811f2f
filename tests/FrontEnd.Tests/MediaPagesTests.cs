using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// The media pages under Multimedia on the start menu, run as the user runs them.
public class MediaPagesTests
{
	// The keys typed, a page loading after each ENTER (its pictures and players keep the screen changing, so no settle
	// of the screen is waited for; 1.5 s was too short on a busy machine).
	internal static void Keys(ProgramRun run, params string[] keys)
	{
		foreach (string key in keys)
		{
			run.Key(key);
			if (key == "Return")
				Thread.Sleep(2500);
		}
	}

	private static ProgramRun Start(string ini)
	{
		var run = new ProgramRun();
		run.Write("CONFIG/GameEx.ini", ini.Replace("{run}", run.Folder));
		return run;
	}

	// Multimedia's entries follow the start menu's MAME, Favorites, Search.
	private static void OpenMultimedia(ProgramRun run)
	{
		run.Start();
		// The start page's list is loaded a few seconds after the main loop (later on a busy machine): keys before it are lost.
		run.WaitFor(() => run.Log.Contains("Attempting to load game list"), 30, "the start list was not loaded");
		GameListTests.Settle(run, null);
		Keys(run, "Down", "Down", "Down", "Return");
	}

	[Fact]
	public void MoviesAreListedFromTheMovieDatabaseAndOnePlaysInThePlayer()
	{
		using (ProgramRun run = Start("[General]\nVideoPath={run}/VIDEOS\n"))
		{
			Directory.CreateDirectory(run.PathOf("VIDEOS"));
			File.WriteAllText(run.PathOf("VIDEOS/Alien.avi"), "");
			File.WriteAllText(run.PathOf("VIDEOS/Brazil.mkv"), "");
			using (var db = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/moviesv3.db3")))
			{
				db.Open();
				var command = db.CreateCommand();
				command.CommandText = "CREATE TABLE IF NOT EXISTS MOVIES (NAME TEXT, filepath TEXT, yr TEXT, genre TEXT, Description TEXT);"
					+ "INSERT INTO MOVIES VALUES ('Alien', @a, '1979', 'Horror', 'In space.'), ('Brazil', @b, '1985', 'Comedy', 'A clerk.');"
					+ "INSERT INTO MOVIES VALUES ('Elsewhere', '/nowhere/Elsewhere.avi', '1990', 'Drama', 'Not in a video folder.')";
				var a = command.CreateParameter(); a.ParameterName = "@a"; a.Value = run.PathOf("VIDEOS/Alien.avi"); command.Parameters.Add(a);
				var b = command.CreateParameter(); b.ParameterName = "@b"; b.Value = run.PathOf("VIDEOS/Brazil.mkv"); command.Parameters.Add(b);
				command.ExecuteNonQuery();
			}
			string record = run.PathOf("player.txt");
			Environment.SetEnvironmentVariable("WMPLIB_RECORD", record);
			try
			{
				OpenMultimedia(run);
			}
			finally
			{
				Environment.SetEnvironmentVariable("WMPLIB_RECORD", null);
			}
			// JukeBox, Karaoke, Movies: its categories, Titles, the second title (Brazil), its page, Play Video.
			Keys(run, "Down", "Down", "Return", "Return", "Down", "Return", "Return");
			run.WaitFor(() => File.Exists(record) && File.ReadAllText(record).Contains("play"), 20, "nothing played");
			Assert.Contains("Playing Video: ", run.Log);
			Assert.StartsWith("URL " + run.PathOf("VIDEOS/Brazil.mkv") + "\nplay\n", File.ReadAllText(record));
			Keys(run, "Escape");
			run.WaitFor(() => run.Log.Contains("Video Stopped"), 10, "the video did not stop");
			Assert.EndsWith("stop\nURL \n", File.ReadAllText(record));
		}
	}

	[Fact]
	public void PicturesAreBrowsedAndShownFullScreen()
	{
		using (ProgramRun run = Start("[Pictures]\nPicturesEnabled=True\nPaths={run}/PICS\n"))
		{
			Directory.CreateDirectory(run.PathOf("PICS"));
			foreach (string name in new[] { "a", "b" })
				using (var picture = new System.Drawing.Bitmap(40, 30))
					picture.Save(run.PathOf("PICS/" + name + ".png"));
			OpenMultimedia(run);
			// JukeBox, Karaoke, Movies, Pictures: the folder (after Browse all), its first picture, the next one.
			Keys(run, "Down", "Down", "Down", "Return", "Down", "Return", "Return");
			run.WaitFor(() => run.Log.Contains("Showing Picture: " + run.PathOf("PICS/a.png")), 10, "no picture shown");
			Keys(run, "Right");
			run.WaitFor(() => run.Log.Contains("Showing Picture: " + run.PathOf("PICS/b.png")), 10, "RIGHT did not show the next picture");
		}
	}

	// A PDF of two pages, each a filled square.
	internal static string Pdf()
	{
		string[] objects =
		{
			"<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >>",
			"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 300] /Contents 5 0 R >>",
			"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 300] /Contents 5 0 R >>",
			"<< /Length 26 >>\nstream\n20 20 160 260 re f\nendstream"
		};
		var pdf = new System.Text.StringBuilder("%PDF-1.4\n");
		var offsets = new System.Collections.Generic.List<int>();
		for (int i = 0; i < objects.Length; i++)
		{
			offsets.Add(pdf.Length);
			pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
		}
		int xref = pdf.Length;
		pdf.Append("xref\n0 6\n0000000000 65535 f \n");
		foreach (int offset in offsets)
			pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
		return pdf.Append("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n").ToString();
	}

	[Fact]
	public void APdfBooksPagesAreShownUntilBackAndADamagedOneOpensNothing()
	{
		using (ProgramRun run = Start("[ebook]\nEnabled=True\nPaths={run}/BOOKS\n"))
		{
			Directory.CreateDirectory(run.PathOf("BOOKS"));
			File.WriteAllText(run.PathOf("BOOKS/Broken.pdf"), "not a pdf");
			File.WriteAllText(run.PathOf("BOOKS/Manual.pdf"), Pdf());
			OpenMultimedia(run);
			// JukeBox, Karaoke, Movies, eBooks: the folder (after Browse all), Broken.pdf.
			Keys(run, "Down", "Down", "Down", "Return", "Down", "Return", "Return");
			run.WaitFor(() => run.Log.Contains("Error viewing ebooks/comics"), 10, "the damaged PDF was not refused");
			Keys(run, "Down", "Return");
			run.WaitFor(() => run.Log.Contains("Opening eBook: " + run.PathOf("BOOKS/Manual.pdf") + " (2 pages)"), 10, "the PDF was not opened");
			Assert.True(File.Exists(run.PathOf("DATA/tmppdf-1.png")) && File.Exists(run.PathOf("DATA/tmppdf-2.png")));
			Keys(run, "Next", "Escape");
			run.WaitFor(() => !File.Exists(run.PathOf("DATA/tmppdf-1.png")), 10, "BACK did not close the viewer");
			Thread.Sleep(1500);
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.Log, "Opening eBook: .*Manual"));
		}
	}

	// A small media server on this machine: its description (with an icon) and a ContentDirectory whose root holds the
	// folder Films (id 1) with one video, and whose pictures folder (id 3) holds two pictures it serves (a.png, b.png).
	// It answers each Browse from the ObjectID asked for.
	internal static System.Net.HttpListener MediaServer(int port, System.Collections.Generic.List<string> browsed)
	{
		var listener = new System.Net.HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				System.Net.HttpListenerContext context;
				try { context = listener.GetContext(); } catch (Exception) { return; }
				string answer = "<root xmlns=\"urn:schemas-upnp-org:device-1-0\"><device><deviceType>urn:schemas-upnp-org:device:MediaServer:1</deviceType>"
					+ "<friendlyName>Den</friendlyName><iconList><icon><mimetype>image/jpeg</mimetype><url>/icon.jpg</url></icon></iconList><serviceList><service><serviceType>urn:schemas-upnp-org:service:ContentDirectory:1</serviceType>"
					+ "<controlURL>/control</controlURL></service></serviceList></device></root>";
				if (context.Request.HttpMethod == "POST")
				{
					string id = System.Xml.Linq.XElement.Parse(new StreamReader(context.Request.InputStream).ReadToEnd()).Descendants("ObjectID").First().Value;
					browsed.Add(id);
					string children = id == "0" ? "<container id=\"1\" parentID=\"0\"><dc:title>Films</dc:title><upnp:class>object.container</upnp:class></container>"
						: id == "1" ? "<item id=\"11\" parentID=\"1\"><dc:title>Clip.mp4</dc:title><upnp:class>object.item.videoItem</upnp:class><res>http://127.0.0.1:" + port + "/clip.mp4</res></item>"
						: id == "3" ? string.Concat(new[] { "a", "b" }.Select(name => "<item id=\"3" + name + "\" parentID=\"3\"><dc:title>" + name + ".png</dc:title><upnp:class>object.item.imageItem.photo</upnp:class><res>http://127.0.0.1:" + port + "/" + name + ".png</res></item>")) : "";
					string didl = "<DIDL-Lite xmlns=\"urn:schemas-upnp-org:metadata-1-0/DIDL-Lite/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:upnp=\"urn:schemas-upnp-org:metadata-1-0/upnp/\">" + children + "</DIDL-Lite>";
					answer = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><u:BrowseResponse xmlns:u=\"urn:schemas-upnp-org:service:ContentDirectory:1\"><Result>"
						+ System.Security.SecurityElement.Escape(didl) + "</Result><NumberReturned>1</NumberReturned><TotalMatches>1</TotalMatches><UpdateID>1</UpdateID></u:BrowseResponse></s:Body></s:Envelope>";
				}
				byte[] body = System.Text.Encoding.UTF8.GetBytes(answer);
				if (context.Request.Url.AbsolutePath.EndsWith(".png"))
					using (var picture = new System.Drawing.Bitmap(40, 30))
					using (var png = new MemoryStream())
					{
						picture.Save(png, System.Drawing.Imaging.ImageFormat.Png);
						body = png.ToArray();
					}
				context.Response.ContentType = "text/xml";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	[Fact]
	public void AMediaServerOnThisMachineIsFoundBrowsedAndItsVideoPlayed()
	{
		var browsed = new System.Collections.Generic.List<string>();
		int port = new Random().Next(20000, 40000);
		using (System.Net.HttpListener server = MediaServer(port, browsed))
		using (ProgramRun run = Start("[General]\nShowVideos=True\n"))
		{
			string record = run.PathOf("player.txt");
			Environment.SetEnvironmentVariable("WMPLIB_RECORD", record);
			Environment.SetEnvironmentVariable("UPNPLIB_DEVICES", "http://127.0.0.1:" + port + "/description.xml");
			try
			{
				OpenMultimedia(run);
			}
			finally
			{
				Environment.SetEnvironmentVariable("WMPLIB_RECORD", null);
				Environment.SetEnvironmentVariable("UPNPLIB_DEVICES", null);
			}
			// JukeBox, Karaoke, Videos: the server (after Browse all), its folder Films, the video, its page, Play Video.
			Keys(run, "Down", "Down", "Return", "Down", "Return", "Return", "Return", "Return");
			run.WaitFor(() => File.Exists(record), 20, "nothing played");
			Assert.Equal(new[] { "2", "0", "1" }, browsed);
			Assert.StartsWith("URL http://127.0.0.1:" + port + "/clip.mp4\nplay\n", File.ReadAllText(record));
		}
	}

	[Fact]
	public void TheTunersAndTheEnabledIptvChannelsAreListedAndOnePlaysInThePlayer()
	{
		using (ProgramRun run = Start("[IPTV]\nenabled_1=False\nname_1=Off\nurl_1=http://127.0.0.1/off.ts\nenabled_2=True\nname_2=News\nurl_2=http://127.0.0.1/news.m3u8\n"))
		{
			run.Write("DATA/TV/TVChannels.xml", "<TVChannels><Channel Name=\"One\" Url=\"hdhomerun://tuner/ch1\"/></TVChannels>");
			run.Variables["WMPLIB_RECORD"] = run.PathOf("player.txt");
			OpenMultimedia(run);
			// JukeBox, Karaoke, Movies, TV: the tuner's channel One, the IPTV channel News.
			Keys(run, "Down", "Down", "Down", "Return", "Down", "Return");
			run.WaitFor(() => File.Exists(run.PathOf("player.txt")), 20, "nothing played");
			Assert.StartsWith("URL http://127.0.0.1/news.m3u8\nplay\n", File.ReadAllText(run.PathOf("player.txt")));
		}
	}

	// Mono gives the Menu key no key code and custominput.ini maps no key to MENU: the web remote's control=MENU sends it.
	[Fact]
	public void MenuOnABookmarkedDvdOpensItsResumePage()
	{
		int port = ProgramRun.FreePort();
		using (ProgramRun run = Start("[General]\nVideoPath={run}/VIDEOS\nShowAllGames=False\n[dvd]\nEnableDVDDisk=True\n[GameExTender]\nEnabled=True\nport=" + port + "\n"))
		{
			Directory.CreateDirectory(run.PathOf("VIDEOS/Film/VIDEO_TS"));
			run.Write("DATA/DVDBOOKMARKS/Film.bmk", "");
			FeedsRemoteTests.Start(run);
			foreach (string entry in new[] { "Favorites", "Search", "Multimedia" })
				FeedsRemoteTests.Press(run, port, "Down", entry);
			// JukeBox, Karaoke, Movies, DVD's on Hard Disk: the DVD Film, then MENU on it once the page is still.
			FeedsRemoteTests.Press(run, port, ("Return", "JukeBox"), ("Down", "Karaoke"), ("Down", "Movies"), ("Down", "DVD's on Hard Disk"), ("Return", "Film"));
			GameListTests.Settle(run, null);
			ProgramRun.Get(port, "gameexcmd?control=MENU");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Resume DVD", 20, "MENU did not open the resume page");
		}
	}
}
