/*
 * Each test builds a MediaEngine on an 80x60 picture box, held in the static CommandHub.c, plus a
 * 10x10 solid red PNG in the temp folder. Pixel checks read the window through Shown, so anything
 * a test draws counts only after bb. Dispose empties the cached texture slot, ends the engine and
 * clears the static, so the next test starts without a cached texture or engine.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The renderer as the frame uses it: theme textures loaded once through AssetCache, drawn by PageImage and
// FontFactory.h into the device on the window, shown by the end of the frame (bb).
public class DisplayTests : System.IDisposable
{
	// The render surface, as MainForm's picture box m.
	private readonly PictureBox window = new PictureBox { Size = new Size(80, 60) };
	private readonly string imagePath = Path.Combine(Path.GetTempPath(), "gameex-display-" + System.Guid.NewGuid().ToString("N") + ".png");

	public DisplayTests()
	{
		CommandHub.c = new MediaEngine(window, 80, 60, true, false, false, false);
		using (Bitmap image = new Bitmap(10, 10))
		{
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(Color.Red);
			}
			image.Save(imagePath, ImageFormat.Png);
		}
	}

	public void Dispose()
	{
		AssetCache.a(ref AssetCache.ag);
		CommandHub.c.bf();
		CommandHub.c = null;
		window.Dispose();
		File.Delete(imagePath);
	}

	// The frame as the window shows it.
	private Bitmap Shown()
	{
		CommandHub.c.bb();
		Bitmap shown = new Bitmap(80, 60);
		window.DrawToBitmap(shown, new Rectangle(0, 0, 80, 60));
		return shown;
	}

	[Fact]
	public void ThemeImageLoadsOnceAndDrawsScaledAtItsAlpha()
	{
		AssetCache.ag = AssetCache.Load(imagePath);
		// Loading the same path again is expected to return the cached object, not a second
		// texture.
		Assert.Same(AssetCache.ag, AssetCache.Load(imagePath));
		Assert.Equal(10, AssetCache.ag.cnj.a());

		// Clearing to opaque black makes every undrawn pixel read as black.
		CommandHub.c.ae().Clear(SharpDX.Direct3D9.ClearFlags.Target, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 255), 1f, 0);
		// The 10x10 source is stretched over x 20 to 60 and y 10 to 30, so (40,20) lies inside and
		// reads red while (10,20) lies outside and stays black.
		AssetCache.ag.m(new RectangleF(20, 10, 40, 20), new Rectangle(0, 0, 10, 10), 255);
		CommandHub.c.al(0.5);
		// After al(0.5) the square at 0,40 drawn at 255 is expected to show red of about half
		// strength, between 110 and 145, at (5,45).
		AssetCache.ag.q(new RectangleF(0, 40, 10, 10), 255);
		using (Bitmap shown = Shown())
		{
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), shown.GetPixel(40, 20).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(10, 20).ToArgb());
			Color faded = shown.GetPixel(5, 45);
			Assert.InRange(faded.R, 110, 145);
		}
	}

	[Fact]
	public void ReleasedSlotIsEmptiedAndTheFileLoadsAnew()
	{
		AssetCache.ag = AssetCache.Load(imagePath);
		PageImage first = AssetCache.ag;
		AssetCache.a(ref AssetCache.ag);
		Assert.Null(AssetCache.ag);
		// Once the slot is emptied, a new load must build a new object rather than return the
		// released one.
		Assert.NotSame(first, AssetCache.Load(imagePath));
	}

	// Build B's fade between two pictures starts from a copy of the old one (MediaEngine.bk).
	[Fact]
	public void FadeStartsFromACopyScaledToThePage()
	{
		AssetCache.ag = AssetCache.Load(imagePath);
		DisplayMode canvas = new DisplayMode();
		canvas.a(40);
		canvas.b(40);
		PageImage page = new PageImage(canvas, CommandHub.c, true, true);
		CommandHub.c.bk(AssetCache.ag, page);
		CommandHub.c.ae().Clear(SharpDX.Direct3D9.ClearFlags.Target, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 255), 1f, 0);
		page.m(new RectangleF(0, 0, 40, 40), new Rectangle(0, 0, 40, 40), 255);
		using (Bitmap shown = Shown())
		{
			// (35,35) is red only if the 10x10 copy was scaled over the whole 40x40 page; (45,20)
			// lies beyond the page and stays black.
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), shown.GetPixel(35, 35).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(45, 20).ToArgb());
		}
		page.y();
	}

	[Fact]
	public void PageDrawnIntoThenShown()
	{
		DisplayMode canvas = new DisplayMode();
		canvas.a(80);
		canvas.b(60);
		PageImage page = new PageImage(canvas, CommandHub.c, true, true);
		SharpDX.Direct3D9.Surface screen = CommandHub.c.bt();
		// The text is drawn between handing the page's surface to bu and handing back the surface
		// bt returned, so it lands in the page; the screen clear that follows then leaves it
		// untouched.
		CommandHub.c.bu(page.aa());
		FontFactory.h.a("WWW", 0, 0, 80, Color.White, 2f);
		CommandHub.c.bu(screen);
		CommandHub.c.ae().Clear(SharpDX.Direct3D9.ClearFlags.Target, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 255), 1f, 0);
		page.m(new RectangleF(0, 0, 80, 60), new Rectangle(0, 0, 80, 60), 255);
		using (Bitmap shown = Shown())
		{
			int lit = 0;
			for (int x = 0; x < 80; x++)
			{
				for (int y = 0; y < 60; y++)
				{
					if (shown.GetPixel(x, y).R > 128)
					{
						lit++;
					}
				}
			}
			// White text on black lights the red channel, so the count must be at least 20 yet
			// under half of the 4800 pixels.
			Assert.InRange(lit, 20, 80 * 60 / 2);
		}
		page.y();
	}
}
