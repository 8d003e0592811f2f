/// <summary>
/// The small flag holders the program sets and tests; each field is what its callers make of it.
/// </summary>
internal static class BezelFlags
{
	public static bool brn;
	public static bool bro;
	public static bool Extracting { get => brn; set => brn = value; }
	public static bool Compressing { get => bro; set => bro = value; }
}

/// <summary>The in-game menu: a = leave it (resume), b = record video, c = exit the game; d = check analog sticks.</summary>
internal static class ExitFlags
{
	public static bool a;
	public static bool b;
	public static bool c;
	public static bool d;
}

internal static class FlagHolder
{
	public static bool a;
}

/// <summary>Set for JukeBoxMode 4.</summary>
internal static class JukeboxQueue
{
	public static bool a;
}

/// <summary>Set for JukeBoxMode 1, 3 and 4 (the jukebox is on).</summary>
internal static class OptionFlags
{
	public static bool a;
}

/// <summary>The YouTube page is on.</summary>
internal static class MediaFlags
{
	public static bool a;
}

internal static class ScreenLock
{
	public static bool a;
}

/// <summary>a: AutoUpdate is on.</summary>
internal static class UpdateState
{
	public static bool a;
	public static bool b;
	public static bool c;
}

/// <summary>IniReader: DATA\controls.ini (the control panel entries per game), opened at start when cpenabled is on.</summary>
internal static class Config
{
	public static IniFile IniReader;
	public static bool a;
}
