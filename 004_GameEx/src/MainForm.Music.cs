using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

// The jukebox's methods that no file holds, written from their callers and the state they touch.
public partial class MainForm
{
    /// <summary>The music loader thread (MainForm.c, "Loading music on thread"): the jukebox load the start makes
    /// without a thread when AppState.ii is off.</summary>
    private void xe()
    {
        xh(true, false, false);
        Capabilities.c = true;
    }

    /// <summary>Opens the media player whose library the jukebox refreshes and the CD ripper adds to (bok).</summary>
    private void xg()
    {
        if (bok == null)
            bok = new WMPLib.WindowsMediaPlayer();
    }

    /// <summary>xg's counterpart: lets the media player go once a load or a rip is done with it.</summary>
    private void xh() => bok = null;

    /// <summary>The modification stamps of a music folder and its folders (a file added or removed changes its
    /// folder's stamp): LoadPlaylist compares them with JukeboxLastModifiedCache.dat. A missing folder has none.</summary>
    private string[] fp(string folder)
    {
        folder = StringUtil.@as(folder, "/", Logger.cba);
        if (!Directory.Exists(folder))
            return new string[0];
        return new[] { folder }.Concat(Directory.GetDirectories(folder, "*", SearchOption.AllDirectories))
            .Select(path => path + "|" + Directory.GetLastWriteTimeUtc(path).Ticks).ToArray();
    }

    /// <summary>Karaoke's load (view 110): the songs of [Karaoke] PATH.</summary>
    private void rm() => ScanMediaFolders();

    /// <summary>The files of a folder and its folders (the karaoke scan).</summary>
    private string[] ListFiles(string folder) => FileUtil.ba(folder, "", "*.*", true, false);

    /// <summary>Requests a page and lets its answer go (the MAME play publisher).</summary>
    private void OpenUrl(string url)
    {
        using (var client = new WebClient())
            client.DownloadString(url);
    }

    /// <summary>Timer f's type: LoadPlaylist turns the timer on and off from the worker thread, where Mono would tie
    /// it to that thread's message queue, which is not pumped; the change is made on the window's thread.</summary>
    private sealed class WindowTimer : Timer
    {
        private readonly Control owner;

        public WindowTimer(Control owner) => this.owner = owner;

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                if (owner.IsHandleCreated && owner.InvokeRequired)
                    owner.BeginInvoke((Action)(() => base.Enabled = value));
                else
                    base.Enabled = value;
            }
        }
    }

    /// <summary>The track was stopped by a pause (PAUSE, STOP): PLAY goes on with it.</summary>
    private bool musicPaused;

    /// <summary>
    /// Timer f, the music timer (on while a jukebox or CD list is loaded): AppState.oj 1 plays, 0 pauses the
    /// track (PLAY/PAUSE/STOP set it). When no track plays, the next slot of Playlist.k plays (Playlist.n is the
    /// slot playing; ENTER on a track sets it one before and frees the stream), from the disc for a CD track
    /// ("N.cd", track N + 1); a list's end starts it again at slot 1. A radio station (FallbackCommands.e) is left alone.
    /// </summary>
    private void MusicTimerTick()
    {
        if (StringCompare.a(FallbackCommands.e, "", false) != 0 || Playlist.k == null || StringUtil.bl(Playlist.k) < 1)
            return;
        if (AppState.oj == 0 || AppState.oj == 6)
        {
            if (HandleHelper.hi(AppState.dr) != 0)
                musicPaused = AudioHelper.bo(AppState.dr);
            return;
        }
        if (HandleHelper.hi(AppState.dr) != 0)
            return;
        if (musicPaused & AppState.dr != 0)
        {
            musicPaused = false;
            HandleHelper.ho(AppState.dr, 0);
            return;
        }
        musicPaused = false;
        HandleHelper.bb(ref AppState.dr);
        for (int tries = StringUtil.bl(Playlist.k); tries > 0 && AppState.dr == 0; tries--)
        {
            Playlist.n = Playlist.n >= StringUtil.bl(Playlist.k) || Playlist.n < 0 ? 1 : Playlist.n + 1;
            string path = Playlist.k[Playlist.n] ?? "";
            if (StringUtil.ca(StringUtil.aj(path), "*.cd") && StringUtil.bx(Path.GetFileNameWithoutExtension(path)))
                AppState.dr = HandleHelper.bp(ExtraPaths.o, Convert.ToInt32(Path.GetFileNameWithoutExtension(path)), 0);
            else
                AppState.dr = HandleHelper.ce(HandleHelper.OpenSource.File, ref path, 0L, 0L, 0);
        }
        if (AppState.dr == 0)
            return;
        HandleHelper.ho(AppState.dr, 0);
        Playlist.PlaylistEntry entry = Playlist.n <= StringUtil.bl(Playlist.b) ? Playlist.b[Playlist.n] : default;
        AppState.iq.c = entry.bzt;
        AppState.iq.f = entry.b;
        AppState.iq.g = entry.c;
    }

    /// <summary>B's names of ll and lo around the jukebox menu's list load and CD rip (as MainForm.HandleSelection.cs brackets them):
    /// the loading state on, then off.</summary>
    private void CreateInnerPlayList() => ll();

    private void Keys8p() => lo();

    /// <summary>B's name of ld: the short message a track's ENTER shows (Added to Queue, Playing).</summary>
    private void Keys24p(object message) => ld(Convert.ToString(message));

    private void Keys11p(object source, string artist, string album, string kind) => oe(Convert.ToString(source), artist, album, kind);

    private void of(string source, string artist, string album, string kind) => oe(source, artist, album, kind);

    /// <summary>
    /// The jukebox's track list (views 10 and 14-16, karaoke's 110 and 114-116; build B's of, the readable Keys11p):
    /// the tracks of AlbumList.f in load order, of the genre, artist and album given ("" takes any); "-|-CD-|- ()"
    /// lists the disc's tracks instead (LoadCdTracks: rows from 1, d "0.cd" for track 1). Rows 1 and 2 queue the whole list (ENTIRELIST
    /// clears the queue first, ADDENTIRELIST adds to it); from row 3 a track: e title, d path, i artist, f album,
    /// g genre, m its slot. With no track, row 1 says so.
    /// </summary>
    private void oe(string genre, string artist, string album, string kind)
    {
        // The Play CD paths leave "-|-CD-|- ()*" on the row the view opens on, and LoadScreen hands that row's album on.
        if (StringUtil.af(GameList.i[AppState.oq].e ?? "", "-|-CD-|- ()") == 1)
            genre = GameList.i[AppState.oq].e;
        GameList.a();
        if (StringUtil.af(genre ?? "", "-|-CD-|- ()") == 1)
        {
            LoadCdTracks(true);
            if (StringCompare.a(GameList.i[1].e ?? "", "", false) == 0)
                GameList.i[1].e = AppConfig2.ConfigValues.CantRip;
            return;
        }
        int index = 2;
        if (StringCompare.a(genre, "-|-PLAYLIST-|- ()", false) == 0)
        {
            // The queue: Playlist.k in play order.
            for (int slot = 1; slot <= StringUtil.bl(Playlist.k); slot++)
                if (File.Exists(Playlist.k[slot] ?? "") || StringUtil.ca(StringUtil.aj(Playlist.k[slot] ?? ""), "*.cd"))
                {
                    index += 1;
                    Playlist.PlaylistEntry entry = slot <= StringUtil.bl(Playlist.b) ? Playlist.b[slot] : default;
                    GameList.i[index].e = entry.bzs ?? Path.GetFileNameWithoutExtension(Playlist.k[slot]);
                    GameList.i[index].d = Playlist.k[slot];
                    GameList.i[index].i = entry.b;
                    GameList.i[index].f = entry.c;
                    GameList.i[index].p = "juke";
                }
            genre = null;
        }
        for (int track = 1, last = genre == null || AlbumList.f == null ? 0 : StringUtil.bl(AlbumList.f); track <= last; track++)
        {
            AlbumList.PlaylistEntry entry = AlbumList.f[track];
            if (StringCompare.a(entry.f ?? "", "", false) == 0 || !Matches(entry.e, genre) || !Matches(entry.b, artist) || !Matches(entry.c, album))
                continue;
            index += 1;
            if (index > StringUtil.bl(GameList.i))
                GameList.i = (GameList.GameEntry[])ArrayResizer.a(GameList.i, new GameList.GameEntry[index + GameList.ClearedLength + 1]);
            GameList.i[index].e = entry.bzs;
            GameList.i[index].d = entry.f;
            GameList.i[index].i = entry.b;
            GameList.i[index].f = entry.c;
            GameList.i[index].g = entry.e;
            GameList.i[index].p = "juke";
            GameList.i[index].m = track;
            // Karaoke in its one-click mode ([KARAOKE] MODE, the row's caption toggles it): ENTER plays the song.
            if (AppState.fl & AppState.te >= 110 & AppState.te <= 117)
                GameList.i[index].t = "1CLICK";
        }
        if (index == 2)
        {
            GameList.i[1].e = AppConfig2.ConfigValues.cr;
            AppState.op = 1;
            return;
        }
        GameList.i[1].e = "- [" + AppConfig2.ConfigValues.jp + "] -";
        GameList.i[1].d = "ENTIRELIST";
        GameList.i[2].e = "- [" + AppConfig2.ConfigValues.jq + "] -";
        GameList.i[2].d = "ADDENTIRELIST";
        GameList.i[1].p = GameList.i[2].p = "juke";
        AppState.op = index;
    }

    private static bool Matches(string value, string wanted) =>
        StringCompare.a(wanted ?? "", "", false) == 0 || StringCompare.a(StringUtil.aj(value ?? ""), StringUtil.aj(wanted), false) == 0;

    /// <summary>The jukebox's lists of names (views 11-13, karaoke's 111-113): 0 the albums, 1 the genres, 2 the
    /// artists of AlbumList.f, each once, sorted. A row's e (and f for a genre) is what the track list takes; its d is the
    /// name too (RunLoop puts the selection back on row 1 when the selected row has no d).</summary>
    private void oc(int kind)
    {
        GameList.a();
        var names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
        for (int track = 1, last = AlbumList.f == null ? 0 : StringUtil.bl(AlbumList.f); track <= last; track++)
        {
            string name = kind == 0 ? AlbumList.f[track].c : kind == 1 ? AlbumList.f[track].e : AlbumList.f[track].b;
            if (StringCompare.a(StringUtil.ba(name ?? ""), "", false) != 0 && StringCompare.a(AlbumList.f[track].f ?? "", "", false) != 0)
                names.Add(StringUtil.ba(name));
        }
        int index = 0;
        foreach (string name in names)
        {
            index += 1;
            if (index > StringUtil.bl(GameList.i))
                GameList.i = (GameList.GameEntry[])ArrayResizer.a(GameList.i, new GameList.GameEntry[index + GameList.ClearedLength + 1]);
            GameList.i[index].e = GameList.i[index].d = name;
            if (kind == 1)
                GameList.i[index].f = name;
            GameList.i[index].p = "juke";
        }
        if (index == 0)
            GameList.i[++index].e = AppConfig2.ConfigValues.cr;
        AppState.op = index;
    }

    /// <summary>The list's mark of the track playing: DrawOverlay keeps the rectangle of the row whose path is
    /// Playlist.k[Playlist.n] in AppState.hr; the selection bar is drawn over it at a third of its strength.</summary>
    private void lq()
    {
        if (AssetCache.ct != null)
            AssetCache.ct.m(AppState.hr, new RectangleF(0, 0, AssetCache.ct.cnj.a(), AssetCache.ct.cnj.b()), 85);
    }

    /// <summary>The album-art thread RunLoop starts when a jukebox row has no cover in MEDIA\ALBUMS: the fetch (ba,
    /// which view 19 also calls for each album) of the cover BackgroundImages names. A failed fetch leaves no cover.</summary>
    private void ay()
    {
        try
        {
            ba();
        }
        catch (Exception e)
        {
            Logger.h(e.Message);
        }
    }

    /// <summary>The radio's station list (view 134): the stations of [Radio] (Name_n and Url_n for slots 1 to 200;
    /// Enabled_n marks the favourites a station's page adds and removes). A row: e and p the name, d the URL, u the slot.</summary>
    private void rz()
    {
        GameList.a();
        int index = 0;
        for (int slot = 1; slot <= 200; slot++)
        {
            string name = AppState.be.a("Radio", "Name_" + slot, ""), url = AppState.be.a("Radio", "Url_" + slot, "");
            if (StringCompare.a(url, "", false) == 0)
                continue;
            index += 1;
            GameList.i[index].e = StringCompare.a(name, "", false) == 0 ? url : name;
            GameList.i[index].p = GameList.i[index].e;
            GameList.i[index].d = url;
            GameList.i[index].u = slot;
        }
        if (index == 0)
            GameList.i[++index].e = AppConfig2.ConfigValues.cr;
        AppState.op = index;
    }

    /// <summary>A station's page (view 131, and again after its favourite changes): play it, add or remove it.</summary>
    private void rv(object name, object url) => UpdateFavorite(Convert.ToString(name), Convert.ToString(url));

    private void rw(object name, object url) => UpdateFavorite(Convert.ToString(name), Convert.ToString(url));

    /// <summary>The jukebox's menu (view 17): clear, shuffle and show the queue, play or rip the CD, then the music
    /// (jm, all of it) and the player's playlists (AppState.iw) to load. A row's d is its name, or the CD's mark (RunLoop
    /// puts the selection back on row 1 when the selected row or row 1 has no d).</summary>
    private void od(string genre, string artist, string album)
    {
        GameList.a();
        int index = 0;
        foreach (string entry in new[] { "[" + AppConfig2.ConfigValues.jn + "]", "[" + AppConfig2.ConfigValues.jo + "]", "[" + AppConfig2.ConfigValues.db + "]", AppConfig2.ConfigValues.PlayCD, AppConfig2.ConfigValues.RipThisCD, AppConfig2.ConfigValues.jm })
            GameList.i[++index].e = GameList.i[index].d = entry;
        GameList.i[4].d = "-|-CD-|-";
        GameList.i[5].d = "-|-CDRIP-|-";
        for (int slot = 1; AppState.iw != null && slot <= StringUtil.bl(AppState.iw) && index < StringUtil.bl(GameList.i); slot++)
            if (StringCompare.a(AppState.iw[slot] ?? "", "", false) != 0)
                GameList.i[++index].e = GameList.i[index].d = AppState.iw[slot];
        AppState.op = index;
    }
}
