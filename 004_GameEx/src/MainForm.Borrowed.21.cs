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

// Labelled "Steam / Uplay / GOG / Epic import" in MainForm.Pending.cs; the ArcadePC list (BuildGameMap) needs it.
public partial class MainForm
{
    /// <summary>BuildGameMap: whether TeknoParrot is there to list from ([teknoparrot] folder, its userprofiles).</summary>
    private bool ug() => System.IO.Directory.Exists(StringUtil.@as(AppState.IniReader.a("teknoparrot", "folder", "C:\\TeknoParrot") + "\\userprofiles", "\\", FileHelper.caz));
}

// Labelled "the main loop" in MainForm.Pending.cs; a theme with a layout (VERSION 2 or 4) reaches it each pass.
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
