using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The grid view (AppState.bx) as MainForm drives it: made on the list, its loader started (g) and the page
// drawn (a(es)), then moved a row down (e) after AppState.nq has moved.
public class MachineTests : System.IDisposable
{
	private readonly PictureBox window = new PictureBox { Size = new Size(400, 300) };
	private readonly string artPath = Path.Combine(Path.GetTempPath(), "gameex-grid-" + System.Guid.NewGuid().ToString("N") + ".png");

	public MachineTests()
	{
		CommandHub.c = new MediaEngine(window, 400, 300, true, false, false, false);
		using (Bitmap image = new Bitmap(10, 10))
		{
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(Color.Red);
			}
			image.Save(artPath, ImageFormat.Png);
		}
	}

	public void Dispose()
	{
		AppState.bx?.d();
		AppState.bx = null;
		CommandHub.c.bf();
		CommandHub.c = null;
		window.Dispose();
		File.Delete(artPath);
	}

	[Fact]
	public void PageLoadsItsArtAndARowDownKeepsTheRowsStillShown()
	{
		// Items 1..5, item 1 with art; the page starts at item 1, which is selected.
		GameList.i = new GameList.GameEntry[6];
		GameList.i[1].aa = artPath;
		for (int item = 1; item <= 5; item++)
		{
			GameList.i[item].d = "Game " + item;
		}
		AppState.oo = 5;
		AppState.np = 1;
		AppState.oq = 1;
		MainForm owner = null;
		AppState.bx = new Machine(ref owner, AppState.oq, 1, 1, new RectangleF(0, 0, 400, 300), CommandHub.c, false);
		Assert.Equal(2, AppState.bx.dfn());
		Assert.Equal(2, AppState.bx.dfo());

		AppState.bx.g();
		AppState.bx.p.Join();
		Assert.Equal(artPath, AppState.bx.brc[0, 0].i);
		Assert.Equal("NONE", AppState.bx.brc[1, 0].i);

		CommandHub.c.ae().Clear(SharpDX.Direct3D9.ClearFlags.Target, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 255), 1f, 0);
		AppState.bx.a(AssetCache.es);
		CommandHub.c.bb();
		using (Bitmap shown = new Bitmap(400, 300))
		{
			window.DrawToBitmap(shown, new Rectangle(0, 0, 400, 300));
			Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(100, 75).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(300, 20).ToArgb());
		}

		// One row down: items 3 and 4 stay loaded and move up, item 5 is to load, no item 6.
		Machine.Tile third = AppState.bx.brc[1, 0];
		AppState.np = 3;
		AppState.bx.e();
		Assert.Same(third, AppState.bx.brc[0, 0]);
		Assert.Equal("", AppState.bx.brc[1, 0].i);
		Assert.Null(AppState.bx.brc[1, 1]);
		Assert.True(AppState.bx.bqy);
	}
}
