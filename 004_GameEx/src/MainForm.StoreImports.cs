// The theme picker's list and download.
public partial class MainForm
{
    /// <summary>Loads view at once, in this pass (the theme download, view 8788; labelled "the main loop").</summary>
    private void pt(ref int view) => LoadScreen(ref view);
}

// The store imports and the upload, labelled "load and validate emulators" and "the game list of one emulator".
public partial class MainForm
{
    // ValidateEmulators' readable names stand for the one-list loader's um/ul/uh/uj/uk (MainForm.EmulatorGameList.cs, same slots, same
    // order); the launch (MainForm.LaunchGame.cs) runs 1002 as Steam, 1003 as the shortcuts, 1004 as Uplay, 1006 as Epic.
    /// <summary>Slot 1002, Steam in the launch: set up as the launch sets it (ResetSteamEmulator: caption, art folders,
    /// client's folder), then LoadSteamLibrary.</summary>
    private void LoadPcGames(int emulatorIndex)
    {
        ResetSteamEmulator();
        LoadSteamLibrary(emulatorIndex);
    }

    /// <summary>Slot 1003, the shortcuts in the launch: ul.</summary>
    private void LoadSteamGames(int emulatorIndex) => ul(emulatorIndex);

    /// <summary>Slot 1006, Epic in the launch (its bll is the import's epicGames): uj.</summary>
    private void LoadShortcuts(int emulatorIndex) => uj(emulatorIndex);

    /// <summary>ValidateEmulators' upload preparation before UploadWorker: dy, build B's name for it.</summary>
    private void PrepareUpload(int kind) => dy(kind);

    /// <summary>Whether Steam is there to import from (its folder, SteamPath); a missing folder is logged.</summary>
    private bool uh() => FolderThere(SteamFolder(), "Steam");

    /// <summary>An emulator's list is built (the imports' last step). Nothing in the code at hand shows more of it: no twin,
    /// no state it is seen to leave, so it changes nothing.</summary>
    private void bw(int emulatorIndex)
    {
    }
}

// The MCE export, labelled "the main loop"; RebuildAppList is rl's only caller.
public partial class MainForm
{
    /// <summary>RebuildAppList, after the favourites: the shown list (GameList.i, AppState.op) reloaded with the MAME games.</summary>
    private void rl() => hh("", "", "", false, false);
}
