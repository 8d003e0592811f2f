/*
 * Shared static layout state made up of flags, numeric tuning values, two Rectangle arrays and a
 * PlayerLayout, together with the PlayerLayout and ColumnInfo structs that other code fills in.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;
using GameEx;


internal static class Geometry
{
    /// <summary>
    /// Columns starts null, and Layout starts with every array inside it null; both must be
    /// assigned before their elements are read.
    /// </summary>
    public static Geometry.ColumnInfo[] Columns = default;
    public static double Offset = -2.0;
    public static bool IsOpen = false;
    public static bool IsShown = false;
    public static bool IsSelected = false;
    public static bool IsHidden = false;
    public static string Title;
    public static bool Changed = false;
    public static int Depth = 0;
    public static int Step = 1;
    public static bool IsCompact = false;
    /// <summary>
    /// Hitboxes and Bounds hold 257 entries each, indices 0 to 256, and start as empty rectangles.
    /// </summary>
    public static Rectangle[] Hitboxes = new Rectangle[257];
    public static Rectangle[] Bounds = new Rectangle[257];
    public static bool IsLocked = false;
    public static bool IsExpanded = false;
    public static bool IsCollapsed = false;
    public static bool IsFocused = false;
    public static bool IsTagged = false;
    public static double Ratio = 0.0;
    public static double SmallRatio = 0.560;
    public static double Bias = 0.0;
    public static double Spacing = 0.043;
    public static double Epsilon = 1.0E-06;
    public static bool IsInitialized = false;
    public static Geometry.PlayerLayout Layout = default;

    
    /// <summary>
    /// Bundles counts and a padding value with per-item arrays, ImageView cells and preview
    /// engines. The struct allocates none of these arrays, so each must be sized before it is
    /// indexed.
    /// </summary>
    public struct PlayerLayout
    {
        public int Rows;
        public int Columns;
        public int Padding;
        public bool IsVertical;
        public int Count;
        public string[] Names;
        
        public string[] Labels;
        
        public int[] Widths;
        
        public int[] Heights;
        
        public int[] Xs;
        public int[] Ys;
        
        public int[] Zs;
        public bool[] Flags;
        
        public PlaylistData.MediaItem[] Items;
        
        public int[] Indexes;
        public double[] Scales;
        public ImageView[] Cells;
        public PreviewVideoEngineAllocatore[] Engines;
    }

    
    public struct ColumnInfo
    {
        
        public int Index;
        
        public string Title;
        
        public string Key;
        public string Format;
        public string Alignment;
        public int MinWidth;
        
        public int MaxWidth;
        public int Width;
        
        public string Tooltip;
    }
}
