using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

// MainForm methods called and written nowhere, written from their callers and their readable twins.
// A name of build B, or a readable name, calls the A-build method it stands for.
public partial class MainForm
{
    /// <summary>Lets the form handle its pending messages (the loops call it while they wait).</summary>
    private void ed() => Application.DoEvents();
    private void DoEvents() => ed();
    private void PumpMessages() => ed();
    private void PumpEvents() => ed();
    public void ApplicationDoEvents() => ed();

    /// <summary>Waits the given milliseconds, handling messages meanwhile.</summary>
    private void vq(int milliseconds)
    {
        int end = cm() + milliseconds;
        do
        {
            ed();
            System.Threading.Thread.Sleep(Math.Max(0, Math.Min(10, end - cm())));
        }
        while (cm() < end);
    }
    private void vr(int milliseconds) => vq(milliseconds);
    private void Delay(int milliseconds) => vq(milliseconds);
    private void Pause(int milliseconds) => vq(milliseconds);
    private void Wait(int milliseconds) => vq(milliseconds);

    // cm(): src/Helpers/DownloadClientNeeds.cs (DownloadClient calls it too, before MainForm builds).
    private long GetTickCount64() => cm();
    private int CurrentTime() => cm();
    public int EnvironmentTickdCount() => cm();

    /// <summary>Creates a folder (and its parents) if missing.</summary>
    private void fn(string folder) => Directory.CreateDirectory(folder);
    public void CrossPlatformCreatedirectory(string folder) => fn(folder);

    private bool FileExists(string path) => File.Exists(path);

    /// <summary>c(): whether Media Foundation is missing, so "UseMediaFoundation" falls back (mfplat.dll ships with Windows only).</summary>
    private bool IsMediaFoundationMissing() => !File.Exists(Path.Combine(Environment.SystemDirectory ?? "", "mfplat.dll"));

    /// <summary>The remote's "getips": this machine's IPv4 addresses.</summary>
    private string[] LocalAddresses() =>
        Dns.GetHostAddresses(Dns.GetHostName()).Where(x => x.AddressFamily == AddressFamily.InterNetwork).Select(x => x.ToString()).ToArray();

    /// <summary>c(): whether a configured path exists, as a file (isFile) or a folder; surrounding blanks are dropped.</summary>
    private bool fi(ref string path, bool isFile)
    {
        if (string.IsNullOrEmpty(path))
            return false;
        path = path.Trim();
        return isFile ? File.Exists(path) : Directory.Exists(path);
    }

    /// <summary>c(): a joystick button list of custominput.ini ("n|n|n", JOYSTICKEXIT and INGAMEJOYSTICKCOMBO), kept in that form.</summary>
    private string wc(string buttons) => (buttons ?? "").Trim();

    /// <summary>c() ("Initial Emulator Load") and ValidateEmulators: the emulator slots of the settings ini's [Emulator_N] sections.</summary>
    private void LoadConfiguration()
    {
        EmulatorRegistry.Load(AppState.be);
        AppState.ConfigurationLoaded = true;
    }

    // The A-build names of methods written under readable names (part-004-start-and-jobs.md §3.4).
    private void ot() => LaunchGame(false);
    private void ol(bool attractMode) => LaunchGame(attractMode);
    private void ol(bool launchApp, int appId) => LaunchGame(launchApp, appId);
    private void oq() => RunGame();
    private void rr() => ProcessPluginCommands();
    private void qf() => HandleSelection(false, false);
    /// <summary>The emulators validated once: RunLoop calls dd only while avv is clear, and starts the last list only once it is set.</summary>
    private void dd(bool suspendPlayback)
    {
        ValidateEmulators(suspendPlayback);
        avv = true;
    }
    private void w() => LoadPlugins();
    private void rn() => LoadPlaylist();
    private void ro(bool shuffle, string folder) => ScanAudioFolder(shuffle, folder);
    private void xh(bool reload, bool namesOnly, bool keepFiltered) => LoadPlaylist(reload, namesOnly, keepFiltered);
    private void qi(bool reuseState, bool skipListSettings, bool forceRebuild) => RefreshListView(reuseState, skipListSettings, forceRebuild);
    private void pv(ref int view) => LoadScreen(ref view);
    private void pw(ref int view) => LoadScreen(ref view);
    private void vm() => RefreshThemeList();
    private string nh(string text, string skipTags, string breakTags) => StripAngleTags(text, skipTags, breakTags);
    private void hf(string gameName, bool launch, bool skipMenu, bool imageLookup, ref string imagePath, bool skipFirstImage, bool checkSnapshots) =>
        BuildDaphneMenu(gameName, launch, skipMenu, imageLookup, ref imagePath, skipFirstImage, checkSnapshots);
    private void LoadDaphneList() => hm();
    private void op(string name, bool force) => CloseProcessesByName(name, force);
    /// <summary>BuildMenu and the list's caption: whether the emulator stands alone, not in an enabled game group (EmulatorRegistry.bg, its ag).</summary>
    private bool df(int emulator) => dg(emulator) == 0;
    /// <summary>The game group the emulator stands in (0: none, or the group is off).</summary>
    private int dg(int emulator)
    {
        int group = EmulatorRegistry.bf[emulator].ag;
        return group > 0 && EmulatorRegistry.bg != null && group <= StringUtil.bl(EmulatorRegistry.bg) && EmulatorRegistry.bg[group].a ? group : 0;
    }
    /// <summary>ValidateEmulators' slot 1004, which the launch runs as Uplay (uplaydata.ini's exe and path): the Uplay import.</summary>
    private void LoadEpicGames(int index) => ImportUplayGames(index);
    /// <summary>The Uplay import's media thread (Banner.Uplay.cs): the trailers of the games in uplaydata.ini.</summary>
    private void FetchUplayMedia() => DownloadUplayTrailers();
    private void Keys10p(int view, bool first, bool second, bool third) => iq(view, first, second, third);
    private void ve(int x, int y, string text, bool withBackground, bool fadeIn, bool fadeOut, bool ignoreOpacity, bool scrolling) =>
        DrawAnimatedText(x, y, text, withBackground, fadeIn, fadeOut, ignoreOpacity, scrolling);
    private void vj(int x, int y, string text) => DrawPlainText(x, y, text);
    private int vi(double x, int y, string text, int spacing, byte alpha, bool measureOnly) => DrawTextWidth(x, y, text, spacing, alpha, measureOnly);

    /// <summary>The image encoder for a MIME type such as "image/jpeg", or null.</summary>
    private System.Drawing.Imaging.ImageCodecInfo gx(string mimeType) =>
        System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().FirstOrDefault(codec => codec.MimeType == mimeType);

    // MainForm.ValidateEmulators.cs loads the lists in the order case 2000 of MainForm.LoadScreen.cs does: hi, then hh.
    private void LoadGameList(string arg0, string arg1, string arg2, bool arg3, bool arg4) => hi(arg0, arg1, arg2, arg3, arg4);
    private void LoadMameList(string arg0, string arg1, string arg2, bool arg3, bool arg4) => hh(arg0, arg1, arg2, arg3, arg4);
    // The artwork scan (MainForm.ArtworkScan.cs) reads an emulator's list under its readable name: ho, which returns the rows
    // (from 1; [row, 0] the name, [row, 1] the alternate name).
    private string[,] LoadGameList(string arg0, int arg1, string arg2, string arg3, string arg4, string arg5, int arg6, bool arg7, bool arg8, bool arg9, ref bool arg10, bool arg11, bool arg12, bool arg13, bool arg14, bool arg15) =>
        ho(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, ref arg10, arg11, arg12, arg13, arg14, arg15);

    /// <summary>Saves the download service's file url as target; false when it fails (the artwork scan, MainForm.ArtworkScan.cs).</summary>
    private bool DownloadMedia(string platform, string mediaType, string url, string target)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(url, StringUtil.Replace(target, "\\", FileHelper.PathSeparator));
            }
            return true;
        }
        catch (Exception ex)
        {
            FileHelper.Log("Download failed: " + platform + " " + mediaType + " " + url + " " + ex.Message);
            return false;
        }
    }
}
