namespace DataManager
{
    /// <summary>
    /// Folders, files and addresses shared by the front-end's programs. Main fills the folders and
    /// files for its layout; ConfigIO reads the rest from the ini.
    /// </summary>
    public class Settings
    {
        public class Folders
        {
            public static string App, AppData, Config, Plugins, Themes, Data, Utilities, AdvancedEmulatorConfig,
                SystemProfiles, EmulatorData, Languages, Log, DefaultUserSystemProfiles;
        }

        public class Files
        {
            public static string SetupWizardLog, Ini, DataMdb, CustomInputIni, AdvancedConfigEditorExe,
                RepositoryListIni, RepositoryListXml, ZipExe;
        }

        public class SetupWizard
        {
            public static string EmuPath1, AssetPath1, RomPath1;
        }

        public class Urls
        {
            /// <summary>Read from [SetupWizard] RepositoryUrl; empty means no download.</summary>
            public static string DownloadRepoXml = string.Empty;
        }
    }

    public class Globals
    {
        public static System.Windows.Forms.Form MainForm = null;
    }
}
