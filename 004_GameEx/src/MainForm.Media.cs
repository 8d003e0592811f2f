using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

// The video, picture, eBook and media-server pages (BuildMediaList, BrowsePath, LoadBrowseList and their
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

    /// <summary>The pictures page (view 120): the picture list of a location (B: BrowsePath, which names the shown
    /// title Title; the list shows e).</summary>
    private void rd(object location)
    {
        BrowsePath(ObjectText.a(location));
        for (int index = 1; index <= StringUtil.bl(GameList.i) && GameList.i[index].Title != null; index++)
            GameList.i[index].e = GameList.i[index].Title;
    }

    // BrowsePath's readable names of the video list's steps (BuildMediaList): the unusable and the wrapping folders,
    // the sort by the entries' sort keys, the loading animation on and off, the sort by title.
    private bool CheckExceptions(string folder) => fl(folder);
    private bool CheckForAchievementFolder(string folder) => fm(folder);
    private void ShowLoadedItems() => hy();
    private void BrowseOtherMedia() => ll();
    private void ShowCurrentItems() => lo();
    private void ShowTransferFolders() => hs();

    /// <summary>
    /// The picture viewer (ENTER on a picture of the pictures page or of a media server's; the video pages' BOX option shows the entry's art):
    /// the selected picture fitted to the full screen; RIGHT or DOWN shows the list's next picture, LEFT or UP the one
    /// before, the slide show moves on every [Pictures] SlideDuration seconds (AppState.ig), BACK or ENTER closes it.
    /// </summary>
    private void RefreshItems(bool showArt, bool arg1, string arg2)
    {
        int index = AppState.oq;
        int shownAt = cm();
        nx();
        PageImage picture = null;
        string shown = "";
        try
        {
            while (true)
            {
                string file = showArt && StringCompare.a(GameList.i[index].aa, "", false) != 0 ? GameList.i[index].aa : GameList.i[index].d;
                if (file != shown)
                {
                    AssetCache.Release(ref picture);
                    // A media server's picture (upnppicture) is its address.
                    picture = StringUtil.af(file, "http") == 1 ? new PageImage(new MemoryStream(new System.Net.WebClient().DownloadData(file)), CommandHub.c) : AssetCache.Load(file.Replace('\\', Path.DirectorySeparatorChar));
                    shown = file;
                    FileHelper.h("Showing Picture: " + file);
                }
                ka(false, false, false);
                float fit = Math.Min(AppState.fd / (float)picture.cnj.a(), AppState.fc / (float)picture.cnj.b());
                float width = picture.cnj.a() * fit, height = picture.cnj.b() * fit;
                picture.q(new System.Drawing.RectangleF((AppState.fd - width) / 2f, (AppState.fc - height) / 2f, width, height), 255);
                ld("");
                tf(false, false, false, false);
                vr(20);
                qe();
                string key = InputState2.bf ?? "";
                InputState2.bf = "";
                if (key == "BACK" || key == "ENTER" || key == "HOME")
                    break;
                int step = key == "RIGHT" || key == "DOWN" || cm() - shownAt > AppState.ig * 1000 ? 1 : key == "LEFT" || key == "UP" ? -1 : 0;
                if (step != 0)
                {
                    int next = index;
                    do
                    {
                        next += step;
                        if (next < 1 || next > AppState.oo)
                            next = step > 0 ? 1 : AppState.oo;
                    }
                    while (next != index && (StringCompare.a(GameList.i[next].s, "1000", false) == 0 || StringCompare.a(GameList.i[next].d, "", false) == 0));
                    index = next;
                    shownAt = cm();
                }
            }
        }
        finally
        {
            AssetCache.Release(ref picture);
        }
        AppState.oq = index;
    }

    /// <summary>The eBooks page (view 2020): the books of [eBook] Paths and their folders (B: LoadBrowseList).</summary>
    private void cw(object location) => LoadBrowseList(ObjectText.a(location));

    /// <summary>A book of the eBooks page (ENTER on a .pdf, .txt or .nfo): PDF books open in the page viewer (qz).</summary>
    private void qy(string book) => qz(book);

    /// <summary>
    /// The PDF viewer (a book, a game's manual): the PDF's pages are made into DATA\tmppdf-N.png (N from 1) by the
    /// outside converter, Debian's pdftoppm (poppler-utils), the first five at once and the rest on the extraction
    /// thread (PageCounter counts them, its Cancel stops it), and bji has RunLoop show them (RenderPdfPages) until
    /// BACK. A file with no page to show (a damaged PDF, not a PDF) logs the viewer's error and opens nothing.
    /// </summary>
    private void qz(object document)
    {
        string book = ObjectText.a(document).Replace('\\', Path.DirectorySeparatorChar);
        string folder = (AppState.car + "\\DATA").Replace('\\', Path.DirectorySeparatorChar);
        nx();
        PageCounter.Cancel = false;
        PageCounter.Count = 0;
        int pages = 0;
        System.Text.RegularExpressions.Match count = System.Text.RegularExpressions.Regex.Match(RunConverter("pdfinfo", "\"" + book + "\""), @"Pages:\s+(\d+)");
        if (count.Success)
            pages = int.Parse(count.Groups[1].Value);
        FileHelper.h("Opening eBook: " + book + " (" + pages + " pages)");
        Action<int, int> extract = (first, last) =>
        {
            for (int page = first; page <= last && !PageCounter.Cancel; page++)
            {
                RunConverter("pdftoppm", "-png -r 100 -f " + page + " -l " + page + " -singlefile \"" + book + "\" \"" + Path.Combine(folder, "tmppdf-" + page) + "\"");
                if (File.Exists(Path.Combine(folder, "tmppdf-" + page + ".png")))
                    PageCounter.Count = page;
            }
        };
        extract(1, Math.Min(pages, 5));
        if (PageCounter.Count == 0)
        {
            FileHelper.h("Error viewing ebooks/comics");
            AppState.mr = false;
            return;
        }
        if (pages > 5)
        {
            extractThread = new System.Threading.Thread(() => extract(6, pages)) { IsBackground = true };
            extractThread.Start();
        }
        bji = true;
    }

    /// <summary>The output of an outside program ("" when it can't be run).</summary>
    private static string RunConverter(string program, string arguments)
    {
        try
        {
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
        catch (Exception)
        {
            return "";
        }
    }

    // The PDF viewer's frame (RenderPdfPages, readable names): RunLoop's steps of a pass.
    private void PrepareScreen(bool arg0, bool arg1) => lo();
    private bool ShouldExitViewer() => !AppState.IsRunning();
    private void BeginFrame() => ka(false, false, false);
    private void DrawControls(bool arg0, bool arg1, bool arg2, int arg3, int arg4) => kj(arg0, arg1, arg2, arg3, arg4);
    private void EndFrame(bool arg0) => lx(arg0);
    private void Present(bool arg0, bool arg1, bool arg2) => kv(arg0, arg1, arg2);
    private void ShowMessage(string message) => ld(message);
    private PageImage LoadPageImage(string file) => AssetCache.Load(file.Replace('\\', Path.DirectorySeparatorChar));

    /// <summary>The viewer's status line over the page: none is known from the code, nothing is drawn.</summary>
    private void DrawStatus(bool arg0, bool arg1, bool arg2, bool arg3)
    {
    }

    /// <summary>Whether music plays (the viewer then makes no idle exit).</summary>
    private bool IsPlayingMedia() => AppState.oj == 1;

    /// <summary>The viewer's input of a pass: the word it read last pass and did not act on is dropped, the next one
    /// read (a word RunLoopPass read at the pass's start is kept).</summary>
    private void PollInput(bool arg0)
    {
        if (InputState2.bf == viewerWord)
            InputState2.bf = "";
        qe();
        viewerWord = InputState2.bf;
    }

    private string viewerWord = "";

    /// <summary>The list is drawn anew (its art too); once the viewer has closed, RunLoop shows the list again and the
    /// selection that opened it (AppState.mr, kept while the book was shown) is done, and the word that closed it is
    /// not left for the list.</summary>
    private void Redraw()
    {
        AppState.mo = -20;
        if (!pdfViewerActive)
        {
            bji = false;
            AppState.mr = false;
            InputState2.bf = "";
        }
    }

    /// <summary>
    /// The children of a container of the media server's ContentDirectory (bhl, chosen by the page): its Browse action
    /// (BrowseDirectChildren, all of them), the DIDL-Lite result read into containers and items; null when the server
    /// does not answer.
    /// </summary>
    private MediaObject[] bb(string containerId)
    {
        try
        {
            object answer = null;
            ((UPNPLib.IUPnPService)bhl).InvokeAction("Browse", new object[] { containerId, "BrowseDirectChildren", "*", 0, 0, "" }, ref answer);
            return System.Xml.Linq.XElement.Parse(ObjectText.a(((object[])answer)[0])).Elements()
                .Select(entry => entry.Name.LocalName == "container" ? new MediaContainer(entry) : (MediaObject)new MediaResource(entry)).ToArray();
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>The pictures page's name of bb.</summary>
    private MediaObject[] SelectRelevantTags(string containerId) => bb(containerId);
}
