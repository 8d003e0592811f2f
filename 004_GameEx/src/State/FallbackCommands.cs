/// <summary>
/// The internet radio station that plays: e its title ("LOADING" while it opens), f the stream's path;
/// a, b, c, d what the opening thread is handed (path, play, and two cleared values). Categories is the
/// sorted station genre list. Build A calls this class RadioState.
/// </summary>
internal class FallbackCommands
{
	public static string e = "";
	public static string f = "";
	public static string a = "";
	public static bool b;
	public static string c = "";
	public static int d;
	public static string[] Categories;

	public static string Title { get => e; set => e = value; }
	public static string Detail { get => f; set => f = value; }
	public static string StationName { get => e; set => e = value; }
	public static string StationUrl { get => f; set => f = value; }
	public static string CurrentStation { get => e; set => e = value; }
}

/// <summary>Build A's name of FallbackCommands.</summary>
internal sealed class RadioState : FallbackCommands
{
}
