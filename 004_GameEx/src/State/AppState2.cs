internal sealed partial class AppState2
{
    /// <summary>
    /// Every field here is static, so all code in the process reads and writes one shared value;
    /// the string fields start as null and the bools as false until something assigns them.
    /// </summary>
    public static string MediaFileName;
    public static bool IsVideo;
    public static bool Snap1HasThemeLayout;
    public static bool UseBlankSnap;
    public static bool Snap2HasThemeLayout;
    public static string DaphneFolder;
    public static string LastVideoFolder;
    public static string cv;
    /// <summary>
    /// Snap1Fade, Snap1FadeStart, Snap2Fade and Snap2FadeStart are bytes, so any fade value stored
    /// in them must fit 0..255.
    /// </summary>
    public static byte Snap1Fade;
    public static bool bk;
    public static bool bp;
    public static string ch;
    public static string cx;
    public static string by;
    public static bool bo;
    /// <summary>
    /// The Snap1 flags have matching Snap2 fields, and the two sets are separate, so setting one
    /// slot's flag leaves the other slot's flag unchanged.
    /// </summary>
    public static bool Snap1IsVideo;
    public static bool Snap1KeepsTheme;
    public static bool Snap1Skipped;
    public static bool Snap1ColorKeyed;
    public static bool ForceAspectFit;
    public static bool IsKioskMode;
    public static string PendingDownload;
    public static bool bdv;
    public static bool bw;
    public static string bl;
    public static string bz;
    public static string bx;
    public static bool Snap2IsVideo;
    public static bool Snap2KeepsTheme;
    public static bool Snap2Skipped;
    public static bool Snap2ColorKeyed;
    public static byte Snap1FadeStart;
    public static byte Snap2Fade;
    public static string da;
    public static string cu;
    public static string db;
    public static string cz;
    public static bool SnapChanged;
    public static byte Snap2FadeStart;
}

