/*
 * Holds the program's shared state as static fields of one partial class, so every part of the
 * program reads and writes the same values without passing them along. Many fields are also
 * reached through a second name: properties that get and set a field, and ref-returning properties
 * over dq and cas, so a write through either name lands in the same storage. A few fields start
 * filled: the arrays (lq and lr with 1006 slots, hc with 101, hv and ox with 6, fu with 5, gr with
 * 1), the info objects ip, gt, gy and Session, the empty list ko, the lock object k, and oj at 1.
 * Every other field holds its type's default (0, false, null or an empty Rectangle) until code
 * elsewhere sets it.
 */
using System;
using System.Drawing;
using System.Threading;

internal sealed partial class AppState
{
    /// <summary>
    /// SelectedIndex in AppState.Names.cs gets and sets this field, so both names always hold the
    /// same value.
    /// </summary>
    public static int oq;
    public static int @or;
    public static double nq;
    public static int te;
    public static int tf;
    /// <summary>
    /// cat, AppPath and AppFolder (AppState.Names.cs) all get and set car, so assigning any one of
    /// them changes what the other two return.
    /// </summary>
    public static string car;
    /// <summary>
    /// IniReader and Settings both get and set be, so replacing the reader through either name
    /// replaces it for every caller that uses any of the three names.
    /// </summary>
    public static IniFile be;
    public static int ha;
    /// <summary>
    /// ScreenWidth reads and writes this field; fc below is its height counterpart through
    /// ScreenHeight.
    /// </summary>
    public static int fd;
    public static PathConstants.BakSelected ji;
    public static bool pd;
    public static int fc;
    public static bool tn;
    public static bool by;
    public static string la;
    /// <summary>
    /// op, ItemCount and MenuCount all get and set oo, so a count written under one name is the
    /// count read under the others; it starts at 0 like any unset int field.
    /// </summary>
    public static int oo;
    public static Rectangle ow;
    public static double ng;
    public static Rectangle ry;
    /// <summary>B name of tn (build B's letters here are A's plus one: B tl tn to = A tk tm tn).</summary>
    public static bool to { get => tn; set => tn = value; }
    public static int ms;
    /// <summary>B name of tk, the view loaded.</summary>
    public static bool tl { get => tk; set => tk = value; }
    public static int pa;
    public static int bj;
    public static bool jr;
    public static int nf;
    /// <summary>
    /// EmulationPaused reads and writes this field, so the two names cannot disagree.
    /// </summary>
    public static bool mr;
    public static double ob;
    /// <summary>
    /// Created once when the class is first used; iq returns this same object and has no setter, so
    /// code can change its fields through iq but only ip can be pointed at another IqInfo.
    /// </summary>
    public static IqInfo ip = new IqInfo();
    public static string pc;
    /// <summary>
    /// UpdateInfo gets and sets gt; assigning UpdateInfo swaps the whole object, while setting its
    /// properties changes fields of the object already held here.
    /// </summary>
    public static GtInfo gt = new GtInfo();
    public static string rr;
    public static bool jg;
    public static int np;
    /// <summary>
    /// pz gets and sets py, so the focus value written under one name is the one read under the
    /// other.
    /// </summary>
    public static int py;
    public static bool dz;
    public static int hb;
    public static bool mp;
    public static int kd;
    public static bool su;
    public static double ni;
    /// <summary>
    /// tl gets and sets tk, so both names report the same loaded state.
    /// </summary>
    public static bool tk;
    public static int ScreenWidth { get => fd; set => fd = value; }
    public static int ao;
    /// <summary>
    /// dr returns a reference to this field, so a caller that passes AppState.dr by ref writes dq
    /// itself, not a copy.
    /// </summary>
    public static int dq;
    public static bool ea;
    public static bool jc;
    /// <summary>B's jc: the theme is set for the view being loaded (RefreshListView clears it on the fade-out).</summary>
    public static bool jb;
    public static bool lz;
    public static Rectangle ov;
    public static bool tm;
    public static bool ia;
    public static bool sv;
    public static bool si;
    /// <summary>
    /// EmulatorCount reads and writes hy; it is 0 until something stores a count.
    /// </summary>
    public static int hy;
    public static int oc;
    /// <summary>The music: 1 plays, 0 paused or stopped (PLAY, PAUSE, STOP; the music timer f acts on it).</summary>
    public static int oj = 1;
    public static bool sl;
    public static int qc;
    public static bool qb; // build B's qc: one key press to swallow
    public static bool sm;
    public static bool ly;
    public static bool fv;
    public static bool tx;
    /// <summary>
    /// lw and ExitedToMenu both get and set lv, so three names share one flag.
    /// </summary>
    public static bool lv;
    public static double nr;
    public static bool ns;
    public static Machine bx;
    public static int ScreenHeight { get => fc; set => fc = value; }
    public static bool rj;
    /// <summary>
    /// ListMode gets and sets qt; it is null until set, as strings here have no starting value.
    /// </summary>
    public static string qt;
    public static int mo;
    public static bool hu;
    /// <summary>
    /// MediaFolder and MediaPath both return a reference to this field, so a caller can assign
    /// through either or pass it by ref and cas changes; it is null until set.
    /// </summary>
    public static string cas;
    public static bool mq;
    public static int od;
    public static bool fw;
    public static string qs;
    public static int cn;
    public static int LoopIndex;
    public static Bitmap bv;
    /// <summary>
    /// An array of structs, so all 1006 elements exist from the start with b and c false and a
    /// null; valid indexes run 0 to 1005.
    /// </summary>
    public static LqItem[] lq = new LqItem[1006]; // per emulator, as EmulatorRegistry.bf
    public static bool sn;
    public static bool nb;
    public static bool qk;
    public static bool rl;
    public static double eo;
    public static bool ll;
    public static double oh;
    public static int os;
    public static bool qj;
    public static int gm;
    public static int pm;
    /// <summary>
    /// A new string array holds nulls, so a slot reads null until RunLoop stores a key in it; slot
    /// 0 is part of the array but outside the 1..5 the buffer uses.
    /// </summary>
    public static string[] hv = new string[6]; // the key sequence buffer, slots 1..5 (RunLoop)
    public static string kz;
    public static bool hq;
    public static int ai;
    public static string re;
    public static double ok;
    public static string qu;
    public static double of;
    public static bool sh;
    public static bool bd;
    public static bool mv;
    /// <summary>B name of ip.</summary>
    public static IqInfo iq => ip;
    public static bool sq;
    public static double gw;
    public static int hx;
    public static bool sp;
    public static bool st;
    public static bool jd;
    public static bool gj;
    public static int ti;
    public static double ib;
    public static string rd;
    public static int oe;
    public static bool fj;
    public static bool lf;
    public static string pu;
    public static bool ExitRequested;
    public static bool so;
    public static Thread bs;
    /// <summary>A thread the grid view (MainForm.UpdateEmulator) waits on while it is alive; build B names it ku.</summary>
    public static Thread kt;
    public static bool n;
    public static double mz;
    public static bool ei;
    public static string dp;
    public static bool gx;
    /// <summary>
    /// Created at start, but Description and the three object fields stay null until something
    /// assigns them.
    /// </summary>
    public static SessionInfo Session = new SessionInfo();
    public static bool sj;
    public static bool pp;
    public static bool pq;
    public static bool lg;
    public static bool jv;
    public static Rectangle oy;
    /// <summary>B name of gt.</summary>
    public static GtInfo UpdateInfo { get => gt; set => gt = value; }
    public static string tw;
    public static bool aq;
    public static string pv;
    public static string qh;
    public static int gz;
    public static bool pe;
    public static int bz;
    public static string ty;
    public static KeyboardHook rf;
    public static string dn;
    public static bool MameDisabled;
    public static int qn;
    public static string qr;
    public static int hw;
    public static int DisplayMode { get => te; set => te = value; } // readable name of te (RunGame)
    public static int nu;
    public static string rc;
    public static int gc;
    public static bool fp;
    public static int nw;
    public static int nv;
    public static int ot;
    public static int ou;
    public static int nz;
    public static int rt;
    public static bool rm;
    public static bool rg;
    public static int ku;
    public static int al;
    public static bool an;
    public static bool kx;
    public static string qi;
    public static int en;
    public static int oa;
    public static bool je;
    public static int nn;
    public static int ed;
    public static bool tj;
    public static bool ky;
    public static string ne;
    public static string kp;
    public static bool hg;
    public static bool dw;
    public static bool fr;
    public static double pn;
    public static int rb;
    public static int oz;
    public static int sd;
    public static int sf;
    public static bool fq;
    public static bool gl;
    /// <summary>
    /// Wraps ko: reading gives the same list object, and setting replaces ko for every reader.
    /// </summary>
    public static System.Collections.ArrayList WrappedLines { get => ko; set => ko = value; }
    /// <summary>
    /// KaraokeMode gets and sets this flag, so both names report the same state.
    /// </summary>
    public static bool fm;
    public static bool du;
    public static bool bm;
    public static string az;
    public static string[] mu;
    public static IntPtr gn;
    public static double na;
    public static Rectangle hr;
    public static string pb;
    public static object jj;
    public static string js;
    public static object bh;
    public static bool mb;
    public static bool ih;
    public static bool ga;
    /// <summary>The artwork scan's name of cas (MediaPath), the media folder it makes the download folders under.</summary>
    public static ref string MediaFolder => ref cas;
    public static string ka;
    public static double cg;
    public static float nj;
    public static bool hj;
    /// <summary>
    /// jn gets and sets this field; both names refer to the same object, null until set.
    /// </summary>
    public static object jm;
    public static bool fk;
    public static bool PortraitMode;
    public static bool PortraitMode2;
    public static int dx;
    public static bool aj;
    public static bool ak;
    public static bool kv;
    /// <summary>
    /// Six rectangles, each empty (all zero) until set; a Rectangle is a value type, so assigning
    /// an element copies it.
    /// </summary>
    public static Rectangle[] ox = new Rectangle[6];
    public static int ix;
    public static string[] iw;
    public static double tt;
    public static GyInfo gy = new GyInfo();
    public static string[] cd;
    public static int ev;
    public static int bu;
    public static bool mm;
    public static bool rq;
    public static bool le;
    public static int ra;
    public static long @as;
    public static bool jq;
    public static bool nl;
    public static bool nm;
    public static string w;
    public static int ny;
    public static string io;
    /// <summary>The readable name of cas, the media download folder: the default art folders of MAME (c()) and of each
    /// emulator (MainForm.ValidateEmulators.cs's EnsureDefaultFolder) are made under it.</summary>
    public static ref string MediaPath => ref cas;
    public static bool IsClosing;
    public static string MameManualFolder;
    public static object TagHandle;
    public static double jz;
    public static double jy;
    public static bool ke;
    public static int qe;
    public static double nt;
    public static bool IsLaunching;
    public static string[] RomFolders;
    public static int LaunchCounter;
    public static bool NoWindowHooks;
    public static int IdleTimeoutMinutes;
    public static bool sk;
    public static Rectangle ap;
    public static bool au;
    public static int cp;
    public static int cq;
    public static bool jf;
    public static string pw;
    public static bool dl;
    public static bool bk;
    public static string es;
    public static string eq;
    public static GameList.GameEntry er;
    public static int ew;
    public static bool bn;
    public static bool CompactLayout;
    public static int ScrollPauseTicks;
    public static bool ct;
    public static long gk;
    public static bool eh;
    public static bool ro;
    public static bool kg;
    public static bool tz;
    public static int PendingAudioAction;
    public static bool sr;
    public static string ad;
    public static bool ir;
    public static bool u;
    public static bool dv;
    public static string dt;
    public static int l;
    public static string qf;
    public static bool di;
    public static bool ii;
    public static bool kj;
    public static bool lk;
    public static bool ld;
    public static bool ba;
    public static int kf;
    public static int nx;
    public static bool rw;
    public static string ep;
    public static bool bt;
    public static int hi;
    public static int td;
    /// <summary>The lines of the last text wrapped to the text area (MainForm.LegacyTextDraw.cs WrapTextIntoLines).</summary>
    public static System.Collections.ArrayList ko = new System.Collections.ArrayList();
    /// <summary>B name of ry, the list's area, which the grid (Machine) is laid out on.</summary>
    public static object rz => (RectangleF)ry;
    public static bool eb;
    public static bool CaptureControlPanel;
    public static bool CpWizardEnabled;
    public static int MusicChannel;
    /// <summary>
    /// One object created once; a lock only excludes other threads when every lock over GameList.i
    /// uses this same instance.
    /// </summary>
    public static object k = new object(); // the lock over GameList.i (RunLoop)
    public static int ah;
    public static string tv;
    public static bool kw;
    public static int rk;
    public static bool sg;
    public static bool rx;
    public static bool bl;
    public static bool DrawingPaused;
    public static int ScrollPosition;
    public static bool fb;
    public static bool ef;
    public static string jt;
    public static bool Windowed;
    public static bool Closing;
    public static bool OverlayVisible;
    public static bool tr;
    /// <summary>
    /// Five ints so the order can be indexed 1 to 4 directly; all start at 0 until the layout fills
    /// them.
    /// </summary>
    public static int[] fu = new int[5]; // the column order 1..4 (MainForm.ThemeLayout.cs)
    public static bool t;
    /// <summary>
    /// IsTaskbarHidden gets and sets this field despite the name.
    /// </summary>
    public static bool jh;
    public static bool ss;
    public static bool @in;
    public static bool hk;
    public static bool pg;
    public static bool ph;
    public static bool pi;
    public static bool pk;
    public static bool dh;
    public static bool cy;
    public static bool ge;
    public static bool mx;
    public static bool ho;
    public static int ig;
    public static string kq;
    public static string px;
    public static string qg;
    /// <summary>
    /// DisplayWidth gets and sets md, and DisplayHeight gets and sets me, the field that follows.
    /// </summary>
    public static int md;
    public static int me;
    public static int jp;
    public static string x;
    public static string pt;
    public static int ol;
    public static bool om;
    public static bool GameListLoaded;
    public static object StatusTitle;
    public static string StatusDetail;
    public static bool ShutdownPending;
    public static string CurrentFilter;
    public static string MameTitleFolder;
    public static string MameLogoFolder;
    public static bool kl;
    public static bool km;
    public static int qa;
    public static bool go;
    public static int ls;
    public static int kn;
    public static int rv;
    public static string ListMode { get => qt; set => qt = value; }
    public static double ch;
    public static bool ca;
    /// <summary>The news feeds' XML by feed index 1-100, for reading them again without fetching (MainForm.GridNavigationKeys.cs).</summary>
    public static string[] hc = new string[101];
    /// <summary>
    /// Like lq, 1006 struct elements that exist from the start, each with b false and a null.
    /// </summary>
    public static LrItem[] lr = new LrItem[1006]; // per emulator, as EmulatorRegistry.bf
    public static bool EmulationPaused { get => mr; set => mr = value; } // readable name of mr (RunGame)
    public static object LastGame;
    public static string GameId;
    public static string GameCaption;
    public static string GameTitle;
    public static string AppType;
    public static string GameStatus;
    public static bool ShowWidget;
    public static int NewGamePlayed;
    public static bool AttractMode;
    /// <summary>Readable names of md and me (the desktop's size), RunGame's test for a wide screen's bezels.</summary>
    public static int DisplayWidth { get => md; set => md = value; }
    public static int DisplayHeight { get => me; set => me = value; }
    public static DateTime GameStartTime;
    public static int MaxPlayMinutes;
    public static System.Windows.Forms.Timer AlternateMonitor;
    public static bool z;
    public static bool ma;
    public static bool av;
    public static bool jo;
    public static bool ac;
    public static bool fz;
    public static bool ts;
    public static bool fs;
    public static string et;
    /// <summary>B name of jm.</summary>
    public static object jn { get => jm; set => jm = value; }
    public static double LayoutLeft;
    public static bool CenterTitles;
    public static bool ck;
    public static DateTime em;
    public static int LayoutMode;
    public static bool Suspended;
    public static bool CleanEmuNames;
    public static bool tu;
    public static int se;
    public static bool cf;
    public static bool eg;
    public static bool bi;
    public static bool ql;
    public static bool pf;
    public static bool pj;
    public static bool pl;
    public static bool cx;
    public static int s;
    public static bool ml;
    public static bool qo;
    /// <summary>The number of enabled [Emulator_N] sections (EmulatorRegistry.Load).</summary>
    public static int EmulatorCount { get => hy; set => hy = value; }
    public static int ListEmulator;
    public static int ListPage;
    public static string LogFolder;
    public static object SelectedItem;
    public static int TopItem;
    public static bool VerifyRoms;
    public static string CdAlbumTitle;
    public static bool MusicLoaded;
    public static int mj;
    public static bool kk;
    public static int mh;
    public static int mi;
    public static string af;
    public static bool hm;
    public static bool ln;
    public static bool p;
    public static bool qp;
    public static bool am;
    public static int ft;
    public static double dd;
    public static bool gq;
    public static bool he;
    public static bool on;
    public static double it;
    public static int lc;
    public static double nh;
    public static object lt;
    public static bool cw;
    public static int ItemsPerLine;
    public static int VisibleItemCount;
    public static int DefaultWidth;
    public static int DefaultHeight;
    public static string ek;
    public static float nd;
    public static int hp;
    public static bool BezelMode;
    public static bool ControlPanelShown;
    public static object BackupSelection;
    public static bool ControlPanelDismissed;
    public static object CurrentRomName;
    public static double RefreshRate;
    public static bool RotateLeft;
    public static bool InstructionsVisible;
    /// <summary>
    /// A third name for lv, besides lw; all of them read and write the same field.
    /// </summary>
    public static bool ExitedToMenu { get => lv; set => lv = value; }
    public static bool PreviousTrackRequested;
    public static bool NextTrackRequested;
    public static object no;
    public static bool aw;
    public static int th;
    public static double ja;
    public static double og;
    public static double gv;
    public static bool rh;
    public static bool fn;
    public static int ListPanelWidth;
    public static bool LayoutLocked;
    public static bool WhiteShadowText;
    public static bool WhiteLabelText;
    public static string ScrollingText;
    public static bool CursorVisible;
    public static int CursorMode;
    public static bool ht;
    public static bool bw;
    public static bool FrameDrawn;
    public static bool ScreenSaverEnabled;
    public static bool AttractModeEnabled;
    public static bool MediaPlaying;
    public static int FrameTime;
    public static double RunTime;
    public static bool AudioOn;
    public static bool AudioOff;
    public static int MenuState;
    public static bool CleanMameNames;
    public static bool cb;
    public static string ae;
    public static DateTime da;
    public static double iz;
    public static bool cav;
    public static bool ee;
    public static int rp;
    public static bool @is;
    public static string hl;
    public static int[] gr = new int[1]; // the DirectShow audio volume (MainForm.cs sets [0])
    public static bool bp;
    public static bool bq;
    public static bool fl;
    public static bool fo;
    public static object lh;
    public static bool cv;
    public static int cr;
    public static bool ie;
    public static bool mw;
    public static bool lb;
    public static bool cu;
    public static bool lj;
    public static bool v;
    public static int ay;
    public static int dg;
    public static bool lx;
    public static bool po;
    public static bool ps;
    public static object gp;
    public static string br;
    public static bool sw;
    public static int kb;
    public static bool hd;
    public static string kh;
    public static bool ki;
    public static bool gs;
    public static bool fa;
    public static bool ce;
    public static int oi;
    public static bool li;
    public static bool ConfigurationLoaded;
    public static bool CustomBackgroundsFound;
    public static bool OfflineMode;
    public static bool SafeMode;
    public static bool IsExiting;
    public static bool IconsUpdated;
    public static bool IconCacheDirty;
    public static bool hz;
    public static bool cm;
    public static string DownloadName;
    public static bool EmulatorErrorPending;
    public static bool AllowImperfect;
    public static bool HideNotWorking;
    public static bool KaraokeMode { get => fm; set => fm = value; } // the karaoke's lists are loaded (LoadScreen 110 reads fm)
    public static bool ic;
    public static object q;
    public static bool cj;
    public static bool kc;
    public static Rectangle id;
    public static bool hn;
    public static int de;
    public static string rn;
    public static bool fy;
    public static int ej;
    public static double iu;
    public static bool nc;
    public static object lu;
    public static double ci;
    public static int pr;
    public static bool cz;
    public static object el;
    public static bool ax;
    public static string tg;
    public static int ab;
    /// <summary>
    /// A value type, so copying an element copies its Height along with it.
    /// </summary>
    public struct Menutextframe2Item
    {
        public double Height;
    }
    /// <summary>
    /// Mode, WindowHandle and RecordId are typed object, so a value-type value stored in them is
    /// boxed and must be cast back when read.
    /// </summary>
    public class SessionInfo
    {
        public string Description;
        public object Mode;
        public object WindowHandle;
        public object RecordId;
    }
    /// <summary>
    /// brk has no starting value, so it stays null until an array is assigned.
    /// </summary>
    public class BeInfo
    {
        public string[] brk;
    }
    public struct BrcItem
    {
        public string i;
    }
    /// <summary>
    /// Each property reads and writes one field and adds no storage; for example, setting Version
    /// to 2.5 sets e to 2.5, and reading e then returns 2.5.
    /// </summary>
    public class GtInfo
    {
        public int b;
        public bool a;
        public double e;
        public string c;
        public string d;
        /// <summary>B names of a, e, b, c and d.</summary>
        public bool Pending { get => a; set => a = value; }
        public double Version { get => e; set => e = value; }
        public int Build { get => b; set => b = value; }
        public string Location { get => c; set => c = value; }
        public string Description { get => d; set => d = value; }
    }
    /// <summary>
    /// gy is created at start with f and g at 0, b and c null and bzy false.
    /// </summary>
    public class GyInfo
    {
        public int f;
        public int g;
        public object b;
        public object c;
        public bool bzy;
    }
    /// <summary>
    /// bwf gets and sets bwe, so both names hold one string; h, i, k, l and m are separate string
    /// fields declared together, all null until set.
    /// </summary>
    public class IqInfo
    {
        public string b;
        public string c;
        public string bwe;
        /// <summary>B name of bwe.</summary>
        public string bwf { get => bwe; set => bwe = value; }
        public string n;
        public string h, i, k, l, m;
        public string f;
        public string g;
    }
    /// <summary>
    /// A struct held in an array: assigning lq[i].b writes the element in place, but copying lq[i]
    /// into a local and changing that copy leaves the array unchanged.
    /// </summary>
    public struct LqItem
    {
        public bool b;
        public object a;
        public bool c;
    }
    /// <summary>
    /// As with LqItem, a change to a local copy does not reach the element in lr; a starts null and
    /// b false.
    /// </summary>
    public struct LrItem
    {
        public bool b;
        public string a;
    }
}

