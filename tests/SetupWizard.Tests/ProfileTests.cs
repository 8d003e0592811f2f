/*
 * Checks that a profile from CONFIG/EMULATORS/IMPORT-EXPORT goes into the chosen emulator slot.
 * Its [ROMPATH] and [EMUPATH] placeholders are expanded and the folders created, either from saved
 * paths or from the default-path dialog. WithProfiles writes two profiles and a rom path and turns
 * off the download prompt.
 */
using System.IO;
using Xunit;

/// <summary>System profiles added to an emulator slot from the Emulators page.</summary>
public class ProfileTests
{
    static WizardRun WithProfiles()
    {
        WizardRun run = new WizardRun();
        string profiles = Path.Combine(run.Folder, "CONFIG", "EMULATORS", "IMPORT-EXPORT");
        Directory.CreateDirectory(profiles);
        // Category B, so a category sort puts it after NES.
        File.WriteAllLines(Path.Combine(profiles, "Atari.ini"), new[] { "[A2600]", "TitleText=Atari 2600", "Category=Console B" });
        File.WriteAllLines(Path.Combine(profiles, "NES.ini"), new[] { "[NES]", "TitleText=NES", "Category=Console A",
            "RomPath=[ROMPATH]/NES", "WorkingPath=[EMUPATH]/fceux", "Command=fceux" });
        run.WriteIni("SetupWizard", "RomPath1", Path.Combine(run.Folder, "roms"));
        run.WriteIni("SetupWizard", "DownloadEmulatorPrompt", "False");
        return run;
    }

    [Fact]
    public void SortedProfileGoesIntoTheChosenSlotWithItsPathsExpandedAndMade()
    {
        using (WizardRun run = WithProfiles())
        {
            run.WriteIni("SetupWizard", "DefaultPathPrompt", "False");

            // slot#1 targets Emulator_2, and sorting by category makes NES index 0.
            var seen = run.Window(new[] { "slot#1", "sort:rdoCategory", "System Profile#0", "button:Add" }, "-sections=Emulators");

            Assert.Equal("NES|Atari", seen["Profiles"]);
            Assert.Equal("NES", run.Ini("Emulator_2", "TitleText"));
            // [ROMPATH] is replaced by RomPath1, and the / written in the profile is kept.
            Assert.Equal(Path.Combine(run.Folder, "roms") + "/NES", run.Ini("Emulator_2", "RomPath"));
            Assert.True(Directory.Exists(Path.Combine(run.Folder, "roms", "NES")));
            Assert.Equal("fceux", run.Ini("Emulator_2", "Command"));
            // The first slot must stay empty.
            Assert.Null(run.Ini("Emulator_1", "TitleText"));
        }
    }

    [Fact]
    public void TheDefaultPathDialogSetsThePathsBeforeTheProfileIsAdded()
    {
        using (WizardRun run = WithProfiles())
        {
            string emus = Path.Combine(run.Folder, "emus");

            // With the prompt left on, the paths step answers the dialog. Under the name order,
            // Atari then NES, index 1 is NES, which goes to the default slot Emulator_1.
            run.Window(new[] { "System Profile#1", "paths:" + emus, "button:Add" }, "-sections=Emulators");

            Assert.Equal(emus + "/fceux", run.Ini("Emulator_1", "WorkingPath"));
            Assert.True(Directory.Exists(Path.Combine(emus, "fceux")));
            // The answer is also saved as the emulator path for later profiles.
            Assert.Equal(emus, run.Ini("SetupWizard", "EmuPath1"));
        }
    }
}
