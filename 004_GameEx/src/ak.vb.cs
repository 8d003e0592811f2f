/*
 * Keeps process-wide screen-layout state in static fields: the current set of screen regions and
 * its name, three inireadernet readers, a selected path with a flag, and a media folder path. It
 * also defines a selection enum and two plain structs, one for scaling data and one for region
 * rectangles. All of this state is shared, and every field starts at its default value except the
 * media path.
 */
using GameEx;
using inireader;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

internal class ScreenLayout
{
    /// <summary>
    /// Starts as default(ScreenRegions): HasRegions is false, RegionCount is 0 and every rectangle
    /// is Rectangle.Empty, with zero position and size.
    /// </summary>
    public static ScreenRegions Current;
    public static string CurrentName;
    public static inireadernet IniReaderD;
    public static inireadernet IniReaderE;
    public static inireadernet IniReaderF;
    public static string SelectedPath;
    public static bool IsSelected;
    /// <summary>
    /// Begins and ends with a backslash, so plain concatenation can place it between a folder path
    /// lacking a trailing separator and a file name.
    /// </summary>
    public static string ThemeMediaPath = "\\THEMES\\Default - Default\\MEDIA\\";

    /// <summary>
    /// Values are explicit and non-contiguous: bak is 0 and Start takes 1 implicitly, and the rest
    /// cover 2 to 24 except 15, plus 90, 1000 and 1001; the hex literals 0x10 to 0x18 are 16 to 24.
    /// Casting 15 to this enum yields an unnamed value whose ToString is "15".
    /// </summary>
    public enum BakSelected
    {
        bak,
        Start,
        emu = 2,
        daphne = 5,
        juke = 3,
        video = 4,
        pictures = 6,
        karaoke = 8,
        ebooks = 9,
        dvds = 10,
        search = 11,
        news = 12,
        library = 13,
        YouTube = 14,
        radio = 7,
        notselected = 1000,
        notselectedCur = 1001,
        LastPlayed = 0x10,
        MostPlayed = 0x11,
        Favorites = 0x12,
        MAMESelect = 0x13,
        EmulatorSelect = 20,
        AllGames = 0x15,
        ThemePicker = 0x16,
        StartPageImageList = 0x17,
        MameCab = 0x18,
        none = 90
    }

    public struct ScaleInfo
    {
        public bool IsEnabled;
        public double ScaleX;
        public double ScaleY;
        public double OffsetX;
        public double OffsetY;
        public int Width;
        public int Height;
        public int Left;
        public int Top;
    }

    /// <summary>
    /// RegionCount sits between Region030 and Region031 in declaration order; the fields are plain
    /// public data, with no check tying RegionCount or HasRegions to the 33 rectangles.
    /// </summary>
    public struct ScreenRegions
    {
        public bool HasRegions;
        public System.Drawing.Rectangle Region001;
        public System.Drawing.Rectangle Region002;
        public System.Drawing.Rectangle Region003;
        public System.Drawing.Rectangle Region004;
        public System.Drawing.Rectangle Region005;
        public System.Drawing.Rectangle Region006;
        public System.Drawing.Rectangle Region007;
        public System.Drawing.Rectangle Region008;
        public System.Drawing.Rectangle Region009;
        public System.Drawing.Rectangle Region010;
        public System.Drawing.Rectangle Region011;
        public System.Drawing.Rectangle Region012;
        public System.Drawing.Rectangle Region013;
        public System.Drawing.Rectangle Region014;
        public System.Drawing.Rectangle Region015;
        public System.Drawing.Rectangle Region016;
        public System.Drawing.Rectangle Region017;
        public System.Drawing.Rectangle Region018;
        public System.Drawing.Rectangle Region019;
        public System.Drawing.Rectangle Region020;
        public System.Drawing.Rectangle Region021;
        public System.Drawing.Rectangle Region022;
        public System.Drawing.Rectangle Region023;
        public System.Drawing.Rectangle Region024;
        public System.Drawing.Rectangle Region025;
        public System.Drawing.Rectangle Region026;
        public System.Drawing.Rectangle Region027;
        public System.Drawing.Rectangle Region028;
        public System.Drawing.Rectangle Region029;
        public System.Drawing.Rectangle Region030;
        public int RegionCount;
        public System.Drawing.Rectangle Region031;
        public System.Drawing.Rectangle Region032;
        public System.Drawing.Rectangle Region033;
    }
}
