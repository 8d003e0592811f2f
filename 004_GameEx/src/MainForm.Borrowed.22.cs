// Methods labelled for the Daphne launch and the video creation (MainForm.Pending.cs) that the launch of an external
// application and of an emulator's game reach (issue 22), written from their callers. B's letters are A's plus one.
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

    /// <summary>The music stops before a game that doesn't keep it (and before a power call): the BASS libraries are not
    /// shipped, so no stream plays.</summary>
    private void tb()
    {
    }

    private void tc() => tb();

    private void tb(bool musicKept) => ta(musicKept);

    /// <summary>The global escape combo (custominput.ini GLOBALESCAPEKEYCOMBO, build B's ApplyConfiguredKeys): every key of
    /// it held ends the game, the application or the video capture.</summary>
    private bool nv() => ApplyConfiguredKeys();

    private bool nw() => nv();

    /// <summary>The in-game keyboard combo (custominput.ini INGAMEKEYBOARDCOMBO, InputState2.aj): every key of it held
    /// ends the game or the application.</summary>
    private bool oi()
    {
        if (InputState2.aj == null || InputState2.aj.Length == 0)
        {
            return false;
        }
        foreach (int key in InputState2.aj)
        {
            if (InputState.ax(key) == 0)
            {
                return false;
            }
        }
        return true;
    }

    private bool oj() => oi();
}
