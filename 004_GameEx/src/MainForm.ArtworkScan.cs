/*
 * Fetches missing artwork, videos, manuals and icons in two phases for three kinds of slot: slot 0
 * (the GameList games, platform "mame"), the Daphne slot 1000, and the emulator slots up to 1005.
 * RunArtworkScan first waits for the emulator loader and logs the DownloadClient in with the
 * registry's user and password. It then runs a fixed order of passes: ScanMameMedia over the game
 * list, and ScanEmulators and ScanEmulatorVideos over the slots; each skips names that already
 * have a file or a NOT FOUND marker and queues "url|||path" entries through QueueDownload. A
 * second phase walks a list of media kinds through the mediaService ServiceClient and a
 * MediaFetcher, matching each slot to a platform with FindPlatformIndex. The passes share a local
 * copy of the emulator table, whose Enabled flags they edit, and three ref flags (downloaded,
 * artworkChanged, iconsDownloaded) that end in FileUtil's reload flags and AppState.IconsUpdated.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// Handed to client.Login as its last argument, together with the registry's userid and pass
    /// values.
    /// </summary>
    private const string DownloadServiceKey = "DOWNLOAD_SERVICE_KEY";

    /// <summary>
    /// Switches for one ScanEmulators pass, tested as bits so they combine with |. The marquee pass
    /// passes SkipDaphne | AlternatesOutsideDaphneOnly | WarnOnLowSpace, that is 2 + 4 + 16 = 22.
    /// HonourHidden turns hidden slots off in the shared copy, and SkipDaphne passes over slot
    /// 1000. AlternatesOutsideDaphneOnly changes which slots try alternate names, BasicList makes
    /// LoadGameList's last argument false, and WarnOnLowSpace adds a message box to the low-space
    /// skip.
    /// </summary>
    [Flags]
    private enum ScanOptions
    {
        None = 0,
        HonourHidden = 1,
        SkipDaphne = 2,
        AlternatesOutsideDaphneOnly = 4,
        BasicList = 8,
        WarnOnLowSpace = 16
    }

    /// <summary>
    /// True once the program is closing or exiting. Every loop of the scan reads it between items,
    /// so a cancel stops at the next game or slot. The scan methods report it by returning true,
    /// and RunArtworkScan then returns at once.
    /// </summary>
    private static bool ScanCancelled
    {
        get { return AppState.IsClosing || AppState.IsExiting; }
    }

    /// <summary>
    /// Runs the whole scan and reports only through side effects: queued downloads, NOT FOUND
    /// markers, the reload flags and the two done flags. Every early return inside the try skips
    /// the closing of the services and leaves artworkScanDone and videoScanDone false. An exception
    /// is logged by the catch and still reaches the closing and both flags.
    /// </summary>
    private void RunArtworkScan()
    {
        // sources stays null unless the login succeeds; session is passed to Login in its default
        // state.
        DownloadClient.GameEntry[] sources = default;
        DownloadClient.DownloadSession session = default;
        DownloadClient client = null;
        bool artworkChanged = false;
        bool iconsDownloaded = false;
        bool hdVideos = false;
        try
        {
            // Raises the process's limit on concurrent HTTP connections per host to 25; a runtime
            // that refuses the setting is ignored.
            ServicePointManager.DefaultConnectionLimit = 25;
        }
        catch (Exception)
        {
        }
        try
        {
            // Adds TLS 1.2 to the allowed protocols with |, so those already allowed stay. A
            // runtime that lacks it throws, and the scan goes on without it.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
        catch (Exception)
        {
        }
        try
        {
            // Fresh lists for this scan; both done flags stay false from here until a scan that is
            // not cancelled ends.
            pendingArtwork = new ArrayList();
            pendingVideos = new ArrayList();
            artworkScanDone = false;
            videoScanDone = false;
            // Outside ArtworkScanMode, waits for the emulator loader. It polls every 50 ms until
            // the thread ends or LoadState reaches 3, and returns if the program closes meanwhile.
            // The single & evaluates both sides, so LaunchFlags is read even when there is no
            // thread.
            if (EmulatorRegistry.LoaderThread != null & !LaunchFlags.ArtworkScanMode)
            {
                while (EmulatorRegistry.LoaderThread.IsAlive)
                {
                    if (ScanCancelled)
                    {
                        return;
                    }
                    Thread.Sleep(50);
                    if (EmulatorRegistry.LoadState == 3)
                    {
                        break;
                    }
                }
            }
            // The EnableDownloadService setting (default "True") turns the whole scan off, except
            // in ArtworkScanMode, which scans regardless.
            if (!BoolParser.Parse(AppState.Settings.Read("EnableDownloadService", "True")) & !LaunchFlags.ArtworkScanMode)
            {
                return;
            }
            // Chooses between the video_hd and video kinds of the second phase.
            hdVideos = BoolParser.Parse(AppState.Settings.Read("EnableDownloadHDVideoes", "True"));
            // Credentials come from the LocalMachine registry key, "" when a value is missing.
            string userId = AppState.RegistryReader.ReadValue(RegistryHives.RegistryHive.LocalMachine, "software\\Download Service Utility", "userid", "").ToString();
            string password = AppState.RegistryReader.ReadValue(RegistryHives.RegistryHive.LocalMachine, "software\\Download Service Utility", "pass", "").ToString();
            client = new DownloadClient();
            bool loggedIn = false;
            // Login is tried only when both values are non-empty; the && stops before Login
            // otherwise. Without a login the first phase and the icon pass are skipped, but the
            // second phase still runs.
            if (StringCompare.Compare(userId, "", false) != 0 && StringCompare.Compare(password, "", false) != 0 && client.Login(session, userId, password, DownloadServiceKey))
            {
                loggedIn = true;
            }
            // A working copy of the emulator table. Every pass below reads and edits its Enabled
            // flags and folders, so an edit made by one pass holds for the later ones. The loops
            // index it up to 1005, so the table is expected to reach that bound.
            EmulatorRegistry.Emulator[] emulators = new EmulatorRegistry.Emulator[StringUtil.UpperBound(EmulatorRegistry.Emulators) + 1];
            EmulatorRegistry.Emulators.CopyTo(emulators, 0);
            int index = 0;
            // For slots 0 to 1000, a slot is turned off when it is off already or has a
            // LinkedEmulator, so in effect only linked slots change.
            do
            {
                if (!emulators[index].Enabled || StringCompare.Compare(emulators[index].LinkedEmulator, "", false) != 0)
                {
                    emulators[index].Enabled = false;
                }
                index++;
            }
            while (index <= 1000);
            // Slot 1002 is left out of every pass below; 1003 and 1004 keep their own flag.
            emulators[1002].Enabled = false;
            if (loggedIn)
            {
                sources = client.GetSources();
            }
            // MediaFolder is the root under which EnsureMediaFolder and ScanEmulatorVideos build
            // their folders.
            if (!FileUtil.DirectoryExists(ref AppState.MediaFolder))
            {
                StringUtil.CreateDirectory(AppState.MediaFolder);
            }
            bool downloaded = false;
            // A copy of the game list, with entries from index 1. An empty Description on games[1]
            // means there is no list, and every slot-0 step below checks that.
            GameList.GameEntry[] games = new GameList.GameEntry[StringUtil.UpperBound(GameList.Games) + 1];
            Array.Copy(GameList.Games, games, StringUtil.UpperBound(GameList.Games) + 1);
            // Stays -1 until a logged-in scan finds a source named mame. The icon pass after the
            // logged-in block tests it, so that pass also needs the login.
            int mameSource = -1;
            try
            {
                // Deletes the previous artwork log so this scan's status lines start a new file; a
                // failure is ignored.
                if (FileExists(AppState.LogFolder + "LogArtWorkDownload.txt"))
                {
                    FileHelper.DeleteFile(AppState.LogFolder + "LogArtWorkDownload.txt");
                }
            }
            catch (Exception)
            {
            }
            // With Daphne on, its six media folders are made under MediaFolder\DAPHNE where unset,
            // and slot 1000 of the copy is filled from them so the passes treat it like any slot.
            // Its VideoFolder is the snap folder, BoxFolder the marquee folder and CartFolder the
            // cabinet folder. That is where the box and CART passes put its marquee and cabinet
            // art.
            if (EmulatorRegistry.DaphneEnabled)
            {
                EnsureMediaFolder(ref EmulatorRegistry.DaphneSnapFolder, "DAPHNE", "SNAP");
                EnsureMediaFolder(ref EmulatorRegistry.DaphneTitleFolder, "DAPHNE", "TITLE");
                EnsureMediaFolder(ref EmulatorRegistry.DaphneLogoFolder, "DAPHNE", "LOGO");
                EnsureMediaFolder(ref EmulatorRegistry.DaphneMarqueeFolder, "DAPHNE", "MARQUEE");
                EnsureMediaFolder(ref EmulatorRegistry.DaphneManualFolder, "DAPHNE", "MANUAL");
                EnsureMediaFolder(ref EmulatorRegistry.DaphneCabinetFolder, "DAPHNE", "CABINET");
                emulators[1000].Enabled = true;
                emulators[1000].SnapFolder = EmulatorRegistry.DaphneSnapFolder;
                emulators[1000].VideoFolder = EmulatorRegistry.DaphneSnapFolder;
                emulators[1000].TitleFolder = EmulatorRegistry.DaphneTitleFolder;
                emulators[1000].BoxFolder = EmulatorRegistry.DaphneMarqueeFolder;
                emulators[1000].ManualFolder = EmulatorRegistry.DaphneManualFolder;
                emulators[1000].CartFolder = EmulatorRegistry.DaphneCabinetFolder;
                emulators[1000].LogoFolder = EmulatorRegistry.DaphneLogoFolder;
                emulators[1000].Background = BackgroundImages.Background;
                emulators[1000].BackgroundAlt = BackgroundImages.BackgroundAlt;
                emulators[1000].Name = "Daphne";
                emulators[1000].Title = "Daphne";
                emulators[1000].PlatformName = "Daphne";
                emulators[1000].MapFile = AppState.AppFolder + "\\DATA\\EMU_1000.map";
                // Grows the registry's cached game table to 1001 entries when its upper bound is
                // below 1000, so index 1000 exists.
                if (StringUtil.UpperBound(EmulatorRegistry.Games) < 1000)
                {
                    EmulatorRegistry.Games = (EmulatorRegistry.CachedEntry[])ArrayHelper.Resize(EmulatorRegistry.Games, new EmulatorRegistry.CachedEntry[1001]);
                }
            }
            if (loggedIn)
            {
                // An exception in the slot-0 setup or snap pass is dropped, so the emulator passes
                // still run.
                try
                {
                    // Slots 1002 to 1004 get the Windows platform name, which LookupKey's second
                    // step then matches against the sources.
                    emulators[1002].PlatformName = "Microsoft Windows";
                    emulators[1003].PlatformName = "Microsoft Windows";
                    emulators[1004].PlatformName = "Microsoft Windows";
                    // The Mame folders are made only with Mame on and a game list present.
                    if (!AppState.MameDisabled && StringCompare.Compare(games[1].Description, "", false) != 0)
                    {
                        EnsureMediaFolder(ref BackgroundImages.MameSnapFolder, "MAME", "SNAP");
                        EnsureMediaFolder(ref AppState.MameTitleFolder, "MAME", "TITLE");
                        EnsureMediaFolder(ref AppState.MameLogoFolder, "MAME", "LOGO");
                        EnsureMediaFolder(ref AppState.MameManualFolder, "MAME", "MANUAL");
                        EnsureMediaFolder(ref BackgroundImages.MameMarqueeFolder, "MAME", "MARQUEE");
                        EnsureMediaFolder(ref BackgroundImages.MameIconFolder, "MAME", "ICON");
                        EnsureMediaFolder(ref BackgroundImages.MameCabinetFolder, "MAME", "CABINET");
                        EnsureMediaFolder(ref BackgroundImages.MameVideoFolder, "MAME", "VIDEO");
                        // -1 when no source is named mame; every slot-0 pass needs a source.
                        mameSource = FindMameSource(sources);
                        if (mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0)
                        {
                            // Slot-0 snaps. checkParentAlt is true, so a parent with only a .jpg
                            // counts as having art; 5 is the floor compared with
                            // FileUtil.FreeSpace.
                            ScanMameMedia(client, games, BackgroundImages.MameSnapFolder, "Snaps", "snap", ".png", ".jpg", true, 5, Resources.DefaultStrings.Artwork, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                        }
                    }
                }
                catch (Exception)
                {
                }
                if (ScanCancelled)
                {
                    return;
                }
                AppState.Settings.Write("general", "downloadservicevideotype", 1);
                // Each ScanEmulators call returns true only when the scan is cancelled, and the
                // scan then stops without closing the services. The snap pass honours Hidden, so
                // hidden slots stay off in the copy for every later pass.
                if (ScanEmulators(client, sources, emulators, "snap", "snap", "Snaps", e => e.SnapFolder, ".png", ".jpg", ScanOptions.HonourHidden, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                if (ScanEmulators(client, sources, emulators, "snap", "snap", "Snaps", e => e.SnapFolder, ".png", ".jpg", ScanOptions.HonourHidden, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                if (mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && !AppState.MameDisabled)
                {
                    ScanMameMedia(client, games, AppState.MameTitleFolder, "Titles", "title", ".png", ".jpg", false, 5, Resources.DefaultStrings.Artwork, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                }
                // Logos use "logos" for every slot, Daphne included. With no options, a slot tries
                // alternate names unless it has SkipAlternateNames, and slot 1004 always does.
                if (ScanEmulators(client, sources, emulators, "logos", "logos", "LOGOs", e => e.LogoFolder, ".png", ".jpg", ScanOptions.None, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                if (ScanEmulators(client, sources, emulators, "title", "title", "Titles", e => e.TitleFolder, ".png", ".jpg", ScanOptions.None, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                if (mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && !AppState.MameDisabled)
                {
                    // .png is given as both extensions, so only a .png counts as present.
                    ScanMameMedia(client, games, AppState.MameLogoFolder, "LOGOs", "logos", ".png", ".png", false, 5, Resources.DefaultStrings.Artwork, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                }
                if (mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && !AppState.MameDisabled)
                {
                    ScanMameMedia(client, games, BackgroundImages.MameMarqueeFolder, "Marquees", "marquee", ".png", ".jpg", true, 5, Resources.DefaultStrings.Artwork, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                }
                // Box art. Slot 1000 asks for "marquee" instead and saves into its BoxFolder, the
                // Daphne marquee folder. AlternatesOutsideDaphneOnly keeps slot 1000 on primary
                // names.
                if (ScanEmulators(client, sources, emulators, "box", "marquee", "Boxes", e => e.BoxFolder, ".png", ".jpg", ScanOptions.AlternatesOutsideDaphneOnly, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                // Marquees. Slot 1000 is skipped, and a slot whose folder is short of space also
                // shows a message box besides the log line.
                if (ScanEmulators(client, sources, emulators, "marquee", "marquee", "Marquees", e => e.MarqueeFolder, ".png", ".jpg", ScanOptions.SkipDaphne | ScanOptions.AlternatesOutsideDaphneOnly | ScanOptions.WarnOnLowSpace, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                if (!AppState.MameDisabled && StringCompare.Compare(games[1].Description, "", false) != 0)
                {
                    // The source is looked up again. The slot-0 video pass runs only if that
                    // source offers video_MP4_HI_QUAL, and it uses 9 rather than 5 as its space
                    // floor.
                    mameSource = FindMameSource(sources);
                    if (mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && OffersMedia(sources[mameSource], "video_MP4_HI_QUAL"))
                    {
                        ScanMameMedia(client, games, BackgroundImages.MameVideoFolder, "Videos", "video_MP4_HI_QUAL", ".mp4", ".mp4", false, 9, Resources.DefaultStrings.Videos, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                    }
                }
                // Videos for slots 1 to 1005, which also make a video folder where a slot has
                // none.
                if (ScanEmulatorVideos(client, sources, emulators, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                // Cabinet art: CART for the slots and cabinet for 1000, saved to each CartFolder.
                if (ScanEmulators(client, sources, emulators, "CART", "cabinet", "CARTs", e => e.CartFolder, ".png", ".jpg", ScanOptions.AlternatesOutsideDaphneOnly, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                if (mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && !AppState.MameDisabled)
                {
                    ScanMameMedia(client, games, BackgroundImages.MameCabinetFolder, "CABINETs", "CABINET", ".png", ".png", false, 5, Resources.DefaultStrings.Artwork, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                }
                // Manuals, with BasicList, so LoadGameList gets false as its last argument; a .pdf
                // or a .jpg counts as present.
                if (ScanEmulators(client, sources, emulators, "manual", "manual", "manual", e => e.ManualFolder, ".pdf", ".jpg", ScanOptions.BasicList, ref downloaded, ref artworkChanged))
                {
                    return;
                }
                // Slot-0 manuals run only when the account's level is 1.
                if ((mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && !AppState.MameDisabled) & client.AccountLevel == 1)
                {
                    ScanMameMedia(client, games, AppState.MameManualFolder, "manual", "manual", ".pdf", ".pdf", false, 5, Resources.DefaultStrings.Artwork, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                }
                if ((mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && !AppState.MameDisabled) & client.AccountLevel == 1)
                {
                    ScanMameMedia(client, games, AppState.MameManualFolder, "manual", "manual", ".pdf", ".pdf", false, 5, Resources.DefaultStrings.Artwork, false, ref downloaded, ref artworkChanged, ref iconsDownloaded);
                }
            }
            // Icons. isIcon makes ScanMameMedia set IconCacheDirty and iconsDownloaded on a find.
            if (mameSource > -1 & StringCompare.Compare(games[1].Description, "", false) != 0 && !AppState.MameDisabled)
            {
                ScanMameMedia(client, games, BackgroundImages.MameIconFolder, "ICON", "ICON", ".ico", ".ico", false, 5, Resources.DefaultStrings.Artwork, true, ref downloaded, ref artworkChanged, ref iconsDownloaded);
            }
            // Second phase. Three ServiceClients are made and all are closed at the end, but only
            // mediaService is queried in this method.
            FileHelper.Log("GameEx Download Service");
            primaryService = new ServiceClient("", "");
            secondaryService = new ServiceClient("", "");
            mediaService = new ServiceClient("", "");
            // The fetcher keeps this phase's NOT FOUND markers (IsMarkedNotFound, MarkNotFound)
            // and picks a file from a service list (FindMatch).
            MediaFetcher fetcher = new MediaFetcher(false);
            string[] platforms = mediaService.GetPlatforms();
            // Runs only when the platform list has at least two entries, that is, an upper bound
            // above 0.
            if (StringUtil.UpperBound(platforms) > 0)
            {
                // Each entry is "type|type": the first is asked for by the emulator slots, the
                // second by slots 0 and 1000. Example: "cart|cabinet" makes slot 5 use its
                // CartFolder and slot 0 the Mame cabinet folder. The kinds are scanned in this
                // order, each over every slot before the next.
                ArrayList mediaKinds = new ArrayList();
                mediaKinds.Add("snap|snap");
                mediaKinds.Add("logo|logo");
                mediaKinds.Add("title|title");
                mediaKinds.Add("box|box");
                mediaKinds.Add("marquee|marquee");
                mediaKinds.Add("cart|cabinet");
                mediaKinds.Add("icon|icon");
                mediaKinds.Add("flyer|flyer");
                if (hdVideos)
                {
                    mediaKinds.Add("video_hd|video_hd");
                }
                else
                {
                    mediaKinds.Add("video|video");
                }
                mediaKinds.Add("cbz|cbz");
                foreach (object kindEntry in mediaKinds)
                {
                    string kindPair = ObjectText.ToText(kindEntry);
                    if (ScanCancelled)
                    {
                        break;
                    }
                    // The bound is taken from the registry table; the copy has the same length.
                    int lastEmulator = StringUtil.UpperBound(EmulatorRegistry.Emulators);
                    for (int current = 0; current <= lastEmulator; current++)
                    {
                        if (ScanCancelled)
                        {
                            break;
                        }
                        // A slot takes part when it is enabled in the copy, or when it is slot 0
                        // with Mame on and a game list; linked and hidden slots never do. Slot
                        // 1002, turned off above, is therefore out. The single & operators
                        // evaluate every operand.
                        if ((emulators[current].Enabled || (current == 0 & !AppState.MameDisabled & StringCompare.Compare(GameList.Games[1].Description, "", false) != 0)) & StringCompare.Compare(emulators[current].LinkedEmulator, "", false) == 0 & !emulators[current].Hidden)
                        {
                            string[] parts = StringUtil.Split(kindPair, "|");
                            string mediaType = parts[0];
                            string folder = "";
                            // Slots 0 and 1000 use the second name of the pair.
                            if (current == 0 | current == 1000)
                            {
                                mediaType = parts[1];
                            }
                            string extension = ".png";
                            string altExtension = ".jpg";
                            // Chooses the folder and the extensions a present file may have.
                            // PickFolder gives slot 0 the Mame folder and 1000 the Daphne one, and
                            // a "" folder leaves the slot out. So box is only for the other slots,
                            // flyer only for 0 and 1000, and icon only for 0. Cabinet, reached
                            // only by those two slots, has "" as its third choice because folder
                            // is still empty.
                            switch (mediaType)
                            {
                                case "snap":
                                    folder = PickFolder(current, BackgroundImages.MameSnapFolder, EmulatorRegistry.DaphneSnapFolder, emulators[current].SnapFolder);
                                    break;
                                case "title":
                                    folder = PickFolder(current, AppState.MameTitleFolder, EmulatorRegistry.DaphneTitleFolder, emulators[current].TitleFolder);
                                    break;
                                case "logo":
                                    folder = PickFolder(current, AppState.MameLogoFolder, EmulatorRegistry.DaphneLogoFolder, emulators[current].LogoFolder);
                                    break;
                                case "marquee":
                                    folder = PickFolder(current, BackgroundImages.MameMarqueeFolder, EmulatorRegistry.DaphneMarqueeFolder, emulators[current].MarqueeFolder);
                                    break;
                                case "flyer":
                                    folder = PickFolder(current, BackgroundImages.MameFlyerFolder, EmulatorRegistry.DaphneFlyerFolder, "");
                                    break;
                                case "cabinet":
                                    folder = PickFolder(current, BackgroundImages.MameCabinetFolder, EmulatorRegistry.DaphneCabinetFolder, folder);
                                    break;
                                case "cart":
                                    folder = emulators[current].CartFolder;
                                    break;
                                case "box":
                                    folder = PickFolder(current, "", "", emulators[current].BoxFolder);
                                    break;
                                case "video":
                                case "video_hd":
                                case "video_title":
                                case "video_title_hd":
                                    extension = ".mp4";
                                    altExtension = ".mp4";
                                    folder = PickFolder(current, BackgroundImages.MameVideoFolder, EmulatorRegistry.DaphneSnapFolder, emulators[current].VideoFolder);
                                    // A slot whose registry entry has HasUpscaledVideo gets no
                                    // plain video folder; the video_upscaled case sets that flag.
                                    if (EmulatorRegistry.Emulators[current].HasUpscaledVideo)
                                    {
                                        folder = "";
                                    }
                                    break;
                                case "video_vpx":
                                    extension = ".webm";
                                    altExtension = ".webm";
                                    folder = PickFolder(current, BackgroundImages.MameVideoFolder, EmulatorRegistry.DaphneSnapFolder, emulators[current].VideoFolder);
                                    break;
                                case "video_upscaled":
                                    EmulatorRegistry.Emulators[current].HasUpscaledVideo = true;
                                    extension = ".mp4";
                                    altExtension = ".mp4";
                                    folder = PickFolder(current, BackgroundImages.MameVideoFolder, EmulatorRegistry.DaphneSnapFolder, emulators[current].VideoFolder);
                                    break;
                                case "icon":
                                    extension = ".ico";
                                    altExtension = ".ico";
                                    folder = current == 0 ? BackgroundImages.MameIconFolder : "";
                                    break;
                                case "manual":
                                    extension = ".pdf";
                                    altExtension = ".cbr";
                                    folder = PickFolder(current, AppState.MameManualFolder, EmulatorRegistry.DaphneManualFolder, emulators[current].ManualFolder);
                                    break;
                                case "manual_cbz":
                                case "cbz":
                                    extension = ".cbz";
                                    altExtension = ".pdf";
                                    folder = PickFolder(current, AppState.MameManualFolder, EmulatorRegistry.DaphneManualFolder, emulators[current].ManualFolder);
                                    break;
                            }
                            if (StringCompare.Compare(folder, "", false) != 0)
                            {
                                string platform = "";
                                // The platform name as the media service knows it. It is fixed for
                                // 0 and 1000, matched by FindPlatformIndex otherwise, and forced
                                // to the Windows name for 1002 to 1004 whatever matched; "" leaves
                                // the slot out.
                                switch (current)
                                {
                                    case 0:
                                        platform = "mame";
                                        break;
                                    case 1000:
                                        platform = "daphne";
                                        break;
                                    default:
                                        int match = FindPlatformIndex(platforms, emulators[current]);
                                        if (match >= 0)
                                        {
                                            platform = platforms[match];
                                        }
                                        break;
                                }
                                if (current >= 1002 & current <= 1004)
                                {
                                    platform = "Microsoft Windows";
                                }
                                if (StringCompare.Compare(platform, "", false) != 0)
                                {
                                    MediaName[] items;
                                    // Slot 0 lists the game list's rom names from index 1,
                                    // stopping at the first empty rom and trimming the array. Roms
                                    // at 1 to 3 and an empty one at 4 leave 3 items. These items
                                    // get no AltName.
                                    if (current == 0)
                                    {
                                        items = new MediaName[StringUtil.UpperBound(games) + 1];
                                        int lastGame = StringUtil.UpperBound(games);
                                        for (int game = 1; game <= lastGame; game++)
                                        {
                                            if (StringCompare.Compare(games[game].Rom, "", false) == 0)
                                            {
                                                items = (MediaName[])ArrayHelper.Resize(items, new MediaName[game - 1]);
                                                break;
                                            }
                                            items[game - 1].Name = games[game].Rom;
                                        }
                                    }
                                    else
                                    {
                                        bool authorised = false;
                                        // Other slots read their map file, with rows from 1 ending
                                        // at the first empty name. Column 0 is the name; column 1,
                                        // the alternate, is kept only when the slot allows
                                        // alternates or is 1004.
                                        string[,] list = LoadGameList(emulators[current].MapFile, current, "", "", "", "", 0, false, true, false, ref authorised, true, true, false, emulators[current].IsPcCollection, false);
                                        items = new MediaName[StringUtil.UpperBound(list) + 1];
                                        int lastRow = StringUtil.UpperBound(list);
                                        for (int row = 1; row <= lastRow; row++)
                                        {
                                            if (StringCompare.Compare(list[row, 0], "", false) == 0)
                                            {
                                                items = (MediaName[])ArrayHelper.Resize(items, new MediaName[row - 1]);
                                                break;
                                            }
                                            items[row - 1].Name = list[row, 0];
                                            if (!emulators[current].SkipAlternateNames | current == 1004)
                                            {
                                                items[row - 1].AltName = list[row, 1];
                                            }
                                        }
                                    }
                                    // Needs at least one item, with a non-empty first name.
                                    if (StringUtil.UpperBound(items) >= 0 && StringCompare.Compare(items[0].Name, "", false) != 0)
                                    {
                                        // The kind is scanned only if the platform lists it among
                                        // its media types.
                                        string[] offeredTypes = mediaService.GetMediaTypes(platform);
                                        bool offered = false;
                                        for (int t = 0; t < offeredTypes.Length; t++)
                                        {
                                            if (StringCompare.Compare(mediaType, offeredTypes[t], false) == 0)
                                            {
                                                offered = true;
                                                break;
                                            }
                                        }
                                        // The lower-case mame becomes MAME after the type check,
                                        // so GetMediaTypes got mame while GetFiles and the status
                                        // lines get MAME.
                                        platform = StringUtil.Replace(platform, "mame", "MAME");
                                        if (ScanCancelled)
                                        {
                                            break;
                                        }
                                        // For PC collections, only kinds with a .mp4 extension are
                                        // scanned.
                                        if (offered & (StringCompare.Compare(extension, ".mp4", false) == 0 || !emulators[current].IsPcCollection) & StringCompare.Compare(folder, "", false) != 0)
                                        {
                                            // The service's files for this platform and kind;
                                            // FindMatch picks from this list for each game.
                                            string[] files = mediaService.GetFiles(platform, mediaType);
                                            if (StringUtil.UpperBound(files) >= 0)
                                            {
                                                bool started = false;
                                                FileHelper.Log("Scanning " + platform + " " + mediaType);
                                                int lastItem = StringUtil.UpperBound(items);
                                                for (int item = 0; item <= lastItem; item++)
                                                {
                                                    if (ScanCancelled)
                                                    {
                                                        break;
                                                    }
                                                    // target ends in a separator, and the paths below
                                                    // add another before the name; each path then has
                                                    // its backslashes replaced by
                                                    // FileHelper.PathSeparator.
                                                    string target = folder + "\\";
                                                    string file = items[item].Name;
                                                    // In ArtworkScanMode the status line appears at the
                                                    // first game, missing or not; otherwise it appears
                                                    // only when a first match is found.
                                                    if (!started & LaunchFlags.ArtworkScanMode)
                                                    {
                                                        try
                                                        {
                                                            ShowStatus(Resources.DefaultStrings.Downloading + " " + platform + " " + Resources.DefaultStrings.Artwork + ".", false);
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        started = true;
                                                    }
                                                    // The platform_video kinds are not checked game by
                                                    // game.
                                                    if (StringCompare.Compare(mediaType, "platform_video", false) != 0 & StringCompare.Compare(mediaType, "platform_video_vpx", false) != 0)
                                                    {
                                                        // A game is looked up only if it has no NOT FOUND
                                                        // marker, its name is at most 140 characters, and no
                                                        // file with either extension exists. Names over 140
                                                        // characters are never looked up.
                                                        if (!(fetcher.IsMarkedNotFound(StringUtil.Replace(target + "NOT FOUND\\" + Path.GetFileName(file) + ".notf", "\\", FileHelper.PathSeparator)) || StringUtil.Len(file) > 140) && !FileExists(StringUtil.Replace(target + "\\" + Path.GetFileName(file) + extension, "\\", FileHelper.PathSeparator)) & !FileExists(StringUtil.Replace(target + "\\" + Path.GetFileName(file) + altExtension, "\\", FileHelper.PathSeparator)))
                                                        {
                                                            // url is "" when the service list has no match for
                                                            // the name.
                                                            string url = fetcher.FindMatch(files, Path.GetFileName(file), platform, mediaType);
                                                            if (StringCompare.Compare(url, "", false) != 0)
                                                            {
                                                                if (!started)
                                                                {
                                                                    try
                                                                    {
                                                                        ShowStatus(Resources.DefaultStrings.Downloading + " " + platform + " " + Resources.DefaultStrings.Artwork + ".", false);
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                    }
                                                                    started = true;
                                                                }
                                                                // Saved under the game's name with the url's
                                                                // extension; iconsDownloaded is set only after a
                                                                // successful icon download.
                                                                if (DownloadMedia(platform, mediaType, url, target + "\\" + Path.GetFileName(file) + Path.GetExtension(url)))
                                                                {
                                                                    if (StringCompare.Compare(StringUtil.ToLower(mediaType), "icon", false) == 0)
                                                                    {
                                                                        iconsDownloaded = true;
                                                                    }
                                                                }
                                                            }
                                                            else if (StringCompare.Compare(items[item].AltName, "", false) != 0)
                                                            {
                                                                if (current == 0)
                                                                {
                                                                    file = FileUtil.CleanName(items[item].AltName);
                                                                }
                                                                if (!fetcher.IsMarkedNotFound(FileHelper.NormalizePath(StringUtil.Replace(target + "NOT FOUND\\" + Path.GetFileName(file) + ".notf", "\\", FileHelper.PathSeparator))) && !FileExists(StringUtil.Replace(target + "\\" + Path.GetFileName(file) + extension, "\\", FileHelper.PathSeparator)) & !FileExists(StringUtil.Replace(target + "\\" + Path.GetFileName(file) + altExtension, "\\", FileHelper.PathSeparator)))
                                                                {
                                                                    url = fetcher.FindMatch(files, Path.GetFileName(FileUtil.CleanName(items[item].AltName)), platform, mediaType);
                                                                    if (StringCompare.Compare(url, "", false) != 0)
                                                                    {
                                                                        // Of the platforms, only mame shows the status line
                                                                        // here when none was shown yet.
                                                                        if (StringCompare.Compare(StringUtil.ToLower(platform), "mame", false) == 0 && !started)
                                                                        {
                                                                            try
                                                                            {
                                                                                ShowStatus(Resources.DefaultStrings.Downloading + " " + platform + " " + Resources.DefaultStrings.Artwork + ".", false);
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }
                                                                            started = true;
                                                                        }
                                                                        // Here the icon flag is set whether or not
                                                                        // DownloadMedia succeeds.
                                                                        DownloadMedia(platform, mediaType, url, target + "\\" + Path.GetFileName(file) + Path.GetExtension(url));
                                                                        if (StringCompare.Compare(StringUtil.ToLower(mediaType), "icon", false) == 0)
                                                                        {
                                                                            iconsDownloaded = true;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Neither name matched; the marker keeps this name
                                                                        // out of later scans.
                                                                        fetcher.MarkNotFound(StringUtil.Replace(target, "\\", FileHelper.PathSeparator), Path.GetFileName(file));
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // No match and no alternate: the name is marked not
                                                                // found.
                                                                fetcher.MarkNotFound(StringUtil.Replace(target, "\\", FileHelper.PathSeparator), Path.GetFileName(file));
                                                            }
                                                        }
                                                    }
                                                }
                                                // started alone marks the artwork changed, so in
                                                // ArtworkScanMode a scanned kind counts even without
                                                // a download.
                                                if (started)
                                                {
                                                    artworkChanged = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any change sets every media reload flag, not only those of the kinds fetched.
            if (artworkChanged)
            {
                FileUtil.ReloadSnaps = true;
                FileUtil.ReloadTitles = true;
                FileUtil.ReloadLogos = true;
                FileUtil.ReloadBoxes = true;
                FileUtil.ReloadMarquees = true;
                FileUtil.ReloadVideos = true;
                FileUtil.ReloadManuals = true;
            }
            // A cancel at this point still returns before the done flags are set and the services
            // closed.
            if (ScanCancelled)
            {
                return;
            }
            artworkScanDone = true;
            videoScanDone = true;
            FileHelper.Log("Scan Complete");
            if (iconsDownloaded)
            {
                AppState.IconsUpdated = true;
            }
        }
        catch (Exception ex)
        {
            // The message and stack go to the log; the method then goes on to close the services
            // and set the done flags.
            FileHelper.Log(ex.Message + StringUtil.NewLine + ex.StackTrace);
        }
        // In ArtworkScanMode the services and client are left open. Otherwise each is closed, any
        // failure is ignored and its field is cleared.
        if (!LaunchFlags.ArtworkScanMode)
        {
            if (primaryService != null)
            {
                try
                {
                    primaryService.Close();
                }
                catch (Exception)
                {
                }
                primaryService = null;
            }
            if (secondaryService != null)
            {
                try
                {
                    secondaryService.Close();
                }
                catch (Exception)
                {
                }
                secondaryService = null;
            }
            if (mediaService != null)
            {
                try
                {
                    mediaService.Close();
                }
                catch (Exception)
                {
                }
                mediaService = null;
            }
            if (client != null)
            {
                try
                {
                    client.Close();
                }
                catch (Exception)
                {
                }
                client = null;
            }
        }
        // Reached after a full scan or a logged exception, never after an early return.
        artworkScanDone = true;
        videoScanDone = true;
    }

    /// <summary>
    /// Fills an unset media folder as MediaFolder\system\kind, making each missing level. A folder
    /// already set is left as it is, even if it does not exist. Example: ("MAME", "SNAP") with
    /// MediaFolder M gives M\MAME\SNAP.
    /// </summary>
    private static void EnsureMediaFolder(ref string folder, string system, string kind)
    {
        if (StringCompare.Compare(folder, "", false) != 0)
        {
            return;
        }
        folder = AppState.MediaFolder + "\\" + system;
        if (!FileUtil.DirectoryExists(ref folder))
        {
            StringUtil.CreateDirectory(folder);
        }
        folder += "\\" + kind;
        if (!FileUtil.DirectoryExists(ref folder))
        {
            StringUtil.CreateDirectory(folder);
        }
    }

    /// <summary>
    /// Slot 0 takes the Mame folder, slot 1000 the Daphne one, and every other slot its own.
    /// </summary>
    private static string PickFolder(int index, string mameFolder, string daphneFolder, string otherFolder)
    {
        switch (index)
        {
            case 0:
                return mameFolder;
            case 1000:
                return daphneFolder;
            default:
                return otherFolder;
        }
    }

    /// <summary>
    /// Looks up slot 0's games one by one for one kind, falling back to the parent rom. Games run
    /// from index 1 until the first empty Description. A game with a file under either extension,
    /// or with a NOT FOUND marker, is skipped. Otherwise the client is asked for the rom, and a
    /// find is queued as "url|||folder\rom.ext". downloaded, changed and iconsDownloaded are shared
    /// with the other passes, and any exception ends this pass only.
    /// </summary>
    private void ScanMameMedia(DownloadClient client, GameList.GameEntry[] games, string folder, string label, string mediaType, string extension, string altExtension, bool checkParentAlt, int minimumFreeSpace, string kind, bool isIcon, ref bool downloaded, ref bool changed, ref bool iconsDownloaded)
    {
        bool started = false;
        try
        {
            FileHelper.Log("Scanning MAME " + label);
            // Below the floor the kind is skipped with a log line; the floor is in
            // FileUtil.FreeSpace's units.
            if (FileUtil.FreeSpace(folder) < minimumFreeSpace)
            {
                FileHelper.Log("Not Enough Free Disk Space. Skipping");
            }
            else
            {
                string notFound = folder + "\\NOT FOUND\\";
                int last = StringUtil.UpperBound(games);
                for (int i = 1; i <= last; i++)
                {
                    if (ScanCancelled || StringCompare.Compare(games[i].Description, "", false) == 0)
                    {
                        break;
                    }
                    string rom = games[i].Rom;
                    string parent = games[i].Parent;
                    if (!FileExists(folder + "\\" + rom + extension) && !FileExists(folder + "\\" + rom + altExtension) && !CachedFileExists(notFound + rom + ".ntf"))
                    {
                        StepProgress(1);
                        if (!started)
                        {
                            try
                            {
                                ShowStatus(Resources.DefaultStrings.Downloading + " " + Resources.DefaultStrings.Mame + " " + kind + ".", false);
                            }
                            catch (Exception)
                            {
                            }
                            started = true;
                        }
                        // A missing rom is asked for from the "mame" source.
                        DownloadClient.DownloadResult result = client.Fetch(rom, mediaType, "mame");
                        if (result.Found)
                        {
                            downloaded = true;
                            QueueDownload(result.Url + "|||" + folder + "\\" + rom + "." + result.Extension);
                            if (isIcon)
                            {
                                AppState.IconCacheDirty = true;
                                iconsDownloaded = true;
                            }
                        }
                        else if (!CachedFileExists(notFound + parent + ".ntf") & !CachedFileExists(folder + "\\" + parent + extension) & !(checkParentAlt && CachedFileExists(folder + "\\" + parent + altExtension)))
                        {
                            // Without a find for the rom, the parent is asked for unless it has a
                            // marker or a file (with checkParentAlt, under either extension). Its
                            // art is saved under the parent's name.
                            result = client.Fetch(parent, mediaType, "mame");
                            if (result.Found)
                            {
                                downloaded = true;
                                QueueDownload(result.Url + "|||" + folder + "\\" + parent + "." + result.Extension);
                                if (isIcon)
                                {
                                    iconsDownloaded = true;
                                }
                            }
                            // A parent with no art gets its own marker, unless the fetch failed.
                            if (StringCompare.Compare(parent, "", false) != 0 && !result.Found & !result.Failed)
                            {
                                WriteNotFoundMarker(notFound + parent);
                            }
                        }
                        // result is the parent's whenever the parent was asked, so a rom whose
                        // parent was found gets no marker. Example: rom not found, parent found,
                        // so the parent's file is queued and nothing is marked. A failed fetch
                        // leaves no marker, and the game is asked for again on the next scan.
                        if (!result.Found && !result.Failed)
                        {
                            WriteNotFoundMarker(notFound + rom);
                        }
                    }
                }
            }
            // downloaded is shared across passes, so a find by an earlier pass also sets changed
            // once this pass has started.
            if (started && downloaded)
            {
                changed = true;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// One pass of one kind over slots 1 to 1005. A slot takes part when it is enabled in the copy,
    /// FindSourceIndex matches it to a source, that source offers the kind (daphneMediaType for
    /// slot 1000) and it is not a PC collection. Its game list then goes to DownloadMissingMedia
    /// with the folder that folderOf picks. Returns true only on a cancel and false after the last
    /// slot; an exception ends only the current slot.
    /// </summary>
    private bool ScanEmulators(DownloadClient client, DownloadClient.GameEntry[] sources, EmulatorRegistry.Emulator[] emulators, string mediaType, string daphneMediaType, string label, Func<EmulatorRegistry.Emulator, string> folderOf, string extension, string altExtension, ScanOptions options, ref bool downloaded, ref bool changed)
    {
        int index = 1;
        do
        {
            // SkipDaphne passes over slot 1000 entirely.
            if (!((options & ScanOptions.SkipDaphne) != 0 && index == 1000))
            {
                if (ScanCancelled)
                {
                    return true;
                }
                // HonourHidden turns hidden slots off in the shared copy, which keeps them off for
                // every later pass.
                if ((options & ScanOptions.HonourHidden) != 0 && emulators[index].Hidden)
                {
                    emulators[index].Enabled = false;
                }
                bool started = false;
                if (ScanCancelled)
                {
                    return true;
                }
                try
                {
                    if (emulators[index].Enabled)
                    {
                        int source = FindSourceIndex(sources, emulators[index]);
                        if (source > -1)
                        {
                            string type = index == 1000 ? daphneMediaType : mediaType;
                            if (OffersMedia(sources[source], type) & !emulators[index].IsPcCollection)
                            {
                                bool authorised = false;
                                // BasicList makes the last argument false.
                                string[,] list = LoadGameList(emulators[index].MapFile, index, "", "", "", "", 0, false, true, false, ref authorised, true, true, false, emulators[index].IsPcCollection, (options & ScanOptions.BasicList) == 0);
                                string folder = folderOf(emulators[index]);
                                FileHelper.Log("Scanning " + emulators[index].PlatformName + " " + label);
                                // Below 5 the slot is skipped; WarnOnLowSpace adds a message box.
                                if (FileUtil.FreeSpace(folder) < 5)
                                {
                                    FileHelper.Log("Not Enough Free Disk Space. Skipping");
                                    if ((options & ScanOptions.WarnOnLowSpace) != 0)
                                    {
                                        StringUtil.MsgBox("skipping", 0, null);
                                    }
                                }
                                else
                                {
                                    // With AlternatesOutsideDaphneOnly, a slot tries alternates
                                    // unless it has SkipAlternateNames or is 1000. Otherwise it
                                    // tries them unless it has SkipAlternateNames, and slot 1004
                                    // always does. Example: slot 1004 with SkipAlternateNames gets
                                    // false in the first form and true in the second.
                                    bool useAltNames = (options & ScanOptions.AlternatesOutsideDaphneOnly) != 0
                                        ? !emulators[index].SkipAlternateNames & index != 1000
                                        : !emulators[index].SkipAlternateNames | index == 1004;
                                    // DownloadMissingMedia returns true only on a cancel, which
                                    // ends the pass at once.
                                    if (DownloadMissingMedia(client, list, folder, extension, altExtension, type, sources[source].Name, Resources.DefaultStrings.Artwork, useAltNames, ref started, ref downloaded))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                // started is per slot while downloaded is shared, so changed follows any earlier
                // download once this slot has shown its status.
                if (started && downloaded)
                {
                    changed = true;
                }
            }
            index++;
        }
        while (index <= 1005);
        return false;
    }

    /// <summary>
    /// The video pass over slots 1 to 1005. It works like ScanEmulators but has no options and no
    /// PC-collection check, and it prefers the high-quality MP4 kind. Returns true only on a
    /// cancel.
    /// </summary>
    private bool ScanEmulatorVideos(DownloadClient client, DownloadClient.GameEntry[] sources, EmulatorRegistry.Emulator[] emulators, ref bool downloaded, ref bool changed)
    {
        int index = 1;
        do
        {
            bool started = false;
            if (ScanCancelled)
            {
                return true;
            }
            try
            {
                if (emulators[index].Enabled)
                {
                    int source = FindSourceIndex(sources, emulators[index]);
                    if (source > -1)
                    {
                        string platformName = emulators[index].PlatformName;
                        // A slot without a video folder gets MediaFolder\PlatformName\VIDEO, each
                        // level made where missing, and keeps it in the copy. This happens before
                        // the source is asked whether it offers video at all.
                        if (StringCompare.Compare(emulators[index].VideoFolder, "", false) == 0)
                        {
                            emulators[index].VideoFolder = AppState.MediaFolder;
                            if (!FileUtil.DirectoryExists(ref AppState.MediaFolder))
                            {
                                StringUtil.CreateDirectory(AppState.MediaFolder);
                            }
                            emulators[index].VideoFolder = emulators[index].VideoFolder + "\\" + platformName;
                            if (!FileUtil.DirectoryExists(ref emulators[index].VideoFolder))
                            {
                                StringUtil.CreateDirectory(emulators[index].VideoFolder);
                            }
                            emulators[index].VideoFolder = emulators[index].VideoFolder + "\\VIDEO";
                            if (!FileUtil.DirectoryExists(ref emulators[index].VideoFolder))
                            {
                                StringUtil.CreateDirectory(emulators[index].VideoFolder);
                            }
                        }
                        bool highQuality = OffersMedia(sources[source], "video_MP4_HI_QUAL");
                        bool authorised = false;
                        string[,] list = LoadGameList(emulators[index].MapFile, index, "", "", "", "", 0, false, true, false, ref authorised, true, true, false, emulators[index].IsPcCollection, true);
                        string videoType = null;
                        // video_MP4_HI_QUAL when offered, else video_MP4, else the slot is
                        // skipped; a present file may be .mp4 or .m4v.
                        if (highQuality && StringCompare.Compare(emulators[index].VideoFolder, "", false) != 0)
                        {
                            videoType = "video_MP4_HI_QUAL";
                        }
                        else if (OffersMedia(sources[source], "video_MP4") && StringCompare.Compare(emulators[index].VideoFolder, "", false) != 0)
                        {
                            videoType = "video_MP4";
                        }
                        if (videoType != null)
                        {
                            FileHelper.Log("Scanning " + emulators[index].PlatformName + " Videos");
                            // Below 5 free the slot is skipped.
                            if (FileUtil.FreeSpace(emulators[index].VideoFolder) < 5)
                            {
                                FileHelper.Log("Not Enough Free Disk Space. Skipping");
                            }
                            else if (DownloadMissingMedia(client, list, emulators[index].VideoFolder, ".mp4", ".m4v", videoType, sources[source].Name, Resources.DefaultStrings.Videos, !emulators[index].SkipAlternateNames | index == 1004, ref started, ref downloaded))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            if (started && downloaded)
            {
                changed = true;
            }
            index++;
        }
        while (index <= 1005);
        return false;
    }

    /// <summary>
    /// Walks a LoadGameList table for one kind and folder, with rows from 1 until the first empty
    /// name. A name with a file under either extension, or with a NOT FOUND marker, is skipped.
    /// Otherwise the client is asked under the source's name, then, with useAltNames, under column
    /// 1 ("" when null). A find is queued as "url|||folder\name.ext", always under the primary
    /// name. A miss that did not fail writes a marker; a failed fetch writes none, so the name is
    /// asked for again on the next scan. Returns true only on a cancel.
    /// </summary>
    private bool DownloadMissingMedia(DownloadClient client, string[,] list, string folder, string extension, string altExtension, string mediaType, string sourceName, string kind, bool useAltNames, ref bool started, ref bool downloaded)
    {
        int last = StringUtil.UpperBound(list);
        for (int row = 1; row <= last; row++)
        {
            string name = list[row, 0];
            if (StringCompare.Compare(name, "", false) == 0)
            {
                break;
            }
            if (!FileExists(folder + "\\" + name + extension) && !FileExists(folder + "\\" + name + altExtension) && !CachedFileExists(folder + "\\NOT FOUND\\" + name + ".ntf"))
            {
                // Cancellation is checked only for names that need a lookup.
                if (ScanCancelled)
                {
                    return true;
                }
                StepProgress(1);
                // The status line is shown once per slot, at its first missing name; started tells
                // the caller that this slot looked something up.
                if (!started)
                {
                    try
                    {
                        ShowStatus(Resources.DefaultStrings.Downloading + " " + sourceName + " " + kind, false);
                    }
                    catch (Exception)
                    {
                    }
                    started = true;
                }
                DownloadClient.DownloadResult result = client.Fetch(name, mediaType, sourceName);
                if (result.Found)
                {
                    downloaded = true;
                    QueueDownload(result.Url + "|||" + folder + "\\" + name + "." + result.Extension);
                }
                else if (useAltNames)
                {
                    result = client.Fetch(list[row, 1] ?? "", mediaType, sourceName);
                    if (result.Found)
                    {
                        downloaded = true;
                        QueueDownload(result.Url + "|||" + folder + "\\" + name + "." + result.Extension);
                    }
                    else if (!result.Failed)
                    {
                        WriteNotFoundMarker(folder + "\\NOT FOUND\\" + name);
                    }
                }
                else if (!result.Failed)
                {
                    WriteNotFoundMarker(folder + "\\NOT FOUND\\" + name);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when any of the source's media types equals mediaType once both are lower-cased; for
    /// example video_mp4_hi_qual matches video_MP4_HI_QUAL. Every entry is read.
    /// </summary>
    private static bool OffersMedia(DownloadClient.GameEntry source, string mediaType)
    {
        bool offered = false;
        int last = StringUtil.UpperBound(source.MediaTypes);
        for (int i = 0; i <= last; i++)
        {
            if (StringCompare.Compare(StringUtil.ToLower(source.MediaTypes[i].Name), StringUtil.ToLower(mediaType), false) == 0)
            {
                offered = true;
            }
        }
        return offered;
    }

    /// <summary>
    /// Index of the first source whose lower-cased name is mame; -1 when there is none.
    /// </summary>
    private static int FindMameSource(DownloadClient.GameEntry[] sources)
    {
        int last = StringUtil.UpperBound(sources);
        for (int i = 0; i <= last; i++)
        {
            if (StringCompare.Compare(StringUtil.ToLower(sources[i].Name), "mame", false) == 0)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Drops everything up to the first "]" and trims, so "[Tag] Some System" gives "Some System";
    /// text without "]" is only trimmed.
    /// </summary>
    private static string StripTag(string text)
    {
        text = StringUtil.Trim(text);
        if (StringUtil.InStr(text, "]") > 0)
        {
            text = StringUtil.Trim(StringUtil.Mid(text, StringUtil.InStr(text, "]") + 1));
        }
        return text;
    }

    /// <summary>
    /// Drops the first word when a space follows it, so "Super System" gives "System". A leading
    /// space at position 1, or no space at all, leaves the text as it is.
    /// </summary>
    private static string DropFirstWord(string text)
    {
        if (StringUtil.InStr(text, " ") > 1)
        {
            text = StringUtil.Trim(StringUtil.Mid(text, StringUtil.InStr(text, " ") + 1));
        }
        return text;
    }

    /// <summary>
    /// Lower-cases and removes hyphens and spaces: "Game-Box Two" gives "gameboxtwo".
    /// </summary>
    private static string Compact(string text)
    {
        return StringUtil.ToLower(StringUtil.Replace(StringUtil.Replace(text, "-", ""), " ", ""));
    }

    /// <summary>
    /// Like Compact, but underscores go too: "Game_Box-Two" gives "gameboxtwo".
    /// </summary>
    private static string Normalize(string text)
    {
        return StringUtil.ToLower(StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(text, " ", ""), "-", ""), "_", ""));
    }

    /// <summary>
    /// The five names tried in order: Platform, PlatformName and Name with any tag removed, then
    /// PlatformName and Name without their first word.
    /// </summary>
    private static string LookupKey(EmulatorRegistry.Emulator emulator, int step)
    {
        switch (step)
        {
            case 0:
                return StripTag(emulator.Platform);
            case 1:
                return StripTag(emulator.PlatformName);
            case 2:
                return StripTag(emulator.Name);
            case 3:
                return DropFirstWord(StripTag(emulator.PlatformName));
            default:
                return DropFirstWord(StripTag(emulator.Name));
        }
    }

    /// <summary>
    /// Matches a slot to a download source in three stages, and the first hit wins. Stage 1 tries
    /// each LookupKey step in turn against every source name, ignoring case. Stage 2, if Name is
    /// longer than 6 characters, looks for its compacted, untagged form inside each compacted
    /// source name. Stage 3, if Name contains mame, takes a source whose compacted name is mame.
    /// Example: Name "Super System Deluxe" finds a source "super-system deluxe" at stage 2, as
    /// "supersystemdeluxe".
    /// </summary>
    private static int FindSourceIndex(DownloadClient.GameEntry[] sources, EmulatorRegistry.Emulator emulator)
    {
        int found = -1;
        for (int step = 0; found < 0 && step <= 4; step++)
        {
            string key = LookupKey(emulator, step);
            int last = StringUtil.UpperBound(sources);
            for (int i = 0; i <= last; i++)
            {
                if (StringCompare.Compare(StringUtil.ToLower(sources[i].Name), StringUtil.ToLower(key), false) == 0)
                {
                    found = i;
                    break;
                }
            }
        }
        if (found < 0)
        {
            string name = StringUtil.Trim(emulator.Name);
            if (StringUtil.Len(name) > 6)
            {
                string key = Compact(StripTag(name));
                int last = StringUtil.UpperBound(sources);
                for (int i = 0; i <= last; i++)
                {
                    if (StringUtil.InStr(Compact(sources[i].Name), key) > 0)
                    {
                        found = i;
                        break;
                    }
                }
            }
        }
        if (found < 0)
        {
            string name = StringUtil.Trim(emulator.Name);
            if (StringUtil.InStr(StringUtil.ToLower(name), "mame") > 0)
            {
                int last = StringUtil.UpperBound(sources);
                for (int i = 0; i <= last; i++)
                {
                    if (StringCompare.Compare(Compact(sources[i].Name), "mame", false) == 0)
                    {
                        found = i;
                        break;
                    }
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Matches a slot to a media-service platform in four stages, and the first hit wins. Stage 1
    /// compares the five LookupKey steps exactly after lower-casing; stage 2 compares them after
    /// Normalize on both sides; stage 3 runs MatchPartial on each normalized step. Last, if Name
    /// contains mame, a platform containing mame is taken. Example: PlatformName "Game Box_2" and
    /// platform "game-box 2" meet at stage 2 as "gamebox2".
    /// </summary>
    private static int FindPlatformIndex(string[] platforms, EmulatorRegistry.Emulator emulator)
    {
        int found = -1;
        for (int step = 0; found < 0 && step <= 4; step++)
        {
            string key = LookupKey(emulator, step);
            int last = StringUtil.UpperBound(platforms);
            for (int i = 0; i <= last; i++)
            {
                if (StringCompare.Compare(StringUtil.ToLower(platforms[i]), StringUtil.ToLower(key), false) == 0)
                {
                    found = i;
                    break;
                }
            }
        }
        for (int step = 0; found < 0 && step <= 4; step++)
        {
            string key = Normalize(LookupKey(emulator, step));
            int last = StringUtil.UpperBound(platforms);
            for (int i = 0; i <= last; i++)
            {
                if (StringCompare.Compare(Normalize(platforms[i]), key, false) == 0)
                {
                    found = i;
                    break;
                }
            }
        }
        for (int step = 0; found < 0 && step <= 4; step++)
        {
            found = MatchPartial(platforms, Normalize(LookupKey(emulator, step)));
        }
        if (found < 0)
        {
            string name = StringUtil.Trim(emulator.Name);
            if (StringUtil.InStr(StringUtil.ToLower(name), "mame") > 0)
            {
                found = MatchPartial(platforms, "mame");
            }
        }
        return found;
    }

    /// <summary>
    /// Returns the first platform whose normalized name contains key or is contained in it; -1 when
    /// none does. Example: key "gamebox" finds "Game Box Advance" as "gameboxadvance".
    /// </summary>
    private static int MatchPartial(string[] platforms, string key)
    {
        int last = StringUtil.UpperBound(platforms);
        for (int i = 0; i <= last; i++)
        {
            string name = Normalize(platforms[i]);
            if (StringUtil.InStr(StringUtil.ToLower(name), key) > 0 || StringUtil.InStr(StringUtil.ToLower(key), StringUtil.ToLower(name)) > 0)
            {
                return i;
            }
        }
        return -1;
    }
}
