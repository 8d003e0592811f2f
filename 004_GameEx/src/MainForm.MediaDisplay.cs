using System;
using System.Drawing;
using System.Linq;

// The media display (UpdateMediaDisplay's showcase and page, the loading box's caption) and the media list's
// steps build B names (MainForm.MediaBrowserList.cs, MainForm.MediaBrowserListRepeat.cs), written from their callers and their build A twins.
public partial class MainForm
{
    /// <summary>The media-server search without the loading animation (build A's po(false) is the one with it).</summary>
    private void pn() => DiscoverUpnpServers();

    /// <summary>The media list's top level sorted by the entries' sort keys (t), as build A's hy sorts GameList.i.</summary>
    private void hz(ref GameList.GameEntry[] entries) => SortFilled(entries, entry => entry.t, StringComparer.OrdinalIgnoreCase);

    /// <summary>A folder's items sorted by title (e), as build A's hs sorts GameList.i.</summary>
    private void ht(ref GameList.GameEntry[] entries) => SortFilled(entries, entry => entry.e, StringComparer.CurrentCultureIgnoreCase);

    /// <summary>Sorts slots 1 up to the last filled one (slot 0 is not used; empty slots follow the filled ones).</summary>
    private static void SortFilled(GameList.GameEntry[] entries, Func<GameList.GameEntry, string> key, StringComparer comparer)
    {
        int last = StringUtil.bl(entries);
        while (last > 0 && string.IsNullOrEmpty(entries[last].e) && string.IsNullOrEmpty(entries[last].d))
            last--;
        if (last < 2)
            return;
        GameList.GameEntry[] sorted = entries.Skip(1).Take(last).OrderBy(entry => key(entry) ?? "", comparer).ToArray();
        Array.Copy(sorted, 0, entries, 1, last);
    }

    /// <summary>StartWorker's wait for the job still running: up to the seconds given, while it runs.</summary>
    private void WaitForWorker(int seconds)
    {
        int start = cm();
        while (workerRunning && cm() - start < seconds * 1000)
            vr(25);
    }

    /// <summary>
    /// The showcase's glow and snap (UpdateMediaDisplay): the rectangle given by its centre and size, grown by scale
    /// about that centre (the snap's zoom as it settles), as the top-left rectangle the sprite draws.
    /// </summary>
    private RectangleF vv(RectangleF centred, float scale)
    {
        float width = centred.Width * scale, height = centred.Height * scale;
        return new RectangleF(centred.X - width / 2f, centred.Y - height / 2f, width, height);
    }

    /// <summary>A vertical video narrowed on a wide screen (UpdateMediaDisplay): the page is cleared to black first, so
    /// the picture before it shows at neither side.</summary>
    private void mg()
    {
        PageImage page = AppState.qc == 1 ? AssetCache.ej : AssetCache.eg;
        if (page != null)
            CommandHub.c.ae().ColorFill(page.cod, null, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 255));
    }

    /// <summary>
    /// The loading box's texts (RunLoop while the loading screen shows): the caption above the scrolling strip and the
    /// two lines below it, each centred on the screen (the caption by the width of centredBy), fading in with alpha.
    /// </summary>
    private void lu(string caption, string centredBy, string line1, string line2, int offset, object alpha)
    {
        byte level = Convert.ToByte(alpha);
        int lineHeight = ScrollState.u[1].Height + 4;
        int top = AppState.fc / 2 - AssetCache.ag.cnj.b() / 2 + offset;
        DrawTextWidth((AppState.fd - DrawTextWidth(0, 0, centredBy, 0, level, true)) / 2, top + 40, caption, 0, level);
        int below = top + 80 + AssetCache.ah.cnj.b() + 8;
        foreach (string line in new[] { line1, line2 })
        {
            if (HasText(line))
                DrawTextWidth((AppState.fd - DrawTextWidth(0, 0, line, 0, level, true)) / 2, below, line, 0, level);
            below += lineHeight;
        }
    }
}
