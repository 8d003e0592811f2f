/// <summary>
/// The names the program calls BoolParser's helpers by.
/// </summary>
internal partial class BoolParser
{
	/// <summary>Set by nothing in the code at hand, so it stays false.</summary>
	public static bool caf;
	/// <summary>Cleared when an emulator's list is loaded afresh or the emulator count changes.</summary>
	public static bool cah;
	/// <summary>Windows Vista or later (set at start).</summary>
	public static bool cai;
	/// <summary>Windows 7 or later: launch batch files switch to code page 65001 (set at start).</summary>
	public static bool caj;
	public static bool q;
	/// <summary>B name (MainForm.UpdateOverlay.cs:16, the overlay fade waits while it is set); its A twin is not found and nothing sets it.</summary>
	public static bool o;
	public static bool OverlayActive { get => caf; set => caf = value; }
	public static bool AbortCheckEnabled;
	public static bool IdleBlocked;
	public static bool ListUploadCurrent { get => cah; set => cah = value; }
	public static bool UseUnicode { get => caj; set => caj = value; }

	/// <summary>Runs under Wine: Unix paths reach it as z:\ and some Windows-only parts stay off.</summary>
	public static bool h()
	{
		using (Microsoft.Win32.RegistryKey wine = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Wine"))
		{
			return wine != null;
		}
	}

	public static bool IsWine() => h();
	public static bool IsUnixHost() => h();
	public static bool HiScoresDisabled() => h();
	public static bool j() => IsRemoteSession();
	/// <summary>MainForm.cs skips the DirectInput pads and MainForm.DownloadMedia.cs the wide-text scan when it holds.</summary>
	public static bool b() => IsDisabled();
	/// <summary>MainForm.RebuildAppList.cs's Media Center link path (both branches build the same one).</summary>
	public static bool d() => IsUnsupported();
	public static void dha() => ConfigureItemTable();
	public static int ToInt(bool value) => BoolToInt(value);
	/// <summary>Touch input is there (Windows 8 or later, or a digitizer reported).</summary>
	public static bool a() => IsWindows8OrLater();
	public static bool dgx(string value) => ParseBooleanText(value);
	public static bool Parse(string value) => ParseBooleanText(value);
	public static int a(string command, short windowStyle, bool waitForExit) => StartProcess(command, windowStyle, waitForExit);
	public static int Shell(string command, short windowStyle, bool waitForExit) => StartProcess(command, windowStyle, waitForExit);
	public static void RunCommand(string command, short windowStyle, bool waitForExit) => StartProcess(command, windowStyle, waitForExit);
	public static string a(string text, string search, string replacement) => ReplaceAllOccurrences(text, search, replacement);
	public static string ReplaceText(string text, string search, string replacement) => ReplaceAllOccurrences(text, search, replacement);
	public static double a(string value) => ParseDoubleOrZeroInvariant(value);
	public static double ToDouble(string value) => ParseDoubleOrZeroInvariant(value);
	public static double ToDouble(object value) => ParseDoubleOrZeroInvariant(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
	public static string b(int emulatorIndex, string fileName, string gameName) => BuildRegionSuffix(emulatorIndex, fileName, gameName);
	public static string c(string text) => StripPathSymbols(text);
	public static string d(string text) => StripNameSymbols(text);
	public static string dgw(string text) => StripFileNameSymbols(text);
}

/// <summary>BoolParser under build B's name and letters.</summary>
internal sealed class ConfigParser : BoolParser
{
	public static bool cag { get => caf; set => caf = value; }
	public static bool cak { get => caj; set => caj = value; }
	public static string dha(string text) => StripPathSymbols(text);
	public static bool dgz(string value) => ParseBooleanText(value);
	public static bool ToBool(string value) => ParseBooleanText(value);
	public static bool SecondSystemDirStatic(string value) => ParseBooleanText(value);
	public static string Replace(string text, string search, string replacement) => ReplaceAllOccurrences(text, search, replacement);
	/// <summary>Banner.Uplay.cs's name of c: the Uplay key, as MainForm.StoreLibrary.cs makes it from the same title.</summary>
	public static string CleanTitle(string text) => StripPathSymbols(text);
}
