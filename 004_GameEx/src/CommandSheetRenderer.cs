/*
 * Parses a line-based command script into sections keyed by game name, and draws a single command
 * entry as a bitmap that mixes text with small symbol icons. LoadScript fills Sections and, when a
 * game name is given, the flat commands array for that game. RenderCommand, or RenderScaled which
 * wraps it, first calls MeasureCommand. MeasureCommand writes the shared lineSize field, and that
 * field fixes the bitmap size and the row height. The drawing then finds two-character symbol keys
 * in each row, draws their images, blanks the keys and draws the text over them. Symbol bitmaps
 * are read from disk in the constructor and released by Dispose.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
/// <summary>
/// Holds the parsed script (Sections and commands) and the symbol table, and renders one
/// CommandEntry at a time. Dispose releases the symbol images and the font.
/// </summary>
internal sealed class CommandSheetRenderer : IDisposable
{
    /// <summary>
    /// One titled command: Name is drawn as the first row and each element of Lines as a further
    /// row.
    /// </summary>
    public class CommandEntry
    {
        public string Name;
        /// <summary>
        /// Stays null until LoadScript reaches the $end line of this entry; RenderCommand needs it
        /// set.
        /// </summary>
        public string[] Lines;
        public CommandEntry(string name)
        {
            this.Name = null;
            this.Lines = null;
            this.Name = name;
        }
    }

    /// <summary>
    /// Groups the commands that follow one $info line; several game names can map to the same
    /// instance in Sections.
    /// </summary>
    public class InfoBlock
    {
        /// <summary>
        /// The whole text after '=' on the $info line, including any commas, not a single game
        /// name.
        /// </summary>
        public string Key;
        public List<CommandEntry> Commands;
        public InfoBlock(string key)
        {
            this.Key = null;
            this.Commands = null;
            this.Key = key;
            this.Commands = new List<CommandEntry>();
        }
    }

    /// <summary>
    /// Pairs a two-character token that may appear in command text with the image file drawn in its
    /// place.
    /// </summary>
    public class SymbolImage
    {
        public string Key;
        public string FileName;
        /// <summary>
        /// Null until LoadSymbolImages succeeds for this file; a missing or unreadable file leaves
        /// it null.
        /// </summary>
        public Bitmap Image;

        public SymbolImage(string key, string fileName)
        {
            this.Key = null;
            this.FileName = null;
            this.Image = null;
            this.Key = key;
            this.FileName = fileName;
        }
    }

    /// <summary>
    /// Row bookkeeping for one rendered entry; MeasureCommand sets Count and Span to the number of
    /// rows, the name row included.
    /// </summary>
    public class LineLayout
    {
        public int Offset;
        public int Span;
        public int Extra;
        public int Count;
        public LineLayout()
        {
            this.Offset = 0;
            this.Span = 20;
            this.Extra = 0;
            this.Count = 0;
        }
    }

    /// <summary>
    /// Maps each game name from $info lines to its InfoBlock; it is cleared at the start of every
    /// LoadScript.
    /// </summary>
    public Dictionary<string, InfoBlock> Sections;
    private Font font;

    /// <summary>
    /// MeasureCommand writes into this object when useSingleLayout is true, and otherwise into
    /// layouts[layoutIndex].
    /// </summary>
    private LineLayout singleLayout;
    private LineLayout[] layouts;
    private bool useSingleLayout;
    /// <summary>
    /// Widest measured row and tallest measured line of the entry last passed to MeasureCommand;
    /// RenderCommand reads it for bitmap size and row step.
    /// </summary>
    private System.Drawing.Size lineSize;
    /// <summary>
    /// Derived from lineSize in MeasureCommand at fixed ratios of 0.03 and 0.04.
    /// </summary>
    private System.Drawing.Size scaledSize;
    private System.Drawing.Size sheetSize;
    private int layoutIndex;
    /// <summary>
    /// All text widths and heights in this class come from this cache built on the bold 18-point
    /// font, so measurement and drawing use the same font.
    /// </summary>
    private FontSizeCache fontSizes;
    /// <summary>
    /// Entries of the matched game in script order; it stays empty when LoadScript gets a null game
    /// name or finds no match.
    /// </summary>
    public CommandEntry[] commands;
    public SymbolImage[] symbols;
    /// <summary>
    /// Builds the symbol table, the font-based size cache, the layouts and an empty Sections map;
    /// with loadImages false, every symbol Image stays null and symbols render as blank space.
    /// </summary>
    public CommandSheetRenderer(bool loadImages)
    {
        this.Sections = null;
        this.font = new Font("Lucida Console", 18.0f, FontStyle.Bold);
        this.singleLayout = null;
        this.layouts = null;
        this.useSingleLayout = false;
        this.lineSize = System.Drawing.Size.Empty;
        this.scaledSize = System.Drawing.Size.Empty;
        this.sheetSize = System.Drawing.Size.Empty;
        this.layoutIndex = 0;
        this.fontSizes = null;
        this.commands = new CommandEntry[0];
        // Order matters: SplitKeepDelimiters takes the first key in this order that matches at a
        // position, and RenderCommand blanks keys in this order.
        this.symbols = new SymbolImage[]
        {
            new SymbolImage("_A", "_A.png"),
            new SymbolImage("_B", "_B.png"),
            new SymbolImage("_C", "_C.png"),
            new SymbolImage("_D", "_D.png"),
            new SymbolImage("_P", "_P.png"),
            new SymbolImage("_K", "_K.png"),
            new SymbolImage("^s", "^_s.png"),
            new SymbolImage("_G", "_G.png"),
            new SymbolImage("_H", "_H.png"),
            new SymbolImage("_Z", "_Z.png"),
            new SymbolImage("^E", "^E.png"),
            new SymbolImage("^F", "^F.png"),
            new SymbolImage("^G", "^G.png"),
            new SymbolImage("^H", "^H.png"),
            new SymbolImage("^I", "^I.png"),
            new SymbolImage("^J", "^J.png"),
            new SymbolImage("^T", "^T.png"),
            new SymbolImage("^U", "^U.png"),
            new SymbolImage("^V", "^V.png"),
            new SymbolImage("^W", "^W.png"),
            new SymbolImage("_S", "_S.png"),
            new SymbolImage("^S", "^S.png"),
            new SymbolImage("_a", "__a.png"),
            new SymbolImage("_b", "__b.png"),
            new SymbolImage("_c", "__c.png"),
            new SymbolImage("_d", "__d.png"),
            new SymbolImage("_e", "__e.png"),
            new SymbolImage("_f", "__f.png"),
            new SymbolImage("_g", "__g.png"),
            new SymbolImage("_h", "__h.png"),
            new SymbolImage("_i", "__i.png"),
            new SymbolImage("_j", "__j.png"),
            new SymbolImage("_1", "_1.png"),
            new SymbolImage("_2", "_2.png"),
            new SymbolImage("_3", "_3.png"),
            new SymbolImage("_4", "_4.png"),
            new SymbolImage("_5", "_5.png"),
            new SymbolImage("_6", "_6.png"),
            new SymbolImage("_7", "_7.png"),
            new SymbolImage("_8", "_8.png"),
            new SymbolImage("_9", "_9.png"),
            new SymbolImage("_N", "_N.png"),
            new SymbolImage("_+", "_+.png"),
            new SymbolImage("_.", "_..png"),
            new SymbolImage("^1", "^1.png"),
            new SymbolImage("^2", "^2.png"),
            new SymbolImage("^3", "^3.png"),
            new SymbolImage("^4", "^4.png"),
            new SymbolImage("^6", "^6.png"),
            new SymbolImage("^7", "^7.png"),
            new SymbolImage("^8", "^8.png"),
            new SymbolImage("^9", "^9.png"),
            new SymbolImage("^!", "^!.png"),
            new SymbolImage("_!", "_!.png"),
            new SymbolImage("_k", "__k.png"),
            new SymbolImage("_l", "__l.png"),
            new SymbolImage("_m", "__m.png"),
            new SymbolImage("_n", "__n.png"),
            new SymbolImage("_o", "__o.png"),
            new SymbolImage("_p", "__p.png"),
            new SymbolImage("_q", "__q.png"),
            new SymbolImage("_r", "__r.png"),
            new SymbolImage("_s", "__s.png"),
            new SymbolImage("_t", "__t.png"),
            new SymbolImage("_u", "__u.png"),
            new SymbolImage("_v", "__v.png"),
            new SymbolImage("_w", "__w.png"),
            new SymbolImage("_x", "__x.png"),
            new SymbolImage("_y", "__y.png"),
            new SymbolImage("_z", "__z.png"),
            new SymbolImage("_L", "_L.png"),
            new SymbolImage("_M", "_M.png"),
            new SymbolImage("_Q", "_Q.png"),
            new SymbolImage("_R", "_R.png"),
            new SymbolImage("_^", "_^.png"),
            new SymbolImage("_?", "_Qu.png"),
            new SymbolImage("_X", "_X.png"),
            new SymbolImage("^M", "^M.png"),
            new SymbolImage("_|", "_Pi.png"),
            new SymbolImage("_O", "_O.png"),
            new SymbolImage("_-", "_-.png"),
            new SymbolImage("_=", "_=.png"),
            new SymbolImage("^-", "^-.png"),
            new SymbolImage("^=", "^=.png"),
            new SymbolImage("_~", "_Ti.png"),
            new SymbolImage("^*", "^As.png"),
            new SymbolImage("^?", "^Qu.png"),
            new SymbolImage("_`", "_`.png"),
            new SymbolImage("_©", "_Co.png"),
            new SymbolImage("_)", "_Br.png"),
            new SymbolImage("_(", "_Bl.png"),
            new SymbolImage("_*", "_As.png"),
            new SymbolImage("_&", "_An.png"),
            new SymbolImage("_%", "_Pe.png"),
            new SymbolImage("_$", "_Do.png"),
            new SymbolImage("_#", "_Ha.png"),
            new SymbolImage("_]", "_Sr.png"),
            new SymbolImage("_[", "_Sl.png"),
            new SymbolImage("_{", "_Cl.png"),
            new SymbolImage("_}", "_Cr.png"),
            new SymbolImage("_<", "_Lt.png"),
            new SymbolImage("_>", "_Gt.png")
        };
        checked
        {
            // Any exception during setup is caught and discarded, so a later step such as Sections
            // or the image loading may not have run.
            try
            {
                this.commands = new CommandEntry[0];
                this.fontSizes = new FontSizeCache(this.font);
                this.singleLayout = new LineLayout();
                // One hundred layout slots, indices 0 to 99, each starting with Span 20 and Count
                // 0.
                this.layouts = new LineLayout[100];
                int num = 0;
                do
                {
                    this.layouts[num] = new LineLayout();
                    num++;
                }
                while (num <= 99);
                this.Sections = new Dictionary<string, InfoBlock>();
                if (loadImages)
                {
                    this.LoadSymbolImages();
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Fills the Image of each symbol in array order from the CommandDat media folder.
    /// </summary>
    private void LoadSymbolImages()
    {
        checked
        {
            // An exception stops the loop, and the symbols after the failing one keep a null
            // Image; LoadBitmap itself already returns null for missing or unreadable files.
            try
            {
                int num = this.symbols.Length - 1;
                int num2 = 0;
                while (true)
                {
                    int num3 = num2;
                    int num4 = num;
                    if (num3 > num4)
                    {
                        break;
                    }
                    // For example the "_?" key reads "_Qu.png" from DataPath\MEDIA\CommandDat.
                    string path = Path.Combine(AppState.DataPath + "\\MEDIA\\CommandDat", this.symbols[num2].FileName);
                    this.symbols[num2].Image = LoadBitmap(path);
                    num2++;
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Disposes every loaded symbol bitmap and skips the null ones.
    /// </summary>
    public void ReleaseSymbolImages()
    {
        checked
        {
            try
            {
                int num = this.symbols.Length - 1;
                int num2 = 0;
                while (true)
                {
                    int num3 = num2;
                    int num4 = num;
                    if (num3 > num4)
                    {
                        break;
                    }
                    if (this.symbols[num2].Image != null)
                    {
                        this.symbols[num2].Image.Dispose();
                    }
                    num2++;
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Linear search of the symbol table by key; the comparison is binary, so case and every
    /// character must match exactly.
    /// </summary>
    public bool HasSymbol(string key)
    {
        checked
        {
            bool result;
            int num = this.symbols.Length - 1;
            int num2 = 0;
            while (true)
            {
                int num3 = num2;
                int num4 = num;
                if (num3 > num4)
                {
                    break;
                }
                if (Operators.CompareString(this.symbols[num2].Key, key, TextCompare: false) == 0)
                {
                    result = true;
                    return result;
                }
                num2++;
            }
            result = false;
            return result;
        }
    }

    /// <summary>
    /// Returns the Image of the first symbol whose key matches exactly, or null when no key matches
    /// or that image was never loaded.
    /// </summary>
    public Bitmap GetSymbolImage(string key)
    {
        Bitmap result;
        checked
        {
            int num = this.symbols.Length - 1;
            int num2 = 0;
            while (true)
            {
                int num3 = num2;
                int num4 = num;
                if (num3 > num4)
                {
                    break;
                }
                if (Operators.CompareString(this.symbols[num2].Key, key, TextCompare: false) == 0)
                {
                    result = this.symbols[num2].Image;
                    return result;
                }
                num2++;
            }
            result = null;
            return result;
        }
    }

    /// <summary>
    /// Sets the row count on the active layout and fills lineSize and scaledSize from the measured
    /// text of the entry.
    /// </summary>
    private void MeasureCommand(CommandEntry entry)
    {
        LineLayout layout = null;
        // With the constructor's values, where useSingleLayout is false and layoutIndex is 0, this
        // picks layouts[0].
        layout = ((!this.useSingleLayout) ? this.layouts[this.layoutIndex] : this.singleLayout);
        checked
        {
            // One row for the name plus one per line, so an entry with 3 lines gives Count and
            // Span of 4.
            layout.Count = entry.Lines.Length + 1;
            layout.Span = layout.Count;
            using (Bitmap bitmap = new Bitmap(1, 1))
            {
                using (Graphics.FromImage(bitmap))
                {
                    // Reset first, so the maximums below reflect only this entry and not the
                    // previous one.
                    this.lineSize = new System.Drawing.Size(0, 0);
                    // The name only widens the row and never sets the height; the height comes
                    // from the Lines alone.
                    System.Drawing.Size nameSize = this.fontSizes.MeasureText(entry.Name);
                    if (nameSize.Width > this.lineSize.Width)
                    {
                        this.lineSize.Width = nameSize.Width;
                    }
                    int num = entry.Lines.Length - 1;
                    int num2 = 0;
                    while (true)
                    {
                        int num3 = num2;
                        int num4 = num;
                        if (num3 > num4)
                        {
                            break;
                        }
                        System.Drawing.Size size = this.fontSizes.MeasureText(entry.Lines[num2]);
                        if (size.Width > this.lineSize.Width)
                        {
                            this.lineSize.Width = size.Width;
                        }
                        if (size.Height > this.lineSize.Height)
                        {
                            this.lineSize.Height = size.Height;
                        }
                        num2++;
                    }
                    // Truncated products: a 600-pixel width gives 600 × 0.03 = 18, and a 24-pixel
                    // height with Span 5 gives 24 × 5 × 0.04 = 4.8, truncated to 4.
                    this.scaledSize = new System.Drawing.Size(Convert.ToInt32(Math.Truncate((double)(Convert.ToSingle(this.lineSize.Width) * 0.03f))), Convert.ToInt32(Math.Truncate((double)(Convert.ToSingle(this.lineSize.Height) * Convert.ToSingle(layout.Span) * 0.04f))));
                }
            }
        }
    }

    /// <summary>
    /// Renders the entry and fits it to the given width on a black canvas; the caller owns and must
    /// dispose the returned bitmap.
    /// </summary>
    public Bitmap RenderScaled(int width, CommandEntry entry)
    {
        checked
        {
            // The content takes 93% of the width, and the remaining 7% becomes the margin.
            int num = Convert.ToInt32((double)width * 0.93);
            Bitmap bitmap = this.RenderCommand(entry);
            double num2 = (double)num / (double)bitmap.Width;
            // The scaled height plus the same total margin as the width: width 1000 gives content
            // 930, so a 600×120 render scales by 1.55 to 186, and the canvas is 1000×256.
            int num3 = Convert.ToInt32((double)bitmap.Height * num2 + (double)(width - num));
            Bitmap bitmap2 = new Bitmap(width, num3);
            Graphics graphics = Graphics.FromImage(bitmap2);
            graphics.Clear(Color.Black);
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            // Centres the scaled render: in the 1000×256 example, x = 500 − 465 = 35 and y = 128 −
            // 93 = 35, so all margins match.
            graphics.DrawImage(bitmap, Convert.ToInt32((double)width / 2.0 - (double)num / 2.0), Convert.ToInt32((double)num3 / 2.0 - Convert.ToInt32((double)bitmap.Height * num2 / 2.0)), num, Convert.ToInt32((double)bitmap.Height * num2));
            graphics.Dispose();
            // The intermediate render is disposed here, and only the scaled copy leaves the
            // method.
            bitmap.Dispose();
            return bitmap2;
        }
    }

    /// <summary>
    /// Draws in three passes: symbol images at their text positions, then blanking of the keys in
    /// the strings, then shadowed coloured text on top.
    /// </summary>
    public Bitmap RenderCommand(CommandEntry entry)
    {
        checked
        {
            // MeasureCommand must run first, because it sets lineSize, which fixes the bitmap size
            // and the row step. Entry.Lines must be set. With no lines, lineSize.Height stays 0 and
            // the Bitmap constructor throws.
            this.MeasureCommand(entry);
            Bitmap result;
            // Row 0 is the name and rows 1 onward are the lines, in order.
            string[] array = new string[entry.Lines.Length + 1];
            array[0] = entry.Name;
            Array.Copy(entry.Lines, 0, array, 1, entry.Lines.Length);
            // Fifteen rows tall; the bitmap below is instead sized to the actual row count.
            this.sheetSize = new System.Drawing.Size(this.lineSize.Width, this.lineSize.Height * 15);
            // For example, four rows at a line height of 24 give a height of 96.
            Bitmap bitmap = new Bitmap(this.sheetSize.Width, array.Length * this.lineSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.HighSpeed;
                graphics.CompositingQuality = CompositingQuality.HighSpeed;
                int num = 0;
                int num2 = 0;
                int num3 = array.Length - 1;
                int num4 = 0;
                while (true)
                {
                    int num5 = num4;
                    int num6 = num3;
                    if (num5 > num6)
                    {
                        break;
                    }
                    // The list of keys is rebuilt from the symbol table for every row and passed
                    // as the delimiters.
                    string[] array2 = new string[this.symbols.Length - 1 + 1];
                    int num7 = this.symbols.Length - 1;
                    int num8 = 0;
                    while (true)
                    {
                        int num9 = num8;
                        int num10 = num7;
                        if (num9 > num10)
                        {
                            break;
                        }
                        array2[num8] = this.symbols[num8].Key;
                        num8++;
                    }
                    // Splits the row into plain text and whole symbol keys, in their original
                    // order, so x can advance piece by piece.
                    string[] array3 = SplitKeepDelimiters(array[num4], array2);
                    num = 0;
                    int num11 = array3.Length - 1;
                    int num12 = 0;
                    while (true)
                    {
                        int num13 = num12;
                        int num14 = num11;
                        if (num13 > num14)
                        {
                            break;
                        }
                        System.Drawing.Size size = System.Drawing.Size.Empty;
                        size = this.fontSizes.MeasureText(array3[num12]);
                        // Only pieces equal to a full key get an image; plain pieces only advance
                        // x.
                        if (this.HasSymbol(array3[num12]))
                        {
                            Bitmap bitmap2 = GetSymbolImage(array3[num12]);
                            // The image is stretched into the measured size of the key's own text.
                            // That is the same box the blanked text will leave empty.
                            // GetSymbolImage gives null when images were not loaded or a file was
                            // missing, and no image is drawn then.
                            if (bitmap2 != null)
                            {
                                graphics.DrawImage(bitmap2, new System.Drawing.Rectangle(num, num2, size.Width, size.Height), 0, 0, bitmap2.Width, bitmap2.Height, GraphicsUnit.Pixel);
                            }
                        }
                        // x advances by the measured width of each piece's own text, so the images
                        // land where the key's characters would have been drawn.
                        num += size.Width;
                        num12++;
                    }
                    // Each row steps down by the tallest line height, the same value used for the
                    // bitmap height.
                    num2 += this.lineSize.Height;
                    num4++;
                }
                // Each key is replaced by two spaces, the same length as the two-character key. In
                // the monospaced Lucida Console font, the text after an icon therefore keeps its
                // position.
                int num15 = array.Length - 1;
                int num16 = 0;
                while (true)
                {
                    int num17 = num16;
                    int num18 = num15;
                    if (num17 > num18)
                    {
                        break;
                    }
                    int num19 = this.symbols.Length - 1;
                    int num20 = 0;
                    while (true)
                    {
                        int num21 = num20;
                        int num22 = num19;
                        if (num21 > num22)
                        {
                            break;
                        }
                        array[num16] = array[num16].Replace(this.symbols[num20].Key, "  ");
                        num20++;
                    }
                    num16++;
                }
                num = 0;
                num2 = 0;
                int num23 = array.Length - 1;
                int num24 = 0;
                while (true)
                {
                    int num25 = num24;
                    int num26 = num23;
                    if (num25 > num26)
                    {
                        break;
                    }
                    Brush brush = new SolidBrush(Color.Black);
                    Brush brush2 = null;
                    // The colour depends on the blanked row and the order of the checks. A row
                    // like "[x[" is red before the "[x]" rule is tested. A single "[" is red,
                    // because it starts and ends with "[". A row ending in a symbol key now ends
                    // in spaces, so it falls through to white.
                    if (array[num24].StartsWith("[") && array[num24].EndsWith("["))
                    {
                        brush2 = new SolidBrush(Color.Red);
                    }
                    else if (array[num24].StartsWith("«") && array[num24].EndsWith("»"))
                    {
                        brush2 = new SolidBrush(Color.Red);
                    }
                    else if (array[num24].StartsWith("*") && array[num24].EndsWith("*"))
                    {
                        brush2 = new SolidBrush(Color.Yellow);
                    }
                    else if (array[num24].StartsWith(":") && array[num24].EndsWith(":"))
                    {
                        brush2 = new SolidBrush(Color.Yellow);
                    }
                    else if (array[num24].StartsWith("[") && array[num24].EndsWith("]"))
                    {
                        brush2 = new SolidBrush(Color.Yellow);
                    }
                    else if (ConsistsOnlyOf(array[num24], '-'))
                    {
                        // A row made only of dashes, such as "-----", is drawn yellow.
                        brush2 = new SolidBrush(Color.Yellow);
                    }
                    else
                    {
                        brush2 = new SolidBrush(Color.White);
                    }
                    // A black copy offset by one pixel right and down is drawn first, so the
                    // coloured text sits on a shadow.
                    graphics.DrawString(array[num24], this.font, brush, (float)(num + 1), (float)(num2 + 1), StringFormat.GenericTypographic);
                    graphics.DrawString(array[num24], this.font, brush2, (float)num, (float)num2, StringFormat.GenericTypographic);
                    brush.Dispose();
                    brush2.Dispose();
                    num2 += this.lineSize.Height;
                    num24++;
                }
            }
            // The caller owns the returned bitmap; RenderScaled disposes it after copying.
            result = bitmap;
            return result;
        }
    }

    /// <summary>
    /// Reads a script and fills Sections. With a game name, it also collects that game's commands
    /// and returns true once the name is found in a $info line.
    /// </summary>
    public bool LoadScript(string path, string gameName)
    {
        checked
        {
            bool result;
            // Both results are reset, so a second call does not mix scripts.
            this.commands = new CommandEntry[0];
            // Parser state: 1 after a '#' line, 2 after $info, 3 after $cmd, 4 after the command
            // name, 5 after $end; in states 0, 1, 2 and 5, plain lines are ignored.
            int num = 0;
            List<string> list = new List<string>();
            InfoBlock infoBlock = null;
            CommandEntry entry = null;
            bool flag = false;
            this.Sections.Clear();
            // Read as ASCII, so any byte outside ASCII comes back as '?'. A missing file throws
            // out of this method, because it has no try block.
            string[] array = File.ReadAllLines(path, Encoding.ASCII);
            int num2 = array.Length - 1;
            int num3 = 0;
            while (true)
            {
                int num4 = num3;
                int num5 = num2;
                if (num4 > num5)
                {
                    break;
                }
                // Every line is trimmed before its prefix is checked, so indented directives still
                // work.
                string text = array[num3].Trim();
                // A comment also leaves state 4, so plain lines after a '#' inside a command body
                // are dropped until the next directive.
                if (text.StartsWith("#"))
                {
                    num = 1;
                }
                else if (text.StartsWith("$info"))
                {
                    num = 2;
                    // A new $info after the matched game has been seen ends parsing: the current
                    // entry is stored again at the ArrayUtil.bd slot and true is returned.
                    if (flag)
                    {
                        if (this.commands.Length > 0)
                        {
                            this.commands[ArrayUtil.bd(this.commands)] = entry;
                        }
                        result = true;
                        return result;
                    }
                    infoBlock = null;
                    string[] array3 = text.Split('=');
                    // Exactly one '=' is required; "$info" alone or "$info=a=b" creates no block,
                    // and the following commands are skipped.
                    if (array3.Length == 2)
                    {
                        // A comma list such as "$info=sf2,sf2ce" maps every non-empty trimmed name
                        // to one shared block whose Key is "sf2,sf2ce".
                        if (array3[1].Contains(","))
                        {
                            string[] array4 = array3[1].Split(',');
                            infoBlock = new InfoBlock(array3[1]);
                            int num6 = array4.Length - 1;
                            int num7 = 0;
                            while (true)
                            {
                                int num8 = num7;
                                int num9 = num6;
                                if (num8 > num9)
                                {
                                    break;
                                }
                                if (Operators.CompareString(array4[num7].Trim(), string.Empty, TextCompare: false) != 0)
                                {
                                    // Dictionary.Add throws when a name is already a key, so a
                                    // name repeated across $info lines makes the whole call throw.
                                    if (gameName != null)
                                    {
                                        if (Operators.CompareString(gameName, array4[num7].Trim(), TextCompare: false) == 0)
                                        {
                                            this.Sections.Add(array4[num7].Trim(), infoBlock);
                                            flag = true;
                                        }
                                    }
                                    else
                                    {
                                        this.Sections.Add(array4[num7].Trim(), infoBlock);
                                    }
                                }
                                num7++;
                            }
                        }
                        else if (gameName != null)
                        {
                            // The single value is compared and stored untrimmed; on no match
                            // infoBlock stays null, and the following command names are ignored.
                            if (Operators.CompareString(gameName, array3[1], TextCompare: false) == 0)
                            {
                                this.Sections.Add(array3[1], Assign(ref infoBlock, new InfoBlock(array3[1])));
                                flag = true;
                            }
                        }
                        else
                        {
                            this.Sections.Add(array3[1], Assign(ref infoBlock, new InfoBlock(array3[1])));
                        }
                    }
                }
                else if (text.StartsWith("$cmd"))
                {
                    // The next plain line becomes the name of a new entry.
                    num = 3;
                    entry = null;
                    if (flag)
                    {
                        // Only for the matched game, commands is re-created through
                        // Utils.CopyArray with the existing entries kept, at a length derived from
                        // ArrayUtil.bd, to make room for this command.
                        this.commands = (CommandEntry[])Utils.CopyArray(this.commands, new CommandEntry[ArrayUtil.bd(this.commands) + 1 + 1]);
                    }
                }
                else if (text.StartsWith("$end"))
                {
                    // Closing an entry copies the collected lines into it; when no entry was open,
                    // the list is kept as it is.
                    num = 5;
                    if (entry != null)
                    {
                        entry.Lines = list.ToArray();
                        list.Clear();
                        if (flag)
                        {
                            // The finished entry goes into the slot given by ArrayUtil.bd, the
                            // same helper used to size the array at $cmd.
                            this.commands[ArrayUtil.bd(this.commands)] = entry;
                        }
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 3:
                            if (infoBlock != null)
                            {
                                // The first plain line after $cmd is the name; it is added to the
                                // current block, and state 4 then collects body lines.
                                infoBlock.Commands.Add(Assign(ref entry, new CommandEntry(text)));
                                num = 4;
                            }
                            break;
                        case 4:
                            if (entry != null)
                            {
                                // Body lines are stored trimmed, with each ArrayUtil.v(63)
                                // character replaced by '-'.
                                list.Add(text.Replace(ArrayUtil.v(63), '-'));
                            }
                            break;
                    }
                }
                num3++;
            }
            // A null gameName never sets flag, so such a call fills Sections, leaves commands
            // empty and returns false.
            if (flag)
            {
                result = true;
                return result;
            }
            result = false;
            return result;
        }
    }

    /// <summary>
    /// Returns an independent copy of the image file, or null when the file is absent or cannot be
    /// read.
    /// </summary>
    public static Bitmap LoadBitmap(string path)
    {
        Bitmap result = null;
        try
        {
            if (FileLogHelper.FileExists(path))
            {
                // Copying into a new Bitmap and disposing the one from Image.FromFile releases the
                // lock GDI+ keeps on the source file.
                using (Bitmap original = (Bitmap)Image.FromFile(path))
                {
                    result = new Bitmap(original);
                }
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// True only when the text is non-empty and every character equals c: "---" is true, while "-
    /// -" and "" are false.
    /// </summary>
    public static bool ConsistsOnlyOf(string text, char c)
    {
        bool result;
        if (string.IsNullOrEmpty(text))
        {
            result = false;
        }
        else
        {
            checked
            {
                int num = text.Length - 1;
                int num2 = 0;
                while (true)
                {
                    int num3 = num2;
                    int num4 = num;
                    if (num3 > num4)
                    {
                        break;
                    }
                    if (Operators.CompareString(Conversions.ToString(text[num2]), Conversions.ToString(c), TextCompare: false) != 0)
                    {
                        result = false;
                        return result;
                    }
                    num2++;
                }
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Splits text on any of the delimiters and keeps each delimiter as its own element between the
    /// pieces. Empty pieces are dropped.
    /// </summary>
    public static string[] SplitKeepDelimiters(string text, string[] delimiters)
    {
        checked
        {
            int num = 0;
            List<string> list = new List<string>();
            // Split with StringSplitOptions.None keeps empty pieces, so each piece and delimiter
            // can be matched back to a position in the text.
            string[] array = text.Split(delimiters, StringSplitOptions.None);
            int num2 = array.Length - 1;
            int num3 = 0;
            while (true)
            {
                int num4 = num3;
                int num5 = num2;
                if (num4 > num5)
                {
                    break;
                }
                // An empty piece comes from adjacent keys or a key at either end. It is skipped,
                // but the position below still advances by its length of zero.
                if (Operators.CompareString(array[num3], string.Empty, TextCompare: false) != 0)
                {
                    list.Add(array[num3]);
                }
                // num tracks the index in the original text where the next delimiter must start.
                // For "A_Bx" split on "_B", after "A" it is 1, and "_B" is found there.
                num += array[num3].Length;
                int num6 = delimiters.Length - 1;
                int num7 = 0;
                while (true)
                {
                    int num8 = num7;
                    int num9 = num6;
                    if (num8 > num9)
                    {
                        break;
                    }
                    // Of the delimiters that start exactly at num, the first one in array order is
                    // added, and num moves past it. For "A_Bx" the result is "A", "_B", "x".
                    if (text.IndexOf(delimiters[num7], num) == num)
                    {
                        if (Operators.CompareString(delimiters[num7], string.Empty, TextCompare: false) != 0)
                        {
                            list.Add(delimiters[num7]);
                        }
                        num += delimiters[num7].Length;
                        break;
                    }
                    num7++;
                }
                num3++;
            }
            return list.ToArray();
        }
    }

    /// <summary>
    /// Symbol images are disposed before the font; after this the renderer should not draw again.
    /// </summary>
    public void Dispose()
    {
        this.ReleaseSymbolImages();
        this.font.Dispose();
    }

    /// <summary>
    /// Stores a value in the referenced variable and returns it, so a new object can be kept in a
    /// local and passed to Add in one expression.
    /// </summary>
    private static T Assign<T>(ref T target, T value)
    {
        target = value;
        return value;
    }
}
