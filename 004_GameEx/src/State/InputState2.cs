internal sealed partial class InputState2
{
    // Readable names of the command word (bf) and the held key (ch).
    public static string Key { get => bf; set => bf = value; }
    /// <summary>
    /// Key reads and writes this field, so Key and bf always hold the same value. With no
    /// initializer it starts as null, not as an empty string.
    /// </summary>
    public static string bf;
    public static bool ar;
    public static bool am;
    public static string ch;
    /// <summary>
    /// ab, ad and ac are each created once, when InputState2 is first used, and are shared by
    /// reference. Their own fields have no initializers, so every object and string field inside
    /// them starts null.
    /// </summary>
    public static AbInfo ab = new AbInfo();
    public static string bg;
    public static int bn;
    public static int bm;
    public static AdInfo ad = new AdInfo();
    public static bool bze;
    public static bool ag;
    public static AcInfo ac = new AcInfo();
    /// <summary>
    /// ah and aj stay null until some code assigns an array to them, so indexing either one before
    /// that throws NullReferenceException.
    /// </summary>
    public static ControllerMapEntry[] ah;
    public static bool cr;
    public static bool cm;
    public static string LastCommand;
    public static bool aq;
    public static bool ao;
    public static object bo;
    public static object bp;
    /// <summary>
    /// HeldKey is ch under another name, so writing either one changes both. Like bf, ch starts
    /// null.
    /// </summary>
    public static string HeldKey { get => ch; set => ch = value; }
    public static bool w;
    public static bool z;
    public static int cq;
    public static int aw;
    public static bool @as;
    public static bool an;
    public static bool be;
    public static bool ShowControlHelp;
    public static bool SkipRequested;
    public static bool LightgunEnabled;
    public static bool MouseInput;
    public static bool JoystickEnabled;
    public static int bw;
    public static int PanelState;
    public static bool at;
    public static bool av;
    public static bool ap;
    public static string ai;
    public static int[] aj;
    public static bool x;
    public static bool y;
    public static bool by;
    public static bool cb;
    public static bool cl;
    public static bool ShowHelpText;
    public static bool ShowMenuHelp;
    public static bool OverlayEnabled;
    public static bool ThreeButtonExit;
    public static string RemoteCommand;
    public static bool AudioEventPending;
    public static bool FineScroll;
    public static string cc;
    public static string cd;
    public static string af;
    public static string v;
    public static bool ae;
    public static bool bu;
    public static bool aa;
    public static bool bt;
    public static bool ck;
    /// <summary>
    /// Every field is typed object, so a reader has to cast what it finds back to the type that was
    /// stored there.
    /// </summary>
    public class AbInfo
    {
        public object c;
        public object j;
        public object k;
        public object bzg;
        public object d;
        public object e;
        public object a;
        public object i;
        public object g;
        public object h;
        public object f;
        public object l;
    }
    public class AcInfo
    {
        public object e;
        public object f;
        public object b;
        public object bzf;
        public object d;
        public object c;
        public object g;
        public object h;
    }
    public class AdInfo
    {
        public string b;
        public string i;
        public string j;
        public string a;
        public string bzh;
        public string d;
        public string k;
        public string g;
        public string h;
        public string e;
        public string f;
    }
    /// <summary>
    /// A struct: reading ah[n] into a local makes a copy, and a change made to that copy does not
    /// reach the array. Changes have to be made through ah[n] itself.
    /// </summary>
    public struct ControllerMapEntry
    {
        public int a;
        public string b;
        public string c;
        public string bzi;
    }
}

