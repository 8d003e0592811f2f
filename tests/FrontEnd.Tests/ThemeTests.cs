using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The shipped theme (program\THEMES\Default - Media Center) loaded as the renderer's start (MainForm.js) and lf do:
// the media folder is AppState.car + PathConstants.c, written with backslashes.
public class ThemeTests : IDisposable
{
	private readonly PictureBox window = new PictureBox { Size = new Size(80, 60) };
	private readonly string media;

	public ThemeTests()
	{
		string root = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "FrontEnd.slnx"))) root = Path.GetDirectoryName(root);
		media = Path.Combine(root, "program") + @"\THEMES\Default - Media Center\MEDIA\";
		CommandHub.c = new MediaEngine(window, 80, 60, true, false, false, false);
	}

	public void Dispose()
	{
		// A theme without images empties the slots.
		AssetCache.LoadTheme(Path.GetTempPath() + @"\no theme\");
		CommandHub.c.bf();
		CommandHub.c = null;
		window.Dispose();
	}

	[Fact]
	public void ShippedThemeFillsTheSlotsAndTheStartBackground()
	{
		AssetCache.LoadTheme(media);
		Assert.Equal(300, AssetCache.ag.cnj.a());
		Assert.NotNull(AssetCache.ah);
		Assert.NotNull(AssetCache.x);
		Assert.NotNull(AssetCache.ci);
		// The bar's 30 frames are Selected1..15.png there and back.
		Assert.Equal(310, AssetCache.ct.cnj.a());
		Assert.Equal(310, AssetCache.dx.cnj.a());

		AssetCache.LoadBackground(media, PathConstants.BakSelected.Start);
		Assert.Equal(800, AssetCache.Background.cnj.a());
		Assert.NotNull(AssetCache.Foreground);
		// A module the theme has no background for shows none.
		AssetCache.LoadBackground(media, PathConstants.BakSelected.radio);
		Assert.Null(AssetCache.Background);
		Assert.Null(AssetCache.Foreground);
	}

	// kk: a new renderer loads the theme again; the old textures are released, not handed out again.
	[Fact]
	public void ReloadGivesNewTexturesOfTheNewRenderer()
	{
		AssetCache.LoadTheme(media);
		PageImage box = AssetCache.ag;
		CommandHub.c.bf();
		CommandHub.c = new MediaEngine(window, 80, 60, true, false, false, false);
		AssetCache.LoadTheme(media);
		Assert.NotSame(box, AssetCache.ag);
		Assert.Equal(box.cnj.a(), AssetCache.ag.cnj.a());
	}
}
