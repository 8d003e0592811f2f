using System;
using System.Drawing;
using System.Windows.Forms;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;

/// <summary>
/// The renderer: a Direct3D 9 device on the window (CommandHub.c), the sprite that draws the
/// textures, the render target the frame draws into, the screen angle and the fade level.
/// </summary>
internal class MediaEngine : IDisposable
{
    readonly Control window;
    readonly Direct3D direct3D = new Direct3D();
    readonly PresentParameters presentParameters;
    readonly Device device;
    internal readonly Sprite Sprite;
    int angle;
    double fade = 1d;
    // The alpha of the weather card (set before CommandHub.k draws it).
    public int cll = 255;

    /// <summary>A device on the window, with a back buffer of width × height (the window's size when 0).</summary>
    public MediaEngine(Control window, int width, int height, bool windowed, bool vsync, bool softwareVertices, bool multiSample)
    {
        this.window = window;
        presentParameters = new PresentParameters { BackBufferWidth = width, BackBufferHeight = height, Windowed = windowed };
        device = new Device(direct3D, 0, DeviceType.Hardware, window.Handle, softwareVertices ? CreateFlags.SoftwareVertexProcessing : CreateFlags.HardwareVertexProcessing, presentParameters);
        Sprite = new Sprite(device);
    }

    public Device ae()
    {
        return device;
    }

    /// <summary>True while the device can draw.</summary>
    public bool ag()
    {
        return !bp();
    }

    /// <summary>True while the device is lost: its window is minimized.</summary>
    public bool bp()
    {
        return window.IsDisposed || window.ClientSize.Width == 0 || window.ClientSize.Height == 0;
    }

    /// <summary>True once a lost device can be reset.</summary>
    public bool bn()
    {
        return !bp();
    }

    /// <summary>Resets a lost device: a new back buffer.</summary>
    public void bg()
    {
        device.Reset(presentParameters);
    }

    /// <summary>The screen angle: 0, 90 or 270.</summary>
    public int ak()
    {
        return angle;
    }

    public void an(int angle)
    {
        this.angle = angle;
    }

    /// <summary>The fade level, 0 to 1, that scales the alpha of every texture drawn.</summary>
    public void al(double level)
    {
        fade = level;
    }

    public Surface bt()
    {
        return device.GetRenderTarget(0);
    }

    public void bu(Surface target)
    {
        device.SetRenderTarget(0, target);
    }

    /// <summary>Ends the frame and shows it.</summary>
    public void bb()
    {
        device.EndScene();
        device.Present();
    }

    /// <summary>Copies the first texture into the second, scaled to its size (the picture a fade starts from).</summary>
    public void bk(PageImage source, PageImage destination)
    {
        Surface target = bt();
        device.ColorFill(destination.cod, null, new RawColorBGRA(0, 0, 0, 0));
        bu(destination.cod);
        DrawExact(source.cnq, new RectangleF(0, 0, destination.cnj.a(), destination.cnj.b()), new RectangleF(0, 0, source.cnj.a(), source.cnj.b()), Color.White);
        bu(target);
    }

    /// <summary>
    /// The renderer's numbered commands with their flag (o(14, true) before a game's loading screen, n(3, true) when
    /// the start is done, n(9, true) on resuming, n(15/150, false) before an attract-mode game or an unpacked archive,
    /// SetState(6, false) when playback is suspended), at(true) on view 30, Stop before a game. No file holds what
    /// they do and nothing reads back their effect: the renderer stand-in takes them and does nothing.
    /// </summary>
    public void n(int command, bool on)
    {
    }

    public void o(int command, bool on)
    {
    }

    public void SetState(int command, bool on) => n(command, on);

    public void Send(int command, bool on) => o(command, on);

    public void at(bool on)
    {
    }

    public void Stop()
    {
    }

    /// <summary>The turbo mode the launch asks for (it calls TurboBoost when off): the stand-in has none.</summary>
    public bool IsTurboBoostOn()
    {
        return false;
    }

    /// <summary>Releases the device (the program exits on an error).</summary>
    public void bf()
    {
        Dispose();
    }

    /// <summary>Draws the source part of a texture into the destination rectangle of the render target.</summary>
    internal void Draw(Texture texture, RectangleF destination, RectangleF source, Color tint)
    {
        if (source.Width <= 0 || source.Height <= 0 || destination.Width <= 0 || destination.Height <= 0)
        {
            return;
        }
        DrawExact(texture, destination, source, Color.FromArgb((int)Math.Max(0, Math.Min(255, Math.Round(tint.A * fade))), tint));
    }

    void DrawExact(Texture texture, RectangleF destination, RectangleF source, Color tint)
    {
        Sprite.Transform = new RawMatrix { M11 = destination.Width / source.Width, M22 = destination.Height / source.Height, M41 = destination.X, M42 = destination.Y };
        RawRectangle part = new RawRectangle((int)source.Left, (int)source.Top, (int)Math.Ceiling(source.Right), (int)Math.Ceiling(source.Bottom));
        Sprite.Draw(texture, new RawColorBGRA(tint.B, tint.G, tint.R, tint.A), part);
    }

    public void Dispose()
    {
        Sprite.Dispose();
        device.Dispose();
        direct3D.Dispose();
    }
}

/// <summary>The renderer under the Unity port's name (WeatherOverlay's), with that version's letters and its web fetch.</summary>
internal sealed class GraphicsContext : MediaEngine
{
    public GraphicsContext(Control window, int width, int height, bool windowed, bool vsync, bool softwareVertices, bool multiSample)
        : base(window, width, height, windowed, vsync, softwareVertices, multiSample)
    {
    }

    // Set when the weather card draws; nothing reads it.
    public new bool n;
    public bool csx() => ag();
    public int b() => AppState.fd;
    public int c() => AppState.fc;
    /// <summary>The text colour at alpha (times the card's alpha cll).</summary>
    public Color a(byte alpha) => Color.FromArgb(alpha * cll / 255, Color.White);

    public static string a(string url)
    {
        using (var client = new System.Net.WebClient())
            return client.DownloadString(url);
    }
}
