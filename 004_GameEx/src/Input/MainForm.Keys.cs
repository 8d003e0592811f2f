using System.Windows.Forms;

/// <summary>The window's keys and wheel go to the key decoder; the main loop reads them through qe(), and the left mouse
/// button through ny() (InputState2.bw).</summary>
public partial class MainForm : Form
{
    /// <summary>Every key pressed in the window, before a focused child control can take it as a dialog key; the idle time
    /// of attract mode (AppState.oa) starts again.</summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        AppState.oa = 0;
        KeyDecoder.KeyDown(keyData & Keys.KeyCode);
        Launcher.Key((int)(keyData & Keys.KeyCode));
        preprocessedKey = keyData & Keys.KeyCode;
        return base.ProcessCmdKey(ref msg, keyData);
    }

    private Keys preprocessedKey;

    /// <summary>A key that Application.DoEvents dispatches (RunLoop's waits, a game's or application's wait, the players'
    /// and viewers' loops) skips ProcessCmdKey under Mono and reaches the window here (KeyPreview): held in InputState's
    /// table (the waits poll it) and the idle time restarts; one that ProcessCmdKey has taken is not taken twice.</summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        AppState.oa = 0;
        if (e.KeyCode == preprocessedKey)
            preprocessedKey = Keys.None;
        else
            KeyDecoder.KeyDown(e.KeyCode);
        base.OnKeyDown(e);
    }

    /// <summary>Releases reach the window while a child control has the focus only with KeyPreview on.</summary>
    protected override void OnKeyUp(KeyEventArgs e)
    {
        KeyDecoder.KeyUp(e.KeyCode);
        base.OnKeyUp(e);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        KeyDecoder.Wheel(e.Delta);
        base.OnMouseWheel(e);
    }

    /// <summary>The window's left button: held from its press to its release; a press is kept until the pass has read it
    /// (ny), so a click whose release comes before the next pass still counts.</summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
            mouseHeld = mousePressed = true;
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
            mouseHeld = false;
        base.OnMouseUp(e);
    }

    private bool mouseHeld, mousePressed;

    /// <summary>The input of this pass: the next command word into InputState2.bf, the held key's into ch.</summary>
    private void qe()
    {
        KeyDecoder.Poll();
    }

    /// <summary>A key list of custominput.ini (DirectInput scan codes, "n|n|n").</summary>
    private string wd(string keys)
    {
        return KeyDecoder.KeyList(keys);
    }
}
