/// <summary>The custom menu (B build): a = read once, b = [General] Enabled, c = the titles (ROOT, then MENU_n),
/// d = the menu shown.</summary>
internal static class CustomMenuCache
{
    public static bool a;
    public static bool b;
    public static string[] c;
    public static int d;
}
