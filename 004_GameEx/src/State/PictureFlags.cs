/// <summary>The [PICTURES] settings: a = pictures enabled, b = the start path, c = alpha blending, d = the folder shown.</summary>
internal static class PictureFlags
{
    public static bool a;
    public static string b;
    public static bool c;
    public static string d;
}
