/*
 * Builds the jukebox track list into the Playlist arrays f, b and k, which are filled at the same
 * index, from one of three sources. The iTunes library is read through its COM interface when
 * AppState.bn is set. Otherwise the music folder Playlist.j is scanned, backed by cache files
 * under DATA. When nothing was found and cs.a is set, UPnP ContentDirectory servers are browsed.
 * On a qualifying reload the saved copies g, c and l are copied back instead. After loading, the
 * text fields are normalized, b and k may be shuffled together, paths are written to
 * DATA\Playlist.txt, and the first completed load is kept as the saved copy. An exception that
 * reaches the outer handler retries once on the Music folder with Config.a forced on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UPNPLib;
using iTunes = iTunesLib;

public partial class MainForm : Form
{
    /// <summary>
    /// reload selects the copy-back path and always reads the whole iTunes library. namesOnly stops
    /// after iTunes playlist names are stored, or right after xh in the folder branch. keepFiltered
    /// only changes how Playlist.b is sized before the rebuild. Results go into static Playlist and
    /// AppState fields rather than a return value, and entries start at index 1.
    /// </summary>
    private void LoadPlaylist(bool reload = false, bool namesOnly = false, bool keepFiltered = false)
    {
        // Shared by the iTunes, cache-read and folder-scan loops. Each loop increments it and
        // calls ed once it passes 20, so after 21 increments the counter is 21, ed runs, and the
        // counter returns to 0; ed therefore runs about once per 21 items.
        int refreshCounter = 0;
        // Assigned only in the iTunes branch; the other branches never read it.
        iTunes.IITTrackCollection tracks = null;
        // CollectionState.b and AppState.fn are reset before any branch runs.
        CollectionState.b = 0;
        AppState.fn = false;
        // e stays disabled for the whole load. It is re-enabled only on the normal exit paths when
        // DisplayInfo.b is positive, and the outer exception handler leaves it disabled.
        e.Enabled = false;
        // Becomes true as soon as any source adds an entry. It gates the UPnP search and stops the
        // device loop after the first device that yields tracks.
        bool found = false;
        // Set only when cached entries were loaded but the folder listing differs from
        // JukeboxFiles.dat. The rescan then appends only paths not already present in Playlist.k.
        bool mergeWithExisting = false;
        try
        {
            // & on booleans binds tighter than && and does not short-circuit, so this reads as
            // (reload & (Config.a off or AppState.bn on)) && CollectionState.e. It is taken only
            // on a reload once a saved copy exists.
            if (reload & (!Config.a || AppState.bn) && CollectionState.e)
            {
                // f receives its own array filled from g, so reassigning slots in f later leaves
                // the slots of g unchanged.
                Playlist.f = new Playlist.PlaylistEntry[StringUtil.bl(Playlist.g) + 1];
                Playlist.g.CopyTo(Playlist.f, 0);
                // Inside this branch reload and the Config.a/AppState.bn test already hold, so
                // this reduces to CollectionState.c being clear. When it is set, b and k keep
                // their current contents while f is reset. The same condition later skips the
                // shuffle and the file writing.
                if (!(reload & CollectionState.c & (!Config.a || AppState.bn)))
                {
                    Playlist.b = new Playlist.PlaylistEntry[StringUtil.bl(Playlist.c) + 1];
                    Playlist.c.CopyTo(Playlist.b, 0);
                    Playlist.k = new string[StringUtil.bl(Playlist.l) + 1];
                    Playlist.l.CopyTo(Playlist.k, 0);
                }
            }
            else
            {
                // b is replaced through ArrayResizer.a with an array sized from the current f,
                // before f itself is reset below.
                if (keepFiltered)
                    Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[StringUtil.bl(Playlist.f) + 1]);
                // count is the next free slot in f, b and k. Starting at 1 leaves slot 0 empty, so
                // after a load count - 1 is the number of entries. For example, three files stored
                // at 1, 2 and 3 leave count at 4.
                int count = 1;
                // AppState.iw is filled from index 1 as well.
                int playlistIndex = 1;
                int lastIndex;
                HashSet<string> seenIds;
                // f and iw start with two slots; each source reallocates them as it needs.
                Playlist.f = new Playlist.PlaylistEntry[count + 1];
                AppState.iw = new string[count + 1];
                // When Config.a is off, a reload first calls xg. Its exception is logged through
                // Logger.h and the load carries on.
                if (!Config.a)
                {
                    if (reload)
                        try
                        {
                            xg();
                        }
                        catch (Exception ex)
                        {
                            Logger.h(ex.Message);
                        }
                }

                // iTunes branch. The COM application object is created only once and is kept in
                // AppState.bh for later loads.
                if (AppState.bn)
                {
                    if (AppState.bh == null)
                    {
                        AppState.bh = new iTunes.iTunesAppClass();
                        // For every running process named iTunes, VolumeInfo.ah and then
                        // VolumeInfo.cd with 0 are called on its main window handle, each followed
                        // by vr(100).
                        Process[] processes = Process.GetProcessesByName("iTunes");
                        foreach (Process process in processes)
                        {
                            VolumeInfo.ah(process.MainWindowHandle);
                            vr(100);
                            VolumeInfo.cd(process.MainWindowHandle, 0);
                            vr(100);
                        }

                        // All exceptions in this block are swallowed. That covers StringUtil.i on
                        // this program's own main window and, when AppState.mq is clear, the kk,
                        // ka, kv and ll calls, so a failure here never stops the track load.
                        try
                        {
                            StringUtil.i(Process.GetCurrentProcess().MainWindowHandle);
                            if (!AppState.mq)
                            {
                                kk(false, false);
                                ka(true, false, false);
                                try
                                {
                                    kv(true, false, false);
                                }
                                catch
                                {
                                }

                                ll();
                            }
                        }
                        catch
                        {
                        }
                    }

                    // The whole library is the fallback track source whenever no named playlist is
                    // used.
                    var libraryPlaylist = ((iTunes.IiTunes)AppState.bh).LibraryPlaylist;
                    // A named playlist is searched only when three conditions hold: the
                    // JukeboxPlayList setting is non-empty, it differs from ConfigValues.jm after
                    // aj, and this is not a reload.
                    if (StringCompare.a(IniReader.a("JukeboxPlayList", ""), "", false) != 0 && StringCompare.a(StringUtil.aj(IniReader.a("JukeboxPlayList", "")), StringUtil.aj(AppConfig2.ConfigValues.jm), false) != 0 && !reload)
                    {
                        bool playlistFound = false;
                        // Both names pass through ba and aj before comparison, and the first match
                        // ends the search. If no playlist matches, the library tracks are used, so
                        // an unmatched setting loads the whole library without any message.
                        foreach (iTunes.IITPlaylist playlist in ((iTunes.IiTunes)AppState.bh).LibrarySource.Playlists)
                        {
                            if (StringCompare.a(StringUtil.aj(StringUtil.ba(playlist.Name)), StringUtil.aj(StringUtil.ba(IniReader.a("JukeboxPlayList", ""))), false) == 0)
                            {
                                tracks = playlist.Tracks;
                                playlistFound = true;
                                break;
                            }
                        }

                        if (!playlistFound)
                            tracks = libraryPlaylist.Tracks;
                    }
                    else
                    {
                        tracks = libraryPlaylist.Tracks;
                    }

                    // iw gets Count + 2 slots so names can start at index 1. For example, 5
                    // playlists give 7 slots, with names at 1 through 5.
                    AppState.iw = (string[])ArrayResizer.a(AppState.iw, new string[((iTunes.IiTunes)AppState.bh).LibrarySource.Playlists.Count + 1 + 1]);
                    foreach (iTunes.IITPlaylist playlist in ((iTunes.IiTunes)AppState.bh).LibrarySource.Playlists)
                    {
                        AppState.iw[playlistIndex] = playlist.Name;
                        playlistIndex += 1;
                    }

                    // Returns after the names are stored and before the track arrays are touched.
                    // Unlike the other exits, this one does not reach xh.
                    if (namesOnly)
                    {
                        if (DisplayInfo.b > 0)
                            e.Enabled = true;
                        return;
                    }

                    // All three arrays are sized Count + 2 up front, because the loop can add at
                    // most Count entries; they are trimmed after the loop.
                    Playlist.k = new string[tracks.Count + 1 + 1];
                    Playlist.b = new Playlist.PlaylistEntry[tracks.Count + 1 + 1];
                    Playlist.f = new Playlist.PlaylistEntry[tracks.Count + 1 + 1];
                    // f.Enabled is cleared for the duration of the loop and set again right after
                    // it.
                    f.Enabled = false;
                    // i walks the COM collection from 1. count advances only for accepted tracks,
                    // so i and count drift apart once any track is skipped.
                    for (int i = 1, last = tracks.Count - 1; i <= last; i++)
                    {
                        refreshCounter += 1;
                        if (refreshCounter > 20)
                        {
                            refreshCounter = 0;
                            ed();
                        }

                        // Only tracks of file kind are considered, and only when their Location is
                        // non-null and StringUtil.ai of it exceeds 4. Tracks of other kinds add
                        // nothing.
                        if (tracks[i].Kind == iTunes.ITTrackKind.ITTrackKindFile)
                        {
                            var fileTrack = (iTunes.IITFileOrCDTrack)tracks[i];
                            if (fileTrack != null && fileTrack.Location != null && StringUtil.ai(fileTrack.Location) > 4)
                            {
                                string extension = StringUtil.aj(StringUtil.au(StringUtil.ba(fileTrack.Location), 4));
                                // An unlisted extension hits default and continues with the next
                                // track without advancing count. This list has no SID entry,
                                // unlike the folder-scan lists below.
                                switch (extension)
                                {
                                    case ".mp1":
                                    case ".mp2":
                                    case ".mp3":
                                    case ".wma":
                                    case ".wav":
                                    case ".ogg":
                                    case ".m4a":
                                    case "flac":
                                        break;
                                    default:
                                        continue;
                                }

                                found = true;
                                // k gets the location and f gets the track's fields, with b and
                                // b-style copies of each f field run through ba. All three arrays
                                // share the index count.
                                Playlist.k[count] = StringUtil.ba(fileTrack.Location);
                                Playlist.f[count].g = tracks[i].TrackNumber.ToString();
                                AppState.qs = AppConfig2.ConfigValues.al;
                                AppState.qt = StringUtil.ba(tracks[i].Name);
                                // With 200 tracks and i at 9, qu reads "10 / " followed by
                                // ObjectConverter.dnq(200).
                                AppState.qu = (i + 1).ToString() + " / " + ObjectConverter.dnq(tracks.Count);
                                Playlist.f[count].bzt = StringUtil.ba(tracks[i].Name);
                                Playlist.f[count].b = StringUtil.ba(tracks[i].Artist);
                                Playlist.f[count].c = StringUtil.ba(tracks[i].Album);
                                Playlist.f[count].e = StringUtil.ba(tracks[i].Genre);
                                Playlist.f[count].f = Playlist.k[count];
                                Playlist.b[count].g = StringUtil.ba(Playlist.f[count].g);
                                Playlist.b[count].bzt = StringUtil.ba(Playlist.f[count].bzt);
                                Playlist.b[count].b = StringUtil.ba(Playlist.f[count].b);
                                Playlist.b[count].c = StringUtil.ba(Playlist.f[count].c);
                                Playlist.b[count].e = StringUtil.ba(Playlist.f[count].e);
                                Playlist.b[count].f = StringUtil.ba(Playlist.f[count].f);
                                count += 1;
                            }
                        }
                    }

                    f.Enabled = true;
                    // The arrays are trimmed to count + 1 slots. Tracks occupy 1 through count - 1
                    // and the slot at count stays unfilled; the Playlist.txt writer treats that
                    // null slot as empty.
                    Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[count + 1]);
                    Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[count + 1]);
                    Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[count + 1]);
                }
                else
                {
                    // Folder branch. Setting Config.a here means a later reload no longer meets
                    // the copy-back condition unless AppState.bn is on, and it also means the
                    // exception handler will not retry.
                    Config.a = true;
                    // namesOnly in this branch calls xh and returns before any listing or
                    // scanning.
                    if (namesOnly)
                    {
                        if (DisplayInfo.b > 0)
                            e.Enabled = true;
                        xh();
                        return;
                    }

                    // fileList collects the current folder listing and previousFileList the sorted
                    // content of JukeboxFiles.dat; comparing the two decides whether cached
                    // entries can be used as they are. data holds the JukeboxData.dat text and the
                    // new records.
                    var fileList = new StringBuilder();
                    string previousFileList = "";
                    var data = new StringBuilder();
                    bool cacheUnchanged = false;
                    // The folder listing and its cache files are used only when cs.a is clear.
                    // With cs.a set this branch adds nothing, and the UPnP search below can take
                    // over.
                    if (!cs.a)
                    {
                        // When the folder stored under LastMusicPath differs from Playlist.j
                        // (after ba and aj), both cache files are passed to Logger.dhn. Errors
                        // from that step are swallowed.
                        if (StringCompare.a(StringUtil.aj(StringUtil.ba(AppState.IniReader.dgb("LastMusicPath", Playlist.j))), StringUtil.aj(StringUtil.ba(Playlist.j)), false) != 0)
                        {
                            try
                            {
                                string cachePath = AppState.cat + @"\DATA\JukeboxData.dat";
                                if (FileUtil.bc(ref cachePath))
                                {
                                    Logger.dhn(Logger.dhq(AppState.cat + @"\DATA\JukeboxData.dat"));
                                }

                                cachePath = AppState.cat + @"\DATA\JukeboxLastModifiedCache.dat";
                                if (FileUtil.bc(ref cachePath))
                                {
                                    Logger.dhn(Logger.dhq(AppState.cat + @"\DATA\JukeboxLastModifiedCache.dat"));
                                }
                            }
                            catch
                            {
                            }

                            // The current folder is stored under GENERAL/LastMusicPath, and the
                            // next run compares against it.
                            AppState.IniReader.b("GENERAL", "LastMusicPath", Playlist.j);
                        }

                        AppState.qt = AppConfig2.ConfigValues.am;
                        // The values from fp(Playlist.j) are sorted and the non-empty ones are
                        // concatenated into currentStamp. Sorting removes any dependence on order:
                        // {"b","a"} and a cache holding "a" then "b" both yield "ab".
                        string[] modifiedTimes = fp(Playlist.j);
                        Array.Sort(modifiedTimes);
                        string currentStamp = "";
                        string cachedStamp = "";
                        for (int i = 0, last = StringUtil.bl(modifiedTimes); i <= last; i++)
                        {
                            if (StringCompare.a(modifiedTimes[i], "", false) != 0)
                                currentStamp += modifiedTimes[i];
                        }

                        // The comparison runs only when both JukeboxLastModifiedCache.dat and
                        // JukeboxData.dat pass Logger.dho; otherwise cacheUnchanged stays false.
                        if (Logger.dho(AppState.cat + @"\DATA\JukeboxLastModifiedCache.dat") && Logger.dho(AppState.cat + @"\DATA\JukeboxData.dat"))
                        {
                            // ask is a field of the form, not a local variable. It is closed right
                            // after ReadToEnd.
                            ask = Logger.dhp(AppState.cat + @"\DATA\JukeboxLastModifiedCache.dat");
                            string cacheText = ask.ReadToEnd();
                            ask.Close();
                            // Before the split on cdv, the text goes through five nested
                            // StringUtil.@as calls given runs of three and two cdv, with cdv as
                            // the third argument. Empty pieces left after the split are skipped
                            // when cachedStamp is built.
                            string[] cachedTimes = StringUtil.ax(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(cacheText, StringUtil.cdv + StringUtil.cdv + StringUtil.cdv, StringUtil.cdv), StringUtil.cdv + StringUtil.cdv + StringUtil.cdv, StringUtil.cdv), StringUtil.cdv + StringUtil.cdv, StringUtil.cdv), StringUtil.cdv + StringUtil.cdv, StringUtil.cdv), StringUtil.cdv + StringUtil.cdv, StringUtil.cdv), StringUtil.cdv);
                            Array.Sort(cachedTimes);
                            for (int i = 0, last = StringUtil.bl(cachedTimes); i <= last; i++)
                            {
                                if (StringCompare.a(cachedTimes[i], "", false) != 0)
                                    cachedStamp += cachedTimes[i];
                            }

                            // A match needs equal stamps and a non-empty currentStamp. When fp
                            // yields no non-empty value, cacheUnchanged stays false and the stamps
                            // are written again on every run.
                            if (StringCompare.a(currentStamp, cachedStamp, false) == 0 & StringCompare.a(currentStamp, "", false) != 0)
                            {
                                cacheUnchanged = true;
                            }
                        }

                        // fullScan discards all cached entries and reads every file's tags again.
                        bool fullScan = false;
                        if (!cacheUnchanged)
                        {
                            // When the stamps differ, the new values are written one per line,
                            // empty ones included, and the next run compares against them.
                            StreamWriter cacheWriter = Logger.a(AppState.cat + @"\DATA\JukeboxLastModifiedCache.dat");
                            for (int i = 0, last = StringUtil.bl(modifiedTimes); i <= last; i++)
                            {
                                cacheWriter.WriteLine(modifiedTimes[i]);
                            }

                            cacheWriter.Flush();
                            cacheWriter.Close();
                            // Without JukeboxFiles.dat, data and fileList both stay empty, which
                            // forces fullScan below.
                            if (Logger.dho(AppState.cat + @"\DATA\JukeboxFiles.dat"))
                            {
                                StreamReader filesReader = Logger.dhp(AppState.cat + @"\DATA\JukeboxFiles.dat");
                                data.Append(filesReader.ReadToEnd());
                                filesReader.Close();
                                if (data.Length > 0)
                                {
                                    // The stored listing is split on cdv, sorted and rejoined
                                    // without empty lines, so it can be compared as one string
                                    // with the fresh listing built the same way below.
                                    string[] storedFiles = StringUtil.ax(data.ToString(), StringUtil.cdv);
                                    data.Length = 0;
                                    Array.Sort(storedFiles);
                                    var sortedFiles = new StringBuilder();
                                    for (int i = 0, last = StringUtil.bl(storedFiles); i <= last; i++)
                                    {
                                        if (StringCompare.a(storedFiles[i], "", false) != 0)
                                            sortedFiles = sortedFiles.AppendLine(storedFiles[i]);
                                    }

                                    data.Append(sortedFiles.ToString());
                                }

                                previousFileList = data.ToString();
                                AppState.qt = AppConfig2.ConfigValues.am;
                                // FileUtil.ba lists Playlist.j, passed through StringUtil.@as and
                                // Logger.dhq, with pattern *.*. Only files whose extension after
                                // aj is in the list enter fileList, and this list includes .sid.
                                string[] folderFiles = FileUtil.ba(Logger.dhq(StringUtil.@as(Playlist.j, "/", Logger.cba)), "", "*.*", true, false);
                                foreach (string file in folderFiles)
                                {
                                    switch (StringUtil.aj(Path.GetExtension(file)))
                                    {
                                        case ".mp1":
                                        case ".mp2":
                                        case ".mp3":
                                        case ".wma":
                                        case ".wav":
                                        case ".ogg":
                                        case ".flac":
                                        case ".m4a":
                                        case ".sid":
                                            fileList.AppendLine(file);
                                            break;
                                    }
                                }

                                // Sorted and filtered in the same way as the stored listing, so
                                // unchanged folder contents produce equal strings.
                                if (fileList.Length > 0)
                                {
                                    string[] scannedFiles = StringUtil.ax(fileList.ToString(), StringUtil.cdv);
                                    fileList.Length = 0;
                                    Array.Sort(scannedFiles);
                                    for (int i = 0, last = StringUtil.bl(scannedFiles); i <= last; i++)
                                    {
                                        if (StringCompare.a(scannedFiles[i], "", false) != 0)
                                            fileList.AppendLine(scannedFiles[i]);
                                    }
                                }
                            }

                            // dataSize comes from CachedDownload.a on the data file. A value of 10
                            // or less counts as no usable cache.
                            long dataSize = 0L;
                            if (Logger.dho(AppState.cat + @"\DATA\JukeboxData.dat"))
                            {
                                var download = new CachedDownload(Logger.dhq(AppState.cat + @"\DATA\JukeboxData.dat"));
                                dataSize = download.a();
                            }

                            // Any missing piece forces fullScan: a data size of 10 or less, an
                            // empty stored or fresh listing, or no data file. All four terms use
                            // &, so each one is evaluated. A folder with no audio files, for
                            // example, leaves fileList empty and is fully scanned every time.
                            if (!(dataSize > 10L & data.Length > 0 & fileList.Length > 0 & Logger.dho(AppState.cat + @"\DATA\JukeboxData.dat")))
                            {
                                fullScan = true;
                            }
                        }

                        // rescan starts equal to fullScan, and the merge case below can also
                        // switch it on.
                        bool rescan = fullScan;
                        if (fullScan)
                        {
                            // A full scan empties both buffers and restarts f, b and k at two
                            // slots, so new entries begin at index 1.
                            data.Length = 0;
                            fileList.Length = 0;
                            Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[2]);
                            Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[2]);
                            Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[2]);
                        }
                        else
                        {
                            // When cacheUnchanged skipped the listing step, previousFileList and
                            // fileList are both empty and so compare equal.
                            StreamReader dataReader = Logger.dhp(AppState.cat + @"\DATA\JukeboxData.dat");
                            data.Length = 0;
                            data.Append(dataReader.ReadToEnd());
                            dataReader.Close();
                            Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[2]);
                            Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[2]);
                            Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[2]);
                            // When the listing is unchanged or the stamps matched, each cached
                            // line is used as it is. Otherwise each line must first pass
                            // Logger.dho on its path.
                            bool trustEntries = StringCompare.a(previousFileList, fileList.ToString(), false) == 0 || cacheUnchanged;
                            if (data.Length > 0)
                            {
                                string[] lines = StringUtil.ax(data.ToString(), StringUtil.cdv);
                                f.Enabled = false;
                                for (int lineIndex = 0, last = StringUtil.bl(lines); lineIndex <= last; lineIndex++)
                                {
                                    refreshCounter += 1;
                                    if (refreshCounter > 20)
                                    {
                                        refreshCounter = 0;
                                        ed();
                                    }

                                    // Only lines where StringUtil.af finds "-||-" are parsed. The
                                    // fields follow the layout the rescan writes: 0 is the path, 1
                                    // goes to g, 2 to bzt, 3 to b, 4 to c, 5 to e, 6 is a fixed
                                    // "2:00", and 7 goes to f. So
                                    // "x.mp3-||-1-||-Song-||-Art-||-Alb-||-Rock-||-2:00-||-x.mp3"
                                    // stores "Song" in bzt and "Art" in b.
                                    if (StringUtil.af(lines[lineIndex], "-||-") > 0)
                                    {
                                        string[] fields = StringUtil.ax(lines[lineIndex], "-||-");
                                        // The bl check on fields guards the read of fields[7]
                                        // below; lines that fail it are skipped.
                                        if (StringUtil.bl(fields) >= 7)
                                        {
                                            bool keep = trustEntries || Logger.dho(fields[0]);
                                            // An empty field 7 drops the line even when the cache
                                            // is used as it is, because that value becomes the
                                            // entry's f field.
                                            if (StringCompare.a(StringUtil.ba(fields[7]), "", false) == 0)
                                            {
                                                keep = false;
                                            }

                                            if (keep)
                                            {
                                                // f and b receive the same fields passed through ba,
                                                // and k receives the path, all at index count.
                                                Playlist.k[count] = StringUtil.ba(fields[0]);
                                                found = true;
                                                Playlist.f[count].g = StringUtil.ba(fields[1]);
                                                Playlist.f[count].bzt = StringUtil.ba(fields[2]);
                                                Playlist.f[count].b = StringUtil.ba(fields[3]);
                                                Playlist.f[count].c = StringUtil.ba(fields[4]);
                                                Playlist.f[count].e = StringUtil.ba(fields[5]);
                                                Playlist.f[count].f = StringUtil.ba(fields[7]);
                                                Playlist.b[count].g = StringUtil.ba(fields[1]);
                                                Playlist.b[count].bzt = StringUtil.ba(fields[2]);
                                                Playlist.b[count].b = StringUtil.ba(fields[3]);
                                                Playlist.b[count].c = StringUtil.ba(fields[4]);
                                                Playlist.b[count].e = StringUtil.ba(fields[5]);
                                                Playlist.b[count].f = StringUtil.ba(fields[7]);
                                                count += 1;
                                                // When count passes bl(Playlist.b), all three arrays
                                                // are reallocated at count + 2601 slots, so growth
                                                // happens in large blocks rather than once per line.
                                                // The trim after the loop drops the spare slots.
                                                if (count > StringUtil.bl(Playlist.b))
                                                {
                                                    Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[count + 2600 + 1]);
                                                    Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[count + 2600 + 1]);
                                                    Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[count + 2600 + 1]);
                                                }
                                            }
                                        }
                                    }
                                }

                                f.Enabled = true;
                                // Trimmed to count slots, leaving entries at 1 through count - 1.
                                Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[count - 1 + 1]);
                                Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[count - 1 + 1]);
                                Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[count - 1 + 1]);
                                // Merge case: cached entries were loaded, but the listing changed
                                // and the stamps differed. The arrays gain a free slot at index
                                // count, fileList is emptied so the rescan rebuilds it, and data
                                // keeps the cached text, so the rewritten JukeboxData.dat holds
                                // the old lines plus the new records.
                                if (StringCompare.a(previousFileList, fileList.ToString(), false) != 0 & !cacheUnchanged)
                                {
                                    mergeWithExisting = true;
                                    Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[count + 1]);
                                    Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[count + 1]);
                                    Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[count + 1]);
                                    fileList.Length = 0;
                                    rescan = true;
                                }
                            }
                        }

                        if (rescan)
                        {
                            // Counts accepted audio files only, for the "n / total" progress text.
                            // The total is derived from the whole listing, files of other types
                            // included.
                            int fileCount = 0;
                            AppState.qs = AppConfig2.ConfigValues.al;
                            AppState.qt = AppConfig2.ConfigValues.am;
                            AppState.qu = "";
                            // Uses the same listing call and extension list as the earlier pass;
                            // files with an unlisted extension continue to the next file.
                            string[] folderFiles = FileUtil.ba(Logger.dhq(StringUtil.@as(Playlist.j, "/", Logger.cba)), "", "*.*", true, false);
                            f.Enabled = false;
                            foreach (string file in folderFiles)
                            {
                                switch (StringUtil.aj(Path.GetExtension(file)))
                                {
                                    case ".mp1":
                                    case ".mp2":
                                    case ".mp3":
                                    case ".wma":
                                    case ".wav":
                                    case ".ogg":
                                    case ".flac":
                                    case ".m4a":
                                    case ".sid":
                                        break;
                                    default:
                                        continue;
                                }

                                fileCount += 1;
                                refreshCounter += 1;
                                if (refreshCounter > 20)
                                {
                                    refreshCounter = 0;
                                    ed();
                                }

                                bool isNew = true;
                                // Every accepted file goes into fileList, including files already
                                // known in merge mode, so the saved JukeboxFiles.dat reflects the
                                // whole folder.
                                fileList.AppendLine(file);
                                // In merge mode the path is compared with every k entry from index
                                // 1, and a match skips reading the file.
                                if (mergeWithExisting)
                                {
                                    for (int i = 1, last = StringUtil.bl(Playlist.k); i <= last; i++)
                                    {
                                        if (StringCompare.a(file, Playlist.k[i], false) == 0)
                                        {
                                            isNew = false;
                                            break;
                                        }
                                    }
                                }

                                try
                                {
                                    if (isNew)
                                    {
                                        // When the check against "m4a" succeeds, FileUtil.ap is
                                        // called with the bass_aac.dll path under AppState.cat
                                        // before any tags are read.
                                        if (StringCompare.a(StringUtil.au(StringUtil.@as(StringUtil.ba(StringUtil.aj(file)), " ", ""), 3), "wma", false) != 0 && StringCompare.a(StringUtil.au(StringUtil.@as(StringUtil.ba(StringUtil.aj(file)), " ", ""), 3), "m4a", false) == 0)
                                        {
                                            FileUtil.ap(AppState.cat + @"\bass_aac.dll");
                                        }

                                        if (StringCompare.a(file, "", false) != 0)
                                        {
                                            Playlist.k[count] = file;
                                            try
                                            {
                                                found = true;
                                                Playlist.f[count].f = file;
                                                // SID files take their title from the file name and
                                                // a fixed "- SID Music - " in b and c; no tags are
                                                // read for them.
                                                if (StringCompare.a(StringUtil.au(StringUtil.@as(StringUtil.ba(StringUtil.aj(file)), " ", ""), 3), "sid", false) == 0)
                                                {
                                                    Playlist.f[count].bzt = Path.GetFileNameWithoutExtension(file);
                                                    Playlist.f[count].b = "- SID Music - ";
                                                    Playlist.f[count].c = "- SID Music - ";
                                                    AppState.qs = AppConfig2.ConfigValues.al;
                                                    AppState.qt = Playlist.f[count].bzt;
                                                    AppState.qu = fileCount.ToString() + " / " + (StringUtil.bl(folderFiles) + 1).ToString();
                                                }
                                                else
                                                {
                                                    // Other files call TagReader.a with AppState.dr and
                                                    // a format string built around the file name. If the
                                                    // returned title is empty after removing spaces and
                                                    // cdx, the file name without extension is used and
                                                    // b, c and e are left unset.
                                                    Playlist.f[count].bzt = TagReader.a(file, AppState.dr, "%UTF8(%IFV2(%TITL,%TITL," + Path.GetFileNameWithoutExtension(file) + "))");
                                                    if (StringCompare.a(StringUtil.@as(StringUtil.@as(Playlist.f[count].bzt, " ", ""), StringUtil.cdx, ""), "", false) == 0)
                                                    {
                                                        Playlist.f[count].bzt = Path.GetFileNameWithoutExtension(file);
                                                        AppState.qs = AppConfig2.ConfigValues.al;
                                                        AppState.qt = Playlist.f[count].bzt;
                                                        AppState.qu = "";
                                                    }
                                                    else
                                                    {
                                                        AppState.qs = AppConfig2.ConfigValues.al;
                                                        AppState.qt = Playlist.f[count].bzt;
                                                        AppState.qu = fileCount.ToString() + " / " + (StringUtil.bl(folderFiles) + 1).ToString();
                                                        Playlist.f[count].b = TagReader.a(file, AppState.dr, "%UTF8(%IFV1(%ARTI,%ARTI))");
                                                        Playlist.f[count].c = TagReader.a(file, AppState.dr, "%UTF8(%IFV1(%ALBM,%ALBM))");
                                                        Playlist.f[count].e = TagReader.a(file, AppState.dr, "%UTF8(%IFV1(%GNRE,%GNRE))");
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }

                                            // If the title is still blank here, it is rebuilt from
                                            // FileUtil.e(file) through StringUtil.aq and
                                            // StringUtil.ac.
                                            if (StringCompare.a(StringUtil.@as(StringUtil.@as(Playlist.f[count].bzt, " ", ""), StringUtil.cdx, ""), "", false) == 0)
                                            {
                                                Playlist.f[count].bzt = StringUtil.aq(FileUtil.e(file), 1, StringUtil.ac(FileUtil.e(file), ".") - 1);
                                            }

                                            // b copies f's fields and takes the file path as its
                                            // f. The record appended to data begins with cdv and
                                            // uses the eight-field layout the cache reader
                                            // expects, with "2:00" fixed in field 6.
                                            Playlist.b[count].g = Playlist.f[count].g;
                                            Playlist.b[count].bzt = Playlist.f[count].bzt;
                                            Playlist.b[count].b = Playlist.f[count].b;
                                            Playlist.b[count].c = Playlist.f[count].c;
                                            Playlist.b[count].e = Playlist.f[count].e;
                                            Playlist.b[count].f = file;
                                            data.Append(StringUtil.cdv + Playlist.k[count] + "-||-" + Playlist.f[count].g + "-||-" + Playlist.f[count].bzt + "-||-" + Playlist.f[count].b);
                                            data.Append("-||-" + Playlist.f[count].c + "-||-" + Playlist.f[count].e + "-||-2:00-||-" + Playlist.f[count].f);
                                            ed();
                                            // count advances only for a non-empty path. The growth
                                            // check below keeps a free slot ready for the next
                                            // file.
                                            count += 1;
                                        }

                                        if (count > StringUtil.bl(Playlist.b))
                                        {
                                            Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[count + 2600 + 1]);
                                            Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[count + 2600 + 1]);
                                            Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[count + 2600 + 1]);
                                        }
                                    }
                                }
                                catch
                                {
                                    // If anything above throws, the slot at the current count is
                                    // blanked in f, b and k. When the failure came before count
                                    // advanced, the next file overwrites that slot.
                                    Playlist.f[count].g = "";
                                    Playlist.f[count].bzt = "";
                                    Playlist.f[count].b = "";
                                    Playlist.f[count].c = "";
                                    Playlist.f[count].e = "";
                                    Playlist.f[count].f = "";
                                    Playlist.b[count].g = "";
                                    Playlist.b[count].bzt = "";
                                    Playlist.b[count].b = "";
                                    Playlist.b[count].c = "";
                                    Playlist.b[count].e = "";
                                    Playlist.b[count].f = "";
                                    Playlist.k[count] = "";
                                }
                            }

                            f.Enabled = true;
                            // JukeboxData.dat is rewritten with the whole data buffer: only the
                            // new records after a full scan, or the cached text plus the new
                            // records after a merge.
                            StreamWriter dataWriter = Logger.a(AppState.cat + @"\DATA\JukeboxData.dat");
                            dataWriter.Write(data);
                            dataWriter.Flush();
                            dataWriter.Close();
                            dataWriter.Dispose();
                            // The listing is sorted and filtered again before saving, so the next
                            // run compares it in the same form as its fresh listing.
                            if (fileList.Length > 0)
                            {
                                string[] scannedFiles = StringUtil.ax(fileList.ToString(), StringUtil.cdv);
                                fileList.Length = 0;
                                Array.Sort(scannedFiles);
                                for (int i = 0, last = StringUtil.bl(scannedFiles); i <= last; i++)
                                {
                                    if (StringCompare.a(scannedFiles[i], "", false) != 0)
                                        fileList.AppendLine(scannedFiles[i]);
                                }
                            }

                            StreamWriter filesWriter = Logger.a(AppState.cat + @"\DATA\JukeboxFiles.dat");
                            filesWriter.Write(fileList);
                            filesWriter.Flush();
                            filesWriter.Close();
                            filesWriter.Dispose();
                        }
                    }

                    // Final trim of the folder branch to count slots, and it also runs when no
                    // rescan happened. With cs.a set nothing is added, count is 1, and the arrays
                    // shrink to a single slot.
                    Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[count - 1 + 1]);
                    Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[count - 1 + 1]);
                    Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[count - 1 + 1]);
                }

                // lastIndex is the last filled slot, and UPnP entries are appended after it. With
                // no local entries count is 1, so lastIndex is 0 and the first UPnP item lands at
                // index 1.
                lastIndex = count - 1;
                if (lastIndex < 0)
                    lastIndex = 0;
                // Holds the UPnP item ids already added. It is shared across all devices and
                // nesting levels, so the set of ids taken spans every device browsed.
                seenIds = new HashSet<string>();
                // Discovery starts only when no local source produced an entry and cs.a is set.
                if (!found & cs.a)
                {
                    SearchUpnpServers(false);
                }

                // Browsing runs only when discovery left devices in bhj, and ll is called first.
                if (bhj.Count > 0 & !found & cs.a)
                {
                    ll();
                    // An exception outside the per-device try, for example while enumerating a
                    // device's Services, silently ends browsing of all remaining devices.
                    try
                    {
                        // Devices are tried in bhj order. The found check at the top runs lo and
                        // ends the loop before the next device, so the first device that yields
                        // tracks is browsed fully and all later devices are skipped.
                        foreach (DeviceEntry device in bhj)
                        {
                            if (found)
                            {
                                lo();
                                break;
                            }

                            bool hasContentDirectory = false;
                            foreach (UPnPService service in ((IUPnPDevice)device.a).Services)
                            {
                                // Only a device offering ContentDirectory:1 is browsed. The first
                                // matching service is kept in bhl for the be/bb calls below.
                                if (StringCompare.a(((IUPnPService)service).ServiceTypeIdentifier, "urn:schemas-upnp-org:service:ContentDirectory:1", false) == 0)
                                {
                                    bhl = service;
                                    // The progress text shows the device's FriendlyName while it
                                    // is browsed.
                                    AppState.qs = AppConfig2.ConfigValues.al;
                                    AppState.qt = ((IUPnPDevice)device.a).FriendlyName;
                                    AppState.qu = "";
                                    hasContentDirectory = true;
                                    break;
                                }
                            }

                            if (hasContentDirectory)
                            {
                                // An exception in one device's browse abandons that device's
                                // remaining items. The try blocks around each item keep a single
                                // bad item from ending a listing.
                                try
                                {
                                    MediaObject[] items = null;
                                    // be is called with "0", the object id that ContentDirectory
                                    // reserves for the root container.
                                    items = be("0");
                                    if (items != null)
                                    {
                                        foreach (MediaObject item in items)
                                        {
                                            try
                                            {
                                                // A top-level object counts as a track when it is
                                                // not a MediaContainer and the af checks find
                                                // "music" or "audio" in its class string after aj.
                                                if ((StringUtil.af(StringUtil.aj(item.g()), "music") > 0 | StringUtil.af(StringUtil.aj(item.g()), "audio") > 0) & !(item is MediaContainer))
                                                {
                                                    // De-duplication is an exact match against the set
                                                    // of ids already taken.
                                                    if (seenIds.Contains(((MediaItem)item).a()))
                                                        continue;
                                                    seenIds.Add(((MediaItem)item).a());
                                                    // Each accepted item grows f, b and k by one slot to
                                                    // lastIndex + 1. c, b and e come from the
                                                    // MediaItem's c(), b() and e(), bzt comes from its
                                                    // MediaObject c(), and f and k both take the k value
                                                    // of its first dju() entry.
                                                    if (item is MediaItem media)
                                                    {
                                                        found = true;
                                                        lastIndex += 1;
                                                        Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                        Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                        Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[lastIndex + 1]);
                                                        Playlist.f[lastIndex].c = media.c();
                                                        Playlist.f[lastIndex].b = media.b();
                                                        Playlist.f[lastIndex].e = media.e();
                                                        Playlist.f[lastIndex].bzt = ((MediaObject)media).c();
                                                        Playlist.f[lastIndex].f = item.dju()[0].k.ToString();
                                                        AppState.qs = AppConfig2.ConfigValues.al;
                                                        AppState.qt = Playlist.f[lastIndex].bzt;
                                                        // qu shows the running index rather than a total,
                                                        // because the number of items is not known while
                                                        // browsing.
                                                        AppState.qu = lastIndex.ToString();
                                                        Playlist.k[lastIndex] = Playlist.f[lastIndex].f;
                                                        Playlist.b[lastIndex] = Playlist.f[lastIndex];
                                                    }
                                                }
                                                else if (item is MediaContainer && StringCompare.a(item.g(), "object.container.playlistContainer", false) != 0 & (StringCompare.a(item.g(), "object.container.storageFolder", false) == 0 | StringUtil.af(item.g(), "object.container") == 1))
                                                {
                                                    // Containers other than playlistContainer that are
                                                    // storageFolder, or that pass the af check on
                                                    // "object.container", are opened with bb on their
                                                    // id. The same rules repeat for their children and
                                                    // grandchildren, so tracks come from the root
                                                    // listing plus three nested levels, and containers
                                                    // at a fourth level are never opened.
                                                    MediaObject[] children = bb(item.a());
                                                    if (children != null)
                                                    {
                                                        foreach (MediaObject child in children)
                                                        {
                                                            if (!(child is MediaContainer))
                                                            {
                                                                // Children are added with the same field mapping as
                                                                // top-level items. Each child has its own try, so a
                                                                // bad entry does not end the listing.
                                                                if (StringUtil.af(StringUtil.aj(child.g()), "music") > 0 | StringUtil.af(StringUtil.aj(child.g()), "audio") > 0 && !seenIds.Contains(((MediaItem)child).a()))
                                                                {
                                                                    seenIds.Add(((MediaItem)child).a());
                                                                    try
                                                                    {
                                                                        if (child is MediaItem childMedia)
                                                                        {
                                                                            found = true;
                                                                            lastIndex += 1;
                                                                            Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                                            Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                                            Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[lastIndex + 1]);
                                                                            Playlist.f[lastIndex].c = childMedia.c();
                                                                            Playlist.f[lastIndex].b = childMedia.b();
                                                                            Playlist.f[lastIndex].e = childMedia.e();
                                                                            Playlist.f[lastIndex].bzt = ((MediaObject)childMedia).c();
                                                                            Playlist.f[lastIndex].f = child.dju()[0].k.ToString();
                                                                            AppState.qs = AppConfig2.ConfigValues.al;
                                                                            AppState.qt = Playlist.f[lastIndex].bzt;
                                                                            AppState.qu = lastIndex.ToString();
                                                                            Playlist.k[lastIndex] = Playlist.f[lastIndex].f;
                                                                            Playlist.b[lastIndex] = Playlist.f[lastIndex];
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                            else if (StringCompare.a(child.g(), "object.container.playlistContainer", false) != 0 & (StringCompare.a(child.g(), "object.container.storageFolder", false) == 0 | StringUtil.af(child.g(), "object.container") == 1))
                                                            {
                                                                // Grandchild containers are opened with bb under the
                                                                // same container rules as the level above.
                                                                MediaObject[] grandChildren = bb(child.a());
                                                                if (grandChildren != null)
                                                                {
                                                                    foreach (MediaObject grandChild in grandChildren)
                                                                    {
                                                                        if (!(grandChild is MediaContainer))
                                                                        {
                                                                            if (StringUtil.af(StringUtil.aj(grandChild.g()), "music") > 0 | StringUtil.af(StringUtil.aj(grandChild.g()), "audio") > 0 && !seenIds.Contains(((MediaItem)grandChild).a()))
                                                                            {
                                                                                seenIds.Add(((MediaItem)grandChild).a());
                                                                                try
                                                                                {
                                                                                    if (grandChild is MediaItem grandChildMedia)
                                                                                    {
                                                                                        found = true;
                                                                                        lastIndex += 1;
                                                                                        Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                                                        Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                                                        Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[lastIndex + 1]);
                                                                                        Playlist.f[lastIndex].c = grandChildMedia.c();
                                                                                        Playlist.f[lastIndex].b = grandChildMedia.b();
                                                                                        Playlist.f[lastIndex].e = grandChildMedia.e();
                                                                                        Playlist.f[lastIndex].bzt = ((MediaObject)grandChildMedia).c();
                                                                                        Playlist.f[lastIndex].f = grandChild.dju()[0].k.ToString();
                                                                                        Playlist.k[lastIndex] = Playlist.f[lastIndex].f;
                                                                                        AppState.qs = AppConfig2.ConfigValues.al;
                                                                                        AppState.qt = Playlist.f[lastIndex].bzt;
                                                                                        AppState.qu = lastIndex.ToString();
                                                                                        Playlist.b[lastIndex] = Playlist.f[lastIndex];
                                                                                    }
                                                                                }
                                                                                catch
                                                                                {
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (StringCompare.a(grandChild.g(), "object.container.playlistContainer", false) != 0 & (StringCompare.a(grandChild.g(), "object.container.storageFolder", false) == 0 | StringUtil.af(grandChild.g(), "object.container") == 1))
                                                                        {
                                                                            MediaObject[] deepItems = bb(grandChild.a());
                                                                            if (deepItems != null)
                                                                            {
                                                                                foreach (MediaObject deepItem in deepItems)
                                                                                {
                                                                                    // The deepest level adds items only. Containers
                                                                                    // found here are not opened.
                                                                                    if (!(deepItem is MediaContainer) && StringUtil.af(StringUtil.aj(deepItem.g()), "music") > 0 | StringUtil.af(StringUtil.aj(deepItem.g()), "audio") > 0 && !seenIds.Contains(((MediaItem)deepItem).a()))
                                                                                    {
                                                                                        seenIds.Add(((MediaItem)deepItem).a());
                                                                                        try
                                                                                        {
                                                                                            if (deepItem is MediaItem deepMedia)
                                                                                            {
                                                                                                found = true;
                                                                                                lastIndex += 1;
                                                                                                Playlist.f = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.f, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                                                                Playlist.b = (Playlist.PlaylistEntry[])ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[lastIndex + 1]);
                                                                                                Playlist.k = (string[])ArrayResizer.a(Playlist.k, new string[lastIndex + 1]);
                                                                                                Playlist.f[lastIndex].c = deepMedia.c();
                                                                                                Playlist.f[lastIndex].b = deepMedia.b();
                                                                                                Playlist.f[lastIndex].e = deepMedia.e();
                                                                                                Playlist.f[lastIndex].bzt = ((MediaObject)deepMedia).c();
                                                                                                Playlist.f[lastIndex].f = deepItem.dju()[0].k.ToString();
                                                                                                Playlist.k[lastIndex] = Playlist.f[lastIndex].f;
                                                                                                AppState.qs = AppConfig2.ConfigValues.al;
                                                                                                AppState.qt = Playlist.f[lastIndex].bzt;
                                                                                                AppState.qu = lastIndex.ToString();
                                                                                                Playlist.b[lastIndex] = Playlist.f[lastIndex];
                                                                                            }
                                                                                        }
                                                                                        catch
                                                                                        {
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Every f slot from 0 has c, b, e, bzt and g passed through ba, and c is blanked when
            // it reads "unknown" after aj. Playlist.bzs gets the same treatment below; Playlist.b
            // and Playlist.k are not touched here.
            for (int i = 0, last = StringUtil.bl(Playlist.f); i <= last; i++)
            {
                Playlist.f[i].c = StringUtil.ba(Playlist.f[i].c);
                Playlist.f[i].b = StringUtil.ba(Playlist.f[i].b);
                Playlist.f[i].e = StringUtil.ba(Playlist.f[i].e);
                Playlist.f[i].bzt = StringUtil.ba(Playlist.f[i].bzt);
                Playlist.f[i].g = StringUtil.ba(Playlist.f[i].g);
                if (StringCompare.a(StringUtil.aj(StringUtil.ba(Playlist.f[i].c)), "unknown", false) == 0)
                {
                    Playlist.f[i].c = "";
                }
            }

            for (int i = 0, last = StringUtil.bl(Playlist.bzs); i <= last; i++)
            {
                Playlist.bzs[i].c = StringUtil.ba(Playlist.bzs[i].c);
                Playlist.bzs[i].b = StringUtil.ba(Playlist.bzs[i].b);
                Playlist.bzs[i].e = StringUtil.ba(Playlist.bzs[i].e);
                Playlist.bzs[i].bzt = StringUtil.ba(Playlist.bzs[i].bzt);
                Playlist.bzs[i].g = StringUtil.ba(Playlist.bzs[i].g);
                if (StringCompare.a(StringUtil.aj(StringUtil.ba(Playlist.bzs[i].c)), "unknown", false) == 0)
                {
                    Playlist.bzs[i].c = "";
                }
            }

            // A one-slot buffer that holds the b entry during a swap.
            Playlist.PlaylistEntry[] swapEntry = new Playlist.PlaylistEntry[1];
            // When reload, CollectionState.c and the Config.a/AppState.bn test all hold, the
            // shuffle, Playlist.txt, the saved copy and the LoadJukeTracksOnStartup check are all
            // skipped. Only the state flags in the else branch are set.
            if (!(reload & CollectionState.c & (!Config.a || AppState.bn)))
            {
                // Each slot from 1 is swapped with slot 1 + Convert.ToInt32(bd() * (bl(k) - 1)).
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so with bl(k)
                // at 10 and bd() at 0.5 the partner is 1 + 4 = 5. Only Playlist.b and Playlist.k
                // are swapped; Playlist.f keeps load order.
                if (Playlist.r)
                {
                    int last = StringUtil.bl(Playlist.k);
                    for (int shuffleIndex = 1; shuffleIndex <= last; shuffleIndex++)
                    {
                        int randomIndex = 1 + Convert.ToInt32(StringUtil.bd() * (StringUtil.bl(Playlist.k) - 1));
                        // A swap happens only when the partner is within 1 to bl(k) and both paths
                        // are non-empty.
                        if (randomIndex > 0 && randomIndex <= StringUtil.bl(Playlist.k) && StringCompare.a(Playlist.k[randomIndex], "", false) != 0 && StringCompare.a(Playlist.k[shuffleIndex], "", false) != 0)
                        {
                            string swapPath = Playlist.k[shuffleIndex];
                            swapEntry[0] = Playlist.b[shuffleIndex];
                            Playlist.b[shuffleIndex] = Playlist.b[randomIndex];
                            Playlist.b[randomIndex] = swapEntry[0];
                            Playlist.k[shuffleIndex] = Playlist.k[randomIndex];
                            Playlist.k[randomIndex] = swapPath;
                        }
                    }
                }

                // Every non-empty k path from index 1 is written in its current, possibly
                // shuffled, order, each followed by a space; null slots count as empty.
                StreamWriter playlistWriter = Logger.a(AppState.cat + @"\DATA\Playlist.txt");
                for (int i = 1, last = StringUtil.bl(Playlist.k); i <= last; i++)
                {
                    string path = Playlist.k[i] ?? "";
                    if (StringCompare.a(path, "", false) != 0)
                    {
                        playlistWriter.WriteLine(path + " ");
                    }
                }

                playlistWriter.Flush();
                playlistWriter.Close();
                // g, c and l are copied only while CollectionState.e is clear, so later loads
                // never overwrite them. The copy-back path at the top reads from them.
                if (!CollectionState.e)
                {
                    Playlist.g = new Playlist.PlaylistEntry[StringUtil.bl(Playlist.f) + 1];
                    Playlist.f.CopyTo(Playlist.g, 0);
                    Playlist.c = new Playlist.PlaylistEntry[StringUtil.bl(Playlist.b) + 1];
                    Playlist.b.CopyTo(Playlist.c, 0);
                    Playlist.l = new string[StringUtil.bl(Playlist.k) + 1];
                    Playlist.k.CopyTo(Playlist.l, 0);
                }

                // From now on, reloads that meet the copy-back condition reuse the saved copy.
                CollectionState.e = true;
                // Playlist.i becomes "WM" and CollectionState.f becomes true only when slot 1 of k
                // holds a path. An empty result leaves Playlist.i empty and CollectionState.f
                // unchanged.
                if (StringUtil.bl(Playlist.k) < 1)
                {
                    Playlist.i = "";
                }
                else if (StringCompare.a(Playlist.k[1], "", false) == 0)
                {
                    Playlist.i = "";
                }
                else
                {
                    Playlist.i = "WM";
                    CollectionState.f = true;
                    if (!reload)
                        f.Enabled = true;
                }

                // When the setting, defaulting to "true", fails ConfigParser.dgz, k and b are
                // replaced with two-slot arrays whose k[1] is a fixed path. f and the saved copy
                // keep the loaded tracks, and Playlist.txt has already been written.
                if (!ConfigParser.dgz(AppState.IniReader.dgb("LoadJukeTracksOnStartup", "true")))
                {
                    Playlist.k = new string[2];
                    Playlist.b = new Playlist.PlaylistEntry[2];
                    Playlist.k[1] = @"C:\nothingness.mp3";
                }

                // Playlist.n is reset to 0 after every load that reaches this point.
                Playlist.n = 0;
                if (DisplayInfo.b > 0)
                    e.Enabled = true;
            }
            else
            {
                // Sets the same flags as a non-empty load, without checking k.
                Playlist.i = "WM";
                CollectionState.f = true;
                if (!reload)
                    f.Enabled = true;
                if (DisplayInfo.b > 0)
                    e.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            // Reached by any exception that no inner block caught, whatever the source. All three
            // lines are logged in every case.
            Logger.h("Error accessing Windows Media Player, check you are running Version 9 orelse above");
            Logger.h(ex.Message);
            Logger.h(ex.StackTrace);
            // One retry only. Playlist.j becomes the user's Music folder, or the CommonMusic value
            // from the Shell Folders registry key when fl returns true for that folder. Config.a
            // is then set before LoadPlaylist is called again with the same arguments. The retry
            // takes the folder branch unless AppState.bn is set, and because Config.a is now true,
            // its own failure cannot recurse.
            if (!Config.a)
            {
                Playlist.j = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                if (fl(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)))
                    Playlist.j = StringUtil.aj(StringUtil.ba(AppState.RegistryReader.a(RegistryKeys.adm.b, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "CommonMusic", "").ToString()));
                Config.a = true;
                // The retried call reaches xh itself, so returning here avoids a second xh call.
                LoadPlaylist(reload, namesOnly, keepFiltered);
                return;
            }

            // On a failure with Config.a already set, CollectionState.f is cleared and e stays
            // disabled.
            Logger.h("Turning off Jukebox");
            CollectionState.f = false;
        }

        // Runs after every load that reaches the end, including the copy-back path; the iTunes
        // namesOnly return never gets here.
        xh();
    }
}
