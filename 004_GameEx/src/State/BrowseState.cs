using System.Drawing;
using System.Threading;

internal sealed partial class BrowseState
{
    // B names of the back history (BackgroundImages.bd, its depth be and the BACK flag bc), which A's RunLoop and
    // LoadScreen use: one history.
    public static ref int be => ref BackgroundImages.be;
    public static ref BackgroundImages.BdItem[] bd => ref BackgroundImages.bd;
    public static ref bool bc => ref BackgroundImages.bc;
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
}

