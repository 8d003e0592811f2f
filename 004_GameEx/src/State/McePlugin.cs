/// <summary>Media Center: a = show the MCE export ([ShowMCEExport]), b = [MediaCenterMode] (0 off, 1 and 2 on),
/// c = started from Media Center.</summary>
internal static class McePlugin
{
    public static bool a;
    public static int b;
    public static bool c;
}
