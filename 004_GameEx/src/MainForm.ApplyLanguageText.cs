public partial class MainForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Works in two stages that both start from the "Language" setting. The first stage turns the
	/// setting into a short language code that only picks the setup wizard file name. The second
	/// stage picks an IniFile as the text source and copies each user-facing string from its TEXT
	/// section into a property of AppConfig2.ConfigValues. Each Get call passes the English text as
	/// its third argument. Code that reads these properties sees the chosen language only after
	/// this method has run.
	/// </summary>
	private void ApplyLanguageText()
	{
		//setup language setting
		string lang;
		// Assigned in both branches of the empty-name check further down, so it is always set
		// before the first Get call. Every text lookup in this method goes through this one
		// object.
		IniFile mylang;
		// Normalized here and on each candidate name below, so both sides of every comparison go
		// through the same StringUtil.Normalize step. The "" default means a missing Language key
		// takes the empty-string branch, which selects English.
		string langSel = StringUtil.Normalize(IniReader.Read("Language", ""));
		//set language
		if (StringCompare.Compare(langSel, StringUtil.Normalize("Brazilian-Portuguese"), false) == 0)
		{
			// The branches are tested in order and the first match wins. Each one only sets the
			// code that is joined into the wizard file name, so "Brazilian-Portuguese" gives
			// setupwizard_pt.xml.
			lang = "pt";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("Danish"), false) == 0)
		{
			// Two-letter code for Danish, giving setupwizard_da.xml.
			lang = "da";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("Dutch"), false) == 0)
		{
			// Dutch maps to nl, giving setupwizard_nl.xml.
			lang = "nl";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("English"), false) == 0 || StringCompare.Compare(langSel, "", false) == 0 || StringCompare.Compare(langSel, StringUtil.Normalize("custom"), false) == 0)
		{
			// Three inputs share this branch: an explicit English, an empty or missing setting,
			// and the word custom. A custom text setup therefore still gets the English setup
			// wizard file.
			lang = "en";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("French"), false) == 0)
		{
			// French maps to fr, giving setupwizard_fr.xml.
			lang = "fr";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("German"), false) == 0)
		{
			// For example, a setting of German leads to setupwizard_de.xml. The texts themselves
			// come later from German.ini, chosen by the raw setting rather than by this code.
			lang = "de";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("Italian"), false) == 0)
		{
			// Italian maps to it, giving setupwizard_it.xml.
			lang = "it";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("Japanese"), false) == 0)
		{
			// Japanese maps to ja, giving setupwizard_ja.xml.
			lang = "ja";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("Spanish"), false) == 0)
		{
			// Spanish maps to es, giving setupwizard_es.xml.
			lang = "es";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("Swedish"), false) == 0)
		{
			// Swedish maps to sv, giving setupwizard_sv.xml.
			lang = "sv";
		}
		else if (StringCompare.Compare(langSel, StringUtil.Normalize("Chinese-Simplified"), false) == 0)
		{
			// This is the only code longer than two letters, so the file name becomes
			// setupwizard_zh-cn.xml.
			lang = "zh-cn";
		}
		else
		{
			// Any name not listed above, for example a language file added later, falls back to
			// the English wizard. Its text can still come from its own ini file in the second
			// stage, because that stage uses the name directly.
			lang = "en";
		}
		// Only a bare file name is stored here, with no folder; the wizard file is not opened in
		// this method. The result always has the form setupwizard_ followed by the code and .xml.
		AppConfig2.SetupWizardFile = "setupwizard_" + lang + ".xml";

		//next setup the text
		Logger.Write("Applying Language/Text");
		// Read again without normalization, because this value is used as a file name and as the
		// displayed language name. Normalizing it could change the name and miss the file on disk.
		AppConfig2.LanguageName = IniReader.Read("Language", "");
		// Only a truly empty setting counts as custom here. A setting spelled custom is not empty,
		// so it takes the language-folder branch and looks for custom.ini there.
		if (StringCompare.Compare(AppConfig2.LanguageName, "", false) != 0)
		{
			// Logs the raw setting before the file path is built.
			Logger.Write("Text/Language: " + AppConfig2.LanguageName);
			// The setting becomes the file name unchanged, so German becomes German.ini.
			string ini = AppConfig2.LanguageName + ".ini";
			// The path is built by plain string joining under the application folder. For example,
			// German becomes AppPath followed by \CONFIG\LANGUAGES\German.ini.
			mylang = new IniFile(AppState.AppPath + "\\CONFIG\\LANGUAGES\\" + ini);
		}
		else
		{
			// The log says Custom because there is no language name to show.
			Logger.Write("Text/Language: Custom");
			// Overwrites the empty setting with "Custom", so later readers of LanguageName get a
			// non-empty name in this case.
			AppConfig2.LanguageName = "Custom";
			// Reuses the IniFile held in AppState.IniReader instead of a per-language file. In the
			// custom case the TEXT keys below are read from that object.
			mylang = AppState.IniReader;
		}
		// From here on every property is filled from mylang, whichever source was chosen above.
		Logger.Write("Loading Language/Text");
		//now copy text to the global class
		AppConfig2.ConfigValues.HighestRatedList = mylang.Get("TEXT", "HighestRatedList", "Rated");
		AppConfig2.ConfigValues.HighestRatedStart = mylang.Get("TEXT", "HighestRatedStart", "Highest Rated");
		AppConfig2.ConfigValues.RateThisGame = mylang.Get("TEXT", "RateThisGame", "Rate this game");
		AppConfig2.ConfigValues.RateThisTitle = mylang.Get("TEXT", "RateThisTitle", "Rate");
		AppConfig2.ConfigValues.OnlineMostPlayed = mylang.Get("TEXT", "OnlineMostPlayed", "Live - Most Played");
		AppConfig2.ConfigValues.OnlineFavorites = mylang.Get("TEXT", "OnlineFavorites", "Live - Favorites");
		AppConfig2.ConfigValues.NetworkError = mylang.Get("TEXT", "networkerror", "Network Error");
		AppConfig2.ConfigValues.InvalidLogin = mylang.Get("TEXT", "InvalidLogin", "Invalid Username or Password");
		AppConfig2.ConfigValues.SubscriptionRequired = mylang.Get("TEXT", "SubscriptionRequired", "Subscription required");
		AppConfig2.ConfigValues.Weather = mylang.Get("TEXT", "weather", "Weather");
		AppConfig2.ConfigValues.TV = mylang.Get("TEXT", "TV", "TV");
		// The only text in this block set without a lookup, so it stays NetFlix in every language
		// and ignores any TEXT entry.
		AppConfig2.ConfigValues.NetFlix = "NetFlix";
		AppConfig2.ConfigValues.Titles = mylang.Get("TEXT", "Titles", "Titles");
		AppConfig2.ConfigValues.Movies = mylang.Get("TEXT", "Movies", "Movies");
		AppConfig2.ConfigValues.Actors = mylang.Get("TEXT", "Actors", "Actors");
		AppConfig2.ConfigValues.Year = mylang.Get("TEXT", "Year", "Year");
		AppConfig2.ConfigValues.Directors = mylang.Get("TEXT", "Directors", "Directors");
		AppConfig2.ConfigValues.Genres = mylang.Get("TEXT", "Genres", "Genres");
		AppConfig2.ConfigValues.Collections = mylang.Get("TEXT", "Collections", "Collections");
		AppConfig2.ConfigValues.Ratings = mylang.Get("TEXT", "Ratings", "Ratings");
		AppConfig2.ConfigValues.Cast = mylang.Get("TEXT", "Cast", "Cast");
		AppConfig2.ConfigValues.Director = mylang.Get("TEXT", "Director", "Director");
		AppConfig2.ConfigValues.Collection = mylang.Get("TEXT", "Collection", "Collection");
		// The key is SearchNetFlix, even though the NetFlix label above is fixed; only this search
		// label can be translated.
		AppConfig2.ConfigValues.SearchNetFlix = mylang.Get("TEXT", "SearchNetFlix", "Search NetFlix");
		AppConfig2.ConfigValues.ByActor = mylang.Get("TEXT", "ByActor", "By Actor");
		AppConfig2.ConfigValues.Downloading = mylang.Get("TEXT", "Downloading", "Downloading");
		AppConfig2.ConfigValues.SteamList = mylang.Get("TEXT", "SteamList", "Steam");
		AppConfig2.ConfigValues.SteamStart = mylang.Get("TEXT", "SteamStart", "Steam Games");
		// The two GOG keys use different casing (gogList and GOGStart). Each is passed to Get
		// exactly as written.
		AppConfig2.ConfigValues.GogList = mylang.Get("TEXT", "gogList", "GOG");
		AppConfig2.ConfigValues.GogStart = mylang.Get("TEXT", "GOGStart", "GOG Games");
		AppConfig2.ConfigValues.UplayList = mylang.Get("TEXT", "UplayList", "Uplay");
		AppConfig2.ConfigValues.UplayStart = mylang.Get("TEXT", "UplayStart", "Uplay Games");
		AppConfig2.ConfigValues.EpicList = mylang.Get("TEXT", "EpicList", "Epic");
		AppConfig2.ConfigValues.EpicStart = mylang.Get("TEXT", "EpicStart", "Epic Games");
		AppConfig2.ConfigValues.ArcadePCList = mylang.Get("TEXT", "ArcadePCList", "ArcadePC");
		AppConfig2.ConfigValues.ArcadePCStart = mylang.Get("TEXT", "ArcadePCStart", "ArcadePC Games");
		AppConfig2.ConfigValues.Banner = mylang.Get("TEXT", "Banner", "Banner");
		AppConfig2.ConfigValues.Seeking = mylang.Get("TEXT", "Seeking", "Seeking");
		AppConfig2.ConfigValues.Download = mylang.Get("TEXT", "Download", "Download");
		// The four touch help lines are kept as separate properties. The keys use underscores
		// (Touch_Help_1 to Touch_Help_4) while the properties do not.
		AppConfig2.ConfigValues.TouchHelp1 = mylang.Get("TEXT", "Touch_Help_1", "To exit game continuously tap top left of screen.");
		AppConfig2.ConfigValues.TouchHelp2 = mylang.Get("TEXT", "Touch_Help_2", "Continuously tap bottom right for credits and top right to start.");
		AppConfig2.ConfigValues.TouchHelp3 = mylang.Get("TEXT", "Touch_Help_3", "Controls are located bottom and middle of screen.");
		AppConfig2.ConfigValues.TouchHelp4 = mylang.Get("TEXT", "Touch_Help_4", "Control is located at bottom of screen.");
		AppConfig2.ConfigValues.GameExArcadeList = mylang.Get("TEXT", "GameExArcadeList", "Arcade");
		AppConfig2.ConfigValues.GameExArcadeStart = mylang.Get("TEXT", "GameExArcadeStart", "GameEx Arcade");
		// The keys in this group carry a Dialog_ prefix that the property names drop. A
		// translation has to use the prefixed keys.
		AppConfig2.ConfigValues.LoadingDatabases = mylang.Get("TEXT", "Dialog_LoadingDatabases", "Loading databases");
		AppConfig2.ConfigValues.LoadingSettings = mylang.Get("TEXT", "Dialog_LoadingSettings", "Loading settings");
		AppConfig2.ConfigValues.PleaseWait = mylang.Get("TEXT", "Dialog_PleaseWait", "Please wait");
		AppConfig2.ConfigValues.RippingCD = mylang.Get("TEXT", "Dialog_RippingCD", "Ripping CD");
		AppConfig2.ConfigValues.ScanningFiles = mylang.Get("TEXT", "Dialog_ScanningFiles", "Scanning files");
		AppConfig2.ConfigValues.ScanningFolders = mylang.Get("TEXT", "Dialog_ScanningFolders", "Scanning folders");
		// Status keys carry a Status_ prefix and some are shortened. For example, AddedToQueue is
		// read from Status_AddedToQ, and NetPlayCancelled from Status_NetPlayCan.
		AppConfig2.ConfigValues.AddedToQueue = mylang.Get("TEXT", "Status_AddedToQ", "Added to queue");
		AppConfig2.ConfigValues.FavoriteAdded = mylang.Get("TEXT", "Status_FavAdded", "Favorite added");
		AppConfig2.ConfigValues.FavoriteRemoved = mylang.Get("TEXT", "Status_FavRemoved", "Favorite removed");
		AppConfig2.ConfigValues.ItemRemoved = mylang.Get("TEXT", "Status_ItemRemoved", "Item removed");
		AppConfig2.ConfigValues.ListUpdated = mylang.Get("TEXT", "Status_ListUpdated", "List updated");
		AppConfig2.ConfigValues.NetPlayCancelled = mylang.Get("TEXT", "Status_NetPlayCan", "NetPlay cancelled");
		AppConfig2.ConfigValues.NetPlayRequested = mylang.Get("TEXT", "Status_NetPlayReq", "NetPlay requested");
		AppConfig2.ConfigValues.NextTrack = mylang.Get("TEXT", "Status_NextTrack", "Next track");
		AppConfig2.ConfigValues.StatusPause = mylang.Get("TEXT", "Status_Pause", "Pause");
		AppConfig2.ConfigValues.StatusPlay = mylang.Get("TEXT", "Status_play", "Play");
		AppConfig2.ConfigValues.PreviousTrack = mylang.Get("TEXT", "Status_PreviousTrack", "Previous track");
		AppConfig2.ConfigValues.Next = mylang.Get("TEXT", "Next", "Next");
		AppConfig2.ConfigValues.Now = mylang.Get("TEXT", "Now", "Now");
		// The English text includes the surrounding dashes and capitals, so the stored string is
		// used as is, decoration included.
		AppConfig2.ConfigValues.NoItems = mylang.Get("TEXT", "NoItems", "- NO ITEMS FOUND -");
		AppConfig2.ConfigValues.MenuMore = mylang.Get("TEXT", "MenuMore", "More");
		AppConfig2.ConfigValues.AllGamesStart = mylang.Get("TEXT", "AllGamesStart", "All Games");
		AppConfig2.ConfigValues.AllGamesList = mylang.Get("TEXT", "AllGamesList", "All Games");
		AppConfig2.ConfigValues.NotAvailable = mylang.Get("TEXT", "NotAvailable", "Not Available");
		AppConfig2.ConfigValues.HiScore = mylang.Get("TEXT", "HiScore", "High Score");
		AppConfig2.ConfigValues.OtherSystems = mylang.Get("TEXT", "OtherSystems", "Other Systems");
		AppConfig2.ConfigValues.Biography = mylang.Get("TEXT", "Biography", "Biography");
		AppConfig2.ConfigValues.MenuView = mylang.Get("TEXT", "MenuView", "Change View");
		AppConfig2.ConfigValues.MenuBack = mylang.Get("TEXT", "MenuBack", "Back");
		AppConfig2.ConfigValues.MenuExit = mylang.Get("TEXT", "MenuExit", "Exit");
		AppConfig2.ConfigValues.MenuHome = mylang.Get("TEXT", "MenuHome", "Home");
		AppConfig2.ConfigValues.GetLyrics = mylang.Get("TEXT", "GetLyrics", "Get Lyrics");
		AppConfig2.ConfigValues.NoEbooksFound = mylang.Get("TEXT", "noebooksfound", "- NO EBOOKS FOUND-");
		AppConfig2.ConfigValues.ToggleDisplayMode = mylang.Get("TEXT", "toggledisplaymode", "Toggle display mode");
		AppConfig2.ConfigValues.Items = mylang.Get("TEXT", "items", "Items");
		AppConfig2.ConfigValues.Refresh = mylang.Get("TEXT", "Refresh", "Refresh");
		AppConfig2.ConfigValues.NoMediaFound = mylang.Get("TEXT", "nomediafound", "- NO MEDIA FOUND-");
		AppConfig2.ConfigValues.EBookViewerStart = mylang.Get("TEXT", "eBookViewerStart", "eBooks");
		AppConfig2.ConfigValues.EBookViewerList = mylang.Get("TEXT", "eBookViewerList", "eBooks");
		// Both search title values are read here, but the two assignments that follow decide what
		// the properties hold when the method ends.
		AppConfig2.ConfigValues.SearchTitle = mylang.Get("TEXT", "SearchTitle", "Enter criteria then select menu");
		AppConfig2.ConfigValues.SearchTitle2 = mylang.Get("TEXT", "SearchTitle2", "Move up to release cursor");
		// These set the final values: a single space for SearchTitle and an empty string for
		// SearchTitle2. They replace whatever the two Get calls just above returned, so language
		// files have no effect on these two properties.
		AppConfig2.ConfigValues.SearchTitle = " ";
		AppConfig2.ConfigValues.SearchTitle2 = "";
		AppConfig2.ConfigValues.MediaPlayerStart = mylang.Get("TEXT", "MediaPlayerStart", "Library");
		AppConfig2.ConfigValues.MediaPlayerList = mylang.Get("TEXT", "MediaPlayerList", "Library");
		AppConfig2.ConfigValues.InsertCD = mylang.Get("TEXT", "InsertCD", "Insert CD:");
		AppConfig2.ConfigValues.GameManual = mylang.Get("TEXT", "GameManual", "Manual");
		AppConfig2.ConfigValues.Commands = mylang.Get("TEXT", "Commands", "Commands");
		AppConfig2.ConfigValues.Statistics = mylang.Get("TEXT", "Statistics", "Statistics");
		AppConfig2.ConfigValues.MCEExport = mylang.Get("TEXT", "MCEExport", "Export To MCE");
		AppConfig2.ConfigValues.SearchGames = mylang.Get("TEXT", "searchgames", "Search Games");
		AppConfig2.ConfigValues.SearchStart = mylang.Get("TEXT", "searchStart", "Search");
		AppConfig2.ConfigValues.SearchList = mylang.Get("TEXT", "searchList", "Search");
		AppConfig2.ConfigValues.SearchMedia = mylang.Get("TEXT", "searchMedia", "Search Media");
		AppConfig2.ConfigValues.SearchYouTube = mylang.Get("TEXT", "searchYouTube", "Search YouTube");
		AppConfig2.ConfigValues.SearchMusic = mylang.Get("TEXT", "searchMusic", "Search Music");
		AppConfig2.ConfigValues.PlayStation = mylang.Get("TEXT", "PlayStation", "Play Station");
		AppConfig2.ConfigValues.DVDOnDiskStart = mylang.Get("TEXT", "DVDOnDiskStart", "DVD's on Hard Disk");
		AppConfig2.ConfigValues.DVDOnDiskList = mylang.Get("TEXT", "DVDOnDiskList", "DVD's");
		// The keys for the karaoke texts are spelled as in these calls (KaraokAllSongs,
		// KaraokaMode1Click, KaraokaModeQueue), not like the property names. A language file must
		// match these spellings to override them.
		AppConfig2.ConfigValues.KaraokeAllSongs = mylang.Get("TEXT", "KaraokAllSongs", "All Songs");
		AppConfig2.ConfigValues.KaraokeModeOneClick = mylang.Get("TEXT", "KaraokaMode1Click", "Instant Play (Change)");
		AppConfig2.ConfigValues.KaraokeModeQueue = mylang.Get("TEXT", "KaraokaModeQueue", "Queue Songs (Change)");
		AppConfig2.ConfigValues.KaraokePlaylist = mylang.Get("TEXT", "KaraokePlaylist", "View/Edit Playlist");
		AppConfig2.ConfigValues.KaraokeStartMenu = mylang.Get("TEXT", "KaraokeStartMenu", "Start Karaoke");
		AppConfig2.ConfigValues.RipDVD = mylang.Get("TEXT", "ripDVD", "Rip DVD");
		AppConfig2.ConfigValues.ViewPlaylist = mylang.Get("TEXT", "viewplaylist", "View Playlist");
		AppConfig2.ConfigValues.RipCD = mylang.Get("TEXT", "ripcd", "RipCd");
		AppConfig2.ConfigValues.RipThisCD = mylang.Get("TEXT", "ripthiscd", "Rip This CD Now");
		AppConfig2.ConfigValues.CantRip = mylang.Get("TEXT", "cantrip", "- No CD, Invalid CD, or no CDDB data -");
		AppConfig2.ConfigValues.ByAlbum = mylang.Get("TEXT", "byalbum", "By Album");
		AppConfig2.ConfigValues.ByArtist = mylang.Get("TEXT", "byartist", "By Artist");
		AppConfig2.ConfigValues.ByGenre = mylang.Get("TEXT", "bygenre", "By Genre");
		AppConfig2.ConfigValues.ByArtistAlbum = mylang.Get("TEXT", "byartistalbum", "By Artist/Album");
		// The About texts are stored as three separate pieces. About2 ends with a trailing space
		// in its English form, so anything shown after it is kept apart from the label.
		AppConfig2.ConfigValues.About1 = mylang.Get("TEXT", "About1", "Windows Emulator Front End and HTPC");
		AppConfig2.ConfigValues.About2 = mylang.Get("TEXT", "About2", "Written By: ");
		AppConfig2.ConfigValues.About3 = mylang.Get("TEXT", "About3", "For Latest Version, please visit:");
		// Several keys here are shortened forms: bycat for ByCategory, bymanu for ByPublisher,
		// bydev for ByDeveloper, bysys for BySystem. The property name does not give the key.
		AppConfig2.ConfigValues.ByCategory = mylang.Get("TEXT", "bycat", "By Category");
		AppConfig2.ConfigValues.ByPublisher = mylang.Get("TEXT", "bymanu", "By Publisher");
		AppConfig2.ConfigValues.ByDeveloper = mylang.Get("TEXT", "bydev", "By Developer");
		AppConfig2.ConfigValues.ByName = mylang.Get("TEXT", "byname", "By Name");
		AppConfig2.ConfigValues.BySystem = mylang.Get("TEXT", "bysys", "By System");
		AppConfig2.ConfigValues.ByTitle = mylang.Get("TEXT", "bytitle", "By Title");
		AppConfig2.ConfigValues.ByYear = mylang.Get("TEXT", "byyear", "By Year");
		AppConfig2.ConfigValues.SelectPlaylist = mylang.Get("TEXT", "selectplaylist", "Select Playlist");
		AppConfig2.ConfigValues.RecordVideo = mylang.Get("TEXT", "recordvideo", "Record Video");
		AppConfig2.ConfigValues.CreateSnaps = mylang.Get("TEXT", "createsnaps", "Create Snaps");
		AppConfig2.ConfigValues.GetMetaData = mylang.Get("TEXT", "GetMetaData", "Get MetaData");
		// The property CreateSnaps1 reads the key CreateSnaps1a. The English text holds the
		// literal token [EMULATOR], which this method stores unchanged and does not replace.
		AppConfig2.ConfigValues.CreateSnaps1 = mylang.Get("TEXT", "CreateSnaps1a", "You are about to create snap shots or videos for every game in the [EMULATOR] Games List.");
		AppConfig2.ConfigValues.CreateSnaps2 = mylang.Get("TEXT", "CreateSnaps2", "You should be aware this is a lengthy process, and your emulator config must be good and able to launch games in the list full screen.");
		AppConfig2.ConfigValues.CreateSnaps3 = mylang.Get("TEXT", "CreateSnaps3", "With your current settings it is estimated that it will take at least:");
		// The English text starts with the literal token [MINUTES], stored here as is, like
		// [EMULATOR] above.
		AppConfig2.ConfigValues.CreateSnaps4 = mylang.Get("TEXT", "CreateSnaps4", "[MINUTES] Minutes to complete this process if you use a 20 second pause between snaps.");
		// CreateSnaps5 and CreateSnaps6 are set to empty strings and never read from the language
		// source. Only parts 1 to 4, 7 and 8 of the snaps message can be translated.
		AppConfig2.ConfigValues.CreateSnaps5 = "";
		AppConfig2.ConfigValues.CreateSnaps6 = "";
		AppConfig2.ConfigValues.CreateSnaps7 = mylang.Get("TEXT", "CreateSnaps7", "To exit this process once run HOLD down ESCAPE.");
		AppConfig2.ConfigValues.CreateSnaps8 = mylang.Get("TEXT", "CreateSnaps8", "Do you want to proceed?");
		// ExitProgram is read from the plain key Exit, while MenuExit uses its own MenuExit key.
		// The two texts can differ per language.
		AppConfig2.ConfigValues.ExitProgram = mylang.Get("TEXT", "Exit", "Exit GameEx");
		AppConfig2.ConfigValues.IsUpdatingList = mylang.Get("TEXT", "IsUpdatingList", "GameEx is updating the MAME game list:");
		AppConfig2.ConfigValues.HtmlPleaseWait = mylang.Get("TEXT", "HTMLPleaseWait", "Please Wait.");
		AppConfig2.ConfigValues.JukeboxList = mylang.Get("TEXT", "jukelist", "JukeBox");
		AppConfig2.ConfigValues.JukeboxStart = mylang.Get("TEXT", "jukestart", "JukeBox");
		AppConfig2.ConfigValues.StartKaraoke = mylang.Get("TEXT", "startkaraoke", "Start Karaoke Player");
		AppConfig2.ConfigValues.KaraokeList = mylang.Get("TEXT", "karaokelist", "Karaoke");
		// The key is karaoketart, and the next line uses LaaunchingGame. Both are passed to Get
		// exactly as written, so translations need those spellings.
		AppConfig2.ConfigValues.KaraokeStart = mylang.Get("TEXT", "karaoketart", "Karaoke");
		AppConfig2.ConfigValues.LaunchingGame = mylang.Get("TEXT", "LaaunchingGame", "Launching Game:");
		AppConfig2.ConfigValues.LaserdiscList = mylang.Get("TEXT", "laserlist", "Laserdisc");
		AppConfig2.ConfigValues.LaserdiscStart = mylang.Get("TEXT", "laserstart", "Laserdisc Games");
		AppConfig2.ConfigValues.LogOff = mylang.Get("TEXT", "logoff", "Log Off");
		AppConfig2.ConfigValues.LogOffUser = mylang.Get("TEXT", "logoffuser", "Log Off");
		AppConfig2.ConfigValues.FavoritesList = mylang.Get("TEXT", "favlist", "Favorites");
		AppConfig2.ConfigValues.FavoritesStart = mylang.Get("TEXT", "favstart", "Favorites");
		// The MAME list texts come in pairs: a short List label and a longer Start label for the
		// same category. For example, Vertical and MAME Vertical Games.
		AppConfig2.ConfigValues.MameVerticalList = mylang.Get("TEXT", "mamevertlist", "Vertical");
		AppConfig2.ConfigValues.MameVerticalStart = mylang.Get("TEXT", "mamevertstart", "MAME Vertical Games");
		AppConfig2.ConfigValues.MameHorizontalList = mylang.Get("TEXT", "mameHorizlist", "Horizontal");
		AppConfig2.ConfigValues.MameHorizontalStart = mylang.Get("TEXT", "mameHorizstart", "MAME Horizontal Games");
		AppConfig2.ConfigValues.MameChdList = mylang.Get("TEXT", "mameCHDlist", "CHD");
		AppConfig2.ConfigValues.MameChdStart = mylang.Get("TEXT", "mameCHDstart", "MAME CHD Games");
		AppConfig2.ConfigValues.MameMawsList = mylang.Get("TEXT", "mameMawslist", "Live - MAWS");
		AppConfig2.ConfigValues.MameMawsStart = mylang.Get("TEXT", "mameMawsstart", "Live - MAWS Hall Of Fame");
		AppConfig2.ConfigValues.MameGameExList = mylang.Get("TEXT", "mameGameExlist", "Live - GameEx");
		AppConfig2.ConfigValues.MameGameExStart = mylang.Get("TEXT", "mameGameExstart", "Live - GameEx Favorites");
		AppConfig2.ConfigValues.MameNotPlayedList = mylang.Get("TEXT", "mameNotPlayedlist", "Not Played");
		AppConfig2.ConfigValues.MameNotPlayedStart = mylang.Get("TEXT", "mameNotPlayedstart", "MAME Not Played");
		AppConfig2.ConfigValues.AutoUpdate1 = mylang.Get("TEXT", "AutoUpdate1", "New GameEx Version.");
		AppConfig2.ConfigValues.AutoUpdate2 = mylang.Get("TEXT", "AutoUpdate2", "Update?");
		AppConfig2.ConfigValues.MameAllList = mylang.Get("TEXT", "mamealllist", "MAME Games");
		AppConfig2.ConfigValues.MameAllStart = mylang.Get("TEXT", "mameallstart", "All MAME Games");
		AppConfig2.ConfigValues.MameCpsList = mylang.Get("TEXT", "mamecpslist", "CPS Games");
		AppConfig2.ConfigValues.MameCpsStart = mylang.Get("TEXT", "mamecpsstart", "CPS Games");
		AppConfig2.ConfigValues.MameAtariList = mylang.Get("TEXT", "mameatarilist", "Atari Games");
		AppConfig2.ConfigValues.MameAtariStart = mylang.Get("TEXT", "mameataristart", "Atari Games");
		AppConfig2.ConfigValues.MameGunList = mylang.Get("TEXT", "mamegunlist", "Lightgun");
		AppConfig2.ConfigValues.MameGunStart = mylang.Get("TEXT", "mamegunstart", "Lightgun Games");
		AppConfig2.ConfigValues.Mame2SimList = mylang.Get("TEXT", "mame2simlist", "2 Players");
		AppConfig2.ConfigValues.Mame2SimStart = mylang.Get("TEXT", "mame2simstart", "2 Player Simultaneous");
		AppConfig2.ConfigValues.Mame4SimList = mylang.Get("TEXT", "mame4simlist", "4 Players");
		AppConfig2.ConfigValues.Mame4SimStart = mylang.Get("TEXT", "mame4simstart", "4 Player Simultaneous");
		AppConfig2.ConfigValues.MameTrackballList = mylang.Get("TEXT", "mametrackballlist", "Trackball");
		AppConfig2.ConfigValues.MameTrackballStart = mylang.Get("TEXT", "mametrackballstart", "Trackball Games");
		AppConfig2.ConfigValues.MameSpinnerList = mylang.Get("TEXT", "mamespinnerlist", "Spinner");
		// Note the key casing: mamespinnerStart here, and mameNEostart further down.
		AppConfig2.ConfigValues.MameSpinnerStart = mylang.Get("TEXT", "mamespinnerStart", "Spinner Games");
		AppConfig2.ConfigValues.MameModel2List = mylang.Get("TEXT", "mamemodel2list", "Model 2");
		AppConfig2.ConfigValues.MameModel2Start = mylang.Get("TEXT", "mamemodel2start", "Sega Model 2 Games");
		AppConfig2.ConfigValues.MameModel3List = mylang.Get("TEXT", "mamemodel3list", "Model 3");
		AppConfig2.ConfigValues.MameModel3Start = mylang.Get("TEXT", "mamemodel3start", "Sega Model 3 Games");
		AppConfig2.ConfigValues.MameGoldenList = mylang.Get("TEXT", "mamegoldenlist", "Golden");
		AppConfig2.ConfigValues.MameGoldenStart = mylang.Get("TEXT", "mamegoldenstart", "Golden ERA of Arcade");
		AppConfig2.ConfigValues.MameNeoList = mylang.Get("TEXT", "mameneolist", "Neo-Geo");
		AppConfig2.ConfigValues.MameNeoStart = mylang.Get("TEXT", "mameNEostart", "Neo-Geo Games");
		AppConfig2.ConfigValues.MameMultiList = mylang.Get("TEXT", "mamemultilist", "MAME Multiplay");
		AppConfig2.ConfigValues.MameMultiStart = mylang.Get("TEXT", "mamemultistart", "MAME Multiplayer Games");
		AppConfig2.ConfigValues.MameVectorList = mylang.Get("TEXT", "mamevectorlist", "MAME Vector");
		AppConfig2.ConfigValues.MameVectorStart = mylang.Get("TEXT", "mamevectorstart", "MAME Vector Games");
		// A single connecting word, lower-case by default. It is stored alone so other code can
		// join it between numbers.
		AppConfig2.ConfigValues.Of = mylang.Get("TEXT", "Of", "of");
		AppConfig2.ConfigValues.PlaystationList = mylang.Get("TEXT", "playstationlist", "Playstation");
		AppConfig2.ConfigValues.PlaystationStart = mylang.Get("TEXT", "playstationstart", "Playstation");
		AppConfig2.ConfigValues.Shutdown = mylang.Get("TEXT", "shutdown", "Turn Off System");
		AppConfig2.ConfigValues.Restart = mylang.Get("TEXT", "restart", "Restart System");
		AppConfig2.ConfigValues.Standby = mylang.Get("TEXT", "standby", "Stand By System");
		AppConfig2.ConfigValues.Hibernate = mylang.Get("TEXT", "hibernate", "Hibernate System");
		AppConfig2.ConfigValues.Start = mylang.Get("TEXT", "Start", "Start..");
		AppConfig2.ConfigValues.UpdateList = mylang.Get("TEXT", "updatelist", "Update List");
		AppConfig2.ConfigValues.UpdatingList = mylang.Get("TEXT", "UpdatingList", "Updating Game List:");
		AppConfig2.ConfigValues.UpdatingPleaseWait = mylang.Get("TEXT", "UpdatingPleaseWait", "Please Wait......");
		AppConfig2.ConfigValues.VideosList = mylang.Get("TEXT", "videoslist", "Videos");
		AppConfig2.ConfigValues.VideosStart = mylang.Get("TEXT", "videostart", "Videos");
		AppConfig2.ConfigValues.PlayThisGame = mylang.Get("TEXT", "PlayThisGame", "Play This Game");
		// This is the only property in the method that gets an extra empty-string check after its
		// Get call.
		AppConfig2.ConfigValues.PlayThisGameOtherVersion = mylang.Get("TEXT", "PlayThisGameOtherVersion", "Play With Other Version");
		// If the lookup returns an empty string, for example because the language file has the key
		// with no value, the English text is put back instead of leaving the label blank.
		if (StringCompare.Compare(AppConfig2.ConfigValues.PlayThisGameOtherVersion, "", false) == 0)
		{
			// Same English text as the third argument to Get above; both places need to change
			// together if the wording changes.
			AppConfig2.ConfigValues.PlayThisGameOtherVersion = "Play With Other Version";
		}
		AppConfig2.ConfigValues.ResumeGame = mylang.Get("TEXT", "ResumeGame", "Resume Game");
		AppConfig2.ConfigValues.ExitGame = mylang.Get("TEXT", "ExitGame", "Exit Game");
		AppConfig2.ConfigValues.InGame = mylang.Get("TEXT", "InGame", "In Game");
		AppConfig2.ConfigValues.Recommended = mylang.Get("TEXT", "Recommended", "Recommended Games:");
		AppConfig2.ConfigValues.Series = mylang.Get("TEXT", "Series", "Games in Series:");
		AppConfig2.ConfigValues.Title = mylang.Get("TEXT", "Title", "Title");
		AppConfig2.ConfigValues.PCB = mylang.Get("TEXT", "PCB", "PCB");
		AppConfig2.ConfigValues.Artwork = mylang.Get("TEXT", "Artwork", "Artwork");
		AppConfig2.ConfigValues.Flyer = mylang.Get("TEXT", "Flyer", "Flyers");
		AppConfig2.ConfigValues.Cabinet = mylang.Get("TEXT", "Cabinet", "Cabinet");
		AppConfig2.ConfigValues.Panel = mylang.Get("TEXT", "Panel", "Panel");
		AppConfig2.ConfigValues.Box = mylang.Get("TEXT", "Box", "Box");
		AppConfig2.ConfigValues.GameMusic = mylang.Get("TEXT", "GameMusic", "Game Music");
		AppConfig2.ConfigValues.TVAdvert = mylang.Get("TEXT", "TVAdvert", "TV Advert");
		AppConfig2.ConfigValues.Cartridge = mylang.Get("TEXT", "Cartridge", "Cartridge");
		AppConfig2.ConfigValues.Marquee = mylang.Get("TEXT", "Marquee", "Marquee");
		AppConfig2.ConfigValues.Cabinet3d = mylang.Get("TEXT", "Cabinet3d", "3D Cabinet");
		AppConfig2.ConfigValues.FavoritesAdd = mylang.Get("TEXT", "FavoritesAdd", "Add To Favorites");
		AppConfig2.ConfigValues.FavoritesRemove = mylang.Get("TEXT", "FavoritesRemove", "Remove From Favorites");
		AppConfig2.ConfigValues.NoGamesFound = mylang.Get("TEXT", "NoGamesFound", "- No Games Found -");
		AppConfig2.ConfigValues.NoMusicFound = mylang.Get("TEXT", "NoMusicFound", "- No Music Found -");
		AppConfig2.ConfigValues.NoVideosFound = mylang.Get("TEXT", "NoVideosFound", "- No Videos Found -");
		AppConfig2.ConfigValues.NoArtistsFound = mylang.Get("TEXT", "NoArtistsFound", "- No Artists Found -");
		AppConfig2.ConfigValues.NoAlbumsFound = mylang.Get("TEXT", "NoAlbumsFound", "- No Albums Found -");
		AppConfig2.ConfigValues.NoGenresFound = mylang.Get("TEXT", "NoGenresFound", "- No Genres Found -");
		AppConfig2.ConfigValues.CannotCreateSnaps1 = mylang.Get("TEXT", "CannotCreateSnaps1", "Cannot Create Snaps");
		// The English text holds the literal [EMULATOR] token, stored unchanged for later use,
		// just like the CreateSnaps texts.
		AppConfig2.ConfigValues.CannotCreateSnaps2 = mylang.Get("TEXT", "CannotCreateSnaps2", "Emulator '[EMULATOR]' Does not have a valid Snap path, so Snaps cannot be MeCreated. Setup a valid snap path in the configuration and try again.");
		AppConfig2.ConfigValues.ViewControls = mylang.Get("TEXT", "ViewControls", "View Controls");
		AppConfig2.ConfigValues.Instructions = mylang.Get("TEXT", "Instructions", "Instructions");
		// The [KEY] token is kept literally in the stored string; this method does not put a key
		// name in its place.
		AppConfig2.ConfigValues.ViewControlsKey = mylang.Get("TEXT", "ViewControlsKey", "Press '[KEY]' to view in game.");
		AppConfig2.ConfigValues.PlayLastGame = mylang.Get("TEXT", "PlayLastGame", "Last MAME Game");
		AppConfig2.ConfigValues.AllMusic = mylang.Get("TEXT", "allmusic", "All Music");
		AppConfig2.ConfigValues.ClearCurrentPlaylist = mylang.Get("TEXT", "ClearCurrentPlaylist", "Clear Current Playlist");
		AppConfig2.ConfigValues.ShufflePlaylist = mylang.Get("TEXT", "ShufflePlaylist", "Shuffle Current Playlist");
		AppConfig2.ConfigValues.ViewSlideShow = mylang.Get("TEXT", "ViewSlideShow", "View Slideshow");
		AppConfig2.ConfigValues.Pictures = mylang.Get("TEXT", "Pictures", "Pictures");
		AppConfig2.ConfigValues.Radio = mylang.Get("TEXT", "Radio", "Radio");
		AppConfig2.ConfigValues.NoPicturesFound = mylang.Get("TEXT", "NoPicturesFound", "- NO PICTURES FOUND -");
		AppConfig2.ConfigValues.NoStationsFound = mylang.Get("TEXT", "NoStationsFound", "- NO STATIONS FOUND -");
		AppConfig2.ConfigValues.ClearAndQueueAll = mylang.Get("TEXT", "ClearAndQueueAll", "Clear and Queue All");
		AppConfig2.ConfigValues.AddAndQueueAll = mylang.Get("TEXT", "AddAndQueueAll", "Add all to Queue");
		AppConfig2.ConfigValues.PlayDVD = mylang.Get("TEXT", "PlayDVD", "Play DVD");
		AppConfig2.ConfigValues.PlayBluRay = mylang.Get("TEXT", "PlayBluRay", "Play Blu Ray");
		AppConfig2.ConfigValues.ResumeDVD = mylang.Get("TEXT", "ResumeDVD", "Resume DVD");
		AppConfig2.ConfigValues.Playing = mylang.Get("TEXT", "Playing", "Playing:");
		AppConfig2.ConfigValues.Demo = mylang.Get("TEXT", "Demo", "Demo:");
		// The property MameOriginal holds the long label, and MameOriginalList holds the short
		// one. The keys are MAMEOriginal and MAMEOriginallist; the MAMEAdult pair below follows
		// the same pattern.
		AppConfig2.ConfigValues.MameOriginal = mylang.Get("TEXT", "MAMEOriginal", "MAME Original Games");
		AppConfig2.ConfigValues.MameOriginalList = mylang.Get("TEXT", "MAMEOriginallist", "Originals");
		AppConfig2.ConfigValues.MameAdult = mylang.Get("TEXT", "MAMEAdult", "MAME Adult Games");
		AppConfig2.ConfigValues.MameAdultList = mylang.Get("TEXT", "MAMEAdultlist", "Adult");
		AppConfig2.ConfigValues.RandomGame = mylang.Get("TEXT", "RandomGame", "Play Random Game");
		// The Start and List groups pair up by area, for example StartMame with ListMame. The
		// Start texts are the longer form of each label.
		AppConfig2.ConfigValues.StartControl = mylang.Get("TEXT", "StartControl", "Exit/Shutdown");
		AppConfig2.ConfigValues.StartEmu = mylang.Get("TEXT", "StartEmu", "Emulated Games");
		AppConfig2.ConfigValues.StartMame = mylang.Get("TEXT", "StartMAME", "MAME");
		AppConfig2.ConfigValues.StartMedia = mylang.Get("TEXT", "StartMedia", "Multimedia");
		AppConfig2.ConfigValues.StartApps = mylang.Get("TEXT", "StartApps", "More Games & Programs");
		AppConfig2.ConfigValues.ListControl = mylang.Get("TEXT", "ListControl", "Exit");
		AppConfig2.ConfigValues.ListEmu = mylang.Get("TEXT", "ListEmu", "Games");
		AppConfig2.ConfigValues.ListMame = mylang.Get("TEXT", "ListMAME", "MAME");
		AppConfig2.ConfigValues.ListApps = mylang.Get("TEXT", "ListApps", "Games & Apps");
		AppConfig2.ConfigValues.TimesPlayed = mylang.Get("TEXT", "TimesPlayed", "Times Played");
		AppConfig2.ConfigValues.LastPlayed = mylang.Get("TEXT", "LastPlayed", "Last Played");
		// The property DeleteFavorites is read from the shorter key DeleteFavs.
		AppConfig2.ConfigValues.DeleteFavorites = mylang.Get("TEXT", "DeleteFavs", "Delete Favorites");
		AppConfig2.ConfigValues.ListMedia = mylang.Get("TEXT", "ListMedia", "Media");
		AppConfig2.ConfigValues.Chapter = mylang.Get("TEXT", "Chapter", "Chapter");
		AppConfig2.ConfigValues.Aspect = mylang.Get("TEXT", "Aspect", "Aspect");
		// The aspect texts are keyed by suffix (0, 4, 5, 3a, 3b, 1a, 1b, 2). The key and the
		// property use the same suffix, so each label stays tied to its suffix rather than to its
		// position here.
		AppConfig2.ConfigValues.Aspect0 = mylang.Get("TEXT", "Aspect0", "Original Aspect - Not Zoomed");
		AppConfig2.ConfigValues.Aspect4 = mylang.Get("TEXT", "Aspect4", "Widescreen on 4:3 - Stretched");
		AppConfig2.ConfigValues.Aspect5 = mylang.Get("TEXT", "Aspect5", "Fill Screen");
		AppConfig2.ConfigValues.Aspect3a = mylang.Get("TEXT", "Aspect3a", "Widescreen to 4:3 - Zoomed");
		AppConfig2.ConfigValues.Aspect3b = mylang.Get("TEXT", "Aspect3b", "Letterbox to Widescreen - Zoomed");
		AppConfig2.ConfigValues.Aspect1a = mylang.Get("TEXT", "Aspect1a", "Widescreen to 4:3 - Shrunk");
		AppConfig2.ConfigValues.Aspect1b = mylang.Get("TEXT", "Aspect1b", "4:3 to Widescreen - Stretched");
		AppConfig2.ConfigValues.Aspect2 = mylang.Get("TEXT", "Aspect2", "Original Aspect - Zoomed");
		AppConfig2.ConfigValues.Paused = mylang.Get("TEXT", "Paused", "Paused");
		AppConfig2.ConfigValues.Stopped = mylang.Get("TEXT", "Stopped", "Stopped");
		AppConfig2.ConfigValues.Play = mylang.Get("TEXT", "Play", "Play");
		AppConfig2.ConfigValues.PlayVideo = mylang.Get("TEXT", "PlayVideo", "Play Video");
		AppConfig2.ConfigValues.ResumeVideo = mylang.Get("TEXT", "ResumeVideo", "Resume Video");
		AppConfig2.ConfigValues.RestartVideo = mylang.Get("TEXT", "RestartVideo", "Restart Video");
		AppConfig2.ConfigValues.VideoQueue = mylang.Get("TEXT", "VideoQueue", "Play All");
		AppConfig2.ConfigValues.News = mylang.Get("TEXT", "News", "News");
		AppConfig2.ConfigValues.YouTube = mylang.Get("TEXT", "YouTube", "YouTube");
		AppConfig2.ConfigValues.NoNewsFound = mylang.Get("TEXT", "NoNewsFound", "- NO NEWS FOUND -");
		AppConfig2.ConfigValues.Visualize = mylang.Get("TEXT", "Visualize", "Visualize");
		AppConfig2.ConfigValues.Visualize = mylang.Get("TEXT", "Visualize", "Visualize");
		AppConfig2.ConfigValues.SelectVisualize = mylang.Get("TEXT", "SelectVisualize", "Select Visualization");
		AppConfig2.ConfigValues.PlayCD = mylang.Get("TEXT", "PlayCD", "Play CD");
		AppConfig2.ConfigValues.More = mylang.Get("TEXT", "More", "More..");
		AppConfig2.ConfigValues.OpenMedia = mylang.Get("TEXT", "OpenMedia", "Open Media");
		AppConfig2.ConfigValues.MostPlayed = mylang.Get("TEXT", "MostPlayed", "Most Played");
		AppConfig2.ConfigValues.LastPlayedList = mylang.Get("TEXT", "LastPlayedList", "Last Played");
		// The key is LastPlayedstart with a lower-case s, while LastPlayedList above uses a
		// capital L.
		AppConfig2.ConfigValues.LastPlayedStart = mylang.Get("TEXT", "LastPlayedstart", "Last Played");
		AppConfig2.ConfigValues.MostPlayedList = mylang.Get("TEXT", "MostPlayedList", "Most Played");
		AppConfig2.ConfigValues.VariousArtists = mylang.Get("TEXT", "VariousArtists", "Various Artists");
		AppConfig2.ConfigValues.ConfirmDialog1 = mylang.Get("TEXT", "ConfirmDialog1", "Select to confirm");
		AppConfig2.ConfigValues.ConfirmDialog2 = mylang.Get("TEXT", "ConfirmDialog2", "Back to cancel");
		AppConfig2.ConfigValues.RemoveGame = mylang.Get("TEXT", "RemoveGame", "Remove Game?");
		AppConfig2.ConfigValues.LocalDisk = mylang.Get("TEXT", "LocalDisk", "Local Disk");
		AppConfig2.ConfigValues.SystemDisk = mylang.Get("TEXT", "SystemDisk", "System Disk");
		AppConfig2.ConfigValues.CDDVD = mylang.Get("TEXT", "CDDVD", "CD/DVD Drive");
		AppConfig2.ConfigValues.NetworkDrive = mylang.Get("TEXT", "NetworkDrive", "Network Drive");
		AppConfig2.ConfigValues.RamDisk = mylang.Get("TEXT", "RamDisk", "Ram Disk");
		AppConfig2.ConfigValues.FloppyDisk = mylang.Get("TEXT", "FloppyDisk", "Floppy Disk");
		AppConfig2.ConfigValues.RemovableDisk = mylang.Get("TEXT", "RemovableDisk", "Removable Disk");
		AppConfig2.ConfigValues.UpdateGameList = mylang.Get("TEXT", "UpdateGameList", "Update List?");
		AppConfig2.ConfigValues.QueueAllRandom = mylang.Get("TEXT", "QueueAllRandom", "Play Randomly");
		AppConfig2.ConfigValues.ThemePickerList = mylang.Get("TEXT", "ThemePickerList", "Theme Picker");
		AppConfig2.ConfigValues.ThemePickerStart = mylang.Get("TEXT", "ThemePickerStart", "Themes");
		// The English text is the key name itself with no spaces. It is shown this way unless a
		// language file supplies a value.
		AppConfig2.ConfigValues.StartScreenSaver = mylang.Get("TEXT", "StartScreenSaver", "StartScreenSaver");
		AppConfig2.ConfigValues.RequestNetPlay = mylang.Get("TEXT", "RequestNetPlay", "Request NetPlay");
		AppConfig2.ConfigValues.CancelNetPlay = mylang.Get("TEXT", "CancelNetPlay", "Cancel NetPlay Request");
		// The property is MameNetPlayStart and the key is MAMENetPlayStart; only the key spelling
		// counts for the lookup.
		AppConfig2.ConfigValues.MameNetPlayStart = mylang.Get("TEXT", "MAMENetPlayStart", "MAME NetPlay");
		AppConfig2.ConfigValues.NetPlayList = mylang.Get("TEXT", "NetPlayList", "NetPlay");
		// This is the last property filled. A new text field added here should follow the same
		// pattern: a ConfigValues property, a TEXT key and English text in the call.
		AppConfig2.ConfigValues.Accept = mylang.Get("TEXT", "Accept", "Accept");
	}
}
