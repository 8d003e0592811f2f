global using ArchiveReader = ICSharpCode.SharpZipLib.Zip.ZipFile;
global using ArchiveEntry = ICSharpCode.SharpZipLib.Zip.ZipEntry;
global using StreamWrapper = ICSharpCode.SharpZipLib.GZip.GZipInputStream;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// ArtworkResolver (the file and path helpers: ArtworkResolver.NetworkShares/.PathSearch/.FileLookup.cs, Form1.vb.modules.cs, Module1.vb.cs)
/// under the name and letters MainForm and BoolParser call it by. The letters follow the body's order
/// (n, o the share lists ... ab the temp folder, ac, ad ... al-ay the artwork lookups, az-bf Form1's).
/// </summary>
internal sealed partial class FileUtil : ArtworkResolver
{
	/// <summary>The drive list MainForm builds once (bs), and whether it is built (br); MainForm clears br, bt and bv at the start.</summary>
	public static bool br;
	public static string[] bs = new string[0];
	public static bool bt;
	public static bool bv;
	/// <summary>Set while MainForm's artwork lookup (b) runs.</summary>
	public static bool bwk;

	/// <summary>
	/// MainForm raises these after it adds folders or artwork (one per media kind in its build); this body keeps
	/// one set of listing caches for every kind, so each of them drops all of those caches (and the log helper's
	/// case cache) on their next use.
	/// </summary>
	private static void DropListings(bool drop)
	{
		if (drop)
		{
			IsCancelled = true;
			HasNewServers = true;
			IsSorted = true;
			IsRefreshing = true;
			IsDirty = true;
			IsPaused = true;
		}
	}

	public static bool bwl { set => DropListings(value); }
	public static bool bwm { set => DropListings(value); }
	public static bool bwn { set => DropListings(value); }
	public static bool bwq { set => DropListings(value); }
	public static bool bwr { set => DropListings(value); }
	public static bool bxb { set => DropListings(value); }
	public static bool bxj { set => DropListings(value); }
	public static bool bxp { set => DropListings(value); }
	public static bool bxq { set => DropListings(value); }
	public static bool bxw { set => DropListings(value); }
	public static bool bxx { set => DropListings(value); }
	public static bool RefreshSnaps { set => DropListings(value); }
	public static bool RefreshTitles { set => DropListings(value); }
	public static bool RefreshBoxes { set => DropListings(value); }
	public static bool RefreshFanArt { set => DropListings(value); }
	public static bool RefreshCarts { set => DropListings(value); }
	public static bool RefreshImages { set => DropListings(value); }
	public static bool RefreshThumbs { set => DropListings(value); }
	public static bool SnapListDirty { set => DropListings(value); }
	public static bool TitleListDirty { set => DropListings(value); }
	public static bool LogoListDirty { set => DropListings(value); }
	public static bool VideoListDirty { set => DropListings(value); }
	public static bool BoxListDirty { set => DropListings(value); }
	public static bool MarqueeListDirty { set => DropListings(value); }
	public static bool CartListDirty { set => DropListings(value); }
	public static bool ReloadSnaps { set => DropListings(value); }
	public static bool ReloadTitles { set => DropListings(value); }
	public static bool ReloadLogos { set => DropListings(value); }
	public static bool ReloadBoxes { set => DropListings(value); }
	public static bool ReloadMarquees { set => DropListings(value); }
	public static bool ReloadVideos { set => DropListings(value); }
	public static bool ReloadManuals { set => DropListings(value); }
	public static System.Threading.Thread bwj { get => ScanThread; set => ScanThread = value; }

	public static string e(string path) => GetFileNamePart(path);
	public static string GetFileName(string path) => GetFileNamePart(path);
	public static string g(string text) => StripInvalidCharsA(text);
	public static string SafeName(string text) => StripInvalidCharsB(text);
	public static string CleanName(string text) => StripInvalidCharsB(text);
	public static string h(string text, string replacement) => ReplaceInvalidChars(text, replacement);
	public static System.Collections.ArrayList n() => GetRememberedShares();
	public static System.Collections.ArrayList o() => GetConnectedShares();
	public static bool p(string path) => IsDrivePathOrRelative(path);
	public static bool q(string path) => IsKnownConnectedShare(path);
	public static bool r(string path) => IsKnownRememberedShare(path);
	public static bool t(ref string path) => CheckUnreachablePath(ref path);
	public static bool DirectoryExists(ref string path) => CheckUnreachablePath(ref path);
	public static bool FolderExists(ref string path) => CheckUnreachablePath(ref path);
	public static bool PathExists(ref string path) => CheckUnreachablePath(ref path);
	public static bool ValidateDirectory(ref string path) => CheckUnreachablePath(ref path);
	public static string ab() => GetTempDirectory();
	public static string TempPath() => GetTempDirectory();
	public static void ac(string path) => DeleteDirectoryTree(path);
	public static void DeleteFolder(string path) => DeleteDirectoryTree(path);
	public static FileSystemInfo[] ad(string path, string directoryPattern, string filePatterns, bool recursive) => GetDirectoryEntries(path, directoryPattern, filePatterns, recursive);
	public static FileSystemInfo[] ae(string path, string directoryPattern, string filePatterns, bool recursive) => GetDirectoryEntries(path, directoryPattern, filePatterns, recursive);
	public static FileSystemInfo[] ah(string path, string directoryPattern, string filePatterns, bool recursive) => GetDirectoryEntries(path, directoryPattern, filePatterns, recursive);
	public static FileSystemInfo[] GetEntries(string path, string directoryPattern, string filePatterns, bool recursive) => GetDirectoryEntries(path, directoryPattern, filePatterns, recursive);
	public static FileSystemInfo[] GetFileSystemEntries(string path, string directoryPattern, string filePatterns, bool recursive) => GetDirectoryEntries(path, directoryPattern, filePatterns, recursive);
	public static FileSystemInfo[] aj(string path, string directoryPattern, string filePatterns, ref long totalSize) => GetEntriesLimited(path, directoryPattern, filePatterns, ref totalSize);
	public static string al(string folder, string name, string extension) => ResolveFilePath(folder, name, extension);
	public static string am(string folder, string name, string extension) => ResolvePathCandidate(folder, name, extension);
	public static string an(string folder, string name, string extension) => ResolveArticlePath(folder, name, extension);
	public static bool ap(string path) => FileExistsCached(path);
	public static bool FileExistsAt(string path) => FileExistsCached(path);
	public static bool @as(string path) => HasAltFile(path);
	public static string aw() => GetSpecialFolder();
	public static string GetMyVideosPath() => GetSpecialFolder();
	/// <summary>The Windows folder (MainForm looks for Media Center's ehome\ehshell.exe under it).</summary>
	public static string ax() => System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
	/// <summary>Free space, in whole gigabytes, on the drive that holds the folder (the artwork scans stop below 5).</summary>
	public static int FreeSpace(string folder) => (int)(new DriveInfo(Path.GetPathRoot(Path.GetFullPath(folder))).AvailableFreeSpace / (1024L * 1024 * 1024));
	public static bool ay(string name) => IsImageFile(name);
	public static bool az(string path) => IsVideoFile(path);
	public static string[] ba(string path, string dirPattern, string filePatterns, bool recurse, bool throttle) => ListFiles(path, dirPattern, filePatterns, recurse, throttle);
	public static string[] GetFiles(string path, string dirPattern, string filePatterns, bool recurse, bool throttle) => ListFiles(path, dirPattern, filePatterns, recurse, throttle);
	public static bool bb(ref string path) => FileExists(ref path);
	public static bool bc(ref string path) => IsValidFilePath(ref path);
	public static bool Exists(ref string path) => IsValidFilePath(ref path);
	public static bool ValidateFolder(ref string path) => CheckUnreachablePath(ref path);
	public static bool bd(ref string path) => IsValidDirectoryPath(ref path);
	public static string be(string path) => ExtensionHasher(path);
	public static void bf(string path, string destination) => ExtractArchive(path, destination);
}

/// <summary>The archive calls ExtractArchive makes, under its names: SharpZipLib's.</summary>
internal static class ArchiveNames
{
	public static bool coe(this ZipEntry entry) => entry.IsFile;
	public static string cnt(this ZipEntry entry) => entry.Name;
	public static Stream a(this ZipFile archive, ZipEntry entry) => archive.GetInputStream(entry);
	public static void a(this ZipFile archive, bool ownsStream) => archive.IsStreamOwner = ownsStream;
	public static void com(this ZipFile archive) => archive.Close();
}

internal static class StreamCopier
{
	public static void a(Stream source, Stream destination, byte[] buffer) => ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(source, destination, buffer);
}

/// <summary>
/// The counters IsVideoFile reads (.vob, .m4v, .mkv are video while theirs is below 2); data.cs, the
/// other version's state (not built), declares them with the rest of its MediaExtensions.
/// </summary>
internal static class MediaExtensions
{
	public static long BytesRead = 0L;
	public static long BytesTotal = 0L;
	public static long BytesCached = 0L;
}

