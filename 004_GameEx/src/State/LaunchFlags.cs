internal sealed partial class LaunchFlags
{
    public static PInfo p = new PInfo();
    public static LaunchEntry[] bzo;
    public static bool d;
    public static double w;
    public static int m;
    public static double aa;
    public static UItem[] u = new UItem[256]; // per character code
    public static bool e;
    public static VItem[] v = new VItem[256]; // per character code
    public static double x;
    public static bool j;
    public static string h;
    public static bool k;
    public static bool c;
    public static double y;
    public static double FadeLevel { get => w; set => w = value; } // readable name of w (RunGame)
    public static bool ab;
    public static bool UpdateMode;
    public static bool ArtworkScanMode;
    /// <summary>The list's fade step per pass (w rises by it to 1, and falls by it on a selection, MainForm.HandleSelectedItem.cs); nothing
    /// sets it, so it starts at the step the fixed fades use (0.06 a pass, LaunchGame).</summary>
    public static double z = 0.06;
    public static double bzn;
    public static bool f;
    public static bool g;
    public static object ActiveMode;
    public static object MameMode;
    public static bool FromShortcut;
    public static bool FromCommandLine;
    public static int n;
    public static bool i;
    public struct LaunchEntry
    {
        public int a;
        public string bzq;
        public string i;
        public string c;
        public string e;
        public string d;
        public int h;
    }
    public class PInfo
    {
        public string[] f;
        /// <summary>The entries of each page (LaunchFlags.p.n = new GameList.GameEntry[...]).</summary>
        public GameList.GameEntry[] n;
        public int[] h;
        public int b;
        public PageHandler[] r;
        public PageImage[] q;
        public int[] k;
        public bool[] m;
        public int bzp;
        public int[] l;
        public int[] j;
        public int[] i;
        public string[] g;
        public int c;
        public double[] p;
        public int[] o;
    }
    public struct UItem
    {
        public int Height;
        public int Width;
    }
    public struct VItem
    {
        public int Height;
        public int Width;
    }
}

