/*
 * Answers whether a file exists in a folder, and finds the first file in a folder whose name
 * matches a Like pattern or a normalized title, using per-folder caches of lowercased, sorted
 * directory listings kept in static state shared across calls. Each lookup lowercases the folder
 * and binary-searches a sorted array of folder keys (folder plus '|'). On a hit, the sorted
 * position is mapped through an index array to the slot in parallel lists that holds that folder's
 * name dictionary and name array. On a miss, the folder is listed, or an empty listing is used
 * when CheckUnreachablePath returns false; the listing is appended to the parallel lists, the
 * oldest entry is dropped past a size cap, and the sorted key and index arrays are rebuilt before
 * answering. The three Has*File methods and FindFileLarge each own a separate set of lists,
 * FindFile and FindFileByName share one, and a boolean flag per set makes the next call empty that
 * set first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GameEx;
using UnityEngine;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Debug = UnityEngine.Debug;
using System.Text;

    internal partial class ArtworkResolver
    {
        /// <summary>
        /// Returns true when the lowercased file name of path is present in the cached listing of
        /// its folder, listing and caching that folder on its first miss. A path that fails the
        /// shape checks returns false without touching the cache, apart from the reset step.
        /// </summary>
        public static bool HasPathFile(string path)
        {
            bool Result;
            // Backslashes are swapped for the platform separator before any check, so the
            // double-backslash UNC test below can only pass where that separator is itself a
            // backslash; elsewhere such paths must pass the Unix-like tests instead.
            path = path.Replace("\\", FileLogHelper.DirectorySeparator);
            // original keeps the caller's casing after the separator swap, because the folder is
            // listed from it, while cache keys and the name lookup use lowercased copies.
            string original = path;
            // IsSorted works as a one-time reset request: when set, every list and array of this
            // method's cache is emptied and the flag is cleared, so each folder is listed again on
            // its next query.
            if (ArtworkResolver.IsSorted)
            {
                ArtworkResolver.FavoriteList.Clear();
                ArtworkResolver.ProfileList.Clear();
                ArtworkResolver.HistoryList.Clear();
                ArtworkResolver.CachedIndex = -1;
                ArtworkResolver.UserNames = new string[0];
                ArtworkResolver.PassNames = new string[0];
                ArtworkResolver.AccessLevels = new int[0];
                ArtworkResolver.IsSorted = false;
            }
            // Paths under 3 or over 255 characters are rejected; the 3-character floor also keeps
            // the Substring(0, 2) and Substring(1, 1) calls below in range.
            if (path.Length < 3)
            {
                Result = false;
            }
            else if (path.Length > 255)
            {
                Result = false;
            }
            else if ((System.String.CompareOrdinal(path.Substring(0, 2), @"\\") != 0) &&
            (System.String.CompareOrdinal(path.Substring(1, 1), ":") != 0) &&
            !(Converter.IsUnixLike() & System.String.CompareOrdinal(path.Substring(0, 1), FileLogHelper.DirectorySeparator) == 0 |
            Converter.IsUnixLike() & System.String.CompareOrdinal(path.Substring(0, 1), "/") == 0 |
            Converter.IsUnixLike() & System.String.CompareOrdinal(path.ToLower().Substring(0, 1), "j") == 0))
            {
                // Reached when the path is not UNC, has no drive colon at index 1, and, on a
                // Unix-like platform, does not start with the separator, a slash or the letter j
                // in either case; on other platforms only the UNC and drive forms pass.
                Result = false;
            }
            else if ((((path.Contains("|") | path.Contains("?")) | path.IndexOf(":") > 3) | path.Contains("\"")))
            {
                // Any '|', '?' or double quote, or a first ':' found past index 3, rejects the
                // path. '|' is also the terminator of every cache key, so no key ever contains it
                // in its folder part.
                Result = false;
            }
            else
            {
                // From here everything is lowercase, so the cache ignores case:
                // 'C:\Roms\Mario.PNG' and 'c:\roms\mario.png' share one folder entry and one name
                // key.
                path = path.ToLower();
                string[] tt;
                string text = "";
                try
                {
                    // GetDirectoryName returns null for a root such as 'c:\', and the
                    // NullReferenceException from ToLower lands in this catch, so root paths, like
                    // any path that throws here, return false.
                    text = Path.GetDirectoryName(path).ToLower();
                }
                catch (System.Exception)
                {
                    return false;
                }
                // The key is the lowercased folder plus '|'. BinarySearch returns the sorted
                // position or a negative number, so only num > -1 is a hit, and it depends on
                // UserNames having been sorted with the same default comparer.
                int num = System.Array.BinarySearch(ArtworkResolver.UserNames, (text + "|"));
                // path now holds only the lowercased file name, the key looked up in the folder's
                // dictionary.
                path = System.IO.Path.GetFileName(path);
                // A name with no dot, or whose first dot is at index 0, is rejected: 'readme' and
                // '.png' return false, while 'a.png' continues.
                if (path.IndexOf(".") <= 0 || System.String.CompareOrdinal(path, "") == 0)
                {
                    Result = false;
                }
                else if (System.String.CompareOrdinal(path.Substring(0, 1), ".") == 0)
                {
                    Result = false;
                }
                else
                {
                    // On a hit, AccessLevels turns the sorted position into the insertion index of
                    // HistoryList, and the folder's dictionary answers without touching the disk.
                    if (num > -1)
                    {
                        num = ArtworkResolver.AccessLevels[num];
                        int num2;
                        Result = ((Dictionary<string, int>)ArtworkResolver.HistoryList[num]).TryGetValue(path, out num2);
                    }
                    else if (text.IndexOf("http") > 0)
                    {
                        // A folder whose text contains 'http' anywhere after its first character
                        // is answered false without being listed or cached.
                        Result = false;
                    }
                    else
                    {
                        // The directory is taken again from original to keep the caller's casing.
                        // CheckUnreachablePath gets it by reference, but the listing call
                        // recomputes the directory from original rather than using this variable.
                        string directoryName = System.IO.Path.GetDirectoryName(original);
                        if (CheckUnreachablePath(ref directoryName))
                        {
                            // The folder is listed only when CheckUnreachablePath returns true.
                            // Each entry is cut to its lowercased file name, and the array is
                            // sorted only when it has two or more entries.
                            tt = FileLogHelper.GetFiles(Path.GetDirectoryName(original), "*.*");
                            int upperBound = tt.GetUpperBound(0);
                            for (int i = 0; i <= upperBound; i++)
                            {
                                tt[i] = System.IO.Path.GetFileName(tt[i].ToLower());
                            }
                            if (tt.GetUpperBound(0) > 0)
                            {
                                System.Array.Sort(tt);
                            }
                        }
                        else
                        {
                            // An empty listing is cached for this folder, so later queries for it
                            // return false without going back to the disk until a reset or an
                            // eviction.
                            tt = new string[0];
                        }
                        ArtworkResolver.CachedIndex = -1;
                        // The cap is checked before the new entry is added: at 451 entries slot 0
                        // is removed from all three lists, so they never hold more than 451 and
                        // stay index-aligned because the same slot goes from each.
                        if (ArtworkResolver.ProfileList.Count > 450)
                        {
                            ArtworkResolver.HistoryList.RemoveAt(0);
                            ArtworkResolver.FavoriteList.RemoveAt(0);
                            ArtworkResolver.ProfileList.RemoveAt(0);
                            ArtworkResolver.CachedIndex = -1;
                        }
                        // Each name maps to the value 6, and this file only tests whether a key is
                        // present. The indexer assignment, unlike Add, tolerates a name that
                        // appears twice.
                        Dictionary<string, int> dictionary = new Dictionary<string, int>();
                        int count = ArtworkResolver.HistoryList.Count;
                        foreach (string text2 in tt)
                        {
                            dictionary[text2] = 6;
                        }
                        // The dictionary, the name array and the key are appended at the same
                        // index; that index is what AccessLevels will later map a sorted position
                        // back to.
                        ArtworkResolver.HistoryList.Add(dictionary);
                        ArtworkResolver.FavoriteList.Add(tt);
                        ArtworkResolver.ProfileList.Add(text + "|");
                        // The sorted key array is rebuilt in full from ProfileList on every miss,
                        // so each miss costs a sort of up to 451 keys.
                        ArtworkResolver.UserNames = (string[])ArtworkResolver.ProfileList.ToArray(typeof(string));
                        // PassNames pairs each key with its insertion index as key, NUL, '00',
                        // index; slot 3 holding 'c:\roms|' becomes 'c:\roms|' NUL '003'.
                        ArtworkResolver.PassNames = new string[Information.UBound(ArtworkResolver.UserNames, 1) + 1];
                        int upperBound2 = Information.UBound(ArtworkResolver.UserNames, 1);
                        for (int j = 0; j <= upperBound2; j++)
                        {
                            ArtworkResolver.PassNames[j] = (ArtworkResolver.UserNames[j] + '\0'.ToString() + "00" + j.ToString());
                        }
                        // AccessLevels is only correct while each PassNames entry sorts to the
                        // same position as its key does in UserNames. For example, ProfileList
                        // ['d:\b|', 'c:\a|'] gives UserNames ['c:\a|', 'd:\b|'] and PassNames
                        // ['c:\a|' NUL '001', 'd:\b|' NUL '000'], hence AccessLevels [1, 0].
                        System.Array.Sort(ArtworkResolver.UserNames);
                        System.Array.Sort(ArtworkResolver.PassNames);
                        ArtworkResolver.AccessLevels = new int[Information.UBound(ArtworkResolver.UserNames, 1) + 1];
                        // PendingNodes is resized to one slot per cached folder, with existing
                        // slots copied up to the new length, and the newest slot receives this
                        // folder's name array.
                        ArtworkResolver.PendingNodes = (ArtworkResolver.CacheEntry[])Utils.CopyArray(ArtworkResolver.PendingNodes, new ArtworkResolver.CacheEntry[ArtworkResolver.ProfileList.Count - 1 + 1]);
                        ArtworkResolver.PendingNodes[ArtworkResolver.ProfileList.Count - 1].Names = (string[])ArtworkResolver.FavoriteList[ArtworkResolver.ProfileList.Count - 1];
                        int upperBound3 = Information.UBound(ArtworkResolver.UserNames, 1);
                        for (int k = 0; k <= upperBound3; k++)
                        {
                            // The text after the NUL is parsed back to the insertion index, e.g.
                            // '001' becomes 1, so a search hit at sorted position 0 reads
                            // HistoryList[1].
                            ArtworkResolver.AccessLevels[k] = int.Parse(ArtworkResolver.PassNames[k].Split('\0')[1]);
                        }
                        // For a newly cached folder the answer comes from the dictionary just
                        // built, so the first query and later cached queries agree.
                        Result = dictionary.TryGetValue(path, out count);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Runs the same checks, cap and caching steps as HasPathFile over its own separate cache
        /// (FileList, RecentList, HiddenList with FolderNames, FolderPaths, FolderFlags and
        /// ResultNodes), so the same folder can be cached by both methods independently.
        /// </summary>
        public static bool HasAltFile(string path)
        {
            bool Result;
            path = path.Replace("\\", FileLogHelper.DirectorySeparator);
            string original = path;
            // IsRefreshing requests a one-time clear of this method's cache before the lookup,
            // after which the flag is false again.
            if (ArtworkResolver.IsRefreshing)
            {
                ArtworkResolver.FileList.Clear();
                ArtworkResolver.RecentList.Clear();

                ArtworkResolver.HiddenList.Clear();
                ArtworkResolver.CachedIndex = -1;
                ArtworkResolver.FolderNames = new string[0];
                ArtworkResolver.FolderPaths = new string[0];
                ArtworkResolver.FolderFlags = new int[0];
                ArtworkResolver.IsRefreshing = false;
            }
            // The same 3 to 255 character bounds apply, and they keep the Substring calls below in
            // range.
            if (path.Length < 3)
            {
                Result = false;
            }
            else if (path.Length > 255)
            {
                Result = false;
            }
            else if ((System.String.CompareOrdinal(path.Substring(0, 2), @"\\") != 0) &&
            (System.String.CompareOrdinal(path.Substring(1, 1), ":") != 0) &&
            !(Converter.IsUnixLike() & System.String.CompareOrdinal(path.Substring(0, 1), FileLogHelper.DirectorySeparator) == 0 |
            Converter.IsUnixLike() & System.String.CompareOrdinal(path.Substring(0, 1), "/") == 0 |
            Converter.IsUnixLike() & System.String.CompareOrdinal(path.ToLower().Substring(0, 1), "j") == 0))
            {
                // The accepted forms are the same: UNC, drive colon at index 1, or, on a Unix-like
                // platform, a leading separator, slash or letter j.
                Result = false;
            }
            else if ((((path.Contains("|") | path.Contains("?")) | path.IndexOf(":") > 3) | path.Contains("\"")))
            {
                // Pipes, question marks, double quotes, and a first colon past index 3 are refused
                // here as well.
                Result = false;
            }
            else
            {
                path = path.ToLower();
                string[] tt;
                string text = "";
                try
                {
                    // A root path yields a null directory, and the resulting exception returns
                    // false.
                    text = Path.GetDirectoryName(path).ToLower();
                }
                catch (System.Exception)
                {
                    return false;
                }
                // Appending the char '|' gives the same key string as the '|' string suffix used
                // when keys are stored in RecentList.
                int num = System.Array.BinarySearch(ArtworkResolver.FolderNames, (text + '|'));
                path = System.IO.Path.GetFileName(path);
                // Names without a dot after the first character are rejected, as in HasPathFile.
                if (path.IndexOf(".") <= 0 || System.String.CompareOrdinal(path, "") == 0)
                {
                    Result = false;
                }
                else if (System.String.CompareOrdinal(path.Substring(0, 1), ".") == 0)
                {
                    Result = false;
                }
                else
                {
                    if (num > -1)
                    {
                        // FolderFlags maps the sorted slot in FolderNames to the insertion index
                        // in HiddenList.
                        num = ArtworkResolver.FolderFlags[num];
                        int num2;
                        Result = ((Dictionary<string, int>)ArtworkResolver.HiddenList[num]).TryGetValue(path, out num2);
                    }
                    else if (text.IndexOf("http") > 0)
                    {
                        // Folders containing 'http' past their first character are answered false
                        // and not cached.
                        Result = false;
                    }
                    else
                    {
                        string directoryName = System.IO.Path.GetDirectoryName(original);
                        // The listing only happens when CheckUnreachablePath returns true;
                        // otherwise an empty array is cached for the folder.
                        if (CheckUnreachablePath(ref directoryName))
                        {
                            tt = FileLogHelper.GetFiles(Path.GetDirectoryName(original), "*.*");
                            int upperBound = tt.GetUpperBound(0);
                            for (int i = 0; i <= upperBound; i++)
                            {
                                tt[i] = System.IO.Path.GetFileName(tt[i].ToLower());
                            }
                            if (tt.GetUpperBound(0) > 0)
                            {
                                System.Array.Sort(tt);
                            }
                        }
                        else
                        {
                            tt = new string[0];
                        }
                        // From here the miss path appends a new entry: evict at 451, append the
                        // three parallel items, then rebuild FolderNames, FolderPaths and
                        // FolderFlags.
                        ArtworkResolver.CachedIndex = -1;
                        // At 451 entries slot 0 is dropped from all three lists before the new one
                        // is added, capping the cache at 451 folders.
                        if (ArtworkResolver.RecentList.Count > 450)
                        {
                            ArtworkResolver.HiddenList.RemoveAt(0);
                            ArtworkResolver.FileList.RemoveAt(0);
                            ArtworkResolver.RecentList.RemoveAt(0);
                            ArtworkResolver.CachedIndex = -1;
                        }
                        Dictionary<string, int> dictionary = new Dictionary<string, int>();
                        int count = ArtworkResolver.HiddenList.Count;
                        foreach (string text2 in tt)
                        {
                            dictionary[text2] = 6;
                        }
                        ArtworkResolver.HiddenList.Add(dictionary);
                        ArtworkResolver.FileList.Add(tt);
                        ArtworkResolver.RecentList.Add(text + "|");
                        ArtworkResolver.FolderNames = (string[])ArtworkResolver.RecentList.ToArray(typeof(string));
                        // FolderPaths holds key, NUL, '00', insertion index for every key, e.g.
                        // 'd:\art|' NUL '000' for the first folder cached.
                        ArtworkResolver.FolderPaths = new string[Information.UBound(ArtworkResolver.FolderNames, 1) + 1];
                        int upperBound2 = Information.UBound(ArtworkResolver.FolderNames, 1);
                        for (int j = 0; j <= upperBound2; j++)
                        {
                            ArtworkResolver.FolderPaths[j] = (ArtworkResolver.FolderNames[j] + '\0'.ToString() + "00" + j.ToString());
                        }
                        // Both arrays get the same default sort; FolderFlags is valid only while
                        // each FolderPaths entry lands at its key's position in FolderNames.
                        System.Array.Sort(ArtworkResolver.FolderNames);
                        System.Array.Sort(ArtworkResolver.FolderPaths);
                        ArtworkResolver.FolderFlags = new int[Information.UBound(ArtworkResolver.FolderNames, 1) + 1];
                        // ResultNodes grows to the list count with existing slots copied, and its
                        // last slot takes the new name array.
                        ArtworkResolver.ResultNodes = (ArtworkResolver.CacheEntry[])Utils.CopyArray(ArtworkResolver.ResultNodes, new ArtworkResolver.CacheEntry[ArtworkResolver.RecentList.Count - 1 + 1]);
                        ArtworkResolver.ResultNodes[ArtworkResolver.RecentList.Count - 1].Names = (string[])ArtworkResolver.FileList[ArtworkResolver.RecentList.Count - 1];
                        int upperBound3 = Information.UBound(ArtworkResolver.FolderNames, 1);
                        for (int k = 0; k <= upperBound3; k++)
                        {
                            // Each FolderFlags value is the number after the NUL, so the sorted
                            // position found by BinarySearch leads to the matching HiddenList
                            // dictionary.
                            ArtworkResolver.FolderFlags[k] = int.Parse(ArtworkResolver.FolderPaths[k].Split('\0')[1]);
                        }
                        // The first query for a folder is answered from the dictionary just built.
                        Result = dictionary.TryGetValue(path, out count);
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Works like HasPathFile, but the folder's entries are stored as extensionless stems while
        /// the query keeps the file name of path as given. So 'c:\roms\mario' finds 'Mario.zip',
        /// and 'c:\roms\mario.zip' finds only an entry whose stem is 'mario.zip', such as
        /// 'mario.zip.png'. It has its own cache, reset by IsDirty, and applies no dot checks to
        /// the queried name.
        /// </summary>
        public static bool HasStemFile(string path)
        {
            bool @do;

            path = path.Replace("\\", FileLogHelper.DirectorySeparator);
            string original = path;

            // IsDirty requests a one-time clear of this method's cache, including the
            // ComputerNames, PrinterNames and PrinterFlags arrays, before the lookup.
            if (ArtworkResolver.IsDirty)
            {
                ArtworkResolver.ResultList.Clear();
                ArtworkResolver.MountList.Clear();
                ArtworkResolver.QueueList.Clear();
                ArtworkResolver.CachedIndex = -1;
                ArtworkResolver.ComputerNames = new string[0];
                ArtworkResolver.PrinterNames = new string[0];
                ArtworkResolver.PrinterFlags = new int[0];
                ArtworkResolver.IsDirty = false;
            }
            // Paths outside 3 to 255 characters are refused, which also guards the Substring calls
            // below.
            if (path.Length < 3)
            {
                @do = false;
            }
            else if (path.Length > 255)
            {
                @do = false;
            }
            else if ((System.String.CompareOrdinal(path.Substring(0, 2), "\\\\") != 0) &&
            (System.String.CompareOrdinal(path.Substring(1, 1), ":") != 0) &&
            !(Converter.IsUnixLike() & System.String.CompareOrdinal(path.Substring(0, 1), FileLogHelper.DirectorySeparator) == 0 |
            Converter.IsUnixLike() & System.String.CompareOrdinal(path.Substring(0, 1), "/") == 0 |
            Converter.IsUnixLike() & System.String.CompareOrdinal(path.ToLower().Substring(0, 1), "j") == 0))
            {
                // The same UNC, drive or Unix-like leading character rules decide which paths are
                // looked at.
                @do = false;
            }
            else if (path.Contains("|") | path.Contains("?") | path.IndexOf(":") > 3 | path.Contains("\""))
            {
                @do = false;
            }
            else
            {
                path = path.ToLower();
                string[] tt;
                string text = "";
                try
                {
                    // A null directory for a root path throws inside the try, and the method
                    // returns false.
                    text = Path.GetDirectoryName(path).ToLower();
                }
                catch (System.Exception)
                {
                    return false;
                }
                // The search key is the lowercased folder plus '|', and a hit is any num > -1.
                int num = System.Array.BinarySearch(ArtworkResolver.ComputerNames, (text + '|'));
                // No dot checks follow here, so a name with no extension is a valid query and is
                // matched directly against stems.
                path = System.IO.Path.GetFileName(path);
                if (num > -1)
                {
                    // PrinterFlags converts the sorted position into the insertion index of
                    // QueueList.
                    num = ArtworkResolver.PrinterFlags[num];
                    int num2;
                    @do = ((Dictionary<string, int>)ArtworkResolver.QueueList[num]).TryGetValue(path, out num2);
                }
                else if (text.IndexOf("http") > 0)
                {
                    // Folders containing 'http' past their first character are answered false and
                    // not cached.
                    @do = false;
                }
                else
                {
                    string directoryName = System.IO.Path.GetDirectoryName(original);
                    if (CheckUnreachablePath(ref directoryName))
                    {
                        tt = FileLogHelper.GetFiles(Path.GetDirectoryName(original), "*.*");
                        int upperBound = tt.GetUpperBound(0);
                        for (int i = 0; i <= upperBound; i++)
                        {
                            // Entries become lowercased stems, so 'Mario.zip' and 'mario.png' both
                            // become 'mario'.
                            tt[i] = System.IO.Path.GetFileNameWithoutExtension(tt[i].ToLower());
                        }
                        if (tt.GetUpperBound(0) > 0)
                        {
                            System.Array.Sort(tt);
                        }
                    }
                    else
                    {
                        tt = new string[0];
                    }
                    ArtworkResolver.CachedIndex = -1;
                    // At 451 entries the oldest slot is removed from QueueList, ResultList and
                    // MountList together, keeping them aligned.
                    if (ArtworkResolver.MountList.Count > 450)
                    {
                        ArtworkResolver.QueueList.RemoveAt(0);
                        ArtworkResolver.ResultList.RemoveAt(0);
                        ArtworkResolver.MountList.RemoveAt(0);
                        ArtworkResolver.CachedIndex = -1;
                    }
                    Dictionary<string, int> dictionary = new Dictionary<string, int>();
                    int count = ArtworkResolver.QueueList.Count;
                    // Stems can repeat across extensions. Because the array is sorted, repeats are
                    // adjacent, so comparing with the previous stem skips them and Add never sees
                    // a duplicate key. Since b starts empty, an empty stem from a name such as
                    // '.png' is skipped when it comes first.
                    string b = "";
                    foreach (string text2 in tt)
                    {
                        if (System.String.CompareOrdinal(b, text2) != 0)
                        {
                            dictionary.Add(text2, 6);
                        }
                        b = text2;
                    }
                    ArtworkResolver.QueueList.Add(dictionary);
                    // ResultList keeps the full stem array, duplicates included, while the
                    // dictionary holds each stem once.
                    ArtworkResolver.ResultList.Add(tt);
                    ArtworkResolver.MountList.Add(text + "|");
                    ArtworkResolver.ComputerNames = (string[])ArtworkResolver.MountList.ToArray(typeof(string));
                    ArtworkResolver.PrinterNames = new string[Information.UBound(ArtworkResolver.ComputerNames, 1) + 1];
                    int upperBound2 = Information.UBound(ArtworkResolver.ComputerNames, 1);
                    for (int j = 0; j <= upperBound2; j++)
                    {
                        // PrinterNames entries are key, NUL, '00', insertion index, e.g.
                        // 'c:\roms|' NUL '002' for the third folder cached.
                        ArtworkResolver.PrinterNames[j] = ArtworkResolver.ComputerNames[j] + '\0' + "00" + j.ToString();
                    }
                    System.Array.Sort(ArtworkResolver.ComputerNames);
                    System.Array.Sort(ArtworkResolver.PrinterNames);
                    ArtworkResolver.PrinterFlags = new int[Information.UBound(ArtworkResolver.ComputerNames, 1) + 1];
                    // CachedNodes grows to the list count with existing slots copied, and its last
                    // slot takes the stem array.
                    ArtworkResolver.CachedNodes = (ArtworkResolver.CacheEntry[])Utils.CopyArray(ArtworkResolver.CachedNodes, new ArtworkResolver.CacheEntry[ArtworkResolver.MountList.Count - 1 + 1]);
                    ArtworkResolver.CachedNodes[ArtworkResolver.MountList.Count - 1].Names = (string[])ArtworkResolver.ResultList[ArtworkResolver.MountList.Count - 1];
                    int upperBound3 = Information.UBound(ArtworkResolver.ComputerNames, 1);
                    for (int k = 0; k <= upperBound3; k++)
                    {
                        // PrinterFlags is valid only while each PrinterNames entry sorts to its
                        // key's position in ComputerNames.
                        ArtworkResolver.PrinterFlags[k] = int.Parse(ArtworkResolver.PrinterNames[k].Split('\0')[1]);
                    }
                    // The query name, extension and all, is looked up among the stems of the
                    // folder just listed.
                    @do = dictionary.TryGetValue(path, out count);
                }
            }

            return @do;
        }
        /// <summary>
        /// Returns the folder joined with the first name in sorted order that matches pattern under
        /// the VB Like operator. It returns an empty string when nothing matches, when the pattern
        /// is empty, or on Android. It reads and fills the folder cache it shares with
        /// FindFileByName.
        /// </summary>
        public static string FindFile(string path, string pattern)
        {
            string result;
            string[] list;
            // On Android no listing is made and the result is always an empty string.
            if (FileLogHelper.GetPlatform() == RuntimePlatform.Android)
            {
                result = "";
            }
            else
            {
                // IsCancelled clears the cache shared by FindFile and FindFileByName, and also
                // resets BasePath and LastIndex, before this lookup.
                if (ArtworkResolver.IsCancelled)
                {
                    ArtworkResolver.BasePath = "";
                    ArtworkResolver.LastIndex = -2;
                    ArtworkResolver.DirectoryFileLists.Clear();
                    ArtworkResolver.DirectoryFileMaps.Clear();
                    ArtworkResolver.DirectoryKeys.Clear();
                    ArtworkResolver.CachedIndex = -1;
                    ArtworkResolver.ShareFilters = new string[0];
                    ArtworkResolver.ShareLabels = new string[0];
                    ArtworkResolver.ExtensionCodes = new int[0];
                    ArtworkResolver.IsCancelled = false;
                }
                // Appending a dummy file name makes GetDirectoryName return the folder itself
                // rather than its parent, so 'C:\Roms' gives 'c:\roms' instead of 'c:\'. text and
                // path both end up as the lowercased folder, and text is the copy handed to
                // CheckUnreachablePath by reference.
                string text = Path.GetDirectoryName(path.ToLower() + Path.DirectorySeparatorChar + "test.test");
                path = System.IO.Path.GetDirectoryName(path.ToLower() + Path.DirectorySeparatorChar + "test.test").ToLower();
                // The key is the lowercased folder plus '|'; a hit at num > -1 leads through
                // ExtensionCodes to the slot in CachedListings.
                int num = System.Array.BinarySearch(ArtworkResolver.ShareFilters, (path + '|'));

                Dictionary<string, int> dictionary;
                if (num > -1)
                {
                    num = ArtworkResolver.ExtensionCodes[num];
                    list = ArtworkResolver.CachedListings[num].Names;
                    // CachedIndex records the slot used by this lookup, and the miss path sets it
                    // back to -1.
                    ArtworkResolver.CachedIndex = num;
                    // Each '[' becomes '[[]' and each ']' becomes '[]]', so 'mario [a]*' becomes
                    // 'mario [[]a[]]*' and Like treats the caller's brackets as ordinary
                    // characters while '*', '?' and '#' stay wildcards. The LS and RS markers keep
                    // the second Replace from rewriting brackets inserted by the first, and the
                    // final ToLower lines the pattern up with the lowercased names.
                    pattern = (pattern.Replace("[", "|LS|[|RS|").Replace("]", "|LS|]|RS|").Replace("|LS|", "[").Replace("|RS|", "]").ToLower());
                    // An empty pattern returns an empty string instead of scanning the names.
                    if (System.String.CompareOrdinal(pattern, "") == 0)
                    {
                        result = "";
                    }
                    else
                    {
                        foreach (var fileName in list)
                        {
                            // Binary comparison is exact per character, so case is ignored only
                            // because both the names and the pattern are already lowercase.
                            if (LikeOperator.LikeString(fileName, pattern, CompareMethod.Binary))
                            {
                                // The result joins the lowercased directory and name with the
                                // platform separator, so the caller's casing is not kept.
                                return path + Path.DirectorySeparatorChar + fileName;
                            }
                        }
                        // No name in the cached listing matched the pattern.
                        result = "";
                    }
                }
                else
                {
                    // On a miss the folder is listed only when CheckUnreachablePath returns true;
                    // otherwise an empty listing is cached and the result is an empty string.
                    if (CheckUnreachablePath(ref text))
                    {
                        list = FileLogHelper.GetFiles(path, "*.*");
                        int upperBound0 = list.GetUpperBound(0);
                        for (int m = 0; m <= upperBound0; m++)
                        {
                            list[m] = System.IO.Path.GetFileName(list[m].ToLower());
                        }
                        if (list.GetUpperBound(0) > 0)
                        {
                            System.Array.Sort(list);
                        }
                    }
                    else
                    {
                        list = new string[0];
                    }
                    ArtworkResolver.CachedIndex = -1;
                    // Eviction also shifts CachedListings down one slot so it stays aligned with
                    // the three lists. Array.Copy handles the overlapping ranges, and the
                    // duplicated last slot is overwritten below.
                    if (ArtworkResolver.DirectoryKeys.Count > 450)
                    {
                        ArtworkResolver.CachedIndex = -1;
                        ArtworkResolver.DirectoryFileMaps.RemoveAt(0);
                        ArtworkResolver.DirectoryFileLists.RemoveAt(0);
                        ArtworkResolver.DirectoryKeys.RemoveAt(0);
                        System.Array.Copy(ArtworkResolver.CachedListings, 1, ArtworkResolver.CachedListings, 0, ArtworkResolver.CachedListings.Length - 1);
                    }
                    // The listing, key and dictionary are appended at the same index, which
                    // becomes the insertion index stored in ExtensionCodes.
                    ArtworkResolver.DirectoryFileLists.Add(list);
                    ArtworkResolver.DirectoryKeys.Add(path + "|");
                    dictionary = new Dictionary<string, int>();
                    int count = ArtworkResolver.DirectoryFileMaps.Count;
                    foreach (string text2 in list)
                    {
                        dictionary[text2] = 6;
                    }
                    ArtworkResolver.DirectoryFileMaps.Add(dictionary);
                    ArtworkResolver.ShareFilters = (string[])ArtworkResolver.DirectoryKeys.ToArray(typeof(string));
                    // ShareLabels pairs each key with its insertion index as key, NUL, '00',
                    // index.
                    ArtworkResolver.ShareLabels = new string[Information.UBound(ArtworkResolver.ShareFilters, 1) + 1];
                    int upperBound = Information.UBound(ArtworkResolver.ShareFilters, 1);
                    for (int i = 0; i <= upperBound; i++)
                    {
                        ArtworkResolver.ShareLabels[i] = (ArtworkResolver.ShareFilters[i] + '\0'.ToString() + "00" + i.ToString());
                    }
                    // ExtensionCodes is valid only while each ShareLabels entry sorts to the same
                    // position as its key in ShareFilters.
                    System.Array.Sort(ArtworkResolver.ShareFilters);
                    System.Array.Sort(ArtworkResolver.ShareLabels);
                    ArtworkResolver.ExtensionCodes = new int[Information.UBound(ArtworkResolver.ShareFilters, 1) + 1];
                    // CachedListings is resized to the list count with existing slots copied, then
                    // the last slot gets this listing; after an eviction at 451 entries the array
                    // stays 451 long and slot 450 is replaced.
                    ArtworkResolver.CachedListings = (ArtworkResolver.CacheEntry[])Utils.CopyArray(ArtworkResolver.CachedListings, new ArtworkResolver.CacheEntry[ArtworkResolver.DirectoryKeys.Count - 1 + 1]);
                    ArtworkResolver.CachedListings[ArtworkResolver.DirectoryKeys.Count - 1].Names = (string[])ArtworkResolver.DirectoryFileLists[ArtworkResolver.DirectoryKeys.Count - 1];
                    int upperBound2 = Information.UBound(ArtworkResolver.ShareFilters, 1);
                    for (int j = 0; j <= upperBound2; j++)
                    {
                        // Each code is the number after the NUL, e.g. '004' becomes 4.
                        ArtworkResolver.ExtensionCodes[j] = int.Parse(ArtworkResolver.ShareLabels[j].Split('\0')[1]);
                    }
                    // The same bracket rewrite and lowercasing as on the hit path are applied
                    // before matching.
                    pattern = (pattern.Replace("[", "|LS|[|RS|").Replace("]", "|LS|]|RS|").Replace("|LS|", "[").Replace("|RS|", "]").ToLower());
                    if (System.String.CompareOrdinal(pattern, "") == 0)
                    {
                        result = "";
                    }
                    else
                    {
                        // Names are scanned in sorted order, and the first Like match is returned
                        // joined to the lowercased folder.
                        int upperBound3 = Information.UBound(list);
                        for (int k = 0; k <= upperBound3; k++)
                        {
                            if (LikeOperator.LikeString(list[k], pattern, CompareMethod.Binary))
                            {
                                return path + Path.DirectorySeparatorChar + list[k];
                            }
                        }
                        result = "";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Does what FindFile does over a separate cache (FolderList, ConnectionList,
        /// CredentialList with the Secondary arrays and SecondaryListings) that holds up to 851
        /// folders and is cleared when HasNewServers is set.
        /// </summary>
        public static string FindFileLarge(string path, string pattern) {
            string result;
            string[] list;
            // Android always gets an empty string, without listing or caching.
            if (FileLogHelper.GetPlatform() == RuntimePlatform.Android)
            {
                result = "";
            }
            else
            {
                // HasNewServers triggers a one-time clear of this cache, also resetting
                // CurrentServerName and setting ScanIndex to -2.
                if (ArtworkResolver.HasNewServers)
                {
                    ArtworkResolver.CurrentServerName = "";
                    ArtworkResolver.ScanIndex = -2;
                    ArtworkResolver.ConnectionList.Clear();
                    ArtworkResolver.FolderList.Clear();
                    ArtworkResolver.CredentialList.Clear();
                    ArtworkResolver.CachedIndex = -1;
                    ArtworkResolver.SecondaryKeys = new string[0];
                    ArtworkResolver.SecondarySortedKeys = new string[0];
                    ArtworkResolver.SecondaryKeyIndexes = new int[0];
                    ArtworkResolver.HasNewServers = false;
                }
                // The dummy file name makes GetDirectoryName return the folder itself in
                // lowercase, not its parent.
                string text = Path.GetDirectoryName(path.ToLower() + Path.DirectorySeparatorChar + "test.test");
                path = System.IO.Path.GetDirectoryName(path.ToLower() + Path.DirectorySeparatorChar + "test.test").ToLower();
                int num = System.Array.BinarySearch(ArtworkResolver.SecondaryKeys, (path + '|'));

                Dictionary<string, int> dictionary;
                if (num > -1)
                {
                    // SecondaryKeyIndexes maps the sorted slot to the index in SecondaryListings.
                    num = ArtworkResolver.SecondaryKeyIndexes[num];
                    list = ArtworkResolver.SecondaryListings[num].Names;
                    ArtworkResolver.CachedIndex = num;
                    // Brackets are rewritten so Like matches them as plain characters, and the
                    // pattern is lowercased.
                    pattern = (pattern.Replace("[", "|LS|[|RS|").Replace("]", "|LS|]|RS|").Replace("|LS|", "[").Replace("|RS|", "]").ToLower());
                    if (System.String.CompareOrdinal(pattern, "") == 0)
                    {
                        result = "";
                    }
                    else
                    {
                        foreach (var fileName in list)
                        {
                            if (LikeOperator.LikeString(fileName, pattern, CompareMethod.Binary))
                            {
                                return path + Path.DirectorySeparatorChar + fileName;
                            }
                        }
                        result = "";
                    }
                }
                else
                {
                    if (CheckUnreachablePath(ref text))
                    {
                        // The listing is read from text, which CheckUnreachablePath may have
                        // reassigned through its ref parameter, whereas FindFile lists path.
                        list = FileLogHelper.GetFiles(text, "*.*");
                        int upperBound0 = list.GetUpperBound(0);
                        for (int m = 0; m <= upperBound0; m++)
                        {
                            list[m] = System.IO.Path.GetFileName(list[m].ToLower());
                        }
                        if (list.GetUpperBound(0) > 0)
                        {
                            System.Array.Sort(list);
                        }
                    }
                    else
                    {
                        list = new string[0];
                    }
                    ArtworkResolver.CachedIndex = -1;
                    // The cap here is larger: at 851 entries slot 0 is dropped from the three
                    // lists and SecondaryListings is shifted down one, so at most 851 folders are
                    // kept.
                    if (ArtworkResolver.FolderList.Count > 850)
                    {
                        ArtworkResolver.CachedIndex = -1;
                        ArtworkResolver.CredentialList.RemoveAt(0);
                        ArtworkResolver.ConnectionList.RemoveAt(0);
                        ArtworkResolver.FolderList.RemoveAt(0);
                        System.Array.Copy(ArtworkResolver.SecondaryListings, 1, ArtworkResolver.SecondaryListings, 0, ArtworkResolver.SecondaryListings.Length - 1);
                    }
                    dictionary = new Dictionary<string, int>();
                    int count = ArtworkResolver.CredentialList.Count;
                    foreach (string text2 in list)
                    {
                        dictionary[text2] = 6;
                    }
                    // The dictionary, listing and key are appended at one shared index, which
                    // becomes the insertion index.
                    ArtworkResolver.CredentialList.Add(dictionary);
                    ArtworkResolver.ConnectionList.Add(list);
                    ArtworkResolver.FolderList.Add(path + "|");
                    ArtworkResolver.SecondaryKeys = (string[])ArtworkResolver.FolderList.ToArray(typeof(string));
                    ArtworkResolver.SecondarySortedKeys = new string[Information.UBound(ArtworkResolver.SecondaryKeys, 1) + 1];
                    int upperBound = Information.UBound(ArtworkResolver.SecondaryKeys, 1);
                    for (int i = 0; i <= upperBound; i++)
                    {
                        // Each sortable entry is key, NUL, '00', insertion index.
                        ArtworkResolver.SecondarySortedKeys[i] = (ArtworkResolver.SecondaryKeys[i] + '\0'.ToString() + "00" + i.ToString());
                    }
                    System.Array.Sort(ArtworkResolver.SecondaryKeys);
                    System.Array.Sort(ArtworkResolver.SecondarySortedKeys);
                    ArtworkResolver.SecondaryKeyIndexes = new int[Information.UBound(ArtworkResolver.SecondaryKeys, 1) + 1];
                    // SecondaryListings grows to the list count with existing slots copied, and
                    // the last slot receives this folder's names.
                    ArtworkResolver.SecondaryListings = (ArtworkResolver.CacheEntry[])Utils.CopyArray(ArtworkResolver.SecondaryListings, new ArtworkResolver.CacheEntry[ArtworkResolver.FolderList.Count - 1 + 1]);
                    ArtworkResolver.SecondaryListings[ArtworkResolver.FolderList.Count - 1].Names = (string[])ArtworkResolver.ConnectionList[ArtworkResolver.FolderList.Count - 1];
                    int upperBound2 = Information.UBound(ArtworkResolver.SecondaryKeys, 1);
                    for (int j = 0; j <= upperBound2; j++)
                    {
                        // The parsed numbers are valid only while both arrays sort each key to the
                        // same position.
                        ArtworkResolver.SecondaryKeyIndexes[j] = int.Parse(ArtworkResolver.SecondarySortedKeys[j].Split('\0')[1]);
                    }
                    pattern = (pattern.Replace("[", "|LS|[|RS|").Replace("]", "|LS|]|RS|").Replace("|LS|", "[").Replace("|RS|", "]").ToLower());
                    if (System.String.CompareOrdinal(pattern, "") == 0)
                    {
                        result = "";
                    }
                    else
                    {
                        // The first sorted name that matches the rewritten pattern wins.
                        int upperBound3 = Information.UBound(list);
                        for (int k = 0; k <= upperBound3; k++)
                        {
                            if (LikeOperator.LikeString(list[k], pattern, CompareMethod.Binary))
                            {
                                return path + Path.DirectorySeparatorChar + list[k];
                            }
                        }
                        result = "";
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the folder joined with the first cached file name whose normalized title equals
        /// the normalized name, or an empty string. It shares the FindFile cache and its reset
        /// flag, so a folder listed by either method serves both.
        /// </summary>
        public static string FindFileByName(string path, string name)
        {
            string result;
            string[] list;
            // Android always yields an empty string.
            if (FileLogHelper.GetPlatform() == RuntimePlatform.Android)
            {
                result = "";
            }
            else
            {
                if (ArtworkResolver.IsCancelled)
                {
                    ArtworkResolver.BasePath = "";
                    ArtworkResolver.LastIndex = -2;
                    ArtworkResolver.DirectoryFileLists.Clear();
                    ArtworkResolver.DirectoryFileMaps.Clear();
                    ArtworkResolver.DirectoryKeys.Clear();
                    ArtworkResolver.CachedIndex = -1;
                    ArtworkResolver.ShareFilters = new string[0];
                    ArtworkResolver.ShareLabels = new string[0];
                    ArtworkResolver.ExtensionCodes = new int[0];
                    ArtworkResolver.IsCancelled = false;
                }
                // The dummy file name makes GetDirectoryName return the lowercased folder itself.
                string text = Path.GetDirectoryName(path.ToLower() + Path.DirectorySeparatorChar + "test.test");
                path = System.IO.Path.GetDirectoryName(path.ToLower() + Path.DirectorySeparatorChar + "test.test").ToLower();
                int num = System.Array.BinarySearch(ArtworkResolver.ShareFilters, (path + '|'));
                // name is lowercased and passed through ReplaceSeparatorsKeepParen,
                // StripDiskSuffix and NormalizeName. Then every 'the ' and ', the' is removed
                // wherever it occurs, and spaces and '*' are dropped; if the helpers leave them
                // unchanged, 'the best game' becomes 'bestgame' and 'game, the' becomes 'game'.
                name = Converter.NormalizeName(AppState.StripDiskSuffix(AppState.ReplaceSeparatorsKeepParen(name.Replace("[", "|LS|[|RS|").Replace("]", "|LS|]|RS|").Replace("|LS|", "[").Replace("|RS|", "]").ToLower(), ""))).Replace("the ", "").Replace(", the", "").Replace(" ", "").Replace("*", "");
                if (num > -1)
                {
                    num = ArtworkResolver.ExtensionCodes[num];
                    list = ArtworkResolver.CachedListings[num].Names;
                    ArtworkResolver.CachedIndex = num;
                    foreach (var fileName in list)
                    {
                        // Each cached name goes through the same helpers and removals, apart from
                        // the '*' removal, and must equal name exactly under ordinal comparison;
                        // the first equal name in sorted order is returned.
                        if (System.String.CompareOrdinal(Converter.NormalizeName(AppState.StripDiskSuffix(AppState.ReplaceSeparatorsKeepParen(fileName, ""))).Replace("the ", "").Replace(", the", "").Replace(" ", ""), name) == 0)
                        {
                            return path + Path.DirectorySeparatorChar + fileName;
                        }
                    }
                    // No cached file name normalized to the requested title.
                    result = "";
                }
                else
                {
                    // A miss lists the folder only when CheckUnreachablePath returns true,
                    // otherwise an empty listing is cached.
                    if (CheckUnreachablePath(ref text))
                    {
                        list = FileLogHelper.GetFiles(text, "*.*");
                        int upperBound0 = list.GetUpperBound(0);
                        for (int m = 0; m <= upperBound0; m++)
                        {
                            list[m] = System.IO.Path.GetFileName(list[m].ToLower());
                        }
                        if (list.GetUpperBound(0) > 0)
                        {
                            System.Array.Sort(list);
                        }
                    }
                    else
                    {
                        list = new string[0];
                    }
                    ArtworkResolver.CachedIndex = -1;
                    // At 451 entries the oldest slot is removed from the three lists and
                    // CachedListings is shifted down, the same eviction FindFile performs on this
                    // shared cache.
                    if (ArtworkResolver.DirectoryKeys.Count > 450)
                    {
                        ArtworkResolver.CachedIndex = -1;
                        ArtworkResolver.DirectoryFileLists.RemoveAt(0);
                        ArtworkResolver.DirectoryKeys.RemoveAt(0);
                        ArtworkResolver.DirectoryFileMaps.RemoveAt(0);
                        System.Array.Copy(ArtworkResolver.CachedListings, 1, ArtworkResolver.CachedListings, 0, ArtworkResolver.CachedListings.Length - 1);
                    }
                    Dictionary<string, int> dictionary = new Dictionary<string, int>();
                    int count = ArtworkResolver.DirectoryFileMaps.Count;
                    foreach (string text2 in list)
                    {
                        dictionary[text2] = 6;
                    }
                    // Appending at one index keeps DirectoryFileMaps, DirectoryFileLists and
                    // DirectoryKeys aligned with CachedListings.
                    ArtworkResolver.DirectoryFileMaps.Add(dictionary);
                    ArtworkResolver.DirectoryFileLists.Add(list);
                    ArtworkResolver.DirectoryKeys.Add(path + "|");
                    ArtworkResolver.ShareFilters = (string[])ArtworkResolver.DirectoryKeys.ToArray(typeof(string));
                    ArtworkResolver.ShareLabels = new string[Information.UBound(ArtworkResolver.ShareFilters, 1) + 1];
                    int upperBound = Information.UBound(ArtworkResolver.ShareFilters, 1);
                    for (int i = 0; i <= upperBound; i++)
                    {
                        // Each ShareLabels entry is key, NUL, '00', insertion index, used to
                        // rebuild ExtensionCodes after sorting.
                        ArtworkResolver.ShareLabels[i] = (ArtworkResolver.ShareFilters[i] + '\0'.ToString() + "00" + i.ToString());
                    }
                    System.Array.Sort(ArtworkResolver.ShareFilters);
                    System.Array.Sort(ArtworkResolver.ShareLabels);
                    ArtworkResolver.ExtensionCodes = new int[Information.UBound(ArtworkResolver.ShareFilters, 1) + 1];
                    // CachedListings grows to the list count, keeping copied slots, and its last
                    // slot gets the new listing.
                    ArtworkResolver.CachedListings = (ArtworkResolver.CacheEntry[])Utils.CopyArray(ArtworkResolver.CachedListings, new ArtworkResolver.CacheEntry[ArtworkResolver.DirectoryKeys.Count - 1 + 1]);
                    ArtworkResolver.CachedListings[ArtworkResolver.DirectoryKeys.Count - 1].Names = (string[])ArtworkResolver.DirectoryFileLists[ArtworkResolver.DirectoryKeys.Count - 1];
                    int upperBound2 = Information.UBound(ArtworkResolver.ShareFilters, 1);
                    for (int j = 0; j <= upperBound2; j++)
                    {
                        ArtworkResolver.ExtensionCodes[j] = int.Parse(ArtworkResolver.ShareLabels[j].Split('\0')[1]);
                    }
                    // On the miss path the freshly listed names are normalized and compared the
                    // same way.
                    int upperBound3 = Information.UBound(list);
                    for (int k = 0; k <= upperBound3; k++)
                    {
                        if (System.String.CompareOrdinal(Converter.NormalizeName(AppState.StripDiskSuffix(AppState.ReplaceSeparatorsKeepParen(list[k], ""))).Replace("the ", "").Replace(", the", "").Replace(" ", ""), name) == 0)
                        {
                            return path + Path.DirectorySeparatorChar + list[k];
                        }
                    }
                    result = "";
                }
            }
            return result;
        }
        /// <summary>
        /// Asks the Win32 shell for the special folder path with id 14 into a 260-character buffer.
        /// The call's return value is ignored, so the result is whatever text the buffer holds
        /// afterwards, and any exception yields an empty string.
        /// </summary>
        public static string GetSpecialFolder()
        {
            string result;
            StringBuilder stringBuilder = new StringBuilder(260);
            try
            {
                GameEx.Win32.SHGetSpecialFolderPath(System.IntPtr.Zero, stringBuilder, 14, false);
                result = stringBuilder.ToString();
            }
            catch (System.Exception)
            {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// True when a is longer than 4 characters and ends, in any case, with '.png', '.gif' or
        /// '.jpg'; so '.png' alone (length 4) and 'x.jpeg' both return false.
        /// </summary>
        public static bool IsImageFile(string a)
        {
            bool result;
            if (a.Length > 4)
            {
                string text = a.Substring(a.Length - 4).ToLower();
                if (System.String.CompareOrdinal(text, ".png") == 0 | System.String.CompareOrdinal(text, ".gif") == 0 | System.String.CompareOrdinal(text, ".jpg") == 0)
                {
                    return true;
                }
            }
            result = false;
            return result;
        }
    }
