/*
 * Checks and repairs every configured emulator's media paths, background, not-found image,
 * database and map file, then loads the built-in game sources (Gamebase, PC, Steam, Epic,
 * shortcuts, ArcadePC). ValidateEmulators drives everything; it clears settings whose files are
 * missing, calls ValidateFolder for each path setting, fills empty ones through
 * EnsureDefaultFolders, and turns recognised XML lists into generated map files through
 * WriteListMap. On the first run it also loads the MAME list, imports high scores and writes an
 * online game list, before saving the visible list state back. It then refreshes the online upload
 * and download threads. StopRequested is polled between stages so exit, shutdown or a user abort
 * can end the pass early.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SharpDX.Direct3D9;

public partial class MainForm : Form
{
    /// <summary>
    /// Runs one full validation pass. When suspendPlayback is true, playback is paused first and
    /// resumed near the end, provided SuspendPlayback reported that it actually paused something.
    /// EmulatorRegistry.Validating is cleared on every exit that reaches the end or throws; early
    /// returns from StopRequested skip that reset.
    /// </summary>
    private void ValidateEmulators(bool suspendPlayback)
    {
        bool playbackSuspended;
        int savedPosition, savedEmulator, savedPage;
        GameList.GameEntry[] savedGames;
        try
        {
            // The media root must exist before any default folder is built under it.
            // DirectoryExists takes the path by ref and may adjust the stored value.
            if (!FileUtil.DirectoryExists(ref AppState.MediaPath))
            {
                StringUtil.CreateDirectory(AppState.MediaPath);
            }
            playbackSuspended = false;
            if (suspendPlayback)
            {
                playbackSuspended = this.SuspendPlayback();
            }
            if (!AppState.ConfigurationLoaded)
            {
                this.LoadConfiguration();
            }
            if (!AppState.GameListLoaded)
            {
                FileHelper.Log("Attempting to load game list");
                AppState.StatusTitle = Resources.DefaultStrings.Loading;
                AppState.StatusText = Resources.DefaultStrings.GameList;
                AppState.StatusDetail = "";
                this.LoadGameList("", "", "", false, false);
            }
            FileHelper.Log("Validating paths");
            // Slots 800 to 1005 are skipped by the check below, so this loop validates emulators 1
            // to 799; the built-in sources in the higher slots are handled after it.
            for (int index = 1; index <= 1005; index++)
            {
                if (index >= 800 & index < 1006)
                {
                    continue;
                }
                // A ref local, so every assignment below changes the registry entry itself rather
                // than a copy.
                ref var emulator = ref EmulatorRegistry.Emulators[index];
                // Emulators that are neither enabled nor listed keep their settings untouched.
                if (!(emulator.Enabled || emulator.Listed))
                {
                    continue;
                }
                if (this.StopRequested())
                {
                    return;
                }
                this.SetLoadingStatus(emulator.DisplayName);
                // The slot number as text, with any spaces removed, so log lines read like
                // "Emulator_12".
                string label = StringUtil.Replace(ObjectText.ToText(index), " ", "");

                bool backgroundFound = false;
                // The background name is lowercased and trimmed before it is compared or probed.
                emulator.CustomBackground = StringUtil.ToLower(StringUtil.Trim(emulator.CustomBackground));
                if (StringCompare.Compare(emulator.CustomBackground, "", false) != 0)
                {
                    FileHelper.Log(string.Concat("Validating: Emulator_", label, ": Custom Background: ", emulator.CustomBackground));
                    // Strips a three- or four-letter extension so the base name can be probed with
                    // each known extension. For "sky.png" (length 7) the last dot is at 4, which
                    // is 7 - 3, so Mid keeps "sky".
                    if (StringUtil.Len(emulator.CustomBackground) > 4 && StringUtil.InStrRev(emulator.CustomBackground, ".") == StringUtil.Len(emulator.CustomBackground) - 3 | StringUtil.InStrRev(emulator.CustomBackground, ".") == StringUtil.Len(emulator.CustomBackground) - 4)
                    {
                        emulator.CustomBackground = StringUtil.Mid(emulator.CustomBackground, 1, StringUtil.InStrRev(emulator.CustomBackground, ".") - 1);
                    }
                    try
                    {
                        // Probes AppPath plus the backgrounds folder plus the name, trying each
                        // extension in turn and stopping at the first file found. Any exception
                        // during probing leaves backgroundFound false, which clears the setting.
                        string backgroundBase = string.Concat(AppState.AppPath, PathConstants.BackgroundsFolder, emulator.CustomBackground);
                        foreach (string extension in new string[] { ".png", ".bmp", ".avi", ".mpg", ".mpeg", ".mp4" })
                        {
                            if (FileUtil.FileExistsAt(backgroundBase + extension))
                            {
                                backgroundFound = true;
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    if (!backgroundFound)
                    {
                        emulator.CustomBackground = "";
                    }
                    if (StringCompare.Compare(emulator.CustomBackground, "", false) == 0)
                    {
                        FileHelper.Log(string.Concat("Warning: Emulator_", label, ": Custom Background Does not exist"));
                    }
                    else
                    {
                        // Set once any emulator has a working custom background; it is never
                        // cleared here.
                        AppState.CustomBackgroundsFound = true;
                    }
                }

                string folderName = emulator.ShortName;
                // Each path setting is logged and cleared if it names no existing folder; empty
                // settings are skipped. Cleared ones may later receive a default folder from
                // EnsureDefaultFolders.
                ValidateFolder(label, "Snap Path", ref emulator.SnapPath, false);
                ValidateFolder(label, "Background Snap Path", ref emulator.BackgroundSnapPath, false);
                ValidateFolder(label, "Database Snap Path", ref emulator.DatabaseSnapPath, false);
                ValidateFolder(label, "Video Snap Path", ref emulator.VideoSnapPath, false);
                ValidateFolder(label, "Video Theme Path", ref emulator.VideoThemePath, false);
                ValidateFolder(label, "Video background Path", ref emulator.VideoBackgroundPath, false);

                // Only names longer than three characters are checked. A missing file clears the
                // name; the extension test below then also sees an empty string and clears it
                // again.
                if (StringCompare.Compare(emulator.NotFoundImage, "", false) != 0 & StringUtil.Len(emulator.NotFoundImage) > 3)
                {
                    FileHelper.Log(string.Concat("Validating: Emulator_", label, ": Not Found Image: ", emulator.NotFoundImage));
                    if (!FileUtil.FileExists(ref emulator.NotFoundImage) & StringCompare.Compare(emulator.NotFoundImage, "", false) != 0)
                    {
                        FileHelper.Log(string.Concat("Warning: Emulator_", label, ": Not Found Image Does not exist"));
                        emulator.NotFoundImage = "";
                    }
                    string imageExtension = StringUtil.ToLower(StringUtil.Right(emulator.NotFoundImage, 4));
                    // PNG and JPG are kept as images, AVI, FLV, MP4 and MPG are kept and flagged
                    // as video, and any other extension drops the setting. NotFoundIsVideo is only
                    // ever set to true here, never reset.
                    if (StringCompare.Compare(imageExtension, ".png", false) != 0 && StringCompare.Compare(imageExtension, ".jpg", false) != 0)
                    {
                        if (StringCompare.Compare(imageExtension, ".avi", false) == 0 || StringCompare.Compare(imageExtension, ".flv", false) == 0 || StringCompare.Compare(imageExtension, ".mp4", false) == 0 || StringCompare.Compare(imageExtension, ".mpg", false) == 0)
                        {
                            emulator.NotFoundIsVideo = true;
                        }
                        else
                        {
                            emulator.NotFoundImage = "";
                        }
                    }
                }

                ValidateFolder(label, "Custom Art Path 1", ref emulator.CustomArtPath1, false);
                ValidateFolder(label, "Custom Art Path 2", ref emulator.CustomArtPath2, false);
                ValidateFolder(label, "Custom Art Path 3", ref emulator.CustomArtPath3, false);
                ValidateFolder(label, "Custom Art Path 4", ref emulator.CustomArtPath4, false);
                ValidateFolder(label, "Custom Art Path 5", ref emulator.CustomArtPath5, false);
                // A custom art folder without a display name is dropped even when the folder
                // exists.
                if (StringCompare.Compare(StringUtil.Trim(emulator.CustomArtName1), "", false) == 0)
                {
                    emulator.CustomArtPath1 = "";
                }
                if (StringCompare.Compare(StringUtil.Trim(emulator.CustomArtName2), "", false) == 0)
                {
                    emulator.CustomArtPath2 = "";
                }
                if (StringCompare.Compare(StringUtil.Trim(emulator.CustomArtName3), "", false) == 0)
                {
                    emulator.CustomArtPath3 = "";
                }
                if (StringCompare.Compare(StringUtil.Trim(emulator.CustomArtName4), "", false) == 0)
                {
                    emulator.CustomArtPath4 = "";
                }
                if (StringCompare.Compare(StringUtil.Trim(emulator.CustomArtName5), "", false) == 0)
                {
                    emulator.CustomArtPath5 = "";
                }
                // Control panel and instructions settings may name a single file as well as a
                // folder.
                ValidateFolder(label, "Control Panel Path", ref emulator.ControlPanelPath, true);
                ValidateFolder(label, "Instructions Path", ref emulator.InstructionsPath, true);

                // The database is kept when either an .mdb or a .db3 file of that name exists
                // under DATA\emulators, or when the emulator is a Gamebase entry. For Database
                // "nes" the probes are "...\DATA\emulators\nes.mdb" and then "...\nes.db3".
                if (StringCompare.Compare(emulator.Database, "", false) != 0)
                {
                    FileHelper.Log(string.Concat("Validating: Emulator_", label, ": Database: ", emulator.Database));
                    bool hasDatabase = StringCompare.Compare(emulator.Database, "", false) != 0;
                    string databasePath = string.Concat(AppState.AppPath, "\\DATA\\emulators\\", emulator.Database, ".mdb");
                    bool accessMissing = hasDatabase & !FileUtil.FileExists(ref databasePath);
                    databasePath = string.Concat(AppState.AppPath, "\\DATA\\emulators\\", emulator.Database, ".db3");
                    if (accessMissing & !FileUtil.FileExists(ref databasePath) & !emulator.IsGamebase)
                    {
                        FileHelper.Log(string.Concat("Warning: Emulator_", label, ": Database Does not exist"));
                        emulator.Database = "";
                    }
                }

                ValidateFolder(label, "Title Snap Path", ref emulator.TitleSnapPath, false);
                ValidateFolder(label, "Logo Snap Path", ref emulator.LogoSnapPath, false);
                ValidateFolder(label, "Box Art Path", ref emulator.BoxArtPath, false);
                ValidateFolder(label, "Marquee Art Path", ref emulator.MarqueeArtPath, false);
                ValidateFolder(label, "Cart Art Path", ref emulator.CartArtPath, false);
                ValidateFolder(label, "Music Path", ref emulator.MusicPath, false);
                ValidateFolder(label, "TV Ad Path", ref emulator.TvAdPath, false);
                ValidateFolder(label, "Manual Path", ref emulator.ManualPath, false);

                // Runs after all path validation, so defaults are filled only into settings that
                // were empty or were just cleared as missing.
                this.EnsureDefaultFolders(index, folderName);

                if (StringCompare.Compare(emulator.MapFile, "", false) != 0)
                {
                    // The value is lowercased before the replacement, so the "[app]" token is
                    // matched in any case. Names of four characters or fewer, and longer names not
                    // ending in ".xml", get ".map" appended; for example, "genesis" becomes
                    // "genesis.map".
                    emulator.MapFile = StringUtil.Replace(StringUtil.ToLower(emulator.MapFile), "[app]", AppState.AppPath);
                    if (StringUtil.Len(emulator.MapFile) > 4)
                    {
                        if (StringCompare.Compare(StringUtil.ToLower(StringUtil.Right(emulator.MapFile, 4)), ".xml", false) != 0)
                        {
                            emulator.MapFile = string.Concat(emulator.MapFile, ".map");
                        }
                    }
                    else
                    {
                        emulator.MapFile = string.Concat(emulator.MapFile, ".map");
                    }
                    // A drive-letter path ("C:\...") or a UNC path ("\\server\...") is taken as
                    // absolute and only checked for existence. Any other value is looked up in
                    // CONFIG, then DATA, then "map files" under AppPath, and the first match is
                    // stored as a full path.
                    if (StringUtil.Like(emulator.MapFile, "?:\\*") || StringUtil.Like(emulator.MapFile, "\\\\*"))
                    {
                        if (!FileUtil.FileExists(ref emulator.MapFile))
                        {
                            emulator.MapFile = "";
                            FileHelper.Log(string.Concat("Warning: Emulator_", label, ": MAPFile Does Not Exist"));
                        }
                    }
                    else
                    {
                        string mapPath = string.Concat(AppState.AppPath, "\\CONFIG\\", emulator.MapFile);
                        if (!FileUtil.FileExists(ref mapPath))
                        {
                            mapPath = string.Concat(AppState.AppPath, "\\DATA\\", emulator.MapFile);
                            if (!FileUtil.FileExists(ref mapPath))
                            {
                                mapPath = string.Concat(AppState.AppPath, "\\map files\\", emulator.MapFile);
                                if (!FileUtil.FileExists(ref mapPath))
                                {
                                    emulator.MapFile = "";
                                    FileHelper.Log(string.Concat("Warning: Emulator_", label, ": MAPFile Does Not Exist"));
                                }
                                else
                                {
                                    emulator.MapFile = string.Concat(AppState.AppPath, "\\map files\\", emulator.MapFile);
                                }
                            }
                            else
                            {
                                emulator.MapFile = string.Concat(AppState.AppPath, "\\DATA\\", emulator.MapFile);
                            }
                        }
                        else
                        {
                            emulator.MapFile = string.Concat(AppState.AppPath, "\\CONFIG\\", emulator.MapFile);
                        }
                    }
                    // OriginalMapFile keeps the resolved file before any XML conversion below
                    // replaces MapFile with the generated map.
                    if (StringCompare.Compare(emulator.MapFile, "", false) != 0)
                    {
                        if (!FileUtil.FileExists(ref emulator.MapFile))
                        {
                            emulator.MapFile = "";
                        }
                        emulator.OriginalMapFile = emulator.MapFile;
                    }
                    // XML lists are read whole. Bare LF line endings are converted to CRLF only
                    // when the text has no CRLF at all, so that the CRLF split below finds every
                    // line.
                    if (StringUtil.Len(emulator.MapFile) > 4 && StringCompare.Compare(StringUtil.ToLower(StringUtil.Right(emulator.MapFile, 4)), ".xml", false) == 0)
                    {
                        StreamReader reader = FileHelper.OpenReader(emulator.MapFile);
                        string content = reader.ReadToEnd();
                        if (StringUtil.InStr(content, StringUtil.NewLineLf) > 0 && StringUtil.InStr(content, StringUtil.NewLineCrLf) <= 0)
                        {
                            content = StringUtil.Replace(content, StringUtil.NewLineLf, StringUtil.NewLineCrLf);
                        }
                        reader.Close();
                        reader.Dispose();
                        // Each recognised XML format is rewritten to DATA\SWMAP_<slot>.map.
                        // MapFile must point there before WriteListMap runs, because WriteListMap
                        // finishes by loading that emulator's MapFile.
                        string generatedMap = string.Concat(AppState.AppPath, "\\DATA\\SWMAP_", index.ToString(), ".map");
                        // A menu XML with a header: the ROM folder's file names are gathered and
                        // sorted so that WriteListMap can give each game its real file extension.
                        if (StringUtil.InStr(content, "<menu>") > 0 & StringUtil.InStr(content, "<header>") > 0)
                        {
                            string[] romFiles = FileHelper.GetFiles(emulator.RomPath, "*.*");
                            for (int fileIndex = 0; fileIndex <= StringUtil.UBound(romFiles); fileIndex++)
                            {
                                romFiles[fileIndex] = Path.GetFileName(romFiles[fileIndex]);
                            }
                            Array.Sort<string>(romFiles);
                            emulator.MenuXmlFile = emulator.MapFile;
                            // In each branch the XML file also serves as the database when none is
                            // configured.
                            if (StringCompare.Compare(emulator.Database, "", false) == 0)
                            {
                                emulator.Database = emulator.MapFile;
                            }
                            emulator.MapFile = generatedMap;
                            this.WriteListMap(index, StringUtil.Split(content, StringUtil.NewLineCrLf), "game name=\"", romFiles);
                        }
                        else if (StringUtil.InStr(content, "<softwarelist") > 0 && StringUtil.InStr(content, "<software name=") > 0)
                        {
                            emulator.SoftwareListFile = emulator.MapFile;
                            if (StringCompare.Compare(emulator.Database, "", false) == 0)
                            {
                                emulator.Database = emulator.MapFile;
                            }
                            emulator.MapFile = generatedMap;
                            this.WriteListMap(index, StringUtil.Split(content, StringUtil.NewLineCrLf), "<software name=\"", null);
                        }
                        else if (StringUtil.InStr(content, "cloneof") > 0 && StringUtil.InStr(content, "<game name") > 0)
                        {
                            emulator.ListXmlFile = emulator.MapFile;
                            if (StringCompare.Compare(emulator.Database, "", false) == 0)
                            {
                                emulator.Database = emulator.MapFile;
                            }
                            emulator.MapFile = generatedMap;
                            this.WriteListMap(index, SplitLines(content), "<game name=\"", null);
                        }
                        else if (StringUtil.InStr(content, "cloneof") > 0 && StringUtil.InStr(content, "<machine name") > 0)
                        {
                            FileHelper.Log("Detected MAME ListXML modern");
                            emulator.MachineListXmlFile = emulator.MapFile;
                            if (StringCompare.Compare(emulator.Database, "", false) == 0)
                            {
                                emulator.Database = emulator.MapFile;
                            }
                            emulator.MapFile = generatedMap;
                            this.WriteListMap(index, SplitLines(content), "<machine name=\"", null);
                        }
                        else
                        {
                            // XML with none of the recognised markers leaves the emulator with no
                            // map file.
                            emulator.MapFile = "";
                        }
                    }
                }
            }
            try
            {
                // A change in the emulator count since the last run clears ListUploadCurrent; the
                // new count is then stored. Registry failures are ignored.
                if (AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameEx", "LastEmuCount", 0) != AppState.EmulatorCount)
                {
                    BoolParser.ListUploadCurrent = false;
                }
                AppState.RegistryReader.SetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameEx", "LastEmuCount", (object)AppState.EmulatorCount, true);
            }
            catch (Exception)
            {
            }
            FileHelper.Log("Validating  Gamebase");
            // Gamebase emulators occupy slots 500 to 600, and only enabled ones not yet imported
            // are loaded.
            for (int index = 500; index <= 600; index++)
            {
                if (EmulatorRegistry.Emulators[index].Enabled & EmulatorRegistry.Emulators[index].IsGamebase & !EmulatorRegistry.Emulators[index].Imported)
                {
                    if (this.StopRequested())
                    {
                        return;
                    }
                    this.SetLoadingStatus(EmulatorRegistry.Emulators[index].DisplayName);
                    this.LoadGamebase(index);
                }
            }
            if (this.StopRequested())
            {
                return;
            }
            // The built-in sources use fixed slots: 1002 PC games, 1003 Steam, 1004 Epic, 1006
            // shortcuts and 1005 ArcadePC.
            if (this.IsPcGamesEnabled())
            {
                this.SetLoadingStatus(EmulatorRegistry.Emulators[1002].DisplayName);
                this.LoadPcGames(1002);
            }
            if (this.StopRequested())
            {
                return;
            }
            if (this.IsSteamEnabled())
            {
                this.SetLoadingStatus(EmulatorRegistry.Emulators[1003].DisplayName);
                this.LoadSteamGames(1003);
            }
            if (this.StopRequested())
            {
                return;
            }
            if (this.IsEpicEnabled())
            {
                this.SetLoadingStatus(EmulatorRegistry.Emulators[1004].DisplayName);
                this.LoadEpicGames(1004);
            }
            if (this.IsShortcutsEnabled())
            {
                this.SetLoadingStatus(EmulatorRegistry.Emulators[1006].DisplayName);
                this.LoadShortcuts(1006);
            }
            if (this.StopRequested())
            {
                return;
            }
            // The ArcadePC slot gets its default folders under the fixed name "ArcadePC". Load
            // failures are logged with the stack trace and do not stop validation.
            if (this.IsArcadePcEnabled())
            {
                this.SetLoadingStatus(EmulatorRegistry.Emulators[1005].DisplayName);
                this.EnsureDefaultFolders(1005, "ArcadePC");
                try
                {
                    this.LoadArcadePcGames(1005);
                }
                catch (Exception ex)
                {
                    FileHelper.Log(ex.Message);
                    FileHelper.Log(ex.StackTrace);
                }
            }
            this.RefreshEmulatorList(false);
            if (AppState.ExitRequested | AppState.ShutdownPending)
            {
                return;
            }
            // Lets pending window messages run before the longer loading work below.
            this.DoEvents();
            // The list state is saved here because the loads below replace GameList.i. It is
            // put back further down.
            savedPosition = AppState.ListPosition;
            savedEmulator = AppState.ListEmulator;
            savedPage = AppState.ListPage;
            savedGames = GameList.i;
            // Runs only when the game list is not yet loaded. The current filter is cleared for
            // the loads and put back afterwards, so the full list is loaded rather than a filtered
            // one.
            if (!AppState.GameListLoaded)
            {
                string savedFilter = AppState.CurrentFilter;
                AppState.CurrentFilter = "";
                this.LoadGameList("", "", "", false, false);
                this.LoadMameList("", "", "", true, false);
                try
                {
                    // High score import needs a loaded MAME list, abort checking turned off, and
                    // both a MAME folder and executable configured. Any exception in this block is
                    // swallowed so the rest of validation continues.
                    if (StringCompare.Compare(GameList.MameList[1].RomName, "", false) != 0 & !BoolParser.AbortCheckEnabled && StringCompare.Compare(CoreInfo.MamePath, "", false) != 0 & StringCompare.Compare(CoreInfo.MameExe, "", false) != 0)
                    {
                        if (HiScoreState.Scores == null)
                        {
                            HiScoreState.Scores = new IniFile2(string.Concat(AppState.AppPath, "\\DATA\\MAMEHiScores.ini"));
                        }
                        string hiPath = string.Concat(CoreInfo.MamePath, "\\hi");
                        // Import also requires a "hi" folder under the MAME folder and the MAME
                        // executable on disk.
                        if (FileUtil.DirectoryExists(ref hiPath) && FileHelper.FileExists(string.Concat(CoreInfo.MamePath, "\\", CoreInfo.MameExe)))
                        {
                            if (HiScoreState.Reader == null & !BoolParser.HiScoresDisabled())
                            {
                                this.CreateHiScoreReader();
                            }
                            if (HiScoreState.Reader != null)
                            {
                                // Writes a marker entry and saves the score file as soon as a
                                // reader exists, even if no .hi files are found.
                                HiScoreState.Scores.WriteValue("MeCreated", "MeCreated", 1);
                                if (HiScoreState.Scores != null)
                                {
                                    HiScoreState.Scores.Save();
                                }
                                if (StringUtil.UBound(FileHelper.GetFiles(string.Concat(CoreInfo.MamePath, "\\hi"), "*.hi")) >= 0)
                                {
                                    // Playback is stopped and command state 6 is turned off before
                                    // importing. playbackSuspended is set so that playback is
                                    // resumed later in this method.
                                    if (suspendPlayback)
                                    {
                                        try
                                        {
                                            this.StopPlayback(true);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        try
                                        {
                                            CommandHub.CommandSender.SetState(6, false);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        playbackSuspended = true;
                                    }
                                    bool scoresChanged = false;
                                    // Each .hi file is imported under its base name, for example
                                    // "pacman" from "pacman.hi". The loop stops early on exit, and
                                    // the file is saved once at the end rather than per entry.
                                    foreach (string hiFile in FileHelper.GetFiles(string.Concat(CoreInfo.MamePath, "\\hi"), "*.hi"))
                                    {
                                        AppState.StatusTitle = Resources.DefaultStrings.HiScores;
                                        AppState.StatusText = StringUtil.ToLower(Path.GetFileNameWithoutExtension(hiFile));
                                        AppState.StatusDetail = "";
                                        this.ImportHiScore(Path.GetFileNameWithoutExtension(hiFile), true, ref scoresChanged);
                                        if (AppState.ExitRequested || !AppState.IsRunning())
                                        {
                                            break;
                                        }
                                        this.DoEvents();
                                    }
                                    if (HiScoreState.Scores != null)
                                    {
                                        HiScoreState.Scores.Save();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                AppState.CurrentFilter = savedFilter;
                // Writes one line per game, starting at index 1 and stopping at the first entry
                // with an empty description. Fields are joined with "|[S]|".
                StreamWriter onlineList = FileHelper.OpenWriter(string.Concat(AppState.AppPath, "\\DATA\\GameExOnlineList.txt"));
                string separator = "|[S]|";
                if (HiScoreState.Scores == null)
                {
                    HiScoreState.Scores = new IniFile2(string.Concat(AppState.AppPath, "\\DATA\\MAMEHiScores.ini"));
                }
                int lastGame = StringUtil.UBound(GameList.i);
                for (int gameIndex = 1; gameIndex <= lastGame; gameIndex++)
                {
                    if (StringCompare.Compare(GameList.i[gameIndex].Description, "", false) == 0)
                    {
                        break;
                    }
                    // onlineListCount is a field, so numbering carries on across this list and the
                    // Daphne list below.
                    this.onlineListCount++;
                    GameList.GameEntry game = GameList.i[gameIndex];
                    string scores = HiScoreState.Scores.ReadValue(game.RomName, "hi_1", "");
                    // When hi_1 exists, the score block is appended as separator, fields,
                    // separator, hi_1, separator, hi_2, separator, hi_3; otherwise the line ends
                    // at the favourite flag.
                    if (StringCompare.Compare(scores, "", false) != 0)
                    {
                        scores = string.Concat(separator, HiScoreState.Scores.ReadValue(game.RomName, "fields", ""), separator, scores);
                        scores += separator;
                        scores += HiScoreState.Scores.ReadValue(game.RomName, "hi_2", "");
                        scores += separator;
                        scores += HiScoreState.Scores.ReadValue(game.RomName, "hi_3", "");
                    }
                    onlineList.WriteLine(string.Concat(new string[]
                    {
                        this.onlineListCount.ToString(), separator, "MAME", separator, "MAME", separator, "0", separator,
                        game.Description, separator, game.RomName, separator, game.Category, separator, game.Genre, separator,
                        game.Year, separator, game.Manufacturer, separator, game.Players, separator, game.RomName, separator,
                        BoolParser.ToInt(game.Favorite).ToString(), scores
                    }));
                }
                onlineList.Close();
                onlineList.Dispose();
            }
            // Slot 0 always uses the MAME background video path.
            EmulatorRegistry.Emulators[0].VideoBackgroundPath = BackgroundImages.Mame;
            // The default of 1 January 2000 stands for a missing gamelist.txt. The time is
            // compared as text with the stored value; a mismatch clears ListUploadCurrent, and the
            // new time is then stored.
            DateTime listWriteTime = new DateTime(2000, 1, 1);
            if (FileHelper.FileExists(string.Concat(AppState.AppPath, "\\DATA\\gamelist.txt")))
            {
                EmulatorDatabase gameListFile = new EmulatorDatabase(string.Concat(AppState.AppPath, "\\DATA\\gamelist.txt"));
                listWriteTime = this.ToDateTime(gameListFile.ReadModified());
            }
            if (StringCompare.Compare(AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameEx", "LastGameListWriteTime", "").ToString(), listWriteTime.ToString(), false) != 0)
            {
                BoolParser.ListUploadCurrent = false;
            }
            AppState.RegistryReader.SetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameEx", "LastGameListWriteTime", (object)listWriteTime, true);
            // The first time UploadListCheck is seen below 1, it is raised to 1 and the list is
            // marked as not uploaded.
            if (AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameEx", "UploadListCheck", 0) < 1)
            {
                AppState.RegistryReader.SetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameEx", "UploadListCheck", (object)1, true);
                BoolParser.ListUploadCurrent = false;
            }
            if (this.StopRequested())
            {
                return;
            }
            if (EmulatorRegistry.DaphneEnabled)
            {
                this.LoadDaphneList();
                this.LoadDaphneList();
                // The Daphne list is written in the same separated format, but with fixed system
                // fields, slot 1000, an empty field after the ROM name, and the file name and
                // rating included.
                EmulatorRegistry.Emulators[1000].VideoBackgroundPath = BackgroundImages.Daphne;
                StreamWriter daphneList = FileHelper.OpenWriter(string.Concat(AppState.AppPath, "\\DATA\\GameExOnlineList.txt"));
                string separator = "|[S]|";
                int lastGame = StringUtil.UBound(GameList.i);
                for (int gameIndex = 1; gameIndex <= lastGame; gameIndex++)
                {
                    if (StringCompare.Compare(GameList.i[gameIndex].Description, "", false) == 0)
                    {
                        break;
                    }
                    this.onlineListCount++;
                    GameList.GameEntry game = GameList.i[gameIndex];
                    daphneList.WriteLine(string.Concat(new string[]
                    {
                        this.onlineListCount.ToString(), separator, "Daphne", separator, "[Arcade] Laserdisc", separator, "1000", separator,
                        game.Description, separator, game.RomName, separator, separator, game.FileName, separator, game.Year, separator,
                        game.Manufacturer, separator, game.Players, separator, game.Rating, separator,
                        BoolParser.ToInt(game.Favorite).ToString()
                    }));
                }
                daphneList.Close();
                daphneList.Dispose();
            }
            AppState.Settings.Save();
            if (this.StopRequested())
            {
                return;
            }
            // Online features run only when login is enabled (default "True"), and the app is not
            // offline, in update mode or in safe mode.
            if ((BoolParser.Parse(AppState.Settings.ReadValue("Login", "Enabled", "True")) && !AppState.OfflineMode) & !LaunchFlags.UpdateMode & !AppState.SafeMode)
            {
                EmulatorRegistry.StreamQuality = AppState.Settings.ReadValue("GameExOnline", "StreamQuality", 3);
                EmulatorRegistry.Privacy = AppState.Settings.ReadValue("GameExOnline", "Privacy", 0);
                // Stream quality outside 0 to 10 falls back to the default of 3.
                if (EmulatorRegistry.StreamQuality < 0 || EmulatorRegistry.StreamQuality > 10)
                {
                    EmulatorRegistry.StreamQuality = 3;
                }
                string password = AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameExOnline", "pass", "").ToString();
                if (StringCompare.Compare(password, "", false) != 0)
                {
                    // A stored password without the "|||EE" suffix is Triple DES encrypted, tagged
                    // with that suffix and written back. The suffix prevents it from being
                    // encrypted a second time on the next run.
                    if (StringUtil.InStr(password, "|||EE") <= 0)
                    {
                        Cipher cipher = new Cipher();
                        cipher.SetMode(Cipher.CipherMode.TripleDes);
                        password = string.Concat(cipher.Encrypt(password, "CIPHER_KEY_PLACEHOLDER"), "|||EE");
                        AppState.RegistryReader.SetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameExOnline", "pass", (object)password, true);
                    }
                    // The hardware survey and upload need both a stored user name and a password.
                    if (StringCompare.Compare(AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.CurrentUser, "Software\\GameExOnline", "U", "").ToString(), "", false) != 0 & StringCompare.Compare(password, "", false) != 0)
                    {
                        // Adapter names are collected into up to 31 slots with duplicates skipped.
                        // The array is then trimmed to adapterCount + 1 entries; for example, two
                        // adapters reporting the same description leave one entry.
                        EmulatorRegistry.Hardware.GraphicsAdapters = new string[31];
                        int adapterCount = -1;
                        Direct3D direct3D = new Direct3D();
                        foreach (AdapterInformation adapter in direct3D.Adapters)
                        {
                            string adapterName = adapter.Details.Description;
                            bool known = false;
                            int lastAdapter = StringUtil.UBound(EmulatorRegistry.Hardware.GraphicsAdapters);
                            for (int adapterIndex = 0; adapterIndex <= lastAdapter; adapterIndex++)
                            {
                                if (StringCompare.Compare(EmulatorRegistry.Hardware.GraphicsAdapters[adapterIndex], adapterName, false) == 0)
                                {
                                    known = true;
                                    break;
                                }
                            }
                            if (!known)
                            {
                                adapterCount++;
                                EmulatorRegistry.Hardware.GraphicsAdapters[adapterCount] = adapterName;
                            }
                        }
                        direct3D.Dispose();
                        EmulatorRegistry.Hardware.GraphicsAdapters = (string[])(object)ArrayHelper.RedimPreserve((Array)EmulatorRegistry.Hardware.GraphicsAdapters, (Array)new string[adapterCount + 1]);
                        EmulatorRegistry.Hardware.ScreenCount = StringUtil.UBound(Screen.AllScreens) + 1;
                        try
                        {
                            // The processor name comes from ProcessorNameString, falling back to
                            // Identifier; if both are empty, the previous value is kept.
                            string processorKey = "HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0";
                            string processorName = AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.LocalMachine, processorKey, "ProcessorNameString", "").ToString();
                            if (StringCompare.Compare(processorName, "", false) != 0)
                            {
                                EmulatorRegistry.Hardware.Processor = CleanProcessorName(processorName);
                            }
                            else
                            {
                                string identifier = AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.LocalMachine, processorKey, "Identifier", "").ToString();
                                if (StringCompare.Compare(identifier, "", false) != 0)
                                {
                                    EmulatorRegistry.Hardware.Processor = CleanProcessorName(identifier);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Bytes are converted to megabytes and rounded; 17179869184 bytes gives
                        // 16384.
                        EmulatorRegistry.Hardware.MemoryMb = Convert.ToInt32(StringUtil.TotalPhysicalMemory() / 1024d / 1024d);
                        EmulatorRegistry.SystemId = SystemInfo.Instance().GetMachineId();
                        bool startUpload = true;
                        // A new upload worker starts only if none is alive. PrepareUpload runs
                        // first, and the thread is a low-priority background thread so it cannot
                        // keep the process alive.
                        if (EmulatorRegistry.UploadThread != null && EmulatorRegistry.UploadThread.IsAlive)
                        {
                            startUpload = false;
                        }
                        if (startUpload)
                        {
                            this.PrepareUpload(5);
                            EmulatorRegistry.UploadThread = new Thread(new ThreadStart(this.UploadWorker));
                            EmulatorRegistry.UploadThread.IsBackground = true;
                            EmulatorRegistry.UploadThread.Priority = ThreadPriority.Lowest;
                            EmulatorRegistry.UploadThread.Start();
                            this.Wait(100);
                        }
                    }
                }
            }
            // Both the first-run load and the Daphne load replace GameList.i, so the list state
            // saved earlier is restored in exactly those cases.
            if (!AppState.GameListLoaded || EmulatorRegistry.DaphneEnabled)
            {
                AppState.ListPosition = savedPosition;
                AppState.ListPage = savedPage;
                AppState.ListEmulator = savedEmulator;
                GameList.i = savedGames;
                if (playbackSuspended)
                {
                    this.ResumePlayback();
                }
            }
            AppState.GameListLoaded = true;
            if (AppState.ExitRequested | AppState.ShutdownPending)
            {
                return;
            }
            this.DoEvents();
            // Operators bind as ((no download thread and service enabled) or update mode or
            // emulator downloads enabled), and all of it is ignored when downloads are disabled.
            if ((this.downloadThread == null && BoolParser.Parse(AppState.Settings.ReadSetting("EnableDownloadService", "True")) || LaunchFlags.UpdateMode || BoolParser.Parse(AppState.Settings.ReadSetting("EnableDownloadEmulators", "True"))) & !CategoryState.DownloadsDisabled)
            {
                AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.CurrentUser, "software\\Download Service Utility", "userid", "").ToString();
                AppState.RegistryReader.GetValue(RegistryHives.RegistryHive.CurrentUser, "software\\Download Service Utility", "pass", "").ToString();
                this.downloadThread = new Thread(new ThreadStart(this.DownloadServiceWorker));
                this.downloadThread.IsBackground = true;
                this.downloadThread.Priority = ThreadPriority.BelowNormal;
                this.downloadThread.Start();
                // In update mode the worker gets a brief head start. If update mode cannot start a
                // worker at all, the app is asked to exit instead.
                if (LaunchFlags.UpdateMode)
                {
                    Thread.Sleep(150);
                }
            }
            else if (LaunchFlags.UpdateMode)
            {
                AppState.ExitRequested = true;
            }
            if (playbackSuspended)
            {
                this.ResumePlayback();
            }
            EmulatorRegistry.Validating = false;
        }
        catch (Exception)
        {
            EmulatorRegistry.Validating = false;
            throw;
        }
        EmulatorRegistry.Validating = false;
    }

    /// <summary>
    /// Exit and shutdown end the pass without pumping messages. Otherwise pending messages are
    /// processed first, so that a cancel request from the user can be noticed, and cancellation
    /// counts only when abort checking is on.
    /// </summary>
    private bool StopRequested()
    {
        if (AppState.ExitRequested | AppState.ShutdownPending)
        {
            return true;
        }
        this.DoEvents();
        return BoolParser.AbortCheckEnabled && this.UserCancelled();
    }

    private void SetLoadingStatus(string text)
    {
        AppState.StatusTitle = Resources.DefaultStrings.Loading;
        AppState.StatusText = text;
        AppState.StatusDetail = "";
    }

    /// <summary>
    /// Empty paths are ignored without logging. A path is cleared, with a warning, when it is
    /// neither a folder nor, with allowFile set, an existing file. ValidateDirectory and FileExists
    /// take the path by ref and may rewrite it.
    /// </summary>
    private static void ValidateFolder(string label, string description, ref string path, bool allowFile)
    {
        if (StringCompare.Compare(path, "", false) != 0)
        {
            FileHelper.Log(string.Concat("Validating: Emulator_", label, ": ", description, ": ", path));
            if (!FileUtil.ValidateDirectory(ref path) && !(allowFile && FileUtil.FileExists(ref path)))
            {
                FileHelper.Log(string.Concat("Warning: Emulator_", label, ": ", description, " Does not exist"));
                path = "";
            }
        }
    }

    /// <summary>
    /// Gives every empty media path a folder MediaPath\&lt;folderName&gt;\&lt;KIND&gt;, creating it
    /// if needed. For folderName "NES" with no snap path, SnapPath becomes
    /// "&lt;MediaPath&gt;\NES\SNAP".
    /// </summary>
    private void EnsureDefaultFolders(int index, string folderName)
    {
        ref var emulator = ref EmulatorRegistry.Emulators[index];
        EnsureDefaultFolder(ref emulator.SnapPath, folderName, "SNAP");
        EnsureDefaultFolder(ref emulator.TitleSnapPath, folderName, "TITLE");
        EnsureDefaultFolder(ref emulator.LogoSnapPath, folderName, "LOGO");
        // The custom art slot copies the marquee path as it stands at this point, before the
        // marquee default is filled in below, so an empty marquee path is copied as empty. It is
        // assigned only once per emulator.
        if (!emulator.CustomArtAssigned & ArtworkSlots.MarqueeAsCustomArt)
        {
            emulator.CustomArtSlotPath = emulator.MarqueeArtPath;
            emulator.CustomArtAssigned = true;
        }
        EnsureDefaultFolder(ref emulator.VideoSnapPath, folderName, "VIDEO");
        EnsureDefaultFolder(ref emulator.VideoThemePath, folderName, "VIDEO_THEMES");
        EnsureDefaultFolder(ref emulator.VideoBackgroundPath, folderName, "VIDEO_BACKGROUND");
        EnsureDefaultFolder(ref emulator.BoxArtPath, folderName, "BOX");
        EnsureDefaultFolder(ref emulator.MarqueeArtPath, folderName, "MARQUEE");
        EnsureDefaultFolder(ref emulator.ManualPath, folderName, "MANUAL");
        EnsureDefaultFolder(ref emulator.CartArtPath, folderName, "CART");
    }

    /// <summary>
    /// Already-set paths return at once. Otherwise the media root, the emulator folder and the kind
    /// folder are each created if missing.
    /// </summary>
    private static void EnsureDefaultFolder(ref string path, string folderName, string subFolder)
    {
        if (StringCompare.Compare(path, "", false) != 0)
        {
            return;
        }
        path = AppState.MediaPath;
        if (!FileUtil.DirectoryExists(ref AppState.MediaPath))
        {
            StringUtil.CreateDirectory(AppState.MediaPath);
        }
        path = string.Concat(path, "\\", folderName);
        if (!FileUtil.DirectoryExists(ref path))
        {
            StringUtil.CreateDirectory(path);
        }
        path = string.Concat(path, "\\", subFolder);
        if (!FileUtil.DirectoryExists(ref path))
        {
            StringUtil.CreateDirectory(path);
        }
        // All cached artwork lists are marked dirty whenever any default folder is assigned, not
        // only the list for this kind.
        FileUtil.SnapListDirty = true;
        FileUtil.TitleListDirty = true;
        FileUtil.LogoListDirty = true;
        FileUtil.VideoListDirty = true;
        FileUtil.BoxListDirty = true;
        FileUtil.MarqueeListDirty = true;
        FileUtil.CartListDirty = true;
    }

    /// <summary>
    /// Splits on whichever line ending yields more pieces, so files using LF alone are split by
    /// line as well.
    /// </summary>
    private static string[] SplitLines(string content)
    {
        string[] lines = StringUtil.Split(content, StringUtil.NewLineCrLf);
        if (StringUtil.UBound(StringUtil.Split(content, StringUtil.NewLineLf)) > StringUtil.UBound(lines))
        {
            lines = StringUtil.Split(content, StringUtil.NewLineLf);
        }
        return lines;
    }

    /// <summary>
    /// Builds DATA\SWMAP_&lt;slot&gt;.map from XML lines. A name tag sets the current ROM name, and
    /// a later description line writes one map entry as: name, extension, space, quoted
    /// description.
    /// </summary>
    private void WriteListMap(int index, string[] lines, string nameTag, string[] romFiles)
    {
        StreamWriter writer = FileHelper.CreateWriter(string.Concat(AppState.AppPath, "\\DATA\\SWMAP_", index.ToString(), ".map"));
        string romName = "";
        foreach (string line in lines)
        {
            string extension = "";
            int position = StringUtil.InStr(line, nameTag);
            if (position > 0)
            {
                // The search starts at the tag, whose own quote ends it, so the name runs to the
                // next quote; `<game name="pacman" ...` gives "pacman".
                position = StringUtil.InStrFrom(position, line, "\"");
                position++;
                int nameEnd = StringUtil.InStrFrom(position, line, "\"");
                romName = StringUtil.Mid(line, position, nameEnd - position);
            }
            if (StringCompare.Compare(romName, "", false) != 0)
            {
                // The description is the text between the first ">" after the opening tag and the
                // next "<", passed through DecodeEntities.
                position = StringUtil.InStr(line, "<description>");
                if (position > 0)
                {
                    position = StringUtil.InStrFrom(position, line, ">");
                    position++;
                    int descriptionEnd = StringUtil.InStrFrom(position, line, "<");
                    string description = StringUtil.DecodeEntities(StringUtil.Mid(line, position, descriptionEnd - position));
                    // With StripTitleInfo, text from the first "(" and then the first "[" is cut,
                    // when either is past the first character. "Pac-Man (Japan) [b]" becomes
                    // "Pac-Man".
                    if (EmulatorRegistry.Emulators[index].StripTitleInfo)
                    {
                        if (StringUtil.InStr(description, "(") > 1)
                        {
                            description = StringUtil.Trim(StringUtil.Mid(description, 1, StringUtil.InStr(description, "(") - 1));
                        }
                        if (StringUtil.InStr(description, "[") > 1)
                        {
                            description = StringUtil.Trim(StringUtil.Mid(description, 1, StringUtil.InStr(description, "[") - 1));
                        }
                    }
                    // With a ROM list, the extension is taken from the first file whose base name
                    // matches case-insensitively, or left empty when none matches.
                    if (romFiles != null)
                    {
                        for (int fileIndex = 0; fileIndex <= StringUtil.UBound(romFiles); fileIndex++)
                        {
                            if (StringCompare.Compare(StringUtil.ToLower(romName), StringUtil.ToLower(Path.GetFileNameWithoutExtension(romFiles[fileIndex])), false) == 0)
                            {
                                extension = Path.GetExtension(romFiles[fileIndex]);
                                break;
                            }
                        }
                        writer.WriteLine(string.Concat(romName, extension, " \"", description, "\""));
                    }
                    else
                    {
                        // Without a ROM list, every entry gets ".zip", and the name is reset so
                        // that later description lines need a new name tag.
                        writer.WriteLine(string.Concat(romName, ".zip \"", description, "\""));
                        romName = "";
                    }
                }
            }
        }
        writer.Close();
        writer.Dispose();
        // Loads the emulator's current MapFile, which callers set to this generated file first.
        this.LoadMapFile(EmulatorRegistry.Emulators[index].MapFile);
    }

    /// <summary>
    /// Removes null characters, trims, then collapses runs of spaces. Eight spaces become four
    /// after the first triple pass, two after the second, and one after the double passes.
    /// </summary>
    private static string CleanProcessorName(string name)
    {
        return StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.Trim(StringUtil.Replace(name, StringUtil.NullChar, "")), "   ", " "), "   ", " "), "  ", " "), "  ", " ");
    }
}
