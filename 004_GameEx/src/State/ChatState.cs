internal sealed partial class ChatState
{
    /// <summary>The last input state read (MainForm.vb.cs compares the next one with it).</summary>
    public static InputConfig.InputState u;
    // B's names of InputState2's command word and held key (A's bf and ch), and of its input settings (the same letters).
    public static string bf { get => InputState2.bf; set => InputState2.bf = value; }
    public static AhItem[] ah;
    public static bool z;
    public static string af { get => InputState2.af; set => InputState2.af = value; } // B name of the global escape combo
    public static object bo;
    public static object bp;
    public static string ch { get => InputState2.ch; set => InputState2.ch = value; }
    public static bool ag { get => InputState2.ag; set => InputState2.ag = value; }
    public static string Rotation;
    public static bool[] ak = new bool[256]; // per key code
    public static int[] aj;
    public static bool cm { get => InputState2.cm; set => InputState2.cm = value; }
    public static bool be;
    public static int aw;
    public static bool bzf;
    public static bool ao { get => InputState2.ao; set => InputState2.ao = value; }
    public static bool @as { get => InputState2.@as; set => InputState2.@as = value; }
    public static bool am { get => InputState2.am; set => InputState2.am = value; }
    public static bool cr { get => InputState2.cr; set => InputState2.cr = value; }
    public struct AhItem
    {
        public string c;
        public int a;
    }
}

