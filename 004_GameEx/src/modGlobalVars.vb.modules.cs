/*
 * Shared playlist storage as static fields: fixed-size MediaItem arrays, name, key and flag arrays
 * that start empty, index maps left null, and helpers that load raw text or reallocate buffers.
 * ResetBuffers and ResizeBuffers replace arrays rather than clearing them, so any reference taken
 * earlier still points at the old array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;


internal static class PlaylistData
{
    public static int[] ItemFlags = new int[0];

    public static string[] ItemNames = new string[0];
    public static string[] ItemKeys = new string[0];

    public static System.Collections.ArrayList Queue = new ArrayList();

    public static bool IsBusy = false;
    public static MediaItem CurrentItem;

    /// <summary>
    /// ItemBuffer starts with 71001 slots, indices 0 to 71000. ResetBuffers may replace it with a
    /// 41001-slot array.
    /// </summary>
    public static MediaItem[] ItemBuffer = new MediaItem[71001];
    public static MediaItem[][] ItemPages = new MediaItem[2][];
    public static double Progress = 0.0;
    public static double Scale = 1.0;
    public static string RawText = "";
    public static MediaItem[] RecentItems = new MediaItem[101];
    public static int Cursor = 1;
    public static MediaItem[] NextItems = new MediaItem[101];
    public static int[] IndexMap = default;
    public static int[] OrderMap = default;
    public static int[] SortMap = default;
    public static string[] Labels = new string[101];
    public static ItemState[] ItemStates = new ItemState[11001];

    public static string CurrentPath;
    public static int SelectedIndex;
    public static MediaItem PendingItem;
    public static MediaItem HoverItem;
    public static MediaItem LastItem;
    public static int Revision = 0;
    public static int Total = 0;
    public static bool IsLoaded = false;

    /// <summary>
    /// Reads the rest of the stream into RawText. On any read error, RawText keeps its previous
    /// value, and the reader is left open for the caller.
    /// </summary>
    public static void LoadText(System.IO.StreamReader reader)
    {
        try
        {
            RawText = reader.ReadToEnd();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Reallocates ItemBuffer at 41001 slots unless AppState.IsBoxEnabled and
    /// AppState.IsListVisible are both true. It then disposes AppState.ImageList and sets it to
    /// null, so no code keeps using a disposed list.
    /// </summary>
    public static void ResetBuffers()
    {
        if (!(AppState.IsBoxEnabled & AppState.IsListVisible))
        {
            ItemBuffer = new MediaItem[41001];
        }

        if (((AppState.ImageList != null)))
        {
            AppState.ImageList.Dispose();
            AppState.ImageList = null;
        }
    }

    /// <summary>
    /// Replaces RecentItems, AppState.ImageNameList and Labels with fresh 28901-slot arrays,
    /// dropping their contents. Cursor is set to 28900, the highest valid index.
    /// </summary>
    public static void ResizeBuffers()
    {

        RecentItems = new MediaItem[28901];
        AppState.ImageNameList = new String[28901];
        Labels = new string[28901];

        Cursor = 28900;
    }

    public struct ItemState
    {
        public bool IsChecked;
        public bool IsHidden;
        public bool IsSelected;
        public double Weight;
        public string Label;
        public int Order;
        public bool IsNew;
        public bool IsPinned;
        public bool IsFavorite;
        public bool IsWatched;
        public bool IsArchived;
    }

    public struct MediaItem
    {
        public double Duration;
        public string Name;
        public bool IsAvailable;
        public string FullPath;
        public string Folder;
        public string Extension;
        public string Tag;
        public string Subtitle;
        public string Thumbnail;
        public bool IsVideo;
        public bool IsAudio;
        public string Description;
        public int Width;
        public int Height;
        public string Codec;
        public string Container;
        public string Language;
        public string Rating;
        public string Genre;
        public string Artist;
        public int Track;
        public bool IsFavorite;
        public int Bitrate;
        public int Channels;
        public bool IsHidden;
        public string Source;
        public string Target;
        public int StartFrame;
        public int EndFrame;
    }

    public struct ItemGroup
    {
        public int GroupIndex;
        public LauncherState.Translation[] Items;
    }
}
