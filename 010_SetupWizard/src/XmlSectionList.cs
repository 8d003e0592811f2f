/*
 * Builds a setup wizard from an XML file of sections and settings, shows one section at a time as
 * generated WinForms controls, and writes edited values to ini files. ReadXmlFile fills
 * SectionList and loads each setting's current ini value. GetSections then filters that list by
 * wizard mode into the shown list, which MySettings.SetupWizard.SectionIndex indexes. Navigation,
 * saving, search and the HTML snapshot all call ReadControls first, which copies control contents
 * into each setting's Value. Redraws started from inside a control's own event are posted with
 * BeginInvoke, because ShowSection disposes every control on the panel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DataManager;

namespace SetupWizard
{
    /// <summary>
    /// The wizard's pages: reads SetupWizard_&lt;code&gt;.xml, picks the sections the wizard mode
    /// shows, draws the current one into MyGlobals.MainPanel and writes the values to the ini.
    /// </summary>
    public class XmlSectionList : IDisposable
    {
        /// <summary>
        /// Every section read from the file, in file order, whatever the wizard mode; saving and
        /// resetting all defaults walk this list, not the shown one.
        /// </summary>
        public List<XmlSection> SectionList = new List<XmlSection>();
        /// <summary>
        /// Search terms; in Search mode a section shows when any one of them matches its text.
        /// </summary>
        public List<string> SearchList = new List<string>();

        /// <summary>
        /// Kept after loading so WriteXmlFile can save the same tree back with updated defaults.
        /// </summary>
        XDocument m_document;
        /// <summary>
        /// Sections the current mode shows; SectionIndex and the history stack hold positions in
        /// this list, so both are reset whenever it is rebuilt.
        /// </summary>
        List<XmlSection> m_shownList = new List<XmlSection>();
        /// <summary>
        /// Positions of pages left by GoToNextSection, so Back returns to the page a jump came from
        /// rather than to the one before it in the list.
        /// </summary>
        Stack<int> m_history = new Stack<int>();
        /// <summary>
        /// Section names for Custom mode; never null, so GetSections can search it directly.
        /// </summary>
        string[] m_customArray = new string[0];
        bool m_hideExtras;

        XmlSection CurrentSection
        {
            // Null when nothing is shown; otherwise relies on GetSections having pulled
            // SectionIndex back into range.
            get { return m_shownList.Count > 0 ? m_shownList[MySettings.SetupWizard.SectionIndex] : null; }
        }

        /// <summary>Reads the file of the language set under [General] Language.</summary>
        public bool ReadXmlFile()
        {
            string code;

            // An unset or unknown language name falls back to English.
            if (!Language.TryGetLanguageIniNameToCode(MyGlobals.IniFile.Read("General", "Language"), out code))
            {
                code = "en";
            }

            return ReadXmlFile(code);
        }

        /// <summary>A language with no file of its own falls back to the English one.</summary>
        public bool ReadXmlFile(string languageCode)
        {
            string fileName = Path.Combine(Settings.Folders.Config, string.Format(MySettings.Options.XmlFileName_MultiLingual, languageCode));

            if (!File.Exists(fileName))
            {
                fileName = Path.Combine(Settings.Folders.Config, string.Format(MySettings.Options.XmlFileName_MultiLingual, "en"));
            }

            // A load failure is logged and returns false before SectionList is cleared, so
            // sections from an earlier successful read stay in place.
            try
            {
                m_document = XDocument.Load(fileName);
            }
            catch (Exception ex)
            {
                LogFile.WriteLine("XmlSectionList", "ReadXmlFile", ex.Message, ex.StackTrace);
                return false;
            }

            SectionList.Clear();

            foreach (XElement sectionNode in m_document.Root.Elements("section"))
            {
                // Missing attributes take defaults: translation falls back to the name, extra and
                // advanced to false, and a list page has 10 slots unless count says otherwise.
                XmlSection section = new XmlSection();
                section.Name = (string)sectionNode.Attribute("name");
                section.Translation = (string)sectionNode.Attribute("translation") ?? section.Name;
                section.Description = (string)sectionNode.Element("description");
                section.IsExtra = (bool?)sectionNode.Attribute("extra") ?? false;
                section.IsAdvanced = (bool?)sectionNode.Attribute("advanced") ?? false;
                section.List = (string)sectionNode.Attribute("list");
                section.ListCount = (int?)sectionNode.Attribute("count") ?? 10;

                foreach (XElement settingNode in sectionNode.Elements("setting"))
                {
                    XmlSetting setting = new XmlSetting();
                    // Keeping the element lets LoadValues rebuild the ini names for another slot
                    // and lets WriteXmlFile update the default in place.
                    setting.Node = settingNode;
                    setting.Name = (string)settingNode.Attribute("name");
                    setting.Translation = (string)settingNode.Attribute("translation") ?? setting.Name;
                    // A setting with no type is drawn as a text box, and one with no default
                    // defaults to the empty string.
                    setting.Type = (string)settingNode.Attribute("type") ?? "text";
                    setting.Default = (string)settingNode.Attribute("default") ?? string.Empty;
                    setting.Url = (string)settingNode.Attribute("url");
                    setting.Description = (string)settingNode.Element("description");

                    foreach (XElement optionNode in settingNode.Elements("option"))
                    {
                        XmlOption option = new XmlOption(setting, (string)optionNode.Attribute("name"), (string)optionNode.Attribute("translation"),
                            (string)optionNode.Attribute("ininame"), (string)optionNode.Attribute("url"), (string)optionNode.Attribute("description"), (string)optionNode.Attribute("jump"));

                        foreach (XElement defaultNode in optionNode.Elements("default"))
                        {
                            option.AddDefault(new XmlDefault((string)defaultNode.Attribute("name"), (string)defaultNode.Attribute("translation"), (string)defaultNode.Attribute("value")));
                        }

                        setting.OptionList.Add(option);
                    }

                    // file="custominput" sends the setting to the keyboard ini; any other value,
                    // or no attribute, uses the main ini.
                    setting.Ini = (string)settingNode.Attribute("file") == "custominput" ? MyGlobals.KeyboardIniFile : MyGlobals.IniFile;
                    section.SettingList.Add(setting);
                }

                // Values are loaded as each section is built, so every setting has a Value before
                // any page is drawn.
                LoadValues(section);

                SectionList.Add(section);
            }

            // A file with no sections counts as a failed read.
            return SectionList.Count > 0;
        }

        /// <summary>Reads the section's values from the ini, for the slot of a list page.</summary>
        static void LoadValues(XmlSection section)
        {
            // Slots are numbered from 1 in the ini but from 0 in settings, so slot 0 becomes "1";
            // a section with no list also gets "1".
            string index = (GetListIndex(section.List) + 1).ToString();

            foreach (XmlSetting setting in section.SettingList)
            {
                // Names are rebuilt from the element each time, not from the last IniName, so
                // switching slots replaces the number instead of stacking on it; e.g. slot 2 turns
                // "Slot[INDEX]" into "Slot3".
                setting.IniSection = ((string)setting.Node.Attribute("inisection") ?? string.Empty).Replace("[INDEX]", index);
                setting.IniName = ((string)setting.Node.Attribute("ininame") ?? string.Empty).Replace("[INDEX]", index);
                // LoadedValue stays null when the setting has no ini name; otherwise it holds what
                // the ini read returned. SaveSection compares against it to decide whether to
                // write.
                setting.LoadedValue = setting.IniName.Length > 0 ? setting.Ini.ReadString(setting.IniSection, setting.IniName) : null;
                setting.Value = setting.LoadedValue ?? setting.Default;
            }
        }

        /// <summary>The slot shown on a list page, kept in MySettings.SetupWizard.&lt;List&gt;Index.</summary>
        static int GetListIndex(string list)
        {
            // The list name must match a static field of MySettings.SetupWizard named with "Index"
            // appended, read by reflection; e.g. list "System" reads SystemIndex.
            return list == null ? 0 : (int)typeof(MySettings.SetupWizard).GetField(list + "Index").GetValue(null);
        }

        /// <summary>Writes the file back with each setting's default as it stands now.</summary>
        public void WriteXmlFile(string fileName, string languageCode)
        {
            // Nothing to write before a successful read.
            if (m_document == null)
            {
                return;
            }

            foreach (XmlSection section in SectionList)
            {
                foreach (XmlSetting setting in section.SettingList)
                {
                    // Only each setting's default attribute and the root's language attribute
                    // change; the rest of the tree is saved as it was loaded.
                    setting.Node.SetAttributeValue("default", setting.Default);
                }
            }

            m_document.Root.SetAttributeValue("language", languageCode);
            m_document.Save(fileName);
        }

        public void ShowCustom(string[] customArray, bool hideExtras)
        {
            // Only stored; takes effect the next time GetSections runs.
            m_customArray = customArray ?? new string[0];
            m_hideExtras = hideExtras;
        }

        /// <summary>Picks the sections that the wizard mode shows.</summary>
        public void GetSections()
        {
            // History is cleared along with the list because its entries are positions in the old
            // list.
            m_shownList.Clear();
            m_history.Clear();

            foreach (XmlSection section in SectionList)
            {
                bool show;

                switch (MySettings.SetupWizard.WizardMode)
                {
                    case WizardMode.Custom:
                        // Custom names match case-insensitively; with hideExtras set, a named
                        // extra section is still left out.
                        show = Array.Exists(m_customArray, name => name.Equals(section.Name, StringComparison.OrdinalIgnoreCase))
                            && !(m_hideExtras && section.IsExtra);
                        break;
                    case WizardMode.Search:
                        // A section holding a search box is kept in every search so the user can
                        // change or clear the search.
                        show = SearchList.Exists(term => Matches(section, term)) || section.SettingList.Exists(s => s.Type == "search");
                        break;
                    case WizardMode.Advanced:
                        show = true;
                        break;
                    default:
                        // Basic and any other mode hide sections marked advanced.
                        show = !section.IsAdvanced;
                        break;
                }

                if (show)
                {
                    m_shownList.Add(section);
                }
            }

            // The previous index may point past a shorter list; it is then set to 0, which is
            // valid only when at least one section is shown.
            if (MySettings.SetupWizard.SectionIndex >= m_shownList.Count)
            {
                MySettings.SetupWizard.SectionIndex = 0;
            }
        }

        static bool Matches(XmlSection section, string term)
        {
            // The translations and descriptions of the section and all its settings are joined
            // into one string, so a term matches a substring anywhere in it, ignoring case.
            string text = section.Translation + " " + section.Description;

            foreach (XmlSetting setting in section.SettingList)
            {
                text += " " + setting.Translation + " " + setting.Description;
            }

            return text.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        // ===============================================================
        // NAVIGATION
        // ===============================================================

        public void GoToStartSection()
        {
            // Reading the controls first keeps the edits made on the page being left.
            ReadControls();
            m_history.Clear();
            MySettings.SetupWizard.SectionIndex = 0;
            ShowSection();
        }

        /// <summary>The selected option's jump, when it names a shown section, wins over the next page.</summary>
        public void GoToNextSection()
        {
            if (CurrentSection == null)
            {
                return;
            }

            ReadControls();
            int next = MySettings.SetupWizard.SectionIndex + 1;

            // Every setting is checked, so when several selected options carry jumps, the last one
            // that names a shown section wins; an unknown name keeps the current target.
            foreach (XmlSetting setting in CurrentSection.SettingList)
            {
                XmlOption option = setting.SelectedOption;

                if (option != null && !string.IsNullOrEmpty(option.Jump))
                {
                    // Names compare case-insensitively; e.g. on page 2, a jump to the section at
                    // position 5 pushes 2 and moves to 5.
                    int jump = m_shownList.FindIndex(s => s.Name.Equals(option.Jump, StringComparison.OrdinalIgnoreCase));
                    next = jump >= 0 ? jump : next;
                }
            }

            // On the last page nothing moves and the same page is redrawn.
            if (next < m_shownList.Count)
            {
                // Pushing the page being left, rather than next minus one, lets Back undo a jump
                // in one step.
                m_history.Push(MySettings.SetupWizard.SectionIndex);
                MySettings.SetupWizard.SectionIndex = next;
            }

            ShowSection();
        }

        public void GoToPreviousSection()
        {
            ReadControls();

            // History wins; when it is empty, as after GoToStartSection or a rebuild, Back steps
            // to the previous position in the list.
            if (m_history.Count > 0)
            {
                MySettings.SetupWizard.SectionIndex = m_history.Pop();
            }
            else if (MySettings.SetupWizard.SectionIndex > 0)
            {
                MySettings.SetupWizard.SectionIndex--;
            }

            ShowSection();
        }

        public void ShowButtons(ToolStripButton back, ToolStripButton defaults, ToolStripButton next)
        {
            // Back goes by position, not by history, so it is enabled on every page except the
            // first.
            back.Enabled = MySettings.SetupWizard.SectionIndex > 0;
            defaults.Enabled = CurrentSection != null && CurrentSection.SettingList.Count > 0;
            // With no shown sections Count - 1 is -1, so Next is disabled.
            next.Enabled = MySettings.SetupWizard.SectionIndex < m_shownList.Count - 1;
        }

        // ===============================================================
        // DEFAULTS AND SAVING
        // ===============================================================

        public void SetSectionDefaults()
        {
            if (CurrentSection == null)
            {
                return;
            }

            // Changes only the in-memory values, and nothing reaches the ini until SaveSettings;
            // ReadControls is skipped because the redraw replaces the controls anyway.
            foreach (XmlSetting setting in CurrentSection.SettingList)
            {
                setting.Value = setting.Default;
            }

            ShowSection();
        }

        public void SetAllSectionDefaults()
        {
            // Covers every section, shown or not, and writes straight to the ini, skipping
            // settings without an ini name. Setting LoadedValue as well keeps SaveSection from
            // writing the same value again. The panel is not redrawn here.
            foreach (XmlSection section in SectionList)
            {
                foreach (XmlSetting setting in section.SettingList)
                {
                    if (!string.IsNullOrEmpty(setting.IniName))
                    {
                        setting.Value = setting.LoadedValue = setting.Default;
                        setting.Ini.Write(setting.IniSection, setting.IniName, setting.Default);
                    }
                }
            }
        }

        /// <summary>Writes the values that differ from what the ini held.</summary>
        public void SaveSettings()
        {
            ReadControls();
            // Every section is saved, not only the shown ones.
            SectionList.ForEach(SaveSection);
        }

        static void SaveSection(XmlSection section)
        {
            foreach (XmlSetting setting in section.SettingList)
            {
                // A setting never read from the ini is compared with its default, so leaving it at
                // the default writes nothing; e.g. default "1" and no ini entry: Value "1" is
                // skipped, while Value "0" writes "0" and becomes the new LoadedValue.
                if (!string.IsNullOrEmpty(setting.IniName) && setting.Value != (setting.LoadedValue ?? setting.Default))
                {
                    setting.Ini.Write(setting.IniSection, setting.IniName, setting.Value);
                    setting.LoadedValue = setting.Value;
                }
            }
        }

        // ===============================================================
        // DRAWING
        // ===============================================================

        public void RefreshSection()
        {
            ReadControls();
            ShowSection();
        }

        /// <summary>Takes the values out of the controls of the page on show.</summary>
        void ReadControls()
        {
            if (CurrentSection == null)
            {
                return;
            }

            foreach (XmlSetting setting in CurrentSection.SettingList)
            {
                // A combo's index maps to the option at the same position, because CreateControl
                // added the options in list order. The stored value is the option's ini name when
                // it has one, otherwise its name. Combos with no options and settings with no
                // control are skipped.
                if (setting.Control is ComboBox combo && combo.SelectedIndex >= 0 && setting.OptionList.Count > 0)
                {
                    XmlOption option = setting.OptionList[combo.SelectedIndex];
                    setting.Value = option.IniName ?? option.Name;
                }
                else if (setting.Control is CheckBox check)
                {
                    // Stored as "True" or "False".
                    setting.Value = check.Checked.ToString();
                }
                else if (setting.Control is TextBox text)
                {
                    setting.Value = text.Text;
                }
            }
        }

        /// <summary>Lays the current section out top to bottom: title, description, then each setting.</summary>
        public void ShowSection()
        {
            Panel panel = MyGlobals.MainPanel;
            XmlSection section = CurrentSection;

            if (panel == null || section == null)
            {
                return;
            }

            // Base size 8 is scaled by the FontSize setting; e.g. a factor of 1.5 gives 12-point
            // text and an 18-point title.
            float fontSize = 8 * MySettings.SetupWizard.FontSize;
            Font font = new Font("Verdana", fontSize);
            // Leaves a margin, with at least 100 pixels for wrapped text.
            int width = Math.Max(panel.ClientSize.Width - 24, 100);
            int y = 8;

            panel.SuspendLayout();
            // Old controls are disposed before new ones are added; each setting's Control is
            // replaced below.
            ClearPanel(panel);

            y = AddLabel(panel, section.Translation, new Font("Verdana", fontSize * 1.5f, FontStyle.Bold), width, y);
            y = AddLabel(panel, section.Description, font, width, y) + 8;

            // List pages get a slot picker above the settings, set to the slot held in settings.
            if (section.List != null)
            {
                ComboBox slots = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Font = font, Width = Math.Min(width, 400), Location = new Point(8, y) };
                slots.Items.AddRange(GetListItems(section));
                // The selection is set before the handler is attached, so the initial value does
                // not trigger a save and redraw.
                slots.SelectedIndex = GetListIndex(section.List);
                slots.SelectedIndexChanged += delegate { OnListIndexChanged(section, slots.SelectedIndex); };
                panel.Controls.Add(slots);
                y = slots.Bottom + 8;
            }

            foreach (XmlSetting setting in section.SettingList)
            {
                // This overload always adds the label, even for empty text, and moves y below it.
                Control label = AddLabel(panel, setting.Translation, new Font(font, FontStyle.Bold), width, ref y);

                if (!string.IsNullOrEmpty(setting.Url))
                {
                    // A setting with a url shows its title as a link in the same place; y has
                    // already moved past the removed label.
                    panel.Controls.Remove(label);
                    AddLink(panel, setting.Translation, setting.Url, label.Font, label.Top);
                }

                setting.Control = CreateControl(setting, font, width);
                setting.Control.Location = new Point(8, y);
                panel.Controls.Add(setting.Control);
                y = setting.Control.Bottom + 4;

                if (setting.Type == "search" || setting.Type == "profile")
                {
                    y = AddButtons(panel, setting, font, y);
                }

                // Folder settings drawn as text boxes get a browse button to their right; the
                // picked folder replaces the text only when the selection succeeds.
                if (setting.Control is TextBox && setting.Type == "folder")
                {
                    Button browse = new Button { Text = "...", Font = font, AutoSize = true, Location = new Point(setting.Control.Right + 4, setting.Control.Top) };
                    TextBox box = (TextBox)setting.Control;
                    browse.Click += delegate
                    {
                        string selected = null;
                        if (FileIO.TrySelectFolder(Globals.MainForm, box.Text, ref selected)) box.Text = selected;
                    };
                    panel.Controls.Add(browse);
                }

                y = AddLabel(panel, setting.Description, font, width, y);
                // The chosen option's description and link follow the setting's own description.
                XmlOption selected = setting.SelectedOption;

                if (selected != null)
                {
                    y = AddLabel(panel, selected.Description, font, width, y);
                    // AddLink does not advance y, so the link's Bottom gives the next position.
                    y = string.IsNullOrEmpty(selected.Url) ? y : AddLink(panel, selected.Url, selected.Url, font, y).Bottom + 4;
                }

                y += 8;
            }

            panel.ResumeLayout();
        }

        /// <summary>"n: name" for each slot; PinballX's systems come from its own list.</summary>
        static object[] GetListItems(XmlSection section)
        {
            if (section.List == "System")
            {
                return PinballX.GetSystems();
            }

            // Labels come from the first setting, read at every slot up to ListCount; e.g. a count
            // of 3 gives entries for slots 1, 2 and 3. The section needs at least one setting that
            // has both ini attributes.
            XmlSetting first = section.SettingList[0];
            object[] items = new object[section.ListCount];

            for (int i = 0; i < items.Length; i++)
            {
                string index = (i + 1).ToString();
                items[i] = index + ": " + first.Ini.Read(((string)first.Node.Attribute("inisection")).Replace("[INDEX]", index), ((string)first.Node.Attribute("ininame")).Replace("[INDEX]", index));
            }

            return items;
        }

        /// <summary>Saves the slot on show, then shows the chosen one.</summary>
        void OnListIndexChanged(XmlSection section, int index)
        {
            // The page is saved while IniSection and IniName still carry the old slot number; only
            // then does the field change and LoadValues rebuild the names for the new slot.
            ReadControls();
            SaveSection(section);
            typeof(MySettings.SetupWizard).GetField(section.List + "Index").SetValue(null, index);
            LoadValues(section);
            // Posted rather than called because ShowSection disposes this combo while its own
            // event is still running.
            MyGlobals.MainPanel.BeginInvoke(new MethodInvoker(ShowSection));
        }

        /// <summary>Search: shows the pages that hold every word. Profile: adds the chosen system profile to the page's slot, or sorts the profiles.</summary>
        int AddButtons(Panel panel, XmlSetting setting, Font font, int y)
        {
            // Search settings get one button; profile settings get Add and Sort, both working on
            // the setting's combo.
            Button button = new Button { Text = setting.Type == "search" ? "Search" : "Add", Font = font, AutoSize = true, Location = new Point(8, y) };
            panel.Controls.Add(button);

            if (setting.Type == "search")
            {
                button.Click += delegate { OnSearch(((TextBox)setting.Control).Text); };
                return button.Bottom + 4;
            }

            Button sort = new Button { Text = "Sort", Font = font, AutoSize = true, Location = new Point(button.Right + 8, y) };
            panel.Controls.Add(sort);
            button.Click += delegate { OnAddProfile((ComboBox)setting.Control); };
            sort.Click += delegate { OnSortProfiles((ComboBox)setting.Control); };
            return button.Bottom + 4;
        }

        void OnSearch(string text)
        {
            // Pending edits are written to the ini before the mode and page change.
            SaveSettings();
            MySettings.SetupWizard.SearchText = text.Trim();
            // Spaces split the text into terms, and runs of spaces produce no empty terms; e.g. "
            // foo  bar " gives two terms.
            MySettings.SetupWizard.SearchArray = MySettings.SetupWizard.SearchText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // With no terms the search ends: the mode comes back from the ini, Advanced only for
            // the exact text "Advanced", otherwise Basic.
            MySettings.SetupWizard.WizardMode = MySettings.SetupWizard.SearchArray.Length > 0 ? WizardMode.Search
                : MyGlobals.IniFile.Read("SetupWizard", "WizardMode") == "Advanced" ? WizardMode.Advanced : WizardMode.Basic;
            MySettings.SetupWizard.SectionIndex = 0;
            // Posted so the reload runs after this click handler returns.
            MyGlobals.MainPanel.BeginInvoke(new MethodInvoker(((frmMain)Globals.MainForm).LoadSetupWizardXml));
        }

        void OnAddProfile(ComboBox profiles)
        {
            if (profiles.SelectedIndex < 0)
            {
                return;
            }

            // Pending edits are saved to the slot first so the profile is added on top of them;
            // LoadValues then reads the slot back from the ini.
            XmlSection section = CurrentSection;
            ReadControls();
            SaveSection(section);
            // The slot is passed as the 0-based index kept in settings.
            SystemProfileDialog.AddSystemProfile(MyGlobals.IniFile, GetListIndex(section.List), ((ProfileItem)profiles.SelectedItem).FileName,
                MySettings.SetupWizard.DefaultPathPrompt, MySettings.SetupWizard.DownloadEmulatorPrompt, MySettings.SetupWizard.DownloadDatabasePrompt);
            LoadValues(section);
            MyGlobals.MainPanel.BeginInvoke(new MethodInvoker(ShowSection));
        }

        /// <summary>Sorts the profiles by the key the user picks, reading them behind a progress window.</summary>
        static void OnSortProfiles(ComboBox profiles)
        {
            using (frmSystemProfileSort sortForm = new frmSystemProfileSort())
            {
                if (sortForm.ShowDialog(Globals.MainForm) != DialogResult.OK)
                {
                    return;
                }

                List<ProfileItem> items = new List<ProfileItem>();
                // The Name choice maps to the manager's name key; every other choice uses the enum
                // member's name as the key.
                string key = sortForm.SystemProfileSortType == SystemProfileSortType.Name ? SystemProfileManager.NameKey : sortForm.SystemProfileSortType.ToString();

                using (frmProcessing processing = new frmProcessing(profiles.Items.Count, 0, false))
                {
                    // Each item's sort key is read inside the callback handed to the processing
                    // window, which is given the item count.
                    processing.OnUpdateLoop = delegate(int index, int count)
                    {
                        ProfileItem item = (ProfileItem)profiles.Items[index];
                        item.SortKey = SystemProfileManager.GetSystemProfileValue(item.FileName, key);
                        items.Add(item);
                    };
                    processing.ShowDialog(Globals.MainForm);
                }

                // Case-insensitive ordinal order.
                items.Sort((a, b) => string.Compare(a.SortKey, b.SortKey, StringComparison.OrdinalIgnoreCase));
                profiles.Items.Clear();
                // The combo's items are replaced by the sorted list.
                profiles.Items.AddRange(items.ToArray());
            }
        }

        class ProfileItem
        {
            /// <summary>
            /// FileName is the full path of a profile ini; SortKey is filled only while sorting.
            /// </summary>
            public string FileName, SortKey;

            public override string ToString()
            {
                // The combo shows the file name without folder or extension.
                return Path.GetFileNameWithoutExtension(FileName);
            }
        }

        Control CreateControl(XmlSetting setting, Font font, int width)
        {
            // The order of checks decides the control: profile and input types come first, then
            // any setting with options becomes a combo, even one typed check; check box and text
            // box come last.
            if (setting.Type == "profile")
            {
                ComboBox profiles = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Font = font, Width = Math.Min(width, 400) };

                if (Directory.Exists(Settings.Folders.SystemProfiles))
                {
                    // Each *.ini in the system profiles folder becomes an entry; a missing folder
                    // leaves the list empty.
                    foreach (string file in Directory.GetFiles(Settings.Folders.SystemProfiles, "*.ini"))
                    {
                        profiles.Items.Add(new ProfileItem { FileName = file });
                    }
                }

                return profiles;
            }

            if (setting.Type == "keys" || setting.Type == "joystick" || setting.Type == "remote")
            {
                return new InputCaptureBox(setting.Type) { Font = font, Text = setting.Value, Width = Math.Min(width - 40, 500) };
            }

            if (setting.OptionList.Count > 0)
            {
                ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Font = font, Width = Math.Min(width, 400) };

                foreach (XmlOption option in setting.OptionList)
                {
                    combo.Items.Add(option.Translation);
                }

                // No selected option gives index -1, which leaves the combo blank; the handler is
                // attached afterwards, so this assignment does not fire it.
                combo.SelectedIndex = setting.OptionList.IndexOf(setting.SelectedOption);
                combo.SelectedIndexChanged += delegate { OnOptionSelected(setting, setting.OptionList[combo.SelectedIndex]); };
                return combo;
            }

            if (setting.Type == "check")
            {
                // The stored value is converted with the program's own Convert class, not
                // System.Convert.
                return new CheckBox { Text = string.Empty, AutoSize = true, Checked = global::Convert.StrToBool(setting.Value) };
            }

            return new TextBox { Font = font, Text = setting.Value, Width = Math.Min(width - 40, 500) };
        }

        /// <summary>An option's defaults set the other settings of the page that they name; its description shows.</summary>
        void OnOptionSelected(XmlSetting setting, XmlOption option)
        {
            // Controls are read first so the new choice and other edits are in Value before the
            // defaults overwrite some of them and the page is redrawn.
            ReadControls();

            foreach (XmlDefault optionDefault in option.DefaultList)
            {
                // Targets are found by exact, case-sensitive name and only on the current page.
                XmlSetting target = CurrentSection.SettingList.Find(s => s.Name == optionDefault.Name);

                if (target != null)
                {
                    target.Value = optionDefault.Value;
                }
            }

            // Posted because the redraw disposes the combo whose event is running.
            MyGlobals.MainPanel.BeginInvoke(new MethodInvoker(ShowSection));
        }

        static int AddLabel(Panel panel, string text, Font font, int width, int y)
        {
            // Empty or null text adds nothing and leaves y unchanged.
            if (string.IsNullOrEmpty(text))
            {
                return y;
            }

            AddLabel(panel, text, font, width, ref y);
            return y;
        }

        static Control AddLabel(Panel panel, string text, Font font, int width, ref int y)
        {
            // A fixed maximum width with a zero maximum height makes long text wrap at the panel
            // width.
            Label label = new Label { Text = text, Font = font, ForeColor = MySettings.SetupWizard.TextColor, AutoSize = true, MaximumSize = new Size(width, 0), Location = new Point(8, y) };
            panel.Controls.Add(label);
            // Leaves four pixels of gap below each label.
            y = label.Bottom + 4;
            return label;
        }

        static LinkLabel AddLink(Panel panel, string text, string url, Font font, int y)
        {
            // Does not move y; callers use the returned link's Bottom.
            LinkLabel link = new LinkLabel { Text = text, Font = font, AutoSize = true, Location = new Point(8, y), LinkColor = MySettings.SetupWizard.LinkColor };
            link.LinkClicked += delegate { OpenUrl(url); };
            panel.Controls.Add(link);
            return link;
        }

        static void OpenUrl(string url)
        {
            try
            {
                // Failures are logged and nothing is shown to the user.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                LogFile.WriteLine("XmlSectionList", "OpenUrl", ex.Message, ex.StackTrace);
            }
        }

        static void ClearPanel(Panel panel)
        {
            // Disposing a control removes it from its parent's collection, so the first entry
            // changes on each pass and the loop ends once the panel is empty.
            while (panel.Controls.Count > 0)
            {
                panel.Controls[0].Dispose();
            }
        }

        // ===============================================================
        // HTML SNAPSHOT
        // ===============================================================

        /// <summary>Writes SetupWizard.html: every shown section with its settings and their values.</summary>
        public void GenerateHTML(string folder)
        {
            // Reads the page on show so its latest edits appear.
            ReadControls();
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>Setup Wizard</title></head><body>\n");

            // Only the sections the current mode shows are written, and every piece of text is
            // HTML-encoded.
            foreach (XmlSection section in m_shownList)
            {
                html.AppendFormat("<h2>{0}</h2><p>{1}</p>\n<table border=\"1\">\n", WebUtility.HtmlEncode(section.Translation), WebUtility.HtmlEncode(section.Description));

                foreach (XmlSetting setting in section.SettingList)
                {
                    html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>\n", WebUtility.HtmlEncode(setting.Translation),
                        WebUtility.HtmlEncode(setting.Value), WebUtility.HtmlEncode(setting.Description));
                }

                html.Append("</table>\n");
            }

            // Any existing file of that name in the folder is overwritten.
            File.WriteAllText(Path.Combine(folder, "SetupWizard.html"), html.Append("</body></html>\n").ToString());
        }

        public void Dispose()
        {
            // Panel controls are disposed and every setting's Control reference is dropped, so a
            // later ReadControls finds no controls and reads nothing.
            if (MyGlobals.MainPanel != null)
            {
                ClearPanel(MyGlobals.MainPanel);
            }

            foreach (XmlSection section in SectionList)
            {
                section.SettingList.ForEach(s => s.Control = null);
            }
        }
    }
}
