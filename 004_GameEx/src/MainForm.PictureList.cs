/*
 * Fills the shared GameList with picture-browser entries for a given location and then triggers a
 * redraw. An empty location builds the top level: a "Browse all" entry, one entry per UPnP media
 * server, and one entry per existing folder from the Pictures/Paths setting, with drive roots
 * labelled by drive type. A location of the form "C:\" plus a server's friendly name, optionally
 * followed by "==-==" and an object id, browses that server's content directory; " - Browse all -
 * " lists every drive; any other value is listed as a local folder. Each entry chosen later is
 * passed back in as the next location, so navigation is a chain of BrowsePath calls.
 */
using System;
using System.IO;
using UPNPLib;

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// These values match the Win32 GetDriveType return codes and are the cases matched against
        /// VolumeInfo.GetDriveType when a listed folder is a drive root.
        /// </summary>
        private const int DriveTypeRemovable = 2;
        private const int DriveTypeFixed = 3;
        private const int DriveTypeRemote = 4;
        private const int DriveTypeCdRom = 5;
        private const int DriveTypeRamDisk = 6;

        /// <summary>
        /// Rebuilds the list from index 1, using rangeCounter as the next free slot and copying it
        /// into AppState.ItemCount after each entry. When nothing lands in slot 1, including after
        /// any exception, slot 1 becomes the NoPicturesText placeholder. The top-level branch
        /// finishes with ShowLoadedItems, and every other branch finishes with ShowTransferFolders.
        /// </summary>
        private void BrowsePath(String inputStr = "")
        {
            GameList.Reset();
            int u;
            string[] changePic;
            int inputStr_1;
            UPnPDevice thisDevice;
            string sortI;
            string[] enlargeSearchStatement;
            MediaObject[] searchedItems;
            string[] specialFolder;
            int folder_substr;
            string folderName;
            DirectoryInfo folderInfo;
            string volumeLabel;
            string fileSystemName;
            string driveRoot;
            int driveType;
            // These receive the outputs of GetVolumeInformation. Only the volume label and the
            // drive type affect the titles built below.
            uint serialNumber = 0;
            int maxComponentLength = 0;
            int fileSystemFlags = 0;
            string initThisDialog_folder;
            int deviceCounter;
            string deviceName;
            bool devicefound = false;
            int rangeCounter;
            try
            {
                // Input that contains neither Logger.Separator, a backslash (a server's "C:\" key) nor "browse all" falls back to the
                // top level, so an unrecognised value never reaches the folder or server branches.
                if (!StringUtil.Like(inputStr, "*" + Logger.Separator + "*") & !StringUtil.Like(inputStr, "*\\*") & !StringUtil.Like(StringUtil.ToLower(inputStr), "*browse all*"))
                {
                    inputStr = "";
                }
                // Slot 0 is never filled here. The placeholder check at the end also looks at slot
                // 1, so numbering has to start at 1.
                rangeCounter = 1;
                // The setting is a semicolon-separated list and defaults to "c:\". A value without
                // ";" becomes a one-element array, so the loop below handles both forms the same
                // way.
                if (StringUtil.InStr(IniReader.Read("Pictures", "Paths", "c:\\"), ";") > 0)
                {
                    changePic = StringUtil.Split(IniReader.Read("Pictures", "Paths", "c:\\"), ";");
                }
                else
                {
                    changePic = new string[1];
                    changePic[0] = IniReader.Read("Pictures", "Paths", "c:\\");
                }
                if (StringCompare.Compare(inputStr, "", false) == 0)
                {
                    // The device list is refreshed first so that the server entries and their
                    // "C:\" + FriendlyName locations match what the else branch searches when one
                    // of them is chosen.
                    SearchUpnpServers(false);
                    GameList.Items[rangeCounter].Location = " - Browse all - ";
                    GameList.Items[rangeCounter].Category = "pictures";
                    GameList.Items[rangeCounter].Resolution = "1000";
                    GameList.Items[rangeCounter].SortKey = StringUtil.Translate("[\\] - Browse all -");
                    GameList.Items[rangeCounter].Title = StringUtil.Translate("[\\] - Browse all -");
                    rangeCounter++;
                    if (deviceList.Count > 0)
                    {
                        // Each server entry stores "C:\" plus the friendly name as its location.
                        // The else branch recognises exactly that string, alone or followed by
                        // "==-==" and an id.
                        foreach (DeviceEntry element in deviceList)
                        {
                            GameList.Items[rangeCounter].SortKey = StringUtil.Translate("[\\]ZZ" + element.Device.FriendlyName);
                            GameList.Items[rangeCounter].Title = StringUtil.Translate("[\\] " + element.Device.FriendlyName);
                            GameList.Items[rangeCounter].Location = @"C:\" + element.Device.FriendlyName;
                            GameList.Items[rangeCounter].Category = "pictures";
                            GameList.Items[rangeCounter].Resolution = "1000";
                            GameList.Items[rangeCounter].IconUrl = element.Device.IconURL("image/jpeg", 150, 150, 32);
                            AppState.ItemCount = rangeCounter;
                            rangeCounter++;
                        }
                    }
                    inputStr_1 = StringUtil.UBound(changePic);
                    for (u = 0; u <= inputStr_1; u++)
                    {
                        // [myvideos] and [mypictures] each expand to "personal path|common path",
                        // with the common path read from the Shell Folders registry key. One
                        // configured entry can therefore yield two folders, which are split apart
                        // at the "|" below.
                        changePic[u] = StringUtil.Trim(changePic[u]);
                        changePic[u] = ConfigParser.Replace(changePic[u], "[myvideos]", FileUtil.GetMyVideosPath() + "|" + AppState.Registry.Read(RegistryKeys.Hive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "CommonVideo", "").ToString());
                        changePic[u] = ConfigParser.Replace(changePic[u], "[mypictures]", System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + "|" + AppState.Registry.Read(RegistryKeys.Hive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "CommonPictures", "").ToString());
                        // A failure here, such as an achievement folder with no subdirectory
                        // making the [0] index throw, skips only the remaining "|" parts of this
                        // configured entry. The outer loop then goes on with the next one.
                        try
                        {
                            specialFolder = StringUtil.Split(changePic[u], "|");
                            for (folder_substr = 0; folder_substr < specialFolder.Length; folder_substr++)
                            {
                                folderName = specialFolder[folder_substr];
                                // Folders that do not exist or that CheckExceptions flags produce
                                // no entry and do not advance rangeCounter. folderName is passed
                                // by ref.
                                if (FileUtil.PathExists(ref folderName) && !CheckExceptions(folderName))
                                {
                                    if (CheckForAchievementFolder(folderName))
                                    {
                                        // When CheckForAchievementFolder is true, the first
                                        // subdirectory is listed in place of the folder itself.
                                        folderName = Directory.GetDirectories(folderName)[0];
                                    }
                                    folderInfo = new DirectoryInfo(folderName);
                                    GameList.Items[rangeCounter].Location = folderInfo.FullName;
                                    GameList.Items[rangeCounter].Category = "pictures";
                                    GameList.Items[rangeCounter].Resolution = "1000";
                                    // DirectoryInfo.Name of a drive root keeps the colon, for
                                    // example "D:\", so a name ending in ":" or ":\" is treated as
                                    // a drive and labelled by type rather than by folder name.
                                    if (StringCompare.Compare(StringUtil.Right(folderInfo.Name, 1), ":", false) == 0 | StringCompare.Compare(StringUtil.Right(folderInfo.Name, 2), ":\\", false) == 0)
                                    {
                                        // GetVolumeInformation writes into a fixed 200-character
                                        // buffer, so the label and file system name start as 200
                                        // spaces and the label is trimmed before use.
                                        volumeLabel = StringUtil.Space(200);
                                        fileSystemName = StringUtil.Space(200);
                                        driveRoot = folderInfo.Name;
                                        driveType = VolumeInfo.GetDriveType(ref driveRoot);
                                        // Both volume calls take the root by ref, so the value is
                                        // reset from folderInfo.Name before the second call.
                                        driveRoot = folderInfo.Name;
                                        VolumeInfo.GetVolumeInformation(ref driveRoot, ref volumeLabel, 200, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, ref fileSystemName, 200);
                                        initThisDialog_folder = "";
                                        switch (driveType)
                                        {
                                            case DriveTypeFixed:
                                                {
                                                    // Case-insensitive compare of drive letters. With a
                                                    // system directory of "C:\Windows\System32", the
                                                    // root is "C:\", so a folder named "C:\" gets
                                                    // SystemDriveLabel.
                                                    if (StringCompare.Compare(StringUtil.ToLower(StringUtil.Left(folderInfo.Name, 1)), StringUtil.ToLower(StringUtil.Left(Directory.GetDirectoryRoot(Environment.SystemDirectory), 1)), false) == 0)
                                                    {
                                                        initThisDialog_folder = AppConfig2.ConfigValues.SystemDriveLabel;
                                                    }
                                                    else if (StringCompare.Compare(StringUtil.Replace(StringUtil.Trim(volumeLabel), " ", ""), "", false) == 0 | StringUtil.Len(StringUtil.Replace(StringUtil.Trim(volumeLabel), " ", "")) < 3)
                                                    {
                                                        initThisDialog_folder = AppConfig2.ConfigValues.LocalDiskLabel;
                                                    }
                                                    else
                                                    {
                                                        initThisDialog_folder = StringUtil.Trim(volumeLabel);
                                                    }
                                                    break;
                                                }
                                            case DriveTypeCdRom:
                                                {
                                                    initThisDialog_folder = AppConfig2.ConfigValues.CdDriveLabel;
                                                    break;
                                                }
                                            case DriveTypeRamDisk:
                                                {
                                                    initThisDialog_folder = AppConfig2.ConfigValues.RamDiskLabel;
                                                    break;
                                                }
                                            case DriveTypeRemote:
                                                {
                                                    initThisDialog_folder = AppConfig2.ConfigValues.NetworkDriveLabel;
                                                    break;
                                                }
                                            case DriveTypeRemovable:
                                                {
                                                    // Removable drives whose name starts with "a:" are
                                                    // shown with the floppy label; every other removable
                                                    // drive gets the removable label.
                                                    if (StringCompare.Compare(StringUtil.Left(StringUtil.ToLower(folderInfo.Name), 2), "a:", false) == 0)
                                                    {
                                                        initThisDialog_folder = AppConfig2.ConfigValues.FloppyDriveLabel;
                                                    }
                                                    else
                                                    {
                                                        initThisDialog_folder = AppConfig2.ConfigValues.RemovableDriveLabel;
                                                    }
                                                    break;
                                                }
                                            // Any drive type not listed above is named like a
                                            // fixed non-system drive: it gets its own volume label
                                            // unless that label is shorter than three characters.
                                            default:
                                                {
                                                    if (StringCompare.Compare(StringUtil.Replace(StringUtil.Trim(volumeLabel), " ", ""), "", false) == 0 | StringUtil.Len(StringUtil.Replace(StringUtil.Trim(volumeLabel), " ", "")) < 3)
                                                    {
                                                        initThisDialog_folder = AppConfig2.ConfigValues.LocalDiskLabel;
                                                    }
                                                    else
                                                    {
                                                        initThisDialog_folder = StringUtil.Trim(volumeLabel);
                                                    }
                                                    break;
                                                }
                                        }
                                        // Drive keys use the "[\][" prefix, while folders and
                                        // servers use "[\]ZZ". For example, a fixed drive "D:\"
                                        // labelled "Data" gets the key "[\][d:\" and the title
                                        // "[\] Data (D:\)".
                                        GameList.Items[rangeCounter].SortKey = StringUtil.ToLower("[\\][" + folderInfo.Name);
                                        GameList.Items[rangeCounter].Title = StringUtil.Translate("[\\] " + initThisDialog_folder + " (" + folderInfo.Name + ")");
                                    }
                                    else
                                    {
                                        GameList.Items[rangeCounter].SortKey = StringUtil.Translate("[\\]ZZ" + folderInfo.Name);
                                        GameList.Items[rangeCounter].Title = StringUtil.Translate("[\\] " + folderInfo.Name);
                                        // A folder that equals the CommonPictures or CommonVideo
                                        // path from the registry (trimmed, case-insensitive) gets
                                        // " SHARED" appended to its title.
                                        if (StringCompare.Compare(StringUtil.Trim(StringUtil.ToLower(folderName)), StringUtil.ToLower(StringUtil.Trim(AppState.Registry.Read(RegistryKeys.Hive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "CommonPictures", "").ToString())), false) == 0 || StringCompare.Compare(StringUtil.Trim(StringUtil.ToLower(folderName)), StringUtil.ToLower(StringUtil.Trim(AppState.Registry.Read(RegistryKeys.Hive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "CommonVideo", "").ToString())), false) == 0)
                                        {
                                            GameList.Items[rangeCounter].Title = GameList.Items[rangeCounter].Title + " SHARED";
                                        }
                                    }
                                    AppState.ItemCount = rangeCounter;
                                    rangeCounter++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    ShowLoadedItems();
                    // rangeCounter is 2 only when the "Browse all" entry is the only one added. In
                    // that case the method recurses with " - Browse all - ", which passes the
                    // opening filter through "browse all" and lists the drives. The early return
                    // leaves the placeholder check to the inner call.
                    if (rangeCounter == 2)
                    {
                        BrowsePath(GameList.Items[1].Location);
                        return;
                    }
                }
                else
                {
                    //find out which UPnP device the query goes to
                    try
                    {
                        SearchUpnpServers(false);
                        sortI = "0";
                        // deviceCounter is increased only for devices that do not match, and the
                        // loop breaks on a match. It therefore ends as the matched device's index
                        // in deviceList.
                        deviceCounter = 0;
                        deviceName = "";
                        if (deviceList.Count > 0)
                        {
                            foreach (DeviceEntry thisRequest in deviceList)
                            {
                                // The input must equal the device's "C:\" path or start with it
                                // followed by "==-==" (InStr is 1-based).
                                if (StringCompare.Compare(inputStr, @"C:\" + thisRequest.Device.FriendlyName, false) == 0 || StringUtil.InStr(inputStr, @"C:\" + thisRequest.Device.FriendlyName + "==-==") == 1)
                                {
                                    deviceName = thisRequest.Device.FriendlyName;
                                    enlargeSearchStatement = StringUtil.Split(inputStr, "==-==");
                                    // Only an input with exactly two parts gives an object id. For
                                    // example, "C:\Media Server==-==64" sets sortI to "64". Input
                                    // with no "==-==", or with more than one, keeps the default
                                    // "0".
                                    if (StringUtil.UBound(enlargeSearchStatement) == 1)
                                    {
                                        sortI = enlargeSearchStatement[1];
                                    }

                                    devicefound = true;
                                    break;
                                }
                                deviceCounter++;
                            }
                        }
                        if (devicefound)
                        {
                            BrowseOtherMedia();
                            thisDevice = ((DeviceEntry)deviceList[deviceCounter]).Device;
                            // The device's first ContentDirectory:1 service is stored in the
                            // form's ContentDirectoryService field. If the device has none, the
                            // field keeps whatever it held before.
                            foreach (UPnPService thisservice_1 in thisDevice.Services)
                            {
                                if (StringCompare.Compare(thisservice_1.ServiceTypeIdentifier, "urn:schemas-upnp-org:service:ContentDirectory:1", false) == 0)
                                {
                                    ContentDirectoryService = thisservice_1;
                                    break;
                                }
                            }

                            searchedItems = null;
                            // With no explicit id, "3" is tried first, and "0" is used only when
                            // that returns null. An explicit id is passed to SelectRelevantTags as
                            // it is.
                            if(StringCompare.Compare(sortI,"0",false)==0){
                                sortI = "3";
                                searchedItems = SelectRelevantTags(sortI.ToString());
                                if(searchedItems == null){
                                    sortI = "0";
                                    searchedItems = SelectRelevantTags(sortI.ToString());
                                }
                            }else{
                                searchedItems = SelectRelevantTags(sortI.ToString());
                            }


                            if (searchedItems != null)
                            {
                                foreach (MediaObject thissearch in searchedItems)
                                {
                                    //a container
                                    if (thissearch is MediaContainer)
                                    {
                                        GameList.Items[rangeCounter].SortKey = StringUtil.Translate("[\\]ZZ" + deviceName);
                                        GameList.Items[rangeCounter].Location = @"C:\" + deviceName + "==-==" + thissearch.GetId();
                                        GameList.Items[rangeCounter].Category = "pictures";
                                        GameList.Items[rangeCounter].Title = StringUtil.Translate("[\\] " + thissearch.GetTitle());
                                        GameList.Items[rangeCounter].Resolution = "1000";
                                        AppState.ItemCount = rangeCounter;
                                        rangeCounter++;
                                    }
                                    else if (StringUtil.InStr(StringUtil.ToLower(thissearch.GetClass()), "picture")>0 | StringUtil.InStr(StringUtil.ToLower(thissearch.GetClass()), "image")>0 | StringUtil.InStr(StringUtil.ToLower(thissearch.GetClass()), "photo")>0)
                                    {
                                        object obj = thissearch;
                                        if (obj != null && obj is MediaItem)
                                        {
                                            MediaItem uitem = (MediaItem)obj;
                                            try
                                            {
                                                // The first resource value is used as the location.
                                                // If reading it throws, the location keeps whatever
                                                // GameList.Reset left, and the entry is still added.
                                                GameList.Items[rangeCounter].Location = uitem.GetResources()[0].Value.ToString();
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            GameList.Items[rangeCounter].Category = "upnppicture";
                                            string title = uitem.GetTitle();
                                            // | binds tighter than && in C#, so this reads as:
                                            // longer than 4 and (ends in ".png" or ".jpg"). Mid is
                                            // 1-based: "beach.jpg" (9 characters) becomes
                                            // Mid(title, 1, 5) = "beach".
                                            if (StringUtil.Len(title) > 4 && StringCompare.Compare(StringUtil.Right(StringUtil.ToLower(title), 4), ".png", false) == 0 | StringCompare.Compare(StringUtil.Right(StringUtil.ToLower(title), 4), ".jpg", false) == 0)
                                            {
                                                title = StringUtil.Mid(title, 1, StringUtil.Len(title) - 4);
                                            }
                                            GameList.Items[rangeCounter].Title = title;
                                            GameList.Items[rangeCounter].Subtitle = title;
                                            if (uitem.GetArtist() != null)
                                            {
                                                GameList.Items[rangeCounter].Artist = uitem.GetArtist();
                                            }
                                            // The subtitle starts as the title and is replaced by
                                            // the part of the genre before the first "-". For
                                            // example, "Travel-Beach" gives "Travel". When the
                                            // item's genre is null or empty, the genre read
                                            // through the MediaObject reference is tried the same
                                            // way.
                                            if (uitem.GetGenre() != null)
                                            {
                                                if (StringCompare.Compare(uitem.GetGenre(), "", false) != 0)
                                                {
                                                    GameList.Items[rangeCounter].Subtitle = StringUtil.Split(uitem.GetGenre(), "-")[0];
                                                }
                                                else
                                                {
                                                    if (thissearch.GetGenre() != null && StringCompare.Compare(thissearch.GetGenre(), "", false) != 0)
                                                    {
                                                        GameList.Items[rangeCounter].Subtitle = StringUtil.Split(thissearch.GetGenre(), "-")[0];
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (thissearch.GetGenre() != null && StringCompare.Compare(thissearch.GetGenre(), "", false) != 0)
                                                {
                                                    GameList.Items[rangeCounter].Subtitle = StringUtil.Split(thissearch.GetGenre(), "-")[0];
                                                }
                                            }
                                            GameList.Items[rangeCounter].Resolution = uitem.GetResolution();
                                            GameList.Items[rangeCounter].ParentId = uitem.GetParentId();
                                            AppState.ItemCount = rangeCounter;
                                            rangeCounter++;
                                        }
                                    }
                                }
                            }
                            ShowCurrentItems();
                        }
                        else if (StringCompare.Compare(StringUtil.ToLower(inputStr), StringUtil.ToLower(" - browse all - "), false) == 0)
                        {
                            // Each drive that DriveInfo.GetDrives reports becomes an entry whose
                            // location is its root name, such as "E:\". Choosing one then takes
                            // the folder-listing branch because the name contains a backslash.
                            foreach (DriveInfo foldername in DriveInfo.GetDrives())
                            {
                                GameList.Items[rangeCounter].Location = foldername.Name;
                                GameList.Items[rangeCounter].Category = "pictures";
                                GameList.Items[rangeCounter].Resolution = "1000";
                                GameList.Items[rangeCounter].SortKey = StringUtil.ToLower("[\\] " + foldername.Name);
                                GameList.Items[rangeCounter].Title = StringUtil.Translate("[\\] " + foldername.Name);
                                AppState.ItemCount = rangeCounter;
                                rangeCounter++;
                            }
                        }
                        else
                        {
                            foreach (FileSystemInfo dirInfo in FileUtil.GetFileSystemEntries(inputStr, "*.*", "*.png;*.gif;*.jpg;*.jpeg;*.bmp", false))
                            {
                                // Directories become browsable "[\]" entries whose location is the
                                // full path. Every other returned entry is added as a picture.
                                if (dirInfo is DirectoryInfo)
                                {
                                    GameList.Items[rangeCounter].Location = dirInfo.FullName;
                                    GameList.Items[rangeCounter].Category = "pictures";
                                    GameList.Items[rangeCounter].Title = StringUtil.Translate("[\\] " + dirInfo.Name);
                                    GameList.Items[rangeCounter].Resolution = "1000";
                                    // The subtitle is the part of the current location after the
                                    // last Logger.Separator. When there is no separator, InStrRev
                                    // returns 0, so Mid starts at 1 and the whole input is used.
                                    GameList.Items[rangeCounter].Subtitle = StringUtil.Translate(StringUtil.Mid(inputStr, StringUtil.InStrRev(inputStr, Logger.Separator) + 1));
                                    AppState.ItemCount = rangeCounter;
                                    rangeCounter++;
                                }
                                else
                                {
                                    GameList.Items[rangeCounter].Location = dirInfo.FullName;
                                    GameList.Items[rangeCounter].Category = "pictures";
                                    // The title is the file name up to its last dot. For example,
                                    // "cat.jpeg" has its last dot at position 4, so the title is
                                    // Mid(name, 1, 3) = "cat".
                                    GameList.Items[rangeCounter].Title = StringUtil.Mid(dirInfo.Name, 1, StringUtil.InStrRev(dirInfo.Name, ".") - 1);
                                    GameList.Items[rangeCounter].Subtitle = StringUtil.Translate(StringUtil.Mid(inputStr, StringUtil.InStrRev(inputStr, Logger.Separator) + 1));
                                    AppState.ItemCount = rangeCounter;
                                    rangeCounter++;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    ShowTransferFolders();
                }
                // An empty title in slot 1 means no branch produced an entry. The list is then
                // shrunk to a single NoPicturesText line with an empty location.
                if (StringCompare.Compare(GameList.Items[1].Title, "", false) == 0)
                {
                    GameList.Items[1].Title = AppConfig2.ConfigValues.NoPicturesText;
                    GameList.Items[1].Location = "";
                    AppState.ItemCount = 1;
                    AppState.ItemsPerLine = 1;
                    AppState.VisibleItemCount = 1;
                }
            }
            catch (Exception)
            {
                GameList.Items[1].Title = AppConfig2.ConfigValues.NoPicturesText;
                GameList.Items[1].Location = "";
                AppState.ItemCount = 1;
                AppState.ItemsPerLine = 1;
                AppState.VisibleItemCount = 1;
            }
        }

        /// <summary>
        /// Calls RefreshItems with both flags false and an empty string.
        /// </summary>
        private void Refresh()
        {
            RefreshItems(false, false, "");
        }

        /// <summary>
        /// Same as Refresh, except that showIz is passed as RefreshItems' first argument.
        /// </summary>
        private void RefreshWithOption(bool showIz)
        {
            RefreshItems(showIz, false, "");
        }
    }
