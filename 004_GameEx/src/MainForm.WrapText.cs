/*
 * Breaks a text into rows that fit the screen's text area and leaves them in
 * AppState.WrappedLines, which callers such as the description and Create Snaps pages read right
 * after the call. The left edge, right edge and margin come from the screen size and the compact
 * or custom layout. The text is then walked one character at a time, measuring the line so far
 * with the system-font painter or by adding up the theme's small glyph widths. A line that would
 * pass the edge is cut back to its last space. Last, each row is split again at CR-LF.
 */
using System;
using System.Collections;
using System.Drawing;

// WrapTextIntoLines, moved from MainForm.LegacyTextDraw.cs (the DirectDraw-era version of the text drawing, out of the build):
// 8.2's description lines and 18.2's news feed wrap their text with it.
public partial class MainForm
{
    // The system-font painter for text the theme's glyph images can't show (MainForm.BitmapText.cs measures with it too).
    private static TextPainter OverlayTextPainter => FontFactory.h;

    private void WrapTextIntoLines(int x, int y, string text, int lineLimit = -1)
    {
        // The right limit a line may reach: 10 pixels in from the screen's edge, further in for
        // the compact layout and for screens over 2800 pixels either way.
        int rightEdge = AppState.ScreenWidth - 10;

        if (AppState.CompactLayout == true) {
            rightEdge = AppState.ScreenWidth - Convert.ToInt32(AppState.ScreenWidth * 0.0297);
        }
        if (AppState.ScreenWidth > 2800 | AppState.ScreenHeight > 2800) {
            rightEdge = rightEdge - 36;
        }

        // The margin grows with the width: at 1920 pixels both steps apply, 44 + 24 + 7 = 75; at
        // 1400 only the second, 51.
        int margin = 44;
        if (AppState.ScreenWidth > 1600)
        {
            margin = margin + 24;
        }
        if (AppState.ScreenWidth > 1300)
        {
            margin = margin + 7;
        }
        if (BackupOptions.CustomLayoutEnabled == true) {
            rightEdge = BackupOptions.CustomLayout.TextArea.X + BackupOptions.CustomLayout.TextArea.Width;
            if (AppState.ScreenWidth < 410) {
                margin = 22;
            }
        }
        // The x passed in is always replaced. With a 1920-pixel screen and a list panel of 800, x
        // = 1920 - |253 + 800 - 1920| = 1053, that is 253 + ListPanelWidth whenever the panel is
        // narrower than the screen less 253.
        x = Convert.ToInt32(AppState.ScreenWidth - Math.Abs(253 + AppState.ListPanelWidth - AppState.ScreenWidth) * 1);
        if (AppState.CompactLayout == true)
        {
            x = Convert.ToInt32(AppState.LayoutLeft * 0.95 + AppState.ScreenWidth * 0.0594);
            margin = Convert.ToInt32(ScrollState.SmallGlyphs[StringUtil.Asc("W")].Width * 1.5);
        }
        if (AppState.ScreenWidth > 2800 | AppState.ScreenHeight > 2800) {
            x = x + 30;
        }

        // Set again after the large-screen shift, so a compact layout never gets the extra 30
        // pixels.
        if (AppState.CompactLayout == true) {
            x = Convert.ToInt32(AppState.LayoutLeft * 0.95 + AppState.ScreenWidth * 0.0594);
        }
        if (BackupOptions.CustomLayoutEnabled == true)
        {
            x = BackupOptions.CustomLayout.TextArea.X;
        }
        
        try
        {
            // Cleared first: for a blank text the caller finds no rows rather than the previous
            // text's.
            AppState.WrappedLines.Clear();
            if (StringCompare.CompareText(StringUtil.Trim(text), "", false) == 0)
            {
                return;
            }
            int lineWidth = 0;
            int charIndex;

            glyphSource.X = 0;
            glyphSource.Y = 0;
            glyphTarget.Y = y;
            glyphTarget.X = 0;
            glyphTarget.Width = 0;

            int spaceInSource;
            string line = "";

            int spaceInLine;

            int length;
            SizeF measured;
            bool noSpace;
            // Text the glyph images can't show is measured as drawn by the system font; lineWidth
            // stays 0 on this path.
            if (this.NeedsSystemFont(text) == true)
            {
                length = StringUtil.Len(text);
                for (charIndex = Convert.ToInt32(1); charIndex <= length; charIndex++)
                {
                    glyphTarget.X = x + lineWidth;
                    measured = OverlayTextPainter.Measure(line);
                    // The line is measured before the character is added, with 7 pixels and the
                    // margin spare.
                    if (measured.Width + 7 + x + margin < rightEdge)
                    {
                        line = line + StringUtil.Mid(text, charIndex, 1);
                    }
                    else
                    {
                        // The overflowing character is added, then the line is cut back to its
                        // last space. For "hello world fo" overflowing at character 14, both
                        // searches find the space at 12; the line becomes "hello world " and
                        // charIndex 12, so the loop resumes at 13 and "fo" starts the next line.
                        noSpace = false;
                        line = line + StringUtil.Mid(text, charIndex, 1);
                        for (spaceInSource = charIndex; spaceInSource >= 1; spaceInSource = spaceInSource + -1)
                        {
                            if (StringCompare.CompareText(StringUtil.Mid(text, spaceInSource, 1), " ", false) == 0)
                            {
                                break;
                            }
                        }
                        for (spaceInLine = StringUtil.Len(line); spaceInLine >= 1; spaceInLine = spaceInLine + -1)
                        {
                            if (StringCompare.CompareText(StringUtil.Mid(line, spaceInLine, 1), " ", false) == 0)
                            {
                                break;
                            }
                            if (spaceInLine == 1)
                            {
                                noSpace = true;
                            }
                        }
                        // With no space in the line, the word is cut where it overflowed and the
                        // whole line, its last character included, is kept.
                        if (noSpace == false)
                        {
                            line = StringUtil.Mid(line, 1, spaceInLine);
                            if (spaceInSource > 1)
                            {
                                charIndex = spaceInSource;
                            }
                        }
                        // Lines of only spaces are dropped rather than shown as empty rows.
                        if (StringCompare.CompareText(StringUtil.Trim(line), "", false) != 0)
                        {
                            AppState.WrappedLines.Add(line);
                        }
                        lineWidth = 0;
                        line = "";
                    }
                }
            }
            else
            {
                length = StringUtil.Len(text);
                for (charIndex = 1; charIndex <= length; charIndex = charIndex + 1)
                {
                    glyphTarget.X = x + lineWidth;
                    // glyphTarget.Width is 0 here, so this reads as x + lineWidth + margin + 1 <
                    // rightEdge.
                    if (glyphTarget.X + margin + glyphTarget.Width + 1 < rightEdge - glyphTarget.Width)
                    {
                        line = line + StringUtil.Mid(text, charIndex, 1);
                    }
                    else
                    {
                        noSpace = false;
                        line = line + StringUtil.Mid(text, charIndex, 1);
                        for (spaceInSource = charIndex; spaceInSource >= 1; spaceInSource += -1)
                        {
                            if (StringCompare.CompareText(StringUtil.Mid(text, spaceInSource, 1), " ", false) == 0)
                            {
                                break;
                            }
                        }
                        for (spaceInLine = StringUtil.Len(line); spaceInLine >= 1; spaceInLine += -1)
                        {
                            if (StringCompare.CompareText(StringUtil.Mid(line, spaceInLine, 1), " ", false) == 0)
                            {
                                break;
                            }
                            if (spaceInLine == 1)
                            {
                                noSpace = true;
                            }
                        }
                        if (noSpace == false)
                        {
                            line = StringUtil.Mid(line, 1, spaceInLine);
                            if (spaceInSource > 1)
                            {
                                charIndex = spaceInSource;
                            }
                        }
                        if (StringCompare.CompareText(StringUtil.Trim(line), "", false) != 0)
                        {
                            AppState.WrappedLines.Add(line);
                        }
                        lineWidth = 0;
                        line = "";
                    }
                    // Each character's glyph width is added after the test, so the test always
                    // looks at the line without the current character; after a cut this is the
                    // space the walk resumed from.
                    lineWidth = lineWidth + ScrollState.SmallGlyphs[StringUtil.Asc(StringUtil.Mid(text, charIndex, 1))].Width;
                }
            }

            // The text's last, unfinished line is kept too.
            if (StringCompare.CompareText(StringUtil.Trim(line), "", false) != 0)
            {
                AppState.WrappedLines.Add(line);
            }
        }
        catch (Exception)
        {
        }

        // Runs after the try, so rows added before an exception still get split at CR-LF.
        var parts = new ArrayList();
        foreach (object wrapped in AppState.WrappedLines)
        {
            var pieces = StringUtil.Split(ObjectConverter.ToText(wrapped), StringUtil.CrLf);
            int pieceIndex;
            for (pieceIndex = 0; pieceIndex <= pieces.Length - 1; pieceIndex = pieceIndex + 1)
            {
                var piece = pieces[pieceIndex];
                parts.Add(piece);
            }
        }
        AppState.WrappedLines.Clear();
        foreach (object part in parts)
        {
            string partText = ObjectConverter.ToText(part);
            AppState.WrappedLines.Add(partText);
        }
    }
}
