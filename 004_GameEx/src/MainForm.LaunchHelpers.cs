using System;
using System.Windows.Forms;

// Methods of the Daphne launch, the video creation and the game list that the launch of an external
// application and of an emulator's game reach, written from their callers. B's letters are A's plus one.
public partial class MainForm
{
    /// <summary>Before an application starts (false, true, false, false) and after it returns (all false), in try/catch.
    /// Nothing in the code at hand shows what ah does: it has no readable or build-A twin.</summary>
    private void ah(bool first, bool second, bool third, bool fourth)
    {
    }

    /// <summary>Before a launch (true, false) and when the pages are rebuilt (false, true), each after the audio stream is
    /// freed. Nothing in the code at hand shows what ww does beyond that: it has no readable twin.</summary>
    private void ww(bool launch, bool rebuild)
    {
    }

    private void wx(bool launch, bool rebuild) => ww(launch, rebuild);

    /// <summary>The input devices while a game or tool runs: off (false) before it starts, on again (true) after. The
    /// window's key table (InputState) is what the front end reads; nothing is left to switch here.</summary>
    private void ky(bool on)
    {
    }

    /// <summary>The music stops before a game that doesn't keep it (and before a power call, an add-in's launch): the
    /// stream that plays (AppState.dr, the jukebox's track or the radio station) is stopped where it is, as PAUSE stops it.
    /// After the game the music timer f, on again, goes on with the track while AppState.oj is 1, and a station is
    /// opened anew (oo).</summary>
    private void tb()
    {
        if (HandleHelper.hi(AppState.dr) != 0)
            musicPaused = AudioHelper.bo(AppState.dr);
    }

    private void tc() => tb();

    private void tb(bool musicKept) => ta(musicKept);

    /// <summary>The global escape combo (custominput.ini GLOBALESCAPEKEYCOMBO, build B's ApplyConfiguredKeys): every key of
    /// it held ends the game, the application or the video capture.</summary>
    private bool nv() => ApplyConfiguredKeys();

    private bool nw() => nv();

    /// <summary>Media Center started while a game runs ("MCE Launched, exiting emulator"): ends the game (build B's
    /// IsMediaCenterActive, which also holds when the remote asks the game to end).</summary>
    private bool oi() => IsMediaCenterActive();

    private bool oj() => oi();

    /// <summary>Keys sent to the running game (the emulator's SendKeys, the advanced settings' exit keys, the stores'
    /// sendkeys): Windows' SendKeys, waiting for them to be taken when asked. Off Windows no key reaches another
    /// program: the keys are recorded in the log.</summary>
    private void ss(string keys, bool wait)
    {
        if (!HasText(keys))
        {
            return;
        }
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        {
            FileHelper.h("SendKeys (recorded, not sent): " + keys);
        }
        else if (wait)
        {
            SendKeys.SendWait(keys);
        }
        else
        {
            SendKeys.Send(keys);
        }
    }

    /// <summary>The keys read while the launch was being prepared (and after keys were sent to the game) dropped, so that
    /// none of them counts as the user's in the wait.</summary>
    private bool nr() => nx();

    /// <summary>The folder of the emulator's rom paths (RomPath, several split by ';' or '|') that holds the rom file: the
    /// first one when none does.</summary>
    private string dn(string romFile, int emulator)
    {
        string[] folders = (EmulatorRegistry.bf[emulator].RomPath ?? "").Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string folder in folders)
        {
            if (FileHelper.dhm(folder.TrimEnd('\\', '/') + "\\" + romFile))
            {
                return folder.TrimEnd('\\', '/');
            }
        }
        return folders.Length > 0 ? folders[0].TrimEnd('\\', '/') : "";
    }

    /// <summary>After the game (before "Writing Stats"): the snap and video capture of the game ends. Nothing is captured
    /// off Windows, so nothing is left to end.</summary>
    private void bk()
    {
    }

    /// <summary>LaunchGame, before the advanced settings are read (the stores, 1002 to 1006, turn them on after): the
    /// emulator's advanced settings start empty. Their loader (the wait processes, keys and exit options of BsjInfo) is
    /// not in the code at hand, so an emulator has none.</summary>
    private void x(int emulator)
    {
        AdvancedConfigState.bsj = new AdvancedConfigState.BsjInfo();
    }
}
