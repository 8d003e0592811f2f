using System;
using System.Windows.Forms;

// MainForm methods of the input while a game runs (the global keyboard hook, the mapping profiles of
// CONFIG\mameemumap.ini), of the random game's page (view 700) and of the grid view, written from their callers and
// their build-B twins (B's letters are A's plus one).
public partial class MainForm
{
    /// <summary>A mameemumap.ini mapping (MAPROMS, MAPDRIVER, MAPPROPERTIES) that names a profile: text, where a number
    /// names the emulator the game is handed to (GetMapIndex reads that number next).</summary>
    private bool dq(string mapping) => HasText(mapping) && !StringUtil.az(StringUtil.ba(mapping));

    /// <summary>The profile's text of a mapping.</summary>
    private string dp(object mapping) => StringUtil.ba(Convert.ToString(mapping));

    /// <summary>The global keyboard hook (AppState.rf, which LaunchGame starts while a game runs with the emulator's advanced
    /// key settings): a mouse event changes nothing the wait reads.</summary>
    private void z(object sender, MouseEventArgs e)
    {
    }

    /// <summary>The hook's key down: the key goes into the key table the wait polls (its exit keys), as the window's own
    /// keys do.</summary>
    private void aa(object sender, KeyEventArgs e) => KeyDecoder.KeyDown(e.KeyCode);

    /// <summary>The hook's typed character: the key down and up carry the key, nothing more is read.</summary>
    private void ab(object sender, KeyPressEventArgs e)
    {
    }

    /// <summary>The hook's key up: the key is released in the key table.</summary>
    private void ac(object sender, KeyEventArgs e) => KeyDecoder.KeyUp(e.KeyCode);

    /// <summary>The list drawn as the grid view (DisplayImageList, AppState.si) in place of its rows: build B's
    /// UpdateEmulator makes the grid (AppState.bx) and draws it.</summary>
    private void nm() => UpdateEmulator();

    /// <summary>B's name of nl (ApplyInitialState).</summary>
    private void nm(bool value, bool flag) => nl(value, flag);

    /// <summary>The name of a process of the list LaunchGame walks to close the game: "" once it has ended (Mono, unlike
    /// Windows, reads the name anew and throws for a process that has ended since the list was taken, as the game's own
    /// launcher processes do when the game is closed).</summary>
    private static string ProcessNameOf(System.Diagnostics.Process process)
    {
        try
        {
            return process.ProcessName;
        }
        catch (InvalidOperationException)
        {
            return "";
        }
    }

    /// <summary>The random game's page (view 700, the start menu's Random): build B's LaunchFirstMatch picks a game of
    /// every enabled system and MAME and launches it.</summary>
    private void oy() => LaunchFirstMatch();
}
