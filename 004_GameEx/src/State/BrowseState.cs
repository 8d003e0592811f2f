using System.Drawing;
using System.Threading;

internal sealed partial class BrowseState
{
    public static int be;
    public static BdItem[] bd;
    public static bool bc;
    public static Rectangle x;
    public static Rectangle z;
    public static string di;
    public static int ao;
    public static int ay;
    public static bool au;
    public static bool az;
    public static string cu;
    public static Rectangle y;
    public static Rectangle w;
    public static Thread c;
    public static bool cp;
    public static bool ba;
    public static bool av;
    public static int b;
    public static string aq;
    public static string ap;
    public static bool ar;
    public static bool @as;
    public static string cx;
    public static string cy;
    public static bool bx;
    public struct BdItem
    {
        public int b;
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
        public int z;
        public string n;
        public string p;
        public string m;
        public string o;
        public string bsr;
        public string q;
        public string t;
        public string y;
        public string r;
        public string s;
        public string u;
        public string v;
        public string w;
    }
}

