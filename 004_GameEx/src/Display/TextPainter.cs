using System;
using System.Collections.Generic;
using System.Drawing;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;

/// <summary>
/// Text in a system font, drawn through the renderer CommandHub.c: the text the theme's glyph images can't
/// show (MainForm's bcq and bct, FontFactory.h).
/// </summary>
internal sealed class TextPainter
{
    readonly System.Drawing.Font font;
    readonly Dictionary<float, SharpDX.Direct3D9.Font> fonts = new Dictionary<float, SharpDX.Direct3D9.Font>();
    MediaEngine engine;

    public TextPainter(System.Drawing.Font font)
    {
        this.font = font;
    }

    /// <summary>The size of the text at scale 1.</summary>
    public SizeF a(string text)
    {
        using (Bitmap bitmap = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            return graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
        }
    }

    public SizeF Measure(string text)
    {
        return a(text);
    }

    /// <summary>Draws the text on one line from x, y, cut at the right edge.</summary>
    public void a(string text, int x, int y, int rightEdge, Color color, float scale)
    {
        Draw(text, new RawRectangle(x, y, rightEdge, y + (int)Math.Ceiling(font.GetHeight() * scale * 2)), FontDrawFlags.Left, color, scale);
    }

    /// <summary>Draws the text on one line from x, y, or ending at x when alignRight is set.</summary>
    public void a(string text, int x, int y, bool alignRight, Color color, float scale)
    {
        int bottom = y + (int)Math.Ceiling(font.GetHeight() * scale * 2);
        if (alignRight)
        {
            Draw(text, new RawRectangle(0, y, x, bottom), FontDrawFlags.Right, color, scale);
        }
        else
        {
            Draw(text, new RawRectangle(x, y, x + (int)Math.Ceiling(a(text).Width * scale) + 4, bottom), FontDrawFlags.Left | FontDrawFlags.NoClip, color, scale);
        }
    }

    /// <summary>The text sized to a row height (times scale), drawn as a(text, x, y, alignRight, ...) unless
    /// measureOnly; returns its width.</summary>
    public int a(string text, int x, int y, int height, bool alignRight, Color color, float scale, bool measureOnly)
    {
        float fit = height * scale / font.GetHeight();
        if (!measureOnly)
        {
            a(text, x, y, alignRight, color, fit);
        }
        return (int)Math.Ceiling(a(text).Width * fit);
    }

    // The port's TextDrawer calls (WeatherOverlay): the text at a height, in white at alpha or in a colour; its width.
    public void a(string text, int x, int y, float height, int alpha) => a(text, x, y, height, false, alpha);
    public int a(string text, int x, int y, float height, bool alignRight, int alpha) => a(text, x, y, height, alignRight, Color.FromArgb(alpha, Color.White));
    public int a(string text, int x, int y, float height, bool alignRight, Color color) => a(text, x, y, (int)height, alignRight, color, 1f, false);

    public void Draw(string text, int x, int y, bool alignRight, Color color, int scale)
    {
        a(text, x, y, alignRight, color, scale);
    }

    void Draw(string text, RawRectangle rectangle, FontDrawFlags flags, Color color, float scale)
    {
        if (CommandHub.c == null)
        {
            return;
        }
        // A new renderer (after a reset of the program) gets its own fonts.
        if (engine != CommandHub.c)
        {
            engine = CommandHub.c;
            fonts.Clear();
        }
        SharpDX.Direct3D9.Font deviceFont;
        if (!fonts.TryGetValue(scale, out deviceFont))
        {
            deviceFont = new SharpDX.Direct3D9.Font(engine.ae(), new System.Drawing.Font(font.FontFamily, font.Size * scale, font.Style, font.Unit));
            fonts[scale] = deviceFont;
        }
        deviceFont.DrawText(engine.Sprite, text, rectangle, flags, new RawColorBGRA(color.B, color.G, color.R, color.A));
    }
}

/// <summary>The text painter for text the glyph images can't show, and how it is written.</summary>
internal static class FontFactory
{
    public static TextPainter h = new TextPainter(new System.Drawing.Font(FontFamily.GenericSansSerif, 20f, GraphicsUnit.Pixel));
    // z: the text is written in capitals; x: build B has run gd() once.
    public static bool z, x;

    public static TextPainter Standard
    {
        get { return h; }
    }
}
