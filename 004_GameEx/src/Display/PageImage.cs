using System;
using System.Drawing;
using SharpDX.Direct3D9;

/// <summary>A width and a height: the size of a texture or of a canvas to create.</summary>
internal sealed class DisplayMode
{
    int width;
    int height;
    // Build B: set while the texture is being filled, so it is not drawn.
    public bool d;

    public int a()
    {
        return width;
    }

    public void a(int width)
    {
        this.width = width;
    }

    public int b()
    {
        return height;
    }

    public void b(int height)
    {
        this.height = height;
    }

    public int Width()
    {
        return width;
    }

    public int Height()
    {
        return height;
    }
}

/// <summary>
/// A texture of the renderer (a theme image, a page or a canvas to draw into) with its size (cnj) and its
/// surface (cod), drawn into the render target of the renderer that made it.
/// </summary>
internal sealed class PageImage : IDisposable
{
    readonly MediaEngine engine;
    readonly Texture texture;
    public readonly DisplayMode cnj = new DisplayMode();
    public readonly Surface cod;

    /// <summary>A blank texture of the canvas' size, which can be drawn into as a render target.</summary>
    public PageImage(DisplayMode size, MediaEngine engine, bool renderTarget, bool managed)
        : this(engine, new Texture(engine.ae(), size.a(), size.b(), 1, renderTarget ? Usage.RenderTarget : Usage.None, Format.A8R8G8B8, managed ? Pool.Managed : Pool.Default))
    {
    }

    /// <summary>The texture of an image file.</summary>
    public PageImage(string fileName, MediaEngine engine)
        : this(engine, Texture.FromFile(engine.ae(), fileName))
    {
    }

    /// <summary>The texture of an image in a stream (a glyph sheet, GlyphSheet).</summary>
    public PageImage(System.IO.Stream stream, MediaEngine engine)
        : this(engine, Texture.FromStream(engine.ae(), stream))
    {
    }

    PageImage(MediaEngine engine, Texture texture)
    {
        this.engine = engine;
        this.texture = texture;
        cod = texture.GetSurfaceLevel(0);
        cnj.a(cod.Description.Width);
        cnj.b(cod.Description.Height);
    }

    /// <summary>Build B's name of the size.</summary>
    public DisplayMode cnl
    {
        get { return cnj; }
    }

    /// <summary>Build B's name of the texture.</summary>
    public Texture cnq
    {
        get { return texture; }
    }

    /// <summary>Build B's name of the surface.</summary>
    public Surface cof
    {
        get { return cod; }
    }

    public DisplayMode Surface
    {
        get { return cnj; }
    }

    /// <summary>The texture's height: where the list begins below a header image (AssetCache.bm).</summary>
    public int x()
    {
        return cnj.b();
    }

    /// <summary>The surface, to draw into this texture (MediaEngine.bu).</summary>
    public Surface aa()
    {
        return cod;
    }

    /// <summary>Draws the source part into the destination rectangle at the alpha given.</summary>
    public void m(RectangleF destination, RectangleF source, int alpha)
    {
        engine.Draw(texture, destination, source, Color.FromArgb(alpha, 255, 255, 255));
    }

    public void Draw(RectangleF destination, RectangleF source, byte alpha)
    {
        m(destination, source, alpha);
    }

    /// <summary>m with a source of fractional pixels (a scrolled part).</summary>
    public void l(RectangleF destination, RectangleF source, int alpha)
    {
        m(destination, source, alpha);
    }

    /// <summary>Draws the source part tinted by the colour (its alpha fades it).</summary>
    public void n(RectangleF destination, RectangleF source, Color tint)
    {
        engine.Draw(texture, destination, source, tint);
    }

    /// <summary>Draws the whole texture into the destination rectangle.</summary>
    public void q(RectangleF destination, byte alpha)
    {
        m(destination, new RectangleF(0, 0, cnj.a(), cnj.b()), alpha);
    }

    /// <summary>Draws the source part tinted by alpha, red, green and blue; the angle turns it about its centre
    /// (the renderer stand-in's sprite draws it unturned).</summary>
    public void p(RectangleF destination, RectangleF source, int alpha, int red, int green, int blue, float angle, bool centred)
    {
        engine.Draw(texture, destination, source, Color.FromArgb(alpha, red, green, blue));
    }

    /// <summary>Begins and ends a sprite batch around effect passes.</summary>
    public void au()
    {
        engine.Sprite.Begin(SpriteFlags.AlphaBlend);
    }

    public void av()
    {
        engine.Sprite.End();
    }

    /// <summary>Releases the texture.</summary>
    // The Unity port's ImageView calls (WeatherOverlay's icon).
    public void ReleaseResources() => y();
    public void DrawRectF(Rectangle destination, byte alpha) => q(destination, alpha);

    public void y()
    {
        texture.Dispose();
    }

    public void Dispose()
    {
        y();
    }
}
