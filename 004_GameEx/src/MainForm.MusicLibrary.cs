/*
 * Builds the shared playlist arrays from four sources: an audio CD looked up through freedb,
 * karaoke folders named in the INI file, a saved playlist file and a folder of audio files. It
 * also reads track tags, loads and drives plugins, publishes a played game in the background,
 * builds the favourite-station menu for a radio URL and collects categories from a data file. The
 * Playlist arrays are used 1-based: index 0 is left unused and slot 1 being empty means "nothing
 * loaded". Each loader resets Playlist.Position to 0, and the folder loaders record the source in
 * Playlist.Origin and rewrite DATA\Playlist.txt.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// Fills either the menu (showInMenu) or Playlist.Entries with one row per track of the first
    /// CD found. Track n goes to index n, with a command of n-1 followed by ".cd", so track 1
    /// becomes "0.cd". Playback is switched on only when the disc has at least two tracks.
    /// </summary>
    private void LoadCdTracks(bool showInMenu)
    {
        // Everything is reset before detection, so an early return below leaves an empty title and
        // two-slot arrays with only index 1 usable.
        AppState.CdAlbumTitle = "";
        CollectionState.Position = 0;
        int trackNumber = 1;
        Playlist.Entries = new Playlist.PlaylistEntry[trackNumber + 1];
        Playlist.Files = new string[trackNumber + 1];
        Playlist.Shuffled = new Playlist.PlaylistEntry[trackNumber + 1];
        ExtraPaths.CdDrive = -1;
        // Drives 0 through 5 are probed, and the first one whose disc id is non-empty wins.
        // Exceptions are swallowed, so a missing drive is just skipped.
        for (int drive = 0; drive <= 5; drive++)
        {
            try
            {
                if (ExtraPaths.CdDrive == -1 && StringCompare.Compare(HandleHelper.CdGetId(drive, 2).ToString(), "", false) != 0)
                {
                    ExtraPaths.CdDrive = drive;
                }
            }
            catch (Exception)
            {
            }
        }

        if (ExtraPaths.CdDrive == -1)
        {
            return;
        }

        // Spaces in the disc id become "+" so the id can be sent in a single query.
        string discId = StringUtil.Replace(HandleHelper.CdGetId(ExtraPaths.CdDrive, 2), " ", "+");
        Freedb.QueryResult queryResult = null;
        Freedb.QueryResultCollection queryResults = new Freedb.QueryResultCollection();
        string reply = null;
        FreedbClient client = new FreedbClient();
        client.UserName = "test";
        client.Hostname = "abc.company";
        client.ClientName = "GameEx";
        client.Version = "1.0";
        string[] servers = { "freedb.freedb.org", "uk.freedb.org", "us.freedb.org", "ca.freedb.org" };
        bool answered = false;
        // Servers are tried in the listed order. The first Query that returns without throwing
        // ends the loop, and its reply is kept even if it is not a match code.
        foreach (string server in servers)
        {
            try
            {
                client.MainSite = server;
                reply = client.Query(discId, out queryResult, out queryResults);
                answered = true;
                break;
            }
            catch (Exception)
            {
            }
        }

        // If every server threw, the method ends with nothing loaded.
        if (!answered)
        {
            return;
        }

        // Reply 200 means the out parameter queryResult already holds the match. For 210 and 211
        // the result is taken from the collection instead.
        if (StringCompare.Compare(reply, "210", false) == 0 | StringCompare.Compare(reply, "211", false) == 0 | StringCompare.Compare(reply, "200", false) == 0)
        {
            if (StringCompare.Compare(reply, "210", false) == 0 | StringCompare.Compare(reply, "211", false) == 0)
            {
                // Walking the whole enumerator leaves queryResult on the last entry of the
                // collection. That entry is the one read.
                Freedb.IQueryResultEnumerator results = queryResults.GetEnumerator();
                while (results.MoveNext())
                {
                    queryResult = results.Current;
                }
            }

            Disc disc = null;
            client.Read(queryResult, out disc);
            AppState.CdAlbumTitle = queryResult.Title;
            int menuIndex = 1;
            if (showInMenu)
            {
                GameList.Clear();
            }

            Freedb.ITrackEnumerator tracks = disc.Tracks.GetEnumerator();
            while (tracks.MoveNext())
            {
                Freedb.Track track = tracks.Current;
                // Files grows by one slot for each track. After track 3 it has length 4, indexes
                // 1..3. Entries is grown only in playlist mode, because menu mode writes to
                // GameList instead.
                Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[trackNumber + 1]);
                if (!showInMenu)
                {
                    Playlist.Entries = (Playlist.PlaylistEntry[])ArrayResizer.Resize(Playlist.Entries, new Playlist.PlaylistEntry[trackNumber + 1]);
                }

                Playlist.Files[trackNumber] = StringUtil.Trim(ObjectConverter.Str(trackNumber - 1)) + ".cd";
                if (showInMenu)
                {
                    // Right(" " + n, 2) pads the number to two characters, so 3 gives " 3" and 12
                    // gives "12". This keeps captions aligned.
                    GameList.Items[menuIndex].Caption = StringUtil.Right(" " + trackNumber.ToString(), 2) + " " + track.Title;
                    GameList.Items[menuIndex].Command = StringUtil.Trim(ObjectConverter.Str(trackNumber - 1)) + ".cd";
                    GameList.Items[menuIndex].Artist = queryResult.Artist;
                    GameList.Items[menuIndex].Album = queryResult.Title;
                    GameList.Items[menuIndex].Genre = queryResult.Category;
                    GameList.Items[menuIndex].Kind = "juke";
                    // MenuCount follows the last filled menu row.
                    AppState.MenuCount = menuIndex;
                }
                else
                {
                    Playlist.Entries[trackNumber].Track = trackNumber.ToString();
                    Playlist.Entries[trackNumber].Title = StringUtil.Right(" " + trackNumber.ToString(), 2) + " " + track.Title;
                    Playlist.Entries[trackNumber].Artist = queryResult.Artist;
                    Playlist.Entries[trackNumber].Album = queryResult.Title;
                    Playlist.Entries[trackNumber].Genre = queryResult.Category;
                }

                menuIndex++;
                trackNumber++;
            }

            // menuIndex starts at 1 and rises once per track, so a disc with zero or one track
            // counts as having no tracks. In menu mode, row 1 then shows the NoTracks text with no
            // command. In playlist mode nothing more is done.
            if (menuIndex < 3)
            {
                if (showInMenu)
                {
                    GameList.Items[1].Caption = AppConfig2.ConfigValues.NoTracks;
                    GameList.Items[1].Command = "";
                    AppState.MenuCount = 1;
                    return;
                }
            }
            else
            {
                // Reached for two or more tracks in either mode. It marks the CD as the source and
                // starts the music timer at position 0.
                Playlist.Origin = "CD";
                AppState.MusicLoaded = true;
                musicTimer.Enabled = true;
                Playlist.Position = 0;
            }
        }
    }

    /// <summary>
    /// Scans every folder listed in the INI key KARAOKE/PATH for karaoke and video files. Each file
    /// name is parsed into title, artist and genre in Library, Entries and Files. When any file
    /// matches, it writes KaraokeData.dat and KaraokeFiles.dat and, after an optional shuffle,
    /// Playlist.txt.
    /// </summary>
    private void ScanMediaFolders()
    {
        Playlist.Library = new Playlist.PlaylistEntry[2];
        Playlist.Entries = new Playlist.PlaylistEntry[2];
        Playlist.Files = new string[2];
        CollectionState.Position = 0;
        CollectionState.Active = false;
        // Karaoke mode is switched on and collection browsing is switched off before scanning,
        // whether or not files are found.
        AppState.KaraokeMode = true;
        Playlist.Position = 1;
        int count = 1;
        StringBuilder fileList = new StringBuilder();
        StringBuilder dataList = new StringBuilder();
        bool found = false;
        dataList.Length = 0;
        fileList.Length = 0;
        Playlist.Library = (Playlist.PlaylistEntry[])ArrayResizer.Resize(Playlist.Library, new Playlist.PlaylistEntry[2]);
        Playlist.Entries = (Playlist.PlaylistEntry[])ArrayResizer.Resize(Playlist.Entries, new Playlist.PlaylistEntry[2]);
        Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[2]);
        // Forward slashes become the platform separator before the list is split on ";". Each
        // entry is trimmed before use.
        string[] folders = StringUtil.Split(StringUtil.Replace(IniReader.Read("KARAOKE", "PATH", "C:\\NOTHINGNESS"), "/", Logger.PathSeparator), ";");
        foreach (string folder in folders)
        {
            string folderPath = StringUtil.Trim(folder);
            // DirectoryExists takes the path by reference. Folders that do not exist are skipped
            // without error.
            if (!FileUtil.DirectoryExists(ref folderPath))
            {
                continue;
            }

            foreach (string file in ListFiles(StringUtil.Trim(folder)))
            {
                string extension = StringUtil.ToLower(Path.GetExtension(file));
                // The listed extensions break out of the switch and go on to be processed. Any
                // other extension hits continue, which moves to the next file.
                switch (extension)
                {
                    case ".mp4":
                    case ".mkv":
                    case ".avi":
                    case ".cdg":
                    case ".kar":
                    case ".zip":
                    case ".bin":
                        break;
                    default:
                        continue;
                }

                found = true;
                // Each path is preceded by a line break, so KaraokeFiles.dat starts with an empty
                // line.
                fileList.Append(StringUtil.NewLine + file);
                try
                {
                    Playlist.Files[count] = file;
                    Playlist.Library[count].Path = file;
                    // The name without its extension is split on " - " and each part is trimmed.
                    // The part count then picks one of the naming layouts below.
                    string[] parts = StringUtil.Split(Path.GetFileNameWithoutExtension(file), " - ");
                    int lastPart = StringUtil.UBound(parts);
                    for (int i = 0; i <= lastPart; i++)
                    {
                        parts[i] = StringUtil.Trim(parts[i]);
                    }

                    if (StringUtil.UBound(parts) > 0)
                    {
                        // A bracket after the first characters of the second part is moved into
                        // Genre. For example, "Song [Rock]" gives Genre "[Rock]" and leaves
                        // "Song". With three or more parts, that genre is overwritten below.
                        if (StringUtil.InStr(parts[1], "[") > 2)
                        {
                            Playlist.Library[count].Genre = StringUtil.Trim(StringUtil.Mid(parts[1], StringUtil.InStr(parts[1], "[")));
                            parts[1] = StringUtil.Trim(StringUtil.Mid(parts[1], 1, StringUtil.InStr(parts[1], "[") - 1));
                        }

                        if (StringUtil.UBound(parts) > 1)
                        {
                            // With three or more parts and a first part of exactly two digits, as
                            // in "01 - Song - Singer", Artist is part 2 and Title is "Song -
                            // Singer". Otherwise, as in "Pop - Singer - Song", Artist is part 1
                            // and Title is "Song - Singer". In both cases Genre becomes part 0.
                            if (StringUtil.Like(StringUtil.Trim(parts[0]), "[0-9][0-9]") & StringUtil.Len(StringUtil.Trim(parts[0])) == 2)
                            {
                                Playlist.Library[count].Artist = StringUtil.Trim(parts[2]);
                                Playlist.Library[count].Title = StringUtil.Trim(parts[1]) + " - " + StringUtil.Trim(parts[2]);
                            }
                            else
                            {
                                Playlist.Library[count].Artist = StringUtil.Trim(parts[1]);
                                Playlist.Library[count].Title = StringUtil.Trim(parts[2]) + " - " + StringUtil.Trim(parts[1]);
                            }

                            Playlist.Library[count].Genre = StringUtil.Trim(parts[0]);
                        }
                        else
                        {
                            // Two parts are read as "Artist - Title", and Title is stored as
                            // "Title - Artist".
                            Playlist.Library[count].Artist = StringUtil.Trim(parts[0]);
                            Playlist.Library[count].Title = StringUtil.Trim(parts[1]) + " - " + StringUtil.Trim(parts[0]);
                        }
                    }
                    else
                    {
                        // With no " - " separator, the title is the file name up to its last dot
                        // and Artist is left as it was.
                        Playlist.Library[count].Title = StringUtil.Mid(FileUtil.GetFileName(file), 1, StringUtil.InStrRev(FileUtil.GetFileName(file), ".") - 1);
                    }

                    Playlist.Entries[count].Track = Playlist.Library[count].Track;
                    Playlist.Entries[count].Title = Playlist.Library[count].Title;
                    Playlist.Entries[count].Artist = Playlist.Library[count].Artist;
                    Playlist.Entries[count].Album = Playlist.Library[count].Album;
                    Playlist.Entries[count].Genre = Playlist.Library[count].Genre;
                    Playlist.Entries[count].Path = file;
                    // Each record line holds path, track, title, artist, album, genre, a fixed
                    // "2:00" and the path again, separated by "-||-". Like the file list, it is
                    // preceded by a line break.
                    dataList.Append(string.Concat(new string[]
                    {
                        StringUtil.NewLine, Playlist.Files[count],
                        "-||-", Playlist.Library[count].Track,
                        "-||-", Playlist.Library[count].Title,
                        "-||-", Playlist.Library[count].Artist,
                        "-||-", Playlist.Library[count].Album,
                        "-||-", Playlist.Library[count].Genre,
                        "-||-2:00-||-", Playlist.Library[count].Path
                    }));
                    // count moves forward only after a fully built entry, so the next file goes
                    // into the next slot.
                    count++;
                    // The arrays start at length 2 (upper bound 1). After the first file, count is
                    // 2, which is above the bound, so all three arrays grow to count + 2601
                    // elements, here 2603.
                    if (count > StringUtil.UBound(Playlist.Entries))
                    {
                        Playlist.Library = (Playlist.PlaylistEntry[])ArrayResizer.Resize(Playlist.Library, new Playlist.PlaylistEntry[count + 2600 + 1]);
                        Playlist.Entries = (Playlist.PlaylistEntry[])ArrayResizer.Resize(Playlist.Entries, new Playlist.PlaylistEntry[count + 2600 + 1]);
                        Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[count + 2600 + 1]);
                    }
                }
                catch (Exception)
                {
                    // On failure the slot at count is blanked and count is not advanced, so the
                    // next file overwrites the slot. found stays true even if this was the only
                    // match.
                    try
                    {
                        Playlist.Library[count].Track = "";
                        Playlist.Library[count].Title = "";
                        Playlist.Library[count].Artist = "";
                        Playlist.Library[count].Album = "";
                        Playlist.Library[count].Genre = "";
                        Playlist.Library[count].Path = "";
                        Playlist.Entries[count].Track = "";
                        Playlist.Entries[count].Title = "";
                        Playlist.Entries[count].Artist = "";
                        Playlist.Entries[count].Album = "";
                        Playlist.Entries[count].Genre = "";
                        Playlist.Entries[count].Path = "";
                        Playlist.Files[count] = "";
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        if (found)
        {
            // Both data files are written only when at least one matching file was seen. Otherwise
            // Origin is left as it was and Position stays at 1.
            StreamWriter dataWriter = Logger.CreateWriter(AppState.AppPath + "\\DATA\\KaraokeData.dat");
            dataWriter.Write(dataList.ToString());
            dataWriter.Flush();
            dataWriter.Close();
            StreamWriter fileWriter = Logger.CreateWriter(AppState.AppPath + "\\DATA\\KaraokeFiles.dat");
            fileWriter.Write(fileList.ToString());
            fileWriter.Flush();
            fileWriter.Close();
            // The arrays are trimmed to length count, leaving indexes 1..count-1. For example,
            // three stored files give count 4 and a length of 4.
            Playlist.Library = (Playlist.PlaylistEntry[])ArrayResizer.Resize(Playlist.Library, new Playlist.PlaylistEntry[count - 1 + 1]);
            Playlist.Entries = (Playlist.PlaylistEntry[])ArrayResizer.Resize(Playlist.Entries, new Playlist.PlaylistEntry[count - 1 + 1]);
            Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[count - 1 + 1]);
            Playlist.PlaylistEntry[] swap = new Playlist.PlaylistEntry[1];
            // Each slot i is swapped with a random slot between 1 and the upper bound. Only pairs
            // where both paths are non-empty are swapped. Entries and Files move together, so
            // titles stay with their files, while Library keeps the scan order.
            if (Playlist.Shuffle)
            {
                int last = StringUtil.UBound(Playlist.Files);
                for (int i = 1; i <= last; i++)
                {
                    int other = 1 + Convert.ToInt32(StringUtil.Rnd() * (StringUtil.UBound(Playlist.Files) - 1));
                    if (other > 0 && other <= StringUtil.UBound(Playlist.Files) && StringCompare.Compare(Playlist.Files[other], "", false) != 0 && StringCompare.Compare(Playlist.Files[i], "", false) != 0)
                    {
                        string file = Playlist.Files[i];
                        swap[0] = Playlist.Entries[i];
                        Playlist.Entries[i] = Playlist.Entries[other];
                        Playlist.Entries[other] = swap[0];
                        Playlist.Files[i] = Playlist.Files[other];
                        Playlist.Files[other] = file;
                    }
                }
            }

            // Non-empty paths are written in the current, possibly shuffled, order, each followed
            // by a space.
            StreamWriter playlistWriter = Logger.CreateWriter(AppState.AppPath + "\\DATA\\Playlist.txt");
            int lastFile = StringUtil.UBound(Playlist.Files);
            for (int index = 1; index <= lastFile; index++)
            {
                string file = Playlist.Files[index];
                if (StringCompare.Compare(file, "", false) != 0)
                {
                    playlistWriter.WriteLine(file + " ");
                }
            }

            playlistWriter.Flush();
            playlistWriter.Close();
            Playlist.Position = 0;
            // An empty slot 1 means nothing usable was stored, so Origin is cleared. Otherwise
            // "WM" marks this list as the active source.
            if (StringCompare.Compare(Playlist.Files[1], "", false) == 0)
            {
                Playlist.Origin = "";
                return;
            }

            Playlist.Origin = "WM";
        }
    }

    /// <summary>
    /// Reads the file named by Playlist.Origin into Files from index 1, one entry per non-empty
    /// line. If slot 1 ends up empty, Origin is cleared.
    /// </summary>
    private void LoadPlaylist()
    {
        int count = 1;
        Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[count + 1]);
        int position = 0;
        StreamReader reader = null;
        try
        {
            // The file is read once only to measure its length, then reopened so lines can be read
            // from the start.
            reader = Logger.OpenReader(Playlist.Origin);
            int length = StringUtil.Len(reader.ReadToEnd());
            reader.Close();
            reader = Logger.OpenReader(Playlist.Origin);
            // position adds each line's length, plus 1 for each line that compares equal to empty.
            // Line breaks are not counted. The loop ends once position passes length + 3.
            while (length > position - 3)
            {
                string line = reader.ReadLine();
                position += StringUtil.Len(line);
                if (StringCompare.Compare(line, "", false) == 0)
                {
                    position++;
                }

                if (StringCompare.Compare(line, "", false) != 0)
                {
                    Playlist.Files[count] = line;
                    count++;
                    // Files grows by one after each stored line, so there is always a spare slot
                    // at the end. Two lines give count 3 and a length of 4.
                    Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[count + 1]);
                }
            }
        }
        catch (Exception)
        {
        }

        if (StringCompare.Compare(Playlist.Files[1], "", false) == 0)
        {
            Playlist.Origin = "";
        }

        Playlist.Position = 0;
        // reader is still null if the first open failed. The exception from calling Close on it is
        // swallowed here.
        try
        {
            reader.Close();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Loads audio files from folder, or from the path in Playlist.Origin when folder is empty,
    /// into Files from index 1. It can shuffle them, switches Origin to "Emu" and writes
    /// Playlist.txt. Library and Entries are recreated empty, to be filled later by ReadTrackTags.
    /// </summary>
    private void ScanAudioFolder(bool shuffle, string folder = "")
    {
        string path;
        if (StringCompare.Compare(folder, "", false) == 0)
        {
            path = Playlist.Origin;
        }
        else
        {
            path = folder;
        }

        // The fallback title and detail are cleared before loading.
        FallbackCommands.Title = "";
        FallbackCommands.Detail = "";
        int count = 0;
        Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[2]);
        try
        {
            // Entries matching the listed audio patterns are returned. Directory entries are
            // filtered out in the loop, so Files gets one slot per file.
            FileSystemInfo[] entries = FileUtil.GetEntries(StringUtil.Replace(path, "/", Logger.PathSeparator), "", "*.mp1;*.mp2;*.mp3;*.ogg;*.wma;*.wav;*.sid;*.flac", true);
            foreach (FileSystemInfo entry in entries)
            {
                if (!(entry is DirectoryInfo))
                {
                    count++;
                    Playlist.Files = (string[])ArrayResizer.Resize(Playlist.Files, new string[count + 1]);
                    Playlist.Files[count] = entry.FullName;
                }
            }

            if (count > 0)
            {
                // Shuffling needs more than two files. The partner index is round(Rnd * count - 2)
                // + 1, clamped up to 1, so with 5 files it lands between 1 and 4. Slots 1..count-1
                // each swap with that partner.
                if (count > 2 && shuffle)
                {
                    int last = count - 1;
                    for (int i = 1; i <= last; i++)
                    {
                        int other = Convert.ToInt32(StringUtil.Rnd() * count - 2f) + 1;
                        if (other < 1)
                        {
                            other = 1;
                        }

                        string file = Playlist.Files[i];
                        Playlist.Files[i] = Playlist.Files[other];
                        Playlist.Files[other] = file;
                    }
                }

                // Only a non-empty result switches the source to "Emu" and starts the music timer.
                Playlist.Origin = "Emu";
                musicTimer.Enabled = true;
                Playlist.Position = 0;
            }

            // Both arrays get count + 1 empty elements, even when count is 0, so later index
            // checks against them use the same bound as Files.
            Playlist.Library = new Playlist.PlaylistEntry[count + 1];
            Playlist.Entries = new Playlist.PlaylistEntry[count + 1];
            // Playlist.txt is rewritten even when no files were found. In that case it ends up
            // empty.
            StreamWriter writer = Logger.CreateWriter(AppState.AppPath + "\\DATA\\Playlist.txt");
            int lastFile = StringUtil.UBound(Playlist.Files);
            for (int index = 1; index <= lastFile; index++)
            {
                string file = Playlist.Files[index] ?? "";
                if (StringCompare.Compare(file, "", false) != 0)
                {
                    writer.WriteLine(file + " ");
                }
            }

            writer.Flush();
            writer.Close();
        }
        catch (Exception)
        {
        }

        // A Files array holding only index 0 is reset to two-slot arrays with no source. Otherwise
        // an empty slot 1 clears Origin, and a filled slot 1 marks music as loaded.
        if (StringUtil.UBound(Playlist.Files) == 0)
        {
            count = 1;
            Playlist.Library = new Playlist.PlaylistEntry[count + 1];
            Playlist.Files = new string[count + 1];
            Playlist.Entries = new Playlist.PlaylistEntry[count + 1];
            Playlist.Origin = "";
        }
        else if (StringCompare.Compare(Playlist.Files[1], "", false) == 0)
        {
            Playlist.Origin = "";
        }
        else
        {
            AppState.MusicLoaded = true;
        }

        Playlist.Position = 0;
    }

    /// <summary>
    /// Fills Library[index] from the file's tags, cleans the values and copies them into
    /// Entries[index]. Path is not copied. Nothing happens when index is beyond either array's
    /// upper bound.
    /// </summary>
    private void ReadTrackTags(int index, string path)
    {
        if (StringUtil.UBound(Playlist.Library) >= index && StringUtil.UBound(Playlist.Entries) >= index)
        {
            try
            {
                // The format string falls back to the file name when the title tag is missing. A
                // title that still comes back empty is also replaced by the file name.
                Playlist.Library[index].Title = TagReader.Read(path, AppState.TagHandle, "%UTF8(%IFV2(%TITL,%TITL," + Path.GetFileNameWithoutExtension(path) + "))");
                if (StringCompare.Compare(Playlist.Library[index].Title, "", false) == 0)
                {
                    Playlist.Library[index].Title = Path.GetFileNameWithoutExtension(path);
                }

                // Track, artist, album and genre have no fallback, so a missing tag leaves them as
                // TagReader returns.
                Playlist.Library[index].Track = TagReader.Read(path, AppState.TagHandle, "%UTF8(%IFV1(%TRCK,%TRCK))");
                Playlist.Library[index].Artist = TagReader.Read(path, AppState.TagHandle, "%UTF8(%IFV1(%ARTI,%ARTI))");
                Playlist.Library[index].Album = TagReader.Read(path, AppState.TagHandle, "%UTF8(%IFV1(%ALBM,%ALBM))");
                Playlist.Library[index].Genre = TagReader.Read(path, AppState.TagHandle, "%UTF8(%IFV1(%GNRE,%GNRE))");
            }
            catch (Exception)
            {
            }

            // Cleaning runs in its own try, so fields read before a tag failure are still cleaned
            // and copied.
            try
            {
                Playlist.Library[index].Track = CleanTag(Playlist.Library[index].Track);
                Playlist.Library[index].Title = CleanTag(Playlist.Library[index].Title);
                Playlist.Library[index].Artist = CleanTag(Playlist.Library[index].Artist);
                Playlist.Library[index].Album = CleanTag(Playlist.Library[index].Album);
                Playlist.Library[index].Genre = CleanTag(Playlist.Library[index].Genre);
            }
            catch (Exception)
            {
            }

            Playlist.Entries[index].Track = Playlist.Library[index].Track;
            Playlist.Entries[index].Title = Playlist.Library[index].Title;
            Playlist.Entries[index].Artist = Playlist.Library[index].Artist;
            Playlist.Entries[index].Album = Playlist.Library[index].Album;
            Playlist.Entries[index].Genre = Playlist.Library[index].Genre;
        }
    }

    /// <summary>
    /// Returns an empty string for a value that is exactly "Ä" or that contains "ÿþ" or "bogus tag
    /// ". Any other value is returned unchanged.
    /// </summary>
    private static string CleanTag(string value)
    {
        if (StringCompare.Compare(value, "Ä", false) == 0 || StringUtil.InStr(value, "ÿþ") > 0 || StringUtil.InStr(value, "bogus tag ") > 0)
        {
            return "";
        }

        return value;
    }

    /// <summary>
    /// Loads the DLLs in the PlugIns folder that match an enabled INI section PlugIn_1 to
    /// PlugIn_20. Each loaded plugin is appended to Launcher.Plugins and its reported plugin
    /// version to Launcher.PluginVersions. If a step fails, the last element is dropped again.
    /// </summary>
    private void LoadPlugins()
    {
        Logger.Log("Loading PlugIns");
        // The array has 21 elements so slots 1..20 can index it directly. Index 0 is unused.
        bool[] enabled = new bool[21];
        for (int slot = 1; slot <= 20; slot++)
        {
            enabled[slot] = AppState.IniReader.Read("PlugIn_" + slot.ToString(), "Enabled", false);
        }

        string[] files = FileUtil.GetFiles(AppState.AppPath + "\\PlugIns", "*.*", "*.dll", false, false);
        foreach (string file in files)
        {
            for (int slot = 1; slot <= 20; slot++)
            {
                // A file matches a slot when the slot's "name" value equals the file name after
                // the last separator, ignoring case. A file named by several enabled slots is
                // loaded once per slot.
                if (enabled[slot] && StringCompare.Compare(AppState.IniReader.Read("PlugIn_" + slot.ToString(), "name", "").ToLower(), StringUtil.ToLower(StringUtil.Mid(file, StringUtil.InStrRev(file, Logger.PathSeparator) + 1)), false) == 0)
                {
                    PumpMessages();
                    object plugin = new object();
                    if (Launcher.LoadPlugin(file, ref plugin))
                    {
                        // The plugin array grows by one and the new plugin goes in its last slot.
                        // The later undo steps rely on this slot being the last.
                        Launcher.Plugins = (object[])ArrayResizer.Resize(Launcher.Plugins, new object[StringUtil.UBound(Launcher.Plugins) + 1 + 1]);
                        Launcher.Plugins[StringUtil.UBound(Launcher.Plugins)] = plugin;
                        try
                        {
                            object loaded = Launcher.Plugins[StringUtil.UBound(Launcher.Plugins)];
                            Logger.Log("Loaded Plugin:\"" + Launcher.GetProperty(loaded, "Name").ToString() + "\" Version " + Launcher.GetProperty(loaded, "Version").ToString() + " By " + Launcher.GetProperty(loaded, "Author").ToString());
                            // Initialize is given the host version string "19.98". A false result
                            // or an exception removes the plugin by shrinking the array by one.
                            if (Launcher.Initialize(loaded, "19.98"))
                            {
                                Logger.Log("PlugIn: \"" + Launcher.GetProperty(loaded, "Name").ToString() + "\" Initialized OK");
                                try
                                {
                                    // The version array is grown in step with Plugins. If the
                                    // version property cannot be read or converted, the last
                                    // element of both arrays is dropped.
                                    Launcher.PluginVersions = (double[])ArrayResizer.Resize(Launcher.PluginVersions, new double[StringUtil.UBound(Launcher.PluginVersions) + 1 + 1]);
                                    Launcher.PluginVersions[StringUtil.UBound(Launcher.PluginVersions)] = ConfigParser.ToDouble(Launcher.GetProperty(loaded, "PluginVersion"));
                                    Logger.Log("Using Plugin System Version: " + Launcher.PluginVersions[StringUtil.UBound(Launcher.PluginVersions)].ToString());
                                }
                                catch (Exception)
                                {
                                    Logger.Log("Exception. PlugIn Did not initialize. Invalid plugin Version. Disabling PlugIn");
                                    Launcher.Plugins = (object[])ArrayResizer.Resize(Launcher.Plugins, new object[StringUtil.UBound(Launcher.Plugins) - 1 + 1]);
                                    Launcher.PluginVersions = (double[])ArrayResizer.Resize(Launcher.PluginVersions, new double[StringUtil.UBound(Launcher.PluginVersions) - 1 + 1]);
                                }
                            }
                            else
                            {
                                Logger.Log("PlugIn Did not initialize. Disabling PlugIn");
                                Launcher.Plugins = (object[])ArrayResizer.Resize(Launcher.Plugins, new object[StringUtil.UBound(Launcher.Plugins) - 1 + 1]);
                            }
                        }
                        catch (Exception)
                        {
                            Logger.Log("Exception initializing plugin. Disabling PlugIn");
                            Launcher.Plugins = (object[])ArrayResizer.Resize(Launcher.Plugins, new object[StringUtil.UBound(Launcher.Plugins) - 1 + 1]);
                        }
                    }
                    else
                    {
                        Logger.Log("Could Not Load Plugin: " + slot.ToString());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drains the plugin command queue, handling at most 81 commands per call. Each command is
    /// "|"-separated with a numeric code first. The queue is cleared afterwards unless an exit
    /// request returns first.
    /// </summary>
    private void ProcessPluginCommands()
    {
        if (Launcher.HasCommands())
        {
            int count = 0;
            do
            {
                string command = Launcher.NextCommand();
                // An empty command means the queue is exhausted. break still reaches
                // ClearCommands.
                if (StringCompare.Compare(command, "", false) == 0)
                {
                    break;
                }

                string[] parts = StringUtil.Split(command, "|");
                // Code 0 asks to exit. It is honoured only when loaderThread is not running.
                // Otherwise it is ignored and the loop goes on. A non-numeric code throws and is
                // not caught in this method.
                if (int.Parse(parts[0]) == 0)
                {
                    bool exit = true;
                    if (loaderThread != null && loaderThread.IsAlive)
                    {
                        exit = false;
                    }

                    if (exit)
                    {
                        AppState.ExitRequested = true;
                        return;
                    }
                }

                if (Convert.ToInt32(parts[0]) == 10)
                {
                    // Code 10 stores a pending update with a fixed version and build, taking
                    // location and description from fields 2 and 3.
                    AppState.UpdateInfo.Pending = true;
                    AppState.UpdateInfo.Version = 0.05;
                    AppState.UpdateInfo.Build = 999;
                    AppState.UpdateInfo.Location = parts[2];
                    AppState.UpdateInfo.Description = parts[3];
                }

                if (Convert.ToInt32(parts[0]) == 11)
                {
                    Logger.Log(parts[2]);
                }

                // Codes 12, 13 and 14 set the rotation to "0", "90" and "270".
                if (Convert.ToInt32(parts[0]) == 12)
                {
                    ChatState.Rotation = "0";
                }

                if (Convert.ToInt32(parts[0]) == 13)
                {
                    ChatState.Rotation = "90";
                }

                if (Convert.ToInt32(parts[0]) == 14)
                {
                    ChatState.Rotation = "270";
                }

                if (Convert.ToInt32(parts[0]) == 7)
                {
                    string soundPath;
                    // A path with a drive letter (or rooted, as off Windows) is used as is. A "..\" path drops the two dots
                    // and is joined to AppPath, so "..\Sounds\a.wav" becomes AppPath +
                    // "\Sounds\a.wav". Anything else is looked up under PlugIns.
                    if (StringCompare.Compare(StringUtil.Mid(parts[2], 2, 1), ":", false) == 0 || Path.IsPathRooted(parts[2]))
                    {
                        soundPath = parts[2];
                    }
                    else if (StringCompare.Compare(StringUtil.Mid(parts[2], 1, 3), "..\\", false) == 0)
                    {
                        soundPath = AppState.AppPath + StringUtil.Mid(parts[2], 3);
                    }
                    else
                    {
                        soundPath = AppState.AppPath + "\\PlugIns\\" + parts[2];
                    }

                    // The sound is opened as an auto-freed stream, and the handle is not kept
                    // after ChannelPlay.
                    int stream = HandleHelper.StreamCreateFile(HandleHelper.OpenSource.File, ref soundPath, 0L, 0L, HandleHelper.StreamFlags.AutoFree);
                    // Field 1 sets channel attribute 2 to its value divided by 100, so 50 gives
                    // 0.5. A value of zero or less uses 1.
                    if (Convert.ToInt32(parts[1]) > 0)
                    {
                        HandleHelper.ChannelSetAttribute(stream, 2, Convert.ToInt32(parts[1]) / 100d);
                    }
                    else
                    {
                        HandleHelper.ChannelSetAttribute(stream, 2, 1d);
                    }

                    HandleHelper.ChannelPlay(stream, 0);
                }

                count++;
            }
            while (count <= 80);

            Launcher.ClearCommands();
        }
    }

    /// <summary>
    /// Substitutes rom for "[rom]" in the command template, then lets Launcher.ResolvePath resolve
    /// it, quoting when quote is true.
    /// </summary>
    private string ResolveRomPath(string command, string rom, bool quote)
    {
        command = ConfigParser.Replace(command, "[rom]", rom);
        return Launcher.ResolvePath(command, quote);
    }

    /// <summary>
    /// Does nothing when publishing is off. Otherwise it stores the values in PublishSettings and
    /// starts a lowest-priority background thread. The worker reads these shared fields when it
    /// runs rather than receiving them as arguments.
    /// </summary>
    private void StartPublishing(string player, string game, double playTime)
    {
        if (PublishSettings.Enabled)
        {
            PublishSettings.Player = player;
            PublishSettings.Game = game;
            PublishSettings.PlayTime = playTime;
            new Thread(new ThreadStart(SendPublishRequest)) { IsBackground = true, Priority = ThreadPriority.Lowest }.Start();
        }
    }

    /// <summary>
    /// Sends a single HTTP GET carrying the player, the URL-encoded game, a fixed id and the play
    /// time. The host name is decrypted at run time.
    /// </summary>
    private void SendPublishRequest()
    {
        CryptoHelper crypto = new CryptoHelper();
        crypto.Initialize(CryptoHelper.Algorithm.Default);
        string player = PublishSettings.Player;
        string game = PublishSettings.Game;
        try
        {
            OpenUrl(string.Concat(new string[]
            {
                "http://", crypto.Decrypt("4twgeX1Qzmfpo1kWKnQHbA==", "<DECRYPTION_KEY>"),
                "/GameEx/PublishMAMEGame.aspx?name=", player,
                "&game=", StringUtil.UrlEncode(game),
                "&id=", StringUtil.UrlEncode("555"),
                "&playtime=", PublishSettings.PlayTime.ToString()
            }));
        }
        catch (Exception)
        {
            // Any failure turns publishing off, so later StartPublishing calls send nothing.
            PublishSettings.Enabled = false;
        }
    }

    /// <summary>
    /// Builds a two-row menu for a radio URL. Row 1 plays the URL. Row 2 offers to add or remove it
    /// as a favourite, depending on the station slots in the INI Radio section.
    /// </summary>
    private void UpdateFavorite(string name, string url)
    {
        GameList.Clear();
        GameList.Items[1].Kind = name;
        GameList.Items[1].Caption = AppConfig2.ConfigValues.Play;
        GameList.Items[1].Command = url;
        GameList.q = GameList.Items[1];
        GameList.q.Caption = name;
        bool stationEnabled = false;
        bool stationFound = false;
        int slot = 1;
        do
        {
            // Slots 1..200 are searched for a Url_n value equal to url, ignoring case. Str output
            // has spaces removed so the key reads like "Url_7". If nothing matches, slot ends at
            // 201.
            if (StringCompare.Compare(StringUtil.ToLower(IniReader.Read("Radio", "Url_" + StringUtil.Replace(ObjectConverter.Str(slot), " ", ""), "")), StringUtil.ToLower(url), false) == 0)
            {
                // A missing Enabled_n value defaults to "False".
                if (ConfigParser.ToBool(IniReader.Read("Radio", "Enabled_" + StringUtil.Replace(ObjectConverter.Str(slot), " ", ""), "False")))
                {
                    stationEnabled = true;
                    break;
                }

                stationFound = true;
                break;
            }

            slot++;
        }
        while (slot <= 200);

        // An enabled match gets FAVREMOVE with its slot. Otherwise item 2 gets FAVADD, carrying
        // the slot only when a disabled match was found.
        if (stationEnabled)
        {
            GameList.Items[2].Caption = AppConfig2.ConfigValues.RemoveFavorite;
            GameList.Items[2].Command = "FAVREMOVE";
            GameList.Items[2].Index = slot;
        }
        else
        {
            GameList.Items[2].Caption = AppConfig2.ConfigValues.AddFavorite;
            GameList.Items[2].Command = "FAVADD";
            if (stationFound)
            {
                GameList.Items[2].Index = slot;
            }
        }

        // Exactly two rows are shown.
        AppState.MenuCount = 2;
    }

    /// <summary>
    /// Returns false when the file is missing. Otherwise it returns true and leaves
    /// FallbackCommands.Categories as a sorted list of distinct categories, where duplicates are
    /// matched ignoring case and surrounding spaces. The category comes from field 1 of every line
    /// containing "-|-FF-|-".
    /// </summary>
    private bool ParseDataFile(string path)
    {
        bool result;
        if (!Logger.FileExists(path))
        {
            result = false;
        }
        else
        {
            // dataReader is a field. It is closed as soon as the whole file has been read.
            dataReader = Logger.OpenReader(path);
            string content = dataReader.ReadToEnd();
            dataReader.Close();
            string[] lines = StringUtil.Split(content, StringUtil.NewLine);
            string previous = "";
            // The first pass skips only repeats of the previous category. It keeps up to 15001
            // categories, and more would overflow this buffer.
            FallbackCommands.Categories = new string[15001];
            int count = -1;
            int lastLine = StringUtil.UBound(lines);
            for (int i = 0; i <= lastLine; i++)
            {
                if (StringUtil.InStr(lines[i], "-|-FF-|-") > 0)
                {
                    string[] fields = StringUtil.Split(lines[i], "-|-FF-|-");
                    if (StringCompare.Compare(StringUtil.Trim(StringUtil.ToLower(previous)), StringUtil.Trim(StringUtil.ToLower(fields[1])), false) != 0)
                    {
                        count++;
                        FallbackCommands.Categories[count] = StringUtil.Trim(fields[1]);
                        previous = fields[1];
                    }
                }
            }

            // The buffer is trimmed to the categories found. When no line matches, count is -1 and
            // every array below has length 0, so the method still returns true with an empty list.
            FallbackCommands.Categories = (string[])ArrayResizer.Resize(FallbackCommands.Categories, new string[count + 1]);
            string[] unique = new string[count + 1];
            count = -1;
            // Sorting puts case variants side by side, so comparing each value with the previous
            // one removes them. For example, "Racing", "Arcade", "racing" reduce to "Arcade",
            // "Racing".
            Array.Sort<string>(FallbackCommands.Categories);
            previous = "";
            int last = StringUtil.UBound(FallbackCommands.Categories);
            for (int i = 0; i <= last; i++)
            {
                FallbackCommands.Categories[i] = StringUtil.Trim(FallbackCommands.Categories[i]);
                if (StringCompare.Compare(StringUtil.ToLower(previous), StringUtil.ToLower(FallbackCommands.Categories[i]), false) != 0)
                {
                    count++;
                    unique[count] = FallbackCommands.Categories[i];
                    previous = FallbackCommands.Categories[i];
                }
            }

            // A second sort and neighbour pass over the already unique list copies it into a
            // Categories array of exact size. A final sort leaves it ordered.
            unique = (string[])ArrayResizer.Resize(unique, new string[count + 1]);
            Array.Sort<string>(unique);
            previous = "";
            FallbackCommands.Categories = new string[count + 1];
            count = -1;
            last = StringUtil.UBound(unique);
            for (int i = 0; i <= last; i++)
            {
                if (StringCompare.Compare(StringUtil.ToLower(previous), StringUtil.ToLower(unique[i]), false) != 0)
                {
                    count++;
                    FallbackCommands.Categories[count] = unique[i];
                    previous = unique[i];
                }
            }

            FallbackCommands.Categories = (string[])ArrayResizer.Resize(FallbackCommands.Categories, new string[count + 1]);
            Array.Sort<string>(FallbackCommands.Categories);
            result = true;
        }

        return result;
    }
}
