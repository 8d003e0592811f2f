/*
 * Runs ExtThemes.exe as a child mono process in a temporary tree that is built fresh for each test
 * and deleted by Dispose. Each test builds 7z archives with 7za and runs the program with one
 * command word. It then checks where the contents landed, what changed in existing folders and
 * settings, and that the archive is gone. Environment variables point Program Files and the
 * application-data folder into the same tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExtThemes.Tests
{
    /// <summary>
    /// Starts ExtThemes.exe with mono from a temporary program folder, as the setup does, with
    /// Program Files and the application-data folder pointed into the same temporary tree.
    /// </summary>
    public class ExtThemesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per test, so each test gets its own root.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "extthemes-" + Guid.NewGuid().ToString("N"));
        readonly string prog, pf, appData;

        // Holds a display connection for the whole run: Xvfb resets when its last client leaves, and a
        // program started during the reset can't open the display.
        static ExtThemesTests() => System.Windows.Forms.Screen.PrimaryScreen.Bounds.ToString();

        public ExtThemesTests()
        {
            prog = Directory.CreateDirectory(Path.Combine(root, "prog")).FullName;
            pf = Directory.CreateDirectory(Path.Combine(root, "pf")).FullName;
            appData = Directory.CreateDirectory(Path.Combine(root, "appdata")).FullName;
            // The program under test is the assembly that holds Form1, copied so that its own
            // folder is prog.
            File.Copy(typeof(Form1).Assembly.Location, Path.Combine(prog, "ExtThemes.exe"));
        }

        public void Dispose() => Directory.Delete(root, true);

        /// <summary>
        /// pathsAndContents alternates a relative path and its text. For example, ("sub/file.txt",
        /// "bezel") writes src-bezel.7z/sub/file.txt next to the archive. 7za is run inside that
        /// source folder with "*", so entries are stored relative to it.
        /// </summary>
        static void Make(string archive, params string[] pathsAndContents)
        {
            string src = Path.Combine(Path.GetDirectoryName(archive), "src-" + Path.GetFileName(archive));
            for (int i = 0; i < pathsAndContents.Length; i += 2)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(src, pathsAndContents[i])));
                File.WriteAllText(Path.Combine(src, pathsAndContents[i]), pathsAndContents[i + 1]);
            }
            // -bd turns off 7-Zip's progress indicator.
            Start("7za", "a -bd \"" + archive + "\" *", src);
            Directory.Delete(src, true);
        }

        static void Start(string file, string arguments, string folder)
        {
            var info = new ProcessStartInfo(file, arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                // Draining stdout before waiting keeps the child from blocking on a full pipe; a
                // run over 60 seconds or a nonzero exit fails the test.
                process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        void Run(string word)
        {
            // An empty word leaves only a trailing space, so the program gets no argument.
            var info = new ProcessStartInfo("mono", "ExtThemes.exe " + word) { WorkingDirectory = prog, UseShellExecute = false, RedirectStandardError = true };
            info.EnvironmentVariables["ProgramFiles"] = pf;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = appData;
            // MONO_IOMAP=all lets Mono match paths case-insensitively and accept backslashes, as
            // the program's Windows-style paths need.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(info))
            {
                string errors = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                // The child's stderr becomes the failure message.
                Assert.True(process.ExitCode == 0, errors);
            }
        }

        /// <summary>
        /// Each row gives the word, the archive placed in pf, and the destination relative to root;
        /// "manual" unpacks under pf itself.
        /// </summary>
        [Theory]
        [InlineData("bezel", "bezel.7z", "prog/MEDIA/BEZEL PROJECT")]
        [InlineData("STEAM", "steam.7z", "prog/MEDIA/STEAM")]
        [InlineData("tv", "tv.7z", "prog/MEDIA/TV/PICONS")]
        [InlineData("database", "databases.7z", "prog/DATA/EMULATORS")]
        [InlineData("manual", "GameManualViewer.7z", "pf/gs")]
        public void EachWordUnpacksItsArchiveIntoItsFolderAndDeletesIt(string word, string archive, string folder)
        {
            Make(Path.Combine(pf, archive), "sub/file.txt", word);
            Run(word);
            // The file's text is the word, so each row proves that its own archive was the one
            // unpacked.
            Assert.Equal(word, File.ReadAllText(Path.Combine(root, folder, "sub", "file.txt")));
            Assert.False(File.Exists(Path.Combine(pf, archive)));
            if (word == "STEAM")
                Assert.True(Directory.Exists(Path.Combine(prog, "MEDIA", "STEAM", "WRAPPERS")) && Directory.Exists(Path.Combine(prog, "MEDIA", "STEAM", "CONFIGS")));
        }

        [Fact]
        public void NoWordClearsThemesXAndUnpacksTheThemes()
        {
            Make(Path.Combine(pf, "themes.7z"), "Default/theme.ini", "[Theme]");
            // Nested old content in ThemesX is expected to be emptied out, while the folder itself
            // stays.
            Directory.CreateDirectory(Path.Combine(prog, "ThemesX", "Old", "Deeper"));
            File.WriteAllText(Path.Combine(prog, "ThemesX", "Old", "Deeper", "old.png"), "old");
            Directory.CreateDirectory(Path.Combine(prog, "THEMES"));
            Run("");
            Assert.Equal("[Theme]", File.ReadAllText(Path.Combine(prog, "THEMES", "Default", "theme.ini")));
            // THEMES already exists, so on a case-sensitive file system this checks that nothing
            // was unpacked into a new Themes folder.
            Assert.False(Directory.Exists(Path.Combine(prog, "Themes")));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(prog, "ThemesX")));
            Assert.False(File.Exists(Path.Combine(pf, "themes.7z")));
        }

        [Fact]
        public void XbmcPutsThePluginIntoBothAddonsFoldersWithThisProgramsPath()
        {
            // This archive sits in prog, not pf. The doubled backslashes in the Python source must
            // be kept, with the path replaced by prog.
            Make(Path.Combine(prog, "plugin.program.gameex.7z"), "plugin.program.gameex/resources/lib/gameex_plugin.py", "exe = \"c:\\\\gameex\\\\GameEx.exe\"\r\nplayer = \"xbmc.exe\"\r\n");
            Directory.CreateDirectory(Path.Combine(appData, "xbmc", "addons"));
            Directory.CreateDirectory(Path.Combine(appData, "kodi", "addons"));
            Run("xbmc");
            string lib = Path.Combine("plugin.program.gameex", "resources", "lib", "gameex_plugin.py");
            Assert.Equal("exe = \"" + prog + "\\\\GameEx.exe\"\r\nplayer = \"xbmc.exe\"\r\n", File.ReadAllText(Path.Combine(appData, "xbmc", "addons", lib)));
            // The kodi copy also has its player renamed to kodi.exe.
            Assert.Equal("exe = \"" + prog + "\\\\GameEx.exe\"\r\nplayer = \"kodi.exe\"\r\n", File.ReadAllText(Path.Combine(appData, "kodi", "addons", lib)));
        }

        [Fact]
        public void DemoCopiesTheGameListAndMergesItsEmulatorsIntoTheSettings()
        {
            // [APPPATH] is expected to become prog, and keys are lowercased with values kept whole
            // even when they hold "=". The [Internal] section is not merged, and existing
            // [General] settings survive.
            Make(Path.Combine(pf, "demo.7z"), "gamelist.txt", "Demo Game", "gameex-import.ini",
                "[EMULATOR_1]\r\nRomPath=[APPPATH]\\roms\r\nCmd=a=b\r\n[Internal]\r\nSecret=1\r\n");
            Directory.CreateDirectory(Path.Combine(prog, "DATA"));
            Directory.CreateDirectory(Path.Combine(prog, "CONFIG"));
            File.WriteAllText(Path.Combine(prog, "CONFIG", "GameEx.ini"), "[General]\r\nName=Mine\r\n");
            Run("demo");
            Assert.Equal("Demo Game", File.ReadAllText(Path.Combine(prog, "DATA", "gamelist.txt")));
            string ini = File.ReadAllText(Path.Combine(prog, "CONFIG", "GameEx.ini"));
            Assert.Contains("Name=Mine", ini);
            Assert.Contains("rompath=" + prog + "\\roms", ini);
            Assert.Contains("cmd=a=b", ini);
            Assert.DoesNotContain("secret", ini);
            Assert.False(File.Exists(Path.Combine(pf, "demo.7z")));
        }

        [Fact]
        public void DemoLeavesSettingsAloneWhenEmulatorsAreAlreadySetUp()
        {
            Make(Path.Combine(pf, "demo.7z"), "gamelist.txt", "Demo Game", "gameex-import.ini", "[EMULATOR_1]\r\nRomPath=x\r\n");
            Directory.CreateDirectory(Path.Combine(prog, "CONFIG"));
            // A settings file that already has an emulator section must come back byte for byte,
            // with no demo folder left behind.
            File.WriteAllText(Path.Combine(prog, "CONFIG", "GameEx.ini"), "[EMULATOR_260]\r\nENABLED=False\r\n");
            Run("demo");
            Assert.Equal("[EMULATOR_260]\r\nENABLED=False\r\n", File.ReadAllText(Path.Combine(prog, "CONFIG", "GameEx.ini")));
            Assert.False(Directory.Exists(Path.Combine(prog, "demo")));
            Assert.False(File.Exists(Path.Combine(pf, "demo.7z")));
        }
    }
}
