/*
 * Reads and writes the wizard's own settings in one ini section. On the first read it opens the
 * main ini file and the custom input ini. It also saves and restores the main window's bounds,
 * expands path placeholders and clears emulator sections. The other methods use MyGlobals.IniFile
 * with no null check, so that file must already be open, as ReadSettings leaves it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataManager;

namespace SetupWizard
{
    /// <summary>
    /// The wizard's own settings, kept in the [SetupWizard] section of GameEx.ini, and the ini
    /// files every page edits (MyGlobals.IniFile, MyGlobals.KeyboardIniFile).
    /// </summary>
    public class ConfigIO
    {
        /// <summary>
        /// Every key this class reads or writes is in this one section.
        /// </summary>
        const string Section = "SetupWizard";

        /// <summary>
        /// Opens the ini files and reads the window's settings once; the prompts and the paths are
        /// read again on each call, as the dialogs that call it expect.
        /// </summary>
        public static void ReadSettings()
        {
            global::IniFile ini = MyGlobals.IniFile;

            // A null file means this is the first call. Only then are the files opened and these
            // settings read, so later calls keep the values already held in MySettings.
            if (ini == null)
            {
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(Settings.Folders.Languages);
                ini = MyGlobals.IniFile = new DataManager.IniFile(Settings.Files.Ini);
                MyGlobals.KeyboardIniFile = new DataManager.IniFile(Settings.Files.CustomInputIni);
                // If the keys are missing, the panel is shown and the position is not restored.
                MySettings.SetupWizard.ShowPanel = ini.ReadBooleanDefault(Section, "ShowPanel", true);
                MySettings.SetupWizard.SavePosition = ini.ReadBooleanDefault(Section, "SavePosition", false);
                // The value is read with the invariant culture, the same way WriteSettings stores
                // it, so "1.5" means 1.5 on any locale. Missing or unparseable text gives 1.0.
                MySettings.SetupWizard.FontSize = ParseFloat(ini.ReadString(Section, "FontSize"), 1.0f);
                // Only the exact text Advanced selects advanced mode. Any other value, a missing
                // key or a different letter case gives Basic.
                MySettings.SetupWizard.WizardMode = ini.ReadString(Section, "WizardMode") == "Advanced" ? WizardMode.Advanced : WizardMode.Basic;
            }

            MySettings.SetupWizard.DefaultPathPrompt = ini.ReadBooleanDefault(Section, "DefaultPathPrompt", true);
            MySettings.SetupWizard.DownloadDatabasePrompt = ini.ReadBooleanDefault(Section, "DownloadDatabasePrompt", true);
            MySettings.SetupWizard.DownloadEmulatorPrompt = ini.ReadBooleanDefault(Section, "DownloadEmulatorPrompt", true);
            Settings.SetupWizard.EmuPath1 = ini.ReadStringDefault(Section, "EmuPath1", Path.Combine(Settings.Folders.App, "EMULATORS"));
            Settings.SetupWizard.AssetPath1 = ini.ReadStringDefault(Section, "AssetPath1", Path.Combine(Settings.Folders.App, "MEDIA"));
            Settings.SetupWizard.RomPath1 = ini.ReadStringDefault(Section, "RomPath1", Path.Combine(Settings.Folders.App, "ROMS"));
            Settings.Urls.DownloadRepoXml = ini.ReadStringDefault(Section, "RepositoryUrl", string.Empty);
        }

        public static void WriteSettings()
        {
            global::IniFile ini = MyGlobals.IniFile;
            // WizardMode and SavePosition are not written here. SavePosition is written only by
            // SaveWindowPosition.
            ini.WriteBoolean(Section, "DefaultPathPrompt", MySettings.SetupWizard.DefaultPathPrompt);
            ini.WriteBoolean(Section, "DownloadDatabasePrompt", MySettings.SetupWizard.DownloadDatabasePrompt);
            ini.WriteBoolean(Section, "DownloadEmulatorPrompt", MySettings.SetupWizard.DownloadEmulatorPrompt);
            // Arcade mode's hidden panel and forced size are for that run only.
            if (!MySettings.SetupWizard.ArcadeMode)
            {
                ini.WriteBoolean(Section, "ShowPanel", MySettings.SetupWizard.ShowPanel);
                // The invariant culture keeps the decimal point a dot, so ParseFloat reads the
                // value back on any locale.
                ini.WriteString(Section, "FontSize", MySettings.SetupWizard.FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            ini.WriteString(Section, "EmuPath1", Settings.SetupWizard.EmuPath1);
            ini.WriteString(Section, "AssetPath1", Settings.SetupWizard.AssetPath1);
            ini.WriteString(Section, "RomPath1", Settings.SetupWizard.RomPath1);
            ini.Flush();
            // The keyboard file is flushed as well, so the pages' changes to it are saved together
            // with the wizard settings.
            MyGlobals.KeyboardIniFile.Flush();
        }

        /// <summary>Saves the settings as they stand after the defaults were applied.</summary>
        public static void WriteDefaultSettings()
        {
            WriteSettings();
        }

        public static void LoadWindowPosition()
        {
            Form form = Globals.MainForm;

            if (!MySettings.SetupWizard.SavePosition)
            {
                return;
            }

            global::IniFile ini = MyGlobals.IniFile;
            form.StartPosition = FormStartPosition.Manual;
            // The saved rectangle is applied first, so if the window is then maximized, restoring
            // it returns to these bounds.
            form.Bounds = new Rectangle(ini.ReadInteger(Section, "Left"), ini.ReadInteger(Section, "Top"), ini.ReadInteger(Section, "Width"), ini.ReadInteger(Section, "Height"));

            if (ini.ReadBoolean(Section, "Maximized"))
            {
                form.WindowState = FormWindowState.Maximized;
            }
        }

        public static void SaveWindowPosition()
        {
            Form form = Globals.MainForm;
            // When the window is minimized or maximized, RestoreBounds gives its normal rectangle,
            // so that rectangle is stored instead of the current size.
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            global::IniFile ini = MyGlobals.IniFile;

            // Setting SavePosition here makes LoadWindowPosition use these values on the next
            // start.
            ini.WriteBoolean(Section, "SavePosition", true);
            ini.WriteInteger(Section, "Left", bounds.Left);
            ini.WriteInteger(Section, "Top", bounds.Top);
            ini.WriteInteger(Section, "Width", bounds.Width);
            ini.WriteInteger(Section, "Height", bounds.Height);
            ini.WriteBoolean(Section, "Maximized", form.WindowState == FormWindowState.Maximized);
            ini.Flush();
        }

        /// <summary>
        /// Expands the placeholders of a profile path: [EMUPATH], [ASSETPATH] and [ROMPATH] (the
        /// default paths) and [APPPATH] (the program folder).
        /// </summary>
        public static string SetDefaultPathVariables(string path)
        {
            // The replacements run in this order and are case-sensitive, so "[ROMPATH]\MAME"
            // becomes RomPath1 followed by \MAME. A placeholder inside an earlier replacement
            // value is expanded by a later step.
            return path.Replace("[EMUPATH]", Settings.SetupWizard.EmuPath1)
                .Replace("[ASSETPATH]", Settings.SetupWizard.AssetPath1)
                .Replace("[ROMPATH]", Settings.SetupWizard.RomPath1)
                .Replace("[APPPATH]", Settings.Folders.App);
        }

        static float ParseFloat(string text, float defaultValue)
        {
            float value;
            return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }

    /// <summary>The front-end's emulators in GameEx.ini, as PinballX is for its systems.</summary>
    class GameEx
    {
        /// <summary>Deletes every [Emulator_N] section.</summary>
        public static void ClearEmulators()
        {
            // The prefix test ignores case, so emulator_2 also matches, as does any section name
            // that starts with this prefix.
            foreach (string section in MyGlobals.IniFile.GetSectionList())
            {
                if (section.StartsWith("Emulator_", StringComparison.OrdinalIgnoreCase))
                {
                    MyGlobals.IniFile.DeleteSection(section);
                }
            }
        }
    }
}
