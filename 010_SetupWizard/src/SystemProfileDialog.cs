/*
 * Installs a system profile, either by saving a SystemProfile object as an XML file named after
 * the profile or by copying a source profile's keys into a numbered section of a destination ini
 * file, then optionally runs follow-up prompts. Both AddSystemProfile overloads ask before
 * overwriting and return with nothing changed if the user declines. After the save or delete step
 * they can show the default-path dialog, create the profile's folders, and offer emulator and
 * database downloads. Each of these is gated by a caller flag, and the path and emulator prompts
 * are also gated by a saved setting. Directory creation swallows exceptions, so a bad path does
 * not stop the install.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DataManager;

namespace SetupWizard
{
    public class SystemProfileDialog
    {
        /// <summary>
        /// Saves the profile as Name plus ".xml" in the default user profile folder; for example, a
        /// profile named Arcade becomes Arcade.xml. If that file exists and the user does not
        /// answer Yes, nothing is written and none of the later prompts or folder steps run.
        /// </summary>
        public static void AddSystemProfile(SystemProfile systemProfile,
            bool showDefaultPathDialog, bool showDownloadEmulatorDialog, bool showDownloadDatabaseDialog)
        {
            string sourceFileName;

            sourceFileName = Path.Combine(Settings.Folders.DefaultUserSystemProfiles, systemProfile.Name + ".xml");

            if (File.Exists(sourceFileName))
            {
                if (MessageBox.Show(string.Format("The {0} Profile Already Exists\nOverwrite?",
                    systemProfile.Name), "Overwrite", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }

                // The existing file is removed only after the user confirms the overwrite.
                File.Delete(sourceFileName);
            }

            SystemProfile.TrySaveXml(sourceFileName, systemProfile);

            // wait till last possible moment
            // to show the default path dialog
            // so first user will see the system profiles
            if (showDefaultPathDialog)
            {
                ShowDefaultPathDialog();
            }

            // Creates the first launch system's working and rom folders plus the profile's media
            // folders, ignoring any that fail.
            CreateSystemProfileFolders(systemProfile);

            // wait till last possible moment
            // to show the download prompts
            // so first user will see the system profiles
            if (showDownloadEmulatorDialog)
            {
                ShowDownloadEmulatorDialog(systemProfile);
            }

            if (showDownloadDatabaseDialog)
            {
                // The database prompt uses the profile's DownloadId and depends only on the caller
                // flag, with no saved-setting check.
                ShowDownloadDatabaseDialog(systemProfile.DownloadId);
            }
        }

        /// <summary>
        /// Copies a profile from a source file, read as an ini, into the destination ini's section
        /// for profileIndex, replacing whatever profile was there. The destination section comes
        /// from the index and the source section from the file name, so keys are read from one
        /// section and written to another.
        /// </summary>
        public static void AddSystemProfile(IniFile destIniFile, int profileIndex, string sourceIniFileName,
            bool showDefaultPathDialog, bool showDownloadEmulatorDialog, bool showDownloadDatabaseDialog)
        {
            // open XML source file as an ini for reading
            using (IniFile sourceIniFile = new IniFile(sourceIniFileName))
            {
                string profileSection;
                string sourceProfileSection;
                string profileName;
                string existingProfileName;
                List<string> sourceKeys;

                // source xml files are named with profile names
                // dest ini profile names are determined by index not names
                // source xml first node is same as dest profile sections

                profileSection = SystemProfileManager.GetSystemProfileSection(profileIndex);
                sourceProfileSection = SystemProfileManager.GetSystemProfileSection(sourceIniFileName);
                profileName = SystemProfileManager.GetSystemProfileName(sourceIniFileName);
                existingProfileName = SystemProfileManager.GetSystemProfileName(destIniFile, profileIndex);
                // source should have same keys as dest and all present
                sourceKeys = SystemProfileManager.GetSystemProfileValues(sourceIniFileName);

                // overwite existing system?
                if (!string.IsNullOrEmpty(SystemProfileManager.GetSystemProfileName(destIniFile, profileIndex)))
                {
                    if (MessageBox.Show(string.Format("Overwrite {0} with {1}?", existingProfileName,
                        profileName), "Overwrite", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // delete existing system
                SystemProfileManager.DeleteSystemProfile(destIniFile, profileIndex);

                // wait till last possible moment
                // to show the default path dialog
                // so first user will see the system profiles
                if (showDefaultPathDialog)
                {
                    ShowDefaultPathDialog();
                }

                // wait till last possible moment
                // to show the download prompts
                // so first user will see the system profiles
                if (showDownloadEmulatorDialog)
                {
                    // Works from the source file name, because at this point no keys have been
                    // written to the destination yet.
                    ShowDownloadEmulatorDialog(sourceIniFileName);
                }

                // copy system profile to current dest file
                foreach (string key in sourceKeys)
                {
                    string value = sourceIniFile.Read(sourceProfileSection, key);
                    // Keys are matched case-insensitively by lowering them, so "RomPath" and
                    // "ROMPATH" both take the path branch. The key's original casing is kept when
                    // writing.
                    switch (key.ToLower())
                    {
                        case "rompath":
                        case "snappath":
                        case "titlepath":
                        case "boxpath":
                        case "cartpath":
                        case "manualpath":
                        case "controlpanelpath":
                        case "workingpath":
                            // The value is expanded before writing, so the destination stores the
                            // expanded form and the folder created below matches it.
                            value = ConfigIO.SetDefaultPathVariables(value);
                            destIniFile.Write(profileSection, key, value);

                            // Directory errors are swallowed so one unusable path does not abort
                            // copying the remaining keys.
                            try
                            {
                                // create paths now while prompted
                                if (!Directory.Exists(value))
                                {
                                    Directory.CreateDirectory(value);
                                }
                            }
                            catch { } // do not stop create fault here
                            break;
                        // Only a key named database triggers the database prompt, so a source
                        // without it never shows that prompt even when showDownloadDatabaseDialog
                        // is true. The DownloadId is read from the source, not the destination.
                        case "database":
                            destIniFile.Write(profileSection, key, value);

                            string downloadId;

                            downloadId = sourceIniFile.Read(sourceProfileSection, "DownloadId");

                            if (!showDownloadDatabaseDialog)
                            {
                                break;
                            }

                            ShowDownloadDatabaseDialog(downloadId);
                            break;
                        // All other keys, including DownloadId if the source lists it, are copied
                        // verbatim.
                        default:
                            destIniFile.Write(profileSection, key, value);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The working and rom paths come from the first launch system only. With an empty
        /// LaunchSystemList, null is passed, and CreateSystemProfileFolder skips it.
        /// </summary>
        public static void CreateSystemProfileFolders(SystemProfile systemProfile)
        {
            CreateSystemProfileFolder(systemProfile.LaunchSystemList.Count > 0 ?
                systemProfile.LaunchSystemList[0].WorkingPath : null);
            CreateSystemProfileFolder(systemProfile.LaunchSystemList.Count > 0 ? 
                systemProfile.LaunchSystemList[0].RomPath : null);
            CreateSystemProfileFolder(systemProfile.SnapPath);
            CreateSystemProfileFolder(systemProfile.TitlePath);
            CreateSystemProfileFolder(systemProfile.BoxPath);
            CreateSystemProfileFolder(systemProfile.CartPath);
            CreateSystemProfileFolder(systemProfile.ManualPath);
            CreateSystemProfileFolder(systemProfile.ControlPanelPath);
            CreateSystemProfileFolder(systemProfile.WorkingPath);
        }

        /// <summary>
        /// Null or empty paths are ignored. Any exception, including one from path expansion, is
        /// swallowed, so callers can create many folders in a row.
        /// </summary>
        public static void CreateSystemProfileFolder(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }

                path = ConfigIO.SetDefaultPathVariables(path);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch { } // do not stop create fault here
        }

        public static void ShowDefaultPathDialog()
        {
            // Settings are reloaded first so the prompt flag reflects what was last saved,
            // including a change made through frmDefaultPaths' Always Show box.
            ConfigIO.ReadSettings();

            if (!MySettings.SetupWizard.DefaultPathPrompt)
            {
                return;
            }

            // The form is shown modally over the main form; its own OK and Cancel handlers persist
            // the paths and the prompt flag.
            using (frmDefaultPaths frm = new frmDefaultPaths())
            {
                frm.ShowDialog(Globals.MainForm);
            }
        }

        /// <summary>
        /// Asks before looking anything up. Declining returns silently, as does a failed lookup of
        /// downloadId against the system profiles folder.
        /// </summary>
        public static void ShowDownloadDatabaseDialog(string downloadId)
        {
            List<FileNode> fileNodeList = new List<FileNode>();
            FileNode fileNode = null;

            if (MessageBox.Show(Globals.MainForm, "Do you want to download the database?",
                "Download", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (!GXORepository.TryGetDatabaseFileNode(downloadId, Settings.Folders.SystemProfiles, ref fileNode))
            {
                return;
            }

            fileNodeList.Add(fileNode);

            // frmDownload takes a list, so the single node is wrapped in one.
            using (frmDownload frm = new frmDownload(fileNodeList, true))
            {
                frm.ShowDialog(Globals.MainForm);
            }
        }

        /// <summary>
        /// Stores the database prompt choice and writes settings immediately so it persists.
        /// </summary>
        static void OnDownloadDatabasePrompt(bool value)
        {
            MySettings.SetupWizard.DownloadDatabasePrompt = value;
            ConfigIO.WriteSettings();
        }

        /// <summary>
        /// Offers to download the emulator for a profile stored in a file read as an ini, using
        /// that profile's WorkingPath and DownloadId keys.
        /// </summary>
        public static void ShowDownloadEmulatorDialog(string iniFileName)
        {
            if (!MySettings.SetupWizard.DownloadEmulatorPrompt)
            {
                return;
            }

            if (string.IsNullOrEmpty(iniFileName))
            {
                return;
            }

            ConfigIO.ReadSettings();

            // open as ini for reading
            using (IniFile iniFile = new IniFile(iniFileName))
            {
                string sourceProfileSection;
                string workingPath;
                string downloadId;
                string emuTempFolder;
                FileNode downloadFileNode = null;

                sourceProfileSection = SystemProfileManager.GetSystemProfileSection(iniFileName);

                workingPath = iniFile.Read(sourceProfileSection, "WorkingPath");
                downloadId = iniFile.Read(sourceProfileSection, "DownloadId");
                emuTempFolder = FileIO.GetTempFolder();

                // A profile without a working path has nowhere to extract to, so no download is
                // offered.
                if (string.IsNullOrEmpty(workingPath))
                {
                    return;
                }

                if (!GXORepository.TryGetRepoDownload(downloadId, ref downloadFileNode))
                {
                    return;
                }

                List<FileNode> fileNodeList = new List<FileNode>();

                // The archive goes to a temporary folder and is extracted into the expanded
                // working path.
                downloadFileNode.DestinationFolder = emuTempFolder;
                downloadFileNode.ExtractionFolder = ConfigIO.SetDefaultPathVariables(workingPath);

                fileNodeList.Add(downloadFileNode);

                // The question comes only after a download was found, so the user is never asked
                // about an emulator that cannot be fetched.
                if (MessageBox.Show(Globals.MainForm, "Do you want to download this emulator?",
                    "Download", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }

                using (frmDownload frm = new frmDownload(fileNodeList, true))
                {
                    frm.ShowDialog(Globals.MainForm);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the file-name overload, but takes the working path from the
        /// first launch system and the id from the profile object; this overload does not reload
        /// settings.
        /// </summary>
        public static void ShowDownloadEmulatorDialog(SystemProfile systemProfile)
        {
            if (!MySettings.SetupWizard.DownloadEmulatorPrompt)
            {
                return;
            }

            string workingPath;
            string downloadId;
            string emuTempFolder;
            FileNode downloadFileNode = null;

            workingPath = systemProfile.LaunchSystemList.Count > 0 ?
                systemProfile.LaunchSystemList[0].WorkingPath :
                null;
            downloadId = systemProfile.DownloadId;
            emuTempFolder = FileIO.GetTempFolder();

            if (string.IsNullOrEmpty(workingPath))
            {
                return;
            }

            if (!GXORepository.TryGetRepoDownload(downloadId, ref downloadFileNode))
            {
                return;
            }

            List<FileNode> fileNodeList = new List<FileNode>();

            downloadFileNode.DestinationFolder = emuTempFolder;
            downloadFileNode.ExtractionFolder = ConfigIO.SetDefaultPathVariables(workingPath);

            fileNodeList.Add(downloadFileNode);

            if (MessageBox.Show(Globals.MainForm, "Do you want to download this emulator?",
                "Download", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            using (frmDownload frm = new frmDownload(fileNodeList, true))
            {
                frm.ShowDialog(Globals.MainForm);
            }
        }

        /// <summary>
        /// Stores the emulator prompt choice and writes settings immediately.
        /// </summary>
        static void OnDownloadEmulatorPrompt(bool value)
        {
            MySettings.SetupWizard.DownloadEmulatorPrompt = value;
            ConfigIO.WriteSettings();
        }
    }
}
