/*
 * Holds the emulator front end's shared state as static fields of one partial class, so every
 * caller reads and writes the same storage without passing objects around. The central piece is
 * bf, a fixed array of Emulator slots created when the type is initialized. Because Emulator is a
 * struct, code that indexes the array changes the slot in place, while code that copies a slot
 * into a local changes only the copy. Many readable names are ref-returning properties or plain
 * properties over short-named fields, and several of them point to the same field, so a write
 * through one name shows through the others. Nested structs describe cached game rows, hardware
 * facts, ZiNc name tables, background items and per-emulator flags.
 */
using System.Threading;

internal sealed partial class EmulatorRegistry
{
    /// <summary>
    /// Slot 0 is MAME, 1-799 the [Emulator_N] sections, 1000-1006 the fixed sources (the start page walks 1..1006),
    /// 1201-1203 the lists Constants makes (Highest Rated: the menu keeps an id only up to bf's last slot). The last
    /// slot is 1280: the update of every list (LoadScreen, view 2000) takes the emulators up to a 1.6th of it, 800.
    /// </summary>
    public static Emulator[] bf = new Emulator[SlotCount];
    /// <summary>
    /// A const is fixed at compile time, so bf's initializer above can use it even though it is
    /// declared later; the array's valid indices run 0 through 1280, and each slot starts as a
    /// default Emulator with null strings and false flags until something fills it.
    /// </summary>
    public const int SlotCount = 1281;
    public static int bl;
    /// <summary>
    /// Returns and replaces the same array reference as bf; indexing through it, as in
    /// Emulators[5].Enabled = true, writes into the array element itself, and assigning a new array
    /// changes what both names see.
    /// </summary>
    public static Emulator[] Emulators { get => bf; set => bf = value; }
    public static string bvv;
    public static bool bvy;
    public static BgItem[] bg;
    public static string al;
    public static string bj;
    public static string z;
    public static string af;
    public static string ak;
    public static string ag;
    public static string ac;
    public static string ab;
    public static bool ai;
    public static string ae;
    /// <summary>The list cache of the emulator being listed (MainForm.EmulatorGameList.cs makes it, MainForm.LaserdiscMenu.cs reads it): one entry a game.</summary>
    public static CachedEntry[] x;
    public static string ad;
    public static int bi;
    public static string ah;
    public static bool y;
    public static string bvw;
    public static string j;
    public static string aa;
    /// <summary>
    /// Returns a reference rather than a value, so Hardware.MemoryMb = 4096 writes into t; a plain
    /// property would hand back a copy of the struct, and the compiler would reject that
    /// assignment.
    /// </summary>
    public static ref HardwareInfo Hardware => ref t;
    public static HardwareInfo t = new HardwareInfo();
    public static bool s;
    public static Thread bvt;
    public static string av;
    public static int k;
    public static int u;
    /// <summary>
    /// A ref property has no storage of its own: ZincEnabled = true sets ar below.
    /// </summary>
    public static ref bool ZincEnabled => ref ar;
    public static bool am;
    public static string DaphneSnapFolder;
    public static string ao;
    public static Thread UploadThread;
    /// <summary>
    /// The b property of MInfo forwards to a static field, so this instance adds no state of its
    /// own.
    /// </summary>
    public static MInfo m = new MInfo();
    /// <summary>
    /// Model3Path, Model2Path and ZincPath alias az, av and ap in that order; ZincFolder further
    /// down also aliases ap, so the two names always hold one value.
    /// </summary>
    public static ref string Model3Path => ref az;
    public static ref string Model2Path => ref av;
    public static ref string ZincPath => ref ap;
    public static string bd;
    public static bool ax;
    public static string az;
    public static string aw;
    public static string ap;
    public static int bk;
    public static ref string ZincFolder => ref ap;
    /// <summary>
    /// AaeExecutable and Model3Executable alias be and ba, whose initializers give them starting
    /// file names; Model2Executable aliases aw, which has no initializer and stays null until set.
    /// </summary>
    public static ref string AaeExecutable => ref be;
    public static ref string Model3Executable => ref ba;
    public static ref string Model2Executable => ref aw;
    public static ZincRenamesItem[] ZincRenames;
    public static string aj;
    public static bool v;
    public static bool DaphneEnabled;
    public static bool bc;
    public static bool at;
    public static bool ar;
    public static int StreamQuality;
    public static string DaphneManualFolder;
    public static ZincGamesItem[] ZincGames;
    public static ref string AaePath => ref bd;
    public static int ActiveEmulatorId;
    public static bool au;
    public static bool Validating;
    public static string DaphneTitleFolder;
    public static string DaphneLogoFolder;
    public static string DaphneMarqueeFolder;
    public static string DaphneCabinetFolder;
    /// <summary>
    /// A second CachedEntry array, separate from x; it is null until assigned, so indexing it
    /// before then throws.
    /// </summary>
    public static CachedEntry[] Games;
    public static bool q;
    public static bool p;
    /// <summary>
    /// Model2Enabled and Model3Enabled alias at and ax; AaeEnabled further down aliases bc.
    /// </summary>
    public static ref bool Model2Enabled => ref at;
    public static ref bool Model3Enabled => ref ax;
    /// <summary>
    /// Model3CommandLine and ZincCommandLine alias bb and aq.
    /// </summary>
    public static ref string Model3CommandLine => ref bb;
    /// <summary>
    /// ZincExecutable and ZincExe both return ref ao, so either name reads or writes the same
    /// string.
    /// </summary>
    public static ref string ZincExecutable => ref ao;
    public static ref string ZincCommandLine => ref aq;
    public static bool an;
    // The AAE and Model 3 (Supermodel) executables, which the settings don't name (the other version's LauncherState,
    // src/Project1.cs, gives them as AppExe and SupermodelExe).
    public static string be = "aae.exe";
    /// <summary>
    /// Keeps this starting value only until a write through Model3Executable replaces it.
    /// </summary>
    public static string ba = "supermodel.exe";
    public static bool ay;
    public static Thread LoaderThread;
    public static Thread bvu;
    public static string bvs;
    public static ref string ZincExe => ref ao;
    public static string bvq;
    public static ref bool AaeEnabled => ref bc;
    public static bool CloseRequested;
    public static bool DaphneHidden;
    public static string bb;
    public static string aq;
    public static object Privacy;
    public static object SystemId;
    public static int LoadState;
    public static string DaphneFlyerFolder;
    public static bool bh;
    public static int l;
    public static string bvx;
    public struct CachedEntry
    {
        /// <summary>
        /// Name, RomName, Notes and Description are properties over c, a, i and g, so either
        /// spelling reaches the same field. Because this is a struct, an entry copied out of an
        /// array is detached from that array.
        /// </summary>
        public string b;
        public string bwb;
        public string i;
        public string h;
        public string e;
        public string Name { get => c; set => c = value; }
        public string RomName { get => a; set => a = value; }
        public string Notes { get => i; set => i = value; }
        public string Description { get => g; set => g = value; }
        public string c;
        public string g;
        public string a;
        public string f;
        public string k;
        public string j;
        public string bwc;
        /// <summary>The rating.</summary>
        public string l;
    }
    /// <summary>
    /// One emulator slot. A field that build A names by a letter and the readable files by a name is the readable
    /// field, its letter a property over it (as MainForm.LaunchGame.cs's ResetSteamEmulator fills a slot: af Enabled,
    /// ai the start page's caption, aj the title, ao RomPath, aw SnapPath, ax VideoSnapPath, cy Database; bx the
    /// map file, cg the error text).
    /// </summary>
    public struct Emulator
    {
        public string VideoFolder;
        public string PlatformName;
        public bool Enabled;
        /// <summary>
        /// Name and aj both read and write Title, so the slot's title has three names over one
        /// field.
        /// </summary>
        public string Name { get => Title; set => Title = value; }
        public bool IsPcCollection;
        /// <summary>
        /// SnapFolder and aw both go to SnapPath; ManualFolder, TitleFolder, BoxFolder, CartFolder,
        /// LogoFolder and MarqueeFolder likewise map onto ManualPath, TitleSnapPath, BoxArtPath,
        /// CartArtPath, LogoSnapPath and MarqueeArtPath.
        /// </summary>
        public string SnapFolder { get => SnapPath; set => SnapPath = value; }
        public string ManualFolder { get => ManualPath; set => ManualPath = value; }
        public string MapFile;
        public bool SkipAlternateNames;
        public string TitleFolder { get => TitleSnapPath; set => TitleSnapPath = value; }
        public string BoxFolder { get => BoxArtPath; set => BoxArtPath = value; }
        public string CartFolder { get => CartArtPath; set => CartArtPath = value; }
        public string LogoFolder { get => LogoSnapPath; set => LogoSnapPath = value; }
        public string LinkedEmulator;
        public string MarqueeFolder { get => MarqueeArtPath; set => MarqueeArtPath = value; }
        public bool Hidden;
        public object Background;
        public object BackgroundAlt;
        public string Title;
        public string Platform;
        /// <summary>
        /// ExcludedNames, ExcludedPatterns, ExcludedFilesWithNames and ExcludedFiles are properties
        /// over cs, cv, ct and cr.
        /// </summary>
        public string ExcludedNames { get => cs; set => cs = value; }
        /// <summary>
        /// Games is backed by j, an array: copying an Emulator copies only the reference, so the
        /// copy and the slot share one game array even though their other fields are separate.
        /// </summary>
        public CachedEntry[] Games { get => j; set => j = value; }
        public string[] ExcludedPatterns { get => cv; set => cv = value; }
        public string CustomBackground;
        public string Database;
        public string NotFoundImage;
        public string DisplayName;
        public string ErrorText;
        public string VideoBackgroundPath;
        public string MarqueeArtPath;
        public string ExcludedFilesWithNames { get => ct; set => ct = value; }
        public string ExcludedFiles { get => cr; set => cr = value; }
        public bool UseMapFile;
        /// <summary>
        /// ListMode goes through ai, which in turn goes to DisplayName, so all three names share
        /// one string.
        /// </summary>
        public string ListMode { get => ai; set => ai = value; }
        public string[] GenreFilter;
        public string[] YearFilter;
        public string[] PublisherFilter;
        public string[] DeveloperFilter;
        public string[] RatingFilter;
        public string RomPath;
        public string SnapPath;
        public string VideoSnapPath;
        public string VideoThemePath;
        public string CustomArtPath1;
        public string CustomArtPath2;
        public string CustomArtPath3;
        public string CustomArtPath4;
        public string CustomArtPath5;
        public bool IsGamebase;
        public string TitleSnapPath;
        public string LogoSnapPath;
        public string BoxArtPath;
        public string CartArtPath;
        public string ManualPath;
        public bool CustomArtAssigned;
        public bool HasUpscaledVideo;
        public bool UsesLauncher;
        public bool CheckFiles;
        public bool UseCustomNames;
        public string NameFile;
        public bool Listed;
        public string ShortName;
        public string BackgroundSnapPath;
        public string DatabaseSnapPath;
        public bool NotFoundIsVideo;
        public string CustomArtName1;
        public string CustomArtName2;
        public string CustomArtName3;
        public string CustomArtName4;
        public string CustomArtName5;
        public string ControlPanelPath;
        public string InstructionsPath;
        public string MusicPath;
        public string TvAdPath;
        public object OriginalMapFile;
        public object MenuXmlFile;
        public object SoftwareListFile;
        public object ListXmlFile;
        public object MachineListXmlFile;
        public bool Imported;
        public object CustomArtSlotPath;
        public bool StripTitleInfo;
        public bool Started;
        public CachedEntry[] j;
        public string cy { get => Database; set => Database = value; }
        public string ax { get => VideoSnapPath; set => VideoSnapPath = value; }
        public string aj { get => Title; set => Title = value; }
        public bool af { get => Enabled; set => Enabled = value; }
        public string bk;
        public string[] z;
        public string bx { get => MapFile; set => MapFile = value; }
        public bool k;
        public string cf;
        public string[] ad;
        public string s;
        public string cs;
        public bool br;
        public string[] ab;
        public string[] ac;
        public string[] ae;
        public string ai { get => DisplayName; set => DisplayName = value; }
        public string ao { get => RomPath; set => RomPath = value; }
        public string aw { get => SnapPath; set => SnapPath = value; }
        /// <summary>
        /// Held by value: reading bf[n].i into a local and changing it leaves the slot untouched,
        /// while bf[n].i.g = true changes the slot.
        /// </summary>
        public IInfo i;
        public string cc;
        public string bz;
        public string ca;
        public string cb;
        public int dh;
        public string cg { get => ErrorText; set => ErrorText = value; }
        public string cz;
        public string ap;
        public bool bw;
        public string an;
        public string cm;
        public string bu;
        public bool l;
        public bool df;
        public bool bl;
        public bool da;
        public string g;
        public string[] cv;
        public string bn;
        public int bm;
        public bool p;
        public bool h;
        public bool bv;
        public bool dd;
        public bool v;
        public string cp;
        public bool cx;
        public int ag;
        public bool db;
        public bool aq;
        public bool cw;
        public bool bs;
        public bool ar;
        public bool w;
        public object x;
        public string bwa;
        public string b;
        public string t;
        public string u;
        public string ci;
        public string cr;
        public bool dg;
        public bool ce;
        public bool at;
        public bool bo;
        public bool bp;
        public bool bq;
        public bool ah;
        public string ch;
        public object dj;
        public object co;
        public object ay;
        public string ct;
        public bool cd;
        public string ba;
        public string bb;
        public string bc;
        public string bd;
        public string be;
    }
    public struct HardwareInfo
    {
        /// <summary>
        /// GraphicsAdapters reads and writes d, the same array; in t, the other fields start at
        /// zero or null.
        /// </summary>
        public string[] GraphicsAdapters { get => d; set => d = value; }
        public string Processor;
        public int ScreenCount;
        public int MemoryMb;
        public string[] d;
        public object b;
        public int c;
        public int a;
    }
    public struct ZincGamesItem
    {
        /// <summary>
        /// ZincGames holds an array of these name and id pairs, and it is null until assigned.
        /// </summary>
        public string Name;
        public int Id;
    }
    public struct ZincRenamesItem
    {
        public string Output;
        public string Input;
    }
    public struct IInfo
    {
        /// <summary>
        /// A fresh instance has every flag false and every object null, including the one inside
        /// each new Emulator slot.
        /// </summary>
        public bool g;
        public bool h;
        public bool i;
        public bool k;
        public bool a;
        public bool bvz;
        public bool c;
        public object d;
        public object e;
        public object f;
    }
    public struct BgItem
    {
        /// <summary>
        /// The element type of bg, which is null until assigned.
        /// </summary>
        public int[] i;
        public bool a;
        public string f;
        public string g;
        public bool j;
        public string e;
    }
    /// <summary>The remote's command word (gameexcmd's control): HandleRequest sets it as ArtworkSlots.s.</summary>
    public class MInfo
    {
        /// <summary>
        /// Has no backing field: every MInfo instance, including m, reads and writes the single
        /// static ArtworkSlots.s, so a value set through one is seen by all.
        /// </summary>
        public string b { get => ArtworkSlots.s; set => ArtworkSlots.s = value; }
    }
}

