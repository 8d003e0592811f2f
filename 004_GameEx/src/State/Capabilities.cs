/// <summary>The jukebox's modes: a = JukeQueueMode, f = JukeBoxMode 0 (the media player's own list);
/// b, c, d and g are set and tested by the jukebox's load and queue steps.</summary>
internal static class Capabilities
{
	public static int a;
	public static int b;
	public static bool c;
	public static bool d;
	public static bool f;
	public static bool g;
}
