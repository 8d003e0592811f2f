/*
 * Runs MainForm's private ApplyLanguageText by reflection against a temp program folder whose
 * GameEx.ini picks German. The test swaps the shared AppState ini reader, program path and log
 * directory. Dispose puts the saved values back so later tests see the real program's settings.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

// Language: MainForm.ApplyLanguageText fills the text table from CONFIG\LANGUAGES\<Language>.ini [TEXT]; a key
// the file lacks keeps the default the code gives it.
public class StateLanguageTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "gameex-lang-" + Guid.NewGuid().ToString("N"));
	private readonly IniFile mainIni = AppState.IniReader;
	private readonly string appPath = AppState.car, logDirectory = AppState.LogDirectory;

	public void Dispose()
	{
		AppState.IniReader = mainIni;
		AppState.car = appPath;
		AppState.LogDirectory = logDirectory;
		Directory.Delete(folder, true);
	}

	[Fact]
	public void TheChosenLanguageFileFillsTheTable()
	{
		Directory.CreateDirectory(Path.Combine(folder, "CONFIG", "LANGUAGES"));
		Directory.CreateDirectory(Path.Combine(folder, "LOG"));
		File.WriteAllText(Path.Combine(folder, "CONFIG", "GameEx.ini"), "[General]\r\nLanguage=German\r\n");
		File.WriteAllText(Path.Combine(folder, "CONFIG", "LANGUAGES", "German.ini"), "[TEXT]\r\nTitles=Titel\r\nweather=Wetter\r\n");
		AppState.car = folder;
		AppState.LogDirectory = folder + "/LOG/";
		AppState.IniReader = new IniFile(Path.Combine(folder, "CONFIG", "GameEx.ini"));
		// GetUninitializedObject makes a MainForm without running its constructor, so no window is
		// created for this call.
		typeof(MainForm).GetMethod("ApplyLanguageText", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm)), null);
		Assert.Equal("German", AppConfig2.LanguageName);
		// The wizard file follows the chosen language: German gives the _de suffix.
		Assert.Equal("setupwizard_de.xml", AppConfig2.SetupWizardFile);
		Assert.Equal("Titel", Resources.DefaultStrings.Titles);
		Assert.Equal("Wetter", AppConfig2.ConfigValues.Weather);
		// Movies is absent from German.ini, so it keeps its English default.
		Assert.Equal("Movies", Resources.DefaultStrings.Movies);
	}
}
