/*
 * Saves one profile object as XML, and reads or removes profiles kept as ini sections, either in
 * the main ini by slot number or in a standalone profile file. File-based lookups open the file
 * and take its first section, so a profile file is read as holding one profile. The slot-based
 * ones take an ini the caller already has open, and the section prefix follows the wizard type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DataManager
{
    /// <summary>A system (emulator) profile: its media paths and how it launches.</summary>
    public class SystemProfile
    {
        public string Name, DownloadId, SnapPath, TitlePath, BoxPath, CartPath, ManualPath, ControlPanelPath, WorkingPath;
        public List<LaunchSystem> LaunchSystemList = new List<LaunchSystem>();

        /// <summary>
        /// XmlSerializer writes the public fields, including each LaunchSystem entry, and any
        /// existing file is replaced; errors are logged and give false.
        /// </summary>
        public static bool TrySaveXml(string fileName, SystemProfile systemProfile)
        {
            try
            {
                // The folder may not exist yet, and StreamWriter would fail without it.
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));

                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    new XmlSerializer(typeof(SystemProfile)).Serialize(writer, systemProfile);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteLine("SystemProfile", "TrySaveXml", ex.Message, ex.StackTrace);
                return false;
            }
        }
    }

    public class LaunchSystem
    {
        public string WorkingPath, RomPath;
    }

    /// <summary>
    /// Profiles in the ini: slot N (from 0) is the section Emulator_N+1 (System_N+1 for
    /// PinballX); a profile file holds one profile in its first section.
    /// </summary>
    public class SystemProfileManager
    {
        /// <summary>The key of a profile's name: GameEx's [Emulator_N] TitleText (as 007 reads it), PinballX's [System_N] Name.</summary>
        public static string NameKey => SetupWizard.MySettings.Options.WizardType == SetupWizard.WizardType.PinballX ? "Name" : "TitleText";

        public static string GetSystemProfileSection(int profileIndex)
        {
            string prefix = SetupWizard.MySettings.Options.WizardType == SetupWizard.WizardType.PinballX ? "System_" : "Emulator_";
            // Slots count from 0 but sections from 1: slot 2 is Emulator_3, or System_3 for
            // PinballX.
            return prefix + (profileIndex + 1).ToString();
        }

        public static string GetSystemProfileSection(string fileName)
        {
            using (IniFile iniFile = new IniFile(fileName))
            {
                string[] sections = iniFile.GetSectionList();
                // A file with no sections gives "".
                return sections.Length > 0 ? sections[0] : string.Empty;
            }
        }

        public static string GetSystemProfileName(string fileName)
        {
            using (IniFile iniFile = new IniFile(fileName))
            {
                // The file is opened twice, once here and once inside the section lookup.
                return iniFile.Read(GetSystemProfileSection(fileName), NameKey);
            }
        }

        public static string GetSystemProfileName(global::IniFile iniFile, int profileIndex)
        {
            return iniFile.Read(GetSystemProfileSection(profileIndex), NameKey);
        }

        /// <summary>One key of a profile file (Name, System, Category, Emulator...).</summary>
        public static string GetSystemProfileValue(string fileName, string key)
        {
            using (IniFile iniFile = new IniFile(fileName))
            {
                return iniFile.Read(GetSystemProfileSection(fileName), key);
            }
        }

        public static List<string> GetSystemProfileValues(string fileName)
        {
            using (IniFile iniFile = new IniFile(fileName))
            {
                // Gives the key names of the profile's section, not their values.
                return iniFile.EnumerateSectionKeys(GetSystemProfileSection(fileName));
            }
        }

        public static void DeleteSystemProfile(global::IniFile iniFile, int profileIndex)
        {
            // The whole section is removed; later slots keep their section names and are not
            // renumbered.
            iniFile.DeleteSection(GetSystemProfileSection(profileIndex));
        }
    }
}
