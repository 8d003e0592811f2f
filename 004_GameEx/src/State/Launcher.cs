using System; using System.Drawing; using System.IO; using System.Threading;

internal sealed partial class Launcher
{
    public static object[] Plugins;
    public static PluginVersionsItem[] PluginVersions;
    public static int cbt;
    public static int cbr;
    public struct LaunchInfo
    {
        public FInfo f;
        public string b;
        public string c;
        public string d;
        public string e;
        public GInfo g;
        public DetailsInfo Details;
        public GroupInfo Group;
        public string Emulator;
        public string Title;
        public string RomPath;
        public string RomName;
    }
    public class DetailsInfo
    {
        public object FileName;
        public object Notes;
        public object Genre;
        public object Manufacturer;
        public object Year;
    }
    public class GroupInfo
    {
        public string ParentName;
        public object Category;
        public object Rating;
    }
    public class FInfo
    {
        public object a;
        public string c;
        public string d;
        public string b;
        public string e;
    }
    public class GInfo
    {
        public string c;
        public object a;
        public object b;
    }
    public struct PluginVersionsItem
    {
    }
}

