using System;
using System.Diagnostics;
using System.Windows.Forms;

// MainForm methods the start (c), the start page and RunLoop's pass reach, written from their callers.
public partial class MainForm
{
    /// <summary>
    /// c(), first thing of a first start, before any line is logged ("Opening Configuration File" is the first): the
    /// log goes to the program's log folder (where ShowLog reads log\log.txt), emptied for this run.
    /// </summary>
    private void ao()
    {
        AppState.LogDirectory = AppState.car + "\\log\\";
        FileLogHelper.ResetLogFiles();
    }

    /// <summary>
    /// The upload's preparation (build B's PrepareUpload, aligned with it): c() calls it with 0, RunLoop with 5 before
    /// it starts the upload thread. What it hands on goes to the online service, whose sender is not in this program
    /// (EmulatorRegistry.Online.cs), so nothing is kept.
    /// </summary>
    private void dy(int kind)
    {
    }

    /// <summary>c(), first start, after the configuration is read: no step of the start is left to it here.</summary>
    private void wk()
    {
    }

    /// <summary>
    /// The startup thread (ato, started by c() with AppState.hl): the message goes to the log, then the update check. RunLoop's update
    /// check waits for the thread to end.
    /// </summary>
    private void ap()
    {
        string message = AppState.hl;
        if (StringCompare.a(message, "", false) != 0)
        {
            FileHelper.h(message);
        }
        FetchUpdateConfig();
    }

    /// <summary>c(), first start, not in the background mode, before the applications to launch on start: nothing is left to it.</summary>
    private void rq()
    {
    }

    /// <summary>
    /// The HideOS thread (c(), full screen): HideOS.exe of the program folder covers the desktop while the front-end
    /// starts; the thread ends once its window is up (c() waits for it, then mt() brings this window in front).
    /// HideOS.exe is a Windows program: elsewhere (and under Wine) it is not started.
    /// </summary>
    private void mr()
    {
        if (Converter.IsUnixLike() || BoolParser.h())
        {
            return;
        }
        string hideOs = AppState.car + "\\HideOS.exe";
        if (!FileHelper.dhm(hideOs))
        {
            FileHelper.h("Cannot find " + hideOs);
            return;
        }
        try
        {
            Process process = Process.Start(new ProcessStartInfo(hideOs) { WorkingDirectory = AppState.car });
            if (process != null)
            {
                process.WaitForInputIdle(5000);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>c(), after the HideOS thread has ended: this window in front of HideOS's (SetForegroundWindow does nothing off Windows).</summary>
    private void mt()
    {
        try
        {
            BringToFront();
            Activate();
            StringUtil.i(Handle);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>c(), after the general font's name is read (ControlSettings.w): nothing is left to it; c() checks the font itself.</summary>
    private void fv()
    {
    }

    /// <summary>c() (first start) and the launch of a game: nothing is left to it here.</summary>
    private void sy()
    {
    }

    /// <summary>c(), after the intro's settings (SkipIntro): nothing is left to it here.</summary>
    private void mm()
    {
    }

    /// <summary>
    /// c() ("Initializing MCE Remote"): the Media Center remote's buttons reach the window as Windows raw input,
    /// which this program has no handler for; elsewhere there is no such remote. Nothing is registered.
    /// </summary>
    private void se()
    {
    }

    /// <summary>
    /// BuildMenu (start page, with AppState.hy emulators): whether the emulators page has an emulator to show, one
    /// enabled outside the game groups shown on the start page (a group with j set stands on the emulators page).
    /// </summary>
    private bool dh()
    {
        int last = StringUtil.bl(EmulatorRegistry.bf);
        for (int emu = 1; emu <= last; emu++)
        {
            if (!EmulatorRegistry.bf[emu].af)
            {
                continue;
            }
            int group = EmulatorRegistry.bf[emu].ag;
            if (group <= 0 || EmulatorRegistry.bg == null || group > StringUtil.bl(EmulatorRegistry.bg))
            {
                return true;
            }
            if (!EmulatorRegistry.bg[group].a || EmulatorRegistry.bg[group].j)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>The mouse pointer's x on the screen (c(), the return from a game and UpdateLayout turn it into form coordinates).</summary>
    private int nz() => Cursor.Position.X;

    /// <summary>The mouse pointer's y on the screen.</summary>
    private int oa() => Cursor.Position.Y;

    /// <summary>RunLoop's pass (after the pads are read and the window's focus and device are checked): the mouse's left
    /// button into InputState2.bw (1 while held, or pressed since the last pass), which the caption row's click reads.</summary>
    private void ny()
    {
        InputState2.bw = mouseHeld || mousePressed ? 1 : 0;
        mousePressed = false;
    }
}
