/*
 * Runs the wizard's command-line switches and checks their exit code and the files they write.
 * -setdefaults resets settings and clears emulator sections. -exportlanguage and -importlanguage
 * move [TEXT] between the language INI and a per-language wizard XML, and an unknown code produces
 * neither.
 */
using System.IO;
using Xunit;

/// <summary>The command-line jobs, each run as the front-end runs it: mono setupwizard.exe SWITCH.</summary>
public class SwitchTests
{
    [Fact]
    public void SetDefaultsWritesEveryDefaultClearsEmulatorsAndExits()
    {
        using (WizardRun run = new WizardRun())
        {
            // Set against the default first, so the True read after the reset shows it was
            // overwritten.
            run.WriteIni("General", "DownloadArt", "False");
            run.WriteIni("Emulator_1", "Name", "Old");

            Assert.Equal(0, run.Start("-setdefaults"));

            Assert.Equal("True", run.Ini("General", "DownloadArt"));
            Assert.Equal("FALSE", run.Ini("General", "AllowWindowResize"));
            Assert.Equal("Accept", run.Ini("TEXT", "Accept"));
            Assert.Null(run.Ini("Emulator_1", "Name"));
            Assert.Equal("True", run.Ini("SetupWizard", "DefaultPathPrompt"));
        }
    }

    [Fact]
    public void ExportLanguageWritesTheTextSettingsToTheLanguageIni()
    {
        using (WizardRun run = new WizardRun())
        {
            Assert.Equal(0, run.Start("-exportlanguage=de"));

            // The whole file is compared, so nothing beyond the [TEXT] section and these three
            // settings may be written.
            Assert.Equal(new[] { "[TEXT]", "Accept=Accept", "Actors=Actors", "AddAndQueueAll=Add And Queue All" },
                File.ReadAllLines(Path.Combine(run.Folder, "CONFIG", "LANGUAGES", "German.ini")));
        }
    }

    [Fact]
    public void ImportLanguageWritesTheLanguageIniIntoANewWizardXml()
    {
        using (WizardRun run = new WizardRun())
        {
            Directory.CreateDirectory(Path.Combine(run.Folder, "CONFIG", "LANGUAGES"));
            File.WriteAllLines(Path.Combine(run.Folder, "CONFIG", "LANGUAGES", "French.ini"), new[] { "[TEXT]", "Accept=Accepter", "Actors=Acteurs" });

            Assert.Equal(0, run.Start("-importlanguage=fr"));

            string xml = File.ReadAllText(run.Config("SetupWizard_fr.xml"));
            Assert.Contains("language=\"fr\"", xml);
            Assert.Contains("ininame=\"Accept\" default=\"Accepter\"", xml);
            Assert.Contains("ininame=\"Actors\" default=\"Acteurs\"", xml);
            // Settings that aren't in the language INI keep their normal defaults in the new XML.
            Assert.Contains("ininame=\"DownloadArt\" default=\"True\"", xml);
        }
    }

    [Fact]
    public void UnknownLanguageCodeWritesNothing()
    {
        using (WizardRun run = new WizardRun())
        {
            Assert.Equal(0, run.Start("-importlanguage=xx"));
            Assert.Equal(0, run.Start("-exportlanguage=xx"));

            Assert.False(File.Exists(run.Config("SetupWizard_xx.xml")));
            // GetFiles would throw if the LANGUAGES folder were missing, so this also needs the
            // folder to exist.
            Assert.Empty(Directory.GetFiles(Path.Combine(run.Folder, "CONFIG", "LANGUAGES")));
        }
    }
}
