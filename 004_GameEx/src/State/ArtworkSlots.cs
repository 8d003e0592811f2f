/*
 * Holds artwork state in static fields shared across the process: a fixed 61-entry IItem array, an
 * ItemsItem array, a Thread reference, and pending command and key strings.
 */
using System.Threading;

internal sealed partial class ArtworkSlots
{
    public static IItem[] i = new IItem[61]; // slots 0..60 (RunLoop resets 30..60, then 0..29)
    public static string s;
    public static bool byr;
    public static string k;
    /// <summary>
    /// Items has no initializer, so it is null until an array is assigned; index it only after
    /// that.
    /// </summary>
    public static ItemsItem[] Items;
    public static bool j;
    public static bool t;
    public static string v;
    /// <summary>
    /// e starts null, so code that uses the thread must check that one has been assigned.
    /// </summary>
    public static Thread e;
    public static string PendingCommand;
    public static int w;
    public static int x;
    public static string PendingKey;
    public static string q;
    public static string c;
    public static double u;
    public static string d;
    public static bool MarqueeAsCustomArt;
    public static object r;
    public static bool n;
    public struct ItemsItem
    {
        public object ImagePath;
        public bool Visible;
    }
    /// <summary>
    /// IItem is a struct, so copying i[n] into a local gives a separate copy; a change sticks only
    /// when it is written back to the array element or made through a ref.
    /// </summary>
    public struct IItem
    {
        public string h;
        public string g;
        public string i;
        public string j;
        public string k;
        public string l;
        public bool n;
        public string m;
        public bool q;
        public int a;
        public int byu;
        public bool p;
        public object e;
    }
}

