using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

// Favourites, most and last played, rating, statistics, search and removing a game: the Favorites page (view
// 0), Most and Last Played (800, 801), the statistics pages, the search page (view 2010, its results 2011 and the cached
// searches DATA\Search_*_Cache_*), written from their callers.
public partial class MainForm
{
    /// <summary>The search page's kinds, AppState.oz 1 to 4, as the menu view opens them (ProcessNavigation).</summary>
    private static string[] SearchKinds() => new[] { Resources.DefaultStrings.cs, Resources.DefaultStrings.SearchMedia, Resources.DefaultStrings.SearchMusic, Resources.DefaultStrings.SearchYouTube };

    /// <summary>
    /// The search page's pass (HandleSelection hands view 2010 to it on every pass; build B's sn, A's sm as B's to is
    /// A's tn; A's sn is the media search of view 2012): a letter or digit is added to the criteria (AppState.rr), LEFT
    /// takes the last one off (RunLoop takes DELETE on every list), UP and DOWN choose the kind of search (AppState.oz)
    /// and ENTER opens its results as the menu view does (oz 1 games 2011, 2 media 2012, 3 music 2013, 4 YouTube 2014,
    /// or 2015 without FlagHolder.a).
    /// </summary>
    private void sm()
    {
        string key = InputState2.bf ?? "";
        string text = StringUtil.ba(AppState.rr ?? "");
        if (AppState.oz < 1 || AppState.oz > 4)
        {
            AppState.oz = 1;
        }
        if (key.Length == 1 && char.IsLetterOrDigit(key[0]))
        {
            AppState.rr = text + key;
        }
        else if (key == "LEFT" && text.Length > 0)
        {
            AppState.rr = text.Substring(0, text.Length - 1);
        }
        else if (key == "UP" && AppState.oz > 1)
        {
            AppState.oz--;
        }
        else if (key == "DOWN" && AppState.oz < 4)
        {
            AppState.oz++;
        }
        else if (key == "ENTER" && text != "")
        {
            iq(AppState.oz == 4 && !FlagHolder.a ? 2015 : 2010 + AppState.oz, true, false, true);
            AppState.pc = "SEARCH";
            AppState.la = AppState.pc;
        }
        InputState2.bf = "";
    }

    /// <summary>UpdateLayout's view 2010 (no list drawn): in the title glyphs, the criteria typed, then the kinds of search, the chosen one marked.</summary>
    private void sl()
    {
        int rowHeight = Math.Max(atp.Height, 20);
        uw(atp.X, atp.Y, Resources.DefaultStrings.bv + ": " + StringUtil.ba(AppState.rr ?? "") + "_", false, false, 0, 0);
        string[] kinds = SearchKinds();
        for (int kind = 1; kind <= kinds.Length; kind++)
        {
            uw(atp.X, atp.Y + (kind + 1) * rowHeight, (kind == AppState.oz ? "> " : "   ") + kinds[kind - 1], false, false, 0, 0);
        }
    }

    /// <summary>
    /// The games search (view 2011): every enabled emulator's list (Constants with the criteria as its search text)
    /// and the MAME games whose titles hold the criteria, in one list; with none, the no-games row.
    /// </summary>
    private void sp()
    {
        string text = StringUtil.ba(AppState.rr ?? "");
        List<GameList.GameEntry> found = new List<GameList.GameEntry>();
        for (int row = 1; GameList.k != null && row <= StringUtil.bl(GameList.k) && HasText(GameList.k[row].e); row++)
        {
            if (GameList.k[row].e.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                found.Add(GameList.k[row]);
            }
        }
        for (int emulator = 1; emulator <= EmulatorRegistry.LastSection; emulator++)
        {
            if (!EmulatorRegistry.bf[emulator].Enabled || !HasText(EmulatorRegistry.bf[emulator].Title))
            {
                continue;
            }
            Constants(false, emulator, "", "", text, "");
            for (int row = 1; row <= AppState.oo && HasText(GameList.i[row].d); row++)
            {
                GameList.i[row].s = "[EMU]";
                found.Add(GameList.i[row]);
            }
        }
        ShowFound(found);
    }

    /// <summary>
    /// The Favorites page (view 0 with AppState.pc "FAV", which hh loads): the MAME games marked favourite (GameList.k's v)
    /// and the favourites of DATA\data.db3 (Favorite=1) of each enabled emulator, system after system, each its
    /// source, emulator and file as the page's DELETE removes them (RunLoop: "[EMU]" rows by u and p); with none, the
    /// no-games row. False when the page shown is not the Favorites page.
    /// </summary>
    private bool FavouritesList()
    {
        if (StringCompare.a(StringUtil.aj(AppState.pc ?? ""), "fav", false) != 0)
        {
            return false;
        }
        List<GameList.GameEntry> found = new List<GameList.GameEntry>();
        for (int row = 1; GameList.k != null && row <= StringUtil.bl(GameList.k) && HasText(GameList.k[row].e); row++)
        {
            if (GameList.k[row].v)
            {
                found.Add(GameList.k[row]);
            }
        }
        DataTable favourites = DatabaseQuery.GetFavoriteEmuRoms();
        for (int emulator = 1; emulator <= EmulatorRegistry.LastSection; emulator++)
        {
            if (!EmulatorRegistry.bf[emulator].Enabled)
            {
                continue;
            }
            List<GameList.GameEntry> games = new List<GameList.GameEntry>();
            foreach (DataRow row in favourites.Select("EmuNumber=" + emulator))
            {
                GameList.GameEntry entry = default(GameList.GameEntry);
                entry.p = row["RomFile"].ToString();
                entry.d = Path.GetFileNameWithoutExtension(entry.p);
                entry.e = GetGameTitle(emulator, entry.p, false);
                entry.s = "[EMU]";
                entry.u = emulator;
                entry.ac = emulator;
                games.Add(entry);
            }
            games.Sort((x, y) => string.Compare(x.e, y.e, StringComparison.OrdinalIgnoreCase));
            found.AddRange(games);
        }
        ShowFound(found);
        return true;
    }

    /// <summary>A list found (the games search, the Favorites page) into GameList.i from slot 1; with none, the no-games row.</summary>
    private static void ShowFound(List<GameList.GameEntry> found)
    {
        GameList.a();
        if (found.Count == 0)
        {
            GameList.i[1].e = Resources.DefaultStrings.hs;
            GameList.i[1].d = "";
            AppState.oo = 1;
            return;
        }
        if (found.Count >= StringUtil.bl(GameList.i))
        {
            GameList.i = new GameList.GameEntry[found.Count + 2];
        }
        found.CopyTo(GameList.i, 1);
        AppState.oo = found.Count;
    }

    /// <summary>A game's title in its emulator's list cache (DATA\EMU_n.map: its file, then its title in quotes), else its
    /// file's name without the extension.</summary>
    private string GetGameTitle(int emulator, string romFile, bool unused)
    {
        string map = StringUtil.@as(AppState.car + "\\DATA\\EMU_" + emulator + ".map", "\\", FileHelper.caz);
        if (File.Exists(map))
        {
            foreach (string line in File.ReadAllLines(map))
            {
                if (line.StartsWith(romFile + " \"", StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(romFile.Length + 2).TrimEnd('"');
                }
            }
        }
        return Path.GetFileNameWithoutExtension(romFile);
    }

    /// <summary>A list written as a file (a cached search, DATA\Search_*_Cache_*): a line an entry, its name, caption, tag,
    /// emulator, source and list emulator, tab-separated (LastList.txt's first four).</summary>
    private void iu(object path)
    {
        string[] lines = new string[AppState.oo];
        for (int i = 1; i <= AppState.oo && i <= StringUtil.bl(GameList.i); i++)
        {
            GameList.GameEntry entry = GameList.i[i];
            lines[i - 1] = entry.d + "\t" + entry.e + "\t" + entry.p + "\t" + entry.u + "\t" + entry.s + "\t" + entry.ac;
        }
        File.WriteAllLines(StringUtil.@as(path.ToString(), "\\", FileHelper.caz), lines);
    }

    /// <summary>A list read back from a file iu or it wrote (a cached search; the start's DATA\LastList.txt) into GameList.i.</summary>
    private void ir(object path)
    {
        string[] lines = File.ReadAllLines(StringUtil.@as(path.ToString(), "\\", FileHelper.caz));
        GameList.a();
        if (lines.Length >= StringUtil.bl(GameList.i))
        {
            GameList.i = new GameList.GameEntry[lines.Length + 2];
        }
        for (int i = 1; i <= lines.Length; i++)
        {
            string[] fields = (lines[i - 1] + "\t\t\t\t\t").Split('\t');
            GameList.i[i].d = fields[0];
            GameList.i[i].e = fields[1];
            GameList.i[i].p = fields[2];
            int.TryParse(fields[3], out GameList.i[i].u);
            GameList.i[i].s = fields[4];
            int.TryParse(fields[5], out GameList.i[i].ac);
        }
        AppState.oo = lines.Length;
    }

    /// <summary>
    /// The genre, publisher, year and developer lists before they load (views 221-227, all systems' 2221-2227): the
    /// all-systems lists read the values of every enabled system (EmulatorRegistry.bf[].z, which LoadEmulatorData fills
    /// as a system's list is made), so the list of each system with a database whose values are not loaded yet is made,
    /// as view 2000 makes each list. (Statistics in build B calls a method of this name before its pages.)
    /// </summary>
    private void ih(bool value)
    {
        if (AppState.te < 2220)
        {
            return;
        }
        for (int slot = 1; slot <= StringUtil.bl(EmulatorRegistry.bf) && slot < 800; slot++)
        {
            if (EmulatorRegistry.bf[slot].af && EmulatorRegistry.bf[slot].z == null && StringCompare.a(EmulatorRegistry.bf[slot].cy, "", false) != 0)
                Constants(false, slot, "", "", "", "", false, false, false, false, true, false);
        }
    }

    /// <summary>
    /// "Writing Stats" under build B's name (A's tn, after a Daphne game); with makePages (the Statistics entry, no game)
    /// the statistics pages DATA\Stats_1.png to Stats_3.png are drawn from DATA\data.db3 instead: the totals and each
    /// system's, the most played and the last played games.
    /// </summary>
    private void to(DateTime started, string romName, string text, int emulator, bool first, bool makePages)
    {
        if (!makePages)
        {
            tn(started, romName, text, emulator, first, makePages);
            return;
        }
        DataTable totals = Database.QueryTable(ref DbSettings.Connection, "Select EmuNumber, Count(*), Sum(TimesPlayed), Sum(MinutesPlayed), Sum(Favorite=1) from [DATA] Where TimesPlayed>0 Or Favorite=1 Group by EmuNumber");
        List<string> lines = new List<string>();
        long games = 0, plays = 0, favourites = 0;
        double minutes = 0;
        foreach (DataRow row in totals.Rows)
        {
            games += Convert.ToInt64(row[1]);
            plays += Convert.ToInt64(row[2]);
            minutes += Convert.ToDouble(row[3]);
            favourites += Convert.ToInt64(row[4]);
            lines.Add(SystemName(Convert.ToInt32(row[0])) + ": " + row[1] + " games, " + row[2] + " plays, " + row[4] + " favourites");
        }
        lines.InsertRange(0, new[] { "Games: " + games, "Times played: " + plays, "Hours played: " + (minutes / 60).ToString("0.0"), "Favourites: " + favourites, "" });
        WriteStatisticsPage(1, Resources.DefaultStrings.cq, lines);
        WriteStatisticsPage(2, Resources.DefaultStrings.kw, StatisticsRows("Select EmuNumber, RomFile, TimesPlayed from [DATA] Where TimesPlayed>0 Order by TimesPlayed Desc Limit 15"));
        WriteStatisticsPage(3, Resources.DefaultStrings.ky, StatisticsRows("Select EmuNumber, RomFile, LastPlayed from [DATA] Where Not LastPlayed is Null Order by LastPlayed Desc Limit 15"));
    }

    /// <summary>A statistics page's lines: the third column of each game, then its title and system.</summary>
    private List<string> StatisticsRows(string sql)
    {
        List<string> lines = new List<string>();
        foreach (DataRow row in Database.QueryTable(ref DbSettings.Connection, sql).Rows)
        {
            int emulator = Convert.ToInt32(row[0]);
            string value = row[2] is DateTime played ? played.ToString("yyyy-MM-dd HH:mm") : row[2].ToString();
            lines.Add(value + "   " + (emulator == 0 || emulator == 1000 ? row[1].ToString() : GetGameTitle(emulator, row[1].ToString(), false)) + " (" + SystemName(emulator) + ")");
        }
        return lines;
    }

    private static string SystemName(int emulator) => emulator == 0 ? "MAME" : emulator == 1000 ? "Daphne" : emulator < StringUtil.bl(EmulatorRegistry.bf) && HasText(EmulatorRegistry.bf[emulator].Title) ? EmulatorRegistry.bf[emulator].Title : "Emulator " + emulator;

    /// <summary>One statistics page, the screen's size: its caption, then its lines.</summary>
    private static void WriteStatisticsPage(int page, string caption, List<string> lines)
    {
        int width = Math.Max(AppState.fd, 640), height = Math.Max(AppState.fc, 480);
        using (Bitmap image = new Bitmap(width, height))
        using (Graphics graphics = Graphics.FromImage(image))
        using (Font captionFont = new Font(FontFamily.GenericSansSerif, height / 20f, FontStyle.Bold, GraphicsUnit.Pixel))
        using (Font font = new Font(FontFamily.GenericSansSerif, height / 32f, GraphicsUnit.Pixel))
        {
            graphics.Clear(Color.Black);
            graphics.DrawString(caption, captionFont, Brushes.White, width / 16f, height / 16f);
            for (int line = 0; line < lines.Count; line++)
            {
                graphics.DrawString(lines[line], font, Brushes.White, width / 16f, height / 6f + line * height / 24f);
            }
            image.Save(StringUtil.@as(AppState.car + "\\DATA\\Stats_" + page + ".png", "\\", FileHelper.caz), System.Drawing.Imaging.ImageFormat.Png);
        }
    }

    /// <summary>
    /// The pages of the list (GameList.i's d, an image each, from AppState.oq to AppState.oo) shown full screen until
    /// BACK or HOME (B's rj; the Statistics entry, which restores the list after it): RIGHT, DOWN or ENTER shows the next,
    /// LEFT or UP the one before.
    /// </summary>
    private void rj(bool modal)
    {
        nx();
        PageImage image = null;
        int shown = -1;
        // Mono's DoEvents hands a key to the window's KeyDown, not to ProcessCmdKey as the main loop's message loop does: a
        // key not yet held (ProcessCmdKey holds it first where it runs) goes to the key decoder here.
        KeyEventHandler keyDown = (sender, e) => { if (InputState.ax((int)e.KeyCode & 255) == 0) KeyDecoder.KeyDown(e.KeyCode); };
        KeyDown += keyDown;
        try
        {
            while (true)
            {
                ed();
                qe();
                string key = InputState2.bf ?? "";
                nx();
                if (key == "BACK" || key == "HOME" || !Visible)
                {
                    break;
                }
                if ((key == "RIGHT" || key == "DOWN" || key == "ENTER") && AppState.oq < AppState.oo)
                {
                    AppState.oq++;
                }
                if ((key == "LEFT" || key == "UP") && AppState.oq > 1)
                {
                    AppState.oq--;
                }
                if (shown != AppState.oq)
                {
                    image?.Dispose();
                    image = new PageImage(StringUtil.@as(GameList.i[AppState.oq].d, "\\", FileHelper.caz), CommandHub.c);
                    shown = AppState.oq;
                    FileHelper.h("Showing " + GameList.i[AppState.oq].e);
                }
                ka(false, false, false);
                image.q(new RectangleF(0, 0, AppState.fd, AppState.fc), 255);
                tf(false, false, false, false);
                vq(30);
            }
        }
        finally
        {
            KeyDown -= keyDown;
            image?.Dispose();
        }
    }

    /// <summary>
    /// The Most Played page (view 800): the games DATA\data.db3 counts more than three plays of (the port's
    /// GetMostPlayed), most played first, of MAME's list and the enabled emulators, each numbered as the Last Played
    /// page numbers its games; with none, the no-games row.
    /// </summary>
    private void rk()
    {
        DataTable played = DatabaseQuery.GetMostPlayed();
        List<GameList.GameEntry> found = new List<GameList.GameEntry>();
        foreach (DataRow row in played.Select("", "TimesPlayed Desc"))
        {
            int emulator = Convert.ToInt32(row["EmuNumber"]);
            string romFile = row["RomFile"].ToString();
            GameList.GameEntry entry = emulator == 0 ? FindMameGame(romFile) : default(GameList.GameEntry);
            if (emulator > 0 && emulator <= EmulatorRegistry.LastSection && EmulatorRegistry.bf[emulator].Enabled)
            {
                entry.p = romFile;
                entry.d = Path.GetFileNameWithoutExtension(romFile);
                entry.e = GetGameTitle(emulator, romFile, false);
                entry.s = "[EMU]";
                entry.u = emulator;
                entry.ac = emulator;
            }
            if (HasText(entry.e))
            {
                entry.e = (found.Count + 1) + ". " + entry.e;
                found.Add(entry);
            }
        }
        ShowFound(found);
    }

    /// <summary>A MAME game of the loaded MAME list (GameList.k) by its name, else an empty entry.</summary>
    private GameList.GameEntry FindMameGame(string name)
    {
        for (int row = 1; GameList.k != null && row <= StringUtil.bl(GameList.k) && HasText(GameList.k[row].e); row++)
        {
            if (StringCompare.a(StringUtil.aj(GameList.k[row].d), StringUtil.aj(name), false) == 0)
            {
                GameList.GameEntry entry = GameList.k[row];
                entry.s = "[MAME]";
                return entry;
            }
        }
        return default(GameList.GameEntry);
    }

    // The Last Played page's list (LoadGameList, MainForm.PdfPages.cs, view 801) under its readable names: the loading state
    // (ll/lo), the selection from the top, and where an emulator's game is looked for when its emulator checks its files
    // ([Emulator_N] CheckFileExists): its ROM folder, a folder of the game's name in it, then anywhere below it.
    private void ShowLoading(bool show) => ll();

    private void BeginListLoad() => ll();

    private void EndListLoad() => lo();

    private void ResetSelection(bool keep)
    {
        AppState.oq = 1;
        AppState.np = 1;
    }

    private string GetRomFolder(string romFile, int emulator) => EmulatorRegistry.bf[emulator].RomPath + "\\" + Path.GetFileNameWithoutExtension(romFile);

    private string FindRomFile(string romFile, int emulator)
    {
        string folder = StringUtil.@as(EmulatorRegistry.bf[emulator].RomPath ?? "", "\\", FileHelper.caz);
        if (!Directory.Exists(folder))
        {
            return "";
        }
        foreach (string file in Directory.EnumerateFiles(folder, romFile, SearchOption.AllDirectories))
        {
            return file;
        }
        return "";
    }

    /// <summary>A launcher's game (Steam, Uplay...) is there as long as its launcher lists it: the list loaded it.</summary>
    private bool IsLauncherGameAvailable(int emulator, string romFile) => true;

    private bool IsSpecialGameAvailable(int emulator, string romFile) => true;

    /// <summary>The arcade PC service (1005) and a second source of the PC games (1002): neither is in this program.</summary>
    private bool IsServiceAvailable() => false;

    private bool IsAlternateSourceAvailable() => false;

    /// <summary>The rating page (view 29, opened from a game page's "||Rate||" row): A's qa is SelectSystemAndRate
    /// (MainForm.ProcessSelectedItem.cs): the game's system, its page, and a rating from 1 to 10 posted to the online service.</summary>
    private void qa(string system, string gameName, int rating) => SelectSystemAndRate(system, gameName, rating);
}
