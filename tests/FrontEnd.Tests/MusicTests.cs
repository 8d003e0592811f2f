/*
 * Drives the jukebox, radio and game-launch features, writing test WAV files with ID3v1 tags into
 * a temp folder. Playback is checked through the record file named by BASS_RECORD, which gets a
 * line per stream action such as "play <path>" or "stop <path>". Start writes the config, launches
 * the program and waits for it to settle. Tests take the record's length before a key and search
 * only the text after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// The music jobs as the user runs them from the start menu (Multimedia: JukeBox, Karaoke, Movies, Radio), with the
// BASS stand-in recording the streams it opens and plays (BASS_RECORD).
public class MusicTests
{
	// A one-second WAV file (8 kHz mono) with an ID3v1 tag.
	internal static void WriteTrack(string path, string title, string artist, string album, int seconds = 1)
	{
		// Writes a PCM WAV: a RIFF size of 36 plus the data bytes, then a 16-byte fmt chunk
		// (format 1, mono, 8000 Hz, 16000 bytes per second, block align 2, 16 bits). The data
		// chunk holds 16000 silent bytes per second, so one second gives a RIFF size of 16036 and
		// sixty seconds give 960036.
		var data = new MemoryStream();
		var writer = new BinaryWriter(data);
		writer.Write(Encoding.ASCII.GetBytes("RIFF"));
		writer.Write(36 + 16000 * seconds);
		writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		writer.Write(16);
		writer.Write((short)1);
		writer.Write((short)1);
		writer.Write(8000);
		writer.Write(16000);
		writer.Write((short)2);
		writer.Write((short)16);
		writer.Write(Encoding.ASCII.GetBytes("data"));
		writer.Write(16000 * seconds);
		writer.Write(new byte[16000 * seconds]);
		// The ID3v1 tag goes after the data chunk and is not counted in the RIFF sizes. "TAG" plus
		// three 30-byte fields make 93 bytes, 34 zeros follow, and the last byte is the genre, for
		// 128 in all. A field longer than 30 characters is not cut off and would push the tag past
		// 128 bytes.
		writer.Write(Encoding.ASCII.GetBytes("TAG"));
		foreach (string field in new[] { title, artist, album })
			writer.Write(Encoding.ASCII.GetBytes(field.PadRight(30, '\0')));
		writer.Write(new byte[34]);
		writer.Write((byte)12);
		File.WriteAllBytes(path, data.ToArray());
	}

	/// <summary>
	/// This returns "" until the first stream is opened, so the waits and Substring(before) work
	/// from the start.
	/// </summary>
	static string Record(ProgramRun run) => File.Exists(run.PathOf("bass.txt")) ? File.ReadAllText(run.PathOf("bass.txt")) : "";

	static ProgramRun Start(string ini)
	{
		var run = new ProgramRun();
		run.Variables["BASS_RECORD"] = run.PathOf("bass.txt");
		// Caller lines go into [General] unless they open their own section, as the radio test
		// does.
		run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nJukeBoxMode=1\n" + ini);
		run.Start();
		GameListTests.Settle(run, null);
		return run;
	}

	[Fact]
	public void JukeboxListsTheFolderAndPlaysTheQueueTrackAfterTrack()
	{
		string music = Path.Combine(Path.GetTempPath(), "gameex-music-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(music);
		try
		{
			WriteTrack(Path.Combine(music, "a.wav"), "Alpha Song", "Ann", "First");
			WriteTrack(Path.Combine(music, "b.wav"), "Beta Song", "Bob", "Second");
			WriteTrack(Path.Combine(music, "c.wav"), "Gamma Song", "Ann", "First");
			using (ProgramRun run = Start("MusicPlayList=" + music + "\n"))
			{
				GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
				run.Key("Return");
				// The playlist has one line per track, so all three files must be listed before
				// the test goes on.
				run.WaitFor(() => File.Exists(run.PathOf("DATA/Playlist.txt")) && File.ReadAllLines(run.PathOf("DATA/Playlist.txt")).Length == 3, 30, "no playlist");
				string tags = File.ReadAllText(run.PathOf("DATA/JukeboxData.dat"));
				// Fields are split by "-||-", so this checks the title, artist and album read from
				// b.wav's ID3v1 tag.
				Assert.Contains("-||-Beta Song-||-Bob-||-Second-||-", tags);
				Assert.True(File.Exists(run.PathOf("DATA/JukeboxFiles.dat")));
				GameListTests.Settle(run, null);
				// Only plays after this offset count, which leaves out anything written before the
				// queue command.
				int before = Record(run).Length;
				run.Key("Return");
				// "Clear and Queue All": the list's three tracks play one after the other, in the list's order.
				run.WaitFor(() => Record(run).Substring(before).Split('\n').Count(line => line.StartsWith("play ")) >= 3, 30, "the queue did not play on");
				string[] played = Record(run).Substring(before).Split('\n').Where(line => line.StartsWith("play ")).Take(3).Select(line => Path.GetFileName(line.Trim())).ToArray();
				// Three different file names prove the tracks followed one another rather than one
				// repeating. The order is not checked.
				Assert.Equal(3, played.Distinct().Count());
				Assert.False(run.Exited);
			}
		}
		finally
		{
			Directory.Delete(music, true);
		}
	}

	[Fact]
	public void TheMusicStopsWhileAnApplicationRuns()
	{
		string music = Path.Combine(Path.GetTempPath(), "gameex-music-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(music);
		try
		{
			WriteTrack(Path.Combine(music, "long.wav"), "Long Song", "Ann", "First", 60);
			var run = new ProgramRun();
			using (run)
			{
				// The script waits two seconds before it writes app-ran.txt, so the track is still
				// playing while the application runs, and the file marks its end.
				File.WriteAllText(run.PathOf("app.sh"), "sleep 2\necho ran > \"" + run.PathOf("app-ran.txt") + "\"\n");
				run.Variables["BASS_RECORD"] = run.PathOf("bass.txt");
				run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nJukeBoxMode=1\nMusicPlayList=" + music + "\n[ExternalApplications]\nEnabled_1=True\n" +
					"Name_1=Tool\nPath_1=" + run.Folder + "\nCMD_1=sh " + run.PathOf("app.sh") + "\n");
				run.Start();
				GameListTests.Settle(run, null);
				GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
				run.Key("Return");
				run.WaitFor(() => File.Exists(run.PathOf("DATA/Playlist.txt")), 30, "no playlist");
				GameListTests.Settle(run, null);
				run.Key("Return");
				// The sixty-second track cannot end on its own before the application starts.
				run.WaitFor(() => Record(run).Contains("play " + Path.Combine(music, "long.wav")), 30, "the track did not play");
				// Back to the start menu (on Multimedia), More Games & Programs, the application.
				GameListTests.PageKeys(run, "Escape");
				GameListTests.PageKeys(run, "Escape");
				GameListTests.PageKeys(run, "Down", "Return");
				int before = Record(run).Length;
				run.Key("Return");
				run.WaitFor(() => File.Exists(run.PathOf("app-ran.txt")), 30, "the application did not run");
				// The stop has to be written after the offset taken just before the launch key.
				Assert.Contains("stop " + Path.Combine(music, "long.wav"), Record(run).Substring(before));
			}
		}
		finally
		{
			Directory.Delete(music, true);
		}
	}

	[Fact]
	public void TheMusicPlaysOnAfterAGame()
	{
		string music = Path.Combine(Path.GetTempPath(), "gameex-music-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(music);
		try
		{
			string track = Path.Combine(music, "long.wav");
			WriteTrack(track, "Long Song", "Ann", "First", 60);
			using (var run = new ProgramRun())
			{
				run.Variables["BASS_RECORD"] = run.PathOf("bass.txt");
				// The empty file is the system's only game. Its command, sleep 1, makes the launch
				// last about a second.
				run.Write("roms/Alpha Quest.zip", "");
				run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nShowGameInfoPage=False\nJukeBoxMode=1\nMusicPlayList=" + music +
					"\n[Emulator_1]\nTitleText=Console One\nEnabled=True\nRomPath=" + run.PathOf("roms") + "\nRomFilter=*.zip\nCommand=sleep 1\n");
				run.Start();
				GameListTests.Settle(run, null);
				// Multimedia, JukeBox, Clear and Queue All: the track plays.
				GameListTests.PageKeys(run, "Down", "Down", "Down", "Down", "Return");
				GameListTests.PageKeys(run, "Return");
				run.Key("Return");
				run.WaitFor(() => Record(run).Contains("play " + track), 30, "the track did not play");
				// Back to the start menu, Emulated Games, Console One, its game: the music stops while it runs, then plays on.
				GameListTests.PageKeys(run, "Escape");
				GameListTests.PageKeys(run, "Escape");
				GameListTests.PageKeys(run, "Up", "Up", "Up", "Return");
				GameListTests.PageKeys(run, "Down", "Down", "Return");
				int before = Record(run).Length;
				run.Key("Return");
				run.WaitFor(() => run.Log.Contains("Returning to GameEx"), 30, "the game did not run");
				// The stop and the restart of the same track must be adjacent lines, joined by the
				// platform's newline.
				run.WaitFor(() => Record(run).Substring(before).Contains("stop " + track + Environment.NewLine + "play " + track), 30, "the music did not play on");
			}
		}
		finally
		{
			Directory.Delete(music, true);
		}
	}

	[Fact]
	public void JukeboxOfAMissingFolderIsEmpty()
	{
		using (ProgramRun run = Start("MusicPlayList=/nonexistent/music\n"))
		{
			GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
			run.Key("Return");
			// This log line marks the end of the load, and the two-second pause gives any later
			// failure time to show.
			run.WaitFor(() => run.Log.Contains("Turning off Jukebox"), 30, "the load did not end");
			Thread.Sleep(2000);
			Assert.False(run.Exited);
			Assert.DoesNotContain("Consecutive Exceptions", run.Log);
			Assert.DoesNotContain("play ", Record(run));
		}
	}

	[Fact]
	public void RadioPlaysTheChosenStation()
	{
		// Port 0 lets the system choose a free loopback port, which is then read back for the
		// station's URL.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		int port = ((IPEndPoint)server.LocalEndpoint).Port;
		// For each connection, the background thread reads up to 4096 request bytes without
		// parsing them. It answers with an audio/mpeg header and 4096 bytes, then closes. Stop in
		// the finally block makes AcceptTcpClient throw a SocketException, which ends the loop.
		// IsBackground keeps the thread from holding the test process open.
		new Thread(() =>
		{
			try
			{
				while (true)
					using (TcpClient client = server.AcceptTcpClient())
					{
						NetworkStream stream = client.GetStream();
						stream.Read(new byte[4096], 0, 4096);
						byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: audio/mpeg\r\n\r\n" + new string('x', 4096));
						stream.Write(answer, 0, answer.Length);
					}
			}
			catch (SocketException)
			{
			}
		}) { IsBackground = true }.Start();
		try
		{
			string url = "http://127.0.0.1:" + port + "/live";
			using (ProgramRun run = Start("[Radio]\nRadioEnabled=True\nName_1=Test FM\nUrl_1=" + url + "\n"))
			{
				GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
				GameListTests.PageKeys(run, "Down", "Down", "Down", "Return");
				GameListTests.PageKeys(run, "Return");
				run.Key("Return");
				// The recorded URL must be the exact station address from the ini.
				run.WaitFor(() => Record(run).Contains("play " + url), 30, "the station did not play");
			}
		}
		finally
		{
			server.Stop();
		}
	}
}
