using System.Drawing;
using System.IO;
using System.Threading;

/// <summary>
/// The grid view (AppState.bx, AppState.pz == 2): the list's items as a page of rows × columns of art
/// tiles, item AppState.np at the top left. The loader thread p fills the tiles' textures (brc); a(es)
/// draws them through the renderer, the selected item (AppState.oq) at full strength.
/// </summary>
internal sealed class Machine
{
    /// <summary>One cell: the art file tried (i; "" until the loader has looked, "NONE" when the item has
    /// none) and its texture.</summary>
    public sealed class Tile
    {
        public string i = "";
        public PageImage Texture;
    }

    // The grid is to be made again at the next pass (after d, or set by MainForm).
    public bool bra;
    // Some tiles are still to be loaded (the next pass starts the loader, g).
    public bool bqy;
    // Every tile of the page has been looked at.
    public bool n;
    // The tiles, [row, column]; a cell past the list's last item is null.
    public Tile[,] brc;
    // The loader thread.
    public Thread p;
    MediaEngine engine;
    RectangleF area;
    int rows = 1;
    int columns = 1;
    volatile bool stopping;

    public Machine(ref MainForm owner, int selected, int row, int column, object area, MediaEngine engine, bool large)
    {
        a(ref owner, selected, row, column, area, engine, large);
    }

    /// <summary>Lays the grid out on the area (the whole render target when none is given): large tiles
    /// when large is set, at least row × column of them.</summary>
    public void a(ref MainForm owner, int selected, int row, int column, object area, MediaEngine engine, bool large)
    {
        this.engine = engine;
        if (area is RectangleF)
        {
            this.area = (RectangleF)area;
        }
        else
        {
            SharpDX.Direct3D9.SurfaceDescription screen = engine.bt().Description;
            this.area = new RectangleF(0, 0, screen.Width, screen.Height);
        }
        columns = System.Math.Max(column, (int)(this.area.Width / (large ? 320 : 200)));
        rows = System.Math.Max(row, (int)(this.area.Height / (large ? 240 : 150)));
        brc = null;
        h();
    }

    /// <summary>The rows of the page (dfn in build B).</summary>
    public int dfl()
    {
        return rows;
    }

    /// <summary>The columns of the page (dfo in build B).</summary>
    public int dfm()
    {
        return columns;
    }

    public int dfn() => dfl(); // B name
    public int dfo() => dfm(); // B name

    /// <summary>The page starts elsewhere (a page or a jump): every tile is loaded again.</summary>
    public void h()
    {
        c();
        Release(brc);
        brc = new Tile[rows, columns];
        Fit();
        bqy = true;
        n = false;
    }

    /// <summary>Gives each cell of an item of the list a tile, and drops the tiles past the list's end
    /// (AppState.np may change after h, e or f).</summary>
    void Fit()
    {
        for (int row = 0; row < rows; row++)
        {
            for (int column = 0; column < columns; column++)
            {
                if (ItemAt(row, column) > AppState.oo)
                {
                    if (brc[row, column] != null)
                    {
                        AssetCache.a(ref brc[row, column].Texture);
                        brc[row, column] = null;
                    }
                }
                else if (brc[row, column] == null)
                {
                    brc[row, column] = new Tile();
                }
            }
        }
    }

    /// <summary>The page moved one row down (AppState.np grew by a row): the rows move up and the last is
    /// loaded.</summary>
    public void e()
    {
        Shift(1);
    }

    /// <summary>The page moved one row up: the rows move down and the first is loaded.</summary>
    public void f()
    {
        Shift(-1);
    }

    void Shift(int by)
    {
        c();
        if (brc == null)
        {
            h();
            return;
        }
        Tile[,] tiles = new Tile[rows, columns];
        for (int row = 0; row < rows; row++)
        {
            int from = row + by;
            for (int column = 0; column < columns && from >= 0 && from < rows; column++)
            {
                tiles[row, column] = brc[from, column];
                brc[from, column] = null;
            }
        }
        Release(brc);
        brc = tiles;
        Fit();
        bqy = true;
        n = false;
    }

    /// <summary>Starts the loader on the tiles not looked at yet.</summary>
    public void g()
    {
        c();
        if (brc == null)
        {
            return;
        }
        Fit();
        Tile[,] tiles = brc;
        // The art is looked up here, on the list's thread (FileUtil's lookups keep what they find), and loaded by p.
        string[,] art = new string[rows, columns];
        for (int row = 0; row < rows; row++)
        {
            for (int column = 0; column < columns; column++)
            {
                art[row, column] = tiles[row, column] != null && tiles[row, column].i == "" ? ArtOf(AppState.np + row * columns + column) : "NONE";
            }
        }
        p = new Thread(() => Load(tiles, art));
        p.IsBackground = true;
        p.Start();
    }

    void Load(Tile[,] tiles, string[,] art)
    {
        for (int row = 0; row < tiles.GetLength(0); row++)
        {
            for (int column = 0; column < tiles.GetLength(1); column++)
            {
                Tile tile = tiles[row, column];
                if (stopping)
                {
                    return;
                }
                if (tile == null || tile.i != "")
                {
                    continue;
                }
                string path = art[row, column];
                if (path != "NONE")
                {
                    try
                    {
                        tile.Texture = new PageImage(path, engine);
                    }
                    catch (System.Exception)
                    {
                        path = "NONE";
                    }
                }
                tile.i = path;
            }
        }
    }

    /// <summary>The item's art: the path the list found for it (GameList.i[].aa) where it names a file (the list keeps
    /// it lowercased, which names none where file names keep their case), else its picture as the list looks it up
    /// (FileUtil.b, images only, BackgroundImages.cu left as it is); "NONE" when there is no such file.</summary>
    static string ArtOf(int index)
    {
        GameList.GameEntry[] items = GameList.i;
        if (items == null || index >= items.Length)
        {
            return "NONE";
        }
        string path = items[index].aa;
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            bool none = false;
            path = FileUtil.b(items[index], ref none, ref none, ref none, ref none, ref none, true, true, AppState.te, false, false, false, false, false);
        }
        return string.IsNullOrEmpty(path) || !File.Exists(path) ? "NONE" : path;
    }

    /// <summary>Draws the page: each tile's art in its cell (its item's name where it has none), the others
    /// dimmed beside the selected one.</summary>
    public void a(SurfacePainter painter)
    {
        Tile[,] tiles = brc;
        if (tiles == null)
        {
            return;
        }
        float width = area.Width / columns;
        float height = area.Height / rows;
        for (int row = 0; row < rows; row++)
        {
            for (int column = 0; column < columns; column++)
            {
                Tile tile = tiles[row, column];
                if (tile == null)
                {
                    continue;
                }
                int item = ItemAt(row, column);
                bool selected = item == AppState.oq;
                Rectangle cell = Rectangle.Round(new RectangleF(area.X + column * width + 4, area.Y + row * height + 4, width - 8, height - 8));
                PageImage texture = tile.Texture;
                if (texture != null)
                {
                    if (selected)
                    {
                        painter.ai(cell, texture, 0);
                    }
                    else
                    {
                        texture.q(cell, 150);
                    }
                }
                else if (tile.i == "NONE" && GameList.i != null && item < GameList.i.Length)
                {
                    FontFactory.h.a(GameList.i[item].d ?? "", cell.X, cell.Y + cell.Height / 2 - 10, cell.Right, selected ? Color.White : Color.Gray, 1f);
                }
            }
        }
    }

    /// <summary>Before a game starts: the tiles' textures are given back, their paths kept.</summary>
    public void a()
    {
        c();
        Release(brc);
    }

    /// <summary>After a game: the tiles are loaded again.</summary>
    public void b()
    {
        h();
    }

    /// <summary>The grid is let go: the loader stopped, the textures given back, no tiles; the next pass
    /// makes it again (bra), on the view's settings then (e.g. AppState.sv's large tiles).</summary>
    public void d()
    {
        c();
        Release(brc);
        brc = null;
        bqy = false;
        n = false;
        bra = true;
    }

    /// <summary>Stops the loader and waits for it.</summary>
    void c()
    {
        if (p != null && p.IsAlive)
        {
            stopping = true;
            p.Join();
        }
        stopping = false;
    }

    int ItemAt(int row, int column)
    {
        return AppState.np + row * columns + column;
    }

    static void Release(Tile[,] tiles)
    {
        if (tiles == null)
        {
            return;
        }
        foreach (Tile tile in tiles)
        {
            if (tile != null)
            {
                AssetCache.a(ref tile.Texture);
            }
        }
    }
}
