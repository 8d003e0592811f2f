internal partial class InputState
{
    public static object brt;
    public static BrsInfo brs = new BrsInfo();
    public static bool brp;
    public static bool bro;
    public static bool[] bru;
    public struct WindowPlacement
    {
        public int c;
    }
    /// <summary>A screen mode, as Options.a() reads it and Options.a(mode) sets it back.</summary>
    public struct DisplayInfo
    {
        public int Width;
        public int Height;
        public int Frequency;
        public int BitsPerPixel;
    }
    public class BrsInfo
    {
        public int c;
        public int d;
        public bool[] a;
    }
}

