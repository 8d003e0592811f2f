using System;
using System.Drawing;

// MainForm methods that RunLoop's drawing reaches each pass (MainForm.RunLoop.cs) and the caption row of UpdateLayout
// (MainForm.HighlightLayout.cs), written from their callers; the text goes through the painters of MainForm.BitmapText.cs.
public partial class MainForm
{
    /// <summary>
    /// One caption of the caption row (UpdateLayout): caption in the title glyphs (avc, drawn as DrawGlyphRow draws
    /// them), pulse pixels wider than its text (LaunchFlags.p.h, the selected caption's grow), the text centred in
    /// that width. It returns the x after the caption, where the next one starts; UpdateLayout also takes it as the
    /// caption's right edge (the highlight box ends 4 past it, the row scrolls when it passes the screen width less
    /// three "W"). measureOnly (the fifth value) only measures: every test of UpdateLayout passes true, and the pass
    /// that moves x on passes its own measureOnly. Whether it is selected and its slot (item) change nothing here:
    /// UpdateLayout draws the highlight.
    /// </summary>
    private int uw(int x, int y, string caption, bool isSelected, bool measureOnly, int pulse, int item)
    {
        string text = caption ?? "";
        int textX = x + Convert.ToInt32(pulse / 2.0);
        int width;
        if (ut(text))
        {
            // Text the glyphs can't show: the system font at the height of the title glyphs.
            width = bcq.a(text, textX, y, avc[StringUtil.s("W")].Height, false, Color.White, 1f, measureOnly);
        }
        else
        {
            width = TitleTextWidth(text);
            if (!measureOnly && HasText(text))
            {
                Graphics noGraphics = null;
                DrawGlyphRow(textX, y, text, ref noGraphics);
            }
        }
        // A space of the title glyphs (as DrawGlyphRow advances one) parts this caption from the next.
        return x + pulse + width + avc[StringUtil.s("-")].Width - 2 + avc[StringUtil.s(" ")].Width;
    }

    /// <summary>The advance of text in the title glyphs, by DrawGlyphRow's rules (a space adds the "-" width less 2,
    /// a code past the sheet advances by "-").</summary>
    private int TitleTextWidth(string text)
    {
        int width = 0;
        int length = StringUtil.ai(text);
        for (int i = 1; i <= length; i++)
        {
            string character = StringUtil.aq(text, i, 1);
            if (StringCompare.a(character, " ", false) == 0)
            {
                width = width + avc[StringUtil.s("-")].Width - 2;
            }
            if (StringUtil.s(character) > StringUtil.bl(avc))
            {
                width += avc[StringUtil.s("-")].Width;
            }
            else
            {
                width += avc[StringUtil.s(character)].Width;
            }
        }
        return width;
    }

    /// <summary>
    /// The scroller: a line of text that runs from right to left through the band (the layout's Scroller rectangle,
    /// or a band at the bottom of the screen as high as the title glyphs), drawn each pass of the menu levels. An empty
    /// text draws the scroller text of the theme (AppState.ScrollingText: the emulator's MEDIA\&lt;emulator&gt;_scroller.txt,
    /// which sk loads and sk("") clears); with none, nothing is drawn. As the marquee of the earlier text drawing
    /// (MainForm.LegacyTextDraw.cs DrawScrollingText) it holds still for 100 passes, then scrolls, the text followed by nine spaces
    /// and by itself, until one copy has passed, and starts again; text the glyphs can't show is drawn still, cut to
    /// 80 characters.
    /// </summary>
    private void si(string text, Rectangle band)
    {
        if (!HasText(text))
        {
            text = AppState.ScrollingText;
        }
        if (!HasText(text) || band.Width < 1 || AppState.rl || DisplayConfig.bq == null)
        {
            return;
        }
        int y = band.Y + Math.Max(0, (band.Height - avc[StringUtil.s("g")].Height) / 2);
        if (ut(text))
        {
            if (StringUtil.ai(text) > 80)
            {
                text = StringUtil.aq(text, 1, 80);
            }
            bcq.a(text, band.X, y, band.Right, Color.White, 1f);
            return;
        }
        text = text + "         ";
        int textWidth = TitleTextWidth(text);
        if (textWidth < 1)
        {
            return;
        }
        if (AppState.ScrollPauseTicks < 100)
        {
            AppState.ScrollPosition = 0;
            AppState.ScrollPauseTicks = AppState.ScrollPauseTicks + 1;
        }
        else if (AppState.ScrollPosition > textWidth - 1)
        {
            AppState.ScrollPosition = 0;
            AppState.ScrollPauseTicks = 0;
        }
        else
        {
            AppState.ScrollPosition = AppState.ScrollPosition + 1;
        }
        int penX = band.X - AppState.ScrollPosition;
        int length = StringUtil.ai(text);
        DisplayConfig.bq.au();
        // The copies follow one another until the band is filled; each glyph is cut to the band.
        while (penX < band.Right)
        {
            for (int i = 1; i <= length && penX < band.Right; i++)
            {
                string character = StringUtil.aq(text, i, 1);
                if (StringCompare.a(character, " ", false) == 0)
                {
                    penX = penX + avc[StringUtil.s("-")].Width - 2;
                }
                Rectangle glyph = StringUtil.s(character) > StringUtil.bl(avc) || avc[StringUtil.s(character)].Width < 1 ? avc[StringUtil.s("-")] : avc[StringUtil.s(character)];
                int advance = StringUtil.s(character) > StringUtil.bl(avc) ? avc[StringUtil.s("-")].Width : avc[StringUtil.s(character)].Width;
                int left = Math.Max(penX, band.X);
                int right = Math.Min(penX + glyph.Width, band.Right);
                if (right > left && StringCompare.a(character, " ", false) != 0)
                {
                    DisplayConfig.bq.m(new RectangleF(left, y, right - left, glyph.Height), new RectangleF(glyph.X + (left - penX), glyph.Y, right - left, glyph.Height), 255);
                }
                penX += advance;
            }
        }
        DisplayConfig.bq.av();
    }

    /// <summary>
    /// The dialog box (AppState.gt: a question with its two lines c and d and, but for kind 999, the two answer
    /// captions): its image AssetCache.x in the bottom right-hand corner, 20 pixels from both edges, fading in with gt.e
    /// (from 0.05 by 0.082 a pass). RunLoop writes the lines over it once gt.e is 1, from the same corner
    /// (fd - width - 20 + 10, fc - height - 20 + 10), at the box's fade. Without the image there is no box to draw.
    /// </summary>
    private void kq()
    {
        if (AssetCache.x == null)
        {
            return;
        }
        int width = AssetCache.x.cnj.a();
        int height = AssetCache.x.cnj.b();
        int alpha = Convert.ToInt32(Math.Max(0d, Math.Min(1d, AppState.gt.e)) * 255d);
        bmp = Math.Max(0d, Math.Min(1d, AppState.gt.e)); // the fade level its lines are drawn at (DrawAnimatedText)
        AssetCache.x.m(new RectangleF(AppState.fd - width - 20, AppState.fc - height - 20, width, height), new RectangleF(0, 0, width, height), alpha);
    }

    /// <summary>
    /// The caption of slot index (from 1) of the caption row and of the extra pages of the page list: on the add-in
    /// pages (views 4000 to 4002) the add-in's stations (AddinRegistry.h.d, slot index is d[index - 1]; the caption
    /// picked, AppState.oz, opens d[oz - 1] through view 4002, MainForm.LoadScreen.cs). On the views ProcessNavigation opens
    /// others from by oz (MainForm.ProcessNavigation.cs), the text table's captions in the order of the views they open, as far as
    /// the table names them (a system's list: 220, 221, 223, 227, 225, then gn and bo, matched by their text).
    /// "" past the last one and on every other view, where the row and the page list take their fixed captions.
    /// </summary>
    private string qj(int index)
    {
        if ((AppState.te == 4000 || AppState.te == 4001 || AppState.te == 4002) && AddinRegistry.h.d != null && index >= 1 && index - 1 <= StringUtil.bl(AddinRegistry.h.d))
        {
            return AddinRegistry.h.d[index - 1].b ?? "";
        }
        int te = AppState.te;
        string[] captions = te >= 220 && te <= 229 || te == 1003 || te >= 2220 && te <= 2229 || te == 1004 ? new[] { Resources.DefaultStrings.ByName, Resources.DefaultStrings.ByCategory, Resources.DefaultStrings.ByPublisher, Resources.DefaultStrings.ByDeveloper, Resources.DefaultStrings.ByYear, AppConfig2.ConfigValues.gn, AppConfig2.ConfigValues.bo }
            : te >= 10 && te <= 18 || te == 601 ? new[] { AppConfig2.ConfigValues.jm, Resources.DefaultStrings.ByAlbum, Resources.DefaultStrings.ByGenre }
            : te >= 110 && te <= 117 ? new[] { Resources.DefaultStrings.KaraokeAllSongs, Resources.DefaultStrings.ByAlbum, AppState.fl ? Resources.DefaultStrings.KaraokeModeOneClick : Resources.DefaultStrings.KaraokeModeQueue, Resources.DefaultStrings.KaraokePlaylist, Resources.DefaultStrings.KaraokeStartMenu }
            : te == 20 || te == 21 ? new[] { AppConfig2.ConfigValues.gn }
            : te == 40 ? (BrowseState.cp ? new[] { Resources.DefaultStrings.VideoQueue, Resources.DefaultStrings.QueueAllRandom } : new[] { Resources.DefaultStrings.gm, Resources.DefaultStrings.VideoQueue, Resources.DefaultStrings.QueueAllRandom })
            : te == 410 || te == 1005 ? new[] { Resources.DefaultStrings.VideoQueue }
            : te == 120 || te == 121 ? new[] { Resources.DefaultStrings.ViewSlideShow }
            : te > 129 && te <= 134 ? new[] { Resources.DefaultStrings.ih, Resources.DefaultStrings.ByGenre, Resources.DefaultStrings.dw }
            : (te == 504 || te == 2014) && AppState.op > 1 ? new[] { Resources.DefaultStrings.VideoQueue, Resources.DefaultStrings.QueueAllRandom }
            : new string[0];
        return index >= 1 && index <= captions.Length ? captions[index - 1] ?? "" : "";
    }

    /// <summary>
    /// The text drawing's start (c, once the settings are read): the painters of the text the glyph sheets can't
    /// show, bcq (lists, captions, scroller) and bct (the corner tooltip), are the system-font painter FontFactory.h;
    /// nothing else sets them.
    /// </summary>
    private void ut()
    {
        bcq = FontFactory.h;
        bct = FontFactory.h;
    }

    /// <summary>
    /// Called each pass after the media display, outside the start page (view 8), views 81 to 85 and 3200 to 3500
    /// unless in launcher mode (ly), and never under Wine (BoolParser.h). Nothing in the code at hand shows what it
    /// draws or does (no twin, no state left for it), so it does nothing.
    /// </summary>
    private void ag()
    {
    }

    /// <summary>
    /// Called each pass of the menu levels 5, 10, 15 and 16, before the scroller; during a fade of the list (w below 1)
    /// its caller first sets the background fade aa to 1 and the selection grow eo to 0. Nothing in the code at hand
    /// shows what it draws or does (its one caller passes false, and no twin is found), so it does nothing.
    /// </summary>
    private void la(bool arg0)
    {
    }

    /// <summary>
    /// The panel of the themes of VERSION 3, 5, 6 and those with none (AppState.dz without a layout; kl for the others,
    /// ko under a layout), drawn each pass of the menu levels but view 50. Its caller computes the panel's place once
    /// (AppState.ls wide, at AppState.lu, from AppState.lt) and the offset auy just before, and nothing else reads
    /// them; nothing in the code at hand shows what the panel holds or which image it is, so nothing is drawn.
    /// </summary>
    private void km()
    {
    }
}
