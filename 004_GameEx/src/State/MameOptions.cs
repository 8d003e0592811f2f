internal sealed partial class MameOptions
{
    /// <summary>
    /// One shared instance made when the type loads; its ints start at 0 and bzm at false until
    /// code sets them.
    /// </summary>
    public static BzkInfo bzk = new BzkInfo();
    /// <summary>
    /// Reads and writes pass straight through to CoreInfo.o, so both names always see the same
    /// value.
    /// </summary>
    public static string o { get => CoreInfo.o; set => CoreInfo.o = value; } // build B's name of the MAME path
    public static string s;
    public class BzkInfo
    {
        public int f;
        public int c;
        public int b;
        public int e;
        public int h;
        public int g;
        public int d;
        public bool bzm;
    }
}

