using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// FileUtil as MainForm and BoolParser call it: its body is ArtworkResolver (ArtworkResolver.NetworkShares/.PathSearch/.FileLookup.cs,
// Form1.vb.modules.cs, Module1.vb.cs).
public class FileUtilTests : System.IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "gameex-fileutil-" + System.Guid.NewGuid().ToString("N"));

	public FileUtilTests()
	{
		Directory.CreateDirectory(folder);
		// Each test lists its own new folder: drop the listings (and the log helper's case cache) of an earlier one.
		FileUtil.bwm = true;
	}

	public void Dispose() => Directory.Delete(folder, true);

	private string Touch(string name)
	{
		string path = Path.Combine(folder, name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, "x");
		return path;
	}

	// The video/artwork lookup BoolParser makes: FileUtil.al(folder, FileUtil.h(game, ""), "mp4").
	[Fact]
	public void ArtworkIsFoundUnderTheNameItsRegionAndVersionTagsStripped()
	{
		Touch("Doom.mp4");
		Touch("Quake v1.2.mp4");
		Touch("Half Life (Europe).mp4");

		Assert.Equal(folder + "\\Doom.mp4", FileUtil.al(folder, FileUtil.h("Doom (USA)", ""), "mp4"));
		Assert.EndsWith("quake v1.2.mp4", FileUtil.al(folder, "Quake v1.0", "mp4").ToLower());
		Assert.EndsWith("half life (europe).mp4", FileUtil.al(folder, "Half Life", "mp4").ToLower());
		Assert.Equal("", FileUtil.al(folder, "Heretic", "mp4"));
		Assert.Equal("a_b_c", FileUtil.h("a/b:c", "_"));
	}

	// Artwork checks read a cached listing of the folder; once MainForm has downloaded artwork it raises its
	// media flags (e.g. bwm), and the next check sees the new file.
	[Fact]
	public void NewArtworkIsSeenOnceMainFormRaisesItsMediaFlag()
	{
		Touch("Doom.png");
		string quake = Path.Combine(folder, "Quake.png");
		Assert.True(FileUtil.ap(Path.Combine(folder, "Doom.png")));
		Assert.False(FileUtil.ap(quake));
		File.WriteAllText(quake, "x");
		Assert.False(FileUtil.ap(quake));
		FileUtil.bwm = true;
		Assert.True(FileUtil.ap(quake));
	}

	// On a case-sensitive disk an artwork folder can hold "Doom.png" and "doom.png"; the artwork check still
	// answers.
	[Fact]
	public void ArtworkNamesDifferingOnlyInCaseAreFound()
	{
		Touch("Doom.png");
		Touch("doom.png");

		Assert.True(FileUtil.ap(Path.Combine(folder, "Doom.png")));
		Assert.False(FileUtil.ap(Path.Combine(folder, "Quake.png")));
	}

	// Artwork lookups remember the listings of the last 551 folders; once older folders are dropped, every
	// remembered folder still answers from its own listing.
	[Fact]
	public void ArtworkIsFoundAfterOlderFolderListingsAreDropped()
	{
		for (int i = 0; i < 560; i++)
		{
			Touch(Path.Combine("emu" + i, "game" + i + " v1.2.mp4"));
			Assert.EndsWith("game" + i + " v1.2.mp4", FileUtil.al(Path.Combine(folder, "emu" + i), "game" + i + " v1.0", "mp4"));
		}
		Assert.EndsWith("game300 v1.2.mp4", FileUtil.al(Path.Combine(folder, "emu300"), "game300 v1.0", "mp4"));
	}

	// The size MainForm measures for a folder (FileUtil.aj(path, "*.*", "*.*", ref size)) counts each file once,
	// also in subfolders.
	[Fact]
	public void FolderSizeCountsEachNestedFileOnce()
	{
		Touch("a.txt");
		Touch(Path.Combine("sub", "b.txt"));
		Touch(Path.Combine("sub", "deeper", "c.txt"));

		long size = 0L;
		FileUtil.aj(folder, "*.*", "*.*", ref size);
		Assert.Equal(3L, size);
	}

	// The local video list (MainForm's FileUtil.ba(folder, "*.*", "*.avi;*.mpg;*.mp4", true, false)): the
	// patterns at every level, subfolders after the folder's own files.
	[Fact]
	public void FileListHoldsEveryPatternsFilesDownTheTree()
	{
		AppState.MainWindow = new MainForm();
		string top = Touch("a.avi");
		string nested = Touch(Path.Combine("sub", "b.mp4"));
		Touch("c.txt");

		string[] files = FileUtil.ba(folder, "*.*", "*.avi;*.mpg;*.mp4", true, false);
		Assert.Equal(new[] { top, nested }, files);
		Assert.Single(FileUtil.ba(folder, "*.*", "*.avi;*.mpg;*.mp4", false, false));
	}

	// Themes and emulator packs are unpacked into the temp folder (FileUtil.bf(file, FileUtil.ab() + "Unzipped7-Zip")):
	// a zip's files land under the folder (an entry reaching outside it is skipped); anything else is read as
	// gzip into one file named after the archive.
	[Fact]
	public void ArchivesUnpackIntoTheFolderAndNothingLandsOutsideIt()
	{
		string zip = Path.Combine(folder, "theme.zip");
		using (ZipOutputStream output = new ZipOutputStream(File.Create(zip)))
		{
			foreach (string name in new[] { "theme.ini", "media/back.png", "../escape.txt" })
			{
				output.PutNextEntry(new ZipEntry(name));
				byte[] body = System.Text.Encoding.ASCII.GetBytes(name);
				output.Write(body, 0, body.Length);
			}
		}
		string target = Path.Combine(folder, "out");
		Directory.CreateDirectory(target);
		FileUtil.bf(zip, target);
		Assert.Equal("theme.ini", File.ReadAllText(Path.Combine(target, "theme.ini")));
		Assert.Equal("media/back.png", File.ReadAllText(Path.Combine(target, "media", "back.png")));
		Assert.False(File.Exists(Path.Combine(folder, "escape.txt")));

		string gz = Path.Combine(folder, "game.gz");
		using (GZipOutputStream output = new GZipOutputStream(File.Create(gz)))
		{
			byte[] body = System.Text.Encoding.ASCII.GetBytes("rom");
			output.Write(body, 0, body.Length);
		}
		FileUtil.bf(gz, target);
		Assert.Equal("rom", File.ReadAllText(Path.Combine(target, "game")));
	}

	// The folder and file checks MainForm makes before it writes or starts anything: t (a folder is there),
	// bc (a file is there), bd (a folder name is usable: rooted, no wildcards, at most two ':').
	[Fact]
	public void PathChecksTellFoldersFilesAndUnusableNames()
	{
		string file = Touch("game.exe");
		string present = folder;
		string missing = Path.Combine(folder, "none");
		Assert.True(FileUtil.t(ref present));
		Assert.False(FileUtil.t(ref missing));
		// Each folder has its own answer: a missing ".../none/snap" does not refuse an existing ".../snap".
		string missingSnap = Path.Combine(folder, "none", "snap"), snap = Directory.CreateDirectory(Path.Combine(folder, "snap")).FullName;
		Assert.False(FileUtil.t(ref missingSnap));
		Assert.True(FileUtil.t(ref snap));
		Assert.True(FileUtil.bc(ref file));
		string missingFile = Path.Combine(folder, "none.exe");
		Assert.False(FileUtil.bc(ref missingFile));

		string usable = "C:\\Games\\Roms";
		string colons = "C:\\Games:\\Roms:\\x";
		string wildcard = "C:\\Games\\*";
		Assert.True(FileUtil.bd(ref usable));
		Assert.False(FileUtil.bd(ref colons));
		Assert.False(FileUtil.bd(ref wildcard));
		Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), FileUtil.ab());
	}
}

// BoolParser's own rules that its jobs rest on.
public class FileUtilBoolParserTests
{
	// Settings read from GameEx.ini: "true", "on", "yes" and "1" in any case are true, anything else false.
	[Fact]
	public void SettingTextIsTrueOnlyForItsFourWords()
	{
		foreach (string text in new[] { "True", "ON", "yes", "1" })
			Assert.True(BoolParser.dgx(text));
		foreach (string text in new[] { "false", "0", "", "enabled" })
			Assert.False(BoolParser.dgx(text));
	}

	// The artwork lookup's version match: "v1.2" and "Rev 3" tags go, the title stays.
	[Fact]
	public void VersionTagsAreStrippedFromTitles()
	{
		Assert.Equal("Quake", BoolParser.StripVersionTags("Quake v1.2").Trim());
		Assert.Equal("Street Fighter II", BoolParser.StripVersionTags("Street Fighter II Rev 3").Trim());
		Assert.Equal("", BoolParser.StripVersionTags(null));
	}
}
