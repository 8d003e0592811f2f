/*
 * Shared selection state as static fields: an index starting at 0, drag and change flags, the
 * selected text, and the selected PlaylistData.MediaItem.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using LibVLCSharp;
using LibVLCSharp.Shared;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;
using Thread = System.Threading.Thread;
using System.Threading;


internal static class SelectionState
{
    public static int Index = 0;
    public static bool IsDragging = false;
    public static string Selection;
    public static PlaylistData.MediaItem SelectedItem;
    public static bool IsChanged = false;

}
