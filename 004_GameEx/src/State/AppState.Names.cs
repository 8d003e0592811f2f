using ShowLog;

/// <summary>
/// AppState members that are not plain generated fields: the registry reader (011's CRegistry; the
/// A name RegistryReader, the readable Registry and RegistryStore are one instance), the main ini
/// reader, the B-build names of A's fields (cat = car, op = oo, dr = dq, lw = lv; see GameEx.csproj), and the
/// readable names the joined helper classes use.
/// </summary>
internal sealed partial class AppState
{
    public static CRegistry RegistryReader = new CRegistry();
    public static CRegistry Registry { get => RegistryReader; set => RegistryReader = value; }
    public static CRegistry RegistryStore { get => RegistryReader; set => RegistryReader = value; }
    /// <summary>The main window (MainForm.c sets it).</summary>
    public static MainForm m;
    /// <summary>CONFIG\GameEx.ini (or the -config file): be in A, IniReader in the readable files and ConfigReader, Settings in others.</summary>
    public static IniFile IniReader { get => be; set => be = value; }
    public static IniFile Settings { get => be; set => be = value; }
    public static string cat { get => car; set => car = value; }
    public static string AppPath { get => car; set => car = value; }
    public static string AppFolder { get => car; set => car = value; }
    public static int op { get => oo; set => oo = value; }
    /// <summary>Build B's name of py, the focus (1 the caption row, 2 the list): HandleSelection's gate (pz 1) is RunLoop's (py 1),
    /// and ProcessNavigation's confirm gives the list the focus (pz 2), which the grid's keys (HandleNavigationKeys2) need.</summary>
    public static int pz { get => py; set => py = value; }
    public static ref int dr => ref dq; // ref-returning: build B passes it by ref (HandleHelper.bb(ref AppState.dr))
    public static bool lw { get => lv; set => lv = value; }
    /// <summary>The program's LOG\ folder, with a trailing separator.</summary>
    public static string LogDirectory = "";
    public static string ArtworkDirectory = "";
    public static string PanelSubtitle = "";
    /// <summary>The theme's ini is open (jh): ConfigReader reads a key there first, then in GameEx.ini.</summary>
    public static bool IsTaskbarHidden { get => jh; set => jh = value; }
    // Readable names MainForm uses that data.cs (the other version's AppState, not built) declares; its types and defaults.
    public static int ItemCount { get => oo; set => oo = value; }
    public static int SelectedIndex { get => oq; set => oq = value; }
    public static double Volume = 0d;
    public static int PanelOffset = 0;
    public static string StatusText;
    public static int MenuCount { get => oo; set => oo = value; } // the list's count (LoadCdTracks, UpdateFavorite)
    public static int ListCount = 1;
    public static int CurrentPage = 0;
    public static int ListPosition = 0;
    public static int ListOffset = 0;
    public static string CpWizardPath = "C:\\Program Files (x86)\\CPWizard\\cpwizard.exe";

    /// <summary>Whether the main window still stands (the main loop and the long list builders stop when it does not).</summary>
    public static bool a() => m != null && !m.IsDisposed;
    public static bool IsRunning() => a();
    public static bool IsGameModeActive() => a();
}
