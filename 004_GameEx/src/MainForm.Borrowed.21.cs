// Methods labelled for another issue that the game list of one emulator reaches (issue 21).
public partial class MainForm
{
    /// <summary>
    /// The background of an emulator's list (LoadScreen's views 20 and 2220, the return from a game, RunLoop when bhy
    /// is set), where the other pages load theirs with lf: the theme's emulator background (EmuBak.png).
    /// </summary>
    private void vo()
    {
        AppState.ji = PathConstants.BakSelected.emu;
        lf();
    }
}

// Written by issue 28 on main since this branch began (its MainForm.Borrowed.28.cs and MainForm.Stores.cs, the same
// bodies but ug's): this branch's copies, for ValidateEmulators and the ArcadePC list; drop this block on the merge.
public partial class MainForm
{
    /// <summary>Slot 1002, Steam in the launch: set up as the launch sets it, then LoadSteamLibrary.</summary>
    private void LoadPcGames(int emulatorIndex)
    {
        ResetSteamEmulator();
        LoadSteamLibrary(emulatorIndex);
    }

    /// <summary>Slot 1006, Epic in the launch: uj.</summary>
    private void LoadShortcuts(int emulatorIndex) => uj(emulatorIndex);

    /// <summary>ValidateEmulators' upload preparation before UploadWorker: dy.</summary>
    private void PrepareUpload(int kind) => dy(kind);

    /// <summary>BuildGameMap: whether TeknoParrot is there to list from ([teknoparrot] folder, its userprofiles).</summary>
    private bool ug() => System.IO.Directory.Exists(StringUtil.@as(AppState.IniReader.a("teknoparrot", "folder", "C:\\TeknoParrot") + "\\userprofiles", "\\", FileHelper.caz));
}

// Labelled "the main loop" in MainForm.Pending.cs; a theme with a layout (VERSION 2 or 4) reaches it each pass. Main
// holds it since (MainForm.RunLoopParts.cs, the same empty body): drop this block on the merge.
public partial class MainForm
{
    /// <summary>
    /// The panel under a theme layout (PathConstants.h), as km is for VERSION 3 themes: nothing in the code at hand
    /// shows what it holds or which image it is, so nothing is drawn.
    /// </summary>
    private void ko()
    {
    }
}
