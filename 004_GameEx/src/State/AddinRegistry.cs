using System; using System.Drawing; using System.IO; using System.Threading;

internal sealed partial class AddinRegistry
{
    public static object ago;
    public static object agr;
    public static int[] agq;
    public static HInfo h = new HInfo();
    public static int m;
    public static object ags;
    public class HInfo
    {
        public DItem[] d;
        public BItem[] b;
    }
    public struct BItem
    {
        public object g;
    }
    public struct DItem
    {
        public string b;
    }
}

