/*
 * Holds the program's shared state as three Visual Basic style modules made only of public static
 * fields, plus three small helpers. MediaExtensions keeps file-pattern lists, scan flags, renderer
 * slots and a fixed table of media entries. AppState keeps window, list, menu, panel, clip,
 * thread, path and option values, and can strip punctuation and filler words from a string.
 * DisplayState keeps a pending display mode and can apply one through the Win32 wrapper. Any code
 * can read and assign these fields at any time, so each holds whatever the last writer stored.
 * Each class's static initializers run once, on first use of that class.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using GameEx;

/// <summary>
/// The StandardModule attribute marks the class as a Visual Basic module, so Visual Basic callers
/// can use its members without the class name; C# callers still write MediaExtensions.Member.
/// </summary>
[Microsoft.VisualBasic.CompilerServices.StandardModule]
internal sealed class MediaExtensions {
    public static bool            VideoFlagA     = false;

    /// <summary>
    /// ExtensionListA and ExtensionListB have no initializer and stay null until assigned, so
    /// calling a string method such as Split or Length on them before then throws
    /// NullReferenceException.
    /// </summary>
    public static string          ExtensionListA;

    public static bool            VideoFlagB     = false;

    public static string          ExtensionListB;

    public static bool            VideoFlagC     = false;

    /// <summary>
    /// Semicolon-separated wildcard patterns, 19 in all; splitting on ';' yields entries such as
    /// "*.3gp" and "*.m2ts" that can be matched against file names.
    /// </summary>
    public static string               VideoExtensionsLong = "*.3gp;*.m4v;*.avi;*.mpg;*.mpeg;*.mod;*.mp4;*.mkv;*.asf;*.wmv;*.dvr-ms;*.mov;*.ogm;*.divx;*.rmvb;*.vob;*.flv;*.avs;*.m2ts";

    /// <summary>
    /// Starts with the same 19 video patterns in the same order as VideoExtensionsLong, then adds
    /// playlist, link, URL and disc image patterns, so changing one list does not change the other.
    /// </summary>
    public static string               ExtensionsFull     = "*.3gp;*.m4v;*.avi;*.mpg;*.mpeg;*.mod;*.mp4;*.mkv;*.asf;*.wmv;*.dvr-ms;*.mov;*.ogm;*.divx;*.rmvb;*.vob;*.flv;*.avs;*.m2ts;*.m3u;*.url;*.iso;*.m3u;*.lnk";

    public static bool            ScanEnabled     = false;

    /// <summary>
    /// ScanEnabled, ScanRunning and ScanPaused are ordinary, non-volatile fields; if one thread
    /// sets them while another polls them, the two threads have to coordinate themselves, for
    /// example by locking AppState.SyncLock.
    /// </summary>
    public static bool            ScanRunning     = false;

    /// <summary>
    /// Starts as an empty string rather than null, so comparisons and string calls on it work
    /// before the first assignment.
    /// </summary>
    public static string          LastPath     = "";

    public static bool            ScanPaused     = false;

    public static bool            ShowOverlay     = true;

    public static bool            ForceRefresh     = false;

    public static bool            IsBusy     = false;

    /// <summary>
    /// All three renderer slots start as null and stay that way until assigned, so each must be
    /// checked before use.
    /// </summary>
    public static VMR9Video       PrimaryRenderer     = null;

    public static VMR9Video       SecondaryRenderer     = null;

    public static VMR9Video       TertiaryRenderer     = null;

    /// <summary>
    /// Fixed table of 24 entries, indices 0 through 23; every element starts at its default:
    /// IsValid false, EntryName null and all ints 0. Index 24 or higher throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static MediaEntry[] MediaEntries = new MediaEntry[24];

    /// <summary>
    /// MediaEntry is a value type: copying an element into a local and changing the local leaves
    /// the array unchanged, so write through MediaEntries[i].Field or assign the changed copy back.
    /// </summary>
    public struct MediaEntry {
        public bool IsValid;

        public int EntryIndex;

        public string EntryName;

        public int EntryStart;

        public int EntryLength;
    }

    /// <summary>
    /// The byte counters are long, so totals past int's limit of 2,147,483,647 do not overflow.
    /// </summary>
    public static long            BytesRead     = 0L;

    public static long            BytesTotal     = 0L;

    public static long            BytesCached     = 0L;

    public static string          LastError     = "";
}

/// <summary>
/// Another Visual Basic module. Its large number of static fields are all set up in one type
/// initializer the first time any AppState member is touched.
/// </summary>
[Microsoft.VisualBasic.CompilerServices.StandardModule]
internal sealed class AppState {
    /// <summary>
    /// Null until the form assigns itself or is assigned here; code run before that must check for
    /// null.
    /// </summary>
    public static MainForm         MainWindow     = null;

    public static PlaylistData.MediaItem CurrentDisplayDevice     = null;

    /// <summary>
    /// A value type, so assigning a SavedWindowState copies all six fields, including the
    /// Rectangle.
    /// </summary>
    public struct SavedWindowState {
        public bool     IsVisibleState;

        public int      StateIndex;

        public string   StateName;

        public string   StateDetail;

        public double   StateScale;

        public Rectangle StateBounds;
    }

    /// <summary>
    /// Element type of BoxItems; a default entry has EntryText null and both flags false.
    /// </summary>
    public struct ListEntry {
        
        public string EntryText;

        public bool IsEntryChecked;

        public bool IsEntrySelected;
    }

    public static string CurrentTitle;

    public static int            ProgressValue;

    public static int            ProgressMax;

    public static string          CurrentStatus;

    public static int            RetryCount = 0;

    public static bool            IsScanning    = false;

    public static bool            IsUpdating;

    public static int             TimerTicks    = 0;

    /// <summary>
    /// Rectangle(0, 0, 0, 0) equals Rectangle.Empty, so IsEmpty is true until real bounds are
    /// stored.
    /// </summary>
    public static Rectangle       WindowBounds    = new Rectangle(0, 0, 0, 0);

    public static bool            IsFullscreen    = false;

    public static bool            IsMinimized    = false;

    public static bool            IsLoaded    = false;

    public static bool            IsConnected    = false;

    public static bool            IsPaused    = false;

    public static string          ArtworkFolder;

    public static string          ConfigPath;

    /// <summary>
    /// Null until an INI reader is created and stored here.
    /// </summary>
    public static inireadernet    IniReader    = null;

    public static int             SelectedIndex    = 0;

    public static bool            ShowHidden    = false;

    public static bool            AutoStart    = false;

    public static bool            UseCache    = false;

    public static int             LoadCount    = 0;

    public static bool            IsDirty    = false;

    public static double          PlaybackSpeed;

    public static int             CacheSize    = 0;

    public static DateTime        LastScanTime;

    public static long            TotalSize    = 0L;

    public static double          Volume    = 0d;

    public static int             ColumnWidth    = 0;

    public static int             ColumnHeight;

    public static string          DisplayName;

    public static int             ItemCount    = 0;

    public static long            FileSize    = 0L;

    public static int             Priority;

    public static DateTime        LastUpdated;

    public static int             Progress    = 0;

    public static double          Ratio;

    public static string          SourcePath;

    public static string          TargetPath;

    public static PlaylistData.MediaItem SelectedDevice    = null;

    public static string          Title;

    public static string          Genre;

    public static string          Year;

    public static int             Rating    = 0;

    public static bool            IsEnabled;

    public static bool            IsVisible    = false;

    public static int             FrameCount    = 0;

    public static bool            IsRunning    = false;

    public static bool            IsSelected    = false;

    public static bool            IsDefault    = false;

    public static bool            IsLocked    = false;

    public static bool            IsReady    = false;

    public static bool            IsFailed    = false;

    public static int             WidthHint;

    public static int             HeightHint;

    public static bool            IsHighlighted    = false;

    public static string          CoverUrl;

    public static string          CoverFile;

    public static long            ElapsedTicks    = 0L;

    public static IntPtr          WindowHandle    = IntPtr.Zero;

    /// <summary>
    /// Because Settings is a static field and not a property, members can be set in place, as in
    /// AppState.Settings.StateScale = 1.5, without copying the struct out and back.
    /// </summary>
    public static SavedWindowState Settings;

    public static double          ScaleX    = 0d;

    public static double          ScaleY    = 0d;

    public static int             DisplayIndex    = 0;

    public static ScreenLayout.ScaleInfo BakSource    = null;

    public static string          ExportPath;

    public static bool            IsExporting    = false;

    public static Rectangle       ClientBounds    = new Rectangle(0, 0, 0, 0);

    public static bool            IsOverlayOn    = false;

    public static bool            IsMuted    = false;

    public static Rectangle       SavedBounds    = new Rectangle(0, 0, 0, 0);

    public static int             RowCount    = 0;

    public static int             ColumnCount    = 0;

    public static int             TabIndex    = 0;

    public static string          LogPath;

    public static m.a             ImageSettings    = null;

    public static double          Brightness    = 0d;

    public static double          Contrast    = 0d;

    public static int             Rotation;

    /// <summary>
    /// With no initializer, BakChoice holds the enum's zero value until assigned.
    /// </summary>
    public static ScreenLayout.BakSelected BakChoice;

    public static bool            IsChanged    = false;

    public static string          Artist;

    public static string          Album;

    public static byte            Alpha    = 0;

    public static int             TrackNumber    = 0;

    public static int             DiscNumber    = 0;

    public static int             Duration    = 0;

    public static int             Bitrate    = 0;

    public static string          Comment;

    public static int             Width    = 0;

    public static int             Height    = 0;

    public static string          Format;

    public static bool            IsStereo    = false;

    public static bool            IsLooping    = false;

    public static string          ServerUrl;

    public static string          UserName;

    public static int             RetryLimit;

    public static string          Password;

    public static bool            IsSecure    = false;

    public static bool            IsCompressed    = false;

    public static bool            IsEncrypted    = false;

    public static bool            IsPortable    = false;

    public static bool            IsOnline    = false;

    public static int             LeftMargin    = 0;

    public static int             TopMargin    = 0;

    public static bool            IsDragging    = false;

    public static bool            IsResizing    = false;

    public static bool            IsCollapsed    = false;

    public static float           FontScale    = 0f;

    public static float           LineSpacing    = 0f;

    public static int             MinWidth    = 0;

    public static int             MinHeight    = 0;

    public static int             MaxWidth    = 0;

    public static int             MaxHeight    = 0;

    public static int             GridColumns    = 0;

    public static int             GridRows    = 0;

    public static double          Opacity    = 0d;

    public static bool            IsTopmost;

    public static bool            IsBordered    = false;

    public static int             ZoomLevel    = 0;

    public static bool            IsHidden    = false;

    /// <summary>
    /// Null until assigned, so Length must not be read before then.
    /// </summary>
    public static string[]        ArgumentList;

    public static bool            UseDefaults    = false;

    public static bool            IsAutoSave    = false;

    public static bool            IsSilent    = false;

    public static bool            IsVerbose    = false;

    public static string          Language;

    public static int             MaxRetries    = 0;

    public static double          TimeoutSeconds;

    public static double          Threshold;

    public static int             FrameRate;

    public static int             SampleRate;

    public static int             MinSize;

    public static int             MaxSize;

    public static Rectangle       ViewBounds    = new Rectangle(0, 0, 0, 0);

    public static Rectangle       PreviewBounds    = new Rectangle(0, 0, 0, 0);

    public static Rectangle       CropBounds    = new Rectangle(0, 0, 0, 0);

    public static bool            IsGrouped    = false;

    public static bool            IsSorted    = false;

    public static bool            IsFiltered    = false;

    public static bool            IsSearching    = false;

    public static bool            IsExpanded    = false;

    public static bool            IsChecked    = false;

    public static bool            IsReadOnly   = false;

    public static bool            IsCompleted    = false;

    public static bool            IsCancelled    = false;

    public static int             PageIndex    = 0;

    public static int             PageCount    = 0;

    public static bool            IsBackground    = false;

    public static bool            IsFocused    = false;

    public static bool            IsHovered    = false;

    public static bool            IsPlaying    = false;

    public static string          NamePrefix;

    public static string          NameSuffix;

    public static string          FolderPath;

    public static string          FileFilter;

    public static string          OutputFormat;

    public static string          LocalePath;

    public static string          ThemeName;

    public static string          SkinName;

    public static string          BackupPath;

    public static bool            IsPrimary    = false;

    public static int             Step    = 0;

    public static string          Tag;

    public static bool            IsAnimated    = false;

    public static string          SearchText;

    public static int             SortOrder    = 0;

    public static int             GroupLevel    = 0;

    public static long                SizeInBytes    = 0L;

    public static long                OffsetInBytes    = 0L;

    public static bool            IsTransparent    = false;

    public static int             SpacingX    = 0;

    public static int             SpacingY    = 0;

    public static string          StatusText;

    public static string          ErrorText;

    public static string          HelpText;

    public static int             Anchor    = 0;

    public static int             Dock    = 0;

    public static bool            IsResizable    = false;

    public static Rectangle       ScreenBounds    = new Rectangle(0, 0, 0, 0);

    public static int             Level;

    public static bool            IsWaiting    = false;

    public static bool            IsQueued    = false;

    public static bool            IsSaved    = false;

    public static int             CurrentPage    = 0;

    public static int             LastPage    = 0;

    public static bool            IsFlipped    = false;

    public static bool            IsInverted    = false;

    public static int             Offset    = 0;

    public static int             Limit;

    public static int             Sequence    = 0;

    public static int             Weight    = 0;

    public static bool            IsEditing    = false;

    public static string          Caption;

    public static bool            IsModified    = false;

    public static bool IsStartupDone = false;

    /// <summary>
    /// Static initializers run in textual order, so DataPath must stay above ArtworkDirectory and
    /// LogDirectory; if they moved above it, they would combine a null DataPath and become just
    /// "\\MEDIA\\DOWNLOADED ARTWORK" and "\\LOG\\".
    /// </summary>
    public static string DataPath = UnityEngine.Application.dataPath;

    /// <summary>
    /// No trailing separator: with DataPath "D:\\App\\Data" this is
    /// "D:\\App\\Data\\MEDIA\\DOWNLOADED ARTWORK", so a file name needs "\\" before it.
    /// </summary>
    public static string ArtworkDirectory = DataPath + "\\MEDIA\\DOWNLOADED ARTWORK";

    /// <summary>
    /// Ends with a backslash, so a file name can be appended directly: "D:\\App\\Data" gives
    /// "D:\\App\\Data\\LOG\\".
    /// </summary>
    public static string LogDirectory = DataPath + "\\LOG\\";

    /// <summary>
    /// The four flags are distinct bits (1, 2, 4, 8) and can be combined with OR: FlagSimple |
    /// FlagDirty is 5, and (value &amp; FlagDirty) != 0 tests one bit without disturbing the
    /// others.
    /// </summary>
    public static uint FlagSimple = 1U;

    public static uint FlagReview = 2U;

    public static uint FlagDirty = 4U;

    public static uint FlagLocked = 8U;

    /// <summary>
    /// A single shared object created once at type initialization, suitable as a lock target for
    /// code on different threads that touches these fields.
    /// </summary>
    public static object SyncLock = new object();

    public static int LogLevel = 1;

    public static bool IsPendingSave = false;

    public static bool IsPendingLoad = false;

    public static bool IsPendingScan = false;

    public static bool IsPendingExport = false;

    public static int RetryDelay = 0;
    public static bool IsFirstRun = false;
    public static bool IsNewVersion = true;

    public static bool IsCacheValid = true;

    public static string LastMessage = "";

    public static string LastWarning = "";

    public static bool IsQuiet = false;

    public static bool IsDebug = false;

    public static int ErrorCount = 0;

    public static bool IsStrict = false;

    public static bool IsAutoRefresh = false;

    /// <summary>
    /// Bitmap holds GDI resources; a replaced image keeps them until finalization unless it is
    /// disposed first. The same applies to CurrentImage and ClipImage.
    /// </summary>
    public static Bitmap Thumbnail = null;

    public static int ThumbnailCount = 0;
    public static bool IsThumbnailReady = false;

    public static bool IsThumbnailBusy = false;

    public static int ScanDepth = 0;

    public static byte Quality = 0;

    public static long ChunkSize = 10600000L;
    public static bool IsVerified = false;

    public static int AttemptCount = 0;
    public static bool IsRemote = false;

    public static bool IsLocal = true;
    public static bool IsTemporary = false;

    public static int BatchSize = 0;

    public static bool IsBatchMode = true;

    public static bool IsLinked = true;

    public static bool IsOffline = false;

    public static string LastSource = "";

    /// <summary>
    /// The thread object is created when AppState is first used but is not started here; calling
    /// Start runs M_DirectDraw.CreateSnapThread on it, and calling Start a second time throws
    /// ThreadStateException.
    /// </summary>
    public static Thread WorkerThread = new Thread(new ThreadStart(() => {
        M_DirectDraw.CreateSnapThread();
    }));

    /// <summary>
    /// Starts true before WorkerThread has been started, so this field alone does not show whether
    /// the thread is running; WorkerThread.IsAlive does.
    /// </summary>
    public static bool IsWorkerRunning = true;

    public static int WorkerStep = 0;

    public static Bitmap CurrentImage = null;

    public static bool IsImageLoaded = false;

    public static ImageList ImageList = null;

    public static bool IsImageVisible = true;

    public static bool IsLoggingEnabled = false;

    public static bool IsTraceEnabled = false;

    /// <summary>
    /// One slot at index 0 that starts null; holding more names requires a larger array.
    /// </summary>
    public static string[] RecentFiles = new string[1];

    public static bool IsScanEnabled = true;

    public static bool IsDeepScan = false;

    public static bool IsSkipHidden = false;

    public static bool IsSkipSystem = false;

    public static bool IsFollowLinks = false;

    public static int RecursionDepth = 0;

    public static bool IsAsync = false;

    public static int ParallelCount = 0;

    public static int QueueLength = 0;
    public static bool IsCancelRequested = false;

    public static bool IsPaused2 = false;

    public static bool IsRetrying = false;

    public static bool IsSkipped = false;
    public static bool IsMerged = false;
    public static bool IsSplit = true;
    public static bool IsCompressedOutput = true;

    public static bool IsEmbedded = false;

    public static bool IsTagged = false;

    public static bool IsAutoPlay = true;

    public static bool IsAutoNext = true;
    public static bool IsShuffle = false;

    public static bool IsRepeat = false;

    public static bool IsMarked = false;

    public static bool IsFavorite = false;

    public static bool IsIgnored = false;

    public static bool IsRated = false;

    /// <summary>
    /// Absolute path fixed at compile time; where that executable is installed somewhere else, this
    /// field must be reassigned before use.
    /// </summary>
    public static string CpWizardPath = "C:\\Program Files (x86)\\CPWizard\\cpwizard.exe";

    public static bool IsCpWizardUsed = false;

    public static bool IsRegistered = false;

    public static bool IsTrial = false;

    public static bool IsPromptOnExit = true;

    public static bool IsCrashed = false;

    public static bool IsRecovered = false;

    public static bool IsSafeMode = false;

    public static int MaxFiles = 999;
    public static int FileCount = 0;

    public static bool IsBlocked = false;

    public static bool IsAllowed = false;

    public static bool IsWhitelisted = false;

    public static bool IsNotify = true;
    public static bool IsSoundOn = false;

    /// <summary>
    /// Starts as a real Exception rather than null, so reading LastException.Message before any
    /// error is recorded returns the default message instead of throwing.
    /// </summary>
    public static Exception LastException = new Exception();

    public static bool IsPrefetch = false;

    public static bool IsHeadless = false;
    public static bool IsDryRun = false;
    public static bool IsForced = false;

    public static int ThresholdWidth = 600;

    public static int ThresholdHeight = 800;
    public static int MissingCount = 0;

    public static int SkippedCount = 0;

    public static bool IsExcluded = false;

    public static bool IsIncluded = false;

    public static bool IsAscending = true;

    public static bool IsCaseSensitive = false;

    public static bool IsWholeWord = false;

    /// <summary>
    /// Five counters, indices 0 through 4, all starting at 0.
    /// </summary>
    public static int[] ScoreBuckets = new int[5];

    public static bool IsRegexMode = false;

    public static bool IsMultiline = false;

    public static bool IsIgnoreCase = false;

    public static bool IsTrimmed = false;

    public static bool IsNormalized = false;
    public static bool IsHashed = false;

    public static bool IsSigned = false;

    public static bool IsEncoded = false;

    /// <summary>
    /// Built during type initialization; an exception in its constructor would surface as
    /// TypeInitializationException on first access to any AppState member.
    /// </summary>
    public static CRegistry Registry = new CRegistry();

    public static bool IsRegistryReady = false;

    public static bool IsLegacy = false;

    public static int LegacyVersion = 0;

    public static bool IsMigrated = false;

    public static bool IsUpgraded = false;

    /// <summary>
    /// One byte long at start; code that needs a larger buffer has to replace the array.
    /// </summary>
    public static byte[] RawBuffer = new byte[1];

    public static bool IsBufferFull = false;

    public static bool IsDrawing = false;

    public static int DrawCount = 0;
    public static int SkipCount = 0;

    /// <summary>
    /// 201 slots give indices 0 through 200, and AltTitleList's 101 slots give 0 through 100; every
    /// slot starts null.
    /// </summary>
    public static string[] TitleList = new string[201];

    public static string[] AltTitleList = new string[101];
    public static bool IsSortAllowed = true;
    public static bool IsMenuOpen = false;
    public static bool IsToolbarVisible = false;

    public static bool IsStatusVisible = false;
    public static bool IsSidebarVisible = false;

    public static bool IsTooltipOn = false;

    public static bool IsDoubleBuffered = false;
    public static bool IsAnimationOn = true;

    public static int AnimationStep = 0;
    public static bool IsSmoothing = true;
    public static bool IsDirectDraw = false;
    public static bool IsOverlayReady = false;
    public static bool IsSnapshotPending = false;

    public static string[] KeywordList = new string[6];

    public static int HitCount = 0;

    public static int MissCount = 0;

    public static int RetryTotal = 0;

    public static bool IsCacheHit = false;

    public static double Scale = 1d;

    public static bool IsGammaOn = false;

    public static bool IsClipped = false;

    public static bool IsStretched = false;

    public static int FadeSteps = 0;
    public static int FadeIndex = 0;
    public static bool IsFading = false;

    public static int BufferIndex = 0;
    public static bool IsBufferValid = true;
    public static bool IsBufferLocked = false;

    public static bool IsBufferDirty = false;

    /// <summary>
    /// 1101 slots, indices 0 through 1100, all null at start; LineIndex starts at 0.
    /// </summary>
    public static string[] LineList = new string[1101];

    public static int LineIndex = 0;
    public static bool IsLineWrapped = false;

    /// <summary>
    /// 255 is the largest byte value, kept as a double so it can be used in floating-point
    /// arithmetic without a cast.
    /// </summary>
    public static double MaxChannel = 255d;
    public static bool IsInteractive = false;

    public static bool IsInputEnabled = true;

    public static bool IsKeyboardLocked = false;

    public static bool IsMouseCaptured = false;

    public static bool IsDragDrop = false;

    public static bool IsSysTray = false;

    public static bool IsTaskbarHidden = false;


    /// <summary>
    /// Both selections start as notselected and both indexes as -1, which is not a valid array
    /// index, so each index must be assigned before it is used to index an array.
    /// </summary>
    public static ScreenLayout.BakSelected PrimaryBakSelection      = ScreenLayout.BakSelected.notselected;

    public static int         PrimaryBakIndex      = -1;

    public static int         SecondaryBakIndex      = -1;

    public static ScreenLayout.BakSelected SecondaryBakSelection      = ScreenLayout.BakSelected.notselected;

    public static bool        IsBakEnabled      = false;

    public static bool        IsBakDefault      = true;

    public static int         BakCount      = 0;

    public static bool        IsBakDirty      = false;

    public static bool        IsBakLocked      = false;

    public static bool        IsAutoSync      = true;

    public static int         SyncCount      = 0;

    public static bool        IsSyncPending      = false;

    public static bool        IsSyncEnabled      = true;

    public static bool        IsSyncBusy      = false;

    public static bool        IsSyncFailed      = false;

    public static bool        IsSyncDone      = false;

    public static int         SyncErrors      = 0;
    /// <summary>
    /// ArrayList is untyped and not synchronized: items come back as object and need a cast, and
    /// access from several threads must be locked.
    /// </summary>
    public static ArrayList   PendingItems      = new ArrayList();

    /// <summary>
    /// Both arrays start empty, not null, so loops over them run zero times; adding renderers means
    /// replacing each array, for example with Array.Resize.
    /// </summary>
    public static VMR9Video[] VideoRenderers      = new VMR9Video[0];
    public static bool[]      RendererFlags      = new bool[0];

    /// <summary>
    /// Null until a scan thread is created and stored here, so callers must check for null before
    /// Start, Join or IsAlive.
    /// </summary>
    public static Thread      ScanThread      = null;

    public static bool        IsScanThreadRunning      = false;

    public static bool        IsScanThreadAbort      = false;

    public static bool        IsScanThreadDone      = false;

    public static bool        IsScanThreadWaiting      = false;

    /// <summary>
    /// 4501 slots, indices 0 through 4500, all null at start.
    /// </summary>
    public static string[]    ImageNameList      = new string[4501];

    public static bool        IsImageNameSorted      = false;

    public static bool        IsImageNameCached      = false;

    public static bool        IsThumbsEnabled      = true;

    public static bool        IsThumbsBusy      = false;

    public static bool        IsThumbsVisible      = true;
    public static bool        IsHighDpi      = false;
    public static bool        IsScaled      = false;

    public static int         ScaleSteps      = 0;

    /// <summary>
    /// Empty rather than null, so loops and Length work before any titles are stored.
    /// </summary>
    public static string[]    ExcludedTitles      = new string[0];
    /// <summary>
    /// 1001 ListEntry values, indices 0 through 1000, each with null text and both flags false;
    /// BoxIndex and BoxCount both start at 0.
    /// </summary>
    public static ListEntry[] BoxItems = new ListEntry[1001];
    public static int         BoxIndex = 0;
    public static int         BoxCount = 0;

    public static bool        IsBoxOpen = false;

    public static bool        IsBoxLocked = false;
    public static bool        IsBoxDirty = false;

    public static int         BoxStep = 1;

    public static bool        IsBoxVisible = false;

    public static bool        IsBoxReady = false;

    public static bool        IsBoxEnabled = true;

    public static int         MenuIndex = 0;
    public static int         MenuCount = 0;
    public static bool        IsMenuEnabled = true;

    public static double      MenuScale = 0d;
    public static double      MenuDelay = 0.3d;

    public static int         MenuDepth = 2;

    public static double      MenuOffset = 0d;

    public static double      MenuTimeout = 20d;

    public static double      MenuMinAngle = -148d;

    public static float       MenuAlpha = 0f;

    public static bool        IsMenuVisible = false;

    public static bool        IsMenuFocused = false;

    public static bool        IsMenuLocked = false;

    public static int         MenuLevel = 0;

    public static int         MenuStep = 1;


    public static double MenuRatio = 0d;
    public static bool   IsMenuAnimating = false;
    public static double MenuSpeed = 0d;

    public static int ListIndex = 1;

    public static int ListStep = 1;

    public static int ListLevel = 1;

    public static bool IsListLocked = false;

    public static int ListColumns = 1;

    public static int ListRows = 1;

    public static int ListOffset = 0;
    public static double ListMinAngle = -150d;
    public static int ListStart = 0;

    public static int ListCount = 1;

    public static int ListDepth = 1;
    public static double ListThreshold = 0.01d;
    public static double ListRatio = 0d;
    public static int ListPosition = 0;
    public static double ListScale = 2d;
    public static bool IsListVisible = false;
    public static bool IsListFocused = false;
    public static int GridStep = 1;
    public static int GridLevel = 1;
    public static int GridCount = 1;
    public static int GridRowsStep = 1;
    public static int GridColsStep = 1;

    /// <summary>
    /// Eight rectangles, indices 0 through 7, all Rectangle.Empty at start.
    /// </summary>
    public static Rectangle[] CellBounds = new Rectangle[8];

    public static int CellIndex          = 1;

    public static int CellOffset          = 0;

    public static string CellLabel       = "";

    public static int     CellSize      = 21;

    public                  static int    PanelStep      = 1;
    public                  static int    PanelCount      = 2;
    public                  static int    PanelLevel      = 2;

    public static bool    IsPanelOpen      = false;

    public static int     PanelColumns      = 2;
    public static int     PanelRows      = 2;
    public static int     PanelDepth      = 2;

    public static bool    IsPanelVisible      = false;

    public static bool    IsPanelLocked      = false;

    public static bool    IsPanelDirty      = false;

    public static bool    IsPanelReady      = false;
    public static string  PanelText      = "";
    public static string  PanelSubtitle      = "";
    public static string  PanelFooter      = "";

    public static bool    IsPanelHidden      = false;

    public static int     PanelOffset      = 0;

    public static bool    IsPanelAnimating      = false;

    public static bool    IsPanelFocused      = false;

    public static bool    IsPanelEnabled      = false;

    public static bool    IsPanelPinned      = false;

    public static string  PanelHeader      = "";

    public static bool    IsPanelCollapsed      = false;

    public static string PanelNote = "";
    public static bool   IsPanelMarked = false;
    public static int    PanelIndex = 0;
    public static bool   IsPanelSelected = false;

    public static int PanelStep2         = 0;

    public static bool IsPanelInteractive         = true;
    public static bool IsPanelRefreshing         = false;

    public static byte Brightness8         = 0;

    public static byte Threshold8         = 50;

    public static bool IsRendering         = false;
    public static bool IsRenderPending         = false;

    public static int  FrameLimit         = 30;

    public static int  FrameBudget         = 30;
    public static bool IsFrameDropped         = false;
    public static bool IsFrameLocked         = true;
    public static bool IsClipEnabled         = false;

    public static bool IsClipLocked         = false;

    public static bool IsClipDirty         = false;

    public static bool IsClipReady         = false;

    public static bool IsClipVisible         = false;

    public static bool IsClipFocused         = false;

    public static bool IsClipAllowed         = true;
    public static bool IsClipOn         = true;
    public static bool IsClipHidden         = false;
    public static bool IsClipBusy         = false;

    public static bool IsClipDone         = false;

    public static Bitmap ClipImage       = null;

    public static int ClipIndex          = 0;
    public static int ClipCount          = 0;
    public static string ClipLabel       = "";

    public static int ClipStep          = 0;

    public static int ClipLevel          = 0;

    public static bool IsClipSaved         = false;

    public static bool IsClipLoaded         = false;
    public static bool IsClipPlaying         = false;

    public static bool IsClipAuto         = true;

    public static bool IsClipRepeat         = true;

    public static bool IsClipMuted         = false;

    public static bool IsClipSelected         = false;

    public static double ClipScale       = 0.1d;
    public static bool IsClipPending         = false;

    public static string ClipName       = "";

    /// <summary>
    /// Returns true on every call without checking anything.
    /// </summary>
    public static bool IsAvailable()
    {
        return true;
    }

    /// <summary>
    /// First passes value through ArrayUtil.ap with "%" and replacement, then through ArrayUtil.ah,
    /// then runs an ordinal, case-sensitive String.Replace chain that swaps filler words and
    /// punctuation for replacement. A null replacement acts as an empty string, so matches are
    /// removed.
    /// </summary>
    public static string ReplaceSeparators(string value, string replacement)
    {
        // Order matters: the word patterns run before the bare "," and " ", or they could never
        // match. Traced with replacement "", "Tom and Jerry: the Movie" loses "the " to give "Tom
        // and Jerry: Movie", then " and " to give "TomJerry: Movie", then ":" and finally " ",
        // ending as "TomJerryMovie". A trailing ", the", as in "Matrix, the", is removed whole.
        // Capitalized "The " does not match.
        return ArrayUtil.ah(ArrayUtil.ap(value, "%", replacement)).Replace("the ", replacement).Replace(",the", replacement).Replace(", the", replacement).Replace(" and ", replacement).Replace("/", replacement).Replace("\\", replacement)
                .Replace("]", replacement).Replace(")", replacement).Replace("!", replacement).Replace("@", replacement).Replace("?", replacement).Replace("!", replacement).Replace("'", replacement).Replace("*", replacement).Replace(">", replacement).Replace("<", replacement)
                .Replace("`", replacement).Replace("�", replacement).Replace("\"", replacement).Replace("�", replacement).Replace("$", replacement).Replace("^", replacement).Replace("&", replacement).Replace("_", replacement).Replace("-", replacement).Replace("+", replacement)
                .Replace("=", replacement).Replace("}", replacement).Replace("{", replacement).Replace("#", replacement).Replace("~", replacement).Replace(";", replacement).Replace(":", replacement).Replace(",", replacement).Replace("|", replacement).Replace("%", replacement)
                .Replace(" ", replacement);
    }
}

/// <summary>
/// Visual Basic module for display-mode state. Its fields are independent of AppState's and are
/// initialized the first time DisplayState is used.
/// </summary>
[Microsoft.VisualBasic.CompilerServices.StandardModule]
internal sealed class DisplayState {
    /// <summary>
    /// A DEVMODE kept for later use; ApplyDisplayMode takes its mode as a parameter and does not
    /// read this field.
    /// </summary>
    public static GameEx.Win32.DEVMODE PendingDevMode;

    public static bool    IsModeApplied;

    public static bool    IsModeLocked;

    public static bool    IsModeAllowed            = true;

    public static bool    IsModeFallback            = false;

    /// <summary>
    /// Two entries, indices 0 and 1, each starting at 0 by 0 until resolutions are stored.
    /// </summary>
    public static DisplayResolution[]   SavedModes = new DisplayResolution[2];

    public struct DisplayResolution {
        public int ResolutionWidth;
        public int ResolutionHeight;
    }

    /// <summary>
    /// Asks the OS to switch the display to devMode and turns the numeric status into a bool. Only
    /// a status of exactly 0 counts as success; every other code, positive or negative, gives
    /// false.
    /// </summary>
    public static bool ApplyDisplayMode(GameEx.Win32.DEVMODE devMode)
    {
        bool returnit;
        // A flags value of 0 requests a plain mode change with no extra options; the ref applies
        // to this method's own parameter.
        long result = GameEx.Win32.ChangeDisplaySettings(ref devMode, 0);
        if (result != 0L) {
            returnit = false;
        } else {
            returnit = true;
        }

        return returnit;
    }
}
