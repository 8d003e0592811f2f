using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;

/// <summary>
/// The bitmap fonts the text painters of MainForm.BitmapText.cs draw from: every character code 32..255 (StringUtil.s, the
/// character's code) drawn white in one font into a sheet, its rectangle on the sheet kept in the glyph table at that
/// code. Built with the renderer (MainForm.js): the general font (ControlSettings.w) for the list and plain text
/// (ScrollState.v on DisplayConfig.bv, ScrollState.u on bp), the title font (ControlSettings.k) for the glyph rows
/// (avc on bq, avd on the picture aus) and the tooltips (avb); the menu bar measures by LaunchFlags.u/v.
/// </summary>
internal static class GlyphSheet
{
    /// <summary>The font size: three quarters of the list's row pitch ((22 + ControlSettings.l) × ControlSettings.q, as
    /// DrawOverlay steps its rows), so a row's glyphs fit its row; no less than 9 pixels.</summary>
    public static float Height() => System.Math.Max(9f, (float)((22 + ControlSettings.l) * ControlSettings.q * 0.75));

    /// <summary>Draws the characters into a sheet of rows 1024 pixels wide and fills the glyph table.</summary>
    public static Bitmap Build(string family, float height, FontStyle style, Rectangle[] glyphs)
    {
        using (Font font = new Font(family, height, style, GraphicsUnit.Pixel))
        using (Bitmap measureBitmap = new Bitmap(1, 1))
        using (Graphics measure = Graphics.FromImage(measureBitmap))
        {
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            int rowHeight = (int)System.Math.Ceiling(font.GetHeight(measure)) + 2;
            int x = 0, y = 0;
            for (int code = 32; code <= 255 && code < glyphs.Length; code++)
            {
                int width = (int)System.Math.Ceiling(measure.MeasureString(((char)code).ToString(), font, 1000, format).Width) + 2;
                if (x + width > 1024)
                {
                    x = 0;
                    y += rowHeight;
                }
                glyphs[code] = new Rectangle(x, y, width, rowHeight);
                x += width;
            }
            Bitmap sheet = new Bitmap(1024, y + rowHeight, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(sheet))
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                for (int code = 32; code <= 255 && code < glyphs.Length; code++)
                {
                    graphics.DrawString(((char)code).ToString(), font, Brushes.White, glyphs[code].X + 1, glyphs[code].Y + 1, format);
                }
            }
            return sheet;
        }
    }

    /// <summary>The sheet as a texture of the renderer.</summary>
    public static PageImage Texture(Bitmap sheet)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            sheet.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return new PageImage(stream, CommandHub.c);
        }
    }
}
