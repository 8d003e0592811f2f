/*
 * Path and media helpers. IsVideoFile classifies a path by a fixed set of four-character endings
 * plus a separate .ts test. ListFiles gathers matching files under a folder. IsValidFilePath and
 * IsValidDirectoryPath may rewrite a path in place and then screen it. ExtensionHasher returns the
 * folder part of a path, and ExtractArchive unpacks an archive or, failing that, copies the source
 * through a StreamWrapper. Most methods swap backslashes for FileLogHelper.DirectorySeparator
 * before touching the file system, and several read static state in AppState, MediaExtensions and
 * Converter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;
using System.Threading;
using GameEx;


internal partial class ArtworkResolver
{
    /// <summary>
    /// Returns false whenever ArrayUtil.ag(path) is 4 or less. Otherwise it matches
    /// ArrayUtil.ah(ArrayUtil.aq(path, 4)) against the labels below. Every label is four characters
    /// long, so three-letter extensions carry their dot and four-letter ones such as mpeg or webm
    /// do not.
    /// </summary>
    public static bool IsVideoFile(string path)
    {
        bool rv = default;
        if ((ArrayUtil.ag(path) > 4))
        {
            bool fExt = default;
            string ext;
            ext = ArrayUtil.ah(ArrayUtil.aq(path, 4));
            switch (ext)
            {
                case ".kar":
                case ".cdg":
                case ".3gp":
                case ".avi":
                case ".mpg":
                case "mpeg":
                case ".mod":
                case ".mp4":
                case ".asf":
                case ".wmv":
                case "r-ms":
                case ".mov":
                case ".ogm":
                case "divx":
                case "rmvb":
                case ".flv":
                case ".avs":
                case ".wtv":
                case "m2ts":
                case "m3u8":
                case "webm":
                    {
                        fExt = true;
                        break;
                    }

                // .vob, .m4v and .mkv count as video only while their MediaExtensions counter
                // (BytesRead, BytesCached, BytesTotal respectively) is below 2. Any ending not
                // listed leaves fExt false.
                case ".vob":
                    {
                        if (MediaExtensions.BytesRead < 2L)
                            fExt = true;
                        break;
                    }

                case ".m4v":
                    {
                        if (MediaExtensions.BytesCached < 2L)
                            fExt = true;
                        break;
                    }

                case ".mkv":
                    {
                        if (MediaExtensions.BytesTotal < 2L)
                            fExt = true;
                        break;
                    }
            }

            // The .ts ending gets its own test on ArrayUtil.aq(path, 3), using a binary,
            // case-sensitive comparison. It applies only when nothing matched above and
            // MediaExtensions.BytesTotal is below 2.
            if (fExt == false
                && Operators.CompareString(ArrayUtil.ah(ArrayUtil.aq(path, 3)), ".ts", false) == 0
                && MediaExtensions.BytesTotal < 2L)
            {
                fExt = true;
            }

            return fExt;
        }

        return rv;
    }

    /// <summary>
    /// Collects files matching filePatterns in path and, when recurse is true, in every subfolder
    /// matching dirPattern, with a folder's own files listed before those of its subfolders.
    /// Returns an empty array while AppState.IsBoxOpen is set. Returns null when ArrayUtil.bm
    /// reports dirPattern against "system volume".
    /// </summary>
    public static string[] ListFiles(string path, string dirPattern, string filePatterns, bool recurse = true, bool throttle = false)
    {
        string[] result = default;
        var a_DB = new ArrayList();
        path = ArrayUtil.ap(path, @"\", FileLogHelper.DirectorySeparator);
        if (AppState.IsBoxOpen)
        {
            result = (string[])a_DB.ToArray(typeof(string));
        }
        else if ((ArrayUtil.bm(ArrayUtil.ah(dirPattern), "system volume") == false))
        {
            // When ArrayUtil.bm reports this path against "system volume", only the folder itself
            // is listed and its subfolders are not entered.
            if ((ArrayUtil.bm(ArrayUtil.ah(path), "system volume") == true))
                recurse = false;
            bool blAnyRequest, blExtRequest;
            blAnyRequest = dirPattern != null;
            blExtRequest = filePatterns != null;
            // An empty pattern becomes *.*. A null filePatterns skips the file search in this call
            // and in every recursive call.
            if ((blAnyRequest && Operators.CompareString(dirPattern, "", false) == 0))
                dirPattern = "*.*";
            if ((blExtRequest && Operators.CompareString(filePatterns, "", false) == 0))
                filePatterns = "*.*";
            // Before scanning, publishes two configured strings and a footer for the UI. The
            // footer is one segment of the path split on /, chosen by ArrayUtil.bd.
            AppState.PanelText = AppConfig2.ConfigValues.al;
            AppState.PanelSubtitle = AppConfig2.ConfigValues.am;
            AppState.PanelFooter = ArrayUtil.at(ArrayUtil.ap(path, @"\", "/"), "/")[ArrayUtil.bd(ArrayUtil.at(ArrayUtil.ap(path, @"\", "/"), "/"))];
            AppState.MainWindow.ApplicationDoEvents();
            if (blExtRequest == true)
            {
                // filePatterns is split on semicolons and each part is searched separately, so
                // "*.zip;*.7z" runs two searches. A file matching two parts is added twice.
                string[] seekExts = filePatterns.Split(';');
                foreach (var seekExt in seekExts)
                {
                    // With throttle set, a 10 ms pause comes before each pattern search and before
                    // each subfolder.
                    if (throttle == true)
                    {
                        System.Threading.Thread.Sleep(10);
                    }

                    // When ArrayUtil.ae(seekExt, "[") is above 0, the search runs with each [
                    // swapped for the ? wildcard. Each candidate's name after the last separator
                    // is then filtered by ArrayUtil.bo against modExt, where every [ becomes [[].
                    // For a[1].bin, the search uses a?1].bin and the filter uses a[[]1].bin.
                    if ((ArrayUtil.ae(seekExt, "[") > 0))
                    {
                        string[] candidates;
                        string modExt;
                        candidates = FileLogHelper.GetFiles(path, ArrayUtil.ap(seekExt, "[", "?"));
                        modExt = ArrayUtil.ap(seekExt, "[", "[[]");
                        var array = candidates;
                        int arrayLength = array.Length;
                        for (int i = 0; i < arrayLength; i++)
                        {
                            string oneFile = array[i];
                            if ((ArrayUtil.bo(ArrayUtil.ah(ArrayUtil.am(oneFile, ArrayUtil.ab(oneFile, FileLogHelper.DirectorySeparator) + 1)), ArrayUtil.ah(modExt)) == true))
                            {
                                a_DB.Add(oneFile);
                            }
                        }
                    }
                    else
                    {
                        a_DB.AddRange(FileLogHelper.GetFiles(path, seekExt));
                    }
                }
            }

            // Subfolders are filtered by dirPattern, and each is listed recursively with recurse
            // forced to true and throttle passed down. Results are appended in the order
            // Directory.GetDirectories returns them.
            if ((recurse == true))
            {
                string[] subFolders = Directory.GetDirectories(path, dirPattern);
                foreach (string subFolder in subFolders)
                {
                    if (throttle == true)
                    {
                        System.Threading.Thread.Sleep(10);
                    }

                    a_DB.AddRange(ListFiles(subFolder, dirPattern, filePatterns, true, throttle));
                }
            }

            result = (string[])a_DB.ToArray(typeof(string));
        }

        return result;
    }

    /// <summary>
    /// Returns File.Exists(path), with any exception turned into false. path is passed by ref but
    /// this method never changes it.
    /// </summary>
    public static bool FileExists(ref string path)
    {
        bool rv = default;
        try
        {
            if ((File.Exists(path) == true))
            {
                rv = true;
            }
        }
        catch (Exception)
        {
        }

        return rv;
    }

    /// <summary>
    /// Returns true only when the final path passes every check and FileLogHelper.FileExists finds
    /// it, retrying once after TryConnectDrive. Because path is rewritten in place, the caller's
    /// variable may change even when the result is false.
    /// </summary>
    public static bool IsValidFilePath(ref string path)
    {
        bool rv = default;
        if ((ArrayUtil.ag(path) < 3))
        {
            rv = false;
        }
        else
        {
            // Paths matching none of the \\ prefix, drive-colon or (when Converter.e() is true)
            // leading / tests go through ResolveFullPath. If it throws, or the result still
            // matches none of the tests, the method returns false.
            if ((Operators.CompareString(ArrayUtil.an(path, 1, 2), @"\\", false) != 0 
                && Operators.CompareString(ArrayUtil.an(path, 2, 1), ":", false) != 0 
                && !(Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) == 0)))
            {
                try
                {
                    ResolveFullPath(ref path);
                }
                catch (Exception)
                {
                    rv = false;
                    return rv;
                }

                if ((Operators.CompareString(ArrayUtil.an(path, 1, 2), @"\\", false) != 0 && Operators.CompareString(ArrayUtil.an(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) == 0)))
                {
                    rv = false;
                    return rv;
                }
            }

            // After resolution, the path is rejected when ArrayUtil.ag(path) exceeds 255, when it
            // contains | or ?, or when IsDrivePathOrRelative fails.
            if ((ArrayUtil.ag(path) > 255))
            {
                rv = false;
            }
            else if ((path.Contains("|") == true))
            {
                rv = false;
            }
            else if ((path.Contains("?") == true))
            {
                rv = false;
            }
            else if ((IsDrivePathOrRelative(path) == false))
            {
                rv = false;
            }
            else
            {
                // Errors from the first existence probe are swallowed so control falls through to
                // TryConnectDrive and a second probe. If both probes miss, the result is false.
                try
                {
                    if ((FileLogHelper.FileExists(path) == true))
                    {
                        rv = true;
                        return rv;
                    }
                }
                catch (Exception)
                {
                }

                if ((TryConnectDrive(path) == true))
                {
                    try
                    {
                        if ((FileLogHelper.FileExists(path) == true))
                        {
                            rv = true;
                            return rv;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                rv = false;
            }
        }

        return rv;
    }

    /// <summary>
    /// Screens and rewrites a directory path the way IsValidFilePath does, but never checks that
    /// the directory exists. A true result means only that the path passed the checks and
    /// Path.GetDirectoryName accepted it.
    /// </summary>
    public static bool IsValidDirectoryPath(ref string path)
    {
        bool rv = default;
        if ((ArrayUtil.ag(path) < 3))
        {
            rv = false;
        }
        else
        {
            // The first test also accepts a leading FileLogHelper.DirectorySeparator when
            // Converter.e() is true, so such a path skips ResolveFullPath.
            if ((Operators.CompareString(ArrayUtil.an(path, 1, 2), @"\\", false) != 0 
                && Operators.CompareString(ArrayUtil.an(path, 2, 1), ":", false) != 0 
                && !(Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) == 0) 
                && !(Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), FileLogHelper.DirectorySeparator, false) == 0)))
            {
                try
                {
                    ResolveFullPath(ref path);
                }
                catch (Exception)
                {
                    rv = false;
                    return rv;
                }

                if ((Operators.CompareString(ArrayUtil.an(path, 1, 2), @"\\", false) != 0 && Operators.CompareString(ArrayUtil.an(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) == 0)))
                {
                    rv = false;
                    return rv;
                }
            }

            if ((ArrayUtil.ag(path) > 255))
            {
                rv = false;
            }
            else if ((path.Contains("|") == true))
            {
                rv = false;
            }
            else if ((path.Contains("?") == true))
            {
                rv = false;
            }
            else if ((path.Contains("*") == true))
            {
                rv = false;
            }
            else if ((ArrayUtil.af(path, ":") > 2))
            {
                rv = false;
            }
            else if ((IsDrivePathOrRelative(path) == false))
            {
                rv = false;
            }
            else
            {
                try
                {
                    Path.GetDirectoryName(path);
                    rv = true;
                }
                catch (Exception)
                {
                    rv = false;
                }
            }
        }

        return rv;
    }

    /// <summary>
    /// Returns Path.GetDirectoryName of path, so C:\Games\pac.zip gives C:\Games when the separator
    /// is a backslash; for a root such as C:\ the result is null. The result is an empty string
    /// when ArrayUtil.ag(path) is 2 or less, when none of the :\, \\ or Converter.e()-gated / tests
    /// match, or when GetDirectoryName throws. Since | binds tighter than &amp;&amp;, the length
    /// test guards all three.
    /// </summary>
    public static string ExtensionHasher(string path)
    {
        string rv = "";
        try
        {
            if ((ArrayUtil.ag(path) > 2 
                && Operators.CompareString(ArrayUtil.an(path, 2, 2), @":\", false) == 0 
                | Operators.CompareString(ArrayUtil.an(path, 1, 2), @"\\", false) == 0 
                | (Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) == 0)))
            {
                path = ArrayUtil.ap(path, @"\", FileLogHelper.DirectorySeparator);
                rv = Path.GetDirectoryName(path);
            }
        }
        catch (Exception)
        {
        }

        return rv;
    }

    /// <summary>
    /// Unpacks each entry for which entry.coe() is true into destination, using entry names as
    /// relative paths. Any exception, even partway through the entries, is logged and followed by a
    /// fallback. The fallback copies path through a StreamWrapper into destination, named after the
    /// archive without its extension (pac.gz becomes pac), and its own errors are swallowed.
    /// </summary>
    public static void ExtractArchive(string path, string destination)
    {
        {
            path = ArrayUtil.ap(path, @"\", FileLogHelper.DirectorySeparator);
            destination = ArrayUtil.ap(destination, @"\", FileLogHelper.DirectorySeparator);
            ArchiveReader archive = default;
            try
            {
                var inFile = File.OpenRead(path);
                try
                {
                    // If ArchiveReader rejects the stream, the file is closed here and the
                    // exception is rethrown into the outer catch, which starts the fallback copy.
                    archive = new ArchiveReader(inFile);
                }
                catch (Exception)
                {
                    inFile.Dispose();
                    throw;
                }
                // destRoot is the full destination path with a trailing separator; an empty
                // destination means the current directory. The trailing separator stops a sibling
                // such as C:\out2 from passing the prefix test for C:\out.
                string destRoot = Path.GetFullPath(string.IsNullOrEmpty(destination) ? "." : destination);
                if (!destRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    destRoot += Path.DirectorySeparatorChar;
                foreach (ArchiveEntry entry in archive)
                {
                    if ((entry.coe() == true))
                    {
                        string eName = entry.cnt();
                        var fullZipToPath = Path.GetFullPath(Path.Combine(destination, eName));
                        // An entry whose resolved path falls outside destRoot, such as one named
                        // ..\..\x.dll, is skipped rather than written.
                        if (!fullZipToPath.StartsWith(destRoot, StringComparison.OrdinalIgnoreCase))
                            continue;
                        var buffer = new byte[4096];
                        Stream zipStream = archive.a(entry);
                        string directoryName = Path.GetDirectoryName(fullZipToPath);
                        // The entry's parent folders are created first, because File.Create fails
                        // when the folder is missing.
                        if (directoryName.Length > 0)
                            Directory.CreateDirectory(directoryName);
                        using (FileStream streamWriter = File.Create(fullZipToPath))
                        {
                            StreamCopier.a(zipStream, streamWriter, buffer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileLogHelper.WriteLogLines(ex.Message);
                FileLogHelper.WriteLogLines(ex.StackTrace);

                try
                {
                    var buffer = new byte[4096];
                    using (Stream fileSource = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamWrapper wrapper = new StreamWrapper(fileSource))
                        {
                            using (FileStream fileDest = File.Create(Path.Combine(destination, Path.GetFileNameWithoutExtension(path))))
                            {
                                StreamCopier.a(wrapper, fileDest, buffer);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Whether extraction succeeded or not, the reader is shut down through
                // archive.a(true) and archive.com(), ignoring errors. archive stays null when the
                // constructor failed, so this step is skipped.
                try
                {
                    if (archive != null)
                    {
                        archive.a(true);
                        archive.com();
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    private struct CacheEntry
    {
        public string[] Names;
    }

    /// <summary>
    /// Field order and LPTStr marshaling follow the Win32 NETRESOURCE layout, so reordering or
    /// retyping fields would change how the structure marshals.
    /// </summary>
    public struct EnumeratedResource
    {
        public uint Scope;
        public uint ResourceType;
        public uint DisplayType;
        public uint Usage;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string LocalName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string RemoteName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string Comment;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string Provider;
    }

    public struct MediaInfo
    {
        public string Title;
        public string FilePath;
        public string Artist;
        public string Album;
        public string Genre;
        public bool IsResolved;
    }

    /// <summary>
    /// Holds one shared instance and two static ThreadStart slots, which stay null until other code
    /// assigns them.
    /// </summary>
    [Serializable]
    internal sealed class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();

        public static ThreadStart StartThread;

        public static ThreadStart StopThread;
    }
}
