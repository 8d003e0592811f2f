internal sealed partial class ChatState
{
    /// <summary>The last input state read (MainForm.vb.cs compares the next one with it).</summary>
    public static InputConfig.InputState u;
    // B's names of InputState2's command word and held key (A's bf and ch).
    public static string bf { get => InputState2.bf; set => InputState2.bf = value; }
    public static AhItem[] ah;
    public static bool z;
    public static string af;
    public static object bo;
    public static object bp;
    public static string ch { get => InputState2.ch; set => InputState2.ch = value; }
    public static bool ag;
    public static string Rotation;
    public static bool[] ak = new bool[256]; // per key code
    public static int[] aj;
    public static bool cm;
    public static bool be;
    public static int aw;
    public static bool bzf;
    public static bool ao;
    public static bool @as;
    public static bool am;
    public static bool cr;
    public struct AhItem
    {
        public string c;
        public int a;
    }
}

