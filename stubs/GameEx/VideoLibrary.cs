// Stand-in for the front-end's native video DLL (the "Video/MNG DLL's" it initialises at start), which plays a
// snap video (.mng and the like) into a window and copies its frames into a page. No such decoder is here: the
// stand-in keeps what it is asked to open and whether it plays, reports no picture size and copies no frame.
// Compiled into GameEx (004_GameEx/GameEx.csproj links it).
using System;

internal static class VideoLibrary
{
	/// <summary>The size of the open video (c width, d height).</summary>
	public struct adj
	{
		public int c;
		public int d;
	}

	static bool initialised, playing;

	/// <summary>The video last opened, the window it plays in and whether with sound.</summary>
	public static string OpenedPath = "";
	public static IntPtr Window;
	public static bool WithSound;

	/// <summary>Initialises the player.</summary>
	public static void f() => initialised = true;

	/// <summary>1 when the player is ready.</summary>
	public static int a(bool wait) => initialised ? 1 : 0;

	/// <summary>Opens a video into a window.</summary>
	public static void a(string path, IntPtr window, bool sound, bool loop)
	{
		OpenedPath = path ?? "";
		Window = window;
		WithSound = sound;
	}

	/// <summary>Starts the opened video.</summary>
	public static void dio() => playing = OpenedPath != "";

	/// <summary>1 while a video plays.</summary>
	public static int c() => playing ? 1 : 0;

	/// <summary>Stops the video.</summary>
	public static void d() => playing = false;

	/// <summary>Closes the player.</summary>
	public static void g()
	{
		playing = false;
		OpenedPath = "";
		initialised = false;
	}

	public static adj b() => new adj();

	/// <summary>Copies the current frame into the page; 0: no frame was copied.</summary>
	public static int a(ref PageImage page, int width, int height, byte alpha, bool flip, bool release) => 0;

	/// <summary>Sends keys to the program in front: each is pressed in turn, then all are released.</summary>
	public static void f(byte[] keys, bool extended)
	{
		foreach (byte key in keys)
			KeySender.a(1, key, false, extended);
		for (int i = keys.Length - 1; i >= 0; i--)
			KeySender.a(1, keys[i], true, extended);
	}
}
