/*
 * Holds control display settings as static fields. i is initialised from FontFactory.h when the
 * type is first used, and the other fields start at their defaults.
 */
using System.Drawing;

internal sealed partial class ControlSettings
{
    public static double q;
    public static int l;
    public static int s;
    public static bool v;
    /// <summary>
    /// e starts as an all-zero Rectangle until it is assigned.
    /// </summary>
    public static Rectangle e;
    public static bool p;
    /// <summary>The painter of the carousel list's captions (MainForm.ListOverlay.cs).</summary>
    public static TextPainter i = FontFactory.h;
    public static string w;
    public static string k;
    public static double t;
    public static bool u;
    public static bool o;
    public static bool x;
    public static bool n;
    public static bool aa;
    public static bool z;
    public static double r;
}

