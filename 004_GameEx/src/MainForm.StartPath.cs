using System.Drawing;
using System.Windows.Forms;

// MainForm methods of the start path (c, RunLoop, the start page), written from their callers.
public partial class MainForm
{
    /// <summary>c() ("Getting Original Screen Size"): the desktop's size, to which the resolution falls back (AppState.md, me).</summary>
    private void wg()
    {
        System.Drawing.Rectangle bounds = Screen.PrimaryScreen.Bounds;
        AppState.md = bounds.Width;
        AppState.me = bounds.Height;
    }

    /// <summary>c() and BuildMenu: the start page is the custom menu of CONFIG\CustomMenu.ini.</summary>
    private bool qm() => IsCustomMenuEnabled();

    /// <summary>BuildMenu hands the start page to the custom menu's page.</summary>
    private void qn(int menuId) => LoadMenuPage(menuId);

    /// <summary>
    /// Shows (true) or hides (false) the taskbar while the full-screen window has the focus; bgj is set while it is hidden.
    /// The taskbar is Windows' own window: elsewhere only the state is kept.
    /// </summary>
    private void nb(bool show)
    {
        bgj = !show;
    }

    /// <summary>The loading state on: RunLoop draws the loading screen once it has lasted a second (bhu since bhr).</summary>
    private void ll()
    {
        bhr = cm();
        bhu = true;
        bhv = true;
    }

    /// <summary>The loading state off.</summary>
    private void lo()
    {
        bhu = false;
    }

    /// <summary>
    /// c() ("Initialising Direct3D"): creates the renderer on the form itself (c() hides the picture box m), with a back
    /// buffer of the chosen resolution, windowed when AppState.jc, waiting for the vertical sync unless NoWaitVSync,
    /// and loads the theme's images into its textures.
    /// </summary>
    private void js(bool softwareVertices, bool reinitialise, bool multiSample)
    {
        if (CommandHub.c != null)
        {
            CommandHub.c.Dispose();
        }
        CommandHub.c = new GraphicsContext(this, AppState.fd, AppState.fc, AppState.jc, !Options.c, softwareVertices, multiSample);
        // The frame rate RunLoop paces its passes to: the display's refresh rate (the renderer stand-in presents at 60 Hz).
        AppState.cg = 60d;
        AssetCache.LoadTheme(AppState.car + PathConstants.c);
        // The list canvas (AssetCache.f): a render target of the screen's size, which DrawOverlay draws the list into.
        DisplayMode canvasSize = new DisplayMode();
        canvasSize.a(AppState.fd);
        canvasSize.b(AppState.fc);
        AssetCache.a(ref AssetCache.f);
        AssetCache.f = new PageImage(canvasSize, CommandHub.c, true, false);
        LoadGlyphSheets();
        // The background shown went with the old renderer: lf loads it again (on a restart, from the theme chosen).
        AppState.jj = PathConstants.BakSelected.notselected;
        // So did the back buffer the list's drawing saved (bt) to draw into again: taken anew from this renderer.
        AssetCache.j = null;
        // The weather page's card on this renderer (its icon is a texture): [Weather] Code, Metric, the icons in MEDIA\WEATHER.
        CommandHub.k?.ReleaseIcon();
        CommandHub.k = new WeatherOverlay((GraphicsContext)CommandHub.c, AppState.be.a("Weather", "Code", "London"), FontFactory.h, BoolParser.dgx(AppState.be.a("Weather", "Metric", "True")), AppState.car + "\\MEDIA\\WEATHER\\");
    }

    /// <summary>Shows a view: AppState.te becomes view and the change begins (state 16, as HOME begins it): RefreshListView
    /// fades the list out, records the view left in the back history and loads the new one (the start: iq(8, false, false, false)).</summary>
    private void iq(int view, bool first, bool second, bool third)
    {
        AppState.te = view;
        AppState.nf = 16;
        AppState.tk = false;
        AppState.tm = false;
        AppState.tn = false;
    }

    /// <summary>The game list of one emulator (the menu's pick, or each emulator checked at start): Constants with no filters.</summary>
    private void da(bool fromMenu, int emulatorId)
    {
        Constants(fromMenu, emulatorId, "", "", "", "");
    }

    /// <summary>Begins a frame: the render target cleared to black, the scene begun, the theme's background of the selection
    /// (lf) drawn (the loading screen and RunLoop's pass).</summary>
    private void ka(bool loadingScreen, bool second, bool third)
    {
        if (CommandHub.c == null || !CommandHub.c.ag())
        {
            return;
        }
        SharpDX.Direct3D9.Device device = CommandHub.c.ae();
        device.Clear(SharpDX.Direct3D9.ClearFlags.Target | SharpDX.Direct3D9.ClearFlags.ZBuffer, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 255), 1f, 0);
        device.BeginScene();
        if (AssetCache.Background != null)
        {
            AssetCache.Background.q(new System.Drawing.RectangleF(0, 0, AppState.fd, AppState.fc), 255);
        }
    }

    /// <summary>Ends the frame and shows it, while the device can draw (the loading screen's frame; c() on a restart).</summary>
    private void kv(bool present, bool second, bool third)
    {
        if (CommandHub.c != null && CommandHub.c.ag())
        {
            CommandHub.c.bb();
        }
    }

    /// <summary>The end of RunLoop's pass: the frame is shown.</summary>
    private void tf(bool first, bool second, bool third, bool fourth)
    {
        kv(true, false, false);
    }

    /// <summary>The list's twin of the grid's CommitSelectionState: called with each move of the selection.</summary>
    private void qr() => CommitSelectionState();

    /// <summary>Whether this window has the focus (RunLoop hides the taskbar, draws the menu and takes the mouse only then).</summary>
    private bool mo() => ContainsFocus || Form.ActiveForm == this;

    /// <summary>
    /// Sorts the list just built (GameList.i from slot 1 to its last filled entry) by title: the emulators of the start
    /// page ("SortEmulators"), an emulator's games, a folder's items. Entries added after the call keep their place.
    /// </summary>
    private void hs()
    {
        int last = StringUtil.bl(GameList.i);
        while (last > 0 && string.IsNullOrEmpty(GameList.i[last].e) && string.IsNullOrEmpty(GameList.i[last].d))
        {
            last--;
        }
        if (last < 2)
        {
            return;
        }
        GameList.GameEntry[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(
            System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(GameList.i, 1), last),
            entry => entry.e ?? "", System.StringComparer.CurrentCultureIgnoreCase));
        System.Array.Copy(sorted, 0, GameList.i, 1, last);
    }

    /// <summary>The text painters: whether the text holds characters the theme's bitmap font lacks, so the system font draws it.</summary>
    private bool ut(string text) => HasNonAsciiChars(text);

    private bool NeedsSystemFont(string text) => ut(text);

    /// <summary>
    /// The loading screen's box and strip at the given scale (2 above 2400 pixels): the rectangle scaled about the
    /// screen's centre, so the strip stays inside its box.
    /// </summary>
    private System.Drawing.RectangleF vw(System.Drawing.RectangleF area, double scale)
    {
        double centreX = AppState.fd / 2d;
        double centreY = AppState.fc / 2d;
        return new System.Drawing.RectangleF((float)(centreX + (area.X - centreX) * scale), (float)(centreY + (area.Y - centreY) * scale),
            (float)(area.Width * scale), (float)(area.Height * scale));
    }

    /// <summary>The bitmap fonts of the text painters (GlyphSheet), made again with each renderer.</summary>
    private void LoadGlyphSheets()
    {
        float height = GlyphSheet.Height();
        FontStyle generalStyle = (FontStyle)ConfigReader.a("FontStyle", 1);
        FontStyle titleStyle = (FontStyle)ConfigReader.a("TitleFontStyle", 0);
        foreach (PageImage sheet in new[] { DisplayConfig.bv, DisplayConfig.bp, DisplayConfig.bq })
        {
            PageImage released = sheet;
            AssetCache.a(ref released);
        }
        using (Bitmap list = GlyphSheet.Build(ControlSettings.w, height, generalStyle, ScrollState.v))
            DisplayConfig.bv = GlyphSheet.Texture(list);
        using (Bitmap plain = GlyphSheet.Build(ControlSettings.w, height * 0.75f, generalStyle, ScrollState.u))
            DisplayConfig.bp = GlyphSheet.Texture(plain);
        using (Bitmap title = GlyphSheet.Build(ControlSettings.k, height, titleStyle, avc))
            DisplayConfig.bq = GlyphSheet.Texture(title);
        aus?.Dispose();
        aus = GlyphSheet.Build(ControlSettings.k, height, titleStyle, avd);
        GlyphSheet.Build(ControlSettings.w, height * 0.75f, generalStyle, avb).Dispose();
        for (int code = 0; code < avc.Length; code++)
        {
            LaunchFlags.u[code].Width = avc[code].Width;
            LaunchFlags.u[code].Height = avc[code].Height;
            LaunchFlags.v[code].Width = ScrollState.u[code].Width;
            LaunchFlags.v[code].Height = ScrollState.u[code].Height;
        }
    }

    /// <summary>
    /// A list caption (DrawOverlay's rows and position counter): the text in the list font at the alpha given, its
    /// letters spread by spacing, as DrawTextWidth draws it. Every caller passes false and -1 for the fourth and
    /// sixth values and draws (the last false), so they change nothing here.
    /// </summary>
    private void vc(int x, int y, string text, bool fourth, int spacing, int sixth, int alpha, bool measureOnly)
    {
        DrawTextWidth(x, y, text, spacing, (byte)alpha, measureOnly);
    }

    /// <summary>
    /// One step of the fade before a view change or the exit: the list's fade level w falls by its step, and once it
    /// is out the fade is done (tn). RefreshListView calls it while tn is clear and loads the new view after; the
    /// exit path calls it twice a pass and closes the window once tn is set.
    /// </summary>
    private void kh()
    {
        LaunchFlags.w -= LaunchFlags.z;
        if (LaunchFlags.w <= 0d)
        {
            LaunchFlags.w = 0d;
            AppState.tn = true;
        }
    }

    /// <summary>
    /// One step of the fade back in after a view change, kh's other half: the fade level w rises by its step, and once
    /// it is full the change is done (tm), and RefreshListView hands over to state 5.
    /// </summary>
    private void ki()
    {
        LaunchFlags.w += LaunchFlags.z;
        if (LaunchFlags.w >= 1d)
        {
            LaunchFlags.w = 1d;
            AppState.tm = true;
        }
    }

    /// <summary>Run once, on the first view other than the start page (RefreshListView, FontFactory.x); not known from its callers.</summary>
    private void gd()
    {
    }

    /// <summary>
    /// The worker's job (StartWorker, RefreshListView's rebuild that is not forced; previousView is the view left): the
    /// loading state on (RunLoop waits and shows the loading screen, RefreshListView waits on bhw), the view te loaded,
    /// the loading state off, after which RunLoop ends going back and redraws.
    /// </summary>
    private void DoWork(ref object previousView)
    {
        ll();
        try
        {
            pw(ref AppState.te);
        }
        finally
        {
            lo();
        }
    }

    /// <summary>
    /// The list shown, kept for the next start's "resume last status" (RefreshListView, beside the LastStatus keys; the
    /// start reads it back with ir): one line an entry, its name, caption, tag and emulator, tab-separated.
    /// </summary>
    private void it(object path)
    {
        string[] lines = new string[AppState.op];
        for (int i = 1; i <= AppState.op && i <= StringUtil.bl(GameList.i); i++)
            lines[i - 1] = GameList.i[i].d + "\t" + GameList.i[i].e + "\t" + GameList.i[i].p + "\t" + GameList.i[i].u;
        System.IO.File.WriteAllLines(path.ToString(), lines);
    }
}
