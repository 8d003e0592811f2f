internal sealed partial class ScrollState
{
    /// <summary>B name of LaunchFlags.w, the list's fade level (1 when shown): both builds fade it out from 0.89/0.91 by
    /// 0.06 a pass before a launch, and B's HandleNavigationKeys moves the selection only at 1.</summary>
    public static double w { get => LaunchFlags.w; set => LaunchFlags.w = value; }
    /// <summary>B name of LaunchFlags.p, the row of captions/pages the code builds (qg, MainForm.BuildPageList.cs).</summary>
    public static LaunchFlags.PInfo p { get => LaunchFlags.p; set => LaunchFlags.p = value; }
    public static System.Drawing.Rectangle[] v = new System.Drawing.Rectangle[256]; // per character code
    public static System.Drawing.Rectangle[] u = new System.Drawing.Rectangle[256]; // per character code
    public static GlyphsItem[] Glyphs = new GlyphsItem[256]; // per character code
    public static bool d;
    /// <summary>B name of LaunchFlags.z, the fade step (B's HandleSelection fades w down by it).</summary>
    public static double z { get => LaunchFlags.z; set => LaunchFlags.z = value; }
    public static bool e;
    public static double aa;
    public static double x;
    public static double bzo;
    // The readable files' name of v, the text glyphs' rectangles.
    public static System.Drawing.Rectangle[] SmallGlyphs { get => v; set => v = value; }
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
}

