internal sealed partial class ScrollState
{
    public static double w;
    public static PInfo p = new PInfo();
    public static VItem[] v;
    public static UItem[] u;
    public static GlyphsItem[] Glyphs;
    public static bool d;
    public static double z;
    public static bool e;
    public static double aa;
    public static object x;
    public static double bzo;
    // The readable files' name of v, the text glyphs' rectangles.
    public static VItem[] SmallGlyphs { get => v; set => v = value; }
    public static bool Centered;
    public static bool o;
    public static object m;
    public static bool j;
    public static double Opacity;
    public static bool ab;
    public static bool ShowProgress;
    public static bool QuickLaunch;
    public static bool CommandLineLaunch;
    public struct GlyphsItem
    {
        public double Width;
        public object Height;
    }
    public class PInfo
    {
        public int b;
        public PageHandler[] r;
        public string[] f;
        public GameList.GameEntry[] n;
        public int[] k;
        public int[] o;
        public bool[] m;
    }
    public struct UItem
    {
        public int Width;
        public int Height;
    }
    public struct VItem
    {
        public int Width;
        public int Height;
    }
}

