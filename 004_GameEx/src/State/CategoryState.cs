internal partial class CategoryState
{
    public static bool RecordMode { get => e; set => e = value; }
    public static bool e;
    public static string j;
    public static string f;
    public static bool h;
    public static QItem[] q = new QItem[0];
    public static bool c;
    public static bool i;
    public static bool d;
    public static bool r;
    public static string cap;
    public static bool DownloadsDisabled;
    /// <summary>
    /// Copies the playing video's current frame into a page at the page's size: the composite view's video page
    /// AssetCache.dy (MainForm.3.cs), as the plain view copies it with VideoLibrary.a.
    /// </summary>
    public static class n
    {
        public static void h(ref PageImage page, bool release) =>
            VideoLibrary.a(ref page, page.cnj.a(), page.cnj.b(), (byte)0, false, release);
    }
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
