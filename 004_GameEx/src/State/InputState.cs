internal partial class InputState
{
    public static GameEx.GamePadState brt;
    public static BrsInfo brs = new BrsInfo();
    public static bool brp;
    public static bool bro;
    public static bool[] bru;
    /// <summary>WINDOWPLACEMENT: a the length, b the flags, c the show command, then the minimised and maximised
    /// positions and the normal rectangle (left, top, right, bottom).</summary>
    public struct WindowPlacement
    {
        public int a;
        public int b;
        public int c;
        public System.Drawing.Point d;
        public System.Drawing.Point e;
        public System.Drawing.Rectangle f;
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

