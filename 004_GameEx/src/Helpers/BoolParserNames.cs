/// <summary>
/// The names the program calls BoolParser's helpers by.
/// </summary>
internal partial class BoolParser
{
	public static bool dgx(string value) => ParseBooleanText(value);
	public static bool Parse(string value) => ParseBooleanText(value);
	public static int a(string command, short windowStyle, bool waitForExit) => StartProcess(command, windowStyle, waitForExit);
	public static int Shell(string command, short windowStyle, bool waitForExit) => StartProcess(command, windowStyle, waitForExit);
	public static void RunCommand(string command, short windowStyle, bool waitForExit) => StartProcess(command, windowStyle, waitForExit);
	public static string a(string text, string search, string replacement) => ReplaceAllOccurrences(text, search, replacement);
	public static string ReplaceText(string text, string search, string replacement) => ReplaceAllOccurrences(text, search, replacement);
	public static double a(string value) => ParseDoubleOrZeroInvariant(value);
	public static double ToDouble(string value) => ParseDoubleOrZeroInvariant(value);
	public static string b(int emulatorIndex, string fileName, string gameName) => BuildRegionSuffix(emulatorIndex, fileName, gameName);
	public static string c(string text) => StripPathSymbols(text);
	public static string d(string text) => StripNameSymbols(text);
	public static string dgw(string text) => StripFileNameSymbols(text);
}

/// <summary>BoolParser under build B's name and letters.</summary>
internal sealed class ConfigParser : BoolParser
{
	public static bool dgz(string value) => ParseBooleanText(value);
	public static bool ToBool(string value) => ParseBooleanText(value);
	public static string Replace(string text, string search, string replacement) => ReplaceAllOccurrences(text, search, replacement);
}
