/*
 * Renders text rows onto the form's display surfaces from per-character glyph rectangles, or hands
 * the string to a system-font painter when NeedsSystemFont reports true. Each bitmap routine walks
 * the string from index 1 and looks up each character's rectangle by its StringUtil.Asc code. It
 * places that rectangle at a running X offset and stops or clips at a right edge taken from the
 * screen width or a custom layout. DrawScrollingText measures the text and then draws it through
 * DrawClippedText, using the scrollOffset field. DrawFormattedText adds colour prefixes, centring,
 * spacing, shadows, a cursor underline and a measure-only mode, and it shares the glyphSource and
 * glyphTarget fields with DrawGlyphRow.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Collections;
using AxWMPLib;
using WMPLib;
using System.Windows.Forms.Design;
using System.Timers;

public partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Draws a row from largeGlyphs onto the back buffer, or draws system-font text in white
    /// through OverlayTextPainter. Nothing is drawn when x is negative; y is not checked here.
    /// </summary>
    private void DrawGlyphRow(int x, int y, string text)
    {
        // offset is the running X advance from x. extended counts how many glyphs in this call
        // have widened the custom title area, and it is capped at 6.
        int charIndex, offset = 0, rightEdge, extended = 0;

        if (x >= 0)
        {
            // The default right edge leaves 30 pixels at the screen's right. With a custom layout
            // it is the right side of the title area instead. A glyph is blitted only when its
            // right side is strictly left of this edge.
            rightEdge = AppState.ScreenWidth - 30;
            if (BackupOptions.CustomLayoutEnabled == true)
            {
                rightEdge = BackupOptions.CustomLayout.TitleArea.X + BackupOptions.CustomLayout.TitleArea.Width;
            }
            if (this.NeedsSystemFont(text) == true)
            {
                OverlayTextPainter.Draw(text, x, y, rightEdge, Color.FromArgb(255, 255, 255), 1);
            }
            else
            {
                // glyphTarget is a form field, so Y is set once for the row and X, Width and
                // Height are rewritten for every character.
                glyphTarget.Y = y;
                for (charIndex = Convert.ToInt32(1); charIndex <= StringUtil.Len(text); charIndex++)
                {
                    // The character code indexes largeGlyphs. The rectangle it returns is both the
                    // source region on LargeFontSurface and, through its Width and Height, the
                    // size of the target.
                    glyphSource = largeGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))];
                    glyphTarget.X = x + offset;
                    glyphTarget.Width = glyphSource.Width;
                    glyphTarget.Height = glyphSource.Height;
                    // A space gets an extra advance equal to the dash glyph's width minus 2, on
                    // top of its own width. glyphTarget.X is already set at this point, so the gap
                    // moves only the characters after the space. For example, with a dash width of
                    // 12 and a space width of 8, the next glyph starts 18 pixels after the space.
                    if (StringCompare.CompareText(StringUtil.Mid(text, charIndex, 1), " ", false) == 0)
                    {
                        offset = offset + largeGlyphs[StringUtil.Asc("-")].Width - 2;
                    }
                    // A glyph that does not fit is skipped, but offset still advances. Later
                    // glyphs therefore stay beyond the edge and are skipped too, unless the title
                    // area grows below.
                    if (glyphTarget.X + glyphTarget.Width < rightEdge)
                    {
#pragma warning disable CS0618 // Type or member is obsolete
                        DisplayConfig.BackBuffer.Blt(glyphTarget, DisplayConfig.LargeFontSurface, glyphSource, DisplayConfig.BltFlags);
#pragma warning restore CS0618 // Type or member is obsolete
                    }
                    else if (BackupOptions.CustomLayoutEnabled == true & AppState.LayoutLocked == false & extended < 6)
                    {
                        extended += 1;
                        BackupOptions.CustomLayout.TitleArea.Width = glyphTarget.X + glyphTarget.Width - BackupOptions.CustomLayout.TitleArea.X;
                        rightEdge = BackupOptions.CustomLayout.TitleArea.X + BackupOptions.CustomLayout.TitleArea.Width;
#pragma warning disable CS0618 // Type or member is obsolete
                        DisplayConfig.BackBuffer.Blt(glyphTarget, DisplayConfig.LargeFontSurface, glyphSource, DisplayConfig.BltFlags);
#pragma warning restore CS0618 // Type or member is obsolete
                    }

                    // Advances by the glyph's own width. The extra gap after a space was already
                    // added above.
                    offset = offset + glyphSource.Width;
                }
            }
        }
    }

    /// <summary>
    /// Draws the row at a fixed alpha of 220 rather than the 255 used for opaque text.
    /// </summary>
    private void DrawFaintText(int x, int y, string text)
    {
        this.DrawFadedGlyphRow(x, y, text, 220);
    }

    /// <summary>
    /// Draws a row from fadeGlyphs through FadeSprite at the given alpha, or draws system-font text
    /// through ShadowTextPainter.
    /// </summary>
    private void DrawFadedGlyphRow(int x, int y, string text, byte alpha)
    {
        int charIndex, offset = 0;
        Rectangle source = default, target = default;

        // Draws nothing while DrawingPaused is set. It also draws nothing when the start point is
        // negative, lies lower than 30 pixels above the screen bottom, or lies within 24 pixels of
        // the right edge.
        if (AppState.DrawingPaused == false & x >= 0 & y >= 0 & y <= AppState.ScreenHeight - 30 & x <= AppState.ScreenWidth - 24)
        {
            if (this.NeedsSystemFont(text) == true)
            {
                // System-font text is drawn white when WhiteShadowText is set and black otherwise,
                // limited to 5 pixels short of the right screen edge.
                if (AppState.WhiteShadowText == true)
                {
                    ShadowTextPainter.Draw(text, x, y, AppState.ScreenWidth - 5, Color.FromArgb(255, 255, 255), 1);
                }
                else
                {
                    ShadowTextPainter.Draw(text, x, y, AppState.ScreenWidth - 5, Color.FromArgb(000, 000, 000), 1);
                }
            }
            else
            {
                // When FadeSprite is null the bitmap path draws nothing. BeginDraw and EndDraw
                // bracket the loop, and the early return below also calls EndDraw, so each
                // BeginDraw is paired.
                if (DisplayConfig.FadeSprite != null)
                {
                    DisplayConfig.FadeSprite.BeginDraw();
                    for (charIndex = Convert.ToInt32(1); charIndex <= StringUtil.Len(text); charIndex = charIndex + 1)
                    {
                        source.Width = 640;
                        source.Height = 400;
                        source.X = 0;
                        source.Y = 0;
                        // The glyph rectangle replaces the preset values. The glyph's own width
                        // sizes the target, and fadeGlyphs[1].Height sets the row height for every
                        // character.
                        source = fadeGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))];
                        target.X = x + offset;
                        target.Y = y;
                        target.Width = fadeGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                        target.Height = fadeGlyphs[1].Height;
                        // A glyph is drawn only while its right side plus 7 pixels stays within
                        // the screen width. The first glyph that fails this test ends the row.
                        // Unlike DrawGlyphRow, spaces get no extra gap here.
                        if (target.X + target.Width + 7 <= AppState.ScreenWidth)
                        {
                            // Exceptions from Draw are swallowed, so a failed glyph leaves a gap
                            // and the row continues.
                            try
                            {
                                DisplayConfig.FadeSprite.Draw(target, source, alpha);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            DisplayConfig.FadeSprite.EndDraw();
                            return;
                        }

                        offset = offset + fadeGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                    }

                    DisplayConfig.FadeSprite.EndDraw();
                }
            }
        }
    }

    /// <summary>
    /// Draws text that scrolls horizontally within the band from x to the screen's right edge. Its
    /// position comes from the form's scrollOffset field and the AppState scroll counters.
    /// </summary>
    private void DrawScrollingText(int x, int y, string text)
    {
        // totalWidth and textWidth are pixel widths summed from scrollGlyphs. glyphX is the X of
        // the glyph inspected before drawing.
        int totalWidth = 0, pass, textWidth = 0, glyphX = 0;

        Rectangle source = default, target = default;

        // Uses the same position bounds as DrawFadedGlyphRow and also rejects empty text. Unlike
        // DrawFadedGlyphRow, it does not check DrawingPaused before the counters below are
        // updated.
        if (StringCompare.CompareText(text, "", false) != 0 & x >= 0 & y >= 0 & y <= AppState.ScreenHeight - 30 & x <= AppState.ScreenWidth - 24)
        {
            // Trailing spaces are appended so that a gap follows the text. They count in every
            // width computed below.
            text = text + "         ";
            int charIndex;
            if (this.NeedsSystemFont(text) == true)
            {
                // System-font text is cut to its first 80 characters, padding included. It is
                // drawn white or black according to WhiteLabelText, up to 25 pixels from the right
                // edge. The scroll counters are not touched on this path.
                if (StringUtil.Len(text) > 80)
                {
                    text = StringUtil.Mid(text, 1, 80);
                }
                if (AppState.WhiteLabelText == true)
                {
                    LabelTextPainter.Draw(text, x, y, AppState.ScreenWidth - 25, Color.White, 1);
                }
                else
                {
                    LabelTextPainter.Draw(text, x, y, AppState.ScreenWidth - 25, Color.Black, 1);
                }
                return;
            }
            else
            {
                // The do/while sums the widths twice without resetting totalWidth, so totalWidth
                // ends as twice the text's width. Each space adds the dash glyph's width minus 2
                // on top of its own width. For example, text 300 pixels wide gives a totalWidth of
                // 600.
                pass = 0;
                do
                {
                    for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex = charIndex + 1)
                    {
                        if (StringCompare.CompareText(StringUtil.Mid(text, charIndex, 1), " ", false) == 0)
                        {
                            totalWidth = totalWidth + scrollGlyphs[StringUtil.Asc("-")].Width - 2;
                        }
                        totalWidth = totalWidth + scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                    }
                    pass = pass + 1;
                } while (pass <= 1);
                // textWidth is the single-pass width under the same space rule. It is the limit
                // ScrollPosition is checked against below.
                for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex = charIndex + 1)
                {
                    if (StringCompare.CompareText(StringUtil.Mid(text, charIndex, 1), " ", false) == 0)
                    {
                        textWidth = textWidth + scrollGlyphs[StringUtil.Asc("-")].Width - 2;
                    }
                    textWidth = textWidth + scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                }
                AppState.ScrollingText = text;
                // For the first 100 calls after a reset, the text is held at the start:
                // ScrollPosition and scrollOffset are zeroed and ScrollPauseTicks counts up. After
                // that, once ScrollPosition passes textWidth - 1, both positions and the pause
                // counter reset, which starts a new hold. This method never increments
                // ScrollPosition itself.
                if (AppState.ScrollPauseTicks < 100)
                {
                    AppState.ScrollPosition = 0;
                    scrollOffset = 0;
                    AppState.ScrollPauseTicks = AppState.ScrollPauseTicks + 1;
                }
                else if (AppState.ScrollPosition > textWidth - 1)
                {
                    AppState.ScrollPosition = 0;
                    AppState.ScrollPauseTicks = 0;
                    scrollOffset = 0;
                }

                if (AppState.DrawingPaused == false)
                {
                    int measuredWidth;

#pragma warning disable CS0162 // Unreachable code detected
                    // Only the first character is ever inspected. After one measure and one draw
                    // the method returns, so each call draws the text at most once.
                    for (pass = 0; pass <= 1; pass = pass + 1)
                    {
                        for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex = charIndex + 1)
                        {
                            source.Width = 640;
                            source.Height = 400;
                            source.X = 0;
                            source.Y = 0;
                            source = scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))];
                            target.X = glyphX;
                            target.Y = 0;
                            target.Width = scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                            target.Height = scrollGlyphs[1].Height;
                            if (StringCompare.CompareText(StringUtil.Mid(text, charIndex, 1), " ", false) == 0)
                            {
                                glyphX = glyphX + scrollGlyphs[StringUtil.Asc("-")].Width - 2;
                            }
                            // Nothing is drawn when the first glyph's width plus two widths of 'A'
                            // exceeds totalWidth, or when the first glyph has zero width. target.X
                            // is always 0 here. For example, a first glyph 10 wide and an 'A' 12
                            // wide need a totalWidth of at least 34.
                            if (target.X + target.Width + scrollGlyphs[StringUtil.Asc("A")].Width * 2 > totalWidth | target.Width == 0)
                            {
                                return;
                            }
                            // This first call only measures: it returns the summed glyph width of
                            // the text, without the space gaps, and draws nothing.
                            measuredWidth = this.DrawClippedTextOpaque(x, y, text, AppState.ScreenWidth - x, Convert.ToSingle(scrollOffset), true, false);
                            // Once scrollOffset exceeds the measured width plus 30, it jumps to 1
                            // - (ScreenWidth - x), so the first glyph starts at ScreenWidth - 1
                            // and the text re-enters from the right. For example, x = 100 and
                            // ScreenWidth = 1920 give an offset of -1819, and DrawClippedText
                            // starts at 100 + 1819 = 1919.
                            if (scrollOffset > measuredWidth + 30)
                            {
                                scrollOffset = 1 - (AppState.ScreenWidth - x);
                            }
                            // The second call draws through ScrollSprite, clipped to the band from
                            // x to the screen's right edge.
                            this.DrawClippedTextOpaque(x, y, text, AppState.ScreenWidth - x, Convert.ToSingle(scrollOffset), false, true);
                            return;
                        }
                    }
#pragma warning restore CS0162 // Unreachable code detected
                }
            }
        }
    }

    /// <summary>
    /// Same as DrawClippedText at full alpha 255.
    /// </summary>
    private int DrawClippedTextOpaque(int x, int y, string text, int maxWidth, float offset, bool measureOnly, bool useFrontSprite)
    {
        return this.DrawClippedText(x, y, text, maxWidth, offset, measureOnly, useFrontSprite, 255);
    }

    /// <summary>
    /// Draws text from scrollGlyphs, shifted left by offset and clipped to the band from x to x +
    /// maxWidth. With measureOnly it returns the summed glyph width instead. Drawing returns 0 in
    /// every case, and so do empty text, a negative x or y, a y below the screen height, and
    /// system-font text. useFrontSprite chooses ScrollSprite or ScrollShadowSprite.
    /// </summary>
    private int DrawClippedText(int x, int y, string text, int maxWidth, float offset, bool measureOnly, bool useFrontSprite, byte alpha)
    {
        int result = 0;
        int fullWidth = 0;
        Rectangle source = default;
        RectangleF target = default;
        // left keeps the band's left edge for the partial-glyph and right-clip arithmetic below.
        int left = x;
        if (StringCompare.CompareText(text, "", false) == 0)
        {
            result = 0;
        }
        else
        {
            if (x < 0 | y < 0 | y > AppState.ScreenHeight)
            {
                result = 0;
                return result;
            }
            if (this.NeedsSystemFont(text) == true)
            {
                result = 0;
            }
            else
            {
                int charIndex;
                for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex = charIndex + 1)
                {
                    // The measured width ignores the space gap that DrawScrollingText adds, and no
                    // bounds are applied to it.
                    fullWidth = fullWidth + scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                }
                if (measureOnly == true)
                {
                    result = fullWidth;
                }
                else
                {
                    // charX is the text's running left position. A positive offset moves the text
                    // left of x, and a negative one moves it to the right.
                    float charX = Convert.ToSingle(x - offset);
                    int firstVisible;
                    source.Width = 640;
                    source.Height = 400;
                    source.X = 0;
                    source.Y = 0;
                    target.Y = 0;
                    // Walks forward without drawing until the first glyph whose right side reaches
                    // x. charX then holds that glyph's left position, which may be left of x. If
                    // no glyph reaches x, the whole text lies left of the band and nothing is
                    // drawn.
                    for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex = charIndex + 1)
                    {
                        target.X = charX;
                        target.Width = scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                        target.Height = scrollGlyphs[1].Height;
                        if (target.X + target.Width >= x)
                        {
                            break;
                        }
                        charX = charX + scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                    }
                    if (!(target.X + target.Width >= x))
                    {
                        result = 0;
                    }
                    else
                    {
                        firstVisible = charIndex;
                        source.Width = 640;
                        source.Height = 400;
                        source.X = 0;
                        source.Y = 0;
                        for (charIndex = firstVisible; charIndex <= StringUtil.Len(text); charIndex = charIndex + 1)
                        {
                            // When firstVisible is not the first character, the right part of the
                            // preceding glyph is also drawn. Trace with left 100, charX 90 and a
                            // previous glyph 15 wide: the target X is 85 and its width is 15 - 10
                            // = 5. The source X moves 10 into the glyph and its width becomes 5,
                            // so the glyph's last 5 columns are drawn at 85 to 90.
                            if (charIndex == firstVisible & firstVisible > 1)
                            {
                                source = scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex - 1, 1))];
                                target.X = left - scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex - 1, 1))].Width;
                                target.Y = y;
                                target.Width = scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex - 1, 1))].Width;
                                target.Height = scrollGlyphs[1].Height;
                                target.Width = target.Width - (left - charX);
#pragma warning disable IDE0054
                                source.Width = Convert.ToInt32(source.Width - (left - charX));
#pragma warning restore IDE0054

                                source.X = source.X + Convert.ToInt32(left - charX);
                                // The partial glyph is drawn only when both trimmed widths are
                                // positive, the source is no wider than the glyph, and the target
                                // starts within the screen width.
                                if (target.Width > 0 & source.Width > 0 & source.Width <= scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex - 1, 1))].Width & target.X <= AppState.ScreenWidth)
                                {
                                    if (useFrontSprite == true)
                                    {
                                        // BeginDraw is called before every glyph. EndDraw is
                                        // called once on both sprites when the loop ends or exits
                                        // early.
                                        DisplayConfig.ScrollSprite.BeginDraw();
#pragma warning disable CS0618 // Type or member is obsolete
                                        DisplayConfig.ScrollSprite.Draw(target, source, alpha);
#pragma warning restore CS0618 // Type or member is obsolete
                                    }
                                    else
                                    {
                                        DisplayConfig.ScrollShadowSprite.BeginDraw();
#pragma warning disable CS0618 // Type or member is obsolete
                                        DisplayConfig.ScrollShadowSprite.Draw(target, source, alpha);
#pragma warning restore CS0618 // Type or member is obsolete
                                    }
                                }
                            }

                            source = scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))];
                            target.X = charX;
                            target.Y = y;
                            target.Width = scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                            target.Height = scrollGlyphs[1].Height;
                            // A glyph that crosses the band's right edge at left + maxWidth is
                            // trimmed, so only its left part is drawn. For example, with left 100,
                            // maxWidth 500 and a glyph 20 wide at charX 590, the target and source
                            // widths become 10.
                            if (target.X + target.Width > left + maxWidth)
                            {
                                target.Width = left + maxWidth - charX;
#pragma warning disable IDE0054
                                source.Width = Convert.ToInt32(left + maxWidth - charX);
#pragma warning restore IDE0054
                            }

                            // When charX is already at or past the right edge, the trimmed width
                            // is zero or negative and the glyph is skipped.
                            if (target.Width > 0 & source.Width > 0 & source.Width <= scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width)
                            {
                                if (useFrontSprite == true)
                                {
                                    DisplayConfig.ScrollSprite.BeginDraw();
#pragma warning disable CS0618 // Type or member is obsolete
                                    DisplayConfig.ScrollSprite.Draw(target, source, alpha);
#pragma warning restore CS0618 // Type or member is obsolete
                                }
                                else
                                {
                                    DisplayConfig.ScrollShadowSprite.BeginDraw();
#pragma warning disable CS0618 // Type or member is obsolete
                                    DisplayConfig.ScrollShadowSprite.Draw(target, source, alpha);
#pragma warning restore CS0618 // Type or member is obsolete
                                }
                            }

                            // Drawing stops once a glyph's left edge lies past the band's right
                            // edge, or its target starts beyond the screen width.
                            if (charX > x + maxWidth | target.X > AppState.ScreenWidth)
                            {
                                DisplayConfig.ScrollSprite.EndDraw();
                                DisplayConfig.ScrollShadowSprite.EndDraw();
                                result = 0;
                                return result;
                            }

                            charX = charX + scrollGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                        }

                        DisplayConfig.ScrollSprite.EndDraw();
                        DisplayConfig.ScrollShadowSprite.EndDraw();
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Draws text from ScrollState.Glyphs and returns the drawn width in pixels. With measureOnly
    /// it returns the width the text would take and draws nothing. It returns 0 on the system-font
    /// path and when text does not fit from its first character.
    /// </summary>
    public int DrawFormattedText(int x, int y, string text, [Optional, DefaultParameterValue(false)] 
    bool shadowed, [Optional, DefaultParameterValue(0)] 
    int extraSpacing, [Optional, DefaultParameterValue(-1)]
    int cursorIndex, [Optional, DefaultParameterValue((byte)255)]
    byte alpha, [Optional, DefaultParameterValue(false)]
    bool measureOnly)
    {
        int drawnWidth = 0;
        double spacedWidth = 0;
        int result;
        // & binds tighter than |, so the page 400 and page 1170 exceptions apply only to the
        // opacity test. Empty text or DrawingPaused always returns 0, while an opacity below 0.01
        // returns 0 on every other page.
        if (StringCompare.CompareText(text, "", false) == 0 | StringUtil.Len(text) < 0 | AppState.DrawingPaused == true | ScrollState.Opacity < 0.01 & !(AppState.CurrentPage == 400) & !(AppState.CurrentPage == 1170))
        {
            result = 0;
        }
        else
        {
            // Centring first measures the text by calling this method with measureOnly, which
            // skips this block, so the recursion stops after one level. For example, ScreenWidth
            // 1920 and a measured width of 600 give x = 660. A measured width of 0 leaves x
            // unchanged.
            if (measureOnly == false && AppState.CenterTitles == true && ScrollState.Centered == true)
            {
                int measuredWidth = DrawFormattedText(x, y, text, shadowed, extraSpacing, cursorIndex, alpha, true);
                if (measuredWidth > 0)
                {
                    x = Convert.ToInt32(AppState.ScreenWidth / 2d - measuredWidth / 2d);
                }
            }

            byte red = 255;
            byte green = 255;
            byte blue = 255;
            // A "[C]RRGGBB[/C]" prefix at the start, in any letter case, sets the tint. It is
            // parsed only when the text is longer than the 13-character prefix. For example,
            // "[C]FF8000[/C]Hi" gives red 255, green 128 and blue 0, and leaves the text "Hi". On
            // a parse failure, the components parsed before the failure keep their values and the
            // prefix stays in the text.
            if (StringUtil.Len(text) > StringUtil.Len("[C]FFFFFF[/C]"))
            {
                if (StringCompare.CompareText(StringUtil.Mid(text.ToLower(), 1, 3), "[c]", false) == 0 & StringCompare.CompareText(StringUtil.Mid(text.ToLower(), 10, 4), "[/c]", false) == 0)
                {
                    try
                    {
                        red = byte.Parse(StringUtil.Mid(text, 4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                        green = byte.Parse(StringUtil.Mid(text, 6, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                        blue = byte.Parse(StringUtil.Mid(text, 8, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                        text = StringUtil.MidToEnd(text, 14);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (StringCompare.CompareText(text, "", false) == 0 | StringUtil.Len(text) < 0)
                {
                    result = Convert.ToInt32(0);
                    return result;
                }
            }

            // margin is the space held back before the right edge in every fit test. It is 34
            // pixels, or 70 when either screen dimension exceeds 2800.
            int margin = 34;
            if (AppState.ScreenWidth > 2800 | AppState.ScreenHeight > 2800)
            {
                margin = margin + 36;
            }

            // The right edge starts as the screen width. A custom layout replaces it with the
            // TextArea's right side plus 29. CompactLayout overrides both with the width minus
            // 2.97% and a zero margin; for example, a screen 1920 wide gives 1920 - 57 = 1863.
            int rightEdge = AppState.ScreenWidth;
            if (BackupOptions.CustomLayoutEnabled == true)
            {
                rightEdge = BackupOptions.CustomLayout.TextArea.X + BackupOptions.CustomLayout.TextArea.Width + 29;
            }
            if (AppState.CompactLayout == true)
            {
                rightEdge = AppState.ScreenWidth - Convert.ToInt32(AppState.ScreenWidth * 0.0297);
                margin = 0;
            }
            // The system-font path shifts the text by one pixel right and down, draws it white
            // with FontFactory.Standard, ignores the parsed colour and returns 0, so centring
            // never moves such text.
            if (this.NeedsSystemFont(text) == true)
            {
                x = x + 1;
                y = y + 1;
                // Strings of 12 characters or fewer are drawn as they are. Longer ones are first
                // cut to 300 characters. If still wider than rightEdge - x - margin, they lose 4
                // characters at a time while wider than the looser bound rightEdge * 2 - x -
                // margin, stopping once 8 or fewer remain. They then lose 2 characters at a time
                // until they fit or 4 or fewer remain.
                if (StringUtil.Len(text) > 12)
                {
                    if (StringUtil.Len(text) > 300)
                    {
                        text = StringUtil.Mid(text, 1, 300);
                    }
                    var size = FontFactory.Standard.Measure(text);
                    if (size.Width > rightEdge - x - margin)
                    {
                        while (StringUtil.Len(text) > 8 & FontFactory.Standard.Measure(text).Width > rightEdge * 2 - x - margin)
                        {
                            text = StringUtil.Mid(text, 1, StringUtil.Len(text) - 4);
                        }
                        while (StringUtil.Len(text) > 4 & FontFactory.Standard.Measure(text).Width > rightEdge - x - margin)
                        {
                            text = StringUtil.Mid(text, 1, StringUtil.Len(text) - 2);
                        }
                    }
                }

                FontFactory.Standard.Draw(text, x, y, false, Color.White, 1);
                result = 0;
            }
            else
            {
                // glyphTarget.Y fixes the row. X and Width of the shared glyph fields are set per
                // character below.
                glyphSource.X = 0;
                glyphSource.Y = 0;
                glyphTarget.Y = y;
                int charIndex;
                // Shadowed mode draws a shadow for each glyph: a 10 by 10 region of ShadowSurface
                // stretched to a rectangle 3 pixels right, 1 pixel up, 26 pixels wider and 2
                // pixels taller than the glyph. The glyph is then drawn with BltFast. This mode
                // ignores colour, alpha, the cursor and extraSpacing.
                if (shadowed == true)
                {
                    for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex++)
                    {
                        // For a zero-width glyph, the dash glyph's rectangle becomes both the
                        // source and glyphTarget, so the fit test uses that rectangle's own X
                        // rather than the running position. The advance still adds zero.
                        if (ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width < 1)
                        {
                            glyphSource = ScrollState.Glyphs[StringUtil.Asc("-")];
                            glyphTarget = ScrollState.Glyphs[StringUtil.Asc("-")];
                            glyphTarget.Height = ScrollState.Glyphs[1].Height;
                        }
                        else
                        {
                            glyphSource = ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))];
                            glyphTarget.X = x + drawnWidth;
                            glyphTarget.Width = ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                            glyphTarget.Height = ScrollState.Glyphs[1].Height;
                        }
                        // In this mode, any glyph that fails the fit test, or comes within 2
                        // pixels of the screen bottom, makes the whole call return 0. This holds
                        // even after earlier glyphs were drawn and even when only measuring.
                        if (glyphTarget.X + margin < rightEdge - glyphTarget.Width && y + glyphSource.Height + 2 < AppState.ScreenHeight)
                        {
                            if (measureOnly == false)
                            {
                                DisplayConfig.BackBuffer.BltFx(new Rectangle(x + drawnWidth + 3, y - 1, glyphSource.Width + 26, glyphSource.Height + 2), DisplayConfig.ShadowSurface, new Rectangle(0, 0, 10, 10), 2048 | DisplayConfig.BltFlags, DisplayConfig.ShadowFx);
                                DisplayConfig.BackBuffer.BltFast(x + drawnWidth, y, DisplayConfig.FontSurface, glyphSource, DisplayConfig.BltFastFlags | 32768);
                            }
                        }
                        else
                        {
                            result = 0;
                            return result;
                        }
                        drawnWidth = drawnWidth + ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                    }
                    result = drawnWidth;
                }
                else if (extraSpacing == 0)
                {
                    // In plain mode, FontSurface.BeginDraw and EndDraw bracket the loop only when
                    // drawing, and every exit path pairs them.
                    if (measureOnly == false)
                    {
                        DisplayConfig.FontSurface.BeginDraw();
                    }
                    for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex++)
                    {
                        glyphSource = ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))];
                        // A glyph fits while its right edge plus margin stays left of rightEdge.
                        // At the first glyph that does not fit, the method returns the width so
                        // far, or 0 if that glyph is the first character.
                        if (x + drawnWidth + margin < rightEdge - glyphSource.Width)
                        {
                            string character = StringUtil.Mid(text, charIndex, 1);
                            // Spaces, CR, LF and tabs advance the position but are not drawn. All
                            // other characters are drawn tinted with the alpha and the parsed
                            // colour.
                            if (StringCompare.CompareText(character, " ", false) != 0 && StringCompare.CompareText(character, StringUtil.Cr, false) != 0 && StringCompare.CompareText(character, StringUtil.Lf, false) != 0 && StringCompare.CompareText(character, StringUtil.Tab, false) != 0 && measureOnly == false)
                            {
                                DisplayConfig.FontSurface.DrawTinted(new RectangleF(x + drawnWidth, y, glyphSource.Width, glyphSource.Height), glyphSource, alpha, red, green, blue);
                            }
                            // The cursor is a two-pixel white line along the glyph's bottom row.
                            // It is drawn when cursorIndex equals this 1-based position,
                            // CursorVisible is set and CursorMode is 2. The default of -1 never
                            // matches. The pen width and colour are set even while measuring.
                            if (cursorIndex == charIndex && AppState.CursorVisible == true && AppState.CursorMode == 2)
                            {
                                DisplayConfig.BackBuffer.SetDrawWidth(2);
                                DisplayConfig.BackBuffer.ForeColor = Color.White;
                                if (measureOnly == false)
                                {
                                    DisplayConfig.BackBuffer.DrawLine(x + drawnWidth, y + glyphSource.Height - 1, x + drawnWidth + glyphSource.Width - 1, y + glyphSource.Height - 1);
                                }
                            }
                        }
                        else
                        {
                            if (measureOnly == false)
                            {
                                DisplayConfig.FontSurface.EndDraw();
                            }
                            if (charIndex < 2)
                            {
                                result = 0;
                                return result;
                            }
                            result = drawnWidth;
                            return result;
                        }
                        drawnWidth = drawnWidth + ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                    }
                    if (measureOnly == false)
                    {
                        DisplayConfig.FontSurface.EndDraw();
                    }
                    result = drawnWidth;
                }
                else
                {
                    // Spaced mode spreads extraSpacing evenly as extraSpacing / Len per character,
                    // accumulated as a double. For example, extraSpacing 20 over 10 characters
                    // adds 2 pixels after each glyph, and the total is rounded to the nearest
                    // integer at the end.
                    if (measureOnly == false)
                    {
                        DisplayConfig.FontSurface.BeginDraw();
                    }
                    for (charIndex = 1; charIndex <= StringUtil.Len(text); charIndex++)
                    {
                        glyphSource = ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))];
                        if (x + spacedWidth + margin < rightEdge - glyphSource.Width)
                        {
                            if (measureOnly == false)
                            {
                                // With centred titles, each glyph is stretched: its width grows by
                                // the per-character share and its height by half of it. For
                                // example, a share of 2 makes a 10 by 16 glyph 12 by 17. In this
                                // mode only spaces are skipped, and no cursor is drawn.
                                if (AppState.CenterTitles == true && ScrollState.Centered == true)
                                {
                                    if (StringCompare.CompareText(StringUtil.Mid(text, charIndex, 1), " ", false) != 0)
                                    {
                                        DisplayConfig.FontSurface.DrawTinted(new RectangleF(Convert.ToSingle(x + spacedWidth), y, Convert.ToSingle(ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width + (double)extraSpacing / (double)StringUtil.Len(text)), glyphSource.Height + Convert.ToSingle((glyphSource.Width + (double)extraSpacing / (double)StringUtil.Len(text) - glyphSource.Width) / 2d)), glyphSource, alpha, red, green, blue);
                                    }
                                }
                                else if (StringCompare.CompareText(StringUtil.Mid(text, charIndex, 1), " ", false) != 0)
                                {
                                    DisplayConfig.FontSurface.DrawTinted(new RectangleF(Convert.ToSingle(x + spacedWidth), y, glyphSource.Width, glyphSource.Height), glyphSource, alpha, red, green, blue);
                                }
                            }
                        }
                        else
                        {
                            if (measureOnly == false)
                            {
                                DisplayConfig.FontSurface.EndDraw();
                            }
                            // Uses the same overflow rule as plain mode: 0 when the first
                            // character does not fit, otherwise the rounded width so far.
                            if (charIndex < 2)
                            {
                                result = 0;
                                return result;
                            }
                            result = Convert.ToInt32(spacedWidth);
                            return result;
                        }
                        spacedWidth = spacedWidth + ScrollState.Glyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width + (double)extraSpacing / (double)StringUtil.Len(text);
                    }
                    if (measureOnly == false)
                    {
                        DisplayConfig.FontSurface.EndDraw();
                    }
                    result = Convert.ToInt32(spacedWidth);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Trims the text with StringUtil.Trim and passes it, with the five flags unchanged, to
    /// DrawAnimatedText.
    /// </summary>
    private void DrawFormattedTextLine(int x, int y, string text, [Optional, DefaultParameterValue(false)] 
    bool option1, [Optional, DefaultParameterValue(false)]
    bool option2, [Optional, DefaultParameterValue(false)]
    bool option3, [Optional, DefaultParameterValue(false)]
    bool option4, [Optional, DefaultParameterValue(false)]
    bool option5)
    {
        this.DrawAnimatedText(x, y, StringUtil.Trim(text), option1, option2, option3, option4, option5);
    }
}
