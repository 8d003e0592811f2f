/*
 * Shared static view state: fonts and a private font collection, two TextDrawer themes, counters,
 * position values and display flags. Font fields start null, IsEnabled and IsVisible start true,
 * and PixelBudget starts at 2073600.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using LibVLCSharp;
using LibVLCSharp.Shared;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;
using GameEx;


internal static class ViewState
{
    public static double PixelBudget = 2073600d;
    public static PrivateFontCollection FontCollection = default;
    private static bool isLoaded = false;
    public static Font PrimaryFont = default;
    public static Font SecondaryFont = default;
    /// <summary>
    /// Opacity, the counters and the position values have no initializer, so they start at zero;
    /// flags without one start false.
    /// </summary>
    public static float Opacity;
    public static TextDrawer PrimaryTheme;
    public static TextDrawer SecondaryTheme;
    public static int CurrentIndex;
    public static int ItemCount;
    public static int RowCount;
    public static string Caption;
    public static bool ShowHints;
    public static bool IsFullscreen, IsMuted;
    public static int Retries;
    public static double PositionX, PositionY, Elapsed;
    public static bool IsPaused;
    public static bool IsDirty;
    public static string Title;
    public static bool IsLocked;
    public static bool IsEnabled = true, IsVisible = true, IsSearching;
}
