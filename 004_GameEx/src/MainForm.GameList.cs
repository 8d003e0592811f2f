using System;
using System.Drawing;
using System.IO;

// The game list of one emulator: what Constants (MainForm.EmulatorGameList.cs) calls while it scans the ROM folder, writes
// the list cache DATA\EMU_n.map (a line a game: the file, then its title in quotes) and reads it back.
public partial class MainForm
{
    /// <summary>The form a time is stored in beside the list cache (EMU_nLastFolderWrite, the database's _DBCACHEModified).</summary>
    private string l(DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss");

    /// <summary>
    /// The list of all games (Constants with useCachedList: the All Games views, and Highest Rated, which rates each
    /// entry by its emulator u): the list caches of the enabled emulators (made first for a system not opened yet) read
    /// back (ho) one after the other, with the filters given, in title order. False when no emulator has a cache, so
    /// Constants builds the emulator's list.
    /// </summary>
    private bool dl(int emulatorId, string primaryFilter, string secondaryFilter, string searchFilter, string secondaryOverride, bool useCachedList)
    {
        System.Collections.Generic.List<GameList.GameEntry> all = new System.Collections.Generic.List<GameList.GameEntry>();
        bool refreshed = false;
        for (int slot = 1; slot <= StringUtil.bl(EmulatorRegistry.bf); slot++)
        {
            string cache = AppState.car + @"\DATA\EMU_" + slot.ToString() + ".map";
            if (slot < 800 && EmulatorRegistry.bf[slot].af && !FileHelper.dhm(cache))
            {
                Constants(false, slot, "", "", "", "", false, true, false, false, true, false); // as view 2000 makes each list
            }
            if (!EmulatorRegistry.bf[slot].af || !FileHelper.dhm(cache))
            {
                continue;
            }
            ho(cache, slot, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, false, ref refreshed, false, false, false, false, false);
            for (int index = 1; index <= AppState.oo; index++)
            {
                all.Add(GameList.i[index]);
            }
        }
        GameList.a();
        if (all.Count == 0)
        {
            return false;
        }
        all.Insert(0, default(GameList.GameEntry));
        GameList.i = (GameList.GameEntry[])ArrayHelper.a(all.ToArray(), new GameList.GameEntry[Math.Max(all.Count, StringUtil.bl(GameList.i) + 1)]);
        AppState.oo = all.Count - 1;
        hs();
        return true;
    }

    /// <summary>
    /// The list in the order of its ROM names (d, as RomKey gives them), before the list cache is written and before
    /// each pass of LoadEmulatorData (MainForm.LoadEmulatorData.cs) that finds a database row's games by name (jd, iv, iw).
    /// </summary>
    private void hw()
    {
        int last = LastEntry();
        if (last > 1)
        {
            Array.Sort(GameList.i, 1, last, System.Collections.Generic.Comparer<GameList.GameEntry>.Create((x, y) => string.CompareOrdinal(RomKey(x.d), RomKey(y.d))));
        }
    }

    /// <summary>The last filled entry of the list (a scan has not counted it in AppState.oo yet).</summary>
    private static int LastEntry()
    {
        int last = StringUtil.bl(GameList.i);
        while (last > 0 && string.IsNullOrEmpty(GameList.i[last].e) && string.IsNullOrEmpty(GameList.i[last].d))
            last--;
        return last;
    }

    /// <summary>A ROM name as the database rows are matched to it: its "(" or "[" tags cut, trimmed, lower case.</summary>
    private static string RomKey(string name)
    {
        name = name ?? "";
        foreach (string tag in new[] { "(", "[" })
        {
            if (StringUtil.af(name, tag) > 1)
                name = StringUtil.aq(name, 1, StringUtil.af(name, tag) - 1);
        }
        return StringUtil.aj(StringUtil.ba(name));
    }

    /// <summary>The ROM names of the list in hw's order (jd), which iv and iw search.</summary>
    private string[] romKeys = new string[0];

    /// <summary>LoadEmulatorData, after hw: the ROM names of the list as they are matched.</summary>
    private void jd()
    {
        int last = LastEntry();
        romKeys = new string[Math.Max(last, 0)];
        for (int index = 1; index <= last; index++)
            romKeys[index - 1] = RomKey(GameList.i[index].d);
    }

    /// <summary>The first list index whose ROM name is the given one (after the last when none is).</summary>
    private int iv(string name)
    {
        int low = 0, high = romKeys.Length;
        while (low < high)
        {
            int middle = (low + high) / 2;
            if (string.CompareOrdinal(romKeys[middle], RomKey(name)) < 0) low = middle + 1; else high = middle;
        }
        return low + 1;
    }

    /// <summary>The last list index whose ROM name is the given one (before the first when none is).</summary>
    private int iw(string name)
    {
        int index = iv(name);
        while (index <= romKeys.Length && romKeys[index - 1] == RomKey(name))
            index++;
        return index - 1;
    }

    /// <summary>Whether an emulator database's game table has the column (LoadEmulatorData's match columns).</summary>
    private bool jg(string column, System.Data.DataColumnCollection columns) => columns.Contains(column);

    /// <summary>A description on one line of the data cache: its line breaks as [-LF-], as the info lines split it again.</summary>
    private string wf(string text) => StringUtil.@as(StringUtil.@as(StringUtil.@as(text ?? "", StringUtil.cdt, "[-LF-]"), StringUtil.cds, "[-LF-]"), StringUtil.cdp, "[-LF-]");

    /// <summary>SortEmuThe ([General], AppState.fb): a title that begins with "The " is sorted under its next word ("Addams Family, The").</summary>
    private void jh(ref string title)
    {
        if (title != null && title.StartsWith("The ", StringComparison.OrdinalIgnoreCase) && title.Length > 4)
        {
            title = title.Substring(4) + ", " + title.Substring(0, 3);
        }
    }

    /// <summary>
    /// Whether an entry goes into the emulator's list: not when its file or its name is one of the emulator's excluded
    /// files ([Emulator_N] ExcludedFiles, and the names of ExcludedFilesWithNames, "name|-|..."; ';' between them), a
    /// name with '*' or '?' matching as a pattern.
    /// </summary>
    private bool db(int emulatorId, object item)
    {
        GameList.GameEntry entry = (GameList.GameEntry)item;
        string excluded = EmulatorRegistry.bf[emulatorId].ExcludedFiles + ";";
        foreach (string named in StringUtil.ax(EmulatorRegistry.bf[emulatorId].ExcludedFilesWithNames, ";"))
        {
            excluded += StringUtil.ax(named, "|-|")[0] + ";";
        }
        foreach (string name in StringUtil.ax(StringUtil.aj(excluded), ";"))
        {
            string pattern = StringUtil.ba(name);
            if (pattern == "")
            {
                continue;
            }
            foreach (string key in new[] { StringUtil.aj(entry.p ?? ""), StringUtil.aj(entry.d ?? "") })
            {
                if (key == pattern || (pattern.Contains("*") || pattern.Contains("?")) && StringUtil.Like(key, pattern))
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Reads an emulator's list cache (or map file: a line a game, its file, then its title in quotes) into
    /// GameList.i from slot 1, each entry of the emulator (u, ac), its file (p), its name (d, the file without its
    /// extension; r too, the name LaunchGame looks for as an archive and records the play under) and title (e); a search text keeps the titles that hold it, a value of the value lists the games that have it. AppState.oo is the count. Returns the
    /// rows (from 1; [row, 0] the name, [row, 1] the title; an empty row ends them), as the artwork scan reads them: its
    /// read (arg8) leaves GameList.i and AppState.oo, the list on screen, as they are.
    /// </summary>
    private string[,] ho(string mapFile, int emulatorId, string primaryFilter, string secondaryFilter, string searchFilter, string secondaryOverride, int start, bool arg7, bool arg8, bool keepSelection, ref bool refreshed, bool arg11, bool arg12, bool arg13, bool arg14, bool arg15)
    {
        GameList.GameEntry[] entries = new GameList.GameEntry[GameList.ClearedLength + 1];
        int count = 0;
        // The value lists' views (222-228, 2222-2228) pass the value chosen: a category or players count, a publisher,
        // a developer, a year (the search text's argument, in view 226/2226); the games kept are those whose database
        // data (LoadEmulatorData's, the values the lists read) has it, by the ROM name it keyed them on.
        string year = AppState.te == 226 || AppState.te == 2226 ? searchFilter : "";
        System.Collections.Generic.HashSet<string> valueGames = null;
        if (primaryFilter + secondaryFilter + secondaryOverride + year != "")
        {
            valueGames = new System.Collections.Generic.HashSet<string>();
            foreach (EmulatorRegistry.CachedEntry data in EmulatorRegistry.bf[emulatorId].j ?? new EmulatorRegistry.CachedEntry[0])
            {
                if ((primaryFilter == "" || data.e == primaryFilter || data.f == primaryFilter) && (secondaryFilter == "" || data.i == secondaryFilter) && (secondaryOverride == "" || data.h == secondaryOverride) && (year == "" || data.bwb == year))
                    valueGames.Add(data.a);
            }
            searchFilter = year != "" ? "" : searchFilter;
        }
        if (FileHelper.dhm(mapFile))
        {
            foreach (string line in File.ReadAllLines(StringUtil.@as(mapFile, "\\", FileHelper.caz)))
            {
                int quote = line.IndexOf(" \"", StringComparison.Ordinal);
                if (quote < 0)
                {
                    continue;
                }
                string title = line.Substring(quote + 2).TrimEnd('"');
                if (!string.IsNullOrEmpty(searchFilter) && title.IndexOf(searchFilter, StringComparison.OrdinalIgnoreCase) < 0
                    || valueGames != null && !valueGames.Contains(StringUtil.@as(BoolParser.d(RomKey(emulatorId == 1004 ? title : Path.GetFileNameWithoutExtension(line.Substring(0, quote)))), StringUtil.v(133), "...")))
                {
                    continue;
                }
                count++;
                if (count > StringUtil.bl(entries))
                {
                    entries = (GameList.GameEntry[])ArrayHelper.a(entries, new GameList.GameEntry[count + 100 + 1]);
                }
                entries[count].p = line.Substring(0, quote);
                entries[count].d = Path.GetFileNameWithoutExtension(entries[count].p);
                entries[count].r = entries[count].d;
                entries[count].e = title;
                entries[count].u = emulatorId;
                entries[count].ac = emulatorId;
            }
        }
        if (!arg8)
        {
            GameList.i = entries;
            AppState.oo = count;
        }
        string[,] rows = new string[count + 2, 2];
        for (int row = 1; row <= count; row++)
        {
            rows[row, 0] = entries[row].d;
            rows[row, 1] = entries[row].e;
        }
        refreshed = true;
        return rows;
    }

    /// <summary>
    /// Constants, once the list of an emulator with no database is written: the entries' data it built beside the
    /// list (EmulatorRegistry.x: title, name) are the emulator's own (its j, as BuildGameMap fills it for a PC source).
    /// </summary>
    private void bx(int emulatorId)
    {
        EmulatorRegistry.bf[emulatorId].j = EmulatorRegistry.x;
    }

    /// <summary>
    /// A view loaded on BACK (BackgroundImages.bc; pw when it is opened anew): the selection and top row it was left
    /// with, from its entry of the back history (build B's twin beside RestoreListSelection, MainForm.SelectCommands.cs).
    /// </summary>
    private void px() => SyncSelectionFromTrack();

    /// <summary>
    /// The media display's loader thread (MainForm.UpdateMediaDisplay.cs starts it when the entry's art, BackgroundImages.cu, is not
    /// the one shown, AppState.dn): the picture is loaded into the art page of the set the list draws (AppState.qc 1:
    /// ej, else eg; DisplayConfig's locks guard them against the drawing), the old one released, its size fitted to the
    /// art box (the theme's art rectangle, else the display's base art size) as AppState.mh/mi, the size the media
    /// display draws it at. AppState.ba says the load is done.
    /// </summary>
    private void ad()
    {
        try
        {
            PageImage art = new PageImage(StringUtil.@as(AppState.dn, "\\", FileHelper.caz), CommandHub.c);
            Size box = PathConstants.h ? PathConstants.bzw.ab.Size : new Size(226 + Convert.ToInt32(AppState.pm * 0.92), 226 + Convert.ToInt32(AppState.pm * 0.92));
            double scale = Math.Min(box.Width / (double)art.cnj.a(), box.Height / (double)art.cnj.b());
            AppState.mh = Convert.ToInt32(art.cnj.a() * scale);
            AppState.mi = Convert.ToInt32(art.cnj.b() * scale);
            lock (AppState.qc == 1 ? DisplayConfig.c : DisplayConfig.cbn)
            {
                if (AppState.qc == 1)
                {
                    AssetCache.a(ref AssetCache.ej);
                    AssetCache.ej = art;
                }
                else
                {
                    AssetCache.a(ref AssetCache.eg);
                    AssetCache.eg = art;
                }
            }
        }
        catch (Exception ex)
        {
            FileHelper.h(ex.Message);
        }
        AppState.ba = true;
    }

    /// <summary>
    /// The media display, once per change of view or art (AppState.ba set): the art page the loader filled is the one
    /// the list draws from now on (AppState.af, the art shown).
    /// </summary>
    private void aj(bool reload)
    {
        AppState.af = BackgroundImages.cu;
    }

    /// <summary>
    /// RunLoop, once the media display has painted the art (AppState.qe set) at full fade, with the art's width
    /// (BackgroundImages.t). What it changes besides (the loop's comment: "Background change") is not seen from the code
    /// at hand, nor read by anything written yet: it changes nothing.
    /// </summary>
    private void am(object artWidth)
    {
    }

    /// <summary>
    /// The start's video thread (c(), "Playing Startup Video On Thread"): the video set at the start (CategoryState.f:
    /// a LaunchOnStart video, or the theme's gameexisloading.mp4/.avi), else [General] StartupVideo (under the program
    /// folder when CategoryState.i says it is relative), opened in the video library on the window and started.
    /// </summary>
    private void xc()
    {
        string video = CategoryState.f;
        if (StringCompare.a(video, "", false) == 0)
        {
            video = (CategoryState.i ? AppState.car + "\\" : "") + ConfigReader.a("StartupVideo", "");
        }
        try
        {
            VideoLibrary.f();
            nint window = InputState.z(AppState.gn);
            VideoLibrary.a(StringUtil.@as(video, "\\", FileHelper.caz), window, true, false);
            InputState.ad(AppState.gn, window);
            VideoLibrary.dio();
        }
        catch (Exception ex)
        {
            FileHelper.h(ex.Message);
        }
    }
}
