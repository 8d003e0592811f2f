// Methods of other jobs that the music jobs reach: oo ("launch a game via an
// emulator") and PlayMusic ("launch a MAME game") play a station after a game as they do from the radio page, sb
// ("launch an external app") is the radio's loader thread, its one caller, fj ("the start (c)") tells the start
// whether [General] MusicPlayList is there, and li ("launch a Daphne game") shows the CD rip's progress.
// The navigation reaches qq ("act on selection", the grid's keys) and the launch list's panels kl and kg ("the
// main loop").
public partial class MainForm
{
    /// <summary>Plays a station or a file (view 135, the start's last station, after a game): OpenMediaFile.</summary>
    private void oo(string url, bool play, bool keepTitle) => OpenMediaFile(url, play, keepTitle);

    private void PlayMusic(string url, bool play, bool keepTitle) => OpenMediaFile(url, play, keepTitle);

    /// <summary>OpenMediaFile's thread ([General] LoadRadioOnThread, on by default): opens FallbackCommands.a as a
    /// URL stream, else as a file, and plays it when FallbackCommands.b asks; a station that does not open is let go.</summary>
    private void sb()
    {
        string path = FallbackCommands.a;
        HandleHelper.bb(ref AppState.dr);
        AppState.dr = HandleHelper.gj(ref path, 0, 0, null, 0);
        if (AppState.dr == 0)
            AppState.dr = HandleHelper.ce(HandleHelper.OpenSource.a, ref path, 0L, 0L, HandleHelper.OpenFlags.a);
        if (AppState.dr == 0)
        {
            FallbackCommands.e = "";
            FallbackCommands.f = "";
            return;
        }
        if (FallbackCommands.b)
            HandleHelper.ho(AppState.dr, 0);
        AppState.iq.c = FallbackCommands.e;
        AppState.iq.f = "";
        AppState.iq.g = "";
    }

    /// <summary>Whether the play list the start loads ([General] MusicPlayList) is there: a file (true) or a folder.</summary>
    private bool fj(string path, bool file)
    {
        string name = path;
        return file ? FileUtil.bc(ref name) : FileUtil.t(ref name);
    }

    /// <summary>A message on the loading box (a game's launch, the CD rip's progress): its caption, two lines and a
    /// note (the rip's "unregistered" warning). The last flag is not read.</summary>
    private void li(string note, string caption, string line1, string line2, bool progress)
    {
        AppState.qr = caption;
        AppState.qs = line1;
        AppState.qt = line2;
        AppState.qu = note;
    }
}
