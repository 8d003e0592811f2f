/*
 * Starts the setup wizard process. Main derives every folder and file path from the wizard type,
 * starts a fresh log and reads stored settings. It then scans the command line, where the batch
 * switches rewrite defaults or language files and exit before any window appears. Otherwise
 * frmMain is created and run: its Load handler wires repository download and login events, applies
 * the arcade or saved window layout, and builds the static SectionArray from the setup XML.
 * Toolbar buttons then drive SectionArray navigation, defaults, font scale and language, resizes
 * re-render the current section, and closing saves section values, settings and window position.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using DataManager;

namespace SetupWizard
{
    public partial class frmMain : Form
    {
        // == Variables ==
        private static XmlSectionList SectionArray = null;
        /// <summary>
        /// Set while the window is maximized, so SizeChanged can tell a restore from maximized
        /// apart from an ordinary size change and re-render once on each transition.
        /// </summary>
        private bool m_isMaximized;
        /// <summary>
        /// Set by every Resize event and cleared by ResizeEnd; it lets ResizeEnd skip the re-render
        /// when the user only moved the window, since ResizeEnd also fires after a move.
        /// </summary>
        private bool m_isResizing;

        // ===============================================================
        // CONSTRUCTOR - SETUP WIZARD
        // ===============================================================

        public frmMain()
        {
            InitializeComponent();
        }

        // ===============================================================
        // MAIN
        // ===============================================================

        [STAThread]
        static void Main(String[] args)
        {
            // Settings
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Fetched first because the repository XML path in both branches below is built on it;
            // the folder itself is only created after logging starts.
            string tempFolder = DataManager.FileIO.GetTempFolder();

            // Every path below feeds later calls (logging, ReadSettings, the batch switches), so
            // this block must run before them; within it each folder is assigned before any file
            // path that combines it.
            if (MySettings.Options.WizardType == WizardType.GameExEvo)
            {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // Here the application root is the parent of the startup folder, e.g. a startup
                // path of C:\Wizard\Bin gives App = C:\Wizard, while logs live under the user's
                // roaming application data folder.
                Settings.Folders.App = Path.GetFullPath(Path.Combine(Application.StartupPath, ".."));
                Settings.Folders.AppData = Path.Combine(appData, "BlazeEngine");
                Settings.Folders.Config = Path.Combine(Settings.Folders.App, "Data");
                Settings.Folders.Plugins = Path.Combine(Settings.Folders.App, "Plugins");
                Settings.Folders.Themes = Path.Combine(Settings.Folders.App, "Themes");
                Settings.Folders.Data = Path.Combine(Settings.Folders.App, "Data");
                Settings.Folders.Utilities = Path.Combine(Settings.Folders.App, "Utilities");

                Settings.Folders.AdvancedEmulatorConfig = Path.Combine(Settings.Folders.Config, "Emulators");
                Settings.Folders.SystemProfiles = Path.Combine(Settings.Folders.Data, @"Systems\Profiles");
                Settings.Folders.EmulatorData = Path.Combine(Settings.Folders.Data, "Emulators");
                Settings.Folders.Languages = Path.Combine(Settings.Folders.Config, "Languages");
                Settings.Folders.Log = Path.Combine(Settings.Folders.AppData, "[LOGS]");
                Settings.Folders.DefaultUserSystemProfiles = Path.Combine(Settings.Folders.AppData, @"[USERS]\[DEFAULT]\[DATA_FILES]\[SYSTEM_PROFILES]");

                Settings.Files.SetupWizardLog = Path.Combine(Settings.Folders.Log, "[SETUPWIZARD].log");
                Settings.Files.Ini = Path.Combine(Settings.Folders.Config, MySettings.Options.IniFileName);
                Settings.Files.DataMdb = Path.Combine(Settings.Folders.Data, "Data.db3");
                Settings.Files.CustomInputIni = Path.Combine(Settings.Folders.Config, "[GAMEEX].ini");
                Settings.Files.AdvancedConfigEditorExe = Path.Combine(Settings.Folders.App, "AdvancedConfigEditor.exe");
                Settings.Files.RepositoryListIni = Path.Combine(Settings.Folders.Config, "RepositoryList.ini");
                Settings.Files.RepositoryListXml = Path.Combine(tempFolder, "RepositoryList.xml");
                Settings.Files.ZipExe = Path.Combine(Settings.Folders.Utilities, "7za.exe");
            }
            else
            {
                // This layout keeps everything under the startup folder itself and sets no
                // AppData, Utilities or default-profile folder; the zip tool is expected directly
                // in App.
                Settings.Folders.App = Application.StartupPath;
                Settings.Folders.Config = Path.Combine(Settings.Folders.App, "CONFIG");
                Settings.Folders.Plugins = Path.Combine(Settings.Folders.App, "PLUGINS");
                Settings.Folders.Themes = Path.Combine(Settings.Folders.App, "THEMES");
                Settings.Folders.Data = Path.Combine(Settings.Folders.App, "DATA");
                Settings.Folders.Log = Path.Combine(Settings.Folders.App, "LOG");

                Settings.Folders.AdvancedEmulatorConfig = Path.Combine(Settings.Folders.Config, "EMULATORS");
                Settings.Folders.SystemProfiles = Path.Combine(Settings.Folders.AdvancedEmulatorConfig, "IMPORT-EXPORT");
                Settings.Folders.EmulatorData = Path.Combine(Settings.Folders.Data, "EMULATORS");
                Settings.Folders.Languages = Path.Combine(Settings.Folders.Config, "LANGUAGES");

                Settings.Files.SetupWizardLog = Path.Combine(Settings.Folders.Log, "SetupWizard.log");
                Settings.Files.Ini = Path.Combine(Settings.Folders.Config, MySettings.Options.IniFileName);
                Settings.Files.DataMdb = Path.Combine(Settings.Folders.Data, "Data.db3");
                Settings.Files.CustomInputIni = Path.Combine(Settings.Folders.Config, "CustomInput.ini");
                Settings.Files.AdvancedConfigEditorExe = Path.Combine(Settings.Folders.App, "AdvancedConfigEditor.exe");
                Settings.Files.RepositoryListIni = Path.Combine(Settings.Folders.Config, "RepositoryList.ini");
                Settings.Files.RepositoryListXml = Path.Combine(tempFolder, "RepositoryList.xml");
                Settings.Files.ZipExe = Path.Combine(Settings.Folders.App, "7za.exe");
            }

            // The log is cleared on each start, so it only ever holds the latest run.
            LogFile.FileName = Settings.Files.SetupWizardLog;
            LogFile.ClearLog();
            LogFile.WriteLine(string.Format("Setup Wizard {0}", "2.8.0"));

            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }

            // Runs only after the config folder and Files.Ini have been set above.
            ConfigIO.ReadSettings();

            // Check each command line argument.
            for (int i = 0; i < args.Length; i++)
            {
                // Switches are matched case-insensitively on this lowered copy, while the value
                // parts below are split from the original argument so their case is kept.
                string arg = args[i].ToLower();

                // If HTML on command line - enable HTML button.
                if (arg.StartsWith("-html"))
                {
                    MySettings.SetupWizard.EnableHTML = true;
                }

                // Arcademode - used for frontend.
                if (arg.StartsWith("-arcademode"))
                {
                    MySettings.SetupWizard.ArcadeMode = true;
                }

                // HideExtras - used for frontend.
                if (arg.StartsWith("-hideextras"))
                {
                    // Hide any sections with IsExtra=TRUE in SetupWizard.ini.
                    MySettings.SetupWizard.HideExtras = true;
                }

                // Custom System Configuration.
                if (arg.StartsWith("-sections"))
                {
                    // Expects -sections=A|B: splitting on '=' gives ["-sections", "A|B"], quotes
                    // are stripped, and the pipe split yields ["A", "B"]; a second '=' or a
                    // missing value gives a length other than two and the switch is ignored.
                    string[] param = args[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                    if (param.Length == 2)
                    {
                        param[1] = param[1].Replace("\"", "");
                        MySettings.SetupWizard.CustomArray = param[1].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        // Custom mode makes LoadSetupWizardXml pass CustomArray to ShowCustom
                        // before building the sections.
                        MySettings.SetupWizard.WizardMode = WizardMode.Custom;
                    }
                }

                // SetDefaults - Set all program defaults to those defined in the XML file.
                if (args[i].ToLower() == "-setdefaults")
                {
                    // Unlike the other switches this one must match exactly, not by prefix. Each
                    // of the three batch switches ends the process when met, so any switch after
                    // it in args is never seen.
                    SectionArray = new XmlSectionList();

                    // Get each section and setting from xml file and save any new defaults.
                    if (SectionArray.ReadXmlFile())
                    {
                        // Defaults are only applied when the XML was read; emulator entries are
                        // cleared in the same step.
                        SectionArray.SetAllSectionDefaults();
                        GameEx.ClearEmulators();
                        SectionArray.Dispose();
                    }

                    // Resave settings in case anything has use defualts.
                    ConfigIO.WriteDefaultSettings();
                    // Settings are written back even if the XML read failed; no message loop is
                    // running yet, so the return is what actually ends Main.
                    Application.Exit();
                    return;
                }

                // ImportLanguage - exports a new SetupWizard_XX-XX.xml language file.
                if (arg.StartsWith("-importlanguage"))
                {
                    string[] param = args[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                    if (param.Length == 2)
                    {
                        LanguageNode lang = null;

                        // An unknown language code skips the import but still reaches the Exit
                        // below.
                        if (Language.TryGetLanguageNodeFromCode(param[1], out lang))
                        {
                            SectionArray = new XmlSectionList();
                            // The ini is named from the language node's IniName in the Languages
                            // folder and supplies the translated text.
                            DataManager.IniFile ini = new DataManager.IniFile(Path.Combine(Settings.Folders.Languages, lang.IniName + ".ini"));

                            if (SectionArray.ReadXmlFile(lang.Code))
                            {
                                foreach (XmlSection section in SectionArray.SectionList)
                                {
                                    if (section.Name == "Text / Language")
                                    {
                                        foreach (XmlSetting setting in section.SettingList)
                                        {
                                            // Keeps only settings whose IniSection equals TEXT;
                                            // each one's Default is replaced by the ini value
                                            // stored under the same section and name.
                                            if (!(setting.IniSection != "TEXT"))
                                            {
                                                setting.Default = ini.Read(setting.IniSection, setting.IniName);
                                            }
                                        }
                                    }
                                }
                            }

                            // The output name comes from formatting XmlFileName_MultiLingual with
                            // the language code; the file is written whether or not the XML read
                            // succeeded.
                            SectionArray.WriteXmlFile(Path.Combine(Settings.Folders.Config, string.Format(MySettings.Options.XmlFileName_MultiLingual, lang.Code)), lang.Code);
                            SectionArray.Dispose();
                        }
                    }

                    // After running command quit application.
                    Application.Exit();
                    return;
                }

                // ExportLanguage - writes a new ini language file from a SetupWizard_XX-XX.xml file.
                if (arg.StartsWith("-exportlanguage"))
                {
                    string[] param = args[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                    if (param.Length == 2)
                    {
                        LanguageNode lang = null;
                        List<string> lines = new List<string>();

                        SectionArray = new XmlSectionList();

                        // Unlike import, an unknown code returns straight away.
                        if (!Language.TryGetLanguageNodeFromCode(param[1], out lang))
                        {
                            return;
                        }

                        // The ini always starts with a [TEXT] header, so if the XML can't be read
                        // the written file holds only that line.
                        lines.Add("[TEXT]");

                        if (SectionArray.ReadXmlFile(lang.Code))
                        {
                            foreach (XmlSection section in SectionArray.SectionList)
                            {
                                if (section.Name == "Text / Language")
                                {
                                    foreach (XmlSetting setting in section.SettingList)
                                    {
                                        if (!(setting.IniSection != "TEXT"))
                                        {
                                            // Each TEXT setting becomes a name=value line, e.g.
                                            // IniName Title with Default Hello gives Title=Hello.
                                            lines.Add(string.Format("{0}={1}", setting.IniName, setting.Default));
                                        }
                                    }
                                }
                            }
                        }

                        // Replaces any existing ini of that name in the Languages folder.
                        File.WriteAllLines(Path.Combine(Settings.Folders.Languages, lang.IniName + ".ini"), lines.ToArray());
                        SectionArray.Dispose();
                    }

                    // After running command quit application.
                    Application.Exit();
                    return;
                }
            }

            // Start Setup Wizard.
            frmMain MainForm = new frmMain();
            // Stored in Globals before the message loop starts.
            Globals.MainForm = MainForm;
            Application.Run(MainForm);
        }

        // ===============================================================
        // MAIN FORM LOAD
        // ===============================================================

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The login handler is attached before the registration lookup two lines down, so it
            // is already in place if that lookup reports a login.
            GXORepository.LoginSuccess += new EventHandler<EventArgs>(OnLoginSuccess);
            // Reads whatever repository XML is already at this temp path; the download started
            // below replaces the file, and its completion handler reads it again.
            GXORepository.TryReadRepositoryXml(Settings.Files.RepositoryListXml);
            GXORepository.TryGetRegistrationInfo();

            TryDownloadRepositoryList();

            // If running from command line in arcade mode.
            if (MySettings.SetupWizard.ArcadeMode)
            {
                // Arcade mode overrides the saved look in memory: font scale 2, no side panel,
                // light text on black and a maximized window. Saved window position is neither
                // loaded here nor saved on close.
                MySettings.SetupWizard.FontSize = 2F;
                MySettings.SetupWizard.ShowPanel = false;
                MySettings.SetupWizard.TextColor = Color.White;
                MySettings.SetupWizard.LinkColor = Color.Orange;
                this.pnlMain.BackColor = Color.Black;
                this.toolStrip1.BackColor = Color.Black;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                ConfigIO.LoadWindowPosition();
            }

            // Enable HTML generation from command line.
            if (MySettings.SetupWizard.EnableHTML)
            {
                butGenerateHTML.Visible = true;
            }

            // Toolbar check state and panel visibility both follow the single ShowPanel setting,
            // which arcade mode may have just turned off.
            butShowPanel.Checked = MySettings.SetupWizard.ShowPanel;
            pnlLeft.Visible = MySettings.SetupWizard.ShowPanel;

            // Add Language DropDown Items.
            this.butLanguage.DropDownItems.AddRange(Language.GetLanguageToolStripItems());

            // Show me... I am here!
            this.Show();
            // Showing and activating, then switching TopMost on and off, lifts the window above
            // others without leaving it pinned on top.
            this.Activate();
            this.TopMost = true;
            this.TopMost = false;

            // Fills the two bracketed placeholders in the title set by the designer.
            this.Text = this.Text.Replace("[APPNAME]", "GameEx");
            this.Text = this.Text.Replace("[VERSION]", "2.8.0");

            // I need to store this so I can access it in a child class
            MyGlobals.MainPanel = this.pnlMain;

            // Load Setup Wizard XML
            LoadSetupWizardXml();
        }

        #region Events

        // ===============================================================
        // BUTTONS
        // ===============================================================

        private void butBack_Click(object sender, EventArgs e)
        {
            // Each navigation handler returns early when no sections were loaded; afterwards
            // ShowButtons resets the enabled state of Back, Defaults and Next for the new
            // position.
            if (SectionArray.SectionList.Count == 0)
            {
                return;
            }

            SectionArray.GoToPreviousSection();
            SectionArray.ShowButtons(butBack, butDefault, butNext);
        }

        private void butHome_Click(object sender, EventArgs e)
        {
            if (SectionArray.SectionList.Count == 0)
            {
                return;
            }

            SectionArray.GoToStartSection();
            SectionArray.ShowButtons(butBack, butDefault, butNext);
        }

        private void butNext_Click(object sender, EventArgs e)
        {
            if (SectionArray.SectionList.Count == 0)
            {
                return;
            }

            SectionArray.GoToNextSection();
            SectionArray.ShowButtons(butBack, butDefault, butNext);
        }

        private void butDefault_Click(object sender, EventArgs e)
        {
            if (SectionArray.SectionList.Count == 0)
            {
                return;
            }

            // Resets only the section on screen; the -setdefaults switch is the path that resets
            // every section.
            SectionArray.SetSectionDefaults();
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            // Exit raises FormClosing, where sections, settings and window position are saved.
            Application.Exit();
        }

        private void butShowPanel_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click fires, so the new state
            // is copied into the setting and the panel, then the section is re-rendered for the
            // changed width.
            MySettings.SetupWizard.ShowPanel = butShowPanel.Checked;
            pnlLeft.Visible = MySettings.SetupWizard.ShowPanel;

            if (SectionArray != null)
            {
                SectionArray.RefreshSection();
            }
        }

        private void butFontLess_Click(object sender, EventArgs e)
        {
            // Scale steps by 0.5 and stops at 1: from 1.5 one click gives 1, and a further click
            // does nothing.
            if (MySettings.SetupWizard.FontSize > 1)
            {
                MySettings.SetupWizard.FontSize = MySettings.SetupWizard.FontSize - 0.5F;
                // The new scale is applied to the language menu, saved at once and used to
                // re-render the current section.
                UpdateLanguageDropDown();
                ConfigIO.WriteSettings();

                if (SectionArray != null)
                {
                    SectionArray.RefreshSection();
                }
            }
        }

        private void butFontMore_Click(object sender, EventArgs e)
        {
            // Upper bound is 3: from 2.5 one click gives 3, then this check blocks further growth.
            if (MySettings.SetupWizard.FontSize < 3)
            {
                MySettings.SetupWizard.FontSize = MySettings.SetupWizard.FontSize + 0.5F;
                UpdateLanguageDropDown();
                ConfigIO.WriteSettings();

                if (SectionArray != null)
                {
                    SectionArray.RefreshSection();
                }
            }
        }

        private void butLanguage_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are matched by displayed text; the matching item is checked and the rest
            // unchecked.
            foreach (ToolStripMenuItem item in butLanguage.DropDown.Items)
            {
                if (item.Text == e.ClickedItem.Text)
                {
                    item.Checked = true;
                    string nativeName = null;

                    // The display name is turned into the ini language name, stored under
                    // General/Language, and the whole XML is then reloaded.
                    Language.TryGetLanguageNameToIniName(e.ClickedItem.Text, out nativeName);
                    MyGlobals.IniFile.Write("General", "Language", nativeName);

                    LoadSetupWizardXml();
                }
                else
                {
                    item.Checked = false;
                }
            }
        }

        private void butGenerateHTML_Click(object sender, EventArgs e)
        {
            // Only reachable once -html has made the button visible; nothing is generated if the
            // dialog is cancelled.
            FolderBrowserDialog browse = new FolderBrowserDialog();

            if (browse.ShowDialog() == DialogResult.OK)
            {
                SectionArray.GenerateHTML(browse.SelectedPath);
            }
        }

        // ===============================================================
        // EVENT - UPDATE LANGUAGE DROPDOWN
        // ===============================================================

        public void UpdateLanguageDropDown()
        {
            // Menu font is 8 points times the scale, e.g. scale 2 gives 16 points.
            butLanguage.DropDown.Font = new Font("Verdana", 8 * MySettings.SetupWizard.FontSize, FontStyle.Regular, GraphicsUnit.Point);

            foreach (ToolStripMenuItem item in butLanguage.DropDown.Items)
            {
                // An item is checked when its ini name equals the language stored under
                // General/Language.
                string language = MyGlobals.IniFile.Read("General", "Language");
                string nativeName = null;

                Language.TryGetLanguageNameToIniName(item.Text, out nativeName);

                item.Checked = nativeName.Equals(language);
            }
        }

        // ===============================================================
        // EVENT - DOWNLOAD COMPLETE
        // ===============================================================

        private bool TryDownloadRepositoryList()
        {
            // The result of the download is handled by the completion callback passed here, not by
            // this return value.
            return GXORepository.TryDownloadFile(Settings.Urls.DownloadRepoXml, Settings.Files.RepositoryListXml, null, TryDownloadRepositoryList_DownloadFileCompleted);
        }

        private void TryDownloadRepositoryList_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            bool success = true;

            // A failed download is only logged with its message and stack trace, and the
            // repository keeps whatever was read from the earlier copy.
            if (e.Error != null)
            {
                success = false;
                LogFile.WriteLine("frmMain", "TryDownloadRepositoryList_DownloadFileCompleted", e.Error.Message, e.Error.StackTrace);
            }

            if (success)
            {
                GXORepository.TryReadRepositoryXml(Settings.Files.RepositoryListXml);
            }
        }

        private void OnLoginSuccess(object sender, EventArgs e)
        {
            // A successful login re-renders the current section.
            SectionArray.RefreshSection();
        }
        #endregion

        #region SetupWizard.XML

        // ===============================================================
        // LOAD SETUPWIZARD.XML
        // ===============================================================

        public void LoadSetupWizardXml()
        {
            // Any previous list is disposed first, so each load, including one after a language
            // change, starts from a fresh list.
            if (SectionArray != null)
            {
                SectionArray.Dispose();
                SectionArray = null;
            }

            SectionArray = new XmlSectionList();
            // Check marks in the language menu are refreshed so they match the stored language.
            UpdateLanguageDropDown();

            // Get each section and setting from xml file.
            if (SectionArray.ReadXmlFile())
            {
                // Mode picks which sections are built: Custom first filters by CustomArray and
                // HideExtras, Search first copies SearchArray into SearchList, and any other mode
                // builds the full list. Each then shows the section and sets the navigation
                // buttons; if the XML can't be read, nothing is shown.
                switch (MySettings.SetupWizard.WizardMode)
                {
                    case WizardMode.Custom:

                        SectionArray.ShowCustom(MySettings.SetupWizard.CustomArray, MySettings.SetupWizard.HideExtras);
                        SectionArray.GetSections();
                        SectionArray.ShowSection();
                        break;

                    case WizardMode.Search:

                        foreach (string item in MySettings.SetupWizard.SearchArray)
                        {
                            SectionArray.SearchList.Add(item);
                        }

                        SectionArray.GetSections();
                        SectionArray.ShowSection();
                        break;

                    default:

                        SectionArray.GetSections();
                        SectionArray.ShowSection();
                        break;
                }

                SectionArray.ShowButtons(butBack, butDefault, butNext);
            }
        }

        // ===============================================================
        // ENABLE BUTTONS
        // ===============================================================

        public void EnableButtons()
        {
            // Turns Back, Defaults and Next on together; DisableButtons below is its counterpart.
            butBack.Enabled = true;
            butDefault.Enabled = true;
            butNext.Enabled = true;
        }

        // ===============================================================
        // DISABLE BUTTONS
        // ===============================================================

        public void DisableButtons()
        {
            butBack.Enabled = false;
            butDefault.Enabled = false;
            butNext.Enabled = false;
        }
        #endregion

        // ===============================================================
        // MAIN FORM - SIZE CHANGED
        // ===============================================================

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            // Re-renders once on entering the maximized state and once on returning from it to
            // normal; other size changes are left to ResizeEnd.
            if (this.WindowState == FormWindowState.Maximized)
            {
                if (SectionArray != null)
                {
                    SectionArray.RefreshSection();
                }

                m_isMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal && m_isMaximized == true)
            {
                if (SectionArray != null)
                {
                    SectionArray.RefreshSection();
                }

                m_isMaximized = false;
            }
        }

        // ===============================================================
        // MAIN FORM - RESIZE END
        // ===============================================================

        private void frmMain_ResizeEnd(object sender, EventArgs e)
        {
            // ResizeEnd fires at the end of a drag-size or a move; the flag limits the re-render
            // to real size changes.
            if (m_isResizing)
            {
                if (SectionArray != null)
                {
                    SectionArray.RefreshSection();
                }

                m_isResizing = false;
            }
        }

        // ===============================================================
        // MAIN FORM - RESIZE
        // ===============================================================

        private void frmMain_Resize(object sender, EventArgs e)
        {
            m_isResizing = true;
        }

        // ===============================================================
        // MAIN FORM - CLOSING
        // ===============================================================

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Section values are saved and the list disposed only when sections were loaded;
            // general settings are written in every case.
            if (SectionArray.SectionList.Count > 0)
            {
                SectionArray.SaveSettings();
                SectionArray.Dispose();
            }

            ConfigIO.WriteSettings();

            // Mirrors Load, which skips restoring the position in arcade mode.
            if (!MySettings.SetupWizard.ArcadeMode)
            {
                ConfigIO.SaveWindowPosition();
            }
        }
    }
}
