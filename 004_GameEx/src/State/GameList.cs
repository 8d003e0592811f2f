internal sealed partial class GameList
{
    public static GameEntry[] i = new GameEntry[ClearedLength + 1]; // the start reads i[1] before any list loads
    public static TItem[] t = new TItem[10051]; // per view number (AppState.te), up to 10050 (BoolParser.ConfigureItemTable)
    /// <summary>The MAME games: BuildGameList (MainForm.MameListXml.cs) fills them, the MAME views point them at the list shown
    /// (RunGame, MainForm.RunMameGame.cs, reads the selected one), the artwork scan copies them; empty rows before MAME's list is read.</summary>
    public static GameEntry[] Games = new GameEntry[ClearedLength + 1];
    public static GameEntry[] Items { get => i; set => i = value; }
    /// <summary>The selected entry of the current list (GameList.q = GameList.i[AppState.oq]).</summary>
    public static GameEntry q;
    public static GameEntry[] k = new GameEntry[16]; // the MAME games (hi); the start page's Last Played reads it before MAME's list loads
    /// <summary>The selected MAME game (GameList.Current = GameList.Games[AppState.SelectedIndex]): RunGame's name of q, which
    /// a game's page (hd) and the random game (view 700) set before RunGame reads it.</summary>
    public static GameEntry Current { get => q; set => q = value; }
    public static GameEntry r;
    /// <summary>The saved lists of the pages (GameList.i = GameList.j[page]).</summary>
    public static GameEntry[][] j;
    public static RefreshRatesItem[] RefreshRates;
    public static int[] byy;
    public static bool g;
    public static MItem[] m;
    public static GameEntry f;
    public static int h;
    public static GameEntry u;
    public static GameEntry[] MameGames;
    /// <summary>The queue of pending uploads, of GameList.QueueItem (MainForm.ProcessSelectedItem.cs).</summary>
    public static System.Collections.ArrayList e = new System.Collections.ArrayList();
    public static string[] SourceFiles;
    public static string[] s;
    public static string[] byx;
    public static int v;
    public static double z;
    public static MameListItem[] MameList;
    public static int w;
    public struct GameEntry
    {
        public string d;
        /// <summary>A flag of GameList.k's rows (MainForm.RunLoop.cs and MainForm.ProcessSelectedItem.cs clear it).</summary>
        public bool v;
        public string e;
        public int u;
        public string p;
        public string o;
        public string l;
        public string s;
        public string z;
        public string t;
        public bool y;
        public int m;
        public string f;
        public string r;
        public string i;
        public string Description;
        public string g;
        public string RomName;
        public int w;
        public string h;
        public string c;
        public string Title;
        public string Rom;
        public int n;
        public string q;
        public string Tag;
        public string Year;
        public string Manufacturer;
        public string Players;
        public bool Favorite;
        public string Source;
        public string Category { get => p; set => p = value; }
        public string Genre { get => g; set => g = value; }
        public string FileName;
        public string Rating;
        public string Parent;
        public string Location { get => d; set => d = value; }
        public string text2 { get => e; set => e = value; }
        public string title { get => d; set => d = value; }
        public string Resolution { get => s; set => s = value; }
        public string SortKey { get => t; set => t = value; }
        public string Subtitle { get => f; set => f = value; }
        public string type { get => p; set => p = value; }
        // The readable files' names of the list fields (LoadCdTracks, UpdateFavorite).
        public string Caption { get => e; set => e = value; }
        public string Command { get => d; set => d = value; }
        public string image { get => s; set => s = value; }
        public string text1 { get => t; set => t = value; }
        public string Kind { get => p; set => p = value; }
        public int TimesPlayed;
        public string RomFile;
        public int EmuNumber;
        public int EmulatorIndex;
        public object text3;
        public object Artist { get => i; set => i = (string)value; }
        public int Index { get => u; set => u = value; }
        public string ExtraPath;
        public string Options;
        public object Album { get => f; set => f = (string)value; }
        public object IconUrl;
        public object ParentId;
        public string aa;
        public int ac;
        public int ab;
        public string Name;
        public int SystemType;
        public string Orientation;
        public int Width;
        public bool Working;
        public int Height;
        public int ZincId;
        public double Refresh;
        public string Controls { get => z; set => z = value; } // the control types: z, which the launch and the map read
        public string Notes;
        public bool Perfect;
        public string EmulatorTag;
        public int Number;
        public string CloneOf { get => o; set => o = value; } // the parent: o, which the launch and the manuals read
        public string RomOf;
        public bool Cocktail;
        public string ParentName;
    }
    public struct QueueItem
    {
        public int a;
    }
    public struct MameListItem
    {
        public string RomName;
    }
    public struct RefreshRatesItem
    {
        public double Rate;
        public string Name;
    }
    public struct MItem
    {
        public string d;
        public string o;
        public int m;
        public int n;
        public string e;
    }
    public struct TItem
    {
        public bool b;
        public bool g;
        public bool k;
        public bool a;
        public bool h;
        public bool i;
        public bool c;
        public double d;
        public bool j;
    }
}

