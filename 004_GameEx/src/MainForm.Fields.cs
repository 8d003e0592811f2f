using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using UPNPLib;
using Timer = System.Windows.Forms.Timer;

// MainForm's fields (issue 14): declared nowhere in the first commit; each with the type its uses need.
public partial class MainForm
{
    // The controls p() (InitializeComponent) creates: the render surface, the timers, the overlay player controls.
    private PictureBox m;
    /// <summary>a: the main loop (RunLoop); b: off while a game runs; d: on at the end of c() and after a game;
    /// e: attract-mode countdown; f: the music timer (B's musicTimer).</summary>
    private Timer a, b, d, e, f;
    private Control h, j, k;

    /// <summary>A game the media service is asked for (MainForm.6.cs): its file name, and the list's other name.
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
    private Rectangle atp; // MainForm.13.cs:506
    private Rectangle ass; // MainForm.3.cs:207
    private int pdfPageIndex; // MainForm.23.cs:40
    private Rectangle ats; // MainForm.25.cs:156
    private Rectangle captionRowScroll; // MainForm.14.cs:489, the caption row's scroll offset (ats is DrawGlyphRow's glyph)
    private ArrayList pdfPages = new ArrayList(); // MainForm.23.cs:64
    private Rectangle asr; // MainForm.3.cs:891
    private Rectangle att; // MainForm.25.cs:158
    private Rectangle atr; // MainForm.13.cs:716
    private int ava; // MainForm.5.cs:2309
    private RectangleF pdfSourceRect; // MainForm.23.cs:268
    private Rectangle atv; // MainForm.13.cs:800
    private Rectangle glyphSource; // MainForm.24.cs:84
    private float pdfScrollOffset; // MainForm.23.cs:38
    private RectangleF pdfDestRect; // MainForm.23.cs:272
    private StreamReader ask; // MainForm.12.cs:1468
    private ShortcutFile avy; // MainForm.2.cs:220
    private Rectangle[] avc = new Rectangle[256]; // MainForm.25.cs:413
    private Rectangle glyphTarget; // MainForm.24.cs:86
    private RectangleF bam; // MainForm.5.cs:99
    private Rectangle[] scrollGlyphs = new Rectangle[256]; // MainForm.24.cs:432
    private bool bdm; // MainForm.8.2.cs:1243
    private double atx; // MainForm.13.cs:430
    private int firstVisiblePage; // MainForm.23.cs:30
    private string bhn; // MainForm.cs:16
    private Thread atb; // MainForm.cs:2981
    private string[] listInfoLines; // MainForm.4.cs:222
    private double ays; // MainForm.3.cs:1115
    private int azd; // MainForm.3.cs:1157
    private Rectangle avr; // MainForm.5.cs:3428
    private global::AddinRegistry.HInfo bhq; // MainForm.20.cs:404
    private double aty; // MainForm.13.cs:431
    private int azb; // MainForm.3.cs:1156
    private string bcj; // MainForm.18.cs:82
    private int aut; // MainForm.5.cs:2659
    private Image aus; // MainForm.25.cs:392 (B: aut), the glyph sheet
    private Rectangle[] avf; // MainForm.13.cs:1924
    private bool asx; // MainForm.15.cs:309
    private bool atm; // MainForm.cs:188
    /// <summary>B's atm (MainForm.15.2.cs): a worker the "commands" page waits for; A's twin is not found and
    /// nothing in the code at hand starts it.</summary>
    private Thread commandsWorker;
    private bool bny; // MainForm.cs:2828
    private string bck; // MainForm.11.2.cs:124
    private string bmk; // MainForm.25.cs:67
    private Rectangle[] avd = new Rectangle[256]; // MainForm.25.cs:481
    private Thread atz; // MainForm.15.2.cs:1584
    private bool bdl; // MainForm.16.cs:464
    private string pendingPageKey; // MainForm.23.cs:34
    private Thread auq; // MainForm.5.cs:2082
    private string aup; // MainForm.Designer.cs:657 (B: auq)
    private bool atc; // MainForm.16.2.cs:822 (B: atd)
    /// <summary>The ContentDirectory service of the media server being browsed (build B: bhm).</summary>
    private UPnPService bhl; // MainForm.19.cs:809
    private string bmi; // MainForm.25.cs:74
    private int pdfViewMode; // MainForm.23.cs:33
    private double baa; // MainForm.5.cs:87
    private RectangleF bal; // MainForm.5.cs:95
    /// <summary>The media servers found (UpnpDeviceEntry), in the order found (build B: bhk).</summary>
    private ArrayList bhj = new ArrayList(); // MainForm.19.cs:582
    private double bmh; // MainForm.25.cs:85
    private int avp; // MainForm.14.cs:116
    private int pdfLastPageIndex; // MainForm.23.cs:37
    private float ayv; // MainForm.3.cs:1132
    private int avq; // MainForm.5.cs:1200
    private int bmv; // MainForm.25.cs:742
    private Rectangle[] avb = new Rectangle[256]; // MainForm.25.cs:804
    /// <summary>On once the media-server search has finished (build B: bhl).</summary>
    private bool bhk; // MainForm.11.2.cs:306
    private int firstLoadedPage; // MainForm.23.cs:114
    private Thread aum; // MainForm.cs:4150
    private bool avv; // MainForm.5.cs:409
    private double azw; // MainForm.5.cs:2969
    private Rectangle avt; // MainForm.5.cs:3347
    private int ayb; // MainForm.28.cs:60
    private string[] bmc; // MainForm.23.2.cs:445
    private double bds; // MainForm.13.cs:1045
    private bool ase; // MainForm.cs:2854
    private float ayt; // MainForm.3.cs:1118
    private float ayw; // MainForm.3.cs:1131
    private float ayx; // MainForm.3.cs:1133
    private string bdj; // MainForm.5.cs:3700
    private UPnPDeviceFinderClass bna; // MainForm.11.2.cs:317
    private double bmp; // MainForm.25.cs:24
    private ProcessPriorityClass savedPriorityClass; // MainForm.17.cs:20
    private bool savedPriorityBoost; // MainForm.17.cs:28
    private ProcessPriorityClass awl; // MainForm.7.2.cs:22
    private bool awm; // MainForm.7.2.cs:29
    private int lastVisiblePage; // MainForm.23.cs:32
    private int bhe; // MainForm.cs:836
    private int auc; // MainForm.cs:3106
    private ServiceClient mediaService; // MainForm.6.cs:254
    private float ayz; // MainForm.3.cs:1116
    private float ayy; // MainForm.3.cs:1117
    private float ayu; // MainForm.3.cs:1119
    private bool bhs; // MainForm.5.cs:214
    private bool azt; // MainForm.5.cs:533
    private Thread workerThread; // MainForm.12.2.cs:80
    private int bfi; // MainForm.15.cs:507
    private string[] bfe; // MainForm.15.cs:530
    private string[] bff; // MainForm.15.cs:553
    private int beq; // MainForm.14.cs:23
    private int ben; // MainForm.14.cs:517
    private int scrollOffset; // MainForm.24.cs:454
    private int asf; // MainForm.7.cs:1101
    private float pageDrawY; // MainForm.23.cs:35
    private Thread ato; // MainForm.cs:263
    private bool bhu; // MainForm.3.cs:31
    private bool azh; // MainForm.3.cs:388
    private int aza; // MainForm.3.cs:1201
    private bool bhv; // MainForm.5.cs:30
    private Rectangle aux; // MainForm.5.cs:1716
    /// <summary>A's name of the custom menu's cache (CustomMenuCache, IsCustomMenuEnabled's): c the menu titles.</summary>
    private static class bjg { public static string[] c => CustomMenuCache.c; } // MainForm.5.cs:2401
    private bool ayc; // MainForm.28.cs:57
    private string bgn; // MainForm.vb.cs:118
    private bool bmo; // MainForm.25.cs:76
    private Rectangle atw; // MainForm.13.cs:802
    private bool atl; // MainForm.cs:187
    private bool asd; // MainForm.cs:2145
    private Thread downloadThread; // MainForm.8.cs:745
    private ArrayList downloadQueue; // MainForm.2.3.cs:45
    private ArrayList basicDownloadQueue; // MainForm.2.3.cs:163
    private Thread ble; // MainForm.22.2.cs:510
    private int azk; // MainForm.3.cs:51
    private int azg; // MainForm.3.cs:120
    private string azj; // MainForm.3.cs:416
    private int bft; // MainForm.5.cs:148
    private bool bia; // MainForm.5.cs:193
    private bool bht; // MainForm.5.cs:200
    private bool bjf; // MainForm.5.cs:233
    private int bif; // MainForm.5.cs:234
    private ArrayList deviceList => bhj; // MainForm.19.2.cs:77
    private Thread uplayMediaThread; // Banner.Uplay.cs:244
    private Rectangle aye; // MainForm.28.cs:58
    private Rectangle ayf; // MainForm.28.cs:59
    private int ayd; // MainForm.28.cs:68
    private int bmt; // MainForm.25.cs:39
    private int bmu; // MainForm.25.cs:41
    private string bmj; // MainForm.25.cs:62
    private int bmn; // MainForm.25.cs:63
    private int auo; // MainForm.5.cs:3112
    private Rectangle aun; // MainForm.25.cs:359 (B: auo)
    private string bmw; // MainForm.25.cs:740
    private int bdt; // MainForm.13.cs:1693
    /// <summary>The location the media view last opened, for "LAST".</summary>
    private string bhm; // MainForm.19.cs:61
    private int bfg; // MainForm.15.cs:546
    private int bfc; // MainForm.15.cs:547
    private int bem; // MainForm.14.cs:21
    private int bep; // MainForm.14.cs:518
    private bool bdn; // MainForm.15.2.cs:173
    private string asj; // MainForm.cs:75 (the search key SetMusicPlayList hands on)
    private Rectangle[] fadeGlyphs = new Rectangle[256]; // MainForm.24.cs:352
    private float firstPageVisibleHeight; // MainForm.23.cs:111
    private Thread aua; // MainForm.cs:3978
    private int onlineListCount; // MainForm.8.cs:548
    private ServiceClient primaryService; // MainForm.6.cs:252
    private ServiceClient secondaryService; // MainForm.6.cs:253
    private int ayp; // MainForm.3.cs:1090
    private int ban; // MainForm.5.cs:18
    private bool azy; // MainForm.5.cs:325
    private bool azu; // MainForm.5.cs:748
    private double ast; // MainForm.5.cs:857
    private Thread aud; // MainForm.5.cs:1006
    private Rectangle avi; // MainForm.5.cs:1712
    private int auy; // MainForm.5.cs:2734
    private Rectangle avu; // MainForm.5.cs:3360
    private Rectangle avs; // MainForm.5.cs:3424
    private int bhg; // MainForm.11.2.cs:322
    private Rectangle avh; // MainForm.16.2.cs:215
    private string axz; // MainForm.28.cs:50
    private bool bme; // MainForm.23.2.cs:525
    private FormWindowState atj; // MainForm.6.2.cs:40
    /// <summary>The encoding runitgame.bat is written in (asp and batchEncoding are its B and readable names).</summary>
    private System.Text.Encoding asq = System.Text.Encoding.Default; // MainForm.2.cs:84
    private bool bhc; // MainForm.vb.cs:941 (build B: bhd)
    private InputState.WindowPlacement bhd; // MainForm.cs:726
    private int bmr; // MainForm.25.cs:38
    private int bms; // MainForm.25.cs:40
    private string bmm; // MainForm.25.cs:72
    private bool bdu; // MainForm.13.cs:288
    private int bdq; // MainForm.13.cs:1042
    private int bdr; // MainForm.13.cs:1044
    private bool bhp; // MainForm.16.2.cs:300 (build B: bhq)
    private int bfd; // MainForm.15.cs:548
    private int bfh; // MainForm.15.cs:577
    private string bdd; // MainForm.10.cs:416
    private string bdf; // MainForm.10.cs:426
    private string bdg; // MainForm.10.cs:436
    private string bdh; // MainForm.10.cs:446
    private string bde; // MainForm.10.cs:456
    private int beo; // MainForm.14.cs:473
    private bool pdfViewerActive; // MainForm.23.cs:20
    private int previousFirstVisiblePage; // MainForm.23.cs:31
    private Thread extractThread; // MainForm.23.cs:687
    private bool bji; // MainForm.5.2.cs:39
    private Rectangle asz; // MainForm.3.cs:949
    /// <summary>B's asz (MainForm.5.2.cs): the menu list view's change flag; A's twin is not found and nothing sets it.</summary>
    private bool menuListViewChanged;
    private int bef; // MainForm.5.2.cs:474
    private bool artworkScanDone; // MainForm.6.cs:54
    private bool videoScanDone; // MainForm.6.cs:55
    private bool downloadQueueDone; // MainForm.2.3.cs:45
    private int downloadsLeft; // MainForm.2.3.cs:53
    private string lastDownloadFolder; // MainForm.2.3.cs:61
    private int basicDownloadsLeft; // MainForm.2.3.cs:169
    private StreamReader dataReader; // MainForm.20.2.cs:897
    private int azf; // MainForm.3.cs:1155
    private int azc; // MainForm.3.cs:1202
    private int big; // MainForm.5.cs:235
    private string bih; // MainForm.5.cs:236
    private string bii; // MainForm.5.cs:237
    private string bij; // MainForm.5.cs:238 (a saved view's string; B's AppState.rf in 16.2 is not A's hook)
    private int bik; // MainForm.5.cs:239
    private int bil; // MainForm.5.cs:240
    private int bim; // MainForm.5.cs:241
    private int bin; // MainForm.5.cs:242
    private int bio; // MainForm.5.cs:243
    private int bip; // MainForm.5.cs:244
    private int biq; // MainForm.5.cs:245
    private int bir; // MainForm.5.cs:246
    private string bis; // MainForm.5.cs:247
    private string bit; // MainForm.5.cs:248
    private string biw; // MainForm.5.cs:249
    private string biu; // MainForm.5.cs:250
    private string biv; // MainForm.5.cs:251
    private string bix; // MainForm.5.cs:252
    private string biy; // MainForm.5.cs:253
    private string biz; // MainForm.5.cs:254
    private string bja; // MainForm.5.cs:255
    private int bje; // MainForm.5.cs:256
    private int bjd; // MainForm.5.cs:257
    private ArrayList mediaServers => bhj; // MainForm.12.2.cs:31
    private bool workerRunning; // MainForm.12.2.cs:82
    private int FadeAlphaBlendValueTheme; // M_DirectDraw.cs:1216
    private string aya; // MainForm.28.cs:52
    private Rectangle ayg; // MainForm.28.cs:178
    private Rectangle ayh; // MainForm.28.cs:211
    private string bmd; // MainForm.23.2.cs:523
    private bool bgz; // MainForm.vb.cs:377
    private string bmq; // MainForm.25.cs:33
    private string bml; // MainForm.25.cs:74
    private bool useCurrentGame; // MainForm.17.cs:55
    private bool bfm; // MainForm.15.cs:44
    private bool bfl; // MainForm.15.cs:44
    private int bfj; // MainForm.15.cs:507
    private int bfk; // MainForm.15.cs:507
    private int bfa; // MainForm.15.cs:545
    private bool ata; // MainForm.14.cs:297
    private int ber; // MainForm.14.cs:546
    private int bel; // MainForm.14.cs:652
    private int bmx; // MainForm.26.cs:14
    private int bmy; // MainForm.26.cs:15
    private System.Text.Encoding asp => asq;
    private Rectangle[] largeGlyphs = new Rectangle[256]; // MainForm.24.cs:277
    private string bbl; // MainForm.3.2.cs:10
    private bool bbm; // MainForm.3.2.cs:11
    private bool bbn; // MainForm.3.2.cs:12
    /// <summary>The shortcut games (ShortcutEntry); nothing in the first commit fills it.</summary>
    private object[] blk = new object[0]; // MainForm.16.cs:363
    /// <summary>The Uplay games (UplayEntry), build B's blk; nothing in the first commit fills it.</summary>
    private object[] blj = new object[0]; // MainForm.22.2.cs:541
    private bool asw; // MainForm.5.2.cs:586
    private bool basicDownloadQueueDone; // MainForm.2.3.cs:163
    private Thread loaderThread; // MainForm.20.2.cs:695
    private bool auj; // MainForm.3.cs:139
    private int ayj; // MainForm.3.cs:819
    private string ayl; // MainForm.3.cs:819
    private string ayk; // MainForm.3.cs:832
    private string ayq; // MainForm.3.cs:1091
    private bool aym; // MainForm.3.cs:1110
    private bool ayr; // MainForm.3.cs:1112
    private int aze; // MainForm.3.cs:1154
    private bool bhx; // MainForm.5.cs:34
    private bool bhy; // MainForm.5.cs:47
    private int bhr; // MainForm.5.cs:65
    private string bjc; // MainForm.5.cs:258
    private Thread bhz; // MainForm.5.cs:308
    private Thread auw; // MainForm.5.cs:419
    private Thread bat; // MainForm.5.cs:482
    private Thread bau; // MainForm.5.cs:486
    private bool azv; // MainForm.5.cs:774
    private double asu; // MainForm.5.cs:980
    private bool aul; // MainForm.5.cs:1173
    private bool avm; // MainForm.5.cs:1670
    private bool bgj; // MainForm.5.cs:1833
    private bool bid; // MainForm.5.cs:3472
    private Thread bbs; // MainForm.5.cs:3691
    private string bdk; // MainForm.5.cs:3745
    /// <summary>What the media-server finder reports to (CreateAsyncFind).</summary>
    private object n => new DeviceFinderCallback(RegisterMediaServer, RefreshView, MarkRefreshPending); // MainForm.11.2.cs:322
    private ArrayList azo = new ArrayList(); // MainForm.20.cs:850
    private bool azp; // MainForm.20.cs:851
    private bool bho; // MainForm.19.cs:1052
    private string bjb; // MainForm.16.2.cs:229
    private Thread auv; // MainForm.16.2.cs:717
    private object[] uplayGames { get => blj; set => blj = value; } // Banner.Uplay.cs:79
    private object workerArgument; // MainForm.12.2.cs:105
    private double ayi; // MainForm.28.cs:126
    private System.Text.Encoding batchEncoding => asq;
    private Rectangle atq; // MainForm.13.cs:2303
    private GameList.GameEntry bfb; // MainForm.15.cs:95
    private GameList.GameEntry bez; // MainForm.15.cs:96
    private int bey; // MainForm.15.cs:97
    private object[] bcy; // MainForm.10.cs:74
    private int aue; // MainForm.10.cs:227
    private int aug; // MainForm.10.cs:228
    private int auh; // MainForm.10.cs:229
    /// <summary>The Epic games (EpicLaunchInfo); nothing in the first commit fills it.</summary>
    private object[] bll = new object[0]; // MainForm.16.cs:313
    private FormWindowState atk; // MainForm.16.cs:2242
    private bool suppressAutoExit; // MainForm.23.cs:451
    private double elapsedSeconds; // MainForm.23.cs:477
    private bool bjk; // MainForm.5.2.cs:39
    private object azn; // MainForm.cs:13
    private int asy; // MainForm.cs:67
    private string aub; // MainForm.cs:3157
    private ArrayList pendingArtwork; // MainForm.6.cs:52
    private ArrayList pendingVideos; // MainForm.6.cs:53
    private System.Collections.Generic.Dictionary<string, string> bnc; // MainForm.22.2.cs:574
    private bool axj; // MainForm.3.cs:814
    private string ayo; // MainForm.3.cs:969
    private bool ayn; // MainForm.3.cs:970
    private double bad; // MainForm.5.cs:71
    private double bae; // MainForm.5.cs:72
    private int bap; // MainForm.5.cs:521
    private int baq; // MainForm.5.cs:521
    private object bas; // MainForm.5.cs:536
    private bool avw; // MainForm.5.cs:650
    private int ath; // MainForm.5.cs:996
    private bool asl; // MainForm.5.cs:1950
    private bool bjh; // MainForm.5.cs:3206
    private int azx; // MainForm.5.cs:3782
    private bool bie; // MainForm.20.cs:308
    private bool bmb; // MainForm.21.2.cs:54
    private UPnPService ContentDirectoryService { get => bhl; set => bhl = value; } // MainForm.19.2.cs:293
    private bool bhw { get => bhv; set => bhv = value; } // MainForm.16.2.cs:19, B name of bhv (the loading state)
    private object[] gogGames; // Banner.Uplay.cs:310
    private object[] epicGames { get => bll; set => bll = value; } // Banner.Uplay.cs:456
    private WMPLib.IWMPPlayer4 bok; // MainForm.CopyVideoCollectionToo.cs:310
    private int deviceAddedCode => bhg; // MainForm.12.2.cs:16
    private bool refreshPending { get => bhk; set => bhk = value; } // MainForm.12.2.cs:74
    private double workerScale; // MainForm.12.2.cs:96
    private int workerWidth; // MainForm.12.2.cs:97
    private int workerHeight; // MainForm.12.2.cs:98
    private int workerTargetWidth; // MainForm.12.2.cs:99
    private int workerTargetHeight; // MainForm.12.2.cs:100
    private bool workerCancelled; // MainForm.12.2.cs:101
    private bool workerFinished; // MainForm.12.2.cs:102
    private bool workerStarted; // MainForm.12.2.cs:104
    private int workerStartTime; // MainForm.12.2.cs:111
    private bool azi; // MainForm.3.cs:389

    // The renderer's textures (bdz, bea) and text painters (bcq, bct), src/Display/.
    private PageImage bdz; // MainForm.3.cs:1432
    private PageImage bea; // MainForm.18.2.cs:507
    private TextPainter bcq; // MainForm.25.cs:150
    private TextPainter bct; // MainForm.25.cs:782

    // The gamepads and the DirectInput keyboard (src/Input/).
    private JoystickInput bha = JoystickInput.Device; // MainForm.16.cs:1400
    private DirectInputKeyboard bhb = new DirectInputKeyboard(); // MainForm.16.cs:536

    // The downloaders (nothing assigns them) and the flag holder cs.
    /// <summary>B's music source (MainForm.27.cs): a set means the UPnP servers are searched instead of the music
    /// folder. Nothing in the code at hand sets it.</summary>
    private sealed class MusicSource { public bool a; }
    private readonly MusicSource cs = new MusicSource(); // MainForm.27.cs:257
    private DownloadClient downloader; // MainForm.2.3.cs:82
    private DownloadClient basicDownloader; // MainForm.2.3.cs:178
}
