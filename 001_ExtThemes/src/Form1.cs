/*
 * Unpacks one content archive chosen by the first command-line argument into the program's folder
 * tree, then closes before any other work. Main turns that argument into one of the flags on
 * Module1, and Form1_Load checks the flags in a fixed order and runs only the first one that is
 * set. Each branch looks for its archive in the Program Files folder, unpacks it by running 7za
 * through Extract7ZIP, and then tries to delete it. The demo branch also merges an import INI into
 * the program's config, and the default branch clears ThemesX before unpacking themes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using inireader;
using Microsoft.VisualBasic;

namespace ExtThemes
{
    /// <summary>
    /// Every code path of the Load handler calls Close, so the form serves only as a host for the
    /// work done in Form1_Load.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Designer container; InitializeComponent never fills it, so Dispose only acts on it if
        /// something else assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Form1()
        {
            // The Load handler is wired here and runs when Application.Run first shows the form.
            Load += Form1_Load;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "Form1";
            this.Text = "Form1";
        }

        /// <summary>
        /// The single-threaded apartment attribute is required for the Windows Forms message loop
        /// started below.
        /// </summary>
        [STAThread]
        public static void Main(string[] CmdArgs)
        {
            // Only the first argument is read, and LCase makes the match case-insensitive, so
            // "Bezel" and "BEZEL" both work. No argument, or an unmatched one, leaves every flag
            // false and selects the themes branch.
            if (CmdArgs.Length > 0)
            {
                if (Strings.LCase(CmdArgs[0]) == "bezel")
                    Module1.ExtractBezel = true;
                if (Strings.LCase(CmdArgs[0]) == "manual")
                    Module1.ExtractManual = true;
                if (Strings.LCase(CmdArgs[0]) == "database")
                    Module1.Extractdatabase = true;
                if (Strings.LCase(CmdArgs[0]) == "demo")
                    Module1.Extractdemo = true;
                if (Strings.LCase(CmdArgs[0]) == "steam")
                    Module1.Extractsteam = true;
                if (Strings.LCase(CmdArgs[0]) == "xbmc")
                    Module1.Extractxbmc = true;
                if (Strings.LCase(CmdArgs[0]) == "tv")
                    Module1.Extracttvicons = true;
            }
            // Blocks until the form closes, which Form1_Load does itself.
            Application.Run(new Form1());
        }

        /// <summary>
        /// The branches are tested in the order xbmc, bezel, steam, tv, demo, database, manual, and
        /// themes last. Each one returns, so at most one runs. A missing archive makes every branch
        /// close quietly without reporting anything.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Holds the folder where every archive except the xbmc plugin is expected to sit.
            string appSystemInstall = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // Mono gives no Program Files folder; the ProgramFiles environment variable names it there.
            if (appSystemInstall == "")
                appSystemInstall = Environment.GetEnvironmentVariable("ProgramFiles");

            // xbmc plugin
            if (Module1.Extractxbmc)
            {
                // Quits unless the plugin archive is beside the program and at least one of the
                // xbmc or kodi addons folders under ApplicationData exists.
                if (!File.Exists(Application.StartupPath + "\\plugin.program.gameex.7z")
                    || (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\xbmc\\addons")
                        && (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\kodi\\addons"))))
                {
                    Close();
                    return;
                }

                // Both addon folders may exist, in which case the plugin is unpacked into each
                // one. This archive is never deleted afterwards.
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\xbmc\\addons"))
                {
                    Extract7ZIP(Application.StartupPath + "\\plugin.program.gameex.7z", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\xbmc\\addons");
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\xbmc\\addons\\plugin.program.gameex\\resources\\lib\\gameex_plugin.py"))
                    {
                        StreamReader SR = File.OpenText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\xbmc\\addons\\plugin.program.gameex\\resources\\lib\\gameex_plugin.py");
                        string contents = SR.ReadToEnd();
                        SR.Close();
                        // In the Python source, c:\\gameex is the escaped form of c:\gameex, so
                        // the startup path gets its backslashes doubled to match. For example,
                        // C:\Games\GameEx becomes C:\\Games\\GameEx. The Binary compare makes the
                        // match case-sensitive, so only the lowercase spelling is replaced.
                        contents = Strings.Replace(contents, "c:\\\\gameex", Strings.Replace(Application.StartupPath, "\\", "\\\\", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        StreamWriter SW = File.CreateText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\xbmc\\addons\\plugin.program.gameex\\resources\\lib\\gameex_plugin.py");
                        SW.Write(contents);
                        SW.Close();
                    }
                }
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\kodi\\addons"))
                {
                    Extract7ZIP(Application.StartupPath + "\\plugin.program.gameex.7z", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\kodi\\addons");
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\kodi\\addons\\plugin.program.gameex\\resources\\lib\\gameex_plugin.py"))
                    {
                        StreamReader SR = File.OpenText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\kodi\\addons\\plugin.program.gameex\\resources\\lib\\gameex_plugin.py");
                        string contents = SR.ReadToEnd();
                        SR.Close();
                        contents = Strings.Replace(contents, "c:\\\\gameex", Strings.Replace(Application.StartupPath, "\\", "\\\\", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // The kodi copy also points the plugin at kodi.exe. The closing quote in
                        // the pattern limits the match to the quoted executable name.
                        contents = Strings.Replace(contents, "xbmc.exe\"", "kodi.exe\"", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        StreamWriter SW = File.CreateText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\kodi\\addons\\plugin.program.gameex\\resources\\lib\\gameex_plugin.py");
                        SW.Write(contents);
                        SW.Close();
                    }
                }
                Close();
                return;
            }

            if (Module1.ExtractBezel)
            {
                // Without the staged archive there is nothing to do, so the form closes and leaves
                // the target folder untouched.
                if (!File.Exists(appSystemInstall + "\\bezel.7z"))
                {
                    Close();
                    return;
                }
                string Path = Application.StartupPath + "\\MEDIA\\BEZEL PROJECT";
                if (!Directory.Exists(Path))
                    Directory.CreateDirectory(Path);
                Extract7ZIP(appSystemInstall + "\\bezel.7z", Path);
                // Delete errors are swallowed. An archive that cannot be deleted stays in place
                // and is unpacked again on the next run with the same argument.
                try { File.Delete(appSystemInstall + "\\bezel.7z"); } catch (Exception ex) { }
                Close();
                return;
            }
            if (Module1.Extractsteam)
            {
                if (!File.Exists(appSystemInstall + "\\steam.7z"))
                {
                    Close();
                    return;
                }
                string Path = Application.StartupPath + "\\MEDIA\\STEAM";
                if (!Directory.Exists(Path))
                    Directory.CreateDirectory(Path);
                // WRAPPERS and CONFIGS are created before extraction, so they exist even if the
                // archive holds neither folder.
                if (!Directory.Exists(Path + "\\WRAPPERS"))
                    Directory.CreateDirectory(Path + "\\WRAPPERS");
                if (!Directory.Exists(Path + "\\CONFIGS"))
                    Directory.CreateDirectory(Path + "\\CONFIGS");
                Extract7ZIP(appSystemInstall + "\\steam.7z", Path);
                try { File.Delete(appSystemInstall + "\\steam.7z"); } catch (Exception ex) { }
                Close();
                return;
            }
            if (Module1.Extracttvicons)
            {
                if (!File.Exists(appSystemInstall + "\\tv.7z"))
                {
                    Close();
                    return;
                }
                string Path = Application.StartupPath + "\\MEDIA";
                if (!Directory.Exists(Path))
                    Directory.CreateDirectory(Path);
                if (!Directory.Exists(Path + "\\TV"))
                    Directory.CreateDirectory(Path + "\\TV");
                if (!Directory.Exists(Path + "\\TV\\PICONS"))
                    Directory.CreateDirectory(Path + "\\TV\\PICONS");
                // The TV archive's contents end up under MEDIA\TV\PICONS, with each missing level
                // created first.
                Extract7ZIP(appSystemInstall + "\\tv.7z", Path + "\\TV\\PICONS");
                try { File.Delete(appSystemInstall + "\\tv.7z"); } catch (Exception ex) { }
                Close();
                return;
            }
            if (Module1.Extractdemo)
            {
                if (!File.Exists(appSystemInstall + "\\demo.7z"))
                {
                    Close();
                    return;
                }
                inireadernet iniPath = null;
                iniPath = new inireadernet(Application.StartupPath + "\\config\\gameex.ini");
                // Checks sections EMULATOR_1 through EMULATOR_260. If any of them has an ENABLED
                // value of true or false (in any case), the config is treated as already set up.
                // The demo is then skipped, and its archive is removed.
                for (int i = 1, loopTo = 260; i <= loopTo; i++)
                {
                    if ((Strings.LCase(iniPath.ReadString("EMULATOR_" + i, "ENABLED", "")) == "true") || (Strings.LCase(iniPath.ReadString("EMULATOR_" + i, "ENABLED", "")) == "false"))
                    {
                        try { File.Delete(appSystemInstall + "\\demo.7z"); } catch (Exception ex) { }
                        Close();
                        return;
                    }
                }
                // An existing DATA\gamelist.txt also counts as a setup already in use, so the demo
                // is discarded rather than merged over it.
                if (File.Exists(Application.StartupPath + "\\DATA\\gamelist.txt"))
                {
                    try { File.Delete(appSystemInstall + "\\demo.7z"); } catch (Exception ex) { }
                    Close();
                    return;
                }
                if (!Directory.Exists(Application.StartupPath + "\\demo"))
                    Directory.CreateDirectory(Application.StartupPath + "\\demo");
                Directory.SetCurrentDirectory(Application.StartupPath + "\\demo");
                Extract7ZIP(appSystemInstall + "\\demo.7z", Application.StartupPath + "\\demo");
                // Extract7ZIP does not check 7za's exit code. These two existence checks are the
                // only sign that extraction produced the demo files.
                if (!File.Exists(Application.StartupPath + "\\demo\\gamelist.txt"))
                {
                    try { File.Delete(appSystemInstall + "\\demo.7z"); } catch (Exception ex) { }
                    Close();
                    return;
                }
                if (!File.Exists(Application.StartupPath + "\\demo\\gameex-import.ini"))
                {
                    try { File.Delete(appSystemInstall + "\\demo.7z"); } catch (Exception ex) { }
                    Close();
                    return;
                }
                // The copy does not overwrite. The check above guarantees DATA\gamelist.txt is
                // absent at this point.
                File.Copy(Application.StartupPath + "\\demo\\gamelist.txt", Application.StartupPath + "\\DATA\\gamelist.txt");
                // The archive is removed once the game list is in place. The import INI is read
                // from the unpacked demo folder, not from the archive.
                try { File.Delete(appSystemInstall + "\\demo.7z"); } catch (Exception ex) { }
                StreamReader SR = File.OpenText(Application.StartupPath + "\\demo\\gameex-import.ini");
                // Lines are split on CRLF pairs only.
                string[] SRLines = SR.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.None);
                SR.Close();
                string sectionTmp = "";
                for (int i = 0, loopTo1 = checked(SRLines.Length - 1); i <= loopTo1; i++)
                {
                    string SLine = SRLines[i];
                    // Each line is trimmed, and the [APPPATH] placeholder becomes the startup path
                    // (case-sensitive). For example, with a startup path of C:\GameEx,
                    // [APPPATH]\demo\roms becomes C:\GameEx\demo\roms.
                    SLine = Strings.Replace((SLine + " ").Trim(), "[APPPATH]", Application.StartupPath, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    // Skips lines that are empty once spaces, tabs, CR and LF are removed.
                    if (Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(SLine, " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), "\t", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), "\n", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), "\r", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) != "")
                    {
                        // A line that starts with [ and ends with ] switches the current section.
                        // For example, [EMULATOR_3] sets sectionTmp to EMULATOR_3, and a bare []
                        // sets it to empty, which blocks keys until the next header.
                        if ((Strings.Mid(SLine, 1, 1) == "[") & (Strings.Right(SLine, 1) == "]"))
                        {
                            sectionTmp = (" " + Strings.Mid(SLine, 2, checked(Strings.Len(SLine) - 2))).Trim();
                        }
                        else if ((sectionTmp != " " & sectionTmp != "" & Strings.LCase(sectionTmp) != "internal") && (Strings.InStr(SLine, "=", Microsoft.VisualBasic.CompareMethod.Binary) > 1))
                        {
                            // The key is the text before the first =, and the value is everything
                            // after it, both trimmed. For example, Rom Path = C:\roms gives key
                            // Rom Path and value C:\roms. A line ending in = gives an empty value.
                            string keyTmp = (" " + Strings.Mid(SLine, 1, checked(Strings.InStr(SLine, "=", Microsoft.VisualBasic.CompareMethod.Binary) - 1))).Trim();
                            string valueTmp = (" " + Strings.Mid(SLine + " ", checked(Strings.InStr(SLine, "=", Microsoft.VisualBasic.CompareMethod.Binary) + 1))).Trim();
                            if (valueTmp == " ")
                                valueTmp = "";
                            if (keyTmp == " ")
                                keyTmp = "";
                            if (keyTmp != "")
                                iniPath.Write(sectionTmp, keyTmp, valueTmp);
                        }
                    }
                }
                // Flush is called once, after every key from the import file has been written
                // through iniPath.
                iniPath.Flush();
                Close();
                return;
            }
            if (Module1.Extractdatabase)
            {
                if (!File.Exists(appSystemInstall + "\\databases.7z"))
                {
                    Close();
                    return;
                }
                if (!Directory.Exists(Application.StartupPath + "\\DATA\\EMULATORS"))
                    Directory.CreateDirectory(Application.StartupPath + "\\DATA\\EMULATORS");
                // Setting the process working directory is redundant with Extract7ZIP, which sets
                // the same folder on the 7za process itself.
                Directory.SetCurrentDirectory(Application.StartupPath + "\\DATA\\EMULATORS");
                Extract7ZIP(appSystemInstall + "\\databases.7z", Application.StartupPath + "\\DATA\\EMULATORS");
                try { File.Delete(appSystemInstall + "\\databases.7z"); } catch (Exception ex) { }
                Close();
                return;
            }
            if (Module1.ExtractManual)
            {
                if (!File.Exists(appSystemInstall + "\\GameManualViewer.7z"))
                {
                    Close();
                    return;
                }
                // The manual viewer is unpacked into a gs folder under Program Files, not under
                // the startup path like the other archives.
                if (!Directory.Exists(appSystemInstall + "\\gs"))
                    Directory.CreateDirectory(appSystemInstall + "\\gs");
                Directory.SetCurrentDirectory(appSystemInstall + "\\gs");
                Extract7ZIP(appSystemInstall + "\\GameManualViewer.7z", appSystemInstall + "\\gs");
                try { File.Delete(appSystemInstall + "\\GameManualViewer.7z"); } catch (Exception ex) { }
                Close();
                return;
            }
            // The default branch, reached when no flag is set, requires themes.7z in Program
            // Files.
            if (!File.Exists(appSystemInstall + "\\themes.7z"))
            {
                Close();
                return;
            }
            try
            {
                // Empties ThemesX before the new themes are unpacked. The first pass deletes
                // files. Each later pass relists the tree and tries to delete every directory.
                // Directory.Delete without the recursive flag fails on a non-empty folder, so one
                // pass may only remove folders that are already empty. Repeating it lets parent
                // folders empty out in later passes. Every error, including one thrown by the
                // listing itself, is ignored.
                if (Directory.Exists(Application.StartupPath + "\\ThemesX"))
                {
                    var fsiList = Module1.GetAllFileSystemInfos(Application.StartupPath + "\\ThemesX", "*.*", "*.*", true);
                    for (int i = 0; i < fsiList.Length; i++)
                    {
                        var fsi = fsiList[i];
                        if (!(fsi is System.IO.DirectoryInfo))
                        {
                            try { File.Delete(fsi.FullName); } catch (Exception ex) { }
                        }
                    }
                    var fsiList2 = Module1.GetAllFileSystemInfos(Application.StartupPath + "\\ThemesX", "*.*", "*.*", true);
                    for (int i = 0; i < fsiList2.Length; i++)
                    {
                        var fsi = fsiList2[i];
                        if (fsi is System.IO.DirectoryInfo)
                        {
                            try { Directory.Delete(fsi.FullName); } catch (Exception ex) { }
                        }
                    }
                    var fsiList3 = Module1.GetAllFileSystemInfos(Application.StartupPath + "\\ThemesX", "*.*", "*.*", true);
                    for (int i = 0; i < fsiList3.Length; i++)
                    {
                        var fsi = fsiList3[i];
                        if (fsi is System.IO.DirectoryInfo)
                        {
                            try { Directory.Delete(fsi.FullName); } catch (Exception ex) { }
                        }
                    }
                    var fsiList4 = Module1.GetAllFileSystemInfos(Application.StartupPath + "\\ThemesX", "*.*", "*.*", true);
                    for (int i = 0; i < fsiList4.Length; i++)
                    {
                        var fsi = fsiList4[i];
                        if (fsi is System.IO.DirectoryInfo)
                        {
                            try { Directory.Delete(fsi.FullName); } catch (Exception ex) { }
                        }
                    }
                    var fsiList5 = Module1.GetAllFileSystemInfos(Application.StartupPath + "\\ThemesX", "*.*", "*.*", true);
                    for (int i = 0; i < fsiList5.Length; i++)
                    {
                        var fsi = fsiList5[i];
                        if (fsi is System.IO.DirectoryInfo)
                        {
                            try { Directory.Delete(fsi.FullName); } catch (Exception ex) { }
                        }
                    }
                    var fsiList6 = Module1.GetAllFileSystemInfos(Application.StartupPath + "\\ThemesX", "*.*", "*.*", true);
                    for (int i = 0; i < fsiList6.Length; i++)
                    {
                        var fsi = fsiList6[i];
                        if (fsi is System.IO.DirectoryInfo)
                        {
                            try { Directory.Delete(fsi.FullName); } catch (Exception ex) { }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Themes are unpacked into the path returned by inireadernet.ExistingCase for the
            // startup Themes folder.
            string themes = inireadernet.ExistingCase(Application.StartupPath + "\\Themes");
            if (!Directory.Exists(themes))
                Directory.CreateDirectory(themes);
            // If changing directory or starting 7za throws (for example, when no 7za can be
            // found), the form closes. The archive is left in place for another attempt.
            try
            {
                Directory.SetCurrentDirectory(themes);
                Extract7ZIP(appSystemInstall + "\\themes.7z", themes);
            }
            catch (Exception ex)
            {
                Close();
                return;
            }
            try { File.Delete(appSystemInstall + "\\themes.7z"); } catch (Exception ex) { }
            Close();
        }

        /// <summary>
        /// Runs 7za and blocks until it exits, so callers can check or delete files right after it
        /// returns. The exit code is never read.
        /// </summary>
        public void Extract7ZIP(string SrcFile, string ExtractFolder)
        {
            // With x and no output switch, 7za extracts into its working directory, which is why
            // WorkingDirectory is the target folder. -y answers yes to every prompt, so existing
            // files are overwritten, and -bd turns off the progress indicator.
            var processTmp = new Process
            {
                StartInfo =
                {
                    WorkingDirectory = ExtractFolder,
                    // Where no 7za.exe stands beside the program (Linux), 7za on the PATH is run, with the
                    // archive path in this system's separators.
                    Arguments = "x -bd -y \"" + SrcFile.Replace('\\', Path.DirectorySeparatorChar) + "\"",
                    FileName = File.Exists(Application.StartupPath + "\\7za.exe") ? Application.StartupPath + "\\7za.exe" : "7za",
                    CreateNoWindow = true,
                    UseShellExecute = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                }
            };
            processTmp.Start();
            processTmp.WaitForExit();
        }

        /// <summary>
        /// Replaces find with rep regardless of case. Each pass locates the first case-insensitive
        /// match and takes its actual spelling from s. It then replaces every occurrence of exactly
        /// that spelling. For example, with s "Foo foo FOO", find "foo" and rep "x", the passes
        /// give "x foo FOO", then "x x FOO", then "x x x".
        /// </summary>
        public string ReplaceAllCase(string s, string find, string rep)
        {
            int i = 0;
            while (Microsoft.VisualBasic.Strings.InStr(Microsoft.VisualBasic.Strings.LCase(s), Microsoft.VisualBasic.Strings.LCase(find)) > 0)
            {
                i++;
                int at = Microsoft.VisualBasic.Strings.InStr(Microsoft.VisualBasic.Strings.LCase(s), Microsoft.VisualBasic.Strings.LCase(find), CompareMethod.Binary);
                string bad = Strings.Mid(s, at, Strings.Len(find));
                s = Strings.Replace(s, bad, rep, 1, -1, CompareMethod.Binary);
                // Caps the loop at 5001 passes. Without the cap, a rep that still contains find in
                // some case, or an empty find (which InStr matches at position 1), would keep the
                // loop running forever.
                if (i > 5000)
                    break;
            }
            return s;
        }
    }
}
