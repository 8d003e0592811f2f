/*
 * Holds static state for scanning as flags, arrays and lists, declares the Windows network
 * enumeration functions from MPR.dll, and builds two sets of characters not allowed in paths and
 * names. Network enumeration with these imports goes in order: WNetOpenEnum to get a handle,
 * WNetEnumResource repeatedly on that handle, then WNetCloseEnum to release it. GetTimeoutForPath
 * gives paths that start with a double slash or double backslash, as network paths do, a larger
 * timeout than any other path.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class ArtworkResolver
{
    /// <summary>
    /// Every field is static, so one copy of each flag and list is shared by all code that uses
    /// this class, including whatever runs on ScanThread.
    /// </summary>
    public static int CachedIndex;
    public static bool IsScanning;
    public static bool IsCancelled;
    public static bool IsPaused;
    private static CacheEntry[] CachedListings;
    public static bool HasNewServers;
    private static CacheEntry[] SecondaryListings;
    private static string CurrentServerName;
    public static bool IsRefreshing;
    private static CacheEntry[] ResultNodes;
    public static bool IsSorted;
    private static CacheEntry[] PendingNodes;
    public static bool ShowHidden;
    public static bool IsDirty;
    private static CacheEntry[] CachedNodes;
    private static string BasePath;
    private static int RetryCount;
    private static int ActiveIndex;
    private static string LastPath;
    private static bool IsLoaded;
    private static string LastHost;
    private static bool IsConnected;
    private static string LastShare;
    private static bool IsAuthenticated;
    public static bool IsEnabled;
    public static bool ShowProgress;
    public static bool AllowRetry;
    private static string StatusText;
    private static bool IsBusy;

    /// <summary>
    /// Returns a Win32 status code, zero on success. Count is in and out: it asks for up to that
    /// many entries and receives how many were written into buffer. BufferSize gives the buffer's
    /// size in bytes.
    /// </summary>
    [DllImport("MPR.dll", EntryPoint = "WNetEnumResource", CharSet = CharSet.Auto)]
    public static extern int WNetEnumResource(IntPtr enumHandle, ref int count, IntPtr buffer, ref int bufferSize);

    /// <summary>
    /// NetResource is marshalled AsAny, so either a resource structure or null can be passed, and
    /// null starts at the root of the network. The handle returned in enumHandle must later be
    /// passed to WNetCloseEnum.
    /// </summary>
    [DllImport("MPR.dll", EntryPoint = "WNetOpenEnum", CharSet = CharSet.Auto)]
    public static extern int WNetOpenEnum(uint scope, uint type, uint usage, [In] [MarshalAs(UnmanagedType.AsAny)] object netResource, out IntPtr enumHandle);

    /// <summary>
    /// Releases the handle from WNetOpenEnum. Without this call the enumeration handle stays open.
    /// </summary>
    [DllImport("MPR.dll", EntryPoint = "WNetCloseEnum", CharSet = CharSet.Auto)]
    public static extern int WNetCloseEnum(IntPtr enumHandle);

    private static ArrayList PathList = new ArrayList();
    private static ArrayList ServerList = new ArrayList();
    private static ArrayList ShareList = new ArrayList();
    public static Thread ScanThread = null;
    private static ArrayList DirectoryFileMaps = new ArrayList();
    private static ArrayList DirectoryFileLists = new ArrayList();
    private static ArrayList ConnectionList = new ArrayList();
    private static ArrayList CredentialList = new ArrayList();
    /// <summary>
    /// These arrays start empty rather than null, so their Length can be read before anything fills
    /// them.
    /// </summary>
    private static string[] SecondaryKeys = new string[0];
    private static int ScanIndex = -2;
    private static string[] SecondarySortedKeys = new string[0];
    private static int[] SecondaryKeyIndexes = new int[0];
    private static ArrayList FolderList = new ArrayList();
    private static ArrayList FileList = new ArrayList();
    private static ArrayList HiddenList = new ArrayList();
    private static string[] FolderNames = new string[0];
    private static string[] FolderPaths = new string[0];
    private static int[] FolderFlags = new int[0];
    private static ArrayList RecentList = new ArrayList();
    private static ArrayList FavoriteList = new ArrayList();
    private static ArrayList HistoryList = new ArrayList();
    private static string[] UserNames = new string[0];
    private static string[] PassNames = new string[0];
    private static int[] AccessLevels = new int[0];
    private static ArrayList ProfileList = new ArrayList();
    private static ArrayList LogList = new ArrayList();
    private static ArrayList CacheList = new ArrayList();
    private static string[] DomainNames = new string[0];
    private static string[] GroupNames = new string[0];
    private static int[] GroupFlags = new int[0];
    private static ArrayList SessionList = new ArrayList();
    private static ArrayList ResultList = new ArrayList();
    private static ArrayList QueueList = new ArrayList();
    private static string[] ComputerNames = new string[0];
    private static string[] PrinterNames = new string[0];
    private static int[] PrinterFlags = new int[0];
    private static ArrayList MountList = new ArrayList();
    private static ArrayList DirectoryKeys = new ArrayList();
    private static string[] ShareFilters = new string[0];
    private static string[] ShareLabels = new string[0];
    private static int[] ExtensionCodes = new int[0];
    private static int LastIndex = -2;
    /// <summary>
    /// Static initializers run in textual order, so this string must stay above
    /// InvalidPathCharsMaxIndex, which reads its length. Placed below it, that length would be read
    /// from a null string and type initialization would fail.
    /// </summary>
    private static string InvalidPathChars = string.Concat(new string(Path.GetInvalidFileNameChars()), ":/\\");
    /// <summary>
    /// This is the last valid index, for loops that walk the characters from 0 up to and including
    /// this value.
    /// </summary>
    private static int InvalidPathCharsMaxIndex = InvalidPathChars.Length - 1;
    /// <summary>
    /// Adds the separator and wildcard characters to the invalid file name set, plus two characters
    /// built with ArrayUtil.Chr.
    /// </summary>
    private static string InvalidNameChars = string.Concat(new string(Path.GetInvalidFileNameChars()), "\\/:*?<>|\"", ArrayUtil.Chr(8), ArrayUtil.Chr(0));
    private static int InvalidNameCharsMaxIndex = InvalidNameChars.Length - 1;
    public static string[] ShareNamesList = new string[0];
    private static string[] SharePaths = new string[0];
    private static string[] ShareComments = new string[0];
    private static string ShareFilter = "";
    public static MediaInfo[] Shares = new MediaInfo[0];
    private static string LastFileCheckPath = "";

    public static int GetTimeoutForPath(string path)
    {
        int timeout;
        // The trimmed path is tested for both prefixes with the non-short-circuit |, so both InStr
        // calls always run. A result of 1 from either check gives 2000, and any other pair of
        // results gives 200.
        if (ArrayUtil.InStr(ArrayUtil.Trim(path), "//") == 1 | ArrayUtil.InStr(ArrayUtil.Trim(path), "\\\\") == 1)
        {
            timeout = 2000;
        }
        else
        {
            timeout = 200;
        }
        return timeout;
    }
}
