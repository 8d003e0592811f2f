using System;
using System.Collections.Generic;
using System.IO;

// The pages LoadScreen loads ("load a view"), the album-art thread of view 19 and the list's icons that
// DrawOverlay loads, written from their callers. Several views are opened from the caption row (ProcessNavigation's
// AppState.oz, a click on a caption), the web remote's SetList=N or a command word; where the code shows nothing of
// what one holds or does, its loader says so and does nothing.
public partial class MainForm
{
    /// <summary>
    /// The music search (view 2013, the search page's third kind; LoadScreen caches its rows as
    /// DATA\Search_Jukebox_Cache_*): the jukebox's tracks (AlbumList.f) whose title, artist or album hold the criteria
    /// (AppState.rr), each row as the jukebox's track lists give it (e title, d file, i artist, f album, g genre), which
    /// ENTER queues or, with [MediaPlayer] AudioMode=2, plays on view 600; with none, the no-games row.
    /// </summary>
    private void sq()
    {
        string text = StringUtil.ba(AppState.rr ?? "");
        List<GameList.GameEntry> found = new List<GameList.GameEntry>();
        for (int track = 1; AlbumList.f != null && track <= StringUtil.bl(AlbumList.f); track++)
        {
            AlbumList.PlaylistEntry entry = AlbumList.f[track];
            if (HasText(entry.f) && Array.Exists(new[] { entry.bzs, entry.b, entry.c }, field => (field ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                found.Add(new GameList.GameEntry { e = entry.bzs, d = entry.f, i = entry.b, f = entry.c, g = entry.e, m = track });
            }
        }
        ShowFound(found);
    }

    /// <summary>
    /// Visualize (view 600: a music file chosen with [MediaPlayer] AudioMode=2, the queue's track, or the file given):
    /// the track plays in the embedded media player over the screen, which shows its visualisation, until STOP, BACK or
    /// its end (wt); the music timer, which would play the same queue through the audio library, is stopped first.
    /// </summary>
    private void xl(string path)
    {
        f.Enabled = false;
        int slot = Math.Max(AlbumList.n, 1);
        if (StringCompare.a(path, "", false) == 0 && slot <= StringUtil.bl(AlbumList.k))
        {
            path = AlbumList.k[slot] ?? "";
        }
        if (StringCompare.a(path, "", false) != 0)
        {
            string title = slot <= StringUtil.bl(AlbumList.b) && AlbumList.b[slot].f == path && HasText(AlbumList.b[slot].bzs) ? AlbumList.b[slot].bzs : Path.GetFileNameWithoutExtension(path);
            wt(false, false, path, title, false, false, false, false, 0d, 0d);
        }
    }

    /// <summary>The media player's page (view 121, the menu's Mediaplayer entry with [MediaPlayer] Enabled): the top level
    /// (Browse all, media servers, the configured media folders) or the folder of the row chosen, build B's LoadMediaItems.</summary>
    private void pk(object path)
    {
        LoadMediaItems(Convert.ToString(path));
    }

    /// <summary>
    /// DVDs on hard disk (view 410, the menu's DVDDISK entry with [dvd] EnableDVDDisk): the DVD folders (those holding a
    /// video_ts folder) among [General] VideoPath's folders and the folders in them, a row each as the video list makes
    /// them (d a .dummyvob path in video_ts, which the player opens as the folder; e the folder's name); with none, the
    /// no-games row. ENTER plays one; MENU on one with a bookmark (DATA\DVDBOOKMARKS\&lt;name&gt;.bmk) opens its page (1005).
    /// </summary>
    private void aw()
    {
        List<GameList.GameEntry> found = new List<GameList.GameEntry>();
        foreach (string setting in StringUtil.ax(ConfigReader.a("VideoPath", ""), ";"))
        {
            string root = StringUtil.@as(setting.Trim(), "\\", FileHelper.caz);
            if (root == "" || !Directory.Exists(root))
            {
                continue;
            }
            List<string> folders = new List<string> { root };
            folders.AddRange(Directory.GetDirectories(root));
            foreach (string folder in folders)
            {
                string videoTs = Array.Find(Directory.GetDirectories(folder), sub => StringCompare.a(Path.GetFileName(sub), "video_ts", true) == 0);
                if (videoTs != null)
                {
                    string name = Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar));
                    found.Add(new GameList.GameEntry { e = name, d = videoTs + "\\" + name + ".dummyvob", p = "videos", w = 90001 });
                }
            }
        }
        ShowFound(found);
    }

    /// <summary>A DVD's page (view 1005, its bookmark found): Resume DVD and Play DVD, each the DVD given, which ENTER plays (view 400).</summary>
    private void av(object path)
    {
        GameList.a();
        GameList.i[1].e = AppConfig2.ConfigValues.ResumeDVD;
        GameList.i[2].e = AppConfig2.ConfigValues.ii;
        GameList.i[1].d = GameList.i[2].d = Convert.ToString(path);
        GameList.i[1].p = GameList.i[2].p = "videos";
        AppState.oo = 2;
    }

    /// <summary>The YouTube search (view 2014): the feed of the criteria typed (AppState.rr), as the YouTube page's search (xm).</summary>
    private void xn() => SearchDefault();

    // The album-art thread of view 19 (the jukebox's caption 7, SetList=19): it would download the covers ba queues
    // (azo) until the scan ends (azp); ba has no source of covers, so nothing is queued and it ends at once.
    private void az()
    {
    }

    // An album's cover fetched into MEDIA\ALBUMS (view 19, RunLoop's thread ay): the code names no source for covers
    // (no service address or answer), so none is fetched and the row keeps none.
    private void ba()
    {
    }

    // Rip DVD (view 1007): LoadScreen hands it the selected row's path (a DVD page's row, view 1005, whose "-RIPDVD-"
    // option opens it; the remote's SetList=1007 opens it on the row selected). Nothing in the code shows what it does:
    // no page makes a "-RIPDVD-" row, and no DVD ripper, setting or folder to rip to is named (the text table's
    // "Rip DVD" is used nowhere), so it does nothing.
    private void bn(object path)
    {
    }

    // The control panel page (view 50; a MAME game page's "cp" row, which neither game page makes, and SetList=50): the
    // page is RunLoop's picture of the game's controls (bp, each pass of view 50), which the code doesn't hold; the
    // controls.ini it would read ([General] cppath) gives the code only a game's gamename and P1Controls, so no rows.
    private void bq()
    {
    }

    // Start Screen Saver (view 341: the start menu's StartScreenSaver row, [General] EnableStartScreenSaver, and SetList=341):
    // the screen saver it starts is not in this code (no screen, timer or program of it is shown; attract mode is timer
    // e's), so the page returns to the list.
    private void an(bool start)
    {
    }

    /// <summary>The radio's favourite stations (view 130: the radio's caption 3; the Radio entry with AppState.tx, which
    /// c() clears): the stations of [Radio] whose Enabled_n a station's page set (view 131, Add To Favorites), as the
    /// station list (rz) makes them, ENTER opening the station's page; with none, the no-stations row.</summary>
    private void hn()
    {
        rz();
        int kept = 0;
        for (int row = 1; row <= AppState.oo; row++)
            if (GameList.i[row].u > 0 && BoolParser.dgx(AppState.be.a("Radio", "Enabled_" + GameList.i[row].u, "False")))
                GameList.i[++kept] = GameList.i[row];
        Array.Clear(GameList.i, kept + 1, StringUtil.bl(GameList.i) - kept);
        if (kept == 0)
            GameList.i[++kept].e = Resources.DefaultStrings.NoStationsFound;
        AppState.oo = kept;
    }

    /// <summary>The radio's genres (view 132, the radio's caption 2; ENTER lists a genre's stations, 133): the sorted
    /// station genre list FallbackCommands.Categories, each row's e and d a genre. A [Radio] station carries no genre
    /// (Name_n, Url_n, Enabled_n) and the list's one writer (ParseDataFile) has no caller and names no file, so the
    /// page shows the no-genres row.</summary>
    private void rx()
    {
        GameList.a();
        int index = 0;
        foreach (string genre in FallbackCommands.Categories ?? new string[0])
        {
            GameList.i[++index].e = genre;
            GameList.i[index].d = genre;
        }
        if (index == 0)
            GameList.i[++index].e = Resources.DefaultStrings.NoGenresFound;
        AppState.oo = index;
    }

    /// <summary>A genre's stations (view 133, ENTER on a genre): as no [Radio] station carries a genre (rx), no
    /// station is of the genre given, and the page shows the no-stations row.</summary>
    private void ry(object genre)
    {
        GameList.a();
        GameList.i[1].e = Resources.DefaultStrings.NoStationsFound;
        AppState.oo = 1;
    }

    /// <summary>The slide show (views 125 and 1205, the first caption, View Slideshow, of the pictures page 120 and the
    /// media player's page 121; an add-in's image playlist): the picture viewer over the list's pictures (the .bmp, .gif,
    /// .jpeg, .jpg and .png files an image playlist keeps, a media server's pictures), from the first (random: any one),
    /// moving on every [Pictures] SlideDuration seconds until BACK.</summary>
    private void ri(bool random)
    {
        List<int> pictures = new List<int>();
        for (int row = 1; row <= AppState.oo && row <= StringUtil.bl(GameList.i); row++)
            if (StringCompare.a(GameList.i[row].s, "1000", false) != 0 && (GameList.i[row].p == "upnppicture" || Array.IndexOf(new[] { ".bmp", ".gif", ".jpeg", ".jpg", ".png" }, Path.GetExtension(GameList.i[row].d ?? "").ToLowerInvariant()) >= 0))
                pictures.Add(row);
        if (pictures.Count > 0)
        {
            AppState.oq = pictures[random ? new Random().Next(pictures.Count) : 0];
            RefreshItems(false, false, "");
        }
    }

    /// <summary>An emulator's configuration error (view 304: the systems list's EmuErr row of a system whose ErrorText
    /// is set, and SetList=304 for the current one): its ErrorText as text rows (build B's BuildDescriptionLines). Nothing
    /// sets an ErrorText (ShowEmulatorError has no caller), so no EmuErr row is made and the page holds one blank row.</summary>
    private void ox(int emulator) => BuildDescriptionLines(emulator);

    // View 18 (the jukebox menu's "[cp]" row, SetList=18): ENTER on its rows queues them as on the track lists (10,
    // 14-16), but its caption (cp) has no text in the text table and nothing shows which tracks it holds, so it builds
    // no list. Select Visualization (601, the "[Select Visualization]" row, SetList=601): ENTER on a row keeps its d as
    // [Visualize] Current and opens Visualize (600), but the code names no visualisation (the embedded player is asked
    // for none and nothing reads [Visualize] Current), so it builds no list either. View 17's list (od) holds neither row.
    private void sc()
    {
    }

    private void sz()
    {
    }

    /// <summary>
    /// View 229 (an emulator list's caption "&lt;" + bo + "&gt;", bo having no text in the table, and SetList=229): the system's
    /// own text beside its logo (the art of view 229 is the system's StartPageLogo, its rows text rows), which is the
    /// Biography of its database (its Configuration or SystemInfo table, kept in DATA\EMU_n.dbcacheini; EmulatorRegistry
    /// bf[].s, "NONE" with none), wrapped into rows as the game page's description; with none, the no-games row.
    /// </summary>
    private void ig(int emulator)
    {
        string biography = EmulatorRegistry.bf[emulator].s ?? "";
        GameList.a();
        int row = 0;
        foreach (string part in HasText(biography) && biography != "NONE" ? StringUtil.ax(biography, "[-LF-]") : new string[0])
        {
            WrapTextIntoLines(AppState.td, 10, part + " ", -1);
            foreach (object line in AppState.ko)
            {
                GameList.i[++row].e = line + " ";
                GameList.i[row].d = "||TEXT||";
            }
        }
        if (row == 0)
        {
            GameList.i[++row].e = Resources.DefaultStrings.hs;
        }
        AppState.oo = row;
    }

    /// <summary>
    /// Create Snaps (view 25: an emulator list's caption &lt;Create Snaps&gt;, RECORDX on an emulator's list, SetList=25): the
    /// text table's CreateSnaps lines for the current system ([EMULATOR] its title, [MINUTES] the shown list's games at
    /// 20 seconds each) as text rows, then CreateSnaps8's question, the "yes" row ENTER confirms (Keys7p); with no
    /// existing SnapPath, CannotCreateSnaps1 and 2 instead.
    /// </summary>
    private void cz()
    {
        string title = EmulatorRegistry.bf[EmulatorRegistry.bl].aj ?? "";
        string snapPath = EmulatorRegistry.bf[EmulatorRegistry.bl].aw ?? "";
        bool canSnap = HasText(snapPath) && FileUtil.t(ref snapPath);
        string minutes = Math.Ceiling(AppState.oo * 20 / 60d).ToString();
        string[] parts = canSnap
            ? new[] { Resources.DefaultStrings.CreateSnaps1.Replace("[EMULATOR]", title), Resources.DefaultStrings.CreateSnaps2, Resources.DefaultStrings.CreateSnaps3, Resources.DefaultStrings.CreateSnaps4.Replace("[MINUTES]", minutes), Resources.DefaultStrings.CreateSnaps7 }
            : new[] { Resources.DefaultStrings.CannotCreateSnaps1, Resources.DefaultStrings.CannotCreateSnaps2.Replace("[EMULATOR]", title) };
        GameList.a();
        int row = 0;
        foreach (string part in parts)
        {
            WrapTextIntoLines(AppState.td, 10, part + " ", -1);
            foreach (object line in AppState.ko)
            {
                GameList.i[++row].e = line + " ";
                GameList.i[row].d = "||TEXT||";
            }
        }
        if (canSnap)
        {
            GameList.i[++row].e = Resources.DefaultStrings.CreateSnaps8;
            GameList.i[row].d = "yes";
        }
        AppState.oo = row;
    }

    /// <summary>
    /// The emulator lists' genre (with the players counts), publisher, year and developer lists (views 221-227, all systems' 2221-2227)
    /// after LoadScreen joins each listed system's values (and, for 2225, MAME's years): as MAME's views 1, 3 and 5, one
    /// row a value (the first row that has it), sorted, so systems sharing a value list it once.
    /// </summary>
    private void jf()
    {
        int last = 0;
        while (last < StringUtil.bl(GameList.i) && HasText(GameList.i[last + 1].e))
        {
            last++;
        }
        SortedDictionary<string, GameList.GameEntry> values = new SortedDictionary<string, GameList.GameEntry>(StringComparer.OrdinalIgnoreCase);
        for (int row = 1; row <= last; row++)
        {
            if (!values.ContainsKey(GameList.i[row].e))
            {
                values.Add(GameList.i[row].e, GameList.i[row]);
            }
        }
        values.Values.CopyTo(GameList.i, 1);
        Array.Clear(GameList.i, values.Count + 1, last - values.Count);
        AppState.oo = values.Count;
    }

    // Record (view 45): opened by the command word RECORD on the video list (view 40; no key gives it, the remote's
    // control=RECORD does) and by the remote's SetList=45. Nothing in the code shows what it records or lists: no
    // recorder, tuner or TV source is named, no row of view 45 is acted on, and the text table's "Record Video" and "TV"
    // are used nowhere, so it does nothing.
    private void wu(bool start)
    {
    }

    // The list's icon banks (az..bl, their cells avf) for rows whose w is 1 to 12998, and the folder icon cc of "[\]"
    // rows: no list of this code numbers its rows' icons and no file is named for the banks or the folder icon, so
    // none is loaded and DrawOverlay draws no icon.
    private void nk()
    {
    }

    // DrawOverlay's reload when AppState.av is set, which nothing sets.
    private void nl(bool first, bool second)
    {
    }

    // The wide icons l..s of rows whose w is 100000 to 100007, which no list makes.
    private void mf()
    {
    }
}
