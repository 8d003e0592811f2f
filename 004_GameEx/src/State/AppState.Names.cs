using ShowLog;
using System.Windows.Forms;

/// <summary>
/// AppState members that are not plain generated fields: the registry reader (011's CRegistry; the
/// A name RegistryReader, the readable Registry and RegistryStore are one instance), the main ini
/// reader, the B-build names of A's fields (cat = car, op = oo, dr = dq; see GameEx.csproj), and the
/// readable names the joined helper classes use.
/// </summary>
internal sealed partial class AppState
{
    public static CRegistry RegistryReader = new CRegistry();
    public static CRegistry Registry { get => RegistryReader; set => RegistryReader = value; }
    public static CRegistry RegistryStore { get => RegistryReader; set => RegistryReader = value; }
    /// <summary>The main window (MainForm once it is built).</summary>
    public static Form m;
    /// <summary>CONFIG\GameEx.ini as read by ConfigReader (AppState.be holds the same file).</summary>
    public static IniFile IniReader;
    public static string cat { get => car; set => car = value; }
    public static string AppPath { get => car; set => car = value; }
    public static string AppFolder { get => car; set => car = value; }
    public static int op { get => oo; set => oo = value; }
    public static int dr { get => dq; set => dq = value; }
    /// <summary>The program's LOG\ folder, with a trailing separator.</summary>
    public static string LogDirectory = "";
    public static string ArtworkDirectory = "";
    public static string PanelSubtitle = "";
    public static bool IsTaskbarHidden;
}
