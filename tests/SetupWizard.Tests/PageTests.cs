/*
 * Drives the wizard window through scripted steps and checks page flow, option defaults, search,
 * list slots, the HTML snapshot and input recording. Window returns what it saw; as read here,
 * PageN is the page title after the Nth step.
 */
using System.IO;
using Xunit;

/// <summary>The wizard's pages, driven through its window.</summary>
public class PageTests
{
    [Fact]
    public void AdvancedModeShowsEveryPageAndAnOptionJumpsBackTracksTheWay()
    {
        using (WizardRun run = new WizardRun())
        {
            run.WriteIni("SetupWizard", "WizardMode", "Advanced");

            // After choosing option 1 of Use MAME, Next jumps from General to Emulators, Back
            // returns to General, and Home goes to Welcome.
            var seen = run.Window(new[] { "butNext", "Use MAME#1", "butNext", "butBack", "butHome" });

            Assert.Equal("General", seen["Page1"]);
            Assert.Equal("Emulators", seen["Page3"]);
            Assert.Equal("General", seen["Page4"]);
            Assert.Equal("Welcome", seen["Page5"]);
            Assert.Equal("True", run.Ini("General", "DisableMAME"));
        }
    }

    [Fact]
    public void AnOptionSetsTheDefaultsItCarries()
    {
        using (WizardRun run = new WizardRun())
        {
            run.WriteIni("SetupWizard", "WizardMode", "Advanced");
            // Set to TRUE first, so the FALSE read later can only come from the option.
            run.WriteIni("General", "AllowWindowResize", "TRUE");

            run.Window(new[] { "butNext", "butNext", "butNext", "butNext", "Screen Mode#1" });

            Assert.Equal("True", run.Ini("General", "DontSwitchRes"));
            Assert.Equal("FALSE", run.Ini("General", "AllowWindowResize"));
        }
    }

    [Fact]
    public void SearchShowsThePagesHoldingTheWordsAndEmptyShowsAllAgain()
    {
        using (WizardRun run = new WizardRun())
        {
            // During the search, Next stops on MAME, the last matching page; after an empty search
            // Next reaches General again.
            var seen = run.Window(new[] { "Find=imperfect", "button:Search", "butNext", "butNext", "butHome", "Find=", "button:Search", "butNext" });

            Assert.Equal("Welcome", seen["Page2"]);
            Assert.Equal("MAME", seen["Page3"]);
            Assert.Equal("MAME", seen["Page4"]);
            Assert.Equal("General", seen["Page8"]);
        }
    }

    [Fact]
    public void AListPageKeepsEachSlotApart()
    {
        using (WizardRun run = new WizardRun())
        {
            // Slot 2 starts with a name, which its shown values must keep, separate from slot 1's
            // URL.
            run.WriteIni("Radio", "Name_2", "Jazz");

            var seen = run.Window(new[] { "Url=http://one", "slot#1", "Url=http://two", "slot#0" }, "-sections=\"Radio Stations\"");

            // Switching slots and back must keep slot 1's URL; each URL is saved under its own
            // numbered key.
            Assert.Equal("1: //http://one", seen["Values1"]);
            Assert.Equal("2: Jazz/Jazz/", seen["Values2"]);
            Assert.Equal("1: //http://one", seen["Values4"]);
            Assert.Equal("http://one", run.Ini("Radio", "Url_1"));
            Assert.Equal("http://two", run.Ini("Radio", "Url_2"));
        }
    }

    [Fact]
    public void HtmlSnapshotListsEveryPageWithItsValues()
    {
        using (WizardRun run = new WizardRun())
        {
            // The set path must show up in the snapshot's MAME table.
            run.WriteIni("General", "CustomMAMEFolderPath", "/games/mame");

            run.Window(new[] { "html:" + run.Folder }, "-html");

            string html = File.ReadAllText(Path.Combine(run.Folder, "SetupWizard.html"));
            Assert.Contains("<h2>MAME</h2>", html);
            Assert.Contains("<td>MAME Folder</td><td>/games/mame</td>", html);
            Assert.DoesNotContain("<h2>Display</h2>", html);
        }
    }

    [Fact]
    public void KeysJoystickAndRemoteAreRecordedIntoCustomInput()
    {
        using (WizardRun run = new WizardRun())
        {
            // The program ships the file in lower case, and the front end reads that name.
            File.WriteAllText(run.Config("custominput.ini"), "[KEYBOARD]\r\nUP=200\r\n");
            run.Window(new[] { "key:Exit Key Combination:Back", "key:Exit Key Combination:Escape", "key:Exit Key Combination:F1",
                "key:Exit Key Combination:Menu", "joy:Joystick Select:2", "mce:Remote Select:Return" }, "-sections=Controls");

            // The four keys pressed for Exit Key Combination end up in a single pipe-separated
            // value.
            Assert.Equal("1|59|56", run.Ini("GLOBALESCAPEKEYCOMBO", "GLOBALESCAPEKEYCOMBO", "custominput.ini"));
            Assert.Equal("[JOYCODE_1_BUTTON1]|[JOYCODE_1_BUTTON3]", run.Ini("JOYSTICK", "Select", "custominput.ini"));
            Assert.Equal("[MCE_OK]|[MCE_OK]", run.Ini("REMOTE", "Select", "custominput.ini"));
            Assert.False(File.Exists(run.Config("CustomInput.ini")));
        }
    }
}
