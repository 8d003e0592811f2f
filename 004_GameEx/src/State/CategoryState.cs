internal partial class CategoryState
{
    public static bool RecordMode { get => e; set => e = value; }
    public static bool e;
    public static string j;
    public static string f;
    public static bool h;
    public static QItem[] q;
    public static bool c;
    public static bool i;
    public static bool d;
    public static bool r;
    public static string cap;
    public static bool DownloadsDisabled;
    public static object n;
    public static string b;
    public struct QItem
    {
        public bool caq;
    }
}


/// <summary>B name of CategoryState: caq = A's cap (the media file patterns).</summary>
internal sealed class FileFilters : CategoryState
{
    public static string caq { get => cap; set => cap = value; }
}
