/*
 * Runs two background download loops that read queued entries of the form url|||path, or with
 * extra fields that go to a downloader object, builds the browse list of configured folders,
 * drives and folder contents into GameList, and records emulator configuration errors. Each
 * download loop keeps its own index into its queue, waits while entries are still being added, and
 * drains the rest once the matching done flag is set, then clears the queue unless the application
 * is closing. LoadBrowseList fills GameList from index 1 and keeps AppState.ItemCount at the last
 * filled index, falling back to a single missing-file entry. ShowEmulatorError disables an
 * emulator and appends an explanation to its ErrorText.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// Works through downloadQueue on the calling thread until the queue is done and drained, the
    /// application closes, or more than 100 downloads have failed; downloadsLeft holds how many
    /// entries remain from the current index.
    /// </summary>
    private void RunDownloadQueue()
    {
        // Index of the next entry to process; this loop never removes entries while it runs, it
        // only advances the index.
        int num = 0;

        // Failures setting these options are swallowed so the downloads still run with the
        // defaults.
        try
        {
            // Raises the per-host limit on simultaneous connections for requests managed by
            // ServicePointManager.
            ServicePointManager.DefaultConnectionLimit = 25;
        }
        catch
        {

        }
        try
        {
            // The OR adds TLS 1.2 to the protocols already enabled instead of replacing them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
        catch
        {
        }

        string[] left;
        try
        {
            // One WebClient serves every two-field entry; it is disposed on both the closing exit
            // and the normal exit.
            WebClient webClient = new WebClient();
            // Counts failed downloads across the whole run, not consecutive ones, since a success
            // never resets it.
            int errorCount = 0;

            while (true)
            {
                // Checked on every pass, including while waiting, so closing stops the loop
                // promptly and also skips clearing the queue.
                if (global::AppState.IsClosing)
                {
                    webClient.Dispose();
                    return;
                }
                // While the queue is not done, an entry is taken only once another entry follows
                // it: with num 0 the loop waits at Count 1 and processes index 0 at Count 2. After
                // downloadQueueDone is set, the remaining entries are taken without that wait.
                if (downloadQueue.Count < (num + 2) && !downloadQueueDone)
                    Pause(50);
                else
                {
                    // With the queue done, num reaching Count means every entry was handled; for
                    // example, Count 3 ends the loop once num is 3.
                    if (downloadQueueDone && (downloadQueue.Count - 1) < num)
                        break;
                    downloadsLeft = downloadQueue.Count - num;
                    // Field 0 is the URL and field 1 the local target path; entries with four or
                    // more fields also carry the two values passed to the downloader.
                    left = StringUtil.Split(downloadQueue[num].ToString(), "|||");
                    ++num;
                    // The current file name is published for progress only during the final drain,
                    // after the queue is marked done.
                    if (ScrollState.ShowProgress && downloadQueueDone)
                        AppState.DownloadName = Path.GetFileNameWithoutExtension(left[1]);
                    // Folders are compared in lower case, so a change of case alone is not a new
                    // folder. When the target folder changes from a non-empty previous one, the
                    // image refresh flags are raised; while lastDownloadFolder is empty the folder
                    // is only recorded.
                    if (!StringCompare.Compare(lastDownloadFolder, StringUtil.ToLower(Path.GetDirectoryName(left[1])), false).Equals(0))
                    {
                        if (!StringCompare.Compare(lastDownloadFolder, "", false).Equals(0))
                        {
                            FileUtil.RefreshSnaps = true;
                            FileUtil.RefreshTitles = true;
                            FileUtil.RefreshBoxes = true;
                            FileUtil.RefreshFanArt = true;
                            FileUtil.RefreshCarts = true;
                        }
                        lastDownloadFolder = StringUtil.ToLower(Path.GetDirectoryName(left[1]));
                    }

                    try
                    {
                        // An UpperBound above 2 means at least four fields; such entries go to
                        // downloader and are skipped without error when it is null. Both paths
                        // replace backslashes in the target with Logger.Separator.
                        if (StringUtil.UpperBound(left) > 2)
                        {
                            if (downloader != null)
                                downloader.Download(left[0], left[2], left[3], StringUtil.Replace(left[1], "\\", Logger.Separator));
                        }
                        else
                            webClient.DownloadFile(left[0], StringUtil.Replace(left[1], "\\", Logger.Separator));
                    }
                    catch
                    {
                        // A failure moves on to the next entry; the 101st failure ends the loop
                        // early, and the queue is still cleared below.
                        ++errorCount;
                        if (errorCount > 100)
                            break;
                    }

                    Thread.Sleep(2);
                }
            }
            try
            {
                webClient.Dispose();
            }
            catch
            {
            }
            // Reached after a normal drain or after too many failures.
            downloadsLeft = 0;
            if (global::AppState.IsClosing)
                return;
            // The next run starts num at 0 again, so clearing keeps its indices aligned with fresh
            // entries.
            downloadQueue.Clear();
        }
        catch
        {
            // Any unexpected exception ends the run with the count reset and every refresh flag
            // raised, including images and thumbs, which the folder-change path leaves alone; the
            // queue is not cleared here.
            downloadsLeft = 0;
            FileUtil.RefreshImages = true;
            FileUtil.RefreshThumbs = true;
            FileUtil.RefreshSnaps = true;
            FileUtil.RefreshTitles = true;
            FileUtil.RefreshBoxes = true;
            FileUtil.RefreshFanArt = true;
            FileUtil.RefreshCarts = true;
        }
    }

    /// <summary>
    /// Follows the same loop as RunDownloadQueue over basicDownloadQueue and basicDownloader,
    /// without folder tracking, progress naming or refresh flags.
    /// </summary>
    private void RunBasicDownloadQueue()
    {
        int num = 0;

        try
        {
            ServicePointManager.DefaultConnectionLimit = 25;
        }
        catch
        {

        }
        try
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
        catch
        {
        }
        string[] left;
        try
        {
            WebClient webClient = new WebClient();
            // Total failure count for the run, as in RunDownloadQueue; more than 100 ends the
            // loop.
            int xweb = 0;
            while (true)
            {
                if (global::AppState.IsClosing)
                {
                    webClient.Dispose();
                    return;
                }
                // The same rule applies: an entry is taken only once another follows it, until
                // basicDownloadQueueDone is set.
                if (basicDownloadQueue.Count < (num + 2) && !basicDownloadQueueDone)
                    Pause(50);
                else
                {
                    if (basicDownloadQueueDone && (basicDownloadQueue.Count - 1) < num)
                        break;
                    basicDownloadsLeft = basicDownloadQueue.Count - num;
                    left = StringUtil.Split(basicDownloadQueue[num].ToString(), "|||");
                    ++num;


                    try
                    {
                        if (StringUtil.UpperBound(left) > 2)
                        {
                            if (basicDownloader != null)
                                basicDownloader.Download(left[0], left[2], left[3], StringUtil.Replace(left[1], "\\", Logger.Separator));
                        }
                        else
                            webClient.DownloadFile(left[0], StringUtil.Replace(left[1], "\\", Logger.Separator));

                    }
                    catch
                    {
                        ++xweb;

                        if (xweb > 100)
                            break;
                    }

                    Thread.Sleep(2);
                }
            }
            try
            {
                webClient.Dispose();
            }
            catch
            {
            }
            basicDownloadsLeft = 0;
            if (global::AppState.IsClosing)
                return;
            // Skipped when closing; otherwise the next run can start again from index 0.
            basicDownloadQueue.Clear();
        }
        catch
        {
            // Unlike the main queue, an unexpected failure here only resets the remaining count.
            basicDownloadsLeft = 0;
        }
    }

    #region browse

    /// <summary>
    /// Rebuilds GameList for the browse view from a: an empty value gives the configured root
    /// folders, the browse-all title gives every drive, and a folder path gives that folder's
    /// entries.
    /// </summary>
    private void LoadBrowseList(string a = "")
    {
        GameList.Clear();

        int num = 1;
        string[] to;

        try
        {
            // A value that holds neither a backslash nor a slash and is not a browse-all title is
            // treated as empty, which shows the root list; the & operators evaluate all three
            // tests.
            if (!StringUtil.Like(a, "*\\*") & !StringUtil.Like(a, "*/*") & !StringUtil.Like(StringUtil.ToLower(a), "*browse all*"))
                a = "";

            //Setup all browse header
            num = 1;

            // The eBook Paths setting may list several folders separated by ';' and defaults to
            // c:\; a single value becomes a one-element array.
            if (StringUtil.InStr(IniReader.Read("eBook", "Paths", @"c:\"), ";") > 0)
                to = StringUtil.Split(IniReader.Read("eBook", "Paths", @"c:\"), ";");
            else
            {
                to = new string[1];
                to[0] = IniReader.Read("eBook", "Paths", @"c:\");
            }

            // Index 1 holds the browse-all header; its title is what the reload below passes back
            // to obtain the drive list.
            if (StringCompare.Compare(a, "", false).Equals(0))
            {
                //SETUP BROWSE ALL HEADER
                //-----------------------------------------
                GameList.Items[num].title = " - Browse all - ";
                GameList.Items[num].type = "videos";
                GameList.Items[num].image = "1000";
                GameList.Items[num].text1 = StringUtil.ToUpper("[\\] - Browse all -");
                GameList.Items[num].text2 = StringUtil.ToUpper("[\\] - Browse all -");

                ++num;

                //Add to btn text and path list.
                for (int index = 0; index <= StringUtil.UpperBound(to); ++index)
                {
                    to[index] = StringUtil.Trim(to[index]);

                    try
                    {
                        // ValidateFolder takes the path by ref and may change it; invalid folders,
                        // and any exception while reading one, are skipped without using up an
                        // index.
                        if (FileUtil.ValidateFolder(ref to[index]))
                        {
                            DirectoryInfo directoryInfo = new DirectoryInfo(to[index]);
                            GameList.Items[num].title = directoryInfo.FullName;
                            GameList.Items[num].type = "eBook";
                            GameList.Items[num].image = "1000";
                            // Names ending in ":" or ":\" are treated as drive roots and labelled
                            // from the drive type and volume name; other folders show only their
                            // name.
                            if (StringCompare.Compare(StringUtil.Right(directoryInfo.Name, 1), ":", false).Equals(0) | StringCompare.Compare(StringUtil.Right(directoryInfo.Name, 2), @":\", false).Equals(0))
                            {
                                // The 200-character buffers match the size 200 passed with each
                                // one for the volume and file system names.
                                string volumeName = StringUtil.Space(200);
                                string fileSystemName = StringUtil.Space(200);
                                uint serialNumber = 0;
                                int maxComponentLength = 0;
                                int fileSystemFlags = 0;

                                string driveName = directoryInfo.Name;
                                int driveType = VolumeInfo.GetDriveType(ref driveName);
                                // Reset because the previous call took driveName by ref.
                                driveName = directoryInfo.Name;
                                VolumeInfo.GetVolumeInformation(ref driveName, ref volumeName, 200, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, ref fileSystemName, 200);
                                string text = "";

                                switch (driveType)
                                {
                                    case 3:

                                        // The drive sharing its first letter with the root of the
                                        // system directory gets the LocalDisk label; other drives
                                        // of this type use their trimmed volume name unless it has
                                        // fewer than three non-space characters.
                                        if (StringCompare.Compare(StringUtil.ToLower(StringUtil.Left(directoryInfo.Name, 1)), StringUtil.ToLower(StringUtil.Left(Directory.GetDirectoryRoot(Environment.SystemDirectory), 1)), false).Equals(0))
                                            text = AppConfig2.ConfigValues.LocalDisk;
                                        else if (StringCompare.Compare(StringUtil.Replace(StringUtil.Trim(volumeName), " ", ""), "", false).Equals(0) | StringUtil.Len(StringUtil.Replace(StringUtil.Trim(volumeName), " ", "")) < 3)
                                            text = AppConfig2.ConfigValues.LocalDrive;
                                        else
                                            text = StringUtil.Trim(volumeName);
                                        break;
                                    case 5:
                                        text = AppConfig2.ConfigValues.DvdDrive;
                                        break;
                                    case 6:
                                        text = AppConfig2.ConfigValues.RamDisk;
                                        break;
                                    case 4:
                                        text = AppConfig2.ConfigValues.NetworkDrive;
                                        break;
                                    case 2:
                                        // Only a drive named a: gets the Floppy35Drive label;
                                        // every other drive of this type gets Floppy525Drive.
                                        if (StringCompare.Compare(StringUtil.Left(StringUtil.ToLower(directoryInfo.Name), 2), "a:", false).Equals(0))
                                            text = AppConfig2.ConfigValues.Floppy35Drive;
                                        else
                                            text = AppConfig2.ConfigValues.Floppy525Drive;
                                        break;
                                    default:
                                        // Unmatched types follow the same volume-name rule as
                                        // non-system drives of type 3.
                                        if (StringCompare.Compare(StringUtil.Replace(StringUtil.Trim(volumeName), " ", ""), "", false).Equals(0) | StringUtil.Len(StringUtil.Replace(StringUtil.Trim(volumeName), " ", "")) < 3)
                                            text = AppConfig2.ConfigValues.LocalDrive;
                                        else
                                            text = StringUtil.Trim(volumeName);
                                        break;
                                }

                                GameList.Items[num].text1 = StringUtil.ToLower("[\\][" + directoryInfo.Name);
                                GameList.Items[num].text2 = StringUtil.ToUpper("[\\] " + text + " (" + directoryInfo.Name + ")");
                            }
                            else
                            {
                                GameList.Items[num].text1 = StringUtil.ToUpper(@"[\]ZZ" + directoryInfo.Name);
                                GameList.Items[num].text2 = StringUtil.ToUpper(@"[\] " + directoryInfo.Name);
                            }

                            // Set before the increment, so ItemCount always ends as the index of
                            // the last filled item.
                            AppState.ItemCount = num;
                            ++num;
                        }
                    }
                    catch
                    {
                    }
                }

                this.ShowDriveList();
                // num is still 2 when no configured folder was valid, so the list holds only the
                // header; the reload with the header's title then lists every drive.
                if (num == 2)
                {
                    this.LoadBrowseList(GameList.Items[1].title);
                    return;
                }
            }
            else
            {
                try
                {
                    // Both sides are lower-cased, so any casing of the header title matches.
                    if (StringCompare.Compare(StringUtil.ToLower(a), StringUtil.ToLower(" - " + "browse all" + " - "), false).Equals(0))
                    {
                        foreach (DriveInfo drive in DriveInfo.GetDrives())
                        {
                            GameList.Items[num].title = drive.Name;
                            GameList.Items[num].type = "videos";
                            GameList.Items[num].image = "1000";
                            GameList.Items[num].text1 = StringUtil.ToLower(@"[\] " + drive.Name);
                            GameList.Items[num].text2 = StringUtil.ToUpper(@"[\] " + drive.Name);
                            AppState.ItemCount = num;
                            ++num;
                        }
                    }
                    else
                    {
                        foreach (FileSystemInfo directory in FileUtil.GetEntries(a, "*.*", "*.txt;*.nfo;*.pdf;*.cbr;*.cbz;*.cbt;*.zip;*.rar;*.7z", false))
                        {
                            // Directories with non-empty names get the folder prefix and image;
                            // other entries with a non-empty base name show that name unchanged in
                            // case. Both kinds take text3 from the upper-cased part of a after its
                            // last Logger.Separator.
                            if (directory is DirectoryInfo & !StringCompare.Compare(directory.Name, "", false).Equals(0))
                            {
                                DirectoryInfo directoryInfo = new DirectoryInfo(to[0]);
                                GameList.Items[num].title = directory.FullName;
                                GameList.Items[num].type = "eBook";
                                GameList.Items[num].text2 = StringUtil.ToUpper(@"[\] " + directory.Name);
                                GameList.Items[num].image = "1000";
                                GameList.Items[num].text3 = StringUtil.ToUpper(StringUtil.Mid(a, StringUtil.InStrRev(a, Logger.Separator) + 1));
                                AppState.ItemCount = num;
                                ++num;
                            }
                            else if (!StringCompare.Compare(Path.GetFileNameWithoutExtension(directory.FullName), "", false).Equals(0))
                            {
                                GameList.Items[num].title = directory.FullName;
                                GameList.Items[num].type = "eBook";
                                GameList.Items[num].text2 = Path.GetFileNameWithoutExtension(directory.FullName);
                                GameList.Items[num].text3 = StringUtil.ToUpper(StringUtil.Mid(a, StringUtil.InStrRev(a, Logger.Separator) + 1));
                                AppState.ItemCount = num;
                                ++num;
                            }
                        }
                    }
                }
                catch
                {
                }

                this.ShowFolderList();
            }

            // An empty text2 at index 1 means nothing was listed, so a single MissingFile entry
            // with an empty title is shown and both selection and top are reset to it.
            if (StringCompare.Compare(global::GameList.Items[1].text2, "", false).Equals(0))
            {
                //Missing last file/folder
                global::GameList.Items[1].text2 = AppConfig2.ConfigValues.MissingFile;
                global::GameList.Items[1].title = "";
                AppState.ItemCount = 1;
                AppState.SelectedItem = AppState.TopItem = 1;
            }
        }
        catch
        {
            // Any failure while building the list falls back to the same single missing-file
            // entry.
            global::GameList.Items[1].text2 = AppConfig2.ConfigValues.MissingFile;
            global::GameList.Items[1].title = "";
            AppState.ItemCount = 1;
            AppState.SelectedItem = AppState.TopItem = 1;
        }
    }

    #endregion browse

    //A shared configuration error report for emulators.
    private void ShowEmulatorError(int _emuNo, string _errorTxt)
    {
        // In quick or command-line launch the error goes to the log and an exit is requested;
        // ErrorText is cleared so that the text appended below starts fresh.
        if ((global::ScrollState.QuickLaunch | global::ScrollState.CommandLineLaunch))
        {
            //No options need to disable just exit.
            global::EmulatorRegistry.Emulators[_emuNo].Enabled = false;
            AppState.ExitRequested = true;

            Logger.Write(_errorTxt);
            Logger.Write("Please correct the error above for this emulator or disable the emulator.");

            global::EmulatorRegistry.Emulators[_emuNo].Enabled = false;
            global::EmulatorRegistry.Emulators[_emuNo].ErrorText = "";
            global::EmulatorRegistry.Emulators[_emuNo].Started = false;
        }

        // A blank Title or Name is filled with a label that includes the number, for example
        // "Error: Emulator 3" when _emuNo is 3.
        if (StringCompare.Compare(EmulatorRegistry.Emulators[_emuNo].Title, "", false).Equals(0))
            EmulatorRegistry.Emulators[_emuNo].Title = "Error: " + "Emulator " + _emuNo;
        if (StringCompare.Compare(EmulatorRegistry.Emulators[_emuNo].Name, "", false).Equals(0))
            EmulatorRegistry.Emulators[_emuNo].Name = "Error: " + "Emulator " + _emuNo;

        EmulatorRegistry.Emulators[_emuNo].Enabled = false;
        // Outside quick launch the message is appended to any earlier ErrorText, so repeated
        // errors accumulate in order.
        EmulatorRegistry.Emulators[_emuNo].ErrorText = EmulatorRegistry.Emulators[_emuNo].ErrorText + _errorTxt;
        EmulatorRegistry.Emulators[_emuNo].ErrorText = EmulatorRegistry.Emulators[_emuNo].ErrorText + StringUtil.NewLine + StringUtil.NewLine + "GameEx cannot load this emulator due to the configuration error shown above." + StringUtil.NewLine +
                           "Please correct the error above for this emulator or disable the emulator." + StringUtil.NewLine + StringUtil.NewLine +
                           "If you require more help visit the GameEx home page or forum.";
        // Set on every call, whatever the launch mode.
        AppState.EmulatorErrorPending = true;
    }
}
