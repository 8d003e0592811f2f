using System.Drawing;
using inireader;

/// <summary>
/// ScreenLayout (ak.vb.cs) under the A build's letters: the theme's layout inis (d, e, f), the theme
/// media folder (c), the theme name (bzx) and the selection flag (h). BakSelected is ScreenLayout's enum.
/// </summary>
internal sealed class PathConstants : ScreenLayout
{
    public static inireadernet d { get => IniReaderD; set => IniReaderD = value; }
    public static inireadernet e { get => IniReaderE; set => IniReaderE = value; }
    public static inireadernet f { get => IniReaderF; set => IniReaderF = value; }
    public static string c { get => ThemeMediaPath; set => ThemeMediaPath = value; }
    public static string bzx { get => CurrentName; set => CurrentName = value; }
    public static bool h { get => IsSelected; set => IsSelected = value; }
    public static string g;
    public static string BackgroundsFolder;
    /// <summary>The theme layout's rectangles (y the list, ab the art, ad the menu...): build B's BackupOptions.bzx.</summary>
    public static BackupOptions.BzxInfo bzw => BackupOptions.bzx;
}

