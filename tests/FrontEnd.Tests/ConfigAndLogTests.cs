using System;
using System.IO;
using Xunit;

// Settings: MainForm reads every setting through ConfigReader.a/b; while the taskbar is hidden a
// layout file may override the main GameEx.ini.
public class ConfigReaderTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "gameex-config-" + Guid.NewGuid().ToString("N"));
	private readonly IniFile mainIni = AppState.IniReader;
	private readonly inireader.inireadernet layoutD = ScreenLayout.IniReaderD, layoutF = ScreenLayout.IniReaderF;

	public ConfigReaderTests()
	{
		Directory.CreateDirectory(folder);
		AppState.IniReader = Ini("GameEx.ini", "[General]\r\nTitle=main\r\nWidth=1024\r\n[internal]\r\nSelectedGame=7\r\n");
		ScreenLayout.IniReaderD = Ini("layoutD.ini", "[General]\r\nTitle=\r\nWidth=800\r\n");
		ScreenLayout.IniReaderF = Ini("layoutF.ini", "[General]\r\nTitle=from F\r\n");
	}

	private IniFile Ini(string name, string text)
	{
		File.WriteAllText(Path.Combine(folder, name), text);
		return new IniFile(Path.Combine(folder, name));
	}

	public void Dispose()
	{
		AppState.IsTaskbarHidden = false;
		AppState.IniReader = mainIni;
		ScreenLayout.IniReaderD = layoutD;
		ScreenLayout.IniReaderF = layoutF;
		Directory.Delete(folder, true);
	}

	[Fact]
	public void MainSettingsAreReadWhileTheTaskbarShows()
	{
		AppState.IsTaskbarHidden = false;
		Assert.Equal("main", ConfigReader.a("Title", "def"));
		Assert.Equal(1024, ConfigReader.a("Width", 0));
		Assert.Equal("7", ConfigReader.b("SelectedGame", "1"));
		Assert.Equal("def", IniReader.a("General", "Missing", "def"));
	}

	[Fact]
	public void LayoutFilesOverrideInOrderWhileTheTaskbarIsHidden()
	{
		AppState.IsTaskbarHidden = true;
		// D's empty Title counts as missing, so F's value is taken; D's Width wins over the main file.
		Assert.Equal("from F", ConfigReader.a("Title", "def"));
		Assert.Equal(800, ConfigReader.a("Width", 0));
		Assert.Equal("7", ConfigReader.b("SelectedGame", "1"));
		// F naming the same file as D is not read twice: the main file answers.
		ScreenLayout.IniReaderF = ScreenLayout.IniReaderD;
		Assert.Equal("main", ConfigReader.Read("Title", "def"));
	}
}

// The program's log: FileHelper.h (build A) and Logger.h (build B) add a time-stamped line to
// LOG\log.txt; FileHelper.d splits a message with line breaks into lines.
public class LogAndPathTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "gameex-log-" + Guid.NewGuid().ToString("N"));
	private readonly string logDirectory = AppState.LogDirectory, artworkDirectory = AppState.ArtworkDirectory;

	public LogAndPathTests()
	{
		Directory.CreateDirectory(Path.Combine(folder, "LOG"));
		AppState.LogDirectory = folder + "/LOG/";
		AppState.ArtworkDirectory = folder + "/MEDIA/DOWNLOADED ARTWORK";
	}

	public void Dispose()
	{
		AppState.LogDirectory = logDirectory;
		AppState.ArtworkDirectory = artworkDirectory;
		Directory.Delete(folder, true);
	}

	[Fact]
	public void LogLinesAreAppendedToLogTxt()
	{
		FileHelper.h("first");
		Logger.h("second");
		FileHelper.d("third" + StringUtil.cdt + "fourth");

		string[] lines = File.ReadAllLines(Path.Combine(folder, "LOG", "log.txt"));
		Assert.Equal(4, lines.Length);
		Assert.Matches(@"^\d\d:\d\d:\d\d\.\d\d  .+:  first$", lines[0]);
		Assert.EndsWith(":  second", lines[1]);
		Assert.EndsWith(":  third", lines[2]);
		Assert.EndsWith(":  fourth", lines[3]);
	}

	[Fact]
	public void AWindowsStylePathFindsTheFileWhateverItsCase()
	{
		Directory.CreateDirectory(Path.Combine(folder, "DATA"));
		File.WriteAllText(Path.Combine(folder, "DATA", "GameList.txt"), "x");

		string asWritten = folder + "\\DATA\\gamelist.TXT";
		Assert.True(FileHelper.dhm(asWritten));
		Assert.True(Logger.dho(asWritten));
		Assert.Equal(Path.Combine(folder, "DATA", "GameList.txt"), FileHelper.NormalizePath(asWritten));
		Assert.Equal("x", FileHelper.dhn(asWritten).ReadToEnd());
		Assert.False(FileHelper.dhm(folder + "\\DATA\\missing.txt"));
	}
}
