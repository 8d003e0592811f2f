/*
 * Holds the browser's shared display state in static fields: the bd back history of 51 BdItem
 * snapshots, layout rectangles, artwork folder paths and many flags. BezelEnabled and
 * WideBezelEnabled only forward to cd and ce, so each readable name and its letter change the same
 * field. CiInfo is the only part with logic. Its loader reads Game elements from an XML file into
 * a case-insensitive dictionary, and the static ci instance keeps that dictionary for the life of
 * the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

internal sealed partial class BackgroundImages
{
    /// <summary>The back history (B: BrowseState.bd): RefreshListView pushes the view left at depth be and pops it
    /// when bc (BACK) is set.</summary>
    public static BdItem[] bd = new BdItem[51];
    public static string cu;
    /// <summary>
    /// bd has 51 entries, so be must stay within 0..50 whenever it is used as an index into it.
    /// </summary>
    public static int be;
    public static bool bc;
    public static string ck;
    public static object aq;
    public static object ap;
    public static double ct;
    public static int aj;
    public static int ad;
    public static string dh;
    public static RectangleF x;
    public static string u;
    public static string di;
    public static string dm;
    public static string cl;
    public static string dl;
    public static RectangleF z;
    public static bool bp;
    public static bool bq;
    public static string f;
    public static bool bx;
    public static bool cp;
    public static string ak;
    public static string al;
    public static string g;
    public static string j;
    public static object k;
    public static bool bn;
    public static bool bo;
    public static RectangleF y;
    public static bool ab;
    public static RectangleF w;
    public static bool aa;
    public static object l;
    public static object an;
    public static object am;
    public static bool au;
    public static bool az;
    public static bool bsp;
    public static bool bu;
    public static string MameVideoFolder;
    public static bool cv;
    public static int ao;
    public static string cx;
    public static bool dg;
    public static int ai;
    public static string h;
    /// <summary>Readable name of cd ([General] EnableBezel), as RunGame reads it.</summary>
    public static bool BezelEnabled { get => cd; set => cd = value; }
    public static bool cc;
    public static int cs;
    public static string dk;
    public static string dj;
    public static string dn;
    public static string MameSnapFolder;
    public static string MameMarqueeFolder;
    public static string MameIconFolder;
    public static string MameCabinetFolder;
    public static int ay;
    public static bool at;
    public static bool br;
    public static bool bs;
    public static int cr;
    /// <summary>Readable name of ce (EnableBezel as a number above 0, and cd), RunGame's wide-screen bezels.</summary>
    public static bool WideBezelEnabled { get => ce; set => ce = value; }
    public static bool bso;
    /// <summary>
    /// ci is created when the type initialises, so its boo dictionary exists before any load runs;
    /// a load adds scores to it and does not replace it.
    /// </summary>
    public static CiInfo ci = new CiInfo();
    /// <summary>
    /// cd is the backing field of BezelEnabled, and ce is the backing field of WideBezelEnabled;
    /// reading or writing either name reaches the same bool.
    /// </summary>
    public static bool cd;
    public static bool ce;
    public static string co;
    public static bool ba;
    public static bool av;
    public static bool aw;
    public static bool ax;
    public static bool ar;
    public static bool @as;
    public static bool bv;
    public static bool bw;
    public static object t;
    public static bool cj;
    public static string i;
    public static string VideoFolder;
    public static string cy;
    public static bool cf;
    public static string cm;
    public static string Mame;
    public static string Daphne;
    public static object Background;
    public static object BackgroundAlt;
    public static string MameFlyerFolder;
    public static int db;
    public static bool df;
    public static object v;
    public static int ac;
    /// <summary>
    /// BdItem is a struct, so assigning bd[n] copies every field of the snapshot; editing a local
    /// copy afterwards leaves the history entry unchanged.
    /// </summary>
    public struct BdItem
    {
        public string q;
        public int b;
        public string y;
        public string t;
        public int z;
        public string o;
        public string u;
        public string p;
        public string bsq;
        public string v;
        public string w;
        public string n;
        public string m;
        public string r;
        public string s;
        public int e;
        public int f;
        public int g;
        public int h;
        public int i;
        public int j;
        public int k;
        public int l;
        public int c;
        public int d;
        public string x;
        /// <summary>B name of bsq (the selected entry's caption).</summary>
        public string bsr { get => bsq; set => bsq = value; }
    }
    /// <summary>The hall of fame (DATA\HallOfFame.xml): a score for each game, by rom name; the highest-rated
    /// view (MainForm.EmulatorGameList.cs) loads it once and turns a score into a 1..10 rating.</summary>
    public class CiInfo
    {
        /// <summary>
        /// The ordinal case-insensitive comparer makes "Pacman" and "pacman" the same key.
        /// </summary>
        public Dictionary<string, ScoreRecord> boo = new Dictionary<string, ScoreRecord>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Reads &lt;Game name="rom" score="67" /&gt; elements; no file, no scores.</summary>
        public void a(string path)
        {
            // A missing file returns with boo untouched, so scores loaded earlier stay in place.
            if (!File.Exists(path))
                return;
            // Descendants finds Game elements at any depth. XDocument.Load throws on malformed
            // XML, and the loader does not catch that exception.
            foreach (XElement game in XDocument.Load(path).Descendants("Game"))
                boo[(string)game.Attribute("name")] = new ScoreRecord { b = float.Parse((string)game.Attribute("score"), CultureInfo.InvariantCulture) };
        }
    }
}

