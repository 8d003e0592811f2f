internal partial class NavigationHistory
{
    public static int h;
    public static int i;
    public static bool c;
    public static bool bzt;
    public static object l;
    public static int SoundCue;
    public static bool SoundEnabled;
    public static object p;
    public static object PreviewVideo;
    public static int MenuMusic;
    public static object v;
    public static object n;
    public static object ModeChanged;
    public static object Back;
    public static bool b;
}

