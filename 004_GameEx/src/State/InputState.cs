internal sealed partial class InputState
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
    public struct DisplayInfo
    {
    }
    public class BrsInfo
    {
        public int c;
        public int d;
        public bool[] a;
    }
}

