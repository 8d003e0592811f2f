using System;
using System.Diagnostics;

// The MAME launch: the helpers RunGame (MainForm.RunMameGame.cs) calls on its way from the selected game to MAME's
// command line in DATA\runitgame.bat, the wait for MAME and the return to the list. The bezels, the help, the hand-over
// to Daphne and MAME's and AAE's windows are in MainForm.MameGame.cs.
public partial class MainForm
{
    /// <summary>RunGame's wait loops, each pass: the window's messages handled, so the front end stays drawn.</summary>
    private void PlayMetaMergeText() => ed();

    /// <summary>
    /// The help screen RunGame shows before MAME starts (with InputState2.ShowHelpText or a [General] HelpText);
    /// with show clear it is taken down. Its text goes to the loading box's line.
    /// </summary>
    private void DisplayHelpScreen(bool show, bool keep)
    {
        if (!show && !keep)
        {
            AppState.StatusText = "";
        }
    }

    /// <summary>
    /// The emulator a MAME game is handed to instead of MAME: CONFIG\mameemumap.ini [MAP] game=emulator number
    /// (1000 Daphne, 1001 MAME with the game's own command line), 0 (MAME) for a game not mapped.
    /// </summary>
    private int GetAlternateCount(int index)
    {
        string map = AppState.car + "\\CONFIG\\mameemumap.ini";
        return FileHelper.dhm(map) ? new IniFile2(map).a("MAP", GameList.Games[index].Name ?? "", 0) : 0;
    }

    /// <summary>A game's own MAME command line (mameemumap.ini [COMMANDLINE] game=...), for emulator number 1001.</summary>
    private string GetMetaMergeExe(int index) =>
        new IniFile2(AppState.car + "\\CONFIG\\mameemumap.ini").a("COMMANDLINE", GameList.Games[index].Name ?? "", "");

    /// <summary>The batch file's line before MAME's: the prefix RunGame built (blank without one).</summary>
    private object GetBatchPrefix(string prefix, string otherPrefix, bool quoted) => quoted ? "\"" + prefix + "\"" : prefix;

    /// <summary>MAME's line in the batch file: the command line RunGame built, logged as the front end runs it.</summary>
    private string GetMAMEStart(object commandLine, object gameName, bool quoted)
    {
        FileHelper.h("MAME command line: " + commandLine);
        return Convert.ToString(commandLine);
    }

    /// <summary>The batch file's line after MAME's: [General] MAMEEnd, "" without one.</summary>
    private string MAMEEnd() => ConfigReader.a("MAMEEnd", "");

    /// <summary>Before MAME starts: the game becomes the last MAME game played (AppState.io, LASTGAME's page).</summary>
    private void PrepareLaunch(object gameName)
    {
        AppState.io = Convert.ToString(gameName);
        AppState.be.b("INTERNAL", "LastMAMEGame", AppState.io);
    }

    /// <summary>The input DLL's action for the game (Windows' keyboard hooks); off Windows nothing is hooked.</summary>
    private void SetDLLAction(bool starting, string action)
    {
    }

    /// <summary>Visual Pinball's processes left from an earlier launch, closed when all is set.</summary>
    private void Kill_VPX_Processes(bool all)
    {
        if (all)
        {
            foreach (Process process in Process.GetProcessesByName("VPinballX"))
            {
                process.Kill();
            }
        }
    }

    /// <summary>Whether the process MAME's batch file started still runs.</summary>
    private bool ProcessRunning(int processId)
    {
        try
        {
            return !Process.GetProcessById(processId).HasExited;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    /// <summary>"Writing MAME stats": as the emulators' tn, the minutes played added (RunGame counted the play before MAME ran).</summary>
    private void WriteMameStats(DateTime started, object gameName, string description, int emulator, bool attract, bool record) =>
        tn(started, Convert.ToString(gameName), description, emulator, attract, record);

    /// <summary>The keys the game left held, released (KeyDecoder's queue and the command words).</summary>
    private void ProcessKeyBoardCommands() => nx();

    /// <summary>After a game: the list shows the game just played (the last-played list is read anew when shown).</summary>
    private void CheckGameJustPlayedStatus(bool played)
    {
        AppState.io = GameList.Games[AppState.oq].Name ?? AppState.io;
    }

    /// <summary>Back from the game: the launch is over (AppState.mr) and the list fades in again.</summary>
    private void CloseGame()
    {
        FileHelper.h("Returning to GameEx");
        AppState.mr = false;
        LaunchFlags.w = 0d;
        Activate();
    }

    /// <summary>The MAME start helper RunGame ends before and after its control-panel display and once MAME runs
    /// (Windows' window hooks); off Windows there is none to end.</summary>
    private void KillMAMEStart()
    {
    }

    /// <summary>RunGame's wait, each pass: MAME's activity is what MAMEProcessRunning reports (the idle limit).</summary>
    private void CheckMAMEOpenProcessForActivity()
    {
    }

    /// <summary>Whether MAME's process (CoreInfo.MameExecutable) runs: the idle limit's activity.</summary>
    private bool MAMEProcessRunning() =>
        Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(CoreInfo.MameExecutable ?? "")).Length > 0;

    /// <summary>The controls screen asked for through the keyboard hook while MAME runs; off Windows no key is hooked
    /// (the "i" command and the pad's info button still ask).</summary>
    private bool IsControlsRequested() => false;

    /// <summary>The remote's "exitgame" (EmulatorRegistry.m.b, as RunLoop reads it) ends the game, once.</summary>
    private bool CheckExitMessage()
    {
        if (StringCompare.a(StringUtil.aj(EmulatorRegistry.m.b ?? ""), "exitgame", false) != 0)
        {
            return false;
        }
        EmulatorRegistry.m.b = "ignore";
        return true;
    }

    /// <summary>RunGame's wait ends on BACK: the global escape combo held (nv), as the video creation's wait reads it.</summary>
    private bool IsBackRequested() => nv();
}
