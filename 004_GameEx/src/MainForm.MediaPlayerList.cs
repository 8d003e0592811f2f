/*
 * Builds the media browser list by filling GameList.i from slot 1 upward, at one of three levels
 * chosen by the path argument. An empty path gives the top level: a " - Browse all - " entry, one
 * entry per UPnP server in bhj and one per configured media folder, with drive roots labelled by
 * volume type. A path of the form "C:\<server FriendlyName>", with an optional "==-==<container
 * id>", browses that server's ContentDirectory service. Any other path lists drives, the contents
 * of a folder, one m3u playlist or one group inside it. The entry paths written to field d use the
 * same forms and markers ("==-==", ":listm3u", ":m3ugroup=") that this method reads back from
 * path, and AppState.op is set to each newly filled index.
 */
using System;
using System.IO;
using System.Text;
using UPNPLib;

public partial class MainForm : System.Windows.Forms.Form
{

    /// <summary>
    /// The default empty path selects the top level. A path that fails the pattern tests below is
    /// also reset to empty.
    /// </summary>
    private void LoadMediaItems(string path = "")
    {
        // Counts audio entries in a server or folder listing. A count above one adds the two
        // "juke" entries at the end.
        int audioCount = 0;
        // Set only when path names one of the servers in bhj. That picks server browsing over
        // folder listing.
        bool serverFound = false;
        // Holds the state of timer e from before the folder scan, so that it can be restored
        // afterwards.
        bool timerEnabled = false;
        // GameList.a() runs before any slot is written. Filling then starts at slot 1.
        GameList.a();
        if (!StringUtil.ca(path, "*\\*") & !StringUtil.ca(path, "*/*") & !StringUtil.ca(StringUtil.aj(path), "*browse all*"))
        {
            path = "";
        };
        AppState.pa = 1;
        // Next GameList.i slot to fill. It starts at 1 because slot 1 is checked at the end to
        // detect an empty listing.
        int index = 1;
        // Collects ";<lowercase full path>;" keys for files that must not be listed as plain
        // entries: mp3 files that have a matching .cdg file, and .ifo files.
        StringBuilder skipList = new StringBuilder();
        string[] folders = new string[0];
        // Non-empty only for ":m3ugroup=" paths. It then holds the group name, and only that
        // group's entries from one playlist are listed.
        string groupFilter = "";
        // True for ":listm3u" paths, where one playlist file is expanded into its groups or items
        // instead of the folder being listed.
        bool listPlaylist = false;
        // Set once a playlist has produced entries. The folder loop then stops, so nothing after
        // that playlist file is listed.
        bool playlistEntriesAdded = false;
        // Full path of the playlist named before the marker. In playlist or group mode, only this
        // file passes the filter at the file stage.
        string playlistFile = "";
        // itemsAdded and groupsAdded record whether playlist items or group entries were written.
        // Together they decide whether hs() runs at the end.
        bool itemsAdded = false;
        bool groupsAdded = false;
        string pathSetting;
        string[] settingParts;
        string seenFolders;
        if (StringUtil.af(path, ":m3ugroup=") > 0)
        {
            string[] groupParts = StringUtil.ax(path, ":m3ugroup=");
            playlistFile = groupParts[0];
            path = StringUtil.aq(groupParts[0], 1, StringUtil.ac(groupParts[0], Logger.cba) - 1);
            groupFilter = groupParts[1];
        };
        if ((StringUtil.af(path, ":listm3u") > 0) & (StringCompare.a(groupFilter, "", false) == 0))
        {
            string[] listParts = StringUtil.ax(path, ":listm3u");
            playlistFile = listParts[0];
            path = StringUtil.aq(listParts[0], 1, StringUtil.ac(listParts[0], Logger.cba) - 1);
            listPlaylist = true;
        };
        // Joins the configured media roots into one ";"-separated string. Several settings default
        // to "c:\" and the others to an empty string, which leaves empty slots between the
        // separators.
        pathSetting = IniReader.a("VideoPath", "c:\\") + ";" + IniReader.a("Pictures", "Paths", "c:\\") + ";" + IniReader.a("MusicPlayList", "") + ";" + IniReader.a("eBook", "Paths", "c:\\") + ";" + IniReader.a("KARAOKE", "PATH", "C:\\") + ";" + IniReader.a("otherVideoPath", "") + ";" + IniReader.a("TVVideoPath", "");
        // When bo() holds, ExtraPaths.s is appended as one more root.
        if (this.bo())
        {
            pathSetting = pathSetting + ";" + ExtraPaths.s;
        };
        // Empty settings leave runs of ";". Each pass replaces ";;" with ";", so repeating it
        // shrinks longer runs as well.
        pathSetting = StringUtil.@as(pathSetting, ";;", ";");
        pathSetting = StringUtil.@as(pathSetting, ";;", ";");
        pathSetting = StringUtil.@as(pathSetting, ";;", ";");
        pathSetting = StringUtil.@as(pathSetting, ";;", ";");
        settingParts = StringUtil.ax(pathSetting, ";");
        bool alreadyListed;
        for (int partIndex = 0, lastPart = StringUtil.bl(settingParts); partIndex <= lastPart; partIndex++)
        {
            if (StringCompare.a(StringUtil.@as(StringUtil.@as(settingParts[partIndex], " ", ""), StringUtil.cdx, ""), "", false) != 0)
            {
                alreadyListed = false;
                for (int folderIndex = 0, lastFolder = StringUtil.bl(folders); folderIndex <= lastFolder; folderIndex++)
                {
                    if (StringCompare.a(StringUtil.@as(StringUtil.@as(StringUtil.aj(folders[folderIndex]), " ", ""), StringUtil.cdx, ""), StringUtil.@as(StringUtil.@as(StringUtil.aj(settingParts[partIndex]), " ", ""), StringUtil.cdx, ""), false) == 0)
                    {
                        alreadyListed = true;
                    };
                };
                if (!alreadyListed && FileUtil.t(ref settingParts[partIndex]))
                {
                    folders = (string[])ArrayResizer.a(folders, new string[StringUtil.bl(folders) + 1 + 1]);
                    folders[StringUtil.bl(folders)] = settingParts[partIndex];
                };
            };
        };
        folders = StringUtil.ax(pathSetting, ";");
        // Keeps ";<folder>;" keys of folders already listed, so the same folder named in two
        // settings, or through both placeholders, is listed once.
        seenFolders = "";
        string tempPath;
        if (StringCompare.a(path, "", false) == 0)
        {
            if (StringCompare.a(path, "", false) == 0)
            {
                // Creates the MEDIA\UPNP folder and the GAMEEX and GAMEEX\DOWNLOADS folders when
                // FileUtil.t rejects them. DOWNLOADS is where playlist text fetched for .url
                // shortcuts is cached further down.
                tempPath = AppState.cat + "\\MEDIA\\UPNP";
                if (!FileUtil.t(ref tempPath))
                {
                    StringUtil.h(AppState.cat + "\\MEDIA\\UPNP");
                };
                tempPath = FileUtil.ab() + "\\GAMEEX";
                if (!FileUtil.t(ref tempPath))
                {
                    StringUtil.h(FileUtil.ab() + "\\GAMEEX");
                };
                tempPath = FileUtil.ab() + "\\GAMEEX\\DOWNLOADS";
                if (!FileUtil.t(ref tempPath))
                {
                    StringUtil.h(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS");
                };
            };
            // Refreshes bhj before it is read for server entries.
            this.SearchUpnpServers(false);
            // Slot 1 is always " - Browse all - " at this level. Its d matches the "browse all"
            // test at the start and the drive-list test further down, so choosing it lists every
            // drive.
            GameList.i[index].d = " - Browse all - ";
            GameList.i[index].p = "videos";
            GameList.i[index].s = "1000";
            GameList.i[index].t = StringUtil.ak("[\\] - Browse all -");
            GameList.i[index].e = StringUtil.ak("[\\] - Browse all -");
            index++;
            if (bhj.Count > 0)
            {
                // Each server becomes an entry with d "C:\<FriendlyName>", the exact form matched
                // in server browsing. Its icon is requested from UPnP as a 150 by 150 jpeg with a
                // bit depth of 32.
                foreach (DeviceEntry device in bhj)
                {
                    GameList.i[index].t = StringUtil.ak("[\\]ZZ" + device.a.FriendlyName);
                    GameList.i[index].e = StringUtil.ak("[\\] " + device.a.FriendlyName);
                    GameList.i[index].d = "C:\\" + device.a.FriendlyName;
                    GameList.i[index].p = "videos";
                    GameList.i[index].s = "1000";
                    GameList.i[index].r = device.a.IconURL("image/jpeg", 150, 150, 32);
                    AppState.op = index;
                    index += 1;
                };
            };
            // A setting may hold several folders joined by "|". The "[myvideos]" and
            // "[mypictures]" placeholders go through ConfigParser.a with the user folder and the
            // common Shell Folders registry path joined by "|", so both can become entries.
            for (int folderIndex = 0, lastFolder = StringUtil.bl(folders); folderIndex <= lastFolder; folderIndex++)
            {
                folders[folderIndex] = StringUtil.ba(folders[folderIndex]);
                folders[folderIndex] = ConfigParser.a(folders[folderIndex], "[myvideos]", FileUtil.aw() + "|" + AppState.RegistryReader.a(RegistryKeys.adm.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonVideo", "").ToString());
                folders[folderIndex] = ConfigParser.a(folders[folderIndex], "[mypictures]", System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + "|" + AppState.RegistryReader.a(RegistryKeys.adm.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonPictures", "").ToString());
                // An exception inside one setting abandons the rest of that setting's "|" parts.
                // The outer loop then moves on to the next setting.
                try
                {
                    foreach (string part in StringUtil.ax(folders[folderIndex], "|"))
                    {
                        string folder = part;
                        // The key is built from the same StringUtil.ba and StringUtil.aj forms on
                        // both sides, so differently written copies of one folder compare equal.
                        if (StringUtil.af(seenFolders, ";" + StringUtil.ba(StringUtil.aj(folder)) + ";") <= 0)
                        {
                            seenFolders = seenFolders + ";" + StringUtil.ba(StringUtil.aj(folder)) + ";";
                            // Listed only if FileUtil.t accepts the folder and fl rejects it. When
                            // fm holds, the first subdirectory reported by
                            // Directory.GetDirectories is listed in its place.
                            if (FileUtil.t(ref folder) && !this.fl(folder))
                            {
                                if (this.fm(folder))
                                {
                                    folder = Directory.GetDirectories(folder)[0];
                                };
                                DirectoryInfo directory = new DirectoryInfo(folder);
                                GameList.i[index].d = directory.FullName;
                                GameList.i[index].p = "media";
                                GameList.i[index].s = "1000";
                                // Detects drive roots, whose DirectoryInfo.Name is like "D:\". Two
                                // spaces are prefixed so that the tail comparisons of one and two
                                // characters always have enough text.
                                if ((StringCompare.a(StringUtil.au("  " + directory.Name, 1), ":", false) == 0) | (StringCompare.a(StringUtil.au("  " + directory.Name, 2), ":\\", false) == 0))
                                {
                                    // Volume name and file system name buffers are 200 characters
                                    // each. The same 200 is passed as their sizes in the
                                    // VolumeInfo.b call.
                                    string volumeName = StringUtil.j(200);
                                    string fileSystemName = StringUtil.j(200);
                                    uint serialNumber = 0;
                                    int maxComponentLength = 0;
                                    int fileSystemFlags = 0;
                                    string drivePath = directory.Name;
                                    // drivePath is passed by ref, so it is reset to the drive name
                                    // before the second call.
                                    int driveType = VolumeInfo.a(ref drivePath);
                                    drivePath = directory.Name;
                                    VolumeInfo.b(ref drivePath, ref volumeName, 200, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, ref fileSystemName, 200);
                                    string driveLabel = "";
                                    // The number returned from VolumeInfo.a selects the label
                                    // shown next to the drive letter.
                                    switch (driveType)
                                    {
                                        case 3:
                                        {
                                            // A drive whose root matches the root of the system
                                            // directory is labelled "System". A blank volume name,
                                            // or one whose StringUtil.ai is below 3 once spaces
                                            // are removed, shows "Local Disk". Otherwise the
                                            // trimmed volume name is used, so "DATA" stays "DATA"
                                            // and "HD" becomes "Local Disk".
                                            if (StringCompare.a(StringUtil.aj(StringUtil.al(directory.Name, 1)), StringUtil.aj(StringUtil.al(Directory.GetDirectoryRoot(System.Environment.SystemDirectory), 1)), false) == 0)
                                            {
                                                driveLabel = "System";
                                            }
                                            else if (StringCompare.a(StringUtil.@as(StringUtil.ba(volumeName), " ", ""), "", false) == 0 | StringUtil.ai(StringUtil.@as(StringUtil.ba(volumeName), " ", "")) < 3)
                                            {
                                                driveLabel = "Local Disk";
                                            }
                                            else
                                            {
                                                driveLabel = StringUtil.ba(volumeName);
                                            };
                                            break;
                                        }

                                        case 5:
                                        {
                                            driveLabel = "CD/DVD";
                                            break;
                                        }

                                        case 6:
                                        {
                                            driveLabel = "RAM Disc";
                                            break;
                                        }

                                        // For this value the label comes from the configured text
                                        // AppConfig2.ConfigValues.lh.
                                        case 4:
                                        {
                                            driveLabel = AppConfig2.ConfigValues.lh;
                                            break;
                                        }

                                        case 2:
                                        {
                                            // Only drive "a:" gets the floppy label. Any other
                                            // drive with this value is "Removable Disc".
                                            if (StringCompare.a(StringUtil.al(StringUtil.aj(directory.Name), 2), "a:", false) == 0)
                                            {
                                                driveLabel = "3.5 Floppy";
                                            }
                                            else
                                            {
                                                driveLabel = "Removable Disc";
                                            };
                                            break;
                                        }

                                        default:
                                        {
                                            // Any other value uses the same volume name rule as
                                            // value 3, without the system drive check.
                                            if (StringCompare.a(StringUtil.@as(StringUtil.ba(volumeName), " ", ""), "", false) == 0 | StringUtil.ai(StringUtil.@as(StringUtil.ba(volumeName), " ", "")) < 3)
                                            {
                                                driveLabel = "Local Disk";
                                            }
                                            else
                                            {
                                                driveLabel = StringUtil.ba(volumeName);
                                            };
                                            break;
                                        }

                                    };
                                    // Root entries show "<label> (<root>)", for example "[\] Local
                                    // Disk (D:\)" before StringUtil.ak is applied.
                                    GameList.i[index].t = StringUtil.aj("[\\][" + directory.Name);
                                    GameList.i[index].e = StringUtil.ak("[\\] " + driveLabel + " (" + directory.Name + ")");
                                }
                                else
                                {
                                    // Non-root folders are shown by their folder name only.
                                    GameList.i[index].t = StringUtil.ak("[\\]ZZ" + directory.Name);
                                    GameList.i[index].e = StringUtil.ak("[\\] " + directory.Name);
                                    // A folder equal to the common pictures or common video folder
                                    // from the registry gets " SHARED" appended to its shown name.
                                    if ((StringCompare.a(StringUtil.ba(StringUtil.aj(folder)), StringUtil.aj(StringUtil.ba(AppState.RegistryReader.a(RegistryKeys.adm.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonPictures", "").ToString())), false) == 0) || (StringCompare.a(StringUtil.ba(StringUtil.aj(folder)), StringUtil.aj(StringUtil.ba(AppState.RegistryReader.a(RegistryKeys.adm.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonVideo", "").ToString())), false) == 0))
                                    {
                                        GameList.i[index].e = GameList.i[index].e + " SHARED";
                                    };
                                };
                                AppState.op = index;
                                index += 1;
                            };
                        };
                    }
                }
                catch (Exception)
                {
                }
            };
            // hy() runs once after every top-level entry is written.
            this.hy();
            // Slot 1 always holds "Browse all", so index 2 means no server or folder entry was
            // added. The method then calls itself with " - Browse all - " and goes straight to the
            // drive list. The return skips the empty-list check below.
            if (index == 2)
            {
                this.LoadMediaItems(GameList.i[1].d);
                return;
            }
        }
        else
        {
            // Any exception in server browsing or folder listing ends that stage. Control falls
            // through to the jukebox entries and the closing steps.
            try
            {
                // bhj is refreshed again here, because the server lookup below depends on it.
                this.SearchUpnpServers(false);
                // "0" is the container browsed when the path has no "==-==" part.
                string containerId = "0";
                int serverIndex = 0;
                string serverName = "";
                if (bhj.Count > 0)
                {
                    foreach (DeviceEntry device in bhj)
                    {
                        // The path must equal the server path or start with it followed by "==-==".
                        // serverIndex is counted in step with the loop so it stays in line with
                        // bhj when the loop breaks.
                        if ((StringCompare.a(path, "C:\\" + device.a.FriendlyName, false) == 0) || (StringUtil.af(path, "C:\\" + device.a.FriendlyName + "==-==") == 1))
                        {
                            // For "C:\Media==-==64" the container id becomes "64". For plain
                            // "C:\Media", containerId stays "0".
                            serverName = device.a.FriendlyName;
                            string[] idParts = StringUtil.ax(path, "==-==");
                            if (StringUtil.bl(idParts) == 1)
                            {
                                containerId = idParts[1];
                            }
                            serverFound = true;
                            break;
                        }
                        serverIndex++;
                    };
                };
                if (serverFound)
                {
                    // ll() runs before the browse and lo() after the entries are written,
                    // bracketing the whole server listing.
                    this.ll();
                    UPnPDevice server = ((DeviceEntry)bhj[serverIndex]).a;
                    MediaObject[] entries;
                    // The service with the ContentDirectory:1 type is kept in bhl and used for
                    // browsing.
                    foreach (UPnPService service in server.Services)
                    {
                        if (StringCompare.a(service.ServiceTypeIdentifier, "urn:schemas-upnp-org:service:ContentDirectory:1", false) == 0)
                        {
                            bhl = service;
                            break;
                        }
                    };
                    // bb fetches the contents of the chosen container through bhl. A null result
                    // adds no entries.
                    entries = this.bb(containerId);
                    if (entries != null)
                    {
                        foreach (MediaObject entry in entries)
                        {
                            // Sub-containers become entries with d "C:\<server>==-==<container
                            // id>", so choosing one browses that container through this same
                            // branch.
                            if (entry is MediaContainer)
                            {
                                if ((StringCompare.a(entry.g(), "object.container.playlistContainer", false) != 0) | true)
                                {
                                    GameList.i[index].t = StringUtil.ak("[\\]ZZ" + serverName);
                                    GameList.i[index].d = "C:\\" + serverName + "==-==" + entry.a();
                                    GameList.i[index].p = "videos";
                                    GameList.i[index].e = StringUtil.ak("[\\] " + entry.c());
                                    GameList.i[index].s = "1000";
                                    AppState.op = index;
                                    index += 1;
                                }
                            }
                            else if (entry is MediaObject || true)
                            {
                                // Only items whose entry.g() text contains video, audio, music,
                                // image, picture or photo are listed. Anything else is passed over
                                // without an entry.
                                if ((StringUtil.af(StringUtil.aj(entry.g()), "video") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "audio") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "music") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "image") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "picture") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "photo") > 0))
                                {
                                    MediaObject media = entry;
                                    if (media != null && media is MediaItem)
                                    {
                                        try
                                        {
                                            MediaItem item = ((MediaItem)(media));
                                            try
                                            {
                                                // A failure reading the first resource leaves d
                                                // unset, but the item is still added.
                                                GameList.i[index].d = item.dju()[0].k.ToString();
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            // Kind is set in order: audio or music gives
                                            // "upnpaudio" and raises the audio count, image,
                                            // picture or photo gives "upnppicture", and anything
                                            // else "upnpvideo".
                                            if ((StringUtil.af(StringUtil.aj(entry.g()), "audio") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "music") > 0))
                                            {
                                                audioCount += 1;
                                                GameList.i[index].p = "upnpaudio";
                                            }
                                            else if ((StringUtil.af(StringUtil.aj(entry.g()), "image") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "picture") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "photo") > 0))
                                            {
                                                GameList.i[index].p = "upnppicture";
                                            }
                                            else
                                            {
                                                GameList.i[index].p = "upnpvideo";
                                            };
                                            string title = entry.c();
                                            // A title longer than four characters that ends in
                                            // ".png" or ".jpg" in any case loses the extension.
                                            // "Beach.JPG" becomes "Beach".
                                            if ((StringUtil.ai(title) > 4) && (StringCompare.a(StringUtil.au(StringUtil.aj(title), 4), ".png", false) == 0 | StringCompare.a(StringUtil.au(StringUtil.aj(title), 4), ".jpg", false) == 0))
                                            {
                                                title = StringUtil.aq(title, 1, StringUtil.ai(title) - 4);
                                            };
                                            GameList.i[index].e = title;
                                            GameList.i[index].f = title;
                                            GameList.i[index].r = title;
                                            if (item.e() != null)
                                            {
                                                GameList.i[index].i = item.e();
                                            };
                                            // f takes the text before the first "-" of entry.d().
                                            // When that is empty, media.d() is used the same way,
                                            // so "Artist - Album" gives "Artist ".
                                            if (entry.d() != null)
                                            {
                                                if (StringCompare.a(entry.d(), "", false) != 0)
                                                {
                                                    GameList.i[index].f = StringUtil.ax(entry.d(), "-")[0];
                                                }
                                                else if (media.d() != null && StringCompare.a(media.d(), "", false) != 0)
                                                {
                                                    GameList.i[index].f = StringUtil.ax(media.d(), "-")[0];
                                                }
                                            }
                                            else if (media.d() != null && StringCompare.a(media.d(), "", false) != 0)
                                            {
                                                GameList.i[index].f = StringUtil.ax(media.d(), "-")[0];
                                            };
                                            // Audio items take f, s and i from their own item
                                            // fields instead of the values set above.
                                            if ((StringUtil.af(StringUtil.aj(entry.g()), "audio") > 0) | (StringUtil.af(StringUtil.aj(entry.g()), "music") > 0))
                                            {
                                                GameList.i[index].f = item.c();
                                                GameList.i[index].s = item.e();
                                                GameList.i[index].i = item.b();
                                            };
                                            GameList.i[index].s = item.d();
                                            GameList.i[index].z = entry.e();
                                            AppState.op = index;
                                            index += 1;
                                        }
                                        catch (Exception ex)
                                        {
                                            // The error is logged and index is not advanced. The
                                            // next item therefore writes into the same slot.
                                            Logger.h(ex.Message);
                                        }
                                    }
                                };
                            };
                        };
                    }
                    this.lo();
                }
                else
                {
                    // Accepted file types start with FileFilters.caq. Audio, image, pdf, karaoke,
                    // comic archive and text extensions are appended.
                    string extensions = FileFilters.caq + ";*.sid;*.mp1;*.mp2;*.mp3;*.ogg;*.wma;*.wav;*.m4a;*.flac;*.png;*.gif;*.jpg;*.jpeg;*.bmp;*.pdf;*.kar;*.cdg;*.cbr;*.cbz;*.cbt;*.txt;*.nfo";
                    // When AppState.tx is set, the list is shorter: images other than png and jpg,
                    // pdf, karaoke, comic and text files are left out.
                    if (AppState.tx)
                    {
                        extensions = FileFilters.caq + ";*.sid;*.mp1;*.mp2;*.mp3;*.ogg;*.wma;*.wav;*.m4a;*.flac;*.png;*.jpg;*.jpeg";
                    };
                    // Lowercased and wrapped in ";" so that one substring test matches a whole
                    // entry. ".mp3" plus ";" is found inside ";*.mp3;" further down.
                    extensions = ";" + extensions.ToLower() + ";";
                    // The "Browse all" path lists every drive from DriveInfo.GetDrives instead of
                    // a folder. Each drive entry's d is a root like "C:\", which is then listed as
                    // a folder.
                    if (StringCompare.a(StringUtil.aj(path), StringUtil.aj(" - browse all - "), false) == 0)
                    {
                        foreach (DriveInfo drive in DriveInfo.GetDrives())
                        {
                            GameList.i[index].d = drive.Name;
                            GameList.i[index].p = "videos";
                            GameList.i[index].s = "1000";
                            GameList.i[index].t = StringUtil.aj("[\\] " + drive.Name);
                            GameList.i[index].e = StringUtil.ak("[\\] " + drive.Name);
                            AppState.op = index;
                            index += 1;
                        };
                    }
                    else
                    {
                        try
                        {
                            // Timer e is switched off during the scan and restored to its earlier
                            // state afterwards. Both steps ignore errors.
                            timerEnabled = this.e.Enabled;
                            this.e.Enabled = false;
                        }
                        catch (Exception)
                        {
                        };
                        try
                        {
                            // An exception anywhere in the scan stops it. Entries already written
                            // stay in the list.
                            FileSystemInfo[] fileEntries = FileUtil.ad(path, "*.*", "*.*", false);
                            foreach (FileSystemInfo fileEntry in fileEntries)
                            {
                                if (fileEntry is DirectoryInfo)
                                {
                                    // Subfolders appear only in plain folder mode. Playlist and
                                    // group listings show no folders.
                                    if (!listPlaylist && (StringCompare.a(groupFilter, "", false) == 0))
                                    {
                                        // A folder containing video_ts becomes a single entry. Its
                                        // d points to "<folder>\video_ts\<folder name>.dummyvob",
                                        // so it is not listed as a browsable folder.
                                        tempPath = fileEntry.FullName + "\\video_ts";
                                        if (FileUtil.t(ref tempPath))
                                        {
                                            GameList.i[index].d = fileEntry.FullName + "\\video_ts\\" + fileEntry.Name + ".dummyvob";
                                            GameList.i[index].p = "videos";
                                            GameList.i[index].e = fileEntry.Name;
                                            AppState.op = index;
                                            index += 1;
                                        }
                                        else
                                        {
                                            // Other folders are listed with f set to the last part
                                            // of the current path, and r set to the folder's full
                                            // path.
                                            GameList.i[index].d = fileEntry.FullName;
                                            GameList.i[index].p = "videos";
                                            GameList.i[index].e = StringUtil.ak("[\\] " + fileEntry.Name);
                                            GameList.i[index].s = "1000";
                                            GameList.i[index].f = StringUtil.ak(StringUtil.ap(path, StringUtil.ac(path, Logger.cba) + 1));
                                            GameList.i[index].r = fileEntry.FullName;
                                            AppState.op = index;
                                            index += 1;
                                        }
                                    };
                                }
                                else if ((Path.GetExtension(fileEntry.FullName) != "") && (";" + extensions + ";").Contains(Path.GetExtension(fileEntry.FullName).ToLower() + ";"))
                                {
                                    bool writable = true;
                                    // Read-only files are left out of the listing.
                                    if ((fileEntry.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                    {
                                        writable = false;
                                    };
                                    if (writable)
                                    {
                                        // In plain mode every accepted file goes on. In playlist
                                        // or group mode only the file named by playlistFile does.
                                        if (!(listPlaylist | StringCompare.a(groupFilter, "", false) != 0) || (StringCompare.a(playlistFile, fileEntry.FullName, false) == 0))
                                        {
                                            string fullName = fileEntry.FullName;
                                            string baseName = Path.GetFileNameWithoutExtension(fileEntry.FullName);
                                            bool showEntry = true;
                                            bool isPlaylist = false;
                                            string content = "";
                                            // A .url file is read as an INI shortcut, and its url
                                            // value in the InternetShortcut section names remote
                                            // playlist text.
                                            if (StringCompare.a(Path.GetExtension(fullName).ToLower(), ".url", false) == 0)
                                            {
                                                IniFile shortcut = new IniFile(fullName);
                                                string url = shortcut.c("InternetShortcut", "url");
                                                bool fromCache = false;
                                                // bho is set before the first download check and is
                                                // never cleared here, so cache reading and writing
                                                // through this path happens at most once. Later .url
                                                // files go straight to wc.
                                                if ((StringCompare.a(url, "", false) != 0) & (!bho))
                                                {
                                                    bho = true;
                                                    CachedDownload cached = new CachedDownload(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS\\" + FileUtil.g(url));
                                                    // The cached copy is reused only when both of the
                                                    // checks on it pass. Otherwise fromCache stays false
                                                    // and the text is downloaded.
                                                    if (cached.dhk() && Math.Abs(StringUtil.bp(7, cached.dhj(), StringUtil.bt(), 1, 1)) < 12L)
                                                    {
                                                        StreamReader reader = Logger.dhp(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS\\" + FileUtil.g(url));
                                                        try
                                                        {
                                                            content = reader.ReadToEnd();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        // The reader is closed right after reading, so the
                                                        // cache file is not held open during the rest of the
                                                        // scan.
                                                        reader.Close();
                                                        reader.Dispose();
                                                        reader = null;
                                                        fromCache = true;
                                                    };
                                                };
                                                if (!fromCache)
                                                {
                                                    try
                                                    {
                                                        // A failed download leaves content empty. The
                                                        // shortcut is then hidden by the "#EXTINF:" test
                                                        // below.
                                                        content = this.wb(url);
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                    // Only text whose StringUtil.ai value is above 70 is
                                                    // written to the DOWNLOADS cache, under a name from
                                                    // FileUtil.g(url).
                                                    if (StringUtil.ai(content) > 70)
                                                    {
                                                        StreamWriter writer = Logger.a(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS\\" + FileUtil.g(url));
                                                        try
                                                        {
                                                            writer.Write(content);
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        writer.Close();
                                                        writer.Dispose();
                                                    };
                                                };
                                                // Text containing "#EXTINF:" marks the file as a
                                                // playlist. Any other .url file is hidden.
                                                if (StringUtil.af(content, "#EXTINF:") > 0)
                                                {
                                                    isPlaylist = true;
                                                }
                                                else
                                                {
                                                    showEntry = false;
                                                };
                                            };
                                            // Local .m3u files get the same test: they are shown
                                            // or expanded only if they contain "#EXTINF:".
                                            if (StringCompare.a(Path.GetExtension(fullName).ToLower(), ".m3u", false) == 0)
                                            {
                                                StreamReader reader = Logger.dhp(fullName);
                                                try
                                                {
                                                    content = reader.ReadToEnd();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                                reader.Close();
                                                reader.Dispose();
                                                reader = null;
                                                if (StringUtil.af(content, "#EXTINF:") > 0)
                                                {
                                                    isPlaylist = true;
                                                }
                                                else
                                                {
                                                    showEntry = false;
                                                };
                                            };
                                            if (isPlaylist)
                                            {
                                                if (!listPlaylist && (StringCompare.a(groupFilter, "", false) == 0))
                                                {
                                                    GameList.i[index].d = fullName + ":listm3u";
                                                    GameList.i[index].p = "videos";
                                                    GameList.i[index].e = StringUtil.ak("[\\] " + baseName);
                                                    GameList.i[index].s = "1000";
                                                    GameList.i[index].f = "";
                                                    AppState.op = index;
                                                    index += 1;
                                                    showEntry = false;
                                                    continue;
                                                };
                                                string seenGroups = "";
                                                // Part 0 is the text before the first "#EXTINF:",
                                                // such as the "#EXTM3U" header, so the loop starts
                                                // at part 1.
                                                string[] playlistEntries = StringUtil.ax(content, "#EXTINF:");
                                                for (int lastEntry = StringUtil.bl(playlistEntries), entryIndex = 1; entryIndex <= lastEntry; entryIndex++)
                                                {
                                                    // Line breaks are tried with three separators in
                                                    // turn. The split with more parts among cdv and cdu
                                                    // is kept, and cdr is used when that still gives too
                                                    // few.
                                                    string[] entryLines = StringUtil.ax(playlistEntries[entryIndex], StringUtil.cdv);
                                                    if (StringUtil.bl(entryLines) < StringUtil.bl(StringUtil.ax(playlistEntries[entryIndex], StringUtil.cdu)))
                                                    {
                                                        entryLines = StringUtil.ax(playlistEntries[entryIndex], StringUtil.cdu);
                                                    };
                                                    if (StringUtil.bl(entryLines) < 1)
                                                    {
                                                        entryLines = StringUtil.ax(playlistEntries[entryIndex], StringUtil.cdr);
                                                    };
                                                    // The info line needs a comma past its first
                                                    // character. The name is the text after its last
                                                    // comma, and the next line is the stream address.
                                                    if ((StringUtil.bl(entryLines) > 0) && (StringUtil.af(entryLines[0], ",") > 1))
                                                    {
                                                        showEntry = true;
                                                        bool isGroup = false;
                                                        string groupName = "";
                                                        // In group mode, entries from other groups are
                                                        // hidden. In list mode, a named group turns the
                                                        // entry into a group entry instead of an item.
                                                        if (StringUtil.af(entryLines[0], "group-title=\"") > 0)
                                                        {
                                                            groupName = StringUtil.ba(StringUtil.ax(StringUtil.ax(entryLines[0], "group-title=\"")[1], "\"")[0]);
                                                            if (StringCompare.a(groupName, "", false) != 0)
                                                            {
                                                                if (StringCompare.a(groupFilter, "", false) != 0)
                                                                {
                                                                    if (StringCompare.a(groupName, groupFilter, false) != 0)
                                                                    {
                                                                        showEntry = false;
                                                                    };
                                                                }
                                                                else
                                                                {
                                                                    isGroup = true;
                                                                };
                                                            };
                                                        };
                                                        if (isGroup)
                                                        {
                                                            // Each group is listed once. Later entries of the
                                                            // same group are skipped, with the name compared in
                                                            // its StringUtil.aj form.
                                                            if (StringUtil.af(seenGroups, ";" + StringUtil.aj(groupName) + ";") > 0)
                                                            {
                                                                showEntry = false;
                                                                continue;
                                                            };
                                                            seenGroups = seenGroups + ";" + StringUtil.aj(groupName) + ";";
                                                        };
                                                        string logo = "";
                                                        // The logo attribute value is stored in s for the
                                                        // item entry.
                                                        if (StringUtil.af(entryLines[0], "logo=\"") > 0)
                                                        {
                                                            logo = StringUtil.ax(StringUtil.ax(entryLines[0], "logo=\"")[1], "\"")[0];
                                                        };
                                                        if (showEntry)
                                                        {
                                                            if (isGroup)
                                                            {
                                                                groupsAdded = true;
                                                                GameList.i[index].d = fullName + ":m3ugroup=" + groupName;
                                                                GameList.i[index].p = "videos";
                                                                GameList.i[index].e = StringUtil.ak("[\\] " + groupName);
                                                                GameList.i[index].s = "1000";
                                                                GameList.i[index].f = baseName;
                                                                AppState.op = index;
                                                                index += 1;
                                                                showEntry = false;
                                                                playlistEntriesAdded = true;
                                                            }
                                                            else
                                                            {
                                                                itemsAdded = true;
                                                                GameList.i[index].e = StringUtil.ba(StringUtil.ap(entryLines[0], StringUtil.ac(entryLines[0], ",") + 1));
                                                                GameList.i[index].d = StringUtil.ba(entryLines[1]) + ":m3u";
                                                                GameList.i[index].p = "videos";
                                                                if (StringCompare.a(groupName, "", false) != 0)
                                                                {
                                                                    GameList.i[index].f = groupName;
                                                                }
                                                                else
                                                                {
                                                                    GameList.i[index].f = fullName;
                                                                };
                                                                GameList.i[index].s = logo;
                                                                GameList.i[index].r = "GETRATING";
                                                                AppState.op = index;
                                                                index += 1;
                                                                showEntry = false;
                                                                playlistEntriesAdded = true;
                                                            };
                                                        };
                                                    };
                                                };
                                            };
                                            // Stops scanning the folder once a playlist produced
                                            // entries, so later files are not listed.
                                            if (playlistEntriesAdded)
                                            {
                                                break;
                                            }
                                            // Plain file entries are added only in plain mode and
                                            // only when the file was not hidden above.
                                            if (!listPlaylist && (StringCompare.a(groupFilter, "", false) == 0))
                                            {
                                                if (showEntry)
                                                {
                                                    // Audio is counted by the file's ending. Only listed
                                                    // files reach this step, so hidden playlists are
                                                    // never counted.
                                                    string extension = StringUtil.au(StringUtil.aj(fileEntry.FullName), 4).ToLower();
                                                    switch (extension)
                                                    {
                                                        case ".sid":
                                                        case ".mp1":
                                                        case ".mp2":
                                                        case ".mp3":
                                                        case ".ogg":
                                                        case ".wma":
                                                        case ".wav":
                                                        case ".m4a":
                                                        case "flac":
                                                        {
                                                            audioCount += 1;
                                                            break;
                                                        }
                                                    };
                                                    // An mp3 with a same-named .cdg file beside it goes
                                                    // into skipList, so "song.mp3" is hidden and only
                                                    // "song.cdg" is listed.
                                                    if (((StringCompare.a(StringUtil.au(fileEntry.FullName.ToLower(), 4), ".mp3", false) == 0) && FileUtil.ap(StringUtil.aq(fileEntry.FullName, 1, StringUtil.ac(fileEntry.FullName.ToLower(), ".mp3") - 1) + ".cdg")))
                                                    {
                                                        skipList.Append(";" + StringUtil.aq(fileEntry.FullName, 1, StringUtil.ac(StringUtil.aj(fileEntry.FullName), ".mp3") - 1).ToLower() + ".mp3;");
                                                    };
                                                    // Every .ifo file is hidden. A VIDEO_TS.IFO inside a
                                                    // folder named video_ts adds a "dvd" entry.
                                                    if ((StringCompare.a(StringUtil.aj(StringUtil.au(fileEntry.Name, 4)), ".ifo", false) == 0))
                                                    {
                                                        skipList.Append(";" + (StringUtil.aq(fileEntry.FullName, 1, StringUtil.ac(StringUtil.aj(fileEntry.FullName), ".ifo") - 1) + ".ifo").ToLower() + ";");
                                                        if ((StringCompare.a(StringUtil.ak(fileEntry.Name), "VIDEO_TS.IFO", false) == 0))
                                                        {
                                                            string[] pathParts = StringUtil.ax(fileEntry.FullName, Logger.cba);
                                                            if ((StringCompare.a(StringUtil.aj(pathParts[StringUtil.bl(pathParts) - 1]), "video_ts", false) == 0))
                                                            {
                                                                // For "D:\Movies\Film\VIDEO_TS\VIDEO_TS.IFO", d is
                                                                // "D:\Movies\Film\VIDEO_TS", e and r are "Film", and
                                                                // f is "Movies".
                                                                string dvdFolder = StringUtil.aq(fileEntry.FullName, 1, StringUtil.ac(fileEntry.FullName, Logger.cba) - 1);
                                                                GameList.i[index].d = dvdFolder;
                                                                GameList.i[index].p = "dvd";
                                                                GameList.i[index].e = pathParts[StringUtil.bl(pathParts) - 2];
                                                                GameList.i[index].f = StringUtil.bl(pathParts) >= 3 ? pathParts[StringUtil.bl(pathParts) - 3] : "";
                                                                GameList.i[index].r = pathParts[StringUtil.bl(pathParts) - 2];
                                                                GameList.i[index].m = 300;
                                                                AppState.op = index;
                                                                index += 1;
                                                            };
                                                        };
                                                    };
                                                    // The file is listed unless skipList holds it or its
                                                    // base name is empty, as for a file named only
                                                    // ".mp3". Its f is the current folder name and r the
                                                    // folder holding the file.
                                                    if (!skipList.ToString().Contains(";" + fileEntry.FullName.ToLower() + ";") && (StringCompare.a(Path.GetFileNameWithoutExtension(fileEntry.Name), "", false) != 0))
                                                    {
                                                        GameList.i[index].d = fileEntry.FullName;
                                                        GameList.i[index].p = "videos";
                                                        GameList.i[index].e = Path.GetFileNameWithoutExtension(fileEntry.Name);
                                                        GameList.i[index].f = StringUtil.ak(StringUtil.ap(path, StringUtil.ac(path, Logger.cba) + 1));
                                                        GameList.i[index].r = StringUtil.aq(GameList.i[index].d, 1, StringUtil.ac(GameList.i[index].d, Logger.cba) - 1);
                                                        AppState.op = index;
                                                        index += 1;
                                                    };
                                                };
                                            };
                                        };
                                    };
                                };
                            };
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            // Restores the timer state saved before the scan, even if the scan
                            // failed part way.
                            this.e.Enabled = timerEnabled;
                        }
                        catch (Exception)
                        {
                        };
                    };
                };
            }
            catch (Exception)
            {
            }
            // With more than one audio entry, two "juke" entries are added, "ENTIRELIST" then
            // "ADDENTIRELIST", with labels from config jp and jq. index is advanced only between
            // them, so AppState.op ends on the second.
            if (audioCount > 1)
            {
                GameList.i[index].e = "- [" + AppConfig2.ConfigValues.jp + "] -";
                GameList.i[index].d = "ENTIRELIST";
                GameList.i[index].i = "";
                GameList.i[index].f = "";
                GameList.i[index].g = "";
                GameList.i[index].p = "juke";
                index += 1;
                GameList.i[index].e = "- [" + AppConfig2.ConfigValues.jq + "] -";
                GameList.i[index].d = "ADDENTIRELIST";
                GameList.i[index].i = "";
                GameList.i[index].f = "";
                GameList.i[index].g = "";
                GameList.i[index].p = "juke";
                AppState.op = index;
            };
            // hs() runs when groupsAdded and itemsAdded are equal. That covers plain folder and
            // server listings, where both stay false.
            if (!(!groupsAdded & itemsAdded | groupsAdded & !itemsAdded))
            {
                this.hs();
            };
        };
        // An empty e in slot 1 means nothing was listed. Slot 1 then shows the cr text with an
        // empty d, and AppState.op, oq and np are set to 1.
        if (StringCompare.a(GameList.i[1].e, "", false) == 0)
        {
            GameList.i[1].e = AppConfig2.ConfigValues.cr;
            GameList.i[1].d = "";
            AppState.op = 1;
            AppState.oq = 1;
            AppState.np = 1;
        };
    }
}
