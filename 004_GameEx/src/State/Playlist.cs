/// <summary>
/// The jukebox's track lists. Slot 0 is never filled; the loaders start at 1. k holds the paths that play
/// (written to DATA\Playlist.txt), b the entries in play order (shuffled with k), f the full list in load
/// order; g, c and l are the first-load snapshots of f, b and k that a reload restores.
/// Build A calls this class AlbumList (its element AlbumTrack); build B and the readable files Playlist.
/// </summary>
internal class Playlist
{
	/// <summary>One track. Build A's title field is bzs, build B's bzt.</summary>
	public struct PlaylistEntry
	{
		public string b;
		public string c;
		public string e;
		public string f;
		public string g;
		public string bzs;

		/// <summary>B name of bzs.</summary>
		public string bzt { get => bzs; set => bzs = value; }
		public string Title { get => bzs; set => bzs = value; }
		public string Artist { get => b; set => b = value; }
		public string Album { get => c; set => c = value; }
		public string Genre { get => e; set => e = value; }
		public string Path { get => f; set => f = value; }
		public string Track { get => g; set => g = value; }
	}

	public static string[] k = new string[1]; // the list draws read it before any load
	public static PlaylistEntry[] b = new PlaylistEntry[1];
	public static PlaylistEntry[] f = new PlaylistEntry[1];
	public static PlaylistEntry[] g;
	public static PlaylistEntry[] c;
	public static string[] l;
	/// <summary>The playing slot (0 before the first track, -1 to restart at row 1).</summary>
	public static int n;
	/// <summary>Where the list came from: "WM" (music folder or iTunes), "CD", "AddIn", "Emu" or "".</summary>
	public static string i;
	/// <summary>The music folder last scanned (LastMusicPath).</summary>
	public static string j;
	/// <summary>Read by the queue step (MainForm.SelectCommands.cs); nothing in these files sets it.</summary>
	public static bool o;
	/// <summary>Shuffle the list after a load.</summary>
	public static bool r;
	/// <summary>A CD's third list (build B; nothing in build A uses it).</summary>
	public static PlaylistEntry[] bzs = new PlaylistEntry[1];

	public static string[] Files { get => k; set => k = value; }
	public static PlaylistEntry[] Entries { get => b; set => b = value; }
	public static PlaylistEntry[] Library { get => f; set => f = value; }
	public static PlaylistEntry[] Shuffled { get => bzs; set => bzs = value; }
	public static int Position { get => n; set => n = value; }
	public static string Origin { get => i; set => i = value; }
	public static bool Shuffle { get => r; set => r = value; }
}

/// <summary>Build A's name of Playlist.</summary>
internal sealed class AlbumList : Playlist
{
}
