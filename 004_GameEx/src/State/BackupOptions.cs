/*
 * Holds the theme layout state. BzxInfo keeps the named layout rectangles in one static instance,
 * bzx. CustomLayoutInfo.TextArea reads and writes bzx.y, so that rectangle can be reached under
 * both names, and every CustomLayoutInfo instance shares it. d is a typed view over
 * PathConstants.d, while e and g are separate static fields.
 */
using System.Drawing;

internal sealed partial class BackupOptions
{
    public static BzxInfo bzx = new BzxInfo();
    public static bool h;
    /// <summary>
    /// The getter casts PathConstants.d to IniFile, so a value of any other type there throws
    /// InvalidCastException when read; null reads back as null.
    /// </summary>
    public static IniFile d { get => (IniFile)PathConstants.d; set => PathConstants.d = value; } // A's theme ini
    public static CustomLayoutInfo CustomLayout = new CustomLayoutInfo();
    // The readable files' names of h (the theme's custom layout is on) and bzx.y (its text area).
    public static bool CustomLayoutEnabled { get => h; set => h = value; }
    public static BakSelectedInfo BakSelected = new BakSelectedInfo();
    public static IniFile e; // the general theme ini (MainForm.RefreshListView.cs:182)
    public static string g; // its path (MainForm.RefreshListView.cs:184)
    public class BakSelectedInfo
    {
        public object notselected;
        public object bak;
        public object daphne;
        public object emu;
    }
    public class CustomLayoutInfo
    {
        /// <summary>
        /// Rectangle is a struct, so the getter returns a copy of bzx.y. To change the rectangle,
        /// assign a whole Rectangle to TextArea rather than one of its members.
        /// </summary>
        public Rectangle TextArea { get => bzx.y; set => bzx.y = value; }
        public TitleAreaInfo TitleArea = new TitleAreaInfo();
    }
    public class TitleAreaInfo
    {
        public object Width;
        public object X;
    }
    public class BzxInfo
    {
        public Rectangle v;
        public Rectangle y;
        public bool a;
        public Rectangle t;
        public Rectangle r;
        public Rectangle ad;
        public Rectangle ah;
        public Rectangle m;
        public Rectangle n;
        public Rectangle o;
        public Rectangle p;
        public Rectangle s;
        public Rectangle u;
        public Rectangle q;
        public int af;
        public Rectangle w;
        public Rectangle x;
        public Rectangle z;
        public Rectangle aa;
        public Rectangle ab;
        public Rectangle ac;
        public Rectangle ae;
        public Rectangle ag;
        public Rectangle ai;
        public Rectangle caa;
        public Rectangle c;
        public Rectangle d;
        public Rectangle e;
        public Rectangle f;
        public Rectangle g;
        public Rectangle h;
        public Rectangle i;
        public Rectangle j;
        public Rectangle k;
        public Rectangle l;
    }
}

