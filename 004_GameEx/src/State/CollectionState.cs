internal sealed partial class CollectionState
{
    /// <summary>
    /// All fields are static and start at 0 or false until assigned.
    /// </summary>
    public static int b;
    public static bool f;
    public static bool e;
    public static bool c;
    public static int Position;
    public static bool g;
    public static bool Active;
    public static bool d;
}

