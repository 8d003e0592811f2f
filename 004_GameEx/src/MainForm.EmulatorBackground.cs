// Methods labelled for another job that the game list of one emulator reaches.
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
