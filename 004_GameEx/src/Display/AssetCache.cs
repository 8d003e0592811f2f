using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SharpDX.Direct3D9;

/// <summary>
/// The renderer's textures: theme images, icons, the list canvas (f) and the showcase pages, loaded once per
/// file through the renderer CommandHub.c, and released through a.
/// </summary>
internal partial class AssetCache
{
    static readonly Dictionary<string, PageImage> loaded = new Dictionary<string, PageImage>(StringComparer.OrdinalIgnoreCase);

    // The loading screen (ag the box, ah its scrolling strip), the list canvas f and the screen's own
    // render target j (kept to draw into again after drawing into a texture).
    public static PageImage ab, ae, af, ag, ah, ai, ao, ep, x, z, f, l, m, n, o, p, q, r, s;
    public static Surface j;
    // The showcase: the snap dy, its backdrop dz, frame ea, logo eb, glow ec, and the two pages eg/ej
    // (eh/ek, el, eo their other halves); em/en: the page was made turned.
    public static PageImage dy, dz, ea, eb, ec, eg, eh, ej, ek, el, eo;
    public static bool em, en;
    // The list's icons and highlight bars.
    public static PageImage az, ba, bb, bc, bd, be, bf, bg, bh, bi, bj, bk, bl, cbm, cc, cd, ch, ci, ct, cu;
    public static PageImage cv, cw, cx, cy, cz, da, db, dc, dd, de, df, dg, dh, di, dj, dk, dl, dm, dn, dp, dq, dr, ds, dt, du, dw, dx;
    // The scroll step of ai's strip (aj) and its pause (ak).
    public static int aj, ak;
    // Raised when the list could not be drawn this pass, so it is drawn at the next.
    public static bool d;
    // The painter that draws textures into the render target, and the flags it is given.
    public static SurfacePainter es = new SurfacePainter();
    public static int ev;
    // The header image above the list (its height, x(), is where the list and its caption begin while AppState.ea
    // is set), the side panel that slides open (PanelImage), and the theme's extra images (aq, emptied when no theme
    // is chosen).
    public static PageImage bm;
    public static PageImage PanelImage { get => ao; set => ao = value; }
    public static PageImage[] aq = new PageImage[0];
    // The effects handed to the painter's blits (c() clears its colour a at start).
    public static BlitEffects v = new BlitEffects();

    public static SurfacePainter Painter
    {
        get { return es; }
    }

    /// <summary>The texture of the image file, loaded once while it is not released.</summary>
    public static PageImage Load(string fileName)
    {
        string key = Path.GetFullPath(fileName);
        PageImage image;
        if (!loaded.TryGetValue(key, out image))
        {
            image = new PageImage(key, CommandHub.c);
            loaded[key] = image;
        }
        return image;
    }

    /// <summary>Releases the texture of the slot and empties the slot.</summary>
    public static void a(ref PageImage image)
    {
        if (image == null)
        {
            return;
        }
        foreach (KeyValuePair<string, PageImage> entry in loaded)
        {
            if (entry.Value == image)
            {
                loaded.Remove(entry.Key);
                break;
            }
        }
        image.y();
        image = null;
    }

    public static void Release(ref PageImage image)
    {
        a(ref image);
    }
}

/// <summary>Build B's name of AssetCache, with the members only build B names.</summary>
internal sealed class DisplayConfig : AssetCache
{
    // Locks around the showcase pages eg/eh (cbn) and ej/ek (c), which a loader thread fills.
    public static readonly object cbn = new object();
    public static readonly object c = new object();
    public static PageImage al, bp, bq, bv, bx, by, bz, ca, cb;
    public static int ew;
    // The rotating 3-D model (RenderScene): its mesh, materials, textures and each texture's kind. Nothing in the
    // program loads a model, so the scene is not drawn.
    public enum adb { a, b }
    public static SlimDX4.Direct3D9.Mesh g;
    public static SlimDX4.Direct3D9.Material[] h;
    public static SlimDX4.Direct3D9.Texture[] i;
    public static adb[] e;
}

/// <summary>The effects of a blit (AssetCache.v): its fill colour a.</summary>
internal sealed class BlitEffects
{
    public int a;
}

/// <summary>Draws textures into the renderer's current render target (the DirectDraw-style blits).</summary>
internal sealed class SurfacePainter
{
    /// <summary>The size of the render target.</summary>
    public DisplayMode cnj
    {
        get
        {
            DisplayMode size = new DisplayMode();
            size.a(CommandHub.c.bt().Description.Width);
            size.b(CommandHub.c.bt().Description.Height);
            return size;
        }
    }

    /// <summary>Draws the source part of the texture into the destination rectangle.</summary>
    public void aj(Rectangle destination, PageImage image, Rectangle source, int flags)
    {
        image.m(destination, source, 255);
    }

    /// <summary>Draws the whole texture into the destination rectangle.</summary>
    public void ai(Rectangle destination, PageImage image, int flags)
    {
        image.q(destination, 255);
    }

    /// <summary>Draws the source part of the texture into the destination rectangle with the effects given (a box
    /// behind a text).</summary>
    public void ah(Rectangle destination, PageImage image, Rectangle source, int flags, BlitEffects effects)
    {
        image.m(destination, source, 255);
    }

    /// <summary>Draws the source part of the texture unscaled at x, y.</summary>
    public void ak(int x, int y, PageImage image, Rectangle source, int flags)
    {
        image.m(new Rectangle(x, y, source.Width, source.Height), source, 255);
    }
}

/// <summary>The renderer (c; CommandSender in some files) and what draws through it.</summary>
internal class CommandHub
{
    public static MediaEngine c;
    // A second renderer: nothing in the program creates one, so the frame always draws through c.
    public static object a;
    // Set when the snap is drawn inside the passes of the effect g; nothing in the program sets it or makes g.
    public static bool h;
    public static SharpDX.Direct3D9.Effect g;
    // The list's album view (AppState.sj), made with the class.
    public static AlbumView j = new AlbumView();
    // The weather page's card (view 1170; the menus list the page while it exists), made with the renderer (js).
    public static WeatherOverlay k;

    public static MediaEngine CommandSender
    {
        get { return c; }
        set { c = value; }
    }
}

/// <summary>
/// The list's album view (AppState.sj): the list hands it the drawing of its rows (a), aa asks it to start again
/// (the view is left or the graphics made anew), and build B's d and e that the selection moved by a page. No file
/// holds its drawing: a plain stand-in of that part of the renderer, which draws nothing.
/// </summary>
internal sealed class AlbumView
{
    public bool aa, d, e;

    public void a(bool layoutOnly)
    {
    }
}

/// <summary>Build B's name of CommandHub.</summary>
internal sealed class AudioController : CommandHub
{
    // The 3-D model's device (see DisplayConfig.g).
    public static SlimDX4.Direct3D9.Device e;
}
