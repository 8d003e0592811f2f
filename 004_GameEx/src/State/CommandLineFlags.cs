/// <summary>
/// The launch flags: e = a single game runs straight from the command line (f is its entry, whose s is
/// "[EMU]", "[DAPHNE]" or "[APP]" and u the emulator), c = the alternate emulator chosen for the launch
/// (0 none; readable files call it AlternateEmulator), d = the launch's help text has been handled.
/// </summary>
internal class CommandLineFlags
{
	public static bool e;
	public static int c;
	public static bool d;
	public static GameList.GameEntry f;
	public static bool ControlPanelActive { get => e; set => e = value; }
	public static bool MatchPending;

	public static int AlternateEmulator { get => c; set => c = value; }
}

/// <summary>B name of CommandLineFlags; a = the program started after a log-off (login.exe).</summary>
internal sealed class Flags : CommandLineFlags
{
	public static string a;
}
