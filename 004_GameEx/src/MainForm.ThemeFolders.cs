using System;
using System.IO;

// Methods of other jobs (the themes, the Daphne launch) that the configuration
// reload reaches through the theme picker, written from their callers.
public partial class MainForm
{
    /// <summary>
    /// The folders under a folder whose names match the pattern, with their subfolders when asked: RefreshThemeList
    /// lists the themes (the THEMES folders holding a theme.ini) the theme picker offers from them.
    /// </summary>
    private string[] ft(object folder, string pattern, bool withSubfolders)
    {
        return Directory.GetDirectories(folder.ToString(), pattern, withSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
    }

    /// <summary>
    /// The scroller text of the theme (AppState.ScrollingText, which si draws): the lines of the emulator's
    /// MEDIA\&lt;emulator&gt;_scroller.txt as one line; sk("") or a missing file clears it.
    /// </summary>
    private void sk(string path)
    {
        AppState.ScrollingText = StringCompare.a(path, "", false) != 0 && Logger.dho(path) ? string.Join(" ", File.ReadAllLines(path)) : "";
    }
}
