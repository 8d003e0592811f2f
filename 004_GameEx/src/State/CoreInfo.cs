internal sealed partial class CoreInfo
{
    /// <summary>
    /// p backs both MameExe and MameExecutable, so all three names share one value.
    /// </summary>
    public static string p;
    /// <summary>
    /// o backs both MamePath and MameFolder; writing through either one changes what the other
    /// returns.
    /// </summary>
    public static string o;
    /// <summary>
    /// s is the field behind RomPath.
    /// </summary>
    public static string s;
    public static string ad;
    public static string RomPath { get => s; set => s = value; } // readable name of s
    public static double x;
    /// <summary>
    /// bzk and e have no initializer, so both arrays are null until they are assigned.
    /// </summary>
    public static BzkItem[] bzk;
    public static string MamePath { get => o; set => o = value; } // readable name of o
    public static string[] e;
    public static string DaphnePath;
    public static bool w;
    public static string q;
    public static string r;
    public static string aa;
    public static string MameFolder { get => o; set => o = value; } // readable name of o
    public static bool k;
    public static string ab;
    public static double y;
    public static string ResolutionCommandLine;
    public static int SoundMode;
    public static bool IsDaphne;
    public static bool j;
    public static string t;
    public static string u;
    public static string MameExe { get => p; set => p = value; } // readable name of p
    /// <summary>
    /// MameOptions is created when the type initialises, so its ZipEmulatorIds can be set without a
    /// null check; ZipEmulatorIds itself starts as null.
    /// </summary>
    public static MameOptionsInfo MameOptions = new MameOptionsInfo();
    public static string DaphneExecutable;
    public static bool f;
    public static bool g;
    public static bool v;
    public static bool l;
    public static bool z;
    public static int n;
    public static string ae;
    public static string MameExecutable { get => p; set => p = value; } // readable name of p
    public static string OtherMameExecutable;
    public static string OtherMamePath;
    public static string DefaultCommandLine;
    public static bool h;
    public static bool i;
    public static bool m;
    public static string ac;
    public static string c;
    public static string d;
    public class MameOptionsInfo
    {
        public string ZipEmulatorIds;
    }
    public struct BzkItem
    {
        public string bzm;
        public string a;
    }
}

