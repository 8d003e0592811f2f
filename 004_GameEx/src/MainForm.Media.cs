using System;
using System.IO;
using System.Linq;

// Issue 26: the video, picture, eBook and media-server pages (BuildMediaList, BrowsePath, LoadBrowseList and their
// views), written from their callers and readable twins.
public partial class MainForm
{
    /// <summary>Whether a further media source (ButtonState.s, a disc changer's folder) is set up: its folder joins the video paths and its discs play from bookmarks.</summary>
    private bool bo() => !string.IsNullOrEmpty(ButtonState.s);

    /// <summary>The media-server search (build B: SearchUpnpServers).</summary>
    private void po(bool quiet) => SearchUpnpServers(quiet);

    /// <summary>Whether a configured media folder can't be used: it can't be read.</summary>
    private bool fl(string folder)
    {
        try
        {
            Directory.GetFileSystemEntries(folder);
            return false;
        }
        catch (Exception)
        {
            return true;
        }
    }

    /// <summary>Whether a media folder only wraps one other folder (no files, one subfolder), which is listed in its place.</summary>
    private bool fm(string folder) => Directory.GetFiles(folder).Length == 0 && Directory.GetDirectories(folder).Length == 1;

    /// <summary>Sorts the list (slots 1 up) by the sort keys (t) the entries were given.</summary>
    private void hy()
    {
        int last = StringUtil.bl(GameList.i);
        while (last > 0 && string.IsNullOrEmpty(GameList.i[last].e) && string.IsNullOrEmpty(GameList.i[last].d))
            last--;
        if (last < 2)
            return;
        GameList.GameEntry[] sorted = GameList.i.Skip(1).Take(last).OrderBy(entry => entry.t ?? "", StringComparer.OrdinalIgnoreCase).ToArray();
        Array.Copy(sorted, 0, GameList.i, 1, last);
    }

    /// <summary>
    /// The video's page (view 399, opened by ENTER on a video when ShowAllGames is on): its title, year, genre and
    /// description over the entry that plays it (ENTER plays it in view 400).
    /// </summary>
    private void ij(object path, object title, object type, string description)
    {
        GameList.GameEntry video = GameList.i[AppState.oq];
        GameList.a();
        GameList.i[1] = video;
        GameList.i[1].d = ObjectText.a(path);
        GameList.i[1].p = ObjectText.a(type);
        GameList.i[1].e = Resources.DefaultStrings.PlayVideo;
        GameList.i[1].z = description;
        GameList.i[1].s = "";
        AppState.oo = 1;
        AppState.oq = 1;
        AppState.np = 1;
    }

    /// <summary>A view loaded again on the way back (BACK, or the return from a video): the selection it had, from the back history (pw's twin; B: SyncSelectionFromTrack).</summary>
    private void px() => SyncSelectionFromTrack();
}
