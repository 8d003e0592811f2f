using System;
using System.IO;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

// The start: the first commit has no Main, constructor, InitializeComponent or timer handler.
internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        // c() appends "\\CONFIG\\..." to the program folder.
        AppState.car = Application.StartupPath.TrimEnd('\\', '/');
        // The artwork download folder: the program's MEDIA folder, unless c() finds the ArtworkDownloadPath it names.
        AppState.cas = AppState.car + "\\MEDIA";
        // The one command-line value c() names: an alternative configuration file ("based upon command line settings").
        foreach (string arg in args)
            if (arg.EndsWith(".ini", StringComparison.OrdinalIgnoreCase))
                AppState.js = Path.GetFullPath(arg);
        Application.Run(new MainForm());
    }
}

public partial class MainForm
{
    private bool inLoopPass;

    public MainForm()
    {
        KeyPreview = true;
        // c() calls p() on a first run and returns false when the start is aborted.
        Load += (sender, args) => { if (!c(false, "", false)) Close(); };
    }

    /// <summary>The missing InitializeComponent: the render surface m, the timers a-f and the overlay controls.</summary>
    private void p()
    {
        SuspendLayout();
        m = new PictureBox { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.Black, SizeMode = PictureBoxSizeMode.StretchImage };
        a = new Timer { Interval = 1 };
        b = new Timer { Interval = 1000 };
        d = new Timer { Interval = 1000 };
        e = new Timer { Interval = 1000 };
        f = new WindowTimer(this) { Interval = 1000 };
        h = new Control { Visible = false };
        j = new Control { Visible = false };
        k = new Control { Visible = false };
        a.Tick += (sender, args) => RunLoopPass();
        f.Tick += (sender, args) => MusicTimerTick();
        e.Tick += (sender, args) => AttractModeTick();
        FormClosing += (sender, args) => { foreach (Timer timer in new[] { a, b, d, e, f }) timer.Enabled = false; CloseProgram(); };
        Controls.AddRange(new[] { h, j, k, m });
        Text = "GameEx";
        ClientSize = new System.Drawing.Size(800, 600);
        BackColor = System.Drawing.Color.Black;
        ResumeLayout(false);
    }

    /// <summary>Timer a drives RunLoop; RunLoop pumps messages (ed), which would let the timer re-enter it. A key pressed
    /// between passes is the pass's command word from its start (qe), as HOME, BACK and the dialog's keys are read before
    /// RunLoop's own qe, and the pass clears the word at its end.</summary>
    private void RunLoopPass()
    {
        if (inLoopPass) return;
        inLoopPass = true;
        try { qe(); RunLoop(); pd(); }
        finally { inLoopPass = false; }
    }
}
