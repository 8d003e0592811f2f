// Methods of other jobs that the video pages reach.
using System;
using System.Windows.Forms;
public partial class MainForm
{
    /// <summary>
    /// The cover thread of a selected video without cover art (RunLoop; BackgroundImages.f the cover's file name, g its
    /// folder MEDIA\DVD or MEDIA\UPNP, j year, k title, l genre). Covers come from the online artwork service, which
    /// answers unregistered here (DownloadClient's .example hosts): the thread ends with none, and RunLoop reloads the art.
    /// </summary>
    private void bd()
    {
    }
}

public partial class MainForm
{
    /// <summary>
    /// The video player (the playback view 400, c's file to play, a music video): plays path (else the selected
    /// entry's file; a DVD folder's .dummyvob entry plays its video_ts folder, the Play DVD entry the disc's) in the
    /// embedded player g over the screen and waits on the worker thread while it plays: PLAY and PAUSE play and pause
    /// it, FORWARD and REWIND scan, STOP or BACK or the media's end stop it (CategoryState.h tells the caller whether the
    /// media ended by itself), and the view returns to the list. The other
    /// arguments (queue, resume position) choose nothing the stand-in player can show.
    /// </summary>
    private void wt(bool arg0, bool arg1, string path, string title, bool arg4, bool arg5, bool arg6, bool arg7, double arg8, double arg9)
    {
        if (StringCompare.a(path, "", false) == 0)
        {
            path = GameList.i[AppState.oq].d;
            title = GameList.i[AppState.oq].e;
        }
        if (path.EndsWith(":m3u"))
        {
            // A play list's channel: its address with the list's mark (BuildMediaList).
            path = path.Substring(0, path.Length - 4);
        }
        if (StringCompare.a(path, "DVD", false) == 0)
        {
            // The menu's Play DVD entry ([DVD] EnableDVD): the VIDEO_TS folder of the disc in the drive (DiscDrive, as bi() finds its bookmark).
            System.IO.DriveInfo drive = DiscDrive();
            path = drive == null ? "" : System.IO.Path.Combine(drive.RootDirectory.FullName, "VIDEO_TS");
        }
        if (StringUtil.af(StringUtil.aj(path), ".dummyvob") > 1)
        {
            path = StringUtil.aq(path, 1, StringUtil.ac(path, "\\") - 1);
        }
        if (StringUtil.af(StringUtil.aj(path), "http") != 1)
        {
            path = path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }
        FileHelper.h("Playing Video: " + title + " (" + path + ")");
        bool created = false;
        Invoke(new Action(() =>
        {
            created = CreatePlayerControl();
            if (created)
            {
                g.Visible = true;
                g.BringToFront();
                g.URL = path;
                g.Ctlcontrols.play();
            }
        }));
        while (created)
        {
            vr(10);
            qe();
            string key = InputState2.bf ?? "";
            InputState2.bf = "";
            if (key != "")
            {
                if (key == "STOP" || key == "BACK")
                    break;
                Invoke(new Action(() =>
                {
                    if (key == "PLAY" || key == "PAUSE" && g.playState != WMPLib.WMPPlayState.wmppsPlaying)
                        g.Ctlcontrols.play();
                    else if (key == "PAUSE")
                        g.Ctlcontrols.pause();
                    else if (key == "FORWARD")
                        g.Ctlcontrols.fastForward();
                    else if (key == "REWIND")
                        g.Ctlcontrols.fastReverse();
                }));
            }
            if (g.playState == WMPLib.WMPPlayState.wmppsMediaEnded || g.playState == WMPLib.WMPPlayState.wmppsStopped)
                break;
        }
        // The media's own end lets the play runs (Play All, Play Randomly, Start Karaoke) go on; STOP or BACK ends them.
        CategoryState.h = created && g.playState == WMPLib.WMPPlayState.wmppsMediaEnded;
        if (created)
        {
            Invoke(new Action(() =>
            {
                g.Ctlcontrols.stop();
                g.close();
                g.Visible = false;
            }));
        }
        FileHelper.h("Video Stopped: " + title);
    }
}

public partial class MainForm
{
    // LoadBrowseList's (the eBooks page) readable names of the video list's steps (BuildMediaList): the sort of the
    // top level by the entries' sort keys, the sort of a folder by title.
    private void ShowDriveList() => hy();
    private void ShowFolderList() => hs();
}
