/// <summary>
/// The text table: every caption the front-end shows. The readable names hold the defaults the code gives
/// them (MainForm.ApplyLanguageText, which fills them from CONFIG\\LANGUAGES\\<Language>.ini [TEXT], or from the
/// main ini when Language is empty). The A build reads it as Resources.DefaultStrings, the B build as
/// AppConfig2.ConfigValues. An obfuscated name of either build whose caption is known from its use is
/// another name of that readable member; the others are declared as they are used.
/// </summary>
internal sealed class Resources
{
    /// <summary>
    /// Every member is static, and the class is neither static nor sealed, which lets
    /// AppConfig2.ConfigValues derive from it. Deriving shares these statics rather than copying
    /// them, so ConfigValues.Items and DefaultStrings.Items are one storage location. The
    /// initializers run when the class is first used, so every caption holds its default before any
    /// outside code can read or assign it.
    /// </summary>
    internal class DefaultStrings
    {
        /// <summary>
        /// HighestRatedList and HighestRatedStart are independent fields, aliased further down as
        /// bzv and b. A List caption and its Start caption can therefore hold different texts, and
        /// writing one never changes the other.
        /// </summary>
        public static string HighestRatedList = "Rated";
        public static string HighestRatedStart = "Highest Rated";
        public static string RateThisGame = "Rate this game";
        public static string RateThisTitle = "Rate";
        /// <summary>
        /// OnlineMostPlayed and OnlineFavorites are the fields behind the aliases c and d. A write
        /// through DefaultStrings.c or ConfigValues.c ends up here and replaces this default.
        /// </summary>
        public static string OnlineMostPlayed = "Live - Most Played";
        public static string OnlineFavorites = "Live - Favorites";
        /// <summary>
        /// NetworkError, InvalidLogin and SubscriptionRequired have no alias in either class, so
        /// these names are the only way to read or replace them.
        /// </summary>
        public static string NetworkError = "Network Error";
        public static string InvalidLogin = "Invalid Username or Password";
        public static string SubscriptionRequired = "Subscription required";
        /// <summary>
        /// Weather, TV and Movies are aliased as co, ko and kn. The next seven are aliased by
        /// single letters that do not follow their order: Titles is j, Actors g, Year h, Directors
        /// i, Genres k, Collections l and Ratings m. Each of these properties returns the string of
        /// its field.
        /// </summary>
        public static string Weather = "Weather";
        public static string TV = "TV";
        public static string Titles = "Titles";
        public static string Movies = "Movies";
        public static string Actors = "Actors";
        public static string Year = "Year";
        public static string Directors = "Directors";
        public static string Genres = "Genres";
        public static string Collections = "Collections";
        public static string Ratings = "Ratings";
        /// <summary>
        /// Cast, Director and Collection are separate fields with no alias. Replacing the plural
        /// captions Actors, Directors or Collections leaves these singular ones at their defaults.
        /// </summary>
        public static string Cast = "Cast";
        public static string Director = "Director";
        public static string Collection = "Collection";
        /// <summary>
        /// Downloading is the field behind v. SearchNetFlix and ByActor have no alias.
        /// </summary>
        public static string SearchNetFlix = "Search NetFlix";
        public static string ByActor = "By Actor";
        public static string Downloading = "Downloading";
        /// <summary>
        /// Of these store sections only Steam has aliases: w for SteamList and x for SteamStart.
        /// The GOG, Uplay, Epic and ArcadePC List and Start captions can be reached only by these
        /// names.
        /// </summary>
        public static string SteamList = "Steam";
        public static string SteamStart = "Steam Games";
        public static string GogList = "GOG";
        public static string GogStart = "GOG Games";
        public static string UplayList = "Uplay";
        public static string UplayStart = "Uplay Games";
        public static string EpicList = "Epic";
        public static string EpicStart = "Epic Games";
        public static string ArcadePCList = "ArcadePC";
        public static string ArcadePCStart = "ArcadePC Games";
        /// <summary>
        /// Download is the field behind ah, the last alias declared in DefaultStrings. Banner and
        /// Seeking have none.
        /// </summary>
        public static string Banner = "Banner";
        public static string Seeking = "Seeking";
        public static string Download = "Download";
        /// <summary>
        /// TouchHelp1 to TouchHelp4 map to q, r, s and t in the same order, so TouchHelp3 and s are
        /// one value. Each text already ends in its own period.
        /// </summary>
        public static string TouchHelp1 = "To exit game continuously tap top left of screen.";
        public static string TouchHelp2 = "Continuously tap bottom right for credits and top right to start.";
        public static string TouchHelp3 = "Controls are located bottom and middle of screen.";
        public static string TouchHelp4 = "Control is located at bottom of screen.";
        public static string GameExArcadeList = "Arcade";
        public static string GameExArcadeStart = "GameEx Arcade";
        /// <summary>
        /// LoadingDatabases, LoadingSettings and PleaseWait have no alias and no closing
        /// punctuation. HtmlPleaseWait ends in one period and UpdatingPleaseWait in six. Each is
        /// its own field, so setting one leaves the others unchanged.
        /// </summary>
        public static string LoadingDatabases = "Loading databases";
        public static string LoadingSettings = "Loading settings";
        public static string PleaseWait = "Please wait";
        /// <summary>
        /// RippingCD and ScanningFiles get their aliases, ak and al, only in ConfigValues. Through
        /// DefaultStrings they have no short name, and ScanningFolders has none in either class.
        /// </summary>
        public static string RippingCD = "Ripping CD";
        public static string ScanningFiles = "Scanning files";
        public static string ScanningFolders = "Scanning folders";
        public static string AddedToQueue = "Added to queue";
        public static string FavoriteAdded = "Favorite added";
        public static string FavoriteRemoved = "Favorite removed";
        public static string ItemRemoved = "Item removed";
        public static string ListUpdated = "List updated";
        /// <summary>
        /// NetPlayCancelled and NetPlayRequested, aliased as aw and ax, are separate from
        /// CancelNetPlay and RequestNetPlay further down. Those are other fields with other
        /// defaults.
        /// </summary>
        public static string NetPlayCancelled = "NetPlay cancelled";
        public static string NetPlayRequested = "NetPlay requested";
        public static string NextTrack = "Next track";
        /// <summary>
        /// StatusPause and StatusPlay, aliased as av and au, are separate from Paused and Play.
        /// StatusPlay and Play start with the same text, yet setting Play leaves StatusPlay
        /// unchanged. StatusPause starts as Pause, not Paused.
        /// </summary>
        public static string StatusPause = "Pause";
        public static string StatusPlay = "Play";
        public static string PreviousTrack = "Previous track";
        public static string Next = "Next";
        public static string Now = "Now";
        /// <summary>
        /// NoItems has a short name only through ConfigValues.kt. Its surrounding dashes and spaces
        /// are part of the stored text, like the dashes in the other not-found captions.
        /// </summary>
        public static string NoItems = "- NO ITEMS FOUND -";
        /// <summary>
        /// MenuMore reads More, while the More field further down reads "More.." and is aliased as
        /// ks. They are two fields, so writing ks never changes MenuMore.
        /// </summary>
        public static string MenuMore = "More";
        /// <summary>
        /// AllGamesStart and AllGamesList share a default but are two fields, aliased as bk and bl.
        /// The EBookViewer, MediaPlayer, Search, Jukebox, Karaoke, Favorites, Playstation and
        /// Videos pairs split the same way, so replacing one half of a pair leaves the other half
        /// at its default.
        /// </summary>
        public static string AllGamesStart = "All Games";
        public static string AllGamesList = "All Games";
        public static string NotAvailable = "Not Available";
        /// <summary>
        /// HiScore holds High Score. HiScores, declared empty near the end, is a different field,
        /// so filling one does not fill the other.
        /// </summary>
        public static string HiScore = "High Score";
        public static string OtherSystems = "Other Systems";
        public static string Biography = "Biography";
        /// <summary>
        /// MenuView, MenuBack, MenuExit and MenuHome are aliased as bq, br, bp and bs. MenuExit and
        /// ListControl both start as Exit but are separate fields.
        /// </summary>
        public static string MenuView = "Change View";
        public static string MenuBack = "Back";
        public static string MenuExit = "Exit";
        public static string MenuHome = "Home";
        public static string GetLyrics = "Get Lyrics";
        public static string NoEbooksFound = "- NO EBOOKS FOUND-";
        public static string ToggleDisplayMode = "Toggle display mode";
        /// <summary>
        /// Items is the field behind cg, the first alias declared in this class. Refresh has no
        /// alias.
        /// </summary>
        public static string Items = "Items";
        public static string Refresh = "Refresh";
        public static string NoMediaFound = "- NO MEDIA FOUND-";
        public static string EBookViewerStart = "eBooks";
        public static string EBookViewerList = "eBooks";
        /// <summary>
        /// SearchTitle is aliased as ca. SearchTitle2 has no alias.
        /// </summary>
        public static string SearchTitle = "Enter criteria then select menu";
        public static string SearchTitle2 = "Move up to release cursor";
        public static string MediaPlayerStart = "Library";
        public static string MediaPlayerList = "Library";
        /// <summary>
        /// InsertCD ends at its colon with no space, as do LaunchingGame, Playing, Demo,
        /// Recommended and Series. About2 instead keeps a space after its colon. The stored texts
        /// keep these endings exactly, and a replacement keeps whatever ending it is given.
        /// </summary>
        public static string InsertCD = "Insert CD:";
        /// <summary>
        /// GameManual, Statistics and MCEExport are aliased as cm, cq and cu. Commands has none.
        /// </summary>
        public static string GameManual = "Manual";
        public static string Commands = "Commands";
        public static string Statistics = "Statistics";
        public static string MCEExport = "Export To MCE";
        /// <summary>
        /// Of the four search captions, only SearchGames has an alias, cs.
        /// </summary>
        public static string SearchGames = "Search Games";
        public static string SearchStart = "Search";
        public static string SearchList = "Search";
        public static string SearchMedia = "Search Media";
        public static string SearchYouTube = "Search YouTube";
        public static string SearchMusic = "Search Music";
        public static string PlayStation = "Play Station";
        /// <summary>
        /// DVDOnDiskStart and DVDOnDiskList start with different texts and are aliased as cv and
        /// cw.
        /// </summary>
        public static string DVDOnDiskStart = "DVD's on Hard Disk";
        public static string DVDOnDiskList = "DVD's";
        /// <summary>
        /// The (Change) suffix of KaraokeModeOneClick and KaraokeModeQueue is part of the stored
        /// caption; nothing in this table adds it. None of the Karaoke captions from
        /// KaraokeAllSongs to KaraokeStartMenu has an alias.
        /// </summary>
        public static string KaraokeAllSongs = "All Songs";
        public static string KaraokeModeOneClick = "Instant Play (Change)";
        public static string KaraokeModeQueue = "Queue Songs (Change)";
        public static string KaraokePlaylist = "View/Edit Playlist";
        public static string KaraokeStartMenu = "Start Karaoke";
        /// <summary>
        /// ViewPlaylist is aliased as db, but only in ConfigValues. RipDVD, RipCD, RipThisCD and
        /// CantRip have no alias.
        /// </summary>
        public static string RipDVD = "Rip DVD";
        public static string ViewPlaylist = "View Playlist";
        public static string RipCD = "RipCd";
        public static string RipThisCD = "Rip This CD Now";
        public static string CantRip = "- No CD, Invalid CD, or no CDDB data -";
        /// <summary>
        /// None of the By captions from ByAlbum to ByYear has an alias in either class.
        /// </summary>
        public static string ByAlbum = "By Album";
        public static string ByArtist = "By Artist";
        public static string ByGenre = "By Genre";
        public static string ByArtistAlbum = "By Artist/Album";
        /// <summary>
        /// About2 ends with a space after its colon, so text placed right after it in the same
        /// string stays separated from it. A replacement text without that space loses the gap.
        /// </summary>
        public static string About1 = "Windows Emulator Front End and HTPC";
        public static string About2 = "Written By: ";
        public static string About3 = "For Latest Version, please visit:";
        public static string ByCategory = "By Category";
        public static string ByPublisher = "By Publisher";
        public static string ByDeveloper = "By Developer";
        public static string ByName = "By Name";
        public static string BySystem = "By System";
        public static string ByTitle = "By Title";
        public static string ByYear = "By Year";
        /// <summary>
        /// RecordVideo is aliased as gm here, and CreateSnaps as gn in ConfigValues. SelectPlaylist
        /// and GetMetaData have no alias.
        /// </summary>
        public static string SelectPlaylist = "Select Playlist";
        public static string RecordVideo = "Record Video";
        public static string CreateSnaps = "Create Snaps";
        public static string GetMetaData = "Get MetaData";
        /// <summary>
        /// [EMULATOR] here and in CannotCreateSnaps2, [MINUTES] in CreateSnaps4 and [KEY] in
        /// ViewControlsKey are literal bracketed tokens stored as part of the text. Nothing in this
        /// table fills them in.
        /// </summary>
        public static string CreateSnaps1 = "You are about to create snap shots or videos for every game in the [EMULATOR] Games List.";
        /// <summary>
        /// CreateSnaps1 to CreateSnaps4, 7 and 8 get their texts here. CreateSnaps5 and
        /// CreateSnaps6 appear only near the end, with empty defaults. None of the eight numbered
        /// fields has an alias.
        /// </summary>
        public static string CreateSnaps2 = "You should be aware this is a lengthy process, and your emulator config must be good and able to launch games in the list full screen.";
        public static string CreateSnaps3 = "With your current settings it is estimated that it will take at least:";
        public static string CreateSnaps4 = "[MINUTES] Minutes to complete this process if you use a 20 second pause between snaps.";
        public static string CreateSnaps7 = "To exit this process once run HOLD down ESCAPE.";
        public static string CreateSnaps8 = "Do you want to proceed?";
        /// <summary>
        /// ExitProgram is aliased as fw. IsUpdatingList and HtmlPleaseWait have none.
        /// </summary>
        public static string ExitProgram = "Exit GameEx";
        public static string IsUpdatingList = "GameEx is updating the MAME game list:";
        public static string HtmlPleaseWait = "Please Wait.";
        public static string JukeboxList = "JukeBox";
        public static string JukeboxStart = "JukeBox";
        /// <summary>
        /// StartKaraoke, KaraokeStartMenu and KaraokeStart are three fields with three different
        /// texts. Only KaraokeStart (fr) and KaraokeList (fs) have aliases, and the Jukebox pair
        /// has fp and fq.
        /// </summary>
        public static string StartKaraoke = "Start Karaoke Player";
        public static string KaraokeList = "Karaoke";
        public static string KaraokeStart = "Karaoke";
        public static string LaunchingGame = "Launching Game:";
        /// <summary>
        /// LaserdiscList and LaserdiscStart are aliased as fu and ft.
        /// </summary>
        public static string LaserdiscList = "Laserdisc";
        public static string LaserdiscStart = "Laserdisc Games";
        /// <summary>
        /// LogOff and LogOffUser start with the same text but are separate fields, aliased as fx
        /// and fy.
        /// </summary>
        public static string LogOff = "Log Off";
        public static string LogOffUser = "Log Off";
        /// <summary>
        /// FavoritesList and FavoritesStart are aliased as dw and dv.
        /// </summary>
        public static string FavoritesList = "Favorites";
        public static string FavoritesStart = "Favorites";
        /// <summary>
        /// Each MAME List and Start pair from here to MameVectorStart has an alias on both sides,
        /// with one exception: MameModel3List has only its own name. MameModel3Start is ep.
        /// MameAllList's alias, dt, is declared apart from the other List aliases.
        /// </summary>
        public static string MameVerticalList = "Vertical";
        public static string MameVerticalStart = "MAME Vertical Games";
        public static string MameHorizontalList = "Horizontal";
        public static string MameHorizontalStart = "MAME Horizontal Games";
        public static string MameChdList = "CHD";
        public static string MameChdStart = "MAME CHD Games";
        public static string MameMawsList = "Live - MAWS";
        public static string MameMawsStart = "Live - MAWS Hall Of Fame";
        public static string MameGameExList = "Live - GameEx";
        public static string MameGameExStart = "Live - GameEx Favorites";
        public static string MameNotPlayedList = "Not Played";
        public static string MameNotPlayedStart = "MAME Not Played";
        public static string AutoUpdate1 = "New GameEx Version.";
        public static string AutoUpdate2 = "Update?";
        public static string MameAllList = "MAME Games";
        public static string MameAllStart = "All MAME Games";
        public static string MameCpsList = "CPS Games";
        public static string MameCpsStart = "CPS Games";
        public static string MameAtariList = "Atari Games";
        public static string MameAtariStart = "Atari Games";
        public static string MameGunList = "Lightgun";
        public static string MameGunStart = "Lightgun Games";
        public static string Mame2SimList = "2 Players";
        public static string Mame2SimStart = "2 Player Simultaneous";
        public static string Mame4SimList = "4 Players";
        public static string Mame4SimStart = "4 Player Simultaneous";
        public static string MameTrackballList = "Trackball";
        public static string MameTrackballStart = "Trackball Games";
        public static string MameSpinnerList = "Spinner";
        public static string MameSpinnerStart = "Spinner Games";
        public static string MameModel2List = "Model 2";
        public static string MameModel2Start = "Sega Model 2 Games";
        public static string MameModel3List = "Model 3";
        public static string MameModel3Start = "Sega Model 3 Games";
        public static string MameGoldenList = "Golden";
        public static string MameGoldenStart = "Golden ERA of Arcade";
        public static string MameNeoList = "Neo-Geo";
        public static string MameNeoStart = "Neo-Geo Games";
        public static string MameMultiList = "MAME Multiplay";
        public static string MameMultiStart = "MAME Multiplayer Games";
        public static string MameVectorList = "MAME Vector";
        public static string MameVectorStart = "MAME Vector Games";
        /// <summary>
        /// Of has no alias and no surrounding spaces in its text.
        /// </summary>
        public static string Of = "of";
        public static string PlaystationList = "Playstation";
        public static string PlaystationStart = "Playstation";
        /// <summary>
        /// Shutdown, Restart, Standby and Hibernate are aliased as gb, gc, fz and ga, and Start has
        /// none. UpdateList is fv, while UpdatingList and UpdatingPleaseWait have no alias.
        /// </summary>
        public static string Shutdown = "Turn Off System";
        public static string Restart = "Restart System";
        public static string Standby = "Stand By System";
        public static string Hibernate = "Hibernate System";
        public static string Start = "Start..";
        public static string UpdateList = "Update List";
        public static string UpdatingList = "Updating Game List:";
        public static string UpdatingPleaseWait = "Please Wait......";
        public static string VideosList = "Videos";
        public static string VideosStart = "Videos";
        /// <summary>
        /// PlayThisGame, PlayThisGameOtherVersion, ResumeGame and ExitGame are aliased as hf, hg,
        /// hh and hi. InGame has none.
        /// </summary>
        public static string PlayThisGame = "Play This Game";
        public static string PlayThisGameOtherVersion = "Play With Other Version";
        public static string ResumeGame = "Resume Game";
        public static string ExitGame = "Exit Game";
        public static string InGame = "In Game";
        public static string Recommended = "Recommended Games:";
        public static string Series = "Games in Series:";
        /// <summary>
        /// Title, aliased as hk, is a separate field from Titles, aliased as j, so the two texts
        /// never change together. PCB and Artwork have no alias.
        /// </summary>
        public static string Title = "Title";
        public static string PCB = "PCB";
        public static string Artwork = "Artwork";
        /// <summary>
        /// Flyer holds the plural text Flyers and is aliased as hl. Cabinet, Panel and Marquee are
        /// hm, hn and ho. Box, GameMusic, TVAdvert, Cartridge and Cabinet3d have no alias.
        /// </summary>
        public static string Flyer = "Flyers";
        public static string Cabinet = "Cabinet";
        public static string Panel = "Panel";
        public static string Box = "Box";
        public static string GameMusic = "Game Music";
        public static string TVAdvert = "TV Advert";
        public static string Cartridge = "Cartridge";
        public static string Marquee = "Marquee";
        public static string Cabinet3d = "3D Cabinet";
        /// <summary>
        /// FavoritesAdd has three names: itself, hq, and AddFavorite in ConfigValues.
        /// FavoritesRemove likewise has hr and RemoveFavorite. A write through any of the three
        /// lands in the same field.
        /// </summary>
        public static string FavoritesAdd = "Add To Favorites";
        public static string FavoritesRemove = "Remove From Favorites";
        /// <summary>
        /// NoGamesFound and NoVideosFound are aliased as hs and hw. The other not-found captions in
        /// this group have no alias.
        /// </summary>
        public static string NoGamesFound = "- No Games Found -";
        public static string NoMusicFound = "- No Music Found -";
        public static string NoVideosFound = "- No Videos Found -";
        public static string NoArtistsFound = "- No Artists Found -";
        public static string NoAlbumsFound = "- No Albums Found -";
        public static string NoGenresFound = "- No Genres Found -";
        public static string CannotCreateSnaps1 = "Cannot Create Snaps";
        public static string CannotCreateSnaps2 = "Emulator '[EMULATOR]' Does not have a valid Snap path, so Snaps cannot be MeCreated. Setup a valid snap path in the configuration and try again.";
        public static string ViewControls = "View Controls";
        public static string Instructions = "Instructions";
        public static string ViewControlsKey = "Press '[KEY]' to view in game.";
        /// <summary>
        /// PlayLastGame is io. AllMusic, ClearCurrentPlaylist and ShufflePlaylist are aliased only
        /// in ConfigValues, as jm, jn and jo. ViewSlideShow has no alias.
        /// </summary>
        public static string PlayLastGame = "Last MAME Game";
        public static string AllMusic = "All Music";
        public static string ClearCurrentPlaylist = "Clear Current Playlist";
        public static string ShufflePlaylist = "Shuffle Current Playlist";
        public static string ViewSlideShow = "View Slideshow";
        /// <summary>
        /// Pictures and Radio are ig and ih. NoPicturesFound is reached as NoPicturesText only
        /// through ConfigValues, and NoStationsFound has no alias.
        /// </summary>
        public static string Pictures = "Pictures";
        public static string Radio = "Radio";
        public static string NoPicturesFound = "- NO PICTURES FOUND -";
        public static string NoStationsFound = "- NO STATIONS FOUND -";
        /// <summary>
        /// ClearAndQueueAll and AddAndQueueAll are aliased as jp and jq, in ConfigValues only.
        /// </summary>
        public static string ClearAndQueueAll = "Clear and Queue All";
        public static string AddAndQueueAll = "Add all to Queue";
        /// <summary>
        /// PlayDVD is ii. PlayBluRay and ResumeDVD have no alias.
        /// </summary>
        public static string PlayDVD = "Play DVD";
        public static string PlayBluRay = "Play Blu Ray";
        public static string ResumeDVD = "Resume DVD";
        /// <summary>
        /// Playing and Demo are ip and iq. Both end at a colon without a space.
        /// </summary>
        public static string Playing = "Playing:";
        public static string Demo = "Demo:";
        public static string MameOriginal = "MAME Original Games";
        public static string MameOriginalList = "Originals";
        public static string MameAdult = "MAME Adult Games";
        public static string MameAdultList = "Adult";
        /// <summary>
        /// RandomGame is aliased as iv.
        /// </summary>
        public static string RandomGame = "Play Random Game";
        /// <summary>
        /// StartControl, StartEmu, StartMame, StartMedia and StartApps are iy, ix, iw, ja and iz.
        /// ListControl, ListEmu, ListMame, ListApps and ListMedia are jd, jc, jb, je and jr.
        /// </summary>
        public static string StartControl = "Exit/Shutdown";
        public static string StartEmu = "Emulated Games";
        public static string StartMame = "MAME";
        public static string StartMedia = "Multimedia";
        public static string StartApps = "More Games & Programs";
        public static string ListControl = "Exit";
        public static string ListEmu = "Games";
        public static string ListMame = "MAME";
        public static string ListApps = "Games & Apps";
        /// <summary>
        /// TimesPlayed is jf. LastPlayed, LastPlayedList and LastPlayedStart all start as "Last
        /// Played" but are three fields, aliased as jg, kx and ky, so each must be set on its own.
        /// </summary>
        public static string TimesPlayed = "Times Played";
        public static string LastPlayed = "Last Played";
        /// <summary>
        /// DeleteFavorites is aliased as jh. Chapter and Aspect have none.
        /// </summary>
        public static string DeleteFavorites = "Delete Favorites";
        public static string ListMedia = "Media";
        public static string Chapter = "Chapter";
        public static string Aspect = "Aspect";
        /// <summary>
        /// The Aspect fields are declared out of numeric order: 0, 4, 5, 3a, 3b, 1a, 1b, 2. Each is
        /// an independent field, so their order here has no effect on their values.
        /// </summary>
        public static string Aspect0 = "Original Aspect - Not Zoomed";
        public static string Aspect4 = "Widescreen on 4:3 - Stretched";
        public static string Aspect5 = "Fill Screen";
        public static string Aspect3a = "Widescreen to 4:3 - Zoomed";
        public static string Aspect3b = "Letterbox to Widescreen - Zoomed";
        public static string Aspect1a = "Widescreen to 4:3 - Shrunk";
        public static string Aspect1b = "4:3 to Widescreen - Stretched";
        public static string Aspect2 = "Original Aspect - Zoomed";
        public static string Paused = "Paused";
        public static string Stopped = "Stopped";
        public static string Play = "Play";
        /// <summary>
        /// PlayVideo is kf. ResumeVideo, RestartVideo and VideoQueue have no alias, and
        /// VideoQueue's text is Play All rather than anything naming a queue.
        /// </summary>
        public static string PlayVideo = "Play Video";
        public static string ResumeVideo = "Resume Video";
        public static string RestartVideo = "Restart Video";
        public static string VideoQueue = "Play All";
        /// <summary>
        /// News and YouTube are kj and kl. NoNewsFound is reached as kk only through ConfigValues.
        /// </summary>
        public static string News = "News";
        public static string YouTube = "YouTube";
        public static string NoNewsFound = "- NO NEWS FOUND -";
        /// <summary>
        /// Visualize and SelectVisualize have aliases only in ConfigValues, kq and kr.
        /// </summary>
        public static string Visualize = "Visualize";
        public static string SelectVisualize = "Select Visualization";
        /// <summary>
        /// PlayCD and OpenMedia have no alias. More is ks.
        /// </summary>
        public static string PlayCD = "Play CD";
        public static string More = "More..";
        public static string OpenMedia = "Open Media";
        /// <summary>
        /// MostPlayed and MostPlayedList start with the same text but are separate fields, aliased
        /// as kw and kz.
        /// </summary>
        public static string MostPlayed = "Most Played";
        public static string LastPlayedList = "Last Played";
        public static string LastPlayedStart = "Last Played";
        public static string MostPlayedList = "Most Played";
        public static string VariousArtists = "Various Artists";
        /// <summary>
        /// ConfirmDialog1, ConfirmDialog2 and RemoveGame are aliased as lb, lc and ld.
        /// </summary>
        public static string ConfirmDialog1 = "Select to confirm";
        public static string ConfirmDialog2 = "Back to cancel";
        public static string RemoveGame = "Remove Game?";
        /// <summary>
        /// NetworkDrive is the only drive caption with an alias, lh. ConfigValues declares further
        /// empty drive fields, such as LocalDiskLabel and CdDriveLabel, that are independent of
        /// these.
        /// </summary>
        public static string LocalDisk = "Local Disk";
        public static string SystemDisk = "System Disk";
        public static string CDDVD = "CD/DVD Drive";
        public static string NetworkDrive = "Network Drive";
        public static string RamDisk = "Ram Disk";
        public static string FloppyDisk = "Floppy Disk";
        public static string RemovableDisk = "Removable Disk";
        /// <summary>
        /// UpdateGameList is lm. QueueAllRandom has no alias.
        /// </summary>
        public static string UpdateGameList = "Update List?";
        public static string QueueAllRandom = "Play Randomly";
        /// <summary>
        /// ThemePickerList and ThemePickerStart are di and dj, and StartScreenSaver, whose text is
        /// its own name, is dk.
        /// </summary>
        public static string ThemePickerList = "Theme Picker";
        public static string ThemePickerStart = "Themes";
        public static string StartScreenSaver = "StartScreenSaver";
        /// <summary>
        /// Of the NetPlay captions, only NetPlayList has an alias, bi.
        /// </summary>
        public static string RequestNetPlay = "Request NetPlay";
        public static string CancelNetPlay = "Cancel NetPlay Request";
        public static string MameNetPlayStart = "MAME NetPlay";
        public static string NetPlayList = "NetPlay";
        public static string Accept = "Accept";
        public static string NetFlix = "NetFlix";
        /// <summary>
        /// CreateSnaps5 and CreateSnaps6 start empty rather than null. String members such as
        /// Length can therefore be used on them before anything assigns them.
        /// </summary>
        public static string CreateSnaps5 = "";
        public static string CreateSnaps6 = "";
        /// <summary>
        /// From here on, a property with a get and set pair stores nothing of its own: it reads and
        /// writes the named field. Setting ConfigValues.cg to some text makes DefaultStrings.Items
        /// return that same text. A property cannot be passed as a ref or out argument, so only the
        /// field name can be used that way.
        /// </summary>
        public static string cg { get => Items; set => Items = value; }
        public static string hs { get => NoGamesFound; set => NoGamesFound = value; }
        public static string ks { get => More; set => More = value; }
        public static string br { get => MenuBack; set => MenuBack = value; }
        public static string bs { get => MenuHome; set => MenuHome = value; }
        public static string bp { get => MenuExit; set => MenuExit = value; }
        public static string fu { get => LaserdiscList; set => LaserdiscList = value; }
        public static string hq { get => FavoritesAdd; set => FavoritesAdd = value; }
        public static string io { get => PlayLastGame; set => PlayLastGame = value; }
        public static string dt { get => MameAllList; set => MameAllList = value; }
        public static string lb { get => ConfirmDialog1; set => ConfirmDialog1 = value; }
        public static string lc { get => ConfirmDialog2; set => ConfirmDialog2 = value; }
        public static string hf { get => PlayThisGame; set => PlayThisGame = value; }
        public static string hr { get => FavoritesRemove; set => FavoritesRemove = value; }
        public static string bq { get => MenuView; set => MenuView = value; }
        public static string dv { get => FavoritesStart; set => FavoritesStart = value; }
        public static string kw { get => MostPlayed; set => MostPlayed = value; }
        public static string ky { get => LastPlayedStart; set => LastPlayedStart = value; }
        public static string kl { get => YouTube; set => YouTube = value; }
        public static string ar { get => FavoriteRemoved; set => FavoriteRemoved = value; }
        public static string bv { get => SearchList; set => SearchList = value; }
        public static string dw { get => FavoritesList; set => FavoritesList = value; }
        public static string fq { get => JukeboxList; set => JukeboxList = value; }
        public static string cd { get => MediaPlayerList; set => MediaPlayerList = value; }
        public static string fs { get => KaraokeList; set => KaraokeList = value; }
        public static string kz { get => MostPlayedList; set => MostPlayedList = value; }
        public static string hw { get => NoVideosFound; set => NoVideosFound = value; }
        /// <summary>
        /// PlayText, Loading and Videos are plain fields, not aliases, and start empty. Videos is
        /// independent of VideosList and VideosStart.
        /// </summary>
        public static string PlayText = "";
        public static string au { get => StatusPlay; set => StatusPlay = value; }
        public static string av { get => StatusPause; set => StatusPause = value; }
        public static string Loading = "";
        public static string Videos = "";
        public static string iw { get => StartMame; set => StartMame = value; }
        public static string fv { get => UpdateList; set => UpdateList = value; }
        public static string iv { get => RandomGame; set => RandomGame = value; }
        public static string fw { get => ExitProgram; set => ExitProgram = value; }
        public static string gb { get => Shutdown; set => Shutdown = value; }
        public static string ig { get => Pictures; set => Pictures = value; }
        public static string ih { get => Radio; set => Radio = value; }
        public static string at { get => ItemRemoved; set => ItemRemoved = value; }
        public static string ld { get => RemoveGame; set => RemoveGame = value; }
        public static string aw { get => NetPlayCancelled; set => NetPlayCancelled = value; }
        public static string ax { get => NetPlayRequested; set => NetPlayRequested = value; }
        /// <summary>
        /// e and du are fields, not aliases. They start empty rather than null, and a value written
        /// to them is shared with no other name.
        /// </summary>
        public static string e = "";
        public static string du = "";
        public static string kj { get => News; set => News = value; }
        public static string bi { get => NetPlayList; set => NetPlayList = value; }
        public static string bl { get => AllGamesList; set => AllGamesList = value; }
        public static string bzv { get => HighestRatedList; set => HighestRatedList = value; }
        /// <summary>
        /// dr, hu, fk, fj and li below are, like e and du, plain fields with empty defaults,
        /// declared among the aliases.
        /// </summary>
        public static string dr = "";
        public static string jb { get => ListMame; set => ListMame = value; }
        public static string jc { get => ListEmu; set => ListEmu = value; }
        public static string jr { get => ListMedia; set => ListMedia = value; }
        public static string je { get => ListApps; set => ListApps = value; }
        public static string jd { get => ListControl; set => ListControl = value; }
        public static string hu = "";
        public static string kf { get => PlayVideo; set => PlayVideo = value; }
        /// <summary>
        /// These single-letter properties map to Titles, Actors, Directors, Genres, Year,
        /// Collections and Ratings as j, g, i, k, h, l and m. The order here differs from the
        /// fields' own order.
        /// </summary>
        public static string j { get => Titles; set => Titles = value; }
        public static string g { get => Actors; set => Actors = value; }
        public static string i { get => Directors; set => Directors = value; }
        public static string k { get => Genres; set => Genres = value; }
        public static string h { get => Year; set => Year = value; }
        public static string l { get => Collections; set => Collections = value; }
        public static string m { get => Ratings; set => Ratings = value; }
        public static string lh { get => NetworkDrive; set => NetworkDrive = value; }
        public static string ay { get => AddedToQueue; set => AddedToQueue = value; }
        public static string @as { get => FavoriteAdded; set => FavoriteAdded = value; }
        public static string hh { get => ResumeGame; set => ResumeGame = value; }
        public static string hi { get => ExitGame; set => ExitGame = value; }
        public static string gm { get => RecordVideo; set => RecordVideo = value; }
        public static string hk { get => Title; set => Title = value; }
        public static string hm { get => Cabinet; set => Cabinet = value; }
        public static string hl { get => Flyer; set => Flyer = value; }
        public static string ho { get => Marquee; set => Marquee = value; }
        public static string hn { get => Panel; set => Panel = value; }
        public static string cm { get => GameManual; set => GameManual = value; }
        /// <summary>
        /// f is the alias of RateThisGame. RateThisTitle has no alias.
        /// </summary>
        public static string f { get => RateThisGame; set => RateThisGame = value; }
        public static string jf { get => TimesPlayed; set => TimesPlayed = value; }
        public static string jg { get => LastPlayed; set => LastPlayed = value; }
        /// <summary>
        /// MameMode, ControlsHelpText, MenuHelpText, UnknownTitle and UnknownTitleAlt are plain
        /// fields with empty defaults. None of them points at a caption above.
        /// </summary>
        public static string MameMode = "";
        public static string ControlsHelpText = "";
        public static string MenuHelpText = "";
        public static string UnknownTitle = "";
        public static string UnknownTitleAlt = "";
        public static string hg { get => PlayThisGameOtherVersion; set => PlayThisGameOtherVersion = value; }
        public static string ip { get => Playing; set => Playing = value; }
        public static string iq { get => Demo; set => Demo = value; }
        public static string q { get => TouchHelp1; set => TouchHelp1 = value; }
        public static string r { get => TouchHelp2; set => TouchHelp2 = value; }
        public static string s { get => TouchHelp3; set => TouchHelp3 = value; }
        public static string t { get => TouchHelp4; set => TouchHelp4 = value; }
        public static string x { get => SteamStart; set => SteamStart = value; }
        public static string w { get => SteamList; set => SteamList = value; }
        /// <summary>
        /// AudioOnText, AudioOffText and NoGamesText are plain fields with empty defaults.
        /// NoGamesText is independent of NoGamesFound, whose alias is hs.
        /// </summary>
        public static string AudioOnText = "";
        public static string AudioOffText = "";
        public static string NoGamesText = "";
        public static string bb = "";
        /// <summary>
        /// Inside DefaultStrings and ConfigValues, the simple name GameList means this string
        /// field, not the GameList class. Code written there has to use global::GameList to reach
        /// the class.
        /// </summary>
        public static string GameList = "";
        public static string HiScores = "";
        public static string Mame = "";
        /// <summary>
        /// SearchGames is cs. The block that follows gives the MAME Start captions their aliases,
        /// from ds for MameAllStart to ep for MameModel3Start.
        /// </summary>
        public static string cs { get => SearchGames; set => SearchGames = value; }
        public static string ds { get => MameAllStart; set => MameAllStart = value; }
        public static string ir { get => MameOriginal; set => MameOriginal = value; }
        public static string it { get => MameAdult; set => MameAdult = value; }
        public static string ev { get => MameMultiStart; set => MameMultiStart = value; }
        public static string ec { get => Mame2SimStart; set => Mame2SimStart = value; }
        public static string ee { get => Mame4SimStart; set => Mame4SimStart = value; }
        public static string dx { get => MameVectorStart; set => MameVectorStart = value; }
        public static string ff { get => MameNotPlayedStart; set => MameNotPlayedStart = value; }
        public static string fd { get => MameChdStart; set => MameChdStart = value; }
        public static string fb { get => MameHorizontalStart; set => MameHorizontalStart = value; }
        public static string fh { get => MameVerticalStart; set => MameVerticalStart = value; }
        public static string ex { get => MameMawsStart; set => MameMawsStart = value; }
        public static string ez { get => MameGameExStart; set => MameGameExStart = value; }
        public static string et { get => MameNeoStart; set => MameNeoStart = value; }
        public static string dz { get => MameCpsStart; set => MameCpsStart = value; }
        public static string ef { get => MameAtariStart; set => MameAtariStart = value; }
        public static string eh { get => MameGunStart; set => MameGunStart = value; }
        public static string ej { get => MameTrackballStart; set => MameTrackballStart = value; }
        public static string el { get => MameSpinnerStart; set => MameSpinnerStart = value; }
        public static string er { get => MameGoldenStart; set => MameGoldenStart = value; }
        public static string fk = "";
        public static string en { get => MameModel2Start; set => MameModel2Start = value; }
        public static string ep { get => MameModel3Start; set => MameModel3Start = value; }
        /// <summary>
        /// StartEmu is ix and LaserdiscStart is ft, declared here apart from their partners in the
        /// grouped alias blocks.
        /// </summary>
        public static string ix { get => StartEmu; set => StartEmu = value; }
        public static string ft { get => LaserdiscStart; set => LaserdiscStart = value; }
        /// <summary>
        /// b, d and c map to HighestRatedStart, OnlineFavorites and OnlineMostPlayed in that order,
        /// so c and d do not follow the fields' declaration order.
        /// </summary>
        public static string b { get => HighestRatedStart; set => HighestRatedStart = value; }
        public static string d { get => OnlineFavorites; set => OnlineFavorites = value; }
        public static string c { get => OnlineMostPlayed; set => OnlineMostPlayed = value; }
        public static string bk { get => AllGamesStart; set => AllGamesStart = value; }
        public static string jh { get => DeleteFavorites; set => DeleteFavorites = value; }
        public static string bu { get => SearchStart; set => SearchStart = value; }
        public static string ja { get => StartMedia; set => StartMedia = value; }
        public static string fp { get => JukeboxStart; set => JukeboxStart = value; }
        public static string fr { get => KaraokeStart; set => KaraokeStart = value; }
        public static string fl { get => VideosStart; set => VideosStart = value; }
        public static string kn { get => Movies; set => Movies = value; }
        public static string ko { get => TV; set => TV = value; }
        public static string cv { get => DVDOnDiskStart; set => DVDOnDiskStart = value; }
        public static string cc { get => MediaPlayerStart; set => MediaPlayerStart = value; }
        public static string ii { get => PlayDVD; set => PlayDVD = value; }
        public static string ce { get => EBookViewerStart; set => EBookViewerStart = value; }
        public static string iz { get => StartApps; set => StartApps = value; }
        public static string dj { get => ThemePickerStart; set => ThemePickerStart = value; }
        public static string cq { get => Statistics; set => Statistics = value; }
        public static string co { get => Weather; set => Weather = value; }
        public static string dk { get => StartScreenSaver; set => StartScreenSaver = value; }
        public static string cu { get => MCEExport; set => MCEExport = value; }
        public static string iy { get => StartControl; set => StartControl = value; }
        public static string fy { get => LogOffUser; set => LogOffUser = value; }
        public static string fx { get => LogOff; set => LogOff = value; }
        public static string fz { get => Standby; set => Standby = value; }
        public static string ga { get => Hibernate; set => Hibernate = value; }
        public static string gc { get => Restart; set => Restart = value; }
        /// <summary>
        /// ey and fa are the MAWS and GameEx List captions. The List aliases then continue from ew
        /// to fi, apart from fj, which is an empty field of its own.
        /// </summary>
        public static string ey { get => MameMawsList; set => MameMawsList = value; }
        public static string fa { get => MameGameExList; set => MameGameExList = value; }
        public static string fn { get => AutoUpdate1; set => AutoUpdate1 = value; }
        public static string fo { get => AutoUpdate2; set => AutoUpdate2 = value; }
        public static string ew { get => MameMultiList; set => MameMultiList = value; }
        public static string eb { get => Mame2SimList; set => Mame2SimList = value; }
        public static string ed { get => Mame4SimList; set => Mame4SimList = value; }
        public static string fj = "";
        public static string di { get => ThemePickerList; set => ThemePickerList = value; }
        public static string cf { get => EBookViewerList; set => EBookViewerList = value; }
        public static string cw { get => DVDOnDiskList; set => DVDOnDiskList = value; }
        public static string dy { get => MameVectorList; set => MameVectorList = value; }
        public static string @is { get => MameOriginalList; set => MameOriginalList = value; }
        public static string iu { get => MameAdultList; set => MameAdultList = value; }
        public static string eu { get => MameNeoList; set => MameNeoList = value; }
        public static string ea { get => MameCpsList; set => MameCpsList = value; }
        public static string es { get => MameGoldenList; set => MameGoldenList = value; }
        public static string eg { get => MameAtariList; set => MameAtariList = value; }
        public static string ei { get => MameGunList; set => MameGunList = value; }
        public static string ek { get => MameTrackballList; set => MameTrackballList = value; }
        public static string em { get => MameSpinnerList; set => MameSpinnerList = value; }
        public static string eo { get => MameModel2List; set => MameModel2List = value; }
        public static string fc { get => MameHorizontalList; set => MameHorizontalList = value; }
        public static string fe { get => MameChdList; set => MameChdList = value; }
        public static string fg { get => MameNotPlayedList; set => MameNotPlayedList = value; }
        public static string fi { get => MameVerticalList; set => MameVerticalList = value; }
        public static string fm { get => VideosList; set => VideosList = value; }
        public static string kx { get => LastPlayedList; set => LastPlayedList = value; }
        public static string li = "";
        public static string v { get => Downloading; set => Downloading = value; }
        public static string ca { get => SearchTitle; set => SearchTitle = value; }
        public static string lm { get => UpdateGameList; set => UpdateGameList = value; }
        /// <summary>
        /// The last alias in DefaultStrings. Download has no other short name.
        /// </summary>
        public static string ah { get => Download; set => Download = value; }
    }
    /// <summary>
    /// bzu is created once, when Resources is first used, and shared by reference. A value set in
    /// bzu.dl is seen by every later reader.
    /// </summary>
    public static BzuInfo bzu = new BzuInfo();
    public class BzuInfo
    {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string dl = "";
    }
}

/// <summary>
/// A sealed class with only static members. Its nested ConfigValues adds names on top of
/// Resources.DefaultStrings.
/// </summary>
internal sealed class AppConfig2
{
    /// <summary>
    /// LanguageName starts empty. This class does nothing else with it.
    /// </summary>
    public static string LanguageName = "";
    /// <summary>
    /// SetupWizardFile starts empty and is not used anywhere in this class.
    /// </summary>
    public static string SetupWizardFile = "";
    /// <summary>The B build's name of Resources.DefaultStrings; only the B build's own letters are declared here.</summary>
    internal sealed class ConfigValues : Resources.DefaultStrings
    {
        /// <summary>
        /// None of the names ConfigValues declares matches a member of DefaultStrings, so none
        /// hides an inherited name. Each alias here writes the base class's field, and
        /// DefaultStrings readers see the change.
        /// </summary>
        public static string al { get => ScanningFiles; set => ScanningFiles = value; }
        /// <summary>
        /// A plain field with an empty default, not an alias.
        /// </summary>
        public static string am = "";
        public static string kk { get => NoNewsFound; set => NoNewsFound = value; }
        public static string jm { get => AllMusic; set => AllMusic = value; }
        public static string gn { get => CreateSnaps; set => CreateSnaps = value; }
        public static string bo { get => Biography; set => Biography = value; }
        /// <summary>
        /// LocalDrive, MissingFile and LocalDiskLabel start empty. LocalDiskLabel is independent of
        /// the inherited LocalDisk field, which holds "Local Disk", so filling one does not fill
        /// the other.
        /// </summary>
        public static string LocalDrive = "";
        public static string MissingFile = "";
        public static string LocalDiskLabel = "";
        /// <summary>
        /// NoPicturesText is a readable alias of the inherited NoPicturesFound. It has no letter
        /// name.
        /// </summary>
        public static string NoPicturesText { get => NoPicturesFound; set => NoPicturesFound = value; }
        public static string jn { get => ClearCurrentPlaylist; set => ClearCurrentPlaylist = value; }
        public static string jo { get => ShufflePlaylist; set => ShufflePlaylist = value; }
        public static string db { get => ViewPlaylist; set => ViewPlaylist = value; }
        /// <summary>
        /// cx is a plain field with an empty default.
        /// </summary>
        public static string cx = "";
        public static string kq { get => Visualize; set => Visualize = value; }
        public static string kt { get => NoItems; set => NoItems = value; }
        public static string jp { get => ClearAndQueueAll; set => ClearAndQueueAll = value; }
        public static string jq { get => AddAndQueueAll; set => AddAndQueueAll = value; }
        public static string cr { get => NoMediaFound; set => NoMediaFound = value; }
        public static string ha { get => LaunchingGame; set => LaunchingGame = value; }
        /// <summary>
        /// DvdDrive, Floppy35Drive, Floppy525Drive and NoTracks start empty. They are separate from
        /// the inherited CDDVD and FloppyDisk captions.
        /// </summary>
        public static string DvdDrive = "";
        public static string Floppy35Drive = "";
        public static string Floppy525Drive = "";
        public static string NoTracks = "";
        /// <summary>
        /// AddFavorite and RemoveFavorite write the same fields as hq and hr.
        /// </summary>
        public static string AddFavorite { get => FavoritesAdd; set => FavoritesAdd = value; }
        public static string RemoveFavorite { get => FavoritesRemove; set => FavoritesRemove = value; }
        /// <summary>
        /// These label fields start empty and are independent of SystemDisk, CDDVD, RamDisk,
        /// NetworkDrive, FloppyDisk and RemovableDisk, which keep their own texts.
        /// </summary>
        public static string SystemDriveLabel = "";
        public static string CdDriveLabel = "";
        public static string RamDiskLabel = "";
        public static string NetworkDriveLabel = "";
        public static string FloppyDriveLabel = "";
        public static string RemovableDriveLabel = "";
        /// <summary>
        /// kr is SelectVisualize, the partner of kq above.
        /// </summary>
        public static string kr { get => SelectVisualize; set => SelectVisualize = value; }
        /// <summary>
        /// cp is a plain field with an empty default.
        /// </summary>
        public static string cp = "";
        /// <summary>
        /// ak is the last alias: it reads and writes the inherited RippingCD field.
        /// </summary>
        public static string ak { get => RippingCD; set => RippingCD = value; }
    }
}
