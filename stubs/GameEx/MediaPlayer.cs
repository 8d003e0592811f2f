// Stand-in for the screen recorder that makes a game's video snap (the .mp4 in the emulator's video folder) while
// the game runs: a(path, loop) (readable: Play) starts the recording thread cdh, which runs until h is set. No
// screen capture or encoder is here: the thread keeps the file it was asked to record and writes nothing.
// VideoPlayer is build B's name (its thread cdj). Compiled into GameEx (004_GameEx/GameEx.csproj links it).
using System.Threading;

internal class MediaPlayer
{
	protected MediaPlayer()
	{
	}

	/// <summary>Set to end the recording.</summary>
	public static volatile bool h;
	public static Thread cdh;
	/// <summary>The file last asked for.</summary>
	public static string RecordingPath = "";

	public static void a(string path, bool loop)
	{
		RecordingPath = path ?? "";
		cdh = new Thread(() =>
		{
			while (!h)
				Thread.Sleep(50);
		}) { IsBackground = true };
		cdh.Start();
	}

	public static void Play(string path, bool loop) => a(path, loop);
}

internal class VideoPlayer : MediaPlayer
{
	protected VideoPlayer()
	{
	}

	// B name
	public static Thread cdj { get => cdh; set => cdh = value; }
}
