using System;

// An emulator game's page (view 1001, with [General] ShowGameInfoPage): he, the sibling of the MAME page (hd) and the
// Daphne page (hf).
public partial class MainForm
{
    /// <summary>
    /// An emulator game's page (view 1001; the random game, the snap and the video play rebuild it too): row 1 plays
    /// the game (a copy of its list row, so LaunchGame runs it), the favourite row (data.db3's Favorite of this
    /// emulator), the rate row where the rating thread runs, then the game's title, genre, year and maker, times and
    /// last played. GameList.q is the game. Returns the play row. skipMenu or imageLookup keep the list and return the
    /// row that holds the rom file (the current row when none does). With launch the plug-ins are told the game.
    /// </summary>
    private int he(string romFile, string title, bool launch, bool skipMenu, bool imageLookup, ref string imagePath, bool skipFirstImage, bool checkSnapshots)
    {
        int found = AppState.oq;
        for (int row = 1; row <= StringUtil.bl(GameList.i); row++)
        {
            if (StringCompare.a(GameList.i[row].p, romFile, false) == 0 && HasText(romFile))
            {
                found = row;
                break;
            }
        }
        if (skipMenu || imageLookup)
        {
            return found;
        }
        // The page rebuilt (after the game, "Reloading Game Info Page"): its play row holds the game, GameList.q its title.
        GameList.GameEntry game = StringCompare.a(GameList.i[found].e, Resources.DefaultStrings.hf, false) == 0 ? GameList.q : GameList.i[found];
        if (StringCompare.a(game.p, romFile, false) != 0)
        {
            game = default(GameList.GameEntry);
            game.p = romFile;
            game.e = title;
            game.d = System.IO.Path.GetFileNameWithoutExtension(romFile ?? "");
            game.u = game.ac = EmulatorRegistry.bl;
        }
        GameList.a();
        GameList.q = game;
        int rows = 0;
        void Add(string caption, string command)
        {
            rows++;
            GameList.i[rows] = game;
            GameList.i[rows].e = caption;
            if (command != null)
            {
                GameList.i[rows].d = command == "Fav" ? "Fav" : "||TEXT||";
                GameList.i[rows].p = command;
            }
        }
        Add(Resources.DefaultStrings.hf, null);
        Add(DatabaseQuery.a(EmulatorRegistry.bl, game.p) ? Resources.DefaultStrings.hr : Resources.DefaultStrings.hq, "Fav");
        if (EmulatorRegistry.bvt != null && EmulatorRegistry.bvt.IsAlive && EmulatorRegistry.u == 3)
        {
            Add(Resources.DefaultStrings.f, EmulatorRegistry.bl.ToString());
            GameList.i[rows].d = game.p;
            GameList.i[rows].t = "||Rate||";
            GameList.i[rows].u = EmulatorRegistry.bl;
        }
        Add(" ", "");
        foreach (string info in new[] { game.e, game.g, game.Year + " " + game.Manufacturer,
            Resources.DefaultStrings.jf + ": " + DatabaseQuery.dhu(EmulatorRegistry.bl, game.p), Resources.DefaultStrings.jg + ": " + DatabaseQuery.dhw(EmulatorRegistry.bl, game.p) })
        {
            if (StringCompare.a(StringUtil.ba(info), "", false) != 0)
            {
                Add(info, "");
            }
        }
        AppState.oo = rows;
        if (launch)
        {
            Launcher.LaunchInfo launchInfo = default(Launcher.LaunchInfo);
            launchInfo.b = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
            launchInfo.c = game.e;
            launchInfo.d = EmulatorRegistry.bf[EmulatorRegistry.bl].ao;
            launchInfo.e = game.d;
            Launcher.a(launchInfo);
        }
        return 1;
    }
}
