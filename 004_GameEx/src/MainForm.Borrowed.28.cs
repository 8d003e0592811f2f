// Written for issue 28 (the theme picker's list and download), labelled for other jobs in MainForm.Pending.cs.
public partial class MainForm
{
    /// <summary>Loads view at once, in this pass (the theme download, view 8788; labelled "the main loop").</summary>
    private void pt(ref int view) => LoadScreen(ref view);
}

// Written for issue 28 (the Steam import), labelled "load and validate emulators" and "the game list of one emulator".
public partial class MainForm
{
    /// <summary>ValidateEmulators' Steam slot (1003): LoadSteamLibrary, build B's readable name.</summary>
    private void LoadSteamGames(int emulatorIndex) => LoadSteamLibrary(emulatorIndex);

    /// <summary>Whether Steam is there to import from (its folder, SteamPath); a missing folder is logged.</summary>
    private bool uh()
    {
        string steam = SteamFolder();
        if (StringCompare.a(steam, "", false) != 0 && System.IO.Directory.Exists(steam))
            return true;
        FileHelper.h("Steam not found: " + steam);
        return false;
    }

    /// <summary>An emulator's list is built (the imports' last step). Nothing in the code at hand shows more of it: no twin,
    /// no state it is seen to leave, so it changes nothing.</summary>
    private void bw(int emulatorIndex)
    {
    }
}

// Written for issue 28 (the MCE export), labelled "the main loop"; RebuildAppList is rl's only caller.
public partial class MainForm
{
    /// <summary>RebuildAppList, after the favourites: the shown list (GameList.i, AppState.op) reloaded with the MAME games.</summary>
    private void rl() => hh("", "", "", false, false);
}
