using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using UPNPLib;
using Timer = System.Windows.Forms.Timer;

// MainForm's fields: declared nowhere in the first commit; each with the type its uses need.
public partial class MainForm
{
    // The controls p() (InitializeComponent) creates: the render surface, the timers, the overlay player controls.
    private PictureBox m;
    /// <summary>a: the main loop (RunLoop); b: off while a game runs; d: on at the end of c() and after a game;
    /// e: attract-mode countdown; f: the music timer (B's musicTimer).</summary>
    private Timer a, b, d, e, f;
    private Control h, j, k;

    /// <summary>A game the media service is asked for (MainForm.ArtworkScan.cs): its file name, and the list's other name.
    /// Not the UPnP MediaItem, whose name the readable file gave it.</summary>
    private struct MediaName
    {
        public string Name;
        public string AltName;
    }

    /// <summary>A copy of a player state (SetMusicPlayList.cs holds its constructor); nothing reads its fields.</summary>
    internal sealed partial class PlayerState
    {
        public object a, b, c;
    }
    /// <summary>The embedded media player (CreatePlayerControl); its COM control needs a stand-in (videos job).</summary>
    private AxWMPLib.AxWindowsMediaPlayer g;
    /// <summary>The readable name of the music timer f.</summary>
    private Timer musicTimer => f;
    /// <summary>Timers the MAME launch (RunGame) stops, named only there.</summary>
    private Timer HideVP10PlayButton = new Timer(), HideVP10StartButton = new Timer(), Instruction_Timer = new Timer();
    private Rectangle atp; // MainForm.ListOverlay.cs:506
    private Rectangle ass; // MainForm.UpdateMediaDisplay.cs:207
    private int pdfPageIndex; // MainForm.PdfPages.cs:40
    private Rectangle ats; // MainForm.BitmapText.cs:156
    private Rectangle captionRowScroll; // MainForm.HighlightLayout.cs:489, the caption row's scroll offset (ats is DrawGlyphRow's glyph)
    private ArrayList pdfPages = new ArrayList(); // MainForm.PdfPages.cs:64
    private Rectangle asr; // MainForm.UpdateMediaDisplay.cs:891
    private Rectangle att; // MainForm.BitmapText.cs:158
    private Rectangle atr; // MainForm.ListOverlay.cs:716
    private int ava; // MainForm.RunLoop.cs:2309
    private RectangleF pdfSourceRect; // MainForm.PdfPages.cs:268
    private Rectangle atv; // MainForm.ListOverlay.cs:800
    private Rectangle glyphSource; // MainForm.LegacyTextDraw.cs:84
    private float pdfScrollOffset; // MainForm.PdfPages.cs:38
    private RectangleF pdfDestRect; // MainForm.PdfPages.cs:272
    private StreamReader ask; // MainForm.LoadEmulatorData.cs:1468
    private ShortcutFile avy; // MainForm.CreateSnap.cs:220
    private Rectangle[] avc = new Rectangle[256]; // MainForm.BitmapText.cs:413
    private Rectangle glyphTarget; // MainForm.LegacyTextDraw.cs:86
    private RectangleF bam; // MainForm.RunLoop.cs:99
    private Rectangle[] scrollGlyphs = new Rectangle[256]; // MainForm.LegacyTextDraw.cs:432
    private bool bdm; // MainForm.LaunchSelectedGame.cs:1243
    private double atx; // MainForm.ListOverlay.cs:430
    private int firstVisiblePage; // MainForm.PdfPages.cs:30
    private string bhn; // MainForm.cs:16
    private Thread atb; // MainForm.cs:2981
    private string[] listInfoLines; // MainForm.MameListXml.cs:222
    private double ays; // MainForm.UpdateMediaDisplay.cs:1115
    private int azd; // MainForm.UpdateMediaDisplay.cs:1157
    private Rectangle avr; // MainForm.RunLoop.cs:3428
    private global::AddinRegistry.HInfo bhq; // MainForm.LoadScreen.cs:404
    private double aty; // MainForm.ListOverlay.cs:431
    private int azb; // MainForm.UpdateMediaDisplay.cs:1156
    private string bcj; // MainForm.MediaBrowserListRepeat.cs:82
    private int aut; // MainForm.RunLoop.cs:2659
    private Image aus; // MainForm.BitmapText.cs:392 (B: aut), the glyph sheet
    private Rectangle[] avf; // MainForm.ListOverlay.cs:1924
    private bool asx; // MainForm.BuildPageList.cs:309
    private bool atm; // MainForm.cs:188
    /// <summary>B's atm (MainForm.HandleSelection.cs): a worker the "commands" page waits for; A's twin is not found and
    /// nothing in the code at hand starts it.</summary>
    private Thread commandsWorker;
    private bool bny; // MainForm.cs:2828
    private string bck; // MainForm.MediaBrowserList.cs:124
    private string bmk; // MainForm.BitmapText.cs:67
    private Rectangle[] avd = new Rectangle[256]; // MainForm.BitmapText.cs:481
    private Thread atz; // MainForm.HandleSelection.cs:1584
    private bool bdl; // MainForm.LaunchGame.cs:464
    private string pendingPageKey; // MainForm.PdfPages.cs:34
    private Thread auq; // MainForm.RunLoop.cs:2082
    private string aup; // MainForm.Designer.cs:657 (B: auq)
    private bool atc; // MainForm.RefreshListView.cs:822 (B: atd)
    /// <summary>The ContentDirectory service of the media server being browsed (build B: bhm).</summary>
    private UPnPService bhl; // MainForm.VideoList.cs:809
    private string bmi; // MainForm.BitmapText.cs:74
    private int pdfViewMode; // MainForm.PdfPages.cs:33
    private double baa; // MainForm.RunLoop.cs:87
    private RectangleF bal; // MainForm.RunLoop.cs:95
    /// <summary>The media servers found (UpnpDeviceEntry), in the order found (build B: bhk).</summary>
    private ArrayList bhj = new ArrayList(); // MainForm.VideoList.cs:582
    private double bmh; // MainForm.BitmapText.cs:85
    private int avp; // MainForm.HighlightLayout.cs:116
    private int pdfLastPageIndex; // MainForm.PdfPages.cs:37
    private float ayv; // MainForm.UpdateMediaDisplay.cs:1132
    private int avq; // MainForm.RunLoop.cs:1200
    private int bmv; // MainForm.BitmapText.cs:742
    private Rectangle[] avb = new Rectangle[256]; // MainForm.BitmapText.cs:804
    /// <summary>On once the media-server search has finished (build B: bhl).</summary>
    private bool bhk; // MainForm.MediaBrowserList.cs:306
    private int firstLoadedPage; // MainForm.PdfPages.cs:114
    private Thread aum; // MainForm.cs:4150
    private bool avv; // MainForm.RunLoop.cs:409
    private double azw; // MainForm.RunLoop.cs:2969
    private Rectangle avt; // MainForm.RunLoop.cs:3347
    private int ayb; // MainForm.UpdateOverlay.cs:60
    private string[] bmc; // MainForm.DownloadMedia.cs:445
    private double bds; // MainForm.ListOverlay.cs:1045
    private bool ase; // MainForm.cs:2854
    private float ayt; // MainForm.UpdateMediaDisplay.cs:1118
    private float ayw; // MainForm.UpdateMediaDisplay.cs:1131
    private float ayx; // MainForm.UpdateMediaDisplay.cs:1133
    private string bdj; // MainForm.RunLoop.cs:3700
    private UPnPDeviceFinderClass bna; // MainForm.MediaBrowserList.cs:317
    private double bmp; // MainForm.BitmapText.cs:24
    private ProcessPriorityClass savedPriorityClass; // MainForm.RunMameGame.cs:20
    private bool savedPriorityBoost; // MainForm.RunMameGame.cs:28
    private ProcessPriorityClass awl; // MainForm.RunGameBatch.cs:22
    private bool awm; // MainForm.RunGameBatch.cs:29
    private int lastVisiblePage; // MainForm.PdfPages.cs:32
    private int bhe; // MainForm.cs:836
    private int auc; // MainForm.cs:3106
    private ServiceClient mediaService; // MainForm.ArtworkScan.cs:254
    private float ayz; // MainForm.UpdateMediaDisplay.cs:1116
    private float ayy; // MainForm.UpdateMediaDisplay.cs:1117
    private float ayu; // MainForm.UpdateMediaDisplay.cs:1119
    private bool bhs; // MainForm.RunLoop.cs:214
    private bool azt; // MainForm.RunLoop.cs:533
    private Thread workerThread; // MainForm.RegisterMediaServer.cs:80
    private int bfi; // MainForm.BuildPageList.cs:507
    private string[] bfe; // MainForm.BuildPageList.cs:530
    private string[] bff; // MainForm.BuildPageList.cs:553
    private int beq; // MainForm.HighlightLayout.cs:23
    private int ben; // MainForm.HighlightLayout.cs:517
    private int scrollOffset; // MainForm.LegacyTextDraw.cs:454
    private int asf; // MainForm.EmulatorGameList.cs:1101
    private float pageDrawY; // MainForm.PdfPages.cs:35
    private Thread ato; // MainForm.cs:263
    private bool bhu; // MainForm.UpdateMediaDisplay.cs:31
    private bool azh; // MainForm.UpdateMediaDisplay.cs:388
    private int aza; // MainForm.UpdateMediaDisplay.cs:1201
    private bool bhv; // MainForm.RunLoop.cs:30
    private Rectangle aux; // MainForm.RunLoop.cs:1716
    /// <summary>A's name of the custom menu's cache (CustomMenuCache, IsCustomMenuEnabled's): c the menu titles.</summary>
    private static class bjg { public static string[] c => CustomMenuCache.c; } // MainForm.RunLoop.cs:2401
    private bool ayc; // MainForm.UpdateOverlay.cs:57
    private string bgn; // MainForm.vb.cs:118
    private bool bmo; // MainForm.BitmapText.cs:76
    private Rectangle atw; // MainForm.ListOverlay.cs:802
    private bool atl; // MainForm.cs:187
    private bool asd; // MainForm.cs:2145
    private Thread downloadThread; // MainForm.ValidateEmulators.cs:745
    private ArrayList downloadQueue; // MainForm.DownloadQueue.cs:45
    private ArrayList basicDownloadQueue; // MainForm.DownloadQueue.cs:163
    private Thread ble; // MainForm.StoreLibrary.cs:510
    private int azk; // MainForm.UpdateMediaDisplay.cs:51
    private int azg; // MainForm.UpdateMediaDisplay.cs:120
    private string azj; // MainForm.UpdateMediaDisplay.cs:416
    private int bft; // MainForm.RunLoop.cs:148
    private bool bia; // MainForm.RunLoop.cs:193
    private bool bht; // MainForm.RunLoop.cs:200
    private bool bjf; // MainForm.RunLoop.cs:233
    private int bif; // MainForm.RunLoop.cs:234
    private ArrayList deviceList => bhj; // MainForm.PictureList.cs:77
    private Thread uplayMediaThread; // Banner.Uplay.cs:244
    private Rectangle aye; // MainForm.UpdateOverlay.cs:58
    private Rectangle ayf; // MainForm.UpdateOverlay.cs:59
    private int ayd; // MainForm.UpdateOverlay.cs:68
    private int bmt; // MainForm.BitmapText.cs:39
    private int bmu; // MainForm.BitmapText.cs:41
    private string bmj; // MainForm.BitmapText.cs:62
    private int bmn; // MainForm.BitmapText.cs:63
    private int auo; // MainForm.RunLoop.cs:3112
    private Rectangle aun; // MainForm.BitmapText.cs:359 (B: auo)
    private string bmw; // MainForm.BitmapText.cs:740
    private int bdt; // MainForm.ListOverlay.cs:1693
    /// <summary>The location the media view last opened, for "LAST".</summary>
    private string bhm; // MainForm.VideoList.cs:61
    private int bfg; // MainForm.BuildPageList.cs:546
    private int bfc; // MainForm.BuildPageList.cs:547
    private int bem; // MainForm.HighlightLayout.cs:21
    private int bep; // MainForm.HighlightLayout.cs:518
    private bool bdn; // MainForm.HandleSelection.cs:173
    private string asj; // MainForm.cs:75 (the search key SetMusicPlayList hands on)
    private Rectangle[] fadeGlyphs = new Rectangle[256]; // MainForm.LegacyTextDraw.cs:352
    private float firstPageVisibleHeight; // MainForm.PdfPages.cs:111
    private Thread aua; // MainForm.cs:3978
    private int onlineListCount; // MainForm.ValidateEmulators.cs:548
    private ServiceClient primaryService; // MainForm.ArtworkScan.cs:252
    private ServiceClient secondaryService; // MainForm.ArtworkScan.cs:253
    private int ayp; // MainForm.UpdateMediaDisplay.cs:1090
    private int ban; // MainForm.RunLoop.cs:18
    private bool azy; // MainForm.RunLoop.cs:325
    private bool azu; // MainForm.RunLoop.cs:748
    private double ast; // MainForm.RunLoop.cs:857
    private Thread aud; // MainForm.RunLoop.cs:1006
    private Rectangle avi; // MainForm.RunLoop.cs:1712
    private int auy; // MainForm.RunLoop.cs:2734
    private Rectangle avu; // MainForm.RunLoop.cs:3360
    private Rectangle avs; // MainForm.RunLoop.cs:3424
    private int bhg; // MainForm.MediaBrowserList.cs:322
    private Rectangle avh; // MainForm.RefreshListView.cs:215
    private string axz; // MainForm.UpdateOverlay.cs:50
    private bool bme; // MainForm.DownloadMedia.cs:525
    private FormWindowState atj; // MainForm.ReturnFromGame.cs:40
    /// <summary>The encoding runitgame.bat is written in (asp and batchEncoding are its B and readable names).</summary>
    private System.Text.Encoding asq = System.Text.Encoding.Default; // MainForm.CreateSnap.cs:84
    private bool bhc; // MainForm.vb.cs:941 (build B: bhd)
    private InputState.WindowPlacement bhd; // MainForm.cs:726
    private int bmr; // MainForm.BitmapText.cs:38
    private int bms; // MainForm.BitmapText.cs:40
    private string bmm; // MainForm.BitmapText.cs:72
    private bool bdu; // MainForm.ListOverlay.cs:288
    private int bdq; // MainForm.ListOverlay.cs:1042
    private int bdr; // MainForm.ListOverlay.cs:1044
    private bool bhp; // MainForm.RefreshListView.cs:300 (build B: bhq)
    private int bfd; // MainForm.BuildPageList.cs:548
    private int bfh; // MainForm.BuildPageList.cs:577
    private string bdd; // MainForm.WebRequest.cs:416
    private string bdf; // MainForm.WebRequest.cs:426
    private string bdg; // MainForm.WebRequest.cs:436
    private string bdh; // MainForm.WebRequest.cs:446
    private string bde; // MainForm.WebRequest.cs:456
    private int beo; // MainForm.HighlightLayout.cs:473
    private bool pdfViewerActive; // MainForm.PdfPages.cs:20
    private int previousFirstVisiblePage; // MainForm.PdfPages.cs:31
    private Thread extractThread; // MainForm.PdfPages.cs:687
    private bool bji; // MainForm.ProcessNavigation.cs:39
    private Rectangle asz; // MainForm.UpdateMediaDisplay.cs:949
    /// <summary>B's asz (MainForm.ProcessNavigation.cs): the menu list view's change flag; A's twin is not found and nothing sets it.</summary>
    private bool menuListViewChanged;
    private int bef; // MainForm.ProcessNavigation.cs:474
    private bool artworkScanDone; // MainForm.ArtworkScan.cs:54
    private bool videoScanDone; // MainForm.ArtworkScan.cs:55
    private bool downloadQueueDone; // MainForm.DownloadQueue.cs:45
    private int downloadsLeft; // MainForm.DownloadQueue.cs:53
    private string lastDownloadFolder; // MainForm.DownloadQueue.cs:61
    private int basicDownloadsLeft; // MainForm.DownloadQueue.cs:169
    private StreamReader dataReader; // MainForm.MusicLibrary.cs:897
    private int azf; // MainForm.UpdateMediaDisplay.cs:1155
    private int azc; // MainForm.UpdateMediaDisplay.cs:1202
    private int big; // MainForm.RunLoop.cs:235
    private string bih; // MainForm.RunLoop.cs:236
    private string bii; // MainForm.RunLoop.cs:237
    private string bij; // MainForm.RunLoop.cs:238 (a saved view's string; B's AppState.rf in 16.2 is not A's hook)
    private int bik; // MainForm.RunLoop.cs:239
    private int bil; // MainForm.RunLoop.cs:240
    private int bim; // MainForm.RunLoop.cs:241
    private int bin; // MainForm.RunLoop.cs:242
    private int bio; // MainForm.RunLoop.cs:243
    private int bip; // MainForm.RunLoop.cs:244
    private int biq; // MainForm.RunLoop.cs:245
    private int bir; // MainForm.RunLoop.cs:246
    private string bis; // MainForm.RunLoop.cs:247
    private string bit; // MainForm.RunLoop.cs:248
    private string biw; // MainForm.RunLoop.cs:249
    private string biu; // MainForm.RunLoop.cs:250
    private string biv; // MainForm.RunLoop.cs:251
    private string bix; // MainForm.RunLoop.cs:252
    private string biy; // MainForm.RunLoop.cs:253
    private string biz; // MainForm.RunLoop.cs:254
    private string bja; // MainForm.RunLoop.cs:255
    private int bje; // MainForm.RunLoop.cs:256
    private int bjd; // MainForm.RunLoop.cs:257
    private ArrayList mediaServers => bhj; // MainForm.RegisterMediaServer.cs:31
    private bool workerRunning; // MainForm.RegisterMediaServer.cs:82
    private int FadeAlphaBlendValueTheme; // M_DirectDraw.cs:1216
    private string aya; // MainForm.UpdateOverlay.cs:52
    private Rectangle ayg; // MainForm.UpdateOverlay.cs:178
    private Rectangle ayh; // MainForm.UpdateOverlay.cs:211
    private string bmd; // MainForm.DownloadMedia.cs:523
    private bool bgz; // MainForm.vb.cs:377
    private string bmq; // MainForm.BitmapText.cs:33
    private string bml; // MainForm.BitmapText.cs:74
    private bool useCurrentGame; // MainForm.RunMameGame.cs:55
    private bool bfm; // MainForm.BuildPageList.cs:44
    private bool bfl; // MainForm.BuildPageList.cs:44
    private int bfj; // MainForm.BuildPageList.cs:507
    private int bfk; // MainForm.BuildPageList.cs:507
    private int bfa; // MainForm.BuildPageList.cs:545
    private bool ata; // MainForm.HighlightLayout.cs:297
    private int ber; // MainForm.HighlightLayout.cs:546
    private int bel; // MainForm.HighlightLayout.cs:652
    private int bmx; // MainForm.ThemeLayout.cs:14
    private int bmy; // MainForm.ThemeLayout.cs:15
    private System.Text.Encoding asp => asq;
    private Rectangle[] largeGlyphs = new Rectangle[256]; // MainForm.LegacyTextDraw.cs:277
    private string bbl; // MainForm.UploadFormData.cs:10
    private bool bbm; // MainForm.UploadFormData.cs:11
    private bool bbn; // MainForm.UploadFormData.cs:12
    /// <summary>The shortcut games (ShortcutEntry); nothing in the first commit fills it.</summary>
    private object[] blk = new object[0]; // MainForm.LaunchGame.cs:363
    /// <summary>The Uplay games (UplayEntry), build B's blk; nothing in the first commit fills it.</summary>
    private object[] blj = new object[0]; // MainForm.StoreLibrary.cs:541
    private bool asw; // MainForm.ProcessNavigation.cs:586
    private bool basicDownloadQueueDone; // MainForm.DownloadQueue.cs:163
    private Thread loaderThread; // MainForm.MusicLibrary.cs:695
    private bool auj; // MainForm.UpdateMediaDisplay.cs:139
    private int ayj; // MainForm.UpdateMediaDisplay.cs:819
    private string ayl; // MainForm.UpdateMediaDisplay.cs:819
    private string ayk; // MainForm.UpdateMediaDisplay.cs:832
    private string ayq; // MainForm.UpdateMediaDisplay.cs:1091
    private bool aym; // MainForm.UpdateMediaDisplay.cs:1110
    private bool ayr; // MainForm.UpdateMediaDisplay.cs:1112
    private int aze; // MainForm.UpdateMediaDisplay.cs:1154
    private bool bhx; // MainForm.RunLoop.cs:34
    private bool bhy; // MainForm.RunLoop.cs:47
    private int bhr; // MainForm.RunLoop.cs:65
    private string bjc; // MainForm.RunLoop.cs:258
    private Thread bhz; // MainForm.RunLoop.cs:308
    private Thread auw; // MainForm.RunLoop.cs:419
    private Thread bat; // MainForm.RunLoop.cs:482
    private Thread bau; // MainForm.RunLoop.cs:486
    private bool azv; // MainForm.RunLoop.cs:774
    private double asu; // MainForm.RunLoop.cs:980
    private bool aul; // MainForm.RunLoop.cs:1173
    private bool avm; // MainForm.RunLoop.cs:1670
    private bool bgj; // MainForm.RunLoop.cs:1833
    private bool bid; // MainForm.RunLoop.cs:3472
    private Thread bbs; // MainForm.RunLoop.cs:3691
    private string bdk; // MainForm.RunLoop.cs:3745
    /// <summary>What the media-server finder reports to (CreateAsyncFind).</summary>
    private object n => new DeviceFinderCallback(RegisterMediaServer, RefreshView, MarkRefreshPending); // MainForm.MediaBrowserList.cs:322
    private ArrayList azo = new ArrayList(); // MainForm.LoadScreen.cs:850
    private bool azp; // MainForm.LoadScreen.cs:851
    private bool bho; // MainForm.VideoList.cs:1052
    private string bjb; // MainForm.RefreshListView.cs:229
    private Thread auv; // MainForm.RefreshListView.cs:717
    private object[] uplayGames { get => blj; set => blj = value; } // Banner.Uplay.cs:79
    private object workerArgument; // MainForm.RegisterMediaServer.cs:105
    private double ayi; // MainForm.UpdateOverlay.cs:126
    private System.Text.Encoding batchEncoding => asq;
    private Rectangle atq; // MainForm.ListOverlay.cs:2303
    private GameList.GameEntry bfb; // MainForm.BuildPageList.cs:95
    private GameList.GameEntry bez; // MainForm.BuildPageList.cs:96
    private int bey; // MainForm.BuildPageList.cs:97
    private object[] bcy; // MainForm.WebRequest.cs:74
    private int aue; // MainForm.WebRequest.cs:227
    private int aug; // MainForm.WebRequest.cs:228
    private int auh; // MainForm.WebRequest.cs:229
    /// <summary>The Epic games (EpicLaunchInfo); nothing in the first commit fills it.</summary>
    private object[] bll = new object[0]; // MainForm.LaunchGame.cs:313
    private FormWindowState atk; // MainForm.LaunchGame.cs:2242
    private bool suppressAutoExit; // MainForm.PdfPages.cs:451
    private double elapsedSeconds; // MainForm.PdfPages.cs:477
    private bool bjk; // MainForm.ProcessNavigation.cs:39
    private object azn; // MainForm.cs:13
    private int asy; // MainForm.cs:67
    private string aub; // MainForm.cs:3157
    private ArrayList pendingArtwork; // MainForm.ArtworkScan.cs:52
    private ArrayList pendingVideos; // MainForm.ArtworkScan.cs:53
    private System.Collections.Generic.Dictionary<string, string> bnc; // MainForm.StoreLibrary.cs:574
    private bool axj; // MainForm.UpdateMediaDisplay.cs:814
    private string ayo; // MainForm.UpdateMediaDisplay.cs:969
    private bool ayn; // MainForm.UpdateMediaDisplay.cs:970
    private double bad; // MainForm.RunLoop.cs:71
    private double bae; // MainForm.RunLoop.cs:72
    private int bap; // MainForm.RunLoop.cs:521
    private int baq; // MainForm.RunLoop.cs:521
    private object bas; // MainForm.RunLoop.cs:536
    private bool avw; // MainForm.RunLoop.cs:650
    private int ath; // MainForm.RunLoop.cs:996
    private bool asl; // MainForm.RunLoop.cs:1950
    private bool bjh; // MainForm.RunLoop.cs:3206
    private int azx; // MainForm.RunLoop.cs:3782
    private bool bie; // MainForm.LoadScreen.cs:308
    private bool bmb; // MainForm.BuildGameMap.cs:54
    private UPnPService ContentDirectoryService { get => bhl; set => bhl = value; } // MainForm.PictureList.cs:293
    private bool bhw { get => bhv; set => bhv = value; } // MainForm.RefreshListView.cs:19, B name of bhv (the loading state)
    private object[] gogGames; // Banner.Uplay.cs:310
    private object[] epicGames { get => bll; set => bll = value; } // Banner.Uplay.cs:456
    private WMPLib.IWMPPlayer4 bok; // MainForm.CopyVideoCollectionToo.cs:310
    private int deviceAddedCode => bhg; // MainForm.RegisterMediaServer.cs:16
    private bool refreshPending { get => bhk; set => bhk = value; } // MainForm.RegisterMediaServer.cs:74
    private double workerScale; // MainForm.RegisterMediaServer.cs:96
    private int workerWidth; // MainForm.RegisterMediaServer.cs:97
    private int workerHeight; // MainForm.RegisterMediaServer.cs:98
    private int workerTargetWidth; // MainForm.RegisterMediaServer.cs:99
    private int workerTargetHeight; // MainForm.RegisterMediaServer.cs:100
    private bool workerCancelled; // MainForm.RegisterMediaServer.cs:101
    private bool workerFinished; // MainForm.RegisterMediaServer.cs:102
    private bool workerStarted; // MainForm.RegisterMediaServer.cs:104
    private int workerStartTime; // MainForm.RegisterMediaServer.cs:111
    private bool azi; // MainForm.UpdateMediaDisplay.cs:389

    // The renderer's textures (bdz, bea) and text painters (bcq, bct), src/Display/.
    private PageImage bdz; // MainForm.UpdateMediaDisplay.cs:1432
    private PageImage bea; // MainForm.GridNavigationKeys.cs:507
    private TextPainter bcq; // MainForm.BitmapText.cs:150
    private TextPainter bct; // MainForm.BitmapText.cs:782

    // The gamepads and the DirectInput keyboard (src/Input/).
    private JoystickInput bha = JoystickInput.Device; // MainForm.LaunchGame.cs:1400
    private DirectInputKeyboard bhb = new DirectInputKeyboard(); // MainForm.LaunchGame.cs:536

    // The downloaders (nothing assigns them) and the flag holder cs.
    /// <summary>B's music source (MainForm.JukeboxPlaylist.cs): a set means the UPnP servers are searched instead of the music
    /// folder. Nothing in the code at hand sets it.</summary>
    private sealed class MusicSource { public bool a; }
    private readonly MusicSource cs = new MusicSource(); // MainForm.JukeboxPlaylist.cs:257
    private DownloadClient downloader; // MainForm.DownloadQueue.cs:82
    private DownloadClient basicDownloader; // MainForm.DownloadQueue.cs:178
}
