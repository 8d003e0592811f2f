/*
 * Opens the wizard window through its Main with the front end's switches and checks the pages,
 * saved settings and layout it shows. Window replays the steps and reports what it saw, including
 * the page after each step. Only values that changed are saved on close, and switches such as
 * -arcademode, -html, -sections and -hideextras change the layout.
 */
using Xunit;

/// <summary>The wizard's window, started through its Main with the front-end's switches.</summary>
public class WindowTests
{
    [Fact]
    public void WindowOpensOnTheFirstPageAndSavesWhatChangedOnClose()
    {
        using (WizardRun run = new WizardRun())
        {
            var seen = run.Window(new[] { "lang:German", "butNext", "butNext", "MAME Folder=/tmp/mame", "butBack", "butFontMore", "butShowPanel" });

            // Page0 is before any step; the language change leaves the page alone, and Back after
            // MAME returns to General.
            Assert.Equal("Welcome", seen["Page0"]);
            Assert.Equal("Welcome", seen["Page1"]);
            Assert.Equal("General", seen["Page2"]);
            Assert.Equal("MAME", seen["Page3"]);
            Assert.Equal("General", seen["Page5"]);
            Assert.StartsWith("GameEx Setup Wizard 2.8.0", seen["Title"]);
            Assert.Equal("False", seen["LeftPanelEnd"]);
            Assert.Equal("/tmp/mame", run.Ini("General", "CustomMAMEFolderPath"));
            // Never touched in the window, so it must not be written on close.
            Assert.Null(run.Ini("General", "DownloadArt"));
            // One butFontMore step gives 1.5.
            Assert.Equal("1.5", run.Ini("SetupWizard", "FontSize"));
            Assert.Equal("False", run.Ini("SetupWizard", "ShowPanel"));
            Assert.Equal("German", run.Ini("General", "Language"));
            Assert.Equal("True", run.Ini("SetupWizard", "SavePosition"));
        }
    }

    [Fact]
    public void DefaultsPutBackThePageDefaultsAndExitSavesThem()
    {
        using (WizardRun run = new WizardRun())
        {
            run.WriteIni("General", "CustomMAMEFolderPath", "/old");

            // The two Next steps reach the MAME page, whose defaults replace the old path.
            run.Window(new[] { "butNext", "butNext", "butDefault", "butExit" });

            Assert.Equal("", run.Ini("General", "CustomMAMEFolderPath"));
        }
    }

    [Fact]
    public void ArcadeModeIsMaximisedBlackWithoutTheLeftPanel()
    {
        using (WizardRun run = new WizardRun())
        {
            var seen = run.Window(new string[0], "-arcademode");

            Assert.Equal("Black", seen["PanelBackColor"]);
            Assert.Equal("False", seen["LeftPanel"]);
            // In arcade mode the position and panel settings aren't written.
            Assert.Null(run.Ini("SetupWizard", "SavePosition"));
            Assert.Null(run.Ini("SetupWizard", "ShowPanel"));
        }
    }

    [Fact]
    public void HtmlShowsTheSnapshotButton()
    {
        using (WizardRun run = new WizardRun())
        {
            // The same run opens the window twice, once without and once with -html.
            Assert.Equal("False", run.Window(new string[0])["SnapshotButton"]);
            Assert.Equal("True", run.Window(new string[0], "-html")["SnapshotButton"]);
        }
    }

    [Fact]
    public void SectionsShowOnlyTheNamedPagesAndHideExtrasDropsTheExtraOnes()
    {
        using (WizardRun run = new WizardRun())
        {
            var seen = run.Window(new[] { "butNext", "butNext" }, "-sections=\"MAME|Text / Language\"");
            Assert.Equal("MAME", seen["Page0"]);
            Assert.Equal("Text / Language", seen["Page1"]);
            // On the last listed page, Next stays where it is.
            Assert.Equal("Text / Language", seen["Page2"]);

            seen = run.Window(new[] { "butNext" }, "-sections=\"MAME|Text / Language\"", "-hideextras");
            // With -hideextras, one Next still lands on MAME instead of Text / Language.
            Assert.Equal("MAME", seen["Page1"]);
        }
    }
}
