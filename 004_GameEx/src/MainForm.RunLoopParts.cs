using System;

// Methods of the main loop (RunLoop and its thread) and the start (c),
// written from their callers in RunLoop (MainForm.RunLoop.cs) and c() (MainForm.cs).
public partial class MainForm
{
    /// <summary>
    /// The remote's removegame (true) and restoregame (false), RunLoop's remote command words, each acted on once.
    /// removegame is the DELETE key on the selected game (its "Remove Game?" question, which ENTER answers: the game
    /// joins [General] ExcludedMAMERoms or its emulator's ExcludedFilesWithNames), unless [General] DisableRemoveGame.
    /// restoregame gives the shown list back the games removed from it: those lists emptied (the emulator's own
    /// ExcludedFiles kept) and the list loaded again, as a removal reloads it.
    /// </summary>
    private void pa(bool remove)
    {
        EmulatorRegistry.m.b = remove && !AppState.gs ? "DELETE" : "";
        if (remove)
        {
            return;
        }
        if ((AppState.te == 0 || AppState.te == 2 || AppState.te == 4 || AppState.te == 6) && StringCompare.a(StringUtil.aj(AppState.pc), "fav", false) != 0)
        {
            CoreInfo.ad = "";
            AppState.be.b("General", "ExcludedMAMERoms", "");
        }
        else if (AppState.te == 20 || AppState.te == 21 || AppState.te == 220 || AppState.te == 2220 || AppState.te == 2222 || AppState.te == 228 || AppState.te == 2228 || AppState.te == 2224 || AppState.te == 2226 || AppState.te == 222 || AppState.te == 224 || AppState.te == 226)
        {
            string section = "EMULATOR_" + EmulatorRegistry.bl.ToString();
            EmulatorRegistry.bf[EmulatorRegistry.bl].cr = AppState.be.a(section, "ExcludedFiles", "");
            EmulatorRegistry.bf[EmulatorRegistry.bl].cs = "";
            EmulatorRegistry.bf[EmulatorRegistry.bl].ct = "";
            AppState.be.b(section, "ExcludedFilesWithNames", "");
        }
        else
        {
            return;
        }
        AppState.be.dft();
        GameList.h = AppState.te;
        AppState.te = 69;
        AppState.tn = true;
        AppState.tm = false;
        AppState.tk = false;
        AppState.nf = 16;
    }

    /// <summary>
    /// The remote's "rate---N": the selected game rated N (1 to 10) as the rating page's row N rates it (view 29: qa
    /// with the row's system, game and rating, after which the view goes back, rj). The system and game are the row's
    /// own on a rate row, else MAME's (views 0 to 6) or Daphne's (9); an emulator's game is rated at once and its page
    /// opened (view 1001).
    /// </summary>
    private void oz()
    {
        string word = StringUtil.aj(EmulatorRegistry.m.b);
        EmulatorRegistry.m.b = "";
        if (!int.TryParse(word.Substring(7), out int rating) || rating < 1 || rating > 10)
        {
            return;
        }
        ref GameList.GameEntry row = ref GameList.i[AppState.oq];
        if (StringCompare.a(row.t, "||Rate||", false) != 0)
        {
            if (AppState.te >= 0 && AppState.te <= 6 || AppState.te == 9)
            {
                row.p = AppState.te == 9 ? "1000" : "0";
            }
            else if (row.u > 0)
            {
                // An emulator's game: rated as the rating page's row rates it (qa: he builds the game's page in a list of
                // its own), then its page opened from the list kept, as ENTER on its row opens it (view 1001).
                GameList.GameEntry[] list = GameList.i;
                int rows = AppState.oo;
                qa(row.u.ToString(), row.p, rating);
                GameList.i = list;
                AppState.oo = rows;
                iq(1001, true, false, true);
                return;
            }
            else
            {
                return;
            }
        }
        row.m = rating;
        iq(29, true, false, true);
        AppState.pc = "||Rate||";
        AppState.la = AppState.pc;
    }

    /// <summary>Leaving windowed mode by maximising the window: its place kept (INTERNAL windowx, windowy, windowwidth,
    /// windowheight), as c() keeps it on a restart in windowed mode.</summary>
    private void sw()
    {
        AppState.be.b("INTERNAL", "windowx", Left.ToString());
        AppState.be.b("INTERNAL", "windowy", Top.ToString());
        AppState.be.b("INTERNAL", "windowwidth", Width.ToString());
        AppState.be.b("INTERNAL", "windowheight", Height.ToString());
    }

    // The hidden launch mode's passes (LaunchFlags.k): a command-line mode that nothing in this program sets.
    private void lk(bool arg0)
    {
    }

    // The hidden launch mode's passes (LaunchFlags.k): a command-line mode that nothing in this program sets.
    private void lv()
    {
    }

    // Called only while the renderer can't draw (its window minimised), where nothing shows; no caller shows more.
    private void mi(bool arg0)
    {
    }

    // Needs a renderer that can't draw, which RunLoop's earlier lost-device branch (bp) always ends the pass on.
    private void qu()
    {
    }

    // A lost device that can be reset at once (bp and bn together): the renderer's device is never both.
    private void jx(bool arg0, bool arg1, bool arg2, bool arg3, int arg4, int arg5, int arg6, bool arg7, bool arg8, bool arg9)
    {
    }

    // HIDEDESKTOP's desktop (icons, black background) given back while the window is away: Windows' own, hidden by nothing here.
    private void my()
    {
    }

    // Drawn each pass of the VERSION 2 themes ([General] VERSION, without the tooltip's room): nothing shows what.
    private void kg()
    {
    }

    // The panel of the VERSION 2 themes (km's for the others): nothing shows what it holds, as for km.
    private void kl()
    {
    }

    // The panel under a layout ([General] VERSION 2 or 4; km's, kl's for the others): nothing shows what it holds.
    private void ko()
    {
    }

    // View 50's controls picture (a game page's "cp" row): no page builds that row.
    private void bp(bool rebuild, ref System.Drawing.Bitmap preview, int arg2)
    {
    }

    // Menu level 10 (AppState.nf): nothing sets it.
    private void kt()
    {
    }

    // Menu levels 89 and 90: 90 comes only from view 10001 (-|-SETUPWIZARD-|-), which no menu entry carries.
    private void ks()
    {
    }

    // A Direct3D failure on a start or restart pass: the log and showlog that follow report it; nothing shows more.
    private void wp()
    {
    }

    // The dialog of kind 20 (set nowhere) and view 1151 (opened by nothing).
    private void rl(bool flag)
    {
    }

    // The hardware report thread: its request (bid) is raised nowhere.
    private void dx()
    {
    }

    // c() asks it only in the embedded mode (BoolParser.caf), which nothing sets: the start goes on.
    private bool s() => false;

    // c() asks it only with AppState.tx, which c() has cleared just before: the start goes on.
    private bool vt() => false;

    /// <summary>The start's intro sound ([General] PlayIntroSound, with EnableSound): the theme's MEDIA\IntroSound.wav, the
    /// theme editor's name, played once where the theme has it.</summary>
    private void th()
    {
        string intro = AppState.car + ScreenLayout.ThemeMediaPath + "IntroSound.wav";
        if (FileHelper.dhm(intro))
        {
            HandleHelper.ChannelPlay(HandleHelper.StreamCreateFile(HandleHelper.OpenSource.File, ref intro, 0L, 0L, 0), 1);
        }
    }
}
