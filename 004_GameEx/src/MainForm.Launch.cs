using System;
using System.Windows.Forms;

// MainForm methods of the launches (an emulator's game, an external application), the return from them and the
// power entries, written from their callers: build A's LaunchGame(bool) (MainForm.LaunchGame.cs) and build B's
// LaunchGame(bool, int) (MainForm.Designer.cs) call the same helpers, B's letters being A's plus one (B's vl is A's vk,
// B's pe is A's pd, B's mt is A's ms, B's tc is A's tb).
public partial class MainForm
{
    /// <summary>The game's or the application's help text before it starts (HelpText_n, the emulator's help): shown as the
    /// front end's notice.</summary>
    private void vk(string text, int seconds)
    {
        FileHelper.h("Help: " + text);
        ld(text);
    }

    private void vl(string text, int seconds) => vk(text, seconds);

    /// <summary>Each pass of the main loop (after RunLoop) and of the wait for a game or an application: the plug-ins' timer
    /// event, and the commands they queue carried out.</summary>
    private void pd()
    {
        Launcher.Timer();
        rr();
    }

    private void pe() => pd();

    /// <summary>The full-screen window in front again (c()'s TopMost, set only off Wine; mu is its counterpart): each
    /// pass while it has the focus, before a launch (under the loading screen) and after the return from a game.
    /// "noloading" (an emulator closed by the front end) changes nothing more here.</summary>
    private void ms(bool onTop, string mode)
    {
        if (onTop && !TopMost && !BoolParser.h())
        {
            TopMost = true;
        }
    }

    private void mt(bool onTop, string mode) => ms(onTop, mode);

    /// <summary>B's name of mu (other windows may come in front): the application's wait, 7.5 s after a ShowDesktop launch
    /// (as A's wait calls mu 6 s after the game starts), and HandleSelection's RECORDVIDEO entry.</summary>
    private void mv() => mu();

    /// <summary>The application's wait, each pass while its gamepad mouse emulation (EmulateMouse_n) is on: the pads move
    /// the mouse (GamepadMouse reads InputState's key table; off Windows no pointer is moved).</summary>
    private void nt(int mode)
    {
    }

    /// <summary>The touch screen's exit during a game (A: "if (InputState2.am &amp;&amp; st(emulator)) exitToMenu"; B: su(-1)
    /// while ChatState.am): the touch screen draws no exit button over a game off Windows, so no exit is asked.</summary>
    private bool st(int emulator) => false;

    private bool su(int index) => st(index);

    /// <summary>The sound device (c(): after "Creating DirectSound Device"; the return from a game in a window): the BASS
    /// libraries are not shipped (README), so there is no device to create and the front end stays silent.</summary>
    private void sx()
    {
    }

    /// <summary>The mouse pointer's y (B's ob is A's oa): kept as the return from a game's pointer position.</summary>
    private int ob() => oa();

    /// <summary>Before the front end leaves for the power entries (Turn Off, Restart, Log Off) and for the
    /// configuration program: the settings are written back (CONFIG\GameEx.ini), so what is changed there is kept.</summary>
    private void sv()
    {
        try
        {
            AppState.be.dft();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>The system's power mode change (SystemEvents.PowerModeChanged, registered by c()): on resume from
    /// Stand By or Hibernate the main loop, which stopped at the power call (AppState.gz 5), runs again.</summary>
    private void atd(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
    {
        FileHelper.h("Power mode: " + e.Mode);
        if (e.Mode == Microsoft.Win32.PowerModes.Resume)
        {
            AppState.gz = 0;
        }
    }

    /// <summary>The program closes (FormClosing): the settings written since the last save are saved (the lists' cache
    /// checks, the last list), the plug-ins get App_Exit and are disposed, and the power entry chosen (B's AppState.bj:
    /// 1 Turn Off, 2 Log Off, 3 Restart) is carried out.</summary>
    private void CloseProgram()
    {
        AppState.be.dft();
        Launcher.Exit();
        if (AppState.bj > 0)
        {
            ExternalLauncher.b(AppState.bj);
        }
    }

    /// <summary>"Initialising Audio" after a game (true: the music played on through it; false: tb stopped it). The BASS
    /// stand-in keeps its streams through the game, so there is no device to start again: the music timer f resumes
    /// the track tb stopped, and the callers open a station anew.</summary>
    private void ta(bool musicKept)
    {
    }

    /// <summary>The wait for an emulator's game, each pass: its in-game keyboard combo (custominput.ini
    /// INGAMEKEYBOARDCOMBO, InputState2.aj) held, which opens the in-game menu or ends the game (the emulator's choice),
    /// as the letter i and the pad's info button do.</summary>
    private bool nq()
    {
        if (InputState2.aj == null || InputState2.aj.Length == 0)
        {
            return false;
        }
        foreach (int key in InputState2.aj)
        {
            if (InputState.ax(key) == 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>Whether the game's process is still running (the close of an emulator started with advanced settings).</summary>
    private bool os(string processName) => HasText(processName) && IsProcessRunning(processName);

    /// <summary>"Writing Stats": the minutes the game was played since its start added to its row of DATA\data.db3 (the
    /// launch has already counted the play and set LastPlayed).</summary>
    private void tn(DateTime started, string romName, string text, int emulator, bool first, bool second)
    {
        DatabaseQuery.AddMinutesPlayed(emulator, romName, (DateTime.Now - started).TotalMinutes);
    }

    /// <summary>The end of the return from a game (B's na): before "Returning to GameEx".</summary>
    private void mz() => na();

    /// <summary>The keys the advanced settings sent to the game released after it (the keyboard hook stopped first).</summary>
    private void np() => ReleaseHeldInputs();

    /// <summary>The pads' mouse and key emulation of the advanced settings: each pass of the wait (nt), ended with the game (nu).</summary>
    private void nt() => ApplyControllerInput();

    private void nu() => GamepadMouse.b();

    /// <summary>The game viewer hidden after a game (HideGameViewer): the viewer is a window of Windows' Media Center,
    /// which has no counterpart here.</summary>
    private void gj()
    {
    }

    /// <summary>A web game run through the local player (Wine): the loading screen before it. The renderer's loading
    /// screen is the fade LaunchGame runs, so nothing more is drawn.</summary>
    private void tg()
    {
    }

    /// <summary>A web game's file fetched into the temporary folder before the player opens it.</summary>
    private void vy(string url, string path)
    {
        using (var client = new System.Net.WebClient())
        {
            client.DownloadFile(url, path);
        }
    }

    /// <summary>The emulator's artwork (its loading image) shown while the game starts, from UpdateMediaDisplay's frame.
    /// The renderer's loading screen draws the theme's, so nothing more is drawn.</summary>
    private void rg(bool first, bool second, string artwork)
    {
    }

    /// <summary>Before a game starts (unless its preview keeps playing, ButtonState.b) and before a file given on the command
    /// line plays: the list's video preview stops. The previews are drawn from the snaps by the renderer's frame, which
    /// the launch stops, so nothing is left playing here.</summary>
    private void bf(bool keep)
    {
    }

    /// <summary>The in-game menu (the emulator's InGameMenu choice 0, on the in-game combo, i or the pad's info button):
    /// drawn over the game's window on Windows; off Windows there is no overlay over another program's window.</summary>
    private void br(string processName, bool first, bool second, bool third, string text)
    {
        FileHelper.h("In-game menu asked: " + processName);
    }

    /// <summary>The random game's list of one system (LaunchFirstMatch): Constants with all its arguments.</summary>
    private void dc(bool fromMenu, int emulator, string primaryFilter, string secondaryFilter, string searchFilter, string secondaryOverride,
        bool refresh, bool forceRebuild, bool skipMostPlayed, bool keepSelection, bool applySettings, bool useCachedList) =>
        Constants(fromMenu, emulator, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, refresh, forceRebuild, skipMostPlayed, keepSelection, applySettings, useCachedList);

    /// <summary>Timer e, each second (c() enables it when [General] AttractModeTimer, AttractState.b in seconds, is above 0):
    /// the idle time AppState.oa counted (a key and a launch set it to 0). Once it reaches AttractModeTimer on an
    /// emulator's game list (view 20) with EmusAttractMode on (AttractState.c; MAME's attract games are MAME's launch), a
    /// random game of the list is launched in attract mode, which LaunchGame ends after AtractModeNewGameTimer minutes or
    /// at a key; the selection is kept. A tick inside a pass of the main loop (which pumps messages) only counts.</summary>
    private void AttractModeTick()
    {
        if (++AppState.oa < AttractState.b || inLoopPass || !AttractState.c || AppState.te != 20 || AppState.op < 1)
        {
            return;
        }
        int selection = AppState.oq;
        inLoopPass = true;
        try
        {
            do
            {
                AppState.oq = Math.Min(AppState.op, 1 + (int)(StringUtil.bd() * AppState.op));
                FileHelper.h("Attract Mode: " + GameList.i[AppState.oq].p);
            } while (LaunchGame(true));
        }
        finally
        {
            inLoopPass = false;
            AppState.oq = selection;
            AppState.oa = 0;
        }
    }
}
