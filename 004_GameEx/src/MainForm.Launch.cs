using System;
using System.Windows.Forms;

// MainForm methods of the launches (an emulator's game, an external application), the return from them and the
// power entries, written from their callers: build A's LaunchGame(bool) (MainForm.16.cs) and build B's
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

    /// <summary>Each pass of the wait for a game or an application: the plug-ins' timer event and the commands they queue.</summary>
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

    /// <summary>HandleSelection's RECORDVIDEO entry and the application's wait 7.5 s after a ShowDesktop launch. Nothing
    /// in the code at hand shows what mv does: it has no readable twin, and nothing reads state after it.</summary>
    private void mv()
    {
    }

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

    /// <summary>The program closes (FormClosing): the plug-ins get App_Exit and are disposed, and the power entry
    /// chosen (B's AppState.bj: 1 Turn Off, 2 Log Off, 3 Restart) is carried out.</summary>
    private void CloseProgram()
    {
        Launcher.Exit();
        if (AppState.bj > 0)
        {
            ExternalLauncher.b(AppState.bj);
        }
    }
}

public partial class MainForm
{
    /// <summary>"Initialising Audio" after a game (true: the music played on through it; false: it was stopped): the
    /// BASS libraries are not shipped, so no stream is opened again.</summary>
    private void ta(bool musicKept)
    {
    }
}

public partial class MainForm
{
    /// <summary>LoadScreen's selection of a list that is gone back to (BACK, or the return from a game to the list it was
    /// started from): the row and top row kept in the back history (A's px; pw is the selection of a new list).</summary>
    private void px() => SyncSelectionFromTrack();
}
