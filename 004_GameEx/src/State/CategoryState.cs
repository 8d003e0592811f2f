internal partial class CategoryState
{
    public static bool RecordMode { get => e; set => e = value; }
    public static bool e;
    public static string j;
    public static string f;
    public static bool h;
    /// <summary>The cached media slots the re-initialisation marks stale; none until one is cached.</summary>
    public static QItem[] q = new QItem[0];
    public static bool c;
    public static bool i;
    public static bool d;
    public static bool r;
    /// <summary>The video file patterns (build B's MediaExtensions.VideoExtensionsLong; the start adds *.iso).</summary>
    public static string cap = "*.3gp;*.m4v;*.avi;*.mpg;*.mpeg;*.mod;*.mp4;*.mkv;*.asf;*.wmv;*.dvr-ms;*.mov;*.ogm;*.divx;*.rmvb;*.vob;*.flv;*.avs;*.m2ts";
    public static bool DownloadsDisabled;
    /// <summary>
    /// Copies the playing video's current frame into a page at the page's size: the composite view's video page
    /// AssetCache.dy (MainForm.UpdateMediaDisplay.cs), as the plain view copies it with VideoLibrary.a.
    /// </summary>
    public static class n
    {
        public static void h(ref PageImage page, bool release) =>
            VideoLibrary.a(ref page, page.cnj.a(), page.cnj.b(), (byte)0, false, release);
    }
    /// <summary>The files a video folder lists: the video patterns, play lists, shortcuts and disc images (B: ExtensionsFull).</summary>
    public static string b = cap + ";*.m3u;*.url;*.iso;*.m3u;*.lnk";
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
