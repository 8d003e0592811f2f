/// <summary>
/// Estimates a string's pixel size in a given font by adding up per-character widths and keeping
/// the tallest character height. The constructor measures character codes 0 to 255 once, on a 1x1
/// bitmap's Graphics, and stores them in a table. Other characters are measured one at a time on
/// each call.
/// </summary>
internal sealed class FontSizeCache
{
    private System.Drawing.Font font;
    private System.Drawing.Size[] sizes;
    public FontSizeCache (System.Drawing.Font font)
    {
        this.font = null;
        this.sizes = null;
        this.font = font;
        this.sizes = new System.Drawing.Size[256];
        using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                for (int i = 0; i <= 255; i++)
                {
                    string text = new string(new char[] { (char)i });
                    // Size.Ceiling rounds each dimension up separately, so 7.2 x 13.6 becomes 8 x
                    // 14.
                    this.sizes[i] = System.Drawing.Size.Ceiling(graphics.MeasureString(text, this.font));
                }
            }
        }
    }
    public System.Drawing.Size MeasureText (string text)
    {
        System.Drawing.Size empty = System.Drawing.Size.Empty;
        // An empty string returns Size.Empty (0 x 0). Sizes of 8x14 and 6x15 combine to 14x15.
        for (int i = text.Length - 1; i >= 0; i--)
        {
            // Characters with a code below 256 come from the table; others are measured directly.
            int code = (int)text[i];
            System.Drawing.Size size = code < this.sizes.Length ? this.sizes[code] : this.MeasureChar(text[i]);
            empty.Width = empty.Width + size.Width;
            if (size.Height > empty.Height)
            {
                empty.Height = size.Height;
            }
        }
        return empty;
    }
    private System.Drawing.Size MeasureChar (char c)
    {
        // Each call builds and disposes its own bitmap and Graphics.
        using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                return System.Drawing.Size.Ceiling(graphics.MeasureString(new string(new char[] { c }), this.font));
            }
        }
    }
}
