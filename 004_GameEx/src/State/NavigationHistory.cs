using System.IO;

internal partial class NavigationHistory
{
    public static int h;
    public static int i;
    /// <summary>EnableSound: the menu's sound cues play.</summary>
    public static bool c;
    /// <summary>The music is wanted on (PLAY sets it, PAUSE and STOP clear it): after a launch that stopped it, it plays
    /// again while this is set. It starts set, as AppState.oj starts at 1 (playing).</summary>
    public static bool bzt = true;
    /// <summary>The theme's sound cues (stream handles, 0 while not loaded): l Select.wav (an item is chosen),
    /// n Launch.wav (a game starts), p Back (BACK, HOME; the theme has no sound of its own for it: Select.wav),
    /// v Focus.wav (the selection moves). The theme's files are the theme editor's sounds, in its MEDIA folder.</summary>
    public static int l;
    public static int SoundCue;
    public static bool SoundEnabled;
    public static int p;
    public static int MenuMusic;
    public static int v;
    public static int n;
    public static ref int PreviewVideo => ref n;
    public static ref int ModeChanged => ref l;
    public static ref int Back => ref p;
    public static bool b;

    /// <summary>The theme media folder the cues were loaded from (null: none yet).</summary>
    static string loadedFrom;

    /// <summary>Plays a sound cue from its start; loads the theme's cues first where the theme changed.</summary>
    public static void a(ref int cue)
    {
        if (!c)
            return;
        string media = AppState.car + ScreenLayout.ThemeMediaPath;
        if (loadedFrom != media)
        {
            loadedFrom = media;
            l = Load(media, "Select.wav", l);
            p = Load(media, "Select.wav", p);
            n = Load(media, "Launch.wav", n);
            v = Load(media, "Focus.wav", v);
        }
        if (cue != 0)
            HandleHelper.ChannelPlay(cue, 1);
    }

    public static void Push(ref int cue) => a(ref cue);

    public static void StopVideo(ref int cue) => a(ref cue);

    /// <summary>Frees the old cue and opens the theme's file (0 where the theme has none).</summary>
    static int Load(string media, string file, int old)
    {
        HandleHelper.bb(ref old);
        string path = media + file;
        return File.Exists(path) ? HandleHelper.StreamCreateFile(HandleHelper.OpenSource.File, ref path, 0L, 0L, 0) : 0;
    }
}
