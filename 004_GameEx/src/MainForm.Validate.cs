using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

// The emulator validation's own steps (ValidateEmulators, MainForm.ValidateEmulators.cs) and the download service thread it starts.
public partial class MainForm : Form
{
    /// <summary>
    /// ValidateEmulators(true): stops what plays while the lists load, as its high score import does in place
    /// (StopPlayback(true), then the renderer's command 6 off, each failure ignored), and says it did, so the
    /// validation ends with ResumePlayback.
    /// </summary>
    private bool SuspendPlayback()
    {
        try
        {
            this.StopPlayback(true);
        }
        catch (Exception)
        {
        }
        try
        {
            CommandHub.CommandSender.SetState(6, false);
        }
        catch (Exception)
        {
        }
        return true;
    }

    /// <summary>
    /// What plays is stopped while the lists load (SuspendPlayback, the high score import): the video the media display
    /// plays, stopped as it stops it for an entry with no art. The flag is the video player's restart
    /// (LibVlcVideoPlayer.StopPlayback); nothing here restarts it.
    /// </summary>
    private void StopPlayback(bool restart)
    {
        if (StringUtil.f(VideoLibrary.c()))
        {
            VideoLibrary.d();
            VideoLibrary.g();
            VideoLibrary.f();
        }
    }

    /// <summary>
    /// The end of a validation that suspended playback: the renderer's command 6, turned off by SuspendPlayback, is
    /// turned on again. Nothing in the code at hand shows a call that restarts what StopPlayback(true) stopped.
    /// </summary>
    private void ResumePlayback()
    {
        try
        {
            CommandHub.CommandSender.SetState(6, true);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Whether the fixed source in the given slot is on: its [Emulator_N] section of CONFIG\GameEx.ini (the section the
    /// imports read the source's exclusions from, Banner.Uplay.cs) is there and its Enabled key (true when missing, as
    /// for the numbered emulators, EmulatorRegistry.Load) is true. The slot's Enabled takes the answer, as
    /// EmulatorRegistry.Load sets it for slots 1 to 799, so the artwork scan sees the source.
    /// </summary>
    private static bool IsFixedSourceEnabled(int slot)
    {
        string section = "Emulator_" + slot.ToString();
        bool enabled = AppState.Settings.dfw(section) >= 0 && BoolParser.Parse(StringUtil.Trim(AppState.Settings.ReadString(section, "Enabled", "True")));
        if (slot <= StringUtil.UBound(EmulatorRegistry.Emulators))
        {
            EmulatorRegistry.Emulators[slot].Enabled = enabled;
        }
        return enabled;
    }

    /// <summary>Slot 1002 (LoadPcGames), Steam in the launch.</summary>
    private bool IsPcGamesEnabled() => IsFixedSourceEnabled(1002);

    /// <summary>Slot 1003 (LoadSteamGames), the shortcuts in the launch.</summary>
    private bool IsSteamEnabled() => IsFixedSourceEnabled(1003);

    /// <summary>Slot 1004 (LoadEpicGames), Uplay in the launch.</summary>
    private bool IsEpicEnabled() => IsFixedSourceEnabled(1004);

    /// <summary>The ArcadePC games (slot 1005, LoadArcadePcGames).</summary>
    private bool IsArcadePcEnabled() => IsFixedSourceEnabled(1005);

    /// <summary>Slot 1006 (LoadShortcuts), Epic in the launch.</summary>
    private bool IsShortcutsEnabled() => IsFixedSourceEnabled(1006);

    /// <summary>
    /// ValidateEmulators, once the fixed sources are loaded. Nothing in the code at hand shows what this refresh does
    /// or what its flag means: no other caller, no twin in either build and no state it is seen to leave, so it
    /// changes nothing.
    /// </summary>
    private void RefreshEmulatorList(bool arg0)
    {
    }

    /// <summary>
    /// The download service thread (ValidateEmulators): the artwork scan (RunArtworkScan, which checks
    /// EnableDownloadService and the service's account itself, and finds the files to fetch), with the download queue
    /// (RunDownloadQueue, "url|||path" entries) beside it on its own thread. The queue is closed when the scan ends,
    /// so the downloader takes what is left and stops; with nothing queued both end at once.
    /// </summary>
    private void DownloadServiceWorker()
    {
        try
        {
            this.downloadQueue = new ArrayList();
            this.downloadQueueDone = false;
            Thread queueThread = new Thread(new ThreadStart(this.RunDownloadQueue));
            queueThread.IsBackground = true;
            queueThread.Priority = ThreadPriority.BelowNormal;
            queueThread.Start();
            this.RunArtworkScan();
        }
        catch (Exception ex)
        {
            FileHelper.Log(ex.Message);
        }
        this.downloadQueueDone = true;
    }
}
