using System;
using System.IO;

// The MAME list: MAME's machines read from its -listxml (BuildGameList, MainForm.MameListXml.cs) into GameList.k,
// kept in DATA\gamelist.txt until the list is updated, with catver.ini's categories and nplayers.ini's players; the
// MAME views show them filtered (AppState.pc, the MAME page's entries) in GameList.i.
public partial class MainForm
{
    /// <summary>
    /// The MAME games into GameList.k: from DATA\gamelist.txt, or (rebuild, or no such file) from MAME's -listxml,
    /// which is then written there (one game a line, its fields tab-separated).
    /// </summary>
    private void LoadMameGames(bool rebuild)
    {
        string cache = AppState.car + "\\DATA\\gamelist.txt";
        if (rebuild || !FileHelper.dhm(cache))
        {
            GameList.Games = new GameList.GameEntry[50001];
            GameList.SourceFiles = new string[50001];
            listInfoLines = new string[6001];
            GameList.GameEntry[] shown = GameList.i; // BuildGameList's GameList.Clear() starts a new shown list
            bool built = BuildGameList();
            GameList.i = shown;
            if (!built)
            {
                GameList.k = new GameList.GameEntry[16];
                return;
            }
            using (StreamWriter writer = FileHelper.CreateWriter(cache))
            {
                foreach (GameList.GameEntry game in GameList.Games)
                {
                    if (!string.IsNullOrEmpty(game.Name) && game.Working)
                    {
                        writer.WriteLine(string.Join("\t", game.Name, game.Description, game.Year, game.Manufacturer, game.CloneOf, game.Orientation, game.SystemType.ToString(), game.Controls));
                    }
                }
            }
            GameList.Games = null;
            listInfoLines = null;
        }
        string[] lines = File.ReadAllLines(StringUtil.@as(cache, "\\", FileHelper.caz));
        GameList.k = new GameList.GameEntry[Math.Max(16, lines.Length + 1)];
        IniFile2 catver = new IniFile2(CoreInfo.t ?? "");
        IniFile2 nplayers = new IniFile2(CoreInfo.u ?? "");
        // The favourite flag v: data.db3's favourites of emulator 0, read once for the whole list.
        System.Collections.Generic.HashSet<string> favourites = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (System.Data.DataRow favourite in DatabaseQuery.GetFavoriteRomNames(0).Rows)
            favourites.Add(favourite["RomFile"].ToString());
        for (int row = 1; row <= lines.Length; row++)
        {
            string[] fields = lines[row - 1].Split('\t');
            GameList.k[row].d = GameList.k[row].Name = GameList.k[row].RomName = fields[0];
            GameList.k[row].e = GameList.k[row].Description = fields[1];
            if (AppState.CleanMameNames)
            {
                CleanTitle(ref GameList.k[row].e);
            }
            GameList.k[row].Year = fields[2];
            GameList.k[row].Manufacturer = fields[3];
            GameList.k[row].CloneOf = fields[4];
            GameList.k[row].Orientation = fields[5];
            GameList.k[row].SystemType = int.Parse(fields[6]);
            GameList.k[row].Controls = fields[7];
            GameList.k[row].p = catver.a("Category", fields[0], "");
            GameList.k[row].t = GameList.k[row].Players = nplayers.a("NPlayers", fields[0], "");
            GameList.k[row].v = favourites.Contains(fields[0]);
        }
        GameList.MameList = new GameList.MameListItem[GameList.k.Length];
        for (int row = 1; row < GameList.k.Length; row++)
        {
            GameList.MameList[row].RomName = GameList.k[row].d;
        }
        GameList.Games = GameList.k;
        FileHelper.h("MAME games loaded: " + lines.Length);
    }

    /// <summary>
    /// The MAME games of the view into GameList.i: those of the MAME page's entry (AppState.pc: all, originals
    /// without clones, favourites, CHD, Neo Geo, CPS, horizontal, vertical, not played, Atari's, lightgun, trackball,
    /// spinner, adult, multiplayer, 4 players, Zinc, Model 2 and 3), of a category (search, view 2), of a players count
    /// (subFilter, view 4) or of a manufacturer (filter, view 6); sorted by title. GameList.Games (the MAME launch's
    /// name of the list, RunGame in MainForm.RunMameGame.cs) is this list.
    /// </summary>
    private void ShowMameGames(string filter, string subFilter, string search)
    {
        string kind = StringUtil.aj(AppState.pc ?? "");
        var rows = new System.Collections.Generic.List<GameList.GameEntry>();
        for (int row = 1; row <= StringUtil.bl(GameList.k); row++)
        {
            GameList.GameEntry game = GameList.k[row];
            if (StringCompare.a(game.d, "", false) == 0
                || (CoreInfo.ad ?? "").Contains(";" + StringUtil.aj(game.d) + ";") // removed with DELETE ([General] ExcludedMAMERoms)
                || (kind == "original" && StringCompare.a(game.CloneOf, "", false) != 0)
                || (kind == "fav" && !DatabaseQuery.a(0, game.d))
                || (kind == "chd" && game.SystemType != 2002 && game.SystemType != 2005)
                || (kind == "neogeo" && game.SystemType != 1000)
                || (kind == "cps" && game.SystemType != 2000 && game.SystemType != 2005)
                || (kind == "horizontal" && StringCompare.a(game.Orientation, "V", false) == 0)
                || (kind == "vertical" && StringCompare.a(game.Orientation, "V", false) != 0)
                || (kind == "notplayed" && DatabaseQuery.dhu(0, game.d) > 0) // data.db3's TimesPlayed
                || (kind == "atari" && StringUtil.af(StringUtil.aj(game.Manufacturer), "atari") <= 0)
                || (kind == "gun" && StringUtil.af(StringUtil.aj(game.Controls), "lightgun") <= 0) // -listxml's control types
                || (kind == "trackball" && StringUtil.af(StringUtil.aj(game.Controls), "trackball") <= 0)
                || (kind == "spinner" && StringUtil.af(StringUtil.aj(game.Controls), "dial") <= 0) // MAME's spinner is a dial
                || (kind == "adult" && StringUtil.af(StringUtil.aj(game.p), "mature") <= 0) // catver.ini's "* Mature *" categories
                || (kind == "multi" && Microsoft.VisualBasic.Conversion.Val(game.t ?? "") < 2) // nplayers.ini's "2P alt", "4P sim"...
                || (kind == "4player" && StringUtil.af(StringUtil.aj(game.t), "4p sim") <= 0)
                || (kind == "zinc" && game.SystemType != -1) // the list build's marks of the games of Zinc, Model 3, Model 2
                || (kind == "model3" && game.SystemType != 1990)
                || (kind == "model2" && game.SystemType != 1991)
                // vector: the list keeps no display type (BuildGameList reads -listxml's <display> for its rotation,
                // size and refresh only), and custommamelist (the online and custom lists): nothing writes DATA\Maws.ini or
                // GameExPlayed.ini, nor fills CoreInfo.bzk; those lists show every game.
                // golden ("Golden ERA of Arcade"): nothing the program holds (machine.ini, data.db3, the list's fields) says
                // which games are of that era, so the list shows every game.
                || (search != "" && StringCompare.a(game.p, search, false) != 0)
                || (subFilter != "" && StringCompare.a(game.t, subFilter, false) != 0)
                || (filter != "" && StringCompare.a(game.Manufacturer, filter, false) != 0))
            {
                continue;
            }
            game.s = "[MAME]";
            rows.Add(game);
        }
        rows.Sort((x, y) => string.Compare(x.e, y.e, StringComparison.OrdinalIgnoreCase));
        GameList.i = new GameList.GameEntry[Math.Max(GameList.ClearedLength, rows.Count) + 1];
        rows.CopyTo(GameList.i, 1);
        if (rows.Count == 0)
        {
            GameList.i[1].e = Resources.DefaultStrings.hs;
        }
        GameList.Games = GameList.i;
        if (AppState.te <= 6 || AppState.te == 700)
        {
            AppState.oo = Math.Max(1, rows.Count); // the MAME views' and the random game's count (ValidateEmulators keeps the start page's)
        }
    }

    /// <summary>The loading box's line while the MAME list is read (BuildGameList), also written to the log.</summary>
    private void SetStatus(string text)
    {
        AppState.StatusText = text;
        FileHelper.h(text);
    }

    /// <summary>
    /// Whether BuildGameList keeps a -listxml line: the machine headers and the lines it reads (description, year,
    /// manufacturer, rom, disk, chip, video/display, input, control, dipvalue, driver, device_ref).
    /// </summary>
    private bool IsListInfoLineNeeded(string upperLine, string lowerLine)
    {
        foreach (string tag in new[] { "<machine ", "<game ", "<description", "<year", "<manufacturer", "<rom ", "<disk ", "<chip ", "<video ", "<display ", "<input ", "<control ", "<dipvalue ", "<driver ", "<device_ref " })
        {
            if (lowerLine.Contains(tag))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>A manufacturer as the lists show it: a licence note in brackets dropped ("Namco (Midway license)" is Namco).</summary>
    private string CleanManufacturer(string manufacturer)
    {
        // An empty <manufacturer/> arrives as VB's Nothing (Strings.Replace of ""), which the lists show as "".
        manufacturer = manufacturer ?? "";
        int bracket = manufacturer.IndexOf(" (", StringComparison.Ordinal);
        return (bracket > 0 ? manufacturer.Substring(0, bracket) : manufacturer).Trim();
    }

    /// <summary>
    /// A title cleaned (CleanMameNames, CleanEmuNames): the set's notes in brackets dropped, "Pac-Man (Midway)" is
    /// "Pac-Man", "Galaga [bootleg]" is "Galaga".
    /// </summary>
    private void CleanTitle(ref string title)
    {
        if (title == null)
        {
            return;
        }
        foreach (string open in new[] { " (", " [" })
        {
            int at = title.IndexOf(open, StringComparison.Ordinal);
            if (at > 0)
            {
                title = title.Substring(0, at);
            }
        }
        title = title.Trim();
    }

    /// <summary>
    /// RunLoop's step for state 15, which the confirmed "Update List?" question of the MAME list (kind 4) sets: the
    /// MAME list is read anew from MAME's -listxml, and the view is loaded again (state 16).
    /// </summary>
    private void kz()
    {
        FileHelper.h("Updating the MAME list");
        GameList.k = null;
        hi("", "", "", true, false);
        AppState.nf = 16;
        AppState.tk = false;
        AppState.tm = false;
        AppState.tn = false;
    }

    /// <summary>
    /// A MAME game's page (views 7 and 60; LASTGAME opens it on the last game played): the row that plays it, the
    /// favourite row, the game's year, manufacturer, players and category, its times and last played, its three best
    /// scores (Hi2Txt's, kept in DATA\\MAMEHiScores.ini), and its
    /// history from history.dat ($info=names, $bio, the text, $end). With launch the plug-ins are told the game.
    /// skipMenu and imageLookup only look its art up: imagePath, the snap (with skipFirstImage the database snap) found.
    /// </summary>
    private void hd(string gameName, bool launch, bool skipMenu, bool imageLookup, ref string imagePath, bool skipFirstImage, bool checkSnapshots)
    {
        GameList.GameEntry game = default(GameList.GameEntry);
        for (int row = 1; GameList.k != null && row <= StringUtil.bl(GameList.k); row++)
        {
            if (StringCompare.a(GameList.k[row].d, gameName, true) == 0)
            {
                game = GameList.k[row];
                AppState.qn = row; // the page's game in the MAME list: its favourite row toggles GameList.k[qn].v
            }
        }
        game.d = gameName;
        game.s = "[MAME]";
        if (skipMenu || imageLookup)
        {
            string folder = skipFirstImage ? BackgroundImages.dj : BackgroundImages.di;
            foreach (string extension in new[] { ".png", ".jpg" })
            {
                if (FileHelper.dhm(folder + "\\" + gameName + extension))
                {
                    imagePath = folder + "\\" + gameName + extension;
                    return;
                }
            }
            return;
        }
        GameList.a();
        EmulatorRegistry.bl = 0;
        AppState.io = gameName;
        int rows = 0;
        void Add(string caption, string command)
        {
            rows++;
            GameList.i[rows] = game;
            GameList.i[rows].e = caption;
            GameList.i[rows].p = command;
            if (command != gameName)
            {
                GameList.i[rows].d = command == "Fav" ? "Fav" : "||TEXT||";
            }
        }
        Add(Resources.DefaultStrings.hf, gameName);
        GameList.q = GameList.i[1];
        GameList.q.e = game.e; // the page's game, as its readers take it from GameList.q (the launch, the scores' title)
        GameList.Games = GameList.i; // RunGame's list: its play row (1) is the game, for the page's Play and the random game
        Add(DatabaseQuery.a(0, gameName) ? Resources.DefaultStrings.hr : Resources.DefaultStrings.hq, "Fav");
        Add(" ", "");
        foreach (string info in new[] { game.e, game.Year + " " + game.Manufacturer, game.Players, game.p,
            Resources.DefaultStrings.jf + ": " + DatabaseQuery.dhu(0, gameName), Resources.DefaultStrings.jg + ": " + DatabaseQuery.dhw(0, gameName) })
        {
            if (StringCompare.a(StringUtil.ba(info), "", false) != 0)
            {
                Add(info, "");
            }
        }
        bool scoresUpdated = false;
        LoadHighScoreText(gameName, true, ref scoresUpdated);
        for (int rank = 1; HiScoreState.Scores != null && rank <= 3; rank++)
        {
            string score = HiScoreState.Scores.a(gameName, "HI_" + rank, "");
            if (score != "")
            {
                Add(score.Replace("|", "  "), "");
            }
        }
        if (scoresUpdated)
        {
            HiScoreState.Scores.dft();
        }
        if (FileHelper.dhm(AppState.kp ?? ""))
        {
            bool inGame = false, inText = false;
            foreach (string line in File.ReadAllLines(StringUtil.@as(AppState.kp, "\\", FileHelper.caz)))
            {
                if (line.StartsWith("$info="))
                {
                    inGame = Array.IndexOf(line.Substring(6).TrimEnd(',').Split(','), gameName) >= 0;
                }
                inText = inGame && (inText || line.StartsWith("$bio")) && !line.StartsWith("$end");
                if (inText && !line.StartsWith("$"))
                {
                    WrapTextIntoLines(AppState.td, 10, line + " ");
                    foreach (object wrapped in AppState.ko)
                    {
                        Add(wrapped.ToString(), "");
                    }
                }
            }
        }
        AppState.oo = rows;
        if (launch)
        {
            Launcher.LaunchInfo launchInfo = default(Launcher.LaunchInfo);
            launchInfo.b = "MAME";
            launchInfo.c = game.e;
            launchInfo.d = CoreInfo.p;
            launchInfo.e = gameName;
            Launcher.a(launchInfo);
        }
    }

    /// <summary>The Daphne page's text wrapping (uu): WrapTextIntoLines into AppState.ko.</summary>
    private void uu(object x, int y, string text, int lineLimit) => WrapTextIntoLines(Convert.ToInt32(x), y, text, lineLimit);

    /// <summary>The MAME categories (view 1; catver.ini's), each row opening its games (view 2).</summary>
    private void hk() => ShowMameGroups(game => game.p);

    /// <summary>The MAME players counts (view 3; nplayers.ini's), each row opening its games (view 4).</summary>
    private void hl() => ShowMameGroups(game => game.t);

    /// <summary>The MAME manufacturers (view 5), each row opening their games (view 6).</summary>
    private void hr() => ShowMameGroups(game => game.Manufacturer);

    /// <summary>The values one field of the MAME games takes, sorted, one row each (d and e the value).</summary>
    private void ShowMameGroups(Func<GameList.GameEntry, string> field)
    {
        if (GameList.k == null)
        {
            hi("", "", "", false, false);
        }
        var values = new System.Collections.Generic.SortedSet<string>(StringComparer.OrdinalIgnoreCase);
        for (int row = 1; row <= StringUtil.bl(GameList.k); row++)
        {
            if (StringCompare.a(GameList.k[row].d, "", false) != 0 && !string.IsNullOrEmpty(field(GameList.k[row])))
            {
                values.Add(field(GameList.k[row]));
            }
        }
        GameList.a();
        int count = 0;
        foreach (string value in values)
        {
            count++;
            GameList.i[count].d = GameList.i[count].e = value;
        }
        if (count == 0)
        {
            GameList.i[1].e = Resources.DefaultStrings.hs;
        }
        AppState.oo = Math.Max(1, count);
    }
}
