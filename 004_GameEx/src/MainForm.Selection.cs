using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;

// Methods that act on the selection, written from their callers in HandleSelection
// (MainForm.HandleSelection.cs), HandleSelectedItem (MainForm.HandleSelectedItem.cs), LoadScreen (MainForm.LoadScreen.cs) and RunLoop.
public partial class MainForm
{
    /// <summary>B's name of vo (the rating's system chosen, SelectSystemAndRate): the emulator's background.</summary>
    private void vp() => vo();

    /// <summary>
    /// The TV pages (views 670-672, the menu's TV entry): the tuner's channels, DATA\TV\TVChannels.xml's Channel elements
    /// (attributes Name and Url, a URL the player opens such as hdhomerun://...), then the enabled IPTV channels ([IPTV]
    /// enabled_n, name_n and url_n, as [Radio] names its stations, n 1 to 20). One level: tag and flag choose no other.
    /// A row: e and p the name, d the URL, s "play", which ENTER plays in the player (view 400); with none, the empty row.
    /// </summary>
    private void vp(string tag, bool flag)
    {
        GameList.a();
        List<string[]> channels = new List<string[]>();
        try
        {
            foreach (System.Xml.Linq.XElement channel in System.Xml.Linq.XElement.Load((AppState.car + "\\DATA\\TV\\TVChannels.xml").Replace('\\', Path.DirectorySeparatorChar)).Elements("Channel"))
                channels.Add(new[] { (string)channel.Attribute("Name"), (string)channel.Attribute("Url") });
        }
        catch (Exception)
        {
        }
        for (int channel = 1; channel <= 20; channel++)
            if (BoolParser.dgx(AppState.be.a("IPTV", "enabled_" + channel, "false")))
                channels.Add(new[] { AppState.be.a("IPTV", "name_" + channel, ""), AppState.be.a("IPTV", "url_" + channel, "") });
        int index = 0;
        foreach (string[] channel in channels.FindAll(c => HasText(c[1])))
        {
            index += 1;
            GameList.i[index].e = GameList.i[index].p = HasText(channel[0]) ? channel[0] : channel[1];
            GameList.i[index].d = channel[1];
            GameList.i[index].s = "play";
        }
        if (index == 0)
            GameList.i[++index].e = Resources.DefaultStrings.hw;
        AppState.oo = index;
    }

    /// <summary>In the grid (AppState.si), HandleSelection's key handling is the grid's: HandleNavigationKeys2.</summary>
    private void qq() => HandleNavigationKeys2();

    /// <summary>A picture of the media pages (HandleSelectedItem): the picture viewer on the selected picture.</summary>
    private void re() => RefreshItems(false, false, "");

    /// <summary>A page's art (the art types of view 1002, a video with no file): the picture viewer on the entry's art.</summary>
    private void rf(bool showArt) => RefreshItems(showArt, false, "");

    /// <summary>A YouTube entry of the media pages, before view 30: the player's link of the videos (BuildPlaylistUrl).</summary>
    private void xq(bool shuffle, bool searchEntries, bool searchTracks) => BuildPlaylistUrl(shuffle, searchEntries, searchTracks);

    /// <summary>
    /// A comic (.cbr, .cbz, .cbt on the media pages and the eBooks page): unpacked into the temp folder's Unzipped7-Zip
    /// (as the comic upload unpacks it), its pictures in name order made the viewer's pages DATA\tmppdf-N.png, which
    /// RunLoop shows (bji) as it shows a PDF book's; with no picture the viewer's error is logged and nothing opens.
    /// </summary>
    private void rb(object comic)
    {
        string folder = FileUtil.ab() + "Unzipped7-Zip";
        string data = (AppState.car + "\\DATA").Replace('\\', Path.DirectorySeparatorChar);
        nx();
        FileUtil.ac(folder);
        StringUtil.h(folder);
        string[] pictures = new string[0];
        try
        {
            FileUtil.bf(ObjectText.a(comic), folder);
            pictures = FileUtil.ba(folder, "*.*", "*.jpg;*.jpeg;*.png", true, false);
        }
        catch (Exception)
        {
        }
        Array.Sort(pictures);
        for (int page = 1; page <= pictures.Length; page++)
        {
            using (System.Drawing.Image picture = System.Drawing.Image.FromFile(pictures[page - 1]))
            {
                picture.Save(Path.Combine(data, "tmppdf-" + page + ".png"), ImageFormat.Png);
            }
        }
        PageCounter.Count = pictures.Length;
        if (pictures.Length == 0)
        {
            FileHelper.h("Error viewing ebooks/comics");
            AppState.mr = false;
            return;
        }
        bji = true;
    }

    /// <summary>
    /// The media search (view 2012, when no cached search DATA\Search_Media_Cache_* has it): the media files of the
    /// media page's folders (VideoPath, [Pictures] Paths, MusicPlayList, [eBook] Paths, [KARAOKE] PATH, otherVideoPath,
    /// TVVideoPath) and their folders whose names hold the criteria (AppState.rr), as the media page lists a file; with
    /// none, the no-media row.
    /// </summary>
    private void sn()
    {
        string text = StringUtil.ba(AppState.rr ?? "");
        string extensions = (";" + FileFilters.caq + ";*.sid;*.mp1;*.mp2;*.mp3;*.ogg;*.wma;*.wav;*.m4a;*.flac;*.png;*.gif;*.jpg;*.jpeg;*.bmp;*.pdf;*.kar;*.cdg;*.cbr;*.cbz;*.cbt;*.txt;*.nfo;").ToLower();
        string paths = ConfigReader.a("VideoPath", "") + ";" + AppState.be.a("Pictures", "Paths", "") + ";" + ConfigReader.a("MusicPlayList", "") + ";" + AppState.be.a("eBook", "Paths", "")
            + ";" + AppState.be.a("KARAOKE", "PATH", "") + ";" + ConfigReader.a("otherVideoPath", "") + ";" + ConfigReader.a("TVVideoPath", "");
        List<GameList.GameEntry> found = new List<GameList.GameEntry>();
        HashSet<string> seen = new HashSet<string>();
        foreach (string path in StringUtil.ax(paths, ";"))
        {
            string folder = StringUtil.ba(path).Replace('\\', Path.DirectorySeparatorChar);
            if (folder == "" || !Directory.Exists(folder))
            {
                continue;
            }
            string[] files;
            try
            {
                files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
            }
            catch (Exception)
            {
                continue;
            }
            foreach (string file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (seen.Add(file) && extensions.Contains("*" + Path.GetExtension(file).ToLower() + ";") && name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    GameList.GameEntry entry = default(GameList.GameEntry);
                    entry.d = file;
                    entry.e = name;
                    entry.p = "videos";
                    found.Add(entry);
                }
            }
        }
        found.Sort((x, y) => string.Compare(x.e, y.e, StringComparison.OrdinalIgnoreCase));
        ShowFound(found);
        if (found.Count == 0)
        {
            GameList.i[1].e = Resources.DefaultStrings.NoMediaFound;
        }
    }

    /// <summary>
    /// The movie database's description of a title (a DVD's or video_ts folder's, before it plays): the MOVIES row of
    /// DATA\moviesv3.db3 by its file, else by its name; "No Data Available" when none. The caller reads only that.
    /// </summary>
    private string bs(string romName, string title, ref System.Data.SQLite4.SQLiteConnection connection, bool flagA, bool flagB, ref string status, string mediaType, string filter, ref string field1, ref string field2, ref string field3, ref string field4, ref string field5, ref string field6)
    {
        using (System.Data.Common.DbCommand command = connection.CreateCommand())
        {
            command.CommandText = "SELECT Description FROM MOVIES WHERE filepath = @file OR NAME = @name LIMIT 1";
            System.Data.Common.DbParameter file = command.CreateParameter();
            file.ParameterName = "@file";
            file.Value = romName ?? "";
            System.Data.Common.DbParameter name = command.CreateParameter();
            name.ParameterName = "@name";
            name.Value = title ?? "";
            command.Parameters.Add(file);
            command.Parameters.Add(name);
            string description = Convert.ToString(command.ExecuteScalar());
            return HasText(description) ? description : "No Data Available";
        }
    }

    /// <summary>
    /// The DVD entry with ShowAllGames (bdm): the bookmark of the disc in the drive, DATA\DVDBOOKMARKS\&lt;name&gt;, named
    /// &lt;volume label&gt;.bmk as the video pages name a title's; "" with no disc.
    /// </summary>
    private string bi()
    {
        DriveInfo drive = DiscDrive();
        return drive == null ? "" : drive.VolumeLabel + ".bmk";
    }

    /// <summary>The CD/DVD drive with a disc in it (the first such), else null.</summary>
    private static DriveInfo DiscDrive() => Array.Find(DriveInfo.GetDrives(), drive => drive.DriveType == DriveType.CDRom && drive.IsReady);

    /// <summary>
    /// Leaving the emulator lists whose selection music (PlaySelectionMusic) replaced the music: the start's play list
    /// ([General] MusicPlayList, a folder or a play list file) loaded again, as c() loads it.
    /// </summary>
    private void of()
    {
        string playList = ConfigReader.a("MusicPlayList", "");
        if (!HasText(playList))
        {
            return;
        }
        AlbumList.i = playList;
        if (FileUtil.t(ref playList))
        {
            ro(false, "");
        }
        else if (fj(playList, true))
        {
            rn();
        }
        AlbumList.i = "PLAYLIST";
    }

    // A game page's "hi" row (its scores): the MAME page (hd) shows them as rows and builds no "hi" row.
    private void tp(string romName, string title)
    {
    }

    // A game page's "commands" row (command.dat's moves): no page builds that row.
    private void cj(object entry)
    {
    }

    // View 25's "yes" row (Create Snaps' question, cz): the making of the snaps (each game launched, its screen kept in
    // the snap path, ESCAPE held to stop) is not in this code.
    private void Keys7p()
    {
    }
}
