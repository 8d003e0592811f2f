internal sealed partial class AddinRegistry
{
    /// <summary>The add-ins loaded (none: 004 holds no add-in loader), their names (agr) and kinds (agq).</summary>
    public static object[] ago = new object[0];
    public static string[] agr = new string[0];
    public static int[] agq = new int[0];
    public static HInfo h = new HInfo();
    public static int m;
    public static object[] ags = new object[0];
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

